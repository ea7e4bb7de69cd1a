/*
 * A rounded filter panel for saved exams. InitialLayout sizes and stacks every child from the
 * current ClientSize, then clips the control to a rounded outline. The radio-button handler
 * shrinks or grows Height so that the start and end pickers are shown only when the range option
 * is checked. The order-click handler swaps the two circle icons and sets new2old.
 * Get_filter_result reads those choices for the caller. drawRoundedPanel must run again after
 * every Height change, because the clip region does not follow the new size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Ultrasound.Tools;

namespace Ultrasound.Sources.CustomView
{
    public partial class SavedExamFilterView : UserControl
    {
        /// <summary>
        /// Small, medium and large fonts, built in InitialLayout and shared by the labels, radio
        /// buttons and pickers.
        /// </summary>
        Font s_font_style;
        Font m_font_style;
        Font l_font_style;

        /// <summary>
        /// Gap in pixels between stacked rows, and the inset from the control's edges.
        /// </summary>
        int margin = 10;

        bool new2old = true; //start with default new-to-old

        public SavedExamFilterView()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Sizes come from the current ClientSize, so call this while the control still has its
        /// full size. A second call after Height has collapsed would scale every row down from the
        /// shorter control.
        /// </summary>
        public void InitialLayout()
        {
            s_font_style = new Font("微軟正黑體", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            // The first Font only supplies family and style. This overload measures size in
            // points, not pixels. With a resolution factor of 1.5 and a DPI factor of 1.25, the
            // size is 14 * 1.5 / 1.25 = 16.8.
            s_font_style = new Font(s_font_style.FontFamily,
                                    14 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                                    s_font_style.Style);

            m_font_style = new Font("微軟正黑體", 16, FontStyle.Bold, GraphicsUnit.Pixel);
            m_font_style = new Font(m_font_style.FontFamily,
                                    16 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                                    m_font_style.Style);

            l_font_style = new Font("微軟正黑體", 22, FontStyle.Bold, GraphicsUnit.Pixel);
            l_font_style = new Font(l_font_style.FontFamily,
                                    22 * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(),
                                    l_font_style.Style);

            // With the designer's 1136x623 client area, the bar is 1116 x 34, since 623 / 18
            // truncates to 34. It is centred at x = (1136 - 1116) / 2 = 10.
            tableLayoutPanel_top_bar.Size = new Size((this.ClientSize.Width - 2 * margin),
                                                       this.ClientSize.Height / 18);
            tableLayoutPanel_top_bar.Location = new Point((this.ClientSize.Width - tableLayoutPanel_top_bar.Width) / 2, margin);
            label_sort.Font = l_font_style;

            panel_border_line.Size = new Size(tableLayoutPanel_top_bar.Width, 2);
            // The line sits one margin under the bar, at 10 + 34 + 10 = 54 in that example. Each
            // later row is placed from the bottom of the row above it.
            panel_border_line.Location = new Point(tableLayoutPanel_top_bar.Location.X, tableLayoutPanel_top_bar.Location.Y + tableLayoutPanel_top_bar.Height + margin);

            label_date.Font = s_font_style;
            // Labels and pickers all reuse the bar's height as their row height.
            label_date.Size = new Size(this.ClientSize.Width / 3, tableLayoutPanel_top_bar.Height);
            label_date.Location = new Point(panel_border_line.Location.X, panel_border_line.Location.Y + panel_border_line.Height + margin);


            tableLayoutPanel_condition.Size = new Size(panel_border_line.Width, this.ClientSize.Height / 10);
            tableLayoutPanel_condition.Location = new Point(panel_border_line.Location.X, label_date.Location.Y + label_date.Height);

            radioButton_alltime.Font = l_font_style;
            radioButton_range.Font = l_font_style;
            radioButton_today.Font = l_font_style;

            label_orderby.Font = s_font_style;
            label_orderby.Size = new Size(this.ClientSize.Width / 3, tableLayoutPanel_top_bar.Height);
            label_orderby.Location = new Point(tableLayoutPanel_condition.Location.X, tableLayoutPanel_condition.Location.Y + tableLayoutPanel_condition.Height + margin);


            // The 0.85 factor truncates: 0.85 * 1136 = 965.6 becomes 965. The row is indented 6 *
            // margin = 60 pixels from the label.
            tableLayoutPanel_new_old.Size = new Size((int)(0.85 * this.ClientSize.Width), this.ClientSize.Height / 16);
            tableLayoutPanel_new_old.Location = new Point(label_orderby.Location.X + 6 * margin, label_orderby.Location.Y + label_orderby.Height);
            label_newtoold.Font = m_font_style;
            label_oldtonew.Font = m_font_style;

            label_start.Font = s_font_style;
            label_start.Size = new Size(this.ClientSize.Width / 3, tableLayoutPanel_top_bar.Height);
            label_start.Location = new Point(label_orderby.Location.X, tableLayoutPanel_new_old.Location.Y + tableLayoutPanel_new_old.Height + 3 * margin);



            dateTimePicker_start.Font = m_font_style;
            // Replaces the designer's month-first format with a day-first one.
            dateTimePicker_start.CustomFormat = "dd/MM/yyyy";
            dateTimePicker_start.Size = new Size(tableLayoutPanel_condition.Width, tableLayoutPanel_top_bar.Height);
            dateTimePicker_start.Location = new Point(label_start.Location.X, label_start.Location.Y + label_start.Height);

            label_end.Font = s_font_style;
            label_end.Size = new Size(this.ClientSize.Width / 3, tableLayoutPanel_top_bar.Height);
            label_end.Location = new Point(dateTimePicker_start.Location.X, dateTimePicker_start.Location.Y + dateTimePicker_start.Height + 3 * margin);

            dateTimePicker_end.Font = m_font_style;
            dateTimePicker_end.CustomFormat = "dd/MM/yyyy";
            dateTimePicker_end.Size = new Size(tableLayoutPanel_condition.Width, tableLayoutPanel_top_bar.Height);
            dateTimePicker_end.Location = new Point(label_end.Location.X, label_end.Location.Y + label_end.Height);
            // Designer state leaves All Time checked, so the first layout normally ends under the
            // order row. The pickers then fall outside Height and are hidden.
            if (radioButton_alltime.Checked || radioButton_today.Checked)
            {
                this.Height = tableLayoutPanel_new_old.Location.Y + tableLayoutPanel_new_old.Height + 2 * margin;

            }
            else
            {
                this.Height = dateTimePicker_end.Location.Y + dateTimePicker_end.Height + 2 * margin;

            }

            drawRoundedPanel(this);

        }

        /// <summary>
        /// Resize the control by selection( all-time or from...to...)
        /// </summary>
        /// <param name="rangeornot">
        /// Need "From...to..." Options or just "all-time".
        /// </param>
        private void Layout_Options(bool rangeornot)
        {
            // Only Height changes here; the pickers keep their positions and become visible once
            // the control is tall enough.
            if (rangeornot)
            {
                this.Height = dateTimePicker_end.Location.Y + dateTimePicker_end.Height + 2 * margin;
            }
            else
            {
                this.Height = tableLayoutPanel_new_old.Location.Y + tableLayoutPanel_new_old.Height + 2 * margin;
            }
        }

        #region Events
        /// <summary>
        /// WinForms raises CheckedChanged on both the button losing the check and the one gaining
        /// it. Each call therefore recolours just its own sender, while the height is set from
        /// whichever button is now checked.
        /// </summary>
        private void RadioButton_Check_Changed(object sender, EventArgs e)
        {

            RadioButton btn = sender as RadioButton;

            if (radioButton_range.Checked)
            {
                Layout_Options(true);
            }
            else
            {
                Layout_Options(false);
            }
            // Redone because Height may have changed, and the old region would clip the control to
            // its previous outline.
            drawRoundedPanel(this);

            if (btn.Checked)
            {
                btn.ForeColor = Color.Black;
                btn.BackColor = Color.FromArgb(92, 172, 0);

            }
            else
            {
                btn.ForeColor = Color.LightGray;
                btn.BackColor = Color.White;

            }
        }

        private void FlowLayoutPanel_New_Old_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;

            // Names decide the branch: pictureBox_newtoold and label_newtoold contain "newtoold".
            // The row's own panel, tableLayoutPanel_new_old, contains "new_old", so a click on its
            // background also selects new-to-old. Both oldtonew controls take the else branch.
            if (c.Name.Contains("newtoold") || c.Name.Contains("new_old"))
            {
                pictureBox_newtoold.BackgroundImage =  Image.FromFile(@".\Resource\icon - check box circle_green_checked.png");
                pictureBox_oldtonew.BackgroundImage = Image.FromFile(@".\Resource\icon - check box circle_green_Default.png");
                new2old = true;
            }
            else
            {
                pictureBox_newtoold.BackgroundImage = Image.FromFile(@".\Resource\icon - check box circle_green_Default.png");
                pictureBox_oldtonew.BackgroundImage = Image.FromFile(@".\Resource\icon - check box circle_green_checked.png");
                new2old = false;
            }
        }
        #endregion

        /// <summary>
        /// All three radio flags are returned even though only one is checked at a time.
        /// </summary>
        public (bool alltime, bool today, bool range, bool new2old, DateTime start, DateTime end) Get_filter_result()
        {
            bool alltime = radioButton_alltime.Checked;
            bool today = radioButton_today.Checked;
            bool range = radioButton_range.Checked;

            // Time of day is dropped, so start is midnight of the picked day.
            DateTime start = dateTimePicker_start.Value.Date;
            // Midnight of the day after the picked end, giving an exclusive upper bound. A pick of
            // 14:30 on day D becomes 00:00 on day D+1, so all of day D is inside the range.
            DateTime end = dateTimePicker_end.Value.Date.AddDays(1);

            return (alltime, today, range, new2old, start, end);
        }

        private void drawRoundedPanel(Control control, int cornerRadius=10)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // Each corner is a quarter arc in a 2r square: top-left starts at 180 degrees,
                // then top-right at 270, bottom-right at 0, bottom-left at 90. With r = 10 each
                // square is 20x20.
                path.AddArc(0, 0, cornerRadius * 2, cornerRadius * 2, 180, 90);
                path.AddArc(control.Width - cornerRadius * 2, 0, cornerRadius * 2, cornerRadius * 2, 270, 90);
                path.AddArc(control.Width - cornerRadius * 2, control.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
                path.AddArc(0, control.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
                // Closing the figure joins the arcs with straight edges. Painting and mouse hits
                // outside the resulting Region are cut off.
                path.CloseAllFigures();

                control.Region = new Region(path);
            }
        }
    }
}
