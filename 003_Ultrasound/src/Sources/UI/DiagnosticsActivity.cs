/*
 * Runs a device self-diagnostics screen and lays it out to fit the form's current size. Pressing
 * Start hides the button, shows a progress bar, and starts a background task that writes one
 * LibManager parameter to begin the test, then polls a progress parameter every 50 ms. Each
 * progress value is passed to the UI thread, where the power, transducer and communication results
 * are each read once, as progress reaches 10, 90 and 100. At 100 an overall passed or failed
 * status is shown. While a test runs, Back only shows a fading toast; otherwise it saves the
 * window geometry, hands control to the calling form, and closes this form after timer_Delay
 * fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DALVOVIK;
using Pelravio.LogCore;
using Ultrasound.CustomView;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound.Sources.UI
{
    public partial class DiagnosticsActivity : Form
    {
        /// <summary>
        /// The form that opened this one; Back returns to it through SwitchToNextForm.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set just before a deliberate Close, so FormClosed does not treat the close as a request
        /// to exit the app.
        /// </summary>
        private bool isSwitchingFormClosed;
        
        private ResizeControl mResizeControl = new ResizeControl();
        private const int WM_SIZING = 532;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        /// <summary>
        /// Form width and height captured in Load; Resize divides the current size by these to get
        /// scale ratios, and the zero check there stops a division before Load runs.
        /// </summary>
        private float X;
        private float Y;
        private float newScale, newScaleX, newScaleY;
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();
        /// <summary>
        /// Current toast opacity (0–255), set to 255 by AddToastLabel and lowered by
        /// timer_toast_Tick.
        /// </summary>
        private int alpha_ToastLabel;

        /// <summary>
        /// True from Start until the background task posts its final UI update; while it is set,
        /// Back is blocked.
        /// </summary>
        private bool isTesting;
        private bool shouldRestoreToBmode;
        private bool isPowerPassed;
        /// <summary>
        /// Each Updated flag makes UpdateTestItemStatus read that item's result only once, even
        /// though it is called for every polled progress value.
        /// </summary>
        private bool isPowerStatusUpdated;
        private bool isTransducerPassed;
        private bool isTransducerStatusUpdated;
        private bool isCommunicationPassed;
        private bool isCommunicationStatusUpdated;
        
        private bool isActivityLoaded = false;

        public DiagnosticsActivity(Form callingForm)
        {
            mCallingForm = callingForm;
            InitializeComponent();

            // InitializeComponent must run first, so the icon and title chosen here replace the
            // designer defaults; for any other key value the designer icon and title stay.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (var file = System.IO.File.OpenRead(".\\Resource\\ZENMERIO\\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(file);
                }
                this.Text = "ZENMERIO";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (var file = System.IO.File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    Icon = new Icon(file);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (var file = System.IO.File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(file);
                }

                this.Text = "Quaviza";
            }
        }

        private void DiagnosticsActivity_Load(object sender, EventArgs e)
        {

            // X and Y must be set before the first Resize can scale, and fonts must be recorded
            // before InitialResize, which looks them up by control name.
            X = this.Width;
            Y = this.Height;
            isActivityLoaded = true;
            // scr fit
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout();

            mResizeControl.SetTag(this);
        }

        //switch from other form back to this form than call this method
        public void FormInitialize()
        {
            // The stored style is the integer cast of FormWindowState saved in SwitchToNextForm,
            // so 2 means Maximized (Normal is 0, Minimized is 1).
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                this.Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            InitialLayout();
        }

        /// <summary>
        /// Walks the whole control tree and stores each control's original font size under its
        /// Name; if a name repeats, the first size found is kept.
        /// </summary>
        public void InitialRecordFontSize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(con.Name))
                {
                    mDictionaryFont.Add(con.Name, con.Font.Size);
                }

                if (con.Controls.Count > 0)
                    InitialRecordFontSize(con);
            }
        }

        /// <summary>
        /// Rescales every control's font from its recorded size by the vertical screen factor and
        /// forces Bold whatever the original style was; it throws if a control was not first
        /// recorded by InitialRecordFontSize. Only Top|Left anchored controls have their location
        /// scaled as well as their size.
        /// </summary>
        public void InitialResize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                var ctrlFontFactor = ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);

                //set new font size value
                var dbX_new = mDictionaryFont[con.Name] * ctrlFontFactor;

                //font scaling
                con.Font = new Font(con.Font.FontFamily,
                    dbX_new,
                    FontStyle.Bold,
                    GraphicsUnit.Pixel);

                if (con.Name.ToString() == "pictureBox_loading")
                {
                    con.Size = new Size(
                        (int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Left)) //non-dock element scaling
                {
                    con.Location = new Point(
                        (int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));

                    con.Size = new Size(
                        (int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Right)) //non-dock element scaling
                {
                    con.Size = new Size(
                        (int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left)) //non-dock element scaling
                {
                    con.Size = new Size(
                        (int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                        (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                if (con.Controls.Count > 0)
                {
                    InitialResize(con);
                }
            }
        }

        /// <summary>
        /// Places the main controls as fractions of the form size. For example, a 1360×768 form
        /// gives a 53 px top bar, a 1088×307 test grid at (136, 230), and a 163×46 Start button at
        /// y 614. The progress bar and contact label share the button's y, and the button is hidden
        /// while they are shown. Resize calls this after the proportional scaling, so these
        /// positions override whatever scaling set for these controls.
        /// </summary>
        public void InitialLayout()
        {
            label_diagnostics_test.Text = Resources.diagnostics_test;
            
            tableLayoutPanel_topbar.Size = new Size(Width, Height * 7 / 100);
            tableLayoutPanel_topbar.Location = new Point(0, 0);
            panel_line.Size = new Size(Width, 2);
            panel_line.Location = new Point(0, tableLayoutPanel_topbar.Height);
            tableLayoutPanel_test_item.Size = new Size(Width * 4 / 5, Height * 2 / 5);
            tableLayoutPanel_test_item.Location = new Point((Width - tableLayoutPanel_test_item.Width) / 2, (Height - tableLayoutPanel_test_item.Height) / 2);
            label_power.Text = Resources.diagnostics_test_power;
            label_transducer.Text = Resources.diagnostics_test_transducer;
            label_communication.Text = Resources.diagnostics_test_communication;
            button_start.Size = new Size(Width * 3 / 25, Height * 3 / 50);
            button_start.Location = new Point((Width - button_start.Width) / 2, Height * 4 / 5);
            button_start.Text = Resources.diagnostics_test_start;
            drawRoundCorner(button_start);
            tableLayoutPanel_status.Size = new Size(Width / 4, Height * 2 / 25);
            // Places the status row just above the test grid, with a gap of a tenth of its own
            // height.
            tableLayoutPanel_status.Location = new Point((Width - tableLayoutPanel_status.Width) / 2, tableLayoutPanel_test_item.Location.Y - (int)(tableLayoutPanel_status.Height * 1.1));
            label_contact.AutoSize = true;
            label_contact.Text = Resources.diagnostics_test_contact;
            label_contact.Location = new Point((Width - label_contact.Width) / 2, button_start.Location.Y);
            progressBar_testing.Size = new Size(Width / 2, Height / 25);
            progressBar_testing.Location = new Point((Width - progressBar_testing.Width) / 2, Height * 4 / 5);
            toastLabel.AutoSize = true;
            // Places the toast just under the progress bar; its width is the AutoSize width for
            // the text currently set.
            toastLabel.Location = new Point((Width - toastLabel.Width) / 2, progressBar_testing.Location.Y + (int)(progressBar_testing.Height * 1.1));
        }

        private void HorizontalCenterizedControl(Control c)
        {
            // Only the X position changes; callers use this after changing text, because AutoSize
            // can change the width.
            c.Location = new Point((Width - c.Width) / 2, c.Location.Y);
        }

        #region Handle Resize Form
        /// <summary>
        /// The tags are refreshed only after Load, and scaling is always relative to the load-time
        /// size in X and Y, not to the previous resize.
        /// </summary>
        private void DiagnosticsActivity_Resize(object sender, EventArgs e)
        {
            SuspendLayout();
            if (isActivityLoaded)
            {
                mResizeControl.SetTag(this);
            }

            if (X > 0 && Y > 0)
                mResizeControl.SetControls(this.Width / X, this.Height / Y, this);

            InitialLayout();
            ResumeLayout();
        }

        /// <summary>
        /// Paired with ResizeEnd, so layout stays suspended for a whole drag-resize and is done
        /// once at the end.
        /// </summary>
        private void DiagnosticsActivity_ResizeBegin(object sender, EventArgs e)
        {
            SuspendLayout();
        }

        private void DiagnosticsActivity_ResizeEnd(object sender, EventArgs e)
        {
            ResumeLayout();
        }
        #endregion

        private void DiagnosticsActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A close not started by the form switch requests app exit, unless
            // ActivityMonitorControl is already removing all activities.
            if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
            {
                AppExit.RequestExit();
            }
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (isTesting)
            {
                AddToastLabel(Resources.diagnostics_test_in_progress);
                HorizontalCenterizedControl(toastLabel);
            }
            else
            {
                if (mCallingForm != null)
                {
                    SwitchToNextForm(mCallingForm);
                }
            }
        }
        /// <summary>
        /// Acts only when the target's Name is "MainActivity2"; for any other form nothing happens
        /// and this form stays open.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            if (nextForm.Name == "MainActivity2")
            {
                // Saves this form's size, position and window state so the next form can restore
                // them, for example through FormInitialize.
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                if (nextForm as IReturnToParentForm != null)
                {
                    (nextForm as IReturnToParentForm).ResumeFromChildForm();
                }
                this.Invalidate();

                // The status row becomes visible only once a test has been started, so B-mode is
                // switched on only after a test has run.
                if (tableLayoutPanel_status.Visible)
                {
                    LibManager.libSwitchToBMode();
                }
                DeviceConnActivity.mMainActivity2.button_Freeze_Click(this, EventArgs.Empty);

                // The actual close happens in timer_Delay_Tick after the timer interval, not here.
                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
        }

        /// <summary>
        /// Clips the control to a rounded rectangle by tracing four corner arcs with straight edges
        /// between them. The previous Region is disposed before it is replaced, because
        /// InitialLayout calls this again on every resize.
        /// </summary>
        private void drawRoundCorner(Control control, int cornerRadius = 20)
        {
            using (var graphicsPath = new GraphicsPath())
            {
                graphicsPath.AddArc(0, 0, 2 * cornerRadius, 2 * cornerRadius, 180, 90);
                graphicsPath.AddLine(cornerRadius, 0, control.Width - cornerRadius, 0);
                graphicsPath.AddArc(control.Width - (cornerRadius * 2), 0, 2 * cornerRadius, 2 * cornerRadius, 270, 90);
                graphicsPath.AddLine(control.Width, cornerRadius, control.Width, control.Height - cornerRadius);
                graphicsPath.AddArc(control.Width - (cornerRadius * 2), control.Height - (cornerRadius * 2), 2 * cornerRadius, 2 * cornerRadius, 0, 90);
                graphicsPath.AddLine(control.Width - cornerRadius, control.Height, cornerRadius, control.Height);
                graphicsPath.AddArc(0, control.Height - (cornerRadius * 2), 2 * cornerRadius, 2 * cornerRadius, 90, 90);
                graphicsPath.CloseFigure();

                control.Region?.Dispose();
                control.Region = new Region(graphicsPath);
            }
        }

        /// <summary>
        /// Resets the three item icons so power shows as the current item and the other two show as
        /// pending (gray), then starts the test.
        /// </summary>
        private void Button_Start_Click(object sender, EventArgs e)
        {
            button_start.Visible = false;
            progressBar_testing.Visible = true;
            isTesting = true;
            shouldRestoreToBmode = true;

            pictureBox_status.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Loader.png");
            label_status.Text = Resources.diagnostics_testing;
            HorizontalCenterizedControl(tableLayoutPanel_status);
            tableLayoutPanel_status.Visible = true;
            pictureBox_power.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Power_W.png");
            pictureBox_transducer.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Transducer_Gray.png");
            pictureBox_communication.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Communication_Gray.png");
            triggerDiagnosticsTest();
        }

        private void triggerDiagnosticsTest()
        {
            // Runs off the UI thread so the polling loop and its sleeps do not freeze the form;
            // every control update goes through Invoke.
            Task.Run(() =>
            {
                int progress = 0;
                LibManager.libDalvovikSetParam(0, 279, 1, 0);
                progress = (int)LibManager.libDalvovikGetParam(0, 280);
                // Polls only while progress stays in 0..100; if the first read is out of range,
                // the loop body never runs and no result is shown.
                while (progress >= 0 && progress <= 100)
                {
                    var _progress = progress;
                    // Invoke waits until the UI thread has applied this value, so each progress
                    // value is shown and checked before the next one is read.
                    Invoke(new Action(() =>
                    {
                        progressBar_testing.Value = _progress;
                        UpdateTestItemStatus(_progress);
                    }));


                    try
                    {
                        Thread.Sleep(50);
                    }
                    catch (ThreadInterruptedException error)
                    {
                        Log.d($"Diagnostics error. progressbar value: {progressBar_testing.Value}, error trace: {error.StackTrace}");
                        break;
                    }

                    if (progress == 100)
                    {
                        break;
                    }
                    
                    progress = (int)LibManager.libDalvovikGetParam(0, 280);
                }

                Invoke(new Action(() =>
                {
                    progressBar_testing.Visible = false;
                    // A pass or fail result is shown only when progress actually reached 100; any
                    // other exit leaves the testing status as it was.
                    if (progress == 100)
                    {
                        if (!isPowerPassed || !isTransducerPassed || !isCommunicationPassed)
                        {
                            pictureBox_status.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Alert triangle.png");
                            label_status.Text = Resources.diagnostics_test_failed;
                            HorizontalCenterizedControl(tableLayoutPanel_status);
                            label_contact.Visible = true;
                        }
                        else
                        {
                            pictureBox_status.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Check circle.png");
                            label_status.Text = Resources.diagnostics_test_passed;
                            HorizontalCenterizedControl(tableLayoutPanel_status);
                        }
                    }
                    isTesting = false;
                }));
            });
        }

        /// <summary>
        /// The thresholds are checked independently, so a jump straight to 100 records all three
        /// items in order. Each item is marked passed when its indexed result reads 2. Finishing
        /// one item also turns the next item's icon white to show it is now being tested.
        /// </summary>
        private void UpdateTestItemStatus(int progress)
        {
            if (progress >= 10 && isPowerStatusUpdated == false)
            {
                isPowerPassed = (int)LibManager.libDalvovikGetParamWithIndex(0, 281, 0) == 2;
                isPowerStatusUpdated = true;
                pictureBox_power.BackgroundImage = (isPowerPassed) ? Image.FromFile(".\\Resource\\Self_Diagnosis\\Power_Green.png") : Image.FromFile(".\\Resource\\Self_Diagnosis\\Power_R.png");
                pictureBox_transducer.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Transducer_W.png");
            }

            if (progress >= 90 && isTransducerStatusUpdated == false)
            {
                isTransducerPassed = (int)LibManager.libDalvovikGetParamWithIndex(0, 281, 1) == 2;
                isTransducerStatusUpdated = true;
                pictureBox_transducer.BackgroundImage = (isTransducerPassed) ? Image.FromFile(".\\Resource\\Self_Diagnosis\\Transducer_Green.png") : Image.FromFile(".\\Resource\\Self_Diagnosis\\Transducer_R.png");
                pictureBox_communication.BackgroundImage = Image.FromFile(".\\Resource\\Self_Diagnosis\\Communication_W.png");
            }

            if (progress >= 100 && isCommunicationStatusUpdated == false)
            {
                isCommunicationPassed = (int)LibManager.libDalvovikGetParamWithIndex(0, 281, 2) == 2;
                isCommunicationStatusUpdated = true;
                pictureBox_communication.BackgroundImage = (isCommunicationPassed) ? Image.FromFile(".\\Resource\\Self_Diagnosis\\Communication_Green.png") : Image.FromFile(".\\Resource\\Self_Diagnosis\\Communication_R.png");
            }
        }

        /// <summary>
        /// Opacity is reset to full before the timer restarts, so a toast shown again mid-fade
        /// starts its fade from the beginning.
        /// </summary>
        private void AddToastLabel(string message)
        {
            alpha_ToastLabel = 255;
            toastLabel.Text = message;
            // The height is recomputed for the new text at the current width.
            toastLabel.Height = toastLabel.GetPreferredSize(new Size(toastLabel.Width, 0)).Height;
            toastLabel.ForeColor = Color.White;
            toastLabel.Visible = true;
            timer_toast.Start();
        }

        private void timer_toast_Tick(object sender, EventArgs e)
        {
            // The built-in C# way to blend two colours gets...
            // ...wrecked by anti-aliasing as soon as we render it to form. Thus, manual alpha.
            toastLabel.BackColor = Color.FromArgb(alpha_ToastLabel, LibManager.DALVOVIKColors.DarkGray);
            // The text colour uses the alpha as an equal gray level, so it fades from white toward
            // gray.
            toastLabel.ForeColor = Color.FromArgb(alpha_ToastLabel, alpha_ToastLabel, alpha_ToastLabel);
            toastLabel.BringToFront();

            // Starting from 255, the opacity falls by 5 per tick down to 215, then by 15 to 200
            // and 185. The tick that finds 185 hides the toast, so at the designer's 150 ms
            // interval the toast shows for about eleven ticks.
            if (alpha_ToastLabel >= 200)
            {
                if (alpha_ToastLabel >= 220)
                {
                    alpha_ToastLabel -= 5;
                } else
                {
                    alpha_ToastLabel -= 15;
                }
                if (alpha_ToastLabel < 0)
                {
                    alpha_ToastLabel = 0;
                }
            }
            else
            {
                toastLabel.Visible = false;
                timer_toast.Stop();
            }
        }

        /// <summary>
        /// Stops the timer first so it fires only once. isSwitchingFormClosed is set before Close
        /// so FormClosed does not request app exit.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            this.timer_Delay.Stop();
            this.isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }
    }
}
