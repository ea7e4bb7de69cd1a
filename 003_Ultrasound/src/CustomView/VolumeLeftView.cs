/*
 * Draws and edits a straight-line length measurement over a zoomable image: two draggable endpoint
 * icons, a middle handle that moves the whole line, and a label with the length in centimetres.
 * Endpoints are kept in image coordinates and turned into screen pixels on every call with the
 * scale and translation taken from the caller's matrix values (screen = image * scale + offset).
 * Init must run first, then StartVolumeLeft or StartImportVolumeLeft places the points, after
 * which OnDraw, OnTouchEvent and OnLongPress are driven by the host view. A long press on the
 * middle handle shows a delete icon, and a later tap on it sets the flag read by GetDoDelete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using static Ultrasound.Constant.AppConstant;
using static Ultrasound.Tools.ScrScaleFactor;
using static Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    public class VolumeLeftView
    {
        /// <summary>
        /// Line endpoints in image coordinates. Point is a struct, so the icons in plusIcons hold
        /// separate copies and every change here must be mirrored there by hand.
        /// </summary>
        private Point point1, point2;
        private Pen endPoints;
        private Font textDraw;
        private SolidBrush textDrawBrush;
        private bool canDelete;
        private bool doDelete;
        /// <summary>
        /// Endpoint handles: index 0 mirrors point1 and index 1 mirrors point2; drag code uses the
        /// icon ID as a list index, so the two must stay in this order.
        /// </summary>
        private readonly List<PlusIcons> plusIcons = new List<PlusIcons>();
        /// <summary>
        /// Index of the endpoint being dragged, or -1 when a press hit neither endpoint.
        /// </summary>
        private int balID;
        private Pen paint;
        private TouchMode touchMode;
        private System.Runtime.Remoting.Contexts.Context _context;
        /// <summary>
        /// Screen position of the press that started the current drag or move.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        /// <summary>
        /// Image position of the grabbed handle at press time; moves are recomputed from it so
        /// rounding does not build up over many Move events.
        /// </summary>
        private float mScrollX, mScrollY;
        private AddIconOnEnd midBall;
        private Point pointMid;
        private Point pointDelete;

        private DeleteIcons deleteBall;
        /// <summary>
        /// Vertical screen position of the length label, set by the owner through SetTextDistanceY.
        /// </summary>
        private float textDistanceY;
        private Color color;
        private double radCircle;
        /// <summary>
        /// Which endpoint (0 or 1) the delete icon sits beside, chosen in OnLongPress.
        /// </summary>
        private int deleteBallID;
        private string distanceTextNum;
        private double distance;
        private int canvasWidth, canvasHeight;
        private int mOffsetY;
        private int mOffsetX;
        /// <summary>
        /// Handle size in image units; static, so every instance shares it and each Start call
        /// overwrites it for all of them.
        /// </summary>
        private static float volLeftIconSize;

        /// <summary>
        /// Must run once before the Start methods, which index plusIcons[0] and [1] that only exist
        /// after these Add calls.
        /// </summary>
        public void Init()
        {
            textDraw = new Font("Text", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            textDrawBrush = new SolidBrush(Color.White);
            paint = new Pen(Color.White, 2);
            paint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paint.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            endPoints = new Pen(Color.White);

            point1 = new Point(0, 0);
            point2 = new Point(0, 0);

            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster.png", point2));
            pointMid = new Point(0, 0);
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);

            // Pointer-to-handle offsets used while dragging an endpoint, 10 device-independent
            // units converted to pixels.
            mOffsetX = DipToPx(10f);
            mOffsetY = DipToPx(10f);
        }

        /// <summary>
        /// Places a new line one third across and one third down the canvas, with the second
        /// endpoint 100 screen pixels to the right, and inverts the matrix to store image
        /// coordinates. With canvas 900x600, offsetX 100 and scaleX 2: w=300,
        /// point1.X=(300-100)/2=100, point2.X=(400-100)/2=150.
        /// </summary>
        public void StartVolumeLeft(int canvasWidth, int canvasHeight, float[] matrixValues, bool bladder_or_not)
        {
            var offsetX = matrixValues[MTRANS_X];
            var scaleX = matrixValues[MSCALE_X];
            var offsetY = matrixValues[MTRANS_Y];
            var scaleY = matrixValues[MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            int w = canvasWidth / 3;
            int h = canvasHeight / 3;
            int dis = 100;
            point1.X = (int)((w - offsetX) / scaleX);
            point1.Y = (int)((h - offsetY) / scaleY);
            point2.X = (int)((w + dis - offsetX) / scaleX);
            point2.Y = (int)((h - offsetY) / scaleY);
            if (bladder_or_not)
            {
                // canvasHeight/40 is integer division, so a 600 px canvas gives 15 before the
                // screen factor is applied.
                volLeftIconSize = (canvasHeight / 40) / GetScrResFactor(EnumResCtrl.TOP_Y_SCALING);
            }
            else
            {
                volLeftIconSize = (canvasHeight / 40) / GetScrResFactor(EnumResCtrl.TOP_Y_SCALING);
            }

            // Middle handle sits halfway between the endpoints, rounded down by integer division.
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }

        /// <summary>
        /// Restores a saved line from image coordinates directly, with no matrix conversion, and
        /// resets the shared handle size the same way as StartVolumeLeft.
        /// </summary>
        public void StartImportVolumeLeft(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y, bool bladder_or_not)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            this.point1.X = p1x;
            this.point1.Y = p1y;
            this.point2.X = p2x;
            this.point2.Y = p2y;
            this.pointMid.X = (point1.X + point2.X) / 2;
            this.pointMid.Y = (point1.Y + point2.Y) / 2;

            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            if (bladder_or_not)
            {
                volLeftIconSize = (canvasHeight / 40) / GetScrResFactor(EnumResCtrl.TOP_Y_SCALING);
            }
            else
            {
                volLeftIconSize = (canvasHeight / 40) / GetScrResFactor(EnumResCtrl.TOP_Y_SCALING);
            }
        }

        /// <summary>
        /// Only updates the bounds used for clamping and label placement; stored points are not
        /// moved.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// Projects the endpoints to screen space, measures the on-screen length and multiplies by
        /// cmPerPx, so cmPerPx must describe screen pixels at the current zoom. Example: screen
        /// endpoints (100,100) and (400,500) give 500 px, and cmPerPx 0.01 gives 5.000.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvas = e.Graphics;

            var offsetX = matrixValues[MTRANS_X];
            var scaleX = matrixValues[MSCALE_X];
            var offsetY = matrixValues[MTRANS_Y];
            var scaleY = matrixValues[MSCALE_Y];

            var p1x = point1.X * scaleX + offsetX;
            var p1y = point1.Y * scaleY + offsetY;
            var p2x = point2.X * scaleX + offsetX;
            var p2y = point2.Y * scaleY + offsetY;

            var xLen = p2x - p1x;
            var yLen = p2y - p1y;
            // Stored for GetReportDistance, which therefore returns 0 until the first draw and
            // then the value from the latest draw.
            distance = Math.Sqrt(Math.Pow(xLen, 2) + Math.Pow(yLen, 2)) * cmPerPx;
            var strNumber = distance.ToString("0.000", CultureInfo.InvariantCulture);

            // Label sits at 70% of the canvas width; distanceTextNum numbers this line among
            // several measurements.
            canvas.DrawString("L" + distanceTextNum + Ultrasound.Properties.Resources.distance + " " + strNumber + Ultrasound.Properties.Resources.cm, textDraw, textDrawBrush, (int)(canvasWidth * 0.7), textDistanceY);

            canvas.DrawLine(paint, p1x, p1y, p2x, p2y);

            foreach (var plusIcon in plusIcons)
            {
                var x = plusIcon.GetX() * scaleX + offsetX;
                var y = plusIcon.GetY() * scaleY + offsetY;

                // Shift by half the scaled size so the icon is centred on its point.
                x -= volLeftIconSize * scaleX / 2;
                y -= volLeftIconSize * scaleY / 2;

                canvas.DrawImage(plusIcon.GetBitmap(), x, y, volLeftIconSize * scaleX, volLeftIconSize * scaleY);
            }
            var midx = pointMid.X * scaleX + offsetX;
            var midy = pointMid.Y * scaleY + offsetY;

            // Middle handle is drawn at half size, so it is offset by a quarter of the size to
            // stay centred.
            midx -= volLeftIconSize * scaleX / 4;
            midy -= volLeftIconSize * scaleX / 4;

            canvas.DrawImage(midBall.GetBitmap(), midx, midy, volLeftIconSize / 2 * scaleX, volLeftIconSize / 2 * scaleY);

            // canDelete is only set in OnLongPress, which also creates deleteBall, so deleteBall
            // is never null here.
            if (canDelete)
            {
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                // Delete icon follows its endpoint every frame, 10 image units above it.
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);

                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();

                var dx = pointDelete.X * scaleX + offsetX;
                var dy = pointDelete.Y * scaleY + offsetY;

                dx -= volLeftIconSize / 4;
                dy -= volLeftIconSize / 4;

                canvas.DrawImage(deleteBall.GetBitmap(), dx, dy, volLeftIconSize / 2 * scaleX, volLeftIconSize / 2 * scaleY);
            }
        }

        /// <summary>
        /// Handles press and move events; returns true while a drag or move is active so the caller
        /// can treat the event as consumed. touchMode is only reset on Down, so Move events keep
        /// acting on the mode chosen by the last press.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, MotionEvent motion, float[] matrixValues)
        {
            var offsetX = matrixValues[MTRANS_X];
            var scaleX = matrixValues[MSCALE_X];
            var offsetY = matrixValues[MTRANS_Y];
            var scaleY = matrixValues[MSCALE_Y];

            int x = e.X;
            int y = e.Y;

            switch (motion)
            {
                case MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    balID = -1;
                    // Hit test compares a screen-pixel distance with the handle size in image
                    // units; the first endpoint within range wins.
                    foreach (var plusIcon in plusIcons)
                    {
                        var x1 = plusIcon.GetX() * scaleX + offsetX;
                        var y1 = plusIcon.GetY() * scaleY + offsetY;
                        double px = x1 - x;
                        double py = y1 - y;
                        double d = Math.Sqrt(Math.Pow(px, 2) + Math.Pow(py, 2));

                        // A pending delete is settled on the next press: a tap on the marked
                        // endpoint sets doDelete, any other press restores the colour-matched icon
                        // bitmaps.
                        if (canDelete && plusIcon.GetID() == deleteBallID)
                        {
                            if (d < plusIcon.GetWidthOfBall())
                            {
                                deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                doDelete = true;
                                canDelete = false;
                            }
                            else
                            {
                                SetPlusIconsRes(color);
                                canDelete = false;
                            }
                        }

                        if (d < plusIcon.GetWidthOfBall())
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
                    // The delete icon is hidden after any press, whether or not it was hit.
                    canDelete = false;

                    var midx = pointMid.X * scaleX + offsetX;
                    var midy = pointMid.Y * scaleY + offsetY;
                    double xp = midx - x;
                    double yp = midy - y;
                    double r = Math.Sqrt(Math.Pow(xp, 2) + Math.Pow(yp, 2));

                    // Runs after the endpoint test, so a press that hits both the middle handle
                    // and an endpoint moves the whole line instead of dragging one end.
                    if (r < midBall.GetWidthOfBall())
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
                        // New middle position = start position + screen delta / scale, e.g. start
                        // 200, pointer moved 40 px at scale 2 gives 220.
                        var new_X = mScrollX + (x - mMotionDownX) / scaleX;
                        var new_Y = mScrollY + (y - mMotionDownY) / scaleY;

                        float dx = new_X - pointMid.X;
                        float dy = new_Y - pointMid.Y;

                        // Shrinks dx and dy so neither endpoint leaves the visible image area
                        // [-offset/scale, (canvas-offset)/scale]. Example: left edge 0, icon at X
                        // 5, dx -10 becomes -5, and the line keeps its length and angle.
                        foreach (var icon in plusIcons)
                        {
                            if ((icon.GetX() + dx) < (-offsetX / scaleX))
                            {
                                dx = (-offsetX / scaleX) - icon.GetX();
                            }
                            else if ((icon.GetX() + dx) > ((canvasWidth - offsetX) / scaleX))
                            {
                                dx = ((canvasWidth - offsetX) / scaleX) - icon.GetX();
                            }
                            if ((icon.GetY() + dy) < (-offsetY / scaleY))
                            {
                                dy = (-offsetY / scaleY) - icon.GetY();
                            }
                            else if ((icon.GetY() + dy) > ((canvasHeight - offsetY) / scaleY))
                            {
                                dy = ((canvasHeight - offsetY) / scaleY) - icon.GetY();
                            }
                        }

                        // Both icons get the same clamped shift, so the segment moves rigidly.
                        foreach (var icon in plusIcons)
                        {
                            icon.SetX((int)(icon.GetX() + dx));
                            icon.SetY((int)(icon.GetY() + dy));
                        }
                        // Copy the icon positions back because the icons hold their own Point
                        // copies.
                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();

                        // Middle point is recomputed from the endpoints, not taken from new_X, so
                        // it reflects the clamping.
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    else if (touchMode == TouchMode.DRAG)
                    {
                        if (balID > -1)
                        {
                            var mx = mScrollX + (x - mMotionDownX) / scaleX;
                            var my = mScrollY + (y - mMotionDownY) / scaleY;

                            // Subtracts a fixed offset from the position computed from the press;
                            // as each move starts from mScrollX, the offset does not accumulate.
                            mx -= mOffsetX;
                            my -= mOffsetY;

                            // Clamping is done in screen space: a screen position below 0 or
                            // beyond the canvas is mapped back to the matching image edge.
                            if (mx * scaleX + offsetX < 0)
                            {
                                mx = (-offsetX / scaleX);
                            }
                            else if (mx * scaleX + offsetX > canvasWidth)
                            {
                                mx = (canvasWidth - offsetX) / scaleX;
                            }
                            if (my * scaleY + offsetY < 0)
                            {
                                my = (-offsetY / scaleY);
                            }
                            else if (my * scaleY + offsetY > canvasHeight)
                            {
                                my = (canvasHeight - offsetY) / scaleY;
                            }

                            plusIcons[balID].SetX((int)mx);
                            plusIcons[balID].SetY((int)my);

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
                    }
                    break;
            }
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Arms deletion when the long press lands on the middle handle; it always returns true,
        /// even on a miss.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            var offsetX = matrixValues[MTRANS_X];
            var scaleX = matrixValues[MSCALE_X];
            var offsetY = matrixValues[MTRANS_Y];
            var scaleY = matrixValues[MSCALE_Y];

            float x = e.X;
            float y = e.Y;

            var x1 = pointMid.X * scaleX + offsetX;
            var y1 = pointMid.Y * scaleY + offsetY;
            float px = x1 - x;
            float py = y1 - y;
            radCircle = Math.Sqrt(Math.Pow(px, 2) + Math.Pow(py, 2));

            if (radCircle < midBall.GetWidthOfBall())
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                // The delete icon goes beside the endpoint with the smaller Y, drawn higher on
                // screen with a positive scale; on a tie endpoint 1 is used.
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
        /// Applies one colour to the line, the label and the endpoint icons; the colour is kept so
        /// SetPlusIconsRes can restore the icons after a cancelled delete.
        /// </summary>
        public void SetVolumeLeftColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            textDrawBrush.Color = color;
            SetPlusIconsRes(color);
        }

        /// <summary>
        /// True once the user has tapped the delete icon; the owner is expected to poll this and
        /// remove the measurement.
        /// </summary>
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
        /// Three decimals with the invariant culture, matching the on-screen label.
        /// </summary>
        public string GetReportDistance()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:F3}", distance);
        }

        /// <summary>
        /// Rounds half up: at 120 DPI density is 1.25, so 10 becomes 12.5 + 0.5 = 13.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            var density = GetScreenDensity();
            return (int)(dpValue * density + 0.5f);
        }

        private float GetScreenDensity()
        {
            // A Graphics from a zero window handle reads the screen's DPI; 96 DPI means a density
            // of 1.
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96.0f;
            }
        }

        /// <summary>
        /// System.Drawing's Color equality also compares the known-colour identity, so a colour
        /// built from ARGB values does not match Color.Yellow even with the same channels and falls
        /// through to the default white icon.
        /// </summary>
        private void SetPlusIconsRes(Color color)
        {
            if (color == Color.Yellow)
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_yellow.png");
                }
            }
            else if (color == Color.Green || color == ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
                }
            }
            else if (color == Color.Magenta)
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
        /// Endpoint handle: a bitmap loaded from an embedded resource plus its own copy of the
        /// position.
        /// </summary>
        private class PlusIcons
        {
            /// <summary>
            /// Static counter shared by all instances: it hands out 0 and 1, then starts again at 0
            /// on the third construction, so IDs only match list indexes when icons are made in
            /// pairs.
            /// </summary>
            public static int count;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                if (count > 1)
                {
                    count = 0;
                }
                id = count++;
                {
                    var assembly = Assembly.GetExecutingAssembly();

                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    {
                        bitmap = new Bitmap(stream);
                    }
                }
                this.point = point;
            }

            /// <summary>
            /// Hit radius is the shared handle size, not the bitmap width.
            /// </summary>
            public float GetWidthOfBall()
            {
                return volLeftIconSize;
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
                var assembly = Assembly.GetExecutingAssembly();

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
        /// Delete marker: an embedded-resource bitmap whose image is swapped once it is tapped.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                var assembly = Assembly.GetExecutingAssembly();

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

            public void SetDeleteBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();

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
        /// NONE means the press hit no handle, MOVE shifts the whole line, DRAG moves the single
        /// endpoint in balID.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2,
        }
    }
}
