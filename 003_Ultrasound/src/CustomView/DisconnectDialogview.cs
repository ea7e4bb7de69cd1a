/*
 * Shows a disconnect prompt with a title, a subtitle, a hidden read-only text box and two buttons.
 * The host calls InitialLayout once the control has its final size. That call rescales the fonts
 * and rebuilds every child's bounds from the control's Width and Height. Each button raises its
 * own event and then hides the control, so the host decides what follows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class DisconnectDialogView : UserControl
    {
        #region Callback function
        /// <summary>
        /// Raised by the Back button without a null check, so a subscriber must be attached before
        /// that button can be clicked.
        /// </summary>
        public delegate void DisconnectDialogViewCallbackHandler();
        public event DisconnectDialogViewCallbackHandler eventDisconnectDialogViewCallbackHandler;
        /// <summary>
        /// Raised by the Keep button, which also needs a subscriber attached first.
        /// </summary>
        public delegate void DisconnectDialogViewKeepClickHandler();
        public event DisconnectDialogViewKeepClickHandler eventDisconnectDialogViewKeepClickHandler;
        #endregion

        public DisconnectDialogView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fonts are the caller's size times 1.5 or 1.65, divided by DPI_scale, in pixels; size 20
        /// at scale 1.25 gives 24 and 26.4. At 1334x231 the text box becomes 1067x92 at (133, 41).
        /// Each button becomes 667x92 at y 133, with Back at x 0 and Keep at x 667, so the two
        /// halves fill the width.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            Font tmpFont2 = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.5) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font tmpFont3 = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.65) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            this.textBox_disconnect.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.4));
            this.textBox_disconnect.Font = tmpFont3;
            // Centring reads the width assigned just above, so Size must be set before Location.
            this.textBox_disconnect.Location = new Point((int)(this.Width * 0.5 - this.textBox_disconnect.Width * 0.5), (int)(this.Height * 0.18));

            this.label_title.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.5));
            this.label_title.Font = tmpFont3;
            this.label_title.Location = new Point((int)(this.Width * 0.5 - this.label_title.Width * 0.5), (int)(this.Height * 0.18 - this.label_title.Height * 0.5));
            this.label_subtitle.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.5));
            this.label_subtitle.Font = tmpFont2;
            this.label_subtitle.Location = new Point((int)(this.Width * 0.5 - this.label_subtitle.Width * 0.5), (int)(this.Height * 0.4 - this.label_subtitle.Height * 0.5));

            this.button_DisconnectBack.Size = new Size((int)(this.Width * 0.5), (int)(this.Height * 0.4));
            this.button_DisconnectBack.Font = tmpFont3;
            this.button_DisconnectBack.Location = new Point((int)(this.Width * 0.25 - this.button_DisconnectBack.Width * 0.5), (int)(this.Height * 0.8 - this.button_DisconnectBack.Height * 0.5 - 5));

            this.button_DisconnectKeep.Size = new Size((int)(this.Width * 0.5), (int)(this.Height * 0.4));
            this.button_DisconnectKeep.Font = tmpFont3;
            this.button_DisconnectKeep.Location = new Point((int)(this.Width * 0.75 - this.button_DisconnectKeep.Width * 0.5), (int)(this.Height * 0.8 - this.button_DisconnectKeep.Height * 0.5 - 5));
        }

        private void button_DisconnectBack_Click(object sender, EventArgs e)
        {
            eventDisconnectDialogViewCallbackHandler();
            this.Visible = false;
        }

        private void button_DisconnectKeep_Click(object sender, EventArgs e)
        {
            eventDisconnectDialogViewKeepClickHandler();
            this.Visible = false;
        }
    }
}
