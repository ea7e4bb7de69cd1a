namespace Ultrasound.CustomView
{
    partial class ProbeConnectionImprovementNotificationView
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
            this.label_title = new System.Windows.Forms.Label();
            this.label_subtitle = new System.Windows.Forms.Label();
            this.button_yes = new System.Windows.Forms.Button();
            this.button_no = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(346, 29);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(557, 32);
            this.label_title.TabIndex = 5;
            this.label_title.Text = global::Ultrasound.Properties.Resources.disconnect_dlg_title1;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_subtitle
            // 
            this.label_subtitle.AutoSize = true;
            this.label_subtitle.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_subtitle.Location = new System.Drawing.Point(284, 96);
            this.label_subtitle.Name = "label_subtitle";
            this.label_subtitle.Size = new System.Drawing.Size(681, 64);
            this.label_subtitle.TabIndex = 6;
            this.label_subtitle.Text = global::Ultrasound.Properties.Resources.disconnect_dlg_note1;
            this.label_subtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_yes
            // 
            this.button_yes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_yes.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_yes.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_yes.Location = new System.Drawing.Point(224, 193);
            this.button_yes.Name = "button_yes";
            this.button_yes.Size = new System.Drawing.Size(282, 63);
            this.button_yes.TabIndex = 9;
            this.button_yes.Text = global::Ultrasound.Properties.Resources.scu_yes;
            this.button_yes.UseVisualStyleBackColor = false;
            this.button_yes.Click += new System.EventHandler(this.button_yes_Click);
            // 
            // button_no
            // 
            this.button_no.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_no.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_no.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_no.Location = new System.Drawing.Point(744, 193);
            this.button_no.Name = "button_no";
            this.button_no.Size = new System.Drawing.Size(282, 63);
            this.button_no.TabIndex = 10;
            this.button_no.Text = global::Ultrasound.Properties.Resources.scu_no;
            this.button_no.UseVisualStyleBackColor = false;
            this.button_no.Click += new System.EventHandler(this.button_no_Click);
            // 
            // ProbeConnectionImprovementNotificationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.button_no);
            this.Controls.Add(this.button_yes);
            this.Controls.Add(this.label_subtitle);
            this.Controls.Add(this.label_title);
            this.Name = "ProbeConnectionImprovementNotificationView";
            this.Size = new System.Drawing.Size(1315, 305);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_subtitle;
        private System.Windows.Forms.Button button_yes;
        private System.Windows.Forms.Button button_no;
    }
}
