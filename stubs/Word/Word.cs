// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word), which no registry
// serves and which needs Word itself behind COM. It is not Word: it holds only the members that the
// program calls. Pages are read as RTF through a RichTextBox, spelling is handed to WeCantSpell.Hunspell
// with the Hunspell dictionaries in /usr/share/hunspell, synonyms are read from the MyThes thesaurus in
// /usr/share/mythes, and PrintOut writes the document's text to standard output in place of a printer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using WeCantSpell.Hunspell;

namespace Microsoft.Office.Interop.Word
{
	public class Application
	{
		public static string DictionaryFolder = "/usr/share/hunspell";
		public static string ThesaurusFile = "/usr/share/mythes/th_en_US_v2";
		private static List<Language> installed;

		public Documents Documents;
		public Selection Selection;
		public bool CheckLanguage = true;
		internal Document active;

		public Application()
		{
			Documents = new Documents(this);
			Selection = new Selection(this);
		}

		public Languages Languages
		{
			get
			{
				if (installed == null)
				{
					installed = new List<Language>();
					if (Directory.Exists(DictionaryFolder))
					{
						string[] files = Directory.GetFiles(DictionaryFolder, "*.dic");
						Array.Sort(files);
						foreach (string dic in files)
							installed.Add(new Language(dic));
					}
				}
				return new Languages(installed);
			}
		}

		/// <summary>The installed language named by mainDictionary, matched on its full name and else
		/// on its language; else the active document's language.</summary>
		internal Language findLanguage(object mainDictionary)
		{
			string name = mainDictionary as string;
			if (name != null)
			{
				foreach (Language l in Languages)
					if (string.Compare(l.NameLocal, name, true) == 0) return l;
				foreach (Language l in Languages)
					if (l.matchesLanguageOf(name)) return l;
			}
			if (active != null && active.language != null) return active.language;
			foreach (Language l in Languages) return l;
			throw new InvalidOperationException("No dictionary is installed in " + DictionaryFolder);
		}

		/// <summary>
		/// Only mainDictionary is used here; the custom dictionaries and the ignoreUppercase and
		/// suggestionMode options are ignored, unlike Word, which applies them.
		/// </summary>
		public SpellingSuggestions GetSpellingSuggestions(string word, ref object customDictionary,
			ref object ignoreUppercase, ref object mainDictionary, ref object suggestionMode,
			ref object customDictionary2, ref object customDictionary3, ref object customDictionary4,
			ref object customDictionary5, ref object customDictionary6, ref object customDictionary7,
			ref object customDictionary8, ref object customDictionary9, ref object customDictionary10)
		{
			return new SpellingSuggestions(findLanguage(mainDictionary).words.Suggest(word));
		}

		public void PrintOut(ref object background, ref object append, ref object range, ref object outputFileName,
			ref object from, ref object to, ref object item, ref object copies, ref object pages,
			ref object pageType, ref object printToFile, ref object collate, ref object fileName,
			ref object activePrinterMacGX, ref object manualDuplexPrint, ref object printZoomColumn,
			ref object printZoomRow, ref object printZoomPaperWidth, ref object printZoomPaperHeight)
		{
			Console.WriteLine("Printing " + active.Name);
			Console.WriteLine(active.text);
		}

		/// <summary>
		/// languageId is ignored and one thesaurus file serves every word, unlike Word, which uses
		/// the thesaurus of the given language.
		/// </summary>
		public SynonymInfo get_SynonymInfo(string word, ref object languageId)
		{
			return new SynonymInfo(word, ThesaurusFile);
		}
	}

	public class Documents
	{
		private Application app;
		private int added;

		internal Documents(Application app) { this.app = app; }

		/// <summary>
		/// The template and the other arguments are ignored and the new document starts empty,
		/// unlike Word, which bases it on the given template.
		/// </summary>
		public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
		{
			return open1(new Document(app, "Document" + ++added, ""));
		}

		/// <summary>
		/// Only fileName is read; readOnly, the passwords, format, encoding and the other options
		/// are ignored, unlike Word, which honors them.
		/// </summary>
		public Document Open(ref object fileName, ref object confirmConversions, ref object readOnly,
			ref object addToRecentFiles, ref object passwordDocument, ref object passwordTemplate,
			ref object revert, ref object writePasswordDocument, ref object writePasswordTemplate,
			ref object format, ref object encoding, ref object visible)
		{
			using (System.Windows.Forms.RichTextBox reader = new System.Windows.Forms.RichTextBox())
			{
				reader.LoadFile((string)fileName);
				return open1(new Document(app, (string)fileName, reader.Text));
			}
		}

		private Document open1(Document doc)
		{
			doc.Activate();
			return doc;
		}
	}

	public interface _Document
	{
		void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument);
	}

	public class Document : _Document
	{
		internal string text;
		internal Language language;
		public string Name;
		public Application Application;

		internal Document(Application app, string name, string text)
		{
			Application = app;
			Name = name;
			this.text = text;
		}

		public void Activate() { Application.active = this; }

		public void Select()
		{
			Activate();
			Application.Selection.WholeStory();
		}

		/// <summary>Picks the installed dictionary that knows the most of the text's words.</summary>
		public void DetectLanguage()
		{
			int best = -1;
			foreach (Language l in Application.Languages)
			{
				int known = 0;
				foreach (Match m in Language.WordPattern.Matches(text))
					if (l.words.Check(m.Value)) known++;
				if (known > best) { best = known; language = l; }
			}
		}

		public ProofreadingErrors SpellingErrors
		{
			get
			{
				if (language == null) language = Application.findLanguage(null);
				List<Range> errors = new List<Range>();
				foreach (Match m in Language.WordPattern.Matches(text))
					if (!language.words.Check(m.Value)) errors.Add(new Range(m.Index, m.Value));
				return new ProofreadingErrors(errors);
			}
		}

		/// <summary>
		/// saveChanges is ignored and nothing is saved, unlike Word, which saves or discards the
		/// document as saveChanges asks; here Close only clears the active document.
		/// </summary>
		public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
		{
			if (Application.active == this) Application.active = null;
		}
	}

	public class Selection
	{
		private Application app;
		private int start, end;

		internal Selection(Application app) { this.app = app; }

		public void TypeText(string text)
		{
			Document doc = app.active;
			doc.text = doc.text.Substring(0, start) + text + doc.text.Substring(end);
			start = end = start + text.Length;
		}

		public void WholeStory()
		{
			start = 0;
			end = app.active.text.Length;
		}
	}

	public class Range
	{
		public int Start, End;
		public string Text;

		internal Range(int start, string text)
		{
			Start = start;
			End = start + text.Length;
			Text = text;
		}

		public void SetRange(int start, int end)
		{
			Start = start;
			End = end;
		}
	}

	public class ProofreadingErrors
	{
		private List<Range> errors;
		internal ProofreadingErrors(List<Range> errors) { this.errors = errors; }
		public int Count { get { return errors.Count; } }

		/// <summary>1-based, as Word's collections are; each call gives a new Range.</summary>
		public Range Item(int index)
		{
			Range r = errors[index - 1];
			return new Range(r.Start, r.Text);
		}
	}

	public class SpellingSuggestion
	{
		public string Name;
	}

	public class SpellingSuggestions : IEnumerable
	{
		private List<SpellingSuggestion> items = new List<SpellingSuggestion>();

		internal SpellingSuggestions(IEnumerable<string> words)
		{
			foreach (string w in words) items.Add(new SpellingSuggestion { Name = w });
		}

		public int Count { get { return items.Count; } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public class Language
	{
		internal static Regex WordPattern = new Regex(@"\p{L}+(?:'\p{L}+)*");
		private string dictionaryFile;
		private WordList loaded;
		private CultureInfo culture;

		internal Language(string dictionaryFile)
		{
			this.dictionaryFile = dictionaryFile;
			culture = new CultureInfo(Path.GetFileNameWithoutExtension(dictionaryFile).Replace('_', '-'));
		}

		public string NameLocal { get { return culture.NativeName; } }

		internal WordList words
		{
			get
			{
				if (loaded == null) loaded = WordList.CreateFromFiles(dictionaryFile);
				return loaded;
			}
		}

		/// <summary>True when name, such as "English (UK)", starts with this language's own or English name.</summary>
		internal bool matchesLanguageOf(string name)
		{
			string language = name.Split(' ', '(')[0];
			CultureInfo neutral = culture.IsNeutralCulture ? culture : culture.Parent;
			return string.Compare(language, neutral.NativeName, true) == 0
				|| string.Compare(language, neutral.EnglishName, true) == 0;
		}
	}

	public class Languages : IEnumerable
	{
		private List<Language> items;
		internal Languages(List<Language> items) { this.items = items; }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>A word's entry in a MyThes thesaurus: the .idx file gives the entry's byte offset in
	/// the .dat file, where a line "word|n" is followed by n lines "(pos)|synonym|synonym...".</summary>
	public class SynonymInfo
	{
		private List<string> meanings = new List<string>();
		private List<string[]> synonyms = new List<string[]>();

		internal SynonymInfo(string word, string thesaurus)
		{
			string key = word.Trim().ToLower() + "|";
			long offset = -1;
			if (key.Length > 1 && File.Exists(thesaurus + ".idx"))
				foreach (string line in File.ReadLines(thesaurus + ".idx"))
					if (line.StartsWith(key)) { offset = long.Parse(line.Substring(key.Length)); break; }
			if (offset < 0) return;
			using (FileStream dat = File.OpenRead(thesaurus + ".dat"))
			{
				dat.Seek(offset, SeekOrigin.Begin);
				StreamReader reader = new StreamReader(dat, Encoding.UTF8);
				int count = int.Parse(reader.ReadLine().Split('|')[1]);
				for (int i = 0; i < count; i++)
				{
					string[] parts = reader.ReadLine().Split('|');
					List<string> list = new List<string>();
					for (int j = 1; j < parts.Length; j++)
					{
						if (parts[j].EndsWith("(antonym)")) continue;
						int note = parts[j].IndexOf(" (");
						list.Add(note < 0 ? parts[j] : parts[j].Substring(0, note));
					}
					if (list.Count == 0) continue;
					meanings.Add(list[0] + " " + parts[0]);
					synonyms.Add(list.ToArray());
				}
			}
		}

		public bool Found { get { return meanings.Count > 0; } }
		public object MeaningList { get { return meanings.ToArray(); } }

		/// <summary>The synonyms of a meaning given by its 1-based number or its text.</summary>
		public object get_SynonymList(ref object meaning)
		{
			int index = meaning is int ? (int)meaning - 1 : meanings.IndexOf((string)meaning);
			return synonyms[index];
		}
	}
}
