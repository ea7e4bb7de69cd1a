/*
 * Opens or closes the shared CSBar slider for the color noise threshold. It reads the current
 * value and the allowed values for the active scan mode from LibManager, then loads both into
 * CSBar and shows it. If the slider is already visible, it hides it instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Threading;
using System.Runtime.CompilerServices;
using Timer = System.Windows.Forms.Timer;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;





using static Ultrasound.Listener;
using DALVOVIK.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ultrasound.Model;
using Ultrasound.Utils;
using static Ultrasound.LibManager;
using Image = System.Drawing.Image;

namespace Ultrasound
{
    public partial class MainActivity2 : System.Windows.Forms.Form, UsImageView.CommonCallback
    {
        private void button_Color_Threshold_Click(object sender, EventArgs e)
        {
            // isInitial stays false while SetParam loads the slider and is set true only
            // afterwards.
            CSBar.isInitial = false;
            insertButtonName("button_Color_Threshold");

            int nLen = 0;
            float arrCurParam = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_COLOR_THRESHOLD);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)LibManager.HelpValue.CODE_COLOR_THRESHOLD, colorThresholdArray, ref nLen);
            // Copies the count returned into a new array, so stale trailing entries from an earlier,
            // longer fill are dropped.
            float[] colorThresholdValues = new float[nLen];
            Array.Copy(colorThresholdArray, colorThresholdValues, nLen);

            if (!CSBar.Visible)
            {
                // The last argument is the 1-based position of the current value in the list, e.g.
                // current 2 in {1, 2, 3} gives 2. A value not in the list gives IndexOf −1 and so
                // position 0.
                CSBar.SetParam(Properties.Resources.c_noise + " : ", arrCurParam, colorThresholdValues, false, "", Array.IndexOf(colorThresholdValues, arrCurParam) + 1);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                this.button_invalid.Focus();
            }
        }
    }
}
