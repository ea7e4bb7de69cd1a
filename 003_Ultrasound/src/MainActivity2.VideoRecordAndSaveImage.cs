/*
 * Runs the imaging-parameter buttons that open the shared slider bar (CSBar), records the screen
 * image area to an MP4 file, and saves still images or video thumbnails together with their exam
 * metadata. Recording runs in two passes. A click opens a test file, and a worker thread writes
 * captured frames while counting them. After nCheckInitialFPSTime seconds the thread works out a
 * corrected frame interval and stops; TerminateVideoRecordingThread then starts a timer whose tick
 * opens the real patient file and restarts the thread at that interval. The UI thread rebuilds the
 * capture bitmap and the worker copies it, and the two take turns through
 * nSetVideoRecordingRegionLockStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Media;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using NAudio.CoreAudioApi;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Sources.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.Utils.LibDefine;
using PatientInfo = Ultrasound.Model.PatientInfo;
using PatientModel = Ultrasound.Model.PatientModel;
using Timer = System.Windows.Forms.Timer;

namespace Ultrasound
{
    public partial class MainActivity2 : Form
        , UsImageView.CommonCallback, Utils.IReturnToParentForm
    {
        /// <summary>
        /// Toggles CSBar for the colour-mode frame rate. isInitial stays false while SetParam loads
        /// the new values and turns true only once they are in place.
        /// </summary>
        private void button_C_frame_rate_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;

            insertButtonName("button_C_frame_rate");

            // The library fills frameRateCmodeArray and returns its real length through the ref
            // argument. Array.Resize trims the field to that length, so the slider lists only
            // valid entries.
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)E_PARAM_INDEX.CMODE_FRAME_RATE, frameRateCmodeArray, ref frameRateCmodeArray_len);
            Array.Resize(ref frameRateCmodeArray, frameRateCmodeArray_len);

            frameRateCmode = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)E_PARAM_INDEX.CMODE_FRAME_RATE);

            // A second click while the bar is open closes it. Focus then moves to button_invalid,
            // whose click handler does nothing.
            if (!CSBar.Visible)
            {
                CSBar.SetParam(Ultrasound.Properties.Resources.c_frame_rate + " : ", frameRateCmode, frameRateCmodeArray, true, "fps", frameRateCmode);

                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }

        #region "Video Recording"
        /// <summary>
        /// Shows the B-mode persistence choices. The current parameter is used as an index into the
        /// returned list, not as the value itself.
        /// </summary>
        private void button_C_Persist_Coef_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;

            insertButtonName("button_C_Persist_Coef");

            // A 10-slot buffer seeded with 0..9 is handed to the library, which reports through
            // paramsize how many entries it filled.
            float[] DEPTH_farray = new float[10];
            int paramsize;
            int depthIndex;

            for (int i = 0; i <= 9; i++)
            {
                DEPTH_farray[i] = i;
            }

            paramsize = 0;
            depthIndex = (int)LibManager.libDalvovikGetParam((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.BMODE_PERSIST_COEF);
            LibManager.libDalvovikGetParamArray((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.BMODE_PERSIST_COEF, DEPTH_farray, ref paramsize);
            Array.Resize(ref DEPTH_farray, paramsize);

            if (!CSBar.Visible)
            {
                // DEPTH_farray[depthIndex] turns the index into the displayed value: if the
                // library returns 2, the third entry is shown. depthIndex must be below paramsize
                // after the resize.
                CSBar.SetParam(Ultrasound.Properties.Resources.persis + " : ", DEPTH_farray[depthIndex], DEPTH_farray, true, "", DEPTH_farray[depthIndex]);

                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }

        /// <summary>
        /// Shows the B-mode kernel-2 size (enhance) choices. Here the current parameter value is
        /// passed straight to the slider.
        /// </summary>
        private void button_C_Kernel2Size_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;

            insertButtonName("button_C_Kernel2Size");

            float[] DEPTH_farray = new float[10];
            int paramsize = 0;
            float depthIndex = LibManager.libDalvovikGetParam((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.BMODE_KERNEL2_SIZE);

            LibManager.libDalvovikGetParamArray((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.BMODE_KERNEL2_SIZE, DEPTH_farray, ref paramsize);
            Array.Resize(ref DEPTH_farray, paramsize);

            // After trimming, the library's entries are overwritten with 0..paramsize-1, so the
            // slider offers plain positions: paramsize 4 gives {0,1,2,3}. That matches depthIndex
            // being passed as a position.
            for (int i = 0; i <= paramsize - 1; i++)
            {
                DEPTH_farray[i] = i;
            }

            if (!CSBar.Visible)
            {
                CSBar.SetParam(Ultrasound.Properties.Resources.enhance + " : ", depthIndex, DEPTH_farray, true, "", depthIndex);

                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }

        private void button_invalid_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Switches the THI parameter in VIEW_ONLY apply mode. ON forces the low THI index; OFF
        /// writes the current B-mode depth plus 10000 into the same parameter.
        /// </summary>
        private void setThiStatus(bool ON)
        {
            if (ON)
            {
                // The check reads THI for the current mode, while the write always targets B mode.
                // The write is skipped when the value is already low.
                if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)E_PARAM_INDEX.PARAM_2D_THI_INDEX) != (int)E_THI_INDEX.THI_INDEX_LOW)
                {
                    LibManager.libDalvovikSetParam((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.PARAM_2D_THI_INDEX, (int)E_THI_INDEX.THI_INDEX_LOW, (int)eUSParamApplyMode.VIEW_ONLY);
                }
            }
            else
            {
                float depthIndex = LibManager.libDalvovikGetParam((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.BMODE_DEPTH);

                LibManager.libDalvovikSetParam((int)Listener.EnumMode.MODE_B, (int)E_PARAM_INDEX.PARAM_2D_THI_INDEX, depthIndex + 10000, (int)eUSParamApplyMode.VIEW_ONLY);
            }
        }

        /// <summary>
        /// Start/stop toggle for recording. Starting begins the calibration pass, with status 0, on
        /// the test file ".\\TestVideoRecordFPS.mp4".
        /// </summary>
        private void pictureBox_video_record_Click(object sender, EventArgs e)
        {
            isVideoRecording = !isVideoRecording;

            if (isVideoRecording)
            {
                bIsStartRecordingVideo = true;
                nCheckVideoRecordingInitFPSStatus = 0;

                // The animation timer runs during calibration.
                // timer_start_videoRecording_animation_Tick stops it when the real pass begins.
                nShowingVideoRecordingAnumation = 1;
                if (isVideoRecording)
                {
                    if (bIsStartRecordingVideo)
                    {
                        timer_show_video_record_animation.Enabled = true;
                        timer_show_video_record_animation.Start();
                    }

                    isThreadRunning = true;
                    mVideoRecording.Initialize();

                    // The old capture bitmap is disposed and a new one is grabbed, so the writer
                    // is opened with the current size of the captured area.
                    if (VideoRecordingSaveBitmap != null)
                    {
                        VideoRecordingSaveBitmap.Dispose();
                        VideoRecordingSaveBitmap = null;
                    }

                    if (VideoRecordingSaveBitmap == null)
                    {
                        VideoRecordingSaveBitmap = SetVideoRecordingRegion();
                    }

                    if (bIsStartRecordingVideo)
                    {
                        // The frame size given here is fixed for the file. The frame rate is the
                        // target nVideoRecordingFPSSet, and the bit rate is 50,000,000.
                        mVideoRecording.Open(
                            ".\\TestVideoRecordFPS.mp4",
                            VideoRecordingSaveBitmap.Width,
                            VideoRecordingSaveBitmap.Height,
                            (Accord.Math.Rational)nVideoRecordingFPSSet,
                            VideoCodec.Default
                            ,50000000
                        );
                    }

                    // The worker sees isThreadRunning, already set above, and loops until it is
                    // cleared.
                    mVideoRecordingThread = new Thread(VideoRecordingThreadFunc);
                    mVideoRecordingThread.Start();
                }
            }
            else
            {
                // Status 3 means stop for good: TerminateVideoRecordingThread resets the recording
                // flags instead of starting the second pass.
                nCheckVideoRecordingInitFPSStatus = 3;

                isThreadRunning = false;
                // The 100 ms pause lets the worker see the cleared flag and leave its loop.
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Second pass, run once after calibration ends with status 2. It opens the real file with
        /// the same settings and stops its own timer at the end. If recording was switched off in
        /// the meantime, it only stops the timer.
        /// </summary>
        private void timer_start_videoRecording_animation_Tick(object sender, EventArgs e)
        {
            bIsStartRecordingVideo = true;

            if (isVideoRecording)
            {
                if (bIsStartRecordingVideo)
                {
                    timer_show_video_record_animation.Stop();
                    // Swaps the button image to the stop icon, loaded from a path relative to the
                    // working directory.
                    pictureBox_video_record.Image = Image.FromFile(@".\Resource\Video Record\record_stop.png");
                }

                isThreadRunning = true;
                mVideoRecording.Initialize();

                if (VideoRecordingSaveBitmap != null)
                {
                    VideoRecordingSaveBitmap.Dispose();
                    VideoRecordingSaveBitmap = null;
                }

                if (VideoRecordingSaveBitmap == null)
                {
                    VideoRecordingSaveBitmap = SetVideoRecordingRegion();
                }

                if (bIsStartRecordingVideo)
                {
                    // SaveVideoFunc saves the thumbnail and metadata and returns the MP4 path. The
                    // writer is opened on that path.
                    mVideoRecording.Open(
                        SaveVideoFunc(VideoRecordingSaveBitmap),
                            VideoRecordingSaveBitmap.Width,
                            VideoRecordingSaveBitmap.Height,
                            (Accord.Math.Rational)nVideoRecordingFPSSet,
                            VideoCodec.Default
                            , 50000000
                        );
                }
                // nCheckVideoRecordingInitFPSStatus stays 2 here, so the new worker paces frames
                // with nCheckedFPSTime and skips calibration.
                mVideoRecordingThread = new Thread(VideoRecordingThreadFunc);
                mVideoRecordingThread.Start();
            }
            timer_start_videoRecording_animation.Stop();
        }

        /// <summary>
        /// Worker loop, run off the UI thread. Each pass posts a UI refresh, takes a fresh copy of
        /// the capture bitmap when one is ready, writes a frame and sleeps to keep the frame
        /// interval. fpsTime is integer milliseconds (30 fps gives 33), so nVideoRecordingFPSSet
        /// must be above zero.
        /// </summary>
        public void VideoRecordingThreadFunc()
        {
            VideoRecordingDelegate eventHandler = new VideoRecordingDelegate(VideoRecordingDelegateResult);
            var t1 = DateTime.Now;
            int fpsTime = 1000 / nVideoRecordingFPSSet;
            nFPSCount = 0;
            while (isThreadRunning)
            {
                var t = DateTime.Now;
                // BeginInvoke does not wait. VideoRecordingDelegateResult runs later on the UI
                // thread, rebuilds the capture and acts on the stop states.
                BeginInvoke(eventHandler);

                // Handshake: the UI sets 1 while rebuilding and 2 when done. The worker sets -1
                // while copying and -2 afterwards. The UI rebuilds only at 0 or -2, so the worker
                // never copies a bitmap that is being replaced.
                if (nSetVideoRecordingRegionLockStatus == 2)
                {
                    nSetVideoRecordingRegionLockStatus = -1;
                    if (VideoRecordingSaveBitmapUsed != null)
                    {
                        VideoRecordingSaveBitmapUsed.Dispose();
                        VideoRecordingSaveBitmapUsed = null;
                    }

                    if (VideoRecordingSaveBitmapUsed == null)
                    {
                        // The copy gives the writer its own bitmap, which the UI thread can't
                        // dispose while a frame is being written.
                        VideoRecordingSaveBitmapUsed = new Bitmap(VideoRecordingSaveBitmap);
                    }
                    nSetVideoRecordingRegionLockStatus = -2;
                }

                if (VideoRecordingSaveBitmapUsed != null)
                {
                    try
                    {
                        // A failed frame write is logged and the loop goes on, so one bad frame
                        // does not end the recording.
                        mVideoRecording.WriteVideoFrame(VideoRecordingSaveBitmapUsed);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("ex = {0}", e.ToString());
                    }

                    // t3 is the time spent in this pass. The sleep makes up the rest of the
                    // interval: with fpsTime 33 and a write taking 20 ms, the thread sleeps 13 ms.
                    DateTime t2 = DateTime.Now;
                    int t3 = (int)((t2 - t).TotalMilliseconds);
                    int tSleepTime;
                    if (nCheckVideoRecordingInitFPSStatus == 0)
                        tSleepTime = fpsTime - t3;
                    else
                        tSleepTime = nCheckedFPSTime - t3;

                    if (tSleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(tSleepTime);
                    }

                    if (nFPSCount >= 0)
                        nFPSCount++;

                    // t1 is taken when each worker starts, so the overall limit
                    // nEntireRecordingTime counts from the start of the current pass. Reaching it
                    // sets status 3, and the UI delegate then ends the thread.
                    if ((int)(t2 - t1).TotalSeconds >= nEntireRecordingTime)
                    {
                        nCheckVideoRecordingInitFPSStatus = 3;
                    }
                    else if ((int)(t2 - t1).TotalSeconds >= nCheckInitialFPSTime && nCheckVideoRecordingInitFPSStatus == 0)
                    {
                        // Achieved frames per second divided by the target, times fpsTime.
                        // Example: 100 frames in 5 s at a target of 30 gives 20/30 × 33 = 22 ms.
                        // Status 1 then makes the UI delegate stop this pass and mark it 2 for the
                        // restart.
                        nCheckedFPSTime = (int)(((float)nFPSCount / nCheckInitialFPSTime / nVideoRecordingFPSSet) * fpsTime);
                        nFPSCount = 0;
                        nCheckVideoRecordingInitFPSStatus = 1;
                    }
                }
            }

            // Cleanup runs on the UI thread after the loop ends, because it joins this thread and
            // restarts or resets the recording state.
            BeginInvoke(new MethodInvoker(() =>
            {
                TerminateVideoRecordingThread();
                return;
            }));
        }

        /// <summary>
        /// Runs on the UI thread once per worker pass. It rebuilds the capture bitmap when the
        /// handshake allows, then turns the status codes into stopping the loop.
        /// </summary>
        public void VideoRecordingDelegateResult()
        {
            if ((nSetVideoRecordingRegionLockStatus == 0)
                || (nSetVideoRecordingRegionLockStatus == -2))
            {
                nSetVideoRecordingRegionLockStatus = 1;
                if (VideoRecordingSaveBitmap != null)
                {
                    VideoRecordingSaveBitmap.Dispose();
                    VideoRecordingSaveBitmap = null;
                }

                if (VideoRecordingSaveBitmap == null)
                {
                    VideoRecordingSaveBitmap = SetVideoRecordingRegion();
                }
                nSetVideoRecordingRegionLockStatus = 2;
            }

            // Status 1, calibration done, stops the thread and becomes 2 so the restart follows.
            // Status 3 only stops it.
            if (nCheckVideoRecordingInitFPSStatus == 1)
            {
                isThreadRunning = false;
                nCheckVideoRecordingInitFPSStatus = 2;
            }
            else if (nCheckVideoRecordingInitFPSStatus == 3)
            {
                isThreadRunning = false;
            }
        }

        /// <summary>
        /// Waits for the worker to exit, then closes the writer so the file is finished. Status 2
        /// starts the real recording pass; any other status puts the recorder back to idle.
        /// </summary>
        public void TerminateVideoRecordingThread()
        {
            if (mVideoRecordingThread != null)
            {
                // Join must come before Close, so that no frame write is still running on the
                // writer when it is closed.
                mVideoRecordingThread.Join();
                mVideoRecordingThread = null;
            }

            mVideoRecording.Close();

            if (VideoRecordingSaveBitmap != null)
            {
                VideoRecordingSaveBitmap.Dispose();
                VideoRecordingSaveBitmap = null;
            }

            // Status 2 arrives only from the calibration end. Stopping by click or by the time
            // limit uses status 3 and goes to the reset branch.
            if (nCheckVideoRecordingInitFPSStatus == 2)
            {
                timer_start_videoRecording_animation.Enabled = true;
                timer_start_videoRecording_animation.Start();
            }
            else
            {
                isThreadRunning = false;
                isVideoRecording = false;
                bIsStartRecordingVideo = false;
                nCheckVideoRecordingInitFPSStatus = 0;

                timer_show_video_record_animation.Start();
            }
        }

        /// <summary>
        /// Returns a new bitmap of the controls to record, and the caller disposes it. Screen mode
        /// is checked before imaging mode. Dual, bladder-freeze and EF-freeze capture both image
        /// views plus the right panel. Dual-unfold, B, colour and power Doppler capture the first
        /// view plus the panel. M mode adds view 4, and any other mode adds view 5.
        /// </summary>
        public Bitmap SetVideoRecordingRegion()
        {
            System.Drawing.Bitmap bitmap = null;

            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], mUsImgVList[1], flowLayoutPanel_Right_Panel);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], flowLayoutPanel_Right_Panel);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], mUsImgVList[1], flowLayoutPanel_Right_Panel);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], mUsImgVList[1], flowLayoutPanel_Right_Panel);
            }
            else if ((LibManager.libGetMode() == Listener.EnumMode.MODE_B)
                || (LibManager.libGetMode() == Listener.EnumMode.MODE_C)
                || (LibManager.libGetMode() == Listener.EnumMode.MODE_PD))
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], flowLayoutPanel_Right_Panel);
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], flowLayoutPanel_Right_Panel, mUsImgVList[4]);
            }
            else
            {
                bitmap = Utils.ScreenCapture.CaptureControls(mUIFeature.GetScreenMode(), mUsImgVList[0], flowLayoutPanel_Right_Panel, mUsImgVList[5]);
            }

            return bitmap;
        }

        private Bitmap CaptureScreenArea(Rectangle captureRectangle)
        {
            return null;
        }

        /// <summary>
        /// Builds the patient folder "MRN_last_first_middle\" under DBDestDir.
        /// Directory.CreateDirectory accepts an existing folder, and other errors are only logged.
        /// </summary>
        public string SaveVideoFunc(Bitmap _VideoRecordingSaveBitmap)
        {
            string readyToSaveDir = "";
            PatientModel pm = DeviceConnActivity.curPM;
            String mediaDir = pm.get_MRN()
                + "_" + pm.get_lastName()
                + "_" + pm.get_firstName()
                + "_" + pm.get_middleName() + "\\";

            readyToSaveDir = DeviceConnActivity.DBDestDir + "\\" + mediaDir;
            try
            {
                Directory.CreateDirectory(readyToSaveDir);
                Console.WriteLine("Folder created successfully.");
            }
            catch (Exception e)
            {
                Console.WriteLine("An error occurred: " + e.Message);
            }

            // saveImage returns the MP4 path only for the "mp4" format. It returns null when
            // another save already happened in the same clock second.
            string VideoRecordingSavingAddress = saveImage(false, readyToSaveDir, _VideoRecordingSaveBitmap, null, "mp4");
            return VideoRecordingSavingAddress;
        }

        /// <summary>
        /// Displayed bladder volume = right × left × bladderConstant, at three decimals with
        /// invariant culture. For right 2 and left 3 it shows 6 × bladderConstant. While hidden it
        /// shows 0.000.
        /// </summary>
        public void OnGetBladderVolR(double volR)
        {
            bladderR = volR;
            if (canShowBladder)
            {
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].SetBladderVol(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", (bladderR * bladderL * bladderConstant)));
            }
            else
            {
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].SetBladderVol(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", 0.0));
            }
        }

        /// <summary>
        /// Each side's callback stores its own value and recomputes from the latest pair, so the
        /// order in which the two arrive doesn't matter.
        /// </summary>
        public void OnGetBladderVolL(double volL)
        {
            bladderL = volL;
            if (canShowBladder)
            {
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].SetBladderVol(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", (bladderR * bladderL * bladderConstant)));
            }
            else
            {
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].SetBladderVol(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", 0.0));
            }
        }

        /// <summary>
        /// Hiding clears the shown volume and turns the volume display off on both the normal and
        /// the freeze views. Showing changes only the flag.
        /// </summary>
        public void OnCanShowBladderVol(bool canShow)
        {
            canShowBladder = canShow;
            if (!canShowBladder)
            {
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].SetBladderVol(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", 0.0));
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].ToggleBladderVolume(false);
                mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].ToggleBladderVolume(false);
            }
        }

        /// <summary>
        /// Hands the four quadrant distances and the AFI value to the normal view. The AFI display
        /// is on if either the normal or the freeze view reports AFI on.
        /// </summary>
        public void OBQ1ToQ4Value(float distanceQ1, float distanceQ2, float distanceQ3, float distanceQ4, float distanceAFI)
        {
            mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].setAFIDistanceValues(distanceQ1, distanceQ2, distanceQ3, distanceQ4, distanceAFI);
            mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].setAFI((mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].getAFIStatus() || mUsImgVList[(int)EComponent.EIMAGE_VIEW_FREEZE_2].getAFIStatus()));
        }

        /// <summary>
        /// Type 61 is cached through the canine HD/BD store, and every other type through Put. The
        /// switch then sends the type to its group's setter; types not listed are only cached.
        /// </summary>
        public void onOBFetalAgeChanged(int obType, String[] fetalAge)
        {
            if (obType == 61)
            {
                obParamsCache.PutCanineHDBD(fetalAge);
            }
            else
            {
                obParamsCache.Put(fetalAge);
            }

            switch (obType)
            {
                case 24:
                case 25:
                    SetEarlyFetalAge(obType);
                    break;

                case 20:
                case 21:
                case 22:
                case 23:
                case 65:
                case 69:
                case 70:
                case 71:
                case 72:
                case 73:
                    SetMidLateFetalAge(obType);
                    break;

                case 61:
                    setCanineHDBDFetalAge();
                    break;

                case 57:
                case 58:
                case 59:
                case 60:
                    setCanineFetalAge(obType);
                    break;

                case 62:
                case 63:
                    setFelineFetalAge(obType);
                    break;
                case 80:
                case 81:
                case 82:
                case 83:
                case 84:
                case 85:
                case 86:
                case 87:
                    SetLivestockFetalAge(obType);
                    break;
                default:
                    break;
            }
        }

        public void ShowToast(String message)
        {
            AddToastLabel(message);
        }

        /// <summary>
        /// Key ids 0–3 each show a toast; other ids are ignored.
        /// </summary>
        public void OnKeyPressed(int keyId)
        {
            switch (keyId)
            {
                case 0:
                    ShowToast("Key 0 Pressed");
                    break;
                case 1:
                    ShowToast("Key 1 Pressed");
                    break;
                case 2:
                    ShowToast("Key 2 Pressed");
                    break;
                case 3:
                    ShowToast("Key 3 Pressed");
                    break;
            }
        }

        /// <summary>
        /// Copies the diameter measured on the normal view into the semi-quantitative panel view.
        /// </summary>
        public void DiameterChanged()
        {
            mUsImgVList[(int)EComponent.EIMAGE_VIEW_RIGHT_PANEL_SEMI_QUANTITATIVE_VALUE].SetDiameter(mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].GetDiameter());
        }

        /// <summary>
        /// Updates only while the diameter label is visible on the right panel.
        /// </summary>
        public void PWAutoMeasureDiameterChanged()
        {
            if (!label_RP_Diam.Visible) return;
            UISetPWVolumeMeasureData();
        }

        /// <summary>
        /// The library returns a pointer to a float block, and 10 values are copied from it. A null
        /// pointer leaves the labels unchanged. Mean, peak and diameter are picked by their enum
        /// indexes and shown with "f", which gives two decimals in the current culture.
        /// </summary>
        private void UISetPWVolumeMeasureData()
        {
            int nSize = 10;
            IntPtr mIntPtr = LibManager.libGetPWMeasureVolumeValues_Ex(mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].GetAutoPWMeasureDiameter());

            if (mIntPtr == IntPtr.Zero) return;

            float[] fdataArr = new float[nSize];
            Marshal.Copy(mIntPtr, fdataArr, 0, nSize);
            VFM = fdataArr[(int)E_VMODE_DATA_INDEX.MODE_DATA_PW_MEASURE_VOLUME_MEAN];
            VFMMax = fdataArr[(int)E_VMODE_DATA_INDEX.MODE_DATA_PW_MEASURE_VOLUME_PEAK];
            Diam = fdataArr[(int)E_VMODE_DATA_INDEX.MODE_DATA_PW_MEASURE_VOLUME_DIAMETER];

            label_RP_VFM.Text = "VFM: " + VFM.ToString("f");
            label_RP_VFM_Max.Text = "VFM Max: " + VFMMax.ToString("f");
            label_RP_Diam.Text = Ultrasound.Properties.Resources.cca_stenosis_diam + ": " + Diam.ToString("f") + " mm";
        }

        /// <summary>
        /// A start time below zero means the exam has not started. The first call stamps the start
        /// time in milliseconds with its formatted date and time, and saves the record under the
        /// patient id.
        /// </summary>
        private void createExamStartDateTime()
        {
            if (DeviceConnActivity.curPM.get_startTime() < 0)
            {
                long examId = DeviceConnActivity.curPM.get_patientId();

                long currentTimeMillis = AndroidSystem.currentTimeMillis();
                DeviceConnActivity.curPM.set_startTime(currentTimeMillis);

                String dateStr = AndroidSystem.currentTimeMillisToMMddyyyy(currentTimeMillis);
                String timeStr = AndroidSystem.currentTimeMillisToHHmmss(currentTimeMillis);
                DeviceConnActivity.curPM.set_date(dateStr);
                DeviceConnActivity.curPM.set_time(timeStr);

                PatientInfo dataSa = new PatientInfo();
                dataSa.updatePatientInfo(examId, DeviceConnActivity.curPM);
            }
        }

        /// <summary>
        /// Saves one item for the current patient and appends its metadata to the patient record,
        /// then stores that record. For "mp4" it writes only the thumbnail and returns the path the
        /// video should use. Still images are written here, and the method returns null.
        /// </summary>
        private unsafe string saveImage(bool isFullScreen, string mediaDir, Bitmap saveBitmap, Bitmap saveBitmap_base, string format)
        {
            long examId = DeviceConnActivity.curPM.get_patientId();
            // One millisecond reading feeds every date and time string, so the file name and the
            // stored date and time always agree.
            long currentTimeMillis = AndroidSystem.currentTimeMillis();
            String dateStr = AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "MM/dd/yyyy");
            String timeStr = AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "HH:mm:ss");

            // At most one save per clock second: a second press at the same HH:mm:ss returns null
            // without writing. This also keeps file names unique, since they end in seconds.
            if(imageSaveTime1SecLimit.Equals(timeStr))
            {
                return null;
            }
            else
            {
                imageSaveTime1SecLimit = timeStr;
            }

            DeviceConnActivity.curPM.addImageDate(dateStr);
            DeviceConnActivity.curPM.addImageTime(timeStr);

            String dateStamp = AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "yyyyMMdd");
            String timeStamp = AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "HHmmss");

            PatientModel pm = DeviceConnActivity.curPM;
            // Name pattern is MRN_last_first_middle_yyyyMMdd_HHmmss.format. It is stored in the
            // record without the folder.
            String _tempName = pm.get_MRN()
                    + "_" + pm.get_lastName()
                    + "_" + pm.get_firstName()
                    + "_" + pm.get_middleName()
                    + "_" + dateStamp
                    + "_" + timeStamp
                    + "." + format;
            String readyToSavePath = mediaDir + _tempName;
            // GDI+ takes the path as it is: the Windows separators are made the platform's own.
            readyToSavePath = readyToSavePath.Replace('\\', Path.DirectorySeparatorChar);

            if (format == "mp4")
            {
                // The video thumbnail goes into a VideoRecordingThumbnail subfolder under the
                // patient folder, with the same base name.
                string vidThumbnailDir = "VideoRecordingThumbnail\\";
                string vidThumbnailName = pm.get_MRN()
                    + "_" + pm.get_lastName()
                    + "_" + pm.get_firstName()
                    + "_" + pm.get_middleName()
                    + "_" + dateStamp
                    + "_" + timeStamp
                    + ".bmp";
                string vidThumbnailPath = mediaDir + vidThumbnailDir;
                try
                {
                    Directory.CreateDirectory(vidThumbnailPath);
                    Console.WriteLine("Folder created successfully.");
                }
                catch (Exception e)
                {
                    Console.WriteLine("An error occurred: " + e.Message);
                }
                string vidThumbnailSavingAddress = (vidThumbnailPath + vidThumbnailName).Replace('\\', Path.DirectorySeparatorChar);
                saveBitmap.Save(vidThumbnailSavingAddress, System.Drawing.Imaging.ImageFormat.Png);
            }

            // The name is recorded for MP4 too, though the video itself is written later by the
            // writer opened on the returned path.
            DeviceConnActivity.curPM.addImage(_tempName);
            // Unknown formats fall back to BMP.
            switch (format)
            {
                case "bmp":
                    saveBitmap.Save(readyToSavePath, System.Drawing.Imaging.ImageFormat.Bmp);
                    break;
                case "jpg":
                    saveBitmap.Save(readyToSavePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    break;
                case "png":
                    saveBitmap.Save(readyToSavePath, System.Drawing.Imaging.ImageFormat.Png);
                    break;
                case "mp4":
                    break;
                default:
                    saveBitmap.Save(readyToSavePath, System.Drawing.Imaging.ImageFormat.Bmp);
                    break;
            }

            // Printing and the "saved" toast happen only for still images. isUsingPrinter is
            // cleared after one print, so each print request covers a single save.
            if (format != "mp4")
            {
                if (isDefinePrinter && isUsingPrinter)
                {
                    mPrinter.PrintImage(readyToSavePath, dateStr, timeStr, pm);
                    isUsingPrinter = false;
                }

                AddToastLabel(Ultrasound.Properties.Resources.image_saved);
            }

            // Measurement, ellipse and polygon strings from the normal view go into PrefrenceData
            // and are read back with the getNew* calls just below. Bladder and M vertical fields
            // are stored as "N".
            saveReportData(mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].getReportMeasure(),
                           mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].getReportEllipse(),
                           mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].getReportPolygon(),
                           "N", "N", "N", "N"
                );

            String newMeasureData = PrefrenceData.getInstance().getNewMeasureData();
            DeviceConnActivity.curPM.addMeasureData(newMeasureData);
            String newEllipseData = PrefrenceData.getInstance().getNewEllipseData();
            DeviceConnActivity.curPM.addEllipseData(newEllipseData);
            String newPolygonData = PrefrenceData.getInstance().getNewPolygonData();
            DeviceConnActivity.curPM.addPolygonData(newPolygonData);
            String newBladderLeftData = "N";
            DeviceConnActivity.curPM.addBladderLeftData(newBladderLeftData);
            String newBladderRightData = "N";
            DeviceConnActivity.curPM.addBladderRightData(newBladderRightData);
            String newBladderVolumeData = "N";
            DeviceConnActivity.curPM.addBladderVolumeData(newBladderVolumeData);
            String newMVerticalMeasureData = "N";
            DeviceConnActivity.curPM.addMVerticalMeasureData(newMVerticalMeasureData);

            unsafe
            {
                // Rows use the view height. Columns use the view width minus the controls panel
                // unless full screen, so 1200 wide with a 200 panel gives 1000.
                var w = mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].Width;
                var h = mUsImgVList[(int)EComponent.EIMAGE_VIEW_NORMAL_1].Height;
                var w_rightPanel = 0;
                if (isFullScreen)
                {
                    w_rightPanel = 0;
                }
                else
                {
                    w_rightPanel = flowLayoutPanel_Controls.Width;
                }

                String dicomPixelSpacing = "";
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                {
                    // In dual mode each image fills half the view, so half the width and half the
                    // height are passed for the pixel spacing.
                    dicomPixelSpacing = Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetDicomPixelSpacing(LibManager.libGetDepth(), LibManager.libGetImageWidthPx(), LibManager.libGetImageHeightPx(), (int)(w / 2), (int)(h / 2)));
                }
                else
                {
                    // Other screen modes store the full view size.
                    dicomPixelSpacing = Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetDicomPixelSpacing(LibManager.libGetDepth(), LibManager.libGetImageWidthPx(), LibManager.libGetImageHeightPx(), (int)(w), h));
                }
                DeviceConnActivity.curPM.addPixelSpacing(dicomPixelSpacing);

                String rowsNum = h.ToString();
                DeviceConnActivity.curPM.addRowsNum(rowsNum);

                String columnsNum = (w - w_rightPanel).ToString();
                DeviceConnActivity.curPM.addColumnsNum(columnsNum);
            }

            // Probe id: over USB it is the hex real id, a dot, then the unique id string.
            // Otherwise the SSID is split on '-' and the second and third parts are joined with
            // '.', so "A-B-C" gives "B.C". The SSID must have at least three parts.
            String SSIDList = "";
            SSIDList = Probe.SSID;
            if (DeviceConnActivity.bWindows_USB_select)
            {
                String sSID = LibManager.libGetProbeRealId().ToString("X") + "." + Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetProbeUniqueID());
                DeviceConnActivity.curPM.addSSID(sSID);
            }
            else
            {
                String[] array2 = SSIDList.Split('-');
                DeviceConnActivity.curPM.addSSID(array2[1] + "." + array2[2]);
            }

            // Stores the frame time in milliseconds as 1000 / frame rate; 25 fps gives "40.00".
            // PW, colour and power Doppler use the colour-mode rate, and other modes use the
            // B-mode rate.
            float frameRateNow;
            if ((LibManager.GetMode() == Listener.EnumMode.MODE_PW) || (LibManager.GetMode() == Listener.EnumMode.MODE_C) || (LibManager.GetMode() == Listener.EnumMode.MODE_PD))
            {
                frameRateNow = 1.0f / LibManager.libGetFrameRateCmode() * 1000.0f;
            }
            else
            {
                frameRateNow = 1.0f / LibManager.libGetFrameRateBmode() * 1000.0f;
            }
            DeviceConnActivity.curPM.addFrameTime(String.Format("{0:0.00}", frameRateNow));

            // Series is always 1 and PW info always "N" for items saved here.
            int saveSeries = 1;
            DeviceConnActivity.curPM.addSeries(saveSeries.ToString());

            String pwInfo = "N";
            DeviceConnActivity.curPM.addPWInfo(pwInfo);

            // The re-edit base image and info are written with the "N" marker when the screen is
            // not single or the preset measurement can't be re-edited. Each helper's result is
            // then read back from PrefrenceData and appended to the record.
            saveReviewReEditImage(LibManager.libGetMode(), mediaDir, _tempName, saveBitmap_base, mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE || mUsImgVList[0].isNonReEditPresetMeasure());
            String newReviewReEditImage = PrefrenceData.getInstance().getNewReviewReEditImage();
            DeviceConnActivity.curPM.addReviewReEditImage(newReviewReEditImage);
            saveReviewReEditInfo(LibManager.libGetMode(), mediaDir, _tempName, getDualParametersJsonArrayList(), mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE || mUsImgVList[0].isNonReEditPresetMeasure());
            String newReviewReEditInfo = PrefrenceData.getInstance().getNewReviewReEditInfo();
            DeviceConnActivity.curPM.addReviewReEditInfo(newReviewReEditInfo);

            // The record is saved once, after all fields for this item have been appended.
            PatientInfo dataSa = new PatientInfo();
            dataSa.updatePatientInfo(examId, DeviceConnActivity.curPM);

            if (format == "mp4")
            {
                return readyToSavePath;
            }
            return null;
        }


        /// <summary>
        /// Stores the seven report strings in the PrefrenceData singleton, where saveImage reads
        /// them back. The first parameter is passed to saveMeasureData.
        /// </summary>
        public static void saveReportData(String measureDate, String ellipseData, String polygonData,
                                            String bladderLeftData, String bladderRightData, String bladderVolumeData, String MVerticalMeasureData)
        {
            PrefrenceData.getInstance().saveMeasureData(measureDate);
            PrefrenceData.getInstance().saveEllipseData(ellipseData);
            PrefrenceData.getInstance().savePolygonData(polygonData);
            PrefrenceData.getInstance().saveBladderLeftData(bladderLeftData);
            PrefrenceData.getInstance().saveBladderRightData(bladderRightData);
            PrefrenceData.getInstance().saveBladderVolume(bladderVolumeData);
            PrefrenceData.getInstance().saveMVerticalMeasure(MVerticalMeasureData);
        }
        /// <summary>
        /// Stores the name of the re-edit base image, or "N" when there is none. Only B mode on a
        /// single screen, without a preset that blocks re-editing, writes a file. Modes not listed
        /// store nothing.
        /// </summary>
        public static void saveReviewReEditImage(Listener.EnumMode mode, string mediaDir, string reviewReEditImagePath, Bitmap reviewReEditImage, bool dualOrSpecialPreset)
        {
            if (reviewReEditImage == null)
            {
                PrefrenceData.getInstance().saveReviewReEditImage("N");
                return;
            }

            switch (mode)
            {
                case Listener.EnumMode.MODE_B:
                    if (dualOrSpecialPreset)
                    {
                        PrefrenceData.getInstance().saveReviewReEditImage("N");
                    }
                    else
                    {
                        try
                        {
                            string token1 = "_basemap";
                            string token2 = ".bmp";
                            // ".bmp" is dropped and "_basemap.bmp" appended: "X_20xx_hhmmss.bmp"
                            // becomes "X_20xx_hhmmss_basemap.bmp". A name ending in ".mp4" keeps
                            // that ending before the suffix.
                            string temp = reviewReEditImagePath.Replace(".bmp", "") + token1 + token2;
                            string saveReviewReEditImageDir = (mediaDir + temp).Replace('\\', Path.DirectorySeparatorChar);
                            reviewReEditImage.Save(saveReviewReEditImageDir, System.Drawing.Imaging.ImageFormat.Bmp);

                            PrefrenceData.getInstance().saveReviewReEditImage(temp);
                        }
                        catch (Exception e)
                        {
                            // On a write failure the error is logged and no name is stored by this
                            // call.
                            Console.WriteLine("File write failed: " + e);
                        }
                    }
                    break;
                case Listener.EnumMode.MODE_C:
                case Listener.EnumMode.MODE_M:
                case Listener.EnumMode.MODE_PD:
                case Listener.EnumMode.MODE_PW:
                    PrefrenceData.getInstance().saveReviewReEditImage("N");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the re-edit objects as one JSON array next to the image, named like the image but
        /// ending in ".json". It stores that relative name, or "N" in the cases that write nothing.
        /// Only IOException is caught here.
        /// </summary>
        public static void saveReviewReEditInfo(Listener.EnumMode mode, String mediaDir, string reviewReEditInfoPath, List<JObject> reviewReEditInfo, bool dualOrSpecialPreset)
        {

            switch (mode)
            {
                case Listener.EnumMode.MODE_B:
                    try
                    {
                        if (dualOrSpecialPreset)
                        {
                            PrefrenceData.getInstance().saveReviewReEditInfo("N");
                        }
                        else
                        {
                            string token = ".json";
                            string temp = reviewReEditInfoPath.Replace(".bmp", "") + token;
                            string saveReviewReEditInfoDir = mediaDir + temp;
                            JArray jArray = new JArray();
                            // Objects are added in list order, so the JSON array keeps the order
                            // that getDualParametersJsonArrayList returned.
                            for (int i = 0; i < reviewReEditInfo.Count; i++)
                            {
                                jArray.Add(reviewReEditInfo[i]);
                            }
                            File.WriteAllText(saveReviewReEditInfoDir, jArray.ToString());

                            PrefrenceData.getInstance().saveReviewReEditInfo(temp);
                        }
                    }
                    catch (IOException e)
                    {
                        Console.WriteLine("File write failed: " + e);
                    }
                    break;
                case Listener.EnumMode.MODE_C:
                case Listener.EnumMode.MODE_M:
                case Listener.EnumMode.MODE_PD:
                case Listener.EnumMode.MODE_PW:
                    PrefrenceData.getInstance().saveReviewReEditInfo("N");
                    break;
                default:
                    break;
            }
        }
        #endregion "Video Recording"
    }
}
