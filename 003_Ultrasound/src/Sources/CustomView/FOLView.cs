/*
 * Lets the user place two straight calipers, D1 and D2, over a zoomable image, and reports their
 * lengths, their mean and a volume computed from them. Endpoints are kept in image coordinates,
 * and each call receives the current view matrix values. Every draw and hit test maps a point to
 * the screen with x*scale+trans and maps it back with (x-trans)/scale. Init must run once to build
 * pens, fonts and endpoint icons, and then StartMeasure or StartImportMeasure places the lines.
 * OnTouchEvent and OnLongPress change shared state (touchMode, lineID, showDash, canDelete) that
 * OnDraw renders, and OnDraw also recomputes the distances that the getters and toExportJson
 * return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using Ultrasound.Properties;
using Ultrasound.Constant;
using System.Windows.Forms;
using Ultrasound.Sources.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Newtonsoft.Json.Linq;
using System.Globalization;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.Sources.CustomView
{
    /// <summary>
    /// Each line is kept twice: as its lineDxStart/End points and as positions inside the two
    /// PlusIcons of its list. Every method that moves a point updates both copies, because Point is
    /// a struct and each icon holds its own copy.
    /// </summary>
    public class FOLView : MeasurementManagerView
    {
        /// <summary>
        /// NONE means no gesture, MOVE means the whole line is translated by its midpoint, and DRAG
        /// means a single endpoint is being dragged.
        /// </summary>
        enum TouchMode
        {
            NONE, MOVE, DRAG
        };

        /// <summary>
        /// Index 0 holds the start endpoint and index 1 the end. Code below indexes these lists by
        /// an icon's id, so each id must equal its list position, which Init's fixed creation order
        /// gives.
        /// </summary>
        private List<PlusIcons> plusIconsD1 = new List<PlusIcons>();
        private List<PlusIcons> plusIconsD2 = new List<PlusIcons>();
        /// <summary>
        /// Endpoints of both lines, in image coordinates rather than screen pixels.
        /// </summary>
        private Point lineD1Start;
        private Point lineD1End;
        private Point lineD2Start;
        private Point lineD2End;
        private string distanceTextNum;
        private int distanceTextIdx;
        private Pen endPOints;
        /// <summary>
        /// True from a long press on a midpoint until the next Down event; while it is set, OnDraw
        /// shows the delete icon.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Set when the Down after a long press lands on the marked endpoint. Only StartMeasure and
        /// StartImportMeasure clear it, and callers read it through GetDoDelete.
        /// </summary>
        private bool doDelete;
        private float perimeterY;
        /// <summary>
        /// Index (0 or 1) of the endpoint being dragged, or -1 when the Down hit no endpoint.
        /// </summary>
        private int balID;
        /// <summary>
        /// Line the current gesture acts on: 1 for D1, 2 for D2, -1 for none.
        /// </summary>
        private int lineID;

        private Pen paint;
        private Font mTextPaint1;
        private SolidBrush mTextPaint1Brush;
        private Pen paintFlow;
        private Font labelPaint;
        private SolidBrush labelPaintBrush;
        private Graphics canvas;

        /// <summary>
        /// Screen position of the Down event, used as the origin of finger movement during Move.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        /// <summary>
        /// Image position of the grabbed midpoint or endpoint at Down. Move adds the scaled total
        /// finger delta to it rather than summing per-event deltas.
        /// </summary>
        private float mScrollX, mScrollY;
        private AddIconOnEnd lineD1MidBall;
        private AddIconOnEnd lineD2MidBall;
        private Point lineD1Mid;
        private Point lineD2Mid;
        private Point pointDelete;
        private DeleteIcons deleteBall;
        private TouchMode touchMode;

        /// <summary>
        /// Four values are reported: D1, D2, their mean and the volume, matching the four readout
        /// rows in OnDraw.
        /// </summary>
        private int measureValueCnt = 4;
        public float textDistanceX;
        /// <summary>
        /// Line (1 or 2) and endpoint index that the delete icon is attached to after a long press.
        /// </summary>
        private int deleteLineID;
        private int deleteBallID;
        private int canvasWidth;
        private int canvasHeight;
        private GraphicsPath mPath;
        /// <summary>
        /// 0 draws no dashed line; 1 or 2 draws the dashed segment for D1 or D2 while that line is
        /// moved or dragged.
        /// </summary>
        private int showDash;
        /// <summary>
        /// Static, so it is shared by every FOLView. It is set in StartMeasure and StartImportMeasure and is returned
        /// as the hit radius of every PlusIcons.
        /// </summary>
        private static float iconSize;

        /// <summary>
        /// Pixel amounts, converted from 96-dpi units, by which a dragged endpoint is shifted up
        /// and left of the finger.
        /// </summary>
        private int mOffsetX;
        private int mOffsetY;

        /// <summary>
        /// Lengths in centimetres from the last OnDraw: D1, D2 and their mean, plus the volume in
        /// cm³. The two strings hold D1 and D2 in millimetres with one decimal.
        /// </summary>
        private double D1_distance;
        private double D2_distance;
        private double Med_distance;
        private double Vol_value;
        private string D1_distanceValue;
        private string D2_distanceValue;
        /// <summary>
        /// Builds drawing resources and the endpoint and midpoint icons. It must run before
        /// StartMeasure, StartImportMeasure or OnDraw, since they index into the icon lists.
        /// Calling it again replaces the icons with fresh ones at (0, 0).
        /// </summary>
        public void Init()
        {
            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2f);
            paint.DashStyle = DashStyle.Custom;
            // GDI+ multiplies dash pattern entries by the pen width, so at width 2 this draws 10
            // px dashes with 40 px gaps.
            paint.DashPattern = new float[] { 5f, 20f };
            paint.DashOffset = 10f;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            mTextPaint1 = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            // The first Font only supplies the family. This constructor takes no unit argument, so
            // the scaled size is in points, not pixels.
            mTextPaint1 = new Font(mTextPaint1.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), mTextPaint1.Style);
            mTextPaint1Brush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            labelPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            labelPaint = new Font(labelPaint.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), labelPaint.Style);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            mPath = new GraphicsPath();

            lineD1Start = new System.Drawing.Point();
            lineD1End = new System.Drawing.Point();

            lineD2Start = new System.Drawing.Point();
            lineD2End = new System.Drawing.Point();


            // Four icons are made in this order. PlusIcons hands out ids 0 and 1 and then wraps,
            // so the icons of D1 and of D2 each get ids 0 and 1, matching their list indexes.
            plusIconsD1.Clear();
            plusIconsD1.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineD1Start));
            plusIconsD1.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineD1End));

            plusIconsD2.Clear();
            plusIconsD2.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineD2Start));
            plusIconsD2.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineD2End));

            lineD1Mid = new System.Drawing.Point();
            // lineD1Mid is passed by value, so later changes to it never reach the ball. Hit tests
            // read lineD1Mid itself and take only the hit radius from the ball.
            lineD1MidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineD1Mid, 0);

            lineD2Mid = new System.Drawing.Point();
            lineD2MidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineD2Mid, 1);

            mOffsetX = DipToPx(10);
            mOffsetY = DipToPx(10);
        }
        /// <summary>
        /// Places both lines as vertical segments in the upper part of the visible view, converting
        /// chosen screen positions to image coordinates with (screen - trans) / scale. Example with
        /// a 1000x900 canvas, trans 0 and scale 1: centerX is 500 and divHeight is 300. D1 then
        /// runs from (300, 300) to (300, 375) and D2 from (500, 300) to (500, 375), each midpoint
        /// at Y 337.
        /// </summary>
        public void StartMeasure(int canvasWidth, int canvasHeight, float[] values)
        {
            float mtransX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mtransY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int gap = 100;
            int centerX = (canvasWidth / 2);
            int divHeight = (canvasHeight / 3);

            // Set initial values for d1
            lineD1Start.X = (int)((centerX - gap * 2 - mtransX) / mScaleX);
            lineD1Start.Y = (int)((divHeight - mtransY) / mScaleY);
            lineD1End.X = (int)((centerX - gap * 2 - mtransX) / mScaleX);
            lineD1End.Y = (int)((divHeight * 1.25 - mtransY) / mScaleY);
            // The mid X copies the start X because both ends of each new line share the same X.
            lineD1Mid.X = lineD1Start.X;
            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;
            plusIconsD1[0].SetX(lineD1Start.X);
            plusIconsD1[0].SetY(lineD1Start.Y);
            plusIconsD1[1].SetX(lineD1End.X);
            plusIconsD1[1].SetY(lineD1End.Y);

            // Set initial values for d2
            lineD2Start.X = (int)((centerX - mtransX) / mScaleX);
            lineD2Start.Y = (int)((divHeight - mtransY) / mScaleY);
            lineD2End.X = (int)((centerX - mtransX) / mScaleX);
            lineD2End.Y = (int)((divHeight * 1.25 - mtransY) / mScaleY);
            lineD2Mid.X = lineD2Start.X;
            lineD2Mid.Y = (lineD2Start.Y + lineD2End.Y) / 2;
            plusIconsD2[0].SetX(lineD2Start.X);
            plusIconsD2[0].SetY(lineD2Start.Y);
            plusIconsD2[1].SetX(lineD2End.X);
            plusIconsD2[1].SetY(lineD2End.Y);
            // Integer division comes first: a canvas 900 px high gives 900/40 = 22, which is then
            // divided by the resolution factor. The result, in image units, is the hit radius of
            // every endpoint and is shared by all FOLView instances.
            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            // Clears any delete request and dashed highlight left from a previous measurement.
            doDelete = false;
            showDash = 0;
        }
        /// <summary>
        /// Restores both lines from saved image coordinates without any view conversion, and
        /// recomputes the midpoints with integer division. The icon radius is recomputed from the
        /// new canvas height the same way as in StartMeasure.
        /// </summary>
        public void StartImportMeasure(int canvasWidth, int canvasHeight, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            // Set initial values for d1
            lineD1Start.X = d1_p1x;
            lineD1Start.Y = d1_p1y;
            lineD1End.X = d1_p2x;
            lineD1End.Y = d1_p2y;
            lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;
            plusIconsD1[0].SetX(lineD1Start.X);
            plusIconsD1[0].SetY(lineD1Start.Y);
            plusIconsD1[1].SetX(lineD1End.X);
            plusIconsD1[1].SetY(lineD1End.Y);

            // Set initial values for d2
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
            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            doDelete = false;
            showDash = 0;
        }
        /// <summary>
        /// Renders the dashed highlight, endpoint icons, the four readouts, the D1/D2 labels and,
        /// after a long press, the delete icon. It also updates the stored distances, so
        /// GetDistance, getDistanceValue and toExportJson return values from the last paint.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {
            Graphics canvas = e.Graphics;
            float mtransX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mtransY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];
            // Endpoints mapped to screen pixels as image * scale + trans.
            float d1LineStartRx = lineD1Start.X * mScaleX + mtransX;
            float d1LineStartRy = lineD1Start.Y * mScaleY + mtransY;
            float d1LineEndRx = lineD1End.X * mScaleX + mtransX;
            float d1LineEndRy = lineD1End.Y * mScaleY + mtransY;
            float d2LineStartRx = lineD2Start.X * mScaleX + mtransX;
            float d2LineStartRy = lineD2Start.Y * mScaleY + mtransY;
            float d2LineEndRx = lineD2End.X * mScaleX + mtransX;
            float d2LineEndRy = lineD2End.Y * mScaleY + mtransY;

            // Only the line being moved or dragged is drawn; when showDash is 0, the lines appear
            // only through their endpoint icons.
            if (showDash == 1)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(d1LineStartRx, d1LineStartRy, d1LineEndRx, d1LineEndRy);
                canvas.DrawPath(paint, mPath);
            }
            else if (showDash == 2)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(d2LineStartRx, d2LineStartRy, d2LineEndRx, d2LineEndRy);
                canvas.DrawPath(paint, mPath);
            }

            foreach (PlusIcons data in plusIconsD1)
            {
                float plusIconsX = data.GetX() * mScaleX + mtransX;
                float plusIconsY = data.GetY() * mScaleY + mtransY;

                // Subtracts half the scaled icon size so the image is centred on the endpoint; the
                // icon grows and shrinks with the zoom.
                plusIconsX = plusIconsX - iconSize * mScaleX / 2.0f;
                plusIconsY = plusIconsY - iconSize * mScaleY / 2.0f;

                canvas.DrawImage(data.GetBitmap(), plusIconsX, plusIconsY, iconSize * mScaleX, iconSize * mScaleY);
            }

            foreach (PlusIcons data in plusIconsD2)
            {
                float plusIconsD2X = data.GetX() * mScaleX + mtransX;
                float plusIconsD2Y = data.GetY() * mScaleY + mtransY;

                plusIconsD2X = plusIconsD2X - iconSize * mScaleX / 2.0f;
                plusIconsD2Y = plusIconsD2Y - iconSize * mScaleY / 2.0f;

                canvas.DrawImage(data.GetBitmap(), plusIconsD2X, plusIconsD2Y, iconSize * mScaleX, iconSize * mScaleY);
            }

            double boundD1x = d1LineEndRx - d1LineStartRx;
            double boundD1y = d1LineEndRy - d1LineStartRy;
            double boundD2x = d2LineEndRx - d2LineStartRx;
            double boundD2y = d2LineEndRy - d2LineStartRy;

            // Length is measured on screen pixels after zoom and converted with cmPerPx. Example:
            // a 200 px screen length at 0.01 cm/px gives 2 cm, shown as 20.0mm.
            D1_distance = Math.Sqrt(Math.Pow(boundD1x, 2) + Math.Pow(boundD1y, 2)) * cmPerPx;
            D1_distanceValue = (D1_distance * 10).ToString("0.0", CultureInfo.InvariantCulture);

            D2_distance = Math.Sqrt(Math.Pow(boundD2x, 2) + Math.Pow(boundD2y, 2)) * cmPerPx;
            D2_distanceValue = (D2_distance * 10).ToString("0.0", CultureInfo.InvariantCulture);

            Med_distance = (D1_distance + D2_distance) / 2;
            string Med_distanceValue = (Med_distance * 10).ToString("0.0", CultureInfo.InvariantCulture);


            // Volume = 0.523 × D1 × D2 × mean, all in cm. Example: D1 = 2, D2 = 4 and mean = 3
            // give 0.523 × 24 = 12.552, formatted as 12.55 cm³.
            Vol_value = 0.523 * D1_distance * D2_distance * Med_distance;
            string Vol_value_value = Vol_value.ToString("0.00", CultureInfo.InvariantCulture);

            // Readout rows sit at a fixed X of 70, starting at textDistanceY and spaced 50 px
            // apart, in screen pixels that do not change with zoom.
            canvas.DrawString(Resources.fol_d1 + " " + D1_distanceValue + "mm", mTextPaint1, mTextPaint1Brush, 70f, textDistanceY);
            canvas.DrawString(Resources.fol_d2 + " " + D2_distanceValue + "mm", mTextPaint1, mTextPaint1Brush, 70f, textDistanceY + 50);
            canvas.DrawString(Resources.fol_med + " " + Med_distanceValue + "mm", mTextPaint1, mTextPaint1Brush, 70f, textDistanceY + 100);
            canvas.DrawString(Resources.fol_vol + " " + Vol_value_value + "cm³", mTextPaint1, mTextPaint1Brush, 70f, textDistanceY + 150);

            #region constant labels
            // Each label sits at its endpoint, raised by twice the shared icon radius; that radius
            // is not multiplied by the zoom scale.
            canvas.DrawString("D1", labelPaint, labelPaintBrush, d1LineStartRx, d1LineStartRy - (plusIconsD1[0].GetWidthOfBall()) * 2);
            canvas.DrawString("D1", labelPaint, labelPaintBrush, d1LineEndRx, d1LineEndRy - (plusIconsD1[1].GetWidthOfBall()) * 2);

            canvas.DrawString("D2", labelPaint, labelPaintBrush, d2LineStartRx, d2LineStartRy - (plusIconsD2[0].GetWidthOfBall()) * 2);
            canvas.DrawString("D2", labelPaint, labelPaintBrush, d2LineEndRx, d2LineEndRy - (plusIconsD2[1].GetWidthOfBall()) * 2);

            #endregion
            // Each frame the delete icon is repositioned 10 image units above the marked endpoint,
            // so it stays attached while the view pans or zooms.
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

                float deleteWithmtransX = pointDelete.X * mScaleX + mtransX;
                float deleteWithmtransY = pointDelete.Y * mScaleY + mtransY;

                // Centring uses half of the bitmap's own pixel width, while the image is drawn at
                // a fixed 45x45 screen size regardless of zoom.
                deleteWithmtransX -= deleteBall.GetWidthOfBall() / 2;
                deleteWithmtransY -= deleteBall.GetWidthOfBall() / 2;
                canvas.DrawImage(deleteBall.GetBitmap(), deleteWithmtransX, deleteWithmtransY, 45, 45);
            }
        }
        /// <summary>
        /// Handles Down, Move and Up for one gesture, using the matrix values to convert the
        /// pointer between screen and image. Down decides what is grabbed, Move updates it and Up
        /// ends it. Returns true while a MOVE or DRAG gesture is active, and false when nothing was
        /// hit or the gesture has ended.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float mtransX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mtransY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            float rawX = e.X;
            float rawY = e.Y;
            float lineX;
            float lineY;

            switch (motion)
            {
                // Checks run in the order D1 midpoint, D2 midpoint, D1 endpoints, D2 endpoints,
                // and a later hit overwrites an earlier one, so a nearby endpoint turns a MOVE
                // into a DRAG.
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;

                    balID = -1;
                    lineID = -1;

                    lineX = lineD1Mid.X * mScaleX + mtransX;
                    lineY = lineD1Mid.Y * mScaleY + mtransY;
                    double lineValueX = lineX - rawX;
                    double lineValueY = lineY - rawY;
                    double lineValue = Math.Sqrt(Math.Pow(lineValueX, 2) + Math.Pow(lineValueY, 2));
                    // The hit radius here comes from the midpoint ball; a hit picks the whole D1
                    // line for moving.
                    if (lineValue < lineD1MidBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 1;
                        showDash = 1;

                        mMotionDownX = rawX;
                        mMotionDownY = rawY;
                        mScrollX = lineD1Mid.X;
                        mScrollY = lineD1Mid.Y;
                    }

                    // lineValue is reassigned to the distance from D2's midpoint, and both
                    // endpoint loops below compare against this value.
                    lineX = lineD2Mid.X * mScaleX + mtransX;
                    lineY = lineD2Mid.Y * mScaleY + mtransY;
                    lineValueX = lineX - rawX;
                    lineValueY = lineY - rawY;
                    lineValue = Math.Sqrt(Math.Pow(lineValueX, 2) + Math.Pow(lineValueY, 2));
                    if (lineValue < lineD2MidBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 2;
                        showDash = 2;

                        mMotionDownX = rawX;
                        mMotionDownY = rawY;
                        mScrollX = lineD2Mid.X;
                        mScrollY = lineD2Mid.Y;
                    }

                    foreach (PlusIcons data in plusIconsD1)
                    {
                        lineX = data.GetX() * mScaleX + mtransX;
                        lineY = data.GetY() * mScaleY + mtransY;
                        double valueX = lineX - rawX;
                        double valueY = lineY - rawY;
                        double value = Math.Sqrt(Math.Pow(valueX, 2) + Math.Pow(valueY, 2));

                        // After a long press, this Down either confirms deletion, when it lands
                        // within the icon radius of the marked endpoint, or cancels it. The delete
                        // icon drawn 10 units above is not hit-tested itself.
                        if (canDelete && data.GetID() == deleteBallID && deleteLineID == 1)
                        {
                            if (value < data.GetWidthOfBall())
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

                        // An endpoint is grabbed only if it lies within the icon radius and no
                        // farther away than lineValue; the loop stops at the first icon that
                        // passes.
                        if (value < data.GetWidthOfBall() && value <= lineValue)
                        {
                            balID = data.GetID();
                            touchMode = TouchMode.DRAG;

                            mMotionDownX = rawX;
                            mMotionDownY = rawY;
                            mScrollX = data.GetX();
                            mScrollY = data.GetY();
                            showDash = 1;
                            lineID = 1;
                            break;
                        }
                    }

                    // Runs even after a D1 endpoint was chosen, so a D2 endpoint that also passes
                    // the test takes over the gesture.
                    foreach (PlusIcons data in plusIconsD2)
                    {
                        lineX = data.GetX() * mScaleX + mtransX;
                        lineY = data.GetY() * mScaleY + mtransY;
                        double valueX = lineX - rawX;
                        double valueY = lineY - rawY;
                        double value = Math.Sqrt(Math.Pow(valueX, 2) + Math.Pow(valueY, 2));

                        if (canDelete && data.GetID() == deleteBallID && deleteLineID == 2)
                        {
                            if (value < data.GetWidthOfBall())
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


                        if (value < data.GetWidthOfBall() && value <= lineValue)
                        {
                            balID = data.GetID();
                            touchMode = TouchMode.DRAG;

                            mMotionDownX = rawX;
                            mMotionDownY = rawY;
                            mScrollX = data.GetX();
                            mScrollY = data.GetY();
                            showDash = 2;
                            lineID = 2;
                            break;
                        }
                    }
                    // Any pending delete mark is cleared on every Down, whether or not it
                    // confirmed a deletion.
                    canDelete = false;

                    break;

                case AppConstant.MotionEvent.Move:

                    // dmtrans is where the midpoint would go if it followed the finger exactly,
                    // and lineBy is the step from its current position.
                    if (touchMode == TouchMode.MOVE)
                    {
                        if (lineID == 1)
                        {
                            float dmtransX = mScrollX + (rawX - mMotionDownX) / mScaleX;
                            float dmtransY = mScrollY + (rawY - mMotionDownY) / mScaleY;
                            float lineByX = dmtransX - lineD1Mid.X;
                            float lineByY = dmtransY - lineD1Mid.Y;

                            // Shrinks the step so that neither endpoint leaves the visible canvas,
                            // whose image-space bounds run from -trans/scale to (size -
                            // trans)/scale. Example with trans 0, scale 1 and width 1000:
                            // endpoints at X 980 and 990 with a step of 30. The first gives 1010 >
                            // 1000, so the step becomes 20; then 990 + 20 > 1000 cuts it to 10.
                            foreach (PlusIcons data in plusIconsD1)
                            {
                                if (data.GetX() + lineByX < -mtransX / mScaleX)
                                {
                                    lineByX = (-mtransX / mScaleX) - data.GetX();
                                }
                                else if (data.GetX() + lineByX > (canvasWidth - mtransX) / mScaleX)
                                {
                                    lineByX = ((canvasWidth - mtransX) / mScaleX) - data.GetX();
                                }

                                if (data.GetY() + lineByY < -mtransY / mScaleY)
                                {
                                    lineByY = (-mtransY / mScaleY) - data.GetY();
                                }
                                else if (data.GetY() + lineByY > (canvasHeight - mtransY) / mScaleY)
                                {
                                    lineByY = ((canvasHeight - mtransY) / mScaleY) - data.GetY();
                                }
                            }

                            // The step is truncated to int, and both endpoints move by the same
                            // amount, so the line keeps its length and angle.
                            foreach (PlusIcons data in plusIconsD1)
                            {
                                data.SetX(data.GetX() + (int)lineByX);
                                data.SetY(data.GetY() + (int)lineByY);
                            }

                            // The line points and midpoint are read back from the icons, which now
                            // hold the moved positions.
                            lineD1Start.X = plusIconsD1[0].GetX();
                            lineD1Start.Y = plusIconsD1[0].GetY();
                            lineD1End.X = plusIconsD1[1].GetX();
                            lineD1End.Y = plusIconsD1[1].GetY();

                            lineD1Mid.X = (lineD1Start.X + lineD1End.X) / 2;
                            lineD1Mid.Y = (lineD1Start.Y + lineD1End.Y) / 2;
                        }
                        else if (lineID == 2)
                        {
                            // Same steps as the D1 branch, applied to D2's icons and points.
                            float dmtransX = mScrollX + (rawX - mMotionDownX) / mScaleX;
                            float dmtransY = mScrollY + (rawY - mMotionDownY) / mScaleY;
                            float lineByX = dmtransX - lineD2Mid.X;
                            float lineByY = dmtransY - lineD2Mid.Y;

                            foreach (PlusIcons data in plusIconsD2)
                            {
                                if (data.GetX() + lineByX < -mtransX / mScaleX)
                                {
                                    lineByX = (-mtransX / mScaleX) - data.GetX();
                                }
                                else if (data.GetX() + lineByX > (canvasWidth - mtransX) / mScaleX)
                                {
                                    lineByX = ((canvasWidth - mtransX) / mScaleX) - data.GetX();
                                }

                                if (data.GetY() + lineByY < -mtransY / mScaleY)
                                {
                                    lineByY = (-mtransY / mScaleY) - data.GetY();
                                }
                                else if (data.GetY() + lineByY > (canvasHeight - mtransY) / mScaleY)
                                {
                                    lineByY = ((canvasHeight - mtransY) / mScaleY) - data.GetY();
                                }
                            }

                            foreach (PlusIcons data in plusIconsD2)
                            {
                                data.SetX(data.GetX() + (int)lineByX);
                                data.SetY(data.GetY() + (int)lineByY);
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
                        // The new endpoint is the grabbed point plus the finger delta in image
                        // units, minus the offset. The offset is applied from the Down position on
                        // every Move, so the endpoint stays shifted up and left and jumps by that
                        // amount on the first Move.
                        float dmtransX = mScrollX + (rawX - mMotionDownX) / mScaleX;
                        float dmtransY = mScrollY + (rawY - mMotionDownY) / mScaleY;

                        dmtransX -= mOffsetX;
                        dmtransY -= mOffsetY;

                        // Bounds are checked in screen pixels and then converted back to image
                        // units, which keeps the endpoint inside the canvas.
                        if (dmtransX * mScaleX + mtransX < 0)
                        {
                            dmtransX = -mtransX / mScaleX;
                        }
                        else if (dmtransX * mScaleX + mtransX > canvasWidth)
                        {
                            dmtransX = (canvasWidth - mtransX) / mScaleX;
                        }

                        if (dmtransY * mScaleY + mtransY < 0)
                        {
                            dmtransY = -mtransY / mScaleY;
                        }
                        else if (dmtransY * mScaleY + mtransY > canvasHeight)
                        {
                            dmtransY = (canvasHeight - mtransY) / mScaleY;
                        }

                        // balID serves as the list index here, which relies on PlusIcons ids
                        // matching their positions.
                        if (lineID == 1)
                        {
                            plusIconsD1[balID].SetX((int)dmtransX);
                            plusIconsD1[balID].SetY((int)dmtransY);
                            Console.WriteLine("lineID: " + lineID.ToString() + " / balID: " + balID.ToString());
                            Console.WriteLine("balIDDD " + plusIconsD1[balID].GetID().ToString());

                            // Only the moved end is copied back; the other end keeps its position,
                            // and the midpoint is recomputed with integer division.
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
                            plusIconsD2[balID].SetX((int)dmtransX);
                            plusIconsD2[balID].SetY((int)dmtransY);
                            Console.WriteLine("lineID: " + lineID.ToString() + " / balID: " + balID.ToString());
                            Console.WriteLine("balIDDD " + plusIconsD2[balID].GetID().ToString());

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

                // Up clears the highlight and ends the gesture, so the method returns false.
                case AppConstant.MotionEvent.Up:
                    showDash = 0;
                    touchMode = TouchMode.NONE;
                    break;
            }

            if (touchMode == TouchMode.NONE)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Marks a line for deletion when the press is within the icon radius of that line's
        /// midpoint and strictly nearer to it than to the other midpoint; equal distances mark
        /// neither line. The marked endpoint is the one with the smaller image Y, and ties go to
        /// index 1. A new delete icon is created on each hit, and the method always returns true.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            float rawX = e.X;
            float rawY = e.Y;

            float lineD1X = lineD1Mid.X * mScaleX + mtransX;
            float lineD1Y = lineD1Mid.Y * mScaleY + mtransY;
            float lineD2X = lineD2Mid.X * mScaleX + mtransX;
            float lineD2Y = lineD2Mid.Y * mScaleY + mtransY;

            float valX1 = lineD1X - rawX;
            float valY1 = lineD1Y - rawY;
            float valX2 = lineD2X - rawX;
            float valY2 = lineD2Y - rawY;

            double value1 = Math.Sqrt(Math.Pow(valX1, 2) + Math.Pow(valY1, 2));
            double value2 = Math.Sqrt(Math.Pow(valX2, 2) + Math.Pow(valY2, 2));

            // Both branches take the shared icon radius through plusIconsD1[0], not the midpoint
            // balls that OnTouchEvent uses.
            if (value1 < plusIconsD1[0].GetWidthOfBall() && value1 < value2)
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                deleteLineID = 1;

                if (lineD1Start.Y < lineD1End.Y)
                {
                    deleteBallID = 0;
                }
                else
                {
                    deleteBallID = 1;
                }
            }
            else if (value2 < plusIconsD2[0].GetWidthOfBall() && value2 < value1)
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                deleteLineID = 2;

                if (lineD2Start.Y < lineD2End.Y)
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
        /// Recolours the dashed pen, readout text and labels, then swaps the icon bitmaps to match;
        /// the delete icon keeps its image.
        /// </summary>
        public void setMeasureColor(Color color)
        {
            paint.Color = color;
            mTextPaint1Brush.Color = color;
            labelPaintBrush.Color = color;


            setPlusIconsRes(plusIconsD1, lineD1MidBall, color);
            setPlusIconsRes(plusIconsD2, lineD2MidBall, color);
        }

        /// <summary>
        /// Chooses a bitmap set by exact colour match, and any colour not listed falls back to the
        /// default images. System.Drawing.Color equality also compares whether a colour is a named
        /// one, so a colour built from ARGB values equal to Yellow or Magenta does not match those
        /// branches.
        /// </summary>
        private void setPlusIconsRes(List<PlusIcons> plusIcons, AddIconOnEnd midball, Color color)
        {
            if (color == Color.Yellow)
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_yellow.png");
                }
                midball.SetBitmap("Ultrasound.Resources.ic_ecllipse_end_yellow.png");
            }
            else if (color == ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
                }
                midball.SetBitmap("Ultrasound.Resources.ic_ecllipse_end_green.png");
            }
            else if (color == Color.Magenta)
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_magenta.png");
                }
                midball.SetBitmap("Ultrasound.Resources.ic_ecllipse_end_magenta.png");
            }
            else if (color == ColorTranslator.FromHtml("#FFB33D"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_orange.png");
                }
                midball.SetBitmap("Ultrasound.Resources.ic_ecllipse_end_orange.png");
            }
            else
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster.png");
                }
                midball.SetBitmap("Ultrasound.Resources.ic_ecllipse_end.png");
            }
        }
        /// <summary>
        /// Returns D1 and D2 in centimetres as computed in the last OnDraw; both are 0 before any
        /// paint.
        /// </summary>
        public (float, float) GetDistance()
        {
            return ((float)D1_distance, (float)D2_distance);
        }
        /// <summary>
        /// True once a Down has confirmed a deletion after a long press; only the Start methods
        /// clear it.
        /// </summary>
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
        public void SetDistanceTextIdx(int distanceTextNum)
        {
            this.distanceTextIdx = distanceTextNum;
        }

        /// <summary>
        /// Millimetre strings from the last OnDraw; both are null before the first paint.
        /// </summary>
        public (string, string) getDistanceValue()
        {
            return (D1_distanceValue, D2_distanceValue);
        }

        /// <summary>
        /// Converts a value in 96-dpi units to device pixels, rounding positive values to the
        /// nearest integer. Example: 10 at 144 dpi gives 10 × 1.5 + 0.5 = 15.5, truncated to 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// Reads the screen's horizontal DPI through a temporary Graphics object that is disposed
        /// after use; 96 dpi gives 1.0.
        /// </summary>
        private float GetScreenDensity()
        {
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96.0f;
            }
        }

        /// <summary>
        /// Replaces the drag offset set in Init; the arguments are in 96-dpi units and are
        /// converted to pixels here.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            this.mOffsetX = DipToPx(offsetX);
            this.mOffsetY = DipToPx(offsetY);
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }
        /// <summary>
        /// Exports both lines as image-space endpoints with their lengths in mm and the current pen
        /// colour, plus the mean in mm and the volume in cm³. All values come from the last OnDraw.
        /// </summary>
        public override JObject toExportJson()
        {
            List<JObject> distances = new List<JObject>();
            distances.Add(JsonData.getDistance("Diam", lineD1Start.X, lineD1Start.Y, lineD1End.X, lineD1End.Y, (float)D1_distance * 10, this.paint.Color));
            distances.Add(JsonData.getDistance("Diam", lineD2Start.X, lineD2Start.Y, lineD2End.X, lineD2End.Y, (float)D2_distance * 10, this.paint.Color));
            JObject foljson = JsonData.getFOL("FOL", distances, (float)Med_distance * 10, "mm", (float)Vol_value, "cm3");
            return foljson;
        }
        /// <summary>
        /// An endpoint handle holding an embedded-resource bitmap, its own copy of a point in image
        /// coordinates, and an id. The static counter hands out 0 and then 1, restarting once it
        /// passes 1, so icons created in pairs get ids 0 and 1.
        /// </summary>
        class PlusIcons
        {
            public static int count = 0;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                // Example: when the third icon is created, count is 2, so it resets to 0; the icon
                // gets id 0 and count is left at 1.
                if (count > 1)
                {
                    count = 0;
                }

                id = count++;

                Assembly assembly = Assembly.GetExecutingAssembly();
                string[] resources = assembly.GetManifestResourceNames();

                foreach (string str in resources)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + str);
                }

                // GetManifestResourceStream returns null for an unknown resource name, which makes
                // the Bitmap constructor throw.
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }

                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Returns the shared static iconSize in image units, not the bitmap width; every
            /// endpoint hit test uses this value.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            /// <summary>
            /// Unlike GetWidthOfBall, this returns the bitmap's height in pixels.
            /// </summary>
            public int GetHeightOfBall()
            {
                return this.bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            /// <summary>
            /// Replaces the image with another embedded resource; the position and id stay the
            /// same.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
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
        /// The delete handle drawn above a marked endpoint. OnDraw sets its position every frame,
        /// and its width is the bitmap's pixel width.
        /// </summary>
        class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }

                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return this.bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            /// <summary>
            /// Swaps in a different resource image; OnTouchEvent calls it when a deletion is
            /// confirmed.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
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
}
