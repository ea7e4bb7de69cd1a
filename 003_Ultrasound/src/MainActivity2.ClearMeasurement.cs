/*
 * Resets the measurement tools on the form's ultrasound image views. For each tool it stops the
 * tool on a view, sets the form's matching index field to -1, and passes that -1 back to the view.
 * The parameterless overload clears views 0 and 1, resets the PW measurement on view 5 and the
 * M-mode tools on view 4, hides the LVOT edit table and ends with DualFreezeUIStatus. The overload
 * that takes a screen number clears only that view, plus the bladder-volume and cardiac items tied
 * to view 0 or 1. The index fields are shared by the form rather than kept per view, so clearing
 * any view also resets the form's index for that tool on every view.
 */
using System;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class MainActivity2 : System.Windows.Forms.Form, UsImageView.CommonCallback, IReturnToParentForm
    {
        /// <summary>
        /// Clears views 0, 1, 4 and 5 in a fixed order and calls DualFreezeUIStatus only after
        /// every tool is stopped.
        /// </summary>
        private void ClearMeasurement() //單一螢幕清除測量
        {
            //0  B-Mode一般畫面
            mUsImgVList[0].StopDistance();
            // The field is set to -1 before SetDistanceIndex so the view receives -1. The same
            // field is reset again for view 1 below, because the form tracks one index per tool,
            // not one per view.
            distanceIndex = -1;
            mUsImgVList[0].SetDistanceIndex(distanceIndex);
            mUsImgVList[0].StopEllipse();
            ellipseIndex = -1;
            mUsImgVList[0].SetEllipseIndex(ellipseIndex);
            mUsImgVList[0].StopMark();
            markIndex = -1;
            mUsImgVList[0].SetMarkIndex(markIndex);
            mUsImgVList[0].StopArrow();
            arrowIndex = -1;
            mUsImgVList[0].SetArrowIndex(arrowIndex);
            mUsImgVList[0].StopAngle();
            angleIndex = -1;
            mUsImgVList[0].SetAngleIndex(angleIndex);
            mUsImgVList[0].StopAdjPolygon();
            adjPolygonIndex = -1;
            mUsImgVList[0].SetAdjPolygonIndex(adjPolygonIndex);
            mUsImgVList[0].StopPolygon();
            polygonIndex = -1;
            mUsImgVList[0].SetPolygonIndex(polygonIndex);
            mUsImgVList[0].StopDistancePWDiam();
            mUsImgVList[0].StopDistancePWManualDiam();
            mUsImgVList[0].StopHipJoint();
            hipJointIndex = -1;
            mUsImgVList[0].SetHipJointIndex(hipJointIndex);
            mUsImgVList[0].StopCCAStenosis();
            CCAStenosisIndex = -1;
            mUsImgVList[0].SetCCAStenosisIndex(CCAStenosisIndex);
            // These OB item codes are stopped in this exact sequence on both views. Here codes 34
            // to 37 are stopped, whereas the screen-number overload pauses them.
            mUsImgVList[0].stopOB(24);
            mUsImgVList[0].stopOB(25);
            mUsImgVList[0].stopOB(22);
            mUsImgVList[0].stopOB(23);
            mUsImgVList[0].stopOB(20);
            mUsImgVList[0].stopOB(21);
            mUsImgVList[0].stopOB(34);
            mUsImgVList[0].stopOB(35);
            mUsImgVList[0].stopOB(36);
            mUsImgVList[0].stopOB(37);
            // setAFI(false) follows the 34 to 37 group on every path in this file.
            mUsImgVList[0].setAFI(false);
            mUsImgVList[0].stopOB(58);
            mUsImgVList[0].stopOB(57);
            mUsImgVList[0].stopOB(59);
            mUsImgVList[0].stopOB(60);
            mUsImgVList[0].stopOB(61);
            mUsImgVList[0].stopOB(62);
            mUsImgVList[0].stopOB(63);
            mUsImgVList[0].stopOB(80);
            mUsImgVList[0].stopOB(81);
            mUsImgVList[0].stopOB(82);
            mUsImgVList[0].stopOB(83);
            mUsImgVList[0].stopOB(84);
            mUsImgVList[0].stopOB(85);
            mUsImgVList[0].stopOB(86);
            mUsImgVList[0].stopOB(87);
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
            // The fetal age count returns to 0 only after every OB item code on the view has been
            // stopped.
            mUsImgVList[0].OBFetalAgeCounts = 0;
            // Cardiac codes 44 and 45 are stopped on view 0 only, and only by this overload.
            mUsImgVList[0].StopCardiac(44);
            mUsImgVList[0].StopCardiac(45);
            // For FOL the index is reset before stopFOL is called, which is the reverse of the
            // stop-then-reset order used for most other tools.
            FOLIndex = -1;
            mUsImgVList[0].setFOLIndex(FOLIndex);
            mUsImgVList[0].stopFOL();

            //1  B-Mode+Color畫面
            mUsImgVList[1].StopDistance();
            distanceIndex = -1;
            mUsImgVList[1].SetDistanceIndex(distanceIndex);
            mUsImgVList[1].StopEllipse();
            ellipseIndex = -1;
            mUsImgVList[1].SetEllipseIndex(ellipseIndex);
            mUsImgVList[1].StopMark();
            markIndex = -1;
            mUsImgVList[1].SetMarkIndex(markIndex);
            mUsImgVList[1].StopArrow();
            arrowIndex = -1;
            mUsImgVList[1].SetArrowIndex(arrowIndex);
            mUsImgVList[1].StopAngle();
            angleIndex = -1;
            mUsImgVList[1].SetAngleIndex(angleIndex);
            mUsImgVList[1].StopPolygon();
            polygonIndex = -1;
            mUsImgVList[1].SetPolygonIndex(polygonIndex);
            // The volume pair spans both views. The left measurement is stopped on view 1 and the
            // right one on view 0, and both indexes are set to -1 before
            // OnCanShowBladderVol(false) is called.
            mUsImgVList[1].StopVolumeLeft();
            mUsImgVList[0].StopVolumeRight();
            volumeLeftIndex = -1;
            mUsImgVList[1].SetVolumeLeftIndex(volumeLeftIndex);
            volumeRightIndex = -1;
            mUsImgVList[0].SetVolumeRightIndex(volumeRightIndex);
            OnCanShowBladderVol(false);
            mUsImgVList[1].StopDistancePWDiam();
            mUsImgVList[1].StopDistancePWManualDiam();
            // For CCA stenosis on view 1 the index goes to -1 before StopCCAStenosis, while view 0
            // stops first and resets afterwards.
            CCAStenosisIndex = -1;
            mUsImgVList[1].SetCCAStenosisIndex(CCAStenosisIndex);
            mUsImgVList[1].StopCCAStenosis();
            mUsImgVList[1].StopHipJoint();
            hipJointIndex = -1;
            mUsImgVList[1].SetHipJointIndex(hipJointIndex);
            mUsImgVList[1].stopOB(24);
            mUsImgVList[1].stopOB(25);
            mUsImgVList[1].stopOB(22);
            mUsImgVList[1].stopOB(23);
            mUsImgVList[1].stopOB(20);
            mUsImgVList[1].stopOB(21);
            mUsImgVList[1].stopOB(34);
            mUsImgVList[1].stopOB(35);
            mUsImgVList[1].stopOB(36);
            mUsImgVList[1].stopOB(37);
            mUsImgVList[1].setAFI(false);
            mUsImgVList[1].stopOB(58);
            mUsImgVList[1].stopOB(57);
            mUsImgVList[1].stopOB(59);
            mUsImgVList[1].stopOB(60);
            mUsImgVList[1].stopOB(61);
            mUsImgVList[1].stopOB(62);
            mUsImgVList[1].stopOB(63);
            mUsImgVList[1].stopOB(80);
            mUsImgVList[1].stopOB(81);
            mUsImgVList[1].stopOB(82);
            mUsImgVList[1].stopOB(83);
            mUsImgVList[1].stopOB(84);
            mUsImgVList[1].stopOB(85);
            mUsImgVList[1].stopOB(86);
            mUsImgVList[1].stopOB(87);
            mUsImgVList[1].stopOB(65);
            mUsImgVList[1].stopOB(66);
            mUsImgVList[1].stopOB(67);
            mUsImgVList[1].stopOB(68);
            mUsImgVList[1].stopOB(69);
            mUsImgVList[1].stopOB(70);
            mUsImgVList[1].stopOB(71);
            mUsImgVList[1].stopOB(72);
            mUsImgVList[1].stopOB(73);
            mUsImgVList[1].stopOB(74);
            mUsImgVList[1].stopOB(75);
            mUsImgVList[1].stopOB(76);
            mUsImgVList[1].stopOB(77);
            mUsImgVList[1].stopOB(78);
            mUsImgVList[1].stopOB(79);
            mUsImgVList[1].OBFetalAgeCounts = 0;
            FOLIndex = -1;
            mUsImgVList[1].setFOLIndex(FOLIndex);
            mUsImgVList[1].stopFOL();

            // View 5 is hidden and its PW scale-value index set to -1 before the scale value and
            // PW measurement are stopped. ClearPWMeasure comes after StopPWMeasure.
            mUsImgVList[5].SetVisible(false);
            mUsImgVList[5].SetPwScaleValueIndex(-1);
            mUsImgVList[5].StopPWScaleValue();
            mUsImgVList[5].StopPWMeasure();
            mUsImgVList[5].ClearPWMeasure();

            //4  MMode畫面
            mUsImgVList[4].StopMMeasure(false);
            mDistanceIndex = -1;
            mUsImgVList[4].SetMDistanceIndex(mDistanceIndex);
            mUsImgVList[4].SetVisible(false);
            mUsImgVList[4].StopPWMeasure();
            mUsImgVList[4].StopMVentricleMeasure();
            mUsImgVList[4].StopCardiacLAAORatio();

            // Hiding the LVOT table and restoring the resource hint in its cm box means it opens
            // showing the hint next time, not a stale value.
            mLVOTEditTable.Visible = false;
            mLVOTEditTable.watermarkTextBox_cm.SetDefaultText(Properties.Resources.cardiac_lvot_edit_hint);
            // Cardiac codes 28 and 29 belong to view 1, and codes 30 and 31 plus the IMT line
            // belong to view 0. These match the two branches at the end of the screen-number
            // overload.
            mUsImgVList[1].StopCardiac(29);
            mUsImgVList[1].StopCardiac(28);
            mUsImgVList[0].StopCardiac(31);
            mUsImgVList[0].StopCardiac(30);
            mUsImgVList[0].StopIMTLine();
            // Called last, after every view has been cleared, with the same arguments the other
            // overload uses.
            DualFreezeUIStatus(true, -1);

        }

        /// <summary>
        /// nScrMode is used directly as the index into mUsImgVList. The common steps run for any
        /// index, but the volume and cardiac branches act only for 0 or 1; any other value skips
        /// them. This overload also clears annotations, which the parameterless one does not.
        /// </summary>
        private void ClearMeasurement(int nScrMode) //雙螢幕的清除測量
        {

            //'ret(1)=0 場景模式
            //'ret(2)=0 B1
            mUsImgVList[nScrMode].StopAnnotate();
            // The annotation index is reset through the shared field, the same way as every other
            // tool below.
            annotateIndex = -1;
            mUsImgVList[nScrMode].SetAnnotateIndex(annotateIndex);


            //'ret(3-4)=0 B2
            mUsImgVList[nScrMode].StopDistance();
            distanceIndex = -1;
            mUsImgVList[nScrMode].SetDistanceIndex(distanceIndex);

            //'ret(5-6)=0 B3
            mUsImgVList[nScrMode].StopEllipse();
            ellipseIndex = -1;
            mUsImgVList[nScrMode].SetEllipseIndex(ellipseIndex);

            //'ret(7-8)=0 B4
            mUsImgVList[nScrMode].StopMark();
            markIndex = -1;
            mUsImgVList[nScrMode].SetMarkIndex(markIndex);

            //'ret(9-10)=0 B5
            mUsImgVList[nScrMode].StopArrow();
            arrowIndex = -1;
            mUsImgVList[nScrMode].SetArrowIndex(arrowIndex);

            //'ret(11-12)=0 B6
            mUsImgVList[nScrMode].StopAngle();
            angleIndex = -1;
            mUsImgVList[nScrMode].SetAngleIndex(angleIndex);

            //'ret(13-14)=0 B7
            mUsImgVList[nScrMode].StopAdjPolygon();
            adjPolygonIndex = -1;
            mUsImgVList[nScrMode].SetAdjPolygonIndex(adjPolygonIndex);

            //'ret(15-16)=0 B8
            mUsImgVList[nScrMode].StopPolygon();
            polygonIndex = -1;
            mUsImgVList[nScrMode].SetPolygonIndex(polygonIndex);

            //'ret(20-21)=0 B9
            mUsImgVList[nScrMode].StopHipJoint();
            hipJointIndex = -1;
            mUsImgVList[nScrMode].SetHipJointIndex(hipJointIndex);

            //'ret(22-23)=0 B10
            CCAStenosisIndex = -1;
            mUsImgVList[nScrMode].SetCCAStenosisIndex(CCAStenosisIndex);
            mUsImgVList[nScrMode].StopCCAStenosis();


            //'ret(24)=0 停止胎兒生物計測EFW
            mUsImgVList[nScrMode].stopOB(24);


            //EFW生物計測**停止子項選單
            mUsImgVList[nScrMode].stopOB(25);

            //'ret(26)=0 停止胎兒生物計測BPD
            mUsImgVList[nScrMode].stopOB(22);
            mUsImgVList[nScrMode].stopOB(23);
            //'BPD生物計測**停止子項選單

            //'ret(28)=0 停止胎兒生物計測AC
            mUsImgVList[nScrMode].stopOB(20);
            //'AC生物計測**停止子項選單
            mUsImgVList[nScrMode].stopOB(21);
            //'ret(30)=0 暫停胎兒生物計測FL
            mUsImgVList[nScrMode].pauseOB(34);
            //'FL生物計測**暫停子項選單
            mUsImgVList[nScrMode].pauseOB(35);

            //'ret(32)=0 暫停胎兒生物計測AFI
            mUsImgVList[nScrMode].pauseOB(36);
            mUsImgVList[nScrMode].pauseOB(37);
            //'AFI生物計測**停止子項選單
            mUsImgVList[nScrMode].setAFI(false);
            //'ret(34)=0 停止胎兒生物計測 股骨長FL
            mUsImgVList[nScrMode].stopOB(58);


            //'ret(35)=0 停止胎兒生物計測HC
            mUsImgVList[nScrMode].stopOB(57);

            //'ret(36)=0 停止胎兒生物計測 CER
            mUsImgVList[nScrMode].stopOB(59);

            //'ret(37)=0 停止胎兒生物計測 AFI
            mUsImgVList[nScrMode].stopOB(60);

            //'ret(38)=0 停止胎兒生物計測 BPD
            mUsImgVList[nScrMode].stopOB(61);
            //'ret(39)=0 停止胎兒生物計測 BPD
            mUsImgVList[nScrMode].stopOB(62);
            //'ret(40)=0 停止胎兒生物計測 ONDS
            mUsImgVList[nScrMode].stopOB(63);

            //'ret(41)=0 停止胎兒生物計測 EFW
            mUsImgVList[nScrMode].stopOB(80);

            //'ret(42)=0 停止胎兒生物計測 EFW
            mUsImgVList[nScrMode].stopOB(81);


            //'ret(43)=0 停止胎兒生物計測 ILV
            mUsImgVList[nScrMode].stopOB(82);

            //'ret(44)=0 停止胎兒生物計測 INT
            mUsImgVList[nScrMode].stopOB(83);

            //'ret(45)=0 停止胎兒生物計測 TAP
            mUsImgVList[nScrMode].stopOB(84);

            //'ret(46)=0 停止胎兒生物計測 HP
            mUsImgVList[nScrMode].stopOB(85);

            //'ret(47)=0 停止胎兒生物計測 DUCT
            mUsImgVList[nScrMode].stopOB(86);

            //'ret(48)=0 停止胎兒生物計測 CC
            mUsImgVList[nScrMode].stopOB(87);

            //'ret(49)=0 停止胎兒生物計測 CER
            mUsImgVList[nScrMode].stopOB(65);

            //'ret(50)=0 停止胎兒生物計測 LVW
            mUsImgVList[nScrMode].stopOB(66);

            //O / ret(51) = 0 停止胎兒生物計測 RVW
            mUsImgVList[nScrMode].stopOB(67);

            //'ret(52)=0 停止胎兒生物計測 TV-IVS
            mUsImgVList[nScrMode].stopOB(68);
            //'ret(53)=0 停止胎兒生物計測 IVS
            mUsImgVList[nScrMode].stopOB(69);
            //'ret(54)=0 停止胎兒生物計測 ATR
            mUsImgVList[nScrMode].stopOB(70);

            //'ret(55)=0 停止胎兒生物計測 PTR
            mUsImgVList[nScrMode].stopOB(71);

            //'ret(56)=0 停止胎兒生物計測 LIAO
            mUsImgVList[nScrMode].stopOB(72);
            //'ret(57)=0 停止胎兒生物計測 RIAO
            mUsImgVList[nScrMode].stopOB(73);

            //'ret(58)=0 停止胎兒生物計測 LVOT
            mUsImgVList[nScrMode].stopOB(74);
            //'ret(59)=0 停止胎兒生物計測 菱鈍化
            mUsImgVList[nScrMode].stopOB(75);

            //'ret(60)=0 停止胎兒生物計測 RVOT
            mUsImgVList[nScrMode].stopOB(76);
            //'ret(61)=0 停止胎兒生物計測 PSPV
            mUsImgVList[nScrMode].stopOB(77);

            //'ret(62)=0 停止胎兒生物計測 PV-TAnnular
            mUsImgVList[nScrMode].stopOB(78);

            //'ret(63)=0 停止胎兒生物計測 PV-WEIGHT
            mUsImgVList[nScrMode].stopOB(79);
            // The fetal age count is reset after all OB item codes on this view have been stopped
            // or paused.
            mUsImgVList[nScrMode].OBFetalAgeCounts = 0;
            // Here DualFreezeUIStatus runs before FOL, volume, PW diameter and cardiac items are
            // cleared, not at the end as in the other overload.
            DualFreezeUIStatus(true, -1);
            // These checks only write to the console; nothing else in this method reads
            // obMidLateisMeasuring.
            if (mUsImgVList[0].obMidLateisMeasuring)
                Console.WriteLine("a");
            if (mUsImgVList[1].obMidLateisMeasuring)
                Console.WriteLine("b");

            // Same index-then-stop order for FOL as in the parameterless overload.
            FOLIndex = -1;
            mUsImgVList[nScrMode].setFOLIndex(FOLIndex);
            mUsImgVList[nScrMode].stopFOL();

            // Screen 0 clears the right volume and screen 1 clears the left one. Both branches
            // switch bladder volume off on views 0 and 1, so clearing either screen removes the
            // bladder volume display from both.
            if (nScrMode == 0)
            {
                mUsImgVList[nScrMode].StopVolumeRight();
                volumeRightIndex = -1;
                mUsImgVList[nScrMode].SetVolumeRightIndex(volumeRightIndex);
                mUsImgVList[0].ToggleBladderVolume(false);
                mUsImgVList[1].ToggleBladderVolume(false);
            }
            else if (nScrMode == 1)
            {
                mUsImgVList[nScrMode].StopVolumeLeft();
                volumeLeftIndex = -1;
                mUsImgVList[nScrMode].SetVolumeLeftIndex(volumeLeftIndex);
                mUsImgVList[0].ToggleBladderVolume(false);
                mUsImgVList[1].ToggleBladderVolume(false);
            }

            // PW diameter measurements, automatic and manual, are stopped for any screen number,
            // not only 0 or 1.
            mUsImgVList[nScrMode].StopDistancePWDiam();
            mUsImgVList[nScrMode].StopDistancePWManualDiam();

            // Cardiac items are split per screen: codes 28 and 29 for screen 1, and codes 30 and
            // 31 plus the IMT line for screen 0, the same split the parameterless overload
            // applies.
            if (nScrMode == 1)
            {
                mUsImgVList[nScrMode].StopCardiac(29);
                mUsImgVList[nScrMode].StopCardiac(28);
            }
            else if (nScrMode == 0)
            {
                mUsImgVList[nScrMode].StopCardiac(31);
                mUsImgVList[nScrMode].StopCardiac(30);
                mUsImgVList[nScrMode].StopIMTLine();
            }
        }
    }
}
