using static Ultrasound.Listener;

namespace Ultrasound
{
    /// <summary>
    /// The parameter and index names the scan form uses, each pointed at the identifier the probe
    /// library already answers (Listener.ParamId and its other enums). The few ids with no
    /// ParamId counterpart take free numbers between ParamId_MAX and the system options.
    /// </summary>
    static partial class LibManager
    {
        public enum DalvovikParamID
        {
            DEPTH = ParamId.PARAM_DEPTH,
            COLOR_GAIN = ParamId.PARAM_COLOR_SENSITIVITY,
            PULSE_REPETITION_FREQUENCY = ParamId.PARAM_PRF,
            WALL_FILTER = ParamId.PARAM_WALL_FILTER,
            OPTIMIZE = ExtraParamId.THI_INDEX,
            SPATIAL_COMPOUNDING = ParamId.PARAM_SPATIAL_COMPOUNDING,
            NEEDLE_ANALYSIS_MODE = ParamId.PARAM_NEEDLE_ENHANCE,
            Needle_ENHANCEMENT_ANGLE = ParamId.PARAM_NEEDLE_ANGLE,
            NEEDLE_ENHANCEMENT_GAIN = ParamId.PARAM_NEEDLE_GAIN,
            MULTI_FOCUS = ParamId.PARAM_MULTI_FOCUS,
            MULTI_FOCUS_POINT_PERCENTAGE = ParamId.PARAM_MULTI_FOCUS_POINT,
            VIEW_EXTENSION = ParamId.PARAM_VIEW_EXTENSION,
            VIEW_EXTENSION_THETA = ParamId.PARAM_VIEW_EXTENSION_ANGLE,
            ELACTOGRAPHY_ON = ParamId.SYS_ELASTOGRAPHY_ENABLE,
            ELACTOGRAPHY_SENSITIVITY = ParamId.PARAM_ELASTOGRAPHY_SENSITIVITY,
            ELASTO_OPACITY = ParamId.PARAM_ELASTOGRAPHY_OPACITY,
            ELASTOGRAPHY_INVERSE_DISPLAY = ParamId.SYS_ELASTOGRAPHY_INVERT,
            WIFI_CHANNEL = ParamId.SYS_2_4G_AVAILABLE_CHANNEL,
            WIFI_CHANNEL_5G = ParamId.SYS_5G_AVAILABLE_CHANNEL
        }

        /// <summary>
        /// The slider parameters of ControlSeekBarSet_Click. Each must be the id its button reads.
        /// </summary>
        public enum EnumParam
        {
            FREQUENCY = ParamId.PARAM_FREQ,
            ENHANCE = ParamId.PARAM_C_MODE_ENHANCE_KERNEL_SIZE,
            FLOW_ENHANCE = ParamId.PARAM_ENHANCEMENT,
            FRAME_RATE = ParamId.PARAM_FRAME_RATE,
            DYNAMIC_RANGE = ParamId.PARAM_DR,
            GRAYMAP = ParamId.PARAM_GRAY_MAP,
            PERSISTENCE = ParamId.PARAM_C_MODE_PERSISTENCE_COEF,
            PERSISTENCE2 = ParamId.PARAM_PERSISTENCE,
            VOLTAGE = ParamId.PARAM_VOLTAGE,
            BMODE_GAIN = ParamId.PARAM_GAIN,
            COLOR_GAIN = ParamId.PARAM_COLOR_SENSITIVITY,
            COLOR_THRESHOLD = ParamId.PARAM_COLOR_VELOCITY_THRESHOLD,
            PRF = ParamId.PARAM_PRF,
            WALL_FILTER = ParamId.PARAM_WALL_FILTER,
            STEERING_ANGLE = ParamId.PARAM_COLOR_ANGLE,
            FOCUS_DEPTH = ParamId.PARAM_MULTI_FOCUS_POINT,
            BAND_ANGLE = ParamId.PARAM_NEEDLE_ANGLE,
            BAND_NOISE = ParamId.PARAM_NEEDLE_GAIN,
            ELASTO_SENSITIVITY = ParamId.PARAM_ELASTOGRAPHY_SENSITIVITY,
            ELASTO_OPACITY_LEVEL = ParamId.PARAM_ELASTOGRAPHY_OPACITY,
            PW_ANGLE = ParamId.PARAM_GATE_ANGLE_PW,
            PW_GATE = ParamId.PARAM_GATE_MM_PW,
            PW_DATA_RATE = ParamId.PARAM_PW_SWEEP_SPEED,
            LINE_DENSITY = ParamId.PARAM_SCAN_LINES,
            MIRROR_UPDOWN = ParamId.SYS_UPSIDE_DOWN,
            EDGE_PROTECTION = ParamId.SYS_COLOR_NEG_INV,
            MODE_PD_DIRECTION = ParamId.SYS_DIRECTIONAL_PD_MODE,
            ENABLE_DISABLE_FREEZE_TIMER = ParamId.SYS_FREEZE_TIMER,
            ENG_MODE = ParamId.SYS_MENU_ADV_ON,
            TRANSDUCER_SETCODE = ParamId.SYS_PROBE_IS_PHASED_ARRAY
        }

        public enum HelpValue
        {
            CODE_PW_GATE_POSITION = ParamId.PARAM_GATE_MM_PW,
            CODE_DECIMATION = ParamId.PARAM_DECIMATION,
            CODE_DOPPLER_ANGLE = ParamId.PARAM_GATE_ANGLE_PW,
            CODE_SWEEP_SPEED = ParamId.PARAM_PW_SWEEP_SPEED,
            CODE_WALLFILTER = ParamId.PARAM_WALL_FILTER,
            CODE_COLOR_THRESHOLD = ParamId.PARAM_COLOR_VELOCITY_THRESHOLD,
            CODE_LINE_DENSITY = ParamId.PARAM_SCAN_LINES,
            CODE_USE_IQ = ParamId.PARAM_AUTO_ADJUST_IQ,
            CODE_DUAL_USE = ExtraParamId.DUAL_USE
        }

        /// <summary>
        /// The callbackID of DalvovikSetParam: the library answers with scan event 456 and this id
        /// in nUI_Event_Done_ID (MainActivity2.WindowAndListeners.cs).
        /// </summary>
        public enum ThreadType
        {
            PROC_THREAD = UIEventCallbackId.UI_EVENT_SPATIAL_COMPOUND,
            FUNCTION_THREAD = UIEventCallbackId.UI_EVENT_NEEDLE_ENHANCEMENT,
            MULTI_FOCUS_THREAD = UIEventCallbackId.UI_EVENT_MULTI_FOCUS,
            VIEW_EXTENSION_THREAD = UIEventCallbackId.UI_EVENT_VIEW_EXTENSION
        }

        /// <summary>
        /// THI on: the THI index reads THI_INDEX_LOW (LibDefine.E_THI_INDEX).
        /// </summary>
        public enum OptimizedType
        {
            MM = 4
        }

        /// <summary>
        /// Indexes into the 20 floats of GetPWMeasureValuesRealTime_Ex; index 0 is S/D.
        /// </summary>
        public enum EnumReadMeasureResult
        {
            DIASTOLE = 1,
            SYSTOLE,
            PI,
            RI,
            VTI,
            SB,
            HR,
            ACCL,
            ACCT,
            TAV_MAX
        }

        public enum EnumIdx
        {
            IDX_B = EnumMode.MODE_B
        }

        public enum EnumBParam
        {
            vExt = ParamId.PARAM_VIEW_EXTENSION
        }

        public enum EnumCFMParam
        {
            BaseLine = ExtraParamId.BASELINE
        }

        public enum EnumPWParam
        {
            wf = ParamId.PARAM_WALL_FILTER
        }

        /// <summary>
        /// TRANSDUCER_SETCODE reads the phased-array flag, which is 1 for a phased array.
        /// </summary>
        public enum TRANSDUCER
        {
            PHA = 1
        }

        /// <summary>
        /// The 2.4 GHz WiFi channels by number.
        /// </summary>
        public enum WiFiChannel
        {
            FIRST = 1,
            SECOND,
            THIRD,
            FOURTH,
            FIFTH,
            SIXTH,
            SEVENTH,
            EIGHTH,
            NINETH,
            TENTH,
            ELEVENTH,
            TWELFTH,
            THIRTEENTH
        }

        /// <summary>
        /// The 5 GHz WiFi channels by number.
        /// </summary>
        public enum WiFi5GChannel
        {
            WIFI_5G_CHANNEL_36 = 36,
            WIFI_5G_CHANNEL_40 = 40,
            WIFI_5G_CHANNEL_44 = 44,
            WIFI_5G_CHANNEL_48 = 48,
            WIFI_5G_CHANNEL_149 = 149,
            WIFI_5G_CHANNEL_153 = 153,
            WIFI_5G_CHANNEL_157 = 157,
            WIFI_5G_CHANNEL_161 = 161,
            WIFI_5G_CHANNEL_165 = 165,
            WIFI_5G_CHANNEL_184 = 184,
            WIFI_5G_CHANNEL_188 = 188,
            WIFI_5G_CHANNEL_192 = 192,
            WIFI_5G_CHANNEL_196 = 196
        }

        /// <summary>
        /// Each AI mission's slot in AiInferenceResult, the same slots AiInferenceCSharpResult
        /// keeps its markers in.
        /// </summary>
        public enum AIMissionArrayIndex
        {
            MSK = 0,
            IMT = 1,
            BladderT = 2,
            BladderL = 3,
            EF = 4,
            EFD = 5,
            EFS = 6,
            ACF = 7
        }

        public static class usMode_enum
        {
            public const EnumMode US_B = EnumMode.MODE_B;
        }
    }

    /// <summary>
    /// The ids the probe library answers that Listener.ParamId does not name. They sit in the free
    /// range between ParamId_MAX (92) and SYS_MENU_ADV_ON (200).
    /// </summary>
    public enum ExtraParamId
    {
        DUAL_USE = 100,                  // 1 while the image fills the screen upright: no split screen
        BASELINE = 101,                  // color/PW baseline
        MEDIA_BUF_NUM = 102,             // frames held in the cine buffer
        AUTO_POST_PROCESS_2D = 103,      // 2D auto post-processing on/off
        THI_INDEX = 104,                 // THI index: 4 = on, depth + 10000 = off
        WIRELESS_24G_ERROR_CHANNEL = 105,// 2.4 GHz channels the probe refused
        WIRELESS_5G_ERROR_CHANNEL = 106, // 5 GHz channels the probe refused
        MODALITY = 107,                  // the imaging mode in use (Listener.EnumMode)
        NEEDLE_GUIDE_ON_OFF = 108,       // needle guide shown (1) or not (0)
        NEEDLE_GUIDE_CORRESPOND_XY = 109 // needle guide: 4 x,y points in image pixels (8 floats)
    }

    public static class EnumParamId
    {
        public const int PARAM_IDX_FREQ = (int)ParamId.PARAM_FREQ;
        public const int PARAM_IDX_HARM = (int)ExtraParamId.THI_INDEX;
        public const int PARAM_IDX_GAIN = (int)ParamId.PARAM_GAIN_FOR_SHOW;
        public const int PARAM_IDX_DB = (int)ParamId.PARAM_GAIN;
        public const int PARAM_IDX_FOCUS_NUM = (int)ParamId.PARAM_MULTI_FOCUS_POINT;
        public const int PARAM_IDX_AUTOIQ = (int)ParamId.PARAM_AUTO_ADJUST_IQ;
        public const int PARAM_IDX_MIRROR_UP_DOWN = (int)ParamId.SYS_UPSIDE_DOWN;
        public const int PARAM_IDX_PROBE_AUTO_FREEZE = (int)ParamId.SYS_FREEZE_TIMER;
        public const int PARAM_IDX_RECONNECTING = (int)ParamId.SYS_APP_STATUS_RECONNECT;
        public const int PARAM_IDX_RECONNECTING_RESULT = (int)ParamId.SYS_APP_STATUS_RECONNECT_IS_SUCCESS;
        public const int PARAM_IDX_PRESET = (int)ParamId.SYS_PROBE_DEFAULT_PRESET_ID;
        public const int PARAM_IDX_PRESET_ASSIST = (int)ParamId.SYS_PROBE_DEFAULT_SETTING_ID;
        public const int PARAM_IDX_PRESET_SET = (int)ParamId.SYS_USING_PRESET_ID;
        public const int PARAM_IDX_MEDIA_BUF_NUM = (int)ExtraParamId.MEDIA_BUF_NUM;
        public const int PARAM_IDX_2DAUTOPP = (int)ExtraParamId.AUTO_POST_PROCESS_2D;
    }

    public enum MODE_TYPE
    {
        MODE_TYPE_B = EnumMode.MODE_B
    }

    public enum MODE_PARAMETER_X
    {
        MODE_PARAMETER_X_FREQUENCY = ParamId.PARAM_FREQ,
        MODE_PARAMETER_X_HARMONIC_FREQUENCY = ParamId.PARAM_FREQ_THI,
        MODE_PARAMETER_X_HARMONIC_OR_FLOW = ExtraParamId.THI_INDEX,
        MODE_PARAMETER_X_DEPTH = ParamId.PARAM_DEPTH,
        MODE_PARAMETER_X_DYNAMIC_RANGE = ParamId.PARAM_DR,
        MODE_PARAMETER_X_GRAY_MAP = ParamId.PARAM_GRAY_MAP,
        MODE_PARAMETER_X_TRASMIT_VOLTAGE = ParamId.PARAM_VOLTAGE,
        MODE_PARAMETER_X_NEEDLE_STATUS = ParamId.PARAM_NEEDLE_ENHANCE,
        MODE_PARAMETER_X_MULTIFOCUSED_STATUS = ParamId.PARAM_MULTI_FOCUS,
        MODE_PARAMETER_X_MULTIFOCUSED_POINT = ParamId.PARAM_MULTI_FOCUS_POINT,
        MODE_PARAMETER_X_SPATIAL_STATUS = ParamId.PARAM_SPATIAL_COMPOUNDING,
        MODE_PARAMETER_X_EXTENDV = ParamId.PARAM_VIEW_EXTENSION,
        MODE_PARAMETER_X_USE_ELASTO = ParamId.SYS_ELASTOGRAPHY_ENABLE,
        MODE_PARAMETER_X_FREEZEIMERL = ParamId.SYS_FREEZE_TIMER,
        MODE_PARAMETER_X_PROBE_DUALHEAD_STATE = ParamId.SYS_IS_DUAL_PROBE,
        MODE_PARAMETER_CHANNEL_CONFIRMED = ParamId.SYS_INVALID_WIFI_CHANNEL,
        MODE_PARAMETER_WIRELESS_24G_ERROR_CHANNEL = ExtraParamId.WIRELESS_24G_ERROR_CHANNEL,
        MODE_PARAMETER_WIRELESS_5G_ERROR_CHANNEL = ExtraParamId.WIRELESS_5G_ERROR_CHANNEL
    }

    public enum EnumTGCParam
    {
        TDI_enable = ParamId.SYS_TDI_ENABLE,
        elasto_enable = ParamId.SYS_ELASTOGRAPHY_ENABLE
    }

    /// <summary>
    /// The callbackID of the focus-ratio set: the library answers with event 456, id 6.
    /// </summary>
    public enum FocusDepthSetKind
    {
        RATIO = UIEventCallbackId.UI_EVENT_MULTI_FOCUS_POINT
    }

    public static class EN_DATA_DES
    {
        public const int DES_INFO_PROBES_SPEC = (int)ParamId.STR_PROBE_NAME;
    }

    public enum eDalvovikGetParamAction
    {
        ACT_GET_PARAM_IS_PORTRAIT = ExtraParamId.DUAL_USE
    }

    public static class EnumDalvovikParam
    {
        public const int PARAM_ID_B_DUAL_MODE = (int)ExtraParamId.DUAL_USE;
    }

    /// <summary>
    /// The ids of the image size stored in a saved image's JSON file (Listener.ParamId.JSON_*).
    /// </summary>
    public static class itemDualScreenImportImageDataInfo
    {
        public const int dualscreenwidth_DION_sCommon_iReserved_293 = (int)ParamId.JSON_WIDTHPX;
        public const int dualscreenheight_DION_sCommon_iReserved_294 = (int)ParamId.JSON_HEIGHTPX;
    }

    /// <summary>
    /// MainActivity2.nIsPWmode: 0 B (no PW sub-state), 1 placing the PW gate (angle), 2 PW.
    /// </summary>
    public class EnumPW
    {
        public static readonly EnumPW B = new EnumPW(0);
        public static readonly EnumPW Angle = new EnumPW(1);
        public static readonly EnumPW PW = new EnumPW(2);

        public int Value { get; }

        private EnumPW(int value)
        {
            Value = value;
        }
    }
}
