namespace Ultrasound.CustomView
{
    partial class SavedExamDetailExportView
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_export_file = new System.Windows.Forms.Label();
            this.label_export_report = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_export_file
            // 
            this.label_export_file.AutoSize = true;
            this.label_export_file.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_file.Location = new System.Drawing.Point(90, 144);
            this.label_export_file.Margin = new System.Windows.Forms.Padding(0);
            this.label_export_file.Name = "label_export_file";
            this.label_export_file.Size = new System.Drawing.Size(165, 38);
            this.label_export_file.TabIndex = 0;
            this.label_export_file.Text = "Export File";
            this.label_export_file.Click += new System.EventHandler(this.label_export_file_Click);
            // 
            // label_export_report
            // 
            this.label_export_report.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_export_report.AutoSize = true;
            this.label_export_report.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_report.Location = new System.Drawing.Point(90, 240);
            this.label_export_report.Margin = new System.Windows.Forms.Padding(0);
            this.label_export_report.Name = "label_export_report";
            this.label_export_report.Size = new System.Drawing.Size(212, 38);
            this.label_export_report.TabIndex = 1;
            this.label_export_report.Text = "Export Report";
            this.label_export_report.Click += new System.EventHandler(this.label_export_report_Click);
            // 
            // SavedExamDetailExportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(18F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.Controls.Add(this.label_export_report);
            this.Controls.Add(this.label_export_file);
            this.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SavedExamDetailExportView";
            this.Size = new System.Drawing.Size(703, 450);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Label label_export_file;
        public System.Windows.Forms.Label label_export_report;
    }
}
