/*
 * Builds closed GraphicsPath outlines for custom-drawn controls: rectangles with chosen corners
 * rounded, and track bar thumbs with an optional arrow point. Each call returns a new path, which
 * the caller owns and should dispose. Within a shape, segments run around it in one direction.
 * GraphicsPath joins consecutive segments with straight lines, and CloseFigure adds the last edge
 * back to the start.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Exam.Controls
{
    public static class GraphicsPathHelper
    {
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction, the right and bottom edges move in by one pixel, because rect.Right
            // and rect.Bottom lie just past the last pixel. An outline drawn with a one-pixel pen
            // then stays within rect.
            int correctionOffset = correction ? 1 : 0;

            #region Angle calculation
            //—— Over View
            //——      90
            //——      —— 
            //——      |  |
            //—— 180 ——  ——   0
            //——      |  |
            //——      ——
            //——     270

            #endregion

            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                // radius is the side of each arc's bounding square, so a corner curve spans radius
                // pixels. Example: for rect (0,0,100,40) with radius 10 and correction on, the
                // right arcs' boxes start at x = 100-10-1 = 89 and the bottom arcs' boxes at y =
                // 40-10-1 = 29. Arc angles follow GDI+: 180 sweeping 90 traces the top-left
                // corner.
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Bottom - radius - correctionOffset, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - correctionOffset, radius, radius, 90, 90);
                    break;
                // Only the left corners are rounded. The right side is a single straight line, and
                // the path fills in the straight joins to and from the two arcs.
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);//Angle 180
                    path.AddLine(rect.Right - correctionOffset, rect.Y, rect.Right - correctionOffset, rect.Bottom - correctionOffset);
                    path.AddArc(rect.X, rect.Bottom - radius - correctionOffset, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Bottom - radius - correctionOffset, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - correctionOffset, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - correctionOffset, rect.Bottom - correctionOffset, rect.X, rect.Bottom - correctionOffset);
                    break;
                // This shape starts at the bottom-right corner, and the top edge runs left to
                // right. The path joins both ends of that edge to the arcs.
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Bottom - radius - correctionOffset, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - correctionOffset, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - correctionOffset, rect.Y);
                    break;
                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, rect.Bottom - radius - correctionOffset, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - correctionOffset, rect.Y);
                    path.AddLine(rect.Right - correctionOffset, rect.Y, rect.Right - correctionOffset, rect.Bottom - correctionOffset);
                    break;
                case RoundStyle.BottomRight:
                    // Only one corner is rounded; the other three are where the two lines and the
                    // automatic joins meet.
                    path.AddArc(rect.Right - radius - correctionOffset, rect.Bottom - radius - correctionOffset, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - correctionOffset, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - correctionOffset, rect.Y);
                    break;
            }
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath CreateTrackBarThumbPath(Rectangle rect, ThumbArrowDirection arrowDirection)
        {
            GraphicsPath path = new GraphicsPath();
            // arrowThumbLocation is how far the arrow's slanted edges reach from the tip: half the
            // width for Left/Right, or half the height for Up/Down, less 4. Example: a 20x12 thumb
            // pointing Left has its tip at (X, Y+6), and its slanted edges reach X+6 at the top
            // and bottom.
            PointF thumbCenter = new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
            float arrowThumbLocation = 0;
            switch (arrowDirection)
            {
                case ThumbArrowDirection.Left:
                case ThumbArrowDirection.Right:
                    arrowThumbLocation = rect.Width / 2f - 4;
                    break;
                case ThumbArrowDirection.Up:
                case ThumbArrowDirection.Down:
                    arrowThumbLocation = rect.Height / 2f - 4;
                    break;
            }
            switch (arrowDirection)
            {
                case ThumbArrowDirection.Left:
                    // The segments go from the tip along a slanted edge to the top, down the
                    // straight far side, and along a slanted edge back to the tip. The other arrow
                    // cases follow the same pattern, rotated.
                    path.AddLine(rect.X, thumbCenter.Y, rect.X + arrowThumbLocation, rect.Y);
                    path.AddLine(rect.Right, rect.Y, rect.Right, rect.Bottom);
                    path.AddLine(rect.X + arrowThumbLocation, rect.Bottom, rect.X, thumbCenter.Y);
                    break;
                case ThumbArrowDirection.Right:
                    path.AddLine(rect.Right, thumbCenter.Y, rect.Right - arrowThumbLocation, rect.Bottom);
                    path.AddLine(rect.X, rect.Bottom, rect.X, rect.Y);
                    path.AddLine(rect.Right - arrowThumbLocation, rect.Y, rect.Right, thumbCenter.Y);
                    break;
                case ThumbArrowDirection.Up:
                    path.AddLine(thumbCenter.X, rect.Y, rect.X, rect.Y + arrowThumbLocation);
                    path.AddLine(rect.X, rect.Bottom, rect.Right, rect.Bottom);
                    path.AddLine(rect.Right, rect.Y + arrowThumbLocation, thumbCenter.X, rect.Y);
                    break;
                case ThumbArrowDirection.Down:
                    path.AddLine(thumbCenter.X, rect.Bottom, rect.X, rect.Bottom - arrowThumbLocation);
                    path.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
                    path.AddLine(rect.Right, rect.Bottom - arrowThumbLocation, thumbCenter.X, rect.Bottom);
                    break;
                // LeftRight and UpDown add no segments, and None adds a plain rectangle;
                // arrowThumbLocation stays 0 for all three.
                case ThumbArrowDirection.LeftRight:
                    break;
                case ThumbArrowDirection.UpDown:
                    break;
                case ThumbArrowDirection.None:
                    path.AddRectangle(rect);
                    break;
            }
            path.CloseFigure();
            return path;
        }
    }
}
