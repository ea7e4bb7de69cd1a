/*
 * Draws three measurement lines labelled LA, AO and AV over a canvas, shows each line's length in
 * centimetres and the LA-to-AO length ratio, and lets the user move the lines with the mouse. Init
 * builds the fonts, pens and icons, StartDistance then lays the lines out for a given canvas size,
 * and after that OnDraw paints while OnTouchEvent and OnLongPress change the shared point fields
 * between paints. Each line's position is held in several places at once: start and end Points,
 * two endpoint icons, and a middle Point with its own icon, and the handlers copy changes between
 * these copies. The halfCanvasHeight flag passed to Init picks one of two layouts: vertical lines
 * that move as a whole and stretch only up and down, with lengths taken from their Y span, or free
 * lines whose ends go anywhere, with straight-line lengths. A long press near a middle point arms
 * a delete icon over one endpoint, and a following press on that endpoint sets the flag that
 * GetDoDelet reports.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Windows.Controls;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using static Ultrasound.Constant.AppConstant;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// LAAORatioView class
    /// Show three line in this view.
    /// </summary>
    class LAAORatioView : MeasurementManagerView
    {

        /// <summary>
        /// Top and bottom ends of the LA line in canvas pixels. StartDistance places them, and the
        /// move and drag handlers in OnTouchEvent rewrite them, either from the endpoint icons or
        /// from the mid ball depending on the layout.
        /// </summary>
        private Point lineLAStart;
        private Point lineLAMidStart;
        private Point lineLAMidEnd;
        private Point lineLAEnd;

        private Point lineAOStart;
        private Point lineAOMidStart;
        private Point lineAOMidEnd;
        private Point lineAOEnd;

        /// <summary>
        /// The AV line's ends, kept the same way as the LA ends; StartDistance puts this line at
        /// the horizontal center of the canvas.
        /// </summary>
        private Point lineAVStart;
        private Point lineAVMidStart;
        private Point lineAVMidEnd;
        private Point lineAVEnd;

        private Pen endPoints;
        private Font textDraw;
        /// <summary>
        /// Readout colors, paired with lines in OnDraw: brush1 matches the AO icons and is also
        /// used for the ratio, brush2 is yellow for AV, and brush3 is magenta for LA.
        /// </summary>
        private SolidBrush textDrawBrush1;
        private SolidBrush textDrawBrush2;
        private SolidBrush textDrawBrush3;

        /// <summary>
        /// Labels drawn beside the ends of the LA and AV lines in the full layout.
        /// </summary>
        private string textStr1 = "LA";
        private string textStr2 = "AO";
        private string textStr3 = "AV";

        /// <summary>
        /// canDelete is true from a long press that armed the delete icon until the next press.
        /// doDelete turns true when that next press lands on the marked endpoint, and it stays true
        /// until StartDistance clears it.
        /// </summary>
        bool canDelete = false;
        bool doDelete = false;
        /// <summary>
        /// balID is the grabbed endpoint index (0 start, 1 end, -1 none) and lineID is the grabbed
        /// line (1 LA, 2 AO, 3 AV, -1 none). A press sets both, and later move events use them to
        /// pick what to update.
        /// </summary>
        int balID;
        int lineID;

        private int spaceWidth = 60;
        private int measureValueCnt = 4;

        /// <summary>
        /// Two endpoint icons per line, index 0 at the start and index 1 at the end. The drag code
        /// indexes these lists with an icon's ID, so each icon's ID must equal its position in its
        /// list.
        /// </summary>
        private List<PlusIcons> plusIconsLA = new List<PlusIcons>();
        private List<PlusIcons> plusIconsAO = new List<PlusIcons>();
        private List<PlusIcons> plusIconsAV = new List<PlusIcons>();
        private Pen paint;
        private Font labelPaint;
        private SolidBrush labelPaintBrush;
        /// <summary>
        /// Brush for the outline stroke that DrawTextWithOutline paints behind each readout.
        /// </summary>
        private Brush outlinePaint = Brushes.Black;

        /// <summary>
        /// Dashed pen for the guide drawn along the line being touched; OnDraw sets its color to
        /// match that line on every paint.
        /// </summary>
        private Pen paintFlow;

        private Graphics canvas;
        /// <summary>
        /// Press position, and the position the grabbed item had at the press. Move events compute
        /// the new position as that start position plus the finger's travel since the press, so
        /// each event places the item from the press rather than adding up small steps.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        private float mScrollX = 0, mScrollY = 0;
        /// <summary>
        /// Mid-point icons used to grab a whole line. OnDraw draws them only in the
        /// halfCanvasHeight layout.
        /// </summary>
        private AddIconOnEnd lineLAMidBall;
        private AddIconOnEnd lineAOMidBall;
        private AddIconOnEnd lineAVMidBall;

        /// <summary>
        /// Midpoint of the LA line, used for the hit tests on press and on long press. Depending on
        /// the handler it is either the average of the two ends or a copy of the mid ball's
        /// position.
        /// </summary>
        private Point lineLAMid;

        private Point pointDelete;
        private Point lineAOMid; //middle point of line Ao
        private Point lineAVMid; //middle point of line Av
        /// <summary>
        /// Delete marker created by OnLongPress. OnDraw uses it only while canDelete is set, and
        /// OnLongPress sets canDelete only after creating the marker.
        /// </summary>
        private DeleteIcons deleteBall;

        /// <summary>
        /// Current gesture: set on press, read by move events, and reset to NONE on release.
        /// </summary>
        private TouchMode touchMode = TouchMode.NONE;

        private Context _context;
        private Color color;
        /// <summary>
        /// The line (1 LA, 2 AO, 3 AV) and the endpoint index that the delete marker belongs to. A
        /// deleteLineID of 0 matches no branch in OnDraw, so no position is taken for the marker
        /// then.
        /// </summary>
        private int deleteLineID = 0;
        private int deleteBallID = 0;
        private int canvasWidth;
        private int canvasHeight;

        /// <summary>
        /// Reusable path for the dashed guide; OnDraw resets it before each use so old segments are
        /// not drawn again.
        /// </summary>
        private GraphicsPath mPath;
        /// <summary>
        /// Selects the dashed guide: 0 none, 1 LA, 2 AO, 3 AV. A press sets it, and both a release
        /// and StartDistance clear it.
        /// </summary>
        private int showDash = 0;
        /// <summary>
        /// Offsets in pixels from DipToPx that are subtracted from positions while an endpoint is
        /// dragged.
        /// </summary>
        private int mOffsetY;
        private int mOffsetX;
        /// <summary>
        /// Static, so it is shared by every LAAORatioView instance and read by
        /// PlusIcons.GetWidthOfBall. The last StartDistance call on any instance sets it for all of
        /// them.
        /// </summary>
        private static float iconSize;
        float perimeterY;
        float textWidth1;
        float textHeight1;
        float leftX1;
        float centerY1;
        float textWidth2;
        float textHeight2;
        float leftX2;
        float centerY2;

        /// <summary>
        /// Layout switch set once by Init. It is read by the drawing, moving, dragging and
        /// long-press code.
        /// </summary>
        bool halfCanvasHeight;

        /// <summary>
        /// Latest lengths in centimetres; OnDraw recomputes them on every paint, and the ratio
        /// readout divides LA_distance by AO_distance.
        /// </summary>
        private double LA_distance = 0;
        private double AO_distance = 0;
        private double AV_distance = 0;

        /// <summary>
        /// Builds the fonts, brushes, pens and all nine icons, and stores the layout flag. This
        /// must run before StartDistance and OnDraw, because both index the icon lists that it
        /// fills. The lists are cleared first, so a repeated call starts over with two icons per
        /// line instead of adding more.
        /// </summary>
        public void Init(bool halfCanvasHeight)
        {
            this.halfCanvasHeight = halfCanvasHeight;

            textDraw = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            textDrawBrush1 = new SolidBrush(
                 ColorTranslator.FromHtml("#84fc5d"));
            textDrawBrush2 = new SolidBrush(
                Color.Yellow);
            textDrawBrush3 = new SolidBrush(
                Color.Magenta);

            // Replaces the 20 px font with one scaled by the vertical resolution factor divided by
            // the DPI factor: base 30 for the half-height layout and 20 otherwise. This Font
            // constructor measures size in points, not pixels.
            if (halfCanvasHeight)
            {
                textDraw = new Font(textDraw.FontFamily,
                    30 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                    textDraw.Style);
            }
            else
            {
                textDraw = new Font(textDraw.FontFamily,
                    20 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                    textDraw.Style);
            }

            // GDI+ dash and gap lengths are multiples of the pen width, so {5, 10} at width 2
            // gives 10 px dashes and 20 px gaps. The dash offset of 10 is measured the same way.
            paintFlow = new Pen (ColorTranslator.FromHtml("#84fc5d"), 2);
            paintFlow.DashStyle = DashStyle.Custom;
            paintFlow.DashPattern = new float[] { 5, 10 };
            paintFlow.DashOffset = 10;
            paintFlow.LineJoin = LineJoin.Round;
            paintFlow.StartCap = LineCap.Round;
            paintFlow.EndCap = LineCap.Round;
            mPath = new GraphicsPath();

            endPoints = new Pen(Color.White);

            lineLAStart = new Point();
            lineLAMidStart = new Point();
            lineLAMidEnd = new Point();
            lineLAEnd = new Point();

            lineAOStart = new Point();
            lineAOMidStart = new Point();
            lineAOMidEnd = new Point();
            lineAOEnd = new Point();

            lineAVStart = new Point();
            lineAVMidStart = new Point();
            lineAVMidEnd = new Point();
            lineAVEnd = new Point();

            // PlusIcons takes its IDs from a static counter that goes back to 0 once it passes 1.
            // Adding icons in pairs therefore gives each list the IDs 0 and 1 in list order, which
            // the drag code relies on when it indexes by ID.
            plusIconsLA.Clear();
            // Point is a struct, so each icon keeps its own copy of the position. StartDistance
            // and the touch handlers therefore set icon coordinates explicitly rather than through
            // these fields.
            plusIconsLA.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_magenta.png", lineLAMidStart));
            plusIconsLA.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_magenta.png", lineLAMidEnd));

            plusIconsAO.Clear();
            plusIconsAO.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineAOMidStart));
            plusIconsAO.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineAOMidEnd));

            plusIconsAV.Clear();
            plusIconsAV.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", lineAVMidStart));
            plusIconsAV.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", lineAVMidEnd));

            lineLAMid = new Point();
            lineLAMidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end_magenta.png", lineLAMid, 0);

            lineAOMid = new Point();
            lineAOMidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end_green.png", lineAOMid, 1);

            lineAVMid = new Point();
            lineAVMidBall = new AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end_yellow.png", lineAVMid, 2);

            // Drag offsets of 10 dip in the half-height layout and 5 dip otherwise, converted to
            // pixels for the current screen density.
            if (halfCanvasHeight)
            {
                mOffsetX = DipToPx(10);
                mOffsetY = DipToPx(10);
            }
            else
            {
                mOffsetX = DipToPx(5);
                mOffsetY = DipToPx(5);
            }

            perimeterY = 50 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// Records the canvas size and lays out three vertical lines side by side: AO at
        /// centerX-100, AV at centerX, and LA at centerX+100. AO and AV run from 0.8 to 2.1 times
        /// canvasHeight/3, and LA has the shorter span from 1.1 to 1.7. For an 800x600 canvas,
        /// centerX 400 and centerY 200 give AO at x=300 with y from 160 to 420, AV at x=400 with y
        /// from 160 to 420, and LA at x=500 with y from 220 to 340. Each line's icons and mid ball
        /// are moved to match.
        /// </summary>
        public void StartDistance(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            // With scaleX 0 and transX 1, the mapping (v - scaleX) / transX returns v unchanged,
            // so positions are plain canvas pixels. The same values recur in every method here.
            float scaleX = 0;
            float transX = 1;
            float scaleY = 0;
            float transY = 1;

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            int deltaX = 100;

            int centerX = canvasWidth / 2;
            // Integer divisions: a canvas 801 px wide gives centerX 400.
            int centerY = canvasHeight / 3;

            lineAVStart.X = (int)((centerX - scaleX) / transX);
            lineAVStart.Y = (int)((centerY * 0.8 - scaleY) / transY);

            lineAVEnd.X = (int)((centerX - scaleX) / transX);
            lineAVEnd.Y = (int)((centerY * 2.1 - scaleY) / transY);

            lineAVMid.X = lineAVStart.X;
            // Integer average of the two ends; 160 and 420 give 290.
            lineAVMid.Y = (lineAVStart.Y + lineAVEnd.Y) / 2;

            plusIconsAV[0].SetX(lineAVStart.X);
            plusIconsAV[0].SetY(lineAVStart.Y);

            plusIconsAV[1].SetX(lineAVEnd.X);
            plusIconsAV[1].SetY(lineAVEnd.Y);

            lineAVMidBall.SetX(lineAVMid.X);
            lineAVMidBall.SetY(lineAVMid.Y);

            lineLAStart.X = (int)((centerX + deltaX - scaleX) / transX);
            lineLAStart.Y = (int)((centerY * 1.1 - scaleY) / transY);

            lineLAEnd.X = (int)((centerX + deltaX - scaleX) / transX);
            lineLAEnd.Y = (int)((centerY * 1.7 - scaleY) / transY);

            lineLAMid.X = lineLAStart.X;
            lineLAMid.Y = (lineLAStart.Y + lineLAEnd.Y) / 2;

            plusIconsLA[0].SetX(lineLAStart.X);
            plusIconsLA[0].SetY(lineLAStart.Y);

            plusIconsLA[1].SetX(lineLAEnd.X);
            plusIconsLA[1].SetY(lineLAEnd.Y);

            lineLAMidBall.SetX(lineLAMid.X);
            lineLAMidBall.SetY(lineLAMid.Y);

            lineAOStart.X = (int)((centerX - deltaX - scaleX) / transX);
            lineAOStart.Y = (int)((centerY * 0.8 - scaleY) / transY);

            lineAOEnd.X = (int)((centerX - deltaX - scaleX) / transX);
            lineAOEnd.Y = (int)((centerY * 2.1 - scaleY) / transY);

            lineAOMid.X = lineAOStart.X;
            lineAOMid.Y = (lineAOStart.Y + lineAOEnd.Y) / 2;

            plusIconsAO[0].SetX(lineAOStart.X);
            plusIconsAO[0].SetY(lineAOStart.Y);

            plusIconsAO[1].SetX(lineAOEnd.X);
            plusIconsAO[1].SetY(lineAOEnd.Y);

            lineAOMidBall.SetX(lineAOMid.X);
            lineAOMidBall.SetY(lineAOMid.Y);
            // canvasHeight / 20 is integer division done before the resolution factor, so heights
            // of 600 and 610 both give 30 before scaling.
            iconSize = canvasHeight / 20 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            // Clears any confirmed or pending delete state, so a new layout starts without one.
            doDelete = false;
            showDash = 0;
        }

        /// <summary>
        /// Paints the dashed guide for the touched line, the six endpoint icons, the readouts and,
        /// if armed, the delete marker, in that order so that later items cover earlier ones. It
        /// recomputes LA_distance, AO_distance and AV_distance from the current points and cmPerPx
        /// on every call. Init and StartDistance must have run first, because this indexes the icon
        /// lists and sizes icons by iconSize.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx)
        {
            Graphics g = e.Graphics;

            float scaleX = 0;
            float transX = 1;
            float scaleY = 0;
            float transY = 1;

            // Screen positions of the line points, using the same identity mapping as
            // StartDistance.
            float llax = (lineLAStart.X * transX) + scaleX;
            float llay = (lineLAStart.Y * transY) + scaleY;

            float llamx = (lineLAMidStart.X * transX) + scaleX;
            float llamy = (lineLAMidStart.Y * transY) + scaleY;

            float llbmx = (lineLAMidEnd.X * transX) + scaleX;
            float llbmy = (lineLAMidEnd.Y * transY) + scaleY;

            float llbx = (lineLAEnd.X * transX) + scaleX;
            float llby = (lineLAEnd.Y * transY) + scaleY;

            float aoax = (lineAOStart.X * transX) + scaleX;
            float aoay = (lineAOStart.Y * transY) + scaleY;

            float aoamx = (lineAOMidStart.X * transX) + scaleX;
            float aoamy = (lineAOMidStart.Y * transY) + scaleY;

            float aobmx = (lineAOMidEnd.X * transX) + scaleX;
            float aobmy = (lineAOMidEnd.Y * transY) + scaleY;

            float aobx = (lineAOEnd.X * transX) + scaleX;
            float aoby = (lineAOEnd.Y * transY) + scaleY;

            float avax = (lineAVStart.X * transX) + scaleX;
            float avay = (lineAVStart.Y * transY) + scaleY;

            float avamx = (lineAVMidStart.X * transX) + scaleX;
            float avamy = (lineAVMidStart.Y * transY) + scaleY;

            float avbmx = (lineAVMidEnd.X * transX) + scaleX;
            float avbmy = (lineAVMidEnd.Y * transY) + scaleY;

            float avbx = (lineAVEnd.X * transX) + scaleX;
            float avby = (lineAVEnd.Y * transY) + scaleY;

            // The lines have no solid stroke. Only the line chosen by showDash is drawn, dashed
            // and in the color of its icons, and only while a press is in progress.
            if (showDash == 1)
            {
                mPath.Reset();

                mPath.StartFigure();
                mPath.AddLine(llax, llay, llbx, llby);
                paintFlow.Color = Color.Magenta;
                g.DrawPath(paintFlow, mPath);
            }
            else if (showDash == 2)
            {
                mPath.Reset();


                mPath.StartFigure();
                mPath.AddLine(aoax, aoay, aobx, aoby);
                paintFlow.Color = ColorTranslator.FromHtml("#84fc5d");
                g.DrawPath(paintFlow, mPath);
            }
            else if (showDash == 3)
            {
                mPath.Reset();

                mPath.StartFigure();
                mPath.AddLine(avax, avay, avbx, avby);
                paintFlow.Color = Color.Yellow;
                g.DrawPath(paintFlow, mPath);
            }

            // add icon on lineLA
            foreach (PlusIcons icons in plusIconsLA)
            {
                // Each icon is drawn iconSize wide and tall and shifted left and up by half that
                // width, so the image is centered on the endpoint. GetWidthOfBall returns iconSize
                // for every icon, so taking element 0 gives the same offset for both.
                float x1 = (icons.GetX() * transX) + scaleX;
                float y1 = (icons.GetY() * transY) + scaleY;

                x1 = x1 - plusIconsLA[0].GetWidthOfBall() / 2;
                y1 = y1 - plusIconsLA[0].GetWidthOfBall() / 2;

                g.DrawImage(icons.GetBitmap(), x1, y1, iconSize * transX, iconSize * transY);
            }

            // add icon on lineAO
            foreach (PlusIcons icons in plusIconsAO)
            {
                float x1 = (icons.GetX() * transX) + scaleX;
                float y1 = (icons.GetY() * transY) + scaleY;

                x1 = x1 - plusIconsAO[0].GetWidthOfBall() / 2;
                y1 = y1 - plusIconsAO[0].GetWidthOfBall() / 2;

                g.DrawImage(icons.GetBitmap(), x1, y1, iconSize * transX, iconSize * transY);
            }

            // add icon on lineAV
            foreach (PlusIcons icons in plusIconsAV)
            {
                float x1 = (icons.GetX() * transX) + scaleX;
                float y1 = (icons.GetY() * transY) + scaleY;

                x1 = x1 - plusIconsAV[0].GetWidthOfBall() / 2;
                y1 = y1 - plusIconsAV[0].GetWidthOfBall() / 2;

                g.DrawImage(icons.GetBitmap(), x1, y1, iconSize * transX, iconSize * transY);
            }

            // Half-height layout: lengths use only the Y difference, end minus start, converted
            // through calStrokeHeightLength. The four readouts sit in one row, one icon plus 5 px
            // above the bottom edge, at x = 70 plus 0, 1/4, 1/2 and 3/4 of the width; on an 800 px
            // canvas that is 70, 270, 470 and 670.
            if (halfCanvasHeight)
            {
                AO_distance = calStrokeHeightLength(lineAOEnd.Y - lineAOStart.Y, cmPerPx);
    
                string string1 = AO_distance.ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                DrawTextWithOutline(g, Resources.cardiac_ao_diam + " " + string1 + Properties.Resources.cm, textDraw, textDrawBrush1, outlinePaint, 70 + (canvasWidth * 0), canvasHeight - iconSize - 5);

                AV_distance = calStrokeHeightLength(lineAVEnd.Y - lineAVStart.Y, cmPerPx);
                string string2 = AV_distance.ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                DrawTextWithOutline(g, Resources.cardiac_av_diam + " " + string2 + Properties.Resources.cm, textDraw, textDrawBrush2, outlinePaint, 70 + (canvasWidth * 0.25f), canvasHeight - iconSize - 5);

                LA_distance = calStrokeHeightLength(lineLAEnd.Y - lineLAStart.Y, cmPerPx);
                string string3 = LA_distance.ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                DrawTextWithOutline(g, Resources.cardiac_la_diam + " " + string3 + Properties.Resources.cm, textDraw, textDrawBrush3, outlinePaint, 70 + (canvasWidth * 0.5f), canvasHeight - iconSize - 5);

                // LA length over AO length. Double division gives infinity or NaN instead of
                // throwing when AO_distance is 0.
                string string4 = (LA_distance / AO_distance).ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                DrawTextWithOutline(g, Resources.cardiac_la_ao_val + " " + string4, textDraw, textDrawBrush1, outlinePaint, 70 + (canvasWidth * 0.75f), canvasHeight - iconSize - 5);

                // The mid balls are drawn only in this layout, centered the same way as the
                // endpoint icons.
                float midx = (lineLAMid.X * transX) + scaleX;
                float midy = (lineLAMid.Y * transY) + scaleY;

                midx = midx - lineLAMidBall.GetWidthOfBall() / 2;
                midy = midy - lineLAMidBall.GetWidthOfBall() / 2;

                g.DrawImage(lineLAMidBall.GetBitmap(), midx, midy, iconSize * transX, iconSize * transY);

                float midx2 = (lineAOMid.X * transX) + scaleX;
                float midy2 = (lineAOMid.Y * transY) + scaleY;

                midx2 = midx2 - lineAOMidBall.GetWidthOfBall() / 2;
                midy2 = midy2 - lineAOMidBall.GetWidthOfBall() / 2;

                g.DrawImage(lineAOMidBall.GetBitmap(), midx2, midy2, iconSize * transX, iconSize * transY);

                float midx3 = (lineAVMid.X * transX) + scaleX;
                float midy3 = (lineAVMid.Y * transY) + scaleY;

                midx3 = midx3 - lineAVMidBall.GetWidthOfBall() / 2;
                midy3 = midy3 - lineAVMidBall.GetWidthOfBall() / 2;

                g.DrawImage(lineAVMidBall.GetBitmap(), midx3, midy3, iconSize * transX, iconSize * transY);
            }
            else
            {
                // Full layout: the straight-line pixel distance between the ends, times cmPerPx,
                // without the extra scaling in calStrokeHeightLength. Ends 30 px apart in X and 40
                // px apart in Y give 50 px, which is 0.5 cm at 0.01 cm per px.
                double aox = aobx - aoax;
                double aoy = aoby - aoay;

                AO_distance = Math.Sqrt(Math.Pow(aox, 2) + Math.Pow(aoy, 2)) * cmPerPx;

                string string1 = AO_distance.ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                // The readouts stack at x=70 from textDistanceY down in 50 px steps: AO, then AV,
                // then LA, then the ratio.
                g.DrawString(Resources.cardiac_ao_diam + " " + string1 + Properties.Resources.cm, textDraw, textDrawBrush1, 70, textDistanceY);
                // Labels sit at each end, raised by half an icon so they start above the icon's
                // center.
                g.DrawString("Ao", textDraw, textDrawBrush1, aoax, aoay - iconSize * transX / 2);
                g.DrawString("Ao", textDraw, textDrawBrush1, aobx, aoby - iconSize * transX / 2);

                double avx = avbx - avax;
                double avy = avby - avay;

                AV_distance = Math.Sqrt(Math.Pow(avx, 2) + Math.Pow(avy, 2)) * cmPerPx;

                string string2 = AV_distance.ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                g.DrawString(Resources.cardiac_av_diam + " " + string2 + Resources.cm, textDraw, textDrawBrush2, 70, textDistanceY + 50);
                g.DrawString(textStr3, textDraw, textDrawBrush2, avax, avay - iconSize * transX / 2);
                g.DrawString(textStr3, textDraw, textDrawBrush2, avbx, avby - iconSize * transX / 2);

                double llx = llbx - llax;
                double lly = llby - llay;

                LA_distance = Math.Sqrt(Math.Pow(llx, 2) + Math.Pow(lly, 2)) * cmPerPx;

                string string3 = LA_distance.ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);
                g.DrawString(Resources.cardiac_la_diam + " " + string3 + Resources.cm, textDraw, textDrawBrush3, 70, textDistanceY + 100);

                string string4 = (LA_distance / AO_distance).ToString("0.000",
                System.Globalization.CultureInfo.InvariantCulture);

                g.DrawString(Resources.cardiac_la_ao_val + " " + string4, textDraw, textDrawBrush1, 70, textDistanceY + 150);

                g.DrawString(textStr1, textDraw, textDrawBrush3, llax, llay - iconSize * transX / 2);
                g.DrawString(textStr1, textDraw, textDrawBrush3, llbx, llby - iconSize * transX / 2);
            }

            // Each paint places the delete marker 10 px above its endpoint, so it follows that
            // endpoint if the endpoint moves. The marker is drawn at a fixed 45 px and offset by
            // half of its bitmap's own width.
            if (canDelete)
            {
                if (deleteLineID == 1)
                {
                    deleteBall.SetX(plusIconsLA[deleteBallID].GetX());
                    deleteBall.SetY(plusIconsLA[deleteBallID].GetY() - 10);
                }
                else if (deleteLineID == 2)
                {
                    deleteBall.SetX(plusIconsAO[deleteBallID].GetX());
                    deleteBall.SetY(plusIconsAO[deleteBallID].GetY() - 10);
                }
                else if (deleteLineID == 3)
                {
                    deleteBall.SetX(plusIconsAV[deleteBallID].GetX());
                    deleteBall.SetY(plusIconsAV[deleteBallID].GetY() - 10);
                }

                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float x3 = (pointDelete.X * transX) + scaleX;
                float y3 = (pointDelete.Y * transY) + scaleY;

                x3 = x3 - deleteBall.GetWidthOfBall() / 2;
                y3 = y3 - deleteBall.GetWidthOfBall() / 2;

                g.DrawImage(deleteBall.GetBitmap(), x3, y3, 45, 45);
            }
        }

        /// <summary>
        /// Handles press, move and release. On Down it hit-tests the three mid points and then each
        /// line's endpoints, chooses MOVE for a whole line or DRAG for one endpoint, and records
        /// the start positions. Move events then place the chosen item relative to those start
        /// positions, and Up ends the gesture. The method returns true while a MOVE or DRAG is
        /// active and false otherwise.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, MotionEvent motion, float[] matrixValues)
        {
            float scaleX = 0;
            float transX = 1;
            float scaleY = 0;
            float transY = 1;

            int touchx = e.X;
            int touchy = e.Y;

            switch (motion)
            {
                case MotionEvent.Down:
                    // Each press starts with nothing selected. If nothing is hit, touchMode stays
                    // NONE and the method returns false.
                    touchMode = TouchMode.NONE;
                    balID = -1;
                    lineID = -1;

                    //check ball mid.
                    float x0 = (lineLAMid.X * transX) + scaleX;
                    float y0 = (lineLAMid.Y * transY) + scaleY;
                    float resultX0 = x0 - touchx;
                    float resultY0 = y0 - touchy;

                    double distance0 = Math.Sqrt(Math.Pow(resultX0, 2) + Math.Pow(resultY0, 2));
                    // A mid point grabs within three icon widths. The three checks do not exclude
                    // each other, so when mid points are close together the later check wins: AO
                    // over LA, and AV over both.
                    if (distance0 < lineLAMidBall.GetWidthOfBall() * 3)
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 1;
                        showDash = 1;
                        mMotionDownX = touchx;
                        mMotionDownY = touchy;
                        mScrollX = lineLAMid.X;
                        mScrollY = lineLAMid.Y;
                    }

                    float x0_2 = (lineAOMid.X * transX) + scaleX;
                    float y0_2 = (lineAOMid.Y * transY) + scaleY;
                    float resultX0_2 = x0_2 - touchx;
                    float resultY0_2 = y0_2 - touchy;

                    double distance0_2 = Math.Sqrt(Math.Pow(resultX0_2, 2) + Math.Pow(resultY0_2, 2));
                    if (distance0_2 < lineAOMidBall.GetWidthOfBall() * 3)
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 2;
                        showDash = 2;
                        mMotionDownX = touchx;
                        mMotionDownY = touchy;
                        mScrollX = lineAOMid.X;
                        mScrollY = lineAOMid.Y;
                    }

                    float x0_3 = (lineAVMid.X * transX) + scaleX;
                    float y0_3 = (lineAVMid.Y * transY) + scaleY;
                    float resultX0_3 = x0_3 - touchx;
                    float resultY0_3 = y0_3 - touchy;

                    double distance0_3 = Math.Sqrt(Math.Pow(resultX0_3, 2) + Math.Pow(resultY0_3, 2));
                    if (distance0_3 < lineAVMidBall.GetWidthOfBall() * 3)
                    {
                        touchMode = TouchMode.MOVE;
                        lineID = 3;
                        showDash = 3;
                        mMotionDownX = touchx;
                        mMotionDownY = touchy;
                        mScrollX = lineAVMid.X;
                        mScrollY = lineAVMid.Y;
                    }

                    // check delete or drag.
                    foreach (PlusIcons icons in plusIconsLA)
                    {
                        float x1 = (icons.GetX() * transX) + scaleX;
                        float y1 = (icons.GetY() * transY) + scaleY;
                        float resultX1 = x1 - touchx;
                        float resultY1 = y1 - touchy;

                        double distance = Math.Sqrt(Math.Pow(resultX1, 2) + Math.Pow(resultY1, 2));
                        // While the delete marker is armed, a press within one icon width of the
                        // marked endpoint of the armed line swaps in the second delete image and
                        // sets doDelete. A press elsewhere only disarms it.
                        if (canDelete)
                        {
                            if (icons.GetID() == deleteBallID && deleteLineID == 1)
                            {
                                if (distance < icons.GetWidthOfBall())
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
                        }

                        // An endpoint grabs within one icon width, and only if it is no farther
                        // from the press than that line's mid point; an end 10 px away beats a mid
                        // point 25 px away. DRAG then replaces any MOVE chosen above, and break
                        // stops at the first matching end of this line.
                        if (distance < icons.GetWidthOfBall() && distance <= distance0)
                        {
                            balID = icons.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = touchx;
                            mMotionDownY = touchy;
                            mScrollX = icons.GetX();
                            mScrollY = icons.GetY();
                            showDash = 1;
                            lineID = 1;
                            break;
                        }
                    }

                    // check delete or drag.
                    foreach (PlusIcons icons in plusIconsAO)
                    {
                        float x1 = (icons.GetX() * transX) + scaleX;
                        float y1 = (icons.GetY() * transY) + scaleY;
                        float resultX1 = x1 - touchx;
                        float resultY1 = y1 - touchy;

                        double distance = Math.Sqrt(Math.Pow(resultX1, 2) + Math.Pow(resultY1, 2));
                        if (canDelete)
                        {
                            if (icons.GetID() == deleteBallID && deleteLineID == 2)
                            {
                                if (distance < icons.GetWidthOfBall())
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
                        }

                        // Same endpoint test for the AO line; a hit here replaces an LA selection
                        // made by the loop above.
                        if (distance < icons.GetWidthOfBall() && distance <= distance0_2)
                        {
                            balID = icons.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = touchx;
                            mMotionDownY = touchy;
                            mScrollX = icons.GetX();
                            mScrollY = icons.GetY();
                            showDash = 2;
                            lineID = 2;
                            break;
                        }
                    }

                    // check delete or drag.
                    foreach (PlusIcons icons in plusIconsAV)
                    {
                        float x1 = (icons.GetX() * transX) + scaleX;
                        float y1 = (icons.GetY() * transY) + scaleY;
                        float resultX1 = x1 - touchx;
                        float resultY1 = y1 - touchy;

                        double distance = Math.Sqrt(Math.Pow(resultX1, 2) + Math.Pow(resultY1, 2));
                        if (canDelete)
                        {
                            if (icons.GetID() == deleteBallID && deleteLineID == 3)
                            {
                                if (distance < icons.GetWidthOfBall())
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
                        }

                        // Same endpoint test for the AV line; a hit here replaces any earlier
                        // selection.
                        if (distance < icons.GetWidthOfBall() && distance <= distance0_3)
                        {
                            balID = icons.GetID();
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = touchx;
                            mMotionDownY = touchy;
                            mScrollX = icons.GetX();
                            mScrollY = icons.GetY();
                            showDash = 3;
                            lineID = 3;
                            break;
                        }
                    }
                    // Disarms the delete marker after every press, hit or miss, so confirmation
                    // only counts on the press right after the long press.
                    canDelete = false;
                    break;
                case MotionEvent.Move:
                    // MOVE shifts the whole grabbed line by one delta, limited so that its parts
                    // stay on the canvas.
                    if (touchMode == TouchMode.MOVE)
                    {
                        if (lineID == 1)
                        {
                            // The target mid position is the mid point's position at the press
                            // plus the finger's travel, and the delta is how far that target is
                            // from the mid point's current position. With the mid point at
                            // (500,280) at the press and the finger moved by (+20,-20), the target
                            // is (520,260) and the delta on the first move is (20,-20).
                            float x2 = mScrollX + (touchx - mMotionDownX) / transX;
                            float y2 = mScrollY + (touchy - mMotionDownY) / transY;

                            float deltaX = x2 - lineLAMid.X;
                            float deltaY = y2 - lineLAMid.Y;

                            // Shrinks the delta so that no endpoint icon leaves 0..canvasWidth or
                            // 0..canvasHeight. An icon at y=10 with deltaY -30 gets deltaY -10.
                            foreach (PlusIcons icons in plusIconsLA)
                            {
                                if (icons.GetX() + deltaX < (0 - scaleX) / transX)
                                {
                                    deltaX = (0 - scaleX) / transX - icons.GetX();
                                }
                                else if (icons.GetX() + deltaX > (canvasWidth - scaleX) / transX)
                                {
                                    deltaX = (canvasWidth - scaleX) / transX - icons.GetX();
                                }
                                if (icons.GetY() + deltaY < (0 - scaleY) / transY)
                                {
                                    deltaY = (0 - scaleY) / transY - icons.GetY();
                                }
                                else if (icons.GetY() + deltaY > (canvasHeight - scaleY) / transY)
                                {
                                    deltaY = (canvasHeight - scaleY) / transY - icons.GetY();
                                }
                            }

                            // Half-height move: Y is further limited by the line's own start and
                            // end, and X by the start only. The mid ball then takes the delta, and
                            // the line is rebuilt vertical at the ball's X, with both ends shifted
                            // by the same deltaY.
                            if (halfCanvasHeight)
                            {
                                if (lineLAStart.Y + deltaY < (0 - scaleY) / transY)
                                {
                                    deltaY = (0 - scaleY) / transY - lineLAStart.Y;
                                }
                                else if (lineLAEnd.Y + deltaY > (canvasHeight - scaleY) / transY)
                                {
                                    deltaY = (canvasHeight - scaleY) / transY - lineLAEnd.Y;
                                }
                                else if (lineLAEnd.Y + deltaY < 0)
                                {
                                    deltaY = 0 - lineLAEnd.Y;
                                }
                                else if (lineLAStart.Y + deltaY > canvasHeight)
                                {
                                    deltaY = canvasHeight - lineLAStart.Y;
                                }

                                if (lineLAStart.X + deltaX < 0)
                                {
                                    deltaX = 0 - lineLAStart.X;
                                }
                                else if (lineLAStart.X + deltaX > canvasWidth)
                                {
                                    deltaX = canvasWidth - lineLAStart.X;
                                }

                                lineLAMidBall.SetX((int)(lineLAMidBall.GetX() + deltaX));
                                lineLAMidBall.SetY((int)(lineLAMidBall.GetY() + deltaY));

                                lineLAMid.X = lineLAMidBall.GetX();
                                lineLAMid.Y = lineLAMidBall.GetY();

                                // The chained assignment puts both ends at the ball's X, so the
                                // line is vertical after every move in this layout.
                                lineLAStart.X = lineLAEnd.X = lineLAMidBall.GetX();
                                lineLAStart.Y = (int)(lineLAStart.Y + deltaY);
                                lineLAEnd.Y = (int)(lineLAEnd.Y + deltaY);

                                // The icons hold copies of their points, so they are reset from
                                // the new ends here.
                                plusIconsLA[0].SetX(lineLAStart.X);
                                plusIconsLA[0].SetY(lineLAStart.Y);
                                plusIconsLA[1].SetX(lineLAEnd.X);
                                plusIconsLA[1].SetY(lineLAEnd.Y);
                            }
                            else
                            {
                                foreach (PlusIcons icons in plusIconsLA)
                                {
                                    if (icons.GetX() + deltaX < (0 - scaleX) / transX)
                                    {
                                        deltaX = (0 - scaleX) / transX - icons.GetX();
                                    }
                                    else if (icons.GetX() + deltaX > (canvasWidth - scaleX) / transX)
                                    {
                                        deltaX = (canvasWidth - scaleX) / transX - icons.GetX();
                                    }
                                    if (icons.GetY() + deltaY < (0 - scaleY) / transY)
                                    {
                                        deltaY = (0 - scaleY) / transY - icons.GetY();
                                    }
                                    else if (icons.GetY() + deltaY > (canvasHeight - scaleY) / transY)
                                    {
                                        deltaY = (canvasHeight - scaleY) / transY - icons.GetY();
                                    }
                                }

                                // Full layout: both icons shift by the delta truncated toward
                                // zero, so 2.7 becomes 2 and -2.7 becomes -2. The ends and the mid
                                // point are then rebuilt from the icons.
                                foreach (PlusIcons icons in plusIconsLA)
                                {
                                    icons.SetX(icons.GetX() + (int)deltaX);
                                    icons.SetY(icons.GetY() + (int)deltaY);
                                }

                                lineLAStart.X = plusIconsLA[0].GetX();
                                lineLAStart.Y = plusIconsLA[0].GetY();
                                lineLAEnd.X = plusIconsLA[1].GetX();
                                lineLAEnd.Y = plusIconsLA[1].GetY();

                                // Only lineLAMid changes here; the mid-ball icon is drawn only in
                                // the half-height layout.
                                lineLAMid.X = (lineLAStart.X + lineLAEnd.X) / 2;
                                lineLAMid.Y = (lineLAStart.Y + lineLAEnd.Y) / 2;
                            }
                        }
                        else if (lineID == 2)
                        {
                            // Same steps as the LA branch, applied to the AO line, its icons and
                            // its mid ball.
                            float x2 = mScrollX + (touchx - mMotionDownX) / transX;
                            float y2 = mScrollY + (touchy - mMotionDownY) / transY;

                            float deltaX = x2 - lineAOMid.X;
                            float deltaY = y2 - lineAOMid.Y;

                            foreach (PlusIcons icons in plusIconsAO)
                            {
                                if (icons.GetX() + deltaX < (0 - scaleX) / transX)
                                {
                                    deltaX = (0 - scaleX) / transX - icons.GetX();
                                }
                                else if (icons.GetX() + deltaX > (canvasWidth - scaleX) / transX)
                                {
                                    deltaX = (canvasWidth - scaleX) / transX - icons.GetX();
                                }
                                if (icons.GetY() + deltaY < (0 - scaleY) / transY)
                                {
                                    deltaY = (0 - scaleY) / transY - icons.GetY();
                                }
                                else if (icons.GetY() + deltaY > (canvasHeight - scaleY) / transY)
                                {
                                    deltaY = (canvasHeight - scaleY) / transY - icons.GetY();
                                }
                            }

                            if (halfCanvasHeight)
                            {
                                if (lineAOStart.Y + deltaY < (0 - scaleY) / transY)
                                {
                                    deltaY = (0 - scaleY) / transY - lineAOStart.Y;
                                }
                                else if (lineAOEnd.Y + deltaY > (canvasHeight - scaleY) / transY)
                                {
                                    deltaY = (canvasHeight - scaleY) / transY - lineAOEnd.Y;
                                }
                                else if (lineAOEnd.Y + deltaY < 0)
                                {
                                    deltaY = 0 - lineAOEnd.Y;
                                }
                                else if (lineAOStart.Y + deltaY > canvasHeight)
                                {
                                    deltaY = canvasHeight - lineAOStart.Y;
                                }

                                if (lineAOStart.X + deltaX < 0)
                                {
                                    deltaX = 0 - lineAOStart.X;
                                }
                                else if (lineAOStart.X + deltaX > canvasWidth)
                                {
                                    deltaX = canvasWidth - lineAOStart.X;
                                }

                                lineAOMidBall.SetX((int)(lineAOMidBall.GetX() + deltaX));
                                lineAOMidBall.SetY((int)(lineAOMidBall.GetY() + deltaY));

                                lineAOMid.X = lineAOMidBall.GetX();
                                lineAOMid.Y = lineAOMidBall.GetY();

                                lineAOStart.X = lineAOEnd.X = lineAOMidBall.GetX();
                                lineAOStart.Y = (int)(lineAOStart.Y + deltaY);
                                lineAOEnd.Y = (int)(lineAOEnd.Y + deltaY);

                                plusIconsAO[0].SetX(lineAOStart.X);
                                plusIconsAO[0].SetY(lineAOStart.Y);
                                plusIconsAO[1].SetX(lineAOEnd.X);
                                plusIconsAO[1].SetY(lineAOEnd.Y);
                            }
                            else
                            {
                                foreach (PlusIcons icons in plusIconsAO)
                                {
                                    if (icons.GetX() + deltaX < (0 - scaleX) / transX)
                                    {
                                        deltaX = (0 - scaleX) / transX - icons.GetX();
                                    }
                                    else if (icons.GetX() + deltaX > (canvasWidth - scaleX) / transX)
                                    {
                                        deltaX = (canvasWidth - scaleX) / transX - icons.GetX();
                                    }
                                    if (icons.GetY() + deltaY < (0 - scaleY) / transY)
                                    {
                                        deltaY = (0 - scaleY) / transY - icons.GetY();
                                    }
                                    else if (icons.GetY() + deltaY > (canvasHeight - scaleY) / transY)
                                    {
                                        deltaY = (canvasHeight - scaleY) / transY - icons.GetY();
                                    }
                                }

                                foreach (PlusIcons icons in plusIconsAO)
                                {
                                    icons.SetX(icons.GetX() + (int)deltaX);
                                    icons.SetY(icons.GetY() + (int)deltaY);
                                }

                                lineAOStart.X = plusIconsAO[0].GetX();
                                lineAOStart.Y = plusIconsAO[0].GetY();
                                lineAOEnd.X = plusIconsAO[1].GetX();
                                lineAOEnd.Y = plusIconsAO[1].GetY();

                                lineAOMid.X = (lineAOStart.X + lineAOEnd.X) / 2;
                                lineAOMid.Y = (lineAOStart.Y + lineAOEnd.Y) / 2;
                            }
                        }
                        else if (lineID == 3)
                        {
                            // Same steps as the LA branch, applied to the AV line, its icons and
                            // its mid ball.
                            float x2 = mScrollX + (touchx - mMotionDownX) / transX;
                            float y2 = mScrollY + (touchy - mMotionDownY) / transY;

                            float deltaX = x2 - lineAVMid.X;
                            float deltaY = y2 - lineAVMid.Y;

                            foreach (PlusIcons icons in plusIconsAV)
                            {
                                if (icons.GetX() + deltaX < (0 - scaleX) / transX)
                                {
                                    deltaX = (0 - scaleX) / transX - icons.GetX();
                                }
                                else if (icons.GetX() + deltaX > (canvasWidth - scaleX) / transX)
                                {
                                    deltaX = (canvasWidth - scaleX) / transX - icons.GetX();
                                }
                                if (icons.GetY() + deltaY < (0 - scaleY) / transY)
                                {
                                    deltaY = (0 - scaleY) / transY - icons.GetY();
                                }
                                else if (icons.GetY() + deltaY > (canvasHeight - scaleY) / transY)
                                {
                                    deltaY = (canvasHeight - scaleY) / transY - icons.GetY();
                                }
                            }

                            if (halfCanvasHeight)
                            {
                                if (lineAVStart.Y + deltaY < (0 - scaleY) / transY)
                                {
                                    deltaY = (0 - scaleY) / transY - lineAVStart.Y;
                                }
                                else if (lineAVEnd.Y + deltaY > (canvasHeight - scaleY) / transY)
                                {
                                    deltaY = (canvasHeight - scaleY) / transY - lineAVEnd.Y;
                                }
                                else if (lineAVEnd.Y + deltaY < 0)
                                {
                                    deltaY = 0 - lineAVEnd.Y;
                                }
                                else if (lineAVStart.Y + deltaY > canvasHeight)
                                {
                                    deltaY = canvasHeight - lineAVStart.Y;
                                }

                                if (lineAVStart.X + deltaX < 0)
                                {
                                    deltaX = 0 - lineAVStart.X;
                                }
                                else if (lineAVStart.X + deltaX > canvasWidth)
                                {
                                    deltaX = canvasWidth - lineAVStart.X;
                                }

                                lineAVMidBall.SetX((int)(lineAVMidBall.GetX() + deltaX));
                                lineAVMidBall.SetY((int)(lineAVMidBall.GetY() + deltaY));

                                lineAVMid.X = lineAVMidBall.GetX();
                                lineAVMid.Y = lineAVMidBall.GetY();

                                lineAVStart.X = lineAVEnd.X = lineAVMidBall.GetX();
                                lineAVStart.Y = (int)(lineAVStart.Y + deltaY);
                                lineAVEnd.Y = (int)(lineAVEnd.Y + deltaY);

                                plusIconsAV[0].SetX(lineAVStart.X);
                                plusIconsAV[0].SetY(lineAVStart.Y);
                                plusIconsAV[1].SetX(lineAVEnd.X);
                                plusIconsAV[1].SetY(lineAVEnd.Y);
                            }
                            else
                            {
                                foreach (PlusIcons icons in plusIconsAV)
                                {
                                    if (icons.GetX() + deltaX < (0 - scaleX) / transX)
                                    {
                                        deltaX = (0 - scaleX) / transX - icons.GetX();
                                    }
                                    else if (icons.GetX() + deltaX > (canvasWidth - scaleX) / transX)
                                    {
                                        deltaX = (canvasWidth - scaleX) / transX - icons.GetX();
                                    }
                                    if (icons.GetY() + deltaY < (0 - scaleY) / transY)
                                    {
                                        deltaY = (0 - scaleY) / transY - icons.GetY();
                                    }
                                    else if (icons.GetY() + deltaY > (canvasHeight - scaleY) / transY)
                                    {
                                        deltaY = (canvasHeight - scaleY) / transY - icons.GetY();
                                    }
                                }

                                foreach (PlusIcons icons in plusIconsAV)
                                {
                                    icons.SetX(icons.GetX() + (int)deltaX);
                                    icons.SetY(icons.GetY() + (int)deltaY);
                                }

                                lineAVStart.X = plusIconsAV[0].GetX();
                                lineAVStart.Y = plusIconsAV[0].GetY();
                                lineAVEnd.X = plusIconsAV[1].GetX();
                                lineAVEnd.Y = plusIconsAV[1].GetY();

                                lineAVMid.X = (lineAVStart.X + lineAVEnd.X) / 2;
                                lineAVMid.Y = (lineAVStart.Y + lineAVEnd.Y) / 2;
                            }
                        }
                    }
                    else if (touchMode == TouchMode.DRAG)
                    {
                        if (balID > -1)
                        {
                            // DRAG moves one endpoint, chosen by lineID and balID; the other end
                            // stays where it is.
                            if (halfCanvasHeight)
                            {
                                // A half-height drag changes only Y: the endpoint's Y at the press
                                // plus the finger's travel, minus mOffsetY. An end pressed at
                                // y=220, with the finger moved down 30 px and mOffsetY 10, goes to
                                // 240.
                                float offsetY = mScrollY + (touchy - mMotionDownY) / transY - mOffsetY;
                                if (lineID == 1)
                                {
                                    // Clamps the start between the top edge and the end, or the
                                    // end between the start and the bottom edge, so the ends
                                    // cannot cross. A start dragged to 400 while the end is at 340
                                    // stops at 340.
                                    float y1 = dragLABoundary(balID, offsetY, transY, scaleY);
                                    plusIconsLA[balID].SetY((int)y1);

                                    if (balID == 0)
                                    {
                                        lineLAStart.Y = plusIconsLA[balID].GetY();
                                    }
                                    else
                                    {
                                        lineLAEnd.Y = plusIconsLA[balID].GetY();
                                    }

                                    // The mid point and mid ball follow the new ends, so the next
                                    // press and long press test the right spot.
                                    lineLAMid.X = (lineLAStart.X + lineLAEnd.X) / 2;
                                    lineLAMid.Y = (lineLAStart.Y + lineLAEnd.Y) / 2;

                                    lineLAMidBall.SetX(lineLAMid.X);
                                    lineLAMidBall.SetY(lineLAMid.Y);
                                }
                                else if (lineID == 2)
                                {
                                    float y1 = dragAOBoundary(balID, offsetY, transY, scaleY);
                                    plusIconsAO[balID].SetY((int)y1);

                                    if (balID == 0)
                                    {
                                        lineAOStart.Y = plusIconsAO[balID].GetY();
                                    }
                                    else
                                    {
                                        lineAOEnd.Y = plusIconsAO[balID].GetY();
                                    }

                                    lineAOMid.X = (lineAOStart.X + lineAOEnd.X) / 2;
                                    lineAOMid.Y = (lineAOStart.Y + lineAOEnd.Y) / 2;

                                    lineAOMidBall.SetX(lineAOMid.X);
                                    lineAOMidBall.SetY(lineAOMid.Y);
                                }
                                else if (lineID == 3)
                                {
                                    float y1 = dragAVBoundary(balID, offsetY, transY, scaleY);
                                    plusIconsAV[balID].SetY((int)y1);

                                    if (balID == 0)
                                    {
                                        lineAVStart.Y = plusIconsAV[balID].GetY();
                                    }
                                    else
                                    {
                                        lineAVEnd.Y = plusIconsAV[balID].GetY();
                                    }

                                    lineAVMid.X = (lineAVStart.X + lineAVEnd.X) / 2;
                                    lineAVMid.Y = (lineAVStart.Y + lineAVEnd.Y) / 2;

                                    lineAVMidBall.SetX(lineAVMid.X);
                                    lineAVMidBall.SetY(lineAVMid.Y);
                                }
                            }
                            else
                            {
                                // Full layout: both coordinates follow the finger, minus the
                                // DipToPx offsets, and are clamped to the canvas before being
                                // written to the icon and to the matching end.
                                float offsetX = (touchx - mMotionDownX) / transX - mOffsetX;
                                float offsetY = (touchy - mMotionDownY) / transY - mOffsetY;
                                float x1 = mScrollX + offsetX;
                                float y1 = mScrollY + offsetY;

                                if (x1 * transX + scaleX < 0)
                                {
                                    x1 = (0 - scaleX) / transX;
                                }
                                else if (x1 * transX + scaleX > canvasWidth)
                                {
                                    x1 = (canvasWidth - scaleX) / transX;
                                }
                                if (y1 * transY + scaleY < 0)
                                {
                                    y1 = (0 - scaleY) / transY;
                                }
                                else if (y1 * transY + scaleY > canvasHeight)
                                {
                                    y1 = (canvasHeight - scaleY) / transY;
                                }

                                if (lineID == 1)
                                {
                                    // The cast to int truncates toward zero.
                                    plusIconsLA[balID].SetX((int)x1);
                                    plusIconsLA[balID].SetY((int)y1);

                                    if (balID == 0)
                                    {
                                        lineLAStart.X = plusIconsLA[balID].GetX();
                                        lineLAStart.Y = plusIconsLA[balID].GetY();
                                    }
                                    else
                                    {
                                        lineLAEnd.X = plusIconsLA[balID].GetX();
                                        lineLAEnd.Y = plusIconsLA[balID].GetY();
                                    }

                                    lineLAMid.X = (lineLAStart.X + lineLAEnd.X) / 2;
                                    lineLAMid.Y = (lineLAStart.Y + lineLAEnd.Y) / 2;
                                }
                                else if (lineID == 2)
                                {
                                    plusIconsAO[balID].SetX((int)x1);
                                    plusIconsAO[balID].SetY((int)y1);

                                    if (balID == 0)
                                    {
                                        lineAOStart.X = plusIconsAO[balID].GetX();
                                        lineAOStart.Y = plusIconsAO[balID].GetY();
                                    }
                                    else
                                    {
                                        lineAOEnd.X = plusIconsAO[balID].GetX();
                                        lineAOEnd.Y = plusIconsAO[balID].GetY();
                                    }

                                    lineAOMid.X = (lineAOStart.X + lineAOEnd.X) / 2;
                                    lineAOMid.Y = (lineAOStart.Y + lineAOEnd.Y) / 2;
                                }
                                else if (lineID == 3)
                                {
                                    plusIconsAV[balID].SetX((int)x1);
                                    plusIconsAV[balID].SetY((int)y1);

                                    if (balID == 0)
                                    {
                                        lineAVStart.X = plusIconsAV[balID].GetX();
                                        lineAVStart.Y = plusIconsAV[balID].GetY();
                                    }
                                    else
                                    {
                                        lineAVEnd.X = plusIconsAV[balID].GetX();
                                        lineAVEnd.Y = plusIconsAV[balID].GetY();
                                    }

                                    lineAVMid.X = (lineAVStart.X + lineAVEnd.X) / 2;
                                    lineAVMid.Y = (lineAVStart.Y + lineAVEnd.Y) / 2;
                                }
                            }
                        }
                    }

                    break;
                case MotionEvent.Up:
                    // Release clears the dashed guide and the gesture, so the method then returns
                    // false.
                    showDash = 0;
                    touchMode = TouchMode.NONE;
                    break;
            }

            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Clamps a dragged Y for LA endpoint ballID. The start (0) is kept between 0 and the end
        /// icon's Y, and the end (1) between the start icon's Y and canvasHeight, with the value
        /// mapped through y*scaleY+tranY and back. With the arguments OnTouchEvent passes, that
        /// mapping leaves y unchanged. Returns the result truncated to int. For any other ballID
        /// both limits stay 0, so every positive y becomes 0.
        /// </summary>
        private int dragLABoundary(int ballID, float y, float scaleY, float tranY)
        {
            float y2 = y;
            float limitTopY = 0;
            float limitBotY = 0;
            switch (ballID)
            {
                case 0:
                    limitTopY = 0;
                    limitBotY = plusIconsLA[1].GetY() * scaleY + tranY;
                    break;
                case 1:
                    limitTopY = plusIconsLA[0].GetY() * scaleY + tranY;
                    limitBotY = canvasHeight;
                    break;
            }

            if (y * scaleY + tranY < limitTopY)
            {
                y2 = (limitTopY - tranY) / scaleY;
            }
            else if (y * scaleY + tranY > limitBotY)
            {
                y2 = (limitBotY - tranY) / scaleY;
            }

            return (int)y2;
        }

        /// <summary>
        /// Same clamp as dragLABoundary, applied to the AO icons.
        /// </summary>
        private int dragAOBoundary(int ballID, float y, float scaleY, float tranY)
        {
            float y2 = y;
            float limitTopY = 0;
            float limitBotY = 0;
            switch (ballID)
            {
                case 0:
                    limitTopY = 0;
                    limitBotY = plusIconsAO[1].GetY() * scaleY + tranY;
                    break;
                case 1:
                    limitTopY = plusIconsAO[0].GetY() * scaleY + tranY;
                    limitBotY = canvasHeight;
                    break;
            }

            if (y * scaleY + tranY < limitTopY)
            {
                y2 = (limitTopY - tranY) / scaleY;
            }
            else if (y * scaleY + tranY > limitBotY)
            {
                y2 = (limitBotY - tranY) / scaleY;
            }

            return (int)y2;
        }

        /// <summary>
        /// Same clamp as dragLABoundary, applied to the AV icons.
        /// </summary>
        private int dragAVBoundary(int ballID, float y, float scaleY, float tranY)
        {
            float y2 = y;
            float limitTopY = 0;
            float limitBotY = 0;
            switch (ballID)
            {
                case 0:
                    limitTopY = 0;
                    limitBotY = plusIconsAV[1].GetY() * scaleY + tranY;
                    break;
                case 1:
                    limitTopY = plusIconsAV[0].GetY() * scaleY + tranY;
                    limitBotY = canvasHeight;
                    break;
            }

            if (y * scaleY + tranY < limitTopY)
            {
                y2 = (limitTopY - tranY) / scaleY;
            }
            else if (y * scaleY + tranY > limitBotY)
            {
                y2 = (limitBotY - tranY) / scaleY;
            }

            return (int)y2;
        }

        /// <summary>
        /// Arms deletion for the first line whose mid point is within two icon widths of the press,
        /// checking LA, then AO, then AV, so the earlier line wins when lines overlap. In the full
        /// layout it marks whichever end has the smaller Y; in the half-height layout deleteBallID
        /// keeps its previous value, which is 0 if never set. It returns true even when no line is
        /// hit and nothing changes.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float scaleX = 0;
            float transX = 1;
            float scaleY = 0;
            float transY = 1;

            float touchx = e.X;
            float touchy = e.Y;

            float x1 = (lineLAMid.X * transX) + scaleX;
            float y1 = (lineLAMid.Y * transY) + scaleY;

            float x2 = (lineAOMid.X * transX) + scaleX;
            float y2 = (lineAOMid.Y * transY) + scaleY;

            float x3 = (lineAVMid.X * transX) + scaleX;
            float y3 = (lineAVMid.Y * transY) + scaleY;

            float deltaX1 = x1 - touchx;
            float deltaY1 = y1 - touchy;

            float deltaX2 = x2 - touchx;
            float deltaY2 = y2 - touchy;

            float deltaX3 = x3 - touchx;
            float deltaY3 = y3 - touchy;

            double distance1 = Math.Sqrt(Math.Pow(deltaX1, 2) + Math.Pow(deltaY1, 2));
            double distance2 = Math.Sqrt(Math.Pow(deltaX2, 2) + Math.Pow(deltaY2, 2));
            double distance3 = Math.Sqrt(Math.Pow(deltaX3, 2) + Math.Pow(deltaY3, 2));

            if (distance1 < plusIconsLA[0].GetWidthOfBall() * 2)
            {
                // A new marker is created each time, so it starts with the first delete image even
                // if an earlier confirmation swapped in the second one.
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                deleteLineID = 1;
                canDelete = true;

                if (!halfCanvasHeight)
                {
                    if (lineLAStart.Y < lineLAEnd.Y)
                    {
                        deleteBallID = 0;
                    }
                    else
                    {
                        deleteBallID = 1;
                    }
                }
            }
            else if (distance2 < plusIconsAO[0].GetWidthOfBall() * 2)
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                deleteLineID = 2;
                canDelete = true;

                if (!halfCanvasHeight)
                {
                    if (lineAOStart.Y < lineAOEnd.Y)
                    {
                        deleteBallID = 0;
                    }
                    else
                    {
                        deleteBallID = 1;
                    }
                }
            }
            else if (distance3 < plusIconsAV[0].GetWidthOfBall() * 2)
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                deleteLineID = 3;
                canDelete = true;

                if (!halfCanvasHeight)
                {
                    if (lineAVStart.Y < lineAVEnd.Y)
                    {
                        deleteBallID = 0;
                    }
                    else
                    {
                        deleteBallID = 1;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reports whether the armed endpoint was confirmed; the value stays true until
        /// StartDistance resets it.
        /// </summary>
        public bool GetDoDelet()
        {
            return doDelete;
        }

        #region private class
        /// <summary>
        /// Endpoint icon: a bitmap from an embedded resource, its own copy of a position, and an ID
        /// of 0 or 1 that callers use as its list index.
        /// </summary>
        private class PlusIcons
        {
            /// <summary>
            /// Static, so it is shared by all instances, including icons of other views. It goes
            /// back to 0 once it passes 1, so construction hands out IDs 0, 1, 0, 1 as long as
            /// icons are created in pairs.
            /// </summary>
            public static int count = 0;
            public Bitmap bitmap;
            public Point point;
            public int id;

            public PlusIcons(string resourceName, Point point)
            {
                if (count > 1)
                {
                    count = 0;
                }
                id = count++;

                Assembly _assembly = Assembly.GetExecutingAssembly();

                // Writes every embedded resource name to the console, which helps check the exact
                // names that the constructor calls expect.
                string[] array = _assembly.GetManifestResourceNames();
                foreach (string item in array)
                {
                    System.Console.WriteLine("assembly.GetManifestResourceNames():" + item);
                }

                // GetManifestResourceStream returns null for a name that is not embedded, and
                // creating the Bitmap then throws, so resource names must match the embedded path
                // exactly.
                using (Stream _imageStream = _assembly.GetManifestResourceStream(resourceName))
                    bitmap = new Bitmap(_imageStream);

                this.point = point;
                System.Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                System.Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Returns the shared iconSize rather than the bitmap width, so hit radii and draw
            /// offsets follow the canvas height that StartDistance last set.
            /// </summary>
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

            /// <summary>
            /// Replaces the icon image with a bitmap loaded from the named embedded resource.
            /// </summary>
            public void SetBitmap(string resourceName)
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();

                using (Stream _imageStream = _assembly.GetManifestResourceStream(resourceName))
                    bitmap = new Bitmap(_imageStream);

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


        /// <summary>
        /// Delete marker drawn above an endpoint; unlike PlusIcons, its centering width is its
        /// bitmap's real width.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();

                using (Stream _imageStream = _assembly.GetManifestResourceStream(resourceName))
                    bitmap = new Bitmap(_imageStream);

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
            /// Loads a different embedded image; OnTouchEvent calls this to show that a deletion
            /// was confirmed.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly _assembly = Assembly.GetExecutingAssembly();

                using (Stream _imageStream = _assembly.GetManifestResourceStream(resourceName))
                    bitmap = new Bitmap(_imageStream);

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

        /// <summary>
        /// NONE means no gesture, MOVE means a mid point was grabbed and the whole line shifts, and
        /// DRAG means one endpoint was grabbed.
        /// </summary>
        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2,
        }
        #endregion

        /// <summary>
        /// Converts a device-independent value to pixels using the screen density, adding 0.5
        /// before truncating so positive values round to nearest. 10 at 120 DPI is 10*1.25+0.5 =
        /// 13.0, giving 13; 5 at 120 DPI is 6.75, giving 6.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)((dpValue * scale) + 0.5f);
        }

        /// <summary>
        /// Horizontal DPI of the desktop device context divided by 96, so 144 DPI gives 1.5. The
        /// using block disposes the Graphics.
        /// </summary>
        private float GetScreenDensity()
        {
            using (Graphics graphics = Graphics.FromHwnd(System.IntPtr.Zero))
            {
                return graphics.DpiX / 96f; // 96f == DEFAULT_ADJUSTMENT_FACTOR
            }
        }

        /// <summary>
        /// Converts a vertical span in pixels to centimetres by scaling it by 512/canvasHeight and
        /// then by cmPerPx. 200 px on a 1024 px canvas at 0.01 cm per px gives 200*0.5*0.01 = 1.0
        /// cm. Because 512.0 is a double, a canvasHeight of 0 gives infinity rather than an
        /// exception.
        /// </summary>
        private double calStrokeHeightLength(double lengthPx, double cmPerPx)
        {
            double displayUnit = 512.0 / canvasHeight;

            double lengthCm = lengthPx * (displayUnit) * cmPerPx;

            return lengthCm;
        }

        /// <summary>
        /// Sets the top Y for the stacked readouts of the full layout; the change shows on the next
        /// paint.
        /// </summary>
        public void setTextDistanceY(float textDistanceY)
        {
            this.textDistanceY = textDistanceY;
        }

        /// <summary>
        /// Draws text as a path at the point (transX, transY); here those names hold the text's
        /// position. It strokes the path with a 4 px round-joined pen in outlinePaint and then
        /// fills it with fixPaint on top, so the fill covers the inner half of the stroke and a rim
        /// of the outline color stays around each glyph.
        /// </summary>
        private void DrawTextWithOutline(Graphics graphics, string text, Font measureText, Brush fixPaint, Brush outlinePaint, float transX, float transY) {

            StringFormat stringFormat = new StringFormat();
            using (GraphicsPath graphicsPath = new GraphicsPath()) {
                // AddString takes the font's Size as the em size in the Graphics' world units and
                // takes the style as an int.
                graphicsPath.AddString(text, measureText.FontFamily, (int)measureText.Style, measureText.Size, new PointF(transX, transY), stringFormat);
                using (Pen pen = new Pen(outlinePaint, 4.0f)) {
                    pen.LineJoin = LineJoin.Round;
                    graphics.DrawPath(pen, graphicsPath);
                }
                graphics.FillPath(fixPaint, graphicsPath);
            }
        }

        /// <summary>
        /// Returns the fixed count of 4 stored in measureValueCnt.
        /// </summary>
        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        public override JObject toExportJson()
        {
            return null;
        }
    }
}
