/*
 * Keeps an ultrasound overlay in image pixel coordinates: a single scanline in M mode, or a
 * sample-volume gate with a slanted angle mark in PW mode. It handles a flat (linear) geometry
 * where r is zero and a fan (convex) geometry measured as radius and angle around convexOrigin.
 * SetParams supplies the fan geometry, and Start places the line or gate from values LibManager
 * already holds. The chain UpdateGateRatio, CalcPWmodeBeginEnd, UpdateAngleLine then derives every
 * dependent point from pointMiddle, pointTop and pointBottom. OnTouchEvent moves the middle point
 * on press and drag and writes scanline, depth and element values back to LibManager on release,
 * while OnDraw maps the stored points to screen space. All methods share the point fields and the
 * cached lineTheta, sinTheta and cosTheta, so theta must be updated before any point is placed
 * along the ray.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static System.Math;
using Ultrasound.Utils;
using Listener = Ultrasound.Listener;
using Ultrasound.Constant;
using Ultrasound;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Holds no control of its own: the caller passes the paint event, the pointer event and the
    /// view-matrix value array into OnDraw and OnTouchEvent on every call.
    /// </summary>
    public class UsLineView
    {
        // ------------------ Position ------------------ //
        // R-Theta
        private PointF convexOrigin;  // virtual circle center

        /// <summary>
        /// One pen is shared by every draw call, and OnDraw sets its width before each group of
        /// lines, so a width change never carries from one mode into the next.
        /// </summary>
        private Pen paint;
        private int canvasWidth;
        private int canvasHeight;
        /// <summary>
        /// Probe radius in pixels from SetParams. Zero selects the linear branches everywhere; any
        /// other value selects the convex branches and also becomes minR.
        /// </summary>
        private float r;
        /// <summary>
        /// Largest allowed absolute ray angle, compared directly with Atan results, so it is in
        /// radians. Scanline fractions 0..1 map linearly onto -maxTheta..+maxTheta.
        /// </summary>
        private float maxTheta;

        /// <summary>
        /// Ends of the scanline. In linear geometry their Y is 0 and the image height; in convex
        /// geometry they lie on the current ray at radius minR and maxR.
        /// </summary>
        private PointF pointTop;
        private PointF pointBottom;
        /// <summary>
        /// The handle the pointer moves. In M mode it is only a point on the line; in PW mode it is
        /// the centre of the gate.
        /// </summary>
        private PointF pointMiddle;
        /// <summary>
        /// Gate ends on the line, half a gate length before and after pointMiddle; OnDraw leaves
        /// the line blank between them.
        /// </summary>
        private PointF pointMiddleBegin;
        /// <summary>
        /// The Left/Right points are the ends of the short cross ticks drawn through
        /// pointMiddleBegin and pointMiddleEnd.
        /// </summary>
        private PointF pointMiddleBeginLeft;
        private PointF pointMiddleBeginRight;
        private PointF pointMiddleEnd;
        private PointF pointMiddleEndLeft;
        private PointF pointMiddleEndRight;
        //Angle corrector
        private PointF pointGateAngleCenter;
        /// <summary>
        /// Ends of the angle-correction mark, a line of 80 image pixels centred on the gate.
        /// </summary>
        private PointF pointGateAngleL;
        private PointF pointGateAngleR;

        // PW-sample volume
        private PointF pointArea;
        private PointF pointAreaTop;
        private PointF pointAreaBottom;

        private PointF focusStartMovingPoint;

        /// <summary>
        /// Gate length as a fraction of the image height (linear) or of imgR (convex). The initial
        /// 0.05 is replaced on every UpdateGateRatio call.
        /// </summary>
        private float gateRatio = 0.05f ;
        /// <summary>
        /// It also sets the tick length: a fraction of the image width in linear geometry and of
        /// middleR in convex geometry.
        /// </summary>
        private float dashRatio = 0.05f;  // Position of boundary line at middle start/end point
        
        private float lineTheta;     // theta of scanline controlled by mouse-event process
        private float firstLineTheta;      // in case of jumping scanline after adding angle correction
        /// <summary>
        /// Points on a ray are built as origin + R * (sin, cos * UDSign), so these two must match
        /// lineTheta before any such point is computed.
        /// </summary>
        private float sinTheta;
        private float cosTheta;      // cache

        private float middleR;       // scanline and gate's R from convexOrigin to middle point
        private float firstMiddleR;  // in case of jumping scanline after adding angle correction
        /// <summary>
        /// minR is the probe face (equal to r) and maxR is the distance from the origin to the far
        /// image edge. For example, origin Y 40, image height 600 and r 80 give maxR 560 and imgR
        /// 480.
        /// </summary>
        private float minR;
        private float maxR;
        private float imgR;

        // The Boundary of color ROI
        float roiMinX;
        float roiMaxX;
        float roiMinY;
        float roiMaxY;

        public Listener.EnumMode mode;
        /// <summary>
        /// Middle point remembered from the last drag. A non-zero X makes UpdateGateRatio reuse it
        /// instead of rebuilding the middle from library fractions.
        /// </summary>
        float firstMiddleX;
        float firstMiddleY;
        bool flowMode = false;

        // ------------------ Other ------------------ //
        private int UDSign = 1;   // up down sign
        private float diameter;  //according to first point after added ,zoom with mouse's wheel
        private float minD;
        private float maxD;
        /// <summary>
        /// In PW mode the gate middle is placed this many pixels left of and above the pointer.
        /// Init sets both offsets from 17 dip.
        /// </summary>
        private int mOffsetY = 0;
        private int mOffsetX = 0;

        /// <summary>
        /// When true, the fan opens upward from the origin: UDSign becomes -1 and maxR becomes the
        /// origin's Y, so the fan reaches row 0.
        /// </summary>
        bool mirrorUpDownOn = false;

        /// <summary>
        /// Float wrappers around System.Math, which works in double; all angles are radians.
        /// </summary>
        private static float SinF(float a)
        {
            return (float)Sin(a);
        }
        private static float CosF(float a)
        {
            return (float)Cos(a);
        }
        private static float AtanF(float a)
        {
            return (float)Atan(a);
        }

        /// <summary>
        /// Sets no state. SetParams must run before Start, because Start reads r, convexOrigin and
        /// maxTheta; Init must run before OnDraw, because the pen is only created there.
        /// </summary>
        public UsLineView() { }  // C# No init problem
        /// <summary>
        /// static function (can be used outside the class)
        /// (x, y) -> (x2, y2)
        /// find the distance between these two points.
        /// </summary>
        private static float CalDist(float x, float y, float x2, float y2)
        {
            /* this is Euclidean distance, not real distance, x, y and x2, y2 are coordinate */
            return (float)(Math.Sqrt(((x2 - x) * (x2 - x) + (y2 - y) * (y2 - y))));
        }

        // function is called in simulation process
        public void Init()
        {
            // The pen is created only here, so OnDraw before Init would dereference a null pen.
            paint = new Pen(Color.Green, 5);
            paint.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            // PointF is a struct, so these assignments simply reset every point to (0, 0).
            pointTop = new PointF();
            pointBottom = new PointF();
            pointMiddle = new PointF();
            pointMiddleBegin = new PointF();
            pointMiddleBeginLeft = new PointF();
            pointMiddleBeginRight = new PointF();
            pointMiddleEnd = new PointF();
            pointMiddleEndLeft = new PointF();
            pointMiddleEndRight = new PointF();
            pointGateAngleCenter = new PointF();
            pointGateAngleL = new PointF();
            pointGateAngleR = new PointF();
            pointArea = new PointF();
            pointAreaTop = new PointF();
            pointAreaBottom = new PointF();

            // Converts 17 dip to pixels for the current DPI, for example 26 px at 144 dpi and 17
            // px at 96 dpi.
            mOffsetX = DipToPx(17);
            mOffsetY = DipToPx(17);
        }

        /// <summary>
        /// Places the line or gate for a new mode, reading the current scanline and depth from
        /// LibManager. It recomputes the convex radii with the new mirror flag, so values left by
        /// an earlier SetParams are overwritten here.
        /// </summary>
        public void Start(int canvasWidth, int canvasHeight, Listener.EnumMode mode, bool mirrorUpDownOn)
        {

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            this.mode = mode;
            this.mirrorUpDownOn = mirrorUpDownOn;

            // Only the Y of the ends is fixed here; their X comes later from the M-mode code or
            // from UpdateGateRatio.
            if (r == 0) /* linear probe */
            {
                /*
                     top --------- middle -------- bottom
                        ____________________________
                       |                           |
                       |                           |
                       |___________________________|
                */
                /* Y --------------------- image height */
                pointTop.Y = 0;
                /* Y */
                pointBottom.Y = (float)LibManager.libGetImageHeightPx();
            }
            else /* convex probe */
            {
                // The ray starts straight along the vertical through the origin, before the
                // mode-specific code turns it.
                minR = r;
                pointTop.X = convexOrigin.X;
                pointBottom.X = convexOrigin.X;

                if (mirrorUpDownOn) // y < originY
                {
                    UDSign = -1;
                    // Mirrored: the fan grows toward smaller Y, so the longest ray ends at image
                    // row 0, a distance equal to the origin's Y.
                    maxR = convexOrigin.Y;

                    // line, move with the convex origin
                    lineTheta = 0;  // scanline and gate's theta, default at the beginning
                    pointTop.Y = convexOrigin.Y - minR;
                    pointBottom.Y = convexOrigin.Y - maxR;

                    // Radial span of the image, used by CalcPWmodeBeginEnd to size the convex
                    // gate.
                    imgR = maxR - minR;

                    // M mode, change firstMiddle cord.
                    if (mode == Listener.EnumMode.MODE_M)
                    {
                        // The M-mode middle starts at mid-depth on the vertical ray.
                        firstMiddleX = convexOrigin.X ;
                        firstMiddleY = convexOrigin.Y - (minR + maxR) / 2;
                    }

                    // A point straight above the origin gives theta 0 in CalcTheta, and CalcR
                    // gives middleR = (minR + maxR) / 2.
                    CalcTheta(convexOrigin.X, convexOrigin.Y - (minR + maxR) / 2);
                    CalcR(convexOrigin.X, convexOrigin.Y - (minR + maxR) / 2);
                }
                else  // normal mode, y > originY
                {
                    UDSign = 1;
                    // Example: origin Y 40, image height 600 and r 80 give maxR 560, top Y 120 and
                    // bottom Y 600.
                    maxR = LibManager.libGetImageHeightPx() - convexOrigin.Y;

                    // line, move with the convex origin
                    lineTheta = 0;  // scanline and gate's theta, default at the beginning
                    pointTop.Y = convexOrigin.Y + minR;
                    pointBottom.Y = convexOrigin.Y + maxR;

                    imgR = maxR - minR;

                    // M mode, change firstMiddle cord.
                    if (mode == Listener.EnumMode.MODE_M)
                    {
                        firstMiddleX = convexOrigin.X;// default at the beginning
                        firstMiddleY = convexOrigin.Y + (minR + maxR) / 2; // Depth = (minR + maxR) / 2

                    }
                    // Seeds lineTheta to 0 and middleR to the mid-depth radius; for origin Y 40
                    // and radii 80..560 this is 320.
                    CalcTheta(convexOrigin.X, convexOrigin.Y + (minR + maxR) / 2);
                    CalcR(convexOrigin.X, convexOrigin.Y + (minR + maxR) / 2);
                }
            }

            /* center line === (mMiddleX, mMiddleY) */
            UpdateGateRatio();

            /* mGateAngeLine */
            UpdateAngleLine();
            
           
            if (r == 0) /* linear probe */
            {
                if (mode == Listener.EnumMode.MODE_M)
                {
                    // The value read here is divided by libGetElement() - 1 to give a 0..1
                    // fraction, the same scale CalScanlineMmode converts back to an integer. For
                    // example, 63 with 128 elements gives about 0.496.
                    float tmp_libDalvovikGetParam_0_84 = LibManager.libDalvovikGetParam(0, 84);
                    float scanlineMmode = tmp_libDalvovikGetParam_0_84 / (LibManager.libGetElement() - 1);

                    // When mirrored, the fraction is measured from the right edge, so 0.25 puts
                    // the line at 75% of the width.
                    if (!LibManager.GetMirrorBmode2())
                    {
                        /* X --------------------- image width px --------------------- */
                        pointTop.X = pointBottom.X = pointMiddle.X = LibManager.GetImageWidthPx() * scanlineMmode;
                    }
                    else
                    {
                        /* X --------------------- image width px --------------------- */
                        pointTop.X = pointBottom.X = pointMiddle.X = LibManager.GetImageWidthPx() * (1 - scanlineMmode);
                    }

                }
                else if (mode == Listener.EnumMode.MODE_PW)
                {
                    /* pwOriginDepthMM / drawingHeightMM / distance from middle to view edge / cos(angle) */
                    LibManager.libSetDepthPWmode((pointMiddle.Y - pointTop.Y) / LibManager.libGetImageHeightPx() / (float)Math.Cos(LibManager.libDalvovikGetParam(2, 16) / 180 * Math.PI));
                    
                    /* linear probe, from left or right */
                    if (!LibManager.libGetMirrorBmode2())
                    {
                        /*
                              |
                            __Middle__
                                |
                        */
                        LibManager.libSetScanLinePWmode(pointTop.X / LibManager.libGetImageWidthPx());
                    }
                    else
                    {
                        // Mirrored: the fraction is taken from the right edge, so x = 100 on a 400
                        // px image is sent as 0.75.
                        LibManager.libSetScanLinePWmode(1 - pointTop.X / LibManager.libGetImageWidthPx());
                    }
                    // Recomputes the gate ends after the new values are sent. pointArea copies the
                    // middle.
                    CalcPWmodeBeginEnd();
                    pointArea.X = pointMiddle.X;
                    pointArea.Y = pointMiddle.Y;
                }
            }
            else
            {
                // Writes the radius to the console each time a convex Start runs.
                System.Console.WriteLine("r: " + r.ToString());

                /* convex probe */
                if (mode == Listener.EnumMode.MODE_M)
                {
                    // Example: fraction 0 gives -maxTheta, 0.5 gives 0 and 1 gives +maxTheta.
                    // Mirroring negates the result.
                    float tmp_libDalvovikGetParam_0_84 = LibManager.libDalvovikGetParam(0, 84);
                    float scanlineMmode = tmp_libDalvovikGetParam_0_84 / (LibManager.libGetElement() - 1);

                    if (!LibManager.GetMirrorBmode2())
                    {
                        lineTheta = maxTheta * (2 * scanlineMmode - 1);
                    }
                    else
                    {
                        lineTheta = -maxTheta * (2 * scanlineMmode - 1);
                    }

                    sinTheta = SinF(lineTheta);
                    cosTheta = CosF(lineTheta);

                    // The line ends sit on the new ray at the probe face and at the far edge.
                    pointTop.X = convexOrigin.X + minR * sinTheta;
                    pointTop.Y = convexOrigin.Y + minR * cosTheta * UDSign;
                    pointBottom.X = convexOrigin.X + maxR * sinTheta;
                    pointBottom.Y = convexOrigin.Y + maxR * cosTheta * UDSign;
                    // This local shadows the field middleR, so the field keeps its earlier value
                    // and only firstMiddleX/Y take the mid-depth point.
                    float middleR = (minR + maxR) / 2;
                    firstMiddleX = convexOrigin.X + middleR * sinTheta;
                    firstMiddleY = convexOrigin.Y + middleR * cosTheta * UDSign;
                }
                else if (mode == Listener.EnumMode.MODE_PW)
                {
                    // Uses the lineTheta and middleR that UpdateGateRatio set earlier in this
                    // call.
                    pointMiddle.X = convexOrigin.X + middleR * sinTheta;
                    pointMiddle.Y = convexOrigin.Y + middleR * cosTheta * UDSign;
                    // Recomputing the distance from the point gives back the same middleR, up to
                    // float rounding.
                    CalcR(pointMiddle.X, pointMiddle.Y);

                    if (!LibManager.libGetMirrorBmode2())
                    {
                        // Inverse of the theta mapping: lineTheta = maxTheta / 2 sends 0.75, and
                        // the mirrored branch sends 0.25.
                        LibManager.libSetScanLinePWmode((lineTheta / maxTheta + 1) / 2);
                    }
                    else if (LibManager.libGetMirrorBmode2())
                    {
                        LibManager.libSetScanLinePWmode((-lineTheta / maxTheta + 1) / 2);
                    }
                    // Depth fraction along the ray. For example, radii 80..560 with middleR 320
                    // give 0.5.
                    LibManager.libSetDepthPWmode((middleR - minR) / (maxR - minR));
                    CalcPWmodeBeginEnd();
                    // In convex PW, pointArea is the midpoint of the whole line, not the gate
                    // middle.
                    pointArea.X = (pointTop.X + pointBottom.X) / 2;
                    pointArea.Y = (pointTop.Y + pointBottom.Y) / 2;
                }

            }
        }

        /// <summary>
        /// These setters change one coordinate only; dependent points are not recomputed until
        /// UpdateGateRatio or CalcPWmodeBeginEnd runs.
        /// </summary>
        public void SetPointTopX(float x)
        {
            this.pointTop.X = x;
        }
        public float GetPointTopX()
        {
            return this.pointTop.X;
        }
        public void SetPointBottomX(float x)
        {
            this.pointBottom.X = x;
        }
        public float GetPointBottomX()
        {
            return this.pointBottom.X;
        }
        public void SetPointMiddleX(float x)
        {
            this.pointMiddle.X = x;
        }
        public float GetPointMiddleX()
        {
            return this.pointMiddle.X;
        }

        public void SetPointMiddleBeginX(float x)
        {
            this.pointMiddleBegin.X = x;
        }
        public float GetPointMiddleBeginX()
        {
            return this.pointMiddleBegin.X;
        }

        public void SetPointMiddleEndX(float x)
        {
            this.pointMiddleEnd.X = x;
        }

        public float GetPointMiddleEndX()
        {
            return this.pointMiddleEnd.X;
        }

        public void SetPointMiddleBeginLeftX(float x)
        {
            this.pointMiddleBeginLeft.X = x;
        }
        public float GetPointMiddleBeginLeftX()
        {
            return this.pointMiddleBeginLeft.X;
        }

        public void SetPointMiddleBeginRightX(float x)
        {
            this.pointMiddleBeginRight.X = x;
        }
        public float GetPointMiddleBeginRightX()
        {
            return this.pointMiddleBeginRight.X;
        }

        public void SetPointMiddleEndLeftX(float x)
        {
            this.pointMiddleEndLeft.X = x;
        }
        public float GetPointMiddleEndLeftX()
        {
            return this.pointMiddleEndLeft.X;
        }

        public void SetPointMiddleEndRightX(float x)
        {
            this.pointMiddleEndRight.X = x;
        }
        public float GetPointMiddleEndRightX()
        {
            return this.pointMiddleEndRight.X;
        }

        /// <summary>
        /// A non-zero value here makes the next UpdateGateRatio reuse the stored middle instead of
        /// the library's scanline and depth.
        /// </summary>
        public void SetFirstMiddleX(float firstMiddleX)
        {
            this.firstMiddleX = firstMiddleX;
        }
        public void SetFirstMiddleY(float firstMiddleY)
        {
            this.firstMiddleY = firstMiddleY;
        }
        public void SetFirstLineTheta(float firstLineTheta)
        {
            this.firstLineTheta = firstLineTheta;
        }
        /// <summary>
        /// Used as middleR by the convex UpdateGateRatio path whenever firstMiddleX is non-zero.
        /// </summary>
        public void SetFirstMiddleR(float firstMiddleR)
        {
            this.firstMiddleR = firstMiddleR;
        }
        public void SetROIBoundary(float minX, float maxX, float minY, float maxY)
        {
            roiMinX = minX;
            roiMaxX = maxX;
            roiMinY = minY;
            roiMaxY = maxY;
        }
        /// <summary>
        /// values is indexed with the Matrix constants. Each image point is drawn at x * scaleX +
        /// transX and y * scaleY + transY, so only scale and translation of the view are honoured.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values)
        {
            Graphics canvas = e.Graphics;
            float transX = values[Matrix.MTRANS_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleX = values[Matrix.MSCALE_X];

            float scaleY = values[Matrix.MSCALE_Y];

            // Example: top (100, 50) with scale 2 and translation (10, 20) is drawn at (210, 120).
            float deltaX = pointTop.X * scaleX + transX;
            float deltaY = pointTop.Y * scaleY + transY;
            float delta2X = pointBottom.X * scaleX + transX;
            float delta2Y = pointBottom.Y * scaleY + transY;

            // M mode draws one continuous line from top to bottom.
            if (mode == Listener.EnumMode.MODE_M) // scanline
            {
                paint.Width = 5f;
                canvas.DrawLine(paint, deltaX, deltaY, delta2X, delta2Y);
            }
            else if (mode == Listener.EnumMode.MODE_PW) // gate
            {
                // Every PW point goes through the same image-to-screen mapping as the line ends.
                float midBeginX = pointMiddleBegin.X * scaleX + transX;
                float midBeginY = pointMiddleBegin.Y * scaleY + transY;
                float midEndX = pointMiddleEnd.X * scaleX + transX;
                float midEndY = pointMiddleEnd.Y * scaleY + transY;
                float midBeginLeftX = pointMiddleBeginLeft.X * scaleX + transX;
                float midBeginLeftY = pointMiddleBeginLeft.Y * scaleY + transY;
                float midBeginRightX = pointMiddleBeginRight.X * scaleX + transX;
                float midBeginRightY = pointMiddleBeginRight.Y * scaleY + transY;
                float midEndLeftX = pointMiddleEndLeft.X * scaleX + transX;
                float midEndLeftY = pointMiddleEndLeft.Y * scaleY + transY;
                float midEndRightX = pointMiddleEndRight.X * scaleX + transX;
                float midEndRightY = pointMiddleEndRight.Y * scaleY + transY;
                float angleLX = pointGateAngleL.X * scaleX + transX;
                float angleLY = pointGateAngleL.Y * scaleY + transY;
                float angleRX = pointGateAngleR.X * scaleX + transX;
                float angleRY = pointGateAngleR.Y * scaleY + transY;
                paint.Width = 5f;
                // The two line pieces stop at the gate ends, leaving the sample volume as a gap
                // that the two cross ticks close off.
                canvas.DrawLine(paint, deltaX, deltaY, midBeginX, midBeginY);
                canvas.DrawLine(paint, midEndX, midEndY, delta2X, delta2Y);
                canvas.DrawLine(paint, midBeginLeftX, midBeginLeftY, midBeginRightX, midBeginRightY);
                canvas.DrawLine(paint, midEndLeftX, midEndLeftY, midEndRightX, midEndRightY);

                //Angle corrector
                paint.Width = 2f;
                // The angle mark is drawn last, with a thinner width.
                canvas.DrawLine(paint, angleLX, angleLY, angleRX, angleRY);
            }
            return;
        }

        /// <summary>
        /// Returns true when the event was handled: on every Up, and on Down or Move inside the
        /// allowed region. All other events return false.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            // This static flag is set on every call, including Up and pointer positions outside
            // the allowed region.
            MainActivity2.PW_gate_moving_check = true;

            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            float eventX = e.X;
            float eventY = e.Y;

            switch (motion)
            {
                // On release, the final position is converted to library values. Nothing moves
                // here apart from the recomputed gate ends.
                case AppConstant.MotionEvent.Up:
                    if (r == 0) // linear probe
                    {
                        if (mode == Listener.EnumMode.MODE_M)
                        {
                            // The middle X as a width fraction becomes an element index through
                            // CalScanlineMmode.
                            if (!LibManager.libGetMirrorBmode2())
                            {
                                /* point middle X from left or right */
                                LibManager.libSetScanlineMmode(CalScanlineMmode(pointMiddle.X / LibManager.libGetImageWidthPx()));
                            }
                            else
                            {
                                // Mirrored: the fraction is taken from the right edge before the
                                // conversion.
                                LibManager.libSetScanlineMmode(CalScanlineMmode(1 - pointMiddle.X / LibManager.libGetImageWidthPx()));
                            }
                        }
                        else if (mode == Listener.EnumMode.MODE_PW)
                        {
                            /* linear probe, from left or right */
                            if (!LibManager.libGetMirrorBmode2())
                            {
                                // Sends the horizontal fraction of the top end, the point where
                                // the slanted line meets row 0.
                                LibManager.libSetScanLinePWmode(pointTop.X / LibManager.libGetImageWidthPx());
                            }
                            else
                            {
                                LibManager.libSetScanLinePWmode(1 - pointTop.X / LibManager.libGetImageWidthPx());
                            }

                            // The depth fraction is divided by the cosine of the PW angle, the
                            // inverse of the cosine applied when UpdateGateRatio rebuilds the
                            // middle. For example, middle Y 300 of 600 at 60 degrees sends 1.0.
                            LibManager.libSetDepthPWmode(pointMiddle.Y / LibManager.libGetImageHeightPx() / (float)Math.Cos(LibManager.libDalvovikGetParam(2, 16) / 180 * Math.PI));
                            // Refreshes the gate ends and the angle mark for the final middle.
                            CalcPWmodeBeginEnd();
                        }

                    }
                    else
                    {
                        // Convex M: the ray angle becomes a 0..1 fraction, then an element index.
                        if (mode == Listener.EnumMode.MODE_M)
                        {
                            /* theta */
                            if (!LibManager.libGetMirrorBmode2())
                            {
                                // Example: lineTheta = -maxTheta / 2 gives fraction 0.25, which is
                                // index 31 with 128 elements.
                                LibManager.libSetScanlineMmode(CalScanlineMmode((lineTheta / maxTheta + 1) / 2));
                            }
                            else
                            {
                                LibManager.libSetScanlineMmode(CalScanlineMmode((-lineTheta / maxTheta + 1) / 2));
                            }
                        }
                        else if (mode == Listener.EnumMode.MODE_PW)
                        {
                            // middleR must match the released middle before the depth fraction
                            // below is computed.
                            CalcR(pointMiddle.X, pointMiddle.Y);

                            if (!LibManager.libGetMirrorBmode2())
                            {
                                // Same angle-to-fraction mapping as in Start.
                                LibManager.libSetScanLinePWmode((lineTheta / maxTheta + 1) / 2);
                            }
                            else if (LibManager.libGetMirrorBmode2())
                            {
                                LibManager.libSetScanLinePWmode((-lineTheta / maxTheta + 1) / 2);
                            }
                            // Radial depth as a fraction of minR..maxR.
                            LibManager.libSetDepthPWmode((middleR - minR) / (maxR - minR));
                            CalcPWmodeBeginEnd();
                        }
                    }
                    // Up is always reported as handled, whatever the position.
                    return true;

                // Press and drag share one path: move the middle, then rebuild the line.
                case AppConstant.MotionEvent.Down:
                case AppConstant.MotionEvent.Move:
                    // Inverse of the OnDraw mapping: screen x 300 with translation 100 and scale 2
                    // gives image x 100.
                    float x = (e.X - transX) / scaleX;
                    float y = (e.Y - transY) / scaleY;

                    // In convex geometry a successful check also sets lineTheta, sinTheta and
                    // cosTheta from the pointer.
                    if (IsInside(x, y, values))
                    {
                        if (mode == Listener.EnumMode.MODE_M)
                        {
                            // M mode puts the middle exactly under the pointer.
                            pointMiddle.X = x;
                            pointMiddle.Y = y;
                        }
                        else if (mode == Listener.EnumMode.MODE_PW)
                        {
                            // PW mode keeps the gate offset up and left of the pointer, the same
                            // offset IsInside allows for.
                            pointMiddle.X = x - mOffsetX;
                            pointMiddle.Y = y - mOffsetY;
                        }

                        if (r == 0) /* linear probe */
                        {
                            if (mode == Listener.EnumMode.MODE_M)
                            {
                                // The linear M line stays vertical through the pointer's X.
                                pointTop.X = pointBottom.X = pointMiddle.X;
                            }
                            else if (mode == Listener.EnumMode.MODE_PW)
                            {
                                /* first middle X & Y */
                                firstMiddleX = pointMiddle.X;
                                firstMiddleY = pointMiddle.Y;
                                float topSub, bottomSub;
                                // The line is slanted by the colour angle tangent. With tan 0.5
                                // and a middle at (200, 300), the top moves 150 px left to x = 50
                                // at row 0.
                                topSub = CalDeltaXByAngle(pointMiddle.Y - pointTop.Y);
                                bottomSub = CalDeltaXByAngle(pointBottom.Y - pointMiddle.Y);
                                pointTop.X = pointMiddle.X - topSub;
                                pointBottom.X = pointMiddle.X + bottomSub;
                                // Rebuilds the gate from firstMiddleX/Y, which now equal the new
                                // middle.
                                UpdateGateRatio();
                            }
                        }
                        else
                        {
                            /* first middle */
                            firstMiddleX = pointMiddle.X;
                            firstMiddleY = pointMiddle.Y;
                            // The stored radius is what UpdateGateRatio later reuses as middleR.
                            firstMiddleR = CalDist(convexOrigin.X, convexOrigin.Y, firstMiddleX, firstMiddleY);

                            // Sets lineTheta from the pointer so the whole line turns with it.
                            CalcTheta(pointMiddle.X, pointMiddle.Y);

                            /* move with line - gate */
                            pointTop.X = convexOrigin.X + minR * sinTheta;
                            // The line ends move onto the new ray at minR and maxR.
                            pointTop.Y = convexOrigin.Y + minR * cosTheta * UDSign;
                            pointBottom.X = convexOrigin.X + maxR * sinTheta;
                            pointBottom.Y = convexOrigin.Y + maxR * cosTheta * UDSign;

                            if (mode == Listener.EnumMode.MODE_M)
                            {
                                /* no need to update start and end part */
                            }
                            else if (mode == Listener.EnumMode.MODE_PW)
                            {
                                /* calculate theta first, then depth */
                                CalcR(pointMiddle.X, pointMiddle.Y);
                                // middleR must be updated by CalcR before this call, because the
                                // gate ends are placed at middleR plus or minus half the gate
                                // length.
                                UpdateGateRatio();
                            }

                        }

                        // Returns true only when the pointer was accepted. Outside the region
                        // nothing changes and false is returned.
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Stores the fan geometry in pixels. An rPx of zero switches every method to the linear
        /// branches.
        /// </summary>
        public void SetParams(float originXPx, float originYPx, float rPx)
        {
            r = rPx;

            convexOrigin.X = originXPx;
            convexOrigin.Y = originYPx;
            
            minR = r;

            // Reads mirrorUpDownOn as left by the last Start; Start recomputes maxR with its own
            // flag in the convex case.
            if (mirrorUpDownOn)
            {
                maxR = convexOrigin.Y;
            }
            else
            {
                maxR = LibManager.libGetImageHeightPx() - convexOrigin.Y;
            }

            imgR = maxR - minR;

            // maxTheta is compared with Atan results and used in Sin/Cos, so it is taken as
            // radians.
            float libGetTheta = LibManager.libGetTheta();

            maxTheta = libGetTheta;
        }

        // ------------------ Helper Function ------------------ //
        private void CalcTheta(float x, float y)
        {
            // Angle is measured from the vertical through the origin and is positive to the right.
            // The absolute value gives the same sign convention whether the fan opens down or up.
            float deltaX = x - convexOrigin.X;
            float deltaY = Math.Abs(y - convexOrigin.Y);  // deltaY is always greater than 0...
            // If deltaY is 0, float division gives infinity and the angle becomes plus or minus
            // pi/2; a point exactly at the origin gives NaN.
            lineTheta = AtanF(deltaX / deltaY);
            sinTheta = SinF(lineTheta);
            cosTheta = CosF(lineTheta);
        }
        private void CalcR(float x, float y)
        {
            /* Rxy ^ 2 = abs(Ecx - x) ^ 2 + abs(Ecy - y) ^ 2 */
            float dist_x = convexOrigin.X - x;
            // Writes the field middleR, the radius at which CalcPWmodeBeginEnd centres the gate.
            float dist_y = convexOrigin.Y - y;
            middleR = (float)Math.Sqrt(dist_x * dist_x + dist_y * dist_y);
        }

        /* apply to every mode */
        private bool IsInside(float x, float y, float[] values)
        {
            // Decides whether the pointer may move the line, using image coordinates.
            if (r == 0) // linear probe
            {
                if (mode == Listener.EnumMode.MODE_M)
                {
                    // Linear M accepts any point inside the image rectangle, edges included.
                    if (x >= 0 && x <= LibManager.libGetImageWidthPx() &&
                        y >= 0 && y <= LibManager.libGetImageHeightPx())
                    {
                        return true;
                    }
                }
                else if (mode == Listener.EnumMode.MODE_PW) // gate
                {
                    // In PW the bounds apply to the offset middle, not to the raw pointer.
                    float width = LibManager.libGetImageWidthPx();
                    float x1, x2;
                    float y1 = 0;
                    float y2 = LibManager.libGetImageHeightPx();

                    x1 = 0;
                    x2 = width;
                    // These bounds keep the top end of the slanted line, middle X minus middle Y
                    // times tan, within 0..width. For example, tan 0.5 and middle Y 100 require
                    // middle X of at least 50.
                    if (LibManager.libGetColorAngleTan() < 0)
                    {
                        x2 = (y - mOffsetY) * LibManager.libGetColorAngleTan() + width;
                    }
                    else if (LibManager.libGetColorAngleTan() > 0)
                    {
                        x1 = (y - mOffsetY) * LibManager.libGetColorAngleTan();
                    }

                    // Accepts only when the offset middle lies inside the slanted horizontal
                    // bounds and the image height.
                    if ((x - mOffsetX) >= x1 && (x - mOffsetX) <= x2 && (y - mOffsetY) >= y1 && (y - mOffsetY) <= y2)
                    {
                        return true;
                    }
                }

            }
            else // convex probe
            {

                if (mode == Listener.EnumMode.MODE_M)// scanline
                {
                    // Rejects points nearer than the probe face or beyond the far image edge.
                    float deltaRxy = CalDist(x, y, convexOrigin.X, convexOrigin.Y);

                    if (deltaRxy < minR || deltaRxy > maxR)
                    {
                        return false;
                    }

                    float deltaX = x - convexOrigin.X;
                    float deltaY = Math.Abs(y - convexOrigin.Y);
                    // Rejects angles beyond the fan's half-angle, using the same convention as
                    // CalcTheta.
                    float theta = AtanF(deltaX / deltaY);
                    if (Math.Abs(theta) > maxTheta)
                    {
                        return false;
                    }

                    // Side effect on success: the cached angle follows the pointer before
                    // OnTouchEvent places any point.
                    lineTheta = theta;
                    sinTheta = SinF(lineTheta);
                    cosTheta = CosF(lineTheta);
                }
                else if (mode == Listener.EnumMode.MODE_PW)// gate
                {
                    // The same checks are applied to the offset gate middle instead of the
                    // pointer.
                    float deltaRxy = CalDist(x - mOffsetX, y - mOffsetY, convexOrigin.X, convexOrigin.Y);

                    if (deltaRxy < minR || deltaRxy > maxR)
                    {
                        return false;
                    }

                    float deltaX = x - mOffsetX - convexOrigin.X;
                    float deltaY = Math.Abs(y - mOffsetY - convexOrigin.Y);
                    float theta = AtanF(deltaX / deltaY);
                    if (Math.Abs(theta) > maxTheta)
                    {
                        return false;
                    }

                    lineTheta = theta;
                    sinTheta = SinF(lineTheta);
                    cosTheta = CosF(lineTheta);
                }

                // Convex geometry in any other mode reaches this point and is accepted without
                // checks.
                return true;
            }
            // Linear geometry in a mode other than M or PW is always rejected.
            return false;
        }

        private float getColorAngleCot()
        {
            return 1 / LibManager.libGetColorAngleTan();
        }

        // ------------------ Functions called outside the class ------------------ //

        /*
           Gate-Logic 1 : UpdateGateRatio() -> CalcPWmodeBeginEnd() -> UpdateAngleLine() ;
           Gate-Logic 2 : OnTouchEvent() 
        */


        /// <summary>
        /// When the scanline controlled by local variable... update logic...
        /// For existing variable and add
        /// #################### to see if it's jumping of the scanline
        /// </summary>
        public void UpdateGateRatio()
        {
            // Gate length fraction built from two library parameters divided by the sample count.
            gateRatio = LibManager.libDalvovikGetParam(3, 32) * LibManager.libDalvovikGetParam(3, 29) / LibManager.libGetSampleNum();

            if (r == 0) // linear probe,
            {
                /*
                        top
                        --------
                          |
                        middle
                          |
                        --------
                        bottom
                */
                if (mode == Listener.EnumMode.MODE_M)
                {
                    // Linear M places the vertical line at the width fraction given by
                    // libGetScanlinePWmode.
                    pointTop.X = pointBottom.X = pointMiddle.X = LibManager.libGetImageWidthPx() * LibManager.libGetScanlinePWmode();
                }
                else if (mode == Listener.EnumMode.MODE_PW)
                {
                    // A firstMiddleX of zero means no stored middle, so a middle stored exactly at
                    // x = 0 is rebuilt from the library values instead.
                    if (firstMiddleX != 0)
                    {
                        pointMiddle.X = firstMiddleX;
                        pointMiddle.Y = firstMiddleY;
                    }
                    else
                    {
                        // Mirrored: the scanline fraction is taken from the right edge.
                        pointMiddle.X = LibManager.libGetImageWidthPx() * (LibManager.libGetMirrorBmode2() ? 1 - LibManager.libGetScanlinePWmode() : LibManager.libGetScanlinePWmode());
                        // The depth fraction is scaled by cos of the PW angle; OnTouchEvent
                        // divides by the same cosine when it sends the depth.
                        pointMiddle.Y = LibManager.libGetImageHeightPx() * LibManager.libGetDepthPercentagePWmode() * (float)Math.Cos(LibManager.libDalvovikGetParam(2, 16) / 180 * Math.PI);
                    }
                    float topSub, bottomSub;
                    // Slants both ends about the middle by the colour angle tangent, the same way
                    // a drag does.
                    topSub = CalDeltaXByAngle(pointMiddle.Y - pointTop.Y);
                    bottomSub = CalDeltaXByAngle(pointBottom.Y - pointMiddle.Y);
                    pointTop.X = pointMiddle.X - topSub;
                    pointBottom.X = pointMiddle.X + bottomSub;
                }
            }
            else // convex probe, 子函数 - 2
            {
                if (firstMiddleX != 0) // After first getting into gate mode and adding angle correction
                {
                    // Reuses the dragged middle and its stored radius, and recomputes the angle
                    // from that point.
                    pointMiddle.X = firstMiddleX;
                    pointMiddle.Y = firstMiddleY;
                    CalcTheta(pointMiddle.X, pointMiddle.Y);
                    // This is the radius saved at drag time, not one recomputed from pointMiddle.
                    middleR = firstMiddleR;
                }
                else // normal mode, switching out the mode and follow the scanline
                {
                    // Depth is the probe face plus a fraction of the radial image span; in M
                    // mode lineTheta stays as it was set elsewhere.
                    middleR = minR + (maxR - minR) * LibManager.libGetDepthPercentagePWmode();
                    // first comes into PW(gate) mode, M mode doesn't need it
                    if (mode == Listener.EnumMode.MODE_PW)
                    {
                        /*  一开始 MODE_PW，LibManager.libGetScanlinePWmode() 默认的是0.5
                            lineTheta = maxTheta * (0.5 * 2 - 1) = maxTheta * 0 = 0            
                         */

                        lineTheta = maxTheta * (LibManager.libGetScanlinePWmode() * 2 - 1) * (LibManager.libGetMirrorBmode2() ? -1 : 1);
                    }

                }

                // The cache is refreshed for whichever branch set lineTheta.
                sinTheta = SinF(lineTheta);
                cosTheta = CosF(lineTheta);

                // The line ends follow the new ray.
                pointTop.X = convexOrigin.X + minR * sinTheta;
                pointTop.Y = convexOrigin.Y + minR * cosTheta * UDSign;
                pointBottom.X = convexOrigin.X + maxR * sinTheta;
                pointBottom.Y = convexOrigin.Y + maxR * cosTheta * UDSign;
            }

            // Gate ends, ticks and angle mark are derived last, from the points set above.
            CalcPWmodeBeginEnd();
        }

        /// <summary>
        /// Derives the gate ends and cross ticks from pointMiddle and gateRatio, then the angle
        /// mark. Callers must place pointMiddle, middleR and the theta cache first.
        /// </summary>
        public void CalcPWmodeBeginEnd()
        {
            if (r == 0) // linear probe, 子函数 - 3
            {
                /*
                        topBegin
                        --------
                           |
                        middleBegin
                           |
                        --------
                        bottomBegin
                        top - Dash Line
                        bottom - Dash Line
                */
                pointMiddleBegin.X = pointMiddleEnd.X = pointMiddle.X;
                // Example: image height 600 and gateRatio 0.05 put the gate ends 15 px above and
                // below the middle.
                pointMiddleBegin.Y = pointMiddle.Y - LibManager.libGetImageHeightPx() * gateRatio / 2;
                pointMiddleEnd.Y = pointMiddle.Y + LibManager.libGetImageHeightPx() * gateRatio / 2;

                float topSub, bottomSub;
                // The ends are shifted along the slanted line, so they stay on it.
                topSub = CalDeltaXByAngle(pointMiddle.Y - pointMiddleBegin.Y);
                bottomSub = CalDeltaXByAngle(pointMiddleEnd.Y - pointMiddle.Y);

                // The PW angle is read in degrees and converted to radians for Sin/Cos.
                float pwmodeAngleTheta = LibManager.libDalvovikGetParam(2, 16);
                float cosPwTheta = (float)Math.Cos(pwmodeAngleTheta / 180 * Math.PI);
                float sinPwTheta = (float)Math.Sin(pwmodeAngleTheta / 180 * Math.PI);

                pointMiddleBegin.X = pointMiddle.X - topSub;
                pointMiddleEnd.X = pointMiddle.X + bottomSub;


                // Tick half-length is width * dashRatio / 2, rotated by the PW angle. On a 400 px
                // image with dashRatio 0.05 this is 10 px, which at angle 0 gives a horizontal
                // tick from x - 10 to x + 10.
                pointMiddleBeginLeft.Y = pointMiddleBegin.Y + sinPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
                pointMiddleBeginRight.Y = pointMiddleBegin.Y - sinPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;

                pointMiddleEndLeft.Y = pointMiddleEnd.Y + sinPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
                pointMiddleEndRight.Y = pointMiddleEnd.Y - sinPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
                pointMiddleBeginLeft.X = pointMiddleBegin.X - cosPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
                pointMiddleBeginRight.X = pointMiddleBegin.X + cosPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
                pointMiddleEndLeft.X = pointMiddleEnd.X - cosPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
                pointMiddleEndRight.X = pointMiddleEnd.X + cosPwTheta * LibManager.libGetImageWidthPx() * dashRatio / 2;
            }
            else // convex probe
            {
                // Gate ends sit at middleR plus or minus half of imgR * gateRatio. For example,
                // middleR 320, imgR 480 and gateRatio 0.05 give radii 308 and 332.
                float imgRadioBegin = middleR - imgR * gateRatio / 2;
                float imgRadioEnd = middleR + imgR * gateRatio / 2;

                // Both ends lie on the current ray, so the theta cache must already match the
                // middle.
                pointMiddleBegin.X = convexOrigin.X + imgRadioBegin * sinTheta;
                pointMiddleBegin.Y = convexOrigin.Y + imgRadioBegin * cosTheta * UDSign;
                pointMiddleEnd.X = convexOrigin.X + imgRadioEnd * sinTheta;
                pointMiddleEnd.Y = convexOrigin.Y + imgRadioEnd * cosTheta * UDSign;

                // The direction (cos, -sin * UDSign) is perpendicular to the ray, so the ticks
                // cross it at right angles. Their half-length middleR * dashRatio / 2 grows with
                // depth.
                pointMiddleBeginLeft.X = pointMiddleBegin.X - cosTheta * middleR * dashRatio / 2;
                pointMiddleBeginLeft.Y = pointMiddleBegin.Y + sinTheta * middleR * dashRatio / 2 * UDSign;
                pointMiddleBeginRight.X = pointMiddleBegin.X + cosTheta * middleR * dashRatio / 2;
                pointMiddleBeginRight.Y = pointMiddleBegin.Y - sinTheta * middleR * dashRatio / 2 * UDSign;
                pointMiddleEndLeft.X = pointMiddleEnd.X - cosTheta * middleR * dashRatio / 2;
                pointMiddleEndLeft.Y = pointMiddleEnd.Y + sinTheta * middleR * dashRatio / 2 * UDSign;
                pointMiddleEndRight.X = pointMiddleEnd.X + cosTheta * middleR * dashRatio / 2;
                pointMiddleEndRight.Y = pointMiddleEnd.Y - sinTheta * middleR * dashRatio / 2 * UDSign;
            }
            // Runs last so the mark is centred on the freshly computed tick points.
            UpdateAngleLine(); // 子函数 - 4
        }

        /// <summary>
        /// used on every model to update the angle line
        /// </summary>
        public void UpdateAngleLine()
        {
            // The mean of the four tick ends is the gate centre, since each tick is symmetric
            // about its gate end.
            pointGateAngleCenter.X = (pointMiddleBeginLeft.X + pointMiddleBeginRight.X + pointMiddleEndLeft.X + pointMiddleEndRight.X) / 4;
            pointGateAngleCenter.Y = (pointMiddleBeginLeft.Y + pointMiddleBeginRight.Y + pointMiddleEndLeft.Y + pointMiddleEndRight.Y) / 4;

            double thetaValue;
            if (r == 0)
            {
                // Linear geometry uses the absolute value of parameter 16 for the current mode.
                thetaValue = Math.Abs(LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 16));
            }
            else
            {
                // Convex geometry uses the negated ray angle in degrees.
                thetaValue = ToDegrees(lineTheta) * -1;
            }

            // Example: parameter 31 at 60 and thetaValue 0 give 30 degrees.
            double angle = (90 - (int)LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 31) - thetaValue) * Math.PI / 180;

            // The sign of the PW angle decides which end of the mark goes up. With 30 degrees and
            // UDSign 1, L lies about (-34.6, -20) from the centre and R at the opposite offset.
            if (LibManager.libDalvovikGetParam(2, 16) > 0)
            {
                pointGateAngleL.X = (float)(pointGateAngleCenter.X - 40 * Math.Cos(angle));
                pointGateAngleR.X = (float)(pointGateAngleCenter.X + 40 * Math.Cos(angle));
                pointGateAngleL.Y = (float)(pointGateAngleCenter.Y - 40 * Math.Sin(angle) * UDSign);
                pointGateAngleR.Y = (float)(pointGateAngleCenter.Y + 40 * Math.Sin(angle) * UDSign);
            }
            else
            {
                // The X ends are the same as above; only the Y offsets swap, mirroring the mark
                // about the horizontal.
                pointGateAngleL.X = (float)(pointGateAngleCenter.X - 40 * Math.Cos(angle));
                pointGateAngleR.X = (float)(pointGateAngleCenter.X + 40 * Math.Cos(angle));
                pointGateAngleL.Y = (float)(pointGateAngleCenter.Y + 40 * Math.Sin(angle) * UDSign);
                pointGateAngleR.Y = (float)(pointGateAngleCenter.Y - 40 * Math.Sin(angle) * UDSign);
            }
        }

        public void SetFlowMode(bool set)
        {
            flowMode = set;
        }
        public void AddDiameter(float change)
        {
            // The change is divided by 5, so a change of 120 adds 24 to the diameter.
            diameter += change / 5;
        }
        public float GetDiameter()
        {
            return diameter;
        }
        // ----------------- Getter and Setter ----------------- //
        public void SetPointGateAngleLX(float x)
        {
            this.pointGateAngleL.X = x;

        }
        public float GetPointGateAngleLX()
        {
            return this.pointGateAngleL.X;
        }

        public void SetPointGateAngleRX(float x)
        {
            this.pointGateAngleR.X = x;
        }
        public float GetPointGateAngleRX()
        {
            return this.pointGateAngleR.X;
        }

        /* Calculate one side edge of scaleline's length with angle @height X tan angle,
           In order to make adding angle function to correct projecting direction */
        private float CalDeltaXByAngle(float height)
        {
            // Example: height 300 and tan 0.5 give a horizontal shift of 150 px; a zero tangent
            // keeps the line vertical.
            return height * LibManager.libGetColorAngleTan();
        }

        private int DipToPx(float dpValue)
        {
            float density = GetScreenDensity();
            // Adding 0.5 before truncation rounds positive results to the nearest pixel.
            return (int)(dpValue * density + 0.5f);
        }

        private float GetScreenDensity()
        {
            // A Graphics for the desktop window gives the screen DPI; using disposes it after the
            // read.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Density relative to 96 dpi, so 144 dpi gives 1.5.
                return g.DpiX / 96; // Default dpi is 96
            }
        }

        public double ToDegrees(float radians)
        {
            // Converts radians to degrees, so pi / 2 gives 90.
            return (180.0 / Math.PI) * radians;
        }
        private int CalScanlineMmode(float newScanlineMmode)
        {
            // Clamps the fraction to 0..1 so the index never leaves the element range.
            if (newScanlineMmode < 0)
            {
                newScanlineMmode = 0;
            }
            if (newScanlineMmode > 1)
            {
                newScanlineMmode = 1;
            }

            int elements = LibManager.libGetElement();

            // Truncates toward zero: 0.5 with 128 elements gives index 63, and 1 gives the last
            // index, 127.
            return ((int)(newScanlineMmode * (elements - 1)));
        }

    }
}
