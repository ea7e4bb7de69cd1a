namespace Ultrasound
{
    partial class SendDicomServerActivity
    {
        /// <summary>
        /// 設計工具所需的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendDicomServerActivity));
            this.Server_Panel = new System.Windows.Forms.Panel();
            this.IP_Label = new System.Windows.Forms.Label();
            this.Remote_Label = new System.Windows.Forms.Label();
            this.ServerName_Label = new System.Windows.Forms.Label();
            this.pictureBox_server = new System.Windows.Forms.PictureBox();
            this.Loading_PictureBox = new System.Windows.Forms.PictureBox();
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.progressBar_send_dicom = new System.Windows.Forms.ProgressBar();
            this.label_send_message_status = new System.Windows.Forms.Label();
            this.timer_init_server = new System.Windows.Forms.Timer(this.components);
            this.timer_toast = new System.Windows.Forms.Timer(this.components);
            this.toastLabel = new Ultrasound.CustomView.ToastLabel();
            this.pictureBox_icon_back = new System.Windows.Forms.PictureBox();
            this.label_dicom_server_setup = new System.Windows.Forms.Label();
            this.flowLayoutPanel_icon = new System.Windows.Forms.FlowLayoutPanel();
            this.Refresh_Button = new System.Windows.Forms.PictureBox();
            this.Setting_Button = new System.Windows.Forms.PictureBox();
            this.EndExam_Button = new System.Windows.Forms.Button();
            this.tableLayoutPanel_title = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.Server_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_server)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loading_PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            this.flowLayoutPanel_icon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Refresh_Button)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Setting_Button)).BeginInit();
            this.tableLayoutPanel_title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.SuspendLayout();
            // 
            // Server_Panel
            // 
            this.Server_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Server_Panel.BackColor = System.Drawing.Color.White;
            this.Server_Panel.Controls.Add(this.IP_Label);
            this.Server_Panel.Controls.Add(this.Remote_Label);
            this.Server_Panel.Controls.Add(this.ServerName_Label);
            this.Server_Panel.Controls.Add(this.pictureBox_server);
            this.Server_Panel.Location = new System.Drawing.Point(8, 114);
            this.Server_Panel.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Server_Panel.Name = "Server_Panel";
            this.Server_Panel.Size = new System.Drawing.Size(1574, 172);
            this.Server_Panel.TabIndex = 6;
            // 
            // IP_Label
            // 
            this.IP_Label.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.IP_Label.Location = new System.Drawing.Point(13, 125);
            this.IP_Label.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.IP_Label.Name = "IP_Label";
            this.IP_Label.Size = new System.Drawing.Size(757, 39);
            this.IP_Label.TabIndex = 3;
            this.IP_Label.Text = "Hostname or IP:";
            // 
            // Remote_Label
            // 
            this.Remote_Label.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Remote_Label.Location = new System.Drawing.Point(13, 84);
            this.Remote_Label.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.Remote_Label.Name = "Remote_Label";
            this.Remote_Label.Size = new System.Drawing.Size(673, 41);
            this.Remote_Label.TabIndex = 2;
            this.Remote_Label.Text = "Remote AE Title";
            // 
            // ServerName_Label
            // 
            this.ServerName_Label.Font = new System.Drawing.Font("微軟正黑體", 35F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ServerName_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(178)))), ((int)(((byte)(236)))));
            this.ServerName_Label.Location = new System.Drawing.Point(86, 10);
            this.ServerName_Label.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.ServerName_Label.Name = "ServerName_Label";
            this.ServerName_Label.Size = new System.Drawing.Size(555, 48);
            this.ServerName_Label.TabIndex = 1;
            this.ServerName_Label.Text = " (Not connected)";
            // 
            // pictureBox_server
            // 
            this.pictureBox_server.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_server.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_server.BackgroundImage")));
            this.pictureBox_server.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_server.Location = new System.Drawing.Point(10, 10);
            this.pictureBox_server.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.pictureBox_server.Name = "pictureBox_server";
            this.pictureBox_server.Size = new System.Drawing.Size(72, 72);
            this.pictureBox_server.TabIndex = 0;
            this.pictureBox_server.TabStop = false;
            // 
            // Loading_PictureBox
            // 
            this.Loading_PictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Loading_PictureBox.BackColor = System.Drawing.Color.Transparent;
            this.Loading_PictureBox.Image = global::Ultrasound.Properties.Resources.Spin_loading_OK5;
            this.Loading_PictureBox.Location = new System.Drawing.Point(797, 438);
            this.Loading_PictureBox.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Loading_PictureBox.Name = "Loading_PictureBox";
            this.Loading_PictureBox.Size = new System.Drawing.Size(55, 55);
            this.Loading_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Loading_PictureBox.TabIndex = 21;
            this.Loading_PictureBox.TabStop = false;
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // progressBar_send_dicom
            // 
            this.progressBar_send_dicom.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar_send_dicom.Location = new System.Drawing.Point(395, 567);
            this.progressBar_send_dicom.Name = "progressBar_send_dicom";
            this.progressBar_send_dicom.Size = new System.Drawing.Size(849, 27);
            this.progressBar_send_dicom.TabIndex = 22;
            this.progressBar_send_dicom.Value = 30;
            this.progressBar_send_dicom.Visible = false;
            // 
            // label_send_message_status
            // 
            this.label_send_message_status.AutoSize = true;
            this.label_send_message_status.Font = new System.Drawing.Font("微軟正黑體", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_send_message_status.ForeColor = System.Drawing.Color.White;
            this.label_send_message_status.Location = new System.Drawing.Point(178, 614);
            this.label_send_message_status.Name = "label_send_message_status";
            this.label_send_message_status.Size = new System.Drawing.Size(1347, 50);
            this.label_send_message_status.TabIndex = 7;
            this.label_send_message_status.Text = "Failed to initialize the server. Please check the Wi-Fi or Server setting.";
            this.label_send_message_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_send_message_status.Visible = false;
            // 
            // timer_init_server
            // 
            this.timer_init_server.Interval = 3000;
            this.timer_init_server.Tick += new System.EventHandler(this.timer_init_server_Tick);
            // 
            // timer_toast
            // 
            this.timer_toast.Interval = 150;
            this.timer_toast.Tick += new System.EventHandler(this.timer_toast_Tick);
            // 
            // toastLabel
            // 
            this.toastLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toastLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.toastLabel.CornerRadius = 15;
            this.toastLabel.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Location = new System.Drawing.Point(425, 709);
            this.toastLabel.Name = "toastLabel";
            this.toastLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.toastLabel.Size = new System.Drawing.Size(800, 49);
            this.toastLabel.TabIndex = 23;
            this.toastLabel.Text = "Switched to B mode";
            this.toastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toastLabel.Visible = false;
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_icon_back.BackgroundImage = global::Ultrasound.Properties.Resources.icon_back;
            this.pictureBox_icon_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_back.Location = new System.Drawing.Point(1, 9);
            this.pictureBox_icon_back.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_icon_back.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_icon_back.TabIndex = 1;
            this.pictureBox_icon_back.TabStop = false;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // label_dicom_server_setup
            // 
            this.label_dicom_server_setup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_dicom_server_setup.AutoSize = true;
            this.label_dicom_server_setup.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_dicom_server_setup.ForeColor = System.Drawing.Color.White;
            this.label_dicom_server_setup.Location = new System.Drawing.Point(55, 15);
            this.label_dicom_server_setup.Name = "label_dicom_server_setup";
            this.label_dicom_server_setup.Size = new System.Drawing.Size(316, 38);
            this.label_dicom_server_setup.TabIndex = 6;
            this.label_dicom_server_setup.Text = "DICOM Server Setup";
            // 
            // flowLayoutPanel_icon
            // 
            this.flowLayoutPanel_icon.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel_icon.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel_icon.Controls.Add(this.Refresh_Button);
            this.flowLayoutPanel_icon.Controls.Add(this.Setting_Button);
            this.flowLayoutPanel_icon.Controls.Add(this.EndExam_Button);
            this.flowLayoutPanel_icon.Location = new System.Drawing.Point(1202, 15);
            this.flowLayoutPanel_icon.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel_icon.Name = "flowLayoutPanel_icon";
            this.flowLayoutPanel_icon.Size = new System.Drawing.Size(373, 74);
            this.flowLayoutPanel_icon.TabIndex = 7;
            this.flowLayoutPanel_icon.WrapContents = false;
            // 
            // Refresh_Button
            // 
            this.Refresh_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Refresh_Button.BackgroundImage = global::Ultrasound.Properties.Resources.icon_refresh1;
            this.Refresh_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Refresh_Button.Location = new System.Drawing.Point(0, 0);
            this.Refresh_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Refresh_Button.Name = "Refresh_Button";
            this.Refresh_Button.Size = new System.Drawing.Size(74, 74);
            this.Refresh_Button.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Refresh_Button.TabIndex = 4;
            this.Refresh_Button.TabStop = false;
            this.Refresh_Button.Click += new System.EventHandler(this.Refresh_Button_Click);
            // 
            // Setting_Button
            // 
            this.Setting_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Setting_Button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Setting_Button.BackgroundImage")));
            this.Setting_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Setting_Button.Location = new System.Drawing.Point(74, 0);
            this.Setting_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Setting_Button.Name = "Setting_Button";
            this.Setting_Button.Size = new System.Drawing.Size(74, 74);
            this.Setting_Button.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Setting_Button.TabIndex = 2;
            this.Setting_Button.TabStop = false;
            this.Setting_Button.Click += new System.EventHandler(this.Setting_Button_Click);
            // 
            // EndExam_Button
            // 
            this.EndExam_Button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.EndExam_Button.FlatAppearance.BorderSize = 0;
            this.EndExam_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EndExam_Button.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.EndExam_Button.ForeColor = System.Drawing.Color.White;
            this.EndExam_Button.Location = new System.Drawing.Point(148, 6);
            this.EndExam_Button.Margin = new System.Windows.Forms.Padding(0);
            this.EndExam_Button.Name = "EndExam_Button";
            this.EndExam_Button.Size = new System.Drawing.Size(225, 62);
            this.EndExam_Button.TabIndex = 4;
            this.EndExam_Button.Text = global::Ultrasound.Properties.Resources.end_exam;
            this.EndExam_Button.UseVisualStyleBackColor = true;
            this.EndExam_Button.Click += new System.EventHandler(this.EndExam_Button_Click);
            // 
            // tableLayoutPanel_title
            // 
            this.tableLayoutPanel_title.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel_title.ColumnCount = 2;
            this.tableLayoutPanel_title.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_title.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_title.Controls.Add(this.pictureBox_icon_back, 0, 0);
            this.tableLayoutPanel_title.Controls.Add(this.label_dicom_server_setup, 1, 0);
            this.tableLayoutPanel_title.Location = new System.Drawing.Point(8, 15);
            this.tableLayoutPanel_title.Name = "tableLayoutPanel_title";
            this.tableLayoutPanel_title.RowCount = 1;
            this.tableLayoutPanel_title.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_title.Size = new System.Drawing.Size(411, 68);
            this.tableLayoutPanel_title.TabIndex = 8;
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(0, 94);
            this.pictureBox_Green_Line.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(1582, 2);
            this.pictureBox_Green_Line.TabIndex = 0;
            this.pictureBox_Green_Line.TabStop = false;
            // 
            // SendDicomServerActivity
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1584, 861);
            this.Controls.Add(this.pictureBox_Green_Line);
            this.Controls.Add(this.flowLayoutPanel_icon);
            this.Controls.Add(this.tableLayoutPanel_title);
            this.Controls.Add(this.toastLabel);
            this.Controls.Add(this.label_send_message_status);
            this.Controls.Add(this.progressBar_send_dicom);
            this.Controls.Add(this.Loading_PictureBox);
            this.Controls.Add(this.Server_Panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Name = "SendDicomServerActivity";
            this.Text = "PELRAVIO";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.SendDicomServerActivity_Resize);
            this.Server_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_server)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Loading_PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            this.flowLayoutPanel_icon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Refresh_Button)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Setting_Button)).EndInit();
            this.tableLayoutPanel_title.ResumeLayout(false);
            this.tableLayoutPanel_title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel Server_Panel;
        private System.Windows.Forms.Label IP_Label;
        private System.Windows.Forms.Label Remote_Label;
        private System.Windows.Forms.Label ServerName_Label;
        private System.Windows.Forms.PictureBox pictureBox_server;
        private System.Windows.Forms.PictureBox Loading_PictureBox;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.ProgressBar progressBar_send_dicom;
        private System.Windows.Forms.Label label_send_message_status;
        private System.Windows.Forms.Timer timer_init_server;
        private System.Windows.Forms.Timer timer_toast;
        private CustomView.ToastLabel toastLabel;
        private System.Windows.Forms.PictureBox pictureBox_icon_back;
        private System.Windows.Forms.Label label_dicom_server_setup;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_icon;
        private System.Windows.Forms.PictureBox Refresh_Button;
        private System.Windows.Forms.PictureBox Setting_Button;
        private System.Windows.Forms.Button EndExam_Button;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_title;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private Tools.ResizeControl mResizeControl = new Tools.ResizeControl();
        private System.Collections.Generic.Dictionary<string, float> mDictionaryFont = new System.Collections.Generic.Dictionary<string, float>();
        private float X;
        private float Y;
        private float newScale;
        private bool isActivityLoaded;
        private float newScaleX;
        private float newScaleY;
        private CustomView.WorklistActivitySelectServer worklistActivitySelectServer;
        private delegate void Mydelegate(int count);
    }
}
