using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// The program's settings, one instance for the whole program, kept in a plain XML file beside
/// the executable. A missing or unreadable file leaves the values as they are.
/// </summary>
public sealed class AppSettings
{
	private static AppSettings instance = new AppSettings();
	private string sourceName = string.Empty;
	private bool showHidden = false;
	private int maxRecentItems = 200;
	private List<string> recentFiles = new List<string>();

	public static AppSettings GetInstance()
	{
		return instance;
	}

	public void LoadFromFile(string fileName)
	{
		try
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fileName);
			XmlElement root = doc.DocumentElement;
			sourceName = root["sourceName"].InnerText;
			showHidden = bool.Parse(root["showHidden"].InnerText);
			maxRecentItems = int.Parse(root["maxRecentItems"].InnerText, CultureInfo.InvariantCulture);
			recentFiles.Clear();
			foreach (XmlNode node in root.SelectNodes("recentFile"))
			{
				recentFiles.Add(node.InnerText);
			}
		}
		catch {}
	}

	public void SaveToFile(string fileName)
	{
		try
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("settings");
			doc.AppendChild(root);
			root.AppendChild(doc.CreateElement("sourceName")).InnerText = sourceName;
			root.AppendChild(doc.CreateElement("showHidden")).InnerText = showHidden.ToString();
			root.AppendChild(doc.CreateElement("maxRecentItems")).InnerText = maxRecentItems.ToString(CultureInfo.InvariantCulture);
			foreach (string path in recentFiles)
			{
				root.AppendChild(doc.CreateElement("recentFile")).InnerText = path;
			}
			doc.Save(fileName);
		}
		catch {}
	}

	public string GetSourceName()
	{
		return sourceName;
	}

	public void SetSourceName(string v)
	{
		sourceName = v;
	}

	public bool GetShowHidden()
	{
		return showHidden;
	}

	public void SetShowHidden(bool v)
	{
		showHidden = v;
	}

	public int GetMaxRecentItems()
	{
		return maxRecentItems;
	}

	public void SetMaxRecentItems(int v)
	{
		maxRecentItems = v;
	}

	public List<string> GetRecentFiles()
	{
		return recentFiles;
	}

	/// <summary>
	/// Puts the folder first, drops an earlier copy of it (case-insensitive) and keeps at most
	/// GetMaxRecentItems() entries.
	/// </summary>
	public void AddRecentFile(string path)
	{
		recentFiles.RemoveAll(delegate(string s) { return string.Compare(s, path, true) == 0; });
		recentFiles.Insert(0, path);
		if (recentFiles.Count > maxRecentItems)
		{
			recentFiles.RemoveRange(maxRecentItems, recentFiles.Count - maxRecentItems);
		}
	}
}
