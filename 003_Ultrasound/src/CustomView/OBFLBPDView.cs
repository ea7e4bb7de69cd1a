/*
 * Provides a two-ended caliper drawn over a zoomable image that measures a length and turns it
 * into a gestational age and a due date, using FL or BPD tables chosen by a type code of 22 or 23.
 * init builds the pens, fonts, endpoint icons and tables, and one of the two start methods then
 * places the ends. After that the host drives OnDraw, OnTouchEvent and OnLongPress with the same
 * flattened matrix array. Endpoints live both in point1/point2 and inside the icon objects, and
 * each mover copies icons back to the points and rebuilds pointMid. The age is recomputed only on
 * a paint that follows a start call or a mouse up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Constant;
using static Ultrasound.Constant.AppConstant;
using Ultrasound.Utils;
using System.Reflection;
using System.Globalization;
using Ultrasound.Model;
using System.Windows.Forms.PropertyGridInternal;
using System.Windows.Forms.VisualStyles;
using System.IO;
using Ultrasound.Properties;
using Ultrasound.Tools;
using System.Linq.Expressions;
using System.Runtime.Remoting.Contexts;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Extends MeasurementManagerView and overrides getMeasureValueCnt and toExportJson; the other
    /// public members are called directly by the host.
    /// </summary>
    class OBFLBPDView : Ultrasound.Sources.CustomView.MeasurementManagerView
    {

        /// <summary>
        /// Returned unchanged by getMeasureValueCnt.
        /// </summary>
        private int measureValueCnt = 2 ;
        /// <summary>
        /// Holds the two endpoint icons in the order init adds them, so each icon's id equals its
        /// list index; balID and deleteBallID rely on this when they index the list.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons>();

        /// <summary>
        /// Reference lengths in cm for the current type, in ascending order; index i lines up with
        /// index i of the two lists below, and initChart fills all three to the same length.
        /// </summary>
        private List<float> FLBPDArrayList = new List<float>();
        /// <summary>
        /// Gestational ages in weeks paired row by row with FLBPDArrayList; calculateAge
        /// interpolates in this list.
        /// </summary>
        private List<float> FLBPDGAArrayList = new List<float>();
        /// <summary>
        /// Filled by initChart in step with the other two lists, each entry two weeks below the
        /// matching entry of FLBPDGAArrayList.
        /// </summary>
        private List<float> FLBPDFAArrayList = new List<float>();

        /// <summary>
        /// Endpoint positions in image coordinates, before zoom and pan. Point is a struct, so the
        /// icons built from these in init hold separate copies, and every mover has to copy icon
        /// positions back here.
        /// </summary>
        System.Drawing.Point point1;
        System.Drawing.Point point2;
         
        System.Drawing.Pen endPoints;
        System.Drawing.Font textDraw;
        System.Drawing.SolidBrush textDrawBrush;
        /// <summary>
        /// Set by OnLongPress near the midpoint. While it is true, OnDraw shows the delete icon
        /// above endpoint deleteBallID, and the next mouse down clears it.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Becomes true when a mouse down lands on the flagged endpoint while canDelete is set; the
        /// host reads it through GetDoDelete, and nothing in this class resets it.
        /// </summary>
        private bool doDelete;
        /// <summary>
        /// Vertical gap in pixels between the length line and the age line of the readout: 50 times
        /// the top Y resolution factor.
        /// </summary>
        private float perimeterY;

        /// <summary>
        /// Shown and returned until calculateAge produces a week/day string; getAge also tests
        /// against this exact text.
        /// </summary>
        private string ageValue = "---";
        /// <summary>
        /// Due date text, set only as a side effect of calculateAge; it keeps its last value while
        /// the length is outside the table.
        /// </summary>
        private string eddValue = "---";
        /// <summary>
        /// Id of the endpoint being dragged, or -1 when the last mouse down hit no endpoint.
        /// </summary>
        private int balID;
        System.Drawing.Pen paint;
        System.Drawing.Graphics canvas;
        /// <summary>
        /// Mouse position at the start of a gesture, in screen pixels.
        /// </summary>
        private float mMotionDownX;
        private float mMotionDownY;
        /// <summary>
        /// Image-coordinate position of the grabbed item, midpoint or endpoint, at mouse down; Move
        /// adds the scaled mouse delta to this anchor.
        /// </summary>
        private float mScrollX;
        private float mScrollY;
        System.Drawing.Font labelPaint;
        System.Drawing.SolidBrush labelPaintBrush;

        System.Drawing.Pen paintFlow;

        /// <summary>
        /// The GetWidthOfBall value of this icon is the hit radius for grabbing the midpoint in
        /// OnTouchEvent.
        /// </summary>
        private AddIconOnEnd midBall;
        /// <summary>
        /// Midpoint of point1 and point2 in image coordinates, using integer division; it is
        /// recomputed after every change to either endpoint.
        /// </summary>
        System.Drawing.Point pointMid;
        System.Drawing.Point pointDelete;
        private int type;
        private Context _context;
        private float textDistanceX;
        System.Drawing.Color color;
        double radCircle;
        /// <summary>
        /// Index of the endpoint the delete icon sits over, 0 or 1, chosen in OnLongPress.
        /// </summary>
        int deleteBallID;
        private string distanceTextNum;
        private string distanceTextIdx;
        /// <summary>
        /// Last length in cm, computed by OnDraw; it is 0 until the first paint.
        /// </summary>
        double distance;
        /// <summary>
        /// distance formatted with one decimal under the invariant culture, e.g. 2.0; it stays null
        /// until the first paint.
        /// </summary>
        string distanceValue;
        public int canvasWidth;
        private int canvasHeight;
        /// <summary>
        /// Reused path for the dashed connecting line.
        /// </summary>
        System.Drawing.Drawing2D.GraphicsPath mPath;
        bool flowPaint;
        /// <summary>
        /// Type code passed to init: 22 selects the FL tables and 23 the BPD tables, both here and
        /// in toExportJson.
        /// </summary>
        private int OBType;
        string OBTypeName = "";

        /// <summary>
        /// Interpolated age in weeks from the GA table, kept as a double for getAge.
        /// </summary>
        double age;
        /// <summary>
        /// Requests one age recomputation on the next OnDraw that is not in DRAG mode; that paint
        /// clears it.
        /// </summary>
        bool calAge = false;
        /// <summary>
        /// Pixel offsets subtracted from a dragged endpoint's position; init sets both to 10 dp
        /// through DipToPx.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;

        /// <summary>
        /// Static, so every instance shares it, and the last start call on any instance sets it for
        /// all of them. It is the drawn icon size before zoom and also the hit radius in screen
        /// pixels.
        /// </summary>
        private static float iconSize;
        DeleteIcons deleteBall;
        /// <summary>
        /// NONE means no gesture, MOVE moves the whole segment after its midpoint is grabbed, and
        /// DRAG moves one endpoint.
        /// </summary>
        enum TouchMode
        {
            NONE,
            MOVE,
            DRAG,
        };

        TouchMode touchMode;

        /// <summary>
        /// Must run before any other member. It builds the drawing objects, creates the two
        /// endpoint icons and loads the tables for the given type; creating the icons here in this
        /// order is what gives them ids 0 and 1.
        /// </summary>
        public void init(int OBFLBPDType)
        {
            OBType = OBFLBPDType;
            // The first font only supplies a family. The second rebuilds it at 20 px times the top
            // Y resolution factor, divided by the DPI factor, so the text keeps its screen size
            // across resolutions and DPI settings.
            textDraw = new System.Drawing.Font("Text", 20f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            textDraw = new System.Drawing.Font(textDraw.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), textDraw.Style);
            // Initial text colour, replaced later by SetMeasureColor or SetDistanceColor.
            textDrawBrush = new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#84fc5d"));
            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            // Dashed 2 px pen. GDI+ measures dash patterns in pen widths, so the 5/20 pattern
            // draws 10 px dashes with 40 px gaps.
            paint = new System.Drawing.Pen(System.Drawing.ColorTranslator.FromHtml("#84fc5d"), 2);
            paint.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            paint.DashPattern = new float[] { 5, 20 };
            paint.DashOffset = 10;
            paint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paint.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            labelPaint = new System.Drawing.Font("Text", 20f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelPaint = new System.Drawing.Font(labelPaint.FontFamily, 20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), labelPaint.Style);
            labelPaintBrush = new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#84fc5d"));

            distance = 0;
            // Reused across paints and reset before each line is drawn.
            mPath = new System.Drawing.Drawing2D.GraphicsPath();
            endPoints = new System.Drawing.Pen(Color.White);

            point1 = new System.Drawing.Point();
            point2 = new System.Drawing.Point();

            // Each icon receives a copy of a still-zero point; the start methods set the real
            // positions later.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point1));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", point2));

            pointMid = new System.Drawing.Point();
            // Midpoint grab handle; OnTouchEvent reads its size only.
            midBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", pointMid, 0);

            // Default drag offsets of 10 dp each; SetOffset can replace them.
            mOffsetX = DipToPx(10);
            mOffsetY = DipToPx(10);
            // Loads the lookup tables and label after the drawing objects; a type other than 22 or
            // 23 leaves them empty.
            initChart(OBFLBPDType);
        }

        /// <summary>
        /// Places a new caliper at one third of the canvas width and height, with the second end
        /// 100 screen pixels to the right, and converts both ends from screen to image coordinates
        /// using the current matrix. Example: canvas 900x600, scale 2, translation 50 gives point1
        /// = ((300-50)/2, (200-50)/2) = (125, 75) and point2.X = (400-50)/2 = 175, so the 100-pixel
        /// gap becomes 50 image units.
        /// </summary>
        public void startOBFLBPD(int canvasWidth, int canvasHeight, float[] values)
        {

            // values is a flattened affine matrix indexed by the Matrix constants; only the
            // translation and scale entries are read.
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];

            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // One third of the canvas in screen pixels, by integer division.
            int sx = (int)(canvasWidth / 3);
            int sy = (int)(canvasHeight / 3);
            // Initial screen spacing between the two ends.
            int ds = 100;

            point1.X = (int)((sx - tranX) / scaleX);
            point1.Y = (int)((sy - tranY) / scaleY);
            point2.X = (int)((sx + ds - tranX) / scaleX);
            point2.Y = (int)((sy - tranY) / scaleY);


            // Makes the next paint compute the age for the new length.
            calAge = true;

            // canvasHeight / 40 is integer division before the division by the resolution factor,
            // so a 600 px canvas gives 15 / factor.
            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            // Integer average, so an odd sum is truncated toward zero.
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;

            // Copies the positions into the icons, which hold their own Point values.
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }
       /// <summary>
       /// Restores a caliper from endpoints already given in image coordinates and otherwise sets
       /// up the same state as startOBFLBPD, including the age request and the shared iconSize.
       /// </summary>
       public void startImportOBFLBPD(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y)
        {

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int sx = (int)(canvasWidth / 3);
            int sy = (int)(canvasHeight / 3);
            int ds = 100;

            point1.X = p1x;
            point1.Y = p1y;
            point2.X = p2x;
            point2.Y = p2y;


            calAge = true;

            iconSize = (canvasHeight / 40) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

            // Midpoint rebuilt from the restored ends so the first midpoint grab works.
            pointMid.X = (point1.X + point2.X) / 2;
            pointMid.Y = (point1.Y + point2.Y) / 2;
            
            // Icons must be set here as well, because drawing and hit tests read the icons, not
            // point1/point2.
            plusIcons[0].SetX(point1.X);
            plusIcons[0].SetY(point1.Y);
            plusIcons[1].SetX(point2.X);
            plusIcons[1].SetY(point2.Y);
        }
        /// <summary>
        /// Paints the readout text, the dashed segment during a gesture, the two endpoint icons
        /// with their labels, and the delete icon when it is armed. The length is measured between
        /// the transformed screen points, so cmPerPx must be centimetres per screen pixel at the
        /// current zoom.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {


            System.Drawing.Graphics canvas = e.Graphics;
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];

            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            float screenX, screenY, screenX2, screenY2;

            // Image to screen: screen = image * scale + translation.
            screenX = point1.X * scaleX + tranX;
            screenY = point1.Y * scaleY + tranY;
            screenX2 = point2.X * scaleX + tranX;
            screenY2 = point2.Y * scaleY + tranY;

            double dx = screenX2 - screenX;
            double dy = screenY2 - screenY;


            // Example: ends 100 px apart horizontally and 0 px vertically with cmPerPx 0.02 give 2
            // cm, shown as 2.0.
            distance = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2)) * cmPerPx;
            distanceValue = distance.ToString(format: "0.0", CultureInfo.InvariantCulture);
             
            // Readout anchored at x = 70 and textDistanceY; the age line sits perimeterY below it.
            canvas.DrawString(OBTypeName + " " + distanceValue + "cm", textDraw, textDrawBrush, 70, textDistanceY);

            // While an endpoint is being dragged, the age line shows a placeholder instead of a
            // stale value; the age is recomputed after the mouse goes up.
            if (touchMode == TouchMode.DRAG)
            {                
                canvas.DrawString(Properties.Resources.ob_fetal_age + " ---", textDraw, textDrawBrush, 70, textDistanceY + perimeterY);
            }
            else
            {
                // calAge limits interpolation to once per request, so later paints reuse ageValue;
                // calculateAge also refreshes eddValue.
                if (calAge == true)
                {
                    calAge = false;
                    ageValue = calculateAge(distance);
                }

                canvas.DrawString(Properties.Resources.ob_fetal_age + " " + ageValue, textDraw, textDrawBrush, 70, textDistanceY + perimeterY);
            }






            // The connecting dashed line appears only while a gesture is active; at rest only the
            // icons and labels are drawn.
            if (touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG)
            {
                Console.WriteLine("touchMode == TouchMode.MOVE || touchMode == TouchMode.DRAG");
                // Resetting keeps the path to a single line; without it, each paint would add
                // another segment.
                mPath.Reset();
                mPath.StartFigure();
                mPath.AddLine(screenX, screenY, screenX2, screenY2);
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
            // Each icon is centred on its endpoint and drawn at iconSize times the zoom, so it
            // grows and shrinks with the image.
            for (int i = 0; i < plusIcons.Count; i++)
            {

                float x = plusIcons[i].GetX() * scaleX + tranX;
                float y = plusIcons[i].GetY() * scaleY + tranY;

                // Moves from the centre to the top-left corner that DrawImage expects.
                x -= iconSize * scaleX / 2;
                y -= iconSize * scaleY / 2;

                canvas.DrawImage((Image)(plusIcons[i].GetBitmap()), x , y, iconSize * scaleX, iconSize * scaleY);

            }


            // Type label placed above each endpoint, two iconSize units higher; GetWidthOfBall
            // returns the unscaled iconSize.
            canvas.DrawString(OBTypeName, labelPaint, labelPaintBrush, screenX, screenY - plusIcons[0].GetWidthOfBall() * 2);
            canvas.DrawString(OBTypeName, labelPaint, labelPaintBrush, screenX2, screenY2 - plusIcons[1].GetWidthOfBall() * 2 );
            Console.WriteLine("plusIcons 1 x" + plusIcons[0].GetX().ToString() + ",plusIcons 1 y" + plusIcons[0].GetY().ToString());
            Console.WriteLine("plusIcons 1 x" + plusIcons[1].GetX().ToString() + ",plusIcons 1 y" + plusIcons[1].GetY().ToString());
            Console.WriteLine("point1 x" + point1.X.ToString() + ",point1 y" + point1.Y.ToString());
            Console.WriteLine("point2 x" + point2.X.ToString() + ",point2 y" + point2.Y.ToString());

            // The delete icon follows its endpoint on every paint, 10 image units above it. It is
            // centred using its bitmap width but drawn at a fixed 45 by 45 pixels.
            if (canDelete)
            {
                deleteBall.SetX(plusIcons[deleteBallID].GetX());
                deleteBall.SetY(plusIcons[deleteBallID].GetY() - 10);
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float x = pointDelete.X * scaleX + tranX;
                float y = pointDelete.Y * scaleY + tranY;
                x -= deleteBall.GetWidthOfBall() / 2;
                y -= deleteBall.GetWidthOfBall() / 2;
                canvas.DrawImage(deleteBall.GetBitmap(), x, y, 45, 45);
            }
        }


        /// <summary>
        /// Handles one mouse event in screen pixels and returns true while a MOVE or DRAG gesture
        /// is active, which tells the host this caliper took the event. Down chooses the gesture,
        /// Move applies it to the image-coordinate positions, and Up ends it and requests a new
        /// age.
        /// </summary>
        public  bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float tranX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];

            float tranY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            // Mouse position in screen pixels, compared directly with the transformed icon
            // positions.
            int x = (e.X);
            int y = (e.Y);

            float screenX;
            float screenY;

            switch (motion)
            {
                // A down event resets the gesture, then tests the midpoint first and the endpoints
                // second.
                case MotionEvent.Down:
                    touchMode = TouchMode.NONE;

                    // No endpoint is selected unless a hit below sets one.
                    balID = -1;
                     
                    screenX = pointMid.X * scaleX + tranX;
                    screenY = pointMid.Y * scaleY + tranY;
                     
                    double dx = screenX - x;
                    double dy = screenY - y;
                    double dThumb;
                    // Screen distance from the mouse to the midpoint; an endpoint hit must also be
                    // no farther than this.
                    double dMid = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                    // The hit radius comes from midBall; on a hit the gesture starts as MOVE with
                    // the midpoint as its anchor.
                    if (dMid < midBall.GetWidthOfBall())
                    {
                        touchMode = TouchMode.MOVE;

                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                    }


                    // An endpoint wins over the midpoint only when the mouse is at least as close
                    // to it as to the midpoint; the first such endpoint in list order is taken.
                    for (int i = 0; i < plusIcons.Count; i++)
                    {
                        screenX = plusIcons[i].GetX() * scaleX + tranX;
                        screenY = plusIcons[i].GetY() * scaleY + tranY;

                        dx = screenX - x;
                        dy = screenY - y;

                        dThumb = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

                        // While the delete icon is armed, a down inside the flagged endpoint's
                        // radius swaps in the second delete bitmap and sets doDelete; any other
                        // down disarms it.
                        if (canDelete && plusIcons[i].GetID() == deleteBallID)
                        {
                            if (dThumb < plusIcons[i].GetWidthOfBall())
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
                        // Example: ends 20 px apart. A down 6 px from one end is 4 px from the
                        // midpoint, so dThumb 6 > dMid 4 and the midpoint MOVE stands, provided 4
                        // px is inside midBall's radius.
                        if (dThumb < plusIcons[i].GetWidthOfBall() && dThumb <= dMid)
                        {
                            balID = plusIcons[i].GetID();

                            touchMode = TouchMode.DRAG;

                            // Anchors the drag at the endpoint's current image position.
                            mMotionDownX = x;
                            mMotionDownY = y;
                            mScrollX = plusIcons[i].GetX();
                            mScrollY = plusIcons[i].GetY();
                            // Stops the search, so the second endpoint cannot replace a hit
                            // already found.
                            break;
                        }
                    }
                    // Any down disarms the delete icon, whether or not it hit anything.
                    canDelete = false;
                    break;
                case MotionEvent.Move:
                    if (touchMode == TouchMode.MOVE)
                    {


                        // Target midpoint in image coordinates: the anchor plus the mouse delta
                        // divided by the zoom.
                        screenX = mScrollX + (x - mMotionDownX) / scaleX;
                        screenY = mScrollY + (y - mMotionDownY) / scaleY;

                        // Shift to apply to both endpoints so the segment keeps its shape.
                        float dsx = screenX - pointMid.X;
                        float dsy = screenY - pointMid.Y;

                        // Shrinks the shift so no endpoint leaves the visible canvas, whose edges
                        // are 0 and canvasWidth/canvasHeight mapped back to image coordinates.
                        // Example at scale 1 with no translation on a 900 px wide canvas: ends at
                        // x 850 and 880 with dsx 40 cut dsx to 20, so the second end stops at 900.
                        for (int i = 0; i < plusIcons.Count; i++)
                        {
                            if (plusIcons[i].GetX() + dsx < (0 - tranX) / scaleX)
                            {
                                dsx = ((0 - tranX) / scaleX - plusIcons[i].GetX());
                            }
                            else if (plusIcons[i].GetX() + dsx > (canvasWidth - tranX) / scaleX)
                            {
                                dsx = ((canvasWidth - tranX) / scaleX - plusIcons[i].GetX());
                            }


                            if (plusIcons[i].GetY() + dsy < (0 - tranY) / scaleY)
                            {
                                dsy = ((0 - tranY) / scaleY - plusIcons[i].GetY());
                            }
                            else if (plusIcons[i].GetY() + dsy > (canvasHeight - tranY) / scaleY)
                            {
                                dsy = ((canvasHeight - tranY) / scaleY - plusIcons[i].GetY());
                            }
                        }

                        // Both ends move by the same integer shift, which keeps the segment length
                        // unchanged in image units.
                        for (int i = 0; i < plusIcons.Count; i++)
                        {
                            plusIcons[i].SetX((int)(plusIcons[i].GetX() + (int)(dsx)));
                            plusIcons[i].SetY((int)(plusIcons[i].GetY() + (int)(dsy)));
                        }

                        // The icons now hold the moved positions, so the endpoint fields and the
                        // midpoint are rebuilt from them.
                        point1.X = plusIcons[0].GetX();
                        point1.Y = plusIcons[0].GetY();
                        point2.X = plusIcons[1].GetX();
                        point2.Y = plusIcons[1].GetY();
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;


                    }
                    else if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        // The new endpoint is its anchor plus the scaled mouse delta, minus
                        // mOffsetX/Y. The offsets are pixel counts but are subtracted in image
                        // units, so at zoom 2 a 15 px offset moves the point 30 screen pixels from
                        // the cursor.
                        screenX = mScrollX + (x - mMotionDownX) / scaleX - mOffsetX;
                        screenY = mScrollY + (y - mMotionDownY) / scaleY - mOffsetY;
                        // Tests the point in screen pixels against the canvas rectangle, then
                        // stores the clamped value back in image coordinates.
                        if (screenX * scaleX + tranX < 0)
                        {
                            screenX = (0 - tranX) / scaleX;
                        }
                        else if (screenX * scaleX + tranX > canvasWidth)
                        {
                            screenX = (canvasWidth - tranX) / scaleX;
                        }

                        if (screenY * scaleY + tranY < 0)
                        {
                            screenY = (0 - tranY) / scaleY;
                        }
                        else if (screenY * scaleY + tranY > canvasHeight)
                        {
                            screenY = (canvasHeight - tranY) / scaleY;
                        }


                        // balID is used as the list index, which relies on icon ids matching their
                        // positions in plusIcons.
                        plusIcons[balID].SetX((int)(screenX));
                        plusIcons[balID].SetY((int)(screenY));

                        Console.WriteLine("balID " + balID.ToString());
                        Console.WriteLine("balIDDD " + plusIcons[balID].GetID().ToString());


                        // Id 0 updates point1 and any other id updates point2.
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
                        pointMid.X = (point1.X + point2.X) / 2;
                        pointMid.Y = (point1.Y + point2.Y) / 2;
                    }


                    break;
                // Ends the gesture and asks the next paint for a new age and due date.
                case MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    calAge = true;
                    break;
            }
            // True for MOVE or DRAG, false after Up or after a down that hit nothing.
            return touchMode != TouchMode.NONE;

        }


        /// <summary>
        /// Arms the delete icon when a long press lands within iconSize screen pixels of the
        /// midpoint; the radius comes from the first endpoint icon, not from midBall. On a hit it
        /// builds a new DeleteIcons and flags the endpoint with the smaller Y, the upper one on
        /// screen, or the second end when the Ys are equal. Returns true whether or not it hit.
        /// </summary>
        public bool OnLongPress(System.Windows.Forms.MouseEventArgs e, float[] matrixValues)
        {
            float tranX = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];

            float tranY = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];

            float x = e.X;
            float y = e.Y;

            float screenX;
            float screenY;
            screenX = pointMid.X * scaleX + tranX;
            screenY = pointMid.Y * scaleY + tranY;

            float dx = screenX - x;
            float dy = screenY - y;

            double dMid = Math.Sqrt(Math.Pow((double)dx, 2) + Math.Pow((double)dy, 2));
            if (dMid < plusIcons[0].GetWidthOfBall())
            {
                // A new position object each time; OnDraw overwrites it from the flagged endpoint.
                pointDelete = new System.Drawing.Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);

                canDelete = true;
                if (point1.Y < point2.Y)
                    deleteBallID = 0;
                else deleteBallID = 1;
            }
            return true;
        }
        /// <summary>
        /// Recolours the dashed line and both text brushes.
        /// </summary>
        public void SetMeasureColor(System.Drawing.Color color)
        {

            paint.Color = color;
            textDrawBrush.Color = color;
            labelPaintBrush.Color = color;
        }

        public void SetFlowPaint(bool set)
        {

            flowPaint = set;
        }
        /// <summary>
        /// Does the same as SetMeasureColor and also stores the colour in the color field.
        /// </summary>
        public void SetDistanceColor(System.Drawing.Color color)
        {
            this.color = color;
            paint.Color = color;
            textDrawBrush.Color = color;
            labelPaintBrush.Color = color;
        }

        /// <summary>
        /// Last length in cm computed by OnDraw, so it reflects the zoom and cmPerPx of that paint.
        /// </summary>
        public float GetDistance()
        {
            return (float)distance;
        }

        /// <summary>
        /// True once the user has tapped the armed delete target; the host decides what to do with
        /// it.
        /// </summary>
        public bool GetDoDelete()
        {
            return doDelete;
        }

        public void SetTextDistanceX(float textDistanceX)
        {

            textDistanceY *= (ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
        }
        /// <summary>
        /// Vertical position of the first readout line; the age line is drawn perimeterY below it.
        /// </summary>
        public void SetTextDistanceY(float textDistanceY)
        {

            this.textDistanceY = textDistanceY;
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
        /// Formatted length from the last paint.
        /// </summary>
        public string getDistanceValue()
        {
            return distanceValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Week/day age string such as 12W 6D, or --- when the length is outside the table.
        /// </summary>
        public string getFetalAge()
        {
            return ageValue.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Numeric age in weeks with a leading space, or --- while ageValue holds the placeholder;
        /// after a reading drops out of range, age keeps its last value but is hidden by this test.
        /// </summary>
        public string getAge()
        {
            if (ageValue == "---") return "---";
            return " " + age.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Due date from the last in-range age calculation, formatted MM/dd/yyyy.
        /// </summary>
        public string getEDDAge()
        {
            return eddValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clears and refills the three parallel tables: 22 gives the FL tables and label, 23 the
        /// BPD ones. The length lists rise steadily, which the forward search in calculateAge
        /// needs. Any other type leaves every list empty and OBTypeName empty.
        /// </summary>
        private void initChart(int OBType)
        {
            FLBPDArrayList.Clear();
            FLBPDFAArrayList.Clear();
            FLBPDGAArrayList.Clear();

            switch (OBType)
            {
                // FL lengths in cm, one row per half week of gestational age.
                case 22: // FL
                    OBTypeName = Ultrasound.Properties.Resources.ob_fl;
                    FLBPDArrayList.Add(0.7244f);
                    FLBPDArrayList.Add(0.89625f);
                    FLBPDArrayList.Add(1.0664f);
                    FLBPDArrayList.Add(1.23485f);
                    FLBPDArrayList.Add(1.4016f);
                    FLBPDArrayList.Add(1.56665f);
                    FLBPDArrayList.Add(1.73f);
                    FLBPDArrayList.Add(1.89165f);
                    FLBPDArrayList.Add(2.0516f);
                    FLBPDArrayList.Add(2.20985f);
                    FLBPDArrayList.Add(2.3664f);
                    FLBPDArrayList.Add(2.52125f);
                    FLBPDArrayList.Add(2.6744f);
                    FLBPDArrayList.Add(2.82585f);
                    FLBPDArrayList.Add(2.9756f);
                    FLBPDArrayList.Add(3.12365f);
                    FLBPDArrayList.Add(3.27f);
                    FLBPDArrayList.Add(3.41465f);
                    FLBPDArrayList.Add(3.5576f);
                    FLBPDArrayList.Add(3.69885f);
                    FLBPDArrayList.Add(3.8384f);
                    FLBPDArrayList.Add(3.97625f);
                    FLBPDArrayList.Add(4.1124f);
                    FLBPDArrayList.Add(4.24685f);
                    FLBPDArrayList.Add(4.3796f);
                    FLBPDArrayList.Add(4.51065f);
                    FLBPDArrayList.Add(4.64f);
                    FLBPDArrayList.Add(4.76765f);
                    FLBPDArrayList.Add(4.8936f);
                    FLBPDArrayList.Add(5.01785f);
                    FLBPDArrayList.Add(5.1404f);
                    FLBPDArrayList.Add(5.26125f);
                    FLBPDArrayList.Add(5.3804f);
                    FLBPDArrayList.Add(5.49785f);
                    FLBPDArrayList.Add(5.6136f);
                    FLBPDArrayList.Add(5.72765f);
                    FLBPDArrayList.Add(5.84f);
                    FLBPDArrayList.Add(5.95065f);
                    FLBPDArrayList.Add(6.0596f);
                    FLBPDArrayList.Add(6.16685f);
                    FLBPDArrayList.Add(6.2724f);
                    FLBPDArrayList.Add(6.37625f);
                    FLBPDArrayList.Add(6.4784f);
                    FLBPDArrayList.Add(6.57885f);
                    FLBPDArrayList.Add(6.6776f);
                    FLBPDArrayList.Add(6.77465f);
                    FLBPDArrayList.Add(6.87f);
                    FLBPDArrayList.Add(6.96365f);
                    FLBPDArrayList.Add(7.0556f);
                    FLBPDArrayList.Add(7.14585f);
                    FLBPDArrayList.Add(7.2344f);
                    FLBPDArrayList.Add(7.32125f);
                    FLBPDArrayList.Add(7.4064f);
                    FLBPDArrayList.Add(7.48985f);
                    FLBPDArrayList.Add(7.5716f);
                    FLBPDArrayList.Add(7.65165f);
                    FLBPDArrayList.Add(7.73f);

                    // Ages in weeks for the FL rows, from 12 to 40 in half-week steps.
                    FLBPDGAArrayList.Add(12);
                    FLBPDGAArrayList.Add(12.5f);
                    FLBPDGAArrayList.Add(13);
                    FLBPDGAArrayList.Add(13.5f);
                    FLBPDGAArrayList.Add(14);
                    FLBPDGAArrayList.Add(14.5f);
                    FLBPDGAArrayList.Add(15);
                    FLBPDGAArrayList.Add(15.5f);
                    FLBPDGAArrayList.Add(16);
                    FLBPDGAArrayList.Add(16.5f);
                    FLBPDGAArrayList.Add(17);
                    FLBPDGAArrayList.Add(17.5f);
                    FLBPDGAArrayList.Add(18);
                    FLBPDGAArrayList.Add(18.5f);
                    FLBPDGAArrayList.Add(19);
                    FLBPDGAArrayList.Add(19.5f);
                    FLBPDGAArrayList.Add(20);
                    FLBPDGAArrayList.Add(20.5f);
                    FLBPDGAArrayList.Add(21);
                    FLBPDGAArrayList.Add(21.5f);
                    FLBPDGAArrayList.Add(22);
                    FLBPDGAArrayList.Add(22.5f);
                    FLBPDGAArrayList.Add(23);
                    FLBPDGAArrayList.Add(23.5f);
                    FLBPDGAArrayList.Add(24);
                    FLBPDGAArrayList.Add(24.5f);
                    FLBPDGAArrayList.Add(25);
                    FLBPDGAArrayList.Add(25.5f);
                    FLBPDGAArrayList.Add(26);
                    FLBPDGAArrayList.Add(26.5f);
                    FLBPDGAArrayList.Add(27);
                    FLBPDGAArrayList.Add(27.5f);
                    FLBPDGAArrayList.Add(28);
                    FLBPDGAArrayList.Add(28.5f);
                    FLBPDGAArrayList.Add(29);
                    FLBPDGAArrayList.Add(29.5f);
                    FLBPDGAArrayList.Add(30);
                    FLBPDGAArrayList.Add(30.5f);
                    FLBPDGAArrayList.Add(31);
                    FLBPDGAArrayList.Add(31.5f);
                    FLBPDGAArrayList.Add(32);
                    FLBPDGAArrayList.Add(32.5f);
                    FLBPDGAArrayList.Add(33);
                    FLBPDGAArrayList.Add(33.5f);
                    FLBPDGAArrayList.Add(34);
                    FLBPDGAArrayList.Add(34.5f);
                    FLBPDGAArrayList.Add(35);
                    FLBPDGAArrayList.Add(35.5f);
                    FLBPDGAArrayList.Add(36);
                    FLBPDGAArrayList.Add(36.5f);
                    FLBPDGAArrayList.Add(37);
                    FLBPDGAArrayList.Add(37.5f);
                    FLBPDGAArrayList.Add(38);
                    FLBPDGAArrayList.Add(38.5f);
                    FLBPDGAArrayList.Add(39);
                    FLBPDGAArrayList.Add(39.5f);
                    FLBPDGAArrayList.Add(40);

                    // Each entry is two weeks below the age at the same index.
                    FLBPDFAArrayList.Add(10);
                    FLBPDFAArrayList.Add(10.5f);
                    FLBPDFAArrayList.Add(11);
                    FLBPDFAArrayList.Add(11.5f);
                    FLBPDFAArrayList.Add(12);
                    FLBPDFAArrayList.Add(12.5f);
                    FLBPDFAArrayList.Add(13);
                    FLBPDFAArrayList.Add(13.5f);
                    FLBPDFAArrayList.Add(14);
                    FLBPDFAArrayList.Add(14.5f);
                    FLBPDFAArrayList.Add(15);
                    FLBPDFAArrayList.Add(15.5f);
                    FLBPDFAArrayList.Add(16);
                    FLBPDFAArrayList.Add(16.5f);
                    FLBPDFAArrayList.Add(17);
                    FLBPDFAArrayList.Add(17.5f);
                    FLBPDFAArrayList.Add(18);
                    FLBPDFAArrayList.Add(18.5f);
                    FLBPDFAArrayList.Add(19);
                    FLBPDFAArrayList.Add(19.5f);
                    FLBPDFAArrayList.Add(20);
                    FLBPDFAArrayList.Add(20.5f);
                    FLBPDFAArrayList.Add(21);
                    FLBPDFAArrayList.Add(21.5f);
                    FLBPDFAArrayList.Add(22);
                    FLBPDFAArrayList.Add(22.5f);
                    FLBPDFAArrayList.Add(23);
                    FLBPDFAArrayList.Add(23.5f);
                    FLBPDFAArrayList.Add(24);
                    FLBPDFAArrayList.Add(24.5f);
                    FLBPDFAArrayList.Add(25);
                    FLBPDFAArrayList.Add(25.5f);
                    FLBPDFAArrayList.Add(26);
                    FLBPDFAArrayList.Add(26.5f);
                    FLBPDFAArrayList.Add(27);
                    FLBPDFAArrayList.Add(27.5f);
                    FLBPDFAArrayList.Add(28);
                    FLBPDFAArrayList.Add(28.5f);
                    FLBPDFAArrayList.Add(29);
                    FLBPDFAArrayList.Add(29.5f);
                    FLBPDFAArrayList.Add(30);
                    FLBPDFAArrayList.Add(30.5f);
                    FLBPDFAArrayList.Add(31);
                    FLBPDFAArrayList.Add(31.5f);
                    FLBPDFAArrayList.Add(32);
                    FLBPDFAArrayList.Add(32.5f);
                    FLBPDFAArrayList.Add(33);
                    FLBPDFAArrayList.Add(33.5f);
                    FLBPDFAArrayList.Add(34);
                    FLBPDFAArrayList.Add(34.5f);
                    FLBPDFAArrayList.Add(35);
                    FLBPDFAArrayList.Add(35.5f);
                    FLBPDFAArrayList.Add(36);
                    FLBPDFAArrayList.Add(36.5f);
                    FLBPDFAArrayList.Add(37);
                    FLBPDFAArrayList.Add(37.5f);
                    FLBPDFAArrayList.Add(38);
                    break;
                // BPD lengths in cm, rising in steps of 0.1 or 0.2.
                case 23: // BPD
                    OBTypeName = Ultrasound.Properties.Resources.ob_bpd;
                    FLBPDArrayList.Add(1.7f);
                    FLBPDArrayList.Add(1.9f);
                    FLBPDArrayList.Add(2.1f);
                    FLBPDArrayList.Add(2.3f);
                    FLBPDArrayList.Add(2.5f);
                    FLBPDArrayList.Add(2.7f);
                    FLBPDArrayList.Add(2.9f);
                    FLBPDArrayList.Add(3.1f);
                    FLBPDArrayList.Add(3.2f);
                    FLBPDArrayList.Add(3.4f);
                    FLBPDArrayList.Add(3.6f);
                    FLBPDArrayList.Add(3.8f);
                    FLBPDArrayList.Add(3.9f);
                    FLBPDArrayList.Add(4.1f);
                    FLBPDArrayList.Add(4.3f);
                    FLBPDArrayList.Add(4.5f);
                    FLBPDArrayList.Add(4.6f);
                    FLBPDArrayList.Add(4.8f);
                    FLBPDArrayList.Add(5f);
                    FLBPDArrayList.Add(5.1f);
                    FLBPDArrayList.Add(5.3f);
                    FLBPDArrayList.Add(5.5f);
                    FLBPDArrayList.Add(5.6f);
                    FLBPDArrayList.Add(5.8f);
                    FLBPDArrayList.Add(5.9f);
                    FLBPDArrayList.Add(6.1f);
                    FLBPDArrayList.Add(6.2f);
                    FLBPDArrayList.Add(6.4f);
                    FLBPDArrayList.Add(6.5f);
                    FLBPDArrayList.Add(6.7f);
                    FLBPDArrayList.Add(6.8f);
                    FLBPDArrayList.Add(6.9f);
                    FLBPDArrayList.Add(7.1f);
                    FLBPDArrayList.Add(7.2f);
                    FLBPDArrayList.Add(7.3f);
                    FLBPDArrayList.Add(7.5f);
                    FLBPDArrayList.Add(7.6f);
                    FLBPDArrayList.Add(7.7f);
                    FLBPDArrayList.Add(7.8f);
                    FLBPDArrayList.Add(7.9f);
                    FLBPDArrayList.Add(8.1f);
                    FLBPDArrayList.Add(8.2f);
                    FLBPDArrayList.Add(8.3f);
                    FLBPDArrayList.Add(8.4f);
                    FLBPDArrayList.Add(8.5f);
                    FLBPDArrayList.Add(8.6f);
                    FLBPDArrayList.Add(8.7f);
                    FLBPDArrayList.Add(8.8f);
                    FLBPDArrayList.Add(8.9f);
                    FLBPDArrayList.Add(9f);
                    FLBPDArrayList.Add(9.1f);
                    FLBPDArrayList.Add(9.2f);
                    FLBPDArrayList.Add(9.3f);
                    FLBPDArrayList.Add(9.4f);
                    FLBPDArrayList.Add(9.5f);
                    FLBPDArrayList.Add(9.6f);
                    FLBPDArrayList.Add(9.7f);
                    FLBPDArrayList.Add(9.8f);
                    FLBPDArrayList.Add(9.9f);
                    FLBPDArrayList.Add(10f);
                    FLBPDArrayList.Add(10.1f);
                    FLBPDArrayList.Add(10.2f);

                    // Ages in weeks for the BPD rows; unlike the FL table the steps are uneven,
                    // and the last row passes 42 weeks.
                    FLBPDGAArrayList.Add(12.5438f);
                    FLBPDGAArrayList.Add(12.9608f);
                    FLBPDGAArrayList.Add(13.3913f);
                    FLBPDGAArrayList.Add(13.8352f);
                    FLBPDGAArrayList.Add(14.2925f);
                    FLBPDGAArrayList.Add(14.7632f);
                    FLBPDGAArrayList.Add(15.2473f);
                    FLBPDGAArrayList.Add(15.7448f);
                    FLBPDGAArrayList.Add(15.9986f);
                    FLBPDGAArrayList.Add(16.5163f);
                    FLBPDGAArrayList.Add(17.0473f);
                    FLBPDGAArrayList.Add(17.5917f);
                    FLBPDGAArrayList.Add(17.869f);
                    FLBPDGAArrayList.Add(18.4336f);
                    FLBPDGAArrayList.Add(19.0115f);
                    FLBPDGAArrayList.Add(19.6029f);
                    FLBPDGAArrayList.Add(19.9036f);
                    FLBPDGAArrayList.Add(20.5151f);
                    FLBPDGAArrayList.Add(21.14f);
                    FLBPDGAArrayList.Add(21.4575f);
                    FLBPDGAArrayList.Add(22.1025f);
                    FLBPDGAArrayList.Add(22.7609f);
                    FLBPDGAArrayList.Add(23.0951f);
                    FLBPDGAArrayList.Add(23.7737f);
                    FLBPDGAArrayList.Add(24.118f);
                    FLBPDGAArrayList.Add(24.8166f);
                    FLBPDGAArrayList.Add(25.1709f);
                    FLBPDGAArrayList.Add(25.8897f);
                    FLBPDGAArrayList.Add(26.2541f);
                    FLBPDGAArrayList.Add(26.993f);
                    FLBPDGAArrayList.Add(27.3674f);
                    FLBPDGAArrayList.Add(27.7452f);
                    FLBPDGAArrayList.Add(28.5109f);
                    FLBPDGAArrayList.Add(28.8988f);
                    FLBPDGAArrayList.Add(29.29f);
                    FLBPDGAArrayList.Add(30.0825f);
                    FLBPDGAArrayList.Add(30.4838f);
                    FLBPDGAArrayList.Add(30.8884f);
                    FLBPDGAArrayList.Add(31.2964f);
                    FLBPDGAArrayList.Add(31.7077f);
                    FLBPDGAArrayList.Add(32.5404f);
                    FLBPDGAArrayList.Add(32.9618f);
                    FLBPDGAArrayList.Add(33.3866f);
                    FLBPDGAArrayList.Add(33.8147f);
                    FLBPDGAArrayList.Add(34.2461f);
                    FLBPDGAArrayList.Add(34.6809f);
                    FLBPDGAArrayList.Add(35.119f);
                    FLBPDGAArrayList.Add(35.5605f);
                    FLBPDGAArrayList.Add(36.0054f);
                    FLBPDGAArrayList.Add(36.4536f);
                    FLBPDGAArrayList.Add(36.9052f);
                    FLBPDGAArrayList.Add(37.3601f);
                    FLBPDGAArrayList.Add(37.8183f);
                    FLBPDGAArrayList.Add(38.2799f);
                    FLBPDGAArrayList.Add(38.7449f);
                    FLBPDGAArrayList.Add(39.2132f);
                    FLBPDGAArrayList.Add(39.6849f);
                    FLBPDGAArrayList.Add(40.1599f);
                    FLBPDGAArrayList.Add(40.6383f);
                    FLBPDGAArrayList.Add(41.12f);
                    FLBPDGAArrayList.Add(41.6051f);
                    FLBPDGAArrayList.Add(42.0935f);

                    // Each entry is two weeks below the BPD age at the same index.
                    FLBPDFAArrayList.Add(10.5438f);
                    FLBPDFAArrayList.Add(10.9608f);
                    FLBPDFAArrayList.Add(11.3913f);
                    FLBPDFAArrayList.Add(11.8352f);
                    FLBPDFAArrayList.Add(12.2925f);
                    FLBPDFAArrayList.Add(12.7632f);
                    FLBPDFAArrayList.Add(13.2473f);
                    FLBPDFAArrayList.Add(13.7448f);
                    FLBPDFAArrayList.Add(13.9986f);
                    FLBPDFAArrayList.Add(14.5163f);
                    FLBPDFAArrayList.Add(15.0473f);
                    FLBPDFAArrayList.Add(15.5917f);
                    FLBPDFAArrayList.Add(15.869f);
                    FLBPDFAArrayList.Add(16.4336f);
                    FLBPDFAArrayList.Add(17.0115f);
                    FLBPDFAArrayList.Add(17.6029f);
                    FLBPDFAArrayList.Add(17.9036f);
                    FLBPDFAArrayList.Add(18.5151f);
                    FLBPDFAArrayList.Add(19.14f);
                    FLBPDFAArrayList.Add(19.4575f);
                    FLBPDFAArrayList.Add(20.1025f);
                    FLBPDFAArrayList.Add(20.7609f);
                    FLBPDFAArrayList.Add(21.0951f);
                    FLBPDFAArrayList.Add(21.7737f);
                    FLBPDFAArrayList.Add(22.118f);
                    FLBPDFAArrayList.Add(22.8166f);
                    FLBPDFAArrayList.Add(23.1709f);
                    FLBPDFAArrayList.Add(23.8897f);
                    FLBPDFAArrayList.Add(24.2541f);
                    FLBPDFAArrayList.Add(24.993f);
                    FLBPDFAArrayList.Add(25.3674f);
                    FLBPDFAArrayList.Add(25.7452f);
                    FLBPDFAArrayList.Add(26.5109f);
                    FLBPDFAArrayList.Add(26.8988f);
                    FLBPDFAArrayList.Add(27.29f);
                    FLBPDFAArrayList.Add(28.0825f);
                    FLBPDFAArrayList.Add(28.4838f);
                    FLBPDFAArrayList.Add(28.8884f);
                    FLBPDFAArrayList.Add(29.2964f);
                    FLBPDFAArrayList.Add(29.7077f);
                    FLBPDFAArrayList.Add(30.5404f);
                    FLBPDFAArrayList.Add(30.9618f);
                    FLBPDFAArrayList.Add(31.3866f);
                    FLBPDFAArrayList.Add(31.8147f);
                    FLBPDFAArrayList.Add(32.2461f);
                    FLBPDFAArrayList.Add(32.6809f);
                    FLBPDFAArrayList.Add(33.119f);
                    FLBPDFAArrayList.Add(33.5605f);
                    FLBPDFAArrayList.Add(34.0054f);
                    FLBPDFAArrayList.Add(34.4536f);
                    FLBPDFAArrayList.Add(34.9052f);
                    FLBPDFAArrayList.Add(35.3601f);
                    FLBPDFAArrayList.Add(35.8183f);
                    FLBPDFAArrayList.Add(36.2799f);
                    FLBPDFAArrayList.Add(36.7449f);
                    FLBPDFAArrayList.Add(37.2132f);
                    FLBPDFAArrayList.Add(37.6849f);
                    FLBPDFAArrayList.Add(38.1599f);
                    FLBPDFAArrayList.Add(38.6383f);
                    FLBPDFAArrayList.Add(39.12f);
                    FLBPDFAArrayList.Add(39.6051f);
                    FLBPDFAArrayList.Add(40.0935f);
                    break;
            }
        }

        /// <summary>
        /// Finds the length in the table, interpolates linearly between the two rows around it,
        /// formats weeks and days, and updates eddValue. Lengths below the first row or above the
        /// last return --- and leave age and eddValue as they were. The lists must already be
        /// filled by initChart; reading index 0 of an empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string calculateAge(double distance)
        {
            if (distance < FLBPDArrayList[0])
            {
                return "---";
            }
            else if (distance > FLBPDArrayList[FLBPDArrayList.Count - 1])
            {
                return "---";
            }
            else
            {
                // The first row not below the length decides. Because the length is at least the
                // first row, the strictly-greater branch never runs at i = 0, so i - 1 stays in
                // range.
                for (int i = 0; i < FLBPDArrayList.Count; i++)
                {
                    if (distance == FLBPDArrayList[i])
                    {
                        age = FLBPDGAArrayList[i];
                        break;
                    }
                    else if (distance < FLBPDArrayList[i])
                    {
                        float x1 = FLBPDArrayList[i - 1];
                        float y1 = FLBPDGAArrayList[i - 1];
                        float x2 = FLBPDArrayList[i];
                        float y2 = FLBPDGAArrayList[i];

                        // Example, FL at 1.0 cm: rows 0.89625 → 12.5 and 1.0664 → 13 give 12.5 +
                        // 0.10375 × 0.5 / 0.17015 ≈ 12.805 weeks.
                        age = y1 + (float)((distance - x1) * ((y2 - y1) / (x2 - x1)));
                        break;
                    }

                }

                int w = 0;
                int d = 0;
                // Days are the fractional week times 7, rounded up: 12.805 gives 12 weeks and
                // ceil(5.64) = 6 days, so 12W 6D and 90 days in all.
                w = (int)Math.Floor(age);
                d = (int)Math.Ceiling((age - Math.Floor(age)) * 7);
                // A fraction near 1 can round up to 7 days, which rolls over into the next week:
                // 12.99 weeks gives 13W 0D.
                if (d == 7)
                {
                    w++;
                    d = 0;
                }

                int days = 0;

                days = w * 7 + d;

                // The due date is derived from the whole-day age just computed.
                eddValue = calculateEDD(days);

                return w.ToString() + "W " + d.ToString() + "D";
            }

        }

        /// <summary>
        /// Adds the days left to a 280-day term to the current local date and formats the result as
        /// MM/dd/yyyy with the en-US culture. Example: 90 days of age gives today plus 190 days; an
        /// age above 280 days gives a date in the past.
        /// </summary>
        private string calculateEDD(int GADays)
        {
            CultureInfo provider = new CultureInfo("en-US");
            string format = "MM/dd/yyyy";

            int days = 280 - GADays;
            DateTime dateTime = DateTime.Now;
            return dateTime.AddDays(days).ToString(format, provider);
        }

        /// <summary>
        /// Scales a dp value by the screen DPI relative to 96 and rounds half up: 10 dp at 144 DPI
        /// is 10 × 1.5 + 0.5 = 15.5, truncated to 15.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// Reads the horizontal DPI from a Graphics created for the desktop window handle
        /// (IntPtr.Zero) and disposes it at once.
        /// </summary>
        private float GetScreenDensity()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96.0f;
            }
        }
        /// <summary>
        /// Replaces the drag offsets; the inputs are dp and are converted to pixels here.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            mOffsetX = DipToPx(offsetX);
            mOffsetY = DipToPx(offsetY);
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Builds the export object from a type tag, both endpoints in image coordinates, the last
        /// length, the line colour, the unit and the age string. A type other than 22 or 23 gets an
        /// empty tag.
        /// </summary>
        public override Newtonsoft.Json.Linq.JObject toExportJson()
        {
            // JSON String 使用
            string MeasureType = "";
            switch (OBType)
            {
                case 22: // FL
                    MeasureType = "Distance_OB_FL";
                    break;
                case 23: // BPD
                    MeasureType = "Distance_OB_BPD";
                    break;
            }

            // getFetalAge passes the string form, so an out-of-range reading exports ---.
            Newtonsoft.Json.Linq.JObject measure = JsonData.getDistanceWithOBGA(MeasureType, point1.X, point1.Y,
                        point2.X, point2.Y, (float)distance, paint.Color,"cm", getFetalAge());

            return measure;
        }

        /// <summary>
        /// Endpoint icon: its own Point copy, a bitmap loaded from an embedded resource, and an id
        /// taken from a counter shared by all instances.
        /// </summary>
        private class PlusIcons
        {
            /// <summary>
            /// Static counter shared by all instances. It wraps so ids run 0, 1, 0, 1 across
            /// constructions, and because icons are built only in pairs in init, each view's first
            /// icon gets 0 and its second gets 1.
            /// </summary>
            public static int count;
            public System.Drawing.Bitmap bitmap;
            public System.Drawing.Point point;
            public int id;

            public PlusIcons(string resourceName, System.Drawing.Point point)
            {
                // The reset happens before assignment: after two constructions count is 2, so the
                // third starts again at 0.
                if (count > 1)
                {
                    count = 0;
                }
                // Post-increment: this icon takes the current count, and then the counter moves
                // on.
                id = count++;

                Assembly assembly = Assembly.GetExecutingAssembly();
                string[] resourceNames = assembly.GetManifestResourceNames();
                foreach (string name in resourceNames)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + name);
                }
                // Loads the bitmap from the named manifest resource of the running assembly.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new System.Drawing.Bitmap(stream);
                }
                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Returns the shared static iconSize, not the bitmap width; callers use it as a
            /// screen-pixel hit radius and as a label offset.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            public int GetHeightOfBall()
            {
                return bitmap.Height;
            }

            public System.Drawing.Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Replaces the bitmap from another embedded resource; position and id are unchanged.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new System.Drawing.Bitmap(stream);
                }
            }

            public int GetX()
            {
                return point.X;
            }

            public void SetX(int x)
            {
                // Changes only this icon's copy; the view's point1/point2 must be updated
                // separately.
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
        /// Holds the delete marker's bitmap and position; OnDraw resets the position from the
        /// flagged endpoint on every paint.
        /// </summary>
        private class DeleteIcons
        {
            public System.Drawing.Bitmap bitmap;
            public System.Drawing.Point point;

            public DeleteIcons(string resourceName, System.Drawing.Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new System.Drawing.Bitmap(stream);
                }
                this.point = point;
            }

            /// <summary>
            /// Bitmap width in pixels, used to centre the drawn icon.
            /// </summary>
            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public System.Drawing.Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Replaces the bitmap; OnTouchEvent uses it to switch to the second delete image when
            /// a tap confirms deletion.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new System.Drawing.Bitmap(stream);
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
