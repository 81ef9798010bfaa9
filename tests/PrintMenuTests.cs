using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>The patient menu's 処方箋印刷, 印刷 → 印刷設定 and ライセンス → ライセンスキー登録, driven as a user works them.</summary>
public class PrintMenuTests
{
	/// <summary>A patient whose last visit (診療済) has a chart with two drugs in one group, put in place by the
	/// program's own writers; the Word print plug-in lies in the start folder, where the program looks for it.</summary>
	/// <summary>Born on today's date in 2000, a leap year: on the birthday the age is whole years.</summary>
	static readonly string Birth = "2000" + DateTime.Now.ToString("MMdd");

	static ProgramHarness PatientWithChart()
	{
		var p = new ProgramHarness();
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintWord11.DLL"), Path.Combine(p.Dir.Path, "PrintWord11.DLL"));
		共通処理.環境取得();
		string day = 共変.環境.マシン起動年月日;
		共変.環境.患者ID = "1001";
		共変.患者情報1 = new[] { new 共構_患者情報1 { N01_患者ID = "1001", N02_名称 = "山田太郎", N03_カナ = "ﾔﾏﾀﾞﾀﾛｳ", N04_性別 = "男", N05_生年月日 = Birth, N11_削除フラグ = "0" } };
		共変.患者連絡先 = new[] { new 共構_患者連絡先 { N01_患者ID = "1001", N21_住所1 = "東京都千代田区" } };
		共通処理F.CsvWrite(201);
		共通処理F.CsvWrite(204);
		共変.環境.診療カルテNO = "1";
		共変.環境.診療カルテ枝番 = "0";
		共変.環境.診療年月日 = day;
		共変.カルテ = new[] { new 共構_カルテ { N01_患者ID = "1001", N02_カルテNO = "1", N03_修正NO = "0", N04_受診日 = day, N05_診療科 = "内科",
			N06_医師ID = "d1", N27_医師名 = "医師一郎", N28_患者名 = "山田太郎", N29_性別 = "男", N30_生年月日 = Birth, N41_診療状態 = "診療済" } };
		共変.カルテ履歴 = 共変.カルテ;
		共通処理F.CsvWrite(244);
		共通処理F.CsvWrite(208);
		共変.オーダ = new[] { Drug("1", "ムコスタ錠１００ｍｇ", "3"), Drug("2", "ガスター錠１０ｍｇ", "2") };
		共通処理F.CsvWrite(209);
		共変.受付 = new 共構_受付 { N01_患者ID = "1001", N02_伝言 = "", N03_状態 = "診療済", N04_検査状態 = "", N05_受診日 = day, N07_受付日時 = day + "0930", N09_医師ID = "d1" };
		共通DB.登録更新(301, "select * from 受付テーブル where 患者ID='1001'");
		p.Start().Login("d1", "dpass");
		p.Pick("1001");
		return p;
	}

	static 共構_オーダ Drug(string order, string name, string amount) => new 共構_オーダ { N01_患者ID = "1001", N02_カルテNO = "1", N03_表示順 = order,
		N04_コード = "61000000" + order, N05_区分 = "内服", N10_名称 = name, N12_単位 = "錠", N13_麻毒 = "0", N14_数量 = amount, N15_回数 = "7",
		N17_用法 = "分３　毎食後", N24_グループ番号 = "1" };

	/// <summary>処方箋印刷 from the patient menu: the dialog takes the remark, then the plug-in leaves its document.</summary>
	static string PrintPrescription(ProgramHarness p, string template, string remark)
	{
		p.Answers.Enqueue(new Action<Form>(f =>
		{
			Get<TextBox>(f, "textBox備考").Text = remark;
			Click(f, "buttonOK");
		}));
		p.Menu("menuItem処方箋");
		p.Pump(800);
		return File.ReadAllText(Directory.GetFiles(p.Dir.Path, template + "_*.txt").Single());
	}

	[Fact]
	public void PrescriptionPrintLeavesTheChartsDrugsAndTheRemark()
	{
		using (var p = PatientWithChart())
		{
			string doc = PrintPrescription(p, "処方箋雛形", "一包化\r\n粉砕可");
			foreach (string s in new[] { "山田太郎", "ムコスタ錠１００ｍｇ", "ガスター錠１０ｍｇ", "分３　毎食後", "7日分", "一包化", "粉砕可" })
				Assert.Contains(s, doc);
			Assert.Contains("（" + (DateTime.Now.Year - 2000) + "才00月）", doc);
			Assert.DoesNotContain("処方箋印刷に失敗しました。", p.Messages);
		}
	}

	[Theory]
	// a template from elsewhere is copied into the template folder; one from that folder itself stays as it is
	[InlineData("")]
	[InlineData("data/共通")]
	public void TemplateAddedInThePrintSettingsIsUsedByTheNextPrint(string folder)
	{
		using (var p = PatientWithChart())
		{
			string template = Path.Combine(p.Dir.Path, folder, "院外処方箋.dot");
			string text = "院外用\n" + File.ReadAllText(Path.Combine(p.Dir.Path, "data/共通/処方箋雛形.dot"));
			File.WriteAllText(template, text);
			Control recipe = null;
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				Get<TabControl>(f, "tabControl1").SelectedTab = Get<TabPage>(f, "tab9_Recipe");
				recipe = Get<Control>(f, "SetupCmp9_Recipe");
				Click(recipe, "btnAdd");
				var list = Get<ListView>(recipe, "lstvTemplateList");
				list.Items.Cast<ListViewItem>().Single(i => i.Text == "院外処方箋.dot").Checked = true;
				Get<CheckBox>(f, "chkUseDefault").Checked = true;
				Click(f, "btnOK");
			}));
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				var dialog = Get<OpenFileDialog>(recipe, "openFileDialog");
				Get<ComboBox>(dialog, "fileNameComboBox").Text = template;
				Click(dialog, "openSaveButton");
			}));
			p.Menu("menuItem印刷設定");

			Assert.Equal(text, File.ReadAllText(Path.Combine(p.Dir.Path, "data/共通/院外処方箋.dot")));
			Assert.StartsWith("院外用\n", PrintPrescription(p, "院外処方箋", "一包化"));
		}
	}

	[Fact]
	public void WrongProductKeyIsRefusedAndNothingIsRegistered()
	{
		using (var p = new ProgramHarness().Start())
		{
			p.Login("admin", "apass");
			string before = 共通処理.登録済プロダクトキー取得();
			p.Answers.Enqueue(new Action<Form>(f =>
			{
				Get<TextBox>(f, "textBoxプロダクトキー").Text = "0123AB-456789-ABCDEF";
				Click(f, "button登録");
				f.Close();
			}));
			p.Menu("menuItemライセンスキー登録");
			Assert.Equal("プロダクトキーが正しくありません。", p.Messages.Single());
			Assert.Equal(before, 共通処理.登録済プロダクトキー取得());
		}
	}
}
