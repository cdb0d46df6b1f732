/*
 * Holds several settings tables (entries) side by side and mirrors their keys as a tree of
 * categories, where a key such as a-b-c becomes nested Category nodes split on dashes. Each
 * category's Values list runs parallel to the entry list, so Values[i] is that key's text in entry
 * i. AddEntry and RemoveEntry pair their entry change with CategoryList.AddValue or RemoveValue.
 * Loading clears both lists, reads the files, collects the union of keys and fills the tree.
 * Saving and exporting walk the entries and ask each top-level category for its text at that entry
 * index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public sealed partial class PageBook
{
	private EntryList entries;
	private CategoryList categories;
	
	public PageBook()
	{
		entries = new EntryList();
		categories = new CategoryList();
	}
	
	public int GetCount()
	{
		return entries.Count;
	}
	
	public string GetName(int index)
	{
		return entries[index].sectionName;
	}
	
	public CategoryList GetCategories()
	{
		return categories;
	}
	
	public void Clear()
	{
		entries.Clear();
		categories.Clear();
	}
	
	public bool LoadFromFile(string fileName)
	{
		// Clearing first means the value lists are rebuilt only against the entries loaded now.
		Clear();
		entries.LoadEntryFile(fileName);
		List<string> keys;
		keys = CollectKeys();
		FillValues(keys);
		return false;
	}
	
	public void LoadFromFiles(List<string> fileNames)
	{
		Clear();
		entries.LoadEntryFiles(fileNames);
		List<string> keys;
		keys = CollectKeys();
		FillValues(keys);
	}
	
	public bool SaveToFile(string fileName)
	{
		StreamWriter writer = null;
		int  i;
		int j;
		
		try
		{
			// With no entries nothing is written and any existing file is left untouched, yet this
			// still reports success.
			if (entries.Count < 1)
			{
				return true;
			}
			writer = new StreamWriter(fileName, false, Encoding.UTF8);
			if (writer == null)
			{
				return false;
			}
			writer.WriteLine(ResourceDecoder.DecodeString(1622383396));
			for (i = 0;i < entries.Count;i++)
			{
				// Entries with an empty section name are skipped entirely.
				if (entries[i].sectionName.Length >= 1)
				{
					writer.WriteLine(ResourceDecoder.DecodeString(1622383414) + entries[i].sectionName + ResourceDecoder.DecodeString(1622383389));
					// Only the top-level category list is walked here.
					for (j = 0;j < categories.Count;j++) {
						writer.WriteLine(categories[j].GetText(i, ResourceDecoder.DecodeString(1622382785)));
					}
					writer.WriteLine(ResourceDecoder.DecodeString(1622383382));
				}
			}
			writer.WriteLine(ResourceDecoder.DecodeString(1622383480));
			// The finally block still runs after this return, so the writer is closed on success
			// as well as on an exception.
			return true;
		}
		catch {}
		finally
		{
			if (writer != null)
			{
				writer.Close();
				writer = null;
			}
		}
		// Reached only after an exception was caught.
		return false;
	}
	
	public bool ExportToFolder(string folder)
	{
		string text, entryFileName;
		
		try
		{
			if (entries.Count < 1)
			{
				return true;
			}
			if (folder == null || folder.Length < 1 || !Directory.Exists(folder))
			{
				return false;
			}
			for (int i1 = 0; i1 < entries.Count; i1++)
			{
				// A nameless entry ends the export with false, and files already written for
				// earlier entries stay on disk.
				if (entries[i1].sectionName.Length < 1)
				{
					return false;
				}
				text = string.Empty;
				for (int i2 = 0; i2 < categories.Count; i2++)
				{
					text += categories[i2].GetText(i1, ResourceDecoder.DecodeString(1622382785));
				}
				text = ResourceDecoder.DecodeString(1622383414) + entries[i1].sectionName + ResourceDecoder.DecodeString(1622383435) + text + ResourceDecoder.DecodeString(1622383382);
				entryFileName = entries[i1].fileName;
				// An empty file name falls back to the section name plus a decoded suffix.
				if (entryFileName.Length < 1)
				{
					entryFileName = entries[i1].sectionName + ResourceDecoder.DecodeString(1622383430);
				}
				// Each entry gets its own file in the folder, and an existing file is overwritten.
				File.WriteAllText(folder + ResourceDecoder.DecodeString(1622384215) + entryFileName, text, Encoding.UTF8);
			}
			return true;
		}
		catch {}
		return false;
	}
	
	/// <summary>
	/// Returns 0 on success, 1 if the path could not be built, 2 if the node already has children
	/// or values, and 3 on an exception; on result 2 category still refers to the existing node.
	/// </summary>
	public int AddCategory(string key, bool addValues, out Category category)
	{
		category = null;
		try
		{
			category = GetOrCreateCategory(key);
			if (category == null)
			{
				return 1;
			}
			if (category.Children.Count > 0 || category.Values.Count > 0)
			{
				return 2;
			}
			// addValues gives the new node one empty value per entry and adds the key with an
			// empty value to every entry, so Values stays aligned with entry indices.
			if (addValues)
			{
				for (int i = 0; i < entries.Count; i++)
				{
					category.Values.Add(string.Empty);
					entries[i].AddEntry(key, string.Empty);
				}
			}
			return 0;
		}
		catch {}
		return 3;
	}
	
	public bool RemoveCategory(string key)
	{
		string parentKey;
		Category parent;
		int index;
		int lastDashIndex;
		
		try
		{
			if (string.IsNullOrEmpty(key))
			{
				return false;
			}
			// Each entry drops the key through RemoveByPrefix before the category node is
			// detached.
			for (int j = 0;j < entries.Count;j++)
			{
				entries[j].RemoveByPrefix(key);
			}
			lastDashIndex = key.LastIndexOf('-');
			// No dash means a top-level category, removed from the root list; otherwise the parent
			// is the text before the last dash, so for a-b-c the node is removed from a-b's
			// children.
			if (lastDashIndex < 0)
			{
				index = categories.IndexOfKey(key);
				if (index >= 0)
				{
					categories.RemoveAt(index);
				}
			}
			else
			{
				parentKey = key.Substring(0, lastDashIndex);
				parent = FindCategory(parentKey);
				if (parent != null)
				{
					index = parent.Children.IndexOfKey(key);
					if (index >= 0)
					{
						parent.Children.RemoveAt(index);
					}
				}
			}
			// True even when no matching node was found.
			return true;
		}
		catch {}
		return false;
	}
	
	/// <summary>
	/// Returns 1 for an empty file name or name, 2 if an entry already uses the file name
	/// (case-insensitive), 0 on success, and 3 on an exception such as a null argument.
	/// </summary>
	public int AddEntry(string fileName, string name)
	{
		try
		{
			if (fileName.Length < 1 || name.Length < 1)
			{
				return 1;
			}
			for (int i = 0; i < entries.Count; i++)
			{
				if (string.Compare(entries[i].fileName, fileName, true) == 0)
				{
					return 2;
				}
			}
			XmlSettingsTable entry = new XmlSettingsTable();
			entry.sectionName = name;
			entry.fileName = fileName;
			// The new entry receives every key already known, each with an empty value.
			List<string> keys = CollectKeys();
			if (keys != null && keys.Count > 0)
			{
				for (int i = 0; i < keys.Count; i++)
				{
					entry.AddEntry(keys[i], string.Empty);
				}
			}
			entries.Add(entry);
			categories.AddValue();
			return 0;
		}
		catch {}
		return 3;
	}
	
	public bool RemoveEntry(string folder, int index)
	{
		try {
			if (index < 0 || index >= entries.Count)
			{
				return false;
			}
			// The file name is read before RemoveAt because the entry is gone afterwards.
			string entryFile = entries[index].fileName;
			entries.RemoveAt(index);
			categories.RemoveValue(index);
			string path;
			if (folder != null && folder.Length > 0)
			{
				path = folder + ResourceDecoder.DecodeString(1622384215) + entryFile;
				if (File.Exists(path))
				{
					// Clearing the attributes first lets a read-only file be deleted.
					File.SetAttributes(path, FileAttributes.Normal);
					File.Delete(path);
				}
			}
			return true;
		}
		catch {}
		return false;
	}
	
	/// <summary>
	/// Returns the keys of all entries, sorted, with neighbouring keys that differ only in case
	/// reduced to one. The loop runs backwards so RemoveAt(j + 1) never shifts an index still to be
	/// checked: with 3 keys it compares keys[2] with keys[1] at j=1, then keys[1] with keys[0] at
	/// j=0.
	/// </summary>
	private List<string> CollectKeys()
	{
		List<string> keys = new List<string>();
		for (int j = 0;j < entries.Count;j++)
		{
			keys.AddRange(entries[j].GetKeys());
		}
		keys.Sort();
		for (int j = keys.Count - 2;j >= 0;j--)
		{
			if (string.Compare(keys[j + 1], keys[j], true) == 0)
			{
				keys.RemoveAt(j + 1);
			}
		}
		return keys;
	}
	
	/// <summary>
	/// Only the node for each full key gets values, one per entry in entry order, and an entry
	/// lacking the key contributes an empty string; intermediate nodes along the path get none
	/// unless they are keys themselves.
	/// </summary>
	private void FillValues(List<string> keys)
	{
		for (int i = 0; i < keys.Count; i++)
		{
			Category category = GetOrCreateCategory(keys[i]);
			if (category != null)
			{
				for (int j = 0;j < entries.Count;j++)
				{
					category.Values.Add(entries[j].GetValue(keys[i], string.Empty));
				}
			}
		}
	}
	
	/// <summary>
	/// Walks the dash-separated parts down from the root list, creating any missing level, and
	/// returns the deepest node. For a-b it finds or adds a in categories, then b in a's children;
	/// each node's Key is the parts so far, joined by a decoded separator. Returns null on any
	/// failure.
	/// </summary>
	private Category GetOrCreateCategory(string key)
	{
		string[] names;
		Category category;
		CategoryList list;
		string path;
		int i;
		
		try
		{
			names = key.Split(new char[] { '-' });
			category = null;
			list = categories;
			path = string.Empty;
			for (i = 0; i < names.Length; i++)
			{
				if (i > 0) {
					path += ResourceDecoder.DecodeString(1622382751);
				}
				path += names[i];
				category = FindOrAddCategory(path, names[i], list);
				if (category == null) {
					return null;
				}
				list = category.Children;
			}
			return category;
		}
		catch {}
		return null;
	}
	
	/// <summary>
	/// Compares Name case-insensitively within this one level; a miss appends a new node that uses
	/// path as its key.
	/// </summary>
	private Category FindOrAddCategory(string path, string name, CategoryList list)
	{
		try {
			 for (int i = 0; i < list.Count; i++)
			 {
				if (string.Compare(name, list[i].Name, true) == 0)
				{
					return list[i];
				}
			 }
			 Category category = new Category(path, name);
			 list.Add(category);
			 return category;
		}
		catch {}
		return null;
	}
	
	/// <summary>
	/// A lookup-only counterpart of GetOrCreateCategory: each part is matched case-insensitively,
	/// and the method returns null once a level has no match.
	/// </summary>
	private Category FindCategory(string key)
	{
		string[] names;
		CategoryList list, searched;
		int i, j;
		
		try {
			names = key.Split(new char[] { '-' });
			list = categories;
			for (i = 0; i < names.Length; i++)
			{
				searched = list;
				for (j = 0; j < list.Count; j++)
				{
					if (string.Compare(names[i], list[j].Name, true) == 0)
					{
						if (i == names.Length - 1) {
							return list[j];
						}
						list = list[j].Children;
						break;
					}
				}
				// No name at this level matched, so the path is missing.
				if (list == searched) {
					return null;
				}
			}
		}
		catch {}
		return null;
	}
	
	public string BuildFilePath(string path, int index)
	{
		// index must be a valid entry index; the folder, a decoded separator and the file name are
		// joined.
		return path + ResourceDecoder.DecodeString(1622384215) + entries[index].fileName;
	}
	
	public sealed partial class Category
	{
		public string Name = string.Empty;
		public string Key = string.Empty;
		public List<string> Values = new List<string>();
		public CategoryList Children = new CategoryList();
		public Category(string key, string name)
		{
			this.Key = key;
			Name = name;
		}
	}
	
	public sealed partial class CategoryList : List<Category>
	{	
		public CategoryList()
		{}
	}
}
