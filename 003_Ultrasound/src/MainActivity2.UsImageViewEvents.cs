/*
 * Handles callbacks from the ultrasound image views and the preset panel on the main form. These
 * cover mouse forwarding, cine-buffer stepping, dual-screen copy, upload and import, bladder
 * cancel, and filling the cardiac EF table. Cine handlers go through CineBufShowUltrasoundImage,
 * which copies one native frame into the shared display buffer before ShowUltraSoundImage draws
 * it. Each of them then recomputes the remaining video length from the tracker bar. Dual-screen
 * state is kept in static UsImageView flags, which the preset switch clears and the copy and
 * import paths set. Import is two-step: the dialog handler stores the chosen path and shows a
 * preview, and the confirm handler derives the raw image and JSON paths from that stored path.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.CustomView.AI_Measure;
using Ultrasound.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
    {
        // The event listener of 'UsImageView.MouseDown'.
        private void UsImageView_MouseDown(object sender, EventArgs e)
        {
            // View 0 always receives the event with its own zoom state. View 1 receives it only in
            // screen modes that show a second image.
            mUsImgVList[0].us_image_MouseDownCallBack(mZoomList[0]);
            // Every mode except MODE_SINGLE, MODE_BLADDER_SINGLE and MODE_DUAL_UNFOLD forwards to
            // index 1, so mUsImgVList and mZoomList must hold a second entry whenever the mode is
            // one of the others.
            if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE
                && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE
                && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                mUsImgVList[1].us_image_MouseDownCallBack(mZoomList[1]);
            }
        }

        // The event listener of 'UsImageView.MouseMove'.
        private void UsImageView_MouseMove(object sender, EventArgs e)
        {
            // The current zoom trackbar value goes to each view with its own zoom entry, under the
            // same screen-mode rule as the mouse-down handler.
            mUsImgVList[0].us_image_MouseMoveCallBack(mZoomList[0], trackBar_zoom.Value);
            if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE
                && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE
                && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                mUsImgVList[1].us_image_MouseMoveCallBack(mZoomList[1], trackBar_zoom.Value);
            }
        }

        private float UsImageView_GetInitialZoomScale(int usImageMode)
        {
            // usImageMode is used directly as an index into mZoomList, so it must be a valid list
            // index such as 0 or 1.
            return mZoomList[usImageMode].fInitial_Zoom_scale;
        }

        private void UsImageView_ShowPanelPreset()
        {
            // The folder view is reset to its first layer before the UI is refreshed, so the panel
            // opens at the top. The bool returned by updatePreSettingUI later decides whether the
            // change alert can show.
            mPanelPreset.ResetFolderToFirstLayer();
            bool isPresetChanged = mPanelPreset.updatePreSettingUI(mUIFeature);
            // Raises the Freeze button's click handler before the preset panel is shown and
            // brought to the front.
            button_Freeze.PerformClick();
            mPanelPreset.Show();
            mPanelPreset.BringToFront();

            // Prompt view [PresetChangeMessage] only opened once for each system update.
            if ((SharedPreferences.prefs.ReadXML(savePresetAlertStatus, " ", SharedPreferences.prefs.GetUserSetXmlPath()) != DeviceConnActivity.versionCode.ToString()) // Only append once after System Update.
                && isDBUpdateAfterCustomize()
                && isPresetChanged)
            {
                // The alert needs all three conditions. The stored value is read with a " "
                // default, so a missing entry never equals the version string and passes the first
                // test. isDBUpdateAfterCustomize must return true, and the preset UI update must
                // report a change.
                mPresetChangeMessageView.Visible = true;
                mPresetChangeMessageView.BringToFront();
            }
        }

        // To check if presets exist between previousVersion and currVersion.
        public static bool isDBUpdateAfterCustomize()
        {
            // This reads the same preference key as the alert check, but with an empty default,
            // which fails to parse below.
            String previousVersionStr = SharedPreferences.prefs.ReadXML(savePresetAlertStatus, "", SharedPreferences.prefs.GetUserSetXmlPath());
            // A missing, empty or non-numeric stored value becomes 0.
            if(!Int32.TryParse(previousVersionStr, out int previousVersion))
            {
                previousVersion = 0;
            }
            // A zero value is treated as one version behind the current one, so the method returns
            // true when nothing was recorded. For example, with versionCode 42: no entry gives 41
            // and true, a stored "40" gives true, and a stored "42" or "50" gives false.
            if(previousVersion == 0)
            {
                previousVersion = DeviceConnActivity.versionCode - 1;
            }
            if (DeviceConnActivity.versionCode > previousVersion)
            {
                return true;
            }
            return false;
        }

        private bool PanelPreset_SetProbeByPresetID(Model.SetInfo info, String title)
        {
            // Both ids are kept on the form before the feature object and the panel are rebuilt.
            mSettingId = info.settingId;
            mPresetId = info.partId;

            // The previous UIFeature is disposed before it is replaced. The new one is built for
            // the probe id reported by LibManager and then configured with mDefpart_idx and
            // preset_partid.
            if (mUIFeature != null) { mUIFeature.Dispose(); }
            mUIFeature = new UIFeature(LibManager.libGetProbeRealId());
            mUIFeature.setFeature(MainActivity2.mDefpart_idx, preset_partid);

            // All dual-screen state is cleared, so the new preset starts with no copied, loaded or
            // unfolded second screen.
            DualIsOn = false;
            UsImageView.isCopiedToSplit2Screen = false;
            UsImageView.isLoadedToSplit2Screen = false;
            if (UsImageView.isDualScrUnfolded)
            {
                UsImageView.isDualScrUnfolded = false;
            }

            // The icons are loaded from a path relative to the working directory, so the Resource
            // folder must sit there.
            pictureBox_split_screen.BackgroundImage = System.Drawing.Image.FromFile(".\\Resource\\icon - Dual.png");
            pictureBox_IQscan.BackgroundImage = System.Drawing.Image.FromFile(".\\Resource\\icon - AutoIQ=Default.png");

            mUIFeature.SetScreenMode(UIFeature.ScreenMode.MODE_SINGLE); // Necessary for reset displaying too.

            // Pushes the new feature object to the image views, after the screen mode has been
            // set.
            UsImageView.SyncUIFeature(mUIFeature);

            // The title is turned into a display name through the preset name manager before the
            // Freeze click redraws the screen.
            strCurrPresetNameTitle = mPresetNameManager.GetPresetNameFromResources(title);
            button_Freeze.PerformClick(); // Reset displaying.

            // The return value comes from the panel applying the preset info, not from any step
            // above.
            return mPanelPreset.setProbeByPresetInfo(info);
        }

        private void PanelPreset_RunShowLoadingHandler() { ShowLoading(); }
        private void PanelPreset_PresetCannotBeDeleted() => AddToastLabel(Properties.Resources.delete_preset_alert);

        private void UsImageViewBodymarkView_Click()
        {
            // The body mark selector is hidden and the body mark view is shown and raised, so only
            // one of the two is visible.
            mBodymarkSelectView.Hide();
            mBodymarkView.Show();
            mBodymarkView.BringToFront();
        }

        // The event listener of 'UsImageView.CineBufShowUltrasoundImage_Scroll'.
        private void UsImageViewCineBufShowUltrasoundImage_Scroll(int cine_index, int forceShowbyUsImageMode)
        {
            // Scrolling is ignored while a video is being made, so the frame position cannot
            // change during recording.
            if (isMakingVideo)
                return;

            // This shows the tracker bar, marks the call as a tracker-bar scroll, and forwards the
            // requested view index as usImageMode.
            CineBufShowUltrasoundImage(cine_index, true, false, true, forceShowbyUsImageMode);

            // With EF measuring on, only that view's measurements and EF table entries are
            // cleared. The table is then laid out again with the current font and DPI factor.
            if (AIMeasureViewItem.isEfMeasureON)
            {
                ClearMeasurement(forceShowbyUsImageMode);
                mEFTable.ResetEFtable(forceShowbyUsImageMode);
                mEFTable.InitialLayout(this.button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }

            // Remaining frames run from the current position to the end. For example, Maximum 200,
            // Value 50 and frameRate 30 give 150 frames and 5 seconds, shown as "5.00".
            videoFrames = mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - mUsImgVList[0].mUsImageFull.tracker_bar_Value;
            videoSeconds = videoFrames / frameRate;
            // Formatting with InvariantCulture keeps a dot as the decimal separator whatever the
            // system locale.
            mUsImgVList[0].SetMakingVideoSeconds(videoSeconds.ToString("F2", CultureInfo.InvariantCulture) + " " + Properties.Resources.make_video_unit);
        }

        // The event listener of 'UsImageView.CineBufLeftArrow_Click'.
        private void UsImageViewCineBufLeftArrow_Click()
        {
            // Stepping is blocked during video making, as in the scroll handler.
            if (isMakingVideo)
                return;

            // The step happens only above frame 0, so the value never goes below zero.
            if (mUsImgVList[0].mUsImageFull.tracker_bar_Value > 0)
            {
                mUsImgVList[0].mUsImageFull.tracker_bar_Value = mUsImgVList[0].mUsImageFull.tracker_bar_Value - 1;
                mUsImgVList[0].ClickedByTrackerBarArrow();/* In order to overwrite the incorrect message number. */
                // Unlike the scroll handler, this passes isTrackerBarScroll false and usImageMode
                // -1.
                CineBufShowUltrasoundImage(mUsImgVList[0].mUsImageFull.tracker_bar_Value, true, false, false, -1);
                // The remaining-length text is refreshed after each step. Going from Value 10 to 9
                // with Maximum 100 gives 91 frames.
                videoFrames = mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - mUsImgVList[0].mUsImageFull.tracker_bar_Value;
                videoSeconds = videoFrames / frameRate;
                mUsImgVList[0].SetMakingVideoSeconds(videoSeconds.ToString("F2", CultureInfo.InvariantCulture) + " " + Properties.Resources.make_video_unit);
            }
        }

        // The event listener of 'UsImageView.CineBufRightArrow_Click'.
        private void UsImageViewCineBufRightArrow_Click()
        {
            // The highest reachable index is Maximum - 1. For example, with Maximum 100 a value of
            // 98 steps to 99, and a value of 99 stays put.
            if (mUsImgVList[0].mUsImageFull.tracker_bar_Value < mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - 1)
            {
                mUsImgVList[0].mUsImageFull.tracker_bar_Value = mUsImgVList[0].mUsImageFull.tracker_bar_Value + 1;
                mUsImgVList[0].ClickedByTrackerBarArrow();/* In order to overwrite the incorrect message number. */
                // This shows the new frame with the same arguments as the left-arrow handler.
                CineBufShowUltrasoundImage(mUsImgVList[0].mUsImageFull.tracker_bar_Value, true, false, false, -1);
                videoFrames = mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - mUsImgVList[0].mUsImageFull.tracker_bar_Value;
                videoSeconds = videoFrames / frameRate;
                mUsImgVList[0].SetMakingVideoSeconds(videoSeconds.ToString("F2", CultureInfo.InvariantCulture) + " " + Properties.Resources.make_video_unit);
            }
        }

        // The event listener of 'UsImageView.CineBufTrackerBarMouseDownToUp_Click'.
        private void UsImageViewCineBufTrackerBarMouseDownToUp_Click(int nScrMode)
        {
            // Without EF measuring, all measurements are cleared. With EF on, only the view given
            // by nScrMode is cleared, so the other EF frame's tracing survives.
            if (!AIMeasureViewItem.isEfMeasureON)
            {
                ClearMeasurement();
            }
            else
            {
                ClearMeasurement(nScrMode);
            }

            // The flags are checked in the order fat, ACF, IMT, EF, and the first one set wins, so
            // at most one inference runs per release. Each branch prepares the AI image before
            // showing the result.
            if (AIMeasureViewItem.isFatMeasureON)
            {
                PrepareAIImage();
                ShowAIInferenceResult(Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString(), AIMeasureViewItem.isFatMeasureON);
            }
            else if (AIMeasureViewItem.isAcfMeasureON)
            {
                PrepareAIImage();
                ShowAIInferenceResult(Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString(), AIMeasureViewItem.isAcfMeasureON);
            }
            else if (AIMeasureViewItem.isImtMeasureON)
            {
                PrepareAIImage();
                ShowAIInferenceResult(Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString(), AIMeasureViewItem.isImtMeasureON);
            }
            else if (AIMeasureViewItem.isEfMeasureON)
            {
                // View 0 selects "EFS" and view 1 selects "EFD". Any other nScrMode keeps the
                // previous strEFMission value.
                if (nScrMode == 0)
                {
                    strEFMission = "EFS";
                }
                else if (nScrMode == 1)
                {
                    strEFMission = "EFD";
                }
                PrepareAIImage();
                ShowAIInferenceResult(Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString(), AIMeasureViewItem.isEfMeasureON);
            }
        }

        // The event listener of 'UsImageView.DualScrFunc_Click'.
        private void UsImageViewDualScrUnfold_Click() {
            // Passes the current mode without forcing it, letting split_screen_Click toggle the
            // unfolded layout.
            split_screen_Click(isUnfoldControl: true, isForceSet: false, forceScrMode: mUIFeature.GetScreenMode() );
        }

        // The event listener of 'UsImageView.DualScrCopy_Click'.
        private void UsImageViewDualScrCopy_Click()
        {
            UsImageViewDualScrCopyFunc();
        }
        private void UsImageViewDualScrCopyFunc()
        {
            // View 1's measurements are cleared first, so only the redrawn copy from view 0's
            // parameters remains.
            ClearMeasurement(1);

            // Copy to split 2 screen with measurement, annotation and colorbar
            Probe.presentOrPastValueHelper.redrawImportImgJsonMeasureAndAnnotate(getDualParametersJsonArrayList(), mUsImgVList[1]);

            // Copy and import are mutually exclusive, so setting the copied flag clears the loaded
            // flag.
            UsImageView.isCopiedToSplit2Screen = true;
            UsImageView.isLoadedToSplit2Screen = false;

            // The current display buffer size is saved so the copied image keeps the size it had
            // at copy time.
            nDisplayBufferWidth_tmp_DualScrCopy = nDisplayBufferWidth_tmp;
            nDisplayBufferHeight_tmp_DualScrCopy = nDisplayBufferHeight_tmp;
            // View 1's colour bar status is read and fed straight back into its update call, which
            // redraws the bar in that same state.
            var colorBarModeOn = mUsImgVList[1].SPLIT2_ColorBar_Status();
            mUsImgVList[1].SPLIT2_ColorBar_Update(colorBarModeOn.Item1, colorBarModeOn.Item2);
            // When frozen, the tracker bar stays visible. Otherwise it is hidden. Both calls draw
            // in dual-copy mode.
            if (bIsFreeze)
            {
                ShowUltraSoundImage(Istriplex, isShowTrackerBar: true, isDualModeCopy: true, isDualModeLoad: false, isClearSPLIT2: false, isSaveClick: false, isTrackerBarScroll: false, isShowBladderAIResult: false, forceShowbyUsImageMode: -1);
            }
            else
            {
                ShowUltraSoundImage(Istriplex, isShowTrackerBar: false, isDualModeCopy: true, isDualModeLoad: false, isClearSPLIT2: false, isSaveClick: false, isTrackerBarScroll: false, isShowBladderAIResult: false, forceShowbyUsImageMode: -1);
            }

            ResetUsImage(false, false); // display accrodinng to screen size setting. New image is set to the freeze status
            // This runs after the reset so the freeze UI matches the now-frozen copied image.
            DualFreezeUIStatus(true, -1);
        }

        // The event listener of 'UsImageView.DualScrUpload_Click'.
        private void UsImageViewDualScrUpload_Click() {

            // The folder name joins MRN, last, first and middle name with underscores and ends in
            // a backslash, for example "M1_Last_First_Middle\". An empty middle name leaves a
            // trailing underscore.
            PatientModel pm = DeviceConnActivity.curPM;
            String patientFolderName = (pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "\\");
            // The patient folder is placed under DBDestDir.
            String dirPath = DeviceConnActivity.DBDestDir + "\\" + patientFolderName;

            // CreateDirectory does nothing when the folder already exists. A failure is only
            // written to the console, and the save below is still attempted.
            try // create folder if it does not exist
            {
                // Create folder
                Directory.CreateDirectory(dirPath);
                Console.WriteLine("Folder created successfully.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
            //Save the data
            saveImageMultipleScreen((int)mUIFeature.GetScreenMode(), dirPath, null, "bmp");
            // The toast reports the folder path, not a file name.
            AddToastLabel(Properties.Resources.saved_to + ": " + dirPath);
        }

        // The event listener of 'UsImageView.DualScrImport_Click'
        private void UsImageViewDualScrImport_Click() {

            // The flag is set before the dialog opens and cleared again if the dialog is
            // cancelled.
            UsImageView.isLoadedToSplit2Screen = true;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The first filter entry limits the list to PNG files. The second entry allows any
            // file.
            openFileDialog.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";

            PatientModel pm = DeviceConnActivity.curPM;
            // This builds the same patient folder name as the upload handler, but under a
            // different root.
            String patientFolderName = (pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "\\");

            // Get the current user's home directory
            string homeDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Combine the home directory path with your subdirectory and file name
            string currentFolderPath = homeDirectory + "\\Documents\\" + SharedPreferences.prefs.ReadXML("APIKEY_FOLDER_NAME", "", SharedPreferences.prefs.GetUserSetXmlPath());
            // The root is the user's Documents folder plus a folder name read from preferences. An
            // empty preference places the patient folder directly under Documents.
            string dirPath = currentFolderPath + "\\" + patientFolderName;

            try // create folder if it does not exist
            {
                // Create folder
                Directory.CreateDirectory(dirPath);
                Console.WriteLine("Folder created successfully.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }

            // The confirm handler finds the companion files by renaming this folder segment, so
            // previews must be picked from a folder with this name.
            string subFolderParth1 = "DualScreenImportImage\\";
            string ImagePath = dirPath + subFolderParth1;
            try // create folder if it does not exist
            {
                // Create folder
                Directory.CreateDirectory(ImagePath);
                Console.WriteLine("Folder created successfully.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
            // The dialog opens in the import folder, which is created beforehand so it exists.
            openFileDialog.InitialDirectory = ImagePath;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedFilePath = openFileDialog.FileName;
                // The path is kept for the confirm handler, which derives the raw image and JSON
                // paths from it.
                strSelectedImportDisplayImageFilePath = selectedFilePath;

                // The file is copied into a new bitmap of the same size and pixel format. The
                // displayed image then does not depend on the stream after the using block closes
                // it.
                using (FileStream fileStream = new FileStream(selectedFilePath, FileMode.Open))
                {
                    Bitmap originalBitmap = new Bitmap(fileStream);

                    // The previous preview bitmap is disposed before a new one replaces it.
                    if (bimage_dual_import_smallImage != null) { bimage_dual_import_smallImage.Dispose(); }
                    bimage_dual_import_smallImage = new Bitmap(originalBitmap.Width, originalBitmap.Height, originalBitmap.PixelFormat);

                    using (Graphics g = Graphics.FromImage(bimage_dual_import_smallImage)) // dispose by using
                    {
                        g.DrawImage(originalBitmap, Point.Empty);
                        g.Flush();
                        pictureBox_dual_screen_import_smallImage.Image = bimage_dual_import_smallImage;
                        fileStream.Flush();
                    }

                    // A white 20-pixel line is drawn along each edge of the bitmap already shown
                    // in the picture box, framing the preview. Because each line is centred on the
                    // edge, about half of it falls inside the image.
                    Graphics graph = Graphics.FromImage(bimage_dual_import_smallImage);
                    Pen pen = new Pen(System.Drawing.Color.FromArgb(255, 255, 255));
                    pen.Width = 20f;
                    graph.DrawLine(pen, 0, 0, bimage_dual_import_smallImage.Width, 0);
                    graph.DrawLine(pen, bimage_dual_import_smallImage.Width, 0, bimage_dual_import_smallImage.Width, bimage_dual_import_smallImage.Height);
                    graph.DrawLine(pen, bimage_dual_import_smallImage.Width, bimage_dual_import_smallImage.Height, 0, bimage_dual_import_smallImage.Height);
                    graph.DrawLine(pen, 0, bimage_dual_import_smallImage.Height, 0, 0);

                    // Display small image.
                    float ratioWtoH = (float)originalBitmap.Width / (float)originalBitmap.Height;
                    pictureBox_dual_screen_import_smallImage.Visible = true;
                    // The preview height is 80% of the form height, and the width follows the
                    // image aspect ratio. For example, a form height of 1000 with an 800×600 image
                    // gives a ratio of 1.333 and a size of 1066×800, centred on the form.
                    pictureBox_dual_screen_import_smallImage.Size = new Size((int)(this.Height * 0.8 * ratioWtoH), (int)(this.Height * 0.8));
                    pictureBox_dual_screen_import_smallImage.Location = new Point(((this.Width / 2) - (pictureBox_dual_screen_import_smallImage.Width / 2)), ((this.Height / 2) - (pictureBox_dual_screen_import_smallImage.Height / 2)));
                    pictureBox_dual_screen_import_smallImage.BringToFront();

                    // Add close btn.
                    pictureBox_dual_screen_import_smallImage_close.Image = System.Drawing.Image.FromFile(".\\Resource\\close_icon45_45.png");
                    // The close button is a square 8% of the preview height, placed at the
                    // top-right of the preview's width.
                    pictureBox_dual_screen_import_smallImage_close.Size = new Size((int)(pictureBox_dual_screen_import_smallImage.Height * 0.08), (int)(pictureBox_dual_screen_import_smallImage.Height * 0.08));
                    pictureBox_dual_screen_import_smallImage_close.Location = new Point((pictureBox_dual_screen_import_smallImage.Width - pictureBox_dual_screen_import_smallImage_close.Width), 0);
                    pictureBox_dual_screen_import_smallImage_close.BringToFront();

                    // Add confirm btn.
                    pictureBox_dual_screen_import_smallImage_confirm.Image = System.Drawing.Image.FromFile(".\\Resource\\ic_done_black.png");
                    // The confirm button is 10% of the preview height, centred horizontally, with
                    // its top at 85% of the preview height.
                    pictureBox_dual_screen_import_smallImage_confirm.Size = new Size((int)(pictureBox_dual_screen_import_smallImage.Height * 0.1), (int)(pictureBox_dual_screen_import_smallImage.Height * 0.1));
                    pictureBox_dual_screen_import_smallImage_confirm.Location = new Point(((pictureBox_dual_screen_import_smallImage.Width / 2) - (pictureBox_dual_screen_import_smallImage_confirm.Width / 2)), (int)(pictureBox_dual_screen_import_smallImage.Height * 0.85));
                    pictureBox_dual_screen_import_smallImage_confirm.BringToFront();
                }

                // Use the selected file path for further processing
                Console.WriteLine("Selected file path: " + selectedFilePath);
            }
            else
            {
                // Cancelling clears the flag set before the dialog, so nothing counts as loaded.
                UsImageView.isLoadedToSplit2Screen = false;
                Console.WriteLine("No file selected.");
            }
            Console.WriteLine("UsImageViewDualScrImport_Click is called");
        }

        // The event listener of 'pictureBox_dual_screen_import_smallImage_close.MouseClick'
        private void pictureBox_dual_screen_import_smallImage_close_MouseClick(object sender, MouseEventArgs e)
        {
            // Closing discards the selection. The confirm handler cannot run meaningfully
            // afterwards, because the stored path is now empty.
            pictureBox_dual_screen_import_smallImage.Visible = false;
            strSelectedImportDisplayImageFilePath = "";
            UsImageView.isLoadedToSplit2Screen = false;
        }

        // The event listener of 'pictureBox_dual_screen_import_smallImage_confirm.MouseClick'
        private void pictureBox_dual_screen_import_smallImage_confirm_MouseClick(object sender, MouseEventArgs e)
        {

            // Both companion paths come from the preview path. For example,
            // "...\DualScreenImportImage\a.png" maps to "...\DualScreenImportImageRaw\a.png" and
            // "...\DualScreenImportImageData\a.json". Replace changes every occurrence of each
            // substring.
            string imagRawFilePath = strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageRaw");
            string jsonDataFilePath = strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageData").Replace(".png", ".json");

            // Check is current probe type == imported probe type
            bool isProbeTypeSame = false;
            // The import is accepted only if some entry tagged "ProbeType" has a value that parses
            // to the current probe type. An empty list, a missing tag or an unparsable value all
            // leave the flag false.
            List<JObject> tmpJsonRead = ReadDualImportJsonText(jsonDataFilePath);
            foreach (JObject jsonObj in tmpJsonRead)
            {
                if (jsonObj[JsonData.TAG]?.ToString() == "ProbeType")
                {
                    // Read ProbeType 
                    if (jsonObj[JsonData.TAG]?.ToString() == "ProbeType")
                    {
                        int probeType = -1;
                        if (int.TryParse(jsonObj[JsonData.VALUE]?.ToString(), out probeType))
                        {
                            if (probeType == LibManager.libGetProbeType())
                            {
                                isProbeTypeSame = true;
                            }
                        }
                    }
                }
            }

            // On mismatch the method returns before hiding the preview, so the preview stays open.
            if (!isProbeTypeSame)
            {
                ShowToast(Properties.Resources.import_cannot);
                return;
            }

            // The preview is hidden only after the probe check passes.
            pictureBox_dual_screen_import_smallImage.Visible = false;

            using (FileStream fileStream = new FileStream(imagRawFilePath, FileMode.Open))
            {
                Bitmap originalBitmap = new Bitmap(fileStream);

                // The raw image is copied into bimage_dual_import in the same way as the preview,
                // disposing the old one first.
                if (bimage_dual_import != null) { bimage_dual_import.Dispose(); }
                bimage_dual_import = new Bitmap(originalBitmap.Width, originalBitmap.Height, originalBitmap.PixelFormat);

                using (Graphics g = Graphics.FromImage(bimage_dual_import)) // dispose by using
                {
                    g.DrawImage(originalBitmap, Point.Empty);
                    g.Flush();
                }

                // Draws in dual-load mode, showing the tracker bar only when frozen.
                if (bIsFreeze)
                {
                    ShowUltraSoundImage(Istriplex, isShowTrackerBar: true, isDualModeCopy: false, isDualModeLoad: true, isClearSPLIT2: false, isSaveClick: false, isTrackerBarScroll: false, isShowBladderAIResult: false, forceShowbyUsImageMode: -1);
                }
                else
                {
                    ShowUltraSoundImage(Istriplex, isShowTrackerBar: false, isDualModeCopy: false, isDualModeLoad: true, isClearSPLIT2: false, isSaveClick: false, isTrackerBarScroll: false, isShowBladderAIResult: false, forceShowbyUsImageMode: -1);
                }
                fileStream.Flush();
            }
            // This order matters: reset, then clear view 1's measurements and import display
            // state, then redraw the JSON measurements and annotations. If the clearing ran after
            // the redraw, it would remove what was just drawn.
            ResetUsImage(false, false);
            ClearMeasurement(1);
            mUsImgVList[1].ResetImportDisplayState();

            Probe.presentOrPastValueHelper.redrawImportImgJsonMeasureAndAnnotate(tmpJsonRead, mUsImgVList[1]);
            // The colour bar is refreshed last, after the imported annotations are drawn.
            var colorBarModeOn = mUsImgVList[1].SPLIT2_ColorBar_Status();
            mUsImgVList[1].SPLIT2_ColorBar_Update(colorBarModeOn.Item1, colorBarModeOn.Item2);
        }

        // The event listener of 'UsImageView.BladderCancel_Click'.
        private void UsImageViewBladderCancel_Click() {
            // Forces the bladder freeze mode. The toast below depends on the mode that
            // split_screen_Click leaves afterwards.
            split_screen_Click(isUnfoldControl: false, isForceSet: true, forceScrMode: UIFeature.ScreenMode.MODE_BLADDER_FREEZE);

            // No toast is shown unless the feature is a bladder measurement and the resulting mode
            // is single or dual.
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

        // The event listener of 'UsImageView.Distance_Callback'.
        private void UsImageViewDistance_Callback(int type, String distance) {

            // The distance string is parsed with InvariantCulture, so it must use a dot, as in
            // "3.25". Values within 1e-6 of zero show "---". Type 29 fills the D length label,
            // type 31 fills the S length label, and other types change nothing.
            double eps = 0.000001;
            if (type == 29)
            {
                if (Math.Abs(Double.Parse(distance, CultureInfo.InvariantCulture) - 0) < eps)
                {
                    mEFTable.label_length_D_val.Text = "--- " + Properties.Resources.cardiac_distance_unit;
                }
                else
                {
                    mEFTable.label_length_D_val.Text = distance + " " + Properties.Resources.cardiac_distance_unit;
                }
                mEFTable.InitialLayout(this.button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
            else if (type == 31)
            {
                if (Math.Abs(Double.Parse(distance, CultureInfo.InvariantCulture) - 0) < eps)
                {
                    mEFTable.label_length_S_val.Text = "--- " + Properties.Resources.cardiac_distance_unit;
                }
                else
                {
                    mEFTable.label_length_S_val.Text = distance + " " + Properties.Resources.cardiac_distance_unit;
                }
                mEFTable.InitialLayout(this.button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
        }

        // The event listener of 'UsImageView.Area_Callback'.
        private void UsImageViewArea_Callback(int type, string area) {
            // The same zero rule as the distance callback applies here. Type 28 fills the D area
            // label, type 30 fills the S area label, and other types are ignored.
            double eps = 0.000001;
            if (type == 28)
            {
                if (Math.Abs(double.Parse(area, CultureInfo.InvariantCulture) - 0) < eps)
                {
                    mEFTable.label_area_D_val.Text = "--- " + Properties.Resources.cardiac_area_unit;
                }
                else
                {
                    mEFTable.label_area_D_val.Text = area + " " + Properties.Resources.cardiac_area_unit;
                }
                mEFTable.InitialLayout(this.button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
            else if (type == 30)
            {
                if (Math.Abs(double.Parse(area, CultureInfo.InvariantCulture) - 0) < eps)
                {
                    mEFTable.label_area_S_val.Text = "--- " + Properties.Resources.cardiac_area_unit;
                }
                else
                {
                    mEFTable.label_area_S_val.Text = area + " " + Properties.Resources.cardiac_area_unit;
                }
                mEFTable.InitialLayout(this.button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            }
        }

        // The event listener of 'UsImageView.CardiacValue_Callback'.
        public void UsImageViewCardiacValue_Callback() {

            double eps = 0.000001;

            // Lengths and areas are only reset to "---" when zero. Non-zero values keep whatever
            // text the distance and area callbacks set.
            if (Math.Abs(CardiacEntity.EDLength - 0) < eps)
            {
                mEFTable.label_length_D_val.Text = "--- " + Properties.Resources.cardiac_distance_unit;
            }
            if (Math.Abs(CardiacEntity.ESLength - 0) < eps)
            {
                mEFTable.label_length_S_val.Text = "--- " + Properties.Resources.cardiac_distance_unit;
            }
            if (Math.Abs(CardiacEntity.EDArea - 0) < eps)
            {
                mEFTable.label_area_D_val.Text = "--- " + Properties.Resources.cardiac_area_unit;
            }
            if (Math.Abs(CardiacEntity.ESArea - 0) < eps)
            {
                mEFTable.label_area_S_val.Text = "--- " + Properties.Resources.cardiac_area_unit;
            }
            // Volumes, SV, CO, SI, EF and CI are always rewritten, either as value plus unit or as
            // "---" when within 1e-6 of zero. The values use default number formatting, not
            // InvariantCulture.
            if (Math.Abs(CardiacEntity.EDVolume - 0) > eps)
            {
                mEFTable.label_volume_D_val.Text = CardiacEntity.EDVolume + " " + Properties.Resources.cardiac_volume_unit;
            }
            else
            {
                mEFTable.label_volume_D_val.Text = "--- " + Properties.Resources.cardiac_volume_unit;
            }
            if (Math.Abs(CardiacEntity.ESVolume - 0) > eps)
            {
                mEFTable.label_volume_S_val.Text = CardiacEntity.ESVolume + " " + Properties.Resources.cardiac_volume_unit;
            }
            else
            {
                mEFTable.label_volume_S_val.Text = "--- " + Properties.Resources.cardiac_volume_unit;
            }
            if (Math.Abs(CardiacEntity.SV - 0) > eps)
            {
                mEFTable.label_sv_val.Text = CardiacEntity.SV + " " + Properties.Resources.cardiac_volume_unit;
            }
            else
            {
                mEFTable.label_sv_val.Text = "--- " + Properties.Resources.cardiac_volume_unit;
            }
            if (Math.Abs(CardiacEntity.CO - 0) > eps)
            {
                mEFTable.label_co_val.Text = CardiacEntity.CO + " " + Properties.Resources.cardiac_co_unit;
            }
            else
            {
                mEFTable.label_co_val.Text = "--- " + Properties.Resources.cardiac_co_unit;
            }
            if (Math.Abs(CardiacEntity.SI - 0) > eps)
            {
                mEFTable.label_si_val.Text = CardiacEntity.SI + " " + Properties.Resources.cardiac_si_unit;
            }
            else
            {
                mEFTable.label_si_val.Text = "--- " + Properties.Resources.cardiac_si_unit;
            }
            if (Math.Abs(CardiacEntity.EF - 0) > eps)
            {
                mEFTable.label_ef_val.Text = CardiacEntity.EF + " " + Properties.Resources.cardiac_ef_unit;
            }
            else
            {
                mEFTable.label_ef_val.Text = "--- " + Properties.Resources.cardiac_ef_unit;
            }
            if (Math.Abs(CardiacEntity.CI - 0) > eps)
            {
                mEFTable.label_ci_val.Text = CardiacEntity.CI + " " + Properties.Resources.cardiac_ci_unit;
            }
            else
            {
                mEFTable.label_ci_val.Text = "--- " + Properties.Resources.cardiac_ci_unit;
            }
            // The table is laid out again once, after all labels are updated.
            mEFTable.InitialLayout(this.button_B.Font, ScrScaleFactor.GetScrDPIFactor());
        }

        // The event listener of 'UsImageView.PWmodeImage_Callback'
        private void UsImageView_ShowPWmodeImage()
        {
            // The current pause state is passed to the PW-mode drawing.
            ShowPWmodeImage(bPause_on);
        }

        // UpdateShowUltrasoundImage for CinePlay
        private void CineBufShowUltrasoundImage(int index, bool isShowTrackerBar, bool isSaveClick, bool isTrackerBarScroll, int usImageMode)
        {
            // The width depends on the cine index, while the height is the library's image height.
            // If either is zero, the method returns without touching the display buffer or the
            // stored dimensions.
            nDisplayBufferWidth_tmp = LibManager.libGetCineWidth(index);
            nDisplayBufferHeight_tmp = LibManager.libGetImageHeightPx();
            if (nDisplayBufferWidth_tmp == 0 || nDisplayBufferHeight_tmp == 0) { return; }
            
            IntPtr libBuffer = LibManager.libGetRawImage(index);
            // The buffer size is width × height × nARGB_size bytes. The data goes from native
            // memory into this temporary array and then into p_uchDisplayBuffer, which must be at
            // least that large.
            byte[] data = new byte[nDisplayBufferWidth_tmp * nDisplayBufferHeight_tmp * nARGB_size];
            Marshal.Copy(libBuffer, data, 0, (nDisplayBufferWidth_tmp * nDisplayBufferHeight_tmp * nARGB_size));
            Array.Copy(data, p_uchDisplayBuffer, nDisplayBufferWidth_tmp * nDisplayBufferHeight_tmp * nARGB_size);
            // The display dimensions are updated only after the buffer holds the new frame, so
            // both stay consistent.
            nDisplayBufferWidth = nDisplayBufferWidth_tmp;
            nDisplayBufferHeight = nDisplayBufferHeight_tmp;

            // The only difference between the two calls is isShowBladderAIResult, which is true
            // only for bladder measurement in the bladder freeze mode. Copy, load and SPLIT2
            // clearing are always off here.
            if (mAIMode.bBLADDER_MEASURE && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE) {
                ShowUltraSoundImage(Istriplex, isShowTrackerBar, false, false, false, isSaveClick, isTrackerBarScroll, true, usImageMode);
            } else {
                ShowUltraSoundImage(Istriplex, isShowTrackerBar, false, false, false, isSaveClick, isTrackerBarScroll, false, usImageMode);
            }
        }

        private void RefreshControlsPanelLayoutAfterContentChange() {

            int spacing = button_Freeze.Location.X; // The most left button has left margin equal to controlPanel's top margin.
            // Horizontal padding equals the spacing, and vertical padding is half of it.
            flowLayoutPanel_Controls.Padding = new System.Windows.Forms.Padding(spacing, spacing/2, spacing, spacing/2);

            // Layout is suspended so all widths are applied in one pass when it resumes.
            flowLayoutPanel_Controls.SuspendLayout();
            foreach (Control control in flowLayoutPanel_Controls.Controls)
            {
                int reservedWidth;

                // If the VerticalScroll is displayed, the FlowLayoutPanel's width is insufficient for displaying all contents,
                // so the width is limited by the panel's client width.
                if (flowLayoutPanel_Controls.VerticalScroll.Visible) {
                    // For example, with client width 200, spacing 10 and Freeze width 190, the
                    // control width is min(180, 190) = 180.
                    reservedWidth = Math.Min(flowLayoutPanel_Controls.ClientSize.Width-(spacing*2), button_Freeze.Width);
                }
                // If the VerticalScroll is not displayed, every control takes the Freeze button's width.
                else {
                    reservedWidth = button_Freeze.Width;
                }

                // The width never drops below 1 pixel, even when the client area is narrower than
                // twice the spacing.
                control.Width = Math.Max(1, reservedWidth);
            }
            // Resuming with performLayout true reflows the panel with the new widths at once.
            flowLayoutPanel_Controls.ResumeLayout(performLayout: true);
        }
    }
}
