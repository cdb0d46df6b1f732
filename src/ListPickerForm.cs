/*
 * A list picker dialog built from designer controls: an icon list view and OK and Cancel buttons.
 * Key presses and double clicks on the list both go to the same ConfirmSelection handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ListPickerForm : Form, IRefreshable
{
	private IContainer components;
	private Button btnCancel;
	private ImageList imgIcons;
	private ListView lstIcons;
	private ColumnHeader columnHeader1;
	private Button btnOK;
	/// <summary>
	/// Starts as an empty string rather than null.
	/// </summary>
	private string selectedText = string.Empty;

	public ListPickerForm()
	{
		InitializeComponent();

		lstIcons.KeyDown += new KeyEventHandler(ConfirmSelection);
		lstIcons.MouseDoubleClick += new MouseEventHandler(ConfirmSelection);

		Refresh();
	}

	/// <summary>Clean up any resources being used.</summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		base.OnSizeChanged(e);
	}
}
