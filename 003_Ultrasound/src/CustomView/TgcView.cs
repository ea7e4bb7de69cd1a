/*
 * Shows eight sliders, each limited to -20..20 by the designer, with a value label beside each,
 * and keeps them in step with a native parameter array. InitialLayout sizes and places everything
 * from the host form's width and right-panel height. updateTgcArray and resetBtnClick load values
 * through LibManager with parameter 58 or 59 into the shared tgcs buffer and its length tgcLength.
 * Slider edits write back to parameter 58 unless callLibOnValueChanged is false. The two picture
 * boxes only forward their clicks as events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ultrasound.CustomView
{
    public partial class TgcView : UserControl
    {
        public TgcView()
        {
            InitializeComponent();
            // The array order fixes the mapping: slider n reads and writes tgcs[n-1], and
            // tgcLabels uses the same order.
            tgcBars = new TrackBar[] { trackBar_tgc1, trackBar_tgc2, trackBar_tgc3, trackBar_tgc4, trackBar_tgc5, trackBar_tgc6, trackBar_tgc7, trackBar_tgc8 };
            tgcLabels = new Label[] { label_tgc1, label_tgc2, label_tgc3, label_tgc4, label_tgc5, label_tgc6, label_tgc7, label_tgc8 };
            foreach (TrackBar tgcBar in tgcBars)
            {
                // One handler serves all eight sliders and finds which one fired by its position
                // in tgcBars.
                tgcBar.ValueChanged += new EventHandler(trackBar_tgc_ValueChanged);
            }
        }

        /// <summary>
        /// Order matters here: Width and Height below are the control's new size, so the first
        /// assignment must stay first. Example: 1920 and 900 give a 320x900 control and 91x91
        /// buttons, since (int)(320/3.5) = 91.
        /// </summary>
        public void InitialLayout(int callingFormWidth, int callingFormRightPanelHeight)
        {
            //Sets the size of the whole tgc view
            Size = new Size(callingFormWidth / 6, callingFormRightPanelHeight);

            //Sets the size of tgc & refresh bg && the location of tgc
            pictureBox_tgc.Size = new Size((int)(Width / 3.5), (int)(Width / 3.5));
            // The tgc button ends exactly at the vertical centre, e.g. y = 450 - 91 = 359.
            pictureBox_tgc.Location = new Point(0, Height / 2 - pictureBox_tgc.Height);

            //Sets the size of refresh bg && the location of refresh
            pictureBox_refresh.Size = new Size(pictureBox_tgc.Width, pictureBox_tgc.Height);
            // The refresh button starts right below it, at y = 450 in the example.
            pictureBox_refresh.Location = new Point(0, pictureBox_tgc.Location.Y + pictureBox_tgc.Height);

            //Sets the initial size of tgc bg
            panel_tgc_bg.Size = new Size(Width - pictureBox_tgc.Width / 2, Height);
            // The panel starts half a button width in (45 for a 91 button), so it overlaps the
            // right half of the button column.
            panel_tgc_bg.Location = new Point(pictureBox_tgc.Width / 2, 0);

            //Sets the size of each individual tgc slider
            trackBar_tgc1.Size = new Size((int)(panel_tgc_bg.Width * 0.8), (panel_tgc_bg.Height - panel_tgc_bg.Height / 15) / TGC_num);
            // Chained assignment copies slider 1's size to every other slider, e.g. (int)(275*0.8)
            // = 220 wide and (900-60)/8 = 105 high.
            trackBar_tgc7.Size = trackBar_tgc8.Size = trackBar_tgc1.Size;
            trackBar_tgc2.Size = trackBar_tgc3.Size = trackBar_tgc4.Size = trackBar_tgc5.Size = trackBar_tgc6.Size = trackBar_tgc7.Size;


            // Dividing by TGC_num - 0.5 rather than TGC_num makes the spacing larger than a
            // slider's height, e.g. (int)(840/7.5) = 112 against 105.
            int gap = (int)((panel_tgc_bg.Height - panel_tgc_bg.Height / 15) / (TGC_num - 0.5)), offsetX = 0, offsetY = 0;
            //Sets the initial location of the first tgc slider && its label
            offsetX = (panel_tgc_bg.Width - trackBar_tgc1.Width) / 2;
            // The first slider starts a thirtieth of the control height down, e.g. 900/30 = 30,
            // and is centred horizontally, e.g. (275-220)/2 = 27.
            offsetY = Height / 30;
            trackBar_tgc1.Location = new Point(offsetX, offsetY);
            // The label's x depends only on the slider and label widths, not on offsetX. Its y is
            // the slider's vertical middle.
            label_tgc1.Location = new Point(trackBar_tgc1.Width / 2 + label_tgc1.Width / 2, trackBar_tgc1.Location.Y + (int)(trackBar_tgc1.Height * 0.5));
            //Sets the initial location of the second tgc slider && its label
            offsetX = trackBar_tgc1.Location.X;
            // Each later slider sits one gap below the previous one, so slider 8 lands at 30 +
            // 7*112 = 814 in the example.
            offsetY = trackBar_tgc1.Location.Y + gap;
            trackBar_tgc2.Location = new Point(offsetX, offsetY);
            label_tgc2.Location = new Point(trackBar_tgc2.Width / 2 + label_tgc2.Width / 2, trackBar_tgc2.Location.Y + (int)(trackBar_tgc2.Height * 0.5));
            //Sets the initial location of the third tgc slider && its label
            offsetX = trackBar_tgc2.Location.X;
            offsetY = trackBar_tgc2.Location.Y + gap;
            trackBar_tgc3.Location = new Point(offsetX, offsetY);
            label_tgc3.Location = new Point(trackBar_tgc3.Width / 2 + label_tgc3.Width / 2, trackBar_tgc3.Location.Y + (int)(trackBar_tgc3.Height * 0.5));
            //Sets the initial location of the forth tgc slider && its label
            offsetX = trackBar_tgc3.Location.X;
            offsetY = trackBar_tgc3.Location.Y + gap;
            trackBar_tgc4.Location = new Point(offsetX, offsetY);
            label_tgc4.Location = new Point(trackBar_tgc4.Width / 2 + label_tgc4.Width / 2, trackBar_tgc4.Location.Y + (int)(trackBar_tgc4.Height * 0.5));
            //Sets the initial location of the fith tgc slider && its label
            offsetX = trackBar_tgc4.Location.X;
            offsetY = trackBar_tgc4.Location.Y + gap;
            trackBar_tgc5.Location = new Point(offsetX, offsetY);
            label_tgc5.Location = new Point(trackBar_tgc5.Width / 2 + label_tgc5.Width / 2, trackBar_tgc5.Location.Y + (int)(trackBar_tgc5.Height * 0.5));
            //Sets the initial location of the sixth tgc slider && its label
            offsetX = trackBar_tgc5.Location.X;
            offsetY = trackBar_tgc5.Location.Y + gap;
            trackBar_tgc6.Location = new Point(offsetX, offsetY);
            label_tgc6.Location = new Point(trackBar_tgc6.Width / 2 + label_tgc6.Width / 2, trackBar_tgc6.Location.Y + (int)(trackBar_tgc6.Height * 0.5));
            //Sets the initial location of the sevn tgc slider && its label
            offsetX = trackBar_tgc6.Location.X;
            offsetY = trackBar_tgc6.Location.Y + gap;
            trackBar_tgc7.Location = new Point(offsetX, offsetY);
            label_tgc7.Location = new Point(trackBar_tgc7.Width / 2 + label_tgc7.Width / 2, trackBar_tgc7.Location.Y + (int)(trackBar_tgc7.Height * 0.5));
            //Sets the initial location of the eighth tgc slider && its label
            offsetX = trackBar_tgc7.Location.X;
            offsetY = trackBar_tgc7.Location.Y + gap;
            trackBar_tgc8.Location = new Point(offsetX, offsetY);
            label_tgc8.Location = new Point(trackBar_tgc8.Width / 2 + label_tgc8.Width / 2, trackBar_tgc8.Location.Y + (int)(trackBar_tgc8.Height * 0.5));
        }

        /// <summary>
        /// The native call fills a 100-slot buffer and reports the count in tgcLength. The resize
        /// then trims the buffer to that count. Indexing 0..7 below needs at least eight entries.
        /// </summary>
        public void updateTgcArray()
        {
            //TGC
            tgcs = new Single[100];
            LibManager.libDalvovikGetParamArray(0, 58, tgcs, ref tgcLength);
            Array.Resize(ref tgcs, tgcLength);

            // Turning the flag off stops the assignments below from writing back to the library.
            // The handler still runs and updates tgcs and the labels.
            callLibOnValueChanged = false;

            // Math.Round rounds halves to even (2.5 becomes 2, 3.5 becomes 4). A result outside
            // -20..20 makes the TrackBar throw ArgumentOutOfRangeException.
            trackBar_tgc1.Value = (int)Math.Round(tgcs[0]);
            trackBar_tgc2.Value = (int)Math.Round(tgcs[1]);
            trackBar_tgc3.Value = (int)Math.Round(tgcs[2]);
            trackBar_tgc4.Value = (int)Math.Round(tgcs[3]);
            trackBar_tgc5.Value = (int)Math.Round(tgcs[4]);
            trackBar_tgc6.Value = (int)Math.Round(tgcs[5]);
            trackBar_tgc7.Value = (int)Math.Round(tgcs[6]);
            trackBar_tgc8.Value = (int)Math.Round(tgcs[7]);
            // Labels are set directly because ValueChanged fires only when a slider's value
            // actually changes.
            label_tgc1.Text = ((int)Math.Round(tgcs[0])).ToString();
            label_tgc2.Text = ((int)Math.Round(tgcs[1])).ToString();
            label_tgc3.Text = ((int)Math.Round(tgcs[2])).ToString();
            label_tgc4.Text = ((int)Math.Round(tgcs[3])).ToString();
            label_tgc5.Text = ((int)Math.Round(tgcs[4])).ToString();
            label_tgc6.Text = ((int)Math.Round(tgcs[5])).ToString();
            label_tgc7.Text = ((int)Math.Round(tgcs[6])).ToString();
            label_tgc8.Text = ((int)Math.Round(tgcs[7])).ToString();

            // Slider edits made by the user from here on are sent to the library again.
            callLibOnValueChanged = true;
        }

        /// <summary>
        /// Works like updateTgcArray but reads parameter 59. Because the flag is off while the
        /// sliders are set, the loaded values are not written to parameter 58 here.
        /// </summary>
        public void resetBtnClick()
        {
            tgcs = new Single[100];
            LibManager.libDalvovikGetParamArray(0, 59, tgcs, ref tgcLength);
            Array.Resize(ref tgcs, tgcLength);

            callLibOnValueChanged = false;

            trackBar_tgc1.Value = (int)Math.Round(tgcs[0]);
            trackBar_tgc2.Value = (int)Math.Round(tgcs[1]);
            trackBar_tgc3.Value = (int)Math.Round(tgcs[2]);
            trackBar_tgc4.Value = (int)Math.Round(tgcs[3]);
            trackBar_tgc5.Value = (int)Math.Round(tgcs[4]);
            trackBar_tgc6.Value = (int)Math.Round(tgcs[5]);
            trackBar_tgc7.Value = (int)Math.Round(tgcs[6]);
            trackBar_tgc8.Value = (int)Math.Round(tgcs[7]);
            label_tgc1.Text = ((int)Math.Round(tgcs[0])).ToString();
            label_tgc2.Text = ((int)Math.Round(tgcs[1])).ToString();
            label_tgc3.Text = ((int)Math.Round(tgcs[2])).ToString();
            label_tgc4.Text = ((int)Math.Round(tgcs[3])).ToString();
            label_tgc5.Text = ((int)Math.Round(tgcs[4])).ToString();
            label_tgc6.Text = ((int)Math.Round(tgcs[5])).ToString();
            label_tgc7.Text = ((int)Math.Round(tgcs[6])).ToString();
            label_tgc8.Text = ((int)Math.Round(tgcs[7])).ToString();

            callLibOnValueChanged = true;
        }

        private void pictureBox_tgc_Click(object sender, EventArgs e)
        {
            // A subscriber is needed, since with none attached the event is null and this call
            // throws.
            eventTgcButtonClick(sender, e);
        }

        private void pictureBox_refresh_Click(object sender, EventArgs e)
        {
            // Same precondition as the tgc button: a handler must be attached.
            eventRefreshTgcButtonClick(sender, e);
        }

        //Shared by all tgc track bars
        private void trackBar_tgc_ValueChanged(object sender, EventArgs e)
        {
            // The cast lets IndexOf compare the object sender by reference. A sender that isn't
            // one of the eight sliders gives -1 and is ignored.
            int index = Array.IndexOf((object[])tgcBars, sender);
            if (index < 0) return;
            // The slot takes the slider's integer value, replacing any fractional value loaded
            // from the library.
            tgcs[index] = tgcBars[index].Value;
            tgcLabels[index].Text = ((int)Math.Round(tgcs[index])).ToString();
            if (!callLibOnValueChanged) return;//不想呼叫dll的話就跳離此func
            // Sends the whole array with the length from the last load. Before any load, tgcLength
            // is still 0.
            LibManager.libDalvovikSetParamArray(0, 58, tgcs, tgcLength);            
        }

        /// <summary>
        /// TGC_num sets the slider count used only by the layout arithmetic.
        /// </summary>
        private int
            tgcLength,
            TGC_num = 8;

        /// <summary>
        /// Replaced by a new buffer on each load, so this first one is used only until a load runs.
        /// </summary>
        private float[] tgcs = new float[100];

        private TrackBar[] tgcBars;

        private Label[] tgcLabels;

        /// <summary>
        /// True except while a load method is assigning slider values.
        /// </summary>
        private bool callLibOnValueChanged = true;

        #region 事件相關

        /// <summary>
        /// tgc按鈕事件的代表
        /// </summary>
        public delegate void TgcButtonClickedHandler(object sender, EventArgs e);

        /// <summary>
        /// tgc按鈕事件
        /// </summary>
        public event TgcButtonClickedHandler eventTgcButtonClick;

        /// <summary>
        /// refreshTgc按鈕事件的代表
        /// </summary>
        public delegate void RefreshTgcButtonClickedHandler(object sender, EventArgs e);

        /// <summary>
        /// refreshTgc按鈕事件
        /// </summary>
        public event RefreshTgcButtonClickedHandler eventRefreshTgcButtonClick;

        #endregion
    }
}
