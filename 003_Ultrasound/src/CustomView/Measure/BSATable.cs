/*
 * A panel for entering height, weight and heart rate as numbers, which reports the outcome of each
 * confirm or rejected key to its owner through eventBSAableClickHandler as an integer code.
 * InitialLayout places every control as fractions of the control's current Width and Height, so it
 * must run after the final size is set. The three text boxes share hint texts from resources:
 * validation treats a box still showing its hint like an empty one, and both confirm and close put
 * the hints back via SetDefaultText. The close icon only hides the panel and raises no event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure
{
    public partial class BSATable : UserControl
    {
        /// <summary>
        /// Codes raised: 0 all three values parse, -1 a box is empty or still holds its hint, -2 a
        /// box has more than 5 characters, -3 a parse failed (s lists the failing texts) or a comma
        /// was typed (s empty).
        /// </summary>
        public delegate void BSAableClickHandler(int FieldErrorCode, string s = "");

        public event BSAableClickHandler eventBSAableClickHandler;
        private IContainer components;
        private Label label_BSA;
        private Label label_cm;
        private Label label_kg;
        private Label label_confirm;
        /// <summary>
        /// Public so the owner can read the entered values after a 0 code, since only the code is
        /// passed in the event.
        /// </summary>
        public WatermarkTextBox watermarkTextBox_cm;
        public WatermarkTextBox watermarkTextBox_kg;
        public WatermarkTextBox watermarkTextBox_HR;
        private Label label_line;
        private Label label_line2;
        private Label label_line3;
        private Label label_bpm;
        private PictureBox pictureBox_close;

        public BSATable() => InitializeComponent();

        /// <summary>
        /// Label fonts scale from _btnB_Font.Size divided by DPI_scale; e.g. size 20 at scale 1.25
        /// gives 17.6 px for units and 27.2 px for the bold title and confirm; text box fonts use
        /// size times 0.9 without the DPI division.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            Font _lbl = new Font("微軟正黑體", (float) (_btnB_Font.Size * 1.1 / DPI_scale),
                FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _lblB = new Font("微軟正黑體", (float) (_btnB_Font.Size * 1.7 / DPI_scale),
                FontStyle.Bold, GraphicsUnit.Pixel, 136);

            // With the designer size 642x588 this gives 80x36 at (281, 42), centred horizontally.
            label_BSA.Size = new Size((int) (this.Width * 0.125), (int) (this.Height * 0.062));
            label_BSA.Font = _lblB;
            label_BSA.Location = new Point(this.Width / 2 - label_BSA.Width / 2,
                (int) (this.Height * 0.072));

            // The underline labels keep their designer width and are cut to 2 px high; that width
            // then sets every text box width, so box, unit label and line stay aligned.
            label_line.Size = new Size(label_line.Width, 2);

            watermarkTextBox_cm.Size = new Size(label_line.Width, label_BSA.Height);
            // Text boxes sit at 22%, 44.2% and 65.6% of the height, all sharing the cm box's X and
            // size.
            watermarkTextBox_cm.Location = new Point(this.Width / 2 - watermarkTextBox_cm.Width / 2,
                (int) (this.Height * 0.220));
            watermarkTextBox_cm.Font = new Font("微軟正黑體", (float) (_btnB_Font.Size * 0.9),
                FontStyle.Bold, GraphicsUnit.Pixel, 136);
            watermarkTextBox_cm.SetDefaultText(Ultrasound.Properties.Resources.ventricle_height_hint);


            label_cm.Size = label_BSA.Size;
            // Each unit label starts at the right edge of its text box, on the same Y.
            label_cm.Location = new Point(watermarkTextBox_cm.Location.X + watermarkTextBox_cm.Width,
                watermarkTextBox_cm.Location.Y);
            label_cm.Font = _lbl;

            // Placed only after the box is sized so the line lies directly under its bottom edge.
            label_line.Location = new Point(watermarkTextBox_cm.Location.X,
                watermarkTextBox_cm.Location.Y + watermarkTextBox_cm.Height);

            label_line2.Size = new Size(label_line2.Width, 2);

            watermarkTextBox_kg.Size = watermarkTextBox_cm.Size;
            watermarkTextBox_kg.Location = new Point(watermarkTextBox_cm.Location.X,
                (int) (this.Height * 0.442));
            watermarkTextBox_kg.Font = new Font("微軟正黑體", (float) (_btnB_Font.Size * 0.9),
                FontStyle.Bold, GraphicsUnit.Pixel, 136);
            watermarkTextBox_kg.SetDefaultText(Ultrasound.Properties.Resources.ventricle_weight_hint);

            label_kg.Size = label_BSA.Size;
            label_kg.Location = new Point(watermarkTextBox_kg.Location.X + watermarkTextBox_kg.Width,
                watermarkTextBox_kg.Location.Y);
            label_kg.Font = _lbl;

            label_line2.Location = new Point(watermarkTextBox_kg.Location.X,
                watermarkTextBox_kg.Location.Y + watermarkTextBox_kg.Height);


            label_line3.Size = new Size(label_line3.Width, 2);

            watermarkTextBox_HR.Size = watermarkTextBox_cm.Size;
            watermarkTextBox_HR.Location = new Point(watermarkTextBox_kg.Location.X,
                (int) (this.Height * 0.656));
            watermarkTextBox_HR.Font = new Font("微軟正黑體", (float) (_btnB_Font.Size * 0.9),
                FontStyle.Bold, GraphicsUnit.Pixel, 136);
            watermarkTextBox_HR.SetDefaultText(Ultrasound.Properties.Resources.ventricle_hr_hint);

            label_bpm.Size = label_BSA.Size;
            label_bpm.Location = new Point(watermarkTextBox_HR.Location.X + watermarkTextBox_HR.Width,
                watermarkTextBox_HR.Location.Y);
            label_bpm.Font = _lbl;

            label_line3.Location = new Point(watermarkTextBox_HR.Location.X,
                watermarkTextBox_HR.Location.Y + watermarkTextBox_HR.Height);

            label_confirm.Size = new Size((int) (this.Width * 0.225), (int) (this.Height * 0.060));
            label_confirm.Font = _lblB;
            // The vertical centre of confirm sits at 85% of the height, hence subtracting half its
            // height.
            label_confirm.Location = new Point(this.Width / 2 - label_confirm.Width / 2,
                (int) (this.Height * 0.850 - label_confirm.Height / 2));

            // A square of 6% of the width in the top-right corner; at 642 wide that is 38 px at X
            // 604.
            pictureBox_close.Size = new Size((int) (this.Width * 0.060), (int) (this.Width * 0.060));
            pictureBox_close.Location = new Point(this.Width - pictureBox_close.Width, 0);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure wins: empty or hint, then length, then
        /// parse.
        /// </summary>
        private void label_confirm_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(watermarkTextBox_cm.Text) ||
                string.IsNullOrEmpty(watermarkTextBox_kg.Text) ||
                string.IsNullOrEmpty(watermarkTextBox_HR.Text) ||
                watermarkTextBox_cm.Text.Contains(Ultrasound.Properties.Resources.ventricle_height_hint) ||
                watermarkTextBox_kg.Text.Contains(Ultrasound.Properties.Resources.ventricle_weight_hint) ||
                watermarkTextBox_HR.Text.Contains(Ultrasound.Properties.Resources.ventricle_hr_hint))
            {
                eventBSAableClickHandler(-1);
                return;
            }

            // Counts characters, so "170.25" (6) gives -2 even though it would parse.
            if (watermarkTextBox_cm.Text.Count() > 5 ||
                watermarkTextBox_kg.Text.Count() > 5 ||
                watermarkTextBox_HR.Text.Count() > 5)
            {
                eventBSAableClickHandler(-2);
                return;
            }

            float param;
            // The parsed value is discarded; parsing only validates.
            if (!float.TryParse(watermarkTextBox_cm.Text, out param) ||
                !float.TryParse(watermarkTextBox_kg.Text, out param) ||
                !float.TryParse(watermarkTextBox_HR.Text, out param))
            {
                // Only failing fields are added, kg and HR each prefixed by "//", so a failure in
                // kg alone yields a string starting with "//".
                String str = "";
                if (!float.TryParse(watermarkTextBox_cm.Text, out param))
                    str += watermarkTextBox_cm.Text;
                if (!float.TryParse(watermarkTextBox_kg.Text, out param))
                    str += "//" + watermarkTextBox_kg.Text;
                if (!float.TryParse(watermarkTextBox_HR.Text, out param))
                    str += "//" + watermarkTextBox_HR.Text;
                eventBSAableClickHandler(-3, str);
            }
            else
            {
                eventBSAableClickHandler(0);
            }

            // Reached only after -3 or 0; the -1 and -2 returns leave the entered text in place.
            watermarkTextBox_cm.SetDefaultText(Ultrasound.Properties.Resources.ventricle_height_hint);
            watermarkTextBox_kg.SetDefaultText(Ultrasound.Properties.Resources.ventricle_weight_hint);
            watermarkTextBox_HR.SetDefaultText(Ultrasound.Properties.Resources.ventricle_hr_hint);
        }

        /// <summary>
        /// Resets all three hints before hiding so a reopened panel starts from hints.
        /// </summary>
        private void pictureBox_close_Click(object sender, EventArgs e)
        {
            watermarkTextBox_cm.SetDefaultText(Ultrasound.Properties.Resources.ventricle_height_hint);
            watermarkTextBox_kg.SetDefaultText(Ultrasound.Properties.Resources.ventricle_weight_hint);
            watermarkTextBox_HR.SetDefaultText(Ultrasound.Properties.Resources.ventricle_hr_hint);
            this.Visible = false;
        }

        /// <summary>
        /// Control keys such as Backspace, digits and '.' pass; any other key is swallowed, and a
        /// comma also raises -3 with an empty string. The same logic is repeated in the kg and HR
        /// handlers, so change all three together.
        /// </summary>
        private void watermarkTextBox_cm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                if (e.KeyChar == ',') eventBSAableClickHandler(-3);
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        private void watermarkTextBox_kg_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                if (e.KeyChar == ',') eventBSAableClickHandler(-3);
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        private void watermarkTextBox_HR_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                if (e.KeyChar == ',') eventBSAableClickHandler(-3);
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && (sender as TextBox).Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// components is never assigned in the shown code, so only the base disposal does work
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
