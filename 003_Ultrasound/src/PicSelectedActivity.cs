/*
 * Hosts a full-window image picker: a top bar with the selection count and print and export icons,
 * an item panel listing the images, and a bottom bar whose buttons depend on which form opened it.
 * The item panel reports selection counts and save results through events, and these update the
 * top label, the delete confirmation view and the export-complete view. The overlay views for
 * delete, export and mixed-content export are child controls that stay hidden until brought to
 * front. Layout is computed from the form height, and later resizes rescale from the size captured
 * at Load, while WndProc keeps the aspect ratio during edge drags. Leaving goes through
 * SwitchToNextForm, which shows the target and then closes or hides this form from a 500 ms timer,
 * setting a flag so FormClosed does not request application exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
    public partial class PicSelectedActivity : Form, IReturnToParentForm
    {
        /// <summary>
        /// Form to return to; InitialLayout reads its Name, so it must be set before Load runs, and
        /// the back and confirm buttons do nothing while it is null.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set just before the timer ticks call Close, so FormClosed can tell a navigation close
        /// from the user closing the window.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// Cleared by SwitchToNextForm and set by ResumeFromChildForm; a pending
        /// timer_Delay_no_close tick reads it to skip hiding a form that was brought back in the
        /// meantime.
        /// </summary>
        private bool _resumefromchildform;
        /// <summary>
        /// Only read in the Resize handler, where it decides whether the resize helper re-records
        /// the current control bounds before scaling.
        /// </summary>
        private bool isActivityLoaded;

        /// <summary>
        /// Sent while the user drags a window edge; LParam points to the proposed screen rectangle,
        /// and WParam holds the edge code compared against the WMSZ constants.
        /// </summary>
        private const int WM_SIZING = 0x0214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;

        /// <summary>
        /// X and Y hold the outer width and height captured in Load and serve as the base for every
        /// later scale ratio; both stay 0 until Load runs.
        /// </summary>
        private float X;
        private float Y;
        private float newScale;
        private float newScaleX;
        private float newScaleY;
        /// <summary>
        /// Captured in the constructor right after InitializeComponent, so it is the designer size
        /// before any layout or window-state change.
        /// </summary>
        protected Size originalFormSize;
        /// <summary>
        /// Latest selection count reported by the item panel; the export click returns early when
        /// it is 0.
        /// </summary>
        private int mSelectImageItem;
        public MyMessageBox MyMessageBox;
        /// <summary>
        /// Bitmask built on each export click: bit 1 for checked items with nImageType 0, bit 2 for
        /// nImageType 1.
        /// </summary>
        public uint nIsContainVideo;

        private Tools.ResizeControl mResizeControl = new Tools.ResizeControl();
        /// <summary>
        /// Initial font size per control Name, recorded once so that repeated scaling always starts
        /// from the designer value instead of compounding.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();
        private PicSelectedImageItemPanel mPicSelectedImageItemPanel = new PicSelectedImageItemPanel();
        private PicSelectedImageItemDeleteView mPicSelectedImageItemDeleteView = new PicSelectedImageItemDeleteView();
        public string name_title_from_SavedExamDetailActivity = "";
        public string file_path_from_SavedExamDetailActivity = "";
        private PicSelectedImageItemExportView mPicSelectedImageItemExportView = new PicSelectedImageItemExportView();
        public PicSelectedImageItemExportCompleteView mPicSelectedImageItemExportCompleteView = new PicSelectedImageItemExportCompleteView();
        public PicSelectedImageItemContainVideoView mPicSelectedImageItemContainVideoView = new PicSelectedImageItemContainVideoView();
        public bool Export_available = true;

        /// <summary>
        /// Adds one extended window style bit to whatever the base class requests; the getter runs
        /// each time the window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;

                return cp;
            }
        }

        /// <summary>
        /// Builds the designer controls, applies a title and icon for three recognised API key
        /// values, and adds the item panel and the four overlay views. Because Controls.Add
        /// appends, these sit below the two designer bars in z-order, and the overlays rely on
        /// BringToFront when shown. Event wiring happens here, before any layout, so the panel's
        /// first selection report already reaches the handlers.
        /// </summary>
        public PicSelectedActivity()
        {
            InitializeComponent();

            // Each recognised key opens an .ico file by a path relative to the working directory;
            // any other key keeps the designer icon and title.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (var stream = System.IO.File.OpenRead(@".\Resource\ZENMERIO\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(stream);
                }
                Text = "ZENMERIO";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (var stream = System.IO.File.OpenRead(@".\Resource\ALF\icon_Zentatro.ico"))
                {
                    Icon = new Icon(stream);
                }
                Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (var stream = System.IO.File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(stream);
                }
                Text = "Quaviza";
            }

            this.Controls.Add(mPicSelectedImageItemPanel);
            this.Controls.Add(mPicSelectedImageItemDeleteView);
            this.Controls.Add(mPicSelectedImageItemExportView);
            this.Controls.Add(mPicSelectedImageItemExportCompleteView);
            this.Controls.Add(mPicSelectedImageItemContainVideoView);

            X = 0;
            Y = 0;
            newScaleX = 0;
            newScaleY = 0;
            newScale = 0;

            originalFormSize = this.Size;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            mPicSelectedImageItemPanel.eventPicSelectedImageItemPanelSelectNumHandler += PicSelectedImageItemPanel_SelectNumHandler;
            mPicSelectedImageItemPanel.eventPicSelectedImageItemPanelSaveCompleteHandler += PicSelectedImageItemPanel_SaveCompleteHandler;
            mPicSelectedImageItemDeleteView.eventPicSelectedImageItemDeleteMouseDownHandler += PicSelectedImageItemDelete_MouseDownHandler;
            mPicSelectedImageItemExportView.eventPicSelectedImageItemExportOKHandler += PicSelectedImageItemExport_OKHandler;
            mPicSelectedImageItemExportCompleteView.eventPicSelectedImageItemExportCompleteHandler += PicSelectedImageItemExportComplete_Handler;
            mPicSelectedImageItemContainVideoView.eventPicSelectedImageItemContainVideoViewConfirmHandler += PicSelectedImageItemContainVideoViewConfirm_Handler;

            // The message box receives the form size at construction time; the Resize handler
            // later rescales and recenters it.
            MyMessageBox = new MyMessageBox(Size, this);
            this.Controls.Add(MyMessageBox);
            }

        /// <summary>
        /// This overload does not call InitialLayout; the name and path it stores are passed to the
        /// item panel when Load runs InitialLayout.
        /// </summary>
        public PicSelectedActivity(Form callingForm, string name_title, string file_path) : this()
        {
            mCallingForm = callingForm;
            name_title_from_SavedExamDetailActivity = name_title;
            file_path_from_SavedExamDetailActivity = file_path;
        }

        public PicSelectedActivity(Form callingForm) : this()
        {
            mCallingForm = callingForm;

            // Lays out once here, so that the item panel's list has been updated before its count
            // is checked below.
            InitialLayout();

            // An empty list after that first layout marks export as unavailable for callers
            // reading Export_available.
            if(mPicSelectedImageItemPanel.mPicSelectedImageItemInfo.Count == 0)
            {
                Export_available = false;
            }
        }

        /// <summary>
        /// The order matters: X and Y must be captured before any scaling, the font sizes must be
        /// recorded before InitialResize reads them by name, and the resize helper's SetTag runs
        /// last so that it records the bounds that InitialLayout produced.
        /// </summary>
        private void PicSelectedActivity_Load(object sender, EventArgs e)
        {
            X = this.Width;
            Y = this.Height;

            //Initial Font Size
            InitialRecordFontSize(this);
            InitialResize(this);

            InitialLayout();
            InitialParameter();

            mResizeControl.SetTag(this);
        }

        /// <summary>
        /// Restores the shared window state, and for a normal window also the shared size and
        /// position that SwitchToNextForm stores through UpdateCurrFormPosScale.
        /// </summary>
        public void FormInitialize()
        {
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == (int)(FormWindowState.Maximized))
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            InitialParameter();
        }

        /// <summary>
        /// Record all controls' initial font size.
        /// </summary>
        /// <param name="cons"></param>
        public void InitialRecordFontSize(Control cons)
        {
            // Walks the whole control tree depth-first; when two controls share a Name, only the
            // first one's size is kept.
            foreach (Control con in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(con.Name))
                {
                    mDictionaryFont.Add(con.Name, con.Font.Size);
                }

                if (con.Controls.Count > 0)
                {
                    InitialRecordFontSize(con);
                }
            }
        }

        /// <summary>
        /// Scales fonts and some sizes from the recorded initial values, and must follow
        /// InitialRecordFontSize on the same tree, since a Name missing from the dictionary throws
        /// KeyNotFoundException. Each font becomes Bold in pixels whatever its designer style was.
        /// The anchor tests use exact equality, so a control anchored Top|Left|Right, such as
        /// either bar panel, gets only its font scaled before the method recurses into its
        /// children.
        /// </summary>
        public void InitialResize(Control cons)
        {
            // 按 Control 比例計算，以 Initial value * Scale factor 的方式設定大小
            foreach (Control con in cons.Controls)
            {
                //根据窗体缩放比例确定控件的值，宽度，高度，左边距和顶边距
                float FontSize = mDictionaryFont[con.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);//獲取控件的字體大小
                con.Font = new Font(con.Font.FontFamily, FontSize, FontStyle.Bold, GraphicsUnit.Pixel);

                // A control named pictureBox_loading is only resized and never moved, whatever its
                // anchor.
                if (con.Name.ToString() == "pictureBox_loading")
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Left | AnchorStyles.Top))
                {
                    // 設定 X , Y 座標
                    con.Location = new Point((int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    // 設定大小
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Right | AnchorStyles.Top))
                {
                    // 設定大小
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (con.Anchor == (AnchorStyles.Left | AnchorStyles.Bottom))
                {
                    // 設定大小
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                // Recursion happens after the parent is scaled, so each child is positioned within
                // the parent's new size.
                if (con.Controls.Count > 0)
                {
                    InitialResize(con);
                }
            }
        }

        /// <summary>
        /// Derives every bar and overlay geometry from the current form height and width. With
        /// Height 900, the top bar is 90 high, the green line sits at y 88, a 60-pixel back icon is
        /// centered at y 15, and the bottom bar is 75 high with its icons at y 7. It also selects
        /// the bottom-bar buttons according to the calling form's Name, then sizes, centers and
        /// hides the overlays.
        /// </summary>
        public void InitialLayout()
        {
            int location_x, location_y;

            //modfiy top_bar size
            panel_top_bar.Size = new Size(panel_top_bar.Width, this.Height / 10);

            //pictureBox_Green_Line
            location_x = panel_top_bar.Location.X;
            // Two pixels up from the bar's bottom, which matches the line's 2-pixel designer
            // height.
            location_y = panel_top_bar.Height - 2;
            pictureBox_Green_Line.Location = new Point(location_x, location_y);

            //pictureBox_icon_back
            location_x = pictureBox_icon_back.Location.X;
            location_y = (panel_top_bar.Height - pictureBox_icon_back.Height) / 2;
            pictureBox_icon_back.Location = new Point(location_x, location_y);

            //label_top_bar_selected
            location_x = label_top_bar_selected.Location.X;
            location_y = (panel_top_bar.Height - label_top_bar_selected.Height) / 2;
            label_top_bar_selected.Location = new Point(location_x, location_y);

            //pictureBox_export
            pictureBox_export.Size = new Size((panel_top_bar.Height * 11) / 20, (panel_top_bar.Height * 11) / 20);
            // With a 90-pixel bar the export icon becomes 990/20 = 49 pixels square after integer
            // division, and it keeps its current X.
            location_x = pictureBox_export.Location.X;
            location_y = (panel_top_bar.Height - pictureBox_export.Height) / 2;
            pictureBox_export.Location = new Point(location_x, location_y);

            //pictureBox_print_all_images
            pictureBox_print_all_images.Size = new Size((panel_top_bar.Height * 2) / 3, (panel_top_bar.Height * 2) / 3);
            // The print icon is placed left of the export icon by 9/5 of the export width, for
            // example 49*9/5 = 88 pixels, and its own height is 2/3 of the bar.
            location_x = pictureBox_export.Location.X - ((pictureBox_export.Width * 9) / 5);
            location_y = (panel_top_bar.Height - pictureBox_print_all_images.Height) / 2;
            pictureBox_print_all_images.Location = new Point(location_x, location_y);

            //modfiy bottom_bar size
            panel_bottom_bar.Size = new Size(panel_bottom_bar.Width, this.Height / 12);

            //pictureBox_detail
            location_x = panel_bottom_bar.Width / 6;
            location_y = panel_bottom_bar.Height / 10;
            pictureBox_detail.Location = new Point(location_x, location_y);

            //label_detail
            location_x = pictureBox_detail.Location.X - Math.Abs((pictureBox_detail.Width - label_detail.Width) / 2);
            location_y = pictureBox_detail.Location.Y + pictureBox_detail.Height + 3;
            label_detail.Location = new Point(location_x, location_y);

            //pictureBox_delete
            location_x = (panel_bottom_bar.Width * 3 / 6) - (pictureBox_delete.Width / 2);
            location_y = panel_bottom_bar.Height / 10;
            pictureBox_delete.Location = new Point(location_x, location_y);

            //label_delete
            location_x = pictureBox_delete.Location.X - Math.Abs((pictureBox_delete.Width - label_delete.Width) / 2);
            location_y = pictureBox_delete.Location.Y + pictureBox_delete.Height + 3;
            label_delete.Location = new Point(location_x, location_y);

            //pictureBox_confirm
            location_x = panel_bottom_bar.Width * 5 / 6;
            location_y = panel_bottom_bar.Height / 10;
            pictureBox_confirm.Location = new Point(location_x, location_y);

            //label_confirm
            location_x = pictureBox_confirm.Location.X - Math.Abs((pictureBox_confirm.Width - label_confirm.Width) / 2);
            location_y = pictureBox_confirm.Location.Y + pictureBox_confirm.Height + 3;
            label_confirm.Location = new Point(location_x, location_y);

            // Opened from the saved-exam form: delete and export are shown, confirm is hidden, and
            // select-all takes the 5/6 slot. Opened from the PDF form: confirm is shown, delete
            // and export are hidden, and select-all takes the center slot. Any other caller keeps
            // the designer visibility and position.
            if(mCallingForm.Name == "SavedExamDetailActivity")
            {
                pictureBox_delete.Visible = true;
                label_delete.Visible = true;

                pictureBox_confirm.Visible = false;
                label_confirm.Visible = false;

                pictureBox_export.Visible = true;

                //pictureBox_select_all
                location_x = panel_bottom_bar.Width * 5 / 6;
                location_y = panel_bottom_bar.Height / 10;
                pictureBox_select_all.Location = new Point(location_x, location_y);

                //label_select_all
                location_x = pictureBox_select_all.Location.X - Math.Abs((pictureBox_select_all.Width - label_select_all.Width) / 2);
                location_y = pictureBox_select_all.Location.Y + pictureBox_select_all.Height + 3;
                label_select_all.Location = new Point(location_x, location_y);
            }
            else if(mCallingForm.Name == "ExportGeneralPDFActivity")
            {
                pictureBox_delete.Visible = false;
                label_delete.Visible = false;

                pictureBox_confirm.Visible = true;
                label_confirm.Visible = true;

                pictureBox_export.Visible = false;

                //pictureBox_select_all
                location_x = (panel_bottom_bar.Width * 3 / 6) - (pictureBox_select_all.Width / 2);
                location_y = panel_bottom_bar.Height / 10;
                pictureBox_select_all.Location = new Point(location_x, location_y);

                //label_select_all
                location_x = pictureBox_select_all.Location.X - Math.Abs((pictureBox_select_all.Width - label_select_all.Width) / 2);
                location_y = pictureBox_select_all.Location.Y + pictureBox_select_all.Height + 3;
                label_select_all.Location = new Point(location_x, location_y);
            }

            //mPicSelectedImageItemPanel
            location_x = panel_top_bar.Location.X;
            location_y = panel_top_bar.Location.Y + panel_top_bar.Height;
            mPicSelectedImageItemPanel.Location = new Point(location_x, location_y);
            // The panel fills the space between the two bars, using the outer form size rather
            // than the client size.
            mPicSelectedImageItemPanel.Size = new Size(this.Width, this.Height - panel_top_bar.Height - panel_bottom_bar.Height);
            // The name and path must be handed over before UpdateImageItemInfoUI, which refreshes
            // the panel for that selection.
            mPicSelectedImageItemPanel.SetSelectedImageNameInfoFromLastForm(name_title_from_SavedExamDetailActivity, file_path_from_SavedExamDetailActivity);
            mPicSelectedImageItemPanel.UpdateImageItemInfoUI(false);

            // Height/3 is integer division before the double multiply: with Height 900 the view is
            // 300*2.2 = 660 wide and 300 high.
            mPicSelectedImageItemDeleteView.Size = new Size((int)(this.Height / 3 * 2.2), this.Height / 3);
            location_x = (this.Width - mPicSelectedImageItemDeleteView.Width) / 2;
            location_y = (this.Height - mPicSelectedImageItemDeleteView.Height) / 2;
            mPicSelectedImageItemDeleteView.Location = new Point(location_x, location_y);
            mPicSelectedImageItemDeleteView.Visible = false;

            // With Height 900, Height/2 gives 450, so the view is 675 wide and 450 high; the next
            // two views use the same rule.
            mPicSelectedImageItemExportView.Size = new Size((int)(this.Height / 2 * 1.5), this.Height / 2);
            location_x = (this.Width - mPicSelectedImageItemExportView.Width) / 2;
            location_y = (this.Height - mPicSelectedImageItemExportView.Height) / 2;
            mPicSelectedImageItemExportView.Location = new Point(location_x, location_y);
            mPicSelectedImageItemExportView.Visible = false;

            mPicSelectedImageItemExportCompleteView.Size = new Size((int)(this.Height / 2 * 1.5), this.Height / 2);
            location_x = (this.Width - mPicSelectedImageItemExportCompleteView.Width) / 2;
            location_y = (this.Height - mPicSelectedImageItemExportCompleteView.Height) / 2;
            mPicSelectedImageItemExportCompleteView.Location = new Point(location_x, location_y);
            mPicSelectedImageItemExportCompleteView.Visible = false;
            mPicSelectedImageItemExportCompleteView.button_ok.Size = new Size(mPicSelectedImageItemExportCompleteView.Height / 4, (int)(mPicSelectedImageItemExportCompleteView.Height * 0.08));
            // For a 450-high view the button is 112 by 36, placed 1.5 button widths from the right
            // edge and 2 button heights from the bottom, at x 507 and y 378.
            mPicSelectedImageItemExportCompleteView.button_ok.Location = new Point(mPicSelectedImageItemExportCompleteView.Width - (int)(1.5 * mPicSelectedImageItemExportCompleteView.button_ok.Width), mPicSelectedImageItemExportCompleteView.Height - 2 * mPicSelectedImageItemExportCompleteView.button_ok.Height);
            mPicSelectedImageItemExportCompleteView.button_ok.BringToFront();

            mPicSelectedImageItemContainVideoView.Size = new Size((int)(this.Height / 2 * 1.5), this.Height / 2);
            location_x = (this.Width - mPicSelectedImageItemContainVideoView.Width) / 2;
            location_y = (this.Height - mPicSelectedImageItemContainVideoView.Height) / 2;
            mPicSelectedImageItemContainVideoView.Location = new Point(location_x, location_y);
            mPicSelectedImageItemContainVideoView.Visible = false;
            mPicSelectedImageItemContainVideoView.InitialLayout();
        }

        public void InitialParameter()
        {

        }

        #region Resize
        /// <summary>
        /// Keeps the window's proportions during an edge drag by rewriting the proposed rectangle.
        /// Left or right drags scale from the width, top or bottom drags from the height, and the
        /// bottom-right corner, code 8 (WMSZ_BOTTOM + WMSZ_RIGHT), follows the width. Example: with
        /// X 1600 and Y 900, dragging the right edge to 2000 gives a scale of 1.25 and a height of
        /// 1125.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //Control resize Begin
            if (m.Msg == WM_SIZING)
            {
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rc.Right - rc.Left;
                int height = rc.Bottom - rc.Top;
                int longerSide = width > height ? width : height;

                float originalFormBaseRatio = X / Y;
                // Before Load sets X and Y, both are 0 and these ratios come out infinite.
                newScaleX = (float)width / X;
                newScaleY = (float)height / Y;

                switch (m.WParam.ToInt32())
                {
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + height;
                        rc.Right = rc.Left + (int)(X * newScale);
                        break;
                    case WMSZ_BOTTOM + WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + width;
                        break;
                }
                // The rectangle is written back for every edge code, including those with no case,
                // which stay as the system proposed.
                Marshal.StructureToPtr(rc, m.LParam, false);
                // Returning TRUE marks WM_SIZING as handled, and the early return keeps the base
                // procedure from seeing the message.
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Field order matches the Win32 RECT layout read by PtrToStructure: left, top, right,
        /// bottom.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        //Control resize End

        private void PicSelectedActivity_Resize(object sender, EventArgs e)
        {
            // Layout stays suspended while controls are repositioned and is resumed by
            // ResumeLayout below.
            this.SuspendLayout();    //wait until resizing is done to make layout graph

            //Control resize Begin
            if (isActivityLoaded)
            {
                // The tag records the current bounds as the new baseline for the helper's later
                // scaling.
                mResizeControl.SetTag(this);//窗体各初始参数(宽、高、控件位置、大小)
            }

            // Control resize End
            if (X > 0 && Y > 0) { mResizeControl.SetControls(((float)this.Width) / ((float)X), ((float)this.Height) / ((float)Y), this); } //随窗体改变控件大小
            this.ResumeLayout();
            // The message box is rescaled and recentered after layout resumes, so that it uses the
            // form's final size.
            MyMessageBox.ResizeControls(this);
            MyMessageBox.Location = new Point((this.Width - MyMessageBox.Width) / 2, (this.Height - MyMessageBox.Height) / 2);
        }

        /// <summary>
        /// ResizeBegin and ResizeEnd bracket a user drag, so layout is suspended for its whole
        /// duration.
        /// </summary>
        private void PicSelectedActivity_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
        }

        private void PicSelectedActivity_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }
        #endregion

        private void pictureBox_select_all_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Select-all is handled on MouseClick; the plain Click handler above is empty.
        /// </summary>
        private void pictureBox_select_all_MouseClick(object sender, MouseEventArgs e)
        {
            mPicSelectedImageItemPanel.SelectAllImageItem();
        }

        /// <summary>
        /// Public entry that reloads the panel's items from the database before selecting them all.
        /// </summary>
        public void Multi_Selection_select_all_Click(object sender, EventArgs e)
        {
            mPicSelectedImageItemPanel.InitImageItemInfoFromDB();
            mPicSelectedImageItemPanel.SelectAllImageItem();
        }

        private void pictureBox_select_all_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            mPicSelectedImageItemPanel.SelectAllImageItem();
        }

        /// <summary>
        /// Raised by the item panel with the current selection count; it updates the top label, the
        /// export guard field and the count the delete view checks before opening.
        /// </summary>
        private void PicSelectedImageItemPanel_SelectNumHandler(int select_num)
        {
            //Modify label_top_bar_selected
            mSelectImageItem = select_num;
            label_top_bar_selected.Text = mSelectImageItem.ToString() + " " + Resources.selected_one;

            //Modify mPicSelectedImageItemDeleteView
            mPicSelectedImageItemDeleteView.SetSelectedImageItemNum(mSelectImageItem);
        }

        /// <summary>
        /// The label's maximum width of 80% of the view makes long export messages wrap instead of
        /// overflowing, and a height of 0 leaves the height unbounded.
        /// </summary>
        private void PicSelectedImageItemPanel_SaveCompleteHandler(string export_text)
        {
            mPicSelectedImageItemExportCompleteView.label_export_title_text.MaximumSize = new Size((int)(mPicSelectedImageItemExportCompleteView.Width * 0.8), 0);
            mPicSelectedImageItemExportCompleteView.label_export_title_text.Text = export_text;

            mPicSelectedImageItemExportCompleteView.Visible = true;
            mPicSelectedImageItemExportCompleteView.BringToFront();
        }

        private void pictureBox_detail_Click(object sender, EventArgs e)
        {
            mPicSelectedImageItemPanel.ShowImageDetail();
        }

        /// <summary>
        /// The count comes from the delete view, which the SelectNum handler keeps in step with the
        /// panel, so with nothing selected no confirmation opens.
        /// </summary>
        private void pictureBox_delete_Click(object sender, EventArgs e)
        {
            if (mPicSelectedImageItemDeleteView.SelectedImageItemNum == 0)
            {
                return;
            }

            mPicSelectedImageItemDeleteView.Visible = true;
            mPicSelectedImageItemDeleteView.BringToFront();
        }

        /// <summary>
        /// Confirmation from the delete view: it hides first, then asks the panel to delete the
        /// checked items.
        /// </summary>
        private void PicSelectedImageItemDelete_MouseDownHandler(object sender, EventArgs e)
        {
            mPicSelectedImageItemDeleteView.Visible = false;
            mPicSelectedImageItemPanel.DeleteImageItem();
        }

        private void pictureBox_export_Click(object sender, EventArgs e)
        {
            // Reset on every click so the mask reflects only the current selection.
            nIsContainVideo = 0;

            if (mSelectImageItem == 0)
            {
                return;
            }

            // Items with any nImageType other than 0 or 1 add nothing, so if only such items are
            // checked the mask stays 0 and no view opens.
            for(int i=0; i < mPicSelectedImageItemPanel.mPicSelectedImageItemInfo.Count; i++)
            {
                if(mPicSelectedImageItemPanel.mPicSelectedImageItemInfo[i].isChecked)
                {
                    if (mPicSelectedImageItemPanel.mPicSelectedImageItemInfo[i].nImageType == 0)
                    {
                        nIsContainVideo |= 1;
                    }
                    else if (mPicSelectedImageItemPanel.mPicSelectedImageItemInfo[i].nImageType == 1)
                    {
                        nIsContainVideo |= 2;
                    }
                }
            }

            // A mask of 1 means only type-0 items are checked and opens the format chooser
            // directly. A mask of 2 means only type-1 items, and 3 means both types. Those two
            // open the contain-video view with different resource texts.
            if(nIsContainVideo == 1)
            {
                mPicSelectedImageItemExportView.Visible = true;
                mPicSelectedImageItemExportView.BringToFront();
            }
            else if (nIsContainVideo == 2)
            {
                mPicSelectedImageItemContainVideoView.label_export_tips.Visible = true;
                mPicSelectedImageItemContainVideoView.label_export_video_content.Text = Properties.Resources.title_export_video;
                mPicSelectedImageItemContainVideoView.Visible = true;
                mPicSelectedImageItemContainVideoView.BringToFront();
            }
            else if (nIsContainVideo == 3)
            {
                mPicSelectedImageItemContainVideoView.label_export_tips.Visible = true;
                mPicSelectedImageItemContainVideoView.label_export_video_content.Text = Properties.Resources.export_have_video_tip;
                mPicSelectedImageItemContainVideoView.Visible = true;
                mPicSelectedImageItemContainVideoView.BringToFront();
            }
        }

        /// <summary>
        /// Builds the same mask as the export click for external callers, and leaves it in
        /// nIsContainVideo without opening any view.
        /// </summary>
        public void Multi_Selection_export_Click(object sender, EventArgs e)
        {
            nIsContainVideo = 0;

            if (mSelectImageItem == 0)
            {
                return;
            }

            for (int i = 0; i < mPicSelectedImageItemPanel.mPicSelectedImageItemInfo.Count; i++)
            {
                if (mPicSelectedImageItemPanel.mPicSelectedImageItemInfo[i].isChecked)
                {

                    if (mPicSelectedImageItemPanel.mPicSelectedImageItemInfo[i].nImageType == 0)
                    {
                        nIsContainVideo |= 1;
                    }
                    else if (mPicSelectedImageItemPanel.mPicSelectedImageItemInfo[i].nImageType == 1)
                    {
                        nIsContainVideo |= 2;
                    }
                }
            }
        }

        /// <summary>
        /// Public pass-through that lets another form run the panel's export with a chosen format
        /// and printer flag.
        /// </summary>
        public void Multi_Selection_ExportImage(int format, bool isUsingPrinter)
        {
            mPicSelectedImageItemPanel.ExportImage(format, isUsingPrinter);
        }

        /// <summary>
        /// Called by the export view with the format the user picked, and always exports without
        /// the printer.
        /// </summary>
        private void PicSelectedImageItemExport_OKHandler(int format)
        {
            mPicSelectedImageItemPanel.ExportImage(format, false);
        }

        private void pictureBox_print_all_images_Click(object sender, EventArgs e)
        {
            // Prints through the panel's export path, passing format 1 with the printer flag set,
            // whatever the current mask.
            mPicSelectedImageItemPanel.ExportImage(1, true);
        }

        private void PicSelectedImageItemExportComplete_Handler()
        {
        }

        /// <summary>
        /// Type 2 or 4 makes the export view visible behind the other controls and presses its OK
        /// button by code, so export runs with that view's current format without the user seeing
        /// it. Type 3 brings the view to front so the user can choose a format. Any other value
        /// does nothing.
        /// </summary>
        private void PicSelectedImageItemContainVideoViewConfirm_Handler(int exportType)
        {
            
            if(exportType == 2)
            {
                mPicSelectedImageItemExportView.Visible = true;
                mPicSelectedImageItemExportView.SendToBack();
                mPicSelectedImageItemExportView.button_ok.PerformClick();
            }
            else if(exportType == 3)
            {
                mPicSelectedImageItemExportView.Visible = true;
                mPicSelectedImageItemExportView.BringToFront();
            }
            else if(exportType == 4)
            {
                mPicSelectedImageItemExportView.Visible = true;
                mPicSelectedImageItemExportView.SendToBack();
                mPicSelectedImageItemExportView.button_ok.PerformClick();
            }
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        /// <summary>
        /// Saves the window geometry for the next form, brings that form up, and leaves this form
        /// to a 500 ms timer. Going to the device form closes every tracked activity, going to the
        /// saved-exam form closes only this one, and going to the PDF form only hides this one. A
        /// target with any other Name does nothing.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            // Cleared first so that the hide timer starts from a clean state; ResumeFromChildForm
            // sets it again if this form returns before the tick.
            _resumefromchildform = false;

            // Reset resume form status

            if (nextForm.Name == "DeviceConnActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)(this.WindowState));

                DeviceConnActivity.HomePageActivity.Show();
                this.Invalidate();
                timer_Delay_close_all.Enabled = true;
                timer_Delay_close_all.Start();
            }
            else if (nextForm.Name == "SavedExamDetailActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)(this.WindowState));

                IReturnToParentForm childForm = nextForm as IReturnToParentForm;
                childForm?.ResumeFromChildForm();
                this.Invalidate();
                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
            else if(nextForm.Name == "ExportGeneralPDFActivity")
            {
                // The PDF form is registered with the activity monitor before it resumes, so that
                // a later remove-all also covers it.
                ActivityMonitorControl.AddActivity(SavedExamDetailActivity.mExportGeneralPDFActivity);

                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)(this.WindowState));

                IReturnToParentForm childForm = nextForm as IReturnToParentForm;
                childForm?.ResumeFromChildForm();
                this.Invalidate();
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }
        }

        /// <summary>
        /// Disposed forms are skipped because Show would throw ObjectDisposedException. Stopping
        /// the hide timer and setting the flag keeps a pending tick from hiding the form that has
        /// just been shown again.
        /// </summary>
        public void ResumeFromChildForm()
        {
            if (IsDisposed) { return; }

            _resumefromchildform = true;
            timer_Delay_no_close.Stop();
            this.Show();
            Activate();
        }

        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            timer_Delay.Stop();
            // Set before Close so FormClosed sees a navigation close, and removal from the monitor
            // happens while the form is still open.
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();

            // A tick that arrives after this form was resumed only clears the flag and leaves the
            // form visible.
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
                return;
            }
            Hide();
        }

        private void timer_Delay_close_all_Tick(object sender, EventArgs e)
        {
            timer_Delay_close_all.Stop();
            // Remove-all runs before Close; FormClosed also checks the monitor's remove-all flag,
            // and either flag keeps the exit from being requested.
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveAllActivity();
            Close();
        }

        /// <summary>
        /// clear up resources used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the three designer timers, which are created with it as their
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void pictureBox_confirm_Click(object sender, EventArgs e)
        {
            // Hands the checked items to the panel's export-to-panel step before returning, so the
            // caller resumes after that step has run.
            mPicSelectedImageItemPanel.ExportImageToPanel();
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        private void PicSelectedActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a close that came from neither a timer tick nor a remove-all, such as the user
            // closing the window, ends the application.
            if(!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
            {
                AppExit.RequestExit();
            }
        }
    }
}
