namespace Ultrasound.CustomView
{
    partial class ControlSeekBar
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trackBar_slider = new System.Windows.Forms.TrackBar();
            this.label_name = new System.Windows.Forms.Label();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.timer_scrollTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_slider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar_slider
            // 
            this.trackBar_slider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_slider.BackColor = System.Drawing.Color.Black;
            this.trackBar_slider.Location = new System.Drawing.Point(30, 80);
            this.trackBar_slider.Minimum = 1;
            this.trackBar_slider.Name = "trackBar_slider";
            this.trackBar_slider.Size = new System.Drawing.Size(266, 56);
            this.trackBar_slider.TabIndex = 0;
            this.trackBar_slider.Value = 1;
            this.trackBar_slider.Scroll += new System.EventHandler(this.trackBar_slider_Scroll);
            this.trackBar_slider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_slider_MouseDown);
            this.trackBar_slider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackBar_slider_MouseMove);
            this.trackBar_slider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_slider_MouseUp);
            // 
            // label_name
            // 
            this.label_name.AutoSize = true;
            this.label_name.Font = new System.Drawing.Font("微軟正黑體", 24.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_name.ForeColor = System.Drawing.Color.White;
            this.label_name.Location = new System.Drawing.Point(33, 26);
            this.label_name.Name = "label_name";
            this.label_name.Size = new System.Drawing.Size(184, 32);
            this.label_name.TabIndex = 1;
            this.label_name.Text = global::Ultrasound.Properties.Resources.freq + " : 3.6 MHz";
            // 
            // pictureBox_close
            // 
            this.pictureBox_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_close.BackgroundImage = global::Ultrasound.Properties.Resources.close_icon45_45;
            this.pictureBox_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_close.Location = new System.Drawing.Point(295, 3);
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_close.TabIndex = 4;
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Click += new System.EventHandler(this.pictureBox_close_Click);
            // 
            // timer_scrollTimer
            // 
            this.timer_scrollTimer.Interval = 500;
            this.timer_scrollTimer.Tick += new System.EventHandler(this.timer_scrollTimer_Tick);
            // 
            // ControlSeekBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Ultrasound.Properties.Resources.seekbar_bg4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pictureBox_close);
            this.Controls.Add(this.label_name);
            this.Controls.Add(this.trackBar_slider);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.Name = "ControlSeekBar";
            this.Size = new System.Drawing.Size(330, 152);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_slider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TrackBar trackBar_slider;
        public System.Windows.Forms.Label label_name;
        private System.Windows.Forms.PictureBox pictureBox_close;
        private System.Windows.Forms.Timer timer_scrollTimer;
    }
}
