namespace Ultrasound.CustomView
{
    partial class PresetChangeMessageView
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
            this.label_preset_alert_title = new System.Windows.Forms.Label();
            this.textBox_preset_alert_text = new System.Windows.Forms.TextBox();
            this.checkBox_do_not_remind_again = new System.Windows.Forms.CheckBox();
            this.button_confirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_preset_alert_title
            // 
            this.label_preset_alert_title.AutoSize = true;
            this.label_preset_alert_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_preset_alert_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_preset_alert_title.Location = new System.Drawing.Point(305, 22);
            this.label_preset_alert_title.Name = "label_preset_alert_title";
            this.label_preset_alert_title.Size = new System.Drawing.Size(302, 32);
            this.label_preset_alert_title.TabIndex = 3;
            this.label_preset_alert_title.Text = global::Ultrasound.Properties.Resources.preset_alert_title;
            this.label_preset_alert_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox_preset_alert_text
            // 
            this.textBox_preset_alert_text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.textBox_preset_alert_text.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_preset_alert_text.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_preset_alert_text.ForeColor = System.Drawing.Color.Gainsboro;
            this.textBox_preset_alert_text.Location = new System.Drawing.Point(34, 72);
            this.textBox_preset_alert_text.Multiline = true;
            this.textBox_preset_alert_text.Name = "textBox_preset_alert_text";
            this.textBox_preset_alert_text.ReadOnly = true;
            this.textBox_preset_alert_text.Size = new System.Drawing.Size(918, 142);
            this.textBox_preset_alert_text.TabIndex = 11;
            this.textBox_preset_alert_text.Text = global::Ultrasound.Properties.Resources.preset_alert_text;
            // 
            // checkBox_do_not_remind_again
            // 
            this.checkBox_do_not_remind_again.AutoSize = true;
            this.checkBox_do_not_remind_again.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.checkBox_do_not_remind_again.ForeColor = System.Drawing.Color.Gainsboro;
            this.checkBox_do_not_remind_again.Location = new System.Drawing.Point(34, 207);
            this.checkBox_do_not_remind_again.Name = "checkBox_do_not_remind_again";
            this.checkBox_do_not_remind_again.Size = new System.Drawing.Size(282, 36);
            this.checkBox_do_not_remind_again.TabIndex = 14;
            this.checkBox_do_not_remind_again.Text = global::Ultrasound.Properties.Resources.do_not_remind_again;
            this.checkBox_do_not_remind_again.UseVisualStyleBackColor = true;
            this.checkBox_do_not_remind_again.CheckedChanged += new System.EventHandler(this.checkBox_do_not_remind_again_CheckedChanged);
            // 
            // button_confirm
            // 
            this.button_confirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_confirm.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_confirm.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_confirm.Location = new System.Drawing.Point(739, 239);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(228, 63);
            this.button_confirm.TabIndex = 13;
            this.button_confirm.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_confirm.UseVisualStyleBackColor = false;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // PresetChangeMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.checkBox_do_not_remind_again);
            this.Controls.Add(this.textBox_preset_alert_text);
            this.Controls.Add(this.button_confirm);
            this.Controls.Add(this.label_preset_alert_title);
            this.Name = "PresetChangeMessageView";
            this.Size = new System.Drawing.Size(985, 315);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_preset_alert_title;
        private System.Windows.Forms.Button button_confirm;
        private System.Windows.Forms.TextBox textBox_preset_alert_text;
        private System.Windows.Forms.CheckBox checkBox_do_not_remind_again;
    }
}
