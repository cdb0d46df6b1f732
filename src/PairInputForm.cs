/*
 * A dialog for entering two values. Both text boxes share one KeyDown handler, and the stored
 * first and second values are copied into the boxes when the form loads.
 */
using System;
using System.Windows.Forms;

public sealed partial class PairInputForm : Form, IRefreshable
{
	private System.ComponentModel.IContainer components;
	private Label lblFirst;
	private TextBox txtFirst;
	private TextBox txtSecond;
	private Label lblSecond;
	private Button btnCancel;
	private Button btnOK;
	private Label lblInfo;
	private string firstValue = string.Empty;
	private string secondValue = string.Empty;

	public PairInputForm()
	{
		InitializeComponent();
		
		txtFirst.KeyDown += new KeyEventHandler(HandleKeyDown);
		txtSecond.KeyDown += new KeyEventHandler(HandleKeyDown);
		
		Refresh();
	}

	protected override void OnLoad(EventArgs e)
	{
		// This runs when the form is first shown, after construction, so the boxes get whatever
		// the fields hold at that moment.
		txtFirst.Text = firstValue;
		txtSecond.Text = secondValue;
		base.OnLoad(e);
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
}
