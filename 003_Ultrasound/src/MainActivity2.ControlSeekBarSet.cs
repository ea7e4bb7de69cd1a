/*
 * Handles the ultrasound screen's toggle buttons, the shared ControlSeekBarSet slider bar (CSBar)
 * and a polling timer, and sends each change to the imaging library through LibManager. Toggle
 * buttons keep their on/off state in their own Text and swap it, with colour, on each click. The
 * slider's callback works out which parameter is being edited from the text in CSBar.label_name.
 * While the bar's move/scroll preview flags are set, it only rewrites that label; otherwise it
 * commits the value with libDalvovikSetParam and updates the matching right-panel label. The PW
 * measure timer copies a block of native floats into form fields and can show them in labels.
 */
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media;
using static Ultrasound.UsImageView;
using static Ultrasound.Listener;
using Ultrasound.Utils;
using Ultrasound.Properties;
using Color = System.Drawing.Color;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using System.Drawing.Text;
using System.Runtime.InteropServices.ComTypes;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Accord.Video.FFMPEG;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, IReturnToParentForm, CommonCallback
    {
        /// <summary>
        /// The on/off state is read from the button's own Text, so Text must stay exactly equal to
        /// Resources.c_invert_on or c_invert_off. Any other text falls into the else branch and
        /// turns the setting on. The value goes to EDGE_PROTECTION for whatever mode the library
        /// currently reports.
        /// </summary>
        private void button_invert_Click(object sender, EventArgs e)
        {
            if (button_invert.Text == Resources.c_invert_on)
            {
                button_invert.ForeColor = Color.White;
                button_invert.Text = Resources.c_invert_off;
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.EDGE_PROTECTION ,0.0f, 0);   //0 off, 1 on
            }
            else
            {
                button_invert.ForeColor = LibManager.DALVOVIKColors.Green;
                button_invert.Text = Resources.c_invert_on;
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.EDGE_PROTECTION, 1f, 0);   //0 off, 1 on
            }

        }
        /// <summary>
        /// Uses the same text-as-state pattern as the invert button, but always writes
        /// MODE_PD_DIRECTION for library mode index 4, whatever the current mode. The invert button
        /// is shown or hidden only for the carotid or peripheral-vessel presets; for every other
        /// preset its visibility is left as it was.
        /// </summary>
        private void button_DPD_Click(object sender, EventArgs e)
        {
            if(button_DPD.Text == Resources.pd_DPD_on)
            {
                button_DPD.ForeColor = Color.White;
                button_DPD.Text = Resources.pd_DPD_off;
                LibManager.libDalvovikSetParam(4, (int)LibManager.EnumParam.MODE_PD_DIRECTION, 0.0f, 0);   //0 off, 1 on
                if (mUIFeature.isCarotid() || mUIFeature.isPeripheralVessels()) button_invert.Visible = false;
            }
            else
            {
                button_DPD.ForeColor = LibManager.DALVOVIKColors.Green;
                button_DPD.Text = Resources.pd_DPD_on;
                LibManager.libDalvovikSetParam(4, (int)LibManager.EnumParam.MODE_PD_DIRECTION, 1f, 0);   //0 off, 1 on
                if (mUIFeature.isCarotid() || mUIFeature.isPeripheralVessels()) button_invert.Visible = true;
            }
        }
        /// <summary>
        /// Polls the library's real-time PW measurements on each tick. The native buffer is read as
        /// szMeasure (20) consecutive floats.
        /// </summary>
        private void timer_PW_Measure_Tick(object sender, EventArgs e)
        {
            //float = 4byte * 20변수
            int szMeasure = 20;
            IntPtr ptr_measure = LibManager.libGetPWMeasureValuesRealTime_Ex();
            // With no buffer available the tick ends early and every measurement field keeps its
            // previous value.
            if (ptr_measure == IntPtr.Zero )
            {
                return;
            }
            float[] array_values = new float[szMeasure];

            // Marshal.Copy reads exactly szMeasure floats from the native pointer. The native
            // block must hold at least that many, and every EnumReadMeasureResult index used below
            // must be smaller than 20.
            Marshal.Copy(ptr_measure, array_values, 0, szMeasure);
            // SD comes from index 0 directly; the other values are picked by EnumReadMeasureResult
            // positions.
            SD = array_values[0];   //s/d
            EDV = array_values[(int)LibManager.EnumReadMeasureResult.DIASTOLE];      //EDV(Diastole)
            PSV = array_values[(int)LibManager.EnumReadMeasureResult.SYSTOLE];      //PSV(Peak systole)
            // PI and RI are stored as absolute values, so a negative value from the library shows
            // up positive.
            PI = Math.Abs(array_values[(int)LibManager.EnumReadMeasureResult.PI]);
            RI = Math.Abs(array_values[(int)LibManager.EnumReadMeasureResult.RI]);
            VTI = array_values[(int)LibManager.EnumReadMeasureResult.VTI];
            SB = array_values[(int)LibManager.EnumReadMeasureResult.SB];
            // The float is truncated toward zero, not rounded, so 71.9 becomes HR 71.
            HR = (int)array_values[(int)LibManager.EnumReadMeasureResult.HR];
            ACCL = array_values[(int)LibManager.EnumReadMeasureResult.ACCL];
            ACCT = array_values[(int)LibManager.EnumReadMeasureResult.ACCT];
            TAVMax = array_values[(int)LibManager.EnumReadMeasureResult.TAV_MAX];

            // The fields above are refreshed on every successful tick, but the labels change only
            // in auto-measure mode. Format "f" is fixed-point with the culture's default number of
            // decimals, so even the integer HR prints with decimals.
            if (bAutoMeasurePWmode)
            {
                label_RP_HR.Text = Resources.ventricle_hr + " " + HR.ToString("f") + " bpm";
                label_RP_PSV.Text = "PSV: " + PSV.ToString("f") + " cm/s";
                label_RP_EDV.Text = Resources.ventricle_edv + " " + EDV.ToString("f") + " cm/s";
                label_RP_PI.Text = "PI: " + PI.ToString("f");
                label_RP_RI.Text = "RI: " + RI.ToString("f");
                label_RP_VTI.Text = "VTI: " + VTI.ToString("f");
                label_RP_TAV_MAX.Text = "TAVMax: " + TAVMax.ToString("f");
                label_RP_SB.Text = "S/B: " + SB.ToString("f");
                label_RP_SD.Text = "SD: " + SD.ToString("f");
                label_RP_ACCL.Text = "ACCL: " + ACCL.ToString("f");
                label_RP_ACCT.Text = "ACCT: " + ACCT.ToString("f");
            }
        }

        /// <summary>
        /// Opens or closes the shared slider bar for the steering angle, filled with the library's
        /// current value and its list of allowed values for mode index 2.
        /// </summary>
        private void button_Steering_Angle_Click(object sender, EventArgs e)
        {
            // isInitial stays false while the bar is reconfigured. It becomes true only after
            // SetParam has loaded the new label, value and options.
            CSBar.isInitial = false;
            insertButtonName("button_Steering_Angle");
            int arrCnt = 0;
            float param = LibManager.libDalvovikGetParam(2, (int)LibManager.EnumParam.STEERING_ANGLE);
            // The library fills steeringAngleArray and reports in arrCnt how many entries it
            // wrote. The array therefore needs room for those entries beforehand, and Resize then
            // trims it to exactly arrCnt.
            LibManager.libDalvovikGetParamArray(2, (int)LibManager.EnumParam.STEERING_ANGLE, steeringAngleArray, ref arrCnt);
            Array.Resize(ref steeringAngleArray, arrCnt);
            if (!CSBar.Visible)
            {
                // The label prefix written here, c_angle plus " : ", is what
                // ControlSeekBarSetUI_Click later matches to route slider values back to
                // STEERING_ANGLE.
                CSBar.SetParam(Resources.c_angle + " : ", param, steeringAngleArray, false, "", param);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                // A second click while the bar is showing hides it and moves keyboard focus to
                // button_invalid, leaving the slider unfocused.
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }

        /// <summary>
        /// Flips the left/right mirror, using the static UsImageView.mirrorOn as the current state.
        /// Only the first image view redraws its direction mark before the library is told the new
        /// state.
        /// </summary>
        private void button_Mirror_Click(object sender, EventArgs e)
        {
            bool setMirrorMode = !UsImageView.mirrorOn;
            Log.i($"[Mirror] ui_mirrorOn={UsImageView.mirrorOn} → newMirror={setMirrorMode}");

            mUsImgVList[0].DrawDirectionMark(setMirrorMode);
            LibManager.libSetMirrorBmode2(setMirrorMode);

            AddToastLabel(Resources.mirror + " " + (setMirrorMode == true ? Resources.mirror_on : Resources.mirror_off));
        }

        /// <summary>
        /// The current up/down mirror value is read back from the library for the active mode. Any
        /// value of 1 or more counts as on, so the toggle always writes exactly 0 or 1.
        /// </summary>
        private void button_Mirror_Up_Down_Click(object sender, EventArgs e)
        {
            float setMirrorMode;
            if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.MIRROR_UPDOWN) >= 1.0f)
            {
                setMirrorMode = 0f;
            }
            else
            {
                setMirrorMode = 1f;
            }
            LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.MIRROR_UPDOWN, setMirrorMode, 0);
            updateMirrorUpDownUI(setMirrorMode);

        }

        /// <summary>
        /// Applies the up/down mirror state to the views and the frame. Any value of 1 or more
        /// means on; anything lower means off.
        /// </summary>
        private void updateMirrorUpDownUI(float on)
        {
            if (on >= 1f)
            {
                mUsImgVList.ForEach(usImgV =>
                {
                    // Views whose type string contains the number of
                    // TYPE_SPLITED_VIEW_TITLE_BAR_AREA are skipped, so title-bar areas of a split
                    // view never flip.
                    if (!usImgV.GetUsImgType().Contains(((int)UsImageView.EnumViewType.TYPE_SPLITED_VIEW_TITLE_BAR_AREA).ToString()))
                    {
                        usImgV.setMirrorUpDownStatus(true);
                    }
                });
                AddToastLabel(Resources.mirror_up_down + " " + Resources.mirror_on);
                mirrorUpDownStatus = true;
            }
            else
            {
                mUsImgVList.ForEach(usImgV =>
                {
                    if (!usImgV.GetUsImgType().Contains(((int)UsImageView.EnumViewType.TYPE_SPLITED_VIEW_TITLE_BAR_AREA).ToString()))
                    {
                        usImgV.setMirrorUpDownStatus(false);
                    }
                });
                AddToastLabel(Resources.mirror_up_down + " " + Resources.mirror_off);
                mirrorUpDownStatus = false;

                // The split-screen picture box is changed only when mirroring is switched off.
                // There it is hidden for bladder measurement and shown otherwise; switching
                // mirroring on leaves it as it was.
                if (mUIFeature.isBladderMeasure())
                {
                    pictureBox_split_screen.Visible = false;
                }
                else
                {
                    pictureBox_split_screen.Visible = true;
                }
            }
            // Both branches end by resetting the on-screen image and the library frame, so the new
            // orientation starts from a fresh frame.
            ResetUsImage(false, true);
            LibManager.libResetFrame();
        }


        /// <summary>
        /// Receives every value from the shared slider bar and picks the target parameter by
        /// testing CSBar.label_name.Text with Contains against resource strings in a fixed order.
        /// The first match wins, so if one resource string is contained in another, moving a branch
        /// can reroute a slider. Each branch writes its label back with the same resource prefix,
        /// so later calls keep matching the same branch.
        /// </summary>
        private void ControlSeekBarSet_Click(object sender, EventArgs e, float data)
        {

            if (CSBar.label_name.Text.Contains(Resources.b_multi_depth_ratio))
            {
                // The first view's focus marker moves to the new percentage on every call, even in
                // preview, before the library is updated.
                mUsImgVList[0].SetMultiFocusPointPercentage((int)data);

                // Either preview flag means the value is only being shown: the label changes and
                // the library is not called. The same flag check has this meaning in every branch
                // below.
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.b_multi_depth_ratio + " : " + data.ToString() + " %";
                }
                else
                {
                    ShowLoading();
                    // The commit runs between ShowLoading and CloseLoading, and the value is
                    // passed as a RATIO kind of focus depth for library mode index 0.
                    LibManager.libDalvovikSetParam(0, (int)LibManager.EnumParam.FOCUS_DEPTH, data, (int)FocusDepthSetKind.RATIO);
                    CSBar.label_name.Text = Resources.b_multi_depth_ratio + " : " + data.ToString() + " %";
                    CloseLoading();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.b_needle_angle))
            {
                CSBar.label_name.Text = Resources.b_needle_angle + " : " + data.ToString();
                LibManager.libDalvovikSetParam(0, (int)LibManager.EnumParam.BAND_ANGLE, data, 0);
                // DoEvents processes pending window messages, such as the label repaint, before
                // the handler continues.
                System.Windows.Forms.Application.DoEvents();
            }
            else if (CSBar.label_name.Text.Contains(Resources.b_needle_gain))
            {
                CSBar.label_name.Text = Resources.b_needle_gain + " : " + data.ToString();
                LibManager.libDalvovikSetParam(0, (int)LibManager.EnumParam.BAND_NOISE, data, 0);

            }
            else if (CSBar.label_name.Text.Contains(Resources.c_sensitive))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // The label shows the value's 1-based position in colorGainArray, not the raw
                    // gain. If data equals the third entry the label reads 3. The match is exact
                    // float equality, and a value not in the array gives IndexOf -1, which shows
                    // as 0.
                    CSBar.label_name.Text = Resources.c_sensitive + " : " + (Array.IndexOf(colorGainArray, data) + 1).ToString();
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.COLOR_GAIN, data, 0);
                    CSBar.label_name.Text = Resources.c_sensitive + " : " + (Array.IndexOf(colorGainArray, data) + 1).ToString();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.freq))
            {
                // For a PHA transducer the slider value is shown with an "H" prefix but half of it
                // goes to the library. A slider value of 5 shows "H 5" and sends 2.5 as FREQUENCY.
                if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.TRANSDUCER_SETCODE) == (float)LibManager.TRANSDUCER.PHA)
                {
                    CSBar.label_name.Text = Resources.freq + " : H " + data.ToString() + " MHz ";
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.FREQUENCY, (float)(data / 2), 0);
                    label_RP_Freq.Text = "H " + data.ToString();
                }
                else
                {
                    CSBar.label_name.Text = Resources.freq + " : " + data.ToString() + " MHz ";
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.FREQUENCY, data, 0);
                    label_RP_Freq.Text = data.ToString();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.enhance))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.enhance + " : " + data.ToString();
                }
                else
                {
                    // Colour and power Doppler modes commit to ENHANCE; every other mode commits
                    // the same slider value to FLOW_ENHANCE.
                    if (LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                    {
                        CSBar.label_name.Text = Resources.enhance + " : " + data.ToString();
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.ENHANCE, data, 0);
                    }
                    else
                    {
                        CSBar.label_name.Text = Resources.enhance + " : " + data.ToString();
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.FLOW_ENHANCE, data, 0);
                    }
                }
            }
            else if(CSBar.label_name.Text.Contains(Resources.b_frame_rate ))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // The position in frameRateBmodeArray picks the label: index 0, 1 and 2 show
                    // the saver, balance and high names. Any other index, including -1 for a value
                    // not in the array, shows the number in fps. frameRateBmode is updated even in
                    // preview.
                    int i = Array.IndexOf(frameRateBmodeArray, data);
                    frameRateBmode = data;
                    switch (i)
                    {
                        case 0:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + Resources.b_frame_rate_saver;
                            break;
                        case 1:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + Resources.b_frame_rate_balance;
                            break;
                        case 2:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + Resources.b_frame_rate_high;
                            break;
                        default:
                            CSBar.label_name.Text = CSBar.label_name.Text = Resources.b_frame_rate + " : " + frameRateBmode.ToString() + " fps";
                            break;
                    }
                    Console.WriteLine("FPS M2 CSBar.isOnlyMoveToChangeLabel 1_1");
                }
                else
                {
                    // In the commit path the library receives the value first, then the label is
                    // built with the same index mapping as the preview path.
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.FRAME_RATE, data, 0);
                    int i = Array.IndexOf(frameRateBmodeArray, data);
                    frameRateBmode = data;
                    switch (i)
                    {
                        case 0:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + Resources.b_frame_rate_saver;
                            break;
                        case 1:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + Resources.b_frame_rate_balance;
                            break;
                        case 2:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + Resources.b_frame_rate_high;
                            break;
                        default:
                            CSBar.label_name.Text = Resources.b_frame_rate + " : " + frameRateBmode.ToString() + " fps";
                            break;
                    }
                    Console.WriteLine("FPS M2 CSBar.isOnlyMoveToChangeLabel 1_2");
                }

            }
            else if(CSBar.label_name.Text.Contains(Resources.c_frame_rate ))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    int i = Array.IndexOf(frameRateCmodeArray, data);
                    // The C-mode rate is stored and shown as a plain fps number in both paths;
                    // only the commit path sends FRAME_RATE to the library.
                    frameRateCmode = data;
                    CSBar.label_name.Text = Resources.c_frame_rate + " : " + frameRateCmode.ToString() + " fps";
                }
                else
                {
                    int i = Array.IndexOf(frameRateCmodeArray, data);
                    frameRateCmode = data;
                    CSBar.label_name.Text = Resources.c_frame_rate + " : " + frameRateCmode.ToString() + " fps";
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.FRAME_RATE, data, 0);
                    Console.WriteLine("LibManager.libGetMode(): " + LibManager.libGetMode().ToString());
                }

            }
            else if (CSBar.label_name.Text.Contains(Resources.set_channel_title))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.set_channel_title + " " + data.ToString();
                }
                else
                {
                    // Committing a channel does not call the library here. It loads the value into
                    // mWiFiConfirmView and brings that view to the front, and the change goes
                    // through that view.
                    CSBar.label_name.Text = Resources.set_channel_title + " " + data.ToString();
                    mWiFiConfirmView.SetWiFiConfirmViewValue((int)data);
                    mWiFiConfirmView.Visible = true;
                    mWiFiConfirmView.BringToFront();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.dr))
            {
                // With the 0–100 gain range, the slider value is mapped linearly onto 10–96 before
                // it is sent. For example, 0 gives 10, 50 gives 53 and 100 gives 96. The labels
                // then show the unscaled slider value with no unit.
                if (LibManager.sysGainRange0_100)
                {
                    CSBar.label_name.Text = Resources.dr + " : " + data.ToString();
                    float DALVOVIK_DR = (data * 86f / 100f) + 10f;
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.DYNAMIC_RANGE, (float)DALVOVIK_DR, 0);
                    label_RP_Dynamic_Range.Text = data.ToString();
                }
                else
                {
                    // Outside the 0–100 range the slider value is already in dB and is sent
                    // unchanged.
                    CSBar.label_name.Text = Resources.dr + " : " + data.ToString() + " dB";
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.DYNAMIC_RANGE, data, 0);
                    label_RP_Dynamic_Range.Text = data.ToString() + " dB";
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.gray_map))
            {
                CSBar.label_name.Text = Resources.gray_map + " : " + data.ToString();
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.GRAYMAP, data, 0);
                label_RP_GrayMap.Text = data.ToString();
            }
            else if (CSBar.label_name.Text.Contains(Resources.persis))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.persis + " : " + data.ToString();
                }
                else
                {
                    // As with enhance, colour and power Doppler modes commit to PERSISTENCE, and
                    // all other modes to PERSISTENCE2.
                    if (LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                    {
                        CSBar.label_name.Text = Resources.persis + " : " + data.ToString();
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PERSISTENCE, data, 0);
                    }
                    else
                    {
                        CSBar.label_name.Text = Resources.persis + " : " + data.ToString();
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PERSISTENCE2, data, 0);
                    }
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.voltage))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // Exactly 40 and 50 are shown by the low and high voltage names; any other
                    // value is shown as a number of volts.
                    if (data == 40f)
                    {
                        CSBar.label_name.Text = Resources.voltage + " : " + Resources.voltage_low_txv;
                    }
                    else if (data == 50f)
                    {
                        CSBar.label_name.Text = Resources.voltage + " : " + Resources.voltage_high_txv;
                    }
                    else
                    {
                        CSBar.label_name.Text = Resources.voltage + " : " + data.ToString() + " V ";
                    }
                }
                else
                {
                    // The voltage is sent before the labels are set, and the right-panel label
                    // uses the same 40/50/other mapping as the slider label.
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.VOLTAGE, data, 0);
                    if (data == 40f)
                    {
                        CSBar.label_name.Text = Resources.voltage + " : " + Resources.voltage_low_txv;
                        label_RP_Voltage.Text = Resources.voltage_low_txv;
                    }
                    else if (data == 50f)
                    {
                        CSBar.label_name.Text = Resources.voltage + " : " + Resources.voltage_high_txv;
                        label_RP_Voltage.Text = Resources.voltage_high_txv;
                    }
                    else
                    {
                        CSBar.label_name.Text = Resources.voltage + " : " + data.ToString() + " V ";
                        label_RP_Voltage.Text = data.ToString() + " V ";
                    }
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.b_elastography_sensitivity))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // The elastography controls ignore data and use the slider position minus one,
                    // so slider position 1 shows and sends 0.
                    CSBar.label_name.Text = Resources.b_elastography_sensitivity + " : " + (CSBar.trackBar_slider.Value - 1).ToString();
                }
                else
                {
                    LibManager.libDalvovikSetParam(0, (int)LibManager.EnumParam.ELASTO_SENSITIVITY, CSBar.trackBar_slider.Value - 1, 0);
                    CSBar.label_name.Text = Resources.b_elastography_sensitivity + " : " + (CSBar.trackBar_slider.Value - 1).ToString();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.b_elastography_opacity))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.b_elastography_opacity + " : " + (CSBar.trackBar_slider.Value - 1).ToString();
                }
                else
                {
                    // Opacity follows the same position-minus-one rule as sensitivity and always
                    // targets library mode index 0.
                    LibManager.libDalvovikSetParam(0, (int)LibManager.EnumParam.ELASTO_OPACITY_LEVEL, CSBar.trackBar_slider.Value - 1, 0);
                    CSBar.label_name.Text = Resources.b_elastography_opacity + " : " + (CSBar.trackBar_slider.Value - 1).ToString();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.m_prf))
            {
                CSBar.label_name.Text = Resources.m_prf + " : " + data.ToString();
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PRF, data, 0);
            }
            else if (CSBar.label_name.Text.Contains(Resources.freeze_timer))
            {
                // Choosing 0 asks for confirmation first. Non-zero values are saved to settings,
                // stored in freezeTimerValue and sent to the library at once.
                if (data == 0)
                {
                    CustomMessageBox cmb = new CustomMessageBox(Resources.freeze_timer_0_1
                    + "\n" + Resources.freeze_timer_0_2,
                    "Confirmation of Setting",
                    Resources.scu_cancel,
                    Resources.alert_ok);
                    DialogResult result = cmb.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        // The current library value is read, kept in the library and settings, and
                        // the slider is then reset to that earlier value.
                        freezeTimerValue = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)(LibManager.EnumParam.ENABLE_DISABLE_FREEZE_TIMER));
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.ENABLE_DISABLE_FREEZE_TIMER, freezeTimerValue, 0);
                        Ultrasound.Properties.Settings.Default.freezeTimer = freezeTimerValue;
                        Ultrasound.Properties.Settings.Default.Save();
                        CSBar.SetParam(Resources.freeze_timer + " : ", freezeTimerValue, freezeTimerArray, false, "", freezeTimerValue);
                    }
                    else if (result == DialogResult.No)
                    {
                        Ultrasound.Properties.Settings.Default.freezeTimer = data;
                        Ultrasound.Properties.Settings.Default.Save();
                        freezeTimerValue = (float)data;
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.ENABLE_DISABLE_FREEZE_TIMER, (float)data, 0);
                    }
                }
                else
                {
                    CSBar.label_name.Text = Resources.freeze_timer + " : " + data.ToString();
                    Ultrasound.Properties.Settings.Default.freezeTimer = data;
                    Ultrasound.Properties.Settings.Default.Save();
                    freezeTimerValue = (float)data;
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.ENABLE_DISABLE_FREEZE_TIMER, (float)data, 0);
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.c_wallfilter))
            {
                // Colour and PW wall filters write the same WALL_FILTER parameter for the current
                // mode. They differ only in the label text used to route and display the value.
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.c_wallfilter + " : " + data.ToString() + " Hz";
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.WALL_FILTER, data, 0);
                    CSBar.label_name.Text = Resources.c_wallfilter + " : " + data.ToString() + " Hz";
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.pw_wallfilter))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.pw_wallfilter + " : " + data.ToString() + " Hz";
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.WALL_FILTER, data, 0);
                    CSBar.label_name.Text = Resources.pw_wallfilter + " : " + data.ToString() + " Hz";
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.c_prf)) //c_prf
            {
                CSBar.label_name.Text = Resources.c_prf + " : " + data.ToString() + " kHz ";
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PRF, data, 0);
            }
            else if (CSBar.label_name.Text.Contains(Resources.PRF))
            {
                CSBar.label_name.Text = Resources.PRF + " : " + data.ToString() + " kHz ";
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PRF, data, 0);
            }
            else if (CSBar.label_name.Text.Contains(Resources.b_gain) || CSBar.label_name.Text.Contains(Resources.gain))
            {
                // Gain is committed on every call, with no preview check. The displayed number
                // comes from GetGainDisplayValue after the write, so it can differ from the raw
                // slider value.
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.BMODE_GAIN, data, 0);
                float gain = GetGainDisplayValue();

                // M and PW modes use the plain gain label, other modes the B gain label. The dB
                // suffix is dropped when the 0–100 range is on or, for the plain label and right
                // panel, in PW mode.
                if (LibManager.libGetMode() == EnumMode.MODE_M || LibManager.libGetMode() == EnumMode.MODE_PW)
                {
                    CSBar.label_name.Text = Resources.gain + " : " + gain.ToString() + (LibManager.sysGainRange0_100 == true || LibManager.libGetMode() == EnumMode.MODE_PW ? "" : " dB ");
                }
                else
                {
                    CSBar.label_name.Text = Resources.b_gain + " : " + gain.ToString() + (LibManager.sysGainRange0_100 == true ? "" : " dB ");
                }
                label_RP_Gain.Text = gain.ToString() + (LibManager.sysGainRange0_100 == true || LibManager.libGetMode() == EnumMode.MODE_PW ? "" : " dB");
            }
            else if (CSBar.label_name.Text.Contains(Resources.c_noise))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // Shown as a 1-based position in colorThresholdArray, like colour sensitivity:
                    // an exact-match entry at index 0 shows 1 and an unmatched value shows 0.
                    CSBar.label_name.Text = Resources.c_noise + " : " + (Array.IndexOf(colorThresholdArray, data) + 1).ToString();
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.COLOR_THRESHOLD, data, 0);
                    CSBar.label_name.Text = Resources.c_noise + " : " + (Array.IndexOf(colorThresholdArray, data) + 1).ToString();

                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.pw_angle))
            {
                CSBar.label_name.Text = Resources.pw_angle + " : " + data.ToString();
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PW_ANGLE, data, 0);
                // After the library gets the new angle, the first view redraws its gate line to
                // match.
                mUsImgVList[0].UpdateUsLineGateAngle();
            }
            else if (CSBar.label_name.Text.Contains(Resources.adv_pw_gate))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // The slider value is a 1-based index into pwGateArray. A value of 1 shows the
                    // first entry, rounded to one decimal, in mm.
                    CSBar.label_name.Text = Resources.adv_pw_gate + " : " + ((float)Math.Round(pwGateArray[(int)data - 1], 1)).ToString() + "mm";
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PW_GATE, data, 0);
                    CSBar.label_name.Text = Resources.adv_pw_gate + " : " + ((float)Math.Round(pwGateArray[(int)data - 1], 1)).ToString() + "mm";
                    // After committing, the UI thread blocks for 250 ms before the first view
                    // updates its gate ratio.
                    Thread.Sleep(250);
                    mUsImgVList[0].UpdateUsLineGateRatio();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.pw_baseline))
            {
                CSBar.label_name.Text = Resources.pw_baseline + " : " + data.ToString();
                // The baseline is sent as a truncated integer together with the reverse flag as 1
                // or 0, through a separate library call rather than SetParam.
                LibManager.libSetBaselinePWmode((int)data, bBaselineReversePWmode ? 1 : 0);
            }
            else if (CSBar.label_name.Text.Contains(Resources.pw_sweep_speed))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.pw_sweep_speed + " : " + data.ToString();
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.PW_DATA_RATE, data, 0);
                    CSBar.label_name.Text = Resources.pw_sweep_speed + " : " + data.ToString();
                    // The PW image buffer is rebuilt only after the library already has the new
                    // data rate.
                    setPWImageBuffer();
                }
            }
            else if (CSBar.label_name.Text.Contains(Resources.b_sc_lines))
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    // Index 0 shows the standard line count name, 1 the high name and 2 a literal
                    // 384. Any other index leaves the label text unchanged while lineDensityValue
                    // still takes the new value.
                    int i = Array.IndexOf(lineDensityArray, data);
                    lineDensityValue = data;
                    if (i == 0)
                    {
                        CSBar.label_name.Text = Resources.b_sc_lines + " : " + Resources.b_scan_line_standard;
                    }
                    else if (i == 1)
                    {
                        CSBar.label_name.Text = Resources.b_sc_lines + " : " + Resources.b_scan_line_high;
                    }
                    else if (i == 2)
                    {
                        CSBar.label_name.Text = Resources.b_sc_lines + " : 384";
                    }
                }
                else
                {
                    LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.LINE_DENSITY, data, 0);
                    int i = Array.IndexOf(lineDensityArray, data);
                    lineDensityValue = data;
                    if (i == 0)
                    {
                        CSBar.label_name.Text = Resources.b_sc_lines + " : " + Resources.b_scan_line_standard;
                    }
                    else if (i == 1)
                    {
                        CSBar.label_name.Text = Resources.b_sc_lines + " : " + Resources.b_scan_line_high;
                    }
                    else if (i == 2)
                    {
                        CSBar.label_name.Text = Resources.b_sc_lines + " : 384";
                    }
                }
            }

            // The form is repainted after every call, including when no branch matched.
            Invalidate();
        }
        //UI 설정 함수
        private void ControlSeekBarSetUI_Click(object sender, EventArgs e, float data)
        {

            if (CSBar.label_name.Text.Contains(Resources.c_angle)) //c_angle
            {
                if (CSBar.isOnlyMoveToChangeLabel == true || CSBar.isOnlyScrollToChangeLabel == true)
                {
                    CSBar.label_name.Text = Resources.c_angle + " : " + data.ToString();
                }
                else
                {
                    // The steering angle is written for library mode index 2, and the static
                    // bNotifyUsLineUpdate flag is raised for UsImageView.
                    LibManager.libDalvovikSetParam(2, (int)LibManager.EnumParam.STEERING_ANGLE, data, 0);
                    UsImageView.bNotifyUsLineUpdate = true;
                    CSBar.label_name.Text = Resources.c_angle + " : " + data.ToString();
                }
            }
        }
        //EngMode가 빌드버전에 반영되어 추가
        private void button_Adv_Setting_Click(object sender, EventArgs e)
        {
            // The scroll position is captured before the panel is rebuilt so it can be restored
            // afterwards.
            scrollPosition = flowLayoutPanel_Controls.VerticalScroll.Value;
            bAdv_Setting = !bAdv_Setting;
            if (bAdv_Setting)
            {
                button_Adv_Setting.ForeColor = Color.LimeGreen;
            }
            else
            {
                button_Adv_Setting.ForeColor = Color.White;
            }

            // The engineering-mode timer is started only if it is not already running, so repeated
            // clicks do not restart it.
            if (!timer_eng_mode.Enabled)
            {
                timer_eng_mode.Enabled = true;
                timer_eng_mode.Start();
            }

            // Below 5 a click only increments nEngModeClickCnt. Once it has reached 5, this and
            // every later click re-runs the engineering-mode setup instead of counting.
            if (nEngModeClickCnt >= 5)
            {
                bEngMode = true;
                button_Adv_Setting.BackColor = Color.FromArgb(0, 122, 255);
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)LibManager.EnumParam.ENG_MODE, 1f, 0);
                // The frame-rate option arrays for B and C modes are reloaded from the library and
                // trimmed to the reported lengths. The frame-rate sliders then offer whatever the
                // library returns once ENG_MODE is set.
                LibManager.libDalvovikGetParamArray((int)Listener.EnumMode.MODE_B, (int)LibManager.EnumParam.FRAME_RATE, frameRateBmodeArray, ref frameRateBmodeArray_len);
                Array.Resize(ref frameRateBmodeArray, frameRateBmodeArray_len);
                LibManager.libDalvovikGetParamArray((int)Listener.EnumMode.MODE_C, (int)LibManager.EnumParam.FRAME_RATE, frameRateCmodeArray, ref frameRateCmodeArray_len);
                Array.Resize(ref frameRateCmodeArray, frameRateCmodeArray_len);

                // A gauge state-of-health of -1 hides the battery title and value in the about
                // view; any other value shows them.
                if (LibManager.libGetGaugeSOH() == -1)
                {
                    AboutView.label_BatteryTitle.Visible = false;
                    AboutView.label_Battery.Visible = false;
                }
                else
                {
                    AboutView.label_BatteryTitle.Visible = true;
                    AboutView.label_Battery.Visible = true;
                }
            }
            else
            {
                nEngModeClickCnt++;
            }
            // The controls panel is rebuilt for the current mode and advanced flag before the
            // scrollbar state is read, so the visibility check sees the new layout.
            SetControlPanelItemsByMode(LibManager.libGetMode(), bAdv_Setting);
            RefreshControlsPanelLayoutAfterContentChange();
            if (flowLayoutPanel_Controls.VerticalScroll.Visible == true)
            {
                isScrollBarVisible = true;
            }
            else
            {
                // With no scrollbar after the rebuild, the saved position is reset to 0.
                isScrollBarVisible = false;
                scrollPosition = 0;
            }
            // The restored position is clamped to the new maximum. A saved 600 against a maximum
            // of 400 becomes 400.
            flowLayoutPanel_Controls.VerticalScroll.Value = Math.Min(scrollPosition, flowLayoutPanel_Controls.VerticalScroll.Maximum);
        }


    }
}
