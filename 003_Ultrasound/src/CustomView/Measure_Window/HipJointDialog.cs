/*
 * Shows a hip joint prompt with a centred title and two half-width buttons along the bottom edge.
 * Clicking either button raises its matching parameterless event and then hides the control.
 * InitialLayout works from the control's current size, so it should run after that size is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView.Measure_Window
{
    public partial class HipJointDialog : UserControl
    {
        //左右大按鈕
        public event HipJointDialogLeftClickHandler eventHipJointDialogLeftClickHandler;
        public event HipJointDialogRightClickHandler eventHipJointDialogRightClickHandler;
        public delegate void HipJointDialogLeftClickHandler();
        public delegate void HipJointDialogRightClickHandler();

        public HipJointDialog()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // Font sizes scale the given font's size and divide by DPI_scale. For example, size 20
            // at scale 1.25 gives 22.4 px here and 27.2 px for the bold title.
            Font _ButtonBNormal = new Font("微軟正黑體", Convert.ToSingle(_btnB_Font.Size * 1.4 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _ButtonBBold = new Font("微軟正黑體", Convert.ToSingle(_btnB_Font.Size * 1.7 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);

            //title
            label_title.Size = new Size((int)(this.Width * 0.125), (int)(this.Height * 0.1));
            label_title.Font = _ButtonBBold;
            label_title.Location = new Point(this.Width / 2 - label_title.Width / 2, (int)(this.Height * 0.17));

            //left button
            button_left.Size = new Size(this.Width / 2, (int)(this.Height * 0.4));
            button_left.Font = _ButtonBNormal;
            // Each button takes half the width and 40% of the height and sits on the bottom edge.
            // At 701×211 each is 350×84 at y 127, and the right one starts at x 350.
            button_left.Location = new Point(0, this.Height - button_left.Height);

            //right button
            button_right.Size = new Size(this.Width / 2, (int)(this.Height * 0.4));
            button_right.Font = _ButtonBNormal;
            button_right.Location = new Point(button_left.Width, this.Height - button_right.Height);
        }

        private void button_left_Click(object sender, EventArgs e)
        {
            // The subscriber runs before the dialog hides itself.
            eventHipJointDialogLeftClickHandler();
            this.Visible = false;
        }

        private void button_right_Click(object sender, EventArgs e)
        {
            eventHipJointDialogRightClickHandler();
            this.Visible = false;
        }
    }
}
