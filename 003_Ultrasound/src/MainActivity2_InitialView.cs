/*
 * Lays out the main scanning form and sets up its per-probe state from the name of the activity
 * that opened it. InitialLayout first measures the taskbar, then sizes the top bar, the left mode
 * panel and the right panel from the form size. The image view fills the gap between those panels,
 * and most overlays, tables and dialogs are then sized and centred from that area.
 * InitialParameter replaces the shared mUIFeature for the connected probe, reads the permission
 * flags, records the Wi-Fi channel and sends parameter 206 to the library. InitialLayout reads
 * mUIFeature in two places: for the body mark list and for the screen mode of a saved exam.
 */
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection.Emit;
using System.Windows.Forms;
using Ultrasound.CustomView.Bodymark;
using Ultrasound.CustomView.Measure;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.UsImageView;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        public void InitialLayout(string callingActivityName)
        {
            // When the caller is AnnotationActivity, nothing is laid out, so every control keeps
            // its current bounds and visibility.
            if (callingActivityName == "AnnotationActivity") { return; }

            // Get screen size except taskbar
            // RECT class and SystemParametersInfo() are Win32 API
            RECT workingRect = new RECT();
            // With SPI_GETWORKAREA, the Win32 call fills the RECT with the primary display's work
            // area, which is the screen minus the taskbar.
            SystemParametersInfo(SPI_GETWORKAREA, 0, ref workingRect, 0);

            // Taskbar height
            Rectangle primaryRect = Screen.PrimaryScreen.Bounds;
            // Example: screen height 1080 and work area from 0 to 1040 give taskbarHeight 40. If
            // the taskbar is docked at a side, the work area keeps the full height and the result
            // is 0.
            taskbarHeight = primaryRect.Height - (workingRect.Bottom - workingRect.Top);

            // The top bar spans the full form width and one twelfth of its height, e.g. 1920 x
            // 1080 gives 1920 x 90. The later widths and heights are derived from this.
            panel_top_bar.Size = new Size(Width, Height/12);
            // The mode panel is one eighth of the form width and fills the height between the top
            // bar and the taskbar. Example: 240 x (1080 - 90 - 40) = 240 x 950.
            panel_Modes.Size = new Size(Width / 8, Height - panel_top_bar.Height - taskbarHeight);

            int w = 0;
            // h is the bottom edge of the top bar, so the mode panel starts directly under it.
            int h = panel_top_bar.Location.Y + panel_top_bar.Height;
            panel_Modes.Location = new Point(w, h);
            
            // The right panel is a tenth of the top bar's width and the same height as the mode
            // panel, e.g. 192 x 950.
            flowLayoutPanel_Right_Panel.Size = new Size(panel_top_bar.Size.Width / 10, Height - panel_top_bar.Height - taskbarHeight);
            // This is right-aligned to the form width plus 2 pixels, e.g. 1920 - 192 + 2 = 1730.
            w = Width - flowLayoutPanel_Right_Panel.Width + 2;
            h = panel_Modes.Location.Y;
            flowLayoutPanel_Right_Panel.Location = new Point(w, h);

            w = panel_Modes.Width;
            h = panel_Modes.Location.Y;
            // The image view's left edge is the mode panel's right edge, and its top matches the
            // mode panel, e.g. (240, 90).
            mUsImgVList[0].Location = new Point(w, h);
            // The width is what the two side panels leave, e.g. 1920 - 240 - 192 = 1488. The
            // height equals the mode panel's, 950.
            mUsImgVList[0].Size = new Size(Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width,
                Height - panel_top_bar.Height - taskbarHeight);

            w = panel_Modes.Location.X;
            // The top bar's height is added to button_PD's Y, and the panel begins 5 pixels past
            // that button's bottom.
            h = panel_top_bar.Height + button_PD.Location.Y + button_PD.Height + 5;
            flowLayoutPanel_Controls.Location = new Point(w, h);
            // Adding the top bar height back makes the panel end at the mode panel's bottom.
            // Example: h = 90 + 300 + 60 + 5 = 455 gives height 950 - 455 + 90 = 585, and 455 +
            // 585 = 1040.
            flowLayoutPanel_Controls.Size = new Size(panel_Modes.Width, (panel_Modes.Height - h) + panel_top_bar.Height);


            // These values are captured right after sizing and before
            // RefreshControlsPanelLayoutAfterContentChange runs near the end of this method.
            flowlayoutpanel_controls_h = flowLayoutPanel_Controls.Height;
            flowlayoutpanel_controls_w = flowLayoutPanel_Controls.Width;

            w = panel_Modes.Location.X;
            // The freeze panel follows the same formula as the controls panel but starts under
            // button_Freeze. It therefore covers the same column below that button.
            h = panel_top_bar.Height + button_Freeze.Location.Y + button_Freeze.Height + 5;
            mFreezeLeftView.Location = new Point(w, h);
            mFreezeLeftView.Size = new Size(panel_Modes.Width, (panel_Modes.Height - h) + panel_top_bar.Height);
            // The freeze panel lays out its children only after it has its final size. It stays
            // hidden until something shows it.
            mFreezeLeftView.InitialLayout(button_Freeze.Font);
            mFreezeLeftView.Hide();

            // The End Exam label sits at 82.5% of the top bar width, e.g. 1584 of 1920. The status
            // icons are chained leftwards from it.
            w = (int)(panel_top_bar.Width * 0.825);
            h = label_MRN_Top_Title.Location.Y;
            label_end_exam.Location = new Point(w, h);

            // The battery icon goes two of its own widths left of the label and is centred
            // vertically in the top bar.
            w = label_end_exam.Location.X - pictureBox_Battery.Width * 2;
            h = (panel_top_bar.Height - pictureBox_Battery.Height) / 2;
            pictureBox_Battery.Location = new Point(w, h);

            // The Wi-Fi icon and then the temperature icon each step 1.1 widths left of the
            // previous icon, so a small gap separates them. Each is centred vertically.
            w = (int)(pictureBox_Battery.Location.X - pictureBox_Battery.Width * 1.1);
            h = (panel_top_bar.Height - pictureBox_WiFi.Height) / 2;
            pictureBox_WiFi.Location = new Point(w, h);

            w = (int)(pictureBox_WiFi.Location.X - pictureBox_WiFi.Width * 1.1);
            h = (panel_top_bar.Height - pictureBox_Temperature.Height) / 2;
            pictureBox_Temperature.Location = new Point(w, h);

            // The CSBar size comes from the image width alone: 1488 gives 372 x 186.
            CSBar.Size = new Size(mUsImgVList[0].Width / 4, mUsImgVList[0].Width / 8);
            // The bar is centred horizontally over the image view: 240 + (1488 - 372) / 2 = 798.
            w = mUsImgVList[0].Location.X + (mUsImgVList[0].Width - CSBar.Width) / 2;
            // The image height is used as an offset from the top bar's Y, not from the image
            // view's Y. With the top bar at 0: 950 - 186 = 764.
            h = panel_top_bar.Location.Y + (mUsImgVList[0].Height - CSBar.Height);
            CSBar.Location = new Point(w, h);
            // The bar lays out its content with button_B's font and the screen DPI factor, and it
            // starts hidden.
            CSBar.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
            CSBar.Visible = false;

            // Measure window view
            w = panel_Modes.Width;
            // The measure window starts at 58% of the form height, at the image area's left edge.
            // Its width is 90% of the image area's width.
            h = (int)(Height * 0.58);
            mMeasureWindowView.Location = new Point(w, h);
            mMeasureWindowView.Size = new Size((int)((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9), Height / 5);

            // Annotate Fixed Text
            mAnnotateSelectView.Size = new Size((int)((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.2), Height / 8);
            // InitialLayout runs after the size is set and before the location is set, because the
            // location below uses this view's height.
            mAnnotateSelectView.InitialLayout();
            w = panel_Modes.Width;
            // The bottom of this view lines up with the bottom of the freeze panel's annotation
            // table. This needs mFreezeLeftView to be placed and laid out first, which happens
            // above.
            h = mFreezeLeftView.Top + mFreezeLeftView.tableLayoutPanel_annot.Bottom - mAnnotateSelectView.Height;
            mAnnotateSelectView.Location = new Point(w, h);

            // AI Measure Window View
            this.mAIMeasureView.Size = new Size((int)((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.9), Height / 6);
            w = panel_Modes.Width;
            // The AI measure view's top sits at 78% of the form height.
            h = Height - (int)(Height * 0.22);
            this.mAIMeasureView.Location = new Point(w, h);

            // 膀胱测量窗
            w = panel_Modes.Width;
            h = (int)(Height * 0.58);
            mBladderMeasView.Location = new Point(w, h);
            // SetSize is used here instead of the Size property. The width is 25.5% of the image
            // area and the height is a seventh of the form.
            mBladderMeasView.SetSize((int)((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 0.255), Height / 7);

            // 初始化影像并Show
            mUsImgVList[0].SetImageBitmap(bimage, false, false);
            mUsImgVList[0].BringToFront();
            mUsImgVList[0].Show();
            // The depth box sits one eighteenth of the image area's width inside its left edge, at
            // 85% of the form height. It is raised so the image view does not cover it.
            comboBox_depth.Location = new System.Drawing.Point(panel_Modes.Width + (Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) / 18, (int)(Height * 0.85));
            comboBox_depth.BringToFront();
            comboBox_depth.Visible = true;

            // This runs after the End Exam label and the status icons in the top bar have
            // positions.
            UpdateTopBarInformationsAndLocations();

            // The fps, Wi-Fi channel and socket port labels start hidden.
            label_fps.Visible = false;
            label_WiFi_Channel.Visible = false;
            label_socketPort.Visible = false;

            // RegRW is right-aligned with the right panel's right edge and sits just under the top
            // bar.
            w = flowLayoutPanel_Right_Panel.Location.X + flowLayoutPanel_Right_Panel.Size.Width - RegRW.Size.Width;
            h = panel_top_bar.Location.Y + panel_top_bar.Size.Height;
            RegRW.Location = new Point(w, h);
            RegRW.Visible = false;

            // TgcView gets the form width and the right panel height for its own layout before it
            // is positioned.
            TgcView.InitialLayout(Width, flowLayoutPanel_Right_Panel.Height);

            // The left edge is 0.65 of the TGC picture's width in from the form's right edge.
            // Example: a picture width of 200 gives 1920 - 130 = 1790.
            w = Width - (int)(TgcView.pictureBox_tgc.Width * 0.65);
            h = flowLayoutPanel_Right_Panel.Location.Y;
            TgcView.Location = new Point(w, h);
            TgcView.pictureBox_refresh.Visible = false;
            TgcView.BringToFront();

            // The menu view is built, then hidden until it is opened.
            MenuViewInitialization();
            MenuView.Visible = false;

            // The About view is half the top bar width and 90% of the form height. It is centred
            // in the form, raised and hidden.
            AboutView.Size = new Size(panel_top_bar.Width / 2, (int)(Height * 0.9));
            w = (panel_top_bar.Size.Width - AboutView.Width) / 2;
            h = (Height - AboutView.Height) / 2;
            AboutView.Location = new Point(w, h);
            AboutView.BringToFront();
            AboutView.Visible = false;

            // The share-screen view is 70% x 50% of the form, centred, and laid out with the
            // form's font.
            mShareScreenView.Size = new Size((int)(Width * 0.7), (int)(Height * 0.5));
            w = (Width / 2) - (mShareScreenView.Width / 2);
            h = (Height / 2) - (mShareScreenView.Height / 2);
            mShareScreenView.Location = new Point(w, h);
            mShareScreenView.InitialLayout(Font, ScrScaleFactor.GetScrDPIFactor());
            mShareScreenView.Visible = false;

            // The preset panel is a square with a side of half the form height, centred in the
            // form.
            mPanelPreset.Size = new Size(Height / 2, Height / 2);
            w = ((Width - mPanelPreset.Width) / 2);
            h = ((Height - mPanelPreset.Height) / 2);
            mPanelPreset.Location = new Point(w, h);

            // The toast label is anchored at 37% across and 85% down the form.
            w = (int)(Width * 0.37);
            h = (int)(Height * 0.85);
            toastLabel.Location = new Point(w, h);

            // The loading icon is a square with a side of 2% of the form width, e.g. 38 at 1920.
            pictureBox_loading.Size = new Size((int)(Width * 0.02), (int)(Width * 0.02));
            // The icon is centred in the image area horizontally: 240 + (1488 - 38) / 2 = 965.
            w = panel_Modes.Location.X + panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - pictureBox_loading.Width) / 2);
            // Vertically it is centred in the area below the top bar: 90 + (1080 - 90 - 38) / 2 =
            // 566.
            h = panel_top_bar.Location.Y + panel_top_bar.Height + ((Height - panel_top_bar.Height - pictureBox_loading.Height) / 2);
            pictureBox_loading.Location = new Point(w, h);

            // This message will appear inmediately upon pressing 'Make Video' button
            this.Controls.Add(Make_Video_Status);
            // The initial text starts the progress at 0.0%.
            Make_Video_Status.Text = Properties.Resources.make_video_loading_two + Environment.NewLine + Properties.Resources.video_progress + " 0.0%";
            // The background uses the toast alpha over dark gray, so the label is translucent like
            // the toast.
            Make_Video_Status.BackColor = Color.FromArgb(alpha_ToastLabel, LibManager.DALVOVIKColors.DarkGray);
            Make_Video_Status.ForeColor = Color.White;
            Make_Video_Status.TextAlign = ContentAlignment.MiddleCenter;
            // With AutoSize off, the fixed size of 30% x 12% of the form holds both text lines.
            Make_Video_Status.AutoSize = false;
            Make_Video_Status.Size = new Size((int)(Width * 0.3), (int)(Height * 0.12));
            // The label is centred horizontally on the loading icon. Example: 965 + (38 - 576) / 2
            // = 696.
            w = pictureBox_loading.Location.X + ((pictureBox_loading.Width - Make_Video_Status.Width) / 2);
            // The top is one and a half icon heights below the icon's top, e.g. 566 + 57 = 623, so
            // the text sits just under the spinner.
            h = pictureBox_loading.Location.Y + ((pictureBox_loading.Height * 3 / 2));
            Make_Video_Status.Location = new Point(w, h);
            Make_Video_Status.Visible = false;

            // The body mark picker is half the form width and 60% of its height, centred.
            mBodymarkSelectView.Size = new Size(Width / 2, (int)(Height * 0.6));
            w = (Width - mBodymarkSelectView.Size.Width) / 2;
            h = (Height - mBodymarkSelectView.Size.Height) / 2;
            mBodymarkSelectView.Location = new Point(w, h);

            // Initial layout of registered/cached bodymark list
            if (callingActivityName != "PatientActivity")
            {
                // Both ids reset to 0 before the picker builds its list against the current preset
                // label. When the caller is PatientActivity, the ids keep their values and this
                // InitialLayout is skipped.
                mSettingId = 0;
                mPresetId = 0;
                mBodymarkSelectView.InitialLayout(mUIFeature, mSettingId, mPresetId, label_RP_Curr_Preset.Text);
            }

            // Bodymark drawing view
            mBodymarkView.Size = new Size((int)(Height * 0.7), (int)(Height * 0.7));
            w = (Width - mBodymarkView.Size.Width) / 2;
            h = (Height - mBodymarkView.Size.Height) / 2;
            mBodymarkView.Location = new Point(w, h);
            mBodymarkView.InitialLayout(BodymarkView.BODYMARK_ADJUST_VIEW);

            // 第二张图片
            mBladderMeasSave2ndImage.Size =
             new Size((int)(this.Width / 2.5), this.Height / 5);
            // The second-image view is Width / 2.5 by Height / 5, centred in the form.
            mBladderMeasSave2ndImage.Location = new Point(this.Width / 2 - mBladderMeasSave2ndImage.Width / 2,
                this.Height / 2 - mBladderMeasSave2ndImage.Height / 2);

            // The dual-screen import preview is a square with a side of 80% of the form height,
            // centred.
            pictureBox_dual_screen_import_smallImage.Size = new Size((int)(this.Height * 0.8), (int)(this.Height * 0.8));
            pictureBox_dual_screen_import_smallImage.Location = new Point(
                this.Width / 2 - pictureBox_dual_screen_import_smallImage.Width / 2,
                this.Height / 2 - pictureBox_dual_screen_import_smallImage.Height / 2);
            // Image.FromFile resolves the path against the process working directory and throws if
            // the file is absent.
            pictureBox_dual_screen_import_smallImage_close.Image = Image.FromFile(@".\Resource\close_icon45_45.png");
            pictureBox_dual_screen_import_smallImage_close.Size = new Size((int)(this.Height * 0.06), (int)(this.Height * 0.06));
            // The coordinates come from the preview's own width with Y 0. They place the close
            // icon at the preview's top-right corner when the icon is a child of the preview.
            pictureBox_dual_screen_import_smallImage_close.Location = new Point(
                pictureBox_dual_screen_import_smallImage.Width - pictureBox_dual_screen_import_smallImage_close.Width,
                0);
            pictureBox_dual_screen_import_smallImage_confirm.Image = Image.FromFile(@".\Resource\ic_done_black.png");
            pictureBox_dual_screen_import_smallImage_confirm.Size = new Size((int)(this.Height * 0.08), (int)(this.Height * 0.08));
            // The confirm icon is centred horizontally in the preview with its top at 85% of the
            // preview's height.
            pictureBox_dual_screen_import_smallImage_confirm.Location = new Point(
                pictureBox_dual_screen_import_smallImage.Width / 2 - pictureBox_dual_screen_import_smallImage_confirm.Width / 2,
                (int)(pictureBox_dual_screen_import_smallImage.Height * 0.85));

            // This is the width of the image area between the side panels. The later centred
            // dialogs use it.
            int panelFrozenImageWidth = Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width;
            // EF exterior view
            mEFTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 11 / 20), Height * 2 / 3);
            // The table is centred in the image area and its bottom rests on the taskbar. Example:
            // X = 240 + (1488 - 818) / 2 = 575, Y = 1080 - 40 - 720 = 320.
            mEFTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mEFTable.Width) / 2),
                Height - taskbarHeight - mEFTable.Height);
            mEFTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize EF expand function
            this.mEFTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            // The expand button is a square of Height / 20, e.g. 54. It sits 1.5 of its widths
            // right of the mode panel, so X = 321, and its bottom rests on the taskbar at Y 986.
            this.mEFTableExpand.Location = new Point(panel_Modes.Width + mEFTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mEFTableExpand.Height);
            // The current isEFTableExpand flag is passed so the table and button start in the
            // matching state.
            this.EFTable_RelatedStatusInitialization(this.isEFTableExpand);

            // BSA exterior view
            mBSATable.Size = new Size((int)(panelFrozenImageWidth * 0.4), Height * 2 / 3);
            // The BSA table is centred in the image area and in the height above the taskbar.
            // Example: width 595, X = 240 + 744 - 297 = 687, Y = 520 - 360 = 160.
            mBSATable.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mBSATable.Width / 2)),
                ((Height - taskbarHeight) / 2) - (mBSATable.Height / 2));
            mBSATable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // DF/FS measure table initialization.
            VentricleMeasureTableInitialization(this.isVentricleMeasureTableExpand);

            // Calendar.
            mCalendarTable.Size = new Size(Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width,
                (Height - panel_top_bar.Height - taskbarHeight) / 2);
            // The Y value is the average of the mode panel's top and the calendar's height.
            // Example: (90 + 475) / 2 = 282.
            mCalendarTable.Location = new Point(panel_Modes.Width, (panel_Modes.Location.Y + mCalendarTable.Height) / 2);
            mCalendarTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // OB early - Tab1.
            mOBEarlyTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                Height * 12 / 25);
            // Each OB table from here uses two thirds of the image area's width, is centred in it,
            // and has its bottom on the taskbar. Only the height differs.
            mOBEarlyTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBEarlyTable.Width) / 2),
                Height - taskbarHeight - mOBEarlyTable.Height);
            mOBEarlyTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB early expand function
            this.mOBEarlyTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            // Each OB expand button gets the same bounds as the EF expand button above. Each is
            // followed by its own status initialization with its own expand flag.
            this.mOBEarlyTableExpand.Location = new Point(panel_Modes.Width + mOBEarlyTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mOBEarlyTableExpand.Height);
            this.OBEarlyTable_RelatedStatusInitialization(this.isOBEarlyTableExpand);

            // OB Mid Late - Tab2.
            mOBMidLateTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                Height * 4 / 5);
            // The mid/late table is four fifths of the form height, e.g. 864 at 1080.
            mOBMidLateTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBMidLateTable.Width) / 2),
                Height - taskbarHeight - mOBMidLateTable.Height);
            mOBMidLateTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Mid Late expand function
            this.mOBMidLateTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBMidLateTableExpand.Location = new Point(panel_Modes.Width + mOBMidLateTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mOBMidLateTableExpand.Height);
            this.OBMidLateTable_RelatedStatusInitialization(this.isOBMidLateTableExpand);

            //OB Canine - Tab3.
            mOBCanineTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                mOBMidLateTable.Height * 8 / 10);
            // The canine height is 8/10 of the mid/late table's height, e.g. 691. So this block
            // must stay after the mid/late sizing.
            mOBCanineTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBCanineTable.Width) / 2),
                Height - taskbarHeight - mOBCanineTable.Height);
            mOBCanineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Canine expand function
            this.mOBCanineTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBCanineTableExpand.Location = new Point(panel_Modes.Width + mOBCanineTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mOBCanineTableExpand.Height);
            this.OBCanineTable_RelatedStatusInitialization(this.isOBCanineTableExpand);

            //OB Feline - Tab4.
            mOBFelineTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                Height * 9 / 25);
            // The feline table and the bovine, ovine, porcine and equine tables after it all share
            // the 9/25 height.
            mOBFelineTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBFelineTable.Width) / 2),
                Height - taskbarHeight - mOBFelineTable.Height);
            mOBFelineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Feline expand function
            this.mOBFelineTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBFelineTableExpand.Location = new Point(panel_Modes.Width + mOBFelineTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mOBFelineTableExpand.Height);
            this.OBFelineTable_RelatedStatusInitialization(this.isOBFelineTableExpand);

            //OB Bovine - Tab5.
            mOBBovineTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                Height * 9 / 25);
            mOBBovineTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBBovineTable.Width) / 2),
                Height - taskbarHeight - mOBBovineTable.Height);
            mOBBovineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Bovine expand function
            this.mOBBovineTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBBovineTableExpand.Location = new Point(panel_Modes.Width + mOBBovineTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mOBBovineTableExpand.Height);
            this.OBBovineTable_RelatedStatusInitialization(this.isOBBovineTableExpand);

            //OB Ovine - Tab6.
            mOBOvineTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                Height * 9 / 25);
            mOBOvineTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBOvineTable.Width) / 2),
                Height - taskbarHeight - mOBOvineTable.Height);
            mOBOvineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Ovine expand function
            this.mOBOvineTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBOvineTableExpand.Location = new Point(panel_Modes.Width + mOBOvineTableExpand.Width * 3 / 2,
                Height - taskbarHeight - mOBOvineTableExpand.Height);
            this.OBOvineTable_RelatedStatusInitialization(this.isOBOvineTableExpand);

            //OB Porcine
            mOBPorcineTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                 Height * 9 / 25);
            mOBPorcineTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBPorcineTable.Width) / 2),
                Height - taskbarHeight - mOBPorcineTable.Height);
            mOBPorcineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Porcine expand function
            this.mOBPorcineTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBPorcineTableExpand.Location = new Point(panel_Modes.Width + mOBPorcineTableExpand.Width * 3 / 2,
                                    Height - taskbarHeight - mOBPorcineTableExpand.Height);
            this.OBPorcineTable_RelatedStatusInitialization(this.isOBPorcineTableExpand);

            //OB Equine
            mOBEquineTable.Size = new Size(((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width) * 2 / 3),
                 Height * 9 / 25);
            mOBEquineTable.Location = new Point(panel_Modes.Width + ((Width - panel_Modes.Width - flowLayoutPanel_Right_Panel.Width - mOBEquineTable.Width) / 2),
                Height - taskbarHeight - mOBEquineTable.Height);
            mOBEquineTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            //initialize OB Equine expand function
            this.mOBEquineTableExpand.Size = new Size(this.Height / 20, this.Height / 20);
            this.mOBEquineTableExpand.Location = new Point(panel_Modes.Width + mOBEquineTableExpand.Width * 3 / 2,
                                    Height - taskbarHeight - mOBEquineTableExpand.Height);
            this.OBEquineTable_RelatedStatusInitialization(this.isOBEquineTableExpand);

            // LVOT edit table
            mLVOTEditTable.Size = new Size((int)(panelFrozenImageWidth * 0.3), Height / 4);
            // The LVOT table and the dialogs below are centred in the image area and in the height
            // above the taskbar. Only their sizes differ.
            mLVOTEditTable.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mLVOTEditTable.Width / 2)),
                ((Height - taskbarHeight) / 2) - (mLVOTEditTable.Height / 2));
            mLVOTEditTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Hip Joint angle dialog
            mHipJointDialog.Size = new Size((int)(panelFrozenImageWidth * 0.3), Height / 6);
            mHipJointDialog.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mHipJointDialog.Width / 2)),
                                                ((Height - taskbarHeight) / 2) - (mHipJointDialog.Height / 2));
            mHipJointDialog.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // SuperFicial Mirror View
            mRemoveSuperFicialMirrorView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.2));
            // This view's width is 60% of the whole form, not of the image area, so it can extend
            // past the image area's edges.
            mRemoveSuperFicialMirrorView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mRemoveSuperFicialMirrorView.Width / 2)),
                                        ((Height - taskbarHeight) / 2) - (mRemoveSuperFicialMirrorView.Height / 2));
            mRemoveSuperFicialMirrorView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Local WiFi Configuration Invalid Warning View
            mInvalidWiFiWarningView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.2));
            mInvalidWiFiWarningView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mInvalidWiFiWarningView.Width / 2)),
                                        ((Height - taskbarHeight) / 2) - (mInvalidWiFiWarningView.Height / 2));
            mInvalidWiFiWarningView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Local WiFi Search View
            mWiFiConfirmView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.2));
            mWiFiConfirmView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mWiFiConfirmView.Width / 2)),
                                        ((Height - taskbarHeight) / 2) - (mWiFiConfirmView.Height / 2));
            mWiFiConfirmView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Preset change message view.
            mPresetChangeMessageView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.4));
            mPresetChangeMessageView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mPresetChangeMessageView.Width / 2)),
                                        ((Height - taskbarHeight) / 2) - (mPresetChangeMessageView.Height / 2));
            mPresetChangeMessageView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Make One-Frame Video Alert
            mMakeVideoOneImgAlert.Size = new Size((int)(Width * 0.5), (int)(Height * 0.2));
            mMakeVideoOneImgAlert.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mMakeVideoOneImgAlert.Width / 2)),
                                        ((Height - taskbarHeight) / 2) - (mMakeVideoOneImgAlert.Height / 2));
            mMakeVideoOneImgAlert.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Disconnection Message
            mDisconnectDialogView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.3));
            mDisconnectDialogView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mDisconnectDialogView.Width / 2)),
                                        ((Height - taskbarHeight) / 2) - (mDisconnectDialogView.Height / 2));
            mDisconnectDialogView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Upgrading Improvement Message
            mProbeConnectionImprovementNotificationView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.3));
            mProbeConnectionImprovementNotificationView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mProbeConnectionImprovementNotificationView.Width / 2)),
                ((Height - taskbarHeight) / 2) - (mProbeConnectionImprovementNotificationView.Height / 2));
            mProbeConnectionImprovementNotificationView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // End Exam Message
            mEndExamView.Size = new Size((int)(Width * 0.6), (int)(Height * 0.25));
            mEndExamView.Location = new Point(panel_Modes.Width + ((panelFrozenImageWidth / 2) - (mEndExamView.Width / 2)),
                ((Height - taskbarHeight) / 2) - (mEndExamView.Height / 2));
            mEndExamView.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());

            // Initial image width
            ImageWidth = LibManager.libGetImageWidthPx();

            // Initial mode status
            UIOnModeSwitched();

            // Change all controls size  
            RefreshControlsPanelLayoutAfterContentChange();

            // Local CPM file access start
            if (callingActivityName == "SavedExamDetailActivity")
            {
                // When reopening a saved exam, the stored screen mode is mapped to a split-screen
                // call. Dual and unfolded dual pass DualIsOn and false with the same mode.
                if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL)
                {
                    split_screen_Click(DualIsOn, false, UIFeature.ScreenMode.MODE_DUAL);
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_DUAL_UNFOLD)
                {
                    split_screen_Click(DualIsOn, false, UIFeature.ScreenMode.MODE_DUAL_UNFOLD);
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_SINGLE)
                {
                    // Bladder single and bladder freeze both request bladder freeze. Bladder dual
                    // requests bladder single.
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_BLADDER_FREEZE);
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_DUAL)
                {
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_BLADDER_SINGLE);
                }
                else if (mUIFeature.GetScreenMode() == UIFeature.ScreenMode.MODE_BLADDER_FREEZE)
                {
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_BLADDER_FREEZE);
                }
                else
                { // VET case
                    // Any other mode passes false and true with MODE_DUAL.
                    split_screen_Click(false, true, UIFeature.ScreenMode.MODE_DUAL);
                }
            }
            // Local CPM file access end

            KeyPreview = true;

            // The loading indicator is shown only after every control has been placed. Setting
            // KeyPreview just before lets the form see key presses before the focused control
            // does.
            ShowLoading();
        }

        /// <summary>
        /// When the caller is SavedExamDetailActivity, this method returns at once. The existing
        /// mUIFeature, feature flags and device parameters are then kept, and InitialLayout's
        /// saved-exam branch reads that existing mUIFeature.
        /// </summary>
        public void InitialParameter(string callingActivityName)
        {
            if (callingActivityName == "SavedExamDetailActivity") { return; }

            // Any previous UIFeature is disposed before it is replaced, so only one instance stays
            // in use.
            if (mUIFeature != null)
            {
                mUIFeature.Dispose();
            }
            // The new feature set is keyed by the real probe id, configured from the default part
            // index and the preset part id, then synced into UsImageView's shared copy.
            mUIFeature = new UIFeature(LibManager.libGetProbeRealId());
            mUIFeature.setFeature(mDefpart_idx, preset_partid);
            UsImageView.SyncUIFeature(mUIFeature);

            label_MRN_Top_Title.Text = DeviceConnActivity.curPM.get_MRN();

            // This resets the first-B-image flag for the new session.
            bFirst_B_img_come_in = false;

            // The preset panel loads its presets for the same probe id used for the UIFeature.
            mPanelPreset.InitPresetInfo(LibManager.libGetProbeRealId());

            // Get feature(s) from SDK
            {
                float[] featureEnabled = new float[32];
                int count = 0;
                // The library writes up to 32 values and returns how many it filled through count.
                LibManager.libDalvovikGetParamArray(-1, 214, featureEnabled, ref count);
                for (int i = 0; i < count; i++)
                {
                    // These features require permission.
                    bFeatureEnable[i] = ((int)featureEnabled[i] == 1);
                }
            }

            // Check current wifi channel
            if (LibManager.libGetWiFiChannel() > 0)
            {
                // The channel is stored only when the library reports a positive value. With 0 or
                // a negative value, the previous wifi_channel_record is kept.
                wifi_channel_record = LibManager.libGetWiFiChannel();
            }

            // For these three API keys, parameter 206 is set to 0 and the method returns, so the
            // branch on setChargeWhileScanning is skipped.
            if (APIKey.GetAPIKey() == "TMP" || APIKey.GetAPIKey() == "TMH" || APIKey.GetAPIKey() == "TMB")
            {
                // Temporarily disable the connection with charging while scanning.
                LibManager.libDalvovikSetParam(0, 206, 0f, 0);
                return;
            }

            // Required for all users except for Temperature-monitored models.
            if (LibManager.setChargeWhileScanning)
            {
                // Enable the connection with charging while scanning.
                LibManager.libDalvovikSetParam(0, 206, 2f, 0);
            }
            else
            {
                LibManager.libDalvovikSetParam(0, 206, 1f, 0);
            }
        }
    } //end of partial class.
}
