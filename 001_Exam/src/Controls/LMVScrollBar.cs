/*
 * Draws a vertical scroll bar that counts rows and moves a bound TreeView by setting its TopNode.
 * Every change of Maximum, ThumbHeight or Value goes through the Value setter, which clamps to
 * 0..Range, scrolls the tree and repaints. The bar has a square arrow of side Width at each end
 * with the track between them. ThumbRect maps Value to a thumb position in that track, and
 * dragging maps the pointer back. Wheel events on the bar or the tree move one row per notch, and
 * the tree's resize, expand and collapse reapply the top row afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 图片绘制的竖直滚动条，以行计数：Maximum为行数，ThumbHeight为一屏可见行数，Value为首个可见行。
    /// 绑定的TreeView（BindControl）随Value滚动，滚轮在绑定控件或滚动条上都可滚动。
    /// </summary>
    public class LMVScrollBar : Control
    {
        private int maximum = 100, value, thumbHeight = 10;
        /// <summary>
        /// Distance from the thumb top to the pointer while the thumb is dragged; -1 otherwise.
        /// </summary>
        private int dragOffset = -1;
        private Control bindControl;

        public LMVScrollBar()
        {
            // Selectable lets Focus() in OnMouseDown take focus, so later wheel turns reach
            // OnMouseWheel; ResizeRedraw repaints the thumb after a size change.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            ColorBg = Color.FromArgb(235, 243, 246);
            ColorLine = Color.FromArgb(220, 230, 240);
            Size = new Size(10, 100);
        }

        public Image ImageUpArrow { get; set; }
        public Image ImageDownArrow { get; set; }
        public Image ImageThumb { get; set; }
        /// <summary>轨道背景色</summary>
        public Color ColorBg { get; set; }
        /// <summary>轨道边线色，也是滑块与箭头的底色</summary>
        public Color ColorLine { get; set; }
        /// <summary>
        /// Kept for the designer; rows are always counted from 0.
        /// </summary>
        public int Minimum { get; set; }
        /// <summary>
        /// Kept for the designer; arrows and the wheel move one row, the track one page.
        /// </summary>
        public int SmallChange { get; set; }

        /// <summary>
        /// 被滚动的控件（TreeView）
        /// </summary>
        public Control BindControl
        {
            get { return bindControl; }
            set
            {
                // The old tree is unhooked before the new one is hooked, so reassigning never
                // leaves doubled or stale handlers; only a TreeView gets handlers.
                HookBindControl(false);
                bindControl = value;
                HookBindControl(true);
            }
        }

        private void HookBindControl(bool hook)
        {
            TreeView tree = bindControl as TreeView;
            if (tree == null) return;
            if (hook)
            {
                tree.MouseWheel += BindControl_MouseWheel;
                tree.SizeChanged += BindControl_Changed;
                tree.AfterExpand += BindControl_Changed;
                tree.AfterCollapse += BindControl_Changed;
            }
            else
            {
                tree.MouseWheel -= BindControl_MouseWheel;
                tree.SizeChanged -= BindControl_Changed;
                tree.AfterExpand -= BindControl_Changed;
                tree.AfterCollapse -= BindControl_Changed;
            }
        }

        public int Maximum
        {
            get { return maximum; }
            // Reassigning Value clamps it to the new Range and scrolls the tree again; a negative
            // Maximum becomes 0.
            set { maximum = Math.Max(0, value); Value = this.value; }
        }

        public int ThumbHeight
        {
            get { return thumbHeight; }
            set { thumbHeight = Math.Max(1, value); Value = this.value; }
        }

        public int Value
        {
            get { return value; }
            set
            {
                // Maximum 24 and ThumbHeight 10 give Range 15, so 20 becomes 15 and -3 becomes 0.
                this.value = Math.Max(0, Math.Min(value, Range));
                ScrollBindControl();
                Invalidate();
            }
        }

        /// <summary>
        /// Largest first row: Maximum is the last row, so a page of ThumbHeight rows ends there.
        /// </summary>
        private int Range { get { return Math.Max(0, maximum - thumbHeight + 1); } }

        /// <summary>
        /// Height minus the two arrow squares: Height 100 and Width 10 leave 80.
        /// </summary>
        private int Track { get { return Math.Max(0, Height - 2 * Width); } }

        private Rectangle ThumbRect
        {
            get
            {
                int track = Track;
                // Track 80 showing 10 of 25 rows gives 80 * 10 / 25 = 32, kept between 16 and the
                // track length.
                int len = Math.Min(track, Math.Max(16, track * thumbHeight / (maximum + 1)));
                // Continuing with Range 15, Value 15 puts the top at 10 + 48 * 15 / 15 = 58, so
                // the thumb ends at 90, where the down arrow starts.
                int top = Width + (Range == 0 ? 0 : (track - len) * value / Range);
                return new Rectangle(0, top, Width, len);
            }
        }

        /// <summary>
        /// Makes row Value (counted over the expanded nodes) the bound tree's top row.
        /// </summary>
        private void ScrollBindControl()
        {
            TreeView tree = bindControl as TreeView;
            if (tree == null || !tree.IsHandleCreated || tree.Nodes.Count == 0) return;
            TreeNode node = tree.Nodes[0];
            // The walk stops at the last visible node when Value runs past the expanded rows.
            for (int i = 0; i < value && node.NextVisibleNode != null; i++)
                node = node.NextVisibleNode;
            tree.TopNode = node;
            // Mono moves a non-scrolling tree's top row without repainting it.
            tree.Invalidate();
        }

        private void BindControl_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only the sign counts, so a positive delta moves up one row and a negative one down
            // one row.
            Value -= Math.Sign(e.Delta);
        }

        /// <summary>
        /// Mono resets a non-scrolling tree's top row after resizing, expanding or collapsing, so
        /// the row is set again once that is done.
        /// </summary>
        private void BindControl_Changed(object sender, EventArgs e)
        {
            // Posted, so the row is set again only after the tree has finished its own handling.
            if (IsHandleCreated) BeginInvoke((MethodInvoker)ScrollBindControl);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Value -= Math.Sign(e.Delta);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            Rectangle thumb = ThumbRect;
            // A click in the thumb itself only records the drag offset; each other region moves
            // one row or one page.
            if (e.Y < Width) Value--;
            else if (e.Y >= Height - Width) Value++;
            else if (e.Y < thumb.Top) Value -= thumbHeight;
            else if (e.Y >= thumb.Bottom) Value += thumbHeight;
            else dragOffset = e.Y - thumb.Top;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int free = Track - ThumbRect.Height;
            if (dragOffset >= 0 && free > 0)
                Value = (int)Math.Round((double)(e.Y - dragOffset - Width) * Range / free);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragOffset = -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush bg = new SolidBrush(ColorBg))
                g.FillRectangle(bg, ClientRectangle);
            using (Pen line = new Pen(ColorLine))
                g.DrawLine(line, 0, 0, 0, Height);
            // Each channel of ColorLine is scaled to three quarters: (220, 230, 240) gives (165,
            // 172, 180).
            using (SolidBrush mark = new SolidBrush(Color.FromArgb(ColorLine.R * 3 / 4, ColorLine.G * 3 / 4, ColorLine.B * 3 / 4)))
            {
                int w = Width, c = w / 2, b = Height;
                // Arrow images are drawn over plain triangles, so blank skins still show arrows.
                g.FillPolygon(mark, new[] { new Point(c, 2), new Point(w - 2, w - 3), new Point(2, w - 3) });
                g.FillPolygon(mark, new[] { new Point(c, b - 2), new Point(w - 2, b - w + 3), new Point(2, b - w + 3) });
                DrawImage(g, ImageUpArrow, new Rectangle(0, 0, w, w));
                DrawImage(g, ImageDownArrow, new Rectangle(0, b - w, w, w));
                Rectangle thumb = ThumbRect;
                // A zero Track makes the thumb zero pixels tall, so nothing is drawn.
                if (thumb.Height > 0)
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(Rectangle.Inflate(thumb, -1, 0), w - 2, RoundStyle.All, true))
                        g.FillPath(mark, path);
                    DrawImage(g, ImageThumb, thumb);
                }
            }
        }

        private static void DrawImage(Graphics g, Image image, Rectangle rect)
        {
            if (image != null && rect.Width > 0 && rect.Height > 0)
                g.DrawImage(image, rect);
        }
    }
}
