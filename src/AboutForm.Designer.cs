using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

public sealed partial class AboutForm
{
	public new void Refresh()
	{
		this.Text = Translator.Instance.Translate("About", "About");
		btnOK.Text = Translator.Instance.Translate("OK", "OK");
	}

	private static string GetVersionText()
	{
		return Application.ProductVersion;
	}

	private static string GetCopyrightHolder()
	{
		object[] attributes = typeof(AboutForm).Assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
		return attributes.Length > 0 ? ((AssemblyCompanyAttribute)attributes[0]).Company : string.Empty;
	}

	private static string GetCopyrightYears()
	{
		object[] attributes = typeof(AboutForm).Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
		return attributes.Length > 0 ? ((AssemblyCopyrightAttribute)attributes[0]).Copyright : string.Empty;
	}

	private void InitializeComponent()
	{
		btnOK = new Button();
		imgIcon = new Label();
		lblVersionInfo = new Label();
		lblCopyright = new Label();
		this.SuspendLayout();
		btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOK.DialogResult = DialogResult.OK;
		btnOK.Location = new Point(227, 77);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(75, 23);
		btnOK.TabIndex = 0;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		imgIcon.Location = new Point(9, 9);
		imgIcon.Name = "imgIcon";
		imgIcon.Size = new Size(48, 48);
		imgIcon.TabIndex = 1;
		lblVersionInfo.AutoSize = true;
		lblVersionInfo.Location = new Point(66, 9);
		lblVersionInfo.Name = "lblVersionInfo";
		lblVersionInfo.Size = new Size(0, 13);
		lblVersionInfo.TabIndex = 2;
		lblCopyright.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		lblCopyright.Location = new Point(66, 30);
		lblCopyright.Name = "lblCopyright";
		lblCopyright.Size = new Size(236, 40);
		lblCopyright.TabIndex = 3;
		this.AcceptButton = btnOK;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = btnOK;
		this.ClientSize = new Size(308, 106);
		this.Controls.Add(lblCopyright);
		this.Controls.Add(lblVersionInfo);
		this.Controls.Add(imgIcon);
		this.Controls.Add(btnOK);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = "AboutForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = "About";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
