/*
 * Routes clicks from the measure window to the ultrasound image views in mUsImgVList. General and
 * preset tools act on a caller-supplied index. PW tools act on view 5, with view 0 supplying a
 * manual diameter, and M-mode tools act on view 4. clearOBMeasure and B-mode cardiac tools act on
 * view 0. Most counted tools follow one order: read the view's current index, add one, compare it
 * with that view's cap, then set the index and call the matching Start method. The form-level
 * index fields end up holding the last computed value, even when it exceeds the cap. General tools
 * then clear showMeasureWindow and hide mMeasureWindowView, while the OB preset handlers instead
 * pass a measurement id to DualFreezeUIStatus.
 */
using System.Windows.Forms;
using System.Timers;
using System.Drawing.Drawing2D;

using Newtonsoft.Json;
using Microsoft.Web.WebView2.Core;

using AForge.Video.DirectShow;

using Ultrasound.Constant;
using Ultrasound.Tools;
using Ultrasound.Utils;
using DALVOVIK.Utility;
using Accord.Video.FFMPEG;
using NAudio.Wave;

using DALVOVIK.ScreenShare;

using static Ultrasound.UsImageView;

namespace Ultrasound {
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm {
        //M Measure +++++++++++++++++++++++++++++

        private void MeasureViewPresetName_Click() {
            // The body runs only while isGeneral is true. It is cleared straight away, so a second
            // click does nothing while the flag stays false.
            if (!isGeneral) {
                return;
            }
            isGeneral = false;
            // The feature checks run in this order and the first true one wins. Each branch passes
            // the preset label's current text with its measure type. If no check matches,
            // isGeneral is still left false and no window is started.
            if (mUIFeature.isOBMidLate()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBMIDLATEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBEarly()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBEARLYMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isMSK()) {
                StartMeasureWindowView(AppConstant.MeasureType.MSKMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isCardiac()) {
                StartMeasureWindowView(AppConstant.MeasureType.CARDIAC, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isPelvisGYN()) {
                StartMeasureWindowView(AppConstant.MeasureType.PELVISGYNFOL, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isCarotid()) {
                StartMeasureWindowView(AppConstant.MeasureType.CCASTENOSISMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBCanine()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBCANINEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBFeline()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBFELINEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBBovine()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBBOVINEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBOvine()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBOVINEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBPorcine()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBPORCINEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            } else if (mUIFeature.isOBEquine()) {
                StartMeasureWindowView(AppConstant.MeasureType.OBEQUINEMEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
            }
        }
        private void GeneralMeasureViewDist_Click(int screen_idx) {
            // Example: if the view reports index 2 and distanceMaxNum is 5, distanceIndex becomes
            // 3 and a new distance starts in that slot. If the view reports 4, the result of 5
            // fails the check and nothing starts, but distanceIndex keeps the value 5.
            distanceIndex = mUsImgVList[screen_idx].GetDistanceIndex() + 1;
            if (distanceIndex < mUsImgVList[screen_idx].distanceMaxNum) {
                // Reads the distance-line preference from the user settings XML with " " as the
                // fallback. Only the exact string "1" selects true; any other value, including the
                // fallback, selects false.
                if (SharedPreferences.prefs.ReadXML("user_settings_distance_line", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1") {
                    mUsImgVList[screen_idx].SetDistanceLineStyle(true);
                }
                else
                {
                    mUsImgVList[screen_idx].SetDistanceLineStyle(false);
                }
                // The view receives the new index before StartDistance is called.
                mUsImgVList[screen_idx].SetDistanceIndex(distanceIndex);
                mUsImgVList[screen_idx].StartDistance();
            }
            // The window is hidden even when the cap was reached and no distance was started.
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }

        private void GeneralMeasureViewEllipse_Click(int screen_idx) {
            ellipseIndex = mUsImgVList[screen_idx].GetEllipseIndex() + 1;
            if (ellipseIndex < mUsImgVList[screen_idx].ellipseMaxNum) {
                mUsImgVList[screen_idx].SetEllipseIndex(ellipseIndex);
                mUsImgVList[screen_idx].StartEllipse();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureViewStar_Click(int screen_idx) {
            markIndex = mUsImgVList[screen_idx].GetMarkIndex() + 1;
            // Marks are capped by the length of the view's markImageName array rather than by a
            // max-count field. With three names, indexes 0 to 2 can start and the fourth click
            // only hides the window.
            if (markIndex < mUsImgVList[screen_idx].markImageName.Length) {
                mUsImgVList[screen_idx].SetMarkIndex(markIndex);
                mUsImgVList[screen_idx].StartMark();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureViewArrow_Click(int screen_idx) {
            arrowIndex = mUsImgVList[screen_idx].GetArrowIndex() + 1;
            // Same pattern as the distance tool, capped by arrowMaxNum, without any line-style
            // preference.
            if (arrowIndex < mUsImgVList[screen_idx].arrowMaxNum) {
                mUsImgVList[screen_idx].SetArrowIndex(arrowIndex);
                mUsImgVList[screen_idx].StartArrow();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureViewAngle_Click(int screen_idx) {
            angleIndex = mUsImgVList[screen_idx].GetAngleIndex() + 1;
            if (angleIndex < mUsImgVList[screen_idx].angleMaxNum) {
                mUsImgVList[screen_idx].SetAngleIndex(angleIndex);
                mUsImgVList[screen_idx].StartAngle();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureViewPolygon_Click(int screen_idx) {
            // The Polygon button drives the adjustable-polygon counter and StartAdjPolygon. The
            // Trace button below drives the separate polygonIndex counter.
            adjPolygonIndex = mUsImgVList[screen_idx].GetAdjPolygonIndex() + 1;
            if (adjPolygonIndex < mUsImgVList[screen_idx].adjPolygonMaxNum) {
                mUsImgVList[screen_idx].SetAdjPolygonIndex(adjPolygonIndex);
                mUsImgVList[screen_idx].StartAdjPolygon();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();

        }
        private void GeneralMeasureViewTrace_Click(int screen_idx) {
            polygonIndex = mUsImgVList[screen_idx].GetPolygonIndex() + 1;
            if (polygonIndex < mUsImgVList[screen_idx].polygonMaxNum) {
                mUsImgVList[screen_idx].SetPolygonIndex(polygonIndex);
                mUsImgVList[screen_idx].StartPolygon();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }

        private void PresetMeasureViewHipJoint_Click() {
            // Opens the hip joint dialog with true, then hides the measure window like the general
            // tools do.
            showHipJointDialog(true);
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }

        private void PresetMeasureViewCCAStenosis_Click(int usmode) {
            // The parameter named usmode is used directly as the index into mUsImgVList, just as
            // screen_idx is in the general handlers.
            CCAStenosisIndex = mUsImgVList[usmode].GetCCAStenosisIndex() + 1;
            if (CCAStenosisIndex < mUsImgVList[usmode].CCAStenosisMaxNum) {
                mUsImgVList[usmode].SetCCAStenosisIndex(CCAStenosisIndex);
                mUsImgVList[usmode].StartCCAStenosis();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void PresetMeasureView_OB_CRL_Click(int usmode) {
            // OB preset handlers start one OB id on the chosen view and then pass that same id to
            // DualFreezeUIStatus. Unlike the general tools, they leave showMeasureWindow and the
            // measure window untouched.
            mUsImgVList[usmode].startOB(24);
            DualFreezeUIStatus(true, 24);
        }
        private void PresetMeasureView_OB_GS_Click(int usmode) {
            mUsImgVList[usmode].startOB(25);
            DualFreezeUIStatus(true, 25);
        }
        private void PresetMeasureView_OB_AC_Click(int usmode) {
            mUsImgVList[usmode].startOB(20);
            DualFreezeUIStatus(true, 20);
        }
        private void PresetMeasureView_OB_HC_Click(int usmode) {
            mUsImgVList[usmode].startOB(21);
            DualFreezeUIStatus(true, 21);
        }
        private void PresetMeasureView_OB_FL_Click(int usmode) {
            mUsImgVList[usmode].startOB(22);
            DualFreezeUIStatus(true, 22);
        }
        private void PresetMeasureView_OB_BPD_Click(int usmode) {
            mUsImgVList[usmode].startOB(23);
            DualFreezeUIStatus(true, 23);
        }
        private void PresetMeasureView_OB_Q1_Click(int usmode) {
            // Ids 34 to 37 form a group of four in which the other three are paused before the
            // chosen one starts. Only the selected id of the four is started by this click.
            mUsImgVList[usmode].pauseOB(35);
            mUsImgVList[usmode].pauseOB(36);
            mUsImgVList[usmode].pauseOB(37);
            mUsImgVList[usmode].startOB(34);
            DualFreezeUIStatus(true, 34);
        }
        private void PresetMeasureView_OB_Q2_Click(int usmode) {
            // Same as Q1, but with 35 as the started id and 34, 36 and 37 paused.
            mUsImgVList[usmode].pauseOB(34);
            mUsImgVList[usmode].pauseOB(36);
            mUsImgVList[usmode].pauseOB(37);
            mUsImgVList[usmode].startOB(35);
            DualFreezeUIStatus(true, 35);
        }
        private void PresetMeasureView_OB_Q3_Click(int usmode) {
            mUsImgVList[usmode].pauseOB(34);
            mUsImgVList[usmode].pauseOB(35);
            mUsImgVList[usmode].pauseOB(37);
            mUsImgVList[usmode].startOB(36);
            DualFreezeUIStatus(true, 36);
        }
        private void PresetMeasureView_OB_Q4_Click(int usmode) {
            mUsImgVList[usmode].pauseOB(34);
            mUsImgVList[usmode].pauseOB(35);
            mUsImgVList[usmode].pauseOB(36);
            mUsImgVList[usmode].startOB(37);
            DualFreezeUIStatus(true, 37);
        }
        private void PresetMeasureView_OB_TCD_Click(int usmode) {
            mUsImgVList[usmode].startOB(65);
            // TCD, IOD and OOD pass -1 to DualFreezeUIStatus instead of the id they start.
            DualFreezeUIStatus(true, -1);
        }
        private void PresetMeasureView_OB_IOD_Click(int usmode) {
            mUsImgVList[usmode].startOB(66);
            DualFreezeUIStatus(true, -1);
        }
        private void PresetMeasureView_OB_OOD_Click(int usmode) {
            mUsImgVList[usmode].startOB(67);
            DualFreezeUIStatus(true, -1);
        }
        private void PresetMeasureView_OB_CM_Click(int usmode) {
            mUsImgVList[usmode].startOB(68);
            // From here to IT, each handler starts its own id from 68 to 79 and reports that same
            // id. These ids are the ones cleared by the non-distance branch of clearOBMeasure.
            DualFreezeUIStatus(true, 68);
        }
        private void PresetMeasureView_OB_TL_Click(int usmode) {
            mUsImgVList[usmode].startOB(69);
            DualFreezeUIStatus(true, 69);
        }
        private void PresetMeasureView_OB_FIB_Click(int usmode) {
            mUsImgVList[usmode].startOB(70);
            DualFreezeUIStatus(true, 70);
        }
        private void PresetMeasureView_OB_HL_Click(int usmode) {
            mUsImgVList[usmode].startOB(71);
            DualFreezeUIStatus(true, 71);
        }
        private void PresetMeasureView_OB_RAD_Click(int usmode) {
            mUsImgVList[usmode].startOB(72);
            DualFreezeUIStatus(true, 72);
        }
        private void PresetMeasureView_OB_UL_Click(int usmode) {
            mUsImgVList[usmode].startOB(73);
            DualFreezeUIStatus(true, 73);
        }
        private void PresetMeasureView_OB_LVD_Click(int usmode) {
            mUsImgVList[usmode].startOB(74);
            DualFreezeUIStatus(true, 74);
        }
        private void PresetMeasureView_OB_NF_Click(int usmode) {
            mUsImgVList[usmode].startOB(75);
            DualFreezeUIStatus(true, 75);
        }
        private void PresetMeasureView_OB_AF_SDP_Click(int usmode) {
            mUsImgVList[usmode].startOB(76);
            DualFreezeUIStatus(true, 76);
        }
        private void PresetMeasureView_OB_CxL_Click(int usmode) {
            mUsImgVList[usmode].startOB(77);
            DualFreezeUIStatus(true, 77);
        }
        private void PresetMeasureView_OB_NT_Click(int usmode) {
            mUsImgVList[usmode].startOB(78);
            DualFreezeUIStatus(true, 78);
        }
        private void PresetMeasureView_OB_IT_Click(int usmode) {
            mUsImgVList[usmode].startOB(79);
            DualFreezeUIStatus(true, 79);
        }
        private void clearOBMeasure(bool isOBDistance) {
            // true clears ids 20 to 25 and the group 34 to 37, while false clears 65 to 79 and the
            // fetal-age count. Both branches act only on view 0, whatever view the OB handlers
            // were given.
            if (isOBDistance) {
                //distance
                mUsImgVList[0].stopOB(20);
                mUsImgVList[0].stopOB(21);
                mUsImgVList[0].stopOB(22);
                mUsImgVList[0].stopOB(23);
                // The four grouped ids 34 to 37 are paused here rather than stopped, matching how
                // the Q1 to Q4 handlers switch between them.
                mUsImgVList[0].pauseOB(34);
                mUsImgVList[0].pauseOB(35);
                mUsImgVList[0].pauseOB(36);
                mUsImgVList[0].pauseOB(37);
                mUsImgVList[0].stopOB(24);
                mUsImgVList[0].stopOB(25);
            }
            else {
                //fetal age
                mUsImgVList[0].stopOB(65);
                mUsImgVList[0].stopOB(66);
                mUsImgVList[0].stopOB(67);
                mUsImgVList[0].stopOB(68);
                mUsImgVList[0].stopOB(69);
                mUsImgVList[0].stopOB(70);
                mUsImgVList[0].stopOB(71);
                mUsImgVList[0].stopOB(72);
                mUsImgVList[0].stopOB(73);
                mUsImgVList[0].stopOB(74);
                mUsImgVList[0].stopOB(75);
                mUsImgVList[0].stopOB(76);
                mUsImgVList[0].stopOB(77);
                mUsImgVList[0].stopOB(78);
                mUsImgVList[0].stopOB(79);
                // Resetting the count on view 0 is done only in the fetal-age branch.
                mUsImgVList[0].OBFetalAgeCounts = 0;
            }
        }
        private void PresetMeasureView_OB_Canine_CRL_Click(int usmode) {
            mUsImgVList[usmode].startOB(58);
            DualFreezeUIStatus(true, 58);
        }
        private void PresetMeasureView_OB_Canine_GS_Click(int usmode) {
            mUsImgVList[usmode].startOB(57);
            DualFreezeUIStatus(true, 57);
        }
        private void PresetMeasureView_OB_Canine_HD_Click(int usmode) {
            // Starting HD stops the combined id 61 and resets the HDBD index to -1 on both the
            // form and the view. A later HDBD click then counts from slot 0 again.
            mUsImgVList[usmode].stopOB(61);
            obCanineHDBDIndex = -1;
            mUsImgVList[usmode].setOBCanineHDBDIndex(obCanineHDBDIndex);
            mUsImgVList[usmode].startOB(59);
            DualFreezeUIStatus(true, 59);
        }
        private void PresetMeasureView_OB_Canine_BD_Click(int usmode) {
            // BD handles the combined measurement the same way as HD before starting id 60.
            mUsImgVList[usmode].stopOB(61);
            obCanineHDBDIndex = -1;
            mUsImgVList[usmode].setOBCanineHDBDIndex(obCanineHDBDIndex);
            mUsImgVList[usmode].startOB(60);
            DualFreezeUIStatus(true, 60);
        }
        private void PresetMeasureView_OB_CanineHDBD_Click(int usmode) {
            // HDBD stops the separate HD (59) and BD (60) measurements and zeroes the fetal-age
            // count before starting id 61.
            mUsImgVList[usmode].stopOB(59);
            mUsImgVList[usmode].stopOB(60);
            mUsImgVList[usmode].OBFetalAgeCounts = 0;
            // The loop runs CanineHDBDMaxNum times and tries to advance one slot on each pass.
            // Example: with the index at -1 and a max of 3, passes compute 0, 1 and 2, so
            // startOB(61) is called three times. If the index already sits at 2, every pass
            // computes 3 and is skipped, provided the getter returns the value last set.
            for (int i = 0; i < mUsImgVList[usmode].CanineHDBDMaxNum; i++) {
                obCanineHDBDIndex = mUsImgVList[usmode].getOBCanineHDBDIndex() + 1;
                if (obCanineHDBDIndex < mUsImgVList[usmode].CanineHDBDMaxNum) {
                    mUsImgVList[usmode].setOBCanineHDBDIndex(obCanineHDBDIndex);
                    mUsImgVList[usmode].startOB(61);
                }
            }
            // DualFreezeUIStatus is called with 61 even if every pass of the loop was skipped.
            DualFreezeUIStatus(true, 61);
        }
        private void PresetMeasureView_OB_Feline_HD_Click(int usmode) {
            // The feline, bovine, ovine, porcine and equine handlers follow the single-id pattern,
            // using ids 62, 63 and 80 to 87.
            mUsImgVList[usmode].startOB(62);
            DualFreezeUIStatus(true, 62);
        }
        private void PresetMeasureView_OB_Feline_BD_Click(int usmode) {
            mUsImgVList[usmode].startOB(63);
            DualFreezeUIStatus(true, 63);
        }
        private void PresetMeasureView_OB_Bovine_BPD_Click(int usmode) {
            mUsImgVList[usmode].startOB(80);
            DualFreezeUIStatus(true, 80);
        }
        private void PresetMeasureView_OB_Bovine_CRL_Click(int usmode) {
            mUsImgVList[usmode].startOB(81);
            DualFreezeUIStatus(true, 81);
        }
        private void PresetMeasureView_OB_Ovine_BPD_Click(int usmode) {
            mUsImgVList[usmode].startOB(82);
            DualFreezeUIStatus(true, 82);
        }
        private void PresetMeasureView_OB_Ovine_CRL_Click(int usmode) {
            mUsImgVList[usmode].startOB(83);
            DualFreezeUIStatus(true, 83);
        }
        private void PresetMeasureView_OB_Porcine_BPD_Click(int usmode) {
            mUsImgVList[usmode].startOB(84);
            DualFreezeUIStatus(true, 84);
        }
        private void PresetMeasureView_OB_Porcine_CRL_Click(int usmode) {
            mUsImgVList[usmode].startOB(85);
            DualFreezeUIStatus(true, 85);
        }
        private void PresetMeasureView_OB_Equine_CD_Click(int usmode) {
            mUsImgVList[usmode].startOB(86);
            DualFreezeUIStatus(true, 86);
        }
        private void PresetMeasureView_OB_Equine_EOD_Click(int usmode) {
            mUsImgVList[usmode].startOB(87);
            DualFreezeUIStatus(true, 87);
        }
        private void PresetMeasureView_PelvisGYN_FOL_Click(int usmode) {
            // Uses the usual counted pattern capped by FOLMaxNum. Like the OB handlers, it does
            // not hide the measure window.
            FOLIndex = mUsImgVList[usmode].getFOLIndex() + 1;
            if (FOLIndex < mUsImgVList[usmode].FOLMaxNum) {
                mUsImgVList[usmode].setFOLIndex(FOLIndex);
                mUsImgVList[usmode].startFOL();
            }
            // 64 is reported to DualFreezeUIStatus even when the cap blocked a new FOL.
            DualFreezeUIStatus(true, 64);
        }

        //M Measure
        private void GeneralMeasureView_PWMeasureSTHR_Click() {
            // Each PW handler first stops the manual-diameter tool on view 0 and then clears any
            // PW measurement on view 5.
            mUsImgVList[0].StopDistancePWManualDiam();

            mUsImgVList[5].ClearPWMeasure();
            // Only this PW tool resets the scale value index to 0, starts the scale value and
            // leaves view 5 visible. The other PW tools set it invisible.
            mUsImgVList[5].SetPwScaleValueIndex(0);
            mUsImgVList[5].StartPWMeasure();
            mUsImgVList[5].StartPWScaleValue();
            mUsImgVList[5].SetVisible(true);
            //once started close the pwslide automatically
            mUsImgVList[5].OnPWSlideClosed();

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_PWMeasurePRE_Click() {
            // PRE clears, hides and starts the RPE variant on view 5 without touching the scale
            // index.
            mUsImgVList[0].StopDistancePWManualDiam();

            mUsImgVList[5].SetVisible(false);
            mUsImgVList[5].ClearPWMeasure();
            mUsImgVList[5].StartPWMeasureRPE();
            //once started close the pwslide automatically
            mUsImgVList[5].OnPWSlideClosed();

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_PWMeasurePI_Click() {
            mUsImgVList[0].StopDistancePWManualDiam();
            // Stopping and then starting the diameter tool restarts it on view 0.
            mUsImgVList[0].StartDistancePWManualDiam();

            mUsImgVList[5].SetVisible(false);
            mUsImgVList[5].ClearPWMeasure();
            mUsImgVList[5].StartPWMeasurePI();
            // After the restart, view 5 takes the diameter that view 0 reports at this moment, so
            // later changes are not copied automatically.
            mUsImgVList[5].SetDiameter(mUsImgVList[0].GetDiameter());
            //once started close the pwslide automatically
            mUsImgVList[5].OnPWSlideClosed();

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_PWMeasureVTI_Click() {
            mUsImgVList[0].StopDistancePWManualDiam();

            mUsImgVList[5].SetVisible(false);
            mUsImgVList[5].ClearPWMeasure();
            mUsImgVList[5].StartPWMeasureVTI();
            //once started close the pwslide automatically
            mUsImgVList[5].OnPWSlideClosed();
            // VTI hides the LVOT edit table and resets its cm box hint.
            // UsImageViewPWMeasureViewLVOTEdit_Click is what shows the table again.
            mLVOTEditTable.Visible = false;
            mLVOTEditTable.watermarkTextBox_cm.SetDefaultText(Properties.Resources.cardiac_lvot_edit_hint);

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_PWMeasureEARatio_Click() {
            mUsImgVList[0].StopDistancePWManualDiam();

            mUsImgVList[5].SetVisible(false);
            mUsImgVList[5].ClearPWMeasure();
            mUsImgVList[5].StartPWMeasureEARatio();
            //once started close the pwslide automatically
            mUsImgVList[5].OnPWSlideClosed();

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_PWMeasureVmax_Click() {
            // Vmax follows the same stop, hide, clear and start order as the other PW tools.
            mUsImgVList[0].StopDistancePWManualDiam();

            mUsImgVList[5].SetVisible(false);
            mUsImgVList[5].ClearPWMeasure();
            mUsImgVList[5].StartPWVMax();
            //once started close the pwslide automatically
            mUsImgVList[5].OnPWSlideClosed();

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_MMeasureTHR_Click() {
            // THR on view 4 stops M measurements with false, resets the M-distance index to -1 on
            // the form and the view, then starts a PW-style measurement there and shows the view.
            mUsImgVList[4].StopMMeasure(false);
            mDistanceIndex = -1;
            mUsImgVList[4].SetMDistanceIndex(mDistanceIndex);
            mUsImgVList[4].StartPWMeasure();
            mUsImgVList[4].SetVisible(true);

            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralMeasureView_MMeasure_Click() {
            // Unlike THR, this path calls StopMMeasure with true and keeps counting from the
            // view's current M-distance index up to mDistanceMaxNum.
            mUsImgVList[4].StopMMeasure(true);
            mDistanceIndex = mUsImgVList[4].GetMDistanceIndex() + 1;
            if (mDistanceIndex < mUsImgVList[4].mDistanceMaxNum) {
                mUsImgVList[4].SetMDistanceIndex(mDistanceIndex);
                mUsImgVList[4].StartMDistance();
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        //Ventricle Measure +++++++++++++++++++++++++++
        private void GeneralMeasureView_MVentricleMeasure_Click() {
            // Resets the M-distance index to -1 before the ventricle measurement starts, the same
            // way THR does.
            mUsImgVList[4].StopMMeasure(false);
            mDistanceIndex = -1;
            mUsImgVList[4].SetMDistanceIndex(mDistanceIndex);

            // The ventricle preference is read with " " as the fallback; only "1" selects the true
            // variant of StartMVentricleMeasure.
            if(SharedPreferences.prefs.ReadXML("USER_SETTINGS_VENTRICLE_MEASURE", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
            {
                mUsImgVList[4].StartMVentricleMeasure(true);
            }else
            {
                mUsImgVList[4].StartMVentricleMeasure(false);
            }
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
            // The table is made visible, initialized from isVentricleMeasureTableExpand, then
            // brought to the front over the image.
            mVentricleMeasureTable.Visible = true;
            VentricleMeasureTableInitialization(isVentricleMeasureTableExpand);
            mVentricleMeasureTable.BringToFront();
        }
        private void UsImageViewVentricleMeasureValueChange_Callback(CustomView.MVentricleMeasure.Entity data) {
            // Passes each changed ventricle entity straight to SetMVentricleValue.
            SetMVentricleValue(data);
        }
        private void UsImageViewVentricleMeasureOnOff_Callback() {
            // Hides the table and sets isVentricleMeasureTableExpand to true. The next ventricle
            // click therefore initializes the table in its expanded state.
            mVentricleMeasureTable.Visible = false;
            isVentricleMeasureTableExpand = true;
        }
        public void UsImageViewMVentricleMeasureMessage_Callback(string msg) {
            // Ventricle messages from the view are shown as toast labels.
            AddToastLabel(msg);
        }
        //LVOT Edit ++++++++++++++++++++++++++++++++++
        public void UsImageViewPWMeasureViewLVOTEdit_Click() {
            // Shows the LVOT edit table above other controls; the VTI handler is what hides it.
            mLVOTEditTable.Visible = true;
            mLVOTEditTable.BringToFront();
        }

        //Cardiac
        private void GeneralMeasureView_CardiacLVOT_Click() {
            // LVOT starts cardiac id 44 on view 0, with no check of the current mode.
            mUsImgVList[0].StartCardiac(44);
            
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
        private void GeneralOrPresetMeasureView_CardiacLAAORatio_Click() {
            // libGetMode is queried separately for each branch. In B mode, view 0 starts cardiac
            // id 45.
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_B)
            {
                mUsImgVList[0].StartCardiac(45);
            }
            else if(LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                // In M mode, view 4 gets the same stop and -1 index reset as THR before starting
                // the LA/AO ratio.
                mUsImgVList[4].StopMMeasure(false);
                mDistanceIndex = -1;
                mUsImgVList[4].SetMDistanceIndex(mDistanceIndex);
                mUsImgVList[4].StartCardiacLAAORatio();
            }             

            // In any mode other than B or M, nothing starts, but the window is still hidden.
            showMeasureWindow = false;
            mMeasureWindowView.Hide();
        }
    }
}
