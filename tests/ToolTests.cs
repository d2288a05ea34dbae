/*
 * These xUnit tests drive the wiki's main window through the Wiki helper, with its find,
 * spellcheck, thesaurus, print and about tools. Modal dialogs are answered by a Dialogs object
 * whose lambdas run in the order the dialogs open. Each test opens a window, queues answers,
 * triggers a menu item or button, then checks the page text and the dialog texts recorded in Seen.
 * Dialogs is disposed before Wiki, so a failed answer surfaces as that exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ToolTests
{
	static void Press(Form f, string button) { Dialogs.Control<Button>(f, button).PerformClick(); }

	[Fact]
	public void FindNextGoesUpAndReplaceAndReplaceAllChangeThePageOnlyInEditMode()
	{
		using (Wiki wiki = new Wiki())
		using (Dialogs dialogs = new Dialogs(f =>
			{
				Dialogs.Control<TextBox>(f, "textBox1").Text = "one";
				Press(f, "buttonReplace");
				Dialogs.Control<TextBox>(f, "textBoxReplace").Text = "1";
				Press(f, "FindNextButton");
				Press(f, "buttonReplace");
				Assert.Equal("1 two one two one", wiki.Page.Text);
				Press(f, "buttonReplaceAll");
				f.Close();
			}, f =>
			{
				Dialogs.Control<TextBox>(f, "textBox1").Text = "two";
				// The page was saved before this dialog opened, so Replace All changes nothing
				// here. The upward search then finds the second "two" at index 8 of "1 two 1 two
				// 1", then the first at index 2.
				Press(f, "buttonReplaceAll");
				Dialogs.Control<RadioButton>(f, "radioButtonUp").Checked = true;
				Press(f, "FindNextButton");
				Assert.Equal(8, wiki.Page.SelectionStart);
				Press(f, "FindNextButton");
				Assert.Equal(2, wiki.Page.SelectionStart);
				f.Close();
			}))
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("one two one two one");
			wiki.Click("MenuFindInPage");
			Assert.Equal("1 two 1 two 1", wiki.Page.Text);
			wiki.Toolbar("toolBarButtonSave");
			wiki.Click("MenuFindInPage");
			Assert.Equal("1 two 1 two 1", wiki.Page.Text);
			// Left to Mono's finalizers at exit, the dialog can stop the process before the settings are written.
			wiki.Window.Dispose();
			// The find form that the window keeps in a field goes with the window.
			Assert.True(wiki.Get<Form>("myFindInPageForm").IsDisposed);
		}
	}

	/// <summary>
	/// The assert fails when the word is not among the suggestions, since selecting an absent item
	/// leaves the selection unchanged.
	/// </summary>
	static void Choose(Form f, string word)
	{
		ListBox suggestions = Dialogs.Control<ListBox>(f, "listBoxSuggestions");
		suggestions.SelectedItem = word;
		Assert.Equal(word, suggestions.SelectedItem);
	}

	static void At(Form f, string word)
	{
		Assert.Equal(word, Dialogs.Control<Label>(f, "labelBadWord").Text);
	}

	/// <summary>Puts word in place of the sentence's first four letters, and updates the page with it.</summary>
	static RichTextBox Update(Form f, string word)
	{
		// For the sentence "Thsi tset again.", replacing the first four letters with "This" gives
		// "This tset again." before Change is pressed.
		RichTextBox sentence = Dialogs.Control<RichTextBox>(f, "textBoxUnknownWord");
		sentence.Select(0, 4);
		sentence.SelectedText = word;
		Press(f, "buttonChange");
		return sentence;
	}

	[Fact]
	public void SpellcheckChangesIgnoresAndUpdatesTheErrors()
	{
		Thufir.Settings ignored = (Thufir.Settings)typeof(Thufir.Spellchecker).GetField("myIgnoreWords", Wiki.Any).GetValue(null);
		ignored["speling"] = "";
		using (Wiki wiki = new Wiki())
		using (Dialogs dialogs = new Dialogs(f =>
			{
				At(f, "Thsi");
				Choose(f, "This");
				Press(f, "buttonChange");
				At(f, "tset");
				Choose(f, "test");
				Press(f, "buttonChangeAll");
				At(f, "speling");
				Press(f, "buttonIgnoreAll");
				At(f, "Thsi");
				Update(f, "This");
			}, f => f.Close(), f =>
			{
				// Change with no suggestion chosen changes nothing.
				Press(f, "buttonChange");
				At(f, "Wrod");
				RichTextBox sentence = Update(f, "Wordy words");
				// The longer text before it does not move a later error's sentence, which keeps its last letter.
				At(f, "eror");
				Assert.Equal("One eror here", sentence.Text);
				Press(f, "buttonIgnore");
			}))
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("Thsi is a tset of the speling. Thsi tset again.");
			wiki.Click("menuItemSpellcheck");
			Assert.Equal("This is a test of the speling. This test again.", wiki.Page.Text);
			Assert.Contains("Spellchecking complete", dialogs.Seen.Last());

			wiki.Type("Wrod speling. One eror here");
			wiki.Click("menuItemSpellcheck");
			Assert.Equal("Wordy words speling. One eror here", wiki.Page.Text);
			wiki.Type("Only speling.");
			wiki.Click("menuItemSpellcheck");
			// The count is five: a spellcheck dialog and a completion message for each of the
			// first two runs, and one dialog for the third run, where "speling" is ignored.
			Assert.Equal(5, dialogs.Seen.Count);
			Wiki.Invoke(ignored, "save");
			Assert.Equal("ignore", new Thufir.Settings("ignorewords")["speling"]);
			// Ignore, unlike Ignore All, leaves the entry for "eror" empty.
			Assert.Equal("", ignored["eror"]);
		}
	}

	[Fact]
	public void TheThesaurusReplacesTheWordAtTheCaretWithTheChosenSynonym()
	{
		using (Wiki wiki = new Wiki())
		using (Dialogs dialogs = new Dialogs(f =>
			{
				ListBox meanings = Dialogs.Control<ListBox>(f, "listBoxMeanings");
				ListBox synonyms = Dialogs.Control<ListBox>(f, "listBoxSynonyms");
				// The synonym list depends on the selected meaning, so each meaning is tried in
				// turn until its list holds "glad".
				meanings.SelectedIndex = Enumerable.Range(0, meanings.Items.Count)
					.First(i => { meanings.SelectedIndex = i; return synonyms.Items.Contains("glad"); });
				synonyms.SelectedItem = "glad";
				Press(f, "buttonReplace");
			}))
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("The quick fox is happy");
			// "The quick fox is " is 17 characters long, so index 19 puts the caret inside
			// "happy".
			wiki.Page.Select(19, 0);
			wiki.Click("menuItemThesaurus");
			Assert.Equal("The quick fox is glad", wiki.Page.Text);
			Assert.True(wiki.Get<bool>("myPageChangedProperty"));

			wiki.Type("xyzzy");
			wiki.Page.Select(1, 0);
			// No answer is queued here, so the "no synonyms" message is closed by the timer after
			// it is recorded.
			wiki.Click("menuItemThesaurus");
			Assert.Contains("No synonyms were found for \"xyzzy\".", dialogs.Seen.Last());
		}
	}

	[Fact]
	public void PrintWritesASavedPageAndNamesTheFileErrorOfAnUnsavedOne()
	{
		using (Wiki wiki = new Wiki())
		using (Dialogs dialogs = new Dialogs())
		{
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			// The printed page is captured from standard output, and the finally block restores
			// the console even if printing throws.
			Console.SetOut(printed);
			try
			{
				wiki.Save("MainPage", "Printed words");
				wiki.Press("PrintButton");
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("Printed words", printed.ToString());
			Assert.Empty(dialogs.Seen);

			wiki.Go("Unsaved");
			wiki.Press("PrintButton");
			Assert.Contains("Print error", dialogs.Seen.Single());
			// The error must be the print error itself, not a null reference message.
			Assert.DoesNotContain("Object reference", dialogs.Seen.Single());
		}
	}

	[Fact]
	public void AboutShowsTheNameAndVersionAndOkClosesIt()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Click("menuItemAbout");
			// No Dialogs object is set up here, and the About form is looked up among the open
			// forms after the click returns.
			Form about = Application.OpenForms.Cast<Form>().Single(f => f is Thufir.AboutForm);
			Assert.Equal("Wiki 1.0.0", Dialogs.Control<Label>(about, "labelName").Text);
			Press(about, "OkButton");
			Assert.DoesNotContain(about, Application.OpenForms.Cast<Form>());
		}
	}
}
