/*
 * Configures the measurement popup and the OB result tables shown while the image is frozen.
 * StartMeasureWindowView first hides every item in mMeasureWindowView. It then shows a subset
 * chosen by whether a preset name is given and by the measure type, and sizes the popup from the
 * form's width minus the side panels. DualFreezeUIStatus, usually reached through
 * EquivalentClearAll, hides the popup and brings forward the OB table whose measurement is running
 * in either of the first two image views in mUsImgVList, or else closes every table through
 * closeAllOBTable. ResetSpansOnly resets the popup's layout spans so the changed set of visible
 * items reflows.
 */
using System.Reflection.Emit;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Media.TextFormatting;
using AForge.Video.DirectShow;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using static Ultrasound.Listener;
using Ultrasound.Properties;
using Ultrasound.Utils;
using static Ultrasound.UsImageView;
using DALVOVIK.ScreenShare;
using System.Management;
using System.Net.NetworkInformation;
using Ultrasound.CustomView.Measure_Window;
using ZXing;
using Accord.Video.FFMPEG;
using Ultrasound.Model;
using Accord.Video;
using NAudio.Wave;
using System.IO.Ports;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        /// <summary>
        /// Builds the popup's visible item set for one measure type. Every call starts from a fully
        /// hidden state, so the result depends only on the arguments and the current UI and mode
        /// flags, never on an earlier call. A null or empty presetName gives the plain tool sets
        /// for MEASURE, MMEASURE and PWMEASURE. A non-empty name adds the preset header and allows
        /// the OB, cardiac, carotid, pelvis and MSK types. The size of the popup is handed to one
        /// of the two initialization helpers below.
        /// </summary>
        public void StartMeasureWindowView(AppConstant.MeasureType type, string presetName)
        {
            // Spans are reset before any visibility change, so an item left with a wide span from
            // an earlier layout cannot crowd the cells of the items shown this time.
            ResetSpansOnly(mMeasureWindowView.tableLayoutPanel_popup);
            // Every item is hidden first because the branches below only ever set Visible to true.
            // Without this block, items from a previous measure type would stay on screen next to
            // the new ones.
            mMeasureWindowView.measureViewItem_outer_clear.Visible = false;
            mMeasureWindowView.measureViewItem_General.Visible = false;
            mMeasureWindowView.measureViewItem_PresetName.Visible = false;
            mMeasureWindowView.measureViewItem_clear.Visible = false;
            mMeasureWindowView.measureViewItem_ellipse.Visible = false;
            mMeasureWindowView.measureViewItem_distance.Visible = false;
            mMeasureWindowView.measureViewItem_arrow.Visible = false;
            mMeasureWindowView.measureViewItem_mark.Visible = false;
            mMeasureWindowView.measureViewItem_angle.Visible = false;
            mMeasureWindowView.measureViewItem_polygon.Visible = false;
            mMeasureWindowView.measureViewItem_trace.Visible = false;
            mMeasureWindowView.measureViewItem_volume.Visible = false;
            mMeasureWindowView.measureViewItem_mMeasureTHR.Visible = false;
            mMeasureWindowView.measureViewItem_mMeasure.Visible = false;
            mMeasureWindowView.measureViewItem_ventricleMeasure.Visible = false;
            mMeasureWindowView.measureViewItem_cardiacLVOT.Visible = false;
            mMeasureWindowView.measureViewItem_cardiacLAAORatio.Visible = false;
            mMeasureWindowView.measureViewItem_FOL.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureSTHR.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureRPE.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasurePI.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureVTI.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureEARatio.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureVmax.Visible = false;
            mMeasureWindowView.measureViewItem_HipJoint.Visible = false;
            mMeasureWindowView.measureViewItem_CCAStenosis.Visible = false;
            mMeasureWindowView.measureViewItem_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_GS.Visible = false;
            mMeasureWindowView.measureViewItem_AC.Visible = false;
            mMeasureWindowView.measureViewItem_HC.Visible = false;
            mMeasureWindowView.measureViewItem_FL.Visible = false;
            mMeasureWindowView.measureViewItem_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_Q1.Visible = false;
            mMeasureWindowView.measureViewItem_Q2.Visible = false;
            mMeasureWindowView.measureViewItem_Q3.Visible = false;
            mMeasureWindowView.measureViewItem_Q4.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_GS.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_HD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_BD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_CanineHDBD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Feline_HD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Feline_BD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_TCD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_IOD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_OOD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_CM.Visible = false;
            mMeasureWindowView.measureViewItem_OB_TL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_FIB.Visible = false;
            mMeasureWindowView.measureViewItem_OB_HL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_RAD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_UL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_LVD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_NF.Visible = false;
            mMeasureWindowView.measureViewItem_OB_AF_SDP.Visible = false;
            mMeasureWindowView.measureViewItem_OB_CxL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_NT.Visible = false;
            mMeasureWindowView.measureViewItem_OB_IT.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Bovine_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Bovine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Ovine_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Ovine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Porcine_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Porcine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Equine_CD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Equine_EOD.Visible = false;

            // A null or empty name takes this branch. A blank preset shows no header, General or
            // outer clear item, and only three measure types show anything here.
            if (string.IsNullOrEmpty(presetName))
            {
                // The general 2D tool set: clear, ellipse, distance, arrow, mark, angle, polygon
                // and trace.
                if (type == AppConstant.MeasureType.MEASURE)
                {
                    mMeasureWindowView.measureViewItem_clear.Visible = true;
                    mMeasureWindowView.measureViewItem_ellipse.Visible = true;
                    mMeasureWindowView.measureViewItem_distance.Visible = true;
                    mMeasureWindowView.measureViewItem_arrow.Visible = true;
                    mMeasureWindowView.measureViewItem_mark.Visible = true;
                    mMeasureWindowView.measureViewItem_angle.Visible = true;
                    mMeasureWindowView.measureViewItem_polygon.Visible = true;
                    mMeasureWindowView.measureViewItem_trace.Visible = true;
                    // The volume item appears only in dual screen mode. Its label is set from
                    // FreezeLeftView.isLeftScrMeasureOn, so the bladder text matches the screen
                    // side being measured, left when the flag is set and right otherwise.
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                    {
                        mMeasureWindowView.measureViewItem_volume.Visible = true;
                        if (FreezeLeftView.isLeftScrMeasureOn)
                        {
                            mMeasureWindowView.measureViewItem_volume.label_measure_item.Text = Resources.bladder_l;

                        }
                        else
                        {
                            mMeasureWindowView.measureViewItem_volume.label_measure_item.Text = Resources.bladder_r;
                        }
                    }
                    // Width is the space left after removing the modes panel and the right panel,
                    // then scaled by 0.9 and 7.8/10. For example, a 1920 wide form with a 200 wide
                    // modes panel and a 300 wide right panel gives 1420 * 0.9 * 0.78 = 996.84.
                    double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 7.8 / 10;
                    // Height and 7 are both integers, so the division truncates before the result
                    // becomes a double. For example, a height of 1080 gives 154, not 154.29.
                    double height = this.Height / 7;
                    mMeasureWindowView_Without_PresetName_Initialization(width, height);
                }
                else if (type == AppConstant.MeasureType.MMEASURE)
                {
                    mMeasureWindowView.measureViewItem_clear.Visible = true;
                    mMeasureWindowView.measureViewItem_ellipse.Visible = true;
                    mMeasureWindowView.measureViewItem_distance.Visible = true;
                    mMeasureWindowView.measureViewItem_mMeasureTHR.Visible = true;
                    mMeasureWindowView.measureViewItem_mMeasure.Visible = true;
                    mMeasureWindowView.measureViewItem_ventricleMeasure.Visible = true;
                    mMeasureWindowView.measureViewItem_cardiacLAAORatio.Visible = true;

                    double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 6.8 / 10;
                    double height = this.Height / 7;
                    mMeasureWindowView_Without_PresetName_Initialization(width, height);
                }
                else if (type == AppConstant.MeasureType.PWMEASURE)
                {
                    mMeasureWindowView.measureViewItem_clear.Visible = true;
                    mMeasureWindowView.measureViewItem_distance.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureSTHR.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureRPE.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasurePI.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureVTI.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureEARatio.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureVmax.Visible = true;

                    double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 7.7 / 10;
                    // The divisor 6.7 is a double, so this division does not truncate. For
                    // example, 1080 / 6.7 is about 161.19, a little taller than the Height / 7
                    // used by the other two sets.
                    double height = this.Height / 6.7;
                    mMeasureWindowView_Without_PresetName_Initialization(width, height);

                }

            }
            else
            {
                // With a preset, the header item shows presetName as its label. The outer clear
                // item replaces the inner clear item, which stays hidden in this branch for every
                // type.
                mMeasureWindowView.measureViewItem_outer_clear.Visible = true;
                mMeasureWindowView.measureViewItem_General.Visible = true;
                mMeasureWindowView.measureViewItem_PresetName.Visible = true;
                mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text = presetName;
                // Sizing happens only when the library reports B, C or PD mode. In any other mode
                // none of the branches below run, so neither initialization helper is called,
                // although the type-based items further down are still made visible.
                if (LibManager.libGetMode() == EnumMode.MODE_B || LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PD)
                {
                    // The branches are tested in order and the first match wins. Every branch uses
                    // the same size, (free width) * 0.9 * 8.5/11 by Height / 4.5. For example,
                    // 1420 of free width and a height of 1080 give about 987.55 by 240. If no
                    // preset check matches, no initialization helper is called at all.
                    if (mUIFeature.isOBMidLate())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBEarly())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isMSK())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (LibManager.libGetMode() == EnumMode.MODE_B && mUIFeature.isCardiac() && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isPelvisGYN())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (LibManager.libGetMode() == EnumMode.MODE_B && mUIFeature.isCarotid())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBCanine())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBFeline())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBBovine())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBOvine())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBPorcine())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                    else if (mUIFeature.isOBEquine())
                    {
                        double width = (this.Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 8.5 / 11;
                        double height = this.Height / 4.5;
                        mMeasureWindowView_With_PresetName_Initialization(width, height);

                    }
                }
                // The items are chosen by type alone, separately from the preset checks above. A
                // type whose preset check failed still gets its items shown, and a mismatched type
                // and preset still shows this type's items.
                if (type == AppConstant.MeasureType.MEASURE)
                {
                    mMeasureWindowView.measureViewItem_ellipse.Visible = true;
                    mMeasureWindowView.measureViewItem_distance.Visible = true;
                    mMeasureWindowView.measureViewItem_arrow.Visible = true;
                    mMeasureWindowView.measureViewItem_mark.Visible = true;
                    mMeasureWindowView.measureViewItem_angle.Visible = true;
                    mMeasureWindowView.measureViewItem_polygon.Visible = true;
                    mMeasureWindowView.measureViewItem_trace.Visible = true;
                    // This repeats the dual screen volume rule from the blank-preset branch, with
                    // the same left or right label choice.
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                    {
                        mMeasureWindowView.measureViewItem_volume.Visible = true;
                        if (FreezeLeftView.isLeftScrMeasureOn)
                        {
                            mMeasureWindowView.measureViewItem_volume.label_measure_item.Text = Resources.bladder_l;

                        }
                        else
                        {
                            mMeasureWindowView.measureViewItem_volume.label_measure_item.Text = Resources.bladder_r;

                        }
                    }

                }
                else if (type == AppConstant.MeasureType.MMEASURE)
                {
                    mMeasureWindowView.measureViewItem_ellipse.Visible = true;
                    mMeasureWindowView.measureViewItem_distance.Visible = true;
                    mMeasureWindowView.measureViewItem_mMeasureTHR.Visible = true;
                    mMeasureWindowView.measureViewItem_mMeasure.Visible = true;
                    mMeasureWindowView.measureViewItem_ventricleMeasure.Visible = true;
                    mMeasureWindowView.measureViewItem_cardiacLAAORatio.Visible = true;

                }
                else if (type == AppConstant.MeasureType.PWMEASURE)
                {
                    mMeasureWindowView.measureViewItem_distance.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureSTHR.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureRPE.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasurePI.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureVTI.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureEARatio.Visible = true;
                    mMeasureWindowView.measureViewItem_pwMeasureVmax.Visible = true;

                }
                else if (type == AppConstant.MeasureType.CCASTENOSISMEASURE)
                {
                    mMeasureWindowView.measureViewItem_CCAStenosis.Visible = true;

                }
                else if (type == AppConstant.MeasureType.OBMIDLATEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_AC.Visible = true;
                    mMeasureWindowView.measureViewItem_HC.Visible = true;
                    mMeasureWindowView.measureViewItem_FL.Visible = true;
                    mMeasureWindowView.measureViewItem_BPD.Visible = true;
                    mMeasureWindowView.measureViewItem_Q1.Visible = true;
                    mMeasureWindowView.measureViewItem_Q2.Visible = true;
                    mMeasureWindowView.measureViewItem_Q3.Visible = true;
                    mMeasureWindowView.measureViewItem_Q4.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_TCD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_IOD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_OOD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_CM.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_TL.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_FIB.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_HL.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_RAD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_UL.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_LVD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_NF.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_AF_SDP.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_CxL.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBEARLYMEASURE)
                {
                    mMeasureWindowView.measureViewItem_CRL.Visible = true;
                    mMeasureWindowView.measureViewItem_GS.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_IT.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_NT.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBCANINEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_OB_Canine_GS.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Canine_CRL.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Canine_HD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Canine_BD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_CanineHDBD.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBFELINEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_OB_Feline_HD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Feline_BD.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBBOVINEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_OB_Bovine_BPD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Bovine_CRL.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBOVINEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_OB_Ovine_BPD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Ovine_CRL.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBPORCINEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_OB_Porcine_BPD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Porcine_CRL.Visible = true;
                }
                else if (type == AppConstant.MeasureType.OBEQUINEMEASURE)
                {
                    mMeasureWindowView.measureViewItem_OB_Equine_CD.Visible = true;
                    mMeasureWindowView.measureViewItem_OB_Equine_EOD.Visible = true;
                }
                else if (type == AppConstant.MeasureType.CARDIAC)
                {
                    mMeasureWindowView.measureViewItem_cardiacLVOT.Visible = true;
                    mMeasureWindowView.measureViewItem_cardiacLAAORatio.Visible = true;

                }
                else if (type == AppConstant.MeasureType.PELVISGYNFOL)
                {
                    mMeasureWindowView.measureViewItem_FOL.Visible = true;

                }
                else if (type == AppConstant.MeasureType.MSKMEASURE)
                {
                    mMeasureWindowView.measureViewItem_HipJoint.Visible = true;
                }
            }

        }

        /// <summary>
        /// Decides which OB table is visible after a measurement event. When status is true, the
        /// popup is hidden and showMeasureWindow is cleared. The first two image views are then
        /// checked for a running OB measurement in a fixed order: mid-late, early, canine, feline,
        /// bovine, ovine, porcine, equine. Only the first matching table is shown and brought to
        /// the front, and no other tables are hidden here. When status is false, every table is
        /// closed.
        /// </summary>
        private void DualFreezeUIStatus(bool status, int measureID)
        {
            if (status == true)
            {
                showMeasureWindow = false;
                mMeasureWindowView.Hide();
                // The mid-late and early tables also show the calendar panel in the freeze view.
                // None of the veterinary tables do.
                if (mUsImgVList[0].obMidLateisMeasuring || mUsImgVList[1].obMidLateisMeasuring)
                {
                    mOBMidLateTableExpand.Visible = true;
                    mOBMidLateTableExpand.BringToFront();
                    mFreezeLeftView.panel_calendar_measure.Visible = true;
                }
                else if (mUsImgVList[0].obEarlyisMeasuring || mUsImgVList[1].obEarlyisMeasuring)
                {
                    mOBEarlyTableExpand.Visible = true;
                    mOBEarlyTableExpand.BringToFront();
                    mFreezeLeftView.panel_calendar_measure.Visible = true;

                }
                else if (mUsImgVList[0].obCanineisMeasuring || mUsImgVList[1].obCanineisMeasuring)
                {
                    mOBCanineTableExpand.Visible = true;
                    mOBCanineTableExpand.BringToFront();

                }
                else if (mUsImgVList[0].obFelineisMeasuring || mUsImgVList[1].obFelineisMeasuring)
                {
                    mOBFelineTableExpand.Visible = true;
                    mOBFelineTableExpand.BringToFront();

                }
                else if (mUsImgVList[0].obBovineisMeasuring || (mUsImgVList[1].obBovineisMeasuring))
                {
                    mOBBovineTableExpand.Visible = true;
                    mOBBovineTableExpand.BringToFront();
                }
                else if (mUsImgVList[0].obOvineisMeasuring || (mUsImgVList[1].obOvineisMeasuring))
                {
                    mOBOvineTableExpand.Visible = true;
                    mOBOvineTableExpand.BringToFront();
                }
                else if (mUsImgVList[0].obPorcineisMeasuring || (mUsImgVList[1].obPorcineisMeasuring))
                {
                    mOBPorcineTableExpand.Visible = true;
                    mOBPorcineTableExpand.BringToFront();
                }
                else if (mUsImgVList[0].obEquineisMeasuring || (mUsImgVList[1].obEquineisMeasuring))
                {
                    mOBEquineTableExpand.Visible = true;
                    mOBEquineTableExpand.BringToFront();
                }
                else if (measureID != 28 && measureID != 29 && measureID != 30 && measureID != 31 && measureID != 27)
                {
                    // A running Q1 to Q4 measurement on either view turns AFI on for view 0 only,
                    // and the tables are not closed.
                    if (mUsImgVList[0].obQ1toQ4isMeasuring || (mUsImgVList[1].obQ1toQ4isMeasuring))
                    {
                        mUsImgVList[0].setAFI(true);
                    }
                    else if (measureID != 38 && measureID != 44 && measureID != 45 && measureID != 64)
                    {
                        closeAllOBTable();
                    }
                }
            }

            else
                closeAllOBTable();
        }

        /// <summary>
        /// Maps a clear request onto table handling. Close_Table closes every OB table directly.
        /// Default runs DualFreezeUIStatus with status true and ID -1, which hides the popup and
        /// then shows a running OB table, sets AFI, or closes every table. Any other enum value
        /// does nothing.
        /// </summary>
        public void EquivalentClearAll(AppConstant.EquivalentClearAllId ID)
        {
            switch (ID)
            {
                case AppConstant.EquivalentClearAllId.Close_Table:
                    closeAllOBTable();
                    break;
                case AppConstant.EquivalentClearAllId.Default:
                    DualFreezeUIStatus(true, -1);
                    break;
            }
        }

        /// <summary>
        /// Resets every OB table to its closed state and turns AFI off on the first two image
        /// views. The calendar panel and table are hidden as well.
        /// </summary>
        private void closeAllOBTable()
        {
            mUsImgVList[0].setAFI(false);
            mUsImgVList[1].setAFI(false);
            mFreezeLeftView.panel_calendar_measure.Visible = false;
            isCalendarTableShow = false;
            mCalendarTable.Visible = false;
            // For each table, the expand flag is cleared before it is passed to that table's
            // status initialization, so each helper always receives false. The table is hidden
            // only after its status has been reset.
            isOBEarlyTableExpand = false;
            OBEarlyTable_RelatedStatusInitialization(isOBEarlyTableExpand);
            mOBEarlyTableExpand.Visible = false;
            isOBMidLateTableExpand = false;
            OBMidLateTable_RelatedStatusInitialization(isOBMidLateTableExpand);
            mOBMidLateTableExpand.Visible = false;
            isOBCanineTableExpand = false;
            OBCanineTable_RelatedStatusInitialization(isOBCanineTableExpand);
            mOBCanineTableExpand.Visible = false;
            isOBFelineTableExpand = false;
            OBFelineTable_RelatedStatusInitialization(isOBFelineTableExpand);
            mOBFelineTableExpand.Visible = false;
            isOBBovineTableExpand = false;
            OBBovineTable_RelatedStatusInitialization(isOBBovineTableExpand);
            mOBBovineTableExpand.Visible = false;
            isOBOvineTableExpand = false;
            OBOvineTable_RelatedStatusInitialization(isOBOvineTableExpand);
            mOBOvineTableExpand.Visible = false;
            isOBPorcineTableExpand = false;
            OBPorcineTable_RelatedStatusInitialization(isOBPorcineTableExpand);
            mOBPorcineTableExpand.Visible = false;
            isOBEquineTableExpand = false;
            OBEquineTable_RelatedStatusInitialization(isOBEquineTableExpand);
            mOBEquineTableExpand.Visible = false;
        }

        /// <summary>
        /// Sets the row and column span of every child control to 1, then forces a layout pass so
        /// the change takes effect at once and not at the next layout event. A table with no
        /// children still gets the layout pass.
        /// </summary>
        public void ResetSpansOnly(TableLayoutPanel tbl)
        {
            foreach (Control c in tbl.Controls)
            {
                tbl.SetColumnSpan(c, 1);
                tbl.SetRowSpan(c, 1);
            }

            tbl.PerformLayout();
        }
    }



}
