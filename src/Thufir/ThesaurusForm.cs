/*
 * Looks up synonyms of a word in a rich text box through Word's thesaurus and lets the user swap
 * the word for one of them in a modal dialog. doThesaurus works out the word and where it starts,
 * asks Word for its SynonymInfo, and opens the form only when something was found. The form keeps
 * the box, that SynonymInfo and the word's start and length. Choosing a meaning refills the
 * synonym list, and Replace or a double-click on a synonym selects the remembered span and writes
 * the synonym over it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;

namespace Thufir
{
	/// <summary>
	/// Dialog that lists Word's meanings and synonyms of a word in the box and puts the chosen
	/// synonym in the word's place.
	/// </summary>
	public class ThesaurusForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listBoxMeanings;
		private System.Windows.Forms.ListBox listBoxSynonyms;
		private System.Windows.Forms.Button buttonReplace;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;
		private RichTextBox mySourceTextBox;
		private Word.SynonymInfo mySynonyms;
		private int myWordStart;
		private int myWordLength;

		public ThesaurusForm( RichTextBox where, Word.SynonymInfo synonyms, int wordStart, string word )
		{
			mySourceTextBox = where;
			mySynonyms = synonyms;
			myWordStart = wordStart;
			myWordLength = word.Length;
			InitializeComponent();
			Text = "Thesaurus: " + word;
			// The lists show in view mode too, but only an editable box takes a synonym.
			buttonReplace.Enabled = !where.ReadOnly;
			foreach ( string meaning in (Array) synonyms.MeaningList )
			{
				listBoxMeanings.Items.Add( meaning );
			}
			listBoxMeanings.SelectedIndex = 0;
		}

		/// <summary>
		/// Looks up the selected word, or the word at the caret when nothing is selected.
		/// </summary>
		public static void doThesaurus( RichTextBox where )
		{
			string word = where.SelectedText;
			int start = where.SelectionStart;
			if ( word.Length == 0 )
			{
				string text = where.Text;
				word = StringUtil.getWord( ref text, start );
				// The same scan as getWord's, to find where its word begins.
				while ( word.Length > 0 && start >= 0 && !Char.IsWhiteSpace( text[start] ) ) start--;
				start++;
			}
			// Punctuation around the word is not part of it.
			Match letters = Regex.Match( word, @"\w[\w'-]*" );
			object language = Type.Missing;
			Word.SynonymInfo synonyms = null;
			if ( letters.Success )
			{
				synonyms = new WordConnector().wordApplication.get_SynonymInfo( letters.Value, ref language );
			}
			if ( synonyms == null || !synonyms.Found )
			{
				MessageBox.Show( "No synonyms were found for \"" + word.Trim() + "\".", "Thesaurus",
					MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;
			}
			// letters.Index skips leading punctuation: for "(cat)" starting at 10, Index is 1, so
			// the span replaced starts at 11 and is 3 characters long.
			ThesaurusForm thesaurus = new ThesaurusForm( where, synonyms, start + letters.Index, letters.Value );
			thesaurus.ShowDialog();
			thesaurus.Dispose();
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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.listBoxMeanings = new System.Windows.Forms.ListBox();
			this.listBoxSynonyms = new System.Windows.Forms.ListBox();
			this.buttonReplace = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Meanings:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(176, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Synonyms:";
			// 
			// listBoxMeanings
			// 
			this.listBoxMeanings.Location = new System.Drawing.Point(8, 24);
			this.listBoxMeanings.Name = "listBoxMeanings";
			this.listBoxMeanings.Size = new System.Drawing.Size(160, 160);
			this.listBoxMeanings.TabIndex = 1;
			this.listBoxMeanings.SelectedIndexChanged += new System.EventHandler(this.listBoxMeanings_SelectedIndexChanged);
			// 
			// listBoxSynonyms
			// 
			this.listBoxSynonyms.Location = new System.Drawing.Point(176, 24);
			this.listBoxSynonyms.Name = "listBoxSynonyms";
			this.listBoxSynonyms.Size = new System.Drawing.Size(160, 160);
			this.listBoxSynonyms.TabIndex = 3;
			this.listBoxSynonyms.DoubleClick += new System.EventHandler(this.buttonReplace_Click);
			// 
			// buttonReplace
			// 
			this.buttonReplace.Location = new System.Drawing.Point(352, 24);
			this.buttonReplace.Name = "buttonReplace";
			this.buttonReplace.Size = new System.Drawing.Size(88, 23);
			this.buttonReplace.TabIndex = 4;
			this.buttonReplace.Text = "&Replace";
			this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(352, 56);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// ThesaurusForm
			// 
			this.AcceptButton = this.buttonReplace;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(448, 192);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonReplace,
																		  this.listBoxSynonyms,
																		  this.listBoxMeanings,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ThesaurusForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion

		private void listBoxMeanings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Word's meanings are numbered from 1.
			object meaning = listBoxMeanings.SelectedIndex + 1;
			listBoxSynonyms.Items.Clear();
			foreach ( string synonym in (Array) mySynonyms.get_SynonymList( ref meaning ) )
			{
				listBoxSynonyms.Items.Add( synonym );
			}
			listBoxSynonyms.SelectedIndex = 0;
		}

		private void buttonReplace_Click(object sender, System.EventArgs e)
		{
			// A double-click on the synonym list also reaches this handler, so the read-only check
			// is repeated here rather than left to the disabled button.
			if ( mySourceTextBox.ReadOnly || listBoxSynonyms.SelectedItem == null ) return;
			mySourceTextBox.Select( myWordStart, myWordLength );
			mySourceTextBox.SelectedText = (string) listBoxSynonyms.SelectedItem;
			Close();
		}
	}
}
