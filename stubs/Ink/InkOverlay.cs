// Replacement for Microsoft.Ink (stand-in written for this project): collecting strokes with the mouse over a control and
// painting them into its window. InkOverlay does it over an existing window (given by Handle), InkPicture over itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    /// <summary>Collects strokes on a control while the mouse's left button is down, erases them, and paints them.</summary>
    internal class InkCollector
    {
        readonly object sender;
        internal Control Control;
        internal bool Enabled;
        internal DrawingAttributes Attributes = new DrawingAttributes();
        internal InkOverlayEditingMode EditingMode = InkOverlayEditingMode.Ink;
        internal InkOverlayEraserMode EraserMode = InkOverlayEraserMode.StrokeErase;
        internal readonly Renderer Renderer = new Renderer();
        internal InkCollectorStrokeEventHandler Stroke;
        internal InkOverlayStrokesDeletedEventHandler StrokesDeleted;
        internal InkCollectorCursorInRangeEventHandler CursorInRange;
        Ink ink;
        List<Point> points;     // the stroke being drawn, in ink space; null when none
        bool pressed, inRange;

        internal InkCollector(object sender)
        {
            this.sender = sender;
            Ink = new Ink();
            Renderer.Changed += delegate { Repaint(); };
        }

        internal Ink Ink
        {
            get { return ink; }
            set
            {
                if (ink != null) ink.Changed -= InkChanged;
                ink = value;
                ink.Changed += InkChanged;
                Repaint();
            }
        }

        void InkChanged(object s, EventArgs e) { Repaint(); }

        void Repaint()
        {
            if (Control != null && Control.IsHandleCreated) Control.Invalidate();
        }

        Point ToInk(Point pixel)
        {
            using (Graphics g = Control.CreateGraphics())
                return Renderer.ToInk(g.DpiX, g.DpiY, pixel);
        }

        internal void Down(Point pixel)
        {
            if (!Enabled) return;
            pressed = true;
            Control.Capture = true;
            if (EditingMode == InkOverlayEditingMode.Ink)
            {
                points = new List<Point> { ToInk(pixel) };
                DrawLive();
            }
            else Erase(pixel);
        }

        internal void Move(Point pixel)
        {
            if (!Enabled) return;
            if (!inRange)
            {
                inRange = true;
                if (CursorInRange != null) CursorInRange(sender, new InkCollectorCursorInRangeEventArgs(new InkCursor()));
            }
            if (!pressed) return;
            if (points != null)
            {
                points.Add(ToInk(pixel));
                DrawLive();
            }
            else if (EditingMode == InkOverlayEditingMode.Delete) Erase(pixel);
        }

        internal void Up(Point pixel)
        {
            if (!pressed) return;
            pressed = false;
            Control.Capture = false;
            if (points == null) return;
            points.Add(ToInk(pixel));
            ink.Add(new InkStroke { Attributes = Attributes.Clone(), Points = points.ToArray() });
            points = null;
            Repaint();
            if (Stroke != null) Stroke(sender, new InkCollectorStrokeEventArgs());
        }

        internal void Leave() { inRange = false; }

        /// <summary>Draws the newest piece of the stroke being drawn straight into the window.</summary>
        void DrawLive()
        {
            int n = points.Count;
            using (Graphics g = Control.CreateGraphics())
                Draw(g, Attributes, n == 1 ? points.ToArray() : new[] { points[n - 2], points[n - 1] });
        }

        /// <summary>Stroke erase: removes every stroke that passes near the pointer.</summary>
        void Erase(Point pixel)
        {
            int removed;
            using (Graphics g = Control.CreateGraphics())
                removed = ink.Strokes.RemoveAll(s => Hits(g, s, pixel));
            if (removed == 0) return;
            Repaint();
            if (StrokesDeleted != null) StrokesDeleted(sender, EventArgs.Empty);
        }

        bool Hits(Graphics g, InkStroke s, Point pixel)
        {
            PointF[] p = Renderer.ToPixels(g, s.Points);
            SizeF size = Renderer.ToPixels(g, s.Attributes);
            float reach = Math.Max(size.Width, size.Height) / 2 + 3;
            for (int i = 0; i < p.Length; i++)
                if (Distance(pixel, p[i], p[Math.Max(0, i - 1)]) <= reach) return true;
            return false;
        }

        static float Distance(PointF q, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((q.X - a.X) * dx + (q.Y - a.Y) * dy) / len));
            float x = a.X + t * dx - q.X, y = a.Y + t * dy - q.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        internal void Paint(Graphics g)
        {
            foreach (InkStroke s in ink.Strokes) Draw(g, s.Attributes, s.Points);
            if (points != null) Draw(g, Attributes, points.ToArray());
        }

        /// <summary>
        /// A ball tip is a round pen of the tip's size; a rectangle tip is the area the rectangle sweeps along the
        /// stroke, filled once so that a transparent stroke has one even shade.
        /// </summary>
        void Draw(Graphics g, DrawingAttributes a, Point[] ink)
        {
            PointF[] p = Renderer.ToPixels(g, ink);
            SizeF size = Renderer.ToPixels(g, a);
            Color color = Color.FromArgb(255 - a.Transparency, a.Color);
            g.SmoothingMode = a.AntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
            if (a.PenTip == PenTip.Ball)
            {
                float w = Math.Max(1f, (size.Width + size.Height) / 2);
                if (p.Length == 1)
                {
                    using (Brush b = new SolidBrush(color)) g.FillEllipse(b, p[0].X - w / 2, p[0].Y - w / 2, w, w);
                    return;
                }
                using (Pen pen = new Pen(color, w))
                {
                    pen.StartCap = pen.EndCap = LineCap.Round;
                    pen.LineJoin = LineJoin.Round;
                    g.DrawLines(pen, p);
                }
                return;
            }
            float hw = Math.Max(0.5f, size.Width / 2), hh = Math.Max(0.5f, size.Height / 2);
            // a region, not a path: the pieces overlap, and a region's union paints each pixel once
            using (Region area = new Region(new RectangleF(p[0].X - hw, p[0].Y - hh, hw * 2, hh * 2)))
            using (Brush b = new SolidBrush(color))
            {
                for (int i = 1; i < p.Length; i++)
                {
                    PointF d = new PointF(p[i].X - p[i - 1].X, p[i].Y - p[i - 1].Y);
                    PointF[] c = { new PointF(p[i - 1].X - hw, p[i - 1].Y - hh), new PointF(p[i - 1].X + hw, p[i - 1].Y - hh),
                                   new PointF(p[i - 1].X + hw, p[i - 1].Y + hh), new PointF(p[i - 1].X - hw, p[i - 1].Y + hh) };
                    // the rectangle at the start plus what each of its edges sweeps covers the whole swept area
                    for (int k = 0; k < 4; k++)
                    {
                        PointF e0 = c[k], e1 = c[(k + 1) % 4];
                        if ((e1.X - e0.X) * d.Y == (e1.Y - e0.Y) * d.X) continue;
                        using (GraphicsPath piece = new GraphicsPath())
                        {
                            piece.AddPolygon(new[] { e0, e1, new PointF(e1.X + d.X, e1.Y + d.Y), new PointF(e0.X + d.X, e0.Y + d.Y) });
                            area.Union(piece);
                        }
                    }
                }
                g.FillRegion(b, area);
            }
        }
    }

    /// <summary>Ink over an existing window: strokes are collected and painted over the control whose Handle it is given.</summary>
    public class InkOverlay
    {
        readonly InkCollector collector;
        Listener listener;

        public InkOverlay()
        {
            collector = new InkCollector(this);
        }

        public IntPtr Handle
        {
            get { return listener == null ? IntPtr.Zero : listener.Handle; }
            set
            {
                if (listener != null) listener.ReleaseHandle();
                collector.Control = Control.FromHandle(value);
                listener = new Listener(collector);
                listener.AssignHandle(value);
            }
        }

        public bool Enabled
        {
            get { return collector.Enabled; }
            set { collector.Enabled = value; }
        }

        public Ink Ink
        {
            get { return collector.Ink; }
            set { collector.Ink = value; }
        }

        public DrawingAttributes DefaultDrawingAttributes { get { return collector.Attributes; } }
        public InkOverlayEditingMode EditingMode { set { collector.EditingMode = value; } }
        public InkOverlayEraserMode EraserMode { set { collector.EraserMode = value; } }
        public Renderer Renderer { get { return collector.Renderer; } }

        public event InkCollectorStrokeEventHandler Stroke
        {
            add { collector.Stroke += value; }
            remove { collector.Stroke -= value; }
        }

        public event InkOverlayStrokesDeletedEventHandler StrokesDeleted
        {
            add { collector.StrokesDeleted += value; }
            remove { collector.StrokesDeleted -= value; }
        }

        public event InkCollectorCursorInRangeEventHandler CursorInRange
        {
            add { collector.CursorInRange += value; }
            remove { collector.CursorInRange -= value; }
        }

        /// <summary>
        /// Watches the window's messages. Mono hands each message of a window to every NativeWindow on its handle, the
        /// control's own first; so when a message gets here the control has handled it (for WM_PAINT: painted its
        /// content), and this only adds the ink.
        /// </summary>
        class Listener : NativeWindow
        {
            const int WM_DESTROY = 0x0002, WM_PAINT = 0x000F, WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_MOUSELEAVE = 0x02A3;
            readonly InkCollector collector;

            internal Listener(InkCollector collector) { this.collector = collector; }

            protected override void WndProc(ref Message m)
            {
                long l = m.LParam.ToInt64();
                Point p = new Point((short)(l & 0xFFFF), (short)((l >> 16) & 0xFFFF));
                switch (m.Msg)
                {
                    case WM_LBUTTONDOWN: collector.Down(p); break;
                    case WM_MOUSEMOVE: collector.Move(p); break;
                    case WM_LBUTTONUP: collector.Up(p); break;
                    case WM_MOUSELEAVE: collector.Leave(); break;
                    case WM_PAINT:
                        using (Graphics g = collector.Control.CreateGraphics()) collector.Paint(g);
                        break;
                    case WM_DESTROY: ReleaseHandle(); break;
                }
            }
        }
    }

    /// <summary>A picture box that takes ink: the image is shown as a PictureBox shows it, the strokes on top.</summary>
    public class InkPicture : PictureBox
    {
        readonly InkCollector collector;

        public InkPicture()
        {
            collector = new InkCollector(this);
            collector.Control = this;
        }

        public bool InkEnabled
        {
            get { return collector.Enabled; }
            set { collector.Enabled = value; }
        }

        /// <summary>Kept as set; ink is collected over the whole control.</summary>
        public int MarginX { get; set; }
        public int MarginY { get; set; }

        public Ink Ink { get { return collector.Ink; } }
        public DrawingAttributes DefaultDrawingAttributes { get { return collector.Attributes; } }
        public InkOverlayEditingMode EditingMode { set { collector.EditingMode = value; } }
        public InkOverlayEraserMode EraserMode { set { collector.EraserMode = value; } }
        public Renderer Renderer { get { return collector.Renderer; } }

        public event InkCollectorStrokeEventHandler Stroke
        {
            add { collector.Stroke += value; }
            remove { collector.Stroke -= value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) collector.Down(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            collector.Move(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left) collector.Up(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            collector.Leave();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            collector.Paint(pe.Graphics);
        }
    }
}
