/*
 * Draws a borderless form's own title bar (icon, caption and up to four buttons laid right to left
 * from the top-right corner) and turns left-button mouse input into moving, edge resizing,
 * maximizing, minimizing and closing. OnMouseDown decides what a press means: a press on a button
 * is stored in pressedRect and acted on later in OnMouseClick, while a press on an edge or the
 * title bar records the cursor and bounds. OnMouseMove then recomputes Bounds from that start
 * point until OnMouseUp ends the drag. OnMouseMove also keeps hotRect, the button under the
 * pointer, which OnPaint uses for highlights. Button rectangles are recomputed from the current
 * Width and SysButton on every use, so no layout is cached.
 */
using System.Drawing;
using System.Windows.Forms;
using Paway.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 自绘标题栏的无边框窗体。标题栏画在Padding.Top区域内：图标、标题与SysButton指定的系统按钮；
    /// 拖动标题栏移动窗体，双击最大化，IsResize时拖动窗体边缘改变大小。
    /// </summary>
    public class MyDiyFrm : Form
    {
        /// <summary>
        /// ButtonWidth is the width of each title-bar button, and Grip is the depth in pixels of
        /// the border band where a press starts a resize.
        /// </summary>
        private const int ButtonWidth = 32, Grip = 5;
        /// <summary>
        /// The default shows all four buttons: close, maximize and minimize (SystemMenu), and the
        /// menu button (HelpButton).
        /// </summary>
        private ESysButton sysButton = ESysButton.SystemMenu | ESysButton.HelpButton;
        private EMouseState titleBarMenuState = EMouseState.Normal;
        /// <summary>Button under the pointer, and the one the left button went down on.</summary>
        private Rectangle hotRect, pressedRect;
        /// <summary>
        /// Set from a press on an edge, or on the title bar of a window in Normal state, until any
        /// mouse button is released.
        /// </summary>
        private bool dragging;
        /// <summary>Edges being dragged; None while the whole form is moved.</summary>
        private AnchorStyles dragEdges;
        /// <summary>
        /// Kept in screen coordinates (Cursor.Position) because the form itself moves during a
        /// drag; each move applies the total offset from here to boundsStart instead of adding up
        /// small steps.
        /// </summary>
        private Point dragStart;
        private Rectangle boundsStart;

        public MyDiyFrm()
        {
            // With no native border or caption, all of the window chrome and resize handling come
            // from this class.
            FormBorderStyle = FormBorderStyle.None;
            IsResize = true;
            // UserPaint with double buffering lets OnPaint draw the whole title bar without
            // flicker; ResizeRedraw is needed because the button positions depend on Width.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// 标题栏按钮：Close只有关闭；SystemMenu加最小化、最大化；HelpButton加标题栏菜单按钮
        /// </summary>
        public ESysButton SysButton
        {
            get { return sysButton; }
            set { sysButton = value; Invalidate(); }
        }

        /// <summary>是否可拖动边缘改变大小</summary>
        public bool IsResize { get; set; }

        /// <summary>标题栏菜单按钮的状态：Checked表示菜单已打开</summary>
        public EMouseState TitleBarMenuState
        {
            get { return titleBarMenuState; }
            // Only the menu button's area is repainted.
            set { titleBarMenuState = value; Invalidate(TitleBarMenuRect); }
        }

        /// <summary>
        /// Example: with Padding.Top 0 the bar is 26 high; with Padding.Top 40 it is 40.
        /// </summary>
        private int TitleHeight { get { return Padding.Top > 0 ? Padding.Top : 26; } }

        /// <summary>
        /// True when any bit of button is set in sysButton.
        /// </summary>
        private bool Has(ESysButton button) { return (sysButton & button) != 0; }

        /// <summary>Index 0 is the rightmost button.</summary>
        private Rectangle ButtonRect(int index)
        {
            // Slots count leftward from the right edge and are capped at 30 high even under a
            // taller title bar; e.g. Width 400, index 1 gives X = 400 - 64 = 336, covering 336 to
            // 367.
            return new Rectangle(Width - ButtonWidth * (index + 1), 0, ButtonWidth, System.Math.Min(TitleHeight, 30));
        }

        /// <summary>关闭按钮区域</summary>
        public Rectangle CloseRect { get { return ButtonRect(0); } }

        /// <summary>
        /// Without SystemMenu this is Empty, which contains no point, so ButtonAt and OnMouseClick
        /// never match it.
        /// </summary>
        private Rectangle MaxRect { get { return Has(ESysButton.SystemMenu) ? ButtonRect(1) : Rectangle.Empty; } }

        private Rectangle MinRect { get { return Has(ESysButton.SystemMenu) ? ButtonRect(2) : Rectangle.Empty; } }

        /// <summary>标题栏菜单按钮区域</summary>
        public Rectangle TitleBarMenuRect
        {
            // The menu button sits in slot 3, left of minimize, when SystemMenu is set, and
            // otherwise in slot 1 next to close.
            get { return Has(ESysButton.HelpButton) ? ButtonRect(Has(ESysButton.SystemMenu) ? 3 : 1) : Rectangle.Empty; }
        }

        private Rectangle ButtonAt(Point p)
        {
            // The rectangles never overlap and Empty ones match nothing, so the first hit is the
            // only hit; a point outside every button returns Empty.
            foreach (Rectangle r in new[] { CloseRect, MaxRect, MinRect, TitleBarMenuRect })
                if (r.Contains(p)) return r;
            return Rectangle.Empty;
        }

        private AnchorStyles EdgesAt(Point p)
        {
            AnchorStyles edges = AnchorStyles.None;
            // No edges while resizing is off or the window is maximized or minimized. Corners
            // combine two flags, e.g. p = (2, 2) gives Left | Top.
            if (!IsResize || WindowState != FormWindowState.Normal) return edges;
            if (p.X < Grip) edges |= AnchorStyles.Left;
            if (p.X >= Width - Grip) edges |= AnchorStyles.Right;
            if (p.Y < Grip) edges |= AnchorStyles.Top;
            if (p.Y >= Height - Grip) edges |= AnchorStyles.Bottom;
            return edges;
        }

        private void ToggleMaximize()
        {
            // The working area of the screen showing the form is set first, so that maximizing a
            // borderless form fills that area rather than covering the taskbar.
            MaximizedBounds = Screen.FromControl(this).WorkingArea;
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // The caption is painted by OnPaint, so new text needs a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Caption and glyph colour: white on a background with brightness under 0.6, black
            // otherwise.
            Color fore = BackColor.GetBrightness() < 0.6f ? Color.White : Color.Black;
            int x = 8;
            if (ShowIcon && Icon != null)
            {
                g.DrawIcon(Icon, new Rectangle(x, (TitleHeight - 16) / 2, 16, 16));
                x += 22;
            }
            // The caption width always leaves room for four buttons, whatever SysButton shows, and
            // is clamped at zero on narrow forms; EndEllipsis cuts long captions.
            TextRenderer.DrawText(g, Text, Font, new Rectangle(x, 0, System.Math.Max(0, Width - x - 4 * ButtonWidth), TitleHeight), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);

            // Translucent white overlays serve for hover and for the open menu; the red fill is
            // only for hovering over close.
            using (SolidBrush hover = new SolidBrush(Color.FromArgb(50, Color.White)))
            using (SolidBrush down = new SolidBrush(Color.FromArgb(90, Color.White)))
            using (SolidBrush red = new SolidBrush(Color.FromArgb(232, 17, 35)))
            using (SolidBrush mark = new SolidBrush(fore))
            using (Pen pen = new Pen(fore))
            {
                // Close is drawn whatever SysButton holds, and its hover test compares hotRect by
                // value with the freshly computed rectangle.
                Rectangle r = CloseRect;
                if (hotRect == r) g.FillRectangle(red, r);
                Point c = Center(r);
                g.DrawLine(pen, c.X - 5, c.Y - 5, c.X + 5, c.Y + 5);
                g.DrawLine(pen, c.X - 5, c.Y + 5, c.X + 5, c.Y - 5);
                if (Has(ESysButton.SystemMenu))
                {
                    r = MaxRect;
                    if (hotRect == r) g.FillRectangle(hover, r);
                    c = Center(r);
                    g.DrawRectangle(pen, c.X - 5, c.Y - 4, 10, 9);
                    if (WindowState == FormWindowState.Maximized)
                        g.DrawLine(pen, c.X - 3, c.Y - 6, c.X + 7, c.Y - 6);
                    r = MinRect;
                    if (hotRect == r) g.FillRectangle(hover, r);
                    c = Center(r);
                    g.DrawLine(pen, c.X - 5, c.Y + 4, c.X + 5, c.Y + 4);
                }
                if (Has(ESysButton.HelpButton))
                {
                    r = TitleBarMenuRect;
                    // The Checked (menu open) shading takes precedence over hover.
                    if (titleBarMenuState == EMouseState.Checked) g.FillRectangle(down, r);
                    else if (hotRect == r) g.FillRectangle(hover, r);
                    c = Center(r);
                    g.FillPolygon(mark, new[] { new Point(c.X - 5, c.Y - 2), new Point(c.X + 6, c.Y - 2), new Point(c.X, c.Y + 4) });
                }
            }
        }

        private static Point Center(Rectangle r)
        {
            // Integer halves; e.g. a 32x26 rectangle at X 368 gives (384, 13).
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Cleared on every press, so a click whose press did not land on a button does nothing
            // in OnMouseClick.
            pressedRect = Rectangle.Empty;
            if (e.Button != MouseButtons.Left) return;
            dragEdges = EdgesAt(e.Location);
            Rectangle button = ButtonAt(e.Location);
            // An edge wins over a button, so a press within Grip pixels of the top-right corner
            // starts a resize even over the close button.
            if (dragEdges == AnchorStyles.None && !button.IsEmpty)
            {
                pressedRect = button;
                return;
            }
            // Pressing the title bar moves the form only in Normal state, and a press elsewhere in
            // the client area leaves dragging false.
            dragging = dragEdges != AnchorStyles.None || (e.Y < TitleHeight && WindowState == FormWindowState.Normal);
            dragStart = Cursor.Position;
            boundsStart = Bounds;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                int dx = Cursor.Position.X - dragStart.X, dy = Cursor.Position.Y - dragStart.Y;
                Rectangle r = boundsStart;
                // With no edges the whole rectangle moves. Left shifts X by dx and shrinks Width
                // by the same amount, so the right side stays put: bounds (100,100,400,300) with
                // dx = -20 become X 80, Width 420.
                if (dragEdges == AnchorStyles.None) r.Offset(dx, dy);
                if ((dragEdges & AnchorStyles.Left) != 0) { r.X += dx; r.Width -= dx; }
                if ((dragEdges & AnchorStyles.Right) != 0) r.Width += dx;
                if ((dragEdges & AnchorStyles.Top) != 0) { r.Y += dy; r.Height -= dy; }
                if ((dragEdges & AnchorStyles.Bottom) != 0) r.Height += dy;
                // Sizes not wider than four buttons or not taller than the title bar are refused,
                // and the form keeps its last accepted bounds.
                if (r.Width > 4 * ButtonWidth && r.Height > TitleHeight) Bounds = r;
                return;
            }
            AnchorStyles edges = EdgesAt(e.Location);
            // One side gives a one-axis arrow, top-left or bottom-right gives NWSE, and the other
            // corners (top-right, bottom-left) fall through to NESW.
            Cursor = edges == AnchorStyles.None ? Cursors.Default
                : edges == AnchorStyles.Left || edges == AnchorStyles.Right ? Cursors.SizeWE
                : edges == AnchorStyles.Top || edges == AnchorStyles.Bottom ? Cursors.SizeNS
                : edges == (AnchorStyles.Left | AnchorStyles.Top) || edges == (AnchorStyles.Right | AnchorStyles.Bottom) ? Cursors.SizeNWSE
                : Cursors.SizeNESW;
            Rectangle hot = ButtonAt(e.Location);
            // The title bar is repainted only when the hovered button changes, not on every move.
            if (hot != hotRect)
            {
                hotRect = hot;
                Invalidate(new Rectangle(0, 0, Width, TitleHeight));
            }
            // Checked (menu open) lasts until the pointer leaves the button.
            if (titleBarMenuState == EMouseState.Checked && !TitleBarMenuRect.Contains(e.Location))
                TitleBarMenuState = EMouseState.Normal;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the resize cursor and hover highlight once the pointer is outside the form.
            Cursor = Cursors.Default;
            hotRect = Rectangle.Empty;
            Invalidate(new Rectangle(0, 0, Width, TitleHeight));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any release ends a move or resize.
            dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Handlers run first: Mainfrm quits the application on a click in CloseRect.
            base.OnMouseClick(e);
            // Returns if a handler has already disposed the form. Acts only when the release falls
            // inside the button that was pressed, so sliding off a button cancels it; the menu
            // button has no action here.
            if (IsDisposed || e.Button != MouseButtons.Left || !pressedRect.Contains(e.Location)) return;
            if (CloseRect.Contains(e.Location)) Close();
            else if (MaxRect.Contains(e.Location)) ToggleMaximize();
            else if (MinRect.Contains(e.Location)) WindowState = FormWindowState.Minimized;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Double-clicking empty title-bar space toggles maximize, but only when the maximize
            // button is offered.
            if (e.Y < TitleHeight && ButtonAt(e.Location).IsEmpty && Has(ESysButton.SystemMenu))
                ToggleMaximize();
        }
    }
}
