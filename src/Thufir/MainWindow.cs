/*
 * Runs a desktop notebook of RTF pages kept under a chosen root folder, one file per page named
 * after it. It has a view mode for reading and moving between pages and an edit mode for changing
 * text, formatting and attachments. The constructor asks for the root folder until one is stored,
 * restores the window size, position and zoom, creates the page, backup and attachment folders and
 * opens the front page through loadPage. Navigation goes through gotoPage and two history stacks,
 * and each load through loadPage resets the change flag, the zoom and the attachment list and
 * returns to view mode. Saving writes the page, marks it read-only and adds a zipped copy to the
 * page's backup folder, which keeps the ten whose names sort last. Most handlers share
 * currentPageName, pageChanged and inEditMode, and ignoreButtonChanges stops the toolbar handlers
 * while the code sets button states itself.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using SharpZip = ICSharpCode.SharpZipLib.Zip;
using SharpChecksum = ICSharpCode.SharpZipLib.Checksum;
using ComTypes = System.Runtime.InteropServices.ComTypes;
using Word = Microsoft.Office.Interop.Word;

namespace Thufir
{
public partial class MainWindow : System.Windows.Forms.Form
{
    /// <summary>
    /// Name of the page opened at start and by the Home button; its file is this name plus ".rtf"
    /// in the root folder.
    /// </summary>
    public static string FRONTPAGE = "MainPage";
    /// <summary>
    /// Full path of the open page's file. loadPage sets it only after a load or the placeholder
    /// succeeds, and savePage writes to it.
    /// </summary>
    private string currentPageFile;
    private Etier.IconHelper.IconListManager fileExtensionIconsManager = null;
    private BTORichTextBox richTextBox1;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem menuItem5;
    private System.Windows.Forms.MenuItem menuItem4;
    private System.Windows.Forms.MenuItem menuItem10;
    private System.Windows.Forms.MenuItem menuItem11;
    private System.Windows.Forms.MenuItem menuItem12;
    private System.Windows.Forms.MenuItem menuItem14;
    private System.Windows.Forms.MenuItem menuItem15;
    private System.Windows.Forms.MenuItem menuItem16;
    private System.Windows.Forms.MenuItem menuItem17;
    private System.Windows.Forms.MenuItem menuItem18;
    private System.Windows.Forms.MenuItem menuItem23;
    public System.Windows.Forms.StatusBar statusBar1;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.FontDialog fontDialog1;
    private BTOButton Go_Button;
    private BTOButton Begin_EditMode_Button;
    private System.Windows.Forms.NumericUpDown numericUpDown1;
    private System.Windows.Forms.ImageList myEditModeIconlist;
    private System.Windows.Forms.ToolBar EditToolBar;
    private System.Windows.Forms.ImageList myViewModeIconlist;
    private System.Windows.Forms.ToolBarButton toolBarButtonBold;
    private System.Windows.Forms.ToolBarButton toolBarButtonItalic;
    private System.Windows.Forms.ToolBarButton toolBarButtonJustification;
    private System.Windows.Forms.ToolBarButton toolBarButtonBullets;
    private System.Windows.Forms.ToolBarButton toolBarButton3;
    private System.Windows.Forms.ToolBarButton toolBarButtonSave;
    private System.Windows.Forms.ToolBarButton toolBarButtonDiscard;
    private System.Windows.Forms.ContextMenu myJustificationMenu;
    private System.Windows.Forms.MenuItem justmenu_left;
    private System.Windows.Forms.MenuItem justmenu_centered;
    private System.Windows.Forms.MenuItem justmenu_right;
    private System.Windows.Forms.ToolBarButton toolBarButtonSetFont;
    private BTOPanel ViewModePanel;
    private BTOButton FindButton;
    private BTOButton ForwardButton;
    private BTOButton BackButton;
    private System.Windows.Forms.MenuItem MenuSavePage;
    private System.Windows.Forms.MenuItem MenuUndo;
    private System.Windows.Forms.MenuItem MenuCut;
    private System.Windows.Forms.MenuItem MenuCopy;
    private System.Windows.Forms.MenuItem MenuFindInPage;
    private System.Windows.Forms.MenuItem MenuRedo;
    private System.Windows.Forms.ToolBarButton toolBarButtonCut;
    private System.Windows.Forms.ToolBarButton toolBarButtonCopy;
    private System.Windows.Forms.ToolBarButton toolBarButtonPaste;
    private System.Windows.Forms.ToolBarButton toolBarButton1;
    private System.Windows.Forms.ToolBarButton toolBarButtonUndo;
    private System.Windows.Forms.ToolBarButton toolBarButtonRedo;
    private System.Windows.Forms.MenuItem MenuFont;
    private System.Windows.Forms.MenuItem menuItem7;
    private System.Windows.Forms.MenuItem menuFontStyleBold;
    private System.Windows.Forms.MenuItem MenuFontStyleItalic;
    private System.Windows.Forms.MenuItem menuItem13;
    private System.Windows.Forms.MenuItem MenuFormat;
    private System.Windows.Forms.MenuItem MenuJustificationLeft;
    private System.Windows.Forms.MenuItem MenuJustificationCenter;
    private System.Windows.Forms.MenuItem MenuJustificationRight;
    private System.Windows.Forms.StatusBarPanel statusBarPanel1;
    private System.Windows.Forms.StatusBarPanel statusBarPanel2;
    private System.Windows.Forms.StatusBarPanel statusBarPanel3;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.Panel ViewModePlacementPanel;
    private System.Windows.Forms.Panel richboxplacementpanel;
    private System.Windows.Forms.ListView ListView;
    private System.Windows.Forms.ImageList fileTypeIconList;
    private System.Windows.Forms.OpenFileDialog myOpenFileDialog;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList TwoPhaseIcons;
    private BTOButton HomeButton;
    private BTOButton PrintButton;
    private BTOPanel LocationPanel;
    private System.Windows.Forms.Label locationstring;
    private System.Windows.Forms.Label label_zoom;
    private System.Windows.Forms.MenuItem MenuSelectAll;
    private System.Windows.Forms.MenuItem MenuBulleted;
    private System.Windows.Forms.MenuItem menuItem8;
    private System.Windows.Forms.MenuItem menuItem9;
    private System.Windows.Forms.MenuItem menuItem19;
    private System.Windows.Forms.MenuItem menuItemAutoHideAttachments;
    private System.Windows.Forms.ImageList editmodev2icons;
    private System.Windows.Forms.ToolBarButton toolBarButtonSpelling;
    private System.Windows.Forms.MenuItem menuItem21;
    private System.Windows.Forms.MenuItem menuItemSpellcheck;
    private System.Windows.Forms.MenuItem menuItemAbout;
    private System.Windows.Forms.MenuItem menuItemAddFav;
    private System.Windows.Forms.MenuItem menuFavorites;
    private System.Windows.Forms.MenuItem menuItemThesaurus;
    private System.Windows.Forms.MenuItem MenuPasteBase;
    private System.Windows.Forms.MenuItem MenuPaste;
    private System.Windows.Forms.MenuItem MenuPasteText;
    private System.Windows.Forms.ContextMenu MainEditContextMenu;
    private System.Windows.Forms.MenuItem ContextCut;
    private System.Windows.Forms.MenuItem ContextCopy;
    private System.Windows.Forms.MenuItem ContextPaste;
    private System.Windows.Forms.MenuItem ContextPasteAsRawText;
    private System.Windows.Forms.MenuItem ContextDisplayAttachments;
    private System.Windows.Forms.MenuItem menuItemPasteAs;

    /// <summary>
    /// The constructor replaces this with the stored root folder plus a slash before the first page
    /// loads.
    /// </summary>
    private string BASEDIR = "D:/";
    /// <summary>
    /// Built from BASEDIR on every read, so both folder properties follow the value the constructor
    /// sets; a root of "/notes" gives "/notes/Backups/" here.
    /// </summary>
    public string BACKUPDIR { get { return BASEDIR + "Backups/"; } }
    public string ATTACHMENTDIR { get { return BASEDIR + "Attachments/"; } }
    
    private bool myPageChangedProperty = false;
    /// <summary>
    /// Setting the flag also rewrites the second status panel, so setting it to false empties
    /// whatever text that panel held.
    /// </summary>
    public bool pageChanged {
	get { return myPageChangedProperty; }
	set {myPageChangedProperty = value; 
	    if (value) {statusBarPanel2.Text = "Page changed"; }
	    else {statusBarPanel2.Text = "";} }
    }
    /// <summary>
    /// Created on the first print and kept for every later one.
    /// </summary>
    private WordConnector wordConnector = null;
    /// <summary>
    /// While true, the bold, italic and bullet handlers return at once without touching the text.
    /// </summary>
    private bool ignoreButtonChanges = false;
    private string currentPageName = FRONTPAGE;
    /// <summary>
    /// True while loadPage fills the box, so the TextChanged handler does not mark the freshly
    /// loaded page as changed.
    /// </summary>
    private bool isLoadingPage = false;
    private bool inEditMode = false;
    private System.Drawing.Icon AttachmentIcon = null;
    /// <summary>
    /// Back and forward history of page names; each Back or Forward step moves the current name
    /// onto the other stack.
    /// </summary>
    private System.Collections.Stack myBacklog = new System.Collections.Stack();
    private System.Collections.Stack myFrontlog = new System.Collections.Stack();
    /// <summary>
    /// Used when the selection holds several fonts, and for the placeholder text of a page that has
    /// no file yet.
    /// </summary>
    private Font myDefaultFont = new Font(FontFamily.GenericSerif, 12);
    private System.Windows.Forms.Form myFindInPageForm = null;
    private Settings mySettings = new Settings("app");
    private JALVIVIK.Windows.Forms.ShellFolderBrowser myOpenFolderDialog;
    /// <summary>
    /// Status text saved when a drag first reaches the attachment list; null means no drag is in
    /// progress.
    /// </summary>
    private string statustextbeforedrag = null;
    /// <summary>
    /// Lines the navigation buttons up left to right with no gaps. The first keeps its designer X,
    /// each next one starts at the previous one's right edge, and all sit 2 pixels down and are 2
    /// pixels shorter than their parent; a Back button at X 0 and 30 wide puts Forward at X 30.
    /// </summary>
    private void placeButtons() 
    {
	this.SuspendLayout();
	BTOButton[] buttons = new BTOButton[] {
			BackButton, ForwardButton, HomeButton, FindButton, 
	    PrintButton, Begin_EditMode_Button };
	BTOButton lastButton = null;
	foreach (BTOButton b in buttons) {
	    int newx = b.Location.X;
	    int newy = 2;
	    if (lastButton != null) {
		newx = lastButton.Location.X + lastButton.Width;
	    }
	    b.Location = new Point(newx, newy);
	    b.Size = new Size(b.Width, b.Parent.Height -2);
	    lastButton = b;
	}	
	this.ResumeLayout();
    }
	

    /// <summary>
    /// The order of steps matters: the root folder must be known before the folders are created and
    /// the front page is loaded, and the attachment icon must be read from the status panel before
    /// the panel is cleared.
    /// </summary>
    public MainWindow()
    {
	InitializeComponent();
	myOpenFolderDialog = new JALVIVIK.Windows.Forms.ShellFolderBrowser();
	placeButtons();
	fileExtensionIconsManager = 
	    new Etier.IconHelper.IconListManager(fileTypeIconList, 
	       Etier.IconHelper.IconReader.IconSize.Large);
	richTextBox1.controller = this;
	// Keeps asking until the stored root folder is non-empty, so startup cannot go on without one.
	while( mySettings["BASEDIR"].Length == 0) {
	    MessageBox.Show("You must select the ''root'' directory wherein all data will be placed.",
			    "Configuration error");
	    myOpenFolderDialog.ShowDialog();
	    mySettings["BASEDIR"] = myOpenFolderDialog.FolderPath;
	}
	// The settings are parsed in turn, and the first one that is missing or not a number throws,
	// skipping the rest; a bad width also leaves the zoom at its designer value. A stored zoom
	// outside the spin box range throws at the last step and is ignored in the same way.
	try {
	    int x = int.Parse(mySettings["WindowTopX"]);
	    int y = int.Parse(mySettings["WindowTopY"]);
	    int w = int.Parse(mySettings["WindowWidth"]);
	    int h = int.Parse(mySettings["WindowHeight"]);
	    int z = int.Parse(mySettings["WindowZoom"]);
	    // A stored width or height of 0 keeps the designer size and position.
	    if ((w != 0) && (h != 0)) {
		this.Size = new Size(w, h);
		this.Location = new Point(x, y);
	    }
	    numericUpDown1.Value = z;
	} catch 
	{
	}
	// Every path in this class is built by joining strings onto this value, which is why a slash
	// is added here.
	BASEDIR = mySettings["BASEDIR"] + "/";
	Directory.CreateDirectory(BASEDIR);
	Directory.CreateDirectory(BACKUPDIR);
	Directory.CreateDirectory(ATTACHMENTDIR);
	// The designer's icon on the second status panel becomes the attachment marker, shown again
	// only when a page has attachments.
	AttachmentIcon = statusBarPanel2.Icon;
	statusBarPanel2.Icon = null;
	// Under Mono, LoadFile keeps a page's formatting only once the box has its handle.
	IntPtr pageHandle = richTextBox1.Handle;
	// Opens the front page, so the window starts in view mode on it.
	loadPage(currentPageName);
	// Created once here and reused by every Find; Dispose releases it.
	myFindInPageForm = new FindInPageForm(richTextBox1);
	prepareFavorites();
    }
    /// <summary>
    /// The find form is created in the constructor rather than through components, so it is
    /// disposed separately here.
    /// </summary>
    protected override void Dispose( bool disposing ) {
	if( disposing ) {
	    if(components != null) {
		components.Dispose();
	    }
	    myFindInPageForm.Dispose();
	}
	base.Dispose( disposing );
    }
    /// <summary>
    /// Windows Forms, the clipboard and the COM calls to Word run on this single-threaded apartment
    /// thread.
    /// </summary>
    [STAThread]
    static void Main() 
    {
	Application.Run(new MainWindow());
    }

    /// <summary>
    /// Writes the box over the open page's file, which stays read-only between saves, then sets the
    /// flag again and adds a backup. Clearing the flag fails when the page has never been saved, so
    /// that error is ignored.
    /// </summary>
    private void savePage(string thePageName) 
    {     
	try {
	    File.SetAttributes(currentPageFile, FileAttributes.Normal);
	} catch {}
	richTextBox1.SaveFile(currentPageFile);
	File.SetAttributes(currentPageFile, FileAttributes.ReadOnly);
	pageChanged = false;
	// The backup is taken from the file just written, so it holds the saved text.
	saveBackup(thePageName);
	statusBarPanel2.Text = "";
    }
    /// <summary>
    /// Shows a page by name from root + name + ".rtf". An IOException, such as a missing file,
    /// gives a placeholder asking to describe the page, and nothing reaches disk until the page is
    /// saved. Any other error returns before the current name, file or mode change.
    /// </summary>
    private void loadPage(string pageName) 
    {
	this.SuspendLayout();
	try {
	    isLoadingPage = true;
	    string fname = BASEDIR + pageName + ".rtf";
	    richTextBox1.LoadFile(fname);
	    // Format 's' gives a sortable date and time with a 'T' between them; the T becomes a space
	    // for display.
	    string date = File.GetLastWriteTime(fname).GetDateTimeFormats('s')[0].Replace("T", " ");
	    statusBarPanel1.Text = pageName + " was last modified on " + date;
	    isLoadingPage = false;
	    
	}
	catch (IOException) {
	    richTextBox1.Clear();
	    richTextBox1.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
	    richTextBox1.SelectionBullet = false;
	    richTextBox1.SelectionFont = myDefaultFont;
	    richTextBox1.AppendText("Please describe " + pageName + " here.");
	    isLoadingPage = false;
	}
	catch (Exception e) {
	    // Any other failure, such as a name that the file system refuses or a file that is not RTF,
	    // is shown, and the page that was open stays.
	    isLoadingPage = false;
	    NonFatalError(e.Message);
	    this.ResumeLayout();
	    return;
	}
	// Under Mono neither LoadFile nor the placeholder starts a new undo history, so Undo would
	// reach back into pages loaded before this one.
	richTextBox1.ClearUndo();
	// Reached after both a real load and the placeholder; a load that failed in the last catch
	// leaves the name and file of the previous page.
	currentPageFile = BASEDIR + pageName + ".rtf";
	// Runs before checkForAttachments, because clearing the flag empties the panel where the
	// attachment count is then written.
	pageChanged = false;
	currentPageName = pageName;
	richTextBox1.ZoomFactor = getZoomValue();
	// Every load ends in view mode, which also marks this page's attachments read-only; it comes
	// after currentPageName is set so it works on the new page's folder.
	disableEditingMode();
	checkForAttachments(pageName);
	textBox1.Text = pageName;
	textBox1.SelectAll();
	textBox1.Focus();
	this.ResumeLayout();
    }
    /// <summary>
    /// Refills the attachment list from the page's folder and sets the second status panel to the
    /// count, such as "1 attachment" or "3 attachments". The list is collapsed to zero height each
    /// time and opened by a click on the status panel. A missing folder makes Directory.GetFiles
    /// throw, and the catch leaves "No attachment" and an empty list.
    /// </summary>
    private void checkForAttachments(string pageName)
    {
	string adir = ATTACHMENTDIR + pageName + "/";
	ListView.Items.Clear();
	try {
		statusBarPanel2.Icon = null;
		statusBarPanel2.Text = "No attachment";
		string[] names;
		System.Drawing.Rectangle bounds = ListView.Bounds;
		bounds.Height = 0;
		ListView.Bounds = bounds;
		splitter1.Enabled = true;
		splitter1.Visible = true;
		ListView.Visible = true;
		ListView.Enabled = true;
		names = Directory.GetFiles(adir);
		if (names.Length > 0) {
		    statusBarPanel2.Icon = AttachmentIcon;
		    statusBarPanel2.Text = names.Length + " attachment";
		    if (names.Length > 1) {
			statusBarPanel2.Text += "s";
		    }
		}
		foreach(string item in names) {
		    // The folder path ends in '/', so the text after the last '/' is the file name:
		    // ".../Page/a.pdf" gives "a.pdf".
		    string myresult = item.Substring(item.LastIndexOf('/') + 1);
			// The returned index selects the item's image in the list's icon list.
			int iconnumber = fileExtensionIconsManager.AddFileIcon(item);
		    ListView.Items.Add(new System.Windows.Forms.ListViewItem(myresult, iconnumber));
		}
	} catch {}
	
    }
    /// <summary>
    /// Zips the saved page file into its own backup folder, one archive per save, at the highest
    /// compression level with a CRC over the whole file. Afterwards only the ten archives whose
    /// names sort last are kept.
    /// </summary>
    private void saveBackup(string pageName) 
    {
	string backupDir = BACKUPDIR + pageName + ".backup/";
	Directory.CreateDirectory(backupDir);
	string filename = BASEDIR + pageName + ".rtf";
	// For a page "Notes" the archive is Notes_ followed by the 's' date with the 'T' turned into
	// '_' and the colons into dots, as colons are not allowed in Windows file names. The
	// fixed-width, date-first order makes name order the same as time order.
	string newzip = backupDir + pageName + "_" +
	    DateTime.Now.GetDateTimeFormats('s')[0].Replace("T", "_").Replace(":", ".") + 
	    ".zip";
	SharpZip.ZipOutputStream zstream = 
	 new SharpZip.ZipOutputStream(File.OpenWrite(newzip));
	zstream.SetLevel(9);
	// The file is read whole so the entry's size and CRC can be set before its data is written.
	FileStream f = File.OpenRead(filename);
	byte[] newbytes = new byte[f.Length];
	f.Read(newbytes, 0, newbytes.Length);
	SharpZip.ZipEntry en = new SharpZip.ZipEntry(pageName + ".rtf");
	en.DateTime = DateTime.Now;
	en.Size = f.Length;
	f.Close();
	SharpChecksum.Crc32 crc = new 
	    ICSharpCode.SharpZipLib.Checksum.Crc32();
	crc.Reset();
	crc.Update(newbytes);
	en.Crc = crc.Value;
	zstream.PutNextEntry(en);
	zstream.Write(newbytes, 0, newbytes.Length);
	zstream.Finish();
	zstream.Close();
	// Archives are read-only like pages, so the pruning loop clears the flag before File.Delete,
	// which refuses read-only files.
	File.SetAttributes(newzip, FileAttributes.ReadOnly);
	string[] backedUpFiles = 
	    Directory.GetFiles(backupDir, pageName + "*");
	Array.Sort(backedUpFiles);
	// Deletes from the front of the sorted names while more than ten remain: with 12 archives, i =
	// 0 and i = 1 are deleted and the loop stops at i = 2, since 12 - 2 = 10.
	for (int i = 0; (backedUpFiles.Length - i) > 10; i++) {
	    File.SetAttributes(backedUpFiles[i], FileAttributes.Normal);
	    File.Delete(backedUpFiles[i]);
	}
    }
    private void label1_Click(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Enter in the page name box opens that page, the same as the Go button.
    /// </summary>
    private void textBox1_KeyDown(object sender, KeyEventArgs e)
    {
	if (e.KeyCode == Keys.Enter) {
	    gotoPage(textBox1.Text);
	}
    }

    private void Go_Button_Click(object sender, System.EventArgs e)
    {
	gotoPage(textBox1.Text);
    }

    private void Begin_EditMode_Button_Click(object sender, System.EventArgs e)
    {
	enableEditingMode();
    }
    /// <summary>
    /// Opens the font dialog at the selection's font, or at a copy of the default when the
    /// selection holds several fonts and SelectionFont is null. Cancel leaves the text as it was.
    /// </summary>
    private void setFont()
    {

	if (richTextBox1.SelectionFont != null) {
	    fontDialog1.Font = richTextBox1.SelectionFont;
	}
	else {
	    fontDialog1.Font = new Font(myDefaultFont, myDefaultFont.Style);
	}
	if (fontDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
	    applyFontSetting(fontDialog1.Font);
	}
    }
    /// <summary>
    /// Any text change marks the page changed unless loadPage is filling the box, and refreshes the
    /// "(*)" in the title.
    /// </summary>
    private void richTextBox1_TextChanged(object sender, System.EventArgs e)
    {
	if (! isLoadingPage)
	    {pageChanged = true; }
	setWindowTitle(currentPageName);
    }

    private void button2_Click_1(object sender, System.EventArgs e)
    {

    }


    /// <summary>
    /// Each spin box change applies the new zoom at once and returns the focus to the page.
    /// </summary>
    private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
    {
	setZoomValue(getZoomValue());
    }
    private void setZoomValue(float val)
    {
	richTextBox1.ZoomFactor = val;
	richTextBox1.Focus();
    }
    /// <summary>
    /// The spin box holds a percentage, so 150 gives a ZoomFactor of 1.5.
    /// </summary>
    private float getZoomValue()
    {
	float val = (float)numericUpDown1.Value;
	val = (float)(val / 100.0);
	return val;
    }
    private void menuItemAutoHideAttachments_Click(object sender, System.EventArgs e)
    {
	
    }

    private void menuItem21_Click(object sender, System.EventArgs e)
    {
	
    }
    private void MenuSavePage_Click(object sender, System.EventArgs e)
    {
	savePage(currentPageName);
    }

    private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
    {
    }
    private void NonFatalError(string msg)
    {
	MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    /// <summary>
    /// Records the open page in the back history and loads the named one; asking for the page
    /// already open reloads it without a new history entry. The wait cursor shows during the load.
    /// </summary>
    public void gotoPage(string pagename)
    {
	if (pagename != currentPageName) {
	    myBacklog.Push(currentPageName);
	    BackButton.Enabled = true;
	}
	Cursor oldcursor = Cursor;
	Cursor = Cursors.WaitCursor;
	loadPage(pagename);
	Cursor = oldcursor;

    }
    /// <summary>
    /// Switches to edit mode: the box becomes writable, the name box, Go, Edit and Favorites are
    /// disabled or hidden, the edit toolbar and Format menu appear, and this page's attachment
    /// files lose their read-only flag. disableEditingMode reverses most of these steps.
    /// </summary>
    private void enableEditingMode()
    {
	this.SuspendLayout();
	MenuFormat.Visible = true;
	menuFavorites.Visible = false;
	richTextBox1.ReadOnly = false;
	ViewModePanel.Visible = false;
	textBox1.Enabled = false;
	Go_Button.Enabled = false;
	Begin_EditMode_Button.Enabled = false;
	EditToolBar.Visible = true;
	menuFontStyleBold.Enabled = true;
	MenuFontStyleItalic.Enabled = true;
	MenuJustificationCenter.Enabled = true;
	MenuJustificationLeft.Enabled = true;
	MenuJustificationRight.Enabled = true;
	statusBarPanel1.Text = "Currently editing " + currentPageName;
	statusBarPanel3.Text = "EDIT MODE";
	richTextBox1.Focus();
	foreach (Control ctrl in richTextBox1.Controls) {
	    ctrl.Enabled = true;
	}
	foreach (Control ctrl in richTextBox1.DataBindings) {
	    ctrl.Enabled = true;
	}
	richTextBox1.allowClick = false;
	setWindowTitle(currentPageName);
	string thedir = ATTACHMENTDIR + currentPageName;
	if( Directory.Exists(thedir) ) {
	    string[] files = Directory.GetFiles(thedir);
	    foreach (string attach in files) {
		File.SetAttributes(attach, FileAttributes.Normal);
	    }
	}
	


	ListView.BackColor = Color.WhiteSmoke;
	// Read by the spellcheck, drag and drop, context menu and closing handlers to tell which mode
	// is on.
	inEditMode = true;
	this.ResumeLayout(true);
	richTextBox1.Cursor = Cursors.IBeam;
    }
    /// <summary>
    /// Returns to view mode with a read-only box, working navigation and read-only attachment
    /// files. It does not save, so callers that keep an edit call savePage first.
    /// </summary>
    private void disableEditingMode()
    {
	this.SuspendLayout();
	MenuFormat.Visible = false;
	menuFavorites.Visible = true;
	richTextBox1.ReadOnly = true;
	ViewModePanel.Visible = true;
	textBox1.Enabled = true;
	Go_Button.Enabled = true;
	Begin_EditMode_Button.Enabled = true;
	EditToolBar.Visible = false;
	menuFontStyleBold.Enabled = false;
	MenuFontStyleItalic.Enabled = false;
	MenuJustificationCenter.Enabled = false;
	MenuJustificationLeft.Enabled = false;
	MenuJustificationRight.Enabled = false;
	statusBarPanel3.Text = "";
	richTextBox1.Focus();
	foreach (Control ctrl in richTextBox1.Controls) {
	    ctrl.Enabled = false;
	}
	foreach (Control ctrl in richTextBox1.DataBindings) {
	    ctrl.Enabled = false;
	}
	richTextBox1.allowClick = true;
	setWindowTitle(currentPageName);
	string thedir = ATTACHMENTDIR + currentPageName;
	if( Directory.Exists(thedir) ) {
	    string[] files = Directory.GetFiles(thedir);
	    foreach (string attach in files) {
		File.SetAttributes(attach, FileAttributes.ReadOnly);
	    }
	}
	ListView.BackColor = Color.LightGray;
	inEditMode = false;
	this.ResumeLayout();
    }
    /// <summary>
    /// Builds the title from the mode and change flag: editing a changed page "Notes" gives "Thufir
    /// - EDIT MODE -  Notes(*)", and viewing it gives "Thufir -  Notes".
    /// </summary>
    private void setWindowTitle(string pagename)
    {
	string dirty = "";
	if (!richTextBox1.ReadOnly) {
	    dirty = "EDIT MODE - ";
	}
	string editMarker = "";
	if (pageChanged) {
	    editMarker = "(*)";
	}
	this.Text = string.Format("Thufir - {0} {1}{2}", 
				  dirty, pagename, editMarker);
    }

 
    /// <summary>
    /// Brings the toolbar and menus in line with the caret or selection: bold, italic, alignment
    /// and bullet state, and whether Undo, Redo, Cut and Copy apply. When the selection mixes fonts
    /// SelectionFont is null and the bold and italic buttons keep their previous state.
    /// </summary>
    private void RichTextBox_SelectionChanged(object sender, EventArgs e)
    {
	this.SuspendLayout();
	ignoreButtonChanges = true;
	if (richTextBox1.SelectionFont != null) {

	    toolBarButtonBold.Pushed = richTextBox1.SelectionFont.Bold;
	    toolBarButtonItalic.Pushed = richTextBox1.SelectionFont.Italic;
	}
	showAlignment(richTextBox1.SelectionAlignment);
	toolBarButtonBullets.Pushed = richTextBox1.SelectionBullet;
	MenuUndo.Enabled = richTextBox1.CanUndo;
	MenuRedo.Enabled = richTextBox1.CanRedo;
	if (richTextBox1.SelectionLength > 0) {
	    MenuCut.Enabled = true;
	    MenuCopy.Enabled = true;
	}
	else {
	    MenuCut.Enabled = false;
	    MenuCopy.Enabled = false;
	}
	// Paste stays enabled whatever the clipboard holds; MenuPaste_Click ignores a failed paste.
	MenuPaste.Enabled = true;
	toolBarButtonCopy.Enabled = MenuCopy.Enabled;
	toolBarButtonCut.Enabled = MenuCut.Enabled;
	toolBarButtonPaste.Enabled = MenuPaste.Enabled;
	toolBarButtonUndo.Enabled = MenuUndo.Enabled;
	toolBarButtonRedo.Enabled = MenuRedo.Enabled;
	menuFontStyleBold.Checked = toolBarButtonBold.Pushed;
	MenuFontStyleItalic.Checked = toolBarButtonItalic.Pushed;
	ignoreButtonChanges = false;
	this.ResumeLayout();
    }
    /// <summary>
    /// Builds a font from the selection's family and size with the Bold bit set when the button is
    /// pushed, or flipped by XOR when it is not, and applies it through applyFontSetting. If the
    /// family lacks that style the constructor throws, the message is shown and the unchanged font
    /// is applied.
    /// </summary>
    private void BoldButtonPressed()
    {
	if (ignoreButtonChanges) {return;}
	Font theSelectionFont = richTextBox1.SelectionFont;
	if (theSelectionFont == null) {theSelectionFont = myDefaultFont;}
        FontStyle fs = theSelectionFont.Style;
	if (toolBarButtonBold.Pushed) { fs |= FontStyle.Bold;}
	else {fs ^= FontStyle.Bold;}
	Font newFont = theSelectionFont;
	try {
            newFont = new Font(theSelectionFont.FontFamily, theSelectionFont.Size, fs);
	} catch (Exception e) {
	    NonFatalError(e.Message);
	}
	applyFontSetting(newFont);
	richTextBox1.Focus();
	
    }
    /// <summary>
    /// Same steps as BoldButtonPressed, with the Italic bit and the italic button.
    /// </summary>
    private void ItalicButtonPressed()
    {
	if (ignoreButtonChanges) {return;}
	Font theSelectionFont = richTextBox1.SelectionFont;
	if (theSelectionFont == null) {theSelectionFont = myDefaultFont;}
        FontStyle fs = theSelectionFont.Style;
	if (toolBarButtonItalic.Pushed) { fs |= FontStyle.Italic;}
	else {fs ^= FontStyle.Italic;}
	Font newFont = theSelectionFont;
	try {
            newFont = new Font(theSelectionFont.FontFamily, theSelectionFont.Size, fs);
	} catch (Exception e) {
	    NonFatalError(e.Message);
	}
	applyFontSetting(newFont);
	richTextBox1.Focus();
	
    }
    /// <summary>
    /// With an empty selection past the first character and before the last, the font goes to the
    /// whole word under the caret. In "hello world" with the caret at 2, start moves to 0 and
    /// length to 5, so "hello" changes. A real selection, or a caret on a non-letter, gets the font
    /// as it stands.
    /// </summary>
    private void applyFontSetting(Font newF)
    {
	int initialStart = richTextBox1.SelectionStart;
        int initialLength = richTextBox1.SelectionLength;
	if (initialLength == 0 && initialStart > 0 && initialStart < richTextBox1.TextLength - 1) {
	    int start = initialStart;
	    int length = initialStart;
	    // When the caret is on a letter or digit, start moves left to the word's first character
	    // and length moves right to the index just past the word, so length - start is the word's
	    // length.
	    if (Char.IsLetterOrDigit(richTextBox1.Text[initialStart])) {
		while (start > 0 && Char.IsLetterOrDigit(richTextBox1.Text[start - 1])) {start--;}
		while (length < richTextBox1.TextLength && Char.IsLetterOrDigit(richTextBox1.Text[length])) {length++;}
	    }
	    if (start != length) {
		richTextBox1.SelectionStart = start;
		richTextBox1.SelectionLength = length - start;
	    }
	}
	// Putting back the starting values leaves the user's caret or selection where it was.
	richTextBox1.SelectionFont = newF;
	richTextBox1.SelectionStart = initialStart;
	richTextBox1.SelectionLength = initialLength;

    }
    /// <summary>
    /// Shows one alignment on the justification button, taking its image by index from the
    /// toolbar's image list and its text from the matching popup item, and checks the matching
    /// Format item. The three checks are cleared first, so any other value leaves none checked and
    /// the button as it was.
    /// </summary>
    private void showAlignment(System.Windows.Forms.HorizontalAlignment where)
    {
	MenuJustificationLeft.Checked = false;
	MenuJustificationCenter.Checked = false;
	MenuJustificationRight.Checked = false;
	if ( where == HorizontalAlignment.Left) 
	{
	    toolBarButtonJustification.ImageIndex = 11;
	    toolBarButtonJustification.Text = justmenu_left.Text;
	    MenuJustificationLeft.Checked = true;

	}
	if ( where == HorizontalAlignment.Center)
	{
	    toolBarButtonJustification.ImageIndex = 12;
	    toolBarButtonJustification.Text = justmenu_centered.Text;
	    MenuJustificationCenter.Checked = true;

	}
	if ( where == HorizontalAlignment.Right)
	{
	    toolBarButtonJustification.ImageIndex = 13;
	    toolBarButtonJustification.Text = justmenu_right.Text;
	    MenuJustificationRight.Checked = true;

	}
}
/// <summary>
/// Applies the bullet button's pushed state to the selected paragraphs, with the flag raised so
/// flag-checking handlers reached meanwhile return early.
/// </summary>
private void BulletButtonPressed() 
    {
	if (ignoreButtonChanges) {return;}
	ignoreButtonChanges = true;
	richTextBox1.SelectionBullet = toolBarButtonBullets.Pushed;
	ignoreButtonChanges = false;
    }

    /// <summary>
    /// Each justification item updates the button and menu checks first, then aligns the selected
    /// paragraphs.
    /// </summary>
    private void justmenu_left_Click(object sender, System.EventArgs e)
    {
	showAlignment(HorizontalAlignment.Left);
	richTextBox1.SelectionAlignment = HorizontalAlignment.Left;

    }

    private void justmenu_centered_Click(object sender, System.EventArgs e)
    {
	    showAlignment(HorizontalAlignment.Center);
	richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
    }

    private void justmenu_right_Click(object sender, System.EventArgs e)
    {
	showAlignment(HorizontalAlignment.Right);
	richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
    }

    /// <summary>
    /// Finds the clicked button by comparing its Text with a toolbar button or menu item text, so
    /// both texts must stay equal; Paste is matched by the literal "Paste". The tests are separate
    /// ifs, so a text matching two entries runs both actions.
    /// </summary>
    private void EditToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
	// Under Mono a click leaves the toolbar as the active control, and Cut, Copy and Paste act on
	// the active control, so the page box gets the focus back first.
	richTextBox1.Focus();
	if (e.Button.Text == toolBarButtonSetFont.Text) {
	    setFont();
	}
	if (e.Button.Text == toolBarButtonBold.Text) {
	    BoldButtonPressed();
	}
	if (e.Button.Text == toolBarButtonItalic.Text) {
	    ItalicButtonPressed();
	}
	if (e.Button.Text == toolBarButtonBullets.Text) 
	    { BulletButtonPressed(); }
	if (e.Button.Text == MenuRedo.Text)
	    { MenuRedo_Click(null, null); }
	if (e.Button.Text == MenuUndo.Text)
	    { MenuUndo_Click(null, null); }
	if (e.Button.Text == MenuCut.Text)
	    { MenuCut_Click(null, null); }
	if (e.Button.Text == MenuCopy.Text)
	    { MenuCopy_Click(null, null); }
	if (e.Button.Text == "Paste")
	    { MenuPaste_Click(null, null); }

	if (e.Button.Text == menuItemSpellcheck.Text) 
	    { 
		// The spellcheck menu item stays disabled while the check runs.
		menuItemSpellcheck.Enabled = false;
		menuItemSpellcheck_Click(null, null);
		menuItemSpellcheck.Enabled = true;
	    }
	// Save keeps the edit: the page is written and backed up, then the window returns to view
	// mode.
	if (e.Button.Text == toolBarButtonSave.Text) {
	    savePage(currentPageName);
	    disableEditingMode();
	}
	// Discard asks only when there are changes; on Yes the page is read again from disk, which
	// drops the edits and their undo history.
	if (e.Button.Text == toolBarButtonDiscard.Text) {
	    bool ok=true;
	    if (pageChanged) {
		if (MessageBox.Show("Ok to discard changes made to " + 
				    currentPageName + "?", "Warning", 
				    MessageBoxButtons.YesNo, 
				    MessageBoxIcon.Question) 
		    == DialogResult.No) {
		    ok = false;
		}
	    }
	    if (ok) {
		disableEditingMode();
		loadPage(currentPageName);
	    }
	}
	richTextBox1.Focus();
    }

    private void FindButton_Click(object sender, System.EventArgs e)
    {
	MenuFindInPage_Click(sender, e);
	richTextBox1.Focus();
    }

    /// <summary>
    /// Steps back: the current page goes onto the forward stack, the top of the back stack is
    /// loaded, and each tooltip names the page its button would open next. Back is disabled once
    /// its stack is empty.
    /// </summary>
    private void BackButton_Click(object sender, EventArgs e)
    {
	if (myBacklog.Count > 0) {
	    myFrontlog.Push(currentPageName);
	    ForwardButton.Enabled = true;
	    toolTip1.SetToolTip(ForwardButton, "Goto " + currentPageName);
	    loadPage((string)myBacklog.Pop());
	}
	if (myBacklog.Count > 0) {
	    toolTip1.SetToolTip(BackButton, "Goto " + myBacklog.Peek());
	}
	else {
	    BackButton.Enabled = false;
	}
    }

    /// <summary>
    /// Mirror of BackButton_Click with the two stacks swapped.
    /// </summary>
    private void ForwardButton_Click(object sender, System.EventArgs e)
    {
	if (myFrontlog.Count > 0) {
	    myBacklog.Push(currentPageName);
	    BackButton.Enabled = true;
	    toolTip1.SetToolTip(BackButton, "Goto " + currentPageName);
	    loadPage((string)myFrontlog.Pop());
	}
	if (myFrontlog.Count > 0) {
	    toolTip1.SetToolTip(ForwardButton, "Goto " + myFrontlog.Peek());
	}
	else {
	    ForwardButton.Enabled = false;
	}
    }
    /// <summary>
    /// Acts on whichever control has focus, so it also works in the page name box. A non-text
    /// active control makes the cast throw, and the catch turns the command into nothing.
    /// </summary>
    private void MenuCut_Click(object sender, System.EventArgs e)
    {
	try {
	    System.Windows.Forms.TextBoxBase theControl = 
		(System.Windows.Forms.TextBoxBase) this.ActiveControl;
	    if (theControl.SelectionLength > 0) 
		{ theControl.Cut(); }
	} catch {}
    }

    /// <summary>
    /// Same rule as MenuCut_Click; with no selection nothing is copied.
    /// </summary>
    private void MenuCopy_Click(object sender, System.EventArgs e)
    {
	try {
	    System.Windows.Forms.TextBoxBase theControl = 
		(System.Windows.Forms.TextBoxBase) this.ActiveControl;
	    if (theControl.SelectionLength > 0) 
		{ theControl.Copy(); }
	} catch {}
    }

    /// <summary>
    /// Pastes into the focused text box; a failed cast or paste is ignored.
    /// </summary>
    private void MenuPaste_Click(object sender, System.EventArgs e)
    {
	try {
	    System.Windows.Forms.TextBoxBase theControl = 
		(System.Windows.Forms.TextBoxBase) this.ActiveControl;
	    theControl.Paste();
	} catch {}
    }

    /// <summary>
    /// Undo and Redo always act on the page box, not on the focused control.
    /// </summary>
    private void MenuUndo_Click(object sender, System.EventArgs e)
    {
	if (richTextBox1.CanUndo)
	    { richTextBox1.Undo(); }
    }

    private void MenuRedo_Click(object sender, System.EventArgs e)
    {
	if (richTextBox1.CanRedo) 
	    { richTextBox1.Redo(); }
    }

    /// <summary>
    /// Shown modally and reused, so the window waits until the find form is closed.
    /// </summary>
    private void MenuFindInPage_Click(object sender, System.EventArgs e)
    {
	myFindInPageForm.ShowDialog(this);
    }

    /// <summary>
    /// Flips the bold button under the flag, then lowers the flag before calling BoldButtonPressed,
    /// which would otherwise return at once; that method reads the new pushed state.
    /// </summary>
    private void menuFontStyleBold_Click(object sender, System.EventArgs e)
    {
	ignoreButtonChanges = true;
	toolBarButtonBold.Pushed = ! toolBarButtonBold.Pushed;
	ignoreButtonChanges = false;
	BoldButtonPressed();
	richTextBox1.Focus();
    }

    private void MenuFontStyleItalic_Click(object sender, System.EventArgs e)
    {
	ignoreButtonChanges = true;
	toolBarButtonItalic.Pushed = ! toolBarButtonItalic.Pushed;
	ignoreButtonChanges = false;
	ItalicButtonPressed();
	richTextBox1.Focus();
    }
    protected override void OnDragEnter(DragEventArgs e)
    {
    }
       
    /// <summary>
    /// A click on any status panel whose text is not "No attachment" opens the collapsed list to 60
    /// pixels; the next load collapses it again.
    /// </summary>
    private void statusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
    {
	if ((AttachmentIcon != null) && 
	   (e.StatusBarPanel.Text != "No attachment")) {
		ListView.Visible = true;
		System.Drawing.Rectangle r = ListView.Bounds;
		r.Height = 60;
		ListView.Bounds = r;
	    
	}
    }

    private void PrintButton_Click(object sender, System.EventArgs e)
    {
	printDocument(currentPageName);
    }
    private void spellcheck()
    {
	Spellchecker.doSpellChecking(richTextBox1);
    }
    private void thesaurus()
    {
	ThesaurusForm.doThesaurus(richTextBox1);
    }

    /// <summary>
    /// Prints the saved file, not unsaved edits, through Word: it is opened read-only and visible,
    /// PrintOut gets false as its first argument, and the document is closed without saving. An
    /// error at any step, including Open, reaches the Print error message after the finally block
    /// closes what was opened.
    /// </summary>
    private void printDocument(string pageName) 
    {
	if (wordConnector == null) {
	    this.wordConnector = new WordConnector();
	}
	object oFalse = false;
	object oMissing = Type.Missing;
	Word.Application wordApp = this.wordConnector.wordApplication;
	try {
	    object fileNameRTF = BASEDIR + pageName + ".rtf";
	    object readOnly = true;
	    object isVisible = true;
	    Word.Document doc = null;
		try {
		    doc = wordConnector.wordApplication.Documents.Open(ref fileNameRTF, ref  oMissing, ref readOnly, 
			       ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,  ref oMissing, ref oMissing, 
			       ref oMissing, ref isVisible);
		    doc.Activate();
		    doc.Application.PrintOut(ref oFalse, ref  oMissing, ref oMissing, ref oMissing, ref oMissing, ref  oMissing, 
				      ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, 
				      ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, 
				      ref oMissing);

		}
	    catch {
		throw;
	    }
	    finally {
		// doc is still null if Open throws, and then there is nothing to close.
		if (doc != null) doc.Close (ref oFalse, ref oMissing, ref oMissing);

	    }
	}
	catch (Exception e)
	{
	    MessageBox.Show(e.Message, "Print error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
    }
    /// <summary>
    /// The first selected item's text is a file name inside this page's attachment folder.
    /// </summary>
    private void attachmentList_Item_Activated(object sender, System.EventArgs e)
    {
	string location = ListView.SelectedItems[0].Text;
	try {
	    string path = ATTACHMENTDIR + currentPageName + "/" + location;
	    // Mono does not open a document itself on Unix, so xdg-open opens it there.
	    if (Environment.OSVersion.Platform == PlatformID.Unix)
		System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\"");
	    else
		System.Diagnostics.Process.Start(path);
	}
	catch (Exception exc) {
	    MessageBox.Show(exc.Message, "Could not execute file");
	}
    }
    private void attachmentList_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
    {
	// The status text is saved on enter only, not on the drag-overs that call this, and restored
	// on leave or drop.
	if (statustextbeforedrag == null) statustextbeforedrag = statusBarPanel1.Text;
	// Outside edit mode a drop is refused and the status text says why.
	if (! inEditMode) {
	    e.Effect = DragDropEffects.None;
	    statusBarPanel1.Text = "You can only attach files while in edit mode!";
	}
	else {
	if (e.Data.GetDataPresent(DataFormats.FileDrop))   { 
	    statusBarPanel1.Text = "Drop the file here to attach it with this page";
	    e.Effect = DragDropEffects.Link;
	    // Link is the default and means the file is moved on drop; with bit 8 of KeyState set the
	    // effect becomes Copy.
	    if ( (e.KeyState & (8)) > 0) {		
		e.Effect = DragDropEffects.Copy;
	    }
	}
	} 
    }
    /// <summary>
    /// Attaches dropped files to the current page: the folder is created if needed, each file is
    /// copied over any same-named attachment or moved, as chosen during the drag, and the list is
    /// rebuilt. The status text is restored through DragLeave in every case.
    /// </summary>
    private void attachmentList_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
    {
	if (e.Data.GetDataPresent(DataFormats.FileDrop))   { 
	    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
	    string thedir = ATTACHMENTDIR + currentPageName + "/";
	    Directory.CreateDirectory(thedir);
	    if (files.Length == 0) {
		MessageBox.Show("No files dropped!?");
	    }
	    foreach (string file in files) {
		FileInfo fileinfo = new System.IO.FileInfo(file);
		string newfilename = thedir + fileinfo.Name;
		if (e.Effect == DragDropEffects.Copy) {
		    File.Copy(file, newfilename, true);
		}
		else if (e.Effect == DragDropEffects.Link) {
		    // File.Move fails if an attachment with the same name already exists, while Copy
		    // overwrites it. The failure is shown and the other files are still attached.
		    try {
			File.Move(file, newfilename);
		    } catch (IOException exc) {
			MessageBox.Show(exc.Message, "Could not attach file");
		    }
		}
		else {
		    MessageBox.Show("Cannot determine if " +
				    "the file should be copied or moved.");
		}
	    }
	    checkForAttachments(currentPageName);
	}
	attachmentList_DragLeave(sender, e);
    }
    /// <summary>
    /// Reruns the enter logic on every move, so the effect follows key changes during the drag.
    /// </summary>
    private void attachmentList_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e) {
	attachmentList_DragEnter(sender, e);
    }
    private void attachmentList_DragLeave(System.Object sender, System.EventArgs e)
    {
	statusBarPanel1.Text = statustextbeforedrag; 
	statustextbeforedrag = null;
    }
    /// <summary>
    /// Asks only when an edited page has unsaved changes, with No as the default; No cancels the
    /// close and stores nothing. Otherwise position, size and zoom are stored as strings for the
    /// constructor to parse next time.
    /// </summary>
    private void MainWindow_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
    {
	if (pageChanged && inEditMode) {
	    DialogResult res = 
	    MessageBox.Show("You have made changes to the current page.\r\n" +
		"Do you really want to close Thufir (and loose all changes)?",
		"Unsaved changes", 
			MessageBoxButtons.YesNo,
			MessageBoxIcon.Warning,
			System.Windows.Forms.MessageBoxDefaultButton.Button2);
		if (res == System.Windows.Forms.DialogResult.No) 
		{e.Cancel = true; return;}
	}
	mySettings["WindowTopX"] = "" + Location.X;
	mySettings["WindowTopY"] = "" + Location.Y;
	mySettings["WindowHeight"] = "" + Size.Height;
	mySettings["WindowWidth"] = "" + Size.Width;
	mySettings["WindowZoom"] = "" + numericUpDown1.Value;

    }

    /// <summary>
    /// Selects the page name box's text so a new name can be typed at once.
    /// </summary>
    private void menuItem11_Click(object sender, EventArgs e)
    {
	textBox1.SelectAll();
	textBox1.Focus();
    }

    private void HomeButton_Click(object sender, EventArgs e)
    {
	gotoPage(FRONTPAGE);
    }

    private void MenuSelectAll_Click(object sender, EventArgs e)
    {
	richTextBox1.SelectAll();
	richTextBox1.Focus();
    }

    private void MenuBulleted_Click(object sender, EventArgs e)
    {
	ignoreButtonChanges = true;
	toolBarButtonBullets.Pushed = ! toolBarButtonBullets.Pushed;
	ignoreButtonChanges = false;
	BulletButtonPressed();
	richTextBox1.Focus();
    }

    /// <summary>
    /// Runs only in edit mode; the status text is saved and put back around the check.
    /// </summary>
    private void menuItemSpellcheck_Click(object sender, EventArgs e)
    {
	if (! inEditMode)  {return ; }
	string oldstatustext = statusBarPanel1.Text;
	statusBarPanel1.Text = "Spellchecking...";
	spellcheck();
	statusBarPanel1.Text = oldstatustext;
    }

    /// <summary>
    /// Selects the zoom value so it can be typed over.
    /// </summary>
    private void menuItem19_Click(object sender, EventArgs e)
    {
	numericUpDown1.Select(0, numericUpDown1.Text.Length);
	numericUpDown1.Focus();
    }

    private void menuItemAutoHideAttachments_Click_1(object sender, EventArgs e)
    {
	menuItemAutoHideAttachments.Checked = ! 
	    menuItemAutoHideAttachments.Checked;
    }

    private void menuItemAbout_Click(object sender, EventArgs e)
    {
	AboutForm aboutform = new AboutForm();
	aboutform.Show();
    }
    /// <summary>
    /// One Favorites menu item per stored name; clicking it opens the page named by the item's
    /// text.
    /// </summary>
    private void prepareFavorites()
    {
	foreach (string favorite in mySettings.GetValues("favorites")) {
	    menuFavorites.MenuItems.Add(favorite, 
		    new EventHandler(this.gotoFavorite_Click));
	}
    }
    /// <summary>
    /// Adds the open page to the stored favorites and the menu unless an exact, case-sensitive
    /// match is already stored, in which case an error is shown.
    /// </summary>
    private void addFavorite(object sender, EventArgs e)
    {
	bool newfav = true;
	foreach (string favorite in mySettings.GetValues("favorites")) {
	    if (favorite == this.currentPageName) {
		newfav = false;
	    }
	}
	if (newfav) {
	    mySettings.Add("favorites", currentPageName);
	    menuFavorites.MenuItems.Add(currentPageName, 
		    new EventHandler(this.gotoFavorite_Click));
	}
	else {
	    MessageBox.Show("This page already exists as a favorite", "No can do",
		    MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

    }
    private void gotoFavorite_Click(object sender, EventArgs e)
    {
	gotoPage(((MenuItem)sender).Text);
    }

    private void menuItemThesaurus_Click(object sender, EventArgs e)
    {
	thesaurus();	
    }

    /// <summary>
    /// In view mode only Copy can be enabled, and only with a selection. In edit mode Cut and Copy
    /// both need a selection.
    /// </summary>
    private void MainEditContextMenu_Popup(object sender, EventArgs e)
    {
	if (! inEditMode) {
	    ContextCut.Enabled = false;
	    ContextPaste.Enabled = false;
	    ContextPasteAsRawText.Enabled = false;
	    if (richTextBox1.SelectedText.Length == 0) {
		ContextCopy.Enabled = false;
	    }
	    else {
		ContextCopy.Enabled = true;
	    }
	    
	}
	else {
	    ContextCut.Enabled = richTextBox1.SelectedText.Length > 0;
	    ContextCopy.Enabled = ContextCut.Enabled;

	    // Paste is enabled if the rich text box can accept any format on the clipboard. Each item
	    // is set from the current state every time the menu opens.
	    // Under Mono an empty clipboard gives no data object at all.
	    ContextPaste.Enabled = false;
	    IDataObject clipboard = Clipboard.GetDataObject();
	    if (clipboard != null)
	    foreach (string format in clipboard.GetFormats(true)) {
		if (richTextBox1.CanPaste(DataFormats.GetFormat(format))) {
		    ContextPaste.Enabled = true;
		}
	    }
	    ContextPasteAsRawText.Enabled = richTextBox1.CanPaste(DataFormats.GetFormat(DataFormats.Text));
	}
	// The menu bar's Paste As item follows the context menu's raw-text item, so it is off in view
	// mode.
	menuItemPasteAs.Enabled = ContextPasteAsRawText.Enabled;
    }

    /// <summary>
    /// Pastes only the clipboard's plain text, without formatting, when the box can accept text.
    /// </summary>
    private void MenuPasteAsText_Click(object sender, EventArgs e)
    {
	    if (richTextBox1.CanPaste(
		DataFormats.GetFormat(DataFormats.Text)))
	    { richTextBox1.Paste(
		DataFormats.GetFormat(DataFormats.Text)); }
    }


}
}
