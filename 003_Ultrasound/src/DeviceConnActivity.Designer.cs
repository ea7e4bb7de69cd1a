using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound
{
    partial class DeviceConnActivity
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.pictureBox_icon_refresh = new System.Windows.Forms.PictureBox();
            this.pictureBox_icon_saved_exam = new System.Windows.Forms.PictureBox();
            this.pictureBox_icon_qr_scan = new System.Windows.Forms.PictureBox();
            this.pictureBox_icon_system_setting = new System.Windows.Forms.PictureBox();
            this.pictureBox_icon_menu = new System.Windows.Forms.PictureBox();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.label_status = new System.Windows.Forms.Label();
            this.flowLayoutPanel_probe_list = new System.Windows.Forms.FlowLayoutPanel();
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_scan_wifi = new System.Windows.Forms.Timer(this.components);
            this.timer_system_event = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_refresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_saved_exam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_qr_scan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_system_setting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_menu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.panel_top_bar.Controls.Add(this.pictureBox_logo);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_refresh);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_saved_exam);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_qr_scan);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_system_setting);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_menu);
            this.panel_top_bar.Controls.Add(this.pictureBox_Green_Line);
            this.panel_top_bar.Location = new System.Drawing.Point(0, 0);
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(1540, 84);
            this.panel_top_bar.TabIndex = 0;
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.BackgroundImage = Resources.bg_homepage_logo;
            this.pictureBox_logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_logo.Location = new System.Drawing.Point(15, 12);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(240, 60);
            this.pictureBox_logo.TabIndex = 0;
            this.pictureBox_logo.TabStop = false;
            // 
            // pictureBox_icon_refresh
            // 
            this.pictureBox_icon_refresh.BackgroundImage = Resources.icon_refresh;
            this.pictureBox_icon_refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_refresh.Location = new System.Drawing.Point(1160, 12);
            this.pictureBox_icon_refresh.Name = "pictureBox_icon_refresh";
            this.pictureBox_icon_refresh.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_refresh.TabIndex = 1;
            this.pictureBox_icon_refresh.TabStop = false;
            this.pictureBox_icon_refresh.Click += new System.EventHandler(this.pictureBox_icon_refresh_Click);
            // 
            // pictureBox_icon_saved_exam
            // 
            this.pictureBox_icon_saved_exam.BackgroundImage = Resources.icon___Images;
            this.pictureBox_icon_saved_exam.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_saved_exam.Location = new System.Drawing.Point(1240, 12);
            this.pictureBox_icon_saved_exam.Name = "pictureBox_icon_saved_exam";
            this.pictureBox_icon_saved_exam.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_saved_exam.TabIndex = 2;
            this.pictureBox_icon_saved_exam.TabStop = false;
            this.pictureBox_icon_saved_exam.Click += new System.EventHandler(this.pictureBox_icon_saved_exam_Click);
            // 
            // pictureBox_icon_qr_scan
            // 
            this.pictureBox_icon_qr_scan.BackgroundImage = Resources.icon_qr_scan;
            this.pictureBox_icon_qr_scan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_qr_scan.Location = new System.Drawing.Point(1320, 12);
            this.pictureBox_icon_qr_scan.Name = "pictureBox_icon_qr_scan";
            this.pictureBox_icon_qr_scan.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_qr_scan.TabIndex = 3;
            this.pictureBox_icon_qr_scan.TabStop = false;
            this.pictureBox_icon_qr_scan.Click += new System.EventHandler(this.pictureBox_icon_qr_scan_Click);
            // 
            // pictureBox_icon_system_setting
            // 
            this.pictureBox_icon_system_setting.BackgroundImage = Resources.icon___Setting;
            this.pictureBox_icon_system_setting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_system_setting.Location = new System.Drawing.Point(1400, 12);
            this.pictureBox_icon_system_setting.Name = "pictureBox_icon_system_setting";
            this.pictureBox_icon_system_setting.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_system_setting.TabIndex = 4;
            this.pictureBox_icon_system_setting.TabStop = false;
            this.pictureBox_icon_system_setting.Click += new System.EventHandler(this.pictureBox_icon_system_setting_Click);
            // 
            // pictureBox_icon_menu
            // 
            this.pictureBox_icon_menu.BackgroundImage = Resources.icon_user_menu;
            this.pictureBox_icon_menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_menu.Location = new System.Drawing.Point(1470, 12);
            this.pictureBox_icon_menu.Name = "pictureBox_icon_menu";
            this.pictureBox_icon_menu.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_menu.TabIndex = 5;
            this.pictureBox_icon_menu.TabStop = false;
            this.pictureBox_icon_menu.Click += new System.EventHandler(this.pictureBox_icon_menu_Click);
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(92, 172, 0);
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(0, 82);
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(1540, 2);
            this.pictureBox_Green_Line.TabIndex = 6;
            this.pictureBox_Green_Line.TabStop = false;
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_status.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_status.Location = new System.Drawing.Point(660, 110);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(220, 32);
            this.label_status.TabIndex = 1;
            this.label_status.Text = Resources.not_connected;
            // 
            // flowLayoutPanel_probe_list
            // 
            this.flowLayoutPanel_probe_list.AutoScroll = true;
            this.flowLayoutPanel_probe_list.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_probe_list.Location = new System.Drawing.Point(308, 170);
            this.flowLayoutPanel_probe_list.Name = "flowLayoutPanel_probe_list";
            this.flowLayoutPanel_probe_list.Size = new System.Drawing.Size(924, 640);
            this.flowLayoutPanel_probe_list.TabIndex = 2;
            this.flowLayoutPanel_probe_list.WrapContents = false;
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // timer_scan_wifi
            // 
            this.timer_scan_wifi.Interval = 500;
            this.timer_scan_wifi.Tick += new System.EventHandler(this.timer_scan_wifi_Tick);
            // 
            // timer_system_event
            // 
            this.timer_system_event.Enabled = true;
            this.timer_system_event.Interval = 100;
            this.timer_system_event.Tick += new System.EventHandler(this.timer_system_event_Tick);
            // 
            // DeviceConnActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(1540, 845);
            this.Controls.Add(this.flowLayoutPanel_probe_list);
            this.Controls.Add(this.label_status);
            this.Controls.Add(this.panel_top_bar);
            this.Name = "DeviceConnActivity";
            this.Text = "PELRAVIO";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceConnActivity_FormClosed);
            this.Load += new System.EventHandler(this.DeviceConnActivity_Load);
            this.Resize += new System.EventHandler(this.DeviceConnActivity_Resize);
            this.VisibleChanged += new System.EventHandler(this.DeviceConnActivity_VisibleChanged);
            this.panel_top_bar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_refresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_saved_exam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_qr_scan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_system_setting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_menu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel_top_bar;
        private System.Windows.Forms.PictureBox pictureBox_logo;
        private System.Windows.Forms.PictureBox pictureBox_icon_refresh;
        private System.Windows.Forms.PictureBox pictureBox_icon_saved_exam;
        private System.Windows.Forms.PictureBox pictureBox_icon_qr_scan;
        private System.Windows.Forms.PictureBox pictureBox_icon_system_setting;
        private System.Windows.Forms.PictureBox pictureBox_icon_menu;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_probe_list;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_scan_wifi;
        private System.Windows.Forms.Timer timer_system_event;
    }
}
