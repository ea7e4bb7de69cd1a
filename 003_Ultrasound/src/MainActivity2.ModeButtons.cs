/*
 * Sets up the ultrasound control panel for each imaging mode and handles the buttons that switch
 * modes. SetControlPanelItemsByMode first hides a fixed set of controls. It then shows the
 * controls for the requested mode, filtered by probe features from mUIFeature, the FPGA revision,
 * the freeze state, and the advanced and engineering flags. The B, M, CF and PD click handlers
 * reset nIsPWmode, stop or start overlays on the first image view, switch the native library
 * through LibManager and show a toast. The PW handler copies the colour ROI geometry into the line
 * view before it forces entry into duplex PW. The PD button from B mode and the C branch of the
 * panel setup pass isPDmode between them to reach PD in two steps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using Ultrasound.Constant;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Ultrasound.CustomView;
using ZXing;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Ultrasound;
using Microsoft.AppCenter.Analytics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;

namespace Ultrasound
{
    using Ultrasound.Tools;
    using static Ultrasound.Listener;

    public partial class MainActivity2 : Form, UsImageView.CommonCallback, Ultrasound.Utils.IReturnToParentForm
    {
        // Remember to check if there are more condition for specific usage (EX: ENG mode)
        private void SetControlPanelItemsByMode(EnumMode enumMode, bool isAdvOn)
        {
            // Stores the advanced flag in a field. The rest of this method reads the parameter
            // directly.
            isAdvOn_record = isAdvOn;
          

            #region Turn everything off
            // Every control in this region is hidden first, so the mode branches below only need
            // to turn controls on. Anything not listed here keeps its state from the previous
            // call. That includes label_fps, label_WiFi_Channel, label_socketPort, timer_fps and
            // the texts of button_CF, button_PW and button_PD.
            button_Needle_Enhance.Visible = false;
            button_Needle_Angle.Visible = false;
            button_Needle_Gain.Visible = false;
            button_multifocus.Visible = false;
            button_multifocus_depth.Visible = false;
            button_View_Extension.Visible = false;
            button_THI.Visible = false;
            button_TDI.Visible = false;
            button_Elastography.Visible = false;
            button_Elastography_Sensitivity.Visible = false;
            button_Elastography_Opacity.Visible = false;
            button_Elastography_Inverse.Visible = false;
            button_Spatial_Compd.Visible = false;
            button_Freq.Visible = false;
            button_Gain.Visible = false;
            button_Enhance.Visible = false;
            button_FPS.Visible = false;
            button_Dynamic_Range.Visible = false;
            button_Adv_Setting.Visible = false;


            button_GrayMap.Visible = false;
            button_Freeze_Timer.Visible = false;
            button_C_frame_rate.Visible = false;
            button_C_Persist_Coef.Visible = false;
            button_C_Kernel2Size.Visible = false;
            button_Set_Channel.Visible = false;
            button_Mirror.Visible = false;
            button_Mirror_Up_Down.Visible = false;
            button_Persistence.Visible = false;
            button_Voltage.Visible = false;
            button_m_prf.Visible = false;
            button_Color_PRF.Visible = false;
            button_Color_Gain.Visible = false;
            button_Color_Wall_Filter.Visible = false;
            button_Color_Threshold.Visible = false;


            button_PW_Angle.Visible = false;
            button_PW_Baseline.Visible = false;
            button_PW_Sweep_Speed.Visible = false;
            button_PW_Reverse.Visible = false;
            button_PW_Gate.Visible = false;
            button_PW_PRF.Visible = false;
            button_PW_Gain.Visible = false;
            button_PW_Wall_Filter.Visible = false;
            button_PW_Auto_Envelope.Visible = false;
            button_PW_Auto_Measure.Visible = false;
            button_Steering_Angle.Visible = false;
           
            button_RegRW.Visible = false;
            pictureBox_CenterLine.Visible = false;

            button_lineDensity.Visible = false;

            pictureBox_screenShot.Visible = false;
            pictureBox_video_record.Visible = false;
            pictureBox_printer.Visible = false;

            button_invert.Visible = false;
            button_DPD.Visible = false;

            TgcView.Visible = false;
           
            // The WiFi strength timer is enabled on every call, whatever the mode.
            timer_WiFi_Strength.Enabled = true;
            #endregion

            #region Turn on selected in new ways

            // B mode shows the basic imaging controls and the TGC view. It then adds
            // probe-dependent and advanced controls, and marks B as the current mode.
            if (enumMode == EnumMode.MODE_B)
            {
                button_Dynamic_Range.Visible = true;
                button_Adv_Setting.Visible = true;
                button_Freq.Visible = true;
                button_Gain.Visible = true;
                button_Enhance.Visible = true;
                button_FPS.Visible = true;
                pictureBox_CenterLine.Visible = true;

                TgcView.Visible = true;
                

                // Capture icons (screenshot, video, printer) appear only while imaging is live and
                // no bladder measurement is running. The same check is repeated after the mode
                // buttons are styled.
                if (!bIsFreeze && !mUIFeature.isBladderMeasure())
                {
                    pictureBox_screenShot.Visible = true;
                    pictureBox_video_record.Visible = true;
                    pictureBox_printer.Visible = true;
                }

                // On TDI-capable probes, the TDI_enable parameter at the B index decides the
                // state; a value of 1 or more counts as on. When on, enableTDI is set and the CF,
                // PW and PD buttons take the tissue Doppler labels. Later, enableTDI hides colour
                // gain and threshold in C and PD modes and suppresses some mode-switch toasts.
                if (mUIFeature.isTDI())
                {
                    button_TDI.Visible = true;
                    if ((int)LibManager.libDalvovikGetParam((int)LibManager.EnumIdx.IDX_B, (int)EnumTGCParam.TDI_enable) >= 1)
                    {
                        enableTDI = true;
                        button_TDI.Text = Ultrasound.Properties.Resources.b_td + " (" + Ultrasound.Properties.Resources.parameter_on + ")";
                        button_TDI.ForeColor = LibManager.DALVOVIKColors.Green;
                        button_CF.Text = Ultrasound.Properties.Resources.mode_tvi;
                        button_PW.Text = Ultrasound.Properties.Resources.mode_tvd;
                        button_PD.Text = Ultrasound.Properties.Resources.mode_tei;
                    }
                    else
                    {
                        enableTDI = false;
                        button_TDI.Text = Ultrasound.Properties.Resources.b_td + " (" + Ultrasound.Properties.Resources.parameter_off + ")";
                        button_TDI.ForeColor = Color.White;
                        button_CF.Text = Ultrasound.Properties.Resources.mode_c;
                        button_PW.Text = Ultrasound.Properties.Resources.mode_pw;
                        button_PD.Text = Ultrasound.Properties.Resources.mode_power_doppler;
                    }
                }
                else
                {
                    // Probes without TDI are forced to the off state, and the normal C, PW and
                    // power Doppler labels are restored. This keeps stale TDI labels from
                    // surviving a probe change.
                    button_TDI.Visible = false;
                    enableTDI = false;
                    button_TDI.Text = Ultrasound.Properties.Resources.b_td + " (" + Ultrasound.Properties.Resources.parameter_off + ")";
                    button_TDI.ForeColor = System.Drawing.Color.White;
                    button_CF.Text = Ultrasound.Properties.Resources.mode_c;
                    button_PW.Text = Ultrasound.Properties.Resources.mode_pw;
                    button_PD.Text = Ultrasound.Properties.Resources.mode_power_doppler;
                }

                // The needle enhance button needs both the user setting NEEDLE_ENHANCE equal to
                // "1" in the user XML and a probe that supports it. Otherwise the needle angle and
                // gain buttons are hidden as well.
                bool isbf1 = SharedPreferences.prefs.ReadXML("NEEDLE_ENHANCE", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
	           
                bool isNeedleMode = (mUIFeature.isNeedleEnhanceUse());
                if (isbf1 && isNeedleMode)
                {
                    button_Needle_Enhance.Visible = true;
                }
                else
                {
                    button_Needle_Enhance.Visible = false;
                    button_Needle_Angle.Visible = false;
                    button_Needle_Gain.Visible = false;
                }
                if (mUIFeature != null && mUIFeature.isMultiFocus())
                {
                    button_multifocus.Visible = true;
                }
                // THI is offered on the listed probe types. Linear probes get it only when the
                // FPGA revision is at least 34256; a linear probe on revision 34255 falls to the
                // else branch and the button stays hidden.
                if (mUIFeature.isConvexTHI() || mUIFeature.isPhaseArray() || mUIFeature.isMicroConvex() || mUIFeature.isMicroConvexTHISL() || mUIFeature.isEndo() ||
                    (mUIFeature.isLinear() && LibManager.libGetFpgaRev() >= 34256))
                {
                    button_THI.Visible = true;
                }
                else
                {
                    button_THI.Visible = false;
                }

                if (mUIFeature.isElastography())
                {
                    button_Elastography.Visible = true;
                }
                else
                {
                    button_Elastography.Visible = false;
                }

                // When a multifocus, view-extension probe has vExt at 1 or more, only the text
                // colour is greyed. Visibility is left as the reset set it, so the button stays
                // hidden. Otherwise, on FPGA revision 34256 or later, spatial compounding is shown
                // only for linear probes.
                if (mUIFeature != null && mUIFeature.isMultiFocus() && mUIFeature.isViewExtension() && (double)LibManager.libDalvovikGetParam((int)LibManager.EnumIdx.IDX_B, (int)LibManager.EnumBParam.vExt) >= 1)
                {
                    button_Spatial_Compd.ForeColor = Color.Gray;
                }
                else if (LibManager.libGetFpgaRev() >= 34256)
                {
                    button_Spatial_Compd.Visible = mUIFeature.isLinear();
                }
                else
                {
                    button_Spatial_Compd.Visible = false;
                }

                // View extension needs both the probe feature and FPGA revision 34256 or later.
                if (mUIFeature.isViewExtension() && LibManager.libGetFpgaRev() >= 34256)
                {
                    button_View_Extension.Visible = true;
                }
                else
                {
                    button_View_Extension.Visible = false;
                }

                // Advanced settings add gray map, freeze timer, mirror and persistence. Up-down
                // mirror is shown only when libGetRPx() is positive and no bladder measurement is
                // active.
                if (isAdvOn)
                {
                    button_GrayMap.Visible = true;
                    button_Freeze_Timer.Visible = true;
                    button_Mirror.Visible = true;
                    if (LibManager.libGetRPx() > 0 && !mUIFeature.isBladderMeasure())
                    {
                        button_Mirror_Up_Down.Visible = true;
                    }
                    else {
                        button_Mirror_Up_Down.Visible = false;
                    }
                    button_Persistence.Visible = true;

                    // On micro-convex probes, voltage is offered only while the THI button text
                    // contains the THI-off status string. The result therefore depends on whatever
                    // text the THI button currently holds.
                    if(mUIFeature.isMicroConvex() && button_THI.Text.Contains(Ultrasound.Properties.Resources.b_thi_status_off))
                    {
                        button_Voltage.Visible = true;
                    }

                    // Engineering mode adds register access, FPS display and its timer, WiFi
                    // channel and socket port info, line density and voltage. The same block
                    // appears in every mode branch that has advanced settings.
                    if (bEngMode)
                    {
                        button_RegRW.Visible = true;
                        label_fps.Visible = true;
                        timer_fps.Enabled = true;
                        label_WiFi_Channel.Visible = true;
                        button_Set_Channel.Visible = true;
                        label_socketPort.Visible = true;
                        button_lineDensity.Visible = true;
                        button_Voltage.Visible = true;
                    }
                }

                #region This is Basic mode!
                // The current mode's button is drawn bold green. In B mode every other mode button
                // stays enabled in regular gray, so any mode can be entered from here.
                button_B.SetModeControlEnabled(button_B, true, FontStyle.Bold, LibManager.DALVOVIKColors.Green, LibManager.DALVOVIKColors.Green);
                button_M.SetModeControlEnabled(button_M, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_CF.SetModeControlEnabled(button_CF, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_PD.SetModeControlEnabled(button_PD, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_PW.SetModeControlEnabled(button_PW, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                #endregion

                // When frozen, the capture icons stay hidden and the TGC view that was just shown
                // is hidden again.
                if (!bIsFreeze)
                {
                    if (!mUIFeature.isBladderMeasure())
                    {
                        pictureBox_screenShot.Visible = true;
                        pictureBox_video_record.Visible = true;
                        pictureBox_printer.Visible = true;
                    }
                   
                }
                else
                {
                    TgcView.Visible = false;
                }
            }
            else if (enumMode == EnumMode.MODE_M)
            {
                // M mode shows gain, M PRF and basic image controls, without the center line.
                button_Gain.Visible = true;
                button_m_prf.Visible = true;
                button_Enhance.Visible = true;
                button_FPS.Visible = true;
                button_Dynamic_Range.Visible = true;
                button_Adv_Setting.Visible = true;
                pictureBox_CenterLine.Visible = false;
             
              
                if (isAdvOn)
                {
                    button_GrayMap.Visible = true;
                    button_Freeze_Timer.Visible = true;
                    button_Persistence.Visible = true;

                    if (bEngMode)
                    {
                        button_RegRW.Visible = true;
                        label_fps.Visible = true;
                        timer_fps.Enabled = true;
                        label_WiFi_Channel.Visible = true;
                        button_Set_Channel.Visible = true;
                        label_socketPort.Visible = true;
                        button_lineDensity.Visible = true;
                        button_Voltage.Visible = true;
                    }
                }

                #region This is M mode!
                // In M mode the CF, PD and PW buttons are disabled and greyed, so only B or M can
                // be chosen from here.
                button_B.SetModeControlEnabled(button_B, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_M.SetModeControlEnabled(button_M, true, FontStyle.Bold, LibManager.DALVOVIKColors.Green, LibManager.DALVOVIKColors.Green);
                button_CF.SetModeControlEnabled(button_CF, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                button_PD.SetModeControlEnabled(button_PD, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                button_PW.SetModeControlEnabled(button_PW, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                #endregion

                if (!bIsFreeze)
                {
                    pictureBox_screenShot.Visible = true;
                    pictureBox_video_record.Visible = true;
                    pictureBox_printer.Visible = true;
                }
            }
            else if (enumMode == EnumMode.MODE_C)
            {
                // The C mode panel is built only when nIsPWmode is 0. For any other value nothing
                // is shown beyond the reset above.
                if (nIsPWmode == 0)
                {
                    // isPDmode is set when the PD button was pressed in B mode and the library
                    // went to C first. The flag is cleared, and the library is switched on to PD
                    // with a toast. This call leaves the panel as reset, without building the C
                    // controls.
                    if (isPDmode == true)
                    {
                        isPDmode = false;
                        LibManager.libSwitchToPDMode();
                        this.AddToastLabel(Ultrasound.Properties.Resources.sw_to_pd);
                    }
                    else
                    {
                        // Under TDI, colour gain and threshold are hidden. Otherwise both are
                        // shown.
                        if (enableTDI)
                        {
                            button_Color_Gain.Visible = false;
                            button_Color_Threshold.Visible = false;
                        }
                        else { 
                            button_Color_Gain.Visible = true;
                            button_Color_Threshold.Visible = true;
                        }
                        button_Gain.Visible = true;
                        button_Color_PRF.Visible = true;
                        button_Color_Wall_Filter.Visible = true;
                        button_Adv_Setting.Visible = true;
                        pictureBox_CenterLine.Visible = true;
                        if (mUIFeature.isLinear())
                            button_Steering_Angle.Visible = true;

                        // Carotid and peripheral vessel probes get the invert button. Its state
                        // comes from library parameter (2, 218): zero means off in white, any
                        // other value means on in green.
                        if(mUIFeature.isCarotid() || mUIFeature.isPeripheralVessels())
                        {
                            button_invert.Visible = true;
                            if (LibManager.libDalvovikGetParam(2, 218) == 0)
                            {
                                button_invert.ForeColor = System.Drawing.Color.White;
                                button_invert.Text = Ultrasound.Properties.Resources.c_invert_off;
                            }
                            else
                            {
                                button_invert.ForeColor = LibManager.DALVOVIKColors.Green;
                                button_invert.Text = Ultrasound.Properties.Resources.c_invert_on;
                            }
                        }
                        // Elastography tuning buttons appear in C mode only when elasto_enable at
                        // the B index is 1 or more.
                        if (LibManager.libDalvovikGetParam((int)LibManager.EnumIdx.IDX_B, (int)EnumTGCParam.elasto_enable) >= 1)
                        {
                            button_Elastography_Sensitivity.Visible = true;
                            button_Elastography_Opacity.Visible = true;
                            button_Elastography_Inverse.Visible = true;
                        }

                        // Advanced C settings add persistence coefficient, kernel size and freeze
                        // timer. Engineering mode also adds the colour frame rate and the shared
                        // engineering controls.
                        if (isAdvOn)
                        {
                            button_C_Persist_Coef.Visible = true;
                            button_C_Kernel2Size.Visible = true;
                            button_Freeze_Timer.Visible = true;
                            if (bEngMode)
                            {
                                button_C_frame_rate.Visible = true;
                                button_RegRW.Visible = true;
                                label_fps.Visible = true;
                                timer_fps.Enabled = true;
                                label_WiFi_Channel.Visible = true;
                                button_Set_Channel.Visible = true;
                                label_socketPort.Visible = true;
                                button_lineDensity.Visible = true;
                                button_Voltage.Visible = true;
                            }
                        }

                        #region This is C mode!
                        // In C mode, M is disabled, while B, PD and PW remain selectable, and CF
                        // is marked current.
                        button_B.SetModeControlEnabled(button_B, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                        button_M.SetModeControlEnabled(button_M, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                        button_CF.SetModeControlEnabled(button_CF, true, FontStyle.Bold, LibManager.DALVOVIKColors.Green, LibManager.DALVOVIKColors.Green);
                        button_PD.SetModeControlEnabled(button_PD, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                        button_PW.SetModeControlEnabled(button_PW, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                        #endregion

                        if (!bIsFreeze)
                        {
                            pictureBox_screenShot.Visible = true;
                            pictureBox_video_record.Visible = true;
                            pictureBox_printer.Visible = true;
                        }
                    }
                }
            }
            else if (enumMode == EnumMode.MODE_PW)
            {
                // PW mode shows the full set of spectral Doppler controls. The steering angle
                // appears only in triplex on a linear probe.
                button_PW_Angle.Visible = true;
                button_PW_Baseline.Visible = true;
                button_PW_Sweep_Speed.Visible = true;
                button_PW_Reverse.Visible = true;
                button_PW_Gate.Visible = true;
                button_PW_PRF.Visible = true;
                button_PW_Gain.Visible = true;
                button_PW_Wall_Filter.Visible = true;
                button_PW_Auto_Envelope.Visible = true;
                button_PW_Auto_Measure.Visible = true;
                button_Adv_Setting.Visible = true;
                pictureBox_CenterLine.Visible = false;
                if (Istriplex && mUIFeature.isLinear())
                    button_Steering_Angle.Visible = true;

                // Advanced PW settings add only the freeze timer, plus the engineering controls
                // when bEngMode is set.
                if (isAdvOn)
                {
                    button_Freeze_Timer.Visible = true;

                    if (bEngMode)
                    {
                        button_C_frame_rate.Visible = true;
                        button_RegRW.Visible = true;
                        label_fps.Visible = true;
                        timer_fps.Enabled = true;
                        label_WiFi_Channel.Visible = true;
                        button_Set_Channel.Visible = true;
                        label_socketPort.Visible = true;
                        button_lineDensity.Visible = true;
                        button_Voltage.Visible = true;
                    }
                }

                #region This is PW mode!
                // In PW mode, M and PD are disabled, while B and CF stay selectable.
                button_B.SetModeControlEnabled(button_B, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_M.SetModeControlEnabled(button_M, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                button_CF.SetModeControlEnabled(button_CF, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_PD.SetModeControlEnabled(button_PD, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                button_PW.SetModeControlEnabled(button_PW, true, FontStyle.Bold, LibManager.DALVOVIKColors.Green, LibManager.DALVOVIKColors.Green);
                #endregion
               
                if (!bIsFreeze)
                {
                    pictureBox_screenShot.Visible = true;
                    pictureBox_video_record.Visible = true;
                    pictureBox_printer.Visible = true;
                }
            }
            else if (enumMode == EnumMode.MODE_PD)
            {
                // PD mode mirrors C mode for colour gain and threshold. Under TDI both are hidden.
                if (enableTDI)
                {
                    button_Color_Gain.Visible = false;
                    button_Color_Threshold.Visible = false;
                }
                else
                {
                    button_Color_Gain.Visible = true;
                    button_Color_Threshold.Visible = true;
                }
                button_Color_PRF.Visible = true;
                button_Gain.Visible = true;
                button_Adv_Setting.Visible = true;
                pictureBox_CenterLine.Visible = true;
                if (mUIFeature.isLinear())
                    button_Steering_Angle.Visible = true;

                // The DPD button exists only in engineering mode. The invert button is offered
                // only while the DPD button text equals the DPD-on string and the probe is carotid
                // or peripheral vessels.
                if(bEngMode)
                {
                    button_DPD.Visible = true;

                    if(button_DPD.Text == Ultrasound.Properties.Resources.pd_DPD_on)
                    {
                        if (mUIFeature.isCarotid() || mUIFeature.isPeripheralVessels())
                        {
                            button_invert.Visible = true;
                            // Same parameter (2, 218) test as in C mode: zero shows invert off in
                            // white, anything else shows it on in green.
                            if (LibManager.libDalvovikGetParam(2, 218) == 0)
                            {
                                button_invert.ForeColor = System.Drawing.Color.White;
                                button_invert.Text = Ultrasound.Properties.Resources.c_invert_off;
                            }
                            else
                            {
                                button_invert.ForeColor = LibManager.DALVOVIKColors.Green;
                                button_invert.Text = Ultrasound.Properties.Resources.c_invert_on;
                            }
                        }
                    }
                }

                // Advanced PD settings match C mode: persistence coefficient, kernel size, freeze
                // timer and the engineering controls.
                if (isAdvOn)
                {
                    button_C_Persist_Coef.Visible = true;
                    button_C_Kernel2Size.Visible = true;
                    button_Freeze_Timer.Visible = true;

                    if (bEngMode)
                    {
                        button_C_frame_rate.Visible = true;
                        button_RegRW.Visible = true;
                        label_fps.Visible = true;
                        timer_fps.Enabled = true;
                        label_WiFi_Channel.Visible = true;
                        button_Set_Channel.Visible = true;
                        label_socketPort.Visible = true;
                        button_lineDensity.Visible = true;
                        button_Voltage.Visible = true;
                    }
                }

                #region This is PD mode!
                // In PD mode, M and PW are disabled, while B and CF stay selectable, and PD is
                // marked current.
                button_B.SetModeControlEnabled(button_B, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_M.SetModeControlEnabled(button_M, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                button_CF.SetModeControlEnabled(button_CF, true, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, LibManager.DALVOVIKColors.LightGray);
                button_PD.SetModeControlEnabled(button_PD, true, FontStyle.Bold, LibManager.DALVOVIKColors.Green, LibManager.DALVOVIKColors.Green);
                button_PW.SetModeControlEnabled(button_PW, false, FontStyle.Regular, LibManager.DALVOVIKColors.DarkGray, Color.Gray);
                #endregion

                if (!bIsFreeze)
                {
                    pictureBox_screenShot.Visible = true;
                    pictureBox_video_record.Visible = true;
                    pictureBox_printer.Visible = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Acts as a one-shot timer. It presses the freeze button once, then disables itself so it
        /// does not fire again until re-enabled.
        /// </summary>
        private void timer_Gsensor_freeze_Tick(object sender, EventArgs e)
        {
            button_Freeze.PerformClick();
            timer_Gsensor_freeze.Enabled = false;
        }

        #region press buttons to switch modes
        /*-------------------------------------------
        ------------ Press B ------------------------
        ---------------------------------------------*/
        private void button_B_Click(object sender, EventArgs e)
        {
            // The loading indicator is shown before the switch. Both the ROI and the line overlay
            // are stopped, because B mode uses neither.
            ShowLoading();

            nIsPWmode = EnumPW.B.Value;

            mUsImgVList[0].StopRoi();
            mUsImgVList[0].StopUsLine();

            LibManager.libSwitchToBMode();

            // Leaving triplex resets the PW state to B and clears Istriplex. Later PW and panel
            // logic read these values.
            if (Istriplex == true)
            {
                nIsPWmode = EnumPW.B.Value;
                Istriplex = false;
            }

            AddToastLabel(Ultrasound.Properties.Resources.sw_to_b);
        }

        /*-------------------------------------------
        --------------- Press M ---------------------
        ---------------------------------------------*/
        private void button_M_Click(object sender, EventArgs e)
        {
            // The M line overlay is started on the first image view before the library switches to
            // M mode.
            ShowLoading();

            nIsPWmode = EnumPW.B.Value;

            mUsImgVList[0].StopRoi();
            mUsImgVList[0].StopUsLine();
            mUsImgVList[0].StartUsLine(Listener.EnumMode.MODE_M);

            LibManager.libSwitchToMMode();

            AddToastLabel(Ultrasound.Properties.Resources.sw_to_m);
        }

        /*-------------------------------------------
        --------------- Press C ---------------------
        ---------------------------------------------*/
        private void button_CF_Click(object sender, EventArgs e)
        {
            // Unlike B, only the line overlay is stopped. The ROI box stays in place for colour
            // flow.
            ShowLoading();

            nIsPWmode = EnumPW.B.Value;
          
            mUsImgVList[0].StopUsLine();
          
            LibManager.libSwitchToCMode();

            if(Istriplex == true)
            {
                nIsPWmode = EnumPW.B.Value;
                Istriplex = false;
            }

            // No toast appears under TDI, since the CF button then stands for a tissue Doppler
            // mode.
            if (!enableTDI)
            {
                AddToastLabel(Ultrasound.Properties.Resources.sw_to_c);
            }
        }

        /*-------------------------------------------
        --------------- Press PW --------------------
        ---------------------------------------------*/
        private void button_PW_Click(object sender, EventArgs e)
        {
            // IsPWinitial marks the start of a PW entry. bIsPWfromCMode records whether PW was
            // entered from colour mode.
            IsPWinitial = true;

            if (LibManager.libGetMode() == Listener.EnumMode.MODE_C)
            {
                bIsPWfromCMode = true;
            }

            // Only the B state moves to Angle. Any other PW sub-state is kept as it is.
            if (nIsPWmode == EnumPW.B.Value)
            {
                nIsPWmode = EnumPW.Angle.Value;
            }

            mUsImgVList[0].UpdateUsLineGateRatio();

            // The UI mode-switch handling and the panel layout refresh run here, before the
            // library is switched to PW inside button_PW_Enter_Click_Func.
            UIOnModeSwitched();
            RefreshControlsPanelLayoutAfterContentChange();

            // When libGetRPx() is 0, the line view gets the ROI centre and a bounding box from the
            // four ROI corner balls. Left is min(x0, x3), right is max(x1, x2), top is min(y0, y3)
            // and bottom is max(y1, y2). For example, x0=100, x3=110, x1=300 and x2=290 give a box
            // from 100 to 300. Otherwise the line view gets the ROI middle radius and centre, and
            // no box.
            if (LibManager.libGetRPx() == 0)
            {
                mUsImgVList[0].usLineView.SetFirstMiddleX(mUsImgVList[0].roiView.GetRoiCenterX());
                mUsImgVList[0].usLineView.SetFirstMiddleY(mUsImgVList[0].roiView.GetRoiCenterY());

                float ballX0 = mUsImgVList[0].roiView.GetBallX(0), ballX3 = mUsImgVList[0].roiView.GetBallX(3), tmpX1 = Math.Min(ballX0, ballX3);
                float ballY0 = mUsImgVList[0].roiView.GetBallY(0), ballY3 = mUsImgVList[0].roiView.GetBallY(3), tmpY1 = Math.Min(ballY0, ballY3);

                float ballX1 = mUsImgVList[0].roiView.GetBallX(1), ballX2 = mUsImgVList[0].roiView.GetBallX(2), tmpX2 = Math.Max(ballX1, ballX2);
                float ballY1 = mUsImgVList[0].roiView.GetBallY(1), ballY2 = mUsImgVList[0].roiView.GetBallY(2), tmpY2 = Math.Max(ballY1, ballY2);

                mUsImgVList[0].usLineView.SetROIBoundary(tmpX1, tmpX2, tmpY1, tmpY2);
            }
            else
            {
                mUsImgVList[0].usLineView.SetFirstMiddleR(mUsImgVList[0].roiView.GetRoiMidR());
                mUsImgVList[0].usLineView.SetFirstMiddleX(mUsImgVList[0].roiView.GetRoiCenterX());
                mUsImgVList[0].usLineView.SetFirstMiddleY(mUsImgVList[0].roiView.GetRoiCenterY());
            }
            // The PW line overlay is started before Istriplex is set, and the PW entry is then
            // forced without a second button press.
            mUsImgVList[0].StartUsLine(Listener.EnumMode.MODE_PW);
            Istriplex = true;

            // force press PW
            button_PW_Enter_Click_Func();
        }

        /// <summary>
        /// The PD click takes a different path depending on the current library mode.
        /// </summary>
        private void button_PD_Click(object sender, EventArgs e)
        {
            ShowLoading();

            nIsPWmode = EnumPW.B.Value;

            mUsImgVList[0].StopUsLine();

            // From B, the library first goes to C, and isPDmode is set. The C branch of
            // SetControlPanelItemsByMode then clears the flag and finishes the switch to PD. From
            // C, the switch to PD is direct. In any other mode only the loading indicator and the
            // line stop take effect.
            if (LibManager.libGetMode() == EnumMode.MODE_B)
            {
                LibManager.libSwitchToCMode();
                if (!enableTDI)
                {
                    AddToastLabel(Ultrasound.Properties.Resources.sw_to_c);
                }
                isPDmode = true;
            }
            else if (LibManager.libGetMode() == EnumMode.MODE_C)
            {
                LibManager.libSwitchToPDMode();
                AddToastLabel(Ultrasound.Properties.Resources.sw_to_pd);
            }
        }

        private void button_PW_Enter_Click_Func()
        {
            {
                float baseline = LibManager.libDalvovikGetParam((int)(LibManager.libGetMode()), (int)LibManager.EnumCFMParam.BaseLine);
                float wf = LibManager.libDalvovikGetParam(3, (int)LibManager.EnumPWParam.wf);

                // Copies the nine current values of Utils.Matrix into matrixValues, which are
                // passed to the line view's touch handling below.
                for (int matrixIndex = 0; matrixIndex < 9; matrixIndex++)
                {
                    matrixValues[matrixIndex] = Ultrasound.Utils.Matrix.getValues(matrixIndex);
                }
            }

            {
                // A synthetic left-button event at (0, 0) with zero clicks is delivered as a touch
                // release. The line view runs its release handling with the current matrix before
                // the library enters duplex PW.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0);
                {
                    mUsImgVList[0].usLineView.OnTouchEvent(e, AppConstant.MotionEvent.Up, matrixValues);
                }

                LibManager.libSwitchToPWMode(duplex: true);
                // nIsPWmode becomes PW only after the library switch. The toast is skipped under
                // TDI.
                nIsPWmode = EnumPW.PW.Value;
                if(!enableTDI)
                    AddToastLabel(Ultrasound.Properties.Resources.sw_to_pw);
            }
        }

        #endregion

        #region control panel's bottom sheet buttons
        /// <summary>
        /// Public entry for freezing with optional forcing. bIsForceFreeze is overwritten only when
        /// isForceSet is true; otherwise its previous value is kept. Both flags are set before
        /// button_Freeze_Click runs, so that handler can read them.
        /// </summary>
        public void button_Freeze_Param_Set_Click(object sender, EventArgs e, bool isForceSet, bool isForceFreeze)
        { 
            bIsForceFreezeSet = isForceSet;

            if (bIsForceFreezeSet)
            {
                bIsForceFreeze = isForceFreeze;
            }
            button_Freeze_Click(sender, e);
        }
        #endregion

    }
}
