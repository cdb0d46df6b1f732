/*
 * The settings dialog for interface language and the show-hidden option. The constructor fills the
 * language list from the translator and applies the saved values before attaching the change
 * handlers, so this setup does not fire them. Each later change writes straight to the shared
 * AppSettings instance, and Refresh relabels the form through the translator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SettingsForm : Form, IRefreshable
{
	private IContainer components;
	private Button btnClose;
	private Label lblDesignLanguage;
	private ComboBox cmbLanguage;
	private CheckBox chkShowHidden;

	public SettingsForm()
	{
		InitializeComponent();

		cmbLanguage.Items.Clear();
		for (int i = 0; i < Translator.Instance.GetCount(); i++)
		{
			cmbLanguage.Items.Add(Translator.Instance.GetName(i));
		}
		// If there are no languages, the box gets one empty entry and stays disabled, so it still
		// has an item to show.
		cmbLanguage.Enabled = cmbLanguage.Items.Count > 0;
		if (!cmbLanguage.Enabled)
		{
			cmbLanguage.Items.Add(string.Empty);
			cmbLanguage.Text = string.Empty;
			cmbLanguage.Enabled = false;
		}
		else
		{
			// In DropDownList style, setting Text selects the item whose text matches the saved
			// name.
			cmbLanguage.Text = AppSettings.GetInstance().GetSourceName();
		}
		cmbLanguage.SelectedIndexChanged += new EventHandler(HandleLanguageChanged);
		chkShowHidden.Checked = AppSettings.GetInstance().GetShowHidden();
		chkShowHidden.CheckedChanged += new EventHandler(HandleShowHiddenChanged);
		btnClose.Click += new EventHandler(HandleCloseClick);

		Refresh();
	}

	/// <summary>
	/// This hides Form.Refresh instead of overriding it, so a call through a Form or Control
	/// reference reaches the base method. In each Translate call, the second argument is the same
	/// decoded string the designer assigns as that control's default text.
	/// </summary>
	public new void Refresh()
	{
		this.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622384453), ResourceDecoder.DecodeString(1622384559));
		lblDesignLanguage.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622384573), ResourceDecoder.DecodeString(1622384538));
		chkShowHidden.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622384617), ResourceDecoder.DecodeString(1622384587));
		btnClose.Text = Translator.Instance.Translate(ResourceDecoder.DecodeString(1622384164), ResourceDecoder.DecodeString(1622383687));
	}

	private void HandleLanguageChanged(object sender, EventArgs e)
	{
		try
		{
			string language = cmbLanguage.Text;
			Translator.Instance.SetLanguage(language);
			// The setting is saved and the labels redrawn only if the translator really switched
			// to the chosen language. Any exception is swallowed.
			if (Translator.Instance.GetCurrentLanguage() == language)
			{
				AppSettings.GetInstance().SetSourceName(language);
				Refresh();
			}
		}
		catch
		{
		}
	}

	private void HandleShowHiddenChanged(object sender, EventArgs e)
	{
		AppSettings.GetInstance().SetShowHidden(chkShowHidden.Checked);
	}

	private void HandleCloseClick(object sender, EventArgs e)
	{
		// Closing always reports OK, because every change is already stored as it happens.
		DialogResult = DialogResult.OK;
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

	private void InitializeComponent()
	{
		btnClose = new Button();
		lblDesignLanguage = new Label();
		cmbLanguage = new ComboBox();
		chkShowHidden = new CheckBox();
		this.SuspendLayout();
		btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnClose.Location = new Point(227, 59);
		btnClose.Name = ResourceDecoder.DecodeString(1622383767);
		btnClose.Size = new Size(75, 23);
		btnClose.TabIndex = 4;
		btnClose.Text = ResourceDecoder.DecodeString(1622383687);
		btnClose.UseVisualStyleBackColor = true;
		lblDesignLanguage.AutoSize = true;
		lblDesignLanguage.Location = new Point(6, 9);
		lblDesignLanguage.Name = ResourceDecoder.DecodeString(1622384142);
		lblDesignLanguage.Size = new Size(55, 13);
		lblDesignLanguage.TabIndex = 0;
		lblDesignLanguage.Text = ResourceDecoder.DecodeString(1622384538);
		cmbLanguage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
		cmbLanguage.FormattingEnabled = true;
		cmbLanguage.Location = new Point(70, 6);
		cmbLanguage.Name = ResourceDecoder.DecodeString(1622384146);
		cmbLanguage.Size = new Size(232, 21);
		cmbLanguage.TabIndex = 1;
		chkShowHidden.AutoSize = true;
		chkShowHidden.Location = new Point(70, 33);
		chkShowHidden.Name = ResourceDecoder.DecodeString(1622384249);
		chkShowHidden.Size = new Size(178, 17);
		chkShowHidden.TabIndex = 2;
		chkShowHidden.Text = ResourceDecoder.DecodeString(1622384587);
		chkShowHidden.UseVisualStyleBackColor = true;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(308, 88);
		this.Controls.Add(chkShowHidden);
		this.Controls.Add(cmbLanguage);
		this.Controls.Add(lblDesignLanguage);
		this.Controls.Add(btnClose);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		this.Name = ResourceDecoder.DecodeString(1622384197);
		ShowIcon = false;
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Hide;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = ResourceDecoder.DecodeString(1622384559);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
