namespace Ultrasound.CustomView
{
    partial class RecommendChange5GChannelAlert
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
            this.label_recommend_alert_title = new System.Windows.Forms.Label();
            this.button_switch = new System.Windows.Forms.Button();
            this.button_pass = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_recommend_alert_title
            // 
            this.label_recommend_alert_title.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_recommend_alert_title.AutoSize = true;
            this.label_recommend_alert_title.BackColor = System.Drawing.Color.Transparent;
            this.label_recommend_alert_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_recommend_alert_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_recommend_alert_title.Location = new System.Drawing.Point(35, 25);
            this.label_recommend_alert_title.Name = "label_recommend_alert_title";
            this.label_recommend_alert_title.Size = new System.Drawing.Size(866, 32);
            this.label_recommend_alert_title.TabIndex = 15;
            this.label_recommend_alert_title.Text = global::Ultrasound.Properties.Resources.recommend_change_5G_msg;
            // 
            // button_switch
            // 
            this.button_switch.BackColor = System.Drawing.Color.DimGray;
            this.button_switch.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_switch.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_switch.Location = new System.Drawing.Point(934, 89);
            this.button_switch.Name = "button_switch";
            this.button_switch.Size = new System.Drawing.Size(158, 63);
            this.button_switch.TabIndex = 22;
            this.button_switch.Text = global::Ultrasound.Properties.Resources.recommend_change_5G_switch;
            this.button_switch.UseVisualStyleBackColor = false;
            this.button_switch.Click += new System.EventHandler(this.button_switch_Click);
            // 
            // button_pass
            // 
            this.button_pass.BackColor = System.Drawing.Color.DimGray;
            this.button_pass.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_pass.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_pass.Location = new System.Drawing.Point(767, 89);
            this.button_pass.Name = "button_pass";
            this.button_pass.Size = new System.Drawing.Size(143, 63);
            this.button_pass.TabIndex = 23;
            this.button_pass.Text = global::Ultrasound.Properties.Resources.recommend_change_5G_pass;
            this.button_pass.UseVisualStyleBackColor = false;
            this.button_pass.Click += new System.EventHandler(this.button_pass_Click);
            // 
            // RecommendChange5GChannelAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.button_pass);
            this.Controls.Add(this.button_switch);
            this.Controls.Add(this.label_recommend_alert_title);
            this.Name = "RecommendChange5GChannelAlert";
            this.Size = new System.Drawing.Size(1107, 168);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_recommend_alert_title;
        public System.Windows.Forms.Button button_switch;
        public System.Windows.Forms.Button button_pass;
    }
}
