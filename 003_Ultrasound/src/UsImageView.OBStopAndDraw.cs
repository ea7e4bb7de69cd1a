/*
 * Imports the four AFI quadrant measurements, stops or pauses obstetric measurements by their
 * integer type code, and paints each measurement and the AFI text onto the full image control.
 * Import and stop work only on shared state: an on flag and an import flag per measurement, group
 * measuring flags, OBFetalAgeCounts, totalMeasureArrayList and the static distances of
 * OBQ1ToQ4View. Where import, stop, pause and setAFI change a flag, they call Invalidate on
 * mUsImageFull.us_image_full, and the paint handlers then read those flags to decide whether to
 * draw. A measurement handler draws only when its on or import flag is set, the cm-per-pixel scale
 * is non-zero and its view object exists. Among the quadrants, startImportOBQ1T0Q4 is the code
 * shown here that creates the view objects, so it must run before a quadrant can appear.
 */
using AForge.Video.DirectShow;
using Accord.Video.FFMPEG;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;

namespace Ultrasound
{
	public partial class UsImageView : UserControl, OBQ1ToQ4View.OBQ1ToQ4Callback
	{
        /// <summary>
        /// Returns the export JSON of the first quadrant that is on, checked in order Q1 to Q4, so
        /// at most one quadrant's data comes back. Returns null when no quadrant is on.
        /// </summary>
        public JObject getExportJsonOBQ1TOQ4()
        {
            // Only the on flags are read here, not the import flags. A quadrant imported in a mode
            // where its on flag stays false is drawn by its paint handler but is never exported.
            if (obQ1On)
            {
                // The key passed to getQ1ToQ4AFI is the same string that startImportOBQ1T0Q4
                // compares OBType against for this quadrant.
                return obQ1View.getQ1ToQ4AFI("Distance_OB_Q1");
            }
            if (obQ2On)
            {
                return obQ2View.getQ1ToQ4AFI("Distance_OB_Q2");
            }
            if (obQ3On)
            {
                return obQ3View.getQ1ToQ4AFI("Distance_OB_Q3");
            }
            if (obQ4On)
            {
                return obQ4View.getQ1ToQ4AFI("Distance_OB_Q4");
            }
            // Stopping or pausing a quadrant clears its on flag, so after all four have been
            // stopped or paused this returns null and callers must handle that.
            return null;
        }

        /// <summary>
        /// OBType must be exactly one of the four "Distance_OB_Qn" strings. Any other value does
        /// nothing beyond refreshing matrixValues. A quadrant that is already on is also left
        /// untouched, so a repeated import never replaces the existing view.
        /// </summary>
        public void startImportOBQ1T0Q4(string OBType, int p1x, int p1y, int p2x, int p2y, float distanceQ1,
          float distanceQ2, float distanceQ3, float distanceQ4, float distanceAFI, System.Drawing.Color color)
        {
            // matrixValues is refreshed before any branch runs, so it holds the current transform
            // even when nothing gets imported.
            for (int a = 0; a < 9; a++)
            {
                // The nine values at indices 0 to 8 are copied one at a time, so matrixValues must
                // have at least nine slots.
                matrixValues[a] = Matrix.getValues(a);
            }

            // String == is an ordinal, case-sensitive comparison, so "distance_ob_q1" matches no
            // branch. A null OBType also matches none of them and only the matrix refresh takes
            // place.
            if (OBType == "Distance_OB_Q1")
            {
                // This guard reads only obQ1On. In a mode other than 1 or 6, obQ1On stays false
                // after an import, so a second import of the same type passes the guard and
                // replaces obQ1View with a new view.
                if (!obQ1On)
                {
                    // Any earlier obQ1View reference held in this field is overwritten. The paint
                    // handler and DrawAFI read only the field, so from here on they use the new
                    // view.
                    obQ1View = new OBQ1ToQ4View();
                    // OB_Q1_View is the same code that stopOB and pauseOB switch on to clear this
                    // quadrant, and passing this works because the control implements
                    // OBQ1ToQ4Callback.
                    obQ1View.init((int)OBCallback.Type.OB_Q1_View, this);
                    // The control's current Width and Height are passed along with the imported
                    // points, so the size at import time is used to place the measurement.
                    obQ1View.startImportOBQ1ToQ4(this.Width, this.Height, p1x, p1y, p2x,
                        p2y, distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
                    // The color is applied after the import call, so it is the final measure color
                    // whatever the import step set.
                    obQ1View.SetMeasureColor(color);
                    // The group flag is set even when obQ1On ends up false below, so it can read
                    // true while no quadrant counts as on.
                    obQ1toQ4isMeasuring = true;
                    // drawOBQ1 draws when either obQ1On or this flag is set. DrawAFI and
                    // getAFIStatus read only the on flags, so an import that leaves obQ1On false
                    // draws the line but shows no AFI total.
                    isImportOB_Q1 = true;
                    // The quadrant counts as on only on view 1 (the second screen) or 6
                    // (the review editor). In other modes the view is still created, and isImport keeps
                    // the draw handler working.
                    obQ1On = usImgType.Equals(1.ToString()) ||
                        usImgType.Equals(6.ToString());
                    // Invalidate only queues a repaint. The new view is drawn when the control
                    // next paints, by drawOBQ1 and, if obQ1On is true, DrawAFI.
                    this.mUsImageFull.us_image_full.Invalidate();
                }
            }
            else if (OBType == "Distance_OB_Q2")
            {
                // The Q2 branch repeats the Q1 steps with the OB_Q2_View code and the Q2 fields,
                // including the rule that a view whose on flag is set is never replaced.
                if (!obQ2On)
                {
                    obQ2View = new OBQ1ToQ4View();
                    obQ2View.init((int)OBCallback.Type.OB_Q2_View, this);
                    // As for Q1, all four distances and the AFI value go to every quadrant view,
                    // and each view receives the same full set.
                    obQ2View.startImportOBQ1ToQ4(this.Width, this.Height, p1x, p1y, p2x,
                        p2y, distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
                    obQ2View.SetMeasureColor(color);
                    obQ1toQ4isMeasuring = true;
                    isImportOB_Q2 = true;
                    // Q2 follows the same mode rule as Q1: only usImgType "1" or "6" makes it
                    // count as on.
                    obQ2On = usImgType.Equals(1.ToString()) ||
                        usImgType.Equals(6.ToString());
                    this.mUsImageFull.us_image_full.Invalidate();
                }
            }
            else if (OBType == "Distance_OB_Q3")
            {
                if (!obQ3On)
                {
                    // The Q3 branch matches Q1 and Q2, except that it uses OB_Q3_View, which is
                    // the code stopOB and pauseOB clear for this view.
                    obQ3View = new OBQ1ToQ4View();
                    obQ3View.init((int)OBCallback.Type.OB_Q3_View, this);
                    obQ3View.startImportOBQ1ToQ4(this.Width, this.Height, p1x, p1y, p2x,
                        p2y, distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
                    obQ3View.SetMeasureColor(color);
                    obQ1toQ4isMeasuring = true;
                    isImportOB_Q3 = true;
                    // usImgType is compared as a string, so a value such as " 1" or "01" does not
                    // count as mode 1.
                    obQ3On = usImgType.Equals(1.ToString()) ||
                        usImgType.Equals(6.ToString());
                    this.mUsImageFull.us_image_full.Invalidate();
                }
            }
            else if (OBType == "Distance_OB_Q4")
            {
                // The Q4 branch is the last one. An OBType that matches none of the four strings
                // leaves every quadrant field unchanged.
                if(!obQ4On)
                {
                    obQ4View = new OBQ1ToQ4View();
                    obQ4View.init((int)OBCallback.Type.OB_Q4_View, this);
                    obQ4View.startImportOBQ1ToQ4(this.Width, this.Height, p1x, p1y, p2x,
                        p2y, distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
                    obQ4View.SetMeasureColor(color);
                    obQ1toQ4isMeasuring = true;
                    isImportOB_Q4 = true;
                    // Q4 follows the same mode rule, so in other modes only isImportOB_Q4 keeps
                    // drawOBQ4 drawing.
                    obQ4On = usImgType.Equals(1.ToString()) ||
                        usImgType.Equals(6.ToString());
                    this.mUsImageFull.us_image_full.Invalidate();
                }
            }
        }

        /// <summary>
        /// Mirrors pauseOB for the four AFI quadrants, but also resets that quadrant's shared
        /// static distance and its text to zero, so stopping a quadrant drops it from the AFI total
        /// while pausing keeps it. Fetal-age cases also decrement OBFetalAgeCounts once per call,
        /// so a second stop for the same type lowers the count again. After any stop,
        /// resetAllMeasureCoordinateY runs, even when OBType matches no case.
        /// </summary>
        public void stopOB(int OBType)
        {
            // OBType is an OBCallback.Type value cast to int. A code with no case changes no flag
            // and calls no Invalidate, and only the coordinate reset at the end runs.
            switch (OBType)
            {
                case (int)OBCallback.Type.FETAL_AGE_VIEW://20 - AC
                    // A view that is not in totalMeasureArrayList is simply not found, and the
                    // rest of the case still clears the flags and lowers the count.
                    totalMeasureArrayList.Remove(obACView);
					// obMidLateisMeasuring stays true while any other mid/late measurement (HC,
					// BPD, FL, TCD, TL, FIB, HL, RAD, UL) is still on. Each sibling case lists all
					// the others but itself, so a new mid/late type must be added to every one of
					// these conditions.
					if (!obhcOn && !obbpdOn && !obflOn && !obTCDOn && !obTLOn && !obFIBOn &&
                        !obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					// The group check above reads only the sibling flags and never obacOn, so
					// clearing obacOn before or after the check gives the same result.
					this.obacOn = false;
                    isImportOB_AC = false;
                    // OBFetalAgeCounts has no lower bound here. For example, with AC and HC on and
                    // a count of 2, stopping AC gives 1, and stopping AC again gives 0 while HC is
                    // still on.
                    OBFetalAgeCounts--;
                    // After this repaint, drawOBAC returns at its first check because obacOn and
                    // isImportOB_AC are both false, so the AC drawing and its fetal-age
                    // notification stop.
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Head_Circumfence_VIew://21 - HC
					// HC follows the AC pattern: it leaves the total list, the group flag is
					// cleared only if no other mid/late type is on, its flags are cleared and the
					// count drops by one.
					totalMeasureArrayList.Remove(obHCView);
					if (!obacOn && !obbpdOn && !obflOn && !obTCDOn && !obTLOn && !obFIBOn &&
						!obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obhcOn = false;
                    isImportOB_HC = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Femur_Length_VIew://22 - FL
					// FL's group check lists AC, HC and BPD among the others, matching the
					// mid/late group that the AC case checks.
					totalMeasureArrayList.Remove(obFLView);
					if (!obacOn && !obhcOn && !obbpdOn && !obTCDOn && !obTLOn && !obFIBOn &&
						!obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obflOn = false;
                    isImportOB_FL = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Biparietal_Diameter_VIew://23 - BPD
					totalMeasureArrayList.Remove(obBPDView);
					if (!obacOn && !obhcOn && !obflOn && !obTCDOn && !obTLOn && !obFIBOn &&
						!obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obbpdOn = false;
                    isImportOB_BPD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // CRL's view leaves totalMeasureArrayList before any flag changes.
                case (int)OBCallback.Type.Crown_Lump_Length_View://24 - CRL
                    totalMeasureArrayList.Remove(obCRLView);
					// The early group holds only CRL and GS, so each case checks just the other
					// one.
					if (!obgsOn)
					{
						this.obEarlyisMeasuring = false;
					}
					// After obcrlOn and isImportOB_CRL are cleared, drawOBCRL returns early on the
					// next paint and stops sending the CRL fetal age.
					this.obcrlOn = false;
                    isImportOB_CRL = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Gestation_Sac_View://25 - GS
                    // GS mirrors CRL. After stopping both in either order, obEarlyisMeasuring is
                    // false, because the second stop sees the other one already off.
                    totalMeasureArrayList.Remove(obGSView);
					if (!obcrlOn)
					{
						this.obEarlyisMeasuring = false;
					}
					this.obgsOn = false;
                    isImportOB_GS = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Quadrant stops never touch totalMeasureArrayList and never change
                // OBFetalAgeCounts, unlike the fetal-age cases above.
                case (int)OBCallback.Type.OB_Q1_View:// 34
                    // The group flag is cleared only when none of the other three quadrants is on,
                    // so the AFI overlay keeps drawing while any quadrant remains.
                    if (!obQ2On && !obQ3On && !obQ4On)
                        this.obQ1toQ4isMeasuring = false;
                    // The group check above runs before this flag is cleared but does not read
                    // obQ1On, so the order does not change the result.
                    this.obQ1On = false;
                    isImportOB_Q1 = false;
                    // OBQ1ToQ4View.distanceQ1 and distanceValueQ1 are static, so this zeroes the
                    // value for every OBQ1ToQ4View instance, not only obQ1View.
                    OBQ1ToQ4View.distanceQ1 = 0;
                    // "0.0" is the text that the F1 format used in DrawAFI gives for zero, so a
                    // stopped quadrant's text matches a zero distance.
                    OBQ1ToQ4View.distanceValueQ1 = "0.0";
                    mUsImageFull.us_image_full.Invalidate();
                    break;


                // Q2 keeps the Q1 rules: it is not removed from totalMeasureArrayList, the count
                // is unchanged, and only its own static distance and text are zeroed.
                case (int)OBCallback.Type.OB_Q2_View:// 35
                    if (!obQ1On && !obQ3On && !obQ4On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ2On = false;
                    isImportOB_Q2 = false;
                    OBQ1ToQ4View.distanceQ2 = 0;
                    OBQ1ToQ4View.distanceValueQ2 = "0.0";
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // With only Q3 still on, stopping it finds Q1, Q2 and Q4 off and clears
                // obQ1toQ4isMeasuring.
                case (int)OBCallback.Type.OB_Q3_View:// 36
                    if (!obQ1On && !obQ2On && !obQ4On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ3On = false;
                    isImportOB_Q3 = false;
                    OBQ1ToQ4View.distanceQ3 = 0;
                    OBQ1ToQ4View.distanceValueQ3 = "0.0";
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Q4 zeroes distanceQ4 and distanceValueQ4 only, so the other quadrants' static
                // values stay as they were.
                case (int)OBCallback.Type.OB_Q4_View:// 37
                    if (!obQ1On && !obQ2On && !obQ3On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ4On = false;
                    isImportOB_Q4 = false;
                    OBQ1ToQ4View.distanceQ4 = 0;
                    OBQ1ToQ4View.distanceValueQ4 = "0.0";
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.CRL_View2://58 - canine CRL2
                    totalMeasureArrayList.Remove(obCanineCRLView);
                    // The canine group flag is cleared only when the other three single canine
                    // types (GS, HD and BD) are all off.
                    if (!this.obCanineGSOn && !this.obCanineHDOn && !this.obCanineBDOn)
                    {
                        obCanineisMeasuring = false;
                    }
                    // The canine CRL flags are cleared after the group check, as in every
                    // fetal-age case.
                    this.obCanineCRLOn = false;
                    this.isImportOB_Canine_CRL = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.GS_View2://57 - canine GS2
                    // The canine GS case follows the same pattern as canine CRL, checking CRL, HD
                    // and BD.
                    totalMeasureArrayList.Remove(obCanineGSView);
                    if (!this.obCanineCRLOn && !this.obCanineHDOn && !this.obCanineBDOn)
                    {
                        obCanineisMeasuring = false;
                    }
                    this.obCanineGSOn = false;
                    this.isImportOB_Canine_GS = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.HD_View2://59 - canine HD2
                    // The canine HD case removes only obCanineHDView from the total list, which is
                    // separate from the HD/BD pairs kept in obCanineHDBDViewArrayList.
                    totalMeasureArrayList.Remove(obCanineHDView);
                    if (!this.obCanineCRLOn && !this.obCanineGSOn && !this.obCanineBDOn)
                    {
                        obCanineisMeasuring = false;
                    }
                    this.obCanineHDOn = false;
                    this.isImportOB_Canine_HD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.BD_View2://60 - canine BD2
                    // The canine BD case is the last single canine type and checks CRL, GS and HD
                    // before it clears the group flag.
                    totalMeasureArrayList.Remove(obCanineBDView);
                    if (!this.obCanineCRLOn && !this.obCanineGSOn && !this.obCanineHDOn)
                    {
                        obCanineisMeasuring = false;
                    }
                    this.obCanineBDOn = false;
                    this.isImportOB_Canine_BD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Every HD/BD pair kept in obCanineHDBDViewArrayList is removed from
                // totalMeasureArrayList before the list is cleared. Clearing first would leave the
                // pairs in the total list.
                case (int)OBCallback.Type.HD_BD_View2://61 - HD_BD2
                    // The loop reads obCanineHDBDViewArrayList by index and changes only
                    // totalMeasureArrayList, so no pair is skipped while it runs.
                    for (int i = 0; i < obCanineHDBDViewArrayList.Count; i++)
                    {
                        totalMeasureArrayList.Remove(obCanineHDBDViewArrayList[i]);
                    }
                    obCanineHDBDViewArrayList.Clear();

                    if (!this.obCanineCRLOn && !this.obCanineGSOn && !this.obCanineHDOn && !this.obCanineBDOn)
                    {
                        obCanineisMeasuring = false;
                    }
                    // An index of -1 marks that no HD/BD pair is selected, and OBFetalAgeCounts
                    // drops by one for the whole group, not once per pair.
                    this.obCanineHDBDIndex = -1;
                    this.obCanineHDBDOn = false;
                    this.isImportOB_Canine_HD_BD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                
                case (int)OBCallback.Type.Feline_HD_View://62 - feline HD
                    // The feline group holds only HD and BD, so each case checks just its partner.
                    // After both are stopped, obFelineisMeasuring is false.
                    totalMeasureArrayList.Remove(obFelineHDView);
                    if (!this.obFelineBDOn)
                    {
                        obFelineisMeasuring = false;
                    }
                    this.obFelineHDOn = false;
                    this.isImportOB_Feline_HD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                
                case (int)OBCallback.Type.Feline_BD_View://63 - feline BD
                    totalMeasureArrayList.Remove(obFelineBDView);
                    if (!this.obFelineHDOn)
                    {
                        obFelineisMeasuring = false;
                    }
                    this.obFelineBDOn = false;
                    this.isImportOB_Feline_BD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.BPD_View2://80 - bovine BPD2
                    // The bovine, ovine, porcine and equine cases below come in pairs (BPD/CRL, or
                    // CD/EOD for equine). Each group flag is cleared only when the partner in that
                    // pair is off.
                    totalMeasureArrayList.Remove(obBovineBPDView);
                    
                    if (!this.obBovineCRLOn )
                    {
                        obBovineisMeasuring = false;
                    }
                    this.obBovineBPDOn = false;
                    this.isImportOB_Bovine_BPD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.CRL_View3://81 - bovine CRL2
                    // The bovine CRL case clears obBovineisMeasuring only when obBovineBPDOn is
                    // already false.
                    totalMeasureArrayList.Remove(obBovineCRLView);
                    if (!this.obBovineBPDOn)
                    {
                        obBovineisMeasuring = false;
                    }
                    this.obBovineCRLOn = false;
                    this.isImportOB_Bovine_CRL = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.BPD_View3://82 - Ovine BPD2
                    // The ovine pair uses its own fields and flag, so stopping an ovine view
                    // leaves the bovine and porcine state unchanged.
                    totalMeasureArrayList.Remove(obOvineBPDView);
                    
                    if (!this.obOvineCRLOn )
                    {
                        obOvineisMeasuring = false;
                    }
                    this.obOvineBPDOn = false;
                    this.isImportOB_Ovine_BPD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.CRL_View4://83 - Ovine CRL2
                    totalMeasureArrayList.Remove(obOvineCRLView);
                    if (!this.obOvineBPDOn)
                    {
                        obOvineisMeasuring = false;
                    }
                    this.obOvineCRLOn = false;
                    this.isImportOB_Ovine_CRL = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.BPD_View4://84 - Porcine BPD2
                    // The porcine BPD case, like the other pairs, lowers OBFetalAgeCounts by one
                    // for each call.
                    totalMeasureArrayList.Remove(obPorcineBPDView);
                    
                    if (!this.obPorcineCRLOn )
                    {
                        obPorcineisMeasuring = false;
                    }
                    this.obPorcineBPDOn = false;
                    this.isImportOB_Porcine_BPD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.CRL_View5://85 - Porcine CRL2
                    totalMeasureArrayList.Remove(obPorcineCRLView);
                    if (!this.obPorcineBPDOn)
                    {
                        obPorcineisMeasuring = false;
                    }
                    this.obPorcineCRLOn = false;
                    this.isImportOB_Porcine_CRL = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.CD_View://86 - Equine CD
                    // The equine pair is CD and EOD, so obEquineisMeasuring is cleared only when
                    // EOD is also off.
                    totalMeasureArrayList.Remove(obEquineCDView);
                    
                    if (!this.obEquineEODOn )
                    {
                        obEquineisMeasuring = false;
                    }
                    this.obEquineCDOn = false;
                    this.isImportOB_Equine_CD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.EOD_View://87 - Equine EOD
                    totalMeasureArrayList.Remove(obEquineEODView);
                    if (!this.obEquineCDOn)
                    {
                        obEquineisMeasuring = false;
                    }
                    this.obEquineEODOn = false;
                    this.isImportOB_Equine_EOD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                // TCD belongs to the mid/late group. Its check lists every other member, and it
                // lowers OBFetalAgeCounts like AC.
                case (int)OBCallback.Type.Transcerebellar_Diameter_View://65 - TCD
					totalMeasureArrayList.Remove(obTCDView);
					if (!obacOn && !obhcOn && !obbpdOn && !obflOn && !obTLOn && !obFIBOn &&
                        !obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obTCDOn = false;
                    isImportOB_TCD = false;
                    OBFetalAgeCounts--;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // IOD, OOD, CM, LVD, NF, AFSDP, CxL, NT and IT leave OBFetalAgeCounts and the
                // group measuring flags unchanged, so they are not counted as fetal-age
                // measurements here.
                case (int)OBCallback.Type.IOD_VIew://66 - IOD
                    // These cases remove the view, clear both of its flags and repaint, and
                    // nothing more.
                    totalMeasureArrayList.Remove(obIODView);
                    this.obIODOn = false;
                    isImportOB_IOD = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.BATD_VIew://67 - OOD
                    totalMeasureArrayList.Remove(obOODView);
                    this.obOODOn = false;
                    isImportOB_OOD = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Cervical_Measurement_View://68 - CM
                    totalMeasureArrayList.Remove(obCMView);
                    this.obCMOn = false;
                    isImportOB_CM = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // TL lowers the count before it clears its import flag. Neither step reads the
                // other, so the order has no effect.
                case (int)OBCallback.Type.Transthalamic_Length_View://69 - TL
                    totalMeasureArrayList.Remove(obTLView);
					if (!obacOn && !obhcOn && !obbpdOn && !obflOn && !obTCDOn && !obFIBOn &&
                        !obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obTLOn = false;
                    OBFetalAgeCounts--;
                    isImportOB_TL = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Fetal_Inner_Brain_View://70 - FIB
                    totalMeasureArrayList.Remove(obFIBView);
					if (!obacOn && !obhcOn && !obbpdOn && !obflOn && !obTCDOn && !obTLOn &&
                        !obHLOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obFIBOn = false;
                    OBFetalAgeCounts--;
                    isImportOB_FIB = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Humerus_Length_View://71 - HL
                    // HL's group check is the same list as in the other mid/late cases, with HL
                    // itself left out.
                    totalMeasureArrayList.Remove(obHLView);
					if (!obacOn && !obhcOn && !obbpdOn && !obflOn && !obTCDOn && !obTLOn &&
                        !obFIBOn && !obRADOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obHLOn = false;
                    OBFetalAgeCounts--;
                    isImportOB_HL = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Radius_and_Ulna_Length_View_RAD://72 - RAD
                    totalMeasureArrayList.Remove(obRADView);
					if (!obacOn && !obhcOn && !obbpdOn && !obflOn && !obTCDOn && !obTLOn &&
                        !obFIBOn && !obHLOn && !obULOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obRADOn = false;
                    OBFetalAgeCounts--;
                    isImportOB_RAD = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Radius_and_Ulna_Length_View_UL://73 - UL
                    // UL is the last mid/late case. It checks RAD, which has its own separate case
                    // and view.
                    totalMeasureArrayList.Remove(obULView);
					if (!obacOn && !obhcOn && !obbpdOn && !obflOn && !obTCDOn && !obTLOn &&
                        !obFIBOn && !obHLOn && !obRADOn)
					{
						this.obMidLateisMeasuring = false;
					}
					this.obULOn = false;
                    OBFetalAgeCounts--;
                    isImportOB_UL = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Lateral_Ventricle_Diameter_VIew://74 - LVD
                    // LVD, like IOD, is removed from the total list without changing any count.
                    totalMeasureArrayList.Remove(obLVDView);
                    this.obLVDOn = false;
                    isImportOB_LVD = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.NF_View://75 - NF
                    totalMeasureArrayList.Remove(obNFView);
                    this.obNFOn = false;
                    isImportOB_NF = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.AFSDP_View://76 - AFSDP
                    totalMeasureArrayList.Remove(obAFSDPView);
                    this.obAFSDPOn = false;
                    isImportOB_AFSDP = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.CxL_View://77 - CxL
                    totalMeasureArrayList.Remove(obCxLView);
                    this.obCxLOn = false;
                    isImportOB_CxL = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Nuchal_Translucency_View://78 - NT
                    totalMeasureArrayList.Remove(obNTView);
                    this.obNTOn = false;
                    isImportOB_NT = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.Intracranial_Translucency_View://79 - IT
                    // IT is the final case, and every matched case above ends with an Invalidate
                    // before break.
                    totalMeasureArrayList.Remove(obITView);
                    this.obITOn = false;
                    isImportOB_IT = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

            }
            // Invalidate only queues a repaint, so this reset happens before the handlers draw.
            // Any repaint caused by this call sees the reset coordinates.
            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Only the four AFI quadrants can be paused. Unlike stopOB, the static quadrant distances
        /// are left as they are, so the AFI total still holds the paused value. Other types are
        /// ignored, and resetAllMeasureCoordinateY is not called.
        /// </summary>
        public void pauseOB(int OBType)
        {
            // A code with no case falls through the switch with no change and no repaint.
            switch (OBType)
            {
                case (int)OBCallback.Type.OB_Q1_View:// 34
                    if (!obQ2On && !obQ3On && !obQ4On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ1On = false;
                    isImportOB_Q1 = false;
                    // On the next paint drawOBQ1 returns early because both Q1 flags are false.
                    // DrawAFI skips Q1 as well, while OBQ1ToQ4View.distanceQ1 keeps its value.
                    mUsImageFull.us_image_full.Invalidate();
                    break;


                // Q2's pause clears the same two flags as its stop but leaves distanceQ2 and
                // distanceValueQ2 unchanged.
                case (int)OBCallback.Type.OB_Q2_View:// 35
                    if (!obQ1On && !obQ3On && !obQ4On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ2On = false;
                    isImportOB_Q2 = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                case (int)OBCallback.Type.OB_Q3_View:// 36
                    if (!obQ1On && !obQ2On && !obQ4On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ3On = false;
                    isImportOB_Q3 = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // After all four quadrants are paused, getAFIStatus returns false and
                // getExportJsonOBQ1TOQ4 returns null, even though the static distances are still
                // set.
                case (int)OBCallback.Type.OB_Q4_View:// 37
                    if (!obQ1On && !obQ2On && !obQ3On)
                        this.obQ1toQ4isMeasuring = false;
                    this.obQ4On = false;
                    isImportOB_Q4 = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// This is a paint handler with the PaintEventArgs signature, so it runs on each repaint of
        /// the control it is attached to. Import or measurement on is enough to draw.
        /// </summary>
        private void drawOBCRL(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			// The handler draws when either flag is set. It returns only when both are false,
			// which is the state that stopping CRL leaves.
			if (obcrlOn == false && isImportOB_CRL == false)
			{
				return;
			}
			// A zero scale (the default double) means there is no calibration to draw with, so
			// drawing stops before the matrix is read.
			double cmPerPx = GetCmPerPx(e);
			if (cmPerPx == default)
			{
				return;
			}

            // The transform is read again on every paint, so measurements follow pan and zoom.
            // matrixValues is one shared array that every draw handler overwrites.
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            // The flags can be set while obCRLView is null. In that case nothing is drawn and no
            // fetal age is sent.
            if (obCRLView != null)
            {
                // OnDraw receives the matrixValues filled just above, and the cm-per-pixel scale
                // from GetCmPerPx for this paint.
                obCRLView.OnDraw(e, matrixValues, cmPerPx);
                // The fetal age is pushed to listeners on every repaint, not only when the
                // measurement changes.
                notifyOBFetalAgeChanged((int)OBCallback.Type.Crown_Lump_Length_View, obCRLView.getFetalAge(),
                obCRLView.getAge(), obCRLView.getDistanceValue(), obCRLView.getEDDAge());
            }
        }

		/// <summary>
		/// GS follows the CRL handler and reports with the Gestation_Sac_View code that stopOB also
		/// uses for GS.
		/// </summary>
		private void drawOBGS(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			if (obgsOn == false && isImportOB_GS == false)
			{
				return;
			}
			double cmPerPx = GetCmPerPx(e);
			if (cmPerPx == default)
			{
				return;
			}

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (obGSView != null)
            {
                obGSView.OnDraw(e, matrixValues, cmPerPx);
                notifyOBFetalAgeChanged((int)OBCallback.Type.Gestation_Sac_View, obGSView.getFetalAge(),
                obGSView.getAge(), obGSView.getDistanceValue(), obGSView.getEDDAge());
            }
        }


        /// <summary>
        /// FL reports its straight distance value, like CRL, GS and BPD.
        /// </summary>
        private void drawOBFL(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			if (obflOn == false && isImportOB_FL == false)
			{
				return;
			}
			double cmPerPx = GetCmPerPx(e);
			if (cmPerPx == default)
			{
				return;
			}

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (obFLView != null)
            {
                obFLView.OnDraw(e, matrixValues, cmPerPx);
                notifyOBFetalAgeChanged((int)OBCallback.Type.Femur_Length_VIew, obFLView.getFetalAge(),
                obFLView.getAge(), obFLView.getDistanceValue(), obFLView.getEDDAge());
            }
        }


        /// <summary>
        /// BPD's notification uses Biparietal_Diameter_VIew, the same code that the BPD case in
        /// stopOB matches.
        /// </summary>
        private void drawOBBPD(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			if (obbpdOn == false && isImportOB_BPD == false)
			{
				return;
			}
			double cmPerPx = GetCmPerPx(e);
			if (cmPerPx == default)
			{
				return;
			}

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (obBPDView != null)
            {
                obBPDView.OnDraw(e, matrixValues, cmPerPx);
                notifyOBFetalAgeChanged((int)OBCallback.Type.Biparietal_Diameter_VIew, obBPDView.getFetalAge(),
                obBPDView.getAge(), obBPDView.getDistanceValue(), obBPDView.getEDDAge());
            }
        }


        /// <summary>
        /// AC reports with FETAL_AGE_VIEW, the code that stopOB uses for AC.
        /// </summary>
        private void drawOBAC(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			if (obacOn == false && isImportOB_AC == false)
			{
				return;
			}
			double cmPerPx = GetCmPerPx(e);
			if (cmPerPx == default)
			{
				return;
			}

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (obACView != null)
            {
                obACView.OnDraw(e, matrixValues, cmPerPx);
                // AC and HC report the perimeter, not a straight distance, as their measured
                // value.
                notifyOBFetalAgeChanged((int)OBCallback.Type.FETAL_AGE_VIEW, obACView.getFetalAge(),
                obACView.getAge(), obACView.getPerimeterValue(), obACView.getEDDAge());
            }
        }

		/* Head Circumfence */
		private void drawOBHC(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			if (obhcOn == false && isImportOB_HC == false)
			{
				return;
			}
			double cmPerPx = GetCmPerPx(e);
			if (cmPerPx == default)
			{
				return;
			}

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (obHCView != null)
            {
                obHCView.OnDraw(e, matrixValues, cmPerPx);
                notifyOBFetalAgeChanged((int)OBCallback.Type.Head_Circumfence_VIew, obHCView.getFetalAge(),
                obHCView.getAge(), obHCView.getPerimeterValue(), obHCView.getEDDAge());
            }

        }

        /// <summary>
        /// Quadrant handlers only draw and send no fetal-age notification. The AFI total text is
        /// drawn separately by DrawAFI.
        /// </summary>
        private void drawOBQ1(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (obQ1On == false && isImportOB_Q1 == false)
            {
                return;
            }
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == default)
            {
                return;
            }

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (obQ1View != null)
            {
                // The quadrant view draws itself with the shared matrix, so its line follows the
                // current pan and zoom like the other measurements.
                obQ1View.OnDraw(e, matrixValues, cmPerPx);
            }
        }

        private void drawOBQ2(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (obQ2On == false && isImportOB_Q2 == false)
            {
                return;
            }
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == default)
            {
                return;
            }

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            // As with Q1, drawing needs a non-zero scale and a non-null obQ2View.
            if (obQ2View != null)
            {
                obQ2View.OnDraw(e, matrixValues, cmPerPx);
            }
        }
        private void drawOBQ3(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (obQ3On == false && isImportOB_Q3 == false)
            {
                return;
            }
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == default)
            {
                return;
            }

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            // Q3 draws only with a non-null view and a non-zero scale, as Q1 does.
            if (obQ3View != null)
            {
                obQ3View.OnDraw(e, matrixValues, cmPerPx);
            }
        }
        private void drawOBQ4(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (obQ4On == false && isImportOB_Q4 == false)
            {
                return;
            }
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == default)
            {
                return;
            }

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            // Q4 is drawn on the same paint as the other quadrants, each by its own handler.
            if (obQ4View != null)
            {
                obQ4View.OnDraw(e, matrixValues, cmPerPx);
            }

        }

        /// <summary>
        /// Draws the AFI total once, next to the first quadrant that is on (checked Q1 to Q4). The
        /// total comes from the static OBQ1ToQ4View.distanceQT, which is shared by all quadrant
        /// views. Import flags alone do not show it.
        /// </summary>
        private void DrawAFI(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            if (obQ1On == false && obQ2On == false && obQ3On == false && obQ4On == false)
            {
                return;
            }
            // distanceQT is read without any scale or matrix, so this text does not depend on
            // GetCmPerPx and can appear when the quadrant handlers draw nothing.
            double distance = OBQ1ToQ4View.distanceQT;
            // The invariant culture always uses a point as the decimal sign, e.g. 12.345 → "12.3".
            String mValue = String.Format(CultureInfo.InvariantCulture, "{0:F1}", distance);
            // Only one branch runs, so with Q1 and Q3 both on the total is drawn once, placed from
            // obQ1View's layout and font.
            if (obQ1On)
            {
                // X is the canvas width minus nLong_click_duration. Y is four perimeterY steps
                // below the quadrant's distance text.
                g.DrawString(Resources.ob_afi + ": " + mValue + Resources.cm, obQ1View.textDraw,
                    obQ1View.textDrawBrush, obQ1View.canvasWidth - UsImageView.nLong_click_duration, obQ1View.textDistanceY + obQ1View.perimeterY * 4);
            }
            else if (obQ2On)
            {
                // This branch uses obQ2View's fields. If obQ2On is true while obQ2View is null,
                // this line would dereference null.
                g.DrawString(Resources.ob_afi + ": " + mValue + Resources.cm, obQ2View.textDraw,
                    obQ2View.textDrawBrush, obQ2View.canvasWidth - UsImageView.nLong_click_duration, obQ2View.textDistanceY + obQ2View.perimeterY * 4);
            }
            else if (obQ3On)
            {
                g.DrawString(Resources.ob_afi + ": " + mValue + Resources.cm, obQ3View.textDraw,
                    obQ3View.textDrawBrush, obQ3View.canvasWidth - UsImageView.nLong_click_duration, obQ3View.textDistanceY + obQ3View.perimeterY * 4);
            }
            else if (obQ4On)
            {
                g.DrawString(Resources.ob_afi + ": " + mValue + Resources.cm, obQ4View.textDraw,
                    obQ4View.textDrawBrush, obQ4View.canvasWidth - UsImageView.nLong_click_duration, obQ4View.textDistanceY + obQ4View.perimeterY * 4);
            }
        }

        /* AFI */
        public void drawAFI(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // drawAFI is separate from DrawAFI. It is gated by obAFIOn from setAFI and reads the
            // afiDistance fields, not the OBQ1ToQ4View statics.
            System.Drawing.Graphics g = e.Graphics;
            if (obAFIOn == false)
            {
                return;
            }

            
            // The font and brush are created and disposed on every paint. colorMaps[0] is parsed
            // as an HTML color string each time.
            using (Font mFont = new System.Drawing.Font("Arial", 15f))
            using (Brush mFontBrush = new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml(colorMaps[0])))
            {

                // The "0.0" format with the invariant culture gives one decimal with a point, for
                // example 12.34 gives "12.3".
                string strMValue = afiDistanceTotal.ToString("0.0", CultureInfo.InvariantCulture);

                string strQ1 = afiDistanceQ1.ToString("0.0", CultureInfo.InvariantCulture);
                string strQ2 = afiDistanceQ2.ToString("0.0", CultureInfo.InvariantCulture);
                string strQ3 = afiDistanceQ3.ToString("0.0", CultureInfo.InvariantCulture);
                string strQ4 = afiDistanceQ4.ToString("0.0", CultureInfo.InvariantCulture);

                // The x position uses the control's Width, not a canvas width. For example, with
                // Width 1280 the quadrant rows start at x 1000 and the total row at x 992.
                float width = this.Width;

                // Rows are right-anchored 280px from the edge, 50px apart starting at y=140, so
                // the block is laid out for a fixed font size. The total row sits 8px further left
                // and 60px lower.
                g.DrawString("Q1 " + strQ1 + "cm", mFont, mFontBrush, width - 280, 140);
                g.DrawString("Q2 " + strQ2 + "cm", mFont, mFontBrush, width - 280, 190);
                g.DrawString("Q3 " + strQ3 + "cm", mFont, mFontBrush, width - 280, 240);
                g.DrawString("Q4 " + strQ4 + "cm", mFont, mFontBrush, width - 280, 290);

                g.DrawString("AFI: " + strMValue + "cm", mFont, mFontBrush, width - 288, 350);
            }

        }

        /// <summary>
        /// setAFI changes only obAFIOn and requests a repaint, which switches drawAFI on or off. It
        /// does not change any quadrant flag that getAFIStatus reads.
        /// </summary>
        public void setAFI(bool obAFIOn)
        {
            this.obAFIOn = obAFIOn;
            this.mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Reports whether any quadrant is on. It does not read obAFIOn, the flag that setAFI
        /// changes.
        /// </summary>
        public bool getAFIStatus()
        {
            // The check goes from Q1 to Q4 and stops at the first quadrant that is on. Import
            // flags are not read, so an imported quadrant whose on flag stayed false reports
            // false.
            return obQ1On || obQ2On || obQ3On || obQ4On;
        }
    }




}
