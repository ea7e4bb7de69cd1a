/*
 * Implements a two-endpoint caliper drawn over a zoomable image and reports the distance between
 * the endpoints in centimetres, along with a gestational age and an expected date derived from
 * that distance. Both endpoints are kept in image coordinates and mapped to the screen through the
 * translate and scale entries of a matrix value array. init must run first: it creates the pens,
 * fonts and two endpoint icons and picks the age formula. startOBFeline or startImportOBFeline
 * then places the endpoints. OnTouchEvent moves the whole caliper or one endpoint, OnDraw
 * recomputes the distance on every paint and the age on the first paint after a placement or
 * release, and OnLongPress arms a delete icon that a later press confirms. point1, point2,
 * pointMid and the Point copies inside the icons are separate values that each step keeps in sync
 * by hand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Newtonsoft.Json.Linq;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.Sources.CustomView
{
    public class OBFelineView : MeasurementManagerView
    {
        /// <summary>
        /// Filled with the two endpoint icons by init. Code indexes it both by 0 and 1 and by an
        /// icon's id, so it relies on the ids matching those positions.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();
        private int measureValueCnt = 2;
        /// <summary>
        /// Endpoints in image coordinates, before the view matrix. System.Drawing.Point is a
        /// struct, so these are separate from the copies held by plusIcons and must be written
        /// alongside them.
        /// </summary>
        private Point point1, point2;
        private Pen endPoints;

        private Font textDraw;
        private SolidBrush textDrawBrush;
        private bool canDelete;
        private bool doDelete;

        /// <summary>
        /// Vertical gap between the distance line and the age line of the readout, scaled by the
        /// vertical resolution factor.
        /// </summary>
        private float perimeterY;

        /// <summary>
        /// Index of the endpoint being dragged, or -1 when the press hit no endpoint.
        /// </summary>
        private int balID;
        private Pen paint;
        private Graphics canvas;

        /// <summary>
        /// Screen position of the pointer at the press that started MOVE or DRAG.
        /// </summary>
        private float mMotionDownX;
        private float mMotionDownY;
        /// <summary>
        /// Image position of the grabbed midpoint or endpoint at that press. Moves are computed
        /// from these start values plus the pointer delta, not accumulated per event.
        /// </summary>
        private float mScrollX, mScrollY;


        private Font labelPaint;
        private SolidBrush labelPaintBrush;

        /// <summary>
        /// Endpoint icon size in image units. It is static, so every instance shares the value last
        /// set by startOBFeline or startImportOBFeline, and PlusIcons.GetWidthOfBall returns it as
        /// the hit radius.
        /// </summary>
        private static float iconSize;

        private Pen paintFlow;

        private AddIconOnEnd midBall;
        /// <summary>
        /// Integer midpoint of point1 and point2, recomputed after every change. A press near it
        /// starts MOVE, and a long press near it arms delete.
        /// </summary>
        private Point pointMid;


        /// <summary>
        /// Image position of the delete icon, copied from deleteBall on each draw.
        /// </summary>
        private Point pointDelete;

        private int type;
        private System.Runtime.Remoting.Contexts.Context _context;

        private float textDistanceX;

        private Color color;

        private double radCircle;

        /// <summary>
        /// Endpoint the delete icon sits over: 0 when point1 has the smaller Y, otherwise 1.
        /// </summary>
        private int deleteBallID;

        private string distanceTextNum;
        private string distanceTextIdx;


        /// <summary>
        /// Last distance in centimetres, set by OnDraw from the on-screen length.
        /// </summary>
        private double distance = 0;


        /// <summary>
        /// distance formatted with one decimal in the invariant culture; it is null until the first
        /// OnDraw.
        /// </summary>
        private string distanceValue;

        /// <summary>
        /// Both hold "---" until calculateAge first runs; getAge checks ageValue against "---" to
        /// tell whether age is valid.
        /// </summary>
        private String ageValue = "---";
        private String eddValue = "---";

        /// <summary>
        /// NONE means no interaction, MOVE means the whole caliper follows a press made on the
        /// midpoint, and DRAG means one endpoint follows the pointer.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2
        }

        /// <summary>
        /// Canvas size in pixels, which bounds where MOVE and DRAG may place endpoints.
        /// </summary>
        public int canvasWidth=0;
        private int canvasHeight=0;

        /// <summary>
        /// Created only by OnLongPress; OnDraw uses it only while canDelete is set.
        /// </summary>
        private DeleteIcons deleteBall;


        private GraphicsPath mPath;

        private bool flowPaint = false;

        /// <summary>
        /// Unrounded gestational age in days, kept for getAge.
        /// </summary>
        private double age = 0;

        /// <summary>
        /// Set on placement and on release so the next draw outside DRAG recomputes the age once;
        /// that draw clears it.
        /// </summary>
        private bool calAge = false;


        /// <summary>
        /// Age in days is mGAMultiplier * distance + mGABase, with both set by initChart. For an
        /// unhandled type they stay at 1 and 0.
        /// </summary>
        private int mGAMultiplier = 1;
        private int mGABase;


        /// <summary>
        /// Offsets in screen pixels, produced by DipToPx and subtracted from a dragged endpoint's
        /// target position.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;

        /// <summary>
        /// Type code passed to init; it selects the age formula and the export type name.
        /// </summary>
        private int OBType;


        /// <summary>
        /// Label drawn at both endpoints and in front of the distance. It stays empty for types
        /// that initChart does not handle.
        /// </summary>
        private string OBTypeName = "";

        private TouchMode touchMode = TouchMode.NONE;

        /// <summary>
        /// Must run before any other call, because it creates the drawing objects and the two icons
        /// that later code indexes as plusIcons[0] and plusIcons[1].
        /// </summary>
        public void init(int OBFelineType)
        {
            this.OBType = OBFelineType;

            textDraw = new Font("Text", 20f, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            // The first Font only supplies the family. This one rescales the 20-pixel size by the
            // vertical resolution factor divided by the DPI factor.
            textDraw = new Font(textDraw.FontFamily, 20f * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),textDraw.Style);

            textDrawBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            perimeterY = 50f * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"),2);
            // With a custom dash style the pattern lengths are multiples of the pen width, so this
            // 2-pixel pen draws 10-pixel dashes and 40-pixel gaps, shifted by the dash offset.
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new float[2] { 5f, 20f };
            paint.DashOffset = 10f;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            labelPaint = new Font("Text",20, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            labelPaint = new Font(labelPaint.FontFamily,20f * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),labelPaint.Style);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            distance = 0;

            mPath = new GraphicsPath();

            endPoints = new Pen(Color.White);
            point1 = new Point();
            point2 = new Point();
            // Each icon receives a copy of the Point, so later changes to point1 and point2 do not
            // reach the icons. Each construction also takes the next id, 0 and then 1.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png",point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point2));


            pointMid = new Point();

            // Used here only for its GetWidthOfBall, which serves as the hit radius around
            // pointMid in OnTouchEvent.
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid,0);

            // Default drag offset of 10 dip, for example 15 pixels at 144 DPI.
            this.mOffsetX = DipToPx(10f);
            this.mOffsetY = DipToPx(10f);

            initChart(OBFelineType);
        }

        /// <summary>
        /// Places a new horizontal caliper. The screen point (width/3, height/3) and the point 100
        /// pixels to its right are mapped into image coordinates by inverting translate and scale,
        /// then truncated. For a 900x600 canvas with no translation and scale 2, point1 is
        /// (150,100) and point2 is (200,100), 50 image units apart.
        /// </summary>
        public void startOBFeline(int canvasWidth, int canvasHeight, float[] values)
        {
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;


            // Integer division, so a width of 1000 gives 333.
            int calWidth = (canvasWidth / 3);
            int calHeight = (canvasHeight / 3);
            int calfd = 100;
            
            
            point1.X = (int)((calWidth - transX) / scaleX);
            point1.Y = (int)((calHeight - transY) / scaleY);

            point2.X = (int)(((calWidth+ calfd) - transX) / scaleX);
            point2.Y = (int)((calHeight - transY) / scaleY);


            // canvasHeight / 40 is integer division before the float divide, so every height from
            // 800 to 839 gives 20 divided by the factor.
            iconSize = canvasHeight / 40 /ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // The icons hold their own Point copies, so they are set explicitly to match point1
            // and point2.
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);

            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            // Makes the first draw compute age and EDD for this placement.
            calAge = true;
        }

        /// <summary>
        /// Restores a caliper from points that are already in image coordinates, so no matrix is
        /// applied here. iconSize is computed as in startOBFeline.
        /// </summary>
        public void startImportOBFeline(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y)
        {
        
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            point1.X = p1x;
            point1.Y = p1y;

            point2.X = p2x;
            point2.Y = p2y;

            iconSize = canvasHeight / 40 /ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);

            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            // Makes the next draw recompute age and EDD from the imported points.
            calAge = true;


        }

        /// <summary>
        /// Paints the readout, the dashed line while interacting, the endpoint icons and labels,
        /// and the delete icon when armed. distance is the on-screen endpoint separation times
        /// cmPerPx, so cmPerPx has to match the current zoom.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {
            Graphics g = e.Graphics;

            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            // Image to screen mapping: screen = image * scale + trans.
            float x1 = point1.X * scaleX + transX;
            float y1 = point1.Y * scaleY + transY;
            float x2 = point2.X * scaleX + transX;
            float y2 = point2.Y * scaleY + transY;

            double dx = x2 - x1;
            double dy = y2 - y1;

            // Example: endpoints 50 image units apart horizontally at scale 2 are 100 screen
            // pixels apart, and with cmPerPx 0.02 that is 2.0 cm.
            distance = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2)) * cmPerPx;

            distanceValue = distance.ToString("0.0", CultureInfo.InvariantCulture);

            g.DrawString(OBTypeName + " " + distanceValue + "cm", textDraw, textDrawBrush, 70f, textDistanceY);

            // While an endpoint is being dragged, the age line shows "---" and the age is not
            // recalculated.
            if (touchMode == TouchMode.DRAG)
            {
                g.DrawString(Resources.ob_fetal_age + " " + "---", textDraw, textDrawBrush, 70f, textDistanceY + perimeterY);
            }
            else
            {

                // Only the first draw after a placement or release recalculates the age, and that
                // call also refreshes eddValue.
                if (calAge == true)
                {
                    calAge = false;
                    ageValue = calculateAge(distance);
                }

                g.DrawString(Resources.ob_fetal_age + " " + ageValue, textDraw, textDrawBrush, 70f, textDistanceY + perimeterY);

            }


            // The connecting dashed line is drawn only while the caliper is being moved or
            // dragged.
            if (touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG)
            {
                System.Console.WriteLine("touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");

                // The path is reused across draws, so it is reset before the single segment is
                // added.
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(x1, y1, x2, y2);


                g.DrawPath(paint, mPath);
            }
            else
            {
                System.Console.WriteLine("xxxxx xx touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");

                System.Console.WriteLine("xxxxx xx scaleX:" + scaleX.ToString());
                System.Console.WriteLine("xxxxx xx scaleY:" + scaleY.ToString());
                System.Console.WriteLine("xxxxx xx tranX:" + transX.ToString());
                System.Console.WriteLine("xxxxx xx tranY:" + transY.ToString());
            }




            foreach (PlusIcons ballIcon in plusIcons)
            {
                float ballX = ballIcon.GetX() * scaleX + transX;
                float ballY = ballIcon.GetY() * scaleY + transY;

                // Shifts by half the scaled icon size so each icon is centred on its endpoint.
                ballX -= iconSize * scaleX / 2;
                ballY -= iconSize * scaleY / 2;

                g.DrawImage(ballIcon.GetBitmap(), ballX, ballY, iconSize*scaleX, iconSize*scaleY);

            }


            // Labels are drawn 2 * iconSize pixels above each endpoint's screen position.
            g.DrawString(OBTypeName, labelPaint, labelPaintBrush, x1, y1 - plusIcons[0].GetWidthOfBall() * (2));
            g.DrawString(OBTypeName, labelPaint, labelPaintBrush, x2, y2 - plusIcons[1].GetWidthOfBall() * (2));


            System.Console.WriteLine("plusIcons 1 x" + plusIcons[0].GetX().ToString() + ",plusIcons 1 y" + plusIcons[0].GetY().ToString());
            System.Console.WriteLine("plusIcons 1 x" + plusIcons[1].GetX().ToString() + ",plusIcons 1 y" + plusIcons[1].GetY().ToString());

            System.Console.WriteLine("point1 x" + point1.X.ToString() + ",point1 y" + point1.Y.ToString());
            System.Console.WriteLine("point2 x" + point2.X.ToString() + ",point2 y" + point2.Y.ToString());


            // The delete icon sits 10 image units above the chosen endpoint. It is drawn at a
            // fixed 45x45 pixels and offset by half its bitmap width.
            if (canDelete)
            {

                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);

                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();

                float x = pointDelete.X * scaleX + transX;
                float y = pointDelete.Y * scaleY + transY;

                x -= deleteBall.GetWidthOfBall() / 2;
                y -= deleteBall.GetWidthOfBall() / 2;

                g.DrawImage(deleteBall.GetBitmap(), x, y, 45, 45);
            }
        }

        /// <summary>
        /// Handles Down, Move and Up in screen pixels. It returns true only while MOVE or DRAG is
        /// active, so a Down that hits nothing, any Move outside an interaction, and every Up
        /// return false.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            int touchX = e.X;
            int touchY = e.Y;

            switch (motion)
            {
                // A new press clears the mode and the dragged index before hit testing.
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    balID = -1;

                    float midballX, midballY;

                    midballX = pointMid.X * scaleX + transX;
                    midballY = pointMid.Y * scaleY + transY;

                    double dxx = (midballX) - touchX;
                    double dyy = (midballY) - touchY;

                    double midLength = Math.Sqrt(Math.Pow(dxx, 2) + Math.Pow(dyy, 2));

                    // A press within midBall's radius of the midpoint starts MOVE; the endpoint
                    // loop below can still replace it with DRAG.
                    if (midLength < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;

                        mMotionDownX = touchX;
                        mMotionDownY = touchY;

                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }

                    foreach (PlusIcons ballIcon in plusIcons)
                    {
                        midballX = ballIcon.GetX() * scaleX + transX;
                        midballY = ballIcon.GetY() * scaleY + transY;
                        

                        dxx = (midballX) - touchX;
                        dyy = (midballY) - touchY;

                        double length = Math.Sqrt(Math.Pow(dxx, 2) + Math.Pow(dyy, 2));

                        // This press resolves a pending delete. Touching the target endpoint swaps
                        // in the second delete image and sets doDelete; a press anywhere else
                        // cancels the delete.
                        if (canDelete && ballIcon.GetID() == deleteBallID)
                        {
                            if (length < ballIcon.GetWidthOfBall())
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


                        // An endpoint wins over the midpoint only when the press is no farther
                        // from it than from the midpoint, and the first such endpoint in list
                        // order is taken. Its id equals its list position, so balID can index
                        // plusIcons.
                        if (length < ballIcon.GetWidthOfBall() && length <= midLength)
                        {
                            balID = ballIcon.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = touchX;
                            mMotionDownY = touchY;

                            mScrollX = ballIcon.GetX();
                            mScrollY = ballIcon.GetY();
                            break;

                        }

                    }
                    // Also covers the case where the loop broke before reaching the delete target,
                    // so a delete is never left armed after a press.
                    canDelete = false;
                    break;

                case AppConstant.MotionEvent.Move:

                    if (touchMode == TouchMode.MOVE)
                    {
                        // Target midpoint in image units: the start midpoint plus the pointer
                        // delta divided by scale. At scale 2, a 40-pixel pointer move shifts it by
                        // 20 units.
                        midballX = mScrollX + (touchX - mMotionDownX) / scaleX;
                        midballY = mScrollY + (touchY - mMotionDownY) / scaleY;

                        float toPlus = midballX - pointMid.X;
                        float toPlusY = midballY - pointMid.Y;


                        // Shrinks the shift so each endpoint stays inside the visible canvas,
                        // which spans (0 - trans)/scale to (size - trans)/scale in image
                        // coordinates. With canvasWidth 1000, transX -200 and scaleX 2 that is 100
                        // to 600, so an endpoint at x 590 asked to move +20 is held to +10.
                        foreach (PlusIcons ballIcon in plusIcons)
                        {

                            if (ballIcon.GetX() + toPlus < (0 - transX) / scaleX)
                            {
                                toPlus = (0 - transX) / scaleX - ballIcon.GetX();
                            }else if  (ballIcon.GetX() + toPlus > (canvasWidth - transX) / scaleX)
                            {
                                toPlus = ((canvasWidth - transX) / scaleX) - ballIcon.GetX();
                            }

                            if (ballIcon.GetY() + toPlusY < (0 - transY) / scaleY)
                            {
                                toPlusY = (0 - transY) / scaleY - ballIcon.GetY();
                            }else if (ballIcon.GetY() + toPlusY > (canvasHeight - transY) / scaleY)
                            {
                                toPlusY = ((canvasHeight - transY) / scaleY) - ballIcon.GetY();
                            }


                        }

                        // Both endpoints get the same truncated shift, which keeps the caliper's
                        // length and angle unchanged.
                        foreach (PlusIcons ballIcon in plusIcons)
                        {
                            ballIcon.SetX(ballIcon.GetX() + (int)toPlus);
                            ballIcon.SetY(ballIcon.GetY() + (int)toPlusY);
                        }

                        // Copies the icon positions back into point1 and point2, then recomputes
                        // the midpoint.
                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();

                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;



                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // Endpoint target: the start position plus the pointer delta over scale,
                        // minus mOffsetX and mOffsetY. The endpoint therefore lands up and to the
                        // left of the plain target from the first move on.
                        midballX = mScrollX + (touchX - mMotionDownX) / scaleX - this.mOffsetX;
                        midballY = mScrollY + (touchY - mMotionDownY) / scaleY - this.mOffsetY;

                        // Keeps the endpoint's screen position within 0..canvasWidth and
                        // 0..canvasHeight.
                        if (midballX * scaleX + transX < 0)
                        {
                            midballX = (0 - transX) / scaleX;
                        }
                        else if (midballX * scaleX + transX > canvasWidth)
                        {
                            midballX = (canvasWidth - transX) / scaleX;

                        }
                        if (midballY * scaleY + transY < 0)
                        {
                            midballY = (0 - transY) / scaleY;
                        }
                        else if (midballY * scaleY + transY > canvasHeight)
                        {
                            midballY = (canvasHeight - transY) / scaleY;
                        }

                        plusIcons[balID].SetX((int)midballX);
                        plusIcons[balID].SetY((int)midballY);

                        System.Console.WriteLine("balID " + balID.ToString());
                        System.Console.WriteLine("balIDDD " + plusIcons[balID].GetID().ToString());

                        // balID 0 updates point1; any other value updates point2.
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


                // Release ends the interaction and schedules an age recalculation for the next
                // draw.
                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    calAge = true;
                    break;
            }


            return !(touchMode == TouchMode.NONE);
        }

        /// <summary>
        /// Arms deletion when the long press lands within iconSize of the midpoint, creating a
        /// fresh delete icon each time. It returns true whether or not the press hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float transX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float transY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            float touchX = e.X;
            float touchY = e.Y;

            float midballX, midballY;

            midballX = pointMid.X * scaleX + transX;
            midballY = pointMid.Y * scaleY + transY;

            float dxx = (midballX) - touchX;
            float dyy = (midballY) - touchY;

            double midLength = Math.Sqrt(Math.Pow(dxx, 2) + Math.Pow(dyy, 2));

            if (midLength < plusIcons[0].GetWidthOfBall())
            {
                pointDelete = new Point();

                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);

                canDelete = true;

                // For a positive scaleY, a smaller Y is higher on screen. When both Y values are
                // equal, endpoint 1 is picked.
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

        public void SetFlowPaint(bool set)
        {
            this.flowPaint = set;
        }

        /// <summary>
        /// Recolours the line and the readout text but not the endpoint labels. The line colour is
        /// also the colour that toExportJson exports.
        /// </summary>
        public void setMeasureColor(Color color)
        {
            this.paint.Color = color;
            this.textDrawBrush.Color = color;
        }

        public float GetDistance()
        {
            return (float)
                distance;
        }

        /// <summary>
        /// Set by a press on the endpoint under an armed delete icon; nothing in this class clears
        /// it.
        /// </summary>
        public bool GetDoDelete()
        {
            return doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
        }

        /// <summary>
        /// The stored Y is multiplied by the vertical resolution factor, so callers pass an
        /// unscaled position.
        /// </summary>
        public void setTextDistanceY(float textDistanceY)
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
        /// Returns the text formatted by the last OnDraw.
        /// </summary>
        public string getDistanceValue ()
        {
            return distanceValue.ToString(CultureInfo.InvariantCulture);
        }

        public string getFetalAge ()
        {
            return ageValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the unrounded age in days with a leading space, such as " 53.5", or "---" before
        /// any calculation has run.
        /// </summary>
        public string getAge()
        {
            if (ageValue == "---")
            {
                return "---";
            }
            
            return " " + age.ToString(CultureInfo.InvariantCulture) ;
        }

        public string getEDDAge()
        {
            return eddValue.ToString(CultureInfo.InvariantCulture);
        }
        

        /// <summary>
        /// Type 62 uses 25 * distance + 3 days and type 63 uses 11 * distance + 21 days. Any other
        /// code leaves the name empty, the multiplier at 1 and the base at 0.
        /// </summary>
        private void initChart(int OBType)
        {
            switch (OBType)
            {
                case 62:
                    OBTypeName = Resources.ob_hd;
                    this.mGAMultiplier = 25;
                    this.mGABase = 3;
                    break;

                case 63:
                    OBTypeName = Resources.ob_bd;
                    this.mGAMultiplier = 11;
                    this.mGABase = 21;
                    break;
            }
        }

        /// <summary>
        /// Example for type 62 with distance 2.0: age is 53 days, shown as 7W 4D. Math.Round rounds
        /// halves to even by default, so 53.5 gives 54 but 52.5 gives 52. As a side effect it also
        /// sets age and eddValue.
        /// </summary>
        private String calculateAge(double distance)
        {
            age = this.mGAMultiplier * distance + this.mGABase;
            int gaDays = (int)Math.Round(age);
            int gaWeeks = gaDays / 7;
            int gaRemainDays = gaDays % 7;

            eddValue = calculateEDD(gaDays);

            return string.Format("{0}W {1}D", gaWeeks, gaRemainDays);
        }

        private String calculateEDD (int GADays)
        {
            // Adds 65 - GADays days to the current date: a GA of 53 days gives a date 12 days
            // ahead, and a GA above 65 gives a past date. The result depends on the clock at the
            // time the age was last calculated.
            int forEDD = 65 - GADays;

            DateTime eDDTime = DateTime.Now.AddDays(forEDD);

            return eDDTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

        }

        /// <summary>
        /// Rounds to the nearest pixel for non-negative input: 10 dip is 15 pixels at 144 DPI, and
        /// at 120 DPI the value 12.5 + 0.5 truncates to 13.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scr = this.GetScreenDensity();

            return (int)((dpValue * scr) + 0.5f);
        }

        /// <summary>
        /// Desktop DPI relative to 96; the Graphics object is disposed after DpiX is read.
        /// </summary>
        private float GetScreenDensity()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96;
            }
        }


        /// <summary>
        /// Takes dip values, converts them to pixels, and replaces the default 10-dip drag offset.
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
        /// Exports the points in image coordinates and the fetal age as the formatted week-and-day
        /// text. Type codes other than 62 and 63 export an empty type name.
        /// </summary>
        public override JObject toExportJson()
        {
            string exportTypeName = "";

            switch (OBType)
            {
                case 62:
                    exportTypeName = "Distance_OB_FELINE_HD";
                    break;

                case 63:
                    exportTypeName = "Distance_OB_FELINE_BD";
                    break;
            }

            return JsonData.getDistanceWithOBGA(exportTypeName, point1.X, point1.Y, point2.X, point2.Y, (float)distance, paint.Color, "cm", getFetalAge());
        }

        /// <summary>
        /// Delete icon loaded by manifest resource name from the executing assembly. It keeps its
        /// own Point copy, which OnDraw moves through SetX and SetY, and its GetWidthOfBall returns
        /// the bitmap's pixel width.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;

            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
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
                return bitmap;
            }

            /// <summary>
            /// Used when a delete is confirmed to swap in the second delete image.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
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
                this.point.X = x;
            }

            public int GetY()
            {
                return point.Y;
            }
            public void SetY(int y)
            {
                this.point.Y = y;
            }
        
    }

    /// <summary>
    /// Endpoint icon holding an embedded bitmap, its own Point copy and an id. The static counter
    /// is shared by every instance and hands out 0, then 1, then wraps back to 0, so the pair
    /// created by one init gets ids 0 and 1.
    /// </summary>
    private class PlusIcons
        {
            public static int count = 0;

            public Bitmap bitmap;

            public Point point;

            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                // Once count exceeds 1 it resets, so the third construction gets id 0 again.
                if (count > 1)
                {
                    count = 0;
                }
                id = count++;
            
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                // Writes every embedded resource name to the console on each construction.
                string[] resnames = assembly.GetManifestResourceNames();
                foreach (string resname in resnames)
                {
                    System.Console.WriteLine("assembly.GetManifestResourceNames():" + resname);
                }
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }

                this.point = point;
            
                System.Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                System.Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
                
            }

            /// <summary>
            /// Returns the shared static iconSize rather than the bitmap size, so the hit radius
            /// follows the most recent placement.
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
                return bitmap;
            }

            public void SetBitmap(string resourceName)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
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
                this.point.X = x;
            }

            public int GetY()
            {
                return point.Y;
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


    }
}
