/*
 * Sets up livestock fetal-age reporting, stacking of measurement label rows, AFI quadrant values,
 * cardiac length/area/LVOT/LA-AO measurements, left and right bladder line lists and PW/M-mode
 * Doppler tools on the shared ultrasound image. Most features follow one pattern: a Start method
 * builds a view, copies the nine current entries of Matrix into matrixValues, sets an on-flag and
 * invalidates us_image_full. The paint handlers then check that flag, get cmPerPx, skip drawing
 * when it is zero, refresh matrixValues and pass everything to each view's OnDraw. Cardiac
 * measures must pass AddMeasure before resetAllMeasureCoordinateY restacks every label row from
 * Y_Base. Report getters return "N" when there is nothing to report.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ultrasound.Constant;
using static Ultrasound.Constants;
using Ultrasound.CustomView;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Returns five strings from the first active livestock view, checked in the order of the
        /// branches below: the view's AppConstant id as an integer string, fetal age, age, distance
        /// value and EDD age. If several flags are on, only the first one in this order is
        /// reported.
        /// </summary>
        public String[] getLivestockFetalAge()
        {
            String[] strings = new String[5];
            if (obBovineBPDOn)
            {
                // Slot 0 holds the integer value of the constant, not its name, so callers can
                // tell which of the eight views supplied slots 1 to 4.
                strings[0] = ((int)AppConstant.OB_BOVINE_BPD).ToString();
                strings[1] = obBovineBPDView.getFetalAge();
                strings[2] = obBovineBPDView.getAge();
                strings[3] = obBovineBPDView.getDistanceValue();
                strings[4] = obBovineBPDView.getEDDAge();
            }
            else if (obBovineCRLOn)
            {
                strings[0] = ((int)AppConstant.OB_BOVINE_CRL).ToString();
                strings[1] = obBovineCRLView.getFetalAge();
                strings[2] = obBovineCRLView.getAge();
                strings[3] = obBovineCRLView.getDistanceValue();
                strings[4] = obBovineCRLView.getEDDAge();
            }
            else if (obOvineBPDOn)
            {
                strings[0] = ((int)AppConstant.OB_OVINE_BPD).ToString();
                strings[1] = obOvineBPDView.getFetalAge();
                strings[2] = obOvineBPDView.getAge();
                strings[3] = obOvineBPDView.getDistanceValue();
                strings[4] = obOvineBPDView.getEDDAge();
            }
            else if (obOvineCRLOn)
            {
                strings[0] = ((int)AppConstant.OB_OVINE_CRL).ToString();
                strings[1] = obOvineCRLView.getFetalAge();
                strings[2] = obOvineCRLView.getAge();
                strings[3] = obOvineCRLView.getDistanceValue();
                strings[4] = obOvineCRLView.getEDDAge();
            }
            else if (obPorcineBPDOn)
            {
                strings[0] = ((int)AppConstant.OB_PORCINE_BPD).ToString();
                strings[1] = obPorcineBPDView.getFetalAge();
                strings[2] = obPorcineBPDView.getAge();
                strings[3] = obPorcineBPDView.getDistanceValue();
                strings[4] = obPorcineBPDView.getEDDAge();
            }
            else if (obPorcineCRLOn)
            {
                strings[0] = ((int)AppConstant.OB_PORCINE_CRL).ToString();
                strings[1] = obPorcineCRLView.getFetalAge();
                strings[2] = obPorcineCRLView.getAge();
                strings[3] = obPorcineCRLView.getDistanceValue();
                strings[4] = obPorcineCRLView.getEDDAge();
            }
            else if (obEquineCDOn)
            {
                strings[0] = ((int)AppConstant.OB_EQUINE_CD).ToString();
                strings[1] = obEquineCDView.getFetalAge();
                strings[2] = obEquineCDView.getAge();
                strings[3] = obEquineCDView.getDistanceValue();
                strings[4] = obEquineCDView.getEDDAge();
            }
            else if (obEquineEODOn)
            {
                strings[0] = ((int)AppConstant.OB_EQUINE_EOD).ToString();
                strings[1] = obEquineEODView.getFetalAge();
                strings[2] = obEquineEODView.getAge();
                strings[3] = obEquineEODView.getDistanceValue();
                strings[4] = obEquineEODView.getEDDAge();
            }
            else
            {
                // When no livestock view is active, every slot gets "---", so callers can still
                // read indices 0 to 4 without checking for null.
                strings[0] = "---";
                strings[1] = "---";
                strings[2] = "---";
                strings[3] = "---";
                strings[4] = "---";
            }
            return strings;
        }

        /// <summary>
        /// Each value already in totalMeasureArrayList uses one label row of Y_INTERVAL pixels
        /// starting at Y_Base. The new view is rejected when the next free row would start at or
        /// below the bottom of the background picture box. Example: with Y_Base 40, Y_INTERVAL 30,
        /// 10 existing values and height 340, 40 + 300 = 340 &gt;= 340, so the view is refused.
        /// Only rows already in the list are counted; the new view's own row count is not part of
        /// the test.
        /// </summary>
        private bool AddMeasure(MeasurementManagerView view)
        {
            int allMeasureValueCnt = 0;
            foreach (MeasurementManagerView measurementManagerView in totalMeasureArrayList)
            {
                allMeasureValueCnt += measurementManagerView.getMeasureValueCnt();
            }
            if (Y_Base + Y_INTERVAL * allMeasureValueCnt >= mUsImageFull.pictureBox_object_bg.Height)
            {
                // Without a callback no toast is shown, but the measure is still refused.
                commonCallback?.ShowToast(Properties.Resources.stacked_measure_limit_toast);
                return false;
            }
            totalMeasureArrayList.Add(view);
            return true;
        }
        /// <summary>
        /// Walks the list in order and gives each measure the Y of the first row not used by the
        /// measures before it. Example: value counts [1, 2, 1] give offsets of 0, 1 and 3 intervals
        /// from Y_Base. It must run after every add or removal to keep labels from overlapping.
        /// </summary>
        private void resetAllMeasureCoordinateY()
        {
            int allMeasureValueCnt = 0;
            foreach (MeasurementManagerView measurementManagerView in totalMeasureArrayList)
            {
                measurementManagerView.setTextDistanceY(Y_Base + Y_INTERVAL * allMeasureValueCnt);
                allMeasureValueCnt += measurementManagerView.getMeasureValueCnt();
            }
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Callback from the AFI quadrant view: the values are stored and the image repainted
        /// first, then forwarded to commonCallback if one is set.
        /// </summary>
        public void OBQ1ToQ4Change(float distanceQ1, float distanceQ2, float distanceQ3, float distanceQ4, float distanceAFI)
        {
            setAFIDistanceValues(distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
            if (commonCallback != null)
            {
                commonCallback.OBQ1ToQ4Value(distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
            }
        }

        /// <summary>
        /// Stores the four quadrant distances and the AFI total exactly as given; the total is not
        /// recomputed from the quadrants here.
        /// </summary>
        public void setAFIDistanceValues(float distanceQ1, float distanceQ2, float distanceQ3, float distanceQ4, float distanceAFI)
        {
            afiDistanceQ1 = distanceQ1;
            afiDistanceQ2 = distanceQ2;
            afiDistanceQ3 = distanceQ3;
            afiDistanceQ4 = distanceQ4;
            afiDistanceTotal = distanceAFI;

            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Starts one cardiac measurement chosen by an AppConstant id; an id that matches no case
        /// does nothing beyond refreshing matrixValues. Length, LVOT and LA/AO cases return at once
        /// if that measure is already on. The two area cases instead reset whichever area polygon
        /// is still unfinished and then always build a new ED or ES polygon.
        /// </summary>
        public void StartCardiac(int CardiacType)
        {
            // Takes a snapshot of the current transform, because each view's Start method is given
            // these values.
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            switch (CardiacType)
            {
                case (int)AppConstant.EDLength :
                    // Only one ED length may exist; a second request is ignored while the first is
                    // on.
                    if (cardiacEDLengthOn) return;
                    cardiacEDLengthView = new DistanceView();
                    cardiacEDLengthView.eventDistanceViewDistanceCallbackHandler += new DistanceView.DistanceViewDistanceCallbackHandler(DistanceViewDistance_Callback);
                    cardiacEDLengthView.Init((int)AppConstant.EDLength, false, true);
                    cardiacEDLengthView.SetDistanceTextNum("");
                    cardiacEDLengthView.SetDistanceTextIdx("");
                    cardiacEDLengthView.SetTextDistanceY(textRightAreaY[4]);
                    // Length views are started with this control's Width and Height, while the
                    // area and LVOT views below use the background picture box size.
                    cardiacEDLengthView.StartDistance(Width, Height, matrixValues);
                    cardiacEDLengthView.SetDistanceColor(ColorTranslator.FromHtml("#84fc5d"));
                    // The flag is set before AddMeasure and cleared if AddMeasure refuses, so a
                    // later call will build a fresh view.
                    cardiacEDLengthOn = true;

                    // On refusal the method returns before restacking and repainting, and the
                    // refused view is not added to the stacked list.
                    if (!AddMeasure(cardiacEDLengthView))
                    {
                        cardiacEDLengthOn = false;
                        return;
                    }
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;


                case (int)AppConstant.EDArea :
                    // An unfinished ES polygon is abandoned before a new ED polygon starts. It
                    // turns back to yellow, both its flags are cleared, its area is zeroed in
                    // CardiacEntity and calculateCardiacVal reruns, so derived cardiac values no
                    // longer use it. Its label number is cleared and it goes back to row 5.
                    if (cardiacESAreaView != null && !cardiacESAreaView.GetFinish())
                    {
                        cardiacESAreaView.SetPolygonColor(Color.Yellow);
                        cardiacESAreaOn = false;
                        isImportCardiacESArea = false;
                        CardiacEntity.ESArea = 0;
                        // Recalculation follows each zeroing, so when both polygons are unfinished
                        // calculateCardiacVal runs twice.
                        calculateCardiacVal();
                        cardiacESAreaView.SetAreaTextNum("");
                        cardiacESAreaView.SetTextY(textRightAreaY[5]);
                    }

                    // An unfinished ED polygon is reset the same way, to green and row 3. The new
                    // ED polygon built below replaces it in cardiacEDAreaView.
                    if (cardiacEDAreaView != null && !cardiacEDAreaView.GetFinish())
                    {
                        cardiacEDAreaView.SetPolygonColor(ColorTranslator.FromHtml("#84fc5d"));
                        cardiacEDAreaOn = false;
                        isImportCardiacEDArea = false;
                        CardiacEntity.EDArea = 0;
                        calculateCardiacVal();
                        cardiacEDAreaView.SetAreaTextNum("");
                        cardiacEDAreaView.SetTextY(textRightAreaY[3]);
                    }

                    cardiacEDAreaView = new AdjPolygonView();
                    // Area changes reach PolygonViewArea_Callback, which stores the area in
                    // CardiacEntity and recomputes.
                    cardiacEDAreaView.event_PolygonChange_CallBackHandler += new AdjPolygonView.PolygonDataCallback(PolygonViewArea_Callback);
                    cardiacEDAreaView.Init((int)AppConstant.EDArea, true);
                    cardiacEDAreaView.StartPolygon(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
                    cardiacEDAreaView.SetAreaTextNum("");
                    cardiacEDAreaView.SetTextY(textRightAreaY[3]);
                    cardiacEDAreaView.SetPolygonColor(ColorTranslator.FromHtml("#84fc5d"));
                    cardiacEDAreaOn = true;

                    if (!AddMeasure(cardiacEDAreaView))
                    {
                        cardiacEDAreaOn = false;
                        return;
                    }
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // The ES length case mirrors the ED length case but uses yellow and label row 6.
                case (int)AppConstant.ESLength:
                    if (cardiacESLengthOn) return;
                    cardiacESLengthView = new DistanceView();
                    cardiacESLengthView.eventDistanceViewDistanceCallbackHandler += new DistanceView.DistanceViewDistanceCallbackHandler(DistanceViewDistance_Callback);
                    cardiacESLengthView.Init((int)AppConstant.ESLength, false, true);
                    cardiacESLengthView.SetDistanceTextNum("");
                    cardiacESLengthView.SetDistanceTextIdx("");
                    cardiacESLengthView.SetTextDistanceY(textRightAreaY[6]);
                    cardiacESLengthView.StartDistance(Width, Height, matrixValues);
                    cardiacESLengthView.SetDistanceColor(Color.Yellow);
                    cardiacESLengthOn = true;
                    if (!AddMeasure(cardiacESLengthView))
                    {
                        cardiacESLengthOn = false;
                        return;
                    }
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;


                // The ES area case mirrors the ED area case with the roles swapped. The ED polygon
                // is checked first here, and the new ES polygon is yellow on row 5.
                case (int)AppConstant.ESArea :
                    if (cardiacEDAreaView != null && !cardiacEDAreaView.GetFinish())
                    {
                        cardiacEDAreaView.SetPolygonColor(ColorTranslator.FromHtml("#84fc5d"));
                        cardiacEDAreaOn = false;
                        isImportCardiacEDArea = false;
                        CardiacEntity.EDArea = 0;
                        calculateCardiacVal();
                        cardiacEDAreaView.SetAreaTextNum("");
                        cardiacEDAreaView.SetTextY(textRightAreaY[3]);
                    }

                    if (cardiacESAreaView != null && !cardiacESAreaView.GetFinish())
                    {
                        cardiacESAreaView.SetPolygonColor(Color.Yellow);
                        cardiacESAreaOn = false;
                        isImportCardiacESArea = false;
                        CardiacEntity.ESArea = 0;
                        calculateCardiacVal();
                        cardiacESAreaView.SetAreaTextNum("");
                        cardiacESAreaView.SetTextY(textRightAreaY[5]);
                    }


                    cardiacESAreaView = new AdjPolygonView();
                    cardiacESAreaView.event_PolygonChange_CallBackHandler += new AdjPolygonView.PolygonDataCallback(PolygonViewArea_Callback);
                    cardiacESAreaView.Init((int)AppConstant.ESArea, true);
                    cardiacESAreaView.StartPolygon(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
                    cardiacESAreaView.SetAreaTextNum("");
                    cardiacESAreaView.SetTextY(textRightAreaY[5]);
                    cardiacESAreaView.SetPolygonColor(Color.Yellow);
                    cardiacESAreaOn = true;
                    if (!AddMeasure(cardiacESAreaView))
                    {
                        cardiacESAreaOn = false;
                        return;
                    }
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;

                // Unlike the ED and ES length views, the LVOT view gets no distance callback
                // subscription here.
                case (int)AppConstant.LVOT :
                    if (cardiacLVOTOn) return;
                    cardiacLVOTView = new DistanceView();
                    cardiacLVOTView.Init((int)AppConstant.LVOT, false, true);
                    cardiacLVOTView.SetDistanceTextNum("");
                    cardiacLVOTView.SetDistanceTextIdx("");
                    cardiacLVOTView.SetTextDistanceY(textRightAreaY[7]);
                    cardiacLVOTView.StartDistance(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
                    cardiacLVOTView.SetDistanceColor(ColorTranslator.FromHtml("#84fc5d"));
                    cardiacLVOTOn = true;
                    if (!AddMeasure(cardiacLVOTView))
                    {
                        cardiacLVOTOn = false;
                        return;
                    }
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                
                // The LA/AO ratio view is set up with only Init(false), label row 9 and the
                // control size; it sets no colour or label number here.
                case (int)AppConstant.LAAORatio :
                    if (cardiacLAAORatioOn) return;
                    cardiacLAAORatioView = new LAAORatioView();
                    cardiacLAAORatioView.Init(false);
                    cardiacLAAORatioView.setTextDistanceY(textRightAreaY[9]);
                    cardiacLAAORatioView.StartDistance(Width, Height, matrixValues);
                    cardiacLAAORatioOn = true;
                    if (!AddMeasure(cardiacLAAORatioView))
                    {
                        cardiacLAAORatioOn = false;
                        return;
                    }
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Paint handler for the LVOT line. It draws nothing while the measure is off or no
        /// physical scale is available.
        /// </summary>
        public void DrawCardiacLVOT(object sender, PaintEventArgs e)
        {
            if (!cardiacLVOTOn)
            {
                return;
            }

            // A cmPerPx of zero means no pixel-to-centimetre scale, so nothing can be measured and
            // drawing is skipped.
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }
            // The matrix is copied again on every paint so the line follows the current transform,
            // not the one from when it was started.
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            cardiacLVOTView.OnDraw(e, matrixValues, cmPerPx);
        }

        /// <summary>
        /// Stores the polygon area for the ED or ES type and forwards every type to the area event
        /// before recomputing. The string is parsed with the invariant culture, so it must use a
        /// dot decimal separator; Double.Parse throws on text that is not a number.
        /// </summary>
        public void PolygonViewArea_Callback(int type, String area)
        {
            if (type == (int)AppConstant.EDArea)
            {
                CardiacEntity.EDArea = Double.Parse(area, CultureInfo.InvariantCulture);
            }
            else if (type == (int)AppConstant.ESArea)
            {
                CardiacEntity.ESArea = Double.Parse(area, CultureInfo.InvariantCulture);
            }
            eventUsImageViewAreaCallbackHandler(type, area);
            calculateCardiacVal();
        }

        /// <summary>
        /// Adds a new left bladder line but then reaches it through volumeLeftIndex, not through
        /// Count - 1. Before calling, volumeLeftIndex must be set with SetVolumeLeftIndex to the
        /// position the new item will take. The index also picks the label number (index + 1), the
        /// label row and the colour from colors_volumeLeft.
        /// </summary>
        public void StartVolumeLeft()
        {
            volumeLeftView = new VolumeLeftView();
            volumeLeftViewArrayList.Add(volumeLeftView);
            volumeLeftViewArrayList[volumeLeftIndex].Init();
            volumeLeftViewArrayList[volumeLeftIndex].SetDistanceTextNum((volumeLeftIndex + 1).ToString());
            // Label rows start at 60% of the image height and are Y_INTERVAL apart. Example: a
            // height of 500 gives row i at 300 + i * Y_INTERVAL. The whole table is rebuilt on
            // each start.
            float yBase = mUsImageFull.pictureBox_object_bg.Height * 0.6f;
            for (int i = 0; i < textDistanceY.Length; i++)
            {
                textDistanceY[i] = yBase + i * Y_INTERVAL;
            }
            volumeLeftViewArrayList[volumeLeftIndex].SetTextDistanceY(textDistanceY[volumeLeftIndex]);
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            // The last argument tells the view whether the screen is in bladder freeze mode.
            volumeLeftViewArrayList[volumeLeftIndex].StartVolumeLeft(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues, (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE));
            // StopVolumeLeft refills the palette with two colours, so after a stop only indices 0
            // and 1 find a colour.
            volumeLeftViewArrayList[volumeLeftIndex].SetVolumeLeftColor(colors_volumeLeft[volumeLeftIndex]);
            volumeLeftOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Removes every left line and restores the two-colour palette, yellow then green.
        /// volumeLeftIndex and isImportVolumeLeft are left unchanged.
        /// </summary>
        public void StopVolumeLeft()
        {
            volumeLeftOn = false;
            volumeLeftViewArrayList.Clear();
            colors_volumeLeft.Clear();
            colors_volumeLeft.Add(Color.Yellow);
            colors_volumeLeft.Add(ColorTranslator.FromHtml("#84fc5d"));
            mUsImageFull.us_image_full.Invalidate();
        }

        private void DrawVolumeLeft(object sender, PaintEventArgs e)
        {
            // Imported lines are drawn even when volumeLeftOn is false, which is the case for
            // imports that are not AI measures.
            if (!volumeLeftOn && !isImportVolumeLeft)
            {
                return;
            }

            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            for (int i = 0; i < volumeLeftViewArrayList.Count; i++)
            {
                volumeLeftViewArrayList[i].OnDraw(e, matrixValues, cmPerPx);
            }
        }

        /// <summary>
        /// Example: lines of 3.2 and 4.1 give "bladderL1length 3.2cm_bladderL2length 4.1cm". The
        /// number text is whatever GetReportDistance returns.
        /// </summary>
        public String GetReportVolumeLeft()
        {
            string volumeLeft = "N";
            if (volumeLeftViewArrayList.Count == 0)
            {
                return volumeLeft;
            }
            volumeLeft = "";
            for (int i = 0; i < volumeLeftViewArrayList.Count; i++)
            {
                int idx = i + 1;
                String report = "bladderL" + idx + "length " + volumeLeftViewArrayList[i].GetReportDistance() + "cm";
                if (volumeLeft.Length > 0)
                {
                    volumeLeft += "_" + report;
                }
                else
                {
                    volumeLeft = report;
                }
            }

            return volumeLeft;
        }

        public void SetVolumeLeftIndex(int volumeLeftIndex)
        {
            this.volumeLeftIndex = volumeLeftIndex;
        }

        public int GetVolumeLeftIndex()
        {
            return volumeLeftIndex;
        }

        /// <summary>
        /// Rebuilds a left line from stored end points instead of a live start. It uses
        /// textDistanceY as left by the last start call and does not copy the matrix.
        /// </summary>
        public void StartImportVolumeLeft(int idx, int p1x, int p1y, int p2x, int p2y, string distance, int color, bool AIMeasure)
        {
            int R = 0;
            int G = 0;
            int B = 0;
            // The colour is packed as 0xRRGGBB, and the top byte is ignored. Example: 0x84FC5D
            // gives R 132, G 252, B 93. FromArgb with three values makes the colour fully opaque.
            R = (color & 0xff0000) >> 16;
            G = (color & 0x00ff00) >> 8;
            B = (color & 0x0000ff);
            volumeLeftView = new VolumeLeftView();
            volumeLeftViewArrayList.Add(volumeLeftView);
            volumeLeftViewArrayList[volumeLeftIndex].Init();
            volumeLeftViewArrayList[volumeLeftIndex].SetDistanceTextNum((volumeLeftIndex + 1).ToString());
            volumeLeftViewArrayList[volumeLeftIndex].SetTextDistanceY(textDistanceY[volumeLeftIndex]);
            volumeLeftViewArrayList[volumeLeftIndex].StartImportVolumeLeft(mUsImageFull.pictureBox_object_bg.Width,
                mUsImageFull.pictureBox_object_bg.Height, p1x,
                p1y, p2x, p2y, (mUIFeature.GetScreenMode()
                                == UIFeature.ScreenMode.MODE_BLADDER_FREEZE));
            volumeLeftViewArrayList[volumeLeftIndex].SetVolumeLeftColor(Color.FromArgb(R, G, B));
            // Import always sets isImportVolumeLeft, so the line is drawn. volumeLeftOn is set
            // only for AI measures.
            isImportVolumeLeft = true;
            if (AIMeasure)
            {
                volumeLeftOn = true;
            }
            else
            {
                volumeLeftOn = false;
            }
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Right-side twin of StartVolumeLeft. volumeRightIndex must name the position the new item
        /// will take, and it also picks the label, row and colour. It rebuilds the same
        /// textDistanceY table that the left side uses.
        /// </summary>
        public void StartVolumeRight()
        {
            volumeRightView = new VolumeRightView();
            volumeRightViewArrayList.Add(volumeRightView);
            volumeRightViewArrayList[volumeRightIndex].Init();
            volumeRightViewArrayList[volumeRightIndex].SetDistanceTextNum((volumeRightIndex + 1).ToString());
            float yBase = mUsImageFull.pictureBox_object_bg.Height * 0.6f;
            for (int i = 0; i < textDistanceY.Length; i++)
            {
                textDistanceY[i] = yBase + i * Y_INTERVAL;
            }
            volumeRightViewArrayList[volumeRightIndex].SetTextDistanceY(textDistanceY[volumeRightIndex]);
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            volumeRightViewArrayList[volumeRightIndex].StartVolumeRight(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues, (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE));
            volumeRightViewArrayList[volumeRightIndex].SetVolumeRightColor(colors_volumeRight[volumeRightIndex]);
            volumeRightOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Clears all right lines and restores the right palette, magenta then green.
        /// </summary>
        public void StopVolumeRight()
        {
            volumeRightOn = false;
            volumeRightViewArrayList.Clear();
            colors_volumeRight.Clear();
            colors_volumeRight.Add(Color.Magenta);
            colors_volumeRight.Add(Color.Green);
            mUsImageFull.us_image_full.Invalidate();
        }

        private void DrawVolumeRight(object sender, PaintEventArgs e)
        {
            if (!volumeRightOn && !isImportVolumeRight)
            {
                return;
            }

            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            for (int i = 0; i < volumeRightViewArrayList.Count; i++)
            {
                volumeRightViewArrayList[i].OnDraw(e, matrixValues, cmPerPx);
            }
        }

        /// <summary>
        /// Same format as the left report, with a "bladderR" prefix; it returns "N" when there are
        /// no right lines.
        /// </summary>
        public String GetReportVolumeRight()
        {
            string volumeRight = "N";
            if (volumeRightViewArrayList.Count == 0)
            {
                return volumeRight;
            }
            volumeRight = "";
            for (int i = 0; i < volumeRightViewArrayList.Count; i++)
            {
                int idx = i + 1;
                String report = "bladderR" + idx + "length " + volumeRightViewArrayList[i].GetReportDistance() + "cm";
                if (volumeRight.Length > 0)
                {
                    volumeRight += "_" + report;
                }
                else
                {
                    volumeRight = report;
                }
            }

            return volumeRight;
        }

        /// <summary>
        /// Right-side twin of StartImportVolumeRight's left counterpart: it unpacks the 0xRRGGBB
        /// colour, places the label from textDistanceY and draws whenever imported.
        /// </summary>
        public void StartImportVolumeRight(int idx, int p1x, int p1y, int p2x, int p2y, string distance, int color,
            bool AIMeasure)
        {
            int R = 0;
            int G = 0;
            int B = 0;
            R = (color & 0xff0000) >> 16;
            G = (color & 0x00ff00) >> 8;
            B = (color & 0x0000ff);
            volumeRightView = new VolumeRightView();
            volumeRightViewArrayList.Add(volumeRightView);
            volumeRightViewArrayList[volumeRightIndex].Init();
            volumeRightViewArrayList[volumeRightIndex].SetDistanceTextNum((volumeRightIndex + 1).ToString());
            volumeRightViewArrayList[volumeRightIndex].SetTextDistanceY(textDistanceY[volumeRightIndex]);
            volumeRightViewArrayList[volumeRightIndex].StartImportVolumeRight(
                mUsImageFull.pictureBox_object_bg.Width
                , mUsImageFull.pictureBox_object_bg.Height,
                p1x, p1y, p2x, p2y, (mUIFeature.GetScreenMode()
                                     == UIFeature.ScreenMode.MODE_BLADDER_FREEZE));
            volumeRightViewArrayList[volumeRightIndex].SetVolumeRightColor(Color.FromArgb(R, G, B));
            isImportVolumeRight = true;
            if (AIMeasure)
            {
                volumeRightOn = true;
            }
            else
            {
                volumeRightOn = false;
            }
            mUsImageFull.us_image_full.Invalidate();
        }

        public void SetVolumeRightIndex(int volumeRightIndex)
        {
            this.volumeRightIndex = volumeRightIndex;
        }

        public int GetVolumeRightIndex()
        {
            return volumeRightIndex;
        }

        public void GetBladderVolumeLorR()
        {
            rightProduct = 0;
            leftProduct = 0;
            if (volumeRightViewArrayList.Count > 0)
            {
                rightProduct = 1;
                for (int i = 0; i < volumeRightViewArrayList.Count; i++)
                {
                    rightProduct *= Convert.ToDouble(volumeRightViewArrayList[i].GetReportDistance());
                }
                commonCallback.OnGetBladderVolR(rightProduct);
            }
            else if (volumeLeftViewArrayList.Count > 0)
            {
                leftProduct = 1;
                for (int i = 0; i < volumeLeftViewArrayList.Count; i++)
                {
                    leftProduct *= Convert.ToDouble(volumeLeftViewArrayList[i].GetReportDistance());
                }
                commonCallback.OnGetBladderVolL(leftProduct);
            }
        }

        public void ToggleBladderVolume(bool status)
        {
            bladderVolOn = status;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Stores the volume text for display; it is not parsed here.
        /// </summary>
        public void SetBladderVol(String bladderVol)
        {
            this.bladderVol = bladderVol;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Returns "N" for null, empty or exactly "0.000"; other ways of writing zero pass through.
        /// Example: "125.300" becomes the bladder_vol resource text, a space, "125.300cm³".
        /// </summary>
        public String GetReportBladderVol()
        {
            string bladder = "N";
            if (bladderVol == "0.000" || string.IsNullOrEmpty(bladderVol))
            {
                return bladder;
            }
            bladder = (Properties.Resources.bladder_vol + " " + bladderVol) + "cm³";
            return bladder;
        }

        /// <summary>
        /// The 20-pixel font and lime-green brush created here are the ones DrawPWScaleValue uses
        /// for its range text.
        /// </summary>
        private void InitPWMeasure()
        {
            pwMeasureView.Init();
            pwPaint = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            pwPaintBrush = new SolidBrush(Color.LimeGreen);
        }

        /// <summary>
        /// Starts the PW measure view with timing read from the native library. In PW mode it reads
        /// PRF, maximum speed and frame rate. In any other mode it passes the true M-mode flag,
        /// B-mode frame rate and M-mode PRF. A second call while the view is on is ignored.
        /// </summary>
        public void StartPWMeasure()
        {
            if (pwMeasureOn) return;
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                pwMeasureView.SetCFmodePRF(LibManager.libDalvovikGetParam(3, 10));
                pwMeasureView.SetPWMaxSpeed(LibManager.libGetPWMaxSpeed());
                pwMeasureView.SetPWFPS(LibManager.libGetPWFPS());
            }
            else
            {
                pwMeasureView.SetTrueMmode(IsTrueMmode);
                pwMeasureView.SetBmodeFrameRate(LibManager.libDalvovikGetParam(0, 13));
                pwMeasureView.SetMmodePRF(LibManager.libDalvovikGetParam(1, 10));
            }

            pwMeasureView.StartMeasure(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height,
                matrixValues);
            pwMeasureOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Hides PW drawing and turns off every PW tool flag, but keeps the measures held by
        /// pwMeasureView. ClearPWMeasure is the call that removes them.
        /// </summary>
        public void StopPWMeasure()
        {
            pwMeasureOn = false;
            pwScaleValueOn = false;
            pwMeasureRPEOn = false;
            pwMeasurePIOn = false;
            pwMeasureVTIOn = false;
            pwMeasureEARatioOn = false;
            pwVMaxOn = false;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Full reset: flags off, scale views removed with their index set to -1, all measures
        /// removed, and touch mode back to NONE.
        /// </summary>
        public void ClearPWMeasure()
        {
            StopPWMeasure();
            StopPWScaleValue();
            pwMeasureView.RemoveAllMeasures();
            mode = TouchMode.NONE;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Shows or hides the PW measures and scale values together without changing their data, so
        /// hiding and then showing brings back the same marks.
        /// </summary>
        public void SetVisible(bool _visible)
        {
            pwScaleValueOn = _visible;
            pwMeasureOn = _visible;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// The diameter is passed on only while the PI tool is active; otherwise it is dropped.
        /// </summary>
        public void SetDiameter(float diameter)
        {
            if (!pwMeasurePIOn)
            {
                return;
            }

            pwMeasureView.SetDiameter(diameter);
            mUsImageFull.us_image_full.Invalidate();
        }

        private void DrawPWMeasure(object sender, PaintEventArgs e)
        {
            if (!pwMeasureOn)
            {
                return;
            }
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            // The picture height is passed as well, which the view receives in addition to the
            // transform and scale.
            pwMeasureView.OnDraw(e, matrixValues, cmPerPx, mUsImageFull.pictureBox_object_bg.Height);
        }

        /// <summary>
        /// Draws the active PW tool overlay. Only one tool is drawn per paint, in the priority PI,
        /// RPE, VTI, then E/A ratio. Unlike the other handlers, this one has no general on-flag
        /// check; only the scale check and the tool flags gate it.
        /// </summary>
        private void DrawPWMeasureTool(object sender, PaintEventArgs e)
        {
            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            if (pwMeasurePIOn)
            {
                pwMeasureView.onDrawMeasurePI(e, matrixValues);
            }
            else if (pwMeasureRPEOn)
            {
                pwMeasureView.onDrawMeasureRPE(e, matrixValues);
            }
            else if (pwMeasureVTIOn)
            {
                pwMeasureView.onDrawMeasureVTI(e, matrixValues);
            }
            else if (pwMeasureEARatioOn)
            {
                pwMeasureView.onDrawMeasureEARatio(e, matrixValues);
            }
        }

        public void SetPwScaleValueIndex(int pwScaleValueIndex)
        {
            this.pwScaleValueIndex = pwScaleValueIndex;
        }

        public int GetPwScaleValueIndex()
        {
            return pwScaleValueIndex;
        }

        /// <summary>
        /// Adds a scale marker at pwScaleValueIndex, which must equal the list count before the add
        /// (0 or 1). An index above 1 is pulled back to 1 and nothing is added, so at most two
        /// markers exist. StopPWScaleValue leaves the index at -1, so it must be set again before
        /// the next start. pwScaleValueOn is not set here.
        /// </summary>
        public void StartPWScaleValue()
        {
            if (pwScaleValueIndex > 1)
            {
                pwScaleValueIndex = 1;
                return;
            }

            pwScaleValueView = new PWScaleValueView();
            pwScaleValueViewArrayList.Add(pwScaleValueView);
            pwScaleValueViewArrayList[pwScaleValueIndex].Init();
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            // The baseline setting is a percentage of height measured from the bottom, or from the
            // top when reversed. Example: height 400 and baseline 25 give yBase 300, or 100 when
            // reversed.
            float yBase = mUsImageFull.pictureBox_object_bg.Height *
                          (1 - LibManager.libGetBaselinePWmode() / 100.0f);
            if (LibManager.libGetBaselineReversePWmode())
            {
                yBase = mUsImageFull.pictureBox_object_bg.Height *
                        (LibManager.libGetBaselinePWmode() / 100.0f);
            }
            // ((?-Height/2)/(Height/cm_per_sec*2))*cm_per_sec*2
            float yCoor = yBase - mUsImageFull.pictureBox_object_bg.Height / 2.0f;
            // The colour bar speed is doubled to get the full speed span shown across the image
            // height, and cmPerpxY is pixels per speed unit. Example: height 400 and speed 50 give
            // a span of 100 and 4 px per unit. With yBase 300, yCoor is 100 and the starting value
            // is 25. Reversed, yCoor is -100 and is negated back to 25.
            float scaleSpeed = presentOrPastValueHelper.getColorBarSpeedValue(usImgType) * 2;
            float cmPerpxY = mUsImageFull.pictureBox_object_bg.Height / scaleSpeed;
            float scaleValue = (LibManager.libGetBaselineReversePWmode() ? -yCoor : yCoor) / cmPerpxY;
            pwScaleValueViewArrayList[pwScaleValueIndex].StartPWScaleValue(
                mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues,
                scaleValue
            );
            mUsImageFull.us_image_full.Invalidate();
        }

        public void StopPWScaleValue()
        {
            pwScaleValueOn = false;
            pwScaleValueViewArrayList.Clear();
            pwScaleValueIndex = -1;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Draws every scale marker. When exactly two exist, it also draws their absolute
        /// difference with two decimals, in the invariant culture, near the bottom-right corner,
        /// 260 px in from the right and just above the record icon.
        /// </summary>
        private void DrawPWScaleValue(object sender, PaintEventArgs e)
        {
            if (!pwScaleValueOn) return;

            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0) return;

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            for (int i = 0; i < pwScaleValueViewArrayList.Count; i++)
            {
                pwScaleValueViewArrayList[i].OnDraw(e, matrixValues, cmPerPx);
            }

            if (pwScaleValueViewArrayList.Count == 2)
            {
                float diff = Math.Abs(
                    pwScaleValueViewArrayList[0].GetScaleValue() - pwScaleValueViewArrayList[1].GetScaleValue());
                Graphics graphics = e.Graphics;
                graphics.DrawString("Range: " + String.Format(CultureInfo.InvariantCulture, "{0:F2}", diff) + " " +
                                    Properties.Resources.unit_cm_per_s,
                    pwPaint, pwPaintBrush,
                    mUsImageFull.pictureBox_object_bg.Width - 260,
                    mUsImageFull.pictureBox_object_bg.Height - pwMeasureView.iconSize_record - 15f
                );
            }
        }

        /// <summary>
        /// Starts a single VMax marker, placed at the same baseline-derived speed as a new scale
        /// marker (see the worked example above). A second call while it is on is ignored.
        /// </summary>
        public void StartPWVMax()
        {
            if (pwVMaxOn)
            {
                return;
            }

            pwVMaxView = new PWVMaxView();
            pwVMaxView.Init();
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            float yBase = mUsImageFull.pictureBox_object_bg.Height *
                          (1 - LibManager.libGetBaselinePWmode() / 100.0f);
            if (LibManager.libGetBaselineReversePWmode())
            {
                yBase = mUsImageFull.pictureBox_object_bg.Height *
                        (LibManager.libGetBaselinePWmode() / 100.0f);
            }

            // ((?-Height/2)/(Height/cm_per_sec*2))*cm_per_sec*2
            float yCoor = yBase - mUsImageFull.pictureBox_object_bg.Height / 2.0f;
            float scaleSpeed = presentOrPastValueHelper.getColorBarSpeedValue(usImgType) * 2;
            float cmPerpxY = mUsImageFull.pictureBox_object_bg.Height / scaleSpeed;
            float scaleValue = (LibManager.libGetBaselineReversePWmode() ? -yCoor : yCoor) / cmPerpxY;
            pwVMaxView.StartPWVMax(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height,
                matrixValues, scaleValue);
            pwVMaxOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }
    } // UsImageView
} // namespace Ultrasound
