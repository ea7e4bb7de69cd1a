namespace Ultrasound.CustomView
{
    partial class TgcView
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_tgc8 = new System.Windows.Forms.Label();
            this.trackBar_tgc8 = new System.Windows.Forms.TrackBar();
            this.label_tgc7 = new System.Windows.Forms.Label();
            this.trackBar_tgc7 = new System.Windows.Forms.TrackBar();
            this.label_tgc6 = new System.Windows.Forms.Label();
            this.trackBar_tgc6 = new System.Windows.Forms.TrackBar();
            this.label_tgc5 = new System.Windows.Forms.Label();
            this.trackBar_tgc5 = new System.Windows.Forms.TrackBar();
            this.label_tgc4 = new System.Windows.Forms.Label();
            this.trackBar_tgc4 = new System.Windows.Forms.TrackBar();
            this.label_tgc3 = new System.Windows.Forms.Label();
            this.trackBar_tgc3 = new System.Windows.Forms.TrackBar();
            this.label_tgc2 = new System.Windows.Forms.Label();
            this.trackBar_tgc2 = new System.Windows.Forms.TrackBar();
            this.label_tgc1 = new System.Windows.Forms.Label();
            this.trackBar_tgc1 = new System.Windows.Forms.TrackBar();
            this.pictureBox_refresh = new System.Windows.Forms.PictureBox();
            this.pictureBox_tgc = new System.Windows.Forms.PictureBox();
            this.panel_tgc_bg = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_refresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tgc)).BeginInit();
            this.panel_tgc_bg.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_tgc8
            // 
            this.label_tgc8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc8.AutoSize = true;
            this.label_tgc8.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc8.ForeColor = System.Drawing.Color.White;
            this.label_tgc8.Location = new System.Drawing.Point(223, 464);
            this.label_tgc8.Name = "label_tgc8";
            this.label_tgc8.Size = new System.Drawing.Size(79, 44);
            this.label_tgc8.TabIndex = 55;
            this.label_tgc8.Text = "000";
            // 
            // trackBar_tgc8
            // 
            this.trackBar_tgc8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc8.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc8.Location = new System.Drawing.Point(203, 446);
            this.trackBar_tgc8.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc8.Maximum = 20;
            this.trackBar_tgc8.Minimum = -20;
            this.trackBar_tgc8.Name = "trackBar_tgc8";
            this.trackBar_tgc8.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc8.TabIndex = 63;
            this.trackBar_tgc8.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc8.Value = 1;
            // 
            // label_tgc7
            // 
            this.label_tgc7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc7.AutoSize = true;
            this.label_tgc7.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc7.ForeColor = System.Drawing.Color.White;
            this.label_tgc7.Location = new System.Drawing.Point(223, 402);
            this.label_tgc7.Name = "label_tgc7";
            this.label_tgc7.Size = new System.Drawing.Size(79, 44);
            this.label_tgc7.TabIndex = 54;
            this.label_tgc7.Text = "000";
            // 
            // trackBar_tgc7
            // 
            this.trackBar_tgc7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc7.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc7.Location = new System.Drawing.Point(203, 384);
            this.trackBar_tgc7.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc7.Maximum = 20;
            this.trackBar_tgc7.Minimum = -20;
            this.trackBar_tgc7.Name = "trackBar_tgc7";
            this.trackBar_tgc7.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc7.TabIndex = 62;
            this.trackBar_tgc7.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc7.Value = 1;
            // 
            // label_tgc6
            // 
            this.label_tgc6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc6.AutoSize = true;
            this.label_tgc6.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc6.ForeColor = System.Drawing.Color.White;
            this.label_tgc6.Location = new System.Drawing.Point(223, 340);
            this.label_tgc6.Name = "label_tgc6";
            this.label_tgc6.Size = new System.Drawing.Size(79, 44);
            this.label_tgc6.TabIndex = 53;
            this.label_tgc6.Text = "000";
            // 
            // trackBar_tgc6
            // 
            this.trackBar_tgc6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc6.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc6.Location = new System.Drawing.Point(203, 322);
            this.trackBar_tgc6.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc6.Maximum = 20;
            this.trackBar_tgc6.Minimum = -20;
            this.trackBar_tgc6.Name = "trackBar_tgc6";
            this.trackBar_tgc6.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc6.TabIndex = 61;
            this.trackBar_tgc6.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc6.Value = 1;
            // 
            // label_tgc5
            // 
            this.label_tgc5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc5.AutoSize = true;
            this.label_tgc5.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc5.ForeColor = System.Drawing.Color.White;
            this.label_tgc5.Location = new System.Drawing.Point(223, 279);
            this.label_tgc5.Name = "label_tgc5";
            this.label_tgc5.Size = new System.Drawing.Size(79, 44);
            this.label_tgc5.TabIndex = 52;
            this.label_tgc5.Text = "000";
            // 
            // trackBar_tgc5
            // 
            this.trackBar_tgc5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc5.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc5.Location = new System.Drawing.Point(203, 261);
            this.trackBar_tgc5.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc5.Maximum = 20;
            this.trackBar_tgc5.Minimum = -20;
            this.trackBar_tgc5.Name = "trackBar_tgc5";
            this.trackBar_tgc5.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc5.TabIndex = 60;
            this.trackBar_tgc5.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc5.Value = 1;
            // 
            // label_tgc4
            // 
            this.label_tgc4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc4.AutoSize = true;
            this.label_tgc4.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc4.ForeColor = System.Drawing.Color.White;
            this.label_tgc4.Location = new System.Drawing.Point(223, 217);
            this.label_tgc4.Name = "label_tgc4";
            this.label_tgc4.Size = new System.Drawing.Size(79, 44);
            this.label_tgc4.TabIndex = 50;
            this.label_tgc4.Text = "000";
            // 
            // trackBar_tgc4
            // 
            this.trackBar_tgc4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc4.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc4.Location = new System.Drawing.Point(203, 199);
            this.trackBar_tgc4.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc4.Maximum = 20;
            this.trackBar_tgc4.Minimum = -20;
            this.trackBar_tgc4.Name = "trackBar_tgc4";
            this.trackBar_tgc4.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc4.TabIndex = 51;
            this.trackBar_tgc4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc4.Value = 1;
            // 
            // label_tgc3
            // 
            this.label_tgc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc3.AutoSize = true;
            this.label_tgc3.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc3.ForeColor = System.Drawing.Color.White;
            this.label_tgc3.Location = new System.Drawing.Point(223, 155);
            this.label_tgc3.Name = "label_tgc3";
            this.label_tgc3.Size = new System.Drawing.Size(79, 44);
            this.label_tgc3.TabIndex = 48;
            this.label_tgc3.Text = "000";
            // 
            // trackBar_tgc3
            // 
            this.trackBar_tgc3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc3.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc3.Location = new System.Drawing.Point(203, 137);
            this.trackBar_tgc3.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc3.Maximum = 20;
            this.trackBar_tgc3.Minimum = -20;
            this.trackBar_tgc3.Name = "trackBar_tgc3";
            this.trackBar_tgc3.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc3.TabIndex = 49;
            this.trackBar_tgc3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc3.Value = 1;
            // 
            // label_tgc2
            // 
            this.label_tgc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc2.AutoSize = true;
            this.label_tgc2.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc2.ForeColor = System.Drawing.Color.White;
            this.label_tgc2.Location = new System.Drawing.Point(223, 94);
            this.label_tgc2.Name = "label_tgc2";
            this.label_tgc2.Size = new System.Drawing.Size(79, 44);
            this.label_tgc2.TabIndex = 46;
            this.label_tgc2.Text = "000";
            // 
            // trackBar_tgc2
            // 
            this.trackBar_tgc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc2.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc2.Location = new System.Drawing.Point(203, 76);
            this.trackBar_tgc2.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc2.Maximum = 20;
            this.trackBar_tgc2.Minimum = -20;
            this.trackBar_tgc2.Name = "trackBar_tgc2";
            this.trackBar_tgc2.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc2.TabIndex = 47;
            this.trackBar_tgc2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc2.Value = 1;
            // 
            // label_tgc1
            // 
            this.label_tgc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tgc1.AutoSize = true;
            this.label_tgc1.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_tgc1.ForeColor = System.Drawing.Color.White;
            this.label_tgc1.Location = new System.Drawing.Point(223, 32);
            this.label_tgc1.Name = "label_tgc1";
            this.label_tgc1.Size = new System.Drawing.Size(79, 44);
            this.label_tgc1.TabIndex = 44;
            this.label_tgc1.Text = "000";
            // 
            // trackBar_tgc1
            // 
            this.trackBar_tgc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_tgc1.BackColor = System.Drawing.Color.Black;
            this.trackBar_tgc1.Location = new System.Drawing.Point(203, 11);
            this.trackBar_tgc1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_tgc1.Maximum = 20;
            this.trackBar_tgc1.Minimum = -20;
            this.trackBar_tgc1.Name = "trackBar_tgc1";
            this.trackBar_tgc1.Size = new System.Drawing.Size(108, 56);
            this.trackBar_tgc1.TabIndex = 45;
            this.trackBar_tgc1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_tgc1.Value = 1;
            // 
            // pictureBox_refresh
            // 
            this.pictureBox_refresh.BackgroundImage = global::Ultrasound.Properties.Resources.tgc_refresh1;
            this.pictureBox_refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_refresh.Location = new System.Drawing.Point(0, 252);
            this.pictureBox_refresh.Name = "pictureBox_refresh";
            this.pictureBox_refresh.Size = new System.Drawing.Size(80, 80);
            this.pictureBox_refresh.TabIndex = 24;
            this.pictureBox_refresh.TabStop = false;
            this.pictureBox_refresh.Click += new System.EventHandler(this.pictureBox_refresh_Click);
            // 
            // pictureBox_tgc
            // 
            this.pictureBox_tgc.BackgroundImage = global::Ultrasound.Properties.Resources.tgc1;
            this.pictureBox_tgc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_tgc.Location = new System.Drawing.Point(0, 166);
            this.pictureBox_tgc.Name = "pictureBox_tgc";
            this.pictureBox_tgc.Size = new System.Drawing.Size(80, 80);
            this.pictureBox_tgc.TabIndex = 25;
            this.pictureBox_tgc.TabStop = false;
            this.pictureBox_tgc.Click += new System.EventHandler(this.pictureBox_tgc_Click);
            // 
            // panel_tgc_bg
            // 
            this.panel_tgc_bg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_tgc_bg.BackColor = System.Drawing.Color.Transparent;
            this.panel_tgc_bg.Controls.Add(this.label_tgc8);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc8);
            this.panel_tgc_bg.Controls.Add(this.label_tgc7);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc7);
            this.panel_tgc_bg.Controls.Add(this.label_tgc6);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc6);
            this.panel_tgc_bg.Controls.Add(this.label_tgc5);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc5);
            this.panel_tgc_bg.Controls.Add(this.label_tgc4);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc4);
            this.panel_tgc_bg.Controls.Add(this.label_tgc3);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc3);
            this.panel_tgc_bg.Controls.Add(this.label_tgc2);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc2);
            this.panel_tgc_bg.Controls.Add(this.label_tgc1);
            this.panel_tgc_bg.Controls.Add(this.trackBar_tgc1);
            this.panel_tgc_bg.Location = new System.Drawing.Point(43, 0);
            this.panel_tgc_bg.Name = "panel_tgc_bg";
            this.panel_tgc_bg.Size = new System.Drawing.Size(349, 519);
            this.panel_tgc_bg.TabIndex = 44;
            // 
            // TgcView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_tgc_bg);
            this.Controls.Add(this.pictureBox_refresh);
            this.Controls.Add(this.pictureBox_tgc);
            this.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TgcView";
            this.Size = new System.Drawing.Size(392, 760);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_tgc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_refresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tgc)).EndInit();
            this.panel_tgc_bg.ResumeLayout(false);
            this.panel_tgc_bg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.PictureBox pictureBox_tgc;
        public System.Windows.Forms.PictureBox pictureBox_refresh;
        private System.Windows.Forms.Panel panel_tgc_bg;
        public System.Windows.Forms.Label label_tgc8;
        public System.Windows.Forms.TrackBar trackBar_tgc8;
        public System.Windows.Forms.Label label_tgc7;
        public System.Windows.Forms.TrackBar trackBar_tgc7;
        public System.Windows.Forms.Label label_tgc6;
        public System.Windows.Forms.TrackBar trackBar_tgc6;
        public System.Windows.Forms.Label label_tgc5;
        public System.Windows.Forms.TrackBar trackBar_tgc5;
        public System.Windows.Forms.Label label_tgc4;
        public System.Windows.Forms.TrackBar trackBar_tgc4;
        public System.Windows.Forms.Label label_tgc3;
        public System.Windows.Forms.TrackBar trackBar_tgc3;
        public System.Windows.Forms.Label label_tgc2;
        public System.Windows.Forms.TrackBar trackBar_tgc2;
        public System.Windows.Forms.Label label_tgc1;
        public System.Windows.Forms.TrackBar trackBar_tgc1;
    }
}
