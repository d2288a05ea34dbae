using System;
using Word = Microsoft.Office.Interop.Word;

namespace Thufir
{
	/// <summary>
	/// Holds the Word application that the spellchecker, the thesaurus and printing drive.
	/// </summary>
	public class WordConnector
	{
		public Word.Application wordApplication;

		public WordConnector()
		{
			wordApplication = new Word.Application();
		}
	}
}
