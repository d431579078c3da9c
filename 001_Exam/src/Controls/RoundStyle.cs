/*
 * Names which corners of a shape are drawn rounded: none, all, one side, or one bottom corner.
 */
namespace Exam.Controls
{
    /// <summary>
    /// 圆角样式：GraphicsPathHelper.CreatePath 按它决定哪些角画成圆角
    /// </summary>
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
        BottomLeft,
        BottomRight
    }
}
