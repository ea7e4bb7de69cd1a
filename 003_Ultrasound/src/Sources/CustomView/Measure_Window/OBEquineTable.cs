/*
 * Shows a fetal age summary as a grid of labels: a header row (Value, GA, EDD), one row each for
 * CD and EOD, and a GA (AUA) caption with its value cell below it. InitializeComponent builds the
 * fixed grid. InitialLayout must run once the control has its final size, because it sizes the
 * title and table from Width and Height and sets the fonts. Callers fill the public value labels,
 * and OBEquineTableValueReset puts every value cell back to the "---" placeholder.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Measure_Window
{
    public class OBEquineTable : UserControl
    {
        private IContainer components;
        public Label label1;
        public Label label_EOD_val;
        public Label label_CD_val;
        public Label label_CD;
        public Label label_EOD;
        public Label label_CD_GA;
        public Label label_EOD_GA;
        public Label label_CD_EDD;
        public Label label_EOD_EDD;
        public Label label_green_Value_title;
        public Label label_green_GA_title;
        public Label label_green_EDD_title;
        public Label label_GA_AUA;
        public Label label_GA_AUA_val;
        private Label label_title;
        private TableLayoutPanel tablelayoutpanel_obbovine_outline;

        public OBEquineTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fonts are set in pixels as a multiple of the given button font size divided by
        /// DPI_scale; for size 20 and DPI_scale 1.25, normalFont is 20 * 1.8 / 1.25 = 28.8 px.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            Font titleFont = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.3 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            Font normalFont = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.8 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            //title
            label_title.Text = "Fetal Age Summary";
            label_title.Font = normalFont;
            // For Width 1000 and Height 800, the title is 900 x 80 at X = (1000 - 720) / 2 = 140
            // and Y = 20. The table below it is 1000 x 680 at Y = 20 + 96 = 116.
            label_title.Size = new Size(this.Width * 9 / 10, this.Height / 10);
            label_title.Location = new Point((this.Width - label_title.Width * 8 / 10) / 2, this.Height / 40);

            label_green_Value_title.Text = "Value";
            label_green_Value_title.Font = normalFont;

            label_green_GA_title.Text = "GA";
            label_green_GA_title.Font = normalFont;

            label_green_EDD_title.Text = "EDD";
            label_green_EDD_title.Font = normalFont;

            label_CD.Text = "CD";
            label_CD.Font = normalFont;
            label_CD_val.Font = normalFont;
            label_CD_GA.Font = normalFont;
            label_CD_EDD.Font = normalFont;

            // Overwrites the "CRL" text that InitializeComponent gives this label.
            label_EOD.Text = "EOD";
            label_EOD.Font = normalFont;
            label_EOD_val.Font = normalFont;
            label_EOD_GA.Font = normalFont;
            label_EOD_EDD.Font = normalFont;

            label_GA_AUA.Text = "GA (AUA)";
            label_GA_AUA.Font = normalFont;
            label_GA_AUA_val.Font = normalFont;

            tablelayoutpanel_obbovine_outline.Size = new Size(this.Width, this.Height * 85 / 100);
            tablelayoutpanel_obbovine_outline.Location = new Point((this.Width - tablelayoutpanel_obbovine_outline.Width) / 2, label_title.Location.Y + label_title.Height * 6 / 5);

            SetLabelsForeColor();
        }

        /// <summary>
        /// Only the CD and EOD value cells are recoloured: gray while they show "---", green once
        /// they hold anything else.
        /// </summary>
        private void SetLabelsForeColor()
        {
            if (label_CD_val.Text == "---")
            {
                label_CD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_CD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }

            if (label_EOD_val.Text == "---")
            {
                label_EOD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_EOD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }
        }

        /// <summary>
        /// Resets the text but not the colours; the colours change only when InitialLayout runs
        /// SetLabelsForeColor again.
        /// </summary>
        public void OBEquineTableValueReset()
        {
            label_CD_val.Text = "---";
            label_CD_GA.Text = "---";
            label_CD_EDD.Text = "---";

            label_EOD_val.Text = "---";
            label_EOD_GA.Text = "---";
            label_EOD_EDD.Text = "---";

            label_GA_AUA_val.Text = "---";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a 4-column by 5-row table with rows of 20% each; the first column takes 15% and
        /// the other three about 28.3% each.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            label_EOD_val = new System.Windows.Forms.Label();
            label_CD_val = new System.Windows.Forms.Label();
            label_CD = new System.Windows.Forms.Label();
            label_EOD = new System.Windows.Forms.Label();
            label_CD_GA = new System.Windows.Forms.Label();
            label_EOD_GA = new System.Windows.Forms.Label();
            label_CD_EDD = new System.Windows.Forms.Label();
            label_EOD_EDD = new System.Windows.Forms.Label();
            label_green_Value_title = new System.Windows.Forms.Label();
            label_green_GA_title = new System.Windows.Forms.Label();
            label_green_EDD_title = new System.Windows.Forms.Label();
            label_GA_AUA = new System.Windows.Forms.Label();
            label_GA_AUA_val = new System.Windows.Forms.Label();
            label_title = new System.Windows.Forms.Label();
            tablelayoutpanel_obbovine_outline = new System.Windows.Forms.TableLayoutPanel();
            tablelayoutpanel_obbovine_outline.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label1.ForeColor = System.Drawing.Color.Gainsboro;
            label1.Location = new System.Drawing.Point(1, 1);
            label1.Margin = new System.Windows.Forms.Padding(1);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(213, 141);
            label1.TabIndex = 76;
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_EOD_val
            // 
            label_EOD_val.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_EOD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            label_EOD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_EOD_val.ForeColor = System.Drawing.Color.Gainsboro;
            label_EOD_val.Location = new System.Drawing.Point(216, 287);
            label_EOD_val.Margin = new System.Windows.Forms.Padding(1);
            label_EOD_val.Name = "label_EOD_val";
            label_EOD_val.Size = new System.Drawing.Size(404, 141);
            label_EOD_val.TabIndex = 72;
            label_EOD_val.Text = "---";
            label_EOD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CD_val
            // 
            label_CD_val.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_CD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            label_CD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_CD_val.ForeColor = System.Drawing.Color.Gainsboro;
            label_CD_val.Location = new System.Drawing.Point(216, 144);
            label_CD_val.Margin = new System.Windows.Forms.Padding(1);
            label_CD_val.Name = "label_CD_val";
            label_CD_val.Size = new System.Drawing.Size(404, 141);
            label_CD_val.TabIndex = 71;
            label_CD_val.Text = "---";
            label_CD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CD
            // 
            label_CD.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_CD.Dock = System.Windows.Forms.DockStyle.Fill;
            label_CD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_CD.ForeColor = System.Drawing.Color.Gainsboro;
            label_CD.Location = new System.Drawing.Point(1, 144);
            label_CD.Margin = new System.Windows.Forms.Padding(1);
            label_CD.Name = "label_CD";
            label_CD.Size = new System.Drawing.Size(213, 141);
            label_CD.TabIndex = 72;
            label_CD.Text = "CD";
            label_CD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_EOD
            // 
            label_EOD.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_EOD.Dock = System.Windows.Forms.DockStyle.Fill;
            label_EOD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_EOD.ForeColor = System.Drawing.Color.Gainsboro;
            label_EOD.Location = new System.Drawing.Point(1, 287);
            label_EOD.Margin = new System.Windows.Forms.Padding(1);
            label_EOD.Name = "label_EOD";
            label_EOD.Size = new System.Drawing.Size(213, 141);
            label_EOD.TabIndex = 73;
            label_EOD.Text = "CRL";
            label_EOD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CD_GA
            // 
            label_CD_GA.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_CD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            label_CD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_CD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            label_CD_GA.Location = new System.Drawing.Point(622, 144);
            label_CD_GA.Margin = new System.Windows.Forms.Padding(1);
            label_CD_GA.Name = "label_CD_GA";
            label_CD_GA.Size = new System.Drawing.Size(404, 141);
            label_CD_GA.TabIndex = 74;
            label_CD_GA.Text = "---";
            label_CD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_EOD_GA
            // 
            label_EOD_GA.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_EOD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            label_EOD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_EOD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            label_EOD_GA.Location = new System.Drawing.Point(622, 287);
            label_EOD_GA.Margin = new System.Windows.Forms.Padding(1);
            label_EOD_GA.Name = "label_EOD_GA";
            label_EOD_GA.Size = new System.Drawing.Size(404, 141);
            label_EOD_GA.TabIndex = 74;
            label_EOD_GA.Text = "---";
            label_EOD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CD_EDD
            // 
            label_CD_EDD.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_CD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            label_CD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_CD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            label_CD_EDD.Location = new System.Drawing.Point(1028, 144);
            label_CD_EDD.Margin = new System.Windows.Forms.Padding(1);
            label_CD_EDD.Name = "label_CD_EDD";
            label_CD_EDD.Size = new System.Drawing.Size(406, 141);
            label_CD_EDD.TabIndex = 74;
            label_CD_EDD.Text = "---";
            label_CD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_EOD_EDD
            // 
            label_EOD_EDD.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_EOD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            label_EOD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_EOD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            label_EOD_EDD.Location = new System.Drawing.Point(1028, 287);
            label_EOD_EDD.Margin = new System.Windows.Forms.Padding(1);
            label_EOD_EDD.Name = "label_EOD_EDD";
            label_EOD_EDD.Size = new System.Drawing.Size(406, 141);
            label_EOD_EDD.TabIndex = 74;
            label_EOD_EDD.Text = "---";
            label_EOD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_green_Value_title
            // 
            label_green_Value_title.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            label_green_Value_title.Dock = System.Windows.Forms.DockStyle.Fill;
            label_green_Value_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_green_Value_title.ForeColor = System.Drawing.Color.Gainsboro;
            label_green_Value_title.Location = new System.Drawing.Point(216, 1);
            label_green_Value_title.Margin = new System.Windows.Forms.Padding(1);
            label_green_Value_title.Name = "label_green_Value_title";
            label_green_Value_title.Size = new System.Drawing.Size(404, 141);
            label_green_Value_title.TabIndex = 73;
            label_green_Value_title.Text = "Value";
            label_green_Value_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_green_GA_title
            // 
            label_green_GA_title.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            label_green_GA_title.Dock = System.Windows.Forms.DockStyle.Fill;
            label_green_GA_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_green_GA_title.ForeColor = System.Drawing.Color.Gainsboro;
            label_green_GA_title.Location = new System.Drawing.Point(622, 1);
            label_green_GA_title.Margin = new System.Windows.Forms.Padding(1);
            label_green_GA_title.Name = "label_green_GA_title";
            label_green_GA_title.Size = new System.Drawing.Size(404, 141);
            label_green_GA_title.TabIndex = 74;
            label_green_GA_title.Text = "GA";
            label_green_GA_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_green_EDD_title
            // 
            label_green_EDD_title.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            label_green_EDD_title.Dock = System.Windows.Forms.DockStyle.Fill;
            label_green_EDD_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_green_EDD_title.ForeColor = System.Drawing.Color.Gainsboro;
            label_green_EDD_title.Location = new System.Drawing.Point(1028, 1);
            label_green_EDD_title.Margin = new System.Windows.Forms.Padding(1);
            label_green_EDD_title.Name = "label_green_EDD_title";
            label_green_EDD_title.Size = new System.Drawing.Size(406, 141);
            label_green_EDD_title.TabIndex = 74;
            label_green_EDD_title.Text = "EDD";
            label_green_EDD_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_GA_AUA
            // 
            label_GA_AUA.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            label_GA_AUA.Dock = System.Windows.Forms.DockStyle.Fill;
            label_GA_AUA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_GA_AUA.ForeColor = System.Drawing.Color.Gainsboro;
            label_GA_AUA.Location = new System.Drawing.Point(622, 430);
            label_GA_AUA.Margin = new System.Windows.Forms.Padding(1);
            label_GA_AUA.Name = "label_GA_AUA";
            label_GA_AUA.Size = new System.Drawing.Size(404, 141);
            label_GA_AUA.TabIndex = 75;
            label_GA_AUA.Text = "GA (AUA)";
            label_GA_AUA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_GA_AUA_val
            // 
            label_GA_AUA_val.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            label_GA_AUA_val.Dock = System.Windows.Forms.DockStyle.Fill;
            label_GA_AUA_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_GA_AUA_val.ForeColor = System.Drawing.Color.Gainsboro;
            label_GA_AUA_val.Location = new System.Drawing.Point(622, 573);
            label_GA_AUA_val.Margin = new System.Windows.Forms.Padding(1);
            label_GA_AUA_val.Name = "label_GA_AUA_val";
            label_GA_AUA_val.Size = new System.Drawing.Size(404, 144);
            label_GA_AUA_val.TabIndex = 75;
            label_GA_AUA_val.Text = "---";
            label_GA_AUA_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_title
            // 
            label_title.AutoSize = true;
            label_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 136);
            label_title.ForeColor = System.Drawing.Color.Gainsboro;
            label_title.Location = new System.Drawing.Point(624, 37);
            label_title.Name = "label_title";
            label_title.Size = new System.Drawing.Size(316, 40);
            label_title.TabIndex = 72;
            label_title.Text = "Fetal Age Summary";
            // 
            // tablelayoutpanel_obbovine_outline
            // 
            tablelayoutpanel_obbovine_outline.ColumnCount = 4;
            tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.0015F));
            tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.33283F));
            tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.33283F));
            tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.33283F));
            tablelayoutpanel_obbovine_outline.Controls.Add(label1, 0, 0);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_EOD_val, 1, 2);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_CD_val, 1, 1);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_CD, 0, 1);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_EOD, 0, 2);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_CD_GA, 2, 1);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_EOD_GA, 2, 2);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_CD_EDD, 3, 1);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_EOD_EDD, 3, 2);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_green_Value_title, 1, 0);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_green_GA_title, 2, 0);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_green_EDD_title, 3, 0);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_GA_AUA, 2, 3);
            tablelayoutpanel_obbovine_outline.Controls.Add(label_GA_AUA_val, 2, 4);
            tablelayoutpanel_obbovine_outline.Location = new System.Drawing.Point(43, 107);
            tablelayoutpanel_obbovine_outline.Name = "tablelayoutpanel_obbovine_outline";
            tablelayoutpanel_obbovine_outline.RowCount = 5;
            tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tablelayoutpanel_obbovine_outline.Size = new System.Drawing.Size(1435, 718);
            tablelayoutpanel_obbovine_outline.TabIndex = 71;
            // 
            // OBEquineTable
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            Controls.Add(label_title);
            Controls.Add(tablelayoutpanel_obbovine_outline);
            Name = "OBEquineTable";
            Size = new System.Drawing.Size(1521, 863);
            tablelayoutpanel_obbovine_outline.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
