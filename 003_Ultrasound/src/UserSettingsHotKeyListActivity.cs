/*
 * Shows a two-column table of keyboard shortcuts and their functions, scaled to the screen and
 * kept at its load-time aspect ratio while the user drags the window edges. On load the form
 * records its size and every control's font size, scales fonts and positions by screen factors,
 * lays out the top bar and table, and fills the table once with labels. Both the WM_SIZING handler
 * and the Resize handler use the width and height captured at load as their baseline. The back
 * icon saves the window geometry, resumes the calling form and, after a short timer, closes this
 * form with a flag set so the close does not request an application exit.
 */
using Ultrasound.CustomView;
using Ultrasound.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Ultrasound.UserSettingsHotKeyListActivity.RECT;
using Ultrasound.Utils;
using Newtonsoft.Json;

namespace Ultrasound
{
    public partial class UserSettingsHotKeyListActivity : Form
    {
        //------------------------------------------------------------
        private Form mCallingForm; // The form which we're switching back.
        /// <summary>
        /// Set only in timer_Delay_Tick just before Close, and read in the FormClosed handler to
        /// tell a form switch apart from any other close.
        /// </summary>
        private bool isSwitchingFormClosed; // A flag for monitoring whether the form closing is triggered by form switching or not.
        private bool _resumefromchildform; //Control the form status
        private bool isActivityLoaded; // A flag to see if the Activity is loaded or not.
        private static String languageCode_record = "";
        public static String updatedMessage = "";
        private const int WM_SIZING = 0x214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        private const int WMSZ_BOTTOMRIGHT = 8;
        private const int left_boundary = 15;
        private const int top_boundary = 15;
        /// <summary>
        /// Form width and height captured in Load, used as the baseline for every scale ratio; both
        /// stay 0 until Load runs.
        /// </summary>
        private float X;
        private float Y;
        /// <summary>
        /// Ratio chosen in WndProc from newScaleX or newScaleY, depending on which window edge is
        /// being dragged.
        /// </summary>
        private float newScale;
        private float newScaleX;
        private float newScaleY;
        private int cornerRadius;
        /// <summary>
        /// Four ints in the same order as the Win32 sizing rectangle, so WndProc can read and write
        /// it in place through the message's LParam.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        ResizeControl mResizeControl = new ResizeControl();
        Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>(); // Keep the font size for resizing the form with no font size change
        ChangeLanguageAlertView mChangeLanguageAlertView = new ChangeLanguageAlertView();
        //------------------------------------------------------------
        public UserSettingsHotKeyListActivity()
        {
            // The window icon and title below are chosen by APIKey value; any other key keeps the
            // designer's icon and the title set there.
            InitializeComponent();

            // Set the icon according the preset parameter.
            if (APIKey.GetAPIKey() == "SONOUSG")
            {
                // The path is relative to the working directory, and File.OpenRead throws if the
                // icon file is missing there.
                using (System.IO.FileStream fs = System.IO.File.OpenRead(@".\Resource\ZENREZA USG\icon_SONOUSG.ico"))
                {
                    this.Icon = new System.Drawing.Icon(fs);
                }
                this.Text = "ZENREZA USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(@".\Resource\ALF\icon_Zentatro.ico"))
                {
                    this.Icon = new System.Drawing.Icon(fs);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    this.Icon = new System.Drawing.Icon(fs);
                }
                this.Text = "Quaviza";
            }

            X = 0;
            Y = 0;
            newScaleX = 0;
            newScaleY = 0;
            newScale = 0;
            // ResizeRedraw repaints the whole form on every size change rather than only the newly
            // exposed area.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds an extended window style bit to the parameters used when the window handle
                // is created.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Only forms built through this constructor have a calling form, so the back icon does
        /// nothing on forms created with the parameterless one.
        /// </summary>
        public UserSettingsHotKeyListActivity(Form callingForm) : this()
        {
            mCallingForm = callingForm;
        }

        private void UserSettingsHotKeyListActivity_Load(object sender, EventArgs e)
        {
            // The baseline has to be captured before any scaling, because the Resize and WM_SIZING
            // handlers divide by X and Y.
            X = this.Width;
            Y = this.Height;
            // Must run before InitialResize, which looks up each control's recorded font size by
            // name.
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout();
            InitialParameter();

            // Runs last, so it sees the controls after scaling and layout.
            mResizeControl.SetTag(this);
        }

        public void FormInitialize()
        {
            // A stored style of 2 equals (int)FormWindowState.Maximized, the value
            // SwitchToNextForm writes through UpdateCurrFormPosScale.
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            else
            {
                this.WindowState = FormWindowState.Normal;
                this.Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH),
                                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                this.Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X),
                                        InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            InitialLayout();
            // Calling this a second time adds no labels, because InitialParameter returns as soon
            // as the table has children.
            InitialParameter();
        }

        public void InitialRecordFontSize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // Keyed by control name, so when names repeat only the first control's size is
                // kept.
                if (!mDictionaryFont.ContainsKey(con.Name)) mDictionaryFont.Add(con.Name, con.Font.Size);
                if (con.Controls.Count > 0) InitialRecordFontSize(con);
            }
        }

        public void InitialResize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // For example, a recorded size of 30 with a vertical factor of 1.5 gives a
                // 45-pixel bold font; the indexer throws if the name was not recorded first.
                float currFontSize = mDictionaryFont[con.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                con.Font = new Font(con.Font.FontFamily, currFontSize, FontStyle.Bold, GraphicsUnit.Pixel);

                if (con.Name.ToString() == "pictureBox_loading")
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {
                    con.Location = new Point((int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                                (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                if (con.Controls.Count > 0) InitialResize(con);
            }
        }

        public void InitialLayout()
        {
            // Integer division: a 590-pixel-high form gives 10.
            cornerRadius = this.Height / 55;

            //Top_Bar
            panel_top_bar.Size = new Size(this.Width, this.Height / 10);
            // The top bar takes a tenth of the form height, so a 590-pixel form gives a 59-pixel
            // bar.
            int locationX = 0;
            int locationY = 0;
            panel_top_bar.Location = new Point(locationX, locationY);

            pictureBox_Green_Line.Size = new Size(this.Width, 2);
            locationX = panel_top_bar.Location.X;
            // Placed 2 pixels above the bar's bottom so the 2-pixel line sits inside the bar.
            locationY = panel_top_bar.Height - 2;
            pictureBox_Green_Line.Location = new Point(locationX, locationY);

            // layout for pictureBox_icon_back
            pictureBox_icon_back.Size = new Size(this.Height / 20, this.Height / 20);

            locationX = 15;
            // Centers the icon vertically: with a 59-pixel bar and a 29-pixel icon (590 / 20) the
            // icon sits at y = 15.
            locationY = (panel_top_bar.Height - pictureBox_icon_back.Height) / 2;
            pictureBox_icon_back.Location = new Point(locationX, locationY);

            // layout for label_top_bar
            locationX = pictureBox_icon_back.Location.X + pictureBox_icon_back.Width + 22;
            locationY = (panel_top_bar.Height - label_top_bar.Height) / 2;
            label_top_bar.Location = new Point(locationX, locationY);

            // For a 1259 by 590 form the table is 1183 by 489, centered at x = 38 and placed 15
            // pixels below the top bar.
            int tableWidth = this.Width * 94 / 100;
            int tableHeight = this.Height * 83 / 100;
            tableLayoutPanel_hot_key_list.Size = new Size(tableWidth, tableHeight);
            locationX = (this.Width - tableLayoutPanel_hot_key_list.Width) / 2;
            locationY = panel_top_bar.Height + 15;
            tableLayoutPanel_hot_key_list.Location = new Point(locationX, locationY);
        }

        public void InitialParameter()
        {
            // Keeps repeated calls, for example from FormInitialize, from adding a second set of
            // labels.
            if (tableLayoutPanel_hot_key_list.Controls.Count > 0) return;

            tableLayoutPanel_hot_key_list.ColumnCount = 2;
            // Twelve rows, matching the twelve entries of hotKeys below.
            tableLayoutPanel_hot_key_list.RowCount = 12;

            tableLayoutPanel_hot_key_list.ColumnStyles.Clear();
            tableLayoutPanel_hot_key_list.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tableLayoutPanel_hot_key_list.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

            tableLayoutPanel_hot_key_list.RowStyles.Clear();
            // The first and last rows get 10 percent each and the ten middle rows share the
            // remaining 70 percent, so each middle row gets 7 percent.
            for (int row = 0; row < tableLayoutPanel_hot_key_list.RowCount; row++)
            {
                if (row == 0)
                {
                    tableLayoutPanel_hot_key_list.RowStyles.Add(new RowStyle(SizeType.Percent, 10));
                }
                else if (row == tableLayoutPanel_hot_key_list.RowCount - 1)
                {
                    tableLayoutPanel_hot_key_list.RowStyles.Add(new RowStyle(SizeType.Percent, 10));
                }
                else
                {
                    var rowPercent = 70f / (tableLayoutPanel_hot_key_list.RowCount - 2);
                    tableLayoutPanel_hot_key_list.RowStyles.Add(new RowStyle(SizeType.Percent, rowPercent));
                }
            }

            // Row 0 is the header; each later row pairs a function with its key, and freeze and
            // live share the same key text.
            string[][] hotKeys = new string[][]{
                new string[]{ Properties.Resources.hot_key_command_functions, Properties.Resources.hot_key },
                new string[]{ Properties.Resources.freeze, Properties.Resources.hot_key_command_space_key },
                new string[]{ Properties.Resources.live, Properties.Resources.hot_key_command_space_key },
                new string[]{ Properties.Resources.hot_key_command_B_mode, "B" },
                new string[]{ Properties.Resources.hot_key_command_CF_mode, "C" },
                new string[]{ Properties.Resources.hot_key_command_M_mode, "M" },
                new string[]{ Properties.Resources.hot_key_command_PW_mode, "W" },
                new string[]{ Properties.Resources.hot_key_command_PD_mode, "D" },
                new string[]{ Properties.Resources.hot_key_command_save_image, "S" },
                new string[]{ Properties.Resources.hot_key_command_adjust_gain, "1" },
                new string[]{ Properties.Resources.hot_key_command_adjust_freq, "2" },
                new string[]{ Properties.Resources.hot_key_command_control_seek_bar, "↑, ←: " + Properties.Resources.hot_key_command_decrease + "\n" + "↓, →: " + Properties.Resources.hot_key_command_increase },
            };
            for (int row = 0; row < hotKeys.Length; row++)
            {
                for (int col = 0; col < hotKeys[row].Length; col++)
                {
                    Label label = new Label();
                    label.Text = hotKeys[row][col];
                    label.Dock = DockStyle.Fill;
                    label.TextAlign = ContentAlignment.MiddleCenter;
                    // Only the header row gets the darker background; every other cell matches the
                    // table's DimGray.
                    label.BackColor = (row == 0 ? Color.FromArgb(255, 33, 54, 49) : Color.DimGray);

                    tableLayoutPanel_hot_key_list.Controls.Add(label, col, row);
                }
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // WM_SIZING arrives while the user drags a border, before the new size is applied, so
            // changing the rectangle here sets the size the window takes.
            if (m.Msg == WM_SIZING)
            {
                //用户通过Windows窗口拉伸
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rc.Right - rc.Left;
                int height = rc.Bottom - rc.Top;
                float maximumLength = width > height ? width : height;
                float oringalAspectRatio = X / Y;
                newScaleX = width / X;
                newScaleY = height / Y;
                // With a 1000 by 500 baseline, dragging the right edge to 1200 gives a scale of
                // 1.2 and a height of 600, and dragging the bottom edge to 400 gives 0.8 and a
                // width of 800; other corners match no case and keep the rectangle as dragged.
                switch (m.WParam.ToInt32())
                {
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + height;
                        rc.Right = rc.Left + (int)(X * newScale);
                        break;
                    case WMSZ_BOTTOMRIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;
                }
                // Writes the adjusted rectangle back into the message, returns 1 and skips
                // base.WndProc, so the rectangle from this handler is the one used.
                Marshal.StructureToPtr(rc, m.LParam, false);
                m.Result = ((IntPtr)1);
                return;
            }
            base.WndProc(ref m);
        }

        private void UserSettingsHotKeyListActivity_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();

            if (isActivityLoaded) mResizeControl.SetTag(this);

            // Resize can fire before Load sets the baseline; this guard avoids dividing by zero,
            // and the ratios passed are, for example, 1200 / 1000 = 1.2.
            if (X > 0 && Y > 0)
            {
                mResizeControl.SetControls(this.Width / X, this.Height / Y, this);
            }
            this.ResumeLayout();
            // Runs after ResumeLayout so the top bar, icon and table are placed from the new form
            // size.
            InitialLayout();
        }

        private void UserSettingsHotKeyListActivity_ResizeBegin(object sender, EventArgs e)
        {
            // Paired with ResumeLayout in ResizeEnd, so layout is held back for the whole drag.
            this.SuspendLayout();
        }

        private void UserSettingsHotKeyListActivity_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        //-------------------------------------------------------------
        // Switch form
        //-------------------------------------------------------------
        public void SwitchToNextForm(Form nextForm)
        {
            // Only a form named UserSettingsActivity causes a switch; any other name leaves this
            // form open.
            switch (nextForm.Name)
            {
                default:
                    break;
                case "UserSettingsActivity":
                    // Saves this window's size, position and state so the resumed form can use
                    // them for its own geometry.
                    InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                    this.Invalidate();

                    // The cast gives null when the form does not implement IReturnToParentForm,
                    // and then the resume call is skipped.
                    IReturnToParentForm iReturnToParentForm = nextForm as IReturnToParentForm;
                    if (iReturnToParentForm != null)
                    {
                        iReturnToParentForm.ResumeFromChildForm();
                    }
                    // The close is delayed by the timer's 500 ms interval, which gives the resumed
                    // form time to appear before this one closes.
                    timer_Delay.Enabled = true;
                    timer_Delay.Start();
                    break;
            }
        }
        //-------------------------------------------------------------
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // Stopped first so the close runs only once.
            timer_Delay.Stop();
            // Must be set before Close, because FormClosed checks it to decide whether to request
            // an application exit.
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            this.Close();
        }
        //-------------------------------------------------------------
        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();

            // When the flag is set, it is cleared and the form stays visible; otherwise the form
            // is hidden, not closed.
            if (_resumefromchildform == true)
            {
                _resumefromchildform = false;
            }
            else
            {
                this.Hide();
            }
        }
        //-------------------------------------------------------------
        private void UserSettingsHotKeyListActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close not started by timer_Delay_Tick, such as the title-bar close button,
            // requests an application exit.
            if (!isSwitchingFormClosed)
            {
                AppExit.RequestExit();
            }
        }
    }
}
