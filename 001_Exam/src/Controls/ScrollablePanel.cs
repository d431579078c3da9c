/*
 * Exposes a Panel's auto-scroll range, position, enabled state and visibility as plain int and
 * bool properties, so outside scrollbars can drive and mirror the panel. Each property reads or
 * writes the panel's own scroll state directly, with no copy kept here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 可滚动面板：把自动滚动的范围与位置公开为整数，供外部滚动条驱动；滚轮滚动后引发ScrollMouseWheel
    /// </summary>
    public class ScrollablePanel : Panel
    {
        /// <summary>
        /// Raised after the wheel has scrolled the panel, so bound bars can re-read the positions.
        /// </summary>
        public event MouseEventHandler ScrollMouseWheel;

        public int AutoScrollHPos
        {
            // AutoScrollPosition reads back as negative offsets but is set with positive ones;
            // negating keeps get and set in agreement, e.g. after scrolling 120 down,
            // AutoScrollPosition.Y is -120 and AutoScrollVPos is 120.
            get { return -AutoScrollPosition.X; }
            // The vertical position is passed through unchanged so that only the horizontal one
            // moves; AutoScrollVPos does the same for the other axis.
            set { AutoScrollPosition = new Point(value, AutoScrollVPos); }
        }

        public int AutoScrollVPos
        {
            get { return -AutoScrollPosition.Y; }
            set { AutoScrollPosition = new Point(AutoScrollHPos, value); }
        }

        /// <summary>
        /// The four range setters write straight to HorizontalScroll and VerticalScroll with no
        /// clamping of their own.
        /// </summary>
        public int AutoScrollHorizontalMaximum
        {
            get { return HorizontalScroll.Maximum; }
            set { HorizontalScroll.Maximum = value; }
        }

        public int AutoScrollHorizontalMinimum
        {
            get { return HorizontalScroll.Minimum; }
            set { HorizontalScroll.Minimum = value; }
        }

        public int AutoScrollVerticalMaximum
        {
            get { return VerticalScroll.Maximum; }
            set { VerticalScroll.Maximum = value; }
        }

        public int AutoScrollVerticalMinimum
        {
            get { return VerticalScroll.Minimum; }
            set { VerticalScroll.Minimum = value; }
        }

        public bool EnableAutoScrollHorizontal
        {
            get { return HorizontalScroll.Enabled; }
            set { HorizontalScroll.Enabled = value; }
        }

        public bool EnableAutoScrollVertical
        {
            get { return VerticalScroll.Enabled; }
            set { VerticalScroll.Enabled = value; }
        }

        public bool VisibleAutoScrollHorizontal
        {
            get { return HorizontalScroll.Visible; }
            set { HorizontalScroll.Visible = value; }
        }

        public bool VisibleAutoScrollVertical
        {
            get { return VerticalScroll.Visible; }
            set { VerticalScroll.Visible = value; }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Raised only after the base handler has scrolled, so subscribers read the new
            // positions.
            if (ScrollMouseWheel != null)
                ScrollMouseWheel(this, e);
        }
    }
}
