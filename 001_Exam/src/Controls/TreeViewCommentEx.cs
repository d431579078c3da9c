/*
 * Replaces only the text step of TreeViewEx node drawing with word-wrapped text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 评论树：与TreeViewEx相同，但评论文字在高行内自动换行
    /// </summary>
    public class TreeViewCommentEx : TreeViewEx
    {
        protected override void DrawText(Graphics g, string text, Font font, Color color, Rectangle rect)
        {
            // Shrinks the rectangle by 4 pixels top and bottom; text that still overflows ends in
            // an ellipsis, and NoPrefix shows & literally.
            rect.Inflate(0, -4);
            TextRenderer.DrawText(g, text, font, rect, color,
                TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
