/*
 * Lays out the overlay controls of the ultrasound image view and keeps the shared full-image
 * geometry and transform matrix in step with the displayed image. SetInitialUsImageFullInfo runs
 * when a new image size or mode is set. It works out whether the full frame pads the visible image
 * above and below or left and right, then calls CalculateUsImageFullInfo to size us_image_full and
 * write scale and translation into the shared Matrix. Finally it places the gray bar, labels, body
 * mark, ROI and dual-screen buttons relative to the background box. SetScreenState then picks the
 * mode-specific visibility, texts and tracker-bar position, and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, CustomView.OBQ1ToQ4View.OBQ1ToQ4Callback
    {       
        /// <summary>
        /// Walks an else-if chain keyed on the screen mode and mUsImageMode, so only the first
        /// matching combination adjusts the overlays; combinations with no branch keep the resets
        /// made first and the earlier state of everything else.
        /// </summary>
        public void SetScreenState()
        {
            // Starts from the full marker size; the block below may halve it, and integer division
            // rounds down, e.g. a size of 41 becomes 20 by 20.
            Size markerSize = new Size(mUsImageFull.pictureBox_marker_Size, mUsImageFull.pictureBox_marker_Size);
            if (LibManager.libGetMode() == Listener.EnumMode.MODE_M ||
                LibManager.libGetMode() == Listener.EnumMode.MODE_PW ||
                mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL ||
                mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL ||
                mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                // Only the top and bottom halves of a dual layout get the half-size marker; a
                // single image in these modes keeps the full size.
                if (mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualTop ||
                   mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualBtm)
                {
                    // set half size
                    markerSize = new Size(mUsImageFull.pictureBox_marker_Size / 2, mUsImageFull.pictureBox_marker_Size / 2);
                }
            }
            // Only these three screen modes use the size computed above; every other screen mode
            // gets the full size, so M or PW mode alone never shrinks the marker.
            if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL ||
                mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL ||
                mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE)
            {
                mUsImageFull.pictureBox_marker.Size = markerSize;
            }
            else
            {
                mUsImageFull.pictureBox_marker.Size = new Size(mUsImageFull.pictureBox_marker_Size, mUsImageFull.pictureBox_marker_Size);
            }
            // Hides the bladder cancel button and both view labels up front, so only the branch
            // matching the current mode shows them again.
            mUsImageFull.pictureBox_bladder_cancel.Visible = false;
            mUsImageFull.label_bladder_view_text.Visible = false;
            mUsImageFull.label_EF_view_text.Visible = false;
            // Single screen with a single image: the tracker bar centre sits at 70% of the width
            // and 90% of the height, e.g. 560,540 for an 800x600 view, and all dual-screen buttons
            // are hidden.
            if (mUIFeature != null && mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_SINGLE && mUsImageMode == (int)Constants.UsImageModeIndex.ModeSingle)
            {
                mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                mUsImageFull.tracker_bar_y_pos_factor = 0.9f;
                mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                // Puts the collapse icon back on the unfold button and clears isDualScrUnfolded,
                // so a later switch to dual starts from the folded state.
                mUsImageFull.pictureBox_DualScrUnfold.Image = Image.FromFile(".\\Resource\\DualScreen\\icon - Collapse.png");
                mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                isDualScrUnfolded = false;
                mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                // Copy sits at one third of the width, half its own height below the tracker
                // centre; Upload goes at 1.9/3 of the width (506 for a width of 800) and 20% of
                // Copy's height lower than Copy.
                mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 3), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
                mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));
                mUsImageFull.pictureBox_DualScrImport.Visible = false;
                // Import is centred horizontally at 82.5% of the height, e.g. y = 495 when the
                // view is 600 high.
                mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualTop)
            {
                // The top half of a dual screen lifts the tracker bar to 80% of the height; the
                // unfold button is shown here.
                mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                mUsImageFull.tracker_bar_y_pos_factor = 0.8f;
                mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                mUsImageFull.pictureBox_DualScrUnfold.Visible = true;
                // Copy and Upload are shown and placed only while frozen; when live, this branch
                // leaves their visibility as it was.
                if (mIsEnterFreeze)
                {
                    mUsImageFull.pictureBox_DualScrCopy.Visible = true;
                    mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 3), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
                    mUsImageFull.pictureBox_DualScrUpload.Visible = true;
                    mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));
                }
                mUsImageFull.pictureBox_DualScrImport.Visible = false;
                mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualBtm)
            {
                // The bottom half of a dual screen shows only the Import button, with the same
                // centred placement at 82.5% of the height.
                mUsImageFull.pictureBox_DualScrImport.Visible = true;
                mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeSingle)
            {
                // The unfolded dual view with a single image uses the single-screen tracker
                // position but keeps the unfold button and frozen-only Copy and Upload, as the
                // dual top half does.
                mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                mUsImageFull.tracker_bar_y_pos_factor = 0.9f;
                mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                mUsImageFull.pictureBox_DualScrUnfold.Visible = true;
                if (mIsEnterFreeze)
                {
                    mUsImageFull.pictureBox_DualScrCopy.Visible = true;
                    mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 3), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
                    mUsImageFull.pictureBox_DualScrUpload.Visible = true;
                    mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));
                }
                mUsImageFull.pictureBox_DualScrImport.Visible = false;
                mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeSingle)
            {
                // Single bladder screen resets the dual-screen state as plain single mode does,
                // then adds the transverse view label.
                mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                mUsImageFull.tracker_bar_y_pos_factor = 0.9f;
                mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                mUsImageFull.pictureBox_DualScrUnfold.Image = Image.FromFile(".\\Resource\\DualScreen\\icon - Collapse.png");
                mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                isDualScrUnfolded = false;
                mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 3), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
                mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));
                mUsImageFull.pictureBox_DualScrImport.Visible = false;
                mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                
                // The label goes left of and above the gray bar by 80% of its own size, e.g. a
                // gray bar at 700,40 and a 100x30 label give 620,16.
                mUsImageFull.label_bladder_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_bladder_view_text.Height * 0.8)));
                mUsImageFull.label_bladder_view_text.Visible = true;
                mUsImageFull.label_bladder_view_text.Text = Properties.Resources.bladder_transverse;
                mUsImageFull.label_bladder_view_text.Font = MainActivity2.GetButtonFont();
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualTop)
            {
                // The bladder dual top half only labels the view as longitudinal; the tracker bar
                // and dual buttons keep their earlier state.
                mUsImageFull.label_bladder_view_text.Font = MainActivity2.GetButtonFont();
                mUsImageFull.label_bladder_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_bladder_view_text.Height * 0.8)));
                mUsImageFull.label_bladder_view_text.Visible = true;
                mUsImageFull.label_bladder_view_text.Text = Properties.Resources.bladder_longitudinal;
                mUsImageFull.label_bladder_view_text.Font = MainActivity2.GetButtonFont();
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualBtm)
            {
                // The bladder dual bottom half hides Import and shows the cancel button two
                // button-widths in from the right edge and two button-heights down.
                mUsImageFull.pictureBox_DualScrImport.Visible = false;
                mUsImageFull.pictureBox_bladder_cancel.Visible = true;
                mUsImageFull.pictureBox_bladder_cancel.Location = new Point((Width - mUsImageFull.pictureBox_bladder_cancel.Width * 2), (mUsImageFull.pictureBox_bladder_cancel.Height * 2));

                mUsImageFull.label_bladder_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_bladder_view_text.Height * 0.8)));
                mUsImageFull.label_bladder_view_text.Visible = true;
                mUsImageFull.label_bladder_view_text.Text = Properties.Resources.bladder_transverse;
                mUsImageFull.label_bladder_view_text.Font = MainActivity2.GetButtonFont();
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeSingle)
            {
                // Frozen bladder single images are labelled longitudinal and frozen bottom halves
                // transverse, with the same gray-bar-relative position.
                mUsImageFull.label_bladder_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_bladder_view_text.Height * 0.8)));
                mUsImageFull.label_bladder_view_text.Visible = true;
                mUsImageFull.label_bladder_view_text.Text = Properties.Resources.bladder_longitudinal;
                mUsImageFull.label_bladder_view_text.Font = MainActivity2.GetButtonFont();
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE) && mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualBtm)
            {
                mUsImageFull.label_bladder_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_bladder_view_text.Height * 0.8)));
                mUsImageFull.label_bladder_view_text.Visible = true;
                mUsImageFull.label_bladder_view_text.Text = Properties.Resources.bladder_transverse;
                mUsImageFull.label_bladder_view_text.Font = MainActivity2.GetButtonFont();
            }
            else if (mUIFeature != null && (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_EF_FREEZE))
            {
                // EF freeze acts only for the dual halves; a single image in this screen mode
                // keeps just the resets above.
                if (mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualTop ||
                   mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualBtm)
                {
                    // The top half is labelled Systole and the bottom half Diastole; the font is
                    // set before positioning because the location is derived from the label's
                    // current size.
                    if (mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualTop)
                    {                        
                        mUsImageFull.label_EF_view_text.Font = MainActivity2.GetButtonFont();
                        mUsImageFull.label_EF_view_text.Location = new Point(
                        (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_EF_view_text.Width * 0.8),
                        (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_EF_view_text.Height * 0.8)));
                        mUsImageFull.label_EF_view_text.Visible = true;
                        mUsImageFull.label_EF_view_text.Text = "Systole";
                        mUsImageFull.label_EF_view_text.Font = MainActivity2.GetButtonFont();
                    }
                    else if (mUsImageMode == (int)Constants.UsImageModeIndex.ModeDualBtm)
                    {
                        mUsImageFull.label_EF_view_text.Font = MainActivity2.GetButtonFont();
                        mUsImageFull.label_EF_view_text.Location = new Point(
                            (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_EF_view_text.Width * 0.8),
                            (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_EF_view_text.Height * 0.8)));
                        mUsImageFull.label_EF_view_text.Visible = true;
                        mUsImageFull.label_EF_view_text.Text = "Diastole";
                        mUsImageFull.label_EF_view_text.Font = MainActivity2.GetButtonFont();
                    }


                    // Both EF halves raise the tracker bar to 80% of the height and hide the
                    // unfold, Copy, Upload and Import buttons.
                    mUsImageFull.tracker_bar_x_pos_factor = 0.7f;
                    mUsImageFull.tracker_bar_y_pos_factor = 0.8f;
                    mUsImageFull.tracker_bar_centerX = (int)(Width * mUsImageFull.tracker_bar_x_pos_factor);
                    mUsImageFull.tracker_bar_centerY = (int)(Height * mUsImageFull.tracker_bar_y_pos_factor);
                    mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                    // Copy and Upload are moved and hidden only while frozen; otherwise this
                    // branch leaves them untouched.
                    if (mIsEnterFreeze)
                    {
                        mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                        mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 3), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
                        mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                        mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));
                    }
                    mUsImageFull.pictureBox_DualScrImport.Visible = false;
                    mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));

                    // Turns on tracker bar drawing for the EF halves only; no other branch changes
                    // isShowTrackerBar.
                    isShowTrackerBar = true;
                }
            }
            // Repaints the full image so the new marker size and tracker bar take effect.
            mUsImageFull.us_image_full.Invalidate();
        }

        #region CalculateUsImageFullInfo
        /// <summary>
        /// Derives the padded full-image rectangle from us_image and the current zoom scale. It
        /// then stores scale and translation in the shared Matrix, which it reads and writes
        /// through static calls.
        /// </summary>
        void CalculateUsImageFullInfo(Ultrasound.Utils.Zoom zoom)
        {
            // Same-width frames pad above and below. The top space scales with currZoomScale, and
            // the total height adds that space twice; e.g. a space of 50 at scale 1 around a
            // 400x300 image at 100,200 gives a full rectangle at 100,150 that is 400x400.
            if (mUsImageFull.isTopSpace == true)
            {
                mUsImageFull.scaledTopSpace_width = (int)(mUsImageFull.initialTopSpace_width * mUsImageFull.currZoomScale);
                mUsImageFull.scaledTopSpace_height = (int)(mUsImageFull.initialTopSpace_height * mUsImageFull.currZoomScale);
                mUsImageFull.scaledLeftSpace_width = 0;
                mUsImageFull.scaledLeftSpace_height = 0;

                mUsImageFull.us_image_full_pos_x = us_image.Location.X;
                mUsImageFull.us_image_full_pos_y = us_image.Location.Y - mUsImageFull.scaledTopSpace_height;
                mUsImageFull.us_image_full_width = us_image.Width;
                mUsImageFull.us_image_full_height = mUsImageFull.scaledTopSpace_height + us_image.Height + mUsImageFull.scaledTopSpace_height;
            }
            else
            {
                // Otherwise the padding is on the left and right, so the full rectangle moves left
                // by the scaled left width and grows by twice that width, keeping the image
                // height.
                mUsImageFull.scaledTopSpace_width = 0;
                mUsImageFull.scaledTopSpace_height = 0;
                mUsImageFull.scaledLeftSpace_width = (int)(mUsImageFull.initialLeftSpace_width * mUsImageFull.currZoomScale);
                mUsImageFull.scaledLeftSpace_height = (int)(mUsImageFull.initialLeftSpace_height * mUsImageFull.currZoomScale);

                mUsImageFull.us_image_full_pos_x = us_image.Location.X - mUsImageFull.scaledLeftSpace_width;
                mUsImageFull.us_image_full_pos_y = us_image.Location.Y;
                mUsImageFull.us_image_full_width = mUsImageFull.scaledLeftSpace_width + us_image.Width + mUsImageFull.scaledLeftSpace_width;
                mUsImageFull.us_image_full_height = us_image.Height;
            }

            mUsImageFull.us_image_full.Size = new Size(mUsImageFull.us_image_full_width, mUsImageFull.us_image_full_height);
            mUsImageFull.us_image_full.Location = new Point(mUsImageFull.us_image_full_pos_x, mUsImageFull.us_image_full_pos_y);
            // Places the background box at the negated offset of us_image_full, the inverse of the
            // shift applied to the full image.
            mUsImageFull.pictureBox_object_bg.Location = new Point(-mUsImageFull.us_image_full.Location.X, -mUsImageFull.us_image_full.Location.Y);

            // Starts from all nine current Matrix values so entries not overwritten below keep
            // their value.
            float[] mMatrixValues = new float[9];
            // initialize
            for (int i = 0; i < 9; i++)
            {
                mMatrixValues[i] = Ultrasound.Utils.Matrix.getValues(i);
            }

            // copy, MSCALE_X, MSCALE_Y may have changed
            mMatrixValues[Ultrasound.Utils.Matrix.MSCALE_X] = zoom.fInitial_Zoom_scale * zoom.fZoom_scale;
            // Both axes get the same scale, the initial scale times the zoom factor, e.g. 0.8 x
            // 1.5 = 1.2, so the transform never stretches unevenly.
            mMatrixValues[Ultrasound.Utils.Matrix.MSCALE_Y] = zoom.fInitial_Zoom_scale * zoom.fZoom_scale;
            // Translation is the visible image's top-left, not the padded rectangle's.
            mMatrixValues[Ultrasound.Utils.Matrix.MTRANS_X] = us_image.Location.X;
            mMatrixValues[Ultrasound.Utils.Matrix.MTRANS_Y] = us_image.Location.Y;

            // Writes the nine values back, replacing the shared Matrix state read at the start.
            Ultrasound.Utils.Matrix.setValues(mMatrixValues);
        }
        #endregion

        /// <summary>
        /// Resets per-image state and derives the padding from the full and partial image sizes,
        /// then lays out every overlay relative to the background box. SetScreenState is expected
        /// to run afterwards for the mode-specific visibility.
        /// </summary>
        public void SetInitialUsImageFullInfo(int UsImageMode_ID, int fullImageWidth, int fullImageHeight, int partialImageWidth, int partialImageHeight, Ultrasound.Utils.Zoom zoom, bool isResetROI, bool isMirrorOn)
        {
            isEndExam = false;
            mirrorOn = isMirrorOn;
            // Clears the PW focus point unless nIsPWmode is 1 or 2, in which case the existing
            // point is kept.
            if (nIsPWmode != 1 && nIsPWmode != 2)
            {
                pw_focus_point_x = pw_focus_point_y = 0.0f;
            }
            // Zoom restarts at 1, so the padding computed next is used unscaled by
            // CalculateUsImageFullInfo.
            mUsImageFull.currZoomScale = 1.0f;
            // Widths within 2 pixels count as equal, which selects top and bottom padding; e.g. a
            // 640x480 full frame and a 639x400 partial image give a top space of 40.
            if (Math.Abs(fullImageWidth - partialImageWidth) < 3)
            {
                mUsImageFull.isTopSpace = true;
                mUsImageFull.initialTopSpace_width = fullImageWidth;
                mUsImageFull.initialTopSpace_height = (fullImageHeight - partialImageHeight) / 2;
                mUsImageFull.initialLeftSpace_width = 0;
                mUsImageFull.initialLeftSpace_height = 0;
            }
            else
            {
                mUsImageFull.isTopSpace = false;
                mUsImageFull.initialTopSpace_width = 0;
                mUsImageFull.initialTopSpace_height = 0;
                // Otherwise the horizontal gap is split evenly, e.g. (640 - 500) / 2 = 70 on each
                // side, with the full frame height.
                mUsImageFull.initialLeftSpace_width = (fullImageWidth - partialImageWidth) / 2;
                mUsImageFull.initialLeftSpace_height = fullImageHeight;
            }

            // The full rectangle and Matrix are recomputed only when the mUsImageMode field is not
            // 4 or 5. In those modes the layout below uses us_image_full's existing size and
            // location.
            if (mUsImageMode != 4 && mUsImageMode != 5)
            {
                CalculateUsImageFullInfo(zoom);
            }

            // All the following overlay positions derive from the background box, which is sized
            // to the full image here.
            mUsImageFull.pictureBox_object_bg.Size = new Size(mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
            mUsImageFull.pictureBox_object_bg.Location = new Point(-mUsImageFull.us_image_full.Location.X, -mUsImageFull.us_image_full.Location.Y);
            // The gray bar sits three bar-widths in from the right edge and a fifteenth of the
            // height down, e.g. 370,32 for a 400x480 box and a bar 10 wide; the compress bar goes
            // two widths further left.
            mUsImageFull.pictureBox_graybar.Location = new Point(mUsImageFull.pictureBox_object_bg.Width - 3 * mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_object_bg.Height / 15);
            mUsImageFull.pictureBox_compressbar.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - 2 * mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_graybar.Location.Y);

            // The BP icon is a square one fifteenth of the box height, placed at 1/20 of the width
            // and 1/4.5 of the height above the bottom.
            mUsImageFull.pictureBox_BP.Size = new Size((mUsImageFull.pictureBox_object_bg.Height / 15), (mUsImageFull.pictureBox_object_bg.Height / 15));
            mUsImageFull.pictureBox_BP.Location = new Point((mUsImageFull.pictureBox_object_bg.Width / 20), mUsImageFull.pictureBox_object_bg.Height - (int)(mUsImageFull.pictureBox_object_bg.Height / 4.5));

            // The body mark is sized before InitialLayout is called so the small view is laid out
            // at its final size, then placed at 1/35 of the width and 70% of the height.
            mUsImageFull.mBodymarkView.Size = new Size((mUsImageFull.pictureBox_object_bg.Height) / 5, (mUsImageFull.pictureBox_object_bg.Height) / 5);
            mUsImageFull.mBodymarkView.InitialLayout(Ultrasound.CustomView.Bodymark.BodymarkView.BODYMARK_SMALL_VIEW);
            mUsImageFull.mBodymarkView.Location = new Point((mUsImageFull.pictureBox_object_bg.Width) / 35, (int)(mUsImageFull.pictureBox_object_bg.Height * 0.7));

            // The positive speed label sits just above the gray bar and the negative one just
            // below, one bar-width to its left; the unit label is centred vertically beside the
            // bar.
            mUsImageFull.label_max_blood_speed_positive.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_max_blood_speed_positive.Height * 0.9));
            mUsImageFull.label_max_blood_speed_negative.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_graybar.Location.Y + mUsImageFull.pictureBox_graybar.Height);
            mUsImageFull.label_max_blood_speed_unit.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_max_blood_speed_unit.Width, mUsImageFull.pictureBox_graybar.Location.Y + ((mUsImageFull.pictureBox_graybar.Height - mUsImageFull.label_max_blood_speed_unit.Height) / 2));

            // The loading indicator is centred on the whole control, not on the image.
            mUsImageFull.pictureBox_loading.Location = new Point((Width - mUsImageFull.pictureBox_loading.Width) / 2, (Height - mUsImageFull.pictureBox_loading.Height) / 2);

            // Draws the direction mark after the layout above so it uses the new mirror setting.
            DrawDirectionMark(mirrorOn);

            // When an ROI reset is requested, the ROI and line views take the origin and the
            // libGetRPx value from the library. The ROI is then restarted over the background box
            // size with the probe type and vertical mirror state.
            if (isResetROI)
            {
                roiView.SetParams(LibManager.libGetOriginXPx(), LibManager.libGetOriginYPx(), LibManager.libGetRPx());
                roiView.Start(mUsImageFull.pictureBox_object_bg.Width, mUsImageFull.pictureBox_object_bg.Height, IsPhaseArray(), mirrorUpDownOn);
                usLineView.SetParams(LibManager.libGetOriginXPx(), LibManager.libGetOriginYPx(), LibManager.libGetRPx());
            }

            // Any annotation edit in progress is hidden together with its OK and Cancel buttons.
            textBox_annotation.Hide();
            button_OK.Hide();
            button_Cancel.Hide();
            
            // Cine arrows and the unfold button are squares one twentieth of the control height;
            // the arrows start hidden.
            mUsImageFull.pictureBox_CineBufLeftArrow.Size = new Size((Height / 20),
                                                                (Height / 20));
            mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
            mUsImageFull.pictureBox_CineBufRightArrow.Size = new Size((Height / 20),
                                                                (Height / 20));
            mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
            mUsImageFull.pictureBox_DualScrUnfold.Size = new Size((Height / 20),
                                                (Height / 20));
            // The unfold button is pinned to the left edge and centred vertically.
            mUsImageFull.pictureBox_DualScrUnfold.Location = new Point(0, (Height - mUsImageFull.pictureBox_DualScrUnfold.Height) / 2);

            mUsImageFull.pictureBox_DualScrCopy.Size = new Size((Height / 20),
                                                                (Height / 20));
            // Copy is placed at a third of the width while frozen and at half the width otherwise.
            // Its y comes from the tracker_bar_centerY value already stored, which SetScreenState
            // updates afterwards.
            if(mIsEnterFreeze)
            {
                mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 3), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
            }
            else
            {
                mUsImageFull.pictureBox_DualScrCopy.Location = new Point((Width / 2), mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
            }
            
            // Upload is smaller than Copy (a thirtieth of the height) and follows Copy's new
            // location, so it must be placed after Copy.
            mUsImageFull.pictureBox_DualScrUpload.Size = new Size((Height / 30),
                                                                (Height / 30));
            mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));

            // Import is a square one twenty-first of the height, centred at 82.5% of the height,
            // the same placement SetScreenState uses.
            mUsImageFull.pictureBox_DualScrImport.Size = new Size((Height / 21),
                                                                                (Height / 21));
            mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2 - mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
            // The bladder cancel button is sized from the width, not the height, e.g. 26 pixels
            // for a width of 800, and placed two sizes in from the top-right.
            mUsImageFull.pictureBox_bladder_cancel.Size = new Size((Width / 30), (Width / 30));
            mUsImageFull.pictureBox_bladder_cancel.Location = new Point((Width - mUsImageFull.pictureBox_bladder_cancel.Width * 2), (mUsImageFull.pictureBox_bladder_cancel.Height * 2));

            // The bladder label starts level with the gray bar's top; SetScreenState later lifts
            // it by 80% of its height when it is shown.
            mUsImageFull.label_bladder_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y));

            // The EF label already gets the same lifted position that SetScreenState gives it.
            mUsImageFull.label_EF_view_text.Location = new Point(
                    (int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_EF_view_text.Width * 0.8),
                    (mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_EF_view_text.Height * 0.8)));
        }
    }
}
