/*
 * Handles the result of a finished AI inference for the mode flagged in mAIMode, so only the first
 * set flag is acted on. Each branch fills a fresh AiInferenceResult through
 * LibManager.aiResult.GetResult with a task key. It then loads mask images and point lists that
 * sit as files in the working directory, copies the masks into overlay bitmaps, and deletes some
 * of the files. Coordinates from fixed slots of the result's arrays are imported into the views in
 * mUsImgVList as distance lines, polygons or volume marks, and ShowUltraSoundImage redraws.
 * Sentinel coordinates choose the toast: -1 leads to the not-detected message and values below -1
 * to the no-license message, and CloseLoadingNoMouseHook ends the loading state on most finished
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
using System.Globalization;
using System.Diagnostics.Eventing;
using AForge.Video.DirectShow;
using Ultrasound.Properties;
using System.Security.Policy;
using Ultrasound.Tools;
using static Ultrasound.UsImageView;
using DALVOVIK;
using Microsoft.Web.WebView2.WinForms;

using Newtonsoft.Json.Serialization;
using ZXing.QrCode;
using ZXing;
using MathNet.Numerics.LinearAlgebra.Double;
using Microsoft.Web.WebView2.Core;
using Panel = System.Windows.Forms.Panel;
using Label = System.Windows.Forms.Label;
using Image = System.Drawing.Image;
using Button = System.Windows.Forms.Button;
using MathNet.Numerics.LinearAlgebra;
using static Ultrasound.Listener;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, Ultrasound.Utils.IReturnToParentForm
    {
        /// <summary>
        /// Each task reads its coordinates from a fixed slot of the AiInferenceResult arrays: fat
        /// uses slot 0 plus the col_up2/row_up2/col_down2/row_down2 pair, IMT slot 1, BladderT slot
        /// 2, BladderL slot 3 with its *2 pair, EF 4, EFD 5, EFS 6 and ACF 7. Keep these slot
        /// numbers in step with the GetResult key used in each branch.
        /// </summary>
        private void AiInferenceThreadResult(int _result)
        {
            // The stored setting must be exactly "1" to turn the distance-line style on for the
            // first view. A missing entry returns the default " ", which, like any other text,
            // turns it off. This runs before every mode branch, including those that return early.
            if (Tools.SharedPreferences.prefs.ReadXML("user_settings_distance_line", " ", Tools.SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
                mUsImgVList[0].SetDistanceLineStyle(true);
            else
                mUsImgVList[0].SetDistanceLineStyle(false);

            // The mode flags are tested as an else-if chain, so if more than one is set only the
            // first in the order fat, ACF, IMT, bladder, EF is handled.
            if (mAIMode.bFAT_MEASURE)
            {
                // A fresh result object per run keeps coordinates from an earlier inference out of
                // this one; the object is kept in the aiInferenceResult field.
                aiInferenceResult = new AiInferenceResult();
                // The return code gates the rest: 0 returns at once without closing the loading
                // state, a negative value shows the error toast with the code and closes loading,
                // and any positive value goes on to read mask.png.
                int successCode = LibManager.aiResult.GetResult(aiInferenceResult, "MSK");
                if (successCode == 0)
                    return;
                else if (successCode < 0)
                {
                    Console.WriteLine("AI processed completedly with error = {0}", successCode);
                    AddToastLabel(Resources.ai_processed_with_error + " " + successCode.ToString());
                    CloseLoadingNoMouseHook();
                    return;
                }

                // Only slot 0, the first coordinate pair, is logged; the second pair used for the
                // other measurement is not.
                Console.WriteLine(string.Format("UpperPoint col: {0}, row: {1}", aiInferenceResult.col_up[0], aiInferenceResult.row_up[0]));
                Console.WriteLine(string.Format("LowerPoint col: {0}, row: {1}", aiInferenceResult.col_down[0], aiInferenceResult.row_down[0]));
                // The previous overlay bitmap is released before the field is replaced, so
                // repeated runs do not keep old GDI+ images alive.
                if (bimage_AI != null)
                {
                    bimage_AI.Dispose();
                }
                // A Bitmap built from a stream needs that stream open for its whole life. The
                // pixels are therefore drawn into a new bitmap of the same size and pixel format,
                // which stays valid after the stream closes and lets mask.png be deleted just
                // below. FileMode.Open throws if the file is absent.
                using (FileStream filestream = new FileStream("mask.png", FileMode.Open))
                {
                    Bitmap bmptemp = new Bitmap(filestream);
                    bimage_AI = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                    using (Graphics g = Graphics.FromImage(bimage_AI))
                    {
                        g.DrawImage(bmptemp, Point.Empty);
                        g.Flush();
                        g.Dispose();
                    }
                    filestream.Flush();
                    filestream.Dispose();
                }
                // File.Delete does not throw for a missing file, so only IO errors such as a file
                // still held open land in the catch, where they are logged and the method carries
                // on.
                try
                {
                    System.IO.File.Delete("image.png");
                    System.IO.File.Delete("mask.png");
                }
                catch (IOException ex)
                {
                    Console.WriteLine("An error occurred when deleting: " + ex.Message);
                }
                // The view is redrawn with the new overlay and loading is closed before the
                // coordinate checks, so every outcome below, including not-detected and
                // no-license, runs with loading already closed.
                ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                CloseLoadingNoMouseHook();
                // The two coordinate sets are tested as whole groups of four. Example: if the
                // first set is all -1 and the second is (120, 80)–(122, 140), the first test fails
                // and the second matches, so the fat not-detected toast shows and only the second
                // set is drawn. The below -1 check is reached only when neither group is all -1,
                // and it looks at the first set only.
                if (aiInferenceResult.col_up[0] == -1 && aiInferenceResult.row_up[0] == -1 && aiInferenceResult.col_down[0] == -1 && aiInferenceResult.row_down[0] == -1 &&
                    aiInferenceResult.col_up2[0] == -1 && aiInferenceResult.row_up2[0] == -1 && aiInferenceResult.col_down2[0] == -1 && aiInferenceResult.row_down2[0] == -1)
                {
                    AddToastLabel(Resources.ai_measure_not_detected);
                }
                else if (aiInferenceResult.col_up[0] == -1 && aiInferenceResult.row_up[0] == -1 && aiInferenceResult.col_down[0] == -1 && aiInferenceResult.row_down[0] == -1)
                {
                    // Only the second set is usable here. It is drawn at distance index 0, the
                    // slot the fat line takes in the full case, in the green (132, 252, 93) and
                    // with the muscle label.
                    AddToastLabel(Resources.ai_measure_not_detected_fat);
                    mUsImgVList[0].SetDistanceIndex(0);
                    mUsImgVList[0].StartImportDistance(0, aiInferenceResult.col_up2[0], aiInferenceResult.row_up2[0],
                           aiInferenceResult.col_down2[0], aiInferenceResult.row_down2[0], -1, Color.FromArgb(255, 132, 252, 93), true, false, Resources.ai_measure_muscle, false);
                }
                else if (aiInferenceResult.col_up2[0] == -1 && aiInferenceResult.row_up2[0] == -1 && aiInferenceResult.col_down2[0] == -1 && aiInferenceResult.row_down2[0] == -1)
                {
                    // Mirror of the previous case: the first set is drawn at index 0 with the fat
                    // label, and index 1 is not set in this call.
                    AddToastLabel(Resources.ai_measure_not_detected_muscle);
                    mUsImgVList[0].SetDistanceIndex(0);
                    mUsImgVList[0].StartImportDistance(0, aiInferenceResult.col_up[0], aiInferenceResult.row_up[0],
                        aiInferenceResult.col_down[0], aiInferenceResult.row_down[0], -1, Color.FromArgb(255, 132, 252, 93), true, false, Resources.ai_measure_fat, false);
                }
                else if (aiInferenceResult.col_up[0] < -1 || aiInferenceResult.row_up[0] < -1 || aiInferenceResult.col_down[0] < -1 || aiInferenceResult.row_down[0] < -1)
                {
                    // Reached when some first-set coordinate is below -1, for example col_up[0] =
                    // -2, and neither set is all -1; nothing is drawn.
                    AddToastLabel(Resources.ai_no_license);
                }
                else
                {
                    // When both sets are found, the first is drawn at distance index 0 in green
                    // with the fat label, and the second at index 1 in yellow (255, 255, 0) with
                    // the muscle label. SetDistanceIndex is called before each StartImportDistance
                    // with the same index.
                    mUsImgVList[0].SetDistanceIndex(0);
                    mUsImgVList[0].StartImportDistance(0, aiInferenceResult.col_up[0], aiInferenceResult.row_up[0],
                     aiInferenceResult.col_down[0], aiInferenceResult.row_down[0], -1, Color.FromArgb(255, 132, 252, 93), true, false, Resources.ai_measure_fat, false);
                    mUsImgVList[0].SetDistanceIndex(1);
                    mUsImgVList[0].StartImportDistance(1, aiInferenceResult.col_up2[0], aiInferenceResult.row_up2[0],
                         aiInferenceResult.col_down2[0], aiInferenceResult.row_down2[0], -1, Color.FromArgb(255, 255, 255, 0), true, false, Resources.ai_measure_muscle, false);
                }
            }
            else if (mAIMode.bACF_MEASURE)
            {
                // ACF has no early return on the code; it checks slot 7 for the -102 sentinel on
                // all four values instead.
                aiInferenceResult = new AiInferenceResult();
                int successCode = LibManager.aiResult.GetResult(aiInferenceResult, "ACF");
                // All four slot 7 values equal to -102 give the not-detected toast, but execution
                // does not stop here. The logging, overlay release, redraw and a second
                // CloseLoadingNoMouseHook below still run.
                if (aiInferenceResult.col_up[7] == -102 && aiInferenceResult.row_up[7] == -102 && aiInferenceResult.col_down[7] == -102 && aiInferenceResult.row_down[7] == -102)
                {
                    AddToastLabel(Resources.ai_measure_not_detected);
                    CloseLoadingNoMouseHook();
                }
                Console.WriteLine(string.Format("UpperPoint col: {0}, row: {1}", aiInferenceResult.col_up[0], aiInferenceResult.row_up[0]));
                Console.WriteLine(string.Format("LowerPoint col: {0}, row: {1}", aiInferenceResult.col_down[0], aiInferenceResult.row_down[0]));
                // ACF loads no mask or point file, so the old overlay is only released here and is
                // not replaced before the redraw.
                if (bimage_AI != null)
                {
                    bimage_AI.Dispose();
                }
                ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                CloseLoadingNoMouseHook();
            }
            else if (mAIMode.bIMT_MEASURE)
            {
                aiInferenceResult = new AiInferenceResult();
                // IMT follows the same return-code rules as the fat branch, but its coordinates
                // sit in slot 1.
                int successCode = LibManager.aiResult.GetResult(aiInferenceResult, "IMT");
                if (successCode == 0)
                    return;
                else if (successCode < 0)
                {
                    Console.WriteLine("AI processed completedly with error = {0}", successCode);
                    AddToastLabel(Resources.ai_processed_with_error + " " + successCode.ToString());
                    CloseLoadingNoMouseHook();
                    return;
                }

                // Slot 1 is logged, matching the slot the IMT checks below read.
                Console.WriteLine(string.Format("UpperPoint col: {0}, row: {1}", aiInferenceResult.col_up[1], aiInferenceResult.row_up[1]));
                Console.WriteLine(string.Format("LowerPoint col: {0}, row: {1}", aiInferenceResult.col_down[1], aiInferenceResult.row_down[1]));
                // The old overlay is released here, but the new one is only loaded from mask.png
                // after both polygons are imported.
                if (bimage_AI != null)
                {
                    bimage_AI.Dispose();
                }

                // objectOne and objectTwoString take the X and Y lists from objectOne.txt;
                // objectOneTwoString and objectTwo take the X and Y lists from objectTwo.txt. All
                // start empty, so a blank file simply skips its polygon.
                string objectOne = "";
                string objectTwoString = "";
                string objectOneTwoString = "";
                string objectTwo = "";
                string[] split;
                // Each point file holds text of the form X-list;Y-list with comma-separated
                // numbers. For example, "10,12.5,15;40,41,43" gives X values 10, 12.5, 15 and Y
                // values 40, 41, 43. File.ReadAllText throws if the file is missing, and a
                // non-empty text without ';' makes split[1] throw IndexOutOfRangeException.
                string textOne = File.ReadAllText("objectOne.txt");
                if (!string.IsNullOrEmpty(textOne))
                {
                    split = textOne.Split(new char[] { ';' });
                    objectTwoString = split[1];
                    objectOne = split[0];
                }
                string textTwo = File.ReadAllText("objectTwo.txt");
                if (!string.IsNullOrEmpty(textTwo))
                {
                    split = textTwo.Split(new char[] { ';' });
                    objectTwo = split[1];
                    objectOneTwoString = split[0];
                }
                // Both halves must be non-empty before parsing. Each comma-separated item must
                // parse as a number: an empty item, such as one from a trailing comma, makes
                // float.Parse throw FormatException.
                if (!string.IsNullOrEmpty(objectOne) && !string.IsNullOrEmpty(objectTwoString))
                {
                    string[] points = objectOne.Split(new char[] { ',' }); // 分割字符串
                    List<float> firstPointsX = new List<float>(); // 创建float类型的List
                    string[] pointsY = objectTwoString.Split(new char[] { ',' }); // 分割字符串
                    List<float> firstPointsY = new List<float>(); // 创建float类型的List
                    foreach (string p in points)
                    {
                        // InvariantCulture makes '.' the decimal separator whatever the machine's
                        // regional settings are.
                        firstPointsX.Add(float.Parse(p, CultureInfo.InvariantCulture));
                    }
                    foreach (string p in pointsY)
                    {
                        firstPointsY.Add(float.Parse(p, CultureInfo.InvariantCulture));
                    }
                    // The X and Y lists are passed as two parallel lists, and the first point
                    // (X[0], Y[0]) is given twice, as start and as end. Both IMT polygons go to
                    // the first view in yellow; the first argument is SPI_GETWORKAREA for this one
                    // and 49 for the second.
                    mUsImgVList[0].StartImportIMTLinePolygon(SPI_GETWORKAREA, 0, firstPointsX, firstPointsY, firstPointsX[0], firstPointsY[0], firstPointsX[0], firstPointsY[0], 0, Color.Yellow, true, true);
                }
                // The second polygon comes from objectTwo.txt, whose X half landed in
                // objectOneTwoString.
                if (!string.IsNullOrEmpty(objectOneTwoString) && !string.IsNullOrEmpty(objectTwo))
                {
                    string[] points2 = objectOneTwoString.Split(new char[] { ',' }); // 分割字符串
                    List<float> secondPointsX = new List<float>(); // 创建float类型的List
                    string[] pointsT = objectTwo.Split(new char[] { ',' }); // 分割字符串
                    List<float> secondPointsY = new List<float>(); // 创建float类型的List
                    foreach (string p in points2)
                    {
                        secondPointsX.Add(float.Parse(p, CultureInfo.InvariantCulture));
                    }
                    foreach (string p in pointsT)
                    {
                        secondPointsY.Add(float.Parse(p, CultureInfo.InvariantCulture));
                    }
                    mUsImgVList[0].StartImportIMTLinePolygon(49, 0, secondPointsX, secondPointsY, secondPointsX[0], secondPointsY[0], secondPointsX[0], secondPointsY[0], 0, Color.Yellow, true, true);
                }

                // This uses the same stream-detaching copy as the fat branch. Here it happens
                // after the polygons, so a missing mask.png throws only once the outlines are
                // already imported.
                using (FileStream filestream = new FileStream("mask.png", FileMode.Open))
                {
                    Bitmap bmptemp = new Bitmap(filestream);
                    bimage_AI = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                    using (Graphics g = Graphics.FromImage(bimage_AI))
                    {
                        g.DrawImage(bmptemp, Point.Empty);
                        g.Flush();
                        g.Dispose();
                    }
                    filestream.Flush();
                    filestream.Dispose();
                }
                try
                {
                    System.IO.File.Delete("image.png");
                    System.IO.File.Delete("mask.png");
                }
                catch (IOException ex)
                {
                    Console.WriteLine("An error occurred when deleting: " + ex.Message);
                }
                ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                CloseLoadingNoMouseHook();
                // Any slot 1 value equal to -1 gives not detected. Otherwise the next test (all
                // values at least -1) means all are 0 or more and draws the distance, so the last
                // branch is only reached when some value is below -1. Example: (200, 90)–(200,
                // 130) passes the second test and draws a line spanning 40 rows.
                if (aiInferenceResult.col_up[1] == -1 || aiInferenceResult.row_up[1] == -1 || aiInferenceResult.col_down[1] == -1 || aiInferenceResult.row_down[1] == -1)
                {
                    AddToastLabel(Resources.ai_measure_not_detected);
                }
                else if (aiInferenceResult.col_up[1] >= -1 && aiInferenceResult.row_up[1] >= -1 && aiInferenceResult.col_down[1] >= -1 && aiInferenceResult.row_down[1] >= -1)
                {
                    // The IMT distance goes to index 0 in yellow with the generic distance label,
                    // and unlike the fat lines its ninth argument is true.
                    mUsImgVList[0].SetDistanceIndex(0);
                    mUsImgVList[0].StartImportDistance(0, aiInferenceResult.col_up[1], aiInferenceResult.row_up[1],
                        aiInferenceResult.col_down[1], aiInferenceResult.row_down[1], -1, Color.Yellow, true, true, Resources.distance, false);
                }
                else if (aiInferenceResult.col_up[1] < -1 || aiInferenceResult.row_up[1] < -1 || aiInferenceResult.col_down[1] < -1 || aiInferenceResult.row_down[1] < -1)
                {
                    AddToastLabel(Resources.ai_no_license);
                }
            }
            else if (mAIMode.bBLADDER_MEASURE)
            {
                aiInferenceResult = new AiInferenceResult();
                // Both bladder results are fetched into the same object before either is used,
                // with BladderT first. BladderT's coordinates are read from slot 2, and BladderL's
                // from slot 3 plus slot 3 of the *2 arrays.
                int successCodeT = LibManager.aiResult.GetResult(aiInferenceResult, "BladderT");
                int successCodeL = LibManager.aiResult.GetResult(aiInferenceResult, "BladderL");

                // BladderL is handled first. A code of 1 loads maskL.png into bimage_bladder_L. A
                // negative code shows the error toast and closes loading but still falls through
                // to the BladderT handling. A code of 0 returns, so BladderT is then never
                // processed, and other positive codes do nothing here and go on to BladderT.
                if (successCodeL == 1)
                {
                    Console.WriteLine("BladderL AI processed completedly with result = {0}", successCodeL);

                    // maskL.png and imageL.png are handled like mask.png and image.png in the fat
                    // branch.
                    using (FileStream filestream = new FileStream("maskL.png", FileMode.Open))
                    {
                        Bitmap bmptemp = new Bitmap(filestream);
                        bimage_bladder_L = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                        using (Graphics g = Graphics.FromImage(bimage_bladder_L))
                        {
                            g.DrawImage(bmptemp, Point.Empty);
                            g.Flush();
                            g.Dispose();
                        }
                        filestream.Flush();
                        filestream.Dispose();
                    }
                    try
                    {
                        System.IO.File.Delete("imageL.png");
                        System.IO.File.Delete("maskL.png");
                    }
                    catch (IOException ex)
                    {
                        Console.WriteLine("An error occurred when deleting: " + ex.Message);
                    }
                    // This redraw passes false for the second argument and true for the eighth.
                    // The fat, IMT and EF redraws instead pass UsImageView.isShowTrackerBar second
                    // and false eighth.
                    ShowUltraSoundImage(Istriplex, false, false, false, false, false, false, true, -1);
                    CloseLoadingNoMouseHook();
                    // The not-detected check looks at slot 2 (the BladderT values) and at both
                    // slot 3 pairs, so a BladderT miss also stops the BladderL drawing. The
                    // no-license check covers slots 2 and 3 of the first arrays only, not the *2
                    // pair.
                    if (aiInferenceResult.col_up[2] == -1 || aiInferenceResult.row_up[2] == -1 || aiInferenceResult.col_down[2] == -1 || aiInferenceResult.row_down[2] == -1 || aiInferenceResult.col_up2[3] == -1 || aiInferenceResult.row_up2[3] == -1 || aiInferenceResult.col_down2[3] == -1 || aiInferenceResult.row_down2[3] == -1 || aiInferenceResult.col_up[3] == -1 || aiInferenceResult.row_up[3] == -1 || aiInferenceResult.col_down[3] == -1 || aiInferenceResult.row_down[3] == -1)
                    {
                        AddToastLabel(Resources.ai_measure_not_detected);
                    }
                    else if (aiInferenceResult.col_up[2] < -1 || aiInferenceResult.row_up[2] < -1 || aiInferenceResult.col_down[2] < -1 || aiInferenceResult.row_down[2] < -1 || aiInferenceResult.col_up[3] < -1 || aiInferenceResult.row_up[3] < -1 || aiInferenceResult.col_down[3] < -1 || aiInferenceResult.row_down[3] < -1)
                    {
                        AddToastLabel(Resources.ai_no_license);
                    }
                    else
                    {
                        // The two slot 3 pairs go to right-volume indices 0 and 1 of the first
                        // view, each colour given as a plain integer. The bladder volume display
                        // is then enabled on both views and canShowBladder is set; this is the
                        // only path in the method that sets it.
                        mUsImgVList[0].SetVolumeRightIndex(0);
                        mUsImgVList[0].StartImportVolumeRight(0, aiInferenceResult.col_up[3], aiInferenceResult.row_up[3], aiInferenceResult.col_down[3], aiInferenceResult.row_down[3], null, 16776960, true);
                        mUsImgVList[0].SetVolumeRightIndex(1);
                        mUsImgVList[0].StartImportVolumeRight(1, aiInferenceResult.col_up2[3], aiInferenceResult.row_up2[3], aiInferenceResult.col_down2[3], aiInferenceResult.row_down2[3], null, 8715357, true);
                        mUsImgVList[0].ToggleBladderVolume(true);
                        mUsImgVList[1].ToggleBladderVolume(true);
                        canShowBladder = true;
                    }
                }
                else if (successCodeL < 0)
                {
                    Console.WriteLine("AI processed completedly with error = {0}", successCodeL);
                    AddToastLabel(Resources.ai_processed_with_error + " " + successCodeL.ToString());
                    CloseLoadingNoMouseHook();
                }
                else if (successCodeL == 0)
                {
                    Console.WriteLine("AI processed completedly with error = {0}", successCodeL);
                    return;
                }

                // BladderT is handled after BladderL. On 1 it loads maskT.png, redraws, and
                // imports slot 2 as left-volume index 0 on the second view. It does not call
                // CloseLoadingNoMouseHook or run detected/license checks; those happen only in the
                // BladderL path above.
                if (successCodeT == 1)
                {
                    Console.WriteLine("BladderT AI processed completedly with result = {0}", successCodeT);
                    using (FileStream filestream = new FileStream("maskT.png", FileMode.Open))
                    {
                        Bitmap bmptemp = new Bitmap(filestream);
                        bimage_bladder_T = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                        using (Graphics g = Graphics.FromImage(bimage_bladder_T))
                        {
                            g.DrawImage(bmptemp, Point.Empty);
                            g.Flush();
                            g.Dispose();
                        }
                        filestream.Flush();
                        filestream.Dispose();
                    }
                    try
                    {
                        System.IO.File.Delete("imageT.png");
                        System.IO.File.Delete("maskT.png");
                    }
                    catch (IOException ex)
                    {
                        Console.WriteLine("An error occurred when deleting: " + ex.Message);
                    }
                    ShowUltraSoundImage(Istriplex, false, false, false, false, false, false, true, -1);
                    mUsImgVList[1].SetVolumeLeftIndex(0);
                    mUsImgVList[1].StartImportVolumeLeft(0, aiInferenceResult.col_up[2], aiInferenceResult.row_up[2], aiInferenceResult.col_down[2], aiInferenceResult.row_down[2], null, 16776960, true);
                }
                else if (successCodeT < 0)
                {
                    // A negative BladderT code shows the error toast and returns without closing
                    // loading; the BladderL 1 and negative paths have already closed it.
                    Console.WriteLine("AI processed completedly with error = {0}", successCodeT);
                    AddToastLabel(Resources.ai_processed_with_error + " " + successCodeT.ToString());
                    return;
                }
                else if (successCodeT == 0)
                {
                    Console.WriteLine("AI processed completedly with error = {0}", successCodeT);
                    return;
                }
            }
            else if (mAIMode.bEF_MEASURE)
            {
                // The EF branch picks the task from strEFMission. "EF" measures both end-diastole
                // and end-systole in one run, "EFD" only diastole, and "EFS" only systole. Any
                // other value does nothing beyond creating the empty result.
                aiInferenceResult = new AiInferenceResult();
                if (strEFMission == "EF")
                {
                    // Only the combined "EF" run resets the cardiac entity values on both views,
                    // and it does so before GetResult.
                    mUsImgVList[0].initCardiacEntityVal(true);
                    mUsImgVList[1].initCardiacEntityVal(true);
                    int successCode = LibManager.aiResult.GetResult(aiInferenceResult, strEFMission);
                    // The return codes work as follows: 0 returns without closing loading, a
                    // negative code shows the error toast and closes loading, and 1 does the
                    // measurement. Codes above 1 match no branch and leave the screen as is.
                    if (successCode == 0)
                        return;
                    else if (successCode < 0)
                    {
                        Console.WriteLine("AI processed completedly with error = {0}", successCode);
                        AddToastLabel(Resources.ai_processed_with_error + " " + successCode.ToString());
                        CloseLoadingNoMouseHook();
                        return;
                    }
                    else if (successCode == 1)
                    {
                        // 量舒张末期LVD
                        string objectOne = "";
                        string objectTwoString = "";
                        string objectOneTwoString = "";
                        string objectTwo = "";
                        string[] split;
                        // Both point files are read up front in the same X-list;Y-list format as
                        // in IMT. objectOne.txt feeds the diastole polygon on the second view, and
                        // objectTwo.txt the systole polygon on the first view.
                        string textOne = File.ReadAllText("objectOne.txt");
                        if (!string.IsNullOrEmpty(textOne))
                        {
                            split = textOne.Split(new char[] { ';' });
                            objectTwoString = split[1];
                            objectOne = split[0];
                        }
                        string textTwo = File.ReadAllText("objectTwo.txt");
                        if (!string.IsNullOrEmpty(textTwo))
                        {
                            split = textTwo.Split(new char[] { ';' });
                            objectTwo = split[1];
                            objectOneTwoString = split[0];
                        }
                        if (bimage_EF_D != null)
                        {
                            bimage_EF_D.Dispose();
                        }
                        // maskD.png and maskS.png are copied into bimage_EF_D and bimage_EF_S the
                        // same way as mask.png elsewhere, but this run deletes neither file.
                        using (FileStream filestream = new FileStream("maskD.png", FileMode.Open))
                        {
                            Bitmap bmptemp = new Bitmap(filestream);
                            bimage_EF_D = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                            using (Graphics g = Graphics.FromImage(bimage_EF_D))
                            {
                                g.DrawImage(bmptemp, Point.Empty);
                                g.Flush();
                                g.Dispose();
                            }
                            filestream.Flush();
                            filestream.Dispose();
                        }

                        if (!string.IsNullOrEmpty(objectOne) && !string.IsNullOrEmpty(objectTwoString))
                        {
                            string[] points = objectOne.Split(new char[] { ',' }); // 分割字符串
                            List<float> firstPointsX = new List<float>(); // 创建float类型的List
                            string[] pointsY = objectTwoString.Split(new char[] { ',' }); // 分割字符串
                            List<float> firstPointsY = new List<float>(); // 创建float类型的List
                            foreach (string p in points)
                            {
                                firstPointsX.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            foreach (string p in pointsY)
                            {
                                firstPointsY.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            // StartImportCardiacPolygon fills startdPoint and endPoint through
                            // ref, and the next call uses them as the ends of the cardiac distance
                            // line. The casts to int drop the fraction, so 123.8 becomes 123. Both
                            // points are (0, 0) if the callee leaves them unset.
                            PointF startdPoint = default(PointF), endPoint = default(PointF);
                            // Diastole uses IDs 28 and 29 on the second view in green; systole
                            // below uses 30 and 31 on the first view in yellow.
                            mUsImgVList[1].StartImportCardiacPolygon(28, 0, firstPointsX, firstPointsY, firstPointsX[0], firstPointsY[0], firstPointsX[0], firstPointsY[0], 0, Color.FromArgb(132, 252, 93), true, true, ref startdPoint, ref endPoint);
                            mUsImgVList[1].StartImportCardiacDistance(29, 0, (int)startdPoint.X, (int)startdPoint.Y, (int)endPoint.X, (int)endPoint.Y, -1, Color.FromArgb(132, 252, 93), true, true);
                        }
                        // Slot 4 of diastoleCineIdx selects the cine frame shown on the second
                        // view, and the redraw that follows passes 1, the same index as the view
                        // just updated.
                        mUsImgVList[1].SetCurrCinbufferIndex(aiInferenceResult.diastoleCineIdx[4]);
                        ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, 1);

                        // 量收缩末期LVS
                        if (bimage_EF_S != null)
                        {
                            bimage_EF_S.Dispose();
                        }
                        using (FileStream filestream = new FileStream("maskS.png", FileMode.Open))
                        {
                            Bitmap bmptemp = new Bitmap(filestream);
                            bimage_EF_S = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                            using (Graphics g = Graphics.FromImage(bimage_EF_S))
                            {
                                g.DrawImage(bmptemp, Point.Empty);
                                g.Flush();
                                g.Dispose();
                            }
                            filestream.Flush();
                            filestream.Dispose();
                        }

                        if (!string.IsNullOrEmpty(objectTwo) && !string.IsNullOrEmpty(objectOneTwoString))
                        {
                            string[] points2 = objectOneTwoString.Split(new char[] { ',' }); // 分割字符串
                            List<float> secondPointsX = new List<float>(); // 创建float类型的List
                            string[] pointsT = objectTwo.Split(new char[] { ',' }); // 分割字符串
                            List<float> secondPointsY = new List<float>(); // 创建float类型的List
                            foreach (string p in points2)
                            {
                                secondPointsX.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            foreach (string p in pointsT)
                            {
                                secondPointsY.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            PointF startdPoint = default(PointF), endPoint = default(PointF);
                            mUsImgVList[0].StartImportCardiacPolygon(30, 0, secondPointsX, secondPointsY, secondPointsX[0], secondPointsY[0], secondPointsX[0], secondPointsY[0], 0, Color.Yellow, true, true, ref startdPoint, ref endPoint);
                            mUsImgVList[0].StartImportCardiacDistance(31, 0, (int)startdPoint.X, (int)startdPoint.Y, (int)endPoint.X, (int)endPoint.Y, -1, Color.Yellow, true, true);
                        }
                        // Likewise, slot 4 of systoleCineIdx sets the first view's frame, and this
                        // redraw passes 0.
                        mUsImgVList[0].SetCurrCinbufferIndex(aiInferenceResult.systoleCineIdx[4]);
                        ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, 0);
                        CloseLoadingNoMouseHook();
                        // Slot 4 decides the outcome. Any -1 gives not detected, any value below
                        // -1 gives no license, and otherwise the EF table panel is expanded and
                        // brought to the front. The polygons above are already imported in all
                        // three cases.
                        if (aiInferenceResult.col_up[4] == -1 || aiInferenceResult.row_up[4] == -1 || aiInferenceResult.col_down[4] == -1 || aiInferenceResult.row_down[4] == -1)
                        {
                            AddToastLabel(Resources.ai_measure_not_detected);
                        }
                        else if (aiInferenceResult.col_up[4] < -1 || aiInferenceResult.row_up[4] < -1 || aiInferenceResult.col_down[4] < -1 || aiInferenceResult.row_down[4] < -1)
                        {
                            AddToastLabel(Resources.ai_no_license);
                        }
                        else
                        {
                            // isEFTableExpand is set first so that
                            // EFTable_RelatedStatusInitialization receives true; the panel is then
                            // made visible and raised over the views.
                            isEFTableExpand = true;
                            EFTable_RelatedStatusInitialization(isEFTableExpand);
                            mEFTableExpand.Visible = true;
                            mEFTableExpand.BringToFront();
                        }
                    }
                }
                else if (strEFMission == "EFD")
                {
                    // 量舒张末期LVD
                    int successCode2 = LibManager.aiResult.GetResult(aiInferenceResult, "EFD");
                    // EFD uses the same return-code rules; only the diastole half runs, with
                    // results in slot 5.
                    if (successCode2 == 0)
                        return;
                    else if (successCode2 < 0)
                    {
                        Console.WriteLine("AI processed completedly with error = {0}", successCode2);
                        AddToastLabel(Resources.ai_processed_with_error + " " + successCode2.ToString());
                        CloseLoadingNoMouseHook();
                        return;
                    }
                    else if (successCode2 == 1)
                    {
                        // Only objectOne.txt is read. Here objectOne holds its X list and
                        // objectTwo its Y list, unlike the combined run, where objectTwo comes
                        // from objectTwo.txt.
                        string objectOne = "";
                        string objectTwo = "";
                        string textOne = File.ReadAllText("objectOne.txt");
                        if (!string.IsNullOrEmpty(textOne))
                        {
                            string[] split = textOne.Split(new char[] { ';' });
                            objectTwo = split[1];
                            objectOne = split[0];
                        }
                        if (bimage_EF_D != null)
                        {
                            bimage_EF_D.Dispose();
                        }
                        // The single-phase runs read the generic mask.png into the phase bitmap
                        // and then delete mask.png and image.png, unlike the combined run's
                        // maskD.png and maskS.png.
                        using (FileStream filestream = new FileStream("mask.png", FileMode.Open))
                        {
                            Bitmap bmptemp = new Bitmap(filestream);
                            bimage_EF_D = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                            using (Graphics g = Graphics.FromImage(bimage_EF_D))
                            {
                                g.DrawImage(bmptemp, Point.Empty);
                                g.Flush();
                                g.Dispose();
                            }
                            filestream.Flush();
                            filestream.Dispose();
                        }
                        try
                        {
                            System.IO.File.Delete("image.png");
                            System.IO.File.Delete("mask.png");
                        }
                        catch (IOException ex)
                        {
                            Console.WriteLine("An error occurred when deleting: " + ex.Message);
                        }

                        if (!string.IsNullOrEmpty(objectOne) && !string.IsNullOrEmpty(objectTwo))
                        {
                            string[] points = objectOne.Split(new char[] { ',' }); // 分割字符串
                            List<float> firstPointsX = new List<float>(); // 创建float类型的List
                            string[] pointsY = objectTwo.Split(new char[] { ',' }); // 分割字符串
                            List<float> firstPointsY = new List<float>(); // 创建float类型的List
                            foreach (string p in points)
                            {
                                firstPointsX.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            foreach (string p in pointsY)
                            {
                                firstPointsY.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            PointF startdPoint = default(PointF), endPoint = default(PointF);
                            // This is the same diastole import as in the combined run (IDs 28 and
                            // 29 on the second view), but no cine frame index is set afterwards.
                            mUsImgVList[1].StartImportCardiacPolygon(28, 0, firstPointsX, firstPointsY, firstPointsX[0], firstPointsY[0], firstPointsX[0], firstPointsY[0], 0, Color.FromArgb(132, 252, 93), true, true, ref startdPoint, ref endPoint);
                            mUsImgVList[1].StartImportCardiacDistance(29, 0, (int)startdPoint.X, (int)startdPoint.Y, (int)endPoint.X, (int)endPoint.Y, -1, Color.FromArgb(132, 252, 93), true, true);
                        }

                        // The redraw passes 1 for the second view before the slot 5 checks, which
                        // follow the same not-detected, no-license, expand-table order as slot 4.
                        ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, 1);
                        CloseLoadingNoMouseHook();
                        if (aiInferenceResult.col_up[5] == -1 || aiInferenceResult.row_up[5] == -1 || aiInferenceResult.col_down[5] == -1 || aiInferenceResult.row_down[5] == -1)
                        {
                            AddToastLabel(Resources.ai_measure_not_detected);
                        }
                        else if (aiInferenceResult.col_up[5] < -1 || aiInferenceResult.row_up[5] < -1 || aiInferenceResult.col_down[5] < -1 || aiInferenceResult.row_down[5] < -1)
                        {
                            AddToastLabel(Resources.ai_no_license);
                        }
                        else
                        {
                            isEFTableExpand = true;
                            EFTable_RelatedStatusInitialization(isEFTableExpand);
                            mEFTableExpand.Visible = true;
                            mEFTableExpand.BringToFront();
                        }
                    }
                }
                else if (strEFMission == "EFS")
                {
                    // EFS mirrors EFD for the systole half, using slot 6, objectTwo.txt and the
                    // first view.
                    int successCode3 = LibManager.aiResult.GetResult(aiInferenceResult, "EFS");
                    if (successCode3 == 0)
                        return;
                    else if (successCode3 < 0)
                    {
                        Console.WriteLine("AI processed completedly with error = {0}", successCode3);
                        AddToastLabel(Resources.ai_processed_with_error + " " + successCode3.ToString());
                        CloseLoadingNoMouseHook();
                        return;
                    }
                    else if (successCode3 == 1)
                    {
                        string objectOne = "";
                        string objectTwo = "";
                        // Here objectOne takes the X list and objectTwo the Y list, both from
                        // objectTwo.txt.
                        string textTwo = File.ReadAllText("objectTwo.txt");
                        if (!string.IsNullOrEmpty(textTwo))
                        {
                            string[] split = textTwo.Split(new char[] { ';' });
                            objectTwo = split[1];
                            objectOne = split[0];
                        }
                        if (bimage_EF_S != null)
                        {
                            bimage_EF_S.Dispose();
                        }
                        // This time mask.png goes into bimage_EF_S, and then mask.png and
                        // image.png are deleted.
                        using (FileStream filestream = new FileStream("mask.png", FileMode.Open))
                        {
                            Bitmap bmptemp = new Bitmap(filestream);
                            bimage_EF_S = new Bitmap(bmptemp.Width, bmptemp.Height, bmptemp.PixelFormat);
                            using (Graphics g = Graphics.FromImage(bimage_EF_S))
                            {
                                g.DrawImage(bmptemp, Point.Empty);
                                g.Flush();
                                g.Dispose();
                            }
                            filestream.Flush();
                            filestream.Dispose();
                        }
                        try
                        {
                            System.IO.File.Delete("image.png");
                            System.IO.File.Delete("mask.png");
                        }
                        catch (IOException ex)
                        {
                            Console.WriteLine("An error occurred when deleting: " + ex.Message);
                        }

                        if (!string.IsNullOrEmpty(objectOne) && !string.IsNullOrEmpty(objectTwo))
                        {
                            string[] points = objectOne.Split(new char[] { ',' }); // 分割字符串
                            List<float> secondPointsX = new List<float>(); // 创建float类型的List
                            string[] pointsY = objectTwo.Split(new char[] { ',' }); // 分割字符串
                            List<float> secondPointsY = new List<float>(); // 创建float类型的List
                            foreach (string p in points)
                            {
                                secondPointsX.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            foreach (string p in pointsY)
                            {
                                secondPointsY.Add(float.Parse(p, CultureInfo.InvariantCulture));
                            }
                            PointF startdPoint = default(PointF), endPoint = default(PointF);
                            // The systole outline and distance use IDs 30 and 31 on the first view
                            // in yellow, with the line ends again coming back through the ref
                            // points.
                            mUsImgVList[0].StartImportCardiacPolygon(30, 0, secondPointsX, secondPointsY, secondPointsX[0], secondPointsY[0], secondPointsX[0], secondPointsY[0], 0, Color.Yellow, true, true, ref startdPoint, ref endPoint);
                            mUsImgVList[0].StartImportCardiacDistance(31, 0, (int)startdPoint.X, (int)startdPoint.Y, (int)endPoint.X, (int)endPoint.Y, -1, Color.Yellow, true, true);
                        }

                        // The redraw passes 0 for the first view; the slot 6 checks then pick the
                        // toast or expand the EF table, as in the other EF runs.
                        ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, 0);
                        CloseLoadingNoMouseHook();
                        if (aiInferenceResult.col_up[6] == -1 || aiInferenceResult.row_up[6] == -1 || aiInferenceResult.col_down[6] == -1 || aiInferenceResult.row_down[6] == -1)
                        {
                            AddToastLabel(Resources.ai_measure_not_detected);
                        }
                        else if (aiInferenceResult.col_up[6] < -1 || aiInferenceResult.row_up[6] < -1 || aiInferenceResult.col_down[6] < -1 || aiInferenceResult.row_down[6] < -1)
                        {
                            AddToastLabel(Resources.ai_no_license);
                        }
                        else
                        {
                            isEFTableExpand = true;
                            EFTable_RelatedStatusInitialization(isEFTableExpand);
                            mEFTableExpand.Visible = true;
                            mEFTableExpand.BringToFront();
                        }
                    }
                }
            }
        }
    }
}
