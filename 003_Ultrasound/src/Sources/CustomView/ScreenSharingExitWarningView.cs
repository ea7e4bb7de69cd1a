/*
 * Shows a rounded confirmation panel asking whether to stop viewing a shared screen. Every resize
 * recomputes the title, message and two buttons as fractions of the control's current size, then
 * clips the control and both buttons to rounded rectangles. Keep Watching only hides the panel.
 * Stop Watching passes the click to whatever handler was assigned to
 * eventbuttonStopWatchingClickHandler. Layout runs before rounding because the corner regions are
 * built from the sizes that layout has just set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView {
    public partial class ScreenSharingExitWarningView : UserControl {
        public ScreenSharingExitWarningView() {
            InitializeComponent();
            // Layout is driven by Resize rather than done once here, so the positions always
            // follow the panel's current size.
            Resize += ScreenSharingExitWarningView_Resize;
        }

        public delegate void buttonStopWatchingClickHandler(object sender, EventArgs e);

        /// <summary>
        /// This is a public delegate field, not an event, so the caller assigns it directly.
        /// </summary>
        public buttonStopWatchingClickHandler eventbuttonStopWatchingClickHandler;

        /// <summary>
        /// All sizes are proportional to the panel. At the designer size of 989x392 the title is
        /// 593x39 and is placed at x=(989-593)/2=198, y=58.
        /// </summary>
        public void InitialLayout() {
            label_title.Size = new Size((int) (Width * 0.6), (int) (Height * 0.1));
            label_title.Location = new Point((Width - label_title.Width) / 2, (int) (Height * 0.15));
            // AutoSize is switched on after the size is set, so the title grows to fit the
            // localized text while keeping the top-left corner just computed.
            label_title.AutoSize = true;
            label_title.Text = Properties.Resources.screen_sharing_viewer_exit_title;

            // AutoSize is turned off and MaximumSize cleared so the explicit width below takes
            // effect. Then AutoSize is turned back on with a maximum of 91% width and unlimited
            // height, so long text wraps and the label grows downward.
            label_message.AutoSize = false;
            label_message.MaximumSize = Size.Empty;
            label_message.Size = new Size((int) (Width * 0.91), label_title.Height);
            label_message.Location = new Point((Width - label_message.Width) / 2, label_title.Bottom + Height / 7);
            label_message.AutoSize = true;
            label_message.MaximumSize = new Size((int) (Width * 0.91), 0);
            label_message.Text = Properties.Resources.screen_sharing_viewer_exit_warning;

            button_keepWatching.Size = new Size((int) (Width * 0.30), (int) (Height * 0.17));
            // The buttons sit either side of the centre with a gap of 10% of the width. At width
            // 989 each button is 296 wide, Keep Watching starts at 494-296-49=149 and Stop
            // Watching at 494+49=543.
            button_keepWatching.Location = new Point(Width / 2 - button_keepWatching.Width - (int) (Width * 0.05),
                label_message.Bottom + (int) (Height * 0.1));
            button_keepWatching.Text = Properties.Resources.screen_sharing_viewer_exit_keep;

            button_stopWatching.Size = button_keepWatching.Size;
            button_stopWatching.Location = new Point(Width / 2 + (int) (Width * 0.05), button_keepWatching.Top);
            button_stopWatching.Text = Properties.Resources.screen_sharing_viewer_exit_stop;
        }

        private void ScreenSharingExitWarningView_Resize(object sender, EventArgs e) {
            InitialLayout();
            ApplyRoundedRegions();
        }

        private void ApplyRoundedRegions() {
            ApplyRoundCorner(this, 10);
            ApplyRoundCorner(button_keepWatching, 16);
            ApplyRoundCorner(button_stopWatching, 16);
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e) {
            Visible = false;
        }

        private void button_keepWatching_Click(object sender, EventArgs e) {
            Visible = false;
        }

        private void button_stopWatching_Click(object sender, EventArgs e) {
            eventbuttonStopWatchingClickHandler(sender, e);
        }

        private static void ApplyRoundCorner(Control control, int cornerRadius) {
            if (control == null || control.Width <= 0 || control.Height <= 0) {
                return;
            }

            // The radius is clamped to half the shorter side so the opposite arcs never overlap. A
            // radius of 16 stays 16 on a 296x66 button but becomes 10 on a control 20 pixels high.
            var measuredCornerRadius = Math.Min(cornerRadius, Math.Min(control.Width, control.Height) / 2);
            if (measuredCornerRadius <= 0) {
                return;
            }

            using (GraphicsPath path = new GraphicsPath()) {
                // The four corner arcs go clockwise from the top-left, and the path joins
                // consecutive arcs with straight edges.
                path.AddArc(0, 0, measuredCornerRadius * 2, measuredCornerRadius * 2, 180, 90);
                path.AddArc(control.Width - measuredCornerRadius * 2, 0, measuredCornerRadius * 2,
                    measuredCornerRadius * 2, 270, 90);
                path.AddArc(control.Width - measuredCornerRadius * 2, control.Height - measuredCornerRadius * 2,
                    measuredCornerRadius * 2, measuredCornerRadius * 2, 0, 90);
                path.AddArc(0, control.Height - measuredCornerRadius * 2, measuredCornerRadius * 2,
                    measuredCornerRadius * 2, 90, 90);
                path.CloseFigure();

                // The previous region is disposed only after the new one is assigned, since every
                // resize creates a fresh region.
                var oldRegion = control.Region;
                control.Region = new Region(path);
                oldRegion?.Dispose();
            }
        }
    }
}
