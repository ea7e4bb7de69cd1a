/*
 * A yes/no prompt control. Yes raises
 * eventProbeConnectionImprovementNotificationViewYesClickHandler and then hides the control; no
 * only hides it. InitialLayout derives two pixel fonts from the given button font and places every
 * child from the control's Width and Height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class ProbeConnectionImprovementNotificationView : UserControl
    {
        public delegate void ProbeConnectionImprovementNotificationViewYesClickHandler();
        public event ProbeConnectionImprovementNotificationViewYesClickHandler eventProbeConnectionImprovementNotificationViewYesClickHandler;

        public ProbeConnectionImprovementNotificationView()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // Body text is 1.35 times and the title 1.65 times the base size divided by the DPI
            // scale. Both buttons use the larger title font.
            Font _tmpFont = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.35 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _title_Font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.65 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            label_title.Size = new Size((int)(Width * 0.8), (int)(Height * 0.5));
            label_title.Font = _title_Font;
            label_title.Location = new Point((int)(Width * 0.5 - label_title.Width * 0.5), (int)(Height * 0.15 - label_title.Height * 0.5));

            label_subtitle.Size = new Size((int)(Width * 0.8), (int)(Height * 0.5));
            label_subtitle.Font = _tmpFont;
            label_subtitle.Location = new Point((int)(Width * 0.5 - label_subtitle.Width * 0.5), (int)(Height * 0.4 - label_subtitle.Height * 0.5));

            button_yes.Size = new Size((int)(Width * 0.5), (int)(Height * 0.4));
            button_yes.Font = _title_Font;
            // Each button is half the width, centered at 25% and 75%, so the two meet in the
            // middle. Y centers on 80% of Height, raised by 5 pixels: Height 300 gives 240 - 60 -
            // 5 = 175.
            button_yes.Location = new Point((int)(Width * 0.25 - button_yes.Width * 0.5), (int)(Height * 0.8 - button_yes.Height * 0.5 - 5));

            button_no.Size = new Size((int)(Width * 0.5), (int)(Height * 0.4));
            button_no.Font = _title_Font;
            button_no.Location = new Point((int)(Width * 0.75 - button_no.Width * 0.5), (int)(Height * 0.8 - button_no.Height * 0.5 - 5));
        }

        private void button_no_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void button_yes_Click(object sender, EventArgs e)
        {
            // The handler runs before hiding, so it sees the control still visible.
            eventProbeConnectionImprovementNotificationViewYesClickHandler();
            Visible = false;
        }
    }
}
