/*
 * Draws and manages the overlays on the ultrasound image: text annotations, distance lines,
 * ellipses, icon marks, arrows, angles and a separate PW diameter line. Most tools follow one
 * pattern. A Start method appends a new view to its list and configures the element at the tool's
 * current index, which callers set through the matching SetXIndex method. It then copies the nine
 * transform values from Matrix into the shared matrixValues buffer and invalidates the full image
 * picture box, and the Draw handler paints every element while the tool's on flag or import flag
 * is set. Distance, ellipse and angle views are also registered in totalMeasureArrayList through
 * AddMeasure, after which resetAllMeasureCoordinateY lays out their text again. Import methods
 * rebuild elements from saved coordinates, and the getAllExportJson methods turn the lists back
 * into JObjects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using Ultrasound.CustomView.Annotate;
using Ultrasound.Model;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, Ultrasound.CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Paint handler for the PW diameter line. It draws nothing when the tool is off or when
        /// GetCmPerPx reports a zero scale.
        /// </summary>
        private void DrawDistancePWDiam(object sender, PaintEventArgs e)
        {
            if (!distancePWDiamOn) return;
            var cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0) return;
            // Matrix.getValues is read at indices 0 to 8, which fills the nine slots of the shared
            // matrixValues buffer. Every draw and start method reuses this buffer, so each one
            // refreshes it before use.
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            distanceViewPWDiam.OnDraw(e, matrixValues, cmPerPx);
            // Runs after every successful paint, so listeners can read the current value from
            // GetAutoPWMeasureDiameter.
            commonCallback.PWAutoMeasureDiameterChanged();
        }

        /// <summary>
        /// Returns 0 while the PW diameter tool is off. Otherwise it returns the view's distance
        /// multiplied by 10, so a getDistance of 2.5 gives 25.
        /// </summary>
        public float GetAutoPWMeasureDiameter()
        {

            if (!distancePWDiamOn) return 0;
            else return distanceViewPWDiam.getDistance() * 10f;

        }

        #region Annotation
        /// <summary>
        /// Paint handler for annotations. It runs while either annotateOn or isImportAnnotate is
        /// set and draws the views in list order.
        /// </summary>
        private void DrawAnnotate(object sender, PaintEventArgs e)
        {
            if (!annotateOn && !isImportAnnotate) return;
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);

            for (int i = 0; i < mAnnotateViewList.Count; i++)
            {
                mAnnotateViewList[i].OnDraw(e, matrixValues);
            }

        }

        public void SetAnnotateIndex(int annotateIndex) { this.annotateIndex = annotateIndex; }
        public int GetAnnotateIndex() { return annotateIndex; }

        /// <summary>
        /// The new view is appended, but every call after that addresses
        /// mAnnotateViewList[annotateIndex], so annotateIndex must equal the new Count minus one.
        /// The text and font size come from annotateName at the same index, so that list must
        /// already hold an entry there.
        /// </summary>
        public void StartAnnotate(int fontsize_idx)
        {
            mAnnotateView = new AnnotateView();
            mAnnotateViewList.Add(mAnnotateView);
            mAnnotateViewList[annotateIndex].Init();
            mAnnotateViewList[annotateIndex].SetAnnotateText(annotateName[annotateIndex].Key);
            mAnnotateViewList[annotateIndex].SetAnnotateFontSize(annotateName[annotateIndex].Value, fontsize_idx);
            // In the dual and bladder modes each column holds 5 annotations; in every other mode
            // it holds 3. The first position argument grows by 2*Y_Base for each filled column,
            // and the second grows by Y_Base within a column. For annotateIndex 7, the dual modes
            // give (2*Y_Base, 2*Y_Base) and other modes give (4*Y_Base, Y_Base).
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL
                || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL
                || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {
                mAnnotateViewList[annotateIndex].SetAnnotatePos(Y_Base * 2 * (annotateIndex / 5), Y_Base * (annotateIndex % 5));
            }
            else
            {
                mAnnotateViewList[annotateIndex].SetAnnotatePos(Y_Base * 2 * (annotateIndex / 3), Y_Base * (annotateIndex % 3));
            }
            annotateOn = true;

            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            // The annotation is placed using the size of the background picture box and the
            // freshly read transform.
            mAnnotateViewList[annotateIndex].StartAnnotate(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Restores a saved annotation from its stored point, text and font size. It always uses
        /// the 3-per-column layout, whatever the screen mode. It also appends to annotateName so
        /// that list stays parallel with mAnnotateViewList, which EditAnnotationEmptyCallback
        /// relies on when it removes both at the same position.
        /// </summary>
        public void StartImportAnnotation(int idx, int pointX, int pointY, float fontsize, string anntext, int fontsize_idx)
        {
            mAnnotateView = new AnnotateView();
            mAnnotateViewList.Add(mAnnotateView);
            mAnnotateViewList[annotateIndex].Init();
            mAnnotateViewList[annotateIndex].SetAnnotateText(anntext);
            mAnnotateViewList[annotateIndex].SetAnnotateFontSize(fontsize, fontsize_idx);
            mAnnotateViewList[annotateIndex].SetAnnotatePos(Y_Base * 2 * (annotateIndex / 3), Y_Base * (annotateIndex % 3));
            annotateName.Add(new KeyValuePair<string, float>(anntext, fontsize));
            annotateOn = true;

            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            mAnnotateViewList[annotateIndex].StartImportAnnotate(pointX, pointY, mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Ends the annotation tool. It clears both parallel lists and annotateOn, so DrawAnnotate
        /// has nothing to paint afterwards even while isImportAnnotate is still set.
        /// </summary>
        public void StopAnnotate()
        {
            if (mAnnotateViewList.Count > 0)
            {
                for (int i = mAnnotateViewList.Count - 1; i > 0; i--)
                {
                    mAnnotateViewList[i].RemoveIsDragStatus(i);
                }
            }
            annotateOn = false;
            mAnnotateViewList.Clear();
            annotateName.Clear();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Hides the inline editor controls first, so they disappear even when the text is empty.
        /// An empty text leaves every annotation unchanged.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            textBox_annotation.Hide();
            button_OK.Hide();
            button_Cancel.Hide();
            if (textBox_annotation.Text.Length == 0)
            {
                return;
            }
            if (mAnnotateViewList.Count > 0)
            {
                // Passes the text to every view together with that view's own index through the
                // two-argument SetAnnotateText overload.
                for (int i = 0; i < mAnnotateViewList.Count; i++)
                {
                    mAnnotateViewList[i].SetAnnotateText(i, textBox_annotation.Text);
                }
                mUsImageFull.us_image_full.Invalidate();
            }
        }

        /// <summary>
        /// Cancelling throws the typed text away and hides the editor without touching any
        /// annotation.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            textBox_annotation.Text = "";
            textBox_annotation.Hide();
            button_OK.Hide();
            button_Cancel.Hide();
        }

        /// <summary>
        /// Forwards the new annotation's text and font size to the registered handler and returns
        /// that handler's answer unchanged.
        /// </summary>
        private bool IntermediateAnnotationCallback(string annot, float fontsize, int fontsize_idx)
        {
            return eventUsImageViewAnnotationCallbackHandler(annot, fontsize, fontsize_idx);
        }

        /// <summary>
        /// Replaces the text and font size of one existing annotation. An annot_idx outside the
        /// list throws ArgumentOutOfRangeException. This method repaints the control itself rather
        /// than us_image_full.
        /// </summary>
        private bool EditAnnotationCallback(string annot, float fontsize, int annot_idx, int fontsize_idx)
        {
            mAnnotateViewList[annot_idx].SetAnnotateText(annot);
            mAnnotateViewList[annot_idx].SetAnnotateFontSize(fontsize, fontsize_idx);
            Invalidate();
            return true;
        }

        /// <summary>
        /// Called when an edited annotation ends up empty. It removes that entry from both parallel
        /// lists and lowers annotateIndex by one to follow the shorter list. When no annotation is
        /// left, StopAnnotate also clears annotateOn.
        /// </summary>
        private void EditAnnotationEmptyCallback(int annot_idx)
        {
            mAnnotateViewList[annot_idx].RemoveIsDragStatus(annot_idx);
            mAnnotateViewList.RemoveAt(annot_idx);
            annotateName.RemoveAt(annot_idx);
            annotateIndex--;
            if (mAnnotateViewList.Count == 0)
            {
                StopAnnotate();
            }
        }
        #endregion

        #region Distance
        /// <summary>
        /// Adds a new distance line at distanceIndex, which must point at the element just
        /// appended. The labels are 1-based: distanceIndex 1 gives the count text "2/3" and the
        /// index text "2". The text height comes from textDistanceY through MeasureCoordinateY.
        /// </summary>
        public void StartDistance()
        {
            distanceView = new DistanceView();
            distanceViewList.Add(distanceView);
            distanceViewList[distanceIndex].Init(3, isHalfCanvasHeight(), true);
            // On a half-height canvas the line gets an offset of 10,10.
            if (isHalfCanvasHeight())
            {
                distanceViewList[distanceIndex].SetOffset(10, 10);
            }
            distanceViewList[distanceIndex].SetDistanceTextNum((distanceIndex + 1).ToString() + "/3");
            distanceViewList[distanceIndex].SetDistanceTextIdx((distanceIndex + 1).ToString());
            distanceViewList[distanceIndex].SetTextDistanceY(MeasureCoordinateY(textDistanceY[distanceIndex]));
            distanceViewList[distanceIndex].SetSysDistanceLineStyle(distanceLineStyle);

            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            distanceViewList[distanceIndex].StartDistance(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);

            // colors_measure holds three colors after StopDistance, so distanceIndex must stay
            // within 0 to 2 unless more colors have been added.
            distanceViewList[distanceIndex].SetDistanceColor(colors_measure[distanceIndex]);

            // When AddMeasure refuses the new line, the view is removed again and distanceIndex is
            // lowered by one. distanceOn is not set and nothing is repainted.
            if (!AddMeasure(distanceViewList[distanceIndex]))
            {
                distanceViewList.Remove(distanceView);
                distanceIndex--;
                return;
            }
            distanceOn = true;
            // Text positions are recomputed every time the set of registered measures changes.
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Rebuilds a saved distance from its two endpoints. Unlike StartDistance, it takes its
        /// color from the caller, uses an offset of 35,35 on a half-height canvas, and places the
        /// line using the control's own Width and Height.
        /// </summary>
        public void StartImportDistance(int idx, int p1x, int p1y, int p2x, int p2y, float distance,
                                        Color color, bool AIMeasure, bool unitMM, string valueText, bool isStacked)
        {
            distanceView = new DistanceView();
            distanceViewList.Add(distanceView);
            distanceViewList[distanceIndex].Init(3, isHalfCanvasHeight(), isStacked);
            if (isHalfCanvasHeight())
            {
                distanceViewList[distanceIndex].SetOffset(35, 35);
            }
            // A saved value text is passed on only when it is non-empty.
            if (!valueText.Equals(""))
            {
                distanceViewList[distanceIndex].setValueText(valueText);
            }

            distanceViewList[distanceIndex].SetDistanceTextNum((distanceIndex + 1).ToString() + "/3");
            distanceViewList[distanceIndex].SetDistanceTextIdx((distanceIndex + 1).ToString() ?? "");
            distanceViewList[distanceIndex].SetTextDistanceY(MeasureCoordinateY(textDistanceY[distanceIndex]));
            distanceViewList[distanceIndex].setUnitMM(unitMM);
            distanceViewList[distanceIndex].setAIMeasureRight(AIMeasure);
            distanceViewList[distanceIndex].SetSysDistanceLineStyle(distanceLineStyle);

            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            distanceViewList[distanceIndex].StartImportDistance(Width, Height, p1x, p1y, p2x, p2y);

            distanceViewList[distanceIndex].SetDistanceColor(color);

            isImportDistance = true;

            // distanceOn is set only for AI measurements or for usImgType "1" or "6". In every
            // other case the line is still drawn, because DrawDistance also accepts
            // isImportDistance.
            if (AIMeasure || usImgType.Equals("1")
                || string.Equals(usImgType, "6"))
            {
                distanceOn = true;
            }
            else
            {
                distanceOn = false;
            }

            resetMeasureColor();
            // Only stacked lines are registered with AddMeasure here, and its result is ignored,
            // so there is no rollback.
            if (isStacked)
            {
                AddMeasure(distanceViewList[distanceIndex]);
                resetAllMeasureCoordinateY();
            }
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Removes only the distance views from totalMeasureArrayList, so other measurement types
        /// stay registered. It then restores the three default colors in the order colorMaps[3],
        /// yellow, magenta, which StartDistance indexes by distanceIndex.
        /// </summary>
        public void StopDistance()
        {
            distanceOn = false;
            isImportDistance = false;
            for (int i = 0; i < distanceViewList.Count; i++)
            {
                totalMeasureArrayList.Remove(distanceViewList[i]);
            }
            distanceViewList.Clear();
            colors_measure.Clear();
            colors_measure.Add(ColorTranslator.FromHtml(colorMaps[3]));
            colors_measure.Add(Color.Yellow);
            colors_measure.Add(Color.Magenta);
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// The style is stored here and applied to views through SetSysDistanceLineStyle when they
        /// are created later; lines that already exist keep their style.
        /// </summary>
        public void SetDistanceLineStyle(bool sysDistanceLineStyle)
        {
            distanceLineStyle = sysDistanceLineStyle;
        }

        /// <summary>
        /// Paint handler for all distance lines. It needs a nonzero cm-per-pixel scale from
        /// GetCmPerPx and passes that scale to each view.
        /// </summary>
        private void DrawDistance(object sender, PaintEventArgs e)
        {
            if (!distanceOn && !isImportDistance) return;
            var cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0) return;
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            for (int i = 0; i < distanceViewList.Count; i++)
            {
                distanceViewList[i].OnDraw(e, matrixValues, cmPerPx);
            }
        }
        public void SetDistanceIndex(int distanceIndex) { this.distanceIndex = distanceIndex; }
        public int GetDistanceIndex() { return distanceIndex; }

        public void setLegacyImportWithMeasure(bool legacy)
        {
            isLegacyImportWithMeasure = legacy;
        }

        /// <summary>
        /// Returns "N" when there are no lines. Otherwise each line becomes "line{n}length
        /// {value}cm", and the parts are joined with "_". If GetReportDistance returns 1.2 and 3.4,
        /// the result is "line1length 1.2cm_line2length 3.4cm".
        /// </summary>
        public string getReportMeasure()
        {
            string ReportResult = "N";
            if (distanceViewList.Count == 0)
            {
                return ReportResult;
            }
            else
            {
                ReportResult = "";
                for (int each = 0; each < distanceViewList.Count; each++)
                {
                    string single = "line" + (each + 1) + "length " + distanceViewList[each].GetReportDistance() + "cm";
                    if (ReportResult.Length > 0)
                    {
                        ReportResult = ReportResult + "_" + single;
                    }
                    else
                    {
                        ReportResult = single;
                    }

                }
            }
            return ReportResult;
        }

        /// <summary>
        /// Type 29 stores the value in CardiacEntity.EDLength and type 31 stores it in ESLength.
        /// Parsing uses the invariant culture, so "4.5" is read the same on every locale; text that
        /// is not a number throws FormatException before the event is raised. Every type is then
        /// forwarded to the handler, and calculateCardiacVal runs last so it sees the stored
        /// length.
        /// </summary>
        public void DistanceViewDistance_Callback(int type, string distance)
        {
            if (type == 29)
            {
                CardiacEntity.EDLength = double.Parse(distance, CultureInfo.InvariantCulture);
            }
            else if (type == 31)
            {
                CardiacEntity.ESLength = double.Parse(distance, CultureInfo.InvariantCulture);
            }

            eventUsImageViewDistanceCallbackHandler(type, distance);

            calculateCardiacVal();
        }
        /// <summary>
        /// Builds one "Distance" JObject per line with both endpoints, the length and the color. It
        /// returns an empty list when there are no lines.
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> getAllExportJsonMeasure()
        {
            List<Newtonsoft.Json.Linq.JObject> jObjectList = new List<Newtonsoft.Json.Linq.JObject>();
            if (distanceViewList.Count != 0)
            {
                for (int each = 0; each < distanceViewList.Count; each++)
                {
                    jObjectList.Add(JsonData.getDistance("Distance", distanceViewList[each].getDistancePoint1().X, distanceViewList[each].getDistancePoint1().Y,
                        distanceViewList[each].getDistancePoint2().X, distanceViewList[each].getDistancePoint2().Y,
                        distanceViewList[each].getDistance(), distanceViewList[each].getDistanceColor()));
                }
            }
            return jObjectList;
        }

        #endregion

        #region Ellipse
        /// <summary>
        /// Adds a new ellipse at ellipseIndex using the mode from LibManager.libGetMode(). Its
        /// label is numbered "n/3" and its color comes from colors_ellipse, which StopEllipse
        /// refills with three entries. If AddMeasure refuses the ellipse, it is rolled back in the
        /// same way as in StartDistance.
        /// </summary>
        public void StartEllipse()
        {
            ellipseView = new EllipseRotateView();
            ellipseViewArrayList.Add(ellipseView);
            ellipseViewArrayList[ellipseIndex].Init(LibManager.libGetMode(), true);
            ellipseViewArrayList[ellipseIndex].SetAreaTextNum((ellipseIndex + 1).ToString() + "/3");
            ellipseViewArrayList[ellipseIndex].SetTextY(MeasureCoordinateY(textAreaY[ellipseIndex]));

            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            ellipseViewArrayList[ellipseIndex].StartEllipse(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);

            ellipseViewArrayList[ellipseIndex].SetEllipseColor(colors_ellipse[ellipseIndex]);
            Console.WriteLine("5 ellipseIndex " + ellipseIndex);
            if (!AddMeasure(ellipseViewArrayList[ellipseIndex]))
            {
                ellipseViewArrayList.Remove(ellipseView);
                ellipseIndex--;
                return;
            }
            ellipseOn = true;
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// A new view is appended only while the list is below ellipseMaxNum. At the limit, the
        /// existing element at ellipseIndex is initialized again and overwritten with the imported
        /// points.
        /// </summary>
        public void StartImportEllipse(int idx, int p1x, int p1y, int p2x, int p2y,
                                       int p3x, int p3y, int p4x, int p4y,
                                       int MidX, int MidY, float area, Color color, bool isStacked)
        {
            if (ellipseViewArrayList.Count < ellipseMaxNum)
            {
                ellipseView = new EllipseRotateView();
                ellipseViewArrayList.Add(ellipseView);
            }
            // The mode is taken from presentOrPastValueHelper for the current usImgType rather
            // than from LibManager.
            ellipseViewArrayList[ellipseIndex].Init(presentOrPastValueHelper.getModeValue(usImgType), isStacked);
            ellipseViewArrayList[ellipseIndex].SetAreaTextNum((ellipseIndex + 1).ToString() + "/3");
            ellipseViewArrayList[ellipseIndex].SetTextY(MeasureCoordinateY(textAreaY[ellipseIndex]));

            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            ellipseViewArrayList[ellipseIndex].StartImportEllipse(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height,
                                                                    p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, MidX, MidY);
            ellipseViewArrayList[ellipseIndex].SetEllipseColor(color);

            isImportEllipse = true;

            // The live flag is set only for usImgType "6" or "1". In every other case the ellipse
            // is drawn through isImportEllipse.
            if (string.Equals(usImgType, "6")
                || string.Equals(usImgType, "1"))
            {
                ellipseOn = true;
            }
            else
            {
                ellipseOn = false;
            }
            resetEllipseColor();
            // Unlike distances, imported ellipses are always registered, stacked or not, and the
            // result of AddMeasure is ignored.
            AddMeasure(ellipseViewArrayList[ellipseIndex]);

            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Unregisters only the ellipses, then clears them and restores the three default ellipse
        /// colors.
        /// </summary>
        public void StopEllipse()
        {
            ellipseOn = false;
            isImportEllipse = false;
            for (int i = 0; i < ellipseViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(ellipseViewArrayList[i]);
            }
            ellipseViewArrayList.Clear();
            colors_ellipse.Clear();
            colors_ellipse.Add(ColorTranslator.FromHtml(colorMaps[3]));
            colors_ellipse.Add(Color.Yellow);
            colors_ellipse.Add(Color.Magenta);
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Paint handler for ellipses. It uses the same skip rules as DrawDistance, including a
        /// zero scale.
        /// </summary>
        private void DrawEllipse(object sender, PaintEventArgs e)
        {
            if (!ellipseOn && !isImportEllipse) return;
            var cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0) return;
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            for (int i = 0; i < ellipseViewArrayList.Count; i++)
            {
                ellipseViewArrayList[i].OnDraw(e, matrixValues, cmPerPx);
            }
        }

        public void SetEllipseIndex(int ellipseIndex) { this.ellipseIndex = ellipseIndex; }
        public int GetEllipseIndex() { return ellipseIndex; }

        /// <summary>
        /// Same format as getReportMeasure but uses "ellipse{n}area {value}cm²". It returns "N"
        /// when the list is empty.
        /// </summary>
        public string getReportEllipse()
        {
            string ReportResult = "N";
            if (ellipseViewArrayList.Count == 0)
            {
                return ReportResult;
            }
            else
            {
                ReportResult = "";
                for (int each = 0; each < ellipseViewArrayList.Count; each++)
                {
                    string single = "ellipse" + (each + 1) + "area " + ellipseViewArrayList[each].GetReportArea() + "cm²";
                    if (ReportResult.Length > 0)
                    {
                        ReportResult = ReportResult + "_" + single;
                    }
                    else
                    {
                        ReportResult = single;
                    }

                }
            }
            return ReportResult;
        }

        /// <summary>
        /// Moves the current ellipse's color to position ellipseIndex in the shared colors list.
        /// With colors [A,B,C], an ellipse color of C and ellipseIndex 0, C is removed and then
        /// inserted first, giving [C,A,B]. Insert throws if ellipseIndex is greater than the list's
        /// length after the removal.
        /// </summary>
        private void resetEllipseColor()
        {
            Color tmp = ellipseViewArrayList[ellipseIndex].getEllipseColor();
            if (colors.Contains(tmp))
            {
                colors.Remove(tmp);
            }
            colors.Insert(ellipseIndex, tmp);
        }
        /// <summary>
        /// Each "Ellipse" JObject carries the four axis points, the midpoint, the area with unit
        /// "cm²", the color, and the perimeter with unit "cm".
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> getAllExportJsonEllipse()
        {
            List<Newtonsoft.Json.Linq.JObject> jObjectList = new List<Newtonsoft.Json.Linq.JObject>();
            if (ellipseViewArrayList.Count != 0)
            {
                for (int each = 0; each < ellipseViewArrayList.Count; each++)
                {
                    jObjectList.Add(JsonData.getEllipse("Ellipse", ellipseViewArrayList[each].getEllipsePoint1().X, ellipseViewArrayList[each].getEllipsePoint1().Y,
                            ellipseViewArrayList[each].getEllipsePoint2().X, ellipseViewArrayList[each].getEllipsePoint2().Y,
                            ellipseViewArrayList[each].getEllipsePoint3().X, ellipseViewArrayList[each].getEllipsePoint3().Y,
                            ellipseViewArrayList[each].getEllipsePoint4().X, ellipseViewArrayList[each].getEllipsePoint4().Y,
                            ellipseViewArrayList[each].getEllipsePointMid().X, ellipseViewArrayList[each].getEllipsePointMid().Y,
                            ellipseViewArrayList[each].getArea(), ellipseViewArrayList[each].getEllipseColor(),
                                                    "cm²", ellipseViewArrayList[each].getPerimeter(), "cm"));
                }
            }
            return jObjectList;
        }
        #endregion

        #region Other
        /// <summary>
        /// Appends a new mark and searches markImageName for the first icon name that no view in
        /// the list, including the new one, already uses. The first free icon is assigned, markOn
        /// is set and the mark is started.
        /// </summary>
        public void StartMark()
        {
            markView = new StarView();
            markViewArrayList.Add(markView);
            markViewArrayList[markIndex].Init();
            for (int i = 0; i < markImageName.Length; i++)
            {
                bool bInArrayList = false;
                for (int j = 0; j < markViewArrayList.Count; j++)
                {
                    if (markImageName[i].Equals(markViewArrayList[j].getIconName()))
                    {
                        bInArrayList = true;
                        break;
                    }
                }
                if (!bInArrayList)
                {
                    markViewArrayList[markIndex].SetBitmap(markImageName[i]);
                    markOn = true;

                    for (int k = 0; k < 9; k++) matrixValues[k] = Matrix.getValues(k);
                    markViewArrayList[markIndex].StartMark(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                }
            }

            // StartMark is called again after the loop whether or not a free icon was found. When
            // every icon is taken, no bitmap is set and markOn keeps its old value.
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            markViewArrayList[markIndex].StartMark(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Clears only markOn and the list. isImportMark stays as it was, so DrawMarks may still
        /// run, but over an empty list.
        /// </summary>
        public void StopMark()
        {
            markOn = false;
            markViewArrayList.Clear();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Marks need no cm-per-pixel scale, so they are drawn even when no scale is available.
        /// </summary>
        private void DrawMarks(object sender, PaintEventArgs e)
        {
            if (!markOn && !isImportMark) return;
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);

            for (int i = 0; i < markViewArrayList.Count; i++)
            {
                markViewArrayList[i].OnDraw(e, matrixValues);
            }
        }

        public void SetMarkIndex(int markIndex) { this.markIndex = markIndex; }
        public int GetMarkIndex() { return markIndex; }

        /// <summary>
        /// Each "Mark" JObject stores the mark's point and its icon name, which startImportMark
        /// passes back as resId.
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> getAllExportJsonMark()
        {
            List<Newtonsoft.Json.Linq.JObject> jObjectList = new List<Newtonsoft.Json.Linq.JObject>();
            if (markViewArrayList.Count != 0)
            {
                for (int each = 0; each < markViewArrayList.Count; each++)
                {
                    jObjectList.Add(JsonData.getMark("Mark", markViewArrayList[each].getMarkPoint().X, markViewArrayList[each].getMarkPoint().Y,
                            markViewArrayList[each].getIconName()));
                }
            }
            return jObjectList;
        }

        /// <summary>
        /// Recreates a saved mark at px, py using the StarView method StartImportArrow and the
        /// saved icon. markOn is set only for usImgType "6" or "1".
        /// </summary>
        public void startImportMark(int idx, int px, int py, string resId)
        {
            markView = new StarView();
            markViewArrayList.Add(markView);
            markViewArrayList[markIndex].Init();
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            markViewArrayList[markIndex].StartImportArrow(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, px, py);
            markViewArrayList[markIndex].SetBitmap(resId);

            isImportMark = true;
            if (string.Equals(usImgType, "6") || string.Equals(usImgType, "1"))
            {
                markOn = true;
            }
            else
            {
                markOn = false;
            }
            mUsImageFull.us_image_full.Invalidate();
        }
        #endregion

        #region Arrow
        /// <summary>
        /// Arrows are not registered with AddMeasure, so there is no rollback and no text layout.
        /// The color comes from colors_arrow at arrowIndex, which StopArrow refills with three
        /// entries.
        /// </summary>
        public void StartArrow()
        {
            arrowView = new ArrowView();
            arrowViewArrayList.Add(arrowView);
            arrowViewArrayList[arrowIndex].Init();
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            arrowViewArrayList[arrowIndex].StartArrow(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            arrowViewArrayList[arrowIndex].SetArrowColor(colors_arrow[arrowIndex]);
            arrowOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Arrows never enter totalMeasureArrayList, so stopping them only clears the list, both
        /// flags and the palette.
        /// </summary>
        public void StopArrow()
        {
            arrowOn = false;
            isImportArrow = false;
            arrowViewArrayList.Clear();
            colors_arrow.Clear();
            colors_arrow.Add(ColorTranslator.FromHtml(colorMaps[3]));
            colors_arrow.Add(Color.Yellow);
            colors_arrow.Add(Color.Magenta);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Paint handler for arrows. Like marks, they are drawn without any scale check.
        /// </summary>
        private void DrawArrow(object sender, PaintEventArgs e)
        {
            if (!arrowOn && !isImportArrow) return;
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);

            for (int j = 0; j < arrowViewArrayList.Count; j++)
            {
                arrowViewArrayList[j].OnDraw(e, matrixValues);
            }
        }

        public void SetArrowIndex(int arrowIndex) { this.arrowIndex = arrowIndex; }
        public int GetArrowIndex() { return arrowIndex; }

        /// <summary>
        /// Exports annotations as "Ann" JObjects with position, text, font size and font size
        /// index, the same fields StartImportAnnotation takes back.
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> getAllExportJsonAnn()
        {
            List<Newtonsoft.Json.Linq.JObject> jObjects = new List<Newtonsoft.Json.Linq.JObject>();
            if (mAnnotateViewList.Count != 0)
            {
                for (int each = 0; each < mAnnotateViewList.Count; each++)
                {
                    Point pos = mAnnotateViewList[each].GetAnnotatePoint();
                    jObjects.Add(JsonData.getAnnotate("Ann", pos.X, pos.Y, mAnnotateViewList[each].GetAnnotateText()
                                                    , mAnnotateViewList[each].GetAnnotateFontSize(), mAnnotateViewList[each].GetAnnotateFontSizeIdx()));
                }
            }
            return jObjects;
        }
        /// <summary>
        /// Each "Arrow" JObject stores both endpoints and the arrow's color.
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> getAllExportJsonArrow()
        {
            List<Newtonsoft.Json.Linq.JObject> jObjects = new List<Newtonsoft.Json.Linq.JObject>();
            if (arrowViewArrayList.Count != 0)
            {
                for (int each = 0; each < arrowViewArrayList.Count; each++)
                {
                    jObjects.Add(JsonData.getArrow("Arrow", arrowViewArrayList[each].getArrowPoint1().X, arrowViewArrayList[each].getArrowPoint1().Y,
                            arrowViewArrayList[each].getArrowPoint2().X, arrowViewArrayList[each].getArrowPoint2().Y, arrowViewArrayList[each].getArrowColor()));
                }
            }
            return jObjects;
        }

        /// <summary>
        /// As with ellipses, a view is appended only below arrowMaxNum. At the limit, the element
        /// at arrowIndex is reinitialized and overwritten.
        /// </summary>
        public void startImportArrow(int idx, int p1x, int p1y, int p2x, int p2y, Color color)
        {
            if (arrowViewArrayList.Count < arrowMaxNum)
            {
                arrowView = new ArrowView();
                arrowViewArrayList.Add(arrowView);
            }
            arrowViewArrayList[arrowIndex].Init();
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            arrowViewArrayList[arrowIndex].StartImportArrow(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, p1x, p1y, p2x, p2y);
            arrowViewArrayList[arrowIndex].SetArrowColor(color);
            isImportArrow = true;
            if (string.Equals(usImgType, "6") || string.Equals(usImgType, "1"))
            {
                arrowOn = true;
            }
            else
            {
                arrowOn = false;
            }
            resetArrowColor();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Same reordering as resetEllipseColor, working on the same shared colors list, keyed by
        /// arrowIndex.
        /// </summary>
        private void resetArrowColor()
        {
            Color tmp = arrowViewArrayList[arrowIndex].getArrowColor();
            if (colors.Contains(tmp))
            {
                colors.Remove(tmp);
            }
            colors.Insert(arrowIndex, tmp);
        }
        #endregion

        #region Angle
        /// <summary>
        /// The new view is held in a local variable so the rollback can remove exactly that
        /// instance. Labels are numbered "n/2" and the text height comes from textRightAreaY at
        /// angleIndex. isDualStatus, set by SetAngleViewTextX, is passed so the text starts in the
        /// matching layout.
        /// </summary>
        public void StartAngle()
        {
            AngleView angleView = new AngleView();
            angleViewArrayList.Add(angleView);
            angleViewArrayList[angleIndex].Init(true);
            angleViewArrayList[angleIndex].SetAngleTextNum((angleIndex + 1).ToString() + "/2");
            angleViewArrayList[angleIndex].SetTextY(MeasureCoordinateY(textRightAreaY[angleIndex]));
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            angleViewArrayList[angleIndex].StartAngle(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues, isDualStatus);
            angleViewArrayList[angleIndex].SetAngleColor(colors_angle[angleIndex]);

            // If AddMeasure refuses the angle, the view is removed and angleIndex is lowered by
            // one, as for distances.
            if (!AddMeasure(angleViewArrayList[angleIndex]))
            {
                angleViewArrayList.Remove(angleView);
                angleIndex--;
                return;
            }

            angleOn = true;
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Reuses the element at angleIndex once angleMaxNum is reached. The stored angle value is
        /// not passed on; the view receives only the peak point and the two arm points.
        /// </summary>
        public void StartImportAngle(int idx, float peakX, float peakY, float leftX, float leftY, float rightX, float rightY, int angle, Color color, bool isStacked)
        {
            if (angleViewArrayList.Count < angleMaxNum)
            {
                angleView = new AngleView();
                angleViewArrayList.Add(angleView);
            }
            angleViewArrayList[angleIndex].Init(isStacked);
            angleViewArrayList[angleIndex].SetAngleTextNum((angleIndex + 1).ToString() + "/2");
            // Reads the textRightAreaY entry one past angleIndex and uses it directly, without
            // MeasureCoordinateY.
            angleViewArrayList[angleIndex].SetTextY(textRightAreaY[angleIndex + 1]);
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            angleViewArrayList[angleIndex].StartImportAngle(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues, peakX, peakY, leftX, leftY, rightX, rightY);
            // For usImgType "6" the text offset is switched to its non-dual setting.
            if (string.Equals(usImgType, "6"))
            {
                angleViewArrayList[angleIndex].SetTextOffsetX(false);
            }
            angleViewArrayList[angleIndex].SetAngleColor(color);
            isImportAngle = true;

            if (string.Equals(usImgType, "6") || string.Equals(usImgType, "1"))
            {
                angleOn = true;
            }
            else
            {
                angleOn = false;
            }

            // The angle is always registered with AddMeasure, and the result is ignored.
            resetAngleColor();
            AddMeasure(angleViewArrayList[angleIndex]);
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// The palette is restored to two colors, matching the "/2" limit used in the labels, so
        /// angleIndex must stay within 0 to 1.
        /// </summary>
        public void StopAngle()
        {
            angleOn = false;
            isImportAngle = false;
            for (int i = 0; i < angleViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(angleViewArrayList[i]);
            }
            angleViewArrayList.Clear();
            colors_angle.Clear();
            colors_angle.Add(ColorTranslator.FromHtml(colorMaps[3]));
            colors_angle.Add(Color.Yellow);
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// OnDraw does not take the scale, yet angles are still hidden whenever GetCmPerPx returns
        /// 0.
        /// </summary>
        private void DrawAngle(object sender, PaintEventArgs e)
        {
            if (!angleOn && !isImportAngle) return;
            var cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0) return;
            for (int i = 0; i < 9; i++) matrixValues[i] = Matrix.getValues(i);
            for (int i = 0; i < angleViewArrayList.Count; i++)
            {
                angleViewArrayList[i].OnDraw(e, matrixValues);
            }
        }

        public void SetAngleIndex(int angleIndex) { this.angleIndex = angleIndex; }
        public int GetAngleIndex() { return angleIndex; }

        /// <summary>
        /// Applies the dual text offset to every existing angle and stores it in isDualStatus, so
        /// angles started later begin with the same setting.
        /// </summary>
        public void SetAngleViewTextX(bool dual)
        {
            for (int i = 0; i < angleViewArrayList.Count; i++)
            {
                angleViewArrayList[i].SetTextOffsetX(dual);
            }
            isDualStatus = dual;
            mUsImageFull.us_image_full.Invalidate();
        }
        #endregion
    }
}
