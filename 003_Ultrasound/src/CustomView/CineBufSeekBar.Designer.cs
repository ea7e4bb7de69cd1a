namespace Ultrasound.CustomView
{
    partial class CineBufSeekBar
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
            this.pictureBox_l_arrow = new System.Windows.Forms.PictureBox();
            this.trackBar_cinebuffer = new System.Windows.Forms.TrackBar();
            this.pictureBox_r_arrow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_l_arrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_cinebuffer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_r_arrow)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_l_arrow
            // 
            this.pictureBox_l_arrow.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_l_arrow.BackgroundImage = global::Ultrasound.Properties.Resources.icon_CinebufferL;
            this.pictureBox_l_arrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_l_arrow.Location = new System.Drawing.Point(16, 0);
            this.pictureBox_l_arrow.Name = "pictureBox_l_arrow";
            this.pictureBox_l_arrow.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_l_arrow.TabIndex = 0;
            this.pictureBox_l_arrow.TabStop = false;
            this.pictureBox_l_arrow.Click += new System.EventHandler(this.pictureBox_l_arrow_Click);
            // 
            // trackBar_cinebuffer
            // 
            this.trackBar_cinebuffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar_cinebuffer.Location = new System.Drawing.Point(66, 10);
            this.trackBar_cinebuffer.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_cinebuffer.Minimum = 1;
            this.trackBar_cinebuffer.Name = "trackBar_cinebuffer";
            this.trackBar_cinebuffer.Size = new System.Drawing.Size(482, 45);
            this.trackBar_cinebuffer.TabIndex = 1;
            this.trackBar_cinebuffer.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar_cinebuffer.Value = 1;
            this.trackBar_cinebuffer.Scroll += new System.EventHandler(this.trackBar_cinebuffer_Scroll);
            // 
            // pictureBox_r_arrow
            // 
            this.pictureBox_r_arrow.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_r_arrow.BackgroundImage = global::Ultrasound.Properties.Resources.icon_CinebufferR;
            this.pictureBox_r_arrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_r_arrow.Location = new System.Drawing.Point(555, 0);
            this.pictureBox_r_arrow.Name = "pictureBox_r_arrow";
            this.pictureBox_r_arrow.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_r_arrow.TabIndex = 2;
            this.pictureBox_r_arrow.TabStop = false;
            this.pictureBox_r_arrow.Click += new System.EventHandler(this.pictureBox_r_arrow_Click);
            // 
            // CineBufSeekBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::Ultrasound.Properties.Resources.CineSeekBar3;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pictureBox_r_arrow);
            this.Controls.Add(this.trackBar_cinebuffer);
            this.Controls.Add(this.pictureBox_l_arrow);
            this.DoubleBuffered = true;
            this.Name = "CineBufSeekBar";
            this.Size = new System.Drawing.Size(607, 41);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_l_arrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_cinebuffer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_r_arrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.PictureBox pictureBox_l_arrow;
        public System.Windows.Forms.TrackBar trackBar_cinebuffer;
        public System.Windows.Forms.PictureBox pictureBox_r_arrow;
    }
}
