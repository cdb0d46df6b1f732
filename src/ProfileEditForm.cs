/*
 * A dialog for editing a text and value pair plus a grid mode chosen from an icon combo box. Both
 * text boxes share one KeyDown handler, and on load the stored text, value and mode flag go into
 * the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ProfileEditForm : Form, IRefreshable
{
	private IContainer components;
	private Label lblText;
	private TextBox txtText;
	private TextBox txtValue;
	private Label lblValue;
	private Button btnCancel;
	private Button btnOK;
	private Label lblGridMode;
	private IconComboBox lstGridMode;
	private ImageList imgIcon;
	private Label lblNull;
	private bool firstModeSelected;
	private string currentText = string.Empty;
	private string currentValue = string.Empty;

	public ProfileEditForm()
	{
		InitializeComponent();

		txtText.KeyDown += new KeyEventHandler(HandleKeyDown);
		txtValue.KeyDown += new KeyEventHandler(HandleKeyDown);

		Refresh();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	protected override void OnLoad(EventArgs e)
	{
		txtText.Text = currentText;
		txtValue.Text = currentValue;
		// True picks the first mode entry and false the second, so the combo box must hold at
		// least two items when the form loads.
		lstGridMode.SelectedIndex = firstModeSelected ? 0 : 1;
		base.OnLoad(e);
	}
}
