namespace Ultrasound.CustomView
{
    partial class DeviceConnSettingView
    {
        /// <summary> 
        /// 設計工具所需的變數。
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

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_tutorial = new System.Windows.Forms.Label();
            this.label_settings = new System.Windows.Forms.Label();
            this.pictureBox_settings = new System.Windows.Forms.PictureBox();
            this.pictureBox_user_munal = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_settings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_user_munal)).BeginInit();
            this.SuspendLayout();
            // 
            // label_tutorial
            // 
            this.label_tutorial.AutoSize = true;
            this.label_tutorial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label_tutorial.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_tutorial.ForeColor = System.Drawing.Color.White;
            this.label_tutorial.Location = new System.Drawing.Point(30, 8);
            this.label_tutorial.Name = "label_tutorial";
            this.label_tutorial.Size = new System.Drawing.Size(125, 38);
            this.label_tutorial.TabIndex = 0;
            this.label_tutorial.Text = "Tutorial";
            this.label_tutorial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_tutorial.Click += new System.EventHandler(this.label_tutorial_Click);
            // 
            // label_settings
            // 
            this.label_settings.AutoSize = true;
            this.label_settings.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_settings.Location = new System.Drawing.Point(30, 40);
            this.label_settings.Name = "label_settings";
            this.label_settings.Size = new System.Drawing.Size(132, 38);
            this.label_settings.TabIndex = 1;
            this.label_settings.Text = "Settings";
            this.label_settings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_settings.Click += new System.EventHandler(this.label_settings_Click);
            // 
            // pictureBox_settings
            // 
            this.pictureBox_settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.pictureBox_settings.BackgroundImage = global::Ultrasound.Properties.Resources.icon___Setting;
            this.pictureBox_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_settings.Location = new System.Drawing.Point(2, 40);
            this.pictureBox_settings.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.pictureBox_settings.Name = "pictureBox_settings";
            this.pictureBox_settings.Size = new System.Drawing.Size(24, 26);
            this.pictureBox_settings.TabIndex = 3;
            this.pictureBox_settings.TabStop = false;
            this.pictureBox_settings.Click += new System.EventHandler(this.pictureBox_settings_Click);
            // 
            // pictureBox_user_munal
            // 
            this.pictureBox_user_munal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.pictureBox_user_munal.BackgroundImage = global::Ultrasound.Properties.Resources.icon_user_manual;
            this.pictureBox_user_munal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_user_munal.Location = new System.Drawing.Point(2, 8);
            this.pictureBox_user_munal.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.pictureBox_user_munal.Name = "pictureBox_user_munal";
            this.pictureBox_user_munal.Size = new System.Drawing.Size(24, 26);
            this.pictureBox_user_munal.TabIndex = 2;
            this.pictureBox_user_munal.TabStop = false;
            this.pictureBox_user_munal.Click += new System.EventHandler(this.pictureBox_user_munal_Click);
            // 
            // DeviceConnSettingView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.Controls.Add(this.pictureBox_settings);
            this.Controls.Add(this.pictureBox_user_munal);
            this.Controls.Add(this.label_settings);
            this.Controls.Add(this.label_tutorial);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DeviceConnSettingView";
            this.Size = new System.Drawing.Size(225, 106);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_settings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_user_munal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label label_tutorial;
        public System.Windows.Forms.Label label_settings;
        public System.Windows.Forms.PictureBox pictureBox_settings;
        public System.Windows.Forms.PictureBox pictureBox_user_munal;
    }
}
