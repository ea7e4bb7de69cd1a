/*
 * Wraps three designer-placed BladderMeasViewItem controls (clear-all, left volume, right volume)
 * and forwards their clicks upward. The constructor gives each item an icon loaded from disk, a
 * caption from the resources and a tag string. It then subscribes both of the item's click events
 * to two private relays. The relays re-raise this view's own events, passing the item's string
 * argument through unchanged, so a parent can tell the items apart only by that string.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView.BladderMeas
{
    public partial class BladderMeasView : UserControl
    {
        public BladderMeasView()
        {
            InitializeComponent();

            // Icon paths are relative, so they resolve against the process's current directory;
            // Image.FromFile throws when the file is absent, which ends construction with an
            // exception.
            bladderMeasViewItem_clearAll.pictureBox_bladder_measure_item.BackgroundImage
                = Image.FromFile(@".\Resource\FreezeLeft\Measure\m_clearAll.png");
            bladderMeasViewItem_clearAll.label_bladder_measure_item.Text = Properties.Resources.clearAll;
            // The picture box and label of one item carry the same tag, so a parent gets the same
            // identifier whichever half was clicked; only the event that fires tells the halves
            // apart.
            bladderMeasViewItem_clearAll.pictureBox_bladder_measure_item.Tag = "bladderMeasViewItem_clear";
            bladderMeasViewItem_clearAll.label_bladder_measure_item.Tag = "bladderMeasViewItem_clear";
            bladderMeasViewItem_clearAll.eventBladderMeasViewItemClickedHandler_byPictureBox
                += this.BladderMeasItem_byPictureBox_Click;
            bladderMeasViewItem_clearAll.eventBladderMeasViewItemClickedHandler_byLabel
                += this.BladderMeasItem_byLabel_Click;
            bladderMeasViewItem_clearAll.Visible = true;

            // The left and right items share one icon and differ only in caption and tag.
            bladderMeasViewItem_volume_L.pictureBox_bladder_measure_item.BackgroundImage
                = Image.FromFile(@".\Resource\Bladder Meas\icon_volume_btn.png");
            bladderMeasViewItem_volume_L.label_bladder_measure_item.Text = Properties.Resources.bladder_l;
            bladderMeasViewItem_volume_L.pictureBox_bladder_measure_item.Tag = "bladderMeasViewItem_L";
            bladderMeasViewItem_volume_L.label_bladder_measure_item.Tag = "bladderMeasViewItem_L";
            bladderMeasViewItem_volume_L.eventBladderMeasViewItemClickedHandler_byPictureBox
                += this.BladderMeasItem_byPictureBox_Click;
            bladderMeasViewItem_volume_L.eventBladderMeasViewItemClickedHandler_byLabel
                += this.BladderMeasItem_byLabel_Click;
            bladderMeasViewItem_volume_L.Visible = true;

            bladderMeasViewItem_volume_R.pictureBox_bladder_measure_item.BackgroundImage
                = Image.FromFile(@".\Resource\Bladder Meas\icon_volume_btn.png");
            bladderMeasViewItem_volume_R.label_bladder_measure_item.Text = Properties.Resources.bladder_r;
            bladderMeasViewItem_volume_R.pictureBox_bladder_measure_item.Tag = "bladderMeasViewItem_R";
            bladderMeasViewItem_volume_R.label_bladder_measure_item.Tag = "bladderMeasViewItem_R";
            bladderMeasViewItem_volume_R.eventBladderMeasViewItemClickedHandler_byPictureBox
                += this.BladderMeasItem_byPictureBox_Click;
            bladderMeasViewItem_volume_R.eventBladderMeasViewItemClickedHandler_byLabel
                += this.BladderMeasItem_byLabel_Click;
            bladderMeasViewItem_volume_R.Visible = true;

        }

        /// <summary>
        /// Both delegates carry just the string that identifies the clicked item.
        /// </summary>
        public delegate void BladderMeasClickedHandler_byPictureBox(string Tag);
        public delegate void BladderMeasClickedHandler_byLabel(string Tag);

        public event BladderMeasClickedHandler_byPictureBox eventBladderMeasClickedHandler_byPictureBox;
        public event BladderMeasClickedHandler_byLabel eventBladderMeasClickedHandler_byLabel;

        /// <summary>
        /// Passes the item's string on to subscribers of the picture-box event without changing it;
        /// the label relay below does the same for label clicks.
        /// </summary>
        private void BladderMeasItem_byPictureBox_Click(string Tag)
        {
            this.eventBladderMeasClickedHandler_byPictureBox(Tag);
        }

        private void BladderMeasItem_byLabel_Click(string Tag)
        {
            this.eventBladderMeasClickedHandler_byLabel(Tag);
        }

        /// <summary>
        /// The inner panel is docked to fill this control, so it follows the new size.
        /// </summary>
        public void SetSize(int width, int height)
        {
            this.Size = new System.Drawing.Size(width, height);
        }

    }
}
