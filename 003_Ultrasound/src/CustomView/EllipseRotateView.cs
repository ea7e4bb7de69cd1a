/*
 * Keeps one rotatable ellipse measurement, defined by two perpendicular axes through a shared
 * middle, lets the user move or reshape it with mouse events, and draws it with its area and
 * perimeter. StartEllipse or StartImportEllipse must run before drawing or touching, because they
 * set the points, the second axis' half length, the canvas size and the handle size. Dragging a
 * handle goes through UpdateAxis2, which rebuilds point3, point4 and the middle from point1-point2
 * and halfAxis2. SyncIcons then copies the points into the four handles that hit tests and drawing
 * read. OnDraw recomputes area and perimeter at the current zoom, and the getters, the text and
 * the JSON export report those last values. A long press near the middle arms deletion, and the
 * next touch on the marked handle confirms it for GetDoDelete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Sources.CustomView;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Ellipse area tool. point1-point2 is one axis (its ends can be dragged, which also rotates
    /// the ellipse), point3-point4 the other axis, always perpendicular through the middle (its
    /// ends change that axis' length), and the middle moves the whole ellipse. Points are kept in
    /// image coordinates and mapped to the screen with p * scale + trans, as in DistanceView.
    /// Area = π·a·b and perimeter (Ramanujan) = π·(3(a+b) − √((3a+b)(a+3b))), with the semi-axes a
    /// and b measured in screen px and converted with cmPerPx.
    /// </summary>
    public class EllipseRotateView : MeasurementManagerView
    {
        /// <summary>
        /// NONE when nothing is held, MOVE while the middle is held and the whole ellipse shifts,
        /// DRAG while one of the four handles is held.
        /// </summary>
        protected enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2
        }

        protected TouchMode touchMode;
        /// <summary>
        /// Image coordinates. pointMid is the middle handle, and point3-point4 is kept
        /// perpendicular to point1-point2 by UpdateAxis2.
        /// </summary>
        protected Point point1, point2, point3, point4, pointMid;
        /// <summary>Half length of the point3-point4 axis, in image units.</summary>
        private float halfAxis2;
        /// <summary>Handles 0..3 are point1..point4.</summary>
        private List<AddIconOnEnd> plusIcons = new List<AddIconOnEnd>();
        /// <summary>
        /// Only its GetWidthOfBall is used here, as the hit radius of the middle.
        /// </summary>
        private AddIconOnEnd midBall;
        private AddIconOnEnd deleteBall;
        /// <summary>
        /// Index into plusIcons of the handle that carries the delete marker, chosen by
        /// OnLongPress.
        /// </summary>
        private int deleteBallID;
        /// <summary>
        /// True from a long press until the next Down event, which clears it whether or not the
        /// delete was confirmed.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Set to true when the armed handle is touched. Nothing in this class sets it back to
        /// false, and GetDoDelete reads it.
        /// </summary>
        private bool doDelete;
        /// <summary>
        /// Index of the handle being dragged, or -1 when none is.
        /// </summary>
        private int balID;
        /// <summary>
        /// Screen position at Down and image position of the held point at that moment. Move adds
        /// the screen delta divided by scale to the latter, so the point keeps its offset from the
        /// pointer instead of jumping to it.
        /// </summary>
        private float mMotionDownX, mMotionDownY, mScrollX, mScrollY;
        /// <summary>
        /// Screen size in px. Moves and drags are clamped to the image range visible in it.
        /// </summary>
        private int canvasWidth, canvasHeight;
        /// <summary>
        /// Handle side in image units. It is drawn at iconSize * scale, so the handles grow with
        /// zoom.
        /// </summary>
        private float iconSize;
        /// <summary>
        /// When true, DrawValues gets textDistanceY from the base class instead of textY.
        /// </summary>
        private bool isStacked;
        private float textY;
        /// <summary>
        /// Vertical gap between the area line and the perimeter line.
        /// </summary>
        protected float perimeterY;
        /// <summary>
        /// Prefix put before the area text; it is empty until SetAreaTextNum is called.
        /// </summary>
        private string areaTextNum = "";
        protected Pen paint;
        private Pen paintDash;
        protected Font textDraw;
        protected SolidBrush textDrawBrush;
        private Color color;
        /// <summary>
        /// cm², overwritten on every OnDraw.
        /// </summary>
        private float area;
        protected float perimeter;
        /// <summary>
        /// Two reported values, area and perimeter.
        /// </summary>
        protected int measureValueCnt = 2;

        public void Init(Listener.EnumMode mode, bool isStacked)
        {
            this.isStacked = isStacked;
            // M and PW show the B image in half the height, so the text is smaller there.
            bool halfCanvasHeight = mode == Listener.EnumMode.MODE_M || mode == Listener.EnumMode.MODE_PW;
            // Selects 15 px or 20 px text before scaling. Every instance starts white with the
            // plain handle icon.
            InitDrawing(halfCanvasHeight ? 15 : 20, Color.White, "Ultrasound.Resources.ic_add_raster.png");
        }

        /// <summary>
        /// Builds the font, brush and pens, plus four handles and the middle ball. Each call
        /// appends four more handles to plusIcons, while SyncIcons and OnLongPress index only the
        /// first four positions.
        /// </summary>
        protected void InitDrawing(float fontSize, Color color, string iconName)
        {
            textDraw = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            // The first Font only supplies a family. The size is fontSize times the vertical
            // resolution factor divided by the DPI factor.
            textDraw = new Font(textDraw.FontFamily,
                    fontSize * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                    textDraw.Style);
            textDrawBrush = new SolidBrush(color);
            paint = new Pen(color, 2);
            paintDash = new Pen(color, 2);
            paintDash.DashStyle = DashStyle.Custom;
            // GDI+ multiplies dash lengths by the pen width, so with width 2 this is a 10 px dash
            // followed by a 40 px gap.
            paintDash.DashPattern = new float[] { 5, 20 };
            this.color = color;
            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            for (int i = 0; i < 4; i++)
            {
                plusIcons.Add(new AddIconOnEnd(iconName, new Point(), i));
            }
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);
        }

        /// <summary>
        /// A new ellipse, 120 x 80 screen px, centred one third into the canvas.
        /// </summary>
        public void StartEllipse(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];
            // The centre is one third across and down; a 900 x 600 canvas gives (300, 200). The
            // first axis ends lie 60 screen px left and right of it, the second axis ends 40 px
            // above and below. Each is converted to image units with (screen - trans) / scale;
            // with scale 2 and trans 0, point1 becomes ((240 - 0) / 2, 100) = (120, 100).
            int cx = canvasWidth / 3;
            int cy = canvasHeight / 3;
            StartImportEllipse(canvasWidth, canvasHeight,
                    (int)((cx - 60 - mtransX) / mscaleX), (int)((cy - mtransY) / mscaleY),
                    (int)((cx + 60 - mtransX) / mscaleX), (int)((cy - mtransY) / mscaleY),
                    (int)((cx - mtransX) / mscaleX), (int)((cy - 40 - mtransY) / mscaleY),
                    (int)((cx - mtransX) / mscaleX), (int)((cy + 40 - mtransY) / mscaleY),
                    (int)((cx - mtransX) / mscaleX), (int)((cy - mtransY) / mscaleY));
        }

        /// <summary>
        /// The points are in image coordinates and used as given.
        /// </summary>
        public void StartImportEllipse(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y,
                int p3x, int p3y, int p4x, int p4y, int midX, int midY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            point1 = new Point(p1x, p1y);
            point2 = new Point(p2x, p2y);
            point3 = new Point(p3x, p3y);
            point4 = new Point(p4x, p4y);
            pointMid = new Point(midX, midY);
            // Half the point3-point4 distance; point3 (100, 60) and point4 (100, 140) give 40.
            halfAxis2 = (float)(Math.Sqrt(Math.Pow(p4x - p3x, 2) + Math.Pow(p4y - p3y, 2)) / 2);
            // canvasHeight / 40 is integer division, so 810 gives 20 before it is divided by the
            // factor.
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            SyncIcons();
        }

        /// <summary>
        /// The handles hold their own coordinates. This must run after any change to
        /// point1..point4, or hit tests and drawing use the old positions.
        /// </summary>
        private void SyncIcons()
        {
            Point[] points = { point1, point2, point3, point4 };
            for (int i = 0; i < 4; i++)
            {
                plusIcons[i].SetX(points[i].X);
                plusIcons[i].SetY(points[i].Y);
            }
        }

        /// <summary>
        /// Puts point3 and point4 back on the perpendicular through the middle of point1-point2,
        /// halfAxis2 away on either side.
        /// </summary>
        private void UpdateAxis2()
        {
            // (nx, ny) is the unit normal of point1-point2. With point1 (0, 0), point2 (100, 0)
            // and halfAxis2 30, the normal is (0, 1), the middle is (50, 0), point3 is (50, -30)
            // and point4 is (50, 30). When both ends coincide, the normal falls back to (0, 1)
            // instead of dividing by zero. Results are rounded to whole image units.
            float mx = (point1.X + point2.X) / 2f;
            float my = (point1.Y + point2.Y) / 2f;
            double len = Math.Sqrt(Math.Pow(point2.X - point1.X, 2) + Math.Pow(point2.Y - point1.Y, 2));
            double nx = len == 0 ? 0 : -(point2.Y - point1.Y) / len;
            double ny = len == 0 ? 1 : (point2.X - point1.X) / len;
            pointMid = new Point((int)Math.Round(mx), (int)Math.Round(my));
            point3 = new Point((int)Math.Round(mx - nx * halfAxis2), (int)Math.Round(my - ny * halfAxis2));
            point4 = new Point((int)Math.Round(mx + nx * halfAxis2), (int)Math.Round(my + ny * halfAxis2));
            SyncIcons();
        }

        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvas = e.Graphics;
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];
            // The points are mapped to screen px, since the semi-axes and the drawing work in
            // screen space.
            PointF s1 = new PointF(point1.X * mscaleX + mtransX, point1.Y * mscaleY + mtransY);
            PointF s2 = new PointF(point2.X * mscaleX + mtransX, point2.Y * mscaleY + mtransY);
            PointF s3 = new PointF(point3.X * mscaleX + mtransX, point3.Y * mscaleY + mtransY);
            PointF s4 = new PointF(point4.X * mscaleX + mtransX, point4.Y * mscaleY + mtransY);

            // Semi-axes in screen px at the current zoom, so cmPerPx must be the on-screen scale.
            double a = Math.Sqrt(Math.Pow(s2.X - s1.X, 2) + Math.Pow(s2.Y - s1.Y, 2)) / 2;
            double b = Math.Sqrt(Math.Pow(s4.X - s3.X, 2) + Math.Pow(s4.Y - s3.Y, 2)) / 2;
            // π·a·b in px² times cmPerPx² gives cm²; a 60, b 40 and cmPerPx 0.01 give
            // π·2400·0.0001 ≈ 0.754. The perimeter of the same ellipse is π·(300 − √(220·180)) ≈
            // 317.3 px, or 3.173 cm.
            area = (float)(Math.PI * a * b * cmPerPx * cmPerPx);
            perimeter = (float)(Math.PI * (3 * (a + b) - Math.Sqrt((3 * a + b) * (a + 3 * b))) * cmPerPx);

            // The origin is moved to the middle of the first axis and rotated by that axis' angle,
            // so a lies along x and the ellipse is drawn as an axis-aligned box around the origin.
            // Restore keeps the transform off the lines, text and icons drawn after it.
            GraphicsState state = canvas.Save();
            canvas.TranslateTransform((s1.X + s2.X) / 2, (s1.Y + s2.Y) / 2);
            canvas.RotateTransform((float)(Math.Atan2(s2.Y - s1.Y, s2.X - s1.X) * 180 / Math.PI));
            canvas.DrawEllipse(paint, (float)-a, (float)-b, (float)(2 * a), (float)(2 * b));
            canvas.Restore(state);

            // The axes are shown only while the ellipse is moved or reshaped.
            if (touchMode != TouchMode.NONE)
            {
                canvas.DrawLine(paintDash, s1, s2);
                canvas.DrawLine(paintDash, s3, s4);
            }

            DrawValues(canvas, isStacked ? textDistanceY : textY);

            foreach (AddIconOnEnd icon in plusIcons)
            {
                // Each handle image is centred on its point, with a side of iconSize * scale.
                float drawX = icon.GetX() * mscaleX + mtransX - iconSize * mscaleX / 2;
                float drawY = icon.GetY() * mscaleY + mtransY - iconSize * mscaleY / 2;
                canvas.DrawImage(icon.GetBitmap(), drawX, drawY, iconSize * mscaleX, iconSize * mscaleY);
            }
            // The delete marker sits on the marked handle, at a fixed 45 px.
            if (canDelete)
            {
                float drawX = plusIcons[deleteBallID].GetX() * mscaleX + mtransX - deleteBall.GetWidthOfBall() / 2;
                float drawY = plusIcons[deleteBallID].GetY() * mscaleY + mtransY - deleteBall.GetWidthOfBall() / 2;
                canvas.DrawImage(deleteBall.GetBitmap(), drawX, drawY, 45, 45);
            }
        }

        protected virtual void DrawValues(Graphics canvas, float y)
        {
            canvas.DrawString(areaTextNum + " " + Resources.area + " " + GetReportArea() + "cm²", textDraw, textDrawBrush, 70, y);
            canvas.DrawString(Resources.perimeter + " " + perimeter.ToString("0.000", CultureInfo.InvariantCulture) + "cm",
                    textDraw, textDrawBrush, 70, y + perimeterY);
        }

        /// <summary>
        /// Returns true while a handle or the middle is held.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    balID = -1;
                    // Screen-space distance from the pointer to the middle; handles must be at
                    // least this close to win.
                    double distanceMid = Math.Sqrt(Math.Pow(pointMid.X * mscaleX + mtransX - e.X, 2) + Math.Pow(pointMid.Y * mscaleY + mtransY - e.Y, 2));
                    // Inside the middle ball starts MOVE, unless a handle in the loop below takes
                    // over.
                    if (distanceMid < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = e.X;
                        mMotionDownY = e.Y;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }
                    for (int i = 0; i < plusIcons.Count; i++)
                    {
                        double distance = Math.Sqrt(Math.Pow(plusIcons[i].GetX() * mscaleX + mtransX - e.X, 2) + Math.Pow(plusIcons[i].GetY() * mscaleY + mtransY - e.Y, 2));
                        // An armed delete lasts one touch: on the marked handle it confirms.
                        if (canDelete && i == deleteBallID)
                        {
                            if (distance < plusIcons[i].GetWidthOfBall())
                            {
                                deleteBall.SetBitmap("Ultrasound.Resources.delete_icon_2.png");
                                doDelete = true;
                            }
                            canDelete = false;
                        }
                        // The first handle in index order that is within its ball width and not
                        // farther than the middle becomes DRAG, overriding MOVE. The break stops
                        // the search there.
                        if (distance < plusIcons[i].GetWidthOfBall() && distance <= distanceMid)
                        {
                            balID = i;
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = e.X;
                            mMotionDownY = e.Y;
                            mScrollX = plusIcons[i].GetX();
                            mScrollY = plusIcons[i].GetY();
                            break;
                        }
                    }
                    // Any Down disarms deletion, so a missed touch cancels it.
                    canDelete = false;
                    break;

                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        // Desired new middle minus current middle, in image units. Down at screen
                        // (200, 200) with the middle at (100, 100), scale 2 and the pointer now at
                        // (220, 200) gives 100 + 20 / 2 − 100 = 10. It is measured against the
                        // current middle, so repeated Move events do not add up.
                        float offsetX = mScrollX + (e.X - mMotionDownX) / mscaleX - pointMid.X;
                        float offsetY = mScrollY + (e.Y - mMotionDownY) / mscaleY - pointMid.Y;
                        // Shrink the offset so that no handle leaves the visible canvas.
                        foreach (AddIconOnEnd icon in plusIcons)
                        {
                            // The visible image range is −trans / scale to (canvas − trans) /
                            // scale on each axis.
                            if (icon.GetX() + offsetX < -mtransX / mscaleX) offsetX = -mtransX / mscaleX - icon.GetX();
                            else if (icon.GetX() + offsetX > (canvasWidth - mtransX) / mscaleX) offsetX = (canvasWidth - mtransX) / mscaleX - icon.GetX();
                            if (icon.GetY() + offsetY < -mtransY / mscaleY) offsetY = -mtransY / mscaleY - icon.GetY();
                            else if (icon.GetY() + offsetY > (canvasHeight - mtransY) / mscaleY) offsetY = (canvasHeight - mtransY) / mscaleY - icon.GetY();
                        }
                        // One truncated whole offset is applied to all five points, so the shape
                        // and size are unchanged.
                        point1.Offset((int)offsetX, (int)offsetY);
                        point2.Offset((int)offsetX, (int)offsetY);
                        point3.Offset((int)offsetX, (int)offsetY);
                        point4.Offset((int)offsetX, (int)offsetY);
                        pointMid.Offset((int)offsetX, (int)offsetY);
                        SyncIcons();
                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        float newX = mScrollX + (e.X - mMotionDownX) / mscaleX;
                        float newY = mScrollY + (e.Y - mMotionDownY) / mscaleY;
                        // The dragged point is clamped into the visible image range before use.
                        newX = Math.Max(-mtransX / mscaleX, Math.Min(newX, (canvasWidth - mtransX) / mscaleX));
                        newY = Math.Max(-mtransY / mscaleY, Math.Min(newY, (canvasHeight - mtransY) / mscaleY));
                        // Handles 0 and 1 set an axis end directly. UpdateAxis2 then recentres, so
                        // dragging an end rotates and resizes the first axis while the second
                        // keeps its length.
                        if (balID == 0)
                        {
                            point1 = new Point((int)newX, (int)newY);
                        }
                        else if (balID == 1)
                        {
                            point2 = new Point((int)newX, (int)newY);
                        }
                        else
                        {
                            // The second axis' half length is the drag point's distance from the
                            // first axis.
                            double len = Math.Sqrt(Math.Pow(point2.X - point1.X, 2) + Math.Pow(point2.Y - point1.Y, 2));
                            // The cross product divided by len is the distance from the pointer to
                            // the line of the first axis. With point1 (0, 0), point2 (100, 0),
                            // middle (50, 0) and pointer (70, 25), this is (100·25 − 0·20) / 100 =
                            // 25. Handles 2 and 3 both move, symmetrically. When len is 0, the old
                            // half length is kept.
                            halfAxis2 = len == 0 ? halfAxis2 : (float)Math.Abs(((point2.X - point1.X) * (newY - pointMid.Y) - (point2.Y - point1.Y) * (newX - pointMid.X)) / len);
                        }
                        UpdateAxis2();
                    }
                    break;

                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    break;
            }
            // The caller learns whether this event is being handled as a move or drag; after Up it
            // is always false.
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// A long press near the middle arms deletion on the handle highest on screen.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];
            double offsetTotal = Math.Sqrt(Math.Pow(pointMid.X * mscaleX + mtransX - e.X, 2) + Math.Pow(pointMid.Y * mscaleY + mtransY - e.Y, 2));
            // The long-press radius is twice the middle ball's width.
            if (offsetTotal < midBall.GetWidthOfBall() * 2)
            {
                deleteBall = new AddIconOnEnd("Ultrasound.Resources.delete_icon.png", new Point(), 0);
                canDelete = true;
                deleteBallID = 0;
                // The marker goes on the handle with the smallest image Y; a tie keeps the lower
                // index. The method returns true whether or not deletion was armed.
                for (int i = 1; i < plusIcons.Count; i++)
                {
                    if (plusIcons[i].GetY() < plusIcons[deleteBallID].GetY())
                    {
                        deleteBallID = i;
                    }
                }
            }
            return true;
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        public void SetAreaTextNum(string areaTextNum)
        {
            this.areaTextNum = areaTextNum;
        }

        public void SetTextY(float textY)
        {
            // Stored already scaled by the vertical resolution factor.
            this.textY = textY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Sets the outline, the text and the handle icons to the colour.
        /// </summary>
        public void SetEllipseColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            paintDash.Color = color;
            textDrawBrush.Color = color;
            string iconName = "Ultrasound.Resources.ic_add_raster.png";
            // Yellow, magenta and the hex green are compared by ARGB value. Any colour not matched
            // keeps the plain handle icon.
            if (color.ToArgb() == Color.Yellow.ToArgb())
            {
                iconName = "Ultrasound.Resources.ic_add_raster_yellow.png";
            }
            else if (color == Color.Green || color == Color.LimeGreen || color.ToArgb() == ColorTranslator.FromHtml("#84fc5d").ToArgb())
            {
                iconName = "Ultrasound.Resources.ic_add_raster_green.png";
            }
            else if (color.ToArgb() == Color.Magenta.ToArgb())
            {
                iconName = "Ultrasound.Resources.ic_add_raster_magenta.png";
            }
            foreach (AddIconOnEnd icon in plusIcons)
            {
                icon.SetBitmap(iconName);
            }
        }

        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// cm², as computed by the last OnDraw.
        /// </summary>
        public float getArea()
        {
            return area;
        }

        /// <summary>
        /// cm, as computed by the last OnDraw.
        /// </summary>
        public float getPerimeter()
        {
            return perimeter;
        }

        public string GetReportArea()
        {
            // Three decimals with the invariant culture, so the separator is always a point;
            // 0.7539 gives "0.754".
            return string.Format(CultureInfo.InvariantCulture, "{0:F3}", area);
        }

        public Color getEllipseColor()
        {
            return color;
        }

        public Point getEllipsePoint1() { return point1; }
        public Point getEllipsePoint2() { return point2; }
        public Point getEllipsePoint3() { return point3; }
        public Point getEllipsePoint4() { return point4; }
        public Point getEllipsePointMid() { return pointMid; }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Exports the image-coordinate points together with the area and perimeter from the last
        /// OnDraw and their units.
        /// </summary>
        public override JObject toExportJson()
        {
            return JsonData.getEllipse("Ellipse", point1.X, point1.Y, point2.X, point2.Y, point3.X, point3.Y,
                    point4.X, point4.Y, pointMid.X, pointMid.Y, area, color, "cm²", perimeter, "cm");
        }
    }
}
