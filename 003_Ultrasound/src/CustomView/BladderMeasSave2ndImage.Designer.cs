namespace Ultrasound.CustomView { 
    partial class BladderMeasSave2ndImage 
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        private void InitializeComponent()
        {
            this.label_2nd_image_save = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_2nd_image_save
            // 
            this.label_2nd_image_save.AutoSize = true;
            this.label_2nd_image_save.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_2nd_image_save.ForeColor = System.Drawing.Color.White;
            this.label_2nd_image_save.Location = new System.Drawing.Point(35, 29);
            this.label_2nd_image_save.Name = "label_2nd_image_save";
            this.label_2nd_image_save.Size = new System.Drawing.Size(518, 31);
            this.label_2nd_image_save.TabIndex = 1;
            this.label_2nd_image_save.Text = global::Ultrasound.Properties.Resources.bladder_start_cannot_freeze;
            // 
            // button_ok
            // 
            this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ok.AutoSize = true;
            this.button_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_ok.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Location = new System.Drawing.Point(514, 106);
            this.button_ok.Margin = new System.Windows.Forms.Padding(2);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(118, 41);
            this.button_ok.TabIndex = 5;
            this.button_ok.Text = global::Ultrasound.Properties.Resources.alert_ok;
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // BladderMeasSave2ndImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_2nd_image_save);
            this.Name = "BladderMeasSave2ndImage";
            this.Size = new System.Drawing.Size(663, 181);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Label label_2nd_image_save;
        private System.Windows.Forms.Button button_ok;
    }
}
