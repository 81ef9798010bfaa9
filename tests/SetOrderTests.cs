/*
 * Works the set-order screen for doctor d1, whose sets are stored in two CSVs under data\利用者\d1.
 * One file holds a line of name and number per set; the other holds one line per order, with the
 * set's name first. Master builds drug and usage master rows and Detail builds order lines; these
 * are written before Start. Sets are then added, filled, deleted, renamed and moved on the screen,
 * saved by answering Yes at 終了, and checked by reopening the screen.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>The set orders of メンテ → セットオーダー, made and kept through the screen and its order control.</summary>
public class SetOrderTests
{
	/// <summary>
	/// Sets holds one "name,number" line per set; Details holds one line per order, keyed by set
	/// name in its first field.
	/// </summary>
	const string Sets = @"data\利用者\d1\セットORDER.CSV", Details = @"data\利用者\d1\セットORDER_詳細.CSV";

	/// <summary>A row of the user's drug or usage master (the 38 fields of CsvRead_マスタ設定), for 内服.</summary>
	static string Master(string code, string name, string kana, string unit) =>
		string.Join(",", new[] { code, name, name, kana, unit, "10", "", "1", "" }.Concat(Enumerable.Repeat("", 5))
			.Concat(new[] { "内服" }).Concat(Enumerable.Repeat("", 11)).Concat(new[] { "0001" }).Concat(Enumerable.Repeat("", 11)));

	/// <summary>A line of file 118: the set's name and an order's 31 fields.</summary>
	static string Detail(string set, string code, string name) =>
		string.Join(",", new[] { set, "", "", "", code, "内服", "", "", "", "21", name, "", "錠", "", "1", "7", "", "1日3回毎食後" }.Concat(Enumerable.Repeat("", 14)));

	/// <summary>Logs in the doctor, whose sets are his own (data\利用者\d1\), and opens the set-order screen.</summary>
	static void SetScreen(ProgramHarness p, bool login = true)
	{
		// login is false when the screen is reopened later in the same run, with d1 already logged
		// in.
		if (login) p.Start().Login("d1", "dpass");
		p.Menu("menuItemセットORDER");
		Assert.Equal("セットＯＲＤＥＲ画面", p.Title);
	}

	static UserControl Screen(ProgramHarness p) => p.Screen<UserControl>("userControlセットORDER1");
	static UserControlオーダ Orders(ProgramHarness p) => Get<UserControlオーダ>(Screen(p), "userControlオーダ1");
	static ListView SetList(ProgramHarness p) => Get<ListView>(Screen(p), "listView一覧");
	static string[] SetNames(ProgramHarness p) => SetList(p).Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text).ToArray();

	/// <summary>The order control's rows: name, usage, quantity, days.</summary>
	static string[] OrderRows(ProgramHarness p)
	{
		Sheet s = Orders(p).sheet一覧;
		// Columns 4, 5, 6 and 12 hold name, usage, quantity and days; Convert.ToString turns an
		// empty cell into "".
		return Enumerable.Range(0, s.MaxRows).Select(r => string.Join("|", new[] { 4, 5, 6, 12 }.Select(c => Convert.ToString(s[c, r].Value)))).ToArray();
	}

	/// <summary>
	/// Matches column 1, the set's name; column 0 holds its number.
	/// </summary>
	static void Select(ProgramHarness p, string set) => SetList(p).Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == set).Selected = true;

	static Action<Form> Name(string name) => f =>
	{
		// The naming dialog has a single ComboBox for the name, confirmed with its OK button.
		f.Controls.OfType<ComboBox>().Single().Text = name;
		f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
	};

	/// <summary>In the order control: the drug searched (内服) and clicked, its prompts answered.</summary>
	static void AddDrug(ProgramHarness p, string name, params Action<Form>[] prompts)
	{
		UserControlオーダ orders = Orders(p);
		// 検索 fills the control's list with drugs from the master.
		Click(orders, "button検索");
		var found = Get<ListView>(orders, "listView一覧");
		// The prompts are queued before the click because the click raises them one after another.
		foreach (var prompt in prompts) p.Answers.Enqueue(prompt);
		// Matches the drug by its name in the third column.
		found.Items.Cast<ListViewItem>().First(i => i.SubItems[2].Text == name).Selected = true;
		Raise(found, "OnClick", EventArgs.Empty);
	}

	[Fact]
	public void ASetMadeWithTwoDrugsAndAUsageIsSavedAndReadBack()
	{
		using (var p = new ProgramHarness())
		{
			p.Write(@"data\共通\マスタ医薬品.CSV", Master("610001", "カゼ錠", "ｶｾﾞｼﾞｮｳ", "錠"), Master("610002", "イブ錠", "ｲﾌﾞｼﾞｮｳ", "錠"));
			p.Write(@"data\共通\マスタ用法.CSV", Master("Y001", "1日3回毎食後", "ｼｮｸｺﾞ", ""));
			SetScreen(p);
			p.Answers.Enqueue(Name("感冒セット"));
			Click(Screen(p), "button追加");
			// The first set is numbered 00010; later sets step by 10.
			Assert.Equal(new[] { "00010 感冒セット" }, SetNames(p));

			Click(Orders(p), "button編集");
			// The first drug asks for usage, quantity 2 and days 5. The second asks only its
			// quantity and takes usage and days from the first, giving "1日3回毎食後|1|5".
			AddDrug(p, "カゼ錠", UsageDialog("1日3回毎食後"), ValueDialog("2"), ValueDialog("5"));
			AddDrug(p, "イブ錠", ValueDialog("1"));
			Click(Orders(p), "buttonGO");
			Click(Orders(p), "button終了");
			Assert.Equal(new[] { "カゼ錠|1日3回毎食後|2|5", "イブ錠|1日3回毎食後|1|5" }, OrderRows(p));

			p.Answers.Enqueue("Yes");
			Click(Screen(p), "button終了");
			Assert.Equal("メニュー画面", p.Title);
			Assert.Equal(new[] { "感冒セット,00010" }, p.Read(Sets));
			// Both saved order lines carry the usage code Y001 and its name.
			Assert.Equal(2, p.Read(Details).Count(l => l.StartsWith("感冒セット,") && l.Contains(",Y001,1日3回毎食後,")));

			SetScreen(p, login: false);
			Assert.Equal(new[] { "00010 感冒セット" }, SetNames(p));
			Assert.Equal(new[] { "カゼ錠|1日3回毎食後|2|5", "イブ錠|1日3回毎食後|1|5" }, OrderRows(p));
		}
	}

	[Fact]
	public void ADeletedSetIsGoneAfterReadingBackARenamedOneKeepsItsOrdersAMovedOneItsPlace()
	{
		using (var p = new ProgramHarness())
		{
			p.Write(Sets, "A,00010", "B,00020", "C,00030");
			p.Write(Details, Detail("A", "610001", "カゼ錠"), Detail("B", "610002", "イブ錠"), Detail("C", "610001", "カゼ錠"));
			SetScreen(p);
			Assert.Equal(new[] { "00010 A", "00020 B", "00030 C" }, SetNames(p));
			// The first set, A, is selected on opening, so its order is shown.
			Assert.Equal(new[] { "カゼ錠|1日3回毎食後|1|7" }, OrderRows(p));
			// With A still selected, 削除 removes A.
			Click(Screen(p), "button削除");
			Select(p, "B");
			p.Answers.Enqueue(Name("B2"));
			Click(Screen(p), "button名称変更");
			Select(p, "C");
			Click(Screen(p), "button上");
			// Moving C above B2 renumbers the list, so C becomes 00010 and B2 becomes 00020.
			Assert.Equal(new[] { "00010 C", "00020 B2" }, SetNames(p));

			p.Answers.Enqueue("Yes");
			Click(Screen(p), "button終了");
			Assert.Equal(new[] { "C,00010", "B2,00020" }, p.Read(Sets));
			// A's order lines go with the set, and B's lines carry the new name B2.
			Assert.Equal(new[] { "B2", "C" }, p.Read(Details).Select(l => l.Split(',')[0]).OrderBy(n => n));

			SetScreen(p, login: false);
			Assert.Equal(new[] { "00010 C", "00020 B2" }, SetNames(p));
			Select(p, "B2");
			Assert.Equal(new[] { "イブ錠|1日3回毎食後|1|7" }, OrderRows(p));
		}
	}
}
