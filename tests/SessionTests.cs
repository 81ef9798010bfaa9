/*
 * Tests each mode of a patient's consultation session by driving the real forms through
 * ProgramHarness. Received builds a started program with masters, logs in d1, and registers,
 * receives and picks patient 1001. Session opens a mode from the patient menu and returns the
 * session form, which helpers fill through reflection and End closes through its 終了 menu. Dialog
 * answers are queued before the step that opens them and are taken in the order the dialogs
 * appear. Results are read back with 共通処理F.CsvRead into the static 共変 arrays, chosen by 共変.環境
 * values set just before each read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using KarteControl;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>The consultation session of one patient, opened from the patient menu in each of its modes.</summary>
public class SessionTests
{
	/// <summary>A registered patient 1001, received for d1 (or as receive brings it), picked in the list.</summary>
	internal static ProgramHarness Received(Action<ProgramHarness> before = null, Action<ProgramHarness> receive = null)
	{
		// before runs after the clinic and user masters are written but before Start, so it can
		// add files the program reads when it starts, such as a ministry file or a doctor's set
		// orders.
		var p = new ProgramHarness();
		before?.Invoke(p);
		// the doctor's disease master: a row with no category (分類なし) is offered in the diagnosis window
		p.Write(@"data\共通\マスタ傷病名.CSV", "8830052,Headache,Headache,ｽﾞﾂｳ,,,,,,,,,,," + string.Join(",", Enumerable.Repeat("", 11)) + ",1," + string.Join(",", Enumerable.Repeat("", 12)));
		// a drug taken orally, and a usage for oral drugs
		p.Write(@"data\共通\マスタ医薬品.CSV", "610406079,Loxonin,Loxonin 60mg,ﾛｷｿﾆﾝ,錠,10,,1,,,,,,,1," + string.Join(",", Enumerable.Repeat("", 23)));
		p.Write(@"data\共通\マスタ用法.CSV", "Y001,After meals,After meals,ｼｮｸｺﾞ,,,,,,,,,,,内服," + string.Join(",", Enumerable.Repeat("", 23)));
		// Start reads the environment and shows FormMain at the login, and Login double-clicks d1
		// with its password.
		p.Start().Login("d1", "dpass");
		if (receive != null) receive(p);
		else
		{
			ProgramTests.Register(p, "1001", "山田太郎");
			p.Pick("1001");
			// The answer is queued before the menu click because the harness timer answers the
			// reception dialog that this click opens.
			p.Answers.Enqueue(ProgramTests.ReceptionDialog(1, ""));
			p.Menu("menuItem患者受付");
		}
		// 1001 is picked again after the reception steps, and Messages is emptied, so a test sees
		// only the boxes of its own steps.
		p.Pick("1001");
		p.Messages.Clear();
		return p;
	}

	internal static Form診療メニュー Session(ProgramHarness p, string menu)
	{
		p.Menu(menu);
		// The pump lets the program's timers and dialogs run, so the session form in frm診療メニュー is
		// set up before it is read.
		p.Pump(200);
		return p.Screen<Form診療メニュー>("frm診療メニュー");
	}

	internal static void End(Form診療メニュー menu, string item)
	{
		MenuItem(menu, "終了", item).PerformClick();
	}

	/// <summary>
	/// First throws if the top item or the sub item has no match, so a renamed menu entry fails the
	/// test here.
	/// </summary>
	static MenuItem MenuItem(Form診療メニュー menu, string top, string item) =>
		Get<MainMenu>(menu, "mainMenu1").MenuItems.Cast<MenuItem>().First(i => i.Text == top).MenuItems.Cast<MenuItem>().First(i => i.Text == item);

	/// <summary>The orders of today's first chart (000001), as the next session reads them; the chart stays chosen.</summary>
	internal static 共構_オーダ[] FirstChartOrders()
	{
		// These three values choose the chart that the read takes, and they stay set, so later
		// reads in the same test also see chart 000001 of the machine's start date.
		共変.環境.診療カルテNO = "000001";
		共変.環境.診療カルテ枝番 = "0";
		共変.環境.診療年月日 = 共変.環境.マシン起動年月日;
		共通処理F.CsvRead(209);
		return 共変.オーダ;
	}

	static RichInkTextBox ChartText(Form診療メニュー menu) => Get<Form診療録>(menu, "frm診療録").userControl診療1.richInkTextBox1;

	/// <summary>A 診療 session in which the chart text is typed, then ended as 診療済.</summary>
	static void Consultation(ProgramHarness p, string text)
	{
		var menu = Session(p, "menuItem患者診療");
		ChartText(menu).Text = text;
		End(menu, "診療済");
		p.Pick("1001");
	}

	static string[] Charts()
	{
		// Each entry is chart number, revision and trimmed SOAP text, for example "000001_0:First
		// visit".
		共変.環境.患者ID = "1001";
		共通処理F.CsvRead(244);
		return 共変.カルテ履歴.Select(k => k.N02_カルテNO + "_" + k.N03_修正NO + ":" + k.N07_SOAP.TrimEnd()).ToArray();
	}

	/// <summary>A temperature on a new row of the vitals table: 追加 on its tool bar, then a double click on the
	/// temperature cell it moves to, and the value typed in the value dialog (no temperature: the row is left empty).</summary>
	internal static void Vital(ProgramHarness p, Formバイタル form, string temperature)
	{
		var vitals = Get<UserControlバイタル>(form, "userControlバイタル1");
		var bar = Get<ToolBar>(Get<UserControl>(vitals, "karteToolMonsin1"), "toolBar1");
		// OnButtonClick is invoked through reflection because a ToolBar button has no
		// PerformClick; it raises ButtonClick as a real click does.
		typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons.Cast<ToolBarButton>().First(b => b.ImageIndex == 3)) });
		if (temperature == null) return;
		// The value dialog's answer is queued before the double click that opens it.
		p.Answers.Enqueue(ValueDialog(temperature));
		Raise(Get<Sheet>(vitals, "VitalSheet"), "OnDoubleClick", EventArgs.Empty);
	}

	/// <summary>An order: the drug searched by its kana, then its usage, number and days in the value dialogs.</summary>
	internal static void Order(ProgramHarness p, Form診療メニュー menu, string days = "7")
	{
		var order = Get<UserControlオーダ>(Get<Formオーダー>(menu, "frmオーダー"), "userControlオーダ1");
		Get<TextBox>(order, "textBox検索条件").Text = "ﾛｷ";
		Click(order, "button検索");
		var found = Get<ListView>(order, "listView一覧");
		found.Items[0].Selected = true;
		// The three answers follow the order of the dialogs that the click on the found drug
		// opens: usage, then number, then days.
		p.Answers.Enqueue(UsageDialog("After meals"));
		p.Answers.Enqueue(ValueDialog("3"));
		p.Answers.Enqueue(ValueDialog(days));
		// The click on the found drug starts the dialogs, and buttonGO then takes the entered
		// order.
		Raise(found, "OnClick", EventArgs.Empty);
		Click(order, "buttonGO");
	}

	/// <summary>A diagnosis searched in the master and taken into the diagnosis window.</summary>
	internal static void Diagnosis(Form診療メニュー menu)
	{
		var diagnoses = Get<UserControl病名>(menu, "userControl病名1");
		// "Head" finds the Headache row of the disease master that Received writes.
		Get<TextBox>(diagnoses, "textBox1").Text = "Head";
		Click(diagnoses, "button1");
		var found = Get<ListView>(diagnoses, "listView2");
		found.Items[0].Selected = true;
		Raise(found, "OnClick", EventArgs.Empty);
	}

	[Fact]
	public void AConsultationWritesTheChartItsInkAndVitalsAndEndsSeen()
	{
		// the ministry's units, among them 17 錠, the drug's unit
		using (var p = Received(h => h.Ministry("単位.csv")))
		{
			var menu = Session(p, "menuItem患者診療");
			Assert.True(Get<Form診療録>(menu, "frm診療録").Visible);
			var text = ChartText(menu);
			text.Text = "Headache, since 2 days";
			text.Ink = true;
			KarteControlTests.Stroke(text, 10, 10, 50, 30, 90, 20);
			// The saved ink bytes are kept so they can be compared with the ink loaded back from
			// the chart's file.
			byte[] ink = text.myInkOverlay.Ink.Save();
			Vital(p, Get<Formバイタル>(menu, "frmバイタル"), "37.5");
			// The row left empty is not expected back: the vitals read below must hold exactly one
			// row, the 37.5 one.
			Vital(p, Get<Formバイタル>(menu, "frmバイタル"), null);
			Order(p, menu);

			End(menu, "診療済");
			Assert.True(p.Main.Visible);
			Assert.Equal("診療済", ProgramTests.Reception("1001").N03_状態);
			var drug = FirstChartOrders().Single(o => o.N04_コード == "610406079");
			// The unit code 17 comes from the ministry units file copied in before Start; 3 and 7
			// are the number and days typed in Order.
			Assert.Equal(("After meals", "3", "7", "17"), (drug.N17_用法, drug.N14_数量, drug.N15_回数, drug.N11_単位_コード));
			// the chart's other files, as the next session reads them
			共通処理F.CsvRead(210);
			Assert.Equal("37.5", 共変.バイタル.Single().N05_体温);
			Assert.Equal(new[] { "000001_0:Headache, since 2 days" }, Charts());
			// the history marks the drug order, and no other kind
			var row = 共変.カルテ履歴.Single();
			Assert.Equal(("", "●", "", "", ""), (row.N14_ORDER診療フラグ, row.N15_ORDER薬フラグ, row.N16_ORDER注射フラグ, row.N17_ORDERその他フラグ, row.N18_ORDER検査フラグ));
			var loaded = new RichInkTextBox();
			// Csv名取得 returns the ink file's path in its out parameter, and a fresh box loads it
			// for the byte comparison.
			共通処理F.Csv名取得(221, out string inkFile, 1);
			loaded.LoadInkData(inkFile);
			Assert.Equal(ink, loaded.myInkOverlay.Ink.Save());
		}
	}

	[Fact]
	public void AnImageAddedToAChartIsCopiedToItsFolderAndItsThumbnailOpensInTheDisplay()
	{
		using (var p = Received())
		{
			Consultation(p, "First visit");
			var menu = Session(p, "menuItem患者診療");
			var history = Get<Sheet>(Get<UserControl>(Get<Formカルテ履歴>(menu, "frmカルテ履歴"), "userControlカルテ履歴1"), "RirekiSheet2");
			// Choosing and clicking the first history row makes chart 000001 the one the image
			// goes to, as the path asserted below shows.
			history.ActivePosition = new Position(0, 0);
			Raise(history, "OnClick", EventArgs.Empty);
			string image = Path.Combine(p.Dir.Path, "xray.png");
			using (var b = new Bitmap(40, 30)) b.Save(image, System.Drawing.Imaging.ImageFormat.Png);
			var images = Get<Form検査画像>(menu, "frm検査画像");
			// The action ignores the form it is given and works the image window's own
			// openFileDialog1, typing the file name and clicking its open button.
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				var dialog = Get<OpenFileDialog>(images, "openFileDialog1");
				Get<ComboBox>(dialog, "fileNameComboBox").Text = image;
				Click(dialog, "openSaveButton");
			}));
			Get<MainMenu>(images, "mainMenu1").MenuItems[0].PerformClick();

			// Received emptied Messages, so only the confirmation box of the image is expected
			// here.
			Assert.Equal(new[] { "検査画像が追加されました。" }, p.Messages);
			// Images are copied under data/患者/<patient>/<start date>/<chart number>/.
			Assert.True(File.Exists(Path.Combine(p.Dir.Path, "data/患者/1001", 共変.環境.マシン起動年月日, "000001/xray.png")));
			var thumbnail = Get<Panel>(Get<UserControl検査画像>(images, "userControl検査画像1"), "panel1").Controls.OfType<PictureBox>().Single();
			Raise(thumbnail, "OnClick", EventArgs.Empty);
			Assert.Equal(new Size(40, 30), Get<PictureBox>(Get<Form検査画像表示>(menu, "frm検査画像表示"), "inkPicture1").Image.Size);
			End(menu, "診療済");
		}
	}

	[Fact]
	public void AnAddendumIsTheNextRevisionOfTheChosenChartWhichStaysAsItWas()
	{
		using (var p = Received())
		{
			Consultation(p, "First visit");
			Consultation(p, "Second visit");
			p.Menu("menuItem患者追記");
			var pick = p.Screen<UserControl追記カルテ選択>("userControl追記カルテ選択1");
			Assert.True(pick.Visible);
			var list = Get<ListView>(pick, "listView一覧");
			// The list shows the newest chart first, so Items[1] is chart 000001.
			Assert.Equal(new[] { "000002", "000001" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			list.Items[1].Selected = true;
			Click(pick, "buttonＯＫ");
			p.Pump(200);
			var menu = p.Screen<Form診療メニュー>("frm診療メニュー");
			var text = ChartText(menu);
			Assert.Equal("First visit", text.Text.TrimEnd());
			text.Text = text.Text.TrimEnd() + " Addendum";
			End(menu, "保存して終了");
			// The addendum is revision 1 of chart 000001, while revision 0 and chart 000002 keep
			// their text.
			Assert.Equal(new[] { "000001_0:First visit", "000001_1:First visit Addendum", "000002_0:Second visit" }, Charts());
			// the visit keeps its status
			Assert.Equal("診療済", ProgramTests.Reception("1001").N03_状態);
		}
	}

	[Fact]
	public void ViewingShowsTheLastChartReadOnlyAndWritesNothing()
	{
		using (var p = Received())
		{
			Consultation(p, "Seen today");
			// Each path is joined with its last write time and the list is sorted, so any new or
			// rewritten file changes the array.
			string[] Files() => Directory.GetFiles(Path.Combine(p.Dir.Path, "data/患者/1001"), "*", SearchOption.AllDirectories)
				.Select(f => f + File.GetLastWriteTimeUtc(f).Ticks).OrderBy(f => f).ToArray();
			string[] before = Files();
			var menu = Session(p, "menuItem患者閲覧");
			var text = ChartText(menu);
			Assert.Equal("Seen today", text.Text.TrimEnd());
			Assert.True(text.ReadOnly);
			var orders = Get<Formオーダー>(menu, "frmオーダー");
			Assert.True(orders.Lock);
			Assert.True(Get<UserControlオーダ>(orders, "userControlオーダ1").Visible);
			// MenuItems[2] is the 終了 menu, which in viewing mode offers only 終了.
			Assert.Equal(new[] { "終了" }, Get<MainMenu>(menu, "mainMenu1").MenuItems[2].MenuItems.Cast<MenuItem>().Select(i => i.Text));
			End(menu, "終了");
			Assert.True(p.Main.Visible);
			Assert.Equal(before, Files());
		}
	}

	[Fact]
	public void AttributesModeShowsOnlyItsWindowAndSavesIt()
	{
		using (var p = Received())
		{
			var menu = Session(p, "menuItem患者属性");
			var windows = Get<KarteForm[]>(menu, "Ma画面");
			Assert.Equal(new[] { "患者属性" }, windows.Where(w => w.Visible).Select(w => w.Text));
			var attributes = Get<UserControl患者属性>(Get<Form患者属性>(menu, "frm患者属性"), "userControl患者属性1");
			Get<RichInkTextBox>(attributes, "richInkTextBoxアレルギー").Text = "Penicillin, 2019";
			End(menu, "保存して終了");
			共変.環境.患者ID = "1001";
			共通処理F.CsvRead(203);
			// The allergy is stored as RTF, so it is loaded into a new box to compare its plain
			// text.
			Assert.Equal("Penicillin, 2019", new RichInkTextBox { Rtf = 共変.患者属性.Single().N04_アレルギー }.Text.TrimEnd());
			// No chart is expected, because attributes mode does not write one.
			Assert.Empty(Charts());
		}
	}

	[Fact]
	public void ASavedLayoutPlacesTheWindowsOfTheNextSession()
	{
		using (var p = Received())
		{
			p.Menu("menuItemレイアウト設定");
			p.Pump(200);
			var menu = p.Screen<Form診療メニュー>("frm診療メニュー");
			// Layout mode is expected to show every session window.
			Assert.All(Get<KarteForm[]>(menu, "Ma画面"), w => Assert.True(w.Visible));
			var vitals = Get<Formバイタル>(menu, "frmバイタル");
			vitals.Location = new Point(300, 200);
			vitals.Size = new Size(500, 320);
			Get<Formサマリー>(menu, "frmサマリー").Visible = false;
			End(menu, "レイアウト保存");
			Assert.True(p.Main.Visible);

			p.Pick("1001");
			menu = Session(p, "menuItem患者診療");
			vitals = Get<Formバイタル>(menu, "frmバイタル");
			Assert.True(vitals.Visible);
			Assert.Equal(new Rectangle(300, 200, 500, 320), vitals.Bounds);
			Assert.False(Get<Formサマリー>(menu, "frmサマリー").Visible);
			// Ending as 診療中 leaves the visit in that status, as the reception check below shows.
			End(menu, "診療中");
			Assert.Equal("診療中", ProgramTests.Reception("1001").N03_状態);
		}
	}

	[Fact]
	public void DiagnosisModeSavesADiagnosisTakenFromTheMaster()
	{
		using (var p = Received())
		{
			var menu = Session(p, "menuItem病名");
			// Opening diagnosis mode is expected to show no message box.
			Assert.Empty(p.Messages);
			Assert.Equal(new[] { "病名" }, Get<KarteForm[]>(menu, "Ma画面").Where(w => w.Visible).Select(w => w.Text));
			Diagnosis(menu);
			End(menu, "保存して終了");
			Assert.True(p.Main.Visible);
			共変.環境.患者ID = "1001";
			共通処理F.CsvRead(212);
			Assert.Equal(("Headache", "8830052", "1001"), (共変.病名.Single().N10_病名, 共変.病名.Single().N03_傷病名ID, 共変.病名.Single().N02_患者ID));
		}
	}

	[Fact]
	public void EachDocumentOfTheSessionIsPrintedWithThePatientAndItsValues()
	{
		using (var p = Received())
		{
			// The print library is copied into the start folder so that printing can run there.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintWord11.DLL"), Path.Combine(p.Dir.Path, "PrintWord11.DLL"));
			var menu = Session(p, "menuItem患者診療");
			ChartText(menu).Text = "Cough and fever";
			Vital(p, Get<Formバイタル>(menu, "frmバイタル"), "38.2");
			Order(p, menu);
			Get<RichInkTextBox>(Get<UserControlサマリ>(Get<Formサマリー>(menu, "frmサマリー"), "userControlサマリ1"), "richInkTextBox1").Text = "Asthma since 2010";
			MenuItem(menu, "表示", "病名").PerformClick();
			Diagnosis(menu);
			// a letter, a certificate and a document, each saved, then chosen in its list
			MenuItem(menu, "表示", "医療文書").PerformClick();
			var documents = Get<UserControl医療文書>(Get<Form医療文書>(menu, "frm医療文書"), "userControl医療文書1");
			var tabs = Get<TabControl>(documents, "tabControl1");
			// Each tuple gives the tab index, the text boxes with their values, and the list that
			// shows the saved document.
			foreach (var (tab, fields, list) in new[] {
				(0, new[] { ("textBox紹介先", "City Hospital"), ("textBox紹介先診療科", "Surgery"), ("textBox紹介先医師", "Dr. Mori"), ("textBox主訴", "Chest pain") }, "listView紹介状"),
				(1, new[] { ("textBox診断書タイトル", "Certificate"), ("textBox診断書内容", "Rest for a week") }, "listView診断書"),
				(2, new[] { ("textBox文書タイトル", "Memo"), ("textBox文書内容", "Diet advice") }, "listView文書") })
			{
				tabs.SelectedIndex = tab;
				foreach (var (box, value) in fields) Get<TextBoxBase>(documents, box).Text = value;
				Click(documents, "button登録");
				var saved = Get<ListView>(documents, list);
				saved.Items[0].Selected = true;
				Raise(saved, "OnClick", EventArgs.Empty);
			}

			foreach (var (item, template, value) in new[] { ("診療録", "診療録雛形", "Cough and fever"), ("オーダー", "オーダー雛形", "Loxonin 60mg"),
				("サマリー", "サマリー雛形", "Asthma since 2010"), ("病名", "病名雛形", "Headache"), ("バイタル履歴", "バイタル履歴", "38.2"),
				("医療情報提供書", "医療情報提供書雛形", "Chest pain"), ("診断書", "診断書雛形", "Rest for a week"), ("文書", "文書雛形", "Diet advice") })
			{
				MenuItem(menu, "印刷", item).PerformClick();
				p.Pump(300);
				// Single requires exactly one output file per template in the start folder, named
				// as the template followed by an underscore.
				string doc = File.ReadAllText(Directory.GetFiles(p.Dir.Path, template + "_*.txt").Single());
				Assert.Contains("山田太郎", doc);
				Assert.Contains(value, doc);
			}
			// The empty Messages shows that no box opened and that no queued action failed during
			// the printing.
			Assert.Empty(p.Messages);
		}
	}

	[Fact]
	public void TheOrderWindowOffersTheSetOrdersAndAChosenSetAddsItsOrders()
	{
		// the doctor's set "Cold" holds one drug
		using (var p = Received(h =>
		{
			h.Write(@"data\利用者\d1\セットORDER.CSV", "Cold,00010");
			h.Write(@"data\利用者\d1\セットORDER_詳細.CSV", "Cold,,,," + "620000001,内服,,,,21,Kakkonto,,包,,3,5,,毎食前" + new string(',', 14));
		}))
		{
			var menu = Session(p, "menuItem患者診療");
			var order = Get<UserControlオーダ>(Get<Formオーダー>(menu, "frmオーダー"), "userControlオーダ1");
			Click(order, "buttonORDERセット");
			var sets = Get<ListView>(order, "listViewORDERセット");
			// Sets are matched by the text of their third column, which holds the set's name.
			Assert.Equal(new[] { "Cold" }, sets.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
			sets.Items[0].Selected = true;
			Raise(sets, "OnClick", EventArgs.Empty);
			End(menu, "診療済");
			// Single holds only if the chosen set added exactly one order and nothing else was
			// ordered.
			var saved = FirstChartOrders().Single();
			// The expected name, number and count are the Kakkonto, 3 and 5 of the set's detail
			// row.
			Assert.Equal(("Kakkonto", "3", "5"), (saved.N10_名称, saved.N14_数量, saved.N15_回数));
		}
	}
}
