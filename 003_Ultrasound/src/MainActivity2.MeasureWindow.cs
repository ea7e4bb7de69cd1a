/*
 * Runs the measurement popup of the main form. FreezeLeftView_MeasureClick opens or closes the
 * popup and picks which measurement set it loads, based on the imaging mode, the preset family and
 * the isGeneral tab flag. MeasureWindowView_Click_byPictureBox receives the tag of the item the
 * user touched and starts the matching measurement tool. The two initialization methods lay out
 * the popup either as one scrolling row of items or with a header of General and preset-name tabs
 * above the row, and the two paint handlers underline whichever tab isGeneral selects. The
 * showMeasureWindow flag is shared by the toggle, the clear and volume items and the bladder view,
 * and it tracks whether a popup is meant to be visible.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Controls;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using AForge.Video.DirectShow;
using static Ultrasound.Listener;
using Newtonsoft.Json;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using Ultrasound.CustomView.AI_Measure;
using Ultrasound.CustomView.BladderMeas;
using Ultrasound.CustomView.Measure_Window;
using Ultrasound.Utils;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using static Ultrasound.UsImageView;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Screen = System.Windows.Forms.Screen;

namespace Ultrasound
{
    public partial class MainActivity2 : System.Windows.Forms.Form, CommonCallback, IReturnToParentForm
    {
        private void timer_inference_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Routes a popup item click to its measurement action by testing the tag with Contains, in
        /// order, and the first match wins. Order matters wherever one tag contains another:
        /// "measureViewItem_mMeasureTHR" also contains "measureViewItem_mMeasure", so the THR test
        /// has to come first or the plain M-mode measure would run instead. A tag that matches none
        /// of the tests does nothing. Items such as clear and volume close the popup. Tool items
        /// and the header tabs leave it open.
        /// </summary>
        private void MeasureWindowView_Click_byPictureBox(String Tag)
        {
            // Selects the target screen for tools that take a screen index: 1 when the left frozen
            // screen has measurement turned on, otherwise 0. The volume item maps 0 to the right
            // bladder view and 1 to the left one.
            int nMeasureScreen = (FreezeLeftView.isLeftScrMeasureOn == true) ? 1 : 0;
            if (Tag.ToString().Contains("measureViewItem_clear"))
            {
                // Runs on the sixth entry of mUsImgVList before any measurement is cleared, in
                // both single and dual screen mode.
                mUsImgVList[5].OnPWSlideStarted();
                // In dual screen mode only the measurements of the selected screen are cleared.
                // Other screen modes use the overload without an index.
                if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                {
                    ClearMeasurement(nMeasureScreen);
                }
                else
                {
                    ClearMeasurement();
                }

                // Resets the flag together with hiding the popup, so the next toggle in
                // FreezeLeftView_MeasureClick flips it back to true and reopens the popup. If the
                // flag stayed true, the next press would flip it to false and only hide an already
                // hidden window.
                showMeasureWindow = false;
                mMeasureWindowView.Hide();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_General"))
            {
                // The General and preset-name items are the header tabs set up by the
                // With_PresetName layout. Choosing one switches the tab and keeps the popup open.
                MeasureViewGeneral_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_PresetName"))
            {
                MeasureViewPresetName_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_ellipse"))
            {
                // The general drawing tools from ellipse through trace do not return explicitly.
                // Nothing follows the if-chain, so they end the method and leave the popup open
                // just like the returning branches.
                GeneralMeasureViewEllipse_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_distance"))
            {
                GeneralMeasureViewDist_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_arrow"))
            {
                GeneralMeasureViewArrow_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_mark"))
            {
                GeneralMeasureViewStar_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_angle"))
            {
                GeneralMeasureViewAngle_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_polygon"))
            {
                GeneralMeasureViewPolygon_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_trace"))
            {
                GeneralMeasureViewTrace_Click(nMeasureScreen);
            }
            else if (Tag.ToString().Contains("measureViewItem_volume"))
            {
                // nMeasureScreen can only be 0 or 1, so exactly one bladder view is started.
                // Afterwards the popup closes in the same way as after clear.
                if (nMeasureScreen == 0)
                {
                    BladderMeasView_R_Click();
                }
                else if (nMeasureScreen == 1)
                {
                    BladderMeasView_L_Click();
                }
                showMeasureWindow = false;
                mMeasureWindowView.Hide();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_HipJoint"))
            {
                // Preset items from here on start one named preset measurement and keep the popup
                // open. All of them except the hip joint item receive the screen index.
                PresetMeasureViewHipJoint_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_CCAStenosis"))
            {
                PresetMeasureViewCCAStenosis_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_CRL"))
            {
                PresetMeasureView_OB_CRL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_GS"))
            {
                PresetMeasureView_OB_GS_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_AC"))
            {
                PresetMeasureView_OB_AC_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_HC"))
            {
                PresetMeasureView_OB_HC_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_FL"))
            {
                PresetMeasureView_OB_FL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_BPD"))
            {
                PresetMeasureView_OB_BPD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_Q1"))
            {
                PresetMeasureView_OB_Q1_Click(nMeasureScreen);
                return;
            } 
            else if (Tag.ToString().Contains("measureViewItem_Q2"))
            {
                PresetMeasureView_OB_Q2_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_Q3"))
            {
                PresetMeasureView_OB_Q3_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_Q4"))
            {
                PresetMeasureView_OB_Q4_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_CRL"))
            {
                // The species-specific OB tags all carry an "OB_" infix, so none of them contains
                // the shorter tags tested above, such as "measureViewItem_CRL" or
                // "measureViewItem_GS". They reach their own branches.
                PresetMeasureView_OB_Canine_CRL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_GS"))
            {
                PresetMeasureView_OB_Canine_GS_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_HD"))
            {
                PresetMeasureView_OB_Canine_HD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_BD"))
            {
                PresetMeasureView_OB_Canine_BD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_CanineHDBD"))
            {
                PresetMeasureView_OB_CanineHDBD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Feline_HD"))
            {
                PresetMeasureView_OB_Feline_HD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Feline_BD"))
            {
                PresetMeasureView_OB_Feline_BD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_TCD"))
            {
                PresetMeasureView_OB_TCD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_IOD"))
            {
                PresetMeasureView_OB_IOD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_OOD"))
            {
                PresetMeasureView_OB_OOD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_CM"))
            {
                PresetMeasureView_OB_CM_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_TL"))
            {
                PresetMeasureView_OB_TL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_FIB"))
            {
                PresetMeasureView_OB_FIB_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_HL"))
            {
                PresetMeasureView_OB_HL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_RAD"))
            {
                PresetMeasureView_OB_RAD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_UL"))
            {
                PresetMeasureView_OB_UL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_LVD"))
            {
                PresetMeasureView_OB_LVD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_NF"))
            {
                PresetMeasureView_OB_NF_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_AF_SDP"))
            {
                PresetMeasureView_OB_AF_SDP_Click(nMeasureScreen);
                return;
            }

            else if (Tag.ToString().Contains("measureViewItem_OB_CxL"))
            {
                PresetMeasureView_OB_CxL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_NT"))
            {
                PresetMeasureView_OB_NT_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_IT"))
            {
                PresetMeasureView_OB_IT_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Bovine_BPD"))
            {
                PresetMeasureView_OB_Bovine_BPD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Bovine_CRL"))
            {
                PresetMeasureView_OB_Bovine_CRL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Ovine_BPD"))
            {
                PresetMeasureView_OB_Ovine_BPD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Ovine_CRL"))
            {
                PresetMeasureView_OB_Ovine_CRL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Porcine_BPD"))
            {
                PresetMeasureView_OB_Porcine_BPD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Porcine_CRL"))
            {
                PresetMeasureView_OB_Porcine_CRL_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Equine_CD"))
            {
                PresetMeasureView_OB_Equine_CD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Equine_EOD"))
            {
                PresetMeasureView_OB_Equine_EOD_Click(nMeasureScreen);
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureSTHR"))
            {
                // The PW Doppler and M-mode tools are called without a screen index.
                GeneralMeasureView_PWMeasureSTHR_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureRPE"))
            {
                GeneralMeasureView_PWMeasurePRE_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasurePI"))
            {
                GeneralMeasureView_PWMeasurePI_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureVTI"))
            {
                GeneralMeasureView_PWMeasureVTI_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureEARatio"))
            {
                GeneralMeasureView_PWMeasureEARatio_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureVmax"))
            {
                GeneralMeasureView_PWMeasureVmax_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_mMeasureTHR"))
            {
                // This test has to stay above the plain "measureViewItem_mMeasure" test, which
                // would also match this tag.
                GeneralMeasureView_MMeasureTHR_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_mMeasure"))
            {
                GeneralMeasureView_MMeasure_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_ventricleMeasure"))
            {
                GeneralMeasureView_MVentricleMeasure_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_cardiacLAAORatio"))
            {
                GeneralOrPresetMeasureView_CardiacLAAORatio_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_cardiacLVOT"))
            {
                GeneralMeasureView_CardiacLVOT_Click();
                return;
            }
            else if (Tag.ToString().Contains("measureViewItem_FOL"))
            {
                // Last test in the chain. Any tag that reaches the end unmatched leaves the popup
                // and the measurements unchanged.
                PresetMeasureView_PelvisGYN_FOL_Click(nMeasureScreen);
                return;
            }
        }

        /// <summary>
        /// Handles the measure button of the frozen view as a show/hide toggle. While a video is
        /// being made, or while EF measurement is locked on an EF freeze screen, the press is
        /// ignored; in the EF case a toast explains why. Otherwise the AI measure view is hidden
        /// first. In bladder freeze the bladder view is toggled instead of the measure popup, with
        /// both sharing showMeasureWindow.
        /// </summary>
        private void FreezeLeftView_MeasureClick(object sender, EventArgs e)
        {
            if (isMakingVideo)
                return;

            // The lock applies only when both conditions hold. On an EF freeze screen with
            // bEF_MEASURE false, the code goes on to the normal popup.
            if(MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE && MainActivity2.mAIMode.bEF_MEASURE == true){
                AddToastLabel(Ultrasound.Properties.Resources.ef_measure_lock);
                return;
            }

            // Hiding the AI measure view before either popup is shown keeps it out of the way of
            // the bladder view or the measure popup.
            mAIMeasureView.Hide();
            if(mUIFeature.isBladderMeasure() && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE){
                mBladderMeasView.BringToFront();
                // The bladder view uses the same flag as the measure popup, so one press opens
                // whichever of the two applies to the current state and the next press closes it.
                showMeasureWindow = !showMeasureWindow;
                if (showMeasureWindow)
                {
                    mBladderMeasView.Show();
                }
                else
                {
                    mBladderMeasView.Hide();
                }
                return;
            }

            mMeasureWindowView.BringToFront();
            // The flag is flipped before the measurement set is chosen. When it becomes false the
            // whole selection is skipped and the popup is simply hidden.
            showMeasureWindow = !showMeasureWindow;

            if (showMeasureWindow)
            {
                // PW Doppler takes priority over every other check. With automatic PW measurement
                // active, a toast is shown and the popup is hidden instead of loaded. Otherwise
                // the PW set is loaded with no preset name. showMeasureWindow keeps the value it
                // was toggled to on this path.
                if (MainActivity2.nIsPWmode == 2)
                {
                    if (bAutoMeasurePWmode == true)
                    {
                        AddToastLabel(Ultrasound.Properties.Resources.auto_measure_lock);
                        mMeasureWindowView.Hide();
                        return;
                    }
                    else
                        StartMeasureWindowView(AppConstant.MeasureType.PWMEASURE, "");
                }
                else if (LibManager.libGetMode() == EnumMode.MODE_M)
                {
                    // M mode is tested before the preset families, so an M-mode image always gets
                    // the M-mode set, whatever the preset.
                    StartMeasureWindowView(AppConstant.MeasureType.MMEASURE, "");
                }
                else
                {
                    // Each preset family below follows one pattern. In the modes that family
                    // allows, isGeneral chooses between the generic MEASURE set and the family's
                    // own set, and both receive the current preset label text. In any other mode,
                    // MEASURE is loaded with an empty preset name. For example, an OB early preset
                    // in PD mode with isGeneral false loads OBEARLYMEASURE with the label text,
                    // while the same preset in a mode outside B, C and PD gets MEASURE with "".
                    if (mUIFeature.isOBMidLate())
                    {
                        // OB mid/late measurements are offered in B, colour and power Doppler
                        // modes.
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBMIDLATEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if (mUIFeature.isOBEarly())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBEARLYMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if (mUIFeature.isMSK())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.MSKMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");

                    }
                    else if (mUIFeature.isCardiac())
                    {
                        // The cardiac set is stricter than the others: it requires B mode and a
                        // single screen. In dual screen B mode, or in colour mode, MEASURE is
                        // loaded with no preset name.
                        if (LibManager.libGetMode() == EnumMode.MODE_B && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.CARDIAC, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if (mUIFeature.isPelvisGYN())
                    {
                        // For the pelvis/GYN family the preset-specific set is the follicle
                        // measurement type.
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.PELVISGYNFOL, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if(mUIFeature.isCarotid())
                    {
                        // Carotid allows only B mode. Colour and PD images fall to the generic
                        // set, unlike most other families, which also accept them.
                        if (LibManager.libGetMode() == EnumMode.MODE_B)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.CCASTENOSISMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if(mUIFeature.isOBCanine())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBCANINEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if(mUIFeature.isOBFeline())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBFELINEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if(mUIFeature.isOBBovine())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBBOVINEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if (mUIFeature.isOBOvine())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBOVINEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else if (mUIFeature.isOBPorcine())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBPORCINEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");

                    }
                    else if (mUIFeature.isOBEquine())
                    {
                        if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                        {
                            if (isGeneral)
                                StartMeasureWindowView(AppConstant.MeasureType.MEASURE, label_RP_Curr_Preset.Text);
                            else
                                StartMeasureWindowView(AppConstant.MeasureType.OBEQUINEMEASURE, label_RP_Curr_Preset.Text);
                        }
                        else
                            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                    }
                    else
                        StartMeasureWindowView(AppConstant.MeasureType.MEASURE, "");
                }
                // The popup is shown only after StartMeasureWindowView has loaded the chosen set,
                // in every branch that does not return early.
                mMeasureWindowView.Show();
            }
            else
            {
                mMeasureWindowView.Hide();
            }
        }
        /// <summary>
        /// Lays the popup out as one scrolling row with no header. panel_measure spans the whole
        /// popup table, two rows by three columns from cell 0,0. Inside it, flowLayoutPanel_measure
        /// is docked left, auto-sized and set not to wrap, so it grows sideways with its items, and
        /// panel_measure's AutoScroll supplies the horizontal scrollbar when the row becomes wider
        /// than the popup.
        /// </summary>
        private void mMeasureWindowView_Without_PresetName_Initialization(double width, double height)
        {
            if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                // Dual screen mode widens the popup by 10 percent and truncates the result toward
                // zero. For example, width 455 becomes 500.5, and the cast makes it 500. Height is
                // not scaled.
                mMeasureWindowView.SetSize((int)((double)width * 1.1), (int)height);
                mMeasureWindowView.tableLayoutPanel_popup.Size = new System.Drawing.Size((int)((double)width * 1.1), (int)height);
                mMeasureWindowView.panel_measure.Size = new System.Drawing.Size((int)((double)width * 1.1), (int)height);
            }
            else
            {
                mMeasureWindowView.SetSize((int)width, (int)height);
                mMeasureWindowView.tableLayoutPanel_popup.Size = new System.Drawing.Size((int)width, (int)height);
                mMeasureWindowView.panel_measure.Size = new System.Drawing.Size((int)width, (int)height);
            }
            // Placing panel_measure at 0,0 with spans of 2 by 3 makes it cover every cell, which
            // lets the fill docking below stretch it over the whole popup.
            mMeasureWindowView.tableLayoutPanel_popup.Controls.Add(mMeasureWindowView.panel_measure, 0, 0);
            mMeasureWindowView.tableLayoutPanel_popup.SetRowSpan(mMeasureWindowView.panel_measure, 2);
            mMeasureWindowView.tableLayoutPanel_popup.SetColumnSpan(mMeasureWindowView.panel_measure, 3);
            mMeasureWindowView.panel_measure.AutoScroll = true;
            mMeasureWindowView.panel_measure.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mMeasureWindowView.panel_measure.Dock = DockStyle.Fill;
            // Turning off wrapping and scrolling on the inner flow panel leaves scrolling to the
            // outer panel alone.
            mMeasureWindowView.flowLayoutPanel_measure.WrapContents = false;
            mMeasureWindowView.flowLayoutPanel_measure.FlowDirection = FlowDirection.LeftToRight;
            mMeasureWindowView.flowLayoutPanel_measure.AutoScroll = false;
            mMeasureWindowView.flowLayoutPanel_measure.AutoSize = true;
            mMeasureWindowView.flowLayoutPanel_measure.Dock = DockStyle.Left;
        }
        /// <summary>
        /// Lays the popup out with a header. Column 0 holds the clear item across both rows, the
        /// top row holds the General and preset-name tabs in columns 1 and 2, and the bottom row
        /// holds the item strip across columns 1 and 2. The column widths add up to 100, as do the
        /// two row heights. At the end the method attaches the paint handlers that underline the
        /// selected tab.
        /// </summary>
        private void mMeasureWindowView_With_PresetName_Initialization(double width, double height)
        {
            mMeasureWindowView.SetSize((int)width, (int)height);
            mMeasureWindowView.tableLayoutPanel_popup.Size = new System.Drawing.Size((int)width, (int)height);
            // Column 0 is the clear item and gets 17. Columns 1 and 2 share the rest evenly at
            // 41.5 each, which is where the 83 used for panel_measure's width comes from.
            mMeasureWindowView.tableLayoutPanel_popup.ColumnStyles[0].Width = 17f;
            mMeasureWindowView.tableLayoutPanel_popup.ColumnStyles[1].Width = 41.5f;
            mMeasureWindowView.tableLayoutPanel_popup.ColumnStyles[2].Width = 41.5f;
            // The header row of tabs gets 30 and the item strip below it gets 70.
            mMeasureWindowView.tableLayoutPanel_popup.RowStyles[0].Height = 30f;
            mMeasureWindowView.tableLayoutPanel_popup.RowStyles[1].Height = 70f;

            mMeasureWindowView.tableLayoutPanel_popup.Controls.Add(mMeasureWindowView.panel_measure, 1, 1);
            mMeasureWindowView.tableLayoutPanel_popup.SetColumnSpan(mMeasureWindowView.panel_measure, 2);
            // The cast applies to width and height before the multiply, and the integer division
            // then truncates. For example, width 600.7 becomes 600, and 600 * 83 / 100 = 498.
            // Because the panel is docked to fill its cells in the next lines, the table layout
            // resizes it to those cells, so this size serves only as a starting value.
            mMeasureWindowView.panel_measure.Size = new System.Drawing.Size((int)width * 83 / 100, (int)height * 30 / 100);
            mMeasureWindowView.panel_measure.AutoScroll = true;
            mMeasureWindowView.panel_measure.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mMeasureWindowView.panel_measure.Dock = DockStyle.Fill;

            mMeasureWindowView.flowLayoutPanel_measure.WrapContents = false;
            mMeasureWindowView.flowLayoutPanel_measure.FlowDirection = FlowDirection.LeftToRight;
            mMeasureWindowView.flowLayoutPanel_measure.AutoScroll = false;
            mMeasureWindowView.flowLayoutPanel_measure.AutoSize = true;
            mMeasureWindowView.flowLayoutPanel_measure.Dock = DockStyle.Left;


            // Docked to fill a cell spanning both rows, the clear item covers the whole 17-wide
            // left column.
            mMeasureWindowView.tableLayoutPanel_popup.Controls.Add(mMeasureWindowView.measureViewItem_outer_clear, 0, 0);
            mMeasureWindowView.tableLayoutPanel_popup.SetRowSpan(mMeasureWindowView.measureViewItem_outer_clear, 2);
            mMeasureWindowView.measureViewItem_outer_clear.Dock = DockStyle.Fill;

            mMeasureWindowView.tableLayoutPanel_popup.Controls.Add(mMeasureWindowView.measureViewItem_General, 1, 0);
            mMeasureWindowView.measureViewItem_General.Dock = DockStyle.Fill;
           
            // Inside each tab item, the label is moved to cell 0,0 of the item's own table, spans
            // both of its rows and is centred, so the tab name fills the header cell.
            mMeasureWindowView.measureViewItem_General.tableLayoutPanel_measure_item.Controls.Add(mMeasureWindowView.measureViewItem_General.label_measure_item, 0, 0);
            mMeasureWindowView.measureViewItem_General.tableLayoutPanel_measure_item.SetRowSpan(mMeasureWindowView.measureViewItem_General.label_measure_item, 2);
            mMeasureWindowView.measureViewItem_General.label_measure_item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            mMeasureWindowView.tableLayoutPanel_popup.Controls.Add(mMeasureWindowView.measureViewItem_PresetName, 2, 0);
            mMeasureWindowView.measureViewItem_PresetName.Dock = DockStyle.Fill;
            mMeasureWindowView.measureViewItem_PresetName.tableLayoutPanel_measure_item.Controls.Add(mMeasureWindowView.measureViewItem_PresetName.label_measure_item, 0, 0);
            mMeasureWindowView.measureViewItem_PresetName.tableLayoutPanel_measure_item.SetRowSpan(mMeasureWindowView.measureViewItem_PresetName.label_measure_item, 2);
            mMeasureWindowView.measureViewItem_PresetName.label_measure_item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // += adds a subscription and does not replace one that already exists. Each call to
            // this method therefore attaches one more copy of each paint handler to its tab panel.
            mMeasureWindowView.measureViewItem_General.panel_measure_item.Paint += measureViewItem_General_panel_Paint;
            mMeasureWindowView.measureViewItem_PresetName.panel_measure_item.Paint += measureViewItem_PresetName_panel_Paint;
        }

        /// <summary>
        /// Paints the General tab. The whole panel is filled dark gray, and the green underline is
        /// drawn only when isGeneral is true. This handler and the preset-name one test opposite
        /// values of isGeneral, so exactly one tab is underlined at each repaint. Because the flag
        /// is read at paint time, the underline shows the value the flag had at the tab's last
        /// repaint.
        /// </summary>
        private void measureViewItem_General_panel_Paint(object sender, PaintEventArgs e)
        {
            var senderPanel = sender as System.Windows.Forms.Panel;            
            Pen p = new Pen(System.Drawing.ColorTranslator.FromHtml("#84fc5d"), 5);
            SolidBrush fillBrush = new SolidBrush(LibManager.DALVOVIKColors.DarkGray);
            // Filling the full client rectangle first erases any underline from an earlier paint,
            // so a deselected tab loses its line when it repaints.
            e.Graphics.FillRectangle(fillBrush, 0, 0, senderPanel.Width, senderPanel.Height);
            
            if (isGeneral == true){
                // The pen is 5 wide and centred on y = Height - 3, so the line covers roughly the
                // bottom five pixel rows. For example, with Height 40 the line is centred at y 37
                // and spans about 34.5 to 39.5, staying inside the panel.
                e.Graphics.DrawLine(p, 0, senderPanel.Height-3, senderPanel.Width, senderPanel.Height-3); 
            }            
        }
        
        /// <summary>
        /// Paints the preset-name tab the same way as the General tab, but draws the underline when
        /// isGeneral is false, so the preset tab is marked whenever General is not.
        /// </summary>
        private void measureViewItem_PresetName_panel_Paint(object sender, PaintEventArgs e)
        {
            var senderPanel = sender as System.Windows.Forms.Panel;            
            Pen p = new Pen(System.Drawing.ColorTranslator.FromHtml("#84fc5d"), 5);
            SolidBrush fillBrush = new SolidBrush(LibManager.DALVOVIKColors.DarkGray);
            e.Graphics.FillRectangle(fillBrush, 0, 0, senderPanel.Width, senderPanel.Height);
            
            if (isGeneral == false){
                e.Graphics.DrawLine(p, 0, senderPanel.Height-3, senderPanel.Width, senderPanel.Height-3);
            }            
        }
    }
}
