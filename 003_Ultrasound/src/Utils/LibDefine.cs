using static Ultrasound.Listener;

namespace Ultrasound.Utils
{
    /// <summary>
    /// Parameter, data and view indexes named by MainActivity2.VideoRecordAndSaveImage.cs (using static LibDefine),
    /// pointed at the ids the probe library answers.
    /// </summary>
    public static class LibDefine
    {
        public enum E_PARAM_INDEX
        {
            BMODE_DEPTH = ParamId.PARAM_DEPTH,
            CMODE_FRAME_RATE = ParamId.PARAM_FRAME_RATE,
            BMODE_PERSIST_COEF = ParamId.PARAM_C_MODE_PERSISTENCE_COEF,
            BMODE_KERNEL2_SIZE = ParamId.PARAM_C_MODE_ENHANCE_KERNEL_SIZE,
            PARAM_2D_THI_INDEX = ExtraParamId.THI_INDEX
        }

        public enum E_THI_INDEX
        {
            THI_INDEX_LOW = 4
        }

        /// <summary>
        /// The callbackID of the THI set: the library answers with event 456, id 2.
        /// </summary>
        public enum eUSParamApplyMode
        {
            VIEW_ONLY = UIEventCallbackId.UI_EVENT_FOCUS_BMODE
        }

        /// <summary>
        /// Indexes into the floats of GetPWMeasureVolumeValues_Ex.
        /// </summary>
        public enum E_VMODE_DATA_INDEX
        {
            MODE_DATA_PW_MEASURE_VOLUME_MEAN = 0,
            MODE_DATA_PW_MEASURE_VOLUME_PEAK = 1,
            MODE_DATA_PW_MEASURE_VOLUME_DIAMETER = 2
        }

        /// <summary>
        /// Indexes into MainActivity2.mUsImgVList: 0 the main view, 1 the second (frozen/dual)
        /// view, 5 the PW view that shows the flow values.
        /// </summary>
        public enum EComponent
        {
            EIMAGE_VIEW_NORMAL_1 = 0,
            EIMAGE_VIEW_FREEZE_2 = 1,
            EIMAGE_VIEW_RIGHT_PANEL_SEMI_QUANTITATIVE_VALUE = 5
        }
    }
}
