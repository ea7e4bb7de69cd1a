using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Utils
{
    /// <summary>
    /// Captures what the given controls show as one bitmap: the smallest screen rectangle that
    /// holds them all, each control drawn at its own place in it.
    /// </summary>
    public static class ScreenCapture
    {
        public static Bitmap CaptureControls(UIFeature.ScreenMode screenMode, params Control[] controls)
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Control control in controls)
            {
                Rectangle r = control.RectangleToScreen(control.ClientRectangle);
                bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
            }

            Bitmap bitmap = new Bitmap(System.Math.Max(1, bounds.Width), System.Math.Max(1, bounds.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
            }
            foreach (Control control in controls)
            {
                if (control.Width <= 0 || control.Height <= 0)
                    continue;
                Rectangle r = control.RectangleToScreen(control.ClientRectangle);
                control.DrawToBitmap(bitmap, new Rectangle(r.X - bounds.X, r.Y - bounds.Y, r.Width, r.Height));
            }
            return bitmap;
        }
    }
}
