/*
 * A Windows Forms settings screen for an ultrasound app. It scales its controls to the screen when
 * it loads, keeps the window's aspect ratio fixed while the user drags an edge, and recomputes the
 * position of each settings tile whenever the form is resized. Clicking a tile or its label writes
 * a new value through SharedPreferences or LibManager. InitialParameter then reloads the values
 * and repaints every label, so the labels always reflect what was reloaded, not what was clicked.
 * The back icon records this window's geometry, resumes the calling form and hides this one after
 * a timer tick. Closing the window in any other way asks the whole app to exit.
 */
namespace Ultrasound
{
    using Microsoft.WindowsAPICodePack.Dialogs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Ultrasound.Properties;
    using Ultrasound.Tools;
    using Ultrasound.Utils;
    using static Ultrasound.Tools.ScrScaleFactor;

    public class SystemSettingActivity : Form
    {
        /// <summary>
        /// Sequential layout matches the Win32 RECT that WM_SIZING passes through LParam, so
        /// Marshal can copy it in and out field by field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The form the back icon returns to. It is null when the parameterless constructor is
        /// used, and then the back icon does nothing.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set only by the timer_Delay path before Close, so the FormClosed handler can tell this
        /// close apart from a user close, which exits the app.
        /// </summary>
        private bool isSwitchingFormClosed = false;

        /// <summary>
        /// When true, the next timer_Delay_no_close tick clears the flag and skips hiding the form
        /// once.
        /// </summary>
        private bool _resumefromchildform = false;

        /// <summary>
        /// SetTag stores the controls' current geometry and SetControls rescales them by a factor;
        /// both are called from Load and Resize.
        /// </summary>
        private ResizeControl mResizeControl = new ResizeControl();

        private bool isActivityLoaded = false;

        /// <summary>
        /// Holds each control's font size as first seen, keyed by control Name. Two controls with
        /// the same name share the first one's size.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();

        /// <summary>
        /// Windows sends this message while an edge is being dragged. LParam points to the proposed
        /// RECT, which the handler may rewrite.
        /// </summary>
        private const int WM_SIZING = 0X0214;

        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;

        /// <summary>
        /// Captured in Load as the outer width and height and never updated afterwards. WndProc and
        /// the Resize handler divide by them, so both stay at 0 until Load runs.
        /// </summary>
        private float X;        //【target00】定義視窗大小
        private float Y;        //【target00】定義視窗大小
        private float newScale; //【target01】等比例縮放的比例因子
        private float newScaleX;   //【target02】等比例縮放的比例因子，以寬度為基準
        private float newScaleY;   //【target03】等比例縮放的比例因子，以高度為基準

        protected Size originalFormSize;

        /// <summary>
        /// Set in InitialLayout as Height / 55, so an 800-pixel-high form gets 14-pixel corners.
        /// </summary>
        private int cornerRadius;//圆角半径

        public SystemSettingActivity()
        {
            InitializeComponent();

            // GetAPIKey is compared against fixed keys to choose an icon file and title. Any other
            // key keeps the icon and title that InitializeComponent set. The icon paths are
            // relative to the process working directory, and File.OpenRead throws from the
            // constructor if the file is missing.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (var iconStream = File.OpenRead(@".\Resource\SONO USG\icon_ZENMERIO.ico"))
                {
                    this.Icon = new Icon(iconStream);
                }
                this.Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (var iconStream = File.OpenRead(@".\Resource\ALF\icon_Zentatro.ico"))
                {
                    this.Icon = new Icon(iconStream);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (var iconStream = File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    this.Icon = new Icon(iconStream);
                }
                this.Text = "Quaviza";
            }

            // The scale fields start at 0; the Resize handler checks for this so it does not
            // divide by zero before Load captures the real size.
            X = 0.0f;
            Y = 0.0f;
            newScaleX = 0.0f;
            newScaleY = 0.0f;
            newScale = 0.0f;

            // ResizeRedraw repaints the whole client area on every size change, so the clipped
            // rounded tiles redraw cleanly.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the icon and title choice runs first.
        /// </summary>
        public SystemSettingActivity(Form callingForm) : this()
        {
            mCallingForm = callingForm;
        }

        private void SystemSettingActivity_Load(object sender, EventArgs e)
        {
            // The order matters here. The load-time size must be captured before any scaling; font
            // sizes must be recorded before InitialResize looks them up; and SetTag runs last, so
            // ResizeControl stores the already-scaled geometry as its baseline.
            X = this.Width;
            Y = this.Height;
            this.InitialRecordFontSize(this);
            this.InitialResize(this);
            InitialLayout();

            InitialParameter();

            this.mResizeControl.SetTag(this);
        }
        /// <summary>
        /// @brief:初始化form表單參數
        /// </summary>
        public void FormInitialize()
        {
            // Restores the geometry that SwitchToNextForm saved through InitFormPosScaleControl. A
            // stored style of 2 maximizes the window; otherwise the saved width, height and
            // position are applied. Layout and values are then recomputed.
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2) //full screen
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else //normal screen
            {
                this.WindowState = FormWindowState.Normal;

                this.Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                this.Location = new System.Drawing.Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));

            }

            this.InitialLayout();
            this.InitialParameter();
        }

        public void InitialRecordFontSize(Control cons)
        {
            // Walks the tree depth-first and records each control's font size once, keyed by Name.
            // It must run before InitialResize, which reads these entries by name and throws
            // KeyNotFoundException for any name missing here.
            foreach (Control control in cons.Controls) //遍歷窗體中的控件
            {
                if (!this.mDictionaryFont.ContainsKey(control.Name))
                {
                    this.mDictionaryFont.Add(control.Name, control.Font.Size); //記錄窗體以及窗體中控件的初始大小
                }

                if (control.Controls.Count > 0)
                    InitialRecordFontSize(control);
            }
        }

        public void InitialResize(Control cons)
        {
            foreach (Control control in cons.Controls) //遍歷窗體中的控件重新設置控件大小
            {

                // The font is scaled by the vertical factor only, and is always made Bold and
                // measured in pixels, whatever the control's original style.
                float controlNewFontSize = this.mDictionaryFont[control.Name] * GetScrResFactor(EnumResCtrl.TOP_Y_SCALING);

                control.Font = new Font(control.Font.FontFamily, controlNewFontSize, FontStyle.Bold, GraphicsUnit.Pixel);

                // Matching is on the exact anchor value. Top|Left controls are moved and resized;
                // Top|Right, Bottom|Left and pictureBox_loading are only resized. Anything else,
                // such as panel_top_bar with Top|Left|Right, only gets the new font.
                if (control.Name.ToString() == "pictureBox_loading")
                {
                    control.Size = new Size((int)(control.Size.Width * GetScrResFactor(EnumResCtrl.LEFT_X_SCALING)),
                    (int)(control.Size.Height * GetScrResFactor(EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {
                    control.Location = new Point((int)(control.Location.X * GetScrResFactor(EnumResCtrl.LEFT_X_SCALING)),
                        (int)(control.Location.Y * GetScrResFactor(EnumResCtrl.TOP_Y_SCALING)));
                    control.Size = new Size((int)(control.Size.Width * GetScrResFactor(EnumResCtrl.LEFT_X_SCALING)),
                    (int)(control.Size.Height * GetScrResFactor(EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (control.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
                {
                    control.Size = new Size((int)(control.Size.Width * GetScrResFactor(EnumResCtrl.LEFT_X_SCALING)),
                    (int)(control.Size.Height * GetScrResFactor(EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (control.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
                {
                    control.Size = new Size((int)(control.Size.Width * GetScrResFactor(EnumResCtrl.LEFT_X_SCALING)),
                    (int)(control.Size.Height * GetScrResFactor(EnumResCtrl.TOP_Y_SCALING)));
                }

                // The recursion means child controls are scaled by the same factors as their
                // parents.
                if (control.Controls.Count > 0)
                    this.InitialResize(control);
            }
        }

        public void InitialLayout()
        {
            // Every tile position is derived from the current Height using integer division. For
            // Height 800: the top bar is 80 high, the green line sits at y 78, each tile is 800 /
            // 13 = 61 high, and the gap between tiles is 80 / 4 = 20. The first tile is at y 8, so
            // the second lands at 8 + 61 + 20 = 89.
            cornerRadius = this.Height / 55;

            panel_top_bar.Size = new Size(panel_top_bar.Width, this.Height / 10);

            int panel_top_bar_bottom_x = panel_top_bar.Location.X;
            int panel_top_bar_bottom_y = panel_top_bar.Height - 2;
            pictureBox_Green_Line.Location = new Point(panel_top_bar_bottom_x, panel_top_bar_bottom_y);

            int pictureBox_icon_back_x = pictureBox_icon_back.Location.X;
            int pictureBox_icon_back_y = (panel_top_bar.Height - pictureBox_icon_back.Height) / 2;
            pictureBox_icon_back.Location = new Point(pictureBox_icon_back_x, pictureBox_icon_back_y);

            int label_top_bar_system_setting_x = label_top_bar_system_setting.Location.X;
            int label_top_bar_system_setting_y = (panel_top_bar.Height - label_top_bar_system_setting.Height) / 2;
            label_top_bar_system_setting.Location = new Point(label_top_bar_system_setting_x, label_top_bar_system_setting_y);

            flowLayoutPanel_Settings.Size = new Size(this.Width - 20, this.Height - (pictureBox_Green_Line.Location.Y + pictureBox_Green_Line.Height));

            int flowLayoutPanel_Settings_x = panel_top_bar.Location.X;
            int flowLayoutPanel_Settings_y = panel_top_bar.Height + 10;
            flowLayoutPanel_Settings.Location = new Point(flowLayoutPanel_Settings_x, flowLayoutPanel_Settings_y);

            // The inner panel is made 11/10 of the form height, taller than the form, so its
            // AutoScroll and the outer flow panel can scroll.
            panel_settings.Size = new Size(this.Width - pictureBox_icon_back.Width, this.Height * 11 / 10);

            // Each tile is half the inner panel's width and centred in it. Each label is centred
            // in its tile from the label's current auto-sized width.
            int panel_settings_x = pictureBox_icon_back.Width / 2 - pictureBox_icon_back.Location.X;
            int panel_settings_y = 10;
            panel_settings.Location = new Point(panel_settings_x, panel_settings_y);

            panel_SetChargeWhileScanning.Size = new Size(panel_settings.Width / 2, this.Height / 13);

            int panel_SetChargeWhileScanning_top_x = panel_settings.Width / 2 - panel_SetChargeWhileScanning.Width / 2;
            int panel_SetChargeWhileScanning_top_y = panel_top_bar.Height / 10;
            panel_SetChargeWhileScanning.Location = new Point(panel_SetChargeWhileScanning_top_x, panel_SetChargeWhileScanning_top_y);

            // The tile must already have its final size here, because the clip region is built
            // from its current Width and Height.
            drawRoundedPanel(panel_SetChargeWhileScanning);

            int label_SetChargeWhileScanning_x = panel_SetChargeWhileScanning.Width / 2 - label_SetChargeWhileScanning.Width / 2;
            int label_SetChargeWhileScanning_y = panel_SetChargeWhileScanning.Height / 2 - label_SetChargeWhileScanning.Height / 2;
            label_SetChargeWhileScanning.Location = new Point(label_SetChargeWhileScanning_x, label_SetChargeWhileScanning_y);

            panel_set_2_4_G_WiFi.Size = new Size(panel_settings.Width / 2, this.Height / 13);

            int panel_set_2_4_G_WiFi_x = panel_settings.Width / 2 - panel_set_2_4_G_WiFi.Width / 2;
            int panel_set_2_4_G_WiFi_y = panel_SetChargeWhileScanning.Location.Y + panel_SetChargeWhileScanning.Height + panel_top_bar.Height / 4;
            panel_set_2_4_G_WiFi.Location = new Point(panel_set_2_4_G_WiFi_x, panel_set_2_4_G_WiFi_y);

            drawRoundedPanel(panel_set_2_4_G_WiFi);

            int label_set_2_4_G_WiFi_x = panel_set_2_4_G_WiFi.Width / 2 - label_set_2_4_G_WiFi.Width / 2;
            int label_set_2_4_G_WiFi_y = panel_set_2_4_G_WiFi.Height / 2 - label_set_2_4_G_WiFi.Height / 2;
            label_set_2_4_G_WiFi.Location = new Point(label_set_2_4_G_WiFi_x, label_set_2_4_G_WiFi_y);

            panel_set_5_G_WiFi.Size = new Size(panel_settings.Width / 2, this.Height / 13);

            int panel_set_5_G_WiFi_x = panel_settings.Width / 2 - panel_set_5_G_WiFi.Width / 2;
            int panel_set_5_G_WiFi_y = panel_set_2_4_G_WiFi.Location.Y + panel_set_2_4_G_WiFi.Height + panel_top_bar.Height / 4;
            panel_set_5_G_WiFi.Location = new Point(panel_set_5_G_WiFi_x, panel_set_5_G_WiFi_y);

            drawRoundedPanel(panel_set_5_G_WiFi);

            int label_set_5_G_WiFi_x = panel_set_5_G_WiFi.Width / 2 - label_set_5_G_WiFi.Width / 2;
            int label_set_5_G_WiFi_y = panel_set_5_G_WiFi.Height / 2 - label_set_5_G_WiFi.Height / 2;
            label_set_5_G_WiFi.Location = new Point(label_set_5_G_WiFi_x, label_set_5_G_WiFi_y);


            panel_Gain_Range.Size = new Size(panel_settings.Width / 2, this.Height / 13);

            int panel_Gain_Range_top_x = panel_settings.Width / 2 - panel_Gain_Range.Width / 2;
            int panel_Gain_Range_top_y = panel_set_5_G_WiFi.Location.Y + panel_set_5_G_WiFi.Height + panel_top_bar.Height / 4;
            panel_Gain_Range.Location = new Point(panel_Gain_Range_top_x, panel_Gain_Range_top_y);

            drawRoundedPanel(panel_Gain_Range);

            int label_Gain_Range_x = panel_Gain_Range.Width / 2 - label_Gain_Range.Width / 2;
            int label_Gain_Range_y = panel_Gain_Range.Height / 2 - label_Gain_Range.Height / 2;
            label_Gain_Range.Location = new Point(label_Gain_Range_x, label_Gain_Range_y);

            panel_ExportLocalAppData.Size = new Size(panel_settings.Width / 2, this.Height / 13);

            int panel_ExportLocalAppData_top_x = panel_settings.Width / 2 - panel_ExportLocalAppData.Width / 2;
            int panel_ExportLocalAppData_top_y = panel_Gain_Range.Location.Y + panel_Gain_Range.Height + panel_top_bar.Height / 4;
            panel_ExportLocalAppData.Location = new Point(panel_ExportLocalAppData_top_x, panel_ExportLocalAppData_top_y);

            drawRoundedPanel(panel_ExportLocalAppData);

            int label_ExportLocalAppData_x = panel_ExportLocalAppData.Width / 2 - label_ExportLocalAppData.Width / 2;
            int label_ExportLocalAppData_y = panel_ExportLocalAppData.Height / 2 - label_ExportLocalAppData.Height / 2;
            label_ExportLocalAppData.Location = new Point(label_ExportLocalAppData_x, label_ExportLocalAppData_y);
        }

        private void InitialParameter()
        {
            LibManager.InitialWiFiParameter();
            LibManager.InitialGainRangeParameter();
            LibManager.InitialChargeWhileScanningParameter();

            ChannelStatusDisplay(LibManager.forceChannelStatus);
            Channel5GStatusDisplay(LibManager.force5GChannelStatus);
            SetChargeWhileScanning_StatusDisplay(LibManager.setChargeWhileScanning);
            GainRange_0_100_StatusDisplay(LibManager.sysGainRange0_100);
        }

        /// <summary>
        /// 角切割
        /// </summary>
        /// <param name="roundedPanel"></param>
        void drawRoundedPanel(Panel roundedPanel)
        {
            // Clipping is skipped when the radius is 0 or the panel is smaller than two radii in
            // either direction, because the corner arcs would then overlap. The tile then stays
            // square.
            if (cornerRadius <= 0 || roundedPanel.Width < cornerRadius * 2 || roundedPanel.Height < cornerRadius * 2)
            {
                return;
            }

            using (GraphicsPath gp = new GraphicsPath())
            {
                // Four quarter-circle arcs, clockwise from top-left (180°), top-right (270°),
                // bottom-right (0°) and bottom-left (90°). CloseAllFigures joins them with
                // straight edges, and the result becomes the panel's Region, so clicks and
                // painting outside the rounded shape are clipped.
                gp.AddArc(0, 0, cornerRadius * 2, cornerRadius * 2, 180, 90);
                gp.AddArc(roundedPanel.Width - cornerRadius * 2, 0, cornerRadius * 2, cornerRadius * 2, 270, 90);
                gp.AddArc(roundedPanel.Width - cornerRadius * 2, roundedPanel.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
                gp.AddArc(0, roundedPanel.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
                gp.CloseAllFigures();
                roundedPanel.Region = new Region(gp);
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The proposed rectangle is forced back to the load-time aspect ratio X:Y. For
            // example, with X = 1000 and Y = 500, dragging the right edge to a width of 1200 gives
            // newScaleX = 1.2, so the bottom is reset to Top + 600.
            if (m.Msg == WM_SIZING)
            {
                //當大小發生改變時發生此事件
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int rcWidth = rc.Right - rc.Left;
                int rcHeight = rc.Bottom - rc.Top;
                int rcMaxWH = rcWidth > rcHeight ? rcWidth : rcHeight;//當前大小最大值

                float scaleXDownOrY = (float)X / Y; //元件
                // Both factors are computed against the load-time size, not the previous drag
                // step, so rounding does not build up from one WM_SIZING message to the next.
                newScaleX = (float)rcWidth / X;
                newScaleY = (float)rcHeight / Y;
                // WParam names the edge or corner being dragged. Left, right and bottom-right
                // drags follow the width; top and bottom drags follow the height.
                switch (m.WParam.ToInt32())
                {
                    case WMSZ_LEFT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);//重置拖動後的大小，以寬度為基準
                        rc.Right = rc.Left + rcWidth;
                        break;
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);//重置拖動後的大小，以寬度為基準
                        rc.Right = rc.Left + rcWidth;
                        break;
                    // Height-led drags recompute Right from the height. For example, dragging to a
                    // height of 400 with Y = 500 gives a width of 0.8 × X.
                    case WMSZ_TOP:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + rcHeight;
                        rc.Right = rc.Left + (int)(X * newScale);//重置拖動後的大小，以高度為基準
                        break;
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + rcHeight;
                        rc.Right = rc.Left + (int)(X * newScale);//重置拖動後的大小，以高度為基準
                        break;
                    // 8 is the Win32 code for the bottom-right corner. Other corners match no
                    // case, so their rectangle is written back unchanged.
                    case 8: //右下角
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);//重置拖動後的大小，以寬度為基準
                        rc.Right = rc.Left + rcWidth;
                        break;
                }

                // Writing the struct back to LParam is what makes Windows use the adjusted
                // rectangle. Returning 1 marks the message as handled, and base.WndProc is skipped
                // for it.
                Marshal.StructureToPtr(rc, m.LParam, false);
                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }

        public void SwitchToNextForm(Form nextForm)
        {
            // Only a target form named DeviceConnActivity is handled; any other form passed in is
            // ignored. The current geometry is saved first, so that FormInitialize on the next
            // form can restore it.
            if (nextForm.Name == "DeviceConnActivity")
            {
                ////RECORD CURRENT FORM POSITION, SIZE and STATUS////
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                DeviceConnActivity.updatePatientId();

                // The target resumes before this form hides. Hiding is deferred to the
                // timer_Delay_no_close tick, 500 ms later by the designer interval.
                if (nextForm is IReturnToParentForm child)
                {
                    child.ResumeFromChildForm();
                }

                this.Invalidate();
                //Delay hiding the form
                this.timer_Delay_no_close.Enabled = true;
                this.timer_Delay_no_close.Start();
            }
        }

        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the tick from firing again. The flag is set before Close so
            // that the FormClosed handler does not request an app exit.
            timer_Delay.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            // A one-shot tick: the flag check lets a resume that arrives in between cancel this
            // pending hide.
            timer_Delay_no_close.Stop();

            if (_resumefromchildform == true)
            {
                _resumefromchildform = false;
                return;
            }
            this.Hide();
        }

        private void SystemSettingActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A close that did not come through the timer_Delay path, such as the window's close
            // button, ends the whole application.
            if (!isSwitchingFormClosed)
            {
                AppExit.RequestExit();
            }
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        private void SystemSettingActivity_Resize(object sender, EventArgs e)
        {
            // Scaling uses the ratio of the current size to the load-time size. The X and Y guard
            // prevents a division by zero if Resize fires during construction. InitialLayout then
            // recomputes tile positions from the new Height.
            this.SuspendLayout();
            if (this.isActivityLoaded)
            {
                this.mResizeControl.SetTag(this);
            }
            if (X > 0.0f && Y > 0.0f)
            {
                this.mResizeControl.SetControls(this.Width / X, this.Height / Y, this);//縮放比例因子，往大放時，可能會有累積誤差，建議針對視窗最大最小值做限制
            }
            this.ResumeLayout();

            this.InitialLayout();
        }

        private void SystemSettingActivity_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
        }

        private void SystemSettingActivity_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }

        private void panel_SetChargeWhileScanning_Click(object sender, EventArgs e)
        {
            SetChargeWhileScanning_Click();
        }
        private void label_SetChargeWhileScanning_Click(object sender, EventArgs e)
        {
            SetChargeWhileScanning_Click();
        }
        private void SetChargeWhileScanning_Click()
        {
            // The stored value toggles between "1" and "0". A missing key reads as the " " default
            // and, like any value other than "1", becomes "1".
            if (SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_CHARGE_WHILE_SCANNING", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
            {
                SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_CHARGE_WHILE_SCANNING", "0", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else
            {
                SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_CHARGE_WHILE_SCANNING", "1", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            // Reloads all LibManager values and repaints every label, not only the one that was
            // clicked.
            InitialParameter();
        }

        private void SetChargeWhileScanning_StatusDisplay(bool setChargeWhileScanning)
        {
            if (setChargeWhileScanning)
            {
                label_SetChargeWhileScanning.ForeColor = Color.Blue;
                label_SetChargeWhileScanning.Text = Resources.sys_setting_set_allow_charge_on;
            }
            else
            {
                label_SetChargeWhileScanning.ForeColor = Color.White;
                label_SetChargeWhileScanning.Text = Resources.sys_setting_set_allow_charge_off;
            }
        }

        private void panel_set_2_4_G_WiFi_Click(object sender, EventArgs e)
        {
            Set_2_4_G_Click();
        }
        private void label_set_2_4_G_WiFi_Click(object sender, EventArgs e)
        {
            Set_2_4_G_Click();
        }

        private void Set_2_4_G_Click()
        {
            // Cycles 0 to 13 and wraps to 0, so 13 → 14 → 0. The number is stored as text and then
            // reloaded through InitialParameter.
            LibManager.forceChannelStatus = LibManager.forceChannelStatus + 1;
            if (LibManager.forceChannelStatus == 14)
            {
                LibManager.forceChannelStatus = 0;
            }

            SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_CHANNEL", LibManager.forceChannelStatus.ToString(), SharedPreferences.prefs.GetUserSetXmlPath());
            InitialParameter();
        }

        private void ChannelStatusDisplay(int new_status)
        {
            // Status 0 means off. Any other status indexes LibManager.sysSettingChannelList, so
            // the list must have an entry at every value Set_2_4_G_Click can produce. Each refresh
            // also writes Channel_Status to the settings file.
            if (new_status == 0)
            {
                label_set_2_4_G_WiFi.ForeColor = Color.White;
                label_set_2_4_G_WiFi.Text = Resources.sys_setting_set_channel_off;
                SharedPreferences.prefs.WriteXML("Channel_Status", "false", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else
            {
                label_set_2_4_G_WiFi.ForeColor = Color.Blue;
                label_set_2_4_G_WiFi.Text = Resources.sys_setting_set_channel + LibManager.sysSettingChannelList[new_status].ToString();
                SharedPreferences.prefs.WriteXML("Channel_Status", "true", SharedPreferences.prefs.GetUserSetXmlPath());
            }
        }

        private void panel_set_5_G_WiFi_Click(object sender, EventArgs e)
        {
            Set_5G_Click();
        }
        private void label_set_5_G_WiFi_Click(object sender, EventArgs e)
        {
            Set_5G_Click();
        }
        private void Set_5G_Click()
        {
            // Cycles 0 to 26, wrapping at 27, in the same way as the 2.4 GHz setting.
            LibManager.force5GChannelStatus = LibManager.force5GChannelStatus + 1;
            if (LibManager.force5GChannelStatus == 27)
            {
                LibManager.force5GChannelStatus = 0;
            }

            SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_5G_CHANNEL", LibManager.force5GChannelStatus.ToString(), SharedPreferences.prefs.GetUserSetXmlPath());
            InitialParameter();
        }

        private void Channel5GStatusDisplay(int new_status)
        {
            // Status 0 shows off. Other values index LibManager.sysSetting5GChannelList, and every
            // refresh rewrites Channel_5G_Status.
            if (new_status == 0)
            {
                label_set_5_G_WiFi.ForeColor = Color.White;
                label_set_5_G_WiFi.Text = Resources.sys_setting_set_5g_channel_off;
                SharedPreferences.prefs.WriteXML("Channel_5G_Status", "false", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else
            {
                label_set_5_G_WiFi.ForeColor = Color.Blue;
                label_set_5_G_WiFi.Text = Resources.sys_setting_set_5g_channel + LibManager.sysSetting5GChannelList[new_status].ToString();
                SharedPreferences.prefs.WriteXML("Channel_5G_Status", "true", SharedPreferences.prefs.GetUserSetXmlPath());
            }
        }

        private void label_Gain_Range_Click(object sender, EventArgs e)
        {
            Gain_Range_Click();
        }
        private void panel_Gain_Range_Click(object sender, EventArgs e)
        {
            Gain_Range_Click();
        }

        private void Gain_Range_Click()
        {
            // The same toggle as charge-while-scanning: "1" becomes "0", and anything else,
            // including a missing key, becomes "1".
            if (SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_GAIN_RANGE_0_100", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
            {
                SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_GAIN_RANGE_0_100", "0", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else
            {
                SharedPreferences.prefs.WriteXML("DALVOVIK_SYS_SETTING_GAIN_RANGE_0_100", "1", SharedPreferences.prefs.GetUserSetXmlPath());
            }
            InitialParameter();
        }

        private void GainRange_0_100_StatusDisplay(bool sysGainRange0_100)
        {
            if (sysGainRange0_100)
            {
                label_Gain_Range.ForeColor = Color.Blue;
                // Unlike the other labels, these texts are literals rather than resources.
                label_Gain_Range.Text = "Gain range use 0 ~ 100: (ON)";
            }
            else
            {
                label_Gain_Range.ForeColor = Color.White;
                label_Gain_Range.Text = "Gain range use 0 ~ 100: (OFF)";
            }
        }
        private void label_ExportLocalAppData_Click(object sender, EventArgs e)
        {
            ExportLocalAppData();
        }
        private void panel_ExportLocalAppData_Click(object sender, EventArgs e)
        {
            ExportLocalAppData();
        }
        private void ExportLocalAppData()
        {
            // The picker starts in LocalApplicationData combined with the folder name stored under
            // APIKEY_FOLDER_NAME when that folder exists, and in LocalApplicationData itself
            // otherwise.
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string sysFolderName =
                SharedPreferences.prefs.ReadXML("APIKEY_FOLDER_NAME", "", SharedPreferences.prefs.GetUserSetXmlPath());
            string sourceFolderPath = Path.Combine(localAppData, sysFolderName);

            string initialFolder = Directory.Exists(sourceFolderPath) ? Path.GetFullPath(sourceFolderPath) : localAppData;

            var selectedPickedFolders = new List<string>();
            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.Title = Resources.sys_setting_select_folders_export;
                dialog.InitialDirectory = initialFolder;
                dialog.Multiselect = true;
                dialog.IsFolderPicker = true;

                // Cancelling the dialog ends the export with nothing written. Picked paths that
                // are no longer directories are dropped.
                if (dialog.ShowDialog() != CommonFileDialogResult.Ok)
                {
                    return;
                }

                selectedPickedFolders.AddRange(dialog.FileNames.Where(Directory.Exists));
            }

            // The set is case-insensitive, so a file reached twice, for example through
            // overlapping picked folders or as one of the root files, is copied once.
            var collectedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var pickedFolder in selectedPickedFolders)
            {
                foreach (var file in EnumerateAllFiles(pickedFolder))
                {
                    collectedFiles.Add(file);
                }
            }

            // These three files in the start folder are added whenever they exist, even if the
            // picked folders do not contain them.
            var rootFilesToInclude = new[]
            {
                Path.Combine(initialFolder, "appConfig.xml"),
                Path.Combine(initialFolder, "FEBE.db"),
                Path.Combine(initialFolder, "patientInfo.db")
            };

            foreach (var file in rootFilesToInclude)
            {
                if (File.Exists(file))
                {
                    collectedFiles.Add(file);
                }
            }

            if (collectedFiles.Count == 0)
            {
                MessageBox.Show(Resources.sys_setting_no_files_export,
                    Resources.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Each export goes into a new folder named with a second-resolution timestamp, under
            // the path stored as export_file_path.
            string exportRootPath = SharedPreferences.prefs.ReadXML("export_file_path", "", SharedPreferences.prefs.GetUserSetXmlPath());
            string exportRoot = Path.Combine(exportRootPath, $"System_Export_{DateTime.Now:yyyyMMdd_HHmmss}");
            Directory.CreateDirectory(exportRoot);

            int copied = 0, skipped = 0;

            foreach (var file in collectedFiles)
            {
                try
                {
                    // Files under the start folder keep their path relative to it. Any other file
                    // is placed by its own directory, so only its name is kept. For example, with
                    // start C:\A, C:\A\img\1.png becomes img\1.png, while D:\X\y.txt becomes
                    // y.txt.
                    string pickedBase = file.StartsWith(initialFolder, StringComparison.OrdinalIgnoreCase)
                        ? initialFolder
                        : Path.GetDirectoryName(file) ?? initialFolder;

                    string relative = GetRelativePathCompat(pickedBase, file);
                    string dest = Path.Combine(exportRoot, relative);

                    string destDir = Path.GetDirectoryName(dest);
                    if(!string.IsNullOrEmpty(destDir))
                        Directory.CreateDirectory(destDir);

                    // Existing files are overwritten. Any exception while copying a file counts it
                    // as skipped and the loop moves on, so one failure does not stop the export.
                    File.Copy(file, dest, true);
                    copied++;
                }
                catch
                {
                    skipped++;
                }
            }

            MessageBox.Show(Resources.user_settings_storage_path + $": {exportRoot}\n{Resources.save_success}: {copied}, {Resources.failed_to_save}: {skipped}",
                Resources.export_complete, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Opening Explorer on the result is best-effort; any failure there is ignored.
            try { System.Diagnostics.Process.Start("explorer.exe", "\"" + exportRoot + "\""); } catch { }
        }

        private static IEnumerable<string> EnumerateAllFiles(string root)
        {
            // Iterative depth-first walk with an explicit stack, yielding lazily. Each directory's
            // files come before its subdirectories, which are then popped in reverse order of
            // enumeration.
            var stack = new Stack<string>();
            stack.Push(root);

            while (stack.Count > 0)
            {
                var dir = stack.Pop();

                IEnumerable<string> filesInDir;
                // A directory that cannot be listed yields no files or subdirectories instead of
                // throwing.
                try { filesInDir = Directory.EnumerateFiles(dir); }
                catch { filesInDir = Array.Empty<string>(); }

                IEnumerable<string> subs;
                try { subs = Directory.EnumerateDirectories(dir); }
                catch { subs = Array.Empty<string>(); }

                foreach (var f in filesInDir) yield return f;
                foreach (var d in subs) stack.Push(d);
            }
        }

        private static string GetRelativePathCompat(string basePath, string fullPath)
        {
            // The trailing separator makes Uri treat the base as a directory; without it
            // MakeRelativeUri would resolve against the parent and drop the last folder. For
            // example, C:\A\ and C:\A\img\x y.png give "img/x%20y.png", which is unescaped to
            // "img/x y.png" and then rewritten with the platform separator.
            var baseFull = Path.GetFullPath(basePath)
                .TrimEnd(Path.DirectorySeparatorChar);

            basePath = baseFull + Path.DirectorySeparatorChar;
            fullPath = Path.GetFullPath(fullPath);
            var baseUri = new Uri(basePath, UriKind.Absolute);
            var fullUri = new Uri(fullPath, UriKind.Absolute);
            var relativeUri = baseUri.MakeRelativeUri(fullUri);
            var relativePath = Uri.UnescapeDataString(relativeUri.ToString());

            return relativePath.Replace('/', Path.DirectorySeparatorChar);
        }

        private IContainer components = null;
        private Timer timer_Delay_no_close;
        private Timer timer_Delay;
        private Panel panel_top_bar;
        private Label label_top_bar_system_setting;
        private PictureBox pictureBox_icon_back;
        private PictureBox pictureBox_Green_Line;
        private FlowLayoutPanel flowLayoutPanel_Settings;
        private Panel panel_settings;
        private Panel panel_set_2_4_G_WiFi;
        private Label label_set_2_4_G_WiFi;
        private Panel panel_set_5_G_WiFi;
        private Label label_set_5_G_WiFi;
        private Panel panel_Gain_Range;
        private Label label_Gain_Range;
        private Panel panel_SetChargeWhileScanning;
        private Label label_SetChargeWhileScanning;
        private Panel panel_ExportLocalAppData;
        private Label label_ExportLocalAppData;

        /// <summary>
        /// components owns both timers, so disposing it stops and releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingActivity));
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.label_top_bar_system_setting = new System.Windows.Forms.Label();
            this.pictureBox_icon_back = new System.Windows.Forms.PictureBox();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel_Settings = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_settings = new System.Windows.Forms.Panel();
            this.panel_ExportLocalAppData = new System.Windows.Forms.Panel();
            this.label_ExportLocalAppData = new System.Windows.Forms.Label();
            this.panel_SetChargeWhileScanning = new System.Windows.Forms.Panel();
            this.label_SetChargeWhileScanning = new System.Windows.Forms.Label();
            this.panel_Gain_Range = new System.Windows.Forms.Panel();
            this.label_Gain_Range = new System.Windows.Forms.Label();
            this.panel_set_5_G_WiFi = new System.Windows.Forms.Panel();
            this.label_set_5_G_WiFi = new System.Windows.Forms.Label();
            this.panel_set_2_4_G_WiFi = new System.Windows.Forms.Panel();
            this.label_set_2_4_G_WiFi = new System.Windows.Forms.Label();
            this.panel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.flowLayoutPanel_Settings.SuspendLayout();
            this.panel_settings.SuspendLayout();
            this.panel_ExportLocalAppData.SuspendLayout();
            this.panel_SetChargeWhileScanning.SuspendLayout();
            this.panel_Gain_Range.SuspendLayout();
            this.panel_set_5_G_WiFi.SuspendLayout();
            this.panel_set_2_4_G_WiFi.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.panel_top_bar.Controls.Add(this.label_top_bar_system_setting);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_back);
            this.panel_top_bar.Controls.Add(this.pictureBox_Green_Line);
            this.panel_top_bar.Location = new System.Drawing.Point(0, 3);
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(2980, 96);
            this.panel_top_bar.TabIndex = 5;
            // 
            // label_top_bar_system_setting
            // 
            this.label_top_bar_system_setting.AutoSize = true;
            this.label_top_bar_system_setting.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_top_bar_system_setting.ForeColor = System.Drawing.Color.White;
            this.label_top_bar_system_setting.Location = new System.Drawing.Point(119, 26);
            this.label_top_bar_system_setting.Name = "label_top_bar_system_setting";
            this.label_top_bar_system_setting.Size = new System.Drawing.Size(236, 38);
            this.label_top_bar_system_setting.TabIndex = 3;
            this.label_top_bar_system_setting.Text = global::Ultrasound.Properties.Resources.sys_setting_title;
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.BackgroundImage = global::Ultrasound.Properties.Resources.icon_back;
            this.pictureBox_icon_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_back.Location = new System.Drawing.Point(13, 13);
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_back.TabIndex = 1;
            this.pictureBox_icon_back.TabStop = false;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(0, 84);
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(2595, 2);
            this.pictureBox_Green_Line.TabIndex = 0;
            this.pictureBox_Green_Line.TabStop = false;
            // 
            // flowLayoutPanel_Settings
            // 
            this.flowLayoutPanel_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel_Settings.AutoScroll = true;
            this.flowLayoutPanel_Settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.flowLayoutPanel_Settings.Controls.Add(this.panel_settings);
            this.flowLayoutPanel_Settings.Location = new System.Drawing.Point(0, 108);
            this.flowLayoutPanel_Settings.Name = "flowLayoutPanel_Settings";
            this.flowLayoutPanel_Settings.Padding = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel_Settings.Size = new System.Drawing.Size(1539, 1182);
            this.flowLayoutPanel_Settings.TabIndex = 7;
            // 
            // panel_settings
            // 
            this.panel_settings.AutoScroll = true;
            this.panel_settings.BackColor = System.Drawing.Color.Transparent;
            this.panel_settings.Controls.Add(this.panel_ExportLocalAppData);
            this.panel_settings.Controls.Add(this.panel_SetChargeWhileScanning);
            this.panel_settings.Controls.Add(this.panel_Gain_Range);
            this.panel_settings.Controls.Add(this.panel_set_5_G_WiFi);
            this.panel_settings.Controls.Add(this.panel_set_2_4_G_WiFi);
            this.panel_settings.Location = new System.Drawing.Point(8, 8);
            this.panel_settings.Name = "panel_settings";
            this.panel_settings.Size = new System.Drawing.Size(1473, 755);
            this.panel_settings.TabIndex = 5;
            // 
            // panel_ExportLocalAppData
            // 
            this.panel_ExportLocalAppData.BackColor = System.Drawing.Color.DimGray;
            this.panel_ExportLocalAppData.Controls.Add(this.label_ExportLocalAppData);
            this.panel_ExportLocalAppData.Location = new System.Drawing.Point(267, 563);
            this.panel_ExportLocalAppData.Name = "panel_ExportLocalAppData";
            this.panel_ExportLocalAppData.Size = new System.Drawing.Size(721, 100);
            this.panel_ExportLocalAppData.TabIndex = 13;
            this.panel_ExportLocalAppData.Click += new System.EventHandler(this.panel_ExportLocalAppData_Click);
            // 
            // label_ExportLocalAppData
            // 
            this.label_ExportLocalAppData.AutoSize = true;
            this.label_ExportLocalAppData.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_ExportLocalAppData.ForeColor = System.Drawing.Color.White;
            this.label_ExportLocalAppData.Location = new System.Drawing.Point(154, 25);
            this.label_ExportLocalAppData.Name = "label_ExportLocalAppData";
            this.label_ExportLocalAppData.Size = new System.Drawing.Size(618, 48);
            this.label_ExportLocalAppData.TabIndex = 8;
            this.label_ExportLocalAppData.Text = "Search then Export Files in Review";
            this.label_ExportLocalAppData.Click += new System.EventHandler(this.label_ExportLocalAppData_Click);
            // 
            // panel_SetChargeWhileScanning
            // 
            this.panel_SetChargeWhileScanning.BackColor = System.Drawing.Color.DimGray;
            this.panel_SetChargeWhileScanning.Controls.Add(this.label_SetChargeWhileScanning);
            this.panel_SetChargeWhileScanning.Location = new System.Drawing.Point(271, 28);
            this.panel_SetChargeWhileScanning.Name = "panel_SetChargeWhileScanning";
            this.panel_SetChargeWhileScanning.Size = new System.Drawing.Size(721, 100);
            this.panel_SetChargeWhileScanning.TabIndex = 11;
            this.panel_SetChargeWhileScanning.Click += new System.EventHandler(this.panel_SetChargeWhileScanning_Click);
            // 
            // label_SetChargeWhileScanning
            // 
            this.label_SetChargeWhileScanning.AutoSize = true;
            this.label_SetChargeWhileScanning.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_SetChargeWhileScanning.ForeColor = System.Drawing.Color.White;
            this.label_SetChargeWhileScanning.Location = new System.Drawing.Point(143, 27);
            this.label_SetChargeWhileScanning.Name = "label_SetChargeWhileScanning";
            this.label_SetChargeWhileScanning.Size = new System.Drawing.Size(443, 38);
            this.label_SetChargeWhileScanning.TabIndex = 8;
            this.label_SetChargeWhileScanning.Text = global::Ultrasound.Properties.Resources.sys_setting_set_allow_charge_off;
            this.label_SetChargeWhileScanning.Click += new System.EventHandler(this.label_SetChargeWhileScanning_Click);
            // 
            // panel_Gain_Range
            // 
            this.panel_Gain_Range.BackColor = System.Drawing.Color.DimGray;
            this.panel_Gain_Range.Controls.Add(this.label_Gain_Range);
            this.panel_Gain_Range.Location = new System.Drawing.Point(267, 427);
            this.panel_Gain_Range.Name = "panel_Gain_Range";
            this.panel_Gain_Range.Size = new System.Drawing.Size(721, 100);
            this.panel_Gain_Range.TabIndex = 12;
            this.panel_Gain_Range.Click += new System.EventHandler(this.panel_Gain_Range_Click);
            // 
            // label_Gain_Range
            // 
            this.label_Gain_Range.AutoSize = true;
            this.label_Gain_Range.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_Gain_Range.ForeColor = System.Drawing.Color.White;
            this.label_Gain_Range.Location = new System.Drawing.Point(154, 25);
            this.label_Gain_Range.Name = "label_Gain_Range";
            this.label_Gain_Range.Size = new System.Drawing.Size(432, 38);
            this.label_Gain_Range.TabIndex = 8;
            this.label_Gain_Range.Text = "Gain range use 0 ~ 100: (OFF)";
            this.label_Gain_Range.Click += new System.EventHandler(this.label_Gain_Range_Click);
            // 
            // panel_set_5_G_WiFi
            // 
            this.panel_set_5_G_WiFi.BackColor = System.Drawing.Color.DimGray;
            this.panel_set_5_G_WiFi.Controls.Add(this.label_set_5_G_WiFi);
            this.panel_set_5_G_WiFi.Location = new System.Drawing.Point(267, 296);
            this.panel_set_5_G_WiFi.Name = "panel_set_5_G_WiFi";
            this.panel_set_5_G_WiFi.Size = new System.Drawing.Size(721, 100);
            this.panel_set_5_G_WiFi.TabIndex = 11;
            this.panel_set_5_G_WiFi.Click += new System.EventHandler(this.panel_set_5_G_WiFi_Click);
            // 
            // label_set_5_G_WiFi
            // 
            this.label_set_5_G_WiFi.AutoSize = true;
            this.label_set_5_G_WiFi.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_set_5_G_WiFi.ForeColor = System.Drawing.Color.White;
            this.label_set_5_G_WiFi.Location = new System.Drawing.Point(143, 27);
            this.label_set_5_G_WiFi.Name = "label_set_5_G_WiFi";
            this.label_set_5_G_WiFi.Size = new System.Drawing.Size(475, 38);
            this.label_set_5_G_WiFi.TabIndex = 8;
            this.label_set_5_G_WiFi.Text = global::Ultrasound.Properties.Resources.sys_setting_set_5g_channel_off;
            this.label_set_5_G_WiFi.Click += new System.EventHandler(this.label_set_5_G_WiFi_Click);
            // 
            // panel_set_2_4_G_WiFi
            // 
            this.panel_set_2_4_G_WiFi.BackColor = System.Drawing.Color.DimGray;
            this.panel_set_2_4_G_WiFi.Controls.Add(this.label_set_2_4_G_WiFi);
            this.panel_set_2_4_G_WiFi.Location = new System.Drawing.Point(267, 160);
            this.panel_set_2_4_G_WiFi.Name = "panel_set_2_4_G_WiFi";
            this.panel_set_2_4_G_WiFi.Size = new System.Drawing.Size(721, 100);
            this.panel_set_2_4_G_WiFi.TabIndex = 10;
            this.panel_set_2_4_G_WiFi.Click += new System.EventHandler(this.panel_set_2_4_G_WiFi_Click);
            // 
            // label_set_2_4_G_WiFi
            // 
            this.label_set_2_4_G_WiFi.AutoSize = true;
            this.label_set_2_4_G_WiFi.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_set_2_4_G_WiFi.ForeColor = System.Drawing.Color.White;
            this.label_set_2_4_G_WiFi.Location = new System.Drawing.Point(143, 27);
            this.label_set_2_4_G_WiFi.Name = "label_set_2_4_G_WiFi";
            this.label_set_2_4_G_WiFi.Size = new System.Drawing.Size(499, 38);
            this.label_set_2_4_G_WiFi.TabIndex = 8;
            this.label_set_2_4_G_WiFi.Text = global::Ultrasound.Properties.Resources.sys_setting_set_channel_off;
            this.label_set_2_4_G_WiFi.Click += new System.EventHandler(this.label_set_2_4_G_WiFi_Click);
            // 
            // SystemSettingActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1539, 791);
            this.Controls.Add(this.flowLayoutPanel_Settings);
            this.Controls.Add(this.panel_top_bar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SystemSettingActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SystemSettingActivity_FormClosed);
            this.Load += new System.EventHandler(this.SystemSettingActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.SystemSettingActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.SystemSettingActivity_ResizeEnd);
            this.Resize += new System.EventHandler(this.SystemSettingActivity_Resize);
            this.panel_top_bar.ResumeLayout(false);
            this.panel_top_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.flowLayoutPanel_Settings.ResumeLayout(false);
            this.panel_settings.ResumeLayout(false);
            this.panel_ExportLocalAppData.ResumeLayout(false);
            this.panel_ExportLocalAppData.PerformLayout();
            this.panel_SetChargeWhileScanning.ResumeLayout(false);
            this.panel_SetChargeWhileScanning.PerformLayout();
            this.panel_Gain_Range.ResumeLayout(false);
            this.panel_Gain_Range.PerformLayout();
            this.panel_set_5_G_WiFi.ResumeLayout(false);
            this.panel_set_5_G_WiFi.PerformLayout();
            this.panel_set_2_4_G_WiFi.ResumeLayout(false);
            this.panel_set_2_4_G_WiFi.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
