/*
 * Refreshes the main ultrasound form after a preset or mode change, checks the Wi-Fi channel
 * result, and handles the freeze-screen tools: annotation, body marks and video export.
 * SetParamAfterPresetOrMode reads each imaging parameter from LibManager and writes it into the
 * right-panel labels and tool buttons. It then hides every mode-specific control and shows only
 * those the current mode allows. The annotation and body-mark handlers open child views and
 * receive their results through callbacks that write into the first image view in mUsImgVList.
 * Video export goes from the make-video click through the confirm handler to StartVideoRecording,
 * which opens the encoder and starts a timer that drives frame writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using static Ultrasound.Listener;
using Microsoft.AppCenter.Crashes;
using System.Linq;
using NAudio.Wave;
using Ultrasound.Sources.UI;
using System.Management;
using System.Text;
using Microsoft.Web.WebView2.Core;
using Ultrasound.Utils;
using Ultrasound.CustomView.Bodymark;
using System.Runtime.CompilerServices;

namespace Ultrasound
{
	public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
	{
		#region Method

		/// <summary>
		/// Rebuilds the right-panel labels and tool-button states from the library's current
		/// parameters, then sets control visibility for the active mode. Each read uses the mode
		/// that is current at call time, so it must run after the library has switched preset or
		/// mode.
		/// </summary>
		private void SetParamAfterPresetOrMode()
		{
			label_RP_Curr_Preset.Text = strCurrPresetNameTitle;

			// getMiTi fills the two slots in place: index 0 with the MI text and index 1 with the
			// TI text.
			String[] MIandTI = new String[2];
			mUIFeature.getMiTi((int)LibManager.libGetMode(), MIandTI);
			label_RP_MI.Text = MIandTI[0];
			label_RP_TI.Text = MIandTI[1];

			// New 100-slot buffers are allocated on every call, because the Array.Resize calls
			// below shrink them to the length the library reports. Reusing the shrunk arrays would
			// give the library a buffer that may be too small.
			freqArrayB = new float[100];
			freqArrayBH = new float[100];
			freqArrayB_len = 0;
			freqArrayBH_len = 0;

			// In PW mode, and whenever the system gain scale is 0–100, the gain is shown as a bare
			// number. Otherwise it gets a " dB" suffix.
			if (LibManager.libGetMode() == EnumMode.MODE_PW) {
				label_RP_Gain.Text = GetGainDisplayValue().ToString();
			} else if (LibManager.sysGainRange0_100 == true) {
				label_RP_Gain.Text = GetGainDisplayValue().ToString();
			} else {
				label_RP_Gain.Text = GetGainDisplayValue().ToString() + " dB";
			}

			//Frequency
			LibManager.libDalvovikGetParamArray((int)MODE_TYPE.MODE_TYPE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_FREQUENCY, freqArrayB, ref freqArrayB_len);
			// Truncates the buffer to the number of entries the library wrote, so freqArrayB holds
			// only valid frequencies. The same is done for the harmonic list.
			Array.Resize(ref freqArrayB, freqArrayB_len);
			LibManager.libDalvovikGetParamArray((int)MODE_TYPE.MODE_TYPE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_HARMONIC_FREQUENCY, freqArrayBH, ref freqArrayBH_len);
			Array.Resize(ref freqArrayBH, freqArrayBH_len);
			// The harmonic list is doubled so it is in the same units as the "H" value shown on
			// the label. For example, a stored 2.5 becomes 5.
			for (int i = 0; i < freqArrayBH_len; i++) {
				freqArrayBH[i] = freqArrayBH[i] * 2;
			}

			// A HARMONIC_OR_FLOW value of 4 marks harmonic imaging. The label then shows "H "
			// followed by twice the stored frequency, so a stored 3 displays as "H 6".
			if (LibManager.libDalvovikGetParam ((int)LibManager.libGetMode (), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_HARMONIC_OR_FLOW) == 4) {//PHI
				label_RP_Freq.Text = "H "+ 2 * LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_FREQUENCY);
			} else {
				label_RP_Freq.Text = (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_FREQUENCY)).ToString();
			}

			//Dynamic Range
			float fDynamicRange = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_DYNAMIC_RANGE);
			// On the 0–100 scale, dynamic range is rescaled linearly with (value − 10) × 100 / 86
			// and rounded. For example, 53 gives 43 × 100 / 86 = 50. On the dB scale, the rounded
			// raw value is shown with " dB".
			if (LibManager.sysGainRange0_100 == true)
			{
				float resultValue = (fDynamicRange - 10) * 100 / 86;
				label_RP_Dynamic_Range.Text = Math.Round(resultValue).ToString();
			}
			else
			{
				label_RP_Dynamic_Range.Text = Math.Round(fDynamicRange).ToString() + " dB";
			}

			// TX_V
			voltageValue = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_TRASMIT_VOLTAGE);
			// Fills voltageArray and voltage_len with the allowed transmit voltages for the
			// current mode. The label below uses only the single current value.
			LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_TRASMIT_VOLTAGE, voltageArray, ref voltage_len);
			// Two specific voltages map to the localized low/high texts. Any other value is shown
			// as a number followed by " V ".
			if (voltageValue == 40) {
				label_RP_Voltage.Text = Properties.Resources.voltage_low_txv;
			} else if (voltageValue == 50) {
				label_RP_Voltage.Text = Properties.Resources.voltage_high_txv;
			} else {
				label_RP_Voltage.Text = voltageValue.ToString() + " V ";
			}

			// Gray Map
			label_RP_GrayMap.Text = (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_GRAY_MAP)).ToString();

			//Probe type
			probeType = LibManager.libGetProbeType();
			// The strings are read into a one-element array holding an empty string, so
			// strArray[0] is valid even when the library reports no entries.
			int count = 0;
			int elemSize = 0;
			String[] strArray = { "" };
			unsafe
			{
				// The library returns an array of native pointers. Its block of UTF-8 strings
				// starts at slot count, so entries count through 2*count−1 are read.
				char** pStr = (char**)(LibManager.libDalvovikGetStrArray(EN_DATA_DES.DES_INFO_PROBES_SPEC, 0, ref count, ref elemSize));
				if (count > 0) {
					strArray = new String[count];
					for (int i = 0; i < count; i++) {
						// Each string is null-terminated. The loop counts bytes up to the
						// terminator, and the string is then decoded with that exact length.
						void* ptr = (void*)*(pStr + (count + i));
						byte* tmp = (byte*)ptr;
						int len = 0;
						while (*tmp != '\0') {
							tmp++;
							++len;
						}
						strArray[i] = Encoding.UTF8.GetString((byte*)ptr, len);
					}
				}
			}
			// The first entry is taken as the probe name. With no probe entry reported, the name
			// stays empty.
			label_RP_ProbeType.Text = RP_ProbeType_Name = strArray[0];

			// With a dual-head probe attached, the preset panel defaults to option and group 0. It
			// switches both to 1 only when the first probe entry equals the second head's name.
			if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_PROBE_DUALHEAD_STATE) >= 1) {
				mPanelPreset.optionNum = 0;
				mPanelPreset.currPresetGroupID = 0;
				if (strArray[0] == mPanelPreset.getProbeNameDualHead2()) {
					mPanelPreset.optionNum = 1;
					mPanelPreset.currPresetGroupID = 1;
				}
			}

			// Needle
			if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1)
			{
				// Turning needle enhancement on also shows its angle and gain buttons. They are
				// hidden again in the off branch.
				button_Needle_Enhance.Text = Properties.Resources.b_needle_enhance_on;
				button_Needle_Enhance.ForeColor = LibManager.DALVOVIKColors.Green;
				button_Needle_Angle.Visible = true;
				button_Needle_Gain.Visible = true;
			}
			else
			{
				button_Needle_Enhance.Text = Properties.Resources.b_needle_enhance_off;
				// While needle enhancement is off, its button is grayed if multifocus, harmonic
				// imaging (value 4) or view extension is on. Otherwise it is white.
				if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_MULTIFOCUSED_STATUS) >= 1
					|| LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_HARMONIC_OR_FLOW) == 4
					|| LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_EXTENDV) >= 1)
					button_Needle_Enhance.ForeColor = Color.Gray;
				else
					button_Needle_Enhance.ForeColor = Color.White;
				button_Needle_Angle.Visible = false;
				button_Needle_Gain.Visible = false;
			}
	
			// MultiFocus
			if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_MULTIFOCUSED_STATUS) >= 1)
			{
				button_multifocus.Text = Properties.Resources.b_multi_focus_on;
				button_multifocus.ForeColor = LibManager.DALVOVIKColors.Green;
				button_multifocus_depth.Visible = true;
				// Passes the library's multifocus point to the first image view as a percentage,
				// so it can draw the focus marker.
				mUsImgVList[0].SetMultiFocusPointPercentage((int)LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_MULTIFOCUSED_POINT));
			}
			else
			{
				button_multifocus.Text = Properties.Resources.b_multi_focus_off;
				// Multifocus is grayed when spatial compounding, view extension or needle
				// enhancement is on.
				if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_SPATIAL_STATUS) >= 1
					|| LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_EXTENDV) >= 1
					|| LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1)
					button_multifocus.ForeColor = Color.Gray;
				else
					button_multifocus.ForeColor = Color.White;
				button_multifocus_depth.Visible = false;
			}

			// THI
			if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_HARMONIC_OR_FLOW) == 4)
			{
				button_THI.Text = Properties.Resources.b_thi_status_on;
				button_THI.ForeColor = LibManager.DALVOVIKColors.Green;
				// With harmonic imaging on, a micro-convex probe in B mode with the advanced
				// record flag set and engineering mode off hides the voltage button.
				if (mUIFeature.isMicroConvex () && isAdvOn_record && !bEngMode && LibManager.libGetMode() == EnumMode.MODE_B)
					button_Voltage.Visible = false;
			}
			else
			{
				button_THI.Text = Properties.Resources.b_thi_status_off;
				if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1)
					button_THI.ForeColor = Color.Gray;
				else
					button_THI.ForeColor = Color.White;
				// When harmonic imaging is off, the voltage button is shown again under the same
				// probe, flag and mode conditions. Engineering mode is not checked in this branch.
				if (mUIFeature.isMicroConvex () && isAdvOn_record && LibManager.libGetMode() == EnumMode.MODE_B)
					button_Voltage.Visible = true;
			}

			// Compounding
			if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_SPATIAL_STATUS) >= 1)
			{
				button_Spatial_Compd.Text = Properties.Resources.sp_compounding + "\r\n(" + Properties.Resources.parameter_on + ")";
				// Compounding is on but is shown gray when needle enhancement is on, or when the
				// depth is at or beyond depthLimitBySCI. It is green only when neither holds.
				if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1)
				{
					button_Spatial_Compd.ForeColor = Color.Gray;
				}
				else if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_DEPTH) >= depthLimitBySCI)
				{
					button_Spatial_Compd.ForeColor = Color.Gray;
				}
				else
				{
					button_Spatial_Compd.ForeColor = LibManager.DALVOVIKColors.Green;
				}
			}
			else
			{
				button_Spatial_Compd.Text = Properties.Resources.sp_compounding + "\r\n(" + Properties.Resources.parameter_off + ")";
				// When compounding is off, its button is grayed if multifocus, needle enhancement
				// or view extension is on.
				if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_MULTIFOCUSED_STATUS) >= 1
					|| LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1
					|| LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_EXTENDV) >= 1)
					button_Spatial_Compd.ForeColor = Color.Gray;
				else
					button_Spatial_Compd.ForeColor = Color.White;
			}

			// View Extension
			if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_EXTENDV) >= 1)
			{
				button_View_Extension.Text = Properties.Resources.view_extension + "\r\n(" + Properties.Resources.parameter_on + ")";
				button_View_Extension.ForeColor = LibManager.DALVOVIKColors.Green;
			}
			else
			{
				button_View_Extension.Text = Properties.Resources.view_extension + "\r\n(" + Properties.Resources.parameter_off + ")";
				// When view extension is off, its button is grayed if a conflicting feature is on
				// or if the depth is at or beyond depthLimitByViewExtension. Only then is it
				// white.
				if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_MULTIFOCUSED_STATUS) >= 1
					|| LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1
					|| LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_SPATIAL_STATUS) >= 1)
					button_View_Extension.ForeColor = Color.Gray;
				else if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_DEPTH) >= depthLimitByViewExtension)
					button_View_Extension.ForeColor = Color.Gray;
				else
					button_View_Extension.ForeColor = Color.White;
			}

			// Elastography
			if (LibManager.libDalvovikGetParam(0, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_USE_ELASTO) >= 1)
			{
				// enableElastography mirrors the library's USE_ELASTO flag for use outside this
				// method.
				enableElastography = true;
				button_Elastography.Text = Properties.Resources.b_elastography + "\r\n(" + Properties.Resources.parameter_on + ")";
				button_Elastography.ForeColor = LibManager.DALVOVIKColors.Green;
			}
			else
			{
				enableElastography = false;

				button_Elastography.Text = Properties.Resources.b_elastography + "\r\n(" + Properties.Resources.parameter_off + ")";
				button_Elastography.ForeColor = Color.White;
			}

			//Wait for any thread to finish depthArray.
			Thread.Sleep(100);
			float readDepth = 0.0f;
			int arrayLength = 0;
			// The depth buffer holds up to 100 entries. arrayLength receives how many are valid,
			// and only those are added to the combo box.
			float[] depthArray = new float[100];
			readDepth = (float)Math.Round(LibManager.libGetDepth() * 100) / 100;
			LibManager.libDalvovikGetParamArray((int)MODE_TYPE.MODE_TYPE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_DEPTH, depthArray, ref arrayLength);
			comboBox_depth.Items.Clear();
			for (int index = 0; index < arrayLength; index++) {
				// Depths are formatted with one decimal place in the invariant culture, so 4
				// becomes "4.0" with a dot separator on any locale.
				comboBox_depth.Items.Add(depthArray[index].ToString("0.0", CultureInfo.InvariantCulture));
			}
			// The combo box text is set from the B-mode depth parameter, and the right-panel depth
			// label copies that text with the centimetre unit appended.
			comboBox_depth.Text = (LibManager.libDalvovikGetParam((int)MODE_TYPE.MODE_TYPE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_DEPTH)).ToString("0.0", CultureInfo.InvariantCulture);
			label_RP_Depth.Text = comboBox_depth.Text + " " + Properties.Resources.cm;

			// FreezeTimer
			freezeTimerValue = Properties.Settings.Default.freezeTimer;

			// Fills and truncates freezeTimerArray with the allowed freeze-timer values for the
			// current mode.
			LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_FREEZEIMERL, freezeTimerArray, ref freezeTimerArray_len);
			Array.Resize(ref freezeTimerArray, freezeTimerArray_len);
			// A stored freeze timer of 0 is replaced with 600 before being sent to the library. A
			// non-zero stored value is sent as it is.
			if (freezeTimerValue == (float)0)
			{
				freezeTimerValue = (float)600;
				LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_FREEZEIMERL, freezeTimerValue, 0);
			}
			else
			{
				LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)MODE_PARAMETER_X.MODE_PARAMETER_X_FREEZEIMERL, freezeTimerValue, 0);
			}

			// Split Screen
			pictureBox_split_screen.Visible = false;
			// Outside dual mode, the dual-screen unfold icon and the bladder view text on the full
			// image are hidden.
			if (!DualIsOn) {
				mUsImgVList[0].mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
				mUsImgVList[0].mUsImageFull.label_bladder_view_text.Visible = false;
			}

			// All mode-dependent tools and the Doppler measurement labels are hidden first, and
			// the mode branches below turn back on only what they need. A mode with no branch is
			// left with everything hidden.
			panel_zoom.Visible = false;
			comboBox_depth.Visible = false;
			pictureBox_CenterLine.Visible = false;
			pictureBox_screenShot.Visible = false;
			pictureBox_IQscan.Visible = false;
			pictureBox_video_record.Visible = false;
			pictureBox_printer.Visible = false;
			pictureBox_bladder_meas.Visible = false;

			label_RP_HR.Visible = false;
			label_RP_PSV.Visible = false;
			label_RP_EDV.Visible = false;
			label_RP_PI.Visible = false;
			label_RP_RI.Visible = false;
			label_RP_VTI.Visible = false;
			label_RP_TAV_MAX.Visible = false;
			label_RP_SB.Visible = false;
			label_RP_SD.Visible = false;
			label_RP_ACCL.Visible = false;
			label_RP_ACCT.Visible = false;
			label_RP_VFM.Visible = false;
			label_RP_VFM_Max.Visible = false;
			label_RP_Diam.Visible = false;
			mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;

			if (LibManager.GetMode() == EnumMode.MODE_B) {
				// In B mode, the split-screen icon is hidden while needle enhancement is on.
				if (LibManager.libDalvovikGetParam((int)MODE_TYPE.MODE_TYPE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_X_NEEDLE_STATUS) >= 1) {
					pictureBox_split_screen.Visible = false;
				} else {
					pictureBox_split_screen.Visible = true;
				}
				panel_zoom.Visible = true;
				pictureBox_CenterLine.Visible = true;
				pictureBox_screenShot.Visible = true;
				pictureBox_IQscan.Visible = true;
				pictureBox_video_record.Visible = true;
				pictureBox_printer.Visible = true;
				mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;

				button_Gain.Text = Properties.Resources.b_gain;

				// The depth selector and BP icon appear only in the single-screen layout while
				// live. Frozen or dual layouts keep the depth combo hidden.
				if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && !bIsFreeze) {
					mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
					comboBox_depth.Visible = true;
					comboBox_depth.BringToFront();
				}

				// Bladder measurement overrides the B-mode visibility by screen mode. Single and
				// dual show the bladder tool. Single also shows depth. Freeze hides both, and all
				// three hide split screen, screenshot, video and printing.
				if (mUIFeature.isBladderMeasure()) {
					if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE) {
						pictureBox_split_screen.Visible = false;
						panel_zoom.Visible = true;
						comboBox_depth.Visible = true;
						pictureBox_CenterLine.Visible = true;
						pictureBox_screenShot.Visible = false;
						pictureBox_video_record.Visible = false;
						pictureBox_printer.Visible = false;
						pictureBox_bladder_meas.Visible = true;
					} else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL) {
						pictureBox_split_screen.Visible = false;
						panel_zoom.Visible = true;
						comboBox_depth.Visible = false;
						pictureBox_CenterLine.Visible = true;
						pictureBox_screenShot.Visible = false;
						pictureBox_video_record.Visible = false;
						pictureBox_printer.Visible = false;
						pictureBox_bladder_meas.Visible = true;
					} else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE) {
						pictureBox_split_screen.Visible = false;
						panel_zoom.Visible = true;
						comboBox_depth.Visible = false;
						pictureBox_CenterLine.Visible = true;
						pictureBox_screenShot.Visible = false;
						pictureBox_video_record.Visible = false;
						pictureBox_printer.Visible = false;
						pictureBox_bladder_meas.Visible = false;
					}
				}

			} else if (LibManager.GetMode() == EnumMode.MODE_M) {
				// M mode shows only capture, recording, printing and the centre line. Zoom, depth
				// and split screen stay hidden.
				pictureBox_screenShot.Visible = true;
				pictureBox_video_record.Visible = true;
				pictureBox_printer.Visible = true;
				pictureBox_CenterLine.Visible = true;

				button_Gain.Text = Properties.Resources.gain;

			} else if (LibManager.GetMode() == EnumMode.MODE_C) {
				panel_zoom.Visible = true;
				pictureBox_CenterLine.Visible = true;
				pictureBox_screenShot.Visible = true;
				pictureBox_video_record.Visible = true;
				pictureBox_printer.Visible = true;
				pictureBox_split_screen.Visible = true;
				comboBox_depth.Visible = true;
				comboBox_depth.BringToFront();

				button_Gain.Text = Properties.Resources.b_gain;
				// In colour mode, the BP icon is shown only when nIsPWmode is 0.
				if (nIsPWmode == 0) {
					mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
				}
			} else if (LibManager.GetMode() == EnumMode.MODE_PW) {
				pictureBox_screenShot.Visible = true;
				pictureBox_video_record.Visible = true;
				pictureBox_printer.Visible = true;
				button_PW_Gain.Text = Properties.Resources.gain;
				// With automatic PW measurement on, the heart-rate and velocity index labels are
				// shown. VFM, VFM max and diameter stay hidden in every branch of this method.
				if (bAutoMeasurePWmode) {
					label_RP_HR.Visible = true;
					label_RP_PSV.Visible = true;
					label_RP_EDV.Visible = true;
					label_RP_PI.Visible = true;
					label_RP_RI.Visible = true;
					label_RP_VTI.Visible = true;
					label_RP_TAV_MAX.Visible = true;
					label_RP_SB.Visible = true;
					label_RP_SD.Visible = true;
					label_RP_ACCL.Visible = true;
					label_RP_ACCT.Visible = true;
				}
			} else if (LibManager.GetMode() == EnumMode.MODE_PD) {
				// Power Doppler shows the same tools as colour mode except split screen. The BP
				// icon again depends on nIsPWmode being 0.
				panel_zoom.Visible = true;
				pictureBox_CenterLine.Visible = true;
				pictureBox_screenShot.Visible = true;
				pictureBox_video_record.Visible = true;
				pictureBox_printer.Visible = true;
				comboBox_depth.Visible = true;
				comboBox_depth.BringToFront();

				button_Gain.Text = Properties.Resources.b_gain;
				if (nIsPWmode == 0) {
					mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
				}
			}
		}

		/// <summary>
		/// Check channel number is available or not
		/// </summary>
		private void checkSystemSetChannelResult()
		{
			// Generations below 2 use the 2.4 GHz status and error list. Generation 2 also reads
			// the 5 GHz list. Any higher generation leaves the flag false, so no warning is shown.
			bool wrongChannelFlag = false;
			int[] wrongChannelArr = null;
			if (LibManager.libGetWiFiGeneration() < 2){
				// A force status of 0 ends the check early, so the warning is shown only while a
				// forced channel setting is pending.
				if (LibManager.forceChannelStatus == 0) { // Not set or already set channel successfully
					return;
				}
				// The error-channel list is read only after the device has confirmed the channel
				// request (CHANNEL_CONFIRMED ≥ 1).
				if (LibManager.libDalvovikGetParam((int)EnumMode.MODE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_CHANNEL_CONFIRMED) >= 1) {
					float[] errorChannel = new float[30];
					int errorChannelGetArrayLen = 0;

					LibManager.libDalvovikGetParamArray((int)EnumMode.MODE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_WIRELESS_24G_ERROR_CHANNEL, errorChannel, ref errorChannelGetArrayLen);
					Array.Resize(ref errorChannel, errorChannelGetArrayLen);

					wrongChannelArr = new int[errorChannel.Length];
					for (int i = 0; i < errorChannel.Length; i++) {
						// Channel numbers arrive as floats and are truncated to ints for display.
						wrongChannelArr[i] = (int)errorChannel[i];
					}

					wrongChannelFlag = true;
				}
			} else if ((LibManager.libGetWiFiGeneration() == 2)) {
				if (LibManager.force5GChannelStatus == 0) { // Not set or already set channel successfully
					return;
				}
				if (LibManager.libDalvovikGetParam((int)EnumMode.MODE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_CHANNEL_CONFIRMED) >= 1) {
					float[] errorChannel24G = new float[30];
					int errorChannelGetArrayLen24G = 0;

					LibManager.libDalvovikGetParamArray((int)EnumMode.MODE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_WIRELESS_24G_ERROR_CHANNEL, errorChannel24G, ref errorChannelGetArrayLen24G);
					Array.Resize(ref errorChannel24G, errorChannelGetArrayLen24G);

					float[] errorChannel5G = new float[30];
					int errorChannelGetArrayLen5G = 0;

					LibManager.libDalvovikGetParamArray((int)EnumMode.MODE_B, (int)MODE_PARAMETER_X.MODE_PARAMETER_WIRELESS_5G_ERROR_CHANNEL, errorChannel5G, ref errorChannelGetArrayLen5G);
					Array.Resize(ref errorChannel5G, errorChannelGetArrayLen5G);

					//Combine two array.
					float[] combineChannel = new float[errorChannel24G.Length + errorChannel5G.Length];
					System.Array.Copy(errorChannel24G, 0, combineChannel, 0, errorChannel24G.Length);
					System.Array.Copy(errorChannel5G, 0, combineChannel, errorChannel24G.Length, errorChannel5G.Length);

					wrongChannelArr = new int[combineChannel.Length];
					for (int i = 0; i < combineChannel.Length; i++) {
						wrongChannelArr[i] = (int)combineChannel[i];
					}

					wrongChannelFlag = true;
				}
			}

			//If available channel array has values, show the warning dialog.
			if (wrongChannelFlag == true) {
				mInvalidWiFiWarningView.Visible = true;
				mInvalidWiFiWarningView.BringToFront();
				// String.Join builds the bracketed list for the warning view, for example "[1, 6,
				// 36]". An empty list shows "[]", but the view is still raised.
				String channelString = "[" + String.Join(", ", wrongChannelArr) + "]";
				mInvalidWiFiWarningView.label_available_WiFi_list.Text = channelString;
				Console.WriteLine(Properties.Resources.sys_setting_set_channel_failed + " " + channelString);
			}
		}

		#endregion

		#region ## Freeze ###

		/// <summary>
		/// Starts annotation on the frozen image, first closing and disposing any annotation
		/// activity that is still open. Dual and bladder layouts ask which side to annotate. M and
		/// PW modes ask top or bottom. All other cases annotate screen 0 directly.
		/// </summary>
		private void FreezeLeftView_AnnotClick(object sender, EventArgs e)
		{
			if (isMakingVideo) {
				return;
			}

			// Clear Annotation
			if (mAnnotationActivity != null) {
				if (!mAnnotationActivity.IsDisposed) {
					mAnnotationActivity.Close();
					mAnnotationActivity.Dispose();
				}
				mAnnotationActivity = null;
			}

			if(mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL
				|| mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL
				|| mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE) {
				mAnnotateSelectView.Visible = true;
				mAnnotateSelectView.BringToFront();
				mAnnotateSelectView.tableLayoutPanel_left.Visible = true;
				mAnnotateSelectView.tableLayoutPanel_right.Visible = true;
				mAnnotateSelectView.tableLayoutPanel_up.Visible = false;
				mAnnotateSelectView.tableLayoutPanel_buttom.Visible = false;

			} else if (LibManager.libGetMode() == EnumMode.MODE_M || LibManager.libGetMode() == EnumMode.MODE_PW) {
				mAnnotateSelectView.Visible = true;
				mAnnotateSelectView.BringToFront();
				mAnnotateSelectView.tableLayoutPanel_left.Visible = false;
				mAnnotateSelectView.tableLayoutPanel_right.Visible = false;
				mAnnotateSelectView.tableLayoutPanel_up.Visible = true;
				mAnnotateSelectView.tableLayoutPanel_buttom.Visible = true;
					

			} else {

				annotateScr = 0;
				// Adding one more annotation must stay below annotateMaximumNum. With a maximum of
				// 10 and a current index of 9, 9 + 1 ≥ 10, so a toast is shown and nothing opens.
				if (mUsImgVList[annotateScr].GetAnnotateIndex() + 1 >= mUsImgVList[annotateScr].annotateMaximumNum) {
					AddToastLabel(Properties.Resources.annotation_max_warning);
					return;
				}
				if (isAnnotationActivityOpening || (mAnnotationActivity != null && (!mAnnotationActivity.IsDisposed)))
					return;
				// The opening flag is set before the activity is created, so repeated clicks are
				// rejected by the check above until that flag is cleared.
				isAnnotationActivityOpening = true;
				// The activity reports the entered text through AnnotationActivity_CallBack, which
				// is wired up before the form switch.
				mAnnotationActivity = new Sources.UI.AnnotationActivity(this, null);

				ActivityMonitorControl.AddActivity(mAnnotationActivity);
				mAnnotationActivity.eventAnnotationActivityCheckClickHandler += new AnnotationActivity.AnnotationActivityCheckClickHandler(AnnotationActivity_CallBack);
				SwitchToNextForm(mAnnotationActivity);
			}
		}

		private void AnnotateScreenSelected_Click()
		{
			// Uses the annotateScr chosen in the selector and applies the same maximum-count and
			// already-open checks as the direct path before hiding the selector.
			if (mUsImgVList[annotateScr].GetAnnotateIndex() + 1 >= mUsImgVList[annotateScr].annotateMaximumNum) {
				AddToastLabel(Properties.Resources.annotation_max_warning);
				return;
			}
			if (isAnnotationActivityOpening || (mAnnotationActivity != null && (!mAnnotationActivity.IsDisposed)))
				return;
			mAnnotateSelectView.Visible = false;
			mAnnotateSelectView.Hide();
			isAnnotationActivityOpening = true;
			mAnnotationActivity = new Sources.UI.AnnotationActivity(this, null);

			ActivityMonitorControl.AddActivity(mAnnotationActivity);
			mAnnotationActivity.eventAnnotationActivityCheckClickHandler += new AnnotationActivity.AnnotationActivityCheckClickHandler(AnnotationActivity_CallBack);
			SwitchToNextForm(mAnnotationActivity);
		}

		/// <summary>
		/// Receives the text and font size from the annotation activity. When below the limit, it
		/// stores the (text, size) pair, advances the view's annotation index by one, starts
		/// on-screen placement with the size index and returns true. At the limit, it returns false
		/// and changes nothing.
		/// </summary>
		private Boolean AnnotationActivity_CallBack(String annotate, float fontsize,int fontsize_idx)
		{
			annotateIndex = mUsImgVList[annotateScr].GetAnnotateIndex() + 1;
			if (annotateIndex < mUsImgVList[annotateScr].annotateMaximumNum) {
				mUsImgVList[annotateScr].annotateName.Add(new KeyValuePair<string, float>(annotate, fontsize));
				mUsImgVList[annotateScr].SetAnnotateIndex(annotateIndex);
				mUsImgVList[annotateScr].StartAnnotate(fontsize_idx);
				
				return true;
			}

			return false;
		}

		private void ClearAnnotate()
		{
			// Walks a fixed six image views, so mUsImgVList must hold at least six entries. Each
			// view stops annotating, has its index reset to −1 and hides its edit box and buttons.
			for (int index = 0; index < 6; index++) {
				mUsImgVList[index].StopAnnotate();
				annotateIndex = -1;
				mUsImgVList[index].SetAnnotateIndex(annotateIndex);
				mUsImgVList[index].textBox_annotation.Hide();
				mUsImgVList[index].button_OK.Hide();
				mUsImgVList[index].button_Cancel.Hide();
			}
		}

		private void FreezeLeftView_BodyMarkClick(object sender, EventArgs e)
		{
			if (isMakingVideo) {
				return;
			}

			// Lays out the body-mark picker for the current UI feature, setting, preset and preset
			// name before showing it over the current body mark.
			mBodymarkSelectView.InitialLayout(mUIFeature, mSettingId, mPresetId, label_RP_Curr_Preset.Text);
			mBodymarkSelectView.Show();
			mBodymarkSelectView.BringToFront();
			mBodymarkView.Hide();
		}

		public void BodymarkSelectView_MouseClick(string bodymarkImagePath)
		{
			mBodymarkSelectView.Hide();

			// The chosen image is applied both to the form's body-mark overlay and to the one on
			// the full image view. The path is stored in bodyMarkIcon.
			mBodymarkView.SetBitmap(bodymarkImagePath);
			bodyMarkIcon = bodymarkImagePath;
			mBodymarkView.Show();
			mBodymarkView.BringToFront();

			mUsImgVList[0].mUsImageFull.mBodymarkView.SetBitmap(bodymarkImagePath);
			mUsImgVList[0].mUsImageFull.mBodymarkView.Show();
		}

		public void BodymarkClearView_MouseClickHandler()
		{
			// Clearing resets and hides both body-mark views, so neither keeps the old image.
			mBodymarkView.Reset();
			mBodymarkView.Hide();

			mUsImgVList[0].mUsImageFull.mBodymarkView.Reset();
			mUsImgVList[0].mUsImageFull.mBodymarkView.Hide();
		}

		public void BodymarkViewConfirm_Click()
		{
			mBodymarkView.Hide();
			mBodymarkSelectView.Hide();

			// Marks, on the BodymarkView type, that a body mark was placed while frozen. Only the
			// full-image copy stays visible after confirmation.
			BodymarkView.isLoadedInFreeze = true;
			mUsImgVList[0].mUsImageFull.mBodymarkView.Show();
		}

		public void BodymarkViewOnPaint_Trigger(int indicator_centerX, int indicator_centerY, double drag_bar_angle)
		{
			mUsImgVList[0].mUsImageFull.mBodymarkView.SetBitmap("");
		}

		#endregion
		#region ### Make Video ###

		private void FreezeLeftView_MakeVideoClick(object sender, EventArgs e)
		{
			//Setting of B mode?PW mode?CMode and DualPD mode?
			if (LibManager.GetMode() == EnumMode.MODE_PW
				|| LibManager.GetMode() == EnumMode.MODE_C
				|| LibManager.GetMode() == EnumMode.MODE_PD) {
				// PW, colour and power Doppler use the C-mode frame rate, and other modes use the
				// B-mode rate. minFrames is that rate times videoDefaultSeconds, for example 20
				// fps × 5 s = 100 frames.
				frameRate = (float)LibManager.libGetFrameRateCmode();
			} else {
				frameRate = (float)LibManager.libGetFrameRateBmode();
			}
			minFrames = (int)(frameRate * videoDefaultSeconds); //How many seconds do we recorded?

			// the last one image are freeze?
			if (mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - 1 == mUsImgVList[0].mUsImageFull.tracker_bar_Value) {
				if (minFrames >= mUsImgVList[0].mUsImageFull.tracker_bar_Maximum) {
					mUsImgVList[0].mUsImageFull.tracker_bar_Value = 0;
				} else {
					mUsImgVList[0].mUsImageFull.tracker_bar_Value = mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - minFrames;
				}
				mUsImgVList[0].ClickedByTrackerBarArrow();
				CineBufShowUltrasoundImage(mUsImgVList[0].mUsImageFull.tracker_bar_Value, true, false, false, -1);
			}
			// The clip length is the span from the slider position to the end of the cine buffer.
			videoFrames = mUsImgVList[0].mUsImageFull.tracker_bar_Maximum - mUsImgVList[0].mUsImageFull.tracker_bar_Value;

			// Check video frames is less or equal than one image or not
			if (videoFrames <= 1) {
				if (!mMakeVideoOneImgAlert.Visible) {
					mMakeVideoOneImgAlert.Visible = true;
					mMakeVideoOneImgAlert.BringToFront();
				}
			} else {
				showMakeVideo();
			}
		}

		private void showMakeVideo() 
		{
			// The make-video view is initialized only when the full image's video tag is not
			// already visible.
			if (!mUsImgVList[0].mUsImageFull.txvVideoTag.Visible) {
				initMakeVideoView();
			}
		}

		private void initMakeVideoView()  
		{
			// Toggles the preparing state and shows the seconds of the pending clip. For example,
			// 100 frames at 20 fps displays "5.00" plus the unit text.
			isPrepareMakeVideo = !isPrepareMakeVideo;
			mUsImgVList[0].SetMakingVideoItems(isPrepareMakeVideo);
			videoSeconds = videoFrames / frameRate; // Displayed seconds
			mUsImgVList[0].SetMakingVideoSeconds(videoSeconds.ToString("F2", CultureInfo.InvariantCulture) + " " + Properties.Resources.make_video_unit);
		}

		private void UsImageViewMakeVideoCancel_Click()
		{
			isPrepareMakeVideo = false;
			mUsImgVList[0].SetMakingVideoItems(isPrepareMakeVideo);
		}

		private void UsImageViewMakeVideoConfirm_Click()
		{
			// Returns at once while a recording is already running. Otherwise it clears
			// measurements and hides overlay tools, and it forces a repaint so the captured region
			// shows only the image.
			if (isMakingVideo) {
				return;
			}

			isPrepareMakeVideo = false;
			mUsImgVList[0].SetMakingVideoItems(isPrepareMakeVideo);
			ClearMeasurement();

			pictureBox_split_screen.Visible = false;
			pictureBox_CenterLine.Visible = false;
			trackBar_zoom.Visible = false;
			pictureBox_IQscan.Visible = false;
			pictureBox_zoom_out.Visible = false;
			pictureBox_zoom_in.Visible = false;
			mUsImgVList[0].Update();
			mUsImgVList[0].mUsImageFull.us_image_full.Update();
			flowLayoutPanel_Right_Panel.Update();

			// Check maximum frame compared to recorded frames.
			if (LibManager.libGetMaxFrame() <= minFrames) {
				videoIndex = 0;
			} else {
				videoIndex = LibManager.libGetMaxFrame() - videoFrames;
			}
			count = 0;
			Make_Video_Status.Text = Properties.Resources.make_video_loading_two + Environment.NewLine + Properties.Resources.video_progress + " 0.0%";
			StartVideoRecording();
		}

		private void StartVideoRecording()
		{
			// Recording requires a frozen image and no recording in progress. In either failing
			// case, the encoder is closed and the method returns.
			if (isMakingVideo || !bIsFreeze) {
				mMakeVideo.Close();
				return;
			}
			isMakingVideo = true;

			//Initialize make video tool.
			mMakeVideo.Initialize();

			//Forced to refresh the screen in order to synchronize.
			mUsImgVList[0].Update();
			// The views are repainted before the capture region is taken, so the bitmap matches
			// what is on screen.
			mUsImgVList[0].mUsImageFull.us_image_full.Update();
			flowLayoutPanel_Right_Panel.Update();

			// Any bitmap left from an earlier recording is disposed, and a fresh one is built for
			// the current recording region.
			if (VideoRecordingSaveBitmap != null) {
				VideoRecordingSaveBitmap.Dispose();
				VideoRecordingSaveBitmap = null;
			}
			if (VideoRecordingSaveBitmap == null) {
				VideoRecordingSaveBitmap = SetVideoRecordingRegion();
			}

			if (isMakingVideo) {
				// The encoder is opened at the region's size, with the frame rate truncated to a
				// whole number of frames per second, using the MPEG-4 codec and the given bit
				// rate.
				mMakeVideo.Open(
					SaveVideoFunc(VideoRecordingSaveBitmap),
					VideoRecordingSaveBitmap.Width, VideoRecordingSaveBitmap.Height,
					new Accord.Math.Rational((int)frameRate, 1),
					Accord.Video.FFMPEG.VideoCodec.MPEG4,
					50000000
				);
			}

			// The timer is created once with a 5 ms interval and reused on later recordings. Each
			// tick calls updatesb, which drives the recording forward, while the loading overlay
			// and status text are shown.
			if (videoUpdateTimer == null) {
				videoUpdateTimer = new System.Windows.Forms.Timer();
				videoUpdateTimer.Interval = 5;
				videoUpdateTimer.Tick += (s, e) => {
					updatesb();
				};
			}
			videoUpdateTimer.Start();
			ShowLoading();

			Make_Video_Status.Visible = true;
			Make_Video_Status.BringToFront();
		}

		#endregion

	}



}
