/// <summary>
/// Stand-in for the program's hidden-string decoder. The real decoder is not part of this source and
/// is not rebuilt: each id gives the same token, "_" and its digits, which is a valid file, XML and
/// resource name, so the program runs and shows the token where the hidden text would be.
/// </summary>
public static class ResourceDecoder
{
	public static string DecodeString(int id)
	{
		return "_" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
