// Replacement grid (ElTabelle stand-in): the value types, enums, events and the column/row/header items of a Sheet.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle.Editors;

namespace GrapeCity.Win.ElTabelle
{
    /// <summary>What GetCellInfo/SetCellInfo read or write. Lock/Locked, Protect/Protected, ReadOnly/FieldReadOnly,
    /// BackColor/PlainBackColor and ForeColor/TextColor name the same attribute.</summary>
    public enum CellInfo { Value, CurrentText, BackColor, PlainBackColor, ForeColor, TextColor, Lock, Locked, Protect, Protected, ReadOnly, FieldReadOnly, Enabled, Editor }

    [Flags]
    public enum Borders { Top = 1, Right = 2, Bottom = 4, Left = 8, Horizontal = 16, Vertical = 32, All = 63 }
    public enum BorderLineStyle { Thin, Solid }
    public enum SelectionType { Single, Row, RangeSelection, CellBlock }
    public enum SelectableArea { SelectValidArea, Sheet, Cells, Cell, UnlockedCell }
    public enum Visibility { Visible, WhenFocused, NotShown }
    public enum AlignHorizontal { Right = 1 }
    public enum SortOrder { Ascending, Descending }
    public enum RangeStyle { ByColumn, Cell }
    public enum ViewMode { Normal, Page }
    public enum TabStyle { Normal, OfficeXP, ExcelStyle }
    public enum GridLineStyle { CellBack }
    public enum DataTransferMode { OnlyValue }

    /// <summary>A cell address; -1 stands for "no column" or "no row".</summary>
    public struct Position
    {
        public Position(int column, int row) { Column = column; Row = row; }
        public int Column { get; }
        public int Row { get; }
    }

    /// <summary>A block of cells, corners included.</summary>
    public struct Range
    {
        internal readonly int C1, R1, C2, R2;
        public Range(int column1, int row1, int column2, int row2) : this(column1, row1, column2, row2, RangeStyle.Cell) { }
        public Range(int column1, int row1, int column2, int row2, RangeStyle style)
        {
            C1 = Math.Min(column1, column2); C2 = Math.Max(column1, column2);
            R1 = Math.Min(row1, row2); R2 = Math.Max(row1, row2);
        }
        public Position Position => new Position(C1, R1);
        internal bool Contains(int c, int r) => c >= C1 && c <= C2 && r >= R1 && r <= R2;
    }

    public class SortItem
    {
        internal readonly int Column; internal readonly bool CaseSensitive; internal readonly SortOrder Order;
        public SortItem(int column, bool caseSensitive, SortOrder order) { Column = column; CaseSensitive = caseSensitive; Order = order; }
    }

    public class BorderLine
    {
        internal readonly Color Color; internal readonly BorderLineStyle Style;
        public BorderLine(Color color, BorderLineStyle style) { Color = color; Style = style; }
    }

    public class GridLine
    {
        internal readonly Color Color;
        public GridLine(GridLineStyle style, Color color) { Color = color; }
    }

    /// <summary>A sheet's IME: ResultString is raised when text entered in a cell is committed, with its reading
    /// (the kana typed during the edit).</summary>
    public class ImeHandler
    {
        public event ResultStringEventHandler ResultString;
        internal void Raise(object sender, string reading) => ResultString?.Invoke(sender, new ResultStringEventArgs(reading));
    }

    public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(Range range) { Range = range; }
        public Range Range { get; }
    }

    public delegate void CellNotifyEventHandler(object sender, CellNotifyEventArgs e);
    public class CellNotifyEventArgs : EventArgs
    {
        public CellNotifyEventArgs(string name, Position position) { Name = name; Position = position; }
        public string Name { get; }
        public Position Position { get; }
    }

    public delegate void ResultStringEventHandler(object sender, ResultStringEventArgs e);
    public class ResultStringEventArgs : EventArgs
    {
        public ResultStringEventArgs(string readString) { ReadString = readString; }
        public string ReadString { get; }
    }

    /// <summary>A setting with the time it was made: a cell shows the latest of its own, its row's and its column's.</summary>
    internal struct Stamped<T>
    {
        static long clock;
        public T Value; public long Stamp;
        public static Stamped<T> Of(T value) => new Stamped<T> { Value = value, Stamp = ++clock };
    }

    /// <summary>The attributes a cell, a row and a column share.</summary>
    public abstract class SheetItem
    {
        internal Sheet Owner;
        internal Stamped<Color> Back, Fore;
        internal Stamped<bool> Locked;
        internal Stamped<Editor> Edit;
        internal Stamped<ImeMode> Ime;
        internal Stamped<AlignHorizontal?> Align;
        internal void Changed() => Owner?.Repaint();
    }

    internal class CellData : SheetItem
    {
        public object Value;            // string, DateTime (date editor), or null when empty
        public bool Protect, ReadOnly, Enabled = true;
    }

    public class SheetColumn : SheetItem
    {
        int width = 80; bool hidden;
        internal readonly SheetColumnHeader Header = new SheetColumnHeader();
        public int Width { get => width; set { width = Math.Max(0, value); Changed(); } }
        public bool Hidden { get => hidden; set { hidden = value; Changed(); } }
        public bool Lock { set { Locked = Stamped<bool>.Of(value); Changed(); } }
        public ImeMode ImeMode { set => Ime = Stamped<ImeMode>.Of(value); }
        public Color BackColor { set { Back = Stamped<Color>.Of(value); Changed(); } }
        public Editor Editor { set { Edit = Stamped<Editor>.Of(value); Changed(); } }
        public AlignHorizontal AlignHorizontal { set { Align = Stamped<AlignHorizontal?>.Of(value); Changed(); } }
    }

    public class SheetRow : SheetItem
    {
        bool hidden;
        internal readonly List<CellData> Cells = new List<CellData>();
        internal readonly SheetRowHeader Header = new SheetRowHeader();
        public bool Hidden { get => hidden; set { hidden = value; Changed(); } }
        public bool Lock { set { Locked = Stamped<bool>.Of(value); Changed(); } }
        public ImeMode ImeMode { set => Ime = Stamped<ImeMode>.Of(value); }
        public Color BackColor { set { Back = Stamped<Color>.Of(value); Changed(); } }
        public Color ForeColor { set { Fore = Stamped<Color>.Of(value); Changed(); } }
        public Editor Editor { set { Edit = Stamped<Editor>.Of(value); Changed(); } }
    }

    public class SheetColumnHeader
    {
        internal string Text; internal Color Back = Color.Empty; internal AlignHorizontal? Align; internal string Default;
        public string Caption { get => Text ?? Default; set => Text = value; }
        public Color BackColor { get => Back; set => Back = value; }
        public AlignHorizontal AlignHorizontal { set => Align = value; }
    }

    public class SheetRowHeader
    {
        internal string Text; internal Color Back = Color.Empty;
        public string Caption { set => Text = value; }
        public Color BackColor { get => Back; set => Back = value; }
    }

    /// <summary>What <c>sheet[column, row]</c> returns.</summary>
    public class SheetCell
    {
        readonly Sheet sheet; readonly int column, row;
        internal SheetCell(Sheet sheet, int column, int row) { this.sheet = sheet; this.column = column; this.row = row; }
        public object Value => sheet.GetCellInfo(column, row, CellInfo.Value);
    }

    public class SheetColumnCollection
    {
        readonly Sheet sheet;
        internal SheetColumnCollection(Sheet sheet) { this.sheet = sheet; }
        public SheetColumn this[int index] => sheet.ColumnList[sheet.CheckColumn(index)];
    }

    public class SheetRowCollection
    {
        readonly Sheet sheet;
        internal SheetRowCollection(Sheet sheet) { this.sheet = sheet; }
        public SheetRow this[int index] => sheet.RowList[sheet.CheckRow(index)];
        public int Count => sheet.RowList.Count;
    }

    public class SheetColumnHeaderCollection
    {
        readonly Sheet sheet;
        internal SheetColumnHeaderCollection(Sheet sheet) { this.sheet = sheet; }
        public SheetColumnHeader this[int index] => sheet.ColumnList[sheet.CheckColumn(index)].Header;
    }

    public class SheetRowHeaderCollection
    {
        readonly Sheet sheet;
        internal SheetRowHeaderCollection(Sheet sheet) { this.sheet = sheet; }
        public SheetRowHeader this[int index] => sheet.RowList[sheet.CheckRow(index)].Header;
        /// <summary>Width of the row-header area.</summary>
        public void SetAllColumnsWidth(int width) { sheet.RowHeaderWidth = Math.Max(0, width); sheet.Repaint(); }
    }
}

namespace GrapeCity.Win.ElTabelle.ORU
{
    // The program only names this namespace in a using line.
    internal static class Namespace { }
}
