// Stand-in for Microsoft Word's automation interface (Microsoft.Office.Interop.Word): plain classes, no COM,
// only the members PrintWord11 calls. Word can't be had here, so a document is plain text:
//
// Template (.dot) = UTF-8 text. [[名前]] marks a bookmark named 名前 (nothing shows there until something is put
// in it); <<名前>> marks a shape named 名前, e.g. <<Oval 3>>, shown as written until it is deleted. All else is text.
// What is put in a bookmark: text, a paste (the clipboard's RTF reduced to its text), or a table (one row a line).
// Selection moves go by characters and by lines (a screen = 25 lines); a page break is a form feed.
// When a document is shown (Visible = true) or printed (OK in the print dialog) it is written, with every filled bookmark,
// table and deleted shape applied, to <template name>_<yyyyMMddHHmmssfff>.txt (UTF-8) in the current folder,
// the name fixed when the document is made. The print dialog answers OK. Once a document is shown (it has gone
// to its file: no window stays open) or Word is quit, Word reports itself closed (Application is null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
	public enum WdProtectionType { wdAllowOnlyReading }
	public enum WdWordDialog { wdDialogFilePrint }
	public enum WdUnits { wdCharacter, wdLine, wdScreen }
	public enum WdMovementType { wdMove }
	public enum WdBreakType { wdPageBreak }
	public enum WdRecoveryType { wdPasteDefault }
	public enum WdAutoFitBehavior { wdAutoFitContent }
	public enum WdBorderType { wdBorderHorizontal }
	public enum WdLineStyle { wdLineStyleNone, wdLineStyleSingle }
	public enum WdLineWidth { wdLineWidth150pt }

	public interface _Application
	{
		Documents Documents { get; }
		Selection Selection { get; }
		bool PrintPreview { set; }
		bool Visible { set; }
		Dialogs Dialogs { get; }
		Application Application { get; }
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public class Application : _Application
	{
		volatile bool closed;
		internal Document active;
		internal string clip = "";

		public Application() { Documents = new Documents(this); }
		public Documents Documents { get; }
		public Selection Selection => active.Selection;
		public bool PrintPreview { set { } }
		public bool Visible { set { if (!value) return; active?.Write(); closed = true; } }
		public Dialogs Dialogs => new Dialogs(this);
		Application _Application.Application => closed ? null : this;
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { closed = true; }
	}

	public class ApplicationClass : Application { }

	public class Documents
	{
		readonly Application app;
		internal Documents(Application app) { this.app = app; }
		public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
		{
			return app.active = new Document(app, ((string)Template).Replace('\\', Path.DirectorySeparatorChar));
		}
	}

	/// <summary>A bookmark or a shape, at a place in the document's text.</summary>
	internal class Mark
	{
		internal string Name;
		internal int Pos;
		internal bool Shape, Deleted;
		internal object Value;
	}

	public interface _Document { Bookmarks Bookmarks { get; } }

	public class Document : _Document
	{
		internal readonly Application app;
		internal readonly StringBuilder text = new StringBuilder();
		internal readonly List<Mark> marks = new List<Mark>();
		readonly string output;

		internal Document(Application app, string template)
		{
			this.app = app;
			string t = File.ReadAllText(template);
			int last = 0;
			foreach (Match m in Regex.Matches(t, @"\[\[(.+?)\]\]|<<(.+?)>>"))
			{
				text.Append(t, last, m.Index - last);
				marks.Add(new Mark { Name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value, Pos = text.Length, Shape = m.Groups[2].Success });
				last = m.Index + m.Length;
			}
			text.Append(t, last, t.Length - last);
			output = Path.Combine(Environment.CurrentDirectory, Path.GetFileNameWithoutExtension(template) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
			Bookmarks = new Bookmarks(this);
			Tables = new Tables();
			Shapes = new Shapes(this);
			Selection = new Selection(this);
		}

		public Bookmarks Bookmarks { get; }
		public Tables Tables { get; }
		public Shapes Shapes { get; }
		internal Selection Selection { get; }
		public bool Saved { set { } }
		public void Protect(WdProtectionType Type, ref object NoReset, ref object Password, ref object UseIRM, ref object EnforceStyleLock) { }
		public void PrintPreview() { }

		internal void Write() { File.WriteAllText(output, Render(0, text.Length)); }

		/// <summary>The text from..to with what each bookmark holds, kept shapes as marked, deleted ones gone.</summary>
		internal string Render(int from, int to)
		{
			StringBuilder sb = new StringBuilder();
			int at = from;
			foreach (Mark k in marks.Where(k => k.Pos >= from && k.Pos <= to).OrderBy(k => k.Pos))
			{
				sb.Append(text.ToString(at, k.Pos - at));
				at = k.Pos;
				if (k.Shape) sb.Append(k.Deleted ? "" : "<<" + k.Name + ">>");
				else if (k.Value is Table tb) sb.Append(sb.Length == 0 || sb[sb.Length - 1] == '\n' ? "" : "\n").Append(tb.Render());
				else sb.Append(k.Value);
			}
			return sb.Append(text.ToString(at, to - at)).ToString();
		}

		internal void Insert(int pos, string s)
		{
			text.Insert(pos, s);
			foreach (Mark k in marks) if (k.Pos > pos) k.Pos += s.Length;
		}

		internal void Remove(int pos)
		{
			text.Remove(pos, 1);
			foreach (Mark k in marks) if (k.Pos > pos) k.Pos--;
		}
	}

	public class Bookmarks : IEnumerable
	{
		readonly Document doc;
		internal Bookmarks(Document doc) { this.doc = doc; }
		public bool Exists(string Name) { return doc.marks.Any(k => !k.Shape && k.Name == Name); }
		public Bookmark Add(string Name, ref object Range)
		{
			doc.marks.RemoveAll(k => !k.Shape && k.Name == Name);
			Mark mark = new Mark { Name = Name, Pos = ((Range)Range).Pos };
			doc.marks.Add(mark);
			return new Bookmark(mark);
		}
		public IEnumerator GetEnumerator() { return doc.marks.Where(k => !k.Shape).OrderBy(k => k.Pos).Select(k => new Bookmark(k)).GetEnumerator(); }
	}

	public class Bookmark
	{
		readonly Mark mark;
		internal Bookmark(Mark mark) { this.mark = mark; }
		public string Name => mark.Name;
		public Range Range => new Range(mark.Pos, mark, s => mark.Value = s);
	}

	public class Range
	{
		internal readonly int Pos;
		internal readonly Mark Mark;
		readonly Action<string> write;
		internal Range(int pos, Mark mark, Action<string> write) { Pos = pos; Mark = mark; this.write = write; }
		public string Text { set { write(value); } }
		public void Paste()
		{
			IDataObject d = Clipboard.GetDataObject();
			write(PlainText((string)(d.GetData(DataFormats.Rtf) ?? d.GetData(DataFormats.Text))));
		}

		static readonly Regex token = new Regex(@"\\([a-z]+)(-?\d+)? ?|\\'([0-9a-fA-F]{2})|\\([^a-z'])|([{}])|[\r\n]+|([^\\{}\r\n]+)");

		/// <summary>The text of an RTF string (other text is returned as it is): groups of fonts, colours, styles,
		/// document info, pictures and \* destinations are skipped; \par and \line become line breaks.</summary>
		static string PlainText(string rtf)
		{
			if (rtf == null || !rtf.StartsWith("{\\rtf")) return rtf;
			StringBuilder sb = new StringBuilder();
			List<byte> bytes = new List<byte>();
			Encoding enc = Encoding.Default;
			int depth = 0, skipFrom = int.MaxValue, uc = 1, fallback = 0;
			foreach (Match m in token.Matches(rtf))
			{
				if (!m.Groups[3].Success && bytes.Count > 0) { sb.Append(enc.GetString(bytes.ToArray())); bytes.Clear(); }
				if (m.Groups[5].Success)
				{
					depth += m.Value == "{" ? 1 : -1;
					if (depth < skipFrom) skipFrom = int.MaxValue;
					continue;
				}
				if (depth >= skipFrom) continue;
				string word = m.Groups[1].Value, arg = m.Groups[2].Value;
				if (fallback > 0 && !m.Groups[1].Success)
				{
					fallback--;
					if (m.Groups[6].Success) sb.Append(m.Value.Substring(Math.Min(1, m.Value.Length)));
					continue;
				}
				if (m.Groups[3].Success) bytes.Add(Convert.ToByte(m.Groups[3].Value, 16));
				else if (m.Groups[6].Success) sb.Append(m.Value);
				else if (m.Groups[4].Success) { if (m.Groups[4].Value == "*") skipFrom = depth; else if ("\\{}".Contains(m.Groups[4].Value)) sb.Append(m.Groups[4].Value); }
				else if (word == "par" || word == "line") sb.Append('\n');
				else if (word == "tab") sb.Append('\t');
				else if (word == "ansicpg") enc = Encoding.GetEncoding(int.Parse(arg));
				else if (word == "uc") uc = int.Parse(arg);
				else if (word == "u") { sb.Append((char)(int.Parse(arg) & 0xFFFF)); fallback = uc; }
				else if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict") skipFrom = depth;
			}
			if (bytes.Count > 0) sb.Append(enc.GetString(bytes.ToArray()));
			return sb.ToString().TrimEnd('\n');
		}
	}

	public class Tables
	{
		public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
		{
			Table t = new Table(NumRows, NumColumns);
			Range.Mark.Value = t;
			return t;
		}
	}

	public class Table
	{
		readonly string[,] cells;
		bool fit;
		internal bool ruled;
		internal Table(int rows, int cols) { cells = new string[rows, cols]; Borders = new Borders(this); Columns = new Columns(this); }
		public Borders Borders { get; }
		public Columns Columns { get; }
		public Cell Cell(int Row, int Column) { return new Cell(new Range(-1, null, s => cells[Row - 1, Column - 1] = s)); }
		public void AutoFitBehavior(WdAutoFitBehavior Behavior) { fit = true; }
		internal void AutoFit() { fit = true; }

		/// <summary>One line a row; fitted columns are padded to their widest cell; a ruled table has | between cells.</summary>
		internal string Render()
		{
			int rows = cells.GetLength(0), cols = cells.GetLength(1);
			int[] width = new int[cols];
			for (int c = 0; c < cols; c++)
				for (int r = 0; r < rows && fit; r++) width[c] = Math.Max(width[c], (cells[r, c] ?? "").Length);
			string sep = ruled ? " | " : "  ";
			return string.Join("\n", Enumerable.Range(0, rows).Select(r =>
				((ruled ? "| " : "") + string.Join(sep, Enumerable.Range(0, cols).Select(c => (cells[r, c] ?? "").PadRight(width[c]))) + (ruled ? " |" : "")).TrimEnd()));
		}
	}

	public class Cell
	{
		internal Cell(Range range) { Range = range; }
		public Range Range { get; }
	}

	public class Columns
	{
		readonly Table table;
		internal Columns(Table table) { this.table = table; }
		public void AutoFit() { table.AutoFit(); }
	}

	public class Borders
	{
		readonly Table table;
		internal Borders(Table table) { this.table = table; }
		public Border this[WdBorderType Index] => new Border();
		public WdLineStyle OutsideLineStyle { set { table.ruled = value != WdLineStyle.wdLineStyleNone; } }
		public WdLineWidth OutsideLineWidth { set { } }
	}

	public class Border
	{
		public WdLineStyle LineStyle { set { } }
	}

	public class Shapes
	{
		readonly Document doc;
		internal Shapes(Document doc) { this.doc = doc; }
		public ShapeRange Range(ref object Index)
		{
			string name = (string)Index;
			Mark k = doc.marks.FirstOrDefault(x => x.Shape && !x.Deleted && x.Name == name);
			if (k == null) throw new ArgumentException("図形「" + name + "」はこの文書にありません。");
			return new ShapeRange(k);
		}
	}

	public class ShapeRange
	{
		readonly Mark mark;
		internal ShapeRange(Mark mark) { this.mark = mark; }
		public void Delete() { mark.Deleted = true; }
	}

	public class Dialogs
	{
		readonly Application app;
		internal Dialogs(Application app) { this.app = app; }
		public Dialog this[WdWordDialog Index] => new Dialog(app);
	}

	/// <summary>The print dialog: answers OK (-1) at once and prints the active document.</summary>
	public class Dialog
	{
		readonly Application app;
		internal Dialog(Application app) { this.app = app; }
		public int Show(ref object TimeOut) { app.active?.Write(); return -1; }
	}

	public class Selection
	{
		readonly Document doc;
		int start, end;
		internal Selection(Document doc) { this.doc = doc; }

		public Range Range { get { int p = end; return new Range(p, null, s => doc.Insert(p, s)); } }
		public void WholeStory() { start = 0; end = doc.text.Length; }
		public void Copy() { doc.app.clip = doc.Render(start, end); }
		public int MoveLeft(ref object Unit, ref object Count, ref object Extend) { start = end = Math.Max(0, start - (int)Count); return (int)Count; }
		public int MoveRight(ref object Unit, ref object Count, ref object Extend) { start = end = Math.Min(doc.text.Length, end + (int)Count); return (int)Count; }
		public int MoveUp(ref object Unit, ref object Count, ref object Extend) { Lines(-Lines(Unit, Count)); return (int)Count; }
		public int MoveDown(ref object Unit, ref object Count, ref object Extend) { Lines(Lines(Unit, Count)); return (int)Count; }
		public void InsertBreak(ref object Type) { Put("\f"); }
		public void PasteAndFormat(WdRecoveryType Type) { Put(doc.app.clip); }
		public void TypeBackspace() { if (end == 0) return; doc.Remove(end - 1); start = --end; }

		void Put(string s) { doc.Insert(end, s); start = end += s.Length; }

		static int Lines(object unit, object count) { return (int)count * ((WdUnits)unit == WdUnits.wdScreen ? 25 : 1); }

		/// <summary>Moves the cursor n lines down (up if negative), keeping its column where the line is long enough.</summary>
		void Lines(int n)
		{
			string t = doc.text.ToString();
			int ls = LineStart(t, end), col = end - ls;
			for (; n < 0 && ls > 0; n++) ls = LineStart(t, ls - 1);
			for (; n > 0 && t.IndexOf('\n', ls) >= 0; n--) ls = t.IndexOf('\n', ls) + 1;
			int le = t.IndexOf('\n', ls);
			start = end = Math.Min(ls + col, le < 0 ? t.Length : le);
		}

		static int LineStart(string t, int p) { return p == 0 ? 0 : t.LastIndexOf('\n', p - 1) + 1; }
	}
}
