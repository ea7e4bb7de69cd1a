/*
 * Wraps a track bar between left and right arrow images and forwards the track bar's Scroll and
 * each arrow's Click to three public events. The original sender and arguments pass through
 * unchanged, so subscribers receive the inner TrackBar or PictureBox as sender.
 */
using System;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class CineBufSeekBar : UserControl
    {
        #region Proprietary Delegate 

        public delegate void CineBufSeekBarScrollHandler(object sender, EventArgs e);
        public event CineBufSeekBarScrollHandler eventCineBufSeekBarScrollHandler;

        public delegate void CineBufRightArrowClickHandler(object sender, EventArgs e);
        public event CineBufRightArrowClickHandler eventCineBufRightArrowClickHandler;

        public delegate void CineBufLeftArrowClickHandler(object sender, EventArgs e);
        public event CineBufLeftArrowClickHandler eventCineBufLeftArrowClickHandler;

        #endregion

        public CineBufSeekBar()
        {
            InitializeComponent();
        }

        #region Operate Method

        /// <summary>
        /// Because sender is the inner TrackBar, a handler can read its Value directly.
        /// </summary>
        private void trackBar_cinebuffer_Scroll(object sender, EventArgs e)
        {
            eventCineBufSeekBarScrollHandler(sender, e);
        }

        private void pictureBox_r_arrow_Click(object sender, EventArgs e)
        {
            eventCineBufRightArrowClickHandler(sender, e);
        }

        private void pictureBox_l_arrow_Click(object sender, EventArgs e)
        {
            eventCineBufLeftArrowClickHandler(sender, e);
        }

        #endregion
    }
}
