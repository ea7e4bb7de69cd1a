/*
 * Prints images with a patient header. Each page's image is placed on a canvas 15% taller than
 * itself, under a black band that carries the date, time, patient name and MRN in white. The
 * canvas is then shrunk to a 1280-pixel-wide thumbnail and drawn 400 units wide at the page's
 * top-left corner. Once its input checks pass, each public method builds a PrintDocument, attaches
 * this compositing as the PrintPage handler and calls Print, which runs the handler. Exceptions
 * are caught and written to the console. The list method walks parallel lists with an index that
 * the handler shares across pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace Ultrasound
{
    internal class Printer
    {
        /// <summary>
        /// The file is opened inside the page handler, so a missing or unreadable path only
        /// surfaces once Print starts, and it ends in the catch below with a console message.
        /// </summary>
        public void PrintImage(string filePath, string date, string time, Model.PatientModel pm)
        {
            try
            {
                PrintDocument printDocument = new PrintDocument();
                printDocument.PrintPage += (sender, e) =>
                {
                    string patientId = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "\\";
                    // Load the image
                    System.Drawing.Bitmap imageOriginal = new System.Drawing.Bitmap(filePath);
                    // Height grows by 15% while the black band is a tenth of the new height. A
                    // 1000-pixel-high image gives a 1150 canvas and a 115 band, and the picture is
                    // drawn at rows 115 to 1114, leaving the last 35 rows undrawn.
                    System.Drawing.Bitmap image = new System.Drawing.Bitmap(imageOriginal.Width, imageOriginal.Height + (int)(imageOriginal.Height * 0.15));
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        // Draw the black rectangle on bitmap top
                        g.FillRectangle(Brushes.Black, 0, 0, image.Width, image.Height / 10);
                        //Draw the original image below the black rectangle on bitmap top
                        g.DrawImage(imageOriginal, 0, image.Height / 10, imageOriginal.Width, imageOriginal.Height);
                        //Draw the provided date and time
                        g.DrawString(date, new Font("微軟正黑體", 22), Brushes.White, 10, 10);
                        // The second text row sits at Height/20 + 10, about the middle of the
                        // band; for a 1150 canvas that is 57 + 10 = 67 with integer division.
                        g.DrawString(time, new Font("微軟正黑體", 22), Brushes.White, 10, image.Height / 20 + 10);
                        // Name and MRN start at the canvas's horizontal midpoint, forming a
                        // right-hand column beside the date and time. The name parts are joined
                        // with single spaces, so an empty middle name leaves a trailing space.
                        g.DrawString(pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName(), new Font("微軟正黑體", 22), Brushes.White, image.Width / 2, 10);
                        g.DrawString(Properties.Resources.p_mrn + " " + pm.get_MRN(), new Font("微軟正黑體", 22), Brushes.White, image.Width / 2, image.Height / 20 + 10);
                    }
                    //Thumbnail print start
                    Image bitmap = image;
                    Image myThumbnail;
                    // Scales to a 1280 px wide thumbnail. For a 2560x1150 canvas, ratio_width is
                    // 2, so the height is 1150/2 = 575. For a 1000x920 canvas, ratio_width is
                    // 0.78125, so the height is 920/0.78125 = 1177.
                    float ratio_width = (float)bitmap.Width / (float)1280;
                    float ratio_thumb = bitmap.Height / ratio_width;
                    myThumbnail = bitmap.GetThumbnailImage(1280, (int)ratio_thumb, null, IntPtr.Zero);
                    // printscale is the thumbnail's width-to-height ratio, so a destination height
                    // of 400 / printscale keeps its shape: a 1280x575 thumbnail gives about 2.226
                    // and a height of 179.
                    float printscale = 1280 / ratio_thumb;
                    e.Graphics.DrawImage(myThumbnail, new Rectangle(0, 0, 400, (int)(400 / printscale)), new Rectangle(0, 0, 1280, (int)(ratio_thumb)), GraphicsUnit.Pixel);
                    //Thumbnail print end
                    myThumbnail.Dispose();
                };

                // Print raises PrintPage synchronously. The handler never sets HasMorePages, which
                // starts false, so the job is one page.
                printDocument.Print();
                Console.WriteLine("Image sent to printer.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }
        /// <summary>
        /// Uses the same page layout as the path-based overload, but starts from an Image already
        /// in memory. It draws on a copy, so the caller's image is not altered, and it disposes the
        /// copy, the header canvas and the thumbnail after the page.
        /// </summary>
        public void PrintImage(Image image, string date, string time, Model.PatientModel pm)
        {
            if (image == null)
            {
                Console.WriteLine("Image is null, cannot print.");
                return;
            }
            try
            {
                PrintDocument printDocument = new PrintDocument();
                printDocument.PrintPage += (sender, e) =>
                {
                    string patientId = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "\\";
                    Bitmap imageOriginal = new Bitmap(image);
                    Bitmap imageWithHeader = new Bitmap(imageOriginal.Width, imageOriginal.Height + (int)(imageOriginal.Height * 0.15));

                    using (Graphics g = Graphics.FromImage(imageWithHeader))
                    {
                        g.FillRectangle(Brushes.Black, 0, 0, imageWithHeader.Width, imageWithHeader.Height / 10);
                        g.DrawImage(imageOriginal, 0, imageWithHeader.Height / 10, imageOriginal.Width, imageOriginal.Height);
                        Font font = new Font("微軟正黑體", 22);
                        g.DrawString(date, font, Brushes.White, 10, 10);
                        g.DrawString(time, font, Brushes.White, 10, imageWithHeader.Height / 20 + 10);
                        g.DrawString(pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName(), font, Brushes.White, imageWithHeader.Width / 2, 10);
                        g.DrawString(Properties.Resources.p_mrn + " " + pm.get_MRN(), font, Brushes.White, imageWithHeader.Width / 2, imageWithHeader.Height / 20 + 10);
                    }

                    Image bitmap = imageWithHeader;
                    float ratio_width = (float)bitmap.Width / 1280;
                    float ratio_thumb = bitmap.Height / ratio_width;
                    Image myThumbnail = bitmap.GetThumbnailImage(1280, (int)ratio_thumb, null, IntPtr.Zero);
                    float printScale = 1280 / ratio_thumb;
                    e.Graphics.DrawImage(myThumbnail, new Rectangle(0, 0, 400, (int)(400 / printScale)), 
                        new Rectangle(0, 0, 1280, (int)ratio_thumb), GraphicsUnit.Pixel);
                    myThumbnail.Dispose();
                    imageOriginal.Dispose();
                    imageWithHeader.Dispose();
                };

                printDocument.Print();
                Console.WriteLine("Image sent to printer.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }
        public void PrintImages(List<string> filePaths, List<string> dateList, List<string> timeList, List<Model.PatientModel> pmList)
        {
            // All four lists must have equal counts, or nothing is printed. Equal but empty lists
            // pass this check, yet Print still raises the first page; reading index 0 there
            // throws, and the catch logs it.
            if (filePaths.Count != dateList.Count || filePaths.Count != timeList.Count || filePaths.Count != pmList.Count)
            {
                Console.WriteLine("Lists count mismatch.");
                return;
            }

            try
            {
                // Captured by the handler, this counter survives between the PrintPage calls of
                // this one job and picks the entry for each page.
                int currentIndex = 0;
                PrintDocument printDocument = new PrintDocument();
                printDocument.PrintPage += (sender, e) =>
                {
                    string filePath = filePaths[currentIndex];
                    string date = dateList[currentIndex];
                    string time = timeList[currentIndex];
                    var pm = pmList[currentIndex];
                    var patientId = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "\\";

                    Bitmap imageOriginal = new Bitmap(filePath);
                    Bitmap image = new Bitmap(imageOriginal.Width, imageOriginal.Height + (int)(imageOriginal.Height * 0.15));
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.FillRectangle(Brushes.Black, 0, 0, image.Width, image.Height / 10);
                        g.DrawImage(imageOriginal, 0, image.Height / 10, imageOriginal.Width, imageOriginal.Height);
                        g.DrawString(date, new Font("微軟正黑體", 22), Brushes.White, 10, 10);
                        g.DrawString(time, new Font("微軟正黑體", 22), Brushes.White, 10, image.Height / 20 + 10);
                        g.DrawString(pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName(), new Font("微軟正黑體", 22), Brushes.White, image.Width / 2, 10);
                        g.DrawString(Properties.Resources.p_mrn + " " + pm.get_MRN(), new Font("微軟正黑體", 22), Brushes.White, image.Width / 2, image.Height / 20 + 10);
                    }

                    Image bitmap = image;
                    float ratio_width = (float)bitmap.Width / 1280;
                    float ratio_thumb = bitmap.Height / ratio_width;
                    Image myThumbnail = bitmap.GetThumbnailImage(1280, (int)ratio_thumb, null, IntPtr.Zero);
                    float printScale = 1280 / ratio_thumb;
                    e.Graphics.DrawImage(myThumbnail, new Rectangle(0, 0, 400, (int)(400 / printScale)), new Rectangle(0, 0, 1280, (int)ratio_thumb), GraphicsUnit.Pixel);
                    myThumbnail.Dispose();

                    currentIndex++;
                    // More pages are requested until every entry is printed. With three files, the
                    // third page leaves currentIndex at 3; 3 < 3 is false, so the job ends.
                    e.HasMorePages = currentIndex < filePaths.Count;
                };

                printDocument.Print();
                Console.WriteLine("All images sent to printer.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }

    }
}
