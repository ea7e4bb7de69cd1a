namespace Ultrasound.Sources.CustomView
{
    partial class VolumeCoefficientUserDefinedView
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
            this.label_title_volume_coefficient = new System.Windows.Forms.Label();
            this.textBox_user_defined_value = new System.Windows.Forms.TextBox();
            this.panel_underline = new System.Windows.Forms.Panel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.button_confirm = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_title_volume_coefficient
            // 
            this.label_title_volume_coefficient.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title_volume_coefficient.ForeColor = System.Drawing.Color.White;
            this.label_title_volume_coefficient.Location = new System.Drawing.Point(219, 52);
            this.label_title_volume_coefficient.Name = "label_title_volume_coefficient";
            this.label_title_volume_coefficient.Size = new System.Drawing.Size(486, 71);
            this.label_title_volume_coefficient.TabIndex = 0;
            this.label_title_volume_coefficient.Text = "Volume Coefficiient";
            this.label_title_volume_coefficient.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox_user_defined_value
            // 
            this.textBox_user_defined_value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.textBox_user_defined_value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_user_defined_value.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_user_defined_value.ForeColor = System.Drawing.Color.LightGray;
            this.textBox_user_defined_value.Location = new System.Drawing.Point(179, 170);
            this.textBox_user_defined_value.Name = "textBox_user_defined_value";
            this.textBox_user_defined_value.Size = new System.Drawing.Size(616, 43);
            this.textBox_user_defined_value.TabIndex = 10;
            this.textBox_user_defined_value.Text = "Please enter a value between 0 and 1";
            this.textBox_user_defined_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_user_defined_value.Enter += new System.EventHandler(this.textbox_user_defined_value_Enter);
            this.textBox_user_defined_value.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textbox_user_defined_value_KeyDown);
            this.textBox_user_defined_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_user_defined_value_KeyPress);
            this.textBox_user_defined_value.Leave += new System.EventHandler(this.textbox_user_defined_value_Leave);
            // 
            // panel_underline
            // 
            this.panel_underline.BackColor = System.Drawing.Color.LightGray;
            this.panel_underline.Location = new System.Drawing.Point(51, 223);
            this.panel_underline.Margin = new System.Windows.Forms.Padding(0);
            this.panel_underline.Name = "panel_underline";
            this.panel_underline.Size = new System.Drawing.Size(853, 2);
            this.panel_underline.TabIndex = 2;
            // 
            // button_confirm
            // 
            this.button_confirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.button_confirm.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.button_confirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_confirm.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold);
            this.button_confirm.ForeColor = System.Drawing.Color.LightGray;
            this.button_confirm.Location = new System.Drawing.Point(718, 307);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(243, 96);
            this.button_confirm.TabIndex = 3;
            this.button_confirm.Text = "CONFIRM";
            this.button_confirm.UseVisualStyleBackColor = false;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.button_cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold);
            this.button_cancel.ForeColor = System.Drawing.Color.LightGray;
            this.button_cancel.Location = new System.Drawing.Point(462, 307);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(243, 96);
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = "CANCEL";
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // VolumeCoefficientUserDefinedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_confirm);
            this.Controls.Add(this.panel_underline);
            this.Controls.Add(this.textBox_user_defined_value);
            this.Controls.Add(this.label_title_volume_coefficient);
            this.Name = "VolumeCoefficientUserDefinedView";
            this.Size = new System.Drawing.Size(961, 403);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label_title_volume_coefficient;
        private System.Windows.Forms.Panel panel_underline;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button button_confirm;
        private System.Windows.Forms.Button button_cancel;
        public System.Windows.Forms.TextBox textBox_user_defined_value;
    }
}
