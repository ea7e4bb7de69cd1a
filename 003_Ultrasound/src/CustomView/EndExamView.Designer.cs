namespace Ultrasound.CustomView
{
    partial class EndExamView
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 
        private System.Windows.Forms.Button button_KeepExam;
        private System.Windows.Forms.Button button_CreateExam;
        #endregion

        private System.Windows.Forms.TextBox textBox_EndExam;
        private System.Windows.Forms.PictureBox pictureBox_Cancel;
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
            this.button_KeepExam = new System.Windows.Forms.Button();
            this.button_CreateExam = new System.Windows.Forms.Button();
            this.textBox_EndExam = new System.Windows.Forms.TextBox();
            this.pictureBox_Cancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // button_KeepExam
            // 
            this.button_KeepExam.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_KeepExam.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_KeepExam.Location = new System.Drawing.Point(308, 181);
            this.button_KeepExam.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_KeepExam.Name = "button_KeepExam";
            this.button_KeepExam.Size = new System.Drawing.Size(364, 62);
            this.button_KeepExam.TabIndex = 0;
            this.button_KeepExam.Text = "Keep the current exam";
            this.button_KeepExam.UseVisualStyleBackColor = false;
            this.button_KeepExam.Click += new System.EventHandler(this.button_KeepExam_Click);
            // 
            // button_CreateExam
            // 
            this.button_CreateExam.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_CreateExam.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_CreateExam.Location = new System.Drawing.Point(729, 181);
            this.button_CreateExam.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_CreateExam.Name = "button_CreateExam";
            this.button_CreateExam.Size = new System.Drawing.Size(364, 62);
            this.button_CreateExam.TabIndex = 1;
            this.button_CreateExam.Text = "Create a new exam";
            this.button_CreateExam.UseVisualStyleBackColor = false;
            this.button_CreateExam.Click += new System.EventHandler(this.button_CreateExam_Click);
            // 
            // textBox_EndExam
            // 
            this.textBox_EndExam.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.textBox_EndExam.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_EndExam.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBox_EndExam.Font = new System.Drawing.Font("微軟正黑體", 35F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_EndExam.ForeColor = System.Drawing.Color.Gainsboro;
            this.textBox_EndExam.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_EndExam.Location = new System.Drawing.Point(40, 40);
            this.textBox_EndExam.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox_EndExam.Multiline = true;
            this.textBox_EndExam.Name = "textBox_EndExam";
            this.textBox_EndExam.ReadOnly = true;
            this.textBox_EndExam.ShortcutsEnabled = false;
            this.textBox_EndExam.Size = new System.Drawing.Size(1032, 104);
            this.textBox_EndExam.TabIndex = 3;
            this.textBox_EndExam.TabStop = false;
            this.textBox_EndExam.Text = "Going back to the home page soon, do you want to end the current exam and create " +
    "a new one?";
            this.textBox_EndExam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_EndExam_MouseDown);
            // 
            // pictureBox_Cancel
            // 
            this.pictureBox_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Cancel.ErrorImage = global::Ultrasound.Properties.Resources.icon___cancel;
            this.pictureBox_Cancel.Image = global::Ultrasound.Properties.Resources.close_icon45_45;
            this.pictureBox_Cancel.Location = new System.Drawing.Point(1059, 0);
            this.pictureBox_Cancel.Name = "pictureBox_Cancel";
            this.pictureBox_Cancel.Size = new System.Drawing.Size(46, 44);
            this.pictureBox_Cancel.TabIndex = 4;
            this.pictureBox_Cancel.TabStop = false;
            this.pictureBox_Cancel.Click += new System.EventHandler(this.pictureBox_Cancel_Click);
            // 
            // EndExamView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.pictureBox_Cancel);
            this.Controls.Add(this.textBox_EndExam);
            this.Controls.Add(this.button_CreateExam);
            this.Controls.Add(this.button_KeepExam);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "EndExamView";
            this.Size = new System.Drawing.Size(1105, 262);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Cancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
