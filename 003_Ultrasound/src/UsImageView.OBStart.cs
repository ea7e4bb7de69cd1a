/*
 * Creates and restores the overlay gauges drawn over the ultrasound image for obstetric
 * measurements. startOB picks a branch by an integer type: it snapshots the image matrix into
 * matrixValues, builds a gauge view, calls init and then a start method with the control size and
 * that snapshot, raises the type's on-flag and a group measuring flag, hands most views to
 * AddMeasure and counts the accepted fetal-age ones in OBFetalAgeCounts, then invalidates the full
 * image. The two import methods rebuild AC, HC and Canine HD/BD gauges from saved end points
 * instead. Every path that gets past its guard ends in resetAllMeasureCoordinateY.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.CustomView;
using OBUtils = Ultrasound.Constant.AppConstant;
using Ultrasound.Sources.CustomView;
using Ultrasound.Properties;
using Ultrasound.Utils;
using Accord.Video.FFMPEG;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Starts the overlay for one OB measurement type, at most one instance per type except
        /// Canine HD/BD. A type whose on-flag is already set returns at once, before the redraw and
        /// before resetAllMeasureCoordinateY. A type not listed in the switch only falls through to
        /// the reset.
        /// </summary>
        public void startOB(int OBType)
        {
            // Copy all nine matrix values before any overlay starts, so each new view begins in
            // the image's current zoom and pan rather than in a stale transform.
            for (int a = 0; a < 9; a++)
            {
                // matrixValues is a field written in place on each call, so it must have at least
                // nine slots or this indexing throws IndexOutOfRangeException.
                matrixValues[a] = Matrix.getValues(a);
            }
            // Cases fall into groups that share a view class and a measuring flag: AC/HC, BPD/FL,
            // CRL/GS, Q1 to Q4, canine, feline, livestock and distance. An OBType matching no case
            // skips the switch and goes straight to the reset below.
            switch (OBType)
            {
                #region Fetal Rotate AC
                case OBUtils.OB_AC:
                    // The on-flag is the only guard against a second AC overlay; it is set before
                    // AddMeasure and cleared again if AddMeasure refuses the view.
                    if (obacOn)
                        return;
                    // The field is reassigned on every successful start, so obACView always names
                    // the newest AC view, even if AddMeasure later refuses it.
                    obACView = new OBACHCRotateView();
                    // AC and HC share OBACHCRotateView, and the type given to init is the only
                    // call argument that tells them apart; init runs before the start call in
                    // every case here.
                    obACView.init(OBType);
                    obACView.startOBACHC(Width, Height, matrixValues);
                    // OBFetalAgeCounts rises only when AddMeasure accepts the view, so the count
                    // matches the overlays actually added and feeding gestational age.
                    obMidLateisMeasuring = true; obacOn = true;
                    if (AddMeasure(obACView))
                        OBFetalAgeCounts++;
                    else
                        obacOn = false;
                    // Invalidate only marks the full-image control for repainting; it runs whether
                    // or not AddMeasure accepted the view, so a refusal still triggers a redraw.
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region Fetal Rotate HC
                // HC mirrors AC line for line; only the field, the on-flag and the type passed to
                // init differ.
                case OBUtils.OB_HC:
                    if (obhcOn)
                        return;
                    // obHCView is a separate field from obACView, so AC and HC overlays can be on
                    // at the same time.
                    obHCView = new OBACHCRotateView();
                    obHCView.init(OBType);
                    obHCView.startOBACHC(Width, Height, matrixValues);
                    obMidLateisMeasuring = true; obhcOn = true;
                    // A refusal clears obhcOn, so the next HC start passes the guard and builds a
                    // new view.
                    if (AddMeasure(obHCView))
                        OBFetalAgeCounts++;
                    else
                        obhcOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region Fetal Rotate BPD
                // BPD and FL share OBFLBPDView and its startOBFLBPD method; the type passed to
                // init is the only difference in the calls.
                case OBUtils.OB_BPD:
                    if (obbpdOn)
                        return;
                    obBPDView = new OBFLBPDView();
                    obBPDView.init(OBType);
                    obBPDView.startOBFLBPD(Width, Height, matrixValues);
                    obMidLateisMeasuring = true; obbpdOn = true;
                    // BPD counts toward OBFetalAgeCounts and raises the mid/late flag, like AC and
                    // HC.
                    if (AddMeasure(obBPDView))
                        OBFetalAgeCounts++;
                    else
                        obbpdOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region Fetal Rotate FL
                // FL follows the same steps as BPD with its own field and on-flag.
                case OBUtils.OB_FL:
                    if (obflOn)
                        return;
                    obFLView = new OBFLBPDView();
                    obFLView.init(OBType);
                    obFLView.startOBFLBPD(Width, Height, matrixValues);
                    obMidLateisMeasuring = true; obflOn = true;
                    // With AC, HC, BPD and FL all accepted, these four cases raise
                    // OBFetalAgeCounts by four in total.
                    if (AddMeasure(obFLView))
                        OBFetalAgeCounts++;
                    else
                        obflOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region Fetal Rotate CRL
                // CRL and GS share OBCRLGSView; CRL is picked by the type given to init.
                case OBUtils.OB_CRL:
                    if (obcrlOn)
                        return;
                    obCRLView = new OBCRLGSView();
                    obCRLView.init(OBType);
                    obCRLView.startOBCRLGS(Width, Height, matrixValues);
                    // CRL and GS raise the early-pregnancy measuring flag, not the mid/late one
                    // used by AC, HC, BPD and FL.
                    obEarlyisMeasuring = true; obcrlOn = true;
                    // In this case the on-flag stays set whatever AddMeasure returns.
                    if (AddMeasure(obCRLView))
                        OBFetalAgeCounts++;
                    // Because obcrlOn is not cleared on refusal, a refused CRL start still blocks
                    // every later CRL start at the guard.
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region Fetal Rotate GS
                // GS matches CRL, including an on-flag that is never reverted here.
                case OBUtils.OB_GS:
                    if (obgsOn)
                        return;
                    obGSView = new OBCRLGSView();
                    obGSView.init(OBType);
                    obGSView.startOBCRLGS(Width, Height, matrixValues);
                    obEarlyisMeasuring = true; obgsOn = true;
                    // Only an accepted GS view raises the count, yet obgsOn stays true either way.
                    if (AddMeasure(obGSView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region OB Q1 ~ Q4
                // Q1 to Q4 are not passed to AddMeasure and never change OBFetalAgeCounts. They
                // receive this control as their OBQ1ToQ4Callback, so they report back through that
                // interface.
                case OBUtils.OB_Q1:
                    // Each quadrant has its own on-flag and view field, so up to four quadrant
                    // views can be open, one per quadrant.
                    if (obQ1On)
                        return;
                    obQ1View = new OBQ1ToQ4View();
                    // Unlike the other view classes, this init takes the control as a second
                    // argument, which matches the OBQ1ToQ4Callback interface this class
                    // implements.
                    obQ1View.init(OBType, this);
                    obQ1View.startOBQ1ToQ4(Width, Height, matrixValues);
                    // All four quadrants set the same obQ1toQ4isMeasuring flag, so it cannot tell
                    // which quadrant is active.
                    obQ1toQ4isMeasuring = true; obQ1On = true;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                // Q2 repeats the Q1 steps with obQ2View and obQ2On.
                case OBUtils.OB_Q2:
                    if (obQ2On)
                        return;
                    obQ2View = new OBQ1ToQ4View();
                    obQ2View.init(OBType, this);
                    obQ2View.startOBQ1ToQ4(Width, Height, matrixValues);
                    obQ1toQ4isMeasuring = true; obQ2On = true;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                // Q3 repeats the Q1 steps with obQ3View and obQ3On.
                case OBUtils.OB_Q3:
                    if (obQ3On)
                        return;
                    obQ3View = new OBQ1ToQ4View();
                    obQ3View.init(OBType, this);
                    obQ3View.startOBQ1ToQ4(Width, Height, matrixValues);
                    obQ1toQ4isMeasuring = true; obQ3On = true;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                // Q4 repeats the Q1 steps with obQ4View and obQ4On.
                case OBUtils.OB_Q4:
                    if (obQ4On)
                        return;
                    obQ4View = new OBQ1ToQ4View();
                    obQ4View.init(OBType, this);
                    obQ4View.startOBQ1ToQ4(Width, Height, matrixValues);
                    obQ1toQ4isMeasuring = true; obQ4On = true;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                #endregion

                #region OB Canine

                // Canine CRL, GS, HD and BD each get their own OBCanineView and on-flag; only the
                // type passed to init picks the measurement.
                case OBUtils.OB_CANINE_CRL:

                    // No canine single-view case reverts its on-flag when AddMeasure refuses, so
                    // one refusal blocks that type until the flag is cleared elsewhere.
                    if (obCanineCRLOn)
                        return;

                    obCanineCRLView = new OBCanineView();
                    obCanineCRLView.init(OBType);
                    // The trailing 0 is passed unchanged to every canine gauge started here.
                    obCanineCRLView.startOBCanine(Width, Height, matrixValues, 0);
                    // Canine gauges place their text at the first entry of textRightAreaY and take
                    // their color from the first entry of colorMaps, so both arrays must hold at
                    // least one element.
                    obCanineCRLView.setTextDistanceY(textRightAreaY[0]);
                    // ColorTranslator.FromHtml turns an HTML color string, such as the "#84fc5d"
                    // used further down, into a Color.
                    obCanineCRLView.setMeasureColor(ColorTranslator.FromHtml(colorMaps[0]));
                    // All canine cases, including HD/BD, share obCanineisMeasuring, so this flag
                    // stays true while any one of them is on.
                    obCanineisMeasuring = true;
                    obCanineCRLOn = true;
                    if (AddMeasure(obCanineCRLView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Canine GS follows the canine CRL steps with its own field and on-flag.
                case OBUtils.OB_CANINE_GS:
                    if (obCanineGSOn)
                        return;
                    obCanineGSView = new OBCanineView();
                    obCanineGSView.init(OBType);
                    obCanineGSView.startOBCanine(Width, Height, matrixValues, 0);
                    obCanineGSView.setTextDistanceY(textRightAreaY[0]);
                    obCanineGSView.setMeasureColor(ColorTranslator.FromHtml(colorMaps[0]));
                    obCanineisMeasuring = true;
                    obCanineGSOn = true;
                    if (AddMeasure(obCanineGSView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Canine HD follows the canine CRL steps with its own field and on-flag.
                case OBUtils.OB_CANINE_HD:
                    if (obCanineHDOn)
                        return;
                    obCanineHDView = new OBCanineView();
                    obCanineHDView.init(OBType);
                    obCanineHDView.startOBCanine(Width, Height, matrixValues, 0);
                    obCanineHDView.setTextDistanceY(textRightAreaY[0]);
                    obCanineHDView.setMeasureColor(ColorTranslator.FromHtml(colorMaps[0]));
                    obCanineisMeasuring = true;
                    obCanineHDOn = true;
                    if (AddMeasure(obCanineHDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Canine BD follows the canine CRL steps with its own field and on-flag.
                case OBUtils.OB_CANINE_BD:
                    if (obCanineBDOn)
                        return;
                    obCanineBDView = new OBCanineView();
                    obCanineBDView.init(OBType);
                    obCanineBDView.startOBCanine(Width, Height, matrixValues, 0);
                    obCanineBDView.setTextDistanceY(textRightAreaY[0]);
                    obCanineBDView.setMeasureColor(ColorTranslator.FromHtml(colorMaps[0]));
                    obCanineisMeasuring = true;
                    obCanineBDOn = true;
                    if (AddMeasure(obCanineBDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Canine HD/BD has no on-flag guard, so each call appends another view to the
                // list. obCanineHDBDIndex must already point at the element just added; otherwise
                // init, start and AddMeasure act on a different view than the one created.
                case OBUtils.OB_CANINE_HD_BD:
                    // obCanineHDBDView is reassigned to the newest view, while earlier views stay
                    // in obCanineHDBDViewArrayList.
                    obCanineHDBDView = new OBCanineHDBDView();
                    obCanineHDBDViewArrayList.Add(obCanineHDBDView);
                    // Example: if the list held 2 views, Add puts the new one at index 2; with
                    // obCanineHDBDIndex still at 1, init and start would act on the older view.
                    obCanineHDBDViewArrayList[obCanineHDBDIndex].init(OBUtils.OB_CANINE_HD_BD);
                    obCanineHDBDViewArrayList[obCanineHDBDIndex].startOBCanineHDBD(Width, Height, matrixValues);
                    obCanineisMeasuring = true;
                    // obCanineHDBDOn is set here but not read in this case, so it does not stop a
                    // second HD/BD view.
                    obCanineHDBDOn = true;
                    // AddMeasure receives the list element at obCanineHDBDIndex, not
                    // obCanineHDBDView, so a stale index adds the wrong view and leaves the new
                    // one out of the measure list.
                    if (AddMeasure(obCanineHDBDViewArrayList[obCanineHDBDIndex]))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                #endregion

                #region OB Feline

                // The feline and livestock cases below match on bare integers instead of OBUtils
                // constants, so those numbers must stay in step with the values callers pass as
                // OBType.
                case 62:
                    // Feline HD and BD each have their own on-flag, but neither is reverted if
                    // AddMeasure refuses.
                    if (obFelineHDOn)
                        return;
                    // Both feline cases use OBFelineView with startOBFeline, which, unlike
                    // startOBCanine, takes no trailing argument.
                    obFelineHDView = new OBFelineView();
                    obFelineHDView.init(OBType);
                    obFelineHDView.startOBFeline(Width, Height, matrixValues);
                    obFelineHDView.setTextDistanceY(textRightAreaY[0]);
                    // Feline gauges share the canine text row from textRightAreaY but use a fixed
                    // green in place of a colorMaps entry.
                    obFelineHDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    // Feline sets its on-flag before obFelineisMeasuring; both are set before
                    // AddMeasure, so the order between them has no effect within this method.
                    obFelineHDOn = true;
                    obFelineisMeasuring = true;
                    if (AddMeasure(obFelineHDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Feline BD repeats the feline HD steps with obFelineBDView and obFelineBDOn.
                case 63:
                    if (obFelineBDOn)
                        return;
                    obFelineBDView = new OBFelineView();
                    obFelineBDView.init(OBType);
                    obFelineBDView.startOBFeline(Width, Height, matrixValues);
                    obFelineBDView.setTextDistanceY(textRightAreaY[0]);
                    obFelineBDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obFelineBDOn = true;
                    obFelineisMeasuring = true;
                    if (AddMeasure(obFelineBDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                #endregion

                #region OB Bovine

                // Bovine, ovine, porcine and equine cases all use OBLivestockView, and the type
                // passed to init is what separates them.
                case 80:
                    if (obBovineBPDOn)
                        return;
                    // The livestock view field for each type is separate, so different livestock
                    // gauges can be on together.
                    obBovineBPDView = new OBLivestockView();
                    obBovineBPDView.init(OBType);
                    obBovineBPDView.startOBLivestock(Width, Height, matrixValues);
                    // Livestock cases set the color before the text row, the reverse of the canine
                    // and feline order.
                    obBovineBPDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    // Livestock gauges place their text at Y_Base rather than at the right-area
                    // rows used by canine and feline.
                    obBovineBPDView.setTextDistanceY(Y_Base);
                    // Each livestock species has its own measuring flag shared by its two
                    // measurement types, e.g. obBovineisMeasuring for BPD and CRL.
                    obBovineisMeasuring = true;
                    obBovineBPDOn = true;
                    // Livestock views raise OBFetalAgeCounts when accepted, and their on-flags are
                    // never reverted on refusal.
                    if (AddMeasure(obBovineBPDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Bovine CRL repeats the bovine BPD steps with its own field and on-flag.
                case 81:
                    if (obBovineCRLOn)
                        return;
                    obBovineCRLView = new OBLivestockView();
                    obBovineCRLView.init(OBType);
                    obBovineCRLView.startOBLivestock(Width, Height, matrixValues);
                    obBovineCRLView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obBovineCRLView.setTextDistanceY(Y_Base);
                    obBovineisMeasuring = true;
                    obBovineCRLOn = true;
                    if (AddMeasure(obBovineCRLView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                #endregion

                #region OB Ovine

                // Ovine BPD follows the livestock pattern with obOvineisMeasuring.
                case 82:
                    if (obOvineBPDOn)
                        return;
                    obOvineBPDView = new OBLivestockView();
                    obOvineBPDView.init(OBType);
                    obOvineBPDView.startOBLivestock(Width, Height, matrixValues);
                    obOvineBPDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obOvineBPDView.setTextDistanceY(Y_Base);
                    obOvineisMeasuring = true;
                    obOvineBPDOn = true;
                    if (AddMeasure(obOvineBPDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Ovine CRL repeats the ovine BPD steps with its own field and on-flag.
                case 83:
                    if (obOvineCRLOn)
                        return;
                    obOvineCRLView = new OBLivestockView();
                    obOvineCRLView.init(OBType);
                    obOvineCRLView.startOBLivestock(Width, Height, matrixValues);
                    obOvineCRLView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obOvineCRLView.setTextDistanceY(Y_Base);
                    obOvineisMeasuring = true;
                    obOvineCRLOn = true;
                    if (AddMeasure(obOvineCRLView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                #endregion

                #region OB Porcine

                // Porcine BPD follows the livestock pattern with obPorcineisMeasuring.
                case 84:
                    if (obPorcineBPDOn)
                        return;
                    obPorcineBPDView = new OBLivestockView();
                    obPorcineBPDView.init(OBType);
                    obPorcineBPDView.startOBLivestock(Width, Height, matrixValues);
                    obPorcineBPDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obPorcineBPDView.setTextDistanceY(Y_Base);
                    obPorcineisMeasuring = true;
                    obPorcineBPDOn = true;
                    if (AddMeasure(obPorcineBPDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Porcine CRL repeats the porcine BPD steps with its own field and on-flag.
                case 85:
                    if (obPorcineCRLOn)
                        return;
                    obPorcineCRLView = new OBLivestockView();
                    obPorcineCRLView.init(OBType);
                    obPorcineCRLView.startOBLivestock(Width, Height, matrixValues);
                    obPorcineCRLView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obPorcineCRLView.setTextDistanceY(Y_Base);
                    obPorcineisMeasuring = true;
                    obPorcineCRLOn = true;
                    if (AddMeasure(obPorcineCRLView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                #endregion

                #region OB Equine

                // Equine CD follows the livestock pattern with obEquineisMeasuring.
                case 86:
                    if (obEquineCDOn)
                        return;
                    obEquineCDView = new OBLivestockView();
                    obEquineCDView.init(OBType);
                    obEquineCDView.startOBLivestock(Width, Height, matrixValues);
                    obEquineCDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obEquineCDView.setTextDistanceY(Y_Base);
                    obEquineisMeasuring = true;
                    obEquineCDOn = true;
                    if (AddMeasure(obEquineCDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Equine EOD repeats the equine CD steps with its own field and on-flag.
                case 87:
                    if (obEquineEODOn)
                        return;
                    obEquineEODView = new OBLivestockView();
                    obEquineEODView.init(OBType);
                    obEquineEODView.startOBLivestock(Width, Height, matrixValues);
                    obEquineEODView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obEquineEODView.setTextDistanceY(Y_Base);
                    obEquineisMeasuring = true;
                    obEquineEODOn = true;
                    if (AddMeasure(obEquineEODView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                #endregion

                #region OB Distance

                // TCD, TL, FIB, HL, RAD and UL raise the mid/late flag and count toward fetal age
                // when added.
                case 65:
                    // Distance types 65 to 79 all use OBDistanceView; each has its own on-flag and
                    // view field.
                    if (obTCDOn)
                        return;
                    obTCDView = new OBDistanceView();
                    // The distance init takes a resource from Resources next to the type, and each
                    // distance case passes its own resource.
                    obTCDView.init(OBType, Resources.ob_tcd);
                    // Distance views start through startMeasure, which takes the same size and
                    // matrix arguments as the other start methods.
                    obTCDView.startMeasure(Width, Height, matrixValues);
                    obTCDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obMidLateisMeasuring = true;
                    obTCDOn = true;
                    // For the counted distance types a refusal leaves the on-flag set, unlike the
                    // uncounted ones below, which revert it.
                    if (AddMeasure(obTCDView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // IOD, OOD, CM, LVD, NF, AF-SDP, CxL, NT and IT are drawn but never counted toward
                // fetal age, and they raise no measuring flag. Only the on-flag is reverted when
                // AddMeasure refuses them.
                case 66:
                    // IOD raises no measuring flag, so starting it alone leaves every isMeasuring
                    // flag as it was.
                    if (obIODOn)
                        return;
                    obIODView = new OBDistanceView();
                    obIODView.init(OBType, Resources.ob_iod);
                    obIODView.startMeasure(Width, Height, matrixValues);
                    obIODView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obIODOn = true;
                    // Only the on-flag is undone on refusal; the new view stays in obIODView.
                    if (!AddMeasure(obIODView))
                        obIODOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // OOD follows the IOD pattern: no count, no measuring flag, on-flag reverted on
                // refusal.
                case 67:
                    if (obOODOn)
                        return;
                    obOODView = new OBDistanceView();
                    obOODView.init(OBType, Resources.ob_ood);
                    obOODView.startMeasure(Width, Height, matrixValues);
                    obOODView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obOODOn = true;
                    if (!AddMeasure(obOODView))
                        obOODOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // CM follows the IOD pattern with obCMView and obCMOn.
                case 68:
                    if (obCMOn)
                        return;
                    obCMView = new OBDistanceView();
                    obCMView.init(OBType, Resources.ob_cm);
                    obCMView.startMeasure(Width, Height, matrixValues);
                    obCMView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obCMOn = true;
                    if (!AddMeasure(obCMView))
                        obCMOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // TL follows the TCD pattern: mid/late flag, counted when accepted, on-flag kept
                // on refusal.
                case 69:
                    if (obTLOn)
                        return;
                    obTLView = new OBDistanceView();
                    obTLView.init(OBType, Resources.ob_tl);
                    obTLView.startMeasure(Width, Height, matrixValues);
                    obTLView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obMidLateisMeasuring = true;
                    obTLOn = true;
                    if (AddMeasure(obTLView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // FIB follows the TCD pattern with obFIBView and obFIBOn.
                case 70:
                    if (obFIBOn)
                        return;
                    obFIBView = new OBDistanceView();
                    obFIBView.init(OBType, Resources.ob_fib);
                    obFIBView.startMeasure(Width, Height, matrixValues);
                    obFIBView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obMidLateisMeasuring = true;
                    obFIBOn = true;
                    if (AddMeasure(obFIBView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // HL follows the TCD pattern with obHLView and obHLOn.
                case 71:
                    if (obHLOn)
                        return;
                    obHLView = new OBDistanceView();
                    obHLView.init(OBType, Resources.ob_hl);
                    obHLView.startMeasure(Width, Height, matrixValues);
                    obHLView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obMidLateisMeasuring = true;
                    obHLOn = true;
                    if (AddMeasure(obHLView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // RAD follows the TCD pattern with obRADView and obRADOn.
                case 72:
                    if (obRADOn)
                        return;
                    obRADView = new OBDistanceView();
                    obRADView.init(OBType, Resources.ob_rad);
                    obRADView.startMeasure(Width, Height, matrixValues);
                    obRADView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obMidLateisMeasuring = true;
                    obRADOn = true;
                    if (AddMeasure(obRADView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // UL follows the TCD pattern with obULView and obULOn.
                case 73:
                    if (obULOn)
                        return;
                    obULView = new OBDistanceView();
                    obULView.init(OBType, Resources.ob_ul);
                    obULView.startMeasure(Width, Height, matrixValues);
                    obULView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obMidLateisMeasuring = true;
                    obULOn = true;
                    if (AddMeasure(obULView))
                        OBFetalAgeCounts++;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // LVD follows the IOD pattern with obLVDView and obLVDOn.
                case 74:
                    if (obLVDOn)
                        return;
                    obLVDView = new OBDistanceView();
                    obLVDView.init(OBType, Resources.ob_lvd);
                    obLVDView.startMeasure(Width, Height, matrixValues);
                    obLVDView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obLVDOn = true;
                    if (!AddMeasure(obLVDView))
                        obLVDOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // NF follows the IOD pattern with obNFView and obNFOn.
                case 75:
                    if (obNFOn)
                        return;
                    obNFView = new OBDistanceView();
                    obNFView.init(OBType, Resources.ob_nf);
                    obNFView.startMeasure(Width, Height, matrixValues);
                    obNFView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obNFOn = true;
                    if (!AddMeasure(obNFView))
                        obNFOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // AF-SDP follows the IOD pattern with obAFSDPView and obAFSDPOn.
                case 76:
                    if (obAFSDPOn)
                        return;
                    obAFSDPView = new OBDistanceView();
                    obAFSDPView.init(OBType, Resources.ob_af_sdp);
                    obAFSDPView.startMeasure(Width, Height, matrixValues);
                    obAFSDPView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obAFSDPOn = true;
                    if (!AddMeasure(obAFSDPView))
                        obAFSDPOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // CxL follows the IOD pattern with obCxLView and obCxLOn.
                case 77:
                    if (obCxLOn)
                        return;
                    obCxLView = new OBDistanceView();
                    obCxLView.init(OBType, Resources.ob_cxl);
                    obCxLView.startMeasure(Width, Height, matrixValues);
                    obCxLView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obCxLOn = true;
                    if (!AddMeasure(obCxLView))
                        obCxLOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // NT follows the IOD pattern with obNTView and obNTOn.
                case 78:
                    if (obNTOn)
                        return;
                    obNTView = new OBDistanceView();
                    obNTView.init(OBType, Resources.ob_nt);
                    obNTView.startMeasure(Width, Height, matrixValues);
                    obNTView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obNTOn = true;
                    if (!AddMeasure(obNTView))
                        obNTOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // IT follows the IOD pattern with obITView and obITOn; it is the last case, so any
                // OBType above 79 or below the listed values only reaches the reset.
                case 79:
                    if (obITOn)
                        return;
                    obITView = new OBDistanceView();
                    obITView.init(OBType, Resources.ob_it);
                    obITView.startMeasure(Width, Height, matrixValues);
                    obITView.setMeasureColor(ColorTranslator.FromHtml("#84fc5d"));
                    obITOn = true;
                    if (!AddMeasure(obITView))
                        obITOn = false;
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                    #endregion

            }
            // Runs after every case that did not return early, so text rows are laid out again
            // once the measure list has changed.
            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Restores a saved AC or HC ellipse from its four axis end points and centre. The
        /// perimeter and GA arguments are not read here. A null type returns before any redraw. An
        /// unknown type adds nothing but still redraws and resets the text rows.
        /// </summary>
        public void startImportOBEllipse(string OBType, int p1x, int p1y, int p2x, int p2y, int p3x, int p3y, int p4x, int p4y, int MidX, int MidY, float perimeter, Color color, string GA)
        {
            // The matrix snapshot is taken before the null check, so even a null OBType overwrites
            // matrixValues.
            for (int a = 0; a < 9; a++)
            {
                matrixValues[a] = Matrix.getValues(a);
            }

            // A null string would make the switch skip all cases anyway; returning here also skips
            // the invalidate and the reset below.
            if (OBType == null)
                return;

            // Imports are keyed by the saved type string, not by the integer constants startOB
            // uses; any other string adds nothing.
            switch (OBType)
            {
                #region Import OB_AC and OB_HC
                case "Ellipse_OB_AC":
                    // The guard checks the same on-flag as a live AC start, so an import is
                    // skipped while a live AC overlay is on.
                    if (obacOn)
                        return;

                    obACView = new OBACHCRotateView();
                    // The live OB_AC constant is passed to init, so an imported AC view is set up
                    // as the same kind of gauge as a live one.
                    obACView.init(OBUtils.OB_AC);
                    // startImportOBACHC takes the saved points directly and is not given
                    // matrixValues, unlike startOBACHC.
                    obACView.startImportOBACHC(Width, Height, p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, MidX, MidY);
                    // setOBACColor applies the saved color; HC uses the same method below.
                    obACView.setOBACColor(color);
                    // isImportOB_AC is set before and regardless of AddMeasure's result.
                    isImportOB_AC = true;
                    // After import the on-flag is true only on view 1 (the second screen) or 6 (the
                    // review editor), as in startImportOBMeasure. For any other image type the flag
                    // stays false, so a later live start or import of the same type is not
                    // blocked.
                    obacOn = usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString());
                    // Imports are counted only when AddMeasure accepts them, the same rule as live
                    // starts.
                    if (AddMeasure(obACView))
                        OBFetalAgeCounts++;
                    // No invalidate inside the case; the shared call after the switch redraws for
                    // both AC and HC.
                    break;

                // HC import follows the AC import steps with the HC fields and flags.
                case "Ellipse_OB_HC":
                    if (obhcOn)
                        return;
                    obHCView = new OBACHCRotateView();
                    obHCView.init(OBUtils.OB_HC);
                    obHCView.startImportOBACHC(Width, Height, p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, MidX, MidY);
                    obHCView.setOBACColor(color);
                    isImportOB_HC = true;
                    // Example: usImgType "6" gives false || true, so obhcOn becomes true;
                    // usImgType "3" gives false on both sides, so obhcOn becomes false.
                    obhcOn = usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString());
                    if (AddMeasure(obHCView))
                        OBFetalAgeCounts++;
                    break;
                #endregion
            }
            // The invalidate and reset run for both cases and for any unmatched non-null type
            // string.
            mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }


        /// <summary>
        /// Restores a saved Canine HD/BD pair from two line segments, each given as two end points.
        /// idx, color1, color2 and GA are not read here. Like the live start, it always appends a
        /// new view and relies on obCanineHDBDIndex addressing that new element.
        /// </summary>
        public void startImportOBCanineHDBD(int idx, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y, Color color1, Color color2, string GA)
        {
            // The import builds a fresh view and appends it before any index lookup, in the same
            // order as the live HD/BD start.
            obCanineHDBDView = new OBCanineHDBDView();
            obCanineHDBDViewArrayList.Add(obCanineHDBDView);
            // As in startOB, obCanineHDBDIndex must equal the new element's position, e.g. 0 when
            // the list was empty before Add.
            obCanineHDBDViewArrayList[obCanineHDBDIndex].init(OBUtils.OB_CANINE_HD_BD);

            // The saved end points go straight to startImportOBCanineHDBD; matrixValues is neither
            // refreshed nor passed here.
            obCanineHDBDViewArrayList[obCanineHDBDIndex].startImportOBCanineHDBD(Width, Height, d1_p1x, d1_p1y, d1_p2x, d1_p2y, d2_p1x, d2_p1y, d2_p2x, d2_p2y);
            // Importing raises the shared canine measuring flag just like a live canine start.
            obCanineisMeasuring = true;
            // isImportOB_Canine_HD_BD is set before AddMeasure and is not reverted on refusal.
            isImportOB_Canine_HD_BD = true;
            // As with ellipse imports, the on-flag ends up true only on view 1 or 6.
            obCanineHDBDOn = usImgType.Equals(1.ToString()) || usImgType.Equals(6.ToString());

            // The count rises only for an accepted view, matching the live HD/BD start.
            if (AddMeasure(obCanineHDBDViewArrayList[obCanineHDBDIndex]))
                OBFetalAgeCounts++;
            // Unlike the ellipse import, there is no early return here, so the redraw and reset
            // run on every call.
            mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }
    }
    // End UsImageView
}
