/*
 * Sizes and places the cells of a measurement summary grid, restores its value labels to
 * placeholders, and draws panel borders and underlines. InitialLayout derives three fonts from a
 * base font and a DPI scale, then positions every caption, panel and value label as fractions of
 * the control's current Width and Height. Rows are centred on odd multiples of Height/22, and each
 * row is about Height/11 tall. The value labels are public, so outside code writes their text, and
 * ResetEFtable puts the "---" placeholders back. Clicking the edit icon raises
 * eventEFTableBSAClickHandler, and the Paint handlers draw borders using the shared colour and
 * width fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView.AI_Measure
{
    public partial class EFTable : UserControl
    {
        /// <summary>
        /// Colour of the full four-sided border drawn around the height, weight and heart-rate
        /// panels.
        /// </summary>
        private Color borderColor = Color.White;
        /// <summary>
        /// Colour of the single bottom line drawn under each of the five result panels.
        /// </summary>
        private Color borderColor_Line = Color.Gray;
        /// <summary>
        /// Shared by both kinds of decoration: it is the border thickness, the pen width, and how
        /// far the underline sits above the panel's bottom edge.
        /// </summary>
        private int borderWidth = 3;

        /// <summary>
        /// Raised directly by the edit-icon click handler with no null check, so a subscriber must
        /// be attached before the icon can be clicked.
        /// </summary>
        public event EFTableBSAClickHandler eventEFTableBSAClickHandler;
        public delegate void EFTableBSAClickHandler();
        /// <summary>
        /// Builds the designer layout at its fixed pixel positions; InitialLayout must be called
        /// later to rescale that layout to the control's actual size.
        /// </summary>
        public EFTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All positions come from Width and Height at call time, so call this after the control
        /// has its final size; calling it again re-applies the same proportions. Font sizes are
        /// base size × factor ÷ DPI_scale, in pixels. For example, with a base font of 20 and
        /// DPI_scale 1.25, content text is 20.8, title text is 28.8 and the smaller text is 16.
        /// Integer division truncates every fraction.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            Font font_vM_content = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.3) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            Font font_title = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.8) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            Font font_vM_content_smaller = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.0) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));

            label_title.Font = font_title;
            // Centres the title on the control horizontally and on Height/22 vertically. It uses
            // the label's size after the new font is applied, so the font must be set first.
            label_title.Location = new Point(((this.Width / 2) - (label_title.Width / 2)), (this.Height / 22) - (label_title.Height / 2));

            // The icon is a square with side Height/15, and its right edge keeps a margin of a
            // fifth of that side. At 742×660: side 44, 44*12/10 = 52, so x = 742 - 52 = 690 and y
            // = 30 - 22 = 8.
            pictureBox_input_dialogue.Size = new Size(this.Height / 15, this.Height / 15);
            pictureBox_input_dialogue.Location = new Point((this.Width) - pictureBox_input_dialogue.Width * 12 / 10, (this.Height / 22) - (pictureBox_input_dialogue.Height / 2));

            label_height.Font = font_vM_content;
            // The three header captions are centred at 1/6, 3/6 and 5/6 of the width, which are
            // the centres of three equal columns, on the row at 3/22 of the height.
            label_height.Location = new Point(((this.Width * 1 / 6) - (label_height.Width / 2)), (this.Height * 3 / 22) - (label_height.Height / 2));

            label_weight.Font = font_vM_content;
            label_weight.Location = new Point(((this.Width * 3 / 6) - (label_weight.Width / 2)), (this.Height * 3 / 22) - (label_weight.Height / 2));

            label_bpm.Font = font_vM_content;
            label_bpm.Location = new Point(((this.Width * 5 / 6) - (label_bpm.Width / 2)), (this.Height * 3 / 22) - (label_bpm.Height / 2));

            // Each input panel is a third of the width minus Width/100 as a gap. At 742×660 that
            // is 247 - 7 = 240 wide and 60 - 6 = 54 tall. Centred at x 123, its left edge is 3.
            panel_gray_height.Size = new Size((this.Width * 1 / 3) - (this.Width / 100), (this.Height / 11) - (this.Height / 100));
            panel_gray_height.Location = new Point(((this.Width * 1 / 6) - (panel_gray_height.Width / 2)), (this.Height * 5 / 22) - (panel_gray_height.Height / 2));
            label_height_val.Font = font_vM_content;
            // Centres the value inside its panel using the label's size after the font change on
            // the line above, so the font must be set before this line.
            label_height_val.Location = new Point(((panel_gray_height.Width / 2) - (label_height_val.Width / 2)), (panel_gray_height.Height) / 2 - (label_height_val.Height / 2));

            panel_gray_weight.Size = new Size((this.Width * 1 / 3) - (this.Width / 100), (this.Height / 11) - (this.Height / 100));
            panel_gray_weight.Location = new Point(((this.Width * 3 / 6) - (panel_gray_weight.Width / 2)), (this.Height * 5 / 22) - (panel_gray_weight.Height / 2));
            label_weight_val.Font = font_vM_content;
            label_weight_val.Location = new Point(((panel_gray_weight.Width / 2) - (label_weight_val.Width / 2)), (panel_gray_weight.Height) / 2 - (label_weight_val.Height / 2));

            panel_gray_hr.Size = new Size((this.Width * 1 / 3) - (this.Width / 100), (this.Height / 11) - (this.Height / 100));
            panel_gray_hr.Location = new Point(((this.Width * 5 / 6) - (panel_gray_hr.Width / 2)), (this.Height * 5 / 22) - (panel_gray_hr.Height / 2));
            label_bpm_val.Font = font_vM_content;
            label_bpm_val.Location = new Point(((panel_gray_hr.Width / 2) - (label_bpm_val.Width / 2)), (panel_gray_hr.Height) / 2 - (label_bpm_val.Height / 2));

            // The middle block switches to a 1/5 + 2/5 + 2/5 split, with columns centred at 1/10,
            // 4/10 and 8/10. At width 742: 148 - 5 = 143 for the narrow column and 296 - 5 = 291
            // for the wide ones. This blank panel only fills the top-left corner of that block.
            panel_green_untitle.Size = new Size((this.Width * 1 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_green_untitle.Location = new Point(((this.Width * 1 / 10) - (panel_green_untitle.Width / 2)), (this.Height * 7 / 22) - (panel_green_untitle.Height / 2));

            // Column headers of the middle block, on the row at 7/22 of the height. The diastolic
            // column sits at 4/10 and the systolic column at 8/10, matching the value panels below
            // them.
            panel_green_end_diastolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_green_end_diastolic.Location = new Point(((this.Width * 4 / 10) - (panel_green_end_diastolic.Width / 2)), (this.Height * 7 / 22) - (panel_green_end_diastolic.Height / 2));
            label_end_diastolic.Font = font_vM_content;
            label_end_diastolic.Location = new Point(((panel_green_end_diastolic.Width / 2) - (label_end_diastolic.Width / 2)), (panel_green_end_diastolic.Height) / 2 - (label_end_diastolic.Height / 2));

            panel_green_end_systolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_green_end_systolic.Location = new Point(((this.Width * 8 / 10) - (panel_green_end_systolic.Width / 2)), (this.Height * 7 / 22) - (panel_green_end_systolic.Height / 2));
            label_end_systolic.Font = font_vM_content;
            label_end_systolic.Location = new Point(((panel_green_end_systolic.Width / 2) - (label_end_systolic.Width / 2)), (panel_green_end_systolic.Height) / 2 - (label_end_systolic.Height / 2));

            panel_length.Size = new Size((this.Width * 1 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_length.Location = new Point(((this.Width * 1 / 10) - (panel_length.Width / 2)), (this.Height * 9 / 22) - (panel_length.Height / 2));
            // When the selected language is exactly "pt-PT", the length caption gets the 1.0× font
            // instead of 1.3×. Every other language, including an unset one, takes the else
            // branch.
            if (LanguageManager.selectedLanguage == "pt-PT")
            {
                label_length.Font = font_vM_content_smaller;
            }
            else
            {
                label_length.Font = font_vM_content;
            }
                // This runs after either font branch, so the centring uses whichever font was
                // chosen.
                label_length.Location = new Point(((panel_length.Width / 2) - (label_length.Width / 2)), (panel_length.Height) / 2 - (label_length.Height / 2));

            // Length row at 9/22 of the height, with diastolic and systolic value panels under
            // their column headers.
            panel_gray_length_end_diastolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_gray_length_end_diastolic.Location = new Point(((this.Width * 4 / 10) - (panel_gray_length_end_diastolic.Width / 2)), (this.Height * 9 / 22) - (panel_gray_length_end_diastolic.Height / 2));
            label_length_D_val.Font = font_vM_content;
            label_length_D_val.Location = new Point(((panel_gray_length_end_diastolic.Width / 2) - (label_length_D_val.Width / 2)), (panel_gray_length_end_diastolic.Height) / 2 - (label_length_D_val.Height / 2));

            panel_gray_length_end_systolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_gray_length_end_systolic.Location = new Point(((this.Width * 8 / 10) - (panel_gray_length_end_systolic.Width / 2)), (this.Height * 9 / 22) - (panel_gray_length_end_systolic.Height / 2));
            label_length_S_val.Font = font_vM_content;
            label_length_S_val.Location = new Point(((panel_gray_length_end_systolic.Width / 2) - (label_length_S_val.Width / 2)), (panel_gray_length_end_systolic.Height) / 2 - (label_length_S_val.Height / 2));

            // Area row at 11/22, laid out with the same column split as the length row.
            panel_area.Size = new Size((this.Width * 1 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_area.Location = new Point(((this.Width * 1 / 10) - (panel_area.Width / 2)), (this.Height * 11 / 22) - (panel_area.Height / 2));
            label_area.Font = font_vM_content;
            label_area.Location = new Point(((panel_area.Width / 2) - (label_area.Width / 2)), (panel_area.Height) / 2 - (label_area.Height / 2));

            panel_gray_area_end_diastolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_gray_area_end_diastolic.Location = new Point(((this.Width * 4 / 10) - (panel_gray_area_end_diastolic.Width / 2)), (this.Height * 11 / 22) - (panel_gray_area_end_diastolic.Height / 2));
            label_area_D_val.Font = font_vM_content;
            label_area_D_val.Location = new Point(((panel_gray_area_end_diastolic.Width / 2) - (label_area_D_val.Width / 2)), (panel_gray_area_end_diastolic.Height) / 2 - (label_area_D_val.Height / 2));

            panel_gray_area_end_systolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_gray_area_end_systolic.Location = new Point(((this.Width * 8 / 10) - (panel_gray_area_end_systolic.Width / 2)), (this.Height * 11 / 22) - (panel_gray_area_end_systolic.Height / 2));
            label_area_S_val.Font = font_vM_content;
            label_area_S_val.Location = new Point(((panel_gray_area_end_systolic.Width / 2) - (label_area_S_val.Width / 2)), (panel_gray_area_end_systolic.Height) / 2 - (label_area_S_val.Height / 2));

            // Volume row at 13/22, also laid out with the same column split.
            panel_volume.Size = new Size((this.Width * 1 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_volume.Location = new Point(((this.Width * 1 / 10) - (panel_volume.Width / 2)), (this.Height * 13 / 22) - (panel_volume.Height / 2));
            label_volume.Font = font_vM_content;
            label_volume.Location = new Point(((panel_volume.Width / 2) - (label_volume.Width / 2)), (panel_volume.Height) / 2 - (label_volume.Height / 2));

            panel_gray_volume_end_diastolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_gray_volume_end_diastolic.Location = new Point(((this.Width * 4 / 10) - (panel_gray_volume_end_diastolic.Width / 2)), (this.Height * 13 / 22) - (panel_gray_volume_end_diastolic.Height / 2));
            label_volume_D_val.Font = font_vM_content;
            label_volume_D_val.Location = new Point(((panel_gray_volume_end_diastolic.Width / 2) - (label_volume_D_val.Width / 2)), (panel_gray_volume_end_diastolic.Height) / 2 - (label_volume_D_val.Height / 2));

            panel_gray_volume_end_systolic.Size = new Size((this.Width * 2 / 5) - (this.Width / 140), (this.Height / 11) - (this.Height / 140));
            panel_gray_volume_end_systolic.Location = new Point(((this.Width * 8 / 10) - (panel_gray_volume_end_systolic.Width / 2)), (this.Height * 13 / 22) - (panel_gray_volume_end_systolic.Height / 2));
            label_volume_S_val.Font = font_vM_content;
            label_volume_S_val.Location = new Point(((panel_gray_volume_end_systolic.Width / 2) - (label_volume_S_val.Width / 2)), (panel_gray_volume_end_systolic.Height) / 2 - (label_volume_S_val.Height / 2));

            // Unlike the grid cells, the SV, SI and CI captions are left-aligned at the start of
            // each third (x 0, W/3, 2W/3) rather than centred, on the row at 15/22.
            label_sv.Font = font_vM_content;
            label_sv.Location = new Point(((this.Width*0 / 3)), (this.Height * 15 / 22) - (label_sv.Height / 2));

            label_si.Font = font_vM_content;
            label_si.Location = new Point(((this.Width / 3)), (this.Height * 15 / 22) - (label_si.Height / 2));

            label_ci.Font = font_vM_content;
            label_ci.Location = new Point(((this.Width * 2 / 3)), (this.Height * 15 / 22) - (label_ci.Height / 2));

            // Result panels are a third of the width minus Width/90. At width 742 that is 247 - 8
            // = 239. Their value labels sit at x 0, so the text is left-aligned inside the panel.
            panel_line_sv.Size = new Size((this.Width * 1 / 3) - (this.Width / 90), (this.Height / 11) - (this.Height / 100));
            panel_line_sv.Location = new Point(((this.Width * 1 / 6) - (panel_line_sv.Width / 2)), (this.Height * 17 / 22) - (panel_line_sv.Height / 2));
            label_sv_val.Font = font_vM_content;
            label_sv_val.Location = new Point(((0)), (panel_line_sv.Height) / 2 - (label_sv_val.Height / 2));

            panel_line_si.Size = new Size((this.Width * 1 / 3) - (this.Width / 90), (this.Height / 11) - (this.Height / 100));
            panel_line_si.Location = new Point(((this.Width * 3 / 6) - (panel_line_si.Width / 2)), (this.Height * 17 / 22) - (panel_line_si.Height / 2));
            label_si_val.Font = font_vM_content;
            label_si_val.Location = new Point(((0)), (panel_line_si.Height) / 2 - (label_si_val.Height / 2));

            panel_line_ci.Size = new Size((this.Width * 1 / 3) - (this.Width / 90), (this.Height / 11) - (this.Height / 100));
            panel_line_ci.Location = new Point(((this.Width * 5 / 6) - (panel_line_ci.Width / 2)), (this.Height * 17 / 22) - (panel_line_ci.Height / 2));
            label_ci_val.Font = font_vM_content;
            label_ci_val.Location = new Point(((0)), (panel_line_ci.Height) / 2 - (label_ci_val.Height / 2));

            // The last section has only two columns. The CO and EF captions are on the row at
            // 19/22, with their panels at 21/22, whose centre is half a row above the bottom edge.
            label_co.Font = font_vM_content;
            label_co.Location = new Point(((this.Width*0 / 3)), (this.Height * 19 / 22) - (label_co.Height / 2));

            label_ef.Font = font_vM_content;
            label_ef.Location = new Point(((this.Width / 3)), (this.Height * 19 / 22) - (label_ef.Height / 2));

            panel_line_co.Size = new Size((this.Width * 1 / 3) - (this.Width / 90), (this.Height / 11) - (this.Height / 100));
            panel_line_co.Location = new Point(((this.Width * 1 / 6) - (panel_line_co.Width / 2)), (this.Height * 21 / 22) - (panel_line_co.Height / 2));
            label_co_val.Font = font_vM_content;
            label_co_val.Location = new Point(((0)), (panel_line_co.Height) / 2 - (label_co_val.Height / 2));

            panel_line_ef.Size = new Size((this.Width * 1 / 3) - (this.Width / 90), (this.Height / 11) - (this.Height / 100));
            panel_line_ef.Location = new Point(((this.Width * 3 / 6) - (panel_line_ef.Width / 2)), (this.Height * 21 / 22) - (panel_line_ef.Height / 2));
            label_ef_val.Font = font_vM_content;
            label_ef_val.Location = new Point(((0)), (panel_line_ef.Height) / 2 - (label_ef_val.Height / 2));


        }
        
        /// <summary>
        /// Values 0 and 1 leave every label untouched. Any other value rewrites all eleven result
        /// labels to "---" plus their unit, matching the designer's initial text. The height,
        /// weight and heart-rate labels are not reset.
        /// </summary>
        public void ResetEFtable(int forceShowbyUsImageMode)
        {
            if ((forceShowbyUsImageMode != 0) && (forceShowbyUsImageMode != 1)) 
            {
                label_length_D_val.Text = "--- " + Resources.cardiac_distance_unit;
                label_length_S_val.Text = "--- " + Resources.cardiac_distance_unit;
                label_area_D_val.Text = "--- " + Resources.cardiac_area_unit;
                label_area_S_val.Text = "--- " + Resources.cardiac_area_unit;
                label_volume_D_val.Text = "--- " + Resources.cardiac_volume_unit;
                label_volume_S_val.Text = "--- " + Resources.cardiac_volume_unit;
                // SV shows a volume, so its placeholder uses the volume unit rather than a unit of
                // its own, as in the designer.
                label_sv_val.Text = "--- " + Resources.cardiac_volume_unit;
                label_si_val.Text = "--- " + Resources.cardiac_si_unit;
                label_co_val.Text = "--- " + Resources.cardiac_co_unit;
                label_ef_val.Text = "--- " + Resources.cardiac_ef_unit;
                label_ci_val.Text = "--- " + Resources.cardiac_ci_unit;
            }
        }
        /// <summary>
        /// Forwards the click to subscribers without arguments. What happens next is decided
        /// entirely by the handler attached to the event.
        /// </summary>
        private void pictureBox_input_dialogue_Click(object sender, EventArgs e)
        {
            eventEFTableBSAClickHandler();
        }
        /// <summary>
        /// Draws a solid border of borderWidth on all four sides, inside the panel's client
        /// rectangle, so it overlaps the outer pixels of the background.
        /// </summary>
        private void panel_gray_height_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_height.ClientRectangle, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Same four-sided border as the height panel, drawn on the weight panel.
        /// </summary>
        private void panel_gray_weight_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_weight.ClientRectangle, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Same four-sided border, drawn on the heart-rate panel.
        /// </summary>
        private void panel_gray_hr_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_gray_hr.ClientRectangle, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid, borderColor, borderWidth, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Draws one horizontal line across the full width, borderWidth above the bottom. With a
        /// 54-pixel panel, y = 51, and the 3-pixel pen covers roughly rows 50 to 52.
        /// </summary>
        private void panel_line_sv_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(borderColor_Line, borderWidth);
            int y = panel_line_sv.Height - borderWidth;
            e.Graphics.DrawLine(p, 0, y, panel_line_sv.Width, y);
        }

        /// <summary>
        /// Same bottom underline as the SV panel, drawn on the SI panel.
        /// </summary>
        private void panel_line_si_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(borderColor_Line, borderWidth);
            int y = panel_line_si.Height - borderWidth;
            e.Graphics.DrawLine(p, 0, y, panel_line_si.Width, y);
        }

        /// <summary>
        /// Same bottom underline, drawn on the CI panel.
        /// </summary>
        private void panel_line_ci_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(borderColor_Line, borderWidth);
            int y = panel_line_ci.Height - borderWidth;
            e.Graphics.DrawLine(p, 0, y, panel_line_ci.Width, y);
        }

        /// <summary>
        /// Same bottom underline, drawn on the CO panel.
        /// </summary>
        private void panel_line_co_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(borderColor_Line, borderWidth);
            int y = panel_line_co.Height - borderWidth;
            e.Graphics.DrawLine(p, 0, y, panel_line_co.Width, y);
        }

        /// <summary>
        /// Same bottom underline, drawn on the EF panel.
        /// </summary>
        private void panel_line_ef_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(borderColor_Line, borderWidth);
            int y = panel_line_ef.Height - borderWidth;
            e.Graphics.DrawLine(p, 0, y, panel_line_ef.Width, y);
        }
    }
}
