/*
 * Lets the user draw, edit and delete a polygon on a zoomable image and measures its enclosed
 * area. Vertices are kept in image coordinates in polygonPoints, with bezierPoint and allDrawPoint
 * kept index-aligned beside it. Every position change goes through setPolygonPoints, which
 * rebuilds the sampled outline that GetArea, isInPolygon and OnDraw read: cubic Bezier segments
 * for types 28 and 30, and the bare vertex for other types. Each handler takes the current view
 * matrix values and maps image to screen as p * scale + trans. Init, SetPolygonColor and one of
 * the Start methods must run before touch or paint calls, because they create the pens, icons and
 * point lists. A session runs as follows: a first confirmed tap places the start vertex, Down and
 * Move events add and drag vertices behind a relative cursor, and a later confirmed tap closes the
 * shape; after that, taps and long presses select vertices for dragging or show the delete icon.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Ultrasound.Sources.CustomView;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// One polygon measurement. The caller forwards mouse events and paint calls with the current
    /// view matrix values, and reads back the area, the finish flag and the delete request.
    /// </summary>
    class AdjPolygonView : MeasurementManagerView
    {
        /// <summary>
        /// Records what the latest pointer event did; OnTouchEvent reports the event as handled
        /// whenever this ends anything other than NONE.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2,
            ACTION_UP = 3,
            ACTION_DOWN = 4,
        }

        /// <summary>
        /// Signature of the change notice: the measurement type, and the cm² area already formatted
        /// with three decimals in the invariant culture.
        /// </summary>
        public delegate void PolygonDataCallback(int type, string area);
        /// <summary>
        /// Raised from OnDraw on every repaint of a type 28 or 30 polygon that is finished or has
        /// more than two vertices, so subscribers see the area follow each drag.
        /// </summary>
        public event PolygonDataCallback event_PolygonChange_CallBackHandler;

        private Bitmap mouseIcon;
        /// <summary>
        /// Vertex marker tinted to the polygon color and drawn in edit mode for unselected
        /// vertices; whitePointIcon is the same image in white, used for vertices while drawing.
        /// </summary>
        private Bitmap PointIcon;
        private Bitmap whitePointIcon;
        private Bitmap deletePointIcon;
        /// <summary>
        /// Marks the vertex currently selected for dragging.
        /// </summary>
        private Bitmap orangeSquareIcon;

        /// <summary>
        /// Set once the outline is closed, by a confirmed tap or an import; while it is false, Down
        /// adds vertices and Move drags the last one.
        /// </summary>
        private bool isfinish;
        float acScale = 0.2f;
        /// <summary>
        /// Index into polygonPoints of the vertex being dragged, or -1 for none; cleared on Up and
        /// at the start of each confirmed tap.
        /// </summary>
        int editPointID = -1;
        Font areaText;
        SolidBrush areaTextBrush;
        /// <summary>
        /// Outline pen that OnDraw strokes the path with.
        /// </summary>
        Pen paint;
        Font tipText;
        SolidBrush tipTextBrush;
        Pen measurePaint;
        /// <summary>
        /// Y of the area label in screen pixels, already multiplied by the resolution factor in
        /// SetTextY.
        /// </summary>
        float textAreaY;

        #region TOUCH
        /// <summary>
        /// Screen position of the delete icon; GetArea seeds it with the outline's top-left corner,
        /// and OnDraw then offsets and clamps it.
        /// </summary>
        float deleteX;
        float deleteY;
        /// <summary>
        /// True after a long press on the polygon, while the delete icon is shown; the next Down
        /// either hits the icon or clears this flag.
        /// </summary>
        bool isDel;
        /// <summary>
        /// Request to remove the whole measurement, read through GetDoDelete; set by a hit on the
        /// delete icon or by closing a shape of two vertices or fewer.
        /// </summary>
        bool doDelet;
        bool onDrawing;
        /// <summary>
        /// Screen position of the previous pointer event; Move takes its delta from here and then
        /// overwrites it, so each Move applies only the new motion.
        /// </summary>
        PointF touchDownPoint;
        double touchDownTime;
        private TouchMode touchMode;
        string areaTextNum;
        float area;
        float reportarea;
        #endregion

        #region POINTS
        List<PointF> polygonPoints;
        /// <summary>
        /// Null until the first confirmed tap or an import places the first vertex; OnDraw uses it
        /// to choose which tip to show.
        /// </summary>
        PointF? startPoint;
        int canvasWidth;
        int canvasHeight;
        /// <summary>
        /// The cursor in image coordinates. It moves by the pointer's relative motion, not to the
        /// pointer's position, and new vertices are placed wherever it sits.
        /// </summary>
        PointF measureMousePoint;
        PointF deletePoint;
        /// <summary>
        /// Measurement kind: 28 and 30 get Bezier-smoothed edges and the change event, 48 and 49
        /// get a polynomial-fit line, and 56 is the only kind that exports JSON data.
        /// </summary>
        int type;
        Color color;
        #endregion

        /// <summary>
        /// Two control points per vertex: [0] leaves vertex i toward vertex i+1, and [1] of the
        /// same entry enters vertex i+1. Indices match polygonPoints.
        /// </summary>
        List<List<PointF>> bezierPoint = new List<List<PointF>>();
        /// <summary>
        /// For each vertex, the sampled outline from that vertex to the next, starting with the
        /// vertex itself. Types other than 28 and 30 hold only the vertex, so their outline is the
        /// plain polygon.
        /// </summary>
        List<List<PointF>> allDrawPoint = new List<List<PointF>>();
        /// <summary>
        /// Binomial coefficients comArr[n, k] for n up to 9, filled in Init and used by
        /// BezierCurve.
        /// </summary>
        int[,] comArr = new int[10, 10];
        /// <summary>
        /// Icon edge length in image units; DrawIcon multiplies it by the scale, so icons grow with
        /// zoom.
        /// </summary>
        float iconSize;
        private bool hideValue;
        /// <summary>
        /// True while the vertex handles are shown after a tap on the polygon.
        /// </summary>
        private bool isEdit;
        private int measureValueCnt = 1;
        /// <summary>
        /// Whether edit mode was already on before the current tap; only then does a tap pick a
        /// vertex directly.
        /// </summary>
        private bool isAlreadyEditPoint;
        /// <summary>
        /// Start indices of segments drawn straight rather than curved; the cardiac import adds the
        /// segment that spans the two valve points.
        /// </summary>
        List<int> nonCurved = new List<int>();
        /// <summary>
        /// Screen-space vertices for types 48 and 49, and their fitted counterparts in the next
        /// list; both are rebuilt on each OnDraw.
        /// </summary>
        List<PointF> polygonPointAvg = new List<PointF>();
        List<PointF> polygonPointCurFit = new List<PointF>();
        private bool isStacked;

        public void Init(int type, bool isStacked)
        {
            this.type = type;
            this.isStacked = isStacked;
            // GDI+ measures a custom dash pattern in multiples of the pen width, so {10, 10} on a
            // 2 px pen gives 20 px dashes and 20 px gaps.
            DashStyle mDashStyle = DashStyle.Custom;
            float[] pattern = { 10, 10 };
            deleteX = 0;
            deleteY = 0;
            deletePoint = new PointF(deleteX, deleteY);
            touchDownTime = 0;
            area = 0;
            reportarea = 0;
            paint = new Pen(Color.Yellow, 2);
            paint.DashStyle = mDashStyle;
            paint.DashPattern = pattern;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            // Font sizes are in pixels scaled by the vertical resolution factor, so 24 becomes 36
            // px at a factor of 1.5.
            tipText = new Font("Arial", 24 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING), FontStyle.Regular, GraphicsUnit.Pixel);
            tipTextBrush = new SolidBrush(Color.LimeGreen);
            isfinish = false;

            areaText = new Font("Arial", 30 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING), FontStyle.Regular, GraphicsUnit.Pixel);
            areaTextBrush = new SolidBrush(Color.White);

            measurePaint = new Pen(Color.Yellow, 2);
            measurePaint.DashStyle = mDashStyle;
            measurePaint.DashPattern = pattern;
            measurePaint.LineJoin = LineJoin.Round;
            measurePaint.StartCap = LineCap.Round;
            measurePaint.EndCap = LineCap.Round;

            // 建立二維陣列
            for (int i = 0; i < 10; i++)
            {
                // Each row starts and ends with 1, the edges of Pascal's triangle.
                comArr[i, 0] = 1;
                comArr[i, i] = 1;
            }
            // 從L_3 開始，L_2為基底
            for (int i = 2; i < 10; i++)
            {
                for (int j = 1; j < i; j++)
                {
                    // Each inner entry is the sum of the two entries above it; for example
                    // comArr[3,1] = comArr[2,1] + comArr[2,0] = 2 + 1 = 3, which gives row 3 as 1
                    // 3 3 1 for cubic curves.
                    comArr[i, j] = comArr[i - 1, j] + comArr[i - 1, j - 1];
                }
            }

            // canvasHeight / 40 is integer division, so a height of 1000 gives 25 before the float
            // division by the factor. The result depends on canvasHeight having been set already;
            // the Start methods recompute it with a divisor of 35.
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        public void SetAreaTextNum(string text)
        {
            areaTextNum = text;
        }

        public void SetTextY(float textAreaY)
        {
            this.textAreaY = textAreaY * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Starts a fresh drawing session: clears every point list and puts the cursor at the
        /// screen center.
        /// </summary>
        public void StartPolygon(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int canvasWidthCenter = canvasWidth / 2;
            int canvasHeightCenter = canvasHeight / 2;

            if (polygonPoints == null)
            {
                polygonPoints = new List<PointF>();
            }
            // The three parallel lists are cleared together so their indices stay aligned.
            polygonPoints.Clear();
            bezierPoint.Clear();
            allDrawPoint.Clear();
            // A null start point makes the next confirmed tap place the first vertex.
            startPoint = null;

            // The inverse of p * scale + trans maps the screen center into image coordinates; for
            // example, width 800, tranX 100 and scaleX 2 give (400 - 100) / 2 = 150.
            measureMousePoint = new PointF((canvasWidthCenter - tranX) / scaleX, (canvasHeightCenter - tranY) / scaleY);
            touchDownPoint = new PointF(canvasWidthCenter, canvasHeightCenter);
            iconSize = canvasHeight / 35 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Rebuilds a finished polygon from saved image coordinates; pointYs must hold at least as
        /// many entries as pointXs.
        /// </summary>
        public void StartImportPolygon(int canvasWidth, int canvasHeight, List<float> pointXs, List<float> pointYs, float startPointX, float startPointY, float measureMousePointX, float measureMousePointY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int canvasWidthCenter = canvasWidth / 2;
            int canvasHeightCenter = canvasHeight / 2;

            // Create a list to store the imported polygon points
            if (polygonPoints == null)
            {
                polygonPoints = new List<PointF>();
            }
            polygonPoints.Clear();
            bezierPoint.Clear();
            allDrawPoint.Clear();

            // Iterate over the provided X and Y coordinates and create PointF objects
            for (int i = 0; i < pointXs.Count; i++)
            {
                PointF point = new PointF(pointXs[i], pointYs[i]);
                // Each point is appended and then set, so for types 28 and 30 the curves around
                // the newest vertex, including the closing edge back to vertex 0, are refreshed as
                // the list grows.
                addPolygonPoints(point);
                setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
            }
            // Marked finished so that touch events edit the shape rather than extend it.
            isfinish = true;
            // Set the start point and mouse position
            startPoint = new PointF(startPointX, startPointY);
            measureMousePoint = new PointF(measureMousePointX, measureMousePointY);

            // Continue with the other calculations
            touchDownPoint = new PointF(canvasWidthCenter, canvasHeightCenter);
            iconSize = canvasHeight / 35 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Turns a dense contour into an editable outline of two walls. It finds an apex and two
        /// valve points, keeps up to six points on one wall and five on the other, and returns the
        /// apex and the valve midpoint through the ref parameters. On an empty contour, or when the
        /// extremes come out inconsistent, it returns early and leaves the ref parameters as they
        /// were.
        /// </summary>
        public void StartImportCardiacEFPolygon(int canvasWidth, int canvasHeight, List<float> pointXs, List<float> pointYs, 
                                    float startPointX, float startPointY, float measureMousePointX, float measureMousePointY,
                                    ref PointF LVapex, ref PointF midMitralValve)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int canvasWidthCenter = canvasWidth / 2;
            int canvasHeightCenter = canvasHeight / 2;

            int lowest = 0, rightest = 0, leftest = 0, numMV = 0;

            List<PointF> polygonPointsTemp = new List<PointF>();

            // Create a list to store the imported polygon points
            if (polygonPoints == null)
            {
                polygonPoints = new List<PointF>();
            }
            polygonPoints.Clear();

            if (pointXs.Count == 0)
                return; // no points...

            // Add new points in between
            for (int i = 0; i < pointXs.Count; i++)
            {
                // Add the current point to the temporary list we'll use later
                polygonPointsTemp.Add(new PointF(pointXs[i], pointYs[i]));

                // Calculate the index of the next point in the original list, 
                // wrapping around if needed
                int nextIndex = FloorMod(i + 1, pointXs.Count);

                // Create PointF objects for the current point (pointA) 
                // and the next point (pointB) using the indexed lists
                PointF pointA = new PointF(pointXs[i], pointYs[i]);
                PointF pointB = new PointF(pointXs[nextIndex], pointYs[nextIndex]);

                // Check if pointA and pointB are close enough based on numPixels
                int numPixels = 5;
                // Neighbouring points closer than 5 px are left as they are; otherwise the edge is
                // split into steps of about 5 px.
                if (!isNearPoint(pointB, pointA, numPixels))
                {
                    // If not close, add new points in between to smooth out the polygon
                    int distance = (int)Math.Sqrt(Math.Pow(pointA.X - pointB.X, 2) + Math.Pow(pointA.Y - pointB.Y, 2));
                    // Integer division: a 23 px edge gives step 4 and three inserted points at
                    // 1/4, 2/4 and 3/4 of the way, while edges under 10 px give step 1 and insert
                    // nothing.
                    int step = distance / numPixels;

                    for (int j = 1; j < step; j++)
                    {
                        // Interpolate between the two points based on the step
                        float tempX = ((float)(step - j) / step) * pointA.X + ((float)j / step) * pointB.X;
                        float tempY = ((float)(step - j) / step) * pointA.Y + ((float)j / step) * pointB.Y;
                        polygonPointsTemp.Add(new PointF(tempX, tempY));
                    }
                }
            }

            #region find new extreme points
            // Determine lowest, rightest, leftest after adding new points
            for (int i = 0; i < polygonPointsTemp.Count; i++)
            {
                // Negating both sides makes this pick the smallest Y; because the comparisons are
                // strict, the first index wins on ties.
                if (-polygonPointsTemp[i].Y > -polygonPointsTemp[lowest].Y)
                {
                    lowest = i;
                }

                // rightest maximises Y - X and leftest (the next test) maximises Y + X, which
                // makes them the extreme points along the two diagonals.
                if (polygonPointsTemp[i].Y - polygonPointsTemp[i].X > polygonPointsTemp[rightest].Y - polygonPointsTemp[rightest].X)
                {
                    rightest = i;
                }

                if (polygonPointsTemp[i].Y + polygonPointsTemp[i].X > polygonPointsTemp[leftest].Y + polygonPointsTemp[leftest].X)
                {
                    leftest = i;
                }
            }
            #endregion

            #region rotate until lowest is at 0
            // Stops as soon as lowest reaches 0, so it runs exactly as many times as the original
            // lowest index.
            for (int i = 0; i < polygonPointsTemp.Count; i++)
            {
                // If the current point index is 0, we don't need to rotate any further
                if (lowest == 0)
                    break;

                // Remove the first point and add it to the end. This effectively rotates the list by 1.
                polygonPointsTemp.Add(polygonPointsTemp[0]);
                polygonPointsTemp.RemoveAt(0);

                // Decrement the current point index `lowest` by 1. Using FloorMod ensures the index
                // stays within bounds after wrapping around at the end.
                lowest = FloorMod(lowest - 1, polygonPointsTemp.Count);

                // Similarly, decrement and wrap-around indices `rightest` and `leftest`.
                rightest = FloorMod(rightest - 1, polygonPointsTemp.Count);
                leftest = FloorMod(leftest - 1, polygonPointsTemp.Count);
            }
            #endregion


            #region reverse rotation until rightest and leftest are correct
            // Fixes the walk order so that, going forward from the apex, the rightest point comes
            // before the leftest one.
            if (leftest < rightest)
            {
                // Rotate the list one point in the forward direction. This step moves the first point
                // to the end of the list, shifting all other points one position.
                polygonPointsTemp.Add(polygonPointsTemp[0]);
                polygonPointsTemp.RemoveAt(0);

                // Reverse the entire list so that it goes in the opposite direction.
                polygonPointsTemp.Reverse();

                // Adjust rightest and leftest indices after the list has been reversed.
                rightest = FloorMod(polygonPointsTemp.Count - rightest, polygonPointsTemp.Count);
                leftest = FloorMod(polygonPointsTemp.Count - leftest, polygonPointsTemp.Count);
            }
            #endregion

            #region build polygon from the two walls
            // After the rotation lowest should be 0; any other state is logged and the method
            // returns without building points.
            if (lowest != 0 || rightest >= polygonPointsTemp.Count || leftest >= polygonPointsTemp.Count)
            {
                System.Console.WriteLine("startImportAIPolygon: ERROR");
                return; // Early exit if something unexpected
            }

            // Vertex 0 of the densified list is the apex.
            LVapex = new PointF(polygonPointsTemp[0].X, polygonPointsTemp[0].Y);
            // deltaRightP spans the apex to the rightest point in Y, and deltaLeftP spans the
            // leftest point to the apex; each is cut into numSplits bands for sampling.
            float deltaRightP = polygonPointsTemp[rightest].Y - polygonPointsTemp[lowest].Y;
            float deltaLeftP = polygonPointsTemp[lowest].Y - polygonPointsTemp[leftest].Y;
            int numSplits = 6; // number of points on each line
            // numLeftPts starts at 1, so the second wall takes at most five points, while the
            // first wall, whose count starts at 0 and includes the apex, takes up to six.
            int numRightPts = 0, numLeftPts = 1;

            // Walks forward from the apex. numMV counts the valve points seen so far: 0 means the
            // first wall, 2 means the second wall, and points seen while it is 1 lie between the
            // valve points and are skipped.
            for (int i = 0; i < polygonPointsTemp.Count; i++)
            {
                PointF pt = polygonPointsTemp[i];

                // mitral valve (always add it as a the start and end point of both lines)
                if (i == rightest || i == leftest)
                {
                    numMV++;
                    // The second valve point closes the straight valve edge: the previous vertex,
                    // which is the first valve point, goes into nonCurved, and the midpoint of the
                    // two points is returned.
                    if (numMV == 2) // non-curved point
                    {
                        nonCurved.Add(polygonPoints.Count - 1);
                        midMitralValve.X = (polygonPoints[polygonPoints.Count - 1].X + pt.X)/2;
                        midMitralValve.Y = (polygonPoints[polygonPoints.Count - 1].Y + pt.Y)/2;
                    }
                    addPolygonPoints(pt);
                    setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
                    continue;
                }

                // right line
                if (numMV == 0)
                {
                    // Keeps the first point that reaches each band boundary. With apex Y 100 and
                    // rightest Y 400 the thresholds are 95, 145, 195, 245, 295 and 345, and the
                    // first one takes the apex itself.
                    if (pt.Y >= polygonPointsTemp[lowest].Y + deltaRightP / numSplits * (numRightPts - 0.1f) && numRightPts < numSplits)
                    {
                        addPolygonPoints(pt);
                        setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
                        numRightPts++;
                    }
                }
                else if(numMV == 2) // left line
                {
                    // Mirrors the first wall, working from the leftest point toward the apex; with
                    // leftest Y 380 and apex Y 100 the thresholds are about 329, 282, 235, 189 and
                    // 142.
                    if (pt.Y <= polygonPointsTemp[leftest].Y + deltaLeftP / numSplits * (numLeftPts + 0.1f) && numLeftPts < numSplits)
                    {
                        addPolygonPoints(pt);
                        setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
                        numLeftPts++;
                    }
                }
            }
            #endregion

            // Mark as finished
            isfinish = true;

            // Set the start point and mouse position based on provided parameters
            startPoint = new PointF(startPointX, startPointY);
            measureMousePoint = new PointF(measureMousePointX, measureMousePointY);

            touchDownPoint = new PointF(canvasWidthCenter, canvasHeightCenter);
            iconSize = canvasHeight / 35 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }


        /// <summary>
        /// Loads the embedded icon images on first use; each icon is built only while its field is
        /// still null.
        /// </summary>
        private void SetIcon()
        {
            if (deletePointIcon == null)
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream("Ultrasound.Resources.delete_icon.png"))
                {
                    deletePointIcon = new Bitmap(stream);
                }
            }
            if (PointIcon == null)
            {
                Bitmap originPointIcon;
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream("Ultrasound.Resources.measure_point.png"))
                {
                    originPointIcon = new Bitmap(stream);
                }
                // ForceTintBitmap recolours every visible pixel, so the marker takes the polygon
                // color whatever its original colors were.
                PointIcon = ForceTintBitmap(originPointIcon, color);

                whitePointIcon = ForceTintBitmap(originPointIcon, Color.White);
            }
            if (orangeSquareIcon == null) 
            { 
                Bitmap originSquareIcon;
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream("Ultrasound.Resources.measure_square.png"))
                {
                    originSquareIcon = new Bitmap(stream);
                }

                // TintBitmap swaps only exact opaque-white pixels for the fixed color and leaves
                // the rest of the square image as it was.
                orangeSquareIcon = TintBitmap(originSquareIcon, ColorTranslator.FromHtml("#FFA500"));
            }
            if (mouseIcon == null)
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                using (var stream = assembly.GetManifestResourceStream("Ultrasound.Resources.pw_measure_pointer.png"))
                {
                    mouseIcon = new Bitmap(stream);
                }
            }
        }

        /// <summary>
        /// Needs Init to have run first, since Init creates the pens and brush recoloured here;
        /// this call also loads the icons that OnDraw needs.
        /// </summary>
        public void SetPolygonColor(Color color)
        {
            this.color = color;
            paint.Color = color;
            areaTextBrush.Color = color;
            measurePaint.Color = color;
            SetIcon();
        }


        /// <summary>
        /// Run before OnSingleTapConfirmed: it remembers whether edit mode was on, then clears edit
        /// mode and the selection so the tap can decide afresh.
        /// </summary>
        public void onSingleTapConfirmedInit()
        {
            editPointID = -1;
            isAlreadyEditPoint = isEdit;
            isEdit = false;
        }

        /// <summary>
        /// Handles a confirmed tap in one of three phases: place the first vertex, close the shape,
        /// or, once the shape is finished, toggle edit mode and pick a vertex. Returns true when
        /// the tap was used.
        /// </summary>
        public bool OnSingleTapConfirmed(MouseEventArgs e, float[] matrixValues)
        {
            float X = e.X;
            float Y = e.Y;
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            if (startPoint == null)
            {
                // The first vertex goes where the cursor is, not where the tap landed.
                startPoint = measureMousePoint;
                addPolygonPoints(startPoint.Value);
                setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
                System.Console.WriteLine("Add startPoint");
                return true;
            }
            if (!isfinish)
            {
                // Closing with two vertices or fewer yields no area, so the caller is asked to
                // delete the measurement instead.
                if (polygonPoints.Count <= 2)
                {
                    doDelet = true;
                }
                else if (isNearPoint(absToRel(polygonPoints[polygonPoints.Count - 1], tranX, scaleX, tranY, scaleY), absToRel(polygonPoints[polygonPoints.Count - 2], tranX, scaleX, tranY, scaleY), 5))
                {
                    // The Down of this tap appended a vertex at the cursor, on top of the last
                    // placed one. If the two are within 5 screen px, that duplicate is removed and
                    // the new last vertex is set again so its outline is rebuilt.
                    removePolygonPoints(polygonPoints.Count - 1);
                    setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
                }
                isfinish = true;
                onDrawing = false;
                return true;
            }
            editPointID = -1;
            // A tap near the outline or inside it turns edit mode on; see isInPolygon.
            isEdit = isInPolygon(X, Y, tranX, scaleX, tranY, scaleY);
            if (isAlreadyEditPoint)
            {
                // Picks the vertex nearest the tap within 30 screen px; minDis shrinks as closer
                // vertices are found.
                double minDis = 30;
                for (int i = 0; i < polygonPoints.Count; ++i)
                {
                    if (pointDist(new PointF(X, Y), absToRel(polygonPoints[i], tranX, scaleX, tranY, scaleY)) < minDis)
                    {
                        minDis = pointDist(new PointF(X, Y), absToRel(polygonPoints[i], tranX, scaleX, tranY, scaleY));
                        editPointID = i;
                    }
                }
                return (editPointID != -1);
            }
            return false;
        }

        /// <summary>
        /// Processes raw pointer events. Returns false when touchMode stays NONE, that is, when the
        /// event neither advanced the drawing nor started or moved a vertex drag.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            float X = e.X;
            float Y = e.Y;
            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    touchDownPoint = new PointF(X, Y);
                    if (!isfinish)
                    {
                        // While drawing, each Down appends a vertex at the cursor; the following
                        // Moves drag that new last vertex, leaving the previous one fixed.
                        if (startPoint != null)
                        {
                            addPolygonPoints(measureMousePoint);
                            setPolygonPoints(polygonPoints.Count - 1, polygonPoints[polygonPoints.Count - 1]);
                        }

                        touchMode = TouchMode.ACTION_DOWN;
                    }

                    if (isAlreadyEditPoint)
                    {
                        if (editPointID != -1)
                        {
                            touchMode = TouchMode.ACTION_DOWN;
                        }
                    }

                    // In edit mode with nothing selected yet, a Down within 30 px of a vertex
                    // selects that vertex for dragging.
                    if (isEdit && editPointID == -1)
                    {
                        double minDis = 30;
                        for (int i = 0; i < polygonPoints.Count; ++i)
                        {
                            if (pointDist(new PointF(X, Y), absToRel(polygonPoints[i], tranX, scaleX, tranY, scaleY)) < minDis)
                            {
                                minDis = pointDist(new PointF(X, Y), absToRel(polygonPoints[i], tranX, scaleX, tranY, scaleY));
                                editPointID = i;
                            }
                        }
                        if (editPointID != -1)
                        {
                            touchMode = TouchMode.ACTION_DOWN;
                        }
                    }

                    if (isDel)
                    {
                        PointF delPoint = new PointF(deleteX, deleteY);
                        // A Down within 50 px of the delete icon requests deletion and skips the
                        // edit-mode reset below; a Down anywhere else hides the icon.
                        if (isNearPoint(delPoint, touchDownPoint, 50))
                        {
                            touchMode = TouchMode.ACTION_DOWN;
                            doDelet = true;
                            break;
                        }
                        else
                        {
                            isDel = false;
                        }
                    }
                    // A Down on a finished shape that selects no vertex leaves edit mode.
                    if (isfinish && editPointID == -1)
                    {
                        isEdit = false;
                    }

                    break;
                case AppConstant.MotionEvent.Move:
                    touchMode = TouchMode.NONE;
                    // The pointer delta is converted to image units, so the cursor moves relative
                    // to the finger rather than jumping to it.
                    float movePointX = (X - touchDownPoint.X) / scaleX;
                    float movePointY = (Y - touchDownPoint.Y) / scaleY;

                    // measureMousePoint = CONSTRAIN(measureMousePoint(x,y) + Distance(x,y) [center point to move point], 5 to canvasWidth-5)
                    float newMeasureMousePointX = Math.Max(measureMousePoint.X + movePointX, (5 - tranX) / scaleX);
                    // These clamps keep the cursor at least 5 screen px inside the canvas; with
                    // tranX 100, scaleX 2 and width 800, X stays in [-47.5, 347.5].
                    newMeasureMousePointX = Math.Min(newMeasureMousePointX, (canvasWidth - 5 - tranX) / scaleX);
                    float newMeasureMousePointY = Math.Max(measureMousePoint.Y + movePointY, (5 - tranY) / scaleY);
                    newMeasureMousePointY = Math.Min(newMeasureMousePointY, (canvasHeight - 5 - tranY) / scaleY);
                    measureMousePoint = new PointF(newMeasureMousePointX, newMeasureMousePointY);

                    // drag the selected point of the polygon
                    if (editPointID != -1)
                    {
                        PointF point = polygonPoints[editPointID];
                        // The selected vertex moves by the same delta and obeys the same 5 px
                        // margin; setting it through setPolygonPoints rebuilds the curves around
                        // it.
                        point.X = Math.Min(Math.Max(point.X + movePointX, (5 - tranX) / scaleX), (canvasWidth - 5 - tranX) / scaleX);
                        point.Y = Math.Min(Math.Max(point.Y + movePointY, (5 - tranY) / scaleY), (canvasHeight - 5 - tranY) / scaleY);
                        setPolygonPoints(editPointID, point);
                        touchMode = TouchMode.MOVE;
                    }

                    // move the last point while the polygon is not finished
                    if (startPoint != null && !isfinish)
                    {
                        // The last vertex follows the cursor, which gives a rubber-band edge.
                        setPolygonPoints(polygonPoints.Count - 1, measureMousePoint);
                        System.Console.WriteLine("Set polygonPoints[" + (polygonPoints.Count-1) + "]: " + measureMousePoint.X + ", " + measureMousePoint.Y);

                        touchMode = TouchMode.MOVE;
                    }

                    if (!isfinish && startPoint == null)
                    {
                        // We are drawing, and moving the mouse around but no points have been set yet.
                        touchMode = TouchMode.MOVE;
                    }

                    // Stores this position so the next Move measures only new motion.
                    touchDownPoint.X = X;
                    touchDownPoint.Y = Y;

                    break;
                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    // Releasing ends any drag and drops the selection; edit mode itself stays on.
                    editPointID = -1;
                    isAlreadyEditPoint = false;

                    break;
                default:
                    break;
            }

            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Strict Euclidean test: points exactly dis apart do not count as near.
        /// </summary>
        bool isNearPoint(PointF centerPoint, PointF targetPoint, int dis)
        {
            float x = Math.Abs(centerPoint.X - targetPoint.X);
            float y = Math.Abs(centerPoint.Y - targetPoint.Y);
            double distance = Math.Sqrt(x * x + y * y);
            return (distance < dis);
        }

        /// <summary>
        /// A long press on or inside the polygon shows the delete icon and leaves edit mode; before
        /// the first vertex exists it does nothing.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float X = e.X;
            float Y = e.Y;

            if (startPoint == null)
            {
                return false;
            }
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            onDrawing = false;
            if (isInPolygon(X, Y, tranX, scaleX, tranY, scaleY))
            {
                isDel = true;
                isEdit = false;
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Repaints the outline, area label, tip text and icons, converting image coordinates to
        /// screen with p * scale + trans. It also recomputes area and reportarea, and through
        /// GetArea the delete-icon anchor, so the getters reflect the last paint.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics canvasPW = e.Graphics;
            // (screen x position) O -------- x (standardized coordinate)  or (screen y position) O -------- x (standardized coordinate)
            float transX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float transY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            if (polygonPoints.Count > 0)
            {
                GraphicsPath path = new GraphicsPath();
                float pointX = polygonPoints[0].X * scaleX + transX;
                float pointY = polygonPoints[0].Y * scaleY + transY;
                // start point is also converted the same way as mouse position
                float startX = startPoint.Value.X * scaleX + transX;
                float startY = startPoint.Value.Y * scaleY + transY;

                path.StartFigure();
                // A zero-length first line gives the path a last point for the AddLine calls
                // below.
                path.AddLine(pointX, pointY, pointX, pointY);
                int drawCnt = polygonPoints.Count + 1;
                float areaX = pointX, areaY = pointY;

                if (type == 48 || type == 49)
                {
                    // The fit works in screen space, so the vertices are converted first; both
                    // lists are cleared because CalculateCurveFittingPoint appends to
                    // polygonPointCurFit.
                    polygonPointAvg.Clear();
                    polygonPointCurFit.Clear();
                    for (int i = 0; i < polygonPoints.Count; ++i)
                    {
                        PointF p = polygonPoints[i];
                        startX = p.X * scaleX + transX;
                        startY = p.Y * scaleY + transY;
                        polygonPointAvg.Add(new PointF(startX, startY));
                    }
                    CalculateCurveFittingPoint(polygonPointAvg.Count);

                    for (int i = 0; i < polygonPointCurFit.Count; ++i)
                    {
                        PointF p = polygonPointCurFit[i];
                        startX = p.X;
                        startY = p.Y;
                        // This line is left open, with no closing edge back to vertex 0.
                        path.AddLine(path.GetLastPoint(), new PointF(startX, startY));
                        areaX += startX;
                        areaY += startY;
                    }
                    canvasPW.DrawPath(paint, path);
                }
                else
                {
                    for (int i = 0; i < polygonPoints.Count; ++i)
                    {
                        startX = polygonPoints[i].X * scaleX + transX;
                        startY = polygonPoints[i].Y * scaleY + transY;
                        path.AddLine(path.GetLastPoint(), new PointF(startX, startY));
                        // Curve samples are appended only from three vertices up; for types other
                        // than 28 and 30 each list holds just the vertex, which adds a zero-length
                        // line.
                        if (polygonPoints.Count >= 3)
                        {
                            for (int j = 0; j < allDrawPoint[i].Count; ++j)
                            {
                                startX = allDrawPoint[i][j].X * scaleX + transX;
                                startY = allDrawPoint[i][j].Y * scaleY + transY;
                                path.AddLine(path.GetLastPoint(), new PointF(startX, startY));
                            }
                        }
                    }
                    // Closes the outline back to vertex 0.
                    path.AddLine(path.GetLastPoint(), new PointF(pointX, pointY));
                    canvasPW.DrawPath(paint, path);
                }

                // The area is shown once the shape is finished or has more than two vertices, so
                // it updates live while drawing.
                if (isfinish || polygonPoints.Count > 2)
                {
                    area = GetArea(transX, scaleX, transY, scaleY);
                    // GetArea works in screen pixels, so the result is multiplied by cmPerPx
                    // squared: 10000 px² at 0.01 cm/px gives 1.000 cm².
                    reportarea = area * (float)(cmPerPx * cmPerPx);
                    if (type == 28 || type == 30)
                    {
                        if (!hideValue)
                        {
                            // Types 28 and 30 draw the label at textDistanceY unless hideValue is
                            // set, and raise the change event either way.
                            canvasPW.DrawString(Resources.area + " " + reportarea.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "cm²", areaText, areaTextBrush, 70, textDistanceY);
                        }
                        event_PolygonChange_CallBackHandler(type, reportarea.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else if (type != 48 && type != 49)
                    {
                        // Other types, except 48 and 49, place the label at textDistanceY when
                        // stacked and otherwise at the textAreaY set by SetTextY.
                        canvasPW.DrawString(Resources.area + " " + reportarea.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "cm²", areaText, areaTextBrush, 70, isStacked ? textDistanceY : textAreaY);
                    }
                }
            }
            // The tip text follows the cursor: one prompt before the first vertex, another while
            // there are two vertices or fewer, and a third once the shape can be closed.
            if (startPoint == null)
            {
                canvasPW.DrawString(Resources.area_tip, tipText, tipTextBrush, measureMousePoint.X * scaleX + transX + 10, measureMousePoint.Y * scaleY + transY - 10);
            }
            else if (!isfinish)
            {
                if (polygonPoints.Count <= 2)
                {
                    canvasPW.DrawString(Resources.area_move, tipText, tipTextBrush, measureMousePoint.X * scaleX + transX + 10, measureMousePoint.Y * scaleY + transY - 10);
                }
                else
                {
                    canvasPW.DrawString(Resources.area_end, tipText, tipTextBrush, measureMousePoint.X * scaleX + transX + 10, measureMousePoint.Y * scaleY + transY - 10);
                }
            }
            if (isDel)
            {
                // With one or two vertices GetArea did not set the anchor, so the icon sits on
                // vertex 0; otherwise it sits 30 px up and left of the outline's top-left corner
                // that GetArea stored during this paint.
                if (polygonPoints.Count == 2 || polygonPoints.Count == 1)
                {
                    deleteX = polygonPoints[0].X * scaleX + transX;
                    deleteY = polygonPoints[0].Y * scaleY + transY;
                }
                else
                {
                    deleteX -= 30;
                    deleteY -= 30;
                }
                // Clamped to at least 20 px from the top and left edges, then converted back to
                // image coordinates because DrawIcon expects those.
                deleteX = Math.Max(20, deleteX);
                deleteY = Math.Max(20, deleteY);
                deletePoint.X = (deleteX - transX) / scaleX;
                deletePoint.Y = (deleteY - transY) / scaleY;
                DrawIcon(canvasPW, deletePointIcon, deletePoint, scaleX, scaleY, transX, transY);
            }
            // While drawing, every vertex gets a white marker, and the cursor icon is drawn as
            // well.
            if (!isfinish)
            {
                for (int i = 0; i < polygonPoints.Count; ++i)
                {
                    DrawIcon(canvasPW, whitePointIcon, polygonPoints[i], scaleX, scaleY, transX, transY);
                    System.Console.WriteLine("polygonPoints[" + i + "]: " + polygonPoints[i].X + ", "+ polygonPoints[i].Y);
                }
                DrawIcon(canvasPW, mouseIcon, measureMousePoint, scaleX, scaleY, transX, transY);
            }
            // In edit mode the selected vertex gets the square marker instead of the round one.
            if (isEdit)
            {
                for (int i = 0; i < polygonPoints.Count; ++i)
                {
                    if (i != editPointID)
                    {
                        DrawIcon(canvasPW, PointIcon, polygonPoints[i], scaleX, scaleY, transX, transY);
                    }
                }
                if (editPointID != -1)
                {
                    DrawIcon(canvasPW, orangeSquareIcon, polygonPoints[editPointID], scaleX, scaleY, transX, transY);
                }
            }
        }

        /// <summary>
        /// Shoelace sum over every outline sample in screen coordinates, closing from the last
        /// sample back to the first; a 10 px square gives |200| / 2 = 100. It also stores the
        /// smallest sample X and Y in deleteX and deleteY as the anchor for the delete icon. Fewer
        /// than three vertices give 0.
        /// </summary>
        private float GetArea(float tranX, float scaleX, float tranY, float scaleY)
        {
            float fArea = 0;
            if (polygonPoints.Count <= 2)
            {
                return 0;
            }
            // Starting from the very last sample makes the first term the closing edge.
            float prevX = allDrawPoint[allDrawPoint.Count - 1][allDrawPoint[allDrawPoint.Count - 1].Count - 1].X * scaleX + tranX;
            float prevY = allDrawPoint[allDrawPoint.Count - 1][allDrawPoint[allDrawPoint.Count - 1].Count - 1].Y * scaleY + tranY;
            deleteX = prevX;
            deleteY = prevY;
            for (int i = 0; i < allDrawPoint.Count; ++i)
            {
                for (int j = 0; j < allDrawPoint[i].Count; ++j)
                {
                    float currX = allDrawPoint[i][j].X * scaleX + tranX, currY = allDrawPoint[i][j].Y * scaleY + tranY;
                    fArea += (prevX * currY - prevY * currX) / 2;

                    prevX = currX;
                    prevY = currY;
                    deleteX = Math.Min(prevX, deleteX);
                    deleteY = Math.Min(prevY, deleteY);
                }
            }
            // The sign depends on the winding direction, so only the magnitude is returned.
            return Math.Abs(fArea);
        }

        public bool IsOnDrawing()
        {
            return onDrawing;
        }

        public string GetReportArea()
        {
            // Three decimals with a '.' separator regardless of locale; for example, 1.5 gives
            // "1.500".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3}", reportarea);
        }

        public float GetArea()
        {
            // The last area computed by OnDraw, in screen px².
            return area;
        }

        public bool GetFinish()
        {
            return isfinish;
        }

        /// <summary>
        /// Returns a copy with the same size and pixel format in which only exact opaque-white
        /// pixels are replaced by tintColor; the identity color matrix passes every other pixel
        /// through unchanged. A null input gives null.
        /// </summary>
        public static Bitmap TintBitmap(Bitmap inBitmap, Color tintColor)
        {
            if (inBitmap == null) return null;

            Bitmap outBitmap = new Bitmap(inBitmap.Width, inBitmap.Height, inBitmap.PixelFormat); //Based on original bitmap
            using (var gr = Graphics.FromImage(outBitmap))
            {
                using (var attributes = new System.Drawing.Imaging.ImageAttributes())
                {
                    var colorMatrix = new System.Drawing.Imaging.ColorMatrix();
                    colorMatrix.Matrix33 = 1f;
                    attributes.SetColorMatrix(colorMatrix);
                    var remapTable = new[]
                    {
                    new System.Drawing.Imaging.ColorMap
                    {
                        OldColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF),
                        NewColor = tintColor
                    }
                };
                    attributes.SetRemapTable(remapTable);
                    gr.DrawImage(inBitmap,
                        new Rectangle(0, 0, inBitmap.Width, inBitmap.Height),
                        0, 0, inBitmap.Width, inBitmap.Height,
                        GraphicsUnit.Pixel, attributes);
                }
            }
            return outBitmap;
        }

        /// <summary>
        /// Pixel-by-pixel copy into 32-bit ARGB that keeps each pixel's alpha but replaces its RGB
        /// with tintColor, so anti-aliased edges stay smooth; fully transparent pixels stay
        /// transparent. A null input gives null.
        /// </summary>
        public static Bitmap ForceTintBitmap(Bitmap original, Color tintColor)
        {
            if (original == null) return null;
            Bitmap result = new Bitmap(original.Width, original.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            for (int y = 0; y < original.Height; y++)
            {
                for (int x = 0; x < original.Width; x++)
                {
                    Color pixel = original.GetPixel(x, y);
                    // If pixel is visible, force it to be tintColor, preserving alpha for shading
                    if (pixel.A > 0)
                    {
                        // Use the same alpha but tint color
                        result.SetPixel(x, y, Color.FromArgb(pixel.A, tintColor.R, tintColor.G, tintColor.B));
                    }
                    else
                    {
                        result.SetPixel(x, y, Color.Transparent);
                    }
                }
            }
            return result;
        }


        public bool GetDoDelete()
        {
            return doDelet;
        }

        /// <summary>
        /// Draws the icon centred on an image-space point, at iconSize times the current scale;
        /// with iconSize 20 and scale 2 it is 40 px wide and drawn from 20 px left of the point.
        /// </summary>
        public void DrawIcon(Graphics canvasPW, Bitmap icon, PointF point, float sx, float sy, float tx, float ty)
        {
            float x = point.X * sx + tx;
            float y = point.Y * sy + ty;
            bool useCenter = false;
            canvasPW.DrawImage(icon, x - (useCenter ? 0 : iconSize * sx / 2), y - (useCenter ? 0 : iconSize * sy / 2), iconSize * sx, iconSize * sy);
        }

        public List<PointF> GetPolygonPoints()
        {
            // Returns the internal list itself, not a copy; positions should change only through
            // this class so that bezierPoint and allDrawPoint stay in step.
            return polygonPoints;
        }

        public PointF GetPolygonStartPoint()
        {
            // Throws InvalidOperationException if no start point has been placed yet.
            PointF returnPoint = new PointF(startPoint.Value.X, startPoint.Value.Y);
            return returnPoint;
        }

        public PointF GetPolygonMeasureMousePoint()
        {
            return measureMousePoint;
        }

        public Color GetPolygonColor()
        {
            return color;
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
        /// Only the outline pen changes; dashed mode restores the 10/10 pattern set in Init.
        /// </summary>
        public void setDashPathEffectStyle(bool isSolidLine)
        {
            if (isSolidLine)
            {
                paint.DashStyle = DashStyle.Solid;
                return;
            }
            paint.DashPattern = new float[] { 10, 10 };
            paint.DashStyle = DashStyle.Custom;
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Only type 56 fills the object; types 28, 30 and any other type return an empty JObject.
        /// </summary>
        public override JObject toExportJson()
        {
            JObject jObject = new JObject();
            String optionToString = "";
            switch (type)
            {
                case 30:
                    optionToString = "AdjPolygon_ES_Area";
                    break;
                case 28:
                    optionToString = "AdjPolygon_ED_Area";
                    break;
                case 56:
                    optionToString = "AdjPolygon";
                    StringBuilder x = new StringBuilder();
                    StringBuilder y = new StringBuilder();
                    if (GetPolygonPoints() != null && GetPolygonPoints().Count != 0)
                    {
                        for (int i = 0; i < GetPolygonPoints().Count; i++)
                        {
                            // Coordinates use the invariant culture's ToString, so the decimal
                            // separator does not depend on the machine's locale.
                            x.Append(i == 0 ? GetPolygonPoints()[i].X.ToString(System.Globalization.CultureInfo.InvariantCulture) : "," + GetPolygonPoints()[i].X.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            // Coordinates are comma-joined in vertex order; for example, vertices
                            // (1.5, 2) and (3, 4) give "1.5,3" and "2,4".
                            y.Append(i == 0 ? GetPolygonPoints()[i].Y.ToString(System.Globalization.CultureInfo.InvariantCulture) : "," + GetPolygonPoints()[i].Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                        // GetArea() here returns the value from the last OnDraw, in screen px²,
                        // not the cm² report value.
                        jObject = JsonData.getPolygon(optionToString, x.ToString(), y.ToString(), GetPolygonStartPoint().X, GetPolygonStartPoint().Y, GetPolygonMeasureMousePoint().X, GetPolygonMeasureMousePoint().Y, GetArea(), GetPolygonColor());
                    }
                    break;
            }
            return jObject;
        }



        /* BASIC LINE DRAWING ************************************/

        public void CalculateCurveFittingPoint(int count)
        {
            // Fills polygonPointCurFit with count points. polygonPointAvg must hold at least count
            // entries, and polygonPointCurFit must start empty, since the copy below is appended
            // and then overwritten by index.
            PointF fitPoint = new Point(0, 0);
            polygonPointCurFit.AddRange(polygonPointAvg);
            double[] x = new double[count];
            double[] y = new double[count];
            for (int i = 0; i < count; ++i)
            {
                x[i] = polygonPointAvg[i].X;
                y[i] = polygonPointAvg[i].Y;
            }

            // A degree-10 polynomial needs at least 11 points, so the fit runs only when count
            // exceeds 10.
            int targetSize = 10;
            if (count > targetSize)
            {
                // Least-squares fit of y as a function of x, solved by QR; MathNet returns the
                // coefficients from the constant term up, which matches Math.Pow(xx[i], k) below.
                // Each point keeps its x, so the result has a single y per x.
                double[] coefficient = MathNet.Numerics.Fit.Polynomial(x, y, targetSize, MathNet.Numerics.LinearRegression.DirectRegressionMethod.QR);
                double[] xx = new double[count];
                double[] yy = new double[xx.Length];
                
                for (int i = 0; i < xx.Length; ++i)
                {
                    xx[i] = polygonPointAvg[i].X;
                    yy[i] = 0;
                    for (int k = 0; k < coefficient.Length; ++k)
                    {
                        yy[i] += coefficient[k] * Math.Pow(xx[i], k);
                    }
                }
                for (int i = 0; i < xx.Length; ++i)
                {
                    // Both coordinates are truncated to whole pixels.
                    fitPoint.X = (int)polygonPointAvg[i].X;
                    fitPoint.Y = (int)yy[i];
                    polygonPointCurFit[i] = fitPoint;
                }
            }
            else
            {
                // With 10 points or fewer no fit is made, and the points pass through with their
                // coordinates only truncated to integers.
                double[] xx = new double[count];
                double[] yy = new double[xx.Length];
                for (int i = 0; i < xx.Length; ++i)
                {
                    xx[i] = polygonPointAvg[i].X;
                    yy[i] = polygonPointAvg[i].Y;
                }

                for (int i = 0; i < xx.Length; ++i)
                {
                    fitPoint.X = (int)polygonPointAvg[i].X;
                    fitPoint.Y = (int)yy[i];
                    polygonPointCurFit[i] = fitPoint;
                }
            }
        }

        /// <summary>
        /// True when p lies within dis of segment p1-p2, measured perpendicularly, and only where
        /// the foot of the perpendicular falls on the segment. p equal to an endpoint counts as
        /// near; a zero-length segment otherwise does not.
        /// </summary>
        private bool isNearLineSeg(PointF p, PointF p1, PointF p2, int dis)
        {
            PointF ab = new PointF(p.X - p1.X, p.Y - p1.Y);
            PointF ac = new PointF(p2.X - p1.X, p2.Y - p1.Y);
            PointF ba = new PointF(p.X - p2.X, p.Y - p2.Y);
            PointF bc = new PointF(p1.X - p2.X, p1.Y - p2.Y);
            if (p == p1 || p == p2)
            {
                return true;
            }
            if (p1 == p2)
            {
                return false;
            }

            double value1, value2, cosA, value3, value4, cosB, dist;
            value1 = ab.X * ac.X + ab.Y * ac.Y;
            value2 = Math.Sqrt(ab.X * ab.X + ab.Y * ab.Y);
            value3 = Math.Sqrt(ac.X * ac.X + ac.Y * ac.Y);
            // cosA holds the angle at p1 itself, the Acos of the cosine; clamping to [-1, 1] keeps
            // rounding from pushing the argument outside the domain of Acos.
            cosA = Math.Acos(Math.Max(-1, Math.Min(1, value1 / (value2 * value3))));

            value1 = ba.X * bc.X + ba.Y * bc.Y;
            value4 = Math.Sqrt(ba.X * ba.X + ba.Y * ba.Y);
            value3 = Math.Sqrt(bc.X * bc.X + bc.Y * bc.Y);
            cosB = Math.Acos(Math.Max(-1, Math.Min(1, value1 / (value4 * value3))));
            // An obtuse angle at either end means p projects beyond that end, so the segment test
            // fails.
            if (cosA > Math.PI / 2 || cosB > Math.PI / 2)
            {
                return false;
            }
            // The distance to the line is |p - p1| times the sine of the angle at p1; for example,
            // p 3 units from p1 at 30 degrees gives 1.5.
            dist = value2 * Math.Sin(cosA);

            return (dist < dis);
        }

        /// <summary>
        /// Screen-space hit test on the outline. It returns true within 50 px of any outline sample
        /// or of any edge between samples, or when the winding angle around the tap is large
        /// enough. Expects at least one vertex.
        /// </summary>
        private bool isInPolygon(float X, float Y, float tranX, float scaleX, float tranY, float scaleY)
        {
            for (int i = 0; i < allDrawPoint.Count; ++i)
            {
                for (int j = 0; j < allDrawPoint[i].Count; ++j)
                {
                    if (isNearPoint(absToRel(allDrawPoint[i][j], tranX, scaleX, tranY, scaleY), new PointF(X, Y), 50))
                    {
                        return true;
                    }
                }
            }
            for (int i = 0; i < allDrawPoint.Count; ++i)
            {
                for (int j = 0; j < allDrawPoint[i].Count - 1; ++j)
                {
                    if (isNearLineSeg(new PointF(X, Y), absToRel(allDrawPoint[i][j], tranX, scaleX, tranY, scaleY), absToRel(allDrawPoint[i][j + 1], tranX, scaleX, tranY, scaleY), 50))
                    {
                        return true;
                    }
                }
                // A segment with no samples, as with types 28 and 30 before three vertices exist,
                // counts as a hit.
                if (allDrawPoint[i].Count == 0)
                {
                    return true;
                }
                // Joins this segment's last sample to the next segment's first sample, wrapping to
                // segment 0 after the last one.
                if (isNearLineSeg(new PointF(X, Y), absToRel(allDrawPoint[i][allDrawPoint[i].Count - 1], tranX, scaleX, tranY, scaleY), absToRel(allDrawPoint[(i + 1) % allDrawPoint.Count][0], tranX, scaleX, tranY, scaleY), 50))
                {
                    return true;
                }
            }

            double xNum = 0;
            // Winding test with the tap as origin: summing the signed angles between consecutive
            // samples gives about ±2π inside the outline and about 0 outside it.
            float prevX = allDrawPoint[allDrawPoint.Count - 1][allDrawPoint[allDrawPoint.Count - 1].Count - 1].X * scaleX + tranX - X;
            float prevY = allDrawPoint[allDrawPoint.Count - 1][allDrawPoint[allDrawPoint.Count - 1].Count - 1].Y * scaleY + tranY - Y;
            for (int i = 0; i < allDrawPoint.Count; ++i)
            {
                for (int j = 0; j < allDrawPoint[i].Count; ++j)
                {
                    float currX = allDrawPoint[i][j].X * scaleX + tranX - X, currY = allDrawPoint[i][j].Y * scaleY + tranY - Y;
                    // A tap on a sample, or on the line through two consecutive samples, returns
                    // true, which also keeps the division below from dividing by zero.
                    if ((prevX == 0 && prevY == 0) || (currX == 0 && currY == 0) || (prevX * currY - prevY * currX == 0))
                    {
                        return true;
                    }

                    double value1 = prevX * currX + prevY * currY;
                    double value2 = prevX * currY - prevY * currX;
                    double value3 = Math.Sqrt(prevX * prevX + prevY * prevY);
                    double value4 = Math.Sqrt(currX * currX + currY * currY);
                    double cosA = Math.Max(Math.Min(value1 / (value3 * value4), 1), -1);

                    // value2 / |value2| is the sign of the cross product, which gives the turn
                    // direction.
                    xNum += (value2 / Math.Abs(value2)) * Math.Acos(cosA);
                    prevX = currX;
                    prevY = currY;
                }
            }

            System.Console.WriteLine("arc:" + xNum);
            // Any total of at least 2π/10 counts as inside, a wide margin between 0 and 2π.
            return (Math.Abs(xNum) >= (Math.PI * 2) / 10);
        }

        private double pointDist(PointF p1, PointF p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        /// <summary>
        /// The only place where vertex positions change. For types 28 and 30 with three or more
        /// vertices it recomputes the control points of the moved vertex and its two neighbours and
        /// resamples the four segments that use them; for other types the segment list is just the
        /// vertex.
        /// </summary>
        private void setPolygonPoints(int index, PointF p)
        {
            polygonPoints[index] = p;

            if (type == 28 || type == 30)
            {
                if (polygonPoints.Count >= 3)
                {
                    for (int k = -1; k <= 1; ++k)
                    {
                        // j, i and n are the previous, current and next vertices around index + k,
                        // wrapped by adding Count before the %, so index 0 with k = -1 reaches the
                        // end of the list.
                        int j = (index - 1 + k + polygonPoints.Count) % polygonPoints.Count;
                        int i = (index + k + polygonPoints.Count) % polygonPoints.Count;
                        int n = (index + 1 + k + polygonPoints.Count) % polygonPoints.Count;
                        // Incoming control point for vertex i, placed back along the tangent from
                        // the previous vertex to the next one.
                        bezierPoint[j][1] = updateBezier(polygonPoints[n], polygonPoints[i], polygonPoints[j]);
                        // Outgoing control point for vertex i, placed forward along the same
                        // tangent.
                        bezierPoint[i][0] = updateBezier(polygonPoints[j], polygonPoints[i], polygonPoints[n]);
                    }
                    // Segments index-2 to index+1 read the control points just changed, so these
                    // four segments are resampled.
                    for (int k = -2; k <= 1; ++k)
                    {
                        int j = (index + k + polygonPoints.Count) % polygonPoints.Count;
                        int i = (index + 1 + k + polygonPoints.Count) % polygonPoints.Count;
                        // Builds segment j as a cubic curve: vertex j, its two control points,
                        // then vertex i.
                        List<PointF> parr = new List<PointF>(bezierPoint[j]);
                        parr.Insert(0, polygonPoints[j]);
                        parr.Add(polygonPoints[i]);
                        // Straight segments keep only their start vertex, so the outline runs
                        // directly to the next vertex.
                        if (nonCurved.Contains(j))
                        {
                            allDrawPoint[j].Clear();
                        }
                        else
                        {
                            // Twenty steps give 19 interior samples; with the vertex inserted
                            // below, each segment holds 20 points.
                            allDrawPoint[j] = BezierCurve(parr, 20);
                        }
                        allDrawPoint[j].Insert(0, polygonPoints[j]);
                    }
                }
            }
            else
            {
                allDrawPoint[index].Clear();
                allDrawPoint[index].Add(p);
            }

        }

        /// <summary>
        /// Appends to the three parallel lists; the control points start at (0,0) and the sample
        /// list starts empty, so callers follow this with setPolygonPoints on the new index.
        /// </summary>
        private void addPolygonPoints(PointF p)
        {
            polygonPoints.Add(p);
            bezierPoint.Add(new List<PointF>() { new PointF(0, 0), new PointF(0, 0) });
            allDrawPoint.Add(new List<PointF>());
        }

        /// <summary>
        /// Removes the same index from all three lists to keep them aligned.
        /// </summary>
        private void removePolygonPoints(int index)
        {
            polygonPoints.RemoveAt(index);
            bezierPoint.RemoveAt(index);
            allDrawPoint.RemoveAt(index);
        }

        /// <summary>
        /// Places a control point for pm on the line through pm parallel to pn-to-pp, moved back
        /// along that direction by 0.4 of pm's projection onto it. With pn (0,0), pm (10,10) and pp
        /// (20,0) the projection is 200/400 = 0.5 and r is 0.2, giving (6,10); swapping pp and pn
        /// gives (14,10). Returns pm when pp equals pn.
        /// </summary>
        private PointF updateBezier(PointF pp, PointF pm, PointF pn)
        {
            PointF pnp = new PointF(pp.X - pn.X, pp.Y - pn.Y);
            PointF pmp = new PointF(pm.X - pn.X, pm.Y - pn.Y);
            float cross = pnp.X * pmp.X + pnp.Y * pmp.Y;
            float distance = pnp.X * pnp.X + pnp.Y * pnp.Y;
            if (distance == 0)
            {
                return pm;
            }
            float r = cross / distance * 0.4f;
            PointF ret = new PointF(pm.X - r * pnp.X, pm.Y - r * pnp.Y);
            return ret;
        }

        /// <summary>
        /// Samples a Bezier curve in Bernstein form at t = i/psize for i from 1 to psize-1, leaving
        /// out both ends. comArr supplies the binomial coefficients, so parr may hold at most 10
        /// points. With 4 points, each sample is (1-t)^3 P0 + 3(1-t)^2 t P1 + 3(1-t) t^2 P2 + t^3
        /// P3.
        /// </summary>
        private List<PointF> BezierCurve(List<PointF> parr, int psize)
        {
            int n = parr.Count - 1;
            List<PointF> parrOut = new List<PointF>();
            for (int i = 1; i < psize; ++i)
            {
                float fX = 0;
                float fY = 0;

                double t = (double)i / psize;
                for (int j = 0; j <= n; ++j)
                {
                    double co = comArr[n, j];
                    double cj = co * Math.Pow((1 - t), (n - j)) * Math.Pow(t, j);
                    fX += (float)(parr[j].X * cj);
                    fY += (float)(parr[j].Y * cj);
                }
                parrOut.Add(new PointF(fX, fY));
            }
            return parrOut;
        }

       
        /// <summary>
        /// Image to screen: p * scale + trans, the same mapping OnDraw uses.
        /// </summary>
        private PointF absToRel(PointF P, float tranX, float scaleX, float tranY, float scaleY)
        {
            return new PointF(P.X * scaleX + tranX, P.Y * scaleY + tranY);
        }

        /// <summary>
        /// Remainder that takes the sign of y for positive y; for example, FloorMod(-1, 5) = 4
        /// where -1 % 5 is -1, so indices stay in [0, y).
        /// </summary>
        private static int FloorMod(int x, int y)
        {
            var mod = x % y;
            // if the signs are the same there is nothing to adjust
            if (mod >= 0)
                return mod;
            // else add the value to match the output of Math.floorMod()
            return mod + y;
        }
    }
}
