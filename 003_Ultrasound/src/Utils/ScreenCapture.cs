using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Utils
{
    /// <summary>
    /// Copies what controls show on the screen, their child controls and overlays included, into
    /// bitmaps: the scan form's screenshots, saved images and video frames.
    /// </summary>
    public static class ScreenCapture
    {
        /// <summary>
        /// One bitmap of the smallest screen rectangle that holds all the given controls.
        /// </summary>
        public static Bitmap CaptureControls(UIFeature.ScreenMode screenMode, params Control[] controls)
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Control control in controls)
            {
                Rectangle r = control.RectangleToScreen(control.ClientRectangle);
                bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
            }

            Bitmap bitmap = new Bitmap(Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
            CopyFromScreen(bounds, bitmap, Point.Empty);
            return bitmap;
        }

        /// <summary>
        /// Copies the control as the screen shows it into the bitmap at the target's location (the
        /// target's size caps the copy). The control is painted first, so a change made just before
        /// the call is in the copy.
        /// </summary>
        public static void DrawToBitmap(Control control, Bitmap bitmap, Rectangle targetBounds)
        {
            control.Refresh();
            Rectangle source = control.RectangleToScreen(control.ClientRectangle);
            source.Size = new Size(Math.Min(source.Width, targetBounds.Width), Math.Min(source.Height, targetBounds.Height));
            CopyFromScreen(source, bitmap, targetBounds.Location);
        }

        /// <summary>
        /// Copies the part of the source rectangle that lies on the screen; what lies outside it
        /// stays as the bitmap had it.
        /// </summary>
        private static void CopyFromScreen(Rectangle source, Bitmap bitmap, Point target)
        {
            Rectangle visible = Rectangle.Intersect(source, SystemInformation.VirtualScreen);
            if (visible.Width <= 0 || visible.Height <= 0)
                return;
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(visible.Location, new Point(target.X + visible.X - source.X, target.Y + visible.Y - source.Y), visible.Size);
            }
        }
    }
}
