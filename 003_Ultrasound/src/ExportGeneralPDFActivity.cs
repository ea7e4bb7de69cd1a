/*
 * Shows the current exam's report on screen and writes it to a PDF file with PdfSharp or to a Word
 * file with the Open XML SDK. GetReportLines turns DeviceConnActivity.curPM into text lines.
 * FormInitialize shows those lines in label_report, and ExportReport reuses them. ExportReport
 * appends the note and signature and passes the lines and the picked image paths to WritePdf or
 * WriteDocx, which both re-encode each image through ToPng. SetReportImages takes paths from the
 * picker and rebuilds the previews. Navigation goes through SwitchToNextForm and two 500 ms
 * timers: going back closes this form, opening the picker only hides it, and ResumeFromChildForm
 * cancels a pending hide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Ultrasound
{
    /// <summary>
    /// The report of the current exam (DeviceConnActivity.curPM): patient data, the saved
    /// measurements, a note, a signature and the photos picked in the image picker. Export writes it
    /// into the export folder as PDF, or as Word .docx when export_report_format is "1".
    /// Opened from SavedExamDetailActivity's export menu.
    /// </summary>
    public class ExportGeneralPDFActivity : Form, IReturnToParentForm
    {
        /// <summary>
        /// The form the back button returns to; SwitchToNextForm treats it as the parent to resume
        /// rather than as a new form to show.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set only by timer_Delay_Tick just before Close, so FormClosed can tell a navigation
        /// close from the user closing the window.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// Set when control comes back before timer_Delay_no_close ticks, so a tick already on its
        /// way does not hide the form again.
        /// </summary>
        private bool _resumefromchildform = false;
        private PicSelectedActivity mPicSelectedActivity;
        /// <summary>
        /// File paths of the chosen photos, in the picker's order; the files are read again at
        /// export time, not kept from when they were picked.
        /// </summary>
        private List<string> mReportImages = new List<string>();
        /// <summary>
        /// Static because PdfSharp's font fallback is process-wide; the first PDF export sets it
        /// once for every later instance.
        /// </summary>
        private static bool isFontResolverSet = false;

        public ExportGeneralPDFActivity(Form callingForm)
        {
            mCallingForm = callingForm;
            InitializeComponent();

            // The API key selects a branded window icon and title loaded from the Resource folder;
            // for any other key the designer's defaults stay.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (FileStream fs = File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream fs = File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream fs = File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "Quaviza";
            }
        }

        public void FormInitialize()
        {
            // Reuses the size, position and window state the previous form stored through
            // UpdateCurrFormPosScale, so switching screens keeps the window in place.
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == (int)FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            // The on-screen preview has no note or signature; ExportReport adds those only to the
            // file.
            label_report.Text = string.Join("\n", GetReportLines());
        }

        /// <summary>
        /// The photos the image picker handed over; they replace the earlier choice.
        /// </summary>
        public void SetReportImages(List<string> images)
        {
            // Copied so that later changes to the caller's list do not alter what gets exported.
            mReportImages = new List<string>(images);
            // Old previews are disposed by hand, because clearing the controls does not free their
            // bitmaps.
            foreach (Control c in flowLayoutPanel_images.Controls)
            {
                // Taken from the box first: under Mono a removed box may still be painted.
                Image image = ((PictureBox)c).Image;
                ((PictureBox)c).Image = null;
                image?.Dispose();
            }
            flowLayoutPanel_images.Controls.Clear();
            foreach (string image in mReportImages)
            {
                PictureBox pictureBox = new PictureBox();
                // Previews are 240 by 180 with Zoom, so each whole photo shows at its own aspect
                // ratio.
                pictureBox.Size = new Size(240, 180);
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing. A GDI+ Bitmap built from a stream needs that stream for its whole life,
                // so the copy made from temp lets both the stream and temp be closed.
                using (FileStream fs = new FileStream(image, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (Bitmap temp = new Bitmap(fs))
                {
                    pictureBox.Image = new Bitmap(temp);
                }
                flowLayoutPanel_images.Controls.Add(pictureBox);
            }
        }

        /// <summary>
        /// The patient's data, then each image's saved measurements ("N" means none).
        /// </summary>
        private List<string> GetReportLines()
        {
            // Date and time may hold several comma-separated values; only the first of each is
            // shown.
            PatientModel pm = DeviceConnActivity.curPM;
            List<string> lines = new List<string>
            {
                Properties.Resources.p_mrn + ": " + pm.get_MRN(),
                Properties.Resources.name + ": " + pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName(),
                Properties.Resources.p_sex + ": " + pm.get_sex(),
                Properties.Resources.dob + ": " + pm.get_birthday(),
                Properties.Resources.accession_no + ": " + pm.get_accessionNumber(),
                Properties.Resources.p_performed_by + ": " + pm.get_performedBy(),
                Properties.Resources.referring_physician + ": " + pm.get_referring_physician_name(),
                Properties.Resources.indication + ": " + pm.get_indication(),
                Properties.Resources.date + ": " + pm.get_date().Split(',')[0] + " " + pm.get_time().Split(',')[0],
            };
            // Each data string is comma-separated with one entry per image. Empty entries and "N"
            // are skipped, and each underscore-separated part of an entry becomes its own line:
            // for example "A_B,N,C" adds the lines A, B and C.
            foreach (string data in new[] { pm.get_measureData(), pm.get_ellipseData(), pm.get_polygonData() })
            {
                foreach (string entry in data.Split(','))
                {
                    if (entry != "" && entry != "N")
                    {
                        lines.AddRange(entry.Split('_'));
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Writes the report into the export folder and returns the file's path: a .docx when the
        /// setting export_report_format is "1", a .pdf otherwise.
        /// </summary>
        public string ExportReport()
        {
            // Read from the user settings file with "0" as the default, so any value other than
            // "1", including a missing entry, gives a PDF.
            bool useWord = SharedPreferences.prefs.ReadXML("export_report_format", "0", SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            string exportDir = PicSelectedImageItemPanel.GetExportFolder();
            // Does nothing when the folder already exists.
            Directory.CreateDirectory(exportDir);
            // The name is the MRN, then "_report_", then the current date and 24-hour time to the
            // second, then the extension of the chosen format.
            string file = Path.Combine(exportDir, DeviceConnActivity.curPM.get_MRN() + "_report_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + (useWord ? ".docx" : ".pdf"));

            List<string> lines = GetReportLines();
            lines.Add(Properties.Resources.pdf_note + ": " + textBox_note.Text);
            lines.Add(Properties.Resources.pdf_sign + ": " + textBox_sign.Text);

            if (useWord)
            {
                WriteDocx(file, lines, mReportImages);
            }
            else
            {
                WritePdf(file, lines, mReportImages);
            }
            return file;
        }

        private static void WritePdf(string file, List<string> lines, List<string> images)
        {
            if (!isFontResolverSet)
            {
                // Where the platform has none of the asked fonts (Linux), the built-in fonts are used.
                GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
                isFontResolverSet = true;
            }

            // y is the top of the next row, in points from the page top. The title row takes 36
            // points and each text row 16 points for the 11-point font.
            using (PdfDocument document = new PdfDocument())
            {
                XFont titleFont = new XFont("Arial", 18, XFontStyleEx.Bold);
                XFont font = new XFont("Arial", 11, XFontStyleEx.Regular);
                PdfPage page = document.AddPage();
                XGraphics gfx = XGraphics.FromPdfPage(page);
                double margin = 40, y = margin;

                // DrawString at a point places the baseline there, so the font size is added to y
                // to keep the glyphs below y.
                gfx.DrawString(Properties.Resources.export_report, titleFont, XBrushes.Black, margin, y + 18);
                y += 36;
                foreach (string line in lines)
                {
                    // The check runs before drawing, so a line opens a new page once y has passed
                    // the bottom margin. The old XGraphics is disposed before a new one is made
                    // for the new page, and the last one is disposed after the loop.
                    if (y > page.Height.Point - margin)
                    {
                        gfx.Dispose();
                        page = document.AddPage();
                        gfx = XGraphics.FromPdfPage(page);
                        y = margin;
                    }
                    gfx.DrawString(line, font, XBrushes.Black, margin, y + 11);
                    y += 16;
                }

                // One photo a row, half the page's text width wide.
                double width = (page.Width.Point - 2 * margin) / 2;
                foreach (string image in images)
                {
                    using (MemoryStream png = ToPng(image))
                    using (XImage xImage = XImage.FromStream(png))
                    {
                        // The height keeps the photo's aspect ratio: a 640×480 photo drawn 250
                        // points wide is 187.5 points tall.
                        double height = width * xImage.PixelHeight / xImage.PixelWidth;
                        // Each photo has a 10-point gap above it; if the gap and the photo
                        // together would cross the bottom margin, the photo goes to a new page.
                        if (y + height + 10 > page.Height.Point - margin)
                        {
                            gfx.Dispose();
                            page = document.AddPage();
                            gfx = XGraphics.FromPdfPage(page);
                            y = margin;
                        }
                        gfx.DrawImage(xImage, margin, y + 10, width, height);
                        y += height + 10;
                    }
                }
                gfx.Dispose();
                document.Save(file);
            }
        }

        private static MemoryStream ToPng(string image)
        {
            // Any format GDI+ can read comes out as PNG, and the caller owns and disposes the
            // stream. Position is reset so the next reader starts at the first byte.
            MemoryStream png = new MemoryStream();
            using (FileStream fs = new FileStream(image, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (Bitmap bitmap = new Bitmap(fs))
            {
                bitmap.Save(png, ImageFormat.Png);
            }
            png.Position = 0;
            return png;
        }

        private static void WriteDocx(string file, List<string> lines, List<string> images)
        {
            // Create makes the package at file; the document is written when it is disposed at the
            // end of the using block.
            using (WordprocessingDocument document = WordprocessingDocument.Create(file, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart mainPart = document.AddMainDocumentPart();
                W.Body body = new W.Body();
                // FontSize is in half-points, so "36" gives an 18-point bold title, the same size
                // as the PDF title.
                body.Append(new W.Paragraph(new W.Run(new W.RunProperties(new W.Bold(), new W.FontSize { Val = "36" }), new W.Text(Properties.Resources.export_report))));
                foreach (string line in lines)
                {
                    // Preserve keeps leading and trailing spaces in each line, which Word would
                    // otherwise drop.
                    body.Append(new W.Paragraph(new W.Run(new W.Text(line) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
                }

                // Numbers each picture's drawing properties from 1 upward, so every picture in the
                // document gets its own id.
                uint id = 1;
                foreach (string image in images)
                {
                    ImagePart imagePart = mainPart.AddImagePart(ImagePartType.Png);
                    int pixelWidth, pixelHeight;
                    using (MemoryStream png = ToPng(image))
                    {
                        // Bitmap reads from the stream to get the pixel size, so Position goes
                        // back to 0 before FeedData copies the PNG bytes into the image part.
                        using (Bitmap bitmap = new Bitmap(png))
                        {
                            pixelWidth = bitmap.Width;
                            pixelHeight = bitmap.Height;
                        }
                        png.Position = 0;
                        imagePart.FeedData(png);
                    }
                    // 15 cm wide, in EMU (360000 a cm).
                    long cx = 5400000L;
                    // The height keeps the aspect ratio in whole EMU: a 640×480 photo gives
                    // 5400000 × 480 / 640 = 4050000, which is 11.25 cm.
                    long cy = cx * pixelHeight / pixelWidth;
                    // GetIdOfPart returns the relationship id that the blip's Embed uses to point
                    // at this image part.
                    body.Append(new W.Paragraph(new W.Run(NewInlineDrawing(mainPart.GetIdOfPart(imagePart), id, cx, cy))));
                    id++;
                }
                // The body is attached only after all image parts exist, and Save writes the main
                // part.
                mainPart.Document = new W.Document(body);
                mainPart.Document.Save();
            }
        }

        /// <summary>
        /// Builds an inline picture: cx and cy appear both in Extent and in the shape's Extents,
        /// NoChangeAspect keeps the ratio when the picture is resized, and the zero distances leave
        /// no spacing around it.
        /// </summary>
        private static W.Drawing NewInlineDrawing(string relationshipId, uint id, long cx, long cy)
        {
            return new W.Drawing(
                new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.DocProperties { Id = id, Name = "Image " + id },
                    new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                    new A.Graphic(
                        new A.GraphicData(
                            new PIC.Picture(
                                new PIC.NonVisualPictureProperties(
                                    new PIC.NonVisualDrawingProperties { Id = id, Name = "image" + id + ".png" },
                                    new PIC.NonVisualPictureDrawingProperties()),
                                new PIC.BlipFill(
                                    new A.Blip { Embed = relationshipId },
                                    new A.Stretch(new A.FillRectangle())),
                                new PIC.ShapeProperties(
                                    new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy }),
                                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }))
                        ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                ) { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }

        private void button_export_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while writing, such as an unreadable image or folder, is caught and
                // shown with its message, and the form stays open.
                string file = ExportReport();
                MessageBox.Show(Properties.Resources.export_complete + "\n" + Properties.Resources.export_to + " " + file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.export_failed + "\n" + ex.Message);
            }
        }

        private void button_add_images_Click(object sender, EventArgs e)
        {
            // A new picker is made on every click, registered with ActivityMonitorControl and
            // given this form as its parent.
            mPicSelectedActivity = new PicSelectedActivity(this);
            ActivityMonitorControl.AddActivity(mPicSelectedActivity);
            SwitchToNextForm(mPicSelectedActivity);
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            SwitchToNextForm(mCallingForm);
        }

        public void SwitchToNextForm(Form nextForm)
        {
            // Cleared first, so a resume flag left from an earlier trip cannot cancel this hide.
            _resumefromchildform = false;
            // Stores this window's size, position and state for the next form's FormInitialize.
            InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

            // Going back shows the caller through ResumeFromChildForm; this form closes 500 ms
            // later in timer_Delay_Tick, after the caller has appeared.
            if (nextForm == mCallingForm)
            {
                (nextForm as IReturnToParentForm)?.ResumeFromChildForm();
                this.Invalidate();
                timer_Delay.Enabled = true;
                timer_Delay.Start();
                return;
            }

            (nextForm as PicSelectedActivity)?.FormInitialize();
            this.Invalidate();
            nextForm.Show();
            timer_Delay_no_close.Enabled = true;
            timer_Delay_no_close.Start();
        }

        public void ResumeFromChildForm()
        {
            // A disposed form cannot be shown again, so a resume after Close does nothing.
            if (IsDisposed)
            {
                return;
            }
            _resumefromchildform = true;
            // Cancels the pending hide started by the forward switch.
            timer_Delay_no_close.Stop();
            this.Show();
            this.Activate();
        }

        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // Stopped first so the close runs only once.
            timer_Delay.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();
            // A resume that arrived after this tick was queued has set the flag; clearing it here
            // and returning keeps the form visible.
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
                return;
            }
            Hide();
        }

        private void ExportGeneralPDFActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The app exits only when the close was not started by timer_Delay_Tick and is not
            // part of closing all activities, as when the user closes the window directly.
            if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
            {
                AppExit.RequestExit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds both timers, so disposing it also frees them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panel_top_bar;
        private Label pictureBox_icon_back;
        private Label label_title;
        private Button button_add_images;
        private Button button_export;
        private Label label_report;
        private TableLayoutPanel tableLayoutPanel_inputs;
        private TextBox textBox_note;
        private TextBox textBox_sign;
        private FlowLayoutPanel flowLayoutPanel_images;
        private Timer timer_Delay;
        private Timer timer_Delay_no_close;

        /// <summary>
        /// panel_top_bar is added to Controls last, so it docks first and spans the full width.
        /// label_report then takes the left side, tableLayoutPanel_inputs the top of what is left,
        /// and flowLayoutPanel_images fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.pictureBox_icon_back = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.button_add_images = new System.Windows.Forms.Button();
            this.button_export = new System.Windows.Forms.Button();
            this.label_report = new System.Windows.Forms.Label();
            this.tableLayoutPanel_inputs = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_note = new System.Windows.Forms.TextBox();
            this.textBox_sign = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel_images = new System.Windows.Forms.FlowLayoutPanel();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.panel_top_bar.Controls.Add(this.label_title);
            this.panel_top_bar.Controls.Add(this.button_add_images);
            this.panel_top_bar.Controls.Add(this.button_export);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_back);
            this.panel_top_bar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(1540, 80);
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox_icon_back.Font = new System.Drawing.Font("微軟正黑體", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.pictureBox_icon_back.ForeColor = System.Drawing.Color.White;
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(80, 80);
            this.pictureBox_icon_back.Text = "<";
            this.pictureBox_icon_back.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // label_title
            // 
            this.label_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Name = "label_title";
            this.label_title.Text = global::Ultrasound.Properties.Resources.export_report;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_add_images
            // 
            this.button_add_images.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_add_images.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_add_images.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_add_images.ForeColor = System.Drawing.Color.White;
            this.button_add_images.Name = "button_add_images";
            this.button_add_images.Size = new System.Drawing.Size(200, 80);
            this.button_add_images.Text = global::Ultrasound.Properties.Resources.save_image;
            this.button_add_images.Click += new System.EventHandler(this.button_add_images_Click);
            // 
            // button_export
            // 
            this.button_export.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_export.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_export.ForeColor = System.Drawing.Color.White;
            this.button_export.Name = "button_export";
            this.button_export.Size = new System.Drawing.Size(200, 80);
            this.button_export.Text = global::Ultrasound.Properties.Resources.export_report;
            this.button_export.Click += new System.EventHandler(this.button_export_Click);
            // 
            // label_report
            // 
            this.label_report.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_report.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_report.ForeColor = System.Drawing.Color.White;
            this.label_report.Name = "label_report";
            this.label_report.Padding = new System.Windows.Forms.Padding(20);
            this.label_report.Size = new System.Drawing.Size(520, 700);
            // 
            // tableLayoutPanel_inputs
            // 
            this.tableLayoutPanel_inputs.ColumnCount = 2;
            this.tableLayoutPanel_inputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_inputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel_inputs.Controls.Add(new System.Windows.Forms.Label { Text = global::Ultrasound.Properties.Resources.pdf_note, ForeColor = System.Drawing.Color.White, AutoSize = true }, 0, 0);
            this.tableLayoutPanel_inputs.Controls.Add(this.textBox_note, 1, 0);
            this.tableLayoutPanel_inputs.Controls.Add(new System.Windows.Forms.Label { Text = global::Ultrasound.Properties.Resources.pdf_sign, ForeColor = System.Drawing.Color.White, AutoSize = true }, 0, 1);
            this.tableLayoutPanel_inputs.Controls.Add(this.textBox_sign, 1, 1);
            this.tableLayoutPanel_inputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel_inputs.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.tableLayoutPanel_inputs.Name = "tableLayoutPanel_inputs";
            this.tableLayoutPanel_inputs.RowCount = 2;
            this.tableLayoutPanel_inputs.Size = new System.Drawing.Size(1000, 160);
            // 
            // textBox_note
            // 
            this.textBox_note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_note.Multiline = true;
            this.textBox_note.Name = "textBox_note";
            // 
            // textBox_sign
            // 
            this.textBox_sign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_sign.Name = "textBox_sign";
            // 
            // flowLayoutPanel_images
            // 
            this.flowLayoutPanel_images.AutoScroll = true;
            this.flowLayoutPanel_images.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_images.Name = "flowLayoutPanel_images";
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // ExportGeneralPDFActivity
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.ClientSize = new System.Drawing.Size(1540, 845);
            this.Controls.Add(this.flowLayoutPanel_images);
            this.Controls.Add(this.tableLayoutPanel_inputs);
            this.Controls.Add(this.label_report);
            this.Controls.Add(this.panel_top_bar);
            this.Name = "ExportGeneralPDFActivity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ExportGeneralPDFActivity";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportGeneralPDFActivity_FormClosed);
            this.panel_top_bar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
