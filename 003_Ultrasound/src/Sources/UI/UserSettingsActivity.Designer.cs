namespace Ultrasound.Sources.UI
{
    partial class UserSettingsActivity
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSettingsActivity));
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_toast = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel_topbar = new System.Windows.Forms.TableLayoutPanel();
            this.label_top_bar_settings = new System.Windows.Forms.Label();
            this.pictureBox_icon_back = new System.Windows.Forms.PictureBox();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel_content = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_app = new System.Windows.Forms.Panel();
            this.label_app = new System.Windows.Forms.Label();
            this.pictureBox_Green_Line2 = new System.Windows.Forms.PictureBox();
            this.panel_format = new System.Windows.Forms.Panel();
            this.panel_export_report = new System.Windows.Forms.Panel();
            this.label_export_report_format = new System.Windows.Forms.Label();
            this.pictureBox_open_format = new System.Windows.Forms.PictureBox();
            this.label_export_report_title = new System.Windows.Forms.Label();
            this.panel_measurement = new System.Windows.Forms.Panel();
            this.panel_user_settings_distance_line = new System.Windows.Forms.Panel();
            this.label_user_settings_distance_line_format = new System.Windows.Forms.Label();
            this.pictureBox_open_default_user_settings_distance_line = new System.Windows.Forms.PictureBox();
            this.label_user_settings_distance_line_title = new System.Windows.Forms.Label();
            this.panel_language = new System.Windows.Forms.Panel();
            this.pictureBox_language = new System.Windows.Forms.PictureBox();
            this.label_usersettings_language = new System.Windows.Forms.Label();
            this.label_title_language = new System.Windows.Forms.Label();
            this.panel_hotkey = new System.Windows.Forms.Panel();
            this.pictureBox_hot_key_list = new System.Windows.Forms.PictureBox();
            this.label_subtitle_hot_key_list = new System.Windows.Forms.Label();
            this.label_title_hot_key_list = new System.Windows.Forms.Label();
            this.panel_export = new System.Windows.Forms.Panel();
            this.pictureBox_export = new System.Windows.Forms.PictureBox();
            this.label_subtitle_export = new System.Windows.Forms.Label();
            this.label_title_export = new System.Windows.Forms.Label();
            this.panel_needle_enhance = new System.Windows.Forms.Panel();
            this.pictureBox_needle_enhance = new System.Windows.Forms.PictureBox();
            this.label_subtitle_needle_enhance = new System.Windows.Forms.Label();
            this.label_title_needle_enhance = new System.Windows.Forms.Label();
            this.panel_storage_path = new System.Windows.Forms.Panel();
            this.textBox_storage_path = new System.Windows.Forms.TextBox();
            this.button_storage_path = new System.Windows.Forms.Button();
            this.label_title_storage_path = new System.Windows.Forms.Label();
            this.panel_ventricle = new System.Windows.Forms.Panel();
            this.pictureBox_user_settings_ventricle_measure = new System.Windows.Forms.PictureBox();
            this.label_title_user_settings_ventricle_measure = new System.Windows.Forms.Label();
            this.panel_volume = new System.Windows.Forms.Panel();
            this.panel_volume_coefficient = new System.Windows.Forms.Panel();
            this.pictureBox_open_coefficient = new System.Windows.Forms.PictureBox();
            this.label_volume_coefficient = new System.Windows.Forms.Label();
            this.label_subtitle_volume = new System.Windows.Forms.Label();
            this.label_title_volume_coefficient = new System.Windows.Forms.Label();
            this.panel_diagnostics = new System.Windows.Forms.Panel();
            this.label_subtitle_diagnostics = new System.Windows.Forms.Label();
            this.pictureBox_diagnostics = new System.Windows.Forms.PictureBox();
            this.label_title_diagnostics = new System.Windows.Forms.Label();
            this.panel_conference = new System.Windows.Forms.Panel();
            this.linkLabel_freeze_conference_info = new System.Windows.Forms.LinkLabel();
            this.textBox_conference_password = new System.Windows.Forms.TextBox();
            this.textBox_conference_ID = new System.Windows.Forms.TextBox();
            this.label_conference_password = new System.Windows.Forms.Label();
            this.label_conference_ID = new System.Windows.Forms.Label();
            this.pictureBox_user_settings_freeze_conference = new System.Windows.Forms.PictureBox();
            this.label_subtitle_freeze_conference = new System.Windows.Forms.Label();
            this.label_title_freeze_conference = new System.Windows.Forms.Label();
            this.panel_screen_share = new System.Windows.Forms.Panel();
            this.linkLabel_screen_share = new System.Windows.Forms.LinkLabel();
            this.label_screen_share = new System.Windows.Forms.Label();
            this.pictureBox_screenshare_broadcast = new System.Windows.Forms.PictureBox();
            this.label_title_screenshare_broadcast = new System.Windows.Forms.Label();
            this.toastLabel = new Ultrasound.CustomView.ToastLabel();
            this.tableLayoutPanel_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.flowLayoutPanel_content.SuspendLayout();
            this.panel_app.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line2)).BeginInit();
            this.panel_format.SuspendLayout();
            this.panel_export_report.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_open_format)).BeginInit();
            this.panel_measurement.SuspendLayout();
            this.panel_user_settings_distance_line.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_open_default_user_settings_distance_line)).BeginInit();
            this.panel_language.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_language)).BeginInit();
            this.panel_hotkey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_hot_key_list)).BeginInit();
            this.panel_export.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_export)).BeginInit();
            this.panel_needle_enhance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_needle_enhance)).BeginInit();
            this.panel_storage_path.SuspendLayout();
            this.panel_ventricle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_user_settings_ventricle_measure)).BeginInit();
            this.panel_volume.SuspendLayout();
            this.panel_volume_coefficient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_open_coefficient)).BeginInit();
            this.panel_diagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_diagnostics)).BeginInit();
            this.panel_conference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_user_settings_freeze_conference)).BeginInit();
            this.panel_screen_share.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_screenshare_broadcast)).BeginInit();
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
            // timer_toast
            // 
            this.timer_toast.Interval = 150;
            this.timer_toast.Tick += new System.EventHandler(this.timer_toast_Tick);
            // 
            // tableLayoutPanel_topbar
            // 
            this.tableLayoutPanel_topbar.ColumnCount = 2;
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_topbar.Controls.Add(this.label_top_bar_settings, 1, 0);
            this.tableLayoutPanel_topbar.Controls.Add(this.pictureBox_icon_back, 0, 0);
            this.tableLayoutPanel_topbar.Location = new System.Drawing.Point(-1, 1);
            this.tableLayoutPanel_topbar.Name = "tableLayoutPanel_topbar";
            this.tableLayoutPanel_topbar.RowCount = 1;
            this.tableLayoutPanel_topbar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_topbar.Size = new System.Drawing.Size(1474, 76);
            this.tableLayoutPanel_topbar.TabIndex = 0;
            // 
            // label_top_bar_settings
            // 
            this.label_top_bar_settings.AutoSize = true;
            this.label_top_bar_settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_top_bar_settings.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_top_bar_settings.ForeColor = System.Drawing.Color.White;
            this.label_top_bar_settings.Location = new System.Drawing.Point(87, 0);
            this.label_top_bar_settings.Name = "label_top_bar_settings";
            this.label_top_bar_settings.Size = new System.Drawing.Size(1384, 76);
            this.label_top_bar_settings.TabIndex = 4;
            this.label_top_bar_settings.Text = "Settings";
            this.label_top_bar_settings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.BackgroundImage = global::Ultrasound.Properties.Resources.icon_back;
            this.pictureBox_icon_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_icon_back.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(78, 70);
            this.pictureBox_icon_back.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_icon_back.TabIndex = 0;
            this.pictureBox_icon_back.TabStop = false;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(2, 80);
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(1668, 10);
            this.pictureBox_Green_Line.TabIndex = 1;
            this.pictureBox_Green_Line.TabStop = false;
            // 
            // flowLayoutPanel_content
            // 
            this.flowLayoutPanel_content.AutoScroll = true;
            this.flowLayoutPanel_content.BackColor = System.Drawing.Color.DimGray;
            this.flowLayoutPanel_content.Controls.Add(this.panel_app);
            this.flowLayoutPanel_content.Controls.Add(this.panel_format);
            this.flowLayoutPanel_content.Controls.Add(this.panel_measurement);
            this.flowLayoutPanel_content.Controls.Add(this.panel_language);
            this.flowLayoutPanel_content.Controls.Add(this.panel_hotkey);
            this.flowLayoutPanel_content.Controls.Add(this.panel_export);
            this.flowLayoutPanel_content.Controls.Add(this.panel_needle_enhance);
            this.flowLayoutPanel_content.Controls.Add(this.panel_storage_path);
            this.flowLayoutPanel_content.Controls.Add(this.panel_ventricle);
            this.flowLayoutPanel_content.Controls.Add(this.panel_volume);
            this.flowLayoutPanel_content.Controls.Add(this.panel_diagnostics);
            this.flowLayoutPanel_content.Controls.Add(this.panel_conference);
            this.flowLayoutPanel_content.Controls.Add(this.panel_screen_share);
            this.flowLayoutPanel_content.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_content.Location = new System.Drawing.Point(2, 96);
            this.flowLayoutPanel_content.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel_content.Name = "flowLayoutPanel_content";
            this.flowLayoutPanel_content.Size = new System.Drawing.Size(1468, 881);
            this.flowLayoutPanel_content.TabIndex = 2;
            this.flowLayoutPanel_content.WrapContents = false;
            // 
            // panel_app
            // 
            this.panel_app.BackColor = System.Drawing.Color.Transparent;
            this.panel_app.Controls.Add(this.label_app);
            this.panel_app.Controls.Add(this.pictureBox_Green_Line2);
            this.panel_app.Location = new System.Drawing.Point(0, 0);
            this.panel_app.Margin = new System.Windows.Forms.Padding(0);
            this.panel_app.Name = "panel_app";
            this.panel_app.Size = new System.Drawing.Size(1410, 100);
            this.panel_app.TabIndex = 1;
            // 
            // label_app
            // 
            this.label_app.AutoSize = true;
            this.label_app.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_app.ForeColor = System.Drawing.Color.White;
            this.label_app.Location = new System.Drawing.Point(21, 15);
            this.label_app.Name = "label_app";
            this.label_app.Size = new System.Drawing.Size(77, 38);
            this.label_app.TabIndex = 7;
            this.label_app.Text = "App";
            // 
            // pictureBox_Green_Line2
            // 
            this.pictureBox_Green_Line2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.pictureBox_Green_Line2.Location = new System.Drawing.Point(26, 84);
            this.pictureBox_Green_Line2.Name = "pictureBox_Green_Line2";
            this.pictureBox_Green_Line2.Size = new System.Drawing.Size(1362, 1);
            this.pictureBox_Green_Line2.TabIndex = 6;
            this.pictureBox_Green_Line2.TabStop = false;
            // 
            // panel_format
            // 
            this.panel_format.BackColor = System.Drawing.Color.Transparent;
            this.panel_format.Controls.Add(this.panel_export_report);
            this.panel_format.Controls.Add(this.label_export_report_title);
            this.panel_format.Location = new System.Drawing.Point(0, 100);
            this.panel_format.Margin = new System.Windows.Forms.Padding(0);
            this.panel_format.Name = "panel_format";
            this.panel_format.Size = new System.Drawing.Size(1410, 100);
            this.panel_format.TabIndex = 8;
            this.panel_format.Click += new System.EventHandler(this.panel_export_report_Click);
            // 
            // panel_export_report
            // 
            this.panel_export_report.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.panel_export_report.Controls.Add(this.label_export_report_format);
            this.panel_export_report.Controls.Add(this.pictureBox_open_format);
            this.panel_export_report.Location = new System.Drawing.Point(1006, -1);
            this.panel_export_report.Name = "panel_export_report";
            this.panel_export_report.Size = new System.Drawing.Size(410, 97);
            this.panel_export_report.TabIndex = 9;
            this.panel_export_report.Click += new System.EventHandler(this.panel_export_report_Click);
            // 
            // label_export_report_format
            // 
            this.label_export_report_format.AutoSize = true;
            this.label_export_report_format.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_report_format.ForeColor = System.Drawing.Color.White;
            this.label_export_report_format.Location = new System.Drawing.Point(27, 30);
            this.label_export_report_format.Name = "label_export_report_format";
            this.label_export_report_format.Size = new System.Drawing.Size(74, 38);
            this.label_export_report_format.TabIndex = 8;
            this.label_export_report_format.Text = "PDF";
            this.label_export_report_format.Click += new System.EventHandler(this.label_export_report_format_Click);
            // 
            // pictureBox_open_format
            // 
            this.pictureBox_open_format.BackgroundImage = global::Ultrasound.Properties.Resources.icon_drop_down_open;
            this.pictureBox_open_format.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_open_format.Location = new System.Drawing.Point(326, 19);
            this.pictureBox_open_format.Name = "pictureBox_open_format";
            this.pictureBox_open_format.Size = new System.Drawing.Size(56, 58);
            this.pictureBox_open_format.TabIndex = 0;
            this.pictureBox_open_format.TabStop = false;
            this.pictureBox_open_format.Click += new System.EventHandler(this.pictureBox_open_format_Click);
            // 
            // label_export_report_title
            // 
            this.label_export_report_title.AutoSize = true;
            this.label_export_report_title.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_report_title.ForeColor = System.Drawing.Color.White;
            this.label_export_report_title.Location = new System.Drawing.Point(36, 18);
            this.label_export_report_title.Name = "label_export_report_title";
            this.label_export_report_title.Size = new System.Drawing.Size(321, 38);
            this.label_export_report_title.TabIndex = 8;
            this.label_export_report_title.Text = "Export Report Format";
            this.label_export_report_title.Click += new System.EventHandler(this.panel_export_report_Click);
            // 
            // panel_measurement
            // 
            this.panel_measurement.BackColor = System.Drawing.Color.Transparent;
            this.panel_measurement.Controls.Add(this.panel_user_settings_distance_line);
            this.panel_measurement.Controls.Add(this.label_user_settings_distance_line_title);
            this.panel_measurement.Location = new System.Drawing.Point(0, 200);
            this.panel_measurement.Margin = new System.Windows.Forms.Padding(0);
            this.panel_measurement.Name = "panel_measurement";
            this.panel_measurement.Size = new System.Drawing.Size(1410, 100);
            this.panel_measurement.TabIndex = 10;
            this.panel_measurement.Click += new System.EventHandler(this.panel_user_settings_distance_line_Click);
            // 
            // panel_user_settings_distance_line
            // 
            this.panel_user_settings_distance_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.panel_user_settings_distance_line.Controls.Add(this.label_user_settings_distance_line_format);
            this.panel_user_settings_distance_line.Controls.Add(this.pictureBox_open_default_user_settings_distance_line);
            this.panel_user_settings_distance_line.Location = new System.Drawing.Point(1006, 0);
            this.panel_user_settings_distance_line.Name = "panel_user_settings_distance_line";
            this.panel_user_settings_distance_line.Size = new System.Drawing.Size(410, 100);
            this.panel_user_settings_distance_line.TabIndex = 22;
            this.panel_user_settings_distance_line.Click += new System.EventHandler(this.panel_user_settings_distance_line_Click);
            // 
            // label_user_settings_distance_line_format
            // 
            this.label_user_settings_distance_line_format.AutoSize = true;
            this.label_user_settings_distance_line_format.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_user_settings_distance_line_format.ForeColor = System.Drawing.Color.White;
            this.label_user_settings_distance_line_format.Location = new System.Drawing.Point(27, 30);
            this.label_user_settings_distance_line_format.Name = "label_user_settings_distance_line_format";
            this.label_user_settings_distance_line_format.Size = new System.Drawing.Size(197, 38);
            this.label_user_settings_distance_line_format.TabIndex = 8;
            this.label_user_settings_distance_line_format.Text = "Do not show";
            this.label_user_settings_distance_line_format.Click += new System.EventHandler(this.label_user_settings_distance_line_format_Click);
            // 
            // pictureBox_open_default_user_settings_distance_line
            // 
            this.pictureBox_open_default_user_settings_distance_line.BackgroundImage = global::Ultrasound.Properties.Resources.icon_drop_down_open;
            this.pictureBox_open_default_user_settings_distance_line.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_open_default_user_settings_distance_line.Location = new System.Drawing.Point(326, 19);
            this.pictureBox_open_default_user_settings_distance_line.Name = "pictureBox_open_default_user_settings_distance_line";
            this.pictureBox_open_default_user_settings_distance_line.Size = new System.Drawing.Size(56, 58);
            this.pictureBox_open_default_user_settings_distance_line.TabIndex = 0;
            this.pictureBox_open_default_user_settings_distance_line.TabStop = false;
            this.pictureBox_open_default_user_settings_distance_line.Click += new System.EventHandler(this.pictureBox_open_default_user_settings_distance_line_Click);
            // 
            // label_user_settings_distance_line_title
            // 
            this.label_user_settings_distance_line_title.AutoSize = true;
            this.label_user_settings_distance_line_title.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_user_settings_distance_line_title.ForeColor = System.Drawing.Color.White;
            this.label_user_settings_distance_line_title.Location = new System.Drawing.Point(36, 12);
            this.label_user_settings_distance_line_title.Name = "label_user_settings_distance_line_title";
            this.label_user_settings_distance_line_title.Size = new System.Drawing.Size(911, 38);
            this.label_user_settings_distance_line_title.TabIndex = 23;
            this.label_user_settings_distance_line_title.Text = "General display style of both ends of straight line measurement";
            this.label_user_settings_distance_line_title.Click += new System.EventHandler(this.panel_user_settings_distance_line_Click);
            // 
            // panel_language
            // 
            this.panel_language.BackColor = System.Drawing.Color.Transparent;
            this.panel_language.Controls.Add(this.pictureBox_language);
            this.panel_language.Controls.Add(this.label_usersettings_language);
            this.panel_language.Controls.Add(this.label_title_language);
            this.panel_language.Location = new System.Drawing.Point(0, 300);
            this.panel_language.Margin = new System.Windows.Forms.Padding(0);
            this.panel_language.Name = "panel_language";
            this.panel_language.Size = new System.Drawing.Size(1410, 100);
            this.panel_language.TabIndex = 11;
            this.panel_language.Click += new System.EventHandler(this.label_usersettings_language_Click);
            // 
            // pictureBox_language
            // 
            this.pictureBox_language.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_language.BackgroundImage")));
            this.pictureBox_language.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_language.Location = new System.Drawing.Point(1342, 21);
            this.pictureBox_language.Name = "pictureBox_language";
            this.pictureBox_language.Size = new System.Drawing.Size(56, 58);
            this.pictureBox_language.TabIndex = 27;
            this.pictureBox_language.TabStop = false;
            this.pictureBox_language.Click += new System.EventHandler(this.pictureBox_language_Click);
            // 
            // label_usersettings_language
            // 
            this.label_usersettings_language.AutoSize = true;
            this.label_usersettings_language.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_usersettings_language.ForeColor = System.Drawing.Color.White;
            this.label_usersettings_language.Location = new System.Drawing.Point(1200, 34);
            this.label_usersettings_language.Name = "label_usersettings_language";
            this.label_usersettings_language.Size = new System.Drawing.Size(118, 38);
            this.label_usersettings_language.TabIndex = 26;
            this.label_usersettings_language.Text = "English";
            this.label_usersettings_language.Click += new System.EventHandler(this.label_usersettings_language_Click);
            // 
            // label_title_language
            // 
            this.label_title_language.AutoSize = true;
            this.label_title_language.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_language.ForeColor = System.Drawing.Color.White;
            this.label_title_language.Location = new System.Drawing.Point(55, 21);
            this.label_title_language.Name = "label_title_language";
            this.label_title_language.Size = new System.Drawing.Size(155, 38);
            this.label_title_language.TabIndex = 25;
            this.label_title_language.Text = "Language";
            this.label_title_language.Click += new System.EventHandler(this.label_usersettings_language_Click);
            // 
            // panel_hotkey
            // 
            this.panel_hotkey.BackColor = System.Drawing.Color.Transparent;
            this.panel_hotkey.Controls.Add(this.pictureBox_hot_key_list);
            this.panel_hotkey.Controls.Add(this.label_subtitle_hot_key_list);
            this.panel_hotkey.Controls.Add(this.label_title_hot_key_list);
            this.panel_hotkey.Location = new System.Drawing.Point(0, 400);
            this.panel_hotkey.Margin = new System.Windows.Forms.Padding(0);
            this.panel_hotkey.Name = "panel_hotkey";
            this.panel_hotkey.Size = new System.Drawing.Size(1410, 100);
            this.panel_hotkey.TabIndex = 11;
            this.panel_hotkey.Click += new System.EventHandler(this.pictureBox_hot_key_list_Click);
            // 
            // pictureBox_hot_key_list
            // 
            this.pictureBox_hot_key_list.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_hot_key_list.BackgroundImage")));
            this.pictureBox_hot_key_list.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_hot_key_list.Location = new System.Drawing.Point(1343, 27);
            this.pictureBox_hot_key_list.Name = "pictureBox_hot_key_list";
            this.pictureBox_hot_key_list.Size = new System.Drawing.Size(56, 58);
            this.pictureBox_hot_key_list.TabIndex = 30;
            this.pictureBox_hot_key_list.TabStop = false;
            this.pictureBox_hot_key_list.Click += new System.EventHandler(this.pictureBox_hot_key_list_Click);
            // 
            // label_subtitle_hot_key_list
            // 
            this.label_subtitle_hot_key_list.AutoSize = true;
            this.label_subtitle_hot_key_list.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_hot_key_list.ForeColor = System.Drawing.Color.White;
            this.label_subtitle_hot_key_list.Location = new System.Drawing.Point(86, 50);
            this.label_subtitle_hot_key_list.Name = "label_subtitle_hot_key_list";
            this.label_subtitle_hot_key_list.Size = new System.Drawing.Size(451, 25);
            this.label_subtitle_hot_key_list.TabIndex = 29;
            this.label_subtitle_hot_key_list.Text = "Including functions and acceptable commands";
            this.label_subtitle_hot_key_list.Click += new System.EventHandler(this.pictureBox_hot_key_list_Click);
            // 
            // label_title_hot_key_list
            // 
            this.label_title_hot_key_list.AutoSize = true;
            this.label_title_hot_key_list.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_hot_key_list.ForeColor = System.Drawing.Color.White;
            this.label_title_hot_key_list.Location = new System.Drawing.Point(54, 16);
            this.label_title_hot_key_list.Name = "label_title_hot_key_list";
            this.label_title_hot_key_list.Size = new System.Drawing.Size(186, 38);
            this.label_title_hot_key_list.TabIndex = 28;
            this.label_title_hot_key_list.Text = "Hot Key List";
            this.label_title_hot_key_list.Click += new System.EventHandler(this.pictureBox_hot_key_list_Click);
            // 
            // panel_export
            // 
            this.panel_export.BackColor = System.Drawing.Color.Transparent;
            this.panel_export.Controls.Add(this.pictureBox_export);
            this.panel_export.Controls.Add(this.label_subtitle_export);
            this.panel_export.Controls.Add(this.label_title_export);
            this.panel_export.Location = new System.Drawing.Point(0, 500);
            this.panel_export.Margin = new System.Windows.Forms.Padding(0);
            this.panel_export.Name = "panel_export";
            this.panel_export.Size = new System.Drawing.Size(1410, 100);
            this.panel_export.TabIndex = 12;
            this.panel_export.Click += new System.EventHandler(this.pictureBox_export_Click);
            // 
            // pictureBox_export
            // 
            this.pictureBox_export.BackgroundImage = global::Ultrasound.Properties.Resources.icon_check_box_on;
            this.pictureBox_export.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_export.Location = new System.Drawing.Point(1346, 41);
            this.pictureBox_export.Name = "pictureBox_export";
            this.pictureBox_export.Size = new System.Drawing.Size(64, 32);
            this.pictureBox_export.TabIndex = 13;
            this.pictureBox_export.TabStop = false;
            this.pictureBox_export.Click += new System.EventHandler(this.pictureBox_export_Click);
            // 
            // label_subtitle_export
            // 
            this.label_subtitle_export.AutoSize = true;
            this.label_subtitle_export.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_export.ForeColor = System.Drawing.Color.White;
            this.label_subtitle_export.Location = new System.Drawing.Point(72, 62);
            this.label_subtitle_export.Name = "label_subtitle_export";
            this.label_subtitle_export.Size = new System.Drawing.Size(492, 25);
            this.label_subtitle_export.TabIndex = 12;
            this.label_subtitle_export.Text = "Display patient information when exporting images";
            this.label_subtitle_export.Click += new System.EventHandler(this.pictureBox_export_Click);
            // 
            // label_title_export
            // 
            this.label_title_export.AutoSize = true;
            this.label_title_export.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_export.ForeColor = System.Drawing.Color.White;
            this.label_title_export.Location = new System.Drawing.Point(42, 13);
            this.label_title_export.Name = "label_title_export";
            this.label_title_export.Size = new System.Drawing.Size(108, 38);
            this.label_title_export.TabIndex = 11;
            this.label_title_export.Text = "Export";
            this.label_title_export.Click += new System.EventHandler(this.pictureBox_export_Click);
            // 
            // panel_needle_enhance
            // 
            this.panel_needle_enhance.BackColor = System.Drawing.Color.Transparent;
            this.panel_needle_enhance.Controls.Add(this.pictureBox_needle_enhance);
            this.panel_needle_enhance.Controls.Add(this.label_subtitle_needle_enhance);
            this.panel_needle_enhance.Controls.Add(this.label_title_needle_enhance);
            this.panel_needle_enhance.Location = new System.Drawing.Point(0, 600);
            this.panel_needle_enhance.Margin = new System.Windows.Forms.Padding(0);
            this.panel_needle_enhance.Name = "panel_needle_enhance";
            this.panel_needle_enhance.Size = new System.Drawing.Size(1410, 100);
            this.panel_needle_enhance.TabIndex = 13;
            this.panel_needle_enhance.Click += new System.EventHandler(this.pictureBox_needle_enhance_Click);
            // 
            // pictureBox_needle_enhance
            // 
            this.pictureBox_needle_enhance.BackgroundImage = global::Ultrasound.Properties.Resources.icon_check_box_on;
            this.pictureBox_needle_enhance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_needle_enhance.Location = new System.Drawing.Point(1346, 56);
            this.pictureBox_needle_enhance.Name = "pictureBox_needle_enhance";
            this.pictureBox_needle_enhance.Size = new System.Drawing.Size(64, 32);
            this.pictureBox_needle_enhance.TabIndex = 20;
            this.pictureBox_needle_enhance.TabStop = false;
            this.pictureBox_needle_enhance.Click += new System.EventHandler(this.pictureBox_needle_enhance_Click);
            // 
            // label_subtitle_needle_enhance
            // 
            this.label_subtitle_needle_enhance.AutoSize = true;
            this.label_subtitle_needle_enhance.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_needle_enhance.ForeColor = System.Drawing.Color.White;
            this.label_subtitle_needle_enhance.Location = new System.Drawing.Point(72, 63);
            this.label_subtitle_needle_enhance.Name = "label_subtitle_needle_enhance";
            this.label_subtitle_needle_enhance.Size = new System.Drawing.Size(366, 25);
            this.label_subtitle_needle_enhance.TabIndex = 19;
            this.label_subtitle_needle_enhance.Text = "Only applicable to some linear probes";
            this.label_subtitle_needle_enhance.Click += new System.EventHandler(this.pictureBox_needle_enhance_Click);
            // 
            // label_title_needle_enhance
            // 
            this.label_title_needle_enhance.AutoSize = true;
            this.label_title_needle_enhance.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_needle_enhance.ForeColor = System.Drawing.Color.White;
            this.label_title_needle_enhance.Location = new System.Drawing.Point(42, 13);
            this.label_title_needle_enhance.Name = "label_title_needle_enhance";
            this.label_title_needle_enhance.Size = new System.Drawing.Size(245, 38);
            this.label_title_needle_enhance.TabIndex = 18;
            this.label_title_needle_enhance.Text = "Needle Enhance";
            this.label_title_needle_enhance.Click += new System.EventHandler(this.pictureBox_needle_enhance_Click);
            // 
            // panel_storage_path
            // 
            this.panel_storage_path.BackColor = System.Drawing.Color.Transparent;
            this.panel_storage_path.Controls.Add(this.textBox_storage_path);
            this.panel_storage_path.Controls.Add(this.button_storage_path);
            this.panel_storage_path.Controls.Add(this.label_title_storage_path);
            this.panel_storage_path.Location = new System.Drawing.Point(0, 700);
            this.panel_storage_path.Margin = new System.Windows.Forms.Padding(0);
            this.panel_storage_path.Name = "panel_storage_path";
            this.panel_storage_path.Size = new System.Drawing.Size(1410, 100);
            this.panel_storage_path.TabIndex = 14;
            this.panel_storage_path.Click += new System.EventHandler(this.button_storage_path_Click);
            // 
            // textBox_storage_path
            // 
            this.textBox_storage_path.BackColor = System.Drawing.Color.Black;
            this.textBox_storage_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_storage_path.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_storage_path.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_storage_path.ForeColor = System.Drawing.Color.White;
            this.textBox_storage_path.Location = new System.Drawing.Point(521, 39);
            this.textBox_storage_path.Multiline = true;
            this.textBox_storage_path.Name = "textBox_storage_path";
            this.textBox_storage_path.ReadOnly = true;
            this.textBox_storage_path.Size = new System.Drawing.Size(894, 38);
            this.textBox_storage_path.TabIndex = 16;
            this.textBox_storage_path.TabStop = false;
            this.textBox_storage_path.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox_storage_path.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_storage_path_MouseDown);
            // 
            // button_storage_path
            // 
            this.button_storage_path.BackColor = System.Drawing.Color.Silver;
            this.button_storage_path.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_storage_path.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_storage_path.ForeColor = System.Drawing.Color.White;
            this.button_storage_path.Location = new System.Drawing.Point(258, 41);
            this.button_storage_path.Name = "button_storage_path";
            this.button_storage_path.Size = new System.Drawing.Size(239, 38);
            this.button_storage_path.TabIndex = 15;
            this.button_storage_path.Text = global::Ultrasound.Properties.Resources.user_settings_change_path;
            this.button_storage_path.UseVisualStyleBackColor = false;
            this.button_storage_path.Click += new System.EventHandler(this.button_storage_path_Click);
            // 
            // label_title_storage_path
            // 
            this.label_title_storage_path.AutoSize = true;
            this.label_title_storage_path.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_storage_path.ForeColor = System.Drawing.Color.White;
            this.label_title_storage_path.Location = new System.Drawing.Point(42, 38);
            this.label_title_storage_path.Name = "label_title_storage_path";
            this.label_title_storage_path.Size = new System.Drawing.Size(198, 38);
            this.label_title_storage_path.TabIndex = 14;
            this.label_title_storage_path.Text = "Storage Path";
            this.label_title_storage_path.Click += new System.EventHandler(this.button_storage_path_Click);
            // 
            // panel_ventricle
            // 
            this.panel_ventricle.BackColor = System.Drawing.Color.Transparent;
            this.panel_ventricle.Controls.Add(this.pictureBox_user_settings_ventricle_measure);
            this.panel_ventricle.Controls.Add(this.label_title_user_settings_ventricle_measure);
            this.panel_ventricle.Location = new System.Drawing.Point(0, 800);
            this.panel_ventricle.Margin = new System.Windows.Forms.Padding(0);
            this.panel_ventricle.Name = "panel_ventricle";
            this.panel_ventricle.Size = new System.Drawing.Size(1410, 100);
            this.panel_ventricle.TabIndex = 15;
            this.panel_ventricle.Click += new System.EventHandler(this.pictureBox_user_settings_ventricle_measure_Click);
            // 
            // pictureBox_user_settings_ventricle_measure
            // 
            this.pictureBox_user_settings_ventricle_measure.BackgroundImage = global::Ultrasound.Properties.Resources.icon_check_box_on;
            this.pictureBox_user_settings_ventricle_measure.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_user_settings_ventricle_measure.Location = new System.Drawing.Point(1352, 37);
            this.pictureBox_user_settings_ventricle_measure.Name = "pictureBox_user_settings_ventricle_measure";
            this.pictureBox_user_settings_ventricle_measure.Size = new System.Drawing.Size(64, 32);
            this.pictureBox_user_settings_ventricle_measure.TabIndex = 22;
            this.pictureBox_user_settings_ventricle_measure.TabStop = false;
            this.pictureBox_user_settings_ventricle_measure.Click += new System.EventHandler(this.pictureBox_user_settings_ventricle_measure_Click);
            // 
            // label_title_user_settings_ventricle_measure
            // 
            this.label_title_user_settings_ventricle_measure.AutoSize = true;
            this.label_title_user_settings_ventricle_measure.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_user_settings_ventricle_measure.ForeColor = System.Drawing.Color.White;
            this.label_title_user_settings_ventricle_measure.Location = new System.Drawing.Point(36, 31);
            this.label_title_user_settings_ventricle_measure.Name = "label_title_user_settings_ventricle_measure";
            this.label_title_user_settings_ventricle_measure.Size = new System.Drawing.Size(571, 38);
            this.label_title_user_settings_ventricle_measure.TabIndex = 21;
            this.label_title_user_settings_ventricle_measure.Text = "Show IVSs, LVPWs in Ventricle Measure";
            this.label_title_user_settings_ventricle_measure.Click += new System.EventHandler(this.pictureBox_user_settings_ventricle_measure_Click);
            // 
            // panel_volume
            // 
            this.panel_volume.BackColor = System.Drawing.Color.Transparent;
            this.panel_volume.Controls.Add(this.panel_volume_coefficient);
            this.panel_volume.Controls.Add(this.label_subtitle_volume);
            this.panel_volume.Controls.Add(this.label_title_volume_coefficient);
            this.panel_volume.Location = new System.Drawing.Point(0, 900);
            this.panel_volume.Margin = new System.Windows.Forms.Padding(0);
            this.panel_volume.Name = "panel_volume";
            this.panel_volume.Size = new System.Drawing.Size(1410, 100);
            this.panel_volume.TabIndex = 16;
            this.panel_volume.Click += new System.EventHandler(this.panel_volume_coefficient_Click);
            // 
            // panel_volume_coefficient
            // 
            this.panel_volume_coefficient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.panel_volume_coefficient.Controls.Add(this.pictureBox_open_coefficient);
            this.panel_volume_coefficient.Controls.Add(this.label_volume_coefficient);
            this.panel_volume_coefficient.Location = new System.Drawing.Point(1003, 0);
            this.panel_volume_coefficient.Name = "panel_volume_coefficient";
            this.panel_volume_coefficient.Size = new System.Drawing.Size(410, 100);
            this.panel_volume_coefficient.TabIndex = 39;
            this.panel_volume_coefficient.Click += new System.EventHandler(this.panel_volume_coefficient_Click);
            // 
            // pictureBox_open_coefficient
            // 
            this.pictureBox_open_coefficient.BackgroundImage = global::Ultrasound.Properties.Resources.icon_drop_down_open;
            this.pictureBox_open_coefficient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_open_coefficient.Location = new System.Drawing.Point(326, 19);
            this.pictureBox_open_coefficient.Name = "pictureBox_open_coefficient";
            this.pictureBox_open_coefficient.Size = new System.Drawing.Size(56, 58);
            this.pictureBox_open_coefficient.TabIndex = 0;
            this.pictureBox_open_coefficient.TabStop = false;
            this.pictureBox_open_coefficient.Click += new System.EventHandler(this.pictureBox_open_coefficient_Click);
            // 
            // label_volume_coefficient
            // 
            this.label_volume_coefficient.AutoSize = true;
            this.label_volume_coefficient.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_volume_coefficient.ForeColor = System.Drawing.Color.White;
            this.label_volume_coefficient.Location = new System.Drawing.Point(27, 37);
            this.label_volume_coefficient.Name = "label_volume_coefficient";
            this.label_volume_coefficient.Size = new System.Drawing.Size(206, 38);
            this.label_volume_coefficient.TabIndex = 8;
            this.label_volume_coefficient.Text = "0.52 (Default)";
            this.label_volume_coefficient.Click += new System.EventHandler(this.label_volume_coefficient_Click);
            // 
            // label_subtitle_volume
            // 
            this.label_subtitle_volume.AutoSize = true;
            this.label_subtitle_volume.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_volume.ForeColor = System.Drawing.Color.White;
            this.label_subtitle_volume.Location = new System.Drawing.Point(72, 50);
            this.label_subtitle_volume.Name = "label_subtitle_volume";
            this.label_subtitle_volume.Size = new System.Drawing.Size(436, 25);
            this.label_subtitle_volume.TabIndex = 41;
            this.label_subtitle_volume.Text = "Converts L × W × H into approximate volume";
            this.label_subtitle_volume.Click += new System.EventHandler(this.panel_volume_coefficient_Click);
            // 
            // label_title_volume_coefficient
            // 
            this.label_title_volume_coefficient.AutoSize = true;
            this.label_title_volume_coefficient.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_volume_coefficient.ForeColor = System.Drawing.Color.White;
            this.label_title_volume_coefficient.Location = new System.Drawing.Point(40, 12);
            this.label_title_volume_coefficient.Name = "label_title_volume_coefficient";
            this.label_title_volume_coefficient.Size = new System.Drawing.Size(288, 38);
            this.label_title_volume_coefficient.TabIndex = 40;
            this.label_title_volume_coefficient.Text = "Volume Coefficient";
            this.label_title_volume_coefficient.Click += new System.EventHandler(this.panel_volume_coefficient_Click);
            // 
            // panel_diagnostics
            // 
            this.panel_diagnostics.BackColor = System.Drawing.Color.Transparent;
            this.panel_diagnostics.Controls.Add(this.label_subtitle_diagnostics);
            this.panel_diagnostics.Controls.Add(this.pictureBox_diagnostics);
            this.panel_diagnostics.Controls.Add(this.label_title_diagnostics);
            this.panel_diagnostics.Location = new System.Drawing.Point(0, 1000);
            this.panel_diagnostics.Margin = new System.Windows.Forms.Padding(0);
            this.panel_diagnostics.Name = "panel_diagnostics";
            this.panel_diagnostics.Size = new System.Drawing.Size(1410, 100);
            this.panel_diagnostics.TabIndex = 17;
            this.panel_diagnostics.Click += new System.EventHandler(this.pictureBox_diagnostics_Click);
            // 
            // label_subtitle_diagnostics
            // 
            this.label_subtitle_diagnostics.AutoSize = true;
            this.label_subtitle_diagnostics.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_diagnostics.ForeColor = System.Drawing.Color.White;
            this.label_subtitle_diagnostics.Location = new System.Drawing.Point(78, 57);
            this.label_subtitle_diagnostics.Name = "label_subtitle_diagnostics";
            this.label_subtitle_diagnostics.Size = new System.Drawing.Size(554, 25);
            this.label_subtitle_diagnostics.TabIndex = 44;
            this.label_subtitle_diagnostics.Text = "The probe can start diagnostics from the scan page menu.";
            this.label_subtitle_diagnostics.Click += new System.EventHandler(this.pictureBox_diagnostics_Click);
            // 
            // pictureBox_diagnostics
            // 
            this.pictureBox_diagnostics.BackgroundImage = global::Ultrasound.Properties.Resources.icon_check_box_on;
            this.pictureBox_diagnostics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_diagnostics.Location = new System.Drawing.Point(1352, 25);
            this.pictureBox_diagnostics.Name = "pictureBox_diagnostics";
            this.pictureBox_diagnostics.Size = new System.Drawing.Size(64, 32);
            this.pictureBox_diagnostics.TabIndex = 43;
            this.pictureBox_diagnostics.TabStop = false;
            this.pictureBox_diagnostics.Click += new System.EventHandler(this.pictureBox_diagnostics_Click);
            // 
            // label_title_diagnostics
            // 
            this.label_title_diagnostics.AutoSize = true;
            this.label_title_diagnostics.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_diagnostics.ForeColor = System.Drawing.Color.White;
            this.label_title_diagnostics.Location = new System.Drawing.Point(36, 19);
            this.label_title_diagnostics.Name = "label_title_diagnostics";
            this.label_title_diagnostics.Size = new System.Drawing.Size(249, 38);
            this.label_title_diagnostics.TabIndex = 42;
            this.label_title_diagnostics.Text = "Diagnostics Test";
            this.label_title_diagnostics.Click += new System.EventHandler(this.pictureBox_diagnostics_Click);
            // 
            // panel_conference
            // 
            this.panel_conference.BackColor = System.Drawing.Color.Transparent;
            this.panel_conference.Controls.Add(this.linkLabel_freeze_conference_info);
            this.panel_conference.Controls.Add(this.textBox_conference_password);
            this.panel_conference.Controls.Add(this.textBox_conference_ID);
            this.panel_conference.Controls.Add(this.label_conference_password);
            this.panel_conference.Controls.Add(this.label_conference_ID);
            this.panel_conference.Controls.Add(this.pictureBox_user_settings_freeze_conference);
            this.panel_conference.Controls.Add(this.label_subtitle_freeze_conference);
            this.panel_conference.Controls.Add(this.label_title_freeze_conference);
            this.panel_conference.Location = new System.Drawing.Point(0, 1100);
            this.panel_conference.Margin = new System.Windows.Forms.Padding(0);
            this.panel_conference.Name = "panel_conference";
            this.panel_conference.Size = new System.Drawing.Size(1431, 226);
            this.panel_conference.TabIndex = 18;
            this.panel_conference.Click += new System.EventHandler(this.pictureBox_user_settings_freeze_conference_Click);
            // 
            // linkLabel_freeze_conference_info
            // 
            this.linkLabel_freeze_conference_info.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.linkLabel_freeze_conference_info.AutoSize = true;
            this.linkLabel_freeze_conference_info.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.linkLabel_freeze_conference_info.LinkColor = System.Drawing.Color.Gray;
            this.linkLabel_freeze_conference_info.Location = new System.Drawing.Point(349, 91);
            this.linkLabel_freeze_conference_info.Name = "linkLabel_freeze_conference_info";
            this.linkLabel_freeze_conference_info.Size = new System.Drawing.Size(137, 25);
            this.linkLabel_freeze_conference_info.TabIndex = 44;
            this.linkLabel_freeze_conference_info.TabStop = true;
            this.linkLabel_freeze_conference_info.Text = "Privacy Policy";
            this.linkLabel_freeze_conference_info.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_freeze_conference_info_LinkClicked);
            // 
            // textBox_conference_password
            // 
            this.textBox_conference_password.BackColor = System.Drawing.Color.Silver;
            this.textBox_conference_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_conference_password.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_conference_password.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.textBox_conference_password.ForeColor = System.Drawing.Color.White;
            this.textBox_conference_password.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_conference_password.Location = new System.Drawing.Point(292, 172);
            this.textBox_conference_password.Multiline = true;
            this.textBox_conference_password.Name = "textBox_conference_password";
            this.textBox_conference_password.Size = new System.Drawing.Size(450, 25);
            this.textBox_conference_password.TabIndex = 43;
            this.textBox_conference_password.TabStop = false;
            this.textBox_conference_password.Enter += new System.EventHandler(this.textBox_conference_password_Enter);
            this.textBox_conference_password.Leave += new System.EventHandler(this.textBox_conference_password_Leave);
            // 
            // textBox_conference_ID
            // 
            this.textBox_conference_ID.BackColor = System.Drawing.Color.Silver;
            this.textBox_conference_ID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_conference_ID.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_conference_ID.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.textBox_conference_ID.ForeColor = System.Drawing.Color.White;
            this.textBox_conference_ID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_conference_ID.Location = new System.Drawing.Point(237, 133);
            this.textBox_conference_ID.Multiline = true;
            this.textBox_conference_ID.Name = "textBox_conference_ID";
            this.textBox_conference_ID.Size = new System.Drawing.Size(450, 25);
            this.textBox_conference_ID.TabIndex = 42;
            this.textBox_conference_ID.TabStop = false;
            this.textBox_conference_ID.Enter += new System.EventHandler(this.textBox_conference_ID_Enter);
            this.textBox_conference_ID.Leave += new System.EventHandler(this.textBox_conference_ID_Leave);
            // 
            // label_conference_password
            // 
            this.label_conference_password.AutoSize = true;
            this.label_conference_password.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_conference_password.ForeColor = System.Drawing.Color.White;
            this.label_conference_password.Location = new System.Drawing.Point(72, 172);
            this.label_conference_password.Name = "label_conference_password";
            this.label_conference_password.Size = new System.Drawing.Size(214, 25);
            this.label_conference_password.TabIndex = 41;
            this.label_conference_password.Text = "Conference Password";
            // 
            // label_conference_ID
            // 
            this.label_conference_ID.AutoSize = true;
            this.label_conference_ID.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_conference_ID.ForeColor = System.Drawing.Color.White;
            this.label_conference_ID.Location = new System.Drawing.Point(72, 133);
            this.label_conference_ID.Name = "label_conference_ID";
            this.label_conference_ID.Size = new System.Drawing.Size(145, 25);
            this.label_conference_ID.TabIndex = 40;
            this.label_conference_ID.Text = "Conference ID";
            // 
            // pictureBox_user_settings_freeze_conference
            // 
            this.pictureBox_user_settings_freeze_conference.BackgroundImage = global::Ultrasound.Properties.Resources.icon_check_box_on;
            this.pictureBox_user_settings_freeze_conference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_user_settings_freeze_conference.Location = new System.Drawing.Point(1348, 126);
            this.pictureBox_user_settings_freeze_conference.Name = "pictureBox_user_settings_freeze_conference";
            this.pictureBox_user_settings_freeze_conference.Size = new System.Drawing.Size(64, 32);
            this.pictureBox_user_settings_freeze_conference.TabIndex = 39;
            this.pictureBox_user_settings_freeze_conference.TabStop = false;
            this.pictureBox_user_settings_freeze_conference.Click += new System.EventHandler(this.pictureBox_user_settings_freeze_conference_Click);
            // 
            // label_subtitle_freeze_conference
            // 
            this.label_subtitle_freeze_conference.AutoSize = true;
            this.label_subtitle_freeze_conference.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_freeze_conference.ForeColor = System.Drawing.Color.White;
            this.label_subtitle_freeze_conference.Location = new System.Drawing.Point(73, 91);
            this.label_subtitle_freeze_conference.Name = "label_subtitle_freeze_conference";
            this.label_subtitle_freeze_conference.Size = new System.Drawing.Size(280, 25);
            this.label_subtitle_freeze_conference.TabIndex = 38;
            this.label_subtitle_freeze_conference.Text = "The feature under the terms: ";
            this.label_subtitle_freeze_conference.Click += new System.EventHandler(this.pictureBox_user_settings_freeze_conference_Click);
            // 
            // label_title_freeze_conference
            // 
            this.label_title_freeze_conference.AutoSize = true;
            this.label_title_freeze_conference.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_freeze_conference.ForeColor = System.Drawing.Color.White;
            this.label_title_freeze_conference.Location = new System.Drawing.Point(41, 33);
            this.label_title_freeze_conference.Name = "label_title_freeze_conference";
            this.label_title_freeze_conference.Size = new System.Drawing.Size(570, 38);
            this.label_title_freeze_conference.TabIndex = 37;
            this.label_title_freeze_conference.Text = "Add conference button on Freeze page";
            this.label_title_freeze_conference.Click += new System.EventHandler(this.pictureBox_user_settings_freeze_conference_Click);
            // 
            // panel_screen_share
            // 
            this.panel_screen_share.BackColor = System.Drawing.Color.Transparent;
            this.panel_screen_share.Controls.Add(this.linkLabel_screen_share);
            this.panel_screen_share.Controls.Add(this.label_screen_share);
            this.panel_screen_share.Controls.Add(this.pictureBox_screenshare_broadcast);
            this.panel_screen_share.Controls.Add(this.label_title_screenshare_broadcast);
            this.panel_screen_share.Location = new System.Drawing.Point(0, 1326);
            this.panel_screen_share.Margin = new System.Windows.Forms.Padding(0);
            this.panel_screen_share.Name = "panel_screen_share";
            this.panel_screen_share.Size = new System.Drawing.Size(1431, 100);
            this.panel_screen_share.TabIndex = 19;
            this.panel_screen_share.Click += new System.EventHandler(this.pictureBox_screenshare_broadcast_Click);
            // 
            // linkLabel_screen_share
            // 
            this.linkLabel_screen_share.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.linkLabel_screen_share.AutoSize = true;
            this.linkLabel_screen_share.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.linkLabel_screen_share.LinkColor = System.Drawing.Color.Gray;
            this.linkLabel_screen_share.Location = new System.Drawing.Point(348, 57);
            this.linkLabel_screen_share.Name = "linkLabel_screen_share";
            this.linkLabel_screen_share.Size = new System.Drawing.Size(137, 25);
            this.linkLabel_screen_share.TabIndex = 48;
            this.linkLabel_screen_share.TabStop = true;
            this.linkLabel_screen_share.Text = "Privacy Policy";
            this.linkLabel_screen_share.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_freeze_conference_info_LinkClicked);
            // 
            // label_screen_share
            // 
            this.label_screen_share.AutoSize = true;
            this.label_screen_share.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_screen_share.ForeColor = System.Drawing.Color.White;
            this.label_screen_share.Location = new System.Drawing.Point(72, 57);
            this.label_screen_share.Name = "label_screen_share";
            this.label_screen_share.Size = new System.Drawing.Size(280, 25);
            this.label_screen_share.TabIndex = 47;
            this.label_screen_share.Text = "The feature under the terms: ";
            // 
            // pictureBox_screenshare_broadcast
            // 
            this.pictureBox_screenshare_broadcast.BackgroundImage = global::Ultrasound.Properties.Resources.icon_check_box_on;
            this.pictureBox_screenshare_broadcast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_screenshare_broadcast.Location = new System.Drawing.Point(1352, 25);
            this.pictureBox_screenshare_broadcast.Name = "pictureBox_screenshare_broadcast";
            this.pictureBox_screenshare_broadcast.Size = new System.Drawing.Size(64, 32);
            this.pictureBox_screenshare_broadcast.TabIndex = 46;
            this.pictureBox_screenshare_broadcast.TabStop = false;
            this.pictureBox_screenshare_broadcast.Click += new System.EventHandler(this.pictureBox_screenshare_broadcast_Click);
            // 
            // label_title_screenshare_broadcast
            // 
            this.label_title_screenshare_broadcast.AutoSize = true;
            this.label_title_screenshare_broadcast.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title_screenshare_broadcast.ForeColor = System.Drawing.Color.White;
            this.label_title_screenshare_broadcast.Location = new System.Drawing.Point(36, 19);
            this.label_title_screenshare_broadcast.Name = "label_title_screenshare_broadcast";
            this.label_title_screenshare_broadcast.Size = new System.Drawing.Size(478, 38);
            this.label_title_screenshare_broadcast.TabIndex = 45;
            this.label_title_screenshare_broadcast.Text = "Allow Screen Share Broadcasting";
            this.label_title_screenshare_broadcast.Click += new System.EventHandler(this.pictureBox_screenshare_broadcast_Click);
            // 
            // toastLabel
            // 
            this.toastLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.toastLabel.CornerRadius = 15;
            this.toastLabel.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Location = new System.Drawing.Point(530, 775);
            this.toastLabel.Name = "toastLabel";
            this.toastLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.toastLabel.Size = new System.Drawing.Size(500, 35);
            this.toastLabel.TabIndex = 20;
            this.toastLabel.Text = "Switched to B mode";
            this.toastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toastLabel.Visible = false;
            // 
            // UserSettingsActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1471, 968);
            this.Controls.Add(this.toastLabel);
            this.Controls.Add(this.flowLayoutPanel_content);
            this.Controls.Add(this.pictureBox_Green_Line);
            this.Controls.Add(this.tableLayoutPanel_topbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserSettingsActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserSettingsActivity_FormClosed);
            this.Load += new System.EventHandler(this.UserSettingsActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.UserSettingsActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.UserSettingsActivity_ResizeEnd);
            this.Resize += new System.EventHandler(this.UserSettingsActivity_Resize);
            this.tableLayoutPanel_topbar.ResumeLayout(false);
            this.tableLayoutPanel_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.flowLayoutPanel_content.ResumeLayout(false);
            this.panel_app.ResumeLayout(false);
            this.panel_app.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line2)).EndInit();
            this.panel_format.ResumeLayout(false);
            this.panel_format.PerformLayout();
            this.panel_export_report.ResumeLayout(false);
            this.panel_export_report.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_open_format)).EndInit();
            this.panel_measurement.ResumeLayout(false);
            this.panel_measurement.PerformLayout();
            this.panel_user_settings_distance_line.ResumeLayout(false);
            this.panel_user_settings_distance_line.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_open_default_user_settings_distance_line)).EndInit();
            this.panel_language.ResumeLayout(false);
            this.panel_language.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_language)).EndInit();
            this.panel_hotkey.ResumeLayout(false);
            this.panel_hotkey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_hot_key_list)).EndInit();
            this.panel_export.ResumeLayout(false);
            this.panel_export.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_export)).EndInit();
            this.panel_needle_enhance.ResumeLayout(false);
            this.panel_needle_enhance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_needle_enhance)).EndInit();
            this.panel_storage_path.ResumeLayout(false);
            this.panel_storage_path.PerformLayout();
            this.panel_ventricle.ResumeLayout(false);
            this.panel_ventricle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_user_settings_ventricle_measure)).EndInit();
            this.panel_volume.ResumeLayout(false);
            this.panel_volume.PerformLayout();
            this.panel_volume_coefficient.ResumeLayout(false);
            this.panel_volume_coefficient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_open_coefficient)).EndInit();
            this.panel_diagnostics.ResumeLayout(false);
            this.panel_diagnostics.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_diagnostics)).EndInit();
            this.panel_conference.ResumeLayout(false);
            this.panel_conference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_user_settings_freeze_conference)).EndInit();
            this.panel_screen_share.ResumeLayout(false);
            this.panel_screen_share.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_screenshare_broadcast)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_topbar;
        private System.Windows.Forms.PictureBox pictureBox_icon_back;
        private System.Windows.Forms.Label label_top_bar_settings;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_content;
        private System.Windows.Forms.Panel panel_app;
        private System.Windows.Forms.Label label_app;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line2;
        private System.Windows.Forms.Panel panel_format;
        private System.Windows.Forms.Panel panel_export_report;
        private System.Windows.Forms.Label label_export_report_format;
        private System.Windows.Forms.PictureBox pictureBox_open_format;
        private System.Windows.Forms.Label label_export_report_title;
        private System.Windows.Forms.Panel panel_measurement;
        private System.Windows.Forms.Panel panel_language;
        private System.Windows.Forms.Panel panel_hotkey;
        private System.Windows.Forms.Panel panel_export;
        private System.Windows.Forms.Panel panel_needle_enhance;
        private System.Windows.Forms.Panel panel_storage_path;
        private System.Windows.Forms.Panel panel_ventricle;
        private System.Windows.Forms.Panel panel_volume;
        private System.Windows.Forms.Panel panel_diagnostics;
        private System.Windows.Forms.Panel panel_conference;
        private System.Windows.Forms.Panel panel_screen_share;
        private System.Windows.Forms.Panel panel_user_settings_distance_line;
        private System.Windows.Forms.Label label_user_settings_distance_line_format;
        private System.Windows.Forms.PictureBox pictureBox_open_default_user_settings_distance_line;
        private System.Windows.Forms.Label label_user_settings_distance_line_title;
        private System.Windows.Forms.PictureBox pictureBox_language;
        private System.Windows.Forms.Label label_usersettings_language;
        private System.Windows.Forms.Label label_title_language;
        private System.Windows.Forms.PictureBox pictureBox_hot_key_list;
        private System.Windows.Forms.Label label_subtitle_hot_key_list;
        private System.Windows.Forms.Label label_title_hot_key_list;
        private System.Windows.Forms.PictureBox pictureBox_export;
        private System.Windows.Forms.Label label_subtitle_export;
        private System.Windows.Forms.Label label_title_export;
        private System.Windows.Forms.PictureBox pictureBox_needle_enhance;
        private System.Windows.Forms.Label label_subtitle_needle_enhance;
        private System.Windows.Forms.Label label_title_needle_enhance;
        private System.Windows.Forms.Button button_storage_path;
        private System.Windows.Forms.Label label_title_storage_path;
        private System.Windows.Forms.PictureBox pictureBox_user_settings_ventricle_measure;
        private System.Windows.Forms.Label label_title_user_settings_ventricle_measure;
        private System.Windows.Forms.Panel panel_volume_coefficient;
        private System.Windows.Forms.PictureBox pictureBox_open_coefficient;
        private System.Windows.Forms.Label label_volume_coefficient;
        private System.Windows.Forms.Label label_subtitle_volume;
        private System.Windows.Forms.Label label_title_volume_coefficient;
        private System.Windows.Forms.Label label_subtitle_diagnostics;
        private System.Windows.Forms.PictureBox pictureBox_diagnostics;
        private System.Windows.Forms.Label label_title_diagnostics;
        private System.Windows.Forms.PictureBox pictureBox_screenshare_broadcast;
        private System.Windows.Forms.Label label_title_screenshare_broadcast;
        private System.Windows.Forms.LinkLabel linkLabel_freeze_conference_info;
        private System.Windows.Forms.TextBox textBox_conference_password;
        private System.Windows.Forms.TextBox textBox_conference_ID;
        private System.Windows.Forms.Label label_conference_password;
        private System.Windows.Forms.Label label_conference_ID;
        private System.Windows.Forms.PictureBox pictureBox_user_settings_freeze_conference;
        private System.Windows.Forms.Label label_subtitle_freeze_conference;
        private System.Windows.Forms.Label label_title_freeze_conference;
        private System.Windows.Forms.TextBox textBox_storage_path;
        private System.Windows.Forms.LinkLabel linkLabel_screen_share;
        private System.Windows.Forms.Label label_screen_share;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_toast;
        private Ultrasound.CustomView.ToastLabel toastLabel;
    }
}
