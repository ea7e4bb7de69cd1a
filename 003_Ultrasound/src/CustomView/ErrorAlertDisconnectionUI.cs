/*
 * Shows an alert banner with a message and an OK button that only hides the control. InitialLayout
 * scales both fonts from the caller's font and places the children from the control's size. It
 * skips all of this while the hosting form is minimized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class ErrorAlertDisconnectionUI : UserControl
    {
        public ErrorAlertDisconnectionUI()
        {
            InitializeComponent();
        }
        public void InitialLayout(Font _Font, float DPI_scale)
        {
            Form tmpForm = this.FindForm();
            if (tmpForm != null)
            {
                if (tmpForm.WindowState == FormWindowState.Minimized)
                    return;
            }

        // The size is truncated to an int, so 20 * 0.8 / 1.25 = 12.8 becomes 12.
        this.label_alert_title.Font = new Font(this.label_alert_title.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), this.label_alert_title.Font.Style);
            this.label_alert_title.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.6));
            this.label_alert_title.Location = new System.Drawing.Point((int)(this.Width * 0.03), (int)(this.Height * 0.30 - this.label_alert_title.Height / 2));
            this.button_ok.Font = new System.Drawing.Font(this.label_alert_title.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), this.label_alert_title.Font.Style);
            // The button is sized from Height alone: at 150 high it is 90x45, and its right edge
            // sits at 99% of the width.
            this.button_ok.Size = new Size((int)(this.Height * 0.6), (int)(this.Height * 0.3));
            this.button_ok.Location = new System.Drawing.Point((int)(this.Width * 0.99 - this.button_ok.Width), (int)(this.Height * 0.78 - this.button_ok.Height * 0.5));
        }
        private void button_ok_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
