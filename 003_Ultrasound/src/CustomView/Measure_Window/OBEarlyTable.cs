/*
 * A WinForms user control that shows an early-pregnancy summary grid: a title, a row of four date
 * and age cells under column headers, a green header row, CRL and GS rows each with value, GA and
 * EDD cells, and a GA (AUA) cell below them. InitializeComponent builds every panel and label at
 * fixed designer pixel positions for a 981x602 control. InitialLayout then resizes and repositions
 * them as fractions of the control's current Width and Height, rescales the fonts and recolours
 * two value labels. Callers write results straight into the public labels, and
 * OBEarlyTableValueReset puts the placeholders back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure_Window
{
    /// <summary>
    /// Value labels are public fields, so owners set their Text directly; this class does no date
    /// or age arithmetic itself.
    /// </summary>
    public class OBEarlyTable : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Each panel hosts at most one label: the panel gives the cell its background colour and
        /// size, and the label supplies the text.
        /// </summary>
        private Panel panel_gray_GA_AUA;
        public Label label_GA_AUA_val;
        private Panel panel_green_GA_AUA;
        public Label label_GA_AUA;
        private Panel panel_gray_GS_EDD;
        public Label label_GS_EDD;
        private Panel panel_gray_CRL_EDD;
        public Label label_CRL_EDD;
        private Panel panel_gray_GS_GA;
        public Label label_GS_GA;
        private Panel panel_gray_CRL_GA;
        public Label label_CRL_GA;
        private Panel panel_gray_GS_Value;
        public Label label_GS_val;
        private Panel panel_gray_CRL_Value;
        public Label label_CRL_val;
        private Panel panel_gray_GS;
        public Label label_GS;
        private Panel panel_gray_CRL;
        public Label label_CRL;
        private Panel panel_green_EDD;
        public Label label_green_EDD_title;
        private Panel panel_green_GA;
        public Label label_green_GA_title;
        private Panel panel_green_untitle;
        private Panel panel_gray_GA_EDD;
        public Label label_GA_EDD_val;
        private Panel panel_gray_EDD;
        public Label label_EDD_val;
        private Panel panel_gray_DOC;
        public Label label_DOC_val;
        /// <summary>
        /// The title and the four column headers sit directly on the control rather than inside
        /// panels, and they stay private.
        /// </summary>
        private Label label_title;
        private Label label_GA_EDD;
        private Label label_EDD;
        private Label label_DOC;
        private Label label_LMP;
        private Panel panel_green_Value;
        public Label label_green_Value_title;
        private Panel panel_gray_LMP;
        public Label label_LMP_val;

        /// <summary>
        /// Shared by the four border Paint handlers, so changing them restyles all four top-row
        /// cells at once.
        /// </summary>
        private Color borderColor = Color.White;
        private int borderWidth = 3;

        public OBEarlyTable()
        {
            // Creates every child control; until this runs the fields are null, so InitialLayout
            // and OBEarlyTableValueReset must not be called earlier.
            InitializeComponent();
        }

        //初始化布局
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // Sizes are in pixels and scale with the given font; e.g. a 20-unit font with
            // DPI_scale 1.25 gives 20*1.3/1.25 = 20.8 px table text and 20*1.8/1.25 = 28.8 px
            // title text.
            Font tableFont = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.3 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font titleFont = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.8 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            label_title.Font = titleFont;
            // Centring uses the label's width at this moment, after the new font is set; x =
            // Width/2 - label width/2, y centred on the first sixteenth band.
            label_title.Location = new Point(this.Width / 2 - label_title.Width / 2, this.Height / 16 - label_title.Height / 2);

            label_LMP.Font = tableFont;
            // The upper grid uses four equal columns centred at 1/8, 3/8, 5/8 and 7/8 of Width,
            // and rows Height/8 tall centred at odd sixteenths; with Height 602 this header row
            // centres at 602*3/16 = 112 by integer division.
            label_LMP.Location = new Point(this.Width / 8 - label_LMP.Width / 2, this.Height * 3 / 16 - label_LMP.Height / 2);
            label_DOC.Font = tableFont;
            label_DOC.Location = new Point(this.Width * 3 / 8 - label_DOC.Width / 2, this.Height * 3 / 16 - label_DOC.Height / 2);
            label_EDD.Font = tableFont;
            label_EDD.Location = new Point(this.Width * 5 / 8 - label_EDD.Width / 2, this.Height * 3 / 16 - label_EDD.Height / 2);
            label_GA_EDD.Font = tableFont;
            label_GA_EDD.Location = new Point(this.Width * 7 / 8 - label_GA_EDD.Width / 2, this.Height * 3 / 16 - label_GA_EDD.Height / 2);

            // Subtracting a hundredth of the width and an eightieth of the height leaves a gap
            // between cells; for 981x602 a cell is 245-9 = 236 by 75-7 = 68, placed at x = 122-118
            // = 4 and y = 188-34 = 154.
            panel_gray_LMP.Size = new Size(this.Width / 4 - this.Width / 100, this.Height / 8 - this.Height / 80);
            panel_gray_LMP.Location = new Point(this.Width / 8 - panel_gray_LMP.Width / 2, this.Height * 5 / 16 - panel_gray_LMP.Height / 2);
            label_LMP_val.Font = tableFont;
            // Label coordinates here are relative to its panel, not to the control, so the
            // centring math uses the panel's new size.
            label_LMP_val.Location = new Point(panel_gray_LMP.Width / 2 - label_LMP_val.Width / 2, panel_gray_LMP.Height / 2 - label_LMP_val.Height / 2);

            panel_gray_DOC.Size = new Size(this.Width / 4 - this.Width / 100, this.Height / 8 - this.Height / 80);
            panel_gray_DOC.Location = new Point(this.Width * 3 / 8 - panel_gray_DOC.Width / 2, this.Height * 5 / 16 - panel_gray_DOC.Height / 2);
            label_DOC_val.Font = tableFont;
            label_DOC_val.Location = new Point(panel_gray_DOC.Width / 2 - label_DOC_val.Width / 2, panel_gray_DOC.Height / 2 - label_DOC_val.Height / 2);

            panel_gray_EDD.Size = new Size(this.Width / 4 - this.Width / 100, this.Height / 8 - this.Height / 80);
            panel_gray_EDD.Location = new Point(this.Width * 5 / 8 - panel_gray_EDD.Width / 2, this.Height * 5 / 16 - panel_gray_EDD.Height / 2);
            label_EDD_val.Font = tableFont;
            label_EDD_val.Location = new Point(panel_gray_EDD.Width / 2 - label_EDD_val.Width / 2, panel_gray_EDD.Height / 2 - label_EDD_val.Height / 2);

            panel_gray_GA_EDD.Size = new Size(this.Width / 4 - this.Width / 100, this.Height / 8 - this.Height / 80);
            panel_gray_GA_EDD.Location = new Point(this.Width * 7 / 8 - panel_gray_GA_EDD.Width / 2, this.Height * 5 / 16 - panel_gray_GA_EDD.Height / 2);
            label_GA_EDD_val.Font = tableFont;
            label_GA_EDD_val.Location = new Point(panel_gray_GA_EDD.Width / 2 - label_GA_EDD_val.Width / 2, panel_gray_GA_EDD.Height / 2 - label_GA_EDD_val.Height / 2);

            // The lower grid switches to sevenths: the first column is one seventh wide and
            // centred at 1/14, the other three are two sevenths wide and centred at 4/14, 8/14 and
            // 12/14; for Width 981 that gives 140-6 = 134 and 280-6 = 274 pixel cells.
            panel_green_untitle.Size = new Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_green_untitle.Location = new Point(this.Width / 14 - panel_green_untitle.Width / 2, this.Height * 7 / 16 - panel_green_untitle.Height / 2);

            panel_green_Value.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_green_Value.Location = new Point(this.Width * 4 / 14 - panel_green_Value.Width / 2, this.Height * 7 / 16 - panel_green_Value.Height / 2);
            label_green_Value_title.Font = tableFont;
            label_green_Value_title.Location = new Point(panel_green_Value.Width / 2 - label_green_Value_title.Width / 2, panel_green_Value.Height / 2 - label_green_Value_title.Height / 2);

            panel_green_GA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_green_GA.Location = new Point(this.Width * 8 / 14 - panel_green_GA.Width / 2, this.Height * 7 / 16 - panel_green_GA.Height / 2);
            label_green_GA_title.Font = tableFont;
            label_green_GA_title.Location = new Point(panel_green_GA.Width / 2 - label_green_GA_title.Width / 2, panel_green_GA.Height / 2 - label_green_GA_title.Height / 2);

            panel_green_EDD.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_green_EDD.Location = new Point(this.Width * 12 / 14 - panel_green_EDD.Width / 2, this.Height * 7 / 16 - panel_green_EDD.Height / 2);
            label_green_EDD_title.Font = tableFont;
            label_green_EDD_title.Location = new Point(panel_green_EDD.Width / 2 - label_green_EDD_title.Width / 2, panel_green_EDD.Height / 2 - label_green_EDD_title.Height / 2);

            // The CRL row centres at 9/16 of the height and the GS row at 11/16, each using the
            // same four-column split as the green header row.
            panel_gray_CRL.Size = new Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_CRL.Location = new Point(this.Width / 14 - panel_gray_CRL.Width / 2, this.Height * 9 / 16 - panel_gray_CRL.Height / 2);
            label_CRL.Font = tableFont;
            label_CRL.Location = new Point(panel_gray_CRL.Width / 2 - label_CRL.Width / 2, panel_gray_CRL.Height / 2 - label_CRL.Height / 2);

            panel_gray_CRL_Value.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_CRL_Value.Location = new Point(this.Width * 4 / 14 - panel_gray_CRL_Value.Width / 2, this.Height * 9 / 16 - panel_gray_CRL_Value.Height / 2);
            label_CRL_val.Font = tableFont;
            label_CRL_val.Location = new Point(panel_gray_CRL_Value.Width / 2 - label_CRL_val.Width / 2, panel_gray_CRL_Value.Height / 2 - label_CRL_val.Height / 2);

            panel_gray_CRL_GA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_CRL_GA.Location = new Point(this.Width * 8 / 14 - panel_gray_CRL_GA.Width / 2, this.Height * 9 / 16 - panel_gray_CRL_GA.Height / 2);
            label_CRL_GA.Font = tableFont;
            label_CRL_GA.Location = new Point(panel_gray_CRL_GA.Width / 2 - label_CRL_GA.Width / 2, panel_gray_CRL_GA.Height / 2 - label_CRL_GA.Height / 2);

            panel_gray_CRL_EDD.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_CRL_EDD.Location = new Point(this.Width * 12 / 14 - panel_gray_CRL_EDD.Width / 2, this.Height * 9 / 16 - panel_gray_CRL_EDD.Height / 2);
            label_CRL_EDD.Font = tableFont;
            label_CRL_EDD.Location = new Point(panel_gray_CRL_EDD.Width / 2 - label_CRL_EDD.Width / 2, panel_gray_CRL_EDD.Height / 2 - label_CRL_EDD.Height / 2);

            panel_gray_GS.Size = new Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_GS.Location = new Point(this.Width / 14 - panel_gray_GS.Width / 2, this.Height * 11 / 16 - panel_gray_GS.Height / 2);
            label_GS.Font = tableFont;
            label_GS.Location = new Point(panel_gray_GS.Width / 2 - label_GS.Width / 2, panel_gray_GS.Height / 2 - label_GS.Height / 2);

            panel_gray_GS_Value.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_GS_Value.Location = new Point(this.Width * 4 / 14 - panel_gray_GS_Value.Width / 2, this.Height * 11 / 16 - panel_gray_GS_Value.Height / 2);
            label_GS_val.Font = tableFont;
            label_GS_val.Location = new Point(panel_gray_GS_Value.Width / 2 - label_GS_val.Width / 2, panel_gray_GS_Value.Height / 2 - label_GS_val.Height / 2);

            panel_gray_GS_GA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_GS_GA.Location = new Point(this.Width * 8 / 14 - panel_gray_GS_GA.Width / 2, this.Height * 11 / 16 - panel_gray_GS_GA.Height / 2);
            label_GS_GA.Font = tableFont;
            label_GS_GA.Location = new Point(panel_gray_GS_GA.Width / 2 - label_GS_GA.Width / 2, panel_gray_GS_GA.Height / 2 - label_GS_GA.Height / 2);

            panel_gray_GS_EDD.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_GS_EDD.Location = new Point(this.Width * 12 / 14 - panel_gray_GS_EDD.Width / 2, this.Height * 11 / 16 - panel_gray_GS_EDD.Height / 2);
            label_GS_EDD.Font = tableFont;
            label_GS_EDD.Location = new Point(panel_gray_GS_EDD.Width / 2 - label_GS_EDD.Width / 2, panel_gray_GS_EDD.Height / 2 - label_GS_EDD.Height / 2);

            // GA (AUA) occupies only the third column, with its header at 13/16 and its value at
            // 15/16, the bottom band.
            panel_green_GA_AUA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_green_GA_AUA.Location = new Point(this.Width * 8 / 14 - panel_green_GA_AUA.Width / 2, this.Height * 13 / 16 - panel_green_GA_AUA.Height / 2);
            label_GA_AUA.Font = tableFont;
            label_GA_AUA.Location = new Point(panel_green_GA_AUA.Width / 2 - label_GA_AUA.Width / 2, panel_green_GA_AUA.Height / 2 - label_GA_AUA.Height / 2);

            panel_gray_GA_AUA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 80);
            panel_gray_GA_AUA.Location = new Point(this.Width * 8 / 14 - panel_gray_GA_AUA.Width / 2, this.Height * 15 / 16 - panel_gray_GA_AUA.Height / 2);
            label_GA_AUA_val.Font = tableFont;
            label_GA_AUA_val.Location = new Point(panel_gray_GA_AUA.Width / 2 - label_GA_AUA_val.Width / 2, panel_gray_GA_AUA.Height / 2 - label_GA_AUA_val.Height / 2);

            // Runs last so the colours match whatever text the value labels hold when layout is
            // applied.
            SetLabelsForeColor();
        }

        /// <summary>
        /// Colour follows text only when this runs, and within this control that happens only at
        /// the end of InitialLayout. Only the CRL and GS value labels are recoloured; every other
        /// label keeps its designer colour.
        /// </summary>
        private void SetLabelsForeColor()
        {
            // An exact match with "---" shows the placeholder in Gainsboro; any other text,
            // including an empty string, counts as a value and turns bright green.
            if (label_CRL_val.Text == "---")
                label_CRL_val.ForeColor = Color.Gainsboro;
            else
                label_CRL_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");

            if (label_GS_val.Text == "---")
                label_GS_val.ForeColor = Color.Gainsboro;
            else
                label_GS_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
        }

        /// <summary>
        /// Restores placeholder text only; fonts, positions and colours are left unchanged, so a
        /// CRL or GS value label that was green stays green until InitialLayout runs again.
        /// </summary>
        public void OBEarlyTableValueReset()
        {
            // The three date cells reset to a localised resource string rather than "---"; their
            // designer text is "mm/dd/yyyy".
            label_LMP_val.Text = Properties.Resources.ob_date_from;
            label_DOC_val.Text = Properties.Resources.ob_date_from;
            label_EDD_val.Text = Properties.Resources.ob_date_from;
            label_GA_EDD_val.Text = "---";
            label_CRL_val.Text = "---";
            label_CRL_GA.Text = "---";
            label_CRL_EDD.Text = "---";
            label_GS_val.Text = "---";
            label_GS_GA.Text = "---";
            label_GS_EDD.Text = "---";
            label_GA_AUA_val.Text = "---";
        }

        /// <summary>
        /// Draws a solid border of borderWidth pixels in borderColor along all four edges inside
        /// the panel's client area. Only the four top-row panels have handlers like this attached
        /// in InitializeComponent, so the other cells have no border.
        /// </summary>
        private void panel_gray_LMP_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_LMP.ClientRectangle,
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Left
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Top
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Right
                borderColor, borderWidth, ButtonBorderStyle.Solid); // Bottom
        }

        /// <summary>
        /// Same border drawing as the LMP cell, for the DOC cell.
        /// </summary>
        private void panel_gray_DOC_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_DOC.ClientRectangle,
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Left
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Top
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Right
                borderColor, borderWidth, ButtonBorderStyle.Solid); // Bottom
        }

        /// <summary>
        /// Same border drawing, for the EDD cell.
        /// </summary>
        private void panel_gray_EDD_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_EDD.ClientRectangle,
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Left
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Top
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Right
                borderColor, borderWidth, ButtonBorderStyle.Solid); // Bottom
        }

        /// <summary>
        /// Same border drawing, for the GA (EDD) cell; each handler names its own panel rather than
        /// using sender.
        /// </summary>
        private void panel_gray_GA_EDD_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_GA_EDD.ClientRectangle,
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Left
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Top
                borderColor, borderWidth, ButtonBorderStyle.Solid, // Right
                borderColor, borderWidth, ButtonBorderStyle.Solid); // Bottom
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base
        /// UserControl release the child controls it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on every panel and on the control while properties are set and
        /// children are added, then resumed; PerformLayout follows for the panels whose labels are
        /// AutoSize. Value labels are docked to fill their panels with centred text and start as
        /// "---" or "mm/dd/yyyy". All pixel positions here are replaced once InitialLayout runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_gray_GA_AUA = new Panel();
            this.label_GA_AUA_val = new Label();
            this.panel_green_GA_AUA = new Panel();
            this.label_GA_AUA = new Label();
            this.panel_gray_GS_EDD = new Panel();
            this.label_GS_EDD = new Label();
            this.panel_gray_CRL_EDD = new Panel();
            this.label_CRL_EDD = new Label();
            this.panel_gray_GS_GA = new Panel();
            this.label_GS_GA = new Label();
            this.panel_gray_CRL_GA = new Panel();
            this.label_CRL_GA = new Label();
            this.panel_gray_GS_Value = new Panel();
            this.label_GS_val = new Label();
            this.panel_gray_CRL_Value = new Panel();
            this.label_CRL_val = new Label();
            this.panel_gray_GS = new Panel();
            this.label_GS = new Label();
            this.panel_gray_CRL = new Panel();
            this.label_CRL = new Label();
            this.panel_green_EDD = new Panel();
            this.label_green_EDD_title = new Label();
            this.panel_green_GA = new Panel();
            this.label_green_GA_title = new Label();
            this.panel_green_untitle = new Panel();
            this.panel_gray_GA_EDD = new Panel();
            this.label_GA_EDD_val = new Label();
            this.panel_gray_EDD = new Panel();
            this.label_EDD_val = new Label();
            this.panel_gray_DOC = new Panel();
            this.label_DOC_val = new Label();
            this.label_title = new Label();
            this.label_GA_EDD = new Label();
            this.label_EDD = new Label();
            this.label_DOC = new Label();
            this.label_LMP = new Label();
            this.panel_green_Value = new Panel();
            this.label_green_Value_title = new Label();
            this.panel_gray_LMP = new Panel();
            this.label_LMP_val = new Label();
            this.panel_gray_GA_AUA.SuspendLayout();
            this.panel_green_GA_AUA.SuspendLayout();
            this.panel_gray_GS_EDD.SuspendLayout();
            this.panel_gray_CRL_EDD.SuspendLayout();
            this.panel_gray_GS_GA.SuspendLayout();
            this.panel_gray_CRL_GA.SuspendLayout();
            this.panel_gray_GS_Value.SuspendLayout();
            this.panel_gray_CRL_Value.SuspendLayout();
            this.panel_gray_GS.SuspendLayout();
            this.panel_gray_CRL.SuspendLayout();
            this.panel_green_EDD.SuspendLayout();
            this.panel_green_GA.SuspendLayout();
            this.panel_gray_GA_EDD.SuspendLayout();
            this.panel_gray_EDD.SuspendLayout();
            this.panel_gray_DOC.SuspendLayout();
            this.panel_green_Value.SuspendLayout();
            this.panel_gray_LMP.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_gray_GA_AUA
            // 
            this.panel_gray_GA_AUA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GA_AUA.Controls.Add(this.label_GA_AUA_val);
            this.panel_gray_GA_AUA.Location = new Point(446, 516);
            this.panel_gray_GA_AUA.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_GA_AUA.Name = "panel_gray_GA_AUA";
            this.panel_gray_GA_AUA.Size = new Size(269, 73);
            this.panel_gray_GA_AUA.TabIndex = 62;
            // 
            // label_GA_AUA_val
            // 
            this.label_GA_AUA_val.Dock = DockStyle.Fill;
            this.label_GA_AUA_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GA_AUA_val.ForeColor = Color.Gainsboro;
            this.label_GA_AUA_val.Location = new Point(0, 0);
            this.label_GA_AUA_val.Name = "label_GA_AUA_val";
            this.label_GA_AUA_val.Size = new Size(269, 73);
            this.label_GA_AUA_val.TabIndex = 8;
            this.label_GA_AUA_val.Text = "---";
            this.label_GA_AUA_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA_AUA
            // 
            this.panel_green_GA_AUA.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_GA_AUA.Controls.Add(this.label_GA_AUA);
            this.panel_green_GA_AUA.Location = new Point(446, 436);
            this.panel_green_GA_AUA.Margin = new Padding(3, 4, 3, 4);
            this.panel_green_GA_AUA.Name = "panel_green_GA_AUA";
            this.panel_green_GA_AUA.Size = new Size(269, 73);
            this.panel_green_GA_AUA.TabIndex = 49;
            // 
            // label_GA_AUA
            // 
            this.label_GA_AUA.AutoSize = true;
            this.label_GA_AUA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GA_AUA.ForeColor = Color.Gainsboro;
            this.label_GA_AUA.Location = new Point(61, 12);
            this.label_GA_AUA.Name = "label_GA_AUA";
            this.label_GA_AUA.Size = new Size(164, 40);
            this.label_GA_AUA.TabIndex = 10;
            this.label_GA_AUA.Text = "GA (AUA)";
            // 
            // panel_gray_GS_EDD
            // 
            this.panel_gray_GS_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GS_EDD.Controls.Add(this.label_GS_EDD);
            this.panel_gray_GS_EDD.Location = new Point(721, 353);
            this.panel_gray_GS_EDD.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_GS_EDD.Name = "panel_gray_GS_EDD";
            this.panel_gray_GS_EDD.Size = new Size(252, 73);
            this.panel_gray_GS_EDD.TabIndex = 68;
            // 
            // label_GS_EDD
            // 
            this.label_GS_EDD.Dock = DockStyle.Fill;
            this.label_GS_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GS_EDD.ForeColor = Color.Gainsboro;
            this.label_GS_EDD.Location = new Point(0, 0);
            this.label_GS_EDD.Name = "label_GS_EDD";
            this.label_GS_EDD.Size = new Size(252, 73);
            this.label_GS_EDD.TabIndex = 8;
            this.label_GS_EDD.Text = "---";
            this.label_GS_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL_EDD
            // 
            this.panel_gray_CRL_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_CRL_EDD.Controls.Add(this.label_CRL_EDD);
            this.panel_gray_CRL_EDD.Location = new Point(721, 272);
            this.panel_gray_CRL_EDD.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_CRL_EDD.Name = "panel_gray_CRL_EDD";
            this.panel_gray_CRL_EDD.Size = new Size(252, 73);
            this.panel_gray_CRL_EDD.TabIndex = 61;
            // 
            // label_CRL_EDD
            // 
            this.label_CRL_EDD.Dock = DockStyle.Fill;
            this.label_CRL_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_CRL_EDD.ForeColor = Color.Gainsboro;
            this.label_CRL_EDD.Location = new Point(0, 0);
            this.label_CRL_EDD.Name = "label_CRL_EDD";
            this.label_CRL_EDD.Size = new Size(252, 73);
            this.label_CRL_EDD.TabIndex = 8;
            this.label_CRL_EDD.Text = "---";
            this.label_CRL_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS_GA
            // 
            this.panel_gray_GS_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GS_GA.Controls.Add(this.label_GS_GA);
            this.panel_gray_GS_GA.Location = new Point(446, 353);
            this.panel_gray_GS_GA.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_GS_GA.Name = "panel_gray_GS_GA";
            this.panel_gray_GS_GA.Size = new Size(269, 73);
            this.panel_gray_GS_GA.TabIndex = 65;
            // 
            // label_GS_GA
            // 
            this.label_GS_GA.Dock = DockStyle.Fill;
            this.label_GS_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GS_GA.ForeColor = Color.Gainsboro;
            this.label_GS_GA.Location = new Point(0, 0);
            this.label_GS_GA.Name = "label_GS_GA";
            this.label_GS_GA.Size = new Size(269, 73);
            this.label_GS_GA.TabIndex = 8;
            this.label_GS_GA.Text = "---";
            this.label_GS_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL_GA
            // 
            this.panel_gray_CRL_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_CRL_GA.Controls.Add(this.label_CRL_GA);
            this.panel_gray_CRL_GA.Location = new Point(446, 272);
            this.panel_gray_CRL_GA.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_CRL_GA.Name = "panel_gray_CRL_GA";
            this.panel_gray_CRL_GA.Size = new Size(269, 73);
            this.panel_gray_CRL_GA.TabIndex = 59;
            // 
            // label_CRL_GA
            // 
            this.label_CRL_GA.Dock = DockStyle.Fill;
            this.label_CRL_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_CRL_GA.ForeColor = Color.Gainsboro;
            this.label_CRL_GA.Location = new Point(0, 0);
            this.label_CRL_GA.Name = "label_CRL_GA";
            this.label_CRL_GA.Size = new Size(269, 73);
            this.label_CRL_GA.TabIndex = 8;
            this.label_CRL_GA.Text = "---";
            this.label_CRL_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS_Value
            // 
            this.panel_gray_GS_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GS_Value.Controls.Add(this.label_GS_val);
            this.panel_gray_GS_Value.Location = new Point(146, 353);
            this.panel_gray_GS_Value.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_GS_Value.Name = "panel_gray_GS_Value";
            this.panel_gray_GS_Value.Size = new Size(292, 73);
            this.panel_gray_GS_Value.TabIndex = 58;
            // 
            // label_GS_val
            // 
            this.label_GS_val.Dock = DockStyle.Fill;
            this.label_GS_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GS_val.ForeColor = Color.Gainsboro;
            this.label_GS_val.Location = new Point(0, 0);
            this.label_GS_val.Name = "label_GS_val";
            this.label_GS_val.Size = new Size(292, 73);
            this.label_GS_val.TabIndex = 8;
            this.label_GS_val.Text = "---";
            this.label_GS_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL_Value
            // 
            this.panel_gray_CRL_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_CRL_Value.Controls.Add(this.label_CRL_val);
            this.panel_gray_CRL_Value.Location = new Point(146, 272);
            this.panel_gray_CRL_Value.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_CRL_Value.Name = "panel_gray_CRL_Value";
            this.panel_gray_CRL_Value.Size = new Size(292, 73);
            this.panel_gray_CRL_Value.TabIndex = 57;
            // 
            // label_CRL_val
            // 
            this.label_CRL_val.Dock = DockStyle.Fill;
            this.label_CRL_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_CRL_val.ForeColor = Color.Gainsboro;
            this.label_CRL_val.Location = new Point(0, 0);
            this.label_CRL_val.Name = "label_CRL_val";
            this.label_CRL_val.Size = new Size(292, 73);
            this.label_CRL_val.TabIndex = 8;
            this.label_CRL_val.Text = "---";
            this.label_CRL_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS
            // 
            this.panel_gray_GS.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GS.Controls.Add(this.label_GS);
            this.panel_gray_GS.Location = new Point(14, 353);
            this.panel_gray_GS.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_GS.Name = "panel_gray_GS";
            this.panel_gray_GS.Size = new Size(126, 73);
            this.panel_gray_GS.TabIndex = 54;
            // 
            // label_GS
            // 
            this.label_GS.AutoSize = true;
            this.label_GS.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GS.ForeColor = Color.Gainsboro;
            this.label_GS.Location = new Point(30, 14);
            this.label_GS.Name = "label_GS";
            this.label_GS.Size = new Size(60, 40);
            this.label_GS.TabIndex = 8;
            this.label_GS.Text = "GS";
            // 
            // panel_gray_CRL
            // 
            this.panel_gray_CRL.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_CRL.Controls.Add(this.label_CRL);
            this.panel_gray_CRL.Location = new Point(14, 272);
            this.panel_gray_CRL.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_CRL.Name = "panel_gray_CRL";
            this.panel_gray_CRL.Size = new Size(126, 73);
            this.panel_gray_CRL.TabIndex = 53;
            // 
            // label_CRL
            // 
            this.label_CRL.AutoSize = true;
            this.label_CRL.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_CRL.ForeColor = Color.Gainsboro;
            this.label_CRL.Location = new Point(26, 16);
            this.label_CRL.Name = "label_CRL";
            this.label_CRL.Size = new Size(76, 40);
            this.label_CRL.TabIndex = 8;
            this.label_CRL.Text = "CRL";
            // 
            // panel_green_EDD
            // 
            this.panel_green_EDD.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_EDD.Controls.Add(this.label_green_EDD_title);
            this.panel_green_EDD.Location = new Point(721, 192);
            this.panel_green_EDD.Margin = new Padding(3, 4, 3, 4);
            this.panel_green_EDD.Name = "panel_green_EDD";
            this.panel_green_EDD.Size = new Size(252, 73);
            this.panel_green_EDD.TabIndex = 48;
            // 
            // label_green_EDD_title
            // 
            this.label_green_EDD_title.AutoSize = true;
            this.label_green_EDD_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_green_EDD_title.ForeColor = Color.Gainsboro;
            this.label_green_EDD_title.Location = new Point(92, 16);
            this.label_green_EDD_title.Name = "label_green_EDD_title";
            this.label_green_EDD_title.Size = new Size(85, 40);
            this.label_green_EDD_title.TabIndex = 10;
            this.label_green_EDD_title.Text = "EDD";
            // 
            // panel_green_GA
            // 
            this.panel_green_GA.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_GA.Controls.Add(this.label_green_GA_title);
            this.panel_green_GA.Location = new Point(446, 192);
            this.panel_green_GA.Margin = new Padding(3, 4, 3, 4);
            this.panel_green_GA.Name = "panel_green_GA";
            this.panel_green_GA.Size = new Size(269, 73);
            this.panel_green_GA.TabIndex = 47;
            // 
            // label_green_GA_title
            // 
            this.label_green_GA_title.AutoSize = true;
            this.label_green_GA_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_green_GA_title.ForeColor = Color.Gainsboro;
            this.label_green_GA_title.Location = new Point(98, 16);
            this.label_green_GA_title.Name = "label_green_GA_title";
            this.label_green_GA_title.Size = new Size(64, 40);
            this.label_green_GA_title.TabIndex = 10;
            this.label_green_GA_title.Text = "GA";
            // 
            // panel_green_untitle
            // 
            this.panel_green_untitle.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_untitle.Location = new Point(14, 192);
            this.panel_green_untitle.Margin = new Padding(3, 4, 3, 4);
            this.panel_green_untitle.Name = "panel_green_untitle";
            this.panel_green_untitle.Size = new Size(126, 73);
            this.panel_green_untitle.TabIndex = 46;
            // 
            // panel_gray_GA_EDD
            // 
            this.panel_gray_GA_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GA_EDD.Controls.Add(this.label_GA_EDD_val);
            this.panel_gray_GA_EDD.Location = new Point(750, 101);
            this.panel_gray_GA_EDD.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_GA_EDD.Name = "panel_gray_GA_EDD";
            this.panel_gray_GA_EDD.Size = new Size(223, 73);
            this.panel_gray_GA_EDD.TabIndex = 52;
            this.panel_gray_GA_EDD.Paint += new PaintEventHandler(this.panel_gray_GA_EDD_Paint);
            // 
            // label_GA_EDD_val
            // 
            this.label_GA_EDD_val.Dock = DockStyle.Fill;
            this.label_GA_EDD_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GA_EDD_val.ForeColor = Color.Gainsboro;
            this.label_GA_EDD_val.Location = new Point(0, 0);
            this.label_GA_EDD_val.Name = "label_GA_EDD_val";
            this.label_GA_EDD_val.Size = new Size(223, 73);
            this.label_GA_EDD_val.TabIndex = 8;
            this.label_GA_EDD_val.Text = "---";
            this.label_GA_EDD_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_EDD
            // 
            this.panel_gray_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_EDD.Controls.Add(this.label_EDD_val);
            this.panel_gray_EDD.Location = new Point(506, 101);
            this.panel_gray_EDD.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_EDD.Name = "panel_gray_EDD";
            this.panel_gray_EDD.Size = new Size(237, 73);
            this.panel_gray_EDD.TabIndex = 51;
            this.panel_gray_EDD.Paint += new PaintEventHandler(this.panel_gray_EDD_Paint);
            // 
            // label_EDD_val
            // 
            this.label_EDD_val.Dock = DockStyle.Fill;
            this.label_EDD_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_EDD_val.ForeColor = Color.Gainsboro;
            this.label_EDD_val.Location = new Point(0, 0);
            this.label_EDD_val.Name = "label_EDD_val";
            this.label_EDD_val.Size = new Size(237, 73);
            this.label_EDD_val.TabIndex = 8;
            this.label_EDD_val.Text = "mm/dd/yyyy";
            this.label_EDD_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_DOC
            // 
            this.panel_gray_DOC.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_DOC.Controls.Add(this.label_DOC_val);
            this.panel_gray_DOC.Location = new Point(262, 101);
            this.panel_gray_DOC.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_DOC.Name = "panel_gray_DOC";
            this.panel_gray_DOC.Size = new Size(237, 73);
            this.panel_gray_DOC.TabIndex = 50;
            this.panel_gray_DOC.Paint += new PaintEventHandler(this.panel_gray_DOC_Paint);
            // 
            // label_DOC_val
            // 
            this.label_DOC_val.Dock = DockStyle.Fill;
            this.label_DOC_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_DOC_val.ForeColor = Color.Gainsboro;
            this.label_DOC_val.Location = new Point(0, 0);
            this.label_DOC_val.Name = "label_DOC_val";
            this.label_DOC_val.Size = new Size(237, 73);
            this.label_DOC_val.TabIndex = 8;
            this.label_DOC_val.Text = "mm/dd/yyyy";
            this.label_DOC_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_title.ForeColor = Color.Gainsboro;
            this.label_title.Location = new Point(346, 6);
            this.label_title.Name = "label_title";
            this.label_title.Size = new Size(316, 40);
            this.label_title.TabIndex = 39;
            this.label_title.Text = "Fetal Age Summary";
            // 
            // label_GA_EDD
            // 
            this.label_GA_EDD.AutoSize = true;
            this.label_GA_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_GA_EDD.ForeColor = Color.Gainsboro;
            this.label_GA_EDD.Location = new Point(792, 49);
            this.label_GA_EDD.Name = "label_GA_EDD";
            this.label_GA_EDD.Size = new Size(162, 40);
            this.label_GA_EDD.TabIndex = 43;
            this.label_GA_EDD.Text = "GA (EDD)";
            // 
            // label_EDD
            // 
            this.label_EDD.AutoSize = true;
            this.label_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_EDD.ForeColor = Color.Gainsboro;
            this.label_EDD.Location = new Point(592, 48);
            this.label_EDD.Name = "label_EDD";
            this.label_EDD.Size = new Size(85, 40);
            this.label_EDD.TabIndex = 42;
            this.label_EDD.Text = "EDD";
            // 
            // label_DOC
            // 
            this.label_DOC.AutoSize = true;
            this.label_DOC.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_DOC.ForeColor = Color.Gainsboro;
            this.label_DOC.Location = new Point(343, 49);
            this.label_DOC.Name = "label_DOC";
            this.label_DOC.Size = new Size(89, 40);
            this.label_DOC.TabIndex = 41;
            this.label_DOC.Text = "DOC";
            // 
            // label_LMP
            // 
            this.label_LMP.AutoSize = true;
            this.label_LMP.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_LMP.ForeColor = Color.Gainsboro;
            this.label_LMP.Location = new Point(87, 48);
            this.label_LMP.Name = "label_LMP";
            this.label_LMP.Size = new Size(86, 40);
            this.label_LMP.TabIndex = 40;
            this.label_LMP.Text = "LMP";
            // 
            // panel_green_Value
            // 
            this.panel_green_Value.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_Value.Controls.Add(this.label_green_Value_title);
            this.panel_green_Value.Location = new Point(146, 192);
            this.panel_green_Value.Margin = new Padding(3, 4, 3, 4);
            this.panel_green_Value.Name = "panel_green_Value";
            this.panel_green_Value.Size = new Size(292, 73);
            this.panel_green_Value.TabIndex = 45;
            // 
            // label_green_Value_title
            // 
            this.label_green_Value_title.AutoSize = true;
            this.label_green_Value_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_green_Value_title.ForeColor = Color.Gainsboro;
            this.label_green_Value_title.Location = new Point(98, 16);
            this.label_green_Value_title.Name = "label_green_Value_title";
            this.label_green_Value_title.Size = new Size(104, 40);
            this.label_green_Value_title.TabIndex = 10;
            this.label_green_Value_title.Text = "Value";
            // 
            // panel_gray_LMP
            // 
            this.panel_gray_LMP.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_LMP.Controls.Add(this.label_LMP_val);
            this.panel_gray_LMP.Location = new Point(14, 101);
            this.panel_gray_LMP.Margin = new Padding(3, 4, 3, 4);
            this.panel_gray_LMP.Name = "panel_gray_LMP";
            this.panel_gray_LMP.Size = new Size(242, 73);
            this.panel_gray_LMP.TabIndex = 44;
            this.panel_gray_LMP.Paint += new PaintEventHandler(this.panel_gray_LMP_Paint);
            // 
            // label_LMP_val
            // 
            this.label_LMP_val.Dock = DockStyle.Fill;
            this.label_LMP_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 136);
            this.label_LMP_val.ForeColor = Color.Gainsboro;
            this.label_LMP_val.Location = new Point(0, 0);
            this.label_LMP_val.Name = "label_LMP_val";
            this.label_LMP_val.Size = new Size(242, 73);
            this.label_LMP_val.TabIndex = 8;
            this.label_LMP_val.Text = "mm/dd/yyyy";
            this.label_LMP_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // OBEarlyTable
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.panel_gray_GA_AUA);
            this.Controls.Add(this.panel_green_GA_AUA);
            this.Controls.Add(this.panel_gray_GS_EDD);
            this.Controls.Add(this.panel_gray_CRL_EDD);
            this.Controls.Add(this.panel_gray_GS_GA);
            this.Controls.Add(this.panel_gray_CRL_GA);
            this.Controls.Add(this.panel_gray_GS_Value);
            this.Controls.Add(this.panel_gray_CRL_Value);
            this.Controls.Add(this.panel_gray_GS);
            this.Controls.Add(this.panel_gray_CRL);
            this.Controls.Add(this.panel_green_EDD);
            this.Controls.Add(this.panel_green_GA);
            this.Controls.Add(this.panel_green_untitle);
            this.Controls.Add(this.panel_gray_GA_EDD);
            this.Controls.Add(this.panel_gray_EDD);
            this.Controls.Add(this.panel_gray_DOC);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.label_GA_EDD);
            this.Controls.Add(this.label_EDD);
            this.Controls.Add(this.label_DOC);
            this.Controls.Add(this.label_LMP);
            this.Controls.Add(this.panel_green_Value);
            this.Controls.Add(this.panel_gray_LMP);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "OBEarlyTable";
            this.Size = new Size(981, 602);
            this.panel_gray_GA_AUA.ResumeLayout(false);
            this.panel_green_GA_AUA.ResumeLayout(false);
            this.panel_green_GA_AUA.PerformLayout();
            this.panel_gray_GS_EDD.ResumeLayout(false);
            this.panel_gray_CRL_EDD.ResumeLayout(false);
            this.panel_gray_GS_GA.ResumeLayout(false);
            this.panel_gray_CRL_GA.ResumeLayout(false);
            this.panel_gray_GS_Value.ResumeLayout(false);
            this.panel_gray_CRL_Value.ResumeLayout(false);
            this.panel_gray_GS.ResumeLayout(false);
            this.panel_gray_GS.PerformLayout();
            this.panel_gray_CRL.ResumeLayout(false);
            this.panel_gray_CRL.PerformLayout();
            this.panel_green_EDD.ResumeLayout(false);
            this.panel_green_EDD.PerformLayout();
            this.panel_green_GA.ResumeLayout(false);
            this.panel_green_GA.PerformLayout();
            this.panel_gray_GA_EDD.ResumeLayout(false);
            this.panel_gray_EDD.ResumeLayout(false);
            this.panel_gray_DOC.ResumeLayout(false);
            this.panel_green_Value.ResumeLayout(false);
            this.panel_green_Value.PerformLayout();
            this.panel_gray_LMP.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
