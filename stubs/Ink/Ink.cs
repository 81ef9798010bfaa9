// Replacement for Microsoft.Ink (stand-in written for this project): the ink data (Ink, its strokes, DrawingAttributes),
// the Renderer that maps ink space to pixels, and the enums and event types the program uses.
//
// Ink space is HIMETRIC (0.01 mm), as in the original. Ink.Save() writes this replacement's own byte format (below);
// Ink.Load() reads only that format.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Microsoft.Ink
{
    public enum InkOverlayEditingMode { Ink, Delete }
    public enum InkOverlayEraserMode { StrokeErase }
    public enum PenTip { Ball, Rectangle }

    public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);
    public delegate void InkOverlayStrokesDeletedEventHandler(object sender, EventArgs e);
    public delegate void InkCollectorCursorInRangeEventHandler(object sender, InkCollectorCursorInRangeEventArgs e);

    /// <summary>Raised after a stroke has been added to the ink.</summary>
    public class InkCollectorStrokeEventArgs : EventArgs { }

    /// <summary>Raised when the pointer comes over the control.</summary>
    public class InkCollectorCursorInRangeEventArgs : EventArgs
    {
        internal InkCollectorCursorInRangeEventArgs(InkCursor cursor) { Cursor = cursor; }
        public InkCursor Cursor { get; private set; }
    }

    /// <summary>The pointing device (not named Cursor: the program uses that name for the Windows Forms cursor).</summary>
    public class InkCursor
    {
        /// <summary>A mouse has no eraser end, so it is never inverted.</summary>
        public bool Inverted { get { return false; } }
    }

    /// <summary>How a stroke is drawn. Width and Height are in ink space; Transparency 0 is opaque, 255 invisible.</summary>
    public class DrawingAttributes
    {
        public PenTip PenTip { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public bool AntiAliased { get; set; }
        public Color Color { get; set; }
        public byte Transparency { get; set; }

        public DrawingAttributes()
        {
            PenTip = PenTip.Ball;
            Width = 53;
            Height = 1;
            AntiAliased = true;
            Color = Color.Black;
        }

        internal DrawingAttributes Clone() { return (DrawingAttributes)MemberwiseClone(); }
    }

    /// <summary>One stroke: its points in ink space and the attributes it was drawn with.</summary>
    internal class InkStroke
    {
        internal DrawingAttributes Attributes;
        internal Point[] Points;
    }

    /// <summary>
    /// The strokes. Byte format of Save/Load (little endian): "INK1", stroke count (int32), then per stroke: pen tip (byte),
    /// width, height (float32), colour ARGB (int32), transparency (byte), anti-aliased (byte 0/1), point count (int32),
    /// and the points as x, y (int32 each).
    /// </summary>
    public class Ink
    {
        static readonly byte[] Magic = { (byte)'I', (byte)'N', (byte)'K', (byte)'1' };
        internal readonly List<InkStroke> Strokes = new List<InkStroke>();
        /// <summary>Raised when strokes are loaded or deleted, so the control showing this ink repaints.</summary>
        internal event EventHandler Changed;

        public byte[] Save()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Magic);
            w.Write(Strokes.Count);
            foreach (InkStroke s in Strokes)
            {
                DrawingAttributes a = s.Attributes;
                w.Write((byte)a.PenTip);
                w.Write(a.Width);
                w.Write(a.Height);
                w.Write(a.Color.ToArgb());
                w.Write(a.Transparency);
                w.Write(a.AntiAliased);
                w.Write(s.Points.Length);
                foreach (Point p in s.Points)
                {
                    w.Write(p.X);
                    w.Write(p.Y);
                }
            }
            w.Flush();
            return ms.ToArray();
        }

        public void Load(byte[] data)
        {
            if (data == null || data.Length < 8 || data[0] != Magic[0] || data[1] != Magic[1] || data[2] != Magic[2] || data[3] != Magic[3])
                throw new ArgumentException("not ink data saved by this program", "data");
            BinaryReader r = new BinaryReader(new MemoryStream(data, 4, data.Length - 4));
            List<InkStroke> strokes = new List<InkStroke>();
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                DrawingAttributes a = new DrawingAttributes();
                a.PenTip = (PenTip)r.ReadByte();
                a.Width = r.ReadSingle();
                a.Height = r.ReadSingle();
                a.Color = Color.FromArgb(r.ReadInt32());
                a.Transparency = r.ReadByte();
                a.AntiAliased = r.ReadBoolean();
                Point[] points = new Point[r.ReadInt32()];
                for (int i = 0; i < points.Length; i++)
                    points[i] = new Point(r.ReadInt32(), r.ReadInt32());
                strokes.Add(new InkStroke { Attributes = a, Points = points });
            }
            Strokes.Clear();
            Strokes.AddRange(strokes);
            OnChanged();
        }

        public void DeleteStrokes()
        {
            Strokes.Clear();
            OnChanged();
        }

        internal void Add(InkStroke s) { Strokes.Add(s); }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Maps ink space to pixels: a point is moved by the view transform (in ink space), then turned into pixels at the
    /// device's resolution.
    /// </summary>
    public class Renderer
    {
        Matrix view = new Matrix();
        internal event EventHandler Changed;

        public void PixelToInkSpace(Graphics g, ref Point pt)
        {
            pt = ToInk(g.DpiX, g.DpiY, pt);
        }

        public void SetViewTransform(Matrix transform)
        {
            view = transform.Clone();
            OnChanged();
        }

        /// <summary>Scales the view, on top of what it already does.</summary>
        public void Scale(float scaleX, float scaleY)
        {
            view.Scale(scaleX, scaleY, MatrixOrder.Append);
            OnChanged();
        }

        internal Point ToInk(float dpiX, float dpiY, Point pixel)
        {
            PointF[] p = { new PointF(pixel.X * 2540f / dpiX, pixel.Y * 2540f / dpiY) };
            Matrix inverse = view.Clone();
            inverse.Invert();
            inverse.TransformPoints(p);
            return Point.Round(p[0]);
        }

        internal PointF[] ToPixels(Graphics g, Point[] ink)
        {
            PointF[] p = new PointF[ink.Length];
            for (int i = 0; i < ink.Length; i++) p[i] = ink[i];
            view.TransformPoints(p);
            for (int i = 0; i < p.Length; i++) p[i] = new PointF(p[i].X * g.DpiX / 2540f, p[i].Y * g.DpiY / 2540f);
            return p;
        }

        /// <summary>The pen tip's size in pixels.</summary>
        internal SizeF ToPixels(Graphics g, DrawingAttributes a)
        {
            float[] m = view.Elements;
            float sx = (float)Math.Sqrt(m[0] * m[0] + m[1] * m[1]), sy = (float)Math.Sqrt(m[2] * m[2] + m[3] * m[3]);
            return new SizeF(a.Width * sx * g.DpiX / 2540f, a.Height * sy * g.DpiY / 2540f);
        }

        void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
