/*
 * Creates, imports, paints, reports and exports the angle, polygon, AdjPolygon, CCA stenosis and
 * hip joint measurements that UsImageView draws over the image. Each kind keeps a list of views, a
 * current index that picks the entry being worked on, and on/import flags that gate its Draw
 * handler. The two polygon kinds also keep a color palette that is reset to three colors and kept
 * aligned with their lists. Start methods build a view, copy the nine current Matrix values, size
 * the view to the object picture box and register it through AddMeasure. Import methods rebuild a
 * view from saved coordinates the same way. Stop methods take every view of that kind out of
 * totalMeasureArrayList and clear its list, and the export methods turn the views into JObjects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UsImageView : UserControl
        , OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        #region Draw Angle

        /// <summary>
        /// Returns one "Angle" JObject per entry in angleViewArrayList, in list order, with its
        /// peak, left and right points, the reported angle and the color. With no angles the list
        /// is empty, never null.
        /// </summary>
        public List<JObject> getAllExportJsonAngle()
        {
            List<JObject> result = new List<JObject>();
            if (angleViewArrayList.Count == 0)
                return result;
            for (int i = 0; i < angleViewArrayList.Count; i++)
            {
                // The three getters are called again for each coordinate, so each value is read
                // from the view at the moment the JObject is built.
                result.Add(JsonData.getAngle("Angle",
                    angleViewArrayList[i].getAnglePeak().X,
                    angleViewArrayList[i].getAnglePeak().Y,
                    angleViewArrayList[i].getAngleLeft().X,
                    angleViewArrayList[i].getAngleLeft().Y,
                    angleViewArrayList[i].getAngleRight().X,
                    angleViewArrayList[i].getAngleRight().Y,
                    angleViewArrayList[i].getReportAngle(),
                    angleViewArrayList[i].getAngleColor()
                ));
            }

            return result;
        }

        /// <summary>
        /// Moves the color of the angle at angleIndex into slot angleIndex of the colors palette,
        /// so the next pick from that slot matches the shape. Example: colors [A,B,C] and the angle
        /// holds C; C is removed, leaving [A,B], and inserted at 0, giving [C,A,B]. A color not yet
        /// in the palette is inserted without a removal, which lengthens the list. Insert throws
        /// ArgumentOutOfRangeException when angleIndex is past the end after the removal.
        /// </summary>
        private void resetAngleColor()
        {
            var mColor = angleViewArrayList[angleIndex].getAngleColor(); //抓取object color
            if (colors.Contains(mColor))
            {
                colors.Remove(mColor);
            }

            colors.Insert(angleIndex, mColor);
        }

        #endregion

        #region Draw Polygon

        /// <summary>
        /// Begins a new polygon. It first drops any unfinished polygon or AdjPolygon, then appends
        /// a fresh PolygonView and registers it. The new view is addressed through polygonIndex, so
        /// polygonIndex must already equal its position, which is Count - 1 after the append. This
        /// method never advances polygonIndex.
        /// </summary>
        public void StartPolygon()
        {
            // Walks backwards so that RemoveAt never shifts an entry the loop has yet to visit.
            for(int i = polygonViewArrayList.Count - 1; i >= 0; i--)
            {
                if(!polygonViewArrayList[i].GetFinish())
                {
                    polygonViewArrayList.RemoveAt(i);
                    // The color of the removed slot moves to the end of the palette. Later colors
                    // shift down together with later polygons, so the pairing stays aligned and
                    // the palette keeps its length.
                    var polygonColor = colors_polygon[i];
                    colors_polygon.RemoveAt(i);
                    colors_polygon.Add(polygonColor);
                    polygonIndex--;
                    // When the last polygon goes, StopPolygon also rebuilds the palette from
                    // colorMaps. polygonIndex has still only been lowered, not reset.
                    if (polygonViewArrayList.Count == 0)
                    {
                        StopPolygon();
                    }

                    // Renumbers the remaining labels as "1/3", "2/3", … and puts each at its
                    // slot's text row, so no gap is left after a removal.
                    for (int j = 0; j < polygonViewArrayList.Count; j++)
                    {
                        polygonViewArrayList[j].SetAreaTextNum((j + 1).ToString() + "/3");
                        polygonViewArrayList[j].SetTextY(textPolygonAreaY[j]);
                    }
                }
            }
            // Unfinished AdjPolygons are dropped here too, so starting a polygon also abandons any
            // AdjPolygon still being drawn.
            for (int i = adjPolygonViewArrayList.Count - 1; i >= 0; i--)
            {
                if (!adjPolygonViewArrayList[i].GetFinish())
                {
                    adjPolygonViewArrayList.RemoveAt(i);
                    var adjPolygonColor = colors_adjPolygon[i];
                    colors_adjPolygon.RemoveAt(i);
                    colors_adjPolygon.Add(adjPolygonColor);
                    adjPolygonIndex--;
                    if (adjPolygonViewArrayList.Count == 0)
                    {
                        StopAdjPolygon();
                    }
                    for (int j = 0; j < adjPolygonViewArrayList.Count; j++)
                    {
                        adjPolygonViewArrayList[j].SetAreaTextNum((j + 1).ToString() + "/3");
                        adjPolygonViewArrayList[j].SetTextY(textAdjPolygonAreaY[j]);
                    }
                }
            }
            // polygonView also keeps a reference to the newest view. The rejection path below uses
            // it to remove exactly that view.
            polygonView = new PolygonView();
            polygonViewArrayList.Add(polygonView);
            // The new polygon starts with Init(15, true), which differs from the Init(56, …) that
            // AdjPolygon uses.
            polygonViewArrayList[polygonIndex].Init(15, true);
            polygonViewArrayList[polygonIndex].SetAreaTextNum((polygonIndex + 1).ToString() + "/3");
            polygonViewArrayList[polygonIndex].SetTextY(textPolygonAreaY[polygonIndex]);

            // Copies the nine current transform values so the new shape is placed for the image's
            // current view.
            for (int x = 0; x < 9; x++)
                matrixValues[x] = Matrix.getValues(x);

            polygonViewArrayList[polygonIndex].StartPolygon(
                mUsImageFull.pictureBox_object_bg.Width,
                mUsImageFull.pictureBox_object_bg.Height,
                matrixValues
            );

            // Takes the palette color that sits at the polygon's own slot, so polygon n is drawn
            // in palette entry n.
            polygonViewArrayList[polygonIndex].SetPolygonColor(colors_polygon[polygonIndex]);

            // If AddMeasure refuses the view, the append is undone and polygonIndex is lowered.
            // The method returns with polygonOn unchanged and nothing repainted.
            if (!AddMeasure(polygonViewArrayList[polygonIndex]))
            {
                polygonViewArrayList.Remove(polygonView);
                polygonIndex--;
                return;
            }

            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
            // Set last, so DrawPolygon starts painting only once the view is fully set up and
            // registered.
            polygonOn = true;
        }

        /// <summary>
        /// Rebuilds a polygon from saved points. A new view is appended only while the list is
        /// below polygonMaxNum; at the limit, the entry at polygonIndex is set up again and its
        /// points are replaced. polygonIndex must point at the entry to fill.
        /// </summary>
        public void StartImportPolygon(int idx, List<float> pointXs, List<float> pointYs, float startPointX, float startPointY, float measureMousePointX, float measureMousePointY, float area, Color color, bool isStacked)
        {
            if (polygonViewArrayList.Count < polygonMaxNum)
            {
                polygonView = new PolygonView();
                polygonViewArrayList.Add(polygonView);
            }
            // isStacked comes from the import rather than the fixed true that StartPolygon uses.
            polygonViewArrayList[polygonIndex].Init(15, isStacked);
            polygonViewArrayList[polygonIndex].SetAreaTextNum((polygonIndex + 1).ToString() + "/3");
            polygonViewArrayList[polygonIndex].SetTextY(textPolygonAreaY[polygonIndex]);

            for (int x = 0; x < 9; x++)
                matrixValues[x] = Matrix.getValues(x);

            polygonViewArrayList[polygonIndex].StartImportPolygon(
                mUsImageFull.pictureBox_object_bg.Width,
                mUsImageFull.pictureBox_object_bg.Height,
                pointXs,
                pointYs,
                startPointX,
                startPointY,
                measureMousePointX,
                measureMousePointY
            );

            polygonViewArrayList[polygonIndex].SetPolygonColor(color);
            // isImportPolygon keeps DrawPolygon painting even when polygonOn ends up false below.
            isImportPolygon = true;
            // polygonOn is true only when usImgType is the string "6" or "1". For any other type
            // the imported polygon is still drawn through the import flag.
            polygonOn = string.Equals(usImgType, 6.ToString()) || string.Equals(usImgType, 1.ToString());
            // Moves the imported color into this polygon's palette slot, so a later StartPolygon
            // does not reuse it for another slot.
            resetPolygonColor();

            AddMeasure(polygonViewArrayList[polygonIndex]);
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Ends polygon measuring. It unregisters each polygon from totalMeasureArrayList, empties
        /// the list, rebuilds the palette from the first three colorMaps entries, then relays out
        /// and repaints.
        /// </summary>
        public void StopPolygon()
        {
            polygonOn = false;
            for (int i = 0; i < polygonViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(polygonViewArrayList[i]);
            }

            polygonViewArrayList.Clear();

            colors_polygon.Clear();
            colors_polygon.Add(ColorTranslator.FromHtml(colorMaps[0]));
            colors_polygon.Add(ColorTranslator.FromHtml(colorMaps[1]));
            colors_polygon.Add(ColorTranslator.FromHtml(colorMaps[2]));

            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Sets the slot that the start, import and color methods address next. It does no range
        /// check, and those methods index the lists with it directly.
        /// </summary>
        public void SetPolygonIndex(int polygonIndex)
        {
            this.polygonIndex = polygonIndex;
        }

        public int GetPolygonIndex()
        {
            return this.polygonIndex;
        }

        /// <summary>
        /// Paint handler for every polygon. It runs only while polygonOn or isImportPolygon is set.
        /// </summary>
        private void DrawPolygon(object sender, PaintEventArgs e)
        {
            if (!this.polygonOn && !this.isImportPolygon)
                return;

            // A scale of 0 stops all polygon drawing for this paint pass.
            double _cmPerpx = GetCmPerPx(e);
            if (_cmPerpx == 0) return;

            // The transform is read again on every paint, so the shapes follow pans and zooms of
            // the image.
            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            for (int i = 0; i < polygonViewArrayList.Count; i++)
            {
                polygonViewArrayList[i].OnDraw(e, this.matrixValues, _cmPerpx);
            }
        }

        /// <summary>
        /// Builds the report string. It is "N" with no polygons; otherwise one entry per polygon
        /// joined with "_". Example: areas 1.2 and 0.5 give "polygon1area2 1.2cm²_polygon2area2
        /// 0.5cm²".
        /// </summary>
        public string getReportPolygon()
        {
            string result = "N";
            if (polygonViewArrayList.Count == 0)
                return result;

            result = "";
            for (int i = 0; i < polygonViewArrayList.Count; i++)
            {
                string polygonXArea = "polygon" + (i + 1) + "area2 " + this.polygonViewArrayList[i].GetReportArea() + "cm²";

                if (result.Length > 0)
                    result = result + "_" + polygonXArea;
                else
                    result = polygonXArea;
            }

            return result;
        }

        /// <summary>
        /// Returns one "Polygon" JObject per polygon that has points. A polygon whose point list is
        /// null or empty is skipped, so the result can be shorter than the polygon list.
        /// </summary>
        public List<JObject> getAllExportJsonPolygon()
        {
            List<JObject> result = new List<JObject>();
            if (polygonViewArrayList.Count == 0)
                return result;

            var point = polygonViewArrayList[0].GetPolygonStartPoint();
            for (int i = 0; i < polygonViewArrayList.Count; i++)
            {
                var pointF = polygonViewArrayList[i].GetPolygonPoints();
                if (pointF == null || pointF.Count == 0)
                    continue;

                // The points go out as two parallel comma-separated lists, for example X
                // "10,20,15" and Y "5,5,30". The numbers use the invariant culture's float format.
                StringBuilder pointXsStr = new StringBuilder();
                StringBuilder pointYsStr = new StringBuilder();
                for (int j = 0; j < pointF.Count; j++)
                {
                    if (j > 0)
                    {
                        pointXsStr.Append(",");
                        pointYsStr.Append(",");
                    }

                    pointXsStr.Append(pointF[j].X.ToString(CultureInfo.InvariantCulture));
                    pointYsStr.Append(pointF[j].Y.ToString(CultureInfo.InvariantCulture));
                }

                // The start point, the measure mouse point, the area and the color go out with the
                // point lists. StartImportPolygon takes the same set of values back.
                result.Add(
                    JsonData.getPolygon(
                        "Polygon",
                        pointXsStr.ToString(),
                        pointYsStr.ToString(),
                        polygonViewArrayList[i].GetPolygonStartPoint().X,
                        polygonViewArrayList[i].GetPolygonStartPoint().Y,
                        polygonViewArrayList[i].GetPolygonMeasureMousePoint().X,
                        polygonViewArrayList[i].GetPolygonMeasureMousePoint().Y,
                        polygonViewArrayList[i].GetArea(),
                        polygonViewArrayList[i].GetPolygonColor()
                    )
                );
            }

            return result;
        }

        /// <summary>
        /// Puts the current polygon's color at slot polygonIndex of colors_polygon, removing its
        /// earlier copy first. Example: [A,B,C] with polygonIndex 2 and color A becomes [B,C,A].
        /// Colors are compared with Color equality, and an unknown color lengthens the palette.
        /// </summary>
        private void resetPolygonColor()
        {
            var mColor = polygonViewArrayList[polygonIndex].GetPolygonColor(); //抓取object color
            if (colors_polygon.Contains(mColor))
            {
                colors_polygon.Remove(mColor);
            }
            colors_polygon.Insert(polygonIndex, mColor);
        }

        #endregion

        #region AdjPolygon

        /// <summary>
        /// Begins a new AdjPolygon. It mirrors StartPolygon: it drops unfinished AdjPolygons and
        /// polygons, appends an AdjPolygonView at adjPolygonIndex and registers it. On rejection it
        /// removes the view and lowers adjPolygonIndex.
        /// </summary>
        public void StartAdjPolygon()
        {
            // Walks backwards for the same reason as in StartPolygon; the palette color is rotated
            // to the end so the remaining pairs stay aligned.
            for (int i = adjPolygonViewArrayList.Count - 1; i >= 0; i--)
            {
                if (!adjPolygonViewArrayList[i].GetFinish())
                {
                    adjPolygonViewArrayList.RemoveAt(i);
                    var adjPolygonColor = colors_adjPolygon[i];
                    colors_adjPolygon.RemoveAt(i);
                    colors_adjPolygon.Add(adjPolygonColor);
                    adjPolygonIndex--;
                    if (adjPolygonViewArrayList.Count == 0)
                    {
                        StopAdjPolygon();
                    }
                    for (int j = 0; j < adjPolygonViewArrayList.Count; j++)
                    {
                        adjPolygonViewArrayList[j].SetAreaTextNum((j + 1).ToString() + "/3");
                        adjPolygonViewArrayList[j].SetTextY(textAdjPolygonAreaY[j]);
                    }
                }
            }
            // Unfinished polygons are discarded too, so both polygon kinds are left with no
            // half-drawn shape.
            for (int i = polygonViewArrayList.Count - 1; i >= 0; i--)
            {
                if (!polygonViewArrayList[i].GetFinish())
                {
                    polygonViewArrayList.RemoveAt(i);
                    var polygonColor = colors_polygon[i];
                    colors_polygon.RemoveAt(i);
                    colors_polygon.Add(polygonColor);
                    polygonIndex--;
                    if (polygonViewArrayList.Count == 0)
                    {
                        StopPolygon();
                    }

                    for (int j = 0; j < polygonViewArrayList.Count; j++)
                    {
                        polygonViewArrayList[j].SetAreaTextNum((j + 1).ToString() + "/3");
                        polygonViewArrayList[j].SetTextY(textPolygonAreaY[j]);
                    }
                }
            }
            
            // Each existing AdjPolygon gets onSingleTapConfirmedInit before the new one is added,
            // so the new view is not included.
            for (int i = 0; i < adjPolygonViewArrayList.Count; i++)
            {
                adjPolygonViewArrayList[i].onSingleTapConfirmedInit();
            }
            adjPolygonView = new AdjPolygonView();
            adjPolygonViewArrayList.Add(adjPolygonView);
            // Init(56, true) is this kind's setup, against the 15 that polygons use.
            adjPolygonViewArrayList[adjPolygonIndex].Init(56, true);
            adjPolygonViewArrayList[adjPolygonIndex].SetAreaTextNum((adjPolygonIndex + 1).ToString() + "/3");
            adjPolygonViewArrayList[adjPolygonIndex].SetTextY(textAdjPolygonAreaY[adjPolygonIndex]);

            for (int x = 0; x < 9; x++)
                matrixValues[x] = Matrix.getValues(x);

            adjPolygonViewArrayList[adjPolygonIndex].StartPolygon(
                mUsImageFull.pictureBox_object_bg.Width,
                mUsImageFull.pictureBox_object_bg.Height,
                matrixValues
            );

            adjPolygonViewArrayList[adjPolygonIndex].SetPolygonColor(colors_adjPolygon[adjPolygonIndex]);

            if (!AddMeasure(adjPolygonViewArrayList[adjPolygonIndex]))
            {
                adjPolygonViewArrayList.Remove(adjPolygonView);
                adjPolygonIndex--;
                return;
            }
            // adjPolygonOn is set only after AddMeasure accepts the view.
            adjPolygonOn = true;
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Rebuilds an AdjPolygon from saved values. It appends only below adjPolygonMaxNum;
        /// otherwise it refills the entry at adjPolygonIndex.
        /// </summary>
        public void StartImportAdjPolygon(int idx, List<float> pointXs, List<float> pointYs, float startPointX, float startPointY, float measureMousePointX, float measureMousePointY, float area, Color color, bool isStacked)
        {
            if (adjPolygonViewArrayList.Count < adjPolygonMaxNum)
            {
                adjPolygonView = new AdjPolygonView();
                adjPolygonViewArrayList.Add(adjPolygonView);
            }
            adjPolygonViewArrayList[adjPolygonIndex].Init(56, isStacked);
            adjPolygonViewArrayList[adjPolygonIndex].SetAreaTextNum((adjPolygonIndex + 1).ToString() + "/3");
            adjPolygonViewArrayList[adjPolygonIndex].SetTextY(textAdjPolygonAreaY[adjPolygonIndex]);

            for (int x = 0; x < 9; x++)
                matrixValues[x] = Matrix.getValues(x);

            adjPolygonViewArrayList[adjPolygonIndex].StartImportPolygon(
                mUsImageFull.pictureBox_object_bg.Width,
                mUsImageFull.pictureBox_object_bg.Height,
                pointXs,
                pointYs,
                startPointX,
                startPointY,
                measureMousePointX,
                measureMousePointY
            );

            adjPolygonViewArrayList[adjPolygonIndex].SetPolygonColor(color);
            isImportAdjPolygon = true;
            // adjPolygonOn is true only for usImgType "6" or "1". isImportAdjPolygon keeps the
            // shape painted in other cases.
            adjPolygonOn = string.Equals(usImgType, 6.ToString()) || string.Equals(usImgType, 1.ToString());
            resetAdjPolygonColor();


            AddMeasure(adjPolygonViewArrayList[adjPolygonIndex]);
            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Unlike StopPolygon, this also clears the import flag, so DrawAdjPolygon stops at once.
        /// </summary>
        public void StopAdjPolygon()
        {
            adjPolygonOn = false;
            isImportAdjPolygon = false;
            for (int i = 0; i < adjPolygonViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(adjPolygonViewArrayList[i]);
            }

            adjPolygonViewArrayList.Clear();

            colors_adjPolygon.Clear();
            colors_adjPolygon.Add(ColorTranslator.FromHtml(colorMaps[0]));
            colors_adjPolygon.Add(ColorTranslator.FromHtml(colorMaps[1]));
            colors_adjPolygon.Add(ColorTranslator.FromHtml(colorMaps[2]));

            resetAllMeasureCoordinateY();
            mUsImageFull.us_image_full.Invalidate();
        }

        public void SetAdjPolygonIndex(int adjPolygonIndex)
        {
            this.adjPolygonIndex = adjPolygonIndex;
        }

        public int GetAdjPolygonIndex()
        {
            return this.adjPolygonIndex;
        }

        /// <summary>
        /// Same gating, scale check and fresh transform as DrawPolygon, applied to the AdjPolygon
        /// list.
        /// </summary>
        private void DrawAdjPolygon(object sender, PaintEventArgs e)
        {
            if (!this.adjPolygonOn && !this.isImportAdjPolygon)
                return;

            double _cmPerpx = GetCmPerPx(e);
            if (_cmPerpx == 0) return;

            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            for (int i = 0; i < adjPolygonViewArrayList.Count; i++)
            {
                adjPolygonViewArrayList[i].OnDraw(e, this.matrixValues, _cmPerpx);
            }
        }

        /// <summary>
        /// Same format as the polygon export, but tagged "AdjPolygon". The points are
        /// invariant-culture numbers in comma-joined X and Y lists.
        /// </summary>
        public List<JObject> getAllExportJsonAdjPolygon()
        {
            List<JObject> result = new List<JObject>();
            if (adjPolygonViewArrayList.Count == 0)
                return result;

            var point = adjPolygonViewArrayList[0].GetPolygonStartPoint();
            for (int i = 0; i < adjPolygonViewArrayList.Count; i++)
            {
                var pointF = adjPolygonViewArrayList[i].GetPolygonPoints();
                // An AdjPolygon without points produces no JObject.
                if (pointF == null || pointF.Count == 0)
                    continue;

                StringBuilder pointXsStr = new StringBuilder();
                StringBuilder pointYsStr = new StringBuilder();
                for (int j = 0; j < pointF.Count; j++)
                {
                    if (j > 0)
                    {
                        pointXsStr.Append(",");
                        pointYsStr.Append(",");
                    }

                    pointXsStr.Append(pointF[j].X.ToString(CultureInfo.InvariantCulture));
                    pointYsStr.Append(pointF[j].Y.ToString(CultureInfo.InvariantCulture));
                }

                result.Add(
                    JsonData.getPolygon(
                        "AdjPolygon",
                        pointXsStr.ToString(),
                        pointYsStr.ToString(),
                        adjPolygonViewArrayList[i].GetPolygonStartPoint().X,
                        adjPolygonViewArrayList[i].GetPolygonStartPoint().Y,
                        adjPolygonViewArrayList[i].GetPolygonMeasureMousePoint().X,
                        adjPolygonViewArrayList[i].GetPolygonMeasureMousePoint().Y,
                        adjPolygonViewArrayList[i].GetArea(),
                        adjPolygonViewArrayList[i].GetPolygonColor()
                    )
                );
            }

            return result;
        }

        private void resetAdjPolygonColor()
        {
            var mColor = adjPolygonViewArrayList[adjPolygonIndex].GetPolygonColor(); //抓取object color
            if (colors_adjPolygon.Contains(mColor))
            {
                colors_adjPolygon.Remove(mColor);
            }
            colors_adjPolygon.Insert(adjPolygonIndex, mColor);
        }

        #endregion

        /// <summary>
        /// Asks every registered measurement in totalMeasureArrayList, in its order, for its export
        /// JSON. Views that return null are left out.
        /// </summary>
        public List<JObject> getAllExportJsonMeasureArray()
        {
            List<JObject> result = new List<JObject>();
            foreach (MeasurementManagerView mv in totalMeasureArrayList)
            {
                JObject json = mv.toExportJson();
                if (json != null)
                    result.Add(json);
            }
            return result;
        }



        #region CCA_STENOSIS

        /// <summary>
        /// Begins a CCA stenosis. Here AddMeasure is called before Init and StartCCAStenosis, so a
        /// refused view is removed before it is set up.
        /// </summary>
        public void StartCCAStenosis()
        {
            float drawX = this.Width - 455;
            this.CCAStenosisView = new CCAStenosisView();
            this.CCAStenosisViewArrayList.Add(this.CCAStenosisView);
            // CCAStenosisIndex must point at the view just appended. A refusal removes it and
            // lowers the index.
            if (!AddMeasure(this.CCAStenosisViewArrayList[this.CCAStenosisIndex]))
            {
                this.CCAStenosisViewArrayList.Remove(this.CCAStenosisView);
                this.CCAStenosisIndex--;
                return;
            }
            this.CCAStenosisViewArrayList[this.CCAStenosisIndex].Init();
            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            // The index goes to the view as well, unlike the other measurement kinds.
            this.CCAStenosisViewArrayList[this.CCAStenosisIndex].StartCCAStenosis(
                this.mUsImageFull.pictureBox_object_bg.Width,
                this.mUsImageFull.pictureBox_object_bg.Height,
                this.matrixValues,
                this.CCAStenosisIndex
            );
            this.CCAStenosisViewArrayList[this.CCAStenosisIndex].SetCCAStenosisColor();
            this.CCAStenosisOn = true;
            resetAllMeasureCoordinateY();
            this.mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Rebuilds a CCA stenosis from two saved point pairs, one for each of d1 and d2.
        /// </summary>
        public void startImportCCAStenosis(int idx, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y)
        {
            // While an imported stenosis exists, later imports are ignored until StopCCAStenosis
            // clears the flag.
            if (isImportCCAStenosis)
                return;

            this.CCAStenosisView = new CCAStenosisView();
            this.CCAStenosisViewArrayList.Add(this.CCAStenosisView);
            this.CCAStenosisViewArrayList[this.CCAStenosisIndex].Init();
            AddMeasure(this.CCAStenosisViewArrayList[this.CCAStenosisIndex]);
            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            this.CCAStenosisViewArrayList[this.CCAStenosisIndex].startImportCCAStenosis(
                this.mUsImageFull.pictureBox_object_bg.Width,
                this.mUsImageFull.pictureBox_object_bg.Height,
                d1_p1x, d1_p1y,
                d1_p2x, d1_p2y,
                d2_p1x, d2_p1y,
                d2_p2x, d2_p2y
            );

            this.CCAStenosisViewArrayList[this.CCAStenosisIndex].SetCCAStenosisColor();
            this.isImportCCAStenosis = true;
            // CCAStenosisOn is true only for usImgType "1" or "6". The import flag still lets
            // DrawCCAStenosis paint in other cases.
            this.CCAStenosisOn = this.usImgType.Equals(1.ToString()) || string.Equals(usImgType, 6.ToString());
            resetAllMeasureCoordinateY();
            this.Invalidate();
        }

        /// <summary>
        /// Ends stenosis measuring. It clears both flags, unregisters every stenosis view, empties
        /// the list, then relays out and repaints.
        /// </summary>
        public void StopCCAStenosis()
        {
            this.CCAStenosisOn = false;
            this.isImportCCAStenosis = false;
            for (int i = 0; i < CCAStenosisViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(CCAStenosisViewArrayList[i]);
            }

            this.CCAStenosisViewArrayList.Clear();
            resetAllMeasureCoordinateY();
            this.mUsImageFull.us_image_full.Invalidate();
        }


        /// <summary>
        /// Paints each stenosis view when either flag is set and the scale from GetCmPerPx is not
        /// 0.
        /// </summary>
        private void DrawCCAStenosis(object sender, PaintEventArgs e)
        {
            if (!CCAStenosisOn && !isImportCCAStenosis) return;

            double _cmPerpx = GetCmPerPx(e);
            if (_cmPerpx == 0) return;

            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            for (int i = 0; i < CCAStenosisViewArrayList.Count; i++)
            {
                CCAStenosisViewArrayList[i].OnDraw(e, this.matrixValues, _cmPerpx);
            }
        }

        public void SetCCAStenosisIndex(int CCAStenosisIndex)
        {
            this.CCAStenosisIndex = CCAStenosisIndex;
        }

        public int GetCCAStenosisIndex()
        {
            return this.CCAStenosisIndex;
        }
        #endregion


        #region Hip Joint

        /// <summary>
        /// Begins a hip joint measurement in the given direction. The view is set up completely
        /// before AddMeasure; if AddMeasure refuses it, the view is removed and hipJointIndex is
        /// lowered.
        /// </summary>
        public void StartHipJoint(int direction)
        {
            hipJointView = new HipJointView();
            hipJointViewArrayList.Add(hipJointView);
            hipJointViewArrayList[hipJointIndex].Init();
            hipJointViewArrayList[hipJointIndex].setDirection(direction);
            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            hipJointViewArrayList[hipJointIndex].StartHipJoint(
                this.mUsImageFull.pictureBox_object_bg.Width,
                this.mUsImageFull.pictureBox_object_bg.Height,
                this.matrixValues
            );
            if (!AddMeasure(hipJointViewArrayList[hipJointIndex]))
            {
                hipJointViewArrayList.Remove(hipJointView);
                hipJointIndex--;
                return;
            }
            hipJointOn = true;
            // Here the repaint is requested before resetAllMeasureCoordinateY. Invalidate only
            // queues a paint, so the layout runs before that paint is drawn.
            this.mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Rebuilds a hip joint from saved lines. Each line has start and end points (sx, sy, ex,
        /// ey), and all but the horizontal one also carry a second point set (stx, sty, etx, ety).
        /// A new view is always appended, with no limit check.
        /// </summary>
        public void startImportHipJoint(int idx, float lineBase_sx, float lineBase_sy, float lineBase_ex, float lineBase_ey,
            float lineBase_stx, float lineBase_sty, float lineBase_etx, float lineBase_ety,
            float lineBoneTop_sx, float lineBoneTop_sy, float lineBoneTop_ex, float lineBoneTop_ey,
            float lineBoneTop_stx, float lineBoneTop_sty, float lineBoneTop_etx, float lineBoneTop_ety,
            float lineCartilage_sx, float lineCartilage_sy, float lineCartilage_ex, float lineCartilage_ey,
            float lineCartilage_stx, float lineCartilage_sty, float lineCartilage_etx, float lineCartilage_ety,
            float horizontalLine_sx, float horizontalLine_sy, float horizontalLine_ex, float horizontalLine_ey,
            float alpha, float beta, int direction, Color color)
        {
            hipJointView = new HipJointView();
            hipJointViewArrayList.Add(hipJointView);
            hipJointViewArrayList[hipJointIndex].Init();
            hipJointViewArrayList[hipJointIndex].setDirection(direction);
            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);

            // This import uses the picture box size, as StartHipJoint does. The imported points are
            // set as given; the size only scales the handles and touch areas.
            hipJointViewArrayList[hipJointIndex].startImportHipJoint(this.mUsImageFull.pictureBox_object_bg.Width, this.mUsImageFull.pictureBox_object_bg.Height,
                lineBase_sx, lineBase_sy, lineBase_ex, lineBase_ey,
                lineBase_stx, lineBase_sty, lineBase_etx, lineBase_ety,
                lineBoneTop_sx, lineBoneTop_sy, lineBoneTop_ex, lineBoneTop_ey,
                lineBoneTop_stx, lineBoneTop_sty, lineBoneTop_etx, lineBoneTop_ety,
                lineCartilage_sx, lineCartilage_sy, lineCartilage_ex, lineCartilage_ey,
                lineCartilage_stx, lineCartilage_sty, lineCartilage_etx, lineCartilage_ety,
                horizontalLine_sx, horizontalLine_sy, horizontalLine_ex, horizontalLine_ey);

            isImportHipJoint = true;
            // hipJointOn is true only for usImgType "1" or "6". isImportHipJoint keeps the view
            // painted otherwise.
            hipJointOn = this.usImgType.Equals(1.ToString()) || string.Equals(usImgType, 6.ToString());
            AddMeasure(hipJointViewArrayList[hipJointIndex]);
            this.mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Ends hip joint measuring. It clears both flags, unregisters every hip joint view and
        /// empties the list.
        /// </summary>
        public void StopHipJoint()
        {
            hipJointOn = false;
            isImportHipJoint = false;
            for (int i = 0; i < hipJointViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(hipJointViewArrayList[i]);
            }
            hipJointViewArrayList.Clear();
            this.mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Paints each hip joint view when hipJointOn or isImportHipJoint is set and the scale is
        /// not 0.
        /// </summary>
        private void DrawHipJoint(object sender, PaintEventArgs e)
        {
            Graphics canvas = e.Graphics;
            if (!hipJointOn && !isImportHipJoint) return;

            double _cmPerpx = GetCmPerPx(e);
            if (_cmPerpx == 0) return;

            for (int i = 0; i < 9; i++)
                this.matrixValues[i] = Matrix.getValues(i);
            for (int i = 0; i < hipJointViewArrayList.Count; i++)
            {
                hipJointViewArrayList[i].OnDraw(e, this.matrixValues, _cmPerpx);
            }
        }

        /// <summary>
        /// Changes the direction of one existing hip joint and repaints. An index outside the list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetHipJointDirection(int hipJointIndex, int direction)
        {
            hipJointViewArrayList[hipJointIndex].setDirection(direction);
            this.mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Sets the slot that StartHipJoint and startImportHipJoint fill next. It must equal the
        /// list's Count before the next start, because the new view is read back at this index.
        /// </summary>
        public void SetHipJointIndex(int hipJointIndex)
        {
            this.hipJointIndex = hipJointIndex;
        }

        public int GetHipJointIndex()
        {
            return this.hipJointIndex;
        }

        #endregion
    }
}
