/*
 * Opens one saved frame of the current patient's exam for editing and writes the result back into
 * that patient's record. Load uses mPosition, which must be set before the form loads, to pick the
 * frame's entries from the patient's comma-separated lists. It reads that frame's plain image and
 * its JSON drawing data, and PresentOrPastValueHelper redraws the drawings on the image view and
 * returns the probe values for the right-hand panel. The left tool panel, the measure popup and
 * the body mark picker then drive the image view directly. Saving either overwrites the frame's
 * image, JSON and measurement entries, or appends a new image with one entry in every per-image
 * list. Leaving the screen goes through SwitchToNextForm and two 500 ms timers, which close or
 * hide this form once the next screen is up.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using Ultrasound.CustomView.Bodymark;
using Ultrasound.CustomView.Measure_Window;
using Ultrasound.Model;
using Ultrasound.Sources.UI;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound {
    /// <summary>
    /// Implements the image view's callback interface, so the view can raise toasts on this form,
    /// and IReturnToParentForm, so a form opened from here can bring it back through
    /// ResumeFromChildForm.
    /// </summary>
    public class ReviewEditActivity : Form, UsImageView.CommonCallback, IReturnToParentForm {
        /// <summary>
        /// The editing canvas; the bitmap, drawings, measurements and annotations shown and saved
        /// all live in this view.
        /// </summary>
        private UsImageView reEdit_image_view = new UsImageView(UsImageView.FormToShow.EDIT);
        private Tools.ResizeControl mResizeControl = new Tools.ResizeControl();
        /// <summary>
        /// Design-time font size of each control, keyed by control name. It is recorded once, so
        /// InitialResize always scales from the original sizes and repeated calls do not compound.
        /// Controls that share a name share the first size recorded.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();
        /// <summary>
        /// The form the back icon returns to; it stays null when only the parameterless constructor
        /// runs, and then the back icon does nothing.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set just before a deliberate Close, so FormClosed does not treat the close as a request
        /// to quit the application.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// Set when a child form hands control back while a deferred hide is still pending, so that
        /// hide is skipped once.
        /// </summary>
        private bool _resumefromchildform = false;
        private bool isActivityLoaded = false;
        private FreezeLeftView mFreezeLeftView = new FreezeLeftView();

        /// <summary>
        /// Rebuilds the saved drawings on the image view from the frame's JSON and returns the text
        /// lines for the settings panel.
        /// </summary>
        private PresentOrPastValueHelper presentOrPastValueHelper;
        /// <summary>
        /// The frame's plain image as loaded from disk. Save as new writes it again as the new
        /// entry's base image, so the new entry, like this one, pairs an unmarked image with
        /// separate drawing data.
        /// </summary>
        private Bitmap baseMap;
        /// <summary>
        /// Index of the edited frame in the patient's per-image lists; Load reads it, so the opener
        /// must set it before the form is shown.
        /// </summary>
        public int mPosition;
        private string[] reviewReEditImageList;
        private string[] reviewReEditInfoList;
        /// <summary>
        /// Static, so GetMediaDir can read it; the form that loaded most recently sets the value
        /// every instance sees.
        /// </summary>
        private static string reviewReEditImagePath;
        private static string reviewReEditInfoPath;

        /// <summary>
        /// Last index handed to the view for each drawing tool; -1 means none. Each start handler
        /// refreshes it from the view before adding one, and ClearMeasurement sets it back to -1.
        /// </summary>
        private int distanceIndex = -1;
        private int ellipseIndex = -1;
        private int markIndex = -1;
        private int arrowIndex = -1;
        private int angleIndex = -1;
        private int polygonIndex = -1;
        private int adjPolygonIndex = -1;
        private MeasureWindowView mMeasureWindowView = new MeasureWindowView();
        /// <summary>
        /// Mirrors whether the measure popup is visible; the popup handlers and the left-panel
        /// measure button keep the two in step.
        /// </summary>
        private bool showMeasureWindow;
        private bool isGeneral = true;
        private AnnotationActivity mAnnotationActivity;
        private BodymarkSelectView mBodymarkSelectView = new BodymarkSelectView();
        private ToastLabel toastLabel = new ToastLabel();

        private IContainer components;
        private Panel panel_top_bar;
        private Label label_back_review_exam;
        private PictureBox pictureBox_icon_back;
        private PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_toast;
        private FlowLayoutPanel flowLayoutPanel_Right_Panel;
        private Label label_RP_ProbeType_Title;
        private Label label_RP_ProbeType;
        private Label label_RP_Gain_Title;
        private Label label_RP_Gain;
        private Label label_RP_Dynamic_Range_Title;
        private Label label_RP_Dynamic_Range;
        private Label label_RP_Depth_Title;
        private Label label_RP_Depth;
        private Label label_RP_Curr_Preset_Title;
        private Label label_RP_Curr_Preset;
        private Label label_RP_Freq_Title;
        private Label label_RP_Freq;
        private Label label_RP_MHz;
        private Label label_RP_MI_Title;
        private Label label_RP_MI;
        private Label label_RP_TI_Title;
        private Label label_RP_TI;
        private Label label_RP_Voltage_Title;
        private Label label_RP_Voltage;
        private Label label_RP_GrayMap_Title;
        private Label label_RP_GrayMap;
        private PictureBox pictureBox_CenterLine;
        private Label label_RP_blank;
        private Label label_RP_blank2;

        #region Screen resize control ViewModel
        /// <summary>
        /// Windows sends WM_SIZING while the user drags a border. The WMSZ values name the edge
        /// being dragged in that message's WParam.
        /// </summary>
        private const int WM_SIZING = 0x214;//532
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        private const int WMSZ_BOTTOMRIGHT = 8;

        private const int left_boundary = 15;
        private const int top_boundary = 15;

        /// <summary>
        /// SystemParametersInfo action that returns the desktop work area, the screen minus the
        /// taskbar.
        /// </summary>
        private const int SPI_GETWORKAREA = 48;

        /// <summary>
        /// Client size captured at Load, the base every resize ratio divides by. It stays 0 before
        /// Load, and the Resize handler skips scaling while it is 0.
        /// </summary>
        private float X;
        private float Y;

        /// <summary>
        /// Scale chosen by WndProc for the edge being dragged, relative to the Load size.
        /// </summary>
        private float newScale;
        private float newScaleX;
        private float newScaleY;

        private int cornerRadius = 0;
        /// <summary>
        /// Screen height minus the work-area height; InitialLayout takes it off the height of the
        /// side panels and the image view.
        /// </summary>
        public int taskbarHeight;

        /// <summary>
        /// Matches the Win32 RECT layout field for field, so it can be marshalled to and from
        /// SystemParametersInfo and the WM_SIZING LParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Builds and wires the child views. It does not load the frame, which Load does once
        /// mPosition is set.
        /// </summary>
        public ReviewEditActivity() {
            InitializeComponent();
            // The API key replaces the designer's icon and title with one of three brand
            // resources; any other key keeps what InitializeComponent set.
            if (APIKey.GetAPIKey() == "ZENMERIO") {
                using (FileStream fs = File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico")) {
                    Icon = new Icon(fs);
                }
                Text = "SONO USG";
            } else if (APIKey.GetAPIKey() == "ALF") {
                using (FileStream fs = File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico")) {
                    Icon = new Icon(fs);
                }
                Text = "Zentatro";
            } else if (APIKey.GetAPIKey() == "QUAVIZA") {
                using (FileStream fs = File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico")) {
                    Icon = new Icon(fs);
                }
                Text = "Quaviza";
            }
            // Always null at this point in a new instance, so the helper is created exactly once
            // per form.
            if (presentOrPastValueHelper == null) {
                presentOrPastValueHelper = new PresentOrPastValueHelper();
            }

            // The image view is added after the designer controls and brought to the front, so it
            // paints over the form background inside its bounds.
            Controls.Add(reEdit_image_view);
            reEdit_image_view.BringToFront();

            Controls.Add(mFreezeLeftView);
            // The left tool panel drives the screen through these five events: annotate, body
            // mark, save, save as new and measure.
            mFreezeLeftView.eventFreezeLeftViewAnnotClickHandler += new FreezeLeftView.FreezeLeftViewAnnotClickHandler(FreezeLeftView_AnnotClick);
            mFreezeLeftView.eventFreezeLeftViewBodyMarkClickHandler += new FreezeLeftView.FreezeLeftViewBodyMarkClickHandler(FreezeLeftView_BodyMarkClick);
            mFreezeLeftView.eventFreezeLeftViewSaveImageClickHandler += new FreezeLeftView.FreezeLeftViewSaveImageClickHandler(FreezeLeftView_SaveImageClick);
            mFreezeLeftView.eventFreezeLeftViewSaveAsNewFileClickHandler += new FreezeLeftView.FreezeLeftViewSaveAsNewFileClickHandler(FreezeLeftView_SaveAsNewFileClick);
            mFreezeLeftView.eventFreezeLeftViewMeasureClickHandler += new FreezeLeftView.FreezeLeftViewMeasureClickHandler(FreezeLeftView_MeasureClick);
            reEdit_image_view.eventUsImageViewMouseUpHandler += new UsImageView.UsImageViewMouseUpHandler(UsImageView_MouseUp);
            reEdit_image_view.eventUsImageViewMouseDownHandler += new UsImageView.UsImageViewMouseDownHandler(UsImageView_MouseDown);
            reEdit_image_view.eventUsImageViewMouseMoveHandler += new UsImageView.UsImageViewMouseMoveHandler(UsImageView_MouseMove);

            // The measure popup starts hidden; FreezeLeftView_MeasureClick toggles it.
            Controls.Add(mMeasureWindowView);

            mMeasureWindowView.eventMeasureWindowViewClickedHandler_byPictureBox +=
                new MeasureWindowView.MeasureWindowViewClickedHandler_byPictureBox(MeasureWindowView_Click_byPictureBox);
            mMeasureWindowView.eventMeasureWindowViewClickedHandler_byLabel +=
                new MeasureWindowView.MeasureWindowViewClickedHandler_byLabel(MeasureWindowView_Click_byLabel);
            showMeasureWindow = false;
            mMeasureWindowView.Visible = false;

            // The view reports to this form as it reports to the scan form (ShowToast).
            reEdit_image_view.initCommonCallback(this);
            // The view's layouts (annotations) read the UIFeature the scan form hands on; without
            // a scan in this run the edit view gets a single-screen one of the current probe.
            UsImageView.SyncUIFeature(MainActivity2.mUIFeature ?? new UIFeature(LibManager.libGetProbeRealId()));
            // A click on the small body mark in the image reopens the picker, through
            // UsImageViewBodymarkView_Click.
            reEdit_image_view.eventUsImageViewBodymarkViewClickHandler += new UsImageView.UsImageViewBodymarkViewClickHandler(UsImageViewBodymarkView_Click);
            // The edit view (mode 6) does not hold the small body mark view the scan views have.
            reEdit_image_view.mUsImageFull.pictureBox_object_bg.Controls.Add(reEdit_image_view.mUsImageFull.mBodymarkView);
            // Hidden until a body mark is picked in BodymarkSelectView_MouseClick.
            reEdit_image_view.mUsImageFull.mBodymarkView.Hide();
            // The picker is a child of the form, not of the image view, so it can be centred on
            // the whole window.
            Controls.Add(mBodymarkSelectView);
            mBodymarkSelectView.Visible = false;
            mBodymarkSelectView.eventBodymarkSelectViewMouseClickHandler += new BodymarkSelectView.BodymarkSelectViewMouseClickHandler(BodymarkSelectView_MouseClick);
            mBodymarkSelectView.eventBodymarkClearViewMouseClickHandler += new BodymarkSelectView.BodymarkClearViewMouseClickHandler(BodymarkClearView_MouseClick);
            // The toast label stays hidden until ShowToast positions it and shows a message.
            toastLabel.Visible = false;
            toastLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(toastLabel);

            // Zero until Load records the real size; the Resize handler tests X and Y for this.
            X = 0;
            Y = 0;

            newScaleX = 0;
            newScaleY = 0;

            newScale = 0;
            // ResizeRedraw repaints the whole form on every size change rather than only the newly
            // exposed area.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Adds WS_EX_COMPOSITED, so Windows paints the form and all its children double-buffered,
        /// bottom to top, which keeps the many overlapping controls from flickering.
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams handleparam = base.CreateParams;
                handleparam.ExStyle |= 0x2000000;//WS_EX_COMPOSITED       
                return handleparam;
            }
        }

        /// <summary>
        /// Runs the full parameterless setup first, then remembers the form to go back to.
        /// </summary>
        public ReviewEditActivity(Form callingForm) : this() {
            mCallingForm = callingForm;
        }

        /// <summary>
        /// The order matters: X and Y capture the unscaled size before InitialResize changes
        /// anything, and fonts must be recorded before they are resized.
        /// </summary>
        private void ReviewEditActivity_Load(object sender, EventArgs e) {
            X = this.Width;
            Y = this.Height;
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout();
            InitialParameter();
            mResizeControl.SetTag(this);

            Console.WriteLine("ReviewEditActivity's mPosition: " + mPosition.ToString());
            // Folder name built from the patient fields joined by underscores, with a trailing
            // backslash; the middle name may be empty, which leaves two adjacent underscores.
            string folder = DeviceConnActivity.curPM.get_MRN() + "_" + DeviceConnActivity.curPM.get_lastName() + "_" + DeviceConnActivity.curPM.get_firstName() + "_" + DeviceConnActivity.curPM.get_middleName() + @"\";
            // Both lists are split in full and indexed by mPosition, so the patient record must
            // hold at least mPosition + 1 entries in each.
            reviewReEditImageList = DeviceConnActivity.curPM.get_reviewReEditImagePath().Split(',');
            reviewReEditInfoList = DeviceConnActivity.curPM.get_reviewReEditInfoPath().Split(',');
            reviewReEditImagePath = DeviceConnActivity.DBDestDir + @"\" + folder + @"\" + reviewReEditImageList[mPosition];
            reviewReEditInfoPath = DeviceConnActivity.DBDestDir + @"\" + folder + @"\" + reviewReEditInfoList[mPosition];
            Console.WriteLine("ReviewEditActivity's reviewReEditImagePath: " + reviewReEditImagePath);
            Console.WriteLine("ReviewEditActivity's reviewReEditInfoPath: " + reviewReEditInfoPath);

            // 取得灰階影像
            baseMap = readReviewReEditImageFromDir(reviewReEditImagePath);

            // 取得疊圖JSON直
            reEdit_image_view.SetImageBitmap(baseMap, false, false);
            // The helper places the saved drawings on the view and returns "Tag;value" lines,
            // which fill the right-hand panel labels.
            redrawImportImgElement(presentOrPastValueHelper.redrawReviewEditJsonMeasureAndAnnotate(readJsonTextFromDir(reviewReEditInfoPath), reEdit_image_view));

            // Forces a repaint so the restored drawings appear at once.
            reEdit_image_view.mUsImageFull.us_image_full.Invalidate();
        }

        /// <summary>
        /// Takes the window state, size and position stored by the previous screen. It lays out
        /// again, because the size may differ from the one used at Load.
        /// </summary>
        public void FormInitialize() {
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == (int)FormWindowState.Maximized) {
                //置中 最大視窗
                WindowState = FormWindowState.Maximized;
            } else {
                //浮動 一般視窗
                WindowState = FormWindowState.Normal;
                Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            InitialLayout();
            InitialParameter();
        }

        /// <summary>
        /// Walks the whole control tree depth first. Each name is added once, so a later control
        /// with a name already recorded keeps the first size.
        /// </summary>
        public void InitialRecordFontSize(Control cons) {
            foreach (Control con in cons.Controls) {
                if (!mDictionaryFont.ContainsKey(con.Name)) {
                    mDictionaryFont.Add(con.Name, con.Font.Size);
                }
                if (con.Controls.Count > 0) {
                    InitialRecordFontSize(con);
                }
            }
        }

        /// <summary>
        /// Font size is scaled by the vertical factor and forced to bold pixel units. For example,
        /// 15 px with a factor of 1.25 becomes 18.75 px. Every nested control's name must already
        /// be in mDictionaryFont, or the lookup throws.
        /// </summary>
        public void InitialResize(Control cons) {
            foreach (Control con in cons.Controls) {
                float currentSize;
                currentSize = mDictionaryFont[con.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                con.Font = new Font(con.Font.FontFamily, currentSize, FontStyle.Bold, GraphicsUnit.Pixel);

                // The loading picture is only resized. Top-left anchored controls move and resize;
                // top-right and bottom-left ones only resize. Any other anchor keeps its bounds
                // and only gets the new font.
                if (con.Name.ToString() == "pictureBox_loading") {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                            (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                } else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Left)) {
                    con.Location = new Point((int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                            (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));

                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                            (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                } else if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Right)) {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                            (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                } else if (con.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left)) {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                            (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                // Recurses after handling the parent, so a container is scaled before its
                // children.
                if (con.Controls.Count > 0) {
                    InitialResize(con);
                }
            }
        }

        /// <summary>
        /// Recomputes every region from the current form size. Example at 1584 by 861 with a 40 px
        /// taskbar: top bar 1584 by 71, left panel 198 wide and 750 high, right panel 158 wide, and
        /// image view 1228 wide at x 198.
        /// </summary>
        public void InitialLayout() {
            RECT workingRectangle;
            workingRectangle = new RECT();
            // Fills workingRectangle with the work area; the taskbar height below assumes the
            // primary screen holds the taskbar.
            SystemParametersInfo(SPI_GETWORKAREA, 0, ref workingRectangle, 0);
            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            //rect.Width represents width and rect.Height represents height
            taskbarHeight = rect.Height - (workingRectangle.Bottom - workingRectangle.Top);

            label_back_review_exam.Font = new Font("微軟正黑體", 24.75f, FontStyle.Bold, GraphicsUnit.Pixel); //Font size 33*0.75

            // Integer division: a form 861 high gets a top bar 71 high.
            panel_top_bar.Size = new Size(this.Width, this.Height / 12);
            panel_top_bar.Location = new System.Drawing.Point(0, 0);

            mFreezeLeftView.Size = new Size(this.Width / 8, this.Height - panel_top_bar.Height - taskbarHeight);
            // The left panel takes the title font as its own text font.
            mFreezeLeftView.InitialLayout(label_back_review_exam.Font);
            int locationX = 0;
            int locationY = panel_top_bar.Location.Y + panel_top_bar.Height;
            mFreezeLeftView.Location = new Point(locationX, locationY);
            // Hides the left-panel entries this screen does not offer, leaving annotate, body
            // mark, save, save as new and measure.
            mFreezeLeftView.panel_measure_left.Visible = false;
            mFreezeLeftView.panel_conference.Visible = false;
            mFreezeLeftView.panel_save_video.Visible = false;
            mFreezeLeftView.panel_ai_measure.Visible = false;
            mFreezeLeftView.panel_calendar_measure.Visible = false;
            mFreezeLeftView.panel_printer.Visible = false;

            flowLayoutPanel_Right_Panel.Size = new Size((panel_top_bar.Size.Width / 10), this.Height - panel_top_bar.Height - taskbarHeight);
            // Pushes the right panel 2 px past the form's right edge.
            locationX = this.Width - flowLayoutPanel_Right_Panel.Width + 2;
            locationY = mFreezeLeftView.Location.Y;
            flowLayoutPanel_Right_Panel.Location = new Point(locationX, locationY);

            locationX = mFreezeLeftView.Width;
            locationY = mFreezeLeftView.Location.Y;
            // The image view fills what the two side panels leave, so it shrinks and grows with
            // the form.
            reEdit_image_view.Size = new Size(this.Width - mFreezeLeftView.Width - flowLayoutPanel_Right_Panel.Width, this.Height - panel_top_bar.Height - taskbarHeight);
            reEdit_image_view.Location = new Point(locationX, locationY);

            // The small body mark sits as the scan views place it: a square a fifth of the image
            // height, low on the left.
            reEdit_image_view.mUsImageFull.mBodymarkView.Size = new Size(reEdit_image_view.Height / 5, reEdit_image_view.Height / 5);
            reEdit_image_view.mUsImageFull.mBodymarkView.InitialLayout(BodymarkView.BODYMARK_SMALL_VIEW);
            // Placed at a 35th of the width from the left and 70% of the height down.
            reEdit_image_view.mUsImageFull.mBodymarkView.Location = new Point(reEdit_image_view.Width / 35, (int)(reEdit_image_view.Height * 0.7));

            Console.WriteLine("reEdit this bounds=" + this.Bounds.ToString());
            Console.WriteLine("reEdit bounds=" + reEdit_image_view.Bounds.ToString());

            locationX = panel_top_bar.Location.X;
            // The green line is the bottom 2 px of the top bar.
            locationY = panel_top_bar.Height - 2;
            pictureBox_Green_Line.Size = new Size(panel_top_bar.Width, 2);
            pictureBox_Green_Line.Location = new Point(locationX, locationY);

            locationX = pictureBox_icon_back.Location.X;
            // Centres the back icon vertically in the top bar, keeping its designer x.
            locationY = (panel_top_bar.Height - pictureBox_icon_back.Height) / 2;
            pictureBox_icon_back.Location = new Point(locationX, locationY);

            locationX = label_back_review_exam.Location.X;
            locationY = (panel_top_bar.Height - label_back_review_exam.Height) / 2;
            label_back_review_exam.Location = new Point(locationX, locationY);

            locationX = mFreezeLeftView.Width;
            // The popup sits at 58% of the form height, just right of the left panel. It is 90% of
            // the image area wide and a fifth of the form high.
            locationY = (int)(this.Height * 0.58);
            mMeasureWindowView.Location = new Point(locationX, locationY);
            mMeasureWindowView.Size = new System.Drawing.Size((int)((this.Width - mFreezeLeftView.Width - flowLayoutPanel_Right_Panel.Width) * 0.9), this.Height / 5);
            // Clears every column and row span before they are set again below, so repeated
            // layouts on each resize start from single cells.
            ResetSpansOnly(mMeasureWindowView.tableLayoutPanel_popup);
            // Preset-specific items are hidden; the popup keeps the items the click handlers below
            // route by tag.
            mMeasureWindowView.measureViewItem_outer_clear.Visible = false;
            mMeasureWindowView.measureViewItem_General.Visible = false;
            mMeasureWindowView.measureViewItem_PresetName.Visible = false;
            // Vascular & Pw
            mMeasureWindowView.measureViewItem_volume.Visible = false;
            mMeasureWindowView.measureViewItem_mMeasureTHR.Visible = false;
            // Cardiac & LAAO_Ratio
            mMeasureWindowView.measureViewItem_mMeasure.Visible = false;
            mMeasureWindowView.measureViewItem_ventricleMeasure.Visible = false;
            mMeasureWindowView.measureViewItem_cardiacLVOT.Visible = false;
            mMeasureWindowView.measureViewItem_cardiacLAAORatio.Visible = false;
            mMeasureWindowView.measureViewItem_FOL.Visible = false;
            // Pw
            mMeasureWindowView.measureViewItem_pwMeasureSTHR.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureRPE.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasurePI.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureVTI.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureEARatio.Visible = false;
            mMeasureWindowView.measureViewItem_pwMeasureVmax.Visible = false;
            // Orthopedic
            mMeasureWindowView.measureViewItem_HipJoint.Visible = false;
            mMeasureWindowView.measureViewItem_CCAStenosis.Visible = false;
            // Obstetric Common Items
            mMeasureWindowView.measureViewItem_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_GS.Visible = false;
            mMeasureWindowView.measureViewItem_AC.Visible = false;
            mMeasureWindowView.measureViewItem_HC.Visible = false;
            mMeasureWindowView.measureViewItem_FL.Visible = false;
            mMeasureWindowView.measureViewItem_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_Q1.Visible = false;
            mMeasureWindowView.measureViewItem_Q2.Visible = false;
            mMeasureWindowView.measureViewItem_Q3.Visible = false;
            mMeasureWindowView.measureViewItem_Q4.Visible = false;
            // Seperate Button View
            mMeasureWindowView.measureViewItem_OB_Canine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_GS.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_HD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Canine_BD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_CanineHDBD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Feline_HD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Feline_BD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_TCD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_IOD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_OOD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_CM.Visible = false;
            mMeasureWindowView.measureViewItem_OB_TL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_FIB.Visible = false;
            mMeasureWindowView.measureViewItem_OB_HL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_RAD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_UL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_LVD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_NF.Visible = false;
            mMeasureWindowView.measureViewItem_OB_AF_SDP.Visible = false;
            mMeasureWindowView.measureViewItem_OB_CxL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_NT.Visible = false;
            mMeasureWindowView.measureViewItem_OB_IT.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Bovine_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Bovine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Ovine_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Ovine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Porcine_BPD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Porcine_CRL.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Equine_CD.Visible = false;
            mMeasureWindowView.measureViewItem_OB_Equine_EOD.Visible = false;

            // The image area is scaled by 0.9 and 0.78 and truncated. With a 1228 px image area:
            // 1228 × 0.9 × 7.8 / 10 = 862.056, giving 862. The height uses integer division: 861 /
            // 7 = 123.
            double width = (int)((this.Width - mFreezeLeftView.Width - flowLayoutPanel_Right_Panel.Width) * 0.9 * 7.8 / 10);
            double height = this.Height / 7;
            mMeasureWindowView_Without_PresetName_Initialization(width, height);
        }

        /// <summary>
        /// Sets every child's row and column span back to 1, then lays the table out again.
        /// </summary>
        public void ResetSpansOnly(TableLayoutPanel tbl) {
            foreach (Control where in tbl.Controls) {
                tbl.SetColumnSpan(where, 1);
                tbl.SetRowSpan(where, 1);
            }
            tbl.PerformLayout();
        }

        /// <summary>
        /// Places panel_measure in cell 0,0 spanning 3 columns and 2 rows, filled and scrollable.
        /// Inside it, the flow panel keeps all items on one unwrapped left-to-right row that grows
        /// with its content, so extra items scroll sideways.
        /// </summary>
        private void mMeasureWindowView_Without_PresetName_Initialization(double width, double height) {
            mMeasureWindowView.SetSize((int)width, (int)height);

            mMeasureWindowView.tableLayoutPanel_popup.Size = new Size((int)width, (int)height);
            mMeasureWindowView.panel_measure.Size = new Size((int)width, (int)height);
            mMeasureWindowView.tableLayoutPanel_popup.Controls.Add(mMeasureWindowView.panel_measure, 0, 0);
            mMeasureWindowView.tableLayoutPanel_popup.SetRowSpan(mMeasureWindowView.panel_measure, 2);
            mMeasureWindowView.tableLayoutPanel_popup.SetColumnSpan(mMeasureWindowView.panel_measure, 3);

            mMeasureWindowView.panel_measure.AutoScroll = true;
            mMeasureWindowView.panel_measure.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mMeasureWindowView.panel_measure.Dock = DockStyle.Fill;

            mMeasureWindowView.flowLayoutPanel_measure.WrapContents = false;
            mMeasureWindowView.flowLayoutPanel_measure.FlowDirection = FlowDirection.LeftToRight;
            mMeasureWindowView.flowLayoutPanel_measure.AutoScroll = false;
            mMeasureWindowView.flowLayoutPanel_measure.AutoSize = true;
            mMeasureWindowView.flowLayoutPanel_measure.Dock = DockStyle.Left;
        }

        public void InitialParameter() {

        }

        //視窗Resize
        protected override void WndProc(ref Message m) {
            if (m.Msg == WM_SIZING) {
                // LParam points to the proposed window rectangle; it is copied out, adjusted, and
                // written back to the same memory.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                //原視窗長寬
                int currWidth = rc.Right - rc.Left;
                int currHeight = rc.Bottom - rc.Top;
                int newWidth = currWidth > currHeight ? currWidth : currHeight;
                float tempRatio = (float)(X / Y);
                newScaleX = currWidth / X;
                newScaleY = currHeight / Y;
                //调整鼠标拖动的范围 让失去焦点后的窗体能回到原来的大小，每次缩放的范围相同
                switch (m.WParam.ToInt32()) {
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + currWidth;
                        break;
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + currHeight;
                        rc.Right = rc.Left + (int)(X * newScale);
                        break;
                    case WMSZ_BOTTOMRIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(Y * newScale);
                        rc.Right = rc.Left + currWidth;
                        break;

                }
                // Writing the rectangle back is what makes Windows use the adjusted size.
                Marshal.StructureToPtr(rc, m.LParam, false);
                // Returning TRUE and skipping base.WndProc marks the message as handled by this
                // form.
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Scales the controls by the ratio of the current size to the Load size, then reruns
        /// InitialLayout so the proportional regions are recomputed from the new size.
        /// </summary>
        private void ReviewEditActivity_Resize(object sender, EventArgs e) {
            this.SuspendLayout();
            if (isActivityLoaded) {
                mResizeControl.SetTag(this);
            }
            // Skips scaling before Load, when X and Y are still 0 and the ratios would divide by
            // zero.
            if (X > 0 && Y > 0) {
                mResizeControl.SetControls((float)(this.Width / X), (float)(this.Height / Y), this);
            }
            this.ResumeLayout();
            InitialLayout();
        }

        /// <summary>
        /// Layout stays suspended for the whole drag and resumes at ResizeEnd, so the drag does not
        /// lay out at every step.
        /// </summary>
        private void ReviewEditActivity_ResizeBegin(object sender, EventArgs e) {
            this.SuspendLayout();
        }

        private void ReviewEditActivity_ResizeEnd(object sender, EventArgs e) {
            this.ResumeLayout();
        }

        /// <summary>
        /// Win32 call used by InitialLayout to read the work area into a RECT.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
        static extern bool SystemParametersInfo(int uAction, int uParam, ref RECT lpvParam, int fuWinIni);
        #endregion

        /// <summary>
        /// Returns null for a blank path, a missing file or an unreadable image, never throwing.
        /// </summary>
        private Bitmap readReviewReEditImageFromDir(string imagePath) {
            if (string.IsNullOrWhiteSpace(imagePath)) {
                return null;
            }
            if (!File.Exists(imagePath)) {
                return null;
            }
            try {
                Bitmap loaded;
                // FileShare.ReadWrite lets the file open while another process holds it for
                // writing.
                using (FileStream fileStream = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    using (Bitmap src = new Bitmap(fileStream)) {
                        // Copies the decoded image into a new Bitmap. A GDI+ bitmap built from a
                        // stream needs that stream for its whole life, and the copy lets both the
                        // stream and the file close here.
                        loaded = new Bitmap(src);
                    }
                }
                return loaded;
            } catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Reads a file that holds a JSON array and returns its object elements. Non-object
        /// elements are dropped, and a blank path, missing or unreadable file, blank text or
        /// invalid JSON each give an empty list, never null.
        /// </summary>
        private List<JObject> readJsonTextFromDir(string jsonPath) {
            string jsonText = null;
            List<JObject> result = new List<JObject>();
            if (string.IsNullOrWhiteSpace(jsonPath)) {
                return result;
            }
            if (!File.Exists(jsonPath)) {
                return result;
            }
            try {
                jsonText = File.ReadAllText(jsonPath);
            } catch (IOException) {
                return result;
            } catch (Exception) {
                return result;
            }
            if (string.IsNullOrWhiteSpace(jsonText)) {
                return result;
            }
            try {
                JArray jArray = JArray.Parse(jsonText);
                foreach (JToken item in jArray) {
                    if (item is JObject jObject) {
                        result.Add(jObject);
                    }
                }
            } catch (Exception) {
                // Ignore invalid payload and return empty list.
            }
            return result;
        }

        /// <summary>
        /// Each line is "Tag;value". The tag picks the settings-panel label, which gets the second
        /// field; any other tag is ignored. For example, "GainInfo;41" sets the gain label to 41.
        /// </summary>
        private void redrawImportImgElement(List<string> activityData) {

            if (activityData == null || activityData.Count == 0) {
                return;
            }
            for (int i = 0; i < activityData.Count; i++) {
                string line = activityData[i];
                if (string.IsNullOrWhiteSpace(line)) {
                    continue;
                }
                string[] infoElements = line.Split(';');
                if (infoElements.Length == 0) {
                    continue;
                }

                switch (infoElements[0]) {
                    case "TransducerInfo":
                        this.label_RP_ProbeType.Text = infoElements[1];
                        break;
                    case "GainInfo":
                        this.label_RP_Gain.Text = infoElements[1];
                        break;
                    case "DRInfo":
                        this.label_RP_Dynamic_Range.Text = infoElements[1];
                        break;
                    case "DepthInfo":
                        this.label_RP_Depth.Text = infoElements[1];
                        break;
                    case "PresetInfo":
                        this.label_RP_Curr_Preset.Text = infoElements[1];
                        break;
                    case "RxInfo":
                        this.label_RP_Freq.Text = infoElements[1];
                        break;
                    case "TiInfo":
                        this.label_RP_TI.Text = infoElements[1];
                        break;
                    case "MiInfo":
                        this.label_RP_MI.Text = infoElements[1];
                        break;
                    case "VoltageInfo":
                        this.label_RP_Voltage.Text = infoElements[1];
                        break;
                    case "GrayMapInfo":
                        this.label_RP_GrayMap.Text = infoElements[1];
                        break;
                }
            }
        }

        /// <summary>
        /// Goes back to the form that opened this one, if any, through the same path a return to
        /// the exam detail takes.
        /// </summary>
        private void pictureBox_icon_back_Click(object sender, EventArgs e) {
            if (mCallingForm != null) {
                SwitchToNextForm(mCallingForm);
            }
        }

        /// <summary>
        /// Does nothing once the form is disposed. It stops the deferred hide and raises the flag
        /// in case its tick is already queued, then shows and activates this form.
        /// </summary>
        public void ResumeFromChildForm() {//Come back from child form
            if (IsDisposed) {
                return;
            }
            _resumefromchildform = true;
            timer_Delay_no_close.Stop();
            this.Show();
            this.Activate();
        }

        /// <summary>
        /// A return to SavedExamDetailActivity closes this screen; the annotation screen is opened
        /// over it. Any other form passed in leaves this screen open and unchanged.
        /// </summary>
        public void SwitchToNextForm(Form nextForm) {
            // Forms are told apart by their Name; a form with any other Name falls through both
            // branches.
            if (nextForm.Name == "SavedExamDetailActivity") {
                //回到 SavedExamDetailActivity
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)WindowState);
                IReturnToParentForm form = nextForm as IReturnToParentForm;
                if (form != null) {
                    form.ResumeFromChildForm();
                }

                // The close is deferred 500 ms to timer_Delay, so the parent is already shown when
                // this form goes.
                this.Invalidate();
                timer_Delay.Enabled = true;
                timer_Delay.Start();
            } else if (nextForm.Name == "AnnotationActivity") {
                // As the scan form opens it: the annotation screen, and the edit window the image
                // view opens for a placed annotation, take this window's geometry and preset.
                MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Width = this.Width;
                MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Height = this.Height;
                MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Location_X = this.Location.X;
                MainActivity2.AnnotationActivity_Initial_Params.MainActivity_Location_Y = this.Location.Y;
                MainActivity2.AnnotationActivity_Initial_Params.MainActivity_WindowState = (int)this.WindowState;
                MainActivity2.AnnotationActivity_Initial_Params.preset_name = label_RP_Curr_Preset.Text;
                // mAnnotationActivity must already be created; FreezeLeftView_AnnotClick does that
                // before calling here.
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)WindowState);
                mAnnotationActivity.SetPresetName(label_RP_Curr_Preset.Text);
                mAnnotationActivity.FormInitialize();
                this.Invalidate();
                mAnnotationActivity.Show();
                // The hide is deferred, so the annotation screen is up before this form goes.
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }
        }

        /// <summary>
        /// One-shot: raises the flag before Close, so FormClosed does not quit the application, and
        /// unregisters the form from the activity monitor.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e) {
            timer_Delay.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        /// <summary>
        /// One-shot: hides this form unless a child returned during the delay, in which case the
        /// flag is used up and the form stays shown.
        /// </summary>
        private void timer_Delay_no_close_Tick(object sender, EventArgs e) {
            timer_Delay_no_close.Stop();
            if (_resumefromchildform == true) {
                _resumefromchildform = false;
                return;
            }
            this.Hide();
        }

        /// <summary>
        /// A close that did not come through timer_Delay, such as the window's close box, requests
        /// application exit.
        /// </summary>
        private void ReviewEditActivity_FormClosed(object sender, FormClosedEventArgs e) {
            if (!isSwitchingFormClosed) {
                AppExit.RequestExit();
            }
        }

        /// <summary>
        /// Toggles the centre line on the image view and repaints so the change shows at once.
        /// </summary>
        private void pictureBox_CenterLine_Click(object sender, EventArgs e) {
            if (reEdit_image_view.isCenterLineOn) {
                reEdit_image_view.isCenterLineOn = false;
            } else {
                reEdit_image_view.isCenterLineOn = true;
            }
            reEdit_image_view.CenterLineStatus(reEdit_image_view.isCenterLineOn);
            reEdit_image_view.mUsImageFull.us_image_full.Invalidate();
        }

        private void UsImageView_MouseUp(object sender, EventArgs e) {

        }

        private void UsImageView_MouseDown(object sender, EventArgs e) {

        }

        private void UsImageView_MouseMove(object sender, EventArgs e) {

        }

        /// <summary>
        /// Opens the annotation screen for the image, as the scan form does for its frozen image;
        /// only one can be open, and a full image gets the limit warning instead.
        /// </summary>
        private void FreezeLeftView_AnnotClick(object sender, EventArgs e) {
            // The index is the last one used, -1 when none. With a limit of 10 and index 9, the
            // next would be 10, which is not below the limit, so only the warning shows.
            if (reEdit_image_view.GetAnnotateIndex() + 1 >= reEdit_image_view.annotateMaximumNum) {
                ShowToast(Properties.Resources.annotation_max_warning);
                return;
            }
            // Only one annotation screen at a time; a second click while it is open is ignored.
            if (mAnnotationActivity != null && !mAnnotationActivity.IsDisposed) {
                return;
            }
            // Registered and wired before SwitchToNextForm shows it, so the check callback is in
            // place when the user confirms text.
            mAnnotationActivity = new AnnotationActivity(this, null);
            ActivityMonitorControl.AddActivity(mAnnotationActivity);
            mAnnotationActivity.eventAnnotationActivityCheckClickHandler += new AnnotationActivity.AnnotationActivityCheckClickHandler(AnnotationActivity_CallBack);
            SwitchToNextForm(mAnnotationActivity);
        }

        /// <summary>
        /// Adds the entered text to the image and starts placing it. Returns false when the image
        /// already holds the most annotations, and then nothing is added.
        /// </summary>
        private bool AnnotationActivity_CallBack(string annotate, float fontsize, int fontsize_idx) {
            // Checks the limit again, because annotations may have been added since the screen
            // opened. The text and font size are appended to annotateName before the view is told
            // its new index and starts placing it.
            int annotateIndex = reEdit_image_view.GetAnnotateIndex() + 1;
            if (annotateIndex < reEdit_image_view.annotateMaximumNum) {
                reEdit_image_view.annotateName.Add(new KeyValuePair<string, float>(annotate, fontsize));
                reEdit_image_view.SetAnnotateIndex(annotateIndex);
                reEdit_image_view.StartAnnotate(fontsize_idx);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The body mark icons of the preset, centred on the form as on the scan form. A picked
        /// icon is shown in the image's small body mark view.
        /// </summary>
        private void FreezeLeftView_BodyMarkClick(object sender, EventArgs e) {
            // Half the form's width and 60% of its height, centred. At 1584 by 861 that is 792 by
            // 516 at 396, 172.
            mBodymarkSelectView.Size = new Size(Width / 2, (int)(Height * 0.6));
            mBodymarkSelectView.Location = new Point((Width - mBodymarkSelectView.Width) / 2, (Height - mBodymarkSelectView.Height) / 2);
            // The icon set comes from the scan form's static setting and preset ids together with
            // the preset text shown in the settings panel.
            mBodymarkSelectView.InitialLayout(MainActivity2.mUIFeature, MainActivity2.mSettingId, MainActivity2.mPresetId, label_RP_Curr_Preset.Text);
            mBodymarkSelectView.Show();
            mBodymarkSelectView.BringToFront();
        }

        /// <summary>
        /// Closes the picker and shows the chosen icon in the image's small body mark view.
        /// </summary>
        private void BodymarkSelectView_MouseClick(string bodymarkImagePath) {
            mBodymarkSelectView.Hide();
            reEdit_image_view.mUsImageFull.mBodymarkView.SetBitmap(bodymarkImagePath);
            reEdit_image_view.mUsImageFull.mBodymarkView.Show();
        }

        /// <summary>
        /// Resets and hides the small body mark, so the next capture leaves it out.
        /// </summary>
        private void BodymarkClearView_MouseClick() {
            reEdit_image_view.mUsImageFull.mBodymarkView.Reset();
            reEdit_image_view.mUsImageFull.mBodymarkView.Hide();
        }

        /// <summary>
        /// Reuses the left-panel handler, so the picker opens in the same place and size either
        /// way.
        /// </summary>
        private void UsImageViewBodymarkView_Click() {
            FreezeLeftView_BodyMarkClick(null, EventArgs.Empty);
        }

        /// <summary>
        /// Overwrites the frame being edited: its image, its re-edit data and its measurement
        /// entries in the exam record, which is then written back.
        /// </summary>
        private void FreezeLeftView_SaveImageClick(object sender, EventArgs e) {
            PatientModel pm = DeviceConnActivity.curPM;
            // The capture is disposed once saved. The target file is the frame's own imagePath
            // entry, indexed directly by mPosition.
            using (Bitmap bmap = CaptureReviewEditImage()) {
                bmap.Save(GetMediaDir() + pm.get_imagePath().Split(',')[mPosition], System.Drawing.Imaging.ImageFormat.Bmp);
            }
            // getReviewEditJsonArrayList reads the old info file before this call writes it, so
            // the saved non-drawing items carry over. The base image is not rewritten.
            File.WriteAllText(reviewReEditInfoPath, new JArray(getReviewEditJsonArrayList()).ToString());
            // The image count lets SetEntry find the frame's entry in lists that also hold an
            // exam-level entry.
            int imageCount = pm.get_imagePath().Split(',').Length;
            pm.set_measureData(SetEntry(pm.get_measureData(), imageCount, reEdit_image_view.getReportMeasure()));
            pm.set_ellipseData(SetEntry(pm.get_ellipseData(), imageCount, reEdit_image_view.getReportEllipse()));
            pm.set_polygonData(SetEntry(pm.get_polygonData(), imageCount, reEdit_image_view.getReportPolygon()));
            // Writes the whole patient model back under its patient id.
            new PatientInfo().updatePatientInfo(pm.get_patientId(), pm);
            ShowToast(Properties.Resources.image_saved);
        }

        /// <summary>
        /// Saves the edited frame as a new image of the exam, named and listed as the scan form
        /// saves one (one entry in every per-image list). The probe data of the new entry are the
        /// edited frame's; its re-edit files are the same base image and the new data.
        /// </summary>
        private void FreezeLeftView_SaveAsNewFileClick(object sender, EventArgs e) {
            PatientModel pm = DeviceConnActivity.curPM;
            // One timestamp feeds the file name, date and time, so they match. The name is
            // MRN_last_first_middle_yyyyMMdd_HHmmss.bmp.
            long currentTimeMillis = AndroidSystem.currentTimeMillis();
            string name = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName()
                + "_" + AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "yyyyMMdd") + "_" + AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "HHmmss") + ".bmp";
            // Counted before addImage appends, so GetEntry below reads the edited frame's entries
            // and not the new ones.
            int imageCount = pm.get_imagePath().Split(',').Length;
            string mediaDir = GetMediaDir();
            using (Bitmap bmap = CaptureReviewEditImage()) {
                bmap.Save(mediaDir + name, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            pm.addImageDate(AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "MM/dd/yyyy"));
            pm.addImageTime(AndroidSystem.currentTimeMillisFormat(currentTimeMillis, "HH:mm:ss"));
            pm.addImage(name);
            pm.addMeasureData(reEdit_image_view.getReportMeasure());
            pm.addEllipseData(reEdit_image_view.getReportEllipse());
            pm.addPolygonData(reEdit_image_view.getReportPolygon());
            // These per-image lists get the literal "N" as the new image's entry.
            pm.addBladderLeftData("N");
            pm.addBladderRightData("N");
            pm.addBladderVolumeData("N");
            pm.addMVerticalMeasureData("N");
            // Pixel spacing, rows, columns, SSID, frame time and series are copied from the edited
            // frame, since the new image shows the same scan.
            pm.addPixelSpacing(GetEntry(pm.get_pixelSpacing(), imageCount));
            pm.addRowsNum(GetEntry(pm.get_rowsNum(), imageCount));
            pm.addColumnsNum(GetEntry(pm.get_columnsNum(), imageCount));
            pm.addSSID(GetEntry(pm.get_ssid(), imageCount));
            pm.addFrameTime(GetEntry(pm.get_frameTime(), imageCount));
            pm.addSeries(GetEntry(pm.get_series(), imageCount));
            pm.addPWInfo("N");
            // Each add reads a name from PrefrenceData right after the matching save call, so keep
            // each save before its add.
            MainActivity2.saveReviewReEditImage(Listener.EnumMode.MODE_B, mediaDir, name, baseMap, false);
            pm.addReviewReEditImage(PrefrenceData.getInstance().getNewReviewReEditImage());
            // The new image's data is this frame's saved data merged with the view's current
            // drawings.
            MainActivity2.saveReviewReEditInfo(Listener.EnumMode.MODE_B, mediaDir, name, getReviewEditJsonArrayList(), false);
            pm.addReviewReEditInfo(PrefrenceData.getInstance().getNewReviewReEditInfo());
            new PatientInfo().updatePatientInfo(pm.get_patientId(), pm);
            ShowToast(Properties.Resources.image_saved);
        }

        /// <summary>
        /// The exam's folder, with the platform's separators (GDI+ takes a path as it is).
        /// </summary>
        private static string GetMediaDir() {
            // Needs reviewReEditImagePath, which Load sets, so it is only valid after Load.
            return Path.GetDirectoryName(reviewReEditImagePath.Replace('\\', Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The image view with the settings panel on its right, as the scan form saves a B-mode
        /// frame; the centre line icon is left out of the picture.
        /// </summary>
        private Bitmap CaptureReviewEditImage() {
            // The centre line icon is hidden only while the two controls are drawn and is always
            // visible again afterwards.
            pictureBox_CenterLine.Visible = false;
            // Wide enough for the image view and the settings panel side by side: with a 1228 px
            // view and a 158 px panel, 1386 by the view's height.
            Bitmap bmap = new Bitmap(reEdit_image_view.Width + flowLayoutPanel_Right_Panel.Width, reEdit_image_view.Height);
            ScreenCapture.DrawToBitmap(reEdit_image_view, bmap, new Rectangle(0, 0, reEdit_image_view.Width, reEdit_image_view.Height));
            ScreenCapture.DrawToBitmap(flowLayoutPanel_Right_Panel, bmap, new Rectangle(reEdit_image_view.Width, 0, flowLayoutPanel_Right_Panel.Width, flowLayoutPanel_Right_Panel.Height));
            pictureBox_CenterLine.Visible = true;
            return bmap;
        }

        /// <summary>
        /// The frame's saved data, with the drawings that redrawReviewEditJsonMeasureAndAnnotate
        /// put on the view replaced by what the view holds now (the user may have added or cleared
        /// some), then the view's annotations. Everything else (probe data, settings panel,
        /// annotations the view does not restore) is kept as saved.
        /// </summary>
        private List<JObject> getReviewEditJsonArrayList() {
            // Tags the view restores and can export again; saved items with these tags are
            // replaced by the view's current ones.
            List<string> restoredTags = new List<string> { "Distance", "Ellipse", "Arrow", "Mark", "Angle", "Polygon", "AdjPolygon" };
            // Items without a TAG cast to null, which the list does not contain, so they are kept.
            // The file is read again here, not cached from Load.
            List<JObject> aryList = readJsonTextFromDir(reviewReEditInfoPath).FindAll(item => !restoredTags.Contains((string)item[JsonData.TAG]));
            aryList.AddRange(reEdit_image_view.getAllExportJsonAnn());
            aryList.AddRange(reEdit_image_view.getAllExportJsonArrow());
            aryList.AddRange(reEdit_image_view.getAllExportJsonMark());
            aryList.AddRange(reEdit_image_view.getAllExportJsonMeasureArray());
            return aryList;
        }

        /// <summary>
        /// The entry of the edited frame in a per-image comma list. Lists that begin with the
        /// exam's own entry (date, time) hold more entries than images, so the index counts from
        /// the end as SavedExamDetailActivity reads them.
        /// </summary>
        private string GetEntry(string list, int imageCount) {
            string[] entries = list.Split(',');
            int at = mPosition + Math.Max(0, entries.Length - imageCount);
            return at < entries.Length ? entries[at] : "";
        }

        /// <summary>
        /// Uses the same index as GetEntry. An index past the end leaves the list unchanged, and
        /// the entries are joined back with commas.
        /// </summary>
        private string SetEntry(string list, int imageCount, string value) {
            string[] entries = list.Split(',');
            int at = mPosition + Math.Max(0, entries.Length - imageCount);
            if (at < entries.Length) {
                entries[at] = value;
            }
            return string.Join(",", entries);
        }

        /// <summary>
        /// Toggles the measure popup and brings it above the image when it opens.
        /// </summary>
        private void FreezeLeftView_MeasureClick(object sender, EventArgs e) {
            if (showMeasureWindow) {
                mMeasureWindowView.Visible = false;
            } else {
                mMeasureWindowView.Visible = true;
                mMeasureWindowView.BringToFront();
            }
            showMeasureWindow = !showMeasureWindow;
        }

        /// <summary>
        /// Tags are matched by substring, first match wins, so the order of the tests matters. The
        /// popup closes after any click, including a tag that matches nothing.
        /// </summary>
        private void MeasureWindowView_Click_byPictureBox(string Tag) {
            if (Tag.ToString().Contains("measureViewItem_clear")) {
                ClearMeasurement();
            } else if (Tag.ToString().Contains("measureViewItem_ellipse")) {
                GeneralMeasureViewEllipse_Click();
            } else if (Tag.ToString().Contains("measureViewItem_distance")) {
                GeneralMeasureViewDist_Click();
            } else if (Tag.ToString().Contains("measureViewItem_arrow")) {
                GeneralMeasureViewArrow_Click();
            } else if (Tag.ToString().Contains("measureViewItem_mark")) {
                GeneralMeasureViewStar_Click();
            } else if (Tag.ToString().Contains("measureViewItem_angle")) {
                GeneralMeasureViewAngle_Click();
            } else if (Tag.ToString().Contains("measureViewItem_polygon")) {
                GeneralMeasureViewPolygon_Click();
            } else if (Tag.ToString().Contains("measureViewItem_trace")) {
                GeneralMeasureViewTrace_Click();
            }

            showMeasureWindow = false;
            mMeasureWindowView.Visible = false;
        }

        /// <summary>
        /// Same routing as a click on an item's picture, for a click on its label.
        /// </summary>
        private void MeasureWindowView_Click_byLabel(string Tag) {
            if (Tag.ToString().Contains("measureViewItem_clear")) {
                ClearMeasurement();
            } else if (Tag.ToString().Contains("measureViewItem_ellipse")) {
                GeneralMeasureViewEllipse_Click();
            } else if (Tag.ToString().Contains("measureViewItem_distance")) {
                GeneralMeasureViewDist_Click();
            } else if (Tag.ToString().Contains("measureViewItem_arrow")) {
                GeneralMeasureViewArrow_Click();
            } else if (Tag.ToString().Contains("measureViewItem_mark")) {
                GeneralMeasureViewStar_Click();
            } else if (Tag.ToString().Contains("measureViewItem_angle")) {
                GeneralMeasureViewAngle_Click();
            } else if (Tag.ToString().Contains("measureViewItem_polygon")) {
                GeneralMeasureViewPolygon_Click();
            } else if (Tag.ToString().Contains("measureViewItem_trace")) {
                GeneralMeasureViewTrace_Click();
            }

            showMeasureWindow = false;
            mMeasureWindowView.Visible = false;
        }

        /// <summary>
        /// Starts a new ellipse only while the next index is below the view's limit; at the limit
        /// the click does nothing.
        /// </summary>
        private void GeneralMeasureViewEllipse_Click() {
            ellipseIndex = reEdit_image_view.GetEllipseIndex() + 1;
            if (ellipseIndex < reEdit_image_view.ellipseMaxNum) {
                reEdit_image_view.SetEllipseIndex(ellipseIndex);
                reEdit_image_view.StartEllipse();
            }
        }

        private void GeneralMeasureViewDist_Click() {
            distanceIndex = reEdit_image_view.GetDistanceIndex() + 1;
            if (distanceIndex < reEdit_image_view.distanceMaxNum) {
                // The user setting "1" selects the alternate distance line style. A missing
                // setting reads as " ", which selects the default style.
                if (SharedPreferences.prefs.ReadXML("user_settings_distance_line", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1") {
                    reEdit_image_view.SetDistanceLineStyle(true);
                } else {
                    reEdit_image_view.SetDistanceLineStyle(false);
                }
                reEdit_image_view.SetDistanceIndex(distanceIndex);
                reEdit_image_view.StartDistance();
            }
        }

        private void GeneralMeasureViewArrow_Click() {
            arrowIndex = reEdit_image_view.GetArrowIndex() + 1;
            if (arrowIndex < reEdit_image_view.arrowMaxNum) {
                reEdit_image_view.SetArrowIndex(arrowIndex);
                reEdit_image_view.StartArrow();
            }
        }

        /// <summary>
        /// Marks are bounded by the number of mark images the view holds, not by a separate
        /// maximum.
        /// </summary>
        private void GeneralMeasureViewStar_Click() {
            markIndex = reEdit_image_view.GetMarkIndex() + 1;
            if (markIndex < reEdit_image_view.markImageName.Length) {
                reEdit_image_view.SetMarkIndex(markIndex);
                reEdit_image_view.StartMark();
            }
        }

        private void GeneralMeasureViewAngle_Click() {
            angleIndex = reEdit_image_view.GetAngleIndex() + 1;
            if (angleIndex < reEdit_image_view.angleMaxNum) {
                reEdit_image_view.SetAngleIndex(angleIndex);
                reEdit_image_view.StartAngle();
            }
        }

        /// <summary>
        /// The popup's "polygon" item starts the adjustable polygon; "trace" starts the plain
        /// polygon.
        /// </summary>
        private void GeneralMeasureViewPolygon_Click() {
            adjPolygonIndex = reEdit_image_view.GetAdjPolygonIndex() + 1;
            if (adjPolygonIndex < reEdit_image_view.adjPolygonMaxNum) {
                reEdit_image_view.SetAdjPolygonIndex(adjPolygonIndex);
                reEdit_image_view.StartAdjPolygon();
            }
        }

        private void GeneralMeasureViewTrace_Click() {
            polygonIndex = reEdit_image_view.GetPolygonIndex() + 1;
            if (polygonIndex < reEdit_image_view.polygonMaxNum) {
                reEdit_image_view.SetPolygonIndex(polygonIndex);
                reEdit_image_view.StartPolygon();
            }
        }

        /// <summary>
        /// Stops every drawing tool and sets every index back to -1, so the next start of any tool
        /// uses index 0. Annotations and the body mark are left as they are.
        /// </summary>
        private void ClearMeasurement() {
            reEdit_image_view.StopDistance();
            distanceIndex = -1;
            reEdit_image_view.SetDistanceIndex(distanceIndex);

            reEdit_image_view.StopEllipse();
            ellipseIndex = -1;
            reEdit_image_view.SetEllipseIndex(ellipseIndex);

            reEdit_image_view.StopMark();
            markIndex = -1;
            reEdit_image_view.SetMarkIndex(markIndex);

            reEdit_image_view.StopArrow();
            arrowIndex = -1;
            reEdit_image_view.SetArrowIndex(arrowIndex);

            reEdit_image_view.StopAngle();
            angleIndex = -1;
            reEdit_image_view.SetAngleIndex(angleIndex);

            reEdit_image_view.StopAdjPolygon();
            adjPolygonIndex = -1;
            reEdit_image_view.SetAdjPolygonIndex(adjPolygonIndex);

            reEdit_image_view.StopPolygon();
            polygonIndex = -1;
            reEdit_image_view.SetPolygonIndex(polygonIndex);
        }

        public void DiameterChanged() {

        }

        public void PWAutoMeasureDiameterChanged() {

        }

        public void EquivalentClearAll(AppConstant.EquivalentClearAllId ID) {

        }

        public void OnGetBladderVolR(double volR) {

        }

        public void OnGetBladderVolL(double volL) {

        }

        public void OnCanShowBladderVol(bool canShow) {

        }

        public void OBQ1ToQ4Value(float distanceQ1, float distanceQ2, float distanceQ3, float distanceQ4, float distanceAFI) {

        }

        public void onOBFetalAgeChanged(int obType, string[] fetalAge) {

        }

        /// <summary>
        /// A fading message centred low over the image, as the scan form shows its toasts.
        /// </summary>
        public void ShowToast(string message) {
            toastLabel.Font = label_back_review_exam.Font;
            toastLabel.Size = new Size(reEdit_image_view.Width / 2, toastLabel.Height);
            toastLabel.Location = new Point(reEdit_image_view.Left + reEdit_image_view.Width / 4, (int)(Height * 0.85));
            toastLabel.ShowToast(message);
            toastLabel.BringToFront();
        }

        /// <summary>
        /// Disposes the designer components, which include the three timers.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at a 1584 by 861 client size. InitialResize and InitialLayout replace
        /// these bounds and fonts, and the constructor replaces this title and icon for the known
        /// API keys, because it runs this method first.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReviewEditActivity));
            panel_top_bar = new Panel();
            label_back_review_exam = new Label();
            pictureBox_icon_back = new PictureBox();
            pictureBox_Green_Line = new PictureBox();
            timer_Delay = new System.Windows.Forms.Timer(components);
            timer_Delay_no_close = new System.Windows.Forms.Timer(components);
            timer_toast = new System.Windows.Forms.Timer(components);
            flowLayoutPanel_Right_Panel = new FlowLayoutPanel();
            label_RP_ProbeType_Title = new Label();
            label_RP_ProbeType = new Label();
            label_RP_Gain_Title = new Label();
            label_RP_Gain = new Label();
            label_RP_Dynamic_Range_Title = new Label();
            label_RP_Dynamic_Range = new Label();
            label_RP_Depth_Title = new Label();
            label_RP_Depth = new Label();
            label_RP_Curr_Preset_Title = new Label();
            label_RP_Curr_Preset = new Label();
            label_RP_Freq_Title = new Label();
            label_RP_Freq = new Label();
            label_RP_MHz = new Label();
            label_RP_MI_Title = new Label();
            label_RP_MI = new Label();
            label_RP_TI_Title = new Label();
            label_RP_TI = new Label();
            label_RP_Voltage_Title = new Label();
            label_RP_Voltage = new Label();
            label_RP_GrayMap_Title = new Label();
            label_RP_GrayMap = new Label();
            pictureBox_CenterLine = new PictureBox();
            label_RP_blank = new Label();
            label_RP_blank2 = new Label();
            panel_top_bar.SuspendLayout();
            ((ISupportInitialize)pictureBox_icon_back).BeginInit();
            ((ISupportInitialize)pictureBox_Green_Line).BeginInit();
            flowLayoutPanel_Right_Panel.SuspendLayout();
            ((ISupportInitialize)pictureBox_CenterLine).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            panel_top_bar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel_top_bar.BackColor = Color.FromArgb(48, 48, 48);
            panel_top_bar.Controls.Add(label_back_review_exam);
            panel_top_bar.Controls.Add(pictureBox_icon_back);
            panel_top_bar.Controls.Add(pictureBox_Green_Line);
            panel_top_bar.Location = new Point(0, 0);
            panel_top_bar.Name = "panel_top_bar";
            panel_top_bar.Size = new Size(1583, 86);
            panel_top_bar.TabIndex = 2;
            // 
            // label_back_review_exam
            // 
            label_back_review_exam.AutoSize = true;
            label_back_review_exam.Font = new Font("微軟正黑體", 30f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_back_review_exam.ForeColor = Color.White;
            label_back_review_exam.Location = new Point(119, 26);
            label_back_review_exam.Name = "label_back_review_exam";
            label_back_review_exam.Size = new Size(215, 48);
            label_back_review_exam.TabIndex = 3;
            label_back_review_exam.Text = "Edit Image";
            // 
            // pictureBox_icon_back
            // 
            pictureBox_icon_back.BackgroundImage = Properties.Resources.icon_back;
            pictureBox_icon_back.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBox_icon_back.Location = new Point(13, 13);
            pictureBox_icon_back.Name = "pictureBox_icon_back";
            pictureBox_icon_back.Size = new Size(60, 60);
            pictureBox_icon_back.TabIndex = 1;
            pictureBox_icon_back.TabStop = false;
            pictureBox_icon_back.Click += new EventHandler(pictureBox_icon_back_Click);
            // 
            // pictureBox_Green_Line
            // 
            pictureBox_Green_Line.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pictureBox_Green_Line.BackColor = Color.FromArgb(92, 172, 0);
            pictureBox_Green_Line.Location = new Point(0, 84);
            pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            pictureBox_Green_Line.Size = new Size(1724, 2);
            pictureBox_Green_Line.TabIndex = 0;
            pictureBox_Green_Line.TabStop = false;
            // 
            // timer_Delay
            // 
            timer_Delay.Interval = 500;
            timer_Delay.Tick += new EventHandler(timer_Delay_Tick);
            // 
            // timer_Delay_no_close
            // 
            timer_Delay_no_close.Interval = 500;
            timer_Delay_no_close.Tick += new EventHandler(timer_Delay_no_close_Tick);
            // 
            // flowLayoutPanel_Right_Panel
            // 
            flowLayoutPanel_Right_Panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            flowLayoutPanel_Right_Panel.AutoScroll = true;
            flowLayoutPanel_Right_Panel.BackColor = Color.Black;
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_ProbeType_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_ProbeType);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Gain_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Gain);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Dynamic_Range_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Dynamic_Range);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Depth_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Depth);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Curr_Preset_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Curr_Preset);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Freq_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Freq);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_MHz);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_MI_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_MI);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_TI_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_TI);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Voltage_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_Voltage);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_GrayMap_Title);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_GrayMap);
            flowLayoutPanel_Right_Panel.Controls.Add(pictureBox_CenterLine);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_blank);
            flowLayoutPanel_Right_Panel.Controls.Add(label_RP_blank2);
            flowLayoutPanel_Right_Panel.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel_Right_Panel.Location = new Point(1387, 86);
            flowLayoutPanel_Right_Panel.Name = "flowLayoutPanel_Right_Panel";
            flowLayoutPanel_Right_Panel.Padding = new Padding(10, 15, 0, 0);
            flowLayoutPanel_Right_Panel.Size = new Size(196, 772);
            flowLayoutPanel_Right_Panel.TabIndex = 8;
            flowLayoutPanel_Right_Panel.WrapContents = false;
            // 
            // label_RP_ProbeType_Title
            // 
            label_RP_ProbeType_Title.AutoSize = true;
            label_RP_ProbeType_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_ProbeType_Title.ForeColor = Color.Silver;
            label_RP_ProbeType_Title.Location = new Point(13, 15);
            label_RP_ProbeType_Title.Name = "label_RP_ProbeType_Title";
            label_RP_ProbeType_Title.Size = new Size(90, 19);
            label_RP_ProbeType_Title.TabIndex = 0;
            label_RP_ProbeType_Title.Text = "Transducer";
            // 
            // label_RP_ProbeType
            // 
            label_RP_ProbeType.AutoSize = true;
            label_RP_ProbeType.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_ProbeType.ForeColor = Color.White;
            label_RP_ProbeType.Location = new Point(13, 39);
            label_RP_ProbeType.Margin = new Padding(3, 5, 3, 0);
            label_RP_ProbeType.Name = "label_RP_ProbeType";
            label_RP_ProbeType.Size = new Size(53, 19);
            label_RP_ProbeType.TabIndex = 1;
            label_RP_ProbeType.Text = "Linear";
            // 
            // label_RP_Gain_Title
            // 
            label_RP_Gain_Title.AutoSize = true;
            label_RP_Gain_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Gain_Title.ForeColor = Color.Silver;
            label_RP_Gain_Title.Location = new Point(13, 63);
            label_RP_Gain_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_Gain_Title.Name = "label_RP_Gain_Title";
            label_RP_Gain_Title.Size = new Size(55, 19);
            label_RP_Gain_Title.TabIndex = 2;
            label_RP_Gain_Title.Text = "B Gain";
            // 
            // label_RP_Gain
            // 
            label_RP_Gain.AutoSize = true;
            label_RP_Gain.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Gain.ForeColor = Color.White;
            label_RP_Gain.Location = new Point(13, 87);
            label_RP_Gain.Margin = new Padding(3, 5, 3, 0);
            label_RP_Gain.Name = "label_RP_Gain";
            label_RP_Gain.Size = new Size(27, 19);
            label_RP_Gain.TabIndex = 3;
            label_RP_Gain.Text = "41";
            // 
            // label_RP_Dynamic_Range_Title
            // 
            label_RP_Dynamic_Range_Title.AutoSize = true;
            label_RP_Dynamic_Range_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Dynamic_Range_Title.ForeColor = Color.Silver;
            label_RP_Dynamic_Range_Title.Location = new Point(13, 111);
            label_RP_Dynamic_Range_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_Dynamic_Range_Title.Name = "label_RP_Dynamic_Range_Title";
            label_RP_Dynamic_Range_Title.Size = new Size(31, 19);
            label_RP_Dynamic_Range_Title.TabIndex = 4;
            label_RP_Dynamic_Range_Title.Text = "DR";
            // 
            // label_RP_Dynamic_Range
            // 
            label_RP_Dynamic_Range.AutoSize = true;
            label_RP_Dynamic_Range.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Dynamic_Range.ForeColor = Color.White;
            label_RP_Dynamic_Range.Location = new Point(13, 135);
            label_RP_Dynamic_Range.Margin = new Padding(3, 5, 3, 0);
            label_RP_Dynamic_Range.Name = "label_RP_Dynamic_Range";
            label_RP_Dynamic_Range.Size = new Size(27, 19);
            label_RP_Dynamic_Range.TabIndex = 5;
            label_RP_Dynamic_Range.Text = "37";
            // 
            // label_RP_Depth_Title
            // 
            label_RP_Depth_Title.AutoSize = true;
            label_RP_Depth_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Depth_Title.ForeColor = Color.Silver;
            label_RP_Depth_Title.Location = new Point(13, 159);
            label_RP_Depth_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_Depth_Title.Name = "label_RP_Depth_Title";
            label_RP_Depth_Title.Size = new Size(55, 19);
            label_RP_Depth_Title.TabIndex = 6;
            label_RP_Depth_Title.Text = "Depth";
            // 
            // label_RP_Depth
            // 
            label_RP_Depth.AutoSize = true;
            label_RP_Depth.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Depth.ForeColor = Color.White;
            label_RP_Depth.Location = new Point(13, 183);
            label_RP_Depth.Margin = new Padding(3, 5, 3, 0);
            label_RP_Depth.Name = "label_RP_Depth";
            label_RP_Depth.Size = new Size(57, 19);
            label_RP_Depth.TabIndex = 7;
            label_RP_Depth.Text = "3.9 cm";
            // 
            // label_RP_Curr_Preset_Title
            // 
            label_RP_Curr_Preset_Title.AutoSize = true;
            label_RP_Curr_Preset_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Curr_Preset_Title.ForeColor = Color.Silver;
            label_RP_Curr_Preset_Title.Location = new Point(13, 207);
            label_RP_Curr_Preset_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_Curr_Preset_Title.Name = "label_RP_Curr_Preset_Title";
            label_RP_Curr_Preset_Title.Size = new Size(55, 19);
            label_RP_Curr_Preset_Title.TabIndex = 8;
            label_RP_Curr_Preset_Title.Text = "Preset";
            // 
            // label_RP_Curr_Preset
            // 
            label_RP_Curr_Preset.AutoSize = true;
            label_RP_Curr_Preset.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Curr_Preset.ForeColor = Color.White;
            label_RP_Curr_Preset.Location = new Point(13, 231);
            label_RP_Curr_Preset.Margin = new Padding(3, 5, 3, 0);
            label_RP_Curr_Preset.Name = "label_RP_Curr_Preset";
            label_RP_Curr_Preset.Size = new Size(63, 19);
            label_RP_Curr_Preset.TabIndex = 9;
            label_RP_Curr_Preset.Text = "Carotid";
            // 
            // label_RP_Freq_Title
            // 
            label_RP_Freq_Title.AutoSize = true;
            label_RP_Freq_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Freq_Title.ForeColor = Color.Silver;
            label_RP_Freq_Title.Location = new Point(13, 255);
            label_RP_Freq_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_Freq_Title.Name = "label_RP_Freq_Title";
            label_RP_Freq_Title.Size = new Size(42, 19);
            label_RP_Freq_Title.TabIndex = 10;
            label_RP_Freq_Title.Text = "Freq";
            // 
            // label_RP_Freq
            // 
            label_RP_Freq.AutoSize = true;
            label_RP_Freq.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Freq.ForeColor = Color.White;
            label_RP_Freq.Location = new Point(13, 279);
            label_RP_Freq.Margin = new Padding(3, 5, 3, 0);
            label_RP_Freq.Name = "label_RP_Freq";
            label_RP_Freq.Size = new Size(40, 19);
            label_RP_Freq.TabIndex = 11;
            label_RP_Freq.Text = "12.5";
            // 
            // label_RP_MHz
            // 
            label_RP_MHz.AutoSize = true;
            label_RP_MHz.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_MHz.ForeColor = Color.White;
            label_RP_MHz.Location = new Point(13, 303);
            label_RP_MHz.Margin = new Padding(3, 5, 3, 0);
            label_RP_MHz.Name = "label_RP_MHz";
            label_RP_MHz.Size = new Size(43, 19);
            label_RP_MHz.TabIndex = 12;
            label_RP_MHz.Text = "MHz";
            // 
            // label_RP_MI_Title
            // 
            label_RP_MI_Title.AutoSize = true;
            label_RP_MI_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_MI_Title.ForeColor = Color.Silver;
            label_RP_MI_Title.Location = new Point(13, 327);
            label_RP_MI_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_MI_Title.Name = "label_RP_MI_Title";
            label_RP_MI_Title.Size = new Size(29, 19);
            label_RP_MI_Title.TabIndex = 13;
            label_RP_MI_Title.Text = "MI";
            // 
            // label_RP_MI
            // 
            label_RP_MI.AutoSize = true;
            label_RP_MI.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_MI.ForeColor = Color.White;
            label_RP_MI.Location = new Point(13, 351);
            label_RP_MI.Margin = new Padding(3, 5, 3, 0);
            label_RP_MI.Name = "label_RP_MI";
            label_RP_MI.Size = new Size(40, 19);
            label_RP_MI.TabIndex = 14;
            label_RP_MI.Text = "0.54";
            // 
            // label_RP_TI_Title
            // 
            label_RP_TI_Title.AutoSize = true;
            label_RP_TI_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_TI_Title.ForeColor = Color.Silver;
            label_RP_TI_Title.Location = new Point(13, 375);
            label_RP_TI_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_TI_Title.Name = "label_RP_TI_Title";
            label_RP_TI_Title.Size = new Size(23, 19);
            label_RP_TI_Title.TabIndex = 15;
            label_RP_TI_Title.Text = "TI";
            // 
            // label_RP_TI
            // 
            label_RP_TI.AutoSize = true;
            label_RP_TI.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_TI.ForeColor = Color.White;
            label_RP_TI.Location = new Point(13, 399);
            label_RP_TI.Margin = new Padding(3, 5, 3, 0);
            label_RP_TI.Name = "label_RP_TI";
            label_RP_TI.Size = new Size(40, 19);
            label_RP_TI.TabIndex = 16;
            label_RP_TI.Text = "0.56";
            // 
            // label_RP_Voltage_Title
            // 
            label_RP_Voltage_Title.AutoSize = true;
            label_RP_Voltage_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Voltage_Title.ForeColor = Color.Silver;
            label_RP_Voltage_Title.Location = new Point(13, 423);
            label_RP_Voltage_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_Voltage_Title.Name = "label_RP_Voltage_Title";
            label_RP_Voltage_Title.Size = new Size(66, 19);
            label_RP_Voltage_Title.TabIndex = 17;
            label_RP_Voltage_Title.Text = "Voltage";
            // 
            // label_RP_Voltage
            // 
            label_RP_Voltage.AutoSize = true;
            label_RP_Voltage.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_Voltage.ForeColor = Color.White;
            label_RP_Voltage.Location = new Point(13, 447);
            label_RP_Voltage.Margin = new Padding(3, 5, 3, 0);
            label_RP_Voltage.Name = "label_RP_Voltage";
            label_RP_Voltage.Size = new Size(44, 19);
            label_RP_Voltage.TabIndex = 18;
            label_RP_Voltage.Text = "High";
            // 
            // label_RP_GrayMap_Title
            // 
            label_RP_GrayMap_Title.AutoSize = true;
            label_RP_GrayMap_Title.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_GrayMap_Title.ForeColor = Color.Silver;
            label_RP_GrayMap_Title.Location = new Point(13, 471);
            label_RP_GrayMap_Title.Margin = new Padding(3, 5, 3, 0);
            label_RP_GrayMap_Title.Name = "label_RP_GrayMap_Title";
            label_RP_GrayMap_Title.Size = new Size(79, 19);
            label_RP_GrayMap_Title.TabIndex = 19;
            label_RP_GrayMap_Title.Text = "Gray Map";
            // 
            // label_RP_GrayMap
            // 
            label_RP_GrayMap.AutoSize = true;
            label_RP_GrayMap.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_GrayMap.ForeColor = Color.White;
            label_RP_GrayMap.Location = new Point(13, 495);
            label_RP_GrayMap.Margin = new Padding(3, 5, 3, 0);
            label_RP_GrayMap.Name = "label_RP_GrayMap";
            label_RP_GrayMap.Size = new Size(27, 19);
            label_RP_GrayMap.TabIndex = 20;
            label_RP_GrayMap.Text = "14";
            // 
            // pictureBox_CenterLine
            // 
            pictureBox_CenterLine.BackgroundImage = (Image)resources.GetObject("pictureBox_CenterLine.BackgroundImage");
            pictureBox_CenterLine.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox_CenterLine.Location = new Point(30, 529);
            pictureBox_CenterLine.Margin = new Padding(20, 15, 0, 0);
            pictureBox_CenterLine.Name = "pictureBox_CenterLine";
            pictureBox_CenterLine.Size = new Size(50, 50);
            pictureBox_CenterLine.TabIndex = 11;
            pictureBox_CenterLine.TabStop = false;
            pictureBox_CenterLine.Click += new EventHandler(pictureBox_CenterLine_Click);
            // 
            // label_RP_blank
            // 
            label_RP_blank.AutoSize = true;
            label_RP_blank.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_blank.ForeColor = Color.White;
            label_RP_blank.Location = new Point(13, 584);
            label_RP_blank.Margin = new Padding(3, 5, 3, 0);
            label_RP_blank.Name = "label_RP_blank";
            label_RP_blank.Size = new Size(0, 19);
            label_RP_blank.TabIndex = 35;
            // 
            // label_RP_blank2
            // 
            label_RP_blank2.AutoSize = true;
            label_RP_blank2.Font = new Font("微軟正黑體", 15f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_RP_blank2.ForeColor = Color.White;
            label_RP_blank2.Location = new Point(13, 608);
            label_RP_blank2.Margin = new Padding(3, 5, 3, 0);
            label_RP_blank2.Name = "label_RP_blank2";
            label_RP_blank2.Size = new Size(0, 19);
            label_RP_blank2.TabIndex = 36;
            // 
            // ReviewEditActivity
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(1584, 861);
            this.Controls.Add(flowLayoutPanel_Right_Panel);
            this.Controls.Add(panel_top_bar);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "ReviewEditActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new FormClosedEventHandler(ReviewEditActivity_FormClosed);
            this.Load += new EventHandler(ReviewEditActivity_Load);
            this.ResizeBegin += new EventHandler(ReviewEditActivity_ResizeBegin);
            this.ResizeEnd += new EventHandler(ReviewEditActivity_ResizeEnd);
            this.Resize += new EventHandler(ReviewEditActivity_Resize);
            panel_top_bar.ResumeLayout(false);
            panel_top_bar.PerformLayout();
            ((ISupportInitialize)pictureBox_icon_back).EndInit();
            ((ISupportInitialize)pictureBox_Green_Line).EndInit();
            flowLayoutPanel_Right_Panel.ResumeLayout(false);
            flowLayoutPanel_Right_Panel.PerformLayout();
            ((ISupportInitialize)pictureBox_CenterLine).EndInit();
            this.ResumeLayout(false);
        }
    }
}
