/*
 * Draws and edits a two-handle distance measurement on an ultrasound image, converts its length to
 * centimetres, and derives a gestational age in weeks and days plus an estimated due date. init
 * must run first: it builds the pens, fonts, the two handle icons and the midpoint icon, and picks
 * the label and age coefficients for the type code. One of the two start methods then places the
 * endpoints in image coordinates. Every draw, touch and long-press call receives the current view
 * matrix values and maps image coordinates to the screen as point times scale plus translation.
 * OnTouchEvent keeps point1, point2, pointMid and the handle icons in step, and OnDraw recomputes
 * the distance and, when flagged, the age.
 */
using Ultrasound.Constant;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Ultrasound;
using Ultrasound.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;
using System.Diagnostics;
using Ultrasound.Model;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.Sources.CustomView
{
    public class OBCanineView : MeasurementManagerView
    {
        /// <summary>
        /// The two endpoint handles, in image coordinates, created in init. Their positions in the
        /// list are used as indexes through balID and deleteBallID, so they must stay in the order
        /// point1, point2.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();
        /// <summary>
        /// The endpoints in image (unscaled) coordinates. Point is a struct, so the handle icons
        /// hold separate copies, and every edit copies the coordinates back here by hand.
        /// </summary>
        private Point point1;
        private Point point2;
        private Pen endPoints;
        private Font textDraw;
        private SolidBrush textDrawBrush;
        private bool canDelete;
        private bool doDelete;
        /// <summary>
        /// Vertical gap between the distance line and the age line of the readout text, scaled for
        /// screen resolution in init.
        /// </summary>
        private float perimeterY;
        /// <summary>
        /// Index of the handle being dragged, or -1 when a touch did not land on a handle.
        /// </summary>
        private int balID;
        private Pen paint;
        private Graphics canvas;
        /// <summary>
        /// Finger position in view pixels at touch-down. Move events measure the drag from this
        /// point.
        /// </summary>
        private float mMotionDownX,mMotionDownY;
        /// <summary>
        /// Image-space position of the grabbed handle or the midpoint at touch-down. The drag
        /// offset is added to this value rather than to the current position, so rounding does not
        /// build up across move events.
        /// </summary>
        private float mScrollX;
        private float mScrollY;
        private Font labelPaint;
        private SolidBrush labelPaintBrush;
        private Pen paintFlow;
        private AddIconOnEnd midBall;
        private Point pointMid;
        private Point pointDelete;
        private int type;
        private System.Runtime.Remoting.Contexts.Context _context;
        private float textDistanceX;
        private Color color;
        /// <summary>
        /// Age in days from the last calculateAge call. Before the first calculation it is zero.
        /// </summary>
        private double radCircle;
        private int deleteBallID;
        private string distanceTextNum;
        private string distanceTextIdx;
        private double distance;
        private String distanceValue;
        public int canvasWidth;
        private int canvasHeight;
        private GraphicsPath mPath;
        private bool flowPaint;
        private double age;
        private bool calAge;
        private int mOffsetY;
        private int mOffsetX;
        /// <summary>
        /// The number of measurement values this view reports to the manager: distance and fetal
        /// age.
        /// </summary>
        private int measureValueCnt = 2;
        /// <summary>
        /// Stays "---" until the first age calculation. getAge tests for this exact string.
        /// </summary>
        private String ageValue = "---";
        private String eddValue = "---";
        private String OBTypeName = "";
        /// <summary>
        /// Age in days is mGAMultiplier * centimetres + mGABase. An unknown type code keeps 1 and
        /// 0.
        /// </summary>
        private int mGAMultiplier = 1;
        private int mGABase = 0;
        /// <summary>
        /// Handle size in image units. It is static, so the most recent start call on any instance
        /// sets it for all instances.
        /// </summary>
        private static float iconSize=0;
        private int OBType;
        private DeleteIcons deleteBall;
        private TouchMode touchMode;

        /// <summary>
        /// Must be called before any other method, because the pens, fonts, icon list and midpoint
        /// icon are all created here. Each call adds two more handles to plusIcons, so a second
        /// call would leave four handles in the list.
        /// </summary>
        public void init(int OBCanineType)
        {
            this.OBType = OBCanineType;

            textDraw = new Font("Text",20,FontStyle.Regular,GraphicsUnit.Pixel);
            // Rebuilds the font at 20 px scaled by the top-Y resolution factor and divided by the
            // DPI factor. The first Font is only used for its family and style.
            textDraw = new Font(textDraw.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), textDraw.Style);
            textDrawBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2);
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new float[] { 5, 20 }; // 虛線: 5 像素實線, 20 像素空白
            paint.DashOffset = 10;

            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            labelPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            labelPaint = new Font(labelPaint.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), labelPaint.Style);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));

            distance = 0;

            mPath = new GraphicsPath();
            endPoints = new Pen(Color.White);
            point1 = new Point();
            point2 = new Point();

            // Each PlusIcons takes its id from a shared counter that cycles 0, 1, so these two
            // normally get ids 0 and 1, matching their list positions.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", this.point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", this.point2));

            this.pointMid = new Point();
            // Grip icon at the segment's midpoint. Only its reported width is used here, as the
            // hit radius for moving the whole segment.
            this.midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", this.pointMid, 0);

            // Screen-density-scaled offsets, 10 dip by default. DRAG subtracts them from the
            // finger-derived position. The same names are shadowed by locals inside the touch
            // handlers.
            this.mOffsetX = this.DipToPx(10);
            this.mOffsetY = this.DipToPx(10);
            initChart(OBCanineType);
        }

        /// <summary>
        /// Places a fresh measurement. Both endpoints start at one third of the canvas width and
        /// height, 100 view pixels apart horizontally, then are mapped back to image coordinates
        /// through the inverse view transform. For example, on a 900x600 canvas with scale 1 and no
        /// translation, the points land at (300,200) and (400,200).
        /// </summary>
        public void startOBCanine(int canvasWidth, int canvasHeight, float[] values, int obCanineHDBDIndex)
        {
            float mOffsetX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mOffsetY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int centerX = canvasWidth / 3;
            int centerY = canvasHeight / 3;

            // Index 1 puts the segment at mid-height instead, e.g. y = 300 on a 600-pixel canvas.
            if (obCanineHDBDIndex == 1)
            {
                centerY = canvasHeight / 2;
            }

            int offset = 100;
            point1.X = (int)((centerX - mOffsetX) / mScaleX);
            point1.Y = (int)((centerY - mOffsetY) / mScaleY);

            point2.X = (int)((centerX + offset - mOffsetX) / mScaleX);
            point2.Y = (int)((centerY - mOffsetY) / mScaleY);

            // This is integer division before the float assignment. A 610-pixel-high canvas gives
            // 15, not 15.25, before the division by the resolution factor.
            float test = this.canvasHeight / 40;
            test /= ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            OBCanineView.iconSize = test;
            Debug.Print("OBCanineViewiconSize "+ iconSize);

            // The midpoint uses integer averaging, so (300+401)/2 gives 350.
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // The handles hold their own copies of the points, so they must be moved explicitly to
            // match.
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            // Asks the next OnDraw to compute the age and due date from the new distance.
            calAge = true;
        }

        /// <summary>
        /// Restores a saved measurement. Unlike startOBCanine, the endpoints arrive already in
        /// image coordinates, so no inverse transform is applied.
        /// </summary>
        public void startImportOBCanine(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y)
        {

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            point1.X = p1x;
            point1.Y = p1y;

            point2.X = p2x;
            point2.Y = p2y;

            float test = this.canvasHeight / 40;
            test /= ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            OBCanineView.iconSize = test;
            Debug.Print("OBCanineViewiconSize " + iconSize);

            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            calAge = true;
        }

        /// <summary>
        /// Recomputes the length on every paint from the endpoints mapped to view pixels,
        /// multiplied by cmPerPx. For example, endpoints 100 view pixels apart with cmPerPx 0.02
        /// give 2.0 cm. Because the length is measured in view pixels, cmPerPx must match the
        /// current zoom.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx, bool hideGA)
        {
            Graphics g = e.Graphics;

            float mOffsetX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mOffsetY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            float viewPoint1X = point1.X * mScaleX + mOffsetX;
            float viewPoint1Y = point1.Y * mScaleY + mOffsetY;

            float viewPoint2X = point2.X * mScaleX + mOffsetX;
            float viewPoint2Y = point2.Y * mScaleY + mOffsetY;

            double diffX = viewPoint2X- viewPoint1X;
            double diffY = viewPoint2Y - viewPoint1Y;

            distance = System.Math.Sqrt(System.Math.Pow(diffX, 2) + System.Math.Pow(diffY, 2)) * cmPerPx;

            // Formats with one decimal place in the invariant culture, so the decimal separator is
            // always a dot. The distance is rounded here, e.g. 2.04 becomes "2.0".
            distanceValue = distance.ToString("0.0", CultureInfo.InvariantCulture);
            g.DrawString(OBTypeName + " " + distanceValue + "cm", textDraw, textDrawBrush, 70, textDistanceY);
            if (!hideGA)
            {
                // While a handle is being dragged, the age shows "---" instead of a value that
                // goes stale on each move.
                if (touchMode == TouchMode.DRAG)
                {
                    g.DrawString(Ultrasound.Properties.Resources.ob_fetal_age + " ---", textDraw, textDrawBrush, 70, (textDistanceY + perimeterY));
                }
                else
                {
                    // The age is computed only once per change. calAge is raised by the start
                    // methods and by touch-up, so dragging does not recalculate every frame.
                    if (calAge)
                    {
                        calAge = false;
                        ageValue = calculateAge(distance);
                    }
                    g.DrawString(Ultrasound.Properties.Resources.ob_fetal_age + " " + ageValue, textDraw, textDrawBrush, 70, (textDistanceY + perimeterY));
                }
            }

            // The dashed segment is drawn only while the segment or a handle is being moved. At
            // rest only the handles and labels are drawn.
            if (touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG)
            {
                Console.WriteLine("touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(viewPoint1X, viewPoint1Y, viewPoint2X, viewPoint2Y);

                g.DrawPath(paint, mPath);

            }
            else
            {
                Console.WriteLine("xxxxx xx touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                Console.WriteLine("xxxxx xx scaleX:"+mScaleX);
                Console.WriteLine("xxxxx xx scaleY:" + mScaleY);
                Console.WriteLine("xxxxx xx tranX:" + mOffsetX);
                Console.WriteLine("xxxxx xx tranY:" + mOffsetY);
            }

            foreach (PlusIcons plusIcon in plusIcons)
            {
                float viewBall1X = plusIcon.GetX() * mScaleX+ mOffsetX;
                float viewBall1Y = plusIcon.GetY() * mScaleY + mOffsetY;

                // Centres the icon on the point by shifting it half the scaled icon size left and
                // up. The icon scales with zoom like the image.
                viewBall1X -= (iconSize * mScaleX) / 2;
                viewBall1Y -= (iconSize * mScaleY) / 2;

                g.DrawImage(plusIcon.GetBitmap(), viewBall1X, viewBall1Y, iconSize * mScaleX, iconSize * mScaleY);
            }

            //Draw Label
            g.DrawString(this.OBTypeName, labelPaint, labelPaintBrush, viewPoint1X, viewPoint1Y - (plusIcons[0].GetWidthOfBall() * 2));
            g.DrawString(this.OBTypeName, labelPaint, labelPaintBrush, viewPoint2X, viewPoint2Y - (plusIcons[1].GetWidthOfBall() * 2));

            Console.WriteLine("plusIcons 1 x" + plusIcons[0].GetX() + ",plusIcons 1 y" + plusIcons[0].GetY());
            Console.WriteLine("plusIcons 1 x" + plusIcons[1].GetX() + ",plusIcons 1 y" + plusIcons[1].GetY());

            Console.WriteLine("point1 x" + point1.X + ",point1 y" + point1.Y);
            Console.WriteLine("point2 x" + point2.X + ",point2 y" + point2.Y);

            // The delete icon appears only after a long press on the midpoint. It sits 10 image
            // units above the chosen handle and is drawn at a fixed 45x45 pixels, but it is
            // centred using the bitmap's own width.
            if (this.canDelete)
            {
                this.deleteBall.SetX(this.plusIcons[this.deleteBallID].GetX());
                this.deleteBall.SetY(this.plusIcons[this.deleteBallID].GetY() -10);

                pointDelete.X = this.deleteBall.GetX();
                pointDelete.Y = this.deleteBall.GetY();
                float viewPointDeleteX = pointDelete.X * mScaleX + mOffsetX;

                float viewPointDeleteY = pointDelete.Y * mScaleY + mOffsetY;

                viewPointDeleteX -= this.deleteBall.GetWidthOfBall() / 2;
                viewPointDeleteY -= this.deleteBall.GetWidthOfBall() / 2;
                g.DrawImage(this.deleteBall.GetBitmap(), viewPointDeleteX, viewPointDeleteY, 45, 45);

            }

        }

        /// <summary>
        /// Handles the press, move and release sequence. Down decides between moving the whole
        /// segment and dragging one handle. Move applies the finger offset since Down, converted to
        /// image units by dividing by scale. Up ends the gesture and requests an age recalculation.
        /// The return value is true while a gesture is active.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float mOffsetX = values[Matrix.MTRANS_X];
            float mScaleX = values[Matrix.MSCALE_X];
            float mOffsetY = values[Matrix.MTRANS_Y];
            float mScaleY = values[Matrix.MSCALE_Y];

            int x = e.X, y = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    balID = -1;

                    
                    // The midpoint is hit-tested first, within one icon size in view pixels. A
                    // handle hit below can still override it.
                    float viewPointMidX = pointMid.X * mScaleX + mOffsetX;
                    float viewPointMidY = pointMid.Y * mScaleY + mOffsetY;

                    double diff2X = viewPointMidX - x;
                    double diff2Y = viewPointMidY - y;

                    double offset5 = Math.Sqrt(System.Math.Pow(diff2X, 2) + System.Math.Pow(diff2Y, 2));
                    if (offset5 < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }

                    foreach (PlusIcons plusIcon in plusIcons)
                    {
                        float viewPointATouchX = plusIcon.GetX() * mScaleX + mOffsetX;
                        float viewPointATouchY = plusIcon.GetY() * mScaleY + mOffsetY;

                        double diff1X = viewPointATouchX - x;
                        double diff1Y = viewPointATouchY - y;

                        double offset1 = Math.Sqrt(System.Math.Pow(diff1X, 2) + System.Math.Pow(diff1Y, 2));

                        // While the delete icon is showing, a touch on its handle confirms
                        // deletion through doDelete. A touch anywhere else dismisses it.
                        if (this.canDelete && plusIcon.GetID() == this.deleteBallID)
                        {
                            if (offset1 < plusIcon.GetWidthOfBall())
                            {
                                deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                doDelete = true;
                                canDelete = false;
                            }
                            else
                            {
                                this.canDelete = false;
                            }
                        }

                        // A handle wins over the midpoint only if the touch is at least as close
                        // to it as to the midpoint. The first qualifying handle in list order is
                        // taken.
                        if (offset1 < plusIcon.GetWidthOfBall() && offset1 <= offset5)
                        {
                            
                            balID = plusIcon.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = plusIcon.GetX();
                            mScrollY = plusIcon.GetY();
                            break;
                        }
                    }
                    // Disarms deletion after every touch-down, whether or not deletion was
                    // confirmed.
                    this.canDelete = false;

        break;
    case AppConstant.MotionEvent.Move:
        
        if (touchMode == TouchMode.MOVE)
        {
            // New midpoint position in image units: the midpoint at Down plus the finger travel
            // divided by the scale. The handles are then shifted by its difference from the
            // current midpoint.
            float diffX1 = mScrollX + (x - mMotionDownX) / mScaleX;
            float diffY1 = mScrollY + (y - mMotionDownY) / mScaleY;

            float diffBallX = diffX1 - pointMid.X;
            float diffBallY = diffY1 - pointMid.Y;

            // Shrinks the shift so that each handle, checked in turn, stays inside the visible
            // canvas converted to image coordinates. For example, with translation 0 and scale 2
            // on an 800-pixel-wide canvas, the x limit is 400.
            foreach (PlusIcons plusIcon in plusIcons)
            {
                if (plusIcon.GetX() + diffBallX < (0 - mOffsetX) / mScaleX)
                { 
                    diffBallX = ((0 - mOffsetX) / mScaleX) - plusIcon.GetX(); 
                }else if(plusIcon.GetX() + diffBallX > (canvasWidth - mOffsetX) / mScaleX)
                {
                    diffBallX = ((canvasWidth - mOffsetX) / mScaleX) - plusIcon.GetX();
                }

                if (plusIcon.GetY() + diffBallY < (0 - mOffsetY) / mScaleY)
                {
                    diffBallY = ((0 - mOffsetY) / mScaleY) - plusIcon.GetY();
                }else if(plusIcon.GetY() + diffBallY > (canvasHeight - mOffsetY) / mScaleY){
                    diffBallY = ((canvasHeight - mOffsetY) / mScaleY) - plusIcon.GetY();
                }
            }

                    foreach (PlusIcons plusIcon in plusIcons)
                    {
                        // The shift is truncated to whole image units, so a movement smaller than
                        // one unit at high zoom does not move the handles on that event.
                        plusIcon.SetX(plusIcon.GetX() + (int)diffBallX);
                        plusIcon.SetY(plusIcon.GetY() + (int)diffBallY);
                    }

                    // Copies the moved handle positions back into the endpoints, which are what
                    // OnDraw and the export read.
                    this.point1.X = plusIcons[0].GetX();
                    this.point1.Y = plusIcons[0].GetY();

                    this.point2.X = plusIcons[1].GetX();
                    this.point2.Y = plusIcons[1].GetY();


                    this.pointMid.X = (point1.X + point2.X) / 2;
            this.pointMid.Y = (point1.Y + point2.Y) / 2;
        }
        else if (this.touchMode == TouchMode.DRAG)
        {
            if (balID > -1)
            {
                // The handle position at Down plus the finger travel in image units, minus the dip
                // offset fields. A dragged handle therefore settles that many units up and to the
                // left of the finger-derived position.
                float diffX1 = mScrollX + (x - mMotionDownX) / mScaleX - this.mOffsetX;
                float diffY1 = mScrollY + (y - mMotionDownY) / mScaleY - this.mOffsetY;

                // Each axis is clamped so the handle stays inside the visible canvas. The test is
                // done in view pixels and the limit is mapped back to image units.
                if (diffX1 * mScaleX + mOffsetX < 0)
                {
                    diffX1 = (0 - mOffsetX) / mScaleX;
                }else if (diffX1 * mScaleX + mOffsetX > canvasWidth){
                    diffX1 = (canvasWidth - mOffsetX) / mScaleX;
                }

                if (diffY1 * mScaleY + mOffsetY < 0)
                {
                    diffY1 = (0 - mOffsetY) / mScaleY;
                }
                else if (diffY1 * mScaleY + mOffsetY > canvasHeight)
                {
                    diffY1 = (canvasHeight - mOffsetY) / mScaleY;
                }

                // balID is the handle's id used as a list index, which relies on ids 0 and 1
                // matching list positions.
                plusIcons[balID].SetX((int)diffX1);
                plusIcons[balID].SetY((int)diffY1);

                Console.WriteLine("balID " + balID);
                Console.WriteLine("balIDDD " + plusIcons[balID].GetID());

                if (this.balID == 0)
                {
                    this.point1.X = plusIcons[balID].GetX();
                    this.point1.Y = plusIcons[balID].GetY();
                }
                else
                {
                    this.point2.X = plusIcons[balID].GetX();
                    this.point2.Y = plusIcons[balID].GetY();
                }

                        this.pointMid.X = (point1.X + point2.X) / 2;
                        this.pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
        }

        break;

    // Touch-up unlocks the age line and asks the next OnDraw to recompute the age and due date
    // from the final distance.
    case AppConstant.MotionEvent.Up:
        touchMode = TouchMode.NONE;
        calAge = true;

        break;
}

            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// A long press within one handle size of the midpoint arms the delete icon. It is placed
        /// on whichever endpoint has the smaller Y, which is the upper one on screen, or on point2
        /// when the two are level. The method always returns true, even when nothing was armed.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mOffsetX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mOffsetY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];
            float x = e.X, y = e.Y;

            float viewPointMidX = pointMid.X * mScaleX + mOffsetX;
            float viewPointMidY = pointMid.Y * mScaleY + mOffsetY;

            float diffMidX = viewPointMidX - x;
            float diffMidY = viewPointMidY - y;

            double offset_mid = Math.Sqrt(System.Math.Pow(diffMidX, 2) + System.Math.Pow(diffMidY, 2));

            if (offset_mid < plusIcons[0].GetWidthOfBall())
            {
                pointDelete = new Point();
                // A new delete icon is created on each arming, so it starts with the unpressed
                // bitmap again.
                this.deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", this.pointDelete);
                canDelete = true;

                if (this.point1.Y < this.point2.Y)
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

        public void SetFlowPaint(bool set)
        {
            flowPaint = set;
        }

        /// <summary>
        /// Recolours the segment line and the distance text. The label text keeps its own brush, so
        /// labels stay in the default colour.
        /// </summary>
        public new void setMeasureColor(Color color)
        {
            paint.Color = color;
            textDrawBrush.Color = color;
            SetPlusIconsRes(color);
        }

        private void SetPlusIconsRes(Color color)
        {

            // Yellow and magenta also match any colour with the same ARGB value. The green branch
            // matches only by Color equality. Any other colour falls back to the plain handle
            // bitmap.
            if (color == Color.Yellow || color.ToArgb() == Color.Yellow.ToArgb())
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_yellow.png");
                }
            }else if (color == Color.Green || color == Color.LimeGreen || color == ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; ++i)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
                }
            }else if (color == Color.Magenta || color.ToArgb() == Color.Magenta.ToArgb())
            {
                for (int i = 0; i < plusIcons.Count; ++i)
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

        /// <summary>
        /// Stores the readout's top position scaled by the top-Y resolution factor. OnDraw uses it
        /// as the y of the distance line and offsets the age line below it.
        /// </summary>
        public new void setTextDistanceY(float textDistanceY)
        {
            this.textDistanceY = textDistanceY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        public void SetDistanceTextNum(String distanceTextNum)
        {
            this.distanceTextNum = distanceTextNum;
        }

        public void SetDistanceTextIdx(String distanceTextNum)
        {
            this.distanceTextIdx = distanceTextNum;
        }

        /// <summary>
        /// distanceValue is first set in OnDraw, so at least one paint must happen before this is
        /// called.
        /// </summary>
        public String getDistanceValue()
        {
            return distanceValue.ToString(CultureInfo.InvariantCulture);
        }

        public String getFetalAge()
        {
            return ageValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the raw age in days with a leading space, or "---" before any age has been
        /// computed.
        /// </summary>
        public String getAge()
        {
            if(ageValue == "---")
            {
                return "---";
            }
            
            return (" " + age.ToString(CultureInfo.InvariantCulture));
        }

        public String getEDDAge()
        {
            return eddValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each of the type codes 57 to 60 selects a label resource and the age coefficients. Any
        /// other code leaves the name empty, the multiplier at 1 and the base at 0.
        /// </summary>
        private void initChart(int OBType)
        {
            switch (OBType)
            {
                case 58:
                    OBTypeName = Ultrasound.Properties.Resources.ob_crl;
                    mGAMultiplier = 3;
                    mGABase = 27;
                    break;
                case 57:
                    OBTypeName = Ultrasound.Properties.Resources.ob_gs;
                    mGAMultiplier = 6;
                    mGABase = 20;
                    break;
                case 59:
                    OBTypeName = Ultrasound.Properties.Resources.ob_hd;
                    mGAMultiplier = 15;
                    mGABase = 20;
                    break;
                case 60:
                    OBTypeName = Ultrasound.Properties.Resources.ob_bd;
                    mGAMultiplier = 7;
                    mGABase = 29;
                    break;
            }
        }

        /// <summary>
        /// Age in days is the multiplier times centimetres plus the base, rounded to whole days and
        /// split into weeks and days. For example, with multiplier 3 and base 27, 2.0 cm gives 33
        /// days, which is "4W 5D". The due date is refreshed as a side effect.
        /// </summary>
        private String calculateAge(double distance)
        {
            Debug.Print("distance " + distance);
            age = (mGAMultiplier * distance) + mGABase;
            Debug.Print("mGAMultiplier " + mGAMultiplier);
            Debug.Print("distance " + distance);
            Debug.Print("mGABase " + mGABase);
            Debug.Print("age " + age);
            int temp = (int)Math.Round(age);
            Debug.Print("temp " + temp);
            int w = temp / 7;
            Debug.Print("w " + w);
            int d = temp % 7;
            Debug.Print("d " + d);

            eddValue = calculateEDD(temp);

            String str = String.Format("{0}W {1}D", w, d);
            Debug.Print("str " + str);

            return str;
        }

        /// <summary>
        /// The due date is today plus 63 minus the age in days. For example, 33 days gives a date
        /// 30 days from now. An age above 63 days gives a date in the past. The format is fixed to
        /// MM/dd/yyyy in every culture.
        /// </summary>
        private String calculateEDD(int GADays)
        {
            int eddDay = (63 - GADays);
            DateTime edd = DateTime.Now.AddDays(eddDay);
            return edd.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Scales by the screen density and rounds by adding 0.5 before truncating. For example, 10
        /// dip at 144 DPI (density 1.5) gives 15.5, which becomes 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float screenDensity = GetScreenDensity();
            return (int)(dpValue * screenDensity + 0.5f);
        }

        private float GetScreenDensity()
        {
            // Reads the DPI from a Graphics object for the whole screen, which is disposed
            // straight after use.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Get the DPI for the screen (96 is a common default for non-HiDPI screens)
                float dpiX = g.DpiX;
                return dpiX / 96;
            }
        }

        public void SetOffset(int offsetX, int offsetY){
            mOffsetX = DipToPx(offsetX);
            mOffsetY = DipToPx(offsetY);
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Maps the type code to an export type string, which stays empty for unknown codes. It
        /// exports the endpoints in image coordinates together with the last drawn distance, the
        /// line colour, the unit and the formatted fetal age.
        /// </summary>
        public override Newtonsoft.Json.Linq.JObject toExportJson()
        {
            String type = "";
            if (OBType == 57)
            {
                type = "Distance_OB_CANINE_GS";
            }
            if (OBType == 58)
            {
                type = "Distance_OB_CANINE_CRL";
            }
            if (OBType == 59)
            {
                type = "Distance_OB_CANINE_HD";
            }
            if (OBType == 60)
            {
                type = "Distance_OB_CANINE_BD";
            }
            return JsonData.getDistanceWithOBGA(type, point1.X, point1.Y, point2.X, point2.Y,(float)distance, paint.Color, "cm", this.getFetalAge());
        }

        private enum TouchMode
        {
            NONE, // Not touching.
            MOVE, // Move mode.
            DRAG  // Drag mode.
        }

        /// <summary>
        /// A draggable endpoint icon. It holds its own copy of a position and a bitmap loaded from
        /// an embedded resource. Ids come from a static counter shared by all instances that wraps
        /// after 1, so constructed icons get ids 0, 1, 0, 1 and so on.
        /// </summary>
        private class PlusIcons
        {

            public static int count;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                // Resets the counter once it has passed 1, so the id assigned here is always 0 or
                // 1.
                if (count > 1)
                {
                    count = 0;
                }
                this.id = count++;

                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                string[] resourceNames = assembly.GetManifestResourceNames();
                foreach (string resourceName1 in resourceNames)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + resourceName1);
                }

                // The resource name must exist in the executing assembly. The bitmap is built from
                // the stream and the stream is then disposed.
                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }

                this.point = point;

                Console.WriteLine("PlusIcons this.point x" + this.point.X + ",this.point y" + this.point.Y);
                Console.WriteLine("PlusIcons point x" + point.X + ",point y" + point.Y);
            }

            /// <summary>
            /// Returns the shared static icon size, not the bitmap width. It serves as both the hit
            /// radius and the drawn size.
            /// </summary>
            public float GetWidthOfBall()
            {
                return OBCanineView.iconSize;
            }

            public int GetHeightOfBall()
            {
                return bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            /// <summary>
            /// Replaces the bitmap with a new one from the embedded resource. The previous bitmap
            /// is not disposed here.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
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

        /// <summary>
        /// The delete marker shown above a handle after a long press. It swaps to a pressed bitmap
        /// when deletion is confirmed.
        /// </summary>
        class DeleteIcons
        {

            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(String resourceName, Point point)
            {

                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }

                this.point = point;
            }

            /// <summary>
            /// Unlike the handles, this size comes from the bitmap's own pixel width and is used
            /// only to centre the icon.
            /// </summary>
            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public void SetDeleteBitmap(string resourceName)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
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
    }
}
