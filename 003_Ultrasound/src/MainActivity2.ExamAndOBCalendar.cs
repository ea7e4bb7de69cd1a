/*
 * Ends or restarts an exam, maps keyboard shortcuts to scan controls, steps through hip-joint
 * measurement, and runs the obstetric date, gestational-age and fetal-weight calculations shown in
 * the OB tables. For dates, CalendarTableConfirm_Click parses the three calendar text boxes into
 * formattedDate_LMP or formattedDate_EDD as an "MM/dd/yyyy" string. SetOBLMPEDDinOBEarly or
 * SetOBLMPEDDinOBMidLate then parse that string back and fill the LMP, EDD, DOC and GA labels.
 * SetEarlyFetalAge and SetMidLateFetalAge read obParamsCache into the shared ageArrayList and
 * OBValueArrayList slots, average the ages into the AUA label, and, for mid-late, build a letter
 * combination that picks a calculateEFW formula. The two end-exam handlers share one teardown
 * sequence and each guards itself with its own click counter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;


using Microsoft.Win32;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.UsImageView;

namespace  Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        #region ButtonClick
        /// <summary>
        /// Tears down the live scan and saves the exam on the same patient record. It stops timers
        /// and the imaging library, clears AI and measurement state, stores the exam duration in
        /// curPM, writes the patient info, and returns to the calling form. num_keep_exam_click is
        /// reset only on the last line, so if any step throws, the counter stays at 1 and later
        /// clicks are ignored.
        /// </summary>
        public void Button_KeepExam_Click(object sender, EventArgs e)
        {
            // A click that arrives while the counter is above zero returns at once, so the
            // teardown runs one time per press.
            if (num_keep_exam_click > 0) return;
            num_keep_exam_click++;

            AddToastLabel(Properties.Resources.scan_stop);

            // The EF freeze screen is switched back to dual mode before the scan is torn down.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                split_screen_Click(false, true, UIFeature.ScreenMode.MODE_DUAL);
            }

            // Teardown runs in this order: loop timer, EndExam on every image view, PW measurement
            // timer, and then the library itself. Freeze state and the button text are then reset
            // to the unfrozen look.
            timer_loop.Stop();
            mUsImgVList.ForEach(usImgV => usImgV.EndExam());
            timer_PW_Measure.Stop();
            LibManager.libTermination();
            bIsFreeze = false;
            button_Freeze.Text = Properties.Resources.freeze;
            mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);
            mAIMode.Clear();

            ClearMeasurement();

            // Duration is the current time minus the exam's stored start time, in
            // AndroidSystem.currentTimeMillis units. For example, a start of 1,000,000 and a now
            // of 1,600,000 give 600,000, which is ten minutes if both are in milliseconds.
            long now = AndroidSystem.currentTimeMillis();
            long create = DeviceConnActivity.curPM.get_startTime();
            long duration = now - create;
            DeviceConnActivity.curPM.set_duration(duration);

            // The record for the current patient id is rewritten from curPM, which by now carries
            // the duration just set.
            PatientInfo patientInfo = new PatientInfo();
            long pId = DeviceConnActivity.curPM.get_patientId();
            patientInfo.updatePatientInfo(pId, DeviceConnActivity.curPM);

            // Per-exam display flags are cleared so the next exam starts with the center line off,
            // PW mode off and no split-screen copy or load pending.
            mUsImgVList[0].isCenterLineOn = false;
            nIsPWmode = 0;
            UsImageView.isCopiedToSplit2Screen = false;
            UsImageView.isLoadedToSplit2Screen = false;

            // The form switch and the clearing of scan mode happen only when a calling form was
            // recorded; otherwise this form stays in front.
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
                DeviceConnActivity.isScanMode = false;
            }

            num_keep_exam_click = 0;
        }

        /// <summary>
        /// Runs the same teardown and save as Button_KeepExam_Click, with a different toast.
        /// Afterwards it also creates a fresh current patient, so the next exam starts on a new
        /// record. It uses its own guard counter, num_create_exam_click.
        /// </summary>
        public void Button_CreateExam_Click(object sender, EventArgs e)
        {
            if (num_create_exam_click > 0) return;
            num_create_exam_click++;

            AddToastLabel(Properties.Resources.end_exam_success);

            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                split_screen_Click(false, true, UIFeature.ScreenMode.MODE_DUAL);
            }

            timer_loop.Stop();
            mUsImgVList.ForEach(usImgV => usImgV.EndExam());
            timer_PW_Measure.Stop();
            LibManager.libTermination();
            bIsFreeze = false;
            button_Freeze.Text = Properties.Resources.freeze;
            mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);
            mAIMode.Clear();

            ClearMeasurement();

            long now = AndroidSystem.currentTimeMillis();
            long create = DeviceConnActivity.curPM.get_startTime();
            long duration = now - create;
            DeviceConnActivity.curPM.set_duration(duration);

            PatientInfo patientInfo = new PatientInfo();
            long pId = DeviceConnActivity.curPM.get_patientId();
            patientInfo.updatePatientInfo(pId, DeviceConnActivity.curPM);
            // The new patient id is the current id plus one; for example, patient 41 is saved
            // first, then patient 42 is created. updatePatientInfo must come first so the finished
            // exam is stored before the new record exists.
            patientInfo.createCurrentPatient(DeviceConnActivity.curPM.get_patientId() + 1);

            mUsImgVList[0].isCenterLineOn = false;
            nIsPWmode = 0;
            UsImageView.isCopiedToSplit2Screen = false;
            UsImageView.isLoadedToSplit2Screen = false;

            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
                DeviceConnActivity.isScanMode = false;
            }

            num_create_exam_click = 0;
        }

        /// <summary>
        /// Only shows the dialog and brings it to front; passing false does nothing and does not
        /// hide it.
        /// </summary>
        private void showHipJointDialog(bool show)
        {
            if (show)
            {
                mHipJointDialog.Visible = true;
                mHipJointDialog.BringToFront();
            }
        }
        #endregion


        #region Process
        /// <summary>
        /// Keyboard shortcuts for the scan screen. Every key is ignored while any listed overlay,
        /// table, dialog, annotation text box, preset panel or registry view is visible, so typing
        /// into those doesn't drive scan controls.
        /// </summary>
        private void MainActivity2_KeyDown(object sender, KeyEventArgs e)
        {
            if (mBodymarkSelectView.Visible || MenuView.Visible || AboutView.Visible ||
                mEFTable.Visible || mBSATable.Visible || mVentricleMeasureTable.Visible || mCalendarTable.Visible ||
                mOBEarlyTable.Visible || mOBMidLateTable.Visible || mLVOTEditTable.Visible || mOBFelineTable.Visible || mOBCanineTable.Visible ||
                mEndExamView.Visible || mOBBovineTable.Visible || mOBOvineTable.Visible || mOBPorcineTable.Visible ||
                mOBEarlyTable.Visible || mHipJointDialog.Visible ||
                mInvalidWiFiWarningView.Visible || mWiFiConfirmView.Visible || mDisconnectDialogView.Visible || mProbeConnectionImprovementNotificationView.Visible || mPresetChangeMessageView.Visible || mPanelPreset.Visible || mUsImgVList[0].textBox_annotation.Visible || mShareScreenView.Visible || RegRW.Visible) return;

            // Mode, gain, frequency and screenshot shortcuts apply only in live imaging; while
            // frozen, only Space below does anything.
            if (!bIsFreeze)
            {
                // This return leaves the whole handler, so while TGC is shown in live mode even
                // Space is ignored.
                if (isShowTgc) return;

                // A mode key (B, C, M, W, D) fires only when its button's text color is exactly
                // RGB(200, 200, 200). The color serves as the state check, so a button drawn in
                // any other color ignores its key.
                if (e.KeyCode == Keys.B && button_B.ForeColor == Color.FromArgb(200, 200, 200))
                {
                    button_B.PerformClick();
                }
                if (e.KeyCode == Keys.C && button_CF.ForeColor == Color.FromArgb(200, 200, 200))
                {
                    button_CF.PerformClick();
                }
                if (e.KeyCode == Keys.M && button_M.ForeColor == Color.FromArgb(200, 200, 200))
                {
                    button_M.PerformClick();
                }
                if (e.KeyCode == Keys.W && button_PW.ForeColor == Color.FromArgb(200, 200, 200))
                {
                    button_PW.PerformClick();
                }
                if (e.KeyCode == Keys.D && button_PD.ForeColor == Color.FromArgb(200, 200, 200))
                {
                    button_PD.PerformClick();
                }

                // Key 1, on the top row or the keypad, prefers PW gain when that button is visible
                // and otherwise falls back to B-mode gain; with neither visible it does nothing.
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
                {
                    if (button_PW_Gain.Visible)
                    {
                        button_PW_Gain.PerformClick();
                    }
                    else if (button_Gain.Visible)
                    {
                        button_Gain.PerformClick();
                    }
                }

                if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
                {
                    if (button_Freq.Visible)
                    {
                        button_Freq.PerformClick();
                    }
                }

                if (e.KeyCode == Keys.S && pictureBox_screenShot.Visible)
                {
                    pictureBox_screenShot_Click(this, EventArgs.Empty);
                }
            }

            // Space toggles freeze in both live and frozen states. In WinForms a focused Button
            // also clicks on Space by itself, so when the freeze button has focus, focus is moved
            // to button_invalid first to keep one press to one toggle.
            if (e.KeyCode == Keys.Space)
            {
                if (button_Freeze.Focused)
                {
                    button_invalid.Focus();
                }
                button_Freeze.PerformClick();
            }
        }

        /// <summary>
        /// isUsingPrinter is true only while the screenshot handler runs plus a 200 ms sleep on the
        /// UI thread. pictureBox_screenShot_Click and anything it triggers in that window see the
        /// printer flag set.
        /// </summary>
        private void pictureBox_printer_Click(object sender, EventArgs e)
        {
            isUsingPrinter = true;
            pictureBox_screenShot_Click(sender, e);
            Thread.Sleep(200);
            isUsingPrinter = false;
        }
        /// <summary>
        /// Same printer path as pictureBox_printer_Click, but it returns without capturing while a
        /// video is being made.
        /// </summary>
        private void FreezeLeftView_PrinterClick(object sender, EventArgs e)
        {
            if (isMakingVideo)
            {
                return;
            }

            isUsingPrinter = true;
            pictureBox_screenShot_Click(sender, e);
            Thread.Sleep(200);
            isUsingPrinter = false;
        }

        /// <summary>
        /// Moves hip-joint measurement to the next step on the active view: index 1 when
        /// left-screen measure is on, else index 0. With hipJointMaxNum 4 and current index 2, the
        /// next index 3 is below 4, so step 3 starts with direction 0. From index 3, the next index
        /// 4 is not below 4, so the index stays at 3 and only the direction of that last step is
        /// set.
        /// </summary>
        private void HipJointDialogLeft_Click()
        {
            int i = FreezeLeftView.isLeftScrMeasureOn ? 1 : 0;
            hipJointIndex = mUsImgVList[i].GetHipJointIndex() + 1;
            if (hipJointIndex < mUsImgVList[i].hipJointMaxNum)
            {
                mUsImgVList[i].SetHipJointIndex(hipJointIndex);
                mUsImgVList[i].StartHipJoint(0);
            }
            else//last index
            {
                hipJointIndex = mUsImgVList[i].hipJointMaxNum - 1;
                mUsImgVList[i].SetHipJointDirection(hipJointIndex, 0);
            }
        }

        /// <summary>
        /// Mirror of HipJointDialogLeft_Click that starts the next step, or sets the last step's
        /// direction, with value 1 instead of 0. hipJointIndex is shared between both handlers.
        /// </summary>
        private void HipJointDialogRight_Click()
        {
            int i = FreezeLeftView.isLeftScrMeasureOn ? 1 : 0;
            hipJointIndex = mUsImgVList[i].GetHipJointIndex() + 1;
            if (hipJointIndex < mUsImgVList[i].hipJointMaxNum)
            {
                mUsImgVList[i].SetHipJointIndex(hipJointIndex);
                mUsImgVList[i].StartHipJoint(1);
            }
            else//last index
            {
                hipJointIndex = mUsImgVList[i].hipJointMaxNum - 1;
                mUsImgVList[i].SetHipJointDirection(hipJointIndex, 1);
            }
        }
        // Ventricle Measurement Table 
        //BDM-973 VentricleSizeExpand

        public void VentricleMeasureTableExpand_Click()
        {

            // Each call flips the expand flag, re-lays out the table for the new state and
            // invalidates it so it repaints at its new size.
            isVentricleMeasureTableExpand = !isVentricleMeasureTableExpand;
            VentricleMeasureTableInitialization(isVentricleMeasureTableExpand);
            mVentricleMeasureTable.Invalidate();

            Console.WriteLine("VentricleMeasureTable's pictureBox_arrow is clicked");
            Console.WriteLine("isVentricleMeasureTableExpand: " + isVentricleMeasureTableExpand.ToString());
        }
        /// <summary>
        /// Opens the BSA table on top, so its input is entered over the ventricle table.
        /// </summary>
        public void VentricleMeasureTableDialogueInput_Click()
        {
            mBSATable.Visible = true;
            mBSATable.BringToFront();
        }

        //TableView - Calendar Table
        public void CalendarTableLMPStatus_Click()
        {
            // Selects LMP entry; CalendarTableConfirm_Click reads isLMPnow to decide whether the
            // typed date is an LMP or an EDD.
            isLMPnow = true;

            CalendarTableLMPEDDStatus_pictureBoxImage(isLMPnow);

            Console.WriteLine("pictureBox_LMP_status is clicked");
            Console.WriteLine("isLMPnow: " + isLMPnow.ToString());

        }

        public void CalendarTableEDDStatus_Click()
        {
            // Selects EDD entry; the typed date will be taken as due date and LMP derived from it.
            isLMPnow = false;

            CalendarTableLMPEDDStatus_pictureBoxImage(isLMPnow);

            Console.WriteLine("pictureBox_EDD_status is clicked");
            Console.WriteLine("isLMPnow: " + isLMPnow.ToString());


        }


        /// <summary>
        /// Keeps the two status images exclusive, like radio buttons: the selected one shows the
        /// checked image and the other the default image. The parameter shadows the field of the
        /// same name.
        /// </summary>
        public void CalendarTableLMPEDDStatus_pictureBoxImage(bool isLMPnow)
        {
            if (isLMPnow)
            {
                mCalendarTable.pictureBox_LMP_status.BackgroundImage = global::Ultrasound.Properties.Resources.icon___check_box_circle_green_checked;
                mCalendarTable.pictureBox_EDD_status.BackgroundImage = global::Ultrasound.Properties.Resources.icon___check_box_circle_green_Default;
            }
            else
            {
                mCalendarTable.pictureBox_LMP_status.BackgroundImage = global::Ultrasound.Properties.Resources.icon___check_box_circle_green_Default;
                ;
                mCalendarTable.pictureBox_EDD_status.BackgroundImage = global::Ultrasound.Properties.Resources.icon___check_box_circle_green_checked;

            }
        }


        // BDM-831 OB text-input improvements for LMP and EDD 

        public void CalendarTableConfirm_Click()
        {
            // Both branches are identical except that the date goes to formattedDate_LMP or
            // formattedDate_EDD. If any text box is empty or not an integer, the invariant-culture
            // parse fails, the empty-input toast shows, and the boxes are cleared. If all three
            // parse but the date doesn't exist, the catch shows the not-exist toast with
            // month/day/year as typed, clears the boxes and leaves the table open.
            if (true == isLMPnow) // Input LMP date
            {
                int year;
                int month;
                int day;

                //BDM-831 2023/12/15  需增加日期不存在時的防呆機制
                if (int.TryParse(mCalendarTable.textBox_year_val.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out year) &&
                    int.TryParse(mCalendarTable.textBox_month_val.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out month) &&
                    int.TryParse(mCalendarTable.textBox_day_val.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out day))
                {

                    try
                    {
                        // The DateTime constructor rejects impossible dates with an exception,
                        // which the catch turns into the toast. 2024/2/29 is valid because 2024 is
                        // a leap year, while 2023/2/29 throws.
                        DateTime date = new DateTime(year, month, day);
                        // Stored as MM/dd/yyyy, for example 03/05/2024 for 5 March 2024.
                        // SetOBLMPEDDin* parse with the same pattern, so the two formats must stay
                        // in step.
                        formattedDate_LMP = date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); // 格式化日期为 "mm/dd/yyyy"
                        Console.WriteLine("The input date " + formattedDate_LMP + " is exist");
                        // BDM-831
                        if (mUIFeature.isOBMidLate())
                        {
                            // For the mid-late table, the expand state and layout are set before
                            // the dates are filled in; the early branch below fills the dates
                            // first and lays out afterwards.
                            isOBMidLateTableExpand = true;  // BDM-973 VentricleSizeExpand
                            // BDM-973 OB_VentricleSize_exlcudeStiffExpand_20231201
                            OBMidLateTable_RelatedStatusInitialization(isOBMidLateTableExpand);

                            mOBMidLateTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
                            SetOBLMPEDDinOBMidLate(isLMPnow, formattedDate_LMP);
                        }else if (mUIFeature.isOBEarly())
                        {
                            // BDM-831
                            // BDM-973 OB_VentricleSize_exlcudeStiffExpand_20231201
                            isOBEarlyTableExpand = true;
                            OBEarlyTable_RelatedStatusInitialization(isOBEarlyTableExpand);

                            SetOBLMPEDDinOBEarly(isLMPnow, formattedDate_LMP);
                            mOBEarlyTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
                            

                        }
                        
                        // 清空兩個 textBox
                        mCalendarTable.ClearAndResetAllTextBoxesInCalendarTable();
                        // The table is hidden and isCalendarTableShow cleared only on a valid
                        // date; on either error path it stays visible for re-entry.
                        mCalendarTable.Hide();
                        // BDM-831
                        isCalendarTableShow = false;
                    }
                    catch (Exception)
                    {
                        AddToastLabel(Properties.Resources.ob_input_not_exit + mCalendarTable.textBox_month_val.Text + "/" + mCalendarTable.textBox_day_val.Text + "/" + mCalendarTable.textBox_year_val.Text);
                        mCalendarTable.ClearAndResetAllTextBoxesInCalendarTable();
                    }
                }
                else
                {
                    AddToastLabel(Properties.Resources.ob_input_empty);
                    mCalendarTable.ClearAndResetAllTextBoxesInCalendarTable();
                }
            }
            else // Input EDD date
            {
                int year;
                int month;
                int day;

                //BDM-831 2023/12/15  需增加日期不存在時的防呆機制
                if (int.TryParse(mCalendarTable.textBox_year_val.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out year) &&
                    int.TryParse(mCalendarTable.textBox_month_val.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out month) &&
                    int.TryParse(mCalendarTable.textBox_day_val.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out day))
                {
                    try
                    {
                        DateTime date = new DateTime(year, month, day);
                        // EDD is stored in the same MM/dd/yyyy form as the LMP, and the same OB
                        // table update below derives the LMP from it.
                        formattedDate_EDD = date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); // 格式化日期为 "mm/dd/yyyy"
                        Console.WriteLine("The input date " + formattedDate_EDD + " is exist");
                        // BDM-831
                        if (mUIFeature.isOBMidLate())
                        {
                            isOBMidLateTableExpand = true;  // BDM-973 VentricleSizeExpand
                                                            // BDM-973 OB_VentricleSize_exlcudeStiffExpand_20231201
                            OBMidLateTable_RelatedStatusInitialization(isOBMidLateTableExpand);

                            //BDM-973 VentricleSizeExpand
                            mOBMidLateTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
                            SetOBLMPEDDinOBMidLate(isLMPnow, formattedDate_EDD);
                        }
                        else if (mUIFeature.isOBEarly())
                        {
                            // BDM-831
                            // BDM-973 OB_VentricleSize_exlcudeStiffExpand_20231201
                            isOBEarlyTableExpand = true;
                            OBEarlyTable_RelatedStatusInitialization(isOBEarlyTableExpand);

                            SetOBLMPEDDinOBEarly(isLMPnow, formattedDate_EDD);
                            mOBEarlyTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
                        }

                        // 清空兩個 textBox
                        mCalendarTable.ClearAndResetAllTextBoxesInCalendarTable();
                        mCalendarTable.Hide();
                        // BDM-831
                        isCalendarTableShow = false;
                    }
                    catch (Exception)
                    {
                        AddToastLabel(Properties.Resources.ob_input_not_exit + mCalendarTable.textBox_month_val.Text + "/" + mCalendarTable.textBox_day_val.Text + "/" + mCalendarTable.textBox_year_val.Text);
                        mCalendarTable.ClearAndResetAllTextBoxesInCalendarTable();
                    }
                }
                else
                {
                    AddToastLabel(Properties.Resources.ob_input_empty);
                    mCalendarTable.ClearAndResetAllTextBoxesInCalendarTable();
                }
            }
        }

        /// <summary>
        /// Only clears the show flag; it does not clear the text boxes or hide the table here.
        /// </summary>
        public void CalendarTableCancel_Click()
        {
            // BDM-831
            isCalendarTableShow = false;
        }
        /// <summary>
        /// Early-OB age update. All four age slots are reset to "---", then only the CRL (type 24,
        /// slot 0) or GS (type 25, slot 1) entry from the cache is written, so the AUA average
        /// reflects just the type passed in. For example, a CRL AgeW of "9.5" gives sum 9.5 and
        /// count 1, so 9W and ceil(0.5×7)=4D, shown as 9W 4D.
        /// </summary>
        private void SetEarlyFetalAge(int obType)
        {
            if (!mUIFeature.isOBEarly())
            {
                return;
            }
            ageArrayList[0] = "---";
            ageArrayList[1] = "---";
            ageArrayList[2] = "---";
            ageArrayList[3] = "---";

            // With no cache entry for this type, the slots stay reset and the table labels keep
            // their previous text.
            Sources.Model.OBParamsCache.Entry obParam = obParamsCache.Get(obType);
            if (obParam == null)
            {
                return;
            }
            // Any type other than 24 or 25 writes nothing, leaving every slot as "---", so the
            // average step below finds a count of 0 and returns.
            switch (obType)
            {
                case 24: // CRL
                    mOBEarlyTable.label_CRL_GA.Text = obParam.AgeWD;
                    ageArrayList[0] = obParam.AgeW;
                    mOBEarlyTable.label_CRL_val.Text = (obParam.Value) + " cm";
                    mOBEarlyTable.label_CRL_EDD.Text = obParam.Edd;
                    break;

                case 25: // GS
                    mOBEarlyTable.label_GS_GA.Text = obParam.AgeWD;
                    ageArrayList[1] = obParam.AgeW;
                    mOBEarlyTable.label_GS_val.Text = (obParam.Value) + " cm";
                    mOBEarlyTable.label_GS_EDD.Text = obParam.Edd;
                    break;
            }

            double sum = 0;
            int count = 0;
            foreach (string age in ageArrayList)
            {
                // Placeholders are skipped by ordinal comparison, and any slot text that doesn't
                // parse as a number is also skipped without counting.
                if (string.Equals(age, "---", StringComparison.Ordinal))
                {
                    continue;
                }

                if (double.TryParse(age, NumberStyles.Any, CultureInfo.InvariantCulture, out double ageValue))
                {
                    count++;
                    sum += ageValue;
                }
            }

            // Returning here leaves the AUA label unchanged rather than showing a division by
            // zero.
            if (count == 0)
            {
                return;
            }

            double averageAge = sum / count;

            // The week fraction converts to days rounded up. 10.3 gives 10 weeks and ceil(2.1)=3
            // days, shown as 10W 3D. 10.95 gives ceil(6.65)=7 days, which the check below turns
            // into 11W 0D.
            int weeks = (int)Math.Floor(averageAge);
            int days = (int)Math.Ceiling((averageAge - Math.Floor(averageAge)) * 7);
            if (days == 7)
            {
                weeks++;
                days = 0;
            }

            mOBEarlyTable.label_GA_AUA_val.Text = weeks.ToString() + "W " + days.ToString() + "D";
        }

        /// <summary>
        /// Fills the early table from one date. Given an LMP, EDD is LMP+280 days and DOC is
        /// LMP+14; given an EDD, LMP is EDD−280 and DOC is EDD−266. GA is measured from the LMP to
        /// now in both cases. For example, LMP 01/01/2024 gives EDD 10/07/2024 and DOC 01/15/2024.
        /// A string not in MM/dd/yyyy raises FormatException, which is only logged, and the labels
        /// stay as they were.
        /// </summary>
        private void SetOBLMPEDDinOBEarly(bool isLMPnow, string fieldDate)
        {
            string format = "MM/dd/yyyy";
            try
            {

                DateTime currentDate = DateTime.Now;

                //驗證選取日期有效性並轉換
                DateTime fieldDate1 = DateTime.ParseExact(fieldDate, format, CultureInfo.InvariantCulture);

                if (isLMPnow)
                {
                    // The displayed LMP comes from the formattedDate_LMP field rather than the
                    // fieldDate parameter; the caller passes that same field.
                    mOBEarlyTable.label_LMP_val.Text = formattedDate_LMP;

                    DateTime edd = fieldDate1.AddDays(280);
                    mOBEarlyTable.label_EDD_val.Text = edd.ToString(format);

                    DateTime doc = fieldDate1.AddDays(14);
                    mOBEarlyTable.label_DOC_val.Text = doc.ToString(format);

                    // DateTime.Now carries the time of day while the parsed date is midnight, so
                    // the difference has a fraction. For example, 45.5 days gives 6.5 weeks, which
                    // becomes 6W and ceil(3.5)=4D. An LMP in the future gives negative weeks; −0.5
                    // gives −1W 4D.
                    TimeSpan difference = currentDate - fieldDate1;
                    float weeks = (float)difference.TotalDays / 7;

                    int completeWeeks = (int)Math.Floor(weeks);
                    int completeDays = (int)Math.Ceiling((weeks - Math.Floor(weeks)) * 7);

                    if (completeDays == 7)
                    {
                        completeWeeks++;
                        completeDays = 0;
                    }
                    mOBEarlyTable.label_GA_EDD_val.Text = $"{completeWeeks}W {completeDays}D";
                }
                else
                {
                    mOBEarlyTable.label_EDD_val.Text = formattedDate_EDD;

                    // The reverse of the LMP branch: the same 280-day span counted back from the
                    // EDD, with DOC two weeks after that derived LMP.
                    DateTime lmp = fieldDate1.AddDays(-280);
                    mOBEarlyTable.label_LMP_val.Text = lmp.ToString(format);

                    DateTime doc = fieldDate1.AddDays(-280 + 14);
                    mOBEarlyTable.label_DOC_val.Text = doc.ToString(format);

                    TimeSpan difference = currentDate - lmp;
                    float weeks = (float)difference.TotalDays / 7;

                    int completeWeeks = (int)Math.Floor(weeks);
                    int completeDays = (int)Math.Ceiling((weeks - Math.Floor(weeks)) * 7);

                    if (completeDays == 7)
                    {
                        completeWeeks++;
                        completeDays = 0;
                    }

                    mOBEarlyTable.label_GA_EDD_val.Text = $"{completeWeeks}W {completeDays}D";
                }
            }
            catch (FormatException ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same date arithmetic as SetOBLMPEDDinOBEarly, writing to the mid-late table's labels.
        /// Given an LMP, EDD is LMP+280 days, DOC is LMP+14 and GA is now minus LMP. Given an EDD,
        /// LMP is EDD−280 and DOC is EDD−266. Only FormatException is caught.
        /// </summary>
        private void SetOBLMPEDDinOBMidLate(bool isLMPnow, string fieldDate)
        {
            string format = "MM/dd/yyyy";
            try
            {

                DateTime currentDate = DateTime.Now;

                //驗證選取日期有效性並轉換
                DateTime fieldDate1 = DateTime.ParseExact(fieldDate, format, CultureInfo.InvariantCulture);

                if (isLMPnow)
                {
                    mOBMidLateTable.label_LMP_val.Text = formattedDate_LMP;

                    DateTime edd = fieldDate1.AddDays(280);
                    mOBMidLateTable.label_EDD_val.Text = edd.ToString(format);

                    DateTime doc = fieldDate1.AddDays(14);
                    mOBMidLateTable.label_DOC_val.Text = doc.ToString(format);

                    TimeSpan difference = currentDate - fieldDate1;
                    float weeks = (float)difference.TotalDays / 7;

                    int completeWeeks = (int)Math.Floor(weeks);
                    int completeDays = (int)Math.Ceiling((weeks - Math.Floor(weeks)) * 7);

                    if (completeDays == 7)
                    {
                        completeWeeks++;
                        completeDays = 0;
                    }
                    mOBMidLateTable.label_GA_EDD_val.Text = $"{completeWeeks}W {completeDays}D";
                }
                else
                {
                    mOBMidLateTable.label_EDD_val.Text = formattedDate_EDD;

                    DateTime lmp = fieldDate1.AddDays(-280);
                    mOBMidLateTable.label_LMP_val.Text = lmp.ToString(format);

                    DateTime doc = fieldDate1.AddDays(-280 + 14);
                    mOBMidLateTable.label_DOC_val.Text = doc.ToString(format);

                    TimeSpan difference = currentDate - lmp;
                    float weeks = (float)difference.TotalDays / 7;

                    int completeWeeks = (int)Math.Floor(weeks);
                    int completeDays = (int)Math.Ceiling((weeks - Math.Floor(weeks)) * 7);

                    if (completeDays == 7)
                    {
                        completeWeeks++;
                        completeDays = 0;
                    }

                    mOBMidLateTable.label_GA_EDD_val.Text = $"{completeWeeks}W {completeDays}D";
                }
            }
            catch (FormatException ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// SetMidLateFetalAge
        /// </summary>
        /// <param name="obType"> OBMeaureType</param>
        private void SetMidLateFetalAge(int obType)
        {
            // Mid-late update. First it refreshes all four biometry slots, AC, BPD, FL and HC,
            // from the latest cached ages and values. Then it fills the labels for the type passed
            // in. Only those four types recompute the AUA average and the EFW; TCD, TL, FIB, HL,
            // RAD and UL just update their own row. Outside mid-late mode nothing changes.
            if (!mUIFeature.isOBMidLate())
            {
                return;
            }

            // 紀錄截至目前的obparam 最新一筆
            ageArrayList[0] = obParamsCache.GetAge(20); // AC
            // Slot order is AC, BPD, FL, HC (cache types 20, 23, 22, 21). The EFW step below maps
            // those slots to the letters A, B, F and H.
            ageArrayList[1] = obParamsCache.GetAge(23); // BPD
            ageArrayList[2] = obParamsCache.GetAge(22); // FL
            ageArrayList[3] = obParamsCache.GetAge(21); // HC

            // Determine if the latest parameter's value is within the specified range

            double ac_value = obParamsCache.GetMidLateValue(20);
            double bpd_value = obParamsCache.GetMidLateValue(23);
            double fl_value = obParamsCache.GetMidLateValue(22);
            double hc_value = obParamsCache.GetMidLateValue(21);

            // Each value counts toward EFW only inside its inclusive range; otherwise the slot
            // holds −1.0. For example, a BPD of 10.5 is above 10.2, so it drops out of the weight
            // formula, while its age in ageArrayList still counts toward AUA.
            OBValueArrayList[0] = (ac_value >= 4.6 && ac_value <= 38.1) ? ac_value : -1.0;
            OBValueArrayList[1] = (bpd_value >= 1.7 && bpd_value <= 10.2) ? bpd_value : -1.0;
            OBValueArrayList[2] = (fl_value >= 0.7 && fl_value <= 8.3) ? fl_value : -1.0;
            OBValueArrayList[3] = (hc_value >= 6.8 && hc_value <= 36) ? hc_value : -1.0;


            // Without a cache entry for this type, the method returns after the slot refresh with
            // the table labels unchanged.
            Sources.Model.OBParamsCache.Entry obParam = obParamsCache.Get(obType);
            if (obParam == null)
            {
                return;
            }

            bool isCalcualted = false;
            switch (obType)
            {
                case 20: // AC
                    mOBMidLateTable.label_AC_GA.Text = obParam.AgeWD;
                    // The slot is overwritten with this entry's AgeW, and the value check repeats
                    // the range gate for just this slot.
                    ageArrayList[0] = obParam.AgeW;
                    mOBMidLateTable.label_AC_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_AC_EDD.Text = obParam.Edd;
                    // Determine if the latest parameter's value is within the specified range
                    double ac_value2 = obParamsCache.GetMidLateValue(20);
                    OBValueArrayList[0] = (ac_value2 >= 4.6 && ac_value2 <= 38.1) ? ac_value2 : -1.0;
                    isCalcualted = true;
                    break;

                case 21: // HC
                    mOBMidLateTable.label_HC_GA.Text = obParam.AgeWD;
                    ageArrayList[3] = obParam.AgeW;
                    mOBMidLateTable.label_HC_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_HC_EDD.Text = obParam.Edd;
                    // Determine if the latest parameter's value is within the specified range
                    double hc_value2 = obParamsCache.GetMidLateValue(21);
                    OBValueArrayList[3] = (hc_value2 >= 6.8 && hc_value2 <= 36) ? hc_value2 : -1.0;
                    isCalcualted = true;
                    break;

                case 23: // BPD
                    mOBMidLateTable.label_BPD_GA.Text = obParam.AgeWD;
                    ageArrayList[1] = obParam.AgeW;
                    mOBMidLateTable.label_BPD_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_BPD_EDD.Text = obParam.Edd;
                    // Determine if the latest parameter's value is within the specified range
                    double bpd_value2 = obParamsCache.GetMidLateValue(23);
                    OBValueArrayList[1] = (bpd_value2 >= 1.7 && bpd_value2 <= 10.2) ? bpd_value2 : -1.0;
                    isCalcualted = true;
                    break;

                case 22: // FL
                    mOBMidLateTable.label_FL_GA.Text = obParam.AgeWD;
                    ageArrayList[2] = obParam.AgeW;
                    mOBMidLateTable.label_FL_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_FL_EDD.Text = obParam.Edd;
                    // Determine if the latest parameter's value is within the specified range
                    double fl_value2 = obParamsCache.GetMidLateValue(22);
                    OBValueArrayList[2] = (fl_value2 >= 0.7 && fl_value2 <= 8.3) ? fl_value2 : -1.0;
                    isCalcualted = true;
                    break;

                case 65: // TCD
                    mOBMidLateTable.label_TCD_GA.Text = obParam.AgeWD;
                    mOBMidLateTable.label_TCD_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_TCD_EDD.Text = obParam.Edd;
                    break;

                case 69: // TL
                    mOBMidLateTable.label_TL_GA.Text = obParam.AgeWD;
                    mOBMidLateTable.label_TL_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_TL_EDD.Text = obParam.Edd;
                    break;

                case 70: // FIB
                    mOBMidLateTable.label_FIB_GA.Text = obParam.AgeWD;
                    mOBMidLateTable.label_FIB_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_FIB_EDD.Text = obParam.Edd;
                    break;

                case 71: // HL
                    mOBMidLateTable.label_HL_GA.Text = obParam.AgeWD;
                    mOBMidLateTable.label_HL_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_HL_EDD.Text = obParam.Edd;
                    break;

                case 72: // RAD
                    mOBMidLateTable.label_RAD_GA.Text = obParam.AgeWD;
                    mOBMidLateTable.label_RAD_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_RAD_EDD.Text = obParam.Edd;
                    break;

                case 73: // UL
                    mOBMidLateTable.label_UL_GA.Text = obParam.AgeWD;
                    mOBMidLateTable.label_UL_Value.Text = (obParam.Value) + " cm";
                    mOBMidLateTable.label_UL_EDD.Text = obParam.Edd;
                    break;

                default:
                    break;

            }

            // Only AC, HC, BPD and FL set the flag, so the other types return here without
            // touching AUA or EFW.
            if (!isCalcualted)
            {
                return;
            }
            double sum = 0;
            int count = 0;
            foreach (string age in ageArrayList)
            {
                if (string.Equals(age, "---", StringComparison.Ordinal))
                {
                    continue;
                }

                if (double.TryParse(age, NumberStyles.Any, CultureInfo.InvariantCulture, out double ageValue))
                {
                    count++;
                    sum += ageValue;
                }
            }
            if (count == 0)
            {
                return;
            }

            //////////////////////////////////////////////////////////////

            double averageAge = sum / count;

            // Same weeks-and-days conversion as the early table: the average fraction times 7,
            // rounded up, with 7 days rolled into the next week.
            int weeks = (int)Math.Floor(averageAge);
            int days = (int)Math.Ceiling((averageAge - Math.Floor(averageAge)) * 7);
            if (days == 7)
            {
                weeks++;
                days = 0;
            }

            mOBMidLateTable.label_GA_AUA_Value.Text = weeks.ToString() + "W " + days.ToString() + "D";
            /////////////////////////////////////////////////////////////////
            string combination = string.Empty;
            // Builds the combination from in-range slots in fixed A, B, F, H order. For example,
            // AC and FL in range with BPD and HC at −1 gives "AF"; no slots in range gives an
            // empty string.
            for (int i = 0; i < OBValueArrayList.Count; i++)
            {
                if (OBValueArrayList[i] >= 0)
                {
                    switch (i)
                    {
                        case 0:
                            combination += "A";
                            break;
                        case 1:
                            combination += "B";
                            break;
                        case 2:
                            combination += "F";
                            break;
                        case 3:
                            combination += "H";
                            break;
                        default:
                            break;
                    }
                }
            }
            /////////////////////////////////////////////////////////////////

            string calculatedEFWValue = "---";

            // An entry of OBValueCombArrayList is compared only when it is no longer than the
            // combination. A match to that entry, or to specialCombination, computes the weight
            // once and stops. With no match the label shows "---".
            for (int i = 0; i < OBValueCombArrayList.Length; i++)
            {
                int len = combination.Length;
                if (OBValueCombArrayList[i].Length <= len)
                {
                    if (combination == OBValueCombArrayList[i] ||
                        combination == specialCombination)
                    {
                        double calculatedEFW = calculateEFW(combination, OBValueArrayList);
                        // Formatted with one decimal in invariant culture plus two spaces and g;
                        // for example, 1523.46 becomes "1523.5  g".
                        calculatedEFWValue = calculatedEFW.ToString("0.0", CultureInfo.InvariantCulture) + "  g";
                        break;
                    }


                }
            }

            mOBMidLateTable.label_EFW_Value.Text = calculatedEFWValue;

        }

        /// <summary>
        /// EFW calculation
        /// </summary>
        /// <param name="combination"></param>
        /// <param name="OBValueArrayList"></param>
        /// <returns></returns>
        private double calculateEFW(string combination, List<double> OBValueArrayList)
        {
            // Picks a formula by the exact combination string. Each formula computes X as the
            // base-10 logarithm of the weight and returns 10^X, with slot values used as passed
            // in. For "AF" with AC 30 and FL 6, X is 1.304+1.5843+1.1628−0.72=3.3311, giving about
            // 2143 g. Any combination the switch doesn't list returns −1.0, which the caller
            // formats as "-1.0  g".
            double calculatedEFW = -1.0;
            double X = 0.0;
            double Y = 0.0;
            double ac = OBValueArrayList[0];
            double bpd = OBValueArrayList[1];
            double fl = OBValueArrayList[2];
            double hc = OBValueArrayList[3];
            double A = 0.0;
            double B = 0.0;
            double C = 0.0;
            double D = 0.0;
            switch (combination)
            {
            case "ABFH":
                A = ac;
                B = bpd;
                C = fl;
                D = hc;
                // All four measurements: the AC×FL term is negative, and BPD enters only through
                // its product with AC.
                X = 1.3596 - 0.00386 * A * C + 0.0064 * D + 0.00061 * B * A + 0.0424 * A + 0.174 * C;
                calculatedEFW = Math.Pow(10, X);
                break;
            case "ABF":
                A = ac;
                B = bpd;
                C = fl;
                X = 1.335 - 0.0034 * A * C + 0.0316 * B + 0.0457 * A + 0.1623 * C;
                calculatedEFW = Math.Pow(10, X);
                break;
            case "AFH":
                A = ac;
                C = fl;
                D = hc;
                X = 1.326 - 0.00326 * A * C + 0.0107 * D + 0.0438 * A  + 0.158 * C;
                calculatedEFW = Math.Pow(10, X);
                break;
            case "AB":
                A = ac;
                B = bpd;
                X = 1.1134 + 0.05845 * A - 0.000604 * A * A - 0.007365 * B * B + 0.000595 * B * A + 0.1694 * B;
                calculatedEFW = Math.Pow(10, X);
                break;
            case "AF":
                A = ac;
                C = fl;
                X = 1.304 + 0.05281 * A + 0.1938 * C - 0.004 * A * C;
                calculatedEFW = Math.Pow(10, X);
                break;
            case "AH":
                A = ac;
                D = hc;
                X = 1.182 + 0.0273 * D + 0.07057 * A - 0.00063 * A * A - 0.0002184 * D * A;
                calculatedEFW = Math.Pow(10, X);
                break;
            // ABH has no single formula: X repeats the AB formula and Y repeats the AH formula,
            // and the result is the mean of their two antilogs.
            case "ABH":
                A = ac;
                B = bpd;
                D = hc;
                X = 1.1134 + 0.05845 * A - 0.000604 * A * A - 0.007365 * B * B + 0.000595 * B * A + 0.1694 * B;
                Y = 1.182 + 0.0273 * D + 0.07057 * A - 0.00063 * A * A - 0.0002184 * D * A;
                calculatedEFW = (Math.Pow(10, X) + Math.Pow(10, Y))* 0.5;
                break;
            default:
                                    calculatedEFW = -1.0;
                                    break;
            }
            return calculatedEFW;
        }



        #endregion
    }
}
