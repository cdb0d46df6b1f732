using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// One language table: a section name, the file it came from, and its key/value entries. Keys
/// match without regard to case and keep the order they were read or added in.
/// </summary>
public sealed class XmlSettingsTable
{
	public string sectionName = string.Empty;
	public string fileName = string.Empty;
	private List<string> keys = new List<string>();
	private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Each child element of the section is one entry: its key in the key attribute, its value in
	/// the element's text. A node that is not an element or has no name loads nothing.
	/// </summary>
	public bool LoadSection(XmlNode node)
	{
		XmlElement section = node as XmlElement;
		if (section == null || section.GetAttribute("name").Length < 1)
		{
			return false;
		}
		sectionName = section.GetAttribute("name");
		foreach (XmlNode child in section.ChildNodes)
		{
			XmlElement entry = child as XmlElement;
			if (entry != null)
			{
				AddEntry(entry.GetAttribute("key"), entry.InnerText);
			}
		}
		return true;
	}

	public string GetValue(string key, string defaultValue)
	{
		string value;
		return values.TryGetValue(key, out value) ? value : defaultValue;
	}

	public void AddEntry(string key, string value)
	{
		if (!values.ContainsKey(key))
		{
			keys.Add(key);
		}
		values[key] = value;
	}

	/// <summary>
	/// Removes the key and every key beneath it ("key-..."), without regard to case.
	/// </summary>
	public void RemoveByPrefix(string key)
	{
		for (int i = keys.Count - 1; i >= 0; i--)
		{
			if (string.Compare(keys[i], key, true) == 0 || keys[i].StartsWith(key + "-", StringComparison.OrdinalIgnoreCase))
			{
				values.Remove(keys[i]);
				keys.RemoveAt(i);
			}
		}
	}

	public List<string> GetKeys()
	{
		return keys;
	}
}
