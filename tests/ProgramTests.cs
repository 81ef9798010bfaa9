/*
 * Drives the program's front-desk work the way a user would, through ProgramHarness: each test
 * starts it, logs someone in, and works menus, sheet cells and dialogs. It then checks the window
 * title, the messages shown, the CSV files under data, and the rows read back through 共通DB. Each
 * prompt is answered ahead of time by queuing a string or an Action<Form> on p.Answers before the
 * step that raises it, so the queue must follow the order the prompts appear. Some tests seed
 * files, ini values or reception rows before Start, so the program finds them when it starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>The program's front-desk jobs, driven through its menus, screens and sheets as a user works them.</summary>
public class ProgramTests
{
	/// <summary>
	/// Finds the named screen's UserControl and, inside it, an ElTabelle Sheet; sheet全体 is the main
	/// grid, and other grids such as sheet住所 are named by the caller.
	/// </summary>
	static Sheet Sheet(ProgramHarness p, string screen, string sheet = "sheet全体") => Get<Sheet>(p.Screen<UserControl>(screen), sheet);

	internal static ProgramHarness LoggedIn(string id = "d1", string password = "dpass")
	{
		var p = new ProgramHarness().Start();
		p.Login(id, password);
		return p;
	}

	/// <summary>On the user screen: a new row with code, name, kana, 職種 (its default rights follow) and password.</summary>
	static void AddUser(ProgramHarness p, string code, string 職種, string password)
	{
		// 行追加 appends an empty row, so the new row is always the last one. With three users
		// listed, MaxRows becomes 4 and the row filled is 3.
		Click(p.Screen<UserControl>("userControlメンテ1"), "button行追加");
		Sheet s = Sheet(p, "userControlメンテ1");
		int row = s.MaxRows - 1;
		// Columns 2 and 6 are left empty, which is why the saved user line reads
		// "code,,name,kana,job,password,," before the rights.
		Cell(s, 1, row, code);
		Cell(s, 3, row, code + "名");
		Cell(s, 4, row, "ｶﾅ");
		Cell(s, 5, row, 職種);
		Cell(s, 7, row, password);
	}

	/// <summary>Ends a maintenance or patient screen with 終了, answering its "登録処理を行いますか？".</summary>
	static void Finish(ProgramHarness p, string screen, string answer = "Yes")
	{
		// The answer is queued before the click because the 登録処理 question is asked while 終了 is
		// being handled.
		p.Answers.Enqueue(answer);
		Click(p.Screen<UserControl>(screen), "button終了");
	}

	/// <summary>A new patient typed on the registration screen (患者 → 新規患者登録) and saved.</summary>
	internal static void Register(ProgramHarness p, string id, string name, string birth = "19800102")
	{
		p.Menu("menuItem患者登録");
		Sheet s = Sheet(p, "userControl患者登録1");
		// Column 0, rows 0 to 5 hold ID, name, kana, sex, birth date and "A". The "A" comes back
		// as the second field of 患者情報2.CSV.
		foreach (var (row, text) in new[] { (0, id), (1, name), (2, "ﾔﾏﾀﾞ"), (3, "男"), (4, birth), (5, "A") }) Cell(s, 0, row, text);
		// Row 1 of the address sheet becomes the seventh field of 患者連絡先.CSV.
		Cell(Sheet(p, "userControl患者登録1", "sheet住所"), 0, 1, "東京都千代田区");
		Finish(p, "userControl患者登録1");
	}

	internal static 共構_受付 Reception(string id)
	{
		// Queries again before each read so the result reflects what the program has written
		// since. The assert makes a failed query stop the test.
		Assert.True(共通DB.検索(301, true));
		// With no matching row this yields the default value, whose 患者ID is null; the past-days
		// test relies on that to show a row is gone.
		return 共変.受付一覧.FirstOrDefault(r => r.N01_患者ID == id);
	}

	static void ReceptionRow(string id, string state, string day)
	{
		// The reception time is the day plus 0930, which the patient list shows as 09:30; d1 is
		// recorded as the doctor.
		共変.受付 = new 共構_受付 { N01_患者ID = id, N02_伝言 = "", N03_状態 = state, N04_検査状態 = "", N05_受診日 = day, N07_受付日時 = day + "0930", N09_医師ID = "d1" };
		// 共変.受付 is set first because this call is given only 301 and a select for this patient,
		// not the row itself.
		共通DB.登録更新(301, "select * from 受付テーブル where 患者ID='" + id + "'");
	}

	/// <summary>The reception dialog (Form項目入力 hosting UserControl患者受付): picks a doctor (index in its list,
	/// 0 = none) unless in 伝言 mode, sets the message, then OK.</summary>
	internal static Action<Form> ReceptionDialog(int doctor, string message) => f =>
	{
		// Find with true searches nested controls, because the panel sits inside the dialog's own
		// layout.
		var panel = (UserControl患者受付)f.Controls.Find("userControl患者受付1", true)[0];
		var doctors = Get<ComboBox>(panel, "comboBox担当医師");
		// The doctor list is disabled in 伝言 mode, so the index is set only when it can change.
		// Index 0 selects no doctor, which OK rejects.
		if (doctors.Enabled) doctors.SelectedIndex = doctor;
		Get<ComboBox>(panel, "comboBox伝言").Text = message;
		Click(panel, "buttonOK");
	};

	[Fact]
	public void FirstRunSetsUpTheClinicThenUsersWithAnAdministratorThenLogsIn()
	{
		// masters: false starts with no clinic or user master, so the program opens the
		// maintenance screen instead of the login screen.
		using (var p = new ProgramHarness(masters: false).Start())
		{
			Assert.True(p.Screen<UserControl>("userControlメンテ1").Visible);
			Sheet s = Sheet(p, "userControlメンテ1");
			string[] clinic = Clinic.Split(',');
			// The clinic line is typed one field per row down column 0. Row 13 takes the link
			// choice, which 終了 saves with the other fields.
			for (int row = 0; row < clinic.Length; row++) Cell(s, 0, row, clinic[row]);
			Cell(s, 0, 13, "なし");
			Finish(p, "userControlメンテ1");
			// The fields come back joined into the same single comma line.
			Assert.Equal(new[] { Clinic }, p.Read(@"data\共通\マスタ医療機関.CSV"));

			// a doctor alone is refused: one システム管理者 is needed
			AddUser(p, "d1", "医者", "dpass");
			Finish(p, "userControlメンテ1");
			Assert.StartsWith("システム管理者が必要です。", p.Messages.Last());
			// Refusing the save writes no user file at all.
			Assert.Null(p.Read(@"data\共通\マスタ利用者.CSV"));
			AddUser(p, "admin", "システム管理者", "apass");
			Finish(p, "userControlメンテ1");
			// Rights follow the job from the eighth field on: 医者 gets ○ in all but the tenth right
			// (△), while システム管理者 gets mostly ×, with ○ only in the sixteenth to eighteenth.
			Assert.Equal(new[] { "d1,,d1名,ｶﾅ,医者,dpass,,○,○,○,○,○,○,○,○,○,△,○,○,○,○",
				"admin,,admin名,ｶﾅ,システム管理者,apass,,×,×,×,×,×,×,×,×,×,○,○,○,×,×" }, p.Read(@"data\共通\マスタ利用者.CSV"));

			// Once the clinic and an administrator exist, the program moves on to login.
			Assert.True(p.Screen<UserControl>("userControlログイン1").Visible);
			p.Login("admin", "apass");
			Assert.Equal("メニュー画面", p.Title);
		}
	}

	[Fact]
	public void UnreadableDatabaseOpensTheSettingsScreenThatPointsAtTheServer()
	{
		using (var p = new ProgramHarness())
		{
			// The harness is built but not started, so the database file can be removed before the
			// program first looks for it.
			File.Delete(Path.Combine(p.Dir.Path, "data/患者一覧.mdb"));
			string server = Path.Combine(p.Dir.Path, "server");
			Directory.CreateDirectory(server);
			File.WriteAllText(Path.Combine(server, "電子カルテ.exe"), "");
			// The queue order matters: "OK" answers the first message, and the action then fills
			// the settings screen's open-file dialog.
			p.Answers.Enqueue("OK");
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				var dialog = Get<OpenFileDialog>(p.Screen<UserControl>("userControl環境設定1"), "openFileDialog1");
				Get<ComboBox>(dialog, "fileNameComboBox").Text = Path.Combine(server, "電子カルテ.exe");
				Get<Button>(dialog, "openSaveButton").PerformClick();
			}));
			p.Start();
			Assert.Equal("環境設定画面", p.Title);
			// The chosen file's folder is stored as サーバ接続先, not the file path.
			Assert.Equal(server, p.Ini("サーバ接続先"));
			Assert.StartsWith("環境設定処理が完了しました。", p.Messages.Last());
		}
	}

	[Fact]
	public void LoginRefusesAWrongPasswordAndTakesTheRightOne()
	{
		using (var p = new ProgramHarness().Start())
		{
			Assert.Equal("ログイン画面", p.Title);
			p.Login("d1", "wrong");
			// Single proves the wrong password raised exactly one message.
			Assert.Equal("パスワードが違っています。\n\n", p.Messages.Single());
			Assert.Equal("ログイン画面", p.Title);
			p.Login("d1", "dpass");
			Assert.Equal("メニュー画面", p.Title);
			// A successful login writes the user's ID to the ini.
			Assert.Equal("d1", p.Ini("ID"));
			Assert.True(p.Screen<MenuItem>("menuItem患者登録").Enabled);
		}
	}

	[Fact]
	public void RightsOfTheUsersJobDecideTheMenus()
	{
		using (var p = new ProgramHarness())
		{
			// The user master is written before Start so it is read at startup; the nurse row is
			// given ×, ○ and △ rights.
			p.Write(@"data\共通\マスタ利用者.CSV", Admin, Doctor, "n1,内科,看護花子,ｶﾝｺﾞ,看護師,npass,,×,○,△,△,×,×,△,△,△,△,△,×,○,×");
			p.Start().Login("n1", "npass");
			Assert.False(p.Screen<MenuItem>("menuItem患者登録").Enabled);
			Assert.False(p.Screen<MenuItem>("menuItem患者診療").Enabled);
			Assert.True(p.Screen<MenuItem>("menuItem患者閲覧").Enabled);
			Assert.False(p.Screen<MenuItem>("menuItemバックアップ復元").Enabled);
			// 戻る logs out to the login screen, so a second user can log in within the same run.
			p.Menu("menuItem戻る");
			p.Login("admin", "apass");
			Assert.True(p.Screen<MenuItem>("menuItem利用者").Enabled);
			// The administrator gets 利用者 but still not patient registration, since that right is ×
			// in its row.
			Assert.False(p.Screen<MenuItem>("menuItem患者登録").Enabled);
		}
	}

	[Fact]
	public void LogOutThenExitWritesTheWindowSize()
	{
		using (var p = LoggedIn())
		{
			p.Menu("menuItem戻る");
			Assert.Equal("ログイン画面", p.Title);
			p.Main.Size = new System.Drawing.Size(900, 700);
			p.Menu("menuItem終了");
			// The window size is written to the ini only when the program exits through 終了.
			Assert.Equal("900", p.Ini("横"));
			Assert.Equal("700", p.Ini("縦"));
		}
	}

	[Fact]
	public void AnUnapprovedVisitIsAskedAboutBeforeLeavingTheMenu()
	{
		using (var p = new ProgramHarness())
		{
			// 環境取得 fills 共変.環境 before Start, so マシン起動年月日 is available to date the seeded row.
			共通処理.環境取得();
			ReceptionRow("1001", "診療済", 共変.環境.マシン起動年月日);
			p.Start().Login("d1", "dpass");
			p.Answers.Enqueue("No");
			p.Menu("menuItem戻る");
			p.Answers.Enqueue("No");
			p.Menu("menuItem終了");
			// Each exit path asks once; answering No to both leaves the menu open.
			Assert.Equal(2, p.Messages.Count(m => m == "承認が未完了な患者が存在します。終了してよろしいですか？"));
			Assert.Equal("メニュー画面", p.Title);
			// The cancelled exit wrote no size, so the ini keeps its earlier height.
			Assert.Equal("750", p.Ini("縦"));
		}
	}

	[Fact]
	public void ReceptionRowsOfPastDaysGoAtTheLoginScreen()
	{
		using (var p = new ProgramHarness())
		{
			共通処理.環境取得();
			ReceptionRow("1001", "受付済", DateTime.Today.AddDays(-1).ToString("yyyyMMdd"));
			ReceptionRow("1002", "受付済", 共変.環境.マシン起動年月日);
			p.Start();
			// Rows from earlier days are removed as soon as the program starts, before anyone logs
			// in; today's row stays.
			Assert.Null(Reception("1001").N01_患者ID);
			Assert.Equal("受付済", Reception("1002").N03_状態);
		}
	}

	[Fact]
	public void PatientListShowsEveryPatientTodaysReceptionFirst()
	{
		using (var p = new ProgramHarness())
		{
			共通処理.環境取得();
			foreach (var (id, name) in new[] { ("1001", "山田太郎"), ("1002", "鈴木花子") })
			{
				// CsvWrite(201) takes both 共変.環境.患者ID and 共変.患者情報1, so both are set before each
				// call.
				共変.環境.患者ID = id;
				共変.患者情報1 = new[] { new 共構_患者情報1 { N01_患者ID = id, N02_名称 = name, N03_カナ = "ｶﾅ", N04_性別 = "男", N05_生年月日 = "19800102", N09_データ変更日時 = "", N10_データ変更者ID = "", N11_削除フラグ = "0" } };
				共通処理F.CsvWrite(201);
			}
			ReceptionRow("1002", "受付済", 共変.環境.マシン起動年月日);
			p.Start().Login("d1", "dpass");
			// Each list line reads state|time|ID|name|kana|sex|birth|doctor name|message|test
			// mark. The patient received today comes first, with 0930 shown as 09:30 and d1 shown
			// by the name from the user master.
			Assert.Equal(new[] { "受付済|09:30|1002|鈴木花子|ｶﾅ|男|19800102|医師一郎||", "||1001|山田太郎|ｶﾅ|男|19800102|||" }, p.List());
		}
	}

	[Fact]
	public void NewPatientIsCheckedThenWrittenToItsFilesAndTheDatabase()
	{
		using (var p = LoggedIn())
		{
			Register(p, "1001", "山田太郎", birth: "");
			// An empty birth date is refused and the registration screen stays open for
			// correction.
			Assert.Equal("生年月日が未入力です。\n", p.Messages.Last());
			Assert.Equal("患者情報画面", p.Title);
			Cell(Sheet(p, "userControl患者登録1"), 0, 4, "19800102");
			Finish(p, "userControl患者登録1");
			Assert.Equal("メニュー画面", p.Title);
			Assert.StartsWith("1001,山田太郎,ﾔﾏﾀﾞ,男,19800102,", p.Read(@"data\患者\1001\患者情報\患者情報1.CSV").Single());
			Assert.StartsWith("1001,A,,,", p.Read(@"data\患者\1001\患者情報\患者情報2.CSV").Single());
			Assert.StartsWith("1001,,,,,,東京都千代田区,", p.Read(@"data\患者\1001\患者情報\患者連絡先.CSV").Single());
			Assert.True(共通DB.検索(241, true));
			Assert.Equal("山田太郎", 共変.患者情報一覧1.Single().N02_名称);
			// A new patient has no reception yet, so the list line starts with two empty fields.
			Assert.Contains("||1001|山田太郎|ﾔﾏﾀﾞ|男|19800102|||", p.List());

			// an ID already on file is refused
			Register(p, "1001", "鈴木花子");
			Assert.Equal("コードの重複があります。\n", p.Messages.Last());
			// Answering No leaves the refused patient unsaved, so the list still holds one row.
			Finish(p, "userControl患者登録1", "No");
			Assert.Single(p.List());
		}
	}

	[Fact]
	public void PatientUpdateShowsTheRecordAndAChangedIdMovesIt()
	{
		using (var p = LoggedIn())
		{
			Register(p, "1001", "山田太郎");
			// Pick selects the patient in the list; 患者変更 then opens the registration screen filled
			// from that patient's files.
			p.Pick("1001");
			p.Menu("menuItem患者変更");
			Sheet s = Sheet(p, "userControl患者登録1");
			Assert.Equal("山田太郎", s[0, 1].Value);
			Assert.Equal("東京都千代田区", Sheet(p, "userControl患者登録1", "sheet住所")[0, 1].Value);
			Cell(s, 0, 0, "2001");
			Cell(s, 0, 1, "山田一郎");
			Finish(p, "userControl患者登録1");
			// Changing the ID moves the patient: the old folder's file is gone and the address
			// comes with it to the new folder.
			Assert.Null(p.Read(@"data\患者\1001\患者情報\患者情報1.CSV"));
			Assert.StartsWith("2001,山田一郎,", p.Read(@"data\患者\2001\患者情報\患者情報1.CSV").Single());
			Assert.StartsWith("2001,,,,,,東京都千代田区,", p.Read(@"data\患者\2001\患者情報\患者連絡先.CSV").Single());
			Assert.True(共通DB.検索(241, true));
			Assert.Equal("2001,山田一郎", string.Join(";", 共変.患者情報一覧1.Select(k => k.N01_患者ID + "," + k.N02_名称)));
		}
	}

	[Fact]
	public void ReceptionTakesADoctorAndAMessage()
	{
		using (var p = LoggedIn())
		{
			Register(p, "1001", "山田太郎");
			p.Pick("1001");
			// One dialog is used twice: OK with no doctor shows an error and the dialog stays
			// open, then doctor 1 with a message is accepted.
			p.Answers.Enqueue(new Action<Form>(f => { ReceptionDialog(0, "")(f); ReceptionDialog(1, "急患")(f); }));
			p.Menu("menuItem患者受付");
			Assert.Contains("医師が選択されていません。\n", p.Messages);
			共構_受付 r = Reception("1001");
			Assert.Equal(("受付済", "d1", "急患", 共変.環境.マシン起動年月日), (r.N03_状態, r.N09_医師ID, r.N02_伝言, r.N05_受診日));
			Assert.StartsWith("受付済|", p.List().Single());
			Assert.EndsWith("|医師一郎|急患|", p.List().Single());

			// not while the patient is in consultation
			ReceptionRow("1001", "診療中", 共変.環境.マシン起動年月日);
			p.Menu("menuItem患者受付");
			Assert.Equal("既に診療中のため受付出来ません。\n", p.Messages.Last());
		}
	}

	[Fact]
	public void CancelledReceptionClearsTheStateOnlyFromReceived()
	{
		using (var p = LoggedIn())
		{
			Register(p, "1001", "山田太郎");
			p.Pick("1001");
			p.Answers.Enqueue(ReceptionDialog(1, ""));
			p.Menu("menuItem患者受付");
			p.Menu("menuItem患者受付取消");
			共構_受付 r = Reception("1001");
			// Cancelling keeps the row but clears state, doctor and time to empty strings.
			Assert.Equal(("", "", ""), (r.N03_状態, r.N09_医師ID, r.N07_受付日時));
			p.Menu("menuItem患者受付取消");
			// After the cancel the state is no longer 受付済, so a second cancel is refused.
			Assert.Equal("”受付済”以外は取り消し出来ません。\n", p.Messages.Last());
		}
	}

	[Fact]
	public void MessageIsStoredWithTheReception()
	{
		using (var p = LoggedIn())
		{
			Register(p, "1001", "山田太郎");
			p.Pick("1001");
			p.Answers.Enqueue(ReceptionDialog(1, "急患"));
			p.Menu("menuItem患者受付");
			// In 伝言 mode the doctor list is disabled, so index 0 is ignored and d1 stays as the
			// doctor.
			p.Answers.Enqueue(ReceptionDialog(0, "薬のみ"));
			p.Menu("menuItem伝言");
			Assert.Equal(("薬のみ", "d1"), (Reception("1001").N02_伝言, Reception("1001").N09_医師ID));
			Assert.EndsWith("|薬のみ|", p.List().Single());
		}
	}

	[Fact]
	public void TestResultMarkToggles()
	{
		using (var p = LoggedIn())
		{
			Register(p, "1001", "山田太郎");
			p.Pick("1001");
			// The 検査結果 menu works even without a reception: the first use sets ● and the next
			// clears it.
			p.Menu("menuItem検査結果");
			Assert.Equal("●", Reception("1001").N04_検査状態);
			Assert.EndsWith("|●", p.List().Single());
			p.Menu("menuItem検査結果");
			Assert.Equal("", Reception("1001").N04_検査状態);
		}
	}

	[Fact]
	public void PatientListRefreshesOnTheTimer()
	{
		using (var p = new ProgramHarness())
		{
			// The timer interval is set before Start so the patient list picks it up.
			p.SetIni("タイマー", "100");
			p.Start().Login("d1", "dpass");
			Register(p, "1001", "山田太郎");
			ReceptionRow("1001", "受付済", 共変.環境.マシン起動年月日);
			// A row written behind the screen's back is not shown until the list refreshes.
			Assert.StartsWith("||1001|", p.List().Single());
			// Pump runs the message loop long enough for the timer to fire and reload the list.
			p.Pump();
			Assert.StartsWith("受付済|09:30|1001|", p.List().Single());
		}
	}

	[Fact]
	public void ClinicMaintenanceSavesAndReadsBackTheClinicAndTheLink()
	{
		using (var p = LoggedIn("admin", "apass"))
		{
			p.Menu("menuItem医療機関");
			Sheet s = Sheet(p, "userControlメンテ1");
			Assert.Equal("テスト診療所", s[0, 0].Value);
			Cell(s, 0, 0, "新診療所");
			Cell(s, 0, 13, "あり");
			Finish(p, "userControlメンテ1");
			// The link choice あり is stored in the ini as 連動有無 = 1.
			Assert.Equal("1", p.Ini("連動有無"));
			Assert.StartsWith("新診療所,,1000001,", p.Read(@"data\共通\マスタ医療機関.CSV").Single());
			Assert.False(p.Screen<MenuItem>("menuItem患者登録").Enabled);
			p.Menu("menuItem医療機関");
			// s was taken before reopening, so this reads the same Sheet instance, which the
			// screen fills again.
			Assert.Equal(("新診療所", "あり"), (s[0, 0].Value, s[0, 13].Value));
		}
	}

	[Fact]
	public void UserMaintenanceAddsEditsAndDeletesUsersWithTheRightsOfTheirJob()
	{
		using (var p = LoggedIn("admin", "apass"))
		{
			p.Menu("menuItem利用者");
			Sheet s = Sheet(p, "userControlメンテ1");
			// Row 0 holds the administrator and row 1 the doctor, so the three added users land in
			// rows 2 to 4.
			Assert.Equal("d1", s[1, 1].Value);
			AddUser(p, "n1", "看護師", "npass");
			AddUser(p, "r1", "受付", "rpass");
			AddUser(p, "x1", "検査技師", "xpass");
			Cell(s, 3, 1, "医師二郎");
			// Position is column then row, so (1, 4) points at the last added row, x1, which 行削除
			// removes.
			s.ActivePosition = new Position(1, 4);
			Click(p.Screen<UserControl>("userControlメンテ1"), "button行削除");
			Finish(p, "userControlメンテ1");
			Assert.Equal(new[] { Admin, Doctor.Replace("医師一郎", "医師二郎"),
				"n1,,n1名,ｶﾅ,看護師,npass,,×,○,△,△,×,×,△,△,△,△,△,×,○,×",
				"r1,,r1名,ｶﾅ,受付,rpass,,○,○,△,△,×,×,△,△,△,×,×,×,○,×" }, p.Read(@"data\共通\マスタ利用者.CSV"));
			p.Menu("menuItem利用者");
			// After the delete, four users remain: admin, d1, n1 and r1.
			Assert.Equal(("医師二郎", 4), (s[3, 1].Value, s.MaxRows));
		}
	}
}
