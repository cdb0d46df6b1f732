using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed partial class ListPickerForm
{
	/// <summary>
	/// True when there is a recent folder to offer.
	/// </summary>
	public bool HasRecentFolders()
	{
		return lstIcons.Items.Count > 0;
	}

	/// <summary>
	/// The chosen folder.
	/// </summary>
	public string GetSelectedFolder()
	{
		return selectedText;
	}

	public new void Refresh()
	{
		this.Text = Translator.Instance.Translate("Recent Folders", "Recent Folders");
		btnOK.Text = Translator.Instance.Translate("OK", "OK");
		btnCancel.Text = Translator.Instance.Translate("Cancel", "Cancel");
	}

	/// <summary>
	/// Enter on the list, a double-click and the OK button choose the selected row and close the
	/// form; with no row selected nothing is chosen.
	/// </summary>
	private void ConfirmSelection(object sender, EventArgs e)
	{
		if (e is KeyEventArgs && ((KeyEventArgs)e).KeyCode != Keys.Return)
		{
			return;
		}
		if (lstIcons.SelectedItems.Count < 1)
		{
			return;
		}
		selectedText = lstIcons.SelectedItems[0].Text;
		DialogResult = DialogResult.OK;
		Close();
	}

	private void InitializeComponent()
	{
		components = new Container();
		btnCancel = new Button();
		btnOK = new Button();
		imgIcons = new ImageList(components);
		lstIcons = new ListView();
		columnHeader1 = new ColumnHeader();
		this.SuspendLayout();
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(307, 227);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(75, 23);
		btnCancel.TabIndex = 2;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOK.Location = new Point(226, 227);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(75, 23);
		btnOK.TabIndex = 1;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new EventHandler(ConfirmSelection);
		imgIcons.ColorDepth = ColorDepth.Depth32Bit;
		imgIcons.ImageSize = new Size(16, 16);
		imgIcons.Images.Add(ImageResources.Folder());
		columnHeader1.Width = 350;
		lstIcons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		lstIcons.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
		lstIcons.FullRowSelect = true;
		lstIcons.HeaderStyle = ColumnHeaderStyle.None;
		lstIcons.HideSelection = false;
		lstIcons.Location = new Point(9, 9);
		lstIcons.MultiSelect = false;
		lstIcons.Name = "lstIcons";
		lstIcons.Size = new Size(373, 212);
		lstIcons.SmallImageList = imgIcons;
		lstIcons.TabIndex = 0;
		lstIcons.UseCompatibleStateImageBehavior = false;
		lstIcons.View = View.Details;
		// One row for each recent data folder that still exists.
		foreach (string path in AppSettings.GetInstance().GetRecentFiles())
		{
			if (Directory.Exists(path))
			{
				lstIcons.Items.Add(path, 0);
			}
		}
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = btnCancel;
		this.ClientSize = new Size(388, 256);
		this.Controls.Add(lstIcons);
		this.Controls.Add(btnOK);
		this.Controls.Add(btnCancel);
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = "ListPickerForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = "Recent Folders";
		this.ResumeLayout(false);
	}
}
