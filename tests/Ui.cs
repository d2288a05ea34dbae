using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Thufir;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The main window on a data folder, driven through its own controls and handlers.</summary>
class Wiki : IDisposable
{
	public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	public static readonly string SettingsFile = Application.ExecutablePath + "app.ini";
	public readonly string Dir;
	public readonly MainWindow Window;

	/// <summary>Starts on a new data folder, or restarts on the settings that an earlier window saved.</summary>
	public Wiki(Wiki restartOf = null, bool restart = false)
	{
		GC.Collect();
		GC.WaitForPendingFinalizers();
		Dir = restartOf != null ? restartOf.Dir : Path.Combine(Path.GetTempPath(), "wiki" + Guid.NewGuid().ToString("N"));
		if (restartOf == null && !restart) File.WriteAllText(SettingsFile, "1\nBASEDIR=" + Dir + "\n");
		Window = new MainWindow();
		Window.Show();
		Application.DoEvents();
	}

	public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }
	public static object Invoke(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
	public T Get<T>(string name) { return Field<T>(Window, name); }
	public BTORichTextBox Page { get { return Get<BTORichTextBox>("richTextBox1"); } }
	public string Status(int panel) { return Get<StatusBarPanel>("statusBarPanel" + panel).Text; }
	public void Click(string name) { Get<MenuItem>(name).PerformClick(); }
	public void Press(string name) { Get<Button>(name).PerformClick(); }

	public void Toolbar(string name)
	{
		Invoke(Get<ToolBar>("EditToolBar"), "OnButtonClick", new ToolBarButtonClickEventArgs(Get<ToolBarButton>(name)));
	}

	public void Type(string text)
	{
		Page.SelectAll();
		Page.SelectedText = text;
	}

	public void Save(string page, string text)
	{
		Go(page);
		Press("Begin_EditMode_Button");
		Type(text);
		Toolbar("toolBarButtonSave");
	}

	public void Go(string page)
	{
		Get<TextBox>("textBox1").Text = page;
		Press("Go_Button");
	}

	public void Dispose()
	{
		Window.Dispose();
	}
}

/// <summary>Answers, in order, the modal dialogs that open while it lives, from a timer that the
/// dialog's own message loop runs. A dialog past the last answer, or one that opens while an answer
/// runs, is closed; an answer's failure fails the test.</summary>
class Dialogs : IDisposable
{
	readonly Queue<Action<Form>> answers;
	readonly HashSet<Form> answered = new HashSet<Form>();
	readonly Timer timer = new Timer { Interval = 50 };
	// Mono fires no timer while its own tick runs, so a second one closes the dialogs that open during an answer.
	readonly Timer nested = new Timer { Interval = 50 };
	bool busy;
	Exception failure;
	public readonly List<string> Seen = new List<string>();

	public Dialogs(params Action<Form>[] answers)
	{
		this.answers = new Queue<Action<Form>>(answers);
		timer.Tick += tick;
		nested.Tick += tick;
		timer.Start();
		nested.Start();
	}

	void tick(object sender, EventArgs e)
	{
		foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
		{
			if (!f.Modal || !f.Visible || !answered.Add(f)) continue;
			// A dialog that closes may be shown again and answered again.
			f.FormClosed += (s, a) => answered.Remove(f);
			// A message box keeps its text in a field of its own.
			Seen.Add(f.Text + ": " + string.Join(" ", f.GetType().GetFields(Wiki.Any)
				.Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
			if (busy || answers.Count == 0) { f.Close(); return; }
			busy = true;
			try { answers.Dequeue()(f); }
			catch (Exception ex) { failure = failure ?? ex; f.Close(); }
			busy = false;
			return;
		}
	}

	public static T Control<T>(Form f, string name) { return Wiki.Field<T>(f, name); }

	public void Dispose()
	{
		timer.Dispose();
		nested.Dispose();
		if (failure != null) throw new Exception("An answer failed", failure);
	}
}
