namespace Ultrasound.CustomView
{
    partial class SelectedUserSettingsDistanceLineFormatView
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
            this.button_show_dotted_lines = new System.Windows.Forms.Button();
            this.button_do_not_show = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_show_dotted_lines
            // 
            this.button_show_dotted_lines.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_show_dotted_lines.BackgroundImage = global::Ultrasound.Properties.Resources.bg___77E600;
            this.button_show_dotted_lines.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.button_show_dotted_lines.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_show_dotted_lines.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_show_dotted_lines.ForeColor = System.Drawing.Color.White;
            this.button_show_dotted_lines.Location = new System.Drawing.Point(0, 0);
            this.button_show_dotted_lines.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.button_show_dotted_lines.Name = "button_show_dotted_lines";
            this.button_show_dotted_lines.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.button_show_dotted_lines.Size = new System.Drawing.Size(200, 100);
            this.button_show_dotted_lines.TabIndex = 2;
            this.button_show_dotted_lines.Text = global::Ultrasound.Properties.Resources.user_settings_show_dotted_lines;
            this.button_show_dotted_lines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_show_dotted_lines.UseVisualStyleBackColor = false;
            this.button_show_dotted_lines.Click += new System.EventHandler(this.button_show_dotted_lines_Click);
            // 
            // button_do_not_show
            // 
            this.button_do_not_show.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_do_not_show.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_do_not_show.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_do_not_show.ForeColor = System.Drawing.Color.White;
            this.button_do_not_show.Location = new System.Drawing.Point(1, 102);
            this.button_do_not_show.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.button_do_not_show.Name = "button_do_not_show";
            this.button_do_not_show.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.button_do_not_show.Size = new System.Drawing.Size(200, 100);
            this.button_do_not_show.TabIndex = 3;
            this.button_do_not_show.Text = global::Ultrasound.Properties.Resources.user_settings_do_not_show;
            this.button_do_not_show.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_do_not_show.UseVisualStyleBackColor = false;
            this.button_do_not_show.Click += new System.EventHandler(this.button_do_not_show_Click);
            // 
            // SelectedUserSettingsDistanceLineFormatView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.button_do_not_show);
            this.Controls.Add(this.button_show_dotted_lines);
            this.Name = "panel_user_settings_distance_line";
            this.Size = new System.Drawing.Size(206, 208);
            this.ResumeLayout(false);

        }
        #endregion

        public System.Windows.Forms.Button button_show_dotted_lines;
        public System.Windows.Forms.Button button_do_not_show;

        public delegate void SelectedUserSettingsDistanceLineFormatShowDottedLinesHandler(object sender, System.EventArgs e);
        public delegate void SelectedUserSettingsDistanceLineFormatDoNotShowHandler(object sender, System.EventArgs e);
        public event SelectedUserSettingsDistanceLineFormatShowDottedLinesHandler eventSelectedUserSettingsDistanceLineFormatShowDottedLinesHandler;
        public event SelectedUserSettingsDistanceLineFormatDoNotShowHandler eventSelectedUserSettingsDistanceLineFormatDoNotShowHandler;
    }
}
