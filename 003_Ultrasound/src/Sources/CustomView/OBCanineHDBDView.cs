/*
 * Draws and edits two caliper lines on an ultrasound image, labelled HD in green and BD in yellow,
 * turns their lengths into centimetres, and derives an age string and a future date from those two
 * lengths. Endpoints are stored in image coordinates, and every draw and touch call gets the view
 * matrix values and converts with screen = image * scale + translation. init must run first
 * because it builds the pens, fonts and handle lists; startOBCanineHDBD or startImportOBCanineHDBD
 * then places the endpoints. OnTouchEvent and OnLongPress change the endpoints and flags that
 * OnDraw reads, and OnDraw caches the formatted lengths and age that the getters and toExportJson
 * return.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.Constant.AppConstant;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.Sources.CustomView
{
    /// <summary>
    /// Holds each endpoint twice, once as a Point field and once inside a PlusIcons handle. Point
    /// is a value type, so these are separate copies, and every method that moves a handle copies
    /// its position back into the matching line field and recomputes the midpoint.
    /// </summary>
    class OBCanineHDBDView : MeasurementManagerView
    {
        #region Ellipse value
        /// <summary>
        /// Endpoints of the HD line in image coordinates; index 0 of plusIconsD1 mirrors
        /// lineD1Start and index 1 mirrors lineD1End.
        /// </summary>
        private Point lineD1Start;
        private Point lineD1End;
        /// <summary>
        /// Endpoints of the BD line in image coordinates, mirrored by plusIconsD2 in the same way.
        /// </summary>
        private Point lineD2Start;
        private Point lineD2End;
        private Pen endPoints;
        #endregion
        #region text
        private Font textDraw;
        private SolidBrush textDrawBrush;
        private SolidBrush textDrawBrush2;
        private float perimeterY;
        #endregion
        /// <summary>
        /// Set by OnLongPress when a delete icon is showing over a handle; the next press clears it
        /// and may turn it into doDelete.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Becomes true when a press lands on the handle under the armed delete icon; callers read
        /// it through GetDoDelete, and only the start methods reset it.
        /// </summary>
        private bool doDelete;
        /// <summary>
        /// Index 0 or 1 of the grabbed handle in the list chosen by lineID, or -1 when the last
        /// press hit no handle.
        /// </summary>
        private int balID;
        /// <summary>
        /// 1 for the HD line, 2 for the BD line, -1 when the last press hit neither.
        /// </summary>
        private int lineID;
        private Pen paint;
        private Pen paint2;
        private Graphics canvas;
        /// <summary>
        /// Screen position of the press that started the current move or drag; Move events measure
        /// the finger's travel from here.
        /// </summary>
        private float mMotionDownX;
        private float mMotionDownY;
        /// <summary>
        /// Image position of the grabbed midpoint or handle at the moment of the press, the base to
        /// which the scaled travel is added.
        /// </summary>
        private float mScrollX;
        private float mScrollY;
        private Font labelPaint;
        private SolidBrush labelPaintBrush;
        private SolidBrush labelPaintBrush2;
        private Pen paintFlow;
        /// <summary>
        /// Two handles per line, built in init. Since PlusIcons ids cycle 0, 1 and init always
        /// builds them in pairs, each list holds ids 0 and 1 that match their indices.
        /// </summary>
        private List<PlusIcons> plusIconsD1 = new List<PlusIcons>();
        private List<PlusIcons> plusIconsD2 = new List<PlusIcons>();
        /// <summary>
        /// Used here only for the hit radius it reports when a press is tested against a line
        /// midpoint.
        /// </summary>
        private AddIconOnEnd midBall;
        private AddIconOnEnd midBall2;
        /// <summary>
        /// Midpoint of the HD line in image coordinates; a press near it grabs the whole line for
        /// moving.
        /// </summary>
        private Point lineD1Mid;
        /// <summary>
        /// Image position of the delete icon, refreshed on every draw from the armed handle.
        /// </summary>
        private Point pointDelete;
        private Point lineD2Mid;

        private int type;
        private System.Runtime.Remoting.Contexts.Context _context;
        private float textDistanceX;
        private Color color;
        private double radCircle;
        private int deletedLineID;
        /// <summary>
        /// Line (1 or 2) and handle index (0 or 1) that the armed delete icon belongs to, chosen in
        /// OnLongPress.
        /// </summary>
        private int deleteLineID;
        private int deleteBallID;
        private string distanceTextNum;
        private string distanceTextIdx;
        /// <summary>
        /// Value returned by getMeasureValueCnt.
        /// </summary>
        private int measureValueCnt = 3;
        private double distance;
        private double distance2;
        private string distanceValue1;
        private string distanceValue2;
        /// <summary>
        /// Shown as the age until calculateAge has run; getAge treats this exact text as meaning no
        /// age.
        /// </summary>
        private string ageValue = "---";
        private string eddValue = "---";
        public int canvasWidth;
        private int canvasHeight;
        private System.Drawing.Drawing2D.GraphicsPath mPath;
        /// <summary>
        /// 0 draws no dashed line, 1 draws the HD line dashed and 2 draws the BD line dashed. It is
        /// set on press to the touched line and cleared on release, so a line is drawn only while
        /// it is being moved.
        /// </summary>
        private int showDash;
        private bool flowPaint;
        private string OBTypeName = "";
        private double age;
        /// <summary>
        /// When true, the next OnDraw outside a drag recomputes the age from the current lengths
        /// and clears this flag. The start methods and every release set it again.
        /// </summary>
        private bool calAge;
        private int mGAMultiplier = 1;
        private int OBType;
        /// <summary>
        /// Pixel offset subtracted from a dragged handle's position, from DipToPx of 10 in init or
        /// of the values passed to SetOffset.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;
        private int mGABase;
        /// <summary>
        /// Handle size in image units, shared by all PlusIcons because it is static; it is also the
        /// hit radius every handle reports.
        /// </summary>
        private static float iconSize = 0;
        private DeleteIcons deleteBall;

        /// <summary>
        /// NONE when nothing is grabbed, MOVE when a line midpoint is grabbed and the whole line
        /// shifts, DRAG when a single handle is grabbed.
        /// </summary>
        private enum TouchMode { NONE, MOVE, DRAG };
        private TouchMode touchMode = TouchMode.NONE;

        /// <summary>
        /// Builds the drawing tools and the four handles. It must run before either start method,
        /// because they index into plusIconsD1 and plusIconsD2.
        /// </summary>
        public void init(int OBCanineType)
        {
            OBType = OBCanineType;
            // The first font only supplies a family; it is rebuilt at 20 pixels times the top Y
            // resolution factor divided by the DPI factor.
            textDraw = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            textDraw = new Font(textDraw.FontFamily, (20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor()), textDraw.Style);
            textDrawBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            textDrawBrush2 = new SolidBrush(Color.Yellow);
            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2);
            // Custom dash of 5 on and 20 off, with a 10 offset and round caps, for the HD line
            // while it is moved; paint2 repeats it in yellow for BD.
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new float[] { 5, 20 };
            paint.DashOffset = 10;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            labelPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            labelPaint = new Font(labelPaint.FontFamily, (20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor()), labelPaint.Style);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            paint2 = new Pen(Color.Yellow, 2);
            paint2.DashStyle = DashStyle.Custom;
            paint2.DashPattern = new float[] { 5, 20 };
            paint2.DashOffset = 10;
            paint2.LineJoin = LineJoin.Round;
            paint2.StartCap = LineCap.Round;
            paint2.EndCap = LineCap.Round;
            labelPaintBrush2 = new SolidBrush(Color.Yellow);

            distance = 0;
            mPath = new GraphicsPath();

            endPoints = new Pen(Color.White);

            lineD1Start = new Point();
            lineD1End = new Point();
            lineD2Start = new Point();
            lineD2End = new Point();

            // Clearing first keeps each list at exactly two entries if init runs again, which the
            // index 0 and 1 accesses rely on. The Points passed in are copies, so the start
            // methods set each icon's position explicitly.
            plusIconsD1.Clear();
            plusIconsD1.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineD1Start));
            plusIconsD1.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineD1End));
            plusIconsD2.Clear();
            plusIconsD2.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", lineD2Start));
            plusIconsD2.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", lineD2End));

            lineD1Mid = new Point();
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineD1Mid, 0);

            lineD2Mid = new Point();
            midBall2 = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineD2Mid, 0);

            // Default drag offset; SetOffset can replace it.
            mOffsetX = DipToPx(10);
            mOffsetY = DipToPx(10);
        }

        /// <summary>
        /// Places both lines as vertical segments in the left third of the canvas. Screen positions
        /// become image coordinates with (screen - translation) / scale, so the lines appear at the
        /// same screen spot at any zoom.
        /// </summary>
        public void startOBCanineHDBD(int canvasWidth, int canvasHeight, float[] values)
        {
            float scrollX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float scrollY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // Example with a 1200 by 900 canvas and an identity matrix: newwidth is 400 and
            // newHight 300, so HD sits at x 200 and BD at x 400, both from y 195 to 375.
            int newwidth = canvasWidth / 3;
            int newHight = canvasHeight / 3;


            int gap = 100;
            lineD1Start.X = (int)((newwidth - gap * 2 - scrollX) / scaleX);
            lineD1Start.Y = (int)(((newHight * 0.65) - scrollY) / scaleY);

            lineD1End.X = (int)((newwidth - gap * 2 - scrollX) / scaleX);
            lineD1End.Y = (int)(((newHight * 1.25) - scrollY) / scaleY);

            // The line is vertical, so the midpoint keeps the start X and averages the Y values.
            lineD1Mid.X = lineD1Start.X;
            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;

            plusIconsD1[0].SetX(lineD1Start.X);
            plusIconsD1[0].SetY(lineD1Start.Y);

            plusIconsD1[1].SetX(lineD1End.X);
            plusIconsD1[1].SetY(lineD1End.Y);

            lineD2Start.X = (int)((newwidth - scrollX) / scaleX);
            lineD2Start.Y = (int)(((newHight * 0.65) - scrollY) / scaleY);

            lineD2End.X = (int)((newwidth - scrollX) / scaleX);
            lineD2End.Y = (int)(((newHight * 1.25) - scrollY) / scaleY);

            lineD2Mid.X = lineD2Start.X;
            lineD2Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;

            plusIconsD2[0].SetX(lineD2Start.X);
            plusIconsD2[0].SetY(lineD2Start.Y);

            plusIconsD2[1].SetX(lineD2End.X);
            plusIconsD2[1].SetY(lineD2End.Y);

            // Clears the delete request, hides the dashes and asks the next draw to compute the
            // age.
            doDelete = false;
            showDash = 0;
            calAge = true;

            // canvasHeight / 40 is integer division done before dividing by the float factor; a
            // 900 pixel height with factor 1 gives 22.
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Restores saved endpoints, which are already in image coordinates, so no matrix
        /// conversion is applied. iconSize is computed from the canvas height, as in the fresh
        /// start.
        /// </summary>
        public void startImportOBCanineHDBD(int canvasWidth, int canvasHeight, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y)
        {

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            lineD1Start.X = d1_p1x;
            lineD1Start.Y = d1_p1y;

            lineD1End.X = d1_p2x;
            lineD1End.Y = d1_p2y;

            // Saved lines may be slanted, so both coordinates of the midpoint are averaged.
            lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;

            plusIconsD1[0].SetX(lineD1Start.X);
            plusIconsD1[0].SetY(lineD1Start.Y);

            plusIconsD1[1].SetX(lineD1End.X);
            plusIconsD1[1].SetY(lineD1End.Y);


            lineD2Start.X = d2_p1x;
            lineD2Start.Y = d2_p1y;

            lineD2End.X = d2_p2x;
            lineD2End.Y = d2_p2y;

            lineD2Mid.X = (lineD2Start.X + lineD2End.X) / 2;
            lineD2Mid.Y = (lineD2Start.Y + lineD2End.Y) / 2;

            plusIconsD2[0].SetX(lineD2Start.X);
            plusIconsD2[0].SetY(lineD2Start.Y);

            plusIconsD2[1].SetX(lineD2End.X);
            plusIconsD2[1].SetY(lineD2End.Y);

            doDelete = false;
            showDash = 0;
            calAge = true;

            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Converts the endpoints to screen space, then draws the dashed line being moved, the four
        /// handles, both lengths with the age, the labels and, when armed, the delete icon. It also
        /// stores the formatted lengths and refreshes the cached age, so the getters reflect the
        /// last draw.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx, bool hideGA)
        {
            Graphics canvas = e.Graphics;

            float scrollX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float scrollY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            var p1_x = lineD1Start.X * scaleX + scrollX;
            var p1_y = lineD1Start.Y * scaleY + scrollY;
            var p2_x = lineD1End.X * scaleX + scrollX;
            var p2_y = lineD1End.Y * scaleY + scrollY;

            var p3_x = lineD2Start.X * scaleX + scrollX;
            var p3_y = lineD2Start.Y * scaleY + scrollY;
            var p4_x = lineD2End.X * scaleX + scrollX;
            var p4_y = lineD2End.Y * scaleY + scrollY;
            // Only one line is dashed at a time because showDash holds a single value.
            if (showDash == 1)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(p1_x, p1_y, p2_x, p2_y);//draw line
                canvas.DrawPath(paint, mPath);
            }
            if (showDash == 2)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(p3_x, p3_y, p4_x, p4_y);//draw line
                canvas.DrawPath(paint2, mPath);
            }

            //draw points
            foreach (PlusIcons icon in plusIconsD1)
            {

                float x = icon.GetX() * scaleX + scrollX;
                float y = icon.GetY() * scaleY + scrollY;
                // Handles are drawn centred on their point at iconSize scaled by the zoom, so they
                // grow with the image.
                x -= (iconSize * scaleX) / 2;
                y -= (iconSize * scaleY) / 2;
                canvas.DrawImage(icon.GetBitmap(), x, y, iconSize * scaleX, iconSize * scaleY); ;//draw points
            }

            foreach (PlusIcons icon in plusIconsD2)
            {
                float x = icon.GetX() * scaleX + scrollX;
                float y = icon.GetY() * scaleY + scrollY;
                x -= (iconSize * scaleX) / 2;
                y -= (iconSize * scaleY) / 2;
                canvas.DrawImage(icon.GetBitmap(), x, y, iconSize * scaleX, iconSize * scaleY); ;//draw points
            }

            //calculate distance
            double distanceX, distanceY, distanceX2, distanceY2;
            // Lengths are measured between the screen points and multiplied by cmPerPx. Example:
            // ends 300 screen pixels apart with cmPerPx 0.01 give 3.000 cm.
            distanceX = p2_x - p1_x;
            distanceY = p2_y - p1_y;
            distance = (double)Math.Sqrt(Math.Pow(distanceX, 2) + Math.Pow(distanceY, 2)) * cmPerPx;
            distanceX2 = p4_x - p3_x;
            distanceY2 = p4_y - p3_y;
            distance2 = (double)Math.Sqrt(Math.Pow(distanceX2, 2) + Math.Pow(distanceY2, 2)) * cmPerPx;

            // Three decimals in invariant culture keep the dot separator fixed for display and
            // export.
            distanceValue1 = distance.ToString("0.000", CultureInfo.InvariantCulture);
            distanceValue2 = distance2.ToString("0.000", CultureInfo.InvariantCulture);
            //draw values
            canvas.DrawString("HD " + distanceValue1 + "cm", textDraw, textDrawBrush, 70, textDistanceY);
            canvas.DrawString("BD " + distanceValue2 + "cm", textDraw, textDrawBrush2, 70, textDistanceY + 50);

            // While a single handle is dragged, the age row shows --- in place of the cached
            // value. In MOVE mode the cached age stays, because moving a whole line does not
            // change its length.
            if (touchMode == TouchMode.DRAG)
                canvas.DrawString(Resources.ob_fetal_age + " ---", textDraw, textDrawBrush, 70, textDistanceY + 100);
            else
            {
                // The age is computed once per release: calAge is cleared here and set again on
                // Up.
                if (calAge)
                {
                    calAge = false;
                    ageValue = calculateAge(distance, distance2);
                }
                canvas.DrawString(Resources.ob_fetal_age + " " + ageValue, textDraw, textDrawBrush, 70, textDistanceY + 100);
            }
            //draw label
            canvas.DrawString("HD", labelPaint, labelPaintBrush, p1_x, p1_y - plusIconsD1[0].GetWidthOfBall() * 2);
            canvas.DrawString("HD", labelPaint, labelPaintBrush, p2_x, p2_y - plusIconsD1[1].GetWidthOfBall() * 2);

            canvas.DrawString("BD", labelPaint, labelPaintBrush2, p3_x, p3_y - plusIconsD2[0].GetWidthOfBall() * 2);
            canvas.DrawString("BD", labelPaint, labelPaintBrush2, p4_x, p4_y - plusIconsD2[1].GetWidthOfBall() * 2);

            //draw delete icon
            if (canDelete)
            {
                // The icon follows the handle chosen in OnLongPress, 10 image units above it.
                if (deleteLineID == 1)
                {
                    deleteBall.SetX(plusIconsD1[deleteBallID].GetX());
                    deleteBall.SetY(plusIconsD1[deleteBallID].GetY() - 10);
                }
                else if (deleteLineID == 2)
                {
                    deleteBall.SetX(plusIconsD2[deleteBallID].GetX());
                    deleteBall.SetY(plusIconsD2[deleteBallID].GetY() - 10);
                }
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float deleteBallX = pointDelete.X * scaleX + scrollX;
                float deleteBallY = pointDelete.Y * scaleY + scrollY;
                // The image is centred using its bitmap width but drawn at a fixed 45 by 45
                // pixels.
                deleteBallX -= (deleteBall.GetWidthOfBall() / 2);
                deleteBallY -= (deleteBall.GetWidthOfBall() / 2);
                canvas.DrawImage(deleteBall.GetBitmap(), deleteBallX, deleteBallY, 45, 45); ;//draw points
            }


        }

        /// <summary>
        /// Handles press, move and release in screen coordinates and returns true while a line or
        /// handle is grabbed. Press picks the target, move applies the finger travel in image
        /// coordinates, and release ends the grab and requests a new age.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, MotionEvent motion, float[] values)
        {
            float scrollX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float scrollY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            int x = (int)e.X;
            int y = (int)e.Y;

            switch (motion)
            {
                case MotionEvent.Down:
                    {
                        // Each press starts with nothing grabbed. The tests below run in order and
                        // a later hit overwrites an earlier one, so BD wins over HD and a handle
                        // wins over a midpoint.
                        touchMode = TouchMode.NONE;
                        balID = -1;
                        lineID = -1;

                        var balX = lineD1Mid.X * scaleX + scrollX;
                        var balY = lineD1Mid.Y * scaleY + scrollY;
                        double x1 = (double)balX - (double)x;
                        double y1 = (double)balY - (double)y;
                        double distance = Math.Sqrt(Math.Pow(x1, 2) + Math.Pow(y1, 2));
                        // Compares the screen distance from the press with the radius that midBall
                        // reports.
                        if (distance < midBall.GetWidthOfBall())
                        {
                            touchMode = TouchMode.MOVE;
                            lineID = 1;
                            showDash = 1;
                            mMotionDownX = x;
                            mMotionDownY = y;

                            // Stores the midpoint in image units so Move can add the scaled finger
                            // travel to it.
                            mScrollX = lineD1Mid.X;
                            mScrollY = lineD1Mid.Y;
                        }

                        var balX2 = lineD2Mid.X * scaleX + scrollX;
                        var balY2 = lineD2Mid.Y * scaleY + scrollY;
                        double x12 = (double)balX2 - (double)x;
                        double y12 = (double)balY2 - (double)y;
                        double distance2 = Math.Sqrt(Math.Pow(x12, 2) + Math.Pow(y12, 2));
                        if (distance2 < midBall2.GetWidthOfBall())
                        {
                            touchMode = TouchMode.MOVE;
                            lineID = 2;
                            showDash = 2;
                            mMotionDownX = x;
                            mMotionDownY = y;

                            mScrollX = lineD2Mid.X;
                            mScrollY = lineD2Mid.Y;
                        }


                        foreach (var icon in plusIconsD1)
                        {
                            var balX3 = icon.GetX() * scaleX + scrollX;
                            var balY3 = icon.GetY() * scaleY + scrollY;
                            double x13 = (double)balX3 - (double)x;
                            double y13 = (double)balY3 - (double)y;
                            double distance3 = Math.Sqrt(Math.Pow(x13, 2) + Math.Pow(y13, 2));
                            // A press on the handle under the armed delete icon requests deletion
                            // and swaps the icon bitmap; any other press only disarms it.
                            if (canDelete && icon.GetID() == deleteBallID && deleteLineID == 1)
                            {
                                if (distance3 < icon.GetWidthOfBall())
                                {
                                    deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                    doDelete = true;
                                    canDelete = false;
                                }
                                else
                                {
                                    canDelete = false;
                                }
                            }
                            // The handle must be within iconSize screen pixels of the press and no
                            // farther away than the BD midpoint distance computed above; break
                            // stops at the first matching handle.
                            if (distance3 < icon.GetWidthOfBall() && distance3 <= distance2)
                            {
                                balID = icon.GetID();
                                touchMode = TouchMode.DRAG;
                                mMotionDownX = x;
                                mMotionDownY = y;

                                mScrollX = icon.GetX();
                                mScrollY = icon.GetY();
                                showDash = 1;
                                lineID = 1;

                                break;
                            }
                        }

                        // Same tests for the BD handles; a hit here replaces any HD handle hit.
                        foreach (var icon in plusIconsD2)
                        {
                            var balX4 = icon.GetX() * scaleX + scrollX;
                            var balY4 = icon.GetY() * scaleY + scrollY;
                            double x14 = (double)balX4 - (double)x;
                            double y14 = (double)balY4 - (double)y;
                            double distance4 = Math.Sqrt(Math.Pow(x14, 2) + Math.Pow(y14, 2));
                            if (canDelete && icon.GetID() == deleteBallID && deleteLineID == 2)
                            {
                                if (distance4 < icon.GetWidthOfBall())
                                {
                                    deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                    doDelete = true;
                                    canDelete = false;
                                }
                                else
                                {
                                    canDelete = false;
                                }
                            }
                            if (distance4 < icon.GetWidthOfBall() && distance4 <= distance2)
                            {
                                balID = icon.GetID();
                                touchMode = TouchMode.DRAG;
                                mMotionDownX = x;
                                mMotionDownY = y;

                                mScrollX = icon.GetX();
                                mScrollY = icon.GetY();
                                showDash = 2;
                                lineID = 2;

                                break;
                            }
                        }
                        // Disarms the delete icon after every press, whatever was hit.
                        canDelete = false;

                        break;
                    }
                case MotionEvent.Move:
                    {
                        // MOVE shifts both handles of the grabbed line by the same amount. The
                        // clamp loop shrinks dx and dy so that neither handle leaves the visible
                        // part of the canvas, with the check done in image coordinates.
                        if (touchMode == TouchMode.MOVE)
                        {
                            if (lineID == 1)
                            {
                                // Target midpoint = stored midpoint plus finger travel divided by
                                // zoom. Example: at scale 2, a 40 pixel drag moves the midpoint 20
                                // image units.
                                float tempsx = mScrollX + ((x - mMotionDownX) / scaleX);
                                float tempsy = mScrollY + ((y - mMotionDownY) / scaleY);

                                float dx = tempsx - lineD1Mid.X;
                                float dy = tempsy - lineD1Mid.Y;
                                foreach (var icon in plusIconsD1)
                                {
                                    // Example with scrollX 0, scaleX 1 and canvasWidth 1000: a
                                    // handle at 990 with dx 20 would pass 1000, so dx becomes 10.
                                    if ((icon.GetX() + dx) < (-scrollX / scaleX))
                                        dx = (-scrollX / scaleX) - icon.GetX();
                                    else if ((icon.GetX() + dx) > ((canvasWidth - scrollX) / scaleX))
                                        dx = ((canvasWidth - scrollX) / scaleX) - icon.GetX();

                                    if ((icon.GetY() + dy) < (-scrollY / scaleY))
                                        dy = (-scrollY / scaleY) - icon.GetY();
                                    else if ((icon.GetY() + dy) > ((canvasHeight - scrollY) / scaleY))
                                        dy = ((canvasHeight - scrollY) / scaleY) - icon.GetY();
                                }

                                foreach (var icon in plusIconsD1)
                                {
                                    // Both handles get the same truncated dx and dy, so the line's
                                    // length stays the same.
                                    icon.SetX(icon.GetX() + (int)dx);
                                    icon.SetY(icon.GetY() + (int)dy);
                                }

                                // Copies the positions back to the line fields because the icons
                                // hold their own Point copies.
                                lineD1Start.X = plusIconsD1[0].GetX();
                                lineD1Start.Y = plusIconsD1[0].GetY();

                                lineD1End.X = plusIconsD1[1].GetX();
                                lineD1End.Y = plusIconsD1[1].GetY();

                                lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
                                lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;

                            }
                            else if (lineID == 2)
                            {
                                // Same steps as above, for the BD line.
                                float tempsx = mScrollX + ((x - mMotionDownX) / scaleX);
                                float tempsy = mScrollY + ((y - mMotionDownY) / scaleY);

                                float dx = tempsx - lineD2Mid.X;
                                float dy = tempsy - lineD2Mid.Y;
                                foreach (var icon in plusIconsD2)
                                {
                                    if ((icon.GetX() + dx) < (-scrollX / scaleX))
                                        dx = (-scrollX / scaleX) - icon.GetX();
                                    else if ((icon.GetX() + dx) > ((canvasWidth - scrollX) / scaleX))
                                        dx = ((canvasWidth - scrollX) / scaleX) - icon.GetX();

                                    if ((icon.GetY() + dy) < (-scrollY / scaleY))
                                        dy = (-scrollY / scaleY) - icon.GetY();
                                    else if ((icon.GetY() + dy) > ((canvasHeight - scrollY) / scaleY))
                                        dy = ((canvasHeight - scrollY) / scaleY) - icon.GetY();
                                }

                                foreach (var icon in plusIconsD2)
                                {
                                    icon.SetX(icon.GetX() + (int)dx);
                                    icon.SetY(icon.GetY() + (int)dy);
                                }

                                lineD2Start.X = plusIconsD2[0].GetX();
                                lineD2Start.Y = plusIconsD2[0].GetY();

                                lineD2End.X = plusIconsD2[1].GetX();
                                lineD2End.Y = plusIconsD2[1].GetY();

                                lineD2Mid.X = (lineD2Start.X + lineD2End.X) / 2;
                                lineD2Mid.Y = (lineD2Start.Y + lineD2End.Y) / 2;

                            }
                        }
                        else if (touchMode == TouchMode.DRAG && balID > -1)
                        {
                            // DRAG places the handle at its press position plus the scaled travel
                            // minus the offset. On the first move the handle therefore jumps
                            // mOffsetX and mOffsetY image units left and up from where it started.
                            float tempsx = mScrollX + ((x - mMotionDownX) / scaleX - (float)mOffsetX);
                            float tempsy = mScrollY + ((y - mMotionDownY) / scaleY - (float)mOffsetY);

                            // Clamps in screen space: a position left of or above 0, or past the
                            // canvas size, is pulled back to that canvas edge expressed in image
                            // units.
                            if ((tempsx * scaleX + scrollX) < 0)
                                tempsx = (-scrollX / scaleX);
                            else if ((tempsx * scaleX + scrollX) > canvasWidth)
                                tempsx = ((canvasWidth - scrollX) / scaleX);

                            if ((tempsy * scaleY + scrollY) < 0)
                                tempsy = (-scrollY / scaleY);
                            else if ((tempsy * scaleY + scrollY) > canvasHeight)
                                tempsy = ((canvasHeight - scrollY) / scaleY);

                            if (lineID == 1)
                            {
                                // balID indexes the list directly, which relies on each list's ids
                                // being 0 and 1.
                                plusIconsD1[balID].SetX((int)tempsx);
                                plusIconsD1[balID].SetY((int)tempsy);

                                Console.WriteLine("lineID: " + lineID + " / balID: " + balID);
                                Console.WriteLine("balIDDD " + plusIconsD1[balID].GetID());

                                // Index 0 is the start point and index 1 the end point.
                                if (balID == 0)
                                {
                                    lineD1Start.X = plusIconsD1[balID].GetX();
                                    lineD1Start.Y = plusIconsD1[balID].GetY();
                                }
                                else
                                {
                                    lineD1End.X = plusIconsD1[balID].GetX();
                                    lineD1End.Y = plusIconsD1[balID].GetY();
                                }

                                lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
                                lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;

                            }
                            else if (lineID == 2)
                            {
                                plusIconsD2[balID].SetX((int)tempsx);
                                plusIconsD2[balID].SetY((int)tempsy);

                                Console.WriteLine("lineID: " + lineID + " / balID: " + balID);
                                Console.WriteLine("balIDDD " + plusIconsD2[balID].GetID());
                                if (balID == 0)
                                {
                                    lineD2Start.X = plusIconsD2[balID].GetX();
                                    lineD2Start.Y = plusIconsD2[balID].GetY();
                                }
                                else
                                {
                                    lineD2End.X = plusIconsD2[balID].GetX();
                                    lineD2End.Y = plusIconsD2[balID].GetY();
                                }

                                lineD2Mid.X = (lineD2Start.X + lineD2End.X) / 2;
                                lineD2Mid.Y = (lineD2Start.Y + lineD2End.Y) / 2;

                            }
                        }
                        break;
                    }
                case MotionEvent.Up:
                    // Release hides the dashes, ends any grab and asks the next draw to recompute
                    // the age; with touchMode NONE the method returns false.
                    calAge = true;
                    showDash = 0;
                    touchMode = TouchMode.NONE;
                    break;
            }


            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Arms a delete icon for the line whose midpoint is within a handle width of the press and
        /// closer than the other midpoint. Equal distances arm nothing, and the method returns true
        /// in every case.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float scrollX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float scrollY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            float x = e.X;
            float y = e.Y;

            float balX = lineD1Mid.X * scaleX + scrollX;
            float balY = lineD1Mid.Y * scaleY + scrollY;
            float balX2 = lineD2Mid.X * scaleX + scrollX;
            float balY2 = lineD2Mid.Y * scaleY + scrollY;

            float dX = balX - x;
            float dY = balY - y;
            float dX2 = balX2 - x;
            float dY2 = balY2 - y;
            double distance = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            double distance2 = Math.Sqrt(Math.Pow(dX2, 2) + Math.Pow(dY2, 2));


            if (distance < plusIconsD1[0].GetWidthOfBall() && distance < distance2)
            {
                pointDelete = new Point();
                // A new icon is built on each arming, so a bitmap swapped during an earlier delete
                // press goes back to the first image.
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                deleteLineID = 1;

                // The icon goes on the upper end, the one with the smaller Y; equal Y values pick
                // index 1.
                if (lineD1Start.Y < lineD1End.Y)
                    deleteBallID = 0;
                else
                    deleteBallID = 1;
            }
            else if (distance2 < plusIconsD2[0].GetWidthOfBall() && distance2 < distance)
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                deleteLineID = 2;

                if (lineD2Start.Y < lineD2End.Y)
                    deleteBallID = 0;
                else
                    deleteBallID = 1;
            }

            return true;
        }

        public void SetFlowPaint(bool set)
        {
            flowPaint = set;
        }

        /// <summary>
        /// Lengths as formatted by the last OnDraw; the field is null before the first draw.
        /// </summary>
        public string GetDistance()
        {
            return distanceValue1;
        }

        public string GetDistance2()
        {
            return distanceValue2;
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
        }

        public void setTextDistanceY(float textDistanceY)
        {
            // Stores the value multiplied by the top Y resolution factor, so callers pass unscaled
            // units.
            this.textDistanceY = textDistanceY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }
        public void SetDistanceTextNum(string distanceTextNum)
        {
            this.distanceTextNum = distanceTextNum;
        }

        public void SetDistanceTextIdx(string distanceTextNum)
        {
            this.distanceTextIdx = distanceTextNum;
        }

        public string getDistanceValue()
        {
            // Returns the same text as GetDistance; string.ToString with a culture returns the
            // string itself.
            return distanceValue1.ToString(CultureInfo.InvariantCulture);
        }
        public string getFetalAge()
        {
            return (ageValue).ToString(CultureInfo.InvariantCulture);
        }

        public string getAge()
        {
            // Returns the raw age in days with a leading space, or --- while no age has been
            // computed; for example, an age of 51 gives " 51".
            if (ageValue == "---") return "---";
            return " " + age.ToString(CultureInfo.InvariantCulture);
        }

        public string getEDDAge()
        {
            return eddValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Days = 6 times HD plus 3 times BD plus 30, rounded. Example: HD 2.0 and BD 3.0 give 51
        /// days, shown as 7W 2D. It also updates eddValue as a side effect.
        /// </summary>
        private string calculateAge(double distance, double distance2)
        {
            age = (6 * distance + 3 * distance2 + 30);

            int GADays = (int)Math.Round(age);
            int GAWeeks = GADays / 7;
            int GADaysModulus = GADays % 7;

            eddValue = calculateEDD(GADays);
            return String.Format("{0}W {1}D", GAWeeks, GADaysModulus);
        }

        private string calculateEDD(int GADays)
        {
            // Adds 63 minus the age in days to today. With 51 days the date is 12 days ahead, and
            // ages above 63 give a date in the past.
            int gestationalPeriod = 63 - GADays;
            DateTime dt = System.DateTime.Now.AddDays(gestationalPeriod);
            return dt.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Rounds half up for positive values; at 144 DPI the scale is 1.5, so 10 becomes 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        private float GetScreenDensity()
        {
            // Reads the desktop DPI through a Graphics for the null window handle and disposes it
            // on return.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96f; // Standard DPI is 96
            }
        }

        public void SetOffset(int offsetX, int offsetY)
        {
            mOffsetX = DipToPx(offsetX);
            mOffsetY = DipToPx(offsetY);
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// A handle image with its own Point, plus an id that alternates 0, 1 across all instances
        /// through the static count.
        /// </summary>
        private class PlusIcons
        {
            public static int count;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                // Wraps the counter after 1, so ids run 0, 1, 0, 1.
                if (count > 1) count = 0;

                id = count++;
                Assembly assembly = Assembly.GetExecutingAssembly();
                // Writes every embedded resource name to the console on each construction; only
                // the stream read below affects the handle.
                string[] names = assembly.GetManifestResourceNames();
                foreach (string name in names)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + name);
                }
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }

                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Reports the shared iconSize rather than the bitmap width, so all handles hit-test
            /// with the same radius.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            public int GetHeightOfBall()
            {
                return bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            public void SetBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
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

            public int GetID()
            {
                return id;
            }
        }
        /// <summary>
        /// Image shown over an armed handle; OnDraw sets its position, and its bitmap width is used
        /// for centring and hit radius.
        /// </summary>
        private class DeleteIcons
        {

            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }

                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Replaces the image in place; a press that confirms deletion calls it.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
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

        /// <summary>
        /// Exports both lines with their image-coordinate endpoints, last lengths, pen colours and
        /// the current age text. Lengths and age come from the last OnDraw, since only OnDraw
        /// updates distance, distance2 and ageValue.
        /// </summary>
        public override JObject toExportJson()
        {
            var originalData = new System.Collections.Generic.List<JObject>();

            originalData.Add(JsonData.getDistance("Distance_OB_CANINE_HD",
                lineD1Start.X, lineD1Start.Y,
                lineD1End.X, lineD1End.Y,
                (float)distance, this.paint.Color));
            originalData.Add(JsonData.getDistance("Distance_OB_CANINE_BD",
                lineD2Start.X, lineD2Start.Y,
                lineD2End.X, lineD2End.Y,
                (float)distance2, this.paint2.Color));

            return JsonData.getDoubleDistanceWithOBGA("Distance_OB_CANINE_HD_BD",
                originalData, this.getFetalAge());
        }
    }
}
