/*
 * Main ultrasound form: window sizing, relayout on resize, switching to child forms, and handling
 * native scan and info callbacks. WndProc holds the window to the X:Y aspect ratio while the user
 * drags a border, and the Resize handler then rescales controls and puts overlays, tables and body
 * marks back to their start state. SwitchToNextForm saves the window geometry and starts one of
 * two timers; timer_Delay later closes this form and timer_Delay_no_close later hides it. The two
 * static listener callbacks copy a native struct and set static notification flags, and only key
 * presses are queued onto the form's UI thread.
 */
using AForge.Video.DirectShow;
using DALVOVIK;
using DALVOVIK.Utility;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using static Ultrasound.UsImageView;
using Ultrasound.CustomView;
using Ultrasound.CustomView.AI_Measure;
using Ultrasound.CustomView.Measure;
using Ultrasound.CustomView.Measure_Window;
using Ultrasound.CustomView.Bodymark;
using Ultrasound.CustomView.BladderMeas;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Forms.Button;
using MessageBox = System.Windows.Forms.MessageBox;
using static Ultrasound.Listener;
using AForge.Video;
using System.Net.Sockets;
using static System.Net.Mime.MediaTypeNames;
using System.Timers;
using NAudio.Wave;
using Timer = System.Windows.Forms.Timer;
using Image = System.Drawing.Image;
using System.Security.Policy;
using Microsoft.Web.WebView2.WinForms;
using Ultrasound.Sources.UI;
using System.Data.SqlTypes;
using DALVOVIK.ScreenShare;
using System.Data.OleDb;
using Control = System.Windows.Forms.Control;
using Matrix = System.Drawing.Drawing2D.Matrix;
using Accord;
using Accord.Video;
using MathNet.Numerics.LinearAlgebra.Double;
using Microsoft.AppCenter.Crashes;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        //Move boder to resize window
        protected override void WndProc(ref Message m)
        {
            // Only WM_SIZING is handled here, and it does not reach base.WndProc. LParam points to
            // the drag rectangle, so any edit written back to it becomes the size Windows uses
            // while the border is dragged.
            if (m.Msg == WM_SIZING)
            {
                // PtrToStructure gives a managed copy, so changes to rc take effect only after it
                // is written back with StructureToPtr below.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rc.Right - rc.Left;
                int height = rc.Bottom - rc.Top;

                // These are recorded on every sizing message, whichever edge is dragged, before
                // the switch picks the governing scale.
                newScaleX = width / X;
                newScaleY = height / Y;

                // WParam tells which edge or corner is being dragged. The new width or height
                // decides the scale, and the other side is set to keep X:Y. For example, dragging
                // the right edge to twice X gives newScale 2, so the bottom moves to top plus 2·Y.
                switch (m.WParam.ToInt32())
                {
                    // Width governs here. The height is recomputed from the top edge, and the
                    // right edge is rewritten with the unchanged width.
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = (width) / X;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;

                    // Height governs here, and the width is recomputed from the left edge so the
                    // ratio holds for vertical drags.
                    case WMSZ_BOTTOM:
                    case WMSZ_TOP:
                        newScale = (height) / Y;
                        rc.Bottom = rc.Top + height;
                        rc.Right = rc.Left + (int)(X * newScale);
                        break;


                    // Width governs for these values, but the top edge is moved while the bottom
                    // stays anchored.
                    case 4:
                    case 5:
                        newScale = (width) / X;
                        rc.Top = rc.Bottom - (int)(Y * newScale);
                        break;

                    // Width governs and the bottom edge moves, the same as the left and right edge
                    // case.
                    case 7:
                    case 8:
                        newScale = (width) / X;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;

                    // Any other value leaves rc unchanged. It is still written back and the
                    // message is still marked as handled.
                    default:
                        break;
                }

                // The false argument means the old contents at LParam are not freed before
                // overwriting. RECT holds only integers, so there is nothing to free.
                Marshal.StructureToPtr(rc, m.LParam, false);
                // A nonzero result tells Windows the message was processed and the rectangle may
                // have been changed.
                m.Result = (IntPtr)1;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Runs for every size change, including maximize and restore. It rescales all controls and
        /// then resets measurements, overlays, tables and the video-making state, so anything shown
        /// before the resize is dismissed.
        /// </summary>
        private void MainActivity2_Resize(object sender, EventArgs e)
        {
            SuspendLayout();
            // SetTag is called only once the form has loaded, before SetControls rescales from the
            // current size.
            if (isActivityLoaded) {
                mResizeControl.SetTag(this);
            }
            // The guard keeps the divisions below from using a zero base size before X and Y are
            // set.
            if (this.X > 0 && this.Y > 0)
            {
                mResizeControl.SetControls(this.Width / this.X, this.Height / this.Y, this);
                newScaleX = this.Width / this.X;
                newScaleY = this.Height / this.Y;
                // newScale follows the height ratio here, while WndProc picks width or height by
                // drag edge.
                newScale = this.Height / this.Y;

                // The panel size is captured after SetControls has rescaled it, so these fields
                // hold the scaled dimensions.
                flowlayoutpanel_controls_w = flowLayoutPanel_Controls.Width;
                flowlayoutpanel_controls_h = flowLayoutPanel_Controls.Height;
            }


            // Measurements and the image view are cleared, because their coordinates were laid out
            // for the old size.
            ClearMeasurement();
            ResetUsImage(true, true);//reset gl_us_imageview
            UIOnModeSwitched();
            RefreshControlsPanelLayoutAfterContentChange();

            AboutView.resetAbout();
            // These steps touch child views that exist only after the activity has loaded.
            if (isActivityLoaded)
            {
                TgcView.InitialLayout(this.Width, flowLayoutPanel_Right_Panel.Height);
                // TgcView is right-aligned so that only 65% of the TGC picture width lies inside
                // the right panel's edge. For example, with the panel at X 1000, a width of 200
                // and a TGC width of 100, x becomes 1135.
                int nTemperatureLocation_X = flowLayoutPanel_Right_Panel.Location.X + flowLayoutPanel_Right_Panel.Size.Width - (int)(TgcView.pictureBox_tgc.Width * 0.65);
                int nTemperatureLocation_Y = flowLayoutPanel_Right_Panel.Location.Y;
                TgcView.Location = new System.Drawing.Point(nTemperatureLocation_X, nTemperatureLocation_Y);

                TgcView.pictureBox_refresh.Visible = false;
                TgcView.BringToFront();
                // The TGC view is placed and brought to the front, but the flag records it as not
                // shown after the resize.
                isShowTgc = false;

                // The main body-mark view uses the adjust layout and the one inside the first
                // image view uses the small layout. Both are reset and hidden.
                mBodymarkView.InitialLayout(BodymarkView.BODYMARK_ADJUST_VIEW);                
                mUsImgVList[0].mUsImageFull.mBodymarkView.InitialLayout(BodymarkView.BODYMARK_SMALL_VIEW);
                mBodymarkView.Reset();
                mUsImgVList[0].mUsImageFull.mBodymarkView.Reset();
                mUsImgVList[0].mUsImageFull.mBodymarkView.Hide();
                mBodymarkView.Hide();

                MenuViewInitialization();

                mShareScreenView.Visible = false;
                // Image views 1 to 5 go behind the rest, so the first view's layout stays on top.
                mUsImgVList[1].SendToBack();
                mUsImgVList[2].SendToBack();
                mUsImgVList[3].SendToBack();
                mUsImgVList[4].SendToBack();
                mUsImgVList[5].SendToBack();

                // If AI measure is shown and on, the AI inference is started again on a worker
                // thread. The loading overlay is shown first, so the UI stays blocked while the
                // model loads.
                if (mFreezeLeftView.label_ai_measure.Text == Resources.ai_measure_on
                    && mFreezeLeftView.label_ai_measure.Visible == true)
                {
                    ShowLoadingNoMouseHook();

                    Thread ai_load_worker = new Thread(this.StartAiInferenceThreadFunc);
                    ai_load_worker.Start();
                }

                // The BSA table keeps its place above the relaid controls only if it was visible.
                if (mBSATable.Visible == true)
                {
                    mBSATable.BringToFront();
                }
            }

            mBladderMeasSave2ndImage.Hide();
            mAIMeasureView.Hide();
            mBladderMeasView.Hide();

            // Every expandable table is collapsed except the ventricle measure table, which is set
            // to expanded.
            isCalendarTableShow = false;
            mCalendarTable.Visible = false;

            isOBEarlyTableExpand = false;
            OBEarlyTable_RelatedStatusInitialization(isOBEarlyTableExpand);

            isOBMidLateTableExpand = false;
            OBMidLateTable_RelatedStatusInitialization(isOBMidLateTableExpand);

            isOBCanineTableExpand = false;
            OBCanineTable_RelatedStatusInitialization(isOBCanineTableExpand);

            isOBFelineTableExpand = false;
            OBFelineTable_RelatedStatusInitialization(isOBFelineTableExpand);

            isOBBovineTableExpand = false;
            OBBovineTable_RelatedStatusInitialization(isOBBovineTableExpand);

            isOBOvineTableExpand = false;
            OBOvineTable_RelatedStatusInitialization(isOBOvineTableExpand);

            isOBPorcineTableExpand = false;
            OBPorcineTable_RelatedStatusInitialization(isOBPorcineTableExpand);

            isOBEquineTableExpand = false;
            OBEquineTable_RelatedStatusInitialization(isOBEquineTableExpand);

            isEFTableExpand = false;
            EFTable_RelatedStatusInitialization(isEFTableExpand);

            isPrepareMakeVideo = false;
            mUsImgVList[0].SetMakingVideoItems(isPrepareMakeVideo);

            isVentricleMeasureTableExpand = true;
            VentricleMeasureTableInitialization(isVentricleMeasureTableExpand);
            SetButtonFont();
            // ResumeLayout(true) applies all layout deferred since SuspendLayout at the top of
            // this handler.
            ResumeLayout(true);

            // This runs after ResumeLayout so the freeze panel takes the button font as it is
            // after scaling.
            mFreezeLeftView.InitialLayout(button_Freeze.Font);
        }

        /// <summary>
        /// Called once when a border drag or move starts.
        /// </summary>
        private void MainActivity2_ResizeBegin(object sender, EventArgs e)
        {

            // This is paired with ResumeLayout in ResizeEnd, so layout is deferred for the whole
            // drag. The Resize handler also suspends and resumes its own layout.
            SuspendLayout();
            Console.WriteLine("Form1_ResizeBegin");

        }

        /// <summary>
        /// Ends the deferral begun in ResizeBegin, and passing true lays out the form once for the
        /// final size.
        /// </summary>
        private void MainActivity2_ResizeEnd(object sender, EventArgs e)
        {

            ResumeLayout(true);
            Console.WriteLine("Form1_ResizeEnd");
        }

        /// <summary>
        /// Lays the top bar out from right to left. Each item is placed just left of the one before
        /// it and centred vertically in the bar, so a change in any width shifts everything to its
        /// left.
        /// </summary>
        private void UpdateTopBarInformationsAndLocations()
        {
            int x = 0; int y = 0;
            // For example, with a panel width of 1000 the end-exam label becomes 100 wide at x
            // 900. It takes its y from the MRN title label rather than being centred.
            label_end_exam.Size = new System.Drawing.Size(panel_top_bar.Width / 10, label_end_exam.Height);  //上方toplayout, end exam button 和佔整個大小1/10
            x = panel_top_bar.Width - label_end_exam.Width;
            y = label_MRN_Top_Title.Location.Y;
            label_end_exam.Location = new System.Drawing.Point(x, y);

            x = label_end_exam.Location.X - label_battery_level.Width;
            y = (panel_top_bar.Height - label_battery_level.Height) / 2;
            label_battery_level.Location = new System.Drawing.Point(x, y);

            x = label_battery_level.Location.X - pictureBox_Battery.Width;
            y = (panel_top_bar.Height - pictureBox_Battery.Height) / 2;
            pictureBox_Battery.Location = new System.Drawing.Point(x, y);

            x = pictureBox_Battery.Location.X - pictureBox_WiFi.Width;
            y = (panel_top_bar.Height - pictureBox_WiFi.Height) / 2;
            pictureBox_WiFi.Location = new System.Drawing.Point(x, y);

            x = pictureBox_WiFi.Location.X - pictureBox_Temperature.Width;
            y = (panel_top_bar.Height - pictureBox_Temperature.Height) / 2;
            pictureBox_Temperature.Location = new System.Drawing.Point(x, y);

            x = pictureBox_Temperature.Location.X - pictureBox_cast.Width;
            y = (panel_top_bar.Height - pictureBox_cast.Height) / 2;
            pictureBox_cast.Location = new System.Drawing.Point(x, y);

            x = pictureBox_cast.Location.X - label_temperature.Width;
            y = (panel_top_bar.Height - label_temperature.Height) / 2;
            label_temperature.Location = new System.Drawing.Point(x, y);

            x = label_temperature.Location.X - label_fps.Width;
            y = (panel_top_bar.Height - label_temperature.Height) / 2;
            label_fps.Location = new System.Drawing.Point(x, y);

            x = label_fps.Location.X - label_WiFi_Channel.Width;
            y = (panel_top_bar.Height - label_temperature.Height) / 2;
            label_WiFi_Channel.Location = new System.Drawing.Point(x, y);

            x = label_WiFi_Channel.Location.X - label_socketPort.Width;
            y = (panel_top_bar.Height - label_temperature.Height) / 2;
            label_socketPort.Location = new System.Drawing.Point(x, y);


        }

      
        /// <summary>
        /// Ignored while a video is being made. Otherwise the library parameter is set first, and
        /// then the event arguments decide which path runs.
        /// </summary>
        private void label_end_exam_Click(object sender, EventArgs e)
        {
            if (isMakingVideo)
            {
                return;
            }

            LibManager.libDalvovikSetParam(0, 215, 0, 0);

            // A direct call with null or EventArgs.Empty is taken as the disconnect path. The user
            // gets an error box and the exam is kept, not shown the end-exam view.
            if (e == null || e == EventArgs.Empty) // Device is disconnect.
            {
                MessageBox.Show(Ultrasound.Properties.Resources.disconnect_dlg_note2, Ultrasound.Properties.Resources.Custom_Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Button_KeepExam_Click(sender, e);
            }
            else
            {
                // The normal path only shows the end-exam view. Ending the exam itself is left to
                // that view.
                mEndExamView.Visible = true;
                mEndExamView.BringToFront();
            }
        }

        /// <summary>
        /// 新增顯示子視窗
        /// </summary>
        public void SwitchToNextForm(System.Windows.Forms.Form nextForm)
        {
            // The flag is cleared before any timer starts, so only a resume that happens after
            // this call can stop the delayed hide.
            _resumefromchildform = false;

            // The form is chosen by the Name of nextForm. For every branch except
            // DeviceConnActivity, the form shown is the one held in this class's own field, and
            // nextForm is used only for its name. A name that matches no branch does nothing.
            if (nextForm.Name == "DeviceConnActivity")
            {

                // share current size & location to InitSizePositionControl class
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                // Only this branch uses the passed form object, and only if it implements
                // IReturnToParentForm. This form is not hidden here; timer_Delay closes it later.
                var nextForm1 = nextForm as Ultrasound.Utils.IReturnToParentForm;
                if (nextForm1 != null)
                {
                    // we call this method to initialize a few things from the child form being created
                    nextForm1.ResumeFromChildForm();
                }

                this.Invalidate();
                // timer_Delay's tick stops the loops, frees the bitmaps and closes this form, so
                // the switch to the connect screen is final.
                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
            else if (nextForm.Name == "PatientActivity")
            {
                // share current size & location to InitSizePositionControl class
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                // FormInitialize runs before Show so the child opens with the geometry just saved.
                mPatientActivity.FormInitialize();   // tell the new window how big it should be. 

                this.Invalidate();
                mPatientActivity.Show();  //Open the next window
                // The delayed hide gives the child window time to appear before this form is
                // hidden, and it lets a quick resume cancel the hide.
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();

            }
            else if(nextForm.Name == "SavedExamDetailActivity" ) 
            {

                // share current size & location to InitSizePositionControl class
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                // An empty string is passed to FormInitialize here.
                mSavedExamDetailActivity.FormInitialize("");   // tell the new window how big it should be.

                this.Invalidate();
                mSavedExamDetailActivity.Show();  //Open the next window
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();

            }
            else if (nextForm.Name == "DiagnosticsActivity")
            {

                // share current size & location to InitSizePositionControl class
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                mDiagnosticsActivity.FormInitialize();   // tell the new window how big it should be.

                this.Invalidate();
                mDiagnosticsActivity.Show();  //Open the next window
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();

            }
            else if (nextForm.Name == "AnnotationActivity")
            {

                // The annotation form also gets the geometry and the current preset name through
                // static parameters, as well as through InitFormPosScaleControl.
                AnnotationActivity_Initial_Params.MainActivity_Width = this.Width;
                AnnotationActivity_Initial_Params.MainActivity_Height = this.Height;
                AnnotationActivity_Initial_Params.MainActivity_Location_X = this.Location.X;
                AnnotationActivity_Initial_Params.MainActivity_Location_Y = this.Location.Y;
                AnnotationActivity_Initial_Params.MainActivity_WindowState = (int)this.WindowState;
                AnnotationActivity_Initial_Params.preset_name = label_RP_Curr_Preset.Text;

                // share current size & location to InitSizePositionControl class
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                // The preset is set before FormInitialize, so initialization sees the current
                // preset.
                mAnnotationActivity.SetPresetName(label_RP_Curr_Preset.Text);
                mAnnotationActivity.FormInitialize();   // tell the new window how big it should be.

                this.Invalidate();
                mAnnotationActivity.Show();  //Open the next window
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();

            }

        }

        /// <summary>
        /// Ends this form for a switch to the connect screen. The order matters: the timers stop so
        /// no tick touches freed bitmaps, and isSwitchingFormClosed is set before Close so
        /// FormClosed does not request an app exit.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            this.timer_loop.Stop();
            this.timer_loop_1s.Stop();
            this.timer_Delay.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);

            // Each bitmap is disposed only if it exists. The fields are not set to null afterward.
            if (bimage != null)
            {
                bimage.Dispose();
            }
            if (bimage_AI != null)
            {
                bimage_AI.Dispose();
            }
            if (bimage_dual != null)
            {
                bimage_dual.Dispose();
            }
            if (bimage_dual_import != null)
            {
                bimage_dual_import.Dispose();
            }
            if (bimage_dual_import_smallImage != null)
            {
                bimage_dual_import_smallImage.Dispose();
            }
            if (bimage_bladder_T != null)
            {
                bimage_bladder_T.Dispose();
            }
            if (bimage_bladder_L != null)
            {
                bimage_bladder_L.Dispose();
            }
            if (bimage_bladder_T_NO_AI != null)
            {
                bimage_bladder_T_NO_AI.Dispose();
            }
            if (bimage_bladder_L_NO_AI != null)
            {
                bimage_bladder_L_NO_AI.Dispose();
            }
            // Close raises FormClosed, which ends the native library.
            this.Close();

        }

        /// <summary>
        /// A one-shot timer that stops itself first, so the hide is tried once per switch.
        /// </summary>
        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            this.timer_Delay_no_close.Stop();
            // _resumefromchildform is set true if the child form returns during the delay; in that
            // case this form stays visible and the flag is reset.
            if(_resumefromchildform) 
            {
                // activity resumed !!!! so dont hide form
                _resumefromchildform = false;
            }
            else
            {
                // The update loops stop before hiding, so a hidden form does not keep refreshing.
                this.timer_loop.Stop();
                this.timer_loop_1s.Stop();
                this.Hide();   //Hide the current window
            }
        }

        /// <summary>
        /// Runs for both kinds of close. The loading overlay is closed and the native library is
        /// ended every time.
        /// </summary>
        private void MainActivity2_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            CloseLoading();

            LibManager.libTermination();

            // Exit is requested only for a plain close: not when timer_Delay closed the form for a
            // switch, and not when all activities are being removed together.
            if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
            {
                AppExit.RequestExit();
            }

        }

        /// <summary>
        /// Native scan callback. It copies the event struct into a static field and records the
        /// event by setting static flags or copying image data, rather than changing controls
        /// itself. Event IDs not listed below only refresh mParamScanListener.
        /// </summary>
        public static void ScanListenerCallBackFunction(System.IntPtr PtrParamScanListener, uint unEvent_ID)
        {
            mParamScanListener = (ParamScanListener)Marshal.PtrToStructure(PtrParamScanListener, typeof(ParamScanListener));
            // Marks the device as connected and unpaused, and stores the SSID the connect screen
            // has as current.
            if (unEvent_ID == 401)
            {
                Log.i("ON_CONNECTION_SUCCESS");
                bOnConnectionSuccessNotification = true;
                bDevice_connected = true;
                sConnectedProbeSSID = DeviceConnActivity.currConnectedSSID;
                bPause_on = false;
                Console.WriteLine("Listner.ON_CONNECTION_SUCCESS");
            }
            else if (unEvent_ID == 400)
            {
                bOnConnectionErrorNotification = true;
                Console.WriteLine("Listner.ON_CONNECTION_ERROR");
            }
            else if (unEvent_ID == 402)
            {
                bOnScanStartedNotification = true;
                bPause_on = false;

                Console.WriteLine("Listner.ON_SCAN_STARTED");
            }
            else if (unEvent_ID == 404)
            {
                bOnScanStoppedNotification = true;
                bPause_on = true;
                Console.WriteLine("Listner.ON_SCAN_STOPPED");
            }
            else if (unEvent_ID == 455)
            {
                bOnPresetApplyNotification = true;
                Console.WriteLine("Listner.ON_PRESET_APPLY");
            }
            else if (unEvent_ID == 405)
            {
                // With zoom active, the full display-resolution frame is copied. The copy length
                // is width times height times nARGB_size, so p_uchDisplayBuffer must be at least
                // that long or Array.Copy throws.
                if (zoomValueTrackerBar > 0)
                {
                    nDisplayBufferWidth_tmp = mParamScanListener.DisplayBufferWidth;
                    nDisplayBufferHeight_tmp = mParamScanListener.DisplayBufferHeight;
                    Array.Copy(mParamScanListener.GetData(), p_uchDisplayBuffer, nDisplayBufferWidth_tmp * nDisplayBufferHeight_tmp * nARGB_size);
                }
                else
                {
                    // Without zoom, a missing UI-resolution buffer or a zero UI dimension drops
                    // the frame before any copy. The new-image flag is then never set.
                    if (mParamScanListener.GetData2() == null)
                        return;

                    if (mParamScanListener.DisplayBufferWidth_UIRes == 0 || mParamScanListener.DisplayBufferHeight_UIRes == 0)
                        return;

                    nDisplayBufferWidth_tmp = mParamScanListener.DisplayBufferWidth;
                    nDisplayBufferHeight_tmp = mParamScanListener.DisplayBufferHeight;
                    nDisplayBufferWidth_tmp_UIRes = mParamScanListener.DisplayBufferWidth_UIRes;
                    nDisplayBufferHeight_tmp_UIRes = mParamScanListener.DisplayBufferHeight_UIRes;
                    // M and PW modes copy the full-resolution frame from GetData. Other modes copy
                    // the smaller UI-resolution frame from GetData2; for 720×360 that is 259,200
                    // times nARGB_size bytes.
                    if (LibManager.GetMode() == EnumMode.MODE_M || LibManager.GetMode() == EnumMode.MODE_PW)
                    {
                        Array.Copy(mParamScanListener.GetData(), p_uchDisplayBuffer, nDisplayBufferWidth_tmp * nDisplayBufferHeight_tmp * nARGB_size);
                    }
                    else
                    {
                        //若要調整zoom，實際的size: displayBufferWidth=720,  displayBufferHeight=720*0.75
                        //但若回傳的原始尺寸，所回傳的圖檔應該為 displayBufferWidth=720, displayBufferHeight=720
                        //但為了節省回傳檔案大小，實際上回傳的尺寸是縮小為0.5倍，再放大成720*720的大小
                        //因此若要還原原始size，回傳實際大小的檔案來調整zoom，size:data(720*360)+data_added(720*360)=720*720
                        //實際的size可利用size_ratio=displayBufferHeight/displayBufferHeight_UIRes,然後data只放大longsideDataSize/size_ratio的大小
                        if (mParamScanListener.DisplayBufferWidth_UIRes == 0 || mParamScanListener.DisplayBufferHeight_UIRes == 0)
                        {
                            return;
                        }

                        byte[] originalData = mParamScanListener.GetData2();
                        if (originalData != null)
                        {
                            Array.Copy(originalData, p_uchDisplayBuffer, nDisplayBufferWidth_tmp_UIRes * nDisplayBufferHeight_tmp_UIRes * nARGB_size);
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // The flag is set only after a copy succeeds, so an early return leaves the
                // previous frame as the latest one announced.
                bOnNewRawImageReadyNotification = true;
            }
            else if (unEvent_ID == 406)
            {
                bOnNewPWImageReadyNotification = true;
            }
            else if (unEvent_ID == 407)
            {
                bOnModeSwitchedNotification = true;
            }
            else if (unEvent_ID == 411)
            {
                bOnDepthSetNotification = true;
            }
            else if (unEvent_ID == 421)
            {
                bOnColorAngleSetNotification = true;
            }
            else if (unEvent_ID == 456)
            {
                // This event carries a sub-ID in nUI_Event_Done_ID that picks which setting-done
                // flag to raise. A sub-ID not listed sets nothing.
                if (mParamScanListener.nUI_Event_Done_ID == 2)
                {
                    bOnThihSetNotification = true;
                }
                else if (mParamScanListener.nUI_Event_Done_ID == 3)
                {
                    bOnNeedleEnhanceSetNotification = true;
                }
                else if (mParamScanListener.nUI_Event_Done_ID == 4)
                {
                    bOnMultiFocusSetNotification = true;
                }
                else if (mParamScanListener.nUI_Event_Done_ID == 1)
                {
                    bOnSpatialCompoundSetNotification = true;
                }
                else if (mParamScanListener.nUI_Event_Done_ID == 6)
                {
                    bOnMultiFocusPointSetNotification = true;
                }
                else if (mParamScanListener.nUI_Event_Done_ID == 5)
                {
                    bOnViewExtensionSetNotification = true;
                }
            }
            else if (unEvent_ID == 461)
            {
                bOnColorMapChangeNotification = true;
            }
            else if (unEvent_ID == 460)
            {
                // The depth limit is read back from the library when the event arrives and kept in
                // a static field for later depth checks.
                float nDepth_limit_by_view_extension = LibManager.libDalvovikGetParam(0, 55); // unit cm
                depthLimitByViewExtension = nDepth_limit_by_view_extension;
                Console.WriteLine("depthLimitByViewExtension = " + depthLimitByViewExtension);
            }
            else if (unEvent_ID == 465)
            {
                float nDepth_limit_by_SCI = LibManager.libDalvovikGetParam(0, 85);  // unit cm
                depthLimitBySCI = nDepth_limit_by_SCI;
                Console.WriteLine("depthLimitBySCI = " + depthLimitBySCI);
            }
            else if (unEvent_ID == 459)
            {
                bOnPWDuplexUpdateNotification = true;
                // The library value is truncated to int and handed to UsImageView as the selected
                // PW duplex frame.
                float focusSetting_last = LibManager.libDalvovikGetParam(0, 52);
                UsImageView.SetBPWDuplexFrameSelected((int)focusSetting_last);
            }
            else if (unEvent_ID == 457)
            {
                bOnReconnectEndNotification = true;
            }
            else if (unEvent_ID == 463)
            {
                switchDualProbeType = true;
            }
            else if(unEvent_ID == 458)
            {
                bOnAutoIQAdjustNotification = true;
            }
        }

        /// <summary>
        /// Native info callback. It copies the struct into a static field and sets flags for
        /// battery, overheat, freeze button and G-sensor events. Key presses are passed to the form
        /// on its UI thread.
        /// </summary>
        public static void InfoListenerCallBackFunction(System.IntPtr PtrParamInfoListener, uint unEvent_ID)
        {
            mParamInfoListener = (Listener.ParamInfoListener)Marshal.PtrToStructure(PtrParamInfoListener, typeof(ParamInfoListener));

            if (unEvent_ID == 200)
            {
                bOnBatteryLevelTooLowNotification = true;
                Console.WriteLine("Listner.ON_BATTERY_LEVEL_TOO_LOW_ERROR");
            }
            else if (unEvent_ID == 201)
            {
                bOnOverHeatNotification = true;
                Console.WriteLine("Listner.ON_TEMPERATURE_OVERHEAT_ERROR");
            }
            else if (unEvent_ID == 203)
            {
                bOnFreezeButtonPressedNotification = true;
                Console.WriteLine("Listner.ON_BUTTON_PRESSED");
            }
            else if (unEvent_ID == 205)
            {
                // The G-sensor value is stored before the flag is set, so a reader that sees the
                // flag also finds the new value.
                nGsensorFreeze = mParamInfoListener.uchNewGSensor;

                bOnGsensorReceiveNotification = true;

                Console.WriteLine("Listner.ON_GSENSOR_RECEIVE with Gsensor = {0}", mParamInfoListener.uchNewGSensor);
            }
            else if (unEvent_ID == 206)
            {
                Console.WriteLine("Listner.ON_KEY_PRESSED with keyId = {0}", mParamInfoListener.keyId);
                // The form is checked for null and disposal first, because BeginInvoke needs a
                // live window handle. BeginInvoke queues OnKeyPressed on the form's thread and
                // returns without waiting.
                if (DeviceConnActivity.mMainActivity2 != null && !DeviceConnActivity.mMainActivity2.IsDisposed)
                {
                    DeviceConnActivity.mMainActivity2.BeginInvoke((System.Action)(() =>
                    {
                        DeviceConnActivity.mMainActivity2.OnKeyPressed(mParamInfoListener.keyId);
                    }));
                }
            }
        }

        /// <summary>
        /// Clicking again while the share view is open does nothing. Otherwise sharing opens only
        /// when the streaming gate returns OK, and any other result becomes a toast message.
        /// </summary>
        private void pictureBox_cast_Click(object sender, EventArgs e)
        {
            if (mShareScreenView.Visible == true)
            {
                return;
            }

            StreamingGateResult gate = StreamingGate.CanStartSharing(UltrasoundScreenShareHost.Instance);
            if (gate != StreamingGateResult.OK)
            {
                AddToastLabel(UltrasoundScreenShareHost.GetStreamingGateToastMessage(gate));
                return;
            }

            mShareScreenView.Open();
        }

        /// <summary>
        /// Shows the active cast icon once sharing has started.
        /// </summary>
        private void ScreenShare_Started()
        {
            this.pictureBox_cast.BackgroundImage = Properties.Resources.icon_cast_active;
        }

        /// <summary>
        /// Shows the idle cast icon once sharing has stopped.
        /// </summary>
        private void ScreenShare_Stopped()
        {
            this.pictureBox_cast.BackgroundImage = Properties.Resources.icon_cast_idle;
        }

        /// <summary>
        /// Makes the cast icon match settings and state. The setting defaults to "1", so a missing
        /// entry counts as allowed, and the icon is hidden whenever USB connection is selected.
        /// </summary>
        private void SyncCastIconState()
        {
            bool broadcastAllowed = SharedPreferences.prefs.ReadXML("SCREEN_SHARE_BROADCAST_ALLOWED", "1",
                                                                    SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            pictureBox_cast.Visible = !DeviceConnActivity.bWindows_USB_select && broadcastAllowed;
            // The icon image comes from ScreenShareManager.IsSharing, so it is correct even if a
            // start or stop callback was missed while the icon was hidden.
            pictureBox_cast.BackgroundImage = ScreenShareManager.IsSharing ? Properties.Resources.icon_cast_active
                                                                           : Properties.Resources.icon_cast_idle;
        }

        /// <summary>
        /// Ignored while a video is being made. Otherwise the menu's visibility is toggled, and
        /// isMenuOn is set true when the menu is hidden and false when it is shown.
        /// </summary>
        private void pictureBox_icon_menu_Click(object sender, EventArgs e)
        {
            if (isMakingVideo == true)
            {
                return;
            }

            if (MenuView.Visible == true)
            {
                isMenuOn = true;
                MenuView.Visible = false;
            }
            else
            {
                isMenuOn = false;
                MenuView.Visible = true;
                MenuView.BringToFront();
            }

        }

    }
}
