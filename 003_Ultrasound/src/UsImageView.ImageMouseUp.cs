/*
 * Handles the left-button release on the full-size image. First it decides whether the press was a
 * quick tap and, if so, reports it. Then it resets drag, focus and long-click state and refreshes
 * a nine-value array from Utils.Matrix. The release then goes to the overlay or overlays for the
 * current TouchMode, and the first overlay whose OnTouchEvent returns true claims it: mode becomes
 * NONE, us_image_full repaints and the method returns. A release nothing claims falls through to
 * us_image_MouseUp, so every left release ends with mode set to NONE.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using static Ultrasound.Listener;


using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Runs for every button, but only a left release changes anything. A right or middle
        /// release returns without touching drag, focus, timer or mode state.
        /// </summary>
        private void mUsImageFull_us_image_full_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Every reset, the matrix refresh and the whole dispatch chain sit inside this check.
            // A right-button release therefore never reaches an overlay or us_image_MouseUp
            // through this handler.
            if (e.Button == MouseButtons.Left)
            {
                // Measured against mouseDownTime, which has to be recorded when the button went
                // down for this value to mean press length.
                TimeSpan pressDuration = DateTime.Now - mouseDownTime;
                // Straight-line distance in control pixels between the press point and the release
                // point. Example: a press at (100,100) and a release at (103,104) give sqrt(3² +
                // 4²) = sqrt(9 + 16) = 5.
                double distance = Math.Sqrt(Math.Pow(e.X - mouseDownPos.X, 2) + Math.Pow(e.Y - mouseDownPos.Y, 2));

                // All three tests are strict, so the example above at exactly 5 px is not a tap,
                // and neither is a press of exactly 200 ms. A 150 ms press that moved 3 px without
                // dragging is a tap. The tap is reported before any overlay sees the release, so
                // it fires even when an overlay then claims the same release.
                if (!isDragging && pressDuration.TotalMilliseconds < 200 && distance < 5)
                {
                    this.onSingleTapConfirmed(sender, e);
                }

                // Cleared on every left release, whatever the branch below does, so the next press
                // starts out not dragging.
                isDragging = false;

                // Focus bookkeeping after release: the down flag is raised, the up flag lowered
                // and the stored Y point zeroed. The timestamp is taken now, at release, not at
                // the original press.
                isMouseDownFocus = true;
                isMouseUpFocus = false;
                nMouseDownFocusPt_Y = 0;
                DateTimeMouseDownFocus = DateTime.Now;

                // Disabling the long-click timer stops it from ticking after the button is already
                // up. For a Windows Forms timer, Enabled = false stops it.
                timer_long_click.Enabled = false;

                // The PW image press flag is cleared only when LibManager reports PW mode. In any
                // other mode it keeps whatever value it had.
                if (LibManager.libGetMode() == EnumMode.MODE_PW)
                {
                    bPWImage_MouseDown = false;
                }

                // Copies entries 0 through 8 from Utils.Matrix into matrixValues on every release,
                // so each OnTouchEvent call below receives the current values and not ones from an
                // earlier event. matrixValues must have at least nine slots or the assignment
                // throws.
                for (int i = 0; i < 9; i++)
                {
                    matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
                }
                // Exactly one branch of this chain runs, chosen by mode. A branch that gets true
                // from OnTouchEvent sets mode to NONE, repaints us_image_full and returns, which
                // skips the diameter checks, the USLINE check and us_image_MouseUp.
                if (mode == TouchMode.ANNOTATE)
                {
                    // Walks from the last annotation to the first, so later entries get the
                    // release first and the first one to return true wins. An empty list skips the
                    // loop and the release drops to the tail.
                    for (int i = mAnnotateViewList.Count - 1; i >= 0; i--)
                    {
                        // Besides the event and matrixValues, this call gets the list index i and
                        // the two shared coordinate fields by ref, so it can rewrite
                        // mAnnotate_PT_x and mAnnotate_PT_y before the test below reads them. The
                        // last argument is always false in this handler because the outer check
                        // admits only the left button.
                        if (mAnnotateViewList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up,
                               matrixValues, i,
                               ref mAnnotate_PT_x, ref mAnnotate_PT_y, e.Button == MouseButtons.Right))
                        {
                            // Claimed: annotate mode ends here, and the return stops the
                            // remaining, earlier annotations from seeing this release.
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                        else if(!bIsEditting)
                        {
                            // Both shared coordinates must be nonzero. A point such as (0, 45) or
                            // (120, 0) counts as no point and opens nothing. The values are the
                            // shared fields, not fields of annotation i, so they hold whatever the
                            // last call left in them.
                            if (mAnnotate_PT_x != 0 && mAnnotate_PT_y != 0)
                            {
                                // A new dialog object is built each time this branch runs, and
                                // EditAnnotationActivity is pointed at it, replacing any earlier
                                // reference. It is registered with ActivityMonitorControl before
                                // its handlers are attached.
                                EditAnnotationActivity = new Sources.UI.AnnotationActivity(null, this);
                                Ultrasound.Utils.ActivityMonitorControl.AddActivity(EditAnnotationActivity);
                                // The three subscriptions route the dialog's check results back to
                                // IntermediateAnnotationCallback, EditAnnotationCallback and
                                // EditAnnotationEmptyCallback on this view. All three are attached
                                // before Show is called.
                                EditAnnotationActivity.eventAnnotationActivityCheckClickHandler += new Sources.UI.AnnotationActivity.AnnotationActivityCheckClickHandler(IntermediateAnnotationCallback);
                                EditAnnotationActivity.eventEditAnnotationActivityCheckClickHandler += new Sources.UI.AnnotationActivity.UsImageViewAnnotationActivityCheckClickHandler(EditAnnotationCallback);
                                EditAnnotationActivity.eventEditAnnotationActivityEmptyCheckClickHandler += new Sources.UI.AnnotationActivity.UsImageViewAnnotationActivityEmptyCheckClickHandler(EditAnnotationEmptyCallback);

                                // Position and scale state is updated from the main window's
                                // stored width, height, location and window state. This happens
                                // before FormInitialize runs, so initialization happens after the
                                // update.
                                Ultrasound.Tools.InitFormPosScaleControl.UpdateCurrFormPosScale(
                                    MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Width, MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Height,
                                    MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Location_X, MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Location_Y,
                                    MainActivity2.AnnotationActivity_Initial_Params.MainActivity_WindowState);


                                // The preset name and the annotation's current text are handed
                                // over before FormInitialize. annot_index and the font size index
                                // are assigned after it. All of them are set before Show.
                                EditAnnotationActivity.SetPresetName(MainActivity2.AnnotationActivity_Initial_Params.preset_name);
                                EditAnnotationActivity.SetInitAnnot(mAnnotateViewList[i].GetAnnotateText());
                                EditAnnotationActivity.FormInitialize();
                                // annot_index is the entry's position in mAnnotateViewList. The
                                // reverse walk does not change it, so the callbacks can find the
                                // same entry again by this index.
                                EditAnnotationActivity.annot_index = i;
                                EditAnnotationActivity.textBoxFontSizeIndex = mAnnotateViewList[i].GetAnnotateFontSizeIdx();
                                // Repaints this whole control, not just us_image_full, before the
                                // dialog is shown.
                                this.Invalidate();
                                
                                EditAnnotationActivity.Show();
                            }
                        }
                    }
                }
                else if (mode == TouchMode.DISTANCE)
                {
                    for (int i = distanceViewList.Count - 1; i >= 0; i--)
                    {
                        if (distanceViewList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up,
                                matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                else if (mode == TouchMode.ANGLE)
                {
                    for (int i = angleViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (angleViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.POLYGON)
                {
                    for (int i = polygonViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (polygonViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.ADJPOLYGON)
                {
                    for (int i = adjPolygonViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (adjPolygonViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.HIPJOINT)
                {
                    for (int i = hipJointViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (hipJointViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.CCASTENOSIS)
                {
                    for (int i = CCAStenosisViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (CCAStenosisViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.OBCRL)
                {
                    if (obCRLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBGS)
                {
                    if (obGSView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBFL)
                {
                    if (obFLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBBPD)
                {
                    if (obBPDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBAC)
                {
                    if (obACView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBHC)
                {
                    if (obHCView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBQ1)
                {
                    if (obQ1View.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBQ2)
                {
                    if (obQ2View.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBQ3)
                {
                    if (obQ3View.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OBQ4)
                {
                    if (obQ4View.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CANINE_CRL)
                {
                    if (obCanineCRLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CANINE_GS)
                {
                    if (obCanineGSView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CANINE_HD)
                {
                    if (obCanineHDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CANINE_BD)
                {
                    if (obCanineBDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CANINE_HD_BD)
                {
                    // Set to true on every left release in this mode, before the loop, so it stays
                    // true whether or not an overlay claims the release and even when the list is
                    // empty.
                    calCanineHDBDAge = true;

                    for (int i = obCanineHDBDViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (obCanineHDBDViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.OB_FELINE_HD)
                {
                    if (obFelineHDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_FELINE_BD)
                {
                    if (obFelineBDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_BOVINE_BPD)
                {
                    if (obBovineBPDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_BOVINE_CRL)
                {
                    if (obBovineCRLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_OVINE_BPD)
                {
                    if (obOvineBPDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_OVINE_CRL)
                {
                    if (obOvineCRLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_PORCINE_BPD)
                {
                    if (obPorcineBPDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_PORCINE_CRL)
                {
                    if (obPorcineCRLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_EQUINE_CD)
                {
                    if (obEquineCDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_EQUINE_EOD)
                {
                    if (obEquineEODView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_TCD)
                {
                    if (obTCDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_IOD)
                {
                    if (obIODView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_OOD)
                {
                    if (obOODView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CM)
                {
                    if (obCMView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_TL)
                {
                    if (obTLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_FIB)
                {
                    if (obFIBView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_HL)
                {
                    if (obHLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_RAD)
                {
                    if (obRADView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_UL)
                {
                    if (obULView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_LVD)
                {
                    if (obLVDView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_NF)
                {
                    if (obNFView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_AF_SDP)
                {
                    if (obAFSDPView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_CxL)
                {
                    if (obCxLView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_NT)
                {
                    if (obNTView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.OB_IT)
                {
                    if (obITView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.CARDIAC_ED_LENGTH)
                {
                    if (cardiacEDLengthView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.CARDIAC_ED_AREA)
                {
                    if (cardiacEDAreaView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.CARDIAC_ES_LENGTH)
                {
                    if (cardiacESLengthView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.CARDIAC_ES_AREA)
                {
                    if (cardiacESAreaView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.MVentricleMeasure)
                {
                    if (mVentricleMeasureView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.CARDIAC_LVOT)
                {
                    if (cardiacLVOTView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.CardiacLAAORatio)
                {
                    if (cardiacLAAORatioView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }
                else if (mode == TouchMode.FOL)
                {
                    for (int i = folViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (folViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                else if (mode == TouchMode.PWMEASURE)
                {
                   if (pwMeasureView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                        

                }
                else if (mode == TouchMode.PWMeasureRPE)
                {
                    if (pwMeasureView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }


                }
                else if (mode == TouchMode.PWMeasurePI)
                {
                    if (pwMeasureView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }


                }
                else if (mode == TouchMode.PWMeasureVTI)
                {
                    if (pwMeasureView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }


                }
                else if (mode == TouchMode.PWMeasureEARatio)
                {
                    if (pwMeasureView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }


                }
                else if (mode == TouchMode.MDistance)
                {
                    for (int i = mDistanceViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (mDistanceViewArrayList[i].OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                }
                else if (mode == TouchMode.ROI)
                {
                    if (CmodeOrPDmode())
                        if (roiView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                    , matrixValues))
                        {
                            mode = TouchMode.NONE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }

                }

                // Outside the mode chain, this check runs for any mode whose branch did not
                // return, gated only by distancePWManualDiamOn. It comes before the PW diameter
                // check, so when both flags are on and this overlay claims the release,
                // distanceViewPWDiam never sees it.
                if (distancePWManualDiamOn)
                {
                    if (distanceViewPWManualDiam.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }

                // Gated only by distancePWDiamOn, so it also runs in modes unrelated to PW when
                // the flag is set. Claiming the release here still forces mode to NONE.
                if (distancePWDiamOn)
                {
                    if (distanceViewPWDiam.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up
                                , matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                }

                // This is a separate if, not part of the else-if chain, and it is tested after
                // both diameter checks. If a diameter overlay claims the release first, usLineView
                // is skipped even while mode is USLINE.
                if (mode == TouchMode.USLINE)
                {
                    if (usLineView.OnTouchEvent(e, Constant.AppConstant.MotionEvent.Up,
                            matrixValues))
                    {
                        mode = TouchMode.NONE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }

                // Reached only when nothing claimed the release. Mode is set to NONE before
                // us_image_MouseUp is called, so that method always sees NONE.
                mode = TouchMode.NONE;
                // Passes along the same sender and event. Releases that an overlay claimed return
                // early and never get here.
                us_image_MouseUp(sender, e);
                // Final repaint after the shared handler runs, so any state it changed is drawn on
                // the same release.
                mUsImageFull.us_image_full.Invalidate();
            }
        }

    }//UsImageView
}//Ultrasound
