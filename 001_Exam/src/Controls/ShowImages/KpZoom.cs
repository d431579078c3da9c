/*
 * A two-value enum choosing the zoom direction, in or out.
 */
namespace Exam.Controls.ShowImages
{
    public enum KpZoom { ZoomIn,ZoomOut}
}
