/*
 * Draws a draggable horizontal measuring line on a canvas and turns its height into a value
 * relative to a baseline. Init must run first to build the pen, font, brush and icon, and
 * StartPWScaleValue then centres the line and places the icon near its right end. OnDraw paints
 * the line, the value with an outline, and the icon. OnTouchEvent either toggles the icon's
 * two-step delete state or, when pressed near the line, moves it and recomputes the value. Every
 * scale and translation local is 1 or 0, so model and screen coordinates are equal.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using DALVOVIK.ScreenShare;
using Ultrasound.Constant;

namespace Ultrasound.CustomView
{
    public class PWScaleValueView
    {
        /// <summary>
        /// Endpoints of the line; both always share the same Y, since StartPWScaleValue and Move
        /// set them together.
        /// </summary>
        private Point point1;
        private Point point2;
        /// <summary>
        /// Two-step delete state: the first icon press sets canDelete, the second clears it and
        /// sets doDelete for the caller to read through GetDoDelete.
        /// </summary>
        private Boolean canDelete = false, doDelete = false;
        private int ballID;
        private Pen paint;
        private Font pwPaint;
        private SolidBrush pwPaintBrush;
        private Brush outlinePaint = Brushes.Black;
        /// <summary>
        /// Pointer Y and line Y captured on Down; Move offsets the line by the pointer's travel
        /// from these anchors.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        private float mScrollX, mScrollY;
        private AddIconOnEnd midBall;
        private Point pointMid, pointDelete;
        private DeleteIcons deleteBall;
        private TouchMode touchMode = TouchMode.NONE;
        private Context _context;
        /// <summary>
        /// Screen Y of the line, kept so SetScaleValue can recompute the value without a touch.
        /// </summary>
        private float PWLinescaleY;
        private float textDistanceY;  // 文字常数
        private Color color;
        private double radCircle;
        private int deleteBallID;
        private String distanceTextNum;  // 文字常数 距离数值
        private float iPeakLineY;
        /// <summary>
        /// Value shown beside the line, in the same units as maxSpeed.
        /// </summary>
        private float scaleValue;
        private int canvasWidth, canvasHeight;
        /// <summary>
        /// Static, so every instance shares it; Init sets it to 36, and it is both the icon's draw
        /// size and its hit-box width.
        /// </summary>
        private static float iconSize;

        /// <summary>
        /// Must run before StartPWScaleValue, which reads the icon width from deleteBall, and
        /// before any drawing.
        /// </summary>
        public void Init()
        {
            pwPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            pwPaintBrush = new SolidBrush(Color.LimeGreen);
            paint = new Pen(Color.LimeGreen)
            {
                Width = 1.0f,
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            };
            point1 = new Point();
            point2 = new Point();
            pointDelete = new Point();
            // The plus icon is the not-armed look; OnDraw switches between it and the remove icon
            // according to canDelete.
            deleteBall = new DeleteIcons("Ultrasound.Resources.plus_icon.png", pointDelete);
            iconSize = 36f;
        }

        /// <summary>
        /// Places the line at half the canvas height across the full width. For example, 800x600
        /// gives a line at y 300 from x 0 to 800, and the icon at (740, 264): 60 px from the right
        /// edge and one icon width above the line. The given scaleValue is shown until a drag or
        /// SetScaleValue recomputes it.
        /// </summary>
        public void StartPWScaleValue(int canvasWidth, int canvasHeight, float[] matrixValues, float scaleValue)
        {
            this.scaleValue = scaleValue;
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            float transX = 0;
            float scaleX = 1;
            float transY = 0;
            float scaleY = 1;
            int scaleDefaultAxleX = 0;
            int scaleDefaultAxleY = canvasHeight / 2;

            point1.X = (int)((scaleDefaultAxleX - transX) / scaleX);
            point1.Y = (int)((scaleDefaultAxleY - transY) / scaleY);
            point2.X = (int)((scaleDefaultAxleX + canvasWidth - transX) / scaleX);
            point2.Y = (int)((scaleDefaultAxleY - transY) / scaleY);

            // Stored here so SetScaleValue also works before any drag.
            PWLinescaleY = point1.Y * scaleY + transY;

            pointDelete.X = (int)((scaleDefaultAxleX + canvasWidth - 60 - transX) / scaleX);
            pointDelete.Y = (int)((scaleDefaultAxleY - deleteBall.GetWidthOfBall() - transY) / scaleY);

            // deleteBall holds its own copy of the Point, since Point is a struct, so it must be
            // updated separately from pointDelete.
            deleteBall.SetX(pointDelete.X);
            deleteBall.SetY(pointDelete.Y);
        }

        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvas = e.Graphics;

            float scaleX = 1;
            float transX = 0;
            float scaleY = 1;
            float transY = 0;
            float axleX1 = point1.X * scaleX + transX;
            float axleY1 = point1.Y * scaleY + transY;
            float axleX2 = point2.X * scaleX + transX;
            float axleY2 = point2.Y * scaleY + transY;

            // The line is drawn first. The value text then goes 30 px from the left and 25 px
            // above the line, but never above y 18, so a line at y 10 still puts its text at 18.
            canvas.DrawLine(paint, axleX1, axleY1, axleX2, axleY2);

            // 比例值
            DrawTextWithOutline(canvas, string.Format(CultureInfo.InvariantCulture, "{0:F2}", scaleValue), pwPaint, pwPaintBrush, outlinePaint, 30 * scaleX + transX, Math.Max(axleY1 - 25 * scaleY + transY, 18 * scaleY + transY));

            // 删除 ball
            if (!canDelete)
            {
                // The icon bitmap is reloaded from the assembly resources on every paint.
                deleteBall.SetDeleteBitmap("Ultrasound.Resources.plus_icon.png");
            }
            else
            {
                deleteBall.SetDeleteBitmap("Ultrasound.Resources.remove_icon.png");
            }
            float deleteballX = pointDelete.X * scaleX + transX;
            float deleteballY = pointDelete.Y * scaleY + transY;
            // Icon Y is clamped to 0 so the icon stays visible when the line is within one icon
            // width of the top.
            canvas.DrawImage(deleteBall.GetBitmap(), deleteballX, Math.Max(deleteballY, 0 * scaleY + transY), iconSize * scaleX, iconSize * scaleY);

        }

        /// <summary>
        /// Returns true while the last press hit the icon or landed near the line, so the caller
        /// can treat the event as handled; touchMode resets only on the next Down. isReverse,
        /// baseline and maxSpeed feed the value computed during Move.
        /// </summary>
        public Boolean OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues, Boolean isReverse, int baseline, float maxSpeed)
        {

            float scaleX = 1;
            float transX = 0;
            float scaleY = 1;
            float transY = 0;
            int currentX = e.X;
            int currentY = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    // 判断按到 删除ball
                    float deleteBallAxisX, deleteBallAxisY;
                    float deleteBallWidth = deleteBall.GetWidthOfBall();
                    deleteBallAxisX = pointDelete.X * scaleX + transX;
                    deleteBallAxisY = pointDelete.Y * scaleY + transY;

                    // The hit box is a square of icon width measured from the icon's top-left
                    // corner.
                    bool deleteBtnPressed = currentX >= deleteBallAxisX && currentX <= deleteBallAxisX + deleteBallWidth && currentY >= deleteBallAxisY && currentY <= deleteBallAxisY + deleteBallWidth;
                    if (deleteBtnPressed)
                    {
                        // The first press arms deletion; the second requests it and disarms.
                        if (!canDelete)
                        {
                            canDelete = true;
                            doDelete = false;
                        }
                        else
                        {
                            canDelete = false;
                            doDelete = true;
                        }
                        // DRAG only marks the event as handled; Move acts only in MOVE, so the
                        // line stays put.
                        touchMode = TouchMode.DRAG;
                    }
                    else
                    {
                        float axisY = point1.Y * scaleY + transY;
                        // A press within half an icon width (18 px) of the line grabs it.
                        if (Math.Abs(axisY - currentY) < deleteBallWidth * 0.5f)
                        {
                            touchMode = TouchMode.MOVE;
                            mMotionDownY = currentY;
                            mScrollY = point1.Y;
                        }
                    }
                    break;
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        // New line Y is the Down-time line Y plus the pointer's travel; for
                        // example, line at 300, pressed at 305 and now at 250, gives 245.
                        float scrollPoint = mScrollY + (currentY - mMotionDownY) / scaleY;
                        // The result is clamped to 0..canvasHeight so the line cannot leave the
                        // canvas.
                        if (scrollPoint < 0)
                        {
                            scrollPoint = mScrollY - mScrollY;
                            currentY = (int)(scrollPoint * scaleY + transY);
                        }
                        if (scrollPoint > canvasHeight)
                        {
                            scrollPoint = canvasHeight;
                            currentY = (int)(scrollPoint * scaleY + transY);
                        }
                        point1.Y = (int)scrollPoint;
                        point2.Y = (int)scrollPoint;
                        float pointY = scrollPoint * scaleY + transY;
                        // Keeps the icon one icon width above the line.
                        pointDelete.Y = (int)((pointY - deleteBall.GetWidthOfBall() - transY) / scaleY);
                        deleteBall.SetY(pointDelete.Y);

                        // Baseline is a percentage of height measured from the bottom, or from the
                        // top when reversed; height 600 with baseline 40 gives 360, or 240 when
                        // reversed.
                        float baseLineCheck = canvasHeight * (1 - ((float)baseline / 100));
                        if (isReverse)
                        {
                            baseLineCheck = canvasHeight * (((float)baseline / 100));
                        }
                        // Positive when the line is above the baseline.
                        float y = baseLineCheck - (point1.Y * scaleY + transY);

                        PWLinescaleY = point1.Y * scaleY + transY;

                        float realCanvasHeight = maxSpeed * 2;
                        float pxPerCm = (canvasHeight / realCanvasHeight);
                        scaleValue = (isReverse ? -y : y) / pxPerCm;
                    }
                    break;
            }
            return touchMode != TouchMode.NONE;
        }

        private void SetIPeakLineY(float iPeakLineY)
        {
            this.iPeakLineY = iPeakLineY;
        }

        /// <summary>
        /// Recomputes the value from the stored line Y with the same formula as Move, for when
        /// baseline, direction or maxSpeed change without a drag. StartPWScaleValue must run first
        /// so canvasHeight is set.
        /// </summary>
        public void SetScaleValue(bool isReverse, int baseline, float maxSpeed)
        {
            float baseLineCheck = canvasHeight * (1 - ((float)baseline / 100));
            if (isReverse)
            {
                baseLineCheck = canvasHeight * (((float)baseline / 100));
            }
            float y = baseLineCheck - PWLinescaleY;
            float realCanvasHeight = maxSpeed * 2;
            float pxPerCm = (canvasHeight / realCanvasHeight);
            scaleValue = (isReverse ? -y : y) / pxPerCm;
        }

        private enum TouchMode
        {
            NONE,
            MOVE,
            DRAG
        }

        public Boolean GetDoDelete()
        {
            return doDelete;
        }

        public Boolean GetCanDelete()
        {
            return canDelete;
        }

        public void SetCanDelete(Boolean canDelete)
        {
            this.canDelete = canDelete;
        }

        public void SetDoDelete(Boolean doDelete)
        {
            this.doDelete = doDelete;
        }

        public float GetScaleValue()
        {
            return scaleValue;
        }

        /// <summary>
        /// Builds the text as a path, strokes it with a 4 px rounded pen, then fills it. The fill
        /// covers the inner half of the stroke, leaving a 2 px outline around the glyphs.
        /// </summary>
        private void DrawTextWithOutline(Graphics graphics, string text, Font measureText, Brush fixPaint, Brush outlinePaint, float transX, float transY)
        {
            StringFormat format = new StringFormat();
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, measureText.FontFamily, (int)measureText.Style, measureText.Size, new PointF(transX, transY), format);
                using (Pen pen = new Pen(outlinePaint, 4))
                {
                    pen.LineJoin = LineJoin.Round;
                    graphics.DrawPath(pen, path);
                }
                graphics.FillPath(fixPaint, path);
            }
        }

        /// <summary>
        /// Holds the icon bitmap and its own copy of the icon position.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                using (Stream stream = assem.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            /// <summary>
            /// The icon is square, so this width also serves as its height.
            /// </summary>
            public float GetWidthOfBall()
            {
                return PWScaleValueView.iconSize;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                using (Stream stream = assem.GetManifestResourceStream(resourceName))
                {
                    // The new bitmap is assigned before the old one is disposed, so the field is
                    // never left pointing at a disposed bitmap.
                    Bitmap oldBitmap = bitmap;
                    bitmap = new Bitmap(stream);
                    oldBitmap?.Dispose();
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
