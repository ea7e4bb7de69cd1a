/*
 * Shows a body-mark image with an angle indicator in one of two roles chosen by InitialLayout: an
 * adjust view with a slider track under the image and a confirm button, and a small view that only
 * displays. The indicator position, lengths and angle live in static fields, so every instance
 * shares them. The adjust view writes them on presses and drags, and a small view's SetBitmap
 * scales them into the smallImage copies, which needs the adjust view to have loaded an image
 * first. Dragging the knob along the track sets the angle when the control repaints, and dragging
 * on the image moves the indicator center; both raise eventBodymarkViewOnPaintTriggerHandler.
 * getSmallBodyMarkInfo and get_Small_Image_Angle hand the small-view geometry to other code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Bodymark
{
    public partial class BodymarkView : UserControl
    {
        /// <summary>
        /// Hit radius in pixels around the knob center: a press counts as grabbing the knob only
        /// when it lands strictly closer than this.
        /// </summary>
        public int moveRadius = 15;
        public int mBodyMarkViewID = BODYMARK_ADJUST_VIEW;
        /// <summary>
        /// Path of the last loaded image, kept per instance. SetBitmap falls back to it on an empty
        /// argument and compares against it to decide whether to rebuild the layout.
        /// </summary>
        public string bodymarkImagePath_pre = "";

        // This constant indicates the adjust bodymark view
        public static int BODYMARK_ADJUST_VIEW = 0;
        // This constant indicates the small bodymark view
        public static int BODYMARK_SMALL_VIEW = 1;

        /// <summary>
        /// Shared by all instances: the angle is in radians and the indicator values are
        /// picture-box pixels written by the adjust view; the smallImage copies are derived from
        /// them by a small view.
        /// </summary>
        public static double tracker_bar_angle = 0;
        public static double tracker_bar_smallImage_angle = 0;
        public static int indicator_centerX = 0;
        public static int indicator_centerY = 0;
        public static int indicator_smallImage_centerX = 0;
        public static int indicator_smallImage_centerY = 0;
        public static int indicator_half_length = 0;
        public static int indicator_smallImage_half_length = 0;
        public static int indicator_circle_half_length = 0;
        public static int indicator_smallImage_circle_half_length = 0;
        /// <summary>
        /// Slider knob center in this control's pixels; unlike the indicator values these belong to
        /// each instance.
        /// </summary>
        public int tracker_bar_centerX;
        public int tracker_bar_centerY;

        /// <summary>
        /// Both flags are static; SetBitmap always leaves isLoadedOnce true, and only Reset clears
        /// it again.
        /// </summary>
        public static bool isLoadedOnce = false;
        public static bool isLoadedInFreeze = false;

        /// <summary>
        /// Adjust-view height at the last layout rebuild, the base that zoom factors are measured
        /// against.
        /// </summary>
        public static int isLoadedAdjustViewOnceHeight = 0;
        /// <summary>
        /// Adjust height divided by that base height, reset to 1 on each rebuild.
        /// </summary>
        public static float zoomScaleAdjustView = 1;
        public static float zoomScaleSmallView = 0;

        /// <summary>
        /// Last adjust height seen by SetBitmap; a change triggers rescaling. It starts at 0, so
        /// the first load always enters the rescale branch, where the step is 1 and nothing moves.
        /// </summary>
        public static int AdjustViewHeight = 0;

        /// <summary>
        /// One drag flag for the knob and one for the indicator; each is set by its own MouseDown
        /// and cleared by its own MouseUp.
        /// </summary>
        public bool bBodymarkViewMouseDown;
        public bool bPictureBoxBodymarkViewMouseDown;

        public BodymarkView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sizes the picture box to 80% of the control and centers it horizontally, placing it
        /// vertically at a quarter of the spare height instead of half. Example: a 500×400 control
        /// gives a 400×320 picture box at x = 50, y = 40 − 20 = 20. Every value comes from Width
        /// and Height, so this must run after the control has its final size.
        /// </summary>
        public void InitialLayout(int bodymarkViewID)
        {
            mBodyMarkViewID = bodymarkViewID;

            pictureBox_bodymarkview.Size = new Size((int)(this.Width*0.8),(int)(this.Height*0.8));

            int pictureBoxBodyMarkViewLocation_x = (this.Width - pictureBox_bodymarkview.Width) / 2;
            int pictureBoxBodyMarkViewLocation_y = ((this.Height - pictureBox_bodymarkview.Height) / 2) 
                - ((this.Height - pictureBox_bodymarkview.Height) / 4);

            pictureBox_bodymarkview.Location = new Point(pictureBoxBodyMarkViewLocation_x, pictureBoxBodyMarkViewLocation_y);

            if (mBodyMarkViewID == BODYMARK_ADJUST_VIEW)
            {
                // The confirm button becomes a square 5% of the height, pinned to the top-right
                // corner; height 400 gives 20×20 at x = Width − 20.
                pictureBox_confirm.Size = new Size((int)(this.Height * 0.05), (int)(this.Height * 0.05));

                int pictureBoxconfirmLocation_x = this.Width - pictureBox_confirm.Width;
                int pictureBoxconfirmLocation_y = 0;

                pictureBox_confirm.Location = new Point(pictureBoxconfirmLocation_x, pictureBoxconfirmLocation_y);
            }

            // If the view is BODYMARK_SMALL_VIEW, it should not have any background images. 
            if (mBodyMarkViewID == BODYMARK_SMALL_VIEW)
            {
                this.BackgroundImage = null;
                pictureBox_confirm.Visible = false;
                // Repaint so the indicator is drawn from the small-view values.
                pictureBox_bodymarkview.Invalidate();
            }

        }

        /// <summary>
        /// Clears the remembered path and the shared flags, so the next SetBitmap treats any image
        /// as new and rebuilds the adjust layout. Because the flags are static, this affects every
        /// instance; the indicator values stay until that rebuild.
        /// </summary>
        public void Reset()
        {
            bodymarkImagePath_pre = "";
            isLoadedOnce = false;
            isLoadedInFreeze = false;
            pictureBox_bodymarkview.Image = null;
            pictureBox_bodymarkview.Invalidate();
        }

        /// <summary>
        /// Loads the image, then updates the shared geometry for this role. In the adjust view, a
        /// new path resets the knob, indicator, angle and zoom, and a height change rescales the
        /// stored positions. In the small view, the adjust values are scaled into the smallImage
        /// copies.
        /// </summary>
        public void SetBitmap(string bodymarkImagePath)
        {
            // If this function is called in freeze mode, the first parameter string should be zero.
            if (bodymarkImagePath.Length == 0)
            {
                // An empty argument reuses the previous path; with no previous path the call
                // returns and the current image stays.
                bodymarkImagePath = bodymarkImagePath_pre;
                if (bodymarkImagePath.Length == 0)
                {
                    return;
                }
            }

            // The file is read again even when the path is unchanged.
            pictureBox_bodymarkview.Image = Image.FromFile(bodymarkImagePath);
            pictureBox_bodymarkview.Invalidate();

            // Any repeated loading of the same bodymark will not reset the UI layout
            // If the bodymark is changed, the bodymark UI will be reset.
            if (bodymarkImagePath_pre.Equals(bodymarkImagePath))
            {
                isLoadedOnce = true;
            }
            else
            {
                isLoadedOnce = false;
                bodymarkImagePath_pre = bodymarkImagePath;
            }

            // Only a new path in the adjust view rebuilds the defaults from the current size: knob
            // at 10% width on the track at 90% height, indicator at 5% width and mid height, half
            // length 10% and circle offset 12% of height. Example: 400×500 gives knob (40, 450),
            // indicator (20, 250), lengths 50 and 60.
            if ((!isLoadedOnce) && (mBodyMarkViewID == BODYMARK_ADJUST_VIEW))
            {
                isLoadedAdjustViewOnceHeight = Height;
                tracker_bar_centerX = (int)(Width * 0.1);
                tracker_bar_centerY = (int)(Height * 0.9);

                indicator_centerX = (int)(Width * 0.05);
                indicator_centerY = (int)(Height * 0.5);
                indicator_half_length = (int)(Height * 0.1);
                indicator_circle_half_length = (int)(Height * 0.12);

                tracker_bar_angle = 0;
                zoomScaleAdjustView = 1;

                isLoadedOnce = true;
            }

            // The step between the previous and the new zoom is applied, not the total zoom,
            // because the stored positions are already scaled. Example: base 500 and height 600
            // give zoom 1.2 and step 1.2, so indicator (20, 250) becomes (24, 300); returning to
            // 500 applies step 1/1.2. Each step truncates to whole pixels.
            if ((mBodyMarkViewID == BODYMARK_ADJUST_VIEW) && (AdjustViewHeight != Height))
            {
                AdjustViewHeight = Height;
                float zoomScaleAdjustView_pre = zoomScaleAdjustView;
                zoomScaleAdjustView = (float)Height / isLoadedAdjustViewOnceHeight;
                float zoomStep = zoomScaleAdjustView / zoomScaleAdjustView_pre;

                int tracker_bar_centerX_pre = tracker_bar_centerX;
                int tracker_bar_centerY_pre = tracker_bar_centerY;
                int indicator_centerX_pre = indicator_centerX;
                int indicator_centerY_pre = indicator_centerY;
                int indicator_half_length_pre = indicator_half_length;
                int indicator_circle_half_length_pre = indicator_circle_half_length;

                tracker_bar_centerX = (int)(tracker_bar_centerX_pre * zoomStep);
                tracker_bar_centerY = (int)(tracker_bar_centerY_pre * zoomStep);
                indicator_centerX = (int)(indicator_centerX_pre * zoomStep);
                indicator_centerY = (int)(indicator_centerY_pre * zoomStep);
                indicator_half_length = (int)(indicator_half_length_pre * zoomStep);
                indicator_circle_half_length = (int)(indicator_circle_half_length_pre * zoomStep);
            }
            else if (mBodyMarkViewID == BODYMARK_SMALL_VIEW)
            {
                // The small view maps the adjust view's coordinates by its own height relative to
                // the base height, divided by the adjust zoom. The ratio is taken against
                // isLoadedAdjustViewOnceHeight, so the adjust view must have loaded first, or the
                // result is a division by zero (infinity).
                zoomScaleSmallView = (float)Height / isLoadedAdjustViewOnceHeight / zoomScaleAdjustView;
                // Example: base 500, adjust zoom 1.2 and small height 150 give 150 / 500 / 1.2 =
                // 0.25, so indicator (24, 300) maps to (6, 75); the angle is copied unchanged.
                indicator_smallImage_centerX = (int)(indicator_centerX * zoomScaleSmallView);
                indicator_smallImage_centerY = (int)(indicator_centerY * zoomScaleSmallView);
                tracker_bar_smallImage_angle = tracker_bar_angle;
                indicator_smallImage_half_length = (int)(indicator_half_length * zoomScaleSmallView);
                indicator_smallImage_circle_half_length = (int)(indicator_circle_half_length * zoomScaleSmallView);
            }
        }

        // This function is used to paint
        // the angle indicator line in the pictureBox_bodymarkview
        private void pictureBox_bodymarkview_Paint(object sender, PaintEventArgs e)
        {
            Console.WriteLine("pictureBox_bodymarkview_Paint is called");

            // Pen width is 1% of this control's height, at least 1: height 150 gives 1, height 500
            // gives 5.
            int penWidth = Height / 100;
            if (penWidth < 1)
                penWidth = 1;

            Pen pen = new Pen(Color.FromArgb(4, 255, 247), penWidth);

            int r1x = 0;
            int r1y = 0;
            int r2x = 0;
            int r2y = 0;
            int r3x = 0;
            int r3y = 0;
            int r4x = 0;
            int r4y = 0;
            double angle = 0;

            // The small view uses the scaled copies and the adjust view the raw values; r2x and
            // r3x start as lengths and are later reused as endpoint x-coordinates.
            if (mBodyMarkViewID == BODYMARK_SMALL_VIEW)
            {
                r1x = indicator_smallImage_centerX;
                r1y = indicator_smallImage_centerY;
                angle = tracker_bar_smallImage_angle;
                r2x = indicator_smallImage_half_length;
                r3x = indicator_smallImage_circle_half_length;
            }
            else
            {
                r1x = indicator_centerX;
                r1y = indicator_centerY;
                angle = tracker_bar_angle;
                r2x = indicator_half_length;
                r3x = indicator_circle_half_length;
            }

            // Angle 0 points straight up: one segment runs from the center along (sin, −cos) times
            // the half length, the other the same length the opposite way, forming one line
            // through the center. Example: center (20, 250), length 50 and angle π/2 give ends
            // (70, 250) and (−30, 250).
            r4x = r1x + (int)(r2x * Math.Sin(angle));
            r4y = r1y - (int)(r2x * Math.Cos(angle));

            e.Graphics.DrawLine(pen, r1x, r1y, r4x, r4y);

            // r2y must be computed before r2x is overwritten, since both need the original half
            // length.
            r2y = r1y + (int)(r2x * Math.Cos(angle));
            r2x = r1x - (int)(r2x * Math.Sin(angle));

            e.Graphics.DrawLine(pen, r1x, r1y, r2x, r2y);

            // The circle sits on the same side as the second segment, at the circle offset from
            // the center, drawn with a 5-pixel radius.
            r3y = r1y + (int)(r3x * Math.Cos(angle));
            r3x = r1x - (int)(r3x * Math.Sin(angle));

            int circleBrushHalfLength = 5;

            e.Graphics.DrawEllipse(pen, r3x - circleBrushHalfLength, r3y - circleBrushHalfLength, 2 * circleBrushHalfLength, 2 * circleBrushHalfLength);
        }

        private void BodymarkView_Paint(object sender, PaintEventArgs e)
        {
            // If the class is used to initialize the small bodymark, return directly.
            if (mBodyMarkViewID == BODYMARK_SMALL_VIEW)
                return;

            // The knob is drawn with x clamped to 10%–90% of the width and y fixed on the track
            // line, wherever the mouse left tracker_bar_centerY.
            int tracker_bar_centerX_div = tracker_bar_centerX;
            int tracker_bar_centerY_div = (int)(Height * 0.9);

            if (tracker_bar_centerX_div < (int)(Width * 0.1))
            {
                tracker_bar_centerX_div = (int)(Width * 0.1);
            }
            else if (tracker_bar_centerX_div > (int)(Width * 0.9))
            {
                tracker_bar_centerX_div = (int)(Width * 0.9);
            }
            else
            {
                tracker_bar_centerX_div = tracker_bar_centerX;
            }

            // The track left of the knob is drawn thicker and lighter than the part to its right.
            Pen pen_drag_bar_1 = new Pen(Color.Gray, 8);
            e.Graphics.DrawLine(pen_drag_bar_1, (int)(Width * 0.1), (int)(Height * 0.9),
                tracker_bar_centerX_div, (int)(Height * 0.9));

            Pen pen_drag_bar_2 = new Pen(Color.DimGray, 4);
            e.Graphics.DrawLine(pen_drag_bar_2, tracker_bar_centerX_div, (int)(Height * 0.9),
                (int)(Width * 0.9), (int)(Height * 0.9));

            int circleBrushHalfLength = 15;
            Brush deepSkyBlueBrush = System.Drawing.Brushes.DeepSkyBlue;

            e.Graphics.FillEllipse(deepSkyBlueBrush, tracker_bar_centerX_div - circleBrushHalfLength,
                tracker_bar_centerY_div - circleBrushHalfLength, 2 * circleBrushHalfLength, 2 * circleBrushHalfLength);

            // The shared angle is set here, during painting, and maps the knob position linearly
            // onto 0 to 2π. Example: width 400 spans the track from 40 to 360, so a knob at 200
            // gives (200 − 40) / 320 × 2π = π.
            tracker_bar_angle =
                ((double)(tracker_bar_centerX_div - (int)(Width * 0.1)) / (Width * 0.8)) * 2 * Math.PI;

            Console.WriteLine("drag_bar _angle = {0}", tracker_bar_angle);
        }

        private void BodymarkView_MouseDown(object sender, MouseEventArgs e)
        {
            // Example: knob at (40, 450) and a press at (50, 455) give a distance of 11, under 15,
            // so the drag starts and the knob jumps to the press point.
            int dist_to_BranchBarLeft = (int)Math.Sqrt(((e.X - tracker_bar_centerX) * (e.X - tracker_bar_centerX))
                + ((e.Y - tracker_bar_centerY) * (e.Y - tracker_bar_centerY)));
            if (dist_to_BranchBarLeft < moveRadius)
            {
                tracker_bar_centerX = e.X;
                tracker_bar_centerY = e.Y;
            }
            else
            {
                return;
            }

            bBodymarkViewMouseDown = true;
            this.Invalidate();
            // Subscribers get the shared indicator center and the shared angle as they stand at
            // this point.
            eventBodymarkViewOnPaintTriggerHandler(indicator_centerX,
                    indicator_centerY, tracker_bar_angle);
        }

        private void BodymarkView_MouseMove(object sender, MouseEventArgs e)
        {
            if (bBodymarkViewMouseDown)
            {
                Console.WriteLine("Point = {0}, {1}", e.X, e.Y);

                // While dragging, y snaps to the track line and x is clamped to the track's
                // 10%–90% span, so the knob stays on the bar.
                tracker_bar_centerX = e.X;
                tracker_bar_centerY = (int)(Height * 0.9);

                if (tracker_bar_centerX < (int)(Width * 0.1))
                {
                    tracker_bar_centerX = (int)(Width * 0.1);
                }
                else if (tracker_bar_centerX > (int)(Width * 0.9))
                {
                    tracker_bar_centerX = (int)(Width * 0.9);
                }

                this.Invalidate();

                eventBodymarkViewOnPaintTriggerHandler(indicator_centerX,
                    indicator_centerY, tracker_bar_angle);
            }
        }

        private void BodymarkView_MouseUp(object sender, MouseEventArgs e)
        {
            bBodymarkViewMouseDown = false;
        }

        /// <summary>
        /// In the adjust view a press moves the indicator center to the press point in picture-box
        /// coordinates and starts a drag. In the small view it only raises the click event, so the
        /// drag flag stays false there and MouseMove has no effect.
        /// </summary>
        private void pictureBox_bodymarkview_MouseDown(object sender, MouseEventArgs e)
        {
            if (mBodyMarkViewID == BODYMARK_ADJUST_VIEW)
            {
                bPictureBoxBodymarkViewMouseDown = true;

                indicator_centerX = e.X;
                indicator_centerY = e.Y;

                Console.WriteLine("pictureBox_bodymarkview_MouseDown = {0}, {1}",
                    indicator_centerX, indicator_centerY);

                pictureBox_bodymarkview.Invalidate();
            }

            // If the view is given by BODYMARK_SMALL_VIEW, it should not move the indicator lines.
            // The mouse click on small BodyMark view will trigger the lager BodyMark View.
            if (mBodyMarkViewID == BODYMARK_ADJUST_VIEW)
            {
                eventBodymarkViewOnPaintTriggerHandler(indicator_centerX,
                indicator_centerY, tracker_bar_angle);
            }
            else
            {
                eventBodymarkViewClickHandler();
            }
        }

        private void pictureBox_bodymarkview_MouseMove(object sender, MouseEventArgs e)
        {
            if (bPictureBoxBodymarkViewMouseDown)
            {
                // The center follows the mouse without clamping, so it can leave the image area.
                indicator_centerX = e.X;
                indicator_centerY = e.Y;
                pictureBox_bodymarkview.Invalidate();
                if (mBodyMarkViewID == BODYMARK_ADJUST_VIEW)
                {
                    eventBodymarkViewOnPaintTriggerHandler(indicator_centerX,
                    indicator_centerY, tracker_bar_angle);
                }
            }
        }

        private void pictureBox_bodymarkview_MouseUp(object sender, MouseEventArgs e)
        {
            bPictureBoxBodymarkViewMouseDown = false;
        }

        private void pictureBox_confirm_Click(object sender, EventArgs e)
        {
            // Only forwards the click; nothing else changes here.
            eventBodymarkViewConfirmClickHandler();
        }

        public delegate void BodymarkViewConfirmClickHandler();
        /// <summary>
        /// The indicator center is in picture-box pixels and the angle in radians.
        /// </summary>
        public delegate void BodymarkViewOnPaintTriggerHandler(int indicator_centerX,
                int indicator_centerY, double drag_bar_angle);
        public delegate void BodymarkViewClickHandler();

        public event BodymarkViewConfirmClickHandler eventBodymarkViewConfirmClickHandler;
        public event BodymarkViewOnPaintTriggerHandler eventBodymarkViewOnPaintTriggerHandler;
        public event BodymarkViewClickHandler eventBodymarkViewClickHandler;

        // This function is to response the small bodymark image
        // in "ParameterTabControl"
        public bool HasBodyMarkSmallView()
        {
            // True once SetBitmap has loaded an image into this instance and Reset has not cleared
            // it.
            if (pictureBox_bodymarkview.Image == null)
            {
                return false;
            }
            else
                return true;
        }

        // This function is to send the angle of the smallBodymarkView
        // to "ParameterTabCOntrol".
        public double get_Small_Image_Angle()
        {
            // Radians, copied from the adjust angle by the last small-view SetBitmap.
            return tracker_bar_smallImage_angle;
        }

        // This function is to transmit the coordinage of the smallBodymarkView
        // to "ParameterTabCOntrol".
        public void getSmallBodyMarkInfo(out float start_x, out float start_y,
            out float end_x, out float end_y, out float cir_x, out float cir_y,
            out float bodyMarkR)
        {
            // Repeats the paint geometry with the small-view values: start is the (sin, −cos) end
            // of the line, end the opposite end, cir the circle center, and bodyMarkR the fixed
            // 5-pixel radius. Only static fields are read, so every instance returns the same
            // numbers.
            int r1x = indicator_smallImage_centerX;
            int r1y = indicator_smallImage_centerY;
            int r2x = indicator_smallImage_half_length;
            int r3x = indicator_smallImage_circle_half_length;
            double angle = tracker_bar_smallImage_angle;

            int r2y = 0;
            int r3y = 0;

            int r4x = r1x + (int)(r2x * Math.Sin(angle));
            int r4y = r1y - (int)(r2x * Math.Cos(angle));

            // As in painting, r2y is taken before r2x is reused as the x-coordinate.
            r2y = r1y + (int)(r2x * Math.Cos(angle));
            r2x = r1x - (int)(r2x * Math.Sin(angle));

            r3y = r1y + (int)(r3x * Math.Cos(angle));
            r3x = r1x - (int)(r3x * Math.Sin(angle));

            int circleBrushHalfLength = 5;

            start_x = r4x;
            start_y = r4y;
            end_x = r2x;
            end_y = r2y;
            cir_x = r3x;
            cir_y = r3y;
            bodyMarkR = circleBrushHalfLength;
        }
    }
}
