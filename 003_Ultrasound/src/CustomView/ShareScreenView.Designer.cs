namespace Ultrasound.CustomView
{
    partial class ShareScreenView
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
            this.label_shareScreen_title = new System.Windows.Forms.Label();
            this.pictureBox_shareScreen_qr = new System.Windows.Forms.PictureBox();
            this.label_shareScreen_url = new System.Windows.Forms.Label();
            this.label_shareScreen_hint = new System.Windows.Forms.Label();
            this.label_firewall = new System.Windows.Forms.Label();
            this.button_shareScreen = new System.Windows.Forms.Button();
            this.button_shareScreen_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_shareScreen_qr)).BeginInit();
            this.SuspendLayout();
            // 
            // label_shareScreen_title
            // 
            this.label_shareScreen_title.AutoSize = true;
            this.label_shareScreen_title.BackColor = System.Drawing.Color.Transparent;
            this.label_shareScreen_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_shareScreen_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_shareScreen_title.Location = new System.Drawing.Point(636, 67);
            this.label_shareScreen_title.Name = "label_shareScreen_title";
            this.label_shareScreen_title.Size = new System.Drawing.Size(187, 31);
            this.label_shareScreen_title.TabIndex = 0;
            this.label_shareScreen_title.Text = "Screen Sharing";
            // 
            // pictureBox_shareScreen_qr
            // 
            this.pictureBox_shareScreen_qr.BackColor = System.Drawing.Color.White;
            this.pictureBox_shareScreen_qr.Location = new System.Drawing.Point(131, 171);
            this.pictureBox_shareScreen_qr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox_shareScreen_qr.Name = "pictureBox_shareScreen_qr";
            this.pictureBox_shareScreen_qr.Size = new System.Drawing.Size(420, 449);
            this.pictureBox_shareScreen_qr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_shareScreen_qr.TabIndex = 1;
            this.pictureBox_shareScreen_qr.TabStop = false;
            // 
            // label_shareScreen_url
            // 
            this.label_shareScreen_url.AutoSize = true;
            this.label_shareScreen_url.BackColor = System.Drawing.Color.Transparent;
            this.label_shareScreen_url.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_shareScreen_url.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_shareScreen_url.Location = new System.Drawing.Point(790, 602);
            this.label_shareScreen_url.Name = "label_shareScreen_url";
            this.label_shareScreen_url.Size = new System.Drawing.Size(0, 36);
            this.label_shareScreen_url.TabIndex = 2;
            this.label_shareScreen_url.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_shareScreen_url.Visible = false;
            // 
            // label_shareScreen_hint
            // 
            this.label_shareScreen_hint.AutoSize = true;
            this.label_shareScreen_hint.BackColor = System.Drawing.Color.Transparent;
            this.label_shareScreen_hint.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_shareScreen_hint.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_shareScreen_hint.Location = new System.Drawing.Point(585, 253);
            this.label_shareScreen_hint.Name = "label_shareScreen_hint";
            this.label_shareScreen_hint.Size = new System.Drawing.Size(1431, 36);
            this.label_shareScreen_hint.TabIndex = 3;
            this.label_shareScreen_hint.Text = "On the viewing device, use the scan icon in the top-right corner of the home scre" +
    "en to scan this QR code.";
            this.label_shareScreen_hint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_firewall
            // 
            this.label_firewall.AutoSize = true;
            this.label_firewall.BackColor = System.Drawing.Color.Transparent;
            this.label_firewall.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_firewall.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_firewall.Location = new System.Drawing.Point(3, 659);
            this.label_firewall.Name = "label_firewall";
            this.label_firewall.Size = new System.Drawing.Size(1496, 36);
            this.label_firewall.TabIndex = 6;
            this.label_firewall.Text = "If the viewer fails to connect, please try disable the firewall in any third-party security software and reconnect.";
            this.label_firewall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_shareScreen
            // 
            this.button_shareScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.button_shareScreen.FlatAppearance.BorderSize = 0;
            this.button_shareScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_shareScreen.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.button_shareScreen.ForeColor = System.Drawing.Color.Black;
            this.button_shareScreen.Location = new System.Drawing.Point(657, 371);
            this.button_shareScreen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_shareScreen.Name = "button_shareScreen";
            this.button_shareScreen.Size = new System.Drawing.Size(583, 141);
            this.button_shareScreen.TabIndex = 4;
            this.button_shareScreen.UseVisualStyleBackColor = false;
            this.button_shareScreen.Click += new System.EventHandler(this.button_shareScreen_Click);
            // 
            // button_shareScreen_close
            // 
            this.button_shareScreen_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.button_shareScreen_close.BackgroundImage = global::Ultrasound.Properties.Resources.icon_back;
            this.button_shareScreen_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_shareScreen_close.FlatAppearance.BorderSize = 0;
            this.button_shareScreen_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_shareScreen_close.Location = new System.Drawing.Point(31, 35);
            this.button_shareScreen_close.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_shareScreen_close.Name = "button_shareScreen_close";
            this.button_shareScreen_close.Size = new System.Drawing.Size(98, 103);
            this.button_shareScreen_close.TabIndex = 5;
            this.button_shareScreen_close.UseVisualStyleBackColor = false;
            this.button_shareScreen_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // ShareScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.button_shareScreen_close);
            this.Controls.Add(this.button_shareScreen);
            this.Controls.Add(this.label_firewall);
            this.Controls.Add(this.label_shareScreen_hint);
            this.Controls.Add(this.label_shareScreen_url);
            this.Controls.Add(this.pictureBox_shareScreen_qr);
            this.Controls.Add(this.label_shareScreen_title);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ShareScreenView";
            this.Size = new System.Drawing.Size(1549, 724);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_shareScreen_qr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Label label_shareScreen_title;
        public System.Windows.Forms.PictureBox pictureBox_shareScreen_qr;
        public System.Windows.Forms.Label label_shareScreen_url;
        public System.Windows.Forms.Label label_shareScreen_hint;
        public System.Windows.Forms.Label label_firewall;
        public System.Windows.Forms.Button button_shareScreen;
        public System.Windows.Forms.Button button_shareScreen_close;
    }
}
