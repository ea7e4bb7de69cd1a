using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound
{
    partial class UserSettingsLanguageActivity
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSettingsLanguageActivity));
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.label_top_bar_language = new System.Windows.Forms.Label();
            this.pictureBox_icon_back = new System.Windows.Forms.PictureBox();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.panel_top_bar.Controls.Add(this.label_top_bar_language);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_back);
            this.panel_top_bar.Controls.Add(this.pictureBox_Green_Line);
            this.panel_top_bar.Location = new System.Drawing.Point(0, 12);
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(1484, 163);
            this.panel_top_bar.TabIndex = 6;
            // 
            // label_top_bar_language
            // 
            this.label_top_bar_language.AutoSize = true;
            this.label_top_bar_language.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_top_bar_language.ForeColor = System.Drawing.Color.White;
            this.label_top_bar_language.Location = new System.Drawing.Point(119, 26);
            this.label_top_bar_language.Name = "label_top_bar_language";
            this.label_top_bar_language.Size = new System.Drawing.Size(160, 38);
            this.label_top_bar_language.TabIndex = 3;
            this.label_top_bar_language.Text = Resources.user_settings_user_language;
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.BackgroundImage = Resources.icon_back;
            this.pictureBox_icon_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_back.Location = new System.Drawing.Point(13, 13);
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_back.TabIndex = 1;
            this.pictureBox_icon_back.TabStop = false;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(92, 172, 0);
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(0, 84);
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(1195, 2);
            this.pictureBox_Green_Line.TabIndex = 0;
            this.pictureBox_Green_Line.TabStop = false;
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // UserSettingsLanguageActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(1484, 1325);
            this.Controls.Add(this.panel_top_bar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserSettingsLanguageActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserSettingsLanguageActivity_FormClosed);
            this.Load += new System.EventHandler(this.UserSettingsLanguageActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.UserSettingsLanguageActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.UserSettingsLanguageActivity_ResizeEnd);
            this.Resize += new System.EventHandler(this.UserSettingsLanguageActivity_Resize);
            this.panel_top_bar.ResumeLayout(false);
            this.panel_top_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_top_bar;
        private System.Windows.Forms.Label label_top_bar_language;
        private System.Windows.Forms.PictureBox pictureBox_icon_back;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_Delay;
    }
}
