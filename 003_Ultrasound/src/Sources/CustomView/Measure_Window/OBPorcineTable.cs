/*
 * Code behind the fetal age table: InitialLayout rescales fonts and places the title and table
 * from the control's current size, and OBPorcineTableValueReset puts every result cell back to the
 * "---" placeholder.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Measure_Window {
    public partial class OBPorcineTable : UserControl {
        public OBPorcineTable() {
            InitializeComponent();
        }

        /// <summary>
        /// Fonts are in pixels, scaled from the given font and divided by DPI_scale, e.g. size 20
        /// at scale 1.25 gives 20 * 1.8 / 1.25 = 28.8 px. Call it once the control has its final
        /// size, since all positions derive from Width and Height.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale) {
            Font titleF = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.3) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));

            Font resultF = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.8) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));

            label_title.Text = "Fetal Age Summary";
            label_title.Font = resultF;
            label_title.Size = new Size((this.Width * 9 / 10), this.Height / 10);
            // With Width 1535 the title is 1381 wide and x = (1535 - 1104) / 2 = 215, so centring
            // uses 80% of the title width.
            label_title.Location = new Point((this.Width - label_title.Width * 8 / 10) / 2, this.Height / 40);

            label_green_Value_title.Text = "Value";
            label_green_Value_title.Font = resultF;
            label_green_GA_title.Text = "GA";
            label_green_GA_title.Font = resultF;
            label_green_EDD_title.Text = "EDD";
            label_green_EDD_title.Font = resultF;

            label_BPD.Text = "BPD";
            label_BPD.Font = resultF;
            label_BPD_val.Font = resultF;
            label_BPD_GA.Font = resultF;
            label_BPD_EDD.Font = resultF;

            label_CRL.Text = "CRL";
            label_CRL.Font = resultF;
            label_CRL_val.Font = resultF;
            label_CRL_GA.Font = resultF;
            label_CRL_EDD.Font = resultF;

            label_GA_AUA.Text = "GA (AUA)";
            label_GA_AUA.Font = resultF;
            label_GA_AUA_val.Font = resultF;
            tablelayoutpanel_obbovine_outline.Size = new System.Drawing.Size(this.Width, (this.Height * 85 / 100));
            // The table spans the full width, so x is 0; its top sits 1.2 title heights below the
            // title's top.
            tablelayoutpanel_obbovine_outline.Location = new Point((this.Width - tablelayoutpanel_obbovine_outline.Width) / 2, label_title.Location.Y + label_title.Height * 6 / 5);

            SetLabelsForeColor();
        }

        /// <summary>
        /// Any text other than the exact "---" placeholder turns green, and only the BPD and CRL
        /// values are recoloured.
        /// </summary>
        private void SetLabelsForeColor() {
            if(label_BPD_val.Text == "---") {
                label_BPD_val.ForeColor = Color.Gainsboro;
            }
            else {
                label_BPD_val.ForeColor = System.Drawing.ColorTranslator.FromHtml("#84fc5d");
            }

            if(label_CRL_val.Text == "---") {
                label_CRL_val.ForeColor = Color.Gainsboro;
            }
            else {
                label_CRL_val.ForeColor = System.Drawing.ColorTranslator.FromHtml("#84fc5d");
            }
        }

        /// <summary>
        /// Colours are not reset here; they change only when SetLabelsForeColor runs through
        /// InitialLayout.
        /// </summary>
        public void OBPorcineTableValueReset() {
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
