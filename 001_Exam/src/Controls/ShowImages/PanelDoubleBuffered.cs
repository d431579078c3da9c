/*
 * A Panel that turns on double buffering when it is constructed, so its painting is drawn
 * off-screen before being shown.
 */
using System.Windows.Forms;

namespace Exam.Controls.ShowImages
{
    public class PanelDoubleBuffered : Panel
    {
        public PanelDoubleBuffered()
        {
            base.DoubleBuffered = true;
            this.UpdateStyles(); 
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
