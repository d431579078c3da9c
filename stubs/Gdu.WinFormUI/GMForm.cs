// Stand-in for the form of the Gdu.WinFormUI library (no package is served), written from its
// callers here: a borderless form that paints its caption bar (text, icon, close and minimise
// boxes) in the top CaptionHeight pixels of the client area in the colours of its XTheme, and is
// moved by dragging that bar. A form whose designer sets another border style keeps it and is not
// painted over.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gdu.WinFormUI
{
    public class ThemeFormBase
    {
        public int CaptionHeight { get; set; } = 30;
        public Color CaptionBackColorTop { get; set; } = Color.FromArgb(93, 168, 219);
        public Color CaptionBackColorBottom { get; set; } = Color.FromArgb(93, 168, 219);
        public Color FormBorderOutterColor { get; set; } = Color.FromArgb(93, 168, 219);
        public Color FormBorderInnerColor { get; set; } = Color.FromArgb(93, 168, 219);
        public Color FormBackColor { get; set; } = Color.White;
        /// <summary>Kept for the callers; the stand-in places its boxes at the right edge.</summary>
        public int ControlBoxSpace { get; set; }
    }

    public class ThemeShadow : ThemeFormBase
    {
        /// <summary>Width of the shadow; the stand-in draws no shadow outside the form.</summary>
        public int BorderWidth { get; set; }
    }

    public class GMForm : Form
    {
        private ThemeFormBase xTheme = new ThemeFormBase();
        private Point dragFrom;
        private bool dragging;
        private int hotBox = -1, pressedBox = -1; // 0 close, 1 minimise

        public GMForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = xTheme.FormBackColor;
        }

        // The forms are laid out for the 6x12 font cell of the system they were designed on; a
        // host whose default font measures larger would scale them past the sizes their code sets.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
        }

        protected override bool ScaleChildren { get { return false; } }

        public int IconLeftMargin { get; set; } = 6;
        public Size IconSize { get; set; } = new Size(16, 16);

        public ThemeFormBase XTheme
        {
            get { return xTheme; }
            set
            {
                xTheme = value ?? new ThemeFormBase();
                BackColor = xTheme.FormBackColor;
                // Docked content starts below the painted caption.
                if (OwnCaption) Padding = new Padding(1, xTheme.CaptionHeight, 1, 1);
                Invalidate();
            }
        }

        private bool OwnCaption { get { return FormBorderStyle == FormBorderStyle.None; } }

        private Rectangle BoxRect(int box)
        {
            return new Rectangle(ClientSize.Width - 2 - 30 * (box + 1), 1, 30, Math.Min(xTheme.CaptionHeight, 24));
        }

        private int BoxAt(Point p)
        {
            if (!OwnCaption || !ControlBox) return -1;
            if (BoxRect(0).Contains(p)) return 0;
            if (MinimizeBox && BoxRect(1).Contains(p)) return 1;
            return -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!OwnCaption) return;
            Graphics g = e.Graphics;
            int h = xTheme.CaptionHeight, w = ClientSize.Width;
            if (h > 0 && w > 0)
            {
                Rectangle cap = new Rectangle(0, 0, w, h);
                using (LinearGradientBrush b = new LinearGradientBrush(cap, xTheme.CaptionBackColorTop, xTheme.CaptionBackColorBottom, 90f))
                    g.FillRectangle(b, cap);
            }
            int x = IconLeftMargin;
            if (ShowIcon && Icon != null && IconSize.Width > 0 && IconSize.Height > 0)
            {
                g.DrawIcon(Icon, new Rectangle(x, (h - IconSize.Height) / 2, IconSize.Width, IconSize.Height));
                x += IconSize.Width;
            }
            int right = ControlBox ? BoxRect(MinimizeBox ? 1 : 0).Left : w;
            TextRenderer.DrawText(g, Text, Font, new Rectangle(x + 4, 0, Math.Max(0, right - x - 4), h), Color.White,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (ControlBox)
            {
                for (int box = 0; box <= (MinimizeBox ? 1 : 0); box++)
                {
                    Rectangle r = BoxRect(box);
                    if (box == hotBox)
                        using (SolidBrush hot = new SolidBrush(box == 0 ? Color.FromArgb(232, 17, 35) : Color.FromArgb(60, Color.White)))
                            g.FillRectangle(hot, r);
                    int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                    using (Pen p = new Pen(Color.White, 1.5f))
                    {
                        if (box == 0) { g.DrawLine(p, cx - 5, cy - 5, cx + 5, cy + 5); g.DrawLine(p, cx - 5, cy + 5, cx + 5, cy - 5); }
                        else g.DrawLine(p, cx - 5, cy, cx + 5, cy);
                    }
                }
            }
            using (Pen outer = new Pen(xTheme.FormBorderOutterColor))
                g.DrawRectangle(outer, 0, 0, w - 1, ClientSize.Height - 1);
            using (Pen inner = new Pen(xTheme.FormBorderInnerColor))
                g.DrawRectangle(inner, 1, 1, w - 3, ClientSize.Height - 3);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!OwnCaption || e.Button != MouseButtons.Left || e.Y >= xTheme.CaptionHeight) return;
            pressedBox = BoxAt(e.Location);
            dragging = pressedBox < 0;
            dragFrom = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Location = new Point(Location.X + e.X - dragFrom.X, Location.Y + e.Y - dragFrom.Y);
                return;
            }
            int box = BoxAt(e.Location);
            if (box != hotBox) { hotBox = box; Invalidate(new Rectangle(0, 0, ClientSize.Width, xTheme.CaptionHeight)); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int box = pressedBox;
            dragging = false;
            pressedBox = -1;
            if (box < 0 || box != BoxAt(e.Location)) return;
            hotBox = -1;
            if (box == 0) Close();
            else WindowState = FormWindowState.Minimized;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotBox >= 0) { hotBox = -1; Invalidate(); }
        }
    }
}
