/*
 * Tests of 共通DB and the lock calls in 共通処理F against the shipped database. xUnit builds a new
 * instance for each test, so each test gets its own TempStartFolder. The constructor points the
 * static 共変.環境 at that folder and sets machine PC1 and user u1. The 受付 helper fills 共変.受付 and
 * registers it through 登録更新 with code 301.
 */
using System;
using Xunit;
using 電子カルテ;

/// <summary>共通DB against the shipped (empty) 患者一覧 database, in a temporary start folder.</summary>
public class DatabaseTests : IDisposable
{
	/// <summary>
	/// Dispose removes this folder after every test.
	/// </summary>
	readonly TempStartFolder folder = new TempStartFolder(true);

	public DatabaseTests()
	{
		共変.環境.Dir起動 = folder.Path;
		共変.環境.サーバ接続先 = "";
		共変.環境.LogLevel = "0";
		共変.環境.マシン名 = "PC1";
		共変.環境.Login利用者ID = "u1";
	}

	public void Dispose() => folder.Dispose();

	static void 受付(string id, string 受付日時)
	{
		共変.受付 = new 共構_受付 { N01_患者ID = id, N02_伝言 = "至急", N03_状態 = "受付済", N05_受診日 = "20240101", N07_受付日時 = 受付日時, N09_医師ID = "d1" };
		// Quotes are doubled so that an ID like O'K stays one SQL literal; the first test uses
		// that ID.
		共通DB.登録更新(301, "select * from 受付テーブル where 患者ID='" + id.Replace("'", "''") + "' ");
	}

	[Fact]
	public void 受付_registered_is_read_back_once_and_replaced()
	{
		受付("O'K", "202401010930");
		// This is a second registration for the same ID at a later time. The test expects one row
		// carrying 202401011000, not two.
		受付("O'K", "202401011000");

		Assert.True(共通DB.検索(301, true));
		Assert.Single(共変.受付一覧);
		Assert.Equal("202401011000", 共変.受付一覧[0].N07_受付日時);
		Assert.Equal("至急", 共変.受付一覧[0].N02_伝言);
	}

	[Fact]
	public void 削除_removes_the_selected_rows_only()
	{
		受付("1", "202401010930");
		受付("2", "202401010940");

		共通DB.削除(301, "select * from 受付テーブル where 患者ID='1'");

		Assert.True(共通DB.検索(301, true));
		Assert.Equal("2", Assert.Single(共変.受付一覧).N01_患者ID);
	}

	[Fact]
	public void Lock_is_reported_to_another_machine_until_released()
	{
		string machine = "", user = "";
		Assert.Equal(0, 共通処理F.排他設定("患者情報画面1", ref machine, ref user));

		共変.環境.マシン名 = "PC2";
		// Asked from PC2, the call returns 1 and reports the holder, PC1, through machine.
		Assert.Equal(1, 共通処理F.排他設定("患者情報画面1", ref machine, ref user));
		Assert.Equal("PC1", machine);

		// The lock is released as PC1, its holder, before PC2 tries again and gets 0.
		共変.環境.マシン名 = "PC1";
		共通処理F.排他解除("患者情報画面1");
		共変.環境.マシン名 = "PC2";
		Assert.Equal(0, 共通処理F.排他設定("患者情報画面1", ref machine, ref user));
	}

	[Fact]
	public void Joined_patient_list_gives_the_registered_patient()
	{
		共変.患者情報1 = new[] { new 共構_患者情報1 { N01_患者ID = "7", N02_名称 = "山田太郎", N03_カナ = "ヤマダタロウ", N09_データ変更日時 = "20240101090000" } };
		共通DB.登録更新(201, "select * from 患者情報一覧1 where 患者ID='7' ");
		受付("7", "202401011015");

		Assert.True(共通DB.検索("SELECT * FROM ((患者情報一覧1 LEFT JOIN 患者情報一覧2 ON 患者情報一覧1.患者ID = 患者情報一覧2.患者ID)"
			+ " LEFT JOIN 患者属性一覧 ON 患者情報一覧1.患者ID = 患者属性一覧.患者ID) LEFT JOIN 受付テーブル ON 患者情報一覧1.患者ID = 受付テーブル.患者ID"));

		共構_患者情報1 p = Assert.Single(共変.患者情報一覧1);
		// The 受付日時 202401011015 is expected back as wk受付時刻 "10:15". The message and the doctor
		// come from the joined 受付 row.
		Assert.Equal(new[] { "7", "山田太郎", "20240101090000", "至急", "10:15", "d1" },
			new[] { p.N01_患者ID, p.N02_名称, p.N09_データ変更日時, p.wk伝言, p.wk受付時刻, p.wk担当医師ID });
	}
}
