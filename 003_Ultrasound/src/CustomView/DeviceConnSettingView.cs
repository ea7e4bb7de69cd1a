/*
 * Provides a small two-row menu: an upper row of an icon and label that both raise the tutorial
 * event, and a lower row that both raise the settings event. Every click hides the menu before
 * raising its event. InitialLayout places the controls from the control's current Width and
 * Height, so it must run after the control has its final size. SpacingForLabel widens the control
 * when the widest row doesn't fit and then calls InitialLayout again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
    #region DeviceConnSettingView class
    /// <summary>
    /// DeviceConnSettingView
    /// menu offering the tutorial and the device connection settings
    /// </summary>
    public partial class DeviceConnSettingView : UserControl
    {
        #region delegate implemantation
        // delegate
        /// <summary>
        /// delegate for device connection setting tutorial raising event
        /// </summary>
        public delegate void DeviceConnSettingTutorialHandler(object sender, EventArgs e);
        /// <summary>
        /// delegate for device connection setting user raising event
        /// </summary>
        public delegate void DeviceConnSettingUserHandler(object sender, EventArgs e);

        // event
        /// <summary>
        /// device connection setting tutorial raising event
        /// </summary>
        public event DeviceConnSettingTutorialHandler eventDeviceConnSettingTutorialHandler;
        /// <summary>
        /// device connection setting user raising event
        /// </summary>
        public event DeviceConnSettingUserHandler eventDeviceConnSettingUserHandler;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public DeviceConnSettingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When APIKey.GetAPIKey returns either listed value, the tutorial row is hidden and the
        /// settings row is centred vertically; otherwise the two rows sit at one quarter and three
        /// quarters of the height.
        /// </summary>
        public void InitialLayout()
        {
            // Check
            if ((APIKey.GetAPIKey() == "ZENMERIO") || (APIKey.GetAPIKey() == "QUAVIZA"))
            {
                // User_Munal is hidden
                this.pictureBox_user_munal.Visible = false;
                this.label_tutorial.Visible = false;

                // The icon is a quarter of the width and half the height, centred in the left
                // quarter; at 225x106 it becomes 56x53 at (0, 27), since 53 / 2 truncates to 26.
                this.pictureBox_settings.Size = new Size(this.Width / 4, this.Size.Height / 2);
                this.pictureBox_settings.Location = new Point(((this.Width / 4) / 2) - (this.pictureBox_settings.Width / 2), (this.Size.Height / 2) - (this.pictureBox_settings.Height / 2));

                this.label_settings.Size = new Size(this.Width * 3 / 4, this.Size.Height);
                // Centres the label in the space right of the icon: at width 225 with the icon at
                // X 0 and 56 wide, the centre is 56 + 169 / 2 = 140, less half the label width.
                this.label_settings.Location = new Point((this.pictureBox_settings.Location.X + this.pictureBox_settings.Width) 
                                                            + (this.Width - this.pictureBox_settings.Width - this.pictureBox_settings.Location.X) / 2 - this.label_settings.Width / 2, 
                                                            this.Size.Height / 2 - this.label_settings.Height / 2);
            }
            else
            {
                // Base
                this.pictureBox_user_munal.Size = new Size(this.Width / 4, this.Size.Height / 4);
                // Each icon is 56x26 at 225x106 and sits at X 28 - 28 = 0; the tutorial icon
                // centres on Y 26 (top 13), the settings icon on Y 79 (top 66).
                this.pictureBox_user_munal.Location = new Point(((this.Width / 4) / 2) - (this.pictureBox_user_munal.Width / 2), (this.Size.Height / 4) - (this.pictureBox_user_munal.Height / 2));

                this.pictureBox_settings.Size = new Size(this.Width / 4, this.Size.Height / 4);
                this.pictureBox_settings.Location = new Point(((this.Width / 4) / 2) - (this.pictureBox_settings.Width / 2), (this.Size.Height * 3 / 4) - (this.pictureBox_settings.Height / 2));

                // Labels use the same centring as the single-row case, but on the quarter and
                // three-quarter lines of the height.
                this.label_tutorial.Location = new Point((this.pictureBox_user_munal.Location.X + this.pictureBox_user_munal.Width)
                                            + (this.Width - this.pictureBox_user_munal.Width - this.pictureBox_user_munal.Location.X) / 2 - this.label_tutorial.Width / 2,
                                            this.Size.Height / 4 - this.label_tutorial.Height / 2);
                this.label_settings.Location = new Point((this.pictureBox_settings.Location.X + this.pictureBox_settings.Width)
                            + (this.Width - this.pictureBox_settings.Width - this.pictureBox_settings.Location.X) / 2 - this.label_settings.Width / 2,
                            this.Size.Height * 3 / 4 - this.label_settings.Height / 2);
            }            
        }

        /// <summary>
        /// Compares each row's label-plus-icon width with the control's width; if neither row is
        /// wider, nothing changes and no relayout happens.
        /// </summary>
        public void SpacingForLabel()
        {
            // width
            int width_tutorial = this.label_tutorial.Width + this.pictureBox_user_munal.Width;
            int width_settings = this.label_settings.Width + this.pictureBox_settings.Width;
            // Get Max Width
            int width = Math.Max(width_tutorial, width_settings);

            if (width > this.Width)
            {
                int org_width = this.Width;

                // Adds 20% headroom and moves the control left by the growth so its right edge
                // stays put: a 250-pixel row in a 225-wide control gives width 300 and shifts X
                // left by 75.
                this.Width = (int)(width * 1.2);
                // Update
                this.Location = new Point(this.Location.X - (this.Width - org_width), this.Location.Y);

                // Layout
                this.InitialLayout();
            }
        }

        #region event handler

        /// <summary>
        /// The upper label and icon both route to the tutorial event; the lower pair both route to
        /// the settings event.
        /// </summary>
        private void label_tutorial_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            eventDeviceConnSettingTutorialHandler(sender, e);
        }

        private void label_settings_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            eventDeviceConnSettingUserHandler(sender, e);
        }

        private void pictureBox_user_munal_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            eventDeviceConnSettingTutorialHandler(sender, e);
        }

        private void pictureBox_settings_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            eventDeviceConnSettingUserHandler(sender, e);
        }
        #endregion
    }
    #endregion
}
