/*
 * A fixed-size notice control showing a message and an OK button that hides the control; the
 * constructor rescales the designer layout to the control's own size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class BladderMeasSave2ndImage : UserControl
    {
        public BladderMeasSave2ndImage()
        {
            InitializeComponent();
            InitialLayout();
        }

        public void InitialLayout()
        {
            // With the designer's 663×181 size, the button becomes 132×36 at (465, 109).
            button_ok.Size = new Size(this.Width / 5, this.Height / 5);
            button_ok.Location = new Point(this.Width - (int)(button_ok.Width*1.5), this.Height - button_ok.Height * 2);


            label_2nd_image_save.Location = new Point(this.Width / (15), this.Height / 4);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
