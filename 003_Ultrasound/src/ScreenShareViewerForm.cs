/*
 * Shows a screen-sharing viewer page inside a WebView2 control and returns to the calling form
 * when viewing ends. The constructor sets a per-user WebView2 data folder and a key-dependent icon
 * and title. Load scales the controls, lays out the overlays, creates the WebView2 environment and
 * navigates to the viewer URL. The round back icon opens an exit-warning view, and its stop
 * button, like the page's "onStoppedDismissed" message, calls SwitchToNextForm, which saves the
 * window geometry, notifies the parent and starts a short timer whose tick tears down WebView2 and
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;
using DALVOVIK.Utility;

namespace Ultrasound
{
    /// <summary>
    /// 화면 공유 스트리밍 시청을 위한 폼 — WebView2 로 뷰어 페이지를 표시
    /// </summary>
    public class ScreenShareViewerForm : Form
    {
        /// <summary>WebView2 런타임 미설치 시 안내하는 배포 페이지(증분 설치 부트스트래퍼).</summary>
        private const string WebView2DownloadUrl =
            "https://go.microsoft.com/fwlink/p/?LinkId=2124703";

        #region Back icon translucency

        /// <summary>
        /// GWL_EXSTYLE selects the extended-style word for GetWindowLong/SetWindowLong,
        /// WS_EX_LAYERED is the layered-window bit, and LWA_ALPHA tells SetLayeredWindowAttributes
        /// to apply the constant alpha and ignore the color key.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_LAYERED = 0x00080000;
        private const int LWA_ALPHA = 0x2;

        /// <summary>
        /// 스트리밍 화면(WebView2)에 얹히는 별도의 되돌아가기 아이콘(PictureBox)의 투명도(0~255)
        /// </summary>
        private const byte BackIconAlpha = 200;

        #endregion

        #region User32 layered-window interop (아이콘 투명도)

        /// <summary>
        /// Raw user32 entry points, called only from ApplyTranslucentBackIcon with the back icon's
        /// window handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern bool SetLayeredWindowAttributes(IntPtr hwnd,
            uint crKey, byte bAlpha, uint dwFlags);

        #endregion

        #region Private fields

        /// <summary>
        /// Set by timer_Delay_Tick just before Close, so FormClosed knows the close is a form
        /// switch and does not request application exit.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        private bool isActivityLoaded = false;
        /// <summary>
        /// Form width and height captured at Load; the Resize handler divides the current size by
        /// them, and skips scaling while they are still zero.
        /// </summary>
        private float X;
        private float Y;

        private ResizeControl mResizeControl = new ResizeControl();
        /// <summary>
        /// Original font size of each control, keyed by control Name; when two controls share a
        /// name, both use the first size recorded.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();

        /// <summary>
        /// Form to return to; SwitchToNextForm acts only when this form is the one named
        /// "DeviceConnActivity".
        /// </summary>
        private Form mCallingForm;
        private ScreenSharingExitWarningView mScreenSharingExitWarningView = new ScreenSharingExitWarningView();

        /// <summary>
        /// _onInitFailed receives a localized message when WebView2 cannot start or navigate;
        /// _webViewCleanedUp makes CleanupWebView do its work once.
        /// </summary>
        private readonly string _url;
        private readonly Action<string> _onInitFailed;
        private bool _webViewCleanedUp;

        /// <summary>
        /// WebView2 사용자 데이터 폴더 — 항상 LocalAppData 하위를 사용 (관리자 권한 불요).
        /// Environment.SpecialFolder.LocalApplicationData = %LOCALAPPDATA%.
        /// </summary>
        private readonly string _webViewUserDataFolder;

        private IContainer components;
        private WebView2 webView;
        private PictureBox pictureBox_icon_back;
        /// <summary>
        /// Fires after the 500 ms interval set in InitializeComponent to finish the close started
        /// by SwitchToNextForm.
        /// </summary>
        private Timer timer_Delay;

        /// <summary>
        /// Becomes true as soon as SwitchToNextForm commits to returning, before the delayed close
        /// happens.
        /// </summary>
        public bool IsClosing { get; private set; }

        #endregion

        #region Constructor

        public ScreenShareViewerForm(Form callingForm, string url, Action<string> onInitFailed)
        {
            mCallingForm = callingForm;
            _url = url;
            _onInitFailed = onInitFailed;

            InitializeComponent();

            // WebView2 사용자 데이터 폴더 — CreateAsync 직전에 존재를 보장한다.
            _webViewUserDataFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "PELRAVIO", "WebView2", "ScreenShareViewer");
            // CreateDirectory does nothing when the folder already exists, so every viewer opening
            // reuses the same profile; the folder must exist before Load passes it to
            // CoreWebView2Environment.CreateAsync.
            Directory.CreateDirectory(_webViewUserDataFolder);

            // 사용자 데이터 폴더를 환경 생성 옵션에 지정
            webView.CreationProperties = new CoreWebView2CreationProperties
            {
                UserDataFolder = _webViewUserDataFolder,
            };

            // Each branch asks for the key again and, on a match, replaces the designer icon and
            // title with an icon read from a path relative to the working directory; any other key
            // keeps the designer defaults.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                // icon file in project directory
                using (FileStream iconStream = File.OpenRead(@".\Resource\ZENMERIO\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(iconStream);
                }

                this.Text = "ZENMERIO";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                // icon file in project directory
                using (FileStream iconStream = File.OpenRead(@".\Resource\ALF\icon_Zentatro.ico"))
                {
                    Icon = new Icon(iconStream);
                }

                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                // icon file in project directory
                using (FileStream iconStream = File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(iconStream);
                }

                this.Text = "Quaviza";
            }
        }

        #endregion

        #region Form event

        /// <summary>
        /// Everything before the first await runs during Load, so scaling and overlay setup finish
        /// before WebView2 initialization begins; failures in creation or navigation end in the
        /// catch blocks below, which report and return to the calling form.
        /// </summary>
        private async void ScreenShareViewerForm_Load(object sender, EventArgs e)
        {
            // 창 크기 조정을 위한 인스턴스 객체 초기화
            X = this.Width;
            // Baseline for the Resize ratios, taken before InitialResize changes any control size.
            Y = this.Height;

            // 해상도에 따른 전체 UI 컴포넌트(컨트롤) 크기 등을 변경
            InitialRecordFontSize(this);
            // Must follow InitialRecordFontSize, because InitialResize looks up each control's
            // recorded size by Name.
            InitialResize(this);

            // 스트리밍 응답 컨트롤 등에 대한 위치 변경
            InitialLayout();

            // Maximized Display
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                // Style value 2 is treated as the maximized style here and in FormInitialize.
                WindowState = FormWindowState.Maximized;
            }

            // 크기 변경시 다른 컨트롤의 위치 등을 같이 변경해주기 위한 초기화 작업을 수행
            mResizeControl.SetTag(this);

            // The warning view is added at runtime and starts hidden; its stop button event is
            // wired to the return path.
            this.Controls.Add(mScreenSharingExitWarningView);
            mScreenSharingExitWarningView.Visible = false;
            mScreenSharingExitWarningView.eventbuttonStopWatchingClickHandler += new ScreenSharingExitWarningView.buttonStopWatchingClickHandler(mScreenSharingExitWarningView_StopWatching_Click);

            // 스트리밍 뷰어를 폼 안에 꽉 채움
            FillWebViewBounds();

            // Reading the PictureBox Handle inside this call creates the native window if it does
            // not exist yet.
            ApplyTranslucentBackIcon();

            // WebView2 런타임 미설치 등으로 초기화·탐색 실패 시 호출 폼으로 복귀
            try
            {
                // 런타임 부재 시에는 여기서 WebView2RuntimeNotFoundException 이 발생 — catch 에서 처리
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(
                    userDataFolder: _webViewUserDataFolder);
                // Initializing with this explicit environment uses the same user data folder that
                // CreationProperties named in the constructor.
                await webView.EnsureCoreWebView2Async(env);

                // Context menu, dev tools, browser shortcuts, zoom and status bar are turned off
                // so the page acts as an embedded screen; web messages stay enabled for the
                // handler below.
                CoreWebView2Settings settings = webView.CoreWebView2.Settings;
                settings.AreDefaultContextMenusEnabled = false;
                settings.AreDevToolsEnabled = false;
                settings.AreBrowserAcceleratorKeysEnabled = false;
                settings.IsZoomControlEnabled = false;
                settings.IsStatusBarEnabled = false;
                settings.IsWebMessageEnabled = true;

                webView.CoreWebView2.WebMessageReceived += (s, args) =>
                {
                    // Messages other than "onStoppedDismissed" are only logged.
                    string message = args.TryGetWebMessageAsString();
                    Log.i("[ScreenShareViewerForm] WebMessageReceived: '" + message + "'");
                    // 뷰어 페이지가 시청 종료 확인을 알리면 시청 폼을 닫고 호출 폼으로 복귀
                    if (message == "onStoppedDismissed")
                    {
                        SwitchToNextForm(mCallingForm);
                    }
                };

                // 캐시되지 않도록 고유 쿼리 파라미터를 붙여 탐색
                string url = _url + (_url.Contains("?") ? "&" : "?")
                             + "_t=" + DateTime.UtcNow.Ticks.ToString();
                // Example: a base of "host/view?id=1" becomes "host/view?id=1&_t=<ticks>", and
                // "host/view" becomes "host/view?_t=<ticks>"; the tick value differs on each
                // opening so no cached response is reused.
                webView.CoreWebView2.Navigate(url);
                // Called again now that CoreWebView2 exists, so the resize event reaches the page.
                FillWebViewBounds();
            }
            catch (Microsoft.Web.WebView2.Core.WebView2RuntimeNotFoundException)
            {
                Log.i("[ScreenShareViewerForm] WebView2 runtime not found");
                // Order: report to the caller, try to open the runtime download page through the
                // shell (a failure is only logged), then return to the calling form.
                _onInitFailed?.Invoke(Resources.webview2_runtime_missing);
                try
                {
                    System.Diagnostics.Process.Start(
                        new System.Diagnostics.ProcessStartInfo(WebView2DownloadUrl)
                        { UseShellExecute = true });
                }
                catch (Exception openEx)
                {
                    Log.i("[ScreenShareViewerForm] failed to open WebView2 download page: " + openEx.Message);
                }
                SwitchToNextForm(mCallingForm);
            }
            catch (Exception ex)
            {
                Log.i("[ScreenShareViewerForm] failed to open viewer: " + ex.Message);
                // Any other failure reports a generic start-failure message instead of the runtime
                // message.
                _onInitFailed?.Invoke(Resources.streaming_start_failed);
                SwitchToNextForm(mCallingForm);
            }
        }

        /// <summary>
        /// Style 2 fills the working area of the screen showing the calling form; any other style
        /// restores the saved width, height and position. Both paths then re-lay out the overlays.
        /// </summary>
        public void FormInitialize()
        {
            // 폼 위치 및 크기, 원래 크기 - 바탕 화면 크기에 맞게
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                WindowState = FormWindowState.Normal;
                this.Bounds = Screen.FromControl(mCallingForm).WorkingArea;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                this.Size = new Size(
                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH),
                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT)
                    );
                this.Location = new Point(
                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X),
                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y)
                    );
            }

            InitialLayout();
        }

        /// <summary>
        /// 모든 컨트롤의 초기 폰트 크기를 기록(해상도에 따른 컴포넌트 크기 조정을 위한 기준)
        /// </summary>
        public void InitialRecordFontSize(Control cons)
        {
            // Depth-first walk over the whole control tree; a name already present is not
            // overwritten.
            foreach (Control con in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(con.Name))
                {
                    mDictionaryFont.Add(con.Name, con.Font.Size);
                }

                if (con.Controls.Count > 0)
                {
                    InitialRecordFontSize(con);
                }
            }
        }

        /// <summary>
        /// 해상도에 따른 전체 UI 의 컴포넌트(컨트롤) 크기를 조정
        /// </summary>
        public void InitialResize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // Font size = recorded size × vertical factor, e.g. 12 with factor 1.5 gives 18
                // pixels; every font becomes bold in pixel units. Only controls anchored exactly
                // Top|Left are moved and resized, x by the horizontal factor and y by the vertical
                // one, truncated to int.
                float currentScrScale = mDictionaryFont[con.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

                con.Font = new Font(con.Font.FontFamily, currentScrScale, FontStyle.Bold, GraphicsUnit.Pixel);

                //위치와 대소 변경
                if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {
                    con.Location = new Point(
                        (int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING))
                        );
                    con.Size = new Size(
                        (int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING))
                        );
                }

                if (con.Controls.Count > 0)
                {
                    InitialResize(con);
                }
            }
        }

        /// <summary>
        /// 스트리밍 응답 컨트롤 등에 대한 위치 초기화
        /// </summary>
        public void InitialLayout()
        {
            // 되돌아가기 아이콘 컨트롤 상단 위치
            pictureBox_icon_back.BringToFront();

            // 되돌아가기 원 이미지
            using (GraphicsPath originalRegion = new GraphicsPath())
            {
                // Clips the icon to an ellipse inscribed in its current size; the old Region is
                // disposed first because this runs on every resize.
                originalRegion.AddEllipse(0, 0, pictureBox_icon_back.Width, pictureBox_icon_back.Height);
                pictureBox_icon_back.Region?.Dispose();
                pictureBox_icon_back.Region = new Region(originalRegion);
            }

            // 스트리밍 종료 경고 컨트롤
            mScreenSharingExitWarningView.Size = new Size((int)(ClientSize.Width * 0.5), (int)(ClientSize.Height * 0.3));
            // Example: a 1000×750 client area gives a 500×225 warning view at (250, 262), centered
            // with integer division.
            mScreenSharingExitWarningView.Location = new Point(
                (ClientSize.Width - mScreenSharingExitWarningView.Width) / 2,
                (ClientSize.Height - mScreenSharingExitWarningView.Height) / 2);
            mScreenSharingExitWarningView.InitialLayout();
        }

        /// <summary>
        /// 되돌아가기 아이콘(PictureBox)에 WS_EX_LAYERED + SetLayeredWindowAttributes 를 적용해
        /// 스트리밍 화면 위에 반투명하게 표시한다.
        /// </summary>
        private void ApplyTranslucentBackIcon()
        {
            // Reads the extended style, adds the layered bit, then sets alpha 200 of 255, about
            // 78% opaque; crKey 0 is ignored because only LWA_ALPHA is passed.
            IntPtr handle = pictureBox_icon_back.Handle;
            int exStyle = GetWindowLong(handle, GWL_EXSTYLE);
            SetWindowLong(handle, GWL_EXSTYLE, exStyle | WS_EX_LAYERED);
            SetLayeredWindowAttributes(handle, 0, BackIconAlpha, LWA_ALPHA);
        }

        private void ScreenShareViewerForm_Resize(object sender, EventArgs e)
        {
            // Suspend calls nest, so during a drag the count from ResizeBegin keeps layout
            // suspended until ResizeEnd.
            this.SuspendLayout();

            if (isActivityLoaded)
            {
                mResizeControl.SetTag(this);
            }

            // Example: loaded at 1000×750 and resized to 1500×750, SetControls receives ratios 1.5
            // and 1.0.
            if (X > 0 && Y > 0)
            {
                mResizeControl.SetControls((float)(this.Width) / X, (float)(this.Height) / Y, this);
            }

            // The WebView2 control is sized first, then the overlays are placed against the new
            // client size.
            FillWebViewBounds();
            InitialLayout();

            this.ResumeLayout();
        }

        /// <summary>
        /// WebView2 컨트롤을 폼 클라이언트 영역에 꽉 채우고, 웹 페이지 쪽 리사이즈(버튼 위치 재계산 등)
        /// 핸들러가 있으면 window resize 이벤트를 한 번 발생시킨다.
        /// </summary>
        private void FillWebViewBounds()
        {
            webView.Bounds = this.ClientRectangle;
            // Before CoreWebView2 exists the null-conditional skips the script, so only the bounds
            // change; the returned task is discarded.
            _ = webView.CoreWebView2?.ExecuteScriptAsync("window.dispatchEvent(new Event('resize'));");
        }

        /// <summary>
        /// ResizeBegin and ResizeEnd bracket a user drag of the window edge.
        /// </summary>
        private void ScreenShareViewerForm_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
        }

        private void ScreenShareViewerForm_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }

        private void CleanupWebView()
        {
            // The flag is set before any work, so a second call from FormClosed after the timer
            // tick returns at once, even if the first attempt threw.
            if (_webViewCleanedUp || webView == null)
            {
                return;
            }

            _webViewCleanedUp = true;
            try
            {
                if (webView.CoreWebView2 != null)
                {
                    // The page is unloaded before Dispose; each step has its own try, so Dispose
                    // still runs when navigation fails.
                    webView.CoreWebView2.Navigate("about:blank");
                }
            }
            catch (Exception ex)
            {
                Log.i("[ScreenShareViewerForm] WebView2 navigate cleanup failed: " + ex.Message);
            }

            try
            {
                webView.Dispose();
            }
            catch (Exception ex)
            {
                Log.i("[ScreenShareViewerForm] WebView2 dispose failed: " + ex.Message);
            }
        }

        /// <summary>
        /// The back icon does not leave directly; it shows the confirmation view above the stream.
        /// </summary>
        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (mScreenSharingExitWarningView != null)
            {
                mScreenSharingExitWarningView.Visible = true;
                mScreenSharingExitWarningView.BringToFront();
            }
        }

        private void mScreenSharingExitWarningView_StopWatching_Click(object sender, EventArgs e)
        {
            mScreenSharingExitWarningView.Visible = false;

            if (mCallingForm != null)
            {
                this.SwitchToNextForm(mCallingForm);
            }
        }

        /// <summary>
        /// For any other form name nothing happens and the viewer stays open. It saves size,
        /// position and WindowState as an int, calls ResumeFromChildForm when the form implements
        /// it, and leaves Close to timer_Delay so it runs outside the calling event, such as the
        /// WebMessageReceived handler.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            // go to a next form
            if (nextForm.Name == "DeviceConnActivity")
            {
                IsClosing = true;

                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height,
                    this.Location.X, this.Location.Y, (int)this.WindowState);

                // 호출 폼에 자식 폼에서 복귀함을 알림
                if (nextForm is Utils.IReturnToParentForm del)
                {
                    del.ResumeFromChildForm();
                }

                this.Invalidate();

                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
        }

        /// <summary>
        /// Stopping first makes the tick fire only once; the flag must be set before Close so
        /// FormClosed sees a switch.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            timer_Delay.Stop();

            isSwitchingFormClosed = true;
            CleanupWebView();
            ActivityMonitorControl.RemoveActivity(this);
            this.Close();
        }

        /// <summary>
        /// Runs for both a switch and a user close; the repeated CleanupWebView returns at once
        /// after a switch. The probe Wi-Fi link is dropped unless USB was selected, and app exit is
        /// requested only when the close was not a switch and the monitor is not removing all
        /// activities.
        /// </summary>
        private void ScreenShareViewerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CleanupWebView();
            LibManager.libTermination();

            if (!DeviceConnActivity.bWindows_USB_select)
            {
                LibManager.libDisconnectToProbeWiFi();
            }

            // 폼 전환이 아닌 창 닫기 시 프로그램 종료 요청
            if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
            {
                AppExit.RequestExit();
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// components holds timer_Delay; the child controls are disposed by the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// webView is added first and so sits at index 0, the front of the z-order, which is why
        /// InitialLayout brings the 60×60 back icon to the front each time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScreenShareViewerForm));
            this.webView = new WebView2();
            this.pictureBox_icon_back = new PictureBox();
            this.timer_Delay = new Timer(this.components);
            ((ISupportInitialize)(this.webView)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.AllowExternalDrop = true;
            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = Color.Black;
            this.webView.Dock = DockStyle.Fill;
            this.webView.Location = new Point(0, 0);
            this.webView.Name = "webView";
            this.webView.Size = new Size(1000, 750);
            this.webView.TabIndex = 0;
            this.webView.ZoomFactor = 1D;
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.BackColor = Color.FromArgb(64, 64, 64);
            this.pictureBox_icon_back.BackgroundImage = Resources.icon_back;
            this.pictureBox_icon_back.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox_icon_back.Cursor = Cursors.Hand;
            this.pictureBox_icon_back.Location = new Point(13, 13);
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new Size(60, 60);
            this.pictureBox_icon_back.TabIndex = 1;
            this.pictureBox_icon_back.TabStop = false;
            this.pictureBox_icon_back.Click += new EventHandler(this.pictureBox_icon_back_Click);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new EventHandler(this.timer_Delay_Tick);
            // 
            // ScreenShareViewerForm
            // 
            this.ClientSize = new Size(1000, 750);
            this.Controls.Add(this.webView);
            this.Controls.Add(this.pictureBox_icon_back);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(400, 300);
            this.Name = "ScreenShareViewerForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PELRAVIO";
            this.FormClosed += new FormClosedEventHandler(this.ScreenShareViewerForm_FormClosed);
            this.Load += new EventHandler(this.ScreenShareViewerForm_Load);
            this.ResizeBegin += new EventHandler(this.ScreenShareViewerForm_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.ScreenShareViewerForm_ResizeEnd);
            this.Resize += new EventHandler(this.ScreenShareViewerForm_Resize);
            ((ISupportInitialize)(this.webView)).EndInit();
            ((ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
