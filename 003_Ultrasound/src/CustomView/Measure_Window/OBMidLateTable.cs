/*
 * A fixed-layout summary panel with two tables. The upper table is a four-column header of dates
 * and a gestational age. The lower grid has one row per measurement, with a value, an age and a
 * due-date cell, plus a block for AUA age and EFW. InitialLayout must run after the control has
 * its final Width and Height, because it sizes both tables from them, then sets fonts and
 * localized titles and finally colors the value cells. Other code writes the public labels
 * directly, and OBMidLateTableValueReset puts them all back to placeholders. The four header value
 * panels draw their borders from the shared borderColor and borderWidth fields.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure_Window
{
    public partial class OBMidLateTable : UserControl
    {
        /// <summary>
        /// Shared by all four header Paint handlers, so changing either one restyles every bordered
        /// header cell at its next repaint.
        /// </summary>
        Color borderColor = Color.White;
        int borderWidth = 3;
        public OBMidLateTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both fonts are in pixels, scaled from the button font and divided by the DPI factor. For
        /// example, a size of 20 with DPI_scale 1.25 gives 20*1.4/1.25 = 22.4 px content text and
        /// 20*1.7/1.25 = 27.2 px title text.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            var font_content = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.4 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            var font_title = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.7 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));

            label_title.Font = font_title;
            label_title.Text = Properties.Resources.ob_fetal_age_summary;
            // Font and text are set first so the auto-sized title already has its new size here.
            // The title is centered horizontally, and its vertical middle sits at Height/20. For
            // example, Width 1037, Height 714 and a 268x35 label give X = 518-134 = 384 and Y =
            // 35-17 = 18.
            label_title.Location = new Point(this.Width / 2 - label_title.Width / 2, this.Height / 20 - label_title.Height / 2);

            // The header gets 2/17 of the height and the grid below gets 14/17, leaving about 1/17
            // above for the title. Multiplying before dividing keeps integer truncation small: for
            // Height 700, 700*14/17 = 576, whereas 700/17*14 = 574.
            tableLayoutPanel_subtitle.Size = new Size(this.Width, this.Height * 2 / 17);
            // Because the table is exactly as wide as the control, X works out to 0. Y starts at
            // the bottom edge of the title, so the title must be placed first.
            tableLayoutPanel_subtitle.Location = new Point(this.Width / 2 - tableLayoutPanel_subtitle.Width / 2, label_title.Location.Y + label_title.Height);

            label_LMP.Font = font_content;
            label_LMP.Text = Properties.Resources.ob_lmp_title;

            label_DOC.Font = font_content;
            label_DOC.Text = Properties.Resources.ob_doc_title;

            label_EDD.Font = font_content;
            label_EDD.Text = Properties.Resources.ob_edd_title;

            label_GA_EDD.Font = font_content;
            label_GA_EDD.Text = Properties.Resources.ob_ga_title;

            label_LMP_val.Font = font_content;
            // Replaces the designer's date text with the localized placeholder; the same happens
            // for DOC and EDD below.
            label_LMP_val.Text = Properties.Resources.ob_date_from;

            label_DOC_val.Font = font_content;
            label_DOC_val.Text = Properties.Resources.ob_date_from;

            label_EDD_val.Font = font_content;
            label_EDD_val.Text = Properties.Resources.ob_date_from;

            // Only the font changes here; the text stays at whatever was last written, initially
            // "---".
            label_GA_EDD_val.Font = font_content;

            tableLayoutPanel_measurements.Size = new Size(this.Width, this.Height * 14/ 17);
            // Stacked directly under the header table, so this depends on the header's size and
            // location being set above.
            tableLayoutPanel_measurements.Location = new Point(this.Width / 2 - tableLayoutPanel_measurements.Width / 2, tableLayoutPanel_subtitle.Location.Y + tableLayoutPanel_subtitle.Height);

            // The Value column heading keeps the text set in the designer; only its font is
            // replaced here, and the same applies to the second heading row below.
            label_green_Value_1_title.Font = font_content;
            
            label_green_GA_1_title.Font = font_content;
            // Both GA heading rows share one localized string, and both EDD heading rows reuse the
            // header's EDD title.
            label_green_GA_1_title.Text = Properties.Resources.ob_fetal_age;

            label_green_EDD_1_title.Font = font_content;
            label_green_EDD_1_title.Text = Properties.Resources.ob_edd_title;

            label_AC.Font = font_content;
            label_AC.Text = Properties.Resources.ob_ac_title;

            label_AC_Value.Font = font_content;

            label_AC_GA.Font = font_content;

            label_AC_EDD.Font = font_content;
            
            label_HC.Font = font_content;
            label_HC.Text = Properties.Resources.ob_hc_title;

            label_HC_Value.Font = font_content;

            label_HC_GA.Font = font_content;

            label_HC_EDD.Font = font_content;

            label_BPD.Font = font_content;
            label_BPD.Text = Properties.Resources.ob_bpd_title;

            label_BPD_Value.Font = font_content;

            label_BPD_GA.Font = font_content;

            label_BPD_EDD.Font = font_content;

            label_FL.Font = font_content;
            label_FL.Text = Properties.Resources.ob_fl_title;

            label_FL_Value.Font = font_content;

            label_FL_GA.Font = font_content;

            label_FL_EDD.Font = font_content;

            // AUA and EFW headings sit under the fourth measurement row, in the GA and EDD
            // columns.
            label_GA_AUA.Font = font_content;
            label_GA_AUA.Text = Properties.Resources.ob_aua;

            label_green_EFW_title.Font = font_content;
            label_green_EFW_title.Text = Properties.Resources.ob_weight;

            label_GA_AUA_Value.Font = font_content;

            label_EFW_Value.Font = font_content;

            label_green_Value_2_title.Font = font_content;

            label_green_GA_2_title.Font = font_content;
            label_green_GA_2_title.Text = Properties.Resources.ob_fetal_age;

            label_green_EDD_2_title.Font = font_content;
            label_green_EDD_2_title.Text = Properties.Resources.ob_edd_title;

            label_TCD.Font = font_content;
            label_TCD.Text = Properties.Resources.ob_tcd;

            label_TCD_Value.Font = font_content;

            label_TCD_GA.Font = font_content;

            label_TCD_EDD.Font = font_content;

            label_TL.Font = font_content;
            label_TL.Text = Properties.Resources.ob_tl;

            label_TL_Value.Font = font_content;

            label_TL_GA.Font = font_content;

            label_TL_EDD.Font = font_content;

            label_FIB.Font = font_content;
            label_FIB.Text = Properties.Resources.ob_fib;

            label_FIB_Value.Font = font_content;

            label_FIB_GA.Font = font_content;

            label_FIB_EDD.Font = font_content;

            label_HL.Font = font_content;
            label_HL.Text = Properties.Resources.ob_hl;

            label_HL_Value.Font = font_content;

            label_HL_GA.Font = font_content;

            label_HL_EDD.Font = font_content;

            label_RAD.Font = font_content;
            label_RAD.Text = Properties.Resources.ob_rad;

            label_RAD_Value.Font = font_content;

            label_RAD_GA.Font = font_content;

            label_RAD_EDD.Font = font_content;

            label_UL.Font = font_content;
            label_UL.Text = Properties.Resources.ob_ul;

            label_UL_Value.Font = font_content;

            label_UL_GA.Font = font_content;

            label_UL_EDD.Font = font_content;

            // Runs last so that the coloring reflects whatever value texts the labels hold when
            // layout happens.
            SetLabelsForeColor();
        }

        /// <summary>
        /// Colors only the ten measurement Value labels. The GA, EDD, AUA and EFW cells keep their
        /// designer color. The test is an exact string match with "---", so any other text, even
        /// "---" with a trailing space, turns lime green. Within this code it is called only from
        /// InitialLayout.
        /// </summary>
        void SetLabelsForeColor()
        {
            if (label_AC_Value.Text == "---")
            {
                label_AC_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_AC_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_HC_Value.Text == "---")
            {
                label_HC_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_HC_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_BPD_Value.Text == "---")
            {
                label_BPD_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_BPD_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_FL_Value.Text == "---")
            {
                label_FL_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_FL_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_TCD_Value.Text == "---")
            {
                label_TCD_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_TCD_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_TL_Value.Text == "---")
            {
                label_TL_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_TL_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_FIB_Value.Text == "---")
            {
                label_FIB_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_FIB_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_HL_Value.Text == "---")
            {
                label_HL_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_HL_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_RAD_Value.Text == "---")
            {
                label_RAD_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_RAD_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }

            if (label_UL_Value.Text == "---")
            {
                label_UL_Value.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_UL_Value.ForeColor = LibManager.DALVOVIKColors.LimeGreen;
            }
        }

        /// <summary>
        /// Returns every data cell to its placeholder: the three header dates get the localized
        /// date placeholder and everything else gets "---". Title labels are left alone. Only text
        /// changes here; foreground colors keep whatever SetLabelsForeColor last chose until it
        /// runs again.
        /// </summary>
        public void OBMidLateTableValueReset()
        {
            label_LMP_val.Text = Properties.Resources.ob_date_from;
            label_DOC_val.Text = Properties.Resources.ob_date_from;
            label_EDD_val.Text = Properties.Resources.ob_date_from;
            label_GA_EDD_val.Text = String.Concat("---");
            label_AC_Value.Text = "---";
            label_AC_GA.Text = "---";
            label_AC_EDD.Text = "---";
            label_HC_Value.Text = "---";
            label_HC_GA.Text = "---";
            label_HC_EDD.Text = "---";
            label_BPD_Value.Text = "---";
            label_BPD_GA.Text = "---";
            label_BPD_EDD.Text = "---";
            label_FL_Value.Text = "---";
            label_FL_GA.Text = "---";
            label_FL_EDD.Text = "---";
            label_GA_AUA_Value.Text = "---";
            label_EFW_Value.Text = "---";
            label_TCD_Value.Text = "---";
            label_TCD_GA.Text = "---";
            label_TCD_EDD.Text = "---";
            label_TL_Value.Text = "---";
            label_TL_GA.Text = "---";
            label_TL_EDD.Text = "---";
            label_FIB_Value.Text = "---";
            label_FIB_GA.Text = "---";
            label_FIB_EDD.Text = "---";
            label_HL_Value.Text = "---";
            label_HL_GA.Text = "---";
            label_HL_EDD.Text = "---";
            label_RAD_Value.Text = "---";
            label_RAD_GA.Text = "---";
            label_RAD_EDD.Text = "---";
            label_UL_Value.Text = "---";
            label_UL_GA.Text = "---";
            label_UL_EDD.Text = "---";
        }

        /// <summary>
        /// Draws a solid border of borderWidth pixels on all four sides, inside the panel's client
        /// area. This is the only header cell decoration. The value label docked over the panel has
        /// a transparent background, so the border shows around its text.
        /// </summary>
        private void panel_gray_LMP_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_gray_LMP.ClientRectangle,
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // left
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // top
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // right
                            borderColor, borderWidth, ButtonBorderStyle.Solid);// bottom
        }

        /// <summary>
        /// Same border drawing for the DOC value cell; keep all four handlers in step when changing
        /// the style.
        /// </summary>
        private void panel_gray_DOC_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_gray_DOC.ClientRectangle,
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // left
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // top
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // right
                            borderColor, borderWidth, ButtonBorderStyle.Solid);// bottom
        }

        /// <summary>
        /// Same border drawing for the EDD value cell.
        /// </summary>
        private void panel_gray_EDD_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_gray_EDD.ClientRectangle,
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // left
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // top
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // right
                            borderColor, borderWidth, ButtonBorderStyle.Solid);// bottom
        }

        /// <summary>
        /// Same border drawing for the header's gestational age cell, which is initialized to "---"
        /// rather than a date.
        /// </summary>
        private void panel_gray_GA_EDD_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_gray_GA_EDD.ClientRectangle,
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // left
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // top
                            borderColor, borderWidth, ButtonBorderStyle.Solid, // right
                            borderColor, borderWidth, ButtonBorderStyle.Solid);// bottom
        }
    }
}
