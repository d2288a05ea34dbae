namespace Thufir
{
public partial class MainWindow
{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.MenuSavePage = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MenuUndo = new System.Windows.Forms.MenuItem();
			this.MenuRedo = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.MenuCut = new System.Windows.Forms.MenuItem();
			this.MenuCopy = new System.Windows.Forms.MenuItem();
			this.MenuPaste = new System.Windows.Forms.MenuItem();
			this.menuItemPasteAs = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.MenuSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.MenuFindInPage = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItemAutoHideAttachments = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuFontStyleBold = new System.Windows.Forms.MenuItem();
			this.MenuFontStyleItalic = new System.Windows.Forms.MenuItem();
			this.MenuFont = new System.Windows.Forms.MenuItem();
			this.MenuBulleted = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.MenuJustificationLeft = new System.Windows.Forms.MenuItem();
			this.MenuJustificationCenter = new System.Windows.Forms.MenuItem();
			this.MenuJustificationRight = new System.Windows.Forms.MenuItem();
			this.MenuFormat = new System.Windows.Forms.MenuItem();
			this.menuItemAddFav = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuFavorites = new System.Windows.Forms.MenuItem();
			this.menuItemSpellcheck = new System.Windows.Forms.MenuItem();
			this.menuItemThesaurus = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.justmenu_left = new System.Windows.Forms.MenuItem();
			this.justmenu_centered = new System.Windows.Forms.MenuItem();
			this.justmenu_right = new System.Windows.Forms.MenuItem();
			this.ContextCut = new System.Windows.Forms.MenuItem();
			this.ContextCopy = new System.Windows.Forms.MenuItem();
			this.ContextPaste = new System.Windows.Forms.MenuItem();
			this.ContextPasteAsRawText = new System.Windows.Forms.MenuItem();
			this.LocationPanel = new BTOPanel();
			this.locationstring = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.Go_Button = new BTOButton();
			this.label_zoom = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.ViewModePlacementPanel = new System.Windows.Forms.Panel();
			this.ViewModePanel = new BTOPanel();
			this.BackButton = new BTOButton();
			this.ForwardButton = new BTOButton();
			this.HomeButton = new BTOButton();
			this.FindButton = new BTOButton();
			this.PrintButton = new BTOButton();
			this.Begin_EditMode_Button = new BTOButton();
			this.EditToolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonSetFont = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonBold = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonItalic = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonBullets = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonJustification = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDiscard = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCut = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCopy = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPaste = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUndo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRedo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSpelling = new System.Windows.Forms.ToolBarButton();
			this.myJustificationMenu = new System.Windows.Forms.ContextMenu();
			this.richboxplacementpanel = new System.Windows.Forms.Panel();
			this.richTextBox1 = new BTORichTextBox();
			this.MainEditContextMenu = new System.Windows.Forms.ContextMenu();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.ListView = new System.Windows.Forms.ListView();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.TwoPhaseIcons = new System.Windows.Forms.ImageList(this.components);
			this.editmodev2icons = new System.Windows.Forms.ImageList(this.components);
			this.fileTypeIconList = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.LocationPanel.SuspendLayout();
			this.ViewModePlacementPanel.SuspendLayout();
			this.ViewModePanel.SuspendLayout();
			this.richboxplacementpanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem1,
				this.menuItem2,
				this.menuItem12,
				this.MenuFormat,
				this.menuFavorites,
				this.menuItem17,
				this.menuItem18});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuSavePage});
			this.menuItem1.Text = "&File";
			// 
			// MenuSavePage
			// 
			this.MenuSavePage.Index = 0;
			this.MenuSavePage.Text = "&Save page";
			this.MenuSavePage.Click += new System.EventHandler(this.MenuSavePage_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuUndo,
				this.MenuRedo,
				this.menuItem5,
				this.MenuCut,
				this.MenuCopy,
				this.MenuPaste,
				this.menuItemPasteAs,
				this.menuItem4,
				this.MenuSelectAll,
				this.menuItem10,
				this.MenuFindInPage});
			this.menuItem2.Text = "&Edit";
			// 
			// MenuUndo
			// 
			this.MenuUndo.Index = 0;
			this.MenuUndo.Text = "Undo";
			this.MenuUndo.Click += new System.EventHandler(this.MenuUndo_Click);
			// 
			// MenuRedo
			// 
			this.MenuRedo.Index = 1;
			this.MenuRedo.Text = "Redo";
			this.MenuRedo.Click += new System.EventHandler(this.MenuRedo_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// MenuCut
			// 
			this.MenuCut.Index = 3;
			this.MenuCut.Text = "Cut";
			this.MenuCut.Click += new System.EventHandler(this.MenuCut_Click);
			// 
			// MenuCopy
			// 
			this.MenuCopy.Index = 4;
			this.MenuCopy.Text = "Copy";
			this.MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
			// 
			// MenuPaste
			// 
			this.MenuPaste.Index = 5;
			this.MenuPaste.Text = "&Paste";
			this.MenuPaste.Click += new System.EventHandler(this.MenuPaste_Click);
			// 
			// menuItemPasteAs
			// 
			this.menuItemPasteAs.Index = 6;
			this.menuItemPasteAs.Text = "Paste as &text";
			this.menuItemPasteAs.Click += new System.EventHandler(this.MenuPasteAsText_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 7;
			this.menuItem4.Text = "-";
			// 
			// MenuSelectAll
			// 
			this.MenuSelectAll.Index = 8;
			this.MenuSelectAll.Text = "Select &all";
			this.MenuSelectAll.Click += new System.EventHandler(this.MenuSelectAll_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 9;
			this.menuItem10.Text = "-";
			// 
			// MenuFindInPage
			// 
			this.MenuFindInPage.Index = 10;
			this.MenuFindInPage.Text = "&Find in page...";
			this.MenuFindInPage.Click += new System.EventHandler(this.MenuFindInPage_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 2;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem11,
				this.menuItem19,
				this.menuItem14,
				this.menuItemAutoHideAttachments});
			this.menuItem12.Text = "&View";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 0;
			this.menuItem11.Text = "&Go to location";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 1;
			this.menuItem19.Text = "&Zoom";
			this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 2;
			this.menuItem14.Text = "-";
			// 
			// menuItemAutoHideAttachments
			// 
			this.menuItemAutoHideAttachments.Index = 3;
			this.menuItemAutoHideAttachments.Text = "&Auto-hide attachments";
			this.menuItemAutoHideAttachments.Click += new System.EventHandler(this.menuItemAutoHideAttachments_Click_1);
			// 
			// MenuFormat
			// 
			this.MenuFormat.Index = 3;
			this.MenuFormat.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuFont,
				this.MenuBulleted,
				this.menuItem15,
				this.MenuJustificationLeft,
				this.MenuJustificationCenter,
				this.MenuJustificationRight});
			this.MenuFormat.Text = "F&ormat";
			this.MenuFormat.Visible = false;
			// 
			// MenuFont
			// 
			this.MenuFont.Index = 0;
			this.MenuFont.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuFontStyleBold,
				this.MenuFontStyleItalic});
			this.MenuFont.Text = "&Font style";
			// 
			// menuFontStyleBold
			// 
			this.menuFontStyleBold.Index = 0;
			this.menuFontStyleBold.Text = "&Bold";
			this.menuFontStyleBold.Click += new System.EventHandler(this.menuFontStyleBold_Click);
			// 
			// MenuFontStyleItalic
			// 
			this.MenuFontStyleItalic.Index = 1;
			this.MenuFontStyleItalic.Text = "&Italic";
			this.MenuFontStyleItalic.Click += new System.EventHandler(this.MenuFontStyleItalic_Click);
			// 
			// MenuBulleted
			// 
			this.MenuBulleted.Index = 1;
			this.MenuBulleted.Text = "B&ulleted";
			this.MenuBulleted.Click += new System.EventHandler(this.MenuBulleted_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 2;
			this.menuItem15.Text = "-";
			// 
			// MenuJustificationLeft
			// 
			this.MenuJustificationLeft.Index = 3;
			this.MenuJustificationLeft.Text = "Align &left";
			this.MenuJustificationLeft.Click += new System.EventHandler(this.justmenu_left_Click);
			// 
			// MenuJustificationCenter
			// 
			this.MenuJustificationCenter.Index = 4;
			this.MenuJustificationCenter.Text = "Align &center";
			this.MenuJustificationCenter.Click += new System.EventHandler(this.justmenu_centered_Click);
			// 
			// MenuJustificationRight
			// 
			this.MenuJustificationRight.Index = 5;
			this.MenuJustificationRight.Text = "Align &right";
			this.MenuJustificationRight.Click += new System.EventHandler(this.justmenu_right_Click);
			// 
			// menuFavorites
			// 
			this.menuFavorites.Index = 4;
			this.menuFavorites.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemAddFav,
				this.menuItem16});
			this.menuFavorites.Text = "F&avorites";
			// 
			// menuItemAddFav
			// 
			this.menuItemAddFav.Index = 0;
			this.menuItemAddFav.Text = "&Add this page";
			this.menuItemAddFav.Click += new System.EventHandler(this.addFavorite);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 5;
			this.menuItem17.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemSpellcheck,
				this.menuItemThesaurus});
			this.menuItem17.Text = "&Tools";
			// 
			// menuItemSpellcheck
			// 
			this.menuItemSpellcheck.Index = 0;
			this.menuItemSpellcheck.Text = "Spellcheck";
			this.menuItemSpellcheck.Click += new System.EventHandler(this.menuItemSpellcheck_Click);
			// 
			// menuItemThesaurus
			// 
			this.menuItemThesaurus.Index = 1;
			this.menuItemThesaurus.Text = "&Thesaurus...";
			this.menuItemThesaurus.Click += new System.EventHandler(this.menuItemThesaurus_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 6;
			this.menuItem18.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemAbout});
			this.menuItem18.Text = "&Help";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 0;
			this.menuItemAbout.Text = "&About...";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// justmenu_left
			// 
			this.justmenu_left.Index = 0;
			this.justmenu_left.Text = "Left";
			this.justmenu_left.Click += new System.EventHandler(this.justmenu_left_Click);
			// 
			// justmenu_centered
			// 
			this.justmenu_centered.Index = 1;
			this.justmenu_centered.Text = "Centered";
			this.justmenu_centered.Click += new System.EventHandler(this.justmenu_centered_Click);
			// 
			// justmenu_right
			// 
			this.justmenu_right.Index = 2;
			this.justmenu_right.Text = "Right";
			this.justmenu_right.Click += new System.EventHandler(this.justmenu_right_Click);
			// 
			// ContextCut
			// 
			this.ContextCut.Index = 0;
			this.ContextCut.Text = "Cut";
			this.ContextCut.Click += new System.EventHandler(this.MenuCut_Click);
			// 
			// ContextCopy
			// 
			this.ContextCopy.Index = 1;
			this.ContextCopy.Text = "Copy";
			this.ContextCopy.Click += new System.EventHandler(this.MenuCopy_Click);
			// 
			// ContextPaste
			// 
			this.ContextPaste.Index = 2;
			this.ContextPaste.Text = "Paste";
			this.ContextPaste.Click += new System.EventHandler(this.MenuPaste_Click);
			// 
			// ContextPasteAsRawText
			// 
			this.ContextPasteAsRawText.Index = 3;
			this.ContextPasteAsRawText.Text = "Paste as text";
			this.ContextPasteAsRawText.Click += new System.EventHandler(this.MenuPasteAsText_Click);
			// 
			// myJustificationMenu
			// 
			this.myJustificationMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.justmenu_left,
				this.justmenu_centered,
				this.justmenu_right});
			// 
			// MainEditContextMenu
			// 
			this.MainEditContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.ContextCut,
				this.ContextCopy,
				this.ContextPaste,
				this.ContextPasteAsRawText});
			this.MainEditContextMenu.Popup += new System.EventHandler(this.MainEditContextMenu_Popup);
			// 
			// TwoPhaseIcons
			// 
			// The art is missing: blank placeholders, two a button (the normal image, then the hover one).
			this.TwoPhaseIcons.ImageSize = new System.Drawing.Size(24, 24);
			for (int i = 0; i < 14; i++) this.TwoPhaseIcons.Images.Add(new System.Drawing.Bitmap(24, 24));
			// 
			// editmodev2icons
			// 
			// Blank placeholders; 11, 12 and 13 are the left, centered and right justification images.
			this.editmodev2icons.ImageSize = new System.Drawing.Size(16, 16);
			for (int i = 0; i < 15; i++) this.editmodev2icons.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// fileTypeIconList
			// 
			this.fileTypeIconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.fileTypeIconList.ImageSize = new System.Drawing.Size(32, 32);
			// 
			// LocationPanel
			// 
			this.LocationPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.numericUpDown1,
				this.label_zoom,
				this.Go_Button,
				this.textBox1,
				this.locationstring});
			this.LocationPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.LocationPanel.Name = "LocationPanel";
			this.LocationPanel.Size = new System.Drawing.Size(640, 44);
			this.LocationPanel.TabIndex = 0;
			// 
			// locationstring
			// 
			this.locationstring.Location = new System.Drawing.Point(8, 14);
			this.locationstring.Name = "locationstring";
			this.locationstring.Size = new System.Drawing.Size(56, 20);
			this.locationstring.TabIndex = 0;
			this.locationstring.Text = "Location:";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(64, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(384, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// Go_Button
			// 
			this.Go_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Go_Button.ImageIndex = 12;
			this.Go_Button.ImageList = this.TwoPhaseIcons;
			this.Go_Button.Location = new System.Drawing.Point(456, 2);
			this.Go_Button.Name = "Go_Button";
			this.Go_Button.Size = new System.Drawing.Size(48, 40);
			this.Go_Button.TabIndex = 2;
			this.Go_Button.Text = "Go";
			this.Go_Button.Click += new System.EventHandler(this.Go_Button_Click);
			// 
			// label_zoom
			// 
			this.label_zoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label_zoom.Location = new System.Drawing.Point(512, 14);
			this.label_zoom.Name = "label_zoom";
			this.label_zoom.Size = new System.Drawing.Size(56, 20);
			this.label_zoom.TabIndex = 3;
			this.label_zoom.Text = "Zoom %:";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown1.Increment = new decimal(new int[] {10, 0, 0, 0});
			this.numericUpDown1.Location = new System.Drawing.Point(568, 12);
			this.numericUpDown1.Maximum = new decimal(new int[] {500, 0, 0, 0});
			this.numericUpDown1.Minimum = new decimal(new int[] {10, 0, 0, 0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown1.TabIndex = 4;
			this.numericUpDown1.Value = new decimal(new int[] {100, 0, 0, 0});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// ViewModePlacementPanel
			// 
			this.ViewModePlacementPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.ViewModePanel,
				this.EditToolBar});
			this.ViewModePlacementPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ViewModePlacementPanel.Name = "ViewModePlacementPanel";
			this.ViewModePlacementPanel.Size = new System.Drawing.Size(640, 48);
			this.ViewModePlacementPanel.TabIndex = 1;
			// 
			// ViewModePanel
			// 
			this.ViewModePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.BackButton,
				this.ForwardButton,
				this.HomeButton,
				this.FindButton,
				this.PrintButton,
				this.Begin_EditMode_Button});
			this.ViewModePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ViewModePanel.Name = "ViewModePanel";
			this.ViewModePanel.Size = new System.Drawing.Size(640, 48);
			this.ViewModePanel.TabIndex = 0;
			// 
			// BackButton
			// 
			this.BackButton.Enabled = false;
			this.BackButton.ImageIndex = 0;
			this.BackButton.ImageList = this.TwoPhaseIcons;
			this.BackButton.Location = new System.Drawing.Point(8, 2);
			this.BackButton.Name = "BackButton";
			this.BackButton.Size = new System.Drawing.Size(64, 46);
			this.BackButton.TabIndex = 0;
			this.BackButton.Text = "Back";
			this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
			// 
			// ForwardButton
			// 
			this.ForwardButton.Enabled = false;
			this.ForwardButton.ImageIndex = 2;
			this.ForwardButton.ImageList = this.TwoPhaseIcons;
			this.ForwardButton.Location = new System.Drawing.Point(8, 2);
			this.ForwardButton.Name = "ForwardButton";
			this.ForwardButton.Size = new System.Drawing.Size(64, 46);
			this.ForwardButton.TabIndex = 1;
			this.ForwardButton.Text = "Forward";
			this.ForwardButton.Click += new System.EventHandler(this.ForwardButton_Click);
			// 
			// HomeButton
			// 
			this.HomeButton.ImageIndex = 4;
			this.HomeButton.ImageList = this.TwoPhaseIcons;
			this.HomeButton.Location = new System.Drawing.Point(8, 2);
			this.HomeButton.Name = "HomeButton";
			this.HomeButton.Size = new System.Drawing.Size(64, 46);
			this.HomeButton.TabIndex = 2;
			this.HomeButton.Text = "Home";
			this.HomeButton.Click += new System.EventHandler(this.HomeButton_Click);
			// 
			// FindButton
			// 
			this.FindButton.ImageIndex = 6;
			this.FindButton.ImageList = this.TwoPhaseIcons;
			this.FindButton.Location = new System.Drawing.Point(8, 2);
			this.FindButton.Name = "FindButton";
			this.FindButton.Size = new System.Drawing.Size(64, 46);
			this.FindButton.TabIndex = 3;
			this.FindButton.Text = "Find";
			this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
			// 
			// PrintButton
			// 
			this.PrintButton.ImageIndex = 8;
			this.PrintButton.ImageList = this.TwoPhaseIcons;
			this.PrintButton.Location = new System.Drawing.Point(8, 2);
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size(64, 46);
			this.PrintButton.TabIndex = 4;
			this.PrintButton.Text = "Print";
			this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// Begin_EditMode_Button
			// 
			this.Begin_EditMode_Button.ImageIndex = 10;
			this.Begin_EditMode_Button.ImageList = this.TwoPhaseIcons;
			this.Begin_EditMode_Button.Location = new System.Drawing.Point(8, 2);
			this.Begin_EditMode_Button.Name = "Begin_EditMode_Button";
			this.Begin_EditMode_Button.Size = new System.Drawing.Size(64, 46);
			this.Begin_EditMode_Button.TabIndex = 5;
			this.Begin_EditMode_Button.Text = "Edit";
			this.Begin_EditMode_Button.Click += new System.EventHandler(this.Begin_EditMode_Button_Click);
			// 
			// EditToolBar
			// 
			this.EditToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.EditToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.toolBarButtonSetFont,
				this.toolBarButtonBold,
				this.toolBarButtonItalic,
				this.toolBarButtonBullets,
				this.toolBarButtonJustification,
				this.toolBarButton3,
				this.toolBarButtonSave,
				this.toolBarButtonDiscard,
				this.toolBarButton1,
				this.toolBarButtonCut,
				this.toolBarButtonCopy,
				this.toolBarButtonPaste,
				this.toolBarButtonUndo,
				this.toolBarButtonRedo,
				this.toolBarButtonSpelling});
			this.EditToolBar.DropDownArrows = true;
			this.EditToolBar.ImageList = this.editmodev2icons;
			this.EditToolBar.Name = "EditToolBar";
			this.EditToolBar.ShowToolTips = true;
			this.EditToolBar.Size = new System.Drawing.Size(640, 42);
			this.EditToolBar.TabIndex = 1;
			this.EditToolBar.Visible = false;
			this.EditToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.EditToolBar_ButtonClick);
			// 
			// toolBarButtonSetFont
			// 
			this.toolBarButtonSetFont.ImageIndex = 0;
			this.toolBarButtonSetFont.Text = "Font";
			// 
			// toolBarButtonBold
			// 
			this.toolBarButtonBold.ImageIndex = 1;
			this.toolBarButtonBold.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonBold.Text = "Bold";
			// 
			// toolBarButtonItalic
			// 
			this.toolBarButtonItalic.ImageIndex = 2;
			this.toolBarButtonItalic.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonItalic.Text = "Italic";
			// 
			// toolBarButtonBullets
			// 
			this.toolBarButtonBullets.ImageIndex = 3;
			this.toolBarButtonBullets.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonBullets.Text = "Bullets";
			// 
			// toolBarButtonJustification
			// 
			this.toolBarButtonJustification.DropDownMenu = this.myJustificationMenu;
			this.toolBarButtonJustification.ImageIndex = 11;
			this.toolBarButtonJustification.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonSave
			// 
			this.toolBarButtonSave.ImageIndex = 4;
			this.toolBarButtonSave.Text = "Save";
			// 
			// toolBarButtonDiscard
			// 
			this.toolBarButtonDiscard.ImageIndex = 5;
			this.toolBarButtonDiscard.Text = "Discard";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonCut
			// 
			this.toolBarButtonCut.ImageIndex = 6;
			this.toolBarButtonCut.Text = "Cut";
			// 
			// toolBarButtonCopy
			// 
			this.toolBarButtonCopy.ImageIndex = 7;
			this.toolBarButtonCopy.Text = "Copy";
			// 
			// toolBarButtonPaste
			// 
			this.toolBarButtonPaste.ImageIndex = 8;
			this.toolBarButtonPaste.Text = "Paste";
			// 
			// toolBarButtonUndo
			// 
			this.toolBarButtonUndo.ImageIndex = 9;
			this.toolBarButtonUndo.Text = "Undo";
			// 
			// toolBarButtonRedo
			// 
			this.toolBarButtonRedo.ImageIndex = 10;
			this.toolBarButtonRedo.Text = "Redo";
			// 
			// toolBarButtonSpelling
			// 
			this.toolBarButtonSpelling.ImageIndex = 14;
			this.toolBarButtonSpelling.Text = "Spellcheck";
			// 
			// richboxplacementpanel
			// 
			this.richboxplacementpanel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.richTextBox1});
			this.richboxplacementpanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richboxplacementpanel.Name = "richboxplacementpanel";
			this.richboxplacementpanel.Size = new System.Drawing.Size(640, 264);
			this.richboxplacementpanel.TabIndex = 2;
			// 
			// richTextBox1
			// 
			this.richTextBox1.ContextMenu = this.MainEditContextMenu;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.HideSelection = false;
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(640, 264);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			this.richTextBox1.SelectionChanged += new System.EventHandler(this.RichTextBox_SelectionChanged);
			this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(640, 4);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// ListView
			// 
			this.ListView.AllowDrop = true;
			this.ListView.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ListView.LargeImageList = this.fileTypeIconList;
			this.ListView.Name = "ListView";
			this.ListView.Size = new System.Drawing.Size(640, 60);
			this.ListView.SmallImageList = this.fileTypeIconList;
			this.ListView.TabIndex = 4;
			this.ListView.ItemActivate += new System.EventHandler(this.attachmentList_Item_Activated);
			this.ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.attachmentList_DragDrop);
			this.ListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.attachmentList_DragEnter);
			this.ListView.DragOver += new System.Windows.Forms.DragEventHandler(this.attachmentList_DragOver);
			this.ListView.DragLeave += new System.EventHandler(this.attachmentList_DragLeave);
			// 
			// statusBar1
			// 
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusBarPanel1,
				this.statusBarPanel2,
				this.statusBarPanel3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(640, 22);
			this.statusBar1.TabIndex = 5;
			this.statusBar1.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar1_PanelClick);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Width = 400;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel2.Icon")));
			this.statusBarPanel2.Width = 140;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.Width = 90;
			// 
			// MainWindow
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.richboxplacementpanel,
				this.splitter1,
				this.ListView,
				this.ViewModePlacementPanel,
				this.LocationPanel,
				this.statusBar1});
			this.Menu = this.mainMenu1;
			this.Name = "MainWindow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.LocationPanel.ResumeLayout(false);
			this.ViewModePlacementPanel.ResumeLayout(false);
			this.ViewModePanel.ResumeLayout(false);
			this.richboxplacementpanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
}
}
