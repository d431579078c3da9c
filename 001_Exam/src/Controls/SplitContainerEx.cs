/*
 * Only the constructor differs from SplitContainer: it turns on buffered painting done entirely in
 * WM_PAINT.
 */
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 扩展的SplitContainer：双缓冲绘制，减少拖动分隔条时的闪烁
    /// </summary>
    public class SplitContainerEx : SplitContainer
    {
        public SplitContainerEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
