/*
 * Click handlers for the main ultrasound form. They cover the imaging-feature toggles, the
 * parameter sliders, the menu, the TGC panel, the centre line and the Wi-Fi channel picker. The
 * toggle handlers read a feature's current value from LibManager, write the opposite value, then
 * recolour the buttons of competing features: green for on, white for available, gray for blocked.
 * Several handlers return early when their own button is gray, so the colour also works as the
 * enabled flag. The slider handlers share one CSBar control and follow the same sequence: clear
 * isInitial, call insertButtonName, fetch the current value and the allowed values, then either
 * configure and show CSBar or hide it. The menu handlers hide MenuView, run
 * button_Freeze_Param_Set_Click and open another registered form.
 */
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, UsImageView.CommonCallback, IReturnToParentForm
    {
        #region General Mode
        /// <summary>
        /// Flips the enableElastography field and applies the new state. Unlike the other toggles
        /// here, the branch is chosen by that field rather than by reading the parameter back from
        /// the library. Turning it on writes 1 to ELACTOGRAPHY_ON, shows the loading indicator,
        /// clears nIsPWmode, refreshes and opens the ROI on the first image view, stops its US line
        /// and finally calls libSwitchToCMode. Turning it off writes 0 and stops the ROI without
        /// issuing any mode switch.
        /// </summary>
        private void button_Elastography_Click(object sender, System.EventArgs e)
        {
            enableElastography = !enableElastography;
            if (enableElastography)
            {
                //Switch to CMode
                button_Elastography.Text = Resources.b_elastography + "\r\n(" + Resources.parameter_on + ")";
                button_Elastography.ForeColor = LibManager.DALVOVIKColors.Green;
                LibManager.libDalvovikSetParam(0, (int)(LibManager.DalvovikParamID.ELACTOGRAPHY_ON), 1, 0);

                ShowLoading();
                nIsPWmode = 0;

                // UpdateRoi, OpenRoi and StopUsLine all run on mUsImgVList[0] before the mode
                // switch call, so the first view is prepared first.
                mUsImgVList[0].UpdateRoi(true);
                mUsImgVList[0].OpenRoi();
                mUsImgVList[0].StopUsLine();
                LibManager.libSwitchToCMode();
            }
            else
            {
                button_Elastography.Text = Resources.b_elastography + "\r\n(" + Resources.parameter_off + ")";
                LibManager.libDalvovikSetParam(0, (int)(LibManager.DalvovikParamID.ELACTOGRAPHY_ON), 0, 0);
                button_Elastography.ForeColor = Color.White;
                // The off path also refreshes the ROI, but it calls StopRoi instead of OpenRoi.
                mUsImgVList[0].UpdateRoi(true);
                mUsImgVList[0].StopRoi();
            }
        }

        /// <summary>
        /// Opens or closes the slider for elastography sensitivity. A 101-slot buffer is filled by
        /// libDalvovikGetParamArray, which reports the real count in length. Array.Resize then
        /// trims the buffer to that count. The stored parameter is used as an index into the list,
        /// not as a value: if the library returns 3, the bar shows allElactograghySensitivity[3]
        /// and receives 3 as its last argument. The stored value must therefore be a valid index
        /// below length.
        /// </summary>
        private void button_Elastography_Sensitivity_Click(object sender, System.EventArgs e)
        {
            // isInitial is held false while SetParam configures the bar and is set true only
            // afterwards. Every CSBar handler in this file uses the same bracketing.
            CSBar.isInitial = false;
            // Each slider handler passes its own button's control name here before it touches
            // CSBar.
            insertButtonName("button_Elastography_Sensitivity");
            float[] allElactograghySensitivity = new float[101];
            int length = 0;
            float default_value = LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.ELACTOGRAPHY_SENSITIVITY));
            LibManager.libDalvovikGetParamArray(0, (int)(LibManager.DalvovikParamID.ELACTOGRAPHY_SENSITIVITY), allElactograghySensitivity, ref length);
            Array.Resize(ref allElactograghySensitivity, length);
            // A click while the bar is visible always hides it. Clicking a different slider button
            // while one bar is open therefore closes it instead of switching to the new parameter.
            if (CSBar.Visible == false)
            {
                // The third argument is the trimmed value list. The last argument is the integer
                // index of the current entry, matching the lookup in the second argument.
                CSBar.SetParam(Resources.b_elastography_sensitivity + " : ", allElactograghySensitivity[(int)default_value], allElactograghySensitivity, false, "", (int)default_value);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                // Focus moves to button_invalid so it is not left on the trackBar_slider that has
                // just been hidden.
                button_invalid.Focus();
            }
        }

        /// <summary>
        /// Same flow as the sensitivity slider, but for ELASTO_OPACITY. Here too the stored
        /// parameter is an index into the returned list, so the shown value is
        /// allElactograghyContrast[default_value].
        /// </summary>
        private void button_Elastography_Opacity_Click(object sender, System.EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Elastography_Opacity");
            float[] allElactograghyContrast = new float[101];
            int length = 0;
            float default_value = LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.ELASTO_OPACITY);
            LibManager.libDalvovikGetParamArray(0, (int)LibManager.DalvovikParamID.ELASTO_OPACITY, allElactograghyContrast, ref length);
            Array.Resize(ref allElactograghyContrast, length);
            if (CSBar.Visible == false)
            {
                CSBar.SetParam(Resources.b_elastography_opacity + " : ", allElactograghyContrast[(int)default_value], allElactograghyContrast, false, "", (int)default_value);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        /// <summary>
        /// Flips ELASTOGRAPHY_INVERSE_DISPLAY between 0 and 1. Any positive reading becomes 0, and
        /// 0 or a negative reading becomes 1. No button text or colour is updated here.
        /// </summary>
        private void button_Elastography_Inverse_Click(object sender, System.EventArgs e)
        {
            int getInverse = (int)LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.ELASTOGRAPHY_INVERSE_DISPLAY));
            LibManager.libDalvovikSetParam(0, ((int)LibManager.DalvovikParamID.ELASTOGRAPHY_INVERSE_DISPLAY), (getInverse > 0 ? 0 : 1), 0);
        }

        /// <summary>
        /// Toggles needle enhancement, using NEEDLE_ANALYSIS_MODE at 1 or more as "currently on".
        /// Turning it on sets the mode to 1, shows the angle and gain buttons, hides the
        /// split-screen picture and grays multi-focus, spatial compounding, THI and view extension.
        /// Turning it off releases each of those buttons only when its other blocking features are
        /// also off.
        /// </summary>
        private void button_Needle_Enhance_Click(object sender, System.EventArgs e)
        {
            // A gray button means another feature has blocked this one, so the click is ignored
            // before any loading indicator appears.
            if (button_Needle_Enhance.ForeColor == Color.Gray) return;

            ShowLoading();
            if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) >= 1)
            {
                button_Needle_Enhance.ForeColor = Color.White;
                button_Needle_Enhance.Text = Resources.b_needle_enhance_off;
                LibManager.libDalvovikSetParam(0, (int)(LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE), 0, (int)(LibManager.ThreadType.FUNCTION_THREAD));
                button_Needle_Angle.Visible = false;
                button_Needle_Gain.Visible = false;
                // Multi-focus goes back to white only when both spatial compounding and view
                // extension read below 1. Otherwise it keeps its gray colour.
                if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.SPATIAL_COMPOUNDING)) < 1 && LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.VIEW_EXTENSION)) < 1)
                {
                    button_multifocus.ForeColor = Color.White;
                }

                // View extension is re-evaluated only when multi-focus and compounding are both
                // off. Below depthLimitByViewExtension it shows green if already on and white if
                // off. At or above that depth it stays gray.
                if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS)) < 1 && LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.SPATIAL_COMPOUNDING)) < 1)
                {
                    if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH) < depthLimitByViewExtension)
                    {
                        if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.VIEW_EXTENSION)) >= 1)
                        {
                            button_View_Extension.ForeColor = LibManager.DALVOVIKColors.Green;
                        }
                        else
                        {
                            button_View_Extension.ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        button_View_Extension.ForeColor = Color.Gray;
                    }
                }

                // The spatial compounding colour is recomputed from its own parameter only when
                // view extension and multi-focus are both off.
                if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.VIEW_EXTENSION)) < 1 && LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS)) < 1)
                {
                    if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.SPATIAL_COMPOUNDING) >= 1)
                    {
                        button_Spatial_Compd.ForeColor = LibManager.DALVOVIKColors.Green;
                    }
                    else
                    {
                        button_Spatial_Compd.ForeColor = Color.White;
                    }
                }

                // This depth check runs after the block above, so a depth at or beyond
                // depthLimitBySCI forces the compounding button gray even if the block just made
                // it green or white.
                if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH) >= depthLimitBySCI)
                {
                    button_Spatial_Compd.ForeColor = Color.Gray;
                }


                button_THI.ForeColor = Color.White;
                pictureBox_split_screen.Visible = true;

            }
            else
            {
                button_Needle_Enhance.ForeColor = LibManager.DALVOVIKColors.Green;
                button_Needle_Enhance.Text = Resources.b_needle_enhance_on;
                button_Needle_Angle.Visible = true;
                button_Needle_Gain.Visible = true;
                LibManager.libDalvovikSetParam(0, (int)(LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE), 1, (int)(LibManager.ThreadType.FUNCTION_THREAD));
                button_multifocus.ForeColor = Color.Gray;
                button_Spatial_Compd.ForeColor = Color.Gray;
                button_THI.ForeColor = Color.Gray;
                button_View_Extension.ForeColor = Color.Gray;
                pictureBox_split_screen.Visible = false;
            }
            // Each path that passed the gray check reaches CloseLoading, which balances the
            // ShowLoading call above.
            CloseLoading();
        }

        /// <summary>
        /// Opens the needle-angle slider only while NEEDLE_ANALYSIS_MODE is 1 or more. Otherwise
        /// the click does nothing. Here the current angle value itself is passed both as the
        /// displayed value and as the final argument, whereas the elastography sliders pass an
        /// index there.
        /// </summary>
        private void button_Needle_Angle_Click(object sender, System.EventArgs e)
        {
            if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) >= 1)
            {
                CSBar.isInitial = false;
                insertButtonName("button_Needle_Angle");
                float[] needleAngle = new float[4];
                int numberOf_NeedleAngles = 0;
                LibManager.libDalvovikGetParamArray(0, (int)LibManager.DalvovikParamID.Needle_ENHANCEMENT_ANGLE, needleAngle, ref numberOf_NeedleAngles);
                float default_needleAngle = LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.Needle_ENHANCEMENT_ANGLE);
                if (CSBar.Visible == false)
                {
                    CSBar.SetParam(Resources.b_needle_angle + ": ", default_needleAngle, needleAngle, true, " ", default_needleAngle);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
        }

        /// <summary>
        /// Same as the angle handler, but for NEEDLE_ENHANCEMENT_GAIN with a five-slot buffer. It
        /// is also gated on needle analysis being on.
        /// </summary>
        private void button_Needle_Gain_Click(object sender, System.EventArgs e)
        {
            if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) >= 1)
            {
                CSBar.isInitial = false;
                insertButtonName("button_Needle_Gain");
                float[] needleGains = new float[5];
                int numberOf_NeedleGains = 0;
                LibManager.libDalvovikGetParamArray(0, (int)LibManager.DalvovikParamID.NEEDLE_ENHANCEMENT_GAIN, needleGains, ref numberOf_NeedleGains);
                float default_needleGain = LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ENHANCEMENT_GAIN);
                if (CSBar.Visible == false)
                {
                    CSBar.SetParam(Resources.b_needle_gain + ": ", default_needleGain, needleGains, true, " ", (float)default_needleGain);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
        }

        /// <summary>
        /// Toggles multi-focus. The image view's focus-point percentage is synced from the library
        /// before the gray check, so that sync happens even when the button is blocked. Turning
        /// multi-focus on shows the depth button and grays needle enhancement, compounding and view
        /// extension. Turning it off hides the depth button and releases those three buttons under
        /// the conditions below.
        /// </summary>
        private void button_multifocus_Click(object sender, System.EventArgs e)
        {
            mUsImgVList[0].SetMultiFocusPointPercentage((int)LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS_POINT_PERCENTAGE)));
            if (button_multifocus.ForeColor == Color.Gray) return;

            ShowLoading();
            if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.MULTI_FOCUS) >= 1)
            {

                button_multifocus.Text = Resources.b_multi_focus_off;
                button_multifocus.ForeColor = Color.White;
                button_multifocus_depth.Visible = false;
                LibManager.libDalvovikSetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS), 0, (int)(LibManager.ThreadType.MULTI_FOCUS_THREAD));
                // OPTIMIZE is read for the mode returned by libGetMode(), while most reads in this
                // file pass 0 as the first argument. Needle enhancement becomes white only if
                // OPTIMIZE is not MM and view extension is off.
                if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.OPTIMIZE) != (int)LibManager.OptimizedType.MM && LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.VIEW_EXTENSION)) < 1)
                {
                    button_Needle_Enhance.ForeColor = Color.White;
                }

                // NEEDLE_ANALYSIS_MODE is also read here with libGetMode() as the first argument.
                // The next check reads the same parameter with 0.
                if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) < 1 && LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.VIEW_EXTENSION)) < 1)
                {
                    button_Spatial_Compd.ForeColor = Color.White;
                }

                // This is the same view-extension recolouring rule as in the needle handler, with
                // multi-focus now known to be off.
                if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE)) < 1 && LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.SPATIAL_COMPOUNDING)) < 1)
                {
                    if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH) < depthLimitByViewExtension)
                    {
                        if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.VIEW_EXTENSION)) >= 1)
                        {
                            button_View_Extension.ForeColor = LibManager.DALVOVIKColors.Green;
                        }
                        else
                        {
                            button_View_Extension.ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        button_View_Extension.ForeColor = Color.Gray;
                    }
                }

            }
            else
            {
                button_multifocus.Text = Resources.b_multi_focus_on;
                button_multifocus.ForeColor = LibManager.DALVOVIKColors.Green;
                button_multifocus_depth.Visible = true;
                LibManager.libDalvovikSetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS), 1, (int)(LibManager.ThreadType.MULTI_FOCUS_THREAD));
                button_Needle_Enhance.ForeColor = Color.Gray;
                button_Spatial_Compd.ForeColor = Color.Gray;
                button_View_Extension.ForeColor = Color.Gray;
            }
            CloseLoading();
        }

        /// <summary>
        /// Builds the list of multi-focus depth percentages for the slider and keeps a copy in the
        /// multiFocusArray field. The buffer is prefilled with its own indices 0 to 100, then
        /// overwritten by the library, which reports the real count in multifocus_depth_length.
        /// Both arrays are trimmed to that count.
        /// </summary>
        private void button_multifocus_depth_Click(object sender, System.EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_multifocus_depth");
            float default_multifocus_depth = LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS_POINT_PERCENTAGE));
            int multifocus_depth_length = 0;
            float[] multifocus_depths = new float[101];
            for (int i = 0; i <= 100; i++)
            {
                multifocus_depths[i] = i;
            }
            LibManager.libDalvovikGetParamArray(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS_POINT_PERCENTAGE), multifocus_depths, ref multifocus_depth_length);
            Array.Resize(ref multifocus_depths, multifocus_depth_length);
            // multiFocusArray is a class field, so it is resized here and keeps this list after
            // the handler returns. The following Array.Copy overwrites every element that the
            // resize kept.
            Array.Resize(ref multiFocusArray, multifocus_depth_length);
            Array.Copy(multifocus_depths, multiFocusArray, multifocus_depth_length);
            for (int i = 0; i < multiFocusArray.Length; i++)
            {
                // Casting to int and storing back truncates each entry toward zero. For example,
                // 37.6 becomes 37 and 99.9 becomes 99.
                multiFocusArray[i] = (int)multiFocusArray[i];
            }
            if (CSBar.Visible == false)
            {
                // The current percentage is passed once as an int for display and once as the raw
                // float, followed by an extra 0.8 argument that the other slider calls in this
                // file do not pass.
                CSBar.SetParam(Resources.b_multi_depth_ratio + " : ", (int)default_multifocus_depth, multiFocusArray, false, "%", default_multifocus_depth, 0.8);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }

        /// <summary>
        /// Toggles THI based on OPTIMIZE for the current mode rather than on a separate THI
        /// parameter. Any value other than MM leads to setThiStatus(true), and MM leads to
        /// setThiStatus(false).
        /// </summary>
        private void button_THI_Click(object sender, System.EventArgs e)
        {
            if (button_THI.ForeColor == Color.Gray) return;
            ShowLoading();
            if (LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)(LibManager.DalvovikParamID.OPTIMIZE)) != ((int)(LibManager.OptimizedType.MM)))
            {
                setThiStatus(true);
                button_THI.ForeColor = LibManager.DALVOVIKColors.Green;
                button_THI.Text = Resources.b_thi_status_on;

                // The voltage button is hidden only for a micro-convex probe, with isAdvOn_record
                // set, outside engineering mode and in US_B mode. Turning THI on also grays needle
                // enhancement.
                if (mUIFeature.isMicroConvex() && isAdvOn_record && !bEngMode)
                    if (LibManager.libGetMode() == LibManager.usMode_enum.US_B)
                    {
                        button_Voltage.Visible = false;
                    }
                button_Needle_Enhance.ForeColor = Color.Gray;
            }
            else
            {
                setThiStatus(false);
                button_THI.ForeColor = Color.White;
                button_THI.Text = Resources.b_thi_status_off;

                // The off path shows the voltage button again under the same probe, flag and mode
                // conditions, but without checking bEngMode.
                if (mUIFeature.isMicroConvex() && isAdvOn_record)
                {
                    if (LibManager.libGetMode() == LibManager.usMode_enum.US_B)
                        button_Voltage.Visible = true;
                }

                // Needle enhancement is recoloured only when multi-focus and view extension are
                // both off. Otherwise it keeps its current colour.
                if (LibManager.libDalvovikGetParam(0, (int)(LibManager.DalvovikParamID.MULTI_FOCUS)) < 1 && LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION) < 1)
                {
                    if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) > 1)
                    {
                        button_Needle_Enhance.ForeColor = LibManager.DALVOVIKColors.Green;
                    }
                    else
                    {
                        button_Needle_Enhance.ForeColor = Color.White;
                    }
                }
            }

            CloseLoading();
        }

        /// <summary>
        /// Toggles spatial compounding, then rebuilds the depth combo box and the depth label from
        /// the library. When it turns on, multi-focus and view extension are grayed. When it turns
        /// off, each of those is released only if its own other blockers are off.
        /// </summary>
        private void button_Spatial_Compd_Click(object sender, System.EventArgs e)
        {
            if (button_Spatial_Compd.ForeColor == Color.Gray) return;

            ShowLoading();
            if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.SPATIAL_COMPOUNDING) < 1)
            {
                LibManager.libDalvovikSetParam(0, (int)LibManager.DalvovikParamID.SPATIAL_COMPOUNDING, 1, (int)LibManager.ThreadType.PROC_THREAD);
                button_Spatial_Compd.ForeColor = LibManager.DALVOVIKColors.Green;
                button_Spatial_Compd.Text = Resources.sp_compounding + "\r\n(" + Resources.parameter_on + ")";
                button_multifocus.ForeColor = Color.Gray;
                button_View_Extension.ForeColor = Color.Gray;
            }
            else
            {
                LibManager.libDalvovikSetParam(0, (int)LibManager.DalvovikParamID.SPATIAL_COMPOUNDING, 0, (int)LibManager.ThreadType.PROC_THREAD);
                button_Spatial_Compd.ForeColor = Color.White;
                button_Spatial_Compd.Text = Resources.sp_compounding + "\r\n(" + Resources.parameter_off + ")";
                // Multi-focus is released only when needle analysis and view extension are both
                // off.
                if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) < 1 && LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION) < 1)
                {
                    button_multifocus.ForeColor = Color.White;
                }

                // View extension is released only when needle analysis and multi-focus are both
                // off. The depth limit then chooses between green or white and gray.
                if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) < 1 && LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.MULTI_FOCUS) < 1)
                {
                    if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH) < depthLimitByViewExtension)
                    {
                        if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION) >= 1)
                        {
                            button_View_Extension.ForeColor = LibManager.DALVOVIKColors.Green;
                        }
                        else
                        {
                            button_View_Extension.ForeColor = Color.White;
                        }
                    }
                    else
                    {
                        button_View_Extension.ForeColor = Color.Gray;
                    }
                }
            }
            // This blocks the UI thread for 100 ms between writing the compounding parameter and
            // reading the depth list back.
            System.Threading.Thread.Sleep(100);
            float usImageFullDepth = 0;
            int LENGTH = 0;
            float[] depth = new float[100];
            usImageFullDepth = (float)Math.Round(LibManager.libGetDepth() * 100) / 100;
            // The library fills at most LENGTH entries of the 100-slot buffer, and only those
            // entries become combo items.
            LibManager.libDalvovikGetParamArray(0, (int)LibManager.DalvovikParamID.DEPTH, depth, ref LENGTH);
            comboBox_depth.Items.Clear();
            for (int i = 0; i < LENGTH; i++)
            {
                // The "0.0" format with the invariant culture always gives one decimal with a '.'
                // separator, whatever the system locale. For example, 6 becomes "6.0".
                comboBox_depth.Items.Add(depth[i].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
            }
            comboBox_depth.Text = LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
            // The label repeats the combo text with the centimetre resource appended, so it shows
            // the value just read from DEPTH.
            label_RP_Depth.Text = comboBox_depth.Text + " " + Resources.cm;
            CloseLoading();
        }

        /// <summary>
        /// Toggles view extension, then rebuilds the depth list and current depth, using the cosine
        /// of VIEW_EXTENSION_THETA (in degrees). Turning it on grays multi-focus, compounding and
        /// needle enhancement. Turning it off releases each of them only when its other blocking
        /// features are off.
        /// </summary>
        private void button_View_Extension_Click(object sender, System.EventArgs e)
        {
            if (button_View_Extension.ForeColor == Color.Gray) return;

            ShowLoading();
            if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION) >= 1)
            {
                button_View_Extension.ForeColor = Color.White;
                button_View_Extension.Text = Resources.view_extension + "\r\n(" + Resources.parameter_off + ")";
                LibManager.libDalvovikSetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION, 0, (int)LibManager.ThreadType.VIEW_EXTENSION_THREAD);
                // Needle enhancement becomes white only when MULTI_FOCUS reads below 1.
                if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.MULTI_FOCUS) != 4 && LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.MULTI_FOCUS) < 1)
                {
                    button_Needle_Enhance.ForeColor = Color.White;
                }
                if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) < 1 && LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.MULTI_FOCUS) < 1)
                {
                    button_Spatial_Compd.ForeColor = Color.White;
                }
                if (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.NEEDLE_ANALYSIS_MODE) < 1 && LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.SPATIAL_COMPOUNDING) < 1)
                {
                    button_multifocus.ForeColor = Color.White;
                }
            }
            else
            {
                button_View_Extension.ForeColor = LibManager.DALVOVIKColors.Green;
                button_View_Extension.Text = Resources.view_extension + "\r\n(" + Resources.parameter_on + ")";
                LibManager.libDalvovikSetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION, 1, (int)LibManager.ThreadType.VIEW_EXTENSION_THREAD);
                button_multifocus.ForeColor = Color.Gray;
                button_Spatial_Compd.ForeColor = Color.Gray;
                button_Needle_Enhance.ForeColor = Color.Gray;
            }
            // This is the same 100 ms blocking pause as in the compounding handler, placed between
            // the parameter write and the depth read-back.
            System.Threading.Thread.Sleep(100);
            float usImageFullDepth = 0;
            int LENGTH = 0;
            float[] depth = new float[100];
            usImageFullDepth = (float)Math.Round(LibManager.libGetDepth() * 100) / 100;
            float getViewExtensionTheta = LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.VIEW_EXTENSION_THETA);
            // The branch depends on the button colour set just above, not on a library read-back
            // of VIEW_EXTENSION.
            if (button_View_Extension.ForeColor == LibManager.DALVOVIKColors.Green)
            {
                LibManager.libDalvovikGetParamArray(0, (int)LibManager.DalvovikParamID.DEPTH, depth, ref LENGTH);
                comboBox_depth.Items.Clear();
                for (int i = 0; i < LENGTH; i++)
                {
                    // With view extension on, each depth is multiplied by cos(theta). For example,
                    // with theta 20 degrees (cos ≈ 0.9397), 10.0 becomes "9.4". A theta of 0
                    // leaves the values unchanged.
                    depth[i] = (float)(depth[i] * Math.Cos(getViewExtensionTheta * Math.PI / 180));
                    comboBox_depth.Items.Add(depth[i].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                }
                // The current depth is scaled the same way, so with theta 20 degrees a stored
                // depth of 10.0 displays as "9.4".
                comboBox_depth.Text = (Math.Cos(getViewExtensionTheta * Math.PI / 180) * LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH)).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
                label_RP_Depth.Text = comboBox_depth.Text + " " + Resources.cm;
            }
            else
            {
                LibManager.libDalvovikGetParamArray(0, (int)LibManager.DalvovikParamID.DEPTH, depth, ref LENGTH);
                comboBox_depth.Items.Clear();
                for (int i = 0; i < LENGTH; i++)
                {
                    comboBox_depth.Items.Add(depth[i].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
                }
                // With view extension off, the list entries are shown unscaled, but the current
                // depth is divided by cos(theta). For example, a stored 9.4 with theta 20 degrees
                // displays as "10.0".
                comboBox_depth.Text = (LibManager.libDalvovikGetParam(0, (int)LibManager.DalvovikParamID.DEPTH) / Math.Cos(getViewExtensionTheta * Math.PI / 180)).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
                label_RP_Depth.Text = comboBox_depth.Text + " " + Resources.cm;
            }
            CloseLoading();
        }
        #endregion

        #region Settings Main
        /// <summary>
        /// Hides the shared slider bar without moving focus, unlike the slider handlers' own close
        /// path.
        /// </summary>
        private void ControlSeekBarClose_Click(object sender, System.EventArgs e)
        {
            CSBar.Visible = false;
        }

        /// <summary>
        /// Hides the RegRW panel that button_RegRW_Click shows.
        /// </summary>
        private void ControlRegRWClose_Click(object sender, System.EventArgs e)
        {
            RegRW.Visible = false;
        }

        /// <summary>
        /// Toggles the TGC panel between two positions, tracked by isShowTgc.
        /// </summary>
        private void ControlTgcView_Click(object sender, System.EventArgs e)
        {
            // Put TGC view on top of everything else.
            TgcView.BringToFront();

            // When showing, both views' BP pictures are hidden and the panel sits flush with the
            // right edge of the form, below the top bar. For example, a form 1920 wide and a panel
            // 300 wide give x = 1620.
            if (!isShowTgc)
            {
                isShowTgc = true;
                TgcView.pictureBox_refresh.Visible = true;
                mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                int x = this.Width - TgcView.Size.Width;
                int y = panel_top_bar.Location.Y + panel_top_bar.Size.Height;
                TgcView.Location = new Point(x, y);
            }
            else
            {
                isShowTgc = false;
                TgcView.pictureBox_refresh.Visible = false;
                // When hiding, the BP picture comes back on the second view in dual-screen mode
                // and on the first view otherwise.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = true;
                }
                else
                {
                    mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = true;
                    mUsImgVList[1].mUsImageFull.pictureBox_BP.Visible = false;
                }
                // The collapsed x is the right edge of the right panel minus 65% of the TGC
                // picture width. For example, a panel at 1500 with width 400 and a TGC picture 200
                // wide give 1900 − 130 = 1770.
                int x = flowLayoutPanel_Right_Panel.Location.X
                        + flowLayoutPanel_Right_Panel.Width
                        - (int)(TgcView.pictureBox_tgc.Width * 0.65);
                int y = panel_top_bar.Location.Y + panel_top_bar.Size.Height;
                TgcView.Location = new Point(x, y);
            }
        }

        /// <summary>
        /// The reset itself is delegated to TgcView.resetBtnClick.
        /// </summary>
        private void ControlRefreshTgcView_Click(object sender, System.EventArgs e)
        {
            TgcView.resetBtnClick();
        }

        /// <summary>
        /// Sizes and places MenuView below the top bar at the left edge. The width is one fifth of
        /// the form width. Three buttons are always counted, and each optional button that becomes
        /// visible adds one more.
        /// </summary>
        private void MenuViewInitialization()
        {
            MenuView.Location = new Point(0, panel_top_bar.Location.Y + panel_top_bar.Size.Height);


            int width = this.Width / (5);
            int height = 0;
            int n_button = 3;
            // All three optional buttons start hidden. The DICOM recording button is never shown
            // again here and is not counted.
            MenuView.button_Change_connection_channel.Visible = false;
            MenuView.button_Dicom_recording_setting.Visible = false;
            MenuView.button_Diagnostics_Test.Visible = false;

            if (LibManager.libAllowSetWiFiChannel())
            {
                MenuView.button_Change_connection_channel.Visible = true;
                n_button++;
            }
            // Only the exact stored string "1" for DIAGNOSTICS_TEST shows the diagnostics button.
            if (SharedPreferences.prefs.ReadXML("DIAGNOSTICS_TEST", "0", SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
            {
                MenuView.button_Diagnostics_Test.Visible = true;
                n_button++;
            }

            // Each button gets Height/4/5 pixels using integer division. For example, a height of
            // 1080 gives 54 per button, so 3 buttons give 162 and 5 give 270.
            height = (this.Height / 4 / 5) * n_button;
            MenuView.Size = new Size(width, height);
            MenuView.InitialLayout(n_button);

            MenuView.BringToFront();

        }

        /// <summary>
        /// Opens the saved-exam screen. AI measurement state and measurement points are cleared
        /// first. Then the new form is created with this form as parent and registered with
        /// ActivityMonitorControl. Imaging is frozen through button_Freeze_Param_Set_Click before
        /// SwitchToNextForm is called.
        /// </summary>
        private void MenuViewReview_Click(object sender, System.EventArgs e)
        {
            mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);

            mAIMode.Clear();
            // Reset AI measurement points
            ClearMeasurement();

            MenuView.Visible = false;
            mSavedExamDetailActivity = new SavedExamDetailActivity(this);
            ActivityMonitorControl.AddActivity(mSavedExamDetailActivity);

            button_Freeze_Param_Set_Click(sender, e, true, true);
            SwitchToNextForm(mSavedExamDetailActivity);
        }

        /// <summary>
        /// Opens patient editing in the same order as the review handler: hide the menu, create and
        /// register the form, freeze, then switch.
        /// </summary>
        private void MenuViewEditPatientInfo_Click(object sender, System.EventArgs e)
        {
            MenuView.Visible = false;
            mPatientActivity = new PatientActivity(this);
            ActivityMonitorControl.AddActivity(mPatientActivity);

            button_Freeze_Param_Set_Click(sender, e, true, true);
            SwitchToNextForm(mPatientActivity);
        }

        #region Fine tuning wifi channel

        /// <summary>
        /// Only shows the connection notification view. Unlike the other menu entries, this neither
        /// freezes imaging nor switches forms.
        /// </summary>
        private void MenuViewChangeConnectionChannel_Click(object sender, System.EventArgs e)
        {
            MenuView.Visible = false;

            mProbeConnectionImprovementNotificationView.Visible = true;
            mProbeConnectionImprovementNotificationView.BringToFront();
        }
        #endregion

        /// <summary>
        /// Freezes imaging, then shows the About overlay on top of this form and resets it. This is
        /// the only menu handler here that also clears isMenuOn.
        /// </summary>
        private void MenuViewAboutView_Click(object sender, EventArgs e)
        {
            button_Freeze_Param_Set_Click(sender, e, true, true);
            AboutView.Visible = true;
            AboutView.BringToFront();
            AboutView.resetAbout();
            MenuView.Visible = false;
            isMenuOn = false;
        }


        /// <summary>
        /// Opens the diagnostics form, with the same freeze-before-switch order as the review
        /// handler.
        /// </summary>
        private void MenuViewDiagnosticsTest_Click(object sender, EventArgs e)
        {
            MenuView.Visible = false;
            mDiagnosticsActivity = new Sources.UI.DiagnosticsActivity(this);
            ActivityMonitorControl.AddActivity(mDiagnosticsActivity);

            button_Freeze_Param_Set_Click(sender, e, true, true);
            SwitchToNextForm(mDiagnosticsActivity);
        }

        /// <summary>
        /// The acknowledgement text is hidden together with the overlay, so the next time About
        /// opens it starts without it.
        /// </summary>
        private void ControlConfirmButton_Click(object sender, EventArgs e)
        {
            AboutView.Visible = false;
            AboutView.textBox_Acknowledgement.Visible = false;
        }

        /// <summary>
        /// Reveals the acknowledgement text inside the About overlay, which stays open.
        /// </summary>
        private void ControlAcknowledgementButton_Click(object sender, EventArgs e)
        {
            AboutView.textBox_Acknowledgement.Visible = true;
        }


        #endregion

        #region MMode
        /// <summary>
        /// Opens the M-mode PRF slider for the mode returned by libGetMode(). The local
        /// allColorPrf_PW declared here shadows the class field of the same name that
        /// button_PW_PRF_Click uses. The current value itself, not an index, is passed as the last
        /// argument.
        /// </summary>
        private void button_m_prf_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_m_prf");
            float[] allColorPrf_PW = new float[101];
            for (int i = 0; i <= 100; i++)
            {
                allColorPrf_PW[i] = i;
            }
            int prfLength = 0;
            float default_value = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.PULSE_REPETITION_FREQUENCY);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)(LibManager.DalvovikParamID.PULSE_REPETITION_FREQUENCY), allColorPrf_PW, ref prfLength);
            Array.Resize(ref allColorPrf_PW, prfLength);
            if (CSBar.Visible == false)
            {
                CSBar.SetParam(Resources.m_prf + " : ", (float)default_value, allColorPrf_PW, false, "", default_value);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        #endregion

        #region Freeze Mode
        /// <summary>
        /// Uses the freezeTimerValue and freezeTimerArray fields directly, with no library call, so
        /// the slider shows whatever those fields hold at the time of the click.
        /// </summary>
        private void button_Freeze_Timer_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Freeze_Timer");
            if (CSBar.Visible == false)
            {
                CSBar.SetParam(Resources.freeze_timer + " : ", freezeTimerValue, freezeTimerArray, false, "", freezeTimerValue);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        #endregion

        #region Channel set
        /// <summary>
        /// Opens the Wi-Fi channel slider. A channel of -1 from libGetWiFiChannel stops here with a
        /// toast and leaves CSBar untouched.
        /// </summary>
        private void button_Set_Channel_Click(object sender, EventArgs e)
        {
            if (LibManager.libGetWiFiChannel() == -1)
            {
                AddToastLabel(Resources.not_support_in_USB_mode);
                return;
            }
            CSBar.isInitial = false;
            insertButtonName("button_Set_Channel");
            // A generation below 2 offers only the WIFI_CHANNEL list, trimmed to the reported
            // length.
            if (LibManager.libGetWiFiGeneration() < 2)
            {
                float wifiChannel = LibManager.libGetWiFiChannel();
                float[] allWifiChannels = new float[30];
                int length = 0;
                LibManager.libDalvovikGetParamArray(0, (int)(LibManager.DalvovikParamID.WIFI_CHANNEL), allWifiChannels, ref length);
                Array.Resize(ref allWifiChannels, length);
                if (CSBar.Visible == false)
                {
                    CSBar.SetParam(Resources.set_channel_title, wifiChannel, allWifiChannels, true, " ", wifiChannel);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
            else if (LibManager.libGetWiFiGeneration() == 2)
            {
                float wifiChannel = LibManager.libGetWiFiChannel();

                float[] allWifiChannels = new float[30];
                int length = 0;
                LibManager.libDalvovikGetParamArray(0, (int)(LibManager.DalvovikParamID.WIFI_CHANNEL), allWifiChannels, ref length);
                Array.Resize(ref allWifiChannels, length);

                float[] allWifiChannels_5G = new float[30];
                int length_5G = 0;
                LibManager.libDalvovikGetParamArray(0, (int)(LibManager.DalvovikParamID.WIFI_CHANNEL_5G), allWifiChannels_5G, ref length_5G);
                Array.Resize(ref allWifiChannels_5G, length_5G);

                float[] allWifiChannelsCombine = new float[allWifiChannels.Length + allWifiChannels_5G.Length];
                Array.Copy(allWifiChannels, 0, allWifiChannelsCombine, 0, allWifiChannels.Length);
                Array.Copy(allWifiChannels_5G, 0, allWifiChannelsCombine, allWifiChannels.Length, allWifiChannels_5G.Length);

                if (CSBar.Visible == false)
                {
                    CSBar.SetParam(Resources.set_channel_title, wifiChannel, allWifiChannelsCombine, true, " ", wifiChannel);
                    CSBar.isInitial = true;
                    CSBar.BringToFront();
                    CSBar.Show();
                    CSBar.trackBar_slider.Focus();
                }
                else
                {
                    CSBar.Visible = false;
                    button_invalid.Focus();
                }
            }
        }
        #endregion

        #region CMode

        /// <summary>
        /// Opens the colour PRF slider for the current mode, labelled in kHz. It uses the same
        /// prefill, fetch and trim steps as the other 101-slot sliders.
        /// </summary>
        private void button_Color_PRF_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Color_PRF");
            float[] allColorPrfs = new float[101];
            for (int i = 0; i <= 100; i++)
            {
                allColorPrfs[i] = i;
            }
            int prfLength = 0;
            float default_value = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.PULSE_REPETITION_FREQUENCY);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)(LibManager.DalvovikParamID.PULSE_REPETITION_FREQUENCY), allColorPrfs, ref prfLength);
            Array.Resize(ref allColorPrfs, prfLength);
            if (CSBar.Visible == false)
            {
                CSBar.SetParam(Resources.c_prf + " : ", (float)default_value, allColorPrfs, false, "kHz", default_value);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }

        /// <summary>
        /// Writes into the allColorPrf_PW and prfLength class fields rather than locals. The
        /// fetched list therefore stays on the form, and the previous prfLength is passed in by
        /// ref.
        /// </summary>
        private void button_PW_PRF_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_PW_PRF");
            float default_value = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.PULSE_REPETITION_FREQUENCY);
            allColorPrf_PW = new float[100];
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)(LibManager.DalvovikParamID.PULSE_REPETITION_FREQUENCY), allColorPrf_PW, ref prfLength);
            Array.Resize(ref allColorPrf_PW, prfLength);
            if (CSBar.Visible == false)
            {
                CSBar.SetParam(Resources.PRF + " : ", (float)default_value, allColorPrf_PW, false, "kHz", default_value);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        #region Color Gain
        /// <summary>
        /// colorGainArray is a class field that serves both as the fetch buffer and as the stored
        /// list. After Array.Resize it holds exactly prfLength entries.
        /// </summary>
        private void button_Color_Gain_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Color_Gain");

            int prfLength = 0;
            float default_value = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.COLOR_GAIN);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)(LibManager.DalvovikParamID.COLOR_GAIN), colorGainArray, ref prfLength);
            Array.Resize(ref colorGainArray, prfLength);

            if (CSBar.Visible == false)
            {
                // The last argument is the 1-based position of the current gain, which requires an
                // exact float match. For example, gains {0, 5, 10} with a current value of 5 give
                // IndexOf 1, so 2 is passed. No match gives −1 + 1 = 0.
                CSBar.SetParam(Resources.c_sensitive + " : ", default_value, colorGainArray, false, "", Array.IndexOf(colorGainArray, default_value) + 1);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        #endregion




        /// <summary>
        /// Resets nEngModeClickCnt to 0 and stops the timer, so each start of timer_eng_mode
        /// produces at most one tick.
        /// </summary>
        private void timer_eng_mode_Tick(object sender, EventArgs e)
        {
            nEngModeClickCnt = 0;
            timer_eng_mode.Stop();
            timer_eng_mode.Enabled = false;
        }


        /// <summary>
        /// Shows the RegRW panel on top. ControlRegRWClose_Click hides it.
        /// </summary>
        private void button_RegRW_Click(object sender, EventArgs e)
        {
            RegRW.Visible = true;
            RegRW.BringToFront();
        }

        /// <summary>
        /// Toggles the centre line on the first image view and repaints it. When
        /// bIsTestKernelReconnectWithCenterLineUI is set, each click also sets
        /// bOnConnectionErrorNotification to true.
        /// </summary>
        private void pictureBox_CenterLine_Click(object sender, EventArgs e)
        {
            if (bIsTestKernelReconnectWithCenterLineUI)
                bOnConnectionErrorNotification = true;

            if (mUsImgVList[0].isCenterLineOn)
            {
                mUsImgVList[0].isCenterLineOn = false;
            }
            else
            {
                mUsImgVList[0].isCenterLineOn = true;
            }
            // The new flag is pushed to the view with CenterLineStatus. Invalidate then asks
            // us_image_full to repaint with the change.
            mUsImgVList[0].CenterLineStatus(mUsImgVList[0].isCenterLineOn);
            mUsImgVList[0].mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Opens the colour wall-filter slider for the current mode, labelled in Hz. The current
        /// value itself, not an index, is passed as the last argument.
        /// </summary>
        private void button_Color_Wall_Filter_Click(object sender, EventArgs e)
        {
            CSBar.isInitial = false;
            insertButtonName("button_Color_Wall_Filter");
            float[] allColorWallFilter = new float[101];
            for (int i = 0; i <= 100; i++)
            {
                allColorWallFilter[i] = i;
            }
            int prfLength = 0;
            float default_value = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), (int)LibManager.DalvovikParamID.WALL_FILTER);
            LibManager.libDalvovikGetParamArray((int)LibManager.libGetMode(), (int)(LibManager.DalvovikParamID.WALL_FILTER), allColorWallFilter, ref prfLength);
            Array.Resize(ref allColorWallFilter, prfLength);
            if (CSBar.Visible == false)
            {
                CSBar.SetParam(Resources.c_wallfilter + " : ", default_value, allColorWallFilter, false, "Hz", default_value);
                CSBar.isInitial = true;
                CSBar.BringToFront();
                CSBar.Show();
                CSBar.trackBar_slider.Focus();
            }
            else
            {
                CSBar.Visible = false;
                button_invalid.Focus();
            }
        }
        #endregion

    }
}//end of Ultrasound
