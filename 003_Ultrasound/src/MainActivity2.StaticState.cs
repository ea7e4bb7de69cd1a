/*
 * Holds the class-wide static state of the MainActivity2 form: references to two other activity
 * forms, saved window geometry, scale factors, many boolean flags that start false, three large
 * byte buffers, and preset, setting and mode indices. Because every field is static, all
 * MainActivity2 instances and any code that names the class share one copy, so a value written in
 * one place is seen everywhere. The file also defines CustomMessageBox, a fixed Yes/No dialog that
 * sizes itself from its measured message text, and Patient, a plain record of public string fields
 * plus an integer ID.
 */
using System;
using System.Runtime.InteropServices;

using AForge.Video.DirectShow;

using Accord.Video.FFMPEG;

using System.Windows.Forms;
using Window = System.Windows.Window;
using UserControl = System.Windows.Controls.UserControl;

using System.Drawing;
using System.Net.NetworkInformation;

using NAudio.Wave;

using static Ultrasound.UsImageView;

using AeU = Ultrasound.Utils;


using Microsoft.Web.WebView2.WinForms;


using Newtonsoft.Json;

namespace Ultrasound {
    public partial class MainActivity2 : Form, CommonCallback, Utils.IReturnToParentForm {
        /// <summary>
        /// Static, so the reference outlives any one MainActivity2 instance; it is null until
        /// assigned.
        /// </summary>
        static public PatientActivity mPatientActivity = null;
        static public SavedExamDetailActivity mSavedExamDetailActivity = null;

        // Ref. to MainActivity2
        public static class AnnotationActivity_Initial_Params {
            /// <summary>
            /// Geometry is kept as plain ints, so MainActivity_WindowState stores a FormWindowState
            /// only after a cast to int and must be cast back to be applied.
            /// </summary>
            static public int MainActivity_Width;
            static public int MainActivity_Height;
            static public int MainActivity_Location_X;
            static public int MainActivity_Location_Y;
            static public int MainActivity_WindowState;
            static public string preset_name;
        }


        // 縮放參數
        static public float newScale = 1;
        /// <summary>
        /// Both axis factors start at 1 alongside newScale, meaning no scaling until they are
        /// changed.
        /// </summary>
        static public float newScaleX = 1;
        static public float newScaleY = 1;

        // 狀態
        static public bool bOnConnectionSuccessNotification = false;
        /// <summary>
        /// Each of these flags starts false and, being public static, can be set and cleared from
        /// anywhere in the program.
        /// </summary>
        static public bool bOnConnectionErrorNotification = false;
        static public bool bDevice_connected = false;
        static public string sConnectedProbeSSID = "";
        static public bool bPause_on = false; // freeze on(true) / off(false)
        static public bool bOnScanStartedNotification = false;
        static public bool bOnScanStoppedNotification = false;
        static public bool bOnNewRawImageReadyNotification = false;
        static public bool bOnNewPWImageReadyNotification = false;
        static public bool bOnPresetApplyNotification = false;
        static public bool bOnModeSwitchedNotification = false;
        static public bool bOnDepthSetNotification = false;
        static public bool bOnColorAngleSetNotification = false;
        static public bool bOnNeedleEnhanceSetNotification = false;
        static public bool bOnThihSetNotification = false;
        static public bool bOnSpatialCompoundSetNotification = false;
        static public bool bOnMultiFocusSetNotification = false;
        static public bool bOnMultiFocusPointSetNotification = false;
        static public bool bOnViewExtensionSetNotification = false;
        static public bool bOnBatteryLevelTooLowNotification = false;
        static public bool bOnOverHeatNotification = false;
        static public bool bOnFreezeButtonPressedNotification = false;
        static public bool bOnGsensorReceiveNotification = false;
        static public bool bOnColorMapChangeNotification = false;
        static public bool bOnPWDuplexUpdateNotification = false;
        static public bool bOnReconnectEndNotification = false;
        static public bool switchDualProbeType = false;
        static public bool bOnAutoIQAdjustNotification = false;

        private delegate void VideoRecordingDelegate();

        static private bool removeSuperficialMirror = false;

        /// <summary>
        /// Three buffers of 20,000,000 bytes each, about 60 MB in total, are allocated when the
        /// class is first initialized. At 4 bytes per pixel, one buffer holds up to 5,000,000
        /// pixels, for example 2,000 by 2,500.
        /// </summary>
        static private byte[] p_uchDisplayBuffer = new byte[20000000];
        static private byte[] p_uchDisplayBuffer_M = new byte[20000000];
        static private byte[] p_uchDisplayBuffer_PW = new byte[20000000];

        /// <summary>
        /// sizeof(int) is 4, so each pixel takes four bytes; a 640 by 480 image needs 640*480*4 =
        /// 1,228,800 bytes of a display buffer.
        /// </summary>
        static private int nARGB_size = sizeof(int); // 多使用 1 byte 來存放資料以加快 Bitmap.LockBits 執行速度

        /// <summary>
        /// Both depth limits start at 11.9 and are private, so only MainActivity2 code can change
        /// them.
        /// </summary>
        static private float depthLimitByViewExtension = 11.9f;
        static private float depthLimitBySCI = 11.9f;
        /// <summary>
        /// Starts at -1, outside any zero-based index range, unlike the other indices here, which
        /// start at 0.
        /// </summary>
        static public int mDefpart_idx = -1;
        static public int preset_partid = 0;
        static private string btn_Name = "";

        /// <summary>
        /// Fixed values 0 and 1 that tell presets and settings apart.
        /// </summary>
        static private int PRESET_ID = 0;
        static private int SETTING_ID = 1;

        static public int mPresetId = 0;
        static public int mSettingId = 0;
        static public int mBodyMarkId = 0;

        /// <summary>
        /// Any nonzero value, such as 1 or 2, counts as PW, so a test should compare against 0
        /// rather than 1.
        /// </summary>
        static public int nIsPWmode = 0; // 0: B mode, other: PW mode

        static public string strSelectedImportDisplayImageFilePath = "";

        static private bool isPDmode = false;

        /// <summary>
        /// Sequential layout keeps the fields in the order Left, Top, Right, Bottom as four
        /// consecutive 32-bit ints, which matches the Win32 RECT layout when the struct is passed
        /// to native code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT {
            public int Left;        // x position of upper-left corner
            public int Top;         // y position of upper-left corner
            public int Right;       // x position of lower-right corner
            public int Bottom;      // y position of lower-right corner
        }

        static public int zoomValueTrackerBar = 0;
        static public int annotateScr = 0;

        static public bool Istriplex = false;
        static public bool PW_gate_moving_check = false;

        static public bool IsPWinitial = false;
        static public bool bIsPWfromCMode = false;

        static public string strCurrPresetNameTitle = "Abdomen";

        static public int nGsensorFreeze = 0;

        static public bool DualIsOn = false;
        /// <summary>
        /// Holds Listener.AIMode's zero value until it is assigned.
        /// </summary>
        static public Listener.AIMode mAIMode;

        static private int EnumMode_num_reconnect_record = 0;
        static private int wifi_channel_record = 0;

        /// <summary>
        /// Created once, at type initialization, at 22 points. If that font family is not
        /// installed, System.Drawing substitutes another family.
        /// </summary>
        static public System.Drawing.Font MainActivity2ButtonFont = new System.Drawing.Font("微軟正黑體", 22);

        private delegate void AiInfernceDelegate(int result);
    }

    /// <summary>
    /// The buttons carry DialogResult values, so when the form is shown with ShowDialog, clicking
    /// one closes it and returns Yes or No.
    /// </summary>
    public class CustomMessageBox : Form {
        private Button btnYes;
        private Button btnNo;

        /// <summary>
        /// This constant hides the inherited Padding property inside this class. It gives 20 pixels
        /// used both for the outer size and for the gap under the label.
        /// </summary>
        private const int Padding = 20;

        public CustomMessageBox(string message, string title, string yesButtonText, string noButtonText) {
            Text = title;
            // Width and Height are set before the buttons are built, so the Yes button can be
            // centred on this.Width. Measurement uses the form's default Font because no font has
            // been set yet.
            Width = CalculateWidth(message) + Padding;
            Height = CalculateHeight(message) + Padding;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;

            System.Windows.Forms.Label label = new Label{ Text = message, Location = new System.Drawing.Point(10, 10), AutoSize = true };

            btnYes = new Button { Text = yesButtonText, DialogResult = DialogResult.Yes };
            // Example: with a form width of 300 and a default button width of 75, x =
            // (300-75-10)/2 = 107. btnNo then sits 10 pixels to the right of btnYes, so the pair
            // as a whole lies right of centre.
            btnYes.Location = new System.Drawing.Point((this.Width - btnYes.Width - 10) / 2, label.Bottom + Padding);

            btnNo = new Button { Text = noButtonText, DialogResult = DialogResult.No };
            btnNo.Location = new System.Drawing.Point(btnYes.Right + 10, btnYes.Top);

            Controls.Add(label);
            Controls.Add(btnYes);
            Controls.Add(btnNo);
        }

        /// <summary>
        /// Example: a message measuring 120 pixels wide is raised to the 200 minimum, plus 50 gives
        /// 250, and the constructor adds Padding for a final width of 270.
        /// </summary>
        private int CalculateWidth(string message) {
            int minWidth = 200;
            int messageWidth = TextRenderer.MeasureText(message, Font).Width;
            return Math.Max(messageWidth, minWidth)+50;
        }

        /// <summary>
        /// Lines are counted by splitting on '\n'. Example: 3 lines at 15 pixels gives 45+20+100 =
        /// 165, and the constructor adds Padding for a final height of 185.
        /// </summary>
        private int CalculateHeight(string message) {
            int lineHeight = TextRenderer.MeasureText("A", Font).Height;
            int lineCount = message.Split('\n').Length;
            return (lineCount * lineHeight) + Padding+100;
        }
    }

    /// <summary>
    /// A data holder with public fields only; every string starts null and ID starts at 0. Dates
    /// and times are plain strings, so no format is enforced here.
    /// </summary>
    public class Patient
    {
        public int ID;
        public string PatientID;
        public string PatientSex;
        public string PatientName;
        public string PatientBirthDate;
        public string ScheduledPerformingPhysicianName;
        public string ReferringPhysicianName ;
        public string ReferringRecord;
        public string AccessionNumber;
        public string Indication;
        public string StudyDescription;
        public string ScheduledStationName;
        public string ScheduledProcedureStepStartDate;
        public string ScheduledProcedureStepEndDate;
        public string ScheduledProcedureStepStartTime;
        public string ScheduledProcedureStepEndTime;
        public string StudyInstanceUID;
        public string StudyID;
        public string SpecificCharacterSet;
        public string ScheduledProcedureStepDescription;
    }
}
