/*
 * Shows a fetal age table with BPD and CRL rows under Value, GA and EDD columns, plus a GA (AUA)
 * cell, and each result cell starts as the "---" placeholder. InitialLayout derives fonts from a
 * caller font and DPI scale. It then places the title and the table using the control's current
 * Width and Height, so it should run after the control is sized, and finally colors the value
 * cells. OBBovineTableValueReset returns every result cell to "---", and callers write results
 * through the public labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Measure_Window
{
    public partial class OBBovineTable : UserControl
    {
        public OBBovineTable()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            Font _label_title_font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.3 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            // The size is the caller's font size times 1.8, divided by DPI_scale, in pixels; for
            // example, a 20 font at scale 1.25 gives 28.8 px, and DPI_scale must be nonzero.
            Font _title_and_variable_name_font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.8 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));

            // title
            label_title.Text = "Fetal Age Summary";
            label_title.Font = _title_and_variable_name_font;
            label_title.Size = new Size(Width * 9 / 10, Height / 10);
            // The x value centers 8/10 of the label width, not its full width: at Width 1535 the
            // label is 1381 wide, so x = (1535 - 1104) / 2 = 215.
            label_title.Location = new Point((Width - label_title.Width*8/10) / 2, Height / 40);


            label_green_Value_title.Text = "Value";
            label_green_Value_title.Font = _title_and_variable_name_font;

            label_green_GA_title.Text = "GA";
            label_green_GA_title.Font = _title_and_variable_name_font;

            label_green_EDD_title.Text = "EDD";
            label_green_EDD_title.Font = _title_and_variable_name_font;


            label_BPD.Text = "BPD";
            label_BPD.Font = _title_and_variable_name_font;

            label_BPD_val.Font = _title_and_variable_name_font;
            label_BPD_GA.Font = _title_and_variable_name_font;
            label_BPD_EDD.Font = _title_and_variable_name_font;


            label_CRL.Text = "CRL";
            label_CRL.Font = _title_and_variable_name_font;

            label_CRL_val.Font = _title_and_variable_name_font;
            label_CRL_GA.Font = _title_and_variable_name_font;
            label_CRL_EDD.Font = _title_and_variable_name_font;


            label_GA_AUA.Text = "GA (AUA)";
            label_GA_AUA.Font = _title_and_variable_name_font;

            label_GA_AUA_val.Font = _title_and_variable_name_font;



            // tableLayoutPanel_obbovine outline
            tablelayoutpanel_obbovine_outline.Size = new Size(Width, Height* 85 / 100);
            // The table spans the full width, so its x is 0, and it starts 1.2 title heights below
            // the title's top.
            tablelayoutpanel_obbovine_outline.Location = new Point((this.Width- tablelayoutpanel_obbovine_outline.Width) / 2, label_title.Location.Y + label_title.Height*6/5);
            SetLabelsForeColor();
        }

        private void SetLabelsForeColor()
        {
            // "---" means no measurement, and only real text turns the cell green.
            if (label_BPD_val.Text.Equals("---"))
            {
                label_BPD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_BPD_val.ForeColor = System.Drawing.ColorTranslator.FromHtml("#84fc5d");
            }

            if (label_CRL_val.Text.Equals("---"))
            {
                label_CRL_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_CRL_val.ForeColor = System.Drawing.ColorTranslator.FromHtml("#84fc5d");
            }


        }

        /// <summary>
        /// Only the texts are reset; the value cells keep their ForeColor until InitialLayout calls
        /// SetLabelsForeColor again.
        /// </summary>
        public void OBBovineTableValueReset()
        {
            label_BPD_val.Text = "---";
            label_BPD_GA.Text = "---";
            label_BPD_EDD.Text = "---";

            label_CRL_val.Text = "---";
            label_CRL_GA.Text  ="---";
            label_CRL_EDD.Text ="---";

            label_GA_AUA_val.Text ="---";



        }


    }
}
