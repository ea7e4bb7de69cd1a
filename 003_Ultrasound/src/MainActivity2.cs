/*
 * Holds the state of the main imaging form as one part of a partial class: image bitmaps, freeze,
 * recording and display flags, measurement values, and a field for each designer control. The
 * CreateParams getter adds an extended style bit to the window when its handle is created. The
 * file also declares the WM_SIZING edge constants and a SystemParametersInfo import that queries
 * the desktop work area. The static fields (display buffer sizes, the two listeners, mUIFeature
 * and RP_ProbeType_Name) are shared by every instance of the form and keep their values after an
 * instance closes, while instance fields start fresh with each new form. No logic runs here beyond
 * the CreateParams getter, so each field holds its declared or default value until other members
 * of the class assign it.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using Ultrasound.Sources.UI;
using static Ultrasound.UsImageView;
using Ultrasound.CustomView;

namespace Ultrasound
{
    /// <summary>
    /// This is the main class of B-mode, M-mode , Doppler, Diagnostic and Annotation.
    /// </summary>

    public partial class MainActivity2 : Form, CommonCallback, Utils.IReturnToParentForm

    {
        /// <summary>
        /// Declared with no access modifier, so it is private like every other class member written
        /// this way.
        /// </summary>
        Form mCallingForm;
        private bool isSwitchingFormClosed = false;
        private bool isAnnotationActivityOpening = false;
        private bool _resumefromchildform;
        private bool isActivityLoaded;
        private bool mirrorUpDownStatus;

        /// <summary>
        /// WM_SIZING is the Windows message sent while a border of the window is being dragged, and
        /// its wParam names the edge. These four constants match only pure edge drags; corner drags
        /// arrive as codes 4, 5, 7 and 8, which none of these constants equals.
        /// </summary>
        private const int WM_SIZING = 0x214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;

        private float X;
        private float Y;
        private bool finishControlsPanelInitializationOnNextModeSwitch;

        /// <summary>
        /// Static, so one listener is shared by every MainActivity2 instance and outlives any
        /// single form; it stays null until some code assigns it.
        /// </summary>
        public static Listener.ParamScanListener mParamScanListener;
        public static Listener.ParamInfoListener mParamInfoListener;

        /// <summary>
        /// WinForms reads CreateParams only when it creates the window handle, so a change made
        /// here applies to a new handle and not to a window that already exists.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                // OR-ing keeps every extended style bit the base Form already chose and adds one
                // more, instead of replacing them.
                myCp.ExStyle |= 0x02000000;
                return myCp;
            }
        }

        private bool bAdv_Setting;

        private bool bIsFreeze;
        private bool bIsForceFreezeSet;
        private bool bIsForceFreeze;

        /// <summary>
        /// These buffer sizes and their _tmp, _pre, _UIRes and _DualScrCopy variants are static, so
        /// all form instances read and write the same values, and each starts at 0 until assigned.
        /// </summary>
        private static int nDisplayBufferWidth;
        private static int nDisplayBufferWidth_tmp;
        private static int nDisplayBufferWidth_pre;

        private static int nDisplayBufferWidth_tmp_UIRes;
        private static int nDisplayBufferWidth_tmp_DualScrCopy;

        private static int nDisplayBufferHeight;
        private static int nDisplayBufferHeight_tmp;

        private static int nDisplayBufferHeight_tmp_UIRes;
        private static int nDisplayBufferHeight_tmp_DualScrCopy;

        /// <summary>
        /// Each Bitmap wraps a GDI+ image and implements IDisposable, so whoever puts a new bitmap
        /// into one of these fields owns the old one and must dispose it to release its native
        /// memory promptly. All of them start null.
        /// </summary>
        private Bitmap bimage;
        private Bitmap bimage_AI;

        private Bitmap bimage_dual;

        private Bitmap bimage_dual_import;

        private Bitmap bimage_dual_import_smallImage;

        private Bitmap bimage_bladder_T;
        private Bitmap bimage_bladder_L;
        private Bitmap bimage_bladder_T_NO_AI;
        private Bitmap bimage_bladder_L_NO_AI;

        private Bitmap bimage_EF_D;
        private Bitmap bimage_EF_S;
        private Bitmap bimage_EF_D_NO_AI;
        private Bitmap bimage_EF_S_NO_AI;

        private Bitmap Mimage;
        private Bitmap PWimage;

        private bool bFirst_B_img_come_in;

        public static UIFeature mUIFeature;
        /// <summary>
        /// Starts at 0, the int default written out explicitly.
        /// </summary>
        private int nMODE_pre = 0;

        private int scrollPosition = 0;
        private bool isScrollBarVisible = true;

        //Real time values of FPS
        private float frameRateBmode = 0;
        private int frameRateBmodeArray_len = 0;

        private float frameRateCmode = 0;
        private int frameRateCmodeArray_len = 0;

        private bool isIQscanOn = false;

        private bool b_use_IQ_updated_value;

        private bool isMakingVideo;
        private bool isPrepareMakeVideo;
        private int count;
        private float frameRate;

        private int videoFrames;
        private int minFrames = 100;
        /// <summary>
        /// The float literal 0f converts implicitly to the double field, so the field starts at
        /// 0.0.
        /// </summary>
        private double videoSeconds = 0f;
        private int videoIndex = 0;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported and
        /// each defines a Timer type, which makes a bare Timer ambiguous. A WinForms timer raises
        /// Tick on the UI thread through the message loop, so its handlers can touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer videoUpdateTimer;
        public Utils.VideoRecording mMakeVideo;

        private float freqB = -1f;

        //Real time values of Freq
        private int freqArrayB_len = 0;
        private int freqArrayBH_len;

        private int voltage_len = 0;

        private float voltageValue;

        private int probeType;
        private float freezeTimerValue = -1f;

        private int freezeTimerArray_len = 0;

        /// <summary>
        /// Null until an array is assigned, so any indexing before that throws
        /// NullReferenceException.
        /// </summary>
        private float[] pwGateArray;

        /// <summary>
        /// These three flags start true, unlike the other bool fields, which default to false.
        /// </summary>
        private bool batteryLowVoltage_3 = true;
        private bool batteryLowVoltage_10 = true;
        private bool batteryLowVoltage_15 = true;
        private int lineDensity_len = 0;
        private float lineDensityValue = -1;
        private int prfLength;

        /// <summary>
        /// Unsigned counters in the default unchecked context wrap silently: incrementing
        /// 4294967295 gives 0 rather than throwing.
        /// </summary>
        private uint imageInCounter;
        private uint imageInCounterFreeze;

        private bool showMeasureWindow;
        private bool canShowBladder;
        private bool bBaselineReversePWmode;
        private bool bAutoEnvPWmode;
        private bool bAutoMeasurePWmode;

        /// <summary>
        /// These measurement values have no initializer, so each reads 0 until it is assigned.
        /// </summary>
        float HR;
        float PSV;
        float EDV;
        float PI;
        float RI;
        float VTI;
        float TAVMax;
        float SB;
        float SD;
        float ACCL;
        float ACCT;
        float VFM;
        float VFMMax;
        float Diam;

        int decimationPW;
        int samplenumPW;
        float depthPW = 0;

        #region // For Eng Mode
        bool bEngMode;
        bool isAdvOn_record;
        int nEngModeClickCnt;
        /// <summary>
        /// Static string with no initializer, so it is null and shared by all instances until it is
        /// set.
        /// </summary>
        public static string RP_ProbeType_Name;
        #endregion

        #region FIELDS
        /// <summary>
        /// A const string is substituted into each place that uses it at compile time, so this key
        /// cannot be changed at run time.
        /// </summary>
        private const string savePresetAlertStatus = "savePresetAlertStatus";

        int miFreezeSeconds;

        #endregion

        #region Methods
        private bool isShowTgc = false;

        private bool isMenuOn = false;

        #endregion

        /* Diagnostic Activity*/
        private DiagnosticsActivity mDiagnosticsActivity;

        /* Annotation Activity */
        private AnnotationActivity mAnnotationActivity;

        public bool isShowLoading = false;

        private int fpsCount;

        public bool isScreenModeClicked = false;

        private Listener.ProbeProperties probeProperties;

        private bool isEFTableExpand = false;

        private float VentricleMeasure_Height = 170;
        private float VentricleMeasure_Weight = 70;
        private float VentricleMeasure_HR = 70;

        private bool isCalendarTableShow = false;
        /// <summary>
        /// Both strings are null until assigned, so code that formats or compares them must handle
        /// null.
        /// </summary>
        string formattedDate_LMP;
        string formattedDate_EDD;


        private bool isOBEarlyTableExpand = false;
        private bool isOBMidLateTableExpand = false;
        private bool isOBCanineTableExpand = false;
        private bool isOBFelineTableExpand = false;
        private bool isOBBovineTableExpand = false;
        private bool isOBOvineTableExpand = false;
        private bool isOBPorcineTableExpand = false;
        private bool isOBEquineTableExpand = false;

        private bool isKeepInFreeze = false;

        public int nStartToSetUIResCount;
        /// <summary>
        /// Public const, so another assembly that reads it copies the value 2 into its own compiled
        /// code and keeps that copy until it is rebuilt.
        /// </summary>
        public const int SET_UIRES_FRAME_NUM = 2;

        #region Adding

        public bool isTrackBarZoomGreaterThanZero = false;

        //purpose: To Make B-mode Video Recording
        public bool isVideoRecording = false;
        /// <summary>
        /// The recording thread and the UI thread can both reach these public bitmaps. GDI+ Bitmap
        /// instance members are not thread-safe, so the two threads must not use one bitmap at the
        /// same time without coordination.
        /// </summary>
        public Utils.VideoRecording mVideoRecording;
        public Thread mVideoRecordingThread;
        public int nVideoRecordingFrameCount = 0;
        public Bitmap VideoRecordingSaveBitmap;
        public Bitmap VideoRecordingSaveBitmapUsed;

        public bool bIsStartRecordingVideo = false;

        public int nSetVideoRecordingRegionLockStatus = 0;

        public int nCheckVideoRecordingInitFPSStatus = 0;
        public int nFPSCount = 0;
        public int nCheckedFPSTime = 0;

        public bool isUsingPrinter = false;

        /// <summary>
        /// Public int that reads 0 until assigned.
        /// </summary>
        public int taskbarHeight;

        public bool bIsTestKernelReconnectWithCenterLineUI = false;
        public bool bIsReconnectInKernelSuccess = false;

        #endregion

        bool enableTDI = false;

        int num_keep_exam_click = 0;
        int num_create_exam_click = 0;

        bool enableElastography = false;


        #region Resize Form

        private float ImageWidth;

        private int flowlayoutpanel_controls_h;
        private int flowlayoutpanel_controls_w;

        #region Get taskbar height
        /// <summary>
        /// With SPI_GETWORKAREA, SystemParametersInfo writes the desktop work area, the part of the
        /// primary screen not covered by taskbars, into the RECT passed by ref. It returns false if
        /// the call fails.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
        static extern bool SystemParametersInfo(int uAction, int uParam, ref RECT lpvParam, int fuWinIni);
        const int SPI_GETWORKAREA = 48;
        #endregion

        #endregion

        /// <summary>
        /// Components created with this container are disposed when the container is disposed,
        /// which is how WinForms Timer components are normally cleaned up with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_top_bar;
        private System.Windows.Forms.PictureBox pictureBox_icon_menu;
        private System.Windows.Forms.Label label_end_exam;
        /// <summary>
        /// This and the other Timer fields below are WinForms timers: they raise Tick only after
        /// Start is called or Enabled is set true, and they stop raising it when stopped or
        /// disposed.
        /// </summary>
        private System.Windows.Forms.Timer timer_loop;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.Panel panel_Modes;
        private System.Windows.Forms.Button button_invalid;
        private System.Windows.Forms.Button button_Freeze;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Controls;
        private System.Windows.Forms.Button button_TDI;
        private System.Windows.Forms.Button button_Needle_Enhance;
        private System.Windows.Forms.Button button_Needle_Angle;
        private System.Windows.Forms.Button button_Needle_Gain;
        private System.Windows.Forms.Button button_THI;
        private System.Windows.Forms.Button button_Spatial_Compd;
        private System.Windows.Forms.Button button_View_Extension;
        private System.Windows.Forms.Button button_Freq;
        private System.Windows.Forms.Button button_Gain;
        private System.Windows.Forms.Button button_Enhance;
        private System.Windows.Forms.Button button_FPS;
        private System.Windows.Forms.Button button_Dynamic_Range;
        private System.Windows.Forms.Button button_Adv_Setting;
        private System.Windows.Forms.Button button_GrayMap;
        private System.Windows.Forms.Button button_Freeze_Timer;
        private System.Windows.Forms.Button button_C_frame_rate;
        private System.Windows.Forms.Button button_Set_Channel;
        private System.Windows.Forms.Button button_Mirror;
        private System.Windows.Forms.Button button_Mirror_Up_Down;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Right_Panel;
        private System.Windows.Forms.Label label_RP_ProbeType_Title;
        private System.Windows.Forms.Label label_RP_ProbeType;
        private System.Windows.Forms.Label label_RP_Gain_Title;
        private System.Windows.Forms.Label label_RP_Gain;
        private System.Windows.Forms.Label label_RP_Dynamic_Range_Title;
        private System.Windows.Forms.Label label_RP_Dynamic_Range;
        private System.Windows.Forms.Label label_RP_Depth_Title;
        private System.Windows.Forms.Label label_RP_Depth;
        private System.Windows.Forms.Label label_RP_Curr_Preset_Title;
        private System.Windows.Forms.Label label_RP_Curr_Preset;
        private System.Windows.Forms.Label label_RP_Freq_Title;
        private System.Windows.Forms.Label label_RP_Freq;
        private System.Windows.Forms.Label label_RP_MHz;
        private System.Windows.Forms.Label label_RP_MI_Title;
        private System.Windows.Forms.Label label_RP_MI;
        private System.Windows.Forms.Label label_RP_TI_Title;
        private System.Windows.Forms.Label label_RP_TI;
        private System.Windows.Forms.Label label_RP_Voltage_Title;
        private System.Windows.Forms.Label label_RP_Voltage;
        private System.Windows.Forms.Label label_RP_GrayMap_Title;
        private System.Windows.Forms.Label label_RP_GrayMap;
        public System.Windows.Forms.Label label_MRN_Top_Title;
        private System.Windows.Forms.PictureBox pictureBox_loading;
        private System.Windows.Forms.PictureBox pictureBox_Temperature;
        private System.Windows.Forms.PictureBox pictureBox_cast;
        private System.Windows.Forms.PictureBox pictureBox_WiFi;
        private System.Windows.Forms.PictureBox pictureBox_Battery;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Panel panel_zoom;
        private System.Windows.Forms.TrackBar trackBar_zoom;
        private System.Windows.Forms.PictureBox pictureBox_zoom_in;
        private System.Windows.Forms.PictureBox pictureBox_zoom_out;
        private System.Windows.Forms.PictureBox pictureBox_split_screen;
        private System.Windows.Forms.ComboBox comboBox_depth;
        private System.Windows.Forms.Button button_Persistence;
        private System.Windows.Forms.Button button_Voltage;
        private System.Windows.Forms.Button button_m_prf;
        private System.Windows.Forms.Button button_Color_PRF;
        private System.Windows.Forms.Button button_Color_Gain;
        private System.Windows.Forms.Button button_Color_Wall_Filter;
        private System.Windows.Forms.Button button_Color_Threshold;
        private System.Windows.Forms.Button button_PW_Angle;
        private System.Windows.Forms.Button button_PW_Gate;
        private System.Windows.Forms.Button button_PW_Baseline;
        private System.Windows.Forms.Button button_PW_Sweep_Speed;
        private System.Windows.Forms.Button button_PW_Reverse;
        private System.Windows.Forms.Button button_PW_PRF;
        private System.Windows.Forms.Button button_PW_Gain;
        private System.Windows.Forms.Button button_PW_Wall_Filter;
        private System.Windows.Forms.Button button_PW_Auto_Envelope;
        private System.Windows.Forms.Button button_PW_Auto_Measure;
        private System.Windows.Forms.Button button_Steering_Angle;
        /// <summary>
        /// button_B is public while the other mode buttons are private, so it is the only mode
        /// button that code outside this class can reach.
        /// </summary>
        public ModeButton button_B;
        private ModeButton button_PD;
        private ModeButton button_PW;
        private ModeButton button_M;
        private ModeButton button_CF;
        private System.Windows.Forms.Timer timer_loop_1s;
        private System.Windows.Forms.Label label_RP_HR;
        private System.Windows.Forms.Label label_RP_PSV;
        private System.Windows.Forms.Label label_RP_EDV;
        private System.Windows.Forms.Label label_RP_PI;
        private System.Windows.Forms.Label label_RP_RI;
        private System.Windows.Forms.Label label_RP_VTI;
        private System.Windows.Forms.Label label_RP_TAV_MAX;
        private System.Windows.Forms.Label label_RP_SB;
        private System.Windows.Forms.Label label_RP_SD;
        private System.Windows.Forms.Label label_RP_ACCL;
        private System.Windows.Forms.Label label_RP_ACCT;
        private System.Windows.Forms.Label label_RP_VFM;
        private System.Windows.Forms.Label label_RP_VFM_Max;
        private System.Windows.Forms.Label label_RP_Diam;
        private System.Windows.Forms.Label label_RP_blank;
        private System.Windows.Forms.Label label_RP_blank2;
        private System.Windows.Forms.Timer timer_PW_Measure;
        private System.Windows.Forms.Timer timer_PW_gate_moving;
        private System.Windows.Forms.Timer timer_eng_mode;
        private System.Windows.Forms.Label label_temperature;
        private System.Windows.Forms.Label label_battery_level;
        private System.Windows.Forms.Button button_RegRW;
        private System.Windows.Forms.PictureBox pictureBox_CenterLine;
        private System.Windows.Forms.Timer timer_toast;
        private ToastLabel toastLabel;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_Gsensor_freeze;
        private System.Windows.Forms.Timer timer_hook_mouse;
        private System.Windows.Forms.Label label_fps;
        private System.Windows.Forms.Timer timer_fps;
        private System.Windows.Forms.Label label_socketPort;
        private System.Windows.Forms.Button button_lineDensity;
        private System.Windows.Forms.PictureBox pictureBox_screenShot;
        private System.Windows.Forms.Timer timer_toast_live;
        private System.Windows.Forms.Timer timer_inference;
        private System.Windows.Forms.Button button_multifocus;
        private System.Windows.Forms.Button button_multifocus_depth;
        private System.Windows.Forms.PictureBox pictureBox_bladder_meas;
        private System.Windows.Forms.Button button_invert;
        private System.Windows.Forms.Button button_DPD;
        private System.Windows.Forms.PictureBox pictureBox_video_record;
        private System.Windows.Forms.PictureBox pictureBox_printer;
        private System.Windows.Forms.Timer timer_start_videoRecording_animation;
        private System.Windows.Forms.Timer timer_show_video_record_animation;
        private System.Windows.Forms.Label label_WiFi_Channel;
        private System.Windows.Forms.Timer timer_WiFi_Strength;
        private System.Windows.Forms.Button button_C_Persist_Coef;
        private System.Windows.Forms.Button button_C_Kernel2Size;
        private System.Windows.Forms.Button button_Elastography;
        private System.Windows.Forms.Button button_Elastography_Sensitivity;
        private System.Windows.Forms.Button button_Elastography_Opacity;
        private System.Windows.Forms.Button button_Elastography_Inverse;
        /// <summary>
        /// Like every control field, this one is null until the form's initialization code assigns
        /// it, so any access before that throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox_IQscan;
    }
}
