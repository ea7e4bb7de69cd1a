namespace Ultrasound.CustomView.FPGA_Update
{
    partial class FPGAUpdating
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
            this.label_Main_Title = new System.Windows.Forms.Label();
            this.button_Update = new System.Windows.Forms.Button();
            this.progressBar_Progress = new System.Windows.Forms.ProgressBar();
            this.label_Percentage = new System.Windows.Forms.Label();
            this.label_DisconnectWiFi = new System.Windows.Forms.Label();
            this.label_Close_Program = new System.Windows.Forms.Label();
            this.pictureBox_Alert2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Alert1 = new System.Windows.Forms.PictureBox();
            this.timer_FpgaSpiProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.label_retry_title = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Alert2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Alert1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Main_Title
            // 
            this.label_Main_Title.AutoSize = true;
            this.label_Main_Title.Font = new System.Drawing.Font("微軟正黑體", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_Main_Title.Location = new System.Drawing.Point(22, 49);
            this.label_Main_Title.Name = "label_Main_Title";
            this.label_Main_Title.Size = new System.Drawing.Size(212, 37);
            this.label_Main_Title.TabIndex = 0;
            this.label_Main_Title.Text = global::Ultrasound.Properties.Resources.fpga_updating_fw;
            // 
            // button_Update
            // 
            this.button_Update.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            this.button_Update.Font = new System.Drawing.Font("微軟正黑體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_Update.ForeColor = System.Drawing.Color.White;
            this.button_Update.Location = new System.Drawing.Point(47, 184);
            this.button_Update.Name = "button_Update";
            this.button_Update.Size = new System.Drawing.Size(162, 40);
            this.button_Update.TabIndex = 1;
            this.button_Update.Text = global::Ultrasound.Properties.Resources.fpga_update;
            this.button_Update.UseVisualStyleBackColor = false;
            this.button_Update.Visible = false;
            this.button_Update.Click += new System.EventHandler(this.button_Update_Click);
            // 
            // progressBar_Progress
            // 
            this.progressBar_Progress.Location = new System.Drawing.Point(29, 203);
            this.progressBar_Progress.Name = "progressBar_Progress";
            this.progressBar_Progress.Size = new System.Drawing.Size(200, 8);
            this.progressBar_Progress.TabIndex = 2;
            // 
            // label_Percentage
            // 
            this.label_Percentage.AutoSize = true;
            this.label_Percentage.Font = new System.Drawing.Font("微軟正黑體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_Percentage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            this.label_Percentage.Location = new System.Drawing.Point(31, 221);
            this.label_Percentage.Name = "label_Percentage";
            this.label_Percentage.Size = new System.Drawing.Size(28, 17);
            this.label_Percentage.TabIndex = 3;
            this.label_Percentage.Text = "0%";
            this.label_Percentage.Visible = false;
            // 
            // label_DisconnectWiFi
            // 
            this.label_DisconnectWiFi.AutoSize = true;
            this.label_DisconnectWiFi.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_DisconnectWiFi.Location = new System.Drawing.Point(62, 276);
            this.label_DisconnectWiFi.Name = "label_DisconnectWiFi";
            this.label_DisconnectWiFi.Size = new System.Drawing.Size(163, 16);
            this.label_DisconnectWiFi.TabIndex = 6;
            this.label_DisconnectWiFi.Text = global::Ultrasound.Properties.Resources.fpga_do_not_disconnect;
            // 
            // label_Close_Program
            // 
            this.label_Close_Program.AutoSize = true;
            this.label_Close_Program.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_Close_Program.Location = new System.Drawing.Point(62, 319);
            this.label_Close_Program.Name = "label_Close_Program";
            this.label_Close_Program.Size = new System.Drawing.Size(151, 16);
            this.label_Close_Program.TabIndex = 7;
            this.label_Close_Program.Text = global::Ultrasound.Properties.Resources.fpga_do_not_close_program;
            // 
            // pictureBox_Alert2
            // 
            this.pictureBox_Alert2.BackgroundImage = global::Ultrasound.Properties.Resources.attention1;
            this.pictureBox_Alert2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Alert2.Location = new System.Drawing.Point(29, 315);
            this.pictureBox_Alert2.Name = "pictureBox_Alert2";
            this.pictureBox_Alert2.Size = new System.Drawing.Size(25, 23);
            this.pictureBox_Alert2.TabIndex = 5;
            this.pictureBox_Alert2.TabStop = false;
            // 
            // pictureBox_Alert1
            // 
            this.pictureBox_Alert1.BackgroundImage = global::Ultrasound.Properties.Resources.attention1;
            this.pictureBox_Alert1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Alert1.Location = new System.Drawing.Point(29, 272);
            this.pictureBox_Alert1.Name = "pictureBox_Alert1";
            this.pictureBox_Alert1.Size = new System.Drawing.Size(25, 23);
            this.pictureBox_Alert1.TabIndex = 4;
            this.pictureBox_Alert1.TabStop = false;
            // 
            // timer_FpgaSpiProgressTimer
            // 
            this.timer_FpgaSpiProgressTimer.Interval = 30;
            this.timer_FpgaSpiProgressTimer.Tick += new System.EventHandler(this.timer_FpgaSpiProgressTimer_Tick);
            // 
            // label_retry_title
            // 
            this.label_retry_title.AutoSize = true;
            this.label_retry_title.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_retry_title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(15)))));
            this.label_retry_title.Location = new System.Drawing.Point(77, 12);
            this.label_retry_title.Name = "label_retry_title";
            this.label_retry_title.Size = new System.Drawing.Size(88, 31);
            this.label_retry_title.TabIndex = 8;
            this.label_retry_title.Text = global::Ultrasound.Properties.Resources.fpga_updating_retry;
            this.label_retry_title.Visible = false;
            // 
            // FPGAUpdating
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Ultrasound.Properties.Resources.FPGAUpdate_bg3;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_retry_title);
            this.Controls.Add(this.label_Close_Program);
            this.Controls.Add(this.label_DisconnectWiFi);
            this.Controls.Add(this.pictureBox_Alert2);
            this.Controls.Add(this.pictureBox_Alert1);
            this.Controls.Add(this.label_Percentage);
            this.Controls.Add(this.progressBar_Progress);
            this.Controls.Add(this.button_Update);
            this.Controls.Add(this.label_Main_Title);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "FPGAUpdating";
            this.Size = new System.Drawing.Size(260, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Alert2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Alert1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_Main_Title;
        private System.Windows.Forms.Button button_Update;
        private System.Windows.Forms.ProgressBar progressBar_Progress;
        private System.Windows.Forms.Label label_Percentage;
        private System.Windows.Forms.PictureBox pictureBox_Alert1;
        private System.Windows.Forms.PictureBox pictureBox_Alert2;
        private System.Windows.Forms.Label label_DisconnectWiFi;
        private System.Windows.Forms.Label label_Close_Program;
        private System.Windows.Forms.Timer timer_FpgaSpiProgressTimer;
        private System.Windows.Forms.Label label_retry_title;
    }
}
