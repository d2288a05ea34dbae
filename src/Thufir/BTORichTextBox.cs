using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Thufir
{
	/// <summary>
	/// Summary description for BTORichTextBox.
	/// </summary>
	public class BTORichTextBox : RichTextBox
	{
		string lastClickedWord;

		public MainWindow controller;

		public bool allowClick = false;

		public bool lastFrameWasHand = false;

		Point myLastMousePoint = new Point();

		/// <summary>
		/// Singleline lets the brackets span line breaks; neither pattern is anchored, so a match
		/// anywhere in the word counts.
		/// </summary>
		Regex pikiWordMatcher = new Regex("\\[\\[(.+)\\]\\]", RegexOptions.Singleline);

		Regex urlMatcher = new Regex("(http|www).*", RegexOptions.Singleline);

		/// <summary>
		/// Null where no single font can be named. Mono's getter throws instead when the caret stands
		/// on the empty last line after a selection was set in code.
		/// </summary>
		public new Font SelectionFont
		{
			get
			{
				try { return base.SelectionFont; }
				catch (NullReferenceException) { return null; }
			}
			set { base.SelectionFont = value; }
		}

		/// <summary>
		/// Mono's getter and setter throw when the selection starts on a wrapped row of the first
		/// paragraph. There they act on the selection widened back to the text's start, which lies in
		/// the same paragraph, and the user's selection is put back without raising SelectionChanged.
		/// </summary>
		public new HorizontalAlignment SelectionAlignment
		{
			get
			{
				try { return base.SelectionAlignment; }
				catch (NullReferenceException)
				{
					HorizontalAlignment alignment = HorizontalAlignment.Left;
					fromTextStart(delegate { alignment = base.SelectionAlignment; });
					return alignment;
				}
			}
			set
			{
				try { base.SelectionAlignment = value; }
				catch (NullReferenceException) { fromTextStart(delegate { base.SelectionAlignment = value; }); }
			}
		}

		bool keepSelectionQuiet = false;

		private void fromTextStart(MethodInvoker action)
		{
			int start = SelectionStart;
			int length = SelectionLength;
			keepSelectionQuiet = true;
			try
			{
				Select(0, start + length);
				action();
			}
			finally
			{
				Select(start, length);
				keepSelectionQuiet = false;
			}
		}

		protected override void OnSelectionChanged( EventArgs args )
		{
			if ( !keepSelectionQuiet ) base.OnSelectionChanged (args);
		}

		public BTORichTextBox()
		{
			MouseMove += new MouseEventHandler( hoverHandler );
			MouseDown += new MouseEventHandler( mouseDownHandler );
			MouseUp += new MouseEventHandler( mouseUpHandler );
		}

		protected override void OnDoubleClick( EventArgs args )
		{
			base.OnDoubleClick (args);
		}

		private void hoverHandler( Object sender, MouseEventArgs args )
		{
			// Read-only text shows the hand over everything; editable text gets the I-beam back
			// before link checks.
			if ( ReadOnly && Cursor == Cursors.IBeam ) Cursor = Cursors.Hand;
			if ( !ReadOnly && Cursor != Cursors.IBeam ) Cursor = Cursors.IBeam;

			if ( !allowClick ) return;

			myLastMousePoint.X = args.X;
			myLastMousePoint.Y = args.Y;

			string candidateWord = getWordAtPosition(myLastMousePoint);

			bool isKeyWord = isPikiWord(candidateWord);
			bool isUrlWord = isUrl(candidateWord);

			if (isKeyWord || isUrlWord)
			{
				if (Cursor != Cursors.Hand) Cursor = Cursors.Hand;
				lastFrameWasHand = true;
			}
			else
			{
				// Reset only when leaving a link, so the cursor isn't forced to Default on every
				// move.
				if (lastFrameWasHand) 
				{
					Cursor = System.Windows.Forms.Cursors.Default;
				}
				lastFrameWasHand = false;
			}
		}

		private void mouseDownHandler( Object sender, MouseEventArgs args )
		{
			lastClickedWord = getWordAtPosition( new Point( args.X, args.Y ) ); 
		}

		private void mouseUpHandler( Object sender, MouseEventArgs args )
		{
			// A click counts only when press and release land on the same word.
			if (lastClickedWord == getWordAtPosition( new Point( args.X, args.Y ) )
				&& allowClick)
			{
				if (isPikiWord(lastClickedWord)) 
				{
					// The page is named by what stands between the brackets.
					controller.gotoPage(pikiWordMatcher.Match(lastClickedWord).Groups[1].Value);
				}
			}
			lastClickedWord = "";
		}

		private bool isPikiWord( string word )
		{
			return pikiWordMatcher.Match(word).Success;
		}

		private bool isUrl( string word )
		{
			return urlMatcher.Match(word).Success;
		}

		private string getWordAtPosition(Point p)
		{
			string haystack = null;
			int charIndex = GetCharIndexFromPosition(p);

			// Window of up to 50 chars from 25 before the hit, never including the text's last
			// char: TextLength 100, charIndex 60 gives start 35, length 50.
			int startSearchIndex = Math.Max(0, charIndex - 25);
			int searchLength = Math.Max(0, Math.Min(50, TextLength - startSearchIndex - 1));

			haystack = Text.Substring(startSearchIndex, searchLength);

			if( haystack.Length == 0 )
			{
				return "";
			}

			charIndex -= startSearchIndex;

			if( charIndex >= ( haystack.Length - 1 ) )
			{
				return "";
			}

			if( !Char.IsLetterOrDigit(haystack[charIndex])  )
			{
				return "";
			}

			return StringUtil.getWord(ref haystack, charIndex );
		}

		public int FindMyText(string text, int start, RichTextBoxFinds flags )
		{
			// Initialize the return value to -1 to indicate that there 
			// is no match.
			int returnValue = -1;

			// Ensure that a search string and a valid starting point are specified.
			if( text.Length > 0 && start >= 0 )
			{
				// Obtain the location of the search string in richTextBox1. A reverse search looks
				// above the last match, before start - 1, or through the whole text when start is 0.
				int indexToText = (flags & RichTextBoxFinds.Reverse) == 0
					? Find(text, start, flags) : Find(text, 0, start - 1, flags);

				// Determine whether the text was found in richTextBox1. 
				if (indexToText >= 0)
				{
					// Return the index of the specified search text, selected as Find selects it
					// on Windows; Mono's Find leaves the selection as it was.
					Select(indexToText, text.Length);
					returnValue = indexToText ;
				}
			}
			return returnValue;
		}
	}
}
