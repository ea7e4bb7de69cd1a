/*
 * Places and edits an on-screen angle measurement of three points (a peak and two arm ends) held
 * in image coordinates. Each method reads translate and scale from the same matrixValues array to
 * convert between image and screen pixels. Init must run first because it creates the triangle,
 * pens and font; StartAngle or StartImportAngle then place the points. OnTouchEvent and
 * OnLongPress then change the shared triangle and drag state, and OnDraw repaints from it. OnDraw
 * also recomputes the angle that getReportAngle and toExportJson return.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound.CustomView
{
    /**
     * 针对画布进行自定义角度测量实现
     */
    public class AngleView : MeasurementManagerView
    {
        /// <summary>
        /// Reused by DrawPath: it is reset and rebuilt on every paint rather than allocated each
        /// time.
        /// </summary>
        private GraphicsPath mPath = new GraphicsPath();
        /// <summary>
        /// Holds the three vertices in image coordinates, so zoom or pan changes only how they are
        /// drawn, not their stored values.
        /// </summary>
        private Triangle mTriangle;

        private Pen mPaintLine;
        private Pen mPaintBall;
        /// <summary>
        /// Drawn ball radius in image units, scaled by scaleX when painted; hit tests use mRadius +
        /// 20 screen pixels instead.
        /// </summary>
        private int mRadius = 5;

        private Pen mPaintDotLine;

        private Font mPaintText;
        private SolidBrush mPaintTextBrush;

        /// <summary>
        /// One of the Triangle DRAG_ values: set by CanDrag on Down, read on each Move, and reset
        /// to DRAG_NONE on Up.
        /// </summary>
        private int mDragPoint = -1;

        /// <summary>
        /// Whole degrees, truncated; refreshed on every Move that drags something and on every
        /// OnDraw.
        /// </summary>
        private int mAngle;
        /// <summary>
        /// Subtracted, divided by scale, from the Y of a dragged vertex; Init sets it to 0.
        /// </summary>
        private int mOffsetY;

        /// <summary>
        /// Visible canvas extent in image coordinates when the angle was placed. -1
        /// means no StartAngle or StartImportAngle call has run yet, and clamping is skipped until
        /// one does.
        /// </summary>
        private float imgWidth = -1;
        private float imgHeight = -1;

        private int mStrokeWidth = 1;

        private PointF mPointHorizontal = new PointF(100, 0);
        private PointF mPointOrigin = new PointF(0, 0);

        private PointF mPointLeftNew = new PointF(0, 0);
        private PointF mPointRightNew = new PointF(0, 0);

        /// <summary>
        /// Set to 270 or 455 by SetTextOffsetX, or to 270 by StartImportAngle.
        /// </summary>
        private int mTextOffsetX ;
        private float mLastX;
        private float mLastY;

        /// <summary>
        /// True while the whole triangle is being dragged; OnDraw then adds the dashed line between
        /// the two arm ends.
        /// </summary>
        private bool mDrawDotLine;

        private int canvasWidth;
        private int canvasHeight;
        private float textAngleY;
        private string angleTextNum;
        /// <summary>
        /// Set by a long press on the peak and cleared by the next Down in CanDrag, so the delete
        /// icon shows only until the next press.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Set when a press lands on the delete icon; callers read it with GetDoDelete and can
        /// reset it with SetDoDelete.
        /// </summary>
        private bool doDelete;
        /// <summary>
        /// 1 puts the delete icon on the left arm end and 0 on the right; OnLongPress picks the end
        /// with the smaller Y.
        /// </summary>
        private int deleteBallID;
        private PointF pointDelete;
        private DeleteIcons deleteBall;
        private Color color;
        /// <summary>
        /// Vertical step for the angle label when not stacked; OnDraw puts the label at textAngleY
        /// plus three of these.
        /// </summary>
        private float perimeterY;
        private int measureValueCnt = 1;
        /// <summary>
        /// Chooses the label position in OnDraw: a fixed left column when stacked, or near the
        /// right edge otherwise.
        /// </summary>
        private bool isStacked;

        /// <summary>
        /// Must run before any other method, since every drawing and hit test dereferences
        /// mTriangle and the pens created here.
        /// </summary>
        public void Init(bool isStacked)
        {
            this.isStacked = isStacked;
            mTriangle = new Triangle();

            mPaintLine = new Pen(Color.Green);
            mPaintLine.StartCap = LineCap.Round;
            mPaintLine.EndCap = LineCap.Round;
            mPaintLine.LineJoin = LineJoin.Round;
            // DipToPx rounds to the nearest pixel, so a 1-unit stroke becomes 1 px at 96 DPI (1 *
            // 1.0 + 0.5 = 1.5, truncated to 1) and 2 px at 144 DPI (1 * 1.5 + 0.5 = 2).
            mPaintLine.Width = DipToPx(mStrokeWidth);
            mPaintLine.Alignment = PenAlignment.Center;

            mPaintBall = new Pen(Color.Red);
            mPaintBall.Color = Color.Red;
            mPaintBall.StartCap = LineCap.Round;
            mPaintBall.EndCap = LineCap.Round;
            mPaintBall.LineJoin = LineJoin.Round;

            mPaintDotLine = new Pen(Color.Yellow);
            // Dashes and gaps of 15 units each; DashStyle.Custom makes GDI+ use this pattern
            // rather than a preset one.
            mPaintDotLine.DashPattern = new float[] { 15, 15 };
            mPaintDotLine.DashStyle = DashStyle.Custom;
            mPaintDotLine.Width = DipToPx(mStrokeWidth);
            mPaintDotLine.StartCap = LineCap.Round;
            mPaintDotLine.EndCap = LineCap.Round;
            mPaintDotLine.LineJoin = LineJoin.Round;

            mPaintText = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            // Rebuilds the font at 20 scaled by the resolution factor and divided by the DPI
            // factor; the first Font serves only to provide its family and style.
            mPaintText = new Font(mPaintText.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), mPaintText.Style);
            mPaintTextBrush = new SolidBrush(Color.Green);

            // Fixed at Init, so later screen changes do not move the label until Init runs again.
            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            mOffsetY = 0;
        }

        /// <summary>
        /// Seeds a default triangle in image coordinates from fixed fractions of the canvas. With a
        /// 900 x 600 canvas and an identity matrix, peak = (450, 200), left = (300, 300) and right
        /// = (600, 300), giving an angle of about 112 degrees. The canvas height divisions are
        /// integer divisions and the Y values are truncated to whole numbers.
        /// </summary>
        public void StartAngle(int canvasWidth, int canvasHeight, float[] matrixValues, bool dual)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            //临近边顶点
            PointF peakPoint = new PointF((canvasWidth / 2f - translateX) / scaleX, (int)((canvasHeight / 3 - translateY) / scaleY));
            //对边左顶点
            PointF leftPoint = new PointF((canvasWidth / 3f - translateX) / scaleX, (int)((canvasHeight / 2 - translateY) / scaleY));
            //对边右顶点
            PointF rightPoint = new PointF((canvasWidth / 1.5f - translateX) / scaleX, (int)((canvasHeight / 2 - translateY) / scaleY));
            
            mTriangle.mPointPeak = peakPoint;
            mTriangle.mEndPointLeft = leftPoint;
            mTriangle.mEndPointRight = rightPoint;
            // Records the canvas's far edge in image units; being positive turns on clamping in
            // the Drag methods.
            imgWidth = (canvasWidth - translateX) / scaleX;
            imgHeight = (canvasHeight - translateY) / scaleY;
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            
            // Picks the text offset from the dual flag, while StartImportAngle fixes it at 270
            // instead.
            SetTextOffsetX(dual);
        }

        /// <summary>
        /// Restores a saved angle: the six coordinates are already image coordinates (as
        /// toExportJson writes them) and are stored as they are, without applying the matrix.
        /// </summary>
        public void StartImportAngle(int canvasWidth, int canvasHeight, float[] matrixValues, float peakX, float peakY, float leftX, float leftY, float rightX, float rightY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            PointF peakPoint = new PointF(peakX, peakY);
            PointF leftPoint = new PointF(leftX, leftY);
            PointF rightPoint = new PointF(rightX, rightY);

            mTriangle.mPointPeak = peakPoint;
            mTriangle.mEndPointLeft = leftPoint;
            mTriangle.mEndPointRight = rightPoint;
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            imgWidth = (canvasWidth - translateX) / scaleX;
            imgHeight = (canvasHeight - translateY) / scaleY;
            // Same value SetTextOffsetX gives for dual, whatever the caller's layout.
            mTextOffsetX = 270;
        }

        /// <summary>
        /// Returns true while a drag is in progress, so the caller can treat the event as consumed.
        /// Down picks the target, Move updates it and recalculates mAngle, and Up ends any drag.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {

            int x = (int)e.X;
            int y = (int)e.Y;
            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // CanDrag also sets mDragPoint and handles the delete icon, so it must run on
                    // every Down even when it returns false.
                    if (CanDrag(x, y, matrixValues))
                    {
                        mLastX = x;
                        mLastY = y;
                        if (mDragPoint == mTriangle.DRAG_TRIANGLE)
                        {
                            mDrawDotLine = true;
                        }
                    }
                    break;
                case AppConstant.MotionEvent.Move:
                    // With DRAG_NONE no branch runs and only the last position is updated.
                    if (mDragPoint == mTriangle.DRAG_LEFT)
                    {
                        DragLeftPoint(x, y, matrixValues);
                        mAngle = CalculateAngle(matrixValues);
                    }
                    else if (mDragPoint == mTriangle.DRAG_PEAK)
                    {
                        DragPeakPoint(x, y, matrixValues);
                        mAngle = CalculateAngle(matrixValues);
                    }
                    else if (mDragPoint == mTriangle.DRAG_RIGHT)
                    {
                        DragRightPoint(x, y, matrixValues);
                        mAngle = CalculateAngle(matrixValues);
                    }
                    else if (mDragPoint == mTriangle.DRAG_TRIANGLE)
                    {
                        // Whole-triangle drags use the screen delta from the previous event, which
                        // is why mLastX and mLastY are updated after every Move.
                        DragTriangle(x - mLastX, y - mLastY, matrixValues);
                        mAngle = CalculateAngle(matrixValues);
                    }
                    mLastX = x;
                    mLastY = y;
                    break;
                // Up clears the drag even when the press missed, so the method returns false after
                // every Up.
                case AppConstant.MotionEvent.Up:
                    mDrawDotLine = false;
                    mDragPoint = mTriangle.DRAG_NONE;
                    break;
            }
            return mDragPoint != mTriangle.DRAG_NONE;
        }

        /// <summary>
        /// Projects the image points to screen space before measuring, so the result is the angle
        /// as shown when scaleX and scaleY differ.
        /// </summary>
        private int CalculateAngle(float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            PointF peakPoint = new PointF(mTriangle.mPointPeak.X * scaleX + translateX, mTriangle.mPointPeak.Y * scaleY + translateY);
            PointF leftPoint = new PointF(mTriangle.mEndPointLeft.X * scaleX + translateX, mTriangle.mEndPointLeft.Y * scaleY + translateY);
            PointF rightPoint = new PointF(mTriangle.mEndPointRight.X * scaleX + translateX, mTriangle.mEndPointRight.Y * scaleY + translateY);

            return CalculateAngleWithVector(peakPoint, leftPoint, rightPoint);
        }

        /// <summary>
        /// Converts the screen position to image units and, once a Start method has set imgWidth
        /// and imgHeight, clamps it to the visible canvas.
        /// </summary>
        private void DragLeftPoint(float x, float y, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            // Unlike the peak and right points, the left point is truncated to whole image units
            // on both axes.
            mTriangle.mEndPointLeft.X = (int)((x - translateX) / scaleX);
            mTriangle.mEndPointLeft.Y = (int)((int)(y - translateY) / scaleY - mOffsetY / scaleY);

            if (imgWidth > 0 && imgHeight > 0)
            {
                // Clamps the point between the canvas's left/top edge in image units and its
                // right/bottom edge, so it can't leave the visible area. The (int) cast applies
                // to -translate before the division.
                mTriangle.mEndPointLeft.X = Math.Max((int)(0 - translateX) / scaleX, Math.Min(mTriangle.mEndPointLeft.X, (int)((canvasWidth - translateX) / scaleX)));
                mTriangle.mEndPointLeft.Y = Math.Max((int)(0 - translateY) / scaleY, Math.Min(mTriangle.mEndPointLeft.Y, (int)((canvasHeight - translateY) / scaleY)));
            }
        }

        /// <summary>
        /// Clamp example: with translateX = -200, scaleX = 2 and canvasWidth = 900, X is limited to
        /// 100..550, so a drag to screen x 1000 ((1000 + 200) / 2 = 600) stops at 550.
        /// </summary>
        private void DragPeakPoint(float x, float y, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];
            mTriangle.mPointPeak.X = (x - translateX) / scaleX;
            mTriangle.mPointPeak.Y = (y - translateY) / scaleY - mOffsetY / scaleY;

            if (imgWidth > 0 && imgHeight > 0)
            {
                mTriangle.mPointPeak.X = Math.Max((int)(0 - translateX) / scaleX, Math.Min(mTriangle.mPointPeak.X, (int)((canvasWidth - translateX) / scaleX)));
                mTriangle.mPointPeak.Y = Math.Max((int)(0 - translateY) / scaleY, Math.Min(mTriangle.mPointPeak.Y, (int)((canvasHeight - translateY) / scaleY)));
            }
        }

        private void DragRightPoint(float x, float y, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];
            mTriangle.mEndPointRight.X = (x - translateX) / scaleX;
            mTriangle.mEndPointRight.Y = (y - translateY) / scaleY - mOffsetY / scaleY;

            if (imgWidth > 0 && imgHeight > 0)
            {
                mTriangle.mEndPointRight.X = Math.Max((int)(0 - translateX) / scaleX, Math.Min(mTriangle.mEndPointRight.X, (int)((canvasWidth - translateX) / scaleX)));
                mTriangle.mEndPointRight.Y = Math.Max((int)(0 - translateY) / scaleY, Math.Min(mTriangle.mEndPointRight.Y, (int)((canvasHeight - translateY) / scaleY)));
            }
        }

        /// <summary>
        /// Moves all three vertices by the same screen delta converted to image units, so the angle
        /// is unchanged while no vertex is clamped.
        /// </summary>
        private void DragTriangle(float offsetX, float offsetY, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            mTriangle.mEndPointRight.X += offsetX / scaleX;
            mTriangle.mEndPointRight.Y += offsetY / scaleY;

            mTriangle.mEndPointLeft.X += offsetX / scaleX;
            mTriangle.mEndPointLeft.Y += offsetY / scaleY;

            mTriangle.mPointPeak.X += offsetX / scaleX;
            mTriangle.mPointPeak.Y += offsetY / scaleY;

            // Each vertex is clamped on its own, so when one side of the triangle reaches an edge,
            // the vertices on that edge stop while the rest keep moving.
            if (imgWidth > 0 && imgHeight > 0)
            {
                mTriangle.mEndPointRight.X = Math.Max((int)(0 - translateX) / scaleX, Math.Min(mTriangle.mEndPointRight.X, (int)((canvasWidth - translateX) / scaleX)));
                mTriangle.mEndPointRight.Y = Math.Max((int)(0 - translateY) / scaleY, Math.Min(mTriangle.mEndPointRight.Y, (int)((canvasHeight - translateY) / scaleY)));

                mTriangle.mEndPointLeft.X = Math.Max((int)(0 - translateX) / scaleX, Math.Min(mTriangle.mEndPointLeft.X, (int)((canvasWidth - translateX) / scaleX)));
                mTriangle.mEndPointLeft.Y = Math.Max((int)(0 - translateY) / scaleY, Math.Min(mTriangle.mEndPointLeft.Y, (int)((canvasHeight - translateY) / scaleY)));

                mTriangle.mPointPeak.X = Math.Max((int)(0 - translateX) / scaleX, Math.Min(mTriangle.mPointPeak.X, (int)((canvasWidth - translateX) / scaleX)));
                mTriangle.mPointPeak.Y = Math.Max((int)(0 - translateY) / scaleY, Math.Min(mTriangle.mPointPeak.Y, (int)((canvasHeight - translateY) / scaleY)));
            }
        }

        /// <summary>
        /// Hit-tests in screen pixels with a fixed 25-pixel tolerance (mRadius + 20), whatever the
        /// zoom. Priority is left end, then peak, then right end, then the inside of the triangle,
        /// so overlapping handles resolve to the first match.
        /// </summary>
        private bool CanDrag(float x, float y, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            double leftLength = Math.Abs(Math.Sqrt(Math.Pow(x - (mTriangle.mEndPointLeft.X * scaleX + translateX), 2)
                    + Math.Pow(y - (mTriangle.mEndPointLeft.Y * scaleY + translateY), 2)));
            double rightLength = Math.Abs(Math.Sqrt(Math.Pow(x - (mTriangle.mEndPointRight.X * scaleX + translateX), 2)
                    + Math.Pow(y - (mTriangle.mEndPointRight.Y * scaleY + translateY), 2)));
            double peakLength = Math.Abs(Math.Sqrt(Math.Pow(x - (mTriangle.mPointPeak.X * scaleX + translateX), 2)
                    + Math.Pow(y - (mTriangle.mPointPeak.Y * scaleY + translateY), 2)));

            // The vertex order here only needs to form a closed loop for IsPointInPolygon; any
            // order of three points gives the same triangle.
            List<PointF> points = new List<PointF>();
            PointF point1 = new PointF(mTriangle.mEndPointLeft.X * scaleX + translateX, mTriangle.mEndPointLeft.Y * scaleY + translateY);
            PointF point2 = new PointF(mTriangle.mEndPointRight.X * scaleX + translateX, mTriangle.mEndPointRight.Y * scaleY + translateY);
            PointF point3 = new PointF(mTriangle.mPointPeak.X * scaleX + translateX, mTriangle.mPointPeak.Y * scaleY + translateY);
            points.Add(point1);
            points.Add(point2);
            points.Add(point3);

            // A press within 25 pixels of the end carrying the icon swaps in the second bitmap and
            // flags the deletion. The same press then still goes on to the drag checks below.
            if (canDelete)
            {
                if (deleteBallID == 1 && leftLength <= (mRadius + 20))
                {
                    deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                    doDelete = true;
                }
                else if (deleteBallID == 0 && rightLength <= (mRadius + 20))
                {
                    deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                    doDelete = true;
                }
            }
            // Cleared after the check, so the icon only responds to the first press after the long
            // press that showed it.
            canDelete = false;

            if (leftLength <= mRadius + 20)
            {
                mDragPoint = mTriangle.DRAG_LEFT;
                return true;
            }
            else if (peakLength <= mRadius + 20)
            {
                mDragPoint = mTriangle.DRAG_PEAK;
                return true;
            }
            else if (rightLength <= mRadius + 20)
            {
                mDragPoint = mTriangle.DRAG_RIGHT;
                return true;
            }
            else if (IsPointInPolygon(new PointF(x, y), points))
            {
                mDragPoint = mTriangle.DRAG_TRIANGLE;
                mDrawDotLine = true;
                return true;
            }
            // A press outside every handle and the triangle leaves nothing dragging, so later
            // Moves change nothing.
            mDragPoint = mTriangle.DRAG_NONE;
            return false;
        }

        /// <summary>
        /// Paints in layers: lines, vertex circles, the angle arc, the delete icon, the optional
        /// dashed line, then the label. Recomputing mAngle first keeps the label and arc in step
        /// with the current matrix.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues)
        {
            var graphics = e.Graphics; // 从 PaintEventArgs 获取 Graphics 对象
            
            mAngle = CalculateAngle(matrixValues);
            DrawPath(graphics, matrixValues);
            DrawBall(graphics, matrixValues);
            DrawArc(graphics, matrixValues);
            DrawDeleteAngle(graphics, matrixValues);
            // The label is drawn at x 70 and the inherited textDistanceY when stacked, otherwise
            // at canvasWidth - 400 and textAngleY + 3 * perimeterY.
            if (mDrawDotLine)
            {
                DrawDotLine(graphics, matrixValues);
            }
            // 使用 Graphics 类的 DrawString 方法绘制文本
            graphics.DrawString($"{Resources.angle} {mAngle}°", mPaintText, mPaintTextBrush, isStacked ? 70 : canvasWidth - 400, isStacked ? textDistanceY : (textAngleY + perimeterY * 3));

        }

        /// <summary>
        /// Draws only the two arms (left to peak to right); the base between the arm ends is drawn
        /// only as the dashed line during whole-triangle drags.
        /// </summary>
        private void DrawPath(Graphics graphics, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            mPath.Reset();
            mPath.StartFigure();

            mPath.AddLine(mTriangle.mEndPointLeft.X * scaleX + translateX, mTriangle.mEndPointLeft.Y * scaleY + translateY, mTriangle.mPointPeak.X * scaleX + translateX, mTriangle.mPointPeak.Y * scaleY + translateY);
            mPath.AddLine(mTriangle.mPointPeak.X * scaleX + translateX, mTriangle.mPointPeak.Y * scaleY + translateY, mTriangle.mEndPointRight.X * scaleX + translateX, mTriangle.mEndPointRight.Y * scaleY + translateY);
            graphics.DrawPath(mPaintLine, mPath);
        }


        /// <summary>
        /// Circle radius scales with scaleX, so the handles grow with zoom while the hit area in
        /// CanDrag stays at 25 screen pixels.
        /// </summary>
        private void DrawBall(Graphics graphics, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            // Sets the colour on every paint, so the red given in Init is never what is drawn.
            mPaintBall.Color = Color.White;

            DrawCircle(graphics, mTriangle.mEndPointLeft.X * scaleX + translateX, mTriangle.mEndPointLeft.Y * scaleY + translateY, mRadius * scaleX, mPaintBall);
            DrawCircle(graphics, mTriangle.mPointPeak.X * scaleX + translateX, mTriangle.mPointPeak.Y * scaleY + translateY, mRadius * scaleX, mPaintBall);
            DrawCircle(graphics, mTriangle.mEndPointRight.X * scaleX + translateX, mTriangle.mEndPointRight.Y * scaleY + translateY, mRadius * scaleX, mPaintBall);
        }

        /// <summary>
        /// GDI+ takes a bounding box, so the centre and radius become a top-left corner and a side
        /// of 2 * radius.
        /// </summary>
        private void DrawCircle(Graphics graphics, float x, float y, float radius, Pen pen)
        {
            graphics.DrawEllipse(pen, x - radius, y - radius, radius * 2, radius * 2);
        }

        /// <summary>
        /// Draws a 50-pixel-radius arc at the peak spanning the inside of the angle. GDI+ measures
        /// arc angles clockwise from +X with Y pointing down, so the start angle and sweep sign
        /// depend on which side of the peak each arm lies.
        /// </summary>
        private void DrawArc(Graphics graphics, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            //保存画布状态
            var matrix = graphics.Transform;
            //平移画布
            var disturbMatrix = new System.Drawing.Drawing2D.Matrix();
            // Replaces the whole Graphics transform with a plain translation to the peak's screen
            // position, so the arc's (0, 0) is the peak; the saved transform is put back after
            // drawing.
            disturbMatrix.Translate(mTriangle.mPointPeak.X * scaleX + translateX, mTriangle.mPointPeak.Y * scaleY + translateY);
            graphics.Transform = disturbMatrix;

            // Arm ends become vectors from the peak in screen pixels, matching the translated
            // origin.
            mPointLeftNew.X = mTriangle.mEndPointLeft.X * scaleX + translateX - (mTriangle.mPointPeak.X * scaleX + translateX);
            mPointLeftNew.Y = mTriangle.mEndPointLeft.Y * scaleY + translateY - (mTriangle.mPointPeak.Y * scaleY + translateY);

            mPointRightNew.X = mTriangle.mEndPointRight.X * scaleX + translateX - (mTriangle.mPointPeak.X * scaleX + translateX);
            mPointRightNew.Y = mTriangle.mEndPointRight.Y * scaleY + translateY - (mTriangle.mPointPeak.Y * scaleY + translateY);

            // Reference vector along +X; angle1 and angle2 are the unsigned angles (0 to 180) of
            // each arm from it.
            PointF cutPoint = new PointF(mPointHorizontal.X, 0);
            int angle1 = CalculateAngleWithVector(mPointOrigin, cutPoint, mPointLeftNew);
            int angle2 = CalculateAngleWithVector(mPointOrigin, cutPoint, mPointRightNew);

            // The sweep magnitude is the measured angle; only its direction is chosen below.
            int sweepAngle = mAngle;
            // A Y of 0 or less means the arm points up on screen, which in GDI+'s clockwise system
            // is a negative angle, hence angle1 is negated in those branches.
            if (mPointRightNew.Y <= 0)
            {
                if (mPointLeftNew.Y <= 0)
                {
                    angle1 = -angle1;
                    if (Math.Abs(angle1) < Math.Abs(angle2))
                    {
                        sweepAngle = -sweepAngle;
                    }
                }
                else
                {
                    angle1 = Math.Abs(angle1);
                    if (Math.Abs(angle1) + Math.Abs(angle2) <= 180)
                    {
                        sweepAngle = -sweepAngle;
                    }
                }
            }
            else
            {
                if (mPointLeftNew.Y <= 0)
                {
                    angle1 = -angle1;
                    if (Math.Abs(angle1) + Math.Abs(angle2) > 180)
                    {
                        sweepAngle = -sweepAngle;
                    }
                }
                else
                {
                    // Example with both arms pointing down: left (-150, 100) gives angle1 = 146
                    // and right (150, 100) gives angle2 = 33. Since 146 >= 33, the sweep becomes
                    // -112, going counter-clockwise from 146 to 34 through the inside.
                    if (angle1 >= angle2)
                    {
                        sweepAngle = -sweepAngle;
                    }
                }
            }

            // The 100 x 100 box is in screen pixels around the peak, so the arc size ignores zoom.
            graphics.DrawArc(mPaintLine, -50, -50, 100, 100, angle1, sweepAngle);
            //恢复画布状态
            graphics.Transform = matrix;
        }

        /// <summary>
        /// Connects the two arm ends; OnDraw calls it only while mDrawDotLine is set.
        /// </summary>
        private void DrawDotLine(Graphics graphics, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];
            graphics.DrawLine(mPaintDotLine, mTriangle.mEndPointLeft.X * scaleX + translateX, mTriangle.mEndPointLeft.Y * scaleY + translateY, mTriangle.mEndPointRight.X * scaleX + translateX, mTriangle.mEndPointRight.Y * scaleY + translateY);
        }

        /// <summary>
        /// Keeps the icon on the chosen arm end in image units, then converts it to screen pixels
        /// to draw.
        /// </summary>
        private void DrawDeleteAngle(Graphics graphics, float[] matrixValues)
        {
            if (!canDelete) return;

            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            // Matches OnLongPress: ID 1 follows the left end and 0 the right.
            if (deleteBallID == 1)
            {
                deleteBall.SetX(mTriangle.mEndPointLeft.X);
                deleteBall.SetY(mTriangle.mEndPointLeft.Y);
            }
            else
            {
                deleteBall.SetX(mTriangle.mEndPointRight.X);
                deleteBall.SetY(mTriangle.mEndPointRight.Y);
            }

            pointDelete.X = deleteBall.GetX();
            pointDelete.Y = deleteBall.GetY();

            // The icon's stored point is in image units like the vertices, so the same scale and
            // translate apply.
            float drawableX = pointDelete.X * scaleX + translateX;
            float drawableY = pointDelete.Y * scaleY + translateY;

            // Offsets by half the bitmap's own width, while the image is drawn at a fixed 45 x 45.
            drawableX -= deleteBall.GetWidthOfBall() / 2;
            drawableY -= deleteBall.GetWidthOfBall() / 2;
            // 使用 Graphics.DrawImage 绘制位图图像
            graphics.DrawImage(deleteBall.GetBitmap(), drawableX, drawableY, 45, 45);
        }

        /// <summary>
        /// Scales a value at 96 DPI to the current DPI and rounds half up by adding 0.5 before
        /// truncation.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float screenDensity = GetScreenDensity();
            return (int)(dpValue * screenDensity + 0.5f);
        }

        /// <summary>
        /// Reads the desktop's horizontal DPI through a Graphics for the null window handle, as a
        /// ratio to 96 (1.5 at 144 DPI).
        /// </summary>
        private float GetScreenDensity()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
               return graphics.DpiX / 96.0f;
            }
        }

        /// <summary>
        /// Even-odd ray casting: each edge crossing the horizontal line through the point, at or
        /// right of it, flips the result. With vertices (300, 300), (600, 300), (450, 200) and
        /// point (450, 250), the edge crossings lie at x = 375 and x = 525. Only the second lies at
        /// or right of 450, so the point is inside.
        /// </summary>
        private static bool IsPointInPolygon(PointF point, List<PointF> vertices)
        {
            bool isInside = false;
            for (int i = 0, j = vertices.Count - 1; i < vertices.Count; j = i++)
            {
                // Only edges whose ends lie on opposite sides of the point's Y pass, so their Y
                // difference is never zero and the division below is safe from zero.
                if ((vertices[i].Y >= point.Y) != (vertices[j].Y >= point.Y))
                {
                    // Computes where the edge meets the horizontal line through the point, and
                    // counts the crossing when that X is at or right of the point.
                    if (point.X <= (vertices[j].X - vertices[i].X) * (point.Y - vertices[i].Y) / (vertices[j].Y - vertices[i].Y) + vertices[i].X)
                    {
                        isInside = !isInside;
                    }
                }
            }
            return isInside;
        }

        //向量：由两个点确定
        private PointF VectorFrom2Point(PointF startPoint, PointF endPoint)
        {
            return new PointF { X = endPoint.X - startPoint.X, Y = endPoint.Y - startPoint.Y };
        }

        //获取向量长度
        private double GetVectorLength(double x, double y)
        {
            return Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
        }

        //给定向量的点乘计算
        private double DotProduct(PointF vector1, PointF vector2)
        {
            return vector1.X * vector2.X + vector1.Y * vector2.Y;
        }

        /// <summary>
        /// Returns the unsigned angle between the two arms in whole degrees (0 to 180, truncated)
        /// from the dot product divided by the product of lengths, passed through acos.
        /// </summary>
        private int CalculateAngleWithVector(PointF pointPeak, PointF pointLeft, PointF pointRight)
        {
            PointF vectorClosed = VectorFrom2Point(pointPeak, pointLeft);
            PointF vectorOpen = VectorFrom2Point(pointPeak, pointRight);

            double lengthClosed = GetVectorLength(vectorClosed.X, vectorClosed.Y);
            double lengthOpen = GetVectorLength(vectorOpen.X, vectorOpen.Y);
            double dotProduct = DotProduct(vectorClosed, vectorOpen);
            // Right angle check: vectors (1, 0) and (0, 1) give a dot product of 0, so cos = 0 and
            // acos gives 90 degrees.
            double cos = dotProduct / (lengthClosed * lengthOpen);
            double angle = Math.Acos(cos);
            double angleOutput = angle * 180 / Math.PI;
            // Truncates rather than rounds, so 112.62 becomes 112.
            return (int)angleOutput;
        }
        /// <summary>
        /// Recolours the arms, arc and label; the vertex circles and dashed line keep their own
        /// pens. The colour is stored for export.
        /// </summary>
        public void SetAngleColor(Color color)
        {
            this.color = color;
            mPaintTextBrush.Color = color;
            mPaintLine.Color = color;
        }

        //记录角度值位置
        public void SetTextY(float textAngleY)
        {
            // Stored already scaled by the resolution factor, so OnDraw uses it directly as a
            // pixel position.
            this.textAngleY = textAngleY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        public void SetAngleTextNum(string angleTextNum)
        {
            this.angleTextNum = angleTextNum;
        }


        /// <summary>
        /// Lets the caller clear the delete request after acting on it, since nothing in this class
        /// resets it.
        /// </summary>
        public void SetDoDelete(bool doDelete)
        {
            this.doDelete = doDelete;
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }
        /// <summary>
        /// Only a long press within 25 screen pixels of the peak arms the delete icon. The method
        /// returns true whether or not the peak was hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float translateX = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_X];
            float scaleX = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_X];
            float translateY = matrixValues[global::Ultrasound.Utils.Matrix.MTRANS_Y];
            float scaleY = matrixValues[global::Ultrasound.Utils.Matrix.MSCALE_Y];

            float x = e.X;
            float y = e.Y;

            double peakLength = Math.Abs(Math.Sqrt(Math.Pow(x - (mTriangle.mPointPeak.X * scaleX + translateX), 2)
                + Math.Pow(y - (mTriangle.mPointPeak.Y * scaleY + translateY), 2)));

            // A fresh icon is built on each hit, starting from the first bitmap, so a second long
            // press undoes the swap made by an earlier icon press.
            if (peakLength <= mRadius + 20)
            {
                pointDelete = new PointF();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                // The icon goes to the arm end with the smaller Y, the one higher on screen; on
                // equal Y it goes to the right end.
                if (mTriangle.mEndPointLeft.Y < mTriangle.mEndPointRight.Y)
                {
                    deleteBallID = 1;
                }
                else
                {
                    deleteBallID = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// PointF is a struct, so callers get a copy and cannot move the vertex through it.
        /// </summary>
        public PointF getAnglePeak()
        {
            return mTriangle.mPointPeak;
        }

        public PointF getAngleLeft()
        {
            return mTriangle.mEndPointLeft;
        }
        public PointF getAngleRight()
        {
            return mTriangle.mEndPointRight;
        }

        public Color getAngleColor()
        {
            return color;
        }

        public int getReportAngle()
        {
            return mAngle;
        }

        /// <summary>
        /// Updates only the pixel size used by clamping and label placement; imgWidth and imgHeight
        /// keep the values from the last Start call.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// Two fixed offsets: 270 when dual, 455 otherwise.
        /// </summary>
        public void SetTextOffsetX(bool dual)
        {
            if (dual) mTextOffsetX = 270;
            else mTextOffsetX = 455;
        }

        /// <summary>
        /// One value (the angle) is reported per measurement.
        /// </summary>
        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Writes the three vertices in image coordinates plus the angle from the last OnDraw or
        /// drag and the colour, the same coordinates StartImportAngle accepts.
        /// </summary>
        public override JObject toExportJson()
        {
            return JsonData.getAngle("Angle", getAnglePeak().X, getAnglePeak().Y, getAngleLeft().X, getAngleLeft().Y, getAngleRight().X, getAngleRight().Y, getReportAngle(), getAngleColor());
        }

        /// <summary>
        /// Holds the vertices as public mutable fields so the Drag methods can set X and Y in
        /// place.
        /// </summary>
        private class Triangle
        {

            /// <summary>
            /// The drag codes are instance fields; DRAG_LEFT takes the default 0, and the others
            /// are -1, 1, 2 and 3.
            /// </summary>
            public int DRAG_NONE = -1;
            public int DRAG_LEFT;
            public int DRAG_PEAK = 1;
            public int DRAG_RIGHT = 2;
            public int DRAG_TRIANGLE = 3;
            public PointF mPointPeak;
            public PointF mEndPointLeft;
            public PointF mEndPointRight;
        }

        /// <summary>
        /// Holds the delete icon's bitmap, loaded from an embedded resource by its manifest name,
        /// and its position in image units.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public PointF point;

            /// <summary>
            /// The point parameter is a struct, so the icon keeps its own copy; DrawDeleteAngle
            /// reads it back through GetX and GetY.
            /// </summary>
            public DeleteIcons(string resourceName, PointF point)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream(resourceName))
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
            /// <summary>
            /// Replaces only the bitmap and keeps the icon's position.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
            var assembly = Assembly.GetExecutingAssembly();
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                bitmap = new Bitmap(stream);
            }
        }

            public float GetX()
            {
                return point.X;
            }

            /// <summary>
            /// Changes only the icon's own copy of the point, not the pointDelete field it was
            /// built from.
            /// </summary>
            public void SetX(float x)
            {
                point.X = x;
            }

            public float GetY()
            {
                return point.Y;
            }

            public void SetY(float y)
            {
                point.Y = y;
            }
        }
    }
}
