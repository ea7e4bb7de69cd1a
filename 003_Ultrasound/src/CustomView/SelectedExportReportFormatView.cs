/*
 * Offers a choice of export format, Word or PDF, and raises one event per choice. InitialLayout
 * splits the height between the two buttons. It clips Word to rounded top corners and PDF to
 * rounded bottom corners, so the pair looks like one rounded card. The buttons are public fields,
 * so the owning form can reach them directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class SelectedExportReportFormatView : UserControl //SelectedExportReportFormatView.cs(view)
    {
        public delegate void SelectedExportReportFormatWordHandler(object sender, System.EventArgs e);
        public delegate void SelectedExportReportFormatPDFHandler(object sender, System.EventArgs e);

        public event SelectedExportReportFormatWordHandler eventSelectedExportReportFormatWordHandler;
        public event SelectedExportReportFormatPDFHandler eventSelectedExportReportFormatPDFHandler;

        public SelectedExportReportFormatView()
        {
            InitializeComponent();
        }

        public void InitialLayout()
        {
            // At the designer size of 200x200 each button becomes 200x100; Word sits at the top
            // and PDF starts at y 101, one pixel below the midline.
            button_word.Size = new Size(this.Width, this.Size.Height / 2);
            button_word.Location = new Point(0, 0);
            drawRoundedButtonWord(button_word);

            button_PDF.Size = new Size(this.Width, this.Size.Height / 2);
            button_PDF.Location = new Point(0, this.Size.Height / 2 + 1);
            drawRoundedButtonPdf(button_PDF);
        }

        /// <summary>
        /// With radius 15, arcs round the two top corners and lines run down the right side and
        /// back along the bottom. CloseAllFigures then closes the left side up to (0, 15), where
        /// the first arc begins.
        /// </summary>
        private void drawRoundedButtonWord(Button roundedButton)
        {
            GraphicsPath roundPath = new GraphicsPath();

            int cornerRadius = 15;

            //左上角
            roundPath.AddArc(0, 0, cornerRadius * 2, cornerRadius * 2, 180, 90);
            //右上角
            roundPath.AddArc(roundedButton.Width - (cornerRadius * 2), 0, cornerRadius * 2, cornerRadius * 2, 270, 90);
            //右側
            roundPath.AddLine(roundedButton.Width, cornerRadius, roundedButton.Width, roundedButton.Height);
            //下面
            roundPath.AddLine(roundedButton.Width, roundedButton.Height, 0, roundedButton.Height);

            roundPath.CloseAllFigures();
            roundedButton.Region = new Region(roundPath);
        }

        /// <summary>
        /// Mirrors the Word shape: the opening lines give square top corners, arcs of radius 15
        /// round the bottom corners, and the closing segment returns to (0, 15).
        /// </summary>
        private void drawRoundedButtonPdf(Button roundedButton)
        {
            GraphicsPath roundPath = new GraphicsPath();

            int cornerRadius = 15;

            roundPath.AddLine(0, cornerRadius, 0, 0);
            roundPath.AddLine(0, 0, roundedButton.Width, 0);
            roundPath.AddLine(roundedButton.Width, 0, roundedButton.Width, roundedButton.Height);

            roundPath.AddArc(roundedButton.Width - (cornerRadius * 2), roundedButton.Height - (cornerRadius * 2), cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundPath.AddArc(0, roundedButton.Height - (cornerRadius * 2), cornerRadius * 2, cornerRadius * 2, 90, 90);

            roundPath.CloseAllFigures();
            roundedButton.Region = new Region(roundPath);
        }

        /// <summary>
        /// The event is invoked directly, so a handler must be subscribed before either button can
        /// be clicked.
        /// </summary>
        private void button_word_Click(object sender, System.EventArgs e)
        {
            eventSelectedExportReportFormatWordHandler(sender, e);
        }

        private void button_PDF_Click(object sender, System.EventArgs e)
        {
            eventSelectedExportReportFormatPDFHandler(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        public Button button_word;
        public Button button_PDF;

        private void InitializeComponent()
        {
            this.button_PDF = new System.Windows.Forms.Button();
            this.button_word = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_PDF
            // 
            this.button_PDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_PDF.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_PDF.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_PDF.ForeColor = System.Drawing.Color.White;
            this.button_PDF.Location = new System.Drawing.Point(0, 100);
            this.button_PDF.Margin = new System.Windows.Forms.Padding(1);
            this.button_PDF.Name = "button_PDF";
            this.button_PDF.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.button_PDF.Size = new System.Drawing.Size(200, 100);
            this.button_PDF.TabIndex = 1;
            this.button_PDF.Text = "PDF";
            this.button_PDF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_PDF.UseVisualStyleBackColor = false;
            this.button_PDF.Click += new System.EventHandler(this.button_PDF_Click);
            // 
            // button_word
            // 
            this.button_word.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_word.BackgroundImage = global::Ultrasound.Properties.Resources.bg___77E600;
            this.button_word.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_word.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_word.ForeColor = System.Drawing.Color.White;
            this.button_word.Location = new System.Drawing.Point(0, 0);
            this.button_word.Margin = new System.Windows.Forms.Padding(1);
            this.button_word.Name = "button_word";
            this.button_word.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.button_word.Size = new System.Drawing.Size(200, 100);
            this.button_word.TabIndex = 0;
            this.button_word.Text = "Word";
            this.button_word.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_word.UseVisualStyleBackColor = false;
            this.button_word.Click += new System.EventHandler(this.button_word_Click);
            // 
            // SelectedExportReportFormatView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.button_PDF);
            this.Controls.Add(this.button_word);
            this.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SelectedExportReportFormatView";
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);
        }
    }
}
