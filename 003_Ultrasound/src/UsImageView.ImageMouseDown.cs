/*
 * Turns a left press on the full-size ultrasound image into either a tool action or a plain image
 * press, as one handler of the partial `UsImageView` control. It reads scanner state through
 * `LibManager` and records press-time fields that other handlers of the class can compare against:
 * `mouseDownTime`, `mouseDownPos`, `isDragging`, the focus flags and the PW drag fields. Before
 * any tool is asked about the press, it copies the current view matrix into the shared
 * `matrixValues` array. For list-based tools it keeps each view list in step with its colour list,
 * its running index and, for measurements, `totalMeasureArrayList`. The `mode` value it leaves
 * behind tells the following move handling which tool owns the drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using Newtonsoft.Json;
using Ultrasound.Constant;
using EnumMeasurementType = Ultrasound.Constant.AppConstant;
using Ultrasound.CustomView;
using static Ultrasound.CustomView.OBQ1ToQ4View;
using static Ultrasound.Listener;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;
using static Ultrasound.UsImageView.UsImageFull;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, Ultrasound.CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {

        /// <summary>
        /// Handles a left press on the full-size image. The press first updates mode-specific state
        /// (focus, M-mode scan line, Doppler point, PW image), then hit-tests the on-screen tools
        /// in a fixed priority order. The first tool that claims the press sets `mode` for the drag
        /// that follows and ends the handler. A press no tool claims goes to `us_image_MouseDown`.
        /// Reordering the blocks changes which tool wins when shapes overlap.
        /// </summary>
        private void mUsImageFull_us_image_full_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button is handled here. Because of this test, the right-button flag
            // passed to the annotation hit test below is always false from this path.
            if (e.Button == MouseButtons.Left)
            {
                // The press time and position are kept so later move and up handling can compare
                // against them. `isDragging` is cleared so every new press starts as a non-drag.
                this.mouseDownTime = DateTime.Now;
                // `e.Location` is in the coordinates of the control that raised the event. The
                // `e.X` and `e.Y` reads further down use that same frame.
                this.mouseDownPos = e.Location;
                // The flag is cleared before any of the early returns below. Even a press that a
                // tool claims therefore starts with `isDragging` false.
                isDragging = false;

                // Focus handling applies only when `GetMode` returns 0 and parameter 24 reads 2 or
                // 4. Any other value leaves the focus flags untouched.
                if (LibManager.GetMode() == 0)
                {
                    // Each comparison makes its own call for parameter 24. Because `||` stops at
                    // the first true test, a reading of 2 passes at once and the second call is
                    // skipped. A reading of 3 fails both tests and leaves the focus state as it
                    // was.
                    if (LibManager.libDalvovikGetParam(0, 24) == 2 || LibManager.libDalvovikGetParam(0, 24) == 4)
                    {
                        // Down is set and up is cleared together, so the pair always describes a
                        // press in progress. Only Y is stored because focus follows the vertical
                        // position.
                        this.isMouseDownFocus = true;
                        this.isMouseUpFocus = false;
                        // The stored value is the raw event Y. Neither the image offset nor the
                        // zoom is taken out of it, unlike the colour-mode point computed further
                        // down.
                        this.nMouseDownFocusPt_Y = e.Y;
                        // The long-click timer starts only on a live image. While frozen, the
                        // focus flags are set but no timer runs, so no long-click action can fire.
                        if (isMouseDownFocus && !mIsEnterFreeze)
                        {
                            // The timestamp is written before the timer is enabled. Both steps run
                            // in this UI-thread handler, so the time is in place before the
                            // timer's first tick can be handled.
                            this.DateTimeMouseDownFocus = DateTime.Now;
                            this.timer_long_click.Enabled = true;
                        }
                    }
                }

                // Only one of the M, C and PW branches runs per press. Whatever branch runs, the
                // hit testing below still follows.
                if (LibManager.libGetMode() == EnumMode.MODE_M)
                {
                    // The M-mode scan line can be grabbed only on a live image. The press point is
                    // handed to the full view, and a repaint is requested so the line is drawn
                    // under the cursor at once.
                    if (mIsEnterFreeze == false)
                    {
                        // These four statements write straight into members of `mUsImageFull`. The
                        // full view therefore reads the scan-line press state from its own fields,
                        // not from this control. The freeze test above uses `mIsEnterFreeze`, the
                        // same flag that gates the long-click timer.
                        this.mUsImageFull.bMouseDownMmodeScanline = true;
                        this.mUsImageFull.bMouseDown_x = e.X;
                        this.mUsImageFull.bMouseDown_y = e.Y;
                        // `Invalidate` only queues a repaint, and the paint happens after this
                        // handler returns. By then, the hit tests below may also have changed
                        // `mode` for this press.
                        this.mUsImageFull.us_image_full.Invalidate();
                    }
                }
                else if (LibManager.libGetMode() == EnumMode.MODE_C)
                {
                    // In colour mode the point is recorded only when `nIsPWmode` is 1. It is
                    // stored in unzoomed image coordinates: the image offset is removed, then the
                    // result is divided by the initial zoom scale. Example: e.X = 300,
                    // us_image.Location.X = 100, scale 2 gives `pw_focus_point_x` = 100.
                    if (nIsPWmode == 1)
                    {
                        // The zoom handler is called once per coordinate, each time with argument
                        // 0. X and Y are therefore divided by the same factor as long as the
                        // handler returns the same value on both calls.
                        pw_focus_point_x = (e.X - this.us_image.Location.X) / eventUsImageViewGetInitialZoomScaleHandler(0);
                        // Y uses the image's top edge as its origin. Example: e.Y = 250,
                        // us_image.Location.Y = 50 and scale 2 give `pw_focus_point_y` = 100.
                        pw_focus_point_y = (e.Y - this.us_image.Location.Y) / eventUsImageViewGetInitialZoomScaleHandler(0);
                    }
                }
                else if (LibManager.libGetMode() == EnumMode.MODE_PW)
                {
                    // Starts a PW image drag. Both the current and previous X offsets are zeroed,
                    // so the first move measures from this press instead of from a stale value.
                    bPWImage_MouseDown = true;
                    nPW_Image_MouseDown_x = 0;
                    nPW_Image_MouseDown_pre_x = 0;
                    // Parameter 52 is written with 0 for the Normal image mode and 1 for PDPW. For
                    // any other image mode the parameter is left unchanged.
                    if (mUsImageMode == UsImageMode.Normal)
                    {
                        LibManager.libDalvovikSetParam(0, 52, 0, 0);
                    }
                    else if (mUsImageMode == UsImageMode.PDPW)
                    {
                        // Both parameter writes pass 0 as the first and last arguments and differ
                        // only in the value written for parameter 52. Because of the branch order,
                        // Normal is checked before PDPW.
                        LibManager.libDalvovikSetParam(0, 52, 1, 0);
                    }
                }

                // Takes a snapshot of the nine values of the current 3×3 view matrix. Every tool
                // hit test below receives this array to map the press into its own coordinates, so
                // it has to be filled before the first `OnTouchEvent` call.
                for (int i = 0; i < 9; i++)
                {
                    // `matrixValues` is a class member, not a local. The snapshot is written here
                    // on each left press, before any branch can return, and it is still there
                    // after the handler ends.
                    matrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
                }

                // The ultrasound line outranks every annotation and measurement while scanning. In
                // that case the press never reaches the tools below.
                if (usLineOn && scanOn)
                {
                    // The line view receives the same event, the same `Down` phase constant and
                    // the same matrix as the tools below. It gets no index and none of the PW
                    // baseline arguments.
                    usLineView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues);
                    // The return value of the line view's `OnTouchEvent` is not checked. `mode`
                    // becomes USLINE for any left press made while the line and scanning are both
                    // on, whether or not the line itself was hit.
                    mode = TouchMode.USLINE;
                    // This return comes before any `Invalidate` call, so a press taken by the
                    // ultrasound line requests no repaint from this handler.
                    return;
                }
                // The distance, ellipse, polygon and similar list-based tools below share the
                // pattern described here. Each list is walked from the last item to the first, so
                // the most recently added (top-drawn) item wins an overlapping press. Removing at
                // `i` inside the loop is acceptable only because the branch returns immediately
                // after.
                if (annotateOn)
                {
                    // With an empty list the loop body never runs, and the press goes on to the
                    // distance tools. The same holds for each list-walking block further down.
                    for (int i = mAnnotateViewList.Count - 1; i >= 0; i--)
                    {
                        // A hit either deletes the annotation, when the view reports its delete
                        // control was pressed, or selects it for dragging.
                        if (mAnnotateViewList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues, i, ref mAnnotate_PT_x, ref mAnnotate_PT_y, e.Button == MouseButtons.Right))
                        {
                            // The view decides whether the press landed on its delete control, and
                            // this code reads that answer only after `OnTouchEvent` has returned
                            // true. The `ref` arguments above let that call overwrite
                            // `mAnnotate_PT_x` and `mAnnotate_PT_y` before this test runs.
                            if (mAnnotateViewList[i].GetDoDelete())
                            {
                                // The drag status is cleared before `RemoveAt`, while index `i`
                                // still refers to this annotation. `annotateName` is a parallel
                                // list and must be removed at the same index to stay aligned.
                                mAnnotateViewList[i].RemoveIsDragStatus(i);
                                mAnnotateViewList.RemoveAt(i);
                                annotateName.RemoveAt(i);
                                // `annotateIndex` is lowered by one for each deleted annotation
                                // rather than recomputed. If it matched the list count before the
                                // press, it still matches afterwards. Example: three annotations
                                // with index 3; deleting one leaves count 2 and index 2.
                                annotateIndex--;
                                // Removing the last annotation also ends annotation mode.
                                if (mAnnotateViewList.Count == 0)
                                {
                                    // The stop runs only once the list is empty. While annotations
                                    // remain, annotation mode stays on and the next press can
                                    // still hit them.
                                    StopAnnotate();
                                }
                                // The text editor and its OK and Cancel buttons are hidden after
                                // any deletion, so no edit stays open for an annotation that no
                                // longer exists.
                                textBox_annotation.Hide();
                                button_OK.Hide();
                                button_Cancel.Hide();
                            }
                            else
                            {
                                // A select sets `mode` but does not touch `textBox_annotation` or
                                // its buttons. Whatever editor state existed before the press is
                                // left as it was.
                                mode = TouchMode.ANNOTATE;
                            }
                            // The repaint is requested on both the delete path and the select
                            // path. The return that follows keeps any later tool from seeing a
                            // press an annotation has already taken.
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Distances live both in their own list and in `totalMeasureArrayList`, and a
                // deletion must remove them from both.
                if (distanceOn)
                {
                    // Distances are tested only when no annotation claimed the press. Where an
                    // annotation is drawn over a distance line, the annotation wins.
                    for (int i = distanceViewList.Count - 1; i >= 0; i--)
                    {

                        // Unlike annotations, distance views receive no index, no `ref` point and
                        // no right-button flag. They get only the event, the phase and the matrix
                        // snapshot.
                        if (distanceViewList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (distanceViewList[i].GetDoDelet())
                            {
                                // Removal from the shared list happens before `RemoveAt(i)`,
                                // because after that call index `i` refers to a different item.
                                totalMeasureArrayList.Remove(distanceViewList[i]);
                                // This removal is by position. The removal from
                                // `totalMeasureArrayList` above is by the item itself, so the
                                // item's place in that shared list does not have to equal `i`.
                                distanceViewList.RemoveAt(i);
                                // The colour list stays parallel to the view list. The deleted
                                // item's colour is taken out at `i` and appended at the end. The
                                // remaining items keep their colours, and the palette length does
                                // not change. Example: colours [A,B,C], delete item 1 → [A,C,B],
                                // so the survivors keep A and C and B is reused next.
                                Color color = colors_measure[i];
                                // The colour is read before `RemoveAt(i)`, because afterwards
                                // `colors_measure[i]` would be the next item's colour. The read
                                // needs `colors_measure` to hold at least `i + 1` entries, which
                                // holds while it stays parallel to `distanceViewList`.
                                colors_measure.RemoveAt(i);
                                // `distanceIndex` drops by one for the deleted item. It is not
                                // recomputed from the list count, so it stays correct only if it
                                // matched the count before the press.
                                distanceIndex--;
                                colors_measure.Add(color);
                                // The empty-list check comes after all list and colour changes.
                                // When `StopDistance` runs, the colour rotation is therefore
                                // already done.
                                if (distanceViewList.Count == 0)
                                {
                                    StopDistance();
                                }
                                else
                                {
                                    // The survivors are renumbered 1..n in the order they sit in
                                    // the list, and their labels are moved to the Y slot for their
                                    // new position. Example: deleting the first of three relabels
                                    // the others as "1/3" and "2/3". The "/3" suffix is fixed and
                                    // does not follow the count.
                                    for (int j = 0; j < distanceViewList.Count; j++)
                                    {
                                        int num = j + 1;
                                        distanceViewList[j].SetDistanceTextNum(num.ToString() + "/3");
                                        // The index label gets the bare number, with no suffix, so
                                        // it differs from the number text set just above. Example:
                                        // the survivor at position 1 gets the text "2/3" and the
                                        // index "2".
                                        distanceViewList[j].SetDistanceTextIdx(num.ToString());
                                        // `textDistanceY[j]` is looked up by the survivor's new
                                        // position, so the table needs at least as many entries as
                                        // there are survivors. Each slot value goes through
                                        // `MeasureCoordinateY` before it is applied.
                                        distanceViewList[j].SetTextDistanceY(MeasureCoordinateY(textDistanceY[j]));
                                    }
                                }
                                // After a deletion, the Y positions of all measurement labels are
                                // recomputed so the remaining ones close the gap.
                                resetAllMeasureCoordinateY();
                            }
                            else
                            {
                                // Selection only: no deletion happens, so the lists and labels are
                                // left unchanged.
                                this.mode = TouchMode.DISTANCE;
                            }
                            // This repaint is reached from both delete and select. After a delete,
                            // it also shows the survivors' new numbers and positions.
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Ellipses are hit-tested only after the annotation and distance blocks have both
                // missed or been skipped.
                if (ellipseOn)
                {
                    for (int i = ellipseViewArrayList.Count - 1; i >= 0; i--)
                    {

                        // Ellipses follow the distance pattern. The shared list is updated before
                        // `RemoveAt`, the colour rotates to the end, the survivors are renumbered
                        // with "/3", and the labels are moved to `textAreaY` slots.
                        if (ellipseViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (ellipseViewArrayList[i].GetDoDelete())
                            {
                                totalMeasureArrayList.Remove(ellipseViewArrayList[i]);
                                ellipseViewArrayList.RemoveAt(i);
                                // A worked rotation with four ellipse colours [A,B,C,D] where item
                                // 0 is deleted: the list becomes [B,C,D,A]. A moves to the end and
                                // becomes the colour at the last position.
                                Color color = colors_ellipse[i];
                                colors_ellipse.RemoveAt(i);
                                ellipseIndex--;
                                colors_ellipse.Add(color);
                                if (ellipseViewArrayList.Count == 0)
                                {
                                    StopEllipse();
                                }
                                else
                                {
                                    for (int j = 0; j < ellipseViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        // Ellipses set only the number text. They have no separate
                                        // index label like the one distances receive.
                                        ellipseViewArrayList[j].SetAreaTextNum(num.ToString() + "/3");
                                        // Ellipse labels take their slots from `textAreaY`, not
                                        // from `textDistanceY`, so ellipse and distance labels use
                                        // separate slot tables.
                                        ellipseViewArrayList[j].SetTextY(MeasureCoordinateY(textAreaY[j]));
                                    }
                                }
                                // This reset runs on every ellipse deletion, including the one
                                // that empties the list and stops the tool.
                                resetAllMeasureCoordinateY();
                            }
                            else
                            {
                                // A select leaves `colors_ellipse`, `ellipseIndex` and all ellipse
                                // labels as they were.
                                this.mode = TouchMode.ELLIPSE;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (markOn)
                {
                    // Marks are not part of `totalMeasureArrayList` and have no colour list.
                    // Deleting one only shrinks the list and the index.
                    for (int i = markViewArrayList.Count - 1; i >= 0; i--)
                    {

                        if (markViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (markViewArrayList[i].GetDoDelete())
                            {
                                // Only the mark list and `markIndex` change. There is no colour
                                // list to rotate and no label to renumber, so the remaining marks
                                // keep what they showed.
                                markViewArrayList.RemoveAt(i);
                                markIndex--;
                                if (markViewArrayList.Count == 0)
                                {
                                    StopMark();
                                }
                            }
                            else
                            {
                                this.mode = TouchMode.MARK;
                            }
                            // Marks never call `resetAllMeasureCoordinateY`, so deleting a mark
                            // moves no measurement label.
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (arrowOn)
                {
                    // Arrows rotate colours like distances but are not in the shared measurement
                    // list. Their labels are not renumbered.
                    for (int i = arrowViewArrayList.Count - 1; i >= 0; i--)
                    {

                        if (arrowViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (arrowViewArrayList[i].GetDoDelete())
                            {
                                // Arrows are removed only from their own list.
                                // `totalMeasureArrayList` is not touched by this block.
                                arrowViewArrayList.RemoveAt(i);
                                Color color = colors_arrow[i];
                                colors_arrow.RemoveAt(i);
                                arrowIndex--;
                                // After this append, the deleted arrow's colour sits at the end of
                                // `colors_arrow`, and every surviving arrow keeps the colour it
                                // had.
                                colors_arrow.Add(color);
                                if (arrowViewArrayList.Count == 0)
                                {
                                    // The arrow tool stops when its last item goes. No label
                                    // positions are recomputed on any arrow deletion.
                                    StopArrow();
                                }
                            }
                            else
                            {
                                this.mode = TouchMode.ARROW;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (angleOn)
                {
                    // Angle labels use "/2" and the right-side Y slots, unlike the "/3" area
                    // labels.
                    for (int i = angleViewArrayList.Count - 1; i >= 0; i--)
                    {

                        if (angleViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (angleViewArrayList[i].GetDoDelete())
                            {
                                // The angle is taken out of the shared measurement list by
                                // reference, before the positional `RemoveAt` on the next line
                                // changes what `i` refers to.
                                totalMeasureArrayList.Remove(angleViewArrayList[i]);
                                angleViewArrayList.RemoveAt(i);
                                Color color = colors_angle[i];
                                colors_angle.RemoveAt(i);
                                angleIndex--;
                                colors_angle.Add(color);
                                if (angleViewArrayList.Count == 0)
                                {
                                    StopAngle();
                                }
                                else
                                {
                                    for (int j = 0; j < angleViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        angleViewArrayList[j].SetAngleTextNum(num.ToString() + "/2");
                                        // `textRightAreaY` is indexed by the survivor's new
                                        // position. Example: two angles, and the first is deleted.
                                        // The survivor gets the text "1/2" and the slot
                                        // `textRightAreaY[0]`, passed through
                                        // `MeasureCoordinateY`.
                                        angleViewArrayList[j].SetTextY(MeasureCoordinateY(textRightAreaY[j]));
                                    }
                                }
                                // The reset runs after the renumbering, so the general label pass
                                // sees the angle labels in their new slots.
                                resetAllMeasureCoordinateY();
                            }
                            else
                            {
                                this.mode = TouchMode.ANGLE;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (polygonOn)
                {
                    // Polygons recompute all label Y positions after both deletion and selection,
                    // not only after deletion as most other tools do.
                    for (int i = polygonViewArrayList.Count - 1; i >= 0; i--)
                    {

                        if (polygonViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (polygonViewArrayList[i].GetDoDelete())
                            {
                                totalMeasureArrayList.Remove(polygonViewArrayList[i]);
                                polygonViewArrayList.RemoveAt(i);
                                Color color = colors_polygon[i];
                                colors_polygon.RemoveAt(i);
                                polygonIndex--;
                                colors_polygon.Add(color);
                                if (polygonViewArrayList.Count == 0)
                                {
                                    // When the last polygon is deleted, the stop runs first, and
                                    // the label reset after the if/else still follows.
                                    StopPolygon();
                                }
                                else
                                {
                                    for (int j = 0; j < polygonViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        // Polygons use the same area-text setter and "/3" suffix
                                        // as ellipses but take their slots from
                                        // `textPolygonAreaY`.
                                        polygonViewArrayList[j].SetAreaTextNum(num.ToString() + "/3");
                                        polygonViewArrayList[j].SetTextY(MeasureCoordinateY(textPolygonAreaY[j]));
                                    }
                                }
                            }
                            else
                            {
                                this.mode = TouchMode.POLYGON;
                            }
                            resetAllMeasureCoordinateY();
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (adjPolygonOn)
                {
                    // Adjusted polygons also recompute label positions after selection. Their
                    // label Y is taken straight from `textAdjPolygonAreaY`, without passing
                    // through `MeasureCoordinateY`.
                    for (int i = adjPolygonViewArrayList.Count - 1; i >= 0; i--)
                    {

                        if (adjPolygonViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (adjPolygonViewArrayList[i].GetDoDelete())
                            {
                                totalMeasureArrayList.Remove(adjPolygonViewArrayList[i]);
                                // The shared list, the view list and the colour list are each
                                // updated for the same item. For adjusted polygons, this keeps all
                                // three in step.
                                adjPolygonViewArrayList.RemoveAt(i);
                                Color color = colors_adjPolygon[i];
                                colors_adjPolygon.RemoveAt(i);
                                // Here the colour is appended before the index is decremented. The
                                // two steps do not depend on each other, so the order does not
                                // matter.
                                colors_adjPolygon.Add(color);
                                adjPolygonIndex--;
                                if (adjPolygonViewArrayList.Count == 0)
                                {
                                    StopAdjPolygon();
                                }
                                else
                                {
                                    for (int j = 0; j < adjPolygonViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        adjPolygonViewArrayList[j].SetAreaTextNum(num.ToString() + "/3");
                                        adjPolygonViewArrayList[j].SetTextY(textAdjPolygonAreaY[j]);
                                    }
                                }
                            }
                            else
                            {
                                this.mode = TouchMode.ADJPOLYGON;
                            }
                            resetAllMeasureCoordinateY();
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (hipJointOn)
                {
                    // Hip-joint and CCA stenosis items have no colour list and no renumbering.
                    // Deletion updates both lists, the index and the label positions.
                    for (int i = hipJointViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (hipJointViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (hipJointViewArrayList[i].getDoDelete())
                            {
                                totalMeasureArrayList.Remove(hipJointViewArrayList[i]);
                                hipJointViewArrayList.RemoveAt(i);
                                // Hip-joint items keep a running index like the other list tools,
                                // lowered by one here rather than recomputed.
                                hipJointIndex--;
                                if (hipJointViewArrayList.Count == 0)
                                {
                                    // The stop runs only when the list empties. The label reset on
                                    // the next line runs in either case.
                                    StopHipJoint();
                                }
                                resetAllMeasureCoordinateY();
                            }
                            else
                            {
                                // A select leaves the hip-joint list and the shared list unchanged
                                // and sets only `mode`.
                                this.mode = TouchMode.HIPJOINT;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (CCAStenosisOn)
                {
                    for (int i = CCAStenosisViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (CCAStenosisViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (CCAStenosisViewArrayList[i].GetDoDelete())
                            {
                                // CCA stenosis items leave the shared list by reference first,
                                // then their own list by position, the same order the other
                                // measurement lists use.
                                totalMeasureArrayList.Remove(CCAStenosisViewArrayList[i]);
                                CCAStenosisViewArrayList.RemoveAt(i);
                                CCAStenosisIndex--;
                                if (CCAStenosisViewArrayList.Count == 0)
                                {
                                    // After this stop, the reset below still runs, so the
                                    // remaining measurement labels close any gap the stenosis
                                    // label left.
                                    StopCCAStenosis();
                                }
                                resetAllMeasureCoordinateY();
                            }
                            else
                            {
                                this.mode = TouchMode.CCASTENOSIS;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The single-view OB measurements below share two behaviours. A select returns at
                // once. A delete does not return: after the measurement is stopped, the same press
                // keeps falling through to the later tools and finally to `us_image_MouseDown`.
                if (obcrlOn)
                {
                    // There is one CRL view, not a list, so no newest-first order applies. The
                    // view's own `OnTouchEvent` decides whether the press is a hit.
                    if (obCRLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCRLView.GetDoDelete())
                        {
                            // Stopping this measurement may lower `OBFetalAgeCounts`. Only when no
                            // fetal-age measurement remains are the shared equivalent values
                            // cleared, so other measurements' results survive a single deletion.
                            this.stopOB(EnumMeasurementType.OB_CRL);
                            // The count is read after `stopOB` has returned, so it reflects
                            // whatever that stop changed.
                            if (OBFetalAgeCounts == 0)
                            {
                                // Every `EquivalentClearAll` call in this handler passes the same
                                // `Default` id.
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            // A CRL select ends the press. GS, FL and the later OB views never see
                            // it.
                            this.mode = TouchMode.OBCRL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // A CRL delete does not return, so the same press reaches this test. Example: CRL
                // and GS are both on, and the press deletes CRL on a point the GS view also
                // claims. The GS view is then selected by that one press, if its flag is still on.
                if (obgsOn)
                {
                    if (obGSView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obGSView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_GS);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OBGS;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // FL comes after CRL and GS in the chain. A delete in either of those can still
                // end with FL being selected by the same press.
                if (obflOn)
                {
                    if (obFLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obFLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_FL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            // Selecting FL sets OBFL and repaints, and the return keeps BPD, AC,
                            // HC and the rest from seeing the press.
                            this.mode = TouchMode.OBFL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // BPD follows the same stop-then-count check as the views before it. Only a select
                // returns.
                if (obbpdOn)
                {
                    if (obBPDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obBPDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_BPD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OBBPD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // AC is tested only after the CRL, GS, FL and BPD views have each missed, been off
                // or been deleted by this press.
                if (obacOn)
                {
                    if (obACView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obACView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_AC);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OBAC;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // HC is the last view in this first fetal-age group, before the Q1–Q4 views.
                if (obhcOn)
                {
                    if (obHCView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obHCView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_HC);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OBHC;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The Q1–Q4 views are paused, not stopped, on delete. The equivalent values are
                // always cleared, whatever the fetal-age count.
                if (obQ1On)
                {
                    // Q1 is reached after an HC delete as well as after an HC miss.
                    if (obQ1View.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obQ1View.GetDoDelete())
                        {
                            this.pauseOB(EnumMeasurementType.OB_Q1);
                            commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                        }
                        else
                        {
                            // A Q1 select ends the press, so Q2 to Q4 are not tested.
                            this.mode = TouchMode.OBQ1;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Q2 is reached after a Q1 delete as well as after a Q1 miss. Deleting Q1 with a
                // press that Q2 also claims therefore selects Q2.
                if (obQ2On)
                {
                    if (obQ2View.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obQ2View.GetDoDelete())
                        {
                            this.pauseOB(EnumMeasurementType.OB_Q2);
                            commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                        }
                        else
                        {
                            this.mode = TouchMode.OBQ2;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Q3 sees the press only when Q1 and Q2 did not select it.
                if (obQ3On)
                {
                    if (obQ3View.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obQ3View.GetDoDelete())
                        {
                            this.pauseOB(EnumMeasurementType.OB_Q3);
                            commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                        }
                        else
                        {
                            this.mode = TouchMode.OBQ3;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Q4 is the last of the paused views. After a Q4 delete, the press goes on to the
                // canine views.
                if (obQ4On)
                {
                    if (obQ4View.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obQ4View.GetDoDelete())
                        {
                            this.pauseOB(EnumMeasurementType.OB_Q4);
                            commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                        }
                        else
                        {
                            this.mode = TouchMode.OBQ4;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The canine, feline, bovine, ovine, porcine and equine views below use the CRL
                // pattern: stop on delete, clear the equivalent values only when
                // `OBFetalAgeCounts` is 0, then let the press fall through.
                if (obCanineCRLOn)
                {
                    if (obCanineCRLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCanineCRLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_CANINE_CRL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_CANINE_CRL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Canine GS is tested only when canine CRL did not select the press.
                if (obCanineGSOn)
                {
                    if (obCanineGSView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCanineGSView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_CANINE_GS);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_CANINE_GS;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Canine HD comes before canine BD and before the combined HD/BD list. A press
                // both claim selects HD first.
                if (obCanineHDOn)
                {
                    if (obCanineHDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCanineHDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_CANINE_HD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_CANINE_HD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Canine BD is the last single canine view before the HD/BD list.
                if (obCanineBDOn)
                {
                    if (obCanineBDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCanineBDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_CANINE_BD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_CANINE_BD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The HD/BD age calculation flag is set whenever this tool is active, even if the
                // press misses every item.
                if (obCanineHDBDOn)
                {
                    calCanineHDBDAge = true;
                    // The HD/BD items are walked newest first. Deleting any one item stops the
                    // whole measurement type, and the branch returns on both delete and select.
                    for (int i = obCanineHDBDViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (obCanineHDBDViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (obCanineHDBDViewArrayList[i].GetDoDelete())
                            {
                                // `stopOB` receives the HD/BD type, not the pressed item, so the
                                // index `i` plays no part in what the delete stops.
                                this.stopOB(EnumMeasurementType.OB_CANINE_HD_BD);
                                if (OBFetalAgeCounts == 0)
                                {
                                    commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                                }
                            }
                            else
                            {
                                // A select on one HD/BD item sets a single mode shared by all
                                // items in the list.
                                this.mode = TouchMode.OB_CANINE_HD_BD;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The feline views are reached only after the canine HD/BD block has missed or was
                // off.
                if (obFelineHDOn)
                {
                    if (obFelineHDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obFelineHDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_FELINE_HD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_FELINE_HD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Feline BD follows feline HD, so the earlier view wins a press both claim.
                if (obFelineBDOn)
                {
                    if (obFelineBDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obFelineBDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_FELINE_BD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_FELINE_BD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The bovine, ovine and porcine views each come as a BPD and CRL pair, and in each
                // pair BPD is tested first.
                if (obBovineBPDOn)
                {
                    if (obBovineBPDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obBovineBPDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_BOVINE_BPD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_BOVINE_BPD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Bovine CRL is reached after a bovine BPD delete as well as after a miss.
                if (obBovineCRLOn)
                {
                    if (obBovineCRLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obBovineCRLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_BOVINE_CRL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_BOVINE_CRL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The ovine pair keeps the same stop-and-count handling as the bovine pair above.
                if (obOvineBPDOn)
                {
                    if (obOvineBPDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obOvineBPDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_OVINE_BPD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_OVINE_BPD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Ovine CRL is tested only when ovine BPD did not select the press.
                if (obOvineCRLOn)
                {
                    if (obOvineCRLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obOvineCRLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_OVINE_CRL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_OVINE_CRL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The porcine pair comes after the ovine pair in the priority order.
                if (obPorcineBPDOn)
                {
                    if (obPorcineBPDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obPorcineBPDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_PORCINE_BPD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_PORCINE_BPD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Porcine CRL is the last CRL-type view in the chain.
                if (obPorcineCRLOn)
                {
                    if (obPorcineCRLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obPorcineCRLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_PORCINE_CRL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_PORCINE_CRL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The equine views also come as a pair, with CD tested before EOD.
                if (obEquineCDOn)
                {
                    if (obEquineCDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obEquineCDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_EQUINE_CD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_EQUINE_CD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // Equine EOD clears the equivalent values only when no fetal-age measurement is
                // left after the stop.
                if (obEquineEODOn)
                {
                    if (obEquineEODView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obEquineEODView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_EQUINE_EOD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_EQUINE_EOD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // TCD keeps the fetal-age clear, unlike the IOD, OOD and CM views tested right
                // after it.
                if (obTCDOn)
                {
                    if (obTCDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obTCDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_TCD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_TCD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // IOD, OOD and CM stop on delete without touching the equivalent values. The press
                // then continues through the remaining tools.
                if (obIODOn)
                {
                    if (obIODView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obIODView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_IOD);
                        }
                        else
                        {
                            // An IOD select ends the press before the OOD view is tested.
                            this.mode = TouchMode.OB_IOD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // OOD is reached after an IOD delete as well as after a miss.
                if (obOODOn)
                {
                    if (obOODView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obOODView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_OOD);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_OOD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // CM is the last of the three views whose deletion leaves the equivalent values
                // alone.
                if (obCMOn)
                {
                    if (obCMView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCMView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_CM);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_CM;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // TL, FIB, HL, RAD and UL go back to the fetal-age pattern, where the clear
                // depends on `OBFetalAgeCounts` after the stop.
                if (obTLOn)
                {
                    if (obTLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obTLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_TL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_TL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // FIB is tested only when TL did not select the press.
                if (obFIBOn)
                {
                    if (obFIBView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obFIBView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_FIB);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_FIB;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // HL follows FIB in the chain and uses the same count test.
                if (obHLOn)
                {
                    if (obHLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obHLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_HL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_HL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // RAD comes after HL, and a press both claim selects HL first.
                if (obRADOn)
                {
                    if (obRADView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obRADView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_RAD);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_RAD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // UL is the last view that clears the equivalent values on deletion.
                if (obULOn)
                {
                    if (obULView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obULView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_UL);
                            if (OBFetalAgeCounts == 0)
                            {
                                commonCallback.EquivalentClearAll(Ultrasound.Constant.AppConstant.EquivalentClearAllId.Default);
                            }
                        }
                        else
                        {
                            this.mode = TouchMode.OB_UL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // LVD, NF, AF SDP, CxL, NT and IT also stop without clearing the equivalent
                // values, and the press then falls through.
                if (obLVDOn)
                {
                    // LVD begins the final group of OB views, which stop on delete without any
                    // clear.
                    if (obLVDView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obLVDView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_LVD);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_LVD;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // NF is reached after an LVD delete as well as after a miss.
                if (obNFOn)
                {
                    if (obNFView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obNFView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_NF);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_NF;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // AF SDP comes after NF and before CxL in the priority order.
                if (obAFSDPOn)
                {
                    if (obAFSDPView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obAFSDPView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_AF_SDP);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_AF_SDP;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // CxL is tested only when LVD, NF and AF SDP did not select the press.
                if (obCxLOn)
                {
                    if (obCxLView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obCxLView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_CxL);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_CxL;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // NT follows CxL and, like it, stops without clearing anything.
                if (obNTOn)
                {
                    if (obNTView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obNTView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_NT);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_NT;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // IT is the last OB view. A delete here carries the press on to the cardiac tools.
                if (obITOn)
                {
                    if (obITView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (obITView.GetDoDelete())
                        {
                            this.stopOB(EnumMeasurementType.OB_IT);
                        }
                        else
                        {
                            this.mode = TouchMode.OB_IT;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // For the cardiac tools, a delete stops that cardiac measurement type and still
                // returns. Unlike the OB views, the press ends here.
                if (cardiacEDLengthOn)
                {
                    if (cardiacEDLengthView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (cardiacEDLengthView.GetDoDelet())
                        {
                            // `StopCardiac` is given the measurement type. Which cardiac result is
                            // stopped depends on this constant, not on the view object.
                            this.StopCardiac(EnumMeasurementType.EDLength);
                        }
                        else
                        {
                            this.mode = TouchMode.CARDIAC_ED_LENGTH;
                        }
                        // The repaint and return run after both a delete and a select. The ED
                        // area, ES and volume tools below never see a press the ED length view
                        // claimed.
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // ED area is tested only when the ED length view was off or missed.
                if (cardiacEDAreaOn)
                {
                    if (cardiacEDAreaView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (cardiacEDAreaView.GetDoDelete())
                        {
                            this.StopCardiac(EnumMeasurementType.EDArea);
                        }
                        else
                        {
                            this.mode = TouchMode.CARDIAC_ED_AREA;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // ES length comes after both ED tools in the priority order.
                if (cardiacESLengthOn)
                {
                    if (cardiacESLengthView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (cardiacESLengthView.GetDoDelet())
                        {
                            this.StopCardiac(EnumMeasurementType.ESLength);
                        }
                        else
                        {
                            this.mode = TouchMode.CARDIAC_ES_LENGTH;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // ES area is the last of the four cardiac checks before the volume tools. Its
                // return ends the press on both paths.
                if (cardiacESAreaOn)
                {
                    if (cardiacESAreaView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (cardiacESAreaView.GetDoDelete())
                        {
                            this.StopCardiac(EnumMeasurementType.ESArea);
                        }
                        else
                        {
                            this.mode = TouchMode.CARDIAC_ES_AREA;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // Left and right volume items rotate colours like distances. Their labels are
                // renumbered with plain numbers, with no "/3" suffix, and they reuse the distance
                // Y slots.
                if (volumeLeftOn)
                {
                    for (int i = volumeLeftViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (volumeLeftViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (volumeLeftViewArrayList[i].GetDoDelete())
                            {
                                // Left volumes are not in `totalMeasureArrayList`. Only the volume
                                // list and its colour list are changed here.
                                volumeLeftViewArrayList.RemoveAt(i);
                                Color color = colors_volumeLeft[i];
                                colors_volumeLeft.RemoveAt(i);
                                volumeLeftIndex--;
                                // After this append, the deleted item's colour is the last entry
                                // of `colors_volumeLeft`, ready for the next volume that is added.
                                colors_volumeLeft.Add(color);
                                if (volumeLeftViewArrayList.Count == 0)
                                {
                                    // Stopping happens only when no left volume is left. With
                                    // survivors, the loop below relabels them instead.
                                    StopVolumeLeft();
                                }
                                else
                                {
                                    for (int j = 0; j < volumeLeftViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        // Example: three left volumes, and the middle one is
                                        // deleted. The two survivors are labelled "1" and "2".
                                        volumeLeftViewArrayList[j].SetDistanceTextNum(num.ToString());
                                        volumeLeftViewArrayList[j].SetTextDistanceY(MeasureCoordinateY(textDistanceY[j]));
                                    }
                                }
                                // After any volume deletion the bladder volume is hidden, even
                                // when other volume items remain.
                                this.commonCallback.OnCanShowBladderVol(false);
                            }
                            else
                            {
                                // A select leaves the bladder-volume display as it was. Only a
                                // deletion hides it.
                                this.mode = TouchMode.VOLUMELEFT;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (volumeRightOn)
                {
                    for (int i = volumeRightViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (volumeRightViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (volumeRightViewArrayList[i].GetDoDelete())
                            {
                                volumeRightViewArrayList.RemoveAt(i);
                                Color color = colors_volumeRight[i];
                                colors_volumeRight.RemoveAt(i);
                                volumeRightIndex--;
                                colors_volumeRight.Add(color);
                                if (volumeRightViewArrayList.Count == 0)
                                {
                                    // Left and right volumes are stopped separately. Emptying the
                                    // right list leaves the left tool running.
                                    StopVolumeRight();
                                }
                                else
                                {
                                    for (int j = 0; j < volumeRightViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        volumeRightViewArrayList[j].SetDistanceTextNum(num.ToString());
                                        volumeRightViewArrayList[j].SetTextDistanceY(MeasureCoordinateY(textDistanceY[j]));
                                    }
                                }
                                this.commonCallback.OnCanShowBladderVol(false);
                            }
                            else
                            {
                                // A right-volume select sets its own mode value, so later drag
                                // handling can tell it apart from a left-volume drag.
                                mode = TouchMode.VOLUMERIGHT;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The two PW diameter tools only consume the press. They set no `mode` and request
                // no repaint, so any drag handling depends on the view's own state.
                if (distancePWManualDiamOn)
                {
                    if (distanceViewPWManualDiam.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        return;
                    }
                }
                if (distancePWDiamOn)
                {
                    // The manual diameter view is tested before this one. Where both claim the
                    // press, the manual one takes it.
                    if (distanceViewPWDiam.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        return;
                    }
                }
                // M-distance labels are repositioned along X from `textDistanceX`, not along Y,
                // and are not renumbered.
                if (mDistanceOn)
                {
                    // M-distance items are walked newest first, like the other list tools, so the
                    // most recently added one wins an overlapping press.
                    for (int i = mDistanceViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (mDistanceViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (mDistanceViewArrayList[i].GetDoDelet())
                            {
                                // M-distances are removed only from their own list.
                                // `totalMeasureArrayList` is not touched here.
                                mDistanceViewArrayList.RemoveAt(i);
                                Color color = colors_mDistance[i];
                                colors_mDistance.RemoveAt(i);
                                colors_mDistance.Add(color);
                                mDistanceIndex--;
                                if (mDistanceViewArrayList.Count == 0)
                                {
                                    StopMDistance();
                                }
                                else
                                {
                                    for (int j = 0; j < mDistanceViewArrayList.Count; j++)
                                    {
                                        // Survivors take the X slot of their new position and keep
                                        // their label text. Example: two M-distances, and the
                                        // first is deleted. The survivor moves to
                                        // `textDistanceX[0]`.
                                        mDistanceViewArrayList[j].SetTextDistanceX(textDistanceX[j]);
                                    }
                                }
                            }
                            else
                            {
                                // A select leaves the colours and label positions of all
                                // M-distance items unchanged.
                                this.mode = TouchMode.MDistance;
                            }
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                // The ventricle measurement has no delete path here. A hit always selects it.
                if (mVentricleMeasureOn)
                {
                    if (mVentricleMeasureView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        // The mode is set only after the view reports a hit. A miss goes on to the
                        // LVOT test.
                        mode = TouchMode.MVentricleMeasure;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                if (cardiacLVOTOn)
                {
                    if (cardiacLVOTView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (cardiacLVOTView.GetDoDelet())
                        {
                            // An LVOT delete stops only the LVOT cardiac type. The repaint and
                            // return below run on both paths.
                            this.StopCardiac(EnumMeasurementType.LVOT);
                        }
                        else
                        {
                            this.mode = TouchMode.CARDIAC_LVOT;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                if (cardiacLAAORatioOn)
                {
                    if (cardiacLAAORatioView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        // A ratio deletion runs both the generic cardiac stop and the
                        // ratio-specific stop.
                        if (cardiacLAAORatioView.GetDoDelet())
                        {
                            this.StopCardiac(EnumMeasurementType.LAAORatio);
                            StopCardiacLAAORatio();
                        }
                        else
                        {
                            // A select sets only `mode`. Neither stop call runs.
                            this.mode = TouchMode.CardiacLAAORatio;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // A FOL deletion renumbers the survivors with an integer index and returns without
                // requesting a repaint. Only a select repaints here.
                if (FOLOn)
                {
                    for (int i = folViewArrayList.Count - 1; i >= 0; i--)
                    {
                        if (folViewArrayList[i].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                        {
                            if (folViewArrayList[i].GetDoDelete())
                            {
                                // FOL items are removed from the shared list by reference before
                                // the positional removal, the same order used for distances.
                                totalMeasureArrayList.Remove(folViewArrayList[i]);
                                folViewArrayList.RemoveAt(i);
                                Color color = colors_FOL[i];
                                colors_FOL.RemoveAt(i);
                                FOLIndex--;
                                colors_FOL.Add(color);
                                if (folViewArrayList.Count == 0)
                                {
                                    // The FOL stop runs only when the list is empty. The label
                                    // reset below runs in either case.
                                    stopFOL();
                                }
                                else
                                {
                                    for (int j = 0; j < folViewArrayList.Count; j++)
                                    {
                                        int num = j + 1;
                                        // The index is passed here as an integer, and no slot
                                        // position is set for each survivor.
                                        // `resetAllMeasureCoordinateY` on the next line moves the
                                        // labels.
                                        folViewArrayList[j].SetDistanceTextIdx(num);
                                    }
                                }
                                resetAllMeasureCoordinateY();
                                return;
                            }
                            else
                            {
                                mode = TouchMode.FOL;
                                // A FOL select repaints and returns at once, leaving the FOL list,
                                // colours and labels unchanged.
                                mUsImageFull.us_image_full.Invalidate();
                                return;
                            }
                        }
                    }
                }
                // The PW scale value holds one or two markers. A press on the single marker while
                // it allows deletion adds a second marker through `StartPWScaleValue`. Both
                // markers are then made deletable, so index 1 exists only after that call.
                if (pwScaleValueOn)
                {
                    // With zero or more than two markers, neither branch below runs, and the press
                    // goes on to the VMax test.
                    if (pwScaleValueViewArrayList.Count == 1)
                    {
                        // The PW hit tests also take the baseline, reverse flag and colour-bar
                        // speed, so the marker's velocity can be read at the pressed point.
                        if (pwScaleValueViewArrayList[0].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues, LibManager.libGetBaselineReversePWmode(), LibManager.libGetBaselinePWmode(), presentOrPastValueHelper.getColorBarSpeedValue(usImgType)))
                        {
                            // `GetCanDelete` is checked here, not `GetDoDelete`. A press on a
                            // deletable single marker grows the set to two markers instead of
                            // removing anything.
                            if (pwScaleValueViewArrayList[0].GetCanDelete())
                            {
                                // The index is raised before `StartPWScaleValue` is called, so
                                // that call sees the new value.
                                pwScaleValueIndex++;
                                StartPWScaleValue();
                                pwScaleValueViewArrayList[1].SetCanDelete(true);
                                pwScaleValueViewArrayList[0].SetCanDelete(true);
                            }
                            // The press selects the PW scale mode even when the single marker
                            // cannot be deleted.
                            mode = TouchMode.PWSCALEVALUE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                    else if (pwScaleValueViewArrayList.Count == 2)
                    {
                        // With two markers, deleting either one makes the survivor non-deletable
                        // again and resets the index to 0. The next press on it can therefore add
                        // a second marker instead of removing it.
                        if (pwScaleValueViewArrayList[0].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues, LibManager.libGetBaselineReversePWmode(), LibManager.libGetBaselinePWmode(), presentOrPastValueHelper.getColorBarSpeedValue(usImgType)))
                        {
                            // Marker 0 is tested before marker 1, so where both claim the press,
                            // marker 0 takes it. Unlike the list tools above, the order is not
                            // newest first.
                            if (pwScaleValueViewArrayList[0].GetDoDelete())
                            {
                                pwScaleValueViewArrayList[1].SetCanDelete(false);
                                pwScaleValueViewArrayList[0].SetCanDelete(false);
                                pwScaleValueIndex = 0;
                                // After removing index 0, the former marker 1 becomes marker 0,
                                // and the list is back to the single-marker case handled above.
                                pwScaleValueViewArrayList.RemoveAt(0);
                            }
                            // Here `mode` is set after a delete as well, unlike most list tools,
                            // which set it only on select.
                            mode = TouchMode.PWSCALEVALUE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                        else if (pwScaleValueViewArrayList[1].OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues, LibManager.libGetBaselineReversePWmode(), LibManager.libGetBaselinePWmode(), presentOrPastValueHelper.getColorBarSpeedValue(usImgType)))
                        {
                            if (pwScaleValueViewArrayList[1].GetDoDelete())
                            {
                                pwScaleValueViewArrayList[0].SetCanDelete(false);
                                pwScaleValueViewArrayList[1].SetCanDelete(false);
                                pwScaleValueIndex = 0;
                                // Removing index 1 leaves marker 0 where it was, now marked as not
                                // deletable.
                                pwScaleValueViewArrayList.RemoveAt(1);
                            }
                            mode = TouchMode.PWSCALEVALUE;
                            mUsImageFull.us_image_full.Invalidate();
                            return;
                        }
                    }
                }
                if (pwVMaxOn)
                {
                    // VMax receives the same baseline, reverse flag and colour-bar speed arguments
                    // as the scale markers. Each is read again for this call.
                    if (pwVMaxView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues, LibManager.libGetBaselineReversePWmode(), LibManager.libGetBaselinePWmode(), presentOrPastValueHelper.getColorBarSpeedValue(usImgType)))
                    {
                        // A VMax hit always selects it. There is no delete path in this block.
                        mode = TouchMode.PWVMax;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                if (pwMeasureOn)
                {
                    if (pwMeasureView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        if (pwMeasureView.GetDoDelet())
                        {
                            SetVisible(false);
                        }
                        else
                        {
                            // The mode is set only on select. A delete leaves `mode` as it was
                            // before this press.
                            mode = TouchMode.PWMEASURE;
                        }
                        // When the PW scale value tool is off, the handler returns without
                        // requesting a repaint. A hidden measure is therefore not redrawn by this
                        // press.
                        if (!this.pwScaleValueOn)
                        {
                            return;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // The RPE, PI, VTI and E/A modes all share `pwMeasureView`. If more than one flag
                // is on, the earliest block claims the press.
                if (pwMeasureRPEOn)
                {
                    // RPE shares `pwMeasureView` with the plain PW measure above. If `pwMeasureOn`
                    // is also set, that earlier block has already taken any press the view claims.
                    if (pwMeasureView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        mode = TouchMode.PWMeasureRPE;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                if (pwMeasurePIOn)
                {
                    // PI is tested only when RPE was off or the view missed.
                    if (pwMeasureView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        mode = TouchMode.PWMeasurePI;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                if (pwMeasureVTIOn)
                {
                    // VTI uses the same view again. A hit here sets the VTI drag mode.
                    if (pwMeasureView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        mode = TouchMode.PWMeasureVTI;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                if (pwMeasureEARatioOn)
                {
                    // E/A ratio is the last of the shared-view PW modes.
                    if (pwMeasureView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        mode = TouchMode.PWMeasureEARatio;
                        mUsImageFull.us_image_full.Invalidate();
                        return;
                    }
                }
                // The ROI box can be grabbed only while scanning in colour or power Doppler mode.
                if (roiOn && scanOn && CmodeOrPDmode())
                {
                    // Because `&&` stops at the first false value, `CmodeOrPDmode` is called only
                    // when the ROI and scanning flags are both on.
                    if (roiView.OnTouchEvent(e, Ultrasound.Constant.AppConstant.MotionEvent.Down, matrixValues))
                    {
                        // A ROI hit selects the box for dragging. No delete path exists for it
                        // here.
                        mode = TouchMode.ROI;
                        mUsImageFull.us_image_full.Invalidate();
                        // This is the last tool check. A press that gets past it is passed, with
                        // the original sender and event, to `us_image_MouseDown`.
                        return;
                    }
                }

                // No tool claimed the press, so it falls back to the base image handler, and the
                // full image is then repainted.
                us_image_MouseDown(sender, e);

                // 强制刷新显示
                mUsImageFull.us_image_full.Invalidate();
            }
        }
    }
}
