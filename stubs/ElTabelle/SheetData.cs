// Replacement grid (ElTabelle stand-in): SheetData, a sheet layout that a .resx holds as text (read through its TypeConverter).
//
// The text format. One setting per line; blank lines and lines starting with '#' are skipped; the fields of a line
// are separated by '|' and trimmed:
//   columns <n>                                   number of columns (MaxColumns)
//   rows <n>                                      number of rows (MaxRows)
//   rowheader <width>                             width of the row-header area
//   column <i> | <caption> | <width> [| <option>]...   column i: header caption, width in pixels (empty: keep)
//   row <i> | <caption> [| <option>]...           row i: header caption (empty: the row number)
// Options, for a column or a row:
//   hidden   lock   right (text aligned right)   back=<colour>   fore=<colour>   ime=<ImeMode name, e.g. Off, Hiragana>
//   editor=text   editor=mask   editor=number   editor=date:<pattern>   editor=combo:<item>,<item>,...
// A date pattern is as in DateFormat (e.g. yyyy/MM/dd, ggg ee年MM月dd日); combo items may be empty (",A,B": "", A, B).
// A colour is a name (LemonChiffon) or #RRGGBB. Lines apply in order, so "columns" comes before its "column" lines.
// In a .resx (compiled as preserialized resources, read with ConvertFromInvariantString):
//   <data name="sheet一覧.Data" type="GrapeCity.Win.ElTabelle.SheetData, GrapeCity.Win.ElTabelle">
//     <value>columns 2
//   column 0 | 日付 | 90 | editor=date:yyyy/MM/dd | lock
//   column 1 | 名称 | 200 | back=LemonChiffon</value>
//   </data>
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle.Editors;

namespace GrapeCity.Win.ElTabelle
{
    [TypeConverter(typeof(SheetDataConverter))]
    public class SheetData
    {
        readonly string text;
        readonly List<Action<Sheet>> steps = new List<Action<Sheet>>();

        internal SheetData(string text)
        {
            this.text = text;
            int n = 0;
            foreach (string raw in text.Split('\n'))
            {
                n++;
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                try { steps.Add(Step(line)); }
                catch (Exception ex) when (!(ex is FormatException)) { throw new FormatException($"SheetData line {n}: {line}", ex); }
            }
        }

        internal void ApplyTo(Sheet sheet) { foreach (var step in steps) step(sheet); }

        public override string ToString() => text;

        static Action<Sheet> Step(string line)
        {
            string[] f = line.Split('|').Select(x => x.Trim()).ToArray();
            string[] head = f[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (head.Length != 2) throw new FormatException("SheetData: " + line);
            int n = int.Parse(head[1], CultureInfo.InvariantCulture);
            switch (head[0])
            {
                case "columns": return s => s.MaxColumns = n;
                case "rows": return s => s.MaxRows = n;
                case "rowheader": return s => s.RowHeaders.SetAllColumnsWidth(n);
                case "column":
                {
                    string caption = f.Length > 1 ? f[1] : null;
                    int? width = f.Length > 2 && f[2] != "" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (int?)null;
                    var options = f.Skip(3).Where(o => o != "").Select(Option).ToArray();
                    return s =>
                    {
                        SheetColumn c = s.Columns[n];
                        if (caption != null) s.ColumnHeaders[n].Caption = caption;
                        if (width.HasValue) c.Width = width.Value;
                        foreach (var o in options) o(c);
                    };
                }
                case "row":
                {
                    string caption = f.Length > 1 && f[1] != "" ? f[1] : null;
                    var options = f.Skip(2).Where(o => o != "").Select(Option).ToArray();
                    return s =>
                    {
                        SheetRow r = s.Rows[n];
                        if (caption != null) s.RowHeaders[n].Caption = caption;
                        foreach (var o in options) o(r);
                    };
                }
            }
            throw new FormatException("SheetData: " + line);
        }

        static Action<SheetItem> Option(string option)
        {
            int eq = option.IndexOf('=');
            string name = eq < 0 ? option : option.Substring(0, eq), arg = eq < 0 ? "" : option.Substring(eq + 1);
            switch (name)
            {
                case "hidden": return i => { if (i is SheetColumn c) c.Hidden = true; else ((SheetRow)i).Hidden = true; };
                case "lock": return i => i.Locked = Stamped<bool>.Of(true);
                case "right": return i => i.Align = Stamped<AlignHorizontal?>.Of(AlignHorizontal.Right);
                case "back": { Color c = ColorOf(arg); return i => i.Back = Stamped<Color>.Of(c); }
                case "fore": { Color c = ColorOf(arg); return i => i.Fore = Stamped<Color>.Of(c); }
                case "ime": { var m = (ImeMode)Enum.Parse(typeof(ImeMode), arg); return i => i.Ime = Stamped<ImeMode>.Of(m); }
                case "editor": { Func<Editor> make = EditorOf(arg); return i => i.Edit = Stamped<Editor>.Of(make()); }
            }
            throw new FormatException("SheetData option: " + option);
        }

        static Color ColorOf(string s) => s.StartsWith("#") ? Color.FromArgb(int.Parse(s.Substring(1), NumberStyles.HexNumber) | unchecked((int)0xFF000000)) : Color.FromName(s);

        static Func<Editor> EditorOf(string spec)
        {
            int colon = spec.IndexOf(':');
            string kind = colon < 0 ? spec : spec.Substring(0, colon), arg = colon < 0 ? "" : spec.Substring(colon + 1);
            switch (kind)
            {
                case "text": return () => new TextEditor();
                case "mask": return () => new MaskEditor();
                case "number": return () => new NumberEditor();
                case "date": return () => new DateEditor { Format = new DateFormat(arg, "", ""), DisplayFormat = new DateDisplayFormat(arg, "", "") };
                case "combo": return () => { var e = new ComboBoxEditor { Editable = false }; e.Items.AddRange(arg.Split(',')); return e; };
            }
            throw new FormatException("SheetData editor: " + spec);
        }
    }

    /// <summary>Turns the text of a .resx entry into a SheetData and back.</summary>
    public class SheetDataConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            value is string s ? new SheetData(s.Replace("\r", "")) : base.ConvertFrom(context, culture, value);
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
            destinationType == typeof(string) && value is SheetData d ? d.ToString() : base.ConvertTo(context, culture, value, destinationType);
    }
}
