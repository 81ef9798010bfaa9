using System;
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
		var p = ProgramTests.LoggedIn();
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

	static T Window<T>(Form診療メニュー menu, string field) => Get<T>(menu, field);

	static void End(Form診療メニュー menu, string item)
	{
		Get<MainMenu>(menu, "mainMenu1").MenuItems[1].MenuItems.Cast<MenuItem>().First(i => i.Text == item).PerformClick();
	}

	[Fact]
	public void AConsultationWritesTheChartItsInkAndVitalsAndEndsSeen()
	{
		using (var p = Received())
		{
			var menu = Session(p, "menuItem患者診療");
			var chart = Window<Form診療録>(menu, "frm診療録");
			Assert.Empty(p.Messages);
			Assert.True(chart.Visible, "chart");
			var text = chart.userControl診療1.richInkTextBox1;
			text.Text = "Headache, since 2 days";
			text.Ink = true;
			KarteControlTests.Stroke(text, 10, 10, 50, 30, 90, 20);

			End(menu, "診療済");
			p.Pump(200);
			Assert.True(p.Main.Visible, "main");
			Assert.Equal("診療済", ProgramTests.Reception("1001").N03_状態);
			string day = 共変.環境.マシン起動年月日;
			Assert.NotNull(p.Read(@"data\患者\1001\カルテ履歴.CSV"));
			Assert.True(File.Exists(Path.Combine(p.Dir.Path, "data/患者/1001/" + day + "/ペンデータ_000001_0.csv.CSV")), "ink");

			// the chart reads back as the program reads it
			共変.環境.患者ID = "1001";
			共通処理F.CsvRead(244);
			Assert.Single(共変.カルテ履歴);
			var box = new RichInkTextBox { Rtf = 共変.カルテ履歴[0].N07_SOAP };
			Assert.Equal("Headache, since 2 days", box.Text.TrimEnd());
		}
	}
}
