/*
 * Lets the user place two measuring lines, D1 in green and D2 in magenta, on a zoomable image, and
 * reports each line's length in centimetres and the diameter reduction between them. Endpoints are
 * stored in image coordinates and are converted to screen pixels with the scale and translation
 * read from the matrix values passed to each call, as screen = image * scale + trans, and back
 * again. Init must run first to build the pens, fonts and four endpoint icons. StartCCAStenosis or
 * startImportCCAStenosis then places the lines, OnDraw renders them and refreshes the lengths, and
 * OnTouchEvent and OnLongPress edit them. The line fields and the icon points are kept equal by
 * explicit reassignment after every change, and toExportJson writes out whatever OnDraw last
 * computed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Each line is held as a start point, an end point and a midpoint, and every edit path sets
    /// the midpoint to the integer average of the two ends.
    /// </summary>
    public class CCAStenosisView : MeasurementManagerView
    {
        /// <summary>
        /// Endpoint icons for D1 and D2, with index 0 as the start and index 1 as the end.
        /// OnTouchEvent uses an icon's ID as its list index, so the IDs in each list must stay 0
        /// and 1.
        /// </summary>
        private List<PlusIcons> plusIconsD1 = new List<PlusIcons>();
        private List<PlusIcons> plusIconsD2 = new List<PlusIcons>();

        /// <summary>
        /// Line endpoints in image coordinates; OnDraw maps them to screen pixels and measures them
        /// there.
        /// </summary>
        private Point lineD1Start;
        private Point lineD1End;
        private Point lineD2Start;
        private Point lineD2End;

        private Pen endPoints;

        public System.Drawing.Font textDraw;
        private SolidBrush textDrawBrush;
        private SolidBrush textDrawBrush2;

        /// <summary>
        /// canDelete is armed by a long press near a line's midpoint and is cleared by the next
        /// touch down. doDelete becomes true only when that touch lands on the armed endpoint, and
        /// it stays true until a start method resets it.
        /// </summary>
        private bool canDelete = false;
        private bool doDelete = false;

        /// <summary>
        /// Index of the dragged endpoint (0 for start, 1 for end) and the touched line (1 or 2);
        /// both are -1 when a touch down hits nothing.
        /// </summary>
        private int balID;
        private int lineID;

        private Pen paint;
        private Pen paint2;
        private Graphics canvas;

        enum TouchMode
        {
            NONE,
            MOVE,
            DRAG,
        }

        /// <summary>
        /// Pointer position at touch down, plus the image-coordinate position of the touched
        /// midpoint or endpoint at that moment; each Move event adds the pointer's travel, divided
        /// by the scale, to these starting values.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        private float mScrollX;
        private float mScrollY;

        private System.Drawing.Font labelPaint;
        private SolidBrush labelPaintBrush;

        private Pen paintFlow;

        /// <summary>
        /// Midpoint markers; this class only reads their GetWidthOfBall, which serves as the radius
        /// for grabbing a whole line.
        /// </summary>
        private AddIconOnEnd lineD1MidBall;
        private AddIconOnEnd lineD2MidBall;

        private Point lineD1Mid;
        private Point lineD2Mid;

        private Point pointDelete;

        private DeleteIcons deleteBall;

        TouchMode touchMode = TouchMode.NONE;
        /// <summary>
        /// Selects which line is drawn dashed: 0 for none, 1 for D1, 2 for D2. It is set on touch
        /// down and cleared on touch up.
        /// </summary>
        private int showDash = 0;

        private System.Runtime.Remoting.Contexts.Context _context;

        private float textDistanceX;
        private Color color;

        private double radCircle;

        /// <summary>
        /// Line (1 or 2) and endpoint index that OnLongPress armed for deletion.
        /// </summary>
        private int deleteBallID;
        private int deleteLineID;

        private string distanceTextNum;
        private string distanceTextIdx;

        /// <summary>
        /// Lengths of D1 and D2 in centimetres, recalculated on each OnDraw and read by the report
        /// and export methods.
        /// </summary>
        private double distance = 0;
        private double distance2 = 0;

        private string distanceValue1;
        private string distanceValue2;

        /// <summary>
        /// Number of values this measurement reports, returned by getMeasureValueCnt.
        /// </summary>
        private int measureValueCnt = 3;

        /// <summary>
        /// Canvas size in screen pixels; the Move clamps keep points inside it.
        /// </summary>
        public int canvasWidth;
        private int canvasHeight;

        /// <summary>
        /// Reused path for the dashed line; it is reset before each use.
        /// </summary>
        private GraphicsPath mPath;

        private bool flowPaint = false;

        /// <summary>
        /// Diameter reduction as a fraction from 0 to 1, not a percentage; OnDraw multiplies it by
        /// 100 only for display.
        /// </summary>
        private double diamReduc = 0;

        /// <summary>
        /// Pixel offset from DipToPx, subtracted from a dragged endpoint's target position.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;

        /// <summary>
        /// Icon edge length in image units. Because it is static, every instance of this view
        /// shares it, and each start method rewrites it.
        /// </summary>
        private static float iconSize;

        /// <summary>
        /// Creates the fonts, pens and endpoint icons. It must run before the start and draw
        /// methods, because they index the icon lists at 0 and 1.
        /// </summary>
        public void Init()
        {
            textDraw = new System.Drawing.Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);

            // The base size of 20 is multiplied by the top Y resolution factor and divided by the
            // DPI factor, so text size follows the screen setup.
            textDraw = new Font(this.textDraw.FontFamily, (20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor()), this.textDraw.Style);
            textDrawBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            textDrawBrush2 = new SolidBrush(Color.Magenta);

            // Both pens draw round-capped dashes, 5 pixels on and 20 off. paint is green for D1
            // and paint2 is magenta for D2, and their colours are also written to the export.
            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2.0f);
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new float[] { 5, 20 };
            paint.DashOffset = 10.0f;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            paint2 = new Pen(Color.Magenta, 2.0f);
            paint2.DashStyle = DashStyle.Custom;
            paint2.DashPattern = new float[] { 5, 20 };
            paint2.DashOffset = 10.0f;
            paint2.LineJoin = LineJoin.Round;
            paint2.StartCap = LineCap.Round;
            paint2.EndCap = LineCap.Round;

            distance = 0;

            mPath = new GraphicsPath();

            endPoints = new Pen(Color.White);
            
            lineD1Start = new Point();
            lineD1End = new Point();
            lineD2Start = new Point();
            lineD2End = new Point();

            // Each icon stores the Point value it receives. The start methods and OnTouchEvent
            // therefore set both the icon and the matching line field every time a point changes.
            plusIconsD1.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", lineD1Start));
            plusIconsD1.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", lineD1End));
            plusIconsD2.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", lineD2Start));
            plusIconsD2.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", lineD2End));

            lineD1Mid = new Point();
            lineD2Mid = new Point();

            lineD1MidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineD1Mid, 0);
            lineD2MidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineD2Mid, 0);

            // Default drag offset of 10 device-independent units, converted to pixels from the
            // screen DPI.
            mOffsetX = DipToPx(10);
            mOffsetY = DipToPx(10);
        }

        /// <summary>
        /// Places both lines at default positions for a new measurement. With a 900x600 canvas,
        /// scale 1 and no translation, x is 300 and y is 200, so D1 runs from (300,200) to
        /// (400,200) and D2 from (300,250) to (400,250). When CCAStenosisIndex is 1, y becomes 300
        /// and D2 lies at 375.
        /// </summary>
        public void StartCCAStenosis(int canvasWidth, int canvasHeight, float[] values, int CCAStenosisIndex)
        {
            // Only the scale and translation entries are read, so any rotation or skew in the
            // matrix has no effect on placement.
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // Default line length in screen pixels; this local hides the distance field.
            int distance = 100;

            int x = canvasWidth / 3;
            int y = canvasHeight / 3;

            if(CCAStenosisIndex == 1)
            {
                y = canvasHeight / 2;
            }

            // Screen positions become image coordinates as (screen - trans) / scale.
            lineD1Start.X = (int)((x - transX) / scaleX);
            lineD1Start.Y = (int)((y - transY) / scaleY);
            lineD1End.X = (int)(((x + distance) - transX) / scaleX);
            lineD1End.Y = (int)((y - transY) / scaleY);

            iconSize = canvasHeight / 40;

            // Midpoints use integer division, so ends at 300 and 401 give a midpoint of 350.
            lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;

            plusIconsD1[0].SetX(lineD1Start.X);
            plusIconsD1[0].SetY(lineD1Start.Y);
            plusIconsD1[1].SetX(lineD1End.X);
            plusIconsD1[1].SetY(lineD1End.Y);

            lineD2Start.X = (int)((x - transX) / scaleX);
            // D2 sits at 1.25 times D1's screen y, so it lies below D1 on screen.
            lineD2Start.Y = (int)((1.25 * y - transY) / scaleY);
            lineD2End.X = (int)(((x + distance) - transX) / scaleX);
            lineD2End.Y = (int)((1.25 * y - transY) / scaleY);

            lineD2Mid.X = (lineD2Start.X + lineD2End.X) / 2;
            lineD2Mid.Y = (lineD2Start.Y + lineD2End.Y) / 2;

            plusIconsD2[0].SetX(lineD2Start.X);
            plusIconsD2[0].SetY(lineD2Start.Y);
            plusIconsD2[1].SetX(lineD2End.X);
            plusIconsD2[1].SetY(lineD2End.Y);

            // Final icon size is canvasHeight / 40 in integer division (15 for a 600-pixel
            // canvas), divided by the resolution factor; this replaces the value set above.
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            // Clears any delete confirmed during earlier use.
            doDelete = false;
        }

        /// <summary>
        /// Restores both lines from saved image coordinates, taken as given with no conversion or
        /// clamping, and recomputes midpoints, icon positions and iconSize the same way
        /// StartCCAStenosis does.
        /// </summary>
        public void startImportCCAStenosis(int canvasWidth, int canvasHeight, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            lineD1Start.X = d1_p1x;
            lineD1Start.Y = d1_p1y;
            lineD1End.X = d1_p2x;
            lineD1End.Y = d1_p2y;

            lineD1Mid.X = (d1_p1x + d1_p2x) / 2;
            lineD1Mid.Y = (d1_p1y + d1_p2y) / 2;

            plusIconsD1[0].SetX(lineD1Start.X);
            plusIconsD1[0].SetY(lineD1Start.Y);
            plusIconsD1[1].SetX(lineD1End.X);
            plusIconsD1[1].SetY(lineD1End.Y);

            lineD2Start.X = d2_p1x;
            lineD2Start.Y = d2_p1y;
            lineD2End.X = d2_p2x;
            lineD2End.Y = d2_p2y;

            lineD2Mid.X = (d2_p1x + d2_p2x) / 2;
            lineD2Mid.Y = (d2_p1y + d2_p2y) / 2;

            plusIconsD2[0].SetX(lineD2Start.X);
            plusIconsD2[0].SetY(lineD2Start.Y);
            plusIconsD2[1].SetX(lineD2End.X);
            plusIconsD2[1].SetY(lineD2End.Y);

            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            doDelete = false;
            // Unlike StartCCAStenosis, this also clears the dashed highlight.
            showDash = 0;
        }

        /// <summary>
        /// Renders the labels, icons and highlighted line, and as a side effect updates distance,
        /// distance2 and diamReduc, so these fields are current only after a paint. Lengths are
        /// measured between screen positions and converted with cmPerPx: a 100-pixel line at 0.01
        /// cm per pixel reads 1.000cm.
        /// </summary>
        public void OnDraw(PaintEventArgs e, Single[] values, double cmPerPx)
        {
            Graphics canvas = e.Graphics;

            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            // Maps all four endpoints from image to screen coordinates.
            float d1_p1x = lineD1Start.X * scaleX + transX;
            float d1_p1y = lineD1Start.Y * scaleY + transY;
            float d1_p2x = lineD1End.X * scaleX + transX;
            float d1_p2y = lineD1End.Y * scaleY + transY;

            float d2_p1x = lineD2Start.X * scaleX + transX;
            float d2_p1y = lineD2Start.Y * scaleY + transY;
            float d2_p2x = lineD2End.X * scaleX + transX;
            float d2_p2y = lineD2End.Y * scaleY + transY;

            double subtractX = d1_p2x - d1_p1x;
            double subtractY = d1_p2y - d1_p1y;

            this.distance = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2)) * cmPerPx;

            subtractX = d2_p2x - d2_p1x;
            subtractY = d2_p2y - d2_p1y;

            this.distance2 = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2)) * cmPerPx;

            // Invariant culture keeps a decimal point whatever the system locale.
            distanceValue1 = distance.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
            distanceValue2 = distance2.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);

            // The three result lines are drawn at x 70, starting at textDistanceY and stepping 50
            // pixels down each time.
            canvas.DrawString(Resources.cca_stenosis_diam + " " + distanceValue1 + "cm", textDraw, textDrawBrush, (float)70, textDistanceY);
            canvas.DrawString(Resources.cca_stenosis_diam + " " + distanceValue2 + "cm", textDraw, textDrawBrush2, (float)70, textDistanceY + 50);

            // Reduction is |D1 - D2| divided by the longer line, so the order of the lines does
            // not matter: 1.0 cm and 0.6 cm give 0.4, shown as 40.000%. When both lengths are zero
            // the division is skipped and --% is shown.
            double max = Math.Max(this.distance, this.distance2);
            if(max != 0)
            {
                this.diamReduc = Math.Abs(this.distance - this.distance2) / max;
                var diamReducText = (this.diamReduc*100).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
                canvas.DrawString(Resources.cca_stenosis_diam_reduc + " " + diamReducText + "%", textDraw, textDrawBrush, (float)70, textDistanceY + 100);
            } else
            {
                canvas.DrawString(Resources.cca_stenosis_diam_reduc + " --%", textDraw, textDrawBrush, (float)70, textDistanceY + 100);
            }
            
            // Only the line being touched gets a dashed stroke; otherwise the icons and labels
            // alone mark the lines.
            if (showDash == 1)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(d1_p1x, d1_p1y, d1_p2x, d1_p2y);
                canvas.DrawPath(paint, mPath);
            }
            else if (showDash == 2)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(d2_p1x, d2_p1y, d2_p2x, d2_p2y);
                canvas.DrawPath(paint2, mPath);
            }

            // Icons are drawn centred on their point at iconSize times the current scale, so they
            // grow and shrink with zoom.
            foreach (var ball in plusIconsD1)
            {
                float x = ball.GetX() * scaleX + transX;
                float y = ball.GetY() * scaleY + transY;

                x -= (iconSize * scaleX) / 2;
                y -= (iconSize * scaleY) / 2;

                canvas.DrawImage(ball.GetBitmap(), x, y, (iconSize * scaleX), (iconSize * scaleY));
            }

            foreach (var ball in plusIconsD2)
            {
                float x = ball.GetX() * scaleX + transX;
                float y = ball.GetY() * scaleY + transY;

                x -= (iconSize * scaleX) / 2;
                y -= (iconSize * scaleY) / 2;

                canvas.DrawImage(ball.GetBitmap(), x, y, (iconSize * scaleX), (iconSize * scaleY));
            }

            // Each endpoint gets a D label whose top starts half an icon above the point. The
            // start labels use scaleX for that offset and the end labels use scaleY.
            canvas.DrawString("D", textDraw, textDrawBrush, d1_p1x, d1_p1y - (iconSize * scaleX) / 2);
            canvas.DrawString("D", textDraw, textDrawBrush, d1_p2x, d1_p2y - (iconSize * scaleY) / 2);
            canvas.DrawString("D", textDraw, textDrawBrush2, d2_p1x, d2_p1y - (iconSize * scaleX) / 2);
            canvas.DrawString("D", textDraw, textDrawBrush2, d2_p2x, d2_p2y - (iconSize * scaleY) / 2);

            System.Console.WriteLine("plusIconsD1 1 x" + plusIconsD1[0].GetX() +",plusIconsD1 1 y" + plusIconsD1[0].GetY());
            System.Console.WriteLine("plusIconsD1 1 x" + plusIconsD1[1].GetX() + ",plusIconsD1 1 y" + plusIconsD1[1].GetY());
            System.Console.WriteLine("lineD1Start x" + lineD1Start.X + ",lineD1Start y" + lineD1Start.Y);
            System.Console.WriteLine("lineD1End x" + lineD1End.X+ ",lineD1End y" + lineD1End.Y);

            // While a delete is armed, the delete icon follows the armed endpoint, placed 10 image
            // units up from it. It is drawn at a fixed 45 by 45 pixels, shifted by half its bitmap
            // width.
            if (canDelete)
            {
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

                float x = pointDelete.X * scaleX + transX;
                float y = pointDelete.Y * scaleY + transY;

                x -= deleteBall.GetWidthOfBall() / 2;
                y -= deleteBall.GetWidthOfBall() / 2;

                canvas.DrawImage(deleteBall.GetBitmap(), x, y, 45, 45);
            }
        }

        /// <summary>
        /// Handles Down, Move and Up. It returns true while a move or drag is in progress, and
        /// false after Up or after a Down that hits nothing.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            float x = e.X;
            float y = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // Every Down starts with no selection, and later hit tests overwrite earlier
                    // ones, so the D2 midpoint beats the D1 midpoint and a matching endpoint beats
                    // both.
                    touchMode = TouchMode.NONE;
                    balID = -1;
                    lineID = -1;

                    // A touch within the midpoint icon radius of a line's midpoint selects the
                    // whole line for moving.
                    float pointX = lineD1Mid.X * scaleX + transX;
                    float pointY = lineD1Mid.Y * scaleY + transY;

                    double subtractX = pointX - x;
                    double subtractY = pointY - y;

                    double distance = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2));

                    if (distance < lineD1MidBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 1;
                        showDash = 1;
                        this.mMotionDownX = x;
                        this.mMotionDownY = y;
                        this.mScrollX = lineD1Mid.X;
                        this.mScrollY = lineD1Mid.Y;
                    }

                    pointX = lineD2Mid.X * scaleX + transX;
                    pointY = lineD2Mid.Y * scaleY + transY;

                    subtractX = pointX - x;
                    subtractY = pointY - y;

                    distance = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2));

                    if (distance < lineD2MidBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 2;
                        showDash = 2;
                        this.mMotionDownX = x;
                        this.mMotionDownY = y;
                        this.mScrollX = lineD2Mid.X;
                        this.mScrollY = lineD2Mid.Y;
                    }

                    // distance now holds the pointer's distance to the D2 midpoint. An endpoint of
                    // either line is therefore taken only if it is within its icon radius and no
                    // farther than that midpoint, and the first matching endpoint ends the loop.
                    foreach (var ball in plusIconsD1)
                    {
                        pointX = ball.GetX() * scaleX + transX;
                        pointY = ball.GetY() * scaleY + transY;

                        subtractX = pointX - x;
                        subtractY = pointY - y;

                        var distance2 = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2));

                        // If a delete is armed on this endpoint, a touch inside its radius
                        // confirms it by setting doDelete and swapping the delete image; a touch
                        // anywhere else disarms it.
                        if (canDelete && ball.GetID() == deleteBallID && deleteLineID == 1)
                        {
                            if (distance2 < ball.GetWidthOfBall())
                            {
                                deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                this.doDelete = true;
                                this.canDelete = false;
                            }
                            else
                            {
                                this.canDelete = false;
                            }
                        }

                        if (distance2 < ball.GetWidthOfBall() && distance2 <= distance)
                        {
                            balID = ball.GetID();
                            touchMode = TouchMode.DRAG;
                            this.mMotionDownX = x;
                            this.mMotionDownY = y;
                            this.mScrollX = ball.GetX();
                            this.mScrollY = ball.GetY();
                            showDash = 1;
                            lineID = 1;
                            break;
                        }
                    }

                    // D2 endpoints are tested after D1's, so a hit here overwrites a D1 endpoint
                    // or midpoint selection.
                    foreach (var ball in plusIconsD2)
                    {
                        pointX = ball.GetX() * scaleX + transX;
                        pointY = ball.GetY() * scaleY + transY;

                        subtractX = pointX - x;
                        subtractY = pointY - y;

                        var distance2 = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2));

                        if (canDelete && ball.GetID() == deleteBallID && deleteLineID == 2)
                        {
                            if (distance2 < ball.GetWidthOfBall())
                            {
                                deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                this.doDelete = true;
                                this.canDelete = false;
                            }
                            else
                            {
                                this.canDelete = false;
                            }
                        }

                        if (distance2 < ball.GetWidthOfBall() && distance2 <= distance)
                        {
                            balID = ball.GetID();
                            touchMode = TouchMode.DRAG;
                            this.mMotionDownX = x;
                            this.mMotionDownY = y;
                            this.mScrollX = ball.GetX();
                            this.mScrollY = ball.GetY();
                            showDash = 2;
                            lineID = 2;
                            break;
                        }
                    }
                    // Any Down disarms a pending delete, whether or not it confirmed it.
                    this.canDelete = false;

                    break;

                // Move events act only after a Down selected something.
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        if (lineID == 1)
                        {
                            float dX, dY;

                            // Target midpoint = midpoint at Down plus pointer travel divided by
                            // scale. Subtracting the current midpoint gives this event's step, so
                            // the line follows the pointer's total travel instead of summing
                            // per-event steps.
                            dX = mScrollX + (x - this.mMotionDownX) / scaleX;
                            dY = mScrollY + (y - this.mMotionDownY) / scaleY;

                            float moveX = dX - lineD1Mid.X;
                            float moveY = dY - lineD1Mid.Y;

                            // The step is shrunk so that neither endpoint leaves the visible
                            // canvas, whose image-space bounds run from (0 - trans) / scale to
                            // (canvasWidth - trans) / scale. With scale 2, no translation and an
                            // 800-wide canvas, X stays within 0 to 400.
                            for (int j = 0; j < plusIconsD1.Count; j++)
                            {
                                if (plusIconsD1[j].GetX() + moveX < (0 - transX) / scaleX)
                                {
                                    moveX = (0 - transX) / scaleX - plusIconsD1[j].GetX();
                                }
                                else if (plusIconsD1[j].GetX() + moveX > (this.canvasWidth - transX) / scaleX)
                                {
                                    moveX = (this.canvasWidth - transX) / scaleX - plusIconsD1[j].GetX();
                                }

                                if (plusIconsD1[j].GetY() + moveY < (0 - transY) / scaleY)
                                {
                                    moveY = (0 - transY) / scaleY - plusIconsD1[j].GetY();
                                }
                                else if (plusIconsD1[j].GetY() + moveY > (this.canvasHeight - transY) / scaleY)
                                {
                                    moveY = (this.canvasHeight - transY) / scaleY - plusIconsD1[j].GetY();
                                }
                            }

                            // Both endpoints move by the same truncated step, which keeps the
                            // line's length and angle. The line fields and midpoint are then
                            // copied back from the icons.
                            foreach (var ball in plusIconsD1)
                            {
                                ball.SetX(ball.GetX() + (int)moveX);
                                ball.SetY(ball.GetY() + (int)moveY);
                            }

                            lineD1Start.X = plusIconsD1[0].GetX();
                            lineD1Start.Y = plusIconsD1[0].GetY();
                            lineD1End.X = plusIconsD1[1].GetX();
                            lineD1End.Y = plusIconsD1[1].GetY();

                            lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
                            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;
                        }
                        else if (lineID == 2)
                        {
                            // Same steps as the D1 branch, applied to D2.
                            float dX, dY;

                            dX = mScrollX + (x - this.mMotionDownX) / scaleX;
                            dY = mScrollY + (y - this.mMotionDownY) / scaleY;

                            float moveX = dX - lineD2Mid.X;
                            float moveY = dY - lineD2Mid.Y;

                            for (int j = 0; j < plusIconsD2.Count; j++)
                            {
                                if (plusIconsD2[j].GetX() + moveX < (0 - transX) / scaleX)
                                {
                                    moveX = (0 - transX) / scaleX - plusIconsD2[j].GetX();
                                }
                                else if (plusIconsD2[j].GetX() + moveX > (this.canvasWidth - transX) / scaleX)
                                {
                                    moveX = (this.canvasWidth - transX) / scaleX - plusIconsD2[j].GetX();
                                }

                                if (plusIconsD2[j].GetY() + moveY < (0 - transY) / scaleY)
                                {
                                    moveY = (0 - transY) / scaleY - plusIconsD2[j].GetY();
                                }
                                else if (plusIconsD2[j].GetY() + moveY > (this.canvasHeight - transY) / scaleY)
                                {
                                    moveY = (this.canvasHeight - transY) / scaleY - plusIconsD2[j].GetY();
                                }
                            }

                            foreach (var ball in plusIconsD2)
                            {
                                ball.SetX(ball.GetX() + (int)moveX);
                                ball.SetY(ball.GetY() + (int)moveY);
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
                        // The dragged endpoint goes to its Down position plus pointer travel,
                        // minus the offset on both axes. At scale 1, a drag of 30 pixels right
                        // with offset 10 puts it 20 units right of where it started.
                        float dX, dY;

                        dX = mScrollX + (x - this.mMotionDownX) / scaleX;
                        dY = mScrollY + (y - this.mMotionDownY) / scaleY;
                        dX -= mOffsetX;
                        dY -= mOffsetY;

                        // Unlike the whole-line move, this clamps the single point to the canvas
                        // edges in screen space.
                        if (dX * scaleX + transX < 0)
                        {
                            dX = (0 - transX) / scaleX;
                        } else if(dX * scaleX + transX > canvasWidth)
                        {
                            dX = (canvasWidth - transX) / scaleX;
                        }

                        if (dY * scaleY + transY < 0)
                        {
                            dY = (0 - transY) / scaleY;
                        }
                        else if (dY * scaleY + transY > canvasHeight)
                        {
                            dY = (canvasHeight - transY) / scaleY;
                        }

                        // balID serves as the list index and decides whether the line's start (0)
                        // or end (1) is updated; the midpoint is recomputed afterwards.
                        if (lineID == 1)
                        {
                            plusIconsD1[balID].SetX((int)dX);
                            plusIconsD1[balID].SetY((int)dY);

                            System.Console.WriteLine("lineID: " + lineID + " / balID: " + balID);
                            System.Console.WriteLine("balIDDD " + plusIconsD1[balID].GetID());

                            if (balID == 0)
                            {
                                lineD1Start.X = plusIconsD1[balID].GetX();
                                lineD1Start.Y = plusIconsD1[balID].GetY();
                            } else
                            {
                                lineD1End.X = plusIconsD1[balID].GetX();
                                lineD1End.Y = plusIconsD1[balID].GetY();
                            }

                            lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
                            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;
                        }
                        else if (lineID == 2)
                        {
                            plusIconsD2[balID].SetX((int)dX);
                            plusIconsD2[balID].SetY((int)dY);

                            System.Console.WriteLine("lineID: " + lineID + " / balID: " + balID);
                            System.Console.WriteLine("balIDDD " + plusIconsD2[balID].GetID());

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
                // Up ends any gesture and removes the dashed highlight; points stay where the last
                // Move left them.
                case AppConstant.MotionEvent.Up:
                    showDash = 0;
                    touchMode = TouchMode.NONE;
                    break;
            }


            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Arms deletion for a line whose midpoint is within an icon radius of the press and nearer
        /// than the other midpoint; a tie in distance arms neither. The armed endpoint is the one
        /// with the smaller Y, or the end point when both Y values are equal. It returns true even
        /// when nothing is armed.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float transXScaled = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float transYScaled = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            float pointX = e.X;
            float pointY = e.Y;

            float d1_mid_pX = lineD1Mid.X * scaleX + transXScaled;
            float d1_mid_pY = lineD1Mid.Y * scaleY + transYScaled;

            float d2_mid_pX = lineD2Mid.X * scaleX + transXScaled;
            float d2_mid_pY = lineD2Mid.Y * scaleY + transYScaled;

            float subtractX = d1_mid_pX - pointX;
            float subtractY = d1_mid_pY - pointY;

            float subtractXD2 = d2_mid_pX - pointX;
            float subtractYD2 = d2_mid_pY - pointY;

            var distance = Math.Sqrt(Math.Pow(subtractX, 2) + Math.Pow(subtractY, 2));

            var distanceD2 = Math.Sqrt(Math.Pow(subtractXD2, 2) + Math.Pow(subtractYD2, 2));

            if (distance < plusIconsD1[0].GetWidthOfBall() && distance < distanceD2)
            {
                // A fresh delete icon is created on each arm; OnDraw then positions it over the
                // endpoint.
                pointDelete = new Point();
                
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);

                this.canDelete = true;
                this.deleteLineID = 1;


                if (lineD1Start.Y < lineD1End.Y)
                {
                    this.deleteBallID = 0;
                }
                else
                {
                    this.deleteBallID = 1;
                }

            } else if(distanceD2 < plusIconsD2[0].GetWidthOfBall() && distanceD2 < distance)
            {
                pointDelete = new Point();

                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);

                this.canDelete = true;
                this.deleteLineID = 2;


                if (lineD2Start.Y < lineD2End.Y)
                {
                    this.deleteBallID = 0;
                }
                else
                {
                    this.deleteBallID = 1;
                }
            }

            return true;
        }

        /// <summary>
        /// Switches the endpoint icons to their coloured images.
        /// </summary>
        public void SetCCAStenosisColor()
        {
            SetPlusIconsRes();
        }

        /// <summary>
        /// True once a touch after a long press has confirmed a delete; the start methods reset it.
        /// </summary>
        public bool GetDoDelete()
        {
            return this.doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
        }

        public void SetTextDistanceY(float textDistanceY)
        {
            this.textDistanceY = textDistanceY;
        }

        public void SetDistanceTextNum(string distanceTextNum)
        {
            this.distanceTextNum = distanceTextNum;
        }

        public void SetDistanceTextIdx(string distanceTextNum)
        {
            this.distanceTextIdx = distanceTextNum;
        }

        /// <summary>
        /// Reports only the D1 length, as of the last OnDraw, with three decimals and a decimal
        /// point.
        /// </summary>
        public string GetReportDistance()
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3}", this.distance);
        }

        /// <summary>
        /// Returns D1's start in image coordinates; the getters here expose only D1.
        /// </summary>
        public Point GetDistancelineD1Start()
        {
            return this.lineD1Start;
        }

        public Point GetDistancelineD1End()
        {
            return this.lineD1End;
        }

        public Color GetDistanceColor()
        {
            return this.color;
        }

        /// <summary>
        /// Multiplies by DPI/96, adds 0.5 and truncates: 10 at 144 DPI gives 15.5, so 15, and at 96
        /// DPI it gives 10.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            var scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// Reads the horizontal DPI of the desktop device context; 96 DPI counts as factor 1.
        /// </summary>
        private float GetScreenDensity()
        {
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96f;
            }
        }

        /// <summary>
        /// Replaces the drag offset; the arguments are in device-independent units and are
        /// converted with DipToPx.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            this.mOffsetX = DipToPx(offsetX);
            this.mOffsetY = DipToPx(offsetY);
        }

        /// <summary>
        /// Loads the coloured images from embedded resources: green for D1, magenta for D2.
        /// </summary>
        private void SetPlusIconsRes()
        {
            for (int i = 0; i < plusIconsD1.Count; i++)
            {
                plusIconsD1[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
            }

            for (int i = 0; i < plusIconsD2.Count; i++)
            {
                plusIconsD2[i].SetBitmap("Ultrasound.Resources.ic_add_raster_magenta.png");
            }
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Exports both lines as Diam entries with image-coordinate endpoints, lengths and pen
        /// colours, plus the reduction as a fraction with a percent unit. All values come from the
        /// last OnDraw, so they are zero if nothing has been drawn yet.
        /// </summary>
        public override Newtonsoft.Json.Linq.JObject toExportJson()
        {
            var vesselsPath = new List<Newtonsoft.Json.Linq.JObject>();
            
            vesselsPath.Add(JsonData.getDistance("Diam", lineD1Start.X, lineD1Start.Y, lineD1End.X, lineD1End.Y, (float)this.distance, paint.Color));
            vesselsPath.Add(JsonData.getDistance("Diam", lineD2Start.X, lineD2Start.Y, lineD2End.X, lineD2End.Y, (float)this.distance2, paint2.Color));
            

            return JsonData.getCCAStenosis("CCAStenosis", vesselsPath, (float)this.diamReduc, "%");
        }

        /// <summary>
        /// Updates the bounds that the Move clamps use.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// Endpoint icon holding an embedded bitmap, a position in image coordinates, and an ID of
        /// 0 or 1.
        /// </summary>
        private class PlusIcons
        {
            public Bitmap bitmap;
            public Point point;

            /// <summary>
            /// Shared counter that hands out IDs 0, 1, 0, 1 across all icons ever created and
            /// resets once it passes 1. IDs match list indexes because Init creates the icons in
            /// pairs.
            /// </summary>
            public static int count;
            public int id;

            /// <summary>
            /// Logs every embedded resource name, then loads the named one; the name must match an
            /// embedded resource of this assembly.
            /// </summary>
            public PlusIcons(string resourceName, Point point)
            {
                if (count > 1)
                {
                    count = 0;
                }

                id = count++;

                Assembly assembly = Assembly.GetExecutingAssembly();

                string[] resources = assembly.GetManifestResourceNames();

                foreach (var re in resources)
                {
                    System.Console.WriteLine("assembly.GetManifestResourceNames():" + re);
                }

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }

                this.point = point;

                System.Console.WriteLine("PlusIcons this.point x" + this.point.X + ",this.point y" + this.point.Y);
                System.Console.WriteLine("PlusIcons point x" + point.X + ",point y" + point.Y);
            }

            /// <summary>
            /// The hit radius is the shared iconSize, not the bitmap width, so every endpoint uses
            /// the same radius.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            public int GetHeightOfBall()
            {
                return this.bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            /// <summary>
            /// Swaps the image in place; the position and ID stay unchanged.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
            }

            public int GetX()
            {
                return this.point.X;
            }

            public void SetX(int x)
            {
                this.point.X = x;
            }

            public int GetY()
            {
                return this.point.Y;
            }

            public void SetY(int y)
            {
                this.point.Y = y;
            }

            public int GetID()
            {
                return this.id;
            }
        }

        /// <summary>
        /// Delete marker drawn over the armed endpoint; its image switches when the delete is
        /// confirmed.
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
                    this.bitmap = new Bitmap(stream);
                }

                this.point = point;
            }

            /// <summary>
            /// Returns the bitmap's pixel width, which OnDraw uses to centre the marker.
            /// </summary>
            public int GetWidthOfBall()
            {
                return this.bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
            }

            public int GetX()
            {
                return this.point.X;
            }

            public void SetX(int x)
            {
                this.point.X = x;
            }

            public int GetY()
            {
                return this.point.Y;
            }

            public void SetY(int y)
            {
                this.point.Y = y;
            }
        }

    }
}
