/*
 * Shortens backslash-separated paths for display. ShortenPathToLength keeps as many trailing
 * segments as fit the limit and adds a "..." prefix when any are dropped. ShortenPathByParts keeps
 * leading segments up to startDeepIndex plus trailing ones, with "..." between them, and uses the
 * first method when startDeepIndex is below 1. Both return an empty string on any exception, such
 * as a null path.
 */
using System;

public sealed class PathShortener
{
	public PathShortener()
	{
	}

	public static string ShortenPath(string v)
	{
		return ShortenPathToLength(v, 30);
	}

	public static string ShortenPathToLength(string v, int length)
	{
		try
		{
			int i = v.IndexOf('\\');
			int k = v.LastIndexOf('\\');
			if (i < 0)
			{
				return v;
			}
			string t = string.Empty;
			if (k > i || v.Length > length)
			{
				string[] ar = v.Split('\\');
				t = ar[ar.Length - 1];
				// Example with limit 15 and C:\a\bb\docs\file.txt: file.txt is 8 characters and
				// docs\file.txt is 13. Adding bb gives 16, which is over the limit, so the result
				// is ...docs\file.txt.
				for (int j = ar.Length - 2; j >= 0; j--)
				{
					string temp = ar[j] + "\\" + t;
					if (temp.Length > length)
					{
						t = "..." + t;
						break;
					}
					t = temp;
				}
			}
			else if (i == k)
			{
				t = v;
			}
			return t;
		}
		catch
		{
		}
		return string.Empty;
	}

	public static string ShortenPathByParts(string v, int length, int startDeepIndex)
	{
		try
		{
			if (v.Length < length)
			{
				return v;
			}
			string[] ar = v.Split('\\');
			if (ar.Length <= 1)
			{
				return v;
			}
			if (startDeepIndex < 1)
			{
				return ShortenPathToLength(v, length);
			}
			int l = ar[ar.Length - 1].Length;
			// The 3 reserves room for "...", and the 4 adds the first segment's separator.
			if (l + 3 >= length || l + 4 + ar[0].Length >= length)
			{
				return "..." + ar[ar.Length - 1];
			}
			l += 3;
			string t = ar[0] + "\\";
			l += t.Length;
			for (int j = 1; j < startDeepIndex && j < ar.Length - 1; j++)
			{
				if (l + ar[j].Length + 1 >= length)
				{
					return t + "..." + ar[ar.Length - 1];
				}
				t = t + ar[j] + "\\";
				l += ar[j].Length + 1;
			}
			string y = ar[ar.Length - 1];
			for (int j = ar.Length - 2; j >= startDeepIndex; j--)
			{
				if (l + ar[j].Length + 1 >= length)
				{
					return t + "..." + y;
				}
				y = ar[j] + "\\" + y;
				l += ar[j].Length + 1;
			}
			return t + "\\" + y;
		}
		catch
		{
		}
		return string.Empty;
	}
}
