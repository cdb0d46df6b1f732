using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class ProfileEditForm
{
	/// <summary>
	/// Sets the parent path shown in the first box.
	/// </summary>
	public void SetParentPath(string v)
	{
		currentText = v;
	}

	/// <summary>
	/// Sets whether the first mode, an item that holds a value for each language, is chosen.
	/// </summary>
	public void SetHasValues(bool v)
	{
		firstModeSelected = v;
	}

	/// <summary>
	/// The parent path, after OK.
	/// </summary>
	public string GetParentPath()
	{
		return currentText;
	}

	/// <summary>
	/// The new item's name, after OK.
	/// </summary>
	public string GetItemName()
	{
		return currentValue;
	}

	/// <summary>
	/// Whether the first mode was chosen, after OK.
	/// </summary>
	public bool GetHasValues()
	{
		return firstModeSelected;
	}

	public new void Refresh()
	{
		this.Text = Translator.Instance.Translate("Add Sub-Item", "Add Sub-Item");
		lblText.Text = Translator.Instance.Translate("Parent", "Parent:");
		lblValue.Text = Translator.Instance.Translate("Name", "Name:");
		lblGridMode.Text = Translator.Instance.Translate("Type", "Type:");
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
		currentText = txtText.Text.Trim();
		currentValue = txtValue.Text.Trim();
		firstModeSelected = lstGridMode.SelectedIndex == 0;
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
		components = new Container();
		lblText = new Label();
		txtText = new TextBox();
		lblValue = new Label();
		txtValue = new TextBox();
		lblGridMode = new Label();
		lstGridMode = new IconComboBox();
		imgIcon = new ImageList(components);
		lblNull = new Label();
		btnOK = new Button();
		btnCancel = new Button();
		this.SuspendLayout();
		lblText.AutoSize = true;
		lblText.Location = new Point(6, 12);
		lblText.Name = "lblText";
		lblText.Size = new Size(41, 13);
		lblText.TabIndex = 0;
		lblText.Text = "Parent:";
		txtText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtText.Location = new Point(70, 9);
		txtText.Name = "txtText";
		txtText.Size = new Size(232, 20);
		txtText.TabIndex = 1;
		lblValue.AutoSize = true;
		lblValue.Location = new Point(6, 38);
		lblValue.Name = "lblValue";
		lblValue.Size = new Size(38, 13);
		lblValue.TabIndex = 2;
		lblValue.Text = "Name:";
		txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtValue.Location = new Point(70, 35);
		txtValue.Name = "txtValue";
		txtValue.Size = new Size(232, 20);
		txtValue.TabIndex = 3;
		lblGridMode.AutoSize = true;
		lblGridMode.Location = new Point(6, 64);
		lblGridMode.Name = "lblGridMode";
		lblGridMode.Size = new Size(34, 13);
		lblGridMode.TabIndex = 4;
		lblGridMode.Text = "Type:";
		imgIcon.ColorDepth = ColorDepth.Depth32Bit;
		imgIcon.ImageSize = new Size(16, 16);
		imgIcon.Images.Add(ImageResources.Item());
		imgIcon.Images.Add(ImageResources.Folder());
		lstGridMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		lstGridMode.DropDownStyle = ComboBoxStyle.DropDownList;
		lstGridMode.Items.AddRange(new object[] { new IconComboItem("Item with a value for each language", 0), new IconComboItem("Group without values", 1) });
		lstGridMode.Location = new Point(70, 61);
		lstGridMode.Name = "lstGridMode";
		lstGridMode.SetImageList(imgIcon);
		lstGridMode.Size = new Size(232, 21);
		lstGridMode.TabIndex = 5;
		lblNull.Location = new Point(6, 88);
		lblNull.Name = "lblNull";
		lblNull.Size = new Size(58, 13);
		lblNull.TabIndex = 6;
		btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOK.Location = new Point(146, 97);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(75, 23);
		btnOK.TabIndex = 7;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new EventHandler(HandleOkClick);
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.Location = new Point(227, 97);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(75, 23);
		btnCancel.TabIndex = 8;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += new EventHandler(HandleCancelClick);
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(308, 126);
		this.Controls.Add(btnCancel);
		this.Controls.Add(btnOK);
		this.Controls.Add(lblNull);
		this.Controls.Add(lstGridMode);
		this.Controls.Add(lblGridMode);
		this.Controls.Add(txtValue);
		this.Controls.Add(lblValue);
		this.Controls.Add(txtText);
		this.Controls.Add(lblText);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = "ProfileEditForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = "Add Sub-Item";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
