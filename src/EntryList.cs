/*
 * Loads settings sections from XML files into a list of XmlSettingsTable objects. LoadEntryFile
 * accepts two root element names, compared case-insensitively: under one, each child node becomes
 * a section; under the other, the root is a single section tagged with the file's name.
 * LoadEntryFiles passes each path to LoadEntryFile and ignores the results.
 */
using System.Collections.Generic;
using System.Xml;

public sealed class EntryList : List<XmlSettingsTable>
{
	public EntryList()
	{}
	
	public bool LoadEntryFile(string fileName)
	{
		bool value = false;
		
		try {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fileName);
			if (string.Compare(ResourceDecoder.DecodeString(1622382818), doc.DocumentElement.Name, true) == 0) {
				for (int i = 0; i < doc.DocumentElement.ChildNodes.Count; i++)
				{
					XmlSettingsTable info = new XmlSettingsTable();
					if (info.LoadSection(doc.DocumentElement.ChildNodes[i]))
					{
						Add(info);
						value = true;
					}
				}
			}
			else if (string.Compare(ResourceDecoder.DecodeString(1622382834), doc.DocumentElement.Name, true) == 0) {
				XmlSettingsTable info = new XmlSettingsTable();
				if (info.LoadSection(doc.DocumentElement))
				{
					info.fileName = System.IO.Path.GetFileName(fileName);
					Add(info);
					value = true;
				}
			}
		}
		catch {}
		// True if at least one section was added, even when a later child failed or an exception
		// ended the loop early.
		return value;
	}
	
	public void LoadEntryFiles(List<string> fileNames)
	{
		for (int i = 0; i < fileNames.Count; i++)
		{
			LoadEntryFile(fileNames[i]);
		}
	}
}
