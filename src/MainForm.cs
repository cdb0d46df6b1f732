/*
 * Main window of an editor for a folder of *.tlk files. The files load into a PageBook whose
 * category tree fills the tree view, whose entry names fill the checked list below it, and whose
 * per-category values fill one list column per entry. Selecting a tree node lists that category
 * and every descendant that has values. Double-clicks and the property editor write into
 * Category.Values and set the dirty flag, which drives the title marker and the save prompt before
 * another folder opens or the form closes. Checkbox state in the entry list decides which value
 * columns get width, which cells the search visits and which entries the property editor shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Implements IRefreshable so the translator can reapply UI text; all data state lives in pageBook,
/// dataPath and the two flags below.
/// </summary>
public sealed class MainForm : Form, IRefreshable {
	private System.ComponentModel.IContainer components;
	private DraggableSplitContainer mainSplitContainer;
	private DraggableSplitContainer leftSplitContainer;
	private DraggableSplitContainer rightSplitContainer;
	private System.Windows.Forms.ImageList imageList;
	private System.Windows.Forms.CheckedListBox languageListBox;
	private System.Windows.Forms.TreeView categoryTreeView;
	private System.Windows.Forms.ListView entryListView;
	private ToolStrip toolStrip;
	private PropertyEditorControl propertyEditor;
	private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
	private MenuStrip menuStrip;
	private ToolStripMenuItem dataMenuItem;
	private ToolStripMenuItem openMenuItem;
	private ToolStripMenuItem recentMenuItem;
	private ToolStripMenuItem saveMenuItem;
	private ToolStripSeparator dataSeparator;
	private ToolStripMenuItem exitMenuItem;
	private ToolStripMenuItem editMenuItem;
	private ToolStripMenuItem addItemMenuItem;
	private ToolStripMenuItem removeItemMenuItem;
	private ToolStripSeparator editSeparator;
	private ToolStripMenuItem addLanguageMenuItem;
	private ToolStripMenuItem removeLanguageMenuItem;
	private ToolStripMenuItem viewMenuItem;
	private ToolStripMenuItem findMenuItem;
	private StatusStrip statusStrip;
	private ToolStripStatusLabel locationStatusLabel;
	private ToolStripStatusLabel resultsStatusLabel;
	private ToolStripSplitButton openSplitButton;
	private ToolStripButton saveButton;
	private ToolStripSeparator toolSeparator1;
	private ToolStripSeparator toolSeparator2;
	private ToolStripButton findButton;
	private ToolStripLabel findLabel;
	private HighlightTextBox findTextBox;
	private ToolStripButton findNextButton;
	private ToolStripSplitButton itemSplitButton;
	private ToolStripMenuItem itemAddMenuItem;
	private ToolStripMenuItem itemRemoveMenuItem;
	private ToolStripSplitButton languageSplitButton;
	private ToolStripMenuItem languageAddMenuItem;
	private ToolStripMenuItem languageRemoveMenuItem;
	private ContextMenuStrip itemContextMenu;
	private ToolStripMenuItem contextAddItemMenuItem;
	private ToolStripMenuItem contextRemoveItemMenuItem;
	private ContextMenuStrip languageContextMenu;
	private ToolStripMenuItem contextAddLanguageMenuItem;
	private ToolStripMenuItem contextRemoveLanguageMenuItem;
	private ToolStripMenuItem helpMenuItem;
	private ToolStripMenuItem aboutMenuItem;
	private ToolStripSeparator viewSeparator1;
	private ToolStripMenuItem settingsMenuItem;
	private ToolStripSeparator contextSeparator;
	private ToolStripMenuItem contextLanguageFileMenuItem;
	private ToolStripMenuItem languageFileMenuItem;
	private ToolStripSeparator viewSeparator2;
	private ToolStripMenuItem openFolderMenuItem;
	private ToolStripMenuItem contextOpenFolderMenuItem;
	private ToolStripSeparator toolSeparator3;

	/// <summary>
	/// Set by every edit that changes pageBook in memory and cleared only by a successful load or
	/// export; ConfirmDiscardChanges and SaveClicked both check it.
	/// </summary>
	private bool dirty;
	/// <summary>
	/// While true, ListColumnWidthChanged and ResizeColumns return at once, so width changes made
	/// while columns or rows are rebuilt are not stored or recomputed.
	/// </summary>
	private bool updating;
	/// <summary>
	/// Empty until a folder loads or SaveData asks for one; the title, status bar, Explore and Open
	/// Folder all treat an empty path as "nothing loaded".
	/// </summary>
	private string dataPath = string.Empty;
	/// <summary>
	/// Replaced as a whole by LoadFolder, never cleared in place, so a failed load leaves the
	/// previous data untouched.
	/// </summary>
	private PageBook pageBook = new PageBook();
	/// <summary>
	/// Defers work after a checkbox toggle, see LanguageItemCheck.
	/// </summary>
	private System.Windows.Forms.Timer checkTimer = new System.Windows.Forms.Timer();
	/// <summary>
	/// One dialog instance is reused for every cell edit and is registered with the translator
	/// alongside this form.
	/// </summary>
	private TextInputForm textInputForm = new TextInputForm();
	public MainForm() {
		InitializeComponent();
		recentMenuItem.DropDownItemClicked += RecentItemClicked;
		languageListBox.ItemCheck += LanguageItemCheck;
		// The 50 ms delay only needs to outlast the current ItemCheck message, so the tick sees
		// the new check state.
		checkTimer.Interval = 50;
		checkTimer.Enabled = false;
		checkTimer.Tick += CheckTimerTick;
		categoryTreeView.NodeMouseClick += TreeNodeMouseClick;
		categoryTreeView.AfterSelect += TreeAfterSelect;
		categoryTreeView.BeforeExpand += TreeBeforeExpand;
		categoryTreeView.BeforeCollapse += TreeBeforeCollapse;
		categoryTreeView.AfterLabelEdit += TreeAfterLabelEdit;
		// FindNext and the property editor use only the first selected item, and selecting a found
		// item relies on single selection to drop the old one.
		entryListView.MultiSelect = false;
		entryListView.SizeChanged += ListSizeChanged;
		entryListView.KeyDown += ListKeyDown;
		entryListView.ColumnWidthChanged += ListColumnWidthChanged;
		entryListView.MouseDown += ListMouseDown;
		entryListView.SelectedIndexChanged += ListSelectedIndexChanged;
		// The editor reports changes with the edited ListViewItem as sender; PropertyValueChanged
		// depends on that.
		propertyEditor.AddValueChangedHandler(PropertyValueChanged);
		// The recent menu is filled before the first load so OnShown and the Data menu already
		// reflect saved settings.
		FillRecentMenu();
		UpdateEditVisibility();
		UpdateTitle();
		// Both this form and the shared input dialog are registered before NotifyListeners, so
		// both receive the initial translated text.
		Translator.Instance.GetListeners().Add(this);
		Translator.Instance.GetListeners().Add(textInputForm);

		Translator.Instance.NotifyListeners();
	}

	/// <summary>
	/// Releases the designer container, which owns the image list and both context menus.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		if( disposing && (components != null) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Layout: the main splitter keeps the left pane fixed at 200 px; the left pane stacks the tree
	/// over the checked entry list, and the right pane stacks the entry list over the property
	/// editor. Both the tree and the entry list share the item context menu.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		this.menuStrip = new MenuStrip();
		this.dataMenuItem = new ToolStripMenuItem();
		this.openMenuItem = new ToolStripMenuItem();
		this.recentMenuItem = new ToolStripMenuItem();
		this.saveMenuItem = new ToolStripMenuItem();
		this.dataSeparator = new ToolStripSeparator();
		this.exitMenuItem = new ToolStripMenuItem();
		this.editMenuItem = new ToolStripMenuItem();
		this.addLanguageMenuItem = new ToolStripMenuItem();
		this.removeLanguageMenuItem = new ToolStripMenuItem();
		this.editSeparator = new ToolStripSeparator();
		this.addItemMenuItem = new ToolStripMenuItem();
		this.removeItemMenuItem = new ToolStripMenuItem();
		this.viewMenuItem = new ToolStripMenuItem();
		this.findMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.viewSeparator1 = new ToolStripSeparator();
		this.languageFileMenuItem = new ToolStripMenuItem();
		this.openFolderMenuItem = new ToolStripMenuItem();
		this.viewSeparator2 = new ToolStripSeparator();
		this.settingsMenuItem = new ToolStripMenuItem();
		this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
		this.statusStrip = new StatusStrip();
		this.locationStatusLabel = new ToolStripStatusLabel();
		this.resultsStatusLabel = new ToolStripStatusLabel();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.toolStrip = new ToolStrip();
		this.openSplitButton = new ToolStripSplitButton();
		this.saveButton = new ToolStripButton();
		this.toolSeparator1 = new ToolStripSeparator();
		this.languageSplitButton = new ToolStripSplitButton();
		this.languageAddMenuItem = new ToolStripMenuItem();
		this.languageRemoveMenuItem = new ToolStripMenuItem();
		this.itemSplitButton = new ToolStripSplitButton();
		this.itemAddMenuItem = new ToolStripMenuItem();
		this.itemRemoveMenuItem = new ToolStripMenuItem();
		this.toolSeparator2 = new ToolStripSeparator();
		this.findButton = new ToolStripButton();
		this.findLabel = new ToolStripLabel();
		this.findTextBox = new HighlightTextBox();
		this.findNextButton = new ToolStripButton();
		this.itemContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.contextAddItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextRemoveItemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.languageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.contextAddLanguageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextRemoveLanguageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.contextLanguageFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextOpenFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.mainSplitContainer = new DraggableSplitContainer();
		this.leftSplitContainer = new DraggableSplitContainer();
		this.categoryTreeView = new System.Windows.Forms.TreeView();
		this.languageListBox = new System.Windows.Forms.CheckedListBox();
		this.rightSplitContainer = new DraggableSplitContainer();
		this.entryListView = new System.Windows.Forms.ListView();
		this.propertyEditor = new PropertyEditorControl();
		this.toolSeparator3 = new ToolStripSeparator();
		this.menuStrip.SuspendLayout();
		this.statusStrip.SuspendLayout();
		this.toolStrip.SuspendLayout();
		this.itemContextMenu.SuspendLayout();
		this.languageContextMenu.SuspendLayout();
		this.mainSplitContainer.Panel1.SuspendLayout();
		this.mainSplitContainer.Panel2.SuspendLayout();
		this.mainSplitContainer.SuspendLayout();
		this.leftSplitContainer.Panel1.SuspendLayout();
		this.leftSplitContainer.Panel2.SuspendLayout();
		this.leftSplitContainer.SuspendLayout();
		this.rightSplitContainer.Panel1.SuspendLayout();
		this.rightSplitContainer.Panel2.SuspendLayout();
		this.rightSplitContainer.SuspendLayout();
		this.SuspendLayout();
		// 
		// menuStrip
		// 
		this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.dataMenuItem, this.editMenuItem, this.viewMenuItem, this.helpMenuItem });
		this.menuStrip.Location = new System.Drawing.Point( 0, 0 );
		this.menuStrip.Name = "menuStrip1";
		this.menuStrip.Size = new System.Drawing.Size( 632, 24 );
		this.menuStrip.TabIndex = 0;
		this.menuStrip.Text = "menuStrip1";
		// 
		// dataMenuItem
		// 
		this.dataMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openMenuItem, this.recentMenuItem, this.saveMenuItem, this.dataSeparator, this.exitMenuItem } );
		this.dataMenuItem.Name = "dataMenuItem";
		this.dataMenuItem.Size = new System.Drawing.Size( 35, 20 );
		this.dataMenuItem.Text = "Data";
		// 
		// openMenuItem
		// 
		this.openMenuItem.Image = ImageResources.Open();
		this.openMenuItem.Name = "openMenuItem";
		this.openMenuItem.Size = new System.Drawing.Size( 137, 22 );
		this.openMenuItem.Text = "&Open...";
		this.openMenuItem.Click += OpenClicked;
		// 
		// recentMenuItem
		// 
		this.recentMenuItem.Name = "recentMenuItem";
		this.recentMenuItem.Size = new System.Drawing.Size( 137, 22 );
		this.recentMenuItem.Text = "&Recent";
		// 
		// saveMenuItem
		// 
		this.saveMenuItem.Image = ImageResources.Save();
		this.saveMenuItem.Name = "saveMenuItem";
		this.saveMenuItem.Size = new System.Drawing.Size( 137, 22 );
		this.saveMenuItem.Text = "&Refresh";
		this.saveMenuItem.Click += SaveClicked;
		// 
		// dataSeparator
		// 
		this.dataSeparator.Name = "dataSeparator";
		this.dataSeparator.Size = new System.Drawing.Size( 134, 6 );
		// 
		// exitMenuItem
		// 
		this.exitMenuItem.Name = "exitMenuItem";
		this.exitMenuItem.Size = new System.Drawing.Size( 137, 22 );
		this.exitMenuItem.Text = "E&xit";
		this.exitMenuItem.Click += ExitClicked;
		// 
		// editMenuItem
		// 
		this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addLanguageMenuItem, this.removeLanguageMenuItem, this.editSeparator, this.addItemMenuItem, this.removeItemMenuItem } );
		this.editMenuItem.Name = "editMenuItem";
		this.editMenuItem.Size = new System.Drawing.Size( 37, 20 );
		this.editMenuItem.Text = "Edit";
		// 
		// addLanguageMenuItem
		// 
		this.addLanguageMenuItem.Image = ImageResources.AddLanguage();
		this.addLanguageMenuItem.Name = "addLanguageMenuItem";
		this.addLanguageMenuItem.Size = new System.Drawing.Size( 175, 22 );
		this.addLanguageMenuItem.Text = "&Add...";
		this.addLanguageMenuItem.Click += AddLanguageClicked;
		// 
		// removeLanguageMenuItem
		// 
		this.removeLanguageMenuItem.Image = ImageResources.RemoveLanguage();
		this.removeLanguageMenuItem.Name = "removeLanguageMenuItem";
		this.removeLanguageMenuItem.Size = new System.Drawing.Size( 175, 22 );
		this.removeLanguageMenuItem.Text = "&Remove";
		this.removeLanguageMenuItem.Click += RemoveLanguageClicked;
		// 
		// editSeparator
		// 
		this.editSeparator.Name = "editSeparator";
		this.editSeparator.Size = new System.Drawing.Size( 172, 6 );
		// 
		// addItemMenuItem
		// 
		this.addItemMenuItem.Image = ImageResources.AddItem();
		this.addItemMenuItem.Name = "addItemMenuItem";
		this.addItemMenuItem.Size = new System.Drawing.Size( 175, 22 );
		this.addItemMenuItem.Text = "Add &Sub-Item";
		this.addItemMenuItem.Click += AddItemClicked;
		// 
		// removeItemMenuItem
		// 
		this.removeItemMenuItem.Image = ImageResources.RemoveItem();
		this.removeItemMenuItem.Name = "removeItemMenuItem";
		this.removeItemMenuItem.Size = new System.Drawing.Size( 175, 22 );
		this.removeItemMenuItem.Text = "&Remove Sub-Item";
		this.removeItemMenuItem.Click += RemoveItemClicked;
		// 
		// viewMenuItem
		// 
		this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.findMenuItem, this.viewSeparator1, this.languageFileMenuItem, this.openFolderMenuItem, this.viewSeparator2, this.settingsMenuItem } );
		this.viewMenuItem.Name = "viewMenuItem";
		this.viewMenuItem.Size = new System.Drawing.Size( 44, 20 );
		this.viewMenuItem.Text = "View";
		// 
		// findMenuItem
		// 
		this.findMenuItem.Image = ImageResources.Find();
		this.findMenuItem.Name = "findMenuItem";
		this.findMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.findMenuItem.Text = "&Find...";
		this.findMenuItem.Click += LocateItemClicked;
		// 
		// viewSeparator1
		// 
		this.viewSeparator1.Name = "viewSeparator1";
		this.viewSeparator1.Size = new System.Drawing.Size( 197, 6 );
		// 
		// languageFileMenuItem
		// 
		this.languageFileMenuItem.Image = ImageResources.Explore();
		this.languageFileMenuItem.Name = "languageFileMenuItem";
		this.languageFileMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.languageFileMenuItem.Text = "Explore &Item(s)";
		this.languageFileMenuItem.Click += LanguageFileClicked;
		// 
		// openFolderMenuItem
		// 
		this.openFolderMenuItem.Image = ImageResources.Folder();
		this.openFolderMenuItem.Name = "openFolderMenuItem";
		this.openFolderMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.openFolderMenuItem.Text = "Open &Folder";
		this.openFolderMenuItem.Click += OpenFolderClicked;
		// 
		// viewSeparator2
		// 
		this.viewSeparator2.Name = "viewSeparator2";
		this.viewSeparator2.Size = new System.Drawing.Size( 197, 6 );
		// 
		// settingsMenuItem
		// 
		this.settingsMenuItem.Image = ImageResources.Settings();
		this.settingsMenuItem.Name = "settingsMenuItem";
		this.settingsMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.settingsMenuItem.Text = "E&xport to Clipboard...";
		this.settingsMenuItem.Click += SettingsClicked;
		// 
		// helpMenuItem
		// 
		this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.aboutMenuItem } );
		this.helpMenuItem.Name = "helpMenuItem";
		this.helpMenuItem.Size = new System.Drawing.Size( 40, 20 );
		this.helpMenuItem.Text = "Help";
		// 
		// aboutMenuItem
		// 
		this.aboutMenuItem.Image = ImageResources.About();
		this.aboutMenuItem.Name = "aboutMenuItem";
		this.aboutMenuItem.Size = new System.Drawing.Size( 115, 22 );
		this.aboutMenuItem.Text = "&About...";
		this.aboutMenuItem.Click += AboutClicked;
		// 
		// folderBrowserDialog
		// 
		this.folderBrowserDialog.Description = "Select the folder that contains the AssetData folder.";
		// 
		// statusStrip
		// 
		this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.locationStatusLabel, this.resultsStatusLabel } );
		this.statusStrip.Location = new System.Drawing.Point( 0, 424 );
		this.statusStrip.Name = "statusStrip1";
		this.statusStrip.Size = new System.Drawing.Size( 632, 22 );
		this.statusStrip.TabIndex = 1;
		this.statusStrip.Text = "statusStrip1";
		// 
		// locationStatusLabel
		// 
		this.locationStatusLabel.Name = "locationStatusLabel";
		this.locationStatusLabel.Size = new System.Drawing.Size( 536, 17 );
		this.locationStatusLabel.Spring = true;
		this.locationStatusLabel.Text = "Location";
		this.locationStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// resultsStatusLabel
		// 
		this.resultsStatusLabel.Name = "resultsStatusLabel";
		this.resultsStatusLabel.Size = new System.Drawing.Size( 81, 17 );
		this.resultsStatusLabel.Text = "Results";
		// 
		// imageList
		// 
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
		this.imageList.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList.Images.SetKeyName( 0, "" );
		this.imageList.Images.SetKeyName( 1, "ArrowUp.png" );
		this.imageList.Images.SetKeyName( 2, "Document.png" );
		// 
		// toolStrip
		// 
		this.toolStrip.CanOverflow = false;
		this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openSplitButton, this.saveButton, this.toolSeparator1, this.languageSplitButton, this.itemSplitButton, this.toolSeparator2, this.findButton, this.findLabel, this.findTextBox, this.findNextButton, this.toolSeparator3 } );
		this.toolStrip.Location = new System.Drawing.Point( 0, 24 );
		this.toolStrip.Name = "toolStrip";
		this.toolStrip.Padding = new System.Windows.Forms.Padding( 1, 0, 1, 0 );
		this.toolStrip.Size = new System.Drawing.Size( 632, 25 );
		this.toolStrip.TabIndex = 3;
		this.toolStrip.Text = "toolStrip1";
		// 
		// openSplitButton
		// 
		this.openSplitButton.Image = ImageResources.Open();
		this.openSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.openSplitButton.Name = "openSplitButton";
		this.openSplitButton.Size = new System.Drawing.Size( 32, 22 );
		this.openSplitButton.ToolTipText = "Open...";
		this.openSplitButton.ButtonClick += OpenClicked;
		this.openSplitButton.DropDownItemClicked += RecentItemClicked;
		// 
		// saveButton
		// 
		this.saveButton.Image = ImageResources.Save();
		this.saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.saveButton.Name = "saveButton";
		this.saveButton.Size = new System.Drawing.Size( 23, 22 );
		this.saveButton.ToolTipText = "Refresh";
		this.saveButton.Click += SaveClicked;
		// 
		// toolSeparator1
		// 
		this.toolSeparator1.Name = "toolSeparator1";
		this.toolSeparator1.Size = new System.Drawing.Size( 6, 25 );
		// 
		// languageSplitButton
		// 
		this.languageSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.languageAddMenuItem, this.languageRemoveMenuItem } );
		this.languageSplitButton.Image = ImageResources.DataFiles();
		this.languageSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.languageSplitButton.Name = "languageSplitButton";
		this.languageSplitButton.Size = new System.Drawing.Size( 91, 22 );
		this.languageSplitButton.Text = "Data";
		this.languageSplitButton.ToolTipText = "Data Files";
		this.languageSplitButton.ButtonClick += AddLanguageClicked;
		// 
		// languageAddMenuItem
		// 
		this.languageAddMenuItem.Image = ImageResources.AddLanguage();
		this.languageAddMenuItem.Name = "languageAddMenuItem";
		this.languageAddMenuItem.Size = new System.Drawing.Size( 175, 22 );
		this.languageAddMenuItem.Text = "&Add...";
		this.languageAddMenuItem.Click += AddLanguageClicked;
		// 
		// languageRemoveMenuItem
		// 
		this.languageRemoveMenuItem.Image = ImageResources.RemoveLanguage();
		this.languageRemoveMenuItem.Name = "languageRemoveMenuItem";
		this.languageRemoveMenuItem.Size = new System.Drawing.Size( 175, 22 );
		this.languageRemoveMenuItem.Text = "&Remove";
		this.languageRemoveMenuItem.Click += RemoveLanguageClicked;
		// 
		// itemSplitButton
		// 
		this.itemSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.itemAddMenuItem, this.itemRemoveMenuItem } );
		this.itemSplitButton.Image = ImageResources.Item();
		this.itemSplitButton.Name = "itemSplitButton";
		this.itemSplitButton.Size = new System.Drawing.Size( 70, 22 );
		this.itemSplitButton.Text = "Item";
		this.itemSplitButton.ToolTipText = "Item Options";
		this.itemSplitButton.ButtonClick += AddItemClicked;
		// 
		// itemAddMenuItem
		// 
		this.itemAddMenuItem.Image = ImageResources.AddItem();
		this.itemAddMenuItem.Name = "itemAddMenuItem";
		this.itemAddMenuItem.Size = new System.Drawing.Size( 154, 22 );
		this.itemAddMenuItem.Text = "Add &Sub-Item";
		this.itemAddMenuItem.Click += AddItemClicked;
		// 
		// itemRemoveMenuItem
		// 
		this.itemRemoveMenuItem.Image = ImageResources.RemoveItem();
		this.itemRemoveMenuItem.Name = "itemRemoveMenuItem";
		this.itemRemoveMenuItem.Size = new System.Drawing.Size( 154, 22 );
		this.itemRemoveMenuItem.Text = "&Remove Sub-Item";
		this.itemRemoveMenuItem.Click += RemoveItemClicked;
		// 
		// toolSeparator2
		// 
		this.toolSeparator2.Name = "toolSeparator2";
		this.toolSeparator2.Size = new System.Drawing.Size( 6, 25 );
		// 
		// findButton
		// 
		this.findButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.findButton.Image = ImageResources.Find();
		this.findButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.findButton.Name = "findButton";
		this.findButton.Size = new System.Drawing.Size( 85, 22 );
		this.findButton.Text = "Find...";
		this.findButton.ToolTipText = "Find Item(s) [Ctrl+F]";
		this.findButton.Click += LocateItemClicked;
		// 
		// findLabel
		// 
		this.findLabel.Name = "findLabel";
		this.findLabel.Size = new System.Drawing.Size( 27, 22 );
		this.findLabel.Text = "Find";
		// 
		// findTextBox
		// 
		this.findTextBox.AutoSize = false;
		this.findTextBox.Name = "findTextBox";
		this.findTextBox.Size = new System.Drawing.Size( 100, 25 );
		this.findTextBox.KeyDown += FindTextKeyDown;
		// 
		// findNextButton
		// 
		this.findNextButton.Image = ImageResources.FindNext();
		this.findNextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.findNextButton.Name = "findNextButton";
		this.findNextButton.Size = new System.Drawing.Size( 23, 22 );
		this.findNextButton.ToolTipText = "Find Next [F3]";
		this.findNextButton.Click += FindNextClicked;
		// 
		// itemContextMenu
		// 
		this.itemContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.contextAddItemMenuItem, this.contextRemoveItemMenuItem } );
		this.itemContextMenu.Name = "itemContextMenu";
		this.itemContextMenu.Size = new System.Drawing.Size( 155, 48 );
		// 
		// contextAddItemMenuItem
		// 
		this.contextAddItemMenuItem.Image = ImageResources.AddItem();
		this.contextAddItemMenuItem.Name = "contextAddItemMenuItem";
		this.contextAddItemMenuItem.Size = new System.Drawing.Size( 154, 22 );
		this.contextAddItemMenuItem.Text = "Add &Sub-Item";
		this.contextAddItemMenuItem.Click += AddItemClicked;
		// 
		// contextRemoveItemMenuItem
		// 
		this.contextRemoveItemMenuItem.Image = ImageResources.RemoveItem();
		this.contextRemoveItemMenuItem.Name = "contextRemoveItemMenuItem";
		this.contextRemoveItemMenuItem.Size = new System.Drawing.Size( 154, 22 );
		this.contextRemoveItemMenuItem.Text = "&Remove Sub-Item";
		this.contextRemoveItemMenuItem.Click += RemoveItemClicked;
		// 
		// languageContextMenu
		// 
		this.languageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.contextAddLanguageMenuItem, this.contextRemoveLanguageMenuItem, this.contextSeparator, this.contextLanguageFileMenuItem, this.contextOpenFolderMenuItem } );
		this.languageContextMenu.Name = "languageContextMenu";
		this.languageContextMenu.Size = new System.Drawing.Size( 201, 98 );
		// 
		// contextAddLanguageMenuItem
		// 
		this.contextAddLanguageMenuItem.Image = ImageResources.AddLanguage();
		this.contextAddLanguageMenuItem.Name = "contextAddLanguageMenuItem";
		this.contextAddLanguageMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.contextAddLanguageMenuItem.Text = "&Add...";
		this.contextAddLanguageMenuItem.Click += AddLanguageClicked;
		// 
		// contextRemoveLanguageMenuItem
		// 
		this.contextRemoveLanguageMenuItem.Image = ImageResources.RemoveLanguage();
		this.contextRemoveLanguageMenuItem.Name = "contextRemoveLanguageMenuItem";
		this.contextRemoveLanguageMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.contextRemoveLanguageMenuItem.Text = "&Remove";
		this.contextRemoveLanguageMenuItem.Click += RemoveLanguageClicked;
		// 
		// contextSeparator
		// 
		this.contextSeparator.Name = "contextSeparator";
		this.contextSeparator.Size = new System.Drawing.Size( 197, 6 );
		// 
		// contextLanguageFileMenuItem
		// 
		this.contextLanguageFileMenuItem.Image = ImageResources.Explore();
		this.contextLanguageFileMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
		this.contextLanguageFileMenuItem.Name = "contextLanguageFileMenuItem";
		this.contextLanguageFileMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.contextLanguageFileMenuItem.Text = "Explore &Item(s)";
		this.contextLanguageFileMenuItem.Click += LanguageFileClicked;
		// 
		// contextOpenFolderMenuItem
		// 
		this.contextOpenFolderMenuItem.Image = ImageResources.Folder();
		this.contextOpenFolderMenuItem.Name = "contextOpenFolderMenuItem";
		this.contextOpenFolderMenuItem.Size = new System.Drawing.Size( 200, 22 );
		this.contextOpenFolderMenuItem.Text = "Open &Folder";
		this.contextOpenFolderMenuItem.Click += OpenFolderClicked;
		// 
		// mainSplitContainer
		// 
		this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
		this.mainSplitContainer.Location = new System.Drawing.Point( 0, 49 );
		this.mainSplitContainer.Name = "mainSplitContainer";
		// 
		// mainSplitContainer.Panel1
		// 
		this.mainSplitContainer.Panel1.Controls.Add( this.leftSplitContainer );
		// 
		// mainSplitContainer.Panel2
		// 
		this.mainSplitContainer.Panel2.Controls.Add( this.rightSplitContainer );
		this.mainSplitContainer.Size = new System.Drawing.Size( 632, 375 );
		this.mainSplitContainer.SplitterDistance = 200;
		this.mainSplitContainer.TabIndex = 2;
		this.mainSplitContainer.TabStop = false;
		// 
		// leftSplitContainer
		// 
		this.leftSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		this.leftSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
		this.leftSplitContainer.Location = new System.Drawing.Point( 0, 0 );
		this.leftSplitContainer.Name = "leftSplitContainer";
		this.leftSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
		// 
		// leftSplitContainer.Panel1
		// 
		this.leftSplitContainer.Panel1.Controls.Add( this.categoryTreeView );
		// 
		// leftSplitContainer.Panel2
		// 
		this.leftSplitContainer.Panel2.Controls.Add( this.languageListBox );
		this.leftSplitContainer.Size = new System.Drawing.Size( 200, 375 );
		this.leftSplitContainer.SplitterDistance = 250;
		this.leftSplitContainer.TabIndex = 1;
		this.leftSplitContainer.TabStop = false;
		// 
		// categoryTreeView
		// 
		this.categoryTreeView.ContextMenuStrip = this.itemContextMenu;
		this.categoryTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.categoryTreeView.HideSelection = false;
		this.categoryTreeView.ImageIndex = 0;
		this.categoryTreeView.ImageList = this.imageList;
		this.categoryTreeView.Location = new System.Drawing.Point( 0, 0 );
		this.categoryTreeView.Name = "categoryTreeView";
		this.categoryTreeView.SelectedImageIndex = 0;
		this.categoryTreeView.Size = new System.Drawing.Size( 200, 250 );
		this.categoryTreeView.TabIndex = 0;
		// 
		// languageListBox
		// 
		this.languageListBox.CheckOnClick = true;
		this.languageListBox.ContextMenuStrip = this.languageContextMenu;
		this.languageListBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.languageListBox.FormattingEnabled = true;
		this.languageListBox.IntegralHeight = false;
		this.languageListBox.Location = new System.Drawing.Point( 0, 0 );
		this.languageListBox.Name = "languageListBox";
		this.languageListBox.Size = new System.Drawing.Size( 200, 121 );
		this.languageListBox.TabIndex = 0;
		// 
		// rightSplitContainer
		// 
		this.rightSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		this.rightSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
		this.rightSplitContainer.Location = new System.Drawing.Point( 0, 0 );
		this.rightSplitContainer.Name = "rightSplitContainer";
		this.rightSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
		// 
		// rightSplitContainer.Panel1
		// 
		this.rightSplitContainer.Panel1.Controls.Add( this.entryListView );
		// 
		// rightSplitContainer.Panel2
		// 
		this.rightSplitContainer.Panel2.Controls.Add( this.propertyEditor );
		this.rightSplitContainer.Size = new System.Drawing.Size( 428, 375 );
		this.rightSplitContainer.SplitterDistance = 250;
		this.rightSplitContainer.TabIndex = 1;
		this.rightSplitContainer.TabStop = false;
		// 
		// entryListView
		// 
		this.entryListView.ContextMenuStrip = this.itemContextMenu;
		this.entryListView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.entryListView.FullRowSelect = true;
		this.entryListView.GridLines = true;
		this.entryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.entryListView.HideSelection = false;
		this.entryListView.Location = new System.Drawing.Point( 0, 0 );
		this.entryListView.Name = "entryListView";
		this.entryListView.Size = new System.Drawing.Size( 428, 250 );
		this.entryListView.SmallImageList = this.imageList;
		this.entryListView.TabIndex = 0;
		this.entryListView.UseCompatibleStateImageBehavior = false;
		this.entryListView.View = System.Windows.Forms.View.Details;
		// 
		// propertyEditor
		// 
		this.propertyEditor.Dock = System.Windows.Forms.DockStyle.Fill;
		this.propertyEditor.Location = new System.Drawing.Point( 0, 0 );
		this.propertyEditor.Name = "propertyEditor";
		this.propertyEditor.Size = new System.Drawing.Size( 428, 121 );
		this.propertyEditor.TabIndex = 0;
		// 
		// toolSeparator3
		// 
		this.toolSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.toolSeparator3.Name = "toolSeparator3";
		this.toolSeparator3.Size = new System.Drawing.Size( 6, 25 );
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 632, 446 );
		this.Controls.Add( this.mainSplitContainer );
		this.Controls.Add( this.statusStrip );
		this.Controls.Add( this.toolStrip );
		this.Controls.Add( this.menuStrip );
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MainMenuStrip = this.menuStrip;
		this.MinimumSize = new System.Drawing.Size( 492, 353 );
		this.Name = "MainForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Localize";
		this.menuStrip.ResumeLayout( false );
		this.menuStrip.PerformLayout();
		this.statusStrip.ResumeLayout( false );
		this.statusStrip.PerformLayout();
		this.toolStrip.ResumeLayout( false );
		this.toolStrip.PerformLayout();
		this.itemContextMenu.ResumeLayout( false );
		this.languageContextMenu.ResumeLayout( false );
		this.mainSplitContainer.Panel1.ResumeLayout( false );
		this.mainSplitContainer.Panel2.ResumeLayout( false );
		this.mainSplitContainer.ResumeLayout( false );
		this.leftSplitContainer.Panel1.ResumeLayout( false );
		this.leftSplitContainer.Panel2.ResumeLayout( false );
		this.leftSplitContainer.ResumeLayout( false );
		this.rightSplitContainer.Panel1.ResumeLayout( false );
		this.rightSplitContainer.Panel2.ResumeLayout( false );
		this.rightSplitContainer.ResumeLayout( false );
		this.ResumeLayout( false );
		this.PerformLayout();
	}

	protected override void OnShown(EventArgs e) {
		base.OnShown(e);

		// The picker is built on every show only to ask whether recent folders exist.
		ListPickerForm oRecentDialog = new ListPickerForm();
		// The recent folders dialog opens only when it has a folder to offer. A folder goes into
		// the recent list only after it loads successfully.
		if(oRecentDialog.HasRecentFolders()) {
			if(oRecentDialog.ShowDialog() == DialogResult.OK) {
				// The selected folder is added again after loading so it moves up the recent list
				// through AddRecentFile.
				if(LoadFolder(oRecentDialog.GetSelectedFolder())) {
					AppSettings.GetInstance().AddRecentFile(oRecentDialog.GetSelectedFolder());
					FillRecentMenu();
				}
			}
		}
	}

	/// <summary>
	/// Closing is cancelled when the user picks Cancel in the save prompt or chooses to save and
	/// the save fails.
	/// </summary>
	protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
		if(!ConfirmDiscardChanges()) {
			e.Cancel = true;
		}

		base.OnClosing(e);
	}

	/// <summary>
	/// The find box fills whatever toolbar width remains, so it has to be recomputed on every
	/// resize.
	/// </summary>
	protected override void OnSizeChanged(EventArgs e) {
		base.OnSizeChanged(e);

		ResizeFindBox();
	}

	/// <summary>
	/// Hides Control.Refresh; reapplies translated text to every menu, toolbar and context-menu
	/// item using the same keys the designer texts mirror.
	/// </summary>
	public new void Refresh() {
		Translator r = Translator.Instance;
		
		dataMenuItem.Text = r.Translate("Data", "Data");
		openMenuItem.Text = r.Translate("Open...", "&Open...");
		recentMenuItem.Text = r.Translate("Recent", "&Recent");
		saveMenuItem.Text = r.Translate("Refresh", "&Refresh");
		exitMenuItem.Text = r.Translate("Exit", "E&xit");
		editMenuItem.Text = r.Translate("Edit", "Edit");
		addLanguageMenuItem.Text = r.Translate("Add...", "&Add...");
		removeLanguageMenuItem.Text = r.Translate("Remove", "&Remove");
		addItemMenuItem.Text = r.Translate("Add Sub-Item", "Add &Sub-Item");
		removeItemMenuItem.Text = r.Translate("Remove Sub-Item", "&Remove Sub-Item");
		viewMenuItem.Text = r.Translate("View", "View");
		findMenuItem.Text = r.Translate("Find...", "&Find...");
		languageFileMenuItem.Text = r.Translate("Explore Item(s)", "Explore &Item(s)");
		openFolderMenuItem.Text = r.Translate("Open Folder", "Open &Folder");
		settingsMenuItem.Text = r.Translate("Export to Clipboard...", "E&xport to Clipboard...");
		helpMenuItem.Text = r.Translate("Help", "Help");
		aboutMenuItem.Text = r.Translate("About...", "&About...");
		openSplitButton.Text = r.Translate("Open Button", string.Empty);
		openSplitButton.ToolTipText = r.Translate("Open Tooltip", "Open...");
		saveButton.Text = r.Translate("Refresh Button", string.Empty);
		saveButton.ToolTipText = r.Translate("Refresh Tooltip", "Refresh");
		languageSplitButton.Text = r.Translate("Data Button", "Data");
		languageSplitButton.ToolTipText = r.Translate("Data Files", "Data Files");
		languageAddMenuItem.Text = r.Translate("Add...", "&Add...");
		languageRemoveMenuItem.Text = r.Translate("Remove", "&Remove");
		itemSplitButton.Text = r.Translate("Item", "Item");
		itemSplitButton.ToolTipText = r.Translate("Item Options", "Item Options");
		itemAddMenuItem.Text = r.Translate("Add Sub-Item", "Add &Sub-Item");
		itemRemoveMenuItem.Text = r.Translate("Remove Sub-Item", "&Remove Sub-Item");
		findLabel.Text = r.Translate("Find", "Find");
		findNextButton.Text = r.Translate("Find Next Button", string.Empty);
		findNextButton.ToolTipText = r.Translate("Find Next", "Find Next [F3]");
		findButton.Text = r.Translate("Find Button", "Find...");
		findButton.ToolTipText = r.Translate("Find Item(s)", "Find Item(s) [Ctrl+F]");
		contextAddLanguageMenuItem.Text = r.Translate("Add...", "&Add...");
		contextRemoveLanguageMenuItem.Text = r.Translate("Remove", "&Remove");
		contextAddItemMenuItem.Text = r.Translate("Add Sub-Item", "Add &Sub-Item");
		contextRemoveItemMenuItem.Text = r.Translate("Remove Sub-Item", "&Remove Sub-Item");
		contextLanguageFileMenuItem.Text = r.Translate("Explore Item(s)", "Explore &Item(s)");
		contextOpenFolderMenuItem.Text = r.Translate("Open Folder", "Open &Folder");

		// The folder dialog description is translated too, since OpenClicked and SaveData both
		// show it.
		folderBrowserDialog.Description = r.Translate("Data Folder", "Select the folder that contains the AssetData folder.");
		// Translated label and button texts change item widths, and the find box width is derived
		// from them.
		ResizeFindBox();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void OpenClicked(object oSender, EventArgs e) {
		// Prompting before the folder dialog means a Cancel in the save prompt never shows the
		// dialog.
		if(!ConfirmDiscardChanges()) {
			return;
		}

		if(folderBrowserDialog.ShowDialog() != DialogResult.OK) {
			return;
		}

		// A folder with no loadable *.tlk files is refused and the current data stays loaded,
		// because LoadFolder swaps state only on success.
		if(!LoadFolder(folderBrowserDialog.SelectedPath)) {
			Translator r = Translator.Instance;

			string sTitle = r.Translate(":Select Folder|:SelectTitle", "Select Folder");
			string sText = r.Translate(":Invalid Selection|:InvalidPath", "The selection is invalid.");

			MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			return;
		}

		// Only folders that loaded are recorded as recent.
		AppSettings.GetInstance().AddRecentFile(folderBrowserDialog.SelectedPath);
		FillRecentMenu();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A ToolStripItemClickedEventArgs that contains the event data.</param>
	void RecentItemClicked(object oSender, ToolStripItemClickedEventArgs e) {
		// Shared by the Recent menu and the open split button's drop-down; each drop-down item's
		// text is the folder path itself.
		try {
			if(!ConfirmDiscardChanges()) {
				return;
			}

			string sPath = e.ClickedItem.Text;
			// A recent folder that no longer exists is silently ignored and stays in the settings
			// list.
			if(!System.IO.Directory.Exists(sPath)) {
				return;
			}

			if(LoadFolder(sPath)) {
				AppSettings.GetInstance().AddRecentFile(sPath);
				FillRecentMenu();
			}
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void SaveClicked(object oSender, EventArgs e) {
		// Only writes when something changed; SaveData handles the no-folder case.
		if(!dirty) {
			return;
		}

		SaveData();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void ExitClicked(object oSender, EventArgs e) {
		Close();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void AddItemClicked(object oSender, EventArgs e) {
		try {
			string sKey = string.Empty;
			bool bHasValues = true;
			// sKey and bHasValues come back filled from the dialog; bHasValues starts true so new
			// items default to holding values.
			if(!AskCategoryName(ref sKey, ref bHasValues)) {
				return;
			}

			PageBook.Category oItem = null;
			int iAdded = pageBook.AddCategory(sKey, bHasValues, out oItem);
			// AddCategory returns 2 for a key that already exists; a null item after any other
			// result is treated as a creation failure.
			if(2 == iAdded) {
				Translator r = Translator.Instance;
				string sTitle = r.Translate(":Duplicate Name|:Duplicate", "Duplicate Name");
				string sText = r.Translate(":Already Exists", "That item already exists in the data.");
				MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			if(null == oItem) {
				Translator r = Translator.Instance;
				string sTitle = r.Translate(":Index Generation Issue|:Index", "Index Generation Issue");
				string sText = r.Translate(":Internal Error", "An internal error occurred and the item could not be created.");
				MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// The tree is rebuilt from pageBook so the new category appears in its proper place,
			// then its node is looked up by key.
			FillTree();

			TreeNode oTreeNode = FindTreeNode(oItem);
			if(null != oTreeNode) {
				categoryTreeView.SelectedNode = oTreeNode;
				categoryTreeView.SelectedNode.EnsureVisible();
			}

			// Marked dirty only after the category exists in pageBook and the tree.
			dirty = true;
			UpdateTitle();
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void RemoveItemClicked(object oSender, EventArgs e) {
		try {
			// Focus decides the target: the tree removes its selected node and selects the parent,
			// while the list or editor removes the node behind the selected row and refills the
			// list.
			if(categoryTreeView.ContainsFocus) {
				RemoveNode(categoryTreeView.SelectedNode, true);
			}
			else if(entryListView.ContainsFocus || propertyEditor.ContainsFocus) {
				// Each list row's Tag is its tree node, set in AddListItems.
				if(entryListView.SelectedItems.Count > 0) {
					RemoveNode((TreeNode)entryListView.SelectedItems[0].Tag, false);
				}
			}
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void AddLanguageClicked(object oSender, EventArgs e) {
		try {
			PairInputForm oNewItemForm = new PairInputForm();
			if(oNewItemForm.ShowDialog() != DialogResult.OK) {
				return;
			}

			// The file name gets a trailing underscore before it reaches AddEntry together with
			// the dialog's language name.
			int n = pageBook.AddEntry(oNewItemForm.GetFileName() + "_", oNewItemForm.GetLanguageName());
			// Result 2 means the file already exists under another index, any other positive
			// result means the entry already exists, and 0 means success.
			if(n == 2) {
				Translator r = Translator.Instance;
				string sTitle = r.Translate(":Duplicate Name", "Duplicate Name");
				string sText = r.Translate(":OnlyInsert|:Duplicate", "The File Already Exists in the Data at a Different Language Index\nMust Delete That File.");
				MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			} else if(n > 0) {
				Translator r = Translator.Instance;
				string sTitle = r.Translate(":Duplicate Name", "Duplicate Name");
				string sText = r.Translate(":Already Exists", "That item already exists in the data.");
				MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// Adding an entry adds a checked list item and a list column, so both are rebuilt and
			// the rows refilled to get the extra subitem.
			FillLanguageList();
			BuildColumns();
			FillList();
			dirty = true;
			UpdateTitle();
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void RemoveLanguageClicked(object oSender, EventArgs e) {
		try {
			// The list box mirrors pageBook's entry order, so its selected index is used directly
			// as the entry index; the range check guards a list out of step with the data.
			if(languageListBox.SelectedIndex < 0 || languageListBox.SelectedIndex >= pageBook.GetCount()) {
				return;
			}

			Translator r = Translator.Instance;

			string sTitle = r.Translate(":Are you sure?|:AreYouSure", "Are you sure?");
			string sText = r.Translate(":Selected Subitem|:RemoveSub", "Are you sure you want to remove the [{SUBITEMTAG}] subitem from the data?  This action cannot be undone.");
			// The placeholder is replaced with the entry's name as shown in the list.
			sText = sText.Replace("{SUBITEMTAG}", pageBook.GetName(languageListBox.SelectedIndex));

			if(MessageBox.Show(sText, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
				return;
			}

			// RemoveEntry receives dataPath as well as the index.
			pageBook.RemoveEntry(dataPath, languageListBox.SelectedIndex);

			// Same rebuild as adding, since one column and one check item disappear.
			FillLanguageList();
			BuildColumns();
			FillList();
			UpdateTitle();
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void LocateItemClicked(object oSender, EventArgs e) {
		try {
			// Works only from a selected list row, since the row's Tag holds the tree node to
			// show.
			if(entryListView.SelectedItems.Count < 1) {
				return;
			}

			categoryTreeView.BeginUpdate();

			// Collapsing first means only the path to the located node remains expanded after
			// EnsureVisible opens it.
			categoryTreeView.CollapseAll();

			((TreeNode)entryListView.SelectedItems[0].Tag).EnsureVisible();
			// Selecting the node raises AfterSelect, which refills the list unless that category
			// is already shown.
			categoryTreeView.SelectedNode = (TreeNode)entryListView.SelectedItems[0].Tag;

			categoryTreeView.EndUpdate();
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void LanguageFileClicked(object oSender, EventArgs e) {
		try {
			// Needs a loaded folder and a selected entry whose index exists in pageBook.
			if(dataPath.Length < 1 || languageListBox.SelectedIndex < 0 || languageListBox.SelectedIndex >= pageBook.GetCount()) {
				return;
			}

			// The file path for the selected entry comes from pageBook; if that file exists it is
			// passed to FileOperations.DeleteItem.
			string sPath = pageBook.BuildFilePath(dataPath, languageListBox.SelectedIndex);

			if(System.IO.File.Exists(sPath)) {
				FileOperations.DeleteItem(sPath);
			}
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void OpenFolderClicked(object oSender, EventArgs e) {
		try {
			// Opens the loaded data folder with explorer; nothing happens if no folder is loaded
			// or it has gone.
			if(dataPath.Length < 1 || !System.IO.Directory.Exists(dataPath)) {
				return;
			}

			ProcessLauncher.OpenFileWith("explorer", dataPath);
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void SettingsClicked(object oSender, EventArgs e) {
		SettingsForm oSettingsForm = new SettingsForm();
		oSettingsForm.ShowDialog();

		// The settings dialog can change GetShowHidden, so item-editing controls are shown or
		// hidden again afterwards.
		UpdateEditVisibility();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void AboutClicked(object oSender, EventArgs e) {
		AboutForm oAboutForm = new AboutForm();
		oAboutForm.ShowDialog();
	}

	void LanguageItemCheck(object oSender, ItemCheckEventArgs e) {
		// ItemCheck is raised before CheckedListBox stores the new state, so reading checks here
		// would see the old value; the timer defers the work until after it.
		checkTimer.Enabled = true;
	}

	void CheckTimerTick(object oSender, EventArgs e) {
		// Column widths and the editor's shown entries both read the check states, which are now
		// current.
		ResizeColumns();
		UpdatePropertyEditor();
		// Disabling after the work makes the timer one-shot; a new toggle re-arms it.
		checkTimer.Enabled = false;
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A TreeNodeMouseClickEventArgs that contains the event data.</param>
	void TreeNodeMouseClick(object oSender, TreeNodeMouseClickEventArgs e) {
		if(null != e.Node) {
			// Selecting on any mouse click, including right-click, makes the item context menu act
			// on the node under the cursor.
			categoryTreeView.SelectedNode = e.Node;
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A TreeViewCancelEventArgs that contains the event data.</param>
	void TreeBeforeExpand(object oSender, TreeViewCancelEventArgs e) {
		// Leaf nodes keep their icon; only nodes with children switch between image 1 (expanded)
		// and image 0 (collapsed).
		if(null == e.Node || e.Node.Nodes.Count < 1) {
			return;
		}

		if((e.Action & TreeViewAction.Expand) == TreeViewAction.Expand) {
			e.Node.ImageIndex = e.Node.SelectedImageIndex = 1;
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A TreeViewCancelEventArgs that contains the event data.</param>
	void TreeBeforeCollapse(object oSender, TreeViewCancelEventArgs e) {
		if(null == e.Node || e.Node.Nodes.Count < 1) {
			return;
		}

		if((e.Action & TreeViewAction.Collapse) == TreeViewAction.Collapse) {
			e.Node.ImageIndex = e.Node.SelectedImageIndex = 0;
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A TreeViewEventArgs that contains the event data.</param>
	void TreeAfterSelect(object oSender, TreeViewEventArgs e) {
		// A selection without a category leaves an empty list.
		if(null == categoryTreeView.SelectedNode || null == categoryTreeView.SelectedNode.Tag) {
			entryListView.Items.Clear();
			return;
		}

		// entryListView.Tag holds the category last listed, so reselecting it does not rebuild the
		// rows and lose the row selection.
		if(categoryTreeView.SelectedNode.Tag == entryListView.Tag) {
			return;
		}

		FillList();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A NodeLabelEditEventArgs that contains the event data.</param>
	void TreeAfterLabelEdit(object oSender, NodeLabelEditEventArgs e) {
		if(null == e.Node || null == e.Node.Tag) {
			return;
		}

		if(e.CancelEdit) {
			return;
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A MouseEventArgs that contains the event data.</param>
	void ListMouseDown(object oSender, MouseEventArgs e) {
		try {
			// Only a left double-click edits a cell.
			if(2 != e.Clicks || MouseButtons.Left != e.Button) {
				return;
			}

			ListViewItem oListViewItem = entryListView.GetItemAt(e.X, e.Y);
			if(null == oListViewItem) {
				return;
			}

			int iColumnIndex = -1;
			int i;
			// Scanning from the last subitem backwards, the first visible column whose left edge
			// is at or before the click wins. With widths 150, 120 and 0 and left edges 0, 150 and
			// 270, a click at X 280 skips the hidden column 2 and picks column 1.
			for(i = oListViewItem.SubItems.Count - 1; i >= 0; --i) {
				if(entryListView.Columns[i].Width >= 1) {
					if(e.X >= oListViewItem.SubItems[i].Bounds.X) {
						iColumnIndex = i;
						break;
					}
				}
			}

			// Column 0 is the key column and can't be edited, and -1 means no column was hit.
			if(iColumnIndex <= 0) {
				return;
			}

			textInputForm.SetCurrentName(oListViewItem.SubItems[0].Text);
			// Column i holds entry i - 1, matching the order BuildColumns and FillLanguageList
			// use.
			textInputForm.SetCurrentLanguage(languageListBox.Items[iColumnIndex - 1].ToString());
			textInputForm.SetEditedValue(oListViewItem.SubItems[iColumnIndex].Text);

			if(textInputForm.ShowDialog() != DialogResult.OK) {
				return;
			}

			// The row's Tag is its tree node and the node's Tag is the Category, so the value goes
			// straight into pageBook's data before the cell text updates.
			PageBook.Category oItem = (PageBook.Category)((TreeNode)oListViewItem.Tag).Tag;
			oItem.Values[iColumnIndex - 1] = textInputForm.GetEditedValue();
			oListViewItem.SubItems[iColumnIndex].Text = textInputForm.GetEditedValue();
			dirty = true;
			UpdatePropertyEditor();
			UpdateTitle();
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A ColumnWidthChangedEventArgs that contains the event data.</param>
	void ListColumnWidthChanged(object oSender, ColumnWidthChangedEventArgs e) {
		// Widths set while columns are rebuilt or resized must not be stored.
		if(updating) {
			return;
		}

		if(0 == e.ColumnIndex) {
			// Only column 0's width is kept, at least 10, through SetMaxRecentItems; BuildColumns
			// reads it back through GetMaxRecentItems. The other columns are then spread over the
			// space left.
			AppSettings.GetInstance().SetMaxRecentItems(Math.Max(10, entryListView.Columns[0].Width));
			ResizeColumns();
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void ListSizeChanged(object oSender, EventArgs e) {
		// Value columns share the list's width, so any resize recomputes them.
		ResizeColumns();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A KeyEventArgs that contains the event data.</param>
	void ListKeyDown(object oSender, KeyEventArgs e) {
		// Enter or F2 without modifiers moves focus to the property editor at its first empty
		// item.
		if(Keys.Return == e.KeyCode && false == e.Control && false == e.Alt && false == e.Shift
		|| Keys.F2 == e.KeyCode && false == e.Control && false == e.Alt && false == e.Shift) {
			e.Handled = true;
			e.SuppressKeyPress = true;

			propertyEditor.Focus();
			propertyEditor.SelectFirstEmptyItem();
		}
		else if(Keys.Insert == e.KeyCode && false == e.Control && false == e.Alt && false == e.Shift
		|| Keys.N == e.KeyCode && true == e.Control && false == e.Alt && false == e.Shift) {
			// Insert or Ctrl+N are swallowed always but add an item only when GetShowHidden allows
			// item editing, matching the visible menus.
			e.Handled = true;
			e.SuppressKeyPress = true;

			if(AppSettings.GetInstance().GetShowHidden()) {
				AddItemClicked(this, null);
			}
		}
		else if(Keys.Delete == e.KeyCode || Keys.F8 == e.KeyCode && false == e.Control && false == e.Alt && false == e.Shift) {
			e.Handled = true;
			e.SuppressKeyPress = true;

			if(AppSettings.GetInstance().GetShowHidden()) {
				try {
					if(entryListView.SelectedItems.Count > 0) {
						RemoveNode((TreeNode)entryListView.SelectedItems[0].Tag, false);
					}
				}
				catch {
				}
			}
		}
		else if((Keys.Left == e.KeyCode || Keys.Up == e.KeyCode) && true == e.Control && false == e.Alt && false == e.Shift
		|| Keys.F3 == e.KeyCode && true == e.Shift && false == e.Control && false == e.Alt) {
			// Ctrl+Left, Ctrl+Up or Shift+F3 search backwards from the selected row.
			e.Handled = true;
			e.SuppressKeyPress = true;

			FindNext(false);
		}
		else if((Keys.Right == e.KeyCode || Keys.Down == e.KeyCode) && true == e.Control && false == e.Alt && false == e.Shift
		|| Keys.F3 == e.KeyCode && false == e.Shift && false == e.Control && false == e.Alt) {
			e.Handled = true;
			e.SuppressKeyPress = true;

			// Ctrl+Right, Ctrl+Down or plain F3 search forwards.
			FindNext(true);
		}
		else if(Keys.Back == e.KeyCode && false == e.Control && false == e.Alt && false == e.Shift) {
			// Backspace moves the tree selection to the parent node, which refills the list with
			// that wider category.
			e.Handled = true;
			e.SuppressKeyPress = true;

			try {
				if(null != categoryTreeView.SelectedNode && null != categoryTreeView.SelectedNode.Parent) {
					categoryTreeView.SelectedNode = categoryTreeView.SelectedNode.Parent;
					categoryTreeView.SelectedNode.EnsureVisible();
				}
			}
			catch {
			}
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void ListSelectedIndexChanged(object oSender, EventArgs e) {
		// Keeps the property editor on the selected row.
		UpdatePropertyEditor();
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void PropertyValueChanged(object oSender, EventArgs e) {
		try {
			// The sender is the ListViewItem that was edited; a null sender means no row is bound.
			if(null == oSender) {
				return;
			}

			System.Windows.Forms.ListViewItem oListViewItem = (System.Windows.Forms.ListViewItem)oSender;
			PageBook.Category oItem = (PageBook.Category)((TreeNode)oListViewItem.Tag).Tag;
			// The row must have one subitem per value plus the key column; with 3 values it needs
			// 4 subitems, otherwise the row belongs to an older column layout and is left alone.
			if(oItem.Values.Count + 1 != oListViewItem.SubItems.Count) {
				return;
			}

			for(int i = 0; i < oItem.Values.Count; i++) {
				oListViewItem.SubItems[i + 1].Text = oItem.Values[i];
			}

			dirty = true;
			UpdateTitle();

			// Focus returns to the list so keyboard navigation continues after an edit.
			entryListView.Focus();
		}
		catch {
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A KeyEventArgs that contains the event data.</param>
	void FindTextKeyDown(object oSender, KeyEventArgs e) {
		// Enter in the find box runs a forward search.
		if(Keys.Return == e.KeyCode) {
			e.Handled = true;
			e.SuppressKeyPress = true;

			FindNextClicked(this, null);
		}
	}

	/// <param name="oSender">The source of the event.</param>
	/// <param name="e">A EventArgs that contains the event data.</param>
	void FindNextClicked(object oSender, EventArgs e) {
		// The toolbar button always searches forwards.
		FindNext(true);
	}

	/// <summary>
	/// Loads only the *.tlk files directly in the folder. It returns false when there are none or
	/// none can be loaded. The data, dataPath and dirty change only after a successful load, so a
	/// failed open keeps the current folder.
	/// </summary>
	bool LoadFolder(string path) {
		string[] sFiles = System.IO.Directory.GetFiles(path, "*.tlk");
		if(null == sFiles || sFiles.Length < 1) {
			return false;
		}

		List<string> oFiles = new List<string>();
		oFiles.AddRange(sFiles);

		PageBook oBook = new PageBook();
		// Every *.tlk file found is handed over at once; a folder whose files yield no entries
		// counts as failed.
		oBook.LoadFromFiles(oFiles);

		if(oBook.GetCount() < 1) {
			return false;
		}

		pageBook = oBook;
		dataPath = path;
		dirty = false;

		// Fill order matters: the entry list must exist before BuildColumns and ResizeColumns read
		// its check states, and FillTree's first-node selection refills the rows.
		FillLanguageList();
		FillTree();
		BuildColumns();
		UpdateTitle();
		return true;
	}

	bool ConfirmDiscardChanges() {
		// Nothing to lose when clean, so no prompt.
		if(!dirty) {
			return true;
		}

		Translator r = Translator.Instance;

		string sTitle = r.Translate(":Are you sure?|:AreYouSure", "Are you sure?");
		string sText = r.Translate(":Save?|:AreYouSure", "Data has changed since it was last saved.\nDo you wish to save the changes now?");

		// Cancel is the default button, so pressing Enter keeps the edits and stops the action.
		DialogResult eResult = MessageBox.Show(sText, sTitle,
			MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
		if(eResult == DialogResult.Cancel) {
			return false;
		}

		// Yes saves first and stops the action if saving fails; No discards by returning true
		// without saving.
		if(eResult == DialogResult.Yes) {
			if(!SaveData()) {
				return false;
			}
		}

		return true;
	}

	bool SaveData() {
		try {
			// Without a loaded folder the user chooses one; the choice becomes dataPath and a
			// recent entry before the export runs, whether or not the export then succeeds.
			if(dataPath.Length < 1) {
				if(folderBrowserDialog.ShowDialog() != DialogResult.OK) {
					return false;
				}

				dataPath = folderBrowserDialog.SelectedPath;

				AppSettings.GetInstance().AddRecentFile(folderBrowserDialog.SelectedPath);

				FillRecentMenu();
				UpdateTitle();
			}

			// Only a successful export clears dirty.
			if(pageBook.ExportToFolder(dataPath)) {
				dirty = false;
				UpdateTitle();
				return true;
			}
			else {
				Translator r = Translator.Instance;

				string sTitle = r.Translate(":Data Save Issue|:SaveIssue", "Data Save Issue");
				string sText = r.Translate(":Unable to save|:UnableToSave", "Unable to save the data.");

				MessageBox.Show(sText, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		catch {
		}
	
		// Reached on export failure, a cancelled folder dialog or any exception.
		return false;
	}

	void FillLanguageList() {
		languageListBox.BeginUpdate();

		languageListBox.Items.Clear();

		for(int i = 0; i < pageBook.GetCount(); i++) {
			// Every entry starts checked, so every value column starts visible.
			languageListBox.Items.Add(pageBook.GetName(i), true);
		}

		// Selecting the first entry gives Remove and Explore a target at once.
		if(languageListBox.Items.Count > 0) {
			languageListBox.SelectedIndex = 0;
		}

		languageListBox.EndUpdate();
	}

	void FillTree() {
		categoryTreeView.BeginUpdate();

		// Clearing the selection first avoids AfterSelect running for nodes about to be discarded.
		categoryTreeView.SelectedNode = null;
		categoryTreeView.Nodes.Clear();

		// Tree nodes are built fresh, but each node's Tag is the same Category object held in
		// pageBook.
		AddTreeNodes(pageBook.GetCategories(), categoryTreeView.Nodes);

		// Selecting the first root raises AfterSelect, which fills the list for it.
		if(null == categoryTreeView.SelectedNode && categoryTreeView.Nodes.Count > 0) {
			categoryTreeView.SelectedNode = categoryTreeView.Nodes[0];
		}

		categoryTreeView.EndUpdate();
	}

	/// <summary>
	/// Builds nodes depth-first in the order of each CategoryList; each node's Tag is its Category.
	/// </summary>
	void AddTreeNodes(PageBook.CategoryList nodes, TreeNodeCollection output) {
		for(int i = 0; i < nodes.Count; i++) {
			TreeNode n = new TreeNode(nodes[i].Name);
			n.Tag = nodes[i];

			// Image 2 marks categories that hold values; image 0 marks pure grouping nodes.
			if(nodes[i].Values.Count > 0) {
				n.ImageIndex = n.SelectedImageIndex = 2;
			}
			else {
				n.ImageIndex = n.SelectedImageIndex = 0;
			}
			
			output.Add(n);

			// Children are added under the new node, mirroring the Category hierarchy.
			if(nodes[i].Children.Count > 0) {
				AddTreeNodes(nodes[i].Children, n.Nodes);
			}
		}
	}

	void BuildColumns() {
		// Adding columns raises ColumnWidthChanged; the flag stops that from overwriting the
		// stored key-column width.
		updating = true;

		Translator r = Translator.Instance;
		string sFileNameText = r.Translate(":File Name|:DataFileName", "File Name");

		entryListView.BeginUpdate();

		entryListView.Columns.Clear();
		// The stored width is clamped to at least 10 so the key column never vanishes.
		entryListView.Columns.Add(sFileNameText, Math.Max(10, AppSettings.GetInstance().GetMaxRecentItems()));

		if(pageBook.GetCount() > 0) {
			// One column per entry, in pageBook order, so column i maps to entry i - 1.
			for(int i = 0; i < pageBook.GetCount(); i++) {
				entryListView.Columns.Add(pageBook.GetName(i));
			}
		}

		entryListView.EndUpdate();

		updating = false;

		// Called after updating is cleared, since ResizeColumns returns while it is set.
		ResizeColumns();
	}

	void FillList() {
		// Nothing selected means no rows.
		if(null == categoryTreeView.SelectedNode) {
			entryListView.Items.Clear();
			return;
		}

		updating = true;

		// Records which category is listed for TreeAfterSelect's same-category check.
		entryListView.Tag = categoryTreeView.SelectedNode.Tag;
		entryListView.BeginUpdate();

		entryListView.Items.Clear();

		AddListItems(categoryTreeView.SelectedNode);

		// A row is always selected when any exist, so the property editor and FindNext have a
		// start point.
		if(entryListView.Items.Count > 0 && entryListView.SelectedItems.Count < 1) {
			entryListView.Items[0].Selected = true;
		}

		entryListView.EndUpdate();
		entryListView.Focus();

		// Cleared last so width events from the refill are ignored.
		updating = false;
	}

	void AddListItems(TreeNode node) {
		// A node without a Category adds nothing, and neither do its children.
		if(null == node || null == node.Tag) {
			return;
		}

		try {
			PageBook.Category oItem = (PageBook.Category)node.Tag;
			// Categories without values produce no row but their descendants are still visited, so
			// the list shows the selected category and every descendant that has values.
			if(oItem.Values.Count > 0) {
				System.Windows.Forms.ListViewItem oListViewItem = new System.Windows.Forms.ListViewItem(oItem.Key, 2);

				for(int i = 0; i < oItem.Values.Count; i++) {
					oListViewItem.SubItems.Add(oItem.Values[i]);
				}

				// The row keeps its tree node, which cell edits, removal and Locate use to reach
				// both the node and the Category.
				oListViewItem.Tag = node;

				entryListView.Items.Add(oListViewItem);
			}

			// Rows appear in depth-first order, parent before children.
			if(node.Nodes.Count > 0) {
				for(int i = 0; i < node.Nodes.Count; i++) {
					AddListItems(node.Nodes[i]);
				}
			}
		}
		catch {
		}
	}

	void ResizeColumns() {
		// Skipped during rebuilds and before columns exist; setting widths here raises
		// ColumnWidthChanged, which the flag then ignores.
		if(updating || entryListView.Columns.Count < 1) {
			return;
		}

		updating = true;
		entryListView.BeginUpdate();

		try {
			int iChecked = 0;
			int i;

			for(i = 0; i < languageListBox.Items.Count; i++) {
				if(languageListBox.GetItemChecked(i)) {
					iChecked++;
				}
			}

			int iColumnWidth = 0;

			if(iChecked > 0) {
				// The space left after column 0, a vertical scroll bar and a 4 px margin is shared
				// by the checked columns, at least 32 px each. With a client width of 428, a
				// scroll bar width of 17 and column 0 at 150, two checked entries get (428 - 17 -
				// 4 - 150) / 2 = 128 each.
				iColumnWidth = Math.Max(32, (entryListView.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 4 - entryListView.Columns[0].Width) / iChecked);
			}

			// Column i follows check item i - 1; unchecked entries get width 0, which
			// ListMouseDown treats as hidden.
			for(i = 1; i < entryListView.Columns.Count; i++) {
				if(languageListBox.GetItemChecked(i - 1)) {
					entryListView.Columns[i].Width = iColumnWidth;
				}
				else {
					entryListView.Columns[i].Width = 0;
				}
			}
		}
		catch {
		}

		entryListView.EndUpdate();
		updating = false;
	}

	/// <summary>
	/// The Recent menu and the open split button both get one item per stored path, in settings
	/// order.
	/// </summary>
	void FillRecentMenu() {
		recentMenuItem.DropDownItems.Clear();
		openSplitButton.DropDownItems.Clear();

		for(int i = 0; i < AppSettings.GetInstance().GetRecentFiles().Count; i++) {
			string sDataPath = AppSettings.GetInstance().GetRecentFiles()[i];
			if(null == sDataPath || sDataPath.Length < 1) {
				continue;
			}

			// Paths with no parent directory, such as a drive root or a bare name, are skipped.
			string sBasePath = System.IO.Path.GetDirectoryName(sDataPath);
			if(null == sBasePath || sBasePath.Length < 1) {
				continue;
			}

			recentMenuItem.DropDownItems.Add(sDataPath);
			openSplitButton.DropDownItems.Add(sDataPath);
		}

		// Only the menu item is hidden when empty; the split button keeps its empty drop-down.
		recentMenuItem.Visible = recentMenuItem.DropDownItems.Count > 0;
	}

	/// <summary>
	/// The title gets " - " and the folder's last path segment, plus " *" when dirty; the status
	/// bar shows the full path and the entry count.
	/// </summary>
	void UpdateTitle() {
		string sTitle = "Localize";
		string sLocation = Translator.Instance.Translate(":Location|:DataLoc", "Location");
		string sResults = Translator.Instance.Translate(":Results|:DataRes", "Results");

		if(dataPath.Length > 0) {
			sTitle += " - " + System.IO.Path.GetFileName(dataPath);

			if(dirty) {
				sTitle += " *";
			}

			sLocation = dataPath;
		}
		else if(pageBook.GetCount() > 0) {
			// With entries but no folder, the location label is blank instead of showing its
			// placeholder text.
			sLocation = string.Empty;
		}

		if(pageBook.GetCount() > 0) {
			// The count follows the translated text and a colon; three entries give "<text>: 3".
			sResults = Translator.Instance.Translate(":Results|:DataRes", "Data") + ": " + pageBook.GetCount().ToString();
		}

		Text = sTitle;
		locationStatusLabel.Text = sLocation;
		resultsStatusLabel.Text = sResults;
	}

	void UpdatePropertyEditor() {
		PageBook.Category oItem = null;
		System.Windows.Forms.ListViewItem oListViewItem = null;

		try {
			// The editor gets a row only when exactly one row is selected and its category has
			// values; otherwise it is given nulls.
			if(1 == entryListView.SelectedItems.Count) {
				oListViewItem = entryListView.SelectedItems[0];
				oItem = (PageBook.Category)((TreeNode)oListViewItem.Tag).Tag;
				if(oItem.Values.Count < 1) {
					oItem = null;
					oListViewItem = null;
				}
			}
		}
		catch {
			oItem = null;
			oListViewItem = null;
		}

		// Indices of checked entries tell the editor which values to show, matching the visible
		// columns.
		List<int> oShownLanguageIndices = new List<int>();

		for(int i = 0; i < languageListBox.Items.Count; ++i) {
			if(languageListBox.GetItemChecked(i)) {
				oShownLanguageIndices.Add(i);
			}
		}

		propertyEditor.ShowProperties(pageBook, oItem, oListViewItem, oShownLanguageIndices);
	}

	/// <summary>
	/// All six item add/remove controls follow the same setting; ListKeyDown checks it too for its
	/// shortcuts.
	/// </summary>
	void UpdateEditVisibility() {
		addItemMenuItem.Visible = AppSettings.GetInstance().GetShowHidden();
		removeItemMenuItem.Visible = AppSettings.GetInstance().GetShowHidden();
		editSeparator.Visible = AppSettings.GetInstance().GetShowHidden();
		itemSplitButton.Visible = AppSettings.GetInstance().GetShowHidden();
		contextAddItemMenuItem.Visible = AppSettings.GetInstance().GetShowHidden();
		contextRemoveItemMenuItem.Visible = AppSettings.GetInstance().GetShowHidden();
	}

	bool AskCategoryName(ref string sKey, ref bool bHasValues) {
		try {
			ProfileEditForm oForm = new ProfileEditForm();
			// The dialog's parent path is taken from the selected tree node's Category.
			if(categoryTreeView.SelectedNode != null) {
				PageBook.Category oParentItem = (PageBook.Category)categoryTreeView.SelectedNode.Tag;
				if(oParentItem.Values.Count > 0) {
					// For a category with values the parent is its key up to the last hyphen, so
					// "ui-menu-open" offers "ui-menu"; a key with no hyphen sets no parent.
					int iIndex = oParentItem.Key.LastIndexOf("-");
					if(iIndex >= 0) {
						oForm.SetParentPath(oParentItem.Key.Substring(0, iIndex));
					}
				}
				else {
					// A grouping category offers its whole key as the parent.
					oForm.SetParentPath(oParentItem.Key);
				}
			}
			oForm.SetHasValues(bHasValues);

			if(oForm.ShowDialog() != DialogResult.OK) {
				return false;
			}

			// An empty name cancels the add just as the Cancel button does.
			if(oForm.GetItemName().Length < 1) {
				return false;
			}

			bHasValues = oForm.GetHasValues();

			// The key joins parent and name with a hyphen, so "ui-menu" and "close" give
			// "ui-menu-close".
			if(oForm.GetParentPath().Length > 0) {
				sKey = oForm.GetParentPath() + "-" + oForm.GetItemName();
			}
			else {
				sKey = oForm.GetItemName();
			}

			return true;
		}
		catch {
		}

		return false;
	}

	/// <summary>
	/// fromTree tells where removal started: the tree selects the parent afterwards, while the list
	/// refills its rows.
	/// </summary>
	void RemoveNode(TreeNode node, bool fromTree) {
		try {
			if(node == null) {
				return;
			}

			PageBook.Category oItem = (PageBook.Category)node.Tag;
			string sSubText = string.Empty;

			Translator r = Translator.Instance;

			string sTitle = r.Translate(":Are you sure?|:AreYouSure", "Are you sure?");

			// The prompt says whether children will go too, based on the Category's own children.
			if(oItem.Children.Count > 0) {
				sSubText = r.Translate(":RemoveChildrenConfirm|:Confirm", "You are about to remove [{NAME}] and all of its children from the data.\nThis action cannot be undone.\nAre you sure you want to remove it?");
			}
			else {
				sSubText = r.Translate(":RemoveConfirm|:Confirm", "You are about to remove [{NAME}] from the data.\nThis action cannot be undone.\nAre you sure you want to remove it?");
			}

			sSubText = sSubText.Replace("{NAME}", oItem.Key);

			if(MessageBox.Show(sSubText, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
				return;
			}

			// Removal from pageBook is by key.
			pageBook.RemoveCategory(oItem.Key);

			// A removed root node leaves no selection change because it has no parent.
			if(fromTree) {
				TreeNode oRemovedTreeNodeParent = node.Parent;
				node.Remove();
				if(null != oRemovedTreeNodeParent) {
					categoryTreeView.SelectedNode = oRemovedTreeNodeParent;
					categoryTreeView.SelectedNode.EnsureVisible();
				}
			}
			else {
				// The list rows still reference the removed node, so the list is rebuilt from the
				// current tree selection.
				node.Remove();
				FillList();
			}

			dirty = true;
			UpdateTitle();
		}
		catch {
		}
	}

	/// <summary>
	/// Walks the tree by the hyphen-separated parts of the key, one level per part, and returns the
	/// node matching the last part or null.
	/// </summary>
	TreeNode FindTreeNode(PageBook.Category item) {
		if(null == item) {
			return null;
		}

		TreeNodeCollection oTreeNodes;
		try {
			oTreeNodes = categoryTreeView.Nodes;

			string[] sParts = item.Key.Split('-');

			for(int i = 0; i < sParts.Length; ++i) {
				for(int j = 0; j < oTreeNodes.Count; ++j) {
					// Parts match node text without regard to case.
					if(0 == string.Compare(sParts[i], oTreeNodes[j].Text, true)) {
						if(i == sParts.Length - 1) {
							return oTreeNodes[j];
						}

						// The next part is searched among this node's children.
						oTreeNodes = oTreeNodes[j].Nodes;
						break;
					}
				}
			}
		}
		catch {
		}

		return null;
	}

	/// <summary>
	/// Searches the rows with wraparound, starting next to the selected row, so the selected row
	/// itself is checked last.
	/// </summary>
	void FindNext(bool forward) {
		try {
			int iStart = 0;
			if(entryListView.SelectedItems.Count > 0) {
				// With no selection the search starts at row 0 in either direction.
				iStart = entryListView.SelectedItems[0].Index + (forward ? 1 : -1);
			}

			// An empty search text finds the next empty visible cell instead of matching
			// everything.
			string sFind = (findTextBox.Text ?? string.Empty).Trim();
			int iStep = forward ? 1 : -1;
			int iCount = entryListView.Items.Count;

			for(int i = 0; i < iCount; i++) {
				// C# % keeps the sign of the dividend, so 2 * iCount keeps the index non-negative.
				// With 5 rows and row 0 selected, a backward search starts at -1, and (-1 + 10) %
				// 5 gives row 4. With no rows the loop never runs.
				ListViewItem oListViewItem = entryListView.Items[(iStart + iStep * i + 2 * iCount) % iCount];

				for(int j = 0; j < oListViewItem.SubItems.Count; j++) {
					// Value cells of unchecked entries are skipped; the key column at index 0 is
					// always searched.
					if(j - 1 >= 0 && j - 1 < languageListBox.Items.Count && !languageListBox.GetItemChecked(j - 1)) {
						continue;
					}

					string sText = oListViewItem.SubItems[j].Text;
					// Matching is a case-insensitive substring test.
					bool bMatch = sFind.Length < 1
						? sText.Length < 1
						: sText.IndexOf(sFind, StringComparison.InvariantCultureIgnoreCase) >= 0;

					if(bMatch) {
						// Selecting the match raises SelectedIndexChanged and updates the property
						// editor.
						oListViewItem.Selected = true;
						oListViewItem.EnsureVisible();
						return;
					}
				}
			}
		}
		catch {
		}
	}

	void ResizeFindBox() {
		// The box takes the toolbar width to the right of its label, less the right-aligned items
		// and 6 px. With a 632 px toolbar, a label ending at 300, buttons of 23 and 85 and a 6 px
		// separator, it gets 212 px, never less than 10.
		int w = toolStrip.Width - findLabel.Bounds.Right - findNextButton.Width - toolSeparator3.Width - findButton.Width - 6;
		int m = Math.Max(10, w);
		// Width is assigned only when it changes, since each assignment lays the toolbar out
		// again.
		if(m != findTextBox.Width) {
			findTextBox.Width = m;
		}
	}
}
