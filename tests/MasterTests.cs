/*
 * Drives the master maintenance screen through ProgramHarness. Each test starts a logged-in
 * program with the ministry sample files copied in and opens a master from the menu. It then edits
 * cells on its sheets and saves through 終了. Finally it checks both the CSV written under the
 * user's folder and what a fresh search reads back. The helpers read cells as strings, find rows
 * and columns by value, and queue dialog answers before the click that raises the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>Master maintenance (メンテ → マスタ…): the ministry files of tests/厚生省 (a few rows each, in their real
/// column layout) merged with the user's master, edited on UserControlメンテマスタ's sheets, saved and read back.</summary>
public class MasterTests
{
	// columns of sheet全体
	const int 内服 = 0, 頓服 = 1, 手技 = 9, 分類なし = 11, 表示名 = 12, カナ = 13, コード = 14, 元名称 = 15, コメント = 17, 点数 = 18;

	/// <summary>The program with the ministry files in data\厚生省, logged in; files are put in place before the start.</summary>
	static ProgramHarness Started(string id = "d1", string password = "dpass", params (string file, string line)[] files)
	{
		var p = new ProgramHarness();
		string dir = Path.Combine(p.Dir.Path, "data", "厚生省");
		Directory.CreateDirectory(dir);
		// The ministry files ship with the tests in the output folder's 厚生省 directory and are
		// copied into the started program's data\厚生省.
		foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "厚生省")))
			File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		foreach (var (file, line) in files) p.Write(file, line);
		// the program reads the ministry files once a run: a new run starts without them
		共変.厚医 = null; 共変.厚診 = null; 共変.厚特 = null; 共変.厚傷 = null; 共変.厚修 = null;
		p.Start().Login(id, password);
		return p;
	}

	static UserControl Screen(ProgramHarness p) => p.Screen<UserControl>("userControlメンテマスタ1");

	static Sheet Sheet(ProgramHarness p, string name = "sheet全体") => Get<Sheet>(Screen(p), name);

	/// <summary>Opens a master from the menu and searches it (all rows for an empty kana).</summary>
	static Sheet Open(ProgramHarness p, string menu, string kana = "")
	{
		p.Menu(menu);
		Get<TextBox>(Screen(p), "textBox検索条件").Text = kana;
		Click(Screen(p), "button検索");
		return Sheet(p);
	}

	/// <summary>
	/// A cell without a string value reads as empty, so Row and Column never compare against null.
	/// </summary>
	static string Value(Sheet s, int column, int row) => s.GetCellInfo(column, row, CellInfo.Value) as string ?? "";

	/// <summary>
	/// First throws when no row holds the value, so a missing row ends the test there.
	/// </summary>
	static int Row(Sheet s, int column, string value) => Enumerable.Range(0, s.MaxRows).First(r => Value(s, column, r) == value);

	static string[] Column(Sheet s, int column) => Enumerable.Range(0, s.MaxRows).Select(r => Value(s, column, r)).ToArray();

	/// <summary>Clicks a cell: a category cell toggles.</summary>
	static void ClickCell(Sheet s, int column, int row)
	{
		s.ActivePosition = new Position(column, row);
		// The active position is set before OnClick is raised, because the handler acts on the
		// active cell.
		Raise(s, "OnClick", EventArgs.Empty);
	}

	static void Tab(ProgramHarness p, int index) => Get<WorkBook>(Screen(p), "workBook編集").ActiveSheetIndex = index;

	/// <summary>終了, answering "登録処理を行いますか？" (the completion box that follows takes its OK).</summary>
	static void Finish(ProgramHarness p, string answer = "Yes")
	{
		// The answer is queued before the click, because the confirmation appears during it.
		p.Answers.Enqueue(answer);
		Click(Screen(p), "button終了");
	}

	/// <summary>
	/// Gives the split fields of the first line whose first field equals the code. It gives null
	/// when no line matches or when Read gives null.
	/// </summary>
	static string[] Fields(ProgramHarness p, string file, string code) => p.Read(file)?.Select(l => l.Split(',')).FirstOrDefault(f => f[0] == code);

	[Fact]
	public void DrugFromTheMinistryFileGetsADisplayNameCategoriesAndAnOrderThatAreSavedAndReadBack()
	{
		using (var p = Started())
		{
			Sheet s = Open(p, "menuItem医薬品");
			// the withdrawn drug (変更区分 9) is left out
			Assert.Equal(new[] { "620000001", "620000002", "620000003", "620000004" }, Column(s, コード));
			int a = Row(s, コード, "620000001");
			Cell(s, 表示名, a, "解熱鎮痛薬");
			ClickCell(s, 内服, a);
			ClickCell(s, 頓服, a);
			ClickCell(s, 内服, Row(s, コード, "620000002"));
			Assert.Equal("内服", Value(s, 内服, a));

			// the 内服 tab lists both; the second moves up
			Tab(p, 1);
			Sheet tab = Sheet(p, "sheet内服");
			Assert.Equal(new[] { "620000001", "620000002" }, Column(tab, 2));
			// Position(0, 1) selects the second row of the 内服 tab, which button上 then moves above
			// the first.
			tab.ActivePosition = new Position(0, 1);
			Click(Screen(p), "button上");
			Assert.Equal(new[] { "620000002", "620000001" }, Column(tab, 2));
			Finish(p);

			string[] f = Fields(p, @"data\利用者\d1\マスタ医薬品.CSV", "620000001");
			Assert.Equal(new[] { "620000001", "アセトアミノフェン錠２００ｍｇ", "解熱鎮痛薬", "ｱｾﾄｱﾐﾉﾌｪﾝｼﾞｮｳ200MG", "錠", "5.90",
				"0:麻薬、毒薬、覚せい剤、向精神薬以外", "1:内服薬", "99990101" }, f.Take(9));
			// Fields 14 and 15 hold the two category marks. Field 26 reads 00020 for this drug,
			// which now comes second on the 内服 tab.
			Assert.Equal(("内服", "頓服", "00020"), (f[14], f[15], f[26]));
			// Only two lines are written, although four drugs are listed.
			Assert.Equal(2, p.Read(@"data\利用者\d1\マスタ医薬品.CSV").Length);

			// After saving, a kana search lists the renamed drug alone, with its ministry name
			// kept in 元名称.
			s = Open(p, "menuItem医薬品", "ｱｾﾄ");
			Assert.Equal(new[] { "解熱鎮痛薬" }, Column(s, 表示名));
			Assert.Equal(("アセトアミノフェン錠２００ｍｇ", "内服", "頓服"), (Value(s, 元名称, 0), Value(s, 内服, 0), Value(s, 頓服, 0)));
			Tab(p, 1);
			Assert.Equal(new[] { "620000002", "620000001" }, Column(Sheet(p, "sheet内服"), 2));
			Finish(p, "No");
		}
	}

	[Fact]
	public void ProcedureFilterAndTechniqueSubCategoryAreSavedAndReadBack()
	{
		using (var p = Started())
		{
			Sheet s = Open(p, "menuItem診療行為");
			// the hospital-only procedure is left out at a clinic
			Assert.DoesNotContain("190077410", Column(s, コード));
			Assert.Equal(7, s.MaxRows);
			// Checking radioButton6 and searching again narrows the list to one procedure.
			Get<RadioButton>(Screen(p), "radioButton6").Checked = true;
			Click(Screen(p), "button検索");
			Assert.Equal(new[] { "130003510" }, Column(s, コード));
			ClickCell(s, 手技, 0);
			// Tab 10 lists technique rows. Column 4 there holds the sub-category, which is saved
			// as field 9.
			Tab(p, 10);
			Cell(Sheet(p, "sheet手技"), 4, 0, "点滴");
			Finish(p);

			string[] f = Fields(p, @"data\利用者\d1\マスタ診療行為.CSV", "130003510");
			Assert.Equal(("点滴注射", "98", "点滴", "手技"), (f[2], f[5], f[9], f[23]));
			Open(p, "menuItem診療行為");
			Tab(p, 10);
			Assert.Equal(("130003510", "点滴"), (Value(Sheet(p, "sheet手技"), 2, 0), Value(Sheet(p, "sheet手技"), 4, 0)));
			Finish(p, "No");
		}
	}

	[Theory]
	[InlineData("menuItem特定機材", "マスタ特定機材", "710010000", "ガーゼ（滅菌）", 6, "処置", 20)]
	[InlineData("menuItem修飾語", "マスタ修飾語", "2057", "右", 分類なし, "○", 25)]
	public void DeviceAndModifierFromTheirMinistryFilesAreSavedWithACategoryAndReadBack(string menu, string file, string code, string name, int column, string category, int field)
	{
		using (var p = Started())
		{
			Sheet s = Open(p, menu);
			// Each sample file gives three rows on screen.
			Assert.Equal(3, s.MaxRows);
			int row = Row(s, コード, code);
			Assert.Equal(name, Value(s, 表示名, row));
			ClickCell(s, column, row);
			Finish(p);

			string[] f = Fields(p, @"data\利用者\d1\" + file + ".CSV", code);
			// The display name is checked at field 1, and the category mark at the field given by
			// each case.
			Assert.Equal((name, category), (f[1], f[field]));
			s = Open(p, menu);
			Assert.Equal(category, Value(s, column, Row(s, コード, code)));
			Finish(p, "No");
		}
	}

	[Fact]
	public void DiagnosisKeepsItsDisplayOrderTabAfterAnotherMasterAndSavesItsDiseaseCategory()
	{
		using (var p = Started(files: (@"data\共通\文言分類病名.csv", "循環器,1")))
		{
			// Opening the drug master and leaving it without saving comes first. This checks that
			// the diagnosis master still shows its display-order tab afterwards.
			Open(p, "menuItem医薬品");
			Finish(p, "No");
			Sheet s = Open(p, "menuItem傷病名");
			int row = Row(s, コード, "4019004");
			ClickCell(s, 分類なし, row);
			// Toggling 分類なし makes the tab at index 12 visible.
			Assert.True(Get<WorkBook>(Screen(p), "workBook編集").Sheets[12].Visible);
			Tab(p, 12);
			Sheet tab = Sheet(p, "sheet分類なし");
			Assert.Equal(new[] { "高血圧症" }, Column(tab, 0));
			// 循環器 comes from the 文言分類病名.csv line written at start, and it is saved as field 9.
			Cell(tab, 4, 0, "循環器");
			Finish(p);

			string[] f = Fields(p, @"data\利用者\d1\マスタ傷病名.CSV", "4019004");
			Assert.Equal(("高血圧症", "コウケツアツショウ", "循環器", "○"), (f[2], f[3], f[9], f[25]));
		}
	}

	[Fact]
	public void CopiedUsageWithACommentIsSavedThenDeletedAndGoneAfterReadingBack()
	{
		using (var p = Started())
		{
			Sheet s = Open(p, "menuItem用法");
			Assert.Equal(4, s.MaxRows);
			s.ActivePosition = new Position(表示名, Row(s, コード, "3"));
			// Copying the selected row appends a row with the same name, kana and code.
			Click(Screen(p), "buttonコピー");
			int row = s.MaxRows - 1;
			Assert.Equal(("疼痛時「　　」", "ﾄｳﾂｳｼﾞ", "3"), (Value(s, 表示名, row), Value(s, カナ, row), Value(s, コード, row)));
			// while the copy still repeats its source, another copy is refused and the copy stays as it is
			s.ActivePosition = new Position(表示名, 0);
			Click(Screen(p), "buttonコピー");
			Assert.Equal((5, "3"), (s.MaxRows, Value(s, コード, row)));
			// The comment fills the brackets of the display name, so the saved and reread name is
			// 発熱時「38度以上」.
			Cell(s, 表示名, row, "発熱時「　　」");
			Cell(s, コメント, row, "38度以上");
			ClickCell(s, 頓服, row);
			Finish(p);
			// TrimEnd drops trailing empty fields before the comparison.
			Assert.Equal(new[] { "3,,発熱時「38度以上」,ﾄｳﾂｳｼﾞ,38度以上,,,,99990101,,,,,,,頓服" },
				p.Read(@"data\利用者\d1\マスタ用法.CSV").Select(l => l.TrimEnd(',')));

			s = Open(p, "menuItem用法");
			Assert.Equal(5, s.MaxRows);
			row = Row(s, 表示名, "発熱時「38度以上」");
			Assert.Equal(("38度以上", "頓服"), (Value(s, コメント, row), Value(s, 頓服, row)));
			Assert.Equal("疼痛時「　　」", Value(s, 表示名, Row(s, 元名称, "疼痛時「　　」")));
			s.ActivePosition = new Position(表示名, row);
			// Deleting the copy and saving leaves the user's usage file empty. The next search
			// then shows only the four ministry usages in their own order.
			Click(Screen(p), "button行削除");
			Finish(p);
			Assert.Empty(p.Read(@"data\利用者\d1\マスタ用法.CSV"));

			s = Open(p, "menuItem用法");
			Assert.Equal(new[] { "１日３回毎食後", "１日１回朝食後", "疼痛時「　　」", "１日２回塗布" }, Column(s, 表示名));
			Finish(p, "No");
		}
	}

	[Fact]
	public void LeavingTheUsageMasterWithoutSavingKeepsTheUsageCodeThatAnOrderTakes()
	{
		// the doctor's usage "After meals" is the ministry's usage 1
		using (var p = SessionTests.Received(h =>
		{
			h.Ministry("用法.csv");
			// The doctor's line gives usage code 1 the display name After meals, padded with 23
			// empty fields.
			h.Write(@"data\利用者\d1\マスタ用法.CSV", "1,１日３回毎食後,After meals,ｼｮｸｺﾞ,,,,,,,,,,,内服," + string.Join(",", Enumerable.Repeat("", 23)));
		}))
		{
			Open(p, "menuItem用法");
			// Leaving without saving must keep the doctor's usage, so the ordered drug still takes
			// After meals with code 1.
			Finish(p, "No");
			p.Pick("1001");
			var menu = SessionTests.Session(p, "menuItem患者診療");
			SessionTests.Order(p, menu);
			SessionTests.End(menu, "診療済");
			var drug = SessionTests.FirstChartOrders().Single(o => o.N04_コード == "610406079");
			Assert.Equal(("After meals", "1"), (drug.N17_用法, drug.N16_用法コード));
		}
	}

	[Fact]
	public void SelfPayItemAddedByHandIsCheckedSavedAndReadBack()
	{
		using (var p = Started())
		{
			Sheet s = Open(p, "menuItem自費");
			// The self-pay master starts with no rows, so every item is added by hand.
			Assert.Equal(0, s.MaxRows);
			Click(Screen(p), "button行追加");
			Cell(s, 表示名, 0, "診断書料");
			Cell(s, カナ, 0, "ｼﾝﾀﾞﾝｼｮ");
			// no code and no 点数 yet: the check stops the save
			Finish(p);
			Assert.Equal("未入力の項目が存在します。\n", p.Messages.Last());
			Cell(s, コード, 0, "J001");
			// 点数 through its input dialog (Form項目入力)
			p.Answers.Enqueue(ValueDialog("3000"));
			s.ActivePosition = new Position(点数, 0);
			Raise(s, "OnDoubleClick", EventArgs.Empty);
			Assert.Equal("3000", Value(s, 点数, 0));
			ClickCell(s, 分類なし, 0);
			Finish(p);
			Assert.Equal("登録処理が完了しました。", p.Messages.Last());
			Assert.Equal(new[] { "J001,,診断書料,ｼﾝﾀﾞﾝｼｮ,,3000,,,99990101,,,,,,,,,,,,,,,,,○" },
				p.Read(@"data\利用者\d1\マスタ自費.CSV").Select(l => l.TrimEnd(',')));

			s = Open(p, "menuItem自費");
			Assert.Equal(("診断書料", "3000", "○"), (Value(s, 表示名, 0), Value(s, 点数, 0), Value(s, 分類なし, 0)));
			Finish(p, "No");
		}
	}

	[Fact]
	public void DoctorsOwnMasterIsReadBeforeTheCommonOne()
	{
		// Both lines carry ○ in field 25 and differ in code, name, kana and 点数.
		string common = "C01,,共通文書料,ｷｮｳﾂｳ,,1000,,,,,,,,,,,,,,,,,,,,○,,,,,,,,,,,,";
		string own = "D01,,医師文書料,ｲｼ,,2000,,,,,,,,,,,,,,,,,,,,○,,,,,,,,,,,,";
		using (var p = Started(files: new[] { (@"data\共通\マスタ自費.CSV", common), (@"data\利用者\d1\マスタ自費.CSV", own) }))
		{
			Sheet s = Open(p, "menuItem自費");
			// With the doctor's own file present, only its item is listed and only that file is
			// rewritten. The common file stays as it was.
			Assert.Equal(new[] { "D01" }, Column(s, コード));
			Cell(s, 点数, 0, "2500");
			Finish(p);
			Assert.Equal(new[] { own.Replace(",2000,", ",2500,") }, p.Read(@"data\利用者\d1\マスタ自費.CSV"));
			Assert.Equal(new[] { common }, p.Read(@"data\共通\マスタ自費.CSV"));

			// someone who is not a doctor reads and writes the common master
			p.Menu("menuItem戻る");
			p.Login("admin", "apass");
			s = Open(p, "menuItem自費");
			Assert.Equal(new[] { "C01" }, Column(s, コード));
			Finish(p, "No");
		}
	}
}
