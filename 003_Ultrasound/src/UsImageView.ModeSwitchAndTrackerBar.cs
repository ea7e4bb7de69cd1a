/*
 * Keeps the overlays of mUsImageFull in step with the scan mode, sends ROI geometry to LibManager,
 * labels the color bar, and draws and drags the cine tracker bar while frozen. UIOnModeSwitched
 * reads LibManager.libGetMode(), mUsImageMode and the screen mode from mUIFeature to choose which
 * overlays to show, then calls SetFreezeState. The tracker-bar methods share state kept on
 * mUsImageFull (tracker_bar_centerX/Y, tracker_bar_Value, tracker_bar_Maximum) and the
 * isClickedByTrackerBarArrow flag. ClickedByTrackerBarArrow sets that flag so the next paint
 * places the ball from the frame index. DragTrackerBar clears it so the next paint uses the
 * dragged X instead.
 */
using Accord.Video.FFMPEG;
using System;
using static Ultrasound.CustomView.OBQ1ToQ4View;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;
using Ultrasound.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DALVOVIK;
using Ultrasound;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Button = System.Windows.Forms.Button;
using Image = System.Drawing.Image;
using MathNet.Numerics;
using System.Windows.Forms.VisualStyles;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4Callback
    {
        public void UIOnModeSwitched(int nIsPWmode, bool isFreeze)
        {
            // The argument is stored in the field; the PD branch below reads the parameter, which
            // has the same value.
            this.nIsPWmode = nIsPWmode;

            // Resets the shared overlays to hidden first, so each mode branch below only needs to
            // turn on what it uses. Any combination it does not handle ends with these hidden.
            mUsImageFull.pictureBox_graybar.Visible = false;
            mUsImageFull.pictureBox_BP.Visible = false;
            mUsImageFull.label_max_blood_speed_positive.Visible = false;
            mUsImageFull.label_max_blood_speed_negative.Visible = false;
            mUsImageFull.label_max_blood_speed_unit.Visible = false;
            // SetBitmap is called with an empty string on every mode switch, before any mode is
            // checked.
            mUsImageFull.mBodymarkView.SetBitmap("");

            // libGetMode() is called again for each else-if test, so each test reads the library's
            // current mode at that moment.
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_B)
            {
                // Only values 0 and 1 of mUsImageMode are handled here. With any other value, the
                // overlays stay as the reset above left them.
                if (mUsImageMode == 0)
                {
                    // B mode has no compress bar, so the flag is cleared and its picture hidden.
                    // DrawGrayBar runs before the gray bar is shown, so it appears with fresh
                    // contents.
                    CompressBarOn = false;
                    mUsImageFull.pictureBox_compressbar.Visible = false;
                    DrawGrayBar();
                    mUsImageFull.pictureBox_graybar.Visible = true;

                    // BP is shown only while not frozen, in single, dual-unfold and bladder-single
                    // screens. In dual, and in any frozen state, it stays hidden from the reset at
                    // the top.
                    if (mUIFeature != null)
                    {
                        if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = true;
                        }
                        else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = true;
                        }
                        else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = false;
                        }
                        else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = true;
                        }
                    }
                }
                else if (mUsImageMode == 1)
                {
                    // The color-bar layout for mUsImageMode 1 is handed to SPLIT2_ColorBar_Update,
                    // using the imported ROI and imported compress-bar flags rather than the live
                    // ones.
                    SPLIT2_ColorBar_Update(isImportROI, IsImportCompressBarOn);
                    mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                    // The marker is shown when either the copy flag or the load flag is set, and
                    // hidden otherwise.
                    if (isCopiedToSplit2Screen || isLoadedToSplit2Screen)
                    {
                        mUsImageFull.pictureBox_marker.Visible = true;
                    }
                    else
                    {
                        mUsImageFull.pictureBox_marker.Visible = false;
                    }
                    // This is the reverse of the mUsImageMode 0 rule: BP is shown only in the dual
                    // screen while not frozen. Single and dual-unfold hide it, and other screen
                    // modes keep the hidden state from the reset.
                    if (mUIFeature != null)
                    {
                        if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = false;
                        }
                        else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = false;
                        }
                        else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL && !isFreeze)
                        {
                            mUsImageFull.pictureBox_BP.Visible = true;
                        }
                    }
                }
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                // M mode only redraws and shows the gray bar for mUsImageMode 0. The BP picture
                // and the speed labels stay hidden.
                if (mUsImageMode == 0)
                {
                    DrawGrayBar();
                    mUsImageFull.pictureBox_graybar.Visible = true;
                }
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_C)
            {
                if (mUsImageMode == 0)
                {
                    // In C mode the compress-bar flag comes from the elastography value for the
                    // current usImgType. DrawColorBarText later reads this flag to decide between
                    // S/H labels and speed labels.
                    CompressBarOn = presentOrPastValueHelper.getElastographyValue(usImgType);
                    mUsImageFull.pictureBox_graybar.Visible = true;
                    mUsImageFull.label_max_blood_speed_positive.Visible = true;
                    mUsImageFull.label_max_blood_speed_negative.Visible = true;

                    // Same screen-mode rule for BP as the B-mode branch for mUsImageMode 0. Unlike
                    // that branch, the gray bar is shown here without calling DrawGrayBar first.
                    if (mUIFeature != null)
                    {
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && !isFreeze)
                    {
                        mUsImageFull.pictureBox_BP.Visible = true;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD && !isFreeze)
                    {
                        mUsImageFull.pictureBox_BP.Visible = true;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL && !isFreeze)
                    {
                        mUsImageFull.pictureBox_BP.Visible = false;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE && !isFreeze)
                    {
                        mUsImageFull.pictureBox_BP.Visible = true;
                    }
                    }

                    // The compress bar and the speed-unit label are never shown at the same time.
                    // With elastography on, the bar replaces the unit label.
                    if (CompressBarOn)
                    {
                        mUsImageFull.pictureBox_compressbar.Visible = true;
                        mUsImageFull.label_max_blood_speed_unit.Visible = false;
                    }
                    else
                    {
                        mUsImageFull.pictureBox_compressbar.Visible = false;
                        mUsImageFull.label_max_blood_speed_unit.Visible = true;
                    }
                }
                else if (mUsImageMode == 1)
                {
                    // Only the color bar and BP are set for mUsImageMode 1. BP is shown only in
                    // the dual screen while not frozen.
                    SPLIT2_ColorBar_Update(isImportROI, IsImportCompressBarOn);

                    if (mUIFeature != null)
                    {
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && !isFreeze)
                    {
                        mUsImageFull.pictureBox_BP.Visible = false;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD && !isFreeze)
                    {
                    mUsImageFull.pictureBox_BP.Visible = false;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL && !isFreeze)
                    {
                        mUsImageFull.pictureBox_BP.Visible = true;
                    }
                    }

                }
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
            {
                // PD never uses the compress bar, whatever mUsImageMode is. The gray bar and BP
                // are then shown for mUsImageMode 0, including while frozen.
                CompressBarOn = false;
                mUsImageFull.pictureBox_compressbar.Visible = false;

                if (mUsImageMode == 0)
                {
                    mUsImageFull.pictureBox_graybar.Visible = true;
                    if (nIsPWmode == 0)
                        mUsImageFull.pictureBox_BP.Visible = true;
                    mUsImageFull.pictureBox_BP.Visible = true;
                }
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                if (mUsImageMode == 0)
                {
                    
                    // In PW the flag is re-read from the elastography value even when PW was not
                    // entered from C mode. In that case the value is only used for the gray bar
                    // decision below.
                    CompressBarOn = presentOrPastValueHelper.getElastographyValue(usImgType);

                    // This branch applies when PW was entered from C mode with elastography on. It
                    // keeps the C-mode color overlays: the gray bar, the compress bar and both
                    // speed labels, with the unit label hidden.
                    if(MainActivity2.bIsPWfromCMode == true && CompressBarOn == true)
                    {
                        mUsImageFull.pictureBox_graybar.Visible = true;
                        mUsImageFull.pictureBox_compressbar.Visible = true;

                        mUsImageFull.label_max_blood_speed_positive.Visible = true;
                        mUsImageFull.label_max_blood_speed_negative.Visible = true;

                        mUsImageFull.label_max_blood_speed_unit.Visible = false;
                    }
                    else if (MainActivity2.bIsPWfromCMode == true && CompressBarOn == false)
                    {
                        // This branch applies when PW was entered from C mode with elastography
                        // off. It shows the speed labels plus the unit label, as in plain C mode.
                        mUsImageFull.pictureBox_graybar.Visible = true;
                        mUsImageFull.pictureBox_compressbar.Visible = false;

                        mUsImageFull.label_max_blood_speed_positive.Visible = true;
                        mUsImageFull.label_max_blood_speed_negative.Visible = true;

                        mUsImageFull.label_max_blood_speed_unit.Visible = true;
                    }
                    else if (MainActivity2.bIsPWfromCMode == false)
                    {
                        // This branch applies to PW started directly. It shows only a freshly
                        // drawn gray bar, with no color labels.
                        mUsImageFull.pictureBox_graybar.Visible = true;
                        mUsImageFull.pictureBox_compressbar.Visible = false;

                        mUsImageFull.label_max_blood_speed_positive.Visible = false;
                        mUsImageFull.label_max_blood_speed_negative.Visible = false;
                        mUsImageFull.label_max_blood_speed_unit.Visible = false;

                        DrawGrayBar();
                    }
                }
            }

            // The freeze state is applied last so it can adjust the visibility just set. It passes
            // the stored mIsEnterFreeze field, not the isFreeze argument.
            SetFreezeState(mIsEnterFreeze, null);
        }

        /// <summary>
        /// Sends the linear ROI to the library, then derives the color start percentage from the
        /// Ball0 point and the library's color angle tangent. The library is called again only when
        /// that percentage changes.
        /// </summary>
        public void SetLinearRoiData(float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan)
        {
            float colorInitPercentage = 0;
            LibManager.libSetLinearRoiData(roiXPx, roiYPx, roiX2Px, roiY2Px, roiAngleTan);
            // This length is Ball0_x minus Ball0_y times the tangent. For example, with Ball0_x =
            // 200, Ball0_y = 100 and tan = 0.5, it is 200 − 50 = 150.
            float minLeftBarLength = Ball0_x - Ball0_y * LibManager.libGetColorAngleTan();
            // ROI_minX is updated here as a side effect, taking the smaller of the Ball0 and Ball3
            // X positions.
            ROI_minX = Math.Min(Ball0_x, Ball3_x);
            // The length is divided by the image width. Continuing the example with bimage_w = 600
            // gives 150 / 600 = 0.25.
            colorInitPercentage = minLeftBarLength / bimage_w;
            // The percentage is only capped from above, at 0.5. A negative result passes through
            // unchanged.
            if (colorInitPercentage > 0.5)
                colorInitPercentage = (float)0.5;
            // Comparing with prevColorInitPercentage skips the library call when repeated ROI
            // updates give the same value. The previous value is shared with SetConvexRoiData.
            if (prevColorInitPercentage != colorInitPercentage)
            {
                LibManager.libSetColorInitPercentage(colorInitPercentage);
                prevColorInitPercentage = colorInitPercentage;
            }
        }

        /// <summary>
        /// This is the convex-probe counterpart of SetLinearRoiData. It sends radius and angle
        /// limits to the library and derives the color start percentage from angles instead of
        /// pixels.
        /// </summary>
        private void SetConvexRoiData(float roiStartRPx, float roiEndRPx, float roiStartTheta, float roiEndTheta)
        {
            float colorInitPercentage = 0;
            LibManager.libSetConvexRoiData(roiStartRPx, roiEndRPx, roiStartTheta, roiEndTheta);
            // The formula is (maxTheta − (start + roiDiffTheta)) / (2·maxTheta). For example,
            // maxTheta = 0.6, start = 0.2 and roiDiffTheta = 0.1 give (0.6 − 0.3) / 1.2 = 0.25.
            // With start = −0.2, it gives 0.7 / 1.2 ≈ 0.58, which is then capped to 0.5.
            colorInitPercentage = (maxTheta - (roiStartTheta + roiDiffTheta)) / (2 * maxTheta);
            if (colorInitPercentage > 0.5)
                colorInitPercentage = (float)0.5;

            // The library is updated only on change, using the same prevColorInitPercentage as the
            // linear path.
            if (prevColorInitPercentage != colorInitPercentage)
            {
                LibManager.libSetColorInitPercentage(colorInitPercentage);
                prevColorInitPercentage = colorInitPercentage;
            }
        }

        /// <summary>
        /// Sets isEndExam. From then on, DrawColorBarText leaves the labels as they are. Nothing in
        /// this code clears the flag again.
        /// </summary>
        public void EndExam()
        {
            isEndExam = true;
        }

        /// <summary>
        /// A paint handler that fills in the color-bar end labels and centers them on the gray bar.
        /// It does nothing once EndExam has been called.
        /// </summary>
        public void DrawColorBarText(object sender, PaintEventArgs e)
        {
            if (!isEndExam)
            {
                // Either the live compress-bar flag or the imported one switches the labels to the
                // fixed letters S and H in place of speeds.
                if (CompressBarOn || IsImportCompressBarOn)
                {
                    mUsImageFull.label_max_blood_speed_positive.Text = "S";
                    mUsImageFull.label_max_blood_speed_negative.Text = "H";
                }
                else
                {
                    // The speed is formatted with one decimal place, and the negative label is the
                    // same text with a leading minus. For example, 12.34 gives "12.3" and "-12.3".
                    mUsImageFull.label_max_blood_speed_positive.Text =
                        presentOrPastValueHelper.getColorBarSpeedValue(usImgType).ToString("f1");
                    mUsImageFull.label_max_blood_speed_negative.Text =
                        "-" + presentOrPastValueHelper.getColorBarSpeedValue(usImgType).ToString("f1");
                }

                // Each label is centered horizontally on the gray bar's midpoint, and its Y
                // position is kept. For example, a bar from 100 to 120 has its center at 110, so a
                // label 30 wide is placed at X = 95.
                int center_X_colorbar = (mUsImageFull.pictureBox_graybar.Left + mUsImageFull.pictureBox_graybar.Right) / 2;
                mUsImageFull.label_max_blood_speed_positive.Location = new Point(center_X_colorbar - mUsImageFull.label_max_blood_speed_positive.Width / 2, mUsImageFull.label_max_blood_speed_positive.Location.Y);
                mUsImageFull.label_max_blood_speed_negative.Location = new Point(center_X_colorbar - mUsImageFull.label_max_blood_speed_negative.Width / 2, mUsImageFull.label_max_blood_speed_negative.Location.Y);
            }
        }

        /// <summary>
        /// Draw the Tracker Bar over the video/image (freezen mode)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DrawTrackerBar(object sender, PaintEventArgs e)
        {
            // Several early exits come before any drawing: tracker bar disabled, no UIFeature, M
            // or PW mode (which have no cine bar here), or zero frames reported by
            // LibManager.GetMaxFrame().
            if (!isShowTrackerBar)
            {
                return;
            }

            if (mUIFeature == null)
                return;

            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M ||
                LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
                return;

            if (LibManager.GetMaxFrame() == 0)
                return;

            // The old maximum is saved before it is replaced by the library's frame count. A
            // non-positive old maximum counts as the first use and forces a reset of the frame
            // index.
            int tracker_bar_Maximum_Backup = mUsImageFull.tracker_bar_Maximum;

            mUsImageFull.tracker_bar_Maximum = LibManager.libGetMaxFrame();

            // This runs even when not frozen. If the index is negative or past the new end, it
            // jumps to the last frame, and tracker_bar_Value_pre is synced to it. For example, a
            // new maximum of 50 with a value of 60 resets the value to 49.
            if (tracker_bar_Maximum_Backup <= 0 ||
                mUsImageFull.tracker_bar_Value < 0 ||
                mUsImageFull.tracker_bar_Value >= mUsImageFull.tracker_bar_Maximum)
            {
                mUsImageFull.tracker_bar_Value = mUsImageFull.tracker_bar_Maximum - 1;
                mUsImageFull.tracker_bar_Value_pre = mUsImageFull.tracker_bar_Value;
            }
            // The screen-mode branches below draw the same bar but differ in extras. Single and
            // bladder-single also place the video tag and the confirm and cancel buttons,
            // dual-unfold places only the arrows, and dual draws the bar alone.
            if (mUsImageMode == 0 && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
            {
                // Draw Tracker Bar
                if (mIsEnterFreeze)
                {
                    int xPos = 0;
                    int yPos = 0;

                    // After an arrow click, X is computed from the frame index: left + ((value +
                    // 1) / maximum) · (right − left). With width 1000, factor 0.8, maximum 100 and
                    // value 49, the ends are 200 and 800 and X = 200 + 0.5 · 600 = 500. The last
                    // frame (value 99) lands at 800.
                    if (isClickedByTrackerBarArrow == true)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) +
                                            (int)((((float)(mUsImageFull.tracker_bar_Value + 1)) /
                                            ((float)mUsImageFull.tracker_bar_Maximum)) *
                                            this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1 - mUsImageFull.tracker_bar_x_pos_factor)));
                        yPos = mUsImageFull.tracker_bar_centerY;
                        mUsImageFull.tracker_bar_centerX = xPos;
                        // Storing the computed center keeps DragTrackerBar's hit test in line with
                        // where the ball is drawn.
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }
                    else
                    {
                        // Otherwise the last dragged X is used, clamped to the bar ends for
                        // drawing only. The stored tracker_bar_centerX keeps the raw drag
                        // position.
                        xPos = mUsImageFull.tracker_bar_centerX;
                        yPos = mUsImageFull.tracker_bar_centerY;

                        if (xPos < (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else if (xPos > (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else
                        {
                            xPos = mUsImageFull.tracker_bar_centerX;
                        }
                    }

                    // Frame 0 is pinned to the left end and stored. The (value + 1) formula alone
                    // would place it one step to the right, at 206 in the example above.
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }

                    // The bar is drawn in three layers: a thin gray full-length track, a thicker
                    // white fill from the left end to the ball, and a filled ball of radius 15
                    // centered on (xPos, yPos).
                    System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Gray, 4);

                    // Left Range Position: this.Width *(1-mUsImageFull.tracker_bar_x_pos_factor) \
                    // Right Range Position: this.Width *mUsImageFull.tracker_bar_x_pos_factor \
                    // Origin bar
                    e.Graphics.DrawLine(myPen1, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), yPos, (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor), yPos);

                    System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.White, 8);
                    e.Graphics.DrawLine(myPen2, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), yPos, xPos, yPos);

                    int ballR = 15;
                    Brush brush = System.Drawing.Brushes.DeepSkyBlue;
                    e.Graphics.FillEllipse(brush, (int)(xPos - ballR), (int)(yPos - ballR), 2 * ballR, 2 * ballR);

                    // cine for ef/ bowel AI mode, no need to show the left/right arrow

                    if (!MainActivity2.mAIMode.bFAT_MEASURE && !MainActivity2.mAIMode.bIMT_MEASURE && !MainActivity2.mAIMode.bACF_MEASURE)
                    {
                        // The cine arrows are only ever made visible here. When a fat, IMT or ACF
                        // measurement is active, this code leaves their visibility as it was.
                        mUsImageFull.pictureBox_CineBufLeftArrow.Visible = true;
                        mUsImageFull.pictureBox_CineBufRightArrow.Visible = true;
                    }

                    // The video tag is centered above the ball, with its bottom edge 3 · ballR (45
                    // px) above the bar.
                    mUsImageFull.txvVideoTag.Location = new Point(xPos - mUsImageFull.txvVideoTag.Width / 2, yPos - 3 * ballR - mUsImageFull.txvVideoTag.Height);

                    // The left arrow sits 1.8 arrow widths left of the bar start, and the right
                    // arrow one arrow width past the bar end. Both are vertically centered on
                    // tracker_bar_centerY.
                    mUsImageFull.pictureBox_CineBufLeftArrow.Location = new Point(
                        (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) - (int)(mUsImageFull.pictureBox_CineBufLeftArrow.Width * 1.8),
                        mUsImageFull.tracker_bar_centerY - mUsImageFull.pictureBox_CineBufLeftArrow.Height / 2);

                    mUsImageFull.pictureBox_CineBufRightArrow.Location = new Point(
                       (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor) + mUsImageFull.pictureBox_CineBufRightArrow.Width,
                        mUsImageFull.tracker_bar_centerY - mUsImageFull.pictureBox_CineBufRightArrow.Height / 2);

                    // Cancel and Confirm sit on either side of the midpoint between the outer
                    // edges of the two arrows, with a gap of 0.1 of each button's width. They are
                    // raised 1.2 button heights above the video tag, so they follow the ball
                    // vertically but not horizontally.
                    mUsImageFull.BtnVideoCancel.Location = new Point((int)((mUsImageFull.pictureBox_CineBufLeftArrow.Left + mUsImageFull.pictureBox_CineBufRightArrow.Right) / 2 - mUsImageFull.BtnVideoCancel.Width * 1.1),
                                                                     (int)(mUsImageFull.txvVideoTag.Location.Y - mUsImageFull.BtnVideoCancel.Height * 1.2));

                    mUsImageFull.BtnVideoConfirm.Location = new Point((int)((mUsImageFull.pictureBox_CineBufLeftArrow.Left + mUsImageFull.pictureBox_CineBufRightArrow.Right) / 2 + mUsImageFull.BtnVideoConfirm.Width * 0.1),
                                                                      (int)(mUsImageFull.txvVideoTag.Location.Y - mUsImageFull.BtnVideoConfirm.Height * 1.2));
                }
            }
            else if (mUsImageMode == 0 && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                // Draw Tracker Bar
                if (mIsEnterFreeze)
                {
                    // Dual-screen variant: the same position logic and bar, drawn at
                    // tracker_bar_centerY. The arrows, tag and buttons are not touched here.
                    int xPos = 0;
                    int yPos = 0;

                    if (isClickedByTrackerBarArrow == true)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) +
                                            (int)((((float)(mUsImageFull.tracker_bar_Value + 1)) /
                                            ((float)mUsImageFull.tracker_bar_Maximum)) *
                                            this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1 - mUsImageFull.tracker_bar_x_pos_factor)));
                        yPos = mUsImageFull.tracker_bar_centerY;
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }
                    else
                    {
                        xPos = mUsImageFull.tracker_bar_centerX;
                        yPos = mUsImageFull.tracker_bar_centerY;

                        if (xPos < (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else if (xPos > (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else
                        {
                            xPos = mUsImageFull.tracker_bar_centerX;
                        }
                    }

                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }

                    // The two lines use tracker_bar_centerY, while the ball uses yPos. Both hold
                    // the same value after the steps above.
                    System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Gray, 4);

                    // Left Range Position: this.Width *(1-mUsImageFull.tracker_bar_x_pos_factor) \
                    // Right Range Position: this.Width *mUsImageFull.tracker_bar_x_pos_factor \
                    // Origin bar
                    e.Graphics.DrawLine(myPen1, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), mUsImageFull.tracker_bar_centerY, (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor), mUsImageFull.tracker_bar_centerY);

                    System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.White, 8);
                    e.Graphics.DrawLine(myPen2, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), mUsImageFull.tracker_bar_centerY, xPos, mUsImageFull.tracker_bar_centerY);

                    int ballR = 15;
                    Brush brush = System.Drawing.Brushes.DeepSkyBlue;
                    e.Graphics.FillEllipse(brush, (int)(xPos - ballR), (int)(yPos - ballR), 2 * ballR, 2 * ballR);

                    //cine for ef AI mode, no need to show the left/right arrow

                }
            }
            else if (mUsImageMode == 0 && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                // Draw Tracker Bar
                if (mIsEnterFreeze)
                {
                    // Dual-unfold variant: the same bar, plus the arrows, without the video tag or
                    // the buttons.
                    int xPos = 0;
                    int yPos = 0;

                    if (isClickedByTrackerBarArrow == true)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) +
                                            (int)((((float)(mUsImageFull.tracker_bar_Value + 1)) /
                                            ((float)mUsImageFull.tracker_bar_Maximum)) *
                                            this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1 - mUsImageFull.tracker_bar_x_pos_factor)));
                        yPos = mUsImageFull.tracker_bar_centerY;
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }
                    else
                    {
                        xPos = mUsImageFull.tracker_bar_centerX;
                        yPos = mUsImageFull.tracker_bar_centerY;

                        if (xPos < (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else if (xPos > (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else
                        {
                            xPos = mUsImageFull.tracker_bar_centerX;
                        }
                    }

                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }

                    System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Gray, 4);

                    // Left Range Position: this.Width *(1-mUsImageFull.tracker_bar_x_pos_factor) \
                    // Right Range Position: this.Width *mUsImageFull.tracker_bar_x_pos_factor \
                    // Origin bar
                    e.Graphics.DrawLine(myPen1, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), yPos, (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor), yPos);

                    System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.White, 8);
                    e.Graphics.DrawLine(myPen2, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), yPos, xPos, yPos);

                    int ballR = 15;
                    Brush brush = System.Drawing.Brushes.DeepSkyBlue;
                    e.Graphics.FillEllipse(brush, (int)(xPos - ballR), (int)(yPos - ballR), 2 * ballR, 2 * ballR);

                    // cine for ef AI mode, no need to show the left/right arrow
                    // cine for bowel AI mode, no need to show the left/right arrow
                    if(!MainActivity2.mAIMode.bFAT_MEASURE && !MainActivity2.mAIMode.bIMT_MEASURE)
                    {
                        // Here only the fat and IMT measurement flags keep the arrows from being
                        // shown. ACF is not checked in this screen mode.
                        mUsImageFull.pictureBox_CineBufLeftArrow.Visible = true;
                        mUsImageFull.pictureBox_CineBufRightArrow.Visible = true;
                    }

                    mUsImageFull.pictureBox_CineBufLeftArrow.Location = new Point(
                        (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) - (int)(mUsImageFull.pictureBox_CineBufLeftArrow.Width * 1.8),
                        mUsImageFull.tracker_bar_centerY - mUsImageFull.pictureBox_CineBufLeftArrow.Height / 2);

                    mUsImageFull.pictureBox_CineBufRightArrow.Location = new Point(
                       (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor) + mUsImageFull.pictureBox_CineBufRightArrow.Width,
                        mUsImageFull.tracker_bar_centerY - mUsImageFull.pictureBox_CineBufRightArrow.Height / 2);


                }
            }
            else if (mUsImageMode == 0 && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
            {
                // Draw Tracker Bar
                if (mIsEnterFreeze)
                {
                    // Bladder-single variant: draws the bar, tag, buttons and arrows, with the
                    // same AI check as dual-unfold.
                    int xPos = 0;
                    int yPos = 0;

                    if (isClickedByTrackerBarArrow == true)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) +
                                            (int)((((float)(mUsImageFull.tracker_bar_Value + 1)) /
                                            ((float)mUsImageFull.tracker_bar_Maximum)) *
                                            this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1 - mUsImageFull.tracker_bar_x_pos_factor)));
                        yPos = mUsImageFull.tracker_bar_centerY;
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }
                    else
                    {
                        xPos = mUsImageFull.tracker_bar_centerX;
                        yPos = mUsImageFull.tracker_bar_centerY;

                        if (xPos < (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else if (xPos > (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else
                        {
                            xPos = mUsImageFull.tracker_bar_centerX;
                        }
                    }

                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }

                    System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Gray, 4);

                    // Left Range Position: this.Width *(1-mUsImageFull.tracker_bar_x_pos_factor) \
                    // Right Range Position: this.Width *mUsImageFull.tracker_bar_x_pos_factor \
                    // Origin bar
                    e.Graphics.DrawLine(myPen1, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), yPos, (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor), yPos);


                    System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.White, 8);
                    e.Graphics.DrawLine(myPen2, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), yPos, xPos, yPos);

                    int ballR = 15;
                    Brush brush = System.Drawing.Brushes.DeepSkyBlue;
                    e.Graphics.FillEllipse(brush, (int)(xPos - ballR), (int)(yPos - ballR), 2 * ballR, 2 * ballR);

                    // cine for ef/bowel AI mode, no need to show the left/right arrow

                    if (!MainActivity2.mAIMode.bFAT_MEASURE && !MainActivity2.mAIMode.bIMT_MEASURE)
                    {
                        mUsImageFull.pictureBox_CineBufLeftArrow.Visible = true;
                        mUsImageFull.pictureBox_CineBufRightArrow.Visible = true;
                    }

                    mUsImageFull.txvVideoTag.Location = new Point(xPos - mUsImageFull.txvVideoTag.Width / 2, yPos - 3 * ballR - mUsImageFull.txvVideoTag.Height);

                    // The buttons are placed from the arrows' positions as they stand before the
                    // arrows are moved a few lines below in this branch.
                    mUsImageFull.BtnVideoCancel.Location = new Point((int)((mUsImageFull.pictureBox_CineBufLeftArrow.Left + mUsImageFull.pictureBox_CineBufRightArrow.Right) / 2 - mUsImageFull.BtnVideoCancel.Width * 1.1),
                                                                     (int)(mUsImageFull.txvVideoTag.Location.Y - mUsImageFull.BtnVideoCancel.Height * 1.2));

                    mUsImageFull.BtnVideoConfirm.Location = new Point((int)((mUsImageFull.pictureBox_CineBufLeftArrow.Left + mUsImageFull.pictureBox_CineBufRightArrow.Right) / 2 + mUsImageFull.BtnVideoConfirm.Width * 0.1),
                                                                      (int)(mUsImageFull.txvVideoTag.Location.Y - mUsImageFull.BtnVideoConfirm.Height * 1.2));



                    mUsImageFull.pictureBox_CineBufLeftArrow.Location = new Point(
                        (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) - (int)(mUsImageFull.pictureBox_CineBufLeftArrow.Width * 1.8),
                        mUsImageFull.tracker_bar_centerY - mUsImageFull.pictureBox_CineBufLeftArrow.Height / 2);

                    mUsImageFull.pictureBox_CineBufRightArrow.Location = new Point(
                       (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor) + mUsImageFull.pictureBox_CineBufRightArrow.Width,
                        mUsImageFull.tracker_bar_centerY - mUsImageFull.pictureBox_CineBufRightArrow.Height / 2);

                    
                }
            }
            else if (mUsImageMode == 0 || mUsImageMode == 1)
            {
                // This branch is reached for mUsImageMode 1 in any screen mode, and for mode 0 in
                // screen modes not handled above. It draws only in the EF freeze screen while
                // frozen, and it draws the bar and ball alone.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE && mIsEnterFreeze)
                {
                    // Draw Tracker Bar
                    int xPos = 0;
                    int yPos = 0;

                    if (isClickedByTrackerBarArrow == true)
                    {
                        // Same index-to-X mapping as the other branches: left end plus (value + 1)
                        // / maximum of the span between the two factor-based ends.
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)) + (int)((((float)(mUsImageFull.tracker_bar_Value + 1)) / ((float)mUsImageFull.tracker_bar_Maximum)) * this.Width * (mUsImageFull.tracker_bar_x_pos_factor - (1 - mUsImageFull.tracker_bar_x_pos_factor)));
                        yPos = mUsImageFull.tracker_bar_centerY;
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }
                    else
                    {
                        xPos = mUsImageFull.tracker_bar_centerX;
                        yPos = mUsImageFull.tracker_bar_centerY;

                        if (xPos < (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else if (xPos > (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor)))
                        {
                            xPos = (int)(this.Width * (mUsImageFull.tracker_bar_x_pos_factor));
                        }
                        else
                        {
                            xPos = mUsImageFull.tracker_bar_centerX;
                        }
                    }

                    // Frame 0 is pinned to the left end here as well, matching the other screen
                    // modes.
                    if (mUsImageFull.tracker_bar_Value == 0)
                    {
                        xPos = (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor));
                        mUsImageFull.tracker_bar_centerX = xPos;
                        mUsImageFull.tracker_bar_centerY = yPos;
                    }

                    System.Drawing.Pen myPen1 = new System.Drawing.Pen(System.Drawing.Color.Gray, 4);
                    e.Graphics.DrawLine(myPen1, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), mUsImageFull.tracker_bar_centerY, (int)(this.Width * mUsImageFull.tracker_bar_x_pos_factor), mUsImageFull.tracker_bar_centerY);

                    System.Drawing.Pen myPen2 = new System.Drawing.Pen(System.Drawing.Color.White, 8);
                    e.Graphics.DrawLine(myPen2, (int)(this.Width * (1 - mUsImageFull.tracker_bar_x_pos_factor)), mUsImageFull.tracker_bar_centerY, xPos, mUsImageFull.tracker_bar_centerY);

                    int ballR = 15;
                    Brush brush = System.Drawing.Brushes.DeepSkyBlue;
                    e.Graphics.FillEllipse(brush, (int)(xPos - ballR), (int)(yPos - ballR), 2 * ballR, 2 * ballR);
                }
            }
        }

        /// <summary>
        /// Switches the tracker bar to index-driven placement and repaints both the background
        /// picture box and this control. The next DrawTrackerBar call then moves the ball to match
        /// tracker_bar_Value.
        /// </summary>
        public void ClickedByTrackerBarArrow()
        {
            isClickedByTrackerBarArrow = true;
            mUsImageFull.pictureBox_object_bg.Invalidate();
            this.Invalidate();
        }

        /// <summary>
        /// A mouse handler that grabs the ball when the pointer is close enough to it. It applies
        /// the same disabled, M-mode and PW-mode exits as DrawTrackerBar.
        /// </summary>
        public void DragTrackerBar(object sender, MouseEventArgs e)
        {
            if (!isShowTrackerBar)
            {
                return;
            }
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M ||
                LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
                return;

            // The hit test is the Euclidean distance to the stored ball center, compared with
            // moveRadius. For example, a center at (500, 300) and a click at (510, 305) give √125
            // ≈ 11.2, which is a hit if moveRadius is 20.
            if (Math.Sqrt((e.X - mUsImageFull.tracker_bar_centerX) * (e.X - mUsImageFull.tracker_bar_centerX) + (e.Y - mUsImageFull.tracker_bar_centerY) * (e.Y - mUsImageFull.tracker_bar_centerY)) < mUsImageFull.moveRadius)
            {
                // Only X follows the pointer, and the bar stays on its row. tracker_bar_Value is
                // not changed here. The next paint clamps this X between the bar ends.
                mUsImageFull.tracker_bar_centerX = e.X;
                mUsImageFull.bTrackerBarMouseDown = true;

                // Clearing the flag makes the next paint use the dragged X instead of recomputing
                // X from the frame index.
                isClickedByTrackerBarArrow = false;

                // Only this control is invalidated. ClickedByTrackerBarArrow also invalidates
                // pictureBox_object_bg.
                this.Invalidate();
            }
        }
    }
}
