/*
 * Lets the user trace a polygon over a zoomable image and measure its area. The user drags a
 * cursor rather than jumping to the pointer, and vertices are stored in map (image) coordinates.
 * Screen position is map × scale + translation, using the values read from matrixValues on each
 * call. Call Init first to create the pens and icons, then StartPolygon (or StartImportPolygon) to
 * create and reset the point list. After that, route gestures to OnTouchEvent,
 * OnSingleTapConfirmed and OnLongPress, and paint with OnDraw. OnDraw computes the area with the
 * shoelace formula on screen coordinates, and the export methods serialise the shared
 * polygonPoints, startPoint and measureMousePoint state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;
using System.Drawing;
using System.Reflection;
using System.IO;
using Ultrasound.Properties;
using Newtonsoft.Json.Linq;
using Ultrasound.Model;
using MathNet.Numerics;
using System.Text;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Acts as a measurement-manager item: it overrides getMeasureValueCnt and toExportJson, and
    /// the type set in Init selects the drawing style, the label and the export format.
    /// </summary>
    public class PolygonView: MeasurementManagerView
    {
        //模式
        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2,
            ACTION_UP = 3,
            ACTION_DOWN = 4
        }
        // 点的状态
        private TouchMode touchMode;
        // 初始化面积的字体
        private Font areaText;
        // 初始化面积的字体画笔
        private SolidBrush areaTextBrush;
        // 圈画轨迹的颜色
        private Pen paint;
        // 提示文字
        private Font tipText;
        // 提示文字画笔
        private SolidBrush tipTextBrush;
        // 绘画画笔
        private Pen measurePaint;
        // 显示区域内面积75·的高度
        private float textAreaY;
        // 删除icon的Y轴
        private float deleteX;
        /// <summary>
        /// Screen coordinates of the top-left corner of the polygon's bounding box, recomputed by
        /// every GetArea call. OnLongPress turns them into deletePoint in map coordinates.
        /// </summary>
        private float deleteY;
        // 是否能删除
        private bool canDelete;
        // 是否正在删除
        private bool doDelete;
        // 是否正在绘制
        private bool onDrawing;
        // 需要显示的面积值
        private string areaTextNum;
        /// <summary>
        /// area is in screen pixels squared at the current zoom. reportarea is area × cmPerPx², so
        /// it is in cm².
        /// </summary>
        private float area;
        private float reportarea;
        /// <summary>
        /// Canvas size in screen pixels. OnTouchEvent uses it to keep the cursor inside the visible
        /// image.
        /// </summary>
        private int canvasWidth;
        private int canvasHeight;

        // 起点
        private Nullable<PointF> startPoint;
        // 鼠标位置
        private PointF measureMousePoint;
        // 删除位置
        private PointF deletePoint;
        // 鼠标Icon
        private Bitmap mouseIcon;
        // 鼠标Press Icon
        private Bitmap mousePressIcon;
        // 是否按下鼠标
        private bool isPressMouse;
        // 起点Icon
        private Bitmap greenPointIcon;
        // 路径点Icon
        private Bitmap bluePointIcon;
        // 固定路径点Icon
        private Bitmap yellowPointIcon;
        // Icon
        private Bitmap whitePointIcon;
        // 删除Icon
        private Bitmap deletePointIcon;
        // 结束位置
        private PointF endPoint;
        // 是否绘制结束
        private bool isfinish;
        // 手势起点
        private PointF touchDownPoint;
        /// <summary>
        /// Screen position of the cursor icon's top-left corner. The hint text is drawn just to the
        /// right of it.
        /// </summary>
        private PointF tipPoint;
        // 路径点
        private List<PointF> polygonPoints;

        // 类型
        private int type;
        // 颜色
        private Color color;
        /// <summary>
        /// Icon size in map units. DrawIcon multiplies it by the current scale, so icons grow and
        /// shrink with zoom.
        /// </summary>
        private float iconSize;
        private bool hideValue = false; // 隐藏面积数值
        /** 是否处于Stack模式 */
        private bool isStacked = false;
        /** 相应比例 */
        private float acScale = 0.2f;

        /// <summary>
        /// Raised from OnDraw for types 28 and 30 with the cm² area formatted to three decimals. It
        /// fires on every repaint while the area is shown.
        /// </summary>
        public delegate void PolygonViewAreaCallbackHandler(int type, string area);
        public event PolygonViewAreaCallbackHandler eventPolygonViewAreaCallbackHandler;

        /** 测量值数量 */
        private int measureValueCnt = 1;
        /// <summary>
        /// Per-paint buffers for types 48 and 49: polygonPointAvg holds the vertices in screen
        /// coordinates, and polygonPointCurFit holds the fitted points. Both are refilled on every
        /// OnDraw.
        /// </summary>
        private List<PointF> polygonPointAvg = new List<PointF>();
        private List<PointF> polygonPointCurFit = new List<PointF>();
        // 创建对象
        public void Init(int type, bool isStacked)
        {
            // 设置是否为stack模式
            this.type = type;
            this.isStacked = isStacked;
            // 设置钢笔参数
            System.Drawing.Drawing2D.DashStyle dashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            // Both pens share this dash pattern: 10 pixels drawn, then 10 pixels skipped.
            float[] dashPattern = { 10, 10 };
            // 删除icon
            this.deleteX = 0f;
            this.deleteY = 0f;
            this.deletePoint = new PointF(deleteX, deleteY);
            // 设置面积
            this.area = 0f;
            this.reportarea = 0f;

            // 设置钢笔
            paint = new Pen(Color.Yellow, 2);
            paint.DashStyle = dashStyle;
            paint.DashPattern = dashPattern;
            paint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paint.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            // 设置提示文字画笔
            this.tipText = new Font("Arial", 24 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING), FontStyle.Regular, GraphicsUnit.Pixel);
            // 设置提示文字
            this.tipTextBrush = new SolidBrush(Color.LimeGreen);
            this.isfinish = false;
            // 设置显示面积的字体
            this.areaText = new Font("Arial", 30 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING), FontStyle.Regular, GraphicsUnit.Pixel);
            // 设置显示面积的画笔
            this.areaTextBrush = new SolidBrush(Color.White);

            // 设置面积画笔
            this.measurePaint = new Pen(Color.Yellow, 2);
            this.measurePaint.DashStyle = dashStyle;
            this.measurePaint.DashPattern = dashPattern;
            this.measurePaint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            this.measurePaint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            this.measurePaint.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            // Must be set before SetIcon. SetIcon loads only icons that are still null, so calling
            // Init again does not reload resources. Init does not create polygonPoints; that is
            // left to StartPolygon or StartImportPolygon.
            iconSize = 25;
            SetIcon();
        }

        public void SetAreaTextNum(string text)
        {
            this.areaTextNum = text;
        }

        /// <summary>
        /// The stored Y is scaled by the screen resolution factor. OnDraw uses it as the area
        /// label's Y position when not in stacked mode.
        /// </summary>
        public void SetTextY(float textAreaY)
        {
            this.textAreaY = textAreaY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Starts a new trace: clears the points and the start point, then puts the cursor at the
        /// canvas centre converted to map coordinates. For example, a width of 800 with tranX 100
        /// and scaleX 2 gives a centre X of 400 and a map X of (400-100)/2 = 150.
        /// </summary>
        public void StartPolygon(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            // 中心点确定
            int mx = canvasWidth / 2;
            int my = canvasHeight / 2;
            // 初始化
            if (polygonPoints == null)
            {
                this.polygonPoints = new List<PointF>();
            }
            this.polygonPoints.Clear();
            this.startPoint = null;
            this.measureMousePoint = new PointF((mx - tranX) / scaleX, (my - tranY) / scaleY);
            this.touchDownPoint = new PointF(mx, my);
            this.tipPoint = new PointF(mx, my);

            //所有坐标需要转换到绝对坐标系
            float mx2 = measureMousePoint.X * scaleX + tranX;
            float my2 = measureMousePoint.Y * scaleY + tranY;
            tipPoint.X = mx2 - (iconSize * scaleX / 2);
            tipPoint.Y = my2 - (iconSize * scaleY / 2);
        }
        /// <summary>
        /// Restores a saved, already finished polygon in map coordinates. pointYs must have at
        /// least as many entries as pointXs. Because isfinish is set, later Move events leave the
        /// shape alone.
        /// </summary>
        public void StartImportPolygon(int canvasWidth, int canvasHeight,List<float>pointXs, List<float> pointYs,float startPointX, float startPointY,
            float measureMousePointX, float measureMousePointY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            // 中心点确定
            int mx = canvasWidth / 2;
            int my = canvasHeight / 2;
            // 初始化
            if (polygonPoints == null)
            {
                this.polygonPoints = new List<PointF>();
            }
            this.polygonPoints.Clear();
            for (int i = 0; i < pointXs.Count; i++) {
                PointF point = new PointF(pointXs[i], pointYs[i]);
                polygonPoints.Add(point);
            }
            isfinish = true;
            this.startPoint = new PointF(startPointX, startPointY);
            this.measureMousePoint = new PointF(measureMousePointX, measureMousePointY);
            this.touchDownPoint = new PointF(mx, my);
            this.tipPoint = new PointF(mx, my);
            iconSize = 25;
        }
        /// <summary>
        /// Loads the embedded PNGs. The white point icon is tinted into the green, magenta
        /// (bluePointIcon) and yellow variants, and the pointer icon into its yellow pressed
        /// variant. The greenPointIcon check guards the whole point-icon group.
        /// </summary>
        private void SetIcon()
        {
            if (null == deletePointIcon)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream streamEnd = assembly.GetManifestResourceStream("Ultrasound.Resources.delete_icon.png"))
                {
                    this.deletePointIcon = new Bitmap(streamEnd);
                }
            }
            if (null == greenPointIcon)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream streamEnd = assembly.GetManifestResourceStream("Ultrasound.Resources.measure_point.png"))
                {
                    this.whitePointIcon = new Bitmap(streamEnd);
                }
                this.greenPointIcon = TintBitmap(this.whitePointIcon, Color.LimeGreen);
                this.bluePointIcon = TintBitmap(this.whitePointIcon, Color.Magenta);
                this.yellowPointIcon = TintBitmap(this.whitePointIcon, Color.Yellow);
            }
            if (null == mouseIcon)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream streamEnd = assembly.GetManifestResourceStream("Ultrasound.Resources.pw_measure_pointer.png"))
                {
                    this.mouseIcon = new Bitmap(streamEnd);
                }
                this.mousePressIcon = TintBitmap(this.mouseIcon, Color.Yellow);
            }
        }

        /// <summary>
        /// Needs Init to have run, because the pens are created there. For types 48 and 49, OnDraw
        /// replaces measurePaint with a new yellow pen, so this colour does not reach those curves.
        /// </summary>
        public void SetPolygonColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            areaTextBrush.Color = color;
            measurePaint.Color = color;
        }

        /// <summary>
        /// The tap position is ignored; the dragged cursor decides the point. The first tap anchors
        /// the start at the cursor and stores it as the first vertex, the next tap finishes the
        /// trace, and later taps return false so the caller can treat them as unhandled.
        /// </summary>
        public bool OnSingleTapConfirmed(MouseEventArgs e, float[] matrixValues)
        {
            float x = e.X;
            float y = e.Y;
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            //标记起点
            if (startPoint == null)
            {
                startPoint = measureMousePoint;
                polygonPoints.Add((PointF)startPoint);
                return true;
            }

            if (!isfinish)
            {
                //多点描绘，重复单击结束
                isfinish = true;
                onDrawing = false;
                return true;
            }
            return false;
        }

        //手势的map(原图，当前的图)
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            int x = e.X;
            int y = e.Y;

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.ACTION_DOWN;
                    isPressMouse = true;
                    touchDownPoint = new PointF(x, y);
                    // 判断绘画模式是否结束，绘画模式结束
                    if (isfinish)
                    {
                        touchMode = TouchMode.NONE;
                        onDrawing = false;
                    }

                    //当删除按钮显示时，判断按下的位置是否是删除按钮的位置
                    if (canDelete)
                    {
                        PointF deleteIconPoint = new PointF(deleteX, deleteY);
                        if (IsNearPoint(deleteIconPoint, touchDownPoint))
                        {
                            touchMode = TouchMode.ACTION_DOWN;
                            //删除此处的多边形
                            doDelete = true;
                        }
                        else
                        {
                            //取消删除模式
                            canDelete = false;
                        }
                    }

                    break;
                case AppConstant.MotionEvent.Move:
                    //Move模式下跳出，绘画模式下开始绘画
                    if (isfinish)
                    {
                        touchMode = TouchMode.NONE;
                        break;
                    }
                    //手势位移转成map
                    float deltaX = (x - touchDownPoint.X) / scaleX;
                    float deltaY = (y - touchDownPoint.Y) / scaleY;

                    //画的点不能超出边界
                    float newMeasureX = Math.Max(measureMousePoint.X + deltaX, 0);
                    // Clamps the cursor to between 0 and 5 map units short of the canvas edge. For
                    // example, a width of 800 with tranX 100 and scaleX 2 gives a maximum X of
                    // (800-100)/2 - 5 = 345.
                    newMeasureX = Math.Min(newMeasureX, (canvasWidth - tranX) / scaleX - 5);
                    float newMeasureY = Math.Max(measureMousePoint.Y + deltaY, 0);
                    newMeasureY = Math.Min(newMeasureY, (canvasHeight - tranY) / scaleY - 5);

                    measureMousePoint = new PointF(newMeasureX,newMeasureY);
                    
                    if (startPoint != null)
                    {
                        // Drops every earlier vertex within 0.5 map units (squared distance under
                        // 0.25) of the new cursor position before appending it. This stops jitter
                        // or pausing from stacking duplicate vertices, and retracing over earlier
                        // vertices removes them.
                        polygonPoints.RemoveAll(point =>
                        {
                            return (Math.Pow(point.X - measureMousePoint.X, 2) + Math.Pow(point.Y - measureMousePoint.Y, 2)) < 0.25;
                        });
                        polygonPoints.Add(new PointF(measureMousePoint.X, measureMousePoint.Y));

                    }
                    else
                    {
                        //所有坐标需要转换到绝对坐标系
                        float mx = measureMousePoint.X * scaleX + tranX;
                        float my = measureMousePoint.Y * scaleY + tranY;
                        tipPoint.X = mx - (iconSize * scaleX / 2);
                        tipPoint.Y = my - (iconSize * scaleY / 2);
                    }
                    
                    // Resetting the reference point makes the next Move delta incremental rather
                    // than measured from the original press.
                    touchDownPoint.X = x;
                    touchDownPoint.Y = y;
                    break;
                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.ACTION_UP;
                    isPressMouse = false;
                    break;
            }
            // Returns false only for NONE, which happens when a Down or Move arrives after the
            // trace has finished and no delete action applies.
            return (TouchMode.NONE != touchMode);
        }

        /// <summary>
        /// Plain Euclidean distance with a fixed 50-unit radius. Callers pass screen coordinates,
        /// so the hit area stays the same size on screen at any zoom.
        /// </summary>
        public bool IsNearPoint(PointF centerPoint, PointF targetPoint)
        {

            float distanceX = Math.Abs(centerPoint.X - targetPoint.X);
            float distanceY = Math.Abs(centerPoint.Y - targetPoint.Y);

            double distance = Math.Sqrt((distanceX * distanceX) + (distanceY * distanceY));
            return distance < 50;
        }

        // 长按显示删除按钮
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float x = e.X;
            float y = e.Y;

            if (startPoint == null)
            {
                return false;
            }

            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            onDrawing = false;
            //在任何情况下都可以画删除标签
            if (isInPolygon(x, y, tranX, scaleX, tranY, scaleY))
            {
                //将绝对坐标转化为map坐标
                this.deletePoint.X = (this.deleteX - tranX) / scaleX;
                this.deletePoint.Y = (this.deleteY - tranY) / scaleY;
                this.canDelete = true;
                return true;
            }
            return false;
        }

        //绘画
        public void OnDraw(PaintEventArgs e, float[] matrixValues,
                double cmPerPx)
        {
            Graphics canvas = e.Graphics;
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            //画多边形
            if (polygonPoints.Count > 0)
            {
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                // 将map坐标系中的点转换到绝对坐标系中
                float oldx = (float)(this.startPoint.Value.X * scaleX + tranX);
                float orgx = (float)(this.startPoint.Value.X * scaleX + tranX);
                float oldy = (float)(this.startPoint.Value.Y * scaleY + tranY);
                float orgy = (float)(this.startPoint.Value.Y * scaleY + tranY);

                path.StartFigure();
                int n = polygonPoints.Count + 1;
                float x0 = oldx;
                float y0 = oldy;

                // Types 48 and 49 draw an open curve from the start point through the
                // polynomial-fitted points, with no closing segment and no area label.
                if (type == 48 || type == 49)
                {
                    measurePaint = new Pen(Color.Yellow, 2);
                    this.polygonPointAvg.Clear();
                    this.polygonPointCurFit.Clear();
                    for (int i = 0; i < polygonPoints.Count; i++)
                    {
                        List<PointF> templist = new List<PointF>();
                        templist.AddRange(this.polygonPoints);
                        PointF point = polygonPoints[i];
                        float x1 = (float)(point.X * scaleX + tranX);
                        float y1 = (float)(point.Y * scaleY + tranY);

                        point.X = x1;
                        point.Y = y1;
                        this.polygonPointAvg.Add(point);

                    }
                    this.CalculateCurveFittingPoint(this.polygonPointAvg.Count);
                    for (int i = 0; i < polygonPointCurFit.Count; i++)
                    {

                        PointF point = polygonPointCurFit[i];
                        float x1 = (float)(point.X);
                        float y1 = (float)(point.Y);
                        path.AddLine(x0, y0, x1, y1);
                        x0 = x1;
                        y0 = y1;
                        oldx += x1;
                        oldy += y1;
                    }
                    canvas.DrawPath(measurePaint, path);
                }
                else
                {
                    float x1 = orgx;
                    float y1 = orgy;
                    for (int i = 0; i < polygonPoints.Count; i++)
                    {
                        PointF point = polygonPoints[i];
                        // 转换成绝对坐标系
                        x1 = (float)(point.X * scaleX + tranX);
                        y1 = (float)(point.Y * scaleY + tranY);
                        path.AddLine(x0, y0, x1, y1);
                        x0 = x1;
                        y0 = y1;
                        oldx += x1;
                        oldy += y1;
                    }
                    canvas.DrawPath(measurePaint, path);
                    // 连接点绘点（mouse--end--start）
                    
                        System.Drawing.Drawing2D.GraphicsPath pathL = new System.Drawing.Drawing2D.GraphicsPath();
                        pathL.Reset();
                        pathL.StartFigure();
                        // Closing edge from the last vertex back to the start: drawn with paint
                        // while tracing, and with measurePaint once the trace is finished.
                        pathL.AddLine(x1, y1, (this.startPoint.Value.X * scaleX + tranX), (this.startPoint.Value.Y * scaleY + tranY));
                        if (!isfinish)
                        {
                            // 连线 polygonPoints[last]---mouse---start
                            canvas.DrawPath(paint, pathL);
                        }
                        else
                        {
                            // 连线 polygonPoints[last]---start
                            canvas.DrawPath(measurePaint, pathL);
                        }
                    
                }



                // 设置面积值
                if (isfinish || polygonPoints.Count > 20)
                {
                    this.area = this.GetArea(tranX, scaleX, tranY, scaleY);
                    reportarea = area * (float)(cmPerPx * cmPerPx);
                    // Types 28 and 30 raise the callback even when the label is hidden. The other
                    // types, except 48 and 49, place the label at the stacked position or at
                    // textAreaY.
                    if (type == 28
                            || type == 30)
                    {
                        if (!this.hideValue)
                        {
                            canvas.DrawString(Resources.area + " " + reportarea.ToString("0.000", CultureInfo.InvariantCulture) + "cm²",
                                    areaText, areaTextBrush, (float)70, textDistanceY);
                        }
                        eventPolygonViewAreaCallbackHandler(type, reportarea.ToString("0.000", CultureInfo.InvariantCulture));
                    }
                    else if (type != 48 && type != 49)
                    {
                        canvas.DrawString(Resources.area + " " + reportarea.ToString("0.000", CultureInfo.InvariantCulture) + "cm²",
                                    areaText, areaTextBrush, (float)70, (isStacked ? textDistanceY : textAreaY));
                    }
                }
            }

            // 设置提示文字
            if (this.startPoint == null)
            {
                canvas.DrawString(Resources.area_tip, tipText, tipTextBrush,
                        (float)(this.tipPoint.X + iconSize), (float)(this.tipPoint.Y - iconSize/2));
            }
            else if (!this.isfinish)
            {
                if (this.polygonPoints.Count <= 2)
                {
                    canvas.DrawString(Resources.area_move, tipText, tipTextBrush,
                        (float)(this.tipPoint.X + iconSize), (float)(this.tipPoint.Y - iconSize/2));
                }
                else
                {
                    canvas.DrawString(Resources.area_end, tipText, tipTextBrush,
                        (float)(this.tipPoint.X + iconSize), (float)(this.tipPoint.Y - iconSize/2));
                }
            }
            // 画删除图片

            if (this.canDelete)
            {
                DrawIcon(canvas, this.deletePointIcon, this.deletePoint, scaleX, scaleY, tranX, tranY);
            }
            // While tracing, the start marker and the cursor are drawn as icons centred on their
            // map points.
            if(!isfinish)
            {
                if (this.startPoint != null)
                    {
                        DrawIcon(canvas, this.whitePointIcon, this.startPoint.Value, scaleX, scaleY, tranX, tranY);
                    }
                    DrawIcon(canvas, this.mouseIcon, this.measureMousePoint, scaleX, scaleY, tranX, tranY);
            }
            
        }

        //获取面积
        private float GetArea(float tranX, float scaleX, float tranY, float scaleY)
        {
            //面积大小 = (XnY2-XmY1)+(XmY1-XlY2)+...+(X2Y1-X1Y2)
            float area = 0;
            //map n个坐标
            int n = polygonPoints.Count;
            // Fewer than two vertices enclose no area. In that case deleteX and deleteY are left
            // unchanged.
            if (n < 2)
            {
                return 0;
            }

            //第一个坐标的绝对坐标
            PointF temPoint = polygonPoints[0];
            float Xm = (temPoint.X) * scaleX + tranX;
            float Ym = (temPoint.Y) * scaleY + tranY;

            //删除按钮的位置
            this.deleteX = Xm;
            this.deleteY = Ym;
            //最后一个坐标绝对坐标
            for (int i = 1; i < polygonPoints.Count; i++)
            {
                temPoint = (polygonPoints[i]);
                float Xl = (float)((temPoint.X) * scaleX + tranX);
                float Yl = (float)((temPoint.Y) * scaleY + tranY);
                area = area + (Xm * Yl - Ym * Xl) / 2;
                Xm = Xl;
                Ym = Yl;
                deleteX = Math.Min(Xl, deleteX);
                deleteY = Math.Min(Yl, deleteY);
            }
            float Xl1 = (float)((polygonPoints[0].X) * scaleX + tranX);
            float Yl1 = (float)((polygonPoints[0].Y) * scaleY + tranY);

            //面积大小 = (XnY2-XmY1)+(XmY1-XlY2)+...+(X2Y1-X1Y2)
            area = area + (Xm * Yl1 - Ym * Xl1) / 2;
            //设定面积大小大于0(顺时针/逆时针)
            return Math.Abs(area);
        }


        /// <summary>
        /// Hit test in screen coordinates. It returns true if the point is within 50 px of any
        /// vertex; otherwise it sums the signed angles swept by the vectors from the point to
        /// consecutive vertices. Each angle's magnitude is the acos of the normalised dot product,
        /// clamped to [-1, 1], and its sign comes from the cross product. It needs at least one
        /// vertex.
        /// </summary>
        private bool isInPolygon(float X, float Y, float tranX, float scaleX, float tranY, float scaleY)
        {
            //在点上
            for (int i = 0; i < polygonPoints.Count; i++)
            {
                if (IsNearPoint(absToRel(polygonPoints[i], tranX, scaleX, tranY, scaleY), new PointF(X, Y)))
                {
                    return true;
                }
            }

            // 转角法判断点是否在多边形内
            double angle = 0;
            // 点与多边形首末点连线的夹角
            PointF currPoint = polygonPoints[0];
            float x1 = currPoint.X * scaleX + tranX - X; // 求出z向量
            float y1 = currPoint.Y * scaleY + tranY - Y;
            // 求和
            for (int i = 1; i < polygonPoints.Count; ++i)
            {
                currPoint = polygonPoints[i];
                float x2 = currPoint.X * scaleX + tranX - X; // p1向量
                float y2 = currPoint.Y * scaleY + tranY - Y;
                // A zero vector or zero cross product is returned as a hit before the division by
                // the cross product's absolute value. This covers the point lying on a vertex or
                // being collinear with two consecutive vertices.
                if ((x1 == 0 && y1 == 0) || (x2 == 0 && y2 == 0) || x1 * y2 - y1 * x2 == 0) // 如果在多边形顶点上
                {
                    return true;
                }
                angle += (x1 * y2 - y1 * x2) / Math.Abs(x1 * y2 - y1 * x2) * Math.Acos(Math.Min(Math.Max((x1 * x2 + y1 * y2) / (Math.Sqrt(x1 * x1 + y1 * y1) * Math.Sqrt(x2 * x2 + y2 * y2)), -1), 1)); // 计算夹角
                x1 = x2;
                y1 = y2;
            }
            // 最后与首个点组成的向量
            float x2_1 = polygonPoints[0].X * scaleX + tranX - X;
            float y2_1 = polygonPoints[0].Y * scaleY + tranY - Y;
            if ((x1 == 0 && y1 == 0) || (x2_1 == 0 && y2_1 == 0) || x1 * y2_1 - y1 * x2_1 == 0) // 如果在多边形顶点上
            {
                return true;
            }
            angle += (x1 * y2_1 - y1 * x2_1) / Math.Abs(x1 * y2_1 - y1 * x2_1) * Math.Acos(Math.Min(Math.Max(((x1 * x2_1 + y1 * y2_1) / (Math.Sqrt(x1 * x1 + y1 * y1) * Math.Sqrt(x2_1 * x2_1 + y2_1 * y2_1))), -1), 1));
            // A point inside sweeps about ±2π and a point outside about 0. The threshold is π/5.
            return (Math.Abs(angle) >= Math.PI * 1 / 5);
        }
        /// <summary>
        /// Converts a map point to screen coordinates, the same transform used throughout OnDraw.
        /// </summary>
        private PointF absToRel(PointF p, float tranX, float scaleX, float tranY, float scaleY)
        {
            return new PointF(p.X * scaleX + tranX, p.Y * scaleY + tranY);
        }
        public bool IsOnDrawing()
        {
            return this.onDrawing;
        }

        public string GetReportArea()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:F3}", this.reportarea);
        }

        public float GetArea()
        {
            return this.area;
        }

        public bool GetFinish()
        {
            return this.isfinish;
        }
        /** 着色位图 */
        public static Bitmap TintBitmap(Bitmap inBitmap, Color tintColor)
        {
            if (null == inBitmap)
            {
                return null;
            }
            Bitmap newBitmap = new Bitmap(inBitmap.Width, inBitmap.Height, inBitmap.PixelFormat);

            using (Graphics gfx = Graphics.FromImage(newBitmap))
            {
                using (var attributes = new System.Drawing.Imaging.ImageAttributes())
                {
                    System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
                    cm.Matrix33 = 0; //set the alpha lock

                    attributes.SetColorMatrix(cm);

                    System.Drawing.Imaging.ColorMap[] map = new System.Drawing.Imaging.ColorMap[]
                    {
                new System.Drawing.Imaging.ColorMap{OldColor = Color.FromArgb(255, 255, 255, 255), NewColor = tintColor},
                    };
                    attributes.SetRemapTable(map);

                    gfx.DrawImage(inBitmap, new Rectangle(0, 0, inBitmap.Width, inBitmap.Height), 0, 0, inBitmap.Width, inBitmap.Height, GraphicsUnit.Pixel, attributes);
                }
            }

            return newBitmap;
        }

        public bool GetDoDelete()
        {
            return this.doDelete;
        }

        /// <summary>
        /// Centres the icon on the map point. With iconSize 25 and scale 2, the icon is drawn 50 px
        /// wide, starting 25 px left of and above the point.
        /// </summary>
        public void DrawIcon(Graphics canvasPW, Bitmap icon, PointF point, float sx, float sy, float tx, float ty)
        {
            //将map坐标知道转化到绝对坐标系当中
            float mx = point.X * sx + tx;
            float my = point.Y * sy + ty;
            bool isOrigin = false;
            //调整位移量使icon的中心与标注点重合
            canvasPW.DrawImage(icon, mx - (isOrigin ? 0 : (iconSize * sx / 2)),
                    my - (isOrigin ? 0 : (iconSize * sy / 2)), iconSize * sx, iconSize * sy);
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes by the caller alter the polygon.
        /// </summary>
        public List<PointF> GetPolygonPoints()
        {
            return this.polygonPoints;
        }

        /// <summary>
        /// Throws InvalidOperationException when no start point has been set yet.
        /// </summary>
        public PointF GetPolygonStartPoint()
        {
            return this.startPoint.Value;
        }

        public PointF GetPolygonMeasureMousePoint()
        {
            return this.measureMousePoint;
        }

        public Color GetPolygonColor()
        {
            return this.color;
        }
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        public void SetHideValue(bool hideValue)
        {
            this.hideValue = hideValue;
        }

        /// <summary>
        /// Starts polygonPointCurFit as a copy of polygonPointAvg. count must not exceed
        /// polygonPointAvg.Count.
        /// </summary>
        public void CalculateCurveFittingPoint(int count)        // 曲线拟合
        {
            PointF point = new Point(0, 0);
            this.polygonPointCurFit.AddRange(this.polygonPointAvg);
            double[] X_Data = new double[count];
            double[] Y_Data = new double[count];
            for (int i = 0; i < count; i++)
            {
                X_Data[i] = this.polygonPointAvg[i].X;
                Y_Data[i] = this.polygonPointAvg[i].Y;
            }

            int phase = 10;
            // With more than 10 points, fits y as a degree-10 polynomial of x by QR least squares.
            // MathNet returns the coefficients constant term first, which matches Math.Pow(x, j).
            // Each point becomes (x, f(x)), truncated to integers.
            if (count > phase)
            {
                double[] fitParams = MathNet.Numerics.Fit.Polynomial(X_Data, Y_Data, phase, MathNet.Numerics.LinearRegression.DirectRegressionMethod.QR);
                double[] newX = new double[count];
                double[] newY = new double[newX.Length];

                for (int i = 0; i < newX.Length; i++)
                {
                    newX[i] = this.polygonPointAvg[i].X;
                    newY[i] = 0;
                    for (int j = 0; j < fitParams.Length; j++)
                    {
                        newY[i] += fitParams[j] * Math.Pow(newX[i], j);
                    }
                }

                for (int i = 0; i < newX.Length; i++)
                {
                    point = this.polygonPointAvg[i];
                    point.X = (int)newX[i];
                    point.Y = (int)newY[i];
                    this.polygonPointCurFit[i] = point;

                }
            }
            else
            {
                // With 10 or fewer points, no fit is made; the coordinates are only truncated to
                // integers.
                double[] temp1 = new double[count];
                double[] temp2 = new double[temp1.Length];
                for (int i = 0; i < temp1.Length; i++)
                {
                    temp1[i] = this.polygonPointAvg[i].X;
                    temp2[i] = this.polygonPointAvg[i].Y;
                }
                for (int i = 0; i < temp1.Length; i++)
                {
                    point = this.polygonPointAvg[i];
                    point.X = (int)temp1[i];
                    point.Y = (int)temp2[i];
                    this.polygonPointCurFit[i] = point;
                }
            }
        }
        #region ExportJson
        /// <summary>
        /// Each polygon contributes one measured value.
        /// </summary>
        public override int getMeasureValueCnt()
        {
            return this.measureValueCnt;
        }

        /// <summary>
        /// Only type 15 produces content: comma-separated X and Y lists plus the start point,
        /// cursor, screen-pixel area and colour. With no points, or for types 28 and 30, an empty
        /// JObject is returned; the label set for those two types is not used.
        /// </summary>
        public override JObject toExportJson()
        {
            JObject jo = new JObject();
            String data = "";
            switch (this.type)
            {
                case 15:
                    data = "Polygon";
                    StringBuilder pointXs = new StringBuilder();
                    StringBuilder pointYs = new StringBuilder();
                    if ((this.GetPolygonPoints() != null) && (this.GetPolygonPoints().Count != 0))
                    {
                        for (int i = 0; i < GetPolygonPoints().Count; i++)
                        {
                            // Coordinates use the invariant culture's ToString, so the decimal
                            // separator is always a period.
                            pointXs.Append(i == 0 ? GetPolygonPoints()[i].X.ToString(CultureInfo.InvariantCulture) : ("," + GetPolygonPoints()[i].X.ToString(CultureInfo.InvariantCulture)));
                            pointYs.Append(i == 0 ? GetPolygonPoints()[i].Y.ToString(CultureInfo.InvariantCulture) : ("," + GetPolygonPoints()[i].Y.ToString(CultureInfo.InvariantCulture)));
                        }
                        jo = JsonData.getPolygon(data, pointXs.ToString(), pointYs.ToString(), GetPolygonStartPoint().X, GetPolygonStartPoint().Y,
                                    GetPolygonMeasureMousePoint().X, GetPolygonMeasureMousePoint().Y, GetArea(), GetPolygonColor());
                    }


                    break;
                case 30:
                    data="Plygon_ES_Area";
                    break;
                case 28:
                    data = "Polygon_ED_Area";
                    break;
            }
            return jo;
        }

        #endregion ExportJson
    }
}
