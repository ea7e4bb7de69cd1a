/*
 * Event handlers of the main ultrasound form that tie its buttons and timers to the LibManager
 * library. Most slider buttons read the current value and the allowed values for the active mode
 * and pass them to the shared CSBar panel, keeping isInitial false during the load. If the panel
 * is already visible, they hide it and move focus to button_invalid. Toggle buttons flip a bool
 * field, push the new state to the library and recolor or relabel the button. The screenshot
 * handler hides overlay icons, composes the views and right panel into one bitmap by screen and
 * scan mode, saves it under the patient's folder, then shows icons again per mode. Two toast
 * timers fade toastLabel by stepping the shared alpha_ToastLabel field.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Media;
using System.Threading;
using System.Drawing;

using Timer = System.Windows.Forms.Timer;


using System.Threading.Tasks;
using static Ultrasound.LibManager;
using static Ultrasound.Listener;
using System.Drawing.Imaging;
using Ultrasound.Utils;
using DALVOVIK.Utility;
using Image = System.Drawing.Image;
using System.IO;
using Ultrasound.Model;
using Newtonsoft.Json.Linq;
using System.CodeDom;
using AForge.Video.DirectShow;
using Newtonsoft.Json;
using System.Management;
using Microsoft.Web.WebView2.WinForms;
using System.Security.AccessControl;



using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;

using Microsoft.Web.WebView2.Core;
using NAudio;


namespace Ultrasound
{
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
    {
        #region 

        /// Toast

        private void timer_toast_Tick(object sender, EventArgs e)
        {
            // The alpha is applied before it is stepped, and the text's gray level equals it too.
            // At 220 or more it drops by 5 per tick, below that by 15. For example, from 225 the
            // label is drawn at 225, 220, 215 and 200, and the tick that reaches 185 hides it
            // instead of fading further.
            toastLabel.BackColor = Color.FromArgb(alpha_ToastLabel, DALVOVIKColors.DarkGray);
            toastLabel.ForeColor = Color.FromArgb(alpha_ToastLabel, alpha_ToastLabel, alpha_ToastLabel);
            toastLabel.BringToFront();

            if (alpha_ToastLabel >= 200)
            {
                if (alpha_ToastLabel >= 220)
                {
                    alpha_ToastLabel -= 5;
                }
                else
                {
                    alpha_ToastLabel -= 15;
                }

                if (alpha_ToastLabel < 0) { alpha_ToastLabel = 0; }
            }
            else
            {
                /// Task Ends
                toastLabel.Visible = false;
                // alpha_ToastLabel is left below 200 here, so a restarted timer hides the label on
                // its first tick unless the alpha has been raised again.
                timer_toast.Stop();
            }
        }
        /// Toast

        #endregion

        #region CommonCallback Interface

        // pw
        // button_PW_Gate 를 누르면 동작함.
        private void button_PW_Gate_Click(object sender, EventArgs e)
        {
            // isInitial stays false while SetParam loads the gate list and is set true only after
            // it. Every slider handler here keeps this order.
            CSBar.isInitial = false;
            insertButtonName("button_PW_Gate");

            // Seeded with 0 to 300 and handed to libDalvovikGetParamArray, which reports the
            // number of gate positions in nArray. The array is then cut to that count.
            float[] pwGateRangeByAngle = new float[301];

            for (int j = 0; j < pwGateRangeByAngle.Length; j++)
            {
                pwGateRangeByAngle[j] = j;
            }

            int nArray = 0;
            float PWGatePosition = LibManager.libDalvovikGetParam((int)Listener.EnumMode.MODE_PW, (int)LibManager.HelpValue.CODE_PW_GATE_POSITION);
            // decimationPW, samplenumPW and depthPW are form fields, so they keep the values read
            // on this click after the handler returns.
            decimationPW = (int)LibManager.libDalvovikGetParam((int)Listener.EnumMode.MODE_PW, (int)LibManager.HelpValue.CODE_DECIMATION);
            samplenumPW = LibManager.libGetSampleNum();
            depthPW = LibManager.libGetDepth();
            float muldecimationPW = (float)(PWGatePosition * decimationPW * depthPW * 10f / samplenumPW);
            // Visible depth limit: ROI height times depthPW / 512. For example, ROI height 256 at
            // depth 10 gives 5.
            float MaxDepth = mUsImgVList[0].roiView.GetROIHeight() * depthPW / 512f;
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_PW_GATE_POSITION, pwGateRangeByAngle, ref nArray);
            Array.Resize<float>(ref pwGateRangeByAngle, nArray);

            int index_BeyondDepth = 0;

            // pwGateArray is a form field, reallocated at 301 slots on each click and later cut to
            // the same length as the gate list.
            pwGateArray = new float[301];
            for (int j = 0; j < pwGateRangeByAngle.Length; j++)
            {
                // Converts a gate position to depth as position × decimation × depth ÷ sample
                // count. For example, position 100, decimation 2, depth 10 and 1000 samples give
                // 2, stored ×10 as 20 for the mm label.
                float muldecimationPW_2 = (float)(pwGateRangeByAngle[j] * decimationPW * depthPW * 1f / samplenumPW);

                pwGateArray[j] = muldecimationPW_2 * 10;

                // The loop keeps overwriting, so index_BeyondDepth ends as the last index whose
                // depth is under MaxDepth, or 0 if none is.
                if (muldecimationPW_2 < MaxDepth)
                {
                    index_BeyondDepth = j;
                }
            }
            // Both arrays keep indices 0 to index_BeyondDepth − 1. With index 0 they become empty,
            // and the catch below then returns without opening the slider.
            Array.Resize<float>(ref pwGateRangeByAngle, index_BeyondDepth);
            Array.Resize<float>(ref pwGateArray, index_BeyondDepth);

            if (!CSBar.Visible)
            {
                try
                {
                    // PWGatePosition, truncated, is used as a 1-based index into pwGateArray for
                    // the depth label. For example, position 40 with only 30 entries kept throws
                    // IndexOutOfRangeException, and the catch below takes over.
                    CSBar.SetParam(Properties.Resources.adv_pw_gate + " : ", PWGatePosition, pwGateRangeByAngle, false, "mm", (float)Math.Round((pwGateArray[(int)(PWGatePosition) - 1]), 1));
                }
                catch (IndexOutOfRangeException)
                {
                    // Falls back to the deepest allowed gate, labelled with its depth in mm. With
                    // no gate inside the visible depth, the slider is not opened.
                    int last = pwGateRangeByAngle.Length - 1;
                    if (last < 0)
                        return;
                    CSBar.SetParam(Properties.Resources.adv_pw_gate + " : ", pwGateRangeByAngle[last], pwGateRangeByAngle, false, "mm", (float)Math.Round((pwGateArray[last]), 1));
                }
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        private void button_PW_Gain_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_PW_Gain");

            // A fixed 0 to 100 range built here; no allowed list is read from the library.
            // GetGainDisplayValue supplies both the slider value and the shown label value.
            float[] pwGainRange = new float[101];

            for (int j = 0; j < pwGainRange.Length; j++)
            {
                pwGainRange[j] = (float)(j);
            }

            float lastData = GetGainDisplayValue();


            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.gain + " : ", lastData, pwGainRange, false, "", lastData);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        private void button_PW_Angle_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_PW_Angle");

            // The 0 to 200 fill is overwritten for indices 0 to 150 by the loop below and the rest
            // is cut off. That leaves 151 angles from −75 to 75, where index = angle + 75; for
            // example, 30 sits at index 105.
            float[] pwAngleRange = new float[201];

            for (int j = 0; j <= 200; j++)
            {

                pwAngleRange[j] = j;
            }

            float lastData = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_DOPPLER_ANGLE);
            int nLen = 150; // From -75 To 75
            for (int j = -75; j <= -75 + nLen; j++)
            {
                pwAngleRange[j + 75] = j;
            }

            Array.Resize<float>(ref pwAngleRange, nLen + 1);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.pw_angle + " : ", lastData, pwAngleRange, false, "", lastData);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        #endregion


        #region Timer - FPS / WiFi Strength

        private void timer_fps_Tick(object sender, EventArgs e)
        {
            // Shows the library frame rate next to fpsCount, then zeroes fpsCount so each tick
            // reports only what was counted since the previous tick.
            this.label_fps.Text = Properties.Resources.b_frame_rate + " : " + LibManager.libGetFrameRate().ToString() + "_K, " + fpsCount.ToString() + "_U";
            fpsCount = 0;
        }

        private void timer_WiFi_Strength_Tick(object sender, EventArgs e)
        {
            // Levels 1 to 5 pick the signal icon and show the stored channel. Any other value is
            // treated as USB, and the channel is then read from the library. The icon it replaces
            // is disposed.
            Image lastIcon = this.pictureBox_WiFi.BackgroundImage;
            // Each tick loads the icon anew from the Resource folder relative to the working
            // directory, even when the level has not changed.
            if (DeviceConnActivity.WiFi_Strength_Range_Record == 1)
            {
                this.pictureBox_WiFi.BackgroundImage = Image.FromFile(".\\Resource\\signal1_128x128.png");
                this.label_WiFi_Channel.Text = Properties.Resources.set_channel_title + " " + wifi_channel_record;
            }
            else if (DeviceConnActivity.WiFi_Strength_Range_Record == 2)
            {
                this.pictureBox_WiFi.BackgroundImage = Image.FromFile(".\\Resource\\signal2_128x128.png");
                this.label_WiFi_Channel.Text = Properties.Resources.set_channel_title + " " + wifi_channel_record;
            }
            else if (DeviceConnActivity.WiFi_Strength_Range_Record == 3)
            {
                this.pictureBox_WiFi.BackgroundImage = Image.FromFile(".\\Resource\\signal3_128x128.png");
                this.label_WiFi_Channel.Text = Properties.Resources.set_channel_title + " " + wifi_channel_record;
            }
            else if (DeviceConnActivity.WiFi_Strength_Range_Record == 4)
            {
                this.pictureBox_WiFi.BackgroundImage = Image.FromFile(".\\Resource\\signal4_128x128.png");
                this.label_WiFi_Channel.Text = Properties.Resources.set_channel_title + " " + wifi_channel_record;
            }
            else if (DeviceConnActivity.WiFi_Strength_Range_Record == 5)
            {
                this.pictureBox_WiFi.BackgroundImage = Image.FromFile(".\\Resource\\signal5_128x128.png");
                this.label_WiFi_Channel.Text = Properties.Resources.set_channel_title + " " + wifi_channel_record;
            }
            else
            {
                this.pictureBox_WiFi.BackgroundImage = Image.FromFile(".\\Resource\\icon_USB_mode_512x512.png");

                this.label_WiFi_Channel.Text = Properties.Resources.set_channel_title + " " + LibManager.libGetWiFiChannel().ToString() + " (USB)";
            }
            lastIcon?.Dispose();

            UpdateTopBarInformationsAndLocations();
        }


        #endregion







        private void button_lineDensity_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_lineDensity");

            // lineDensityValue, lineDensityArray and lineDensity_len are form fields. The library
            // fills the shared array and count, and only the first lineDensity_len entries are
            // copied into the slider list.
            lineDensityValue = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_LINE_DENSITY);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_LINE_DENSITY, lineDensityArray, ref lineDensity_len);

            float[] lineDensityValues = new float[lineDensity_len];
            Array.Copy(lineDensityArray, lineDensityValues, lineDensity_len);

            // Exact float match. An index of −1, or 3 and above, gets no label override below.
            int lineDensityIndex = Array.IndexOf(lineDensityValues, lineDensityValue);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.b_sc_lines + " : ", lineDensityValue, lineDensityValues, false, "", lineDensityValue);
                CSBar.isInitial = true;
                // Set after SetParam, so this is the text label_name ends with. Index 0 shows the
                // standard text, 1 the high text and 2 the fixed 384.
                if (lineDensityIndex == 0)
                {
                    CSBar.label_name.Text = Properties.Resources.b_sc_lines + " : " + Properties.Resources.b_scan_line_standard;
                }
                else if (lineDensityIndex == 1)
                {
                    CSBar.label_name.Text = Properties.Resources.b_sc_lines + " : " + Properties.Resources.b_scan_line_high;
                }
                else if (lineDensityIndex == 2)
                {
                    CSBar.label_name.Text = Properties.Resources.b_sc_lines + " : 384";
                }
                CSBar.BringToFront();
                CSBar.Show();

                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        private void pictureBox_screenShot_Click(object sender, EventArgs e)
        {
            // A frozen screen is saved through FreezeLeftView_SaveImageClick instead, and none of
            // the hiding, capture or restore below runs.
            if (bIsFreeze == true)
            {
                FreezeLeftView_SaveImageClick(sender, e);
                return;
            }

            // The overlay icons and both BP boxes are hidden before any DrawToBitmap call, so they
            // are not drawn into the capture. The mode checks at the end show them again.
            pictureBox_CenterLine.Visible = false;
            pictureBox_screenShot.Visible = false;
            pictureBox_video_record.Visible = false;
            pictureBox_printer.Visible = false;
            pictureBox_split_screen.Visible = false;
            pictureBox_IQscan.Visible = false;
            mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
            mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;

            Bitmap bitmap_image;
            Bitmap bitmap_object;

            // Dual and bladder-freeze layout: view 1 on the left, view 0 next to it and the right
            // panel after both, in one bitmap as tall as view 0.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL
               || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {
                bitmap_image = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[1], bitmap_image, new Rectangle(0, 0, mUsImgVList[1].Width, mUsImgVList[1].Height));
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bitmap_image, new Rectangle(mUsImgVList[1].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bitmap_image, new Rectangle(mUsImgVList[1].Width + mUsImgVList[0].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                // bitmap_object stays blank at view 0's size here. Only the branch for mode 0, C
                // and PD draws into it.
                bitmap_object = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                bitmap_image = new Bitmap(mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bitmap_image, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bitmap_image, new Rectangle(mUsImgVList[0].Width, 0, flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                bitmap_object = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
            }
            else if ((mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE && true))
            {
                // Same three-part layout as the dual branch.
                bitmap_image = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[1], bitmap_image, new Rectangle(0, 0, mUsImgVList[1].Width, mUsImgVList[1].Height));
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bitmap_image, new Rectangle(mUsImgVList[1].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bitmap_image, new Rectangle(mUsImgVList[1].Width + mUsImgVList[0].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                bitmap_object = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
            }
            else if (LibManager.libGetMode() == 0 || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
            {
                bitmap_image = new Bitmap(mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bitmap_image, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bitmap_image, new Rectangle(mUsImgVList[0].Width, 0, flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                bitmap_object = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
                // The center line is switched off and the view repainted before
                // pictureBox_object_bg is drawn. It is switched back on only if centerOn recorded
                // that it was on.
                bool centerOn = false;
                if (mUsImgVList[0].isCenterLineOn == true)
                {
                    centerOn = mUsImgVList[0].isCenterLineOn;
                    mUsImgVList[0].isCenterLineOn = false;
                    mUsImgVList[0].CenterLineStatus(mUsImgVList[0].isCenterLineOn);
                    mUsImgVList[0].mUsImageFull.us_image_full.Invalidate();
                }

                mUsImgVList[0].mUsImageFull.pictureBox_object_bg.DrawToBitmap(bitmap_object, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));

                if (centerOn == true)
                {
                    mUsImgVList[0].isCenterLineOn = true;
                    mUsImgVList[0].CenterLineStatus(mUsImgVList[0].isCenterLineOn);
                    mUsImgVList[0].mUsImageFull.us_image_full.Invalidate();
                }
            }
            else
            {
                // The remaining modes stack a second view under view 0 at y equal to view 0's
                // height: index 4 in M mode, 5 otherwise. The bitmap is as tall as the right
                // panel.
                bitmap_image = new Bitmap(mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height);

                if (LibManager.libGetMode() == EnumMode.MODE_M)
                {
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bitmap_image, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[4], bitmap_image, new Rectangle(0, mUsImgVList[0].Height, mUsImgVList[4].Width, mUsImgVList[4].Height));
                }
                else
                {
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bitmap_image, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[5], bitmap_image, new Rectangle(0, mUsImgVList[0].Height, mUsImgVList[5].Width, mUsImgVList[5].Height));
                }
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bitmap_image, new Rectangle(mUsImgVList[0].Width, 0, flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                bitmap_object = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
            }

            PatientModel patientModel = DeviceConnActivity.curPM;
            // The folder name is MRN, last, first and middle name joined by underscores with a
            // trailing backslash, under DeviceConnActivity.DBDestDir. For example, MRN 123, last
            // A, first B and an empty middle name give 123_A_B_.
            string patientModelName = patientModel.get_MRN() + "_" + patientModel.get_lastName() + "_" + patientModel.get_firstName() + "_"
                + patientModel.get_middleName() + @"\";
            string destPath = DeviceConnActivity.DBDestDir + @"\" + patientModelName;

            //Create parent directory
            try
            {
                // CreateDirectory also succeeds when the folder already exists. A failure is only
                // written to the console, and saveImage still runs with the same path.
                System.IO.Directory.CreateDirectory(destPath);
                Console.WriteLine("Folder created successfully.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }

            saveImage(false, destPath, bitmap_image, bitmap_object, "bmp");

            // Only the icons named in a branch are shown again. In a mode with no branch here, the
            // icons hidden above stay hidden.
            if (LibManager.GetMode() == EnumMode.MODE_B)
            {
                if (bIsFreeze == false)
                {
                    // In B mode the split-screen icon returns only while CODE_DUAL_USE reads below
                    // 1.
                    if (LibManager.libDalvovikGetParam((int)Listener.EnumMode.MODE_B, (int)LibManager.HelpValue.CODE_DUAL_USE) >= 1)
                        pictureBox_split_screen.Visible = false;
                    else
                        pictureBox_split_screen.Visible = true;
                }
                panel_zoom.Visible = true;
                pictureBox_CenterLine.Visible = true;
                pictureBox_screenShot.Visible = true;
                pictureBox_video_record.Visible = true;
                pictureBox_printer.Visible = true;
                pictureBox_IQscan.Visible = true;
                // The BP box returns on view 1 in dual screen mode and on view 0 in single and
                // unfolded dual mode.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && bIsFreeze == false)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;

                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL && bIsFreeze == false)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = true;

                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD && bIsFreeze == false)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;

                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
            }
            else if (LibManager.GetMode() == EnumMode.MODE_M)
            {
                pictureBox_screenShot.Visible = true;
                pictureBox_video_record.Visible = true;
                pictureBox_printer.Visible = true;
                pictureBox_CenterLine.Visible = true;
            }
            else if (LibManager.GetMode() == EnumMode.MODE_C)
            {
                panel_zoom.Visible = true;
                pictureBox_CenterLine.Visible = true;
                pictureBox_screenShot.Visible = true;
                pictureBox_video_record.Visible = true;
                pictureBox_printer.Visible = true;
                pictureBox_split_screen.Visible = true;

                comboBox_depth.Visible = true;
                comboBox_depth.BringToFront();

                // With nIsPWmode 0 the BP box on view 0 is shown first. The screen-mode branches
                // below may then move it to view 1.
                if (nIsPWmode == 0)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                }

                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && bIsFreeze == false)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;

                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL && bIsFreeze == false)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = true;

                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD && bIsFreeze == false)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;

                    comboBox_depth.Visible = true;
                    comboBox_depth.BringToFront();
                }
            }
            else if (LibManager.GetMode() == EnumMode.MODE_PW)
            {
                pictureBox_screenShot.Visible = true;
                pictureBox_video_record.Visible = true;
                pictureBox_printer.Visible = true;

                // The 11 PW result labels come back only while auto measure is on; VFM, VFM_Max
                // and Diam are not touched.
                if (bAutoMeasurePWmode == true)
                {
                    label_RP_HR.Visible = true;
                    label_RP_PSV.Visible = true;
                    label_RP_EDV.Visible = true;
                    label_RP_PI.Visible = true;
                    label_RP_RI.Visible = true;
                    label_RP_VTI.Visible = true;
                    label_RP_TAV_MAX.Visible = true;
                    label_RP_SB.Visible = true;
                    label_RP_SD.Visible = true;
                    label_RP_ACCL.Visible = true;
                    label_RP_ACCT.Visible = true;
                }
            }
            else if (LibManager.GetMode() == EnumMode.MODE_PD)
            {
                panel_zoom.Visible = true;
                pictureBox_CenterLine.Visible = true;
                pictureBox_screenShot.Visible = true;
                pictureBox_video_record.Visible = true;
                pictureBox_printer.Visible = true;

                comboBox_depth.Visible = true;
                comboBox_depth.BringToFront();

                if (nIsPWmode == 0)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                }
            }
        }

        private void pictureBox_IQscan_Click(object sender, EventArgs e)
        {
            // Flips isIQscanOn, sets b_use_IQ_updated_value, and writes 1 or 0 for CODE_USE_IQ
            // under the B-mode parameters whatever the current mode is. The icon is reloaded from
            // file on each click.
            b_use_IQ_updated_value = true;
            isIQscanOn = !isIQscanOn;
            LibManager.DalvovikSetParam((int)EnumMode.MODE_B, (int)HelpValue.CODE_USE_IQ, (isIQscanOn ? 1 : 0), 0);

            pictureBox_IQscan.BackgroundImage = isIQscanOn ? Image.FromFile(".\\Resource\\icon - AutoIQ=ON.png") : Image.FromFile(".\\Resource\\icon - AutoIQ=Default.png");

            AddToastLabel(isIQscanOn ? Properties.Resources.iq_scan_on : Properties.Resources.iq_scan_off);
        }

        private void pictureBox_bladder_meas_Click(object sender, EventArgs e)
        {
            // split_screen_Click gets the current screen mode, and every check below reads
            // GetScreenMode again, so they act on the mode that call leaves.
            split_screen_Click(false, false, mUIFeature.GetScreenMode());

            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
            {
                UsImageViewDualScrCopy_Click();
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {
                UsImageViewDualScrCopy_Click();
                // Zooms both views in steps: first to 1, then to 3, 6, … 75 over 25 calls (i × 3
                // for i = 1 to 25). The last step matches trackBar_zoom.Value = 75.
                mZoomList[0].bMouseDownScroll = true;
                mUsImgVList[0].trackBar_zoom_Scroll(mZoomList[0], 1, mUIFeature);
                mZoomList[1].bMouseDownScroll = true;
                mUsImgVList[1].trackBar_zoom_Scroll(mZoomList[1], 1, mUIFeature);

                int i = 1;
                for (; i <= 25; i++)
                {
                    mUsImgVList[0].trackBar_zoom_Scroll(mZoomList[0], i * 3, mUIFeature);
                    mUsImgVList[1].trackBar_zoom_Scroll(mZoomList[1], i * 3, mUIFeature);
                }

                trackBar_zoom.Value = 75;
            }

            // The toast is chosen by the screen mode after the steps above; other modes show no
            // toast.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
            {
                AddToastLabel(Properties.Resources.bladder_transverse_cache);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
            {
                AddToastLabel(Properties.Resources.bladder_longitudinal_cache);
            }
        }


        private void timer_toast_live_Tick(object sender, EventArgs e)
        {
            // Same fade as timer_toast_Tick on the shared alpha_ToastLabel, but in even steps of
            // 10. For example, from 230 the label is drawn at 230, 220, 210 and 200, and the tick
            // that reaches 190 hides it.
            toastLabel.BackColor = Color.FromArgb(alpha_ToastLabel, DALVOVIKColors.DarkGray);
            toastLabel.ForeColor = Color.FromArgb(alpha_ToastLabel, alpha_ToastLabel, alpha_ToastLabel);
            toastLabel.BringToFront();

            if (alpha_ToastLabel >= 200)
            {
                alpha_ToastLabel -= 10;

                if (alpha_ToastLabel < 0) { alpha_ToastLabel = 0; }
            }
            else
            {
                /// 토스트 끝났을 때 동작 . Task Ends.
                toastLabel.Visible = false;
                timer_toast.Stop();
            }
        }

        private void button_PW_Baseline_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_PW_Baseline");
            // Fixed 0 to 100 range. The current value comes from libGetBaselinePWmode and is also
            // the shown label value.
            float[] baselineRange = new float[101];

            for (int j = 0; j < baselineRange.Length; j++)
            {
                baselineRange[j] = j;
            }

            float lastData = LibManager.libGetBaselinePWmode();

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.pw_baseline + " : ", lastData, baselineRange, false, "", lastData);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        private void button_PW_Sweep_Speed_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_PW_Sweep_Speed");

            // Seeded with 0 to 100 and handed to the library, which reports its count in nLen; the
            // array is then cut to nLen. With nLen 0 the slider list is empty.
            float[] sweepSpeedRange = new float[101];

            for (int j = 0; j < sweepSpeedRange.Length; j++)
            {
                sweepSpeedRange[j] = j;
            }

            int nLen = 0;
            float arrfCurParam = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_SWEEP_SPEED);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_SWEEP_SPEED, sweepSpeedRange, ref nLen);

            Array.Resize<float>(ref sweepSpeedRange, nLen);

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Properties.Resources.pw_sweep_speed + " : ", arrfCurParam, sweepSpeedRange, false, "", arrfCurParam);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        private void button_PW_Reverse_Click(object sender, EventArgs e)
        {
            // The state is read from the library before it is flipped, so the new state is the
            // opposite of what the library reports, not of the field's old value.
            bBaselineReversePWmode = LibManager.libGetBaselineReversePWmode();
            bBaselineReversePWmode = !bBaselineReversePWmode;

            LibManager.libSetBaselineReversePWmode(bBaselineReversePWmode);

            if (bBaselineReversePWmode == true)
            {
                this.button_PW_Reverse.ForeColor = DALVOVIKColors.Green;
            }
            else
            {
                this.button_PW_Reverse.ForeColor = Color.White;
            }
        }

        private void button_PW_Wall_Filter_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_PW_Wall_Filter");

            // Same pattern as the sweep speed list: seeded, filled by the library, then cut to
            // nLen and shown with an Hz unit.
            float[] wallFilterRange = new float[101];

            for (int j = 0; j < wallFilterRange.Length; j++)
            {
                wallFilterRange[j] = j;
            }

            int nLen = 0;
            float arrCurParam = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_WALLFILTER);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_WALLFILTER, wallFilterRange, ref nLen);
            Array.Resize<float>(ref wallFilterRange, nLen);

            if (!CSBar.Visible)
            {

                CSBar.SetParam(Properties.Resources.pw_wallfilter + " : ", arrCurParam, wallFilterRange, false, "Hz", arrCurParam);

                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }

        private void button_PW_Auto_Envelope_Click(object sender, EventArgs e)
        {
            // Each branch sets the field, the button text and color, and the library's real-time
            // envelope line to the same new state.
            if (bAutoEnvPWmode == true)
            {
                bAutoEnvPWmode = false;

                this.button_PW_Auto_Envelope.Text = Properties.Resources.pw_auto_envelope + "\r\n(" + Properties.Resources.parameter_off + ")";
                this.button_PW_Auto_Envelope.ForeColor = Color.White;

                LibManager.libOpenPWRealTimeEnvelopeLine_Ex(false);
            }
            else
            {
                bAutoEnvPWmode = true;

                this.button_PW_Auto_Envelope.Text = Properties.Resources.pw_auto_envelope + "\r\n(" + Properties.Resources.parameter_on + ")";
                this.button_PW_Auto_Envelope.ForeColor = DALVOVIKColors.Green;

                LibManager.libOpenPWRealTimeEnvelopeLine_Ex(true);
            }

        }

        private void button_PW_Auto_Measure_Click(object sender, EventArgs e)
        {
            // Turning auto measure off hides all 14 result labels. Turning it on shows the 11 from
            // HR to ACCT and keeps VFM, VFM_Max and Diam hidden.
            if (bAutoMeasurePWmode == true)
            {
                bAutoMeasurePWmode = false;

                this.button_PW_Auto_Measure.ForeColor = Color.White;
                this.button_PW_Auto_Measure.Text = Properties.Resources.pw_auto_compu + "\r\n(" + Properties.Resources.parameter_off + ")";
                label_RP_HR.Visible = false;
                label_RP_PSV.Visible = false;
                label_RP_EDV.Visible = false;
                label_RP_PI.Visible = false;
                label_RP_RI.Visible = false;
                label_RP_VTI.Visible = false;
                label_RP_TAV_MAX.Visible = false;
                label_RP_SB.Visible = false;
                label_RP_SD.Visible = false;
                label_RP_ACCL.Visible = false;
                label_RP_ACCT.Visible = false;
                label_RP_VFM.Visible = false;
                label_RP_VFM_Max.Visible = false;
                label_RP_Diam.Visible = false;
            }
            else
            {
                bAutoMeasurePWmode = true;

                this.button_PW_Auto_Measure.ForeColor = DALVOVIKColors.Green;
                this.button_PW_Auto_Measure.Text = Properties.Resources.pw_auto_compu + "\r\n(" + Properties.Resources.parameter_on + ")";
                label_RP_HR.Visible = true;
                label_RP_PSV.Visible = true;
                label_RP_EDV.Visible = true;
                label_RP_PI.Visible = true;
                label_RP_RI.Visible = true;
                label_RP_VTI.Visible = true;
                label_RP_TAV_MAX.Visible = true;
                label_RP_SB.Visible = true;
                label_RP_SD.Visible = true;
                label_RP_ACCL.Visible = true;
                label_RP_ACCT.Visible = true;

                label_RP_VFM.Visible = false;
                label_RP_VFM_Max.Visible = false;
                label_RP_Diam.Visible = false;
            }
        }
    }
}
