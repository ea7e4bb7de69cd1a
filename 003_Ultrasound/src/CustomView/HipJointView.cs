/*
 * Overlays an adjustable three-line angle measurement on an image and reports two angles: α
 * between the white baseline and the red bone-top line, and β between the baseline and the green
 * cartilage line. Lines are kept in image coordinates and mapped to screen pixels through the
 * scale and translation entries of the matrix array passed to each call, as screen = image × scale
 * + translation. Init must run before OnDraw, and StartHipJoint or startImportHipJoint must then
 * place the lines and size the hit radii. OnTouchEvent picks a handle or line on Down, shifts it
 * on Move and recomputes the intersections and angles that OnDraw paints. OnLongPress arms a
 * delete icon that the next Down can confirm, and toExportJson writes the geometry and angles out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Each instance holds one set of four lines, the GDI+ resources for painting them and the
    /// touch state that connects Down, Move and Up events.
    /// </summary>
    class HipJointView : MeasurementManagerView
    {
        //===========进行常规的绘制===================
        //绘制文本内容
        private Font mPaintText;
        //设置文本笔刷
        private SolidBrush mPaintTextBrush;
        //设置角度文本笔刷
        private SolidBrush mPaintAngleTextBrush;



        //===========进行路径的绘制===================
        //设置基准线路线
        private GraphicsPath mLineBasePath;
        //设置基准线样式
        private Pen mLineBase_paint;

        //设置骨顶线路径
        private GraphicsPath mLineBoneTopPath;
        //设置骨顶线样式
        private Pen mLineBoneTop_paint;

        //设置软骨线路径
        private GraphicsPath mLineCartilagePath;
        //设置软骨线样式
        private Pen mLineCartilage_paint;

        //设置水平线路径
        private GraphicsPath mHorizontalLinePath;

        //mLineIntersectionAlpha为交点(alpha角为基准线与骨顶线的相交点)
        private PointF mLineIntersectionAlpha;
        //mLineIntersectionBeta为交点(beta角为基准线与软骨线的相交点)
        private PointF mLineIntersectionBeta;

        /// <summary>
        /// Creates the fonts, brushes, pens and GraphicsPath objects that OnDraw uses, so it has to
        /// run before the first OnDraw; until then the path fields are null and drawing them
        /// throws. Calling it again replaces every resource with a new one.
        /// </summary>
        public void Init()
        {
            //===========初始化===================
            //文本
            mPaintText = new Font("Text", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            // The text brush uses the same green as the cartilage line and the β label.
            mPaintTextBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            // Rebuilds the font at 20 pixels times the vertical resolution factor divided by the
            // DPI factor, keeping the family and style of the first font; for example factors 1.5
            // and 1.25 give 20 × 1.5 / 1.25 = 24 pixels.
            mPaintText = new Font(mPaintText.FontFamily, 
                                  20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), 
                                  mPaintText.Style);
            // Initial angle-label brush; OnDraw replaces it with a red or green brush before
            // drawing each label.
            mPaintAngleTextBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            
            //基准线
            mLineBase_paint = new Pen(Color.White, 2f);
            // Round joins and caps give each 2-pixel line rounded tips.
            mLineBase_paint.LineJoin = LineJoin.Round;
            mLineBase_paint.StartCap = LineCap.Round;
            mLineBase_paint.EndCap = LineCap.Round;

            //骨顶线
            mLineBoneTop_paint = new Pen(Color.Red, 2f);
            mLineBoneTop_paint.LineJoin = LineJoin.Round;
            mLineBoneTop_paint.StartCap = LineCap.Round;
            mLineBoneTop_paint.EndCap = LineCap.Round;

            //软骨线
            mLineCartilage_paint = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2f);
            mLineCartilage_paint.LineJoin = LineJoin.Round;
            mLineCartilage_paint.StartCap = LineCap.Round;
            mLineCartilage_paint.EndCap = LineCap.Round;
            //基准线的路径
            mLineBasePath = new GraphicsPath();
            // One reusable path per drawn line; OnDraw resets and refills each path on every paint
            // instead of allocating new ones.
            mLineBoneTopPath = new GraphicsPath();
            mLineCartilagePath = new GraphicsPath();
            mHorizontalLinePath = new GraphicsPath();

            Font font = new Font("Arial", 15);
        }

        /// <summary>
        /// The three pens start as white. mPaintLineIntersection fills the intersection dots and
        /// outlines the track balls, and OnDraw swaps mPaintAngle for a red or green pen before
        /// each arc.
        /// </summary>
        private Pen mPaintLine = new Pen(Color.White);
        private Pen mPaintLineIntersection = new Pen(Color.White);
        private Pen mPaintAngle = new Pen(Color.White);

        /// <summary>
        /// The four lines hold image coordinates. mLineBase is the reference for both angles,
        /// mLineBoneTop gives α, mLineCartilage gives β, and mHorizontalLine only supplies the
        /// baseline's tilt that OnDraw uses to rotate the arcs.
        /// </summary>
        private Line mLineBase = new Line();
        private Line mLineBoneTop = new Line();
        private Line mLineCartilage = new Line();
        private Line mHorizontalLine = new Line();

        /// <summary>
        /// Half the side of the square the angle arcs are drawn in, so it is the arc radius in
        /// pixels; the start methods overwrite the default of 20 with a value derived from the
        /// canvas height.
        /// </summary>
        private int rectHalfwidth = 20;

        private System.Drawing.Drawing2D.Matrix mMatrixValue = new System.Drawing.Drawing2D.Matrix();

        private Pen endPoints = new Pen(Color.Orange);

        /// <summary>
        /// Canvas size recorded by the start methods.
        /// </summary>
        private int canvasWidth;
        private int canvasHeight;

        /// <summary>
        /// Number of values this measurement reports through getMeasureValueCnt; no code in this
        /// class changes it from 1.
        /// </summary>
        private int measureValueCnt = 1;

        /// <summary>
        /// Places the four lines at fixed fractions of the canvas, mapped back to image coordinates
        /// so they appear there at the current zoom. It then computes the intersections and angles
        /// and sizes the touch and drawing radii from the canvas height.
        /// </summary>
        public void StartHipJoint(int canvasWidth, int canvasHeight, float[] matrixValues) {
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            // Must precede the intersection and angle calls below, which read the endpoints set
            // here.
            initBaseline(mLineBase, canvasWidth, canvasHeight, matrixValues);
            initBoneTopLine(mLineBoneTop, canvasWidth, canvasHeight, matrixValues);
            initCartilageLine(mLineCartilage, canvasWidth, canvasHeight, matrixValues);
            initHorizontalLine(mHorizontalLine, canvasWidth, canvasHeight, matrixValues);

            // The first argument only receives the result; lineSegmentIntersection ignores its
            // incoming value.
            mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
            mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
            // Worked example on a 1000 × 800 canvas at scale 1 and translation 0. The baseline is
            // flat at y 400, and the bone-top line runs from (400, 560) to (800, 240) with slope
            // -0.8, so α = atan(0.8) ≈ 38.7°. The cartilage line runs from (800, 560) to (200,
            // 240) with slope 0.533, so β ≈ 28.1°.
            mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
            mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // canvasHeight / 30 is integer division done before the scale factor is applied, so an
            // 800-pixel canvas gives 26 rather than 26.67. With a factor of 1, the touch radius
            // and line tolerance are 26, the track-ball radius is 800 / 50 = 16 and the small dot
            // radius is 800 / 150 = 5. These fields are static, so every HipJointView shares the
            // last values written.
            ConfigHipJoint.TOUCH_TRACKBALL_RADIUS =
                (int)(canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            ConfigHipJoint.TOUCH_LINE_WIDTH =
                (int)(canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            ConfigHipJoint.TRACKBALL_RADIUS =
                (int)(canvasHeight / 50 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            smallCircleLength =
                (int)(canvasHeight / 150 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            // The intersection dots use the same radius as the dots at the track-ball centres.
            ConfigHipJoint.lineIntersectionAlphaRadius = smallCircleLength;
            ConfigHipJoint.lineIntersectionBetaRadius = smallCircleLength;
            rectHalfwidth =
                (int)(canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
        }

        /// <summary>
        /// Restores a saved measurement. Endpoints and track points come straight from the
        /// arguments in image coordinates, so no matrix is applied. Intersections, angles and the
        /// size-derived radii are then recomputed exactly as in StartHipJoint. The horizontal line
        /// receives only its endpoints, since only its slope is used.
        /// </summary>
        public void startImportHipJoint(int canvasWidth, int canvasHeight,
                                        float mLineBaseStartX, float mLineBaseStartY,
                                        float mLineBaseEndX, float mLineBaseEndY,
                                        float mLineBaseStartTrackX, float mLineBaseStartTrackY,
                                        float mLineBaseEndTrackX, float mLineBaseEndTrackY,
                                        float mLineBoneTopStartX, float mLineBoneTopStartY,
                                        float mLineBoneTopEndX, float mLineBoneTopEndY,
                                        float mLineBoneTopStartTrackX, float mLineBoneTopStartTrackY,
                                        float mLineBoneTopEndTrackX, float mLineBoneTopEndTrackY,
                                        float mLineCartilageStartX, float mLineCartilageStartY,
                                        float mLineCartilageEndX, float mLineCartilageEndY,
                                        float mLineCartilageStartTrackX, float mLineCartilageStartTrackY,
                                        float mLineCartilageEndTrackX, float mLineCartilageEndTrackY,
                                        float mHorizontalLineStartX, float mHorizontalLineStartY,
                                        float mHorizontalLineEndX, float mHorizontalLineEndY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            mLineBase.startPoint = new PointF(mLineBaseStartX, mLineBaseStartY);
            mLineBase.endPoint = new PointF(mLineBaseEndX, mLineBaseEndY);
            mLineBase.startTrackPoint = new PointF(mLineBaseStartTrackX, mLineBaseStartTrackY);
            mLineBase.endTrackPoint = new PointF (mLineBaseEndTrackX, mLineBaseEndTrackY);
            // OnDraw paints with the pens created in Init and does not read Line.Color.
            mLineBase.Color = Color.White;

            mLineBoneTop.startPoint = new PointF(mLineBoneTopStartX, mLineBoneTopStartY);
            mLineBoneTop.endPoint = new PointF(mLineBoneTopEndX, mLineBoneTopEndY);
            mLineBoneTop.startTrackPoint = new PointF(mLineBoneTopStartTrackX, mLineBoneTopStartTrackY);
            mLineBoneTop.endTrackPoint = new PointF (mLineBoneTopEndTrackX, mLineBoneTopEndTrackY);
            mLineBoneTop.Color = Color.Red;

            mLineCartilage.startPoint = new PointF(mLineCartilageStartX, mLineCartilageStartY);
            mLineCartilage.endPoint = new PointF(mLineCartilageEndX, mLineCartilageEndY);
            mLineCartilage.startTrackPoint = new PointF(mLineCartilageStartTrackX, mLineCartilageStartTrackY);
            mLineCartilage.endTrackPoint = new PointF (mLineCartilageEndTrackX, mLineCartilageEndTrackY);
            mLineCartilage.Color = ColorTranslator.FromHtml("#84fc5d");

            mHorizontalLine.startPoint = new PointF(mHorizontalLineStartX, mHorizontalLineStartY);
            mHorizontalLine.endPoint = new PointF(mHorizontalLineEndX, mHorizontalLineEndY);

            // Intersections and angles depend only on the restored endpoints, so they are
            // recomputed here rather than taken from the saved data.
            mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
            mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
            mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
            mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // Uses the same integer-division sizing as StartHipJoint, so the radii follow the
            // current canvas height rather than the height the measurement was saved at.
            ConfigHipJoint.TOUCH_TRACKBALL_RADIUS =
                (int)(canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            ConfigHipJoint.TOUCH_LINE_WIDTH =
                (int)(canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            ConfigHipJoint.TRACKBALL_RADIUS =
                (int)(canvasHeight / 50 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            smallCircleLength =
                (int)(canvasHeight / 150 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
            ConfigHipJoint.lineIntersectionAlphaRadius = smallCircleLength;
            ConfigHipJoint.lineIntersectionBetaRadius = smallCircleLength;
            rectHalfwidth = (int)(canvasHeight / 30 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
        }

        /// <summary>
        /// Radius in pixels of the filled dots at the track-ball centres and at the intersections.
        /// </summary>
        int smallCircleLength;

        /// <summary>
        /// Intersection points recomputed in OnDraw to position the arcs; like
        /// mLineIntersectionAlpha and mLineIntersectionBeta, they are in image coordinates.
        /// </summary>
        PointF mPointIntersectBonetop;//基准线与骨顶线的交点
        PointF mPointIntersectCartilage;

        /// <summary>
        /// Screen position of the last Down event, compared against track points mapped to the
        /// screen.
        /// </summary>
        PointF mTouchPoint = default;
        /// <summary>
        /// Records what a Down selected and therefore what later Move events change. MOVE_ values
        /// shift a whole line, and DRAG_ values shift one endpoint together with its track point.
        /// </summary>
        private enum TOUCHTYPE {
            NONE,

            MOVE_BASELINE,
            MOVE_BONETOPLINE,
            MOVE_CARTILAGELINE,

            DRAG_BASELINE_STARTPOINT,
            DRAG_BASELINE_ENDPOINT,
            DRAG_BONETOPLINE_STARTPOINT,
            DRAG_BONETOPLINE_ENDPOINT,
            DRAG_CARTILAGELINE_STARTPOINT,
            DRAG_CARTILAGELINE_ENDPOINT
        };
        /// <summary>
        /// Keeps its value from one Down until the next Down; Up does not clear it.
        /// </summary>
        private TOUCHTYPE mTouchType = TOUCHTYPE.NONE;

        /// <summary>
        /// Acute angles in degrees, from 0 to 90, shown in the result text and exported.
        /// </summary>
        private float mAlpha;
        private float mBeta;

        /// <summary>
        /// Screen position of the previous event, used to turn each Move into a delta.
        /// </summary>
        private float lastX;
        private float lastY;

        private float textAngleY = 0;//textY
        /// <summary>
        /// canDelete is set by OnLongPress, makes OnDraw show the icon and is cleared on the next
        /// Down. doDelete is set when that Down lands on the icon and is read through getDoDelete.
        /// </summary>
        private bool canDelete = false;//控制是否绘制删除按钮
        private bool doDelete = false;//控制是否删除测量框
        /// <summary>
        /// 0 places the icon at the baseline start track point and 1 at its end track point.
        /// </summary>
        private int deleteBallID;
        private PointF pointDelete = default;
        private DeleteIcons deleteBall;//删除按钮

        /// <summary>
        /// 0 labels the measurement as the left side; any other value labels it as the right side.
        /// </summary>
        private int direction = 0;

        /// <summary>
        /// Does nothing; Init and one of the start methods prepare the instance.
        /// </summary>
        public HipJointView() { }




        /// <summary>
        /// Returns true when a Down hits a handle or line, or when a Move changes the geometry. Up
        /// always returns false.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            bool hasTouched = false;

            // Control pixel coordinates; they are compared with track points mapped through the
            // same matrix.
            int x = e.X;
            int y = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    mTouchPoint.X = x;
                    mTouchPoint.Y = y;
                    lastX = x;
                    lastY = y;
                    // The touch is stored before the hit test because actionDown reads mTouchPoint
                    // rather than taking the position as an argument.
                    if (actionDown(matrixValues))
                    {
                        hasTouched = true;
                    }
                    break;

                case AppConstant.MotionEvent.Move:
                    float offsetX = (x - lastX) / mScaleX;
                    float offsetY = (y - lastY) / mScaleY;
                    if (actionMove(offsetX, offsetY))
                    {
                        hasTouched = true;
                    }
                    // Updated after the move so that each Move applies only the delta since the
                    // previous event.
                    lastX = x;
                    lastY = y;
                    break;

                case AppConstant.MotionEvent.Up:
                    if (actionUp())
                    {
                        hasTouched = true;
                    }
                    break;

            }

            return hasTouched;
        }

        /// <summary>
        /// Hit-tests the Down position in screen pixels. A pending delete icon is checked first,
        /// then the six track points in a fixed order, then the three lines. The first match wins,
        /// so a touch near both a track point and a line drags the point.
        /// </summary>
        private bool actionDown(float[] matrixValues)
        {
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            // Screen distances from the touch to the baseline's two track points, used only for
            // the delete-icon check below.
            double distanceOfTouchAndstartTrackPoint = Math.Abs(Math.Sqrt(Math.Pow(mTouchPoint.X - (mLineBase.startTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(mTouchPoint.Y - (mLineBase.startTrackPoint.Y * mScaleY + mTransY), 2)));
            double distanceOfTouchAndendTrackPoint = Math.Abs(Math.Sqrt(Math.Pow(mTouchPoint.X - (mLineBase.endTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(mTouchPoint.Y - (mLineBase.endTrackPoint.Y * mScaleY + mTransY), 2)));

            // The icon only responds while canDelete is set by OnLongPress. A touch on it swaps in
            // the pressed image and sets doDelete.
            if (canDelete)
            {
                if ((deleteBallID == 0) & (distanceOfTouchAndstartTrackPoint <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS))
                {
                    deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                    doDelete = true;
                }
                else if ((deleteBallID == 1) & (distanceOfTouchAndendTrackPoint <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS))
                {
                    deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                    doDelete = true;
                }
            }
            // Any Down dismisses the icon, whether or not the icon was hit.
            canDelete = false;

            // Baseline handles are tested before bone-top and cartilage handles, so overlapping
            // circles resolve in that order.
            if (isInCircle(mTouchPoint, mLineBase.startTrackPoint, ConfigHipJoint.TOUCH_TRACKBALL_RADIUS, matrixValues)) {
                mTouchType = TOUCHTYPE.DRAG_BASELINE_STARTPOINT;
            }
            else if (isInCircle(mTouchPoint, mLineBase.endTrackPoint, ConfigHipJoint.TOUCH_TRACKBALL_RADIUS, matrixValues)) {
                mTouchType = TOUCHTYPE.DRAG_BASELINE_ENDPOINT;
            }
            else if (isInCircle(mTouchPoint, mLineBoneTop.startTrackPoint, ConfigHipJoint.TOUCH_TRACKBALL_RADIUS, matrixValues)) {
                mTouchType = TOUCHTYPE.DRAG_BONETOPLINE_STARTPOINT;
            }
            else if (isInCircle(mTouchPoint, mLineBoneTop.endTrackPoint, ConfigHipJoint.TOUCH_TRACKBALL_RADIUS, matrixValues)) {
                mTouchType = TOUCHTYPE.DRAG_BONETOPLINE_ENDPOINT;
            }
            else if (isInCircle(mTouchPoint, mLineCartilage.startTrackPoint, ConfigHipJoint.TOUCH_TRACKBALL_RADIUS, matrixValues)) {
                mTouchType = TOUCHTYPE.DRAG_CARTILAGELINE_STARTPOINT;
            }
            else if (isInCircle(mTouchPoint, mLineCartilage.endTrackPoint, ConfigHipJoint.TOUCH_TRACKBALL_RADIUS, matrixValues)) {
                mTouchType = TOUCHTYPE.DRAG_CARTILAGELINE_ENDPOINT;
            }

            //不在端点区域 整线移动
            else if (isOnTheLine(mTouchPoint, mLineBase, ConfigHipJoint.TOUCH_LINE_WIDTH, matrixValues)) {
                // Moving the baseline also carries the other two lines with it (see actionMove),
                // so the whole figure moves as one.
                mTouchType = TOUCHTYPE.MOVE_BASELINE;
            }
            else if (isOnTheLine(mTouchPoint, mLineBoneTop, ConfigHipJoint.TOUCH_LINE_WIDTH, matrixValues)) {
                mTouchType = TOUCHTYPE.MOVE_BONETOPLINE;
            }
            else if (isOnTheLine(mTouchPoint, mLineCartilage, ConfigHipJoint.TOUCH_LINE_WIDTH, matrixValues)) {
                mTouchType = TOUCHTYPE.MOVE_CARTILAGELINE;
            }

            else
            {
                // A miss sets NONE, so the Moves that follow do nothing.
                mTouchType = TOUCHTYPE.NONE;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies an image-space delta according to mTouchType and refreshes the derived values
        /// that change. Returns false when nothing is selected.
        /// </summary>
        private bool actionMove(float offsetX, float offsetY)
        {
            // Translating all three lines keeps every slope, so mAlpha and mBeta stay valid and
            // only the intersection points need recomputing.
            if (mTouchType == TOUCHTYPE.MOVE_BASELINE)
            {
                moveLine(mLineBase, offsetX, offsetY);
                moveLine(mLineBoneTop, offsetX, offsetY);
                moveLine(mLineCartilage, offsetX, offsetY);
                mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
                mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
            }
            else if (mTouchType == TOUCHTYPE.MOVE_BONETOPLINE)
            {
                // A parallel shift of one line changes only where it crosses the baseline, not the
                // angle it makes with it.
                moveLine(mLineBoneTop, offsetX, offsetY);
                mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
            }
            else if (mTouchType == TOUCHTYPE.MOVE_CARTILAGELINE)
            {
                moveLine(mLineCartilage, offsetX, offsetY);
                mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
            }

            else if (mTouchType == TOUCHTYPE.DRAG_BASELINE_STARTPOINT) {

                // The endpoint and its track point move together, keeping the handle on the end of
                // the line. Moving one endpoint changes the baseline's slope, so both angles are
                // recomputed.
                mLineBase.startPoint = movePoint(mLineBase.startPoint, offsetX, offsetY);
                mLineBase.startTrackPoint = movePoint(mLineBase.startTrackPoint, offsetX, offsetY);
                mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
                mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
                mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
                mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);
            }
            else if (mTouchType == TOUCHTYPE.DRAG_BASELINE_ENDPOINT) {

                mLineBase.endPoint = movePoint(mLineBase.endPoint, offsetX, offsetY);
                mLineBase.endTrackPoint = movePoint(mLineBase.endTrackPoint, offsetX, offsetY);
                mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
                mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
                mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
                mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);
            }
            else if (mTouchType == TOUCHTYPE.DRAG_BONETOPLINE_STARTPOINT) {

                // Tilts the bone-top line, so its crossing with the baseline and α change.
                mLineBoneTop.startPoint = movePoint(mLineBoneTop.startPoint, offsetX, offsetY);
                mLineBoneTop.startTrackPoint = movePoint(mLineBoneTop.startTrackPoint, offsetX, offsetY);
                mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
                mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
                mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);
            }
            else if (mTouchType == TOUCHTYPE.DRAG_BONETOPLINE_ENDPOINT) {

                mLineBoneTop.endPoint = movePoint(mLineBoneTop.endPoint, offsetX, offsetY);
                mLineBoneTop.endTrackPoint = movePoint(mLineBoneTop.endTrackPoint, offsetX, offsetY);
                mLineIntersectionAlpha = lineSegmentIntersection(mLineIntersectionAlpha, mLineBase, mLineBoneTop);
                mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
                mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);
            }
            else if (mTouchType == TOUCHTYPE.DRAG_CARTILAGELINE_STARTPOINT)
            {
                // Same as the bone-top case, applied to the cartilage line, its crossing and β.
                mLineCartilage.startPoint = movePoint(mLineCartilage.startPoint, offsetX, offsetY);
                mLineCartilage.startTrackPoint = movePoint(mLineCartilage.startTrackPoint, offsetX, offsetY);
                mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
                mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);
                mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
            }
            else if (mTouchType == TOUCHTYPE.DRAG_CARTILAGELINE_ENDPOINT)
            {
                mLineCartilage.endPoint = movePoint(mLineCartilage.endPoint, offsetX, offsetY);
                mLineCartilage.endTrackPoint = movePoint(mLineCartilage.endTrackPoint, offsetX, offsetY);
                mLineIntersectionBeta = lineSegmentIntersection(mLineIntersectionBeta, mLineBase, mLineCartilage);
                mBeta = acuteAngleFor2lines(mLineBase, mLineCartilage);
                mAlpha = acuteAngleFor2lines(mLineBase, mLineBoneTop);
            }

            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Up releases nothing; the selection stays in mTouchType and the event is reported as
        /// unhandled.
        /// </summary>
        private bool actionUp()
        {
            return false;
        }

        /// <summary>
        /// Paints in screen pixels in this order: the bone-top and cartilage lines, the
        /// intersection dots, the six track balls, the α and β arcs with their labels, the
        /// baseline, the result text and, if set, the delete icon. The baseline is drawn late so it
        /// lies on top of the arcs and dots.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvas = e.Graphics;

            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            //===========首先绘制两条线===================
            float startPointX;

            // Each endpoint is mapped from image to screen as value × scale + translation; for
            // example, x 400 at scale 2 and translation 50 is drawn at 850.
            startPointX = mLineBoneTop.startPoint.X * mScaleX + mTransX;
            float startPointY = mLineBoneTop.startPoint.Y * mScaleY + mTransY;
            float endPointX = mLineBoneTop.endPoint.X * mScaleX + mTransX;
            float endPointY = mLineBoneTop.endPoint.Y * mScaleY + mTransY;



            // Reset clears the previous frame's segment before the new one is added; without it,
            // the path would accumulate every earlier position.
            mLineBoneTopPath.Reset();
            mLineBoneTopPath.StartFigure();
            mLineBoneTopPath.AddLine(startPointX, startPointY, endPointX, endPointY);
            canvas.DrawPath(mLineBoneTop_paint, mLineBoneTopPath);



            startPointX = mLineCartilage.startPoint.X * mScaleX + mTransX;
            startPointY = mLineCartilage.startPoint.Y * mScaleY + mTransY;
            endPointX = mLineCartilage.endPoint.X * mScaleX + mTransX;
            endPointY = mLineCartilage.endPoint.Y * mScaleY + mTransY;

            mLineCartilagePath.Reset();
            mLineCartilagePath.StartFigure();
            mLineCartilagePath.AddLine(startPointX, startPointY, endPointX, endPointY);
            canvas.DrawPath(mLineCartilage_paint, mLineCartilagePath);

            //===========绘制两条线的交点===========================
            if (isLineSegmentIntersect(mLineBase, mLineBoneTop))//mLineBase & mLineBoneTop
                DrawSolidCircle(canvas, (mLineIntersectionAlpha.X * mScaleX + mTransX), (mLineIntersectionAlpha.Y * mScaleY + mTransY), ConfigHipJoint.lineIntersectionAlphaRadius, mPaintLineIntersection);
            // A dot is drawn only where the crossing lies on both segments. Lines that cross
            // outside either segment, or that are parallel, show no dot.
            if (isLineSegmentIntersect(mLineBase, mLineCartilage))//mLineBase & mLineCartilage
                DrawSolidCircle(canvas, (mLineIntersectionBeta.X * mScaleX + mTransX), (mLineIntersectionBeta.Y * mScaleY + mTransY), ConfigHipJoint.lineIntersectionBetaRadius, mPaintLineIntersection);


            //===========绘制六个圆圈和中心点==========================
            DrawCircle(canvas, (mLineBase.startTrackPoint.X * mScaleX + mTransX), (mLineBase.startTrackPoint.Y * mScaleY + mTransY), ConfigHipJoint.TRACKBALL_RADIUS, mPaintLineIntersection);
            // The outline circles are the touch handles, and the small filled dots drawn after
            // them mark each exact track point.
            DrawCircle(canvas, (mLineBase.endTrackPoint.X * mScaleX + mTransX), (mLineBase.endTrackPoint.Y * mScaleY + mTransY), ConfigHipJoint.TRACKBALL_RADIUS, mPaintLineIntersection);
            DrawCircle(canvas, (mLineBoneTop.startTrackPoint.X * mScaleX + mTransX), (mLineBoneTop.startTrackPoint.Y * mScaleY + mTransY), ConfigHipJoint.TRACKBALL_RADIUS, mPaintLineIntersection);
            DrawCircle(canvas, (mLineBoneTop.endTrackPoint.X * mScaleX + mTransX), (mLineBoneTop.endTrackPoint.Y * mScaleY + mTransY), ConfigHipJoint.TRACKBALL_RADIUS, mPaintLineIntersection);
            DrawCircle(canvas, (mLineCartilage.startTrackPoint.X * mScaleX + mTransX), (mLineCartilage.startTrackPoint.Y * mScaleY + mTransY), ConfigHipJoint.TRACKBALL_RADIUS, mPaintLineIntersection);
            DrawCircle(canvas, (mLineCartilage.endTrackPoint.X * mScaleX + mTransX), (mLineCartilage.endTrackPoint.Y * mScaleY + mTransY), ConfigHipJoint.TRACKBALL_RADIUS, mPaintLineIntersection);
            DrawSolidCircle(canvas, (mLineBase.startTrackPoint.X * mScaleX + mTransX), (mLineBase.startTrackPoint.Y * mScaleY + mTransY), smallCircleLength, mPaintLineIntersection);
            DrawSolidCircle(canvas, (mLineBase.endTrackPoint.X * mScaleX + mTransX), (mLineBase.endTrackPoint.Y * mScaleY + mTransY), smallCircleLength, mPaintLineIntersection);
            DrawSolidCircle(canvas, (mLineBoneTop.startTrackPoint.X * mScaleX + mTransX), (mLineBoneTop.startTrackPoint.Y * mScaleY + mTransY), smallCircleLength, mPaintLineIntersection);
            DrawSolidCircle(canvas, (mLineBoneTop.endTrackPoint.X * mScaleX + mTransX), (mLineBoneTop.endTrackPoint.Y * mScaleY + mTransY), smallCircleLength, mPaintLineIntersection);
            DrawSolidCircle(canvas, (mLineCartilage.startTrackPoint.X * mScaleX + mTransX), (mLineCartilage.startTrackPoint.Y * mScaleY + mTransY), smallCircleLength, mPaintLineIntersection);
            DrawSolidCircle(canvas, (mLineCartilage.endTrackPoint.X * mScaleX + mTransX), (mLineCartilage.endTrackPoint.Y * mScaleY + mTransY), smallCircleLength, mPaintLineIntersection);


            //===========绘制角度===========================

            //绘制角度==alpha
            if (isLineSegmentIntersect(mLineBase, mLineBoneTop)) {

                // Recomputed from the current lines in image coordinates, then mapped to the
                // screen by the translation below.
                mPointIntersectBonetop = lineSegmentIntersection(mPointIntersectBonetop, mLineBase, mLineBoneTop);

                //graphics的矩阵保存，用作变换
                GraphicsState graphicsStateAlpha = canvas.Save();//move rotate

                //变换的结果是：坐标原点变换到了绘制的圆心(因为是在圆中间绘制的角度)；
                //以下角度的绘制是在顺时针方向的绘制
                canvas.TranslateTransform(
                    mPointIntersectBonetop.X * mScaleX + mTransX,
                    mPointIntersectBonetop.Y * mScaleY + mTransY);

                // Rotating by minus the baseline's signed tilt against the horizontal line makes
                // the transformed x-axis run along the baseline, so the arc angles below are
                // relative to the baseline. A flat baseline gives 0 and no rotation.
                float degreeABX = angleFor2linesWithSymbol(mLineBase, mHorizontalLine);
                canvas.RotateTransform(-degreeABX);

                // Signed angle from the baseline to the bone-top line, between -90 and 90; its
                // sign selects the branch below.
                float degree = angleFor2linesWithSymbol(mLineBase, mLineBoneTop);
                mPaintAngleTextBrush = new SolidBrush(Color.Red);
                mPaintAngle = new Pen(Color.Red);

                if (degree <= 0)//如果角度<=0，用负的sweepAngle就可以绘制出角度小于0度的弧
                {
                    // GDI+ measures arc angles clockwise from the x-axis. Starting at degree and
                    // sweeping -degree covers the wedge between the baseline direction at 0° and
                    // the line; the second call covers the opposite wedge near 180°. For degree
                    // -38.7, the arcs run from -38.7° to 0° and from 141.3° to 180°.
                    DrawArc(canvas, rectHalfwidth, degree, -degree, mPaintAngle);
                    DrawArc(canvas, rectHalfwidth, 180 + degree, -degree, mPaintAngle);

                    // Rotates to the wedge's bisector, steps 50 pixels out along it, then rotates
                    // by the opposite of all rotations so far: -degreeABX + degree/2 - degree/2 +
                    // degreeABX = 0. The α label is therefore upright at a point beside the wedge.
                    GraphicsState graphicsState = canvas.Save();
                    canvas.RotateTransform(degree / 2);
                    canvas.TranslateTransform(50, 0);//绘制阿尔法角的位置，这个和上部translate转换后的坐标原点平移到绘制的圆心。
                    canvas.RotateTransform(-degree / 2 + degreeABX);
                    DrawTextWithCenterPoint(canvas, 0, 0, "α", mPaintText, mPaintAngleTextBrush);
                    canvas.Restore(graphicsState);
                }
                else//如果角度>0，用正的sweepAngle和startAngle才能绘制出角度大于0度的弧
                {
                    // The same two wedges as the other branch, drawn in the other order.
                    DrawArc(canvas, rectHalfwidth, 180 + degree, -degree, mPaintAngle);
                    DrawArc(canvas, rectHalfwidth, degree, -degree, mPaintAngle);

                    GraphicsState graphicsState = canvas.Save();
                    canvas.RotateTransform(degree / 2);
                    // -50 puts the α label across the intersection from where the negative-angle
                    // branch puts it.
                    canvas.TranslateTransform(-50, 0);
                    canvas.RotateTransform(-degree / 2 + degreeABX);
                    DrawTextWithCenterPoint(canvas, 0, 0, "α", mPaintText, mPaintAngleTextBrush);
                    canvas.Restore(graphicsState);
                }

                // Restoring the outer state undoes the translation and rotation before β and the
                // baseline are drawn in plain screen coordinates.
                canvas.Restore(graphicsStateAlpha);
            }

            //绘制角度-beta
            if (isLineSegmentIntersect(mLineBase, mLineCartilage)) {

                mPointIntersectCartilage = lineSegmentIntersection(mPointIntersectCartilage, mLineBase, mLineCartilage);

                GraphicsState graphicsStateBeta = canvas.Save();
                canvas.TranslateTransform(
                        mPointIntersectCartilage.X * mScaleX + mTransX,
                        mPointIntersectCartilage.Y * mScaleY + mTransY);

                float degreeABX = angleFor2linesWithSymbol(mLineBase, mHorizontalLine);
                canvas.RotateTransform(-degreeABX);

                float degree = angleFor2linesWithSymbol(mLineBase, mLineCartilage);
                // The β arc and label use the cartilage green, replacing the red set for α.
                mPaintAngleTextBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
                mPaintAngle = new Pen(ColorTranslator.FromHtml("#84fc5d"));

                if (degree <= 0)
                {
                    DrawArc(canvas, rectHalfwidth, degree, -degree, mPaintAngle);
                    DrawArc(canvas, rectHalfwidth, 180 + degree, -degree, mPaintAngle);

                    GraphicsState graphicsState = canvas.Save();
                    // Turning by 180 + degree/2 puts the label in the wedge near 180°. The final
                    // rotation of 180 - degree/2 + degreeABX brings the total to 360°, so the text
                    // is again upright.
                    canvas.RotateTransform(180 + degree / 2);
                    canvas.TranslateTransform(50, 0);
                    canvas.RotateTransform(180 - degree / 2 + degreeABX);
                    DrawTextWithCenterPoint(canvas, 0, 0, "β", mPaintText, mPaintAngleTextBrush);
                    canvas.Restore(graphicsState);
                }
                else
                {
                    DrawArc(canvas, rectHalfwidth, degree, -degree, mPaintAngle);
                    DrawArc(canvas, rectHalfwidth, 180 + degree, -degree, mPaintAngle);

                    GraphicsState graphicsState = canvas.Save();
                    canvas.RotateTransform(degree / 2);
                    canvas.TranslateTransform(50, 0);
                    // Cancels the earlier rotations to a net 0°, so the β label reads upright.
                    canvas.RotateTransform(degreeABX - degree / 2);

                    DrawTextWithCenterPoint(canvas, 0, 0, "β", mPaintText, mPaintAngleTextBrush);
                    canvas.Restore(graphicsState);
                }

                canvas.Restore(graphicsStateBeta);
            }

            //绘制基准线
            startPointX = mLineBase.startPoint.X * mScaleX + mTransX;
            // Drawn after the arcs and dots so the white baseline stays visible over them.
            startPointY = mLineBase.startPoint.Y * mScaleY + mTransY;
            endPointX = mLineBase.endPoint.X * mScaleX + mTransX;
            endPointY = mLineBase.endPoint.Y * mScaleY + mTransY;

            mLineBasePath.Reset();
            mLineBasePath.StartFigure();
            mLineBasePath.AddLine(startPointX, startPointY, endPointX, endPointY);
            canvas.DrawPath(mLineBase_paint, mLineBasePath);

            //===========绘制文本===================
            string strAlpha = mAlpha.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
            // InvariantCulture keeps a point as the decimal separator whatever the system locale;
            // with one decimal place, 38.66 shows as 38.7.
            string strBeta = mBeta.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
            // The result line is drawn at a fixed x of 70 pixels and at y textDistanceY, with the
            // side label chosen by direction.
            if (direction == 0)
                canvas.DrawString(Properties.Resources.hip_joint_measure + ": " + Properties.Resources.hip_joint_left + ", α=" + strAlpha + "°, β=" + strBeta + "°", mPaintText, mPaintTextBrush, 70, textDistanceY);
            else
                canvas.DrawString(Properties.Resources.hip_joint_measure + ": " + Properties.Resources.hip_joint_right + ", α=" + strAlpha + "°, β=" + strBeta + "°", mPaintText, mPaintTextBrush, 70, textDistanceY);
            //========================================

            //添加删除框架功能
            if (canDelete == false)
                return;
            // The icon sits on the baseline track point chosen by deleteBallID. Its stored point
            // is in image coordinates and is mapped to the screen below.
            if (deleteBallID == 0)
            {
                deleteBall.SetX(mLineBase.startTrackPoint.X);
                deleteBall.SetY(mLineBase.startTrackPoint.Y);
            }
            else
            {
                deleteBall.SetX(mLineBase.endTrackPoint.X);
                deleteBall.SetY(mLineBase.endTrackPoint.Y);
            }
            pointDelete.X = deleteBall.GetX();
            pointDelete.Y = deleteBall.GetY();

            {
                float x = pointDelete.X * mScaleX + mTransX;
                float y = pointDelete.Y * mScaleY + mTransY;

                // Subtracting half the bitmap width on both axes moves the top-left corner up and
                // to the left of the mapped point; the image is then drawn at 45 × 45 pixels.
                x = x - deleteBall.GetWidthOfBall() / 2;
                y = y - deleteBall.GetWidthOfBall() / 2;

                e.Graphics.DrawImage(deleteBall.GetBitmap(), x, y, 45, 45);
            }

        }


        /// <summary>
        /// Draws text centred on (centerX, centerY) in the current transform, with y = centerY +
        /// h/2 - h = centerY - h/2. For example, text measuring 12 × 24 at (0, 0) is drawn from
        /// (-6, -12).
        /// </summary>
        private void DrawTextWithCenterPoint(Graphics graphics, int centerX, int centerY, String text, Font font, Brush brush)
        {
            SizeF detail = graphics.MeasureString(text, font);
            FontFamily fm = font.FontFamily;
            FontStyle fs = font.Style;
            float x1 = (centerY + detail.Height / 2);
            graphics.DrawString(text, font, brush, (centerX - detail.Width / 2), x1 - detail.Height);
        }

        /**-------初始化 基准线-------
         * 根据画布的宽度和高度初始化基准线的端点位置
         * 再计算出端点的TrackPoint 的坐标
         *
         * @param line
         * @param canvasWidth
         * @param canvasHeight
         * @param matrixValues
         */
        private static void initBaseline(Line line, int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            // The baseline spans from one fifth to four fifths of the canvas width at half its
            // height. Screen positions become image coordinates by (screen - translation) / scale;
            // for example, 200 px at scale 2 and translation 50 gives 75. Track points start on
            // the endpoints.
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            // PointF is a struct and a property returns a copy, so the copies are edited here and
            // fresh PointF values are assigned back. Setting X on line.startPoint directly would
            // not compile.
            PointF startPoint = line.startPoint;
            PointF endPoint = line.endPoint;
            startPoint.X = (canvasWidth / 5.0f - mTransX) / mScaleX;
            startPoint.Y = (canvasHeight / 2.0f - mTransY) / mScaleY;
            endPoint.X = (canvasWidth / 5.0f * 4 - mTransX) / mScaleX;
            endPoint.Y = (canvasHeight / 2.0f - mTransY) / mScaleY;

            line.startPoint = new PointF(startPoint.X, startPoint.Y);
            line.endPoint = new PointF(endPoint.X, endPoint.Y);
            line.startTrackPoint = new PointF(startPoint.X, startPoint.Y);
            line.endTrackPoint = new PointF(endPoint.X, endPoint.Y);

            line.Color = Color.White;
        }

        /**-------初始化 骨顶线-------
         * 根据画布的宽度和高度初始化骨顶线的端点位置
         * 再计算出端点的TrackPoint 的坐标
         *
         * @param line
         * @param canvasWidth
         * @param canvasHeight
         * @param matrixValues
         */
        private static void initBoneTopLine(Line line, int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            // The bone-top line rises from two fifths of the width at 0.7 of the height to four
            // fifths of the width at 0.3 of the height. Screen y grows downward, so the line
            // slopes up to the right on screen.
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            PointF startPoint = line.startPoint;
            PointF endPoint = line.endPoint;
            startPoint.X = (canvasWidth / 5.0f * 2 - mTransX) / mScaleX;
            startPoint.Y = ((canvasHeight / 2.0f + canvasHeight / 5.0f) - mTransY) / mScaleY;
            endPoint.X = (canvasWidth / 5.0f * 4 - mTransX) / mScaleX;
            endPoint.Y = ((canvasHeight / 2.0f - canvasHeight / 5.0f) - mTransY) / mScaleY;

            line.startPoint = new PointF(startPoint.X, startPoint.Y);
            line.endPoint = new PointF(endPoint.X, endPoint.Y);
            line.startTrackPoint = new PointF(startPoint.X, startPoint.Y);
            line.endTrackPoint = new PointF(endPoint.X, endPoint.Y);

            line.Color = Color.Red;
        }

        /**-------初始化 软骨线-------
         * 根据画布的宽度和高度初始化软骨线的端点位置
         * 再计算出端点的TrackPoint 的坐标
         *
         * @param line
         * @param canvasWidth
         * @param canvasHeight
         * @param matrixValues
         */
        private static void initCartilageLine(Line line, int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            // The cartilage line runs from four fifths of the width at 0.7 of the height back to
            // one fifth at 0.3, so it slopes the opposite way to the bone-top line. On a 1000 ×
            // 800 canvas at identity, the cartilage and bone-top lines cross the baseline at x 500
            // and 600.
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            PointF startPoint = line.startPoint;
            PointF endPoint = line.endPoint;
            startPoint.X = (canvasWidth - canvasWidth / 5.0f - mTransX) / mScaleX;
            startPoint.Y = ((canvasHeight / 2.0f + canvasHeight / 5.0f) - mTransY) / mScaleY;
            endPoint.X = (canvasWidth / 5.0f - mTransX) / mScaleX;
            endPoint.Y = ((canvasHeight / 2.0f - canvasHeight / 5.0f) - mTransY) / mScaleY;

            line.startPoint = new PointF(startPoint.X, startPoint.Y);
            line.endPoint = new PointF(endPoint.X, endPoint.Y);
            line.startTrackPoint = new PointF(startPoint.X, startPoint.Y);
            line.endTrackPoint = new PointF(endPoint.X, endPoint.Y);

            line.Color = Color.Green;
        }



        /**-------初始化 水平线-------
         * 根据画布的宽度和高度初始化水平线的端点位置
         *
         * @param line
         * @param canvasWidth
         * @param canvasHeight
         * @param matrixValues
         */
        private static void initHorizontalLine(Line line, int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            // Spans the full canvas width at half height and serves as the zero-tilt reference for
            // angleFor2linesWithSymbol in OnDraw. OnDraw does not draw it, and no touch type drags
            // it, so it receives no track points.
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            PointF startPoint = line.startPoint;
            PointF endPoint = line.endPoint;
            startPoint.X = (0 - mTransX) / mScaleX;
            startPoint.Y = (canvasHeight / 2.0f - mTransY) / mScaleY;
            endPoint.X = (canvasWidth - mTransX) / mScaleX;
            endPoint.Y = (canvasHeight / 2.0f - mTransY) / mScaleY;

            line.startPoint = new PointF(startPoint.X, startPoint.Y);
            line.endPoint = new PointF(endPoint.X, endPoint.Y);
        }

        private static void initPaint(Pen paintLine, Pen paintLineIntersection, Pen paintAngle, Pen paintText)
        {
            paintLine = new Pen(Color.White, 2);
            paintLineIntersection = new Pen(Color.White, 2);
            paintAngle = new Pen(Color.Yellow, 2);
            paintText = new Pen(Color.White, 2);
        }

        /**点到直线的距离（屏幕坐标）
        * @param point
        * @param line
        * @param matrixValues
        * @return
        */
        public static float dotTolineDistance(PointF point, Line line, float[] matrixValues) {
            // Distance in screen pixels from a point already in screen pixels to the infinite line
            // through the segment's mapped endpoints. It writes the line as y = kx + c and uses d
            // = |kx - y + c| / √(k² + 1).
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            PointF start = line.startPoint;
            PointF end = line.endPoint;
            //距离计算公式：d=|Ax+By+C|/√A^2+B^2
            float k = (start.Y * mScaleY + mTransY - (end.Y * mScaleY + mTransY)) / (start.X * mScaleX + mTransX - (end.X * mScaleX + mTransX));
            // For example, a flat baseline at screen y 400 and a touch at (300, 420) give k 0, c
            // 400 and distance |0 - 420 + 400| / 1 = 20.
            float constent = start.Y * mScaleY+ mTransY - k * (start.X * mScaleX + mTransX);
            float A = k;
            float B = -1;
            float C = constent;
            double distenceBA = Math.Abs(A * point.X + B * point.Y + C) / Math.Sqrt(A * A + B * B);

            return (float)distenceBA;
        }

        /*
        * 判断点是否在线上，整条线的计算
        */
        public static bool isOnTheLine(PointF point, Line line, float tolerance, float[] matrixValues) {
            // The distance test alone accepts any point near the infinite line. The box around the
            // mapped segment, widened by the tolerance on each side, limits hits to the segment
            // plus a margin past its ends. A baseline from 200 to 800 with tolerance 26 accepts x
            // from 174 to 826.
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            float distence = dotTolineDistance(point, line, matrixValues);
            if (distence <= tolerance) {
                float maxX = Math.Max(line.startPoint.X * mScaleX + mTransX, line.endPoint.X * mScaleX + mTransX);
                float maxY = Math.Max(line.startPoint.Y * mScaleY + mTransY, line.endPoint.Y * mScaleY + mTransY);
                float minX = Math.Min(line.startPoint.X * mScaleX + mTransX, line.endPoint.X * mScaleX + mTransX);
                float minY = Math.Min(line.startPoint.Y * mScaleY + mTransY, line.endPoint.Y * mScaleY + mTransY);
                return point.X >= minX - tolerance && point.X <= maxX + tolerance &&
                       point.Y >= minY - tolerance && point.Y <= maxY + tolerance;
            }
            return false;
        }

        /*
        * 点与点之间的距离
        */
        public static float pointToPointDistance(PointF point1, PointF point2, float[] matrixValues) {
            // point1 is taken as screen pixels, and only point2 is mapped from image coordinates,
            // so callers pass the raw touch and a stored track point.
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            float x1 = point1.X;
            float x2 = point2.X * mScaleX + mTransX;
            float y1 = point1.Y;
            float y2 = point2.Y * mScaleY + mTransY;
            return (float)Math.Sqrt(Math.Abs((x1 - x2) * (x1 - x2)) + Math.Abs((y1 - y2) * (y1 - y2)));
        }

        /*
        * 点是否在圆内
        */
        public static bool isInCircle(PointF touchPoint, PointF center, float radius, float[] matrixValues)
        {
            // The test is inclusive: a touch exactly on the radius counts as inside.
            float distence = pointToPointDistance(touchPoint, center, matrixValues);
            if (distence <= radius)
            {
                return true;
            }
            return false;
        }

        /*
        * 计算两条线夹角的锐角
        */
        public static float acuteAngleFor2lines(Line line1, Line line2) {
           // Uses tan θ = |(k2 - k1) / (1 + k1·k2)| on image-space slopes, so the result lies
           // between 0 and 90 degrees whichever way each line was drawn. For perpendicular lines
           // the denominator is zero; float division then gives infinity, and atan returns 90.
           float k1 = (line1.startPoint.Y - line1.endPoint.Y) / (line1.startPoint.X - line1.endPoint.X);
            float k2 = (line2.startPoint.Y - line2.endPoint.Y) / (line2.startPoint.X - line2.endPoint.X);
            float tan = Math.Abs((k2 - k1) / (1 + k1 * k2));
            return (float)(Math.Atan(tan) * 180 / Math.PI);
        }

        /*
        * 计算两条线相交的夹角的 角度，有正负之分
        */
        public static float angleFor2linesWithSymbol(Line line1, Line line2) {
            // The same formula without the absolute value. The sign gives the turn direction from
            // line1 to line2, and the result lies between -90 and 90; OnDraw relies on the sign to
            // choose how the arcs sweep.
            float k1 = (line1.startPoint.Y - line1.endPoint.Y) / (line1.startPoint.X - line1.endPoint.X);
            float k2 = (line2.startPoint.Y - line2.endPoint.Y) / (line2.startPoint.X - line2.endPoint.X);
            float tan = (k2 - k1) / (1 + k1 * k2);
            return (float)(Math.Atan(tan) * 180 / Math.PI);
        }

        /*
        * 移动两个端点，以达到移动整条线
        */
        public static void moveLine(Line line, float offsetX, float offsetY) {
            // All four points shift by the same delta, so the handles stay on the ends and the
            // slope does not change.
            line.startPoint = new PointF(line.startPoint.X + offsetX, line.startPoint.Y + offsetY);
            line.endPoint = new PointF(line.endPoint.X + offsetX, line.endPoint.Y + offsetY);
            line.startTrackPoint = new PointF(line.startTrackPoint.X + offsetX, line.startTrackPoint.Y + offsetY);
            line.endTrackPoint = new PointF(line.endTrackPoint.X + offsetX, line.endTrackPoint.Y + offsetY);
        }

        /*
        * 移动屏幕上的点
        */
        public static PointF movePoint(PointF point, float offsetX, float offsetY) {
            // Returns a new value because PointF properties hand out copies.
            return new PointF(point.X + offsetX, point.Y + offsetY);
        }

        /*
        * 求两条直线的交点坐标
        */
        public static PointF lineSegmentIntersection(PointF point, Line line1, Line line2) {
            // Writes each line in slope-intercept form from its image-space endpoints. Solving
            // k1·x + c1 = k2·x + c2 gives x = (c1 - c2) / (k2 - k1), which is what the x
            // calculation computes. The incoming point is not read.
            float k1 = 1.0f * (line1.endPoint.Y - line1.startPoint.Y) / (line1.endPoint.X - line1.startPoint.X); //求出斜率1
            float k2 = 1.0f * (line2.endPoint.Y - line2.startPoint.Y) / (line2.endPoint.X - line2.startPoint.X); //求出斜率2
            float c1 = line1.startPoint.Y - k1 * line1.startPoint.X; //求出常数1
            float c2 = line2.startPoint.Y - k2 * line2.startPoint.X; //求出常数2

            //y1 = k1x1 + c1 ;y2 = k2x2 + c2 ;(x1, y1)和(x2, y2)为需要求出的坐标
            //y1 = y2; x1 = x2; 联立得 (k1 - k2)x2 + (c1 - c2) = 0;
            /**得出
                    x1 = x2 = (c2 - c1) / (k1 - k2);
                    y1 = k1 * x1 + c1;
            */

            float xPoint = -1.0f * (c2 - c1) / (k2 - k1); //求出的x坐标
            // Worked case from the default layout: k1 0 and c1 400 for the baseline, and k2 -0.8
            // and c2 880 for the bone-top line, give x = -(480) / (-0.8) = 600 and y = 400. Equal
            // slopes make the denominator zero, and float division then yields an infinite or NaN
            // coordinate rather than an exception.
            float yPoint = k1 * xPoint + c1;              //求出的y坐标
            point = new PointF(xPoint, yPoint);
            return point;
        }

        /*
        * 判断两条线段是否相交
        */
        public static bool isLineSegmentIntersect(Line line1, Line line2) {
            // The computed point lies on both infinite lines, so if it falls inside the bounding
            // box of each segment, it lies on both segments.
            PointF point = default;
            point = lineSegmentIntersection(point, line1, line2);
            // Infinite or NaN coordinates from parallel lines fail these comparisons, so parallel
            // lines count as not intersecting.
            if (isPointInRectOfLine(point, line1) && isPointInRectOfLine(point, line2)) {
                return true;
            }
            else
                return false;
        }

        /*
        * 水平线上斜率为0，垂线上斜率不存在(正无穷)
        */
        public static float lineSlop(Line line) {
            // A flat line returns 0 directly; otherwise the result is dy/dx, which float division
            // makes infinite for a vertical line.
            if (line.startPoint.Y == line.endPoint.Y) {
                return 0;
            }

            return (line.endPoint.Y - line.startPoint.Y) / (line.endPoint.X - line.startPoint.X);
        }

        /*
        * 判断两条线的交点坐标是否在矩形框内
        */
        public static bool isPointInRectOfLine(PointF point, Line line) {
            // The bounds are inclusive, so an intersection exactly at an endpoint still counts.
            float xLine1 = line.startPoint.X;
            float yLine1 = line.startPoint.Y;
            float xLine2 = line.endPoint.X;
            float yLine2 = line.endPoint.Y;

            float maxX2 = Math.Max(xLine1, xLine2);
            float minX1 = Math.Min(xLine1, xLine2);
            float maxY1 = Math.Max(yLine1, yLine2);
            float minY2 = Math.Min(yLine1, yLine2);

            if (point.X >= minX1 && point.X <= maxX2 && point.Y >= minY2 && point.Y <= maxY1) {
                return true;
            }
            return false;
        }

        public void setTextY(float textAngleY) {
            this.textAngleY = textAngleY;
        }

        /// <summary>
        /// Converts device-independent units to pixels using the screen DPI over 96, rounding half
        /// up; 10 units at 120 DPI give (int)(10 × 1.25 + 0.5) = 13.
        /// </summary>
        private int DipToPx(float dpValue) {
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        private float GetScreenDensity()
        {
            // A Graphics for the zero window handle reports the screen's DPI; 96 DPI counts as
            // scale 1.
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96; // 屏幕显示比例
            }
        }

        /// <summary>
        /// direction drives the side label in OnDraw, getDirectionText and the exported side value.
        /// </summary>
        public void setDirection(int direction) {
            this.direction = direction;
        }

        /// <summary>
        /// doDelete changes only here and in actionDown; no code in this class resets it after a
        /// confirmed tap.
        /// </summary>
        public void setDoDelete(bool doDelete) {
            this.doDelete = doDelete;
        }

        public bool getDoDelete() {
            return doDelete;
        }

        /// <summary>
        /// Sets up the delete icon when a long press lands within the touch radius of any of the
        /// six track points, and always returns true. Each hit loads a new icon, which OnDraw
        /// positions by deleteBallID.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float x = e.X;
            float y = e.Y;
            float mTransX = matrixValues[Matrix.MTRANS_X];
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];
            double distanceOfLongPressAndstartTrackPoint = Math.Abs(Math.Sqrt(Math.Pow(x - (mLineBase.startTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(y - (mLineBase.startTrackPoint.Y * mScaleY + mTransY), 2)));
            double distanceOfLongPressAndendTrackPoint = Math.Abs(Math.Sqrt(Math.Pow(x - (mLineBase.endTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(y - (mLineBase.endTrackPoint.Y * mScaleY + mTransY), 2)));
            double BoneTopStart = Math.Abs(Math.Sqrt(Math.Pow(x - (mLineBoneTop.startTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(y - (mLineBoneTop.startTrackPoint.Y * mScaleY + mTransY), 2)));
            double BoneTopEnd = Math.Abs(Math.Sqrt(Math.Pow(x - (mLineBoneTop.endTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(y - (mLineBoneTop.endTrackPoint.Y * mScaleY + mTransY), 2)));
            double CartilageStart = Math.Abs(Math.Sqrt(Math.Pow(x - (mLineCartilage.startTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(y - (mLineCartilage.startTrackPoint.Y * mScaleY + mTransY), 2)));
            double CartilageEnd = Math.Abs(Math.Sqrt(Math.Pow(x - (mLineCartilage.endTrackPoint.X * mScaleX + mTransX), 2) + Math.Pow(y - (mLineCartilage.endTrackPoint.Y * mScaleY + mTransY), 2)));

            if (distanceOfLongPressAndstartTrackPoint <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS ||
                distanceOfLongPressAndendTrackPoint <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS ||
                BoneTopStart <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS ||
                BoneTopEnd <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS ||
                CartilageStart <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS ||
                CartilageEnd <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS)
            {
                // The icon is created at the origin; OnDraw moves it onto a baseline track point
                // before drawing.
                pointDelete = default;
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
                // ID 1 is chosen when the press is on the baseline start track point, and OnDraw
                // then draws the icon at the baseline end track point. Any other hit gives 0,
                // which draws the icon at the start track point.
                deleteBallID = 0;
                if (distanceOfLongPressAndstartTrackPoint <= ConfigHipJoint.TOUCH_TRACKBALL_RADIUS)
                {
                    deleteBallID = 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills a circle of the given radius centred on the point; only the pen's colour is used.
        /// </summary>
        void DrawSolidCircle(Graphics g, float centerX, float centerY, float radius, Pen pen)
        {
            SolidBrush brush = new SolidBrush(pen.Color);
            g.FillEllipse(brush, centerX - radius, centerY - radius, radius * 2, radius * 2);
        }

        /// <summary>
        /// Converts the centre and radius to the bounding square that GDI+ expects.
        /// </summary>
        void DrawCircle(Graphics g, float centerX, float centerY, float radius, Pen pen)
        {
            float diameter = radius * 2;
            float x = centerX - radius;
            float y = centerY - radius;
            g.DrawEllipse(pen, x, y, diameter, diameter);
        }

        /// <summary>
        /// The square is centred on the current origin, so callers first translate the Graphics to
        /// the intersection. Angles are in degrees, clockwise from the x-axis.
        /// </summary>
        void DrawArc(Graphics canvas, float rectHalfwidth, float startAngle, float sweepAngle, Pen pen)
        {
            double diameter = rectHalfwidth * 2;

            canvas.DrawArc(
                pen,
                -rectHalfwidth, //left
                -rectHalfwidth, //top
                (float)diameter,              //width
                (float)diameter,              //height
                startAngle,   //startAngle
                sweepAngle);  //sweepAngle
        }

        /// <summary>
        /// Returns fixed, untranslated text for export, unlike the resource-based label drawn in
        /// OnDraw.
        /// </summary>
        public string getDirectionText()
        {
            if (direction == 0) return "LEFT";
            return "RIGHT";
        }

        /// <summary>
        /// The delete icon's image and its position in image coordinates.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public PointF point;

            /// <summary>
            /// Loads the bitmap from the embedded manifest resource named by resourceName and keeps
            /// the given position.
            /// </summary>
            public DeleteIcons(string resourceName, PointF point)
            {
                Assembly a = Assembly.GetExecutingAssembly();
                using (var s = a.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(s);
                }
                this.point = point;
            }
            public int GetWidthOfBall()
            {
                return this.bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Replaces the image; actionDown uses it to show the pressed icon once a tap confirms
            /// deletion.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly a = Assembly.GetExecutingAssembly();
                using (var s = a.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(s);
                }
            }

            public float GetX()
            {
                return point.X;
            }
            public void SetX(float x)
            {
                // PointF is a value type, so a new point is built to change one coordinate.
                point = new PointF(x, point.Y);
            }

            public float GetY()
            {
                return point.Y;
            }
            public void SetY(float y)
            {
                point = new PointF(point.X, y);
            }

        }

        /// <summary>
        /// A segment with endpoints plus separate track points for its drag handles. The init
        /// methods start the track points on the endpoints, and every move or drag shifts each
        /// track point by the same delta as its endpoint.
        /// </summary>
        public class Line
        {
            public Line()
            {
                this.startPoint = new PointF();
                this.endPoint = new PointF();
                this.startTrackPoint = new PointF();
                this.endTrackPoint = new PointF();
                Color = Color.White;
            }

            //<---线段的起点和终点-->
            public PointF startPoint { get; set; }
            public PointF endPoint { get; set; }
            //<--可拉伸轨迹球的起点和终点-->
            public PointF startTrackPoint { get; set; }
            public PointF endTrackPoint { get; set; }
            //<========用于绘制线段============>
            public Color Color { get; set; }
            //<--划线画笔的宽度-->
            public float StrokeWidth { get; private set; }
            public void SetStrokeWidth(float width)
            {
                StrokeWidth = width;
            }
        }

        /// <summary>
        /// These fields are static, so every instance shares them, and each StartHipJoint or
        /// startImportHipJoint call rewrites them. The values here apply only until then.
        /// </summary>
        public static class ConfigHipJoint
        {
            public static float lineIntersectionAlphaRadius = (float)5.0;
            public static float lineIntersectionBetaRadius = (float)5.0;
            /// <summary>
            /// The TOUCH_ values are hit-test tolerances in screen pixels. TRACKBALL_RADIUS is the
            /// radius of the drawn handle outline; it is smaller, so a touch slightly outside the
            /// visible circle still grabs the handle.
            /// </summary>
            public static int TOUCH_TRACKBALL_RADIUS = 50;
            public static int TOUCH_LINE_WIDTH = 50;
            public static int TRACKBALL_RADIUS = 20;
        }

        /// <summary>
        /// Always returns measureValueCnt, the number of values this measurement contributes.
        /// </summary>
        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Serialises the four lines in image coordinates with their track points, plus α, β and
        /// the side, through the JsonData helpers. The coordinates come out in the order
        /// startImportHipJoint takes them back.
        /// </summary>
        public override JObject toExportJson()
        {
            //========HipJoint=============
            List<JObject> jointAngleList = new List<JObject>();
            jointAngleList.Add(JsonData.getLine("LineBase", mLineBase.startPoint.X, mLineBase.startPoint.Y, mLineBase.endPoint.X, mLineBase.endPoint.Y,
                                                    mLineBase.startTrackPoint.X, mLineBase.startTrackPoint.Y, mLineBase.endTrackPoint.X, mLineBase.endTrackPoint.Y, Color.White));
            jointAngleList.Add(JsonData.getLine("LineBase", mLineBoneTop.startPoint.X, mLineBoneTop.startPoint.Y, mLineBoneTop.endPoint.X, mLineBoneTop.endPoint.Y,
                                                    mLineBoneTop.startTrackPoint.X, mLineBoneTop.startTrackPoint.Y, mLineBoneTop.endTrackPoint.X, mLineBoneTop.endTrackPoint.Y, Color.White));
            jointAngleList.Add(JsonData.getLine("LineBase", mLineCartilage.startPoint.X, mLineCartilage.startPoint.Y, mLineCartilage.endPoint.X, mLineCartilage.endPoint.Y,
                                                    mLineCartilage.startTrackPoint.X, mLineCartilage.startTrackPoint.Y, mLineCartilage.endTrackPoint.X, mLineCartilage.endTrackPoint.Y, Color.White));
            // The horizontal line's track points are never assigned in this class, so they carry
            // the (0, 0) set by the Line constructor.
            jointAngleList.Add(JsonData.getLine("LineBase", mHorizontalLine.startPoint.X, mHorizontalLine.startPoint.Y, mHorizontalLine.endPoint.X, mHorizontalLine.endPoint.Y,
                                                    mHorizontalLine.startTrackPoint.X, mHorizontalLine.startTrackPoint.Y, mHorizontalLine.endTrackPoint.X, mHorizontalLine.endTrackPoint.Y, Color.White));

            // α and β are the stored acute angles, so the exported values match the result text
            // drawn in OnDraw.
            return JsonData.getHipJoint("HipJoint", jointAngleList, mAlpha, mBeta, getDirectionText(), direction, ColorTranslator.FromHtml("#84fc5d"));
        }

    }
}
