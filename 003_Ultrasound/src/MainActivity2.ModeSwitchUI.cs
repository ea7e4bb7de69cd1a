/*
 * Re-lays out and re-shows the main form's controls after a change of imaging mode.
 * UIOnModeSwitched sizes the mode buttons from button_Freeze, picks which of them are visible from
 * the bFeatureEnable flags and the screen mode, and loads control-panel items for the library's
 * current mode. It then passes the switch to every image view, raises the views that belong to
 * that mode, and resets the obstetric tables and the age and value lists. It ends by closing the
 * loading indicator. UIShowForAI, called partway through, hides the AI measure panel and collapses
 * the EF table, then shows the panel again only where the active AI feature, B mode and the screen
 * mode allow it; otherwise it clears any AI measurement in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.CustomView.AI_Measure;
using Ultrasound.CustomView.Measure_Window;
using Ultrasound.Sources.CustomView.Measure_Window;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.UsImageView;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        /// <summary>
        /// Steps run in a set order: first a default button layout, then feature-specific
        /// overrides, then the bladder override that beats both, and only after that the per-view
        /// updates and table resets.
        /// </summary>
        private void UIOnModeSwitched()
        {
            CSBar.Visible = false;
            CSBar.isInitial = false;

            // Moving the button far outside the form and then focusing it takes keyboard focus off
            // every visible control without showing a focus cue.
            button_invalid.Location = new Point(-1000, -1000);
            button_invalid.Focus();
            // These counters are set again on every switch: B, C and PD get 2, while M and PW get
            // 6.
            nUIResOnModeSwitchSkipFrame_B_C_PD = 2;
            nUIResOnModeSwitchSkipFrame_M = 6;
            nUIResOnModeSwitchSkipFrame_PW = 6;
            //layout calculation
            button_B.Size = new Size((int)(button_Freeze.Width / 3.5), button_Freeze.Height);
            // Example with button_Freeze at 350 by 70: B becomes 100 by 70 (350 / 3.5), and the
            // row starts 70 + 16 below Freeze's top, because 70 / 4.375 = 16.
            button_B.Location = new Point(button_Freeze.Location.X, button_Freeze.Location.Y + button_Freeze.Height + (int)(button_Freeze.Height / 4.375));
            button_M.Size = new Size(button_B.Size.Width, button_B.Size.Height);
            // M is right-aligned, so its right edge matches Freeze's right edge.
            button_M.Location = new Point(button_Freeze.Location.X + button_Freeze.Width - button_M.Width, button_B.Location.Y);
            button_CF.Size = new Size(button_B.Size.Width, button_B.Size.Height);
            // CF is centred in the space left between B and M. With the sizes above, (350 - 300) /
            // 2 = 25, so CF.X = Freeze.X + 100 + 25.
            button_CF.Location = new Point(button_B.Location.X + button_B.Width + (button_Freeze.Width - button_B.Width - button_CF.Width - button_M.Width) / 2, button_B.Location.Y);

            button_PW.Size = new Size((int)(button_Freeze.Width / 2.2), button_B.Size.Height);
            // The second row is placed under the first. PW gets (int)(350 / 2.2) = 159 wide, with
            // a gap of (int)(70 / 5.83) = 12, and PD is right-aligned across from it.
            button_PW.Location = new Point(button_Freeze.Location.X, button_B.Location.Y + button_B.Height + (int)(button_Freeze.Height / 5.83));
            button_PD.Size = new Size(button_PW.Width, button_PW.Height);
            button_PD.Location = new Point(button_Freeze.Location.X + button_Freeze.Width - button_PD.Width, button_PW.Location.Y);

            if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL ||
                MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD ||
                MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)//双画面保存视频太丑了，先隐藏
            {
                mFreezeLeftView.panel_save_video.Visible = false;
            }
            else
            {
                mFreezeLeftView.panel_save_video.Visible = true;
            }

            // Set up control panel items
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_B)
            {
                // Each branch passes on the mode it just tested. A mode outside these five leaves
                // the control-panel items as they were.
                SetControlPanelItemsByMode(Listener.EnumMode.MODE_B, this.bAdv_Setting);
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_M)
            {
                SetControlPanelItemsByMode(Listener.EnumMode.MODE_M, this.bAdv_Setting);
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_C)
            {
                SetControlPanelItemsByMode(Listener.EnumMode.MODE_C, this.bAdv_Setting);
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PD)
            {
                SetControlPanelItemsByMode(Listener.EnumMode.MODE_PD, this.bAdv_Setting);
            }
            else if (LibManager.libGetMode() == Listener.EnumMode.MODE_PW)
            {
                SetControlPanelItemsByMode(Listener.EnumMode.MODE_PW, this.bAdv_Setting);
            }

            // Going by the branch comments, indices 0 to 4 stand for B, M, C, PW and PD. Any flag
            // combination that matches neither of the first two branches falls to the final else,
            // which treats all five as available.
            if (bFeatureEnable[0] && bFeatureEnable[1] && !bFeatureEnable[2] && !bFeatureEnable[3] && !bFeatureEnable[4])
            {// B, M
                button_B.Show();
                button_M.Show();
                button_CF.Hide();
                button_PW.Hide();
                button_PD.Hide();
                // With only B and M enabled, each takes 45% of Freeze's width. For example, 350 *
                // 0.45 = 157, which leaves a 36 px gap between the two buttons.
                button_B.Size = new Size((int)(button_Freeze.Width * 0.45), button_Freeze.Height);
                button_B.Location = new Point(button_Freeze.Location.X, button_Freeze.Location.Y + button_Freeze.Height + (int)(button_Freeze.Height / 4.375));
                button_M.Size = new Size(button_B.Size.Width, button_B.Size.Height);
                button_M.Location = new Point(button_Freeze.Location.X + button_Freeze.Width - button_M.Width, button_B.Location.Y);
                if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL ||
                MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                {
                    // In either dual screen mode only B is shown, at Freeze's full width. In
                    // screen modes that are neither dual nor single, the Show and Hide calls above
                    // are left as they are.
                    button_B.Show();
                    button_M.Hide();
                    button_CF.Hide();
                    button_PW.Hide();
                    button_PD.Hide();
                    button_B.Size = new Size(button_Freeze.Width, button_Freeze.Height);
                }
                else if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                {
                    button_B.Show();
                    button_M.Show();
                    button_CF.Hide();
                    button_PW.Hide();
                    button_PD.Hide();
                }
            }
            else if (bFeatureEnable[0] && bFeatureEnable[1] && bFeatureEnable[2] && !bFeatureEnable[3] && bFeatureEnable[4])
            {// B, M, C, PD
                button_B.Show();
                button_M.Show();
                button_CF.Show();
                button_PW.Hide();
                button_PD.Show();
                // PW is hidden here, so PD takes the whole second row, at the Y position worked
                // out for PW.
                button_PD.Size = new Size(button_Freeze.Width, button_Freeze.Height);
                button_PD.Location = new Point(button_Freeze.Location.X, button_PW.Location.Y);
                if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL ||
                MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                {
                    button_B.Show();
                    button_M.Hide();
                    button_CF.Hide();
                    button_PW.Hide();
                    button_PD.Hide();
                    button_B.Size = new Size(button_Freeze.Width, button_Freeze.Height);
                }
                else if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                {
                    button_B.Show();
                    button_M.Show();
                    button_CF.Show();
                    button_PW.Hide();
                    button_PD.Show();
                }
            }
            else
            {
                if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL ||
                MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                {
                    // The icon path is relative, so it resolves against the process working
                    // directory.
                    pictureBox_split_screen.BackgroundImage = Image.FromFile(".\\Resource\\icon - Single.png");
                    button_B.Show();
                    button_M.Hide();
                    button_CF.Show();
                    button_PW.Hide();
                    button_PD.Hide();
                    // In dual screens only B and CF are shown. Each is 9/20 of Freeze's width
                    // using integer math (350 * 9 / 20 = 157), and CF is right-aligned.
                    button_B.Size = new Size((button_Freeze.Width * 9 / 20), button_Freeze.Height);
                    button_CF.Size = new Size((button_Freeze.Width * 9 / 20), button_Freeze.Height);
                    button_CF.Location = new Point(button_Freeze.Location.X + button_Freeze.Width - button_CF.Width, button_B.Location.Y);
                }
                else if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                {// B, M, C, PW, PD
                    // In single screen all five buttons are shown. Other screen modes keep the
                    // visibility they had before this call.
                    button_B.Show();
                    button_M.Show();
                    button_CF.Show();
                    button_PW.Show();
                    button_PD.Show();
                }
            }
            if (MainActivity2.mUIFeature.isBladderMeasure())
            {
                button_B.Show();
                button_M.Hide();
                button_CF.Hide();
                button_PW.Hide();
                button_PD.Hide();
                // The width runs from B's left edge to M's right edge. Since B starts at Freeze.X
                // and M ends at Freeze's right edge in every layout above, B ends up 350 wide in
                // the example. The location is set again because the dual branches do not move B.
                button_B.Size = new Size(button_M.Location.X - button_B.Location.X + button_M.Width, button_Freeze.Height);
                button_B.Location = new Point(button_Freeze.Location.X, button_Freeze.Location.Y + button_Freeze.Height + (int)(button_Freeze.Height / 4.375));

                pictureBox_split_screen.Visible = false;
            }
            if (!bIsFreeze)
            {
                SetParamAfterPresetOrMode(); // Set param after preset or LibManager.setMode. When freezed, no operation needed.
            }

            UIShowForAI();
            // Every image view gets the current PW flag and the freeze state, including views that
            // are about to be hidden behind others.
            mUsImgVList.ForEach(usImgV => usImgV.UIOnModeSwitched(nIsPWmode, bIsFreeze));
            switch (LibManager.libGetMode())
            {
                // The z-order is per mode. View 0 is always raised, and views 1, 4 or 5 are then
                // raised above it. View 1 is raised only for MODE_DUAL, not for MODE_DUAL_UNFOLD.
                // The depth combo box is brought forward only in B, C and PD.
                case Listener.EnumMode.MODE_B:
                    mUsImgVList[0].BringToFront();//mUsImgVList[0] 单画面
                    if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                        mUsImgVList[1].BringToFront();//mUsImgVList[1] 双画面下
                    comboBox_depth.BringToFront();
                    break;
                case Listener.EnumMode.MODE_C:
                    mUsImgVList[0].BringToFront();//mUsImgVList[0] 单画面
                    if (MainActivity2.mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                        mUsImgVList[1].BringToFront();//mUsImgVList[1] 双画面下
                    comboBox_depth.BringToFront();
                    break;
                case Listener.EnumMode.MODE_PD:
                    mUsImgVList[0].BringToFront();
                    comboBox_depth.BringToFront();
                    break;
                case Listener.EnumMode.MODE_M:
                    mUsImgVList[0].BringToFront();
                    mUsImgVList[4].BringToFront();
                    break;
                case Listener.EnumMode.MODE_PW:
                    mUsImgVList[0].BringToFront();
                    mUsImgVList[5].BringToFront();
                    // Once view 5 is on top, the PW image buffer is set up again.
                    setPWImageBuffer();
                    break;
                default:
                    break;
            }

            // Each list is cleared back to four placeholder entries on every mode switch: "---"
            // for ages and -1 for values.
            ageArrayList = new List<string>
            {
                "---", "---", "---", "---"
            };

            OBValueArrayList = new List<double>
            {
                -1, -1, -1, -1
            };
            // All eight tables are reset before DualFreezeUIStatus runs and before their layout is
            // rebuilt with button_B's font and the DPI factor.
            mOBEarlyTable.OBEarlyTableValueReset();
            mOBMidLateTable.OBMidLateTableValueReset();
            mOBCanineTable.OBCanineTableValueReset();
            mOBFelineTable.OBFelineTableValueReset();
            mOBBovineTable.OBBovineTableValueReset();
            mOBOvineTable.OBOvineTableValueReset();
            mOBPorcineTable.OBPorcineTableValueReset();
            mOBEquineTable.OBEquineTableValueReset();

            DualFreezeUIStatus(true, -1);
            mOBEarlyTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBMidLateTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBCanineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBFelineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBBovineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBOvineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBPorcineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mOBEquineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // This flag works only once. It ends controls-panel initialization on the first switch
            // after it is set, and then clears itself.
            if (finishControlsPanelInitializationOnNextModeSwitch)
            {
                isControlsPanelInitializing = false;
                finishControlsPanelInitializationOnNextModeSwitch = false;
            }
            // The loading indicator closes only after every step above has finished.
            CloseLoading();
        }

        /// <summary>
        /// Every path begins with the AI panel hidden and the EF table collapsed. The panel is
        /// shown again only for fat or IMT in B single screen, bladder in the B bladder-freeze
        /// screen, or EF in B in any screen mode. The feature checks are tested in order, so the
        /// first one that matches wins.
        /// </summary>
        private void UIShowForAI()
        {
            //先隐藏AI项
            mFreezeLeftView.panel_ai_measure.Visible = false;
            // The collapsed state is stored before it is handed to
            // EFTable_RelatedStatusInitialization, so that call sets up the non-expanded EF table.
            isEFTableExpand = false;
            mEFTable.ResetEFtable(-1);
            mEFTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            mEFTableExpand.Visible = false;
            EFTable_RelatedStatusInitialization(isEFTableExpand);
            if (mUIFeature.isFatMeasureAI())
            {
                // In any mode other than B, nothing more happens for this feature, and the panel
                // stays hidden.
                if (LibManager.GetMode() == Listener.EnumMode.MODE_B)
                {
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                    {
                        mFreezeLeftView.panel_ai_measure.Visible = true;
                    }
                    else
                    {
                        // Outside single screen, if a fat or IMT measure is active, the current
                        // cine frame of view 0 is redrawn first. The AI controls are then switched
                        // to their off state and the AI mode flags are cleared.
                        if (mAIMode.bFAT_MEASURE || mAIMode.bIMT_MEASURE)
                        {
                            CineBufShowUltrasoundImage(mUsImgVList[0].GetCurrCinbufferIndex(), true, false, false, -1);
                        }
                        mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(".\\Resource\\AI\\ic_AIMeasure_off.png");
                        mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                        mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);
                        mAIMeasureView.Visible = false;
                        mAIMode.Clear();
                    }
                }
            }
            else if (mUIFeature.isIMTMeasureAI())
            {
                if (LibManager.GetMode() == Listener.EnumMode.MODE_B)
                {
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE)
                    {
                        mFreezeLeftView.panel_ai_measure.Visible = true;
                    }
                    else
                    {
                        // This path is the same as the fat path: a redraw first, then the AI state
                        // is switched off and cleared.
                        if (mAIMode.bFAT_MEASURE || mAIMode.bIMT_MEASURE)
                        {
                            CineBufShowUltrasoundImage((mUsImgVList[0].GetCurrCinbufferIndex()), true, false, false, -1);
                        }
                        mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(".\\Resource\\AI\\ic_AIMeasure_off.png");
                        mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                        mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);
                        mAIMeasureView.Visible = false;
                        mAIMode.Clear();
                    }
                }
            }
            else if (mUIFeature.isBladderMeasureAI())
            {
                if (LibManager.GetMode() == Listener.EnumMode.MODE_B)
                {
                    // Bladder AI shows the panel only in the bladder-freeze screen. Unlike the fat
                    // and IMT paths, it clears the AI state without redrawing a cine frame.
                    if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                    {
                        mFreezeLeftView.panel_ai_measure.Visible = true;
                    }
                    else
                    {
                        mFreezeLeftView.pictureBox_ai_measure.BackgroundImage = Image.FromFile(".\\Resource\\AI\\ic_AIMeasure_off.png");
                        mFreezeLeftView.label_ai_measure.Text = Properties.Resources.ai_measure_off;
                        mAIMeasureView.ClearAIMeasure(Listener.AIModeTag.aiMeasureViewItem_none_measure);
                        mAIMeasureView.Visible = false;
                        mAIMode.Clear();
                    }
                }
            }
            else if (mUIFeature.isEFMeasureAI())
            {
                if (LibManager.GetMode() == Listener.EnumMode.MODE_B)
                {
                    // EF AI shows the panel in B mode no matter which screen mode is active.
                    mFreezeLeftView.panel_ai_measure.Visible = true;
                }
            }
            else
            {
                // For any other feature, the panel stays hidden as set at the top of the method.
                mUIFeature.isMSK();
            }
        }
    }
}
