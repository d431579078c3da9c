/*
 * Lists arrow directions, including None and the two-way LeftRight and UpDown values.
 */
using Exam.Properties;

namespace Exam.Controls
{
	/// <summary>
	/// 前进回退按钮箭头方向
	/// </summary>
	public enum ThumbArrowDirection
	{
        None,
		Left,
        Right,
        Up,
        Down,
	    LeftRight,
        UpDown
	}
}
