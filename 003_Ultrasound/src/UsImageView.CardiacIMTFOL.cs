/*
 * Draws and manages overlays on the ultrasound image control: the PW time scale on a strip bitmap,
 * a centre-line depth scale, cardiac length and area markers, two IMT polygons and FOL distance
 * pairs. The measure paint handlers share one path: return unless a live flag (or, for most, an
 * imported flag) is set, get the cm-per-pixel scale and stop on zero, copy the nine Matrix values
 * into the shared matrixValues field, then pass all three to the view's OnDraw. Start and stop
 * methods set those flags; most also add or remove views in totalMeasureArrayList, call
 * resetAllMeasureCoordinateY and invalidate us_image_full so the next paint shows the change.
 * Cardiac inputs go into CardiacEntity, and calculateCardiacVal recomputes the derived values and
 * reports them. OB notifications are deduplicated per image type in lastNotifiedOBState before
 * they reach commonCallback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Ultrasound.Constant;
using Cardiac = Ultrasound.Constant.AppConstant;
using Ultrasound.CustomView;
using Ultrasound.Sources.CustomView;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UsImageView : System.Windows.Forms.UserControl, CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        /// <summary>
        /// Draws a seconds ruler across the whole bitmap width, where column x stands for PW sample
        /// currentPWIdx + x. For example, with 50 samples per second and currentPWIdx 75, column 25
        /// (sample 100) gets a long tick labelled "2s", column 0 (sample 75) gets a half tick
        /// labelled "1.5s", and the tenth ticks fall where the remainder is 5, 10, 15, 20, 30, 35,
        /// 40 or 45.
        /// </summary>
        public void drawTimeInfo(Bitmap bmp)
        {
            // The Graphics object is disposed when the loop ends, so every tick is drawn inside
            // this one using block.
            using (Graphics g = Graphics.FromImage(bmp))
            for (int x = 0; x < bmp.Width; x++)
            {
                // The rate is read again on every column. A rate of zero or less ends the loop,
                // which keeps the integer modulo and division below from dividing by zero.
                if (LibManager.libGetPWFPS() <= 0)
                {
                    break;
                }
                // This is an integer remainder stored as a float, so the equality tests below
                // compare exact whole numbers. With a negative sample index, C# keeps the sign of
                // the dividend, so the remainder is zero or negative.
                float length = (currentPWIdx + x) % LibManager.libGetPWFPS();
                if (length == 0)
                {
                    using Pen p_s = new Pen(Color.White, 6);
                    using Font font_s = new Font("微軟正黑體", 20);
                    using Brush brush_s = new SolidBrush(Color.White);
                    // Whole-second mark: a 6px-wide tick 20px tall.
                    g.DrawLine(p_s, x, 0, x, 20);
                    int sec = (currentPWIdx + x) / LibManager.libGetPWFPS();
                    if (sec >= 0)
                    {
                        // The label is moved 10px left to centre it on the tick. The exception is
                        // sample 0, whose "0s" stays at x so it starts at the left edge.
                        g.DrawString(sec + "s", font_s, brush_s, x - ((currentPWIdx + x) == 0 ? 0 : 10), 13);
                    }
                }
                // The half-second mark uses integer division. With an odd rate such as 25, 25 / 2
                // is 12, so the mark is drawn at remainder 12.
                if (length == LibManager.libGetPWFPS() / 2)
                {
                    using Pen p = new Pen(Color.White, 3);
                    using Font font = new Font("微軟正黑體", 10);
                    using Brush brush = new SolidBrush(Color.White);
                    g.DrawLine(p, x, 0, x, 14);
                    // Float division, so the label shows a fractional time such as "1.5s". A
                    // negative time still gets its tick but no label.
                    float sec = (float)(currentPWIdx + x) / (float)LibManager.libGetPWFPS();
                    if (sec >= 0)
                    {
                        g.DrawString(sec + "s", font, brush, x - 10, 13);
                    }
                }
                // Tenth-second ticks at k * rate / 10 for k = 1 to 9, without 5, because the half
                // mark already covers it. Integer division rounds these positions down. With a
                // rate of 48 they fall at 4, 9, 14, 19, 28, 33, 38 and 43.
                if (length == LibManager.libGetPWFPS() / 10 || length == 2 * LibManager.libGetPWFPS() / 10 || length == 3 * LibManager.libGetPWFPS() / 10 ||
                    length == 4 * LibManager.libGetPWFPS() / 10 || length == 6 * LibManager.libGetPWFPS() / 10 || length == 7 * LibManager.libGetPWFPS() / 10 ||
                    length == 8 * LibManager.libGetPWFPS() / 10 || length == 9 * LibManager.libGetPWFPS() / 10)
                {
                    using Pen p = new Pen(Color.White, 3);
                    using Font font = new Font("微軟正黑體", 10);
                    using Brush brush = new SolidBrush(Color.White);
                    g.DrawLine(p, x, 0, x, 8);
                }
            }
        }
        /// <summary>
        /// Starting a scan clears both the pause flag and the PW slide flag. Stopping a scan sets
        /// both.
        /// </summary>
        public void OnScanStarted()
        {
            bPause_on = false;
            bPWSlide_on = false;
        }
        public void OnScanStopped()
        {
            bPause_on = true;
            bPWSlide_on = true;
        }
        public void OnPWSlideStarted()
        {
            bPWSlide_on = true;
        }
        public void OnPWSlideClosed()
        {
            bPWSlide_on = false;
        }
        /// <summary>
        /// Returns true only for the seven probe type codes listed below. Any other value from
        /// libGetProbeType gives false.
        /// </summary>
        private bool IsPhaseArray()
        {
            bool isPhaseArray = false;
            int probeType = LibManager.libGetProbeType();
            if (probeType == 33 || probeType == 34 || probeType == 35 || probeType == 291 || probeType == 292 ||
                    probeType == 295 || probeType == 356)
            {
                isPhaseArray = true;
            }
            return isPhaseArray;
        }

        public void IsCarotidROI(bool isCarotid)
        {
            this.isCarotid = isCarotid;
        }

        /// <summary>
        /// True only when the library reports color (MODE_C) or power (MODE_PD) mode. The mode is
        /// read up to twice.
        /// </summary>
        private bool CmodeOrPDmode()
        {
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_C || LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends an OB fetal-age update only when it differs from the last one sent for the same
        /// image type and OB type. The state key is the parsed usImgType plus obType, e.g. "1_5".
        /// The compared value joins the five fields with "|", writing "---" for any null.
        /// </summary>
        private void notifyOBFetalAgeChanged(int obType, String ageWD, String ageW, String value, String edd)
        {
            if (commonCallback == null)
            {
                return;
            }

            // int.Parse throws a FormatException if usImgType is not an integer string. Parsing
            // also makes "01" and "1" give the same key.
            int appModeInt = int.Parse(usImgType, System.Globalization.CultureInfo.InvariantCulture);
            String stateKey = appModeInt + "_" + obType;
            String stateVal = String.Join("|", new String[] { obType.ToString(CultureInfo.InvariantCulture),
                ageWD ?? "---", ageW ?? "---", value ?? "---", edd ?? "---" });
            String lastVal;
            // Ordinal comparison: a repeat of the exact same joined text is dropped, so repeated
            // repaints do not flood the callback.
            if (lastNotifiedOBState.TryGetValue(stateKey, out lastVal) && System.String.Equals(lastVal, stateVal, System.StringComparison.Ordinal))
            {
                return;
            }
            // The state is stored before the callback runs, so if the callback triggers this
            // method again with the same values, that call returns early.
            lastNotifiedOBState[stateKey] = stateVal;

            // The callback gets the raw values, nulls included. The "---" placeholders are used
            // only in the comparison string.
            commonCallback.onOBFetalAgeChanged(obType, new String[] { obType.ToString(CultureInfo.InvariantCulture), ageWD, ageW, value, edd });
        }

        /// <summary>
        /// Works like notifyOBFetalAgeChanged for the canine HD/BD type, but dedupes on entries 3,
        /// 1, 8 and 6 of fetalAge only. The array therefore needs at least nine entries, and a
        /// change in any other entry alone does not produce a new notification.
        /// </summary>
        private void notifyOBCanineHDBDChanged(String[] fetalAge)
        {
            if (commonCallback == null)
            {
                return;
            }

            int appModeInt = int.Parse(usImgType, System.Globalization.CultureInfo.InvariantCulture);
            String stateKey = appModeInt + "_" + AppConstant.OB_CANINE_HD_BD;
            String stateVal = String.Join("|", new object[] { AppConstant.OB_CANINE_HD_BD,
                fetalAge[3] ?? "---", fetalAge[1] ?? "---", fetalAge[8] ?? "---", fetalAge[6] ?? "---" });
            String lastVal;
            if (lastNotifiedOBState.TryGetValue(stateKey, out lastVal) && System.String.Equals(lastVal, stateVal, System.StringComparison.Ordinal))
            {
                return;
            }
            lastNotifiedOBState[stateKey] = stateVal;

            // The whole array is forwarded, not just the four entries used in the comparison.
            commonCallback.onOBFetalAgeChanged(AppConstant.OB_CANINE_HD_BD, fetalAge);
        }

        /// <summary>
        /// Until this is called, commonCallback is null and both OB notify methods return without
        /// doing anything.
        /// </summary>
        public void initCommonCallback(CommonCallback _Callback)
        {
            this.commonCallback = _Callback;
        }
        /// <summary>
        /// Copied once when the type is initialised. If MainActivity2.mUIFeature is later set to
        /// another object, this field still holds the first one.
        /// </summary>
        static UIFeature mUIFeature = MainActivity2.mUIFeature;
        /// <summary>
        /// 影像編輯狀態，影格Looping時會禁止使用者操作
        /// </summary>
        public static bool bIsEditting = false;

        private static int Y_INTERVAL = 50; // 新的測量項目依據當前設定Y軸間距
        private static int Y_Base = 90;

        /// <summary>
        /// These flags are static, so every UsImageView instance shares and sees the same value.
        /// </summary>
        public static bool mirrorOn = false;
        public static bool isShowTrackerBar = false;
        public static bool isClickedByTrackerBarArrow = false;

        /// <summary>
        /// DrawCenterLine draws only while this flag is true.
        /// </summary>
        public void CenterLineStatus(bool isCenterLineON)
        {
            this.isCenterLineOn = isCenterLineON;
        }
        /// <summary>
        /// Draws a depth scale down the image centre: one tick group per centimetre from the first
        /// visible mark, with spacing from GetPxPerCm and position from the Matrix translation and
        /// scale. The number of sub-ticks depends on depth: quarters below 4, thirds at 4, and one
        /// half tick at 5 or more, where the ticks are shorter (20px instead of 32px).
        /// </summary>
        private void DrawCenterLine(object sender, PaintEventArgs e)
        {
            if (isCenterLineOn)
            {
                Graphics g = e.Graphics;
                Brush br = new SolidBrush(Color.White);
                Pen p = new Pen(Color.White, 3);
                float[] matrixValues = new float[9];
                for (int idx = 0; idx < 9; idx++)
                {
                    matrixValues[idx] = Matrix.getValues(idx);
                }
                // This chained assignment also writes the image's X location into the local copy
                // at MTRANS_X, so the horizontal offset comes from us_image and not from the
                // matrix.
                float fOffsetX = matrixValues[Matrix.MTRANS_X] = us_image.Location.X;

                float fScale = matrixValues[Matrix.MSCALE_X];
                int fOffsetY = (int)(matrixValues[Matrix.MTRANS_Y]);
                float fScaleY = matrixValues[Matrix.MSCALE_Y];

                int nPixelPerCm = (int)GetPxPerCm();
                float nLowerY = mUsImageFull.pictureBox_object_bg.Size.Height;
                int y = 0;
                int nRSign = 1;

                // The scale starts at the probe arc's centre row (origin Y plus radius in pixels),
                // scaled vertically to screen pixels.
                float yCenter = LibManager.libGetOriginYPx() + LibManager.libGetRPx();
                int nCenterHeight = (int)(yCenter * fScaleY);

                if (mirrorUpDownOn)
                {
                    // When mirrored up/down, the spacing becomes negative and the ticks point
                    // upward (nRSign -1), so the scale runs from bottom to top.
                    nRSign = -1;
                    nPixelPerCm = -Math.Abs(nPixelPerCm);
                    if (fOffsetY > 0)
                    {
                        // Computes R − R·cos(theta), divided by 10, from the probe radius and
                        // angle. The starting row is then that fraction of the depth measured down
                        // the image height from the offset.
                        double sinTheta = (LibManager.libGetProbeRadius_Ex() - LibManager.libGetProbeRadius_Ex()
                                * Math.Cos(LibManager.libGetTheta())) / 10.0;
                        y = fOffsetY + (int)(us_image.Height * (LibManager.libGetDepth() - sinTheta)
                                / LibManager.libGetDepth());
                    }
                    else
                    {
                        fOffsetY = -fOffsetY;
                        // C# keeps the dividend's sign in %. For example, with spacing −100 and
                        // offset 250: 250 % −100 is 50, y becomes −50, |−50 % −100| is 50, and
                        // then the centre height is added.
                        y = nPixelPerCm + Math.Abs(fOffsetY % nPixelPerCm);
                        y = Math.Abs(y % nPixelPerCm) + nCenterHeight;
                        // Adding the negative spacing moves the start up one centimetre at a time
                        // until it is inside the lower edge of the background box.
                        while (y > nLowerY)
                        {
                            y = y + nPixelPerCm;
                        }
                    }
                }
                else
                {
                    if (fOffsetY > 0)
                    {
                        // Image shifted down: the first mark is at the offset plus the centre
                        // height.
                        y = fOffsetY + nCenterHeight;
                    }
                    else
                    {
                        fOffsetY = -fOffsetY;
                        // Image scrolled up: the start wraps into the first centimetre. For
                        // example, spacing 100, offset −250 and centre 300 give 100 − 50 + 300 =
                        // 350, and 350 % 100 = 50 px.
                        y = nPixelPerCm - fOffsetY % nPixelPerCm + nCenterHeight;
                        y = y % nPixelPerCm;
                    }
                }
                // At most depth + 1 tick groups are drawn. The loop also stops earlier once the
                // next mark leaves the visible area.
                for (int i = 0; i <= LibManager.libGetDepth(); i++)
                {
                    int nWidth = LibManager.libGetImageWidthPx();
                    // The X position is half the library image width, scaled, plus the horizontal
                    // offset taken from us_image.
                    float x = (nWidth / 2) * fScale + fOffsetX;
                    if (LibManager.libGetDepth() < 5)
                    {
                        g.DrawLine(p, x, y, x, y + 32 * nRSign);
                        if (LibManager.libGetDepth() < 4)
                        {
                            g.DrawLine(p, x, y + nPixelPerCm * 0.25f, x, y + nPixelPerCm * 0.25f + 32 * nRSign);
                            g.DrawLine(p, x, y + nPixelPerCm * 0.5f, x, y + nPixelPerCm * 0.5f + 32 * nRSign);
                            g.DrawLine(p, x, y + nPixelPerCm * 0.75f, x, y + nPixelPerCm * 0.75f + 32 * nRSign);
                        }
                        else
                        {
                            g.DrawLine(p, x, y + nPixelPerCm * 0.333f, x, y + nPixelPerCm * 0.333f + 32 * nRSign);
                            g.DrawLine(p, x, y + nPixelPerCm * 0.667f, x, y + nPixelPerCm * 0.667f + 32 * nRSign);
                        }
                    }
                    else
                    {
                        g.DrawLine(p, x, y, x, y + 20 * nRSign);
                        g.DrawLine(p, x, y + nPixelPerCm * 0.5f, x, y + nPixelPerCm * 0.5f + 20 * nRSign);
                    }
                    y = y + nPixelPerCm;

                    if (mirrorUpDownOn)
                    {
                        // When mirrored, drawing stops once the next mark is above the scaled top
                        // space. Otherwise it stops once the mark passes the lower edge.
                        if (y < mUsImageFull.scaledTopSpace_height)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (y > nLowerY)
                        {
                            break;
                        }
                    }
                }
            }

        }
        #region 心臟參數
        /// <summary>
        /// Draws the end-diastolic length marker, whether it is being measured now or was imported.
        /// Nothing is drawn until a nonzero cm-per-pixel scale is available.
        /// </summary>
        public void DrawCardiacEDLength(object sender, PaintEventArgs e)
        {
            if (!cardiacEDLengthOn && !isImportCardiacEDLength)
            {
                return;
            }

            double cmPerPx = GetCmPerPx(e);
            if (cmPerPx == 0)
            {
                return;
            }
            // matrixValues is a shared field that each paint handler refills before drawing, so
            // every view gets the current pan and zoom.
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            cardiacEDLengthView.OnDraw(e, matrixValues, cmPerPx);
        }
        /// <summary>
        /// Same path as the ED length draw, for the end-systolic length view.
        /// </summary>
        public void DrawCardiacESLength(object sender, PaintEventArgs e)
        {
            if (!cardiacESLengthOn && !isImportCardiacESLength)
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
            cardiacESLengthView.OnDraw(e, matrixValues, cmPerPx);
        }
        /// <summary>
        /// Same path, for the end-diastolic area view.
        /// </summary>
        public void DrawCardiacEDArea(object sender, PaintEventArgs e)
        {
            if (!cardiacEDAreaOn && !isImportCardiacEDArea)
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
            cardiacEDAreaView.OnDraw(e, matrixValues, cmPerPx);
        }
        /// <summary>
        /// Same path, for the end-systolic area view.
        /// </summary>
        public void DrawCardiacESArea(object sender, PaintEventArgs e)
        {
            if (!cardiacESAreaOn && !isImportCardiacESArea)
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
            cardiacESAreaView.OnDraw(e, matrixValues, cmPerPx);
        }
        /// <summary>
        /// Unlike the other four cardiac draws, there is no imported flag here: only the live LA/AO
        /// flag enables drawing.
        /// </summary>
        public void DrawCardiacLAAORatio(object sender, PaintEventArgs e)
        {
            if (!cardiacLAAORatioOn)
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
            cardiacLAAORatioView.OnDraw(e, matrixValues, cmPerPx);
        }

        /// <summary>
        /// Turns off one cardiac measure. The four ED/ES cases also zero that input in
        /// CardiacEntity and recompute the derived values. LVOT and LA/AO only drop their view. A
        /// type matching no case changes nothing, but the two checks below still run.
        /// </summary>
        public void StopCardiac(int CardiacType)
        {
            switch (CardiacType)
            {
                case (int)Cardiac.EDLength:
                    cardiacEDLengthOn = false;
                    isImportCardiacEDLength = false;
                    CardiacEntity.EDLength = 0;
                    calculateCardiacVal();
                    // Removing the view from the shared measure list and then re-laying out the
                    // text rows closes the gap it left.
                    totalMeasureArrayList.Remove(cardiacEDLengthView);
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case (int)Cardiac.EDArea:
                    cardiacEDAreaOn = false;
                    isImportCardiacEDArea = false;
                    CardiacEntity.EDArea = 0;
                    calculateCardiacVal();
                    totalMeasureArrayList.Remove(cardiacEDAreaView);
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case (int)Cardiac.ESLength:
                    cardiacESLengthOn = false;
                    isImportCardiacESLength = false;
                    CardiacEntity.ESLength = 0;
                    calculateCardiacVal();
                    totalMeasureArrayList.Remove(cardiacESLengthView);
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case (int)Cardiac.ESArea:
                    cardiacESAreaOn = false;
                    isImportCardiacESArea = false;
                    CardiacEntity.ESArea = 0;
                    calculateCardiacVal();
                    totalMeasureArrayList.Remove(cardiacESAreaView);
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case (int)Cardiac.LVOT:
                    cardiacLVOTOn = false;
                    totalMeasureArrayList.Remove(cardiacLVOTView);
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case (int)Cardiac.LAAORatio:
                    cardiacLAAORatioOn = false;
                    totalMeasureArrayList.Remove(cardiacLAAORatioView);
                    resetAllMeasureCoordinateY();
                    mUsImageFull.us_image_full.Invalidate();
                    break;
            }
            // Once all four ED/ES inputs are zero, commonCallback is asked to clear with the
            // Default id.
            if ((CardiacEntity.EDLength == 0) && (CardiacEntity.EDArea == 0) && (CardiacEntity.ESLength == 0) &&
                (CardiacEntity.ESArea == 0))
            {
                commonCallback.EquivalentClearAll(AppConstant.EquivalentClearAllId.Default);
            }
            // Once all six cardiac measures are off, the clear uses the Restore_Dual_Button id
            // instead.
            if (!cardiacEDLengthOn && !cardiacEDAreaOn && !cardiacESLengthOn && !cardiacESAreaOn && !cardiacLVOTOn && !cardiacLAAORatioOn)
            {
                commonCallback.EquivalentClearAll(AppConstant.EquivalentClearAllId.Restore_Dual_Button);
            }
        }

        /// <summary>
        /// Stores the patient values and sets BSA to sqrt(weight × height / 3600). For example, 170
        /// and 65 give sqrt(3.069) ≈ 1.752. calculateCardiacVal then refreshes SI, CO, CI and EF.
        /// </summary>
        public void setCardiacBSA(float height, float weight, float hr)
        {
            cardiacHeight = height;
            cardiacWeight = weight;
            cardiacHR = hr;
            CardiacEntity.BSA = Math.Pow(cardiacWeight * cardiacHeight / 3600, 0.5);
            calculateCardiacVal();
        }
        /// <summary>
        /// Zeroes every measured and derived cardiac value. BSA is kept unless clearBSA is true.
        /// The height, weight and HR fields are not changed.
        /// </summary>
        public void initCardiacEntityVal(bool clearBSA)
        {
            CardiacEntity.EDLength = 0;
            CardiacEntity.EDArea = 0;
            CardiacEntity.EDVolume = 0;
            CardiacEntity.ESLength = 0;
            CardiacEntity.ESArea = 0;
            CardiacEntity.ESVolume = 0;
            CardiacEntity.SV = 0;
            CardiacEntity.CO = 0;
            CardiacEntity.EF = 0;
            CardiacEntity.SI = 0;
            CardiacEntity.CI = 0;
            if (clearBSA)
            {
                CardiacEntity.BSA = 0;
            }
        }
        /// <summary>
        /// Derives volumes with the area-length formula 0.85·A²/L, and then SV, SI, CO, CI and EF,
        /// rounding each to 3 decimals. For example, ED area 30 and length 8 give 95.625, ES area
        /// 15 and length 6 give 31.875, SV is 63.75, and EF is 66.667.
        /// </summary>
        private void calculateCardiacVal()
        {
            // Values within 1e-6 of zero count as missing. This guard keeps the divisions below
            // from producing infinity or NaN.
            double precision = 0.000001;
            if (Math.Abs(CardiacEntity.EDLength - 0) > precision)
            {
                CardiacEntity.EDVolume = (0.85 * Math.Pow(CardiacEntity.EDArea, 2)) / CardiacEntity.EDLength;
                CardiacEntity.EDVolume = Math.Round(CardiacEntity.EDVolume, 3);
            }
            else
            {
                CardiacEntity.EDVolume = 0;
            }
            if (Math.Abs(CardiacEntity.ESLength - 0) > precision)
            {
                CardiacEntity.ESVolume = (0.85 * Math.Pow(CardiacEntity.ESArea, 2)) / CardiacEntity.ESLength;
                CardiacEntity.ESVolume = Math.Round(CardiacEntity.ESVolume, 3);
            }
            else
            {
                CardiacEntity.ESVolume = 0;
            }
            // SV stays 0 unless both volumes are present. It uses the already rounded volumes.
            if (Math.Abs(CardiacEntity.EDVolume - 0) < precision || Math.Abs(CardiacEntity.ESVolume - 0) < precision)
            {
                CardiacEntity.SV = 0;
            }
            else
            {
                CardiacEntity.SV = CardiacEntity.EDVolume - CardiacEntity.ESVolume;
                CardiacEntity.SV = Math.Round(CardiacEntity.SV, 3);
            }
            // SI, CO and CI need all three patient fields. SI and CI divide by the same
            // sqrt(weight × height / 3600) expression computed here from the fields, not by
            // CardiacEntity.BSA. For example, HR 60 gives CO = 63.75 × 60 / 1000 = 3.825.
            if (Math.Abs(cardiacWeight - 0) > precision && Math.Abs(cardiacHeight - 0) > precision && Math.Abs(cardiacHR - 0) > precision)
            {
                CardiacEntity.SI = CardiacEntity.SV / Math.Pow(cardiacWeight * cardiacHeight / 3600, 0.5);
                CardiacEntity.SI = Math.Round(CardiacEntity.SI, 3);
                CardiacEntity.CO = CardiacEntity.SV * cardiacHR / 1000;
                CardiacEntity.CO = Math.Round(CardiacEntity.CO, 3);
                CardiacEntity.CI = CardiacEntity.CO / Math.Pow(cardiacWeight * cardiacHeight / 3600, 0.5);
                CardiacEntity.CI = Math.Round(CardiacEntity.CI, 3);
                CardiacEntity.EF = (CardiacEntity.SV / CardiacEntity.EDVolume) * 100;
                CardiacEntity.EF = Math.Round(CardiacEntity.EF, 3);
            }
            else
            {
                CardiacEntity.SI = 0;
                CardiacEntity.CO = 0;
                CardiacEntity.CI = 0;
                CardiacEntity.EF = 0;
            }
            // EF is recomputed here from EDVolume and SV alone. It therefore ends up set even when
            // the patient fields are missing, and the EF written in the block above is replaced.
            if (Math.Abs(CardiacEntity.EDVolume - 0) > precision && Math.Abs(CardiacEntity.SV - 0) > precision)
            {
                CardiacEntity.EF = (CardiacEntity.SV / CardiacEntity.EDVolume) * 100;
                CardiacEntity.EF = Math.Round(CardiacEntity.EF, 3);
            }
            else
            {
                CardiacEntity.EF = 0;
            }
            // Listeners are told after every recalculation, including when all values became zero.
            eventUsImageViewCardiacValueCallbackHandler();
        }
        #endregion

        #region IMT
        
        /// <summary>
        /// Builds a fresh polygon view for IMT line one or two from imported points and places its
        /// area text at row textRightAreaY[3]. Any other IMTType is ignored. The imported flag is
        /// always set. The live flag follows the global AI IMT measure mode at the time of the
        /// call.
        /// </summary>
        public void StartImportIMTLinePolygon(int IMTType, int idx, List<float> pointXs, List<float> pointYs,
            float startPointX, float startPointY, float measureMousePointX, float measureMousePointY, float area, Color color, bool AIMeasure, bool hideValue)
        {
            switch (IMTType)
            {
                case AppConstant.IMTLineOne:
                    {
                        // Each call replaces the previous view, and the area callback is
                        // subscribed on the new instance.
                        lineIMTOneView = new PolygonView();
                        lineIMTOneView.eventPolygonViewAreaCallbackHandler += PolygonViewArea_Callback;
                        lineIMTOneView.Init(IMTType, false);
                        lineIMTOneView.SetAreaTextNum("");
                        lineIMTOneView.SetTextY(textRightAreaY[3]);
                        lineIMTOneView.StartImportPolygon(Width, Height, pointXs, pointYs, startPointX,
                            startPointY, measureMousePointX, measureMousePointY);

                        lineIMTOneView.SetPolygonColor(color);


                        isImportLineIMTOne = true;
                        if (MainActivity2.mAIMode.bIMT_MEASURE)
                        {
                            lineIMTOneOn = true;
                        }
                        else
                        {
                            lineIMTOneOn = false;
                        }
                        mUsImageFull.us_image_full.Invalidate();
                    }
                    break;
                case AppConstant.IMTLineTwo:
                    {
                        lineIMTTwoView = new PolygonView();
                        lineIMTTwoView.eventPolygonViewAreaCallbackHandler += PolygonViewArea_Callback;
                        lineIMTTwoView.Init(IMTType, false);
                        lineIMTTwoView.SetAreaTextNum("");
                        lineIMTTwoView.SetTextY(textRightAreaY[3]);
                        lineIMTTwoView.StartImportPolygon(Width, Height, pointXs, pointYs, startPointX,
                            startPointY, measureMousePointX, measureMousePointY);
                        lineIMTTwoView.SetPolygonColor(color);

                        isImportLineIMTTwo = true;

                        if (MainActivity2.mAIMode.bIMT_MEASURE)
                        {
                            lineIMTTwoOn = true;
                        }
                        else
                        {
                            lineIMTTwoOn = false;
                        }

                        mUsImageFull.us_image_full.Invalidate();
                    }
                    break;
            }
        }
        /// <summary>
        /// Clears only the flags. The two polygon views stay in their fields, but the IMT draw
        /// methods skip them from now on.
        /// </summary>
        public void StopIMTLine()
        {
            lineIMTOneOn = false;
            isImportLineIMTOne = false;
            lineIMTTwoOn = false;
            isImportLineIMTTwo = false;
        }
        /// <summary>
        /// Draws IMT line one through the shared paint path. The view must already have been
        /// created by StartImportIMTLinePolygon.
        /// </summary>
        private void drawIMTLineOne(object sender, PaintEventArgs e)
        {
            if (!lineIMTOneOn && !isImportLineIMTOne)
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
            lineIMTOneView.OnDraw(e, matrixValues, cmPerPx);
        }
        /// <summary>
        /// Same path, for IMT line two.
        /// </summary>
        private void drawIMTLineTwo(object sender, PaintEventArgs e)
        {
            if (!lineIMTTwoOn && !isImportLineIMTTwo)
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
            lineIMTTwoView.OnDraw(e, matrixValues, cmPerPx);
        }
        #endregion
        #region FOL

        /// <summary>
        /// Adds a new FOL measure at FOLIndex, so FOLIndex must already equal the new entry's
        /// position (Count − 1 after the Add), and it must be a valid index into colors_FOL. It
        /// takes the current matrix, colours the measure from the palette, and registers it in the
        /// shared measure list.
        /// </summary>
        public void startFOL()
        {

            folView = new FOLView();
            folViewArrayList.Add(folView);
            folViewArrayList[FOLIndex].Init();
            folViewArrayList[FOLIndex].SetDistanceTextIdx(FOLIndex + 1);
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            folViewArrayList[FOLIndex].StartMeasure(Width, Height, matrixValues);
            folViewArrayList[FOLIndex].setMeasureColor(colors_FOL[FOLIndex]);
            // If the shared list refuses the measure, the new view is removed again and FOLIndex
            // steps back by one.
            if (!AddMeasure(folViewArrayList[FOLIndex]))
            {
                folViewArrayList.Remove(folView);
                FOLIndex--;
                return;
            }
            FOLOn = true;
            mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Creates an FOL measure from two stored point pairs, using the same FOLIndex rule as
        /// startFOL.
        /// </summary>
        public void startImportFOL(int idx, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y, Color paint)
        {

            folView = new FOLView();
            folViewArrayList.Add(folView);
            folViewArrayList[FOLIndex].Init();
            folViewArrayList[FOLIndex].SetDistanceTextIdx(FOLIndex + 1);
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }
            folViewArrayList[FOLIndex].StartImportMeasure(Width, Height, d1_p1x, d1_p1y, d1_p2x, d1_p2y, d2_p1x, d2_p1y, d2_p2x, d2_p2y);
            folViewArrayList[FOLIndex].setMeasureColor(colors_FOL[FOLIndex]);
            isImportFOL = true;
            // An imported FOL becomes live and editable only on view 1 (the second screen) or 6
            // (the review editor), as the other imports. Otherwise it is only shown.
            FOLOn = usImgType.Equals((1).ToString()) || usImgType.Equals((6).ToString());

            // Here the result of AddMeasure is not checked, so the imported view stays in
            // folViewArrayList even if the shared list refuses it.
            AddMeasure(folViewArrayList[FOLIndex]);
            mUsImageFull.us_image_full.Invalidate();

            resetAllMeasureCoordinateY();
        }

        /// <summary>
        /// Removes every FOL view from the shared measure list and empties the FOL list. It then
        /// resets the palette to three colours in order: colorMaps[3], yellow, magenta. FOLIndex is
        /// not changed here.
        /// </summary>
        public void stopFOL()
        {
            FOLOn = false;
            isImportFOL = false;
            for (int i = 0; i < folViewArrayList.Count; i++)
            {
                totalMeasureArrayList.Remove(folViewArrayList[i]);
            }
            folViewArrayList.Clear();
            colors_FOL.Clear();
            colors_FOL.Add(ColorTranslator.FromHtml(colorMaps[3]));
            colors_FOL.Add(Color.Yellow);
            colors_FOL.Add(Color.Magenta);
            mUsImageFull.us_image_full.Invalidate();
            resetAllMeasureCoordinateY();
        }
        /// <summary>
        /// Draws every FOL view in list order, using one cm-per-pixel value and one matrix snapshot
        /// for all of them.
        /// </summary>
        private void drawFOL(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (!FOLOn && !isImportFOL)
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
            for (int j = 0; j < folViewArrayList.Count; j++)
            {
                folViewArrayList[j].OnDraw(e, matrixValues, cmPerPx);
            }
        }
        #endregion

        /// <summary>
        /// 用於記錄正在使用的測量函示
        /// </summary>
        public void setFOLIndex(int FOLIndex)
        {
            // startFOL and startImportFOL both read this value as the position of the entry they
            // add.
            this.FOLIndex = FOLIndex;
        }

        public int getFOLIndex()
        {
            return FOLIndex;
        }

        /// 重新啟動、啟用預設計算的量測功能項目（目前設定繼續量測：只要是預設計算的量測項目都不運行保保留目前量測結果）
        public bool isNonReEditPresetMeasure()
        {
            // True when any of the preset measures checked below is on, including the cardiac
            // LVOT, LA/AO and FOL flags handled in this file.
            bool isNonReEditPresetMeasure = false;

            if (hipJointOn || obQ1On || obQ2On || obQ3On || obQ4On || CCAStenosisOn || cardiacLVOTOn || cardiacLAAORatioOn || FOLOn || obTCDOn ||
                obIODOn || obOODOn || obCMOn || obTLOn || obFIBOn || obHLOn || obRADOn ||
                obULOn || obLVDOn || obNFOn || obAFSDPOn || obCxLOn || obNTOn || obITOn)
            {
                isNonReEditPresetMeasure = true;
            }

            return isNonReEditPresetMeasure;
        }

        /// <summary>
        /// Disposes the designer component container, which owns timer_long_click, before the base
        /// control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the long-click timer and two picture boxes, the left ruler and us_image. Both
        /// boxes start hidden and transparent, and us_image carries the mouse handlers. The control
        /// is double buffered with a black background.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_long_click = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_ruler_l_side = new System.Windows.Forms.PictureBox();
            this.us_image = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ruler_l_side)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.us_image)).BeginInit();
            this.SuspendLayout();
            // 
            // timer_long_click
            // 
            this.timer_long_click.Tick += new System.EventHandler(this.timer_long_click_Tick);
            // 
            // pictureBox_ruler_l_side
            // 
            this.pictureBox_ruler_l_side.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_ruler_l_side.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_ruler_l_side.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_ruler_l_side.Name = "pictureBox_ruler_l_side";
            this.pictureBox_ruler_l_side.Size = new System.Drawing.Size(35, 600);
            this.pictureBox_ruler_l_side.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_ruler_l_side.TabIndex = 1;
            this.pictureBox_ruler_l_side.TabStop = false;
            this.pictureBox_ruler_l_side.Visible = false;
            // 
            // us_image
            // 
            this.us_image.BackColor = System.Drawing.Color.Transparent;
            this.us_image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.us_image.Location = new System.Drawing.Point(218, 171);
            this.us_image.Name = "us_image";
            this.us_image.Size = new System.Drawing.Size(342, 241);
            this.us_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.us_image.TabIndex = 0;
            this.us_image.TabStop = false;
            this.us_image.Visible = false;
            this.us_image.MouseDown += new System.Windows.Forms.MouseEventHandler(this.us_image_MouseDown);
            this.us_image.MouseMove += new System.Windows.Forms.MouseEventHandler(this.us_image_MouseMove);
            this.us_image.MouseUp += new System.Windows.Forms.MouseEventHandler(this.us_image_MouseUp);
            // 
            // UsImageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pictureBox_ruler_l_side);
            this.Controls.Add(this.us_image);
            this.DoubleBuffered = true;
            this.Name = "UsImageView";
            this.Size = new System.Drawing.Size(800, 600);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ruler_l_side)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.us_image)).EndInit();
            this.ResumeLayout(false);
        }

        public static bool isCopiedToSplit2Screen = false; // 當單螢幕轉成10.1/7吋雙螢幕時，記錄資訊
        public static bool isLoadedToSplit2Screen = false; // 當10.1/7吋雙螢幕編輯後再轉成單螢幕，記錄資訊

        public static bool isDualScrUnfolded = false; // 如果10.1/7吋為雙螢幕，此為旗標

        /// <summary>
        /// Static like the flags above, so all views share these split-screen values.
        /// </summary>
        public static int nIsCopiedToSplit2ScreenDepth_tmp = 0;
        public static float fIsCopiedToSplit2ScreenDepth = 0; // 如果10.1/7吋為雙螢幕且此區有外接螢幕時，依外接螢幕的比例分配

        /// <summary>
        /// The saved focus and multifocus points start at (0, 0) and are shared by all instances.
        /// </summary>
        private static Point focus_point1_copied = new Point();
        private static Point focus_point2_copied = new Point();
        private static Point focus_point3_copied = new Point();
        private static Point multifocus_point1_copied = new Point();
        private static Point multifocus_point2_copied = new Point();
        private static Point multifocus_point3_copied = new Point();

        public static int nB_PW_DuplexFrameSelected = 0;
    }
}
