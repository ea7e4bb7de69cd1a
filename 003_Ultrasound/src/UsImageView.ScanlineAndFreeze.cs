/*
 * Handles M-mode scanline selection and the freeze layout of the ultrasound view. The paint
 * handler DrawScanlineMmode turns a stored mouse-down position into a scanline index for the
 * imaging library and draws the chosen line over the full image. For linear probes that line is
 * vertical; for other probes it is radial, running from a virtual apex above the image.
 * SetFreezeState records the freeze flag, lays out the tracker bar and the copy, upload and import
 * picture boxes for the current screen mode, and invalidates the full image so it repaints. Both
 * methods share mIsEnterFreeze: while it is set, the paint handler stops recomputing and redraws
 * the last stored line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DALVOVIK.Utility;
using static Ultrasound.CustomView.OBQ1ToQ4View;
using Ultrasound.Utils;
using Label = System.Windows.Forms.Label;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4Callback
    {
        #region 屬性设置、获取方法
        /// <summary>
        /// Paint handler that draws only when the library is in M mode and mUsImageMode is 0. It
        /// does nothing while mUIFeature is null. A click reaches it through
        /// mUsImageFull.bMouseDownMmodeScanline together with bMouseDown_x/bMouseDown_y. The flag
        /// is cleared here, so each click sends at most one scanline index to the library.
        /// </summary>
        public void DrawScanlineMmode(object sender, PaintEventArgs e)
        {
            if(mUIFeature == null)
            {
                return;
            }
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                if (mUIFeature.isLinear())
                {
                    if (mUsImageMode == 0)
                    {
                        // For linear probes the flag is cleared even while frozen, so a click made
                        // during freeze is dropped rather than applied later.
                        if (mUsImageFull.bMouseDownMmodeScanline)
                        {
                            mUsImageFull.bMouseDownMmodeScanline = false;

                            if (!mIsEnterFreeze)
                            {
                                int x = 0;
                                int depth = 0;
                                
                                // The click x is taken relative to the image's left edge. The
                                // displayed image width is used as the span it is scaled against.
                                x = mUsImageFull.bMouseDown_x - us_image.Location.X;
                                depth = us_image.Width;
                                // Scales the fraction of the image width to the element count. For
                                // example, 128 elements, width 640 and x 160 give 128*160/640 =
                                // 32. The int cast truncates.
                                int nRLH = (int)((float)LibManager.libGetElement() * (float)x / (float)depth);
                                // Both library setters receive the same index.
                                LibManager.libSetScanlineMmode(nRLH);
                                LibManager.libSetScanlineMmode_v(nRLH);
                            }
                        }
                        
                        Graphics g = e.Graphics;

                        Pen pen = new Pen(Color.LimeGreen, 3);

                        // When not frozen, the line follows the last mouse-down x on every
                        // repaint, even without a new click. When frozen, M_scanline_x/y keep
                        // their values, so the frozen image keeps its line.
                        if (!mIsEnterFreeze)
                        {
                            mUsImageFull.M_scanline_x = mUsImageFull.bMouseDown_x;
                            mUsImageFull.M_scanline_y = mUsImageFull.us_image_full.Height;
                        }

                        // Vertical line from the top of the control down to the stored height,
                        // which is the full image's height when it was last updated.
                        g.DrawLine(pen, mUsImageFull.M_scanline_x, 0, mUsImageFull.M_scanline_x, mUsImageFull.M_scanline_y);
                    }
                }
                else
                {
                    if (mUsImageMode == 0)
                    {
                        // In the curved branch, the geometry and the click flag are handled only
                        // when not frozen. A click during freeze therefore leaves the flag set,
                        // and it is applied on the first paint after unfreezing, using the mouse
                        // coordinates held at that time.
                        if (!mIsEnterFreeze)
                        {
                            // The product R*cos(theta) is subtracted from R, so t = R(1 - cos
                            // theta)/10 is the extra depth that the fan's outer edge adds below
                            // the arc's top. Adding it to depth makes the ruler height cover the
                            // whole fan.
                            float t = (float)(LibManager.libGetProbeRadius_Ex() - LibManager.libGetProbeRadius_Ex() * Math.Cos(LibManager.libGetTheta())) / 10;

                            // Pixels per depth unit. The 0.01 keeps the divisor above zero when
                            // depth and t are both zero. For example, height 500, depth 10 and t
                            // 0.99 give about 45.45.
                            float res = (float)(pictureBox_ruler_l_side.Height / (LibManager.libGetDepth() + t + 0.01));

                            // Probe radius converted to pixels with the same scale; the apex lies
                            // this far from the arc.
                            int L = (int)(res * LibManager.libGetProbeRadius_Ex() / 10);
                            int x = 0;
                            int h = 0;
                            float theta1 = 0;

                            // Splits at the image's horizontal centre, so x is always the
                            // non-negative distance from the centre line. The side then decides
                            // the sign in the endpoint formulas and in the index mapping.
                            if (mUsImageFull.bMouseDown_x <= us_image.Location.X + us_image.Width / 2)
                            {
                                x = us_image.Width / 2 - (mUsImageFull.bMouseDown_x - us_image.Location.X);
                                // Vertical distance from the virtual apex, which sits L*cos(theta)
                                // above the image top. theta1 is then the click's angle off the
                                // centre line.
                                h = mUsImageFull.bMouseDown_y + (int)(L * Math.Cos(LibManager.libGetTheta()));
                                //點(bMouseDown_x, bMouseDown_y)與掃描線中心交點間的夾角
                                theta1 = (float)Math.Atan(x / (float)h);

                                // The start point lies on the probe arc at radius L, and the end
                                // point lies at radius L + res*GetDepth() along the same angle.
                                // Subtracting L*cos(theta) from each y moves the apex-based
                                // coordinates into image coordinates.
                                mUsImageFull.nMouseDown_x_draw_end_x = (us_image.Location.X + us_image.Width / 2) - ((int)(L * Math.Sin(theta1)) + (int)(res * LibManager.GetDepth() * Math.Sin(theta1)));
                                mUsImageFull.nMouseDown_x_draw_end_y = (int)(res * LibManager.GetDepth() * Math.Cos(theta1)) + (int)(L * Math.Cos(theta1)) - (int)(L * Math.Cos(LibManager.libGetTheta()));
                                mUsImageFull.nMouseDown_x_draw_start_x = (us_image.Location.X + us_image.Width / 2) - (int)(L * Math.Sin(theta1));
                                mUsImageFull.nMouseDown_x_draw_start_y = (int)(L * Math.Cos(theta1)) - (int)(L * Math.Cos(LibManager.libGetTheta()));
                            }
                            else
                            {
                                x = mUsImageFull.bMouseDown_x - us_image.Location.X - us_image.Width / 2;
                                h = mUsImageFull.bMouseDown_y + (int)(L * Math.Cos(LibManager.libGetTheta()));

                                theta1 = (float)Math.Atan((float)x / (float)h);

                                // Mirror of the left-side formulas: the horizontal offsets are
                                // added to the centre instead of subtracted.
                                mUsImageFull.nMouseDown_x_draw_end_x = (us_image.Location.X + us_image.Width / 2) + ((int)(L * Math.Sin(theta1)) + (int)(res * LibManager.GetDepth() * Math.Sin(theta1)));
                                mUsImageFull.nMouseDown_x_draw_end_y = (int)(res * LibManager.GetDepth() * Math.Cos(theta1)) + (int)(L * Math.Cos(theta1)) - (int)(L * Math.Cos(LibManager.libGetTheta()));
                                mUsImageFull.nMouseDown_x_draw_start_x = (us_image.Location.X + us_image.Width / 2) + (int)(L * Math.Sin(theta1));
                                mUsImageFull.nMouseDown_x_draw_start_y = (int)(L * Math.Cos(theta1)) - (int)(L * Math.Cos(LibManager.libGetTheta()));
                            }

                            if (mUsImageFull.bMouseDownMmodeScanline)
                            {
                                mUsImageFull.bMouseDownMmodeScanline = false;

                                int nRLH = 0;
                                // Both branches reduce to Element*(theta -/+ theta1)/(2*theta),
                                // mapping angles from -theta to +theta onto 0 to Element. With 128
                                // elements and theta 0.5: theta1 = 0.25 on the left gives 32, the
                                // same on the right gives 96, and theta1 = 0 gives 64.
                                if (mUsImageFull.bMouseDown_x <= us_image.Location.X + us_image.Width / 2)
                                {
                                    float Ang = LibManager.libGetTheta() - theta1;
                                    nRLH = (int)(0.5 * LibManager.libGetElement() * (float)Ang / (float)LibManager.libGetTheta());
                                }
                                else
                                {
                                    float Ang = LibManager.libGetTheta() + theta1;
                                    nRLH = (int)((float)LibManager.libGetElement() * (float)Ang / (float)(LibManager.libGetTheta() * 2));
                                }

                                LibManager.libSetScanlineMmode(nRLH);
                                LibManager.libSetScanlineMmode_v(nRLH);
                            }
                        }

                        // Drawn on every qualifying paint from the stored endpoints, so during
                        // freeze the last computed line is redrawn unchanged.
                        Graphics g = e.Graphics;

                        Pen pen = new Pen(Color.LimeGreen, 3);

                        g.DrawLine(pen, mUsImageFull.nMouseDown_x_draw_start_x, mUsImageFull.nMouseDown_x_draw_start_y,
                            mUsImageFull.nMouseDown_x_draw_end_x, mUsImageFull.nMouseDown_x_draw_end_y);
                    }
                }
            }
        }
        /// <summary>
        /// mIsEnterFreeze_pre holds the value from the previous call and is updated at the end.
        /// This lets the method tell a fresh entry into freeze from a repeated freeze call. Callers
        /// may pass a null zoom to skip the image recalculation.
        /// </summary>
        public void SetFreezeState(bool isEnterFreeze, Zoom zoom)
        {
            mIsEnterFreeze = isEnterFreeze;

            // The full-image info is recalculated only for SinglePattern and only when a zoom is
            // given.
            if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
            {
                if (zoom != null)
                {
                    CalculateUsImageFullInfo(zoom);
                }
            }

            if (mIsEnterFreeze)
            {
                // The full layout runs only on the transition into freeze; later calls while still
                // frozen take the else branch below.
                if (mIsEnterFreeze_pre != mIsEnterFreeze)
                {
                    if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            // The tracker bar centre is derived from the control's current size.
                            // For example, Width 1000 and Height 600 give a centre of (700, 540).
                            mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                            mUsImageFull.tracker_bar_y_pos_factor = 0.9f;
                            mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);

                            // Single screen: the tracker bar is shown. The copy, upload and import
                            // boxes are hidden but still positioned, so later code that only
                            // toggles Visible finds them in place.
                            isShowTrackerBar = true;


                            mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                            // The copy box is placed below the tracker bar centre by half its own
                            // height. With a centre y of 540 and a height of 40, its y is 560.
                            mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width / 3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));

                            mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                            // The upload box's y is read from the copy box's Location set on the
                            // previous line, so the copy box must be positioned first. With copy y
                            // 560 and height 40, upload y is 568.
                            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9/ 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                            mUsImageFull.pictureBox_DualScrImport.Visible = false;
                            // The import box is centred horizontally at 82.5% of the control's
                            // height.
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2),(int)(Height * 0.825));
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            // Dual screen uses a y factor of 0.8 and hides the tracker bar in
                            // favour of visible copy and upload boxes.
                            mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                            mUsImageFull.tracker_bar_y_pos_factor = 0.8f;
                            mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);

                            isShowTrackerBar = false;

                            mUsImageFull.pictureBox_DualScrCopy.Visible = true;
                            mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width/3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));

                            mUsImageFull.pictureBox_DualScrUpload.Visible = true;
                            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3),(int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                            mUsImageFull.pictureBox_DualScrImport.Visible = false;
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                        }
                        else if (mUsImageMode == UsImageFull.UsImageMode.M_MODE)
                        {
                            // In dual M_MODE only the import box is shown; the tracker bar factors
                            // and the other boxes are left as they were.
                            mUsImageFull.pictureBox_DualScrImport.Visible = true;
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            // Dual-unfold shows both the tracker bar and the copy and upload
                            // boxes.
                            mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                            mUsImageFull.tracker_bar_y_pos_factor = 0.9f;
                            mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);

                            isShowTrackerBar = true;

                            mUsImageFull.pictureBox_DualScrCopy.Visible = true;
                            mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width / 3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));

                            mUsImageFull.pictureBox_DualScrUpload.Visible = true;
                            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                            mUsImageFull.pictureBox_DualScrImport.Visible = false;
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            // Bladder-single uses the same layout as the single screen.
                            mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                            mUsImageFull.tracker_bar_y_pos_factor = 0.9f;
                            mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);

                            isShowTrackerBar = true;

                            mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                            mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width / 3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));

                            mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                            mUsImageFull.pictureBox_DualScrImport.Visible = false;
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            // Bladder-dual, and bladder-freeze below it, use a y factor of 0.8 and
                            // hide the tracker bar and all three boxes.
                            mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                            mUsImageFull.tracker_bar_y_pos_factor = 0.8f;
                            mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);

                            isShowTrackerBar = false;

                            mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                            mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width / 3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));

                            mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                            mUsImageFull.pictureBox_DualScrImport.Visible = false;
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                            mUsImageFull.tracker_bar_y_pos_factor = 0.8f;
                            mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);

                            isShowTrackerBar = false;

                            mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                            mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width / 3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));

                            mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                            mUsImageFull.pictureBox_DualScrImport.Visible = false;
                            mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                        }
                    }

                    // Cleared on entering freeze; the repeated-freeze branch sets it back to true.
                    isClickedByTrackerBarArrow = false;
                }
                else
                {
                    // Repeated call while already frozen: only tracker_bar_centerY is recomputed
                    // from the stored y factor, so a height change moves the bar vertically while
                    // its x centre stays put. This branch handles EF_FREEZE, for both
                    // SinglePattern and M_MODE, and does not handle the bladder-dual or
                    // bladder-freeze modes.
                    if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                        }
                    }
                    else if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                    {
                        if (mUsImageMode == UsImageFull.UsImageMode.SinglePattern)
                        {
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                        }
                        else if (mUsImageMode == UsImageFull.UsImageMode.M_MODE)
                        {
                            mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                        }
                    }

                    // Both flags are set whatever the screen mode, including modes where the
                    // transition branch hid the tracker bar.
                    isShowTrackerBar = true;
                    isClickedByTrackerBarArrow = true;
                }
            }
            else
            {
                // Leaving freeze hides the cine arrows and the copy and upload boxes. Their
                // positions are refreshed from the current tracker bar centre.
                mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;

                mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                mUsImageFull.pictureBox_DualScrCopy.Location = new Point((int)(Width / 3), (mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));
                mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

                // Only dual-screen M_MODE shows the import box after unfreezing; in all other
                // cases its visibility is left unchanged.
                if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL &&
                    mUsImageMode == UsImageFull.UsImageMode.M_MODE)
                {
                    mUsImageFull.pictureBox_DualScrImport.Visible = true;
                    mUsImageFull.pictureBox_DualScrImport.Location = new Point((int)(Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                }
            }

            // Repaints the full image so the new freeze state appears.
            mUsImageFull.us_image_full.Invalidate();
            // Stored last, so the next call compares against this call's state.
            mIsEnterFreeze_pre = mIsEnterFreeze;
        }
        #endregion
    }
}
