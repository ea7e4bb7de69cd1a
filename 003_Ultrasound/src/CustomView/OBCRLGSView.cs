/*
 * Draws and edits a single two-endpoint caliper line over a zoomable image, and turns its length
 * into a table-interpolated age string and a date string. Endpoints are kept in image coordinates.
 * Every drawing and touch method receives the current transform as a values array and maps with
 * screen = image * scale + translation. init must run first to build the pens, the two endpoint
 * icons and the lookup tables; then startOBCRLGS or startImportOBCRLGS places the line. Touch
 * handling moves the whole line or one endpoint and sets calAge on release, so the next OnDraw
 * recomputes the age once; a long press near the midpoint arms a delete icon that the next press
 * on the marked endpoint confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Bitmap = System.Drawing.Bitmap;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    public class OBCRLGSView : MeasurementManagerView
    {
        /// <summary>
        /// These are in image coordinates and must stay equal to the positions held by plusIcons[0]
        /// and plusIcons[1], which the touch code updates first and then copies back here.
        /// </summary>
        private Point point1, point2; // line end points
        /// <summary>
        /// Index into plusIcons of the endpoint that carries the delete icon, chosen in
        /// OnLongPress.
        /// </summary>
        private int deleteBallID;
        /// <summary>
        /// pointMid is the integer midpoint of the two endpoints, recomputed after every change and
        /// used as the grab handle for moving the whole line.
        /// </summary>
        private Point pointMid, pointDelete;
        private Pen endPoints;
        private Font textDraw;
        private SolidBrush textDrawBrush;
        /// <summary>
        /// Set by OnLongPress and cleared on the next Down event, whether or not that press
        /// confirms deletion.
        /// </summary>
        private bool canDelete = false;
        private string distanceTextNum;
        private string distanceTextIdx;
        /// <summary>
        /// Last on-screen length multiplied by cmPerPx, computed in OnDraw and read by GetDistance
        /// and the export.
        /// </summary>
        private double distance;
        private float perimeterY;
        private float textDistanceX;
        private string distanceValue;

        /// <summary>
        /// Holds exactly two icons, index 0 for point1 and index 1 for point2; the drag code relies
        /// on each icon's id equalling its list index.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();
        private int balID;
        private DeleteIcons deleteBall;
        private AddIconOnEnd midBall;

        private Pen paint;
        private Color color;
        /// <summary>
        /// NONE when idle, MOVE while the midpoint handle drags the whole line, DRAG while a single
        /// endpoint is dragged.
        /// </summary>
        private TouchMode touchMode = TouchMode.NONE;

        private Graphics canvas;
        private float mMotionDownX, mMotionDownY; // Where did the user begin touching the screen? 
        /// <summary>
        /// Despite the wording, these hold the image-space position of the grabbed handle at the
        /// moment of the Down event.
        /// </summary>
        private float mScrollX, mScrollY; // By how far is the image moved on the screen right now? 
        private double radCircle = 0;

        private Font labelPaint;
        private SolidBrush labelPaintBrush;

        private Pen paintFlow;

        private GraphicsPath mPath;
        private int OBType;

        /// <summary>
        /// Shared by every instance. It is set from the canvas height in both start methods and
        /// used both as the drawn icon size and as the hit radius. Example: canvasHeight 810 with
        /// factor 1 gives 810/40 = 20, because the integer division runs before the float divide.
        /// </summary>
        static float iconSize;

        public int canvasWidth;
        private int canvasHeight;
        private System.Runtime.Remoting.Contexts.Context _context;

        private enum TouchMode
        {
            NONE,
            MOVE,
            DRAG
        }

        private bool doDelete;

        /// <summary>
        /// Builds the fonts, brushes and dashed pen, creates the two endpoint icons and loads the
        /// lookup tables for the given type. It must run before any other method, because they all
        /// use these objects.
        /// </summary>
        public void init(int OBCRLGSType)
        {
            this.OBType = OBCRLGSType;
            this.textDraw = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            // The first Font only supplies the family; this one replaces it with a size scaled by
            // the resolution factor over the DPI factor.
            this.textDraw = new Font(this.textDraw.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), this.textDraw.Style);
            this.textDrawBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            // Vertical gap between the length readout and the age readout below it, scaled like
            // the fonts.
            this.perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            this.labelPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelPaint = new Font(this.labelPaint.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), this.labelPaint.Style);
            this.labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            this.paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2);
            this.paint.DashStyle = DashStyle.Custom;
            // GDI+ measures a custom dash pattern in multiples of the pen width, so with width 2
            // this gives 10-pixel dashes and 40-pixel gaps.
            paint.DashPattern = new float[] { 5, 20 };
            paint.DashOffset = 10;

            this.paint.LineJoin = LineJoin.Round;
            this.paint.StartCap = this.paint.EndCap = LineCap.Round;
            this.distance = 0;
            this.mPath = new GraphicsPath();

            this.endPoints = new Pen(Color.White);
            this.point1 = new Point();
            this.point2 = new Point();

            // Point is a struct, so each icon keeps its own copy: later changes to point1 or
            // point2 do not reach the icons and must be synced explicitly. Created here as a pair,
            // the icons receive ids 0 and 1.
            this.plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point1));
            this.plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point2));

            this.pointMid = new Point();
            this.midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", this.pointMid, 0);

            // Default drag offset of 10 dp, converted to pixels using the screen DPI.
            this.mOffsetX = DipToPx(10);
            this.mOffsetY = DipToPx(10);

            this.initChart(OBCRLGSType);
        }

        private bool flowPaint = false;

        /// <summary>
        /// Places a fresh horizontal line, 100 screen pixels long, at one third of the canvas width
        /// and height, then inverts the transform to store it in image space. Example: a 900x600
        /// canvas with translation 0 and scale 1 gives point1 (300,200), point2 (400,200) and
        /// midpoint (350,200).
        /// </summary>
        public void startOBCRLGS(int canvasWidth, int canvasHeight, float[] values)
        {
            // Only the scale and translation entries are read, so the mapping covers zoom and pan
            // on each axis independently.
            float mTransX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mTransY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            var lineInitPosX = canvasWidth / 3;
            var lineInitPosY = canvasHeight / 3;

            var lineInitLen = 100;

            this.point1.X = (int)((lineInitPosX - mTransX) / mScaleX);
            this.point1.Y = (int)((lineInitPosY - mTransY) / mScaleY);

            this.point2.X = (int)((lineInitPosX + lineInitLen - mTransX) / mScaleX);
            this.point2.Y = (int)((lineInitPosY - mTransY) / mScaleY);

            // Forces the next OnDraw to compute the age for the new line.
            calAge = true;

            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            this.pointMid.X = (point1.X + point2.X) / 2;
            this.pointMid.Y = (point1.Y + point2.Y) / 2;

            this.plusIcons[0].SetX(this.point1.X);
            this.plusIcons[0].SetY(this.point1.Y);
            this.plusIcons[1].SetX(this.point2.X);
            this.plusIcons[1].SetY(this.point2.Y);
        }

        /// <summary>
        /// Restores a line whose endpoints are already in image coordinates, so no transform is
        /// applied; it also clears any pending deletion.
        /// </summary>
        public void startImportOBCRLGS(int canvasWidth, int canvasHeight, int lineStartX,int lineStartY,int lineEndX ,int lineEndY)
        {

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            this.point1.X = lineStartX;
            this.point1.Y = lineStartY;

            this.point2.X = lineEndX;
            this.point2.Y = lineEndY;
           
            this.pointMid.X = (point1.X + point2.X) / 2;
            this.pointMid.Y = (point1.Y + point2.Y) / 2;

            this.plusIcons[0].SetX(this.point1.X);
            this.plusIcons[0].SetY(this.point1.Y);
            this.plusIcons[1].SetX(this.point2.X);
            this.plusIcons[1].SetY(this.point2.Y);

            // Computed the same way as in startOBCRLGS, because this shared size drives both
            // drawing and hit testing.
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            this.doDelete = false;
            calAge = true;
        }




        private int type;

        /// <summary>
        /// Maps both endpoints to screen space and measures the length there, multiplied by
        /// cmPerPx. It then draws the readouts, the endpoint labels, the dashed line during a
        /// gesture, the endpoint icons and, if armed, the delete icon.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {

            Graphics canvas = e.Graphics;
            float mTransX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mTransY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            var x1 = point1.X * mScaleX + mTransX;
            var y1 = point1.Y * mScaleY + mTransY;
            var x2 = point2.X * mScaleX + mTransX;
            var y2 = point2.Y * mScaleY + mTransY;

            double distanceX = x2 - x1;
            double distanceY = y2 - y1;
            // The length is measured after scaling, so cmPerPx has to be the size of one screen
            // pixel at the current zoom. Example: screen endpoints (100,100) and (400,500) are 500
            // px apart; with cmPerPx 0.01 the result is 5.0 cm.
            distance = Math.Sqrt(Math.Pow(distanceX, 2) + Math.Pow(distanceY, 2)) * cmPerPx;

            distanceValue = distance.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
          
            canvas.DrawString(this.OBTypeName + " " + distanceValue + "cm", this.textDraw, this.textDrawBrush, 70, this.textDistanceY);

            // While an endpoint is being dragged the age reads "---" instead of being recomputed
            // on every frame.
            if (touchMode == TouchMode.DRAG)
            {
                canvas.DrawString(Resources.ob_fetal_age + " ---", this.textDraw, this.textDrawBrush, 70, this.textDistanceY + perimeterY);
            }
            else
            {
                // calAge is set by the start methods and on Up. The table lookup, which also
                // updates eddValue, therefore runs once per finished gesture rather than on every
                // paint.
                if (calAge)
                {
                    calAge = false;
                    ageValue = calculateAge(distance);
                }
                canvas.DrawString(Resources.ob_fetal_age + " " + ageValue, this.textDraw, this.textDrawBrush, 70, this.textDistanceY + this.perimeterY);
            }
            // Each label sits above its endpoint by twice the shared icon size, measured in screen
            // pixels.
            canvas.DrawString(OBTypeName,  labelPaint, labelPaintBrush, x1,  y1 - plusIcons[0].GetWidthOfBall() * 2);
            canvas.DrawString(OBTypeName,  labelPaint, labelPaintBrush, x2,  y2 - plusIcons[1].GetWidthOfBall() * 2);


            // The dashed line itself is drawn only while MOVE or DRAG is active.
            if (touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG)
            {
                Console.WriteLine("touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                this.mPath.Reset();
                this.mPath.StartFigure();
                this.mPath.AddLine(x1, y1, x2, y2);
                canvas.DrawPath(this.paint, this.mPath);
            }
            else
            {
                Console.WriteLine("xxxxx xx touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                Console.WriteLine("xxxxx xx scaleX:" + mScaleX.ToString());
                Console.WriteLine("xxxxx xx scaleY:" + mScaleY.ToString());
                Console.WriteLine("xxxxx xx tranX:" + mTransX.ToString());
                Console.WriteLine("xxxxx xx tranY:" + mTransY.ToString());
            }


            foreach (var p in this.plusIcons)
            {

                // Icons are centred on their endpoint and sized with the zoom, so they keep a
                // fixed size relative to the image.
                float plusIconX = p.GetX() * mScaleX + mTransX;
                float plusIconY = p.GetY() * mScaleY + mTransY;
                plusIconX -= iconSize * mScaleX / 2;
                plusIconY -= iconSize * mScaleY / 2;
                canvas.DrawImage(p.GetBitmap(), plusIconX, plusIconY, iconSize * mScaleX, iconSize * mScaleY);
            }

            Console.WriteLine("plusIcons 1 x" + plusIcons[0].GetX().ToString() + ",plusIcons 1 y" + plusIcons[0].GetY().ToString());
            Console.WriteLine("plusIcons 1 x" + plusIcons[1].GetX().ToString() + ",plusIcons 1 y" + plusIcons[1].GetY().ToString());

            Console.WriteLine("point1 x" + point1.X.ToString() + ",point1 y" + point1.Y.ToString());
            Console.WriteLine("point2 x" + point2.X.ToString() + ",point2 y" + point2.Y.ToString());

            if (canDelete)
            {
                // The delete icon follows the chosen endpoint, 10 image units above it. It is
                // drawn at a fixed 45x45 screen size and centred using its bitmap width.
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);

                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();

                float deleteBallX = pointDelete.X * mScaleX + mTransX;
                float deleteBallY = pointDelete.Y * mScaleY + mTransY;
                deleteBallX -= deleteBall.GetWidthOfBall() / 2;
                deleteBallY -= deleteBall.GetWidthOfBall() / 2;
                canvas.DrawImage(deleteBall.GetBitmap(), deleteBallX, deleteBallY, 45, 45);
            }
        }

        /// <summary>
        /// Down picks the gesture, Move applies it and Up ends it. The return value tells whether a
        /// gesture is still active after this event.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float mTransX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mTransY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];


            int x = e.X;
            int y = e.Y;

            float ex, ey;
            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    this.touchMode = TouchMode.NONE;
                    this.balID = -1;

                    // Midpoint hit test: a press closer than the icon size, in screen pixels,
                    // starts MOVE.
                    ex = pointMid.X * mScaleX + mTransX;
                    ey = pointMid.Y * mScaleY + mTransY;

                    var distancePOX = ex - x;
                    var distancePOY = ey - y;

                    double distancePO = Math.Sqrt(Math.Pow(distancePOX, 2) + Math.Pow(distancePOY, 2));
                    if (distancePO < this.midBall.GetWidthOfBall())
                    {
                        this.touchMode = TouchMode.MOVE;
                        this.mMotionDownX = x;
                        this.mMotionDownY = y;
                        this.mScrollX = this.pointMid.X;
                        this.mScrollY = this.pointMid.Y;
                    }
                    
                    foreach (var p in this.plusIcons)
                    {
                        ex = p.GetX() * mScaleX + mTransX;
                        ey = p.GetY() * mScaleY + mTransY;

                        distancePOX = ex - x;
                        distancePOY = ey - y;

                        double distanceBall = Math.Sqrt(Math.Pow(distancePOX, 2) + Math.Pow(distancePOY, 2));
                        // With delete armed, a press on the marked endpoint sets doDelete and
                        // swaps the delete bitmap; a press anywhere else simply disarms it.
                        if (canDelete == true && p.GetID() == deleteBallID)
                        {
                            if (distanceBall < p.GetWidthOfBall())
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

                        // An endpoint hit overrides the midpoint only when it is at least as close
                        // as the midpoint; it switches to DRAG, and the break keeps the first
                        // matching endpoint.
                        if (distanceBall < p.GetWidthOfBall() && distanceBall <= distancePO)
                        {
                            this.balID = p.GetID();

                            touchMode = TouchMode.DRAG;
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = p.GetX();
                            mScrollY = p.GetY();
                            break;
                        }
                    }
                    // Delete is disarmed on every Down, including right after a confirmed
                    // deletion.
                    canDelete = false;

                    break;
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {

                        // This is the midpoint's start position plus the pointer travel converted
                        // to image units. Subtracting the current midpoint leaves only the step
                        // not yet applied by earlier Move events.
                        float movingX = mScrollX + (x - this.mMotionDownX) / mScaleX;
                        float movingY = mScrollY + (y - this.mMotionDownY) / mScaleY;


                        float offsetX = movingX - pointMid.X;
                        float offsetY = movingY - pointMid.Y;


                        // Shrinks the offset so that no endpoint leaves the visible part of the
                        // image, which spans -trans/scale to (canvasWidth - trans)/scale in image
                        // units. Example: scale 2, translation -100 and width 800 give 50..450.
                        foreach (var p in plusIcons)
                        {
                            if (p.GetX() + offsetX < -mTransX / mScaleX)
                            {
                                offsetX = -mTransX / mScaleX - p.GetX();
                            }
                            else if (p.GetX() + offsetX > (canvasWidth - mTransX) / mScaleX)
                            {
                                offsetX = (canvasWidth - mTransX) / mScaleX - p.GetX();
                            }

                            if (p.GetY() + offsetY < -mTransY / mScaleY)
                            {
                                offsetY = -mTransY / mScaleY - p.GetY();
                            }
                            else if (p.GetY() + offsetY > (canvasHeight - mTransY) / mScaleY)
                            {
                                offsetY = (canvasHeight - mTransY) / mScaleY - p.GetY();
                            }
                        }

                        // Both icons receive the same truncated offset, so the line keeps its
                        // length and direction; point1, point2 and the midpoint are then synced
                        // from the icons.
                        foreach (var p in plusIcons)
                        {
                            p.SetX(p.GetX() + (int)offsetX);
                            p.SetY(p.GetY() + (int)offsetY);
                        }

                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();

                        this.pointMid.X = (point1.X + point2.X) / 2;
                        this.pointMid.Y = (point1.Y + point2.Y) / 2;

                    }
                    else if (this.touchMode == TouchMode.DRAG && this.balID > -1)
                    {
                        // The dragged endpoint goes to its start position plus the pointer travel,
                        // minus mOffsetX and mOffsetY in image units, so it sits up and to the
                        // left of where pure tracking would put it.
                        float movingX = mScrollX + (x - mMotionDownX) / mScaleX - mOffsetX;
                        float movingY = mScrollY + (y - mMotionDownY) / mScaleY - mOffsetY;

                        // The clamp is checked in screen space against the canvas, and the clamped
                        // value is converted back to image units.
                        if (movingX * mScaleX + mTransX < 0)
                        {
                            movingX = -mTransX / mScaleX;
                        }
                        else if (movingX * mScaleX + mTransX > canvasWidth)
                        {
                            movingX = (canvasWidth - mTransX) / mScaleX;
                        }

                        if (movingY * mScaleY + mTransY < 0)
                        {
                            movingY = -mTransY / mScaleY;
                        }
                        else if (movingY * mScaleY + mTransY > canvasHeight)
                        {
                            movingY = (canvasHeight - mTransY) / mScaleY;
                        }

                        this.plusIcons[this.balID].SetX((int)movingX);
                        this.plusIcons[this.balID].SetY((int)movingY);

                        Console.WriteLine("balID " + balID.ToString());
                        Console.WriteLine("balIDDD " + plusIcons[balID].GetID().ToString());

                        // balID is the icon id, which equals its index, so 0 updates point1 and
                        // any other value updates point2.
                        if (this.balID == 0)
                        {
                            point1.X = plusIcons[balID].GetX();
                            point1.Y = plusIcons[balID].GetY();
                        }
                        else
                        {
                            point2.X = plusIcons[balID].GetX();
                            point2.Y = plusIcons[balID].GetY();
                        }

                        this.pointMid.X = (point1.X + point2.X) / 2;
                        this.pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    break;
                case AppConstant.MotionEvent.Up:
                    // Ending the gesture lets the next paint recompute and show the age.
                    touchMode = TouchMode.NONE;

                    calAge = true;
                    break;
            }

            return this.touchMode != TouchMode.NONE;
        }
        /// avoid axis, end point can drag
        private int mOffsetX, mOffsetY;

        /// <summary>
        /// A long press within the icon size of the midpoint creates a new delete icon and arms it
        /// on the endpoint with the smaller Y; when both Y values are equal, endpoint 1 is chosen.
        /// Returns true whether or not the press hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            float x = e.X;
            float y = e.Y;


            float ex = pointMid.X * mScaleX + mTransX;
            float ey = pointMid.Y * mScaleY + mTransY;

            float distancePOX = ex - x;
            float distancePOY = ey - y;

            double distancePO = Math.Sqrt(Math.Pow(distancePOX, 2) + Math.Pow(distancePOY, 2));
            if (distancePO < this.plusIcons[0].GetWidthOfBall())
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                this.canDelete = true;

                if (point1.Y < point2.Y)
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
        /// Recolours the line and the readouts; SetDistanceColor below also recolours the endpoint
        /// labels.
        /// </summary>
        public void SetMeasureColor(Color color)
        {
            this.paint.Color = color;
            this.textDrawBrush.Color = color;
        }
        public void SetFlowPaint(bool set)
        {
            this.flowPaint = set;
        }
        public void SetDistanceColor(Color color)
        {
            this.color = color;
            this.paint.Color = color;
            this.textDrawBrush.Color = color;
            this.labelPaintBrush.Color = color;
        }
        public float GetDistance()
        {
            return (float)this.distance;
        }
        public bool GetDoDelete()
        {
            return this.doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
        }
        /// <summary>
        /// The stored Y is scaled by the same resolution factor as the fonts, and the age line is
        /// drawn perimeterY below it.
        /// </summary>
        public void SetTextDistanceY(float textDistanceY)
        {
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

        /// <summary>
        /// distanceValue is only set in OnDraw, so this getter reflects the most recent paint.
        /// </summary>
        public string getDistanceValue()
        {
            return distanceValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// ageValue and eddValue are "---" until a lookup succeeds, and ageValue returns to "---"
        /// whenever a length falls outside the table.
        /// </summary>
        public string getFetalAge()
        {
            return ageValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Returns the raw interpolated value with a leading space, unless the last lookup was out
        /// of range, in which case the older age value is not reported.
        /// </summary>
        public string getAge()
        {
            if(ageValue == "---")
            {
                return "---";
            }
            return " " + age.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public string getEDDAge()
        {
            return eddValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Parallel tables read by the same index: ascending lengths, and the matching values used
        /// for interpolation.
        /// </summary>
        private List<float> CRLGSArrayList = new List<float>();
        private List<float> CRLGSGAArrayList = new List<float>();
        private List<float> CRLGSFAArrayList = new List<float>();
        private string ageValue = "---";
        private string eddValue = "---";

        private double age;
        private bool calAge = false;
        /// <summary>
        /// Set by initChart; it stays blank for types other than 24 and 25.
        /// </summary>
        private string OBTypeName = "";

        /// <summary>
        /// Fills the tables and the display name for type 24 or 25; any other type leaves the
        /// tables empty and the name blank.
        /// </summary>
        private void initChart(int OBType)
        {
            CRLGSArrayList.Clear();
            CRLGSGAArrayList.Clear();
            CRLGSFAArrayList.Clear();
            switch (OBType)
            {
                case 24:
                    OBTypeName = Resources.ob_crl;
                    CRLGSArrayList.AddRange(new float[] { 0.222017f, 0.323257f, 0.458221f, 0.633076f, 0.853455f, 1.12393f, 1.44749f, 1.82517f, 2.25575f, 2.73569f, 3.25926f, 3.81889f, 4.40564f, 5.00986f, 5.62178f, 6.23223f, 6.83319f, 7.41828f, 7.98308f, 8.5254f, 9.04534f, 9.54531f, 10.03f, 10.5061f, 10.9826f, 11.4704f, 11.9826f, 12.5346f, 13.1446f, 13.8342f });
                    CRLGSGAArrayList.AddRange(new float[] { 5.0f, 5.5f, 6.0f, 6.5f, 7.0f, 7.5f, 8.0f, 8.5f, 9.0f, 9.5f, 10.0f, 10.5f, 11.0f, 11.5f, 12.0f, 12.5f, 13.0f, 13.5f, 14.0f, 14.5f, 15.0f, 15.5f, 16.0f, 16.5f, 17.0f, 17.5f, 18.0f, 18.5f, 19.0f, 19.5f });
                    CRLGSFAArrayList.AddRange(new float[] { 3.0f, 3.5f, 4.0f, 4.5f, 5.0f, 5.5f, 6.0f, 6.5f, 7.0f, 7.5f, 8.0f, 8.5f, 9.0f, 9.5f, 10.0f, 10.5f, 11.0f, 11.5f, 12.0f, 12.5f, 13.0f, 13.5f, 14.0f, 14.5f, 15.0f, 15.5f, 16.0f, 16.5f, 17.0f, 17.5f });
                    break;

                case 25:
                    OBTypeName = Resources.ob_gs;
                    CRLGSArrayList.AddRange(new float[] { 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1.0f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f, 1.6f, 1.7f, 1.8f, 1.9f, 2.0f, 2.1f, 2.2f, 2.3f, 2.4f, 2.5f, 2.6f, 2.7f, 2.8f, 2.9f, 3.0f });
                    CRLGSGAArrayList.AddRange(new float[] { 34.9f, 35.8f, 36.6f, 37.5f, 38.4f, 39.3f, 40.2f, 41.1f, 41.9f, 42.8f, 43.7f, 44.6f, 45.5f, 46.3f, 47.2f, 48.1f, 49.0f, 49.9f, 50.8f, 51.6f, 52.5f, 53.4f, 54.3f, 55.2f, 56.0f, 56.9f, 57.8f, 58.7f, 59.6f });
                    // Divides each entry by 7 to match the scale calculateAge expects: the whole
                    // part becomes the W figure and the fraction times 7 becomes the D figure.
                    for (int counter = 0; counter < CRLGSGAArrayList.Count; counter++)
                    {
                        float daysTemp = CRLGSGAArrayList[counter] / 7;
                        CRLGSGAArrayList[counter] = daysTemp;
                    }
                    CRLGSFAArrayList.AddRange(new float[] { 20.9f, 21.8f, 22.6f, 23.5f, 24.4f, 25.3f, 26.2f, 27.1f, 27.9f, 28.8f, 29.7f, 30.6f, 31.5f, 32.3f, 33.2f, 34.1f, 35.0f, 35.9f, 36.8f, 37.6f, 38.5f, 39.4f, 40.3f, 41.2f, 42.0f, 42.9f, 43.8f, 44.7f, 45.6f });
                    for (int counter = 0; counter < CRLGSFAArrayList.Count; counter++)
                    {
                        float daysTemp = CRLGSFAArrayList[counter] / 7;
                        CRLGSFAArrayList[counter] = daysTemp;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns "---" outside the table range. Otherwise it linearly interpolates between the
        /// two surrounding entries, stores the result in age, sets eddValue and formats the value
        /// as weeks and days. Example for type 25: 0.25 lies between 0.2 and 0.3, whose scaled
        /// values are 34.9/7 ≈ 4.986 and 35.8/7 ≈ 5.114, giving age ≈ 5.05 and "5W 1D".
        /// </summary>
        private string calculateAge(double distance)
        {
            if (distance < CRLGSArrayList[0])
            {
                return "---";
            }
            if (distance > CRLGSArrayList[CRLGSArrayList.Count - 1])
            {
                return "---";
            }

            // Values below the first entry have already returned, so the first entry can only
            // match exactly, and counter - 1 is never -1.
            for (int counter = 0; counter < CRLGSArrayList.Count; counter++)
            {
                if (distance == CRLGSArrayList[counter])
                {
                    age = CRLGSGAArrayList[counter];
                    break;
                }
                else if (distance < CRLGSArrayList[counter])
                {

                    float distanceSmallX = CRLGSArrayList[counter - 1];
                    float ageSmallX = CRLGSGAArrayList[counter - 1];
                    float distanceLargeX = CRLGSArrayList[counter];
                    float ageLargeX = CRLGSGAArrayList[counter];
                    age = ageSmallX + (float)((distance - distanceSmallX) * ((ageLargeX - ageSmallX) / (distanceLargeX - distanceSmallX)));
                    break;
                }
            }

            int GAWeeks = 0;
            int GADays = 0;
            GAWeeks = (int)Math.Floor(age);
            // Days round up, so a fraction above 6/7 yields 7, which rolls into the next week.
            // Example: age 7.9 gives 0.9 * 7 = 6.3, ceiling 7, reported as 8W 0D.
            GADays = (int)Math.Ceiling((age - Math.Floor(age)) * 7);
            if (GADays == 7)
            {
                GAWeeks = GAWeeks + 1;
                GADays = 0;
            }

            // Total days passed to calculateEDD; for example 5W 1D gives 36.
            int TDays = (GAWeeks * 7) + GADays;
            eddValue = calculateEDD(TDays);
            return (GAWeeks.ToString() + "W" + " " + GADays.ToString() + "D");
        }
        /// <summary>
        /// Adds 280 minus the given days to the current local date and formats the result as
        /// MM/dd/yyyy under en-US. Example: 36 days gives a date 244 days from today.
        /// </summary>
        private string calculateEDD(int GADays)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            string dtFormat = "MM/dd/yyyy";
            int days = 280 - GADays;
            DateTime treatmentDate = new DateTime();
            treatmentDate = DateTime.Now;
            return treatmentDate.AddDays(days).ToString(dtFormat, cul);
        }
        /// <summary>
        /// Scales by DPI over 96 and adds 0.5 before truncating. Example: 10 dp at 144 dpi gives 10
        /// * 1.5 + 0.5 = 15.5, which truncates to 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            var scale = this.GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }
        /// <summary>
        /// Reads the DPI from a Graphics for the whole screen (window handle zero) and disposes it
        /// as soon as the value is taken.
        /// </summary>
        private float GetScreenDensity()
        {
            // 96 dpi is standard screen density.
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96;
            }
        }
        /// <summary>
        /// Replaces the drag offset, given in dp, that endpoint dragging subtracts from the pointer
        /// position.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            this.mOffsetX = DipToPx(offsetX);
            this.mOffsetY = DipToPx(offsetY);
        }
        /// <summary>
        /// Endpoint icon holding a bitmap loaded from an embedded resource and its own copy of the
        /// endpoint position.
        /// </summary>
        private class PlusIcons
        {
            public static int count = 0;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                // The static counter wraps after two ids, so each pair of icons created together
                // gets ids 0 and 1, matching their list positions.
                if (count > 1)
                {
                    count = 0;
                }
                this.id = count++;
                var assembly = Assembly.GetExecutingAssembly();

                string[] resourceNames = assembly.GetManifestResourceNames();
                foreach (var _resourceName in resourceNames)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + _resourceName);
                }

                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// The hit-test width is the shared iconSize, not the bitmap width.
            /// </summary>
            public float GetWidthOfBall()
            {
                return OBCRLGSView.iconSize;
            }

            public int GetHeightOfBall()
            {
                return this.bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public void SetBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream(resourceName))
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
        /// Delete marker with its bitmap and position; unlike PlusIcons, its width for centring
        /// comes from the bitmap itself.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                var assembly = Assembly.GetExecutingAssembly();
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
            /// Swaps in another embedded image, used when a deletion is confirmed.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream(resourceName))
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

        int measureValueCnt = 2;
        public override int getMeasureValueCnt()
        {
            return this.measureValueCnt;
        }

        /// <summary>
        /// Maps the type to a description string, left empty for types other than 24 and 25. It
        /// exports the image-space endpoints, the last distance, the line colour, the unit and the
        /// last age string.
        /// </summary>
        public override JObject toExportJson()
        {
            var measureDesc = "";
            switch (OBType)
            {
                case 24:
                    measureDesc = "Distance_OB_CRL";
                    break;
                case 25:
                    measureDesc = "Distance_OB_GS";
                    break;
                default:
                    break;
            }

            return JsonData.getDistanceWithOBGA(measureDesc, point1.X, point1.Y, point2.X, point2.Y, (float)this.distance, paint.Color, "cm", getFetalAge());
        }


    }
}
