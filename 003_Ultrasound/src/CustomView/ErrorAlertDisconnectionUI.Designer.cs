namespace Ultrasound.CustomView
{
    partial class ErrorAlertDisconnectionUI
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label label_alert_title;
        public System.Windows.Forms.Button button_ok;
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_alert_title = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_alert_title
            // 
            this.label_alert_title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_alert_title.AutoSize = true;
            this.label_alert_title.BackColor = System.Drawing.Color.Transparent;
            this.label_alert_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_alert_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_alert_title.Location = new System.Drawing.Point(15, 15);
            this.label_alert_title.Name = "label_alert_title";
            this.label_alert_title.Size = new System.Drawing.Size(914, 32);
            this.label_alert_title.TabIndex = 14;
            this.label_alert_title.Text = global::Ultrasound.Properties.Resources.connect_invalid_probe;
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.DimGray;
            this.button_ok.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_ok.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_ok.Location = new System.Drawing.Point(922, 72);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(143, 63);
            this.button_ok.TabIndex = 21;
            this.button_ok.Text = global::Ultrasound.Properties.Resources.alert_ok;
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // ErrorAlertDisconnectionUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_alert_title);
            this.Name = "ErrorAlertDisconnectionUI";
            this.Size = new System.Drawing.Size(1079, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
