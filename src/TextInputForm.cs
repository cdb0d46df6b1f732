/*
 * A dialog for editing one text value, shown next to a read-only name and language. Callers fill
 * the three fields through the setters before showing it. OnLoad copies them into the boxes and
 * selects the whole value, and OK stores the trimmed text. The value box's KeyDown handler lets
 * Escape cancel only until a typing key has been pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class TextInputForm : Form, IRefreshable
{
	/// <summary>
	/// Set by the first letter, digit, space or Enter key and never reset, so after that Escape no
	/// longer cancels.
	/// </summary>
	private bool keyTyped = false;
	private IContainer components = null;
	private TextBox txtName;
	private Button btnCancel;
	private Button btnOK;
	private TextBox txtValue;
	private TextBox txtLanguage;
	private string currentName = string.Empty;
	private string currentLanguage = string.Empty;
	private string editedValue = string.Empty;

	public TextInputForm()
	{
		InitializeComponent();
		txtValue.KeyDown += new KeyEventHandler(HandleKeyDown);
		Refresh();
	}

	public string GetCurrentName()
	{
		return currentName;
	}

	public void SetCurrentName(string v)
	{
		currentName = v;
	}

	public string GetCurrentLanguage()
	{
		return currentLanguage;
	}

	public void SetCurrentLanguage(string v)
	{
		currentLanguage = v;
	}

	public string GetEditedValue()
	{
		return editedValue;
	}

	public void SetEditedValue(string v)
	{
		editedValue = v;
	}

	protected override void OnLoad(EventArgs e)
	{
		txtName.Text = currentName;
		txtLanguage.Text = currentLanguage;
		txtValue.Text = editedValue;
		txtValue.SelectionStart = 0;
		// With all the text selected, the first keystroke replaces the old value.
		txtValue.SelectionLength = txtValue.Text.Length;
		txtValue.Select();
		base.OnLoad(e);
	}

	public new void Refresh()
	{
		this.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622383581), ResourceDecoder.DecodeString(1622383143));
		btnOK.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622383154), ResourceDecoder.DecodeString(1622381585));
		btnCancel.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622383129), ResourceDecoder.DecodeString(1622381641));
	}

	private void HandleKeyDown(object sender, KeyEventArgs e)
	{
		// Escape with no modifier cancels the dialog. SuppressKeyPress stops the key reaching the
		// text box. The null event args are fine because HandleCancelClick does not read them.
		if (!keyTyped && e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift)
		{
			e.Handled = true;
			e.SuppressKeyPress = true;
			HandleCancelClick(this, null);
			return;
		}
		if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
		{
			keyTyped = true;
		}
	}

	private void HandleOkClick(object sender, EventArgs e)
	{
		// Only OK writes editedValue back, trimmed, so "  abc " becomes "abc". Cancel leaves the
		// caller's value untouched.
		editedValue = txtValue.Text.Trim();
		DialogResult = DialogResult.OK;
		Close();
	}

	private void HandleCancelClick(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The name and language boxes are read-only and skipped by Tab, so tabbing moves only through
	/// the value box and the two buttons.
	/// </summary>
	private void InitializeComponent()
	{
		txtValue = new TextBox();
		btnCancel = new Button();
		btnOK = new Button();
		txtName = new TextBox();
		txtLanguage = new TextBox();
		this.SuspendLayout();
		txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		txtValue.Location = new Point(9, 33);
		txtValue.Multiline = true;
		txtValue.Name = ResourceDecoder.DecodeString(1622383204);
		txtValue.Size = new Size(277, 108);
		txtValue.TabIndex = 0;
		txtValue.WordWrap = false;
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.Location = new Point(211, 147);
		btnCancel.Name = ResourceDecoder.DecodeString(1622382396);
		btnCancel.Size = new Size(75, 23);
		btnCancel.TabIndex = 2;
		btnCancel.Text = ResourceDecoder.DecodeString(1622381641);
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += new EventHandler(HandleCancelClick);
		btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOK.Location = new Point(130, 147);
		btnOK.Name = ResourceDecoder.DecodeString(1622382351);
		btnOK.Size = new Size(75, 23);
		btnOK.TabIndex = 1;
		btnOK.Text = ResourceDecoder.DecodeString(1622381585);
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new EventHandler(HandleOkClick);
		txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtName.Location = new Point(9, 9);
		txtName.Name = ResourceDecoder.DecodeString(1622383222);
		txtName.ReadOnly = true;
		txtName.Size = new Size(158, 20);
		txtName.TabIndex = 3;
		txtName.TabStop = false;
		txtLanguage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		txtLanguage.Location = new Point(171, 9);
		txtLanguage.Name = ResourceDecoder.DecodeString(1622383196);
		txtLanguage.ReadOnly = true;
		txtLanguage.Size = new Size(115, 20);
		txtLanguage.TabIndex = 4;
		txtLanguage.TabStop = false;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(294, 176);
		this.Controls.Add(txtLanguage);
		this.Controls.Add(txtName);
		this.Controls.Add(btnOK);
		this.Controls.Add(btnCancel);
		this.Controls.Add(txtValue);
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = ResourceDecoder.DecodeString(1622383266);
		ShowIcon = false;
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Hide;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = ResourceDecoder.DecodeString(1622383143);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
