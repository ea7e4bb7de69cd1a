/*
 * Hosts a scrolling row of five AI measurement tiles (fat, IMT, bladder, EF, ACF) and keeps each
 * tile's icon in step with its on/off state. The constructor loads each tile's idle icon and
 * caption, stamps the tile's picture and label with the matching AIModeTag name, and routes both
 * of the tile's click events into AIMeasureViewItem_Click. The tile itself flips a shared static
 * flag in AIMeasureViewItem and passes the new state here; this class swaps in the on or off icon
 * and then re-raises the click through its own event for the owner. ClearAIMeasure and
 * SetAIMeasureVisibility let the owner reset the tiles or show and hide them, and for both the
 * none tag stands for all five.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView.AI_Measure
{
    public partial class AIMeasureView : UserControl
    {
        public AIMeasureView()
        {
            InitializeComponent();
            // All five tiles start hidden, because the none tag means every tile; the owner must
            // call SetAIMeasureVisibility again with true, for the none tag or for a single tile's
            // tag, before any tile appears.
            SetAIMeasureVisibility(Listener.AIModeTag.aiMeasureViewItem_none_measure, false);

            // Image.FromFile resolves this relative path against the process working directory,
            // not the executable's folder, and throws if the file is missing, so the Resource
            // folder must sit under the directory the app runs from.
            this.aiMeasureViewItem_fat_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Fat Measure\ic_icon_fat_measure.png");
            this.aiMeasureViewItem_fat_measure.label_ai_item.Text = Properties.Resources.fat_measure;
            // Both the picture and the label get the enum name as their Tag because
            // AIMeasureViewItem's click handlers read the sender's Tag to decide which static flag
            // to flip; the designer's empty Tag on the tile itself plays no part in that match.
            this.aiMeasureViewItem_fat_measure.pictureBox_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString();
            this.aiMeasureViewItem_fat_measure.label_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString();
            // One method serves both delegate types because their signatures are identical (string
            // tag, bool state), so a click on a tile's picture and a click on its label have the
            // same effect.
            this.aiMeasureViewItem_fat_measure.eventAIMeasureViewItemClickedHandler_byPictureBox += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byPictureBox(AIMeasureViewItem_Click);
            this.aiMeasureViewItem_fat_measure.eventAIMeasureViewItemClickedHandler_byLabel += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byLabel(AIMeasureViewItem_Click);

            this.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
            this.aiMeasureViewItem_imt_measure.label_ai_item.Text = Properties.Resources.imt_measure;
            this.aiMeasureViewItem_imt_measure.pictureBox_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString();
            this.aiMeasureViewItem_imt_measure.label_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString();
            this.aiMeasureViewItem_imt_measure.eventAIMeasureViewItemClickedHandler_byPictureBox += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byPictureBox(AIMeasureViewItem_Click);
            this.aiMeasureViewItem_imt_measure.eventAIMeasureViewItemClickedHandler_byLabel += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byLabel(AIMeasureViewItem_Click);

            this.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
            this.aiMeasureViewItem_bladder_measure.label_ai_item.Text = Properties.Resources.bladder_measure;
            this.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString();
            this.aiMeasureViewItem_bladder_measure.label_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString();
            this.aiMeasureViewItem_bladder_measure.eventAIMeasureViewItemClickedHandler_byPictureBox += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byPictureBox(AIMeasureViewItem_Click);
            this.aiMeasureViewItem_bladder_measure.eventAIMeasureViewItemClickedHandler_byLabel += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byLabel(AIMeasureViewItem_Click);

            this.aiMeasureViewItem_ef_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\EF Measure\icon - EF Measure.png");
            this.aiMeasureViewItem_ef_measure.label_ai_item.Text = Properties.Resources.ef_measure;
            this.aiMeasureViewItem_ef_measure.pictureBox_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString();
            this.aiMeasureViewItem_ef_measure.label_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString();
            this.aiMeasureViewItem_ef_measure.eventAIMeasureViewItemClickedHandler_byPictureBox += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byPictureBox(AIMeasureViewItem_Click);
            this.aiMeasureViewItem_ef_measure.eventAIMeasureViewItemClickedHandler_byLabel += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byLabel(AIMeasureViewItem_Click);

            this.aiMeasureViewItem_acf_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
            this.aiMeasureViewItem_acf_measure.label_ai_item.Text = "ACF measurement";
            this.aiMeasureViewItem_acf_measure.pictureBox_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString();
            this.aiMeasureViewItem_acf_measure.label_ai_item.Tag = Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString();
            this.aiMeasureViewItem_acf_measure.eventAIMeasureViewItemClickedHandler_byPictureBox += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byPictureBox(AIMeasureViewItem_Click);
            this.aiMeasureViewItem_acf_measure.eventAIMeasureViewItemClickedHandler_byLabel += new AIMeasureViewItem.AIMeasureViewItemClickedHandler_byLabel(AIMeasureViewItem_Click);
        }
        /// <summary>
        /// Resizes only the outer control; the inner panel fills it, while the flow panel stays
        /// docked left at its own width and scrolls sideways when the tiles overflow, as five
        /// 120-pixel tiles with 4-pixel margins already do, reaching x = 636 in a 480-pixel panel.
        /// </summary>
        public void SetSize(int width, int height)
        {
            this.Size = new Size(width, height);
        }

        /// <summary>
        /// Raised after the icon swap with the same tag and state the tile reported, so the owner
        /// learns of each toggle only through this event, and only once the icon already shows the
        /// new state.
        /// </summary>
        public delegate void AIMeasureViewClickedHandler(string Tag, bool isAIMeasureON);
        public event AIMeasureViewClickedHandler eventAIMeasureViewClickedHandler;
        /// <summary>
        /// Receives a state the tile has already computed, so nothing is toggled here. It finds the
        /// tile by testing which enum name the tag contains, the first match in the else-if chain
        /// winning, loads that tile's on or off icon, then forwards. Example: the fat flag is false
        /// and the user clicks the fat picture; the tile sets the flag to true and calls here with
        /// ("aiMeasureViewItem_fat_measure", true); the _on icon loads, and the owner receives the
        /// same pair.
        /// </summary>
        public void AIMeasureViewItem_Click(string Tag, bool isAIMeasureON)
        {
            if (Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_fat_measure.ToString()))
            {
                if (isAIMeasureON == true)
                {
                    this.aiMeasureViewItem_fat_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Fat Measure\ic_icon_fat_measure_on.png");
                } else
                {
                    this.aiMeasureViewItem_fat_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Fat Measure\ic_icon_fat_measure.png");
                }
                
            } 
            else if (Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_imt_measure.ToString()))
            {
                if (isAIMeasureON == true)
                {
                    this.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure_on.png");
                } else
                {
                    this.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
                }
            }
            else if (Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_bladder_measure.ToString()))
            {
                if (isAIMeasureON == true)
                {
                    this.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Bladder Measure\ic_bladderMeasure_on_0.png");
                } else
                {
                    this.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Bladder Measure\ic_bladderMeasure_off_0.png");
                }
            }
            else if (Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_ef_measure.ToString()))
            {
                if (isAIMeasureON == true)
                {
                    this.aiMeasureViewItem_ef_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\EF Measure\icon - EF Measure_on.png");
                } else
                {
                    this.aiMeasureViewItem_ef_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\EF Measure\icon - EF Measure.png");
                }
            }
            else if (Tag.ToString().Contains(Listener.AIModeTag.aiMeasureViewItem_acf_measure.ToString()))
            {
                if (isAIMeasureON == true)
                {
                    this.aiMeasureViewItem_acf_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure_on.png");
                } else
                {
                    this.aiMeasureViewItem_acf_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
                }
            }
            // Forwarding happens after the chain whether or not the tag matched a tile, so an
            // unmatched tag still reaches the owner, just with no icon change.
            eventAIMeasureViewClickedHandler(Tag, isAIMeasureON);
        }
        /// <summary>
        /// Acts only on the none tag, which resets every tile at once; any single-tile tag falls
        /// through and changes nothing. Besides restoring the idle icons it clears the static flags
        /// in AIMeasureViewItem, so the next click on any tile turns it on rather than off. No
        /// event is raised, so the owner is not told of this reset and must track it itself.
        /// </summary>
        public void ClearAIMeasure(Listener.AIModeTag aiModeTag)
        {
            if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_none_measure)
            {
                this.aiMeasureViewItem_fat_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Fat Measure\ic_icon_fat_measure.png");
                AIMeasureViewItem.isFatMeasureON = false;
                this.aiMeasureViewItem_imt_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
                AIMeasureViewItem.isImtMeasureON = false;
                this.aiMeasureViewItem_bladder_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\Bladder Measure\ic_bladderMeasure_off_0.png");
                AIMeasureViewItem.isBladderMeasureON = false;
                this.aiMeasureViewItem_ef_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\EF Measure\icon - EF Measure.png");
                AIMeasureViewItem.isEfMeasureON = false;
                this.aiMeasureViewItem_acf_measure.pictureBox_ai_item.BackgroundImage = Image.FromFile(@".\Resource\AI\IMT Measure\icon - IMT Measure.png");
                AIMeasureViewItem.isAcfMeasureON = false;
            }
        }
        /// <summary>
        /// The none tag applies isVisible to all five tiles, while any other tag touches only its
        /// own tile. The flow panel skips hidden controls when laying out, so the visible tiles
        /// close up from the left in the designer's order: fat, bladder, EF, IMT, ACF.
        /// </summary>
        public void SetAIMeasureVisibility(Listener.AIModeTag aiModeTag, bool isVisible)
        {
            if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_none_measure)
            {
                aiMeasureViewItem_fat_measure.Visible = isVisible;
                aiMeasureViewItem_imt_measure.Visible = isVisible;
                aiMeasureViewItem_bladder_measure.Visible = isVisible;
                aiMeasureViewItem_ef_measure.Visible = isVisible;
                aiMeasureViewItem_acf_measure.Visible = isVisible;
            }
            else if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_fat_measure)
            {
                aiMeasureViewItem_fat_measure.Visible = isVisible;
            }
            else if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_imt_measure)
            {
                aiMeasureViewItem_imt_measure.Visible = isVisible;
            }
            else if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_bladder_measure)
            {
                aiMeasureViewItem_bladder_measure.Visible = isVisible;
            }
            else if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_ef_measure)
            {
                aiMeasureViewItem_ef_measure.Visible = isVisible;
            }
            else if (aiModeTag == Listener.AIModeTag.aiMeasureViewItem_acf_measure)
            {
                aiMeasureViewItem_acf_measure.Visible = isVisible;
            }
        }
    }
}
