/*
 * Runs a modal spell check of a RichTextBox's text through Word automation. doSpellChecking copies
 * the text into a hidden new Word document, takes Word's spelling error list, and steps through it
 * with findNextError. findNextError skips ignored or already changed words, then shows the error's
 * sentence and its suggestions. Replacements are made only in the source box, so Word's ranges
 * keep pointing into the unchanged copy, and a running shift maps them onto the edited text.
 * Ignored words are kept lowercased in a Settings store shared by all instances, while "Change
 * all" words last for one check.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace Thufir
{
	public class Spellchecker : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listBoxSuggestions;
		private System.Windows.Forms.Button buttonIgnore;
		private System.Windows.Forms.Button buttonIgnoreAll;
		private System.Windows.Forms.Button buttonChange;
		private System.Windows.Forms.Button buttonChangeAll;
		private System.Windows.Forms.Button buttonCancel;
		private RichTextBox mySourceTextBox;
		private RichTextBox textBoxUnknownWord;
		/// <summary>
		/// Snapshot of the source text taken at construction. Replacements do not change it, so
		/// sentence lookups subtract the current shift to find their place in it.
		/// </summary>
		private string mySourceTextBoxText;
		private System.Windows.Forms.Label labelBadWord;
		private WordConnector myWordConnector = new WordConnector();
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Shared by every instance. Keys are lowercased words, and any non-empty value marks a
		/// word as ignored, since the indexer returns an empty string for a missing key.
		/// </summary>
		private static Settings myIgnoreWords = new Settings( "ignorewords" );
		/// <summary>
		/// Words that "Change all" replaces, with their replacements, for the rest of this check.
		/// </summary>
		private System.Collections.Hashtable myChangeAllWords = new System.Collections.Hashtable();
		private Word.Document wordDocument = null;
		private Word.ProofreadingErrors wordSpellingErrors = null;
		/// <summary>
		/// Index into Word's spelling error collection, which starts at 1.
		/// </summary>
		private int currentSpellingError = 1;
		private Word.Range myLastBadWord = null;
		/// <summary>
		/// Offset of the bad word within the sentence shown in textBoxUnknownWord.
		/// </summary>
		private int myLastBadWordDisplayIndex = 0;
		/// <summary>
		/// Total change in length from all replacements so far. For example, replacing "alot" (4)
		/// with "a lot" (5) adds 1, so every later Word range, measured in the unedited Word copy,
		/// moves one character right.
		/// </summary>
		private int mySelectedTextShift = 0;
		/// <summary>
		/// Length of the shown sentence before the user edits it; buttonChange_Click compares
		/// against it to size an edited word.
		/// </summary>
		private int myBadSentenceLength = 0;
		private System.Windows.Forms.ComboBox comboBoxDictionary;
		private System.ComponentModel.Container components = null;

		public Spellchecker( ref RichTextBox where )
		{
			mySourceTextBox = where;
			mySourceTextBoxText = where.Text;
			InitializeComponent();
		}

		public static void doSpellChecking( RichTextBox where )
		{
			Spellchecker spellchecker = new Spellchecker( ref where );
			spellchecker.connectToWord();
			// With no errors the dialog is never shown, and the completion message follows at
			// once.
			if ( spellchecker.wordSpellingErrors.Count > 0 )
			{
				spellchecker.findNextError();
				// When every error is ignored, findNextError closes, and so disposes, a dialog that
				// was never shown.
				if ( !spellchecker.IsDisposed ) spellchecker.ShowDialog();		
			}
			where.Select( 0, 0 );
			// Only findNextError sets Abort, so Cancel still leads to the completion message.
			if ( spellchecker.DialogResult != DialogResult.Abort )
				MessageBox.Show( "Spellchecking complete", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
			if ( !spellchecker.IsDisposed ) spellchecker.Dispose();
		}

		private void findNextError()
		{
			try
			{
				Word.Range badWord = null;
				string word = null;
				do
				{
					// Past the last error Item throws after the increment has already made the
					// index Count + 2, which the catch below tells apart from other failures.
					badWord = wordSpellingErrors.Item( currentSpellingError++ );
					// Both ends move at once: Word collapses a range whose Start is set past its End.
					badWord.SetRange( badWord.Start + mySelectedTextShift, badWord.End + mySelectedTextShift );
					word = mySourceTextBox.Text.Substring(badWord.Start, badWord.End-badWord.Start);
				}
				while ( myIgnoreWords[word.ToLower()] != "" || changeAll( badWord, word ) );
				displaySpellingError( badWord );
			}
			catch (Exception e)
			{
				// An index past the last error ends the dialog. Any other failure is shown, and the
				// check is not reported as complete.
				if ( currentSpellingError <= wordSpellingErrors.Count + 1 )
				{
					MessageBox.Show( e.Message, "Spellchecking stopped", MessageBoxButtons.OK, MessageBoxIcon.Error );
					DialogResult = DialogResult.Abort;
				}
				Close();
			}
		}

		private void displaySpellingError( Word.Range where )
		{
			myLastBadWord = where;
			
			// This selection is what replace later overwrites.
			mySourceTextBox.Select( where.Start, where.Text.Length );
			
			string wordInQuestion = mySourceTextBox.SelectedText;
			labelBadWord.Text = wordInQuestion;

			// The sentence comes from the unedited snapshot, found around the word's midpoint, shifted
			// back into the snapshot. For example, Start 10 and End 14 with no shift give 12.
			string badSentence = StringUtil.getSentence( ref mySourceTextBoxText, (where.Start + where.End)/2 - mySelectedTextShift );

			// Setting the text raises TextChanged, which switches the dialog into edit mode; the
			// buttons are re-enabled at the end of this method to undo that.
			textBoxUnknownWord.Text = badSentence;
			textBoxUnknownWord.SelectAll();
			textBoxUnknownWord.SelectionColor = Color.Black;
			// The whole sentence is protected and then only the word is unprotected, so the user
			// can edit only the red word. buttonChange_Click relies on edits staying inside it.
			textBoxUnknownWord.SelectionProtected = true;

			// For example, Start 10, shift 0 and a sentence starting at 6 in the snapshot give 4.
			myLastBadWordDisplayIndex = where.Start - mySelectedTextShift - mySourceTextBoxText.IndexOf(badSentence);
			textBoxUnknownWord.Select( myLastBadWordDisplayIndex, wordInQuestion.Length );
			textBoxUnknownWord.SelectionProtected = false;
			textBoxUnknownWord.SelectionColor = Color.Red;
			textBoxUnknownWord.Select( 0, 0 );
			textBoxUnknownWord.SelectionColor = Color.Black;
			myBadSentenceLength = textBoxUnknownWord.Text.Length;

			displaySpellingAlternatives( wordInQuestion );
			buttonIgnore.Enabled = true;
			buttonIgnoreAll.Enabled = true;
			buttonChangeAll.Enabled = true;
			buttonChange.Text = "Change";
		}

		private void displaySpellingAlternatives( string badWord )
		{
			string[] spellingAlternatives = getSpellingSuggestions( badWord );
			listBoxSuggestions.Items.Clear();
			if ( spellingAlternatives == null )
			{
				listBoxSuggestions.Items.Add( "(no suggestion)" );
				listBoxSuggestions.Enabled = false;
			}
			else
			{
				listBoxSuggestions.Items.AddRange( spellingAlternatives );
				listBoxSuggestions.Enabled = true;
			}
		}

		private string[] getSpellingSuggestions( string word )
		{
			object missing = Missing.Value;
			// The selected language name goes to Word as the main dictionary argument, with true
			// for IgnoreUppercase.
			object oLCIDDICT = comboBoxDictionary.SelectedItem;
			object commonState = true;
			Word.SpellingSuggestions suggestions = null;
			try
			{
				suggestions = myWordConnector.wordApplication.GetSpellingSuggestions(
					word, ref missing, ref commonState, ref oLCIDDICT, ref missing,
					ref missing, ref missing, ref missing, ref missing, ref missing,
					ref missing, ref missing, ref missing, ref missing );
			}
			catch (Exception e)
			{
				MessageBox.Show( e.Message );
				return null;
			}
			// Null means no suggestions here as well as a failed call; displaySpellingAlternatives
			// shows "(no suggestion)" for both.
			if ( suggestions.Count == 0 ) return null;
			string[] items = new string[ suggestions.Count ];
			int i = 0;
			foreach( Word.SpellingSuggestion s in suggestions )
			{
				items[i++] = s.Name;
			}
			return items;
		}


		private void connectToWord()
		{
			object missing = Missing.Value;
			object makeFalse = false;
			// The fourth argument of Documents.Add is Visible, so the document is created hidden.
			wordDocument = myWordConnector.wordApplication.Documents.Add( ref missing, ref missing, ref missing, ref makeFalse );
			wordDocument.Select();

			Word.Languages installedLanguages = myWordConnector.wordApplication.Languages;

			foreach ( Word.Language lang in installedLanguages )
			{
				comboBoxDictionary.Items.Add( lang.NameLocal );
			}
			// The installed languages are appended after the entries added by InitializeComponent,
			// so Items[0] is the first of those, not the first installed language.
			comboBoxDictionary.SelectedItem = comboBoxDictionary.Items[0];
		
			// Automatic language detection is off while the text is typed; DetectLanguage then
			// runs once over the whole story selected below.
			myWordConnector.wordApplication.CheckLanguage = false;
			myWordConnector.wordApplication.Selection.TypeText( mySourceTextBox.Text );
			myWordConnector.wordApplication.Selection.WholeStory();
			wordDocument.DetectLanguage();

			wordSpellingErrors = wordDocument.SpellingErrors;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			object missing = Missing.Value;
			object makeFalse = false;
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			((Word._Document)wordDocument).Close( ref makeFalse, ref missing, ref missing );
			wordDocument = null;
		}

		/// <summary>
		/// Changes an error that "Change all" has met before and tells whether it did.
		/// </summary>
		private bool changeAll( Word.Range where, string word )
		{
			// Keys are the exact text, so "Change all" matches case-sensitively, unlike the
			// lowercased ignore list.
			string newword = (string) myChangeAllWords[word];
			if ( newword == null ) return false;
			// replace overwrites the source box's current selection, so the word is selected
			// first.
			mySourceTextBox.Select( where.Start, word.Length );
			replace( where, newword );
			return true;
		}

		private void replace( Word.Range where, string newword )
		{
			int oldLength = mySourceTextBox.SelectedText.Length;
			mySourceTextBox.SelectedText = newword;
			mySelectedTextShift += newword.Length - oldLength;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Spellchecker));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.listBoxSuggestions = new System.Windows.Forms.ListBox();
			this.buttonIgnore = new System.Windows.Forms.Button();
			this.buttonIgnoreAll = new System.Windows.Forms.Button();
			this.buttonChange = new System.Windows.Forms.Button();
			this.buttonChangeAll = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxUnknownWord = new System.Windows.Forms.RichTextBox();
			this.labelBadWord = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxDictionary = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Not in the &dictionary:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 120);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "&Suggestions:";
			// 
			// listBoxSuggestions
			// 
			this.listBoxSuggestions.Location = new System.Drawing.Point(8, 136);
			this.listBoxSuggestions.Name = "listBoxSuggestions";
			this.listBoxSuggestions.ScrollAlwaysVisible = true;
			this.listBoxSuggestions.Size = new System.Drawing.Size(328, 95);
			this.listBoxSuggestions.TabIndex = 3;
			this.listBoxSuggestions.DoubleClick += new System.EventHandler(this.listBoxSuggestions_DoubleClick);
			// 
			// buttonIgnore
			// 
			this.buttonIgnore.Location = new System.Drawing.Point(352, 24);
			this.buttonIgnore.Name = "buttonIgnore";
			this.buttonIgnore.Size = new System.Drawing.Size(88, 23);
			this.buttonIgnore.TabIndex = 4;
			this.buttonIgnore.Text = "&Ignore";
			this.buttonIgnore.Click += new System.EventHandler(this.buttonIgnore_Click);
			// 
			// buttonIgnoreAll
			// 
			this.buttonIgnoreAll.Location = new System.Drawing.Point(352, 56);
			this.buttonIgnoreAll.Name = "buttonIgnoreAll";
			this.buttonIgnoreAll.Size = new System.Drawing.Size(88, 23);
			this.buttonIgnoreAll.TabIndex = 5;
			this.buttonIgnoreAll.Text = "Ignore &all";
			this.buttonIgnoreAll.Click += new System.EventHandler(this.buttonIgnoreAll_Click);
			// 
			// buttonChange
			// 
			this.buttonChange.Location = new System.Drawing.Point(352, 136);
			this.buttonChange.Name = "buttonChange";
			this.buttonChange.Size = new System.Drawing.Size(88, 23);
			this.buttonChange.TabIndex = 6;
			this.buttonChange.Text = "&Change";
			this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
			// 
			// buttonChangeAll
			// 
			this.buttonChangeAll.Location = new System.Drawing.Point(352, 168);
			this.buttonChangeAll.Name = "buttonChangeAll";
			this.buttonChangeAll.Size = new System.Drawing.Size(88, 23);
			this.buttonChangeAll.TabIndex = 7;
			this.buttonChangeAll.Text = "C&hange all";
			this.buttonChangeAll.Click += new System.EventHandler(this.buttonChangeAll_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(352, 240);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			// 
			// textBoxUnknownWord
			// 
			this.textBoxUnknownWord.DetectUrls = false;
			this.textBoxUnknownWord.HideSelection = false;
			this.textBoxUnknownWord.Location = new System.Drawing.Point(8, 24);
			this.textBoxUnknownWord.MaxLength = 1000;
			this.textBoxUnknownWord.Name = "textBoxUnknownWord";
			this.textBoxUnknownWord.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.textBoxUnknownWord.Size = new System.Drawing.Size(328, 96);
			this.textBoxUnknownWord.TabIndex = 9;
			this.textBoxUnknownWord.Text = "richTextBox1";
			this.textBoxUnknownWord.TextChanged += new System.EventHandler(this.textBoxUnknownWord_TextChanged);
			// 
			// labelBadWord
			// 
			this.labelBadWord.Location = new System.Drawing.Point(112, 8);
			this.labelBadWord.Name = "labelBadWord";
			this.labelBadWord.Size = new System.Drawing.Size(224, 23);
			this.labelBadWord.TabIndex = 10;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 232);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 24);
			this.label3.TabIndex = 11;
			this.label3.Text = "Language:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// comboBoxDictionary
			// 
			this.comboBoxDictionary.Items.AddRange(new object[] {
																	"English (UK)",
																	"Svenska (Sverige)"});
			this.comboBoxDictionary.Location = new System.Drawing.Point(96, 240);
			this.comboBoxDictionary.Name = "comboBoxDictionary";
			this.comboBoxDictionary.Size = new System.Drawing.Size(240, 21);
			this.comboBoxDictionary.TabIndex = 12;
			this.comboBoxDictionary.SelectionChangeCommitted += new System.EventHandler(this.activeLanguageChanged);
			// 
			// Spellchecker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(448, 269);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.comboBoxDictionary,
																		  this.label3,
																		  this.textBoxUnknownWord,
																		  this.labelBadWord,
																		  this.buttonCancel,
																		  this.buttonChangeAll,
																		  this.buttonChange,
																		  this.buttonIgnoreAll,
																		  this.buttonIgnore,
																		  this.listBoxSuggestions,
																		  this.label2,
																		  this.label1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Spellchecker";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Spellchecker";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonIgnore_Click(object sender, System.EventArgs e)
		{
			findNextError();	
		}

		private void buttonIgnoreAll_Click(object sender, System.EventArgs e)
		{
			// Lowercased so the check in findNextError, which also lowercases, matches any casing.
			myIgnoreWords[mySourceTextBox.SelectedText.ToLower()] = "ignore";
			buttonIgnore_Click( sender, e );
		}

		private void buttonChangeAll_Click(object sender, System.EventArgs e)
		{
			// Recorded before the change, so later errors with the same text are replaced by
			// findNextError through changeAll.
			myChangeAllWords[mySourceTextBox.SelectedText] = listBoxSuggestions.SelectedItem;
			buttonChange_Click( sender, e );
		}

		/// <summary>
		/// Any edit of the shown sentence switches to edit mode: Change becomes Update, and
		/// buttonIgnore's enabled state becomes the mode flag read by buttonChange_Click.
		/// </summary>
		private void textBoxUnknownWord_TextChanged(object sender, System.EventArgs e)
		{
			buttonIgnore.Enabled = false;
			buttonIgnoreAll.Enabled = false;
			buttonChange.Text = "Update";
			buttonChangeAll.Enabled = false;
			listBoxSuggestions.Enabled = false;
		}

		private void buttonChange_Click(object sender, System.EventArgs e)
		{
			string newword = "";
			if ( buttonIgnore.Enabled )
			{
				newword = (string) listBoxSuggestions.SelectedItem;
				// Without a chosen suggestion there is nothing to change to.
				if ( newword == null ) return;
			}
			else
			{
				string sentence = textBoxUnknownWord.Text;
				newword = StringUtil.getWord( ref sentence, myLastBadWordDisplayIndex+1 );
				int extraChars = sentence.Length - myBadSentenceLength;
				newword = sentence.Substring(myLastBadWordDisplayIndex,mySourceTextBox.SelectedText.Length+extraChars);
			}
			replace( myLastBadWord, newword );
			findNextError();
		}

		private void listBoxSuggestions_DoubleClick(object sender, System.EventArgs e)
		{
			string newword = (string) listBoxSuggestions.SelectedItem;
			if ( newword == null ) return;
			replace( myLastBadWord, newword );
			findNextError();		
		}

		private void activeLanguageChanged(object sender, System.EventArgs e)
		{
			// Before the first error is shown there is no word whose suggestions need refreshing.
			if ( myLastBadWord != null )
			{
				displaySpellingAlternatives( mySourceTextBox.SelectedText );
			}
		}
	}
}
