/*
 * A labelled slider that maps track bar positions 1..N onto a caller-supplied array of values and
 * reports the selected value through two events: a "UI" event when the label contains the c_angle
 * resource text, and the main event otherwise. SetParam must run first, because it copies the
 * array, sets the range and sets isInitial, and until then the handlers send nothing. A mouse drag
 * sends values on every MouseMove and, for most parameters, once more on MouseUp. Other scrolling
 * sends on each Scroll and again when a 500 ms timer fires after scrolling pauses. The parameter
 * being edited is identified by searching the label text for localized resource strings.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class ControlSeekBar : UserControl
    {
        #region Proprietary Delegate 

        /// <summary>
        /// Main value event, whose data argument is the dataSetArray element at the current slider
        /// position.
        /// </summary>
        public delegate void ControlSeekBarSetClickedHandler(object sender, EventArgs e, float data);
        public event ControlSeekBarSetClickedHandler eventControlSeekBarSetClickedHandlerClick;

        /// <summary>
        /// Same payload as the main event, but raised instead of it whenever the label contains the
        /// c_angle text.
        /// </summary>
        public delegate void ControlSeekBarSetUIClickedHandler(object sender, EventArgs e, float data);
        public event ControlSeekBarSetUIClickedHandler eventControlSeekBarSetUIClickedHandlerClick;

        /// <summary>
        /// Raised by the close image. This control does not hide itself when it fires.
        /// </summary>
        public delegate void ControlSeekBarCloseClickedHandler(object sender, EventArgs e);
        public event ControlSeekBarCloseClickedHandler eventControlSeekBarCloseClickedHandlerClick;

        #endregion


        #region Property

        /// <summary>
        /// Per instance: the last SetParam on this instance sets the title
        /// and unit that MouseMove uses to rebuild the label.
        /// </summary>
        string titleLabel = "";
        string unitLabel = "";

        /// <summary>
        /// Private copy of the values passed to SetParam, indexed by slider Value - 1 because the
        /// slider minimum is 1.
        /// </summary>
        float[] dataSetArray;

        /// <summary>
        /// Set by SetParam. Scroll and the timer tick send nothing until it is true.
        /// </summary>
        public bool isInitial = false;
        /// <summary>
        /// Set by the MouseMove branches for specific parameters. MouseUp sends one final value
        /// only when it is true, and then clears it.
        /// </summary>
        public bool isOnlyMoveToChangeLabel = false;
        /// <summary>
        /// Set on each Scroll that sends a value and cleared when the timer tick sends the settled
        /// value.
        /// </summary>
        public bool isOnlyScrollToChangeLabel = false;
        /// <summary>
        /// True between MouseDown and MouseUp. MouseMove sends only while it is set, and Scroll
        /// returns early so a drag does not also start the timer.
        /// </summary>
        bool isDragging = false;
        /// <summary>
        /// Tracks whether the scroll timer is running, so the next Scroll knows to stop it before
        /// restarting.
        /// </summary>
        bool isScrolling = false;
        bool isKeyDown = false;
        #endregion

        public ControlSeekBar()
        {
            InitializeComponent();
        }

        #region Public method
        /// <summary>
        /// With the default 330x152 size, the track bar becomes 264x76 at x=33, y=91, and the close
        /// image becomes a 33 px square at x=297 in the top-right corner. The label font is the
        /// base size over DPI_scale, so 24 at 1.5 gives 16 px.
        /// </summary>
        public void InitialLayout(Font btnB_Font, float DPI_scale)
        {
            this.trackBar_slider.Size = new Size((int)(this.Width * 0.8), (this.Height / 2));
            this.trackBar_slider.Location = new Point((int)((this.Width / 2) - (trackBar_slider.Width / 2)), (this.Height * 3 / 5));

            this.pictureBox_close.Size = new Size(this.Width / 10, this.Width / 10);
            this.pictureBox_close.Location = new Point((this.Width - pictureBox_close.Width), 0);

            this.label_name.Font = new Font("微軟正黑體", (float)(((float)btnB_Font.Size) / DPI_scale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
        }

        /// <summary>
        /// The label shows valueText, while value is used only to find the slider position. The
        /// range becomes 1..valueArray.Length, one step per array element.
        /// </summary>
        public void SetParam(string title, float value, float[] valueArray, bool isShowGrid, string unit, float valueText, double textSizeScalRatio = 1)
        {
            this.label_name.Text = title + valueText.ToString() + " " + unit;
            this.trackBar_slider.Minimum = 1;
            this.trackBar_slider.Maximum = valueArray.Length;
            this.trackBar_slider.Value = valueArray.Length;

            // Copying means later changes to the caller's array do not alter what each slider
            // position sends.
            dataSetArray = new float[valueArray.Length];
            Array.Copy(valueArray, dataSetArray, valueArray.Length);

            titleLabel = title;
            unitLabel = unit;

            if (isShowGrid)
            {
                this.trackBar_slider.TickStyle = TickStyle.BottomRight;
            }
            else
            {
                this.trackBar_slider.TickStyle = TickStyle.None;
            }
            // Set track bar value with show value
            int tempIndex = Array.IndexOf(dataSetArray, value) + 1;

            // IndexOf uses exact float equality, so with {1.0, 2.5, 4.0} a value of 2.5 gives
            // index 1 and Value 2. A value of 3 gives -1, then 0, and is clamped to position 1.
            // Setting Value in code raises no Scroll, so nothing is sent here.
            this.trackBar_slider.Value = (tempIndex < 1) ? 1 : tempIndex;
            isInitial = true;
        }


        #endregion

        #region Private method
        private void pictureBox_close_Click(object sender, EventArgs e)
        {
            // Only forwards the click and leaves visibility to the subscriber.
            eventControlSeekBarCloseClickedHandlerClick(sender, e);
        }

        private void trackBar_slider_MouseDown(object sender, MouseEventArgs e)
        {
            
            // Starts a drag, which lets MouseMove send values and makes Scroll ignore its events.
            isDragging = true;
        }

        /// <summary>
        /// Every move while the button is held sends the value at the current position, even when
        /// the position has not changed. Branches are tried in order and the first label match
        /// wins. Most branches set the MouseUp flag and send. c_angle goes through the UI event,
        /// pw_angle also rewrites the label, gain sends without the flag, and any other label is
        /// rewritten and sent without the flag.
        /// </summary>
        private void trackBar_slider_MouseMove(object sender, MouseEventArgs e)
        {
            // Real time send data
            if (isDragging && dataSetArray != null)
            {
                // The flag set here means MouseUp will send the final position again once the drag
                // ends.
                if (this.label_name.Text.Contains(Properties.Resources.b_multi_depth_ratio)) // B-multi-depth-ratio
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.c_sensitive)) // MotionB-sensitivity
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.b_frame_rate)) // B-frame-rate
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.c_frame_rate)) // Motion-frame-rate
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.voltage)) // Voltage
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.b_elastography_sensitivity)) // B-shear elasticity sensitivity
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.b_elastography_opacity)) // B-shear elasticity opacity
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.pw_sweep_speed)) // PW-sweep speed
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.c_angle)) // C-angle
                {
                    // C-angle is the one parameter routed to the UI event rather than the main
                    // event.
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetUIClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.pw_wallfilter)) // PW-wallfilter
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.set_channel_title)) // Channel setting(Audio range)
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.c_wallfilter)) // Color/CD wallfilter
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.c_noise)) // CFM velocity high pass filter
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.adv_pw_gate)) // PW length
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.b_sc_lines)) // B - scanlines
                {
                    isOnlyMoveToChangeLabel = true;
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.pw_angle)) // PW angle
                {
                    // The rebuilt label starts with titleLabel, so later matches depend on the
                    // title containing the pw_angle text.
                    isOnlyMoveToChangeLabel = true;
                    //change label value
                    this.label_name.Text = titleLabel + dataSetArray[this.trackBar_slider.Value - 1].ToString() + " " + unitLabel;
                    // value change and label change
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else if (this.label_name.Text.Contains(Properties.Resources.b_gain) || this.label_name.Text.Contains(Properties.Resources.gain))
                {
                    // value change, label not change
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else
                {
                    // value change and label change
                    this.label_name.Text = titleLabel + dataSetArray[this.trackBar_slider.Value - 1].ToString() + " " + unitLabel;
                    // No flag is set here, so MouseUp sends no extra value for these parameters.
                    // The label is rebuilt from the title, value and unit stored by SetParam.
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
            }
        }

        /// <summary>
        /// Ends the drag and sends one final value only if a MouseMove branch set the flag. A press
        /// and release without movement sends nothing here.
        /// </summary>
        private void trackBar_slider_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
            // Real change value
            if (isOnlyMoveToChangeLabel)
            {
                isOnlyMoveToChangeLabel = false;
                if (dataSetArray != null)
                {
                    if (this.label_name.Text.Contains(Properties.Resources.c_angle)) // C-angle
                    {
                        eventControlSeekBarSetUIClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                    }
                    else
                    {
                        eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                    }
                }               
            }
        }

        /// <summary>
        /// Ignored during a drag, because MouseMove and MouseUp handle that case. Each other Scroll
        /// sends the value at once and restarts the 500 ms countdown, so wheel steps 200 ms apart
        /// give one send per step plus one more 500 ms after the last step.
        /// </summary>
        private void trackBar_slider_Scroll(object sender, EventArgs e)
        {
            if (isDragging || isKeyDown)
            {
                return;
            }
            // Contral real change timer
            if (isScrolling)
            {
                // Stopping first makes the following Start count the full 500 ms from this event.
                timer_scrollTimer.Stop();
            }
            isScrolling = true;

            // Start timer to save set value
            timer_scrollTimer.Start();

            // Real time send data
            if (dataSetArray != null && isInitial)
            {
                isOnlyScrollToChangeLabel = true;
                // value change, label not change
                if (this.label_name.Text.Contains(Properties.Resources.c_angle)) // C-angle
                {
                    eventControlSeekBarSetUIClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else
                {
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
            }
        }

        /// <summary>
        /// Fires once per pause in scrolling. It stops itself so it does not repeat, clears
        /// isScrolling so the next Scroll starts a fresh countdown, and re-sends the settled
        /// position using the same c_angle routing as Scroll.
        /// </summary>
        private void timer_scrollTimer_Tick(object sender, EventArgs e)
        {
            // Stop timer
            this.timer_scrollTimer.Stop();
            isScrolling = false;

            // Save set value
            if (dataSetArray != null && isInitial)
            {
                isOnlyScrollToChangeLabel = false;
                if (this.label_name.Text.Contains(Properties.Resources.c_angle)) // C-angle
                {
                    eventControlSeekBarSetUIClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
                else
                {
                    eventControlSeekBarSetClickedHandlerClick(sender, e, dataSetArray[this.trackBar_slider.Value - 1]);
                }
 
            }
        }
        #endregion







    }
}
