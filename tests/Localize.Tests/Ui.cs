using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The program's windows share one settings instance and one translator: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: language folders in the entry form the program reads, the main window's
/// parts by name, and answers to the modal dialogs the program opens, given as a user would.
/// </summary>
static class Ui
{
	public static readonly string Root = ResourceDecoder.DecodeString(1622382834);
	public static readonly string Entry = ResourceDecoder.DecodeString(1622382785);

	public static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "localize-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>
	/// One language file: the single-section root, one entry element per key and value.
	/// </summary>
	public static void WriteLanguage(string folder, string fileName, string name, params string[] keysAndValues)
	{
		StringBuilder text = new StringBuilder("<" + Root + " name=\"" + name + "\">\n");
		for (int i = 0; i < keysAndValues.Length; i += 2)
		{
			text.Append("<" + Entry + " key=\"" + keysAndValues[i] + "\">" + keysAndValues[i + 1] + "</" + Entry + ">\n");
		}
		File.WriteAllText(Path.Combine(folder, fileName), text + "</" + Root + ">");
	}

	/// <summary>
	/// A folder with two languages: English holds every key, Deutsch only some.
	/// </summary>
	public static string SampleFolder()
	{
		string folder = NewFolder();
		WriteLanguage(folder, "en.tlk", "English", "greeting", "Hello", "ui-title", "Editor", "ui-menu-open", "Open");
		WriteLanguage(folder, "de.tlk", "Deutsch", "greeting", "Hallo", "ui-menu-open", "Öffnen");
		return folder;
	}

	/// <summary>
	/// Runs the action on the next modal dialog that opens, from a timer on this thread.
	/// </summary>
	public static void OnNextDialog(Action<Form> action)
	{
		Timer timer = new Timer();
		DateTime end = DateTime.Now.AddSeconds(10);
		timer.Interval = 50;
		timer.Tick += delegate
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
			if (DateTime.Now > end)
			{
				timer.Dispose();
			}
			else if (dialog != null)
			{
				timer.Dispose();
				action(dialog);
			}
		};
		timer.Start();
	}

	/// <summary>
	/// Answers the next message box (or other dialog) with the given result.
	/// </summary>
	public static void Answer(DialogResult result)
	{
		OnNextDialog(dialog => dialog.DialogResult = result);
	}

	public static void Pump(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
	}

	public static T Find<T>(Control parent, string name) where T : Control
	{
		return (T)parent.Controls.Find(name, true)[0];
	}

	/// <summary>
	/// A menu or toolbar item of the main window, by its name.
	/// </summary>
	public static ToolStripItem Item(Form form, string name)
	{
		return Item(form.MainMenuStrip.Items, name) ?? Item(Find<ToolStrip>(form, "toolStrip").Items, name);
	}

	private static ToolStripItem Item(ToolStripItemCollection items, string name)
	{
		foreach (ToolStripItem item in items)
		{
			ToolStripItem found = item.Name == name ? item : item is ToolStripDropDownItem ? Item(((ToolStripDropDownItem)item).DropDownItems, name) : null;
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Private state that no control shows; only where there is no other way in.
	/// </summary>
	public static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
	}

	/// <summary>
	/// Raises a control's protected input handler (OnMouseDown, OnKeyDown), as the input would.
	/// </summary>
	public static void Raise(Control control, string handler, EventArgs e)
	{
		control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}

	/// <summary>
	/// Opens the main window on a folder the way the program does at start: the folder is the
	/// recent one, the picker offers it, and choosing it opens it.
	/// </summary>
	public static MainForm OpenMain(string folder)
	{
		Translator.Instance.GetListeners().Clear();
		AppSettings.GetInstance().GetRecentFiles().Clear();
		AppSettings.GetInstance().AddRecentFile(folder);
		OnNextDialog(dialog =>
		{
			ListView list = Find<ListView>(dialog, "lstIcons");
			list.Items[0].Selected = true;
			Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Return));
		});
		MainForm form = new MainForm();
		form.Show();
		Pump(() => form.Text.EndsWith(Path.GetFileName(folder)));
		return form;
	}

	/// <summary>
	/// Closes the main window without the save prompt getting in the way.
	/// </summary>
	public static void Close(MainForm form)
	{
		if (form.Text.EndsWith("*"))
		{
			Answer(DialogResult.No);
		}
		form.Close();
		form.Dispose();
	}
}
