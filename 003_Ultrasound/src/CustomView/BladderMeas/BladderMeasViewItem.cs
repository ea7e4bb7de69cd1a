/*
 * A clickable tile of an image over a caption that turns a click on either part into an event
 * carrying a fixed name. Each handler reads the clicked control's Tag and raises the matching
 * event with one of three names, so a caller must set the Tags and subscribe before clicks arrive.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView.BladderMeas
{
    public partial class BladderMeasViewItem : UserControl
    {
        /// <summary>
        /// Raised from the picture's click with the matched name.
        /// </summary>
        public delegate void BladderMeasViewItemClickedHandler_byPictureBox(string Tag);
        public event BladderMeasViewItemClickedHandler_byPictureBox eventBladderMeasViewItemClickedHandler_byPictureBox;

        /// <summary>
        /// Raised from the caption's click with the matched name.
        /// </summary>
        public delegate void BladderMeasViewItemClickedHandler_byLabel(string Tag);
        public event BladderMeasViewItemClickedHandler_byLabel eventBladderMeasViewItemClickedHandler_byLabel;

        public BladderMeasViewItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tag must be non-null, as ToString is called on it directly; "clear" is tested first, and
        /// a Tag matching none of the three names raises no event.
        /// </summary>
        private void pictureBox_bladder_measure_item_Click(object sender, EventArgs e)
        {
            if (((PictureBox)sender).Tag.ToString().Contains("bladderMeasViewItem_clear"))
            {
                // Invoked without a null check, so a subscriber must exist.
                eventBladderMeasViewItemClickedHandler_byPictureBox("bladderMeasViewItem_clear");
                Console.WriteLine("bladderMeasViewItem_clear is called");
            }
            else if (((PictureBox)sender).Tag.ToString().Contains("bladderMeasViewItem_L"))
            {
                eventBladderMeasViewItemClickedHandler_byPictureBox("bladderMeasViewItem_L");
                Console.WriteLine("bladderMeasViewItem_L is called");
            }
            else if (((PictureBox)sender).Tag.ToString().Contains("bladderMeasViewItem_R"))
            {
                eventBladderMeasViewItemClickedHandler_byPictureBox("bladderMeasViewItem_R");
                Console.WriteLine("bladderMeasViewItem_R is called");
            }

            return;
        }

        /// <summary>
        /// Same matching as the picture handler, but raising the caption's event; the Tag must be
        /// non-null and a subscriber present.
        /// </summary>
        private void label_bladder_measure_item_Click(object sender, EventArgs e)
        {
            if (((Label)sender).Tag.ToString().Contains("bladderMeasViewItem_clear"))
            {
                eventBladderMeasViewItemClickedHandler_byLabel("bladderMeasViewItem_clear");
                Console.WriteLine("bladderMeasViewItem_clear is called");
            }
            else if (((Label)sender).Tag.ToString().Contains("bladderMeasViewItem_L"))
            {
                eventBladderMeasViewItemClickedHandler_byLabel("bladderMeasViewItem_L");
                Console.WriteLine("bladderMeasViewItem_L is called");
            }
            else if (((Label)sender).Tag.ToString().Contains("bladderMeasViewItem_R"))
            {
                eventBladderMeasViewItemClickedHandler_byLabel("bladderMeasViewItem_R");
                Console.WriteLine("bladderMeasViewItem_R is called");
            }

            return;
        }
    }
}
