/*
 * A banner control that offers a switch to a 5G channel. Each of its two buttons raises its own
 * event and then hides the banner. InitialLayout is skipped while the host form is minimized. It
 * places the message near the top left and right-aligns the two buttons from the control's size.
 */
using System;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class RecommendChange5GChannelAlert : UserControl
    {
        public delegate void SwitchTo5GSwitchHandler();
        public delegate void SwitchTo5GPassHandler();

        public event SwitchTo5GSwitchHandler eventSwitchTo5GSwitchHandler;
        public event SwitchTo5GPassHandler eventSwitchTo5GPassHandler;

        public RecommendChange5GChannelAlert()
        {
            InitializeComponent();
        }

        public void InitialLayout(System.Drawing.Font _Font, float DPI_scale)
        {
            Form form = FindForm();
            if (form != null && form.WindowState == FormWindowState.Minimized)
                return;

            // Font sizes are truncated to whole units, and both buttons reuse the label's family
            // and style.
            label_recommend_alert_title.Font = new System.Drawing.Font(label_recommend_alert_title.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), label_recommend_alert_title.Font.Style);
            label_recommend_alert_title.Location = new System.Drawing.Point((int)(Width * 0.05), (int)(Height * 0.2));

            button_switch.Font = new System.Drawing.Font(label_recommend_alert_title.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), label_recommend_alert_title.Font.Style);
            // The button's width and height both come from Height, at 0.8 and 0.3 of it.
            button_switch.Size = new System.Drawing.Size((int)(Height * 0.8), (int)(Height * 0.3));
            button_switch.Location = new System.Drawing.Point((int)(Width * 0.99 - button_switch.Width), (int)(Height * 0.78 - button_switch.Height * 0.5));

            button_pass.Font = new System.Drawing.Font(label_recommend_alert_title.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), label_recommend_alert_title.Font.Style);
            button_pass.Size = new System.Drawing.Size((int)(Height * 0.8), (int)(Height * 0.3));
            // Placed left of the switch button with a gap of 1% of Width. For Width 1100 and
            // Height 170, each button is 136 by 51, the switch X is 1089 - 136 = 953, the pass X
            // is 953 - 11 - 136 = 806, and both Y values are 107.
            button_pass.Location = new System.Drawing.Point((int)(button_switch.Location.X - Width * 0.01 - button_pass.Width), (int)(Height * 0.78 - button_pass.Height * 0.5));
        }

        private void button_switch_Click(object sender, EventArgs e)
        {
            // The event is raised before hiding, so a handler still sees the banner visible.
            eventSwitchTo5GSwitchHandler();
            Visible = false;
        }

        private void button_pass_Click(object sender, EventArgs e)
        {
            eventSwitchTo5GPassHandler();
            Visible = false;
        }
    }
}
