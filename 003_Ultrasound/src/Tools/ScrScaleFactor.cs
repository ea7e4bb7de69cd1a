/*
 * Derives scale factors from the primary screen relative to a 1920x1080, 96 DPI reference.
 * GetScrDPIFactor reads the screen's vertical DPI, the GetScrResFactor overloads compare pixel
 * bounds with the reference size, and GetScrResolution returns the raw bounds. Each call reads the
 * screen again and nothing is cached.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ultrasound;
using Ultrasound.Constant;
using static Ultrasound.CustomView.MVentricleMeasure;
using System.Drawing.Drawing2D;

namespace Ultrasound.Tools
{
    public static class ScrScaleFactor
    {
        //Reference base
        public enum EnumDPICtrl
        {
            MODE_DPI = 0,
            MODE_RESIZE,
        }

        public enum EnumResCtrl
        {
            X = 0,
            Y,
            LEFT_X_SCALING,
            RIGHT_X_SCALING,
            TOP_Y_SCALING,
            BOTTOM_Y_SCALING
        }
        const int ORIGINAL_DPI  = 96;
        const int ORIGINAL_RES_X = 1920;
        const int ORIGINAL_RES_Y = 1080;
        public static float GetScrDPIFactor()
        {
            // A Graphics from a null window handle measures the whole screen; it is disposed once
            // the DPI is read.
            var graphics = Graphics.FromHwnd(IntPtr.Zero);
            float xDPI = graphics.DpiX;
            float yDPI =graphics.DpiY;
            float scale = yDPI / ORIGINAL_DPI;
            //                                                                          // yDPI = 100%:96	125%:120	150%:144	175%:168	200%:192  225%:216   250%:240
            graphics.Dispose();
            return scale;
        }

        /// <summary>
        /// LEFT_X_SCALING and TOP_Y_SCALING give screen size over reference, while RIGHT_X_SCALING
        /// and BOTTOM_Y_SCALING give the reciprocal. On a 2560-wide screen, LEFT_X_SCALING is about
        /// 1.333 and RIGHT_X_SCALING is 0.75. X and Y fall through to 1.
        /// </summary>
        public static float GetScrResFactor(EnumResCtrl enumResMode)
        {
            int nScrWidth   = Screen.PrimaryScreen.Bounds.Width;
            int nScrHeight  = Screen.PrimaryScreen.Bounds.Height;
            if (enumResMode == EnumResCtrl.LEFT_X_SCALING)
            {
                return (float)(nScrWidth) / ORIGINAL_RES_X;
            }
            else if (enumResMode == EnumResCtrl.RIGHT_X_SCALING)
            {
                return (float)(ORIGINAL_RES_X) / nScrWidth;
            }
            else if (enumResMode == EnumResCtrl.TOP_Y_SCALING)
            {
                return (float)(nScrHeight) / ORIGINAL_RES_Y;
            }
            else if (enumResMode == EnumResCtrl.BOTTOM_Y_SCALING)
            {
                return (float)(ORIGINAL_RES_Y) / nScrHeight;
            }
            return 1.0f;
        }

        public static float GetScrResFactor()
        {
            int nScrWidth   = Screen.PrimaryScreen.Bounds.Width;
            int nScrHeight  = Screen.PrimaryScreen.Bounds.Height;
            // Scales by whichever side is longer: a 1080x1920 portrait screen gives 1920/1080,
            // about 1.78. A square screen uses the height.
            if(nScrWidth>nScrHeight)
            {
                return (float)(nScrWidth) / ORIGINAL_RES_X;
            }
            else
            {
                return (float)(nScrHeight) / ORIGINAL_RES_Y;
            }
        }

        public static float GetScrResolution(EnumResCtrl enumResMode)
        {
            //系統縮放 125% or 150% (EnumDPICtrl) 在本軟體不生效
            if (enumResMode == EnumResCtrl.X)
            {
                return Screen.PrimaryScreen.Bounds.Width;
            }
            else if(enumResMode == EnumResCtrl.Y)
            {
                return Screen.PrimaryScreen.Bounds.Height;
            }
            // Only X and Y have a meaning here; every scaling mode returns 0.
            return 0.0f;
        }

    }
}
