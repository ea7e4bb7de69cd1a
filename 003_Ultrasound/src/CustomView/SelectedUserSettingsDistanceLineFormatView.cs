using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ultrasound.CustomView {
    public partial class SelectedUserSettingsDistanceLineFormatView : System.Windows.Forms.UserControl {
        public SelectedUserSettingsDistanceLineFormatView() {
            InitializeComponent();
        }

        /// <summary>
        /// Splits the control's height into two equal buttons with a 1 px gap. With a height of 208
        /// each button is 104 high and the second starts at y 105. The shapes must be cut after
        /// resizing, because the paths read the buttons' new size.
        /// </summary>
        public void InitialLayout()
        {
            //button
            button_show_dotted_lines.Size = new System.Drawing.Size(this.Width, (int)this.Size.Height / 2);
            button_show_dotted_lines.Location = new System.Drawing.Point(0, 0);
            drawRoundedButtonShowDottedLines(button_show_dotted_lines);
            button_do_not_show.Size = new System.Drawing.Size(this.Width, (int)this.Size.Height / 2);
            button_do_not_show.Location = new System.Drawing.Point(0, ((int)this.Size.Height / 2) + 1);
            drawRoundedButtonDoNnotShow(button_do_not_show);
        }

        /// <summary>
        /// Draw a rounded button on the button.
        /// </summary>
        /// <param name="roundedButton">the button you want draw.</param>
        private void drawRoundedButtonShowDottedLines(Button roundedButton)
        {
            // This is the upper button: its top corners are rounded and its bottom corners are
            // square, so the pair looks like one rounded box.
            GraphicsPath gp = new GraphicsPath();
            int radius = 15;

            // Top left corner (radius x 2, radius x 2, 90 degree arc, starting 180 degrees).
            gp.AddArc(0, 0, radius * 2, radius * 2, 180, 90);

            // Top right corner (button width -radius x 2, y, 90 degree arc, starting 270 degrees).
            gp.AddArc(roundedButton.Width - (radius * 2), 0, radius * 2, radius * 2, 270, 90);

            // Right edge down to the bottom right corner.
            gp.AddLine(roundedButton.Width, radius, roundedButton.Width, roundedButton.Height);

            //Button bottom left corner (button width, button height).
            gp.AddLine(roundedButton.Width, roundedButton.Height, 0, roundedButton.Height);
            // Draw line to complete figure.
            gp.CloseAllFigures();

            // Set button shape.
            roundedButton.Region = new System.Drawing.Region(gp);
        }

        /// <summary>
        /// This is the lower button: its top corners are square and its bottom corners are rounded.
        /// A radius of 15 means each arc fills a 30 by 30 corner square.
        /// </summary>
        private void drawRoundedButtonDoNnotShow(Button roundedButton)
        {
            GraphicsPath gp = new GraphicsPath();
            int radius = 15;

            // Left edge up to the top left corner.
            gp.AddLine(0,radius,0,0);

            // Top edge to the top right corner.
            gp.AddLine(0,0,roundedButton.Width, 0);

            // Right edge down to the bottom.
            gp.AddLine(roundedButton.Width, 0, roundedButton.Width, roundedButton.Height);

            // Bottom right and bottom left rounded corners.
            gp.AddArc(roundedButton.Width - (radius * 2), roundedButton.Height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddArc(0, roundedButton.Height - (radius * 2), radius * 2, radius * 2, 90, 90);
            
            // Draw line to complete figure.
            gp.CloseAllFigures();

            // Set button shape.
            roundedButton.Region = new System.Drawing.Region(gp);
        }

        /// <summary>
        /// Passes the click on with its original sender. A handler must be subscribed before either
        /// button can be clicked.
        /// </summary>
        private void button_show_dotted_lines_Click(object sender, System.EventArgs e)
        {
            eventSelectedUserSettingsDistanceLineFormatShowDottedLinesHandler(sender, e);
        }

        private void button_do_not_show_Click(object sender, System.EventArgs e)
        {
            eventSelectedUserSettingsDistanceLineFormatDoNotShowHandler(sender, e);
        }


    }
}
