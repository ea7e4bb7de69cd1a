namespace Ultrasound.CustomView
{
    partial class ChangeLanguageAlertView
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
            this.label_title = new System.Windows.Forms.Label();
            this.label_subtitle_1 = new System.Windows.Forms.Label();
            this.label_subtitle_2 = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_change = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(403, 23);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(232, 32);
            this.label_title.TabIndex = 5;
            this.label_title.Text = global::Ultrasound.Properties.Resources.change_language;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_subtitle_1
            // 
            this.label_subtitle_1.AutoSize = true;
            this.label_subtitle_1.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_subtitle_1.Location = new System.Drawing.Point(43, 95);
            this.label_subtitle_1.Name = "label_subtitle_1";
            this.label_subtitle_1.Size = new System.Drawing.Size(406, 32);
            this.label_subtitle_1.TabIndex = 6;
            this.label_subtitle_1.Text = "Change language to \"繁體中文\" ?";
            this.label_subtitle_1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_subtitle_2
            // 
            this.label_subtitle_2.AutoSize = true;
            this.label_subtitle_2.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle_2.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_subtitle_2.Location = new System.Drawing.Point(43, 158);
            this.label_subtitle_2.Name = "label_subtitle_2";
            this.label_subtitle_2.Size = new System.Drawing.Size(892, 32);
            this.label_subtitle_2.TabIndex = 7;
            this.label_subtitle_2.Text = global::Ultrasound.Properties.Resources.change_language_alert_2;
            this.label_subtitle_2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_cancel.Location = new System.Drawing.Point(96, 226);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(282, 63);
            this.button_cancel.TabIndex = 9;
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_change
            // 
            this.button_change.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_change.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_change.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_change.Location = new System.Drawing.Point(653, 226);
            this.button_change.Name = "button_change";
            this.button_change.Size = new System.Drawing.Size(282, 63);
            this.button_change.TabIndex = 10;
            this.button_change.Text = global::Ultrasound.Properties.Resources.change_language_change;
            this.button_change.UseVisualStyleBackColor = false;
            this.button_change.Click += new System.EventHandler(this.button_change_Click);
            // 
            // ChangeLanguageAlertView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.button_change);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.label_subtitle_2);
            this.Controls.Add(this.label_subtitle_1);
            this.Controls.Add(this.label_title);
            this.Name = "ChangeLanguageAlertView";
            this.Size = new System.Drawing.Size(1089, 328);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_subtitle_1;
        public System.Windows.Forms.Label label_subtitle_2;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_change;
    }
}
