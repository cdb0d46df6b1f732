/*
 * Opens each small dialog, works its controls the way a user would, and checks what it hands back.
 * The main-window cases check that cancelling, or an input that is refused, leaves the tree, the
 * language list and the title as they were.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The small dialogs' rules: what they hand back to the main window, and what Cancel leaves alone.
/// </summary>
public class DialogTests
{
	[Fact]
	public void SubItemDialogHandsBackParentNameAndModeOnEnter()
	{
		ProfileEditForm form = new ProfileEditForm();
		form.SetParentPath("ui-menu");
		form.SetHasValues(false);
		// Starts at -1 so the assertion can tell whether the callback ran at all.
		int mode = -1;
		Ui.OnNextDialog(dialog =>
		{
			mode = Ui.Find<ComboBox>(dialog, "lstGridMode").SelectedIndex;
			TextBox name = Ui.Find<TextBox>(dialog, "txtValue");
			name.Text = " save ";
			// Return reaches HandleKeyDown, whose HandleOkClick trims " save " to "save" and
			// stores false for the mode, because index 1 is not 0.
			Ui.Raise(name, "OnKeyDown", new KeyEventArgs(Keys.Return));
		});

		Assert.Equal(DialogResult.OK, form.ShowDialog());
		Assert.Equal(1, mode);
		Assert.Equal("ui-menu", form.GetParentPath());
		Assert.Equal("save", form.GetItemName());
		Assert.False(form.GetHasValues());
	}

	[Fact]
	public void CancelledDialogsLeaveTheDataAlone()
	{
		AppSettings.GetInstance().SetShowHidden(true);
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		Ui.OnNextDialog(dialog => Ui.Find<Button>(dialog, "btnCancel").PerformClick());
		Ui.Item(form, "addItemMenuItem").PerformClick();

		Ui.OnNextDialog(dialog => Ui.Raise(Ui.Find<TextBox>(dialog, "txtFirst"), "OnKeyDown", new KeyEventArgs(Keys.Escape)));
		Ui.Item(form, "addLanguageMenuItem").PerformClick();

		Assert.Equal(new[] { "greeting", "ui" }, Ui.Find<TreeView>(form, "categoryTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text));
		Assert.Equal(2, Ui.Find<CheckedListBox>(form, "languageListBox").Items.Count);
		// A title without a trailing "*" means no change was marked.
		Assert.False(form.Text.EndsWith("*"));
		Ui.Close(form);
	}

	[Fact]
	public void AddingALanguageWithoutANameIsRefused()
	{
		MainForm form = Ui.OpenMain(Ui.SampleFolder());
		string refusal = null;
		Ui.OnNextDialog(dialog =>
		{
			// Only the file name is filled in, so the language name stays empty.
			Ui.Find<TextBox>(dialog, "txtFirst").Text = "fr";
			Ui.OnNextDialog(box => { refusal = box.Text; box.DialogResult = DialogResult.OK; });
			Ui.Find<Button>(dialog, "btnOK").PerformClick();
		});

		Ui.Item(form, "addLanguageMenuItem").PerformClick();

		Assert.Equal("Duplicate Name", refusal);
		Assert.Equal(2, Ui.Find<CheckedListBox>(form, "languageListBox").Items.Count);
		Ui.Close(form);
	}

	[Fact]
	public void RecentFolderPickerOffersOnlyFoldersThatExistAndNeedsASelection()
	{
		// Cleared first so that only the paths added here count. The first path does not exist,
		// and the picker lists only folders that Directory.Exists accepts.
		AppSettings.GetInstance().GetRecentFiles().Clear();
		AppSettings.GetInstance().AddRecentFile("/nowhere/at/all");
		Assert.False(new ListPickerForm().HasRecentFolders());

		string folder = Ui.SampleFolder();
		AppSettings.GetInstance().AddRecentFile(folder);
		ListPickerForm picker = new ListPickerForm();
		Assert.True(picker.HasRecentFolders());
		bool openWithoutSelection = false;
		Ui.OnNextDialog(dialog =>
		{
			// With no row selected, ConfirmSelection returns before closing, so the dialog is
			// still visible.
			Ui.Find<Button>(dialog, "btnOK").PerformClick();
			openWithoutSelection = dialog.Visible;
			ListView list = Ui.Find<ListView>(dialog, "lstIcons");
			list.Items[0].Selected = true;
			Ui.Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
		});

		Assert.Equal(DialogResult.OK, picker.ShowDialog());
		Assert.True(openWithoutSelection);
		// The sample folder is the only listed row, so row 0 is what the double-click chose.
		Assert.Equal(folder, picker.GetSelectedFolder());
	}
}
