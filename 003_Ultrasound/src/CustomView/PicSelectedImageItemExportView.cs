using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Export format choice of the image picker and the saved-exam list. OK hides the view and
    /// hands the chosen format on: FORMAT_JPG, FORMAT_PNG, FORMAT_BMP (photos re-encoded), or
    /// FORMAT_DICOM / FORMAT_DICOM_SERVER (one DICOM file per photo, the latter also sent to the
    /// DICOM server). Videos are always exported as their MP4 files.
    /// </summary>
    public partial class PicSelectedImageItemExportView : UserControl
    {
        public const int FORMAT_JPG = 0;
        public const int FORMAT_PNG = 1;
        public const int FORMAT_BMP = 2;
        public const int FORMAT_DICOM = 3;
        public const int FORMAT_DICOM_SERVER = 4;

        public delegate void PicSelectedImageItemExportOKHandler(int format);

        public event PicSelectedImageItemExportOKHandler eventPicSelectedImageItemExportOKHandler;

        private RadioButton[] mFormatButtons;

        public PicSelectedImageItemExportView()
        {
            InitializeComponent();
            mFormatButtons = new RadioButton[] { radioButton_jpg, radioButton_png, radioButton_bmp, radioButton_dicom, radioButton_dicom_server };
            // Laid out once at the designer size: a host that never resizes the view still gets its rows.
            PicSelectedImageItemExportView_Resize(this, System.EventArgs.Empty);
        }

        private void button_ok_Click(object sender, System.EventArgs e)
        {
            int format = FORMAT_JPG;
            for (int i = 0; i < mFormatButtons.Length; i++)
            {
                if (mFormatButtons[i].Checked)
                {
                    format = i;
                }
            }

            this.Visible = false;
            eventPicSelectedImageItemExportOKHandler?.Invoke(format);
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        private void PicSelectedImageItemExportView_Resize(object sender, System.EventArgs e)
        {
            // The format rows fill the middle of the view; the buttons sit in the bottom right
            // corner.
            int row = this.Height / 9;
            label_image_export.Location = new Point(this.Width / 20, row / 2);
            for (int i = 0; i < mFormatButtons.Length; i++)
            {
                mFormatButtons[i].Size = new Size(this.Width * 9 / 10, row);
                mFormatButtons[i].Location = new Point(this.Width / 10, row * (i + 2));
            }
            button_ok.Size = new Size(this.Width / 4, row);
            button_ok.Location = new Point(this.Width - button_ok.Width - this.Width / 20, this.Height - button_ok.Height - row / 2);
            button_cancel.Size = button_ok.Size;
            button_cancel.Location = new Point(button_ok.Location.X - button_cancel.Width - this.Width / 40, button_ok.Location.Y);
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
        public Label label_image_export;
        public Button button_ok;
        private Button button_cancel;
        private RadioButton radioButton_jpg;
        private RadioButton radioButton_png;
        private RadioButton radioButton_bmp;
        private RadioButton radioButton_dicom;
        private RadioButton radioButton_dicom_server;

        private RadioButton NewFormatButton(string name, string text)
        {
            RadioButton radioButton = new System.Windows.Forms.RadioButton();
            radioButton.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            radioButton.ForeColor = System.Drawing.Color.White;
            radioButton.Name = name;
            radioButton.Size = new System.Drawing.Size(600, 40);
            radioButton.Text = text;
            return radioButton;
        }

        private void InitializeComponent()
        {
            this.label_image_export = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.radioButton_jpg = NewFormatButton("radioButton_jpg", "JPG");
            this.radioButton_png = NewFormatButton("radioButton_png", "PNG");
            this.radioButton_bmp = NewFormatButton("radioButton_bmp", "BMP");
            this.radioButton_dicom = NewFormatButton("radioButton_dicom", "DICOM (" + global::Ultrasound.Properties.Resources.scu_to_local + ")");
            this.radioButton_dicom_server = NewFormatButton("radioButton_dicom_server", "DICOM (" + global::Ultrasound.Properties.Resources.scu_to_local_and_server + ")");
            this.radioButton_jpg.Checked = true;
            this.SuspendLayout();
            // 
            // label_image_export
            // 
            this.label_image_export.AutoSize = true;
            this.label_image_export.Font = new System.Drawing.Font("微軟正黑體", 28.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_image_export.ForeColor = System.Drawing.Color.White;
            this.label_image_export.Location = new System.Drawing.Point(52, 30);
            this.label_image_export.Name = "label_image_export";
            this.label_image_export.Size = new System.Drawing.Size(173, 37);
            this.label_image_export.Text = global::Ultrasound.Properties.Resources.export_format_select;
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.DimGray;
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ok.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(147, 47);
            this.button_ok.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.DimGray;
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(147, 47);
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // PicSelectedImageItemExportView
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.label_image_export);
            this.Controls.Add(this.radioButton_jpg);
            this.Controls.Add(this.radioButton_png);
            this.Controls.Add(this.radioButton_bmp);
            this.Controls.Add(this.radioButton_dicom);
            this.Controls.Add(this.radioButton_dicom_server);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Name = "PicSelectedImageItemExportView";
            this.Size = new System.Drawing.Size(750, 500);
            this.Resize += new System.EventHandler(this.PicSelectedImageItemExportView_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
