/*
 * Keeps a process-wide set of language tables and translates text through the table whose section
 * name matches the chosen code. Initialize loads one file named after the executable plus a
 * decoded suffix if that file yields a section; otherwise it loads every file that Search finds
 * for a decoded pattern. It then selects the language. Translate returns its input unchanged when
 * no table is selected and otherwise defers to the table's GetValue. Listeners are refreshed after
 * every SetLanguage call.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

public sealed class Translator
{
	private XmlSettingsTable currentTable;
	private string currentLanguage = string.Empty;
	private EntryList entries = new EntryList();
	private List<IRefreshable> listeners = new List<IRefreshable>();
	
	public Translator() { }
	
	public static Translator Instance = new Translator();
	
	public int GetCount()
	{
		return entries.Count;
	}
	
	public string GetName(int index)
	{
		return entries[index].sectionName;
	}
	
	public string GetCurrentLanguage()
	{
		return currentLanguage;
	}
	
	/// <summary>
	/// The current language is cleared first, so an unknown code leaves untranslated text showing;
	/// listeners are notified either way.
	/// </summary>
	public void SetLanguage(string code)
	{
		currentLanguage = string.Empty;
		currentTable = null;
		if (code == null || code.Length < 1)
		{
			NotifyListeners();
			return;
		}
		for (int i = 0; i < entries.Count; i++)
		{
			// Codes match section names case-insensitively and the first match wins, but
			// currentLanguage keeps the caller's spelling.
			if (string.Compare(code, entries[i].sectionName, true) == 0)
			{
				currentLanguage = code;
				currentTable = entries[i];
				NotifyListeners();
				return;
			}
		}
		NotifyListeners();
	}
	
	public List<IRefreshable> GetListeners()
	{
		return listeners;
	}
	
	public string Translate(string name, string value)
	{
		if (currentTable == null) {
			return value;
		}
		return currentTable.GetValue(name, value);
	}
	
	/// <summary>
	/// Listeners are not notified here and the listener list is kept.
	/// </summary>
	public void Reset()
	{
		entries.Clear();
		currentLanguage = string.Empty;
		currentTable = null;
	}
	
	public void NotifyOwner(Control control)
	{
		if (control == null) {
			return;
		}
		Control owner = null;
		Control parent = control;
		// Owner is overwritten on every match, so the outermost IRefreshable in the chain,
		// possibly the control itself, is the only one refreshed.
		while (parent != null)
		{
			if (parent is IRefreshable) {
				owner = parent;
			}
			parent = parent.Parent;
		}
		if (owner != null)
		{
			((IRefreshable)owner).Refresh();
		}
	}
	
	public void NotifyListeners()
	{
		for (int i = 0; i < listeners.Count; i++)
		{
			if (listeners[i] != null) {
				listeners[i].Refresh();
			}
		}
	}
	
	public static void Initialize(string code)
	{
		try {
			string languageFile = Application.ExecutablePath + ResourceDecoder.DecodeString(1622383446);
			// LoadEntryFile is true only when a section was added, so a missing, unreadable or
			// empty file falls through to the search.
			if (File.Exists(languageFile) && Instance.entries.LoadEntryFile(languageFile))
			{
				Instance.SetLanguage(code);
				return;
			}
			List<string> languageFiles = Search(ResourceDecoder.DecodeString(1622383527));
			Instance.entries.LoadEntryFiles(languageFiles);
			Instance.SetLanguage(code);
		}
		catch {}
	}
	
	/// <summary>
	/// Collects matching files from the startup folder and then from two decoded paths under it, in
	/// that order; an error stops the search but keeps what was found.
	/// </summary>
	private static List<string> Search(string pattern)
	{
		List<string> files = new List<string>();
		try
		{
			string startupPath = Application.StartupPath;
			files.AddRange(Directory.GetFiles(startupPath, pattern));
			if (Directory.Exists(startupPath + ResourceDecoder.DecodeString(1622383496)))
			{
				files.AddRange(Directory.GetFiles(startupPath + ResourceDecoder.DecodeString(1622383496), pattern));
			}
			if (Directory.Exists(startupPath + ResourceDecoder.DecodeString(1622383495)))
			{
				files.AddRange(Directory.GetFiles(startupPath + ResourceDecoder.DecodeString(1622383495), pattern));
			}
		}
		catch {}
		return files;
	}
}
