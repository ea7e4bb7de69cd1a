/*
 * Draws an on-screen distance caliper: two endpoint icons joined by a line, plus a midpoint
 * handle, with the length shown in centimetres. Init builds the fonts, pens and icons and must run
 * before anything else; StartMDistance then places a vertical line from the canvas size. OnDraw
 * recomputes the distance on each call and paints the text, the dashed line and the icons.
 * OnTouchEvent turns Down/Move/Up into a whole-line move through the midpoint or a vertical drag
 * of one endpoint, while OnLongPress near the midpoint arms a delete icon that the next Down can
 * confirm. All methods share the position fields, and every translation and scale is fixed at 0
 * and 1, so canvas and line coordinates are the same.
 */
using Accord.Video.FFMPEG;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Tools;
using static Ultrasound.Constant.AppConstant;

namespace Ultrasound.CustomView
{
    class MDistanceView
    {
        /// <summary>
        /// Endpoint handle: an embedded bitmap, a centre point and an id that doubles as its index
        /// in the plusIcons list.
        /// </summary>
        class PlusIcons
        {
            private const int LINE_POINT_MAX_COUNT = 1;
            public static int count = 0;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                // Ids cycle 0, 1, 0, 1: the first two constructions get 0 and 1 and leave count at
                // 2, so the next one resets to 0. Only Init creates these, always in pairs, so
                // plusIcons[0] has id 0 and plusIcons[1] has id 1.
                if (count > LINE_POINT_MAX_COUNT)
                {
                    count = 0;
                }
                this.id = count++;
                Assembly assembly = Assembly.GetExecutingAssembly();
                // Lists every embedded resource name on the console for each construction; this
                // has no effect on the loaded bitmap.
                string[] myResources = assembly.GetManifestResourceNames();
                foreach (string myResource in myResources)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + myResource);
                }
                // Manifest resource names are the root namespace plus the dotted resource path,
                // e.g. "Ultrasound.Resources.ic_add_raster_green.png".
                using (System.IO.Stream stream = assembly.GetManifestResourceStream("Ultrasound" + "." + resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() +
                    ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Returns the shared iconSize set by StartMDistance, not the bitmap width, so hit
            /// tests and centring match the size the icons are drawn at.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            /// <summary>
            /// Unlike the width, this is the raw bitmap height, not the drawn size.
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
            /// Replaces only the image; id and point stay, so a recolour does not move or renumber
            /// the handle.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (System.IO.Stream stream = assembly.GetManifestResourceStream("Ultrasound" + "." + resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
            }

            //time ball center (x,y)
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
        /// Delete marker shown above an endpoint after a long press; its position is reset from
        /// that endpoint on each OnDraw.
        /// </summary>
        class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (System.IO.Stream stream = assembly.GetManifestResourceStream("Ultrasound" + "." + resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            /// <summary>
            /// Raw bitmap width, used to centre the icon even though OnDraw draws it at a fixed
            /// 45x45.
            /// </summary>
            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Swapped to the second delete image when the delete is confirmed on touch-down.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (System.IO.Stream stream = assembly.GetManifestResourceStream("Ultrasound" + "." + resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
            }

            //time ball center (x,y)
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

        // Touch mode
        private enum TouchMode
        {
            /// <summary>
            /// NONE: no gesture claimed; MOVE: the whole line follows the pointer via the midpoint;
            /// DRAG: one endpoint moves vertically.
            /// </summary>
            NONE = 0, MOVE, DRAG
        }

        /// <summary>
        /// Start (upper) end of the measured line; plusIcons[0] is kept at this point.
        /// </summary>
        System.Drawing.Point lineStart;
        /// <summary>
        /// Holds exactly two handles after Init: index 0 at lineStart, index 1 at lineEnd.
        /// </summary>
        List<PlusIcons> plusIcons = new List<PlusIcons>();

        /// <summary>
        /// Only used as the initial points passed to the two PlusIcons in Init.
        /// </summary>
        System.Drawing.Point lineMidStart;
        System.Drawing.Point lineMidEnd;
        System.Drawing.Point lineEnd;
        Pen endPoints;

        private Font textDraw;

        private SolidBrush textDrawBrush;

        /// <summary>
        /// Set by a long press on the midpoint; the next touch-down either confirms the delete or
        /// clears it.
        /// </summary>
        private bool canDelete = false;

        /// <summary>
        /// Latched true once a delete is confirmed and never cleared here; callers read it through
        /// GetDoDelet.
        /// </summary>
        private bool doDelete = false;

        /// <summary>
        /// Index of the endpoint being dragged, or -1 when no endpoint was hit on the last Down.
        /// </summary>
        private int balID = -1;

        private Pen paint;

        private Pen paintFlow;

        private System.Drawing.Graphics canvas;

        /// <summary>
        /// Pointer position at Down; Move adds the pointer delta from here to mScrollX/mScrollY.
        /// </summary>
        private float mMotionDownX;

        private float mMotionDownY;

        /// <summary>
        /// Position of the grabbed handle at Down, so the handle moves by the pointer delta and
        /// does not jump to the pointer.
        /// </summary>
        private float mScrollX;

        private float mScrollY;

        private AddIconOnEnd lineMidBall;

        private System.Drawing.Point lineMid;

        private System.Drawing.Point pointDelete;

        private DeleteIcons deleteBall;

        private TouchMode touchMode = TouchMode.NONE;

        private System.Runtime.Remoting.Contexts.Context _context;

        private float textDistanceY;

        private System.Drawing.Color color;

        Brush outlinePaint = Brushes.Black;

        private int deleteBallID = 0;

        private int canvasWidth;

        private int canvasHeight;

        private GraphicsPath mPath;

        /// <summary>
        /// 1 while a gesture that hit a handle is in progress; OnDraw only draws the dashed line
        /// then.
        /// </summary>
        private int showDash;

        /// <summary>
        /// Length in centimetres from the last OnDraw; it stays 0 until the first draw after Init.
        /// </summary>
        private double distance;

        private float textDistanceX;

        /// <summary>
        /// Vertical offset in pixels subtracted while dragging an endpoint, so the handle sits
        /// above the pointer.
        /// </summary>
        private int mOffsetY;

        /// <summary>
        /// Static, so every instance and the nested icon classes share the size from the last
        /// StartMDistance.
        /// </summary>
        private static float iconSize;


        public void Init()
        {
            // This first font only supplies a family and style; it is replaced on the next step by
            // one scaled by the screen resolution and DPI factors.
            textDraw = new Font("Text", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            textDrawBrush = new SolidBrush(Color.White);
            textDraw = new Font(textDraw.FontFamily, 30f *
                    ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), textDraw.Style);

            paint = new Pen(Color.White, 2);
            paint.DashStyle = DashStyle.Custom;
            // GDI+ dash lengths are multiples of the pen width, so at width 2 this draws 10 px
            // dashes with 40 px gaps.
            paint.DashPattern = new float[] { 5, 20 };
            paint.DashOffset = 10;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            paintFlow = new Pen(Color.Green, 2);
            // 設置虛線樣式
            paintFlow.DashStyle = DashStyle.Custom;
            paintFlow.DashPattern = new float[] { 5, 10 }; // 5 pixels line, 10 pixels space
            paintFlow.DashOffset = 10;
            paintFlow.LineJoin = LineJoin.Round;
            paintFlow.StartCap = LineCap.Round;
            paintFlow.EndCap = LineCap.Round;

            mPath = new System.Drawing.Drawing2D.GraphicsPath();

            endPoints = new Pen(Color.White);

            lineStart = new System.Drawing.Point();
            lineMidStart = new System.Drawing.Point();
            lineMidEnd = new System.Drawing.Point();
            lineEnd = new System.Drawing.Point();

            plusIcons.Clear();
            // Both icons start at the origin; StartMDistance moves them onto the line ends.
            plusIcons.Add(new PlusIcons("Resources.ic_add_raster_green.png", lineMidStart));
            plusIcons.Add(new PlusIcons("Resources.ic_add_raster_green.png", lineMidEnd));

            lineMid = new System.Drawing.Point();
            lineMidBall = new AddIconOnEnd("Resources.ic_ecllipse_end_green.png", lineMid, 0);

            distance = 0;
            // Default drag offset: 20 units at 96 DPI, e.g. 30 px at 144 DPI.
            mOffsetY = DipToPx(20);
            mPath = new System.Drawing.Drawing2D.GraphicsPath();
        }

        /// <summary>
        /// Places a vertical line through the canvas centre from 0.8 to 2.1 thirds of the height.
        /// For an 800x640 canvas: centerX 400, eight 213, start (400,170), end (400,447), midpoint
        /// (400,308). The matrix argument is not read; translation and scale stay 0 and 1.
        /// </summary>
        public void StartMDistance(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float tranX = 0;
            float scaleX = 1.0f;
            float tranY = 0;
            float scaleY = 1.0f;

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int centerX = canvasWidth / 2;
            int eight = canvasHeight / 3;


            lineStart.X = (int)((centerX - tranX) / scaleX);
            lineStart.Y = (int)((eight * 0.8 - tranY) / scaleY);

            lineEnd.X = (int)((centerX - tranX) / scaleX);
            lineEnd.Y = (int)((eight * 2.1 - tranY) / scaleY);
            lineMid.X = (lineStart.X);
            lineMid.Y = ((lineStart.Y + lineEnd.Y) / 2);

            // The icons keep their own copies of the points, so they must be set explicitly to
            // follow the line ends.
            plusIcons[0].SetX(lineStart.X);
            plusIcons[0].SetY(lineStart.Y);
            plusIcons[1].SetX(lineEnd.X);
            plusIcons[1].SetY(lineEnd.Y);

            lineMidBall.SetX(lineMid.X);
            lineMidBall.SetY(lineMid.Y);


            // Integer division comes first: 640/20 = 32, then divided by the resolution factor.
            iconSize = canvasHeight / 20 /
                    ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Recomputes distance from the current line, then draws text, the dashed line (only during
        /// a gesture), the midpoint ball, both endpoints and, if armed, the delete icon.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx, int imageHeightPx)
        {
            System.Drawing.Graphics graphics = e.Graphics;

            float tranX = 0;
            float scaleX = 1;
            float tranY = 0;
            float scaleY = 1;

            float startX = lineStart.X * scaleX + tranX;
            float startY = lineStart.Y * scaleY + tranY;

            float startMidX = lineMidStart.X * scaleX + tranX;
            float startMidY = lineMidStart.Y * scaleY + tranY;
            float endMidX = lineMidEnd.X * scaleX + tranX;
            float endMidY = lineMidEnd.Y * scaleY + tranY;

            float endX = lineEnd.X * scaleX + tranX;
            float endY = lineEnd.Y * scaleY + tranY;


            double xDis = lineStart.X - lineEnd.X;
            double yDis = lineStart.Y - lineEnd.Y;

            // Pixel length, scaled from canvas to image pixels, then to centimetres. E.g. length
            // 277, imageHeightPx 320, canvasHeight 640, cmPerPx 0.02: 277 × 0.5 × 0.02 = 2.77,
            // shown as "2.770".
            distance = Math.Sqrt(Math.Pow(xDis, 2) + Math.Pow(yDis, 2)) * ((double)imageHeightPx / canvasHeight) * (cmPerPx);
            string distancetStr = distance.ToString("0.000", CultureInfo.InvariantCulture);

            // Text sits 70 px right of the x set by SetTextDistanceX and just above the bottom
            // edge, one icon size plus 5 px up.
            DrawTextWithOutline(graphics,
                Ultrasound.Properties.Resources.distance + " " + distancetStr + Ultrasound.Properties.Resources.cm, textDraw, textDrawBrush, outlinePaint,                 
                this.textDistanceX + 70,
                    canvasHeight - iconSize - 5);
            if (showDash == 1)
            {
                // 添加第一条虚线
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(startX, startY, endX, endY);
                graphics.DrawPath(paintFlow, mPath);
            }

            // Subtracting half the width centres the iconSize-square image on the midpoint.
            float ballX0 = lineMid.X * scaleX + tranX - lineMidBall.GetWidthOfBall() / 2;
            float ballY0 = lineMid.Y * scaleY + tranY - lineMidBall.GetWidthOfBall() / 2;
            graphics.DrawImage(lineMidBall.GetBitmap(), ballX0, ballY0, iconSize * scaleX, iconSize * scaleY);

            foreach (PlusIcons icon in plusIcons)
            {
                // Every endpoint is centred with plusIcons[0]'s width, which is the shared
                // iconSize for both.
                float ballX = icon.GetX() * scaleX + tranX - plusIcons[0].GetWidthOfBall() / 2;
                float ballY = icon.GetY() * scaleY + tranY - plusIcons[0].GetWidthOfBall() / 2;

                graphics.DrawImage(icon.GetBitmap(), ballX, ballY, iconSize * scaleX, iconSize * scaleY);
            }

            if (canDelete)
            {
                // The delete icon follows the chosen endpoint on every draw, 10 px above it.
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);

                pointDelete.X = (deleteBall.GetX());
                pointDelete.Y = (deleteBall.GetY());

                float deleteBallX = pointDelete.X * scaleX + tranX - deleteBall.GetWidthOfBall() / 2;
                float deleteBallY = pointDelete.Y * scaleY + tranY - deleteBall.GetWidthOfBall() / 2;

                graphics.DrawImage(deleteBall.GetBitmap(), deleteBallX, deleteBallY, 45, 45);
            }



        }


        /// <summary>
        /// Handles one pointer event and returns true while a MOVE or DRAG is in progress, so Up
        /// always returns false. The matrix argument is not read.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion,
                                 float[] matrixValues)
        {
            float tranX = 0;
            float scaleX = 1;
            float tranY = 0;
            float scaleY = 1;
            int x = e.X;
            int y = e.Y;
            switch (motion)
            {
                case MotionEvent.Down:
                    // Each Down starts clean; the mode is only set if a handle is near enough.
                    touchMode = TouchMode.NONE;
                    balID = -1;


                    float ballCenterXMid = lineMid.X * scaleX + tranX;
                    float ballCenterYMid = lineMid.Y * scaleY + tranY;
                    double moveANgleX = ballCenterXMid - x;
                    double moveANgleY = ballCenterYMid - y;
                    double touchDist = Math.Sqrt(Math.Pow(moveANgleX, 2) + Math.Pow(moveANgleY, 2));
                    // The midpoint grabs touches within three times its ball width, a wider target
                    // than the endpoints.
                    if (touchDist < (lineMidBall.GetWidthOfBall() * 3))
                    {
                        touchMode = TouchMode.MOVE;
                        showDash = 1;
                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = lineMid.X;
                        mScrollY = lineMid.Y;
                    }

                    foreach (PlusIcons icon in plusIcons)
                    {
                        float ballCenterX = icon.GetX() * scaleX + tranX;
                        float ballCenterY = icon.GetY() * scaleY + tranY;

                        moveANgleX = ballCenterX - x;
                        moveANgleY = ballCenterY - y;
                        double toucheDist = Math.Sqrt(Math.Pow(moveANgleX, 2) + Math.Pow(moveANgleY, 2));

                        // The confirm test measures the distance to endpoint 0, around which the
                        // delete icon is drawn; a touch within iconSize confirms, and any other
                        // touch disarms it.
                        if (canDelete && icon.GetID() == deleteBallID)
                        {
                            if (toucheDist < icon.GetWidthOfBall())
                            {
                                deleteBall.SetDeleteBitmap("Resources.delete_icon_2.png");
                                doDelete = true;
                                canDelete = false;
                            }
                            else
                            {
                                canDelete = false;
                            }
                        }

                        // An endpoint within iconSize wins over the midpoint only if it is no
                        // farther from the pointer than the midpoint; the first such icon in list
                        // order is taken.
                        if (toucheDist < icon.GetWidthOfBall() && toucheDist <= touchDist)
                        {
                            balID = icon.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = icon.GetX();
                            mScrollY = icon.GetY();
                            showDash = 1;
                            break;
                        }
                    }
                    break;
                case MotionEvent.Move:

                    if (touchMode == TouchMode.MOVE)
                    {
                        // New midpoint position = position at Down plus pointer movement since
                        // Down; dx/dy are the step from the current position.
                        float currentScrollX = mScrollX + (x - mMotionDownX) / scaleX;
                        float currentScrollY = mScrollY + (y - mMotionDownY) / scaleY;
                        float dx = currentScrollX - (lineMid.X);
                        float dy = currentScrollY - lineMid.Y;
                        // Clamps dy so the line stays inside the canvas height. E.g. start 170,
                        // end 447, height 640, dy 250: 447 + 250 = 697 > 640, so dy becomes 193
                        // and the end lands on 640.
                        if ((lineStart.Y + dy) < (0 - tranY) / scaleY)
                        {
                            dy = (0 - tranY) / scaleY - lineStart.Y;
                        }
                        else if ((lineEnd.Y + dy) > (canvasHeight - tranY) / scaleY)
                        {
                            dy = (canvasHeight - tranY) / scaleY - lineEnd.Y;
                        }
                        else if ((lineEnd.Y + dy) < 0)
                        {
                            dy = -lineEnd.Y;
                        }
                        else if ((lineStart.Y + dy) > canvasHeight)
                        {
                            dy = (canvasHeight - lineStart.Y);
                        }

                        // Only lineStart.X is clamped, which is enough because both ends share one
                        // x.
                        if (lineStart.X + dx < 0)
                        {
                            dx = -lineStart.X;
                        }
                        else if (lineStart.X + dx > canvasWidth)
                        {
                            dx = canvasWidth - lineStart.X;
                        }
                        lineMidBall.SetX((int)(lineMidBall.GetX() + dx));
                        lineMidBall.SetY((int)(lineMidBall.GetY() + dy));
                        lineMid.X = lineMidBall.GetX();
                        lineMid.Y = lineMidBall.GetY();

                        // Both ends take the midpoint x, so a move keeps the line vertical
                        // whatever its earlier x.
                        lineStart.X = lineEnd.X = lineMidBall.GetX();
                        lineStart.Y = (int)(lineStart.Y + dy);
                        lineEnd.Y = (int)(lineEnd.Y + dy);
                        plusIcons[0].SetX(lineStart.X);
                        plusIcons[0].SetY(lineStart.Y);
                        plusIcons[1].SetX(lineEnd.X);
                        plusIcons[1].SetY(lineEnd.Y);

                        foreach (PlusIcons icon in plusIcons)
                        {
                            if (icon.GetX() + dx < (0 - tranX) / scaleX)
                            {
                                dx = ((0 - tranX) / scaleX - icon.GetX());
                            }
                            else if (icon.GetX() + dx > (canvasWidth - tranX) / scaleX)
                            {
                                dx = ((canvasWidth - tranX) / scaleX - icon.GetX());
                            }

                            if (icon.GetY() + dy < (0 - tranY) / scaleY)
                            {
                                dy = ((0 - tranY) / scaleY - icon.GetY());
                            }
                            else if (icon.GetY() + dy > (canvasHeight - tranY) / scaleY)
                            {
                                dy = ((canvasHeight - tranY) / scaleY - icon.GetY());
                            }
                        }
                    }
                    else if (touchMode == TouchMode.DRAG)
                    {
                        // In DRAG only y changes; the x pointer delta is computed but the endpoint
                        // stays on the line's x.
                        float currentMappingX = mScrollX + (x - mMotionDownX) / scaleX;
                        float currentMappingY = mScrollY + (y - mMotionDownY) / scaleY - mOffsetY;

                        // Keeps the start at or above the end, so the two never swap roles.
                        currentMappingY = dragBoundary(balID, currentMappingY, scaleY, tranY);

                        //note line order is important if line endpoint mix up
                        //it will cause crash.
                        plusIcons[balID].SetY((int)currentMappingY);

                        // balID is 0 or 1 here, matching both the list index and which line end it
                        // drives.
                        if (balID == 0)
                        {
                            lineStart.Y = plusIcons[balID].GetY();
                        }
                        else
                        {
                            lineEnd.Y = plusIcons[balID].GetY();
                        }
                        // After a drag the midpoint ball is recentred between the two ends.
                        lineMid.X = (lineStart.X + lineEnd.X) / 2;
                        lineMid.Y = (lineStart.Y + lineEnd.Y) / 2;
                        lineMidBall.SetX(lineMid.X);
                        lineMidBall.SetY(lineMid.Y);
                    }
                    break;
                case MotionEvent.Up:
                    // Releasing hides the dashed line and ends any gesture.
                    showDash = 0;
                    touchMode = TouchMode.NONE;
                    break;
            }
            return (touchMode != TouchMode.NONE);
        }

        /// <summary>
        /// Clamps a dragged endpoint's y between its limits: endpoint 0 between 0 and endpoint 1's
        /// y, endpoint 1 between endpoint 0's y and the canvas height. E.g. end at 447, dragging
        /// start to 500 gives 447. Any other id leaves both bounds 0.
        /// </summary>
        private int dragBoundary(int ballID, float y,
                                 float scaleY, float tranY)
        {
            float result = y;
            float lowerBound = 0;
            float upperBound = 0;
            switch (ballID)
            {
                case 0:
                    lowerBound = 0;
                    upperBound = plusIcons[1].GetY() * scaleY + tranY;
                    break;
                case 1:
                    lowerBound = plusIcons[0].GetY() * scaleY + tranY;
                    upperBound = canvasHeight;
                    break;
            }
            if (y * scaleY + tranY < lowerBound)
            {
                result = (lowerBound - tranY) / scaleY;
            }
            else if (y * scaleY + tranY > upperBound)
            {
                result = (upperBound - tranY) / scaleY;
            }
            return (int)result;
        }

        /// <summary>
        /// A long press within twice iconSize of the midpoint arms a fresh delete icon on endpoint
        /// 0; the press is reported as handled either way.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float tranX = 0;
            float scaleX = 1;
            float tranY = 0;
            float scaleY = 1;

            float xPreLocate = e.X;
            float yPreLocate = e.Y;
            float ballCenterX = lineMid.X * scaleX + tranX;
            float ballCenterY = lineMid.Y * scaleY + tranY;
            float moveAngleX = ballCenterX - xPreLocate;
            float moveAngleY = ballCenterY - yPreLocate;
            double toucheDist = Math.Sqrt(Math.Pow((double)moveAngleX, 2) + Math.Pow((double)moveAngleY, 2));

            if (toucheDist < plusIcons[0].GetWidthOfBall() * 2)
            {
                pointDelete = new System.Drawing.Point();
                deleteBall = new DeleteIcons("Resources.delete_icon.png", pointDelete);
                canDelete = true;
                deleteBallID = 0;
            }

            return true;
        }

        /// <summary>
        /// Recolours the line pens and the text, then swaps the icon bitmaps to match.
        /// </summary>
        public void SetDistanceColor(System.Drawing.Color color)
        {
            this.color = color;
            this.paint.Color = color;
            this.paintFlow.Color = color;
            this.textDrawBrush.Color = color;
            SetPlusIconsRes(color);
        }

        /// <summary>
        /// Returns the value from the last OnDraw, not one recomputed from the current line.
        /// </summary>
        public float GetDistance()
        {
            return (float)distance;
        }

        public bool GetDoDelet()
        {
            return doDelete;
        }

        public void SetTextDistanceY(float textDistanceY)
        {
            this.textDistanceY = textDistanceY *
                    ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
        }

        /// <summary>
        /// Same value as on screen with three decimals and a dot separator, e.g. 2.77 gives
        /// "2.770".
        /// </summary>
        public string GetReportDistance()
        {
            return String.Format(CultureInfo.InvariantCulture,
                    "{0:F3}", distance);
        }

        public System.Drawing.Color GetDistanceColor()
        {
            return color;
        }

        /// <summary>
        /// Adding 0.5 before truncation rounds to nearest: 20 × 1.25 = 25.5 gives 25 px... 25.5 +
        /// 0.5 = 26 px.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float screenDensity = GetScreenDensity();
            return (int)(dpValue * screenDensity + 0.5f);
        }

        /// <summary>
        /// Reads the DPI of a Graphics for the desktop window; 96 DPI gives density 1.0.
        /// </summary>
        private float GetScreenDensity()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX/96; // 獲取屏幕 DPI 並返回密度
            }
        }



        /// <summary>
        /// Only offsetY is used; it replaces the drag offset in pixels.
        /// </summary>
        public void SetOffset(int offsetX,int offsetY)
        {
            mOffsetY = DipToPx(offsetY);
        }

        private void SetPlusIconsRes(System.Drawing.Color color)
        {
            // Yellow and magenta also match by ARGB value, so a color built from the same numbers
            // picks the same bitmaps as the named color.
            if (color == Color.Yellow || color.ToArgb() == Color.Yellow.ToArgb())
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Resources.ic_add_raster_yellow.png");
                }
                // A new midpoint ball is created at the current lineMid, so recolouring keeps its
                // position.
                lineMidBall = new AddIconOnEnd("Resources.ic_ecllipse_end_yellow.png",
                    lineMid, 0);
            }
            else if (color == Color.Green || color == Color.LimeGreen || color == ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Resources.ic_add_raster_green.png");
                }
                lineMidBall = new AddIconOnEnd("Resources.ic_ecllipse_end_green.png",
                    lineMid, 0);
            }
            else if (color == Color.Magenta || color.ToArgb() == Color.Magenta.ToArgb())
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Resources.ic_add_raster_magenta.png");
                }
                lineMidBall = new AddIconOnEnd("Resources.ic_ecllipse_end_magenta.png",
                    lineMid, 0);
            }
            else if (color == Color.Orange || color == ColorTranslator.FromHtml("#ffa500"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Resources.ic_add_raster_orange.png");
                }
                lineMidBall = new AddIconOnEnd("Resources.ic_ecllipse_end_orange.png",
                    lineMid, 0);
            }
            else
            {
                // Unmatched colours only change the endpoint bitmaps; the midpoint ball keeps its
                // previous image.
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Resources.ic_add_raster.png");
                }
            }
        }

        /// <summary>
        /// Updates the bounds used by clamping and by the distance scale without moving the line.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }


        /// <summary>
        /// Builds the text as a path, strokes it with a 4 px round-joined pen in the outline brush,
        /// then fills it; the fill covers the inner half of the stroke, leaving a 2 px outline.
        /// </summary>
        private void DrawTextWithOutline(System.Drawing.Graphics graphics,
                                        String text, Font measureText
            , Brush fixPaint, Brush outlinePaint
            , float transX, float transY)
        {
            StringFormat format = new StringFormat();
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, measureText.FontFamily, (int)measureText.Style,
                        measureText.Size, new PointF(transX, transY), format);
                using (Pen outlinePen = new Pen(outlinePaint, 4f))
                {
                    outlinePen.LineJoin = LineJoin.Round;
                    graphics.DrawPath(outlinePen, path);
                }
                //text color
                graphics.FillPath(fixPaint, path);
            }
        }
    }
}
