/*
 * Turns the obstetric measurement views held by this control into string results and paint-time
 * drawing. The getters read the per-mode on flags and return fixed-layout arrays of code, fetal
 * age, age, value and due date, picking the first enabled mode in a fixed priority and filling
 * unused slots with "---". The paint handlers share one order: check the on or import flag, take
 * the scale from GetCmPerPx, copy the current transform into the shared matrixValues, call the
 * view's OnDraw, then, for most modes, push the same five values through notifyOBFetalAgeChanged.
 * Canine HD+BD keeps a list of views plus a selected index, set through setOBCanineHDBDIndex. Its
 * handler draws every entry and sends the ten-slot array through notifyOBCanineHDBDChanged.
 */
using static Ultrasound.CustomView.OBQ1ToQ4View;
namespace Ultrasound
{
    public partial class UsImageView : System.Windows.Forms.UserControl, OBQ1ToQ4Callback
    {
        /// <summary>
        /// Builds the ten-slot result for the canine HD+BD pair from the entry at
        /// obCanineHDBDIndex. Slots 0-4 describe one measurement and slots 5-9 the second (code,
        /// fetal age, age in days, value, due date). Slots 5-9 start as "---" so they are filled
        /// even when the mode is off.
        /// </summary>
        public string[] getCanineHDBDFetalAge()
        {
            // A new array is built on every call, so a caller can keep or change the returned
            // array without affecting later results. Slots 0-4 stay null until one of the branches
            // below fills them.
            string[] CanineHDBDFetalAge = new string[10];
            CanineHDBDFetalAge[5] = "---";
            CanineHDBDFetalAge[6] = "---";
            CanineHDBDFetalAge[7] = "---";
            CanineHDBDFetalAge[8] = "---";
            CanineHDBDFetalAge[9] = "---";
            // Only obCanineHDBDOn is tested here. The isImportOB_Canine_HD_BD flag that
            // drawOBCanineHDBD honours is not checked, so an imported HD+BD measurement with the
            // mode off gives placeholders in every slot.
            if (obCanineHDBDOn)
            {
                // Slot 0 holds the measurement code as text. "61" is the same code
                // getCanineFetalAge writes for this mode, so both getters label HD+BD alike.
                CanineHDBDFetalAge[0] = 61.ToString();
                // obCanineHDBDIndex must be a valid index into obCanineHDBDViewArrayList while
                // obCanineHDBDOn is true, otherwise the list access throws.
                CanineHDBDFetalAge[1] = obCanineHDBDViewArrayList[obCanineHDBDIndex].getFetalAge();
                // When the fetal age is "---" the day count is forced to "---" as well, so the
                // age-in-days slot never shows a number without a matching age.
                if (CanineHDBDFetalAge[1].Equals("---"))
                {
                    CanineHDBDFetalAge[2] = "---";
                    CanineHDBDFetalAge[7] = "---";
                }
                else
                {
                    // Slots 2 and 7 both take getAge from the selected entry, so the day count
                    // appears once in each half of the result.
                    CanineHDBDFetalAge[2] = obCanineHDBDViewArrayList[obCanineHDBDIndex].getAge();
                    CanineHDBDFetalAge[7] = obCanineHDBDViewArrayList[obCanineHDBDIndex].getAge();
                }
                // Slot 3 takes GetDistance and slot 8 takes GetDistance2 from the same entry, so
                // both distances of the pair come from one list element.
                CanineHDBDFetalAge[3] = obCanineHDBDViewArrayList[obCanineHDBDIndex].GetDistance();
                // Slot 4 and slot 9 both come from getEDDAge on the same entry, so the two halves
                // share one due date.
                CanineHDBDFetalAge[4] = obCanineHDBDViewArrayList[obCanineHDBDIndex].getEDDAge();
                // Code 61 is repeated in slot 5 so consumers reading the second half see the same
                // measurement code as the first.
                CanineHDBDFetalAge[5] = 61.ToString();
                CanineHDBDFetalAge[6] = obCanineHDBDViewArrayList[obCanineHDBDIndex].getFetalAge();
                // With slots 0/5, 1/6, 2/7 and 4/9 filled from the same sources, the halves differ
                // only in slot 3 against slot 8, GetDistance against GetDistance2.
                CanineHDBDFetalAge[8] = obCanineHDBDViewArrayList[obCanineHDBDIndex].GetDistance2();
                CanineHDBDFetalAge[9] = obCanineHDBDViewArrayList[obCanineHDBDIndex].getEDDAge();
            }
            else
            {
                // Only slots 0-4 need filling here because slots 5-9 were set to "---" before the
                // branch. The caller gets ten "---" strings.
                CanineHDBDFetalAge[0] = "---";
                CanineHDBDFetalAge[1] = "---";
                CanineHDBDFetalAge[2] = "---";
                CanineHDBDFetalAge[3] = "---";
                CanineHDBDFetalAge[4] = "---";
            }

            // The length is ten whichever branch ran, matching the layout that getCanineFetalAge
            // returns.
            return CanineHDBDFetalAge;
        }

        /// <summary>
        /// Returns the human late-pregnancy result as {code, fetal age, age, value, due date}. Only
        /// the first enabled mode in the order AC, HC, FL, BPD, Q1-Q4 is reported; if several flags
        /// are on, the later ones are ignored. With none on, every slot is "---".
        /// </summary>
        public string[] getFetalAge()
        {
            // Unlike the single-mode getters further down, this array starts with null entries.
            // Every branch below, including the final else, writes all five slots.
            string[] FetalAge = new string[5];
            // Example: with obacOn false and both obhcOn and obflOn true, the HC branch runs and
            // the result starts with "21". The FL view is never read.
            if (obacOn)
            {
                // Codes 20-23 go with AC, HC, FL and BPD in that order. ToString turns each code
                // into text so the whole result is one string array.
                FetalAge[0] = 20.ToString();
                FetalAge[1] = obACView.getFetalAge();
                FetalAge[2] = obACView.getAge();
                // AC and HC report a perimeter while FL and BPD report a distance, hence the
                // different getters.
                FetalAge[3] = obACView.getPerimeterValue();
                FetalAge[4] = obACView.getEDDAge();
            }
            else if (obhcOn)
            {
                FetalAge[0] = 21.ToString();
                FetalAge[1] = obHCView.getFetalAge();
                FetalAge[2] = obHCView.getAge();
                FetalAge[3] = obHCView.getPerimeterValue();
                FetalAge[4] = obHCView.getEDDAge();
            }
            else if (obflOn)
            {
                FetalAge[0] = 22.ToString();
                FetalAge[1] = obFLView.getFetalAge();
                FetalAge[2] = obFLView.getAge();
                FetalAge[3] = obFLView.getDistanceValue();
                FetalAge[4] = obFLView.getEDDAge();
            }
            else if (obbpdOn)
            {
                // BPD is the last full-result mode. Every flag after it is one of the Q1-Q4
                // distance-only modes.
                FetalAge[0] = 23.ToString();
                FetalAge[1] = obBPDView.getFetalAge();
                FetalAge[2] = obBPDView.getAge();
                FetalAge[3] = obBPDView.getDistanceValue();
                FetalAge[4] = obBPDView.getEDDAge();
            }else if (obQ1On)
            {
                // The Q1-Q4 modes carry only a distance; age, days and due date are fixed at
                // "---".
                FetalAge[0] = 34.ToString();
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = obQ1View.getDistanceValue();
                FetalAge[4] = "---";
            }
            else if (obQ2On)
            {
                // Q2, Q3 and Q4 follow the Q1 pattern with codes 35, 36 and 37. Each reads only
                // its own view's distance.
                FetalAge[0] = 35.ToString();
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = obQ2View.getDistanceValue();
                FetalAge[4] = "---";
            }
            else if (obQ3On)
            {
                FetalAge[0] = 36.ToString();
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = obQ3View.getDistanceValue();
                FetalAge[4] = "---";
            }
            else if (obQ4On)
            {
                FetalAge[0] = 37.ToString();
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = obQ4View.getDistanceValue();
                FetalAge[4] = "---";
            }
            else
            {
                // This branch runs only when all eight flags tested above are false. The caller
                // then gets five "---" strings.
                FetalAge[0] = "---";
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = "---";
                FetalAge[4] = "---";
            }
            return FetalAge;
        }

        /// <summary>
        /// Each of these single-mode getters starts with all five slots at "---" so a disabled mode
        /// returns placeholders rather than nulls.
        /// </summary>
        public string[] getTCDFetalAge()
        {
            string[] FetalAge = new string[] { "---", "---", "---", "---", "---" };
            // The import flag is not consulted here. An imported TCD measurement that drawOBTCD
            // paints because isImportOB_TCD is set still gives placeholders from this getter while
            // obTCDOn is false.
            if (obTCDOn)
            {
                // Code 65 matches the code drawOBTCD passes to notifyOBFetalAgeChanged, so the
                // pulled result and the pushed result use the same identifier.
                FetalAge[0] = 65.ToString();
                FetalAge[1] = obTCDView.getFetalAge();
                FetalAge[2] = obTCDView.getAge();
                FetalAge[3] = obTCDView.getDistanceValue();
                FetalAge[4] = obTCDView.getEDDAge();
            }
            return FetalAge;
        }

        /// <summary>
        /// Same shape as getTCDFetalAge, using obTLView and code 69. That is the code drawOBTL
        /// sends in its notification.
        /// </summary>
        public string[] getTLFetalAge()
        {
            string[] FetalAge = new string[] { "---", "---", "---", "---", "---" };
            if (obTLOn)
            {
                FetalAge[0] = 69.ToString();
                FetalAge[1] = obTLView.getFetalAge();
                FetalAge[2] = obTLView.getAge();
                FetalAge[3] = obTLView.getDistanceValue();
                FetalAge[4] = obTLView.getEDDAge();
            }
            return FetalAge;
        }

        /// <summary>
        /// FIB getter with code 70, matching drawOBFIB. As in the TCD getter, a disabled mode
        /// leaves all five "---" defaults in place.
        /// </summary>
        public string[] getFIBFetalAge()
        {
            string[] FetalAge = new string[] { "---", "---", "---", "---", "---" };
            if (obFIBOn)
            {
                FetalAge[0] = 70.ToString();
                FetalAge[1] = obFIBView.getFetalAge();
                FetalAge[2] = obFIBView.getAge();
                FetalAge[3] = obFIBView.getDistanceValue();
                FetalAge[4] = obFIBView.getEDDAge();
            }
            return FetalAge;
        }

        /// <summary>
        /// HL getter with code 71, matching the code drawOBHL pushes after drawing.
        /// </summary>
        public string[] getHLFetalAge()
        {
            string[] FetalAge = new string[] { "---", "---", "---", "---", "---" };
            if (obHLOn)
            {
                FetalAge[0] = 71.ToString();
                FetalAge[1] = obHLView.getFetalAge();
                FetalAge[2] = obHLView.getAge();
                FetalAge[3] = obHLView.getDistanceValue();
                FetalAge[4] = obHLView.getEDDAge();
            }
            return FetalAge;
        }

        /// <summary>
        /// RAD getter with code 72, matching drawOBRAD. Only obRADOn decides between real values
        /// and placeholders.
        /// </summary>
        public string[] getRADFetalAge()
        {
            string[] FetalAge = new string[] { "---", "---", "---", "---", "---" };
            if (obRADOn)
            {
                FetalAge[0] = 72.ToString();
                FetalAge[1] = obRADView.getFetalAge();
                FetalAge[2] = obRADView.getAge();
                FetalAge[3] = obRADView.getDistanceValue();
                FetalAge[4] = obRADView.getEDDAge();
            }
            return FetalAge;
        }

        /// <summary>
        /// UL getter with code 73, matching drawOBUL. With obULOn false the result is five "---"
        /// strings.
        /// </summary>
        public string[] getULFetalAge()
        {
            string[] FetalAge = new string[] { "---", "---", "---", "---", "---" };
            if (obULOn)
            {
                FetalAge[0] = 73.ToString();
                FetalAge[1] = obULView.getFetalAge();
                FetalAge[2] = obULView.getAge();
                FetalAge[3] = obULView.getDistanceValue();
                FetalAge[4] = obULView.getEDDAge();
            }
            return FetalAge;
        }

        /// <summary>
        /// Early-pregnancy result; CRL takes priority over GS when both flags are on.
        /// </summary>
        public string[] getEarlyFetalAge()
        {
            // Like getFetalAge, the array starts with null entries and each branch fills all five
            // slots. Example: obgsOn alone gives "25" with GS values, while obcrlOn being true
            // gives "24" whatever obgsOn holds.
            string[] FetalAge = new string[5];
            if (obcrlOn)
            {
                FetalAge[0] = 24.ToString();
                FetalAge[1] = obCRLView.getFetalAge();
                FetalAge[2] = obCRLView.getAge();
                FetalAge[3] = obCRLView.getDistanceValue();
                FetalAge[4] = obCRLView.getEDDAge();
            }
            else if (obgsOn)
            {
                FetalAge[0] = 25.ToString();
                FetalAge[1] = obGSView.getFetalAge();
                FetalAge[2] = obGSView.getAge();
                FetalAge[3] = obGSView.getDistanceValue();
                FetalAge[4] = obGSView.getEDDAge();
            }
            else
            {
                // Neither early-pregnancy flag is set, so the result is placeholders only.
                FetalAge[0] = "---";
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = "---";
                FetalAge[4] = "---";
            }
            return FetalAge;
        }

        /// <summary>
        /// Each draw handler below follows the same order: skip unless the mode is on or imported,
        /// skip when the scale is zero, refresh matrixValues, then draw and report. The scale check
        /// comes before drawing because a zero cm-per-pixel would make every measured value zero.
        /// </summary>
        private void drawOBTCD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // Either flag is enough to draw. For example, obTCDOn false with isImportOB_TCD true
            // still paints and notifies. Only when both are false does the handler return at once.
            if (!obTCDOn && !isImportOB_TCD)
                return;
            // The scale comes from the paint event and is passed unchanged to OnDraw. It is not
            // stored, so each paint works with the scale current at that moment.
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            // matrixValues is shared by all handlers and refilled on every paint, so each view
            // draws with the current transform rather than one left by an earlier handler.
            for (int i = 0; i < 9; i++)
            {
                // Nine values, indices 0 to 8, are copied one by one. matrixValues must have room
                // for at least nine elements.
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            // A null view skips both drawing and notification. No result is pushed until the view
            // exists, even when the flag and scale checks pass.
            if (obTCDView != null)
            {
                obTCDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                // The result is pushed after OnDraw so the reported values match what was just
                // drawn.
                notifyOBFetalAgeChanged(65, obTCDView.getFetalAge(), obTCDView.getAge(), obTCDView.getDistanceValue(), obTCDView.getEDDAge());
            }

        }
        /// <summary>
        /// Same steps as drawOBTCD for the IOD view. The notification carries code 66.
        /// </summary>
        private void drawOBIOD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obIODOn && !isImportOB_IOD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obIODView != null)
            {
                obIODView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(66, obIODView.getFetalAge(), obIODView.getAge(), obIODView.getDistanceValue(), obIODView.getEDDAge());
            }

        }
        /// <summary>
        /// Same steps for the OOD view, notifying with code 67 after OnDraw.
        /// </summary>
        private void drawOBOOD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obOODOn && !isImportOB_OOD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obOODView != null)
            {
                obOODView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(67, obOODView.getFetalAge(), obOODView.getAge(), obOODView.getDistanceValue(), obOODView.getEDDAge());
            }

        }
        /// <summary>
        /// Same steps for the CM view, notifying with code 68 after OnDraw.
        /// </summary>
        private void drawOBCM(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obCMOn && !isImportOB_CM)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obCMView != null)
            {
                obCMView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(68, obCMView.getFetalAge(), obCMView.getAge(), obCMView.getDistanceValue(), obCMView.getEDDAge());
            }

        }
        /// <summary>
        /// Same steps for the TL view. Code 69 is the code getTLFetalAge returns, so the push and
        /// the pull agree.
        /// </summary>
        private void drawOBTL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obTLOn && !isImportOB_TL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obTLView != null)
            {
                obTLView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(69, obTLView.getFetalAge(), obTLView.getAge(), obTLView.getDistanceValue(), obTLView.getEDDAge());
            }

        }
        /// <summary>
        /// FIB handler notifying with code 70, the code getFIBFetalAge uses.
        /// </summary>
        private void drawOBFIB(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obFIBOn && !isImportOB_FIB)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obFIBView != null)
            {
                obFIBView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(70, obFIBView.getFetalAge(), obFIBView.getAge(), obFIBView.getDistanceValue(), obFIBView.getEDDAge());
            }

        }
        /// <summary>
        /// HL handler notifying with code 71, the code getHLFetalAge uses.
        /// </summary>
        private void drawOBHL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obHLOn && !isImportOB_HL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obHLView != null)
            {
                obHLView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(71, obHLView.getFetalAge(), obHLView.getAge(), obHLView.getDistanceValue(), obHLView.getEDDAge());
            }
        }
        /// <summary>
        /// RAD handler notifying with code 72, matching getRADFetalAge.
        /// </summary>
        private void drawOBRAD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obRADOn && !isImportOB_RAD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obRADView != null)
            {
                obRADView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(72, obRADView.getFetalAge(), obRADView.getAge(), obRADView.getDistanceValue(), obRADView.getEDDAge());
            }
        }
        /// <summary>
        /// UL handler notifying with code 73, matching getULFetalAge.
        /// </summary>
        private void drawOBUL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obULOn && !isImportOB_UL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obULView != null)
            {
                obULView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(73, obULView.getFetalAge(), obULView.getAge(), obULView.getDistanceValue(), obULView.getEDDAge());
            }
        }

        /// <summary>
        /// LVD, NF, AFSDP, CxL, NT and IT only draw; they never call notifyOBFetalAgeChanged, so no
        /// fetal age is reported for them.
        /// </summary>
        private void drawOBLVD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // LVD honours both the on flag and the import flag, like the reporting handlers. Only
            // the notification step is absent.
            if (!obLVDOn && !isImportOB_LVD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obLVDView != null)
            {
                obLVDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
            }
        }

        /// <summary>
        /// NF follows the LVD pattern: the import flag is honoured, the view is drawn, and nothing
        /// is pushed.
        /// </summary>
        private void drawOBNF(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obNFOn && !isImportOB_NF)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obNFView != null)
            {
                obNFView.OnDraw(e, matrixValues, cmPerPixelDynamic);
            }
        }
        /// <summary>
        /// AFSDP follows the same draw-only pattern as LVD.
        /// </summary>
        private void drawOBAFSDP(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obAFSDPOn && !isImportOB_AFSDP)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obAFSDPView != null)
            {
                obAFSDPView.OnDraw(e, matrixValues, cmPerPixelDynamic);
            }
        }

        /// <summary>
        /// CxL follows the same draw-only pattern as LVD, gated by obCxLOn or isImportOB_CxL.
        /// </summary>
        private void drawOBCxL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obCxLOn && !isImportOB_CxL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obCxLView != null)
            {
                obCxLView.OnDraw(e, matrixValues, cmPerPixelDynamic);
            }
        }
        private void drawOBNT(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // NT and IT check only their on flag, with no import flag, so imported NT or IT
            // measurements are not drawn here.
            if (!obNTOn)
                return;
            // Once the on flag passes, the zero-scale check and the matrix refresh still run as in
            // the other handlers.
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obNTView != null)
            {
                obNTView.OnDraw(e, matrixValues, cmPerPixelDynamic);
            }
        }

        /// <summary>
        /// Same as drawOBNT: gated by obITOn alone, and it draws without notifying.
        /// </summary>
        private void drawOBIT(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obITOn)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obITView != null)
            {
                obITView.OnDraw(e, matrixValues, cmPerPixelDynamic);
            }
        }

        /// <summary>
        /// Canine CRL pushes code 58, the same code getCanineFetalAge puts in slot 0 when
        /// obCanineCRLOn is set.
        /// </summary>
        private void drawOBCanineCRL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obCanineCRLOn && !isImportOB_Canine_CRL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obCanineCRLView != null)
            {
                // Canine views take an extra false argument to OnDraw that the other species do
                // not.
                obCanineCRLView.OnDraw(e, matrixValues, cmPerPixelDynamic, false);
                notifyOBFetalAgeChanged(58, obCanineCRLView.getFetalAge(), obCanineCRLView.getAge(), obCanineCRLView.getDistanceValue(), obCanineCRLView.getEDDAge());
            }

        }
        /// <summary>
        /// Canine GS pushes code 57. In getCanineFetalAge it ranks after CRL even though its code
        /// is lower.
        /// </summary>
        private void drawOBCanineGS(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obCanineGSOn && !isImportOB_Canine_GS)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obCanineGSView != null)
            {
                obCanineGSView.OnDraw(e, matrixValues, cmPerPixelDynamic, false);
                notifyOBFetalAgeChanged(57, obCanineGSView.getFetalAge(), obCanineGSView.getAge(), obCanineGSView.getDistanceValue(), obCanineGSView.getEDDAge());
            }

        }
        /// <summary>
        /// Canine HD pushes code 59, matching the HD branch of getCanineFetalAge.
        /// </summary>
        private void drawOBCanineHD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obCanineHDOn && !isImportOB_Canine_HD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obCanineHDView != null)
            {
                obCanineHDView.OnDraw(e, matrixValues, cmPerPixelDynamic, false);
                notifyOBFetalAgeChanged(59, obCanineHDView.getFetalAge(), obCanineHDView.getAge(), obCanineHDView.getDistanceValue(), obCanineHDView.getEDDAge());
            }

        }
        /// <summary>
        /// Canine BD pushes code 60, matching the BD branch of getCanineFetalAge.
        /// </summary>
        private void drawOBCanineBD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obCanineBDOn && !isImportOB_Canine_BD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obCanineBDView != null)
            {
                obCanineBDView.OnDraw(e, matrixValues, cmPerPixelDynamic, false);
                notifyOBFetalAgeChanged(60, obCanineBDView.getFetalAge(), obCanineBDView.getAge(), obCanineBDView.getDistanceValue(), obCanineBDView.getEDDAge());
            }

        }
        /// <summary>
        /// Draws every entry in obCanineHDBDViewArrayList, not just the selected one, but the
        /// notification reports only the entry at obCanineHDBDIndex.
        /// </summary>
        private void drawOBCanineHDBD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // With only the import flag set, the entries are drawn, but the notification built by
            // getCanineHDBDFetalAge holds ten "---" strings, because that getter checks
            // obCanineHDBDOn alone.
            if (!obCanineHDBDOn && !isImportOB_Canine_HD_BD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            // Every entry draws with the same matrix and scale. An empty list draws nothing and
            // then fails the Count test below.
            for (int i = 0; i < obCanineHDBDViewArrayList.Count; i++)
            {
                obCanineHDBDViewArrayList[i].OnDraw(e, matrixValues, cmPerPixelDynamic, false);
            }

            // Notifies only when commonCallback is set and at least one entry exists, so
            // getCanineHDBDFetalAge is not called against an empty list.
            if (commonCallback != null)
            {
                // With obCanineHDBDOn false the index is never read, so a non-empty list is enough
                // for the notification. With it true, the index must also lie between 0 and
                // Count-1.
                if (obCanineHDBDViewArrayList.Count > 0)
                    notifyOBCanineHDBDChanged(getCanineHDBDFetalAge());
            }
        }
        /// <summary>
        /// Returns the canine due date as today plus (63 - GADays) days, formatted MM/dd/yyyy with
        /// the invariant culture so the separators do not follow the machine locale. Example:
        /// GADays 40 gives 23 days from now; GADays 70 gives -7, a date a week in the past, since
        /// the difference is not clamped.
        /// </summary>
        private string calculateCanineEDD(int GADays)
        {
            // 63 is the fixed total gestation length used for dogs; the result is days remaining,
            // not an age.
            int gestationalAge = 63 - GADays;
            // DateTime.Now means the date depends on the clock at call time, so the same GADays
            // yields a different string on a different day.
            System.DateTime eddDate = System.DateTime.Now.AddDays(gestationalAge);
            // Month and day are padded to two digits and the year to four, so any date this
            // formats is ten characters with "/" separators. Very large GADays values make AddDays
            // throw ArgumentOutOfRangeException before this line is reached.
            return eddDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Canine result with the same ten-slot layout as getCanineHDBDFetalAge. Priority is CRL,
        /// GS, HD, BD, then HD+BD.
        /// </summary>
        public string[] getCanineFetalAge()
        {
            // Same layout as getCanineHDBDFetalAge. The second half is preset to "---", so only
            // the HD+BD branch changes slots 5-9.
            string[] FetalAge = new string[10];
            FetalAge[5] = "---";
            FetalAge[6] = "---";
            FetalAge[7] = "---";
            FetalAge[8] = "---";
            FetalAge[9] = "---";
            // Example: with CRL off and both obCanineGSOn and obCanineHDBDOn true, the result is
            // "57" with GS values. Slots 5-9 stay "---" because the HD+BD branch is skipped.
            if (obCanineCRLOn)
            {
                FetalAge[0] = 58.ToString();
                FetalAge[1] = obCanineCRLView.getFetalAge();
                FetalAge[2] = obCanineCRLView.getAge();
                FetalAge[3] = obCanineCRLView.getDistanceValue();
                FetalAge[4] = obCanineCRLView.getEDDAge();
            }
            else if (obCanineGSOn)
            {
                FetalAge[0] = 57.ToString();
                FetalAge[1] = obCanineGSView.getFetalAge();
                FetalAge[2] = obCanineGSView.getAge();
                FetalAge[3] = obCanineGSView.getDistanceValue();
                FetalAge[4] = obCanineGSView.getEDDAge();
            }
            else if (obCanineHDOn)
            {
                FetalAge[0] = 59.ToString();
                FetalAge[1] = obCanineHDView.getFetalAge();
                FetalAge[2] = obCanineHDView.getAge();
                FetalAge[3] = obCanineHDView.getDistanceValue();
                FetalAge[4] = obCanineHDView.getEDDAge();
            }
            else if (obCanineBDOn)
            {
                FetalAge[0] = 60.ToString();
                FetalAge[1] = obCanineBDView.getFetalAge();
                FetalAge[2] = obCanineBDView.getAge();
                FetalAge[3] = obCanineBDView.getDistanceValue();
                FetalAge[4] = obCanineBDView.getEDDAge();
            }
            else if (obCanineHDBDOn)
            {
                FetalAge[0] = 61.ToString();
                // Unlike getCanineHDBDFetalAge, the HD+BD branch here reads the stored
                // canineHDBDAge, canineHDBDDay and canineHDBDEdd fields instead of the selected
                // list entry.
                FetalAge[1] = canineHDBDAge;
                // The static string.Equals is used, so a null canineHDBDAge compares false instead
                // of throwing and takes the else branch.
                if (string.Equals(canineHDBDAge, "---"))
                {
                    FetalAge[2] = "---";
                    FetalAge[7] = "---";
                }
                else
                {
                    // canineHDBDDay is converted to text twice, once for each half, so slots 2 and
                    // 7 match.
                    FetalAge[2] = canineHDBDDay.ToString();
                    FetalAge[7] = canineHDBDDay.ToString();
                }
                // Reads both distances from the entry at obCanineHDBDIndex, which must be valid
                // whenever obCanineHDBDOn is true and the earlier canine flags are off.
                FetalAge[3] = obCanineHDBDViewArrayList[obCanineHDBDIndex].GetDistance();
                FetalAge[4] = canineHDBDEdd;
                FetalAge[5] = 61.ToString();
                FetalAge[6] = canineHDBDAge;
                // As in getCanineHDBDFetalAge, the halves differ only in slot 3 against slot 8.
                // Here the age, day and due date come from stored fields rather than the list
                // entry.
                FetalAge[8] = obCanineHDBDViewArrayList[obCanineHDBDIndex].GetDistance2();
                FetalAge[9] = canineHDBDEdd;
            }
            else
            {
                // No canine flag is set. Together with the preset second half, the caller gets ten
                // "---" strings.
                FetalAge[0] = "---";
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = "---";
                FetalAge[4] = "---";
            }
            return FetalAge;
        }
        /// <summary>
        /// Stores the value with no range check. getCanineHDBDFetalAge and the HD+BD branch of
        /// getCanineFetalAge later use it directly as a list index; with three entries, only 0, 1
        /// and 2 are usable.
        /// </summary>
        public void setOBCanineHDBDIndex(int obCanineHDBDIndex)
        {
            this.obCanineHDBDIndex = obCanineHDBDIndex;
        }

        /// <summary>
        /// Returns the value last stored, without adjusting it to the current size of
        /// obCanineHDBDViewArrayList.
        /// </summary>
        public int getOBCanineHDBDIndex()
        {
            return obCanineHDBDIndex;
        }

        /// <summary>
        /// Feline HD pushes code 62. It calls OnDraw with three arguments, without the extra false
        /// that the canine views take.
        /// </summary>
        private void drawOBFelineHD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obFelineHDOn && !isImportOB_Feline_HD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obFelineHDView != null)
            {
                obFelineHDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(62, obFelineHDView.getFetalAge(), obFelineHDView.getAge(), obFelineHDView.getDistanceValue(), obFelineHDView.getEDDAge());
            }
        }
        /// <summary>
        /// Feline BD pushes code 63, matching the BD branch of getFelineFetalAge.
        /// </summary>
        private void drawOBFelineBD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obFelineBDOn && !isImportOB_Feline_BD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obFelineBDView != null)
            {
                obFelineBDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(63, obFelineBDView.getFetalAge(), obFelineBDView.getAge(), obFelineBDView.getDistanceValue(), obFelineBDView.getEDDAge());
            }

        }

        /// <summary>
        /// Bovine BPD pushes code 80 after drawing, with the usual on-or-import gate.
        /// </summary>
        private void drawOBBovineBPD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obBovineBPDOn && !isImportOB_Bovine_BPD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obBovineBPDView != null)
            {
                obBovineBPDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(80, obBovineBPDView.getFetalAge(), obBovineBPDView.getAge(), obBovineBPDView.getDistanceValue(), obBovineBPDView.getEDDAge());
            }
        }
        /// <summary>
        /// Bovine CRL pushes code 81.
        /// </summary>
        private void drawOBBovineCRL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obBovineCRLOn && !isImportOB_Bovine_CRL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obBovineCRLView != null)
            {
                obBovineCRLView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(81, obBovineCRLView.getFetalAge(), obBovineCRLView.getAge(), obBovineCRLView.getDistanceValue(), obBovineCRLView.getEDDAge());
            }
        }
        /// <summary>
        /// Ovine BPD pushes code 82.
        /// </summary>
        private void drawOBOvineBPD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obOvineBPDOn && !isImportOB_Ovine_BPD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obOvineBPDView != null)
            {
                obOvineBPDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(82, obOvineBPDView.getFetalAge(), obOvineBPDView.getAge(), obOvineBPDView.getDistanceValue(), obOvineBPDView.getEDDAge());
            }
        }
        /// <summary>
        /// Ovine CRL pushes code 83.
        /// </summary>
        private void drawOBOvineCRL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obOvineCRLOn && !isImportOB_Ovine_CRL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obOvineCRLView != null)
            {
                obOvineCRLView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(83, obOvineCRLView.getFetalAge(), obOvineCRLView.getAge(), obOvineCRLView.getDistanceValue(), obOvineCRLView.getEDDAge());
            }
        }
        /// <summary>
        /// Porcine BPD pushes code 84.
        /// </summary>
        private void drawOBPorcineBPD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obPorcineBPDOn && !isImportOB_Porcine_BPD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obPorcineBPDView != null)
            {
                obPorcineBPDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(84, obPorcineBPDView.getFetalAge(), obPorcineBPDView.getAge(), obPorcineBPDView.getDistanceValue(), obPorcineBPDView.getEDDAge());
            }
        }
        /// <summary>
        /// Porcine CRL pushes code 85.
        /// </summary>
        private void drawOBPorcineCRL(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obPorcineCRLOn && !isImportOB_Porcine_CRL)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obPorcineCRLView != null)
            {
                obPorcineCRLView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(85, obPorcineCRLView.getFetalAge(), obPorcineCRLView.getAge(), obPorcineCRLView.getDistanceValue(), obPorcineCRLView.getEDDAge());
            }
        }
        /// <summary>
        /// Equine CD pushes code 86.
        /// </summary>
        private void drawOBEquineCD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obEquineCDOn && !isImportOB_Equine_CD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obEquineCDView != null)
            {
                obEquineCDView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(86, obEquineCDView.getFetalAge(), obEquineCDView.getAge(), obEquineCDView.getDistanceValue(), obEquineCDView.getEDDAge());
            }
        }
        /// <summary>
        /// Equine EOD pushes code 87, the last in the 80-87 run used by these livestock handlers.
        /// </summary>
        private void drawOBEquineEOD(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (!obEquineEODOn && !isImportOB_Equine_EOD)
                return;
            double cmPerPixelDynamic = GetCmPerPx(e);
            if (cmPerPixelDynamic == 0)
                return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }
            if (obEquineEODView != null)
            {
                obEquineEODView.OnDraw(e, matrixValues, cmPerPixelDynamic);
                notifyOBFetalAgeChanged(87, obEquineEODView.getFetalAge(), obEquineEODView.getAge(), obEquineEODView.getDistanceValue(), obEquineEODView.getEDDAge());
            }
        }
        /// <summary>
        /// Feline result; HD takes priority over BD, and with neither on every slot is "---".
        /// </summary>
        public string[] getFelineFetalAge()
        {
            // The array starts with null entries, as in getFetalAge. Each branch below writes all
            // five slots.
            string[] FetalAge = new string[5];
            if (obFelineHDOn)
            {
                // Codes 62 and 63 are the ones drawOBFelineHD and drawOBFelineBD push, so this
                // pull matches the notifications.
                FetalAge[0] = 62.ToString();
                FetalAge[1] = obFelineHDView.getFetalAge();
                FetalAge[2] = obFelineHDView.getAge();
                FetalAge[3] = obFelineHDView.getDistanceValue();
                FetalAge[4] = obFelineHDView.getEDDAge();
            }
            else if (obFelineBDOn)
            {
                FetalAge[0] = 63.ToString();
                FetalAge[1] = obFelineBDView.getFetalAge();
                FetalAge[2] = obFelineBDView.getAge();
                FetalAge[3] = obFelineBDView.getDistanceValue();
                FetalAge[4] = obFelineBDView.getEDDAge();
            }
            else
            {
                // Neither feline flag is set, so the import flags alone never produce values here.
                FetalAge[0] = "---";
                FetalAge[1] = "---";
                FetalAge[2] = "---";
                FetalAge[3] = "---";
                FetalAge[4] = "---";
            }
            return FetalAge;
        }
    }
}
