/*
 * Searches one BTORichTextBox given at construction and can replace what it finds. lastFindResult
 * holds the search position between clicks. It is reset to 0 when the search text changes or Close
 * is clicked, and each Find Next hands it to FindMyText, which selects the match. Replace first
 * shows the replace fields, then swaps the selected match and finds the next one. Replace All
 * scans forward from the top.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Thufir
{
	/// <summary>
	/// Summary description for FindInPageForm.
	/// </summary>
	public class FindInPageForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.CheckBox MatchCaseCheckbox;
		private System.Windows.Forms.CheckBox MatchWholeWordCheckbox;
		private System.Windows.Forms.Button FindNextButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Where the next search starts; it never stays at -1 because FindNextButton_Click adds one
		/// after every search.
		/// </summary>
		int lastFindResult = 0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioButtonUp;
		private System.Windows.Forms.RadioButton radioButtonDown;
		private System.Windows.Forms.Button buttonReplace;
		private System.Windows.Forms.Label labelReplace;
		private System.Windows.Forms.TextBox textBoxReplace;
		private System.Windows.Forms.Button buttonReplaceAll;

		BTORichTextBox myTextbox = null;

		public FindInPageForm( BTORichTextBox box )
		{
			InitializeComponent();
			myTextbox = box;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.MatchCaseCheckbox = new System.Windows.Forms.CheckBox();
			this.MatchWholeWordCheckbox = new System.Windows.Forms.CheckBox();
			this.FindNextButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonUp = new System.Windows.Forms.RadioButton();
			this.radioButtonDown = new System.Windows.Forms.RadioButton();
			this.buttonReplace = new System.Windows.Forms.Button();
			this.labelReplace = new System.Windows.Forms.Label();
			this.textBoxReplace = new System.Windows.Forms.TextBox();
			this.buttonReplaceAll = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find this:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.HideSelection = false;
			this.textBox1.Location = new System.Drawing.Point(80, 8);
			this.textBox1.MaxLength = 100;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(248, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// MatchCaseCheckbox
			// 
			this.MatchCaseCheckbox.Enabled = false;
			this.MatchCaseCheckbox.Location = new System.Drawing.Point(8, 80);
			this.MatchCaseCheckbox.Name = "MatchCaseCheckbox";
			this.MatchCaseCheckbox.Size = new System.Drawing.Size(128, 24);
			this.MatchCaseCheckbox.TabIndex = 2;
			this.MatchCaseCheckbox.Text = "Match case";
			// 
			// MatchWholeWordCheckbox
			// 
			this.MatchWholeWordCheckbox.Enabled = false;
			this.MatchWholeWordCheckbox.Location = new System.Drawing.Point(8, 104);
			this.MatchWholeWordCheckbox.Name = "MatchWholeWordCheckbox";
			this.MatchWholeWordCheckbox.Size = new System.Drawing.Size(128, 24);
			this.MatchWholeWordCheckbox.TabIndex = 3;
			this.MatchWholeWordCheckbox.Text = "Match whole word";
			// 
			// FindNextButton
			// 
			this.FindNextButton.Location = new System.Drawing.Point(344, 8);
			this.FindNextButton.Name = "FindNextButton";
			this.FindNextButton.TabIndex = 0;
			this.FindNextButton.Text = "Find Next";
			this.FindNextButton.Click += new System.EventHandler(this.FindNextButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(344, 104);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.TabIndex = 6;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioButtonDown,
																					this.radioButtonUp});
			this.groupBox1.Location = new System.Drawing.Point(200, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(128, 48);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Search order";
			// 
			// radioButtonUp
			// 
			this.radioButtonUp.Location = new System.Drawing.Point(8, 16);
			this.radioButtonUp.Name = "radioButtonUp";
			this.radioButtonUp.Size = new System.Drawing.Size(40, 24);
			this.radioButtonUp.TabIndex = 0;
			this.radioButtonUp.Text = "Up";
			// 
			// radioButtonDown
			// 
			this.radioButtonDown.Checked = true;
			this.radioButtonDown.Location = new System.Drawing.Point(64, 16);
			this.radioButtonDown.Name = "radioButtonDown";
			this.radioButtonDown.Size = new System.Drawing.Size(56, 24);
			this.radioButtonDown.TabIndex = 1;
			this.radioButtonDown.TabStop = true;
			this.radioButtonDown.Text = "Down";
			// 
			// buttonReplace
			// 
			this.buttonReplace.Location = new System.Drawing.Point(344, 40);
			this.buttonReplace.Name = "buttonReplace";
			this.buttonReplace.TabIndex = 9;
			this.buttonReplace.Text = "Replace...";
			this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
			// 
			// labelReplace
			// 
			this.labelReplace.Enabled = false;
			this.labelReplace.Location = new System.Drawing.Point(8, 40);
			this.labelReplace.Name = "labelReplace";
			this.labelReplace.Size = new System.Drawing.Size(72, 16);
			this.labelReplace.TabIndex = 0;
			this.labelReplace.Text = "Replace with:";
			this.labelReplace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxReplace
			// 
			this.textBoxReplace.Enabled = false;
			this.textBoxReplace.Location = new System.Drawing.Point(80, 40);
			this.textBoxReplace.MaxLength = 100;
			this.textBoxReplace.Name = "textBoxReplace";
			this.textBoxReplace.Size = new System.Drawing.Size(248, 20);
			this.textBoxReplace.TabIndex = 1;
			this.textBoxReplace.Text = "";
			// 
			// buttonReplaceAll
			// 
			this.buttonReplaceAll.Enabled = false;
			this.buttonReplaceAll.Location = new System.Drawing.Point(344, 72);
			this.buttonReplaceAll.Name = "buttonReplaceAll";
			this.buttonReplaceAll.TabIndex = 3;
			this.buttonReplaceAll.Text = "Replace All";
			this.buttonReplaceAll.Click += new System.EventHandler(this.buttonReplaceAll_Click);
			// 
			// FindInPageForm
			// 
			this.AcceptButton = this.FindNextButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(424, 135);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBoxReplace,
																		  this.buttonReplace,
																		  this.groupBox1,
																		  this.CloseButton,
																		  this.FindNextButton,
																		  this.MatchWholeWordCheckbox,
																		  this.MatchCaseCheckbox,
																		  this.textBox1,
																		  this.label1,
																		  this.labelReplace,
																		  this.buttonReplaceAll});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindInPageForm";
			this.ShowInTaskbar = false;
			this.Text = "Find";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FindInPageForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the flags from the dialog; Up adds Reverse, which FindMyText treats as searching
		/// before the start index.
		/// </summary>
		private RichTextBoxFinds findOptions()
		{
			RichTextBoxFinds options = System.Windows.Forms.RichTextBoxFinds.None;
			if (this.MatchCaseCheckbox.Checked == true)
			{
				options |= System.Windows.Forms.RichTextBoxFinds.MatchCase;
			}
			if (this.MatchWholeWordCheckbox.Checked == true)
			{
				options |= System.Windows.Forms.RichTextBoxFinds.WholeWord;
			}
			if (this.radioButtonUp.Checked == true)
			{
				options |= System.Windows.Forms.RichTextBoxFinds.Reverse;
			}
			return options;
		}

		private void FindNextButton_Click(object sender, System.EventArgs e)
		{
			lastFindResult = this.myTextbox.FindMyText(this.textBox1.Text, 
				lastFindResult, findOptions());
			if (lastFindResult == -1)
			{
				MessageBox.Show("The specified string was not found", "No results", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			// Next search starts one past this match: a match at 42 gives 43; a miss turns -1 into
			// 0, restarting at the top, or at the bottom when searching up.
			lastFindResult++;
		}

		/// <summary>
		/// Any change restarts the search at 0, and Find Next is enabled only when there is text to
		/// look for.
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			this.lastFindResult = 0;
			if (this.textBox1.Text.Length > 0)
			{
				this.FindNextButton.Enabled = true;
			}
			else
			{
				this.FindNextButton.Enabled = false;
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			this.lastFindResult = 0;
		}

		private void FindInPageForm_Load(object sender, System.EventArgs e)
		{
			this.ActiveControl = this.textBox1;
			this.textBox1.SelectAll();
			replaceMode = false;
			// Called with nulls to set Find Next's enabled state for text already in the box.
			textBox1_TextChanged(null, null);
		}

		/// <summary>
		/// The mode is the enabled state of the replace label, field and Replace All button, which
		/// the setter flips together, so they must start in the same state, as the designer sets
		/// them.
		/// </summary>
		private bool replaceMode
		{
			get { return labelReplace.Enabled; }
			set 
			{ 
				if (value == buttonReplaceAll.Enabled) return;
				if (value == true)
				{
					buttonReplace.Text = "Replace";
				}
				else
				{
					buttonReplace.Text = "Replace...";
				}
				labelReplace.Enabled = !labelReplace.Enabled;
				textBoxReplace.Enabled = !textBoxReplace.Enabled;
				buttonReplaceAll.Enabled = !buttonReplaceAll.Enabled;
			}
		}

		private void buttonReplace_Click(object sender, System.EventArgs e)
		{
			// The first click only shows the replace fields; later clicks replace.
			if (replaceMode == false)
			{
				replaceMode = true;
			}
			else if (!myTextbox.ReadOnly)
			{
				// The current match is the box's selection, when it holds the search text.
				if (string.Compare(myTextbox.SelectedText, textBox1.Text, !MatchCaseCheckbox.Checked) == 0)
				{
					myTextbox.SelectedText = textBoxReplace.Text;
					// Find Next then searches from this caret position.
					lastFindResult = myTextbox.SelectionStart;
				}
				FindNextButton_Click(sender, e);
			}
		}

		private void buttonReplaceAll_Click(object sender, System.EventArgs e)
		{
			if (myTextbox.ReadOnly) return;
			// Reverse is dropped, so the scan runs top to bottom whatever the Up choice.
			RichTextBoxFinds options = findOptions() & ~RichTextBoxFinds.Reverse;
			int match = myTextbox.FindMyText(textBox1.Text, 0, options);
			while (match >= 0)
			{
				// Find selects the match, and the search goes on after its replacement.
				myTextbox.SelectedText = textBoxReplace.Text;
				// Skipping the inserted text stops a replacement that contains the search text
				// from being matched again; replacing "a" with "aa" at 3 resumes at 5.
				match = myTextbox.FindMyText(textBox1.Text, match + textBoxReplace.Text.Length, options);
			}
		}
	}
}
