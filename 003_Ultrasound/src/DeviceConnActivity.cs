/*
 * Lists the probes found by a WiFi scan and connects to the one the user clicks. A new exam form
 * is opened before the connection starts, and the home page hides itself shortly afterwards. The
 * native library reports its progress through a static callback on its own thread, and that
 * callback only queues event ids. A UI timer later takes those events off the queue and drives the
 * rest: the 5 GHz recommendation, the FPGA update dialogs and the error alerts. Static fields
 * carry the connection, preset and patient state that the other forms read, and any child form
 * returns control through ResumeFromChildForm.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using Ultrasound.CustomView;
using Ultrasound.CustomView.FPGA_Update;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Sources.UI;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
    /// <summary>
    /// Home page: sets up the app's state, lists the probes found by the WiFi scan and connects to
    /// the one clicked. Each exam runs in a new MainActivity2, which hands control back through
    /// ResumeFromChildForm when the exam ends.
    /// </summary>
    public partial class DeviceConnActivity : Form, IReturnToParentForm
    {
        #region Shared state

        /// <summary>
        /// Set once, when the type is first used, from the native library's version string.
        /// </summary>
        public static string ProbeAPIVersion = GetProbeAPIVersion();
        /// <summary>
        /// updatePatientId assigns this only when a record exists, so it keeps its old value when
        /// none is found.
        /// </summary>
        public static PatientModel curPM;
        /// <summary>
        /// Export folder, read again by UpdateDBDestDir on construction and each time the home page
        /// is shown again.
        /// </summary>
        public static string DBDestDir;
        public static bool isScanMode = false;
        /// <summary>
        /// When true, ForceDisconnectProbeAndWiFi stops the library but stays on the current WiFi
        /// network.
        /// </summary>
        public static bool bWindows_USB_select = false;
        /// <summary>
        /// Signal icon index (1-5) of the probe item that was last clicked, recorded by
        /// ConnectToProbe.
        /// </summary>
        public static int WiFi_Strength_Range_Record = 0;
        /// <summary>
        /// SSID that the library reports right after joining; IsConnectedToProbeWiFi compares
        /// against it, and a forced disconnect clears it to empty.
        /// </summary>
        public static string currConnectedSSID = "";
        /// <summary>
        /// Replaced on every ConnectProbe, so it always refers to the most recently opened exam
        /// form.
        /// </summary>
        public static MainActivity2 mMainActivity2;
        /// <summary>
        /// The newest home page; timer_system_event_Tick compares it with this instance so that
        /// only one page handles the events.
        /// </summary>
        public static Form HomePageActivity;
        public static int versionCode = 0;
        public static AppCenterSavedData appCenterSavedData = new AppCenterSavedData();

        /// <summary>
        /// ConnectToProbe clears this flag when the clicked SSID differs from restoreSSID.
        /// </summary>
        public static bool restorePresetOnNextConnect = false;
        public static string restoreSSID = "";
        public static string currentDefaultPreset;
        public static int currentDefaultPresetSetID;
        public static bool isDefault_Preset_Initial = true;
        public static string Default_PresetName;
        public static int Default_PresetSetID;
        public static int restoreSettingId;
        public static int restorePartId;
        public static int restoreDefpart;
        public static int restoreMode;
        public static string restorePresetTitle;

        #endregion

        // System events arrive on the library's thread; the home page handles them on its UI timer.
        private static ConcurrentQueue<uint> mSystemEventQueue = new ConcurrentQueue<uint>();
        /// <summary>
        /// Holds the parameter block of the most recent callback; the tick reads it while handling
        /// whichever queued event it is on.
        /// </summary>
        private static Listener.ParamSystemListener mParamSystemListener;
        /// <summary>
        /// Static, so the WiFi library is set up only once per process, even across home pages; it
        /// is set only after setup reports success.
        /// </summary>
        private static bool bProbeWiFiInfoInitialized = false;

        /// <summary>
        /// Set by ResumeFromChildForm so that a pending timer_Delay_no_close tick does not hide the
        /// page that just came back.
        /// </summary>
        private bool _resumefromchildform = false;
        private bool isActivityLoaded = false;
        /// <summary>
        /// Form size at Load; Resize scales relative to it. Both stay 0 until Load, so a Resize
        /// before then skips the scaling.
        /// </summary>
        private float X, Y;
        /// <summary>
        /// 0 = idle, 1 = waiting for WiFi setup, 2 = waiting for the scan result; any value other
        /// than 0 blocks StartWiFiScan.
        /// </summary>
        private int mWiFiScanStep = 0;
        private int mWiFiScanWaitCount = 0;
        /// <summary>
        /// Number of timer_scan_wifi ticks with a zero scan result before the list is shown anyway.
        /// </summary>
        private const int WIFI_SCAN_WAIT_COUNT = 20;
        private ResizeControl mResizeControl = new ResizeControl();
        /// <summary>
        /// Designer font size per control Name; controls that share a name share the first size
        /// recorded.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();

        /// <summary>
        /// The two settings forms are created on first use and reused until they are disposed; the
        /// QR form is new on every click.
        /// </summary>
        private UserSettingsActivity mUserSettingsActivity;
        private SystemSettingActivity mSystemSettingActivity;
        private QRScan mQRScan;

        /// <summary>
        /// The overlay views below are added to Controls and hidden in the constructor, then shown
        /// by events.
        /// </summary>
        private DeviceConnSettingView mDeviceConnSettingView = new DeviceConnSettingView();
        private PasswordDialogView mPasswordDialogView = new PasswordDialogView();
        private AlertConnRetryFail mAlertConnRetryFail = new AlertConnRetryFail();
        private ErrorAlertDisconnectionUI mErrorAlertDisconnectionUI = new ErrorAlertDisconnectionUI();
        private LocationDisabledAlertView mLocationDisabledAlertView = new LocationDisabledAlertView();
        private RecommendChange5GChannelAlert mRecommendChange5GChannelAlert = new RecommendChange5GChannelAlert();
        private FPGAUpdatingAlertView mFPGAUpdatingAlertView = new FPGAUpdatingAlertView();
        private FPGAUpdating mFPGAUpdating = new FPGAUpdating();

        public DeviceConnActivity()
        {
            // The settings file is opened first: everything below reads it.
            SharedPreferences.prefs = new SharedPreferences();
            // Init appends to its lists, so only the first home page of the process runs it.
            if (HomePageActivity == null)
            {
                AppConfigManager.Instance.Init();
            }
            LanguageManager.InitializeLanguage();

            // Runs after the settings and language setup above.
            InitializeComponent();

            // Branding: the icon and title are chosen by the API key; any other key keeps the
            // designer's icon and title.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (FileStream fs = File.OpenRead(@".\Resource\SONO USG\icon_ZENMERIO.ico"))
                {
                    this.Icon = new Icon(fs);
                }
                this.Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream fs = File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    this.Icon = new Icon(fs);
                }
                this.Text = "Quaviza";
            }

            // Kept at zero until Load records the real size, so Resize does not scale against a
            // missing base size.
            X = 0; Y = 0;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Reads the settings file, so it must follow the creation of SharedPreferences.prefs
            // above.
            UpdateDBDestDir();
            updatePatientId();
            // From here on, this page receives the system events and the updates from
            // ForceDisconnectProbeAndWiFi.
            HomePageActivity = this;

            #region Add CustomView
            Controls.Add(mDeviceConnSettingView);
            mDeviceConnSettingView.eventDeviceConnSettingTutorialHandler += new DeviceConnSettingView.DeviceConnSettingTutorialHandler(DeviceConnSettingView_Tutorial);
            mDeviceConnSettingView.eventDeviceConnSettingUserHandler += new DeviceConnSettingView.DeviceConnSettingUserHandler(DeviceConnSettingView_User);

            Controls.Add(mPasswordDialogView);
            mPasswordDialogView.eventPasswordDialogViewHandler += new PasswordDialogView.PasswordDialogViewHandler(PasswordDialogView_Confirm);

            Controls.Add(mAlertConnRetryFail);
            Controls.Add(mErrorAlertDisconnectionUI);

            Controls.Add(mLocationDisabledAlertView);
            mLocationDisabledAlertView.eventLocationDisabledAlertViewClickedGoSettingHandler += new LocationDisabledAlertView.LocationDisabledAlertViewClickedGoSettingHandler(LocationDisabledAlertView_GoSetting);
            mLocationDisabledAlertView.eventLocationDisabledAlertViewClickedExitAppHandler += new LocationDisabledAlertView.LocationDisabledAlertViewClickedExitAppHandler(AppExit.RequestExit);

            Controls.Add(mRecommendChange5GChannelAlert);
            mRecommendChange5GChannelAlert.eventSwitchTo5GSwitchHandler += new RecommendChange5GChannelAlert.SwitchTo5GSwitchHandler(RecommendChange5GChannelAlert_Switch);
            mRecommendChange5GChannelAlert.eventSwitchTo5GPassHandler += new RecommendChange5GChannelAlert.SwitchTo5GPassHandler(ConnectProbe);

            Controls.Add(mFPGAUpdatingAlertView);
            mFPGAUpdatingAlertView.eventFPGAUpdatingAlertViewHandler += new FPGAUpdatingAlertView.FPGAUpdatingAlertViewHandler(FPGAUpdatingAlertView_StartUpdate);
            Controls.Add(mFPGAUpdating);
            mFPGAUpdating.eventFPGAUpdatingResultHandler += new FPGAUpdating.FPGAUpdatingResultHandler(FPGAUpdating_Result);

            // Every overlay starts hidden and above the designer's controls; events and clicks
            // show them later.
            foreach (Control view in new Control[] { mDeviceConnSettingView, mPasswordDialogView, mAlertConnRetryFail, mErrorAlertDisconnectionUI,
                                                     mLocationDisabledAlertView, mRecommendChange5GChannelAlert, mFPGAUpdatingAlertView, mFPGAUpdating })
            {
                view.Visible = false;
                view.BringToFront();
            }
            #endregion
        }

        /// <summary>
        /// The native call returns a pointer to an ANSI string, which is copied into a managed
        /// string.
        /// </summary>
        private static unsafe string GetProbeAPIVersion()
        {
            return Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetProbeAPIVersion());
        }

        #region Form events

        /// <summary>
        /// The order matters: the font sizes are recorded before InitialResize reads them, and the
        /// size stored in X and Y becomes the base for every later Resize ratio.
        /// </summary>
        private void DeviceConnActivity_Load(object sender, EventArgs e)
        {
            X = this.Width;
            Y = this.Height;
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout();
            mResizeControl.SetTag(this);
            isActivityLoaded = true;

            // The first probe scan starts once the layout is ready.
            StartWiFiScan();
        }

        /// <summary>
        /// Whenever the home page comes back on screen, the export folder is read again (the user
        /// settings may have changed it) and the probe list is scanned again.
        /// </summary>
        private void DeviceConnActivity_VisibleChanged(object sender, EventArgs e)
        {
            // isActivityLoaded keeps this handler from scanning before Load, which starts the
            // first scan itself.
            if (this.Visible && isActivityLoaded)
            {
                UpdateDBDestDir();
                StartWiFiScan();
            }
        }

        private void DeviceConnActivity_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (isActivityLoaded)
            {
                mResizeControl.SetTag(this);
            }
            // The ratio is the current size over the load-time size; for example, at 1600 px wide
            // against 800 at Load the controls get a width factor of 2.
            if (X > 0 && Y > 0)
            {
                mResizeControl.SetControls(this.Width / X, this.Height / Y, this);
            }
            this.ResumeLayout();

            // The explicit proportional layout is applied after the generic scaling, so its sizes
            // take precedence.
            InitialLayout();
        }

        private void DeviceConnActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The home page is only ever hidden when switching; closing it leaves the app.
            AppExit.RequestExit();
        }

        #endregion

        #region Layout

        /// <summary>
        /// Recursive walk that records each name only once, so a second call cannot overwrite the
        /// designer sizes that later rescaling starts from.
        /// </summary>
        public void InitialRecordFontSize(Control cons)
        {
            foreach (Control ctrl in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(ctrl.Name))
                {
                    mDictionaryFont.Add(ctrl.Name, ctrl.Font.Size);
                }

                if (ctrl.Controls.Count > 0)
                {
                    InitialRecordFontSize(ctrl);
                }
            }
        }

        public void InitialResize(Control cons)
        {
            foreach (Control ctrl in cons.Controls)
            {
                // Designer size times the vertical screen factor, in pixels and bold; for example,
                // 20 × 1.5 gives a 30 px font.
                float ctrlFont = mDictionaryFont[ctrl.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                ctrl.Font = new Font(ctrl.Font.FontFamily, ctrlFont, FontStyle.Bold, GraphicsUnit.Pixel);

                if (ctrl.Controls.Count > 0)
                {
                    InitialResize(ctrl);
                }
            }
        }

        /// <summary>
        /// Sizes everything as fractions of the current form size; called from Load and after every
        /// Resize.
        /// </summary>
        public void InitialLayout()
        {
            // For example, a form 1000 px tall gets a 100 px top bar.
            panel_top_bar.Size = new Size(this.Width, this.Height / 10);
            panel_top_bar.Location = new Point(0, 0);

            pictureBox_Green_Line.Size = new Size(this.Width, 2);
            pictureBox_Green_Line.Location = new Point(0, panel_top_bar.Height - 2);

            // The logo is three bar-heights wide and 60% of the bar tall, centred vertically in
            // the bar.
            pictureBox_logo.Size = new Size(panel_top_bar.Height * 3, panel_top_bar.Height * 6 / 10);
            pictureBox_logo.Location = new Point(15, (panel_top_bar.Height - pictureBox_logo.Height) / 2);

            // The icons are squares of half the bar height, placed from the right edge leftwards.
            int icon = panel_top_bar.Height / 2;
            int x = this.Width - 15;
            foreach (PictureBox pictureBox in new PictureBox[] { pictureBox_icon_menu, pictureBox_icon_system_setting, pictureBox_icon_qr_scan,
                                                                 pictureBox_icon_saved_exam, pictureBox_icon_refresh })
            {
                pictureBox.Size = new Size(icon, icon);
                // Each icon sits one and a half icon widths left of the previous one. With a width
                // of 1920 and a 100 px bar, icons are 50 px and the menu icon lands at 1830,
                // system settings at 1755, QR at 1680, saved exams at 1605 and refresh at 1530,
                // with 25 px gaps.
                x -= icon + icon / 2;
                pictureBox.Location = new Point(x, (panel_top_bar.Height - icon) / 2);
            }

            label_status.Location = new Point(this.Width / 2 - label_status.Width / 2, panel_top_bar.Height + 15);

            // 60% of the form width; the height leaves 60 px below the status label, of which the
            // 15 px offset below uses part, so 45 px stay free at the bottom.
            flowLayoutPanel_probe_list.Size = new Size(this.Width * 6 / 10, this.Height - label_status.Bottom - 60);
            flowLayoutPanel_probe_list.Location = new Point(this.Width / 2 - flowLayoutPanel_probe_list.Width / 2, label_status.Bottom + 15);
            // Items that already exist are resized to the new list width.
            foreach (Control item in flowLayoutPanel_probe_list.Controls)
            {
                LayoutProbeItem(item);
            }

            // The menu hangs under its icon, right-aligned with the form.
            mDeviceConnSettingView.Size = new Size(this.Width / 7, this.Height / 8);
            mDeviceConnSettingView.Location = new Point(this.Width - mDeviceConnSettingView.Width - 15, panel_top_bar.Height);
            mDeviceConnSettingView.InitialLayout();
            mDeviceConnSettingView.SpacingForLabel();

            // The dialogs are centred on the form.
            CenterView(mPasswordDialogView, 0.3, 0.35);
            // Each dialog takes the status label's scaled font so its text matches the page.
            mPasswordDialogView.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            CenterView(mAlertConnRetryFail, 0.8, 0.4);
            mAlertConnRetryFail.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            CenterView(mErrorAlertDisconnectionUI, 0.7, 0.18);
            mErrorAlertDisconnectionUI.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            CenterView(mLocationDisabledAlertView, 0.6, 0.4);
            mLocationDisabledAlertView.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            CenterView(mRecommendChange5GChannelAlert, 0.7, 0.2);
            mRecommendChange5GChannelAlert.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            CenterView(mFPGAUpdatingAlertView, 0.56, 0.36);
            mFPGAUpdatingAlertView.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            CenterView(mFPGAUpdating, 0.5, 0.8);
            mFPGAUpdating.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
        }

        /// <summary>
        /// width and height are fractions of the form; for example, 0.3 and 0.35 on 1920 × 1080
        /// give 576 × 378 placed at (672, 351).
        /// </summary>
        private void CenterView(Control view, double width, double height)
        {
            view.Size = new Size((int)(this.Width * width), (int)(this.Height * height));
            view.Location = new Point(this.Width / 2 - view.Width / 2, this.Height / 2 - view.Height / 2);
        }

        private void LayoutProbeItem(Control item_panel)
        {
            item_panel.Size = new Size(flowLayoutPanel_probe_list.Width - 25, this.Height / 10);
            // Relies on the order used by AddProbeItem: the signal picture is child 0 and the SSID
            // label is child 1.
            Control pictureBox_signal = item_panel.Controls[0];
            Control label_ssid = item_panel.Controls[1];
            // For an item 108 px tall, the icon is 64 px square with a 21 px margin.
            pictureBox_signal.Size = new Size(item_panel.Height * 6 / 10, item_panel.Height * 6 / 10);
            pictureBox_signal.Location = new Point(item_panel.Height / 5, item_panel.Height / 5);
            label_ssid.Font = label_status.Font;
            label_ssid.Location = new Point(pictureBox_signal.Right + item_panel.Height / 5, item_panel.Height / 2 - label_ssid.Height / 2);
        }

        #endregion

        #region Probe list

        /// <summary>
        /// The WiFi library is set up once per process; every later scan only triggers a new
        /// search. timer_scan_wifi polls the background calls and then fills the list.
        /// </summary>
        private void StartWiFiScan()
        {
            // A scan is already running; refresh clicks and reshows are ignored until it finishes.
            if (mWiFiScanStep != 0)
            {
                return;
            }
            if (!bProbeWiFiInfoInitialized)
            {
                // The result of setup is polled through InitProbeWiFiInfoResult in
                // timer_scan_wifi_Tick.
                LibManager.libInitProbeWiFiInfo();
                mWiFiScanStep = 1;
            }
            else
            {
                LibManager.libTriggerScanWiFi();
                mWiFiScanStep = 2;
            }
            // The zero-result count starts again for this scan.
            mWiFiScanWaitCount = 0;
            timer_scan_wifi.Start();
        }

        private void timer_scan_wifi_Tick(object sender, EventArgs e)
        {
            if (mWiFiScanStep == 1)
            {
                // Zero means setup is still running; the timer keeps polling.
                if (LibManager.InitProbeWiFiInfoResult == 0)
                {
                    return;
                }
                if (LibManager.InitProbeWiFiInfoResult < 0)
                {
                    // Windows lets an app search WiFi networks only with the location service on.
                    timer_scan_wifi.Stop();
                    // The step is reset while bProbeWiFiInfoInitialized stays false, so the next
                    // StartWiFiScan tries setup again.
                    mWiFiScanStep = 0;
                    mLocationDisabledAlertView.Visible = true;
                    mLocationDisabledAlertView.BringToFront();
                    return;
                }
                // On success the scan is triggered from this same tick, and the timer keeps
                // running into step 2.
                bProbeWiFiInfoInitialized = true;
                LibManager.libTriggerScanWiFi();
                mWiFiScanStep = 2;
                return;
            }

            // 0 is both "still searching" and a search that found nothing, so the wait is bounded.
            if (LibManager.TriggerScanWiFiResult == 0 && ++mWiFiScanWaitCount < WIFI_SCAN_WAIT_COUNT)
            {
                return;
            }
            // The step goes back to 0 before the list is filled, so the next refresh can start a
            // new scan.
            timer_scan_wifi.Stop();
            mWiFiScanStep = 0;
            ShowProbeList();
        }

        private void ShowProbeList()
        {
            // The items are copied to an array first because disposing a control removes it from
            // the collection being walked.
            foreach (Control item in flowLayoutPanel_probe_list.Controls.Cast<Control>().ToArray())
            {
                item.Dispose();
            }

            int count = LibManager.libGetAvailableProbeWiFiNumber();
            for (int i = 0; i < count; i++)
            {
                Listener.ProbeWiFiInfo probeWiFiInfo = new Listener.ProbeWiFiInfo();
                // The buffer is allocated at its maximum length before the native call fills it.
                probeWiFiInfo.chNetworkSSID = new char[Listener.NETWORK_SSID_MAXIMUN_LENGTH];
                LibManager.libGetProbeWiFiInfo(i, ref probeWiFiInfo);
                // Cut at the first NUL character; a buffer without one keeps all of its
                // characters.
                string ssid = new string(probeWiFiInfo.chNetworkSSID).Split('\0')[0];
                // The signal quality (0-100) picks one of the five signal icons.
                AddProbeItem(ssid, Math.Min(5, probeWiFiInfo.uchWiFiStrength / 20 + 1));
            }
        }

        /// <summary>
        /// Builds one clickable row; it is named after the SSID, and each of its three parts starts
        /// the connection.
        /// </summary>
        private void AddProbeItem(string ssid, int strengthRange)
        {
            Panel item_panel = new Panel();
            item_panel.BackColor = Color.DimGray;
            item_panel.Name = ssid;

            PictureBox pictureBox_signal = new PictureBox();
            // Loads the file for the index 1-5 (signal1 to signal5); Image.FromFile throws if that
            // file is missing.
            pictureBox_signal.BackgroundImage = Image.FromFile(".\\Resource\\signal" + strengthRange + "_128x128.png");
            pictureBox_signal.BackgroundImageLayout = ImageLayout.Stretch;

            Label label_ssid = new Label();
            label_ssid.AutoSize = true;
            label_ssid.ForeColor = Color.White;
            label_ssid.Text = ssid;

            item_panel.Controls.Add(pictureBox_signal);
            item_panel.Controls.Add(label_ssid);
            // The lambda captures this row's SSID and strength, so each row connects to its own
            // probe.
            EventHandler click = (s, e) => ConnectToProbe(ssid, strengthRange);
            item_panel.Click += click;
            pictureBox_signal.Click += click;
            label_ssid.Click += click;

            flowLayoutPanel_probe_list.Controls.Add(item_panel);
            LayoutProbeItem(item_panel);
        }

        private void pictureBox_icon_refresh_Click(object sender, EventArgs e)
        {
            StartWiFiScan();
        }

        #endregion

        #region Connect

        /// <summary>
        /// Joins the probe's access point and starts the library; the rest follows from the
        /// system events (timer_system_event_Tick).
        /// </summary>
        private unsafe void ConnectToProbe(string ssid, int strengthRange)
        {
            // A probe's access point is named NAME-XXXX-YYYY; the scan form reads those parts.
            if (ssid.Split('-').Length < 3)
            {
                mErrorAlertDisconnectionUI.Visible = true;
                mErrorAlertDisconnectionUI.BringToFront();
                return;
            }

            WiFi_Strength_Range_Record = strengthRange;
            // The saved preset is restored only on the probe it was saved for.
            if (restoreSSID != ssid)
            {
                restorePresetOnNextConnect = false;
            }

            // Only a return of 1 counts as joined; any other value leaves a hint to click again,
            // and the library is not started.
            if (LibManager.libConnectToProbeWiFi(ssid) != 1)
            {
                label_status.Text = Resources.Connect_failed_reclick_alert;
                return;
            }
            // The SSID as the system reports it after joining, which IsConnectedToProbeWiFi later
            // checks against.
            currConnectedSSID = Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetCurrConnectedWiFiSSID());
            Probe.SSID = ssid;
            appCenterSavedData.setSSID(ssid);

            label_status.Text = Resources.button_connect_string + " " + ssid;
            // From here on, progress arrives through SystemListenerCallBackFunction.
            Probe.StartInitialize();
        }

        /// <summary>
        /// Runs on the library's thread: the event is only queued here.
        /// </summary>
        public static void SystemListenerCallBackFunction(IntPtr PtrParamSystemListener, uint unEvent_ID)
        {
            mParamSystemListener = (Listener.ParamSystemListener)Marshal.PtrToStructure(PtrParamSystemListener, typeof(Listener.ParamSystemListener));
            mSystemEventQueue.Enqueue(unEvent_ID);
        }

        /// <summary>
        /// Drains the whole queue on each tick, in arrival order; ids not listed below are only
        /// logged.
        /// </summary>
        private void timer_system_event_Tick(object sender, EventArgs e)
        {
            // An older home page left behind by a language change leaves the events to the new one.
            if (HomePageActivity != this)
            {
                return;
            }

            uint eventId;
            while (mSystemEventQueue.TryDequeue(out eventId))
            {
                Log.i("system event " + eventId);
                switch (eventId)
                {
                    case Listener.ON_INITIALIZED:
                    case Listener.ON_INITIALIZED_ALREADY_DONE:
                        OnProbeInitialized();
                        break;
                    case Listener.ON_INITIALIZED_PROBE_SET:
                        // The percentage comes from the most recent parameter block.
                        label_status.Text = Resources.button_connect_string + " " + Probe.SSID + " " + mParamSystemListener.nProbe_Setting_Percentage + "%";
                        break;
                    case Listener.ON_INITIALIZED_FPGA_SPI_TRIGGER:
                        // The alert's confirm event leads to FPGAUpdatingAlertView_StartUpdate.
                        mFPGAUpdatingAlertView.SetFPGAUpdateStatus(FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_START_UPDATE);
                        mFPGAUpdatingAlertView.Visible = true;
                        mFPGAUpdatingAlertView.BringToFront();
                        break;
                    case Listener.ON_INITIALIZED_FPGA_SPI_TRIGGER_ERROR:
                        // No update is offered here: the alert only shows the reboot text with an
                        // OK button.
                        mFPGAUpdatingAlertView.SetFPGAUpdateStatus(FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK);
                        mFPGAUpdatingAlertView.textBox_content.Text = Resources.fpga_upgrade_alert_reboot;
                        mFPGAUpdatingAlertView.Visible = true;
                        mFPGAUpdatingAlertView.BringToFront();
                        break;
                    case Listener.ON_INITIALIZING_LOW_VOLTAGE_ERROR:
                        // The low-voltage and over-heat cases record the failure and change the
                        // status text, without showing an alert.
                        appCenterSavedData.setInitBatteryFail(true);
                        label_status.Text = Resources.status_battery_level_toolow;
                        break;
                    case Listener.ON_INITIALIZING_HI_TEMPERATURE_ERROR:
                        appCenterSavedData.setInitTemperatureFail(true);
                        label_status.Text = Resources.status_probe_over_heat;
                        break;
                    case Listener.ON_SYSTEM_ERROR:
                        appCenterSavedData.setSystem1Fail(true);
                        // The error code is stored as text next to the failure flag.
                        appCenterSavedData.setSystem1FailErrorCode(mParamSystemListener.nSystem_Error_Status.ToString());
                        mAlertConnRetryFail.Visible = true;
                        mAlertConnRetryFail.BringToFront();
                        break;
                    case Listener.ON_INITIALIZED_ERROR:
                    case Listener.ON_INITIALIZED_CONNECTION_ERROR:
                        // The retry alert is shown for these errors, but nothing is recorded.
                        mAlertConnRetryFail.Visible = true;
                        mAlertConnRetryFail.BringToFront();
                        break;
                }
            }
        }

        /// <summary>
        /// The library is up: the connection settings are read, and a probe that could use 5 GHz
        /// but is on a 2.4 GHz channel first gets the recommendation to switch.
        /// </summary>
        private void OnProbeInitialized()
        {
            // The connection settings are read again here, so force5GChannelStatus and the
            // channels reflect the current settings file.
            LibManager.InitialWiFiParameter();
            versionCode = LibManager.libGetDBVersionCode();

            // Channels 1-14 are 2.4 GHz. For example, a dual-band probe on channel 6 gets the
            // recommendation, while one on channel 36, or any probe when 5 GHz is forced, connects
            // at once. The alert's pass button calls ConnectProbe directly.
            if (LibManager.force5GChannelStatus == 0 && LibManager.libGetWiFiGeneration() == 2 && LibManager.libGetWiFiChannel() <= 14)
            {
                mRecommendChange5GChannelAlert.Visible = true;
                mRecommendChange5GChannelAlert.BringToFront();
                return;
            }
            ConnectProbe();
        }

        private void RecommendChange5GChannelAlert_Switch()
        {
            // Index 1 of the 5 GHz list is its first channel; the setting is kept for later connects.
            SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_5G_CHANNEL", "1", SharedPreferences.prefs.GetUserSetXmlPath());
            // The settings are read again so that the new 5 GHz choice is in LibManager's channels
            // before the connection.
            LibManager.InitialWiFiParameter();
            ConnectProbe();
        }

        /// <summary>
        /// Opens the scan form first, so it is there for the connection events, then connects.
        /// </summary>
        private void ConnectProbe()
        {
            // A new exam form each time; the previous reference is dropped.
            mMainActivity2 = new MainActivity2(this);
            ActivityMonitorControl.AddActivity(mMainActivity2);
            SwitchToNextForm(mMainActivity2);

            // The probe is the access point, so its address is the gateway of the joined network.
            LibManager.libConnect(GetGatewayAddress(), "", "", 0, 0, false, 0,
                                  LibManager.channel, LibManager.channel5G,
                                  Probe.SSID, 0, false);
        }

        /// <summary>
        /// Returns the first IPv4 gateway of the first active interface in the system's enumeration
        /// order, or an empty string.
        /// </summary>
        private static string GetGatewayAddress()
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                foreach (GatewayIPAddressInformation gateway in networkInterface.GetIPProperties().GatewayAddresses)
                {
                    if (gateway.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return gateway.Address.ToString();
                    }
                }
            }
            return "";
        }

        public static unsafe bool IsConnectedToProbeWiFi()
        {
            string ssid = Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetCurrConnectedWiFiSSID());
            // Returns false when the library reports no SSID, and after a forced disconnect,
            // because the empty currConnectedSSID can never match.
            return !string.IsNullOrEmpty(ssid) && ssid == currConnectedSSID;
        }

        /// <summary>
        /// Stops the library, leaves the probe's access point and goes back to the probe list.
        /// </summary>
        public static void ForceDisconnectProbeAndWiFi()
        {
            // The library is stopped before the WiFi is left; in USB mode the WiFi stays
            // connected.
            LibManager.libTermination();
            if (!bWindows_USB_select)
            {
                LibManager.libDisconnectToProbeWiFi();
            }
            currConnectedSSID = "";

            // The UI part is skipped when the home page is not a DeviceConnActivity.
            DeviceConnActivity home = HomePageActivity as DeviceConnActivity;
            if (home != null)
            {
                home.mFPGAUpdatingAlertView.Visible = false;
                home.mFPGAUpdating.Visible = false;
                home.label_status.Text = Resources.not_connected;
                // If a scan is already running, this call is ignored.
                home.StartWiFiScan();
            }
        }

        #endregion

        #region Exam records

        /// <summary>
        /// The current exam is the newest record: the one in progress, or the one kept when the
        /// last exam ended. Without any record a first quick exam is created.
        /// </summary>
        public static void updatePatientId()
        {
            // Offset 0 is the newest record; this runs on construction and each time a child hands
            // back.
            PatientInfo patientInfo = new PatientInfo();
            PatientModel newestPM = patientInfo.getPatientInfoByOffset(0);
            if (newestPM == null)
            {
                // No record exists yet, so a new one is created; curPM is not assigned in this
                // branch.
                patientInfo.createCurrentPatient(1);
            }
            else
            {
                curPM = newestPM;
            }
        }

        private static void UpdateDBDestDir()
        {
            // The default is Documents under the user profile plus the folder name from the
            // settings; a stored export_file_path takes precedence.
            string defaultDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents",
                                             SharedPreferences.prefs.ReadXML("APIKEY_FOLDER_NAME", string.Empty, SharedPreferences.prefs.GetUserSetXmlPath()));
            DBDestDir = SharedPreferences.prefs.ReadXML("export_file_path", defaultDir, SharedPreferences.prefs.GetUserSetXmlPath());
        }

        /// <summary>
        /// A custom preset (setting id 10001-11999) inherits the part index stored under its
        /// setting id; the kernel gets every such pair (setting id, part index).
        /// </summary>
        public static void SyncInheritPresetIdMappingsToKernel()
        {
            // A flat list of pairs; for example, a row with setting id 10005 and a stored value of
            // "3" adds 10005 and 3.
            List<float> mappings = new List<float>();
            string[] presetOptions = LibManager.libGetPresetOptions(0);
            // Rows of six columns; the setting id is the third.
            for (int i = 0; i + 5 < presetOptions.Length; i += 6)
            {
                int settingId = int.Parse(presetOptions[i + 2]);
                if (settingId > 10000 && settingId < 12000)
                {
                    string defpart = SharedPreferences.prefs.ReadXML(settingId.ToString(), "", SharedPreferences.prefs.GetUserSetXmlPath());
                    if (defpart != "")
                    {
                        mappings.Add(settingId);
                        mappings.Add(int.Parse(defpart));
                    }
                }
            }
            // The count is the number of floats, twice the number of pairs; with no custom presets
            // an empty array is sent with count 0.
            LibManager.libDalvovikSetParamArray(0, (int)Listener.ParamId.SYS_TRANSFER_INHERIT_PRESET_ID_MAPPING, mappings.ToArray(), mappings.Count);
        }

        public static void FPGAReturnFirebase()
        {
            appCenterSavedData.RecordFireBaseInfo();
        }

        #endregion

        #region FPGA update

        /// <summary>
        /// The progress view is laid out again before the start, so it uses the current font and
        /// DPI.
        /// </summary>
        private void FPGAUpdatingAlertView_StartUpdate(object sender, EventArgs e)
        {
            mFPGAUpdating.Visible = true;
            mFPGAUpdating.BringToFront();
            mFPGAUpdating.InitialLayout(label_status.Font, ScrScaleFactor.GetScrDPIFactor());
            mFPGAUpdating.StartFpgaSpiProgress();
        }

        private void FPGAUpdating_Result(int result, int errorCode, int progress)
        {
            // Each failure records its code and percentage in the first or second retry slot,
            // chosen by FPGAUpdating's counter, and then restarts the update.
            if (result == FPGAUpdatingInfo.UPGRADE_FAILED)
            {
                // The first two failures are retried at once; FPGAUpdating counts them.
                if (mFPGAUpdating.failedReconnectCounts == 1)
                {
                    appCenterSavedData.setRetry1ErrorCode(errorCode.ToString());
                    appCenterSavedData.setRetry1Percentage(progress + "%");
                }
                else
                {
                    appCenterSavedData.setRetry2ErrorCode(errorCode.ToString());
                    appCenterSavedData.setRetry2Percentage(progress + "%");
                }
                mFPGAUpdating.StartFpgaSpiProgress();
            }
            else if (result == FPGAUpdatingInfo.UPGRADE_FAILED_CHARGE_OR_TRIGGER)
            {
                // A charge or trigger failure is not retried; the alert asks the user to check the
                // battery.
                mFPGAUpdatingAlertView.SetFPGAUpdateStatus(FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT);
                mFPGAUpdatingAlertView.Visible = true;
                mFPGAUpdatingAlertView.BringToFront();
            }
            else
            {
                // After an update (or giving it up) the probe restarts: it is picked from the list again.
                ForceDisconnectProbeAndWiFi();
            }
        }

        #endregion

        #region Buttons and menu

        private void pictureBox_icon_menu_Click(object sender, EventArgs e)
        {
            // The icon toggles the menu, and the menu is brought to the front when it is shown.
            mDeviceConnSettingView.Visible = !mDeviceConnSettingView.Visible;
            mDeviceConnSettingView.BringToFront();
        }

        private void DeviceConnSettingView_Tutorial(object sender, EventArgs e)
        {
            try
            {
                // The link comes from the resources and opens through the shell; a failure is only
                // logged.
                System.Diagnostics.Process.Start(Resources.about_website);
            }
            catch (Exception ex)
            {
                Log.i("[Home] cannot open the tutorial: " + ex.Message);
            }
        }

        private void DeviceConnSettingView_User(object sender, EventArgs e)
        {
            // The form is reused unless it was closed and disposed.
            if (mUserSettingsActivity == null || mUserSettingsActivity.IsDisposed)
            {
                mUserSettingsActivity = new UserSettingsActivity(this);
                ActivityMonitorControl.AddActivity(mUserSettingsActivity);
            }
            SwitchToNextForm(mUserSettingsActivity);
        }

        private void pictureBox_icon_system_setting_Click(object sender, EventArgs e)
        {
            // System settings open only through the dialog's confirm event.
            mPasswordDialogView.Visible = true;
            mPasswordDialogView.BringToFront();
        }

        private void PasswordDialogView_Confirm(object sender, EventArgs e)
        {
            if (mSystemSettingActivity == null || mSystemSettingActivity.IsDisposed)
            {
                mSystemSettingActivity = new SystemSettingActivity(this);
                ActivityMonitorControl.AddActivity(mSystemSettingActivity);
            }
            SwitchToNextForm(mSystemSettingActivity);
        }

        private void pictureBox_icon_saved_exam_Click(object sender, EventArgs e)
        {
            // A new saved-exams form is created on every click.
            SavedExamActivity2 savedExamActivity = new SavedExamActivity2(this);
            ActivityMonitorControl.AddActivity(savedExamActivity);
            SwitchToNextForm(savedExamActivity);
        }

        private void pictureBox_icon_qr_scan_Click(object sender, EventArgs e)
        {
            // The result callback is passed in, and the form is kept in mQRScan so QRScan_Result
            // can reach it.
            mQRScan = new QRScan(this, QRScan_Result);
            ActivityMonitorControl.AddActivity(mQRScan);
            SwitchToNextForm(mQRScan);
        }

        /// <summary>
        /// A scanned code of another device's shared screen: join its network, then view it. Any
        /// other outcome lets QRScan hand control back to the home page.
        /// </summary>
        private void QRScan_Result(string text)
        {
            // Each failed check sets the status text and returns, leaving QRScan to hand control
            // back. A code without WiFi data skips the join.
            ProbeWifiDomain.ParsedQr qr = ProbeWifiDomain.ParseServerQr(text);
            if (qr == null || string.IsNullOrEmpty(qr.Url))
            {
                label_status.Text = Resources.streaming_scan_hint;
                return;
            }
            if (qr.RequiresViewerUpdate())
            {
                label_status.Text = Resources.streaming_update_required;
                return;
            }
            if (qr.HasWifi && !WindowsWifiConnector.JoinAndWait(qr.Ssid, qr.Password))
            {
                label_status.Text = Resources.connect_wifi_first;
                return;
            }

            // The viewer form takes over from here, so QRScan must not resume the home page. The
            // viewer shows its messages in the status label.
            mQRScan.SkipResumeCallingForm();
            ScreenShareViewerForm screenShareViewerForm = new ScreenShareViewerForm(this, qr.Url, message => label_status.Text = message);
            ActivityMonitorControl.AddActivity(screenShareViewerForm);
            // The viewer is shown directly, not through SwitchToNextForm.
            screenShareViewerForm.FormInitialize();
            screenShareViewerForm.Show();
        }

        private void LocationDisabledAlertView_GoSetting()
        {
            try
            {
                // Opens the system's location privacy settings; a failure is only logged.
                System.Diagnostics.Process.Start("ms-settings:privacy-location");
            }
            catch (Exception ex)
            {
                Log.i("[Home] cannot open the location settings: " + ex.Message);
            }
        }

        #endregion

        #region Switching forms

        /// <summary>
        /// Shows a child form with the home page's geometry and starts a one-shot timer that hides
        /// the home page. If ResumeFromChildForm runs first, the hide is skipped. Only the listed
        /// types get FormInitialize.
        /// </summary>
        private void SwitchToNextForm(Form nextForm)
        {
            // A flag left over from an earlier return must not cancel this hide.
            _resumefromchildform = false;
            mDeviceConnSettingView.Visible = false;
            // A child may leave a message here (the viewer's init failure) for when it hands back.
            label_status.Text = Resources.not_connected;

            // The child opens with the home page's size, position and window state.
            InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
            switch (nextForm)
            {
                case MainActivity2 mainActivity:
                    mainActivity.FormInitialize(this.Name);
                    break;
                case SavedExamActivity2 savedExamActivity:
                    savedExamActivity.FormInitialize(this.Name);
                    break;
                case UserSettingsActivity userSettingsActivity:
                    userSettingsActivity.FormInitialize();
                    break;
                case SystemSettingActivity systemSettingActivity:
                    systemSettingActivity.FormInitialize();
                    break;
                case QRScan qrScan:
                    qrScan.FormInitialize();
                    break;
            }

            this.Invalidate();
            nextForm.Show();
            // The timer is both enabled and started; its tick stops it again, so it fires once.
            timer_Delay_no_close.Enabled = true;
            timer_Delay_no_close.Start();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();
            // The child handed back before the delay ended, so the page stays visible.
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
                return;
            }
            this.Hide();
        }

        public void ResumeFromChildForm()
        {
            // A child may hand back after the home page is gone, for example after a language
            // change.
            if (this.IsDisposed)
            {
                return;
            }

            _resumefromchildform = true;
            // Stops a pending hide; the flag also covers a tick that is already queued.
            timer_Delay_no_close.Stop();
            updatePatientId();
            // If the page was hidden, Show fires VisibleChanged, which reads the export folder
            // again and rescans the probes.
            this.Show();
            this.Activate();
        }

        #endregion
    }
}
