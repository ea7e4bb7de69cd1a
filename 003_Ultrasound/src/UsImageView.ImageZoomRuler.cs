/*
 * Shows ultrasound frames in a picture box and lets the user zoom and pan them. It also paints the
 * overlays around the image: a depth ruler or a flow-speed scale, and the focus-point triangles.
 * When a frame arrives, SetImageBitmap decides which overlay buttons are visible and swaps in a
 * private copy of the bitmap. The zoom trackbar handlers and the mouse callbacks share one Zoom
 * object: its snapshot fields, scale history and drag offsets carry over from call to call, so
 * mouse-down must record the start position before any move is applied. DrawRuler stores the
 * UIFeature and invalidates the full-image box; DrawRulerFunc then paints using library depth
 * values and the shared mUsImageFull state. The long-click timer turns a held press into a
 * focus-depth fraction, sends it to the library and requests a redraw.
 */
namespace Ultrasound;
using System;
using System.Drawing;
using System.Windows.Forms;
using DALVOVIK.ScreenShare;
using Ultrasound.CustomView;
using Ultrasound.Utils;
using static Ultrasound.MainActivity2;
using static Ultrasound.UsImageView;
using static Ultrasound.UsImageView.UsImageFull;

public partial class UsImageView : UserControl, OBQ1ToQ4View.OBQ1ToQ4Callback
{

    /*
     * Class object
     */
    public void InitializeParamForUSMode(int mode)
    {
        // Only mode 1 is handled. It clears the scanline drag flag and puts the press point at the
        // horizontal centre of us_image and at the bottom edge of the full-image box. Any other
        // mode leaves these fields unchanged.
        if (mode == 1)
        {
            mUsImageFull.bMouseDownMmodeScanline = false;
            mUsImageFull.bMouseDown_x = us_image.Location.X + us_image.Width / 2;
            mUsImageFull.bMouseDown_y = mUsImageFull.us_image_full.Height;
        }
    }

    public void SetImageBitmap(Bitmap? bmp, bool isShowTrackerBar, bool isSaveClick)
    {
        // The flag is written through the type name, so every UsImageView instance shares this one
        // value.
        UsImageView.isShowTrackerBar = isShowTrackerBar;

        if (!UsImageView.isShowTrackerBar)
        {
            this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
            this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
            this.mUsImageFull.pictureBox_DualScrUpload.Visible = false;

            // The unfold and copy buttons appear only when dual is on, the mode is 0 and the view
            // is not frozen. The copy button is centred horizontally and placed half its own
            // height below tracker_bar_centerY.
            if ((MainActivity2.DualIsOn == true) && (this.mUsImageMode == 0) && (this.mIsEnterFreeze == false))
            {
                this.mUsImageFull.pictureBox_DualScrUnfold.Visible = true;
                this.mUsImageFull.pictureBox_DualScrCopy.Location = new Point(this.Width / 2, mUsImageFull.tracker_bar_centerY + (this.mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2));
                this.mUsImageFull.pictureBox_DualScrCopy.Visible = true;
            }
            else
            {
                this.mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                this.mUsImageFull.pictureBox_DualScrCopy.Visible = false;
            }
            // This test runs after the branch above, so a save click hides the unfold button even
            // when that branch has just shown it.
            if (isSaveClick)
            {
                this.mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
            }
        }
        else
        {
            // The chain tests screen mode first, then the AI measure flags, and only the first
            // match runs. The cine arrows are shown only in the final else. The dual buttons are
            // changed only when the mode is 0; in other modes they keep their earlier visibility.
            if ((mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL) || (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD))
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
                if (this.mUsImageMode == 0)
                {
                    this.mUsImageFull.pictureBox_DualScrCopy.Visible = true;
                    this.mUsImageFull.pictureBox_DualScrUpload.Visible = true;
                    this.mUsImageFull.pictureBox_DualScrUnfold.Visible = true;
                }

            }
            else if ((mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL) || (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE))
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
                if (this.mUsImageMode == 0)
                {
                    this.mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                    this.mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                    this.mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                }

            }
            else if (MainActivity2.mAIMode.bFAT_MEASURE == true)
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
            }
            else if (MainActivity2.mAIMode.bACF_MEASURE == true)
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
            }
            else if (MainActivity2.mAIMode.bIMT_MEASURE == true)
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
            }
            else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
                if (this.mUsImageMode == 0)
                {
                    this.mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                    this.mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                    this.mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                }

            }
            else
            {
                this.mUsImageFull.pictureBox_CineBufLeftArrow.Visible = true;
                this.mUsImageFull.pictureBox_CineBufRightArrow.Visible = true;
            }

        }

        // In mode 1, the marker is shown only when the image was copied or loaded into the split
        // screen. Otherwise it is hidden.
        if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == false) && (mUsImageMode == 1) && (isLoadedToSplit2Screen == false))
        {
            this.mUsImageFull.pictureBox_marker.Visible = false;
        }
        else if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
        {
            this.mUsImageFull.pictureBox_marker.Visible = true;
        }
        else if ((mUsImageMode == 1) && (isLoadedToSplit2Screen == true))
        {
            this.mUsImageFull.pictureBox_marker.Visible = true;
        }

        else if ((mUsImageMode == 1) && (mUIFeature.GetScreenMode() == 0))
        {
            this.mUsImageFull.pictureBox_marker.Visible = false;
        }

        // The time info is drawn onto the caller's bitmap before it is cloned, so the copy that is
        // displayed already carries that text.
        if ((mUsImageMode == 5) && (bPause_on == true))
        {
            drawTimeInfo(bmp);
        }
        // The old image is fetched first, so it can be disposed only after the box already points
        // at its replacement. The box is never left holding a disposed bitmap.
        var preBmp = mUsImageFull.us_image_full.Image;
        Bitmap? bmp2 = null;
        if (bmp != null)
        {
            // The box gets its own clone, so the caller may dispose or reuse its bitmap. A null
            // input leaves bmp2 null and clears the displayed image.
            bmp2 = (Bitmap)bmp.Clone();
        }
        mUsImageFull.us_image_full.Image = bmp2;
        preBmp?.Dispose();
        this.mUsImageFull.us_image_full.Invalidate();
    }


    public int GetUsImageMode()
    {
        return mUsImageMode;
    }

    public PictureBox GetUsImage()
    {
        return us_image;
    }

    public void SetImageSizeMode(int SizeMode)
    {
        // The size mode changes only when the view mode is 0. A SizeMode of 0 gives CenterImage,
        // and any other value gives Zoom.
        if (mUsImageMode == 0)
        {
            if (SizeMode == 0)
            {
                this.mUsImageFull.us_image_full.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            else
            {
                this.mUsImageFull.us_image_full.SizeMode = PictureBoxSizeMode.Zoom;
            }
            this.mUsImageFull.us_image_full.Invalidate();
        }
    }


    public void SetUIResolution()
    {
        // Passes the current pixel size of the full-image box to the library, so call this again
        // after that box is resized.
        LibManager.libSetUIResolution(this.mUsImageFull.us_image_full.Width, this.mUsImageFull.us_image_full.Height);
    }


    public void trackBar_zoom_MouseUp(Zoom zoom)
    {
        // Clearing both flags makes the next scroll call start a new gesture, which first
        // re-snapshots the image bounds.
        zoom.bMouseDownScroll = false;
        zoom.bStartScroll = false;
        mUsImageFull.us_image_full.Invalidate();
    }


    public void trackBar_zoom_MouseDown(Zoom zoom)
    {
        // Marks that the trackbar is pressed and hides the annotation text box and its OK and
        // Cancel buttons while zooming.
        zoom.bMouseDownScroll = true;
        textBox_annotation.Hide();
        button_OK.Hide();
        button_Cancel.Hide();
    }

    public void trackBar_zoom_Scroll(Zoom zoom, int trackBar_value, UIFeature uiFeature)
    {
        // The first call of a gesture only saves the current bounds of us_image through
        // SetNewImgInfo. Scaling begins on the next call.
        if (zoom.bStartScroll == false)
        {
            zoom.SetNewImgInfo(us_image.Left, us_image.Top, us_image.Width, us_image.Height);
            zoom.bStartScroll = true;
        }
        else
        {
            // The trackbar value is a percentage added to 1. For example, a value of 50 gives a
            // scale of 1.5, and an initial width of 400 becomes 600.
            zoom.fZoom_scale = 1 + ((float)trackBar_value / 100);
            us_image.Width = (int)(zoom.nInitial_scaled_src_img_width * zoom.fZoom_scale);
            us_image.Height = (int)(zoom.nInitial_scaled_src_img_height * zoom.fZoom_scale);
            // bZoom_in_start becomes true only on the first step that grows after a step that did
            // not grow. That step re-snapshots the bounds, so the centring below works from the
            // latest rectangle. The flag is cleared again at the end of the call.
            if ((zoom.bZoom_in_status == false) && (zoom.fZoom_scale_pre < zoom.fZoom_scale))
            {
                zoom.bZoom_in_start = true;
            }
            if (zoom.fZoom_scale_pre < zoom.fZoom_scale)
            {
                zoom.bZoom_in_status = true;
            }
            else
            {
                zoom.bZoom_in_status = false;
            }
            if (zoom.bZoom_in_start == true)
            {
                zoom.SetNewImgInfo(us_image.Left, us_image.Top, us_image.Width, us_image.Height);
            }

            if (zoom.fZoom_scale > 1)
            {
                int x_display_offset = 0;   // X-offset for original cut image
                int y_display_offset = 0;   // Y-offset for original cut image

                // The offset spreads the growth evenly on both sides of the saved rectangle. For
                // example, a saved x of -50, a saved width of 500 and a new width of 600 give -50
                // - 50 = -100.
                x_display_offset = zoom.nScaled_src_img_x - (us_image.Width - zoom.nScaled_src_img_width) / 2;
                y_display_offset = zoom.nScaled_src_img_y - (us_image.Height - zoom.nScaled_src_img_height) / 2;

                // When the image is wider than the background, a positive offset is clamped to
                // Left 0. An offset that would uncover area past the right edge pins the right
                // edge, but only while zooming out; zooming in keeps the old Left. For example, a
                // width of 600 on a background of 400 gives Left -200.
                if (us_image.Width > zoom.nBG_width)
                {
                    if (x_display_offset >= 0)  // X
                    {
                        us_image.Left = 0;
                    }
                    else if (Math.Abs(x_display_offset) + zoom.nBG_width >= us_image.Width)
                    {
                        if (zoom.fZoom_scale_pre > zoom.fZoom_scale)
                        {
                            us_image.Left = -(us_image.Width - zoom.nBG_width);
                        }

                    }
                    else
                    {
                        us_image.Left = x_display_offset;
                    }
                }
                else
                {
                    // An image narrower than the background is centred. A background of 400 and a
                    // width of 300 give Left 50.
                    us_image.Left = (zoom.nBG_width - us_image.Width) / 2;
                }



                // This is the vertical twin of the horizontal logic. It tests with >=, so an image
                // exactly as tall as the background also takes the clamped path.
                if (us_image.Height >= zoom.nBG_height)
                {
                    if (y_display_offset >= 0)  // Y
                    {
                        us_image.Top = 0;
                    }
                    else if (Math.Abs(y_display_offset) + zoom.nBG_height >= us_image.Height)
                    {
                        if (zoom.fZoom_scale_pre > zoom.fZoom_scale)
                        {
                            us_image.Top = -(us_image.Height - zoom.nBG_height);
                        }
                    }
                    else
                    {
                        us_image.Top = y_display_offset;
                    }
                }
                else
                {
                    us_image.Top = (zoom.nBG_height - us_image.Height) / 2;
                }

            }

            // A trackbar value of 0 puts the image back at the initial position recorded in the
            // snapshot.
            if (trackBar_value == 0)
            {
                us_image.Left = zoom.nInitial_scaled_src_img_x;
                us_image.Top = zoom.nInitial_scaled_src_img_y;
            }
        }
        if (zoom.bMouseDownScroll)
        {
            zoom.bStartScroll = true;
        }

        zoom.bZoom_in_start = false;
        // The scale is stored as the previous value, so the next call can tell zooming in from
        // zooming out. It is also copied to the full view and to saveScale before the layout is
        // recomputed.
        zoom.fZoom_scale_pre = zoom.fZoom_scale;
        mUsImageFull.currZoomScale = zoom.fZoom_scale;
        this.CalculateUsImageFullInfo(zoom);
        saveScale = zoom.fZoom_scale;


        // The direction mark is redrawn after the layout changes, using the shared mirror flag.
        DrawDirectionMark(UsImageView.mirrorOn);

    }



    private void us_image_MouseDown(object sender, MouseEventArgs e)
    {
        // Forwards the raw event to the view's mouse-down handler; the Zoom callback below does
        // the actual work.
        eventUsImageViewMouseDownHandler(sender, e);
    }

    private void us_image_MouseUp(object sender, MouseEventArgs e)
    {
        eventUsImageViewMouseUpHandler(sender, e);
    }

    public void us_image_MouseDownCallBack(Zoom zoom)
    {
        // The drag origin is recorded only on the first press. A repeated press before release
        // keeps the origin it already has.
        if (zoom.bMouseDown == false)
        {
            zoom.nMoved_src_img_x = us_image.Left;
            zoom.nMoved_src_img_y = us_image.Top;
        }
        zoom.bMouseDown = true;
    }

    public void us_image_MouseUpCallBack(Zoom zoom)
    {
        // Resetting the counter makes the first move of the next drag produce a zero delta,
        // because there is no previous cursor point yet.
        nCounter = 0;
        zoom.bMouseDown = false;
    }

    private void us_image_MouseMove(object sender, MouseEventArgs e)
    {
        // Any move during a focus press resets the timestamp and stops timer_long_click. A press
        // that moves therefore never passes the 400 ms long-click test.
        if (isMouseDownFocus)
        {
            DateTimeMouseDownFocus = DateTime.Now;
            timer_long_click.Enabled = false;
        }
        eventUsImageViewMouseMoveHandler(sender, e);
    }

    public void us_image_MouseMoveCallBack(Zoom zoom, int trackBar_value)
    {
        if (zoom.bMouseDown)
        {
            // Panning is skipped while the tracker bar is held, so the two drags cannot both move
            // the image.
            if (mUsImageFull.bTrackerBarMouseDown == false)
                CalculateImageMove(zoom, trackBar_value);
        }

    }

    public void CalculateImageMove(Zoom zoom, int trackBar_value)
    {
        // The image pans only while pressed and while the trackbar value is above 0, that is,
        // while zoomed. The cursor is read in screen coordinates, so the deltas are screen-pixel
        // differences.
        if ((zoom.bMouseDown) && (trackBar_value > 0))
        {
            int x_move = 0;
            int y_move = 0;

            MS_pt = System.Windows.Forms.Cursor.Position;

            if (nCounter > 0)
            {
                x_move = (MS_pt.X - MS_pt_pre.X);
                y_move = (MS_pt.Y - MS_pt_pre.Y);
            }
            else
            {
                x_move = 0;
                y_move = 0;
            }


            // The x offset moves only when it is already negative, or when it is 0 and the drag
            // goes left. It is then capped at 0 whenever the image is wider than the background.
            // For example, x = -10 with a move of +30 gives 20, which is capped to 0.
            if (zoom.nMoved_src_img_x < 0)
            {
                zoom.nMoved_src_img_x = zoom.nMoved_src_img_x + x_move;
            }
            else if ((zoom.nMoved_src_img_x == 0) && (x_move < 0))
            {
                zoom.nMoved_src_img_x = zoom.nMoved_src_img_x + x_move;
            }
            if ((us_image.Width > zoom.nBG_width) && (zoom.nMoved_src_img_x > 0))
            {
                zoom.nMoved_src_img_x = 0;
            }


            // The vertical offset follows the same rules as the horizontal one, using the y delta
            // and the background height.
            if (zoom.nMoved_src_img_y < 0)
            {
                zoom.nMoved_src_img_y = zoom.nMoved_src_img_y + y_move;
            }
            else if ((zoom.nMoved_src_img_y == 0) && (y_move < 0))
            {
                zoom.nMoved_src_img_y = zoom.nMoved_src_img_y + y_move;
            }
            if ((us_image.Height > zoom.nBG_height) && (zoom.nMoved_src_img_y > 0))
            {
                zoom.nMoved_src_img_y = 0;
            }


            // This keeps the right edge from coming inside the background. With a width of 600 on
            // a background of 400 the limit is -200, so x = -190 moved by -20 becomes -210 and is
            // pinned back to -200.
            if (us_image.Width > zoom.nBG_width)
            {
                if (((Math.Abs(zoom.nMoved_src_img_x) + zoom.nBG_width) == us_image.Width) && (x_move > 0))
                {
                    zoom.nMoved_src_img_x = zoom.nMoved_src_img_x + x_move;
                }
                if ((Math.Abs(zoom.nMoved_src_img_x) + zoom.nBG_width) > us_image.Width)
                {
                    zoom.nMoved_src_img_x = -(us_image.Width - zoom.nBG_width);
                }
            }

            // The bottom edge is limited the same way. The lowest allowed Top is minus the image
            // height beyond the background height.
            if (us_image.Height > zoom.nBG_height)
            {
                if (((Math.Abs(zoom.nMoved_src_img_y) + zoom.nBG_height) == us_image.Height) && (y_move > 0))
                {
                    zoom.nMoved_src_img_y = zoom.nMoved_src_img_y + y_move;
                }
                if ((Math.Abs(zoom.nMoved_src_img_y) + zoom.nBG_height) > us_image.Height)
                {
                    zoom.nMoved_src_img_y = -(us_image.Height - zoom.nBG_height);
                }
            }

            // The clamped offsets are applied, and the cursor point is saved as the previous point
            // for the next delta.
            us_image.Left = zoom.nMoved_src_img_x;
            us_image.Top = zoom.nMoved_src_img_y;
            MS_pt_pre.X = MS_pt.X;
            MS_pt_pre.Y = MS_pt.Y;
            nCounter++;
        }
        else
        {
            // When the image is not pressed or not zoomed, the counter is reset, so the next valid
            // move starts with a zero delta.
            nCounter = 0;
        }

        // The full-image info is recomputed on every call, including calls that did not move the
        // image.
        CalculateUsImageFullInfo(zoom);
    }

    public void SetMultiFocusPointPercentage(int multiFocusPointPercentage)
    {
        // The integer percentage is stored as is. DrawFocusPoint divides it by 100 when it places
        // the second focus marker.
        mUsImageFull.fMultiFocusPointPercentage = multiFocusPointPercentage;
    }


    public static void SyncUIFeature(UIFeature uiFeature)
    {
        // Writes the static field, so every view instance draws with this same UIFeature.
        mUIFeature = uiFeature;
    }

    public void SyncDirectionMarkForCopy()
    {
        // Saves the current direction-mark X for the copied view; later changes to
        // DirectionMarkLocationX do not alter it.
        DirectionMarkLocationX_copied = DirectionMarkLocationX;
    }

    public void DrawRuler(UIFeature uiFeature)
    {
        // A null feature is ignored. Otherwise the feature is stored and the full-image box is
        // invalidated, which leads to a repaint.
        if (uiFeature != null)
        {
            mUIFeature = uiFeature;
            mUsImageFull.us_image_full.Invalidate();
        }
    }


    private void DrawRulerFunc(object sender, PaintEventArgs e)
    {

        // The loading box is brought to the front before any early return, so this happens on
        // every paint.
        mUsImageFull.pictureBox_loading.BringToFront();
        // The tick length is the background width divided by 70, so 700 px gives 10 px ticks.
        int nRulerLength = mUsImageFull.pictureBox_object_bg.Width / 70;
        if (mUIFeature == null)
            return;

        // Mode 6 draws no ruler at all.
        if (mUsImageMode == 6)
        {
            return;
        }
        if (pictureBox_ruler_l_side.Height <= 0 || us_image.Height <= 0)
            return;
        // In mode 1, nothing is drawn unless the image was copied or loaded into the split screen.
        if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == false) && (mUsImageMode == 1) && (isLoadedToSplit2Screen == false))
        {
            return;
        }

        int nX_offset = 0;
        int nY_offset = us_image.Location.Y;
        // The left ruler box is moved to us_image's top and stretched to its height on every
        // paint. The curved-probe spacing below is based on that box's height, so it follows zoom.
        pictureBox_ruler_l_side.Location = new Point(nX_offset, nY_offset); // DualScreen patch
        pictureBox_ruler_l_side.Size = new Size(pictureBox_ruler_l_side.Width, us_image.Height);

        Graphics g = e.Graphics;
        using Font font = new Font("微軟正黑體", 10);
        using Brush brush = new SolidBrush(Color.White);
        using Pen pen = new Pen(Color.White, 3);

        // The depth is truncated to an int, and the loops draw ticks 0 through depth_cm. A depth
        // of 7.8 gives ticks 0 to 7.
        int depth_cm;  // The depth at physical depth shown on the right-top corner of ruler
        float loaded_depth_cm = 0;
        if ((mUsImageMode == 1) && (isLoadedToSplit2Screen == true))
        {
            // For a loaded image, the JSON path comes from the selected image path with its folder
            // name and extension replaced. A depth below 0.0001 in that file stops the painting.
            string path_to_import_img = MainActivity2.strSelectedImportDisplayImageFilePath.Replace("DualScreenImportImage", "DualScreenImportImageData");
            string path_to_json_file = path_to_import_img.Replace(".png", ".json");

            depth_cm = (int)LibManager.libDalvovikGetParamFromJsonFile(path_to_json_file, 0, 292); // 292: DEPTH_CM
            loaded_depth_cm = (float)LibManager.libDalvovikGetParamFromJsonFile(path_to_json_file, 0, 292); // 292: DEPTH_CM
            if (loaded_depth_cm < 0.0001)
            {
                return;
            }
        }
        else if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
        {
            if (mUIFeature != null)
            {
                UIFeature.ScreenMode screen_mode = mUIFeature.GetScreenMode();
                // In the listed screen modes the depth is read again from the library and stored
                // in both copied fields. In any other mode the stored int is reused, and the float
                // field keeps whatever value it held before.
                if ((screen_mode == UIFeature.ScreenMode.MODE_BLADDER_DUAL) || (screen_mode == UIFeature.ScreenMode.MODE_EF_FREEZE) || (screen_mode == UIFeature.ScreenMode.MODE_BLADDER_FREEZE) || (screen_mode == UIFeature.ScreenMode.MODE_DUAL))
                {
                    nIsCopiedToSplit2ScreenDepth_tmp = (int)LibManager.libGetDepth();
                    fIsCopiedToSplit2ScreenDepth = LibManager.libGetDepth();
                    depth_cm = nIsCopiedToSplit2ScreenDepth_tmp;
                }
                else
                {
                    depth_cm = nIsCopiedToSplit2ScreenDepth_tmp;
                }
            }
            else
            {
                depth_cm = nIsCopiedToSplit2ScreenDepth_tmp;
            }
        }
        else
        {
            depth_cm = (int)LibManager.libGetDepth();
        }

        // Modes other than 4 and 5 draw a depth ruler. It uses linear spacing or curved-probe
        // spacing, depending on the feature.
        if ((mUsImageMode != 4) && (mUsImageMode != 5))
        {
            if (mUIFeature.isLinear())
            {
                float DepthTest_cm;
                // Every branch here checks the library depth, whatever the source of the depth. A
                // depth near zero stops painting before it can be used as a divisor.
                if ((mUsImageMode == 1) && (isLoadedToSplit2Screen == true))
                {
                    DepthTest_cm = LibManager.libGetDepth();
                    if (Math.Abs(DepthTest_cm) < 0.0001)
                    {
                        return;
                    }
                }
                else if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
                {
                    DepthTest_cm = LibManager.libGetDepth();
                    if (Math.Abs(DepthTest_cm) < 0.0001)
                    {
                        return;
                    }
                }
                else
                {
                    DepthTest_cm = LibManager.libGetDepth();
                    if (Math.Abs(DepthTest_cm) < 0.0001)
                    {
                        return;
                    }
                }

                // The spacing is image height divided by depth. A height of 600 and a depth of 6
                // give 100 px per cm, so the ticks fall at 0, 100 and onward, each shifted down by
                // scaledTopSpace_height.
                float per_cm_px;
                if ((mUsImageMode == 1) && (isLoadedToSplit2Screen == true))
                {
                    per_cm_px = (float)us_image.Height / loaded_depth_cm;
                }
                else if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
                {
                    per_cm_px = (float)us_image.Height / (float)fIsCopiedToSplit2ScreenDepth;
                }
                else
                {
                    per_cm_px = (float)us_image.Height / (float)LibManager.libGetDepth();
                }


                for (int j = 0; j <= depth_cm; j++)
                {
                    // The x position is the negated location of the full-image box, so the ticks
                    // move opposite to that box's offset.
                    g.DrawLine(pen, -mUsImageFull.us_image_full.Location.X, (int)(j * per_cm_px) + mUsImageFull.scaledTopSpace_height, -mUsImageFull.us_image_full.Location.X + nRulerLength, (int)(j * per_cm_px) + mUsImageFull.scaledTopSpace_height);
                    g.DrawString(j.ToString(), font, brush, -mUsImageFull.us_image_full.Location.X + nRulerLength, (int)(j * per_cm_px) + mUsImageFull.scaledTopSpace_height);
                }

                DrawFocusPoint(g);
            }
            else
            {
                float DepthTest_cm;
                // Only the library depth is checked for zero here. The loaded and copied depths
                // are used as stored.
                if ((mUsImageMode == 1) && (isLoadedToSplit2Screen == true))
                {
                    DepthTest_cm = loaded_depth_cm;
                }
                else if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
                {
                    DepthTest_cm = fIsCopiedToSplit2ScreenDepth;
                }
                else
                {
                    DepthTest_cm = LibManager.libGetDepth();
                    if (Math.Abs(DepthTest_cm) < 0.0001)
                    {
                        return;
                    }
                }

                // b is R(1 − cos θ) divided by 10, and it is added to the depth span. For example,
                // R = 50 and θ = 0.5 give 50 × 0.1224 / 10 ≈ 0.61. A ruler height of 600 with a
                // depth of 8 then gives 600 / 8.62 ≈ 69.6 px per unit. The extra 0.01 keeps the
                // divisor above zero.
                double b = (LibManager.libGetProbeRadius_Ex() - LibManager.libGetProbeRadius_Ex() * Math.Cos(LibManager.libGetTheta())) / 10;
                double per_cm_px_virtual = (double)pictureBox_ruler_l_side.Height / (DepthTest_cm + b + 0.01);

                for (int i = 0; i <= depth_cm; i += 1)
                {
                    // Unmirrored, tick i sits at (i + b) × spacing, so tick 0 is shifted down by
                    // b. Mirrored, tick i sits at (depth − i) × spacing, which counts up from the
                    // bottom.
                    if (mirrorUpDownOn)
                    {
                        g.DrawLine(pen, -mUsImageFull.us_image_full.Location.X, (int)((DepthTest_cm - i) * per_cm_px_virtual) + mUsImageFull.scaledTopSpace_height, -mUsImageFull.us_image_full.Location.X + nRulerLength, (int)((DepthTest_cm - i) * per_cm_px_virtual) + mUsImageFull.scaledTopSpace_height);
                        g.DrawString(i.ToString(), font, brush, -mUsImageFull.us_image_full.Location.X + nRulerLength, (int)((DepthTest_cm - i) * per_cm_px_virtual) + mUsImageFull.scaledTopSpace_height);
                    }
                    else
                    {
                        g.DrawLine(pen, -mUsImageFull.us_image_full.Location.X, (int)((i + b) * per_cm_px_virtual) + mUsImageFull.scaledTopSpace_height, -mUsImageFull.us_image_full.Location.X + nRulerLength, (int)((i + b) * per_cm_px_virtual) + mUsImageFull.scaledTopSpace_height);
                        g.DrawString(i.ToString(), font, brush, -mUsImageFull.us_image_full.Location.X + nRulerLength, (int)((i + b) * per_cm_px_virtual) + mUsImageFull.scaledTopSpace_height);
                    }
                }
                DrawFocusPoint(g);
            }
        }
        else if (mUsImageMode == 4)
        {
            /*
             * Calculate px_per_cm_ratio (pixel/cm ratio)
             */
            float DepthTest_cm = LibManager.libGetDepth();
            // Mode 4 spaces its ticks over the whole control height, not the image height. It
            // draws 15 px ticks on both edges, with the right-hand labels 25 px in from the edge.
            if (Math.Abs(DepthTest_cm) < 0.0001)
            {
                return;
            }
            float per_cm_px = (float)this.Height / (float)LibManager.libGetDepth();

            /*
             * Left side of ruler
             */
            for (int i = 0; i <= depth_cm; i++)
            {
                // When mirrored, tick i sits at (depth − i) × spacing, so 0 appears at the bottom.
                // The right-side loop below uses the same rule.
                if (mirrorUpDownOn)
                {
                    g.DrawLine(pen, 0, (int)((LibManager.libGetDepth() - i) * per_cm_px), 15, (int)((LibManager.libGetDepth() - i) * per_cm_px));
                    g.DrawString(i.ToString(), font, brush, 15, (int)((LibManager.libGetDepth() - i) * per_cm_px));
                }
                else
                {
                    g.DrawLine(pen, 0, (int)(i * per_cm_px), 15, (int)(i * per_cm_px));
                    g.DrawString(i.ToString(), font, brush, 15, (int)(i * per_cm_px));
                }


            }
            /*
             * Right side of ruler
             */
            for (int i = 0; i <= depth_cm; i++)
            {
                if (mirrorUpDownOn)
                {
                    g.DrawLine(pen, this.Width, (int)((LibManager.libGetDepth() - i) * per_cm_px), this.Width - 15, (int)((LibManager.libGetDepth() - i) * per_cm_px));
                    g.DrawString(i.ToString(), font, brush, this.Width - 25, (int)((LibManager.libGetDepth() - i) * per_cm_px));
                }
                else
                {
                    g.DrawLine(pen, this.Width, (int)(i * per_cm_px), this.Width - 15, (int)(i * per_cm_px));
                    g.DrawString(i.ToString(), font, brush, this.Width - 25, (int)(i * per_cm_px));
                }
            }
        }
        else if (mUsImageMode == 5)
        {
            // Mode 5 draws the flow-speed scale only while isEndExam is false.
            if (!isEndExam)
            {
                /*
                 * Calculate number of scales for flow speed
                 */
                double max_flow_speed = 0;
                int num_scale;
                max_flow_speed = LibManager.libGetColorMaxFlowSpeed();

                // The maximum flow speed is divided by the cosine of parameter (3, 31), which is
                // taken in degrees. A speed of 30 at 60 degrees gives 60, and the span from −max
                // to +max is then 120.
                float flow_max_abs = (float)(max_flow_speed / Math.Cos(LibManager.libDalvovikGetParam(3, 31) * Math.PI / 180.0));

                float scale_denominator = (float)flow_max_abs * 2;

                String scale_unit = Ultrasound.Properties.Resources.unit_cm_per_s;
                float scale_step = 5f;

                /*
                 * Calculate pixel per step
                 */
                while (scale_step * 5 < scale_denominator)
                {
                    scale_step += 5;
                }
                if (scale_denominator > 50 && scale_denominator < 58)
                {
                    scale_step = 10;
                }
                num_scale = 5;

                // The zero line sits at (1 − baseline/100) of the height from the top, or at
                // baseline/100 from the top when reversed. A height of 400 with a baseline of 50
                // puts it at 200 px.
                float px_per_step = (float)this.Height / (float)scale_denominator;
                float px_y_zero_position = (float)this.Height * (float)(1 - (float)LibManager.libGetBaselinePWmode() / 100f);

                if (LibManager.libGetBaselineReversePWmode())
                {
                    px_y_zero_position = (float)this.Height * ((float)LibManager.libGetBaselinePWmode() / 100f);
                }


                float px_y_step = px_per_step * scale_step;
                float scale_line_py = px_y_zero_position;
                pen.Width = 1;
                // Eleven lines are drawn, for i = −5 to 5. The zero line is clamped between 12 px
                // and Height − 4 and labelled with the unit. Every other line sits step × i pixels
                // above zero.
                for (int i = -num_scale; i < num_scale + 1; i++)
                {
                    /* Zero position */
                    if (i == 0)
                    {
                        using Font new_font1 = new Font("Arial", 10);
                        using SolidBrush new_brush1 = new SolidBrush(System.Drawing.Color.White);
                        scale_line_py = Math.Max(12, scale_line_py);
                        scale_line_py = Math.Min(scale_line_py, this.Height - 4);
                        using StringFormat drawFormat = new StringFormat();

                        g.DrawString(scale_unit + " ", new_font1, new_brush1, 10, scale_line_py, drawFormat);
                        g.DrawLine(pen, 20, (int)scale_line_py, Width, (int)scale_line_py);
                    }
                    else
                    {
                        pen.Width = 3;
                        /*
                         * Color line value ex. 100, 90.
                         */
                        float tmp_py = px_y_zero_position - px_y_step * i;
                        g.DrawLine(pen, Width - 20, (int)tmp_py, Width, (int)tmp_py);
                        g.DrawLine(pen, 0, (int)tmp_py, 20, (int)tmp_py);
                        // When the baseline is reversed, the printed values change sign, so the
                        // labels match the flipped axis.
                        int scale_value = (int)(scale_step * i * (LibManager.libGetBaselineReversePWmode() ? -1 : 1));
                        String str_temp = scale_value.ToString();

                        using Font new_font = new Font("Microsoft JhengHei UI", 10);
                        using SolidBrush new_brush = new SolidBrush(System.Drawing.Color.White);
                        using StringFormat drawFormat_1 = new StringFormat();

                        // The right-hand label is pulled 7 px less to the left once its value
                        // reaches 100. Both labels are drawn 16 px above their line.
                        g.DrawString(str_temp, new_font, new_brush, Width - 10 - (Math.Abs(scale_step * i) >= 100 ? 7 : 10) - 50, tmp_py - 16, drawFormat_1);
                        g.DrawString(str_temp, new_font, new_brush, 10, tmp_py - 16, drawFormat_1);
                    }
                }
            }
        }
    }


    public void DrawFocusPoint(Graphics g)
    {
        // Focus markers are drawn only when the library mode is 0 and parameter (0, 24) is 2 or 4.
        if (LibManager.GetMode() != 0)
            return;

        using Pen marker_pen = new Pen(Color.Yellow, 1);
        if ((int)LibManager.libDalvovikGetParam(0, 24) == 2 || (int)LibManager.libDalvovikGetParam(0, 24) == 4)   // ImageMode_UF == 4
        {
            float mTransX = matrixValues[Matrix.MTRANS_X]; //image don't rotate, no MSKEW
            float mScaleX = matrixValues[Matrix.MSCALE_X];
            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];
            if (mUIFeature.isLinear())
            {
                // On a linear probe, the focus Y is the image height times the depth fraction. The
                // second focus is that Y times the multi-focus percentage over 100. For example,
                // 600 × 0.5 gives 300, and 60 % of that gives 180.
                mUsImageFull.fFocusPointY_in_us_image = (float)us_image.Height * LibManager.libGetDepthPercentageFocus();
                mUsImageFull.f2ndFocusPointY_in_us_image = mUsImageFull.fFocusPointY_in_us_image * (float)(mUsImageFull.fMultiFocusPointPercentage / 100f);

                // The second focus triangle is requested only when parameter (0, 49) is at least
                // 1.
                if ((int)LibManager.libDalvovikGetParam(0, 49) >= 1) // ImageMode_Multi_Focus >= 1
                {
                    DrawFocusPointTriangle(g, true);
                }
                else
                {
                    DrawFocusPointTriangle(g, false);
                }
            }
            else
            {
                // On a curved probe, the gap b is converted to image pixels through c = image px /
                // (depth + b) and then scaled by the matrix Y scale. The focus is placed within
                // the height left below that gap, and it is measured from the bottom when the
                // image is mirrored.
                float b = (float)(LibManager.libGetProbeRadius_Ex() - LibManager.libGetProbeRadius_Ex() * Math.Cos(LibManager.libGetTheta())) / 10f;
                float c = LibManager.GetImageHeightPx() / (LibManager.GetDepth() + b);
                float pixel_of_b = b * c;
                float scaledTopSpace_Height = pixel_of_b * mScaleY;

                if (mirrorUpDownOn)
                {
                    mUsImageFull.fFocusPointY_in_us_image = us_image.Height - (us_image.Height - scaledTopSpace_Height) * LibManager.libGetDepthPercentageFocus() - scaledTopSpace_Height;
                }
                else
                {
                    mUsImageFull.fFocusPointY_in_us_image = scaledTopSpace_Height + (us_image.Height - scaledTopSpace_Height) * LibManager.libGetDepthPercentageFocus();
                }

                DrawFocusPointTriangle(g, true);
            }
        }
    }

    public void DrawFocusPointTriangle(Graphics g, bool isDrag2ndFocusPoint)
    {
        double pt1_x;
        double pt1_y;
        double pt2_x;
        double pt2_y;
        double pt3_x;
        double pt3_y;

        // Half the triangle side is 1/100 of the background width. With a width of 700, the apex
        // is 7 px right of the left edge.
        double HalfTriangleSideDist = (double)mUsImageFull.pictureBox_object_bg.Width / (double)100;

        pt2_x = (-mUsImageFull.us_image_full.Location.X) + HalfTriangleSideDist;
        pt2_y = mUsImageFull.fFocusPointY_in_us_image + mUsImageFull.scaledTopSpace_height;

        pt1_x = (-mUsImageFull.us_image_full.Location.X);
        // The base corners are offset by half side × atan(π/4), which is about 0.666 × 7 ≈ 4.66
        // px. After conversion to int, the corners sit 4 px above and below the focus line.
        pt1_y = pt2_y - (HalfTriangleSideDist * Math.Atan(Math.PI / 4));

        pt3_x = (-mUsImageFull.us_image_full.Location.X);
        pt3_y = pt2_y + (HalfTriangleSideDist * Math.Atan(Math.PI / 4));

        Brush brush = Brushes.White;

        Point focus_point1 = new Point((int)pt1_x, (int)pt1_y);
        Point focus_point2 = new Point((int)pt2_x, (int)pt2_y);
        Point focus_point3 = new Point((int)pt3_x, (int)pt3_y);
        // When the image was copied into the split screen, the saved copied points replace the
        // computed ones. The triangle therefore stays where it was at copy time.
        if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
        {
            focus_point1 = focus_point1_copied;
            focus_point2 = focus_point2_copied;
            focus_point3 = focus_point3_copied;
        }
        Point[] triangle_Points = { focus_point1, focus_point2, focus_point3 };
        g.FillPolygon(brush, triangle_Points);

        // The second triangle is drawn only for linear probes when requested. Its points are also
        // stored in the multifocus fields.
        if (isDrag2ndFocusPoint && mUIFeature.isLinear())
        {
            pt2_x = (-mUsImageFull.us_image_full.Location.X) + HalfTriangleSideDist;
            pt2_y = (int)mUsImageFull.f2ndFocusPointY_in_us_image + mUsImageFull.scaledTopSpace_height;

            pt1_x = (-mUsImageFull.us_image_full.Location.X);
            pt1_y = pt2_y - (int)(HalfTriangleSideDist * Math.Atan(Math.PI / 4));

            pt3_x = (-mUsImageFull.us_image_full.Location.X);
            pt3_y = pt2_y + (int)(HalfTriangleSideDist * Math.Atan(Math.PI / 4));

            multifocus_point1 = new Point((int)pt1_x, (int)pt1_y);
            multifocus_point2 = new Point((int)pt2_x, (int)pt2_y);
            multifocus_point3 = new Point((int)pt3_x, (int)pt3_y);
            if ((mUsImageMode == 1) && (isCopiedToSplit2Screen == true))
            {
                multifocus_point1 = multifocus_point1_copied;
                multifocus_point2 = multifocus_point2_copied;
                multifocus_point3 = multifocus_point3_copied;
            }

            Point[] triangle_Points2 = { multifocus_point1, multifocus_point2, multifocus_point3 };
            g.FillPolygon(brush, triangle_Points2);
        }

    }

    private void timer_long_click_Tick(object sender, EventArgs e)
    {
        // Fires only after more than 400 ms since the last reset. The timestamp is then reset, so
        // repeated triggers are at least 400 ms apart.
        if ((DateTime.Now - DateTimeMouseDownFocus).TotalMilliseconds > 400)
        {
            Console.WriteLine("timer_long_click_Tick is clicked");

            DateTimeMouseDownFocus = DateTime.Now;
            mUsImageFull.bUsImage_Long_Click_Trigger = true;

            /*
             * Matrix values
             * ScaleX - image resize zoom level by X-axis
             * TransX - image's X translation offset
             * SkewX - image's X skew offset
             * ScaleY - image resize zoom level by Y-axis
             * TransY - image's Y translation offset
             * SkewY - image's Y skew offset
             */

            float mTransX = matrixValues[Matrix.MTRANS_X]; //image don't rotate, no MSKEW
            float mScaleX = matrixValues[Matrix.MSCALE_X];

            float mTransY = matrixValues[Matrix.MTRANS_Y];
            float mScaleY = matrixValues[Matrix.MSCALE_Y];

            /*
             * Linear image
             */
            float focus_percentage_imageview = 0;
            // On a linear probe, the press Y is mapped back to kernel pixels as (y − transY) /
            // scaleY and divided by the image height. For example, y = 300, trans 20 and scale 2
            // give 140, and 140 / 560 gives 0.25.
            if (mUIFeature.isLinear())
            {
                mUsImageFull.fFocusPointY_in_kernel_image = ((float)nMouseDownFocusPt_Y - (float)mTransY) / mScaleY;

                /*
                 * percentage of Depth by image size
                 */
                focus_percentage_imageview = ((float)mUsImageFull.fFocusPointY_in_kernel_image / (float)LibManager.libGetImageHeightPx());
            }

            /*
             *  Matrix Image
             */
            else
            {
                // On a curved probe, the scaled gap is subtracted only when the image is not
                // mirrored. The result is divided by parameter (current mode, 3) times c. When
                // mirrored, the fraction is inverted as 1 minus the fraction.
                float b = (float)(LibManager.libGetProbeRadius_Ex() - LibManager.libGetProbeRadius_Ex() * Math.Cos(LibManager.libGetTheta())) / 10f;
                float c = LibManager.GetImageHeightPx() / (LibManager.GetDepth() + b);
                float pixel_of_b = b * c;
                float scaledTopSpace_Height = pixel_of_b * mScaleY;
                float scale_image = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 3) * c;

                if (mirrorUpDownOn)
                {
                    mUsImageFull.fFocusPointY_in_kernel_image = (nMouseDownFocusPt_Y - mTransY) / mScaleY;
                    focus_percentage_imageview = ((float)mUsImageFull.fFocusPointY_in_kernel_image / (float)scale_image);
                    focus_percentage_imageview = 1 - focus_percentage_imageview;
                }
                else
                {
                    mUsImageFull.fFocusPointY_in_kernel_image = (((nMouseDownFocusPt_Y - mTransY) / mScaleY) - scaledTopSpace_Height);
                    focus_percentage_imageview = ((float)mUsImageFull.fFocusPointY_in_kernel_image / (float)scale_image);
                }
            }

            /*
             * Convert focus_percentage to between 0% ~ 100%.
             */
            if (focus_percentage_imageview < 0)
            {
                focus_percentage_imageview = 0;
            }
            else if (focus_percentage_imageview > 1)
            {
                focus_percentage_imageview = 1;
            }

            Console.WriteLine("Focus_percentage = {0}", focus_percentage_imageview);
            LibManager.libSetDepthPercentageFocus(focus_percentage_imageview);

            // The multi-focus percentage is read back from the library, so the redraw below uses
            // its current value.
            mUsImageFull.fMultiFocusPointPercentage = (float)(LibManager.libDalvovikGetParam(0, 50)); // ImageMode_CurrMode, ImageMode_Multi_Focus_Sel

            // Requests a repaint, so the ruler and the focus triangles show the new focus depth.
            DrawRuler(mUIFeature);
        }
    }

}
