using System;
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
	public void ASavedPageIsShownWithItsDateOnTheNextStartAndBackedUp()
	{
		using (Wiki wiki = new Wiki())
		{
			wiki.Save("MainPage", "Hello wiki");
			Assert.False(wiki.Get<ToolBar>("EditToolBar").Visible);
			using (Wiki again = new Wiki(wiki))
			{
				Assert.Equal("Hello wiki", again.Page.Text);
				Assert.StartsWith("MainPage was last modified on ", again.Status(1));
			}
			Assert.Single(Directory.GetFiles(Path.Combine(wiki.Dir, "Backups", "MainPage.backup")));
		}
	}
}
