/*
 * Shows a live camera feed and decodes a barcode or QR code from it on a background thread, then
 * returns the text to a calling form and closes. OnLoad lists the camera devices in the combo box;
 * selecting an entry starts that camera, whose NewFrame handler clones each frame for display and,
 * when the slot is empty, into currentBitmapForDecoding. The decoding thread started in the
 * constructor polls that shared slot, disposes and clears it, and posts any result to ShowResult
 * on the UI thread. ShowResult writes the text into the patient model or the callback, then
 * timer_decode runs the cancel path: stop the thread, unhook the camera, resume the caller, close
 * after timer_Delay. WM_SIZING handling keeps the window at the aspect ratio captured at Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Ultrasound.Model;
using Ultrasound.Properties;
using ZXing;
using AForge.Video.DirectShow;
using Ultrasound.Tools;
using AForgeDemo;

namespace Ultrasound {
    public partial class QRScan : Form {
        /// <summary>
        /// Field order matches the Win32 RECT that the WM_SIZING lParam points to, which
        /// Marshal.PtrToStructure and StructureToPtr rely on.
        /// </summary>
        public struct RECT {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Form returned to after scanning; label_cancel_Click does nothing while it is null, and
        /// timer_decode_Tick goes through that same method.
        /// </summary>
        private Form mCallingForm = null;
        /// <summary>
        /// Set only by timer_Delay_Tick just before Close, so QRScan_FormClosed can tell a normal
        /// return from the user closing the window, which requests an application exit.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        private bool isActivityLoaded = false;
        Tools.ResizeControl mResizeControl = new Tools.ResizeControl();
        /// <summary>
        /// Design-time font sizes keyed by control name, so InitialResize scales from the original
        /// sizes.
        /// </summary>
        Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();

        /// <summary>
        /// WM_SIZING arrives while a border is dragged; the WMSZ values are the edge codes passed
        /// in wParam.
        /// </summary>
        private const int WM_SIZING = 0x214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        /// <summary>
        /// One-shot flag set by SkipResumeCallingForm; SwitchToNextForm consumes it and resets it
        /// to false.
        /// </summary>
        private bool _skipResumeCallingForm = false;

        /// <summary>
        /// Selects which pm_temp field ShowResult fills with the decoded text.
        /// </summary>
        string mPaitent_model_item_name = "";
        PatientModel pm_temp = new PatientModel();

        public Action<string> ResultHandler;

        /// <summary>
        /// Form width and height recorded in QRScan_Load; they are the base for the aspect ratio in
        /// WndProc and for the scale factors in QRScan_Resize, which skips scaling while they are
        /// still zero.
        /// </summary>
        private float X;
        private float Y;
        private float newScale;
        private float newScaleX;
        private float newScaleY;

        private readonly CameraDevices camDevices;
        /// <summary>
        /// Single-slot handoff: the camera thread fills it only when null, and the decoding thread
        /// disposes and nulls it after each decode attempt, so frames arriving while it is full are
        /// shown but not decoded.
        /// </summary>
        private Bitmap currentBitmapForDecoding;
        private readonly Thread decodingThread;
        private Result currentResult;
        private readonly Pen resultRectPen;

        /// <summary>
        /// Shutdown ends the decode loop; pause starts signaled so the loop runs, and both shutdown
        /// paths set it so a paused thread can reach the exit check.
        /// </summary>
        private ManualResetEvent _shutdownEvent = new ManualResetEvent(false);
        private ManualResetEvent _pauseEvent = new ManualResetEvent(true);

        /// <summary>
        /// Only the first decoded result is processed, since the decoding thread can post several
        /// before the form closes.
        /// </summary>
        private bool _resultHandled = false;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams ret = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the window and its children
                // double-buffered, reducing flicker while video frames redraw and the window
                // resizes.
                ret.ExStyle |= 0x02000000;
                return ret;
            }
        }

        public QRScan() {
            InitializeComponent();

            // onlyForALF update icon_Zentatro, title & company_name
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                // The icon path is relative to the working directory; File.OpenRead throws if the
                // file is absent.
                using (FileStream iconStream = File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico"))
                {
                    this.Icon = new Icon(iconStream);
                }
                this.Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream iconStream = File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    this.Icon = new Icon(iconStream);
                }
                this.Text = "Zentatro";
                label_company.Text = Resources.about_company_ALF;
            } else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream iconStream = File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    this.Icon = new Icon(iconStream);
                }
                this.Text = "Quaviza";
                label_company.Text = "Quaviza";
            }

            // Kept at zero until Load so early Resize events do not scale against a zero base.
            X = 0;
            Y = 0;
            newScaleX = 0;
            newScaleY = 0;
            newScale = 0;

            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The decoding thread starts before any camera is chosen and idles while the slot is
            // null; as a foreground thread it keeps the process alive until _shutdownEvent is set.
            this.camDevices = new CameraDevices();
            this.decodingThread = new Thread(this.DecodeBarcode);
            this.decodingThread.Start();
            this.resultRectPen = new Pen(Color.Green, 10);

            comboBox_camera_input.Items.Clear();

        }

        /// <summary>
        /// Used when the scanned text is to be written into a patient field; ShowResult compares
        /// the item name to pick it.
        /// </summary>
        public QRScan(Form callingForm, string paitent_model_item_name, PatientModel pm_temp):this() {
            mCallingForm = callingForm;
            mPaitent_model_item_name = paitent_model_item_name;
            this.pm_temp = pm_temp;
        }
        /// <summary>
        /// Used when the caller wants the decoded text through a callback instead of the patient
        /// model.
        /// </summary>
        public QRScan(Form callingForm, Action<string> resultHandler) : this() {
            mCallingForm = callingForm;
            ResultHandler = resultHandler;
        }

        /// <summary>
        /// Order matters: fonts must be recorded before InitialResize, which indexes
        /// mDictionaryFont by control name, and SetTag runs last so the resize helper stores the
        /// already-scaled layout.
        /// </summary>
        private void QRScan_Load(object sender, EventArgs e) {
            X = this.Width;
            Y = this.Height;
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout();
            mResizeControl.SetTag(this);
        }

        /// <summary>
        /// Restores the window state, size and position shared between forms through
        /// InitFormPosScaleControl, then re-places the labels.
        /// </summary>
        public void FormInitialize() {

            int curr_form_style = InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE);
            if (curr_form_style == (int)FormWindowState.Maximized) {
                this.WindowState = FormWindowState.Maximized;
            } else {
                int curr_width = InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH);
                int curr_height = InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT);
                int curr_pos_x = InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X);
                int curr_pos_y = InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y);
                this.WindowState = FormWindowState.Normal;
                this.Size = new Size(curr_width, curr_height);
                this.Location = new Point(curr_pos_x, curr_pos_y);
            }
            InitialLayout();
        }

        /// <summary>
        /// Recurses into child controls; when two controls share a name, the first size recorded is
        /// kept.
        /// </summary>
        public void InitialRecordFontSize(Control cons) {
            foreach (Control ctl in cons.Controls) {
                if (!mDictionaryFont.ContainsKey(ctl.Name)) {
                    mDictionaryFont.Add(ctl.Name, ctl.Font.Size);
                }
                if (ctl.Controls.Count > 0) {
                    InitialRecordFontSize(ctl);
                }
            }
        }
        /// <summary>
        /// Every font is rescaled by the vertical factor and forced to bold pixel units, e.g. 24.75
        /// × 1.5 = 37.125 px. pictureBox_camera_img is anchored on all four sides, matches none of
        /// the branches, and keeps its designer size and position here.
        /// </summary>
        public void InitialResize(Control cons) {

            foreach (Control ctl in cons.Controls) {
                float value = mDictionaryFont[ctl.Name] * (ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING));
                ctl.Font = new Font(ctl.Font.FontFamily, value, FontStyle.Bold, GraphicsUnit.Pixel);

                if (ctl.Name.ToString() == "pictureBox_loading") {
                    ctl.Size = new Size((int)(ctl.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(ctl.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                } else if (ctl.Anchor == (AnchorStyles.Top | AnchorStyles.Left)) {//依左上Anchor
                    ctl.Location = new Point((int)(ctl.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),(int)(ctl.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    ctl.Size = new Size((int)(ctl.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),(int)(ctl.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                } else if (ctl.Anchor == (AnchorStyles.Top | AnchorStyles.Right)) {//依右上Anchor
                    ctl.Size = new Size((int)(ctl.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(ctl.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                } else if (ctl.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left)) {//依左下Anchor
                    ctl.Size = new Size((int)(ctl.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(ctl.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                if (ctl.Controls.Count > 0) {//如果底下還有控制項
                    InitialResize(ctl);
                }
            }
        }

        /// <summary>
        /// With the picture at (400,150) sized 800×600, the cancel label lands at x = 400+800+20 =
        /// 1220 and y = 750−32 = 718, its bottom aligned by label_company's height; the company
        /// label is centred on the form width, 20 px below the picture.
        /// </summary>
        public void InitialLayout() {
            int x_location = 0;
            int y_location = 0;

            x_location = pictureBox_camera_img.Location.X + pictureBox_camera_img.Width + 20;
            y_location = pictureBox_camera_img.Location.Y + pictureBox_camera_img.Height - label_company.Height;
            label_cancel.Location = new Point(x_location, y_location);

            x_location = (int)((this.Width - label_company.Width) / 2);
            y_location = pictureBox_camera_img.Location.Y + pictureBox_camera_img.Height + 20;
            label_company.Location = new Point(x_location, y_location);
        }

        /// <summary>
        /// Rewrites the rectangle Windows proposes so the window keeps the X:Y ratio: side edges
        /// and the bottom-right corner (8) let height follow width, top and bottom edges let width
        /// follow height, and other corners are written back unchanged. E.g. X=1600, Y=900, right
        /// edge dragged to 2000 wide: scale 1.25, height 1125. Returning 1 without calling the base
        /// tells Windows the rectangle was handled.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if (m.Msg == WM_SIZING) {
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int nWndWidth = rc.Right - rc.Left;
                int nWndHeight = rc.Bottom - rc.Top;
                int nnn = nWndWidth > nWndHeight ? nWndWidth : nWndHeight;

                float nRatio = X / Y;// width / height
                this.newScaleX = nWndWidth / X;
                this.newScaleY = nWndHeight / Y;

                switch (m.WParam.ToInt32()) {
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT: {
                        this.newScale = this.newScaleX;
                        rc.Bottom = rc.Top + (int)(this.Y * this.newScale);
                        rc.Right = rc.Left + nWndWidth;
                        break;
                    }

                    case WMSZ_TOP:
                    case WMSZ_BOTTOM: {
                        this.newScale = this.newScaleY;
                        rc.Bottom = rc.Top + nWndHeight;
                        rc.Right = rc.Left + (int)(this.X * this.newScale);
                        break;
                    }

                    case 8: {//右下
                        this.newScale = this.newScaleX;
                        rc.Bottom = rc.Top + (int)(this.Y * this.newScale);
                        rc.Right = rc.Left + nWndWidth;
                        break;
                    }
                }
                Marshal.StructureToPtr(rc, m.LParam, false);
                m.Result = new IntPtr(1);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Passes width and height ratios relative to the size recorded at Load to the resize
        /// helper.
        /// </summary>
        private void QRScan_Resize(object sender, EventArgs e) {
            this.SuspendLayout();
            if (isActivityLoaded) {
                mResizeControl.SetTag(this);
            }
            if (X > 0 && Y > 0) {
                mResizeControl.SetControls((this.Width / X),
                                       (this.Height / Y),
                                       this);
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// Layout stays suspended from the start of a drag until ResizeEnd resumes it.
        /// </summary>
        private void QRScan_ResizeBegin(object sender, EventArgs e) {
            this.SuspendLayout();

        }
        private void QRScan_ResizeEnd(object sender, EventArgs e) {
            this.ResumeLayout();
        }

        /// <summary>
        /// base.OnLoad raises Load first, so scaling runs before the devices are listed; selecting
        /// index 0 fires SelectedIndexChanged, which starts the camera.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            LoadDevicesToCombobox();
        }

        /// <summary>
        /// Join blocks the UI thread until the decode loop exits, up to one 200 ms sleep; the
        /// thread posts results with BeginInvoke, so it never waits on the blocked UI thread. The
        /// frame handler is removed before SignalToStop so no further frames reach the closing
        /// form.
        /// </summary>
        private void label_cancel_Click(object sender, EventArgs e) {
            if (mCallingForm != null) {
                this._shutdownEvent.Set();

                this._pauseEvent.Set(); // if paused, resume it
                this.decodingThread.Join(); // wait for the thread to exit

                if (this.camDevices.Current != null) {
                    this.camDevices.Current.NewFrame -= this.Current_NewFrame;
                    if (this.camDevices.Current.IsRunning) {
                        this.camDevices.Current.SignalToStop();
                    }
                }

                SwitchToNextForm(mCallingForm);

            }
        }

        /// <summary>
        /// Saves this window's geometry for the next form, lets the caller resume if it implements
        /// IReturnToParentForm unless skipping was requested, then closes through timer_Delay 500
        /// ms later.
        /// </summary>
        public void SwitchToNextForm(Form nextForm) {
            InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

            if (!_skipResumeCallingForm)
            {
                Ultrasound.Utils.IReturnToParentForm returnHandler = nextForm as Ultrasound.Utils.IReturnToParentForm;
                if (returnHandler != null)
                    returnHandler.ResumeFromChildForm();
            }
            else
                _skipResumeCallingForm = false;

            this.Invalidate();

            this.timer_Delay.Enabled = true;
            this.timer_Delay.Start();
        }

        /// <summary>
        /// The flag is set before Close so QRScan_FormClosed does not treat this as an application
        /// exit.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e) {
            this.timer_Delay.Stop();
            this.isSwitchingFormClosed = true;
            Ultrasound.Utils.ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        private void QRScan_FormClosed(object sender, FormClosedEventArgs e) {
            if (!this.isSwitchingFormClosed) {
                Ultrasound.Utils.AppExit.RequestExit();
            }
        }

        /// <summary>
        /// Second shutdown path for closing by other means; after the cancel path has run, Join
        /// returns at once on the finished thread and removing the absent handler has no effect.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!e.Cancel)
            {
                this._shutdownEvent.Set();

                this._pauseEvent.Set(); // if paused, resume it
                this.decodingThread.Join(); // wait for the thread to exit

                if (this.camDevices.Current != null)
                {
                    this.camDevices.Current.NewFrame -= this.Current_NewFrame;
                    if (this.camDevices.Current.IsRunning)
                    {
                        this.camDevices.Current.SignalToStop();
                    }
                }
            }
        }

        /// <summary>
        /// ToString supplies the combo box text; Index maps the entry back to camDevices.Devices.
        /// </summary>
        private struct Device {
            public override string ToString() {
                return Name;
            }

            public int Index;
            public string Name;
        }

        /// <summary>
        /// With no devices, nothing is selected and no camera starts.
        /// </summary>
        private void LoadDevicesToCombobox() {
            comboBox_camera_input.Items.Clear();
            for (var i = 0; i < this.camDevices.Devices.Count; i++) {
                this.comboBox_camera_input.Items.Add(new Device {
                    Index = i,
                    Name = this.camDevices.Devices[i].Name
                });
            }
            if (this.comboBox_camera_input.Items.Count > 0) {
                this.comboBox_camera_input.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The previous camera is unhooked and told to stop before the selected one is started and
        /// subscribed.
        /// </summary>
        private void comboBox_camera_input_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.camDevices.Current != null) {
                this.camDevices.Current.NewFrame -= this.Current_NewFrame;
                if (this.camDevices.Current.IsRunning) {
                    this.camDevices.Current.SignalToStop();
                }
            }
            this.camDevices.SelectCamera(((Device)this.comboBox_camera_input.SelectedItem).Index);
            this.camDevices.Current.NewFrame += this.Current_NewFrame;
            this.camDevices.Current.Start();
        }

        /// <summary>
        /// Runs on the camera thread. Two separate clones are made so the decoder and the picture
        /// box each own and dispose their own bitmap.
        /// </summary>
        private void Current_NewFrame(object sender, AForge.Video.NewFrameEventArgs eventArgs) {
            if (this.IsDisposed)
                return;

            try
            {
                if (this.currentBitmapForDecoding == null)
                    this.currentBitmapForDecoding = (Bitmap)eventArgs.Frame.Clone();

                // Sometimes form closed but this.Invoke happened later, so we need calling form still existing to synchronization.
                // And main thread must still open to invoke.
                Invoke(new Action<Bitmap>(ShowFrame), eventArgs.Frame.Clone());
            }
            catch (ObjectDisposedException)
            {
                return;
            }
        }

        /// <summary>
        /// The mirrored frame replaces the old image before the old one is disposed, so the picture
        /// box never holds a disposed bitmap.
        /// </summary>
        void ShowFrame(Bitmap frame)
        {
            // for some device, we need invert the camera image
            frame.RotateFlip(RotateFlipType.RotateNoneFlipX);
            Image oldFrame = this.pictureBox_camera_img.Image;
            this.pictureBox_camera_img.Image = frame;
            if (oldFrame != null)
                oldFrame.Dispose();

        }

        /// <summary>
        /// The loop checks shutdown only after the sleep and the pause wait, so it makes at least
        /// one pass and exits within about 200 ms of the signal.
        /// </summary>
        private void DecodeBarcode() {
            var reader = new BarcodeReader();

            do {
                if (this.currentBitmapForDecoding != null) {
                    var result = reader.Decode(this.currentBitmapForDecoding);
                    if (result != null) {
                        // notify main thread to show result and draw result point
                        BeginInvoke(new Action<Result>(ShowResult), result);
                    }
                    this.currentBitmapForDecoding.Dispose();
                    this.currentBitmapForDecoding = null;
                }

                // dump some cpu time because don't need to decode too fast
                Thread.Sleep(200);

                this._pauseEvent.WaitOne(); // if paused, wait inside this loop until resumed
            } while (!this._shutdownEvent.WaitOne(0));
        }

        /// <summary>
        /// Runs on the UI thread via BeginInvoke; results arriving after the first or after
        /// shutdown are ignored.
        /// </summary>
        private void ShowResult(Result result) {
            if (_resultHandled || this._shutdownEvent.WaitOne(0))
                return;
            _resultHandled = true;

            this.currentResult = result;

            if (mPaitent_model_item_name == Resources.p_mrn){
                pm_temp.set_MRNQRCode(result.Text);
            }else if (mPaitent_model_item_name == "ACCESSION_NUM"){
                pm_temp.set_accessionNumberQRCode(result.Text);
            }

            if (ResultHandler != null)
            {
                ResultHandler(result.Text);
            }

            // timer_decode waits 500 ms, runs the cancel path, and timer_Delay adds another 500
            // ms, so the form closes about one second after a successful scan.
            this.timer_decode.Enabled = true;
            this.timer_decode.Start();
        }

        /// <summary>
        /// Lets the caller suppress the single ResumeFromChildForm call made by the next
        /// SwitchToNextForm.
        /// </summary>
        public void SkipResumeCallingForm()
        {
            _skipResumeCallingForm = true;
        }

        /// <summary>
        /// Reuses the cancel path to stop decoding and return to the calling form once a result has
        /// been handled.
        /// </summary>
        private void timer_decode_Tick(object sender, EventArgs e) {
            this.label_cancel_Click(this, EventArgs.Empty);
            this.timer_decode.Stop();
            this.timer_decode.Enabled = false;
        }
    }
}
