/*
 * Measures one straight line segment on a zoomable, pannable image and keeps a running four-part
 * total across instances, with each instance handling one of four quadrants chosen by a type code.
 * Each endpoint is stored in unscaled image coordinates and mapped to screen with x * scale +
 * translation from the matrix values passed to every call. OnDraw turns the screen-space length
 * into centimetres, writes it into the shared static slot for its quadrant, re-sums the total and
 * notifies the listener when a value moves enough. OnTouchEvent lets the user drag one endpoint or
 * move the whole segment by its midpoint, and OnLongPress offers a delete icon. init must run
 * before any other call, because it creates the pens, fonts and both endpoint icons that the other
 * methods index as plusIcons[0] and plusIcons[1].
 */
namespace Ultrasound.CustomView
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using Ultrasound.Constant;
    using Ultrasound.Model;
    using Ultrasound.Properties;
    using Ultrasound.Tools;
    using Ultrasound.Utils;
    using Matrix = Ultrasound.Utils.Matrix;

    internal class OBQ1ToQ4View
    {
        /// <summary>
        /// Static, so every instance reads and writes the same four quadrant lengths in
        /// centimetres; an instance updates only its own slot in OnDraw, while startImportOBQ1ToQ4
        /// sets all four. distanceQT holds their sum.
        /// </summary>
        public static double distanceQ1 = 0;
        public static double distanceQ2 = 0;
        public static double distanceQ3 = 0;
        public static double distanceQ4 = 0;
        public static double distanceQT = 0;

        /// <summary>
        /// One-decimal invariant-culture text of each quadrant length. OnDraw builds distanceQT by
        /// parsing these strings, so the total is a sum of rounded values and not of the raw
        /// doubles.
        /// </summary>
        public static string distanceValueQ1 = "0.0";
        public static string distanceValueQ2 = "0.0";
        public static string distanceValueQ3 = "0.0";
        public static string distanceValueQ4 = "0.0";

        /// <summary>
        /// Always holds exactly two icons after init; index 0 follows point1 and index 1 follows
        /// point2, and touch code uses an icon's ID as its list index.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();

        /// <summary>
        /// The segment endpoints in image coordinates, before zoom and pan are applied. Point is a
        /// struct, so the icons hold their own copies, and the two sets must be kept in step by
        /// hand.
        /// </summary>
        private Point point1, point2;
        public float perimeterY;

        private Pen endPoints;
        public Font textDraw;
        public SolidBrush textDrawBrush;
        /// <summary>
        /// Set by a long press near the midpoint and cleared by the next Down event; while set,
        /// OnDraw draws the delete icon beside endpoint deleteBallID.
        /// </summary>
        private bool canDelete;

        /// <summary>
        /// user delete eclipse
        /// </summary>
        private bool doDelete = false;

        /// <summary>
        /// Index of the endpoint being dragged, or -1 when a Down event did not land on an
        /// endpoint.
        /// </summary>
        private int balID;
        private Pen paint;
        private Graphics canvas;
        /// <summary>
        /// Screen position of the pointer at the Down event; Move events subtract it from the
        /// current position to get the drag delta.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        /// <summary>
        /// Image-space position of the grabbed endpoint or midpoint at the Down event; the scaled
        /// drag delta is added to it.
        /// </summary>
        private float mScrollX, mScrollY;
        private Font labelPaint;
        private SolidBrush labelPaintBrush;
        private Pen paintFlow;

        /// EllipseBall
        private AddIconOnEnd midBall;
        private Point pointMid;

        /// <summary>
        /// Set together with deleteBall by OnLongPress; it is null until the first long press that
        /// lands near the midpoint.
        /// </summary>
        private Point pointDelete;
        private DeleteIcons deleteBall;

        private List<float> FLBPDArrayList = new List<float>();
        private List<float> FLBPDGAArrayList = new List<float>();
        private List<float> FLBPDFAArrayList = new List<float>();

        private string ageValue = "---";
        private string eddValue = "---";

        /// <summary>
        /// NONE between gestures, MOVE while the midpoint is dragged, DRAG while one endpoint is
        /// dragged. OnDraw draws the dashed line only in MOVE or DRAG.
        /// </summary>
        private TouchMode touchMode;
        private int type;
        private System.Runtime.Remoting.Contexts.Context _context;
        public float textDistanceY;
        private float textDistanceX;
        private Color color;
        private double radCircle;
        private int deleteBallID;
        private String distanceTextNum;
        private String distanceTextIdx;
        private double distance;
        private string distanceValue;
        public int canvasWidth;
        private int canvasHeight;
        private GraphicsPath mPath;
        private bool flowPaint;

        private double age = 0;
        private bool calAge = false;

        private string OBTypeName = "";

        private int OBType;
        /// <summary>
        /// Pixel offset subtracted from a dragged endpoint's position, so the endpoint sits up and
        /// to the left of the pointer-derived point.
        /// </summary>
        private int mOffsetY, mOffsetX;
        /// <summary>
        /// Static, so every instance shares it. It is the icon's drawn size before zoom and also
        /// the hit radius, in screen pixels, for endpoint and long-press tests. It stays 0 until a
        /// start method runs, and until then no hit test can succeed.
        /// </summary>
        private static float iconSize;

        /// <summary>
        /// The last values sent to the listener. NaN means nothing has been sent yet, which forces
        /// the first OnDraw to notify.
        /// </summary>
        private float lastCallbackQ1 = float.NaN;
        private float lastCallbackQ2 = float.NaN;
        private float lastCallbackQ3 = float.NaN;
        private float lastCallbackQ4 = float.NaN;
        private float lastCallbackQT = float.NaN;

        /// <summary>
        /// OBQ1ToQ4 listener.
        /// </summary>
        private OBQ1ToQ4Callback mOBQ1ToQ4Callback;

        /// <summary>
        /// Receives the four quadrant lengths and their total, in centimetres, when OnDraw finds
        /// that any of them moved by at least 0.05 from the last notified value.
        /// </summary>
        public interface OBQ1ToQ4Callback
        {
            /// <summary>
            /// OBQ1ToQ4 selected callback.
            /// </summary>
            void OBQ1ToQ4Change(float distanceQ1, float distanceQ2, float distanceQ3, float distanceQ4, float distanceAFI);
        }

        /// <summary>
        /// Represents an PlusIcons on the screen
        /// </summary>
        private class PlusIcons
        {
            /// <summary>
            /// ID of PlusIcons .
            /// </summary>
            public static int count;

            public Bitmap bitmap;
            public Point point;
            public int id;

            /// <summary>
            /// IDs cycle through 0 and 1 with the shared counter. The first icon gets 0 and the
            /// second gets 1. A third icon finds count at 2, resets it, and gets 0 again. Since
            /// init always creates icons in pairs, each instance's icons carry IDs that match their
            /// list indexes.
            /// </summary>
            public PlusIcons(string resourceName, Point point)
            {
                if (OBQ1ToQ4View.PlusIcons.count > 1)
                {
                    OBQ1ToQ4View.PlusIcons.count = 0;
                }
                this.id = OBQ1ToQ4View.PlusIcons.count++;

                var assembly = Assembly.GetExecutingAssembly();
                var resources = assembly.GetManifestResourceNames();
                foreach (var res in resources)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + res);
                }
                // Loads the bitmap from an embedded resource; the stream is disposed when the
                // using statement ends.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    this.bitmap = new Bitmap(stream);

                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Gets the width of the PlusIcons's ball .
            /// </summary>
            /// <returns></returns>
            public float GetWidthOfBall()
            {
                // Returns the shared iconSize rather than the bitmap width, so hit tests scale
                // with the canvas height and not with the image file.
                return iconSize;
            }

            /// <summary>
            /// Gets the height of the PlusIcons's ball .
            /// </summary>
            /// <returns></returns>
            public int GetHeightOfBall()
            {
                return this.bitmap.Height;
            }

            /// <summary>
            /// Gets the bitmap of the PlusIcons's ball .
            /// </summary>
            /// <returns></returns>
            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public void SetBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    this.bitmap = new Bitmap(stream);
            }

            /// <summary>
            /// Gets the x-coordinate of the PlusIcons .
            /// </summary>
            /// <returns></returns>
            public int GetX()
            {
                return point.X;
            }

            /// <summary>
            /// Sets the x-coordinate of the PlusIcons .
            /// </summary>
            /// <returns></returns>
            public void SetX(int x)
            {
                point.X = x;
            }

            /// <summary>
            /// Gets the y-coordinate of the PlusIcons .
            /// </summary>
            /// <returns></returns>
            public int GetY()
            {
                return point.Y;
            }

            /// <summary>
            /// Sets the y-coordinate of the PlusIcons .
            /// </summary>
            /// <returns></returns>
            public void SetY(int y)
            {
                point.Y = y;
            }

            public int GetID()
            {
                return this.id;
            }
        }

        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            /// <summary>
            /// Stores a copy of the given Point, so later changes to the caller's variable do not
            /// move this icon.
            /// </summary>
            public DeleteIcons(string resourceName, Point point)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    this.bitmap = new Bitmap(stream);

                this.point = point;
            }

            /// <summary>
            /// Gets the width of the DeleteIcons's ball .
            /// </summary>
            /// <returns></returns>
            public int GetWidthOfBall()
            {
                return this.bitmap.Width;
            }

            /// <summary>
            /// Gets the bitmap of the DeleteIcons's ball .
            /// </summary>
            /// <returns></returns>
            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public void SetDeleteBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    this.bitmap = new Bitmap(stream);
            }

            /// <summary>
            /// Gets the x-coordinate of the DeleteIcons .
            /// </summary>
            /// <returns></returns>
            public int GetX()
            {
                return point.X;
            }

            /// <summary>
            /// Sets the x-coordinate of the DeleteIcons .
            /// </summary>
            /// <returns></returns>
            public void SetX(int x)
            {
                point.X = x;
            }

            /// <summary>
            /// Gets the y-coordinate of the DeleteIcons .
            /// </summary>
            /// <returns></returns>
            public int GetY()
            {
                return point.Y;
            }

            /// <summary>
            /// Sets the y-coordinate of the DeleteIcons .
            /// </summary>
            /// <returns></returns>
            public void SetY(int y)
            {
                point.Y = y;
            }
        }

        #region Function

        /// <summary>
        /// Must be called once before startOBQ1ToQ4, startImportOBQ1ToQ4, OnDraw or any touch
        /// handler. It builds the drawing objects, creates both endpoint icons and the midpoint
        /// icon at (0,0), and maps the type code to a quadrant name.
        /// </summary>
        public void init(int OBQnType, OBQ1ToQ4Callback mOBQ1ToQ4Callback)
        {
            OBType = OBQnType;
            this.mOBQ1ToQ4Callback = mOBQ1ToQ4Callback;
            textDraw = new Font("Text", 20, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // Rebuilds the font at 20 px times the vertical screen-resolution factor divided by
            // the DPI factor, keeping the first font's family and style.
            textDraw = new Font(textDraw.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), textDraw.Style);
            textDrawBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2);
            paint.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            // GDI+ measures dash pattern entries in multiples of the pen width, so with width 2
            // this draws 10-pixel dashes with 40-pixel gaps.
            paint.DashPattern = new float[] { 5, 20 };

            paint.DashOffset = 10f;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            labelPaint = new Font("Text", 25, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            distance = 0;

            mPath = new GraphicsPath();

            endPoints = new Pen(ColorTranslator.FromHtml("#84fc5d"));
            point1 = new Point();
            point2 = new Point();
            // The icons receive copies of point1 and point2, which are still (0,0) here; the start
            // methods later place the icons explicitly.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point2));
            pointMid = new Point();
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);

            // Default offset of 10 device-independent units, converted to pixels with the current
            // screen DPI; SetOffset can replace it.
            mOffsetX = DipToPx(10);
            mOffsetY = DipToPx(10);

            initChart(OBQnType);
        }

        /// <summary>
        /// Places a new segment for the current zoom and pan. The left endpoint goes at one third
        /// of the canvas width and height in screen pixels, and the right endpoint 100 screen
        /// pixels to its right. Both are converted back to image coordinates.
        /// </summary>
        public void startOBQ1ToQ4(int canvasWidth, int canvasHeight, float[] values)
        {
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            //Init position of e..
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            int startPosX = canvasWidth / 3;
            int startPosY = canvasHeight / 3;
            int positionX = 100;
            // Inverts the screen mapping with (screen - translation) / scale. With a 900x600
            // canvas, translation 0 and scale 2, startPos is (300,200), point1 becomes (150,100)
            // and point2 becomes (200,100), so the midpoint is (175,100).
            point1.X = (int)((startPosX - tranX) / scaleX);
            point1.Y = (int)((startPosY - tranY) / scaleY);
            point2.X = (int)((startPosX + positionX - tranX) / scaleX);
            point2.Y = (int)((startPosY - tranY) / scaleY);

            calAge = true;
            // canvasHeight / 40 is integer division: a height of 800 with a factor of 1 gives an
            // icon size of 20, and a height of 799 gives 19.
            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            //Init position of pt..
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            //Init position of plusIcons..
            plusIcons[0].SetX(point1.X);
            // The icons hold their own Point copies, so they must be moved to the new endpoints
            // here, or they would stay at (0,0).
            plusIcons[0].SetY(point1.Y);

            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }

        /// <summary>
        /// Restores a saved segment. The endpoints are taken as image coordinates, as written by
        /// getQ1ToQ4AFI, and all four shared quadrant lengths and the total are overwritten with
        /// the saved values.
        /// </summary>
        public void startImportOBQ1ToQ4(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y, float distanceQ1Val, float distanceQ2Val, float distanceQ3Val, float distanceQ4Val, float distanceAFIVal)
        {
            //Init position of e..
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            int startPosX = canvasWidth / 3;
            int startPosY = canvasHeight / 3;
            int positionX = 100;
            point1.X = (int)p1x;
            point1.Y = (int)p1y;
            point2.X = (int)p2x;
            point2.Y = (int)p2y;
            //Init position of pt..
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // This sets every quadrant, including those owned by other instances, because the
            // fields are static.
            distanceQ1 = distanceQ1Val;
            distanceQ2 = distanceQ2Val;
            distanceQ3 = distanceQ3Val;
            distanceQ4 = distanceQ4Val;

            // Set from the saved value here, but the next OnDraw replaces it with the sum of the
            // four rounded quadrant strings.
            distanceQT = distanceAFIVal;

            distanceValueQ1 = distanceQ1Val.ToString("0.0", CultureInfo.InvariantCulture);
            distanceValueQ2 = distanceQ2Val.ToString("0.0", CultureInfo.InvariantCulture);
            distanceValueQ3 = distanceQ3Val.ToString("0.0", CultureInfo.InvariantCulture);
            distanceValueQ4 = distanceQ4Val.ToString("0.0", CultureInfo.InvariantCulture);

            calAge = true;
            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            //Init position of plusIcons..
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);

            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }

        /// <summary>
        /// Called on each paint. It measures the segment, publishes the length to this instance's
        /// quadrant slot, notifies the listener when values change enough, and then draws the line,
        /// labels, endpoint icons and, if offered, the delete icon.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {
            Graphics canvas = e.Graphics;
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            // Endpoints mapped to screen pixels; the length below is measured between these
            // points.
            float startAX = point1.X * scaleX + tranX;
            float startAY = point1.Y * scaleY + tranY;
            float endAX = point2.X * scaleX + tranX;
            float endAY = point2.Y * scaleY + tranY;

            double distanceX = endAX - startAX;// e.x - s.x;
            double distanceY = endAY - startAY;// s.y - e.y;
            // The length is the screen-space pixel length times cmPerPx. For example, a 3-4 pixel
            // offset gives 5 px, and with cmPerPx 0.1 that is 0.5, stored as text "0.5".
            distance = Math.Sqrt(Math.Pow(distanceX, 2) + Math.Pow(distanceY, 2)) * cmPerPx;
            distanceValue = distance.ToString("0.0", CultureInfo.InvariantCulture);
            // Only the slot whose resource name matches OBTypeName is updated. If none matches, no
            // shared length changes and the label keeps whatever distanceTextIdx already held.
            if(OBTypeName.Equals(Resources.ob_q1))
            {
                distanceValueQ1 = distanceValue;
                distanceQ1 = distance;
                distanceTextIdx = "Q1";
            }
            else if (OBTypeName.Equals(Resources.ob_q2))
            {
                distanceValueQ2 = distanceValue;
                distanceQ2 = distance;
                distanceTextIdx = "Q2";
            }
            else if (OBTypeName.Equals(Resources.ob_q3))
            {
                distanceValueQ3 = distanceValue;
                distanceQ3 = distance;
                distanceTextIdx = "Q3";
            }
            else if (OBTypeName.Equals(Resources.ob_q4))
            {
                distanceValueQ4 = distanceValue;
                distanceQ4 = distance;
                distanceTextIdx = "Q4";
            }
            // The total sums the one-decimal strings: quadrant lengths of 1.24 and 2.26 are stored
            // as "1.2" and "2.3", so they add 3.5 to the total and not 3.50 from the raw values.
            distanceQT = float.Parse(distanceValueQ1, CultureInfo.InvariantCulture) + float.Parse(distanceValueQ2, CultureInfo.InvariantCulture) + float.Parse(distanceValueQ3, CultureInfo.InvariantCulture) + float.Parse(distanceValueQ4, CultureInfo.InvariantCulture);

            float q1Val = (float)distanceQ1;
            float q2Val = (float)distanceQ2;
            float q3Val = (float)distanceQ3;
            float q4Val = (float)distanceQ4;
            float qtVal = (float)distanceQT;

            // The last-sent values are updated only after a callback, so small changes add up
            // until one value has drifted at least 0.05 from what the listener last received.
            if (mOBQ1ToQ4Callback != null && shouldNotifyAFIChange(q1Val, q2Val, q3Val, q4Val, qtVal))
            {
                mOBQ1ToQ4Callback.OBQ1ToQ4Change(q1Val, q2Val, q3Val, q4Val, qtVal);
                lastCallbackQ1 = q1Val;
                lastCallbackQ2 = q2Val;
                lastCallbackQ3 = q3Val;
                lastCallbackQ4 = q4Val;
                lastCallbackQT = qtVal;
            }

            // The dashed segment is drawn only during a gesture; at rest only the labels and icons
            // are shown.
            if (touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG)
            {
                Console.WriteLine("touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(startAX, startAY, endAX, endAY);
                canvas.DrawPath(paint, mPath);
            }
            else
            {
                Console.WriteLine("xxxxx xx touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");

                Console.WriteLine("xxxxx xx scaleX:" + scaleX.ToString());
                Console.WriteLine("xxxxx xx scaleY:" + scaleY.ToString());
                Console.WriteLine("xxxxx xx tranX:" + tranX.ToString());
                Console.WriteLine("xxxxx xx tranY:" + tranY.ToString());
            }

            // The quadrant label is drawn at both endpoints, raised by half the scaled icon size.
            canvas.DrawString(distanceTextIdx, labelPaint, labelPaintBrush, startAX, startAY - (iconSize * scaleX / 2));
            canvas.DrawString(distanceTextIdx, labelPaint, labelPaintBrush, endAX, endAY - (iconSize * scaleY / 2));

            foreach (var plusIcon in plusIcons)
            {
                float startPosX = plusIcon.GetX() * scaleX + tranX;
                float startPosY = plusIcon.GetY() * scaleY + tranY;

                // Shifts by half the scaled icon size, so the icon is centred on its endpoint.
                startPosX -= iconSize * scaleX / 2;
                startPosY -= iconSize * scaleY / 2;
                canvas.DrawImage(plusIcon.GetBitmap(), startPosX, startPosY, iconSize * scaleX, iconSize * scaleY);
            }

            /*delete Icon..*/

            Console.WriteLine("plusIcons 1 x" + plusIcons[0].GetX().ToString() + ",plusIcons 1 y" + plusIcons[0].GetY().ToString());
            Console.WriteLine("plusIcons 1 x" + plusIcons[1].GetX().ToString() + ",plusIcons 1 y" + plusIcons[1].GetY().ToString());
            Console.WriteLine("point1 x" + point1.X.ToString() + ",point1 y" + point1.Y.ToString());
            Console.WriteLine("point2 x" + point2.X.ToString() + ",point2 y" + point2.Y.ToString());

            // The delete icon sits 10 image units above the chosen endpoint and is drawn at a
            // fixed 45x45 screen size, whatever the zoom.
            if (canDelete)
            {
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();

                float deletePosX = pointDelete.X * scaleX + tranX;
                float deletePosY = pointDelete.Y * scaleY + tranY;
                deletePosX -= deleteBall.GetWidthOfBall() / 2;
                deletePosY -= deleteBall.GetWidthOfBall() / 2;
                canvas.DrawImage(deleteBall.GetBitmap(), deletePosX, deletePosY, 45, 45);
            }
        }

        /// <summary>
        /// Handles Down, Move and Up for the segment. It returns true while a gesture has the
        /// segment captured (MOVE or DRAG) and false otherwise, including after Up.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            // Calculate the original coordinate of motion event
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            int motionX = e.X;
            int motionY = e.Y;
            // Check user is touching which point or move while pen is inside.
            float startPosX, startPosY, distancePosX, distancePosY;
            double distanceBall, distanceMid;
            /*pt..*/
            float midPosX;
            float midPosY;

            switch (motion)
            {
                // Decides which part is grabbed. The midpoint is tested first; an endpoint then
                // takes over only if the pointer is within the icon radius and no farther from it
                // than from the midpoint. The loop stops at the first endpoint that qualifies.
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    balID = -1;
                    /*pt..*/
                    midPosX = pointMid.X * scaleX + tranX;
                    midPosY = pointMid.Y * scaleY + tranY;
                    distancePosX = midPosX - motionX;
                    distancePosY = midPosY - motionY;
                    distanceMid = Math.Sqrt(Math.Pow(distancePosX, 2)
                            + Math.Pow(distancePosY, 2));
                    // The midpoint hit radius comes from midBall, not from the shared iconSize
                    // used for the endpoints.
                    if (distanceMid < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = motionX;
                        mMotionDownY = motionY;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }

                    foreach (var plusIcon in plusIcons)
                    {
                        startPosX = plusIcon.GetX() * scaleX + tranX;
                        startPosY = plusIcon.GetY() * scaleY + tranY;

                        distancePosX = startPosX - motionX;
                        distancePosY = startPosY - motionY;
                        distanceBall = Math.Sqrt(Math.Pow(distancePosX, 2)
                                + Math.Pow(distancePosY, 2));
                        // A Down event that lands on the endpoint offered for deletion confirms
                        // the delete by swapping the icon and setting doDelete. A Down event
                        // anywhere else withdraws the offer.
                        if (canDelete && plusIcon.GetID() == deleteBallID)
                        {
                            if (distanceBall < plusIcon.GetWidthOfBall())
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

                        if (distanceBall < plusIcon.GetWidthOfBall() &&
                            distanceBall <= distanceMid)
                        {
                            balID = plusIcon.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = motionX;
                            mMotionDownY = motionY;
                            mScrollX = plusIcon.GetX();
                            mScrollY = plusIcon.GetY();
                            break;
                        }
                    }
                    // Any Down event ends a pending delete offer, including when the loop left
                    // early after an endpoint hit.
                    canDelete = false;
                    break;
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        // The target midpoint is its start position plus the screen drag delta
                        // divided by the scale; Xdegress and Ydegress are the step from the
                        // current midpoint.
                        midPosX = mScrollX + ((motionX - mMotionDownX) / scaleX);
                        midPosY = mScrollY + ((motionY - mMotionDownY) / scaleY);
                        float Xdegress = (midPosX) - pointMid.X; //2
                        float Ydegress = (midPosY) - pointMid.Y; //2
                        //Here: check bottom-left corner.
                        foreach (var plusIcon in plusIcons)
                        {
                            // Shrinks the step so each endpoint stays inside the visible canvas in
                            // image coordinates, between (0 - tran) / scale and (canvasSize -
                            // tran) / scale. With translation 0, scale 2 and width 900, that range
                            // is 0 to 450, so an endpoint at 440 with a step of +20 gets a step of
                            // +10.
                            if (plusIcon.GetX() + Xdegress < ((0 - tranX) / scaleX))
                            {
                                Xdegress = ((0 - tranX) / scaleX) - plusIcon.GetX();
                            }
                            else if (plusIcon.GetX() + Xdegress > ((canvasWidth - tranX) / scaleX))
                            {
                                Xdegress = ((canvasWidth - tranX) / scaleX) - plusIcon.GetX();
                            }
                            if (plusIcon.GetY() + Ydegress < ((0 - tranY) / scaleY))
                            {
                                Ydegress = ((0 - tranY) / scaleY) - plusIcon.GetY();
                            }
                            else if (plusIcon.GetY() + Ydegress > ((canvasHeight - tranY) / scaleY))
                            {
                                Ydegress = ((canvasHeight - tranY) / scaleY) - plusIcon.GetY();
                            }
                        }
                        foreach (var plusIcon in plusIcons)
                        {
                            // Both endpoints move by the same step, truncated to whole image
                            // units, so the segment keeps its length and direction.
                            plusIcon.SetX(plusIcon.GetX() + (int)Xdegress);
                            plusIcon.SetY(plusIcon.GetY() + (int)Ydegress);
                        }

                        // Copies the moved icon positions back into the endpoints, which OnDraw
                        // and getQ1ToQ4AFI read.
                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();

                        //Init position of pt..
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // The new endpoint position is the drag start plus the scaled delta,
                        // shifted left and up by the offset in image units.
                        startPosX = mScrollX + ((motionX - mMotionDownX) / scaleX) - mOffsetX;
                        startPosY = mScrollY + ((motionY - mMotionDownY) / scaleY) - mOffsetY;

                        //Here: check bottom-left corner.
                        if (((startPosX * scaleX) + tranX) < 0)
                        {
                            // Clamps the dragged endpoint to the visible canvas by testing its
                            // screen position against 0 and the canvas size, then converting the
                            // limit back to image coordinates.
                            startPosX = ((0 - tranX) / scaleX);
                        }
                        else if (((startPosX * scaleX) + tranX) > this.canvasWidth)
                        {
                            startPosX = ((canvasWidth - tranX) / scaleX);
                        }
                        if (((startPosY * scaleY) + tranY) < 0)
                        {
                            startPosY = ((0 - tranY) / scaleY);
                        }
                        else if (((startPosY * scaleY) + tranY) > this.canvasHeight)
                        {
                            startPosY = ((canvasHeight - tranY) / scaleY);
                        }

                        // balID is an icon ID that is also used as the list index; this works only
                        // because the two IDs of an instance are 0 and 1 in list order.
                        plusIcons[balID].SetX((int)(startPosX));
                        plusIcons[balID].SetY((int)(startPosY));
                        Console.WriteLine("balID " + balID.ToString());
                        Console.WriteLine("balIDDD " + plusIcons[balID].GetID().ToString());
                        // ID 0 drives point1 and any other ID drives point2; the midpoint is then
                        // recomputed from both.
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
                        //Init position of pt..
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }
                    break;
                // Ends the gesture, so the next OnDraw skips the dashed line and the method
                // returns false.
                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    calAge = true;
                    break;
            }
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// A long press within iconSize screen pixels of the midpoint offers deletion. It always
        /// returns true, whether or not the press hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            // Calculate the original coordinate of MotionEvent
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            float motionX = e.X;
            float motionY = e.Y;

            float distancePosX, distancePosY;
            double distanceBall;
            /*pt..*/
            float midPosX = pointMid.X * scaleX + tranX;
            float midPosY = pointMid.Y * scaleY + tranY;
            distancePosX = midPosX - motionX;
            distancePosY = midPosY - motionY;
            distanceBall = Math.Sqrt(Math.Pow(distancePosX, 2)
                    + Math.Pow(distancePosY, 2));
            // Creates a new delete icon on each successful long press; OnDraw places it from
            // deleteBallID, not from pointDelete.
            if (distanceBall < plusIcons[0].GetWidthOfBall())
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                // Chooses the endpoint with the smaller image Y; when both have the same Y,
                // endpoint 1 is chosen.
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
        /// Recolours the line and the text brush but leaves the label brush unchanged, unlike
        /// SetDistanceColor.
        /// </summary>
        public void SetMeasureColor(Color color)
        {
            paint.Color = color;
            textDrawBrush.Color = color;
        }

        public void SetFlowPaint(bool set)
        {
            flowPaint = set;
        }

        /// <summary>
        /// Recolours the line, the text and the quadrant labels, and stores the colour.
        /// </summary>
        public void SetDistanceColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            textDrawBrush.Color = color;
            labelPaintBrush.Color = color;
        }

        public float GetDistance()
        {
            return (float)this.distance;
        }

        /// <summary>
        /// Becomes true only when a Down event lands on the endpoint offered for deletion; nothing
        /// shown here resets it to false.
        /// </summary>
        public bool GetDoDelete()
        {
            return this.doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {
            this.textDistanceX = textDistanceX;
        }

        /// <summary>
        /// Stores the value multiplied by the vertical screen-resolution factor, so callers pass
        /// unscaled units.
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
        /// Valid only after at least one OnDraw, which assigns distanceValue. Before that the field
        /// is null.
        /// </summary>
        public string getDistanceValue()
        {
            return distanceValue.ToString(CultureInfo.InvariantCulture);
        }

        public string getFetalAge()
        {
            return ageValue;
        }

        /// <summary>
        /// "---" means no age is set; otherwise the numeric age is returned with a leading space.
        /// </summary>
        public string getAge()
        {
            if (ageValue == "---")
            {
                return "---";
            }
            return " " + age.ToString();
        }

        public string getEDDAge()
        {
            return eddValue;
        }

        /// <summary>
        /// Maps the type codes 34 to 37 to the names "Q1" to "Q4". Any other code leaves OBTypeName
        /// empty, so OnDraw updates no quadrant slot.
        /// </summary>
        private void initChart(int OBType)
        {
            switch (OBType)
            {
                case 34:
                    OBTypeName = "Q1";
                    break;
                case 35:
                    OBTypeName = "Q2";
                    break;
                case 36:
                    OBTypeName = "Q3";
                    break;
                case 37:
                    OBTypeName = "Q4";
                    break;
            }
        }

        /// <summary>
        /// Converts device-independent units to pixels and rounds half up by adding 0.5 before
        /// truncating. For example, 10 units at 144 DPI gives a density of 1.5, so 15.5 becomes 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            var density = GetScreenDensity();
            return (int)(dpValue * density + 0.5f);
        }

        /// <summary>
        /// Reads the horizontal DPI of the screen through a Graphics object for the desktop window,
        /// taking 96 DPI as density 1. The Graphics object is disposed when the using statement
        /// ends.
        /// </summary>
        private float GetScreenDensity()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96f;
            }
        }

        /// <summary>
        /// Replaces the drag offset set in init; the arguments are device-independent units and are
        /// converted to pixels here.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            mOffsetX = DipToPx(offsetX);
            mOffsetY = DipToPx(offsetY);
        }

        /// <summary>
        /// Serializes the endpoints in image coordinates, all four shared lengths, the total, their
        /// units and the line colour. startImportOBQ1ToQ4 takes the same points and lengths to
        /// restore a segment.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject getQ1ToQ4AFI(string tag)
        {
            return JsonData.getQ1ToQ4AFI(tag, point1.X, point1.Y, point2.X, point2.Y, (float)distanceQ1, "cm", (float)distanceQ2, "cm", (float)distanceQ3, "cm", (float)distanceQ4, "cm", (float)distanceQT, "cm", paint.Color);
        }

        /// <summary>
        /// Notifies when any of the five values, including the total, has changed enough since the
        /// last callback.
        /// </summary>
        private bool shouldNotifyAFIChange(float currentQ1, float currentQ2, float currentQ3, float currentQ4, float currentQT)
        {
            return isAFIValueChanged(lastCallbackQ1, currentQ1)
                || isAFIValueChanged(lastCallbackQ2, currentQ2)
                || isAFIValueChanged(lastCallbackQ3, currentQ3)
                || isAFIValueChanged(lastCallbackQ4, currentQ4)
                || isAFIValueChanged(lastCallbackQT, currentQT);
        }

        /// <summary>
        /// A NaN old value means no callback has been sent yet, so it counts as changed. Otherwise
        /// a change of at least 0.05 is needed: 3.20 to 3.30 notifies, while 3.20 to 3.23 does not.
        /// </summary>
        private bool isAFIValueChanged(float oldVal, float newVal)
        {
            if (float.IsNaN(oldVal))
            {
                return true;
            }
            return Math.Abs(oldVal - newVal) >= 0.05f;
        }
        #endregion

        /// <summary>
        /// NONE means no gesture, MOVE means the whole segment is dragged by its midpoint, and DRAG
        /// means a single endpoint is dragged.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0, MOVE, DRAG
        }
    }
}
