/*
 * Implements a two-point distance caliper drawn over a zoomable image, with both endpoints kept in
 * image coordinates and mapped to the screen through the translate and scale entries of the matrix
 * values passed in. Init must run first to build the fonts, pens and the pair of handle icons.
 * StartDistance or StartImportDistance then places the endpoints and sets the shared icon size,
 * and only after that should OnDraw or the touch handlers be called. OnDraw turns the endpoint
 * span into centimetres or millimetres, prints a readout that depends on the examination type, and
 * draws the line, the handles and an optional delete icon. OnTouchEvent moves the whole caliper
 * from its midpoint or drags one handle at a time inside the canvas, and OnLongPress near the
 * midpoint offers a delete that the next touch down confirms or cancels.
 */
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;
using Matrix = Ultrasound.Utils.Matrix;
using static Ultrasound.CustomView.DistanceView;

namespace Ultrasound.CustomView
{
    public class DistanceView : Sources.CustomView.MeasurementManagerView
    {

        /// <summary>
        /// Raised from OnDraw only for the LVDD and LVDS types when the value is hidden, passing
        /// the type and the distance as a three-decimal invariant-culture string.
        /// </summary>
        public delegate void DistanceViewDistanceCallbackHandler(int type, string distance);
        public event DistanceViewDistanceCallbackHandler eventDistanceViewDistanceCallbackHandler;

        /// <summary>
        /// Holds exactly two handles after Init: index 0 mirrors point1 and index 1 mirrors point2.
        /// Each handle stores its own Point value, so any change to one side must be copied to the
        /// other by hand.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();
        private String valueText = "";
        /// <summary>
        /// Fixed at 1 and reported through getMeasureValueCnt.
        /// </summary>
        private int measureValueCnt = 1;

        /// <summary>
        /// Set on touch down to MOVE when the midpoint is hit or to DRAG when a handle is hit, and
        /// reset to NONE on touch up. It also decides whether OnDraw strokes the line in the
        /// default style.
        /// </summary>
        private TouchMode touchMode;

        /// <summary>
        /// Endpoints in image coordinates, not screen pixels. OnDraw and the touch handlers
        /// multiply by the scale and add the translation to reach the screen.
        /// </summary>
        private Point point1;
        private Point point2;
        private Pen endPoints;

        private Font textDraw;
        private SolidBrush textDrawBrush;
        /// <summary>
        /// Y position of the readout when the view is not stacked, already multiplied by the
        /// resolution factor in SetTextDistanceY.
        /// </summary>
        private float Unstacked_textDistanceY;

        private Color color;
        /// <summary>
        /// Index of the handle the delete icon is attached to, chosen in OnLongPress.
        /// </summary>
        private int deleteBallID;
        /// <summary>
        /// Index of the handle being dragged, or -1 when no handle was hit on touch down. It is
        /// used directly as a list index, so it relies on handle IDs matching their list positions.
        /// </summary>
        private int balID;
        private Pen paint;
        private string distanceTextNum;
        private string distanceTextIdx;
        /// <summary>
        /// Distance from the most recent OnDraw in the current unit. It stays 0 until the first
        /// draw, and getDistance, GetReportDistance and export all read this value.
        /// </summary>
        private double distance;
        private int canvasWidth;
        private int canvasHeight;
        /// <summary>
        /// Reused for every line stroke and reset before each use, so only one segment is ever
        /// drawn from it.
        /// </summary>
        private GraphicsPath mPath;
        private Font labelPaint;
        private SolidBrush labelPaintBrush;
        /// <summary>
        /// When set, the line uses the green flow pen and both endpoints are drawn with the midBall
        /// bitmap instead of the plus icons.
        /// </summary>
        private bool flowPaint;
        private Pen paintFlow;
        private int type;
        /// <summary>
        /// When set, the line is drawn on every paint. Otherwise it is drawn only while a move or
        /// drag is in progress.
        /// </summary>
        private bool sysDistanceLineStyle;
        System.Drawing.Graphics canvas;
        /// <summary>
        /// Screen position of the touch down, subtracted from later move positions to get the
        /// finger's travel.
        /// </summary>
        private float mMotionDownX;
        private float mMotionDownY;
        /// <summary>
        /// Image-space position of the midpoint or the dragged handle at touch down. Each move adds
        /// the scaled finger travel to this origin rather than adding up small steps.
        /// </summary>
        private float mScrollX;
        private float mScrollY;
        /// <summary>
        /// Image of the midpoint grip. Its reported width is the hit radius for starting a
        /// whole-caliper move, and in flow mode it is drawn at each endpoint.
        /// </summary>
        AddIconOnEnd midBall;
        private Point pointMid;
        private Point pointDelete;
        /// <summary>
        /// True after a long press has shown the delete icon. The next touch down always clears it.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Latches true once a touch down lands on the handle that carries the delete icon. Nothing
        /// in this class resets it.
        /// </summary>
        private bool doDelete;
        /// <summary>
        /// Static, so the most recent StartDistance or StartImportDistance call on any instance
        /// sets the handle size for every DistanceView. It is in image units and is also the hit
        /// radius of a handle.
        /// </summary>
        private static float iconSize;
        DeleteIcons deleteBall;
        System.Runtime.Remoting.Contexts.Context _context;

        /// <summary>
        /// Shift in image units applied to a dragged handle, taken from density-independent units
        /// through DipToPx.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;
        /// <summary>
        /// When true, OnDraw multiplies the centimetre distance by 10 and labels it mm.
        /// </summary>
        private bool unitMM;
        private bool hideValue;
        /// <summary>
        /// Vertical spacing between the two LVOT readout lines.
        /// </summary>
        private float perimeterY;

        /// <summary>
        /// Gesture states. Only MOVE and DRAG make OnTouchEvent return true.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2
        }

        /// <summary>
        /// Static and shared by all instances like iconSize. Init records halfCanvasHeight here so
        /// StartDistance can pick the larger icon divisor.
        /// </summary>
        private static bool iconSize_half = false;

        private bool isStacked;
        /// <summary>
        /// Moves the general readout to the right side of the canvas instead of the left margin.
        /// </summary>
        private bool AIMeasureRight;

        /// <summary>
        /// Prepares drawing resources and the two handles. It must be called once before
        /// StartDistance or StartImportDistance, because both of those index plusIcons[0] and
        /// plusIcons[1].
        /// </summary>
        public void Init(int type, bool halfCanvasHeight, bool isStacked)
        {
            this.type = type;
            this.valueText = Resources.distance;
            this.isStacked = isStacked;
            textDraw = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            textDrawBrush = new SolidBrush(Color.White);
            // The readout font is rebuilt with a size scaled by the resolution factor and divided
            // by the DPI factor: 15 for half-height canvases and 20 otherwise. This constructor
            // keeps the family and style but not the pixel unit of the first font. For example, a
            // resolution factor of 1 and a DPI factor of 1.25 give a size of 16.
            if (halfCanvasHeight)
            {
                textDraw = new Font(
                        textDraw.FontFamily,
                        15 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                        textDraw.Style);
            }
            else
            {
                textDraw = new Font(
                        textDraw.FontFamily,
                        20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                        textDraw.Style);
            }
            labelPaint = new Font("Text", 25, FontStyle.Regular, GraphicsUnit.Pixel);
            labelPaintBrush = new SolidBrush(Color.White);

            // Dash lengths in GDI+ are multiples of the pen width, so with width 2 this draws
            // 10-pixel dashes with 40-pixel gaps. The flow pen below uses 10-pixel dashes with
            // 20-pixel gaps.
            paint = new Pen(Color.White, 2);
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new float[] { 5, 20 };
            paint.DashOffset = 10;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            paintFlow = new Pen(Color.Green, 2);
            paintFlow.DashStyle = DashStyle.Custom;
            paintFlow.DashPattern = new float[] { 5, 10 };
            paintFlow.DashOffset = 10;
            paintFlow.LineJoin = LineJoin.Round;
            paintFlow.StartCap = LineCap.Round;
            paintFlow.EndCap = LineCap.Round;

            distance = 0;
            mPath = new GraphicsPath();
            endPoints = new Pen(Color.White);

            point1 = new Point();
            point2 = new Point();

            flowPaint = false;

            // The handle tint follows the examination type. The handles are created in a pair so
            // the static counter in PlusIcons gives them IDs 0 and 1, matching their list indices.
            // They receive copies of point1 and point2, which are still at the origin here.
            if (type == ExaminationTypes.CARDIAC_2D_LVDD)
            {
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster_green.png"), point1));
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster_green.png"), point2));
            }
            else if (type == ExaminationTypes.CARDIAC_2D_LVDS)
            {
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster_yellow.png"), point1));
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster_yellow.png"), point2));
            }
            else if (type == ExaminationTypes.CARDIAC_LVOT)
            {
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster_green.png"), point1));
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster_green.png"), point2));
            }
            else
            {
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster.png"), point1));
                plusIcons.Add(new PlusIcons(string.Format("Ultrasound.Resources.ic_add_raster.png"), point2));
            }

            pointMid = new Point();
            midBall = new AddIconOnEnd(string.Format("Ultrasound.Resources.ic_ecllipse_end.png"), pointMid, 0);
            // At the default 96 DPI both offsets come out as 10. At 120 DPI they become 13.
            this.mOffsetX = DipToPx(10f);
            this.mOffsetY = DipToPx(10f);

            // Gap between stacked LVOT readout lines, 50 times the resolution factor.
            this.perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            iconSize_half = halfCanvasHeight;
        }

        /// <summary>
        /// Places a new caliper one third of the way into the canvas. The second point is 100
        /// screen pixels to the right, or below for the IVSD types, and the positions are converted
        /// to image coordinates with the current matrix. This call also sets the shared iconSize.
        /// </summary>
        public void StartDistance(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            int doubleWidth = ((canvasWidth) / 3);
            int doubleHeigth = ((canvasHeight) / 3);
            int moveYPoint = 100;

            if (type == ExaminationTypes.CARDIAC_2D_IVSD_RAS || type == ExaminationTypes.CARDIAC_2D_IVSD_ACT)
            {
                // This is the inverse of the screen mapping. For a 900 by 600 canvas with scale 2
                // and translation (100, 50), point1 becomes ((300 - 100) / 2, (200 - 50) / 2) =
                // (100, 75), and point2 becomes (150, 75). The 100-pixel screen gap therefore
                // turns into 50 image units.
                point1.X = (int)((doubleWidth - mtransX) / mscaleX);
                point1.Y = (int)((doubleHeigth - mtransY) / mscaleY);
                point2.X = (int)((doubleWidth - mtransX) / mscaleX);
                point2.Y = (int)((doubleHeigth + moveYPoint - mtransY) / mscaleY);

                // canvasHeight / 30 is integer division, so it truncates before the float division
                // by the resolution factor. For example, a height of 610 gives 20, not 20.33.
                iconSize = canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            }
            else
            {
                point1.X = (int)((doubleWidth - mtransX) / mscaleX);
                point1.Y = (int)((doubleHeigth - mtransY) / mscaleY);
                point2.X = (int)((doubleWidth + moveYPoint - mtransX) / mscaleX);
                point2.Y = (int)((doubleHeigth - mtransY) / mscaleY);

                if (iconSize_half)
                {
                    iconSize = canvasHeight / 15 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                }
                else
                {
                    iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                }

            }

            // The midpoint uses integer division and can be up to one unit below the true centre.
            // It is the target for move and long-press hits.
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // Point is a value type, so the handles hold separate copies that must be updated
            // explicitly after point1 and point2 change.
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }

        /// <summary>
        /// Restores a saved caliper from endpoints that are already in image coordinates, so no
        /// matrix is needed. It always uses the one-fortieth icon size, whatever the type or canvas
        /// mode.
        /// </summary>
        public void StartImportDistance(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            point1.X = p1x;
            point1.Y = p1y;
            point2.X = p2x;
            point2.Y = p2y;

            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Paints the readout, the endpoint labels, the line, the handles and, when a long press is
        /// pending, the delete icon. It also recomputes distance from the current endpoints on
        /// every call, so the reported value tracks the latest paint.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvas = e.Graphics;
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];
            float scaledX1 = point1.X * mscaleX + mtransX;
            float scaledY1 = point1.Y * mscaleY + mtransY;
            float scaledX2 = point2.X * mscaleX + mtransX;
            float scaledY2 = point2.Y * mscaleY + mtransY;

            // The span is measured in screen pixels, so cmPerPx must be centimetres per screen
            // pixel at the current zoom. For example, tx = 300 and ty = 400 give 500 pixels, which
            // is 5.000 cm at 0.01 cm per pixel, or 50.000 mm.
            double tx = scaledX2 - scaledX1;
            double ty = scaledY2 - scaledY1;
            if (this.unitMM)
            {
                distance = Math.Sqrt((Math.Pow(tx, 2) + Math.Pow(ty, 2))) * cmPerPx * 10;
            }
            else
            {
                distance = Math.Sqrt((Math.Pow(tx, 2) + Math.Pow(ty, 2))) * cmPerPx;    // unit : cm
            }
            // The invariant culture keeps the decimal point a period whatever the system locale.
            String dis = distance.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);

            // For the LV end-diastolic and end-systolic types, the endpoints are labelled ED or ES
            // just above each handle.
            if (type == ExaminationTypes.CARDIAC_2D_LVDD || type == ExaminationTypes.CARDIAC_2D_LVDS)
            {
                switch (type)
                {
                    case ExaminationTypes.CARDIAC_2D_LVDD:
                        canvas.DrawString("ED", labelPaint, labelPaintBrush, scaledX1, scaledY1 - (iconSize * mscaleX / 2));
                        canvas.DrawString("ED", labelPaint, labelPaintBrush, scaledX2, scaledY2 - (iconSize * mscaleY / 2));
                        break;
                    case ExaminationTypes.CARDIAC_2D_LVDS:
                        canvas.DrawString("ES", labelPaint, labelPaintBrush, scaledX1, scaledY1 - (iconSize * mscaleX / 2));
                        canvas.DrawString("ES", labelPaint, labelPaintBrush, scaledX2, scaledY2 - (iconSize * mscaleY / 2));
                        break;
                }
                if (!hideValue)
                {
                    // Drawn 455 pixels in from the right edge at the inherited textDistanceY.
                    canvas.DrawString(Resources.distance + " " + dis + (this.unitMM ? "mm" : "cm"), textDraw, textDrawBrush, canvasWidth - 455, this.textDistanceY);
                }
                else
                {
                    // With the value hidden, the distance string goes to subscribers instead of
                    // the canvas, and this happens on every paint.
                    eventDistanceViewDistanceCallbackHandler(type, dis);
                }
            }
            else if (type == ExaminationTypes.CARDIAC_LVOT)
            {
                // The LVOT label is always shown in cm, so a millimetre distance is converted back to cm.
                double lvotDiam = this.unitMM ? distance / 10 : distance;
                canvas.DrawString(Resources.cardiac_lvot_diam + " " + lvotDiam.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + ( "cm"), textDraw, textDrawBrush, canvasWidth - 400, this.textDistanceY + this.perimeterY * 0);
                // The area is computed as a circle with this diameter: a diameter of 2.000 cm
                // gives π × 1² = 3.142 cm².
                double area = Math.PI * Math.Pow(lvotDiam / 2, 2);
                String areaStr = area.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
                canvas.DrawString(Resources.cardiac_lvot_area + " " + areaStr + ("cm²"), textDraw, textDrawBrush, canvasWidth - 400, this.textDistanceY + this.perimeterY * 1);

                canvas.DrawString("D", labelPaint, labelPaintBrush, scaledX1, scaledY1 - (iconSize * mscaleX / 2));
                canvas.DrawString("D", labelPaint, labelPaintBrush, scaledX2, scaledY2 - (iconSize * mscaleY / 2));
            }
            else
            {
                
                // The general readout goes 400 pixels from the right edge or 70 from the left. It
                // uses the inherited textDistanceY when stacked, or Unstacked_textDistanceY
                // otherwise.
                canvas.DrawString(
                    this.valueText + " " + dis + (this.unitMM ? "mm" : "cm"),
                    textDraw, 
                    textDrawBrush, 
                    this.AIMeasureRight ? canvasWidth - 400 : 70, 
                    this.isStacked ? textDistanceY : Unstacked_textDistanceY);
                // The index text set through SetDistanceTextIdx labels both endpoints so several
                // calipers can be told apart.
                canvas.DrawString(distanceTextIdx, labelPaint, labelPaintBrush, scaledX1, scaledY1 - (iconSize * mscaleX / 2));
                canvas.DrawString(distanceTextIdx, labelPaint, labelPaintBrush, scaledX2, scaledY2 - (iconSize * mscaleY / 2));
            }

            // Flow style wins over the fixed system style. With neither set, the line appears only
            // while the user moves or drags the caliper, and at rest just the handles are shown.
            if (flowPaint)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(scaledX1, scaledY1, scaledX2, scaledY2);
                canvas.DrawPath(paintFlow, mPath);
            }
            else if (sysDistanceLineStyle)
            {
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(scaledX1, scaledY1, scaledX2, scaledY2);
                canvas.DrawPath(paint, mPath);
            } /* touch move */
            else if(!sysDistanceLineStyle)
            {
                if (touchMode.Equals(TouchMode.MOVE) || touchMode.Equals(TouchMode.DRAG))
                {

                    Console.WriteLine("touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                    mPath.Reset();
                    mPath.StartFigure();
                    mPath.AddLine(scaledX1, scaledY1, scaledX2, scaledY2);
                    canvas.DrawPath(paint, mPath);
                }
                else
                {
                    Console.WriteLine("xxxxx xx touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                    Console.WriteLine("xxxxx xx scaleX:" + mscaleX.ToString());
                    Console.WriteLine("xxxxx xx scaleY:" + mscaleY.ToString());
                    Console.WriteLine("xxxxx xx tranX:" + mtransX.ToString());
                    Console.WriteLine("xxxxx xx tranY:" + mtransY.ToString());
                }
            }
                

            // Each handle is drawn as a square of iconSize times the scale, centred on its
            // endpoint. For example, iconSize 20 at scale 2 gives a 40-pixel square starting 20
            // pixels up and left of the point.
            foreach (PlusIcons plusIcon in plusIcons)
            {
                float drawX = plusIcon.GetX() * mscaleX + mtransX;
                float drawY = plusIcon.GetY() * mscaleY + mtransY;
                drawX -= (iconSize * mscaleX / 2);
                drawY -= (iconSize * mscaleY / 2);
                if (flowPaint)
                {
                    // In flow mode the centring offset is half the midBall width rather than half
                    // the scaled icon size.
                    drawX = (plusIcon.GetX() * mscaleX) + mtransX - (midBall.GetWidthOfBall() / 2);
                    drawY = (plusIcon.GetY() * mscaleY) + mtransY - (midBall.GetWidthOfBall() / 2);
                    canvas.DrawImage(this.midBall.GetBitmap(), drawX, drawY, iconSize * mscaleX, iconSize * mscaleY);
                }
                else
                {
                    canvas.DrawImage(plusIcon.GetBitmap(), drawX, drawY, iconSize * mscaleX, iconSize * mscaleY);
                }
            }
            Console.WriteLine("plusIcons 1 x" + plusIcons[0].GetX().ToString() + ",plusIcons 1 y" + plusIcons[0].GetY().ToString());
            Console.WriteLine("plusIcons 1 x" + plusIcons[1].GetX().ToString() + ",plusIcons 1 y" + plusIcons[1].GetY().ToString());
            Console.WriteLine("point1 x" + point1.X.ToString() + ",point1 y" + point1.Y.ToString());
            Console.WriteLine("point2 x" + point2.X.ToString() + ",point2 y" + point2.Y.ToString());
            // Repositions the delete icon on every paint so it follows its handle while the handle
            // moves.
            if (canDelete)
            {
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                // The delete icon sits 10 image units above its handle, not 10 screen pixels.
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();

                float drawX = pointDelete.X * mscaleX + mtransX;
                float drawY = pointDelete.Y * mscaleY + mtransY;
                drawX -= (deleteBall.GetWidthOfBall() / 2);
                drawY -= (deleteBall.GetWidthOfBall() / 2);
                // The delete icon is drawn at a fixed 45 by 45 screen pixels whatever the zoom,
                // shifted by half the width of its bitmap.
                canvas.DrawImage(deleteBall.GetBitmap(), drawX, drawY, 45, 45);
            }
        }

        /// <summary>
        /// Handles down, move and up events, with all positions compared in screen pixels. It
        /// returns whether a move or drag gesture is active, so the caller can tell whether the
        /// caliper took the touch.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];

            int x = e.X;
            int y = e.Y;

            float scaleAndmoveX;
            float scaleAndmoveY;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // Every touch down starts from no gesture and no handle, so a touch that hits
                    // nothing leaves the caliper idle.
                    touchMode = TouchMode.NONE;
                    balID = -1;
                    scaleAndmoveX = pointMid.X * mscaleX + mtransX;
                    scaleAndmoveY = pointMid.Y * mscaleY + mtransY;

                    double tmpMidX = scaleAndmoveX - x;
                    double tmpMidY = scaleAndmoveY - y;
                    double distanceMid;
                    double distance;
                    distanceMid = Math.Sqrt(Math.Pow((tmpMidX), 2) + Math.Pow((tmpMidY), 2));
                    // A touch within the midBall width of the midpoint starts a whole-caliper move
                    // and records the midpoint as the origin.
                    if (distanceMid < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        this.mMotionDownX = e.X;
                        this.mMotionDownY = e.Y;
                        this.mScrollX = pointMid.X;
                        this.mScrollY = pointMid.Y;
                    }

                    foreach (PlusIcons plusIcon in plusIcons)
                    {
                        scaleAndmoveX = plusIcon.GetX() * mscaleX + mtransX;
                        scaleAndmoveY = plusIcon.GetY() * mscaleY + mtransY;

                        double tmpX = scaleAndmoveX - x;
                        double tmpY = scaleAndmoveY - y;

                        distance = Math.Sqrt(Math.Pow((tmpX), 2) + Math.Pow((tmpY), 2));

                        // A pending delete offer is resolved by this touch. A hit on the target
                        // handle swaps in the confirm bitmap and sets doDelete, while a miss just
                        // withdraws the offer.
                        if (canDelete && (plusIcon.GetID() == (deleteBallID)))
                        {
                            if (distance < plusIcon.GetWidthOfBall())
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
                        // A handle takes the touch only if the touch is within iconSize of it and
                        // no farther from it than from the midpoint. A handle hit therefore
                        // overrides a midpoint move, and the first qualifying handle in list order
                        // wins.
                        if (distance < plusIcon.GetWidthOfBall() && distance <= distanceMid)
                        {
                            balID = plusIcon.GetID();
                            touchMode = TouchMode.DRAG;
                            this.mMotionDownX = e.X;
                            this.mMotionDownY = e.Y;
                            this.mScrollX = plusIcon.GetX();
                            this.mScrollY = plusIcon.GetY();
                            break;
                        }
                    }
                    // The loop can break before it reaches the delete target, so the offer is
                    // cleared here in every case.
                    canDelete = false;

                    break;

                case AppConstant.MotionEvent.Move:
                    // Moves both endpoints together by the midpoint's travel, converted to image
                    // units.
                    if (touchMode == TouchMode.MOVE)
                    {
                        // The finger's travel is divided by the scale. For example, at scale 2,
                        // moving from x = 300 to x = 340 shifts the midpoint 20 image units from
                        // where it started.
                        scaleAndmoveX = mScrollX + (e.X - mMotionDownX) / mscaleX;
                        scaleAndmoveY = mScrollY + (e.Y - mMotionDownY) / mscaleY;
                        float offsetMidX = scaleAndmoveX - pointMid.X;
                        float offsetMidY = scaleAndmoveY - pointMid.Y;
                        // The shared offset is reduced so neither endpoint leaves the visible
                        // area, whose image-space bounds are -trans/scale and (canvas size -
                        // trans)/scale. The second handle is checked against the offset as the
                        // first one left it.
                        foreach (PlusIcons plusIcon in plusIcons)
                        {
                            if (plusIcon.GetX() + offsetMidX < (-mtransX) / mscaleX)
                            {
                                offsetMidX = (-mtransX) / mscaleX - (plusIcon.GetX());
                            }
                            else if (plusIcon.GetX() + offsetMidX > (canvasWidth - mtransX) / mscaleX)
                            {
                                offsetMidX = (canvasWidth - mtransX) / mscaleX - (plusIcon.GetX());
                            }

                            if (plusIcon.GetY() + offsetMidY < (-mtransY) / mscaleY)
                            {
                                offsetMidY = (-mtransY) / mscaleY - (plusIcon.GetY());
                            }
                            else if (plusIcon.GetY() + offsetMidY > (canvasHeight - mtransY) / mscaleY)
                            {
                                offsetMidY = (canvasHeight - mtransY) / mscaleY - (plusIcon.GetY());
                            }
                        }
                        // The offset is truncated to whole units and added to both handles, so the
                        // caliper keeps its shape.
                        foreach (PlusIcons plusIcon in plusIcons)
                        {
                            plusIcon.SetX((plusIcon.GetX() + (int)offsetMidX));
                            plusIcon.SetY((plusIcon.GetY() + (int)offsetMidY));
                        }
                        // Handles and points are separate Point copies, so the points are
                        // refreshed from the handles and the midpoint is recomputed for the next
                        // move step.
                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // mOffsetX and mOffsetY are subtracted in image units on every move, so
                        // the handle sits that far up and left of the finger's travel. At 96 DPI
                        // that is 10 units.
                        scaleAndmoveX = mScrollX + (e.X - mMotionDownX) / mscaleX - mOffsetX;
                        scaleAndmoveY = mScrollY + (e.Y - mMotionDownY) / mscaleY - mOffsetY;
                        // Unlike a move, the clamp here checks the dragged point's screen position
                        // against 0 and the canvas size, then converts the bound back to image
                        // units.
                        if (scaleAndmoveX * mscaleX + mtransX < 0)
                        {
                            scaleAndmoveX = (-mtransX) / mscaleX;
                        }
                        else if (scaleAndmoveX * mscaleX + mtransX > canvasWidth)
                        {
                            scaleAndmoveX = (canvasWidth - mtransX) / mscaleX;
                        }
                        if (scaleAndmoveY * mscaleY + mtransY < 0)
                        {
                            scaleAndmoveY = (-mtransY) / mscaleY;
                        }
                        else if (scaleAndmoveY * mscaleY + mtransY > canvasHeight)
                        {
                            scaleAndmoveY = (canvasHeight - mtransY) / mscaleY;
                        }
                        plusIcons[balID].SetX(((int)scaleAndmoveX));
                        plusIcons[balID].SetY(((int)scaleAndmoveY));
                        Console.WriteLine("balID " + balID.ToString());
                        Console.WriteLine("balIDDD " + plusIcons[balID].GetID().ToString());
                        // balID doubles as the list index, which works because the handles' IDs
                        // are 0 and 1 in list order.
                        if (balID == 0)
                        {
                            point1.X = plusIcons[balID].GetX();
                            point1.Y = plusIcons[balID].GetY();
                        }
                        else
                        {
                            point2.X = plusIcons[balID].GetX();
                            point2.Y = plusIcons[balID].GetY();
                        }

                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;

                    }
                    break;

                // Ending the gesture makes the method return false and hides the default-style
                // line on the next paint.
                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    break;
            }
            return (this.touchMode != TouchMode.NONE);
        }

        /// <summary>
        /// A long press within twice iconSize of the midpoint shows the delete icon. It always
        /// returns true, whether or not the press was close enough.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];
            float x = e.X;
            float y = e.Y;
            float scaleAndmoveX = pointMid.X * mscaleX + mtransX;
            float scaleAndmoveY = pointMid.Y * mscaleY + mtransY;
            float offsetCenterX = scaleAndmoveX - x;
            float offsetCenterY = scaleAndmoveY - y;
            double offsetTotal = Math.Sqrt(Math.Pow(offsetCenterX, 2) + Math.Pow(offsetCenterY, 2));

            if (offsetTotal < plusIcons[0].GetWidthOfBall() * 2)
            {
                pointDelete = new Point();
                this.deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", this.pointDelete);
                this.canDelete = true;
                // The icon goes on the endpoint with the smaller Y, which is the higher one on
                // screen when the Y scale is positive. Equal Y values pick endpoint 1.
                if (point1.Y < point2.Y)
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
        /// Converts density-independent units to pixels with rounding. For example, 10 at 120 DPI
        /// is 10 × 1.25 + 0.5 = 13 after truncation.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// Reads the horizontal DPI of the desktop through a Graphics for the null window handle
        /// and divides it by the 96 DPI baseline.
        /// </summary>
        private float GetScreenDensity()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (g.DpiX / 96);
            }
        }


        /// <summary>
        /// With this set, OnDraw strokes the line on every paint instead of only during a gesture.
        /// </summary>
        public void SetSysDistanceLineStyle(bool sysDistanceLineStyle)
        {
            this.sysDistanceLineStyle = sysDistanceLineStyle;
        }


        /// <summary>
        /// Switches the line to the green flow pen and the endpoints to the midBall image.
        /// </summary>
        public void SetFlowPaint(bool set)
        {
            flowPaint = set;
        }


        /// <summary>
        /// Recolours the default line pen, both text brushes and the handle images. The flow pen
        /// stays green.
        /// </summary>
        public void SetDistanceColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            textDrawBrush.Color = color;
            labelPaintBrush.Color = color;
            this.SetPlusIconsRes(color);
        }

        /// <summary>
        /// Returns the value from the last OnDraw, in mm or cm as set by setUnitMM, and 0 before
        /// the first paint.
        /// </summary>
        public float getDistance()
        {
            return (float)distance;
        }


        /// <summary>
        /// Tells the owner that the user confirmed the delete offer.
        /// </summary>
        public bool GetDoDelet()
        {
            return doDelete;
        }


        /// <summary>
        /// The stored Y is multiplied by the resolution factor. It is only used for the general
        /// readout when the view is not stacked.
        /// </summary>
        public void SetTextDistanceY(float Unstacked_textDistanceY)
        {
            this.Unstacked_textDistanceY = Unstacked_textDistanceY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }


        public void SetDistanceTextNum(string distanceTextNum)
        {
            this.distanceTextNum = distanceTextNum;
        }

        /// <summary>
        /// Sets the text drawn at both endpoints for types without ED, ES or D labels.
        /// </summary>
        public void SetDistanceTextIdx(string distanceTextNum)
        {
            this.distanceTextIdx = distanceTextNum;
        }


        /// <summary>
        /// Formats the last drawn distance with three decimals and a period separator for reports.
        /// </summary>
        public string GetReportDistance()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3}", distance);
        }

        /// <summary>
        /// Returns a copy of the endpoint in image coordinates. Changing the copy has no effect on
        /// the caliper.
        /// </summary>
        public Point getDistancePoint1()
        {
            return this.point1;
        }
        public Point getDistancePoint2()
        {
            return this.point2;
        }
        public Color getDistanceColor()
        {
            return this.color;
        }

        /// <summary>
        /// Converts both offsets through the current screen density before storing them.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            this.mOffsetX = DipToPx(offsetX);
            this.mOffsetY = DipToPx(offsetY);
        }

        /// <summary>
        /// Yellow and magenta also match any colour with the same ARGB value, not only the named
        /// colours. Any colour that matches no branch gets the default white handle image.
        /// </summary>
        private void SetPlusIconsRes(Color color)
        {
            if (color == Color.Yellow || (color.ToArgb() == Color.Yellow.ToArgb()))
            {
                for (int i = 0; i < plusIcons.Count;i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_yellow.png");
                }
            }
            else if (color == Color.Green || color == Color.LimeGreen || color == ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
                }
            }
            else if (color == Color.Magenta || (color.ToArgb() == Color.Magenta.ToArgb()))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_magenta.png");
                }
            }
            else
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster.png");
                }
            }
        }

        /// <summary>
        /// Updates the bounds used to clamp moves and drags without moving the endpoints.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// Applies from the next OnDraw, which recomputes distance in the new unit.
        /// </summary>
        public void setUnitMM(bool unitMM)
        {
            this.unitMM = unitMM;
        }

        /// <summary>
        /// Only the LVDD and LVDS types read this flag.
        /// </summary>
        public void SetHideValue(bool hideValue)
        {
            this.hideValue = hideValue;
        }

        public void setValueText(String valueText)
        {
            this.valueText = valueText;
        }

        /// <summary>
        /// Picks the right-side position for the general readout.
        /// </summary>
        public void setAIMeasureRight(bool AIMeasureRight)
        {
            this.AIMeasureRight = AIMeasureRight;
        }

        public override int getMeasureValueCnt()
        {
            return this.measureValueCnt;
        }

        /// <summary>
        /// Only the OBS_GYN_2D_DISTANCE case builds a JSON object, from the image-space endpoints,
        /// the last drawn distance and the line colour. For every other type jObject stays null, so
        /// the method returns null.
        /// </summary>
        public override Newtonsoft.Json.Linq.JObject toExportJson()
        {
            Newtonsoft.Json.Linq.JObject jObject = null;
            String type = "";
            switch (this.type)
            {
                case ExaminationTypes.OBS_GYN_2D_DISTANCE:
                    type = "Distance";
                    jObject = JsonData.getDistance(
                            type,
                            getDistancePoint1().X, getDistancePoint1().Y,
                            getDistancePoint2().X, getDistancePoint2().Y,
                            getDistance(),
                            this.paint.Color);
                    break;
                case ExaminationTypes.CARDIAC_2D_LVDS:
                    type = "Distance_ES_Length";
                    break;
                case ExaminationTypes.CARDIAC_2D_LVDD:
                    type = "Distance_ED_Length";
                    break;
                case ExaminationTypes.CARDIAC_LVOT:
                    type = "Distance_LVOT";
                    break;
            }
            return jObject;
        }


        /// <summary>
        /// A draggable handle holding a bitmap, a private copy of its position and an ID taken from
        /// a static counter.
        /// </summary>
        private class PlusIcons
        {
            public static int count;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(String resourceName, Point point)
            {
                // The counter resets once it passes 1, so handles created in pairs get IDs 0 and
                // 1. The list lookups by balID and deleteBallID depend on this.
                if (count > 1)
                {
                    count = 0;
                }
                this.id = count++;
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                String[] resource = assembly.GetManifestResourceNames();
                foreach(String s in resource)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + s);
                }
                // Loads the bitmap from an embedded resource in the running assembly by its full
                // manifest name.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Every handle reports the same static iconSize, which serves as both its drawn size
            /// and its hit radius.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            /// <summary>
            /// Unlike the width, this returns the bitmap's own pixel height.
            /// </summary>
            public int GetHeightOfBall()
            {
                return bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }
            /// <summary>
            /// Replaces only the image. The position and ID stay the same.
            /// </summary>
            public void SetBitmap(String resourceName)
            {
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
            public int GetID()
            {
                return id;
            }
        }

        /// <summary>
        /// The delete icon that OnLongPress creates and OnDraw positions above the chosen handle
        /// each paint.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;


            public DeleteIcons(String resourceName, Point point)
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            /// <summary>
            /// Its width comes from the loaded bitmap, so swapping to the confirm image can change
            /// the centring offset used in OnDraw.
            /// </summary>
            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }
            public void SetDeleteBitmap(String resourceName)
            {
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
}
