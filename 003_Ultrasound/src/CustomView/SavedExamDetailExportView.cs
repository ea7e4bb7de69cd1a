/*
 * Offers two labels that forward clicks to the export-file and export-report events. InitialLayout
 * resizes each label's font for the DPI scale, sets its localized text, and centres it
 * horizontally, with one label near the top and the other near the bottom. SpacingForLabel resets
 * the width to fit the wider label and repeats the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
    #region SavedExamDetailExportView class
    /// <summary>
    /// SavedExamDetailExportView
    /// menu offering export of a saved exam as a file or a report
    /// </summary>
    public partial class SavedExamDetailExportView : UserControl
    {
        #region delegate implemantation
        // delegate
        /// <summary>
        /// delegate for export file raising event
        /// </summary>
        public delegate void SavedExamDetailExportFileHandler(object sender, EventArgs e);
        /// <summary>
        /// delegate for export report raising event
        /// </summary>
        public delegate void SavedExamDetailExportReportHandler(object sender, EventArgs e);

        // event
        /// <summary>
        /// export file raising event
        /// </summary>
        public event SavedExamDetailExportFileHandler eventSavedExamDetailExportFileHandler;
        /// <summary>
        /// export report raising event
        /// </summary>
        public event SavedExamDetailExportReportHandler eventSavedExamDetailExportReportHandler;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public SavedExamDetailExportView()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _Font, float DPI_scale)
        {
            // The font size is divided by the DPI scale and truncated, so 30 at scale 1.5 gives
            // 20; text and font are set before Location because the AutoSize label's Width, used
            // for centring, follows them.
            this.label_export_file.Font = new Font(this.label_export_file.Font.FontFamily, (int)(_Font.Size * 1.0 / DPI_scale), this.label_export_file.Font.Style);
            this.label_export_file.Text = Resources.export_file;
            this.label_export_file.Location = new Point((this.Width - this.label_export_file.Width) / 2, (int)(this.Height * 0.15));

            this.label_export_report.Font = new Font(this.label_export_report.Font.FontFamily, (int)(_Font.Size * 1.0 / DPI_scale), this.label_export_report.Font.Style);
            this.label_export_report.Text = Resources.export_report;
            // The report label's bottom edge sits at 85% of the height, mirroring the file label's
            // top at 15%.
            this.label_export_report.Location = new Point((this.Width - this.label_export_report.Width) / 2, (int)(this.Height * 0.85) - this.label_export_report.Height);
        }

        public void SpacingForLabel(Font _Font, float DPI_scale)
        {
            // Get Max Width
            int width = Math.Max(this.label_export_file.Width, this.label_export_report.Width);
            // Always resets the width, so it can shrink as well as grow: labels 165 and 212 wide
            // give 254; the Location isn't moved.
            this.Width = (int)(width * 1.2);

            // Layout
            this.InitialLayout(_Font, DPI_scale);
        }

        #region event handler

        private void label_export_file_Click(object sender, EventArgs e)
        {
            eventSavedExamDetailExportFileHandler.Invoke(sender, e);
        }

        private void label_export_report_Click(object sender, EventArgs e)
        {
            eventSavedExamDetailExportReportHandler.Invoke(sender, e);
        }
        #endregion
    }
    #endregion
}
