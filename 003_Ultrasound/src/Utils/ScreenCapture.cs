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
        /// Paints the control and, over it, its visible child controls (back to front, each cut to
        /// its parent) into the bitmap at the target's location, the target's size capping it:
        /// what Control.DrawToBitmap gives on Windows, where Mono's paints the control alone.
        /// Controls of the form lying over it are not in the picture.
        /// </summary>
        public static void DrawToBitmap(Control control, Bitmap bitmap, Rectangle targetBounds)
        {
            using (Bitmap own = new Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height)))
            {
                control.DrawToBitmap(own, new Rectangle(Point.Empty, own.Size));
                for (int i = control.Controls.Count - 1; i >= 0; i--)
                {
                    if (control.Controls[i].Visible)
                        DrawToBitmap(control.Controls[i], own, control.Controls[i].Bounds);
                }
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.DrawImageUnscaledAndClipped(own, new Rectangle(targetBounds.Location, new Size(Math.Min(own.Width, targetBounds.Width), Math.Min(own.Height, targetBounds.Height))));
                }
            }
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
