/*
 * Event data carrying a zoom factor, stored as a rounded whole percentage, together with the
 * KpZoom value passed in.
 */
using System;

namespace Exam.Controls.ShowImages
{
    public class ImageViewerZoomEventArgs : EventArgs
    {
        private int zoom;
        private KpZoom inOut;
        public int Zoom
        {
            get { return zoom; }
        }

        public KpZoom InOut
        {
            get { return inOut; }
        }

        public ImageViewerZoomEventArgs(double zoom, KpZoom inOut)
        {
            // The factor becomes a percentage: 1.5 gives 150, and 0.125 gives 12.5, which
            // Math.Round's default to-even rule rounds down to 12.
            this.zoom = Convert.ToInt32(Math.Round(zoom * 100, 0));
            this.inOut = inOut;
        }
    }
}
