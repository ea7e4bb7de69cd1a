/*
 * Presents three stacked choices for the volume coefficient: 0.52, 0.7 and user-defined.
 * InitialLayout splits the control's height into three full-width buttons. It rounds only the top
 * corners of the first button and the bottom corners of the last, so the stack reads as one
 * rounded panel. Each click is forwarded unchanged to its own public event, and applying the
 * chosen value is left to the subscribers. Nothing here reacts to resizing, so the owner must call
 * InitialLayout once the control has its final size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Ultrasound.Sources.CustomView
{
    public partial class SelectedUserSettingsVolumeCoefficientView : UserControl
    {
        public SelectedUserSettingsVolumeCoefficientView()
        {
            InitializeComponent();
        }
        public delegate void SelectedVolumeCoefficient52Handler(object sender, System.EventArgs e);
        public delegate void SelectedVolumeCoefficient70Handler(object sender, System.EventArgs e);
        public delegate void SelectedVolumeCoefficientUserDefinedHandler(object sender, System.EventArgs e);
        /// <summary>
        /// The three events carry identical signatures but use separate delegate types, so each
        /// choice needs its own subscription.
        /// </summary>
        public event SelectedVolumeCoefficient52Handler eventSelectedVolumeCoefficient52Handler;
        public event SelectedVolumeCoefficient70Handler eventSelectedVolumeCoefficient70Handler;
        public event SelectedVolumeCoefficientUserDefinedHandler eventSelectedVolumeCoefficientUserDefinedHandler;
        public void InitialLayout()
        {
            // The last button takes the remainder, so integer division never leaves a gap. A
            // height of 244 gives 81, 81 and 82.
            int first_button_height = this.Height / 3;
            int second_button_height = this.Height / 3;
            int third_button_height = this.Height - first_button_height - second_button_height;

            button_coefficient_52.Size = new Size(this.Width, first_button_height);
            button_coefficient_52.Location = new Point(0, 0);
            // The region is built from the button's size, so it must be applied after the size is
            // set.
            drawTopRoundCorner(button_coefficient_52);

            button_coefficient_70.Size = new Size(this.Width, second_button_height);
            button_coefficient_70.Location = new Point(0, first_button_height);

            button_user_defined.Size = new Size(this.Width, third_button_height);
            button_user_defined.Location = new Point(0, first_button_height + second_button_height);
            drawbuttomRoundCorner(button_user_defined);
        }
        /// <summary>
        /// Clips with a fixed radius of 15. The path runs from the top-left arc along the top edge
        /// to the top-right arc, then straight down the right side, along the bottom and back. The
        /// bottom corners stay square so they meet the next button flush.
        /// </summary>
        private void drawTopRoundCorner(Button first_button_in_list)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                int corner_radius = 15;
                path.AddArc(0, 0, 2 * corner_radius, 2 * corner_radius, 180, 90);
                path.AddLine(corner_radius, 0, first_button_in_list.Width - corner_radius, 0);
                path.AddArc(first_button_in_list.Width - corner_radius * 2, 0, 2 * corner_radius, 2 * corner_radius, 270, 90);
                path.AddLine(first_button_in_list.Width, corner_radius, first_button_in_list.Width, first_button_in_list.Height);
                path.AddLine(first_button_in_list.Width, first_button_in_list.Height, 0, first_button_in_list.Height);
                path.CloseFigure();

                first_button_in_list.Region = new System.Drawing.Region(path);
            }
        }
        /// <summary>
        /// Mirror of drawTopRoundCorner: the top edge stays square to meet the button above, and
        /// only the two bottom corners are arced with radius 15.
        /// </summary>
        private void drawbuttomRoundCorner(Button last_button_in_list)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                int corner_radius = 15;
                path.AddLine(0, 0, last_button_in_list.Width, 0);
                path.AddLine(last_button_in_list.Width, 0, last_button_in_list.Width, last_button_in_list.Height - corner_radius);
                path.AddArc(last_button_in_list.Width - corner_radius * 2, last_button_in_list.Height - corner_radius * 2, 2 * corner_radius, 2 * corner_radius, 0, 90);
                path.AddLine(last_button_in_list.Width - corner_radius, last_button_in_list.Height, corner_radius, last_button_in_list.Height);
                path.AddArc(0, last_button_in_list.Height - corner_radius * 2, 2 * corner_radius, 2 * corner_radius, 90, 90);
                path.CloseFigure();

                last_button_in_list.Region = new System.Drawing.Region(path);
            }
        }

        /// <summary>
        /// The clicked button is passed on as sender, so subscribers can tell which control raised
        /// the choice.
        /// </summary>
        private void button_coefficient_52_Click(object sender, EventArgs e)
        {
            eventSelectedVolumeCoefficient52Handler(sender, e);
        }

        private void button_coefficient_70_Click(object sender, EventArgs e)
        {
            eventSelectedVolumeCoefficient70Handler(sender, e);
        }

        private void button_user_defined_Click(object sender, EventArgs e)
        {
            eventSelectedVolumeCoefficientUserDefinedHandler(sender, e);
        }
    }
}
