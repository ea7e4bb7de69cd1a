/*
 * Defines status and result codes for the FPGA update flow, plus an alert view whose single button
 * acts on the current status. A caller sets the status with SetFPGAUpdateStatus and then shows the
 * view. A click either disconnects the probe and Wi-Fi, raises the update event, or starts a 500
 * ms one-shot timer that checks the battery. The timer step can show the view again as a charge
 * reminder before the battery is checked on the next click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace Ultrasound.CustomView.FPGA_Update
{
    public class FPGAUpdatingInfo
    {
        /// <summary>
        /// Raw reading from libGetBurninigVbat must be above this value for the battery check to
        /// allow the update.
        /// </summary>
        public static int BATTERY_LIMIT_LEVEL = 21570;

        //----------------------------------------------------------------
        public static int FPGA_UPDATE_ALERT_STATUS_OK = 0;
        /// <summary>
        /// Alert statuses choose what the button does; OK_CHECK_VBAT is turned into OK_CHECK_VBAT2
        /// after the charge reminder is shown.
        /// </summary>
        public static int FPGA_UPDATE_ALERT_STATUS_START_UPDATE = 1;
        public static int FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT = 2;
        public static int FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT2 = 3;
        /// <summary>
        /// Codes for the outcome of an upgrade, separate from the alert statuses above.
        /// </summary>
        public static int UPGRADE_SUCCESS = 1;
        public static int UPGRADE_FAILED = -1;
        public static int UPGRADE_FAILED_CHARGE_OR_TRIGGER = -2;
        public static int DONOT_UPGRADE = -3;
        public static int UPGRADE_9FC6_A091_PATCH = -3000;
        //----------------------------------------------------------------
    }

    public class FPGAUpdatingAlertView : UserControl
    {
        public delegate void FPGAUpdatingAlertViewHandler(object sender, EventArgs e);

        /// <summary>
        /// Decides the effect of the next button click and timer tick; it starts at
        /// FPGA_UPDATE_ALERT_STATUS_OK.
        /// </summary>
        public int nFPGAUpdateStatus = FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK;
        //----------------------------
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Button button_start_update;
        private System.Windows.Forms.Timer timer_check_vbat;
        public System.Windows.Forms.TextBox textBox_content;
        public event FPGAUpdatingAlertViewHandler eventFPGAUpdatingAlertViewHandler;

        public FPGAUpdatingAlertView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout is skipped while the parent form is minimized. Otherwise fonts are the given size
        /// divided by DPI_scale and truncated, so 24 at scale 1.5 gives a 16 title and 9 for the
        /// text and button (24*0.6/1.5=9.6).
        /// </summary>
        public void InitialLayout(Font _Font, float DPI_scale) {

            Form parentForm = this.FindForm();
            if (parentForm != null && parentForm.WindowState == FormWindowState.Minimized) { 
                return; 
            }


            label_title.Font = new Font(label_title.Font.FontFamily, (int)(_Font.Size * 1.0 / DPI_scale), label_title.Font.Style);
            // The title height is derived from its width: an 870-wide view gives 182 wide and 48
            // high.
            label_title.Size = new Size((int)(this. Width * 0.21), (int)(label_title.Width * 0.265));
            label_title.Location = new Point((int)(this.Width * 0.0438), (int)(this.Height * 0.10));

            textBox_content.Font = new Font(textBox_content.Font.FontFamily, (int)(_Font.Size * 0.6 / DPI_scale), textBox_content.Font.Style);
            textBox_content.Size = new Size((int)(this.Width * 0.83), (int)(this.Height * 0.40));
            // The text box sits under the title, with a vertical gap of 1.65 title heights.
            textBox_content.Location = new Point(label_title.Location.X, label_title.Location.Y + (int)(label_title.Height * 1.65));

            button_start_update.Font = new Font(button_start_update.Font.FontFamily, (int)(_Font.Size * 0.6 / DPI_scale), button_start_update.Font.Style);
            button_start_update.Size = new Size((int)(this.Width * 0.35), (int)(this.Height * 0.13));
            // The button sits bottom right with a margin of 3% of the width, e.g. 870x307 gives a
            // 304x39 button at (539, 242).
            button_start_update.Location = new Point((int)(this.Width - button_start_update.Width -this.Width * 0.03), this.Height - button_start_update.Height - (int)(this.Width * 0.03));
        }

        public void SetFPGAUpdateStatus(int status)
        {
            nFPGAUpdateStatus = status;
        }

        private void button_start_update_Click(object sender, EventArgs e)
        {
            // The view is hidden after any status; statuses outside the four listed only hide it.
            if (nFPGAUpdateStatus == FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK)
            {
                DeviceConnActivity.ForceDisconnectProbeAndWiFi();
            }
            else if (nFPGAUpdateStatus == FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_START_UPDATE)
            {
                //---------------------------
                //  前往升級
                //---------------------------
                this.eventFPGAUpdatingAlertViewHandler(sender, e);
            }
            else if (nFPGAUpdateStatus == FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT)
            {
                //---------------------------
                //  檢查battery & Vbat
                //---------------------------
                timer_check_vbat.Enabled = true;
            }
            else if (nFPGAUpdateStatus == FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT2)
            {
                //---------------------------
                //  檢查battery & Vbat
                //---------------------------
                timer_check_vbat.Enabled = true;
            }
            this.Visible = false;
        }

        private void timer_check_vbat_Tick(object sender, EventArgs e)
        {

            // The first check shows the charge reminder instead of reading the battery and
            // advances to OK_CHECK_VBAT2, so the next click runs the battery check itself.
            if (nFPGAUpdateStatus == FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT)
            {
                label_title.Text = Properties.Resources.fpga_update_reminder;
                textBox_content.Text = Properties.Resources.fpga_please_charge_to_update + " " + Properties.Resources.fpga_please_charge_to_update2;
                button_start_update.Text = Properties.Resources.alert_ok;
                SetFPGAUpdateStatus(FPGAUpdatingInfo.FPGA_UPDATE_ALERT_STATUS_OK_CHECK_VBAT2);
                this.Visible = true;
            }
            else
            {
                int batadc = LibManager.libGetBurninigVbat();
                int batLvl = LibManager.libGetBatteryLevel();

                // A level above 100 also lets the update go ahead even when the voltage reading is
                // at or below the limit.
                if (batadc > FPGAUpdatingInfo.BATTERY_LIMIT_LEVEL || batLvl > 100)
                {
                    this.eventFPGAUpdatingAlertViewHandler(sender, e);
                }
                else
                {
                    DeviceConnActivity.ForceDisconnectProbeAndWiFi();
                }
            }
            // Disabling here makes each enabled timer fire only once per click.
            timer_check_vbat.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_title = new System.Windows.Forms.Label();
            this.button_start_update = new System.Windows.Forms.Button();
            this.timer_check_vbat = new System.Windows.Forms.Timer(this.components);
            this.textBox_content = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(32, 24);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(188, 50);
            this.label_title.TabIndex = 0;
            this.label_title.Text = Properties.Resources.fpga_upgrade_warning;
            // 
            // button_start_update
            // 
            this.button_start_update.AutoSize = true;
            this.button_start_update.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.button_start_update.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_start_update.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_start_update.ForeColor = System.Drawing.Color.DarkGray;
            this.button_start_update.Location = new System.Drawing.Point(612, 234);
            this.button_start_update.Name = "button_start_update";
            this.button_start_update.Size = new System.Drawing.Size(225, 50);
            this.button_start_update.TabIndex = 10;
            this.button_start_update.Text = Properties.Resources.fpga_start_update_button_string;
            this.button_start_update.UseVisualStyleBackColor = false;
            this.button_start_update.Click += new System.EventHandler(this.button_start_update_Click);
            // 
            // timer_check_vbat
            // 
            this.timer_check_vbat.Interval = 500;
            this.timer_check_vbat.Tick += new System.EventHandler(this.timer_check_vbat_Tick);
            // 
            // textBox_content
            // 
            this.textBox_content.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.textBox_content.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_content.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_content.ForeColor = System.Drawing.Color.Gainsboro;
            this.textBox_content.Location = new System.Drawing.Point(41, 86);
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.ReadOnly = true;
            this.textBox_content.Size = new System.Drawing.Size(653, 142);
            this.textBox_content.TabIndex = 25;
            this.textBox_content.Text = Properties.Resources.fpga_message_tip_update_fpga;
            // 
            // FPGAUpdatingAlertView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Controls.Add(this.textBox_content);
            this.Controls.Add(this.button_start_update);
            this.Controls.Add(this.label_title);
            this.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FPGAUpdatingAlertView";
            this.Size = new System.Drawing.Size(870, 307);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
