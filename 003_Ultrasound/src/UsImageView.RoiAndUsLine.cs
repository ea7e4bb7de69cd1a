/*
 * Handles the ultrasound view's overlays: dragging the cine tracker bar, the ROI, the colour, gray
 * and compress bars, the needle guide, the M/PW line, and the PW diameter calipers. The tracker
 * bar handlers turn a mouse X position into a zero-based frame index stored in mUsImageFull, then
 * raise the cine scroll event when that index changes. The ROI, line and distance methods follow a
 * start/stop pattern. Each sets an on flag and requests a repaint of us_image_full, and the paint
 * handlers (DrawRoi, DrawNeedleGuide, DrawUsLine, DrawDistancePWManualDiam) draw according to
 * these flags and the current imaging mode. Before each overlay is drawn or started, the shared
 * matrixValues buffer is refilled with all nine values from Utils.Matrix, so overlays always map
 * points with the current image transform.
 */
using static Ultrasound.CustomView.OBQ1ToQ4View;
using Accord;
using Microsoft.AppCenter.Analytics;
using NAudio.CoreAudioApi;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Model;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4Callback
    {
        /// <summary>
        /// Mouse-move handler for the cine tracker bar, which does nothing unless the bar is shown,
        /// the mode is neither M nor PW, and mUIFeature exists. While the button is held, X is
        /// clamped to the track between Width*(1-f) and Width*f, where f is
        /// tracker_bar_x_pos_factor. The position is then scaled to a frame index from 0 to
        /// tracker_bar_Maximum-1. Each screen mode repeats this arithmetic; they differ only in
        /// side effects such as img_index, the video buttons and the second event argument.
        /// </summary>
        public void MoveTrackerBar(object sender, MouseEventArgs e)
        {
            if (!isShowTrackerBar)
            {
                return;
            }
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                return;
            }
            if (mUIFeature == null) return;
            // Both sides are cast to int, so this is the same enum equality test the other
            // branches use.
            if ((int)(mUIFeature.GetScreenMode()) == (int)(UIFeature.ScreenMode.MODE_SINGLE))
            {
                if (mUsImageFull.bTrackerBarMouseDown == true)
                {
                    // Mouse X is taken in this control's coordinates, the same space as this.Width
                    // used for the clamp bounds.
                    mUsImageFull.tracker_bar_centerX = e.X;
                    // The clamp keeps the later ratio within [0, 1]. With Width 1000 and f 0.7, X
                    // is held between 300 and 700, so the track only gives a positive span when f
                    // is above 0.5.
                    if (mUsImageFull.tracker_bar_centerX < this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor))
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor));
                    }
                    else if (mUsImageFull.tracker_bar_centerX > this.Width * mUsImageFull.tracker_bar_x_pos_factor)
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor);
                    }
                    // The ratio is the distance from the left end divided by the track length
                    // Width*(2f-1). With Width 1000, f 0.7 and X 500 this is (500-300)/400 = 0.5.
                    float tempPosFactor = (mUsImageFull.tracker_bar_centerX - this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor)) /
                                                    (this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1f - mUsImageFull.tracker_bar_x_pos_factor)));
                    // Math.Round here uses the default to-even midpoint rule. Continuing the
                    // example with Maximum 100 gives 0.5*100 = 50 before the shift below.
                    mUsImageFull.tracker_bar_Value = (int)Math.Round(tempPosFactor * mUsImageFull.tracker_bar_Maximum);
                    // At the left end the ratio is 0 and would give 0. Forcing 1 here makes the
                    // decrement below land on frame 0 rather than -1.
                    if (tempPosFactor <= 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    // This catches small positive ratios that still round to 0, such as 0.004 with
                    // Maximum 100, for the same reason.
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    // Shifts the one-based result to a zero-based index: the example's 50 becomes
                    // 49, and the right end (ratio 1) gives Maximum-1.
                    mUsImageFull.tracker_bar_Value -= 1;

                    // In single screen mode the library's image index is kept in step with the
                    // dragged frame. The other screen modes below do not set it.
                    LibManager.img_index = mUsImageFull.tracker_bar_Value;
                    // Comparing with the previous value raises the scroll event only when the
                    // frame actually changes, not on every mouse move.
                    if (mUsImageFull.tracker_bar_Value_pre != mUsImageFull.tracker_bar_Value)
                    {
                        eventUsImageViewCineBufShowUltrasoundImageScrollHandler(
                            mUsImageFull.tracker_bar_Value,
                            -1
                        );
                        // While a video clip is being prepared, its cancel and confirm buttons are
                        // hidden during scrubbing.
                        if (mUsImageFull.txvVideoTag.Visible == true)
                        {
                            mUsImageFull.BtnVideoCancel.Visible = false;
                            mUsImageFull.BtnVideoConfirm.Visible = false;
                        }
                    }
                    // The repaint comes before _pre is updated, and _pre must be updated after
                    // every drag step for the change test above to work on the next move.
                    Invalidate();
                    mUsImageFull.tracker_bar_Value_pre = mUsImageFull.tracker_bar_Value;
                }
                else if (mUsImageFull.txvVideoTag.Visible == true)
                {
                    // With the button released, any mouse move while the video tag is visible
                    // shows the cancel and confirm buttons again. This undoes the hiding done
                    // during the drag.
                    mUsImageFull.BtnVideoCancel.Visible = true;
                    mUsImageFull.BtnVideoConfirm.Visible = true;
                    Invalidate();
                    
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                // Dual screen mode uses the same clamp, ratio and one-based-to-zero-based shift as
                // single mode, but leaves img_index and the video buttons untouched.
                if (mUsImageFull.bTrackerBarMouseDown == true)
                {
                    mUsImageFull.tracker_bar_centerX = e.X;
                    if (mUsImageFull.tracker_bar_centerX < this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor))
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor));
                    }
                    else if (mUsImageFull.tracker_bar_centerX > this.Width * mUsImageFull.tracker_bar_x_pos_factor)
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor);
                    }
                    float tempPosFactor = (mUsImageFull.tracker_bar_centerX - this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor)) /
                                                    (this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1f - mUsImageFull.tracker_bar_x_pos_factor)));
                    mUsImageFull.tracker_bar_Value = (int)Math.Round(tempPosFactor * mUsImageFull.tracker_bar_Maximum);
                    if (tempPosFactor <= 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    mUsImageFull.tracker_bar_Value -= 1;
                    if (mUsImageFull.tracker_bar_Value_pre != mUsImageFull.tracker_bar_Value)
                    {
                        // The second argument is -1 here and in the unfold and bladder branches;
                        // only the EF freeze branch passes mUsImageMode.
                        eventUsImageViewCineBufShowUltrasoundImageScrollHandler(
                            mUsImageFull.tracker_bar_Value,
                            -1
                        );
                    }
                    Invalidate();
                    mUsImageFull.tracker_bar_Value_pre = mUsImageFull.tracker_bar_Value;
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                // Dual unfold mode repeats the dual mode steps unchanged.
                if (mUsImageFull.bTrackerBarMouseDown == true)
                {
                    mUsImageFull.tracker_bar_centerX = e.X;
                    if (mUsImageFull.tracker_bar_centerX < this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor))
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor));
                    }
                    else if (mUsImageFull.tracker_bar_centerX > this.Width * mUsImageFull.tracker_bar_x_pos_factor)
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor);
                    }
                    float tempPosFactor = (mUsImageFull.tracker_bar_centerX - this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor)) /
                                                    (this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1f - mUsImageFull.tracker_bar_x_pos_factor)));
                    mUsImageFull.tracker_bar_Value = (int)Math.Round(tempPosFactor * mUsImageFull.tracker_bar_Maximum);
                    if (tempPosFactor <= 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    mUsImageFull.tracker_bar_Value -= 1;
                    if (mUsImageFull.tracker_bar_Value_pre != mUsImageFull.tracker_bar_Value)
                    {
                        eventUsImageViewCineBufShowUltrasoundImageScrollHandler(
                            mUsImageFull.tracker_bar_Value,
                            -1
                        );
                    }
                    Invalidate();
                    mUsImageFull.tracker_bar_Value_pre = mUsImageFull.tracker_bar_Value;
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
            {
                // Bladder single mode repeats the dual mode steps unchanged.
                if (mUsImageFull.bTrackerBarMouseDown == true)
                {
                    mUsImageFull.tracker_bar_centerX = e.X;
                    if (mUsImageFull.tracker_bar_centerX < this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor))
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor));
                    }
                    else if (mUsImageFull.tracker_bar_centerX > this.Width * mUsImageFull.tracker_bar_x_pos_factor)
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor);
                    }
                    float tempPosFactor = (mUsImageFull.tracker_bar_centerX - this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor)) /
                                                    (this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1f - mUsImageFull.tracker_bar_x_pos_factor)));
                    mUsImageFull.tracker_bar_Value = (int)Math.Round(tempPosFactor * mUsImageFull.tracker_bar_Maximum);
                    if (tempPosFactor <= 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    mUsImageFull.tracker_bar_Value -= 1;
                    if (mUsImageFull.tracker_bar_Value_pre != mUsImageFull.tracker_bar_Value)
                    {
                        eventUsImageViewCineBufShowUltrasoundImageScrollHandler(
                            mUsImageFull.tracker_bar_Value,
                            -1
                        );
                    }
                    Invalidate();
                    mUsImageFull.tracker_bar_Value_pre = mUsImageFull.tracker_bar_Value;
                }
            }   
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                // EF freeze mode uses the same arithmetic. SetInitEFInferenceResult sets f to 0.7
                // for this mode, so the track runs from 30% to 70% of the width.
                if (mUsImageFull.bTrackerBarMouseDown == true)
                {
                    mUsImageFull.tracker_bar_centerX = e.X;
                    if (mUsImageFull.tracker_bar_centerX < this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor))
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor));
                    }
                    else if (mUsImageFull.tracker_bar_centerX > this.Width * mUsImageFull.tracker_bar_x_pos_factor)
                    {
                        mUsImageFull.tracker_bar_centerX = (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor);
                    }
                    float tempPosFactor = (mUsImageFull.tracker_bar_centerX - this.Width * (1f - mUsImageFull.tracker_bar_x_pos_factor)) /
                                                    (this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1f - mUsImageFull.tracker_bar_x_pos_factor)));
                    mUsImageFull.tracker_bar_Value = (int)Math.Round(tempPosFactor * mUsImageFull.tracker_bar_Maximum);
                    if (tempPosFactor <= 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        mUsImageFull.tracker_bar_Value = 1;
                    }
                    mUsImageFull.tracker_bar_Value -= 1;
                    if (mUsImageFull.tracker_bar_Value_pre != mUsImageFull.tracker_bar_Value)
                    {
                        // Unlike the other screen modes, this call passes this view's image mode
                        // instead of -1.
                        eventUsImageViewCineBufShowUltrasoundImageScrollHandler(
                            mUsImageFull.tracker_bar_Value,
                            mUsImageMode);
                    }
                    Invalidate();
                    mUsImageFull.tracker_bar_Value_pre = mUsImageFull.tracker_bar_Value;
                }
            }
        }

        /// <summary>
        /// Mouse-up handler with the same guards as MoveTrackerBar except the mUIFeature check.
        /// Because the flag is cleared first, the mouse-down-to-up event fires once per press, even
        /// if several release events arrive.
        /// </summary>
        public void ReleaseTrackerBar(object sender, MouseEventArgs e)
        {
            if (!isShowTrackerBar)
            {
                return;
            }
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                return;
            }
            if (mUsImageFull.bTrackerBarMouseDown == true)
            {
                mUsImageFull.bTrackerBarMouseDown = false;
                eventUsImageViewCineBufTrackerBarMouseDownToUpHandler(mUsImageMode);
            }
        }
        
        /// <summary>
        /// Shows or hides the video tag and both its buttons together, so all three start in the
        /// same state before MoveTrackerBar toggles the buttons on their own.
        /// </summary>
        public void SetMakingVideoItems(bool isPrepareMakeVideo)
        {
            mUsImageFull.txvVideoTag.Visible = isPrepareMakeVideo;
            mUsImageFull.BtnVideoCancel.Visible = isPrepareMakeVideo;
            mUsImageFull.BtnVideoConfirm.Visible = isPrepareMakeVideo;
        }

        public void SetMakingVideoSeconds(string seconds)
        {
            mUsImageFull.txvVideoTag.Text = seconds;
        }

        /// <summary>
        /// Returns the zero-based frame index last stored by dragging or by SetCurrCinbufferIndex.
        /// </summary>
        public int GetCurrCinbufferIndex()
        {
            return mUsImageFull.tracker_bar_Value;
        }

        /// <summary>
        /// Stores the index and returns the assigned value. It does not update
        /// tracker_bar_Value_pre or request a repaint, so the next drag compares against the older
        /// previous value.
        /// </summary>
        public int SetCurrCinbufferIndex(int tracker_bar_Value)
        {
            return mUsImageFull.tracker_bar_Value = tracker_bar_Value;
        }

        /// <summary>
        /// In M and PW modes a Y coordinate is scaled by 0.6, so 100 becomes 60; in every other
        /// mode it is returned unchanged.
        /// </summary>
        private float MeasureCoordinateY(float y)
        {
            float newY = y;
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                newY = y * 0.6f;
            }
            return newY;
        }

        /// <summary>
        /// Static, so the selection is shared by every UsImageView instance and decides which of
        /// them DrawBPWSelectedFrame outlines.
        /// </summary>
        public static void SetBPWDuplexFrameSelected(int selectedId)
        {
            nB_PW_DuplexFrameSelected = selectedId;
        }

        /// <summary>
        /// Outlines the image in lime green only in PW mode with the triplex flag set. A selection
        /// of 2 or more outlines every view, exactly 1 outlines only the view whose mode is 5, and
        /// 0 or below outlines only the view whose mode is 0.
        /// </summary>
        public void DrawBPWSelectedFrame(object sender, PaintEventArgs e)
        {
            if (LibManager.GetMode() == Listener.EnumMode.MODE_PW && MainActivity2.Istriplex)
            {
                if (nB_PW_DuplexFrameSelected >= 2)
                {
                    //for B&PW duplex
                    Graphics g = e.Graphics;
                    // Four lines with a 6-pixel pen trace the full us_image_full rectangle
                    // clockwise from the top-left corner.
                    Pen myPen = new Pen(Color.LimeGreen, 6);
                    g.DrawLine(myPen, 0, 0, mUsImageFull.us_image_full.Width, 0);
                    g.DrawLine(myPen, mUsImageFull.us_image_full.Width, 0, mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
                    g.DrawLine(myPen, mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height, 0, mUsImageFull.us_image_full.Height);
                    g.DrawLine(myPen, 0, mUsImageFull.us_image_full.Height, 0, 0);//left-top
                }
                else if(nB_PW_DuplexFrameSelected >= 1)
                {
                    //for PW monitor
                    if(mUsImageMode == 5)
                    {
                        Graphics g = e.Graphics;
                        Pen myPen = new Pen(Color.LimeGreen, 6);
                        g.DrawLine(myPen, 0, 0, mUsImageFull.us_image_full.Width, 0);
                        g.DrawLine(myPen, mUsImageFull.us_image_full.Width, 0, mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
                        g.DrawLine(myPen, mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height, 0, mUsImageFull.us_image_full.Height);
                        g.DrawLine(myPen, 0, mUsImageFull.us_image_full.Height, 0, 0);//left-top
                    }
                }
                else
                {
                    if (mUsImageMode == 0)
                    {
                        Graphics g = e.Graphics;
                        Pen myPen = new Pen(Color.LimeGreen, 6);
                        g.DrawLine(myPen, 0, 0, mUsImageFull.us_image_full.Width, 0);
                        g.DrawLine(myPen, mUsImageFull.us_image_full.Width, 0, mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
                        g.DrawLine(myPen, mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height, 0, mUsImageFull.us_image_full.Height);
                        g.DrawLine(myPen, 0, mUsImageFull.us_image_full.Height, 0, 0);//left-top
                    }
                }
            }
        }
        /// <summary>
        /// Applies only when frozen, in image mode 1 and in EF freeze screen mode; otherwise
        /// nothing changes. It places the bar at 70% width and 80% height, which is the right end
        /// of the track MoveTrackerBar uses.
        /// </summary>
        public void SetInitEFInferenceResult()
        {
            if (mIsEnterFreeze && mUsImageMode == 1 && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                mUsImageFull.tracker_bar_y_pos_factor = 0.8f;
                mUsImageFull.tracker_bar_centerX = (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor);
                mUsImageFull.tracker_bar_centerY = (int)(this.Height * mUsImageFull.tracker_bar_y_pos_factor);
                // The maximum comes from the library's frame count. The value starts on the last
                // frame, Maximum-1, and Math.Max keeps it at 0 when there are no frames.
                mUsImageFull.tracker_bar_Maximum = LibManager.libGetMaxFrame();
                mUsImageFull.tracker_bar_Value = Math.Max(mUsImageFull.tracker_bar_Maximum - 1, 0);
                isShowTrackerBar = true;
            }   
        }
        /// <summary>
        /// Must run before OpenRoi or StartRoi, because it hands the image type and value helper to
        /// roiView.
        /// </summary>
        public void InitRoi()
        {
            roiView.Init(usImgType, presentOrPastValueHelper);
        }

        /// <summary>
        /// Opening is idempotent: a second call returns early while roiOn is set, so
        /// roiView.SetOpen runs once per open/stop cycle.
        /// </summary>
        public void OpenRoi()
        {
            if (roiOn)
            {
                return;
            }
            roiView.SetOpen();
            roiOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Feeds the current origin and radius from the library into roiView, then starts it on the
        /// background picture box size with the phase-array and up-down mirror states. Repeat calls
        /// re-run with fresh geometry, unlike OpenRoi.
        /// </summary>
        public void StartRoi()
        {
            roiView.SetParams(LibManager.libGetOriginXPx(), LibManager.libGetOriginYPx(), LibManager.libGetRPx());
            System.Console.WriteLine("roiView libGetRPx:" + LibManager.libGetRPx().ToString() + ",libGetOriginXPx:" + LibManager.libGetOriginXPx().ToString() + ",libGetOriginYPx:" + LibManager.libGetOriginYPx().ToString());
            roiView.Start(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, IsPhaseArray(),mirrorUpDownOn);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Restores an ROI from stored ball positions and angles. It uses this control's Width and
        /// Height rather than the picture box size StartRoi uses. Setting isImportROI makes DrawRoi
        /// draw the ROI in any imaging mode.
        /// </summary>
        public void startImportROI(float ball0_x, float ball0_y, float ball1_x, float ball1_y, float ball2_x, float ball2_y, float ball3_x, float ball3_y, float roi_diff_theta,float roi_start_theta,float roi_depth,float roi_start_r,float roi_end_r)
        {
            roiView.startImportROI(Width, Height, mirrorUpDownOn, ball0_x, ball0_y, ball1_x, ball1_y, ball2_x, ball2_y, ball3_x, ball3_y, roi_diff_theta, roi_start_theta, roi_depth, roi_start_r, roi_end_r);
            isImportROI = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Refreshes the compress bar flag from the probe's helper for the current image type, then
        /// reports both import flags as (roi, compress).
        /// </summary>
        public (bool, bool) SPLIT2_ColorBar_Status()
        {
            IsImportCompressBarOn = Probe.presentOrPastValueHelper.getElastographyValue(usImgType);
            return (isImportROI, IsImportCompressBarOn);
        }
        /// <summary>
        /// The compress flag wins over the colour flag. Compress draws both bars and the speed
        /// labels but hides the unit label; colour alone hides the compress bar and shows all three
        /// labels; neither draws a gray bar and hides the labels.
        /// </summary>
        public void SPLIT2_ColorBar_Update(bool color_or_not, bool compress_or_not) {
            if (compress_or_not)
            {
                DrawElastographyCompressBar();
                DrawColorBar();
                mUsImageFull.pictureBox_compressbar.Visible = true;
                mUsImageFull.pictureBox_graybar.Visible = true;

                mUsImageFull.label_max_blood_speed_positive.Visible = true;
                mUsImageFull.label_max_blood_speed_negative.Visible = true;
                mUsImageFull.label_max_blood_speed_unit.Visible = false;
            }
            else if (color_or_not) {
                DrawColorBar();
                mUsImageFull.pictureBox_compressbar.Visible = false;
                mUsImageFull.pictureBox_graybar.Visible = true;

                mUsImageFull.label_max_blood_speed_positive.Visible = true;
                mUsImageFull.label_max_blood_speed_negative.Visible = true;
                mUsImageFull.label_max_blood_speed_unit.Visible = true;
            }
            else
            {
                DrawGrayBar();
                mUsImageFull.pictureBox_compressbar.Visible = false;
                mUsImageFull.pictureBox_graybar.Visible = true;

                mUsImageFull.label_max_blood_speed_positive.Visible = false;
                mUsImageFull.label_max_blood_speed_negative.Visible = false;
                mUsImageFull.label_max_blood_speed_unit.Visible = false;
            }
        }
        /// <summary>
        /// Modes 0 and 1 export the B map, 2 and 3 the C map, and 4 the PD map; any other mode
        /// returns null. Each case also caches the fetched array in its colorMapArr field.
        /// </summary>
        public JObject getExportJsonColorMap(int mode)
        {
            string colorMapValue = "";
            JObject colorMapObject = null;
            switch (mode)
            {
                case 0:
                case 1:
                    colorMapArr_B = presentOrPastValueHelper.getColorMapBValue(usImgType);
                    // The array is serialised as a bracketed comma list, so {1,2,3} becomes
                    // "[1,2,3]" and an empty array becomes "[]".
                    colorMapValue = "[" + string.Join(",", colorMapArr_B) + "]";
                    colorMapObject = JsonData.getTagValue("ColorMapB", colorMapValue);
                    break;
                case 2:
                case 3:
                    colorMapArr_C = presentOrPastValueHelper.getColorMapCValue(usImgType);
                    colorMapValue = "[" + string.Join(",", colorMapArr_C) + "]";
                    colorMapObject = JsonData.getTagValue("ColorMapC", colorMapValue);
                    break;
                case 4:
                    colorMapArr_PD = presentOrPastValueHelper.getColorMapPDValue(usImgType);
                    colorMapValue = "[" + string.Join(",", colorMapArr_PD) + "]";
                    colorMapObject = JsonData.getTagValue("ColorMapPD", colorMapValue);
                    break;
            }
            return colorMapObject;
        }

        /// <summary>
        /// Builds the elastography compress map in the same bracketed list form under its own tag,
        /// whatever the current mode.
        /// </summary>
        public JObject getExportJsonElastographyCompressColorMap()
        {
            string colorMapValue = "";
            JObject colorMapObject = null;
            colorMapValue = "[" + string.Join(",", presentOrPastValueHelper.getColorMapElastographyCompressValue(usImgType)) + "]";
            colorMapObject = JsonData.getTagValue("ColorMapElastographyCompress", colorMapValue);
            return colorMapObject;
        }

        /// <summary>
        /// Returns null unless the ROI was opened. The four ball points and the angle, depth and
        /// radius values are read back from roiView in the order startImportROI accepts them.
        /// </summary>
        public JObject getExportJsonROI()
        {
            if (!roiOn)
            {
                return null;
            }
            return JsonData.getROI("ROI", roiView.getROIBall0().X, roiView.getROIBall0().Y, roiView.getROIBall1().X, roiView.getROIBall1().Y, roiView.getROIBall2().X, roiView.getROIBall2().Y, roiView.getROIBall3().X, roiView.getROIBall3().Y, roiView.getROIDiffTheta(),roiView.getROIStartTheta(),roiView.getROIDepth(),roiView.getROIStartR(),roiView.getROIEndR());
        }

        /// <summary>
        /// Clears both the live and imported ROI flags. roiView keeps its state, so a later OpenRoi
        /// can show it again.
        /// </summary>
        public void StopRoi()
        {
            roiOn = false;
            isImportROI = false;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Drops the imported ROI and compress bar state and hides the compress bar, but leaves
        /// roiOn as it is.
        /// </summary>
        public void ResetImportDisplayState()
        {
            isImportROI = false;
            IsImportCompressBarOn =false;
            mUsImageFull.pictureBox_compressbar.Visible = false;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Acts only when libGetRPx() returns 0. For any other value neither roiView nor the
        /// display is touched.
        /// </summary>
        public void UpdateRoi(bool isSetLinearRoiDataToKernel)
        {
            if (LibManager.libGetRPx() == 0)
            {
                roiView.LinearColorAngleUpdate(isSetLinearRoiDataToKernel);
                mUsImageFull.us_image_full.Invalidate();
            }
        }

        /// <summary>
        /// Has the same zero-radius condition as UpdateRoi, but pushes roiView's ROI data rather
        /// than updating its angle.
        /// </summary>
        public void setLinearRoiToKernel()
        {
            if (LibManager.libGetRPx() == 0)
            {
                roiView.SetLinearRoiData();
                mUsImageFull.us_image_full.Invalidate();
            }
        }

        /// <summary>
        /// Paint handler that stops once the exam has ended or before mUIFeature exists. Whether it
        /// draws depends on the mode (C, PW or PD) or the import flags, not on roiOn.
        /// </summary>
        private void DrawRoi(object sender, PaintEventArgs e)
        {
            if (mUIFeature == null || isEndExam)
            {
                return;
            }
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_C || LibManager.libGetMode() == Listener.EnumMode.MODE_PW || LibManager.libGetMode() == Listener.EnumMode.MODE_PD || isImportROI == true || IsImportCompressBarOn)
            {
                // Refreshes all nine transform values so the ROI follows the current zoom and pan.
                for (int i = 0; i < 9; i++)
                {
                    matrixValues[i] = Utils.Matrix.getValues(i);
                }
                roiView.OnDraw(e, matrixValues);
            }
        }

        /// <summary>
        /// Draws only in B mode when the needle guide switch reads 1 or more.
        /// </summary>
        private void DrawNeedleGuide(object sender, PaintEventArgs e)
        {
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_B && LibManager.libDalvovikGetParam((int)Listener.TypeFlag.FLAG_NEEDLE_GUIDE, Listener.BankOption.NeedleGuidePara.BGNEEDLEGUIDE_ON_OFF) >= 1) 
            {
                for (int i = 0; i < 9; i++)
                {
                    matrixValues[i] = Utils.Matrix.getValues(i);
                }

                // The library fills up to eight floats, read as four x,y points: P0 from 0 and 1,
                // P1 from 2 and 3, P2 from 4 and 5, P3 from 6 and 7. Entries it leaves unfilled
                // stay 0.
                float[] corresXY = new float[8];
                int len = 8;
                LibManager.libDalvovikGetParamArray((int)Listener.TypeFlag.FLAG_NEEDLE_GUIDE, Listener.BankOption.NeedleGuidePara.BGNEEDLEGUIDE_CORRESPOND_XY, corresXY, ref len);

                Graphics g = e.Graphics;
                Pen transducerPen = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2);
                transducerPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                transducerPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                transducerPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                transducerPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                Pen needlePen = new Pen(ColorTranslator.FromHtml("#84fc5d"), 2);
                needlePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // Dash pattern values are multiples of the pen width, so with width 2 this draws
                // 10-pixel dashes with 80-pixel gaps.
                needlePen.DashPattern = new float[] { 5, 40 };
                needlePen.DashOffset = 10;
                needlePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                needlePen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                needlePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                // Each point is mapped with scale and translation only: x 10 with scale 2 and
                // translation 5 lands at 25. This dashed line joins P0 to P1.
                g.DrawLine(needlePen,
                    corresXY[0] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[1] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y],
                    corresXY[2] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[3] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y]
                    );
                // Solid lines then draw P1 to P2, P0 to P3 and P2 to P3, closing a four-sided
                // shape whose P0 to P1 side is the dashed needle line.
                g.DrawLine(transducerPen,
                    corresXY[2] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[3] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y],
                    corresXY[4] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[5] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y]
                    );
                g.DrawLine(transducerPen,
                    corresXY[0] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[1] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y],
                    corresXY[6] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[7] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y]
                    );
                g.DrawLine(transducerPen,
                    corresXY[4] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[5] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y],
                    corresXY[6] * matrixValues[Utils.Matrix.MSCALE_X] + matrixValues[Utils.Matrix.MTRANS_X],
                    corresXY[7] * matrixValues[Utils.Matrix.MSCALE_Y] + matrixValues[Utils.Matrix.MTRANS_Y]
                    );

            }
        }


        /// <summary>
        /// Must run before StartUsLine, which assumes usLineView is already initialised.
        /// </summary>
        public void InitUsLine()
        {
            usLineView.Init();
        }

        /// <summary>
        /// Like StartRoi, this feeds the library origin and radius to the line view, then starts it
        /// on the background picture box size for the given mode.
        /// </summary>
        public void StartUsLine(Listener.EnumMode mode)
        {
            usLineView.SetParams(LibManager.libGetOriginXPx(), LibManager.libGetOriginYPx(), LibManager.libGetRPx());
            usLineView.Start(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, mode, mirrorUpDownOn);
            usLineOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Clears usLineOn and requests a repaint. DrawUsLine draws by mode, not by this flag.
        /// </summary>
        public void StopUsLine()
        {
            usLineOn = false;
            mUsImageFull.us_image_full.Invalidate();
        }
        /// <summary>
        /// A pending gate update is consumed once. The flag is cleared before recalculating, so a
        /// request raised during the update is kept for the next paint.
        /// </summary>
        void DrawUsLine(object sender, PaintEventArgs e)
        {
            if (bNotifyUsLineUpdate)
            {
                bNotifyUsLineUpdate = false;
                usLineView.UpdateGateRatio();
            }
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                for (int i = 0; i < 9; i++)
                {
                    matrixValues[i] = Utils.Matrix.getValues(i);
                }
                usLineView.OnDraw(e, matrixValues);
            }
        }

        /// <summary>
        /// Only requests a repaint; the diameter is recalculated when the overlay is redrawn.
        /// </summary>
        public void UpdateUsLineDiameter()
        {
            mUsImageFull.us_image_full.Invalidate();
        }

        public void UpdateUsLineGateRatio()
        {
            usLineView.UpdateGateRatio();
            mUsImageFull.us_image_full.Invalidate();
        }

        public void UpdateUsLineGateAngle()
        {
            usLineView.UpdateAngleLine();
            mUsImageFull.us_image_full.Invalidate();
        }


        /// <summary>
        /// Each start builds a new DistanceView, so any earlier manual diameter is discarded. On a
        /// half-height canvas the view gets a 35,35 offset.
        /// </summary>
        public void StartDistancePWManualDiam()
        {
            distanceViewPWManualDiam = new DistanceView();
            distanceViewPWManualDiam.Init(10, isHalfCanvasHeight(), false);
            if (isHalfCanvasHeight())
            {
                distanceViewPWManualDiam.SetOffset(35, 35);
            }
            distanceViewPWManualDiam.SetDistanceTextNum("");
            distanceViewPWManualDiam.SetDistanceTextIdx("");
            distanceViewPWManualDiam.SetTextDistanceY(-150);
            distanceViewPWManualDiam.SetFlowPaint(true);
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Utils.Matrix.getValues(i);
            }
            // The transform snapshot taken just above places the initial calipers in image
            // coordinates.
            distanceViewPWManualDiam.StartDistance(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            distanceViewPWManualDiam.SetDistanceColor(colors_measure[1]);
            distancePWManualDiamOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Clears the flag before dropping the view, so DrawDistancePWManualDiam and GetDiameter
        /// return early instead of using the null view.
        /// </summary>
        public void StopDistancePWManualDiam()
        {
            distancePWManualDiamOn = false;
            distanceViewPWManualDiam = null;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Skips drawing when no scale is available (0 cm per pixel). When drawing does happen,
        /// commonCallback.DiameterChanged is raised on every repaint, not just when the calipers
        /// move.
        /// </summary>
        private void DrawDistancePWManualDiam(object sender, PaintEventArgs e)
        {
            if (!distancePWManualDiamOn)
            {
                return;
            }

            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Utils.Matrix.getValues(i);
            }
            distanceViewPWManualDiam.OnDraw(e, matrixValues, cmPerPx);
            commonCallback.DiameterChanged();
        }

        /// <summary>
        /// Returns 0 while the manual calipers are off; otherwise it returns the current distance
        /// from the view.
        /// </summary>
        public float GetDiameter()
        {
            if (!distancePWManualDiamOn)
            {
                return 0;
            }
            return distanceViewPWManualDiam.getDistance();
        }

        /// <summary>
        /// Follows the same steps as StartDistancePWManualDiam but with its own view, flag and an
        /// Init argument of 32, so both caliper sets can be active independently.
        /// </summary>
        public void StartDistancePWDiam()
        {
            distanceViewPWDiam = new DistanceView();
            distanceViewPWDiam.Init(32, isHalfCanvasHeight(), false);
            if (isHalfCanvasHeight())
            {
                distanceViewPWDiam.SetOffset(35, 35);
            }
            distanceViewPWDiam.SetDistanceTextNum("");
            distanceViewPWDiam.SetDistanceTextIdx("");
            distanceViewPWDiam.SetTextDistanceY(-150);
            distanceViewPWDiam.SetFlowPaint(true);
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Utils.Matrix.getValues(i);
            }
            distanceViewPWDiam.StartDistance(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            distanceViewPWDiam.SetDistanceColor(colors_measure[1]);
            distancePWDiamOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Clears the flag first and then releases the view, mirroring StopDistancePWManualDiam.
        /// </summary>
        public void StopDistancePWDiam()
        {
            distancePWDiamOn = false;
            distanceViewPWDiam = null;
            mUsImageFull.us_image_full.Invalidate();
        }
    }
}
