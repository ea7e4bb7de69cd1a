/*
 * Shows a fetal-age summary table, with a Value/GA/EDD header row, rows for BPD and CRL, and a GA
 * (AUA) cell below them. InitialLayout scales the fonts from a reference font and DPI factor,
 * sizes the title and table from the control's current size, and then colors the value cells.
 * OBOvineTableValueReset puts every result cell back to the "---" placeholder.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Measure_Window {
    public partial class OBOvineTable : UserControl {
        public OBOvineTable() {
            InitializeComponent();
        }

        /// <summary>
        /// Font sizes are in pixels and divided by DPI_scale: a reference size of 12 with scale 1.5
        /// gives 10.4 and 14.4. Call this after the control has its final size, since every size
        /// below comes from Width and Height.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale) {
            var label_title_font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.3 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            var label_text_font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.8 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            label_title.Text = "Fetal Age Summary";
            label_title.Font = label_text_font;
            label_title.Size = new Size(this.Width * 9 / 10, this.Height / 10);
            // Integer math: with Width 1535 the title is 1381 wide, so x = (1535 - 1104) / 2 =
            // 215.
            label_title.Location = new Point((this.Width - label_title.Width * 8 / 10) / 2, (this.Height) / 40);

            label_green_Value_title.Text = "Value";
            label_green_Value_title.Font = label_text_font;

            label_green_GA_title.Text = "GA";
            label_green_GA_title.Font = label_text_font;

            label_green_EDD_title.Text = "EDD";
            label_green_EDD_title.Font = label_text_font;

            label_BPD.Text = "BPD";        
            label_BPD.Font = label_text_font;
            label_BPD_val.Font = label_text_font;
            label_BPD_GA.Font = label_text_font;
            label_BPD_EDD.Font = label_text_font;
            label_CRL.Text = "CRL";
            label_CRL.Font = label_text_font;
            label_CRL_val.Font = label_text_font;
            label_CRL_GA.Font = label_text_font;
            label_CRL_EDD.Font = label_text_font;
            label_GA_AUA.Text = "GA (AUA)";
            label_GA_AUA.Font = label_text_font;
            label_GA_AUA_val.Font = label_text_font;

            tablelayoutpanel_obbovine_outline.Size = new Size(this.Width, this.Height * 85 / 100);
            // The table is as wide as the control, so x is 0, and it starts 1.2 title heights
            // below the title's top.
            tablelayoutpanel_obbovine_outline.Location = new Point((this.Width - tablelayoutpanel_obbovine_outline.Width ) / 2, label_title.Location.Y + label_title.Height * 6 / 5);

            SetLabelsForeColor();
        }

        /// <summary>
        /// Only the BPD and CRL value cells are recolored: placeholder text stays gray and any
        /// other text turns green.
        /// </summary>
        private void SetLabelsForeColor() {
            if (label_BPD_val.Text == "---") {
                label_BPD_val.ForeColor = Color.Gainsboro;
            } else {
                label_BPD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }
                
            if (label_CRL_val.Text == "---") {
                label_CRL_val.ForeColor = Color.Gainsboro;
            } else {
                label_CRL_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }       
        }

        /// <summary>
        /// Colors are left as they are until SetLabelsForeColor runs again through InitialLayout.
        /// </summary>
        public void OBOvineTableValueReset() {
            label_BPD_val.Text = "---";
            label_BPD_GA.Text = "---";
            label_BPD_EDD.Text = "---";
            label_CRL_val.Text = "---";
            label_CRL_GA.Text = "---";
            label_CRL_EDD.Text = "---";
            label_GA_AUA_val.Text = "---";
        }
    }
}
