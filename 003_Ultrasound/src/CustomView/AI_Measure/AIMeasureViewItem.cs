/*
 * Implements one clickable tile, a picture above a caption, that toggles an on/off state for one
 * AI measurement and reports it upward. The tile does not know its own kind: its owner stamps the
 * picture and label Tags with an AIModeTag name, and each click handler matches that name to pick
 * one of five static flags, flips it and raises the tile's event with the tag and the new value.
 * Because the flags are static, a tile's picture and label share one state, as do any tiles of the
 * same kind across instances, and AIMeasureView resets them all through ClearAIMeasure.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView.AI_Measure
{
    public partial class AIMeasureViewItem : UserControl
    {
        public AIMeasureViewItem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Static, so the state belongs to the class rather than to a tile: clicking a tile's
        /// picture and then its label turns the measurement on and then off again, and
        /// ClearAIMeasure can reset it without reaching any instance.
        /// </summary>
        public static bool isFatMeasureON = false;
        public static bool isImtMeasureON = false;
        public static bool isBladderMeasureON = false;
        public static bool isEfMeasureON = false;
        public static bool isAcfMeasureON = false;
        /// <summary>
        /// Raised with the enum name, not the raw Tag, together with the flag's value after the
        /// flip.
        /// </summary>
        public delegate void AIMeasureViewItemClickedHandler_byPictureBox(string Tag, bool isAIMeasureON);
        public event AIMeasureViewItemClickedHandler_byPictureBox eventAIMeasureViewItemClickedHandler_byPictureBox;
        /// <summary>
        /// Reads the Tag of the clicked PictureBox, which the owner must set before any click, and
        /// runs the five name checks independently; since no measurement name contains another, one
        /// tag flips exactly one flag. The flag flips before the event fires, so the subscriber
        /// sees the new state: on the first click false becomes true and true is passed on.
        /// </summary>
        private void pictureBox_ai_item_Click(object sender, EventArgs e)
        {
            PictureBox tmpSender = (PictureBox)sender;
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString()))
            {
                isFatMeasureON = !isFatMeasureON;
                eventAIMeasureViewItemClickedHandler_byPictureBox(Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString(), isFatMeasureON);
                Console.WriteLine("aiMeasureViewItem_fat_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString()))
            {
                isImtMeasureON = !isImtMeasureON;
                eventAIMeasureViewItemClickedHandler_byPictureBox(Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString(), isImtMeasureON);
                Console.WriteLine("aiMeasureViewItem_imt_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString()))
            {
                isBladderMeasureON = !isBladderMeasureON;
                eventAIMeasureViewItemClickedHandler_byPictureBox(Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString(), isBladderMeasureON);
                Console.WriteLine("aiMeasureViewItem_bladder_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString()))
            {
                isEfMeasureON = !isEfMeasureON;
                eventAIMeasureViewItemClickedHandler_byPictureBox(Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString(), isEfMeasureON);
                Console.WriteLine("aiMeasureViewItem_ef_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString()))
            {
                isAcfMeasureON = !isAcfMeasureON;
                eventAIMeasureViewItemClickedHandler_byPictureBox(Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString(), isAcfMeasureON);
                Console.WriteLine("aimeasureViewItem_acf_measure is called");
            }
        }
        /// <summary>
        /// Same signature as the picture delegate, so a single handler method can subscribe to both
        /// events.
        /// </summary>
        public delegate void AIMeasureViewItemClickedHandler_byLabel(string Tag, bool isAIMeasureON);
        public event AIMeasureViewItemClickedHandler_byLabel eventAIMeasureViewItemClickedHandler_byLabel;
        /// <summary>
        /// Mirrors the picture handler for the Label, flipping the same static flags, so picture
        /// and label clicks on one tile alternate one shared state; a Tag matching none of the five
        /// names raises no event.
        /// </summary>
        private void label_ai_item_Click(object sender, EventArgs e)
        {
            Label tmpSender = (Label)sender;
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString()))
            {
                isFatMeasureON = !isFatMeasureON;
                eventAIMeasureViewItemClickedHandler_byLabel(Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString(), isFatMeasureON);
                Console.WriteLine("aiMeasureViewItem_fat_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString()))
            {
                isImtMeasureON = !isImtMeasureON;
                eventAIMeasureViewItemClickedHandler_byLabel(Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString(), isImtMeasureON);
                Console.WriteLine("aiMeasureViewItem_imt_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString()))
            {
                isBladderMeasureON = !isBladderMeasureON;
                eventAIMeasureViewItemClickedHandler_byLabel(Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString(), isBladderMeasureON);
                Console.WriteLine("aiMeasureViewItem_bladder_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString()))
            {
                isEfMeasureON = !isEfMeasureON;
                eventAIMeasureViewItemClickedHandler_byLabel(Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString(), isEfMeasureON);
                Console.WriteLine("aiMeasureViewItem_ef_measure is called");
            }
            if (tmpSender.Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString()))
            {
                isAcfMeasureON = !isAcfMeasureON;
                eventAIMeasureViewItemClickedHandler_byLabel(Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString(), isAcfMeasureON);
                Console.WriteLine("aimeasureViewItem_acf_measure is called");
            }
        }
    }
}
