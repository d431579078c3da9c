/*
 * Panel that paints BaseColor over the background the base class drew whenever BackColor has any
 * transparency, then draws a one-pixel BorderColor frame on its outer edge. Both colours start as
 * white.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 扩展的Panel：BackColor透明时以BaseColor打底，并画一像素BorderColor边框
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            BaseColor = Color.White;
            BorderColor = Color.White;
            // ResizeRedraw repaints the whole panel on resize, because the frame follows Width and
            // Height.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        [Category("自定义属性")]
        public Color BaseColor { get; set; }

        [Category("自定义属性")]
        public Color BorderColor { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // A transparent BackColor shows the parent; BaseColor is laid over it.
            if (BackColor.A < 255)
                using (SolidBrush brush = new SolidBrush(BaseColor))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
