using System;
using System.Drawing;
using System.IO;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// The mid-ball handle drawn on a measurement line: an embedded bitmap at an image-space point.
    /// Same shape as DistanceView's nested PlusIcons. The resource name is taken with or without
    /// the "Ultrasound." prefix ("Ultrasound.Resources.x.png" or "Resources.x.png").
    /// </summary>
    public class AddIconOnEnd
    {
        private Bitmap bitmap;
        private Point point;
        private int id;

        public AddIconOnEnd(String resourceName, Point point, int id)
        {
            this.id = id;
            SetBitmap(resourceName);
            this.point = point;
        }

        /// <summary>
        /// The hit radius is the bitmap width, in screen px.
        /// </summary>
        public int GetWidthOfBall()
        {
            return bitmap.Width;
        }

        public Bitmap GetBitmap()
        {
            return bitmap;
        }

        public void SetBitmap(String resourceName)
        {
            if (!resourceName.StartsWith("Ultrasound."))
            {
                resourceName = "Ultrasound." + resourceName;
            }
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                bitmap = new Bitmap(stream);
            }
        }

        public int GetX()
        {
            return point.X;
        }

        public void SetX(int x)
        {
            point.X = x;
        }

        public int GetY()
        {
            return point.Y;
        }

        public void SetY(int y)
        {
            point.Y = y;
        }
    }
}
