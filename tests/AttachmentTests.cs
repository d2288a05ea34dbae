/*
 * Drives the main window through the Wiki and Dialogs helpers to check MainPage's attachment list.
 * Files placed in the page's attachments folder are listed with one shared icon per extension.
 * Activating an item starts xdg-open with the item's full path. Dropping a file attaches it only
 * in edit mode. Status(1) and Status(2) give the text of the status panels that the tests compare.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class AttachmentTests
{
	[Fact]
	public void APagesAttachmentsAreListedWithOneIconForEachExtension()
	{
		using (Wiki wiki = new Wiki())
		{
			string folder = Path.Combine(wiki.Dir, "Attachments", "MainPage");
			Directory.CreateDirectory(folder);
			foreach (string name in new[] { "a.txt", "b.txt", "c.pdf" }) File.WriteAllText(Path.Combine(folder, name), name);
			// Home reloads MainPage after the files exist, so the list reads all three.
			wiki.Press("HomeButton");
			Assert.Equal("3 attachments", wiki.Status(2));
			ListView list = wiki.Get<ListView>("ListView");
			Assert.Equal(new[] { "a.txt", "b.txt", "c.pdf" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
			ListViewItem[] items = list.Items.Cast<ListViewItem>().OrderBy(i => i.Text).ToArray();
			// The two .txt files share an image index and the .pdf gets another, which shows one
			// icon per extension.
			Assert.Equal(items[0].ImageIndex, items[1].ImageIndex);
			Assert.NotEqual(items[0].ImageIndex, items[2].ImageIndex);
		}
	}

	[Fact]
	public void ActivatingAnAttachmentHandsItsWholePathToXdgOpen()
	{
		string bin = Path.Combine(Path.GetTempPath(), "bin" + Guid.NewGuid().ToString("N"));
		string opened = Path.Combine(bin, "opened");
		Directory.CreateDirectory(bin);
		// A fake xdg-open placed first on PATH appends its argument count and first argument to a
		// file, so a path that was split at its space would show a count above 1.
		File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$#:$1\" >> " + opened + "\n");
		System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
		string path = Environment.GetEnvironmentVariable("PATH");
		Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
		try
		{
			using (Wiki wiki = new Wiki())
			using (Dialogs dialogs = new Dialogs())
			{
				string folder = Path.Combine(wiki.Dir, "Attachments", "MainPage");
				Directory.CreateDirectory(folder);
				File.WriteAllText(Path.Combine(folder, "my notes.txt"), "notes");
				wiki.Press("HomeButton");
				ListView list = wiki.Get<ListView>("ListView");
				list.Items[0].Selected = true;
				Wiki.Invoke(list, "OnItemActivate", EventArgs.Empty);
				// xdg-open runs as its own process, so the test polls up to 100 times at 50 ms,
				// five seconds in all, for the file to appear.
				for (int i = 0; i < 100 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(50);
				Assert.Empty(dialogs.Seen);
				Assert.Equal("1:" + wiki.Dir + "/Attachments/MainPage/my notes.txt", File.ReadAllText(opened).Trim());
			}
		}
		finally
		{
			// PATH is restored even when an assertion fails, so later tests don't find the fake
			// xdg-open.
			Environment.SetEnvironmentVariable("PATH", path);
		}
	}

	[Fact]
	public void ADropInEditModeAttachesTheFileAndTheStatusComesBack()
	{
		using (Wiki wiki = new Wiki())
		{
			ListView list = wiki.Get<ListView>("ListView");
			string file = Path.Combine(wiki.Dir, "note.txt");
			File.WriteAllText(file, "note");
			DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 8, 0, 0, DragDropEffects.All, DragDropEffects.None);
			string before = wiki.Status(1);
			Wiki.Invoke(list, "OnDragEnter", drag);
			Wiki.Invoke(list, "OnDragOver", drag);
			// Outside edit mode, a drag only puts a warning in the first panel, and leaving puts
			// the earlier text back.
			Assert.Equal("You can only attach files while in edit mode!", wiki.Status(1));
			Wiki.Invoke(list, "OnDragLeave", EventArgs.Empty);
			Assert.Equal(before, wiki.Status(1));

			wiki.Press("Begin_EditMode_Button");
			before = wiki.Status(1);
			Wiki.Invoke(list, "OnDragEnter", drag);
			Wiki.Invoke(list, "OnDragOver", drag);
			Assert.Equal(DragDropEffects.Copy, drag.Effect);
			Wiki.Invoke(list, "OnDragDrop", drag);
			Assert.Equal(before, wiki.Status(1));
			// The drop copies the file: the source stays, and a copy with the same content lands
			// in MainPage's attachments folder.
			Assert.True(File.Exists(file));
			Assert.Equal("note", File.ReadAllText(Path.Combine(wiki.Dir, "Attachments", "MainPage", "note.txt")));
			Assert.Equal("1 attachment", wiki.Status(2));
		}
	}
}
