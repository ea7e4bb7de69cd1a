/*
 * Holds the numeric codes, ids, DICOM tag strings and interop structs that the rest of the
 * ultrasound layer shares. Event codes are grouped by hundreds, and each group ends in a _MAX
 * sentinel one past its last code. The ParamId enum packs several id families into one type, each
 * starting at an explicit base. The sequential-layout structs define, field by field, the memory
 * exchanged with native code. The only state is the static DicomTagDictionary, and the only logic
 * is ParamScanListener copying display pixels out of unmanaged buffers into byte arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using DALVOVIK.ScreenShare;
using System.Drawing;

namespace Ultrasound
{
    /// <summary>
    /// Every member is static, const or a nested type. Const values are copied into any assembly
    /// that uses them when that assembly is compiled, so changing a value here means recompiling
    /// those callers.
    /// </summary>
    public static class Listener
    {
        /// <summary>
        /// System events occupy 100 to 110, and ON_SYSTEM_MAX (111) marks one past the last. A new
        /// system code must fit below 200, where the info group starts, and the sentinel must move
        /// up with it.
        /// </summary>
        public const int ON_INITIALIZED = 100;
        public const int ON_INITIALIZED_ERROR = 101;
        public const int ON_INITIALIZED_ALREADY_DONE = 102;
        public const int ON_INITIALIZED_FPGA_SPI_TRIGGER = 103;
        public const int ON_INITIALIZED_FPGA_SPI_TRIGGER_ERROR = 104;
        public const int ON_INITIALIZED_PROBE_SET = 105;
        public const int ON_INITIALIZING_LOW_VOLTAGE_ERROR = 106;
        public const int ON_INITIALIZING_HI_TEMPERATURE_ERROR = 107;
        public const int ON_SYSTEM_ERROR = 108;
        public const int ON_INITIALIZED_CONNECTION_SUCCESS = 109;
        public const int ON_INITIALIZED_CONNECTION_ERROR = 110;
        public const int ON_SYSTEM_MAX = 111;
        
        /// <summary>
        /// Info events occupy 200 to 208, and ON_INFO_MAX (209) is the sentinel. Because the scan
        /// group starts at 400, codes 300 to 399 belong to no group declared here.
        /// </summary>
        public const int ON_BATTERY_LEVEL_TOO_LOW_ERROR = 200;
        public const int ON_TEMPERATURE_OVERHEAT_ERROR = 201;
        public const int ON_TEMPERATURE_RECOVERY_ERROR = 202;
        public const int ON_BUTTON_PRESSED = 203;
        public const int ON_BUTTON_RELEASED = 204;
        public const int ON_GSENSOR_RECEIVE = 205;
        public const int ON_KEY_PRESSED = 206;
        public const int ON_KEY_RELEASED = 207;
        public const int ON_COMMON_ASYN_DONE = 208;
        public const int ON_INFO_MAX = 209;

        /// <summary>
        /// Scan events run from 400 to 465. Setting results mostly come in pairs, success n and
        /// error n+1. For example, ON_FREQ_SET is 409 and ON_FREQ_SET_ERROR is 410, so each new
        /// pair should keep this spacing.
        /// </summary>
        public const int ON_CONNECTION_ERROR = 400;
        public const int ON_CONNECTION_SUCCESS = 401;
        public const int ON_SCAN_STARTED = 402;
        public const int ON_SCAN_STARTED_ERROR = 403;
        public const int ON_SCAN_STOPPED = 404;
        public const int ON_NEW_RAW_IMAGE_READY = 405;
        public const int ON_NEW_PW_READY = 406;
        public const int ON_MODE_SWITCHED = 407;
        public const int ON_MODE_SWITCHING_ERROR = 408;
        public const int ON_FREQ_SET = 409;
        public const int ON_FREQ_SET_ERROR = 410;
        public const int ON_DEPTH_SET = 411;
        public const int ON_DEPTH_SET_ERROR = 412;
        public const int ON_COLORPRF_SET = 413;
        public const int ON_COLORPRF_SET_ERROR = 414;
        public const int ON_COLORSENSITIVITY_SET = 415;
        public const int ON_COLORSENSITIVITY_SET_ERROR = 416;
        public const int ON_COLORWALLFILTER_SET = 417;
        public const int ON_COLORWALLFILTER_SET_ERROR = 418;
        public const int ON_COLORNOISE_SET = 419;
        public const int ON_COLORNOISE_SET_ERROR = 420;
        public const int ON_COLORANGLE_SET = 421;
        public const int ON_COLORANGLE_SET_ERROR = 422;
        public const int ON_COMPOUNDNUMBMODE_SET = 423;
        public const int ON_COMPOUNDNUMBMODE_SET_ERROR = 424;
        public const int ON_TGCTABLEBMODE_SET = 425;
        public const int ON_TGCTABLEBMODE_SET_ERROR = 426;
        public const int ON_TGCTABLECMODE_SET = 427;
        public const int ON_TGCTABLECMODE_SET_ERROR = 428;
        public const int ON_CYCLENUMBMODE_SET = 429;
        public const int ON_CYCLENUMBMODE_SET_ERROR = 430;
        public const int ON_CYCLENUMCMODE_SET = 431;
        public const int ON_CYCLENUMCMODE_SET_ERROR = 432;
        public const int ON_CYCLENUMPWMODE_SET = 433;
        public const int ON_CYCLENUMPWMODE_SET_ERROR = 434;
        public const int ON_FREEZETIMER_SET = 435;
        public const int ON_FREEZETIMER_SET_ERROR = 436;
        public const int ON_FRAMERATEBMODE_SET = 437;
        public const int ON_FRAMERATEBMODE_SET_ERROR = 438;
        public const int ON_FRAMERATECMODE_SET = 439;
        public const int ON_FRAMERATECMODE_SET_ERROR = 440;
        public const int ON_SCANLINEMMODE_SET = 441;
        public const int ON_SCANLINEMMODE_SET_ERROR = 442;
        public const int ON_SCANLINEPWMODE_SET = 443;
        public const int ON_SCANLINEPWMODE_SET_ERROR = 444;
        public const int ON_DECIMATION_PW_SET = 445;
        public const int ON_DECIMATION_PW_SET_ERROR = 446;
        public const int ON_GATE_PW_SET = 447;
        public const int ON_GATE_PW_SET_ERROR = 448;
        public const int ON_ENSEMBLE_PW_SET = 449;
        public const int ON_ENSEMBLE_PW_SET_ERROR = 450;
        public const int ON_SCANLINESBMODE_SET = 451;
        public const int ON_SCANLINESBMODE_SET_ERROR = 452;
        public const int ON_VOLTAGE_SET = 453;
        public const int ON_VOLTAGE_SET_ERROR = 454;
        public const int ON_PRESET_APPLY = 455;
        public const int ON_UI_EVENT_DONE = 456;
        public const int ON_RECONNECT_END = 457;
        public const int ON_IQ_SCAN = 458;
        public const int ON_PW_DUPLEX_UPDATE = 459;
        public const int ON_VIEW_EXT_STATUS_CHANGE = 460;
        public const int ON_COLOR_MAP_CHANGE = 461;
        public const int ON_KERNEL_BUG = 462;
        public const int ON_DUAL_HEAD_PROBE_SWITCH = 463;
        public const int ON_PW_GATE_LOCATION_SET = 464;
        public const int ON_SCI_STATUS_CHANGE = 465;
        /// <summary>
        /// One past the last scan code, 465. A new scan event should take 466 and move this
        /// sentinel to 467.
        /// </summary>
        public const int ON_SCAN_MAX = 466;
        /// <summary>
        /// Sets the length of the inline Motion_data pointer array in ParamScanListener through its
        /// SizeConst. Changing it changes that struct's size and the offset of every field after
        /// the array.
        /// </summary>
        public const int MAX_SUB_IMAGE_BLOCK_NUM = 24;
        public const int MAX_SUB_IMAGE_BLOCK_SIZE = 16;
        
        public const int BufB_Y_RAWDATA = 512;
        public const int SQL_DATA_LEN = 256;
        public const int SQL_PARAM_COLUMN = 151;
        /// <summary>
        /// Equals SQL_DATA_LEN times SQL_PARAM_COLUMN: 256 × 151 = 38656. If either factor changes,
        /// this value must be updated by hand to keep the product.
        /// </summary>
        public const int SQL_BUFFER_LEN = 38656;
        
        /// <summary>
        /// Used as SizeConst for ProbeWiFiInfo.chNetworkSSID, so it fixes how many characters that
        /// inline array occupies in the marshaled struct.
        /// </summary>
        public const int NETWORK_SSID_MAXIMUN_LENGTH = 100;
        
        /// <summary>
        /// Each value is a DICOM tag written as eight hex digits, the four-digit group followed by
        /// the four-digit element; "00020002" is group 0002, element 0002. The trailing comment
        /// gives the tag's value representation (for example UI, US, DA).
        /// </summary>
        public const string STR_ID_MediaStorageSOPClassUID = "00020002";   /* UI */
        public const string STR_ID_MediaStorageSOPInstanceUID = "00020003"; /* UI */
        public const string STR_ID_TransferSyntaxUID = "00020010";          /* UI */
        
        public const string STR_ID_SamplesPerPixel = "00280002";             /* US */
        public const string STR_ID_NumberOfFrames = "00280008";              /* IS */
        public const string STR_ID_Rows = "00280010";                        /* US */
        public const string STR_ID_Columns = "00280011";                     /* US */
        public const string STR_ID_BitsAllocated = "00280100";               /* US */
        public const string STR_ID_BitsStored = "00280101";                  /* US */
        public const string STR_ID_HighBit = "00280102";                     /* US */
        public const string STR_ID_PhotometricInterpretation = "00280004";   /* CS */
        public const string STR_ID_PlanarConfiguration = "00280006";         /* US */
        public const string STR_ID_PixelRepresentation = "00280103";         /* US */
        
        public const string STR_ID_SOPClassUID = "00080016";                /* UI */
        public const string STR_ID_SOPInstanceUID = "00080018";             /* UI */
        public const string STR_ID_AccessionNumber = "00080050";            /* SH */
        public const string STR_ID_PatientName = "00100010";                /* PN */
        public const string STR_ID_PatientID = "00100020";                  /* LO */
        public const string STR_ID_PatientBirthDate = "00100030";           /* DA */
        public const string STR_ID_PatientSex = "00100040";                 /* CS */
        public const string STR_ID_StudyDate = "00080020";                  /* DA */
        public const string STR_ID_StudyTime = "00080030";                  /* TM */
        public const string STR_ID_Modality = "00080060";                   /* CS */
        public const string STR_ID_Manufacturer = "00080070";               /* LO */
        public const string STR_ID_StudyInstanceUID = "0020000D";           /* UI */
        public const string STR_ID_StudyID = "00200010";                    /* SH */
        public const string STR_ID_SeriesDate = "00080021";                 /* DA */
        public const string STR_ID_SeriesTime = "00080031";                 /* TM */
        public const string STR_ID_SeriesInstanceUID = "0020000E";          /* UI */
        public const string STR_ID_SeriesNumber = "00200011";               /* IS */
        public const string STR_ID_ImageType = "00080008";                  /* CS */
        public const string STR_ID_ContentDate = "00080023";                /* DA */
        public const string STR_ID_ContentTime = "00080033";                /* TM */
        public const string STR_ID_InstanceNumber = "00200013";             /* IS */
        public const string STR_ID_PixelSpacing = "00280030";               /* DS */
        public const string STR_ID_FrameTime = "00181063";                  /* DS */
        public const string STR_ID_StationName = "00081010";                /* SH */
        public const string STR_ID_ReferringPhysicianName = "00080090";     /* PN */
        public const string STR_ID_PhysiciansOfRecord = "00081048";         /* PN */
        public const string STR_ID_IndicationDescription = "00142018";      /* UT */
        public const string STR_ID_ScheduledStationName = "00400010";       /* SH */
        public const string STR_ID_StudyDescription = "00400010";           /* LO, in Padding SQ */
        public const string STR_ID_ScheduledPerformingPhysicianName = "00400006";       /* PN, in Padding SQ */
        public const string STR_ID_SpecificCharacterSet = "00080005";       /* CS */
        public const string STR_ID_InstitutionName = "00080080";            /* SH */
        public const string STR_ID_ScheduledProcedureStepDescription = "00400007"; /* SH, in Padding SQ */
        public const string STR_ID_RescaleIntercept = "00281052";           /* DS */
        public const string STR_ID_ImplementationClassUID = "00020012";     /* UI */
        public const string STR_ID_RescaleSlope = "00281053";               /* DS */

        /// <summary>
        /// The eight ids take the values 0 to 7 in declaration order. ID_MAX (8) is therefore their
        /// count, which suits it for sizing or bounding loops over them.
        /// </summary>
        public const int ID_MSK = 0, ID_IMT = 1, ID_BLADDER_T = 2, ID_BLADDER_L = 3, ID_EF = 4, ID_EFD = 5, ID_EFS = 6, ID_ACF = 7, ID_MAX = 8;
        
        /// <summary>
        /// Maps each STR_ID constant's name, written as a string, to its tag, so a tag can be found
        /// from a name known only at run time. The values are literal copies, not references to the
        /// constants, so editing a constant does not change its entry. readonly fixes only the
        /// reference; entries can still be added or removed at run time.
        /// </summary>
        public static readonly Dictionary<string, string> DicomTagDictionary = new Dictionary<string, string>() {
            { "STR_ID_MediaStorageSOPClassUID", "00020002" },
            { "STR_ID_MediaStorageSOPInstanceUID", "00020003" },
            { "STR_ID_TransferSyntaxUID", "00020010" },
            { "STR_ID_SamplesPerPixel", "00280002" },
            { "STR_ID_NumberOfFrames", "00280008" },
            { "STR_ID_Rows", "00280010" },
            { "STR_ID_Columns", "00280011" },
            { "STR_ID_BitsAllocated", "00280100" },
            { "STR_ID_BitsStored", "00280101" },
            { "STR_ID_HighBit", "00280102" },
            { "STR_ID_PhotometricInterpretation", "00280004" },
            { "STR_ID_PlanarConfiguration", "00280006" },
            { "STR_ID_PixelRepresentation", "00280103" },
            { "STR_ID_SOPClassUID", "00080016" },
            { "STR_ID_SOPInstanceUID", "00080018" },
            { "STR_ID_AccessionNumber", "00080050" },
            { "STR_ID_PatientName", "00100010" },
            { "STR_ID_PatientID", "00100020" },
            { "STR_ID_PatientBirthDate", "00100030" },
            { "STR_ID_PatientSex", "00100040" },
            { "STR_ID_StudyDate", "00080020" },
            { "STR_ID_StudyTime", "00080030" },
            { "STR_ID_Modality", "00080060" },
            { "STR_ID_Manufacturer", "00080070" },
            { "STR_ID_StudyInstanceUID", "0020000D" },
            { "STR_ID_StudyID", "00200010" },
            { "STR_ID_SeriesDate", "00080021" },
            { "STR_ID_SeriesTime", "00080031" },
            { "STR_ID_SeriesInstanceUID", "0020000E" },
            { "STR_ID_SeriesNumber", "00200011" },
            { "STR_ID_ImageType", "00080008" },
            { "STR_ID_ContentDate", "00080023" },
            { "STR_ID_ContentTime", "00080033" },
            { "STR_ID_InstanceNumber", "00200013" },
            { "STR_ID_PixelSpacing", "00280030" },
            { "STR_ID_FrameTime", "00181063" },
            { "STR_ID_StationName", "00081010" },
            { "STR_ID_ReferringPhysicianName", "00080090" },
            { "STR_ID_PhysiciansOfRecord", "00081048" },
            { "STR_ID_IndicationDescription", "00142018" },
            { "STR_ID_ScheduledStationName", "00400010" },
            { "STR_ID_StudyDescription", "00400010" },
            { "STR_ID_ScheduledPerformingPhysicianName", "00400006" },
            { "STR_ID_SpecificCharacterSet", "00080005" },
            { "STR_ID_InstitutionName", "00080080" },
            { "STR_ID_ScheduledProcedureStepDescription", "00400007" },
            { "STR_ID_RescaleIntercept", "00281052" },
            { "STR_ID_ImplementationClassUID", "00020012" },
            { "STR_ID_RescaleSlope", "00281053" },
        };

        /// <summary>
        /// One enum holds several id families, each starting at an explicit base. Values inside a
        /// family follow declaration order, so inserting or reordering a member shifts every later
        /// value in that family.
        /// </summary>
        public enum ParamId
        {
            /// <summary>
            /// PARAM ids count up from 0. PARAM_FREQ is 0, PARAM_FREQ_THI is 1, and so on through
            /// PARAM_VBAT_MIN at 91.
            /// </summary>
            PARAM_FREQ = 0,
            PARAM_FREQ_THI,
            PARAM_FREQ_RX,
            PARAM_DEPTH,
            PARAM_ENHANCEMENT,
            PARAM_DR,
            PARAM_GRAY_MAP,
            PARAM_GAIN,
            PARAM_GAIN_FOR_SHOW,
            PARAM_TGC_ARRAY,
            PARAM_PRF,
            PARAM_CYCLE_NUM,
            PARAM_COMPOUND_NUM,
            PARAM_FRAME_RATE,
            PARAM_TRUE_FRAME_RATE,
            PARAM_PERSISTENCE,
            PARAM_COLOR_ANGLE,
            PARAM_COLOR_SENSITIVITY,
            PARAM_COLOR_NOISE,
            PARAM_COLOR_VELOCITY_THRESHOLD,
            PARAM_COLOR_VELOCITY_THRESHOLD_APPLY_STAGE,
            PARAM_COLOR_MASK_APPLY_STAGE,
            PARAM_COLOR_VARIANCE_THRESHOLD,
            PARAM_SCAN_LINES,
            PARAM_FOCUS_BMODE,
            PARAM_VOLTAGE,
            PARAM_OHM,
            PARAM_WALL_FILTER,
            PARAM_WALL_FILTER_FREQ,
            PARAM_GATE_NUM_PW,
            PARAM_GATE_MM_PW,
            PARAM_GATE_ANGLE_PW,
            PARAM_DECIMATION,
            PARAM_ENSEMBLE_PW,
            PARAM_QUERY_SYS_FOCUS,
            PARAM_PW_MEASURE_VTI_ENV,
            PARAM_PW_MEASURE_VTI_POINT,
            PARAM_PW_WIDTH,
            PARAM_PW_SWEEP_SPEED,
            PARAM_SPATIAL_COMPOUNDING,
            PARAM_ENABLE_RECONNECT,
            PARAM_NEEDLE_ENHANCE,
            PARAM_NEEDLE_ANGLE,
            PARAM_NEEDLE_GAIN,
            PARAM_NEEDLE_ENHANCEMENT_ADJUST_PARAM_INDEX,
            PARAM_NEEDLE_ENHANCEMENT_PARAM_ADJUST_RATIO,
            PARAM_NEEDLE_ENHANCEMENT_PARAM_VALUE,
            PARAM_NEEDLE_ENHANCEMENT_FREQUENCY,
            PARAM_OUTPUT_NEEDLE_ENHANCE_RAW_IMAGE,
            PARAM_MULTI_FOCUS,
            PARAM_MULTI_FOCUS_POINT,
            PARAM_AUTO_ADJUST_IQ,
            PARAM_PW_DUPLEX_LOCATION,
            PARAM_VIEW_EXTENSION,
            PARAM_VIEW_EXTENSION_ANGLE,
            PARAM_VIEW_EXTENSION_MAX_DEPTH,
            PARAM_ATGC_START_GAIN,
            PARAM_ATGC_SLOPE,
            PARAM_IQ_GAIN_ADJUST,
            PARAM_IQ_GAIN_BACK_TO_DEFAULT,
            PARAM_LOG_MIDDLE,
            PARAM_LOG_GAMMA,
            PARAM_WIDTH_HEIGHT_AT_DEPTH,
            PARAM_ARBITRARY_RX_FREQ,
            PARAM_ARBITRARY_RX_FREQ_VALUE,
            PARAM_IIR_LPF,
            PARAM_IIR_LPF_VALUE,
            PARAM_C_MODE_PERSISTENCE_COEF,
            PARAM_C_MODE_ENHANCE_KERNEL_SIZE,
            PARAM_TX_APERTURE,
            PARAM_TX_APERTURE_VALUE,
            PARAM_RX_SPARSE,
            PARAM_RX_APERTURE,
            PARAM_RX_APERTURE_VALUE,
            PARAM_PLANEWAVE_USE_ANGLE,
            PARAM_PLANEWAVE_BLINDZONE,
            PARAM_RX_ELEMENT,
            PARAM_RX_ELEMENT_VALUE,
            PRARM_FPGA_C_PERSISTENCE,
            PARAM_B_REJ_ENABLE,
            PARAM_SCI_ANGLE,
            PARAM_SCI_ANGLE_VALUE,
            PARAM_CONVEX_POWERSAVE,
            PARAM_LOG_SIGMOID_K,
            PARAM_M_SCANLINE_POSITION,
            PARAM_SCI_MAX_DEPTH,
            PARAM_ELASTOGRAPHY_SENSITIVITY,
            PARAM_ELASTOGRAPHY_OPACITY,
            PARAM_C_IIR_LPF,
            PARAM_C_IIR_LPF_VALUE,
            PARAM_VBAT,
            PARAM_VBAT_MIN,
            /// <summary>
            /// Equals 92, one past PARAM_VBAT_MIN. The PARAM family can grow until just below 200,
            /// where the SYS family begins.
            /// </summary>
            ParamId_MAX,

            /// <summary>
            /// SYS ids restart at 200 and count upward, so SYS_PROBE_ANGLE is 201 and
            /// SYS_COLOR_MAP_ARRAY is 202.
            /// </summary>
            SYS_MENU_ADV_ON = 200, 
            SYS_PROBE_ANGLE,
            SYS_COLOR_MAP_ARRAY,
            SYS_FREEZE_TIMER,
            SYS_JPEG_ENCODE_BMODE,
            SYS_JPEG_ENCODE_QUALITY,
            SYS_CHARGE_CONTROL,
            SYS_AP_MAX_STATIONS,
            SYS_WIFI_ENABLE_5G,
            SYS_PROBEDB_WIFI_BAND,
            SYS_WIFI_PASSWORD,
            SYS_WIFI_PASSWORD_RESTART_AP,
            SYS_WIFI_PASSWORD_AHEAD,
            SYS_WIFI_TCP_INIT_RESTART_AP_EXIT,
            SYS_FEATURE_TYPE_ARRAY,
            SYS_APP_STATUS_RECONNECT,
            SYS_APP_STATUS_RECONNECT_IS_SUCCESS,
            SYS_UPSIDE_DOWN,
            SYS_COLOR_NEG_INV,
            SYS_COLOR_POLARITY,
            SYS_NEEDLE_ENHANCE_VERTEX_LOCATION,
            SYS_2_4G_AVAILABLE_CHANNEL,
            SYS_5G_AVAILABLE_CHANNEL,
            SYS_INVALID_WIFI_CHANNEL,
            SYS_AUTH_FAIL,
            SYS_PROBE_MI,
            SYS_PROBE_TI,
            SYS_BUFFER_REG,
            SYS_C_MODE_BEAMSPACING_1P5,
            SYS_DIRECTIONAL_PD_MODE,
            SYS_TRUE_PD_MODE,
            SYS_ENABLE_HPF4,
            SYS_GOLDEN_IMAGE_MISMATCH,
            SYS_DO_OUTPUT_RAW_IMAGE,
            SYS_DO_OUTPUT_IMAGE_BEFORE_DSC,
            SYS_NUM_OUTPUT_RAW_IMAGE,
            SYS_SPECIES_ID,
            SYS_PROBE_LED,
            SYS_CLEAR_PROBE_DB,
            SYS_DUAL_PROBE_ID1,
            SYS_DUAL_PROBE_ID2,
            SYS_IS_DUAL_PROBE,
            SYS_PROBE_DEFAULT_SETTING_ID,
            SYS_PROBE_DEFAULT_PRESET_ID,
            SYS_CUSTOM_FUNCTION_ENABLE,
            SYS_CUSTOM_FUNCTION_PARAM,
            SYS_DISABLE_GAUGE_SOC,
            SYS_DISABLE_OVERHEAT_ALARM,
            SYS_DISABLE_OVERHEAT_FREEZE,
            SYS_MAX_CUSTOM_PRESET_ID,
            SYS_FPGA_SPI_RELOAD_STATUS,
            SYS_TDI_ENABLE,
            SYS_ELASTOGRAPHY_ENABLE,
            SYS_ENABLE_ALTERNATIVE_PROBE_ID_FOR_711,
            SYS_713_PRODUCTTEST_USE_5000MAH,
            SYS_ELASTOGRAPHY_INVERT,
            SYS_ELASTOGRAPHY_COMPRESS_BAR_ARRAY,
            SYS_WIFI_STATUS_ENABLE,
            SYS_WIFI_WRITE_TABLE_DELAY,
            SYS_WIFI_WRITE_REG_DELAY,
            SYS_WIFI_READ_REG_DELAY,
            SYS_WIFI_IMAGE_THROUGHPUT,
            SYS_PROBE_FIFO_FULL_MEAN_TIME,
            SYS_PROBE_RSSI,
            SYS_FRAME_TIME_HW_STD,
            SYS_FRAME_TIME_SW_STD,
            SYS_PROBE_IS_LINEAR,
            SYS_PROBE_IS_CONVEX,
            SYS_PROBE_IS_PHASED_ARRAY,
            SYS_PROBE_IS_MICRO_CONVEX,
            SYS_PROBE_IS_ENDO,
            SYS_PROBE_DO_SUPPORT_THI,
            SYS_PROBE_DO_SUPPORT_MULTI_FOCUS,
            SYS_PROBE_DO_SUPPORT_VIEW_EXTENSION,
            SYS_PROBE_DO_SUPPORT_NEEDLE_ENHANCEMENT,
            SYS_PROBE_IS_VET_USE,
            SYS_USING_PRESET_ID,
            SYS_TRANSFER_INHERIT_PRESET_ID_MAPPING,
            SYS_TX_RX_DEVICE_CODE,
            SYS_SELFTEST_START,
            SYS_SELFTEST_PROGRESS,
            SYS_SELFTEST_STATUS,
            SYS_SELFTEST_BADELEMENT_NUMBER_THRESHOLD,
            SYS_NO_BATTERY,
            SYS_GAIN_RANGE_0_100,
            SYS_ENABLE_PW_DUPLEX_TRIPLEX,
            SYS_DISABLE_THERMAL_THROTTLE,
            SYS_IS_FREEZE_READY,
            SYS_CAPABLE_READ_VBAT_MIN,
            SYS_PROBE_ENTER_SHIPPING_MODE,
            /// <summary>
            /// Equals 290. JSON_PROBE_TYPE is pinned at 291, so adding more than one SYS member
            /// gives a SYS id the same value as a JSON id. C# accepts duplicate enum values without
            /// any error.
            /// </summary>
            SysOptId_MAX,

            /// <summary>
            /// Fixed at 291, directly after SysOptId_MAX (290). The JSON ids therefore run from 291
            /// to 295, and Json_Id_Max is 296.
            /// </summary>
            JSON_PROBE_TYPE = 291, 
            JSON_DEPTH,
            JSON_WIDTHPX,
            JSON_HEIGHTPX,
            JSON_MIRROR,
            Json_Id_Max,

            /// <summary>
            /// RD ids restart at 400 and run to RD_ONLY_ADJUST_TX_FREQ_VALUE at 420, which makes
            /// RDId_MAX 421.
            /// </summary>
            RD_REGISTERS_LOG = 400, 
            RD_TABLE_LOG,
            RD_AFE_REG_ADDR,
            RD_AFE_REG_VALUE, 
            RD_AFE_CHIP_SELECT,
            RD_ENABLE_KERNEL_LOG_WIN,
            RD_I_DELAY,
            RD_PROBE155_NOT_FPGA325,
            RD_COLOR_MASK_BIT,
            RD_SAVE_CURRENT_FRAME,
            RD_LOAD_REPLACE_FRAME,
            RD_DUMP_IMAGE,
            RD_OUTPUT_FRAME_TIME_LOG,
            RD_ST200_DEFAULT_POWER_MODE,
            RD_ST200_ENABLE_RESYNC,
            RD_AFE_AAF_FREQ,
            RD_TX_DRIVING_CURRENT,
            RD_SHOW_SELFTEST_TEST_IMAGE,
            RD_B_IMAGE_AVERAGE_MODE,
            RD_ONLY_ADJUST_TX_FREQ,
            RD_ONLY_ADJUST_TX_FREQ_VALUE,
            RDId_MAX,

            /// <summary>
            /// STR ids restart at 600 and run to STR_THIRD_PARTY_LICENCE_CONTENT at 637, which
            /// makes STR_ID_MAX 638.
            /// </summary>
            STR_WORK_DIR = 600, 
            STR_DB_DIR,
            STR_DB_UTF8_DIR,
            STR_PATIENT_INFO_MAX_ID,
            STR_PATIENT_INFO_QUERY,
            STR_PATIENT_INFO_UPDATE,
            STR_PATIENT_INFO_INSERT,
            STR_PATIENT_INFO_DELETE,
            STR_PATIENT_INFO_TOTAL,
            STR_PATIENT_INFO_LIMIT_OFFSET,
            STR_PROBE_NAME,
            STR_WIFI_COUNTRY_CODE,
            STR_PATIENT_FILE_INSERT,
            STR_THERMAL_THROTTLE_SETTING,
            STR_OUTPUT_RAW_IMAGE_PATH,
            STR_OUTPUT_RAW_IMAGE_BATCH,
            STR_BUILD_FLAVOR,
            STR_AI_REAL_TIME_DATA_BLADDER,
            STR_KERNEL_LOG_DIR_WIN,
            STR_KERNEL_LOG_DIR_WIN_ERROR_CODE,
            STR_PROBE_NAME_DUAL_HEAD_1,
            STR_PROBE_NAME_DUAL_HEAD_2,
            STR_PROBE_ICON_DUAL_HEAD,
            STR_GET_PROBE_NAME_BY_ID,
            STR_GET_PROBE_NAME_HOME_BY_ID,
            STR_GET_PROBE_ICON_HOME_BY_ID,
            STR_GET_PROBE_ICON_SCAN_BY_ID,
            STR_FORCE_SET_PROBE_ID_SSID,
            STR_PRODUCT_NAME,
            STR_PRESET_SUPPORTED_MEASUREMENT,
            STR_PRESET_SUPPORTED_AI,
            STR_PRESET_SUPPORTED_SPECIAL_MODE,
            STR_PRESET_BODYMARK_FOLDER,
            STR_PRESET_BODYMARK_FOLDER_FROM_OLDVERSION,
            STR_PRESET_ANNOTATION_SET,
            STR_SELFTEST_LOG,
            STR_PROBE_UNIQUE_ID_FOR_LICENCE,
            STR_THIRD_PARTY_LICENCE_CONTENT,
            STR_ID_MAX
        }

        /// <summary>
        /// Values are 0 to 5 in the order listed, from JSON_OBJ_NONE up to JSON_OBJ_CLOSE.
        /// </summary>
        public enum JsonSetStatus
        {
            JSON_OBJ_NONE,
            JSON_OBJ_INIT,
            JSON_OBJ_START,
            JSON_OBJ_KEY_VAL,
            JSON_OBJ_END,
            JSON_OBJ_CLOSE
        }

        /// <summary>
        /// Values follow declaration order: MODE_B is 0, MODE_PW is 3 and MODE_NONE is 11. TypeFlag
        /// depends on MODE_B being 0.
        /// </summary>
        public enum EnumMode
        {
            MODE_B,
            MODE_M,
            MODE_C,
            MODE_PW,
            MODE_PD,
            MODE_PDI,
            MODE_DPDI,
            MODE_ELAST,
            MODE_3D,
            MODE_VELO,
            MODE_L,
            MODE_NONE
        }
        
        public enum EnumGSensor
        {
            GSensorNone,
            GSensorMotion,
            GSensorSleep
        }

        public enum EnumMethod
        {
            None,
            PlaneWave,
            Focus,
            Focus8,
            HarmonicFocus
        }
        
        public enum VoltageLevel
        {
            /// <summary>
            /// Starts at -1, so VoltageNone is 0, VoltageLow is 1 and VoltageHigh is 2. A
            /// default-initialized VoltageLevel is VoltageNone, not VoltageExLow.
            /// </summary>
            VoltageExLow = -1,
            VoltageNone,
            VoltageLow,
            VoltageHigh
        }

        public enum ChargeModeId
        {
            NO_CHARGE_AT_ALL = 0,
            NO_CHARGE_IN_SCAN,
            CHARGE_IN_SCAN
        }

        public enum AIModeTag 
        {
            aiMeasureViewItem_none_measure = 0,
            aiMeasureViewItem_fat_measure = 1,
            aiMeasureViewItem_imt_measure = 2,
            aiMeasureViewItem_bladder_measure = 3,
            aiMeasureViewItem_ef_measure = 4,
            aiMeasureViewItem_acf_measure = 5,
        }

        public enum UIEventCallbackId
        {
            NONE = 0,
            UI_EVENT_SPATIAL_COMPOUND,
            UI_EVENT_FOCUS_BMODE,
            UI_EVENT_NEEDLE_ENHANCEMENT,
            UI_EVENT_MULTI_FOCUS,
            UI_EVENT_VIEW_EXTENSION,
            UI_EVENT_MULTI_FOCUS_POINT
        }

        public enum SoftwareLicenceID
        {
            FatMeasure,
            ImtBladderEf,
            LicenceTdi,
            LicenceElastography,
            TestingLicence
        }

        public enum EnumMultiFocus
        {
            /// <summary>
            /// MFInvalid is pinned at -1, so MFSingleFiring is 0 and MFTrueViewExtension is 7. A
            /// default-initialized value is MFSingleFiring, not MFInvalid.
            /// </summary>
            MFInvalid = -1,
            MFSingleFiring,
            MFSpatialCompound,
            MFMultiFocus,
            MFNeedleEnhancement,
            MFViewExtension,
            MFNEwithSCI,
            MFSpatialCompound3Angle,
            MFTrueViewExtension
        }

        public enum ParallelAndCompound
        {
            old_method,
            parallel4_compound2,
            parallel6_compound3,
            parallel8_compound4,
            parallel8_compound6,
            parallel16_compound12,
            parallel1_compound0,
            parallel2_compound0
        }

        public enum FeatureId
        {
            /// <summary>
            /// The five mode features take 0 to 4. NONE_5 through NONE_30 fill positions 5 to 30,
            /// which puts Feature_DICOM at 31. Removing any placeholder lowers Feature_DICOM's
            /// value.
            /// </summary>
            Feature_MODE_B,
            Feature_MODE_M,
            Feature_MODE_C,
            Feature_MODE_PW,
            Feature_MODE_PD,
            NONE_5,
            NONE_6,
            NONE_7,
            NONE_8,
            NONE_9,
            NONE_10,
            NONE_11,
            NONE_12,
            NONE_13,
            NONE_14,
            NONE_15,
            NONE_16,
            NONE_17,
            NONE_18,
            NONE_19,
            NONE_20,
            NONE_21,
            NONE_22,
            NONE_23,
            NONE_24,
            NONE_25,
            NONE_26,
            NONE_27,
            NONE_28,
            NONE_29,
            NONE_30,
            Feature_DICOM
        }

        /// <summary>
        /// Dummy is 0 and ColorDoppler to ColorElastography take 1 to 4. DirPowerDoppler is pinned
        /// at 6 and PowerTei at 7, so no member has the value 5.
        /// </summary>
        public enum EnumDopplerMode  
        {
            Dummy,
            ColorDoppler,
            PowerDoppler,
            ColorTvi,
            ColorElastography,
            DirPowerDoppler = 6,
            PowerTei = 7,
        }

        /// <summary>
        /// Members count up from 0. ParamAllow_End comes out as 35, the number of entries before
        /// it, and serves as an end marker.
        /// </summary>
        public enum DBParamAllow
        {
            TXFreqAllow_B,
            TXFreqHarmonicAllow_B,
            depthAllow_B,
            frameRateBmodeAllow_B,
            compoundNumBmodeAllow_B,
            persistenceAllow_B,
            enhanceLevelAllow_B,
            beamlineAllow_B,
            beamformMethodAllow_B,
            voltageAllow_B,
            HQAllow_B,
            TXFreqAllow_C,
            colorAngleAllow_C,
            colorPrfAllow_C,
            colorPowerThresholdAllow_C,
            colorBThresholdAllow_C,
            frameRateCmodeAllow_C,
            colorWallFilterAllow_C,
            colorMapAllow_C,
            postprocessMethodAllow_C,
            colorFocusAllow_C,
            colorEnsembleAllow_C,
            colorPostProcAllow_C,
            TXFreqAllow_PW,
            logdAllow_PW,
            PWPrfAllow_PW,
            PWEnvelopeAllow_PW,
            PWMeasurementAllow_PW,
            PWWallFilterAllow_PW,
            PWWallAllowedCycleNum_PW,
            logdAllow_M,
            MPrfAllow_M,
            NeedleAllowAngle,
            NeedleMinGrayLevelThreshold,
            NeedleAllowGain,
            ParamAllow_End
        }
        
        /// <summary>
        /// Sequential layout places the fields in memory in declaration order. Adding, removing or
        /// reordering a field, or changing its type or MarshalAs, changes the layout that native
        /// code expects. IntPtr fields are pointer-sized, so the struct's size differs between
        /// 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ParamScanListener
        {
            public IntPtr p_uchDisplayBuffer;
            public int DisplayBufferWidth;
            public int DisplayBufferHeight;
            public IntPtr p_uchDisplayBuffer_UIRes;
            public int DisplayBufferWidth_UIRes;
            public int DisplayBufferHeight_UIRes;
            public IntPtr p_uchBuf_Raw_B;
            public IntPtr p_uchBuf_Raw_C;
            /// <summary>
            /// Marshaled as an inline block of MAX_SUB_IMAGE_BLOCK_NUM (24) pointers rather than a
            /// pointer to an array. When this struct is marshaled back to managed code, the array
            /// always has 24 elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_SUB_IMAGE_BLOCK_NUM)] public IntPtr[] Motion_data;
            public IntPtr Bug_message;
            public IntPtr p_fiData;
            public IntPtr p_fqData;
            public int nGatePWmode;
            public int nEnsemblePWmode;
            public float fColorPrf;
            public float frame_time;
            public int nConnection_Status;
            public int nScan_Status;
            public int nMode;
            public int nUI_Event_Done_ID;
            /// <summary>
            /// I1 marshals each flag as one byte. Without it, default struct marshaling would treat
            /// each bool as a 4-byte BOOL and move every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)] public bool bFreqSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bDepthSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bColorPrfSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bColorSensitivitySet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bColorNoiseSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bColorWallFilterSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bColorAngleSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bCompoundNumBmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bBmodeTgcProbeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bCmodeTgcProbeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bCycleNumBmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bCycleNumCmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bCycleNumPWmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bFreezeTimerSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bFrameRateBmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bFrameRateCmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bScanlineMmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bScanlinePWmodeSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bDecimationPWSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bGatePWSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bEmsemblePWSet_Status;
            [MarshalAs(UnmanagedType.I1)] public bool bScanlinesBmode_Status;

            /// <summary>
            /// Copies the full-size display buffer into a new managed array at 4 bytes per pixel. A
            /// 640×480 buffer, for example, yields 640 × 480 × 4 = 1,228,800 bytes. The unmanaged
            /// buffer must hold at least that many bytes. Unlike GetData2, there is no check for
            /// zero dimensions or a zero pointer.
            /// </summary>
            public byte[] GetData()
            {
                // sizeof(int) is always 4 in C#, so each pixel is taken as a 4-byte ARGB value.
                int _nARGB_size = sizeof(int);
                byte[] bytes = new byte[DisplayBufferWidth * DisplayBufferHeight * _nARGB_size];

                Marshal.Copy(p_uchDisplayBuffer, bytes, 0, DisplayBufferWidth * DisplayBufferHeight * _nARGB_size);

                return bytes;
            }

            /// <summary>
            /// Works on the UI-resolution buffer and returns null when either of its dimensions is
            /// zero. When the dimensions are set but the pointer is zero, CopyData copies nothing,
            /// so the caller gets a correctly sized array filled with zeros rather than null.
            /// </summary>
            public byte[] GetData2()
            {
                if (DisplayBufferWidth_UIRes == 0 || DisplayBufferHeight_UIRes == 0)
                    return null;
                
                int _nARGB_size = sizeof(int);
                byte[] bytes = new byte[DisplayBufferWidth_UIRes * DisplayBufferHeight_UIRes * _nARGB_size];

                // The array is allocated here at exactly width × height × 4, so it matches the
                // length CopyData copies.
                CopyData(ref bytes, _nARGB_size);

                return bytes;
            }

            /// <summary>
            /// Copies the UI-resolution pixels into a buffer supplied by the caller, so one array
            /// can be reused from frame to frame. The parameter is ref so the method can replace
            /// the caller's array with null.
            /// </summary>
            public void CopyData(ref byte[] bytes, int _nARGB_size)
            {
                // With a zero dimension the caller's reference is set to null, signalling that
                // there is no UI-resolution image. This differs from a zero pointer, which leaves
                // the array unchanged.
                if (DisplayBufferWidth_UIRes == 0 || DisplayBufferHeight_UIRes == 0)
                {
                    bytes = null;
                    return;
                }
                
                // With no buffer pointer, the array keeps whatever it already held: zeros from
                // GetData2, or the previous frame when a caller reuses an array.
                if (p_uchDisplayBuffer_UIRes == IntPtr.Zero)
                    return;
                
                // The copy length is recomputed from the struct's current dimensions, not from
                // bytes.Length. The caller's array must be at least width × height × _nARGB_size
                // bytes long.
                Marshal.Copy(p_uchDisplayBuffer_UIRes, bytes, 0, DisplayBufferWidth_UIRes * DisplayBufferHeight_UIRes * _nARGB_size);
            }
        }
        
        /// <summary>
        /// With default packing, the three byte fields take offsets 0 to 2, one padding byte
        /// follows, status starts at 4 and keyId at 8, for 12 bytes in total. The native struct
        /// must use the same alignment.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ParamInfoListener
        {
            public byte uchButtonStatus;
            public byte uchNewGSensor;
            public byte uchOldGSensor;
            public int status;
            public int keyId;
        }
        
        /// <summary>
        /// Four ints in sequence, 16 bytes, with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ParamSystemListener
        {
            public int nInitialization_Status;
            public int nFPGA_SPI_Trigger_Status;
            public int nProbe_Setting_Percentage;
            public int nSystem_Error_Status;
        }

        // The AiInferenceResult structure.
        [StructLayout(LayoutKind.Sequential)]
        public class AiInferenceResult
        {
            public Bitmap ai_img;
            /// <summary>
            /// Every array is allocated with 8 elements each time the class is constructed, while
            /// ai_img starts as null. Code that writes results in must stay within indices 0 to 7.
            /// </summary>
            public int[] InferenceResultOutput = new int[8];
            public int[] col_up = new int[8], row_up = new int[8];
            public int[] col_down = new int[8], row_down = new int[8];
            public int[] col_up2 = new int[8], row_up2 = new int[8];
            public int[] col_down2 = new int[8], row_down2 = new int[8];
            public int[] diastoleCineIdx = new int[8];
            public int[] systoleCineIdx = new int[8];
        }
    
        /// <summary>
        /// The bools are one byte each through I1, so padding falls before errorCount and before
        /// mOriginalPwDuplexTriplexStauts to align those ints. Field order decides where that
        /// padding goes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ParamReconnectStatus
        {
            [MarshalAs(UnmanagedType.I1)] public bool mSuccess;
            [MarshalAs(UnmanagedType.I1)] public bool mIsGoing;
            [MarshalAs(UnmanagedType.I1)] public bool mNoCallback;
            public int errorCount;
            public int retryCount;
            [MarshalAs(UnmanagedType.I1)] public bool mDoModeRecovery;
            [MarshalAs(UnmanagedType.I1)] public bool mDoMirror;
            public int mOriginalPwDuplexTriplexStauts;
            public int mOriginalPwToggleLocation;
            [MarshalAs(UnmanagedType.I1)] public bool mOriginalEnablePwDuplexTriplex;
        }
    
        /// <summary>
        /// The mix of int, float and double fields means padding appears before the double fields
        /// to align them. The field order must match the native definition exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ProbeProperties
        {
            public int proProbeId;
            public float pitch;
            public int element;
            public double width;
            public double angle;
            public double r;
            public float txFs;
            public float rxFs;
            public float shiftRxFreq;
            public float soundSpeed;
            public int zNum;
            public float fMaxFlowSpeed;
            public float fColorPrfKHz;
            public float txFreq;
            public float rxFreq;
            /// <summary>
            /// These bool fields have no MarshalAs, so default marshaling treats each as a 4-byte
            /// BOOL. That differs from the one-byte I1 flags in the other structs here.
            /// </summary>
            public bool isPhaseArray;
            public bool isSupportBigAngel;
            public bool isLinear;
            public bool isConvex;
            public bool isMicroConvex;
            public bool isEndo;
            public int channelNum;
            public int BModeRxSparse;
            public int CModeRxSparse;
            public int MModeRxSparse;
            public int PWModeRxSparse;
            public int PersistenceType;
            public int TRIType;
            public int CPostProcType;
            public int WallFilterType;
            public int ImageType;
            public int DefaultAppID;
            public bool BiopsyEnable;
        }
        
        [StructLayout(LayoutKind.Sequential)]
        public struct ProbeWiFiInfo
        {
            /// <summary>
            /// Struct marshaling defaults to the ANSI character set, so this inline array takes
            /// NETWORK_SSID_MAXIMUN_LENGTH (100) one-byte characters in native memory, not 200
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NETWORK_SSID_MAXIMUN_LENGTH)] public char[] chNetworkSSID;
            public byte uchWiFiStrength;
            public int Reserved;
        }
        
        [StructLayout(LayoutKind.Sequential)]
        public struct ThreadStatusListener
        {
            /// <summary>
            /// An unsigned 32-bit field, followed by two ints and a pointer-sized attachedObj. On
            /// 64-bit, four bytes of padding come before attachedObj.
            /// </summary>
            public UInt32 threadID;
            public int status;
            public int key;
            public IntPtr attachedObj;
        }

        /// <summary>
        /// An ordinary value type with five independent flags. Its default value already has every
        /// flag false.
        /// </summary>
        public struct AIMode
        {
            public bool bFAT_MEASURE;
            public bool bIMT_MEASURE;
            public bool bBLADDER_MEASURE;
            public bool bEF_MEASURE;
            public bool bACF_MEASURE;

            /// <summary>
            /// Resets all five flags to false. Because AIMode is a struct, calling Clear on a copy
            /// leaves the original untouched; it must be called on the stored variable itself.
            /// </summary>
            public void Clear()
            {
                bFAT_MEASURE = false;
                bIMT_MEASURE = false;
                bBLADDER_MEASURE = false;
                bEF_MEASURE = false;
                bACF_MEASURE = false;
            }
        }

        /// <summary>
        /// The parameter bank of an overlay, passed where DalvovikGetParam takes the mode. The
        /// needle guide is a B-mode overlay.
        /// </summary>
        public enum TypeFlag
        {
            /// <summary>
            /// Because MODE_B is 0, this member is also 0. Reordering EnumMode so that MODE_B moves
            /// would change this value as well.
            /// </summary>
            FLAG_NEEDLE_GUIDE = EnumMode.MODE_B
        }

        /// <summary>
        /// The parameter ids of each bank (the needle guide's sit in ExtraParamId's free range).
        /// </summary>
        public static class BankOption
        {
            public static class NeedleGuidePara
            {
                /// <summary>
                /// Each constant is fixed when this code is compiled, from the matching
                /// ExtraParamId member cast to int. Renumbering that enum therefore changes these
                /// values only after a rebuild.
                /// </summary>
                public const int BGNEEDLEGUIDE_ON_OFF = (int)ExtraParamId.NEEDLE_GUIDE_ON_OFF;
                public const int BGNEEDLEGUIDE_CORRESPOND_XY = (int)ExtraParamId.NEEDLE_GUIDE_CORRESPOND_XY;
            }
        }

        /// <summary>
        /// Only two values are declared, 0 and 10, so values from 1 to 9 have no named member.
        /// </summary>
        public enum EnumThreadStatus
        {
            ThreadStatusInit = 0,
            ThreadStatusEnd = 10,
        }
    }
}
