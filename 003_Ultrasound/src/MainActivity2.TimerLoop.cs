/*
 * Drives the main ultrasound form from two timers. The frequent tick polls boolean notification
 * flags that other code raises; for each raised flag it clears the flag and runs the matching UI
 * or kernel update. The one-second tick refreshes the battery and temperature icons. Losing the
 * connection, reconnecting and restoring the preset share static fields on DeviceConnActivity: the
 * error branch saves the preset and mode, and the connection-success and preset-apply branches
 * read them back and clear them. Default presets come from the probe or from a long-press cache in
 * the user-set XML, which applyDalvovikDefaultSetting, getDefaultID and
 * cacheDefaultPresetToAppConfig read and write.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using Accord.Video.FFMPEG;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using Newtonsoft.Json;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
    {
        #region Timer event handler

        /// <summary>
        /// Runs the flag blocks in a fixed order. Most blocks clear their flag before doing the
        /// work, so a notification raised while that work runs is handled on a later tick. The
        /// raw-image and PW-image blocks can return from the whole handler, and then every block
        /// below them waits for the next tick. Moving a block above or below those returns changes
        /// how soon it reacts.
        /// </summary>
        private void timer_loop_Tick(object sender, EventArgs e)
        {
            #region When commonname btn (On OSK panel) on focus, hide CS bar.
            // Hides the CS bar once focus is on a control other than the seek bar or the button
            // whose name insertButtonName last stored.
            if (CSBar.Visible && ActiveControl.Name != "ControlSeekBar" && ActiveControl.Name != btn_Name)
            {
                CSBar.Visible = false;
            }
            #endregion

            // After a successful connection the preset is chosen in one of two ways. A pending
            // restore from a lost connection reapplies the saved preset. Otherwise, and only when
            // the kernel reports no reconnect in progress, the default preset is applied and
            // cached.
            if (bOnConnectionSuccessNotification)
            {
                bOnConnectionSuccessNotification = false;
                string[] defaultPreset = null;

                // A nonzero value means a reconnect is under way. The error branch below sets it
                // to 1 and the reconnect-end branch sets it back to 0, so while it is 1 this
                // branch applies no default preset.
                int nReconnecting = (int)LibManager.DalvovikGetParam(0, EnumParamId.PARAM_IDX_RECONNECTING);
                if (DeviceConnActivity.restorePresetOnNextConnect)
                {
                    // Keep the current preset and reapply it after the probe reconnects.
                    restorePresetAfterReconnectToMain();
                    // The restore flag and saved SSID are cleared right after use, so the next
                    // connection goes through the default-preset path.
                    DeviceConnActivity.restorePresetOnNextConnect = false;
                    DeviceConnActivity.restoreSSID = "";
                    // In this file currentDefaultPreset is filled by
                    // savePresetStateForReconnectToMain. When it is null, the preset panel keeps
                    // its current default name and set id.
                    if (DeviceConnActivity.currentDefaultPreset != null)
                    {
                        mPanelPreset.defaultPresetName = DeviceConnActivity.currentDefaultPreset;
                        mPanelPreset.defaultPresetSetID = DeviceConnActivity.currentDefaultPresetSetID;
                    }
                }
                else if (nReconnecting == 0)
                {
                    // defaultPreset[0] -> preset_partid
                    // defaultPreset[1] -> string name of preset
                    // defaultPreset[2] -> int of setID of preset
                    defaultPreset = applyDalvovikDefaultSetting(useNOTGeneralWiFiSSID()).Split(',');

                    // The string has the form part,name,setting. For example 5,Name,12 gives part
                    // 5, the name Name and setting 12.
                    if (defaultPreset != null)
                    {
                        // Index 1 is the name and index 2 the setting id, in the order
                        // applyDalvovikDefaultSetting builds them.
                        string defaultPresetName = defaultPreset[1];

                        // Stores this default as the long-press default for the probe type, and
                        // for the SSID when it has three dash parts, so getDefaultID can return it
                        // on a later connection.
                        cacheDefaultPresetToAppConfig(defaultPreset);

                        DeviceConnActivity.isDefault_Preset_Initial = false;
                        mPanelPreset.defaultPresetName = defaultPresetName;
                        // The set id is parsed from the third field, so that field must hold an
                        // integer for int.Parse to succeed. The panel and the static
                        // DeviceConnActivity copies then hold the same name and set id.
                        mPanelPreset.defaultPresetSetID = int.Parse(defaultPreset[2]);
                        DeviceConnActivity.Default_PresetName = mPanelPreset.defaultPresetName;
                        DeviceConnActivity.Default_PresetSetID = mPanelPreset.defaultPresetSetID;
                        //Update everything
                        int partid = int.Parse(defaultPreset[0]);
                        // The part id from the first field becomes both preset_partid and the
                        // feature index, for example 5 and 5.
                        preset_partid = partid;

                        mDefpart_idx = partid;
                        mDefpart_idx = partid;

                        // For part ids 10001 to 11999, the feature index is instead the integer
                        // stored in the user-set XML under the part id as key. For example, part
                        // 10500 uses whatever is stored under the key 10500.
                        if (preset_partid > 10000 && preset_partid < 12000)
                        {
                            mDefpart_idx = int.Parse(SharedPreferences.prefs.ReadXML(preset_partid.ToString(), "", SharedPreferences.prefs.GetUserSetXmlPath()));
                        }

                        // setFeature gets both the feature index and the raw part id, which differ
                        // only in the 10001 to 11999 range.
                        mUIFeature.setFeature(mDefpart_idx, preset_partid);
                    }
                }
            }

            // A connection error starts a reconnect only while the view is live. When frozen, the
            // flag is dropped and no reconnect is made.
            if (bOnConnectionErrorNotification)
            {
                if (bIsFreeze == false)
                {
                    ShowLoading();
                    // Refresh paints the loading view now, before the reconnect calls run on this
                    // same thread.
                    this.Refresh();
                    // The preset and mode are saved before the reconnect starts, so the success
                    // and preset-apply branches can restore them.
                    savePresetStateForReconnectToMain();

                    // Raising the reconnecting param makes the connection-success branch skip the
                    // default-preset path until the reconnect-end branch resets it.
                    LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_RECONNECTING, 1.0f, 0);
                    LibManager.libExeReConnect(IntPtr.Zero, true);
                }
                bOnConnectionErrorNotification = false;
            }

            if (bOnReconnectEndNotification)
            {
                bOnReconnectEndNotification = false;
                CloseLoading();
                this.Refresh();


                // The kernel reports the outcome through PARAM_IDX_RECONNECTING_RESULT, read for
                // the current mode. Only the value 1 counts as success.
                if ((int)LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_RECONNECTING_RESULT) == 1)
                {
                    // bIsReconnectInKernelSuccess is read by the mode-switch branch to reopen PW,
                    // and is cleared there after each mode switch.
                    bIsReconnectInKernelSuccess = true;
                    LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_RECONNECTING, 0.0f, 0);
                    // Clearing the restore flag and SSID keeps a later connection from reapplying
                    // the preset saved for this reconnect.
                    DeviceConnActivity.restorePresetOnNextConnect = false;
                    DeviceConnActivity.restoreSSID = "";
                    isKeepInFreeze = false; //keep retry
                    mDisconnectDialogView.Visible = false;
                    // When PW had been entered from CF, clicking CF first returns to that mode.
                    // The next mode-switch notification then clicks PW, because
                    // bIsReconnectInKernelSuccess is set.
                    if (bIsPWfromCMode)
                    {
                        button_CF.PerformClick();
                    }
                }
                else
                {
                    // On failure while live, the reconnecting param is reset and the disconnect
                    // dialog shows only the note text, with the title and subtitle hidden.
                    if (bIsFreeze == false)
                    {
                        LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_RECONNECTING, 0.0f, 0);
                        isKeepInFreeze = false; //keep retry
                        mDisconnectDialogView.textBox_disconnect.Text = Resources.disconnect_dlg_note0;
                        mDisconnectDialogView.textBox_disconnect.Visible = true;
                        mDisconnectDialogView.label_title.Visible = false;
                        mDisconnectDialogView.label_subtitle.Visible = false;
                        mDisconnectDialogView.Visible = true;
                        mDisconnectDialogView.BringToFront();
                    }
                    Console.WriteLine("重連失敗");
                }
            }

            if (switchDualProbeType)
            {
                switchDualProbeType = false;
                // Rebuilds the feature set and preset panel for the probe head now in use.
                RefreshAfterDualHeadProbeSwitch();
            }

            if (bOnScanStoppedNotification)
            {
                bOnScanStoppedNotification = false;

                // Every image view is told that the scan stopped. In PW mode the PW view also gets
                // dragging back and is redrawn with the current pause state.
                mUsImgVList.ForEach(usImgV => {
                    usImgV.OnScanStopped();
                });

                if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
                {
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.PWMode].EnablePWDrag();
                    ShowPWmodeImage(bPause_on);
                }
                AddToastLabel(Resources.scan_stop);
            }

            if (bOnScanStartedNotification)
            {
                bOnScanStartedNotification = false;

                mUsImgVList.ForEach(usImgV => {
                    usImgV.OnScanStarted();
                });

                // The scan-start toast is left out in both bladder screen modes.
                if ((mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE) &&
                    (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_DUAL))            // 情境切換為膀胱超音波合併於一主題(膀胱超音波合併於BIO usage)
                {
                    AddToastLabel(Resources.scan_start);
                }
            }

            // After a preset is applied, the main view's ROI, TGC and body marks are reset for the
            // new geometry. Then the mode saved before a reconnect is restored, the screen layout
            // is chosen from the preset, and scanning restarts.
            if (bOnPresetApplyNotification)
            {
                CloseLoading();
                bOnPresetApplyNotification = false;
                mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].isPhaseArrayMirrorOn = true;
                Console.WriteLine("roiView bOnPresetApplyNotification" +
                    "  libGetRPx:" + LibManager.libGetRPx().ToString() +
                    ",libGetOriginXPx:" + LibManager.libGetOriginXPx().ToString() +
                    ",libGetOriginYPx:" + LibManager.libGetOriginYPx().ToString()
                    );
                // The ROI is told whether the preset is carotid before StartRoi places it.
                mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].IsCarotidROI(mUIFeature.isCarotid());
                mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].StartRoi();
                TgcView.updateTgcArray();
                mBodymarkView.Reset();
                mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].mUsImageFull.mBodymarkView.Reset();
                // Probe properties are read again after the view resets and before the mode
                // restore below.
                GetProbeProperties();

                // Passing true clears restoreMode afterwards, so a saved mode is replayed at most
                // once. restorePresetAfterReconnectToMain calls the same method with false, so the
                // value survives until this point.
                TryRestoreModeAfterReconnect(true);

                // Bladder measure is checked before the screen mode. Only the final else keeps the
                // current layout and calls UIOnModeSwitched and the layout refresh here.
                if (mUIFeature.isBladderMeasure())                                    //觸發進入Bladder measure情境
                {
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_BLADDER_FREEZE);
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)  //特定Preset按下立即進入雙螢幕
                {
                    split_screen_Click(false, false, mUIFeature.GetScreenMode());
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)  //不同Preset進入雙螢幕時直接展開App
                {
                    split_screen_Click(false, false, mUIFeature.GetScreenMode());
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)  //膀胱超音波合併於一主題(膀胱超音波合併於BIO usage)
                {
                    // A bladder-single preset opens the split screen with MODE_DUAL as the target
                    // screen mode.
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_DUAL);
                }
                else
                {
                    UIOnModeSwitched();
                    RefreshControlsPanelLayoutAfterContentChange();
                }

                // In bladder measure the up-down mirror is forced off in the kernel and its button
                // is hidden. The toast text depends on which bladder screen mode is active.
                if (mUIFeature.isBladderMeasure())    //觸發進入Bladder measure情境
                {
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)          //膀胱超音波單幅(膀胱超音波合併於BIO usage)
                    {
                        float direction = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_MIRROR_UP_DOWN);                                 //膀胱超音波單幅(膀胱超音波合併於BIO usage)
                        updateMirrorUpDownUI(direction);
                        AddToastLabel(Resources.bladder_transverse_cache);                                       //膀胱超音波單幅(膀胱超音波合併於BIO usage)
                    }
                    else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)     //膀胱超音波合併於一主題(膀胱超音波合併於BIO usage)
                    {
                        AddToastLabel(Resources.bladder_longitudinal_cache);                                     //膀胱超音波合併於一主題(膀胱超音波合併於BIO usage)
                    }

                    // The kernel value is written as 0 and the UI is updated to match, only when
                    // the mirror was on.
                    if (mirrorUpDownStatus)                                                     //進入膀胱測量必關閉翻轉，膀胱關閉翻轉會關閉
                    {
                        LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_MIRROR_UP_DOWN, 0, 0);
                        updateMirrorUpDownUI(0);
                    }

                    button_Mirror_Up_Down.Visible = false;
                }

                // PARAM_IDX_2DAUTOPP is set to 1 on each preset apply. The mirror state is then
                // read back from the kernel, so the UI matches the kernel, including the 0 written
                // above for bladder.
                LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_2DAUTOPP, 1, 0);

                updateMirrorUpDownUI(LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_MIRROR_UP_DOWN));

                // Scanning restarts only after the layout, ROI and kernel params above are set.
                LibManager.libStartScan();

                checkSystemSetChannelResult();

                ShowRemoveSuperFicialMirrorView();

            }

            // Rebuilds the image views for the new kernel mode. The PW measure timer stops first
            // and starts again only when the new mode is PW.
            if (bOnModeSwitchedNotification)
            {
                bOnModeSwitchedNotification = false;

                timer_PW_Measure.Stop();

                ResetUsImage(false, false);

                mUsImgVList.ForEach(usImgV =>
                {
                    usImgV.InitializeParamForUSMode((int)LibManager.GetMode());
                });

                if ((int)LibManager.libGetMode() == (int)Listener.EnumMode.MODE_B || LibManager.libGetMode() == Listener.EnumMode.MODE_C ||
                        LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
                {
                    Istriplex = false;

                    // When nIsPWmode is 0, a successful reconnect that had PW entered from CF
                    // sends the PW click. This completes the CF-then-PW sequence begun in the
                    // reconnect-end branch. bIsPWfromCMode is cleared either way.
                    if (nIsPWmode == 0)
                    {
                        if (bIsPWfromCMode && bIsReconnectInKernelSuccess)
                        {
                            button_PW.PerformClick();
                        }
                        bIsPWfromCMode = false;
                    }

                    // In B, C and PD the main view is brought to the front and the M and PW views
                    // go behind it.
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].BringToFront();
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MMode].SendToBack();
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.PWMode].SendToBack();
                }
                else if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
                {
                    bIsPWfromCMode = false;
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MMode].BringToFront();
                }
                else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
                {
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.PWMode].BringToFront();
                    // Both PW timers run only while in PW mode. timer_PW_gate_moving hides the CS
                    // bar when PW_gate_moving_check is raised.
                    timer_PW_Measure.Start();
                    timer_PW_gate_moving.Start();
                }

                if (LibManager.libGetMode() == Listener.EnumMode.MODE_C || LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
                {
                    // In C and PD the ROI is opened, placed, updated and sent to the kernel each
                    // time the mode is entered.
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].OpenRoi();
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].StartRoi();
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].UpdateRoi(true);
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].setLinearRoiToKernel();
                }

                // Cleared here, so only the first mode switch after a successful reconnect can
                // send the PW click.
                bIsReconnectInKernelSuccess = false;

                // While the TGC view is shown, its click handler is called with null arguments
                // before the TGC array is refreshed.
                if (isShowTgc)
                {
                    ControlTgcView_Click(null, null);
                }
                TgcView.updateTgcArray();

                UIOnModeSwitched();
                RefreshControlsPanelLayoutAfterContentChange();

                // nMODE_pre keeps the mode just entered, as an int.
                nMODE_pre = (int)LibManager.libGetMode();

            }

            if (bOnNewRawImageReadyNotification)
            {
                bOnNewRawImageReadyNotification = false;

                imageInCounter++;

                // nStartToSetUIResCount counts frames in a row with zoom at 0 or below, and any
                // zoom above 0 resets it. Example with zoom 0: frames one and two give counts 1
                // and 2 and keep size mode 1. Frame three gives 3, switches the main view to UI
                // resolution and, when live, to size mode 0.
                if (zoomValueTrackerBar > 0)
                {
                    nStartToSetUIResCount = 0;
                }
                else
                {
                    nStartToSetUIResCount++;
                }


                if (nStartToSetUIResCount > 2)
                {

                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].SetUIResolution();

                    if (!bIsFreeze)
                    {
                        if (zoomValueTrackerBar > 0)
                        {
                            mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].SetImageSizeMode(1);
                        }
                        else
                        {
                            mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].SetImageSizeMode(0);
                        }
                    }
                }
                else  //Imageformodeswitch，讓畫面先維持高解析度，至少停兩個frame
                {
                    // During the first two counted frames the main view stays at size mode 1.
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].SetImageSizeMode(1);
                }

                // The first raw frame to arrive resets the image views once, and the flag then
                // stays set.
                if (!bFirst_B_img_come_in)
                {
                    ResetUsImage(false, false);
                    bFirst_B_img_come_in = true;
                }

                // Past the warm-up, a live view takes the buffer size for its zoom state and
                // resets the image when that size differs from the current one. When frozen past
                // the warm-up, the sizes are left unchanged.
                if (nStartToSetUIResCount > 2)
                {
                    if (!bIsFreeze)
                    {
                        if (zoomValueTrackerBar > 0)
                        {
                            if (nDisplayBufferWidth != nDisplayBufferWidth_tmp || nDisplayBufferHeight != nDisplayBufferHeight_tmp)
                            {
                                ResetUsImage(false, false);
                            }
                            nDisplayBufferWidth = nDisplayBufferWidth_tmp;
                            nDisplayBufferHeight = nDisplayBufferHeight_tmp;
                        }
                        else
                        {
                            if (nDisplayBufferWidth != nDisplayBufferWidth_tmp_UIRes || nDisplayBufferHeight != nDisplayBufferHeight_tmp_UIRes)
                            {
                                ResetUsImage(false, false);
                            }
                            nDisplayBufferWidth = nDisplayBufferWidth_tmp_UIRes;
                            nDisplayBufferHeight = nDisplayBufferHeight_tmp_UIRes;
                        }
                    }
                }

                else
                {
                    // During the warm-up the plain buffer size is used, whether live or frozen.
                    nDisplayBufferWidth = nDisplayBufferWidth_tmp;
                    nDisplayBufferHeight = nDisplayBufferHeight_tmp;

                }


                // M and PW hold the counter at 0 on every frame, so these modes stay at size mode
                // 1 with the plain buffer size and never reach UI resolution.
                if (LibManager.GetMode() == Listener.EnumMode.MODE_M || LibManager.GetMode() == Listener.EnumMode.MODE_PW)
                {
                    nStartToSetUIResCount = 0;
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MMode].SetImageSizeMode(1);
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.PWMode].SetImageSizeMode(1);
                    nDisplayBufferWidth = nDisplayBufferWidth_tmp;
                    nDisplayBufferHeight = nDisplayBufferHeight_tmp;
                }

                // Frames just after a mode switch are skipped by count. With a counter of 2, two
                // frames return here and the third is drawn. The return leaves the whole handler,
                // so the blocks below wait for the next tick. Frozen frames are not drawn here.
                if (!bIsFreeze)
                {
                    if ((int)LibManager.libGetMode() == (int)Listener.EnumMode.MODE_B || LibManager.libGetMode() == Listener.EnumMode.MODE_C ||
                        LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
                    {
                        if (nUIResOnModeSwitchSkipFrame_B_C_PD > 0)
                        {
                            nUIResOnModeSwitchSkipFrame_B_C_PD--;
                            return;
                        }
                        else
                        {
                            // Setting the counter to 0 here brings any negative value back to 0.
                            nUIResOnModeSwitchSkipFrame_B_C_PD = 0;
                        }
                    }
                    else if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
                    {
                        if (nUIResOnModeSwitchSkipFrame_M > 0)
                        {
                            nUIResOnModeSwitchSkipFrame_M--;
                            return;
                        }
                        else
                        {
                            nUIResOnModeSwitchSkipFrame_M = 0;
                        }
                    }
                    ShowUltraSoundImage(Istriplex, false, false, false, false, false, false, false, -1);
                }
            }

            // PW frames are drawn only in PW mode and only while no duplex update is pending.
            // Either return leaves the rest of the handler, including the block further down that
            // clears the duplex flag, for a later tick.
            if (bOnNewPWImageReadyNotification)
            {
                bOnNewPWImageReadyNotification = false;

                if (LibManager.libGetMode() != Listener.EnumMode.MODE_PW)
                {
                    return;
                }

                if (bOnPWDuplexUpdateNotification)
                {
                    return;
                }

                // The main view is put at size mode 1 before the skip check, so skipped PW frames
                // still set it.
                mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].SetImageSizeMode(1);

                if (nUIResOnModeSwitchSkipFrame_PW > 0)
                {
                    nUIResOnModeSwitchSkipFrame_PW--;
                    return;
                }
                else
                {
                    nUIResOnModeSwitchSkipFrame_M = 0;
                }
                ShowUltraSoundImage(Istriplex, false, false, false, false, false, false, false, -1);
            }

            // The flag is cleared only once the kernel's image width differs from the stored
            // ImageWidth. Until then it stays raised and is checked again every tick.
            if (bOnDepthSetNotification)
            {
                if (ImageWidth != LibManager.libGetImageWidthPx())
                {
                    ImageWidth = LibManager.libGetImageWidthPx();
                    bOnDepthSetNotification = false;

                    //update ROI
                    Listener.EnumMode nMode = LibManager.libGetMode();
                    // A new width moves the ROI, so in C and PD it is placed, updated and sent to
                    // the kernel again.
                    if (nMode == Listener.EnumMode.MODE_C || nMode == Listener.EnumMode.MODE_PD)
                    {
                        mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].StartRoi();
                        mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].UpdateRoi(true);
                        mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].setLinearRoiToKernel();
                    }
                }
            }

            if (bOnColorAngleSetNotification)
            {
                bOnColorAngleSetNotification = false;
                // The ROI is redrawn and sent to the kernel only when the main view exists.
                if (mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView] != null)
                {
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].UpdateRoi(true);
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].setLinearRoiToKernel();
                }
            }

            if (bOnNeedleEnhanceSetNotification)
            {
                bOnNeedleEnhanceSetNotification = false;
                CloseLoading();
            }

            if (bOnThihSetNotification)
            {
                bOnThihSetNotification = false;

                // When the harmonic param is 4, the label shows H and twice the kernel frequency:
                // 3.5 gives H 7. Otherwise it shows the frequency as read.
                if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_HARM) == 4f) //Height spatial freq.
                {
                    label_RP_Freq.Text = "H " + (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_FREQ) * 2).ToString();
                }
                else
                {
                    label_RP_Freq.Text = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_FREQ).ToString();
                }

                // getMiTi fills the two-element array: index 0 goes to the MI label and index 1 to
                // the TI label.
                string[] strs = new string[2];
                mUIFeature.getMiTi((int)LibManager.libGetMode(), strs);
                label_RP_MI.Text = strs[0];
                label_RP_TI.Text = strs[1];

                TgcView.updateTgcArray();

                CloseLoading();
            }

            if (bOnSpatialCompoundSetNotification)
            {
                bOnSpatialCompoundSetNotification = false;
                CloseLoading();
            }

            if (bOnMultiFocusSetNotification)
            {
                bOnMultiFocusSetNotification = false;
                // The focus count param is cast to int before it is handed to the main view.
                mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].SetMultiFocusPointPercentage((int)LibManager.libDalvovikGetParam(0, EnumParamId.PARAM_IDX_FOCUS_NUM));
                CloseLoading();

            }

            if (bOnMultiFocusPointSetNotification)
            {
                bOnMultiFocusPointSetNotification = false;
                CloseLoading();
            }

            if (bOnViewExtensionSetNotification)
            {
                bOnViewExtensionSetNotification = false;
                CloseLoading();
            }

            if (bOnFreezeButtonPressedNotification)
            {
                bOnFreezeButtonPressedNotification = false;
                // A freeze request is ignored while live when PARAM_IDX_MEDIA_BUF_NUM is 0 or
                // below. When already frozen, the freeze button is always clicked.
                if (!bIsFreeze && LibManager.libDalvovikGetParam(0, EnumParamId.PARAM_IDX_MEDIA_BUF_NUM) <= 0f)
                {
                    Console.WriteLine("ON_BUTTON_PRESSED skipped: cine buffer not ready, stay live");
                }
                else
                {
                    button_Freeze.PerformClick();
                }
            }

            if (bOnBatteryLevelTooLowNotification)
            {
                bOnBatteryLevelTooLowNotification = false;
                // The alert text is set before the keep-exam handler runs, so that handler can
                // show it.
                Probe.InfoListenerAlert = Resources.status_battery_level_toolow;
                Button_KeepExam_Click(null, null);
            }

            if (bOnOverHeatNotification)
            {
                bOnOverHeatNotification = false;
                Probe.InfoListenerAlert = Resources.status_probe_over_heat;
                Button_KeepExam_Click(null, null);
            }

            if (bOnGsensorReceiveNotification)
            {
                bOnGsensorReceiveNotification = false;

                // nGsensorFreeze 2 arms the auto-freeze timer and 1 disarms it. With an
                // auto-freeze time of 60, the interval is (60 - 21) * 1000 = 39000 ms. A time of
                // 0, or a frozen view, leaves the timer unchanged.
                if (nGsensorFreeze == 2)
                {
                    int nAutoFreezeTime = (int)LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_PROBE_AUTO_FREEZE);
                    if (nAutoFreezeTime != 0)
                    {
                        if (!bIsFreeze)
                        {
                            timer_Gsensor_freeze.Interval = (nAutoFreezeTime - 21) * 1000;
                            timer_Gsensor_freeze.Enabled = true;
                        }
                    }
                }
                else if (nGsensorFreeze == 1)
                {
                    timer_Gsensor_freeze.Enabled = false;
                }
            }

            if (bOnColorMapChangeNotification)
            {
                bOnColorMapChangeNotification = false;
                // The color bar is redrawn in C and PD, and also while PW was entered from CF.
                if (LibManager.libGetMode() == Listener.EnumMode.MODE_C || bIsPWfromCMode || LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
                {
                    mUsImgVList[(int)UIFeature.UIElementArrayIdx.MainImageView].DrawColorBar();                                                                                                //black line framework  
                }

            }

            // Clearing the duplex flag here lets the PW-image block draw again on a later tick.
            if (bOnPWDuplexUpdateNotification)
            {
                bOnPWDuplexUpdateNotification = false;
            }

            if (bOnAutoIQAdjustNotification)
            {
                bOnAutoIQAdjustNotification = false;
                // Any nonzero PARAM_IDX_AUTOIQ counts as on. The icon is loaded from a file path
                // relative to the working directory.
                isIQscanOn = !(LibManager.libDalvovikGetParam(0, EnumParamId.PARAM_IDX_AUTOIQ) == 0);
                pictureBox_IQscan.BackgroundImage = isIQscanOn ? System.Drawing.Image.FromFile(".\\Resource\\icon - AutoIQ=ON.png") : System.Drawing.Image.FromFile(".\\Resource\\icon - AutoIQ=Default.png");
                Log.i("Auto IQ: " + (isIQscanOn ? "on" : "off") + ".");
                TgcView.updateTgcArray();
            }
        }

        /// <summary>
        /// Returns true for a USB connection, or when the probe SSID, with quotes removed, has
        /// fewer than three dash-separated parts. For example, x-y gives true and x-y-z gives
        /// false. A true result makes applyDalvovikDefaultSetting use the cached long-press
        /// default.
        /// </summary>
        private bool useNOTGeneralWiFiSSID()
        {
            if (DeviceConnActivity.bWindows_USB_select)
            {
                return true;
            }
            else
            {
                string probeSSID = Probe.SSID.Replace("\"", "");
                string[] ssid = probeSSID.Split('-');

                if (ssid.Length < 3)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Battery codes: -1 skips the whole tick, the temperature included. From 600 and from 400
        /// are charging states with that offset removed. From 200 has 200 removed. Below 200 the
        /// value is the level itself. Example: 650 becomes 50, which is not above 50, so the 50
        /// charging icon is shown.
        /// </summary>
        private void timer_loop_1s_Tick(object sender, EventArgs e)
        {
            #region battery
            int nBatteryLevel = LibManager.libGetBatteryLevel();
            // The raw code, offset included, is what the engineering label shows, for example
            // 650%.
            int nBatteryLevel_tmp = nBatteryLevel;
            if (nBatteryLevel == -1)
            {
                return;
            }
            else if (nBatteryLevel >= 600) //battery at chargeing && in charge state
            {
                nBatteryLevel -= 600;

                if (nBatteryLevel > 75)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_100_charging.png");
                }
                else if (nBatteryLevel > 50)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_75_charging.png");
                }
                else if (nBatteryLevel > 25)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_50_charging.png");
                }
                else if (nBatteryLevel > 0)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_25_charging.png");
                }
                else
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_0_charging.png");
                }
            }
            else if (nBatteryLevel >= 400) //battery is in BatteryCharging state
            {
                nBatteryLevel -= 400;

                if (nBatteryLevel > 75)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_100_charging.png");
                }
                else if (nBatteryLevel > 50)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_75_charging.png");
                }
                else if (nBatteryLevel > 25)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_50_charging.png");
                }
                else if (nBatteryLevel > 0)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_25_charging.png");
                }
                else
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_0_charging.png");
                }
            }
            else
            {
                if (nBatteryLevel >= 200)
                {
                    nBatteryLevel -= 200;
                }
                else
                {
                    // Each low-voltage flag is set at its threshold and cleared once the level
                    // rises above it. Level 8 sets the 10 flag and clears the 3 flag. Level 20
                    // clears all three. Codes from 200 up leave the flags as they were.
                    if (nBatteryLevel <= 3)
                    {
                        if (!batteryLowVoltage_3)
                        {
                            batteryLowVoltage_3 = true;
                        }
                    }
                    else if (nBatteryLevel <= 10)
                    {
                        if (!batteryLowVoltage_10)
                        {
                            batteryLowVoltage_10 = true;
                        }
                    }
                    else if (nBatteryLevel <= 15)
                    {
                        if (!batteryLowVoltage_15)
                        {
                            batteryLowVoltage_15 = true;
                        }
                    }

                    if (nBatteryLevel > 15)
                    {
                        batteryLowVoltage_15 = false;
                        batteryLowVoltage_10 = false;
                        batteryLowVoltage_3 = false;
                    }
                    else if (nBatteryLevel > 10)
                    {
                        batteryLowVoltage_10 = false;
                        batteryLowVoltage_3 = false;
                    }
                    else if (nBatteryLevel > 3)
                    {
                        batteryLowVoltage_3 = false;
                    }
                }

                // Icon buckets are above 75, above 50, above 25, above 0, and the rest. For
                // example, 26 picks the 50 icon and 0 picks the empty one.
                if (nBatteryLevel > 75)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_100.png");
                }
                else if (nBatteryLevel > 50)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_75.png");
                }
                else if (nBatteryLevel > 25)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_50.png");
                }
                else if (nBatteryLevel > 0)
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_25.png");
                }
                else
                {
                    pictureBox_Battery.BackgroundImage = System.Drawing.Image.FromFile("Resource/icon_battery_0.png");
                }
            }

            if (bEngMode)
            {
                label_battery_level.Visible = true;
                label_battery_level.Text = nBatteryLevel_tmp.ToString() + "%";
            }
            else
            {
                label_battery_level.Visible = false;
            }

            #endregion

            #region temperature
            // The temperature is taken as an int. Below 40, below 50, below 60 and the rest pick
            // the four icons, so 45 shows the low icon.
            int nTemperature = (int)LibManager.libGetTemperature();
            if (nTemperature < 40)
            {
                pictureBox_Temperature.BackgroundImage = System.Drawing.Image.FromFile("Resource/temp_lowest.png");
            }
            else if (nTemperature < 50)
            {
                pictureBox_Temperature.BackgroundImage = System.Drawing.Image.FromFile("Resource/temp_low.png");
            }
            else if (nTemperature < 60)
            {
                pictureBox_Temperature.BackgroundImage = System.Drawing.Image.FromFile("Resource/temp_high.png");
            }
            else
            {
                pictureBox_Temperature.BackgroundImage = System.Drawing.Image.FromFile("Resource/temp_highest.png");
            }

            if (bEngMode)
            {
                label_temperature.Visible = true;
                label_temperature.Text = nTemperature.ToString() + "°C";

            }
            else
            {
                label_temperature.Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// While PW_gate_moving_check is raised, the CS bar is hidden and focus moves to
        /// button_invalid, and then the check flag is lowered.
        /// </summary>
        private void timer_PW_gate_moving_Tick(object sender, EventArgs e)
        {
            if (PW_gate_moving_check)
            {
                PW_gate_moving_check = false;
                CSBar.Visible = false;
                button_invalid.Focus();
            }

        }

        #endregion

        /// <summary>
        /// Stores the name that the CS bar check in timer_loop_Tick treats as allowed focus.
        /// </summary>
        private void insertButtonName(string buttonName)
        {
            btn_Name = buttonName;
        }

        /// <summary>
        /// Chooses the default preset, applies it to the probe and updates the preset label. When
        /// applyDalvovikSetting is false, the ids the probe reports are used as they are; when true,
        /// they are passed through the cached long-press default.
        /// </summary>
        private string applyDalvovikDefaultSetting(bool applyDalvovikSetting)
        {
            int productPN = LibManager.GetProbeType();
            int probeRealID = LibManager.GetProbeRealId();

            int dalvovikDefault_partID, dalvovikDefault_settingID;

            if (!applyDalvovikSetting)
            {
                dalvovikDefault_partID = (int)LibManager.libDalvovikGetParamInt(0, EnumParamId.PARAM_IDX_PRESET);
                dalvovikDefault_settingID = (int)LibManager.libDalvovikGetParamInt(0, EnumParamId.PARAM_IDX_PRESET_ASSIST);
            }
            else
            {
                // The setting id and part id are looked up in the cache separately, by their own
                // positions in the stored pair.
                dalvovikDefault_settingID = getDefaultID((int)LibManager.libDalvovikGetParamInt(0, EnumParamId.PARAM_IDX_PRESET_ASSIST), SETTING_ID);
                dalvovikDefault_partID = getDefaultID((int)LibManager.libDalvovikGetParamInt(0, EnumParamId.PARAM_IDX_PRESET), PRESET_ID);
            }

            // The part id goes to the kernel before setProbeByPresetID applies the setting id.
            LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_PRESET_SET, dalvovikDefault_partID, 0);

            setProbeByPresetID(dalvovikDefault_settingID, applyDalvovikSetting);

            //update info to shared resource
            mSettingId = dalvovikDefault_settingID;
            mPresetId = dalvovikDefault_partID;

            string presetNameTitle = "";

            // The title comes from the first set whose setting id and part id both match. With no
            // match the title stays empty and the middle field of the result is empty, as in
            // 5,,12.
            List<SetInfo> setInfoList = mPanelPreset.getAllSetInfo();
            foreach (SetInfo setInfo in setInfoList)
            {
                if (setInfo.settingId == dalvovikDefault_settingID && setInfo.partId == dalvovikDefault_partID)
                {
                    presetNameTitle = mPresetNameManager.GetPresetNameFromResources(setInfo.Name_title);
                    break;
                }
            }


            label_RP_Curr_Preset.Text = presetNameTitle;
            // strCurrPresetNameTitle mirrors the label, and savePresetStateForReconnectToMain
            // saves it for a reconnect.
            strCurrPresetNameTitle = label_RP_Curr_Preset.Text;

            // The fields are joined with commas in the order part, title, setting, which is the
            // order the connection-success branch splits them in.
            return dalvovikDefault_partID + "," + presetNameTitle + "," + dalvovikDefault_settingID;
        }

        /// <summary>
        /// Reapplies the preset saved by savePresetStateForReconnectToMain. It changes nothing
        /// unless both saved ids are above 0. A null saved title becomes an empty label.
        /// </summary>
        private void restorePresetAfterReconnectToMain()
        {
            if (DeviceConnActivity.restoreSettingId <= 0 || DeviceConnActivity.restorePartId <= 0)
            {
                return;
            }

            mSettingId = DeviceConnActivity.restoreSettingId;
            preset_partid = DeviceConnActivity.restorePartId;
            mPresetId = DeviceConnActivity.restorePartId;
            mDefpart_idx = DeviceConnActivity.restoreDefpart;
            strCurrPresetNameTitle = DeviceConnActivity.restorePresetTitle ?? "";
            label_RP_Curr_Preset.Text = strCurrPresetNameTitle;
            // The part id goes to the kernel before the setting is applied, in the same order as
            // applyDalvovikDefaultSetting.
            LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_PRESET_SET, preset_partid, 0);
            setProbeByPresetID(mSettingId, true);

            if (mUIFeature != null)
            {
                mUIFeature.setFeature(mDefpart_idx, preset_partid);
            }

            // false keeps restoreMode, so the preset-apply branch can replay it and then clear it.
            TryRestoreModeAfterReconnect(false);
        }

        private void cacheDefaultPresetToAppConfig(string[] defaultPreset)
        {
            if (defaultPreset == null || defaultPreset.Length < 3)
            {
                return;
            }

            string cacheValue;
            int presetId;
            // Part ids 10001 to 11999 are cached as setting_setting and others as part_setting.
            // For example, 10500,Name,7 gives 7_7 and 5,Name,12 gives 5_12.
            if (int.TryParse(defaultPreset[0], out presetId) && presetId > 10000 && presetId < 12000)
            {
                cacheValue = $"{defaultPreset[2]}_{defaultPreset[2]}";
            }
            else
            {
                cacheValue = $"{defaultPreset[0]}_{defaultPreset[2]}";
            }

            //For general (USB or WiFi AP)
            string keyName = "LongPressDefaultPreset_" + mPanelPreset.getRealProbeTypeHex(LibManager.GetProbeRealId());
            // This probe-type key is the one getDefaultID reads back.
            SharedPreferences.prefs.WriteXML(keyName, cacheValue, SharedPreferences.prefs.GetUserSetXmlPath());

            //For WiFi STA
            if (!string.IsNullOrEmpty(Probe.SSID))
            {
                string probeSSID = Probe.SSID.Replace("\"", "");
                string[] oldSSID = probeSSID.Split('-');
                // An SSID with at least three dash parts also gets a key from its second part in
                // upper case. For example, x-abc-z writes LongPressDefaultPreset_ABC.
                if (oldSSID.Length >= 3)
                {
                    string wifiSTAKeyName = "LongPressDefaultPreset_" + oldSSID[1].ToUpper();
                    SharedPreferences.prefs.WriteXML(wifiSTAKeyName, cacheValue, SharedPreferences.prefs.GetUserSetXmlPath());
                }
            }
        }

        /// <summary>
        /// Rebuilds the feature set for the probe now reported. The old UIFeature is disposed
        /// before its replacement is created. The replacement is shared with UsImageView and the
        /// preset panel. The feature index and part id carry over unchanged.
        /// </summary>
        private void RefreshAfterDualHeadProbeSwitch()
        {
            GetProbeProperties();

            if (mUIFeature != null)
            {
                mUIFeature.Dispose();
            }

            mUIFeature = new UIFeature(LibManager.libGetProbeRealId());
            mUIFeature.setFeature(mDefpart_idx, preset_partid);
            UsImageView.SyncUIFeature(mUIFeature);

            if (mPanelPreset != null)
            {
                mPanelPreset.InitPresetInfo(LibManager.libGetProbeRealId());
                mPanelPreset.updatePreSettingUI(mUIFeature);
            }

            SetParamAfterPresetOrMode();
            RefreshControlsPanelLayoutAfterContentChange();
            LibManager.libDalvovikSetParam(0, EnumParamId.PARAM_IDX_2DAUTOPP, 1, 0);
        }

        /// <summary>
        /// A restoreMode of 0 means nothing is saved. Only C, M, PW and PD lead to a button click.
        /// Any other saved mode, B included, is dropped without a click when clearAfterApply is
        /// true.
        /// </summary>
        private void TryRestoreModeAfterReconnect(bool clearAfterApply)
        {
            if (DeviceConnActivity.restoreMode == 0)
            {
                return;
            }

            // When the kernel is already in the saved mode, no click is needed and only the
            // clearing applies.
            if ((int)LibManager.libGetMode() == DeviceConnActivity.restoreMode)
            {
                if (clearAfterApply)
                {
                    DeviceConnActivity.restoreMode = 0;
                }
                return;
            }

            switch (DeviceConnActivity.restoreMode)
            {
                case (int)Listener.EnumMode.MODE_C:
                    button_CF.PerformClick();
                    break;
                case (int)Listener.EnumMode.MODE_M:
                    button_M.PerformClick();
                    break;
                case (int)Listener.EnumMode.MODE_PW:
                    button_PW.PerformClick();
                    break;
                case (int)Listener.EnumMode.MODE_PD:
                    button_PD.PerformClick();
                    break;
            }

            if (clearAfterApply)
            {
                DeviceConnActivity.restoreMode = 0;
            }
        }

        /// <summary>
        /// Copies the current preset and mode into the static restore fields. It then replaces the
        /// ids and title with those of the first set matching the setting id, or else the first set
        /// matching the part id. With no match the copied values stay. Nothing is saved while
        /// mPanelPreset is null.
        /// </summary>
        private void savePresetStateForReconnectToMain()
        {
            if (mPanelPreset == null)
            {
                return;
            }

            DeviceConnActivity.currentDefaultPreset = mPanelPreset.defaultPresetName;
            DeviceConnActivity.currentDefaultPresetSetID = mPanelPreset.defaultPresetSetID;
            DeviceConnActivity.restoreSettingId = mSettingId;
            DeviceConnActivity.restorePartId = preset_partid;
            DeviceConnActivity.restoreDefpart = mDefpart_idx;
            DeviceConnActivity.restorePresetTitle = strCurrPresetNameTitle;
            // The SSID is kept as read, quotes included.
            DeviceConnActivity.restoreSSID = Probe.SSID;
            DeviceConnActivity.restoreMode = (int)LibManager.libGetMode();

            List<SetInfo> setInfoList = mPanelPreset.getAllSetInfo();
            foreach (var setInfo in setInfoList)
            {
                if (setInfo.settingId == mSettingId)
                {
                    DeviceConnActivity.restoreSettingId = setInfo.settingId;
                    DeviceConnActivity.restorePartId = setInfo.partId;
                    DeviceConnActivity.restoreDefpart = mDefpart_idx;
                    // The title is taken again from resources, so it matches what
                    // applyDalvovikDefaultSetting would show.
                    DeviceConnActivity.restorePresetTitle = mPresetNameManager.GetPresetNameFromResources(setInfo.Name_title);
                    return;
                }
            }

            foreach (var setInfo in setInfoList)
            {
                if (setInfo.partId == preset_partid)
                {
                    DeviceConnActivity.restoreSettingId = setInfo.settingId;
                    DeviceConnActivity.restorePartId = setInfo.partId;
                    DeviceConnActivity.restoreDefpart = mDefpart_idx;
                    DeviceConnActivity.restorePresetTitle = mPresetNameManager.GetPresetNameFromResources(setInfo.Name_title);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the long-press cache for this probe type as two ids joined by an underscore and
        /// returns the one at position. For example, 5_12 gives 5 at position 0 and 12 at position
        /// 1. An empty entry, or a value that does not split into exactly two parts, falls back to
        /// defaultID.
        /// </summary>
        private int getDefaultID(int defaultID, int position) //partID position=0 //settingID position=1
        {
            int defaultID_output = 0;
            //For general (USB or WiFi AP)
            string keyName = "LongPressDefaultPreset_" + mPanelPreset.getRealProbeTypeHex(LibManager.GetProbeRealId());

            string tmpDefaultPreset = SharedPreferences.prefs.ReadXML(keyName, "", SharedPreferences.prefs.GetUserSetXmlPath());

            if (tmpDefaultPreset == "")
            {
                defaultID_output = defaultID;
                Console.WriteLine("partID_settingID == -1");
            }
            else
            {
                string[] defaultPreset = tmpDefaultPreset.Split('_');
                if (defaultPreset.Length == 2)
                {
                    Console.WriteLine("defaultPreset.Length == 2");

                    // The chosen part must be an integer for int.Parse to succeed.
                    int tryToParse = int.Parse(defaultPreset[position]);

                    // A cached id that GetPresetIsExist does not find is passed with the probe's
                    // id to mappingDefaultID, which gives the result.
                    if (GetPresetIsExist(tryToParse, position))
                    {
                        Console.WriteLine("getPresetIsExist:" + defaultPreset[position]);
                        defaultID_output = tryToParse;
                    }
                    else
                    {
                        Console.WriteLine("getPresetIsExist NOT:" + defaultPreset[position]);
                        defaultID_output = mappingDefaultID(defaultID, tryToParse);
                    }
                }
                else
                {
                    Console.WriteLine("defaultPreset.Length != 2");
                    defaultID_output = defaultID;
                }
            }
            Console.WriteLine("getDefaultID = " + defaultID_output.ToString());
            return defaultID_output;
        }

        /// <summary>
        /// return last postion of dicTrackBar
        /// 
        /// PWmode => XmlDataSetGain
        /// else   => DataSetByModeGain[n]
        /// </summary>
        /// <returns></returns>
        private float GetGainDisplayValue()
        {
            // Outside PW, when sysGainRange0_100 is set, the display value is the DB param
            // doubled, so 35 shows 70. Otherwise it is PARAM_IDX_GAIN.
            if (LibManager.libGetMode() != Listener.EnumMode.MODE_PW && LibManager.sysGainRange0_100)
            {
                //return 0-100
                return LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_DB) * 2f;
            }

            return LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_GAIN);
        }

        /// <summary>
        /// return value represent of the slider position
        /// the functional is same as "LibManager.libDalvovikGetParam(mMode, EnumParamId.PARAM_IDX_DB);"
        /// </summary>
        /// <returns></returns>
        private float GetGainSliderValue()
        {
            Listener.EnumMode curMode = LibManager.libGetMode();

            return LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_DB);
        }
    }


}
