/*
 * Re-saves an image file in another format through GDI+. The JPG path redraws into a new Bitmap
 * before saving, and the PNG path saves the loaded image directly. The BMP path redraws into a
 * 24-bit RGB bitmap, which drops any alpha channel.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.IO.Compression;

namespace Ultrasound.Utils
{
    public static class ImageConvert
    {
        public static void ConvertBmpToJpg(string bmpFilePath, string jpgFilePath)
        {
            // Image.FromFile keeps the source file open until it is disposed, so in each method
            // the output path must differ from the input path.
            using (Image image = Image.FromFile(bmpFilePath))
            {
                using (Bitmap bitmap = new Bitmap(image.Width, image.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                    bitmap.Save(jpgFilePath, ImageFormat.Jpeg);
                }
            }
        }

        public static void ConvertBmpToPng(string bmpFilePath, string pngFilePath)
        {
            using (Image image = Image.FromFile(bmpFilePath))
            {
                image.Save(pngFilePath, ImageFormat.Png);
            }
        }

        public static void ConvertBmpToBmp(string sourceBmpFilePath, string destinationBmpFilePath)
        {
            // 载入BMP图像
            using (Image image = Image.FromFile(sourceBmpFilePath))
            {
                // 创建一个新的Bitmap对象，指定像素格式为24位RGB
                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);

                // 使用Graphics绘制原始图像到新的Bitmap对象
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Drawn without a size, GDI+ sizes the image by its resolution, unlike the JPG
                    // path, which passes the width and height explicitly.
                    graphics.DrawImage(image, 0, 0);
                }
                bitmap.Save(destinationBmpFilePath, ImageFormat.Bmp);
            }
        }
    }
}
