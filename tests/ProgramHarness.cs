using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using 電子カルテ;

/// <summary>The program started as Program.Main starts it, less Application.Run, in a start folder holding a copy of
/// the shipped data (the test host's folder, where 共通処理.環境取得 looks). Message boxes and dialogs it opens are
/// answered in turn from Answers: a button text for a message box, or an action on the dialog; a box with no answer
/// waiting gets its first button. Every box's text is kept in Messages.</summary>
sealed class ProgramHarness : IDisposable
{
	public const string Clinic = "テスト診療所,,1000001,東京都千代田区1-1,,03-0000-0000,,,,2:診療所,院内,保険医療機関コード,1234567";
	public const string Admin = "admin,内科,管理者,ｶﾝﾘｼｬ,システム管理者,apass,,×,×,×,×,×,×,×,×,×,○,○,○,×,×";
	public const string Doctor = "d1,内科,医師一郎,ｲｼｲﾁﾛｳ,医者,dpass,,○,○,○,○,○,○,○,○,○,△,○,○,○,○";
	static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");

	public readonly TempStartFolder Dir = new TempStartFolder(withShippedData: true, atExecutable: true);
	public readonly Queue<object> Answers = new Queue<object>();
	public readonly List<string> Messages = new List<string>();
	public FormMain Main;
	readonly Timer timer = new Timer { Interval = 50 };
	readonly Form[] before = Application.OpenForms.Cast<Form>().ToArray();
	readonly HashSet<Form> seen;

	/// <summary>With masters, the clinic and the users above are on file, so the program starts at the login.</summary>
	public ProgramHarness(bool masters = true)
	{
		seen = new HashSet<Form>(before);
		if (masters)
		{
			Write(@"data\共通\マスタ医療機関.CSV", Clinic);
			Write(@"data\共通\マスタ利用者.CSV", Admin, Doctor);
		}
		timer.Tick += Answer;
		timer.Start();
	}

	public ProgramHarness Start()
	{
		共通処理.環境取得();
		共変.受付一覧 = new 共構_受付[0];
		Main = new FormMain();
		Main.Show();
		Application.DoEvents();
		return this;
	}

	void Answer(object sender, EventArgs e)
	{
		foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
		{
			// the windows of a consultation stay open: the test works them
			if (f == Main || !f.Visible || !seen.Add(f) || f is KarteControl.KarteForm || f is KarteControl.FloatingToolBar) continue;
			bool box = f.GetType().Name == "MessageBoxForm";
			object answer = Answers.Count > 0 && (Answers.Peek() is string) == box ? Answers.Dequeue() : null;
			if (box)
			{
				Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
				Button[] buttons = f.Controls.OfType<Button>().ToArray();
				answer = buttons.FirstOrDefault(b => b.Text == (string)answer) ?? buttons.First();
			}
			// run from the dialog's own loop, so that boxes it opens in turn are answered too
			// (an action that fails leaves its text in Messages and closes the dialog, so that no test hangs on it)
			Action run = answer is Button b1 ? (Action)b1.PerformClick : answer is Action<Form> act ? () => act(f) : (Action)f.Close;
			f.BeginInvoke((Action)(() => { try { run(); } catch (Exception x) { Messages.Add(x.ToString()); f.Close(); } }));
		}
	}

	/// <summary>Waits while the program's timers and boxes run.</summary>
	public void Pump(int ms = 300)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
	}

	public static T Get<T>(object owner, string field)
	{
		for (Type t = owner.GetType(); ; t = t.BaseType)
			if (t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) is FieldInfo f)
				return (T)f.GetValue(owner);
	}

	public T Screen<T>(string field) => Get<T>(Main, field);

	public string Title => Get<string>(Main, "Msタイトル1");

	public void Menu(string item) => Screen<MenuItem>(item).PerformClick();

	public static void Click(object owner, string button) => Get<Button>(owner, button).PerformClick();

	/// <summary>Raises a control's event as its On… method does, for events the program handles itself.</summary>
	public static void Raise(Control c, string on, EventArgs e) =>
		typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });

	/// <summary>Types a cell as the user does: the cell becomes the active one, then takes the text.</summary>
	public static void Cell(Sheet sheet, int column, int row, string text)
	{
		sheet.ActivePosition = new Position(column, row);
		sheet.SetCellInfo(column, row, CellInfo.Value, text);
	}

	/// <summary>Form項目入力 asking for a number: the value typed, then OK.</summary>
	public static Action<Form> ValueDialog(string value) => f =>
	{
		Control panel = f.Controls.Find("panel値", true)[0];
		panel.Controls.OfType<TextBox>().Single().Text = value;
		panel.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
	};

	/// <summary>Form項目入力 asking for the usage (UserControlオーダ用法設定): the usage clicked, then OK.</summary>
	public static Action<Form> UsageDialog(string usage) => f =>
	{
		var panel = (UserControl)f.Controls.Find("userControlオーダ用法設定1", true)[0];
		var list = Get<ListView>(panel, "listView一覧");
		list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == usage).Selected = true;
		Raise(list, "OnClick", EventArgs.Empty);
		Click(panel, "buttonOK");
	};

	/// <summary>Logs in on the login screen: the password typed, then a double click on the user.</summary>
	public void Login(string id, string password)
	{
		var login = Screen<UserControlログイン>("userControlログイン1");
		Get<TextBox>(login, "textBoxPass").Text = password;
		var list = Get<ListView>(login, "listView一覧");
		list.Items.Cast<ListViewItem>().First(i => i.Text == id).Selected = true;
		Raise(list, "OnDoubleClick", EventArgs.Empty);
	}

	/// <summary>Picks a patient in the menu screen's list.</summary>
	public void Pick(string id)
	{
		var list = Get<ListView>(Screen<UserControl患者一覧>("userControl患者一覧1"), "listView一覧");
		list.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == id).Selected = true;
	}

	public string[] List() => Get<ListView>(Screen<UserControl患者一覧>("userControl患者一覧1"), "listView一覧")
		.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

	public void Write(string file, params string[] lines)
	{
		string path = Path.Combine(Dir.Path, file.Replace('\\', '/'));
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllLines(path, lines, Sjis);
	}

	/// <summary>A ministry file of tests/厚生省, put in data\厚生省.</summary>
	public void Ministry(string file)
	{
		Directory.CreateDirectory(Path.Combine(Dir.Path, "data", "厚生省"));
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "厚生省", file), Path.Combine(Dir.Path, "data", "厚生省", file));
	}

	public string[] Read(string file)
	{
		string path = Path.Combine(Dir.Path, file.Replace('\\', '/'));
		return File.Exists(path) ? File.ReadAllLines(path, Sjis) : null;
	}

	public string Ini(string key) => File.ReadAllLines(Path.Combine(Dir.Path, "data/電子カルテ.ini")).FirstOrDefault(l => l.StartsWith(key + "="))?.Substring(key.Length + 1);

	public void SetIni(string key, string value)
	{
		string path = Path.Combine(Dir.Path, "data/電子カルテ.ini");
		File.WriteAllLines(path, File.ReadAllLines(path).Select(l => l.StartsWith(key + "=") ? key + "=" + value : l));
	}

	public void Dispose()
	{
		timer.Dispose();
		foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray())
			f.Dispose();
		Main?.Dispose();
		Dir.Dispose();
	}
}
