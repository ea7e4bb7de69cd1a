/*
 * Overlays PW Doppler and M-mode measurement tools on the ultrasound image, places the probe
 * direction marker, and supplies PW images for scrolling back through the PW buffer. Each Start
 * method creates or configures a measurement view, sets its On flag and invalidates the full-image
 * control. The matching Draw handler checks that flag, refreshes the shared matrixValues array
 * from Matrix and passes the paint event and a cm-per-pixel scale to the view. The PW Start
 * methods first work out the baseline row and the pixels-per-speed ratio from the library's
 * baseline percentage and the color bar speed. Some view events are relayed through this control's
 * own events only in M mode.
 */
using AForge.Video.DirectShow;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using Microsoft.Web.WebView2.WinForms;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.CustomView;
using static Ultrasound.CustomView.OBQ1ToQ4View;
using Ultrasound.Utils;
using Color = System.Drawing.Color;
using PointF = System.Drawing.PointF;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4Callback
    {
        #region PWVMax
        /// <summary>
        /// Paint handler for the PW maximum velocity overlay. It does nothing until pwVMaxOn is
        /// set, and it skips drawing when the scale comes back as exactly zero.
        /// </summary>
        private void DrawPWVMax(object sender, PaintEventArgs e)
        {
            if (false == pwVMaxOn)
                return;

            double cm_per_px = GetCmPerPx(e);
            if (0 == cm_per_px)
                return;

            // Copies the nine current transform values into the shared matrixValues array. Other
            // methods here write the same array, so each one refreshes it right before use.
            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            pwVMaxView.OnDraw(e, matrixValues, cm_per_px);
        }
        #endregion PWVMax
        #region PW Measure RPE

        public void StartPWMeasureRPE()
        {
            if (pwMeasureRPEOn)
                return;

            // The baseline row is counted from the top. With a height of 400 and a baseline
            // setting of 25, the line sits at 400 * (1 - 0.25) = 300 px.
            float baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (1f - LibManager.libGetBaselinePWmode() / 100f);

            // Reverse is cleared first so that a reversed setting from an earlier run does not
            // carry over when the library reports normal orientation.
            pwMeasureView.SetReverse(false);

            // A reversed baseline counts the percentage from the top instead, so the same example
            // gives 400 * 0.25 = 100 px.
            if (LibManager.libGetBaselineReversePWmode())
            {
                baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (LibManager.libGetBaselinePWmode() / 100f);
                pwMeasureView.SetReverse(true);
            }

                // The speed range is twice the color bar speed. The pixel proportion divides the
                // height by that range: height 400 and speed 50 give 400 / 100 = 4 px per speed
                // unit.
                float globalSpeed = presentOrPastValueHelper.getColorBarSpeedValue(usImgType) * 2;
                float pixelSpeedProportion = mUsImageFull.pictureBox_object_bg.Height / globalSpeed;

            // Baseline, speed range and scale must reach the view before StartPWMeasureRPE, which
            // is given only the canvas size.
            pwMeasureView.SetBaselineY(baseLineModeY);
            pwMeasureView.SetGlobalSpeed(globalSpeed);
            pwMeasureView.SetPixelSpeedProportion(pixelSpeedProportion);
            pwMeasureRPEOn = true;
            pwMeasureView.StartPWMeasureRPE(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height);
            mUsImageFull.us_image_full.Invalidate();
        }
        #endregion PW Measure RPE

        #region PW Measure PI
        /// <summary>
        /// Uses the same baseline and speed setup as the RPE measure, then starts the PI measure.
        /// The guard makes a second call a no-op while PI is on.
        /// </summary>
        public void StartPWMeasurePI()
        {
            if (pwMeasurePIOn)
                return;

            float baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (1f - LibManager.libGetBaselinePWmode() / 100f);

            pwMeasureView.SetReverse(false);

            if (LibManager.libGetBaselineReversePWmode())
            {
                baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (LibManager.libGetBaselinePWmode() / 100f);
                pwMeasureView.SetReverse(true);
            }

            float globalSpeed = presentOrPastValueHelper.getColorBarSpeedValue(usImgType) * 2;
            float pixelSpeedProportion = mUsImageFull.pictureBox_object_bg.Height / globalSpeed;

            pwMeasureView.SetBaselineY(baseLineModeY);
            pwMeasureView.SetGlobalSpeed(globalSpeed);
            pwMeasureView.SetPixelSpeedProportion(pixelSpeedProportion);
            pwMeasureView.StartPWMeasurePI(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height);
            // The diameter is set to 1 after the PI view has started.
            pwMeasureView.SetDiameter(1f);
            pwMeasurePIOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }
        #endregion PW Measure PI

        #region PW Measure VTI
        /// <summary>
        /// Same geometry setup as RPE and PI. The VTI path also subscribes to the view's LVOT edit
        /// event, which PWMeasureViewLVOTEdit_Callback relays outward.
        /// </summary>
        public void StartPWMeasureVTI()
        {
            if (pwMeasureVTIOn)
                return;

            float baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (1f - LibManager.libGetBaselinePWmode() / 100f);

            pwMeasureView.SetReverse(false);

            if (LibManager.libGetBaselineReversePWmode())
            {
                baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (LibManager.libGetBaselinePWmode() / 100f);
                pwMeasureView.SetReverse(true);
            }

            float globalSpeed = presentOrPastValueHelper.getColorBarSpeedValue(usImgType) * 2;
            float pixelSpeedProportion = mUsImageFull.pictureBox_object_bg.Height / globalSpeed;

            pwMeasureView.SetBaselineY(baseLineModeY);
            pwMeasureView.SetGlobalSpeed(globalSpeed);
            pwMeasureView.SetPixelSpeedProportion(pixelSpeedProportion);
            pwMeasureView.StartPWMeasureVTI(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height);
            pwMeasureView.eventPWMeasureViewLVOTEditCallbackHandler += new PWMeasureView.PWMeasureViewLVOTEditCallbackHandler(PWMeasureViewLVOTEdit_Callback);
            pwMeasureVTIOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Hands the LVOT diameter straight to the PW measure view, which is the same view VTI
        /// uses.
        /// </summary>
        public void SetLVOTDiam(double LVOT_Diam)
        {
            pwMeasureView.setLVOTDiam(LVOT_Diam);
        }
        #endregion PW Measure VTI

        #region PW Measure E/A Ratio
        public void StartPWMeasureEARatio()
        {
            if (pwMeasureEARatioOn)
                return;

            // The E/A ratio path passes the library's PW frame rate to the view before the
            // baseline and scale setup.
            pwMeasureView.SetPWFPS(LibManager.libGetPWFPS());

            float baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (1f - LibManager.libGetBaselinePWmode() / 100f);

            pwMeasureView.SetReverse(false);

            if (LibManager.libGetBaselineReversePWmode())
            {
                baseLineModeY = mUsImageFull.pictureBox_object_bg.Height * (LibManager.libGetBaselinePWmode() / 100f);
                pwMeasureView.SetReverse(true);
            }

            float globalSpeed = presentOrPastValueHelper.getColorBarSpeedValue(usImgType) * 2;
            float pixelSpeedProportion = mUsImageFull.pictureBox_object_bg.Height / globalSpeed;

            pwMeasureView.SetBaselineY(baseLineModeY);
            // Here only the baseline and the pixel proportion go to the view; the speed range is
            // used only to compute that proportion.
            pwMeasureView.SetPixelSpeedProportion(pixelSpeedProportion);
            pwMeasureView.StartPWMeasureEARatio(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height);
            pwMeasureEARatioOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Relays the view's LVOT edit notification to this control's listeners. The event is
        /// invoked directly, so it must have a subscriber when an edit occurs.
        /// </summary>
        public void PWMeasureViewLVOTEdit_Callback()
        {
            eventUsImageViewPWMeasureViewLVOTEditCallbackHandler.Invoke();
        }
        #endregion PW Measure E/A Ratio

        #region MDistance
        /// <summary>
        /// The label X positions split the control width into quarters, one per distance slot; a
        /// width of 800 gives 0, 200, 400 and 600.
        /// </summary>
        public void StartMDistance()
        {
            textDistanceX[0] = 0f;
            textDistanceX[1] = Width * 0.25f;
            textDistanceX[2] = Width * 0.5f;
            textDistanceX[3] = Width * 0.75f;

            // The new view is appended but then addressed through mDistanceIndex, not the last
            // position. So mDistanceIndex must already be an existing list slot and within 0 to 3
            // for textDistanceX and colors_mDistance, or indexing throws.
            mDistanceView = new MDistanceView();
            mDistanceViewArrayList.Add(mDistanceView);
            mDistanceViewArrayList[mDistanceIndex].Init();
            mDistanceViewArrayList[mDistanceIndex].SetTextDistanceX(textDistanceX[mDistanceIndex]);

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            mDistanceViewArrayList[mDistanceIndex].StartMDistance(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            // The slot color comes from colors_mDistance, which StopMDistance refills with four
            // entries in a fixed order.
            mDistanceViewArrayList[mDistanceIndex].SetDistanceColor(colors_mDistance[mDistanceIndex]);
            mDistanceOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Each paint draws every stored distance view, not only the active slot, using the same
        /// transform and scale for all of them.
        /// </summary>
        private void DrawMDistance(object sender, PaintEventArgs e)
        {
            if (false == mDistanceOn)
                return;

            double cm_per_px = GetCmPerPx(e);
            if (0 == cm_per_px)
                return;

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            for (int i = 0; i < mDistanceViewArrayList.Count; i++)
            {
                mDistanceViewArrayList[i].OnDraw(e, matrixValues, cm_per_px, mUsImageFull.pictureBox_object_bg.Height);
            }
        }

        /// <summary>
        /// Clears every distance view and rebuilds the four slot colors, starting with
        /// colorMaps[3], so the next session starts from the same palette.
        /// </summary>
        public void StopMDistance()
        {
            mDistanceOn = false;
            mDistanceViewArrayList.Clear();

            colors_mDistance.Clear();
            colors_mDistance.Add(ColorTranslator.FromHtml(colorMaps[3]));
            colors_mDistance.Add(Color.Yellow);
            colors_mDistance.Add(Color.Magenta);
            colors_mDistance.Add(ColorTranslator.FromHtml("#ffa500"));

            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// No range check is done here. The value is used directly as a slot index by
        /// StartMDistance.
        /// </summary>
        public void SetMDistanceIndex(int mDistanceIndex)
        {
            this.mDistanceIndex = mDistanceIndex;
        }

        public int GetMDistanceIndex()
        {
            return mDistanceIndex;
        }
        #endregion MDistance

        #region MVentricleMeasure
        private void InitMVentricleMeasure()
        {
            mVentricleMeasureView.Init();
        }

        /// <summary>
        /// Each start builds a new MVentricleMeasure, discarding the previous one's points. The
        /// guard stops this from happening while a measure is already on.
        /// </summary>
        public void StartMVentricleMeasure(bool displayFull)
        {
            if (mVentricleMeasureOn)
                return;

            mVentricleMeasureView = new MVentricleMeasure();
            InitMVentricleMeasure();

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            // The ball display mode is set before StartMeasure. The message event is attached
            // after the start, while the change event is attached in the paint handler.
            mVentricleMeasureView.setDisplayFullBalls(displayFull);
            mVentricleMeasureView.StartMeasure(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            mVentricleMeasureOn = true;
            mVentricleMeasureView.eventMVentricleMeasureViewMessageCallbackHandler += new MVentricleMeasure.MVentricleMeasureViewMessageCallbackHandler(MVentricleMeasureViewMessage_Callback);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Only the drawing flag is cleared; the view object stays. The on/off event is invoked
        /// directly, so it needs a subscriber.
        /// </summary>
        public void StopMVentricleMeasure()
        {
            mVentricleMeasureOn = false;
            mUsImageFull.us_image_full.Invalidate();
            eventUsImageViewVentricleMeasureOnOffCallbackHandler.Invoke();
        }

        private void DrawVentricleMeasureView(object sender, PaintEventArgs e)
        {
            if (false == mVentricleMeasureOn)
                return;

            double cm_per_px = GetCmPerPx(e);
            if (0 == cm_per_px)
                return;

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            // Removing before adding leaves exactly one subscription even though this runs on
            // every paint, because delegate removal matches the same target and method.
            mVentricleMeasureView.eventMVentricleMeasureViewChangeCallbackHandler -= new MVentricleMeasure.MVentricleMeasureViewChangeCallbackHandler(MVentricleMeasureViewChange_Callback);
            mVentricleMeasureView.eventMVentricleMeasureViewChangeCallbackHandler += new MVentricleMeasure.MVentricleMeasureViewChangeCallbackHandler(MVentricleMeasureViewChange_Callback);
            mVentricleMeasureView.OnDraw(e, matrixValues, cm_per_px, mUsImageFull.pictureBox_object_bg.Height);
        }

        /// <summary>
        /// Height, weight and HR reach the view only while the measure is on; otherwise the call is
        /// ignored. The repaint lets the view show values derived from them.
        /// </summary>
        public void SetMVentricleMeasure(float height, float weight, float HR)
        {
            if (false == mVentricleMeasureOn)
                return;

            mVentricleMeasureView.setInputValue(height, weight, HR);
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Messages reach outside listeners only in M mode; in every other mode they are dropped.
        /// </summary>
        public void MVentricleMeasureViewMessage_Callback(string msg)
        {
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                eventUsImageViewMVentricleMeasureMessageCallbackHandler.Invoke(msg);
            }
        }

        /// <summary>
        /// Value changes are likewise forwarded only in M mode. The handler is attached on every
        /// paint, so changes can arrive after each draw.
        /// </summary>
        public void MVentricleMeasureViewChange_Callback(MVentricleMeasure.Entity data)
        {
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                eventUsImageViewVentricleMeasureValueChangeCallbackHandler.Invoke(data);
            }
        }
        #endregion MVentricleMeasure

        #region CardiacLAAORatio
        /// <summary>
        /// Each start creates a new LAAORatioView, initialises it with true, then starts it with
        /// the canvas size and the current transform.
        /// </summary>
        public void StartCardiacLAAORatio()
        {
            if (cardiacLAAORatioOn)
                return;

            cardiacLAAORatioView = new LAAORatioView();
            cardiacLAAORatioView.Init(true);

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            cardiacLAAORatioView.StartDistance(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, matrixValues);
            cardiacLAAORatioOn = true;
            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Clears only the drawing flag; the view is replaced on the next start.
        /// </summary>
        public void StopCardiacLAAORatio()
        {
            cardiacLAAORatioOn = false;
            mUsImageFull.us_image_full.Invalidate();
        }
        #endregion CardiacLAAORatio

        /// <summary>
        /// Stops the M-mode measurements and clears pwMeasureOn. Passing true keeps the distance
        /// views and their colors; false clears them through StopMDistance. The ventricle and LA/AO
        /// ratio measures are always stopped, and the ventricle stop fires its on/off event.
        /// </summary>
        public void StopMMeasure(bool isMDistance)
        {
            pwMeasureOn = false;

            if (!isMDistance)
            {
                StopMDistance();
            }

            StopMVentricleMeasure();
            StopCardiacLAAORatio();
        }

        #region Import Cardiac
        /// <summary>
        /// Rebuilds a saved polygon measurement from stored points. Only the type values 28 and 30
        /// are handled; any other value changes nothing. The two cases differ in the target field,
        /// the init type, the label row (textRightAreaY[3] or [5]) and the flags they set. Both
        /// always hide the value text. LVapex and midMitralValve are passed by reference into the
        /// view's import call.
        /// </summary>
        public void StartImportCardiacPolygon(int CardiacType, int idx, List<float> pointXs, List<float> pointYs, float startPointX, float startPointY, float measureMousePointX, float measureMousePointY, float area, Color color, bool AIMeasure, bool hideValue, ref PointF LVapex, ref PointF midMitralValve)
        {
            switch (CardiacType)
            {
                case 28:
                    cardiacEDAreaView = new AdjPolygonView();
                    cardiacEDAreaView.event_PolygonChange_CallBackHandler += new AdjPolygonView.PolygonDataCallback(PolygonViewArea_Callback);
                    cardiacEDAreaView.Init(28, false);
                    cardiacEDAreaView.SetAreaTextNum("");
                    cardiacEDAreaView.SetTextY(textRightAreaY[3]);
                    cardiacEDAreaView.SetHideValue(true);
                    cardiacEDAreaView.StartImportCardiacEFPolygon(Width, Height, pointXs, pointYs, startPointX, startPointY, measureMousePointX, measureMousePointY, ref LVapex, ref midMitralValve);
                    cardiacEDAreaView.SetPolygonColor(color);
                    // The import flag marks the measurement as loaded from saved data, and the On
                    // flag enables its drawing.
                    isImportCardiacEDArea = true;
                    cardiacEDAreaOn = true;
                    // AIMeasure is handed to the view as its dashed-line style switch.
                    cardiacEDAreaView.setDashPathEffectStyle(AIMeasure);
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case 30:
                    cardiacESAreaView = new AdjPolygonView();
                    cardiacESAreaView.event_PolygonChange_CallBackHandler += new AdjPolygonView.PolygonDataCallback(PolygonViewArea_Callback);
                    cardiacESAreaView.Init(30, false);
                    cardiacESAreaView.SetAreaTextNum("");
                    cardiacESAreaView.SetTextY(textRightAreaY[5]);
                    cardiacESAreaView.SetHideValue(true);
                    cardiacESAreaView.StartImportCardiacEFPolygon(Width, Height, pointXs, pointYs, startPointX, startPointY, measureMousePointX, measureMousePointY, ref LVapex, ref midMitralValve);
                    cardiacESAreaView.SetPolygonColor(color);
                    isImportCardiacESArea = true;
                    cardiacESAreaOn = true;
                    cardiacESAreaView.setDashPathEffectStyle(AIMeasure);
                    mUsImageFull.us_image_full.Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Distance counterpart of the polygon import. Only types 29 and 31 are handled, with label
        /// rows textRightAreaY[4] and [6]. Unlike the polygon import, the hideValue argument is
        /// applied here.
        /// </summary>
        public void StartImportCardiacDistance(int CardiacType, int idx, int p1x, int p1y, int p2x, int p2y, float distance, Color color, bool AIMeasure, bool hideValue)
        {
            switch (CardiacType)
            {
                case 29:
                    cardiacEDLengthView = new DistanceView();
                    cardiacEDLengthView.eventDistanceViewDistanceCallbackHandler += new DistanceView.DistanceViewDistanceCallbackHandler(DistanceViewDistance_Callback);
                    cardiacEDLengthView.Init(29, false, false);
                    cardiacEDLengthView.SetDistanceTextNum("");
                    cardiacEDLengthView.SetDistanceTextIdx("");
                    cardiacEDLengthView.SetTextDistanceY(textRightAreaY[4]);
                    cardiacEDLengthView.SetHideValue(hideValue);
                    // The endpoints are integer pixel positions, imported against this control's
                    // Width and Height.
                    cardiacEDLengthView.StartImportDistance(Width, Height, p1x, p1y, p2x, p2y);
                    cardiacEDLengthView.SetDistanceColor(color);
                    isImportCardiacEDLength = true;
                    cardiacEDLengthOn = true;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
                case 31:
                    cardiacESLengthView = new DistanceView();
                    cardiacESLengthView.eventDistanceViewDistanceCallbackHandler += new DistanceView.DistanceViewDistanceCallbackHandler(DistanceViewDistance_Callback);
                    cardiacESLengthView.Init(31, false, false);
                    cardiacESLengthView.SetDistanceTextNum("");
                    cardiacESLengthView.SetDistanceTextIdx("");
                    cardiacESLengthView.SetTextDistanceY(textRightAreaY[6]);
                    cardiacESLengthView.SetHideValue(hideValue);
                    cardiacESLengthView.StartImportDistance(Width, Height, p1x, p1y, p2x, p2y);
                    cardiacESLengthView.SetDistanceColor(color);
                    isImportCardiacESLength = true;
                    cardiacESLengthOn = true;
                    mUsImageFull.us_image_full.Invalidate();
                    break;
            }
        }
        #endregion Import Cardiac

        /// <summary>
        /// True only in M and PW modes, the same modes in which DrawDirectionMark halves the
        /// marker.
        /// </summary>
        private bool isHalfCanvasHeight()
        {
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
                return true;

            return false;
        }

        /// <summary>
        /// Moves the active distance view's color to position distanceIndex in colors_measure. For
        /// example, [A, B, C] with index 0 and color C becomes [C, A, B]. Insert throws if
        /// distanceIndex is beyond the list's count.
        /// </summary>
        private void resetMeasureColor()
        {
            Color distanceColor = distanceViewList[distanceIndex].getDistanceColor();

            if (colors_measure.Contains(distanceColor))
            {
                colors_measure.Remove(distanceColor);
            }

            colors_measure.Insert(distanceIndex, distanceColor);
        }

        /// <summary>
        /// Resize can arrive before the full-image control and its background picture box exist, so
        /// the canvas update waits until both are set.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (mUsImageFull?.pictureBox_object_bg == null)
                return;

            SetCanvasWandHForSizeChange(Width);
        }

        /// <summary>
        /// The width comes from the argument, but the height always comes from the background
        /// picture box. Every overlay list listed below gets that same canvas size before the
        /// repaint.
        /// </summary>
        public void SetCanvasWandHForSizeChange(int width)
        {
            for (int i = 0; i < distanceViewList.Count; i++)
            {
                distanceViewList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < ellipseViewArrayList.Count; i++)
            {
                ellipseViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < markViewArrayList.Count; i++)
            {
                markViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < arrowViewArrayList.Count; i++)
            {
                arrowViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < angleViewArrayList.Count; i++)
            {
                angleViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < polygonViewArrayList.Count; i++)
            {
                polygonViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < volumeRightViewArrayList.Count; i++)
            {
                volumeRightViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            for (int i = 0; i < volumeLeftViewArrayList.Count; i++)
            {
                volumeLeftViewArrayList[i].SetCanvasWidthAndHeight(width, mUsImageFull.pictureBox_object_bg.Height);
            }

            mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Returns the reciprocal of GetPxPerCm, so 50 px per cm gives 0.02 cm per px. The paint
        /// argument is not used. Callers skip drawing when the result is exactly 0.
        /// </summary>
        private double GetCmPerPx(PaintEventArgs e)
        {
            double px_per_cm = GetPxPerCm();
            return 1 / px_per_cm;
        }

        /// <summary>
        /// Pixels per cm equal the usable image height times the vertical scale, divided by the
        /// depth. arcOffset, R(1 - cos θ), removes the height taken by the curved top edge and is 0
        /// when R is 0. Example: height 500, R 200 and cos θ 0.9 give an offset of 20; with scaleY
        /// 1.2 and depth 8 the result is 480 * 1.2 / 8 = 72 px per cm.
        /// </summary>
        private double GetPxPerCm()
        {
            float scaleY, imageHeightPx, theta, arcOffset;
            double px_per_cm;

            for (int i = 0; i < 9; i++)
            {
                matrixValues[i] = Matrix.getValues(i);
            }

            scaleY = matrixValues[Matrix.MSCALE_Y];
            imageHeightPx = LibManager.libGetImageHeightPx();
            theta = LibManager.libGetTheta();
            arcOffset = LibManager.libGetRPx() - LibManager.libGetRPx() * (float)Math.Cos(theta);
            px_per_cm = (imageHeightPx - arcOffset) * scaleY / LibManager.libGetDepth();

            return px_per_cm;
        }

        #region Direction Mark
        /// <summary>
        /// Sizes and places the direction marker picture box, then records the mirror state. Depth
        /// is chosen first by split-screen state. Placement then follows one of two paths: depth
        /// bands when the radius is zero, or the probe's arc edge otherwise.
        /// </summary>
        public void DrawDirectionMark(bool isMirrorOn)
        {
            float[] values = new float[9];
            float transX, scaleX, transY, scaleY, depth, margin, rPx;

            for (int i = 0; i < 9; i++)
            {
                values[i] = Matrix.getValues(i);
            }

            // This chained assignment puts us_image's X position into the local copy and uses it
            // as the horizontal offset in place of the matrix translation.
            transX = values[Matrix.MTRANS_X] = us_image.Location.X;
            scaleX = values[Matrix.MSCALE_X];
            transY = values[Matrix.MTRANS_Y];
            scaleY = values[Matrix.MSCALE_Y];

            depth = 0f;
            // For an image loaded onto the second screen, the mirror flag and depth are read from
            // a JSON file beside the image. Its path is made by swapping the folder name and the
            // extension. The JSON value overrides the isMirrorOn argument.
            if (mUsImageMode == 1 && isLoadedToSplit2Screen)
            {
                string imageDataPath = MainActivity2.strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageData");
                string jsonPath = imageDataPath.Replace(".png", ".json");
                int mirrorParam = (int)LibManager.libDalvovikGetParamFromJsonFile(jsonPath, 0, 295);
                isMirrorOn = mirrorParam == 1;
                depth = (float)LibManager.libDalvovikGetParamFromJsonFile(jsonPath, 0, 292);
            }
            else if (mUsImageMode == 1 && isCopiedToSplit2Screen)
            {
                // For an image copied to the second screen, the depth saved at copy time is used.
                depth = fIsCopiedToSplit2ScreenDepth;
            }
            else
            {
                // Otherwise the live depth parameter for the current mode is read from the
                // library.
                depth = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 3);
            }

            margin = 35f;
            rPx = LibManager.libGetRPx();

            DirectionMarkLocationX = 0f;
            DirectionMarkLocationY = 0f;

            // With a zero radius there is no arc to measure from, so the marker position depends
            // on which depth band applies.
            if (rPx == 0f)
            {
                Size markerSize = new Size(mUsImageFull.pictureBox_marker_Size, mUsImageFull.pictureBox_marker_Size);

                // The marker is halved in M, PW and the three dual-style screen modes, but only
                // when mUsImageMode is 0 or 1.
                if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                {
                    if (mUsImageMode == 0 || mUsImageMode == 1)
                    {
                        markerSize = new Size(mUsImageFull.pictureBox_marker_Size / 2, mUsImageFull.pictureBox_marker_Size / 2);
                    }
                }

                mUsImageFull.pictureBox_marker.Size = markerSize;

                // Above a depth of 4 the marker sits 35 image pixels left of the image. With
                // scaleX 1 and transX 20 that gives -15, which is then raised to half the ruler
                // width plus 35. When mirrored, it sits right of the image and is kept left of the
                // gray bar.
                if (depth > 4f)
                {
                    if (!isMirrorOn)
                    {
                        DirectionMarkLocationX = -margin;
                        DirectionMarkLocationX = DirectionMarkLocationX * scaleX + transX;

                        if (DirectionMarkLocationX < pictureBox_ruler_l_side.Width / 2 + margin)
                        {
                            DirectionMarkLocationX = pictureBox_ruler_l_side.Width / 2 + margin;
                        }
                    }
                    else
                    {
                        DirectionMarkLocationX = us_image.Location.X + us_image.Size.Width + markerSize.Width;

                        if (DirectionMarkLocationX > mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_marker.Size.Width)
                        {
                            DirectionMarkLocationX = mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_marker.Size.Width;
                        }
                    }

                    DirectionMarkLocationY = 0f;
                    mUsImageFull.pictureBox_marker.Location = new Point((int)DirectionMarkLocationX, (int)DirectionMarkLocationY);
                }
                else if (depth <= 4f && depth > 3f)
                {
                    if (!isMirrorOn)
                    {
                        DirectionMarkLocationX = pictureBox_ruler_l_side.Width / 2;
                    }
                    else
                    {
                        DirectionMarkLocationX = mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_marker.Size.Width;
                    }

                    DirectionMarkLocationY = margin;
                    mUsImageFull.pictureBox_marker.Location = new Point((int)DirectionMarkLocationX, (int)DirectionMarkLocationY);
                }
                else if (depth <= 3f)
                {
                    if (!isMirrorOn)
                    {
                        DirectionMarkLocationX = pictureBox_ruler_l_side.Width / 2 + margin;
                    }
                    else
                    {
                        DirectionMarkLocationX = mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_marker.Size.Width;
                    }

                    DirectionMarkLocationY = -mUsImageFull.pictureBox_marker.Size.Height * scaleY + transY;

                    if (DirectionMarkLocationY < 0f)
                    {
                        DirectionMarkLocationY = 0f;
                    }

                    mUsImageFull.pictureBox_marker.Location = new Point((int)DirectionMarkLocationX, (int)DirectionMarkLocationY);
                }
            }
            else
            {
                // The left end of the probe arc is the origin minus R sin θ; an origin of 300, R
                // of 200 and sin θ of 0.5 give 200.
                float originX = LibManager.libGetOriginXPx();
                float radius = LibManager.libGetRPx();
                float probeLeftX = originX - radius * (float)Math.Sin(LibManager.libGetTheta());

                Size markerSize = new Size(mUsImageFull.pictureBox_marker_Size, mUsImageFull.pictureBox_marker_Size);

                // Placement relative to the probe happens only at scale 1. When zoomed, the else
                // branch puts the marker at the ruler or gray bar edge instead.
                if (saveScale == 1f)
                {
                    if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                    {
                        if (mUsImageMode == 0 || mUsImageMode == 1)
                        {
                            markerSize = new Size(mUsImageFull.pictureBox_marker_Size / 2, mUsImageFull.pictureBox_marker_Size / 2);
                        }
                    }

                    mUsImageFull.pictureBox_marker.Size = markerSize;

                    if (!isMirrorOn)
                    {
                        if (mUIFeature.isMicroConvex())
                        {
                            // The marker is offset left of the probe edge by a multiple of its
                            // width, then mapped to screen space with scaleX and transX. The
                            // multiple is 2 for microconvex, 3 for endo, 3.5 for M, PW or dual
                            // modes and 1 otherwise.
                            DirectionMarkLocationX = (probeLeftX - markerSize.Width * 2) * scaleX + transX;
                        }
                        else if (mUIFeature.isEndo())
                        {
                            // For endo the box is halved again, but the offset still uses the
                            // width from before this halving.
                            mUsImageFull.pictureBox_marker.Size = new Size(markerSize.Width / 2, markerSize.Height / 2);
                            DirectionMarkLocationX = (probeLeftX - markerSize.Width * 3) * scaleX + transX;
                        }
                        else if (LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_PW || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                        {
                            DirectionMarkLocationX = (probeLeftX - (int)(markerSize.Width * 3.5)) * scaleX + transX;

                            // On the second screen, for both copied and loaded images, the X saved
                            // in DirectionMarkLocationX_copied replaces the computed value.
                            if (mUsImageMode == 1 && isCopiedToSplit2Screen)
                            {
                                DirectionMarkLocationX = DirectionMarkLocationX_copied;
                            }
                            else if (mUsImageMode == 1 && isLoadedToSplit2Screen)
                            {
                                DirectionMarkLocationX = DirectionMarkLocationX_copied;
                            }
                        }
                        else
                        {
                            DirectionMarkLocationX = (probeLeftX - markerSize.Width) * scaleX + transX;
                        }

                        // Up-down mirroring moves the marker to the bottom of the image. The
                        // marker width stands in for its height because the box is square.
                        if (mirrorUpDownOn)
                        {
                            DirectionMarkLocationY = us_image.Location.Y + us_image.Height - markerSize.Width;
                        }
                        else
                        {
                            DirectionMarkLocationY = us_image.Location.Y;
                        }
                    }
                    else
                    {
                        if (mUIFeature.isMicroConvex())
                        {
                            // When mirrored, X is reflected across the background width.
                            // Microconvex adds one marker width and endo adds 2.5 marker widths.
                            DirectionMarkLocationX = mUsImageFull.pictureBox_object_bg.Size.Width - (probeLeftX - markerSize.Width) * scaleX - transX + markerSize.Width;
                        }
                        else if (mUIFeature.isEndo())
                        {
                            mUsImageFull.pictureBox_marker.Size = new Size(markerSize.Width / 2, markerSize.Height / 2);
                            DirectionMarkLocationX = mUsImageFull.pictureBox_object_bg.Size.Width - (probeLeftX - markerSize.Width) * scaleX - transX + 2.5f * markerSize.Width;
                        }
                        else
                        {
                            DirectionMarkLocationX = mUsImageFull.pictureBox_object_bg.Size.Width - (probeLeftX - markerSize.Width) * scaleX - transX;

                            if (mUsImageMode == 1 && isCopiedToSplit2Screen)
                            {
                                DirectionMarkLocationX = DirectionMarkLocationX_copied;
                            }
                            else if (mUsImageMode == 1 && isLoadedToSplit2Screen)
                            {
                                DirectionMarkLocationX = DirectionMarkLocationX_copied;
                            }
                        }

                        if (mirrorUpDownOn)
                        {
                            DirectionMarkLocationY = us_image.Location.Y + us_image.Height - markerSize.Width;
                        }
                        else
                        {
                            DirectionMarkLocationY = us_image.Location.Y;
                        }
                    }
                }
                else
                {
                    if (!isMirrorOn)
                    {
                        DirectionMarkLocationX = pictureBox_ruler_l_side.Width / 2;
                    }
                    else
                    {
                        DirectionMarkLocationX = mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_marker.Size.Width;
                    }

                    if (mirrorUpDownOn)
                    {
                        // When zoomed with up-down mirroring, the marker goes to the bottom of the
                        // whole control rather than of the image.
                        DirectionMarkLocationY = Height - markerSize.Width;
                    }
                    else
                    {
                        DirectionMarkLocationY = 0f;
                    }
                }

                // In dual-style screen modes a non-mirrored X is scaled by 0.9, so 100 becomes 90;
                // a mirrored X is kept as it is.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
                {
                    if (isMirrorOn)
                    {
                        mUsImageFull.pictureBox_marker.Location = new Point((int)(DirectionMarkLocationX * 1.0), (int)DirectionMarkLocationY);
                    }
                    else
                    {
                        mUsImageFull.pictureBox_marker.Location = new Point((int)(DirectionMarkLocationX * 0.9), (int)DirectionMarkLocationY);
                    }
                }
                else
                {
                    mUsImageFull.pictureBox_marker.Location = new Point((int)DirectionMarkLocationX, (int)DirectionMarkLocationY);
                }
            }

            // The state stored here may have been overridden from the JSON file.
            // setMirrorUpDownStatus reuses it to redraw with the last mirror state.
            mirrorOn = isMirrorOn;
        }

        /// <summary>
        /// Stores the up-down flag and repositions the marker at once, using the mirror state from
        /// the last DrawDirectionMark.
        /// </summary>
        public void setMirrorUpDownStatus(bool mirrorUpDownOn)
        {
            this.mirrorUpDownOn = mirrorUpDownOn;
            DrawDirectionMark(mirrorOn);
        }

        public bool getMirrorUpDownStatus()
        {
            return mirrorUpDownOn;
        }
        #endregion Direction Mark

        #region PW Drag
        /// <summary>
        /// Works only in mUsImageMode 5. The last valid start index is size - max - 1, so 1500 and
        /// 1000 give 499. When the buffer holds fewer frames, for example 800, the result is -201
        /// and the index is clamped to 0.
        /// </summary>
        public void EnablePWDrag()
        {
            if (mUsImageMode == 5)
            {
                pwSize = LibManager.libGetPWBufferSize_Ex();
                PWBufferMax = LibManager.libGetPWBufferMax();
                PWBufferIndexMax = pwSize - PWBufferMax - 1;
                currentPWIdx = Math.Max(PWBufferIndexMax, 0);
            }
        }

        /// <summary>
        /// Returns the buffered envelope image at currentPWIdx when the buffer exceeds its visible
        /// maximum or auto envelope is on. Otherwise it returns the live PW image and sets the
        /// front-line flag. Callers read that flag through IsNeedRemovePWFrontLine after this call.
        /// </summary>
        public IntPtr GetPWEnvImage(bool bAutoEnvPWmode)
        {
            IntPtr pwImage;

            if (pwSize > PWBufferMax)
            {
                pwImage = LibManager.libGetPWEnvImage_Ex(currentPWIdx, bAutoEnvPWmode);
                bIsNeedRemovePWFrontLine = false;
            }
            else if (bAutoEnvPWmode)
            {
                pwImage = LibManager.libGetPWEnvImage_Ex(currentPWIdx, bAutoEnvPWmode);
                bIsNeedRemovePWFrontLine = false;
            }
            else
            {
                pwImage = LibManager.libGetPWImage();
                bIsNeedRemovePWFrontLine = true;
            }

            return pwImage;
        }

        public bool IsNeedRemovePWFrontLine()
        {
            return bIsNeedRemovePWFrontLine;
        }

        /// <summary>
        /// Fills black from x equal to the current buffer size to the right edge. The rectangle
        /// starts at bufferSize with the full width, so part of it lies outside the bitmap and is
        /// clipped; a size of 300 on a width of 800 blackens columns 300 to 799.
        /// </summary>
        public void RemovePWFrontLine(Bitmap pw_image, int width, int height)
        {
            using (Graphics graphics = Graphics.FromImage(pw_image))
            using (Brush brush = new SolidBrush(Color.Black))
            {
                int bufferSize = LibManager.libGetPWBufferSize_Ex();
                graphics.FillRectangle(brush, bufferSize, 0, width, height);
            }
        }
        #endregion PW Drag
    }
}
