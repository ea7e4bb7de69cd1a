/*
 * Handles the frozen-image tools of the main ultrasound form: exporting the cine buffer as a video
 * one frame per call, opening the AI measure menu and running AI inference, expanding and
 * collapsing the EF, obstetric and calendar tables, and placing bladder volume marks across the
 * two image views. Video export relies on shared fields (videoIndex, count, videoFrames,
 * mMakeVideo, videoUpdateTimer) that updatesb advances on each call and tears down after the last
 * frame. AI measurement flows from FreezeLeftView_AiMeasureClick, which shows the menu and
 * snapshots the image through PrepareAIImage, to AIMeasureView_Click. That method copies the
 * menu's on/off flags into mAIMode and hands off to ShowAIInferenceResult, which either starts the
 * inference thread or restores the plain image. Each table button flips its own bool and passes it
 * to a matching routine that shows or hides the table and swaps the button icon.
 */
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using static Ultrasound.Listener;
using Ultrasound.Tools;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Ultrasound.CustomView.AI_Measure;
using Ultrasound.CustomView;
using static Ultrasound.CustomView.CalendarTable;
using System.Timers;
using System.Threading;
using Ultrasound.Model;
using Ultrasound.Utils;
using Newtonsoft.Json.Linq;

namespace Ultrasound {
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm {

        /* Make Video */
        private void updatesb()
        {
            // Writes one cine frame to the video per call and finishes the export once the cine
            // buffer is exhausted, so it must be called repeatedly; it stops and disposes
            // videoUpdateTimer itself when done. The frame count is re-read on every call, so
            // frames are written for videoIndex values up to libGetMaxFrame() - 1.
            int tot_frames = LibManager.libGetMaxFrame();

            // End of the cine buffer: stop the timer, close the video writer, clear isMakingVideo
            // and restore the controls shown during normal viewing.
            if (videoIndex >= tot_frames)
            {
                if (videoUpdateTimer != null)
                {
                    // The timer is stopped before disposal, and the field is nulled so the null
                    // check above skips this block on any later call.
                    videoUpdateTimer.Stop();
                    videoUpdateTimer.Dispose();
                    videoUpdateTimer = null;
                }

                mMakeVideo.Close();
                isMakingVideo = false;
                CloseLoading();

                // Puts the status label and image controls back into their normal viewing state
                // now that the export has ended.
                Make_Video_Status.Visible = false;
                pictureBox_split_screen.Visible = true;
                pictureBox_CenterLine.Visible = true;

                trackBar_zoom.Visible = true;
                pictureBox_zoom_out.Visible = true;
                pictureBox_zoom_in.Visible = true;

                System.Console.WriteLine("Make Video Successfully");
                AddToastLabel(Properties.Resources.video_saved);
            }
            else
            {
                // Moves the cine position to videoIndex through the first image view's tracker bar
                // and redraws that frame, so the screen capture below grabs exactly the frame
                // being exported.
                mUsImgVList[0].mUsImageFull.tracker_bar_Value = videoIndex;
                mUsImgVList[0].ClickedByTrackerBarArrow();
                CineBufShowUltrasoundImage(mUsImgVList[0].mUsImageFull.tracker_bar_Value, true, false, false, -1);

                // GetCurrentCineFrame hands over a new bitmap that this using block disposes. A
                // null result from a failed capture skips the write but still advances the index,
                // so that frame is dropped rather than retried.
                using (Bitmap bmp = GetCurrentCineFrame())
                {
                    if (bmp != null)
                    {
                        // Frames must match the writer's Width and Height. A capture of any other
                        // size is stretched to fill them exactly, without keeping its aspect
                        // ratio.
                        if (bmp.Width != mMakeVideo.mVideoFileWriter.Width ||
                            bmp.Height != mMakeVideo.mVideoFileWriter.Height)
                        {
                            
                            using (Bitmap resizedBmp = new Bitmap(
                                mMakeVideo.mVideoFileWriter.Width,
                                mMakeVideo.mVideoFileWriter.Height))
                            {
                                using (Graphics g = Graphics.FromImage(resizedBmp))
                                {
                                    g.DrawImage(bmp, 0, 0, resizedBmp.Width, resizedBmp.Height);
                                }
                                // The stretched copy is written and disposed inside this block;
                                // the original capture is disposed by the outer using.
                                mMakeVideo.WriteVideoFrame(resizedBmp);
                            }
                        }
                        else
                        {
                            mMakeVideo.WriteVideoFrame(bmp);
                        }
                    }
                }

                // videoIndex selects the next cine frame, while count tracks frames handled for
                // the progress text; both advance even when the capture returned null.
                videoIndex++;
                count++;

                // Progress is count / videoFrames shown as a percentage with one decimal; for
                // example, 45 of 300 frames gives 15.0%. InvariantCulture keeps the decimal
                // separator a '.' on every locale. A videoFrames of 0 gives non-numeric text from
                // the double division rather than an exception.
                Make_Video_Status.Text = Properties.Resources.make_video_loading_two + Environment.NewLine
                                            + Properties.Resources.video_progress + " "
                                            + (((double)count / (double)videoFrames) * 100).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "%";
            }
        }

        /// <summary>
        /// Captures the first image view and the right-hand panel side by side into one new bitmap,
        /// with the panel drawn immediately to the right of the image. The caller owns and must
        /// dispose the result. Any exception is logged to the console and becomes a null return.
        /// </summary>
        private Bitmap GetCurrentCineFrame()
        {
            try
            {
                int leftImageWidth = mUsImgVList[0].Width;
                int rightPanelWidth = flowLayoutPanel_Right_Panel.Width;
                int totalWidth = leftImageWidth + rightPanelWidth;
                int height = mUsImgVList[0].Height;



                // The width is the sum of both controls. The height comes from the image view
                // only, and the panel is drawn into a rectangle of that same height.
                Bitmap combined = new Bitmap(totalWidth, height);

                using (Graphics g = Graphics.FromImage(combined))
                {
                    // 左側《超音波影像》
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], combined,
                        new Rectangle(0, 0, leftImageWidth, height));

                    // 右側 panel
                    Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, combined,
                        new Rectangle(leftImageWidth, 0, rightPanelWidth, height));
                }

                // Pads an odd width or height up by one pixel; for example, 1001 x 601 becomes
                // 1002 x 602. The added row and column keep the new bitmap's default empty pixels,
                // and a frame that is already even is returned unchanged.
                if (combined.Width % 2 != 0 || combined.Height % 2 != 0)
                {
                    int adjustedWidth = combined.Width % 2 == 0 ? combined.Width : combined.Width + 1;
                    int adjustedHeight = combined.Height % 2 == 0 ? combined.Height : combined.Height + 1;
                    Bitmap adjustedBmp = new Bitmap(adjustedWidth, adjustedHeight);

                    using (Graphics g = Graphics.FromImage(adjustedBmp))
                    {
                        g.DrawImage(combined, 0, 0);
                    }

                    // Once the unpadded bitmap has been copied it is no longer needed, so it is
                    // disposed here rather than by the caller.
                    combined.Dispose();
                    return adjustedBmp;
                }

                return combined;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("GetCurrentCineFrame error: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens or closes the AI measure menu over the frozen image. Clicks are ignored while a
        /// video is being made or a toast message is showing. The measure window and bladder menu
        /// are hidden first so that only this menu is open.
        /// </summary>
        private void FreezeLeftView_AiMeasureClick(object sender, EventArgs e) {
            if (isMakingVideo) { return; }
            if(toastLabel.Visible) return;
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
            mBladderMeasView.Hide();

            // The menu size depends on the exam feature, and both formulas come to 9% of the width
            // left after the mode panel and right panel. For example, (1920 - 200 - 400) * 0.9 /
            // 10 = 118 wide and 1080 / 7.5 = 144 high. Any other feature keeps the menu's current
            // size.
            if (mUIFeature.isCarotid() || mUIFeature.isThyroid() || mUIFeature.isCardiac() || mUIFeature.isBladderMeasure()) {
                int DockedWidthA = (int)(((this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9) / 10);
                int DockedHeightA = (int)(this.Height / 7.5);
                mAIMeasureView.SetSize(DockedWidthA, DockedHeightA);
            } else if (mUIFeature.isMSK()) {
                int DockedWidthB = (int)(((this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 1.8) / 20);
                int DockedHeightB = (int)(this.Height / 7.5);
                mAIMeasureView.SetSize(DockedWidthB, DockedHeightB);
            }

            mAIMeasureView.BringToFront();

            // Shows at most one item per feature: fat for MSK (only when the fat AI feature is
            // on), IMT for carotid or thyroid, bladder for bladder measure, and EF for cardiac.
            // The ACF item is hidden in every branch. MSK is tested first, so it takes precedence
            // if several feature checks are true.
            if (mUIFeature.isMSK()) {
                if (mUIFeature.isFatMeasureAI()) {
                    mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_fat_measure, true);
                } else {
                    mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_fat_measure, false);
                }

                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_acf_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_imt_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_bladder_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_ef_measure, false);
            } else if (mUIFeature.isCarotid() || mUIFeature.isThyroid()) {
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_fat_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_acf_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_imt_measure, true);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_bladder_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_ef_measure, false);
            } else if (mUIFeature.isBladderMeasure()) {
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_fat_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_acf_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_imt_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_bladder_measure, true);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_ef_measure, false);
            } else if (mUIFeature.isCardiac()) {
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_fat_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_acf_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_imt_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_bladder_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_ef_measure, true);
            } else {
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_fat_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_acf_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_imt_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_bladder_measure, false);
                mAIMeasureView.SetAIMeasureVisibility(AIModeTag.aiMeasureViewItem_ef_measure, false);
            }

            // The snapshot is taken on every click, including the one that closes the menu.
            PrepareAIImage();

            // Toggling rather than showing means a second click closes the menu;
            // AIMeasureView_Click also hides it once an item is chosen.
            mAIMeasureView.Visible = !mAIMeasureView.Visible;
        }

        /// <summary>
        /// Copies the current image into the bitmap the active AI mode works on, and for most modes
        /// saves it as a PNG in the process's working directory, overwriting the file from the
        /// previous call. Bladder mode starts from its two NO_AI source images instead. An
        /// strEFMission of "EFD" or "EFS" is checked before the plain cardiac case, so it takes
        /// precedence.
        /// </summary>
        private void PrepareAIImage() {
            if (mUIFeature.isBladderMeasure()) {
                bimage_bladder_T = (Bitmap)bimage_bladder_T_NO_AI.Clone();
                bimage_bladder_L = (Bitmap)bimage_bladder_L_NO_AI.Clone();
                bimage_bladder_T.Save("imageT.png", ImageFormat.Png);
                bimage_bladder_L.Save("imageL.png", ImageFormat.Png);
            } else if (strEFMission == "EFD") {
                if (bimage_EF_D != null) {
                    bimage_EF_D.Dispose();
                }
                bimage_EF_D = (Bitmap)bimage.Clone();
                bimage_EF_D.Save("image.png", ImageFormat.Png);
            } else if (strEFMission == "EFS") {
                if (bimage_EF_S != null) {
                    bimage_EF_S.Dispose();
                }

                bimage_EF_S = (Bitmap)bimage.Clone();
                bimage_EF_S.Save("image.png", ImageFormat.Png);
            } else if (mUIFeature.isCardiac()) {
                if (bimage_EF_S_NO_AI == null) {
                    bimage_EF_S = (Bitmap)bimage.Clone();
                } else {
                    bimage_EF_S = (Bitmap)bimage_EF_S_NO_AI.Clone();
                }

                if (bimage_EF_D_NO_AI == null) {
                    bimage_EF_D = (Bitmap)bimage.Clone();
                } else {
                    bimage_EF_D = (Bitmap)bimage_EF_D_NO_AI.Clone();
                }
            } else {
                if (bimage_AI != null) {
                    bimage_AI.Dispose();
                }

                bimage_AI = (Bitmap)bimage.Clone();
                bimage_AI.Save("image.png", ImageFormat.Png);
            }
        }

        /// <summary>
        /// Runs when an item in the AI measure menu is chosen. Existing measurements are cleared
        /// and the EF table is reset and collapsed first, so values from an earlier mode do not
        /// stay on screen. The menu's static on/off flags are then copied into mAIMode before the
        /// result is shown.
        /// </summary>
        private void AIMeasureView_Click(string Tag, bool isAIMeasureON) {
            ClearMeasurement();
            isEFTableExpand = false;
            mEFTable.ResetEFtable(-1);
            // The table is re-laid out with the current button font and the screen DPI factor
            // after its values are reset.
            mEFTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mEFTableExpand.Visible = false;
            EFTable_RelatedStatusInitialization(isEFTableExpand);
            mAIMode.bFAT_MEASURE = AIMeasureViewItem.isFatMeasureON;
            mAIMode.bIMT_MEASURE = AIMeasureViewItem.isImtMeasureON;
            mAIMode.bBLADDER_MEASURE = AIMeasureViewItem.isBladderMeasureON;
            mAIMode.bEF_MEASURE = AIMeasureViewItem.isEfMeasureON;
            mAIMode.bACF_MEASURE = AIMeasureViewItem.isAcfMeasureON;

            // Setting the mission to "EF" before ShowAIInferenceResult makes that call switch to
            // the EF split-screen layout. When EF is off, strEFMission keeps whatever value it
            // already had.
            if (mAIMode.bEF_MEASURE) {
                strEFMission = "EF";
            }

            ShowAIInferenceResult(Tag, isAIMeasureON);
            mAIMeasureView.Hide();
            mFreezeLeftView.InitialLayout(button_Freeze.Font);
        }

        /// <summary>
        /// Flips the EF table's expanded state and applies it. EFTable_RelatedStatusInitialization
        /// has a parameter with the same name as this field, so inside that method the parameter is
        /// what is read.
        /// </summary>
        private void mEFTableExpand_Click(object sender, EventArgs e) {
            isEFTableExpand = !isEFTableExpand;
            EFTable_RelatedStatusInitialization(isEFTableExpand);
        }

        /// <summary>
        /// Shows the table in front with the pressed icon, or hides it with the normal icon. Icons
        /// are loaded from the Resource folder relative to the working directory on every call, so
        /// a missing file makes Image.FromFile throw here.
        /// </summary>
        private void EFTable_RelatedStatusInitialization(bool isEFTableExpand) {
            if (isEFTableExpand) {
                mEFTable.Visible = true;
                mEFTable.BringToFront();
                mEFTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mEFTable.Visible = false;
                mEFTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        /// <summary>
        /// Ignored while the calendar table is open, so the early and mid/late tables stay
        /// collapsed beneath it.
        /// </summary>
        private void mOBEarlyTableExpand_Click(object sender, EventArgs e) {
            if (isCalendarTableShow) {
                return;
            }

            isOBEarlyTableExpand = !isOBEarlyTableExpand;
            OBEarlyTable_RelatedStatusInitialization(isOBEarlyTableExpand);
        }
        

        private void OBEarlyTable_RelatedStatusInitialization(bool isOBEarlyTableExpand) {
            if (isOBEarlyTableExpand) {
                mOBEarlyTable.Visible = true;
                mOBEarlyTable.BringToFront();
                mOBEarlyTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBEarlyTable.Visible = false;
                mOBEarlyTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        /// <summary>
        /// Same calendar guard as the early table: no toggle while the calendar is shown.
        /// </summary>
        private void mOBMidLateTableExpand_Click(object sender, EventArgs e) {
            if (isCalendarTableShow) {
                return;
            }

            isOBMidLateTableExpand = !isOBMidLateTableExpand;
            OBMidLateTable_RelatedStatusInitialization(isOBMidLateTableExpand);
        }

        private void OBMidLateTable_RelatedStatusInitialization(bool isOBMidLateTableExpand) {
            if (isOBMidLateTableExpand) {
                mOBMidLateTable.Visible = true;
                mOBMidLateTable.BringToFront();
                mOBMidLateTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBMidLateTable.Visible = false;
                mOBMidLateTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        /// <summary>
        /// The species tables below toggle the same way as the EF table but have no calendar guard,
        /// so they can open while the calendar is shown.
        /// </summary>
        private void mOBCanineTableExpand_Click(object sender, EventArgs e) {
            isOBCanineTableExpand = !isOBCanineTableExpand;
            OBCanineTable_RelatedStatusInitialization(isOBCanineTableExpand);
        }

        private void OBCanineTable_RelatedStatusInitialization(bool isOBCanineTableExpand) {
            if (isOBCanineTableExpand) {
                mOBCanineTable.Visible = true;
                mOBCanineTable.BringToFront();
                mOBCanineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBCanineTable.Visible = false;
                mOBCanineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        private void mOBFelineTableExpand_Click(object sender, EventArgs e) {
            isOBFelineTableExpand = !isOBFelineTableExpand;
            OBFelineTable_RelatedStatusInitialization(isOBFelineTableExpand);
        }

        private void OBFelineTable_RelatedStatusInitialization(bool isOBFelineTableExpand) {
            if (isOBFelineTableExpand) {
                mOBFelineTable.Visible = true;
                mOBFelineTable.BringToFront();
                mOBFelineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBFelineTable.Visible = false;
                mOBFelineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        private void mOBBovineTableExpand_Click(object sender, EventArgs e) {
            isOBBovineTableExpand = !isOBBovineTableExpand;
            OBBovineTable_RelatedStatusInitialization(isOBBovineTableExpand);
        }

        private void OBBovineTable_RelatedStatusInitialization(bool isOBBovineTableExpand) {
            if (isOBBovineTableExpand) {
                mOBBovineTable.Visible = true;
                mOBBovineTable.BringToFront();
                mOBBovineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBBovineTable.Visible = false;
                mOBBovineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        private void mOBOvineTableExpand_Click(object sender, EventArgs e) {
            isOBOvineTableExpand = !isOBOvineTableExpand;
            OBOvineTable_RelatedStatusInitialization(isOBOvineTableExpand);
        }

        private void OBOvineTable_RelatedStatusInitialization(bool isOBOvineTableExpand) {
            if (isOBOvineTableExpand) {
                mOBOvineTable.Visible = true;
                mOBOvineTable.BringToFront();
                mOBOvineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBOvineTable.Visible = false;
                mOBOvineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        private void mOBPorcineTableExpand_Click(object sender, EventArgs e) {
            isOBPorcineTableExpand = !isOBPorcineTableExpand;
            OBPorcineTable_RelatedStatusInitialization(isOBPorcineTableExpand);
        }

        private void OBPorcineTable_RelatedStatusInitialization(bool isOBPorcineTableExpand) {
            if (isOBPorcineTableExpand) {
                mOBPorcineTable.Visible = true;
                mOBPorcineTable.BringToFront();
                mOBPorcineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBPorcineTable.Visible = false;
                mOBPorcineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        private void mOBEquineTableExpand_Click(object sender, EventArgs e) {
            isOBEquineTableExpand = !isOBEquineTableExpand;
            OBEquineTable_RelatedStatusInitialization(isOBEquineTableExpand);
        }

        private void OBEquineTable_RelatedStatusInitialization(bool isOBEquineTableExpand) {
            if (isOBEquineTableExpand) {
                mOBEquineTable.Visible = true;
                mOBEquineTable.BringToFront();
                mOBEquineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn_press.png");
            } else {
                mOBEquineTable.Visible = false;
                mOBEquineTableExpand.BackgroundImage = Image.FromFile(@".\Resource\icon_value_info_btn.png");
            }
        }

        /// <summary>
        /// Shows the calendar table and collapses the early and mid/late tables. Setting
        /// isCalendarTableShow then blocks their expand buttons until the flag is cleared. Ignored
        /// while a video is being made.
        /// </summary>
        private void FreezeLeftView_CalendarMeasureClick(object sender, EventArgs e) {
            if (isMakingVideo) { return; }

            mCalendarTable.Show();
            mCalendarTable.BringToFront();
            isOBEarlyTableExpand = false;
            OBEarlyTable_RelatedStatusInitialization(isOBEarlyTableExpand);
            isOBMidLateTableExpand = false;
            OBMidLateTable_RelatedStatusInitialization(isOBMidLateTableExpand);
            isCalendarTableShow = true;
        }

        /// <summary>
        /// Dispatches a bladder menu choice by Tag: clear, add a left mark, or add a right mark.
        /// Any other tag does nothing, but the menu is still hidden and showMeasureWindow is still
        /// reset. BladderMeasView_Click_byLabel does the same for clicks on the item's label.
        /// </summary>
        private void BladderMeasView_Click_byPictureBox(string Tag)
        {
            if (Tag == "bladderMeasViewItem_clear")
            {
                ClearMeasurement();
            }
            else if (Tag == "bladderMeasViewItem_L")
            {
                BladderMeasView_L_Click();
            }
            else if (Tag == "bladderMeasViewItem_R")
            {
                BladderMeasView_R_Click();
            }

            showMeasureWindow = false;

            mBladderMeasView.Hide();
            System.Console.WriteLine("BladderMeasView_Click is called");
        }

        private void BladderMeasView_Click_byLabel(string Tag)
        {
            if (Tag == "bladderMeasViewItem_clear")
            {
                ClearMeasurement();
            }
            else if (Tag == "bladderMeasViewItem_L")
            {
                BladderMeasView_L_Click();
            }
            else if (Tag == "bladderMeasViewItem_R")
            {
                BladderMeasView_R_Click();
            }

            showMeasureWindow = false;

            mBladderMeasView.Hide();
            System.Console.WriteLine("BladderMeasView_Click is called");
        }

        /// <summary>
        /// Adds the next volume mark on mUsImgVList[1] while its index stays below that view's
        /// volumeLeftMaxNum. Each view's index + 1 is used as its mark count, so the two sums give
        /// the total across both views. Marks are added only while that total is under three, and
        /// once it reaches three the bladder volume is turned on in both views.
        /// </summary>
        private void BladderMeasView_L_Click()
        {
            // The candidate index is stored in the field even when the checks below reject it.
            volumeLeftIndex = mUsImgVList[1].GetVolumeLeftIndex() + 1;

            if (volumeLeftIndex < mUsImgVList[1].volumeLeftMaxNum)
            {
                // Tested on the indices before the update. For example, right 0 and left -1 give 1
                // + 0 = 1 < 3, so left becomes 0; a later click with right 0 and left 0 gives 2 <
                // 3, so left becomes 1.
                if ((mUsImgVList[0].GetVolumeRightIndex() + 1) + (mUsImgVList[1].GetVolumeLeftIndex() + 1) < 3)
                {
                    mUsImgVList[1].SetVolumeLeftIndex(volumeLeftIndex);
                    mUsImgVList[1].StartVolumeLeft();
                }
                // Re-read after the update. In the example, 1 + 2 = 3, so both views switch the
                // bladder volume on and canShowBladder is set; later clicks then fail the < 3 test
                // and add nothing.
                if ((mUsImgVList[0].GetVolumeRightIndex() + 1) + (mUsImgVList[1].GetVolumeLeftIndex() + 1) == 3)
                {
                    mUsImgVList[0].ToggleBladderVolume(true);
                    mUsImgVList[1].ToggleBladderVolume(true);
                    canShowBladder = true;
                }
            }
        }

        /// <summary>
        /// Mirror of BladderMeasView_L_Click for the right-side marks on mUsImgVList[0]. It is
        /// capped by volumeRightMaxNum and shares the same three-mark total.
        /// </summary>
        private void BladderMeasView_R_Click()
        {
            volumeRightIndex = mUsImgVList[0].GetVolumeRightIndex() + 1;

            if (volumeRightIndex < mUsImgVList[0].volumeRightMaxNum)
            {
                if ((mUsImgVList[0].GetVolumeRightIndex() + 1) + (mUsImgVList[1].GetVolumeLeftIndex() + 1) < 3)
                {
                    mUsImgVList[0].SetVolumeRightIndex(volumeRightIndex);
                    mUsImgVList[0].StartVolumeRight();
                }
                if ((mUsImgVList[0].GetVolumeRightIndex() + 1) + (mUsImgVList[1].GetVolumeLeftIndex() + 1) == 3)
                {
                    mUsImgVList[0].ToggleBladderVolume(true);
                    mUsImgVList[1].ToggleBladderVolume(true);
                    canShowBladder = true;
                }
            }
        }

        /// <summary>
        /// Applies an AI measure item's on/off state. The Tag is matched by substring against each
        /// item name in turn (fat, ACF, IMT, bladder, EF), and only the first match runs. Turning
        /// an item on shows a loading overlay, swaps in the 'on' icons and starts
        /// StartAiInferenceThreadFunc on a new thread, so this method returns before inference
        /// ends.
        /// </summary>
        private void ShowAIInferenceResult(string Tag, bool isAIMeasureON) {
            if (Tag.ToString().Contains(AIModeTag.aiMeasureViewItem_fat_measure.ToString())) {
                if (isAIMeasureON) {
                    ShowLoadingNoMouseHook();
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_baseline_auto_graph_24.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_on;
                    mAIMeasureView.aiMeasureViewItem_fat_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Fat Measure\ic_icon_fat_measure_on.png");
                    Thread startAiFatMeasureThread = new Thread(new ThreadStart(StartAiInferenceThreadFunc));
                    startAiFatMeasureThread.Start();
                } else {
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_AIMeasure_off.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                    mAIMeasureView.aiMeasureViewItem_fat_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Fat Measure\ic_icon_fat_measure.png");
                    // Off: redraws the current image with every overlay flag false, so the AI
                    // result is no longer drawn.
                    ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                }
            } else if (Tag.ToString().Contains(AIModeTag.aiMeasureViewItem_acf_measure.ToString())) {
                if (isAIMeasureON) {
                    ShowLoadingNoMouseHook();
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_baseline_auto_graph_24.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_on;
                    // The ACF branch updates the IMT item's picture box rather than an
                    // ACF-specific one.
                    mAIMeasureView.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure_on.png");
                    Thread startAiACFMeasureThread = new Thread(new ThreadStart(StartAiInferenceThreadFunc));
                    startAiACFMeasureThread.Start();
                } else {
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_AIMeasure_off.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                    mAIMeasureView.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
                    ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                }
            } else if (Tag.ToString().Contains(AIModeTag.aiMeasureViewItem_imt_measure.ToString())) {
                if (isAIMeasureON) {
                    ShowLoadingNoMouseHook();
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_baseline_auto_graph_24.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_on;
                    mAIMeasureView.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure_on.png");
                    Thread startAiIMTMeasureThread = new Thread(new ThreadStart(StartAiInferenceThreadFunc));
                    startAiIMTMeasureThread.Start();
                } else {
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_AIMeasure_off.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                    mAIMeasureView.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
                    ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                }
            } else if (Tag.ToString().Contains(AIModeTag.aiMeasureViewItem_bladder_measure.ToString())) {
                if (isAIMeasureON) {
                    ShowLoadingNoMouseHook();
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_baseline_auto_graph_24.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_on;
                    mAIMeasureView.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Bladder Measure\ic_bladderMeasure_on_0.png");
                    Thread startAiBladderMeasureThread = new Thread(new ThreadStart(StartAiInferenceThreadFunc));
                    startAiBladderMeasureThread.Start();
                } else {
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_AIMeasure_off.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                    mAIMeasureView.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Bladder Measure\ic_bladderMeasure_off_0.png");
                    ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                }
            } else if (Tag.ToString().Contains(AIModeTag.aiMeasureViewItem_ef_measure.ToString())) {
                if (isAIMeasureON) {
                    // Only for a fresh EF run (mission "EF", set by AIMeasureView_Click): switch
                    // to the EF freeze split screen, copy the left image into the second view, and
                    // reset both views' EF results before inference starts.
                    if (strEFMission == "EF") {
                        split_screen_Click(false, true, UIFeature.ScreenMode.MODE_EF_FREEZE);
                        mUsImgVList[0].pictureBox_DualScrCopy_Click(this, null);
                        mUsImgVList[0].SetInitEFInferenceResult();
                        mUsImgVList[1].SetInitEFInferenceResult();
                    }

                    ShowLoadingNoMouseHook();
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_baseline_auto_graph_24.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_on;
                    mAIMeasureView.aiMeasureViewItem_ef_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\EF Measure\icon - EF Measure_on.png");
                    // During EF measurement the split-screen button is hidden and the measure
                    // button shows the dual-screen icon.
                    pictureBox_split_screen.Visible = false;
                    mFreezeLeftView.pictureBox_measure.BackgroundImage = Image.FromFile(@".\Resource\DualScreen\icon - Measure R_0.png");
                    Thread startAiEFMeasureThread = new Thread(new ThreadStart(StartAiInferenceThreadFunc));
                    startAiEFMeasureThread.Start();
                } else {
                    // Turning EF off returns to the normal dual layout before the icons are reset.
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_DUAL);
                    mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(@".\Resource\AI\ic_AIMeasure_off.png");
                    mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                    mAIMeasureView.aiMeasureViewItem_ef_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\EF Measure\icon - EF Measure.png");

                    // The split-screen button is shown again only when the device parameter reads
                    // below 1; a portrait value of 1 or more keeps it hidden.
                    if (LibManager.libDalvovikGetParam(0, (int)eDalvovikGetParamAction.ACT_GET_PARAM_IS_PORTRAIT) >= 1) {
                        pictureBox_split_screen.Visible = false;
                    } else {
                        pictureBox_split_screen.Visible = true;
                    }

                    mFreezeLeftView.pictureBox_measure.BackgroundImage = Image.FromFile(@".\Resource\FreezeLeft\Lelmeasure57.png");
                    ShowUltraSoundImage(Istriplex, UsImageView.isShowTrackerBar, false, false, false, false, false, false, -1);
                }
            }
        }

        
    }
}
