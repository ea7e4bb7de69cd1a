namespace Ultrasound.CustomView
{
    partial class AlertConnRetryFail
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用文字編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_conn_retry_fail_confirm = new System.Windows.Forms.Button();
            this.label_alert_conn_retry_fail_title = new System.Windows.Forms.Label();
            this.textBox_alert_conn_retry_fail = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_conn_retry_fail_confirm
            // 
            this.button_conn_retry_fail_confirm.BackColor = System.Drawing.Color.DimGray;
            this.button_conn_retry_fail_confirm.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_conn_retry_fail_confirm.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_conn_retry_fail_confirm.Location = new System.Drawing.Point(1079, 246);
            this.button_conn_retry_fail_confirm.Name = "button_conn_retry_fail_confirm";
            this.button_conn_retry_fail_confirm.Size = new System.Drawing.Size(143, 63);
            this.button_conn_retry_fail_confirm.TabIndex = 22;
            this.button_conn_retry_fail_confirm.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_conn_retry_fail_confirm.UseVisualStyleBackColor = false;
            this.button_conn_retry_fail_confirm.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // label_alert_conn_retry_fail_title
            // 
            this.label_alert_conn_retry_fail_title.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label_alert_conn_retry_fail_title.AutoSize = true;
            this.label_alert_conn_retry_fail_title.BackColor = System.Drawing.Color.Transparent;
            this.label_alert_conn_retry_fail_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_alert_conn_retry_fail_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_alert_conn_retry_fail_title.Location = new System.Drawing.Point(476, 24);
            this.label_alert_conn_retry_fail_title.Name = "label_alert_conn_retry_fail_title";
            this.label_alert_conn_retry_fail_title.Size = new System.Drawing.Size(232, 32);
            this.label_alert_conn_retry_fail_title.TabIndex = 23;
            this.label_alert_conn_retry_fail_title.Text = global::Ultrasound.Properties.Resources.connect_probe_fail_title;
            // 
            // textBox_alert_conn_retry_fail
            // 
            this.textBox_alert_conn_retry_fail.BackColor = System.Drawing.Color.DimGray;
            this.textBox_alert_conn_retry_fail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_alert_conn_retry_fail.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_alert_conn_retry_fail.ForeColor = System.Drawing.Color.Gainsboro;
            this.textBox_alert_conn_retry_fail.Location = new System.Drawing.Point(15, 98);
            this.textBox_alert_conn_retry_fail.Multiline = true;
            this.textBox_alert_conn_retry_fail.Name = "textBox_alert_conn_retry_fail";
            this.textBox_alert_conn_retry_fail.ReadOnly = true;
            this.textBox_alert_conn_retry_fail.Size = new System.Drawing.Size(1161, 142);
            this.textBox_alert_conn_retry_fail.TabIndex = 24;
            this.textBox_alert_conn_retry_fail.Text = global::Ultrasound.Properties.Resources.connect_probe_fail_msg_1 + System.Environment.NewLine + global::Ultrasound.Properties.Resources.connect_probe_fail_msg_2 + System.Environment.NewLine + global::Ultrasound.Properties.Resources.connect_probe_fail_msg_3 + System.Environment.NewLine + global::Ultrasound.Properties.Resources.connect_probe_fail_msg_4;
            // 
            // AlertConnRetryFail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.textBox_alert_conn_retry_fail);
            this.Controls.Add(this.label_alert_conn_retry_fail_title);
            this.Controls.Add(this.button_conn_retry_fail_confirm);
            this.Name = "AlertConnRetryFail";
            this.Size = new System.Drawing.Size(1234, 324);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button button_conn_retry_fail_confirm;
        public System.Windows.Forms.Label label_alert_conn_retry_fail_title;
        public System.Windows.Forms.TextBox textBox_alert_conn_retry_fail;
    }
}
