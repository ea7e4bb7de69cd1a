/*
 * User control for an export confirmation: InitialLayout sizes and places its buttons and labels
 * relative to its own size, Cancel only hides it, and OK hides it and raises the confirm event
 * with an export type chosen from the content label's text.
 */
namespace Ultrasound.CustomView {
    public partial class PicSelectedImageItemContainVideoView : System.Windows.Forms.UserControl {
        public PicSelectedImageItemContainVideoView() {
            InitializeComponent();
        }

        public void InitialLayout()
        {
            // Buttons take a quarter of the width and a tenth of the height; at 929 × 422, OK is
            // 232 × 42 at (639, 338) and Cancel sits a quarter button-width to its left at (349,
            // 338).
            button_ok.Size = new System.Drawing.Size(this.Width / 4, this.Height / 10);
            button_ok.Location = new System.Drawing.Point(this.Width - button_ok.Width - button_ok.Width / 4,this.Height - button_ok.Height*2);
            button_cancel.Size = button_ok.Size;
            button_cancel.Location = new System.Drawing.Point(button_ok.Location.X - button_ok.Width/4 - button_cancel.Width, button_ok.Location.Y);
            label_export_tips.Location = new System.Drawing.Point((int)(this.Width * 0.08), (int)(this.Height * 0.1));
            label_export_video_content.Location = new System.Drawing.Point(label_export_tips.Location.X, label_export_tips.Location.Y + label_export_tips.Height * 2);
            label_export_video_content.Text = Ultrasound.Properties.Resources.export_have_video_tip;
        }

        private void button_ok_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            // Checked in order, so text containing several resource strings maps to the first
            // match; if none match, the control is still hidden but no event is raised.
            if (label_export_video_content.Text.Contains(Ultrasound.Properties.Resources.title_export_video))
            {
                eventPicSelectedImageItemContainVideoViewConfirmHandler(2);
            }
            else if (label_export_video_content.Text.Contains(Ultrasound.Properties.Resources.export_have_video_tip))
            {
                eventPicSelectedImageItemContainVideoViewConfirmHandler(3);
            }
            else if (label_export_video_content.Text.Contains(Ultrasound.Properties.Resources.dicom_tip_content))
            {
                eventPicSelectedImageItemContainVideoViewConfirmHandler(4);
            }
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }
    }
}
