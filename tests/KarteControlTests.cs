/*
 * Drives RichInkTextBox and the questionnaire classes as a user would. Stroke posts left-button
 * mouse messages to the box's window so strokes land in its ink overlay, and Ink reads that
 * overlay back as saved bytes. The tests compare those bytes across a file save and load and
 * across undo and redo, and compare Consult.xml files before and after KarteMonsinTree reads and
 * saves them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KarteControl;
using Xunit;

public class KarteControlTests
{
	/// <summary>A mouse stroke with the left button, sent to the box's window as the X server's input arrives under Mono.</summary>
	internal static void Stroke(RichInkTextBox box, params int[] xy)
	{
		// Picks XplatUI's non-public static SendMessage that takes four arguments with an enum
		// second; First throws if there is none.
		MethodInfo send = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
			.GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
			.First(m => m.Name == "SendMessage" && m.GetParameters().Length == 4 && m.GetParameters()[1].ParameterType.IsEnum);
		Type msg = send.GetParameters()[1].ParameterType;
		for (int i = 0; i < xy.Length; i += 2)
		{
			// The first pair is a button-down, the last a button-up, and those between are moves:
			// (10,10,40,30,80,20) gives down at 10,10, a move to 40,30, then up at 80,20. An odd
			// count of numbers throws on xy[i + 1].
			int code = i == 0 ? 0x201 : i == xy.Length - 2 ? 0x202 : 0x200;
			// lParam packs y into the high 16 bits and x into the low ones, so (40,30) gives
			// 30<<16 | 40 = 1966120. wParam marks the button as held on every message except the
			// up.
			send.Invoke(null, new object[] { box.Handle, Enum.ToObject(msg, code), (IntPtr)(code == 0x202 ? 0 : 1), (IntPtr)((xy[i + 1] << 16) | xy[i]) });
		}
	}

	static byte[] Ink(RichInkTextBox box)
	{
		return box.myInkOverlay.Ink.Save();
	}

	[Fact]
	public void InkSavedToAFileLoadsBackAsTheSameStrokes()
	{
		using (var dir = new TempStartFolder())
		{
			var box = new RichInkTextBox();
			box.Ink = true;
			Stroke(box, 10, 10, 40, 30, 80, 20);
			Stroke(box, 20, 60, 70, 60);
			string file = Path.Combine(dir.Path, "ink.dat");
			box.SaveInkData(file);

			var loaded = new RichInkTextBox();
			loaded.LoadInkData(file);

			// Without this check, an overlay that recorded nothing would also pass the equality
			// below.
			Assert.NotEqual(Ink(new RichInkTextBox()), Ink(box));
			Assert.Equal(Ink(box), Ink(loaded));
			// loaded while the pen is on, the box still takes strokes
			box.LoadInkData(file);
			Stroke(box, 30, 30, 60, 50);
			Assert.NotEqual(Ink(loaded), Ink(box));
			// a missing file leaves no strokes
			loaded.LoadInkData(Path.Combine(dir.Path, "none.dat"));
			Assert.Equal(Ink(new RichInkTextBox()), Ink(loaded));
		}
	}

	[Fact]
	public void UndoAndRedoStepThroughTextAndInkSnapshots()
	{
		var box = new RichInkTextBox();
		byte[] empty = Ink(box);
		box.Text = "S: cough";   // ASCII: Mono's RichTextBox writes other characters into Rtf wrongly
		box.Ink = true;
		Stroke(box, 10, 10, 60, 40);
		byte[] one = Ink(box);
		Stroke(box, 10, 50, 60, 80);

		// Snapshots are taken when the text changes and after each stroke. Undo therefore walks
		// back to the first stroke, then to no ink with the text kept, then to empty text.
		box.Undo();
		Assert.Equal(one, Ink(box));
		box.Undo();
		Assert.Equal(empty, Ink(box));
		Assert.Equal("S: cough", box.Text.TrimEnd());   // Rtf gives the text back with its closing line break
		box.Undo();
		Assert.Equal("", box.Text.TrimEnd());
		box.Undo();                   // the first snapshot stays
		Assert.Equal("", box.Text.TrimEnd());

		box.Redo();
		box.Redo();
		Assert.Equal(one, Ink(box));
		Assert.Equal("S: cough", box.Text.TrimEnd());
		// a new stroke drops what could still be redone
		Stroke(box, 30, 30, 90, 90);
		byte[] other = Ink(box);
		box.Redo();
		Assert.Equal(other, Ink(box));
	}

	[Fact]
	public void QuestionnaireTreeIsSavedAsConsultXmlAndReadBack()
	{
		using (var dir = new TempStartFolder())
		{
			string from = Directory.CreateDirectory(Path.Combine(dir.Path, "from")).FullName;
			string to = Directory.CreateDirectory(Path.Combine(dir.Path, "to")).FullName;
			var consult = new Consult();
			consult.SetDirectory(from);
			// Each category holds one set with a combo item and a numeric item, plus an empty set,
			// so empty sets must survive the round trip too.
			foreach (string name in new[] { "既往歴", "生活" })
			{
				var category = new Category { CategoryName = name };
				var set = new Set { SetName = name + "セット" };
				set.Add(new Data { Text = "喫煙", Mode = KarteConsult.enumEditMode.Modeコンボ, Combo = new[] { "なし", "あり" } });
				set.Add(new Data { Text = "身長", Mode = KarteConsult.enumEditMode.Mode数値, Unit = "cm" });
				category.Add(set);
				category.Add(new Set { SetName = "空" });
				consult.Add(category);
			}
			consult.serialize();

			var tree = new KarteMonsinTree();
			tree.EditMode = true;
			tree.共通用ディレクトリ = from;
			// CreateTree reads from the first folder and Save writes to the second, so the final
			// comparison checks a file the tree itself wrote.
			tree.CreateTree();
			tree.共通用ディレクトリ = to;
			tree.Save();

			Assert.Equal(File.ReadAllText(Path.Combine(from, "Consult.xml")), File.ReadAllText(Path.Combine(to, "Consult.xml")));
		}
	}
}
