/*
 * Drives a firmware-update panel that starts an FPGA SPI update through LibManager, polls its
 * progress and shows the outcome. StartFpgaSpiProgress runs the trigger call on a worker thread
 * and, on success, marshals back to the UI thread to enable a 30 ms timer; each tick reads the
 * progress code and switches the panel between progress, success, retry and reboot views. Failures
 * raise eventFPGAUpdatingResultHandler up to FAIL_RECONNECT_LOOP_COUNTS times before a retry
 * button is shown. The button text then records which outcome is on screen, and the click handler
 * branches on it to report the user's choice and hide the panel.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Ultrasound.CustomView.FPGA_Update
{
    public partial class FPGAUpdating : UserControl
    {
        /// <summary>
        /// Last progress value from 0 to 99 read during polling, or the final value on completion.
        /// It is static, so every instance shares it, and it keeps its old value through failure
        /// ticks so the bar and event report the last good percentage.
        /// </summary>
        public static int progress_positive;
        /// <summary>
        /// result carries an FPGAUpdatingInfo value cast to int, errorCode the negative SPI code or
        /// 0, and progress the shared progress_positive.
        /// </summary>
        public delegate void FPGAUpdatingResultHandler(int result, int errorCode, int progress);
        private delegate void FPGASPITriggerDelegate(int result);
        public event FPGAUpdatingResultHandler eventFPGAUpdatingResultHandler;
        public const int FAIL_RECONNECT_LOOP_COUNTS = 2;
        /// <summary>
        /// Counts negative non -3000 progress codes; it is reset to 0 only when a tick reports
        /// completion.
        /// </summary>
        public int failedReconnectCounts = 0;
        /// <summary>
        /// Set at the end of InitialLayout; isChangeProbeFunc only flags a probe change once this
        /// is true.
        /// </summary>
        public bool bViewAlreadyLoad = false;
        /// <summary>
        /// When true, the success branch of the click handler is skipped; StopFpgaSpiProgress(true)
        /// clears it.
        /// </summary>
        public bool bIsChangeProbe = false;

        public FPGAUpdating()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _Font, float DPI_scale)
        {
            // All sizes below derive from Width and Height, so layout is skipped while the host
            // form is minimized and bViewAlreadyLoad stays false.
            var currentForm = this.FindForm();
            if (currentForm != null && currentForm.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // Font sizes are scaled by DPI_scale and truncated to int, e.g. _Font.Size 24 and
            // DPI_scale 1.5 give (int)16.16 = 16 here and (int)11.2 = 11 for the retry title; the
            // truncated size must stay above zero, since Font rejects a zero size.
            label_Main_Title.Font = new Font(label_Main_Title.Font.FontFamily, (int)(_Font.Size * 1.01 / DPI_scale), label_Main_Title.Font.Style);
            label_Main_Title.Size = new Size((int)(Width * 0.8), (int)(Height * 0.1));
            label_Main_Title.Location = new Point(Width / 2 - label_Main_Title.Width / 2, Height / 8);

            label_retry_title.Font = new Font(label_retry_title.Font.FontFamily, (int)(_Font.Size * 0.7 / DPI_scale), label_retry_title.Font.Style);
            label_retry_title.Size = new Size((int)(Width * 0.33), (int)(Height * 0.08));
            // The retry title sits directly above the main title, so it must be placed after the
            // main title's location is set.
            label_retry_title.Location = new Point(Width / 2 - label_retry_title.Width / 2, label_Main_Title.Location.Y - label_retry_title.Height);

            button_Update.Font = new Font(button_Update.Font.FontFamily, (int)(_Font.Size / 1.5 / DPI_scale), button_Update.Font.Style);
            button_Update.Size = new Size((int)(Width * 0.6), (int)(Height * 0.17));
            button_Update.Location = new Point(Width / 2 - button_Update.Width / 2, (int)(Height * 0.43));

            progressBar_Progress.Size = new Size((int)(Width * 0.77), (int)(Height * 0.04));
            // Centers the bar on the button both ways, e.g. Width 260 gives a 156-wide button at X
            // 52 and a 200-wide bar at X 52 - (100 - 78) = 30. The two overlap, and the code keeps
            // only one of them visible at a time.
            progressBar_Progress.Location = new System.Drawing.Point(button_Update.Location.X - (progressBar_Progress.Width / 2 - button_Update.Width / 2), button_Update.Location.Y + button_Update.Height / 2 - progressBar_Progress.Height / 2);

            label_Percentage.Font = new Font(label_Percentage.Font.FontFamily, (int)(_Font.Size / 3.0f / DPI_scale), label_Percentage.Font.Style);
            label_Percentage.Size = new Size((int)(Height * 0.04 * 1.6), (int)(Height * 0.04));
            label_Percentage.Location = new Point(button_Update.Location.X - (progressBar_Progress.Width / 2 - button_Update.Width / 2), progressBar_Progress.Location.Y + 2 * progressBar_Progress.Height);

            pictureBox_Alert1.Size = new Size((int)(Height * 0.09), (int)(Height * 0.07));
            pictureBox_Alert1.Location = new Point(progressBar_Progress.Location.X, (int)(Height * 0.7));
            pictureBox_Alert2.Size = new Size((int)(Height * 0.09), (int)(Height * 0.07));
            // The second alert sits two icon heights below the first, leaving one icon height of
            // gap between them.
            pictureBox_Alert2.Location = new Point(pictureBox_Alert1.Location.X, pictureBox_Alert1.Location.Y + 2 * pictureBox_Alert1.Height);

            label_DisconnectWiFi.Font = new Font(label_DisconnectWiFi.Font.FontFamily, (int)(_Font.Size / 2.5 / DPI_scale), label_DisconnectWiFi.Font.Style);
            label_DisconnectWiFi.Size = new Size((int)(Width * 0.7), (int)(Height * 0.04));
            // Each warning label starts just right of its alert icon and is centered on it
            // vertically.
            label_DisconnectWiFi.Location = new Point(pictureBox_Alert1.Location.X + (int)(pictureBox_Alert1.Width * 1.1), pictureBox_Alert1.Location.Y + pictureBox_Alert1.Height / 2 - label_DisconnectWiFi.Height / 2);

            label_Close_Program.Font = new Font(label_Close_Program.Font.FontFamily, (int)(_Font.Size / 2.5 / DPI_scale), label_Close_Program.Font.Style);
            label_Close_Program.Size = new Size((int)(Width * 0.7), (int)(Height * 0.04));
            label_Close_Program.Location = new Point(pictureBox_Alert2.Location.X + (int)(pictureBox_Alert2.Width * 1.1), pictureBox_Alert2.Location.Y + pictureBox_Alert2.Height / 2 - label_Close_Program.Height / 2);
            bViewAlreadyLoad = true;
        }

        public void StartFpgaSpiProgress()
        {
            // The trigger call runs off the UI thread; its results come back through Invoke, which
            // waits until the UI thread has run the delegate.
            Thread StartFpgaSpiProgressThreads = new Thread(StartFpgaSpiProgressThreadFunc);
            StartFpgaSpiProgressThreads.Start();
        }
        public void StartFpgaSpiProgressThreadFunc()
        {
            int result = -1;
            // A result of 0 starts polling through FpgaSpiProgressResult; any other value shows
            // the retry view directly without touching failedReconnectCounts.
            result = LibManager.libFPGA_SPI_Trigger();
            if (result == 0)
            {
                FPGASPITriggerDelegate d = new FPGASPITriggerDelegate(FpgaSpiProgressResult);
                Invoke(d, new object[] { result });
            }
            else
            {
                Invoke((MethodInvoker)delegate
                {
                button_Update.Visible = true;
                progressBar_Progress.Visible = false;
                label_Percentage.Visible = false;
                button_Update.Text = Properties.Resources.fpga_upgrade_failed_pls_retry;
                button_Update.BackColor = Color.FromArgb(255, 153, 0);

                pictureBox_Alert1.Visible = true;
                label_DisconnectWiFi.Visible = true;
                // Capping the width at button plus icon width with a zero height limit lets the
                // AutoSize label wrap onto more lines instead of growing wider.
                label_DisconnectWiFi.MaximumSize = new System.Drawing.Size(button_Update.Width + pictureBox_Alert1.Width, 0);
                label_DisconnectWiFi.AutoSize = true;
                label_DisconnectWiFi.Text = Properties.Resources.fpga_reboot_reconnect;
                label_DisconnectWiFi.Location = new Point(pictureBox_Alert1.Location.X + (int)(pictureBox_Alert1.Width * 1.1), pictureBox_Alert1.Location.Y + pictureBox_Alert1.Height / 2 - label_DisconnectWiFi.Height / 2);

                pictureBox_Alert2.Visible = false;
                label_Close_Program.Visible = false;
                });
            }
        }

        /// <summary>
        /// Always stops polling; with false it changes nothing else, leaving the caller to set up
        /// the failure view.
        /// </summary>
        public void StopFpgaSpiProgress(bool result)
        {
            timer_FpgaSpiProgressTimer.Enabled = false;
            if (result)
            {
                button_Update.Visible = true;
                button_Update.BackColor = Color.FromArgb(55, 215, 85);
                button_Update.Text = Properties.Resources.fpga_update_success;
                progressBar_Progress.Visible = false;
                label_DisconnectWiFi.Visible = true;
                label_DisconnectWiFi.MaximumSize = new System.Drawing.Size(button_Update.Width + pictureBox_Alert1.Width, 0);
                label_DisconnectWiFi.AutoSize = true;
                label_DisconnectWiFi.Text = Properties.Resources.fpga_reboot_reconnect;
                label_DisconnectWiFi.Location = new Point(pictureBox_Alert1.Location.X + (int)(pictureBox_Alert1.Width * 1.1), pictureBox_Alert1.Location.Y + pictureBox_Alert1.Height / 2 - label_DisconnectWiFi.Height / 2);
                label_Percentage.Visible = false;
                pictureBox_Alert2.Visible = false;
                label_Close_Program.Visible = false;
                bIsChangeProbe = false;
            }
        }
        public void FpgaSpiProgressResult(int result)
        {
            if (result == 0)
            {
                // Runs on the UI thread through Invoke, so the Windows Forms timer starts on the
                // thread that owns it.
                timer_FpgaSpiProgressTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Classifies each polled code: 0 to 99 is in progress, -3000 is the reboot case, any other
        /// negative is a counted retry, and 100 or above means completion.
        /// </summary>
        private void timer_FpgaSpiProgressTimer_Tick(object sender, EventArgs e)
        {
            int SPIProgress = -1;
            SPIProgress = LibManager.libFPGA_SPI_Progress();
            // The in-progress view is reapplied on every tick, so it also replaces the retry
            // title's companion views after a failure restart.
            if ((SPIProgress >= 0) && (SPIProgress < 100))
            {
                progress_positive = SPIProgress;
                button_Update.Visible = false;
                progressBar_Progress.Visible = true;

                pictureBox_Alert1.Visible = true;
                label_DisconnectWiFi.Visible = true;
                label_DisconnectWiFi.MaximumSize = new System.Drawing.Size(button_Update.Width + pictureBox_Alert1.Width, 0);
                label_DisconnectWiFi.AutoSize = true;
                label_DisconnectWiFi.Text = Properties.Resources.fpga_do_not_disconnect;
                label_DisconnectWiFi.Location = new Point(pictureBox_Alert1.Location.X + (int)(pictureBox_Alert1.Width * 1.1), pictureBox_Alert1.Location.Y + pictureBox_Alert1.Height / 2 - label_DisconnectWiFi.Height / 2);

                label_Percentage.Visible = true;

                pictureBox_Alert2.Visible = true;
                label_Close_Program.Text = Properties.Resources.fpga_do_not_close_program;
                label_Close_Program.Visible = true;
            }
            else
            {
                // Tested before the general negative case, so -3000 never counts toward
                // failedReconnectCounts.
                if (SPIProgress == -3000)
                {
                    StopFpgaSpiProgress(false);
                    button_Update.Visible = true;
                    button_Update.BackColor = Color.FromArgb(255, 153, 0);
                    button_Update.Text = Properties.Resources.fpga_upgrade_failed_pls_reboot;
                    progressBar_Progress.Visible = false;

                    pictureBox_Alert1.Visible = true;
                    label_DisconnectWiFi.Visible = true;
                    label_DisconnectWiFi.MaximumSize = new System.Drawing.Size(button_Update.Width + pictureBox_Alert1.Width, 0);
                    label_DisconnectWiFi.AutoSize = true;
                    label_DisconnectWiFi.Text = Properties.Resources.fpga_reboot_probe_alert;
                    label_DisconnectWiFi.Location = new Point(pictureBox_Alert1.Location.X + (int)(pictureBox_Alert1.Width * 1.1), pictureBox_Alert1.Location.Y + pictureBox_Alert1.Height / 2 - label_DisconnectWiFi.Height / 2);

                    label_Percentage.Visible = false;
                    pictureBox_Alert2.Visible = false;
                    label_Close_Program.Visible = false;
                }
                else if (SPIProgress < 0)
                {
                    // Example with the limit 2: the first two failures raise UPGRADE_FAILED and
                    // show retry 1 and retry 2; the third reaches the else branch and shows the
                    // retry button.
                    failedReconnectCounts++;
                    StopFpgaSpiProgress(false);
                    if (failedReconnectCounts <= FAIL_RECONNECT_LOOP_COUNTS)
                    {
                        // The event is raised directly, so a handler must be subscribed before
                        // polling can fail.
                        eventFPGAUpdatingResultHandler((int)FPGAUpdatingInfo.UPGRADE_FAILED, SPIProgress, progress_positive);
                        label_retry_title.Text = Properties.Resources.fpga_updating_retry + " " + failedReconnectCounts.ToString() + "(" + SPIProgress.ToString() + ")";
                        Font f = label_retry_title.Font;
                        // The title is re-centered from its measured text width, since the count
                        // and error code change its length, e.g. the retry text followed by "
                        // 1(-5)"; its Y stays where InitialLayout put it.
                        Size size = TextRenderer.MeasureText(label_retry_title.Text, f);
                        label_retry_title.Location = new Point(Width / 2 - size.Width / 2, label_retry_title.Location.Y);
                        label_retry_title.Visible = true;
                    }
                    else
                    {
                        // The title is not rewritten here, so it still ends in " 2(...)" when the
                        // button is clicked, which selects the DONOT_UPGRADE branch there.
                        StopFpgaSpiProgress(false);
                        button_Update.Visible = true;
                        progressBar_Progress.Visible = false;
                        label_Percentage.Visible = false;
                        button_Update.Text = Properties.Resources.fpga_upgrade_failed_pls_retry;
                        button_Update.BackColor = Color.FromArgb(255, 153, 0);
                        pictureBox_Alert1.Visible = true;
                        label_DisconnectWiFi.Visible = true;
                        label_DisconnectWiFi.MaximumSize = new System.Drawing.Size(button_Update.Width + pictureBox_Alert1.Width, 0);
                        label_DisconnectWiFi.AutoSize = true;
                        label_DisconnectWiFi.Text = Properties.Resources.fpga_reboot_reconnect;
                        label_DisconnectWiFi.Location = new Point(pictureBox_Alert1.Location.X + (int)(pictureBox_Alert1.Width * 1.1), pictureBox_Alert1.Location.Y + pictureBox_Alert1.Height / 2 - label_DisconnectWiFi.Height / 2);
                        pictureBox_Alert2.Visible = false;
                        label_Close_Program.Visible = false;
                    }
                }
                else
                {
                    timer_FpgaSpiProgressTimer.Enabled = false;
                    StopFpgaSpiProgress(true);
                    failedReconnectCounts = 0;
                    // Stored before the shared update below, which then moves the bar to the final
                    // value.
                    progress_positive = SPIProgress;
                }
            }

            // Runs after every branch, so failure ticks redraw the bar at the last good progress
            // rather than at the negative code.
            progressBar_Progress.Value = progress_positive;
            int PercentageBias_X = 0, PercentageBias_Y = 0;
            // Centers the percentage label under the end of the filled part, e.g. bar X 30, width
            // 200, value 50 and label width 28 give 30 + 100 - 14 = 116.
            PercentageBias_X = progressBar_Progress.Location.X + (int)(progressBar_Progress.Width * (float)(progressBar_Progress.Value) / 100.0) - (int)(label_Percentage.Width * 0.5);
            PercentageBias_Y = progressBar_Progress.Location.Y + 25;
            label_Percentage.Location = new System.Drawing.Point(PercentageBias_X, PercentageBias_Y);
            label_Percentage.Text = progress_positive.ToString() + "%";
        }

        /// <summary>
        /// The button text stands for the outcome being shown, so the branch is chosen by comparing
        /// it with resource strings; every path then hides all parts and the control itself.
        /// </summary>
        private void button_Update_Click(object sender, EventArgs e)
        {
            if ((button_Update.Text == Properties.Resources.fpga_upgrade_success) && (bIsChangeProbe == false))
            {
                eventFPGAUpdatingResultHandler((int)FPGAUpdatingInfo.UPGRADE_SUCCESS, 0, progress_positive);
                // Records success and a 100% progress string in
                // DeviceConnActivity.appCenterSavedData before calling
                // DeviceConnActivity.FPGAReturnFirebase.
                DeviceConnActivity.appCenterSavedData.setUpgradeSuccess(true);
                DeviceConnActivity.appCenterSavedData.setSPIProgressPercentage("100%");
                DeviceConnActivity.FPGAReturnFirebase();
            }
            else if (button_Update.Text == Properties.Resources.fpga_upgrade_failed_pls_retry && label_retry_title.Text.Contains(Properties.Resources.fpga_updating_retry + " 2"))
            {
                label_retry_title.Text = "";
                button_Update.Text = Properties.Resources.fpga_update;
                eventFPGAUpdatingResultHandler((int)FPGAUpdatingInfo.DONOT_UPGRADE, 0, progress_positive);
            }
            else if (button_Update.Text == Properties.Resources.fpga_upgrade_failed_pls_retry)
            {
                // Taken for other retry-button cases, such as a failed trigger call before any
                // retry title reached 2.
                eventFPGAUpdatingResultHandler((int)FPGAUpdatingInfo.UPGRADE_FAILED_CHARGE_OR_TRIGGER, 0, progress_positive);
            }
            else if (button_Update.Text.Contains(Properties.Resources.fpga_upgrade_failed_pls_reboot))
            {
                // The button text is reset so a later click does not match this reboot branch
                // again.
                button_Update.Text = Properties.Resources.fpga_update;
                eventFPGAUpdatingResultHandler((int)FPGAUpdatingInfo.UPGRADE_9FC6_A091_PATCH, 0, progress_positive);
            }

            label_retry_title.Visible = false;
            button_Update.Visible = false;
            progressBar_Progress.Visible = false;
            pictureBox_Alert1.Visible = false;
            label_DisconnectWiFi.Visible = false;
            pictureBox_Alert2.Visible = false;
            label_Close_Program.Visible = false;
            this.Visible = false;
        }

        public void isChangeProbeFunc()
        {
            // Probe changes are ignored until InitialLayout has run at least once.
            if (bViewAlreadyLoad == true)
            {
                bIsChangeProbe = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DeviceConnActivity.ForceDisconnectProbeAndWiFi();
        }
    }
}
