/*
 * Turns a two-handle line drawn over a zoomable image into a livestock fetal measurement. It shows
 * the length in centimetres, an estimated gestational age in weeks and days, and an expected
 * delivery date. init picks the species chart and builds the pens, fonts and handle icons. One of
 * the start methods then places the endpoints, in image coordinates. After that, OnTouchEvent and
 * OnLongPress move, drag or mark the handles for deletion, and OnDraw maps everything back to the
 * screen through the same matrix values and recomputes distance and age. All of these methods
 * share the endpoint fields, the handle list and the touch mode, so init must run before any of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;

using Ultrasound.CustomView;
using Ultrasound.Constant;
using Ultrasound.Model;
using static Ultrasound.Listener;
using Ultrasound.Properties;
using DALVOVIK.Utility;
using Ultrasound.Tools;

namespace Ultrasound.Sources.CustomView
{
    public class OBLivestockView : MeasurementManagerView
    {
        /// <summary>
        /// Exactly two handles, added in init: index 0 is the start and index 1 is the end. balID
        /// and deleteBallID index into this list directly, so each handle's ID must equal its
        /// position.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();

        /// <summary>
        /// Endpoints in image (unscaled) coordinates. Because Point is a struct, the handles hold
        /// their own copies, so these fields are copied back from the handles after every move.
        /// </summary>
        private Point lineStart, lineEnd;

        private Pen endPoints;

        private int spaceWidth = 60;
        /// <summary>
        /// canDelete means a long press has armed the delete icon. doDelete means the user then
        /// tapped the armed handle, and the caller reads this through GetDoDelete.
        /// </summary>
        private bool canDelete, doDelete;
        /// <summary>
        /// Vertical gap between the distance text line and the fetal age line below it, scaled for
        /// screen resolution.
        /// </summary>
        private float perimeterY;
        /// <summary>
        /// Index of the handle being dragged, or -1 when no handle was hit on the last press.
        /// </summary>
        private int balID;
        private Pen paint;
        private Pen paintFlow;
        /// <summary>
        /// Reported through getMeasureValueCnt; this measurement exposes two values.
        /// </summary>
        private int measureValueCnt = 2;
        private string distanceValue = "";
        private Font mTextPaint1;
        private SolidBrush mTextPaint1Brush;
        private string OBTypeName = "";

        private Font labelPaint;
        private SolidBrush labelPaintBrush;

        private Graphics canvas;

        /// <summary>
        /// Screen position of the press (mMotionDown) and the image position of the grabbed point
        /// at that moment (mScroll). Moves are computed as offsets from these, not from the
        /// previous move event.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        private float mScrollX, mScrollY;
        private AddIconOnEnd lineMidBall;
        private Point lineMid;

        private Point pointDelete;
        private DeleteIcons deleteBall;
        private TouchMode touchMode;

        private System.Runtime.Remoting.Contexts.Context _context;

        public float textDistanceX;
        private int color1;
        private double radCircle;

        private int deleteBallID;

        private string distanceTextNum, distanceTextIdx;

        private int canvasWidth;
        private int canvasHeight;

        /// <summary>
        /// Age in days is computed linearly as mGAMultiplier * distanceCm + mGABase; initChart sets
        /// both per OBType.
        /// </summary>
        private double mGAMultiplier = 1;

        private System.Drawing.Drawing2D.GraphicsPath mPath;

        private int mOffsetY;
        private int mOffsetX;

        /// <summary>
        /// The age line is always drawn, because nothing in this class sets this flag to false.
        /// </summary>
        private bool displayGA = true;

        private double distance;
        /// <summary>
        /// "---" marks that no age has been computed yet; getAge checks for this exact string.
        /// </summary>
        private string ageValue = "---";
        private string eddValue = "---";

        private int pregnancyDays = 280;
        private double age;
        private double mGABase;

        private static float iconSize = 0f;

        /// <summary>
        /// Set whenever the line is placed or released, and cleared by OnDraw after one age
        /// calculation. This way the age is recomputed once per gesture rather than on every paint.
        /// </summary>
        private bool calAge;

        private int OBType;

        /// <summary>
        /// Order matters here: the pens and fonts must exist before OnDraw, and the two handles
        /// must be added before either start method writes to plusIcons[0] and plusIcons[1].
        /// </summary>
        public void init(int OBType)
        {
            this.OBType = OBType;
            // Create pen
            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2f);
            // Dashed pen (5 on, 20 off) used for the line only while it is being moved or dragged.
            // paintFlow uses a shorter gap and is not drawn anywhere in this class.
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new float[] { 5f, 20f };
            paint.DashOffset = 10f;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            paintFlow = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2f);
            paintFlow.DashStyle = DashStyle.Custom;
            paintFlow.DashPattern = new float[] { 5f, 10f };
            paintFlow.DashOffset = 10f;
            paintFlow.LineJoin = LineJoin.Round;
            paintFlow.StartCap = LineCap.Round;
            paintFlow.EndCap = LineCap.Round;

            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            mTextPaint1 = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            // The font is built twice: the first time only supplies a family, and the second
            // resizes it to 20 scaled by resolution and divided by DPI factor.
            mTextPaint1 = new Font(mTextPaint1.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), mTextPaint1.Style);
            mTextPaint1Brush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            labelPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            labelPaint = new Font(labelPaint.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), labelPaint.Style);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            mPath = new System.Drawing.Drawing2D.GraphicsPath();

            endPoints = new Pen(Color.White);
            lineStart = new Point();
            lineEnd = new Point();

            // Each handle is given a copy of the still-zero endpoint, and the start methods later
            // set the real positions on both the handles and the endpoints.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineStart));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineEnd));

            lineMid = new Point();
            lineMidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineMid, 0);

            // Default finger offset of 10 dp for handle dragging, converted to pixels using the
            // desktop DPI.
            mOffsetX = DipToPx(10);
            mOffsetY = DipToPx(10);

            // Without a matching OBType (80 to 87), the chart keeps multiplier 1, base 0, 280 days
            // and an empty type name.
            initChart(OBType);
        }

        public void startOBLivestock(int canvasWidth, int canvasHeight, float[] values)
        {
            float mTransX = values[Utils.Matrix.MTRANS_X];
            float mScaleX = values[Utils.Matrix.MSCALE_X];
            float mTransY = values[Utils.Matrix.MTRANS_Y];
            float mScaleY = values[Utils.Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int spaceWdth = 100;
            int cw = canvasWidth / 2;
            int ch = canvasHeight / 3;

            lineStart.X = (int)((cw - mTransX) / mScaleX);
            lineStart.Y = (int)((ch - mTransY) / mScaleY);
            lineEnd.X = (int)(((cw + spaceWdth) - mTransX) / mScaleX);
            lineEnd.Y = (int)((ch - mTransY) / mScaleY);

            lineMid.X = (lineStart.X + lineEnd.X) / 2;
            lineMid.Y = (lineStart.Y + lineEnd.Y) / 2;

            plusIcons[0].SetX(lineStart.X);
            plusIcons[0].SetY(lineStart.Y);
            plusIcons[1].SetX(lineEnd.X);
            plusIcons[1].SetY(lineEnd.Y);

            // Handle size in image units comes from integer division of the canvas height by 40,
            // then divided by the resolution factor. For example, a 600-pixel-tall canvas gives 15
            // before that division. The field is static, so every instance shares the latest
            // value.
            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            doDelete = false;
            calAge = true;
        }

        /// <summary>
        /// Restores a saved line whose endpoints are already in image coordinates, so no matrix
        /// inversion is needed. It resets the same state as startOBLivestock.
        /// </summary>
        public void startImportOBLivestock(int canvasWidth, int canvasHeight, int lineStartX, int lineStartY, int lineEndX, int lineEndY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            lineStart.X = lineStartX;
            lineStart.Y = lineStartY;
            lineEnd.X = lineEndX;
            lineEnd.Y = lineEndY;

            lineMid.X = (lineStart.X + lineEnd.X) / 2;
            lineMid.Y = (lineStart.Y + lineEnd.Y) / 2;

            plusIcons[0].SetX(lineStart.X);
            plusIcons[0].SetY(lineStart.Y);
            plusIcons[1].SetX(lineEnd.X);
            plusIcons[1].SetY(lineEnd.Y);

            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            doDelete = false;
            calAge = true;
        }

        /// <summary>
        /// Maps the endpoints to the screen, measures the on-screen length, and scales it by
        /// cmPerPx. Example: screen endpoints (400,200) and (430,240) are 50 pixels apart, and with
        /// cmPerPx 0.02 the text reads "1.0cm". The result is also stored in distance for export
        /// and for the age calculation.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {

            Graphics canvas = e.Graphics;

            float mTransX = values[Utils.Matrix.MTRANS_X];
            float mScaleX = values[Utils.Matrix.MSCALE_X];
            float mTransY = values[Utils.Matrix.MTRANS_Y];
            float mScaleY = values[Utils.Matrix.MSCALE_Y];

            float lsX = lineStart.X * mScaleX + mTransX;
            float lsY = lineStart.Y * mScaleY + mTransY;
            float leX = lineEnd.X * mScaleX + mTransX;
            float leY = lineEnd.Y * mScaleY + mTransY;

            double length = leX - lsX;
            double height = leY - lsY;

            distance = Math.Sqrt(Math.Pow(length, 2) + Math.Pow(height, 2)) * cmPerPx;
            // The invariant culture keeps a dot as the decimal separator whatever the system
            // locale is.
            distanceValue = distance.ToString("0.0", CultureInfo.InvariantCulture);

            canvas.DrawString(OBTypeName + " " + distanceValue + "cm", mTextPaint1, mTextPaint1Brush, 70f, textDistanceY);

            // The dashed line is shown only during a gesture. When idle, only the handles and
            // labels mark the measurement.
            if (touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(lsX, lsY, leX, leY);
                canvas.DrawPath(paint, mPath);
            }

            foreach (PlusIcons ball in plusIcons)
            {
                float px = ball.GetX() * mScaleX + mTransX;
                float py = ball.GetY() * mScaleY + mTransY;
                // Icons are centred on their point and grow with zoom, because iconSize is in
                // image units.
                px -= ((iconSize * mScaleX) / 2);
                py -= ((iconSize * mScaleY) / 2);
                canvas.DrawImage(ball.GetBitmap(), px, py, iconSize * mScaleX, iconSize * mScaleY);
            }

            if (displayGA)
            {
                // While a handle is being dragged, the age is shown as "---". The age is
                // recomputed only after release, once calAge has been set again.
                if (touchMode == TouchMode.DRAG)
                {
                    canvas.DrawString(Resources.ob_fetal_age + " ---", mTextPaint1, mTextPaint1Brush, 70f, textDistanceY + perimeterY);
                }
                else
                {
                    if (calAge)
                    {
                        calAge = false;
                        ageValue = calculateAge(distance);
                    }

                    canvas.DrawString(Resources.ob_fetal_age + " " + ageValue, mTextPaint1, mTextPaint1Brush, 70f, textDistanceY + perimeterY);
                }
            }

            // The type label is drawn above each endpoint, at twice the handle size above the
            // on-screen point.
            canvas.DrawString(OBTypeName, labelPaint, labelPaintBrush, lsX, lsY - (plusIcons[0].GetWidthOfBall() * 2));
            canvas.DrawString(OBTypeName, labelPaint, labelPaintBrush, leX, leY - (plusIcons[1].GetWidthOfBall() * 2));

            // The delete icon sits 10 image units above the armed handle and is always drawn at
            // 45x45 screen pixels. It is offset by half of its bitmap width, not half of the drawn
            // size.
            if (canDelete)
            {
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float px = pointDelete.X * mScaleX + mTransX;
                float py = pointDelete.Y * mScaleY + mTransY;
                px -= (deleteBall.GetWidthOfBall() / 2);
                py -= (deleteBall.GetWidthOfBall() / 2);
                canvas.DrawImage(deleteBall.GetBitmap(), px, py, 45 * 1f, 45 * 1f);
            }
        }

        /// <summary>
        /// Handles press, move and release for the line. It returns true while a move or drag is
        /// active, so the caller knows the event was consumed.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float mTransX = values[Utils.Matrix.MTRANS_X];
            float mScaleX = values[Utils.Matrix.MSCALE_X];
            float mTransY = values[Utils.Matrix.MTRANS_Y];
            float mScaleY = values[Utils.Matrix.MSCALE_Y];

            int x = e.X;
            int y = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // Each press starts from no mode. Hitting the midpoint selects a whole-line
                    // move, and a handle hit in the loop below overrides it with a drag.
                    touchMode = TouchMode.NONE;
                    balID = -1;

                    float lmidx = lineMid.X * mScaleX + mTransX;
                    float lmidy = lineMid.Y * mScaleY + mTransY;
                    double lmidlength = lmidx - x;
                    double lmidheight = lmidy - y;
                    double lmidradius = Math.Sqrt(Math.Pow(lmidlength, 2) + Math.Pow(lmidheight, 2));
                    if (lmidradius < lineMidBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = lineMid.X;
                        mScrollY = lineMid.Y;
                    }

                    foreach (PlusIcons ball in plusIcons)
                    {
                        float px = ball.GetX() * mScaleX + mTransX;
                        float py = ball.GetY() * mScaleY + mTransY;

                        double length = px - x;
                        double height = py - y;
                        double radius = Math.Sqrt(Math.Pow(length, 2) + Math.Pow(height, 2));

                        // A tap on the handle armed by a long press confirms deletion and swaps in
                        // the pressed delete icon. Any other tap disarms it, and canDelete is
                        // cleared after the loop in both cases.
                        if (canDelete && ball.GetID() == deleteBallID)
                        {
                            if (radius < ball.GetWidthOfBall())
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


                        // A handle wins over the midpoint only if the press is at least as close
                        // to the handle as to the midpoint. This matters on a short line, where
                        // the hit areas overlap. The break keeps the first matching handle.
                        if (radius < ball.GetWidthOfBall() && radius <= lmidradius)
                        {
                            balID = ball.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = ball.GetX();
                            mScrollY = ball.GetY();
                            break;
                        }
                    }
                    canDelete = false;
                    break;
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        // New midpoint = grabbed midpoint + finger travel divided by scale. diff
                        // is how far the line has to shift from where it is now.
                        float scrollx = mScrollX + (x - mMotionDownX) / mScaleX;
                        float scrolly = mScrollY + (y - mMotionDownY) / mScaleY;

                        float diffx = (scrollx - lineMid.X);
                        float diffy = (scrolly - lineMid.Y);

                        // Limits the shift so that neither handle leaves the visible area, which
                        // spans -trans/scale to (canvas - trans)/scale in image units. Example:
                        // trans -200, scale 2 and width 800 give a range of 100 to 500, so a
                        // handle at 480 may shift at most 20 to the right.
                        foreach (PlusIcons ball in plusIcons)
                        {
                            if ((ball.GetX() + diffx) < (-1 * mTransX) / mScaleX)
                            {
                                diffx = (-1 * mTransX) / mScaleX - ball.GetX();
                            }
                            else if ((ball.GetX() + diffx) > (canvasWidth - mTransX) / mScaleX)
                            {
                                diffx = (canvasWidth - mTransX) / mScaleX - ball.GetX();
                            }
                            if ((ball.GetY() + diffy) < (-1 * mTransY) / mScaleY)
                            {
                                diffy = (-1 * mTransY) / mScaleY - ball.GetY();
                            }
                            else if ((ball.GetY() + diffy) > (canvasHeight - mTransY) / mScaleY)
                            {
                                diffy = (canvasHeight - mTransY) / mScaleY - ball.GetY();
                            }
                        }

                        // Both handles get the same truncated shift, which keeps the line's length
                        // and angle unchanged.
                        foreach (PlusIcons ball in plusIcons)
                        {
                            ball.SetX(ball.GetX() + (int)diffx);
                            ball.SetY(ball.GetY() + (int)diffy);
                        }

                        lineStart.X = plusIcons[0].GetX();
                        lineStart.Y = plusIcons[0].GetY();
                        lineEnd.X = plusIcons[1].GetX();
                        lineEnd.Y = plusIcons[1].GetY();
                        lineMid.X = (lineStart.X + lineEnd.X) / 2;
                        lineMid.Y = (lineStart.Y + lineEnd.Y) / 2;
                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // The dragged handle follows the finger minus the pixel offset, subtracted
                        // in image units, so the handle sits up and left of the touch point and
                        // stays visible.
                        float scrollx = mScrollX + (x - mMotionDownX) / mScaleX - mOffsetX;
                        float scrolly = mScrollY + (y - mMotionDownY) / mScaleY - mOffsetY;

                        // The check is made in screen space, then clamped back into image units,
                        // so a dragged handle never leaves the canvas.
                        if (scrollx * mScaleX + mTransX < 0f)
                        {
                            scrollx = -1 * mTransX / mScaleX;
                        }
                        else if (scrollx * mScaleX + mTransX > canvasWidth)
                        {
                            scrollx = (canvasWidth - mTransX) / mScaleX;
                        }
                        if (scrolly * mScaleY + mTransY < 0f)
                        {
                            scrolly = -1 * mTransY / mScaleY;
                        }
                        else if (scrolly * mScaleY + mTransY > canvasHeight)
                        {
                            scrolly = (canvasHeight - mTransY) / mScaleY;
                        }

                        plusIcons[balID].SetX((int)scrollx);
                        plusIcons[balID].SetY((int)scrolly);

                        
                        Console.WriteLine("balID " + balID.ToString());
                        Console.WriteLine("balIDDD " + plusIcons[balID].GetID().ToString());
                        // balID also picks which endpoint to sync, so handle 0 must be the start
                        // and handle 1 the end.
                        if (balID == 0)
                        {
                            lineStart.X = plusIcons[balID].GetX();
                            lineStart.Y = plusIcons[balID].GetY();
                        }
                        else
                        {
                            lineEnd.X = plusIcons[balID].GetX();
                            lineEnd.Y = plusIcons[balID].GetY();
                        }

                        lineMid.X = (lineStart.X + lineEnd.X) / 2;
                        lineMid.Y = (lineStart.Y + lineEnd.Y) / 2;
                    }
                    break;
                case AppConstant.MotionEvent.Up:
                    // Release ends the gesture and asks the next OnDraw for a single fresh age
                    // calculation.
                    touchMode = TouchMode.NONE;
                    calAge = true;
                    break;
                default:
                    break;
            }
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// A long press near the line midpoint, within one handle width, arms deletion on whichever
        /// handle has the smaller Y, which is the upper one at a positive scale. A new delete icon
        /// is built each time. It always returns true, even when nothing is armed.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mTransX = matrixValues[Utils.Matrix.MTRANS_X];
            float mScaleX = matrixValues[Utils.Matrix.MSCALE_X];
            float mTransY = matrixValues[Utils.Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Utils.Matrix.MSCALE_Y];

            float x = e.X;
            float y = e.Y;

            float midx = lineMid.X * mScaleX + mTransX;
            float midy = lineMid.Y * mScaleY + mTransY;
            float length = midx - x;
            float height = midy - y;
            double radius = Math.Sqrt(Math.Pow(length, 2) + Math.Pow(height, 2));

            if (radius < plusIcons[0].GetWidthOfBall())
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                if (lineStart.Y < lineEnd.Y)
                {
                    deleteBallID = 0;
                }
                else
                {
                    deleteBallID = 1;
                }
            }

            return true;
        }

        /// <summary>
        /// Recolours only the dashed line pen and the distance and age text. The label brush keeps
        /// its original colour, and the exported colour is read from this pen.
        /// </summary>
        public void setMeasureColor(System.Drawing.Color color)
        {
            paint.Color = color;
            mTextPaint1Brush.Color = color;
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Maps OBType to an export title. For a type outside 80 to 87 the title is left empty. It
        /// exports the image-coordinate endpoints, the last distance drawn and the current age
        /// text.
        /// </summary>
        public override JObject toExportJson()
        {
            string title = "";
            switch (OBType)
            {
                case 80:
                    title = "Distance_OB_BOVINE_BPD";
                    break;
                case 81:
                    title = "Distance_OB_BOVINE_CRL";
                    break;
                case 82:
                    title = "Distance_OB_OVINE_BPD";
                    break;
                case 83:
                    title = "Distance_OB_OVINE_CRL";
                    break;
                case 84:
                    title = "Distance_OB_PORCINE_BPD";
                    break;
                case 85:
                    title = "Distance_OB_PORCINE_CRL";
                    break;
                case 86:
                    title = "Distance_OB_EQUINE_CD";
                    break;
                case 87:
                    title = "Distance_OB_EQUINE_EOD";
                    break;
            }

            return JsonData.getDistanceWithOBGA(title, lineStart.X, lineStart.Y, lineEnd.X, lineEnd.Y, (float)distance, paint.Color, "cm", getFetalAge());
        }
        public float GetDistance()
        {
            return (float)distance;
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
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
            return distanceValue.ToString(CultureInfo.InvariantCulture);
        }

        public string getFetalAge()
        {
            return ageValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the unrounded age in days with a leading space, or "---" until a first age has
        /// been calculated.
        /// </summary>
        public string getAge()
        {
            if (ageValue == "---")
            {
                return "---";
            }
            return " " + age.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empty until a first age calculation fills it in with an MM/dd/yyyy date.
        /// </summary>
        public string getEDDAge()
        {
            return eddValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One endpoint handle: a bitmap from the assembly's embedded resources plus its own
        /// image-coordinate point.
        /// </summary>
        class PlusIcons
        {
            public static int count;
            public Bitmap bitmap;
            public Point point;
            public int id;
            public PlusIcons(string resourceName, Point point)
            {
                // The shared counter hands out IDs 0, 1, 0, 1, and so on. A third construction
                // finds count at 2 and starts again from 0, so each pair built by init gets IDs
                // matching its list positions.
                if (count > 1)
                {
                    count = 0;
                }
                id = count++;
                System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string[] names = _assembly.GetManifestResourceNames();
                foreach (string t in names)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + t);
                }
                // The bitmap is built while the resource stream is still open. A resource name
                // that does not exist gives no stream, and the Bitmap constructor then fails.
                using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
                { 
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Hit radius and drawn size both come from the shared iconSize rather than from the
            /// bitmap's pixel width.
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
                System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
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
                point.X = (int)x;
            }
            public int GetY()
            {
                return point.Y;
            }
            public void SetY(int y)
            {
                point.Y = (int)y;
            }
            public int GetID()
            {
                return id;
            }
        }

        /// <summary>
        /// The delete marker shown above an armed handle. Its bitmap switches to a second image
        /// once deletion is confirmed.
        /// </summary>
        class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            /// <summary>
            /// Unlike a handle, its hit and centring width is the bitmap's own pixel width.
            /// </summary>
            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            public void SetDeleteBitmap(string resourceName)
            {
                System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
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
                point.X = (int)x;
            }
            public int GetY()
            {
                return point.Y;
            }
            public void SetY(int y)
            {
                point.Y = (int)y;
            }
        }

        private enum TouchMode
        {
            NONE, MOVE, DRAG
        }

        /// <summary>
        /// Sets the linear age chart, the gestation length in days and the label for each supported
        /// type. The same label resource is shared by the matching measurement of different
        /// species.
        /// </summary>
        private void initChart(int OBType)
        {
            switch (OBType)
            {
                case 80:
                    mGAMultiplier = 16;
                    mGABase = 24.1;
                    pregnancyDays = 280;
                    OBTypeName = Resources.ob_bpd;
                    break;
                case 81:
                    mGAMultiplier = 2.4;
                    mGABase = 26;
                    pregnancyDays = 280;
                    OBTypeName = Resources.ob_crl;
                    break;
                case 82:
                    mGAMultiplier = 22;
                    mGABase = 14.5;
                    pregnancyDays = 150;
                    OBTypeName = Resources.ob_bpd;
                    break;
                case 83:
                    mGAMultiplier = 1.7;
                    mGABase = 18.5;
                    pregnancyDays = 150;
                    OBTypeName = Resources.ob_crl;
                    break;
                case 84:
                    mGAMultiplier = 21;
                    mGABase = 15.3;
                    pregnancyDays = 114;
                    OBTypeName = Resources.ob_bpd;
                    break;
                case 85:
                    mGAMultiplier = 1.8;
                    mGABase = 17;
                    pregnancyDays = 114;
                    OBTypeName = Resources.ob_crl;
                    break;
                case 86:
                    mGAMultiplier = 17;
                    mGABase = 25;
                    pregnancyDays = 340;
                    OBTypeName = Resources.ob_cd;
                    break;
                case 87:
                    mGAMultiplier = 30;
                    mGABase = 45.3;
                    pregnancyDays = 340;
                    OBTypeName = Resources.ob_eod;
                    break;
            }
        }

        /// <summary>
        /// Example for type 80 at 2.0 cm: age = 16 * 2.0 + 24.1 = 56.1, which rounds to 56 days,
        /// giving "8W 0D". Because the EDD uses the rounded days, it is 280 - 56 = 224 days from
        /// today.
        /// </summary>
        private string calculateAge(double distance)
        {
            age = mGAMultiplier * distance + mGABase;
            int iage = (int)Math.Round(age);
            int weeks = iage / 7;
            int days = iage % 7;
            eddValue = calculateEDD(iage);

            return String.Format("{0}W {1}D", weeks, days);
        }

        /// <summary>
        /// Counts forward from the current clock. If the estimated age is already past
        /// pregnancyDays, finalDays is negative and the date lands in the past.
        /// </summary>
        private string calculateEDD(int GADays)
        {
            int finalDays = pregnancyDays - GADays;
            DateTime eddDate = DateTime.Now.AddDays(finalDays);

            return eddDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adding 0.5 before truncation rounds positive values to the nearest pixel. For example,
        /// 10 dp at 120 DPI is 10 * 1.25 + 0.5 = 13.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)((dpValue * scale) + 0.5f);
        }

        private float GetScreenDensity()
        {
            // Density is read from a desktop Graphics as DPI over the 96 DPI baseline, and the
            // Graphics is disposed straight away.
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                return graphics.DpiX / 96f;
        }

        /// <summary>
        /// Takes the drag offsets in dp and stores them in pixels, replacing the 10 dp defaults set
        /// in init.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            mOffsetX = DipToPx((float)offsetX);
            mOffsetY = DipToPx((float)offsetY);
        }
    }
}
