/*
 * Tests that drive backup and restore through the harness as a user would. WithPatient starts the
 * program, logs in as d1, enters patient 1001 named 山田太郎 on the registration screen and saves it.
 * Rename changes that name through 患者変更. Run opens the shared backup/restore screen from the menu,
 * types the folder, queues the dialog answers and then presses 実行. The first test backs up,
 * renames, restores and expects the backed-up name in the CSV, in the patient list and after a
 * restart. The second expects a missing backup, or a "No" answer, to leave the renamed data as it
 * was.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>バックアップ・復元 → バックアップ / 復元, driven through the menu and the screen as a user works them.</summary>
public class BackupTests
{
	static Sheet Patient(ProgramHarness p) => Get<Sheet>(p.Screen<UserControl>("userControl患者登録1"), "sheet全体");

	/// <summary>Saves the patient screen with 終了, answering "登録処理を行いますか？".</summary>
	static void Save(ProgramHarness p)
	{
		p.Answers.Enqueue("Yes");
		Click(p.Screen<UserControl>("userControl患者登録1"), "button終了");
	}

	/// <summary>Opens the backup or restore screen from the menu, types the folder and presses its button.</summary>
	static void Run(ProgramHarness p, string menu, string folder, params string[] answers)
	{
		p.Menu(menu);
		var screen = p.Screen<UserControl>("userControlバックアップ復元1");
		Assert.True(screen.Visible);
		Get<TextBox>(screen, "textBoxフォルダ").Text = folder;
		// The answers are queued before the click, so they are already waiting when the button
		// raises its dialogs.
		foreach (string a in answers) p.Answers.Enqueue(a);
		Click(screen, "button実行");
	}

	/// <summary>
	/// Single throws unless the CSV has exactly one line, and field 1 of that line is the name that
	/// WithPatient entered in row 1.
	/// </summary>
	static string Name(ProgramHarness p) => p.Read(@"data\患者\1001\患者情報\患者情報1.CSV").Single().Split(',')[1];

	static ProgramHarness WithPatient()
	{
		var p = new ProgramHarness().Start();
		p.Login("d1", "dpass");
		p.Menu("menuItem患者登録");
		// Column 0, rows 0 to 5, are filled in order; row 0 is the patient ID that Name and Rename
		// look for.
		foreach (var (row, text) in new[] { (0, "1001"), (1, "山田太郎"), (2, "ﾔﾏﾀﾞ"), (3, "男"), (4, "19800102"), (5, "A") }) Cell(Patient(p), 0, row, text);
		Save(p);
		return p;
	}

	static void Rename(ProgramHarness p, string name)
	{
		p.Pick("1001");
		p.Menu("menuItem患者変更");
		Cell(Patient(p), 0, 1, name);
		Save(p);
	}

	[Fact]
	public void RestoreGivesBackThePatientAsBackedUpAndEndsTheProgram()
	{
		using (var p = WithPatient())
		{
			string place = Path.Combine(p.Dir.Path, "place");
			// an older backup there is replaced, not merged
			p.Write(@"place\バックアップ\患者\9999\患者情報\患者情報1.CSV", "9999,古い患者");
			Run(p, "menuItemバックアップ", place, "Yes", "OK");
			Assert.Equal("バックアップ処理が完了しました。", p.Messages.Last());
			Assert.Equal("メニュー画面", p.Title);
			Assert.False(Directory.Exists(Path.Combine(place, "バックアップ/患者/9999")));
			Assert.True(File.Exists(Path.Combine(place, "バックアップ/患者一覧.mdb")));

			Rename(p, "山田一郎");
			Assert.Equal("山田一郎", Name(p));

			// Restoring after the rename is what makes the 山田太郎 checks below meaningful, because
			// the live data now says 山田一郎.
			Run(p, "menuItem復元", place, "Yes", "OK");
			Assert.StartsWith("復元処理が完了しました。", p.Messages.Last());
			Assert.False(p.Main.Visible);
			Assert.Equal("山田太郎", Name(p));
			// Search code 241 must succeed; the next assertion then reads 共変.患者情報一覧1 and expects
			// exactly one entry, 1001 with the restored name.
			Assert.True(共通DB.検索(241, true));
			Assert.Equal("1001,山田太郎", string.Join(";", 共変.患者情報一覧1.Select(k => k.N01_患者ID + "," + k.N02_名称)));

			// the program starts again on the restored data
			p.Start().Login("d1", "dpass");
			Assert.StartsWith("||1001|山田太郎|", p.List().Single());
		}
	}

	[Fact]
	public void RestoreAsksFirstAndAnsweredNoOrWithoutABackupChangesNothing()
	{
		using (var p = WithPatient())
		{
			string place = Path.Combine(p.Dir.Path, "place");
			Directory.CreateDirectory(place);
			// Only "OK" is queued because the folder is empty: the program shows the no-backup
			// message instead of asking to replace.
			Run(p, "menuItem復元", place, "OK");
			Assert.StartsWith("バックアップが存在しません。", p.Messages.Last());

			Run(p, "menuItemバックアップ", place, "OK");
			Rename(p, "山田一郎");
			// Answering "No" to the replace question must leave the program on 復元画面 with the
			// renamed data untouched.
			Run(p, "menuItem復元", place, "No");
			Assert.StartsWith("現在のデータをバックアップの内容に置き換えます。", p.Messages.Last());
			Assert.Equal("復元画面", p.Title);
			Click(p.Screen<UserControl>("userControlバックアップ復元1"), "button戻る");
			Assert.Equal("メニュー画面", p.Title);
			Assert.Equal("山田一郎", Name(p));
			Assert.StartsWith("||1001|山田一郎|", p.List().Single());
		}
	}
}
