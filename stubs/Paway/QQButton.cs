// Stand-in for Paway.Windows.Forms.QQButton (Paway.dll): a flat button that shows NormalImage,
// MoveImage or DownImage for its normal, hovered and pressed states.
using System.Drawing;
using System.Windows.Forms;

namespace Paway.Windows.Forms
{
    public class QQButton : Button
    {
        private Image normalImage, moveImage, downImage;
        private bool hover, pressed, showBorder;

        public QQButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = FlatAppearance.MouseDownBackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public Image NormalImage { get { return normalImage; } set { normalImage = value; ShowState(); } }
        public Image MoveImage { get { return moveImage; } set { moveImage = value; ShowState(); } }
        public Image DownImage { get { return downImage; } set { downImage = value; ShowState(); } }

        /// <summary>Whether a one-pixel border is drawn in the fore colour.</summary>
        public bool IsShowBorder { get { return showBorder; } set { showBorder = value; Invalidate(); } }

        private void ShowState()
        {
            Image img = pressed ? downImage : hover ? moveImage : null;
            BackgroundImage = img ?? normalImage;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showBorder)
                using (Pen pen = new Pen(ForeColor)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnMouseEnter(System.EventArgs e) { hover = true; ShowState(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { hover = false; pressed = false; ShowState(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { pressed = e.Button == MouseButtons.Left; ShowState(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; ShowState(); base.OnMouseUp(e); }
    }
}
