/*
 * A preset-change notice with a "do not remind again" box. The check state is mirrored into
 * isChecked, and confirm hides the control. Only when the box is checked does confirm also save
 * the current versionCode under savePresetAlertStatus in the user-settings XML. InitialLayout
 * scales fonts and positions from the control's size and clears the check box on each call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Tools;

namespace Ultrasound.CustomView
{
    public partial class PresetChangeMessageView : UserControl
    {
        private bool isChecked = false;

        public PresetChangeMessageView()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // Pixel-unit fonts scaled from the given button font. With size 20 and DPI scale 1.25,
            // the body text is 24 px and the title is 27.2 px.
            Font tmpFont = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.5 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font title_Font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.7 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            label_preset_alert_title.Size = new Size((int)(Width * 0.8), (int)(Height * 0.2));
            label_preset_alert_title.Font = title_Font;
            label_preset_alert_title.Location = new Point(Width / 2 - label_preset_alert_title.Width / 2, (int)(Height * 0.05));

            textBox_preset_alert_text.Size = new Size((int)(Width * 0.8), (int)(Height * 0.6));
            textBox_preset_alert_text.Font = tmpFont;
            textBox_preset_alert_text.Location = new Point(Width / 2 - textBox_preset_alert_text.Width / 2, (int)(Height * 0.2));

            checkBox_do_not_remind_again.Font = tmpFont;
            checkBox_do_not_remind_again.Location = new Point(textBox_preset_alert_text.Location.X, (int)(Height * 0.75 - checkBox_do_not_remind_again.Height / 2));
            // If the box was checked, unchecking it here fires CheckedChanged, which clears
            // isChecked, so each layout pass starts with no saved choice.
            checkBox_do_not_remind_again.Checked = false;

            // The button's size comes from Height alone, and its right edge lines up with the text
            // box's right edge.
            button_confirm.Size = new Size((int)(Height * 0.4), (int)(Height * 0.2));
            button_confirm.Font = tmpFont;
            button_confirm.Location = new Point(textBox_preset_alert_text.Location.X + textBox_preset_alert_text.Width - button_confirm.Width, (int)(Height * 0.85 - button_confirm.Height / 2));
            // The text box spans 20% to 80% of Height, while the button is 20% tall, centered at
            // 85% and starts at 75%. They overlap, and bringing the button to the front keeps it
            // on top.
            button_confirm.BringToFront();
        }

        private void checkBox_do_not_remind_again_CheckedChanged(object sender, EventArgs e)
        {
            isChecked = checkBox_do_not_remind_again.Checked;
        }

        private void button_confirm_Click(object sender, EventArgs e)
        {
            Visible = false;
            if (isChecked)
            {
                SharedPreferences.prefs.WriteXML("savePresetAlertStatus", DeviceConnActivity.versionCode.ToString(), SharedPreferences.prefs.GetUserSetXmlPath());
            }
        }
    }
}
