using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class PairInputForm
{
	/// <summary>
	/// The language's file name, after OK.
	/// </summary>
	public string GetFileName()
	{
		return firstValue;
	}

	/// <summary>
	/// The language's name, after OK.
	/// </summary>
	public string GetLanguageName()
	{
		return secondValue;
	}

	public new void Refresh()
	{
		this.Text = Translator.Instance.Translate("Add Language", "Add Language");
		lblInfo.Text = Translator.Instance.Translate("Add Language Info", "Enter the file name and the name of the new language.");
		lblFirst.Text = Translator.Instance.Translate("File Name", "File name:");
		lblSecond.Text = Translator.Instance.Translate("Language Name", "Language name:");
		btnOK.Text = Translator.Instance.Translate("OK", "OK");
		btnCancel.Text = Translator.Instance.Translate("Cancel", "Cancel");
	}

	/// <summary>
	/// Enter in either box acts as OK, Escape as Cancel.
	/// </summary>
	private void HandleKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			e.SuppressKeyPress = true;
			HandleOkClick(this, null);
		}
		else if (e.KeyCode == Keys.Escape)
		{
			e.SuppressKeyPress = true;
			HandleCancelClick(this, null);
		}
	}

	private void HandleOkClick(object sender, EventArgs e)
	{
		firstValue = txtFirst.Text.Trim();
		secondValue = txtSecond.Text.Trim();
		DialogResult = DialogResult.OK;
		Close();
	}

	private void HandleCancelClick(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void InitializeComponent()
	{
		lblInfo = new Label();
		lblFirst = new Label();
		txtFirst = new TextBox();
		lblSecond = new Label();
		txtSecond = new TextBox();
		btnOK = new Button();
		btnCancel = new Button();
		this.SuspendLayout();
		lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		lblInfo.Location = new Point(6, 9);
		lblInfo.Name = "lblInfo";
		lblInfo.Size = new Size(296, 26);
		lblInfo.TabIndex = 0;
		lblInfo.Text = "Enter the file name and the name of the new language.";
		lblFirst.AutoSize = true;
		lblFirst.Location = new Point(6, 44);
		lblFirst.Name = "lblFirst";
		lblFirst.Size = new Size(55, 13);
		lblFirst.TabIndex = 1;
		lblFirst.Text = "File name:";
		txtFirst.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtFirst.Location = new Point(100, 41);
		txtFirst.Name = "txtFirst";
		txtFirst.Size = new Size(202, 20);
		txtFirst.TabIndex = 2;
		lblSecond.AutoSize = true;
		lblSecond.Location = new Point(6, 70);
		lblSecond.Name = "lblSecond";
		lblSecond.Size = new Size(85, 13);
		lblSecond.TabIndex = 3;
		lblSecond.Text = "Language name:";
		txtSecond.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtSecond.Location = new Point(100, 67);
		txtSecond.Name = "txtSecond";
		txtSecond.Size = new Size(202, 20);
		txtSecond.TabIndex = 4;
		btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOK.Location = new Point(146, 97);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(75, 23);
		btnOK.TabIndex = 5;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new EventHandler(HandleOkClick);
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.Location = new Point(227, 97);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(75, 23);
		btnCancel.TabIndex = 6;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += new EventHandler(HandleCancelClick);
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(308, 126);
		this.Controls.Add(btnCancel);
		this.Controls.Add(btnOK);
		this.Controls.Add(txtSecond);
		this.Controls.Add(lblSecond);
		this.Controls.Add(txtFirst);
		this.Controls.Add(lblFirst);
		this.Controls.Add(lblInfo);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = "PairInputForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = "Add Language";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
