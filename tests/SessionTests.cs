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
	/// <summary>A registered patient 1001, received for d1, picked in the list.</summary>
	static ProgramHarness Received()
	{
		var p = new ProgramHarness();
		// the doctor's disease master: a row with no category (分類なし) is offered in the diagnosis window
		p.Write(@"data\共通\マスタ傷病名.CSV", "8830052,Headache,Headache,ｽﾞﾂｳ,,,,,,,,,,," + string.Join(",", Enumerable.Repeat("", 11)) + ",1," + string.Join(",", Enumerable.Repeat("", 12)));
		// a drug taken orally, and a usage for oral drugs
		p.Write(@"data\共通\マスタ医薬品.CSV", "610406079,Loxonin,Loxonin 60mg,ﾛｷｿﾆﾝ,錠,10,,1,,,,,,,1," + string.Join(",", Enumerable.Repeat("", 23)));
		p.Write(@"data\共通\マスタ用法.CSV", "Y001,After meals,After meals,ｼｮｸｺﾞ,,,,,,,,,,,内服," + string.Join(",", Enumerable.Repeat("", 23)));
		p.Start().Login("d1", "dpass");
		ProgramTests.Register(p, "1001", "山田太郎");
		p.Pick("1001");
		p.Answers.Enqueue(ProgramTests.ReceptionDialog(1, ""));
		p.Menu("menuItem患者受付");
		p.Pick("1001");
		p.Messages.Clear();
		return p;
	}

	static Form診療メニュー Session(ProgramHarness p, string menu)
	{
		p.Menu(menu);
		p.Pump(200);
		return p.Screen<Form診療メニュー>("frm診療メニュー");
	}

	static void End(Form診療メニュー menu, string item)
	{
		Get<MainMenu>(menu, "mainMenu1").MenuItems[1].MenuItems.Cast<MenuItem>().First(i => i.Text == item).PerformClick();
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
		共変.環境.患者ID = "1001";
		共通処理F.CsvRead(244);
		return 共変.カルテ履歴.Select(k => k.N02_カルテNO + "_" + k.N03_修正NO + ":" + new RichInkTextBox { Rtf = k.N07_SOAP }.Text.TrimEnd()).ToArray();
	}

	[Fact]
	public void AConsultationWritesTheChartItsInkAndVitalsAndEndsSeen()
	{
		using (var p = Received())
		{
			var menu = Session(p, "menuItem患者診療");
			Assert.True(Get<Form診療録>(menu, "frm診療録").Visible);
			var text = ChartText(menu);
			text.Text = "Headache, since 2 days";
			text.Ink = true;
			KarteControlTests.Stroke(text, 10, 10, 50, 30, 90, 20);
			byte[] ink = text.myInkOverlay.Ink.Save();
			// a temperature on a new row of the vitals table, typed in the value dialog
			var vitals = Get<UserControlバイタル>(Get<Formバイタル>(menu, "frmバイタル"), "userControlバイタル1");
			var bar = Get<ToolBar>(Get<UserControl>(vitals, "karteToolMonsin1"), "toolBar1");
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons.Cast<ToolBarButton>().First(b => b.ImageIndex == 3)) });
			p.Answers.Enqueue(new Action<Form>(f => { f.Controls.Find("textBox値", true)[0].Text = "37.5"; Click(f, "buttonOK"); }));
			Raise(Get<Sheet>(vitals, "VitalSheet"), "OnDoubleClick", EventArgs.Empty);

			// an order: the drug searched by its kana, then its usage, number and days in the value dialogs
			var order = Get<UserControlオーダ>(Get<Formオーダー>(menu, "frmオーダー"), "userControlオーダ1");
			Get<TextBox>(order, "textBox検索条件").Text = "ﾛｷ";
			Click(order, "button検索");
			var found = Get<ListView>(order, "listView一覧");
			found.Items[0].Selected = true;
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				var usage = (UserControl)f.Controls.Find("userControlオーダ用法設定1", true)[0];
				var list = Get<ListView>(usage, "listView一覧");
				list.Items[0].Selected = true;
				Raise(list, "OnClick", EventArgs.Empty);
				Click(usage, "buttonOK");
			}));
			foreach (string value in new[] { "3", "7" })
				p.Answers.Enqueue(new Action<Form>(f => { f.Controls.Find("textBox値", true)[0].Text = value; Click(f, "buttonOK"); }));
			Raise(found, "OnClick", EventArgs.Empty);
			Click(order, "buttonGO");

			End(menu, "診療済");
			Assert.True(p.Main.Visible);
			Assert.Equal("診療済", ProgramTests.Reception("1001").N03_状態);
			共変.環境.診療カルテNO = "000001";
			共変.環境.診療カルテ枝番 = "0";
			共変.環境.診療年月日 = 共変.環境.マシン起動年月日;
			共通処理F.CsvRead(209);
			var drug = 共変.オーダ.Single(o => o.N04_コード == "610406079");
			Assert.Equal(("After meals", "3", "7"), (drug.N17_用法, drug.N14_数量, drug.N15_回数));
			// the chart's other files, as the next session reads them
			共通処理F.CsvRead(210);
			Assert.Equal("37.5", 共変.バイタル.Single().N05_体温);
			Assert.Equal(new[] { "000001_0:Headache, since 2 days" }, Charts());
			var loaded = new RichInkTextBox();
			共通処理F.Csv名取得(221, out string inkFile, 1);
			loaded.LoadInkData(inkFile);
			Assert.Equal(ink, loaded.myInkOverlay.Ink.Save());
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
			Assert.Equal(new[] { "000002", "000001" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			list.Items[1].Selected = true;
			Click(pick, "buttonＯＫ");
			p.Pump(200);
			var menu = p.Screen<Form診療メニュー>("frm診療メニュー");
			var text = ChartText(menu);
			Assert.Equal("First visit", text.Text.TrimEnd());
			text.Text = text.Text.TrimEnd() + " Addendum";
			End(menu, "保存して終了");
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
			string[] Files() => Directory.GetFiles(Path.Combine(p.Dir.Path, "data/患者/1001"), "*", SearchOption.AllDirectories)
				.Select(f => f + File.GetLastWriteTimeUtc(f).Ticks).OrderBy(f => f).ToArray();
			string[] before = Files();
			var menu = Session(p, "menuItem患者閲覧");
			var text = ChartText(menu);
			Assert.Equal("Seen today", text.Text.TrimEnd());
			Assert.True(text.ReadOnly);
			Assert.True(Get<Formオーダー>(menu, "frmオーダー").Lock);
			Assert.Equal(new[] { "終了" }, Get<MainMenu>(menu, "mainMenu1").MenuItems[1].MenuItems.Cast<MenuItem>().Select(i => i.Text));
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
			Assert.Equal("Penicillin, 2019", new RichInkTextBox { Rtf = 共変.患者属性.Single().N04_アレルギー }.Text.TrimEnd());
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
			Assert.Equal(new[] { "病名" }, Get<KarteForm[]>(menu, "Ma画面").Where(w => w.Visible).Select(w => w.Text));
			var diagnoses = Get<UserControl病名>(menu, "userControl病名1");
			Get<TextBox>(diagnoses, "textBox1").Text = "Head";
			Click(diagnoses, "button1");
			var found = Get<ListView>(diagnoses, "listView2");
			found.Items[0].Selected = true;
			Raise(found, "OnClick", EventArgs.Empty);
			End(menu, "保存して終了");
			Assert.True(p.Main.Visible);
			共変.環境.患者ID = "1001";
			共通処理F.CsvRead(212);
			Assert.Equal(("Headache", "8830052", "1001"), (共変.病名.Single().N10_病名, 共変.病名.Single().N03_傷病名ID, 共変.病名.Single().N02_患者ID));
		}
	}
}
