/*
 * Opens the session's windows as plain forms after a doctor logs in, with patient 1001 current,
 * and checks what each computes. A vital-sign value entered in the table becomes a point on the
 * graph. Heights and weights from the chart history give a BMI that 身長体重取得 copies into 共変.カルテ身長体重.
 * A stroke drawn on the diagram is put on the clipboard as an image when paste closes the window.
 * Each form is shown and pumped before Init is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>The session's windows that host the diagram, the vital-sign graph and the height/weight strip.</summary>
public class SessionPartsTests
{
	static ProgramHarness LoggedIn()
	{
		var p = new ProgramHarness().Start();
		p.Login("d1", "dpass");
		// The windows read the current patient from 共変.環境.患者ID, so it is set right after login.
		共変.環境.患者ID = "1001";
		return p;
	}

	/// <summary>Shows a window of the session as its host does.</summary>
	static T Shown<T>(ProgramHarness p, T form) where T : Form
	{
		form.Show();
		// Pumping lets the shown form finish creating and laying out its controls before the test
		// calls into it.
		p.Pump(100);
		return form;
	}

	/// <summary>Mono's X11 clipboard lists an image it holds but hands none back (GetImage is null); its store has it.</summary>
	static Image ClipboardImageOnMono()
	{
		// Reflection on a private field of Mono's X11 driver. It runs only when Clipboard.GetImage
		// returns null.
		Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
		object store = x11.GetField("Clipboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		return (Image)store.GetType().GetField("image_source", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(store);
	}

	[Fact]
	public void AVitalSignEnteredInTheTableIsAPointOfTheGraph()
	{
		using (var p = LoggedIn())
		{
			// Empty history and vital arrays leave the entered value as the only data point.
			共変.カルテ履歴 = new 共構_カルテ[0];
			共変.バイタル = new 共構_バイタル[0];
			var form = Shown(p, new Formバイタル());
			form.Init();
			SessionTests.Vital(p, form, "37.5");

			// The second item of the Table menu switches the window to the graph.
			Get<MainMenu>(form, "Table").MenuItems[1].PerformClick();
			var graph = Get<UserControlバイタルグラフ>(form, "userControlバイタルグラフ2");
			Assert.True(graph.Visible);
			// The first series holds a single point at x 0 with the entered 37.5; every other
			// series is empty.
			Assert.Equal(new[] { new PointF(0, 37.5f) }, Get<List<PointF>[]>(graph, "Mk点")[0]);
			Assert.All(Get<List<PointF>[]>(graph, "Mk点").Skip(1), l => Assert.Empty(l));
		}
	}

	[Fact]
	public void HeightAndWeightGiveTheBmiThatTheChartSaveTakes()
	{
		using (var p = LoggedIn())
		{
			// the last chart of the history holds the height and weight shown at the start
			共変.カルテ履歴 = new[] { "160,50", "170,65" }.Select((v, i) => new 共構_カルテ { N01_患者ID = "1001", N02_カルテNO = (i + 1).ToString(),
				N03_修正NO = "0", N04_受診日 = "20240101", N11_身長 = v.Split(',')[0], N12_体重 = v.Split(',')[1] }).ToArray();
			共通処理F.CsvWrite(244);
			// Chart 3 is not in the history, so the last chart's 170 cm and 65 kg are shown: 65 /
			// 1.70² = 22.49.
			共変.環境.診療カルテNO = "3";
			var form = Shown(p, new Formカルテ履歴());
			form.Init();
			var bmi = Get<UserControlBMI>(Get<UserControl>(form, "userControlカルテ履歴1"), "userControlBMI1");
			Assert.Equal("22.49", Get<TextBox>(bmi, "textBoxBMI").Text);
			共変.環境.診療カルテNO = "1";
			// With chart 1, its 160 cm and 50 kg give 50 / 1.60² = 19.53.
			form.初期処理();
			Assert.Equal("19.53", Get<TextBox>(bmi, "textBoxBMI").Text);

			Get<TextBox>(bmi, "textBox身長").Text = "170";
			Get<TextBox>(bmi, "textBox体重").Text = "72.5";
			// The typed values give 72.5 / 1.70² = 25.09, stored with the height and weight as
			// text.
			form.身長体重取得();
			Assert.Equal(("170", "72.5", "25.09"), (共変.カルテ身長体重.N11_身長, 共変.カルテ身長体重.N12_体重, 共変.カルテ身長体重.N13_BMI));
		}
	}

	[Fact]
	public void TheDiagramsPasteLeavesItsDrawingOnTheClipboardAndExits()
	{
		using (var p = LoggedIn())
		{
			var form = Shown(p, new Form診療図());
			form.Init();
			var diagram = Get<UserControl診療図>(form, "userControl診療図1");
			bool exited = false;
			diagram.OnExit += () => exited = true;
			var picture = Get<PictureBox>(diagram, "inkPicture診療図");
			// A left-button press at x 20, a move to 60 and a release at 100, all at y 40, draw a
			// horizontal stroke. That is why (60, 40) must be black and (60, 10) white.
			foreach (var (on, x) in new[] { ("OnMouseDown", 20), ("OnMouseMove", 60), ("OnMouseUp", 100) })
				Raise(picture, on, new MouseEventArgs(MouseButtons.Left, 1, x, 40, 0));

			Click(diagram, "button貼付");
			Assert.True(exited);
			Assert.True(form.IsDisposed);
			Assert.True(Clipboard.ContainsImage());
			// Falls back to Mono's clipboard store when GetImage hands back nothing.
			var image = (Bitmap)(Clipboard.GetImage() ?? ClipboardImageOnMono());
			Assert.Equal(picture.ClientSize, image.Size);
			Assert.Equal(Color.Black.ToArgb(), image.GetPixel(60, 40).ToArgb());
			Assert.Equal(Color.White.ToArgb(), image.GetPixel(60, 10).ToArgb());
		}
	}
}
