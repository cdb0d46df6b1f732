using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[DefaultMember("Item")]
public sealed class Translator
{
	private XmlSettingsTable config;
	private string codeNow = string.Empty;
	protected EntryList entries = new EntryList();
	private List<IRefreshable> list = new List<IRefreshable>();
	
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
		return codeNow;
	}
	
	/// <summary>
	/// The current language is cleared first, so an unknown code leaves untranslated text showing;
	/// listeners are notified either way.
	/// </summary>
	public void SetLanguage(string code)
	{
		codeNow = string.Empty;
		config = null;
		if (code == null || code.Length < 1)
		{
			NotifyListeners();
			return;
		}
		for (int i = 0; i < entries.Count; i++)
		{
			if (string.Compare(code, entries[i].sectionName, true) == 0)
			{
				codeNow = code;
				config = entries[i];
				NotifyListeners();
				return;
			}
		}
		NotifyListeners();
	}
	
	public List<IRefreshable> GetListeners()
	{
		return list;
	}
	
	/// <summary>
	/// With no language selected, the fallback value given by the caller is returned unchanged.
	/// </summary>
	public string Translate(string name, string value)
	{
		if (config == null) {
			return value;
		}
		return config.GetValue(name, value);
	}
	
	public void Reset()
	{
		entries.Clear();
		codeNow = string.Empty;
		config = null;
	}
	
	public void NotifyOwner(Control cont)
	{
		if (cont == null) {
			return;
		}
		Control ctrl = null;
		Control ctrl2 = cont;
		// Climbs up to the top-level parent, so the outermost IRefreshable ancestor is refreshed
		// rather than the nearest one.
		while (ctrl2 != null)
		{
			if (ctrl2 is IRefreshable) {
				ctrl = ctrl2;
			}
			ctrl2 = ctrl2.Parent;
		}
		if (ctrl != null)
		{
			((IRefreshable)ctrl).Refresh();
		}
	}
	
	public void NotifyListeners()
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null) {
				list[i].Refresh();
			}
		}
	}
	
	public static void Initialize(string code)
	{
		try {
			string codeMapFile = Application.ExecutablePath + ResourceDecoder.DecodeString(1622383446);
			// A map file next to the executable takes precedence; the folder search runs only when
			// it is missing or yields no section.
			if (File.Exists(codeMapFile) && Instance.entries.LoadEntryFile(codeMapFile))
			{
				Instance.SetLanguage(code);
				return;
			}
			List<string> appMaps = Search(ResourceDecoder.DecodeString(1622383527));
			Instance.entries.LoadEntryFiles(appMaps);
			Instance.SetLanguage(code);
		}
		catch {}
	}
	
	/// <summary>
	/// Searches the startup folder and two subfolders beneath it. Errors end the search and return
	/// whatever was found up to that point.
	/// </summary>
	private static List<string> Search(string pattern)
	{
		List<string> info = new List<string>();
		try
		{
			string curPath = Application.StartupPath;
			info.AddRange(Directory.GetFiles(curPath, pattern));
			if (Directory.Exists(curPath + ResourceDecoder.DecodeString(1622383496)))
			{
				info.AddRange(Directory.GetFiles(curPath + ResourceDecoder.DecodeString(1622383496), pattern));
			}
			if (Directory.Exists(curPath + ResourceDecoder.DecodeString(1622383495)))
			{
				info.AddRange(Directory.GetFiles(curPath + ResourceDecoder.DecodeString(1622383495), pattern));
			}
		}
		catch {}
		return info;
	}
}
