/*
 * Edits one LVOT diameter value in cm. A key filter limits typing to digits, control keys and a
 * single decimal point. The confirm label checks the text and reports the result through one event
 * that carries an error code. Close and cancel restore the hint text and hide the control.
 * InitialLayout places the children using the control's current size.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView.Measure_Window
{
    public partial class LVOTEditTable : UserControl
    {
        //確定按鈕與輸入檢查的事件
        public event LVOTEditTableClickHandler eventLVOTEditTableClickHandler;
        /// <summary>
        /// FieldErrorCode is 0 on success, -1 for empty or hint text, -2 for more than five
        /// characters, -3 for unparsable text (passed in s), and -4 when a comma is typed.
        /// </summary>
        public delegate void LVOTEditTableClickHandler(int FieldErrorCode, string s = "");

        public LVOTEditTable()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // The title, label_cm and the two buttons use 1.7, 1.1 and 1.3 times the given font
            // size, each divided by DPI_scale.
            Font _ButtonBNormal = new Font("微軟正黑體", Convert.ToSingle(_btnB_Font.Size * 1.1 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _ButtonBNormalSmall = new Font("微軟正黑體", Convert.ToSingle(_btnB_Font.Size * 1.3 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _ButtonBBold = new Font("微軟正黑體", Convert.ToSingle(_btnB_Font.Size * 1.7 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            //title
            label_title.Size = new Size((int)(this.Width * 0.125), (int)(this.Height * 0.062));
            label_title.Font = _ButtonBBold;
            label_title.Location = new Point(this.Width / 2 - label_title.Width / 2, (int)(this.Height * 0.1));

            //line
            label_line.Size = new Size(label_line.Width, 2);

            //cm
            watermarkTextBox_cm.Size = new Size(label_line.Width, label_title.Height);
            // The text box takes label_line's width and the title's height, so both of those must
            // be sized first. Its position then anchors label_cm to its right and label_line below
            // it.
            watermarkTextBox_cm.Location = new Point(this.Width / 2 - watermarkTextBox_cm.Width / 2,
                                                                                           (int)(this.Height * 0.4));
            // Unlike the other fonts, this size is not divided by DPI_scale.
            watermarkTextBox_cm.Font = new Font("微軟正黑體", Convert.ToSingle(_btnB_Font.Size * 0.9),
                                           FontStyle.Bold, GraphicsUnit.Pixel, 136);
            watermarkTextBox_cm.SetDefaultText(Resources.cardiac_lvot_edit_hint);

            //cm
            label_cm.Size = label_title.Size;
            label_cm.Font = _ButtonBNormal;
            label_cm.Location = new Point(watermarkTextBox_cm.Location.X + watermarkTextBox_cm.Width, watermarkTextBox_cm.Location.Y);

            //label_line
            label_line.Location = new Point(watermarkTextBox_cm.Location.X, watermarkTextBox_cm.Location.Y + watermarkTextBox_cm.Height);

            //取消
            label_cancel.Size = new Size((int)(this.Width * 0.225), (int)(this.Height * 0.06));
            label_cancel.Font = _ButtonBNormalSmall;
            // Cancel is centred on the first quarter of the width and confirm on the third
            // quarter, both at 80% of the height. At 517×286 each is 116×17, with cancel at (71,
            // 220) and confirm at (329, 220).
            label_cancel.Location = new Point(this.Width / 4 - label_cancel.Width / 2,
                                           (int)(this.Height * 0.8 - label_cancel.Height / 2));


            //確定
            label_confirm.Size = new Size((int)(this.Width * 0.225), (int)(this.Height * 0.06));
            label_confirm.Font = _ButtonBNormalSmall;
            label_confirm.Location = new Point(this.Width / 4 * 3 - label_confirm.Width / 2,
                                           (int)(this.Height * 0.8 - label_confirm.Height / 2));

            //關閉按鈕
            pictureBox_close.Size = new Size((int)(this.Width * 0.06), (int)(this.Width * 0.06));
            pictureBox_close.Location = new Point(this.Width- pictureBox_close.Width, 0);
        }

        private void label_confirm_Click(object sender, EventArgs e)
        {
            //判斷是正確格式, 和5字內
            if (string.IsNullOrEmpty(watermarkTextBox_cm.Text) ||
                watermarkTextBox_cm.Text.Contains(Resources.cardiac_lvot_edit_hint))
            {
                // Text containing the hint is treated the same as empty text.
                eventLVOTEditTableClickHandler(-1);
                return;
            }

            // Count() counts characters, so "12.345" (six characters) is rejected.
            if (watermarkTextBox_cm.Text.Count() > 5)
            {
                eventLVOTEditTableClickHandler(-2);
                return;
            }

            //解析數值
            if (!float.TryParse(watermarkTextBox_cm.Text, out float tmpValue))
            {
                //數值\非空直 就是 單位錯
                string tmpString = "";
                // The text has already failed to parse at this point, so tmpString ends up holding
                // the raw text that is sent with -3.
                if (!float.TryParse(watermarkTextBox_cm.Text, out tmpValue))
                {
                    tmpString += watermarkTextBox_cm.Text;
                }

                eventLVOTEditTableClickHandler(-3, tmpString);
                return;
            }


            // Success passes no value and leaves the control visible. A subscriber needs the
            // public watermarkTextBox_cm to get the number.
            eventLVOTEditTableClickHandler(0);
        }

        private void pictureBox_close_Click(object sender, EventArgs e)
        {
            // Restoring the hint means the next edit starts from text that label_confirm_Click
            // treats as empty.
            watermarkTextBox_cm.SetDefaultText(Resources.cardiac_lvot_edit_hint);
            this.Visible = false;
        }

        private void label_cancel_Click(object sender, EventArgs e)
        {
            watermarkTextBox_cm.SetDefaultText(Resources.cardiac_lvot_edit_hint);
            this.Visible = false;
        }

        private void watermarkTextBox_cm_KeyPress(object sender, KeyPressEventArgs e)
        {
            //判斷模式是浮點, 只能輸入數字與小數點
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                // A comma is reported with -4 and, like every other rejected character, is dropped
                // by setting Handled.
                if (e.KeyChar == ',')
                {
                    eventLVOTEditTableClickHandler(-4);
                }
                e.Handled = true;
            }

            // 只允許一個小數點
            if (e.KeyChar == '.' && ((TextBox)sender).Text.Contains("."))
            {
                // A second dot is dropped based on the text already in the box.
                e.Handled = true;
            }
        }
    }
}
