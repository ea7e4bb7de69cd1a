/*
 * Lays out the ultrasound image views for the current screen mode and routes the one shared zoom
 * trackbar, and image mouse-up events, to the views that are showing. ResetUsImage sizes and
 * places entries of mUsImgVList in the area right of panel_Modes and left of
 * flowLayoutPanel_Right_Panel. It runs InitZoomSetting on the matching mZoomList entry, copies the
 * scaled image rectangle that call produced into the view's inner image, and passes it to
 * SetInitialUsImageFullInfo. The two lists are used in parallel: view i always goes with zoom i.
 * Every handler feeds view 0, and feeds view 1 too unless the mode shows only one main view.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using AForge.Video;
using AForge.Video.DirectShow;
using Microsoft.Win32;
using Accord.Video.FFMPEG;

using Ultrasound.CustomView;
using Ultrasound.Utils;

using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Font = System.Drawing.Font;


using Newtonsoft.Json;
using static Ultrasound.Listener;
using System.Drawing.Printing;

using static Ultrasound.MainActivity2;
using static Ultrasound.UsImageView;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        #region 화면 초기화 별 Dual 관련 초기화 진행
        /// <summary>
        /// isResetAllZoom resets only zoom entries 0 and 1, before any layout. isResetROI reaches
        /// only view 0's SetInitialUsImageFullInfo call; views 1, 4 and 5 always get false. Each
        /// mode branch recomputes positions from the form's current Width and Height, so the method
        /// can be called again after a resize or a mode switch.
        /// </summary>
        private void ResetUsImage(bool isResetAllZoom, bool isResetROI)
        {
            // Hidden on every call, even when mUIFeature is null and the method returns early.
            CSBar.Visible = false;
            if (isResetAllZoom)
            {
                // This reset comes before the null check, so zoom state is cleared even when no
                // layout follows.
                mZoomList[0].ResetAll();
                mZoomList[1].ResetAll();
            }

            // With no UI feature there is no screen mode to lay out. The later mUIFeature! uses
            // depend on this early return.
            if (mUIFeature == null)
            {
                return;
            }

            // x and y are scratch values, reused for outer view positions and for the inner
            // image's origin inside its view.
            int x = 0;
            int y = 0;
            // Single and bladder single share one full-width layout with a single main view, view
            // 0.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE || mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
            {
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                mUsImgVList[0].Location = new Point(x, y);
                // Available area is the form minus the mode panel on the left, the right panel,
                // the top bar and the taskbar. Example: Width 1920, panel_Modes 200, right panel
                // 300 gives 1420; Height 1080, top bar 60, taskbarHeight 40 gives 980.
                mUsImgVList[0].Size = new Size(Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width, Height - panel_top_bar.Height - taskbarHeight);

                // On the first run the zoom is fitted to the just-computed view size and the live
                // display buffer size.
                if (mZoomList[0].bInitial_flag == false)
                {
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);

                    // In M and PW modes view 0 takes the upper half, so InitZoomSetting runs again
                    // on the halved height. Example: nInitial_BG_height 980 gives 490, and view 4
                    // or 5 then starts 490 pixels lower.
                    if (LibManager.libGetMode() == EnumMode.MODE_M || LibManager.libGetMode() == EnumMode.MODE_PW)
                    {
                        mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height / 2;
                        mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    }
                }
                else
                {
                    // Once the zoom has been set up, the height just computed is replaced by the
                    // stored nInitial_BG_height (halved again for M and PW), and the zoom is
                    // fitted once more to that height.
                    if (LibManager.libGetMode() == EnumMode.MODE_M || LibManager.libGetMode() == EnumMode.MODE_PW)
                    {
                        mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height / 2;
                        mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    }
                    else
                    {
                        mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height;
                        mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    }
                }

                // These fields are filled by InitZoomSetting, so this copy must come after it. It
                // sets the inner image's scaled size and offset inside view 0.
                mUsImgVList[0].GetUsImage().Size = new Size(mZoomList[0].nInitial_scaled_src_img_width, mZoomList[0].nInitial_scaled_src_img_height);
                mUsImgVList[0].GetUsImage().Left = mZoomList[0].nInitial_scaled_src_img_x;
                mUsImgVList[0].GetUsImage().Top = mZoomList[0].nInitial_scaled_src_img_y;

                // The zoom was re-fitted, so the shared trackbar goes back to its zero position to
                // match.
                trackBar_zoom.Value = 0;

                mUsImgVList[0].DrawRuler(mUIFeature!);
                // Gives the view its index, outer size, inner image size, zoom object, the
                // caller's ROI flag and the mirror setting. The sizes read here are the ones just
                // set.
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());

                // In M mode view 4 is stacked directly under view 0 with the same size. Its zoom
                // entry is passed without being re-initialised here, and its ROI is never reset.
                if (LibManager.libGetMode() == EnumMode.MODE_M)
                {
                    mUsImgVList[4].DrawRuler(mUIFeature!);
                    mUsImgVList[4].Location = new Point(mUsImgVList[0].Location.X, mUsImgVList[0].Location.Y + mUsImgVList[0].Height);
                    mUsImgVList[4].Size = new Size(mUsImgVList[0].Width, mUsImgVList[0].Height);

                    mUsImgVList[4].SetInitialUsImageFullInfo(4, mUsImgVList[4].Width, mUsImgVList[4].Height, mUsImgVList[4].GetUsImage().Width, mUsImgVList[4].GetUsImage().Height, mZoomList[4], false, LibManager.GetMirrorBmode2());
                }
                // PW mode does the same with view 5 and mZoomList[5].
                if (LibManager.libGetMode() == EnumMode.MODE_PW)
                {
                    mUsImgVList[5].DrawRuler(mUIFeature!);
                    mUsImgVList[5].Location = new Point(mUsImgVList[0].Location.X, mUsImgVList[0].Location.Y + mUsImgVList[0].Height);
                    mUsImgVList[5].Size = new Size(mUsImgVList[0].Width, mUsImgVList[0].Height);

                    mUsImgVList[5].SetInitialUsImageFullInfo(5, mUsImgVList[5].Width, mUsImgVList[5].Height, mUsImgVList[5].GetUsImage().Width, mUsImgVList[5].GetUsImage().Height, mZoomList[5], false, LibManager.GetMirrorBmode2());
                }
                // With one main view the left measure panel is hidden, and the measure button uses
                // the single-view icon.
                mFreezeLeftView.panel_measure_left.Visible = false;
                // The relative path is resolved against the process's current directory.
                // Image.FromFile throws if the file is missing.
                mFreezeLeftView.pictureBox_measure.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Lelmeasure57.png");
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
            {
                /*************************/
                /*왼쪽 프리즈 , 통상 이미지*/
                /*************************/
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                // Dual mode: view 1 is the left half and view 0 the right half, both at full
                // available height.
                mUsImgVList[1].Location = new Point(x, y);
                // Integer division drops an odd pixel. Example: 1420 / 2 = 710 per view, and 1421
                // also gives 710.
                mUsImgVList[1].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                x = 0;
                y = 0;
                // The inner image first fills the view from its top-left corner. The zoomed
                // rectangle set further down replaces this size and offset.
                mUsImgVList[1].GetUsImage().Location = new Point(x, y);
                mUsImgVList[1].GetUsImage().Width = mUsImgVList[1].Width;
                mUsImgVList[1].GetUsImage().Height = mUsImgVList[1].Height;

               
                //trackBar에 적용하기 위한 코드
                if (mZoomList[1].bInitial_flag == false)
                {
                    // First run: fit to the live display buffer.
                    mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    // Already initialised: the view height is taken from the stored value before
                    // re-fitting.
                    mUsImgVList[1].Height = mZoomList[1].nInitial_BG_height;

                    // Picks the source size for the left view's zoom. An imported image's size
                    // comes from its JSON file, a copied image uses the buffer size saved at copy
                    // time, and otherwise the live buffer is used.
                    if (UsImageView.isLoadedToSplit2Screen == true)
                    {

                        // The JSON path is derived from the image path. Example:
                        // "...\DualScreenImportImage\a.png" becomes
                        // "...\DualScreenImportImageData\a.json". String.Replace changes every
                        // occurrence, including any inside the file name.
                        string strImportImageData = strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageData");
                        string strImportImageDataJson = strImportImageData.Replace(".png", ".json");
                        // Width and height are read with index 0 from that file and cast to int
                        // before use.
                        int nImportedImageWidth = (int)LibManager.libDalvovikGetParamFromJsonFile(strImportImageDataJson, 0, itemDualScreenImportImageDataInfo.dualscreenwidth_DION_sCommon_iReserved_293);
                        int nImportedImageHeight = (int)LibManager.libDalvovikGetParamFromJsonFile(strImportImageDataJson, 0, itemDualScreenImportImageDataInfo.dualscreenheight_DION_sCommon_iReserved_294);

                        // Debug.WriteLine output is compiled only into builds with DEBUG defined,
                        // so these lines cost nothing in release builds.
                        Debug.WriteLine("[ResetUsImage] Load / Loaded Import Bitmap Size: " + nImportedImageWidth + ", " + nImportedImageHeight);
                        Debug.WriteLine("[ResetUsImage] Load / nDisplayBufferWidth_tmp: " + nDisplayBufferWidth_tmp + ", nDisplayBufferHeight_tmp: " + nDisplayBufferHeight_tmp);

                        // The left view is fitted to the imported image's own size, not to the
                        // live buffer.
                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nImportedImageWidth, nImportedImageHeight);
                    }
                    else if (UsImageView.isCopiedToSplit2Screen == true)
                    {
                        // A copied image keeps the buffer size saved in the _DualScrCopy fields,
                        // so its zoom matches the frame that was copied.
                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp_DualScrCopy, nDisplayBufferHeight_tmp_DualScrCopy);
                    }
                    else
                    {
                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    }

                    // The zoom controls are shown only on this already-initialised path. The
                    // first-run path leaves their visibility as it was.
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                // Applies the zoom result to the left view's inner image, as for view 0.
                mUsImgVList[1].GetUsImage().Size = new Size(mZoomList[1].nInitial_scaled_src_img_width, mZoomList[1].nInitial_scaled_src_img_height);
                mUsImgVList[1].GetUsImage().Left = mZoomList[1].nInitial_scaled_src_img_x;
                mUsImgVList[1].GetUsImage().Top = mZoomList[1].nInitial_scaled_src_img_y;


                // Left view: ROI reset is always false here, whatever the caller passed.
                mUsImgVList[1].SetInitialUsImageFullInfo(1, mUsImgVList[1].Width, mUsImgVList[1].Height, mUsImgVList[1].GetUsImage().Width, mUsImgVList[1].GetUsImage().Height, mZoomList[1], false, LibManager.GetMirrorBmode2());
                mUsImgVList[1].DrawRuler(mUIFeature!);

                /************************************/
                /*오른쪽 액티브 , Dual 복사된 이미지*/
                /************************************/
                x = panel_Modes.Width + mUsImgVList[1].Width;
                y = panel_Modes.Location.Y;
                // The right view starts right after the left one. It uses view 1's Width, which
                // changing view 1's height above did not alter.
                mUsImgVList[0].Location = new Point(x, y);
                mUsImgVList[0].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                //trackBar에 적용하기 위한 코드
                if (mZoomList[0].bInitial_flag == false)
                {        
                    // First run for the right view: fit to the live buffer.
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    // The right view always uses the live buffer size. The import and copy cases
                    // apply only to the left view.
                    mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height;


                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    // Shown again here, so the controls appear if either view was already
                    // initialised.
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[0].GetUsImage().Size = new Size(mZoomList[0].nInitial_scaled_src_img_width, mZoomList[0].nInitial_scaled_src_img_height);
                mUsImgVList[0].GetUsImage().Left = mZoomList[0].nInitial_scaled_src_img_x;
                mUsImgVList[0].GetUsImage().Top = mZoomList[0].nInitial_scaled_src_img_y;

                // Reset after both views are re-fitted, since one trackbar drives both.
                trackBar_zoom.Value = 0;
                // Only the right, active view receives the caller's isResetROI.
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());
                mUsImgVList[0].DrawRuler(mUIFeature!);
                // Two views mean separate left and right measure buttons, each given its own icon.
                mFreezeLeftView.panel_measure_left.Visible = true;

                mFreezeLeftView.pictureBox_measure_left.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\icon_measure_l_btn.png");
                mFreezeLeftView.pictureBox_measure.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\icon_measure_r_btn.png");
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                // Dual unfold uses the full-width single layout for view 0 only, with no M/PW
                // halving.
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                mUsImgVList[0].Location = new Point(x, y);
                mUsImgVList[0].Size = new Size(Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width, Height - panel_top_bar.Height - taskbarHeight);

                if (mZoomList[0].bInitial_flag == false)
                {
                    // First run: fit to the live buffer at the full computed size.
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    // Later runs take the stored height and fit again to the live buffer.
                    mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height;
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }

                mUsImgVList[0].GetUsImage().Size = new Size(mZoomList[0].nInitial_scaled_src_img_width, mZoomList[0].nInitial_scaled_src_img_height);
                mUsImgVList[0].GetUsImage().Left = mZoomList[0].nInitial_scaled_src_img_x;
                mUsImgVList[0].GetUsImage().Top = mZoomList[0].nInitial_scaled_src_img_y;

                trackBar_zoom.Value = 0;
                mUsImgVList[0].DrawRuler(mUIFeature!);
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());

                // Same single-view measure panel state and icon as single mode.
                mFreezeLeftView.panel_measure_left.Visible = false;
                mFreezeLeftView.pictureBox_measure.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Lelmeasure57.png");
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_QUARTER)
            {
                /************************/
                /*왼쪽 첫번 째  , 액티브*/
                /************************/
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                // Quarter mode is a 2x2 grid: view 1 top-left, view 0 top-right, view 2
                // bottom-left, view 3 bottom-right.
                mUsImgVList[1].Location = new Point(x, y);
                // Each cell is half the width and half the height. Example: 1420 x 980 gives 710 x
                // 490 cells.
                mUsImgVList[1].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, (Height - panel_top_bar.Height - taskbarHeight) / 2);

                x = 0;
                y = 0;
                // No InitZoomSetting runs in this mode, so each inner image is set to fill its
                // cell exactly.
                mUsImgVList[1].GetUsImage().Location = new Point(x, y);
                mUsImgVList[1].GetUsImage().Width = mUsImgVList[1].Width;
                mUsImgVList[1].GetUsImage().Height = mUsImgVList[1].Height;

                /************************/
                /*왼쪽 두번 째  , 액티브*/
                /************************/
                x = panel_Modes.Width + mUsImgVList[1].Width;
                // Same row as view 1, directly to its right.
                y = mUsImgVList[1].Location.Y;
                mUsImgVList[0].Location = new Point(x, y);
                mUsImgVList[0].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, (Height - panel_top_bar.Height - taskbarHeight) / 2);

                x = 0;
                y = 0;
                mUsImgVList[0].GetUsImage().Location = new Point(x, y);
                mUsImgVList[0].GetUsImage().Width = mUsImgVList[0].Width;
                mUsImgVList[0].GetUsImage().Height = mUsImgVList[0].Height;
  
                // View 0 is the only one of the four given SetInitialUsImageFullInfo here; views 1
                // to 3 are only placed and sized.
                trackBar_zoom.Value = 0;
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());

                /************************/
                /*오른쪽 첫번 째 , 테스트 액티브*/
                /************************/
                x = panel_Modes.Width;
                // The second row starts where view 1 ends.
                y = mUsImgVList[1].Location.Y + mUsImgVList[1].Height;
                mUsImgVList[2].Location = new Point(x, y);
                mUsImgVList[2].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, (Height - panel_top_bar.Height - taskbarHeight) / 2);

                x = 0;
                y = 0;
                mUsImgVList[2].GetUsImage().Location = new Point(x, y);
                mUsImgVList[2].GetUsImage().Width = mUsImgVList[2].Width;
                mUsImgVList[2].GetUsImage().Height = mUsImgVList[2].Height;

                /************************/
                /*오른쪽 두번 째 , 테스트 액티브*/
                /************************/
                x = panel_Modes.Width + mUsImgVList[2].Width;
                // Same row as view 2, directly to its right.
                y = mUsImgVList[2].Location.Y;
                mUsImgVList[3].Location = new Point(x, y);
                mUsImgVList[3].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, (Height - panel_top_bar.Height - taskbarHeight) / 2);

                x = 0;
                y = 0;
                mUsImgVList[3].GetUsImage().Location = new Point(x, y);
                mUsImgVList[3].GetUsImage().Width = mUsImgVList[3].Width;
                mUsImgVList[3].GetUsImage().Height = mUsImgVList[3].Height;
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
            {
                
                /*************************/
                /*왼쪽 프리즈 , 통상 이미지*/
                /*************************/
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                // Bladder dual: same left/right split as dual mode, with view 1 on the left and
                // view 0 on the right.
                mUsImgVList[1].Location = new Point(x, y);
                mUsImgVList[1].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                x = 0;
                y = 0;
                mUsImgVList[1].GetUsImage().Location = new Point(x, y);
                mUsImgVList[1].GetUsImage().Width = mUsImgVList[1].Width;
                mUsImgVList[1].GetUsImage().Height = mUsImgVList[1].Height;

                // The left view can be fitted to an imported image, as in dual mode, but there is
                // no copied-image case here.
                if (mZoomList[1].bInitial_flag == false)
                {
                    mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    mUsImgVList[1].Height = mZoomList[1].nInitial_BG_height;

                    if (UsImageView.isLoadedToSplit2Screen == true)
                    {

                        // The same path derivation as in dual mode: the image path becomes the
                        // JSON path it reads.
                        string strImportImageData = strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageData");
                        string strImportImageDataJson = strImportImageData.Replace(".png", ".json");
                        int nImportedImageWidth = (int)LibManager.libDalvovikGetParamFromJsonFile(strImportImageDataJson, 0, itemDualScreenImportImageDataInfo.dualscreenwidth_DION_sCommon_iReserved_293);
                        int nImportedImageHeight = (int)LibManager.libDalvovikGetParamFromJsonFile(strImportImageDataJson, 0, itemDualScreenImportImageDataInfo.dualscreenheight_DION_sCommon_iReserved_294);

                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nImportedImageWidth, nImportedImageHeight);
                    }
                    else
                    {
                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    }
                    // The controls are shown when the left view was already initialised.
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[1].GetUsImage().Size = new Size(mZoomList[1].nInitial_scaled_src_img_width, mZoomList[1].nInitial_scaled_src_img_height);
                mUsImgVList[1].GetUsImage().Left = mZoomList[1].nInitial_scaled_src_img_x;
                mUsImgVList[1].GetUsImage().Top = mZoomList[1].nInitial_scaled_src_img_y;
                // Left view: ROI is not reset.
                mUsImgVList[1].SetInitialUsImageFullInfo(1, mUsImgVList[1].Width, mUsImgVList[1].Height, mUsImgVList[1].GetUsImage().Width, mUsImgVList[1].GetUsImage().Height, mZoomList[1], false, LibManager.GetMirrorBmode2());
                mUsImgVList[1].DrawRuler(mUIFeature!);
                /************************************/
                /*오른쪽 액티브 , Dual 복사된 이미지*/
                /************************************/
                x = panel_Modes.Width + mUsImgVList[1].Width;
                y = panel_Modes.Location.Y;
                // The right view is placed after the left one and fitted to the live buffer.
                mUsImgVList[0].Location = new Point(x, y);
                mUsImgVList[0].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                if (mZoomList[0].bInitial_flag == false)
                {
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height;
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    // The controls are also shown when the right view was already initialised.
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[0].GetUsImage().Size = new Size(mZoomList[0].nInitial_scaled_src_img_width, mZoomList[0].nInitial_scaled_src_img_height);
                mUsImgVList[0].GetUsImage().Left = mZoomList[0].nInitial_scaled_src_img_x;
                mUsImgVList[0].GetUsImage().Top = mZoomList[0].nInitial_scaled_src_img_y;

                trackBar_zoom.Value = 0;
                // The caller's ROI flag applies to the right, active view only.
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());
                mUsImgVList[0].DrawRuler(mUIFeature!);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
            {

                /*************************/
                /*왼쪽 프리즈 , 통상 이미지*/
                /*************************/
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                // Bladder freeze uses the same layout and zoom sources as bladder dual.
                mUsImgVList[1].Location = new Point(x, y);
                mUsImgVList[1].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                x = 0;
                y = 0;
                mUsImgVList[1].GetUsImage().Location = new Point(x, y);
                mUsImgVList[1].GetUsImage().Width = mUsImgVList[1].Width;
                mUsImgVList[1].GetUsImage().Height = mUsImgVList[1].Height;

                // The left view is fitted to an imported image's JSON size when one is loaded, and
                // otherwise to the live buffer.
                if (mZoomList[1].bInitial_flag == false)
                {
                    mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    mUsImgVList[1].Height = mZoomList[1].nInitial_BG_height;

                    if (UsImageView.isLoadedToSplit2Screen == true)
                    {

                        string strImportImageData = strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageData");
                        string strImportImageDataJson = strImportImageData.Replace(".png", ".json");
                        int nImportedImageWidth = (int)LibManager.libDalvovikGetParamFromJsonFile(strImportImageDataJson, 0, itemDualScreenImportImageDataInfo.dualscreenwidth_DION_sCommon_iReserved_293);
                        int nImportedImageHeight = (int)LibManager.libDalvovikGetParamFromJsonFile(strImportImageDataJson, 0, itemDualScreenImportImageDataInfo.dualscreenheight_DION_sCommon_iReserved_294);

                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nImportedImageWidth, nImportedImageHeight);
                    }
                    else
                    {
                        mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    }
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[1].GetUsImage().Size = new Size(mZoomList[1].nInitial_scaled_src_img_width, mZoomList[1].nInitial_scaled_src_img_height);
                mUsImgVList[1].GetUsImage().Left = mZoomList[1].nInitial_scaled_src_img_x;
                mUsImgVList[1].GetUsImage().Top = mZoomList[1].nInitial_scaled_src_img_y;


                // Left view: ROI is not reset, then its ruler is drawn.
                mUsImgVList[1].SetInitialUsImageFullInfo(1, mUsImgVList[1].Width, mUsImgVList[1].Height, mUsImgVList[1].GetUsImage().Width, mUsImgVList[1].GetUsImage().Height, mZoomList[1], false, LibManager.GetMirrorBmode2());
                mUsImgVList[1].DrawRuler(mUIFeature!);

                /************************************/
                /*오른쪽 액티브 , Dual 복사된 이미지*/
                /************************************/
                x = panel_Modes.Width + mUsImgVList[1].Width;
                y = panel_Modes.Location.Y;
                // The right view is placed next to the left one and fitted to the live buffer.
                mUsImgVList[0].Location = new Point(x, y);
                mUsImgVList[0].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                if (mZoomList[0].bInitial_flag == false)
                {
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height;
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[0].GetUsImage().Size = new Size(mZoomList[0].nInitial_scaled_src_img_width, mZoomList[0].nInitial_scaled_src_img_height);
                mUsImgVList[0].GetUsImage().Left = mZoomList[0].nInitial_scaled_src_img_x;
                mUsImgVList[0].GetUsImage().Top = mZoomList[0].nInitial_scaled_src_img_y;

                trackBar_zoom.Value = 0;
                // Only the right view takes the caller's ROI flag.
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());
                mUsImgVList[0].DrawRuler(mUIFeature!);
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {

                /*************************/
                /*왼쪽 프리즈 , 통상 이미지*/
                /*************************/
                x = panel_Modes.Width;
                y = panel_Modes.Location.Y;
                // EF freeze uses the dual split, but both views always fit to the live buffer;
                // there is no import or copy case.
                mUsImgVList[1].Location = new Point(x, y);
                mUsImgVList[1].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                x = 0;
                y = 0;
                mUsImgVList[1].GetUsImage().Location = new Point(x, y);
                mUsImgVList[1].GetUsImage().Width = mUsImgVList[1].Width;
                mUsImgVList[1].GetUsImage().Height = mUsImgVList[1].Height;

                if (mZoomList[1].bInitial_flag == false)
                {
                    mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    // Already initialised: stored height, re-fit, and show the zoom controls.
                    mUsImgVList[1].Height = mZoomList[1].nInitial_BG_height;
                    mZoomList[1].InitZoomSetting(mUsImgVList[1].Width, mUsImgVList[1].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[1].GetUsImage().Size = new Size(mZoomList[1].nInitial_scaled_src_img_width, mZoomList[1].nInitial_scaled_src_img_height);
                mUsImgVList[1].GetUsImage().Left = mZoomList[1].nInitial_scaled_src_img_x;
                mUsImgVList[1].GetUsImage().Top = mZoomList[1].nInitial_scaled_src_img_y;


                // Left view: ROI is not reset.
                mUsImgVList[1].SetInitialUsImageFullInfo(1, mUsImgVList[1].Width, mUsImgVList[1].Height, mUsImgVList[1].GetUsImage().Width, mUsImgVList[1].GetUsImage().Height, mZoomList[1], false, LibManager.GetMirrorBmode2());
                mUsImgVList[1].DrawRuler(mUIFeature!);

                /************************************/
                /*오른쪽 액티브 , Dual 복사된 이미지*/
                /************************************/
                x = panel_Modes.Width + mUsImgVList[1].Width;
                y = panel_Modes.Location.Y;
                mUsImgVList[0].Location = new Point(x, y);
                mUsImgVList[0].Size = new Size((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 2, Height - panel_top_bar.Height - taskbarHeight);

                if (mZoomList[0].bInitial_flag == false)
                {
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                }
                else
                {
                    // The same re-fit path for the right view.
                    mUsImgVList[0].Height = mZoomList[0].nInitial_BG_height;
                    mZoomList[0].InitZoomSetting(mUsImgVList[0].Width, mUsImgVList[0].Height, nDisplayBufferWidth_tmp, nDisplayBufferHeight_tmp);
                    trackBar_zoom.Visible = true;
                    pictureBox_zoom_in.Visible = true;
                    pictureBox_zoom_out.Visible = true;
                }

                mUsImgVList[0].GetUsImage().Size = new Size(mZoomList[0].nInitial_scaled_src_img_width, mZoomList[0].nInitial_scaled_src_img_height);
                mUsImgVList[0].GetUsImage().Left = mZoomList[0].nInitial_scaled_src_img_x;
                mUsImgVList[0].GetUsImage().Top = mZoomList[0].nInitial_scaled_src_img_y;

                trackBar_zoom.Value = 0;
                // The caller's ROI flag applies to view 0.
                mUsImgVList[0].SetInitialUsImageFullInfo(0, mUsImgVList[0].Width, mUsImgVList[0].Height, mUsImgVList[0].GetUsImage().Width, mUsImgVList[0].GetUsImage().Height, mZoomList[0], isResetROI, LibManager.GetMirrorBmode2());
                mUsImgVList[0].DrawRuler(mUIFeature!);
            }

            // Runs after every mode branch. In quarter mode this is the only ruler drawn, and in
            // most other modes view 0's ruler is drawn a second time.
            mUsImgVList[0].DrawRuler(mUIFeature!);
        }
        #endregion 화면 초기화 별 Dual 관련 초기화 진행

        #region 줌 관련 이벤트 메서드 - "TrackBar는 하나며, 공용으로 사용됨으로 각 각 객체별 처리가 필요함"
        /// <summary>
        /// The single trackbar acts on each visible main view through its own zoom object: view 0
        /// always, view 1 only in modes that show it.
        /// </summary>
        private void trackBar_zoom_MouseUp(object sender, MouseEventArgs e)
        {
            mUsImgVList[0].trackBar_zoom_MouseUp(mZoomList[0]);

            // Modes other than these three include view 1: dual, quarter, bladder dual, bladder
            // freeze and EF freeze.
            if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                mUsImgVList[1].trackBar_zoom_MouseUp(mZoomList[1]);
            }
        }

        /// <summary>
        /// Press events go to the same views as release events, so each view sees a matched down/up
        /// pair.
        /// </summary>
        private void trackBar_zoom_MouseDown(object sender, MouseEventArgs e)
        {
            mUsImgVList[0].trackBar_zoom_MouseDown(mZoomList[0]);

            if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                mUsImgVList[1].trackBar_zoom_MouseDown(mZoomList[1]);
            }
        }

        /// <summary>
        /// Keeps the shared zoom state in sync and passes the new value to each visible view.
        /// </summary>
        private void trackBar_zoom_Scroll(object sender, EventArgs e)
        {
            // Records that the zoom has gone above zero, so that the next return to zero can be
            // detected.
            if (trackBar_zoom.Value > 0)
            {
                isTrackBarZoomGreaterThanZero = true;
            }
            else if (trackBar_zoom.Value == 0 && isTrackBarZoomGreaterThanZero == true)
            {
                // Set only on the first scroll event back at zero after a positive value. Example:
                // 0, then 3, then 0 sets it to 2; a further scroll at 0 leaves it alone because
                // the flag was cleared.
                nUIResOnModeSwitchSkipFrame_B_C_PD = 2;
                isTrackBarZoomGreaterThanZero = false;
            }

            // Stores the latest position for use outside this handler.
            zoomValueTrackerBar = trackBar_zoom.Value;

            // Both views get the same trackbar value, but each one applies it through its own zoom
            // object.
            mUsImgVList[0].trackBar_zoom_Scroll(mZoomList[0], trackBar_zoom.Value, mUIFeature!);

            if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                mUsImgVList[1].trackBar_zoom_Scroll(mZoomList[1], trackBar_zoom.Value, mUIFeature!);
            }
        }
        #endregion 줌 관련 이벤트 메서드 - "TrackBar는 하나며, 공용으로 사용됨으로 각 각 객체별 처리가 필요함"
        #region 줌팬 마우스 업 이벤트
        /// <summary>
        /// Ends a zoom or pan drag on each visible main view. The sender and event arguments are
        /// not used, so the same views are notified whichever image raised the event.
        /// </summary>
        private void UsImageView_MouseUp(object? sender, EventArgs e)
        {
            mUsImgVList[0].us_image_MouseUpCallBack(mZoomList[0]);
            
            if (mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_BLADDER_SINGLE && mUIFeature.GetScreenMode() != UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
            {
                mUsImgVList[1].us_image_MouseUpCallBack(mZoomList[1]);
            }
        }
        #endregion 줌팬 마우스 업 이벤트
    }
}
