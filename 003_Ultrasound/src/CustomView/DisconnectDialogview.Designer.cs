namespace Ultrasound.CustomView
{
    partial class DisconnectDialogView
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_subtitle;
        private System.Windows.Forms.Button button_DisconnectBack;
        private System.Windows.Forms.Button button_DisconnectKeep;
        public System.Windows.Forms.TextBox textBox_disconnect;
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
            this.label_title = new System.Windows.Forms.Label();
            this.label_subtitle = new System.Windows.Forms.Label();
            this.button_DisconnectBack = new System.Windows.Forms.Button();
            this.button_DisconnectKeep = new System.Windows.Forms.Button();
            this.textBox_disconnect = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(463, 17);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(367, 32);
            this.label_title.TabIndex = 4;
            this.label_title.Text = global::Ultrasound.Properties.Resources.disconnect_dlg_title2;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_subtitle
            // 
            this.label_subtitle.AutoSize = true;
            this.label_subtitle.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_subtitle.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_subtitle.Location = new System.Drawing.Point(309, 86);
            this.label_subtitle.Name = "label_subtitle";
            this.label_subtitle.Size = new System.Drawing.Size(650, 32);
            this.label_subtitle.TabIndex = 5;
            this.label_subtitle.Text = global::Ultrasound.Properties.Resources.disconnect_dlg_note2;
            this.label_subtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_DisconnectBack
            // 
            this.button_DisconnectBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_DisconnectBack.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_DisconnectBack.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_DisconnectBack.Location = new System.Drawing.Point(169, 137);
            this.button_DisconnectBack.Name = "button_DisconnectBack";
            this.button_DisconnectBack.Size = new System.Drawing.Size(282, 63);
            this.button_DisconnectBack.TabIndex = 8;
            this.button_DisconnectBack.Text = global::Ultrasound.Properties.Resources.disconnect_dlg_back;
            this.button_DisconnectBack.UseVisualStyleBackColor = false;
            this.button_DisconnectBack.Click += new System.EventHandler(this.button_DisconnectBack_Click);
            // 
            // button_DisconnectKeep
            // 
            this.button_DisconnectKeep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_DisconnectKeep.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_DisconnectKeep.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_DisconnectKeep.Location = new System.Drawing.Point(856, 137);
            this.button_DisconnectKeep.Name = "button_DisconnectKeep";
            this.button_DisconnectKeep.Size = new System.Drawing.Size(282, 63);
            this.button_DisconnectKeep.TabIndex = 9;
            this.button_DisconnectKeep.Text = global::Ultrasound.Properties.Resources.disconnect_dlg_keep_freeze;
            this.button_DisconnectKeep.UseVisualStyleBackColor = false;
            this.button_DisconnectKeep.Click += new System.EventHandler(this.button_DisconnectKeep_Click);
            // 
            // textBox_disconnect
            // 
            this.textBox_disconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.textBox_disconnect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_disconnect.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_disconnect.ForeColor = System.Drawing.Color.Gainsboro;
            this.textBox_disconnect.Location = new System.Drawing.Point(281, 54);
            this.textBox_disconnect.Multiline = true;
            this.textBox_disconnect.Name = "textBox_disconnect";
            this.textBox_disconnect.ReadOnly = true;
            this.textBox_disconnect.Size = new System.Drawing.Size(1224, 29);
            this.textBox_disconnect.TabIndex = 10;
            this.textBox_disconnect.TabStop = false;
            this.textBox_disconnect.Text = "test";
            this.textBox_disconnect.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_disconnect.Visible = false;
            // 
            // DisconnectDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.textBox_disconnect);
            this.Controls.Add(this.button_DisconnectKeep);
            this.Controls.Add(this.button_DisconnectBack);
            this.Controls.Add(this.label_subtitle);
            this.Controls.Add(this.label_title);
            this.Name = "DisconnectDialogView";
            this.Size = new System.Drawing.Size(1334, 231);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
