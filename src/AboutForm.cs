using System.Drawing;
using System.Windows.Forms;

public sealed partial class AboutForm : Form, IRefreshable
{
	private System.ComponentModel.IContainer components;
	private Button btnOK;
	private Label imgIcon;
	private Label lblCopyright;
	private Label lblVersionInfo;

	public AboutForm()
	{
		InitializeComponent();
		imgIcon.Image = ImageResources.ProgramIcon();
		lblVersionInfo.Text = GetVersionText();
		// This line assigns the label text, and the next two lines append to it, so it must run
		// first.
		lblCopyright.Text = ResourceDecoder.DecodeString(1622383657) + GetCopyrightHolder() + ResourceDecoder.DecodeString(1622383672);
		lblCopyright.Text += GetCopyrightYears() + ResourceDecoder.DecodeString(1622383672);
		lblCopyright.Text += ResourceDecoder.DecodeString(1622383665);
		
		Refresh();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose (disposing);
	}

}
