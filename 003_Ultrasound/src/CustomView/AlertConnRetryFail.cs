/*
 * Shows a connection-retry failure alert: the designer half builds a title label, a read-only
 * multiline message box and a confirm button. InitialLayout resizes and repositions all three
 * relative to the control's current Width and Height. The confirm button only hides the control,
 * so the owner shows it again by setting Visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Ultrasound.CustomView
{
    public partial class AlertConnRetryFail : UserControl
    {
        public AlertConnRetryFail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Font sizes are _Font.Size times a factor, divided by DPI_scale and truncated to int. For
        /// example, size 20 at scale 1.25 gives a title of 26/1.25 = 20.8, so 20, and a body of
        /// 16/1.25 = 12.8, so 12.
        /// </summary>
        public void InitialLayout(Font _Font, float DPI_scale)
        {
            Form parentForm = this.FindForm();
            // While the parent form is minimized, the method returns early and keeps the previous
            // layout.
            if (parentForm != null && parentForm.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            label_alert_conn_retry_fail_title.Font = new Font(label_alert_conn_retry_fail_title.Font.FontFamily,
                                                            (int)((_Font.Size * 1.3) / DPI_scale),
                                                            label_alert_conn_retry_fail_title.Font.Style);
            label_alert_conn_retry_fail_title.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.2));
            label_alert_conn_retry_fail_title.Location = new Point((int)(this.Width * 0.5 - label_alert_conn_retry_fail_title.Width / 2),
                                                                (int)(this.Height * 0.05));

            // The text box and button take the label's font family and style, so the label font
            // must be set first.
            textBox_alert_conn_retry_fail.Font = new Font(label_alert_conn_retry_fail_title.Font.FontFamily,
                                                        (int)((_Font.Size * 0.8) / DPI_scale),
                                                        label_alert_conn_retry_fail_title.Font.Style);
            textBox_alert_conn_retry_fail.Size = new Size((int)(this.Width * 0.9), (int)(this.Height* 0.6));
            textBox_alert_conn_retry_fail.Location = new Point(this.Width / 2 - textBox_alert_conn_retry_fail.Width/2,
                                                              (int)(this.Height * 0.2));

            button_conn_retry_fail_confirm.Font = new Font(label_alert_conn_retry_fail_title.Font.FontFamily,
                                                            (int)((_Font.Size * 0.8) / DPI_scale),
                                                            label_alert_conn_retry_fail_title.Font.Style);
            // Width comes from Height, not Width. The button's right edge lines up with the text
            // box's right edge, and the button is centred vertically at 85% of the height.
            button_conn_retry_fail_confirm.Size = new Size((int)(this.Height * 0.5), (int)(this.Height * 0.2));
            button_conn_retry_fail_confirm.Location = new Point(((textBox_alert_conn_retry_fail.Location.X + textBox_alert_conn_retry_fail.Width) - button_conn_retry_fail_confirm.Width),
                                                                (int)(this.Height * 0.85 - button_conn_retry_fail_confirm.Height / 2));
            button_conn_retry_fail_confirm.BringToFront();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
