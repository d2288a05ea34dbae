/*
 * Checks the wiki's page behaviour end to end through the Wiki helper, which opens the main window
 * on a data folder. The tests cover placeholder text of new pages, the first-start folder prompt,
 * saving with backups, navigation and links, and edit mode with its toolbar, format menu,
 * clipboard and undo. They also cover window size and favorites kept over restarts. Dialogs takes
 * actions for the dialogs the program shows and records their text in Seen. Wiki.Invoke calls a
 * member by name, such as a control's OnMouseDown, so tests raise clicks, keys and drags without
 * real input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class PageTests
{
	[Fact]
	public void AFreshFolderShowsThePlaceholderOfTheMainPage()
	{
		using (Wiki wiki = new Wiki())
		{
			Assert.Equal("Please describe MainPage here.", wiki.Page.Text);
			Assert.Equal("No attachment", wiki.Status(2));
			Assert.True(Directory.Exists(Path.Combine(wiki.Dir, "Backups")));
			Assert.True(Directory.Exists(Path.Combine(wiki.Dir, "Attachments")));
		}
	}

	[Fact]
	public void TheFirstStartAsksForTheDataFolderUntilOneIsPicked()
	{
		string picked = Path.Combine(Path.GetTempPath(), "wiki" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(picked);
		// With no settings file, the next start acts as a first start with no data folder.
		File.Delete(Wiki.SettingsFile);
		Action<Form> pick = f =>
		{
			TreeView folders = Descendants(f).OfType<TreeView>().Single();
			TreeNode node = folders.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "My Computer");
			node.Expand();
			// The file system root is found by its Tag; then each segment of picked is expanded in
			// turn down to the folder.
			node = node.Nodes.Cast<TreeNode>().First(n => n.Tag.ToString() == "/");
			foreach (string folder in picked.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				node.Expand();
				node = node.Nodes.Cast<TreeNode>().First(n => n.Text == folder);
			}
			folders.SelectedNode = node;
			Descendants(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
		};
		// The first three dialogs are closed without a choice and the fourth picks the folder;
		// exactly four must appear, the third carrying the root directory warning.
		using (Dialogs dialogs = new Dialogs(f => f.Close(), f => f.Close(), f => f.Close(), pick))
		using (Wiki wiki = new Wiki(restart: true))
		{
			Assert.Contains("You must select the ''root'' directory", dialogs.Seen[2]);
			Assert.Equal(4, dialogs.Seen.Count);
			Assert.Equal(picked, wiki.Get<Thufir.Settings>("mySettings")["BASEDIR"]);
			Assert.True(Directory.Exists(Path.Combine(picked, "Backups")));
			Assert.Equal("Please describe MainPage here.", wiki.Page.Text);
		}
	}

	/// <summary>
	/// Lists every control under c depth-first, each parent before its children; c itself is not
	/// included.
	/// </summary>
	static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
	{
		return c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
	}

	[Fact]
	public void ASavedPageIsShownWithItsDateAndFormattingOnTheNextStartAndBackedUp()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("Hello wiki");
			wiki.Page.Select(0, 5);
			wiki.Click("menuFontStyleBold");
			wiki.Toolbar("toolBarButtonSave");
			Assert.False(wiki.Get<ToolBar>("EditToolBar").Visible);
			// A second Wiki built from the first reopens the same folder as the next start would.
			using (Wiki again = new Wiki(wiki))
			{
				Assert.Equal("Hello wiki", again.Page.Text);
				again.Page.Select(0, 5);
				Assert.True(again.Page.SelectionFont.Bold);
				again.Page.Select(6, 4);
				Assert.False(again.Page.SelectionFont.Bold);
				Assert.StartsWith("MainPage was last modified on ", again.Status(1));
			}
			// One save leaves exactly one backup in MainPage.backup.
			Assert.Single(Directory.GetFiles(Path.Combine(wiki.Dir, "Backups", "MainPage.backup")));
		}
	}

	[Fact]
	public void ASaveKeepsTheTenNewestBackups()
	{
		using (Wiki wiki = new Wiki())
		{
			string backups = Path.Combine(wiki.Dir, "Backups", "MainPage.backup");
			Directory.CreateDirectory(backups);
			for (int i = 10; i < 20; i++)
			{
				// Ten old backups whose names differ only in the last number, 10 to 19, so they
				// sort in that order.
				File.WriteAllText(Path.Combine(backups, "MainPage_2001-01-01_00.00." + i + ".zip"), "");
			}
			wiki.Save("MainPage", "Hello");
			string[] left = Directory.GetFiles(backups).Select(Path.GetFileName).OrderBy(n => n).ToArray();
			Assert.Equal(10, left.Length);
			// The save adds one backup, making eleven; the newest ten are kept, so .10 is removed
			// and .11 sorts first, the new one sorting after them.
			Assert.Equal("MainPage_2001-01-01_00.00.11.zip", left[0]);
		}
	}

	[Fact]
	public void GoEnterBackForwardAndHomeOpenPages()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Go("Other");
			Assert.Equal("Please describe Other here.", wiki.Page.Text);
			wiki.Get<TextBox>("textBox1").Text = "Third";
			Wiki.Invoke(wiki.Get<TextBox>("textBox1"), "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.Equal("Please describe Third here.", wiki.Page.Text);
			wiki.Press("BackButton");
			Assert.Equal("Please describe Other here.", wiki.Page.Text);
			wiki.Press("ForwardButton");
			Assert.Equal("Please describe Third here.", wiki.Page.Text);
			// Going forward to the last page visited leaves no further history, so Forward is
			// disabled.
			Assert.False(wiki.Get<Button>("ForwardButton").Enabled);
			wiki.Press("HomeButton");
			Assert.Equal("Please describe MainPage here.", wiki.Page.Text);
		}
	}

	[Fact]
	public void ClickingALinkInViewModeOpensItsPage()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Save("MainPage", "See [[Other]] now");
			// The position of the second letter of Other, nudged by a few pixels, puts the click
			// inside the link rather than on its edge.
			Point at = wiki.Page.GetPositionFromCharIndex(wiki.Page.Text.IndexOf("Other") + 1);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, at.X + 1, at.Y + 3, 0);
			Wiki.Invoke(wiki.Page, "OnMouseDown", click);
			Wiki.Invoke(wiki.Page, "OnMouseUp", click);
			Assert.Equal("Please describe Other here.", wiki.Page.Text);
		}
	}

	[Fact]
	public void EditShowsTheToolbarAndFormatMenuAndDiscardAsksFirst()
	{
		using (Wiki wiki = new Wiki())
		using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.Yes))
		{
			wiki.Press("Begin_EditMode_Button");
			Assert.True(wiki.Get<ToolBar>("EditToolBar").Visible);
			Assert.True(wiki.Get<MenuItem>("MenuFormat").Visible);
			Assert.Equal("EDIT MODE", wiki.Status(3));
			wiki.Type("changed");
			wiki.Toolbar("toolBarButtonDiscard");
			Assert.Contains("Ok to discard changes made to MainPage?", dialogs.Seen.Single());
			Assert.Equal("Please describe MainPage here.", wiki.Page.Text);
			Assert.False(wiki.Get<ToolBar>("EditToolBar").Visible);
		}
	}

	[Fact]
	public void BoldWithTheCaretInAWordRestylesExactlyThatWord()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("a hello b c last");
			foreach (string word in new[] { "hello", "last" })
			{
				int at = wiki.Page.Text.IndexOf(word);
				// Puts the caret two characters into the word with no selection; Bold must then
				// cover exactly that word, checked one character at a time, also for the last word
				// that runs to the end of the text.
				wiki.Page.Select(at + 2, 0);
				wiki.Toolbar("toolBarButtonBold");
				for (int i = 0; i < wiki.Page.TextLength; i++)
				{
					wiki.Page.Select(i, 1);
					Assert.Equal(i >= at && i < at + word.Length, wiki.Page.SelectionFont.Bold);
				}
				// Clears bold from the whole text before the next word is tried.
				wiki.Page.SelectAll();
				wiki.Page.SelectionFont = new Font(wiki.Page.SelectionFont, FontStyle.Regular);
			}
		}
	}

	[Fact]
	public void BoldAndItalicWorkOnTheEmptyLastLineAndOnMixedFonts()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("one two\n");
			// Offsets 4 to 6 hold "two" in "one two\n".
			wiki.Page.Select(4, 3);
			wiki.Click("menuFontStyleBold");
			// A click below the text puts the caret on the empty last line and raises the selection handler.
			MouseEventArgs below = new MouseEventArgs(MouseButtons.Left, 1, 5, wiki.Page.Height - 5, 0);
			Wiki.Invoke(wiki.Page, "OnMouseDown", below);
			Wiki.Invoke(wiki.Page, "OnMouseUp", below);
			Assert.Equal(wiki.Page.TextLength, wiki.Page.SelectionStart);
			wiki.Click("menuFontStyleBold");
			// Text typed on the empty last line after Bold takes the bold style.
			wiki.Page.SelectedText = "x";
			wiki.Page.Select(wiki.Page.TextLength - 1, 1);
			Assert.True(wiki.Page.SelectionFont.Bold);
			// Plain and bold text together name no single font.
			wiki.Page.Select(0, 7);
			Assert.Null(wiki.Page.SelectionFont);
			wiki.Click("MenuFontStyleItalic");
			for (int i = 0; i < 7; i++)
			{
				wiki.Page.Select(i, 1);
				Assert.True(wiki.Page.SelectionFont.Italic);
			}
		}
	}

	[Fact]
	public void TheFormatMenuStylesAlignsAndBulletsTheSelectionAndTheSpinnerZooms()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("one two");
			wiki.Page.SelectAll();
			wiki.Click("menuFontStyleBold");
			wiki.Click("MenuFontStyleItalic");
			wiki.Click("MenuBulleted");
			// Mono's RichTextBox keeps no bullets, so only the button shows the state.
			Assert.True(wiki.Get<ToolBarButton>("toolBarButtonBullets").Pushed);
			wiki.Click("MenuJustificationCenter");
			wiki.Page.SelectAll();
			Assert.Equal(FontStyle.Bold | FontStyle.Italic, wiki.Page.SelectionFont.Style);
			Assert.Equal(HorizontalAlignment.Center, wiki.Page.SelectionAlignment);
			Assert.Equal("Centered", wiki.Get<ToolBarButton>("toolBarButtonJustification").Text);
			// On the second row of a first paragraph wider than the box, alignment is the whole paragraph's.
			wiki.Type(string.Join(" ", Enumerable.Repeat("wrapped", 40)));
			wiki.Page.Select(0, 0);
			wiki.Click("MenuJustificationLeft");
			// First character index that falls on the second display row of the wrapped paragraph.
			int secondRow = Enumerable.Range(0, wiki.Page.TextLength).First(i => wiki.Page.GetLineFromCharIndex(i) == 1);
			wiki.Page.Select(secondRow, 0);
			wiki.Click("MenuJustificationCenter");
			wiki.Page.Select(0, 0);
			Assert.Equal(HorizontalAlignment.Center, wiki.Page.SelectionAlignment);
			wiki.Page.Select(secondRow, 0);
			Assert.Equal("Centered", wiki.Get<ToolBarButton>("toolBarButtonJustification").Text);
			// The spinner is in percent: 150 gives a zoom factor of 1.5.
			wiki.Get<NumericUpDown>("numericUpDown1").Value = 150;
			Assert.Equal(1.5f, wiki.Page.ZoomFactor);
		}
	}

	[Fact]
	public void TheWindowKeepsItsSizeOverRestarts()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Window.Size = new Size(700, 500);
			// The height is read back after setting, and the restart is compared with that value
			// rather than with 500.
			int height = wiki.Window.Size.Height;
			wiki.Window.Close();
			Wiki.Invoke(wiki.Get<Thufir.Settings>("mySettings"), "save");
			using (Wiki again = new Wiki(wiki))
			{
				Assert.Equal(new Size(700, height), again.Window.Size);
			}
		}
	}

	[Fact]
	public void AFavoriteIsAddedOnceAndOpensItsPageAfterARestart()
	{
		using (Wiki wiki = new Wiki())
		using (Dialogs dialogs = new Dialogs())
		{
			wiki.Go("Other");
			wiki.Click("menuItemAddFav");
			wiki.Go("Third");
			wiki.Click("menuItemAddFav");
			// Adding Third a second time brings the only dialog, the already-a-favorite message,
			// and adds no entry.
			wiki.Click("menuItemAddFav");
			Assert.Contains("This page already exists as a favorite", dialogs.Seen.Single());
			wiki.Window.Close();
			Wiki.Invoke(wiki.Get<Thufir.Settings>("mySettings"), "save");
			using (Wiki again = new Wiki(wiki))
			{
				MenuItem favorites = again.Get<MenuItem>("menuFavorites");
				// The first two items of the menu are not favorites; the favorites follow in the
				// order they were added.
				Assert.Equal(new[] { "Other", "Third" }, favorites.MenuItems.Cast<MenuItem>().Skip(2).Select(m => m.Text));
				favorites.MenuItems[2].PerformClick();
				Assert.Equal("Please describe Other here.", again.Page.Text);
			}
		}
	}

	[Fact]
	public void TheToolbarCopiesAndPastesInThePageAndUndoStopsAtThePagesLoad()
	{
		using (Wiki wiki = new Wiki())
		{
			ToolBar toolbar = wiki.Get<ToolBar>("EditToolBar");
			wiki.Press("Begin_EditMode_Button");
			wiki.Type("red green");
			wiki.Page.Select(0, 3);
			// Under Mono a click on the toolbar leaves the toolbar as the active control.
			wiki.Window.ActiveControl = toolbar;
			wiki.Toolbar("toolBarButtonCopy");
			Assert.Equal("red", Clipboard.GetText());
			wiki.Page.Select(wiki.Page.TextLength, 0);
			wiki.Window.ActiveControl = toolbar;
			wiki.Toolbar("toolBarButtonPaste");
			Assert.Equal("red greenred", wiki.Page.Text);
			wiki.Toolbar("toolBarButtonSave");
			wiki.Go("Other");
			wiki.Press("Begin_EditMode_Button");
			wiki.Page.Select(wiki.Page.TextLength, 0);
			wiki.Page.SelectedText = "B";
			// Undo after one typed character brings back the text as loaded, and CanUndo is then
			// false, so loading the page is not itself undoable.
			wiki.Toolbar("toolBarButtonUndo");
			Assert.Equal("Please describe Other here.", wiki.Page.Text);
			Assert.False(wiki.Page.CanUndo);
		}
	}

	[Fact]
	public void TheContextMenuFollowsTheSelectionEveryTimeItOpens()
	{
		using (Wiki wiki = new Wiki())
		{
			ContextMenu menu = wiki.Get<ContextMenu>("MainEditContextMenu");
			wiki.Press("Begin_EditMode_Button");
			wiki.Page.Select(0, 5);
			// Each popup recomputes the items: with five characters selected Cut is enabled, and
			// with none both Cut and Copy are disabled.
			Wiki.Invoke(menu, "OnPopup", EventArgs.Empty);
			Assert.True(wiki.Get<MenuItem>("ContextCut").Enabled);
			wiki.Page.Select(0, 0);
			Wiki.Invoke(menu, "OnPopup", EventArgs.Empty);
			Assert.False(wiki.Get<MenuItem>("ContextCut").Enabled);
			Assert.False(wiki.Get<MenuItem>("ContextCopy").Enabled);
		}
	}
}
