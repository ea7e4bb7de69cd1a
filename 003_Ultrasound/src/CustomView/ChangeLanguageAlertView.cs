/*
 * A confirmation panel for switching the display language. InitialLayout sizes and places the
 * title, the two subtitle labels and both buttons as fractions of the control's current Width and
 * Height, so it must run after the control has its final size. Cancel only hides the panel, while
 * change raises the callback event and then hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class ChangeLanguageAlertView : UserControl
    {
        // change language callback delegate.
        public delegate void ChangeLanguageAlertViewCallbackHandler();
        // raised when the change button is clicked
        public event ChangeLanguageAlertViewCallbackHandler eventChangeLanguageAlertViewCallbackHandler;


		public ChangeLanguageAlertView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Both fonts come from the base font size divided by DPI_scale, so a 16 px base at scale
        /// 1.0 gives 24 px and 26.4 px. Each button takes half the width and is centred on the
        /// quarter or three-quarter point, so with Width 1089 they are 544 wide at x=0 and x=544
        /// and meet edge to edge, 5 px above the bottom.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            Font _btnB_Font_24 = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.5 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _btnB_Font_26 = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.65 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            this.label_title.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.5));
            this.label_title.Font = _btnB_Font_26;
            // Location is computed after Size and Font are set, so the centring uses the label's
            // resulting dimensions.
            this.label_title.Location = new Point((int)(((this.Width) * 0.5) - ((label_title.Width) * 0.5)), (int)(((this.Height) * 0.18) - ((label_title.Height) * 0.5)));

            this.label_subtitle_1.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.3));
            this.label_subtitle_1.Font = _btnB_Font_24;
            this.label_subtitle_1.Location = new Point(0, (int)(((this.Height) * 0.4) - ((label_subtitle_1.Height) * 0.5)));

            this.label_subtitle_2.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.3));
            this.label_subtitle_2.Font = _btnB_Font_24;
            this.label_subtitle_2.Location = new Point(0, (int)(((this.Height) * 0.6) - ((label_subtitle_2.Height) * 0.5)));


            this.button_cancel.Size = new Size((int)(this.Width * 0.5), (int)(this.Height * 0.2));
            this.button_cancel.Font = _btnB_Font_26;
            this.button_cancel.Location = new Point((int)(((this.Width) * 0.25) - ((button_cancel.Width) * 0.5)), ((this.Height) - (button_cancel.Height) - 5));

            this.button_change.Size = new Size((int)(this.Width * 0.5), (int)(this.Height * 0.2));
            this.button_change.Font = _btnB_Font_26;
            this.button_change.Location = new Point((int)(((this.Width) * 0.75) - ((button_change.Width) * 0.5)), ((this.Height) - (button_change.Height) - 5));
        }


        private void button_cancel_Click(object sender, EventArgs e)
        {
            // No event is raised here, so the language setting is left as it was.
            this.Visible = false;
        }

        private void button_change_Click(object sender, EventArgs e)
        {

            // Subscribers run first, and the panel is hidden only after they return.
            eventChangeLanguageAlertViewCallbackHandler();

            this.Visible = false;
        } 
    }
}
