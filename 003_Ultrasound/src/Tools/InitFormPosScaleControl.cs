/*
 * Keeps one process-wide record of the current form's width, height, position and style in static
 * fields. UpdateCurrFormPosScale writes all of them at once, and GetCurrFormPosScale reads one
 * value at a time. Before the first update every value reads 0 except the style, which reads 2.
 */
using System.Windows.Forms;
using Ultrasound;
using Ultrasound.Constant;
using static Ultrasound.CustomView.MVentricleMeasure;
using static Ultrasound.Tools.ScrScaleFactor;

namespace Ultrasound.Tools
{
    public static class InitFormPosScaleControl
    {
        static int mCurr_form_width = 0;
        static int mCurr_form_height = 0;
        static int mCurr_form_location_x = 0;
        static int mCurr_form_location_y = 0;
        static int mCurr_form_style = 2; // 0 = Full size layUp_viewOn_top no video on bottom, 1 = Full size layUp_viewOn_bottom video on bottom, 2 = small form

        public enum EnumFormPosScale
        {
            CURR_FORM_WIDTH,
            CURR_FORM_HEIGHT,
            CURR_FORM_POS_X,
            CURR_FORM_POS_Y,
            CURR_FORM_STYLE,
        }

        /// <summary>
        /// Overwrites all five values together with no partial update, so callers must pass again
        /// any value they want kept.
        /// </summary>
        public static void UpdateCurrFormPosScale(int curr_form_width, int curr_form_height, int curr_form_location_x, int curr_form_location_y, int curr_form_style)
        {
            mCurr_form_width = curr_form_width;
            mCurr_form_height = curr_form_height;
            mCurr_form_location_x = curr_form_location_x;
            mCurr_form_location_y = curr_form_location_y;
            mCurr_form_style = curr_form_style;
        }
        /// <summary>
        /// Maps each enum member to its field; a value outside the five members falls through the
        /// switch and returns 0.
        /// </summary>
        public static int GetCurrFormPosScale(EnumFormPosScale enumFormPosScale)
        {
            int nGetValue = 0;
            switch (enumFormPosScale)
            {
                case EnumFormPosScale.CURR_FORM_WIDTH:
                    nGetValue = mCurr_form_width;
                    break;
                case EnumFormPosScale.CURR_FORM_HEIGHT:
                    nGetValue = mCurr_form_height;
                    break;
                case EnumFormPosScale.CURR_FORM_POS_X:
                    nGetValue = mCurr_form_location_x;
                    break;
                case EnumFormPosScale.CURR_FORM_POS_Y:
                    nGetValue = mCurr_form_location_y;
                    break;
                case EnumFormPosScale.CURR_FORM_STYLE:
                    nGetValue = mCurr_form_style;
                    break;
            }
            return nGetValue;
        }



    }
}
