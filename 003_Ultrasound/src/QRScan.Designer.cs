namespace Ultrasound
{
    partial class QRScan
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 設計工具支援所需的方法 - 不要修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRScan));
            this.pictureBox_camera_img = new System.Windows.Forms.PictureBox();
            this.label_company = new System.Windows.Forms.Label();
            this.label_cancel = new System.Windows.Forms.Label();
            this.label_camera_input = new System.Windows.Forms.Label();
            this.comboBox_camera_input = new System.Windows.Forms.ComboBox();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_decode = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_camera_img)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_camera_img
            // 
            this.pictureBox_camera_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_camera_img.BackColor = System.Drawing.Color.Black;
            this.pictureBox_camera_img.Location = new System.Drawing.Point(400, 150);
            this.pictureBox_camera_img.Name = "pictureBox_camera_img";
            this.pictureBox_camera_img.Size = new System.Drawing.Size(800, 600);
            this.pictureBox_camera_img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_camera_img.TabIndex = 0;
            this.pictureBox_camera_img.TabStop = false;
            // 
            // label_company
            // 
            this.label_company.AutoSize = true;
            this.label_company.Font = new System.Drawing.Font("微軟正黑體", 24.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_company.ForeColor = System.Drawing.Color.White;
            this.label_company.Location = new System.Drawing.Point(732, 770);
            this.label_company.Name = "label_company";
            this.label_company.Size = new System.Drawing.Size(135, 32);
            this.label_company.TabIndex = 1;
            this.label_company.Text = global::Ultrasound.Properties.Resources.about_company;
            // 
            // label_cancel
            // 
            this.label_cancel.AutoSize = true;
            this.label_cancel.Font = new System.Drawing.Font("微軟正黑體", 24.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_cancel.ForeColor = System.Drawing.Color.Red;
            this.label_cancel.Location = new System.Drawing.Point(1220, 718);
            this.label_cancel.Name = "label_cancel";
            this.label_cancel.Size = new System.Drawing.Size(64, 32);
            this.label_cancel.TabIndex = 2;
            this.label_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.label_cancel.Click += new System.EventHandler(this.label_cancel_Click);
            // 
            // label_camera_input
            // 
            this.label_camera_input.AutoSize = true;
            this.label_camera_input.Font = new System.Drawing.Font("微軟正黑體", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_camera_input.ForeColor = System.Drawing.Color.LimeGreen;
            this.label_camera_input.Location = new System.Drawing.Point(16, 21);
            this.label_camera_input.Name = "label_camera_input";
            this.label_camera_input.Size = new System.Drawing.Size(189, 26);
            this.label_camera_input.TabIndex = 3;
            this.label_camera_input.Text = global::Ultrasound.Properties.Resources.Camera_Selection;
            // 
            // comboBox_camera_input
            // 
            this.comboBox_camera_input.Font = new System.Drawing.Font("微軟正黑體 Light", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.comboBox_camera_input.FormattingEnabled = true;
            this.comboBox_camera_input.Location = new System.Drawing.Point(21, 50);
            this.comboBox_camera_input.Name = "comboBox_camera_input";
            this.comboBox_camera_input.Size = new System.Drawing.Size(309, 27);
            this.comboBox_camera_input.TabIndex = 4;
            this.comboBox_camera_input.SelectedIndexChanged += new System.EventHandler(this.comboBox_camera_input_SelectedIndexChanged);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_decode
            // 
            this.timer_decode.Interval = 500;
            this.timer_decode.Tick += new System.EventHandler(this.timer_decode_Tick);
            // 
            // QRScan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1582, 853);
            this.Controls.Add(this.comboBox_camera_input);
            this.Controls.Add(this.label_camera_input);
            this.Controls.Add(this.label_cancel);
            this.Controls.Add(this.label_company);
            this.Controls.Add(this.pictureBox_camera_img);
            this.Font = new System.Drawing.Font("微軟正黑體 Light", 24.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QRScan";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QRScan_FormClosed);
            this.Load += new System.EventHandler(this.QRScan_Load);
            this.ResizeBegin += new System.EventHandler(this.QRScan_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.QRScan_ResizeEnd);
            this.Resize += new System.EventHandler(this.QRScan_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_camera_img)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        private System.Windows.Forms.PictureBox pictureBox_camera_img;
        private System.Windows.Forms.Label label_company;
        private System.Windows.Forms.Label label_cancel;
        private System.Windows.Forms.Label label_camera_input;
        private System.Windows.Forms.ComboBox comboBox_camera_input;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_decode;
    }
}
