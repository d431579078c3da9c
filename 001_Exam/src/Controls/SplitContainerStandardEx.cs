using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 可折叠的SplitContainer：SpliterPanelState把_collapsePanel指定的面板收起（隐藏）或展开；
    /// IsShowButton时分隔条中间画一个折叠/展开按钮
    /// </summary>
    public class SplitContainerStandardEx : SplitContainer
    {
        /// <summary>
        /// The panel that collapses; written from outside, hence public.
        /// </summary>
        public CollapsePanel _collapsePanel = CollapsePanel.Panel2;
        private SpliterPanelState spliterPanelState = SpliterPanelState.Expanded;

        /// <summary>
        /// 折叠状态改变后引发
        /// </summary>
        public event EventHandler SplitStateChanged;

        public SplitContainerStandardEx()
        {
            BaseColor = Color.White;
            BorderColor = Color.White;
            Panel1MinSize = 0;
            Panel2MinSize = 0;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        [Category("自定义属性")]
        public Color BaseColor { get; set; }

        [Category("自定义属性")]
        public Color BorderColor { get; set; }

        [Category("自定义属性")]
        public bool IsShowButton { get; set; }

        internal SpliterPanelState SpliterPanelState
        {
            get { return spliterPanelState; }
            set
            {
                if (spliterPanelState == value || _collapsePanel == CollapsePanel.None) return;
                spliterPanelState = value;
                // The collapsed panel is hidden and the other fills the container; its controls keep
                // their size (Mono would leave a moved-aside panel 1 pixel wide, and its rich text box
                // then loops for ever scrolling to the caret).
                Panel1Collapsed = value == SpliterPanelState.Collapsed && _collapsePanel == CollapsePanel.Panel1;
                Panel2Collapsed = value == SpliterPanelState.Collapsed && _collapsePanel == CollapsePanel.Panel2;
                Invalidate();
                if (SplitStateChanged != null)
                    SplitStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The button: 40 pixels long, in the middle of the splitter.
        /// </summary>
        private Rectangle ButtonRect
        {
            get
            {
                Rectangle r = SplitterRectangle;
                return Orientation == Orientation.Vertical
                    ? new Rectangle(r.X, r.Y + (r.Height - 40) / 2, r.Width, 40)
                    : new Rectangle(r.X + (r.Width - 40) / 2, r.Y, 40, r.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = SplitterRectangle;
            using (SolidBrush brush = new SolidBrush(BaseColor))
                e.Graphics.FillRectangle(brush, r);
            using (Pen pen = new Pen(BorderColor))
                e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            if (!IsShowButton) return;
            Rectangle b = ButtonRect;
            e.Graphics.FillRectangle(Brushes.Silver, b);
            // The arrow points the way the splitter will move: toward the collapsing panel while
            // expanded, away from it while collapsed.
            bool towardPanel2 = (_collapsePanel == CollapsePanel.Panel2) == (spliterPanelState == SpliterPanelState.Expanded);
            int cx = b.X + b.Width / 2, cy = b.Y + b.Height / 2, s = towardPanel2 ? 3 : -3;
            Point[] arrow = Orientation == Orientation.Vertical
                ? new[] { new Point(cx - s, cy - 4), new Point(cx + s, cy), new Point(cx - s, cy + 4) }
                : new[] { new Point(cx - 4, cy - s), new Point(cx, cy + s), new Point(cx + 4, cy - s) };
            e.Graphics.FillPolygon(Brushes.White, arrow);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IsShowButton && e.Button == MouseButtons.Left && ButtonRect.Contains(e.Location))
                SpliterPanelState = spliterPanelState == SpliterPanelState.Collapsed ? SpliterPanelState.Expanded : SpliterPanelState.Collapsed;
        }
    }
}
