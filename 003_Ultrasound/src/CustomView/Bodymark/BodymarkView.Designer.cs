namespace Ultrasound.CustomView.Bodymark
{
    partial class BodymarkView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox_bodymarkview = new System.Windows.Forms.PictureBox();
            this.pictureBox_confirm = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bodymarkview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_confirm)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_bodymarkview
            // 
            this.pictureBox_bodymarkview.Image = global::Ultrasound.Properties.Resources._24;
            this.pictureBox_bodymarkview.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_bodymarkview.Name = "pictureBox_bodymarkview";
            this.pictureBox_bodymarkview.Size = new System.Drawing.Size(150, 150);
            this.pictureBox_bodymarkview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_bodymarkview.TabIndex = 0;
            this.pictureBox_bodymarkview.TabStop = false;
            this.pictureBox_bodymarkview.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_bodymarkview_Paint);
            this.pictureBox_bodymarkview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_bodymarkview_MouseDown);
            this.pictureBox_bodymarkview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_bodymarkview_MouseMove);
            this.pictureBox_bodymarkview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_bodymarkview_MouseUp);
            // 
            // pictureBox_confirm
            // 
            this.pictureBox_confirm.BackgroundImage = global::Ultrasound.Properties.Resources.close_icon45_45;
            this.pictureBox_confirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_confirm.Location = new System.Drawing.Point(125, 0);
            this.pictureBox_confirm.Name = "pictureBox_confirm";
            this.pictureBox_confirm.Size = new System.Drawing.Size(25, 22);
            this.pictureBox_confirm.TabIndex = 1;
            this.pictureBox_confirm.TabStop = false;
            this.pictureBox_confirm.Click += new System.EventHandler(this.pictureBox_confirm_Click);
            // 
            // BodymarkView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Ultrasound.Properties.Resources.Bodymark_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.pictureBox_confirm);
            this.Controls.Add(this.pictureBox_bodymarkview);
            this.DoubleBuffered = true;
            this.Name = "BodymarkView";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BodymarkView_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BodymarkView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BodymarkView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BodymarkView_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bodymarkview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_confirm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.PictureBox pictureBox_bodymarkview;
        private System.Windows.Forms.PictureBox pictureBox_confirm;
    }
}
