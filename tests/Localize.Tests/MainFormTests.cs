/*
 * Opens sample folders in the main window and drives it as a user would: opening from the folder
 * dialog and from the recent menu, listing and editing rows, adding and removing languages and
 * items, finding, saving and closing. Most cases check the visible result in the tree, the list
 * rows and the title, where a trailing " *" marks unsaved changes. Grid edits go through the
 * PropertyBag that the property grid shows.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The main window's jobs, driven through its menus, toolbar and lists as a user drives them.
/// </summary>
public class MainFormTests
{
	/// <summary>
	/// The first cell is the row's key, and each further cell holds one language's value, in the
	/// language list's order.
	/// </summary>
	private static string[] Cells(ListViewItem row)
	{
		return row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
	}

	private static PropertyGrid Grid(MainForm form)
	{
		// Relies on the property grid being the editor control's first child.
		return (PropertyGrid)Ui.Find<PropertyEditorControl>(form, "propertyEditor").Controls[0];
	}

	/// <summary>
	/// Selects the first row and sets one language's value in the property grid.
	/// </summary>
	private static void EditFirstRow(MainForm form, string language, string value)
	{
		// Selecting a row puts that row's bag into the grid. Its properties are named by language
		// index, "0" for English and "1" for Deutsch, and SetValue goes out through the bag's
		// write handlers.
		Ui.Find<ListView>(form, "entryListView").Items[0].Selected = true;
		object bag = Grid(form).SelectedObject;
		TypeDescriptor.GetProperties(bag)[language].SetValue(bag, value);
	}

	[Fact]
	public void ReopensTheChosenRecentFolderAtStart()
	{
		string folder = Ui.SampleFolder();
		MainForm form = Ui.OpenMain(folder);

		// The title is "Localize - " followed by the folder's own name.
		Assert.Equal("Localize - " + Path.GetFileName(folder), form.Text);
		// Opening a folder records it at the front of the recent list.
		Assert.Equal(folder, AppSettings.GetInstance().GetRecentFiles()[0]);
		Assert.Equal(new[] { "English", "Deutsch" }, Ui.Find<CheckedListBox>(form, "languageListBox").Items.Cast<string>());
		Ui.Close(form);
	}

	[Fact]
	public void OpensAFolderChosenInTheFolderDialog()
	{
		string folder = Ui.SampleFolder();
		string one = Ui.NewFolder();
		Ui.WriteLanguage(one, "es.tlk", "Espanol", "hola", "Hola", "menu-salir", "Salir");
		AppSettings.GetInstance().GetRecentFiles().Clear();
		MainForm form = new MainForm();
		form.Show();
		((FolderBrowserDialog)Ui.Field(form, "folderBrowserDialog")).SelectedPath = one;
		Ui.OnNextDialog(dialog => dialog.AcceptButton.PerformClick());
		Ui.Item(form, "openMenuItem").PerformClick();

		// A folder with more languages than the open one, while a node of the old tree is selected.
		((FolderBrowserDialog)Ui.Field(form, "folderBrowserDialog")).SelectedPath = folder;
		Ui.OnNextDialog(dialog => dialog.AcceptButton.PerformClick());

		Ui.Item(form, "openMenuItem").PerformClick();

		Assert.Equal("Localize - " + Path.GetFileName(folder), form.Text);
		Assert.Equal(new[] { "English", "Deutsch" }, Ui.Find<CheckedListBox>(form, "languageListBox").Items.Cast<string>());
		TreeView tree = Ui.Find<TreeView>(form, "categoryTreeView");
		Assert.Equal(new[] { "greeting", "ui" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
		Assert.Equal(folder, AppSettings.GetInstance().GetRecentFiles()[0]);

		// A folder whose files cannot be read is refused, and the open one stays as it was.
		string unreadable = Ui.NewFolder();
		// Text that is not XML cannot be parsed, so opening this folder fails.
		File.WriteAllText(Path.Combine(unreadable, "x.tlk"), "not xml");
		((FolderBrowserDialog)Ui.Field(form, "folderBrowserDialog")).SelectedPath = unreadable;
		Ui.OnNextDialog(dialog => { Ui.Answer(DialogResult.OK); dialog.AcceptButton.PerformClick(); });
		Ui.Item(form, "openMenuItem").PerformClick();

		// Node 1 of the sample tree still lists its rows, so the refused open left the loaded data
		// in place.
		tree.SelectedNode = tree.Nodes[1];
		Assert.Equal(new[] { "ui_1622382751menu_1622382751open", "Open", "Öffnen" }, Cells(Ui.Find<ListView>(form, "entryListView").Items[0]));
		Assert.Equal("Localize - " + Path.GetFileName(folder), form.Text);
		Ui.Close(form);
	}

	[Fact]
	public void OpensAFolderFromTheRecentMenu()
	{
		string folder = Ui.SampleFolder();
		string other = Ui.SampleFolder();
		AppSettings.GetInstance().GetRecentFiles().Clear();
		AppSettings.GetInstance().AddRecentFile(folder);
		AppSettings.GetInstance().AddRecentFile(other);
		MainForm form = new MainForm();

		((ToolStripMenuItem)Ui.Item(form, "recentMenuItem")).DropDownItems[1].PerformClick();

		// Menu entry 1 opened folder, which sat second after the two AddRecentFile calls; opening
		// it moved it back to the front.
		Assert.Equal("Localize - " + Path.GetFileName(folder), form.Text);
		Assert.Equal(new[] { folder, other }, AppSettings.GetInstance().GetRecentFiles());
		// The form was never shown, so it is disposed rather than closed.
		form.Dispose();
	}

	[Fact]
	public void ListsTheRowsBeneathTheSelectedNodeAndHidesUncheckedLanguages()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		TreeView tree = Ui.Find<TreeView>(form, "categoryTreeView");
		ListView list = Ui.Find<ListView>(form, "entryListView");

		tree.SelectedNode = tree.Nodes[1];
		Assert.Equal(new[] { "ui_1622382751menu_1622382751open", "Open", "Öffnen" }, Cells(list.Items[0]));
		// Rows beneath the second node have one column per language; the title row has no German
		// value, so that cell is empty.
		Assert.Equal(new[] { "ui_1622382751title", "Editor", "" }, Cells(list.Items[1]));

		// Unchecking Deutsch, item 1, should hide column 2 by giving it width 0, while English
		// keeps its width.
		Ui.Find<CheckedListBox>(form, "languageListBox").SetItemChecked(1, false);
		Ui.Pump(() => list.Columns[2].Width == 0);
		Assert.Equal(0, list.Columns[2].Width);
		Assert.True(list.Columns[1].Width > 0);
		Ui.Close(form);
	}

	[Fact]
	public void EditsACellInTheTextDialogOnDoubleClick()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		ListView list = Ui.Find<ListView>(form, "entryListView");
		// Subitem 2 is the Deutsch cell of the first row; the two-click mouse-down lands 5 pixels
		// inside it.
		System.Drawing.Rectangle cell = list.Items[0].SubItems[2].Bounds;
		Ui.OnNextDialog(dialog =>
		{
			Ui.Find<TextBox>(dialog, ResourceDecoder.DecodeString(1622383204)).Text = " Servus ";
			Ui.Find<Button>(dialog, ResourceDecoder.DecodeString(1622382351)).PerformClick();
		});

		Ui.Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));

		// The spaces around " Servus " are gone, so the edit is stored trimmed.
		Assert.Equal(new[] { "greeting", "Hello", "Servus" }, Cells(list.Items[0]));
		Assert.EndsWith(" *", form.Text);
		Ui.Close(form);
	}

	[Fact]
	public void EditsTheSelectedRowInThePropertyGrid()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		ListView list = Ui.Find<ListView>(form, "entryListView");
		list.Items[0].Selected = true;
		object bag = Grid(form).SelectedObject;
		PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(bag);
		// Values are read through the bag's GetValue in language order, English then Deutsch.
		Assert.Equal(new[] { "Hello", "Hallo" }, properties.Cast<PropertyDescriptor>().Select(p => p.GetValue(bag)));

		properties["1"].SetValue(bag, "Servus");

		Assert.Equal(new[] { "greeting", "Hello", "Servus" }, Cells(list.Items[0]));
		Assert.EndsWith(" *", form.Text);
		Ui.Close(form);
	}

	[Fact]
	public void AddsALanguageWithAnEmptyValueInEveryRow()
	{
		string folder = Ui.SampleFolder();
		MainForm form = Ui.OpenMain(folder);
		Ui.OnNextDialog(dialog =>
		{
			Ui.Find<TextBox>(dialog, "txtFirst").Text = "fr";
			Ui.Find<TextBox>(dialog, "txtSecond").Text = " Français ";
			Ui.Find<Button>(dialog, "btnOK").PerformClick();
		});

		Ui.Item(form, "addLanguageMenuItem").PerformClick();

		Assert.Equal(new[] { "English", "Deutsch", "Français" }, Ui.Find<CheckedListBox>(form, "languageListBox").Items.Cast<string>());
		// Existing rows get an empty cell for the new language, and the name typed with spaces
		// appears trimmed, as PairInputForm's HandleOkClick stores it.
		Assert.Equal(new[] { "greeting", "Hello", "Hallo", "" }, Cells(Ui.Find<ListView>(form, "entryListView").Items[0]));
		Assert.Equal("Localize - " + Path.GetFileName(folder) + " *", form.Text);
		Ui.Close(form);
	}

	[Fact]
	public void RemovesTheSelectedLanguageAfterAsking()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		// Index 0 is English; Yes confirms the removal.
		Ui.Find<CheckedListBox>(form, "languageListBox").SelectedIndex = 0;
		Ui.Answer(DialogResult.Yes);

		Ui.Item(form, "removeLanguageMenuItem").PerformClick();

		Assert.Equal(new[] { "Deutsch" }, Ui.Find<CheckedListBox>(form, "languageListBox").Items.Cast<string>());
		Assert.Equal(new[] { "greeting", "Hallo" }, Cells(Ui.Find<ListView>(form, "entryListView").Items[0]));
		Ui.Close(form);
	}

	[Fact]
	public void AddsASubItemUnderTheSelectedNode()
	{
		AppSettings.GetInstance().SetShowHidden(true);
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		TreeView tree = Ui.Find<TreeView>(form, "categoryTreeView");
		tree.SelectedNode = tree.Nodes[1];
		string parent = null;
		Ui.OnNextDialog(dialog =>
		{
			parent = Ui.Find<TextBox>(dialog, "txtText").Text;
			Ui.Find<TextBox>(dialog, "txtValue").Text = "status";
			Ui.Find<Button>(dialog, "btnOK").PerformClick();
		});

		Ui.Item(form, "addItemMenuItem").PerformClick();

		// The dialog's parent box came filled with the selected node's path.
		Assert.Equal("ui", parent);
		TreeNode added = tree.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "status");
		// Two empty values, one for each language, for an item that holds values.
		Assert.Equal(new[] { "", "" }, ((PageBook.Category)added.Tag).Values);
		Assert.EndsWith(" *", form.Text);
		Ui.Close(form);
	}

	[Fact]
	public void RemovesTheSelectedRowOnDeleteAfterAsking()
	{
		AppSettings.GetInstance().SetShowHidden(true);
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		ListView list = Ui.Find<ListView>(form, "entryListView");
		list.Items[0].Selected = true;
		Ui.Answer(DialogResult.Yes);

		Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));

		// Deleting the greeting row removes its category from the tree, leaving only ui.
		Assert.Equal(new[] { "ui" }, Ui.Find<TreeView>(form, "categoryTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text));
		Assert.DoesNotContain("greeting", list.Items.Cast<ListViewItem>().Select(i => i.Text));
		Assert.EndsWith(" *", form.Text);
		Ui.Close(form);
	}

	[Fact]
	public void FindsTheNextMatchingRowAndLocatesItInTheTree()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		TreeView tree = Ui.Find<TreeView>(form, "categoryTreeView");
		ListView list = Ui.Find<ListView>(form, "entryListView");
		tree.SelectedNode = tree.Nodes[1];
		list.Items[0].Selected = true;
		ToolStripTextBox findBox = (ToolStripTextBox)Ui.Item(form, "findTextBox");
		// The toolbar gives the find box, and the box its text box, the width ResizeFindBox set.
		Assert.Equal(findBox.Width, findBox.Bounds.Width);
		Assert.Equal(findBox.Width, findBox.TextBox.Width);
		// Upper-case "EDIT" still finds "Editor", so the search ignores case; with row 0 selected,
		// the next match is the title row.
		findBox.Text = "EDIT";

		Ui.Item(form, "findNextButton").PerformClick();
		Assert.Equal("ui_1622382751title", list.SelectedItems[0].Text);

		// The find menu item selects the found row's node in the tree.
		Ui.Item(form, "findMenuItem").PerformClick();
		Assert.Equal("title", tree.SelectedNode.Text);
		Ui.Close(form);
	}

	[Fact]
	public void SavesEveryLanguageWhereTheProgramPutsItsFiles()
	{
		string folder = Ui.SampleFolder();
		MainForm form = Ui.OpenMain(folder);
		// The ampersand must reach the file escaped as &amp;, as SecurityElement.Escape in
		// Category.GetText escapes values.
		EditFirstRow(form, "1", "Servus & Co");

		Ui.Item(form, "saveMenuItem").PerformClick();

		// Each language is written to its own file, de.tlk and en.tlk, at the folder path joined
		// with the same ResourceDecoder string.
		string saved = File.ReadAllText(folder + ResourceDecoder.DecodeString(1622384215) + "de.tlk");
		Assert.Contains("<" + Ui.Entry + " key=\"greeting\">Servus &amp; Co</" + Ui.Entry + ">", saved);
		Assert.True(File.Exists(folder + ResourceDecoder.DecodeString(1622384215) + "en.tlk"));
		// Saving clears the trailing "*".
		Assert.False(form.Text.EndsWith("*"));
		Ui.Close(form);
	}

	[Fact]
	public void ShowsTheAboutBox()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		string version = null;
		Ui.OnNextDialog(dialog =>
		{
			version = Ui.Find<Label>(dialog, "lblVersionInfo").Text;
			Ui.Find<Button>(dialog, "btnOK").PerformClick();
		});

		Ui.Item(form, "aboutMenuItem").PerformClick();

		// The label must match the product version recorded in the assembly's file version info.
		Assert.Equal(FileVersionInfo.GetVersionInfo(typeof(MainForm).Assembly.Location).ProductVersion, version);
		Ui.Close(form);
	}

	[Fact]
	public void AsksBeforeClosingWithChanges()
	{
		string folder = Ui.SampleFolder();
		MainForm form = Ui.OpenMain(folder);
		EditFirstRow(form, "0", "Hi");

		// Cancel at the close prompt keeps the window open with its changes.
		Ui.Answer(DialogResult.Cancel);
		Ui.Item(form, "exitMenuItem").PerformClick();
		Assert.True(form.Visible);

		// Yes saves before closing, which the ">Hi<" in en.tlk confirms.
		Ui.Answer(DialogResult.Yes);
		Ui.Item(form, "exitMenuItem").PerformClick();
		// Either a disposed or a merely hidden form counts as closed.
		Assert.True(form.IsDisposed || !form.Visible);
		Assert.Contains(">Hi<", File.ReadAllText(folder + ResourceDecoder.DecodeString(1622384215) + "en.tlk"));
	}
}
