using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GrapeCity.Win.ElTabelle;
using Xunit;
using 電子カルテ;
using 電子カルテ.レセ接続;
using static ProgramHarness;
using static SessionTests;

/// <summary>The receipt-computer link from the program's start, with the ORCA stand-in (run/orca.exe) listening on
/// 127.0.0.1: accounting and approval, the insurance selection and the diagnoses sent, the link settings.</summary>
public class LinkTests
{
	/// <summary>The stand-in listening on ClaimPort, as its settings in the start folder say, until disposed.</summary>
	sealed class Orca : IDisposable
	{
		readonly Process orca;
		readonly List<string> log = new List<string>();

		public Orca(ProgramHarness p)
		{
			string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../run/orca.exe"));
			orca = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = p.Dir.Path, UseShellExecute = false, RedirectStandardOutput = true });
			orca.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); };
			orca.BeginOutputReadLine();
			Until(p, () => Log.Length > 0 || orca.HasExited);
		}

		public string[] Log { get { lock (log) return log.ToArray(); } }

		public void Dispose()
		{
			if (!orca.HasExited) orca.Kill();
			orca.WaitForExit();
			orca.Dispose();
		}
	}

	static void Until(ProgramHarness p, Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end) p.Pump(100);
	}

	static void LinkOn(ProgramHarness p)
	{
		p.SetIni("連動有無", "1");
		p.SetIni("連結方式", "1");
		foreach (string f in new[] { "CLAIMConnect.DLL", "CLAIMConnectionSetupData.xml" })
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(p.Dir.Path, f));
	}

	/// <summary>The link on; patient 1001 sent by the stand-in with an insurance and a public insurance, received, picked.</summary>
	static ProgramHarness Linked(string insuranceCheck = "") => Received(p => { LinkOn(p); p.SetIni("保険確認有無", insuranceCheck); }, p =>
	{
		Assert.Equal(0, OrcaLinkTests.Orca(p, "patient", "1001", "山田太郎", "ﾔﾏﾀﾞﾀﾛｳ", "1980-01-02", "男", "東京都千代田区1-1", "03-1111-2222", "06139999", "A1", "123", "12345678", "1234567"));
		p.Pump();
	});

	/// <summary>The last message the stand-in received, to be read by local names.</summary>
	static XmlDocument LastMessage(ProgramHarness p)
	{
		var doc = new XmlDocument();
		doc.Load(Directory.GetFiles(Path.Combine(p.Dir.Path, "orca_msg"), "claim_*.xml").OrderBy(f => f).Last());
		return doc;
	}

	static string Value(XmlDocument doc, string path) => doc.SelectSingleNode(path)?.Value ?? doc.SelectSingleNode(path)?.InnerText;

	static string Row(Sheet s, int row, params int[] columns) => string.Join("|", columns.Select(c => Convert.ToString(s[c, row].Value)));

	/// <summary>Clicks a sheet's row, as the user does to give it the chosen insurance.</summary>
	static void ClickRow(Sheet s, int row)
	{
		s.ActivePosition = new Position(0, row);
		Raise(s, "OnClick", EventArgs.Empty);
	}

	/// <summary>Clicks what the user finds at the button's place: the button, unless something covers it.</summary>
	static void ClickOnScreen(Button b)
	{
		Assert.Same(b, b.Parent.GetChildAtPoint(new Point(b.Left + b.Width / 2, b.Top + b.Height / 2)));
		b.PerformClick();
	}

	[Fact]
	public void AccountingSendsTheClaimStoresTheReturnedPointsAndApprovalShowsThem()
	{
		using (var p = Linked())
		using (var orca = new Orca(p))
		{
			var menu = Session(p, "menuItem患者診療");
			Order(p, menu);
			End(menu, "診療済");
			// 保険関連付け: the insurance with its public insurance, chosen first, goes to the order
			p.Pick("1001");
			p.Menu("menuItem保険選択");
			var selection = p.Screen<UserControl保険選択>("userControl保険選択1");
			ClickRow(Get<Sheet>(selection, "sheetオーダ一覧"), 0);
			p.Answers.Enqueue("Yes");
			ClickOnScreen(Get<Button>(selection, "button終了"));

			p.Pick("1001");
			p.Menu("menuItem会計");
			Until(p, () => p.List().Single().StartsWith("会計済|"));
			Assert.Equal("会計済", ProgramTests.Reception("1001").N03_状態);
			XmlDocument claim = LastMessage(p);
			Assert.Equal("ORCA-1001-06139999", Value(claim, "//*[local-name()='information']/@*[local-name()='insuranceUid']"));
			Assert.Equal("610406079", Value(claim, "//*[local-name()='bundle']/*[local-name()='item']/@*[local-name()='code']"));

			// as after a restart of the program: nothing points at the visit any more
			共変.環境.診療カルテNO = 共変.環境.診療カルテ枝番 = 共変.環境.診療年月日 = null;
			p.Pick("1001");
			p.Menu("menuItem承認");
			var approval = p.Screen<UserControl承認>("userControl承認1");
			Assert.True(approval.Visible);
			Assert.Equal("06139999|12345678|Loxonin 60mg", Row(approval.sheet送信オーダ一覧, 0, 0, 3, 9));
			// 名称, 請求点数, 合計請求点数, 明細単価, 合計請求額: 3 tablets of 34 points for 7 days, 10 yen a point
			Assert.Equal("Loxonin 60mg|102|714|34|7140", Row(approval.sheet明細, 0, 1, 2, 6, 7, 8));
			Assert.Equal("合計|714|7140", Row(approval.sheet明細, 1, 0, 6, 8));
			p.Answers.Enqueue("Yes");
			Click(approval, "button承認");
			Assert.Equal("承認済", ProgramTests.Reception("1001").N03_状態);
		}
	}

	[Fact]
	public void AfterASessionTheInsuranceSelectionOpensAndTheDiagnosesAreSent()
	{
		using (var p = Linked("1"))
		using (var orca = new Orca(p))
		{
			var menu = Session(p, "menuItem患者診療");
			Order(p, menu);
			Order(p, menu, "14");
			End(menu, "診療済");
			var selection = p.Screen<UserControl保険選択>("userControl保険選択1");
			Assert.True(selection.Visible);
			var orders = Get<Sheet>(selection, "sheetオーダ一覧");
			Assert.Equal("Loxonin 60mg", orders[9, 0].Value);
			// the insurance goes to the clicked order's group only
			ClickRow(orders, 0);
			string group = Convert.ToString(orders[24, 0].Value);
			p.Answers.Enqueue("Yes");
			ClickOnScreen(Get<Button>(selection, "button終了"));
			Assert.False(selection.Visible);
			Assert.Equal(2, FirstChartOrders().Select(o => o.N24_グループ番号).Distinct().Count());
			共通処理F.CsvRead(251);
			Assert.Equal(group, 共変.オーダ保険.Single().N01_グループ番号);

			p.Pick("1001");
			menu = Session(p, "menuItem病名");
			Diagnosis(menu);
			End(menu, "保存して終了");
			Assert.True(selection.Visible);
			ClickRow(Get<Sheet>(selection, "sheet病名一覧"), 0);
			p.Answers.Enqueue("Yes");
			p.Answers.Enqueue("Yes");
			ClickOnScreen(Get<Button>(selection, "button終了"));
			Until(p, () => orca.Log.Length > 1);

			Assert.Contains("病名の送信を行いますか？", p.Messages);
			Assert.Contains("病名を送信しました", p.Messages);
			共変.環境.患者ID = "1001";
			共通処理F.CsvRead(252);
			var insurance = 共変.病名保険.Single();
			Assert.Equal(("06139999", "A1", "123", "12345678", "1234567"), (insurance.N02_健康保険者番号, insurance.N03_被保険者記号, insurance.N04_被保険者番号, insurance.N05_負担者番号, insurance.N06_受給者番号));
			XmlDocument sent = LastMessage(p);
			Assert.Equal("1001", Value(sent, "//*[local-name()='MmlHeader']/*[local-name()='masterId']/*[local-name()='Id']"));
			Assert.Equal("Headache", Value(sent, "//*[local-name()='RegisteredDiagnosisModule']//*[local-name()='name']"));
			Assert.Equal("8830052", Value(sent, "//*[local-name()='RegisteredDiagnosisModule']//*[local-name()='name']/@*[local-name()='code']"));
			Assert.Null(sent.SelectSingleNode("//*[local-name()='ClaimModule']"));
		}
	}

	[Fact]
	public void TheLinkSettingsOpenFromTheMenuAndAreSavedForTheLinkAndTheStandIn()
	{
		using (var p = new ProgramHarness())
		{
			LinkOn(p);
			p.Start().Login("d1", "dpass");
			string shown = null;
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				shown = f.Controls.Find("txtClaimIPAddr", true)[0].Text + ":" + f.Controls.Find("txtClaimPort", true)[0].Text;
				f.Controls.Find("txtClaimPort", true)[0].Text = "8890";
				((CheckBox)f.Controls.Find("chkLogWrite", true)[0]).Checked = true;
				((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
			}));
			Assert.True(p.Screen<MenuItem>("menuItemレセ連動").Enabled);
			p.Menu("menuItemレセ連動");

			Assert.Equal("127.0.0.1:8888", shown);
			var saved = CLAIMConnectionSetupData.load();
			Assert.Equal((8890, true, 5001), (saved.ClaimPort, saved.LogOutputFlg, saved.RecePort));
			using (var orca = new Orca(p))
				Assert.Contains("127.0.0.1:8890 ", orca.Log.First());
		}
	}
}
