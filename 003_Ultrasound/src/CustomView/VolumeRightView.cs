/*
 * Draws and edits one two-point distance measurement over a zoomable image: two endpoint icons
 * joined by a line, a middle handle, a label with the length in centimetres, and an optional
 * delete icon. Endpoints are kept in image coordinates and mapped to the screen with the translate
 * and scale values of the matrix array, so OnDraw, OnTouchEvent and OnLongPress must all receive
 * the same current matrix. Init must run first to create pens, fonts and icons, then
 * StartVolumeRight or StartImportVolumeRight places the points before any drawing. Touch handling
 * moves one endpoint or both together, and a long press on the middle handle arms deletion, which
 * a following tap on the flagged endpoint confirms through GetDoDelete.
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
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.Constant.AppConstant;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    public class VolumeRightView
    {
        /// <summary>
        /// NONE means the last press hit nothing, DRAG moves one endpoint, and MOVE shifts both
        /// endpoints through the middle handle.
        /// </summary>
        private enum TouchMode { NONE, MOVE, DRAG }

        /// <summary>
        /// Holds two icons after Init; index 0 mirrors point1 and index 1 mirrors point2, and the
        /// index is also used as the icon id.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();

        /// <summary>
        /// Endpoints in image coordinates. Point is a value type, so the icons keep their own
        /// copies and every edit has to be written back here by hand.
        /// </summary>
        private Point point1, point2;
        private Pen endPoints;
        private Font textDraw;
        SolidBrush textDrawBrush;
        /// <summary>
        /// canDelete is set by a long press on the middle handle and makes OnDraw show the delete
        /// icon; doDelete is set once the flagged endpoint is then tapped.
        /// </summary>
        private bool canDelete;
        private bool doDelete;
        private int balID;
        private Pen paint;
        /// <summary>
        /// Screen position at the press and the image position of the grabbed handle at that
        /// moment; each move is computed from these, not accumulated step by step.
        /// </summary>
        private float mMotionDownX, mMotionDownY, mScrollX, mScrollY;
        private AddIconOnEnd midBall;
        private Point pointMid;
        private Point pointDelete;
        private DeleteIcons deleteBall;
        private TouchMode touchMode;

        private System.Runtime.Remoting.Contexts.Context _context;

        private float textDistanceY;
        private Color color;

        /// <summary>
        /// Distance in screen pixels from the last long press to the middle handle.
        /// </summary>
        double radCircle;

        /// <summary>
        /// Index in plusIcons of the endpoint that the delete icon sits above.
        /// </summary>
        private int deleteBallID;

        private string distanceTextNum;
        /// <summary>
        /// Measured length in centimetres, refreshed only by OnDraw.
        /// </summary>
        private double distance;

        private int canvasWidth, canvasHeight;
        /// <summary>
        /// Offset of a dragged endpoint from the pointer: 10 dip converted to pixels in Init.
        /// </summary>
        private int mOffsetY, mOffsetX;

        /// <summary>
        /// Static, so the icon size is shared by every instance; it also serves as the hit radius
        /// of the endpoints.
        /// </summary>
        static private Single volRightIconSize;

        public VolumeRightView()
        {

        }

        public void Init()
        {
            this.textDraw = new Font("Text", 20, FontStyle.Regular,GraphicsUnit.Pixel);
            this.textDrawBrush = new SolidBrush(Color.White);

            this.paint = new Pen(Color.White, 2);
            this.paint.LineJoin = LineJoin.Round;
            this.paint.StartCap = LineCap.Round;
            this.paint.EndCap = LineCap.Round;

            this.endPoints = new Pen(Color.White);

            this.point1 = new Point(0, 0);
            this.point2 = new Point(0, 0);

            // Both icons start from the same white bitmap; SetVolumeRightColor later swaps in a
            // tinted one.
            this.plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", point1));
            this.plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", point2));

            this.pointMid = new Point(0, 0);
            this.midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);

            this.mOffsetX = this.DipToPx(10);
            this.mOffsetY = this.DipToPx(10);
        }

        /// <summary>
        /// Places a new measurement: point1 at one third of the canvas width and height, point2 100
        /// screen pixels to its right, both converted to image coordinates by (screen - translate)
        /// / scale. With a 900 by 600 canvas, translate 0 and scale 1.5, point1 becomes (200, 133)
        /// and point2 becomes (266, 133).
        /// </summary>
        public void StartVolumeRight(int canvasWidth, int canvasHeight, float[] matrixValues, bool bladder_or_not)
        {
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int x1 = canvasWidth / 3;
            int y1 = canvasHeight / 3;

            int gap = 100;

            point1.X = (int)((x1 - mTransX) / mScaleX);
            point1.Y = (int)((y1 - mTransY) / mScaleY);

            point2.X = (int)((x1 + gap - mTransX) / mScaleX);
            point2.Y = (int)((y1 - mTransY) / mScaleY);

            if (bladder_or_not)
            {
                // canvasHeight / 40 is integer division done before the screen factor is applied,
                // so an 800-pixel canvas gives 20 divided by that factor.
                volRightIconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            }
            else
            {
                volRightIconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            }

            // Integer averaging truncates, so the middle handle can sit up to one unit off the
            // exact midpoint.
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // Copies the points into the icons, which otherwise keep the values they were created
            // with.
            plusIcons[0].SetX(this.point1.X);
            plusIcons[0].SetY(this.point1.Y);

            plusIcons[1].SetX(this.point2.X);
            plusIcons[1].SetY(this.point2.Y);
        }

        /// <summary>
        /// Restores a saved measurement whose four values are already in image coordinates, so no
        /// matrix conversion is done here.
        /// </summary>
        public void StartImportVolumeRight(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y, bool bladder_or_not)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            point1.X = p1x;
            point1.Y = p1y;
            point2.X = p2x;
            point2.Y = p2y;

            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            plusIcons[0].SetX(this.point1.X);
            plusIcons[0].SetY(this.point1.Y);

            plusIcons[1].SetX(this.point2.X);
            plusIcons[1].SetY(this.point2.Y);

            if (bladder_or_not)
            {
                volRightIconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            }
            else
            {
                volRightIconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            }
        }

        /// <summary>
        /// Updates only the bounds used for clamping and label placement; the points and icon size
        /// stay as they are.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// Maps each stored point to the screen and draws the label, line, endpoint icons, middle
        /// handle and, while deletion is armed, the delete icon. The length is the screen-pixel
        /// distance times cmPerPx: endpoints at (100,100) and (130,140) on screen are 50 pixels
        /// apart, and with cmPerPx 0.02 the label reads 1.000 cm.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics graphics = e.Graphics;

            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            float x1 = point1.X * mScaleX + mTransX;
            float y1 = point1.Y * mScaleY + mTransY;
            float x2 = point2.X * mScaleX + mTransX;
            float y2 = point2.Y * mScaleY + mTransY;

            //Line
            Double distanceX = x2 - x1;
            Double distanceY = y2 - y1;

            distance = Math.Sqrt(Math.Pow(distanceX, 2) + Math.Pow(distanceY, 2)) * cmPerPx;

            string disStr = distance.ToString("0.000", CultureInfo.InvariantCulture);

            // The label starts at 70% of the canvas width, at the height set by SetTextDistanceY,
            // and its prefix carries the number set by SetDistanceTextNum.
            graphics.DrawString("R" + distanceTextNum + Resources.distance + " " + disStr + Resources.cm, textDraw, textDrawBrush, (int)(canvasWidth*0.70), textDistanceY);
            graphics.DrawLine(paint, x1, y1, x2, y2);

            //Plus Icons On Point1 and Point2
            foreach(PlusIcons pBall in plusIcons)
            {
                float pBall_point_x = pBall.GetX() * mScaleX + mTransX;
                float pBall_point_y = pBall.GetY() * mScaleY + mTransY;

                // Shifts the image back by half its scaled size so the icon is centred on the
                // endpoint.
                pBall_point_x -= (volRightIconSize) * mScaleX / 2;
                pBall_point_y -= (volRightIconSize) * mScaleY / 2;

                graphics.DrawImage(pBall.GetBitmap(), pBall_point_x, pBall_point_y, (volRightIconSize) * mScaleX, (volRightIconSize) * mScaleY);
            }

            Single pMid_point_x = pointMid.X * mScaleX + mTransX;
            Single pMid_point_y = pointMid.Y * mScaleY + mTransY;

            //-> Ellipse on MiddlePoint
            pMid_point_x -= (volRightIconSize) * mScaleX / 4;
            // The middle icon is drawn at half the endpoint size, so a quarter-size shift centres
            // it.
            pMid_point_y -= (volRightIconSize) * mScaleX / 4;
            graphics.DrawImage(midBall.GetBitmap(), pMid_point_x, pMid_point_y, (volRightIconSize / 2) * mScaleX, (volRightIconSize / 2) * mScaleY);

            if (canDelete)
            {
                // The delete icon follows its endpoint on every frame and is placed 10 image units
                // above it.
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);

                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();

                Single pDel_point_x = pointDelete.X * mScaleX + mTransX;
                Single pDel_point_y = pointDelete.Y * mScaleY + mTransY;

                //Delete
                pDel_point_x -= volRightIconSize / 4;
                pDel_point_y -= volRightIconSize / 4;
                graphics.DrawImage(deleteBall.GetBitmap(), pDel_point_x, pDel_point_y, (volRightIconSize / 2) * mScaleX, (volRightIconSize / 2) * mScaleY);
            }
        }

        /// <summary>
        /// Handles a press or move of the pointer and returns true while the last press grabbed an
        /// endpoint or the middle handle. Other motion values pass through with no change, and
        /// touchMode keeps its value until the next press.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, MotionEvent motion, float[] matrixValues)
        {
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            int x = e.X;
            int y = e.Y;


            switch (motion)
            {
                case MotionEvent.Down:
                    // Each press starts with no selection; a miss leaves the mode at NONE, so
                    // later moves do nothing.
                    touchMode = TouchMode.NONE;
                    balID = -1;

                    foreach (PlusIcons pBall in plusIcons)
                    {
                        float pBall_point_x = pBall.GetX() * mScaleX + mTransX;
                        float pBall_point_y = pBall.GetY() * mScaleY + mTransY;

                        double pBall_distance_x = pBall_point_x - x;
                        double pBall_distance_y = pBall_point_y - y;
                        double pBall_distance_vector = Math.Sqrt(Math.Pow(pBall_distance_x, 2) + Math.Pow(pBall_distance_y, 2));

                        // While deletion is armed, a press inside the flagged endpoint switches
                        // the delete icon to its second image and sets doDelete; a press anywhere
                        // else resets the endpoint bitmaps to the current colour and disarms.
                        // Clearing canDelete here makes the check run for at most one icon per
                        // press.
                        if (canDelete && pBall.GetID() == deleteBallID)
                        {
                            if (pBall_distance_vector < pBall.GetWidthOfBall())
                            {
                                deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                doDelete = true;
                                canDelete = false;
                            }
                            else
                            {
                                plusIcons[deleteBallID].SetBitmap("Ultrasound.Resources.ic_add_raster.png");
                                SetPlusIconsRes(color);
                                canDelete = false;
                            }
                        }

                        // Hit test in screen pixels with the icon size as the radius; the first
                        // icon hit wins and the loop stops.
                        if (pBall_distance_vector < pBall.GetWidthOfBall())
                        {
                            balID = pBall.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = pBall.GetX();
                            mScrollY = pBall.GetY();
                            break;
                        }
                    }
                    // Disarms deletion even when the loop ended through break before reaching the
                    // flagged icon.
                    canDelete = false;

                    float pMid_point_x = pointMid.X * mScaleX + mTransX;
                    float pMid_point_y = pointMid.Y * mScaleY + mTransY;

                    double pBallMid_distance_x = pMid_point_x - x;
                    double pBallMid_distance_y = pMid_point_y - y;
                    double pBallMid_distance_vector = Math.Sqrt(Math.Pow(pBallMid_distance_x, 2) + Math.Pow(pBallMid_distance_y, 2));

                    // Checked after the endpoints, so a press inside both the middle handle and an
                    // endpoint becomes MOVE while balID still names the endpoint.
                    if (pBallMid_distance_vector < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }

                    break;

                case MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        // Target middle position in image units: the pointer travel is divided by
                        // the scale, so with scale 2 a 40-pixel drag moves it 20 units.
                        float pBallMid_move_x = mScrollX + (x - mMotionDownX) / mScaleX;
                        float pBallMid_move_y = mScrollY + (y - mMotionDownY) / mScaleY;

                        // Turns the target into a step from where the middle handle is now; the
                        // same step is applied to both endpoints.
                        float move_x = pBallMid_move_x - pointMid.X;
                        float move_y = pBallMid_move_y - pointMid.Y;

                        foreach (PlusIcons pBall in plusIcons)
                        {
                            // Shrinks the step so neither endpoint leaves the visible canvas,
                            // whose edges in image units are (0 - translate) / scale and (size -
                            // translate) / scale.
                            if (pBall.GetX() + move_x < (0 - mTransX) / mScaleX)
                            {
                                move_x = ((0 - mTransX) / mScaleX) - pBall.GetX();
                            }
                            else if (pBall.GetX() + move_x > (canvasWidth - mTransX) / mScaleX)
                            {
                                move_x = ((canvasWidth - mTransX) / mScaleX) - pBall.GetX();
                            }

                            if (pBall.GetY() + move_y < (0 - mTransY) / mScaleY)
                            {
                                move_y = ((0 - mTransY) / mScaleY) - pBall.GetY();
                            }
                            else if (pBall.GetY() + move_y > (canvasHeight - mTransY) / mScaleY)
                            {
                                move_y = ((canvasHeight - mTransY) / mScaleY) - pBall.GetY();
                            }
                        }

                        foreach (PlusIcons pBall in plusIcons)
                        {
                            // Casting to int truncates, so the fractional part of each step is
                            // dropped.
                            pBall.SetX((int)(pBall.GetX() + move_x));
                            pBall.SetY((int)(pBall.GetY() + move_y));
                        }

                        // Writes the icon copies back to the points that drawing and the getters
                        // use.
                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();

                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }

                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // The dragged endpoint lands mOffset units up and to the left of where the
                        // pointer travel alone would put it; the offset is not divided by the
                        // scale.
                        float pBall_drag_x = mScrollX + (x - mMotionDownX) / mScaleX - mOffsetX;
                        float pBall_drag_y = mScrollY + (y - mMotionDownY) / mScaleY - mOffsetY;

                        // Clamping is done in screen pixels, keeping the endpoint between 0 and
                        // canvasWidth and between 0 and canvasHeight on screen.
                        if (pBall_drag_x * mScaleX + mTransX < 0)
                        {
                            pBall_drag_x = ((float)(0 - mTransX)) / ((float)(mScaleX));
                        }
                        else if (pBall_drag_x * mScaleX + mTransX > canvasWidth)
                        {
                            pBall_drag_x = ((float)(canvasWidth - mTransX)) / mScaleX;
                        }

                        if (pBall_drag_y * mScaleY + mTransY < 0)
                        {
                            pBall_drag_y = ((float)(0 - mTransY)) / mScaleY;
                        }
                        else if (pBall_drag_y * mScaleY + mTransY > canvasHeight)
                        {
                            pBall_drag_y = ((float)(canvasHeight - mTransY)) / mScaleY;
                        }

                        // balID is used as the list index, which holds as long as the two icons
                        // received ids 0 and 1 in that order.
                        plusIcons[balID].SetX((int)pBall_drag_x);
                        plusIcons[balID].SetY((int)pBall_drag_y);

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
            }
            return (touchMode != TouchMode.NONE);
        }

        /// <summary>
        /// Arms deletion when the press lies within the middle handle's radius; the delete icon
        /// goes over the endpoint with the smaller Y, the higher one on screen, or over point2 when
        /// both are level. Returns true whether or not anything was hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            Single x = e.X;
            Single y = e.Y;

            Single pBallMid_point_x = pointMid.X * mScaleX + mTransX;
            Single pBallMid_point_y = pointMid.Y * mScaleY + mTransY;

            Single pBallMid_distance_x = pBallMid_point_x - x;
            Single pBallMid_distance_y = pBallMid_point_y - y;

            radCircle = Math.Sqrt(Math.Pow(pBallMid_distance_x, 2) + Math.Pow(pBallMid_distance_y, 2));

            if (radCircle < midBall.GetWidthOfBall())
            {
                // A new delete icon is made on each arming, so it starts from the first delete
                // image even after an earlier confirm.
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);

                if (plusIcons[0].GetY() < plusIcons[1].GetY())
                {
                    deleteBallID = 0;
                }
                else
                {
                    deleteBallID = 1;
                }

                canDelete = true;
            }

            return true;
        }

        /// <summary>
        /// Applies one colour to the line, the label and, through SetPlusIconsRes, the endpoint
        /// bitmaps; the colour is also kept for resetting the bitmaps when a deletion is cancelled.
        /// </summary>
        public void SetVolumeRightColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            textDrawBrush.Color = color;

            SetPlusIconsRes(color);
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        public void SetTextDistanceY(float textDistanceY)
        {
            this.textDistanceY = textDistanceY;
        }

        public void SetDistanceTextNum(string distanceTextNum)
        {
            this.distanceTextNum = distanceTextNum;
        }

        /// <summary>
        /// Reports the length from the last OnDraw with three decimals and a dot separator; before
        /// any draw it is 0.000.
        /// </summary>
        public String GetReportDistance()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:F3}", distance);
        }

        public Point GetVolumeRightPoint1()
        {
            return this.point1;
        }

        public Point GetVolumeRightPoint2()
        {
            return this.point2;
        }

        public Color GetVolumeRightColor()
        {
            return this.color;
        }

        /// <summary>
        /// Rounds half up: 10 dip on a 144 DPI screen is 10 * 1.5 + 0.5 = 15.5, cast to 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = this.GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// Computes a scale factor that, when applied to all measurements in a layout (canvas), causes them to take up the same
        /// physical space on any screen, based on the screen's reported horizontal pixels per inch
        /// </summary>
        /// <returns>
        /// The value returned is 1.0 for a 96DPI screen,
        /// 1.5 for a 144DPI screen
        /// and 2.0 for a 192DPI screen.
        /// </returns>
        private float GetScreenDensity()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (graphics.DpiX / 96.0F); // assumes reference DPI (at scalefactor 1.0f) of 96, per MSDN
            }
        }

        /// <summary>
        /// Picks the endpoint bitmap that matches the colour and falls back to the white one. Color
        /// equality also compares the name and known-colour state, so an unnamed colour with
        /// yellow's ARGB value still gets the white bitmap.
        /// </summary>
        private void SetPlusIconsRes(Color color)
        {
            if (color == System.Drawing.Color.Yellow)
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_yellow.png");
                }
            }
            else if (color == System.Drawing.Color.Green || color == System.Drawing.ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
                }
            }
            else if (color == System.Drawing.Color.Magenta)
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
        /// Endpoint icon holding its bitmap, its own copy of its position, and an id.
        /// </summary>
        private class PlusIcons
        {
            /// <summary>
            /// Shared by all instances; it wraps to 0 once it passes 1, so icons get ids 0, 1, 0, 1
            /// in creation order.
            /// </summary>
            public static int count = 0;
            public int id;
            public Bitmap bitmap;
            public Point point;

            public PlusIcons(string resourceName, Point point)
            {
                if (count > 1)
                {
                    count = 0;
                }

                id = count++;

                var _assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = _assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
                }

                this.point = point;
            }

            /// <summary>
            /// The hit radius is the shared icon size, not the width of the bitmap.
            /// </summary>
            public float GetWidthOfBall()
            {
                return VolumeRightView.volRightIconSize;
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
            /// Loads a fresh bitmap from this assembly's embedded resource on each call.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                var _assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = _assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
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
        /// Delete icon; OnDraw overwrites its position on each frame from the flagged endpoint.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                var _assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = _assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
                }

                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            /// <summary>
            /// Swaps in the image shown once the delete tap is confirmed.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                var _assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = _assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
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
