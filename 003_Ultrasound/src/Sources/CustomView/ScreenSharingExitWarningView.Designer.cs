namespace Ultrasound.Sources.CustomView {
    partial class ScreenSharingExitWarningView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.button_keepWatching = new System.Windows.Forms.Button();
            this.button_stopWatching = new System.Windows.Forms.Button();
            this.label_message = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_keepWatching
            // 
            this.button_keepWatching.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.button_keepWatching.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_keepWatching.FlatAppearance.BorderSize = 0;
            this.button_keepWatching.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_keepWatching.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_keepWatching.ForeColor = System.Drawing.Color.White;
            this.button_keepWatching.Location = new System.Drawing.Point(149, 239);
            this.button_keepWatching.Margin = new System.Windows.Forms.Padding(0);
            this.button_keepWatching.Name = "button_keepWatching";
            this.button_keepWatching.Size = new System.Drawing.Size(304, 66);
            this.button_keepWatching.TabIndex = 4;
            this.button_keepWatching.Text = "Keep Watching";
            this.button_keepWatching.UseVisualStyleBackColor = false;
            this.button_keepWatching.Click += new System.EventHandler(this.button_keepWatching_Click);
            // 
            // button_stopWatching
            // 
            this.button_stopWatching.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.button_stopWatching.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_stopWatching.FlatAppearance.BorderSize = 0;
            this.button_stopWatching.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_stopWatching.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_stopWatching.ForeColor = System.Drawing.Color.White;
            this.button_stopWatching.Location = new System.Drawing.Point(562, 239);
            this.button_stopWatching.Margin = new System.Windows.Forms.Padding(0);
            this.button_stopWatching.Name = "button_stopWatching";
            this.button_stopWatching.Size = new System.Drawing.Size(299, 66);
            this.button_stopWatching.TabIndex = 3;
            this.button_stopWatching.Text = "Stop Watching";
            this.button_stopWatching.UseVisualStyleBackColor = false;
            this.button_stopWatching.Click += new System.EventHandler(this.button_stopWatching_Click);
            // 
            // label_message
            // 
            this.label_message.BackColor = System.Drawing.Color.Transparent;
            this.label_message.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_message.Location = new System.Drawing.Point(38, 156);
            this.label_message.Margin = new System.Windows.Forms.Padding(0);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(901, 46);
            this.label_message.TabIndex = 2;
            this.label_message.Text = "Stop watching the shared screen and go back to main menu?";
            this.label_message.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_title
            // 
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(191, 57);
            this.label_title.Margin = new System.Windows.Forms.Padding(0);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(614, 42);
            this.label_title.TabIndex = 1;
            this.label_title.Text = "Stop Viewing";
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ScreenSharingExitWarningView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(18F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.Controls.Add(this.button_stopWatching);
            this.Controls.Add(this.button_keepWatching);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.label_title);
            this.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "ScreenSharingExitWarningView";
            this.Size = new System.Drawing.Size(989, 392);
            this.ResumeLayout(false);
        }

        #endregion
        public System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_message;
        public System.Windows.Forms.Button button_stopWatching;
        public System.Windows.Forms.Button button_keepWatching;
    }
}
