/*
 * Event data carrying one integer rotation value, set once in the constructor and read-only
 * afterwards.
 */
using System;

namespace Exam.Controls.ShowImages
{
    public class ImageViewerRotationEventArgs : EventArgs
    {
        private int rotation;
        public int Rotation
        {
            get { return rotation; }
        }

        public ImageViewerRotationEventArgs(int rotation)
        {
            this.rotation = rotation;
        }
    }
}
