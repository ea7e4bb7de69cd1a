/*
 * Draws and edits on-screen measurements over a scrolling trace, for PW mode (EnumMode.MODE_PW) or
 * M mode. It offers a two-marker time span with heart rate, and point-and-trace measurements for
 * RI, PI, VTI and E/A ratio. A host calls Init once, then the setters for baseline, pixel-speed
 * scale, reverse flag, frame rates and buffer width, then one Start method, which picks
 * measureType and resets that measurement's points. Pointer events go to OnTouchEvent, plus
 * OnLongPress for the delete button. These move markers, trace curves, and place or select points
 * on short clicks. The host then repaints with OnDraw for heart rate, or with the matching
 * onDrawMeasure method. Vertical pixel offsets from baselineY, divided by pixelSpeedProportion,
 * become velocities; horizontal spans scaled to the buffer width and divided by a frame rate
 * become times.
 */
namespace Ultrasound.CustomView
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Remoting.Contexts;
    using System.Windows.Forms;
    using Ultrasound.Constant;
    using Ultrasound.Properties;
    using Ultrasound.Tools;
    using static Ultrasound.Listener;

    public class PWMeasureView
    {
        /// <summary>
        /// Heart-rate caliper geometry. point1 and point2 are the two markers on one horizontal
        /// row, and pointTop and pointBottom copy their X so OnDraw can draw full-height vertical
        /// lines from Y 0 down to the canvas height.
        /// </summary>
        private Point point1, point2, pointTop1, pointTop2, pointBottom1, pointBottom2;
        /// <summary>
        /// Endpoints of two vertical lines that StartMeasure places at one sixth of the canvas
        /// width; their icons carry ids 2 to 5, and OnDraw skips those ids when it paints.
        /// </summary>
        private Point point1_v, point2_v;
        private Point point1_v2, point2_v2;
        /// <summary>
        /// Left and right companions of the vertical-line endpoints; Init only gives them empty
        /// values.
        /// </summary>
        private Point point1_v_left, point1_v_right;
        private Point point2_v_left, point2_v_right;
        /// <summary>
        /// Position of the delete button; OnDraw rewrites it on every paint so it sits 10 pixels
        /// above the marker chosen by deleteBallID.
        /// </summary>
        private Point pointDelete;
        /// <summary>
        /// Created by OnLongPress together with setting canDelete; OnDraw and OnTouchEvent touch it
        /// only while canDelete is true.
        /// </summary>
        private DeleteIcons deleteBall;

        private int deleteLineID = -1;
        private bool canDeleteFirst, canDeleteSecond;
        /// <summary>
        /// Holds six icons in construction order. The static counter in PlusIcons gives them ids 0
        /// to 5, and the code both indexes this list and tests those ids, so list position and id
        /// must stay equal.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();

        private Font timeText;
        private SolidBrush timeTextBrush;
        /// <summary>
        /// Dashed pen for the E-to-DT connector in the E/A view; onDrawMeasureEARatio sets its
        /// colour before every use.
        /// </summary>
        private Pen paintDash;
        /// <summary>
        /// Reused path for the two vertical caliper lines; OnDraw resets it before adding each
        /// line, so the two lines are drawn separately.
        /// </summary>
        private GraphicsPath mPath;
        private GraphicsPath mPathDash;
        /// <summary>
        /// Frame rate that turns buffer columns into seconds in PW mode, for both the heart-rate
        /// span and the DT time; SetPWFPS replaces the 444 default.
        /// </summary>
        private int m_strPWPara_FPS = 444;

        /// <summary>
        /// Formatted with three decimals by the two GetReportMVerticalMeasureDistance getters.
        /// </summary>
        private double MVerticalMeasure, MVerticalMeasure2;

        /// <summary>
        /// Index of the marker being dragged, 0 or 1, or -1 when a press hits neither; Move uses it
        /// directly as an index into plusIcons.
        /// </summary>
        private int balID;

        /// <summary>
        /// Replaced by a new dashed pen on every OnDraw call, so the solid round-cap setup in Init
        /// does not reach the screen.
        /// </summary>
        private Pen paint;
        /// <summary>
        /// Font and brush for the bottom result rows of the PI, RI, VTI and E/A views.
        /// </summary>
        private Font pwPaint;
        private SolidBrush pwPaintBrush;

        /// <summary>
        /// Reused path for the E/A connector; it is reset before each paint.
        /// </summary>
        private GraphicsPath mPathEDT;
        /// <summary>
        /// Pointer position and marker position captured at press time. Move adds the pointer's
        /// travel since the press to the captured marker position, not to the current one, so the
        /// marker follows the pointer's total travel.
        /// </summary>
        private float mMotionDownX;
        private float mMotionDownY;
        private float mScrollX;
        private float mScrollY;

        /// <summary>
        /// Handle at the midpoint of the two heart-rate markers; grabbing it moves both markers
        /// together.
        /// </summary>
        private AddIconOnEnd midBall;
        private Point pointMid;

        /// <summary>
        /// Handles at the middle of each vertical line; StartMeasure positions them, and this class
        /// does not draw them.
        /// </summary>
        private AddIconOnEnd midBall_v;
        private Point pointMid_v;
        private AddIconOnEnd midBall_v2;
        private Point pointMid_v2;

        /// <summary>
        /// One hundredth of the canvas height, set by StartMeasure.
        /// </summary>
        private int measure_v_minimum_dist;

        /// <summary>
        /// NONE means the press hit nothing. MOVE means the midpoint handle is dragging both
        /// markers. DRAG means one marker is being moved (HR), or it marks any press in PW mode.
        /// </summary>
        private TouchMode touchMode = TouchMode.NONE;

        /// <summary>
        /// Y of the heart-rate marker row, stored by StartMeasure.
        /// </summary>
        private int initY;

        private Context _context;

        /// <summary>
        /// Selects which measurement the shared touch handler works on; each Start method sets one
        /// value, and the host chooses the matching draw method.
        /// </summary>
        public enum PWMeasureViewType
        {
            HR = 0,
            RI = 1,
            PI = 2,
            VTI = 3,
            EA_RATIO = 4,
        }

        /// <summary>
        /// Result of hit-testing a press, kept until the next press.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0,

            MOVE = 1,

            DRAG = 2,
        }

        /// <summary>
        /// Fixed Y of the heart-rate marker row, half the canvas height. Press and Move use it in
        /// place of the pointer's Y, so the vertical part of a hit test is measured from this row,
        /// and the markers never leave it.
        /// </summary>
        private float canvasInitY;

        /// <summary>
        /// Marker that carries the delete button and whose radius gates the long press; 1 is the
        /// second marker.
        /// </summary>
        private int deleteBallID = 1;
        /// <summary>
        /// Width of the image buffer in columns. Canvas distances are scaled by bitmapBuffer_width
        /// / canvasWidth before dividing by a frame rate, so it must be set before StartMeasure or
        /// any E/A DT reading.
        /// </summary>
        private int bitmapBuffer_width;
        /// <summary>
        /// Divisor for heart-rate time in M mode when SetTrueMmode(true) was called; frameRateBmode
        /// is used in M mode otherwise.
        /// </summary>
        private float prfMmode;
        private float prfCFmode;
        private int canvasWidth, canvasHeight;
        /// <summary>
        /// T is the seconds between the two markers, and hearRate is 60 / T; CalHeartRate rewrites
        /// both, and OnDraw prints them.
        /// </summary>
        private float T, hearRate;
        private float frameRateBmode;

        /// <summary>
        /// Canvas Y of zero velocity; every velocity is a pixel distance from this line.
        /// </summary>
        private float baselineY;

        /// <summary>
        /// When true, points below the baseline count as positive velocity instead of points above
        /// it.
        /// </summary>
        private bool isReverse;

        private float globalSpeed;

        /// <summary>
        /// Pixels per velocity unit. Every PI, RI and E/A velocity divides a baseline offset by it,
        /// so it must be set nonzero before those views are drawn.
        /// </summary>
        private float pixelSpeedProportion;

        /// <summary>
        /// Picks PW or M behaviour for heart-rate hit tests, drawing and time conversion.
        /// </summary>
        private EnumMode mode;

        /// <summary>
        /// Counts heart-rate Move events that arrive with no marker or handle grabbed; GetImgDX
        /// returns it.
        /// </summary>
        private int dx_move;
        private PWMeasureViewType measureType;
        /// <summary>
        /// Virtual pointer for PI, RI, VTI and E/A. It moves by the pointer's relative deltas
        /// instead of jumping to the pointer position. Each Start method places it at (80,80),
        /// clicks drop points at it, and the draw methods read its Value without a null check.
        /// </summary>
        private PointF? measureMousePoint;
        private Bitmap mouseIcon, mousePressIcon;
        /// <summary>
        /// isPressMouse swaps in the tinted cursor while the button is down. triggerLVOTEdit is set
        /// when a press lands on the LVOT edit icon and is consumed on release.
        /// </summary>
        private bool isPressMouse = false, triggerLVOTEdit;
        /// <summary>
        /// Tinted copies of the white pointer icon; green marks a fixed point and yellow a selected
        /// one. DrawIcon also compares against these references to choose the 50-pixel size.
        /// </summary>
        private Bitmap greenPointIcon, bluePointIcon, yellowPointIcon, whitePointIcon;
        private Bitmap editIcon;
        /// <summary>
        /// Created only when null, so calling Init again keeps the existing pens and fonts.
        /// </summary>
        private Pen measurePaint;

        private SolidBrush measureTextBrush;
        /// <summary>
        /// fixPaint (green) fills labels of fixed points, and editPaint (yellow) fills labels that
        /// follow the pointer or belong to a selected point.
        /// </summary>
        private Pen fixLinePaint;
        private SolidBrush fixPaint;
        private Pen editLinePaint;
        private SolidBrush editPaint;
        private Font measureText;

        // RI
        private PointF? riMeasureEDPoint = null;

        /// <summary>
        /// At most one of these is true, because the click handler clears the other when toggling;
        /// a selected RI point follows pointer moves and draws yellow.
        /// </summary>
        private bool isSelectedPSPoint = false, isSelectedEDPoint = false;

        // PI
        private List<PointF> piMeasureFirstPoints;

        /// <summary>
        /// Traced samples between the PSV point and D; piMeasureFirstPoints holds those between the
        /// start point and PSV. The Move handler keeps both lists in rising X, with at most one
        /// sample per whole-pixel column.
        /// </summary>
        private List<PointF> piMeasureSecondPoints;
        /// <summary>
        /// Anchors of the PI trace: the start point, labelled EDV on screen, and the end point D.
        /// The PSV point between them is measurePSPoint.
        /// </summary>
        private PointF? piMeasureStartPoint, piMeasureDPoint;
        /// <summary>
        /// Vessel diameter from SetDiameter. PI uses it for area and flow, and it is displayed
        /// multiplied by 10 with the unit mm.
        /// </summary>
        private float diameter = 0;

        // VTI
        private List<PointF> vtiMeasurePoints;

        /// <summary>
        /// Start and end of the VTI trace. vtiMeasurePoints holds the samples between them, which
        /// are also pushed to the native library that supplies the VTI value.
        /// </summary>
        private PointF? vtiMeasureStartPoint;
        private PointF? vtiMeasureEndPoint;
        /// <summary>
        /// Loaded and tinted once by StartPWMeasureVTI.
        /// </summary>
        private Bitmap pointIcon;

        // EAratio
        private PointF? EARatioMeasureStartPoint, EARatioMeasureAPoint;

        /// <summary>
        /// DT point. It lies on baselineY because the pointer is pinned to the baseline until DT is
        /// placed; its X distance from E gives the DT time.
        /// </summary>
        private PointF? measureDTPoint;
        /// <summary>
        /// At most one E/A point is selected at a time, because each toggle clears the other two
        /// flags.
        /// </summary>
        private bool isSelectedEPoint, isSelectedDTPoint, isSelectedAPoint;

        /// <summary>
        /// Minimum distance in pixels between the pointer and the last fixed point before the next
        /// point's label is drawn at the pointer, so that the two labels do not overlap.
        /// </summary>
        private const int deffer = 40;

        /// <summary>
        /// Raised on release when the press began on the LVOT edit icon and the VTI trace is
        /// complete.
        /// </summary>
        public delegate void PWMeasureViewLVOTEditCallbackHandler();

        /// <summary>
        /// Invoked without a null check in OnTouchEvent, so a handler must be attached before the
        /// VTI view is used.
        /// </summary>
        public event PWMeasureViewLVOTEditCallbackHandler eventPWMeasureViewLVOTEditCallbackHandler = null;
        /// <summary>
        /// Pointer position of the previous event. Move updates it at its end, so each Move handles
        /// only the travel since the last event.
        /// </summary>
        private PointF touchDownPoint;
        /// <summary>
        /// Milliseconds since the Unix epoch at press time; a release within 100 ms counts as a
        /// click.
        /// </summary>
        private double touchDownTime;
        /// <summary>
        /// Shared by RI and PI as the PSV point; both Start methods reset it.
        /// </summary>
        private PointF? measurePSPoint = null; // 自动测量 绿线 psv
        /// <summary>
        /// Chooses prfMmode over frameRateBmode when CalHeartRate runs outside PW mode.
        /// </summary>
        private bool IsTrueMmode = false;
        /// <summary>
        /// 35 display-independent units converted to pixels at the current screen DPI.
        /// </summary>
        private int mOffsetY;
        /// <summary>
        /// Shared by every instance and by the GetWidthOfBall methods of the nested icon classes.
        /// StartMeasure sets it from the canvas height, and DrawIcon sets it to 50 or 30 on each
        /// call, so heart-rate hit radii and icon sizes depend on which draw ran last.
        /// </summary>
        private static float iconSize;
        /// <summary>
        /// Height unit for the bottom result rows and the LVOT edit icon; each Start method
        /// computes it as canvasHeight / 20 divided by the screen scaling factor.
        /// </summary>
        public float iconSize_record;

        /// <summary>
        /// Must run once before any Start, touch or draw call, because those use the pens, fonts
        /// and six icons created here.
        /// </summary>
        public void Init()
        {
            paint = new Pen(Color.LimeGreen, 3);
            paint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paint.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            pwPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            pwPaintBrush = new SolidBrush(Color.LimeGreen);

            point1 = new Point();
            point2 = new Point();

            pointTop1 = new Point();
            pointTop2 = new Point();
            pointBottom1 = new Point();
            pointBottom2 = new Point();

            point1_v = new Point();
            point2_v = new Point();

            point1_v_left = new Point();
            point1_v_right = new Point();
            point2_v_left = new Point();
            point2_v_right = new Point();

            point1_v2 = new Point();
            point2_v2 = new Point();

            paintDash = new Pen(Color.Yellow, 2);
            paintDash.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            paintDash.DashPattern = new float[] { 5, 10 }; // 虛線樣式
            paintDash.DashOffset = 10;
            paintDash.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paintDash.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paintDash.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            mPathEDT = new GraphicsPath();

            timeText = new Font("Text", 25, FontStyle.Regular, GraphicsUnit.Pixel);
            timeTextBrush = new SolidBrush(Color.LimeGreen);

            // Order matters: these two get ids 0 and 1 from the static counter. Point is a struct,
            // so each icon keeps its own copy of point1 or point2, and later code copies positions
            // between them explicitly.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_ecllipse_end.png", point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_ecllipse_end.png", point2));
            pointMid = new Point();
            // Midpoint handle of the heart-rate span; its own position is never updated after
            // this, and OnDraw draws it from pointMid instead.
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);
            mPath = new GraphicsPath();
            mPathDash = new GraphicsPath();

            diameter = 0;

            // Ids 2 and 3, which PlusIcons loads at half size.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", point1_v));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", point2_v));

            pointMid_v = new Point();
            midBall_v = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end_yellow.png", pointMid_v, 1);

            // Ids 4 and 5, also loaded at half size.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_magenta.png", point1_v2));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_magenta.png", point2_v2));

            pointMid_v2 = new Point();
            midBall_v2 = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end_magenta.png", pointMid_v2, 2);

            mOffsetY = DipToPx(35);

            // The null checks make the pens and fonts survive a repeated Init.
            if (measurePaint == null)
            {
                measurePaint = new Pen(Color.Yellow, 3);
                measurePaint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                measurePaint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                measurePaint.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                measureText = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
                measureTextBrush = new SolidBrush(Color.LimeGreen);
            }

            if (fixLinePaint == null)
            {
                fixLinePaint = new Pen(Color.LimeGreen, 3); // 固定点之间的绿线：3像素宽
                fixLinePaint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                fixLinePaint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                fixLinePaint.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                fixPaint = new SolidBrush(Color.LimeGreen); // 固定点七彩字
            }

            if (editLinePaint == null)
            {
                editLinePaint = new Pen(Color.Yellow, 3); // 固定点之间的黄线：3像素宽
                editLinePaint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                editLinePaint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                editLinePaint.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                editPaint = new SolidBrush(Color.Yellow); // 固定点七彩字
            }

            // Default until StartMeasure derives a size from the canvas height or DrawIcon
            // overrides it.
            iconSize = 50;
        }

        private Brush outlinePaint = Brushes.Black;

        /// <summary>
        /// Sets up the heart-rate span. It places the two markers 100 pixels apart on the middle
        /// row, parks the two vertical lines at one sixth of the width, computes T and HR for the
        /// initial span, and clears the delete state.
        /// </summary>
        public void StartMeasure(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            // Example for a 1200×600 canvas: mDoneX 400 and mDoneY 300, so point1 is (400,300),
            // point2 is (500,300) and pointMid is (450,300).
            int mDoneX = canvasWidth / 3;
            int mDoneY = canvasHeight / 2;
            canvasInitY = canvasHeight / 2;

            int minimumDistance = 100;

            measureType = PWMeasureViewType.HR;

            // A 600-pixel-high canvas gives 6.
            measure_v_minimum_dist = canvasHeight / 100;

            point1.X = (int)((mDoneX - transX) / scaleX);
            point1.Y = (int)((mDoneY - transY) / scaleY);
            point2.X = (int)((mDoneX + minimumDistance - transX) / scaleX);
            point2.Y = (int)((mDoneY - transY) / scaleY);
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;
            pointTop1.X = pointBottom1.X = point1.X;
            pointTop2.X = pointBottom2.X = point2.X;
            pointTop1.Y = pointTop2.Y = 0;

            // Vertical caliper lines run from Y 0 to the full canvas height; for a 600-pixel
            // canvas that is 600.
            pointBottom1.Y = pointBottom2.Y = (int)((canvasHeight - transY) / scaleY);
            initY = (int)((mDoneY - transY) / scaleY);

            // CalHeartRate reads mode, bitmapBuffer_width and the frame rates, so the setters must
            // run before this call for the first T and HR to be right.
            CalHeartRate();

            // The icons hold copies of the points, so their positions are set here explicitly.
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
            //初始化时 inputLine放置在一个信号开始的地方
            //分为三份 寄存在 左侧1/6处
            int mDoneX_v = canvasWidth / 6;
            int mDoneY_v = canvasHeight / 3;

            // For a 1200×600 canvas, mDoneX_v is 200 and mDoneY_v is 200, so this line runs from
            // (200,150) to (200,300) with its midpoint at Y 225.
            point1_v.X = (int)((mDoneX_v - transX) / scaleX);
            point1_v.Y = (int)((mDoneY_v * 0.75 - transY) / scaleY);
            point2_v.X = (int)((mDoneX_v - transX) / scaleX);
            point2_v.Y = (int)((mDoneY_v * 1.5 - transY) / scaleY);

            pointMid_v.X = point1_v.X;
            pointMid_v.Y = (point1_v.Y + point2_v.Y) / 2;

            plusIcons[2].SetX(point1_v.X);
            plusIcons[2].SetY(point1_v.Y);
            plusIcons[3].SetX(point2_v.X);
            plusIcons[3].SetY(point2_v.Y);

            midBall_v.SetX(pointMid_v.X);
            midBall_v.SetY(pointMid_v.Y);

            // The second vertical line starts at exactly the same place as the first.
            int mDoneX_v2 = canvasWidth / 6;
            int mDoneY_v2 = canvasHeight / 3;

            point1_v2.X = (int)((mDoneX_v2 - transX) / scaleX);
            point1_v2.Y = (int)((mDoneY_v2 * 0.75 - transY) / scaleY);
            point2_v2.X = (int)((mDoneX_v2 - transX) / scaleX);
            point2_v2.Y = (int)((mDoneY_v2 * 1.5 - transY) / scaleY);

            pointMid_v2.X = point1_v2.X;
            pointMid_v2.Y = (point1_v2.Y + point2_v2.Y) / 2;

            plusIcons[4].SetX(point1_v2.X);
            plusIcons[4].SetY(point1_v2.Y);
            plusIcons[5].SetX(point2_v2.X);
            plusIcons[5].SetY(point2_v2.Y);

            midBall_v2.SetX(pointMid_v2.X);
            midBall_v2.SetY(pointMid_v2.Y);

            // canvasHeight / 20 is integer division done before dividing by the screen factor; a
            // 600-pixel-high canvas gives 30 divided by that factor.
            iconSize = (canvasHeight / 20) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            iconSize_record = iconSize;
            // A new span starts without a pending or confirmed delete.
            doDelete = false;
            canDelete = false;
        }

        /// <summary>
        /// Starts an RI measurement. It resets the PSV and EDV points, together with the PI state
        /// they share, puts the virtual pointer at (80,80), and prepares the pointer and cursor
        /// icons.
        /// </summary>
        public void StartPWMeasureRPE(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int mDoneX = canvasWidth / 3;
            int mDoneY = canvasHeight / 2;
            canvasInitY = canvasHeight / 2;
            touchDownTime = 0;
            measureType = PWMeasureViewType.RI;
            // RI shares measurePSPoint and these lists with PI, so they are created and cleared
            // here as well.
            if (piMeasureFirstPoints == null)
            {
                piMeasureFirstPoints = new List<PointF>();
            }
            if (piMeasureSecondPoints == null)
            {
                piMeasureSecondPoints = new List<PointF>();
            }
            piMeasureSecondPoints.Clear();
            piMeasureFirstPoints.Clear();
            piMeasureStartPoint = null;
            measurePSPoint = null;
            piMeasureDPoint = null;
            riMeasureEDPoint = null;

            measureMousePoint = new PointF(80, 80);

            // PIC
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The pointer icon and its tints are reloaded on every call, while the mouse cursor
            // below is loaded only the first time.
            Stream stream = assembly.GetManifestResourceStream("Ultrasound.Resources.pw_measure_pointer.png");
            whitePointIcon = new Bitmap(stream);
            stream.Close();

            greenPointIcon = TintBitmap(whitePointIcon, Color.LimeGreen);
            bluePointIcon = TintBitmap(whitePointIcon, ColorTranslator.FromHtml("#00FFFF"));
            yellowPointIcon = TintBitmap(whitePointIcon, Color.Yellow);

            if (mouseIcon == null)
            {
                Assembly assembly1 = Assembly.GetExecutingAssembly();
                Stream stream1 = assembly1.GetManifestResourceStream("Ultrasound.Resources.mouse_cursor.png");
                mouseIcon = new Bitmap(stream1);
                mousePressIcon = TintBitmap(mouseIcon, Color.Yellow);
                stream1.Close();
            }
            // Sets the row height used for the bottom result text.
            iconSize_record = (canvasHeight / 20) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Starts a PI measurement. It clears both traced lists and the start, PSV and D anchors,
        /// then prepares icons the same way as the RI setup.
        /// </summary>
        public void StartPWMeasurePI(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int mDoneX = canvasWidth / 3;
            int mDoneY = canvasHeight / 2;
            canvasInitY = canvasHeight / 2;

            // The touch handler branches on this value to trace and place PI anchors.
            measureType = PWMeasureViewType.PI;

            if (piMeasureFirstPoints == null)
            {
                piMeasureFirstPoints = new List<PointF>();
            }
            if (piMeasureSecondPoints == null)
            {
                piMeasureSecondPoints = new List<PointF>();
            }

            piMeasureSecondPoints.Clear();
            piMeasureFirstPoints.Clear();
            piMeasureStartPoint = null;
            measurePSPoint = null;
            piMeasureDPoint = null;
            riMeasureEDPoint = null;

            // Starting position of the virtual pointer; onDrawMeasurePI reads its Value, so it
            // must be set before drawing.
            measureMousePoint = new PointF(80, 80);

            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream stream = assembly.GetManifestResourceStream("Ultrasound.Resources.pw_measure_pointer.png");
            whitePointIcon = new Bitmap(stream);
            stream.Close();
            greenPointIcon = TintBitmap(whitePointIcon, Color.LimeGreen);
            bluePointIcon = TintBitmap(whitePointIcon, ColorTranslator.FromHtml("#00FFFF"));
            yellowPointIcon = TintBitmap(whitePointIcon, Color.Yellow);

            if (mouseIcon == null)
            {
                Assembly assembly1 = Assembly.GetExecutingAssembly();
                Stream stream1 = assembly1.GetManifestResourceStream("Ultrasound.Resources.mouse_cursor.png");
                mouseIcon = new Bitmap(stream1);

                mousePressIcon = TintBitmap(mouseIcon, Color.Yellow);
                stream1.Close();
            }

            iconSize_record = (canvasHeight / 20) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Starts a VTI measurement. It sends the canvas size to the native library, clears the
        /// trace and the native accumulated value, and loads the pointer, cursor, point and LVOT
        /// edit icons.
        /// </summary>
        public void StartPWMeasureVTI(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int mDoneX = canvasWidth / 3;
            int mDoneY = canvasHeight / 2;
            canvasInitY = canvasHeight / 2;
            // Passes the canvas width and height to the native library with indices 3 and 35.
            float[] intArrayStart = new float[] { canvasWidth, canvasHeight };
            LibManager.libDalvovikSetParamArray(3, 35, intArrayStart, intArrayStart.Length);
            measureType = PWMeasureViewType.VTI;
            touchDownTime = 0;
            vtiMeasureStartPoint = null;
            vtiMeasureEndPoint = null;
            if (vtiMeasurePoints == null)
            {
                vtiMeasurePoints = new List<PointF>();
            }
            vtiMeasurePoints.Clear();
            // Zeroes the native value that onDrawMeasureVTI reads back with the same indices (0,
            // 36), so a new trace starts from 0.
            LibManager.libDalvovikSetParam(0, 36, 0.0f, 0);

            measureMousePoint = new PointF(80, 80);

            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream stream = assembly.GetManifestResourceStream("Ultrasound.Resources.pw_measure_pointer.png");
            whitePointIcon = new Bitmap(stream);
            stream.Close();
            greenPointIcon = TintBitmap(whitePointIcon, Color.LimeGreen);
            bluePointIcon = TintBitmap(whitePointIcon, ColorTranslator.FromHtml("#00FFFF"));
            yellowPointIcon = TintBitmap(whitePointIcon, Color.Yellow);

            if (mouseIcon == null)
            {
                Assembly assembly1 = Assembly.GetExecutingAssembly();
                Stream stream1 = assembly1.GetManifestResourceStream("Ultrasound.Resources.mouse_cursor.png");
                mouseIcon = new Bitmap(stream1);

                mousePressIcon = TintBitmap(mouseIcon, Color.Yellow);
                stream1.Close();
            }

            // Loaded and tinted only on the first VTI start.
            if (pointIcon == null)
            {
                Assembly assembly2 = Assembly.GetExecutingAssembly();
                Stream stream2 = assembly2.GetManifestResourceStream("Ultrasound.Resources.measure_point.png");
                Bitmap bt2 = new Bitmap(stream2);
                pointIcon = TintBitmap(bt2, Color.Yellow);
                stream2.Close();
            }

            // The LVOT edit icon is scaled to 50×50 once; onDrawMeasureVTI draws it at a size of
            // its own.
            if (editIcon == null)
            {
                Assembly assembly3 = Assembly.GetExecutingAssembly();
                Stream stream3 = assembly3.GetManifestResourceStream("Ultrasound.Resources.icon_edit_green.png");
                Bitmap bt3 = new Bitmap(stream3);
                int width = 50;
                int height = 50;
                editIcon = new Bitmap(bt3, width, height);
                stream3.Close();
            }
            iconSize_record = (canvasHeight / 20) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Starts an E/A measurement. It clears the E, DT and A points and places the virtual
        /// pointer at (80,80).
        /// </summary>
        public void StartPWMeasureEARatio(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int mDoneX = canvasWidth / 3;
            int mDoneY = canvasHeight / 2;
            canvasInitY = canvasHeight / 2;
            touchDownTime = 0;
            measureType = PWMeasureViewType.EA_RATIO;
            EARatioMeasureStartPoint = null;
            EARatioMeasureAPoint = null;
            measureDTPoint = null;

            measureMousePoint = new PointF(80, 80);

            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream stream = assembly.GetManifestResourceStream("Ultrasound.Resources.pw_measure_pointer.png");
            whitePointIcon = new Bitmap(stream);
            stream.Close();
            greenPointIcon = TintBitmap(whitePointIcon, Color.LimeGreen);
            bluePointIcon = TintBitmap(whitePointIcon, ColorTranslator.FromHtml("#00FFFF"));
            yellowPointIcon = TintBitmap(whitePointIcon, Color.Yellow);

            if (mouseIcon == null)
            {
                Assembly assembly1 = Assembly.GetExecutingAssembly();
                Stream stream1 = assembly1.GetManifestResourceStream("Ultrasound.Resources.mouse_cursor.png");
                mouseIcon = new Bitmap(stream1);

                mousePressIcon = TintBitmap(mouseIcon, Color.Yellow);
                stream1.Close();
            }
            iconSize_record = (canvasHeight / 20) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Returns a new bitmap of the same size and pixel format in which every pixel takes the
        /// tint colour but keeps its own alpha; it returns null when the input is null.
        /// </summary>
        public static Bitmap TintBitmap(Bitmap inBitmap, Color tintColor)
        {
            if (inBitmap == null) return null;
            Bitmap bmp = new Bitmap(inBitmap.Width, inBitmap.Height, inBitmap.PixelFormat);
            using (Graphics gfx = Graphics.FromImage(bmp))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                // Rows one to three zero the source red, green and blue, row four passes alpha
                // through, and the last row adds the tint as a constant. A white pixel with alpha
                // 128 tinted with Color.Yellow becomes (255,255,0) with alpha 128.
                ColorMatrix tintMatrix = new ColorMatrix(new float[][]
                {
                  new float[] {0, 0, 0, 0,0},
                    new float[] {0, 0, 0, 0,0},
                      new float[] {0, 0, 0, 0,0},
                  new float[] {0,         0,         0,          1, 0},
                 new float[] {tintColor.R / 255f, tintColor.G / 255f, tintColor.B / 255f, 0, 1}
                });
                attributes.SetColorMatrix(tintMatrix);
                // Drawing through the attributes applies the matrix to each source pixel onto the
                // blank target.
                gfx.DrawImage(inBitmap, new Rectangle(0, 0, inBitmap.Width, inBitmap.Height),
                    0, 0, inBitmap.Width, inBitmap.Height,
                    GraphicsUnit.Pixel, attributes);
            }
            return bmp;
        }

        /// <summary>
        /// Draws an icon at a point, applying the given scale and offset. Pointer-dot icons are
        /// centred, and cursor icons hang from their top-left corner.
        /// </summary>
        public void DrawIcon(System.Drawing.Graphics canvasPW, Bitmap icon, PointF point, float sx, float sy, float tx, float ty)
        {
            // 目标圆点图标使用50px 其他的使用30px
            if (icon == whitePointIcon || icon == greenPointIcon || icon == bluePointIcon || icon == yellowPointIcon)
            {
                // Chosen by reference equality, so only the exact tinted instances created by the
                // Start methods get 50 pixels. This writes the shared static iconSize, which
                // heart-rate hit tests also read.
                iconSize = 50;
            }
            else
            {
                iconSize = 30;
            }
            // With scale 1 and offset 0, as every caller here passes, the point maps to itself.
            float transX = point.X * sx + tx;
            float transY = point.Y * sy + ty;

            // Cursor icons start at the point, so the cursor tip sits on it. Others are centred: a
            // 50-pixel dot at (200,150) is drawn from (175,125).
            bool mouseIconBool = ((icon == mouseIcon) || (icon == mousePressIcon));
            canvasPW.DrawImage(icon, transX - (mouseIconBool ? 0 : iconSize * sx / 2), transY - (mouseIconBool ? 0 : iconSize * sy / 2), iconSize * sx, iconSize * sy);
        }

        /// <summary>
        /// Draws the PI trace as two polylines, start to PSV and PSV to D. It then draws the anchor
        /// icons and labels, computes PSV, D, time-averaged velocity, PI, area and flow, and prints
        /// them along the bottom.
        /// </summary>
        public void onDrawMeasurePI(PaintEventArgs e, float[] matrixValues)
        {
            Graphics canvasPW = e.Graphics;

            // Fixed at scale 1 and offset 0, so every x * scale + offset below equals the raw
            // canvas coordinate.
            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;
            // Samples are only added after a start point exists, so piMeasureStartPoint.Value is
            // set whenever this list is not empty.
            if (piMeasureFirstPoints.Count > 0)
            {
                GraphicsPath linePath = new GraphicsPath();
                linePath.StartFigure();
                // The first polyline begins at the start point and joins each traced sample in
                // order.
                float lastX = (piMeasureStartPoint.Value).X * scaleX + transX;
                float lastY = (piMeasureStartPoint.Value).Y * scaleY + transY;

                for (int i = 0; i < piMeasureFirstPoints.Count; ++i)
                {
                    PointF point = piMeasureFirstPoints[i];
                    linePath.AddLine(lastX, lastY, point.X * scaleX + transX, point.Y * scaleY + transY);
                    lastX = point.X * scaleX + transX;
                    lastY = point.Y * scaleY + transY;
                }

                // A segment draws green once its closing anchor is fixed and yellow while it is
                // still being traced; the path is reset after drawing so the second segment is
                // stroked alone.
                if (measurePSPoint.HasValue)
                {
                    linePath.AddLine(lastX, lastY, measurePSPoint.Value.X * scaleX + transX, measurePSPoint.Value.Y * scaleY + transY);
                    lastX = (measurePSPoint.Value).X * scaleX + transX;
                    lastY = (measurePSPoint.Value).Y * scaleY + transY;
                    canvasPW.DrawPath(fixLinePaint, linePath);
                    linePath.Reset();
                }
                else
                {
                    canvasPW.DrawPath(editLinePaint, linePath);
                    linePath.Reset();
                }

                // The second polyline continues from the last point of the first, which is the PSV
                // point when it is set.
                if (piMeasureSecondPoints.Count > 0)
                {
                    for (int i = 0; i < piMeasureSecondPoints.Count; ++i)
                    {
                        PointF point = piMeasureSecondPoints[i];
                        linePath.AddLine(lastX, lastY, point.X * scaleX + transX, point.Y * scaleY + transY);
                        lastX = point.X * scaleX + transX;
                        lastY = point.Y * scaleY + transY;
                    }
                    if (piMeasureDPoint.HasValue)
                    {
                        linePath.AddLine(lastX, lastY, piMeasureDPoint.Value.X * scaleX + transX, piMeasureDPoint.Value.Y * scaleY + transY);
                        lastX = (piMeasureDPoint.Value).X * scaleX + transX;
                        lastY = (piMeasureDPoint.Value).Y * scaleY + transY;
                        canvasPW.DrawPath(fixLinePaint, linePath);
                    }
                    else
                    {
                        canvasPW.DrawPath(editLinePaint, linePath);
                    }
                }
            }

            // 图标绘制
            if (piMeasureStartPoint.HasValue)
            {
                // Anchor icons are drawn after the lines so they sit on top.
                DrawIcon(canvasPW, greenPointIcon, piMeasureStartPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (measurePSPoint.HasValue)
            {
                DrawIcon(canvasPW, greenPointIcon, measurePSPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (piMeasureDPoint.HasValue)
            {
                DrawIcon(canvasPW, greenPointIcon, piMeasureDPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (measureMousePoint.HasValue)
            {
                DrawIcon(canvasPW, isPressMouse ? mousePressIcon : mouseIcon, measureMousePoint.Value, scaleX, scaleY, transX, transY);
            }

            measureTextBrush.Color = Color.White;

            // Labels sit measureText.Size * 7 / 6 above their point, about 23 pixels for the
            // 20-pixel font. Before a start is placed, the EDV label follows the pointer in
            // yellow.
            if (!piMeasureStartPoint.HasValue)
            {
                float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "EDV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            else
            {
                float measureTextTransX = piMeasureStartPoint.Value.X * scaleX + transX;
                float measureTextTransY = (piMeasureStartPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "EDV", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            // The next anchor's yellow label follows the pointer only once it is more than deffer
            // pixels from the last fixed anchor.
            if (piMeasureStartPoint.HasValue && !measurePSPoint.HasValue)
            {
                if (Math.Sqrt((measureMousePoint.Value.X - piMeasureStartPoint.Value.X) * (measureMousePoint.Value.X - piMeasureStartPoint.Value.X) + (measureMousePoint.Value.Y - piMeasureStartPoint.Value.Y) * (measureMousePoint.Value.Y - piMeasureStartPoint.Value.Y)) > deffer)
                {
                    float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                    float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    DrawTextWithOutline(canvasPW, "PSV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
            }
            else if (measurePSPoint.HasValue && !piMeasureDPoint.HasValue)
            {
                if (Math.Sqrt((measureMousePoint.Value.X - measurePSPoint.Value.X) * (measureMousePoint.Value.X - measurePSPoint.Value.X) + (measureMousePoint.Value.Y - measurePSPoint.Value.Y) * (measureMousePoint.Value.Y - measurePSPoint.Value.Y)) > deffer)
                {
                    float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                    float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    DrawTextWithOutline(canvasPW, "D", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
            }

            if (measurePSPoint.HasValue)
            {
                float measureTextTransX = measurePSPoint.Value.X * scaleX + transX;
                float measureTextTransY = (measurePSPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "PSV", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            if (piMeasureDPoint.HasValue)
            {
                float measureTextTransX = piMeasureDPoint.Value.X * scaleX + transX;
                float measureTextTransY = (piMeasureDPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "D", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }

            measureTextBrush.Color = Color.Yellow;

            float psv = 0.0f;
            float edv = 0.0f;

            // Velocity is the baseline offset divided by pixelSpeedProportion. With baselineY 300,
            // point Y 200 and proportion 2, PSV is 50; with isReverse it would be -50.
            if (measurePSPoint.HasValue)
            {
                psv = ((isReverse ? measurePSPoint.Value.Y - baselineY : baselineY - measurePSPoint.Value.Y) / pixelSpeedProportion);
            }
            else if (piMeasureFirstPoints != null && piMeasureFirstPoints.Count > 0)
            {
                // Until PSV is fixed, the last traced sample gives a live value while tracing.
                psv = ((isReverse ? piMeasureFirstPoints[piMeasureFirstPoints.Count - 1].Y - baselineY : baselineY - piMeasureFirstPoints[piMeasureFirstPoints.Count - 1].Y) / pixelSpeedProportion);
            }

            if (piMeasureDPoint.HasValue)
            {
                edv = ((isReverse ? piMeasureDPoint.Value.Y - baselineY : baselineY - piMeasureDPoint.Value.Y) / pixelSpeedProportion);
            }
            else if (piMeasureSecondPoints != null && piMeasureSecondPoints.Count > 0)
            {
                edv = ((isReverse ? piMeasureSecondPoints[piMeasureSecondPoints.Count - 1].Y - baselineY : baselineY - piMeasureSecondPoints[piMeasureSecondPoints.Count - 1].Y) / pixelSpeedProportion);
            }

            float pi = 0.0f;
            float A = 0.0f;
            float S_TAV_max = 0.0f;
            float S = 0.0f;
            // The statistics need samples in both segments and nonzero PSV and D. A velocity of
            // exactly 0 leaves PI, TAV and flow at 0, which prints as blank.
            if (piMeasureFirstPoints.Count > 0 && piMeasureSecondPoints.Count > 0 && psv != 0 && edv != 0)
            {
                float sum_V = 0.0f;
                foreach (PointF point in piMeasureFirstPoints)
                {
                    sum_V += point.Y;
                }
                foreach (PointF point in piMeasureSecondPoints)
                {
                    sum_V += point.Y;
                }
                // The start point and the PSV and D anchors are added to the sum; the divisor
                // always counts these three slots, and an unset PSV or D adds 0.
                sum_V += piMeasureStartPoint.Value.Y;
                sum_V += (measurePSPoint.HasValue ? measurePSPoint.Value.Y : 0);
                sum_V += (piMeasureDPoint.HasValue ? piMeasureDPoint.Value.Y : 0);
                float avgV = sum_V / (piMeasureFirstPoints.Count + piMeasureSecondPoints.Count + 3);
                // The mean Y turns into a velocity the same way as PSV: baseline offset, sign set
                // by isReverse.
                float S_TAV_py = !isReverse ? baselineY - avgV : avgV - baselineY;
                S_TAV_max = S_TAV_py / pixelSpeedProportion;  // 坐标轴到绿点距离除以像素速度比就是实际速度；
                // With PSV 50, D 10 and a mean velocity of 20, PI is |40 / 20| = 2.00.
                pi = Math.Abs((psv - edv) / S_TAV_max); // 以絕對值方式計算 PI
                // With a mean velocity of 20 and diameter 2, this gives 20 * 4 * π * 15 ≈ 3769.91,
                // shown in ml/min.
                S = S_TAV_max * diameter * diameter * (float)Math.PI * 15;
            }

            // Area depends only on the diameter: 2 gives π * 4 / 4 ≈ 3.14. It is printed even
            // before any trace exists.
            A = diameter * diameter * (float)Math.PI / 4;
            // Values are laid out in sixths of the canvas width, on one or two rows above the
            // bottom edge; a value of 0 prints as a bare label.
            DrawTextWithOutline(canvasPW, "PSV: " + (psv == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm/s", psv)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth / 6, canvasHeight - iconSize_record - 5);
            DrawTextWithOutline(canvasPW, "D: " + (edv == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm/s", edv)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 2 / 6, canvasHeight - iconSize_record - 5);
            DrawTextWithOutline(canvasPW, "Area: " + (A == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm²", A)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 2 / 6, canvasHeight - iconSize_record * 2 - 5);
            DrawTextWithOutline(canvasPW, "PI: " + (pi == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2}", pi)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 3 / 6, canvasHeight - iconSize_record - 5);
            DrawTextWithOutline(canvasPW, "Diam: " + (diameter == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} mm", diameter * 10)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 3 / 6, canvasHeight - iconSize_record * 2 - 5);
            DrawTextWithOutline(canvasPW, "TAV Max: " + (S_TAV_max == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm/s", S_TAV_max)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 4 / 6, canvasHeight - iconSize_record - 5);
            DrawTextWithOutline(canvasPW, "VFM Max: " + (S == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} ml/min", S)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 4 / 6, canvasHeight - iconSize_record * 2 - 5);
        }

        /// <summary>
        /// Draws the VTI trace from start through the traced samples to the end point, with its
        /// icons and labels. It then shows the VTI value from the native library, the LVOT edit
        /// icon and diameter, and the stroke volume derived from them.
        /// </summary>
        public void onDrawMeasureVTI(PaintEventArgs e, float[] matrixValues)
        {
            Graphics canvasPW = e.Graphics;

            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;

            // Samples exist only after a start point is placed, so vtiMeasureStartPoint.Value is
            // set here.
            if (vtiMeasurePoints.Count > 0)
            {
                GraphicsPath linePath = new GraphicsPath();
                linePath.StartFigure();
                float lastX = (vtiMeasureStartPoint.Value).X * scaleX + transX;
                float lastY = (vtiMeasureStartPoint.Value).Y * scaleY + transY;

                for (int i = 0; i < vtiMeasurePoints.Count; ++i)
                {
                    PointF point = vtiMeasurePoints[i];
                    linePath.AddLine(lastX, lastY, point.X * scaleX + transX, point.Y * scaleY + transY);
                    lastX = point.X * scaleX + transX;
                    lastY = point.Y * scaleY + transY;
                }

                // The trace turns green once an end point is fixed, and stays yellow while it
                // follows the pointer.
                if (vtiMeasureEndPoint.HasValue)
                {
                    linePath.AddLine(lastX, lastY, vtiMeasureEndPoint.Value.X * scaleX + transX, vtiMeasureEndPoint.Value.Y * scaleY + transY);
                    lastX = (vtiMeasureEndPoint.Value).X * scaleX + transX;
                    lastY = (vtiMeasureEndPoint.Value).Y * scaleY + transY;
                    canvasPW.DrawPath(fixLinePaint, linePath);
                }
                else
                {
                    canvasPW.DrawPath(editLinePaint, linePath);
                }
            }

            measureTextBrush.Color = ColorTranslator.FromHtml("#FC92AF");

            if (vtiMeasureStartPoint.HasValue)
            {
                DrawIcon(canvasPW, greenPointIcon, vtiMeasureStartPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (vtiMeasureEndPoint.HasValue)
            {
                DrawIcon(canvasPW, greenPointIcon, vtiMeasureEndPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (measureMousePoint.HasValue)
            {
                DrawIcon(canvasPW, isPressMouse ? mousePressIcon : mouseIcon, measureMousePoint.Value, scaleX, scaleY, transX, transY);
            }

            measureTextBrush.Color = Color.White;

            // Before a start point exists, the label follows the pointer in yellow; afterwards it
            // is fixed at the start point in green.
            if (!vtiMeasureStartPoint.HasValue)
            {
                float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "EDV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            else
            {
                float measureTextTransX = vtiMeasureStartPoint.Value.X * scaleX + transX;
                float measureTextTransY = (vtiMeasureStartPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "EDV", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            // While tracing, the pointer's label appears only once it is more than deffer pixels
            // from the start point.
            if (!vtiMeasureEndPoint.HasValue && vtiMeasureStartPoint.HasValue)
            {
                if (Math.Sqrt((measureMousePoint.Value.X - vtiMeasureStartPoint.Value.X) * (measureMousePoint.Value.X - vtiMeasureStartPoint.Value.X) + (measureMousePoint.Value.Y - vtiMeasureStartPoint.Value.Y) * (measureMousePoint.Value.Y - vtiMeasureStartPoint.Value.Y)) > deffer)
                {
                    float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                    float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    DrawTextWithOutline(canvasPW, "EDV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
            }

            if (vtiMeasureEndPoint.HasValue)
            {
                float measureTextTransX = vtiMeasureEndPoint.Value.X * scaleX + transX;
                float measureTextTransY = (vtiMeasureEndPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "EDV", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }

            measureTextBrush.Color = Color.Yellow;

            float vti = 0.0f;

            // The VTI number comes from the native library, which accumulated the samples pushed
            // during Move; a value of 0 prints as a blank.
            vti = LibManager.libDalvovikGetParam(0, 36);
            DrawTextWithOutline(canvasPW, "VTI: " + (vti == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm", vti)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * (0f) + 70, canvasHeight - iconSize_record - 5);
            // The hit test on press in OnTouchEvent computes the centre of this same rectangle, so
            // the two must be moved together.
            canvasPW.DrawImage(editIcon, canvasWidth * (0.25f) + 70, canvasHeight - (iconSize_record * 1.5f) - 5, iconSize_record * 1.2f, iconSize_record * 1.2f);
            // LVOT_Diam is -1 until setLVOTDiam supplies a value, and any negative value shows
            // dashes.
            DrawTextWithOutline(canvasPW, Resources.cardiac_lvot_diam + " " + (LVOT_Diam < 0 ? "--- cm" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm", LVOT_Diam)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * (0.25f) + iconSize_record * 1.2f + 70, canvasHeight - iconSize_record - 5);
            // SV keeps its previous value while the native VTI is 0. With LVOT_Diam 2 and VTI 20,
            // SV is π * 1² * 20 ≈ 62.83.
            if (vti != 0.0f)
            {
                SV = Math.PI * Math.Pow((double)(LVOT_Diam / 2), 2) * vti;
            }
            DrawTextWithOutline(canvasPW, "SV: " + (LVOT_Diam < 0 ? "--- ml" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm", SV)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * (0.5f) + iconSize_record * 1.2f + 70, canvasHeight - iconSize_record - 5);
        }

        /// <summary>
        /// Draws the RI points, PSV and EDV, with their labels. Once PSV is set, it shows PSV, EDV,
        /// the S/D ratio and RI along the bottom.
        /// </summary>
        public void onDrawMeasureRPE(PaintEventArgs e, float[] matrixValues)
        {
            Graphics canvasPW = e.Graphics;

            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;

            // A selected point is drawn yellow so the user can see which point the next pointer
            // moves will drag.
            if (measurePSPoint.HasValue)
            {
                DrawIcon(canvasPW, isSelectedPSPoint ? yellowPointIcon : greenPointIcon, measurePSPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (riMeasureEDPoint.HasValue)
            {
                DrawIcon(canvasPW, isSelectedEDPoint ? yellowPointIcon : greenPointIcon, riMeasureEDPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (measureMousePoint.HasValue)
            {
                DrawIcon(canvasPW, isPressMouse ? mousePressIcon : mouseIcon, measureMousePoint.Value, scaleX, scaleY, transX, transY);
            }

            measureTextBrush.Color = Color.White;

            // Before PSV is placed, its label follows the pointer; afterwards it is yellow while
            // selected and green otherwise.
            if (!measurePSPoint.HasValue)
            {
                float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "PSV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            else if (isSelectedPSPoint)
            {
                float measureTextTransX = measurePSPoint.Value.X * scaleX + transX;
                float measureTextTransY = (measurePSPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "PSV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            else
            {
                float measureTextTransX = measurePSPoint.Value.X * scaleX + transX;
                float measureTextTransY = (measurePSPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                DrawTextWithOutline(canvasPW, "PSV", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }

            // The EDV label follows the pointer only after PSV is fixed and before EDV is placed.
            if (measurePSPoint.HasValue)
            {
                if (!riMeasureEDPoint.HasValue)
                {
                    float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                    float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    DrawTextWithOutline(canvasPW, "EDV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
                else if (isSelectedEDPoint)
                {
                    float measureTextTransX = riMeasureEDPoint.Value.X * scaleX + transX;
                    float measureTextTransY = (riMeasureEDPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    DrawTextWithOutline(canvasPW, "EDV", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
                else
                {
                    float measureTextTransX = riMeasureEDPoint.Value.X * scaleX + transX;
                    float measureTextTransY = (riMeasureEDPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    DrawTextWithOutline(canvasPW, "EDV", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
            }

            measureTextBrush.Color = Color.Yellow;

            float psv = 0.0f;
            float edv = 0.0f;

            // Both velocities use the baseline offset divided by pixelSpeedProportion, with the
            // sign flipped by isReverse.
            if (measurePSPoint.HasValue)
            {
                float temp_psv = isReverse ? measurePSPoint.Value.Y - baselineY : baselineY - measurePSPoint.Value.Y;
                psv = temp_psv / pixelSpeedProportion;
            }

            if (riMeasureEDPoint.HasValue)
            {
                float temp_edv = isReverse ? riMeasureEDPoint.Value.Y - baselineY : baselineY - riMeasureEDPoint.Value.Y;
                edv = temp_edv / pixelSpeedProportion;
            }

            // Nothing is printed until PSV is nonzero, and the ratios stay 0 (blank) until EDV is
            // nonzero as well.
            if (psv != 0.0f)
            {
                float ri = 0.0f;
                float sd = 0.0f;
                if (edv != 0)
                {
                    // With PSV 60 and EDV 15, RI is |45 / 60| = 0.75 and S/D is 4.00.
                    ri = Math.Abs((psv - edv) / psv);
                    sd = Math.Abs(psv / edv);
                }

                DrawTextWithOutline(canvasPW, "PSV: " + (psv == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2}cm/s", psv)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth / 16, canvasHeight - iconSize_record - 5);
                DrawTextWithOutline(canvasPW, "EDV: " + (edv == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2}cm/s", edv)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 5 / 16, canvasHeight - iconSize_record - 5);
                DrawTextWithOutline(canvasPW, "S/D: " + (sd == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2}", sd)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 9 / 16, canvasHeight - iconSize_record - 5);
                DrawTextWithOutline(canvasPW, "RI: " + (ri == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2}", ri)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 13 / 16, canvasHeight - iconSize_record - 5);
            }
        }

        /// <summary>
        /// Draws the E, DT and A points with their labels and the dashed E-to-DT connector. It then
        /// shows E and A velocity, their ratio, DT time in ms and the DT slope.
        /// </summary>
        public void onDrawMeasureEARatio(PaintEventArgs e, float[] matrixValues)
        {
            Graphics canvasPW = e.Graphics;

            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;

            // Each point is drawn yellow while selected and green otherwise.
            if (EARatioMeasureStartPoint.HasValue)
            {
                DrawIcon(canvasPW, isSelectedEPoint ? yellowPointIcon : greenPointIcon, EARatioMeasureStartPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (measureDTPoint.HasValue)
            {
                DrawIcon(canvasPW, isSelectedDTPoint ? yellowPointIcon : greenPointIcon, measureDTPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (EARatioMeasureAPoint.HasValue)
            {
                DrawIcon(canvasPW, isSelectedAPoint ? yellowPointIcon : greenPointIcon, EARatioMeasureAPoint.Value, scaleX, scaleY, transX, transY);
            }

            if (measureMousePoint.HasValue)
            {
                DrawIcon(canvasPW, isPressMouse ? mousePressIcon : mouseIcon, measureMousePoint.Value, scaleX, scaleY, transX, transY);
            }

            measureTextBrush.Color = Color.White;

            // The E label follows the pointer until E is placed, then sits on E in yellow while E
            // is selected and in green otherwise.
            if (!EARatioMeasureStartPoint.HasValue)
            {
                float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                measureTextBrush.Color = Color.LimeGreen;
                DrawTextWithOutline(canvasPW, "E", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            else if (isSelectedEPoint)
            {
                float measureTextTransX = EARatioMeasureStartPoint.Value.X * scaleX + transX;
                float measureTextTransY = (EARatioMeasureStartPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                measureTextBrush.Color = Color.LimeGreen;
                DrawTextWithOutline(canvasPW, "E", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }
            else
            {
                float measureTextTransX = EARatioMeasureStartPoint.Value.X * scaleX + transX;
                float measureTextTransY = (EARatioMeasureStartPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                measureTextBrush.Color = Color.LimeGreen;
                DrawTextWithOutline(canvasPW, "E", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
            }

            // After E, the DT label follows the pointer once it is more than deffer pixels from E.
            if (EARatioMeasureStartPoint.HasValue)
            {
                if (!measureDTPoint.HasValue)
                {
                    if (Math.Sqrt((measureMousePoint.Value.X - EARatioMeasureStartPoint.Value.X) * (measureMousePoint.Value.X - EARatioMeasureStartPoint.Value.X) + (measureMousePoint.Value.Y - EARatioMeasureStartPoint.Value.Y) * (measureMousePoint.Value.Y - EARatioMeasureStartPoint.Value.Y)) > deffer)
                    {
                        float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                        float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                        measureTextBrush.Color = Color.Yellow;
                        DrawTextWithOutline(canvasPW, "DT", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                    }
                }
                else if (isSelectedDTPoint)
                {
                    float measureTextTransX = measureDTPoint.Value.X * scaleX + transX;
                    float measureTextTransY = (measureDTPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    measureTextBrush.Color = Color.LimeGreen;
                    DrawTextWithOutline(canvasPW, "DT", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
                else
                {
                    float measureTextTransX = measureDTPoint.Value.X * scaleX + transX;
                    float measureTextTransY = (measureDTPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    measureTextBrush.Color = Color.LimeGreen;
                    DrawTextWithOutline(canvasPW, "DT", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
            }

            // After DT, the A label follows the pointer once it is more than deffer pixels from
            // DT.
            if (measureDTPoint.HasValue)
            {
                if (!EARatioMeasureAPoint.HasValue)
                {
                    if (Math.Sqrt((measureMousePoint.Value.X - measureDTPoint.Value.X) * (measureMousePoint.Value.X - measureDTPoint.Value.X) + (measureMousePoint.Value.Y - measureDTPoint.Value.Y) * (measureMousePoint.Value.Y - measureDTPoint.Value.Y)) > deffer)
                    {
                        float measureTextTransX = measureMousePoint.Value.X * scaleX + transX;
                        float measureTextTransY = (measureMousePoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                        measureTextBrush.Color = Color.LimeGreen;
                        DrawTextWithOutline(canvasPW, "A", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                    }
                }
                else if (isSelectedAPoint)
                {
                    float measureTextTransX = EARatioMeasureAPoint.Value.X * scaleX + transX;
                    float measureTextTransY = (EARatioMeasureAPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    measureTextBrush.Color = Color.LimeGreen;
                    DrawTextWithOutline(canvasPW, "A", measureText, editPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
                else
                {
                    float measureTextTransX = EARatioMeasureAPoint.Value.X * scaleX + transX;
                    float measureTextTransY = (EARatioMeasureAPoint.Value.Y - measureText.Size * 7 / 6) * scaleY + transY;
                    measureTextBrush.Color = Color.LimeGreen;
                    DrawTextWithOutline(canvasPW, "A", measureText, fixPaint, outlinePaint, measureTextTransX, measureTextTransY);
                }
            }

            // 绘制连接线
            if (EARatioMeasureStartPoint.HasValue)
            {
                // The path is rebuilt each paint. Before DT exists it runs from E to the pointer;
                // afterwards it runs from E to DT.
                mPathEDT.Reset();
                mPathEDT.StartFigure();

                if (!measureDTPoint.HasValue)
                {
                    mPathEDT.AddLine(EARatioMeasureStartPoint.Value.X, EARatioMeasureStartPoint.Value.Y, measureMousePoint.Value.X, measureMousePoint.Value.Y);
                    paintDash.Color = Color.Yellow;
                    canvasPW.DrawPath(paintDash, mPathEDT);
                }
                else if (isSelectedEPoint || isSelectedDTPoint)
                {
                    // The connector stays yellow while either of its ends is selected.
                    mPathEDT.AddLine(EARatioMeasureStartPoint.Value.X, EARatioMeasureStartPoint.Value.Y, measureDTPoint.Value.X, measureDTPoint.Value.Y);
                    paintDash.Color = Color.Yellow;
                    canvasPW.DrawPath(paintDash, mPathEDT);
                }
                else
                {
                    mPathEDT.AddLine(EARatioMeasureStartPoint.Value.X, EARatioMeasureStartPoint.Value.Y, measureDTPoint.Value.X, measureDTPoint.Value.Y);
                    paintDash.Color = Color.LimeGreen;
                    canvasPW.DrawPath(paintDash, mPathEDT);
                }
            }

            measureTextBrush.Color = Color.Yellow;

            float eval = 0.0f;
            float aval = 0.0f;
            float eaRatio = 0.0f;
            float DTS = 0.0f;
            float dtS = 0.0f;
            // E and A velocities use the same baseline rule as the other views.
            if (EARatioMeasureStartPoint.HasValue)
            {
                float temp_psv = isReverse ? EARatioMeasureStartPoint.Value.Y - baselineY : baselineY - EARatioMeasureStartPoint.Value.Y;
                eval = temp_psv / pixelSpeedProportion;
            }
            if (EARatioMeasureAPoint.HasValue)
            {
                float temp_edv = isReverse ? EARatioMeasureAPoint.Value.Y - baselineY : baselineY - EARatioMeasureAPoint.Value.Y;
                aval = temp_edv / pixelSpeedProportion;
            }
            // With E at 80 and A at 40, the ratio is 2.00; it stays 0 until both are nonzero.
            if (eval != 0.0f && aval != 0.0f)
            {
                eaRatio = eval / aval;
            }

            // The canvas distance is converted to buffer columns, then to seconds. With E at X
            // 400, DT at X 511, a 1000-wide canvas, an 800-column buffer and 444 fps: 111 px gives
            // 88.8 columns, which is 0.2 s, shown as 200.00 ms.
            if (EARatioMeasureStartPoint.HasValue && measureDTPoint.HasValue)
            {
                float pxDistance = Math.Abs((float)(measureDTPoint.Value.X - EARatioMeasureStartPoint.Value.X));
                float bitmapXCoordinatesDistance = pxDistance / ((float)canvasWidth) * ((float)bitmapBuffer_width);
                DTS = bitmapXCoordinatesDistance / m_strPWPara_FPS;
            }

            // Slope is E velocity divided by DT seconds, so 80 / 0.2 gives 400 cm/s².
            if (eval != 0.0f && DTS != 0.0f)
            {
                dtS = eval / DTS;
            }

            // The shared result brush is set green here, which also affects the other views that
            // use it.
            pwPaintBrush.Color = Color.LimeGreen;

            DrawTextWithOutline(canvasPW, "E Val: " + (eval == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm/s", eval)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 5 / 20, canvasHeight - iconSize_record * 2 - 5);
            DrawTextWithOutline(canvasPW, "A Val: " + (aval == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm/s", aval)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 9 / 20, canvasHeight - iconSize_record * 2 - 5);
            DrawTextWithOutline(canvasPW, "E/A Ratio: " + (eaRatio == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2}", eaRatio)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 13 / 20, canvasHeight - iconSize_record * 2 - 5);
            DrawTextWithOutline(canvasPW, "DT: " + (DTS == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} ms", DTS * 1000)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 5 / 20, canvasHeight - iconSize_record - 5);
            DrawTextWithOutline(canvasPW, "DT Slope: " + (dtS == 0 ? "" : string.Format(CultureInfo.InvariantCulture, "{0:F2} cm/s²", dtS)), pwPaint, pwPaintBrush, outlinePaint, canvasWidth * 9 / 20, canvasHeight - iconSize_record - 5);
        }

        /// <summary>
        /// Paints the heart-rate span: two dashed vertical lines at the markers, the T and HR text,
        /// the marker icons, the midpoint handle and, after a long press, the delete button.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx, int imageHeightPx)
        {
            Graphics canvasPW = e.Graphics;

            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;

            float p1X = point1.X * scaleX + transX;
            float p1Y = point1.Y * scaleY + transY;
            float p2X = point2.X * scaleX + transX;
            float p2Y = point2.Y * scaleY + transY;
            float topp1X = pointTop1.X * scaleX + transX;
            float topp1Y = pointTop1.Y * scaleY + transY;
            float bottomp1X = pointBottom1.X * scaleX + transX;
            float bottomp1Y = pointBottom1.Y * scaleY + transY;
            float topp2X = pointTop2.X * scaleX + transX;
            float topp2Y = pointTop2.Y * scaleY + transY;
            float bottomp2X = pointBottom2.X * scaleX + transX;
            float bottomp2Y = pointBottom2.Y * scaleY + transY;

            double H = point2.X - point1.X;
            double V = point2.Y - point1.Y;

            // A new dashed green pen is built on every paint and used for both vertical lines.
            paint = new Pen(Color.LimeGreen, 3);
            paint.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            paint.DashPattern = new float[] { 3, 3 }; // 虛線樣式
            paint.DashOffset = 0;
            mPath.Reset();
            mPath.StartFigure();
            mPath.AddLine(topp1X, topp1Y, bottomp1X, bottomp1Y);
            canvasPW.DrawPath(paint, mPath);

            mPath.Reset();
            mPath.StartFigure();
            mPath.AddLine(topp2X, topp2Y, bottomp2X, bottomp2Y);
            canvasPW.DrawPath(paint, mPath);

            timeTextBrush.Color = Color.LimeGreen;
            // Text sits at X 70 and at half the width plus 70, iconSize plus 10 pixels above the
            // bottom.
            DrawTextWithOutline(canvasPW, "T = " + string.Format(CultureInfo.InvariantCulture, "{0:F2}", T) + " s", timeText, timeTextBrush, outlinePaint, (float)(70), canvasHeight - iconSize - 10);
            DrawTextWithOutline(canvasPW, "HR = " + string.Format(CultureInfo.InvariantCulture, "{0:F2}", hearRate) + " bpm", timeText, timeTextBrush, outlinePaint, (float)(70 + canvasWidth / 2), canvasHeight - iconSize - 10);

            // In both branches below, only the icons with ids 0 and 1 reach DrawImage; the offset
            // for ids 2 to 5 is computed but those icons are not drawn.
            foreach (PlusIcons icon in plusIcons)
            {
                float transX1 = icon.GetX() * scaleX + transX;
                float transY1 = icon.GetY() * scaleY + transY;
                if (icon.GetID() == 2 || icon.GetID() == 3 || icon.GetID() == 4 || icon.GetID() == 5)
                {
                    if (mode == EnumMode.MODE_M)
                    {
                        transX1 -= plusIcons[2].GetWidthOfBall() / 2;
                        transY1 -= plusIcons[2].GetWidthOfBall() / 2;
                    }
                }
                else
                {
                    // Centres the icon by shifting half of the shared iconSize, because
                    // GetWidthOfBall returns that static value rather than the bitmap's width.
                    transX1 -= plusIcons[0].GetWidthOfBall() / 2;
                    transY1 -= plusIcons[0].GetWidthOfBall() / 2;
                }
                if (mode == EnumMode.MODE_M)
                {
                    if (icon.GetID() == 0 || icon.GetID() == 1)
                    {
                        canvasPW.DrawImage(icon.GetBitmap(), transX1, transY1, iconSize * scaleX, iconSize * scaleY);
                    }
                }
                else
                {
                    if (!(icon.GetID() == 2 || icon.GetID() == 3 || icon.GetID() == 4 || icon.GetID() == 5))
                    {
                        canvasPW.DrawImage(icon.GetBitmap(), transX1, transY1, iconSize * scaleX, iconSize * scaleY);
                    }
                }
            }

            // The handle is drawn from pointMid, which Move keeps at the integer midpoint of the
            // two markers.
            float transX2 = pointMid.X * scaleX + transX;
            float transY2 = pointMid.Y * scaleY + transY;

            transX2 -= midBall.GetWidthOfBall() / 2;
            transY2 -= midBall.GetWidthOfBall() / 2;

            canvasPW.DrawImage(midBall.GetBitmap(), transX2, transY2, iconSize * scaleX, iconSize * scaleY);

            //刪除按鈕比較大
            if (canDelete)
            {
                // The delete button follows the marker chosen by deleteBallID, 10 pixels higher.
                // It is always drawn at 45×45, while its centring offset uses iconSize.
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float transXdel = pointDelete.X * scaleX + transX;
                float transYdel = pointDelete.Y * scaleY + transY;

                transXdel -= deleteBall.GetWidthOfBall() / 2;
                transYdel -= deleteBall.GetWidthOfBall() / 2;
                canvasPW.DrawImage(deleteBall.GetBitmap(), transXdel, transYdel, 45, 45);
            }
        }

        /// <summary>
        /// Set when a press lands on the shown delete button; GetDoDelet exposes it, and
        /// StartMeasure clears it.
        /// </summary>
        private bool doDelete;

        /// <summary>
        /// Handles a press, move or release and returns true when the current press hit something,
        /// which is any press in PW mode. Heart-rate presses grab the midpoint handle or a marker;
        /// other types move the virtual pointer relatively, and short clicks place, remove or
        /// select points.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;
            int mDialogX = e.X;
            // Heart-rate hit tests and drags use the fixed marker row instead of the pointer's Y,
            // so only horizontal travel counts.
            int mDialogY = (int)canvasInitY;
            int mDoneX = e.X;
            int mDoneY = e.Y;

            double dox, doy, doz, midDoz;
            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    // The press time is compared on release to tell a click from a drag.
                    touchDownTime = DateTimeOffset.Now.ToUnixTimeMilliseconds();
                    isPressMouse = true;
                    touchDownPoint = new PointF(e.X, e.Y);
                    // In PW mode every press sets DRAG, so the method returns true even when the
                    // press misses everything.
                    if (mode == EnumMode.MODE_PW)
                    {
                        if (measureType == PWMeasureViewType.VTI && vtiMeasureStartPoint != null && vtiMeasurePoints.Count > 0 && vtiMeasureEndPoint != null)
                        {
                            // These are the centre of the LVOT edit icon as drawn by
                            // onDrawMeasureVTI; a press within iconSize_record of it arms the LVOT
                            // edit callback.
                            float lvotEditX = canvasWidth * (0.25f) + 70 + iconSize_record * 1.2f / 2;
                            float lvotEditY = canvasHeight - (iconSize_record * 1.5f) - 5 + iconSize_record * 1.2f / 2;
                            dox = lvotEditX - mDoneX;
                            doy = lvotEditY - mDoneY;
                            doz = Math.Sqrt(Math.Pow(dox, 2) + Math.Pow(doy, 2));
                            if (doz < iconSize_record)
                            {
                                triggerLVOTEdit = true;
                            }
                        }
                        touchMode = TouchMode.DRAG;
                    }
                    if (measureType == PWMeasureViewType.HR)
                    {
                        // -1 means no marker until the hit test below finds one.
                        balID = -1;
                        if (mode == EnumMode.MODE_PW)
                        {
                            float midX = pointMid.X * scaleX + transX;
                            float midY = pointMid.Y * scaleY + transY;

                            dox = midX - mDoneX;
                            doy = midY - mDialogY;
                            midDoz = Math.Sqrt(Math.Pow(dox, 2) + Math.Pow(doy, 2));
                            // The midpoint handle is hit within twice the icon width, measured on
                            // the marker row.
                            if (midDoz < midBall.GetWidthOfBall() * 2)
                            {
                                touchMode = TouchMode.MOVE;
                                mMotionDownX = mDoneX;
                                mMotionDownY = mDialogY;
                                mScrollX = pointMid.X;
                                mScrollY = pointMid.Y;
                            }
                            // Only the two marker icons, ids 0 and 1, are tested.
                            foreach (PlusIcons icon in plusIcons)
                            {
                                if (icon.GetID() == 0 || icon.GetID() == 1)
                                {
                                    float iconX = icon.GetX() * scaleX + transX;
                                    float iconY = icon.GetY() * scaleY + transY;

                                    dox = iconX - mDoneX;
                                    doy = iconY - mDialogY;
                                    doz = Math.Sqrt(Math.Pow(dox, 2) + Math.Pow(doy, 2));
                                    //判断
                                    if (canDelete && icon.GetID() == deleteBallID)
                                    {
                                        // A press on the marker that carries a visible delete
                                        // button confirms the delete. Any other press hides the
                                        // button.
                                        if (doz < icon.GetWidthOfBall())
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
                                    // A marker within three icon widths wins only if it is at
                                    // least as close as the midpoint handle; otherwise the MOVE
                                    // set above stands.
                                    if (doz < icon.GetWidthOfBall() * 3)
                                    {
                                        if (doz <= midDoz)
                                        {
                                            balID = icon.GetID();
                                            touchMode = TouchMode.DRAG;
                                            mMotionDownX = mDoneX;
                                            mMotionDownY = mDialogY;
                                            mScrollX = icon.GetX();
                                            mScrollY = icon.GetY();
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        //初始Mmode调价数据
                        if (mode == EnumMode.MODE_M)
                        {
                            // M mode uses a tighter radius for the midpoint handle, 1.5 widths,
                            // and tests the markers only when the handle was missed.
                            float midX = pointMid.X * scaleX + transX;
                            float midY = pointMid.Y * scaleY + transY;

                            dox = midX - mDoneX;
                            doy = midY - mDialogY;
                            midDoz = Math.Sqrt(Math.Pow(dox, 2) + Math.Pow(doy, 2));
                            if (midDoz < midBall.GetWidthOfBall() * 1.5)
                            {
                                touchMode = TouchMode.MOVE;
                                mMotionDownX = mDoneX;
                                mMotionDownY = mDialogY;
                                mScrollX = pointMid.X;
                                mScrollY = pointMid.Y;
                            }

                            if (touchMode != TouchMode.MOVE)
                            {
                                foreach (PlusIcons icon in plusIcons)
                                {
                                    if (icon.GetID() == 0 || icon.GetID() == 1)
                                    {
                                        float iconX = icon.GetX() * scaleX + transX;
                                        float iconY = icon.GetY() * scaleY + transY;

                                        dox = iconX - mDoneX;
                                        doy = iconY - mDialogY;
                                        doz = Math.Sqrt(Math.Pow(dox, 2) + Math.Pow(doy, 2));
                                        //判断
                                        if (canDelete && icon.GetID() == deleteBallID)
                                        {
                                            if (doz < icon.GetWidthOfBall())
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
                                        if (doz < icon.GetWidthOfBall() * 3)
                                        {
                                            if (doz <= midDoz)
                                            {
                                                balID = icon.GetID();
                                                touchMode = TouchMode.DRAG;
                                                mMotionDownX = mDoneX;
                                                mMotionDownY = mDialogY;
                                                mScrollX = icon.GetX();
                                                mScrollY = icon.GetY();
                                                break;
                                            }
                                        }
                                    }
                                }
                                // This break leaves the switch early, so for a press that hits
                                // nothing in M mode the canDelete reset below is skipped and the
                                // method returns false.
                                if (touchMode != TouchMode.DRAG)
                                {
                                    break;
                                }
                            }
                        }
                        // Any heart-rate press hides the delete button.
                        canDelete = false;
                    }
                    break;
                case AppConstant.MotionEvent.Move:
                    if (measureType == PWMeasureViewType.HR)
                    {
                        // Moving the midpoint handle shifts both markers by the same dx. dy is 0
                        // because both ends of the vertical delta use canvasInitY.
                        if (touchMode == TouchMode.MOVE)
                        {
                            float mScrollXs = (float)((int)mScrollX + (e.X - mMotionDownX) / scaleX);
                            float mScrollYs = (float)((int)mScrollY + (mDialogY - mMotionDownY) / scaleY);

                            double dx = mScrollXs - pointMid.X;
                            double dy = mScrollYs - pointMid.Y;

                            // dx is clamped so neither marker leaves the canvas. With point1.X 50,
                            // point2.X 150 and dx -80, dx becomes -50 and the pair moves to 0 and
                            // 100.
                            if (((point1.X + dx) * scaleX + transX) < 0)
                            {
                                dx = ((int)(0 - transX) / scaleX) - point1.X;
                            }
                            else if (((point1.X + dx) * scaleX + transX) > canvasWidth)
                            {
                                dx = ((int)(canvasWidth - transX) / scaleX) - point1.X;
                            }
                            if (((point2.X + dx) * scaleX + transX) < 0)
                            {
                                dx = ((int)(0 - transX) / scaleX) - point2.X;
                            }
                            else if (((point2.X + dx) * scaleX + transX) > canvasWidth)
                            {
                                dx = ((int)(canvasWidth - transX) / scaleX) - point2.X;
                            }

                            // The icons hold their own copies of the marker points, so they are
                            // moved first.
                            foreach (PlusIcons icon in plusIcons)
                            {
                                if (icon.GetID() == 0 || icon.GetID() == 1)
                                {
                                    icon.SetX((int)(icon.GetX() + dx));
                                    icon.SetY((int)(icon.GetY() + dy));
                                }
                            }

                            // Then the marker points, vertical lines and midpoint are copied back
                            // from the icons.
                            point1.X = plusIcons[0].GetX();
                            point1.Y = plusIcons[0].GetY();
                            point2.X = plusIcons[1].GetX();
                            point2.Y = plusIcons[1].GetY();

                            pointMid.X = (point1.X + point2.X) / 2;
                            pointMid.Y = (point1.Y + point2.Y) / 2;

                            pointTop1.X = pointBottom1.X = point1.X;
                            pointTop2.X = pointBottom2.X = point2.X;
                        }
                        else if (touchMode == TouchMode.DRAG)
                        {
                            // balID stays -1 when a PW press missed both markers, and then nothing
                            // moves.
                            if (balID > -1)
                            {
                                float mScrollXs = (float)((int)mScrollX + (e.X - mMotionDownX) / scaleX);
                                float mScrollYs = (float)((int)mScrollY + (mDialogY - mMotionDownY) / scaleY);

                                // X is clamped to the canvas; Y stays on the marker row.
                                if (mScrollXs * scaleX + transX < 0)
                                {
                                    mScrollXs = (0f - transX) / scaleX;
                                }
                                else if (mScrollXs * scaleX + transX > canvasWidth)
                                {
                                    mScrollXs = (canvasWidth - transX) / scaleX;
                                }
                                plusIcons[balID].SetX((int)(mScrollXs));
                                plusIcons[balID].SetY((int)(mScrollYs));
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
                                pointTop1.X = pointBottom1.X = point1.X;
                                pointTop2.X = pointBottom2.X = point2.X;
                                pointMid.X = (point1.X + point2.X) / 2;
                                pointMid.Y = (point1.Y + point2.Y) / 2;
                            }
                        }
                        else
                        {
                            // No handle or marker is grabbed; only the counter read by GetImgDX
                            // changes.
                            dx_move++;
                        }
                        // Every heart-rate move recomputes T and HR, even when nothing moved.
                        CalHeartRate();
                    }
                    else if (measureType == PWMeasureViewType.PI || measureType == PWMeasureViewType.RI || measureType == PWMeasureViewType.VTI || measureType == PWMeasureViewType.EA_RATIO)
                    {
                        // The travel since the previous event moves the virtual pointer, which is
                        // clamped to 0 up to the canvas size minus 5 on each axis.
                        float moveX = (e.X - touchDownPoint.X) / scaleX;
                        float moveY = (e.Y - touchDownPoint.Y) / scaleY;
                        float newX = Math.Max(measureMousePoint.Value.X + moveX, 0);
                        newX = Math.Min(newX, canvasWidth - 5);
                        float newPointY = Math.Max(measureMousePoint.Value.Y + moveY, 0);
                        newPointY = Math.Min(newPointY, canvasHeight - 5);

                        measureMousePoint = new PointF(newX, newPointY);

                        // In RI, a selected point moves by the same delta as the pointer, clamped
                        // to 0 up to the full canvas size.
                        if (measureType == PWMeasureViewType.RI)
                        {
                            if (isSelectedPSPoint && measurePSPoint.HasValue)
                            {
                                float newX_2 = Math.Min(Math.Max(measurePSPoint.Value.X + moveX, 0), canvasWidth);
                                float newPointY_2 = Math.Min(Math.Max(measurePSPoint.Value.Y + moveY, 0), canvasHeight);
                                System.Console.WriteLine("VelvizoDEBUG measurePSPoint newX:" + newX_2.ToString() + "newY:" + newPointY_2.ToString());
                                measurePSPoint = new PointF(newX_2, newPointY_2);
                            }
                            if (isSelectedEDPoint && riMeasureEDPoint.HasValue)
                            {
                                float newX_2 = Math.Min(Math.Max(riMeasureEDPoint.Value.X + moveX, 0), canvasWidth);
                                float newPointY_2 = Math.Min(Math.Max(riMeasureEDPoint.Value.Y + moveY, 0), canvasHeight);
                                riMeasureEDPoint = new PointF(newX_2, newPointY_2);
                            }
                        }
                        else if (measureType == PWMeasureViewType.PI)
                        {
                            // Tracing the first PI segment. Moving left of the start clears both
                            // traces. Otherwise samples at or beyond the pointer's whole-pixel
                            // column are dropped, and the pointer is appended.
                            if (piMeasureStartPoint.HasValue && !measurePSPoint.HasValue && !piMeasureDPoint.HasValue) // 绘制点D前一刻
                            {
                                float newPointX = measureMousePoint.Value.X;
                                if (newPointX < piMeasureStartPoint.Value.X)
                                {
                                    piMeasureFirstPoints.Clear();
                                    piMeasureSecondPoints.Clear();
                                }
                                else
                                {
                                    // Example: with samples at X 101, 102 and 103 and the pointer
                                    // at 102.4, the samples at 102 (same column) and 103 (greater)
                                    // go, leaving 101 and 102.4.
                                    piMeasureFirstPoints.RemoveAll(delegate (PointF point)
                                    {
                                        return (point.X > newPointX) || ((int)point.X == (int)newPointX);
                                    });
                                    piMeasureFirstPoints.Add(new PointF(newPointX, measureMousePoint.Value.Y));
                                }
                            }
                            else if (piMeasureStartPoint.HasValue && measurePSPoint.HasValue && !piMeasureDPoint.HasValue) // 绘制点E前一刻
                            {
                                // Tracing the second segment works the same way, relative to the
                                // PSV point, and leaves the first trace intact.
                                float newPointX = measureMousePoint.Value.X;
                                if (newPointX < measurePSPoint.Value.X)
                                {
                                    piMeasureSecondPoints.Clear();
                                }
                                else
                                {
                                    piMeasureSecondPoints.RemoveAll(delegate (PointF point)
                                    {
                                        return (point.X > newPointX) || ((int)point.X == (int)newPointX);
                                    });
                                    piMeasureSecondPoints.Add(new PointF(newPointX, measureMousePoint.Value.Y));
                                }
                            }
                        }
                        else if (measureType == PWMeasureViewType.VTI)
                        {
                            // VTI tracing follows the same column rule. Moving left of the start
                            // clears the trace and zeroes the native value.
                            if (vtiMeasureStartPoint.HasValue && !vtiMeasureEndPoint.HasValue)  // 绘制终止点前一刻
                            {
                                float newPointX = measureMousePoint.Value.X;
                                if (newPointX < vtiMeasureStartPoint.Value.X)
                                {
                                    vtiMeasurePoints.Clear();
                                    LibManager.libDalvovikSetParam(0, 36, 0.0f, 0);
                                }
                                else
                                {
                                    vtiMeasurePoints.RemoveAll(delegate (PointF point)
                                    {
                                        return (point.X > newPointX) || ((int)point.X == (int)newPointX);
                                    });
                                    vtiMeasurePoints.Add(new PointF(newPointX, measureMousePoint.Value.Y));
                                    float[] intArray = new float[] { newPointX, measureMousePoint.Value.Y };
                                    // Each accepted sample is also sent to the native library with
                                    // indices 3 and 36.
                                    LibManager.libDalvovikSetParamArray(3, 36, intArray, intArray.Length);
                                }

                            }
                        }
                        else if (measureType == PWMeasureViewType.EA_RATIO)
                        {
                            // A selected E point moves by the pointer delta within the canvas.
                            if (isSelectedEPoint && EARatioMeasureStartPoint.HasValue)
                            {
                                newX = Math.Min(Math.Max(EARatioMeasureStartPoint.Value.X + moveX, 0), canvasWidth);
                                newPointY = Math.Min(Math.Max(EARatioMeasureStartPoint.Value.Y + moveY, 0), canvasHeight);
                                EARatioMeasureStartPoint = new PointF(newX, newPointY);
                            }

                            // Before DT is placed, the pointer cannot go left of E and is pinned
                            // to the baseline, so DT lands on the baseline.
                            if (EARatioMeasureStartPoint.HasValue && !measureDTPoint.HasValue && !EARatioMeasureAPoint.HasValue) // 绘制DT前一刻
                            {
                                float newPointX = Math.Max(measureMousePoint.Value.X, EARatioMeasureStartPoint.Value.X);
                                newPointX = Math.Min(newPointX, canvasWidth - 5);
                                measureMousePoint = new PointF(newPointX, baselineY);
                            }
                            else if (measureDTPoint.HasValue && measureDTPoint.HasValue && !EARatioMeasureAPoint.HasValue) // 绘制A前一刻
                            {
                                // Between DT and A, the pointer cannot go left of DT.
                                float newPointX = Math.Max(measureMousePoint.Value.X, measureDTPoint.Value.X);
                                newPointX = Math.Min(newPointX, canvasWidth - 5);
                                measureMousePoint = new PointF(newPointX, newPointY);
                            }

                            // A selected DT point slides along the baseline between E and the
                            // right edge, and the pointer is pinned to the baseline with it.
                            if (isSelectedDTPoint && measureDTPoint.HasValue)
                            {
                                newX = Math.Min(Math.Max(measureDTPoint.Value.X + moveX, EARatioMeasureStartPoint.Value.X), canvasWidth);
                                measureDTPoint = new PointF(newX, baselineY);
                                float newPointX = Math.Max(measureMousePoint.Value.X, EARatioMeasureStartPoint.Value.X);
                                newPointX = Math.Min(newPointX, canvasWidth - 5);
                                measureMousePoint = new PointF(newPointX, baselineY);
                            }

                            // A selected A point stays at or right of DT; the pointer is kept at
                            // or right of DT and follows A's new Y.
                            if (isSelectedAPoint && EARatioMeasureAPoint.HasValue)
                            {
                                newX = Math.Min(Math.Max(EARatioMeasureAPoint.Value.X + moveX, measureDTPoint.Value.X), canvasWidth);
                                newPointY = Math.Min(Math.Max(EARatioMeasureAPoint.Value.Y + moveY, 0), canvasHeight);
                                EARatioMeasureAPoint = new PointF(newX, newPointY);
                                float newPointX = Math.Max(measureMousePoint.Value.X, measureDTPoint.Value.X);
                                newPointX = Math.Min(newPointX, canvasWidth - 5);
                                measureMousePoint = new PointF(newPointX, newPointY);
                            }
                        }
                    }

                    // Stored so the next Move handles only the new travel.
                    touchDownPoint.X = e.X;
                    touchDownPoint.Y = e.Y;
                    break;
                case AppConstant.MotionEvent.Up:
                    isPressMouse = false;
                    // A release that ends an LVOT icon press is consumed here and is not treated
                    // as a click.
                    if (triggerLVOTEdit)
                    {
                        triggerLVOTEdit = false;
                        if (vtiMeasureStartPoint != null && vtiMeasurePoints.Count > 0 && vtiMeasureEndPoint != null)
                        {
                            this.eventPWMeasureViewLVOTEditCallbackHandler();
                        }
                    }
                    else
                    {
                        // Only releases within 100 ms of the press count as clicks. Heart-rate
                        // releases never do.
                        double touchTime = DateTimeOffset.Now.ToUnixTimeMilliseconds() - touchDownTime;
                        if (touchTime <= 100 && measureType != PWMeasureViewType.HR)
                        {
                            // The checks run in order: a click near D removes D; near PSV removes
                            // PSV, D and the second trace; near the start clears everything.
                            // Otherwise the next missing anchor is placed, with PSV and D each
                            // needing their segment to contain samples.
                            if (measureType == PWMeasureViewType.PI)
                            {
                                PointF? clickPoint = measureMousePoint;
                                if (piMeasureDPoint.HasValue && piMeasureSecondPoints.Count > 0 && IsNearPoint(piMeasureDPoint, clickPoint))
                                {
                                    piMeasureDPoint = null;
                                }
                                else if (measurePSPoint.HasValue && piMeasureFirstPoints.Count > 0 && IsNearPoint(measurePSPoint, clickPoint))
                                {
                                    piMeasureSecondPoints.Clear();
                                    measurePSPoint = null;
                                    piMeasureDPoint = null;
                                }
                                else if (piMeasureStartPoint.HasValue && IsNearPoint(piMeasureStartPoint, clickPoint))
                                {
                                    piMeasureStartPoint = null;
                                    measurePSPoint = null;
                                    piMeasureDPoint = null;
                                    piMeasureFirstPoints.Clear();
                                    piMeasureSecondPoints.Clear();
                                }
                                else if (!piMeasureStartPoint.HasValue)
                                {
                                    piMeasureStartPoint = clickPoint;
                                }
                                else if (!measurePSPoint.HasValue && piMeasureFirstPoints.Count > 0)
                                {
                                    measurePSPoint = clickPoint;
                                }
                                else if (!piMeasureDPoint.HasValue && piMeasureSecondPoints.Count > 0)
                                {
                                    piMeasureDPoint = clickPoint;
                                }
                            }
                            else if (measureType == PWMeasureViewType.RI)
                            {
                                // The first click places PSV and the second places EDV. Later
                                // clicks toggle selection of the point within 50 pixels, clearing
                                // the other point's selection.
                                if (!measurePSPoint.HasValue)
                                {
                                    measurePSPoint = measureMousePoint;
                                }
                                else if (!riMeasureEDPoint.HasValue)
                                {
                                    riMeasureEDPoint = measureMousePoint;
                                }
                                else if (IsNearPoint(measurePSPoint, measureMousePoint))
                                {
                                    isSelectedPSPoint = !isSelectedPSPoint;
                                    isSelectedEDPoint = false;
                                }
                                else if (IsNearPoint(riMeasureEDPoint, measureMousePoint))
                                {
                                    isSelectedEDPoint = !isSelectedEDPoint;
                                    isSelectedPSPoint = false;
                                }
                            }
                            else if (measureType == PWMeasureViewType.VTI)
                            {
                                // A click near the end point removes only the end. A click near
                                // the start clears the whole trace and the native value. Otherwise
                                // the start, then the end, is placed, and the end needs at least
                                // one sample.
                                PointF? clickPoint = measureMousePoint;
                                if (vtiMeasureEndPoint.HasValue && vtiMeasurePoints.Count > 0 && IsNearPoint(vtiMeasureEndPoint, clickPoint))
                                {
                                    vtiMeasureEndPoint = null;
                                }
                                else if (vtiMeasureStartPoint.HasValue && IsNearPoint(vtiMeasureStartPoint, clickPoint))
                                {
                                    vtiMeasureEndPoint = null;
                                    vtiMeasureStartPoint = null;
                                    vtiMeasurePoints.Clear();
                                    LibManager.libDalvovikSetParam(0, 36, 0.0f, 0);
                                }
                                else if (!vtiMeasureStartPoint.HasValue)
                                {
                                    vtiMeasureStartPoint = clickPoint;
                                }
                                else if (!vtiMeasureEndPoint.HasValue && vtiMeasurePoints.Count > 0)
                                {
                                    vtiMeasureEndPoint = clickPoint;
                                }
                            }
                            else if (measureType == PWMeasureViewType.EA_RATIO)
                            {
                                // The clicks place E, then DT, then A. After that, a click within
                                // 50 pixels toggles that point's selection and clears the other
                                // two.
                                if (!EARatioMeasureStartPoint.HasValue)
                                {
                                    EARatioMeasureStartPoint = measureMousePoint;
                                    // After E is placed, the pointer drops onto the baseline,
                                    // ready for DT.
                                    float newPointY = baselineY;
                                    float newPointX = measureMousePoint.Value.X;
                                    newPointY = Math.Min(newPointY, canvasWidth - 5);
                                    measureMousePoint = new PointF(newPointX, newPointY);
                                }
                                else if (!measureDTPoint.HasValue)
                                {
                                    measureDTPoint = measureMousePoint;
                                }
                                else if (!EARatioMeasureAPoint.HasValue)
                                {
                                    EARatioMeasureAPoint = measureMousePoint;
                                }
                                else if (IsNearPoint(EARatioMeasureStartPoint, measureMousePoint))
                                {
                                    isSelectedEPoint = !isSelectedEPoint;
                                    isSelectedDTPoint = false;
                                    isSelectedAPoint = false;
                                }
                                else if (IsNearPoint(measureDTPoint, measureMousePoint))
                                {
                                    isSelectedDTPoint = !isSelectedDTPoint;
                                    isSelectedEPoint = false;
                                    isSelectedAPoint = false;
                                }
                                else if (IsNearPoint(EARatioMeasureAPoint, measureMousePoint))
                                {
                                    isSelectedAPoint = !isSelectedAPoint;
                                    isSelectedEPoint = false;
                                    isSelectedDTPoint = false;
                                }
                            }
                        }
                    }
                    break;
            }
            // The return value reflects the hit test of the latest press, not only this event.
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Returns true when both points exist and are less than 50 pixels apart. (0,0) and (30,40)
        /// are exactly 50 apart, so they are not near; a missing point always gives false.
        /// </summary>
        private bool IsNearPoint(PointF? centerPoint, PointF? targetPoint)
        {
            if (centerPoint.HasValue && targetPoint.HasValue)
            {
                float diffX = Math.Abs(centerPoint.Value.X - targetPoint.Value.X);
                float diffY = Math.Abs(centerPoint.Value.Y - targetPoint.Value.Y);
                double dist = Math.Sqrt(diffX * diffX + diffY * diffY);
                return dist < 50;
            }
            return false;
        }

        public void SetBaselineY(float y)
        {
            // Changes every velocity computed by the PI, RI and E/A draw methods from the next
            // paint on.
            baselineY = y;
        }

        public void SetGlobalSpeed(float s)
        {
            globalSpeed = s;
        }

        public void SetPixelSpeedProportion(float p)
        {
            // Divisor for all velocities, so zero gives infinite or undefined readings.
            pixelSpeedProportion = p;
        }

        public void SetReverse(bool r)
        {
            // Flips the sign rule in every velocity formula.
            isReverse = r;
        }

        /// <summary>
        /// Clears the PI, RI and E/A points, the pointer and the LVOT diameter. The draw methods
        /// read measureMousePoint.Value, so a Start method, which sets it to (80,80), must run
        /// before they draw again.
        /// </summary>
        public void RemoveAllMeasures()
        {
            measurePSPoint = null;
            riMeasureEDPoint = null;

            if (piMeasureFirstPoints != null)
            {
                piMeasureFirstPoints.Clear();
            }
            if (piMeasureSecondPoints != null)
            {
                piMeasureSecondPoints.Clear();
            }
            piMeasureStartPoint = null;
            piMeasureDPoint = null;

            measureMousePoint = null;

            EARatioMeasureStartPoint = null;
            EARatioMeasureAPoint = null;
            measureDTPoint = null;
            LVOT_Diam = -1;
        }

        //删除按钮
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            // A long press within two icon widths of the heart-rate midpoint creates the delete
            // button and shows it. The method returns true whether or not it hit.
            float transX = 0f;
            float scaleX = 1f;
            float transY = 0f;
            float scaleY = 1f;
            float doorx = e.X;
            float doory = e.Y;

            float transX1s = (float)(pointMid.X * scaleX + transX);
            float transY1s = (float)(pointMid.Y * scaleY + transY);

            double dox = transX1s - doorx;
            double doy = transY1s - doory;
            double doz = Math.Sqrt(Math.Pow(dox, 2) + Math.Pow(doy, 2));

            if (doz < plusIcons[deleteBallID].GetWidthOfBall() * 2)
            {
                //加一个删除按键在中线上

                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
            }

            return true;
        }

        //文字描边效果
        private void DrawTextWithOutline(Graphics graphics, string text, Font measureText, Brush fixPaint, Brush outlinePaint, float transX, float transY)
        {
            // Draws the text as a path: first a 4-pixel rounded outline stroke, then the fill on
            // top, so the fill covers the inner half of the outline.
            StringFormat stringFormat = new StringFormat();
            using (GraphicsPath p = new GraphicsPath())
            {
                // The font's Size is used as the path's em size, in canvas pixels for the
                // pixel-unit fonts made in Init.
                p.AddString(text, measureText.FontFamily, (int)measureText.Style, measureText.Size, new PointF(transX, transY), stringFormat);
                using (Pen pen = new Pen(outlinePaint, 4))
                {
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                    graphics.DrawPath(pen, p);
                }
                graphics.FillPath(fixPaint, p);
            }
        }

        /// <summary>
        /// Icon with a position and an id. GetWidthOfBall returns the shared static iconSize rather
        /// than the bitmap width, so hit radii follow whatever size was set last.
        /// </summary>
        private class PlusIcons
        {
            public Bitmap bitmap;
            public Point point;
            public int id;
            /// <summary>
            /// Shared by every PlusIcons ever built; it hands out ids 0 to 5 and wraps to 0 at 6,
            /// so ids stay right only when icons are created in groups of six.
            /// </summary>
            public static int count = 0;

            public PlusIcons(string resourceName, Point point)
            {
                if (count > 5) count = 0;

                id = count++;

                int reduceSize = 2;

                Assembly assembly = Assembly.GetExecutingAssembly();
                // Ids 2 to 5 load their image at half its width and height.
                if (id == 2 || id == 3 || id == 4 || id == 5)
                {
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (Bitmap originalBitmap = new Bitmap(stream))
                    {
                        bitmap = new Bitmap(originalBitmap, new Size(originalBitmap.Width / reduceSize, originalBitmap.Height / reduceSize));
                    }
                }
                else
                {
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    {
                        bitmap = new Bitmap(stream);
                    }
                }
                // Point is a struct, so the icon keeps its own copy; changing the caller's point
                // later does not move the icon.
                this.point = point;
            }

            public float GetWidthOfBall()
            {
                return iconSize;
            }

            public int GetHeightOfBall()
            {
                return bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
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

        private bool canDelete;

        /// <summary>
        /// Delete button image and its position. Its width is also the shared static iconSize.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            public float GetWidthOfBall()
            {
                return iconSize;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Swaps to another embedded image; OnTouchEvent uses it to show the confirmed state.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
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

        public void SetDiameter(float d)
        {
            // Used by the PI view for area and flow and displayed multiplied by 10 in mm; 0 prints
            // as blank.
            diameter = d;
        }

        public void AddDiameter()
        {
        }

        public void SetBitmapBufferWidth(int width)
        {
            // Needed before the heart-rate and DT time conversions, which scale canvas distances
            // by this width.
            bitmapBuffer_width = width;
        }

        public void SetMode(EnumMode mode)
        {
            // Decides PW versus M hit testing, drawing and time divisor for the heart-rate span.
            this.mode = mode;
        }

        public void SetBmodeFrameRate(float frameRateBmode)
        {
            this.frameRateBmode = frameRateBmode;
        }

        public void SetCFmodePRF(float prfCFmode)
        {
            this.prfCFmode = prfCFmode;
        }

        public void SetPWMaxSpeed(float speed)
        {
        }

        public void SetPWFPS(int fps)
        {
            // Divisor for PW heart-rate time and E/A DT time.
            m_strPWPara_FPS = fps;
        }

        public int GetImgDX()
        {
            // Number of heart-rate Move events that moved nothing.
            return dx_move;
        }

        public void SetMmodePRF(float prfMmode)
        {
            this.prfMmode = prfMmode;
        }

        public void SetTrueMmode(bool TrueMmode)
        {
            IsTrueMmode = TrueMmode;
        }

        /// <summary>
        /// Turns the horizontal marker distance into seconds and beats per minute. It converts
        /// canvas pixels to buffer columns, then divides by the PW frame rate, the M-mode PRF or
        /// the B-mode frame rate.
        /// </summary>
        private void CalHeartRate()
        {
            float distance = Math.Abs(point2.X - point1.X);

            // With markers 100 pixels apart on a 1000-wide canvas and an 800-column buffer, this
            // gives 80 columns.
            float bitmapXCoordinatesDistance = distance / canvasWidth * bitmapBuffer_width;

            float t;
            // At 444 fps, 80 columns is about 0.180 s.
            if (mode == EnumMode.MODE_PW)
            {
                t = bitmapXCoordinatesDistance / m_strPWPara_FPS;
            }
            else if (IsTrueMmode)
            {
                t = bitmapXCoordinatesDistance / prfMmode;
            }
            else
            {
                t = bitmapXCoordinatesDistance / frameRateBmode;
            }
            T = t;

            // 60 / 0.180 gives about 333 bpm; markers at the same X give t of 0 and an infinite
            // rate.
            float hr = 1 / t * 60;
            hearRate = hr;
        }

        public string GetReportMVerticalMeasureDistance()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:F3}", MVerticalMeasure);
        }

        public string GetReportMVerticalMeasureDistance2()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:F3}", MVerticalMeasure2);
        }

        /// <summary>
        /// Rounds to the nearest pixel: 35 units at 144 DPI is 35 * 1.5 + 0.5 = 53.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)((dpValue * scale) + 0.5f);
        }

        /// <summary>
        /// Reads the DPI of the screen device and divides by 96, so a 96-DPI screen gives 1.
        /// </summary>
        private float GetScreenDensity()
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96f; // 获取相对于96DPI的缩放比例
            }
        }

        /// <summary>
        /// Both start at -1. A negative LVOT_Diam makes the VTI view show dashes, and
        /// RemoveAllMeasures resets it to -1.
        /// </summary>
        double LVOT_Diam = -1;
        double SV = -1;

        public void setLVOTDiam(double LVOT_Diam)
        {
            // onDrawMeasureVTI uses this value for the LVOT label and the stroke volume.
            this.LVOT_Diam = LVOT_Diam;
        }

        //获取是否删除
        public bool GetDoDelet()
        {
            // True after a press on the visible delete button; StartMeasure resets it.
            return doDelete;
        }
    }
}
