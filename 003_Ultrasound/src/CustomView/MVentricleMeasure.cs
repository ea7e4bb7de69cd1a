/*
 * Places marker icons on an M-mode image in two ordered columns, a green diastolic one (lists and
 * points ending in d) and a yellow systolic one (ending in s), and turns their vertical spacing
 * into wall and cavity lengths and derived volumes. Init must run first, then setDisplayFullBalls
 * and StartMeasure size and seed the layout. After that the host calls OnDraw on each paint and
 * OnTouchEvent on mouse input. A tap on the enter button advances enterToNext, a step counter that
 * adds the next marker below the previous one and later switches to the systolic column. Every
 * OnDraw copies marker positions into the boundary points, recomputes the Entity and raises the
 * change event, so that event needs a subscriber before the first draw and the message event
 * before the first step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Canvas = System.Windows.Controls.Canvas;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Panel = System.Windows.Controls.Panel;
using Pen = System.Drawing.Pen;
using Point = System.Drawing.Point;
using SizeF = System.Drawing.SizeF;
using SolidBrush = System.Drawing.SolidBrush;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Class <c>MVentricleMeasure</c>LV 정량분석
    /// </summary>
    public class MVentricleMeasure
    {
        /// <summary>
        /// Results object, rewritten in place on every OnDraw; change subscribers receive this same
        /// instance each time.
        /// </summary>
        public Entity entity = new Entity();
        /// <summary>
        /// Diastolic markers in top-to-bottom order; index i is marker i of the active column while
        /// lineID is 1.
        /// </summary>
        private List<PlusIcons> plusIconsLVIDd = new List<PlusIcons>();
        /// <summary>
        /// Systolic markers, filled from step 4 of enterToNext onward: four when displayFullBalls
        /// is set, two otherwise.
        /// </summary>
        private List<PlusIcons> plusIconsLVIDs = new List<PlusIcons>();

        /// <summary>
        /// Four points per phase mark the boundaries from top to bottom, and their Y differences
        /// give IVS, LVID and LVPW. Point is a struct, so each PlusIcons keeps its own copy of the
        /// point passed to it; dragging moves only the icon, and calAndCallback copies icon
        /// positions back here.
        /// </summary>
        private Point lineLVIDdStart;
        private Point lineLVIDdMidStart;
        private Point lineLVIDdMidEnd;
        private Point lineLVIDdEnd;
        private Point lineLVIDsStart;
        private Point lineLVIDsMidStart;
        private Point lineLVIDsMidEnd;
        private Point lineLVIDsEnd;

        private Pen endPoints;

        private Font textDraw;
        private SolidBrush textDrawBrush;
        /// <summary>
        /// Active column: 1 for diastolic markers, 2 for systolic, 0 once the final step has run.
        /// </summary>
        private int lineID;

        /// <summary>
        /// Also the index of the marker that can be dragged and that the enter button sits beside;
        /// -1 after the final step hides the button and blocks dragging.
        /// </summary>
        private int balID = -1; // The biggest number of the selected balls.

        private Pen paint;
        private SolidBrush labelPaintBrush;
        private Pen paintFlow;
        private Graphics canvas;
        /// <summary>
        /// Pointer and marker positions captured at the press; Move adds the pointer's travel to
        /// the stored marker position, so the marker follows relative motion rather than jumping to
        /// the pointer.
        /// </summary>
        private float mMotionDownX;
        private float mMotionDownY;
        private float mScrollX;
        private float mScrollY;
        private TouchMode touchMode = TouchMode.NONE;
        private Context _context;
        private float textDistanceY;

        /// <summary>
        /// Set by StartMeasure and used for clamping, button placement and the pixel-to-mm scale;
        /// before StartMeasure the scale divides by a zero height.
        /// </summary>
        private int canvasWidth = 0;
        private int canvasHeight = 0;
        /// <summary>
        /// 20 dip converted to device pixels and subtracted from every dragged position, keeping
        /// the marker that far above the pointer (and, for the first marker, also to its left).
        /// </summary>
        private int mOffsetX;
        private int mOffsetY;
        /// <summary>
        /// Static, so every PlusIcons reads it through GetWidthOfBall, and all instances of this
        /// class share the value last set by any Init or StartMeasure.
        /// </summary>
        private static float iconSize;

        /// <summary>
        /// The message event carries a prompt string at each enterToNext step; the change event
        /// carries entity after every recompute.
        /// </summary>
        public event MVentricleMeasureViewMessageCallbackHandler eventMVentricleMeasureViewMessageCallbackHandler;
        public event MVentricleMeasureViewChangeCallbackHandler eventMVentricleMeasureViewChangeCallbackHandler;
        public MVentricleCallback mVentricleCallback;

        public delegate void MVentricleMeasureViewMessageCallbackHandler(String msg);

        public delegate void MVentricleMeasureViewChangeCallbackHandler(Entity data);

        /// <summary>
        /// Counts enter-button presses; enterToNext maps each count to the next marker or phase
        /// change.
        /// </summary>
        private int dragBallID;
        /// <summary>
        /// When true the systolic column gets four markers like the diastolic one; when false it
        /// gets two, which bound only the systolic cavity (LVIDs).
        /// </summary>
        private bool displayFullBalls;

        /// <summary>
        /// <para>LV 정량분석 데이터 초기화</para>
        /// </summary>
        public void Init()
        {
            // Custom dash of 5-unit dashes and 20-unit gaps, scaled by pen width, with rounded
            // joins and caps.
            paint = new Pen(Color.White, 2f);
            paint.DashStyle = DashStyle.Custom;
            paint.DashPattern = new[] { 5.0f, 20.0f };
            paint.DashOffset = 10;
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;

            paintFlow = new Pen(Color.Green, 2f);
            paintFlow.DashStyle = DashStyle.Custom;
            paintFlow.DashPattern = new[] { 5.0f, 10.0f };
            paintFlow.DashOffset = 10;
            paintFlow.LineJoin = LineJoin.Round;
            paintFlow.StartCap = LineCap.Round;
            paintFlow.EndCap = LineCap.Round;

            endPoints = new Pen(Color.White);

            // Reset all eight boundary points to the origin so a new measurement starts with zero
            // lengths.
            lineLVIDdStart = new Point();
            lineLVIDdMidStart = new Point();
            lineLVIDdMidEnd = new Point();
            lineLVIDdEnd = new Point();
            lineLVIDsStart = new Point();
            lineLVIDsMidStart = new Point();
            lineLVIDsMidEnd = new Point();
            lineLVIDsEnd = new Point();

            // Only the first diastolic marker exists at the start; enterToNext adds the rest. It
            // holds a copy of lineLVIDdStart, which StartMeasure then positions.
            plusIconsLVIDd.Clear();
            plusIconsLVIDd.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineLVIDdStart, 3));
            plusIconsLVIDs.Clear();

            // Green button for the diastolic column; step 4 swaps in the yellow one.
            Create_enterBitmap("Ultrasound.Resources.icon_enter_green.png");
            mOffsetX = DipToPx(20);
            mOffsetY = DipToPx(20);

            // Icon size used until StartMeasure recomputes it from the canvas height.
            iconSize = 50f;

            // Step 0, with the first diastolic marker active and draggable on both axes.
            balID = 0;
            lineID = 1;
            dragBallID = 0;
        }

        /// <summary>
        /// <para>초기 LV 정량분석 레이아웃 위치 설정 </para>
        /// </summary>
        /// <param name="canvasWidth">레이아웃 넓이</param>
        /// <param name="canvasHeight">레이아웃 높이</param>
        /// <param name="matrixValues">matrixValues</param>
        public void StartMeasure(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            // With these fixed values each (v - trans) / scale expression below reduces to v.
            var transX = 0f;
            var scaleX = 1f;
            var transY = 0f;
            var scaleY = 1f;

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            // The systolic marker starts 100 px right of the diastolic one, and both start at 20%
            // of the height: on an 800x600 canvas they sit at (400,120) and (500,120).
            var space = 100;
            var midWidth = (canvasWidth / 2);
            var midHeight = (canvasHeight / 3 );


            // LVIDd 첫번째 점
            lineLVIDdStart.X = (int)((midWidth - transX) / scaleX);
            lineLVIDdStart.Y = (int)((canvasHeight * 0.2 - transY) / scaleY);
            // The icon holds its own copy of the point, so it has to be moved explicitly.
            plusIconsLVIDd[0].SetX(lineLVIDdStart.X);
            plusIconsLVIDd[0].SetY(lineLVIDdStart.Y);

            // Full mode seeds lineLVIDsStart, which step 4 uses for four markers; otherwise
            // lineLVIDsMidStart, used by the two-marker variant. Changing displayFullBalls after
            // this call leaves the other point at its Init value.
            if (displayFullBalls)
            {
                // LVIDs 첫번째 점
                lineLVIDsStart.X = (int)((midWidth + space - transX) / scaleX);
                lineLVIDsStart.Y = (int)((canvasHeight * 0.2 - transY) / scaleY);
            }
            else
            {
                // LVIDs 첫번째 점
                lineLVIDsMidStart.X = (int)((midWidth + space - transX) / scaleX);
                lineLVIDsMidStart.Y = (int)((canvasHeight * 0.2 - transY) / scaleY);
            }

            // Integer division comes first: a 600 px height gives 600 / 20 = 30, then divided by
            // the TOP_Y_SCALING factor; heights under 20 give a zero size.
            iconSize = canvasHeight / 20 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
        }

        /// <summary>
        /// <para>LV 정량분석 아이콘과 다음 단계 버튼 그리기</para>
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        /// <param name="matrixValues">matrixValues</param>
        public void OnDraw(PaintEventArgs e, float[] matrixValues, double cmPerPx, int imageHeightPx)
        {
            var canvas = e.Graphics;
            var transX = 0f;
            var transY = 0f;
            var scaleX = 1f;
            var scaleY = 1f;

            // With scale 1 and offset 0 the drawn position equals the stored one.
            for (var i = 0; i < plusIconsLVIDd.Count; i++)
            {
                var cx = plusIconsLVIDd[i].GetX() * scaleX + transX;
                var cy = plusIconsLVIDd[i].GetY() * scaleY + transY;

                // Stored positions are centres; shifting by half of iconSize (GetWidthOfBall
                // returns it) centres the image on them.
                cx -= (plusIconsLVIDd[0].GetWidthOfBall() / 2f);
                cy -= (plusIconsLVIDd[0].GetWidthOfBall() / 2f);

                canvas.DrawImage(plusIconsLVIDd[i].GetBitmap(), cx, cy, iconSize * scaleX, iconSize * scaleY);
            }

            for (var i = 0; i < plusIconsLVIDs.Count; i++)
            {
                var cx = plusIconsLVIDs[i].GetX() * scaleX + transX;
                var cy = plusIconsLVIDs[i].GetY() * scaleY + transY;

                cx -= (plusIconsLVIDs[0].GetWidthOfBall() / 2f);
                cy -= (plusIconsLVIDs[0].GetWidthOfBall() / 2f);

                canvas.DrawImage(plusIconsLVIDs[i].GetBitmap(), cx, cy, iconSize * scaleX, iconSize * scaleY);
            }

            // The button is hidden during a drag, and also after the final step, when balID is -1.
            if (touchMode != TouchMode.DRAG && balID > -1)
            {
                // The button box is 4.25 by 3.25 icon sizes: iconSize 30 gives space 127 and high
                // 97, truncated from 127.5 and 97.5.
                var space = (int)(MVentricleMeasure.iconSize * scaleY * 1.7f * 2.5f);
                var high = (int)(MVentricleMeasure.iconSize * scaleY * 1.3f * 2.5f);

                if (lineID == 1)
                {
                    // Vertically centred on the marker, then clamped into the canvas: a marker at
                    // Y 20 with high 97 gives 20 − 48.5 < 0, so the top becomes 0.
                    enterBitmapTop = plusIconsLVIDd[balID].GetY() - high * 0.5f;

                    if (enterBitmapTop < 0)
                    {
                        enterBitmapTop = 0f;
                    }
                    else if (enterBitmapTop + high > canvasHeight)
                    {
                        enterBitmapTop = canvasHeight - high;
                    }

                    // Placed one button width right of the marker, and flipped to the left when
                    // its right edge would pass the canvas. Marker X 700 on an 800 px canvas with
                    // space 127 gives 827 + 127 > 800, so left becomes 700 − 30 − 254 = 416.
                    enterBitmapLeft = plusIconsLVIDd[balID].GetX() + space;

                    //오른쪽 끝을 넘어갈 때 
                    if (enterBitmapLeft + space > canvasWidth)
                    {
                        enterBitmapLeft = plusIconsLVIDd[balID].GetX() - plusIconsLVIDd[balID].GetWidthOfBall() - space * 2;
                    }

                    canvas.DrawImage(enterBitmap, enterBitmapLeft, enterBitmapTop, space, high);
                }
                else if (lineID == 2)
                {
                    // Same placement as the diastolic branch, against the active systolic marker.
                    enterBitmapTop = plusIconsLVIDs[balID].GetY() - high * 0.5f;
                    if (enterBitmapTop < 0)
                    {
                        enterBitmapTop = 0f;
                    }
                    else if (enterBitmapTop + high > canvasHeight)
                    {
                        enterBitmapTop = canvasHeight - high;
                    }

                    enterBitmapLeft = plusIconsLVIDs[balID].GetX() + space;

                    //오른쪽 끝을 넘어갈 때 
                    if (enterBitmapLeft + space > canvasWidth)
                    {
                        enterBitmapLeft = plusIconsLVIDs[balID].GetX() - plusIconsLVIDs[balID].GetWidthOfBall() -
                                          space * 2;
                    }

                    canvas.DrawImage(enterBitmap, enterBitmapLeft, enterBitmapTop, space, high);
                }
            }

            // Results are recomputed and published on every paint, not only after a marker moves.
            calAndCallback(cmPerPx);
        }

        /// <summary>
        /// <para>LV 정량분석 터치 이벤트 </para>
        /// </summary>
        /// <param name="e">MotionEvent 객체</param>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            // Returns true while touchMode is DRAG after this event.
            var transX = 0f;
            var scaleX = 1f;
            var transY = 0f;
            var scaleY = 1f;

            var cx = e.X;
            var cy = e.Y;

            // Same box size as OnDraw, so the hit test matches the drawn button.
            var space = (int)(MVentricleMeasure.iconSize * scaleY * 1.7f * 2.5f);
            var high = (int)(MVentricleMeasure.iconSize * scaleY * 1.3f * 2.5f);

            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // A press starts a drag only if it lands within three icon sizes of the active
                    // marker (a 90 px radius at iconSize 30); other markers cannot be grabbed.
                    touchMode = TouchMode.NONE;

                    // After the final step lineID is 0, so neither branch runs and balID -1 is
                    // never used as an index.
                    if (lineID == 1)
                    {
                        var cX = plusIconsLVIDd[balID].GetX() * scaleX + transX;
                        var cY = plusIconsLVIDd[balID].GetY() * scaleY + transY;

                        var diffX = cX - cx;
                        var diffY = cY - cy;

                        var dist = Math.Sqrt(Math.Pow(diffX, 2) + Math.Pow(diffY, 2));
                        if (dist < plusIconsLVIDd[balID].GetWidthOfBall() * 3)
                        {
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = cx;
                            mMotionDownY = cy;
                            mScrollX = plusIconsLVIDd[balID].GetX();
                            mScrollY = plusIconsLVIDd[balID].GetY();
                        }
                    }
                    else if (lineID == 2)
                    {
                        var cX = plusIconsLVIDs[balID].GetX() * scaleX + transX;
                        var cY = plusIconsLVIDs[balID].GetY() * scaleY + transY;

                        var diffX = cX - cx;
                        var diffY = cY - cy;

                        var dist = Math.Sqrt(Math.Pow(diffX, 2) + Math.Pow(diffY, 2));
                        if (dist < plusIconsLVIDs[balID].GetWidthOfBall() * 3)
                        {
                            touchMode = TouchMode.DRAG;
                            mMotionDownX = cx;
                            mMotionDownY = cy;
                            mScrollX = plusIconsLVIDs[balID].GetX();
                            mScrollY = plusIconsLVIDs[balID].GetY();
                        }
                    }

                    // The button is tested only when the press did not grab a marker. Its vertical
                    // centre is passed in, and isInsideTheButton accepts a band a full button
                    // height above and below it.
                    if (touchMode != TouchMode.DRAG &&
                        isInsideTheButton(cx, cy, enterBitmapLeft, enterBitmapTop + high * 0.5f, space, high))
                    {
                        enterToNext();
                    }

                    break;

                case AppConstant.MotionEvent.Move:
                    // Markers after the first in a column move only vertically and take the first
                    // marker's X, keeping the column straight.
                    if (touchMode == TouchMode.DRAG && balID > -1)
                    {
                        if (balID != 0)
                        {
                            if (lineID == 1)
                            {
                                // Example: marker pressed at Y 200, pointer moved from 210 to 260,
                                // mOffsetY 20: posY = 200 + 50 − 20 = 230.
                                var posY = mScrollY + (cy - mMotionDownY) / scaleY - mOffsetY;
                                // Clamped so this marker stays at or below the previous marker in
                                // the column.
                                posY = dragLVIDdBoundary(balID, posY, scaleY, transY);

                                plusIconsLVIDd[balID].SetX(plusIconsLVIDd[0].GetX());
                                plusIconsLVIDd[balID].SetY((int)(posY));
                            }
                            else if (lineID == 2)

                            {
                                var posY = mScrollY + (cy - mMotionDownY) / scaleY - mOffsetY;
                                posY = dragLVIDsBoundary(balID, posY, scaleY, transY);

                                plusIconsLVIDs[balID].SetX(plusIconsLVIDs[0].GetX());
                                plusIconsLVIDs[balID].SetY((int)(posY));
                            }
                        }
                        else
                        {
                            // The first marker follows the pointer on both axes, minus the offset,
                            // clamped to the canvas rectangle.
                            var posX = mScrollX + (cx - mMotionDownX) / scaleX - mOffsetX;
                            var posY = mScrollY + (cy - mMotionDownY) / scaleY - mOffsetY;

                            if (posX * scaleX + transX < 0)
                                posX = (0 - transX) / scaleX;
                            else if (posX * scaleX + transX > canvasWidth)
                                posX = (canvasWidth - transX) / scaleX;
                            if (posY * scaleY + transY < 0)
                                posY = (0 - transY) / scaleY;
                            else if (posY * scaleY + transY > canvasHeight)
                                posY = (canvasHeight - transY) / scaleY;

                            if (lineID == 1)
                            {
                                plusIconsLVIDd[balID].SetX((int)(posX));
                                plusIconsLVIDd[balID].SetY((int)(posY));
                            }
                            else if (lineID == 2)
                            {
                                plusIconsLVIDs[balID].SetX((int)(posX));
                                plusIconsLVIDs[balID].SetY((int)(posY));
                            }
                        }
                    }

                    break;

                case AppConstant.MotionEvent.Up:
                    // Any release ends the drag.
                    touchMode = TouchMode.NONE;
                    break;
            }

            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Clamps y between the marker above this one and the canvas bottom, and marker 0 may use
        /// the full height. Example: marker 1 at Y 150 and a 600 px canvas: dragging marker 2 to
        /// 120 returns 150, and to 900 returns 600. The result is truncated to int.
        /// </summary>
        private int dragLVIDsBoundary(int ballID, float y, float scaleY, float tranY)
        {
            var retY = y;
            float minBoundary = 0;
            float maxBoundary = 0;

            switch (ballID)
            {
                case 0:
                    minBoundary = 0;
                    maxBoundary = canvasHeight;
                    break;
                case 1:
                    minBoundary = (plusIconsLVIDs[0].GetY() * scaleY + tranY);
                    maxBoundary = canvasHeight;
                    break;
                case 2:
                    minBoundary = (plusIconsLVIDs[1].GetY() * scaleY + tranY);
                    maxBoundary = canvasHeight;
                    break;
                case 3:
                    minBoundary = (plusIconsLVIDs[2].GetY() * scaleY + tranY);
                    maxBoundary = canvasHeight;
                    break;
            }

            if (y * scaleY + tranY < minBoundary)
                retY = (minBoundary - tranY) / scaleY;
            else if (y * scaleY + tranY > maxBoundary)
                retY = (maxBoundary - tranY) / scaleY;

            return (int)retY;
        }

        /// <summary>
        /// Same ordering clamp as dragLVIDsBoundary, for the diastolic column.
        /// </summary>
        private int dragLVIDdBoundary(int ballID, float y, float scaleY, float tranY)
        {
            var retY = y;
            float minBoundary = 0;
            float maxBoundary = 0;

            switch (ballID)
            {
                case 0:
                    minBoundary = 0;
                    maxBoundary = canvasHeight;
                    break;
                case 1:
                    minBoundary = (plusIconsLVIDd[0].GetY() * scaleY + tranY);
                    maxBoundary = canvasHeight;
                    break;
                case 2:
                    minBoundary = (plusIconsLVIDd[1].GetY() * scaleY + tranY);
                    maxBoundary = canvasHeight;
                    break;
                case 3:
                    minBoundary = (plusIconsLVIDd[2].GetY() * scaleY + tranY);
                    maxBoundary = canvasHeight;
                    break;
            }

            if (y * scaleY + tranY < minBoundary)
                retY = (minBoundary - tranY) / scaleY;
            else if (y * scaleY + tranY > maxBoundary)
                retY = (maxBoundary - tranY) / scaleY;

            return (int)retY;
        }

        /// <summary>
        /// Each press advances one step. Steps 1–3 add diastolic markers 2–4, step 4 switches to
        /// the systolic column, and later steps add systolic markers up to the finish (step 6 in
        /// two-marker mode, step 8 in full mode). Counts past the finish match no branch and change
        /// nothing.
        /// </summary>
        private void enterToNext()
        {
            dragBallID++;

            switch (dragBallID)
            {
                case 1:
                    balID = 1;
                    lineID = 1;

                    // The new marker goes into the first marker's column, three icon sizes below
                    // the previous one, with iconSize truncated to int before multiplying:
                    // previous Y 120 and iconSize 30.7 give 120 + 90 = 210.
                    lineLVIDdMidStart.X = plusIconsLVIDd[0].GetX();
                    lineLVIDdMidStart.Y = plusIconsLVIDd[balID - 1].GetY() + (int)plusIconsLVIDd[0].GetWidthOfBall() * 3;

                    plusIconsLVIDd.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineLVIDdMidStart,
                        3));

                    // Invoke throws NullReferenceException when no handler is subscribed.
                    eventMVentricleMeasureViewMessageCallbackHandler
                        .Invoke(Resources.ventricle_ivsd_msg);

                    break;
                case 2:
                    balID = 2;
                    lineID = 1;

                    lineLVIDdMidEnd.X = plusIconsLVIDd[0].GetX();
                    lineLVIDdMidEnd.Y = plusIconsLVIDd[balID - 1].GetY() + (int)plusIconsLVIDd[0].GetWidthOfBall() * 3;

                    plusIconsLVIDd.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineLVIDdMidEnd,
                        3));


                    eventMVentricleMeasureViewMessageCallbackHandler
                        .Invoke(Resources.ventricle_lvidd_msg);
                    break;
                case 3:
                    balID = 3;
                    lineID = 1;

                    lineLVIDdEnd.X = plusIconsLVIDd[0].GetX();
                    lineLVIDdEnd.Y = plusIconsLVIDd[balID - 1].GetY() + (int)plusIconsLVIDd[0].GetWidthOfBall() * 3;

                    plusIconsLVIDd.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineLVIDdEnd, 3));

                    eventMVentricleMeasureViewMessageCallbackHandler
                        .Invoke(Resources.ventricle_lvpwd_msg);

                    break;
                case 4:
                    // balID 0 makes the first systolic marker active and freely movable. The maxID
                    // of 3 or 1 feeds the static id counter of PlusIcons.
                    balID = 0;
                    lineID = 2;
                    Create_enterBitmap("Ultrasound.Resources.icon_enter_yellow.png");

                    if (displayFullBalls)
                    {
                        plusIconsLVIDs.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", lineLVIDsStart,
                            3));
                    }
                    else
                    {
                        plusIconsLVIDs.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png",
                            lineLVIDsMidStart, 1));
                    }


                    break;
                case 5:
                    balID = 1;
                    lineID = 2;

                    if (displayFullBalls)
                    {
                        // Full mode: the second systolic marker marks the top of the cavity.
                        lineLVIDsMidStart.X = plusIconsLVIDs[0].GetX();
                        lineLVIDsMidStart.Y = plusIconsLVIDs[balID - 1].GetY() +
                                              (int)plusIconsLVIDs[0].GetWidthOfBall() * 3;

                        plusIconsLVIDs.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png",
                            lineLVIDsMidStart, 3));

                        eventMVentricleMeasureViewMessageCallbackHandler
                            .Invoke(Resources.ventricle_ivss_msg);
                    }
                    else
                    {
                        // Two-marker mode: the second marker is the bottom of the cavity, so it
                        // goes into lineLVIDsMidEnd rather than MidStart.
                        lineLVIDsMidEnd.X = plusIconsLVIDs[0].GetX();
                        lineLVIDsMidEnd.Y = plusIconsLVIDs[balID - 1].GetY() +
                                            (int)plusIconsLVIDs[0].GetWidthOfBall() * 3;

                        plusIconsLVIDs.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png",
                            lineLVIDsMidEnd, 1));

                        eventMVentricleMeasureViewMessageCallbackHandler
                            .Invoke(Resources.ventricle_lvids_msg);
                    }


                    break;
                case 6:
                    if (displayFullBalls)
                    {
                        balID = 2;
                        lineID = 2;

                        lineLVIDsMidEnd.X = plusIconsLVIDs[0].GetX();
                        lineLVIDsMidEnd.Y = plusIconsLVIDs[balID - 1].GetY() +
                                            (int)plusIconsLVIDs[0].GetWidthOfBall() * 3;

                        plusIconsLVIDs.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png",
                            lineLVIDsMidEnd, 3));

                        eventMVentricleMeasureViewMessageCallbackHandler
                            .Invoke(Resources.ventricle_lvids_msg);
                    }
                    else
                    {
                        // Finish: balID -1 hides the button and blocks drags, and lineID 0 turns
                        // off the marker hit test.
                        balID = -1;
                        lineID = 0;
                        eventMVentricleMeasureViewMessageCallbackHandler
                            .Invoke(Resources.ventricle_measure_fin);
                    }


                    break;
                case 7:
                    if (displayFullBalls)
                    {
                        // Full mode: the fourth systolic marker closes the posterior wall segment.
                        balID = 3;
                        lineID = 2;

                        lineLVIDsEnd.X = plusIconsLVIDs[0].GetX();
                        lineLVIDsEnd.Y = plusIconsLVIDs[balID - 1].GetY() + (int)plusIconsLVIDs[0].GetWidthOfBall() * 3;

                        plusIconsLVIDs.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_yellow.png", lineLVIDsEnd,
                            3));

                        eventMVentricleMeasureViewMessageCallbackHandler
                            .Invoke(Resources.ventricle_lvpws_msg);
                    }

                    break;
                case 8:
                    if (displayFullBalls)
                    {
                        // Full-mode finish, with the same effect as the two-marker finish at step
                        // 6.
                        balID = -1;
                        lineID = 0;
                        eventMVentricleMeasureViewMessageCallbackHandler
                            .Invoke(Resources.ventricle_measure_fin);
                    }

                    break;
            }
        }

        /// <summary>
        /// A 1x1 bitmap supplies a Graphics for measuring text outside a paint event.
        /// </summary>
        private SizeF MeasureTextSize(string text, Font font)
        {
            using (var g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                return g.MeasureString(text, font);
            }
        }


        public void initMVentricleDataCallback(MVentricleCallback mVentricleCallback)
        {
            this.mVentricleCallback = mVentricleCallback;
        }

        /// <summary>
        /// Fills the boundary points from the markers placed so far, converts the Y gaps to mm,
        /// derives volumes and ratios, and raises the change event.
        /// </summary>
        private void calAndCallback(double cmPerPx)
        {
            // Points not yet backed by a marker collapse onto the last placed one, so their
            // segments measure zero. Example: diastolic markers at Y 120 and 150 give IVSd from 30
            // px, and LVIDd and LVPWd of 0.
            if (plusIconsLVIDd.Count == 1)
            {
                lineLVIDdStart.X = plusIconsLVIDd[0].GetX();
                lineLVIDdStart.Y = plusIconsLVIDd[0].GetY();

                lineLVIDdEnd.X = lineLVIDdMidEnd.X = lineLVIDdMidStart.X = lineLVIDdStart.X;
                lineLVIDdEnd.Y = lineLVIDdMidEnd.Y = lineLVIDdMidStart.Y = lineLVIDdStart.Y;
            }
            else if (plusIconsLVIDd.Count == 2)
            {
                lineLVIDdMidStart.X = plusIconsLVIDd[1].GetX();
                lineLVIDdMidStart.Y = plusIconsLVIDd[1].GetY();

                lineLVIDdEnd.X = lineLVIDdMidEnd.X = lineLVIDdMidStart.X;
                lineLVIDdEnd.Y = lineLVIDdMidEnd.Y = lineLVIDdMidStart.Y;
            }
            else if (plusIconsLVIDd.Count == 3)
            {
                lineLVIDdMidEnd.X = plusIconsLVIDd[2].GetX();
                lineLVIDdMidEnd.Y = plusIconsLVIDd[2].GetY();

                lineLVIDdEnd.X = lineLVIDdMidEnd.X;
                lineLVIDdEnd.Y = lineLVIDdMidEnd.Y;
            }
            else if (plusIconsLVIDd.Count == 4)
            {
                lineLVIDdEnd.X = plusIconsLVIDd[3].GetX();
                lineLVIDdEnd.Y = plusIconsLVIDd[3].GetY();
            }

            // Full mode uses the same four-way mapping; with no markers yet, all points collapse
            // onto the lineLVIDsStart that StartMeasure seeded.
            if (displayFullBalls)
            {
                // Systole ballle
                if (plusIconsLVIDs.Count == 0)
                {
                    lineLVIDsEnd.X = lineLVIDsMidEnd.X = lineLVIDsMidStart.X = lineLVIDsStart.X;
                    lineLVIDsEnd.Y = lineLVIDsMidEnd.Y = lineLVIDsMidStart.Y = lineLVIDsStart.Y;
                }
                else if (plusIconsLVIDs.Count == 1)
                {
                    lineLVIDsStart.X = plusIconsLVIDs[0].GetX();
                    lineLVIDsStart.Y = plusIconsLVIDs[0].GetY();

                    lineLVIDsEnd.X = lineLVIDsMidEnd.X = lineLVIDsMidStart.X = lineLVIDsStart.X;
                    lineLVIDsEnd.Y = lineLVIDsMidEnd.Y = lineLVIDsMidStart.Y = lineLVIDsStart.Y;
                }
                else if (plusIconsLVIDs.Count == 2)
                {
                    lineLVIDsMidStart.X = plusIconsLVIDs[1].GetX();
                    lineLVIDsMidStart.Y = plusIconsLVIDs[1].GetY();

                    lineLVIDsEnd.X = lineLVIDsMidEnd.X = lineLVIDsMidStart.X;
                    lineLVIDsEnd.Y = lineLVIDsMidEnd.Y = lineLVIDsMidStart.Y;
                }
                else if (plusIconsLVIDs.Count == 3)
                {
                    lineLVIDsMidEnd.X = plusIconsLVIDs[2].GetX();
                    lineLVIDsMidEnd.Y = plusIconsLVIDs[2].GetY();

                    lineLVIDsEnd.X = lineLVIDsMidEnd.X;
                    lineLVIDsEnd.Y = lineLVIDsMidEnd.Y;
                }
                else if (plusIconsLVIDs.Count == 4)
                {
                    lineLVIDsEnd.X = plusIconsLVIDs[3].GetX();
                    lineLVIDsEnd.Y = plusIconsLVIDs[3].GetY();
                }
            }
            else
                // Systole ballle
                if (plusIconsLVIDs.Count == 0)
                {
                    // Two-marker mode: only MidStart and MidEnd follow markers. With none placed,
                    // both sit at the point StartMeasure seeded.
                    lineLVIDsMidEnd.X = lineLVIDsMidStart.X;
                    lineLVIDsMidEnd.Y = lineLVIDsMidStart.Y;
                }
                else if (plusIconsLVIDs.Count == 1)
                {
                    lineLVIDsMidStart.X = plusIconsLVIDs[0].GetX();
                    lineLVIDsMidStart.Y = plusIconsLVIDs[0].GetY();

                    lineLVIDsMidEnd.X = lineLVIDsMidStart.X;
                    lineLVIDsMidEnd.Y = lineLVIDsMidStart.Y;
                }
                else if (plusIconsLVIDs.Count == 2)
                {
                    lineLVIDsMidEnd.X = plusIconsLVIDs[1].GetX();
                    lineLVIDsMidEnd.Y = plusIconsLVIDs[1].GetY();
                }

            // Each length is the downward Y distance between consecutive boundary points.
            entity.IVSdLengthMM = calStrokeHeightLength(lineLVIDdMidStart.Y - lineLVIDdStart.Y, cmPerPx);
            entity.LVIDdLengthMM = calStrokeHeightLength(lineLVIDdMidEnd.Y - lineLVIDdMidStart.Y, cmPerPx);
            entity.LVPWdLengthMM = calStrokeHeightLength(lineLVIDdEnd.Y - lineLVIDdMidEnd.Y, cmPerPx);
            entity.IVSsLengthMM = calStrokeHeightLength(lineLVIDsMidStart.Y - lineLVIDsStart.Y, cmPerPx);
            entity.LVIDsLengthMM = calStrokeHeightLength(lineLVIDsMidEnd.Y - lineLVIDsMidStart.Y, cmPerPx);
            entity.LVPWsLengthMM = calStrokeHeightLength(lineLVIDsEnd.Y - lineLVIDsMidEnd.Y, cmPerPx);

            // Teichholz volume V = 7·D³ / (2.4 + D), with D in cm. LVIDd 50 mm gives D 5 and 7·125
            // / 7.4 ≈ 118.2; LVIDs 30 mm gives 35.0.
            entity.EDV = (float)(7 * (Math.Pow(entity.LVIDdLengthMM / 10, 3)) / (2.4 + (entity.LVIDdLengthMM / 10)));
            entity.ESV = (float)(7 * (Math.Pow(entity.LVIDsLengthMM / 10, 3)) / (2.4 + (entity.LVIDsLengthMM / 10)));

            // Divides by a body surface area in Mosteller form, sqrt(weight × height / 3600): 70
            // and 170 give ≈ 1.818, so EDV 118.2 indexes to about 65.0. Weight or height 0, their
            // default before setInputValue, makes the index infinite.
            entity.EDVIndex = (float)(entity.EDV / Math.Sqrt((entity.weight * entity.height / 3600)));
            entity.ESVIndex = (float)(entity.ESV / Math.Sqrt((entity.weight * entity.height / 3600)));

            // Continuing the example: SV 83.2, EF 83.2 / 118.2 × 100 ≈ 70.4, FS (5 − 3) / 5 × 100
            // = 40, and CO at HR 70 is 83.2 × 70 / 1000 ≈ 5.83. An LVIDd of 0 makes EF and FS NaN
            // or infinite.
            entity.SV = entity.EDV - entity.ESV;
            entity.CO = (entity.SV * entity.HR) / 1000;
            entity.EF = (entity.SV / entity.EDV) * 100;
            entity.FS = ((entity.LVIDdLengthMM / 10) - (entity.LVIDsLengthMM / 10)) / (entity.LVIDdLengthMM / 10) * 100;


            // Raised on every paint; throws NullReferenceException when nothing is subscribed.
            eventMVentricleMeasureViewChangeCallbackHandler.Invoke(entity);
        }

        /// <summary>
        /// Walks the public instance fields of Entity by reflection and writes each as "name:
        /// value" to the console, so new fields are included without changes here.
        /// </summary>
        public static void PrintEntityValues(Entity entity)
        {
            var type = entity.GetType();
            var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
            foreach (var field in fields)
            {
                var value = field.GetValue(entity);
                Console.WriteLine($"{field.Name}: {value}");
            }
        }

        /// <summary>
        /// Rescales canvas pixels to a 512-pixel height before applying cmPerPx, then converts cm
        /// to mm. Example: 100 px on a 1024 px canvas with cmPerPx 0.02 gives 100 × 0.5 × 0.02 = 1
        /// cm = 10 mm.
        /// </summary>
        private double calStrokeHeightLength(float lengthPx, double cmPerPx)
        {
            var retV = (lengthPx) * (512 / (double)canvasHeight) * cmPerPx;
            var mmV = retV * 10;
            return mmV;
        }

        /// <summary>
        /// The inputs take effect at the next calAndCallback, which runs on the next paint.
        /// </summary>
        public void setInputValue(float height, float weight, float HR)
        {
            entity.height = height;
            entity.weight = weight;
            entity.HR = HR;
        }

        /// <summary>
        /// Scales by DPI / 96 and rounds to nearest: 15 dip at 120 DPI gives 18.75 + 0.5 = 19.25,
        /// truncated to 19.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            var scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// 96 DPI maps to density 1.0 and 144 DPI to 1.5.
        /// </summary>
        private float GetScreenDensity()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero)) // IntPtr.Zero는 현재 화면의 핸들을 나타냅니다.
            {
                return graphics.DpiX / 96; // DPI를 화면 밀도로 변환
            }
        }

        private float getTextWidth(string textStr, Font font)
        {
            using (var graphics = Graphics.FromImage(new Bitmap(1, 1))) // 임시 Bitmap을 사용하여 Graphics 객체 얻기
            {
                var textSize = graphics.MeasureString(textStr, font);
                return textSize.Width; // 텍스트의 너비 반환
            }
        }

        private float getTextHeight(string textStr, Font font)
        {
            using (var graphics = Graphics.FromImage(new Bitmap(1, 1))) // 임시 Bitmap을 사용하여 Graphics 객체 얻기
            {
                var textSize = graphics.MeasureString(textStr, font);
                return textSize.Height; // 텍스트의 높이 반환
            }
        }

        /// <summary>
        /// Extra hit margin in pixels, added on the left of tags and of the enter button.
        /// </summary>
        private int spaceWidth = 20;

        /// <summary>
        /// Accepts x from spaceWidth left of leftX up to leftX + textWidth, and y within a full
        /// textHeight above or below centerY, a band twice the text height.
        /// </summary>
        private bool isInsideTheTag(int touchX, int touchY, float leftX, float centerY, float textWidth,
            float textHeight)
        {
            var retV = false;
            if (touchX > leftX - spaceWidth
                && touchX < (leftX + textWidth)
                && touchY < (centerY + textHeight)
                && touchY > (centerY - textHeight))
                retV = true;

            return retV;
        }

        /// <summary>
        /// A marker: a bitmap, an id and its own copy of a position. Its layout size comes from the
        /// outer static iconSize, not from the bitmap.
        /// </summary>
        private class PlusIcons
        {
            public Bitmap bitmap;
            public int id;
            private int LINE_POINT_MAX_COUNT = 3;
            public Point point;
            /// <summary>
            /// Static, so ids run on across both columns and all instances. The constructor wraps
            /// to 0 once count exceeds maxID, so with maxID 3 ids go 0,1,2,3,0 and with maxID 1
            /// they go 0,1,0.
            /// </summary>
            public static int count;

            public PlusIcons(string resourceName, Point point, int maxID)
            {
                LINE_POINT_MAX_COUNT = maxID;
                if (count > LINE_POINT_MAX_COUNT) count = 0;
                id = count++;

                var SIZE_DOWN_PERCENTAGE = 2;
                var assembly = Assembly.GetExecutingAssembly();
                using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
                }

                this.point = point;

                // At this point the stored copy and the argument hold the same coordinates.
                Console.WriteLine("PlusIcons this.point x" + this.point.X + ",this.point y" + this.point.Y);
                Console.WriteLine("PlusIcons point x" + point.X + ",point y" + point.Y);
            }

            /// <summary>
            /// Returns the shared iconSize, so every marker reports the same width and hit radius
            /// whatever its bitmap.
            /// </summary>
            public float GetWidthOfBall()
            {
                return iconSize;
            }

            /// <summary>
            /// Unlike the width, this is the bitmap's own pixel height.
            /// </summary>
            public int GetHeightOfBall()
            {
                return bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            public void SetBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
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

            public int GetID()
            {
                return id;
            }
        }

        /// <summary>
        /// Same holder as PlusIcons without an id; its width comes from its own bitmap.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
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

            public void SetDeleteBitmap(string resourceName)
            {
                var assembly = Assembly.GetExecutingAssembly();
                using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(resourceStream);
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

        /// <summary>
        /// Plain field bag. Lengths in mm are doubles and most derived values are floats; weight,
        /// height and HR come from setInputValue and stay 0 until it is called.
        /// </summary>
        public class Entity
        {
            public double LVIDdLengthMM;
            public double LVIDsLengthMM;
            public double LVPWdLengthMM;
            public double IVSdLengthMM;
            public double LVPWsLengthMM;
            public double IVSsLengthMM;
            public float HR;
            public float EDV;
            public float ESV;
            public float EDVIndex;
            public float ESVIndex;
            public float SV;
            public float CO;
            public float EF;
            public float SI; // 미사용
            public float CI; // 미사용
            public double FS;
            public float MVCF; // 미사용

            public float weight;
            public float height;

            public Entity()
            {
            }
        }

        private Bitmap enterBitmap;
        private float enterBitmapTop;
        private float enterBitmapLeft;

        /// <summary>
        /// Loads the button image from the embedded resources and keeps a copy at one eighth size
        /// in each dimension (integer division, so 400×320 becomes 50×40). A missing resource
        /// throws FileNotFoundException. OnDraw stretches the image to the button box in any case.
        /// </summary>
        private void Create_enterBitmap(string resourceName)
        {
            var SIZE_DOWN_PERCENTAGE = 8;
            var assembly = Assembly.GetExecutingAssembly();
            using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
            {
                if (resourceStream == null)
                    throw new FileNotFoundException("Resource not found: " + resourceName);

                enterBitmap = new Bitmap(resourceStream);
            }

            var smallerWidth = enterBitmap.Width / SIZE_DOWN_PERCENTAGE;
            var smallerHeight = enterBitmap.Height / SIZE_DOWN_PERCENTAGE;

            enterBitmap = new Bitmap(enterBitmap, smallerWidth, smallerHeight);
        }

        /// <summary>
        /// x must lie between leftX − spaceWidth and leftX + btnWidth, and y within btnHeight of
        /// centerY. Example: left 416, centre 100, width 127, height 97 accept x in (396, 543) and
        /// y in (3, 197).
        /// </summary>
        private bool isInsideTheButton(int touchX, int touchY, float leftX, float centerY, float btnWidth, float btnHeight)
        {
            var retV = false;

            if (touchX > leftX - spaceWidth
                && touchX < leftX + btnWidth
                && touchY < centerY + btnHeight
                && touchY > centerY - btnHeight)
                retV = true;

            return retV;
        }

        /// <summary>
        /// Callback pair with the same shapes as the two events, stored through
        /// initMVentricleDataCallback.
        /// </summary>
        public interface MVentricleCallback
        {
            void MVentricleChange(Entity data);

            void MVentricleMessage(string msg);
        }

        private enum TouchMode
        {
            NONE = 0,
            MOVE = 1,
            DRAG = 2
        }

        /// <summary>
        /// Set this before StartMeasure and before step 4 of enterToNext, since both branch on it;
        /// calAndCallback also reads it on every draw.
        /// </summary>
        public void setDisplayFullBalls(bool displayFullBalls)
        {
            this.displayFullBalls = displayFullBalls;
        }
    }
}
