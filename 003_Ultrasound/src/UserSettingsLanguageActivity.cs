/*
 * Lists the available languages as clickable rows and, once the user confirms in a hidden alert
 * view, writes the chosen language code to the user settings XML, reloads the language data, opens
 * a DeviceConnActivity and closes itself. The window size recorded at Load (X, Y) is the base for
 * all later scaling: WndProc locks the aspect ratio while the border is dragged, Resize rescales
 * controls through ResizeControl, and InitialLayout then places the top bar and alert view again.
 * A row click stores its code in the static languageCode_record, which the alert's confirm
 * callback reads. isSwitchingFormClosed is set before every close done by this form, so FormClosed
 * can tell those closes apart from the user closing the window, which ends the application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class UserSettingsLanguageActivity : Form
    {

        //Form 類型, 從哪個Form叫來的, 用來關閉目前Form時, 要回呼到哪個Form, 只能指定 Form 型態, 為了 Base 所有 Form 控制項都有的 屬性
        private Form mCallingForm = null;
        /// <summary>
        /// Set true just before each Close issued by this form; if it is still false when
        /// FormClosed runs, AppExit.RequestExit is called.
        /// </summary>
        private bool isSwitchingFormClosed = false; // 標記是否在跳轉頁面時關閉 Form
        /// <summary>
        /// When true, the next tick of timer_Delay_no_close clears it and skips the Hide.
        /// </summary>
        private bool _resumefromchildform = false;

        //For Orientation & Resize Control
        private bool isActivityLoaded = false;
        /// <summary>
        /// Field order follows the Win32 RECT that the WM_SIZING lParam points to, so Marshal can
        /// read it and write it back in place.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        /// <summary>
        /// WM_SIZING arrives while the user drags a border; its wParam carries the edge code
        /// matched against the WMSZ_ values, and bottom-right (8) is handled inline.
        /// </summary>
        private const int WM_SIZING = 0x0214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        private const int left_boundary = 15;
        private const int top_boundary = 15;
        /// <summary>
        /// Window size captured in Load and used as the divisor for every scale ratio; it stays 0
        /// until Load runs, which is why Resize checks for values above zero.
        /// </summary>
        private float X, Y; //current form size
        private float newScale, newScaleX, newScaleY; //temporary relative size ratio
        /// <summary>
        /// Set to Height / 55 in InitialLayout; a height of 1100 gives 20.
        /// </summary>
        private int cornerRadius; //corner radius for arc on each components
        //For Orientation & Resize Control
        private ResizeControl mResizeControl = new ResizeControl();
        /// <summary>
        /// Original font size per control Name; only the first control with a given name is
        /// recorded, so controls sharing a name all scale from that size.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();
        /// <summary>
        /// Its Visible flag works as a modal lock: the row, label and back-icon handlers all return
        /// at once while it is shown.
        /// </summary>
        private ChangeLanguageAlertView mChangeLanguageAlertView = new ChangeLanguageAlertView();

        /// <summary>
        /// The icon and title change only for the three API keys below; any other key keeps the
        /// designer's icon and "PELRAVIO" title. Icon files are opened relative to the working
        /// directory.
        /// </summary>
        public UserSettingsLanguageActivity()
        {
            InitializeComponent();

            // 改為 執行檔圖示
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (FileStream fs = File.OpenRead(@".\Resource\SONO USG\icon_ZENMERIO.ico"))
                {
                    this.Icon = new Icon(fs);
                }
                this.Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream fs = File.OpenRead(@".\Resource\ALF\icon_Zentatro.ico"))
                {
                    this.Icon = new Icon(fs);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream fs = File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    this.Icon = new Icon(fs);
                }
                this.Text = "Quaviza";
            }

            //For Orientation & Resize Control
            X = 0; Y = 0; newScaleX = 0; newScaleY = 0; newScale = 0;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            #region Add CustomView

            // Added hidden; the click handlers call BringToFront again each time they show it, so
            // it stays above the language rows added later in Load.
            Controls.Add(mChangeLanguageAlertView);
            mChangeLanguageAlertView.Visible = false;
            mChangeLanguageAlertView.BringToFront();
            // Confirming in the alert runs ChangeLanguageAlertView_ClickChange, which commits the
            // pending languageCode_record.
            mChangeLanguageAlertView.eventChangeLanguageAlertViewCallbackHandler += new ChangeLanguageAlertView.ChangeLanguageAlertViewCallbackHandler(ChangeLanguageAlertView_ClickChange);
            #endregion
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and its children bottom-to-top
                // with double buffering, which cuts flicker while resizing.
                handleParam.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED       
                return handleParam;
            }
        }

        //建構子中, 取得. 要回呼到那個 Form
        public UserSettingsLanguageActivity(Form callingForm) : this()
        {
            // Target for the back icon; when null, clicking back does nothing.
            mCallingForm = callingForm;
        }

        /// <summary>
        /// The order matters: the size is recorded before scaling, and the font dictionary must be
        /// filled before InitialResize looks controls up by name. Rows are added after
        /// InitialResize, so it does not scale them, and SetTag runs last so ResizeControl records
        /// the final layout, rows included.
        /// </summary>
        private void UserSettingsLanguageActivity_Load(object sender, EventArgs e)
        {
            X = this.Width;
            Y = this.Height;
            InitialRecordFontSize(this);
            InitialResize(this);

            InitialLayout();
            InitialParameter();

            //add label
            AddLanguageLabels();

            mResizeControl.SetTag(this);

            return;
        }

        /// <summary>
        /// Restores the stored window state; when not maximized it also restores the stored size
        /// and position, then lays the controls out again.
        /// </summary>
        public void FormInitialize()
        {
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE).Equals((int)FormWindowState.Maximized))
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                this.Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }

            InitialLayout();
            InitialParameter();
            return;
        }

        /// <summary>
        /// Walks the whole control tree recursively, so nested controls such as the top bar's label
        /// are recorded too.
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
                // Only the vertical factor scales fonts, e.g. 30 px with a factor of 1.5 gives 45
                // px; every font becomes Bold and is measured in pixels.
                float ctrlFont = ((float)mDictionaryFont[ctrl.Name]) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                ctrl.Font = new Font(ctrl.Font.FontFamily, ctrlFont, FontStyle.Bold, GraphicsUnit.Pixel);

                if (ctrl.Name.ToString() == "pictureBox_loading")
                {
                    ctrl.Size = new Size((int)(((float)ctrl.Size.Width) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(((float)ctrl.Size.Height) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (ctrl.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {
                    // Controls anchored Top|Left are moved and resized. Anchors not listed here,
                    // such as the Top|Left|Right top bar and green line, only get the font change.
                    ctrl.Location = new Point((int)(((float)ctrl.Location.X) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(((float)ctrl.Location.Y) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    ctrl.Size = new Size((int)(((float)ctrl.Size.Width) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(((float)ctrl.Size.Height) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (ctrl.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
                {
                    // Top|Right and Bottom|Left controls are resized but keep their location.
                    ctrl.Size = new Size((int)(((float)ctrl.Size.Width) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(((float)ctrl.Size.Height) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (ctrl.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
                {
                    ctrl.Size = new Size((int)(((float)ctrl.Size.Width) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(((float)ctrl.Size.Height) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                if (ctrl.Controls.Count > 0)
                {
                    InitialResize(ctrl);
                }
            }
        }

        /// <summary>
        /// Rebuilds an absolute layout from the current form size; it runs after Load,
        /// FormInitialize and every Resize, so it overrides ResizeControl's scaling for these
        /// controls. With Height 1000, the top bar is 100 tall, the back icon is 50×50 at Y 25, and
        /// the green line sits at Y 98.
        /// </summary>
        public void InitialLayout()
        {
            cornerRadius = this.Height / 55;

            panel_top_bar.Size = new Size(this.Width, this.Height / 10);
            // These locals hide the fields X and Y, so the recorded window size is not changed
            // here.
            int X = 0;
            int Y = 0;
            panel_top_bar.Location = new Point(X, Y);

            //top bar top bar
            pictureBox_Green_Line.Size = new Size(this.Width, 2);
            X = panel_top_bar.Location.X;
            Y = panel_top_bar.Height - 2;
            pictureBox_Green_Line.Location = new Point(X, Y);

            pictureBox_icon_back.Size = new Size(this.Height / 20, this.Height / 20);
            X = 15;
            Y = (panel_top_bar.Height - pictureBox_icon_back.Height) / 2;
            pictureBox_icon_back.Location = new Point(X, Y);

            X = pictureBox_icon_back.Location.X + pictureBox_icon_back.Width + 22;
            Y = (panel_top_bar.Height - label_top_bar_language.Height) / 2;
            label_top_bar_language.Location = new Point(X, Y);

            // The alert takes 70% of the width and 40% of the height and is centred; a width of
            // 1400 gives 980 wide at x 210.
            mChangeLanguageAlertView.Size = new Size((int)(this.Width * 0.7), (int)(this.Height * 0.4));
            mChangeLanguageAlertView.Location = new Point(this.Width / 2 - mChangeLanguageAlertView.Width / 2, this.Height / 2 - mChangeLanguageAlertView.Height / 2);
            mChangeLanguageAlertView.InitialLayout(label_top_bar_language.Font, ScrScaleFactor.GetScrDPIFactor());
        }

        public void InitialParameter()
        {
        }

        /// <summary>
        /// languageOption is read as name/code pairs: even index is the shown name, the next odd
        /// index its code, so an odd-length array would overrun. Row k sits at top-bar height + 15
        /// + k × Height/10; with Height 1000 and a 100 px bar, rows start at 115, 215, 315.
        /// </summary>
        private void AddLanguageLabels()
        {
            int height = this.Height / 10;
            int index = 0;
            for (int i = 0; i < LanguageManager.languageOption.Length; i += 2)
            {
                string language = LanguageManager.languageOption[i];
                Panel item_panel = new Panel();
                item_panel.Size = new Size(this.Width * 94/100, this.Height / 10);
                item_panel.Location = new Point(this.Width / 2 - item_panel.Width / 2, panel_top_bar.Height + (15) + (index * (height)));
                item_panel.BackColor = Color.DimGray;

                // 提前捕获 index 的当前值
                int currentIndex = index;
                // Copies taken per pass so each lambda keeps its own row's code; currentIndex * 2
                // + 1 equals i + 1.
                string languageCode = LanguageManager.languageOption[currentIndex * 2 + 1];

                item_panel.Click += (sender, e) =>
                {
                    // The panel and the label need the same handler because the label takes clicks
                    // over its own area.
                    if (mChangeLanguageAlertView.Visible) return;

                    Console.WriteLine($"Clicked on Panel #{currentIndex + 1}, Language Code: {languageCode}");
                    // The stored language is read again on every click, with " " as the default
                    // when it is missing; choosing the current language does nothing.
                    if (languageCode == SharedPreferences.prefs.ReadXML("SETTINGS_LANGUAGE", " ", SharedPreferences.prefs.GetUserSetXmlPath()))
                    {
                        Console.WriteLine("User has already set to this language!");
                        return;
                    }
                    mChangeLanguageAlertView.Visible = true;
                    mChangeLanguageAlertView.BringToFront();

                    // 替換訊息內容中的 "XXXXXXX" 為對應的語言文字， 這裡的 language = 學習鍵 LanguageManager.languageOption[i]
                    updatedMessage = ReplaceLanguagePlaceholder(Resources.change_language_alert_1, languageCode);
                    // The pending choice waits in this static until the alert is confirmed.
                    languageCode_record = languageCode;

                    mChangeLanguageAlertView.label_subtitle_1.Text = updatedMessage;
                };

                PictureBox pictureBox_green_line = new PictureBox();
                item_panel.Controls.Add(pictureBox_green_line);
                pictureBox_green_line.Size = new Size(item_panel.Width, 2);
                pictureBox_green_line.Location = new Point(0, item_panel.Height - 2);
                pictureBox_green_line.BackColor = Color.FromArgb(92, 172, 0);

                Label label = new Label();
                item_panel.Controls.Add(label);
                label.Text = language;
                label.Font = label_top_bar_language.Font;
                label.ForeColor = Color.White;
                // label.Height is read before AutoSize is turned on, so the vertical centring uses
                // the label's default height.
                label.Location = new Point(15, ((item_panel.Height - pictureBox_green_line.Height) / 2) - (label.Height / 2));
                label.AutoSize = true;

                label.Click += (sender, e) =>
                {
                    if (mChangeLanguageAlertView.Visible) return;

                    Console.WriteLine($"Clicked on Label #{currentIndex + 1}, Language Code: {languageCode}");
                    if (languageCode == SharedPreferences.prefs.ReadXML("SETTINGS_LANGUAGE", " ", SharedPreferences.prefs.GetUserSetXmlPath()))
                    {
                        Console.WriteLine("User has already set to this language!");
                        return;
                    }
                    mChangeLanguageAlertView.Visible = true;
                    mChangeLanguageAlertView.BringToFront();

                    updatedMessage = ReplaceLanguagePlaceholder(Resources.change_language_alert_1, languageCode);
                    languageCode_record = languageCode;

                    mChangeLanguageAlertView.label_subtitle_1.Text = updatedMessage;
                };

                // 如果是當前語言，添加勾號圖片
                if (languageCode == SharedPreferences.prefs.ReadXML("SETTINGS_LANGUAGE", " ", SharedPreferences.prefs.GetUserSetXmlPath()))
                {
                    PictureBox picture_checked = new PictureBox();
                    item_panel.Controls.Add(picture_checked);
                    picture_checked.Size = new Size(item_panel.Height * 2/3, item_panel.Height * 2 / 3);
                    picture_checked.Location = new Point(item_panel.Width - picture_checked.Width - 15, item_panel.Height / 2 - picture_checked.Height / 2);
                    picture_checked.BackgroundImage = Image.FromFile(@".\Resource\icon_Checked.png");
                    picture_checked.BackgroundImageLayout = ImageLayout.Zoom;
                }

                Controls.Add(item_panel);
                index++;
            }
        }


        /// <summary>
        /// Static fields, so every instance of this form shares the pending code and message.
        /// </summary>
        private static string languageCode_record = "";
        public static string updatedMessage = "";
        /// <summary>
        /// Reverse lookup over odd indices: if the code is at index 3, the name at index 2 replaces
        /// "XXXXXXX"; a code with no match gives "Unknown".
        /// </summary>
        private static string ReplaceLanguagePlaceholder(string message, string languageCode)
        {
            // 通過 System_Language_code 找對應的語言文字
            for (int i = 1; i < LanguageManager.languageOption.Length; i += 2)
            {
                if (LanguageManager.languageOption[i] == languageCode)
                {
                    string language = LanguageManager.languageOption[i - 1]; // 學習鍵對應的文字
                    return message.Replace("XXXXXXX", language);
                }
            }

            return message.Replace("XXXXXXX", "Unknown");
        }

        /// <summary>
        /// Keeps the Load-time aspect ratio while dragging. With X 1500 and Y 1000, dragging the
        /// right edge to 1800 gives newScaleX 1.2, and the bottom is set to top + 1200. Corner
        /// drags other than bottom-right hit no case, and the rectangle is written back unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)
            {

                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rc.Right - rc.Left;
                int height = rc.Bottom - rc.Top;
                int longs = (width > height) ? width : height;
                float currRelSize = X / Y;

                newScaleX = width / X;
                newScaleY = height / Y;

                switch (m.WParam.ToInt32())
                {
                    // use width to calculate height
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;
                    // use height to calculate width
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + height;
                        rc.Right = rc.Left + (int)(X * newScale);
                        break;
                    // use width to calculate height
                    case 8: /* WMSZ_BOTTOMRIGHT */
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;

                }

                // Writing the rectangle back into lParam and returning 1 without calling base
                // makes Windows use the adjusted size.
                Marshal.StructureToPtr(rc, m.LParam, false);
                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }

        private void UserSettingsLanguageActivity_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();

            if (isActivityLoaded)
            {
                mResizeControl.SetTag(this);
            }

            // Resize can fire before Load sets X and Y; the check avoids dividing by zero. Ratios
            // are from the Load size, e.g. 1800 / 1500 = 1.2.
            if (X > 0 && Y > 0)
            {
                //based on initial size to adjust all controls' size
                mResizeControl.SetControls(this.Width / X, this.Height / Y, this);
            }

            this.ResumeLayout();

            // Runs after ResizeControl, so the top bar, back icon, label and alert view end up
            // placed by InitialLayout.
            InitialLayout();
        }

        private void UserSettingsLanguageActivity_ResizeBegin(object sender, EventArgs e)
        {
            // Paired with ResumeLayout in ResizeEnd so layout waits for the whole drag.
            this.SuspendLayout();
        }

        private void UserSettingsLanguageActivity_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }

        /// <summary>
        /// The new code is saved before the language data is reloaded and before the next form is
        /// built. The flag is set before Close so FormClosed does not request an application exit.
        /// </summary>
        private void ChangeLanguageAlertView_ClickChange()
        {
            //寫入語言值到 flash memory
            SharedPreferences.prefs.WriteXML("SETTINGS_LANGUAGE", languageCode_record, SharedPreferences.prefs.GetUserSetXmlPath());

            //動態刷新語言到字典
            LanguageManager.InitializeLanguage();

            //關閉換頁，映象檢查只能用Dictionary做同一label或TextBox更改一次語言 (不能用LanGuage方式更改，會導致鏡像再次置頂值為上一次的值)
            DeviceConnActivity mDCA = new DeviceConnActivity();
            mDCA.Show();

            isSwitchingFormClosed = true; // 設定標記，允許關閉, 換頁成功, 無須再呼叫 Close()
            this.Close();
        }

        //Callback to Top Home Page
        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            // Back is ignored while the change-language alert is open.
            if (mChangeLanguageAlertView.Visible) return;

            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        #region "ActivityInterface" 要回呼到哪個 Form ; 沿用, 可替代目前 Form
        /// <summary>
        /// Acts only when the target's Name is "UserSettingsActivity"; other forms are ignored. It
        /// saves this window's size, position and state for the parent, tells the parent to resume,
        /// and closes this form 500 ms later through timer_Delay.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            if (nextForm.Name == "UserSettingsActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                this.Invalidate();
                if (nextForm is IReturnToParentForm parentForm)
                {
                    parentForm.ResumeFromChildForm();
                }

                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
        }


        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // Stopped first so the close runs on one tick only.
            timer_Delay.Stop();
            isSwitchingFormClosed = true; // 設定標記，允許關閉, 換頁成功, 無須再呼叫 Close()
            // 在換頁成功後, 移除 Task
            ActivityMonitorControl.RemoveActivity(this);

            // The flag is already set, so this close does not trigger the exit path.
            this.Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            // Hides the form instead of closing it, unless _resumefromchildform is set; that flag
            // is cleared and used up here.
            timer_Delay_no_close.Stop();
            if (_resumefromchildform) { _resumefromchildform = false; return; }
            // Else: 如果沒有往下層移動, 就只單純 Hide(), 然後保留已抓取到的 BackEnd 資訊, 表示停留再 SettingsActivity 時, 只單純 Hide() 而不做呼喚 子Form 的 ... Close(), Dispose()
            this.Hide();
        }

        #endregion
        /// <summary>
        /// Any close without the flag, such as the window's close button, requests an application
        /// exit.
        /// </summary>
        private void UserSettingsLanguageActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isSwitchingFormClosed)
            {
                //Make sure exit
                AppExit.RequestExit();
            }
        }
    }
}
