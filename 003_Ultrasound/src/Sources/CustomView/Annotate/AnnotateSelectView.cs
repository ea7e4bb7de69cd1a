/*
 * Shows four clickable image-and-label tiles for choosing a screen to annotate. A click on any
 * part of a tile (panel, picture or label) stores a number in the shared MainActivity2.annotateScr
 * and then raises eventScreenSelectedHandler, so subscribers read that field after the event
 * fires.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Annotate
{
    public partial class AnnotateSelectView : UserControl
    {
        public delegate void ScreenSelectedHandler();
        /// <summary>
        /// Raised only after annotateScr has been updated, so handlers see the new selection.
        /// </summary>
        public event ScreenSelectedHandler eventScreenSelectedHandler;

        public AnnotateSelectView()
        {
            InitializeComponent();
            // All tiles start hidden; callers show them through the public panel fields.
            this.tableLayoutPanel_left.Visible = false;
            this.tableLayoutPanel_right.Visible = false;
            this.tableLayoutPanel_up.Visible = false;
            this.tableLayoutPanel_buttom.Visible = false;
        }

        /// <summary>
        /// Each tile gets half the client width and 80% of the height, truncated: a 682x208 client
        /// area gives 341x166.
        /// </summary>
        public void InitialLayout()
        {
            tableLayoutPanel_left.Size = new Size(this.ClientSize.Width / 2, (int)(this.ClientSize.Height * 0.8));
            label_left.Text = Properties.Resources.ann_left;
            tableLayoutPanel_right.Size = new Size(this.ClientSize.Width / 2, (int)(this.ClientSize.Height * 0.8));
            label_right.Text = Properties.Resources.ann_right;
            tableLayoutPanel_up.Size = new Size(this.ClientSize.Width / 2, (int)(this.ClientSize.Height * 0.8));
            label_up.Text = Properties.Resources.ann_up;
            tableLayoutPanel_buttom.Size = new Size(this.ClientSize.Width / 2, (int)(this.ClientSize.Height * 0.8));
            label_buttom.Text = Properties.Resources.ann_down;
        }

        private void RightScrSelected(object sender, EventArgs e)
        {
            MainActivity2.annotateScr = 0;
            eventScreenSelectedHandler();
        }

        private void LeftScrSelected(object sender, EventArgs e)
        {
            MainActivity2.annotateScr = 1;
            eventScreenSelectedHandler();
        }

        private void UpScrSelected(object sender, EventArgs e)
        {
            MainActivity2.annotateScr = 0;
            eventScreenSelectedHandler();
        }

        private void ButtomScrSelected(object sender, EventArgs e)
        {
            // Outside M and PW modes annotateScr keeps its previous value, yet the event still
            // fires.
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                MainActivity2.annotateScr = 4;
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                MainActivity2.annotateScr = 5;
            }
            eventScreenSelectedHandler();
        }
    }
}
