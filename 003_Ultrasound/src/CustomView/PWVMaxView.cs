/*
 * Draws a horizontal line across a canvas that the user can drag up and down. It turns the line's
 * distance from a baseline into a velocity, shown as a label next to the line and as a bottom
 * readout with the matching pressure gradient. Init must run first to create the fonts, pen and
 * points, and StartPWVMax then places the line at mid-height and sizes the hit area before OnDraw
 * or OnTouchEvent are used. A drag moves both endpoints together and recomputes scaleValue, and
 * SetScaleValue recomputes it from the stored line height for a new baseline, direction or maximum
 * speed. Every local offset and scale here is 0 and 1, so canvas and screen coordinates are the
 * same.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ultrasound.Constant;
using Ultrasound.Tools;
using System.Globalization;

    namespace Ultrasound.CustomView
    {
    class PWVMaxView
    {
        /// <summary>
        /// Left end of the line; its Y is the line's canvas height and is set together with
        /// point2.Y everywhere it changes.
        /// </summary>
        private Point point1;
        /// <summary>
        /// Screen Y of the line as of the last StartPWVMax or drag; SetScaleValue measures from
        /// this value rather than from point1.
        /// </summary>
        private float PWLinescaleY;
        private Point point2;
        private System.Drawing.Pen paint;
        private Brush outlinePaint = Brushes.Black;
        private System.Drawing.Font pwPaint;
        private System.Drawing.Font pwPaint_larger;
        private System.Drawing.SolidBrush pwPaintBrush;

        /// <summary>
        /// Pointer Y at the Down event, paired with mScrollY (the line's Y at that moment), so each
        /// Move offsets the line by the total drag distance instead of adding up per-event steps.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        private float mScrollX, mScrollY;
        private TouchMode touchMode;
        private System.Runtime.Remoting.Contexts.Context _context;
        private float textDistanceY;
        private Color color;
        private double radCircle;
        private float iPeakLineY;
        private float scaleValue;
        private int canvasWidth;
        private int canvasHeight;
        private static float iconSize;
        /// <summary>
        /// Vertical hit tolerance in pixels for grabbing the line, also used to lift the bottom
        /// readout off the canvas edge; set in StartPWVMax.
        /// </summary>
        public float iconSize_record;
        private enum TouchMode
        {
            NONE,
            MOVE,
            DRAG
        };
        public void Init()
        {
            pwPaint = new System.Drawing.Font("Text", 20, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            pwPaint_larger = new System.Drawing.Font("Text", 25, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            pwPaintBrush = new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen);
            paint = new System.Drawing.Pen(System.Drawing.Color.LimeGreen);
            paint.Width = 1;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;
            paint.LineJoin = LineJoin.Round;
            point1 = new Point();
            point2 = new Point();
            iconSize = 36;
        }

        public void StartPWVMax(int canvasWidth, int canvasHeight, float[] matrixValues, float scaleValue)
        {
            this.scaleValue = scaleValue;
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            float x0 = 0;
            float x1 = 1;
            float y0 = 0;
            float y1 = 1;
            //取得起點、終點
            int leftTopX = 0;
            // Starts the line at half the canvas height, spanning x from 0 to canvasWidth.
            int leftTopY = canvasHeight / 2;
            point1.X = (int)((leftTopX - x0) / x1);
            point1.Y = (int)((leftTopY - y0) / y1);
            point2.X = (int)((leftTopX + canvasWidth - x0) / x1);
            point2.Y = (int)((leftTopY - y0) / y1);
            PWLinescaleY = point1.Y * y1 + y0;
            // canvasHeight / 20 is integer division done before dividing by the screen factor, so
            // a height of 610 becomes 30 and then 30 / factor.
            iconSize_record = canvasHeight / 20 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvas = e.Graphics;

            float x0 = 0;
            float x1 = 1;
            float y0 = 0;
            float y1 = 1;

            //算出點實際對應座標
            float point1X = point1.X * x1 + x0;
            float point1Y = point1.Y * y1 + y0;
            float point2X = point2.X * x1 + x0;
            float point2Y = point2.Y * y1 + y0;

            canvas.DrawLine(paint, point1X, point1Y, point2X, point2Y);

            // The value label sits 25 px above the line but never higher than y = 18, so with the
            // line at y = 10 it is drawn at 18 instead of -15 and stays on screen.
            DrawTextWithOutline(canvas, string.Format(CultureInfo.InvariantCulture, "{0:F2}", scaleValue), pwPaint, pwPaintBrush, outlinePaint, 30 * x1 + x0, Math.Max(point1Y - 25 * y1 + y0, canvasHeight * 0 + 18 * y1 + y0));

            // Both bottom readouts share a y that is 1.25 hit-tolerance heights plus 5 px above
            // the canvas bottom; the second starts a quarter of the width further right.
            DrawTextWithOutline(canvas, Properties.Resources.pw_vmax + ": " + string.Format(CultureInfo.InvariantCulture, "{0:F2}", scaleValue) + " " + Properties.Resources.unit_cm_per_s, pwPaint_larger, pwPaintBrush, outlinePaint, canvasWidth * 0.0f + 70, canvasHeight - iconSize_record * 1.25f - 5);
            // Simplified Bernoulli gradient 4·v² with v converted from cm/s to m/s: 150 cm/s gives
            // 4 × 1.5² = 9.00 mmHg.
            double pg = 4 * Math.Pow(scaleValue / 100, 2);
            DrawTextWithOutline(canvas, Properties.Resources.pw_vmax_max_pg + ": " + string.Format(CultureInfo.InvariantCulture, "{0:F2}", pg) + " " + Properties.Resources.unit_mmhg, pwPaint_larger, pwPaintBrush, outlinePaint, canvasWidth * 0.25f + 70, canvasHeight - iconSize_record * 1.25f - 5);
        }

        /// <summary>
        /// Returns true while the line is grabbed, false otherwise.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues, bool isReverse, int baseline, float maxSpeed)
        {
            float x0 = 0;
            float x1 = 1;
            float y0 = 0;
            float y1 = 1;
            int x = e.X;
            int y = e.Y;
            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // Every Down first releases any previous grab; the line is grabbed only if the
                    // pointer is within iconSize_record pixels above or below it.
                    touchMode = TouchMode.NONE;

                    var point1ScreenY = point1.Y * y1 + y0;

                    var delta1IndicatorAndXWidthLine = System.Math.Abs(point1ScreenY - y);
                    if (delta1IndicatorAndXWidthLine < iconSize_record)
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownY = y;
                        mScrollY = point1.Y;
                    }

                    break;
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {
                        // New line Y is its Y at Down plus the total pointer travel since Down.
                        float item = mScrollY + (y - mMotionDownY) / y1;
                        // Clamps the line to the canvas: below 0 it snaps to 0, above canvasHeight
                        // to canvasHeight.
                        if (item < 0)
                        {
                            item = mScrollY - mScrollY;
                            y = (int)(item * y1 + y0);
                        }
                        if (item > canvasHeight)
                        {
                            item = canvasHeight;
                            y = (int)(item * y1 + y0);
                        }
                        point1.Y = (int)item;
                        point2.Y = (int)item;

                        // Baseline is a percentage of height counted from the bottom, or from the
                        // top when reversed: with canvasHeight 600, baseline 50 sits at y = 300
                        // either way, while baseline 25 sits at 450 normally and 150 reversed.
                        float baselinePoint = canvasHeight * (1.0f - (float)baseline / 100);
                        if (isReverse)
                        {
                            baselinePoint = canvasHeight * ((float)baseline / 100);
                        }
                        float deltaBetweenXWidthLineAndBaseline = baselinePoint - (point1.Y * y1 + y0);
                        PWLinescaleY = point1.Y * y1 + y0;
                        float deltaBetweenMaxSpeedAndBaseline = maxSpeed * 2;
                        float scaleValueRatio = canvasHeight / deltaBetweenMaxSpeedAndBaseline;
                        scaleValue = ((isReverse ? -deltaBetweenXWidthLineAndBaseline : deltaBetweenXWidthLineAndBaseline) / scaleValueRatio);

                    }
                    break;
            }
            // TouchMode.NONE is the enum's zero value, so this is true only in MOVE mode.
            return touchMode != 0;
        }

        private void SetIPeakLineY(float iPeakLineY)
        {
            this.iPeakLineY = iPeakLineY;
        }

        /// <summary>
        /// Recomputes scaleValue with the same formula as a drag, but from PWLinescaleY and without
        /// moving the line; a maxSpeed of 0 makes the ratio infinite and the value 0.
        /// </summary>
        public void SetScaleValue(bool isReverse, int baseline, float maxSpeed)
        {
            float baselinePoint = canvasHeight * (1.0f - (float)baseline / 100);
            if (isReverse)
            {
                baselinePoint = canvasHeight * ((float)baseline / 100);
            }
            float deltaBetweenXWidthLineAndBaseline = baselinePoint - PWLinescaleY;
            float deltaBetweenMaxSpeedAndBaseline = maxSpeed * 2;
            float scaleValueRatio = canvasHeight / deltaBetweenMaxSpeedAndBaseline;
            scaleValue = ((isReverse ? -deltaBetweenXWidthLineAndBaseline : deltaBetweenXWidthLineAndBaseline) / scaleValueRatio);
        }

        public float GetScaleValue()
        {
            return scaleValue;
        }

        /// <summary>
        /// Turns the text into a path at the given top-left point, strokes it with a 4 px
        /// round-joined outline, then fills the same path on top, so a 2 px border shows around
        /// each glyph; the font's Size is used as the path's em size.
        /// </summary>
        private void DrawTextWithOutline(Graphics graphics, string text, Font measureText, Brush fixPaint, Brush outlinePaint, float transX, float transY)
        {
            StringFormat stringFormat = new StringFormat();
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, measureText.FontFamily, (int)measureText.Style, measureText.Size, new PointF(transX, transY), stringFormat);
                using (Pen pen = new Pen(outlinePaint, 4))
                {
                    pen.LineJoin = LineJoin.Round;
                    graphics.DrawPath(pen, path);
                }
                graphics.FillPath(fixPaint, path);
            }
        }
    }
    }
