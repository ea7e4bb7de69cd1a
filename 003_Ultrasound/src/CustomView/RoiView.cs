/*
 * Keeps an editable region of interest over an ultrasound image and draws it with four draggable
 * corner handles. When the probe radius r is zero, the region is a parallelogram whose side edges
 * slant by the color-angle tangent. Otherwise it is an annular sector around convexOrigin,
 * described by start and end radius, a start angle and an angular width, and the handle positions
 * are derived from those values. Init must run first, SetParams supplies r, the origin and
 * maxTheta, and Start or startImportROI then places the handles. OnTouchEvent moves or reshapes
 * the region in screen pixels mapped through the view matrix, OnDraw renders it with the same
 * mapping, and on release the region is written back to the helper.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ultrasound.Model;
using Ultrasound.Constant;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Positions stored in balls, junctions and the roi fields are image pixels. Screen pixels
    /// appear only inside OnDraw, OnTouchEvent and IsInside, where x*scale+trans maps an image
    /// point to the screen and (x-trans)/scale maps it back.
    /// </summary>
    public class RoiView
    {
        private readonly float minWidth = 100f;
        /// <summary>
        /// Minimum linear ROI width and height in image pixels. On each press they are multiplied
        /// by the current scale into minDragWidth and minDragHeight, and the corner drags enforce
        /// those values in screen pixels.
        /// </summary>
        private readonly float minRoiUltraWidth = 18f;

        private readonly float minRoiUltraHeight = 40f;

        /// <summary>
        /// Smallest angular width a convex handle drag may leave: 15 degrees in radians, about
        /// 0.2618. The static rdRatio it reads is initialized before any instance field, so the
        /// value is already set here.
        /// </summary>
        private readonly float roiDiffThetaMinLimit = 15f * (float)rdRatio;
        /// <summary>
        /// Smallest radial depth a convex handle drag may leave. Start and startImportROI replace
        /// this default with a third of the image height.
        /// </summary>
        private float roiDepthMinLimit = 200f;

        /// <summary>
        /// Converts degrees to radians. drRatio below converts back, because GDI+ arc angles are
        /// given in degrees.
        /// </summary>
        private static readonly float rdRatio = (float)(Math.PI / 180);

        private static readonly float drRatio = (float)(180 / Math.PI);
        /// <summary>
        /// Minimum ROI width and height in screen pixels. They are recomputed on every press from
        /// the image-pixel minimums and the current scale, so zooming changes them.
        /// </summary>
        float minDragWidth;
        float minDragHeight;

        /// <summary>
        /// Centre of the sector in image pixels, set by SetParams. Every convex radius and angle is
        /// measured from it.
        /// </summary>
        private PointF convexOrigin = new PointF();
        /// <summary>
        /// Holds the four handles in id order, so balls[id] is the handle with that id. drawBalls
        /// is rebuilt on each linear draw with only the handles that stay inside the image.
        /// </summary>
        private List<Ball> balls = new List<Ball>();
        private List<Ball> drawBalls = new List<Ball>();
        private Pen paint;
        private Ball ball0;
        private Ball ball1;
        private Ball ball2;
        private Ball ball3;

        /// <summary>
        /// Points where a slanted edge of a clipped linear ROI meets the image's left or right
        /// border. SetJunctions computes them and OnDraw closes the outline through them.
        /// </summary>
        private Junction junction0;
        private Junction junction1;

        /// <summary>
        /// +1 when the sector opens downward from its origin and -1 when the image is mirrored top
        /// to bottom, so a point at radius rho and angle theta lies at y = origin.Y +
        /// rho*cos(theta)*UDSign.
        /// </summary>
        private int UDSign = 1;
        /// <summary>
        /// Id of the handle grabbed on press, or -1 when the press hit no handle.
        /// </summary>
        private int ballId;
        /// <summary>
        /// Zero until Start or startImportROI runs, so before then the press hit radius is zero and
        /// handle bitmaps are drawn at their exact points.
        /// </summary>
        private int halfWidthOfBall;

        public enum TouchMode
        {
            NONE, MOVE, DRAG
        }
        private TouchMode touchMode = TouchMode.NONE;
        /// <summary>
        /// Last pointer position in screen pixels. It is refreshed after every move step, so each
        /// move applies only the delta since the previous event.
        /// </summary>
        private PointF roiStartMovingPoint = new PointF();
        /// <summary>
        /// Image point at the middle radius and middle angle of the sector. MOVE gestures add the
        /// pointer delta to it, and the convex centre getters return it.
        /// </summary>
        private PointF convexMidRoi = new PointF();
        private string usImgType = "";

        float startMovingArc;
        int canvasWidth;
        int canvasHeight;
        /// <summary>
        /// Probe radius in image pixels, from SetParams. A value of zero selects the linear ROI in
        /// every method, and a nonzero value selects the convex one.
        /// </summary>
        float r;
        /// <summary>
        /// Convex angles are clamped to the range from -maxTheta to maxTheta during drags and
        /// moves. Start derives the default angular width from it.
        /// </summary>
        float maxTheta;
        float maxDeltaTheta;

        /// <summary>
        /// Convex ROI in polar form. Angles are radians measured from the downward (or upward when
        /// mirrored) axis through the origin, and a positive angle points toward smaller x. The
        /// updates keep roiEndR equal to roiStartR + roiDepth.
        /// </summary>
        float roiStartTheta;
        float roiDiffTheta;
        float roiStartR;
        float roiEndR;
        float roiDepth;

        /// <summary>
        /// Largest outer radius allowed: the vertical distance from the origin to the image's
        /// bottom edge, or to y = 0 when mirrored.
        /// </summary>
        float maxEndRho;

        /// <summary>
        /// Static, so every RoiView shares this value and sees the reset made in Start.
        /// </summary>
        static float prevColorInitPercentage = 0;
        bool mirrorUpDownOn;

        /// <summary>
        /// Supplies image size, depth, color angle and sector angle per image type, and receives
        /// the finished ROI through its set and update methods.
        /// </summary>
        private PresentOrPastValueHelper presentOrPastValueHelper;

        /// <summary>
        /// Straight-line distance between two points. It is used both for screen-pixel hit tests
        /// and for image-pixel radii.
        /// </summary>
        private static float CalDist(float x, float y, float x2, float y2)
        {
            return (float)Math.Sqrt((x2 - x) * (x2 - x) + (y2 - y) * (y2 - y));
        }

        /// <summary>
        /// Arc length is the radius times the angle in radians; for example, radius 200 and 0.5 rad
        /// give 100.
        /// </summary>
        private static float CalArc(float rho, float diffTheta)
        {
            return rho * diffTheta;
        }

        /// <summary>
        /// Inverse of CalArc: the radius that gives the arc length for the angle.
        /// </summary>
        private static float CalRho(float diffTheta, float arc)
        {
            return arc / diffTheta;
        }

        /// <summary>
        /// Inverse of CalArc: the angle that gives the arc length at the radius.
        /// </summary>
        private static float CalDiffTheta(float rho, float arc)
        {
            return arc / rho;
        }

        private static float CosF(float a)
        {
            return (float)Math.Cos(a);
        }

        private static float SinF(float a)
        {
            return (float)Math.Sin(a);
        }
        private static float TanF(float a)
        {
            return (float)Math.Tan(a);
        }
        private static float AtanF(float a)
        {
            return (float)Math.Atan(a);
        }

        /// <summary>
        /// Must run before any other member, because the other methods read the handles, the pen or
        /// the helper stored here. All four Ball objects share the single handle bitmap from the
        /// embedded resource. The list is cleared before it is refilled, so a repeated call still
        /// leaves exactly four handles in id order.
        /// </summary>
        public void Init(string usImgType, PresentOrPastValueHelper presentOrPastValueHelper)
        {

            this.presentOrPastValueHelper = presentOrPastValueHelper;
            this.usImgType = usImgType;

            Bitmap ball16Image;
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            using (var stream = asm.GetManifestResourceStream("Ultrasound.Resources.ball16x16.png"))
            {
                ball16Image = new Bitmap(stream);
            }
            // A 5-pixel pen with round joins and caps, so the outline corners and arc ends meet
            // without gaps.
            paint = new Pen(Color.Green, 5);
            paint.LineJoin = LineJoin.Round;
            paint.StartCap = LineCap.Round;
            paint.EndCap = LineCap.Round;
            paint.DashStyle = DashStyle.Solid;

            ball0 = new Ball(ball16Image, new PointF(), 0);
            ball1 = new Ball(ball16Image, new PointF(), 1);
            ball2 = new Ball(ball16Image, new PointF(), 2);
            ball3 = new Ball(ball16Image, new PointF(), 3);

            // Junctions start at the origin and only get real positions once SetJunctions runs for
            // a clipped linear ROI.
            junction0 = new Junction(new PointF(), 0);
            junction1 = new Junction(new PointF(), 1);

            balls.Clear();
            balls.Add(ball0);
            balls.Add(ball1);
            balls.Add(ball2);
            balls.Add(ball3);
        }
        /// <summary>
        /// Re-slants the linear ROI after the color angle changes, keeping its top width, its
        /// vertical height and its horizontal centre, then pulls it back inside the image. The new
        /// top-left x is the midpoint of ball0 and ball3 minus half the new horizontal skew. For
        /// example, ball0.x 100, ball3.x 140, height 80 and tangent 0.5 give a skew of 40, so the
        /// top-left stays at 100 and the bottom-left moves to 140.
        /// </summary>
        public void LinearColorAngleUpdate(bool isSetLinearRoiDataToKernel)
        {
            float ballWidth = ball1.GetX() - ball0.GetX();
            float ballHeight = ball3.GetY() - ball0.GetY();
            float midBallX = (ball0.GetX() + ball3.GetX()) * 0.5f;
            float deltaBallX = CalDeltaXByAngle(ballHeight) * 0.5f;
            float newX0, newX1;
            newX0 = midBallX - deltaBallX;
            newX1 = midBallX + deltaBallX;
            // With a negative tangent the bottom edge lies left of the top edge. The top-left x is
            // held between 0 and the image width minus the ROI width minus the skew accumulated
            // down to ball0's height, and the bottom-left x is then re-derived so the skew is
            // kept.
            if(presentOrPastValueHelper.getColorAngleTanValue(usImgType) < 0)
            {
                if (newX0 < 0)
                {
                    newX0 = 0;
                    newX1 = newX0 - Math.Abs(CalDeltaXByAngle(ballHeight));
                }
                else if(newX0 > presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ballWidth 
                    - Math.Abs(presentOrPastValueHelper.getColorAngleTanValue(usImgType) * ball0.GetY()))
                {
                    newX0 = presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ballWidth
                        - Math.Abs(presentOrPastValueHelper.getColorAngleTanValue(usImgType) * ball0.GetY());
                    newX1 = newX0 - Math.Abs(CalDeltaXByAngle(ballHeight));
                }
            }
            else
            {
                // With a positive or zero tangent the bottom edge lies right of the top edge. The
                // top-left x is held between the skew accumulated down to ball0's height and the
                // image width minus the ROI width.
                if(newX0 > presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ballWidth)
                {
                    newX0 = presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ballWidth;
                    newX1 = newX0 + Math.Abs(CalDeltaXByAngle(ballHeight));
                }
                else if(newX0 < Math.Abs(presentOrPastValueHelper.getColorAngleTanValue(usImgType) * ball0.GetY()))
                {
                    newX0 = (float)Math.Abs(presentOrPastValueHelper.getColorAngleTanValue(usImgType) * ball0.GetY());
                    newX1 = newX0 + Math.Abs(CalDeltaXByAngle(ballHeight));
                }
            }
            // The right-hand corners follow the left-hand ones at the unchanged top width.
            ball0.SetX(newX0);
            ball1.SetX(newX0 + ballWidth);
            ball2.SetX(newX1 + ballWidth);
            ball3.SetX(newX1);

            float imageBottomEdgeHeight;
            // H / sqrt(1 + tan^2) equals H*cos(angle), the lowest y the bottom edge may take; for
            // example, H 800 and tangent 0.75 give 640. MoveLinearRoi and the corner drags use the
            // same bound.
            imageBottomEdgeHeight = (float)(presentOrPastValueHelper.getImageHeightPxValue(usImgType) / Math.Sqrt(1f + presentOrPastValueHelper.getColorAngleTanValue(usImgType) * presentOrPastValueHelper.getColorAngleTanValue(usImgType)));
            // When the bottom edge is past that bound, the whole ROI is lifted with its height
            // kept. If the height alone exceeds the bound, the top is pinned at 0 and the ROI
            // becomes shorter.
            if (ball2.GetY() > imageBottomEdgeHeight)
            {
                if((imageBottomEdgeHeight - ballHeight) < 0)
                {
                    ball0.SetY(0);
                    ball1.SetY(0); 
                }
                else
                {
                    ball0.SetY(imageBottomEdgeHeight - ballHeight);
                    ball1.SetY(imageBottomEdgeHeight - ballHeight);
                }
                ball2.SetY(imageBottomEdgeHeight);
                ball3.SetY(imageBottomEdgeHeight);
            }
            float dx;

            float newBall0X, newBall1X, newBall2X, newBall3X;
            // This last correction moves only one side. If ball0 is left of x = 0, ball0 and ball3
            // shift right by the overrun while ball1 and ball2 stay, so the ROI narrows. The case
            // where ball1 is past the right edge is the mirror image of this.
            if (ball0.GetX() < 0)
            {
                dx = ball0.GetX() - 0;
                newBall0X = ball0.GetX() - dx;
                newBall3X = ball3.GetX() - dx;
                ball0.SetX(newBall0X);
                ball3.SetX(newBall3X);
            }
            else if (ball1.GetX() > presentOrPastValueHelper.getImageWidthPxValue(usImgType))
            {
                dx = ball1.GetX() - presentOrPastValueHelper.getImageWidthPxValue(usImgType);
                newBall1X = ball1.GetX() - dx;
                newBall2X = ball2.GetX() - dx;
                ball1.SetX(newBall1X);
                ball2.SetX(newBall2X);
            }
            // The junctions must follow the new corners, because OnDraw uses them whenever a
            // bottom corner lies outside the image.
            SetJunctions();
        }

        /// <summary>
        /// Places the ROI at its default position for the current image and publishes it to the
        /// helper. It reads r, convexOrigin and maxTheta as SetParams left them; with r still zero
        /// it builds the linear default.
        /// </summary>
        public void Start(int canvasWidth, int canvasHeight, bool isPhasedArray, bool mirrorUpDownOn)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            float imageWidth = presentOrPastValueHelper.getImageWidthPxValue(usImgType);
            float imageHeight = presentOrPastValueHelper.getImageHeightPxValue(usImgType);
            this.mirrorUpDownOn = mirrorUpDownOn;
            Console.WriteLine("roiView Start ImageHeightPx:" + presentOrPastValueHelper.getImageHeightPxValue(usImgType).ToString() +
                ",ImageWidthPx:" + presentOrPastValueHelper.getImageWidthPxValue(usImgType).ToString());
            prevColorInitPercentage = -1f;
            if (r == 0)
            {

                float x0, y0, x1, y1, x2, y2, x3, y3;

                float colorInitVel1 = 2;
                float colorInitVel2 = 4;

                // The top and bottom edges sit at depth values 2 and 4, scaled as if the image
                // height spans the full depth. For example, depth 8 and height 800 give y 200 and
                // 400. At depth 4 or less those depths would reach the bottom, so quarter and half
                // height are used instead.
                if (presentOrPastValueHelper.getDepthValue(usImgType) <= colorInitVel2)
                {
                    y0 = y1 = imageHeight / 4;
                    y2 = y3 = imageHeight * 2 / 4;
                }
                else
                {
                    y0 = y1 = imageHeight * colorInitVel1 / presentOrPastValueHelper.getDepthValue(usImgType);
                    y2 = y3 = imageHeight * colorInitVel2 / presentOrPastValueHelper.getDepthValue(usImgType);
                }

                // The top edge starts across the middle half of the image width.
                x0 = imageWidth / 4;
                x1 = imageWidth * 3 / 4;

                // A positive tangent pushes the top-left right so that x0 is at least tan*y0. A
                // negative tangent pulls the top-right left so that x1 is at most W + tan*y1,
                // which keeps the slanted edges from starting outside the image.
                if(presentOrPastValueHelper.getColorAngleTanValue(usImgType) >= 0)
                {
                    if(x0 < CalDeltaXByAngle(y0))
                    {
                        x0 = CalDeltaXByAngle(y0);
                    }
                }
                else
                {
                    if(x1 > imageWidth + CalDeltaXByAngle(y1))
                    {
                        x1 = imageWidth + CalDeltaXByAngle(y1);
                    }
                }
                // The bottom corners are the top corners shifted by the skew tan*(y2 - y0).
                x2 = x1 + CalDeltaXByAngle(y2 - y0);
                x3 = x0 + CalDeltaXByAngle(y2 - y0);

                float leftLimit = 0;
                float rightLimit = presentOrPastValueHelper.getImageWidthPxValue(usImgType);
                float exceedX = 0, exceedY = 0;
                // If a bottom corner still falls outside, every corner is shifted by exceedX
                // horizontally and lifted by exceedY. For example, W 400, H 800, depth 4 and
                // tangent -1 give x1 = 200, x2 = 0 and x3 = -100. That yields exceedX 100 and
                // exceedY 200 - 100 = 100, so the corners end at (200,100), (300,100), (100,300)
                // and (0,300).
                if(x3 < leftLimit)
                {
                    exceedX = leftLimit - x3;
                    exceedY = y2 - y0 - Math.Abs(GetColorAngleCot() * x0);
                }
                else if(x2 > rightLimit)
                {
                    exceedX = rightLimit - x2;
                    exceedY = y2 - y1 - Math.Abs(GetColorAngleCot() * (rightLimit - x1));
                }
                x0 += exceedX;
                y0 -= exceedY;
                x1 += exceedX;
                y1 -= exceedY;
                x2 += exceedX;
                y2 -= exceedY;
                x3 += exceedX;
                y3 -= exceedY;
                ball0.SetX(x0);
                ball0.SetY(y0);
                ball1.SetX(x1);
                ball1.SetY(y1);
                ball2.SetX(x2);
                ball2.SetY(y2);
                ball3.SetX(x3);
                ball3.SetY(y3);
            }
            else
            {
                // A non-phased probe gets an ROI spanning maxTheta centred on the axis, a third of
                // the image height deep, starting a quarter height beyond the probe radius. A
                // phased array gets 80 percent of twice maxTheta, two thirds of the height,
                // starting a fifth of the height beyond the radius.
                if (!isPhasedArray)
                {
                    roiDiffTheta = maxTheta;
                    roiStartTheta = -maxTheta / 2;
                    roiDepth = imageHeight / 3f;
                    roiStartR = r + imageHeight / 4f;
                    roiEndR = roiStartR + roiDepth;
                }
                else
                {
                    roiDiffTheta = maxTheta * 2f * 0.4f;
                    roiStartTheta = -roiDiffTheta / 2;
                    roiDepth = imageHeight / 3f * 2;
                    roiStartR = r + imageHeight / 5f;
                    roiEndR = roiStartR + roiDepth;
                }
                // When the image is mirrored, the sector opens upward, so the outer radius may
                // reach y = 0 and UDSign flips the y direction.
                if(mirrorUpDownOn)
                {
                    maxEndRho = convexOrigin.Y;
                    UDSign = -1;
                }
                else
                {
                    maxEndRho = presentOrPastValueHelper.getImageHeightPxValue(usImgType) - convexOrigin.Y;
                    UDSign = 1;
                }

                roiDepthMinLimit = imageHeight / 3f;
                // The default sector is centred on the axis, so its end angle is minus its start
                // angle. That lets ball0 mirror ball1 across the origin's x with the same y,
                // instead of each being computed from its own angle.
                float xx = roiStartR * SinF(roiStartTheta);
                float yy = convexOrigin.Y + roiStartR * CosF(roiStartTheta) * UDSign;
                ball0.SetX(convexOrigin.X + xx);
                ball0.SetY(yy);
                ball1.SetX(convexOrigin.X - xx);
                ball1.SetY(yy);

                xx = roiEndR * SinF(roiStartTheta);
                yy = convexOrigin.Y + roiEndR * CosF(roiStartTheta) * UDSign;
                ball2.SetX(convexOrigin.X - xx);
                ball2.SetY(yy);
                ball3.SetX(convexOrigin.X + xx);
                ball3.SetY(yy);
                SetConvexMidRoi();
            }
            // Publishes the default ROI so the helper holds the same region that is drawn.
            if (r == 0)
            {
                SetLinearRoiData();
            }
            else
            {
                SetConvexRoiData();
            }
            // Hit testing and handle drawing need this half width, and it is zero until this line
            // runs.
            halfWidthOfBall = ball0.GetWidthOfBall() / 2;
        }

        /// <summary>
        /// Restores a saved ROI. SetParams first reloads r, origin and maxTheta from LibManager, so
        /// the mode test below uses the current geometry. Handle positions are taken as given in
        /// image pixels, and the convex angles and radii are copied without being recomputed from
        /// them, so the arguments have to describe the same region. Unlike Start, this method does
        /// not publish to the helper.
        /// </summary>
        public void startImportROI(int canvasWidth, int canvasHeight,bool mirrorupdown,
            float ball0_x, float ball0_y,
            float ball1_x, float ball1_y,
            float ball2_x, float ball2_y,
            float ball3_x, float ball3_y,
            float roi_diff_theta, float roi_start_theta, float roi_depth, float roi_start_r, float roi_end_r)
        {
            mirrorUpDownOn = mirrorupdown;
            SetParams((float)LibManager.libGetOriginXPx(), (float)LibManager.libGetOriginYPx(), (float)LibManager.libGetRPx());
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            if (r == 0)
            {
                ball0.SetX(ball0_x);
                ball0.SetY(ball0_y);
                ball1.SetX(ball1_x);
                ball1.SetY(ball1_y);
                ball2.SetX(ball2_x);
                ball2.SetY(ball2_y);
                ball3.SetX(ball3_x);
                ball3.SetY(ball3_y);
            }
            else
            {
                roiDiffTheta = roi_diff_theta;
                roiStartTheta = roi_start_theta;
                roiDepth = roi_depth;
                roiStartR = roi_start_r;
                roiEndR = roi_end_r;
                if (mirrorUpDownOn)
                {
                    maxEndRho = convexOrigin.Y;
                    UDSign = -1;
                }
                else
                {
                    maxEndRho = presentOrPastValueHelper.getImageHeightPxValue(usImgType) - convexOrigin.Y;
                    UDSign = 1;
                }

                float tmpImgHeight = (float)presentOrPastValueHelper.getImageHeightPxValue(usImgType);
                // The minimum convex depth is reset to a third of the image height, as in Start,
                // so drags keep the same rule after an import.
                roiDepthMinLimit = tmpImgHeight / 3f;
                ball0.SetX(ball0_x);
                ball0.SetY(ball0_y);
                ball1.SetX(ball1_x);
                ball1.SetY(ball1_y);
                ball2.SetX(ball2_x);
                ball2.SetY(ball2_y);
                ball3.SetX(ball3_x);
                ball3.SetY(ball3_y);
                SetConvexMidRoi();
            }
            // Computed here as well, because an imported ROI may never pass through Start.
            halfWidthOfBall = ball0.GetWidthOfBall() / 2;

            // The junctions are rebuilt from the imported corners so a clipped linear ROI draws
            // correctly at once.
            SetJunctions();
        }

        /// <summary>
        /// Pushes the current ROI to the helper in the form chosen by r, without moving it.
        /// </summary>
        public void SetOpen()
        {
            if (r == 0)
            {
                SetLinearRoiData();
            }
            else
            {
                SetConvexRoiData();
            }
        }

        /// <summary>
        /// Maps each stored image point to the screen with x*scale+trans, using the view-matrix
        /// entries in values. It draws either the clipped parallelogram or the sector outline, then
        /// the handle bitmaps centred on their points.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values)
        {
            Graphics g = e.Graphics;
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            float b0x = ball0.GetX() * scaleX + transX;
            float b0y = ball0.GetY() * scaleY + transY;
            float b1x = ball1.GetX() * scaleX + transX;
            float b1y = ball1.GetY() * scaleY + transY;
            float b2x = ball2.GetX() * scaleX + transX;
            float b2y = ball2.GetY() * scaleY + transY;
            float b3x = ball3.GetX() * scaleX + transX;
            float b3y = ball3.GetY() * scaleY + transY;
            drawBalls.Clear();
            if (r == 0)
            {

                float jy0x = junction0.GetX() * scaleX + transX;
                float jy0y = junction0.GetY() * scaleY + transY;
                float jy1x = junction1.GetX() * scaleX + transX;
                float jy1y = junction1.GetY() * scaleY + transY;
                float imgWidth = presentOrPastValueHelper.getImageWidthPxValue(usImgType);
                // A zero tangent gives an upright rectangle, whose opposite corners ball0 and
                // ball2 fully define it.
                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) == 0)
                {
                    g.DrawRectangle(paint, b0x, b0y, b2x - b0x, b2y - b0y);
                    drawBalls.Add(ball0);
                    drawBalls.Add(ball1);
                    drawBalls.Add(ball2);
                    drawBalls.Add(ball3);
                }
                else if(presentOrPastValueHelper.getColorAngleTanValue(usImgType) > 0)
                {
                    GraphicsPath p1 = new GraphicsPath();
                    p1.AddLine(b0x, b0y, b1x, b1y);
                    // ball3 past the border means the whole bottom edge is outside. The outline
                    // runs down the right edge to junction0, along the border to junction1 where
                    // the left edge crosses, and back to ball0, so only the top handles are drawn.
                    if(ball3.GetX() > imgWidth)
                    {
                        p1.AddLine(b1x, b1y, jy0x, jy0y);
                        p1.AddLine(jy0x, jy0y, jy1x, jy1y);
                        p1.AddLine(jy1x, jy1y, b0x, b0y);
                        drawBalls.Add(ball0);
                        drawBalls.Add(ball1);
                    }
                    else if (ball2.GetX() > imgWidth)
                    {
                        p1.AddLine(b1x, b1y, jy0x, jy0y);
                        p1.AddLine(jy0x, jy0y, jy1x, jy1y);
                        p1.AddLine(jy1x, jy1y, b3x, b3y);
                        p1.AddLine(b3x, b3y, b0x, b0y);
                        drawBalls.Add(ball0);
                        drawBalls.Add(ball1);
                        drawBalls.Add(ball3);
                    }
                    else
                    {
                        p1.AddLine(b1x, b1y, b2x, b2y);
                        p1.AddLine(b2x, b2y, b3x, b3y);
                        p1.AddLine(b3x, b3y, b0x, b0y);
                        drawBalls.Add(ball0);
                        drawBalls.Add(ball1);
                        drawBalls.Add(ball2);
                        drawBalls.Add(ball3);
                    }
                    g.DrawPath(paint, p1);
                }
                else if(presentOrPastValueHelper.getColorAngleTanValue(usImgType) < 0)
                {
                    GraphicsPath p2 = new GraphicsPath();
                    p2.AddLine(b0x, b0y, b1x, b1y);
                    if(ball2.GetX() < 0)
                    {
                        p2.AddLine(b1x, b1y, jy1x, jy1y);
                        p2.AddLine(jy1x, jy1y, jy0x, jy0y);
                        p2.AddLine(jy0x, jy0y, b0x, b0y);
                        drawBalls.Add(ball0);
                        drawBalls.Add(ball1);
                    }
                    else if (ball3.GetX() < 0)
                    {
                        p2.AddLine(b1x, b1y, b2x, b2y);
                        p2.AddLine(b2x, b2y, jy1x, jy1y);
                        p2.AddLine(jy1x, jy1y, jy0x, jy0y);
                        p2.AddLine(jy0x, jy0y, b0x, b0y);
                        drawBalls.Add(ball0);
                        drawBalls.Add(ball1);
                        drawBalls.Add(ball2);
                    }
                    else
                    {
                        p2.AddLine(b1x, b1y, b2x, b2y);
                        p2.AddLine(b2x, b2y, b3x, b3y);
                        p2.AddLine(b3x, b3y, b0x, b0y);
                        drawBalls.Add(ball0);
                        drawBalls.Add(ball1);
                        drawBalls.Add(ball2);
                        drawBalls.Add(ball3);
                    }
                    g.DrawPath(paint, p2);
                }
                // Each bitmap is offset by half its width on both axes, so its middle sits on the
                // handle point.
                foreach (Ball ball in drawBalls)
                {

                    float x = ball.GetX() * scaleX + transX;
                    float y = ball.GetY() * scaleY + transY;
                    g.DrawImage(ball.GetBitmap(), x - halfWidthOfBall, y - halfWidthOfBall);
                }
            }
            else
            {
                // DrawArc draws part of the ellipse inscribed in a rectangle. The rectangle is the
                // bounding square of the circle of radius roiStartR around the origin, mapped to
                // the screen, so unequal x and y scales give an elliptical arc.
                RectangleF rect;
                float left = convexOrigin.X - roiStartR;
                float top = convexOrigin.Y - roiStartR;
                float right = convexOrigin.X + roiStartR;
                float bottom = convexOrigin.Y + roiStartR;

                left = left * scaleX + transX;
                top = top * scaleY + transY;
                right = right * scaleX + transX;
                bottom = bottom * scaleY + transY;
                rect = new RectangleF(left, top, right - left, bottom - top);
                // A zero-sized rectangle, as with roiStartR 0, is widened to half a pixel so the
                // arc call still gets a real area.
                if (rect.Width == 0)
                {
                    rect.Width = 0.5f;
                }
                if (rect.Height == 0)
                {
                    rect.Height = 0.5f;
                }
                int rotateAngle;
                float realStartTheta;

                // GDI+ measures degrees clockwise from +x with y pointing down. A point at angle
                // theta lies along (-sin, cos), which is direction 90 + theta. When mirrored it
                // lies along (-sin, -cos), which is direction 270 - theta, so the sweep starts at
                // the end angle. For example, start -0.5 rad and width 1 rad give 61.4 degrees
                // normally and 241.4 degrees mirrored, each with a 57.3-degree sweep.
                if (mirrorUpDownOn == true)
                {
                    rotateAngle = 270;
                    realStartTheta = roiStartTheta + roiDiffTheta;
                }
                else
                {
                    rotateAngle = 90;
                    realStartTheta = roiStartTheta;
                }
                g.DrawArc(paint, rect, rotateAngle + realStartTheta * drRatio * UDSign, roiDiffTheta * drRatio);

                left = convexOrigin.X - roiEndR;
                top = convexOrigin.Y - roiEndR;
                right = convexOrigin.X + roiEndR;
                bottom = convexOrigin.Y + roiEndR;

                left = left * scaleX + transX;
                top = top * scaleY + transY;
                right = right * scaleX + transX;
                bottom = bottom * scaleY + transY;
                rect = new RectangleF(left, top, right - left, bottom - top);

                g.DrawArc(paint, rect, rotateAngle + realStartTheta * drRatio * UDSign, roiDiffTheta * drRatio);

                // The straight sides run along the two radial edges: ball0 to ball3 on the end
                // angle and ball1 to ball2 on the start angle.
                g.DrawLine(paint, b0x, b0y, b3x, b3y);
                g.DrawLine(paint, b1x, b1y, b2x, b2y);

                // The sector is never clipped, so all four handles are drawn.
                foreach (Ball ball in balls)
                {
                    float x = ball.GetX() * scaleX + transX;
                    float y = ball.GetY() * scaleY + transY;

                    g.DrawImage(ball.GetBitmap(), x - halfWidthOfBall, y - halfWidthOfBall);
                }
            }
        }
        /// <summary>
        /// Handles one pointer event in screen pixels and returns whether a gesture owns it: true
        /// when the press hit a handle (DRAG) or the ROI interior (MOVE). touchMode is set only on
        /// Down, so Move and Up return the result decided by the last press.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] values)
        {
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            float b0x = ball0.GetX() * scaleX + transX;
            float b0y = ball0.GetY() * scaleY + transY;
            float b1x = ball1.GetX() * scaleX + transX;
            float b1y = ball1.GetY() * scaleY + transY;
            float b2x = ball2.GetX() * scaleX + transX;
            float b2y = ball2.GetY() * scaleY + transY;
            float b3x = ball3.GetX() * scaleX + transX;
            float b3y = ball3.GetY() * scaleY + transY;

            float x = e.X;
            float y = e.Y;
            switch (motion)
            {
                // A press resets the gesture before hit testing, so a press that misses everything
                // leaves NONE and later moves do nothing.
                case AppConstant.MotionEvent.Down:
                    touchMode = TouchMode.NONE;
                    ballId = -1;
                    roiStartMovingPoint.X = x;
                    roiStartMovingPoint.Y = y;
                    foreach (Ball ball in balls)
                    {
                        float bx = ball.GetX() * scaleX + transX;
                        float by = ball.GetY() * scaleY + transY;
                        float rad = CalDist(x, y, bx, by);
                        // The hit radius is four half-widths, or twice the bitmap width; a
                        // 16-pixel bitmap gives 32 screen pixels. The list is searched in id order
                        // and the first hit wins, so overlapping handles favour the lower id.
                        if (rad < halfWidthOfBall * 4)
                        {
                            touchMode = TouchMode.DRAG;
                            ballId = ball.GetID();

                            // The image-pixel minimums are converted to screen pixels at this
                            // press's zoom, because the drag code below clamps screen coordinates.
                            minDragWidth = minRoiUltraWidth * scaleX;
                            minDragHeight = minRoiUltraHeight * scaleY;
                            // At depth above 12 with a color angle magnitude of exactly 15, a
                            // smaller minimum width of 8 image pixels applies.
                            if (presentOrPastValueHelper.getDepthValue(usImgType) > 12 && Math.Abs(presentOrPastValueHelper.getColorAngleValue(usImgType)) == 15)
                            {
                                minDragWidth = 8 * scaleX;
                            }
                            break;
                        }
                    }
                    // The interior is tested only when no handle was hit, so a press near a corner
                    // always reshapes rather than moves.
                    if (ballId < 0)
                    {
                        if (IsInside(x, y, values))
                        {
                            touchMode = TouchMode.MOVE;
                            // MOVE adds pointer deltas to convexMidRoi, so it is refreshed from
                            // the current polar values before the first step.
                            if (r > 0)
                            {
                                SetConvexMidRoi();
                                startMovingArc = CalArc(roiEndR, roiDiffTheta);
                            }
                        }
                    }
                    break;
                case AppConstant.MotionEvent.Move:
                    // The screen delta is divided by the scale to get image pixels before either
                    // move routine clamps it.
                    if (touchMode == TouchMode.MOVE)
                    {
                        float diffX = x - roiStartMovingPoint.X;
                        float diffY = y - roiStartMovingPoint.Y;

                        if (r == 0)
                        {
                            // The linear move shifts all four corners, so the border junctions
                            // must be recomputed afterward.
                            MoveLinearRoi(diffX / scaleX, diffY / scaleY);
                            SetJunctions();
                        }
                        else
                        {
                            float newMidX = convexMidRoi.X + diffX / scaleX;
                            float newMidY = convexMidRoi.Y + diffY / scaleY;
                            MoveConvexRoi(newMidX, newMidY);
                        }
                        // Storing the current point makes the next Move event report only its own
                        // increment.
                        roiStartMovingPoint.X = x;
                        roiStartMovingPoint.Y = y;
                    }
                    else if (touchMode == TouchMode.DRAG)
                    {
                        // Linear corner drag, worked in screen pixels. The dragged corner's y is
                        // clamped, the opposite corner's y is pushed out to keep the minimum
                        // height, and the skew for the new height is computed. Then x is clamped,
                        // the width is held between the minimum and the image width, and the
                        // result goes to the helper in image pixels; the helper's answer becomes
                        // the new parallelogram.
                        if (r == 0)
                        {
                            float dW = 0;
                            float scaledImageHeight = presentOrPastValueHelper.getImageHeightPxValue(usImgType) * values[Matrix.MSCALE_Y];
                            float scaledImageWidth = presentOrPastValueHelper.getImageWidthPxValue(usImgType) * values[Matrix.MSCALE_X];
                            // Screen y of the lowest allowed bottom edge: image height times
                            // cos(angle), plus the translation, the same bound as in
                            // MoveLinearRoi.
                            float tmpTopLimit = (float)(presentOrPastValueHelper.getImageHeightPxValue(usImgType) * values[Matrix.MSCALE_Y] / Math.Sqrt(1f + presentOrPastValueHelper.getColorAngleTanValue(usImgType) * presentOrPastValueHelper.getColorAngleTanValue(usImgType)) + transY);
                            float twoBallsWidth = scaledImageWidth;
                            const int ball0ID = 0, ball1ID = 1, ball2ID = 2, ball3ID = 3;

                            // Horizontal shift per screen pixel of height: the tangent corrected
                            // for unequal x and y scales.
                            float cotAngle = presentOrPastValueHelper.getColorAngleTanValue(usImgType) / scaleY * scaleX;
                            if (ballId == ball0ID)
                            {
                                float ball0XlimitTop = 0 * scaleY + transY;
                                float ball0XlimitBottom;
                                // With a zero angle only the bottom bound and the minimum height
                                // limit the top edge.
                                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) == 0)
                                {
                                    ball0XlimitBottom = tmpTopLimit - minDragHeight;
                                }
                                else
                                {
                                    // With a slant, the vertical span scaledImageWidth*|cot| over
                                    // which an edge crosses the whole image width can be the
                                    // tighter limit for the top edge.
                                    if (tmpTopLimit > scaledImageWidth * Math.Abs(GetColorAngleCot()))
                                    {
                                        ball0XlimitBottom = scaledImageWidth * (float)Math.Abs(GetColorAngleCot()) - minDragHeight;
                                    }
                                    else
                                    {
                                        ball0XlimitBottom = tmpTopLimit - minDragHeight;
                                    }
                                }
                                if (y < ball0XlimitTop)
                                {
                                    y = ball0XlimitTop;
                                }
                                else if (y > ball0XlimitBottom)
                                {
                                    y = ball0XlimitBottom;
                                }
                                // This moves only the local bottom y, so the minimum height holds
                                // in the values sent to the helper.
                                if (b2y < y + minDragHeight)
                                {
                                    b2y = y + minDragHeight;
                                }
                                // deltaX is the screen x where a line at the color angle from the
                                // image's top-left corner reaches this y. incrementX is the
                                // horizontal skew between this top edge and the bottom edge.
                                float deltaX = (y - transY) * cotAngle + transX;
                                float incrementX = (b2y - y) * cotAngle;
                                float ball0XlimitLeft;
                                // ball0XlimitBottom is reused here as the right-hand x limit. A
                                // negative tangent allows x from the image's left edge to deltaX
                                // plus the width less the minimum width. A positive tangent allows
                                // x from deltaX to the image's right edge less the minimum width.
                                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) < 0)
                                {
                                    ball0XlimitLeft = transX;
                                    ball0XlimitBottom = deltaX + scaledImageWidth - minDragWidth;
                                }
                                else
                                {
                                    ball0XlimitLeft = deltaX;
                                    ball0XlimitBottom = transX + scaledImageWidth - minDragWidth;
                                }

                                if (x < ball0XlimitLeft)
                                {
                                    x = ball0XlimitLeft;
                                }
                                else if (x > ball0XlimitBottom)
                                {
                                    x = ball0XlimitBottom;
                                }
                                // The bottom-right corner is capped, and the top-right is derived
                                // from it by removing the skew, then kept within the image's right
                                // edge.
                                if (b2x > scaledImageWidth + deltaX + incrementX)
                                {
                                    b2x = scaledImageWidth + deltaX + incrementX;
                                }
                                b1x = b2x - incrementX;

                                if (b1x > scaledImageWidth + transX)
                                {
                                    b1x = scaledImageWidth + transX;
                                }
                                // The width is held between minDragWidth and the full scaled image
                                // width, and the right-hand corners are rebuilt from the clamped
                                // top-left.
                                dW = b1x - x;
                                if (dW < minDragWidth)
                                {
                                    dW = minDragWidth;
                                }
                                else if (dW > twoBallsWidth)
                                {
                                    dW = twoBallsWidth;
                                }
                                b1x = x + dW;
                                b2x = b1x + incrementX;

                                // The helper receives the top-left and bottom-right in image
                                // pixels, the tangent and the handle id. It returns top-left x,
                                // bottom-right x, top y and bottom y, and the other two corners
                                // are rebuilt with the skew. For example, 100, 260, 50, 150 with
                                // tangent 0.5 give a skew of 50 and corners (100,50), (210,50),
                                // (260,150), (150,150).
                                var linearRoiLocation = presentOrPastValueHelper.updateLinearRoiLocation(usImgType, (x - transX) / scaleX, (y - transY) / scaleY,
                                        (b2x - transX) / scaleX, (b2y - transY) / scaleY, presentOrPastValueHelper.getColorAngleTanValue(usImgType),0);
                                var linearRoiLoc_X3 = linearRoiLocation[0]; var linearRoiLoc_Y3 = linearRoiLocation[2];
                                var linearRoiLoc_X1 = linearRoiLocation[1]; var linearRoiLoc_Y1 = linearRoiLocation[3];
                                var interval_X = presentOrPastValueHelper.getColorAngleTanValue(usImgType) * (linearRoiLoc_Y1 - linearRoiLoc_Y3);

                                ball0.SetX(linearRoiLoc_X3); ball0.SetY(linearRoiLoc_Y3);
                                ball1.SetX(linearRoiLoc_X1 - interval_X); ball1.SetY(linearRoiLoc_Y3);
                                ball2.SetX(linearRoiLoc_X1); ball2.SetY(linearRoiLoc_Y1);
                                ball3.SetX(linearRoiLoc_X3 + interval_X); ball3.SetY(linearRoiLoc_Y1);
                                
                            }
                            else if (ballId == ball1ID)
                            {
                                // Top-right drag: the same y limits as ball0. Here ball3 is the
                                // opposite bottom corner, and the minimum width sits in the left x
                                // limit, because x is the right end of the top edge.
                                float ball0XlimitTop = 0 * scaleY + transY;
                                float ball0XlimitBottom;
                                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) == 0)
                                {
                                    ball0XlimitBottom = tmpTopLimit - minDragHeight;
                                }
                                else
                                {
                                    if (tmpTopLimit > scaledImageWidth * Math.Abs(GetColorAngleCot()))
                                    {
                                        ball0XlimitBottom = scaledImageWidth * (float)Math.Abs(GetColorAngleCot()) - minDragHeight;
                                    }
                                    else
                                    {
                                        ball0XlimitBottom = tmpTopLimit - minDragHeight;
                                    }
                                }
                                if (y < ball0XlimitTop)
                                {
                                    y = ball0XlimitTop;
                                }
                                else if (y > ball0XlimitBottom)
                                {
                                    y = ball0XlimitBottom;
                                }
                                if (b3y < y + minDragHeight)
                                {
                                    b3y = y + minDragHeight;
                                }
                                float deltaX = (y - transY) * cotAngle + transX;
                                float incrementX = (b3y - y) * cotAngle;

                                float ball0XlimitLeft;

                                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) < 0)
                                {
                                    ball0XlimitLeft = transX + minDragWidth;
                                    ball0XlimitBottom = deltaX + scaledImageWidth;
                                }
                                else
                                {
                                    ball0XlimitLeft = deltaX + minDragWidth;
                                    ball0XlimitBottom = transX + scaledImageWidth;
                                }
                                if (x < ball0XlimitLeft)
                                {
                                    x = ball0XlimitLeft;
                                }
                                else if (x > ball0XlimitBottom)
                                {
                                    x = ball0XlimitBottom;
                                }
                                // The bottom-left corner is kept at or right of the slanted image
                                // limit, and the top-left is derived from it and kept inside the
                                // image's left edge.
                                if (b3x < deltaX + incrementX)
                                {
                                    b3x = deltaX + incrementX;
                                }
                                b0x = b3x - incrementX;
                                if (b0x < transX)
                                {
                                    b0x = transX;
                                }
                                dW = x - b0x;
                                if (dW < minDragWidth)
                                {
                                    dW = minDragWidth;
                                }
                                else if (dW > twoBallsWidth)
                                {
                                    dW = twoBallsWidth;
                                }
                                b0x = x - dW;
                                b3x = b0x + incrementX;

                                // The bottom-right x sent to the helper is the bottom-left x plus
                                // the clamped width.
                                var linearRoiLocation = presentOrPastValueHelper.updateLinearRoiLocation(usImgType, (b0x - transX) / scaleX, (y - transY) / scaleY,
                                        (b3x + dW - transX) / scaleX, (b3y - transY) / scaleY, presentOrPastValueHelper.getColorAngleTanValue(usImgType), 1);
                                var linearRoiLoc_X3 = linearRoiLocation[0]; var linearRoiLoc_Y3 = linearRoiLocation[2];
                                var linearRoiLoc_X1 = linearRoiLocation[1]; var linearRoiLoc_Y1 = linearRoiLocation[3];
                                var interval_X = presentOrPastValueHelper.getColorAngleTanValue(usImgType) * (linearRoiLoc_Y1 - linearRoiLoc_Y3);

                                ball0.SetX(linearRoiLoc_X3); ball0.SetY(linearRoiLoc_Y3);
                                ball1.SetX(linearRoiLoc_X1 - interval_X); ball1.SetY(linearRoiLoc_Y3);
                                ball2.SetX(linearRoiLoc_X1); ball2.SetY(linearRoiLoc_Y1);
                                ball3.SetX(linearRoiLoc_X3 + interval_X); ball3.SetY(linearRoiLoc_Y1);

                            }
                            else if (ballId == ball2ID)
                            {
                                // Bottom-right drag: y may reach tmpTopLimit, and the top edge is
                                // pushed up to keep the minimum height. Here incrementX is the top
                                // x minus the bottom x, so its sign is the reverse of the
                                // top-corner cases.
                                float ball0XlimitTop = minDragHeight * scaleY + transY;
                                float ball0XlimitBottom = tmpTopLimit;
                                if (y < ball0XlimitTop)
                                {
                                    y = ball0XlimitTop;
                                }
                                else if (y > ball0XlimitBottom)
                                {
                                    y = ball0XlimitBottom;
                                }
                                if (b0y > y - minDragHeight)
                                {
                                    b0y = y - minDragHeight;
                                }
                                float deltaX = (y - transY) * cotAngle + transX;
                                float incrementX = (b0y - y) * cotAngle;
                                float ball0XlimitLeft;

                                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) < 0)
                                {
                                    ball0XlimitLeft = transX - incrementX + minDragWidth;
                                    ball0XlimitBottom = deltaX + scaledImageWidth;
                                }
                                else
                                {
                                    ball0XlimitLeft = deltaX + minDragWidth;
                                    ball0XlimitBottom = transX - incrementX + scaledImageWidth;
                                }
                                if (x < ball0XlimitLeft)
                                {
                                    x = ball0XlimitLeft;
                                }
                                else if (x > ball0XlimitBottom)
                                {
                                    x = ball0XlimitBottom;
                                }
                                // The top-left corner is kept right of the slanted limit, and the
                                // bottom-left is derived from it before the width is clamped.
                                if (b0x < deltaX + incrementX)
                                {
                                    b0x = deltaX + incrementX;
                                }
                                b3x = b0x - incrementX;
                                dW = x - b3x;
                                if (dW < minDragWidth)
                                {
                                    dW = minDragWidth;
                                }
                                else if (dW > twoBallsWidth)
                                {
                                    dW = twoBallsWidth;
                                }
                                b3x = x - dW;
                                b0x = b3x + incrementX;

                                // The top-left comes from the rebuilt ball0 position, and the
                                // bottom-right is the clamped pointer itself.
                                var linearRoiLocation = presentOrPastValueHelper.updateLinearRoiLocation(usImgType, (b0x - transX) / scaleX, (b0y - transY) / scaleY,
                                        (x - transX) / scaleX, (y - transY) / scaleY, presentOrPastValueHelper.getColorAngleTanValue(usImgType), 2);
                                var linearRoiLoc_X3 = linearRoiLocation[0]; var linearRoiLoc_Y3 = linearRoiLocation[2];
                                var linearRoiLoc_X1 = linearRoiLocation[1]; var linearRoiLoc_Y1 = linearRoiLocation[3];
                                var interval_X = presentOrPastValueHelper.getColorAngleTanValue(usImgType) * (linearRoiLoc_Y1 - linearRoiLoc_Y3);

                                ball0.SetX(linearRoiLoc_X3); ball0.SetY(linearRoiLoc_Y3);
                                ball1.SetX(linearRoiLoc_X1 - interval_X); ball1.SetY(linearRoiLoc_Y3);
                                ball2.SetX(linearRoiLoc_X1); ball2.SetY(linearRoiLoc_Y1);
                                ball3.SetX(linearRoiLoc_X3 + interval_X); ball3.SetY(linearRoiLoc_Y1);

                            }
                            else if (ballId == ball3ID)
                            {
                                // Bottom-left drag: it mirrors the bottom-right case, with ball1
                                // as the opposite top corner and the minimum width taken from the
                                // right-hand x limit.
                                float ball0XlimitTop = minDragHeight * scaleY + transY;
                                float ball0XlimitBottom = tmpTopLimit;
                                if (y < ball0XlimitTop)
                                {
                                    y = ball0XlimitTop;
                                }
                                else if (y > ball0XlimitBottom)
                                {
                                    y = ball0XlimitBottom;
                                }
                                if (b1y > y - minDragHeight)
                                {
                                    b1y = y - minDragHeight;
                                }
                                float deltaX = (y - transY) * cotAngle + transX;
                                float incrementX = (b1y - y) * cotAngle;
                                float ball0XlimitLeft;

                                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) < 0)
                                {
                                    ball0XlimitLeft = transX - incrementX;
                                    ball0XlimitBottom = deltaX + scaledImageWidth - minDragWidth;
                                }
                                else
                                {
                                    ball0XlimitLeft = deltaX;
                                    ball0XlimitBottom = transX - incrementX + scaledImageWidth - minDragWidth;
                                }
                                if (x < ball0XlimitLeft)
                                {
                                    x = ball0XlimitLeft;
                                }
                                else if (x > ball0XlimitBottom)
                                {
                                    x = ball0XlimitBottom;
                                }
                                // The top-right corner is capped at the slanted right limit, and
                                // the bottom-right is derived from it before the width is clamped.
                                if (b1x > deltaX + incrementX + scaledImageWidth)
                                {
                                    b1x = deltaX + incrementX + scaledImageWidth;
                                }
                                b2x = b1x - incrementX;
                                dW = b2x - x;
                                if (dW < minDragWidth)
                                {
                                    dW = minDragWidth;
                                }
                                else if (dW > twoBallsWidth)
                                {
                                    dW = twoBallsWidth;
                                }
                                b2x = x + dW;
                                b1x = b2x + incrementX;

                                // The top-left x sent to the helper is the top-right x minus the
                                // clamped width.
                                var linearRoiLocation = presentOrPastValueHelper.updateLinearRoiLocation(usImgType, (b1x - dW - transX) / scaleX, (b1y - transY) / scaleY,
                                        (b2x - transX) / scaleX, (y - transY) / scaleY, presentOrPastValueHelper.getColorAngleTanValue(usImgType), 3);
                                var linearRoiLoc_X3 = linearRoiLocation[0]; var linearRoiLoc_Y3 = linearRoiLocation[2];
                                var linearRoiLoc_X1 = linearRoiLocation[1]; var linearRoiLoc_Y1 = linearRoiLocation[3];
                                var interval_X = presentOrPastValueHelper.getColorAngleTanValue(usImgType) * (linearRoiLoc_Y1 - linearRoiLoc_Y3);

                                ball0.SetX(linearRoiLoc_X3); ball0.SetY(linearRoiLoc_Y3);
                                ball1.SetX(linearRoiLoc_X1 - interval_X); ball1.SetY(linearRoiLoc_Y3);
                                ball2.SetX(linearRoiLoc_X1); ball2.SetY(linearRoiLoc_Y1);
                                ball3.SetX(linearRoiLoc_X3 + interval_X); ball3.SetY(linearRoiLoc_Y1);

                            }
                            // The junctions are refreshed after any corner drag, because a bottom
                            // corner may have crossed an image border.
                            SetJunctions();
                        }
                        else
                        {
                            // Convex drags work in image pixels, so the pointer is mapped back
                            // first.
                            x = (x - transX) / scaleX;
                            y = (y - transY) / scaleY;
                            // ball0 sits at the start radius and end angle, so dragging it changes
                            // the end angle and the inner radius while the start angle and outer
                            // radius stay put.
                            if (ballId == 0)
                            {
                                float theta = CalTheta(x, y);
                                float diff = theta - roiStartTheta;
                                // The end angle must stay at least 15 degrees past the start and
                                // no further than maxTheta. For example, start -0.3 with pointer
                                // angle -0.2 gives a width of 0.1, so the angle becomes about
                                // -0.038.
                                if (diff < roiDiffThetaMinLimit)
                                {
                                    theta = roiDiffThetaMinLimit + roiStartTheta;
                                }
                                else if (theta > maxTheta)
                                {
                                    theta = maxTheta;
                                }

                                roiDiffTheta = theta - roiStartTheta;
                                // This local r shadows the field, and this.r here is the probe
                                // radius. The inner radius is held between the probe radius and
                                // the outer radius less the minimum depth.
                                float r = CalDist(x, y, convexOrigin.X, convexOrigin.Y);
                                float diffR2 = roiEndR - roiDepthMinLimit;
                                if (r < this.r)
                                {
                                    r = this.r;
                                }
                                else if (r > diffR2)
                                {
                                    r = diffR2;
                                }
                                // Adding the inner-radius change to the depth keeps the outer edge
                                // where it was.
                                roiDepth += roiStartR - r;
                                roiStartR = r;
                                // The helper returns start radius, end radius, start angle and end
                                // angle, which replace the local values. Depth and width are
                                // recomputed from them, and the handles are placed from the
                                // resulting polar values.
                                float[] roiLocation = presentOrPastValueHelper.updateConvexRoiLocation(usImgType
                                                                    , roiStartR, roiEndR, roiStartTheta
                                                                    , roiStartTheta + roiDiffTheta, 0);
                                roiStartR = roiLocation[0];
                                roiEndR = roiLocation[1];
                                roiStartTheta = roiLocation[2];
                                roiDiffTheta = roiLocation[3] - roiLocation[2];
                                roiDepth = roiEndR - roiStartR;
                                SetConvexBalls();
                            }
                            else if (ballId == 1)
                            {
                                // ball1 sits at the start radius and start angle. The end boundary
                                // stays fixed while the start angle moves; the -maxTheta limit is
                                // checked first, and the minimum width only when that limit is not
                                // hit.
                                float theta = CalTheta(x, y);

                                float oldRightBoundaryTheta = roiStartTheta + roiDiffTheta;
                                float diff2 = oldRightBoundaryTheta - theta;

                                float diff3 = -maxTheta;

                               if (theta < diff3)
                                {
                                    theta = diff3;
                                }
                                else if (diff2 < roiDiffThetaMinLimit)
                                {
                                    theta = oldRightBoundaryTheta - roiDiffThetaMinLimit;
                                }
                                roiStartTheta = theta;
                                roiDiffTheta = oldRightBoundaryTheta - theta;

                                float r = CalDist(x, y, convexOrigin.X, convexOrigin.Y);
                                float diffR2 = roiEndR - roiDepthMinLimit;
                                if (r < this.r)
                                {
                                    r = this.r;
                                }
                                else if (r > diffR2)
                                {
                                    r = diffR2;
                                }
                                roiDepth += roiStartR - r;
                                roiStartR = r;
                                float[] roiLocation = presentOrPastValueHelper.updateConvexRoiLocation(usImgType
                                                                    , roiStartR, roiEndR, roiStartTheta
                                                                    , roiStartTheta + roiDiffTheta, 1);
                                roiStartR = roiLocation[0];
                                roiEndR = roiLocation[1];
                                roiStartTheta = roiLocation[2];
                                roiDiffTheta = roiLocation[3] - roiLocation[2];
                                roiDepth = roiEndR - roiStartR;

                                SetConvexBalls();
                            }
                            else if (ballId == 2)
                            {
                                // ball2 sits at the end radius and start angle, so it moves the
                                // start angle as ball1 does and the outer radius as ball3 does.
                                float theta = CalTheta(x, y);
                                float oldRightBoundaryTheta = roiStartTheta + roiDiffTheta;
                                float diff2 = oldRightBoundaryTheta - theta;

                                float diff3 = -maxTheta;

                                if (theta < diff3)
                                {
                                    theta = diff3;
                                }
                                else if (diff2 < roiDiffThetaMinLimit)
                                {
                                    theta = oldRightBoundaryTheta - roiDiffThetaMinLimit;
                                }
                                roiStartTheta = theta;
                                roiDiffTheta = oldRightBoundaryTheta - theta;
                                // The outer radius is held between the inner radius plus the
                                // minimum depth and maxEndRho, the distance to the image edge the
                                // sector opens toward.
                                float r = CalDist(x, y, convexOrigin.X, convexOrigin.Y);
                                float diffR2 = roiStartR + roiDepthMinLimit;
                                float diffR3 = maxEndRho;
                                if (r < diffR2)
                                {
                                    r = diffR2;
                                }
                                else if (r > diffR3)
                                {
                                    r = diffR3;
                                }
                                roiDepth = r - roiStartR;
                                roiEndR = roiStartR + roiDepth;
                                float[] roiLocation = presentOrPastValueHelper.updateConvexRoiLocation(usImgType
                                                                    , roiStartR, roiEndR, roiStartTheta
                                                                    , roiStartTheta + roiDiffTheta, 2);
                                roiStartR = roiLocation[0];
                                roiEndR = roiLocation[1];
                                roiStartTheta = roiLocation[2];
                                roiDiffTheta = roiLocation[3] - roiLocation[2];
                                roiDepth = roiEndR - roiStartR;
                                SetConvexBalls();
                            }
                            else if (ballId == 3)
                            {
                                // ball3 sits at the end radius and end angle, combining ball0's
                                // angle rule with ball2's radius rule.
                                float theta = CalTheta(x, y);
                                float diff = theta - roiStartTheta;
                                if (diff < roiDiffThetaMinLimit)
                                {
                                    theta = roiDiffThetaMinLimit + roiStartTheta;
                                }
                                else if (theta > maxTheta)
                                {
                                    theta = maxTheta;
                                }
                                roiDiffTheta = theta - roiStartTheta;
                                float r = CalDist(x, y, convexOrigin.X, convexOrigin.Y);
                                float diffR2 = roiStartR + roiDepthMinLimit;
                                float diffR3 = maxEndRho;
                                if (r < diffR2)
                                {
                                    r = diffR2;
                                }
                                else if (r > diffR3)
                                {
                                    r = diffR3;
                                }
                                roiDepth = r - roiStartR;
                                roiEndR = roiStartR + roiDepth;
                                float[] roiLocation = presentOrPastValueHelper.updateConvexRoiLocation(usImgType
                                                                    , roiStartR, roiEndR, roiStartTheta
                                                                    , roiStartTheta + roiDiffTheta, 3);
                                roiStartR = roiLocation[0];
                                roiEndR = roiLocation[1];
                                roiStartTheta = roiLocation[2];
                                roiDiffTheta = roiLocation[3] - roiLocation[2];
                                roiDepth = roiEndR - roiStartR;
                                SetConvexBalls();
                            }
                        }
                    }
                    break;
                // Release publishes the final ROI to the helper. touchMode is not cleared, so the
                // return value still reports whether this gesture was active.
                case AppConstant.MotionEvent.Up:
                    if (r == 0)
                    {
                        SetLinearRoiData();
                    }
                    else
                    {
                        SetConvexRoiData();
                    }
                    break;
            }
            return (touchMode != TouchMode.NONE);
        }



        /// <summary>
        /// Distance from ball0 to ball3. For the linear ROI that is the slanted left edge; for
        /// example, height 80 with tangent 0.75 gives 100. For the sector it is the radial depth
        /// along the end angle.
        /// </summary>
        public float GetROIHeight()
        {
            return CalDist(ball0.GetX(), ball0.GetY(), ball3.GetX(), ball3.GetY());
        }

        /// <summary>
        /// Moves the parallelogram by an image-pixel delta. The vertical move is clamped and
        /// applied first, so the horizontal limits use the new top y. For a positive tangent the
        /// top edge is kept between x = y*tan and the image width. For a non-positive tangent it is
        /// kept between 0 and W - y*|tan|; for example, tangent 0.5 at top y 100 requires ball0.x
        /// of at least 50.
        /// </summary>
        private void MoveLinearRoi(float diffX, float diffY)
        {
            float minX, maxX, minY, maxY;
            minY = -ball0.GetY();

            maxY = (float)(presentOrPastValueHelper.getImageHeightPxValue(usImgType) / Math.Sqrt(1f + presentOrPastValueHelper.getColorAngleTanValue(usImgType) * presentOrPastValueHelper.getColorAngleTanValue(usImgType)) - ball2.GetY());
            if (diffY < minY)
            {
                diffY = minY;
            }
            else if (diffY > maxY)
            {
                diffY = maxY;
            }
            ball0.AddY(diffY);
            ball1.AddY(diffY);
            ball2.AddY(diffY);
            ball3.AddY(diffY);
            minX = ball0.GetY() * presentOrPastValueHelper.getColorAngleTanValue(usImgType) - ball0.GetX();
            maxX = ball1.GetY() * presentOrPastValueHelper.getColorAngleTanValue(usImgType) - ball1.GetX() + presentOrPastValueHelper.getImageWidthPxValue(usImgType);
            if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) <= 0)
            {
                if (minX < -ball0.GetX())
                {
                    minX = -ball0.GetX();
                }
            }
            else
            {
                if (maxX > presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ball1.GetX())
                {
                    maxX = presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ball1.GetX();
                }
            }
            if (diffX < minX)
            {
                diffX = minX;
            }
            else if (diffX > maxX)
            {
                diffX = maxX;
            }
            // The width is capped so the top edge fits in the room left by the skew, and the right
            // corners are rebuilt from the left ones. This way the shape is corrected even if
            // earlier steps let it grow too wide.
            float orgLenOfWidth = ball1.GetX() - ball0.GetX();
            if (orgLenOfWidth > presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ball0.GetY() * Math.Abs(presentOrPastValueHelper.getColorAngleTanValue(usImgType)))
            {
                orgLenOfWidth = (float)(presentOrPastValueHelper.getImageWidthPxValue(usImgType) - ball0.GetY() * Math.Abs(presentOrPastValueHelper.getColorAngleTanValue(usImgType)));
            }
            ball0.AddX(diffX);
            ball1.SetX(ball0.GetX() + orgLenOfWidth);
            ball3.AddX(diffX);
            ball2.SetX(ball3.GetX() + orgLenOfWidth);
        }
        /// <summary>
        /// Moves the sector so its middle follows the pointer while keeping its depth and angular
        /// width. The middle angle is clamped so both edges stay within the maxTheta range. The
        /// middle radius is clamped so the inner edge stays at or beyond the probe radius and the
        /// outer edge within maxEndRho.
        /// </summary>
        private void MoveConvexRoi(float newMidX, float newMidY)
        {
            float theta = CalTheta(newMidX, newMidY);
            float diffI = -maxTheta;
            float halfDiffTheta = roiDiffTheta / 2;
            if (theta - halfDiffTheta < diffI)
            {
                theta = diffI + halfDiffTheta;
            }
            else if (theta + halfDiffTheta > maxTheta)
            {
                theta = maxTheta - halfDiffTheta;
            }
            float rho = CalDist(newMidX, newMidY, convexOrigin.X, convexOrigin.Y);
            float halfDepth = roiDepth / 2;
            // newRhoStart is the outer radius the move would give, and newRhoEnd is the smallest
            // allowed outer radius, probe radius plus depth. For example, r 50, depth 100 and
            // middle radius 80 give 130, below 150, so the middle becomes 100 and the inner edge
            // 50.
            float newRhoStart = rho + halfDepth;
            float newRhoEnd = r + roiDepth;
            if (newRhoStart < newRhoEnd)
            {
                rho = newRhoEnd - halfDepth;
            }
            else if (newRhoStart > maxEndRho)
            {
                rho = maxEndRho - halfDepth;
            }
            // The radii and start angle are recomputed around the new middle, then the stored
            // middle and the handles are refreshed so the next step starts from them.
            SetParamsByMidRoi(startMovingArc, rho, theta);
            SetConvexMidRoi();
            SetConvexBalls();
        }

        /// <summary>
        /// Top-left and bottom-right plus the tangent are enough to rebuild the parallelogram, as
        /// the drag code does with the helper's reply.
        /// </summary>
        public void SetLinearRoiData()
        {
            presentOrPastValueHelper.setLinearRoiData(usImgType, ball0.GetX(), ball0.GetY(),
                                         ball2.GetX(), ball2.GetY(), presentOrPastValueHelper.getColorAngleTanValue(usImgType));
        }
        /// <summary>
        /// The helper receives the radii and the start and end angles; the end angle is the start
        /// plus the width.
        /// </summary>
        private void SetConvexRoiData()
        {
            presentOrPastValueHelper.setConvexRoiData(usImgType, roiStartR, roiEndR, roiStartTheta, roiStartTheta + roiDiffTheta);
            double roiEndTheta = roiStartTheta + roiDiffTheta;
        }

        /// <summary>
        /// Inverse of SetCoordinate: dx = rho*sin(theta) and |dy| = rho*|cos(theta)|, so
        /// atan(dx/|dy|) recovers theta in (-pi/2, pi/2) whether or not the image is mirrored. A
        /// point level with the origin gives a float division by zero and so plus or minus pi/2.
        /// </summary>
        private float CalTheta(float x, float y)
        {
            float dx = convexOrigin.X - x;
            float dy = Math.Abs(y - convexOrigin.Y);
            return AtanF(dx / dy);
        }

        /// <summary>
        /// Tests a screen point against the ROI. The linear case shifts the top edge's x range by
        /// the skew at the pointer's height; for example, tangent 0.5 and 40 pixels below the top
        /// shift the range right by 20. The sector case maps the point to image pixels and checks
        /// its radius and angle against the ROI's ranges.
        /// </summary>
        private bool IsInside(float x, float y, float[] values)
        {
            float transX = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float transY = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];

            float b0x = ball0.GetX() * scaleX + transX;
            float b0y = ball0.GetY() * scaleY + transY;
            float b1x = ball1.GetX() * scaleX + transX;
            float b1y = ball1.GetY() * scaleY + transY;
            float b2x = ball2.GetX() * scaleX + transX;
            float b2y = ball2.GetY() * scaleY + transY;
            float b3x = ball3.GetX() * scaleX + transX;
            float b3y = ball3.GetY() * scaleY + transY;
            if (r == 0)
            {
                if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) == 0 && x >= b0x && x <= b1x && y >= b0y && y <= b2y)
                {
                    return true;
                }
                else if ((y < b0y) || (y > b2y))
                {
                    return false;
                }
                else
                {
                    float deltaX = 0;
                    deltaX = (y - b0y) * presentOrPastValueHelper.getColorAngleTanValue(usImgType);
                    if (x >= b0x + deltaX && x <= b1x + deltaX)
                    {
                        return true;
                    }
                }
            }
            else
            {
                x = (x - transX) / scaleX;
                y = (y - transY) / scaleY;
                float rho = CalDist(x, y, convexOrigin.X, convexOrigin.Y);
                if ((rho < roiStartR) || (rho > roiEndR))
                {
                    return false;
                }

                float theta = CalTheta(x, y);
                if (theta >= roiStartTheta && theta <= roiStartTheta + roiDiffTheta)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Horizontal offset that an edge at the color angle gains over the given vertical height.
        /// </summary>
        private float CalDeltaXByAngle(float roiHeight)
        {
            return roiHeight * presentOrPastValueHelper.getColorAngleTanValue(usImgType);
        }
        /// <summary>
        /// The middle point lies at half depth and half angular width.
        /// </summary>
        private void SetConvexMidRoi()
        {
            SetCoordinate(roiStartR + roiDepth / 2, roiStartTheta + roiDiffTheta / 2, ref convexMidRoi);
        }
        /// <summary>
        /// Polar to image pixels around convexOrigin. For example, origin (200,0), radius 100 and
        /// angle 30 degrees give (150, 86.6); mirrored, y becomes -86.6. Passing ref writes
        /// straight into a Ball's point field.
        /// </summary>
        private void SetCoordinate(float rho, float theta, ref PointF p)
        {
            p.X = convexOrigin.X - rho * SinF(theta);
            p.Y = convexOrigin.Y + rho * CosF(theta) * UDSign;
        }
        /// <summary>
        /// Depth and angular width are kept, so only the radii and the start angle change; the end
        /// angle follows from the unchanged width.
        /// </summary>
        private void SetParamsByMidRoi(float arc, float rho, float theta)
        {
            float halfDepth = roiDepth / 2;
            roiStartR = rho - halfDepth;
            roiEndR = rho + halfDepth;
            float halfDiffTheta = roiDiffTheta / 2;
            roiStartTheta = theta - halfDiffTheta;
        }

        /// <summary>
        /// Fixed corner mapping used by the drag code: ball0 is the inner radius at the end angle,
        /// ball1 the inner radius at the start angle, ball2 the outer radius at the start angle,
        /// and ball3 the outer radius at the end angle.
        /// </summary>
        private void SetConvexBalls()
        {
            float roiEndTheta = roiStartTheta + roiDiffTheta;
            SetCoordinate(roiStartR, roiEndTheta, ref ball0.point);
            SetCoordinate(roiStartR, roiStartTheta, ref ball1.point);
            SetCoordinate(roiEndR, roiStartTheta, ref ball2.point);
            SetCoordinate(roiEndR, roiEndTheta, ref ball3.point);
        }

        /// <summary>
        /// A zero radius puts the view in linear mode. For a sector, the arc used when a move
        /// begins is recomputed from the current end radius and width.
        /// </summary>
        public void SetParams(float originXPx, float originYPx, float rPx)
        {
            r = rPx;
            convexOrigin.X = originXPx;
            convexOrigin.Y = originYPx;
            float theta = presentOrPastValueHelper.getThetaValue(usImgType);
            maxTheta = theta;
            maxDeltaTheta = theta;
            if (r != 0)
            {
                startMovingArc = CalArc(roiEndR, roiDiffTheta);
            }
        }

        /// <summary>
        /// Returns 0 before Init fills the handle list. The linear centre is the midpoint of the
        /// diagonal ball0 to ball2, which is the centre of a parallelogram.
        /// </summary>
        public float GetRoiCenterX()
        {
            float x = 0;

            if (balls.Count < 4)
            {
                return x;
            }

            if (r == 0)
            {
                x = ((GetBallX(0) + GetBallX(2)) / 2);
            }
            else
            {
                x = convexMidRoi.X;
            }

            return x;
        }

        /// <summary>
        /// Same rules as GetRoiCenterX, for the y coordinate.
        /// </summary>
        public float GetRoiCenterY()
        {
            float y = 0;

            if (balls.Count < 4)
            {
                return y;
            }

            if (r == 0)
            {
                y = ((GetBallY(0) + GetBallY(2)) / 2);
            }
            else
            {
                y = convexMidRoi.Y;
            }

            return y;
        }

        /// <summary>
        /// Ids 0 to 3 index the list in the order Init built it; any other id makes the List
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public float GetBallX(int id)
        {
            return balls[id].point.X;
        }

        public void SetBallX(int id, float x)
        {
            balls[id].point.X = x;
        }

        public float GetBallY(int id)
        {
            return balls[id].point.Y;
        }

        public void SetBallY(int id, float y)
        {
            balls[id].point.Y = y;
        }

        public float GetRoiStartTheta()
        {
            return roiStartTheta;
        }
        /// <summary>
        /// Radius halfway through the sector's depth.
        /// </summary>
        public float GetRoiMidR()
        {
            return roiStartR + roiDepth / 2;
        }

        /// <summary>
        /// Only the field changes; the handles and middle point move at the next convex update.
        /// </summary>
        public void SetRoiStartTheta(float roiStartTheta)
        {
            this.roiStartTheta = roiStartTheta;
        }

        public float GetRoiDiffTheta()
        {
            return roiDiffTheta;
        }

        public float GetR()
        {
            return r;
        }
        /// <summary>
        /// Vertical distance a slanted edge covers per unit of horizontal travel.
        /// </summary>
        private float GetColorAngleCot()
        {
            return 1 / presentOrPastValueHelper.getColorAngleTanValue(usImgType);
        }

        /// <summary>
        /// Finds where a slanted edge crosses the image border, for OnDraw's clipped outline. For
        /// example, tangent 0.5, width 400 and ball1 at (380,100) put the right edge at x = 400
        /// after 20/0.5 = 40 pixels down, so junction0 is (400,140). junction1 is the left edge's
        /// crossing when ball3 is outside, or the bottom edge's border point when only ball2 is.
        /// </summary>
        private void SetJunctions()
        {
            float width = presentOrPastValueHelper.getImageWidthPxValue(usImgType);
            float fillWidthByBall2 = 0, fillWidthByBall3 = 0;
            if (presentOrPastValueHelper.getColorAngleTanValue(usImgType) > 0)
            {
                if (ball3.GetX() > width)
                {
                    junction0.SetX(width);
                    fillWidthByBall2 = (float)Math.Abs(GetColorAngleCot() * (width - ball1.GetX()));
                    junction0.SetY(ball1.GetY() + fillWidthByBall2);
                    junction1.SetX(width);
                    fillWidthByBall3 = (float)Math.Abs(GetColorAngleCot() * (ball3.GetX() - width));
                    junction1.SetY(ball2.GetY() - fillWidthByBall3);
                }
                else if (ball2.GetX() > width)
                {
                    junction0.SetX(width);
                    fillWidthByBall2 = (float)Math.Abs(GetColorAngleCot() * (width - ball1.GetX()));
                    junction0.SetY(ball1.GetY() + fillWidthByBall2);
                    junction1.SetX(width);
                    junction1.SetY(ball2.GetY());
                }
            }
            else
            {
                // A negative or zero tangent uses the left border x = 0. junction0 is where the
                // left edge from ball0 reaches it, and junction1 is where the right edge from
                // ball2 reaches it, or the bottom edge's border point when only ball3 is outside.
                if (ball2.GetX() < 0)
                {
                    junction0.SetX(0);
                    fillWidthByBall2 = (float)Math.Abs(GetColorAngleCot() * (ball0.GetX() - 0));
                    junction0.SetY(ball1.GetY() + fillWidthByBall2);
                    junction1.SetX(0);
                    fillWidthByBall3 = (float)Math.Abs(GetColorAngleCot() * (0 - ball2.GetX()));
                    junction1.SetY(ball2.GetY() - fillWidthByBall3);
                }
                else if (ball3.GetX() < 0)
                {
                    junction0.SetX(0);
                    fillWidthByBall2 = (float)Math.Abs(GetColorAngleCot() * (ball0.GetX() - 0));
                    junction0.SetY(ball1.GetY() + fillWidthByBall2);
                    junction1.SetX(0);
                    junction1.SetY(ball2.GetY());
                }
            }
        }

        /// <summary>
        /// PointF is a struct, so these getters return copies and changing them does not move a
        /// handle.
        /// </summary>
        public PointF getROIBall0()
        {
            return ball0.getPointF();
        }
        public PointF getROIBall1()
        {
            return ball1.getPointF();
        }
        public PointF getROIBall2()
        {
            return ball2.getPointF();
        }
        public PointF getROIBall3()
        {
            return ball3.getPointF();
        }
        public float getROIDiffTheta()
        {
            return roiDiffTheta;
        }
        public float getROIStartTheta()
        {
            return roiStartTheta;
        }
        public float getROIDepth()
        {
            return roiDepth;
        }
        public float getROIStartR()
        {
            return roiStartR;
        }
        public float getROIEndR()
        {
            return roiEndR;
        }
        /// <summary>
        /// One corner handle. point is a public field so SetConvexBalls can pass it by ref and have
        /// the handle updated in place. The bitmap is shared by all four handles.
        /// </summary>
        private class Ball
        {
            public Bitmap bitmap;
            public PointF point;
            public int id;


            public Ball(Bitmap bitmap, PointF point, int id)
            {
                this.id = id;
                this.bitmap = bitmap;
                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return this.bitmap.Width;
            }

            public int GetHeightOfBall()
            {
                return this.bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public float GetX()
            {
                return point.X;
            }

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

            public int GetID()
            {
                return id;
            }

            public void AddY(float y)
            {
                point.Y += y;
            }

            public void AddX(float x)
            {
                point.X += x;
            }
            /// <summary>
            /// Returns a copy of the struct, not a reference to the handle's position.
            /// </summary>
            public PointF getPointF()
            {
                return point;
            }
        };

        /// <summary>
        /// A border point for the clipped linear outline, written by SetJunctions and read by
        /// OnDraw.
        /// </summary>
        private class Junction
        {
            private PointF point;
            private int id;
            public Junction(PointF point, int id)
            {
                this.id = id;
                this.point = point;
            }
            public float GetX()
            {
                return point.X;
            }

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

            public int GetID()
            {
                return id;
            }

            public void AddY(float y)
            {
                point.Y += y;
            }

            public void AddX(float x)
            {
                point.X += x;
            }
        };
    }
}
