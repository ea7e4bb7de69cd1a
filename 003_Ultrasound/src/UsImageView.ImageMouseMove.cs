/*
 * Turns mouse drags over the full ultrasound image into moves of on-screen measurement tools, and
 * turns confirmed single taps into edits of polygon and cardiac area outlines. A left-button move
 * that has gone more than 5 pixels from the press point counts as a drag. While PW mode is paused
 * with sliding on, the drag first scrolls the PW buffer index. The nine transform values are then
 * copied into matrixValues, and the move is offered to the views of the active touch mode, newest
 * first. The first view that claims it causes a repaint and ends the handler; otherwise the event
 * goes on to us_image_MouseMove.
 */
using static Ultrasound.Listener;
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Called for every mouse move over the full image. Only moves with the left button held
        /// are handled here; any other button, or no button, leaves all state untouched and nothing
        /// is repainted.
        /// </summary>
        private void mUsImageFull_us_image_full_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left == e.Button)
            {
                // Offsets are measured from mouseDownPos, the press position stored outside this
                // handler. For a press at (100,100), a move to (103,104) gives a distance of
                // exactly 5, which does not pass the check below, so nothing happens yet. A move
                // to (104,104) gives about 5.66 and starts the drag.
                int xdif = e.X - mouseDownPos.X;
                int ydif = e.Y - mouseDownPos.Y;
                double distance = System.Math.Sqrt((System.Math.Pow(xdif, 2) + System.Math.Pow(ydif, 2)));
                // The 5-pixel threshold keeps small hand jitter during a click from moving tools
                // or scrolling the PW strip. Once the pointer has gone past it, every later move
                // is handled as long as it stays more than 5 pixels from the press point.
                if (distance > 5)
                {
                    // This handler only ever sets the flag to true; nothing in this method clears
                    // it.
                    isDragging = true;
                    // PW scrolling needs all four conditions: the library reports PW mode,
                    // mUsImageMode is 5, the image is paused and PW sliding is on. If any of them
                    // fails, the stored x positions are not touched at all.
                    if (LibManager.libGetMode() == EnumMode.MODE_PW && mUsImageMode == 5 && bPause_on && bPWSlide_on)
                    {
                        if (bPWImage_MouseDown)
                        {
                            // movingAmount is the absolute number of pixels moved horizontally
                            // since the previous handled move. It is used as the index step, so
                            // one pixel of drag moves the index by one entry.
                            int movingAmount = 0;
                            nPW_Image_MouseDown_x = e.X;
                            // A previous x of 0 is taken as "no previous position". The first move
                            // then yields movingAmount 0 instead of a jump equal to the full x
                            // coordinate.
                            if (nPW_Image_MouseDown_pre_x == 0)
                            {
                                nPW_Image_MouseDown_pre_x = nPW_Image_MouseDown_x;
                            }
                            movingAmount = Math.Abs(nPW_Image_MouseDown_x - nPW_Image_MouseDown_pre_x);

                            // Scrolling only applies when pwSize exceeds PWBufferMax. When all the
                            // data fits, the index is left alone and the handler is not invoked.
                            if (pwSize > PWBufferMax)
                            {
                                // Dragging left (x decreasing) raises currentPWIdx and dragging
                                // right lowers it, with the result clamped to the range 0 to
                                // PWBufferIndexMax. For example, with the index at 10, a 4-pixel
                                // drag left gives 14, and a 12-pixel drag right gives -2, which is
                                // clamped to 0.
                                if (nPW_Image_MouseDown_x < nPW_Image_MouseDown_pre_x)
                                {
                                    if (currentPWIdx + movingAmount >= PWBufferIndexMax)
                                    {
                                        currentPWIdx = PWBufferIndexMax;
                                    }
                                    else
                                    {
                                        currentPWIdx += movingAmount;
                                    }
                                }
                                else
                                {
                                    if (currentPWIdx - movingAmount <= 0)
                                    {
                                        currentPWIdx = 0;
                                    }
                                    else
                                    {
                                        currentPWIdx -= movingAmount;
                                    }
                                }

                                // The handler is invoked after every scroll step in this branch,
                                // even when clamping left currentPWIdx unchanged.
                                eventUsImageViewShowPWmodeImageHandler.Invoke();
                            }
                        }
                        // The previous x is updated whenever the PW conditions hold, even when
                        // bPWImage_MouseDown is false. The next step is therefore always measured
                        // from the latest handled event.
                        nPW_Image_MouseDown_pre_x = nPW_Image_MouseDown_x;
                    }
                    // Transform values are refreshed only when a touch mode is active. With the
                    // mode NONE, the tools below get whatever values were stored last time.
                    if (mode != TouchMode.NONE)
                    {
                        // All nine values are read by index from Matrix.getValues. Every tool
                        // below receives matrixValues to relate the mouse position to the image.
                        for (int i = 0; i < 9; i++)
                        {
                            matrixValues[i] = Matrix.getValues(i);
                        }
                    }

                    // The two PW diameter tools are checked before anything else and regardless of
                    // mode. While one of them is on and claims the move, no mode-specific tool
                    // receives the event.
                    if (distancePWManualDiamOn && distanceViewPWManualDiam.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                    {
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                    if (distancePWDiamOn && distanceViewPWDiam.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                    {
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }

                    if (mode == TouchMode.ANNOTATE)
                    {
                        // Each list is walked from the last element down, so the most recently
                        // added view gets the first chance to claim the move. Because the handler
                        // returns on the first claim, at most one view is moved per event.
                        for (int i = mAnnotateViewList.Count - 1; i >= 0; i--)
                        {
                            // The text box and its OK and Cancel buttons are hidden on every pass
                            // of this loop. This happens whenever at least one annotation exists,
                            // even if no annotation claims the move; with an empty list, nothing
                            // is hidden.
                            textBox_annotation.Hide();
                            button_OK.Hide();
                            button_Cancel.Hide();
                            // The annotation point fields are passed by reference, so the view can
                            // write a new position back into mAnnotate_PT_x and mAnnotate_PT_y. It
                            // also receives its own index i.
                            if (mAnnotateViewList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues, i, ref mAnnotate_PT_x, ref mAnnotate_PT_y, MouseButtons.Right == e.Button))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.DISTANCE)
                    {
                        // Distance views follow the same rule as every multi-view mode below:
                        // newest first, stop at the first view that returns true, repaint, and
                        // leave the handler.
                        for (int i = distanceViewList.Count - 1; i >= 0; i--)
                        {
                            if (distanceViewList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }
                    if (mode == TouchMode.ELLIPSE)
                    {
                        for (int i = ellipseViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (ellipseViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }
                    if (mode == TouchMode.MARK)
                    {
                        for (int i = markViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (markViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }
                    if (mode == TouchMode.ARROW)
                    {
                        for (int i = arrowViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (arrowViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }
                    if (mode == TouchMode.ANGLE)
                    {
                        for (int i = angleViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (angleViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.POLYGON)
                    {
                        for (int i = polygonViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (polygonViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.ADJPOLYGON)
                    {
                        for (int i = adjPolygonViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (adjPolygonViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.HIPJOINT)
                    {
                        for (int i = hipJointViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (hipJointViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.CCASTENOSIS)
                    {
                        for (int i = CCAStenosisViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (CCAStenosisViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    // The obstetric, canine, feline, bovine, ovine, porcine, equine and cardiac
                    // measurements that follow each have a single view per mode. There is no loop
                    // for them: the view either claims the move, which repaints and returns, or
                    // control falls through to the next mode check.
                    if (mode == TouchMode.OBCRL)
                    {
                        if (obCRLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }


                    if (mode == TouchMode.OBGS)
                    {
                        if (obGSView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBFL)
                    {
                        if (obFLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBBPD)
                    {
                        if (obBPDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }


                    if (mode == TouchMode.OBAC)
                    {
                        if (obACView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBHC)
                    {
                        if (obHCView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBQ1)
                    {
                        if (obQ1View.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBQ2)
                    {
                        if (obQ2View.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBQ3)
                    {
                        if (obQ3View.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OBQ4)
                    {
                        if (obQ4View.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CANINE_CRL)
                    {
                        if (obCanineCRLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CANINE_GS)
                    {
                        if (obCanineGSView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CANINE_HD)
                    {
                        if (obCanineHDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CANINE_BD)
                    {
                        if (obCanineBDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CANINE_HD_BD)
                    {
                        // The flag is cleared on every drag move in this mode, before any view is
                        // offered the event and whether or not one claims it.
                        calCanineHDBDAge = false;

                        // Unlike the single-view OB tools, this mode keeps several views in a
                        // list, so it uses the same newest-first walk.
                        for (int i = obCanineHDBDViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (obCanineHDBDViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.OB_FELINE_HD)
                    {
                        if (obFelineHDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_FELINE_BD)
                    {
                        if (obFelineBDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_BOVINE_BPD)
                    {
                        if (obBovineBPDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_BOVINE_CRL)
                    {
                        if (obBovineCRLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_OVINE_BPD)
                    {
                        if (obOvineBPDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_OVINE_CRL)
                    {
                        if (obOvineCRLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_PORCINE_BPD)
                    {
                        if (obPorcineBPDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_PORCINE_CRL)
                    {
                        if (obPorcineCRLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_EQUINE_CD)
                    {
                        if (obEquineCDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_EQUINE_EOD)
                    {
                        if (obEquineEODView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_TCD)
                    {
                        if (obTCDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_IOD)
                    {
                        if (obIODView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_IOD)
                    {
                        if (obIODView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_OOD)
                    {
                        if (obOODView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CM)
                    {
                        if (obCMView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_TL)
                    {
                        if (obTLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_FIB)
                    {
                        if (obFIBView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_HL)
                    {
                        if (obHLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_RAD)
                    {
                        if (obRADView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_UL)
                    {
                        if (obULView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_LVD)
                    {
                        if (obLVDView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_NF)
                    {
                        if (obNFView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_AF_SDP)
                    {
                        if (obAFSDPView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_CxL)
                    {
                        if (obCxLView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_NT)
                    {
                        if (obNTView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.OB_IT)
                    {
                        if (obITView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    // The four cardiac length and area modes each route the move to their own
                    // single view. The area views also receive taps in onSingleTapConfirmed below.
                    if (mode == TouchMode.CARDIAC_ED_LENGTH)
                    {
                        if (cardiacEDLengthView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.CARDIAC_ED_AREA)
                    {
                        if (cardiacEDAreaView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.CARDIAC_ES_LENGTH)
                    {
                        if (cardiacESLengthView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.CARDIAC_ES_AREA)
                    {
                        if (cardiacESAreaView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.VOLUMELEFT)
                    {
                        // The left and right volume modes each keep a list of views, walked newest
                        // first like the other multi-view modes.
                        for (int i = volumeLeftViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (volumeLeftViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.VOLUMERIGHT)
                    {
                        for (int i = volumeRightViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (volumeRightViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    // Ventricle, LVOT and LA/AO ratio measurements each use one view and follow
                    // the same claim, repaint and return rule.
                    if (mode == TouchMode.MVentricleMeasure)
                    {
                        if (mVentricleMeasureView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.CARDIAC_LVOT)
                    {
                        if (cardiacLVOTView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.CardiacLAAORatio)
                    {
                        if (cardiacLAAORatioView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.FOL)
                    {
                        for (int i = folViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (folViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.PWMEASURE)
                    {
                        if (pwMeasureView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            // When pwScaleValueOn is set, a claimed move is repainted but does not
                            // end the handler. Because mode is PWMEASURE, none of the later mode
                            // checks match, so control reaches us_image_MouseMove with the same
                            // event.
                            if (!pwScaleValueOn) // Only PW Measure function
                            {
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.PWSCALEVALUE)
                    {
                        // This list is walked from index 0 upward, so the oldest scale-value view
                        // gets the first chance. The view also receives the PW baseline-reverse
                        // and baseline settings from the library and the colour bar speed value
                        // for usImgType, so its response can follow the current speed scale.
                        for (int i = 0; i < pwScaleValueViewArrayList.Count; i++)
                        {
                            if (pwScaleValueViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues, LibManager.libGetBaselineReversePWmode(), LibManager.libGetBaselinePWmode(), presentOrPastValueHelper.getColorBarSpeedValue(usImgType)))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.PWVMax)
                    {
                        // The VMax view gets the same baseline and speed inputs as the scale-value
                        // views.
                        if (pwVMaxView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues, LibManager.libGetBaselineReversePWmode(), LibManager.libGetBaselinePWmode(), presentOrPastValueHelper.getColorBarSpeedValue(usImgType)))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.PWMeasureRPE)
                    {
                        // PWMEASURE and the RPE, PI, VTI and E/A ratio modes all share
                        // pwMeasureView. Only PWMEASURE honours pwScaleValueOn; these four always
                        // return after a claimed move.
                        if (pwMeasureView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.PWMeasurePI)
                    {
                        if (pwMeasureView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.PWMeasureVTI)
                    {
                        if (pwMeasureView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.PWMeasureEARatio)
                    {
                        if (pwMeasureView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.MDistance)
                    {
                        // The M distance views use the usual newest-first walk.
                        for (int i = mDistanceViewArrayList.Count - 1; i >= 0; i--)
                        {
                            if (mDistanceViewArrayList[i].OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                            {
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }

                    if (mode == TouchMode.ROI)
                    {
                        // Because of the short-circuit &&, roiView is only offered the move when
                        // CmodeOrPDmode() returns true. Otherwise the move falls through to
                        // us_image_MouseMove.
                        if (CmodeOrPDmode() && roiView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    if (mode == TouchMode.USLINE)
                    {
                        if (usLineView.OnTouchEvent(e, AppConstant.MotionEvent.Move, matrixValues))
                        {
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }

                    // This call is reached when no tool claimed the move, or after a claimed
                    // PWMEASURE move with pwScaleValueOn set. It receives the same sender and
                    // event.
                    us_image_MouseMove(sender, e);
                }
            }
        }
        /// <summary>
        /// Handles a confirmed single tap for the adjustable polygon, polygon and cardiac ED/ES
        /// area and length tools. Each active tool is handled independently, so one tap can reach
        /// several of them.
        /// </summary>
        private void onSingleTapConfirmed(object sender, MouseEventArgs e)
        {
            if (adjPolygonOn)
            {
                bool invalidate = false;
                // Every view's onSingleTapConfirmedInit runs before any view receives the tap. All
                // views therefore start from the same state before the reverse pass below.
                for (int i = 0; i < adjPolygonViewArrayList.Count; i++)
                {
                    adjPolygonViewArrayList[i].onSingleTapConfirmedInit();
                }
                // The walk runs from the end backwards so that RemoveAt(i) only shifts views that
                // have already been visited.
                for (int i = adjPolygonViewArrayList.Count - 1; i >= 0; i--)
                {
                    // The results are OR-ed together, so once one view reports a change, the flag
                    // stays true for the rest of the walk.
                    invalidate |= adjPolygonViewArrayList[i].OnSingleTapConfirmed(e, matrixValues);
                    if (adjPolygonViewArrayList[i].GetDoDelete())
                    {
                        adjPolygonViewArrayList.RemoveAt(i);
                        // The removed view's colour is moved to the end of colors_adjPolygon, so
                        // the remaining colours stay matched by position with the remaining views.
                        // For example, colours [A,B,C] with view 1 deleted become [A,C,B].
                        Color tempColor = colors_adjPolygon[i];
                        colors_adjPolygon.RemoveAt(i);
                        colors_adjPolygon.Add(tempColor);
                        // adjPolygonIndex is lowered by one for each deleted view.
                        adjPolygonIndex--;
                        // The remaining views are renumbered by their new position and given the
                        // matching text y from textAdjPolygonAreaY. Deleting the first of three
                        // views relabels the other two as "1/3" and "2/3" and moves their texts up
                        // one slot.
                        for (int j = 0; j < adjPolygonViewArrayList.Count; j++)
                        {
                            adjPolygonViewArrayList[j].SetAreaTextNum((j + 1).ToString() + "/3");
                            adjPolygonViewArrayList[j].SetTextY(textAdjPolygonAreaY[j]);
                        }
                        // Deleting the last adjustable polygon ends the tool through
                        // StopAdjPolygon.
                        if (adjPolygonViewArrayList.Count == 0)
                        {
                            this.StopAdjPolygon();
                        }
                    }

                    // While the flag is true, this repaint runs on every remaining pass of the
                    // loop.
                    if (invalidate)
                    {
                        mUsImageFull.us_image_full.Invalidate();
                    }
                }
                // This repaint runs once after the walk even if no view reported a change.
                mUsImageFull.us_image_full.Invalidate();
            }
            // Because of the short-circuit &&, polygonViewArrayList is only indexed with
            // polygonIndex while polygonOn is set. The image is repainted only if that view
            // reports a change.
            if (polygonOn && polygonViewArrayList[polygonIndex].OnSingleTapConfirmed(e, matrixValues))
            {
                mUsImageFull.us_image_full.Invalidate();
            }
            // Each area view is re-initialised and then given the tap. Its return value is
            // ignored, and the image is always repainted.
            if (cardiacEDAreaOn)
            {
                cardiacEDAreaView.onSingleTapConfirmedInit();
                cardiacEDAreaView.OnSingleTapConfirmed(e, matrixValues);
                mUsImageFull.us_image_full.Invalidate();
            }
            if (cardiacESAreaOn)
            {
                cardiacESAreaView.onSingleTapConfirmedInit();
                cardiacESAreaView.OnSingleTapConfirmed(e, matrixValues);
                mUsImageFull.us_image_full.Invalidate();
            }
            // The length tools take no tap input here; the tap only repaints the image.
            if (cardiacEDLengthOn)
            {
                mUsImageFull.us_image_full.Invalidate();
            }
            if (cardiacESLengthOn)
            {
                mUsImageFull.us_image_full.Invalidate();
            }
        }
    }
}
