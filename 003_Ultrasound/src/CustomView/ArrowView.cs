/*
 * Draws and edits a measurement arrow over a zoomable image. The endpoints are stored in image
 * coordinates and mapped to screen coordinates with the scale and translation in matrixValues on
 * every draw and touch. Init must run first, because it creates the pen and the two endpoint
 * icons; StartArrow or StartImportArrow then places the endpoints. OnTouchEvent handles a press
 * followed by moves, either dragging one endpoint or shifting the whole arrow by its midpoint.
 * OnLongPress near the midpoint arms a delete icon over the upper endpoint, and a later press on
 * that icon sets the flag that GetDoDelete reports.
 */
using Ultrasound.Constant;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public class ArrowView
    {
        // 箭頭長短參數
        private readonly double arrowRadian = Math.PI / 3;          // 弧度
        /// <summary>
        /// Wing length in screen pixels at scale 1; OnDraw multiplies it by the current scale, so
        /// the head grows with zoom.
        /// </summary>
        private readonly float arrowSize = 20;

        // **============ layer 1 ============**
        private Point point1;       // 箭頭起點
        /// <summary>
        /// Endpoints in image coordinates, with the arrowhead drawn at point1. Point is a struct
        /// and each icon holds its own copy, so these must be copied back from the icons after
        /// every change.
        /// </summary>
        private Point point2;       // 箭頭終點
        /// <summary>
        /// Screen-space tips of the two arrowhead wings, recomputed on each OnDraw.
        /// </summary>
        private Point pointTri_1;   // 箭頭三角形１
        private Point pointTri_2;   // 箭頭三角形２

        // **============ layer 2 ============**
        private List<PlusIcons> plusIcons = new List<PlusIcons>();   // 加號

        // **============ layer 3 ============**
        private bool canDelete = false;     // 是否可以開始刪除
        /// <summary>
        /// Set only by a press on the armed delete icon and read through GetDoDelete; nothing in
        /// this class clears it.
        /// </summary>
        private bool doDelete = false;      // 是否要開始刪除
        /// <summary>
        /// Index into plusIcons of the endpoint being dragged, or -1 when the press hit none; icon
        /// ids equal their list indices.
        /// </summary>
        private int balID;                  // 前後端點的ID
        private Pen paint;                  // 箭頭顏色
        /// <summary>
        /// The screen position of the press, and then the image position of the grabbed point at
        /// that moment; Move adds the screen delta divided by the scale to the latter.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        private float mScrollX, mScrollY;
        /// <summary>
        /// Only its bitmap width is used here, as the hit radius around the midpoint.
        /// </summary>
        private AddIconOnEnd midBall;
        /// <summary>
        /// Integer midpoint of the endpoints in image coordinates, recomputed whenever either end
        /// moves.
        /// </summary>
        private Point pointMid;             // 拖拉的中點
        private Point pointDelete;          // 刪除鍵中點
        /// <summary>
        /// Created by OnLongPress, so it is null until the first long press that hits; OnDraw only
        /// uses it while canDelete is set.
        /// </summary>
        private DeleteIcons deleteBall;     // 刪除鍵

        // **=============================**
        private TouchMode touchMode;
        private Context _context;

        private float textDistanceY;        // 顯示距離的Y
        private Color color;
        /// <summary>
        /// Screen distance from the last long press to the midpoint.
        /// </summary>
        private double radCircle;           // 圓的半徑(移動點到中點的距離)
        /// <summary>
        /// Index of the endpoint that carries the delete icon.
        /// </summary>
        private int deleteBallID;
        private string distanceTextNum;
        private double distance;
        private int canvasWidth, canvasHeight;
        private GraphicsPath mPath;
        /// <summary>
        /// DipToPx(17) from Init; subtracted from a dragged endpoint so the endpoint sits up and to
        /// the left of the pointer.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;


        /// <summary>
        /// Must run before any other method, because it creates the pen, the path and the two icons
        /// that the rest of the code indexes as plusIcons[0] and plusIcons[1].
        /// </summary>
        public void Init()
        {
            paint = new Pen(Color.White);
            paint.Width = 2;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;
            paint.LineJoin = LineJoin.Round;

            point1 = new Point();
            point2 = new Point();
            pointTri_1 = new Point();
            pointTri_2 = new Point();
            mPath = new GraphicsPath();

            // The icons receive copies of point1 and point2, both still at 0,0. Their ids come
            // from the static counter, 0 and then 1, which matches their list indices.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster2.png", point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster2.png", point2));
            pointMid = new Point();     // 移動點顯示在中點
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);
            mOffsetX = DipToPx(17);
            mOffsetY = DipToPx(17);
        }

        /// <summary>
        /// Places a new horizontal arrow 100 screen pixels long with its head, point1, one third
        /// across and one third down the canvas. Screen coordinates are converted to image
        /// coordinates with (screen - translation) / scale.
        /// </summary>
        public void StartArrow(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float MTRANS_X = matrixValues[Utils.Matrix.MTRANS_X];
            float MSCALE_X = matrixValues[Utils.Matrix.MSCALE_X];
            float MTRANS_Y = matrixValues[Utils.Matrix.MTRANS_Y];
            float MSCALE_Y = matrixValues[Utils.Matrix.MSCALE_Y];
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // Example: width 900, translation 0 and scale 2 give canvasCenter 300, point1.X 150
            // and point2.X (300 + 100) / 2 = 200, so the arrow spans 50 image units.
            int canvasCenter = canvasWidth / 3;     // 畫面三分之一處
            int canvasCenter_Y = canvasHeight / 3;
            int arrowLen = 100;                     // 箭頭長度

            // 箭頭的兩端點
            point1.X = (int)((canvasCenter - MTRANS_X) / MSCALE_X);
            point1.Y = (int)((canvasCenter_Y - MTRANS_Y) / MSCALE_Y);
            point2.X = (int)((canvasCenter + arrowLen - MTRANS_X) / MSCALE_X);
            point2.Y = (int)((canvasCenter_Y - MTRANS_Y) / MSCALE_Y);

            // 箭頭兩端點的加號
            plusIcons[0].SetX(point1.X);
            // The icon copies are updated separately; hit tests and icon drawing read these
            // copies, not point1 or point2.
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);

            // 箭頭中點
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;
        }

        /// <summary>
        /// Restores an arrow from endpoints that are already in image coordinates, so no matrix
        /// conversion is applied.
        /// </summary>
        public void StartImportArrow(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // 箭頭的兩端點
            point1.X = p1x;
            point1.Y = p1y;
            point2.X = p2x;
            point2.Y = p2y;

            // 箭頭中點
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // 箭頭兩端點的加號
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }

        // 畫面刷新
        public void OnDraw(PaintEventArgs e, float[] matrixValues)
        {
            // All drawing is in screen space: each stored image point is mapped by point * scale +
            // translation.
            Graphics canvas = e.Graphics;
            float MTRANS_X = matrixValues[Utils.Matrix.MTRANS_X];
            float MSCALE_X = matrixValues[Utils.Matrix.MSCALE_X];
            float MTRANS_Y = matrixValues[Utils.Matrix.MTRANS_Y];
            float MSCALE_Y = matrixValues[Utils.Matrix.MSCALE_Y];

            float show1X = point1.X * MSCALE_X + MTRANS_X;
            float show1Y = point1.Y * MSCALE_Y + MTRANS_Y;
            float show2X = point2.X * MSCALE_X + MTRANS_X;
            float show2Y = point2.Y * MSCALE_Y + MTRANS_Y;

            // 刷新path
            mPath.Reset();
            // The same path is cleared and reused each frame, so it only ever holds the current
            // line.
            mPath.StartFigure();
            mPath.AddLine(show1X, show1Y, show2X, show2Y);      // 直線
            canvas.DrawPath(paint, mPath);

            // 三角形
            double arrowLineRadian = Math.Atan((double)(show1X - show2X) / (double)(show1Y - show2Y));
            // Atan covers only half a turn, so this branch on which end is higher on screen flips
            // the signs so the wings point back toward point2. Example at scale 1 with point1 left
            // of point2 on one row: the angle is -π/2, the else branch runs, and the wings end
            // about 17 px right of the tip and 10 px above and below it, each 30° off the line.
            if (show1Y < show2Y)
            {
                pointTri_1.X = (int)(show1X - arrowSize * Math.Cos(arrowLineRadian + arrowRadian) * MSCALE_X);
                pointTri_1.Y = (int)(show1Y + arrowSize * Math.Sin(arrowLineRadian + arrowRadian) * MSCALE_Y);
                pointTri_2.X = (int)(show1X + arrowSize * Math.Cos(arrowLineRadian - arrowRadian) * MSCALE_X);
                pointTri_2.Y = (int)(show1Y - arrowSize * Math.Sin(arrowLineRadian - arrowRadian) * MSCALE_Y);
            }
            else
            {
                pointTri_1.X = (int)(show1X + arrowSize * Math.Cos(arrowLineRadian + arrowRadian) * MSCALE_X);
                pointTri_1.Y = (int)(show1Y - arrowSize * Math.Sin(arrowLineRadian + arrowRadian) * MSCALE_Y);
                pointTri_2.X = (int)(show1X - arrowSize * Math.Cos(arrowLineRadian - arrowRadian) * MSCALE_X);
                pointTri_2.Y = (int)(show1Y + arrowSize * Math.Sin(arrowLineRadian - arrowRadian) * MSCALE_Y);
            }

            // 三角畫布
            canvas.DrawLine(paint, show1X, show1Y, pointTri_1.X, pointTri_1.Y);
            canvas.DrawLine(paint, show1X, show1Y, pointTri_2.X, pointTri_2.Y);

            // 畫加號
            foreach (PlusIcons item in plusIcons)
            {
                // Icons are drawn at a fixed 45×45 screen size whatever the zoom, shifted left and
                // up by half of the first icon's bitmap width.
                float showX = (float)item.GetX() * MSCALE_X + MTRANS_X;
                float showY = (float)item.GetY() * MSCALE_Y + MTRANS_Y;
                showX -= plusIcons[0].GetWidthOfBall() / 2;
                showY -= plusIcons[0].GetWidthOfBall() / 2;
                canvas.DrawImage(item.GetBitmap(), showX, showY, 45, 45);
            }

            // The delete icon's position is re-read from the chosen endpoint's icon on every
            // frame.
            if (canDelete)
            {
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY());
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float showX = (float)pointDelete.X * MSCALE_X + MTRANS_X;
                float showY = (float)pointDelete.Y * MSCALE_Y + MTRANS_Y;
                showX -= deleteBall.GetWidthOfBall() / 2;
                showY -= deleteBall.GetWidthOfBall() / 2;
                canvas.DrawImage(deleteBall.GetBitmap(), showX, showY, 45, 45);
            }
        }

        /// <summary>
        /// Returns true when the press grabbed an endpoint or the midpoint, because NONE is the
        /// enum's first value, 0. The mode chosen on Down persists for later Move events, and any
        /// other motion value leaves it unchanged.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float MTRANS_X = matrixValues[Utils.Matrix.MTRANS_X];
            float MSCALE_X = matrixValues[Utils.Matrix.MSCALE_X];
            float MTRANS_Y = matrixValues[Utils.Matrix.MTRANS_Y];
            float MSCALE_Y = matrixValues[Utils.Matrix.MSCALE_Y];

            int x = e.X;
            int y = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // Each press starts ungrabbed; the endpoint loop and the midpoint test below
                    // may then set a mode.
                    touchMode = TouchMode.NONE;
                    balID = -1;

                    foreach (PlusIcons item in plusIcons)
                    {
                        float show1X = (float)item.GetX() * MSCALE_X + MTRANS_X;
                        float show1Y = (float)item.GetY() * MSCALE_Y + MTRANS_Y;

                        // 點到刪除則刪除
                        double dxDelete = show1X - x;
                        double dyDelete = show1Y - y;
                        double rDelete = Math.Sqrt(Math.Pow(dxDelete, 2) + Math.Pow(dyDelete, 2));

                        // 刪除端點
                        if (canDelete && item.GetID() == deleteBallID)
                        {
                            // A press within 1.5 bitmap widths of the armed endpoint confirms the
                            // delete and swaps in the second delete image. A press anywhere else
                            // cancels and resets that endpoint's bitmap.
                            if (rDelete < item.GetWidthOfBall() * 1.5)
                            {
                                deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                doDelete = true;
                                canDelete = false;
                            }
                            else
                            {
                                plusIcons[deleteBallID].SetBitmap("Ultrasound.Resources.ic_add_raster2.png");
                                canDelete = false;
                            }
                        }

                        // The endpoint hit radius is one bitmap width in screen pixels. Because of
                        // the break, endpoint 0 wins when both ends overlap, and the delete check
                        // for endpoint 1 is skipped in that case.
                        if (rDelete < item.GetWidthOfBall())
                        {
                            balID = item.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = item.GetX();
                            mScrollY = item.GetY();
                            break;
                        }
                    }
                    // Any press clears the armed delete state, whether or not the delete icon was
                    // hit.
                    canDelete = false;

                    // ======================================================================================
                    float showX = (float)pointMid.X * MSCALE_X + MTRANS_X;
                    float showY = (float)pointMid.Y * MSCALE_Y + MTRANS_Y;
                    double dx = showX - x;
                    double dy = showY - y;
                    double r = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                    // This test runs after the endpoint loop, so a press within twice the midpoint
                    // bitmap width switches to MOVE even if an endpoint was also hit.
                    if (r < midBall.GetWidthOfBall() * 2)     // 變大２倍才有效
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }
                    break;
                case AppConstant.MotionEvent.Move:
                    // The target midpoint is computed from the original press, so each Move
                    // measures its shift against the current pointMid instead of adding up small
                    // steps.
                    if (touchMode == TouchMode.MOVE)
                    {
                        float xx = mScrollX + (x - mMotionDownX) / MSCALE_X;
                        float yy = mScrollY + (y - mMotionDownY) / MSCALE_Y;

                        float xChange = xx - pointMid.X;
                        float yChange = yy - pointMid.Y;

                        // 檢查兩端點是否有出界
                        foreach (PlusIcons item in plusIcons)
                        {
                            // Clamps the shift so neither endpoint leaves the visible area, whose
                            // image-space bounds run from -translation / scale to (canvas size -
                            // translation) / scale. Example: scale 2, translation 0 and width 800
                            // give 0 to 400, so an end at 390 limits a shift of 20 to 10.
                            if (item.GetX() + xChange < -MTRANS_X / MSCALE_X)            // 左界
                                xChange = -MTRANS_X / MSCALE_X - item.GetX();
                            else if (item.GetX() + xChange > (canvasWidth - MTRANS_X) / MSCALE_X)     // 右界
                                xChange = (canvasWidth - MTRANS_X) / MSCALE_X - item.GetX();

                            if (item.GetY() + yChange < -MTRANS_Y / MSCALE_Y)            // 上界
                                yChange = -MTRANS_Y / MSCALE_Y - item.GetY();
                            else if (item.GetY() + yChange > (canvasHeight - MTRANS_Y) / MSCALE_Y)   // 下界
                                yChange = (canvasHeight - MTRANS_Y) / MSCALE_Y - item.GetY();
                        }

                        // 移動兩端點
                        foreach (PlusIcons item in plusIcons)
                        {
                            // Both ends get the same truncated shift, which keeps the arrow's
                            // length and direction.
                            item.SetX(item.GetX() + (int)xChange);
                            item.SetY(item.GetY() + (int)yChange);
                        }

                        // 座標更新
                        point1.X = (int)plusIcons[0].GetX();
                        point1.Y = (int)plusIcons[0].GetY();
                        point2.X = (int)plusIcons[1].GetX();
                        point2.Y = (int)plusIcons[1].GetY();
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // 可以拉超過箭頭標。移動一個箭頭/前點 = 控制桿位置 - mStart位置 - 因為按下的那個按鈕(座標)不是原點的座標，為了要呈現上下左右直觀感，所以減去偏移量
                        float Xnew = mScrollX + (x - mMotionDownX) / MSCALE_X - mOffsetX;
                        // The offset is subtracted in image units, so the gap seen on screen
                        // between pointer and endpoint grows with the zoom scale.
                        float Ynew = mScrollY + (y - mMotionDownY) / MSCALE_Y - mOffsetY;

                        // 檢察箭頭範圍的check
                        if (Xnew * MSCALE_X + MTRANS_X < 0.0f)
                        { Xnew = -MTRANS_X / MSCALE_X; }
                        else if (Xnew * MSCALE_X + MTRANS_X > canvasWidth)
                        { Xnew = (canvasWidth - MTRANS_X) / MSCALE_X; }

                        // Unlike MOVE, both axes are clamped in screen space: the end is kept
                        // between 0 and the canvas size after mapping, then converted back to
                        // image units.
                        if (Ynew * MSCALE_Y + MTRANS_Y < 0.0f)
                        { Ynew = -MTRANS_Y / MSCALE_Y; }
                        else if (Ynew * MSCALE_Y + MTRANS_Y > canvasHeight)
                        { Ynew = (canvasHeight - MTRANS_Y) / MSCALE_Y; }

                        // The clamped float is truncated toward zero when it is stored.
                        plusIcons[balID].SetX((int)Xnew);
                        plusIcons[balID].SetY((int)Ynew);

                        // balID is 0 or 1 here, so only the matching endpoint copy is refreshed
                        // before the midpoint is recomputed.
                        if (balID == 0)
                        {
                            point1.X = (int)plusIcons[balID].GetX();
                            point1.Y = (int)plusIcons[balID].GetY();
                        }
                        else
                        {
                            point2.X = (int)plusIcons[balID].GetX();
                            point2.Y = (int)plusIcons[balID].GetY();
                        }

                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    break;
            }

            return touchMode != 0;
        }

        /// <summary>
        /// Arms deletion when the long press lands within twice the midpoint bitmap width of the
        /// midpoint; the method returns true whether or not it hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float MTRANS_X = matrixValues[Utils.Matrix.MTRANS_X];
            float MSCALE_X = matrixValues[Utils.Matrix.MSCALE_X];
            float MTRANS_Y = matrixValues[Utils.Matrix.MTRANS_Y];
            float MSCALE_Y = matrixValues[Utils.Matrix.MSCALE_Y];
            float x = e.X;
            float y = e.Y;

            // 計算長按是否點到箭頭上
            float showMidX = (float)pointMid.X * MSCALE_X + MTRANS_X;
            float showMidY = (float)pointMid.Y * MSCALE_Y + MTRANS_Y;
            float dx = showMidX - x;
            float dy = showMidY - y;
            radCircle = Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0));
            if (radCircle < midBall.GetWidthOfBall() * 2)
            {
                pointDelete = new Point();
                // A new delete icon with the first delete image is made on each armed long press;
                // a press in OnTouchEvent later swaps its bitmap.
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);

                // 判斷刪除的icon在哪
                if (plusIcons[0].GetY() < plusIcons[1].GetY())
                { deleteBallID = 0; }
                else
                { deleteBallID = 1; }

                // The icon goes on the endpoint with the smaller image Y, which is the upper one
                // when the scale is positive; equal Y picks endpoint 1.
                canDelete = true;
            }
            return true;
        }

        /// <summary>
        /// Needs Init first, since the pen is created there; the color is also kept for
        /// getArrowColor.
        /// </summary>
        public void SetArrowColor(Color color)
        {
            this.color = color;
            paint.Color = color;
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        // 坐標系判斷
        private int DipToPx(float dpValue)
        {
            // Converts device-independent units to pixels using the screen DPI over 96 and rounds
            // to the nearest value: 17 at 144 dpi becomes 17 × 1.5 + 0.5 = 26.
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        private float GetScreenDensity()
        {
            // Graphics.FromHwnd(IntPtr.Zero) gives a Graphics for the screen, which is read only
            // for its horizontal DPI and then disposed.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96f;
            }
        }

        /// <summary>
        /// Returns a copy of the endpoint in image coordinates, since Point is a struct.
        /// </summary>
        public Point getArrowPoint1()
        {
            return point1;
        }

        public Point getArrowPoint2()
        {
            return point2;
        }

        public Color getArrowColor()
        {
            return color;
        }

        /// <summary>
        /// Updates the bounds used by the clamps in OnTouchEvent without moving the arrow.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// An endpoint icon holding its own copy of a Point. The static counter hands out ids 0 and
        /// 1 and wraps to 0 on the third construction, so the icons of each new ArrowView again get
        /// ids that match their list indices.
        /// </summary>
        private class PlusIcons
        {
            public static int count = 0;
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
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(resourceStream);
                }
                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return bitmap.Width;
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
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(resourceStream);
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
        /// Same pattern for the delete marker, but without an id; OnDraw positions it from the
        /// chosen endpoint on every frame.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;
            public DeleteIcons(string resourceName, Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(resourceStream);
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
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(resourceStream);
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
        /// NONE must stay first, because OnTouchEvent returns touchMode != 0 as its grabbed result.
        /// </summary>
        private enum TouchMode
        {
            NONE, MOVE, DRAG
        }
    }
}
