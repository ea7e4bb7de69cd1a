/*
 * Turns frame data from the native ultrasound library into bitmaps and hands them to the form's
 * image views, with small helpers for presets and a loading overlay. ShowUltraSoundImage copies
 * the shared display buffer into bimage, builds a separate strip image for M or PW mode, then
 * picks what each view shows from the AI measurement flags and the screen mode. The bitmaps are
 * form fields reused across calls, so each rebuild disposes the previous one first.
 * mappingDefaultID raises a flag that ShowRemoveSuperFicialMirrorView consumes, so the mapping has
 * to run before that check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, Ultrasound.Utils.IReturnToParentForm
    {
        /// <summary>
        /// Returns the table value when currentID is a key, otherwise defaultID. For example,
        /// currentID 4984 returns 4914 and raises removeSuperficialMirror, while an unlisted
        /// currentID returns defaultID and leaves the flag as it was. The flag is never cleared
        /// here.
        /// </summary>
        private int mappingDefaultID(int defaultID, int currentID)
        {
            // The table is rebuilt on every call, and its keys must stay unique because a
            // duplicate key in a collection initializer throws ArgumentException.
            Dictionary<int, int> presetMapping = new Dictionary<int, int>
        {
            { 4884,    4814 },      //RVOT_Doppler
            { 4984,    4914 },      //MV_doppler
            { 5084,    5014 },      //LVOT_Doppler
            { 14984,   14914 },     //MV_doppler_2chamber
            { 5184,    5114 },      //TVOT_Doppler
            { 5384,    5314 },      //PVA_Doppler
            { 16984,   16914 },     //MV_doppler_A4C
            { 24984,   24914 },     //TV_doppler_2chamber
            { 25384,   25314 },     //PVA_Doppler_PSAX
            { 15584,   15514 },     //MV_doppler_A5C
            { 25584,   25514 }      //TV_doppler_A4C
        };

            int mappedID;
            if (presetMapping.TryGetValue(currentID, out mappedID))
            {
                // The flag is read and reset later by ShowRemoveSuperFicialMirrorView.
                removeSuperficialMirror = true;
            }
            else
            {
                mappedID = defaultID;
            }

            return mappedID;
        }


        private void ShowRemoveSuperFicialMirrorView()
        {
            // One-shot display: the flag is cleared as soon as the view is shown, so it appears
            // again only after mappingDefaultID raises the flag once more.
            if (removeSuperficialMirror)
            {
                removeSuperficialMirror = false;
                mRemoveSuperFicialMirrorView.Visible = true;
                mRemoveSuperFicialMirrorView.BringToFront();

            }
        }

        // Function to check if setting exists
        private bool GetPresetIsExist(int ID, int pos)
        {
            // Returns true on the first matching entry. An empty list gives false.
            var allSetInfo = mPanelPreset.getAllSetInfo();
            foreach (var info in allSetInfo)
            {
                // pos chooses the field compared: PRESET_ID matches against partId, and any other
                // pos matches against settingId.
                if ((pos == PRESET_ID) ? info.partId == ID : info.settingId == ID)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool setProbeByPresetID(int setId, bool applyDalvovikSetting)
        {
            // The modality read from the library decides the branch. Modality 0 loads the settings
            // for setId, and any other modality reads the modality parameter array instead.
            int nMode = (int)LibManager.DalvovikGetParam(0, (int)ExtraParamId.MODALITY);
            if (nMode == 0)
            {
                float[] params1;
                // With applyDalvovikSetting false, the library only returns the default values for
                // setId. With it true, the library applies the setting and returns it.
                if (!applyDalvovikSetting)
                    params1 = LibManager.libReturnDefaultSettingParams(setId);
                else
                    params1 = LibManager.libSetAndReturnSettingParams(setId);                            
            }
            else
            {
                int size = 0;
                float[] parameters = new float[100];
                Console.WriteLine("LibManager.libGetMode(): " + LibManager.libGetMode());
                // size is passed by ref and receives the element count the library wrote into the
                // 100-slot array.
                LibManager.DalvovikGetParamArray(0, (int)ExtraParamId.MODALITY, parameters, ref size);
                Console.WriteLine("LibManager.libGetMode(): " + LibManager.libGetMode());
            }

            // Every path returns true, so callers cannot tell whether the setting was applied from
            // this value.
            return true;
        }

        private void ShowUltraSoundImage(bool isDuplex, bool isShowTrackerBar, bool isDualModeCopy, bool isDualModeLoad, bool isClearSPLIT2, bool isSaveClick, bool isTrackerBarScroll, bool isShowBladderAIResult, int forceShowbyUsImageMode)
        {
            // A zero width or height means no frame size is known yet. The method returns without
            // touching any view and without counting the frame.
            if (nDisplayBufferWidth_tmp == 0 || nDisplayBufferHeight_tmp == 0)
            {
                return;
            }

            // (X && !isDuplex) || isDuplex reduces to X || isDuplex. The raw frame is therefore
            // rebuilt in duplex or in B, M, C or PD mode, and in other modes the views keep
            // whatever bimage already holds.
            if ((((int)LibManager.libGetMode() == (int)Listener.EnumMode.MODE_B || LibManager.libGetMode() == Listener.EnumMode.MODE_M || LibManager.libGetMode() == Listener.EnumMode.MODE_C || LibManager.libGetMode() == Listener.EnumMode.MODE_PD) && !isDuplex) || isDuplex)
            {
                // This is computed before the old bitmap is disposed and before the size may
                // change below. It is true when no bitmap exists yet or the size differs, and it
                // is used only to log the new size.
                bool isFirstBuf = bimage == null || bimage.Width != nDisplayBufferWidth || bimage.Height != nDisplayBufferHeight;
                bimage?.Dispose();


                // In bladder dual or freeze screens, the pending size is adopted and fresh scan
                // data is copied into the display buffer. The byte count is width × height ×
                // nARGB_size, so a 640 × 480 frame at 4 bytes per pixel copies 1,228,800 bytes.
                if (((mUIFeature.isBladderMeasure() && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL) || (mUIFeature.isBladderMeasure() && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)))
                {
                    nDisplayBufferWidth = nDisplayBufferWidth_tmp;
                    nDisplayBufferHeight = nDisplayBufferHeight_tmp;
                    Array.Copy(mParamScanListener.GetData(), p_uchDisplayBuffer, nDisplayBufferWidth * nDisplayBufferHeight * nARGB_size);
                }

                // Format32bppArgb uses 4 bytes per pixel with no row padding. A straight
                // Marshal.Copy of width × height × nARGB_size bytes therefore fills the bitmap row
                // by row only when nARGB_size is 4.
                bimage = new Bitmap(nDisplayBufferWidth, nDisplayBufferHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                if (isFirstBuf)
                    DALVOVIK.Utility.SysResourceLog.d(string.Format("bimage {0}x{1}", nDisplayBufferWidth, nDisplayBufferHeight));

                Rectangle rect = new Rectangle(0, 0, nDisplayBufferWidth, nDisplayBufferHeight);
                System.Drawing.Imaging.BitmapData bmpData = bimage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, bimage.PixelFormat);
                IntPtr ptr = bmpData.Scan0;



                // In fat or IMT measurement, frame pixels reach bimage only during a tracker-bar
                // scroll. Otherwise bimage_AI is shown instead, further down.
                if (mAIMode.bFAT_MEASURE || mAIMode.bIMT_MEASURE)
                {
                    if (isTrackerBarScroll)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(p_uchDisplayBuffer, 0, ptr, (nDisplayBufferWidth * nDisplayBufferHeight) * nARGB_size);
                    }
                }
                else
                {
                    System.Runtime.InteropServices.Marshal.Copy(p_uchDisplayBuffer, 0, ptr, (nDisplayBufferWidth * nDisplayBufferHeight) * nARGB_size);
                }

                // The bits must be unlocked before bimage is cloned or handed to a view.
                bimage.UnlockBits(bmpData);


                // for EF usage
                // if statement for EF mode
                if (forceShowbyUsImageMode == 1)  // 1 for standby
                {

                    bimage_EF_D_NO_AI?.Dispose();
                    bimage_EF_D_NO_AI = new Bitmap(nDisplayBufferWidth, nDisplayBufferHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    Rectangle rect666 = new Rectangle(0, 0, nDisplayBufferWidth, nDisplayBufferHeight);
                    System.Drawing.Imaging.BitmapData bmpData666 = bimage_EF_D_NO_AI.LockBits(rect666, System.Drawing.Imaging.ImageLockMode.WriteOnly, bimage_EF_D_NO_AI.PixelFormat);
                    IntPtr ptr666 = bmpData666.Scan0;
                    System.Runtime.InteropServices.Marshal.Copy(p_uchDisplayBuffer, 0, ptr666, (nDisplayBufferWidth * nDisplayBufferHeight) * nARGB_size);
                    bimage_EF_D_NO_AI.UnlockBits(bmpData666);

                }

            }

            // After the main frame, M and PW modes build their own strip images for views 4 and 5.
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                ShowMmodeImage();
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {

                // bPause_on decides whether the PW strip comes from the paused envelope image or
                // from the live library buffer.
                ShowPWmodeImage(bPause_on);
                Probe.presentOrPastValueHelper.setCurrElastographyCompressColorArray();

                if (nIsPWmode == 1)
                {
                    Probe.presentOrPastValueHelper.setCurrElastographyCompressColorArray();
                }


            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_C)
            {

                Probe.presentOrPastValueHelper.setCurrElastographyCompressColorArray();
            }

            //示波器現在影像顯示UpdateImageBitmap

            if (mAIMode.bFAT_MEASURE || mAIMode.bIMT_MEASURE)
            {
                if (isTrackerBarScroll)
                {
                    mUsImgVList[0].SetImageBitmap(bimage, isShowTrackerBar, isSaveClick);
                }
                else
                {
                    mUsImgVList[0].SetImageBitmap(bimage_AI, isShowTrackerBar, isSaveClick);
                }
            }
            else if (mAIMode.bACF_MEASURE)
            {
                if (isTrackerBarScroll) //按到底下tracker bar時
                {
                    mUsImgVList[0].SetImageBitmap(bimage, isShowTrackerBar, isSaveClick);
                }
                else
                {
                    mUsImgVList[0].SetImageBitmap(aiInferenceResult.ai_img, isShowTrackerBar, isSaveClick);
                }
            }
            else if (mAIMode.bBLADDER_MEASURE)
            {
                if (isTrackerBarScroll) //按到底下tracker bar時
                {
                    mUsImgVList[0].SetImageBitmap(bimage, isShowTrackerBar, isSaveClick);
                }
                else
                {
                    mUsImgVList[0].SetImageBitmap(bimage_bladder_L, isShowTrackerBar, isSaveClick);
                }
            }
            else if (mAIMode.bEF_MEASURE)
            {

                // During a scroll, mode 0 clones the current frame into bimage_EF_S_NO_AI for view
                // 0 and mode 1 shows the standby copy in view 1. Any other value updates neither
                // view.
                if (isTrackerBarScroll) //按到底下tracker bar時
                {

                    if (forceShowbyUsImageMode == 0)  // 0 for progress_systole
                    {
                        bimage_EF_S_NO_AI = (Bitmap)bimage.Clone();
                        mUsImgVList[0].SetImageBitmap(bimage_EF_S_NO_AI, isShowTrackerBar, isSaveClick);
                    }

                    else if (forceShowbyUsImageMode == 1)  // 1 for standby
                    {
                        mUsImgVList[1].SetImageBitmap(bimage_EF_D_NO_AI, isShowTrackerBar, isSaveClick);
                    }
                }
                else if (strEFMission == "EF")
                {

                    // With mission "EF", mode 0 updates the systole view 0 and mode 1 the diastole
                    // view 1. Any other value updates both views, whether or not save was clicked.
                    if (forceShowbyUsImageMode == 0)  // 0 for progress_systole
                    {
                        mUsImgVList[0].SetImageBitmap(bimage_EF_S, isShowTrackerBar, isSaveClick);

                    }

                    else if (forceShowbyUsImageMode == 1)  // 1 for standby
                    {
                        mUsImgVList[1].SetImageBitmap(bimage_EF_D, isShowTrackerBar, isSaveClick);
                    }
                    else if (isSaveClick)
                    {
                        mUsImgVList[0].SetImageBitmap(bimage_EF_S, isShowTrackerBar, isSaveClick);
                        mUsImgVList[1].SetImageBitmap(bimage_EF_D, isShowTrackerBar, isSaveClick);
                    }
                    else
                    {
                        mUsImgVList[0].SetImageBitmap(bimage_EF_S, isShowTrackerBar, isSaveClick);
                        mUsImgVList[1].SetImageBitmap(bimage_EF_D, isShowTrackerBar, isSaveClick);
                    }
                }
                else
                {
                    // Missions "EFD" and "EFS" update only their own view. Any other mission
                    // string leaves both views unchanged.
                    if (strEFMission == "EFD")
                        mUsImgVList[1].SetImageBitmap(bimage_EF_D, isShowTrackerBar, isSaveClick);
                    else if (strEFMission == "EFS")
                        mUsImgVList[0].SetImageBitmap(bimage_EF_S, isShowTrackerBar, isSaveClick);
                }
            }
            else
            {
                mUsImgVList[0].SetImageBitmap(bimage, isShowTrackerBar, isSaveClick);
            }

            // Second-view handling runs after view 0 is set. isClearSPLIT2 wins over every screen
            // mode and hands view 1 a null bitmap after disposing the old one.
            if (isClearSPLIT2)
            {
                bimage_dual?.Dispose();
                bimage_dual = null;
                mUsImgVList[1].SetImageBitmap(bimage_dual, true, isSaveClick);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                // Copy freezes the current frame into view 1 as a clone, so disposing bimage on
                // the next frame does not affect it. Load shows the imported image instead.
                if (isDualModeCopy)
                {
                    bimage_dual = (Bitmap)bimage.Clone();
                    mUsImgVList[1].SetImageBitmap(bimage_dual, true, isSaveClick);
                }
                else if (isDualModeLoad)
                {
                    mUsImgVList[1].SetImageBitmap(bimage_dual_import, isShowTrackerBar, isSaveClick);
                }

            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                if (isDualModeCopy)
                {
                    bimage_dual = (Bitmap)bimage.Clone();
                    mUsImgVList[1].SetImageBitmap(bimage_dual, true, isSaveClick);
                }
                else if (isDualModeLoad)
                {
                    mUsImgVList[1].SetImageBitmap(bimage_dual_import, isShowTrackerBar, isSaveClick);
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
            {
                if (isDualModeCopy)
                {

                    // Two clones are taken: one for the AI result to draw on and one kept as the
                    // raw frame for the no-AI display.
                    bimage_bladder_T = (Bitmap)bimage.Clone();
                    bimage_bladder_T_NO_AI = (Bitmap)bimage.Clone();
                    mUsImgVList[1].SetImageBitmap(bimage_bladder_T, true, isSaveClick);
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {
                // In bladder freeze, either both AI results are shown, or a copy captures the
                // current frame as the L image, or both raw no-AI images are shown.
                if (isShowBladderAIResult)
                {
                    mUsImgVList[1].SetImageBitmap(bimage_bladder_T, true, isSaveClick);
                    mUsImgVList[0].SetImageBitmap(bimage_bladder_L, true, isSaveClick);
                }
                else
                {
                    if (isDualModeCopy)
                    {
                        bimage_bladder_L = (Bitmap)bimage.Clone();
                        bimage_bladder_L_NO_AI = (Bitmap)bimage.Clone();
                        mUsImgVList[0].SetImageBitmap(bimage_bladder_L, true, isSaveClick);
                    }
                    else
                    {
                        Console.WriteLine("AI is not shown");
                        mUsImgVList[1].SetImageBitmap(bimage_bladder_T_NO_AI, true, isSaveClick);
                        mUsImgVList[0].SetImageBitmap(bimage_bladder_L_NO_AI, true, isSaveClick);
                    }
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                // EF freeze with copy puts the same cloned frame into both views.
                if (isDualModeCopy)
                {
                    bimage_dual = (Bitmap)bimage.Clone();
                    mUsImgVList[0].SetImageBitmap(bimage_dual, true, isSaveClick);
                    mUsImgVList[1].SetImageBitmap(bimage_dual, true, isSaveClick);
                }
            }


            // Counts only frames that got past the early size check.
            fpsCount++;
        }

        private void ShowMmodeImage()
        {
            if (Mimage != null)
                Mimage.Dispose();

            // The width of 128 is replaced at once by the library's M buffer maximum. The height
            // stays at 512.
            int nM_LINE_WIDTH = 128;
            int nM_LINE_HEIGHT = 512;
            nM_LINE_WIDTH = LibManager.libGetMBufferMax();
            IntPtr ptrM = LibManager.libGetLineImage();
            // Two copies are made: native line image to the managed M buffer, then managed buffer
            // to the bitmap. p_uchDisplayBuffer_M must hold width × 512 × nARGB_size bytes, which
            // is 2,048,000 for width 1000 at 4 bytes.
            System.Runtime.InteropServices.Marshal.Copy(ptrM, p_uchDisplayBuffer_M, 0, (nM_LINE_WIDTH * nM_LINE_HEIGHT) * nARGB_size);
            Mimage = new Bitmap(nM_LINE_WIDTH, nM_LINE_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle rectM = new Rectangle(0, 0, nM_LINE_WIDTH, nM_LINE_HEIGHT);
            System.Drawing.Imaging.BitmapData bmpDataM = Mimage.LockBits(rectM, System.Drawing.Imaging.ImageLockMode.WriteOnly, Mimage.PixelFormat);
            IntPtr ptrMimage = bmpDataM.Scan0;
            System.Runtime.InteropServices.Marshal.Copy(p_uchDisplayBuffer_M, 0, ptrMimage, (nM_LINE_WIDTH * nM_LINE_HEIGHT) * nARGB_size);
            Mimage.UnlockBits(bmpDataM);
            mUsImgVList[4].SetImageBitmap(Mimage, false, false);   //M畫面
            mUsImgVList[4].DrawRuler(mUIFeature);
            // The measure view is given the real bitmap width so its measurements follow the
            // current strip size.
            mUsImgVList[4].pwMeasureView.SetBitmapBufferWidth(Mimage.Width);
            mUsImgVList[4].pwMeasureView.SetMode(Listener.EnumMode.MODE_M);
        }


        /// <summary>
        /// Sizes the PW strip in the library to the view-5 aspect ratio and the current PRF. It is
        /// expected to run before ShowPWmodeImage, which reads the width back from the library.
        /// </summary>
        private void setPWImageBuffer()
        {
            int nPW_LINE_HEIGHT = 512;
            int n_DisplayBufferWidth = mUsImgVList[5].Width;
            int n_DisplayBufferHeight = mUsImgVList[5].Height;

            if (IsPWinitial)
            {
                // The 101 slots are pre-filled with 0 to 100. The library then overwrites them,
                // reports the count in nSize, and the array is trimmed to that count.
                float[] p_fParameterValue = new float[4 * 25 + 1];
                for (int i = 0; i <= 100; i++)
                {
                    p_fParameterValue[i] = i;
                }
                int nSize = 0;
                LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)Listener.ParamId.PARAM_PRF, p_fParameterValue, ref nSize);

                Array.Resize(ref p_fParameterValue, nSize);
                // On first use, PRF is set to the third entry of the returned list, which needs
                // nSize of at least 3. IsPWinitial is then cleared so later calls keep the user's
                // PRF.
                LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), (int)Listener.ParamId.PARAM_PRF, p_fParameterValue[2], (int)Listener.UIEventCallbackId.NONE);
                IsPWinitial = false;
            }

            float fSwPrf = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)Listener.ParamId.PARAM_PRF);
            // The arithmetic runs in double because 1.75 comes first, and the result is truncated.
            // Traced with an 800 × 600 view and PRF 6: 1.75 × 800 × 512 / 600 × 6 / 6 ≈ 1194.67,
            // giving 1194.
            var nPW_LINE_WIDTH = (int)(1.75 * n_DisplayBufferWidth * nPW_LINE_HEIGHT / n_DisplayBufferHeight * fSwPrf / 6);
            // The library width is pushed only when no PW bitmap exists yet or the computed width
            // differs from the library's current buffer maximum.
            if (PWimage == null || nPW_LINE_WIDTH != LibManager.libGetPWBufferMax())
            {
                LibManager.libDalvovikSetParam((int)Listener.EnumMode.MODE_PW, (int)Listener.ParamId.PARAM_PW_WIDTH, nPW_LINE_WIDTH, (int)Listener.UIEventCallbackId.NONE);
            }
            // Every call pauses the calling thread for 5 ms.
            System.Threading.Thread.Sleep(5);
        }
        private void ShowPWmodeImage(bool bPause_on)
        {
            PWimage?.Dispose();
            var nPW_LINE_HEIGHT = 512;
            // The width comes from the library, so it reflects any width set by setPWImageBuffer.
            // p_uchDisplayBuffer_PW must hold width × 512 × nARGB_size bytes.
            var nPW_LINE_WIDTH = LibManager.libGetPWBufferMax();
            if (bPause_on)
            {
                System.Runtime.InteropServices.Marshal.Copy(mUsImgVList[5].GetPWEnvImage(bAutoEnvPWmode), p_uchDisplayBuffer_PW, 0, (nPW_LINE_WIDTH * nPW_LINE_HEIGHT) * nARGB_size);
            }
            else
            {
                IntPtr ptrPW = LibManager.libGetPWImage();
                System.Runtime.InteropServices.Marshal.Copy(ptrPW, p_uchDisplayBuffer_PW, 0, (nPW_LINE_WIDTH * nPW_LINE_HEIGHT) * nARGB_size);
            }

            PWimage = new Bitmap(nPW_LINE_WIDTH, nPW_LINE_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle rectPW = new Rectangle(0, 0, nPW_LINE_WIDTH, nPW_LINE_HEIGHT);
            System.Drawing.Imaging.BitmapData bmpDataPW = PWimage.LockBits(rectPW, System.Drawing.Imaging.ImageLockMode.WriteOnly, PWimage.PixelFormat);
            IntPtr ptrPWimage = bmpDataPW.Scan0;

            System.Runtime.InteropServices.Marshal.Copy(p_uchDisplayBuffer_PW, 0, ptrPWimage, (nPW_LINE_WIDTH * nPW_LINE_HEIGHT) * nARGB_size);

            PWimage.UnlockBits(bmpDataPW);
            // Front-line removal happens only while paused and only when view 5 reports it is
            // needed.
            if (bPause_on && mUsImgVList[5].IsNeedRemovePWFrontLine())
            {
                mUsImgVList[5].RemovePWFrontLine(PWimage, 2, nPW_LINE_HEIGHT);

            }
            mUsImgVList[5].SetImageBitmap(PWimage, false, false);   //PW畫面
            mUsImgVList[5].DrawRuler(mUIFeature);
            mUsImgVList[5].pwMeasureView.SetBitmapBufferWidth(PWimage.Width);
            mUsImgVList[5].pwMeasureView.SetMode(Listener.EnumMode.MODE_PW);

            // After the image, the PW audio length is fetched and passed to PWAudio0211, so this
            // runs once per PW frame shown.
            var parser_header_size = LibManager.libGetPWAudioLength();
            LibManager.PWAudio0211(parser_header_size);
            PWimage.Dispose();
        }



        private void ShowLoading()
        {
            // Only the first call while the overlay is down starts the mouse hook and enables the
            // timer. Repeat calls just bring the overlay to the front.
            if (isShowLoading == false)
            {
                isShowLoading = true;
                Ultrasound.Utils.MouseHook.Start();
                // The timer's tick calls CloseLoading, so this overlay closes by itself at the
                // next tick.
                timer_hook_mouse.Enabled = true;
            }

            pictureBox_loading.Visible = true;
            pictureBox_loading.BringToFront();
        }
        private void ShowLoadingNoMouseHook()
        {
            // Setting the flag here also stops a later ShowLoading from starting the mouse hook
            // while this overlay is up.
            if (isShowLoading == false)
            {
                isShowLoading = true;
            }

            pictureBox_loading.Visible = true;
            pictureBox_loading.BringToFront();
        }
        //關閉loading畫面
        public void CloseLoading()
        {
            isShowLoading = false;

            // The hook and timer are stopped whichever variant opened the overlay. View 0's own
            // loading indicator is closed as well.
            Ultrasound.Utils.MouseHook.Stop();
            timer_hook_mouse.Enabled = false;

            pictureBox_loading.Visible = false;
            pictureBox_loading.SendToBack();

            mUsImgVList[0].CloseLoading();
        }

        /// <summary>
        /// Leaves the hook and timer as they are, so if ShowLoading started them, the next tick
        /// still calls CloseLoading.
        /// </summary>
        public void CloseLoadingNoMouseHook()
        {
            isShowLoading = false;

            pictureBox_loading.Visible = false;
            pictureBox_loading.SendToBack();

            mUsImgVList[0].CloseLoading();
        }
        private void timer_hook_mouse_Tick(object sender, EventArgs e)
        {
            // CloseLoading disables this timer, so each ShowLoading leads to at most one tick.
            CloseLoading();
        }
    }
}
