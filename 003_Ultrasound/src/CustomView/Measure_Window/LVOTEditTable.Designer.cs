namespace Ultrasound.CustomView.Measure_Window
{
    partial class LVOTEditTable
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
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.label_title = new System.Windows.Forms.Label();
            this.label_line = new System.Windows.Forms.Label();
            this.watermarkTextBox_cm = new WatermarkTextBox();
            this.label_cm = new System.Windows.Forms.Label();
            this.label_confirm = new System.Windows.Forms.Label();
            this.label_cancel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_close
            // 
            this.pictureBox_close.BackgroundImage = global::Ultrasound.Properties.Resources.close_icon45_451;
            this.pictureBox_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_close.Location = new System.Drawing.Point(474, 13);
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_close.TabIndex = 11;
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Click += new System.EventHandler(this.pictureBox_close_Click);
            // 
            // label_title
            // 
            this.label_title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(191, 13);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(149, 32);
            this.label_title.TabIndex = 12;
            this.label_title.Text = global::Ultrasound.Properties.Resources.cardiac_lvot_diam;
            // 
            // label_line
            // 
            this.label_line.AutoSize = true;
            this.label_line.Font = new System.Drawing.Font("新細明體", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_line.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_line.Location = new System.Drawing.Point(143, 158);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(170, 3);
            this.label_line.TabIndex = 13;
            this.label_line.Text = "________________________________________________________________________________________________________________________________________________________________________";
            // 
            // watermarkTextBox_cm
            // 
            this.watermarkTextBox_cm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.watermarkTextBox_cm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.watermarkTextBox_cm.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.watermarkTextBox_cm.ForeColor = System.Drawing.Color.Gainsboro;
            this.watermarkTextBox_cm.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.watermarkTextBox_cm.Location = new System.Drawing.Point(91, 116);
            this.watermarkTextBox_cm.Name = "watermarkTextBox_cm";
            this.watermarkTextBox_cm.Size = new System.Drawing.Size(296, 29);
            this.watermarkTextBox_cm.TabIndex = 14;
            this.watermarkTextBox_cm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.watermarkTextBox_cm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.watermarkTextBox_cm_KeyPress);
            // 
            // label_cm
            // 
            this.label_cm.AutoSize = true;
            this.label_cm.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_cm.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_cm.Location = new System.Drawing.Point(431, 136);
            this.label_cm.Name = "label_cm";
            this.label_cm.Size = new System.Drawing.Size(51, 32);
            this.label_cm.TabIndex = 15;
            this.label_cm.Text = global::Ultrasound.Properties.Resources.cm;
            // 
            // label_confirm
            // 
            this.label_confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_confirm.AutoSize = true;
            this.label_confirm.BackColor = System.Drawing.Color.Transparent;
            this.label_confirm.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_confirm.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_confirm.Location = new System.Drawing.Point(298, 201);
            this.label_confirm.Name = "label_confirm";
            this.label_confirm.Size = new System.Drawing.Size(135, 38);
            this.label_confirm.TabIndex = 16;
            this.label_confirm.Text = global::Ultrasound.Properties.Resources.confirm;
            this.label_confirm.Click += new System.EventHandler(this.label_confirm_Click);
            // 
            // label_cancel
            // 
            this.label_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_cancel.AutoSize = true;
            this.label_cancel.BackColor = System.Drawing.Color.Transparent;
            this.label_cancel.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_cancel.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_cancel.Location = new System.Drawing.Point(84, 201);
            this.label_cancel.Name = "label_cancel";
            this.label_cancel.Size = new System.Drawing.Size(113, 38);
            this.label_cancel.TabIndex = 17;
            this.label_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.label_cancel.Click += new System.EventHandler(this.label_cancel_Click);
            // 
            // LVOTEditTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Ultrasound.Properties.Resources.BSA_bg2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_cancel);
            this.Controls.Add(this.label_confirm);
            this.Controls.Add(this.label_cm);
            this.Controls.Add(this.watermarkTextBox_cm);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.pictureBox_close);
            this.DoubleBuffered = true;
            this.Name = "LVOTEditTable";
            this.Size = new System.Drawing.Size(517, 286);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox_close;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Label label_line;
        public WatermarkTextBox watermarkTextBox_cm;
        private System.Windows.Forms.Label label_cm;
        private System.Windows.Forms.Label label_confirm;
        private System.Windows.Forms.Label label_cancel;
    }
}
