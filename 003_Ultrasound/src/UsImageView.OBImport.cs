/*
 * Rebuilds obstetric measurement overlays on the ultrasound image from saved endpoint coordinates,
 * one measurement per call. The measurement type string picks one branch, and each branch follows
 * the same steps: create a view, init it with its constant, pass it the control size and the two
 * endpoints, set its color, then hand it to AddMeasure. Shared fields on this partial class carry
 * the results: a view field for each type, an import flag, an "On" guard flag, group-wide
 * measuring flags, and OBFetalAgeCounts. Once a view is added, the full-image control is
 * invalidated and resetAllMeasureCoordinateY runs, so the new overlay is drawn and laid out with
 * the others.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Measurement = Ultrasound.Constant.AppConstant;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, Ultrasound.CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Places one imported OB measurement whose endpoints are (p1x, p1y) and (p2x, p2y), drawn
        /// in color. Control Width and Height are passed to every view's import start, so the
        /// endpoints are read against the control's current size at the time of the call. The
        /// method returns nothing; callers see its effect only through the view fields, the flags
        /// and OBFetalAgeCounts.
        /// </summary>
        public void startImportOBMeasure(string OBType, int p1x, int p1y, int p2x, int p2y, float distance, Color color, String GA)
        {
            // Refreshes all nine slots of matrixValues, indexes 0 through 8, from
            // Ultrasound.Utils.Matrix before any branch runs. This means matrixValues holds the
            // current matrix even when OBType matches no branch or a guard returns early.
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }

            // Matching uses string ==, which is ordinal and case-sensitive, so "distance_OB_FL"
            // matches nothing. A null or unknown OBType falls through every branch, creates no
            // view, and still reaches the repaint and the coordinate reset at the end.
            if (OBType == "Distance_OB_FL")
            {
                // The guard returns before the repaint and reset. obflOn can only become true when
                // usImgType is "1" or "6". For any other image type, a second FL import builds a
                // new view, overwrites obFLView and can raise OBFetalAgeCounts again.
                if (obflOn) return;
                // A fresh OBFLBPDView is built for each import. Calls on it run in this order:
                // init with the measurement constant, then the import start with size and
                // endpoints, then the color, and only after that AddMeasure.
                obFLView = new OBFLBPDView();
                obFLView.init(Measurement.OB_FL);
                obFLView.startImportOBFLBPD(Width, Height, p1x, p1y, p2x, p2y);
                obFLView.SetMeasureColor(color);
                // obMidLateisMeasuring is the group flag set by the FL, BPD, TCD, TL, FIB, HL, RAD
                // and UL branches. CRL and GS set obEarlyisMeasuring instead, and each animal view
                // family sets its own flag.
                obMidLateisMeasuring = true;
                isImportOB_FL = true;
                // 1.ToString() and 6.ToString() give "1" and "6", which are compared against
                // usImgType. For example, with usImgType "6" this sets obflOn to true, so a later
                // FL import stops at the guard. With "2" the flag stays false and the next import
                // is allowed through.
                obflOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                // AddMeasure reports through its bool result whether the view was added.
                // OBFetalAgeCounts goes up only when it returns true, so a rejected view leaves
                // the count unchanged, although the view field and flags above were already set.
                if (AddMeasure(obFLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_BPD")
            {
                // BPD uses the same view class as FL, with its own guard flag, view field and
                // import flag. It also marks the mid-late group as measuring.
                if (obbpdOn) return;
                obBPDView = new OBFLBPDView();
                obBPDView.init(Measurement.OB_BPD);
                obBPDView.startImportOBFLBPD(Width, Height, p1x, p1y, p2x, p2y);
                obBPDView.SetMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_BPD = true;
                obbpdOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obBPDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_CRL")
            {
                // CRL uses OBCRLGSView through startImportOBCRLGS and marks the early group as
                // measuring. The color setter is SetMeasureColor, the same as on the FL/BPD view.
                if (obcrlOn) return;
                obCRLView = new OBCRLGSView();
                obCRLView.init(Measurement.OB_CRL);
                obCRLView.startImportOBCRLGS(Width, Height, p1x, p1y, p2x, p2y);
                obCRLView.SetMeasureColor(color);
                obEarlyisMeasuring = true;
                isImportOB_CRL = true;
                obcrlOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obCRLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_GS")
            {
                // GS shares OBCRLGSView with CRL. Because obGSView and obCRLView are separate
                // fields, both can exist at the same time.
                if (obgsOn) return;
                obGSView = new OBCRLGSView();
                obGSView.init(Measurement.OB_GS);
                obGSView.startImportOBCRLGS(Width, Height, p1x, p1y, p2x, p2y);
                obGSView.SetMeasureColor(color);
                obEarlyisMeasuring = true;
                isImportOB_GS = true;
                obgsOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obGSView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_CANINE_CRL")
            {
                // Canine measurements use OBCanineView, whose color setter is setMeasureColor
                // (lower-case s). Each canine branch sets obCanineisMeasuring, so CRL, GS, HD and
                // BD all share one group flag.
                if (obCanineCRLOn) return;
                obCanineCRLView = new OBCanineView();
                obCanineCRLView.init(Measurement.OB_CANINE_CRL);
                obCanineCRLView.startImportOBCanine(Width, Height, p1x, p1y, p2x, p2y);
                obCanineCRLView.setMeasureColor(color);
                obCanineisMeasuring = true;
                isImportOB_Canine_CRL = true;
                obCanineCRLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obCanineCRLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_CANINE_GS")
            {
                // Canine GS follows the same steps as canine CRL. Only the constant passed to init
                // and the fields it writes differ.
                if (obCanineGSOn) return;
                obCanineGSView = new OBCanineView();
                obCanineGSView.init(Measurement.OB_CANINE_GS);
                obCanineGSView.startImportOBCanine(Width, Height, p1x, p1y, p2x, p2y);
                obCanineGSView.setMeasureColor(color);
                obCanineisMeasuring = true;
                isImportOB_Canine_GS = true;
                obCanineGSOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obCanineGSView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_CANINE_HD")
            {
                // Canine HD starts through startImportOBCanine and is counted only if AddMeasure
                // accepts it.
                if (obCanineHDOn) return;
                obCanineHDView = new OBCanineView();
                obCanineHDView.init(Measurement.OB_CANINE_HD);
                obCanineHDView.startImportOBCanine(Width, Height, p1x, p1y, p2x, p2y);
                obCanineHDView.setMeasureColor(color);
                obCanineisMeasuring = true;
                isImportOB_Canine_HD = true;
                obCanineHDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obCanineHDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_CANINE_BD")
            {
                // Canine BD is the last of the four canine branches, and each of them has its own
                // On guard.
                if (obCanineBDOn) return;
                obCanineBDView = new OBCanineView();
                obCanineBDView.init(Measurement.OB_CANINE_BD);
                obCanineBDView.startImportOBCanine(Width, Height, p1x, p1y, p2x, p2y);
                obCanineBDView.setMeasureColor(color);
                obCanineisMeasuring = true;
                isImportOB_Canine_BD = true;
                obCanineBDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obCanineBDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_FELINE_HD")
            {
                // Feline HD uses OBFelineView and startImportOBFeline, and sets
                // obFelineisMeasuring for the feline group.
                if (obFelineHDOn) return;
                obFelineHDView = new OBFelineView();
                obFelineHDView.init(Measurement.OB_FELINE_HD);
                obFelineHDView.startImportOBFeline(Width, Height, p1x, p1y, p2x, p2y);
                obFelineHDView.setMeasureColor(color);
                obFelineisMeasuring = true;
                isImportOB_Feline_HD = true;
                obFelineHDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obFelineHDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_FELINE_BD")
            {
                // Feline BD shares obFelineisMeasuring with feline HD but has its own view field
                // and guard.
                if (obFelineBDOn) return;
                obFelineBDView = new OBFelineView();
                obFelineBDView.init(Measurement.OB_FELINE_BD);
                obFelineBDView.startImportOBFeline(Width, Height, p1x, p1y, p2x, p2y);
                obFelineBDView.setMeasureColor(color);
                obFelineisMeasuring = true;
                isImportOB_Feline_BD = true;
                obFelineBDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obFelineBDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_BOVINE_BPD")
            {
                // From here through the equine branches, every type uses OBLivestockView with
                // startImportOBLivestock. Each species still keeps its own group measuring flag:
                // bovine, ovine, porcine or equine.
                if (obBovineBPDOn) return;
                obBovineBPDView = new OBLivestockView();
                obBovineBPDView.init(Measurement.OB_BOVINE_BPD);
                obBovineBPDView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obBovineBPDView.setMeasureColor(color);
                obBovineisMeasuring = true;
                isImportOB_Bovine_BPD = true;
                obBovineBPDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obBovineBPDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_BOVINE_CRL")
            {
                // Bovine CRL shares obBovineisMeasuring with bovine BPD.
                if (obBovineCRLOn) return;
                obBovineCRLView = new OBLivestockView();
                obBovineCRLView.init(Measurement.OB_BOVINE_CRL);
                obBovineCRLView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obBovineCRLView.setMeasureColor(color);
                obBovineisMeasuring = true;
                isImportOB_Bovine_CRL = true;
                obBovineCRLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obBovineCRLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_OVINE_BPD")
            {
                // Ovine BPD sets obOvineisMeasuring and otherwise repeats the livestock steps.
                if (obOvineBPDOn) return;
                obOvineBPDView = new OBLivestockView();
                obOvineBPDView.init(Measurement.OB_OVINE_BPD);
                obOvineBPDView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obOvineBPDView.setMeasureColor(color);
                obOvineisMeasuring = true;
                isImportOB_Ovine_BPD = true;
                obOvineBPDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obOvineBPDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_OVINE_CRL")
            {
                // Ovine CRL has its own guard, obOvineCRLOn, so ovine BPD and CRL can each be
                // imported once on images of type "1" or "6".
                if (obOvineCRLOn) return;
                obOvineCRLView = new OBLivestockView();
                obOvineCRLView.init(Measurement.OB_OVINE_CRL);
                obOvineCRLView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obOvineCRLView.setMeasureColor(color);
                obOvineisMeasuring = true;
                isImportOB_Ovine_CRL = true;
                obOvineCRLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obOvineCRLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_PORCINE_BPD")
            {
                // Porcine BPD follows the same livestock steps under obPorcineisMeasuring.
                if (obPorcineBPDOn) return;
                obPorcineBPDView = new OBLivestockView();
                obPorcineBPDView.init(Measurement.OB_PORCINE_BPD);
                obPorcineBPDView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obPorcineBPDView.setMeasureColor(color);
                obPorcineisMeasuring = true;
                isImportOB_Porcine_BPD = true;
                obPorcineBPDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obPorcineBPDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_PORCINE_CRL")
            {
                // Porcine CRL pairs with porcine BPD under the same porcine group flag.
                if (obPorcineCRLOn) return;
                obPorcineCRLView = new OBLivestockView();
                obPorcineCRLView.init(Measurement.OB_PORCINE_CRL);
                obPorcineCRLView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obPorcineCRLView.setMeasureColor(color);
                obPorcineisMeasuring = true;
                isImportOB_Porcine_CRL = true;
                obPorcineCRLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obPorcineCRLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_EQUINE_CD")
            {
                // Equine CD sets obEquineisMeasuring, which is shared with equine EOD.
                if (obEquineCDOn) return;
                obEquineCDView = new OBLivestockView();
                obEquineCDView.init(Measurement.OB_EQUINE_CD);
                obEquineCDView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obEquineCDView.setMeasureColor(color);
                obEquineisMeasuring = true;
                isImportOB_Equine_CD = true;
                obEquineCDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obEquineCDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_EQUINE_EOD")
            {
                // Equine EOD is the last livestock branch and is counted only when AddMeasure
                // succeeds.
                if (obEquineEODOn) return;
                obEquineEODView = new OBLivestockView();
                obEquineEODView.init(Measurement.OB_EQUINE_EOD);
                obEquineEODView.startImportOBLivestock(Width, Height, p1x, p1y, p2x, p2y);
                obEquineEODView.setMeasureColor(color);
                obEquineisMeasuring = true;
                isImportOB_Equine_EOD = true;
                obEquineEODOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obEquineEODView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_TCD")
            {
                // OBDistanceView branches pass init a second argument taken from Resources, with a
                // different resource for each measurement type. Their import call is
                // startImportMeasure rather than a type-specific start method.
                if (obTCDOn) return;
                obTCDView = new OBDistanceView();
                obTCDView.init(Measurement.OB_TCD, Resources.ob_tcd);
                obTCDView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obTCDView.setMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_TCD = true;
                obTCDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obTCDView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_IOD")
            {
                // IOD sets no group measuring flag and ignores the result of AddMeasure, so it
                // never changes OBFetalAgeCounts. OOD, CM, LVD, NF, AF_SDP, CxL, NT and IT follow
                // the same pattern.
                if (obIODOn) return;
                obIODView = new OBDistanceView();
                obIODView.init(Measurement.OB_IOD, Resources.ob_iod);
                obIODView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obIODView.setMeasureColor(color);
                isImportOB_IOD = true;
                obIODOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obIODView);
            }
            else if (OBType == "Distance_OB_OOD")
            {
                // OOD is added without counting, like IOD.
                if (obOODOn) return;
                obOODView = new OBDistanceView();
                obOODView.init(Measurement.OB_OOD, Resources.ob_ood);
                obOODView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obOODView.setMeasureColor(color);
                isImportOB_OOD = true;
                obOODOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obOODView);
            }
            else if (OBType == "Distance_OB_CM")
            {
                // CM is another uncounted distance measurement with no group flag.
                if (obCMOn) return;
                obCMView = new OBDistanceView();
                obCMView.init(Measurement.OB_CM, Resources.ob_cm);
                obCMView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obCMView.setMeasureColor(color);
                isImportOB_CM = true;
                obCMOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obCMView);
            }
            else if (OBType == "Distance_OB_TL")
            {
                // TL, FIB, HL, RAD and UL differ from the uncounted distance branches in two ways:
                // they set obMidLateisMeasuring, and they raise OBFetalAgeCounts when AddMeasure
                // returns true.
                if (obTLOn) return;
                obTLView = new OBDistanceView();
                obTLView.init(Measurement.OB_TL, Resources.ob_tl);
                obTLView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obTLView.setMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_TL = true;
                obTLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obTLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_FIB")
            {
                // FIB follows the counted, mid-late pattern used by TL.
                if(obFIBOn) return;
                obFIBView = new OBDistanceView();
                obFIBView.init(Measurement.OB_FIB, Resources.ob_fib);
                obFIBView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obFIBView.setMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_FIB = true;
                obFIBOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obFIBView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_HL")
            {
                // HL follows the counted, mid-late pattern.
                if (obHLOn) return;
                obHLView = new OBDistanceView();
                obHLView.init(Measurement.OB_HL, Resources.ob_hl);
                obHLView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obHLView.setMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_HL = true;
                obHLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obHLView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_RAD")
            {
                // RAD follows the counted, mid-late pattern.
                if (obRADOn) return;
                obRADView = new OBDistanceView();
                obRADView.init(Measurement.OB_RAD, Resources.ob_rad);
                obRADView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obRADView.setMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_RAD = true;
                obRADOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obRADView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_UL")
            {
                // UL is the last counted mid-late distance branch.
                if (obULOn) return;
                obULView = new OBDistanceView();
                obULView.init(Measurement.OB_UL, Resources.ob_ul);
                obULView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obULView.setMeasureColor(color);
                obMidLateisMeasuring = true;
                isImportOB_UL = true;
                obULOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                if (AddMeasure(obULView))
                {
                    OBFetalAgeCounts++;
                }
            }
            else if (OBType == "Distance_OB_LVD")
            {
                // From LVD onward, branches return to the uncounted pattern: no group flag, and
                // the AddMeasure result is discarded.
                if (obLVDOn) return;
                obLVDView = new OBDistanceView();
                obLVDView.init(Measurement.OB_LVD, Resources.ob_lvd);
                obLVDView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obLVDView.setMeasureColor(color);
                isImportOB_LVD = true;
                obLVDOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obLVDView);
            }
            else if (OBType == "Distance_OB_NF")
            {
                // NF is added without counting.
                if (obNFOn) return;
                obNFView = new OBDistanceView();
                obNFView.init(Measurement.OB_NF, Resources.ob_nf);
                obNFView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obNFView.setMeasureColor(color);
                isImportOB_NF = true;
                obNFOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obNFView);
            }
            else if (OBType == "Distance_OB_AF_SDP")
            {
                // AF_SDP uses Resources.ob_af_sdp for its init and is not counted.
                if (obAFSDPOn) return;
                obAFSDPView = new OBDistanceView();
                obAFSDPView.init(Measurement.OB_AF_SDP, Resources.ob_af_sdp);
                obAFSDPView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obAFSDPView.setMeasureColor(color);
                isImportOB_AFSDP = true;
                obAFSDPOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obAFSDPView);
            }
            else if (OBType == "Distance_OB_CxL")
            {
                // CxL matching is case-sensitive on "CxL", and it is not counted.
                if (obCxLOn) return;
                obCxLView = new OBDistanceView();
                obCxLView.init(Measurement.OB_CxL, Resources.ob_cxl);
                obCxLView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obCxLView.setMeasureColor(color);
                isImportOB_CxL = true;
                obCxLOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obCxLView);
            }
            else if (OBType == "Distance_OB_NT")
            {
                // NT is added without counting.
                if (obNTOn) return;
                obNTView = new OBDistanceView();
                obNTView.init(Measurement.OB_NT, Resources.ob_nt);
                obNTView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obNTView.setMeasureColor(color);
                isImportOB_NT = true;
                obNTOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obNTView);
            }
            else if (OBType == "Distance_OB_IT")
            {
                // IT is the final branch. An OBType that also misses this one falls through with
                // no view created.
                if (obITOn) return;
                obITView = new OBDistanceView();
                obITView.init(Measurement.OB_IT, Resources.ob_it);
                obITView.startImportMeasure(Width, Height, p1x, p1y, p2x, p2y);
                obITView.setMeasureColor(color);
                isImportOB_IT = true;
                obITOn = (usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString()));
                AddMeasure(obITView);
            }

            // Requests a repaint of the full-image control so the added overlay is drawn. This
            // runs on every path that does not return at a guard, including when no branch
            // matched.
            mUsImageFull.us_image_full.Invalidate();
            // Runs last, after AddMeasure and the repaint request. An early return at any On guard
            // skips both this call and the Invalidate above.
            resetAllMeasureCoordinateY();
        }
    }
}
