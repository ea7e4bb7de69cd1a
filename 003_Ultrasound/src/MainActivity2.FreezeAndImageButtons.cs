/*
 * Handles the freeze/live toggle, the single/dual screen switch, the depth selector and the
 * buttons that open the shared CSBar slider for imaging parameters. Freezing stops the scan
 * through LibManager, swaps the live controls for the freeze panel and, in B, C and PD modes,
 * waits for incoming frames to settle before showing the last cine frame. Going live restarts the
 * scan and clears annotations, measurements and AI results. split_screen_Click steps mUIFeature
 * through a cycle of screen modes and re-lays out both image views, and the freeze handler calls
 * it with a forced mode. Each slider button reads the current value and value list from LibManager
 * and hands them to CSBar, or hides CSBar if it is already open.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Threading;
using Ultrasound.Utils;
using System.Globalization;
using Microsoft.Win32;
using System.Management;
using DALVOVIK.ScreenShare;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;
using Ultrasound.CustomView.Bodymark;
using System.Runtime.InteropServices.ComTypes;
using MathNet.Numerics;
using MathNet.Numerics.Statistics;
using Ultrasound.CustomView;
using System.Security.Policy;
using System.Net.Sockets;
using MathNet.Numerics.Distributions;
using System.Net.NetworkInformation;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
    {
        /// <summary>
        /// Toggles between frozen and live imaging unless an early exit applies; bIsForceFreezeSet
        /// lets a caller request an exact state instead of a toggle. Scan mode and screen mode are
        /// re-read at each check, so anything that changes them partway through, such as
        /// split_screen_Click, affects the branches that follow.
        /// </summary>
        public void button_Freeze_Click(object sender, EventArgs e)
        {
            // While isKeepInFreeze is set, the click never unfreezes. It re-shows the disconnect
            // dialog in its title/subtitle form with the text box hidden, and raises a
            // scan-stopped toast.
            if (isKeepInFreeze)
            {
                if (!mDisconnectDialogView.label_subtitle.Visible || !mDisconnectDialogView.label_title.Visible)
                {
                    mDisconnectDialogView.textBox_disconnect.Visible = false;
                    mDisconnectDialogView.label_subtitle.Visible = true;
                    mDisconnectDialogView.label_title.Visible = true;
                }
                mDisconnectDialogView.Visible = true;
                mDisconnectDialogView.BringToFront();
                AddToastLabel(Properties.Resources.scan_stop);
                return;
            }
            // A click while a video is being made is ignored before any state is touched.
            if (isMakingVideo)
                return;

            // If the first view shows the video tag, the pending make-video preparation is
            // cancelled and the view's video items are updated to match.
            if (mUsImgVList[0].mUsImageFull.txvVideoTag.Visible) 
            {
                isPrepareMakeVideo = false;
                mUsImgVList[0].SetMakingVideoItems(isPrepareMakeVideo); 
            }

            // An active recording is stopped through its own click handler before the freeze state
            // changes.
            if (isVideoRecording)
            { 
                pictureBox_video_record_Click(this, null);
            }

            // Resets the counters used after a mode switch. The skip-frame counts become 2 for B,
            // C and PD and 6 for M and PW.
            nStartToSetUIResCount = 0;
            nUIResOnModeSwitchSkipFrame_B_C_PD = 2;
            nUIResOnModeSwitchSkipFrame_M = 6;
            nUIResOnModeSwitchSkipFrame_PW = 6;

            #region Bladder Scan
            // In dual bladder mode, a click while live does not freeze. It opens the panel for
            // saving the second image and returns before bIsFreeze changes.
            if (!bIsFreeze && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
            {
                mBladderMeasSave2ndImage.Show();
                mBladderMeasSave2ndImage.BringToFront();
                return;
            }
            #endregion

            // In the forced case bIsFreeze takes bIsForceFreeze; otherwise it is flipped. Example:
            // a forced set with bIsForceFreeze false while already live keeps the scan live
            // instead of freezing it.
            if (bIsForceFreezeSet)
                bIsFreeze = bIsForceFreeze;
            else
                bIsFreeze = !bIsFreeze;

            // Both force flags are cleared after one use, so the next plain click toggles again.
            bIsForceFreezeSet = false;
            bIsForceFreeze = false;

            // Both image views get the new state. The first view's cine tracker and its previous
            // value are put on the last frame, libGetMaxFrame() - 1, which is 99 for 100 frames.
            mUsImgVList[0].SetFreezeState(bIsFreeze, mZoomList[0]);
            mUsImgVList[0].mUsImageFull.tracker_bar_Value = LibManager.libGetMaxFrame() - 1;
            mUsImgVList[0].mUsImageFull.tracker_bar_Value_pre = LibManager.libGetMaxFrame() - 1;
            mUsImgVList[1].SetFreezeState(bIsFreeze, mZoomList[1]);

            if (bIsFreeze)
            {
                // Freeze path: the first view's size mode is set to 1 and the scan is stopped
                // before the freeze panel is shown.
                mUsImgVList[0].SetImageSizeMode(1);

                LibManager.StopScan();

                mFreezeLeftView.Show();
                mFreezeLeftView.BringToFront();

                button_Freeze.Text = Properties.Resources.live;

                // Live-only controls are hidden while frozen: the depth box, the slider, and the
                // scan, screenshot, record and print icons.
                comboBox_depth.Visible = false;
                CSBar.Visible = false;
                pictureBox_IQscan.Visible = false;
                pictureBox_screenShot.Visible = false;
                pictureBox_video_record.Visible = false;
                pictureBox_printer.Visible = false;
                
                // Only B, C and PD modes get the frame-settling wait and the redraw of the last
                // cine frame; other modes just hide the save-video panel.
                if ((int)LibManager.libGetMode() == (int)Listener.EnumMode.MODE_B ||
                    LibManager.libGetMode() == Listener.EnumMode.MODE_C ||
                    LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
                {
                    // Saving a video is offered only outside dual, unfolded dual and bladder
                    // freeze screen modes.
                    if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL
                        && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                    {
                        mFreezeLeftView.panel_save_video.Visible = true;
                    }
                    else
                    {
                        mFreezeLeftView.panel_save_video.Visible = false;
                    }

                    if (bIsFreeze)
                    {
                        // Blocks the UI thread while polling imageInCounter every 100 ms. tmp
                        // counts checks where the counter matched the previous sample and is not
                        // reset when it changes, so the loop ends after three matches: at least
                        // 300 ms, and longer while frames keep arriving. Example: readings 5, 6,
                        // 6, 6 give tmp 1, 1, 2, 3, so the loop ends on the fourth check.
                        imageInCounterFreeze = imageInCounter;
                        int tmp = 0;
                        while (tmp < 3)
                        {
                            if (imageInCounterFreeze == imageInCounter)
                                tmp++;
                            else
                                imageInCounterFreeze = imageInCounter;
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    else
                    {
                        imageInCounter = 0;
                        imageInCounterFreeze = 0;
                    }
                    // img_index and the display both point at the newest frame, so the frozen
                    // image is the last one buffered after the wait.
                    LibManager.img_index = LibManager.libGetMaxFrame() - 1;
                    CineBufShowUltrasoundImage(LibManager.libGetMaxFrame() - 1, true, false, false, -1);
                    // The BP icons on both views and the bladder measure button are hidden in the
                    // frozen B/C/PD state.
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                    pictureBox_bladder_meas.Visible = false;
                }
                else
                {
                    mFreezeLeftView.panel_save_video.Visible = false;
                }

                // When nIsPWmode is 2 and auto measurement is on, freezing shows the result
                // labels, starts the diameter distance on the first view and fills in the volume
                // data.
                if (nIsPWmode == 2 && bAutoMeasurePWmode)
                {
                    label_RP_VFM.Visible = true;
                    label_RP_VFM_Max.Visible = true;
                    label_RP_Diam.Visible = true;
                    mUsImgVList[0].StartDistancePWDiam();
                    UISetPWVolumeMeasureData();
                }

                mUsImgVList[0].scanOn = false;

                // The first view's body mark stays visible only when BodymarkView.isLoadedInFreeze
                // is set; otherwise it is hidden for the frozen image.
                if (BodymarkView.isLoadedInFreeze)
                { //如果是讀圖回來freeze且沒換過image
                    mUsImgVList[0].mUsImageFull.mBodymarkView.SetBitmap("");
                    mUsImgVList[0].mUsImageFull.mBodymarkView.Show();
                }
                else
                {
                    mUsImgVList[0].mUsImageFull.mBodymarkView.Hide();
                }

                // The TGC view is hidden while frozen and comes back on going live only in B mode.
                TgcView.Visible = false;
            }
            else
            {
                // Live path: the scan restarts and the freeze-only overlays are closed, namely the
                // freeze panel, the measure window and the AI measure view.
                LibManager.StartScan();
                mFreezeLeftView.Hide();
                showMeasureWindow = false;
                mMeasureWindowView.Hide();
                mAIMeasureView.Hide();

                button_Freeze.Text = Properties.Resources.freeze;

                comboBox_depth.Visible = true;

                // The capture icons come back only outside bladder measurement. pictureBox_IQscan
                // is restored further down, and only in B mode.
                if (!mUIFeature.isBladderMeasure())
                {
                    pictureBox_screenShot.Visible = true;
                    pictureBox_video_record.Visible = true;
                    pictureBox_printer.Visible = true;
                }

                // Annotations and measurements made on the frozen image are discarded on going
                // live.
                ClearAnnotate();
                ClearMeasurement();
                showMeasureWindow = false;

                // Leaving EF freeze, the call forces MODE_DUAL, and split_screen_Click's own
                // toggle then turns DUAL into SINGLE, so the screen ends up single. The split
                // button is then shown unless parameter 41 of mode 0 is 1 or more.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                {
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_DUAL);

                    if (LibManager.libDalvovikGetParam(0, 41) >= 1)
                    {
                        pictureBox_split_screen.Visible = false;
                    }
                    else
                    {
                        pictureBox_split_screen.Visible = true;
                    }
                }

                // AI measurement is reset to off: the icon is reloaded from disk, the label is
                // reset, the view's results are cleared and mAIMode is emptied.
                mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_AIMeasure_off.png");
                mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);
                mAIMode.Clear();

                // Per scan mode, the BP icon goes to the view that is live: the first view in
                // single and unfolded dual, the second view in dual.
                if ((int)LibManager.libGetMode() == (int)Listener.EnumMode.MODE_B)
                {
                    pictureBox_IQscan.Visible = true;

                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE
                        || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                    {
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                    {
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = true;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                    {
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                    {
                        // As in the EF case, forcing MODE_BLADDER_FREEZE lets split_screen_Click
                        // step the mode on to MODE_BLADDER_SINGLE. Both views' zoom is then
                        // scrolled to 0 with bMouseDownScroll set first, and the main zoom bar is
                        // reset to 0.
                        split_screen_Click(false, true, UIFeature.ScreenMode.MODE_BLADDER_FREEZE);
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                        mZoomList[0].bMouseDownScroll = true;
                        mUsImgVList[0].trackBar_zoom_Scroll(mZoomList[0], 0, mUIFeature);
                        mZoomList[1].bMouseDownScroll = true;
                        mUsImgVList[1].trackBar_zoom_Scroll(mZoomList[1], 0, mUIFeature);
                        trackBar_zoom.Value = 0;
                    }

                    // The split button is hidden when parameter 41 of mode 0 is 1 or more, or
                    // during bladder measurement; otherwise it is shown.
                    if (LibManager.libDalvovikGetParam(0, 41) >= 1)
                    {
                        pictureBox_split_screen.Visible = false;
                    }
                    else if (mUIFeature.isBladderMeasure())
                    {
                        pictureBox_split_screen.Visible = false;
                    }
                    else
                    {
                        pictureBox_split_screen.Visible = true;
                    }
                }
                else if (LibManager.libGetMode() == Listener.EnumMode.MODE_C)
                {
                    // C mode uses the same BP placement as B mode, but it has no bladder-freeze
                    // case and no bladder check for the split button.
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE
                        || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                    {
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                    {
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = true;
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                    {
                        mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                        mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                    }

                    if (LibManager.libDalvovikGetParam(0, 41) >= 1)
                    {
                        pictureBox_split_screen.Visible = false;
                    }
                    else
                    {
                        pictureBox_split_screen.Visible = true;
                    }
                }
                else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
                {
                    // PD mode only re-shows the first view's BP icon; the second view's icon keeps
                    // whatever state it had.
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                }
                // The preset panel is closed and the first view is marked as scanning again.
                mPanelPreset.Hide();
                mUsImgVList[0].scanOn = true;

                // All body mark views, including the selector, are hidden when live.
                mBodymarkSelectView.Hide();
                mBodymarkView.Hide();
                mUsImgVList[0].mUsImageFull.mBodymarkView.Hide();

                if ((int)LibManager.libGetMode() == (int)Listener.EnumMode.MODE_B)
                {
                    TgcView.Visible = true;
                }

                // The bladder measure button reappears in both live bladder modes. The toast then
                // uses bladder_transverse_cache for single and bladder_longitudinal_cache for
                // dual.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
                {
                    pictureBox_bladder_meas.Visible = true;
                }

                if (mUIFeature.isBladderMeasure())
                {
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                    {
                        AddToastLabel(Properties.Resources.bladder_transverse_cache);
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
                    {
                        AddToastLabel(Properties.Resources.bladder_longitudinal_cache);
                    }
                }
            }

            // Runs in both directions: the calendar is closed and the freeze panel layout is
            // rebuilt with the freeze button's font.
            mCalendarTable.Visible = false;
            isCalendarTableShow = false;
            mFreezeLeftView.InitialLayout(button_Freeze.Font);
        }

        /// <summary>
        /// Toggles the shared CSBar slider for gain. The steps are whole numbers, 0..100 in PW mode
        /// and 0..50 otherwise. The unit stays empty in PW, and elsewhere it is dB unless
        /// sysGainRange0_100 is set.
        /// </summary>
        private void button_Gain_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Gain");
            if (!CSBar.Visible)
            {
                float[] act_gain_array;
                // The slider position and the displayed value are read separately, and both are
                // passed to SetParam.
                float now_gain_value = GetGainSliderValue();
                float now_gain_display = GetGainDisplayValue();
                string unit = "";

                if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
                {
                    act_gain_array = new float[101];
                    for (int i = 0; i <= 100; i++)
                    {
                        act_gain_array[i] = i;
                    }
                }
                else
                {
                    act_gain_array = new float[51];
                    for (int i = 0; i <= 50; i++)
                    {
                        act_gain_array[i] = i;
                    }
                    unit = (LibManager.sysGainRange0_100) ? "" : "dB";
                }

                // The label uses LibManager.GetMode(), while the step list used libGetMode(). PW
                // and M get the plain gain label; other modes get the B gain label.
                if (LibManager.GetMode() == Listener.EnumMode.MODE_PW || LibManager.GetMode() == Listener.EnumMode.MODE_M)
                {
                    CSBar.SetParam(Properties.Resources.gain + " : ",
                        now_gain_value, act_gain_array, false, unit, now_gain_display, 1);
                }
                else
                {
                    CSBar.SetParam(Properties.Resources.b_gain + " : ",
                        now_gain_value, act_gain_array, false, unit, now_gain_display, 1);
                }

                // isInitial is cleared at the start and set again only after SetParam on the show
                // path; on the hide path it stays false.
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                // A second click hides the slider and moves focus to button_invalid. Every slider
                // button in this class follows the same hide path.
                CSBar.Visible = false;
                button_invalid.Focus();
            }


        }
        /// <summary>
        /// Toggles the screen mode, then syncs the direction mark and copies the first view into
        /// the dual screen. When GetRPx() returns 0, the second view's ROI colour angle is updated;
        /// the AI-related UI is refreshed last.
        /// </summary>
        private void pictureBox_split_screen_Click(object sender, EventArgs e)
        {
            split_screen_Click(false, false, mUIFeature.GetScreenMode());
            mUsImgVList[0].SyncDirectionMarkForCopy();
            UsImageViewDualScrCopyFunc();
            if (LibManager.GetRPx() == 0)
            {
                mUsImgVList[1].roiView.LinearColorAngleUpdate(true);
            }

            UIShowForAI();
        }
        /// <summary>
        /// Switches the screen mode. With isForceSet, the mode is first set to forceScrMode, but
        /// unless isUnfoldControl is true the toggle below still runs on it, so a forced mode is
        /// stepped once more. The cycle is SINGLE to DUAL, DUAL or DUAL_UNFOLD to SINGLE,
        /// BLADDER_SINGLE to BLADDER_DUAL to BLADDER_FREEZE to BLADDER_SINGLE; EF_FREEZE stays as
        /// it is.
        /// </summary>
        private void split_screen_Click(bool isUnfoldControl, bool isForceSet, UIFeature.ScreenMode forceScrMode)
        {
            if (isForceSet)
            {
                mUIFeature.SetScreenMode(forceScrMode);
            }

            if (!isUnfoldControl)
            {
                // Measurements are cleared on every switch that is not an unfold control, and
                // isScreenModeClicked stays true while the switch runs.
                ClearMeasurement();
                if (mUIFeature == null) return;
                isScreenModeClicked = true;
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                {
                    DualIsOn = true;
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_DUAL);

                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL
                      || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                {
                    DualIsOn = false;
                    // Returning to single forgets any image copied or loaded into the second
                    // screen.
                    if (UsImageView.isCopiedToSplit2Screen || UsImageView.isLoadedToSplit2Screen)
                    {
                        UsImageView.isCopiedToSplit2Screen = false;
                        UsImageView.isLoadedToSplit2Screen = false;
                    }

                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_SINGLE);
      
                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_BLADDER_SINGLE);
                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_BLADDER_DUAL);
                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                    mUsImgVList[1].SetUsImgType("BLADDER");
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_BLADDER_FREEZE);
                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                    // Entering bladder freeze also runs the freeze parameter setup with both flags
                    // true.
                    button_Freeze_Param_Set_Click(null, null, true, true);
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_EF_FREEZE);
                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                    // Re-applying EF freeze runs the same freeze parameter setup as bladder
                    // freeze.
                    button_Freeze_Param_Set_Click(null, null, true, true);
                }
                else
                {
                    // Any mode not handled above falls back to single, without the mode-switch and
                    // relayout calls.
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_SINGLE);
                }

                // The split icon shows the mode a click would switch to: the Dual icon in single
                // and the Single icon in dual. The mirror button appears when libGetRPx() is above
                // 0, isAdvOn_record is set and the scan mode is B.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                {
                    pictureBox_split_screen.BackgroundImage = Image.FromFile(@"" + ".\\Resource\\icon - Dual.png");
                    if (LibManager.libGetRPx() > 0 && isAdvOn_record && LibManager.libGetMode() == Listener.EnumMode.MODE_B)
                        button_Mirror_Up_Down.Visible = true;
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                {
                    pictureBox_split_screen.BackgroundImage = Image.FromFile(@"" + ".\\Resource\\icon - Single.png");
                    // In dual, each view updates its fold icon and needle enhance is hidden.
                    mUsImgVList.ForEach(delegate (UsImageView usimg) { usimg.Dual_icon_fold_or_not(); });
                    button_Needle_Enhance.Visible = false;
                    if (LibManager.libGetRPx() > 0 && isAdvOn_record && LibManager.libGetMode() == Listener.EnumMode.MODE_B)
                        button_Mirror_Up_Down.Visible = true;
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                {
                    // Bladder modes swap the bladder measure button image instead; bladder dual
                    // and bladder freeze both use the second image.
                    pictureBox_bladder_meas.BackgroundImage = Image.FromFile(@"" + ".\\Resource\\Bladder Meas\\btn_screenshotForBladder1_0.png");
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
                {
                    pictureBox_bladder_meas.BackgroundImage = Image.FromFile(@"" + ".\\Resource\\Bladder Meas\\btn_screenshotForBladder2_0.png");
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                {
                    pictureBox_bladder_meas.BackgroundImage = Image.FromFile(@"" + ".\\Resource\\Bladder Meas\\btn_screenshotForBladder2_0.png");
                }

                // Both views are reset and get their screen state applied after the mode change,
                // and then the busy flag is dropped.
                ResetUsImage(false, false);
                mUsImgVList[0].SetScreenState();
                mUsImgVList[1].SetScreenState();
                isScreenModeClicked = false;
            }
            else
            {
                // Unfold-control path: it picks DUAL_UNFOLD or DUAL from
                // UsImageView.isDualScrUnfolded, without clearing measurements or stepping the
                // cycle.
                if (mUIFeature == null) return;
                isScreenModeClicked = true;
                if (UsImageView.isDualScrUnfolded)
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_DUAL_UNFOLD);
                    UIOnModeSwitched();
                }
                else
                {
                    mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_DUAL);
                    UIOnModeSwitched();
                }

                RefreshControlsPanelLayoutAfterContentChange();
                ResetUsImage(false, false);
                mUsImgVList[0].SetScreenState();
                mUsImgVList[1].SetScreenState();
                isScreenModeClicked = false;
            }

            // After any switch, the depth box is brought back on top in single and dual modes, but
            // only while live.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE
                || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL
                || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                if (!bIsFreeze)
                {
                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
            }
        }
        /// <summary>
        /// Applies a new depth choice. Parameter 3 of mode 0 is formatted to one decimal with
        /// invariant culture and compared with the combo text: 4 formats as "4.0", and equal text
        /// skips the write, so re-selecting the current value does nothing.
        /// </summary>
        private void comboBox_depth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LibManager.libDalvovikGetParam(0, 3).ToString("0.0", CultureInfo.InvariantCulture) == comboBox_depth.Text)
                return;

            // Parsing uses invariant culture to match the format above, and the label adds the cm
            // unit.
            LibManager.DalvovikSetParam(0, 3, float.Parse(comboBox_depth.Text, CultureInfo.InvariantCulture), 0);
            label_RP_Depth.Text = comboBox_depth.Text + " " + Properties.Resources.cm;

            // Waits 100 ms on the UI thread before reading parameters back to recolour the
            // buttons.
            System.Threading.Thread.Sleep(100);

            // View Extension is grey at or above depthLimitByViewExtension. Below it, the button
            // is green when parameter 53 is 1 or more and white otherwise.
            if (LibManager.libDalvovikGetParam(0, 3) < depthLimitByViewExtension)
            {
                if (LibManager.libDalvovikGetParam(0, 53) >= 1)
                {
                    button_View_Extension.ForeColor = LibManager.DALVOVIKColors.Green;
                }
                else
                {
                    button_View_Extension.ForeColor = Color.White;
                }
            }
            else
            {
                button_View_Extension.ForeColor = Color.Gray;
            }

            // Spatial compounding is grey at or above depthLimitBySCI. Below it, the colour is set
            // only when parameters 53 and 49 are both below 1: green if parameter 39 is 1 or more,
            // white otherwise. In any other case the button keeps its current colour.
            if (LibManager.libDalvovikGetParam(0, 3) >= depthLimitBySCI)
            {
                button_Spatial_Compd.ForeColor = Color.Gray;
            }
            else
            {
                if (LibManager.libDalvovikGetParam(0, 53) < 1 && LibManager.libDalvovikGetParam(0, 49) < 1)
                {
                    if (LibManager.libDalvovikGetParam(0, 39) >= 1)
                    {
                        button_Spatial_Compd.ForeColor = LibManager.DALVOVIKColors.Green;
                    }
                    else
                    {
                        button_Spatial_Compd.ForeColor = Color.White;
                    }
                }
            }
        }
        /// <summary>
        /// Toggles CSBar for frequency. Which list is used depends on whether parameter 24 of the
        /// current mode equals 4.
        /// </summary>
        private void button_Freq_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;

            if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 24) == 4)
            {
                insertButtonName("button_Freq");
                // Reads parameter array 1 of mode 0 into a 100-entry buffer, trims it to the
                // returned length and doubles each entry. The current value freqB is doubled the
                // same way for the slider, so 2.5 shows as 5 MHz.
                freqArrayBH = new float[100];
                freqArrayBH_len = 0;
                LibManager.libDalvovikGetParamArray(0, 1, freqArrayBH, ref freqArrayBH_len);
                Array.Resize<float>(ref freqArrayBH, freqArrayBH_len);

                for (int i = 0; i < freqArrayBH_len; i++)
                {
                    freqArrayBH[i] = freqArrayBH[i] * 2;
                }

                freqB = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 0);

                if (!CSBar.Visible)
                {
                    CSBar.SetParam(Properties.Resources.freq + " : H ", 2 * freqB, freqArrayBH, false, "MHz", 2 * freqB, 1);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
            else
            {
                // In the other case, the list comes from parameter array 0 of mode 0, and both the
                // list and the current value are used as read.
                insertButtonName("button_Freq");
                freqArrayB = new float[100];
                freqArrayB_len = 0;
                LibManager.libDalvovikGetParamArray(0, 0, freqArrayB, ref freqArrayB_len);
                Array.Resize<float>(ref freqArrayB, freqArrayB_len);

                freqB = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 0);

                if (!CSBar.Visible)
                {
                    CSBar.SetParam(Properties.Resources.freq + " : ", freqB, freqArrayB, false, "MHz", freqB, 1);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
        }
        /// <summary>
        /// Toggles CSBar for enhance, parameter 4 of the current mode. The array is pre-filled with
        /// 0..100, but only the first len entries, as returned by libDalvovikGetParamArray, are
        /// kept; a returned len of 0 leaves an empty list.
        /// </summary>
        private void button_Enhance_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Enhance");
            float[] enh_array = new float[101];
            int len;
            float enh_data;

            for (int i = 0; i <= 100; i++)
            {
                enh_array[i] = i;
            }

            len = 0;
            enh_data = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 4);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), 4, enh_array, ref len);
            Array.Resize<float>(ref enh_array, len);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.enhance + " : ", enh_data, enh_array, false, "", enh_data, 1);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        /// <summary>
        /// Toggles CSBar for the B frame rate, using the frameRateBmodeArray and
        /// frameRateBmodeArray_len fields trimmed to the returned length.
        /// </summary>
        private void button_FPS_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_FPS");
            LibManager.libDalvovikGetParamArray(0, 13, frameRateBmodeArray, ref frameRateBmodeArray_len);
            Array.Resize<float>(ref frameRateBmodeArray, frameRateBmodeArray_len);
            frameRateBmode = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 13);
            // Array.IndexOf needs an exact float match. Positions 0, 1 and 2 get the saver,
            // balance and high labels, and any other position, or -1 when the value is not in the
            // list, shows the raw value with fps.
            int frameRateIndex = Array.IndexOf(frameRateBmodeArray, frameRateBmode);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.b_frame_rate + " : ", frameRateBmode, frameRateBmodeArray, false, "", frameRateBmode, 1);
                switch (frameRateIndex)//因為fps的value跟要顯示的text不一樣，所以用這個
                {
                    case 0:
                        CSBar.label_name.Text = Properties.Resources.b_frame_rate + " : " + Properties.Resources.b_frame_rate_saver;
                        break;
                    case 1:
                        CSBar.label_name.Text = Properties.Resources.b_frame_rate + " : " + Properties.Resources.b_frame_rate_balance;
                        break;
                    case 2:
                        CSBar.label_name.Text = Properties.Resources.b_frame_rate + " : " + Properties.Resources.b_frame_rate_high;
                        break;
                    default:
                        CSBar.label_name.Text = Properties.Resources.b_frame_rate + " : " + frameRateBmode.ToString() + " fps";
                        break;
                }
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        /// <summary>
        /// Toggles CSBar for dynamic range, parameter 5 of the current mode, which covers 10..96
        /// dB.
        /// </summary>
        private void button_Dynamic_Range_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Dynamic_Range");
            float[] DR_array;
            float DR_data, DR_percent;
            int k;
            if (LibManager.sysGainRange0_100)
            {
                DR_array = new float[101];
                for (k = 0; k <= 100; k++)
                {
                    DR_array[k] = k;
                }
                DR_data = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 5);
                // With sysGainRange0_100, the dB value is shown as a 0..100 percentage: (DR - 10)
                // * 100 / 86. Example: 53 dB gives 43 * 100 / 86 = 50, rounded before being passed
                // to SetParam.
                DR_percent = (DR_data - 10) * 100 / (96 - 10);
                if (!CSBar.Visible)
                {
                    CSBar.SetParam(Properties.Resources.dr + " : ",
                        (float)Math.Round(DR_percent), DR_array, false, "", (float)Math.Round(DR_percent), 1);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
            else
            {
                // Otherwise the steps are the dB values themselves, 87 entries from 10 to 96, and
                // the current value is rounded to a whole dB.
                float[] act_DR_array = new float[96-10+1];
                float act_DR_data;
                for (int k1 = 0; k1 <= 96-10; k1++)
                {
                    act_DR_array[k1] = k1 + 10;
                }
                act_DR_data = (float)Math.Round(LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 5));
                if (!CSBar.Visible)
                {
                    CSBar.SetParam(Properties.Resources.dr + " : ",
                        act_DR_data, act_DR_array, false, "dB", act_DR_data, 1);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
        }
        /// <summary>
        /// Toggles CSBar for the gray map, parameter 6. Unlike enhance and persistence, len starts
        /// at libGetGrayMapCount() rather than 0 before the array call. The list is then trimmed to
        /// the len left after the call.
        /// </summary>
        private void button_GrayMap_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_GrayMap");
            float[] GM_array = new float[101];
            int len;
            float GM_index;

            for (int i = 0; i <= 100; i++)
            {
                GM_array[i] = i;
            }

            len = (int)LibManager.libGetGrayMapCount();
            GM_index = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 6);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), 6, GM_array, ref len);
            Array.Resize<float>(ref GM_array, len);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.gray_map + " : ", GM_index, GM_array, false, "", GM_index, 1);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        /// <summary>
        /// Toggles CSBar for persistence, parameter 15 of the current mode, following the same
        /// fill-and-trim steps as enhance.
        /// </summary>
        private void button_Persistence_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Persistence");
            float[] persistence_array = new float[101];
            int len;
            float persistence_data;

            for (int i = 0; i <= 100; i++)
            {
                persistence_array[i] = i;
            }

            len = 0;
            persistence_data = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 15);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), 15, persistence_array, ref len);
            Array.Resize<float>(ref persistence_array, len);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.persis + " : ", persistence_data, persistence_array, false, "", persistence_data, 1);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        /// <summary>
        /// Toggles CSBar for voltage, parameter 25 of the current mode, read into a new 100-entry
        /// buffer and trimmed to voltage_len.
        /// </summary>
        private void button_Voltage_Click(object sender, EventArgs e)
        {
            voltageArray = new float[100];
            voltage_len = 0;

            CSBar.isInitial = false;
            insertButtonName("button_Voltage");

            voltageValue = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 25);

            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), 25, voltageArray, ref voltage_len);
            Array.Resize<float>(ref voltageArray, voltage_len);
          
            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.voltage + " : ", voltageValue, voltageArray, false, "", voltageValue, 1);
                CSBar.isInitial = true;
                // 40 and 50 are shown with the low and high voltage names; any other value shows
                // the number followed by V.
                if (voltageValue == 40)
                {
                    CSBar.label_name.Text = Properties.Resources.voltage + " : " + Properties.Resources.voltage_low_txv;
                }
                else if (voltageValue == 50)
                {
                    CSBar.label_name.Text = Properties.Resources.voltage + " : " + Properties.Resources.voltage_high_txv;
                }
                else
                {
                    CSBar.label_name.Text = Properties.Resources.voltage + " : " + voltageValue.ToString() + " V ";
                }
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        /// <summary>
        /// Toggles enableTDI. Turning it on first clicks button_CF, then sets parameter 251 of B
        /// mode to 1 and renames the CF, PW and PD buttons. Turning it off sets 251 to 0 and
        /// restores the names without clicking CF.
        /// </summary>
        private void button_TDI_Click(object sender, EventArgs e)
        {
            enableTDI = !enableTDI;

            if (enableTDI)
            {
                button_CF.PerformClick();
                button_TDI.Text = Properties.Resources.b_td + " (" + Properties.Resources.parameter_on + ")";
                LibManager.libDalvovikSetParam((int)Listener.EnumMode.MODE_B, 251, 1, 0);
                button_TDI.ForeColor = LibManager.DALVOVIKColors.Green;
                button_CF.Text = Properties.Resources.mode_tvi;
                button_PW.Text = Properties.Resources.mode_tvd;
                button_PD.Text = Properties.Resources.mode_tei;
            }
            else
            {
                button_TDI.Text = Properties.Resources.b_td + " (" + Properties.Resources.parameter_off + ")";
                LibManager.libDalvovikSetParam((int)Listener.EnumMode.MODE_B, 251, 0, 0);
                button_TDI.ForeColor = Color.White;
                button_CF.Text = Properties.Resources.mode_c;
                button_PW.Text = Properties.Resources.mode_pw;
                button_PD.Text = Properties.Resources.mode_power_doppler;
            }
        }
    }
}
