namespace Ultrasound.CustomView
{
    partial class PicSelectedImageItemContainVideoView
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.label_export_video_content = new System.Windows.Forms.Label();
            this.label_export_tips = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Location = new System.Drawing.Point(549, 342);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(147, 47);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_ok
            // 
            this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_ok.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Location = new System.Drawing.Point(744, 342);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(147, 47);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // label_export_video_content
            // 
            this.label_export_video_content.AutoSize = true;
            this.label_export_video_content.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_video_content.ForeColor = System.Drawing.Color.White;
            this.label_export_video_content.Location = new System.Drawing.Point(53, 145);
            this.label_export_video_content.Name = "label_export_video_content";
            this.label_export_video_content.Size = new System.Drawing.Size(803, 32);
            this.label_export_video_content.TabIndex = 5;
            this.label_export_video_content.Text = global::Ultrasound.Properties.Resources.export_have_video_tip;
            // 
            // label_export_tips
            // 
            this.label_export_tips.AutoSize = true;
            this.label_export_tips.Font = new System.Drawing.Font("微軟正黑體", 28.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_tips.ForeColor = System.Drawing.Color.White;
            this.label_export_tips.Location = new System.Drawing.Point(52, 58);
            this.label_export_tips.Name = "label_export_tips";
            this.label_export_tips.Size = new System.Drawing.Size(173, 37);
            this.label_export_tips.TabIndex = 4;
            this.label_export_tips.Text = global::Ultrasound.Properties.Resources.export_tip;
            // 
            // PicSelectedImageItemContainVideoView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.label_export_video_content);
            this.Controls.Add(this.label_export_tips);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Name = "PicSelectedImageItemContainVideoView";
            this.Size = new System.Drawing.Size(929, 422);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public delegate void PicSelectedImageItemContainVideoViewConfirmHandler(int export_type);
        public event PicSelectedImageItemContainVideoViewConfirmHandler eventPicSelectedImageItemContainVideoViewConfirmHandler;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_ok;
        public System.Windows.Forms.Label label_export_video_content;
        public System.Windows.Forms.Label label_export_tips;
    }
}
