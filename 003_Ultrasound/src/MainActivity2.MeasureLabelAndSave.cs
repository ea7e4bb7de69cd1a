/*
 * Handles three freeze-screen actions of the main ultrasound form: sending a measurement menu
 * selection to its handler, saving a composite screenshot of the frozen image into the current
 * patient's folder, and starting a meeting client. Menu items are matched by a substring of their
 * tag, and most handlers are told which side of a split screen is measuring: 1 for left, 0
 * otherwise. Saving hides toolbar icons and redraws the current cine frame. It then renders image
 * views, the right-hand panel and visible result tables into bitmaps according to screen and
 * imaging mode, passes them to saveImage, and restores the icons for the current mode. Meeting
 * launch tries a registered URL protocol first, then a client executable in a fixed list of
 * locations, and otherwise shows a toast.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows;
using System.Media;
using System.Resources;
using NAudio.CoreAudioApi.Interfaces;
using DALVOVIK.Utility;
using System.Diagnostics;

using Ultrasound.Model;
using static Ultrasound.UsImageView;
using Ultrasound.Utils;
using System.Numerics;
using Ultrasound.Constant;
using Ultrasound.Tools;
using static Ultrasound.Listener;
using AForge.Video.DirectShow;
using DALVOVIK.ScreenShare;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        #region General Measurement setup
        /// <summary>
        /// Sends a measurement menu item to its handler by testing the tag with Contains, one
        /// branch after another, so the first matching substring wins. Order matters wherever one
        /// tag text contains another: "measureViewItem_mMeasureTHR" is tested before
        /// "measureViewItem_mMeasure", which would otherwise catch it. A tag that matches no branch
        /// does nothing.
        /// </summary>
        private void MeasureWindowView_Click_byLabel(String Tag)
        {
            // The side index passed to the handlers is 1 when the left screen is in measure mode
            // and 0 otherwise, so single-screen use always passes 0.
            int whichside = CustomView.FreezeLeftView.isLeftScrMeasureOn ? 1 : 0;
            // ToString on a string returns the same text, so each test below is a plain substring
            // match on the tag.
            if (Tag.ToString().Contains("measureViewItem_clear"))
            {
                // Notifies image view 5 before any measurements are removed, on every clear and in
                // every screen mode.
                mUsImgVList[5].OnPWSlideStarted();

                // In dual-screen mode only the active side's measurements are cleared, so the
                // other side keeps its marks. In any other mode the parameterless overload runs
                // instead.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                {
                    ClearMeasurement(whichside);
                }
                else
                {
                    ClearMeasurement();

                }
                // Clearing also closes the measurement window and resets its shown flag, so a
                // later open starts from the hidden state.
                showMeasureWindow = false;
                mMeasureWindowView.Hide();

            }
            else if (Tag.ToString().Contains("measureViewItem_General"))
            {
                MeasureViewGeneral_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_PresetName"))
            {
                MeasureViewPresetName_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_ellipse"))
            {
                GeneralMeasureViewEllipse_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_distance"))
            {
                GeneralMeasureViewDist_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_arrow"))
            {
                GeneralMeasureViewArrow_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_mark"))
            {
                GeneralMeasureViewStar_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_angle"))
            {
                GeneralMeasureViewAngle_Click(whichside);
            }

            // New Trace Tool
            else if (Tag.ToString().Contains("measureViewItem_polygon"))
            {
                GeneralMeasureViewPolygon_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_trace"))
            {
                GeneralMeasureViewTrace_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_volume"))
            {

                // Volume measurement picks the bladder handler by side: 0 runs the right-view
                // handler and 1 runs the left-view handler. The measure window is then closed, as
                // in the clear branch.
                if (whichside == 0)
                {
                    BladderMeasView_R_Click();
                }
                else if (whichside == 1)
                {
                    BladderMeasView_L_Click();
                }
                showMeasureWindow = false;
                mMeasureWindowView.Hide();
            }
            else if (Tag.ToString().Contains("measureViewItem_HipJoint"))
            {
                PresetMeasureViewHipJoint_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_CCAStenosis"))
            {
                PresetMeasureViewCCAStenosis_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_CRL"))
            {
                PresetMeasureView_OB_CRL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_GS"))
            {
                PresetMeasureView_OB_GS_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_AC"))
            {
                PresetMeasureView_OB_AC_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_HC"))
            {
                PresetMeasureView_OB_HC_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_FL"))
            {
                PresetMeasureView_OB_FL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_BPD"))
            {
                PresetMeasureView_OB_BPD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_Q1"))
            {
                PresetMeasureView_OB_Q1_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_Q2"))
            {
                PresetMeasureView_OB_Q2_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_Q3"))
            {
                PresetMeasureView_OB_Q3_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_Q4"))
            {
                PresetMeasureView_OB_Q4_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_CRL"))
            {
                PresetMeasureView_OB_Canine_CRL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_GS"))
            {
                PresetMeasureView_OB_Canine_GS_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_HD"))
            {
                PresetMeasureView_OB_Canine_HD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Canine_BD"))
            {
                PresetMeasureView_OB_Canine_BD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_CanineHDBD"))
            {
                PresetMeasureView_OB_CanineHDBD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Feline_HD"))
            {
                PresetMeasureView_OB_Feline_HD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Feline_BD"))
            {
                PresetMeasureView_OB_Feline_BD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_TCD"))
            {
                PresetMeasureView_OB_TCD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_IOD"))
            {
                PresetMeasureView_OB_IOD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_OOD"))
            {
                PresetMeasureView_OB_OOD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_CM"))
            {
                PresetMeasureView_OB_CM_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_TL"))
            {
                PresetMeasureView_OB_TL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_FIB"))
            {
                PresetMeasureView_OB_FIB_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_HL"))
            {
                PresetMeasureView_OB_HL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_RAD"))
            {
                PresetMeasureView_OB_RAD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_UL"))
            {
                PresetMeasureView_OB_UL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_LVD"))
            {
                PresetMeasureView_OB_LVD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_NF"))
            {
                PresetMeasureView_OB_NF_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_AF_SDP"))
            {
                PresetMeasureView_OB_AF_SDP_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_CxL"))
            {
                PresetMeasureView_OB_CxL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_NT"))
            {
                PresetMeasureView_OB_NT_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_IT"))
            {
                PresetMeasureView_OB_IT_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Bovine_BPD"))
            {
                PresetMeasureView_OB_Bovine_BPD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Bovine_CRL"))
            {
                PresetMeasureView_OB_Bovine_CRL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Ovine_BPD"))
            {
                PresetMeasureView_OB_Ovine_BPD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Ovine_CRL"))
            {
                PresetMeasureView_OB_Ovine_CRL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Porcine_BPD"))
            {
                PresetMeasureView_OB_Porcine_BPD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Porcine_CRL"))
            {
                PresetMeasureView_OB_Porcine_CRL_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Equine_CD"))
            {
                PresetMeasureView_OB_Equine_CD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_OB_Equine_EOD"))
            {
                PresetMeasureView_OB_Equine_EOD_Click(whichside);
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureSTHR"))
            {
                GeneralMeasureView_PWMeasureSTHR_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureRPE"))
            {
                GeneralMeasureView_PWMeasurePRE_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasurePI"))
            {
                GeneralMeasureView_PWMeasurePI_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureVTI"))
            {
                GeneralMeasureView_PWMeasureVTI_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureEARatio"))
            {
                GeneralMeasureView_PWMeasureEARatio_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_pwMeasureVmax"))
            {
                GeneralMeasureView_PWMeasureVmax_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_mMeasureTHR"))
            {
                // Must stay above the "measureViewItem_mMeasure" test, because that shorter tag is
                // a substring of this one.
                GeneralMeasureView_MMeasureTHR_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_mMeasure"))
            {
                // Catches any remaining tag containing "measureViewItem_mMeasure" that the THR
                // branch above did not take.
                GeneralMeasureView_MMeasure_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_ventricleMeasure"))
            {
                GeneralMeasureView_MVentricleMeasure_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_cardiacLAAORatio"))
            {
                GeneralOrPresetMeasureView_CardiacLAAORatio_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_cardiacLVOT"))
            {
                GeneralMeasureView_CardiacLVOT_Click();
            }
            else if (Tag.ToString().Contains("measureViewItem_FOL"))
            {
                PresetMeasureView_PelvisGYN_FOL_Click(whichside);
            }
        }
        #endregion
        /// <summary>
        /// Saves the frozen screen as bitmaps in the patient's folder. Order matters: icons are
        /// hidden first so they are not captured, then the current cine frame is redrawn, then the
        /// views are rendered into bitmaps, then the image is saved, and last the icons and frame
        /// are restored. Nothing happens while a video is being recorded.
        /// </summary>
        void FreezeLeftView_SaveImageClick(object sender, EventArgs e)
        {
            // Returns before any icon is hidden, so an ignored click leaves the screen unchanged.
            if (this.isMakingVideo)
            {
                return;
            }

            Console.WriteLine("FreezeLeftView_SaveImageClick is called");
            // The center-line, split-screen and blood-pressure icons are hidden so they do not
            // show up in the captured panels. They are made visible again after saving, depending
            // on mode.
            pictureBox_CenterLine.Visible = false;

            // The screenshot, video and printer icons stay visible when a printer is defined and
            // are hidden only when it is not.
            if (!isDefinePrinter)
            {
                pictureBox_screenShot.Visible = false;
                pictureBox_video_record.Visible = false;
                pictureBox_printer.Visible = false;
            }

            pictureBox_split_screen.Visible = false;
            mUsImgVList[0].mUsImageFull.pictureBox_BP.Visible = false;

            // Logs the cine buffer index of image view 0. The same index is then redrawn so the
            // saved image matches the frame shown.
            Log.d(String.Format("current saved image index: {0}.", mUsImgVList[0].GetCurrCinbufferIndex()));
            // Redraws the current cine frame with a different flag set than the restore call at
            // the end of this method. The capture below depends on this frame being on screen.
            CineBufShowUltrasoundImage(mUsImgVList[0].GetCurrCinbufferIndex(), false, true, false, -1);

            // bmap gets the full composite of image views, side panel and tables. bmap2 is sized
            // to the image area, and only the B, C and PD branch draws into it.
            Bitmap bmap, bmap2;

            // Branches are tested in order: the screen-mode layouts first, then the imaging mode
            // from libGetMode. A dual, unfold, bladder-freeze or EF-freeze screen therefore never
            // reaches the B/C/PD branch.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                // Dual layout places view 1 on the left, view 0 beside it, then the right panel.
                // Example: view widths 800 and 800 with a 300-wide panel give a 1900-wide bitmap,
                // with view 0 at x 800 and the panel at x 1600. Height comes from view 0.
                bmap = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);

                // Each DrawToBitmap call paints one control into a region of bmap, so later calls
                // paint over earlier ones where they overlap. This is how the tables below end up
                // on top of the images.
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[1], bmap, new Rectangle(0, 0, mUsImgVList[1].Width, mUsImgVList[1].Height));
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(mUsImgVList[1].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(mUsImgVList[1].Width + mUsImgVList[0].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                bmap2 = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height);

                // Draw OBBovineTable
                if ((mOBBovineTableExpand.Visible) && (mOBBovineTable.Visible))
                {
                    // Centers the table horizontally across the whole bitmap and aligns it to the
                    // bottom. Example: a 1900-wide bitmap and a 400-wide table give x = (1900 -
                    // 400) / 2 = 750. A table is drawn only when both it and its expand control
                    // are visible.
                    Utils.ScreenCapture.DrawToBitmap(mOBBovineTable, bmap, new Rectangle((bmap.Width - mOBBovineTable.Width) / 2, bmap.Height - mOBBovineTable.Height,
                        mOBBovineTable.Width, mOBBovineTable.Height));
                }
                // Draw OBOvineTable
                if ((mOBOvineTableExpand.Visible) && (mOBOvineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBOvineTable, bmap, new Rectangle((bmap.Width - mOBOvineTable.Width) / 2, bmap.Height - mOBOvineTable.Height,
                        mOBOvineTable.Width, mOBOvineTable.Height));
                }
                // Draw OBPorcineTable
                if ((mOBPorcineTableExpand.Visible) && (mOBPorcineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBPorcineTable, bmap, new Rectangle((bmap.Width - mOBPorcineTable.Width) / 2, bmap.Height - mOBPorcineTable.Height,
                        mOBPorcineTable.Width, mOBPorcineTable.Height));
                }
                // Draw OBEquineTable
                if ((mOBEquineTableExpand.Visible) && (mOBEquineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBEquineTable, bmap, new Rectangle((bmap.Width - mOBEquineTable.Width) / 2, bmap.Height - mOBEquineTable.Height,
                        mOBEquineTable.Width, mOBEquineTable.Height));
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                // Unfold mode captures only view 0 and the right panel, so the panel starts at x
                // equal to view 0's width.
                bmap = new Bitmap(mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);

                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(mUsImgVList[0].Width, 0, flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                // bmap2 is still sized from both image views here, although bmap holds only view 0
                // and the panel.
                bmap2 = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height);

                // Draw OBBovineTable
                if ((mOBBovineTableExpand.Visible) && (mOBBovineTable.Visible))
                {
                    // The OB tables here are centered on bmap, whose width covers view 0 plus the
                    // right panel. They are not centered on the image alone.
                    Utils.ScreenCapture.DrawToBitmap(mOBBovineTable, bmap, new Rectangle((bmap.Width - mOBBovineTable.Width) / 2, bmap.Height - mOBBovineTable.Height,
                        mOBBovineTable.Width, mOBBovineTable.Height));
                }
                // Draw OBOvineTable
                if ((mOBOvineTableExpand.Visible) && (mOBOvineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBOvineTable, bmap, new Rectangle((bmap.Width - mOBOvineTable.Width) / 2, bmap.Height - mOBOvineTable.Height,
                        mOBOvineTable.Width, mOBOvineTable.Height));
                }
                // Draw OBPorcineTable
                if ((mOBPorcineTableExpand.Visible) && (mOBPorcineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBPorcineTable, bmap, new Rectangle((bmap.Width - mOBPorcineTable.Width) / 2, bmap.Height - mOBPorcineTable.Height,
                        mOBPorcineTable.Width, mOBPorcineTable.Height));
                }
                // Draw OBEquineTable
                if ((mOBEquineTableExpand.Visible) && (mOBEquineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBEquineTable, bmap, new Rectangle((bmap.Width - mOBEquineTable.Width) / 2, bmap.Height - mOBEquineTable.Height,
                        mOBEquineTable.Width, mOBEquineTable.Height));
                }
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {
                // Bladder freeze uses the same three-part layout as dual mode: view 1, then view
                // 0, then the right panel. It draws no result tables.
                bmap = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);

                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[1], bmap, new Rectangle(0, 0, mUsImgVList[1].Width, mUsImgVList[1].Height));
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(mUsImgVList[1].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(mUsImgVList[1].Width + mUsImgVList[0].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                bmap2 = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                // EF freeze uses the dual layout, but draws the EF table before the right panel.
                // The panel therefore paints over any part of the table that reaches into its
                // region.
                bmap = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);

                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[1], bmap, new Rectangle(0, 0, mUsImgVList[1].Width, mUsImgVList[1].Height));
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(mUsImgVList[1].Width, 0, mUsImgVList[1].Width + mUsImgVList[0].Width,
                    mUsImgVList[0].Height));
                bmap2 = new Bitmap(mUsImgVList[1].Width + mUsImgVList[0].Width, mUsImgVList[0].Height);

                if ((mEFTableExpand.Visible) && (mEFTable.Visible))
                {
                    // The EF table is centered over twice view 0's width, meaning the two image
                    // views together. Example: view width 800 and table width 400 give x = (1600 -
                    // 400) / 2 = 600, with the bottom edge on the image's bottom.
                    Utils.ScreenCapture.DrawToBitmap(mEFTable, bmap, new Rectangle((mUsImgVList[0].Width * 2 - mEFTable.Width) / 2,
                        mUsImgVList[0].Height - mEFTable.Height, mEFTable.Width, mEFTable.Height));
                }
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(mUsImgVList[1].Width + mUsImgVList[0].Width, 0,
                    mUsImgVList[1].Width + mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));
            }
            else if ((LibManager.libGetMode() == EnumMode.MODE_B) || (LibManager.libGetMode() == EnumMode.MODE_C) || (LibManager.libGetMode() == EnumMode.MODE_PD))
            {
                // Single-screen B, color and power Doppler: view 0 followed by the right panel.
                // Only this branch also fills bmap2, with the image background drawn without its
                // overlay.
                bmap = new Bitmap(mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, mUsImgVList[0].Height);
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(mUsImgVList[0].Width, 0, flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

                // bmap2 matches view 0's size exactly, so it holds just the ultrasound image
                // without the side panel.
                bmap2 = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
                // Disable drawing of the overlay image on the screenshot.
                mUsImgVList[0].SkipOverlayForScreenshot = true;

                // Remembers whether the center line was on, so it is turned back on only if it was
                // visible before the capture.
                bool disableCenterLine = false;
                // Turning the line off requires updating the flag, applying it with
                // CenterLineStatus, and invalidating the full image so it repaints without the
                // line.
                if (mUsImgVList[0].isCenterLineOn)
                {
                    disableCenterLine = mUsImgVList[0].isCenterLineOn;
                    mUsImgVList[0].isCenterLineOn = false;
                    mUsImgVList[0].CenterLineStatus(mUsImgVList[0].isCenterLineOn);
                    mUsImgVList[0].mUsImageFull.us_image_full.Invalidate();
                }

                // Draws only the background picture box into bmap2. This happens while the overlay
                // is skipped and the center line is off, so bmap2 shows just the image.
                mUsImgVList[0].mUsImageFull.pictureBox_object_bg.DrawToBitmap(bmap2, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));

                // Enable drawing to not impact existing functions.
                mUsImgVList[0].SkipOverlayForScreenshot = false;

                // Restores the center line to how it was, with the same three steps used to turn
                // it off.
                if (disableCenterLine)
                {
                    mUsImgVList[0].isCenterLineOn = true;
                    mUsImgVList[0].CenterLineStatus(mUsImgVList[0].isCenterLineOn);
                    mUsImgVList[0].mUsImageFull.us_image_full.Invalidate();
                }

                // Draw OBMidLate Table
                if (mOBMidLateTableExpand.Visible)
                {
                    // Before capture, the table's layout is rebuilt with the B-mode button's font
                    // and the screen DPI factor, whenever its expand control is visible. The table
                    // itself is drawn only if it is also visible.
                    mOBMidLateTable.InitialLayout(button_B.Font,
                        Ultrasound.Tools.ScrScaleFactor.GetScrDPIFactor());
                    // The table is centered over view 0 alone and bottom-aligned. Example: view
                    // width 800 and table width 300 give x = 250.
                    if (mOBMidLateTable.Visible)
                    {
                        Utils.ScreenCapture.DrawToBitmap(mOBMidLateTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBMidLateTable.Width) / 2,
                            mUsImgVList[0].Height - mOBMidLateTable.Height, mOBMidLateTable.Width, mOBMidLateTable.Height));
                    }
                }
                // Draw OBEarly Table
                if (mOBEarlyTableExpand.Visible)
                {
                    mOBEarlyTable.InitialLayout(button_B.Font,
                        Ultrasound.Tools.ScrScaleFactor.GetScrDPIFactor());
                    if (mOBEarlyTable.Visible)
                    {
                        Utils.ScreenCapture.DrawToBitmap(mOBEarlyTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBEarlyTable.Width) / 2,
                            mUsImgVList[0].Height - mOBEarlyTable.Height, mOBEarlyTable.Width, mOBEarlyTable.Height));
                    }
                }
                // Draw OBCanine Table
                if (mOBCanineTableExpand.Visible)
                {
                    mOBCanineTable.InitialLayout(button_B.Font,
                        Ultrasound.Tools.ScrScaleFactor.GetScrDPIFactor());
                    if (mOBCanineTable.Visible)
                    {
                        Utils.ScreenCapture.DrawToBitmap(mOBCanineTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBCanineTable.Width) / 2,
                            mUsImgVList[0].Height - mOBCanineTable.Height, mOBCanineTable.Width, mOBCanineTable.Height));
                    }
                }
                // Draw OBFeline Table
                if (mOBFelineTableExpand.Visible)
                {
                    mOBFelineTable.InitialLayout(button_B.Font,
                        Ultrasound.Tools.ScrScaleFactor.GetScrDPIFactor());
                    if (mOBFelineTable.Visible)
                    {
                        Utils.ScreenCapture.DrawToBitmap(mOBFelineTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBFelineTable.Width) / 2,
                            mUsImgVList[0].Height - mOBFelineTable.Height, mOBFelineTable.Width, mOBFelineTable.Height));
                    }
                }
                // Draw OBBovineTable
                if ((mOBBovineTableExpand.Visible) && (mOBBovineTable.Visible))
                {
                    // Livestock tables skip the layout rebuild and need both the expand control
                    // and the table to be visible.
                    Utils.ScreenCapture.DrawToBitmap(mOBBovineTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBBovineTable.Width) / 2,
                        mUsImgVList[0].Height - mOBBovineTable.Height, mOBBovineTable.Width, mOBBovineTable.Height));
                }
                // Draw OBOvineTable
                if ((mOBOvineTableExpand.Visible) && (mOBOvineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBOvineTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBOvineTable.Width) / 2,
                        mUsImgVList[0].Height - mOBOvineTable.Height, mOBOvineTable.Width, mOBOvineTable.Height));
                }
                // Draw OBPorcineTable
                if ((mOBPorcineTableExpand.Visible) && (mOBPorcineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBPorcineTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBPorcineTable.Width) / 2,
                        mUsImgVList[0].Height - mOBPorcineTable.Height, mOBPorcineTable.Width, mOBPorcineTable.Height));
                }
                // Draw OBEquineTable
                if ((mOBEquineTableExpand.Visible) && (mOBEquineTable.Visible))
                {
                    Utils.ScreenCapture.DrawToBitmap(mOBEquineTable, bmap, new Rectangle((mUsImgVList[0].Width - mOBEquineTable.Width) / 2,
                        mUsImgVList[0].Height - mOBEquineTable.Height, mOBEquineTable.Width, mOBEquineTable.Height));
                }
            }
            else
            {
                // Remaining modes (M, PW and others) stack a second view under view 0. The bitmap
                // height therefore comes from the right panel, not from view 0.
                bmap = new Bitmap(mUsImgVList[0].Width + flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height);

                bmap2 = new Bitmap(mUsImgVList[0].Width, flowLayoutPanel_Right_Panel.Height);

                // M mode puts view 4 under view 0. Every other mode that reaches this branch puts
                // view 5 there instead, at y equal to view 0's height.
                if (LibManager.libGetMode() == EnumMode.MODE_M)
                {
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[4], bmap, new Rectangle(0, mUsImgVList[0].Height, mUsImgVList[4].Width, mUsImgVList[4].Height));
                    if (mVentricleMeasureTable.Visible)
                    {
                        // The ventricle table is drawn at the top-right corner of view 0 when it
                        // is visible. Its x position is view 0's width minus the table's width.
                        Utils.ScreenCapture.DrawToBitmap(mVentricleMeasureTable, bmap, new Rectangle(mUsImgVList[0].Width - mVentricleMeasureTable.Width, 0,
                            mVentricleMeasureTable.Width, mVentricleMeasureTable.Height));
                    }
                }
                else
                {
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], bmap, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                    Utils.ScreenCapture.DrawToBitmap(mUsImgVList[5], bmap, new Rectangle(0, mUsImgVList[0].Height, mUsImgVList[5].Width, mUsImgVList[5].Height));
                }
                // The right panel goes to the right of the image column in both sub-cases, and it
                // is drawn last.
                Utils.ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(mUsImgVList[0].Width, 0,
                    flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));

            }

            // The destination comes from the current patient record kept on DeviceConnActivity.
            // Its fields are read directly, with no null checks here.
            PatientModel pm = DeviceConnActivity.curPM;
            // The folder name joins MRN, last, first and middle name with underscores and ends
            // with a backslash. Example: MRN 123 with last A, first B and empty middle gives
            // "123_A_B_\".
            string pm_folder_name = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + @"\";

            string outputPath = DeviceConnActivity.DBDestDir + "\\" + pm_folder_name;
            // Create the directory
            try
            {
                // CreateDirectory does nothing if the folder already exists, and it also creates
                // any missing parent folders.
                System.IO.Directory.CreateDirectory(outputPath);
                Console.WriteLine("Folder created successfully.");
            }
            catch (Exception ex)
            {
                // A failure to create the folder is only logged, and the save below is still
                // attempted with the same path.
                Console.WriteLine("An error occurred: " + ex.Message);
            }

            // Passes the composite and image-only bitmaps to saveImage in bmp format. The first
            // argument is false.
            saveImage(false, outputPath, bmap, bmap2, "bmp");

            // Icons are restored according to LibManager.GetMode. The capture above used
            // libGetMode.
            if (LibManager.GetMode() == EnumMode.MODE_B)
            {
                // In B mode the split-screen icon stays hidden while the B dual-mode parameter is
                // 1 or more, and is shown again otherwise.
                if (LibManager.libDalvovikGetParam(0, EnumDalvovikParam.PARAM_ID_B_DUAL_MODE) >= 1)
                {
                    pictureBox_split_screen.Visible = false;
                }
                else
                {
                    pictureBox_split_screen.Visible = true;
                }
                panel_zoom.Visible = true;
                pictureBox_CenterLine.Visible = true;

                // Bladder single, bladder dual and EF freeze screens always end with the
                // split-screen icon hidden, whatever the dual-mode parameter is.
                if ((mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE) ||
                    (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL) ||
                    (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE))
                {
                    pictureBox_split_screen.Visible = false;
                }
            }
            else if (LibManager.GetMode() == EnumMode.MODE_M)
            {
                pictureBox_CenterLine.Visible = true;
            }
            else if (LibManager.GetMode() == EnumMode.MODE_C)
            {
                panel_zoom.Visible = true;
                pictureBox_CenterLine.Visible = true;
                pictureBox_split_screen.Visible = true;
            }
            else if (LibManager.GetMode() == EnumMode.MODE_PW)
            {
                // In PW mode only the auto-measure result labels are made visible again, and only
                // when auto measurement is on. Other icons hidden above stay hidden in this mode.
                if (bAutoMeasurePWmode)
                {
                    label_RP_HR.Visible = true;
                    label_RP_PSV.Visible = true;
                    label_RP_EDV.Visible = true;
                    label_RP_PI.Visible = true;
                    label_RP_RI.Visible = true;
                    label_RP_VTI.Visible = true;
                    label_RP_TAV_MAX.Visible = true;
                    label_RP_SB.Visible = true;
                    label_RP_SD.Visible = true;
                    label_RP_ACCL.Visible = true;
                    label_RP_ACCT.Visible = true;
                }
            }
            else if (LibManager.GetMode() == EnumMode.MODE_PD)
            {
                panel_zoom.Visible = true;
                pictureBox_CenterLine.Visible = true;
            }

            // The frame is redrawn with the display flags for every mode except M and PW, which
            // keep the frame drawn for the capture.
            if ((LibManager.GetMode() != EnumMode.MODE_M) && (LibManager.GetMode() != EnumMode.MODE_PW))
            {
                CineBufShowUltrasoundImage(mUsImgVList[0].GetCurrCinbufferIndex(), true, false, false, -1);
            }
        }

        /// <summary>
        /// Starts a meeting client with the meeting ID and password stored in the user settings
        /// XML. It does nothing while a video is being recorded.
        /// </summary>
        void FreezeLeftView_ConferenceClick(object sender, EventArgs e)
        {
            if (this.isMakingVideo)
            {
                return;
            }

            // Both settings default to a single space when missing. A space is not an empty
            // string, so LaunchZoomPreferApp still appends it, escaped, as the pwd value.
            string conference_id = SharedPreferences.prefs.ReadXML("SETTINGS_FREEZE_CONFERENCE_ID", " ",
                SharedPreferences.prefs.GetUserSetXmlPath());
            string conference_password = SharedPreferences.prefs.ReadXML("SETTINGS_FREEZE_CONFERENCE_PASSWORD", " ",
                SharedPreferences.prefs.GetUserSetXmlPath());
            // No display name is passed, so the uname parameter is never added from this call.
            LaunchZoomPreferApp(conference_id, conference_password);
        }

            /// <summary>
            /// Builds a meeting-join URI with each value URL-escaped. If a handler for the zoommtg
            /// scheme is registered, the URI is opened through it. Otherwise the client executable
            /// is searched for in three fixed locations and started with the URI. If neither works,
            /// a toast is shown.
            /// </summary>
            private void LaunchZoomPreferApp(string meetingId, string passcode = null, string displayName = null)
    {
        // Build the zoommtg:// URI
        string zoomUri = $"zoommtg://zoom.us/join?action=join&confno={Uri.EscapeDataString(meetingId)}";
        // Passcode and display name are added only when they are non-null and non-empty. The
        // meeting ID is always included.
        if (!string.IsNullOrEmpty(passcode))
            zoomUri += $"&pwd={Uri.EscapeDataString(passcode)}";
        // Example: meeting ID "12 3" with no passcode or name gives "...confno=12%203" and nothing
        // more.
        if (!string.IsNullOrEmpty(displayName))
            zoomUri += $"&uname={Uri.EscapeDataString(displayName)}";

        // SAFELY check for registered protocol
        if (IsProtocolRegistered("zoommtg"))
        {
            TryOpenUri(zoomUri);
            return;
        }

        // Search known install locations
        string[] candidatePaths = new[]
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Zoom\bin\Zoom.exe"),
            @"C:\Program Files\Zoom\bin\Zoom.exe",
            @"C:\Program Files (x86)\Zoom\bin\Zoom.exe"
        };

        // Candidates are tried in order: the per-user roaming install, then Program Files, then
        // Program Files (x86). The first one that exists and starts ends the search.
        foreach (var exe in candidatePaths)
        {
            // A missing file moves on to the next candidate without trying to start it.
            if (File.Exists(exe))
            {
                try
                {
                    // IMPORTANT: Use ProcessStartInfo + UseShellExecute = true
                    var psi = new ProcessStartInfo
                    {
                        FileName = exe,
                        Arguments = $"--url=\"{zoomUri}\"",
                        UseShellExecute = true  // Allows ShellExecute: invoke registered shell handler or default app
                    };
                    // The URI is passed in quotes after --url, so the query-string ampersands stay
                    // part of a single argument.
                    Process.Start(psi);
                }
                catch
                {
                    // very unlikely, but just in case
                    continue;
                }
                // Reached only when Process.Start did not throw. A failed start has already gone
                // to the next candidate through continue.
                return; // exit loop after trying
            }
        }

        // failed if not found
        this.AddToastLabel("The conference APP not found.");
    }

    // Minimal, surgical IsProtocolRegistered: checks the registry for a URL handler.
    // No async or COM - purely registry read.
    private bool IsProtocolRegistered(string scheme)
    {
        // Returns true when the scheme key exists under either HKCU Software\Classes or HKCR. It
        // only checks that the key exists, not that a command is registered under it.
        try
        {
            // First check HKCU (per-user), then HKCR
            using (var userKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + scheme))
            using (var classesKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(scheme))
            {
                // A using block accepts a null key, so a missing key needs no extra check before
                // disposal. Both keys are closed when the block exits.
                return userKey != null || classesKey != null;
            }
        }
        catch (Exception)
        {
            // Just in case of weird ACLs or locked registry keys
            return false;
        }
    }

    /// <summary>
    /// Opens a URI through the shell, so Windows picks the handler registered for its scheme. If
    /// that start throws, the service's web page is opened in the default browser instead.
    /// </summary>
    private void TryOpenUri(string uri)
    {
        try
        {
            // UseShellExecute must be true for a URI to be opened. With false, Process.Start would
            // try to run the text as an executable file.
            var psi = new ProcessStartInfo
            {
                FileName = uri,
                UseShellExecute = true // Lets Windows handle 'zoommtg' as URL protocol
            };
            Process.Start(psi);
        }
        catch (Exception)
        {
            // If the OS can't find a handler, fall back to the browser
            Process.Start(new ProcessStartInfo { FileName = "https://zoom.us", UseShellExecute = true });
        }
    }

        /// <summary>
        /// Opens the general measurement window. It is guarded by isGeneral, so repeated clicks do
        /// nothing until that flag is cleared again.
        /// </summary>
        private void MeasureViewGeneral_Click()
        {
            if (isGeneral)
            {
                return;
            }
            // The flag is set before the window is started, so a second click during startup
            // returns at the guard.
            isGeneral = true;
            // Starts the window in plain MEASURE mode and passes the text currently shown on the
            // preset-name item's label.
            StartMeasureWindowView(AppConstant.MeasureType.MEASURE, mMeasureWindowView.measureViewItem_PresetName.label_measure_item.Text);
        }
}
}
