namespace Ultrasound.CustomView
{
    partial class PasswordDialogView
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
            this.label_password_title = new System.Windows.Forms.Label();
            this.label_password = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.label_wrong_password = new System.Windows.Forms.Label();
            this.button_confirm = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_password_title
            // 
            this.label_password_title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_password_title.AutoSize = true;
            this.label_password_title.BackColor = System.Drawing.Color.Transparent;
            this.label_password_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_password_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_password_title.Location = new System.Drawing.Point(49, 20);
            this.label_password_title.Name = "label_password_title";
            this.label_password_title.Size = new System.Drawing.Size(283, 32);
            this.label_password_title.TabIndex = 13;
            this.label_password_title.Text = global::Ultrasound.Properties.Resources.password_title;
            // 
            // label_password
            // 
            this.label_password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_password.AutoSize = true;
            this.label_password.BackColor = System.Drawing.Color.Transparent;
            this.label_password.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_password.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_password.Location = new System.Drawing.Point(14, 84);
            this.label_password.Name = "label_password";
            this.label_password.Size = new System.Drawing.Size(142, 32);
            this.label_password.TabIndex = 14;
            this.label_password.Text = global::Ultrasound.Properties.Resources.password_edit + ": ";
            // 
            // textBox_password
            // 
            this.textBox_password.BackColor = System.Drawing.Color.White;
            this.textBox_password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_password.ForeColor = System.Drawing.Color.Silver;
            this.textBox_password.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.textBox_password.Location = new System.Drawing.Point(172, 90);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.Size = new System.Drawing.Size(205, 18);
            this.textBox_password.TabIndex = 15;
            this.textBox_password.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_password.Enter += new System.EventHandler(this.textBox_password_Enter);
            this.textBox_password.Leave += new System.EventHandler(this.textBox_password_Leave);
            // 
            // label_wrong_password
            // 
            this.label_wrong_password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_wrong_password.AutoSize = true;
            this.label_wrong_password.BackColor = System.Drawing.Color.Transparent;
            this.label_wrong_password.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_wrong_password.ForeColor = System.Drawing.Color.Red;
            this.label_wrong_password.Location = new System.Drawing.Point(166, 130);
            this.label_wrong_password.Name = "label_wrong_password";
            this.label_wrong_password.Size = new System.Drawing.Size(220, 32);
            this.label_wrong_password.TabIndex = 16;
            this.label_wrong_password.Text = global::Ultrasound.Properties.Resources.password_wrong;
            this.label_wrong_password.Visible = false;
            // 
            // button_confirm
            // 
            this.button_confirm.BackColor = System.Drawing.Color.DimGray;
            this.button_confirm.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_confirm.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_confirm.Location = new System.Drawing.Point(234, 196);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(143, 63);
            this.button_confirm.TabIndex = 20;
            this.button_confirm.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_confirm.UseVisualStyleBackColor = false;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.DimGray;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_cancel.Location = new System.Drawing.Point(45, 196);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(143, 63);
            this.button_cancel.TabIndex = 21;
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // PasswordDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_confirm);
            this.Controls.Add(this.label_wrong_password);
            this.Controls.Add(this.textBox_password);
            this.Controls.Add(this.label_password);
            this.Controls.Add(this.label_password_title);
            this.Name = "PasswordDialogView";
            this.Size = new System.Drawing.Size(407, 291);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_password_title;
        public System.Windows.Forms.Label label_password;
        public System.Windows.Forms.TextBox textBox_password;
        public System.Windows.Forms.Label label_wrong_password;
        public System.Windows.Forms.Button button_confirm;
        public System.Windows.Forms.Button button_cancel;
    }
}
