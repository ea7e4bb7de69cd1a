/*
 * Collects a custom volume coefficient typed by the user. InitialLayout scales the fonts from a
 * supplied font and DPI factor, positions the controls as fractions of the control's size and
 * clips the control to a rounded rectangle. Key handlers restrict input to digits and one decimal
 * point with at most two decimals, and Escape drops focus. Confirm stores in valid_value whether
 * the text is a number in the range 0 to 1, then raises the confirm event in every case. Focus
 * changes and cancel are forwarded to public events.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView
{
    public partial class VolumeCoefficientUserDefinedView : UserControl
    {
        public VolumeCoefficientUserDefinedView()
        {
            InitializeComponent();
        }
        public delegate void ConfirmClickHandler(object sender, System.EventArgs e);
        public delegate void CancelClickHandler(object sender, System.EventArgs e);
        public event ConfirmClickHandler eventConfirmClickHandler;
        public event CancelClickHandler eventCancelClickHandler;

        public delegate void EnterUserDefinedHandler(object sender, System.EventArgs e);
        public delegate void LeaveUserDefinedHandler(object sender, System.EventArgs e);
        public event EnterUserDefinedHandler eventEnterUserDefinedHandler;
        public event LeaveUserDefinedHandler eventLeaveUserDefinedHandler;

        /// <summary>
        /// This is set by button_confirm_Click just before eventConfirmClickHandler fires, so
        /// subscribers read it to decide whether to use the text. It is false for the placeholder,
        /// empty text, unparsable text or a value outside 0 to 1.
        /// </summary>
        public bool valid_value;
        /// <summary>
        /// The fonts are in pixel units scaled down by DPI_scale. With a 20 px source font and a
        /// scale of 1.25, button text is 20*1.2/1.25=19.2 px and the title is 28.8 px.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            //// 設定外框
            RoundedCorner();
            
            //// 設定字型
            Font _btn_Font = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.2) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, Byte.Parse("136"));
            // The title font is 1.5 times the button font because it uses the same base multiplied
            // by 1.8 instead of 1.2.
            Font _title_Font = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.8) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, Byte.Parse("136"));
            
            label_title_volume_coefficient.Size = new Size(this.Width * 9 / 10, this.Height / 6);
            label_title_volume_coefficient.Text = Properties.Resources.user_settings_volume_coefficient;
            label_title_volume_coefficient.Font = _title_Font;
            label_title_volume_coefficient.Location = new Point((this.Width - label_title_volume_coefficient.Width) / 2, this.Height / 8);

            textBox_user_defined_value.Size = new Size(this.Width * 9 / 10, this.Height / 9);
            // Each layout resets the box to the placeholder resource text. button_confirm_Click
            // compares against this exact string to detect that nothing was entered.
            textBox_user_defined_value.Text = Properties.Resources.user_settings_volume_coefficient_exception;
            textBox_user_defined_value.Font = _btn_Font;
            // The x position reuses the title's width, which equals the text box width (both are
            // 9/10 of the control), so the two align. The y position leaves a gap of two text-box
            // heights below the title.
            textBox_user_defined_value.Location = new Point((this.Width - label_title_volume_coefficient.Width) / 2, label_title_volume_coefficient.Location.Y + label_title_volume_coefficient.Height + textBox_user_defined_value.Height * 2);

            panel_underline.Size = new Size(this.Width * 9 / 10, 2);
            panel_underline.Location = new Point((this.Width - label_title_volume_coefficient.Width) / 2, textBox_user_defined_value.Location.Y + textBox_user_defined_value.Height);

            button_confirm.Size = new Size(this.Width / 4, this.Height / 4);
            button_confirm.Text = (Properties.Resources.confirm);
            button_confirm.Font = _btn_Font;
            // Confirm is anchored to the bottom-right corner and cancel sits directly to its left.
            // At 961x403 both are 240x100, with confirm at (721,303) and cancel at (481,303).
            button_confirm.Location = new Point(this.Width - button_confirm.Width, this.Height - button_confirm.Height);

            button_cancel.Size = new Size(this.Width / 4, this.Height / 4);
            button_cancel.Text = (Properties.Resources.cancel);
            button_cancel.Font = _btn_Font;
            button_cancel.Location = new Point(button_confirm.Location.X - button_cancel.Width, button_confirm.Location.Y);

        }

        /// <summary>
        /// 設定柔和外框
        /// </summary>
        private void RoundedCorner()
        {
            //// 設定視窗柔化
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // The outline is built from the current Width and Height, so InitialLayout must
                // run after the control is sized.
                int corner_radius = 15;
                path.AddArc(0, 0, corner_radius * 2, corner_radius * 2, 180, 90);
                path.AddLine(corner_radius, 0, this.Width - corner_radius, 0);
                path.AddArc(this.Width - corner_radius * 2, 0, corner_radius * 2, corner_radius * 2, 270, 90);
                path.AddLine(this.Width, corner_radius, this.Width, this.Height - corner_radius);
                path.AddArc(this.Width - corner_radius * 2, this.Height - corner_radius * 2, corner_radius * 2, corner_radius * 2, 0, 90);
                path.AddLine(this.Width - corner_radius, this.Height, corner_radius, this.Height);
                path.AddArc(0, this.Height - corner_radius * 2, corner_radius * 2, corner_radius * 2, 90, 90);
                path.CloseFigure();

                this.Region = new Region(path);
            }
        }

        private void textbox_user_defined_value_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) {
                // Clearing ActiveControl takes focus away from the text box. SuppressKeyPress
                // keeps the Escape character from reaching KeyPress.
                this.ActiveControl = null;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void textbox_user_defined_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            var tb = sender as TextBox;

            // allow control chars (backspace, arrows, etc.)
            if (char.IsControl(e.KeyChar))
                return;

            // only digits and a single '.'
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                // Every character other than a digit or '.' is swallowed.
                e.Handled = true;
                return;
            }
            // A second decimal point is rejected.
            if (e.KeyChar == '.' && tb.Text.Contains('.'))
            {
                e.Handled = true;
                return;
            }

            // Digits are capped at two decimals whatever the caret position. With "0.12", dotIndex
            // is 1 and 4-1-1=2 decimals, so any further digit is blocked, even one typed before
            // the point. A selection lifts the cap because the typed character replaces the
            // selected text.
            if (tb.Text.Contains('.'))
            {
                var dotIndex = tb.Text.IndexOf('.');
                var decimalDigits = tb.Text.Length - dotIndex - 1;

                if (decimalDigits >= 2 && tb.SelectionLength == 0)
                {
                    e.Handled = true;
                }
            }
        }

        public void textbox_user_defined_value_Enter(object sender, EventArgs e)
        {
            // Focus entering the box is forwarded to subscribers without changing the text.
            eventEnterUserDefinedHandler(sender, e);
        }

        public void textbox_user_defined_value_Leave(object sender, EventArgs e)
        {
            eventLeaveUserDefinedHandler(sender, e);
        }

        public void button_confirm_Click(object sender, EventArgs e)
        {
            // The placeholder or empty text is treated as invalid without parsing.
            if(textBox_user_defined_value.Text == Properties.Resources.user_settings_volume_coefficient_exception || string.IsNullOrEmpty(textBox_user_defined_value.Text))
            {
                valid_value = false;
                eventConfirmClickHandler(sender, e);
            }
            else
            {
                float user_defined_value;
                // InvariantCulture makes '.' the decimal separator on any locale. Both bounds are
                // inclusive, so "0", "1" and "0.52" are valid and "1.01" is not.
                if (float.TryParse(textBox_user_defined_value.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out user_defined_value) && user_defined_value >= 0 && user_defined_value <= 1)
                {
                    valid_value = true;
                }
                else
                {
                    valid_value = false;
                }
                // The confirm event fires on both valid and invalid input, so the check for
                // validity belongs to the subscriber.
                eventConfirmClickHandler(sender, e);
            }
        }
        public void button_cancel_Click(object sender, EventArgs e)
        {
            eventCancelClickHandler(sender, e);
        }
    }
}
