/*
 * Declares the fields of the main ultrasound form and, in the constructor, builds its tree of
 * child views. Most extra views come from field initializers. The constructor adds each to the
 * form's Controls, hooks its events to handler methods of this class, and usually hides it so it
 * appears only when a handler shows it. Field initializers run before the constructor body,
 * including those declared after the constructor such as mEndExamView and mPrinter, so every view
 * exists by the time it is added. The six image views and six Zoom objects sit in two lists whose
 * positions match the index each was built with. Settings are read from the user XML file through
 * SharedPreferences, both while fields are initialized and in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;

using Accord.Video.FFMPEG;
using AForge.Video.DirectShow;
using DALVOVIK;
using DALVOVIK.ScreenShare;
using DALVOVIK.Utility;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Ultrasound;
using Ultrasound.CustomView;
using Ultrasound.CustomView.AI_Measure;
using Ultrasound.CustomView.Bodymark;
using Ultrasound.CustomView.BladderMeas;
using Ultrasound.CustomView.Measure;
using Ultrasound.CustomView.Measure_Window;
using Ultrasound.Sources.CustomView;
using Ultrasound.Sources.CustomView.Annotate;
using Ultrasound.Sources.CustomView.Measure_Window;
using Ultrasound.Sources.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;
using static Ultrasound.UsImageView;

using Clipboard = System.Windows.Forms.Clipboard;
using Point = System.Drawing.Point;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        // 初始化視窗截圖顯示
        private bool isControlsPanelInitializing = true;

        // 畫面縮放
        ResizeControl mResizeControl = new ResizeControl();

        // 畫面大小字體
        Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();

        // Screen share
        public ShareScreenView mShareScreenView = new ShareScreenView();

        // Freeze left view
        FreezeLeftView mFreezeLeftView = new FreezeLeftView();

        // Measure window
        MeasureWindowView mMeasureWindowView = new MeasureWindowView();
        /// <summary>
        /// Starts true; the constructor does not change it.
        /// </summary>
        bool isGeneral = true;

        // Annotate
        AnnotateSelectView mAnnotateSelectView = new AnnotateSelectView();

        // AI measure
        AIMeasureView mAIMeasureView = new AIMeasureView();

        // Bladder measure
        BladderMeasView mBladderMeasView = new BladderMeasView();

        /// <summary>
        /// Add control
        /// </summary>
        ControlSeekBar CSBar = new ControlSeekBar();
        /// <summary>
        /// This field has the same name as its type, so in the constructor an expression such as
        /// RegRW.Visible means this instance field, not the type. The same holds for the TgcView,
        /// MenuView and AboutView fields below.
        /// </summary>
        RegRW RegRW = new RegRW();
        TgcView TgcView = new TgcView();
        MenuView MenuView = new MenuView();
        AboutView AboutView = new AboutView();

        // 自訂義 Zoom class
        Zoom mZoomV1 = new Zoom(0);
        /// <summary>
        /// Each Zoom is built with the index of its slot, 0 to 5. The constructor appends them to
        /// mZoomList in that order, so mZoomList[i] is the Zoom built with i.
        /// </summary>
        Zoom mZoomV2 = new Zoom(1);
        Zoom mZoomV3 = new Zoom(2);
        Zoom mZoomV4 = new Zoom(3);
        Zoom mZoomV5 = new Zoom(4);
        Zoom mZoomV6 = new Zoom(5);

        /// <summary>
        /// Empty until the constructor adds the six Zoom fields, so no field initializer can read
        /// entries from it.
        /// </summary>
        List<Zoom> mZoomList = new List<Zoom>();

        // 自訂義 Us Image class
        UsImageView mUsImgV1 = new UsImageView(0);
        /// <summary>
        /// Image views take indices 0 to 5 in the same order as the Zoom objects. After the
        /// constructor runs, mUsImgVList[i] and mZoomList[i] are the objects built with the same
        /// index.
        /// </summary>
        UsImageView mUsImgV2 = new UsImageView(1);
        UsImageView mUsImgV3 = new UsImageView(2);
        UsImageView mUsImgV4 = new UsImageView(3);
        UsImageView mUsImgV5 = new UsImageView(4);
        UsImageView mUsImgV6 = new UsImageView(5);

        /// <summary>
        /// The constructor fills this list before it adds any image view to Controls or gives it
        /// handlers. The index-based calls that follow, such as mUsImgVList[0].BringToFront, depend
        /// on that order.
        /// </summary>
        List<UsImageView> mUsImgVList = new List<UsImageView>();

        // Multi focus & Color Packet Frame

        float[] multiFocusArray = new float[101];
        /// <summary>
        /// Five entries each, fixed here. Like every numeric array in this class, they hold zeros
        /// until code writes into them.
        /// </summary>
        float[] frameRateBmodeArray = new float[5];
        float[] frameRateCmodeArray = new float[5];

        // Make Video Alert
        MakeVideoOneImgAlert mMakeVideoOneImgAlert = new MakeVideoOneImgAlert();
        /// <summary>
        /// Set to 3 here and not readonly, so other code in the class can change it at run time.
        /// </summary>
        int videoDefaultSeconds = 3;
        private Label Make_Video_Status = new Label();

        /// <summary>
        /// Public and not readonly, so code outside this form can read or clear it; it starts true.
        /// </summary>
        public bool isThreadRunning = true;

        // for Abdomen, Color
        float[] freqArrayB = new float[100];
        /// <summary>
        /// One hundred entries, like freqArrayB, voltageArray and allColorPrf_PW. The size is fixed
        /// at creation, so an index of 100 or more throws IndexOutOfRangeException.
        /// </summary>
        float[] freqArrayBH = new float[100];

        // for Abdomen
        float[] voltageArray = new float[100];

        // for General, General_a
        float[] colorThresholdArray = new float[20];

        // for CONTROLS, Freeze Timer
        float[] freezeTimerArray = new float[20];

        // for CONTROLS, Color gain
        float[] colorGainArray = new float[20];

        // for Obstetrics, CCA
        float[] steeringAngleArray = new float[20];

        // for Vascular, vas_a
        float[] lineDensityArray = new float[3];

        // for Pediatric, AllColor_prfpw20
        float[] allColorPrf_PW = new float[100];

        // Annotate
        int annotateIndex       = -1;
        /// <summary>
        /// Every index in this group starts at -1, which no array or List accepts as an index.
        /// Using one of them unchecked to index a collection throws IndexOutOfRangeException or
        /// ArgumentOutOfRangeException.
        /// </summary>
        int distanceIndex       = -1;
        int ellipseIndex        = -1;
        int markIndex           = -1;
        int arrowIndex          = -1;
        int angleIndex          = -1;
        int polygonIndex        = -1;
        int adjPolygonIndex     = -1;
        int CCAStenosisIndex    = -1;
        int hipJointIndex       = -1;
        int volumeLeftIndex     = -1;
        int volumeRightIndex    = -1;
        int mDistanceIndex      = -1;
        int FOLIndex            = -1;



        // Bladder Measurement 膀胱量測
        double bladderR = 1.0f;
        /// <summary>
        /// Read once, while the form's fields are initialized, from
        /// SETTINGS_VOLUME_COEFFICIENT_VALUE in the user settings file, with "0.52" passed as the
        /// default argument. InvariantCulture makes "0.52" parse as 0.52 whatever the system's
        /// number format. Text that is not a number makes Double.Parse throw FormatException inside
        /// the field initializer, so the form cannot be constructed. The field is readonly, so a
        /// changed setting only affects a form created afterwards.
        /// </summary>
        readonly double bladderConstant = Double.Parse(
            SharedPreferences.prefs.ReadXML("SETTINGS_VOLUME_COEFFICIENT_VALUE", "0.52", SharedPreferences.prefs.GetUserSetXmlPath()),
            CultureInfo.InvariantCulture);
        /// <summary>
        /// Both bladder values start at 1.0. The float literal 1.0f widens to a double with exactly
        /// the same value.
        /// </summary>
        double bladderL = 1.0f;

        // for screen share
        float[] matrixValues = new float[9];


        /// <summary>
        /// Created with the form. The constructor adds the preset panel hidden, with its three
        /// events wired, and adds the message view that follows hidden, with no handler.
        /// </summary>
        PanelPreset mPanelPreset = new PanelPreset();
        PresetChangeMessageView mPresetChangeMessageView = new PresetChangeMessageView();

        /// <summary>
        /// A readonly string whose value equals its own name. Code can use the field instead of
        /// repeating the literal text.
        /// </summary>
        readonly string DALVOVIK_FREEZE_TIMER_SEC = "DALVOVIK_FREEZE_TIMER_SEC";

        /// <summary>
        /// 255 is the top of the 0 to 255 alpha range of System.Drawing colors, so the value starts
        /// fully opaque.
        /// </summary>
        int alpha_ToastLabel = 255;

        #region Body Mark
        /// <summary>
        /// Public, so code outside the form can reach both body mark views. The constructor adds
        /// each to Controls hidden and wires their click and paint events.
        /// </summary>
        public BodymarkSelectView mBodymarkSelectView = new BodymarkSelectView();
        public BodymarkView mBodymarkView = new BodymarkView();
        public string bodyMarkIcon = "N";
        #endregion

        // For Hardware Features
        public bool[] bFeatureEnable = new bool[32];

        #region For Dual screen Import small image buttons

        /// <summary>
        /// The small image box is the parent of the close and confirm boxes below. The constructor
        /// adds those two to this box's Controls rather than the form's, so they move with it and
        /// are clipped to its bounds.
        /// </summary>
        public PictureBox pictureBox_dual_screen_import_smallImage = new PictureBox();
        public PictureBox pictureBox_dual_screen_import_smallImage_close = new PictureBox();
        public PictureBox pictureBox_dual_screen_import_smallImage_confirm = new PictureBox();

        #endregion

        // 如果存檔動作太快的限制
        public string imageSaveTime1SecLimit = "";

        // ai
        Listener.AiInferenceResult aiInferenceResult = new Listener.AiInferenceResult();
        // 最後一次按下EF按鈕的時間
        public string strEFMission = "";

        #region AI Lib

        /// <summary>
        /// The EF table and its expand picture box are both added hidden. The box's Click goes to
        /// mEFTableExpand_Click, and the table's BSA event goes to EFTableBSA_Click.
        /// </summary>
        EFTable mEFTable = new EFTable();
        PictureBox mEFTableExpand = new PictureBox();

        #endregion

        #region Volumetric

        /// <summary>
        /// Added hidden; its click event is routed to BSATable_Click.
        /// </summary>
        BSATable mBSATable = new BSATable();
        #endregion

        #region Ventricle Measurement Table
        VentricleMeasureTable mVentricleMeasureTable = new VentricleMeasureTable();
        /// <summary>
        /// Starts true even though the constructor adds the table itself hidden. The flag and the
        /// visibility are separate, and neither is changed from the other here.
        /// </summary>
        bool isVentricleMeasureTableExpand = true;  // 預設為展開
        #endregion

        #region OB Calendar Table
        CalendarTable mCalendarTable = new CalendarTable();
        /// <summary>
        /// Starts true. The calendar table's LMP and EDD status events have separate handlers in
        /// the constructor.
        /// </summary>
        bool isLMPnow = true;
        #endregion

        #region OB Early
        /// <summary>
        /// Each OB table below is paired with a PictureBox. The constructor adds both hidden, sets
        /// the box to zoom its background image, and sends the box's Click to a matching
        /// ...TableExpand_Click handler. The tables themselves get no handler here.
        /// </summary>
        OBEarlyTable mOBEarlyTable = new OBEarlyTable();
        PictureBox mOBEarlyTableExpand = new PictureBox();
        #endregion

        #region OB Mid Late
        OBMidLateTable mOBMidLateTable = new OBMidLateTable();
        PictureBox mOBMidLateTableExpand = new PictureBox();

        /// <summary>
        /// Starts at -1, like the annotate indices above.
        /// </summary>
        int obCanineHDBDIndex = -1;
        #endregion

        #region OB Canine
        OBCanineTable mOBCanineTable = new OBCanineTable();
        PictureBox mOBCanineTableExpand = new PictureBox();
        #endregion

        #region OB Feline
        OBFelineTable mOBFelineTable = new OBFelineTable();
        PictureBox mOBFelineTableExpand = new PictureBox();
        #endregion

        #region OB Bovine
        OBBovineTable mOBBovineTable = new OBBovineTable();
        PictureBox mOBBovineTableExpand = new PictureBox();
        #endregion

        #region OB Ovine
        OBOvineTable mOBOvineTable = new OBOvineTable();
        PictureBox mOBOvineTableExpand = new PictureBox();
        #endregion

        #region OB Porcine
        OBPorcineTable mOBPorcineTable = new OBPorcineTable();
        PictureBox mOBPorcineTableExpand = new PictureBox();
        #endregion

        #region OB Equine
        OBEquineTable mOBEquineTable = new OBEquineTable();
        PictureBox mOBEquineTableExpand = new PictureBox();
        #endregion

        #region Cardiac
        /// <summary>
        /// Added hidden; its click event goes to LVOTEditTable_Click.
        /// </summary>
        LVOTEditTable mLVOTEditTable = new LVOTEditTable();
        #endregion

        #region Hip Joint Left/Right Dialog
        /// <summary>
        /// The left and right choices raise separate events, wired to HipJointDialogLeft_Click and
        /// HipJointDialogRight_Click.
        /// </summary>
        HipJointDialog mHipJointDialog = new HipJointDialog();
        #endregion

        #region OB Early/Mid/Late, Canine, Feline - AGE
        /// <summary>
        /// Four slots, each starting as "---". OBValueArrayList below also has four slots, each
        /// starting at -1, so the two lists have the same length.
        /// </summary>
        List<String> ageArrayList = new List<string>() { "---", "---", "---", "---" };
        #endregion

        #region OB Early/Mid/Late, Canine, Feline - EFW
        List<double> OBValueArrayList = new List<double>() { -1, -1, -1, -1 };
        #endregion

        #region 測試組合
        OBParamsCache obParamsCache = new OBParamsCache();
        /// <summary>
        /// Six letter combinations in a fixed order. readonly fixes the array reference, but the
        /// elements can still be assigned.
        /// </summary>
        private readonly string[] OBValueCombArrayList = { "ABFH", "ABF", "AFH", "AB", "AF", "AH" };
        /// <summary>
        /// Kept as a separate value; it is not one of the six strings above.
        /// </summary>
        private readonly string specialCombination = "ABH";
        #endregion

        #region Bladder Measurement Save 2nd Image
        /// <summary>
        /// Public; the constructor adds it to Controls hidden, with no handler.
        /// </summary>
        public BladderMeasSave2ndImage mBladderMeasSave2ndImage = new BladderMeasSave2ndImage();
        #endregion

        /// <summary>
        /// Added hidden and brought to front in the constructor, with no event wired there.
        /// </summary>
        public RemoveSuperFicialMirrorView mRemoveSuperFicialMirrorView = new RemoveSuperFicialMirrorView();

        /// <summary>
        /// Added hidden and brought to front, with no event wired in the constructor.
        /// </summary>
        InvalidWiFiWarningView mInvalidWiFiWarningView = new InvalidWiFiWarningView();


        /// <summary>
        /// Its callback and keep events are routed to DisconnectDialogView_Click and
        /// DisconnectDialogView_Keep_Click.
        /// </summary>
        DisconnectDialogView mDisconnectDialogView = new DisconnectDialogView();

        /// <summary>
        /// Only its Yes event is wired, to ProbeConnectionImprovementNotificationViewYes_Click.
        /// </summary>
        ProbeConnectionImprovementNotificationView mProbeConnectionImprovementNotificationView = new ProbeConnectionImprovementNotificationView();

        /// <summary>
        /// Only its Yes event is wired, to WiFiConfirmViewYes_Click.
        /// </summary>
        WiFiConfirmView mWiFiConfirmView = new WiFiConfirmView();

        PresetNameManager mPresetNameManager = new PresetNameManager();

        /// <summary>
        /// Builds the form by adding views in a fixed sequence. That sequence decides their
        /// z-order: Controls.Add appends a control behind the ones already present, and each later
        /// BringToFront moves its control above everything raised before it.
        /// </summary>
        public MainActivity2()
        {
            // Must run first. It creates the designer controls and sets the default Icon and Text
            // that the branding branches below may replace.
            InitializeComponent();

            #region Set Icon & Title

            // Picks branding from the value APIKey.GetAPIKey returns. Each of the three matching
            // branches loads an icon from the Resource folder and sets the window title; any other
            // value keeps what InitializeComponent set. The path is relative to the current
            // directory, so if the file is not found there, OpenRead throws and the constructor
            // fails.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                // The using block closes the file stream when the Icon has been built from it or
                // when an exception leaves the block.
                using (FileStream iconData = System.IO.File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico"))
                {
                    this.Icon = new Icon(iconData);
                }
                this.Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream iconData = System.IO.File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    this.Icon = new Icon(iconData);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream iconData = System.IO.File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    this.Icon = new Icon(iconData);
                }
                this.Text = "Quaviza";
            }

            #endregion

            #region Add Freeze Left View

            // Added first among the extra views, so every view added after it lies below it in the
            // z-order. Later views that must appear above it call BringToFront.
            this.Controls.Add(mFreezeLeftView);
            mFreezeLeftView.eventFreezeLeftViewMeasureClickHandler += FreezeLeftView_MeasureClick;
            mFreezeLeftView.eventFreezeLeftViewSaveImageClickHandler += FreezeLeftView_SaveImageClick;
            mFreezeLeftView.eventFreezeLeftViewConferenceClickHandler += FreezeLeftView_ConferenceClick;
            mFreezeLeftView.eventFreezeLeftViewCalendarMeasureClickHandler += FreezeLeftView_CalendarMeasureClick;
            mFreezeLeftView.eventFreezeLeftViewAnnotClickHandler += FreezeLeftView_AnnotClick;
            mFreezeLeftView.eventFreezeLeftViewBodyMarkClickHandler += FreezeLeftView_BodyMarkClick;
            mFreezeLeftView.eventFreezeLeftViewMakeVideoClickHandler += FreezeLeftView_MakeVideoClick;
            mFreezeLeftView.eventFreezeLeftViewAiMeasureClickHandler += FreezeLeftView_AiMeasureClick;
            mFreezeLeftView.eventFreezeLeftViewPrinterClickHandler += FreezeLeftView_PrinterClick;

            // Shows the conference panel only when the setting reads exactly "1". The default " "
            // and any other value hide it.
            if (SharedPreferences.prefs.ReadXML("SETTINGS_FREEZE_CONFERENCE", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
            {
                mFreezeLeftView.panel_conference.Visible = true;
            }
            else
            {
                mFreezeLeftView.panel_conference.Visible = false;
            }

            // Hidden at start. The nine handlers wired above can only fire after other code shows
            // the view.
            mFreezeLeftView.Hide();
            mFreezeLeftView.panel_SaveAsNewFile.Visible = false;
            #endregion

            #region Add Control Seek Bar

            // The close, set and set-UI events each go to their own handler, and the bar starts
            // hidden.
            this.Controls.Add(CSBar);
            CSBar.eventControlSeekBarCloseClickedHandlerClick += ControlSeekBarClose_Click;
            CSBar.eventControlSeekBarSetClickedHandlerClick += ControlSeekBarSet_Click;
            CSBar.eventControlSeekBarSetUIClickedHandlerClick += ControlSeekBarSetUI_Click;
            CSBar.Hide();
            #endregion

            #region Add Screen Share
            // Started and Stopped go to named handlers. StartFailed only shows a toast with the
            // localized failure text from the resources.
            this.Controls.Add(mShareScreenView);
            mShareScreenView.Visible = false;
            mShareScreenView.Started += ScreenShare_Started;
            mShareScreenView.Stopped += ScreenShare_Stopped;
            // The lambda captures this form, so the toast is raised on the form that owns the
            // share view.
            mShareScreenView.StartFailed += () => AddToastLabel(Properties.Resources.streaming_start_failed);
            #endregion

            #region Add Us Image, Init Us Image

            // Adding in this order makes mUsImgVList[0] equal to mUsImgV1, which was built with
            // index 0, and so on up to index 5.
            mUsImgVList.Add(mUsImgV1);
            mUsImgVList.Add(mUsImgV2);
            mUsImgVList.Add(mUsImgV3);
            mUsImgVList.Add(mUsImgV4);
            mUsImgVList.Add(mUsImgV5);
            mUsImgVList.Add(mUsImgV6);

            mZoomList.Add(mZoomV1);
            mZoomList.Add(mZoomV2);
            mZoomList.Add(mZoomV3);
            mZoomList.Add(mZoomV4);
            mZoomList.Add(mZoomV5);
            mZoomList.Add(mZoomV6);

            // All six image views are added to the form. Only the first is then raised and hidden;
            // the others keep the state their own constructors give them.
            this.Controls.Add(mUsImgVList[0]);
            this.Controls.Add(mUsImgVList[1]);
            this.Controls.Add(mUsImgVList[2]);
            this.Controls.Add(mUsImgVList[3]);
            this.Controls.Add(mUsImgVList[4]);
            this.Controls.Add(mUsImgVList[5]);

            // BringToFront comes before Hide, so the first view holds the top z-order among the
            // six and is above the other five when it is shown again.
            mUsImgVList[0].BringToFront();
            mUsImgVList[0].Hide();

            // All six views raise their events into the same handler methods of this form, so
            // which method runs does not show which view fired. Adding a new view event means
            // adding a subscription here for it to reach the form.
            mUsImgVList.ForEach(usImgV =>
            {
                usImgV.eventUsImageViewMouseUpHandler += UsImageView_MouseUp;
                usImgV.eventUsImageViewMouseDownHandler += UsImageView_MouseDown;
                usImgV.eventUsImageViewMouseMoveHandler += UsImageView_MouseMove;
                usImgV.eventUsImageViewGetInitialZoomScaleHandler += UsImageView_GetInitialZoomScale;
                usImgV.eventUsImageViewShowPWmodeImageHandler += UsImageView_ShowPWmodeImage;
                usImgV.eventUsImageViewShowPanelPresetHandler += UsImageView_ShowPanelPreset;
                usImgV.eventUsImageViewBodymarkViewClickHandler += UsImageViewBodymarkView_Click;
                usImgV.eventUsImageViewCineBufShowUltrasoundImageScrollHandler += UsImageViewCineBufShowUltrasoundImage_Scroll;
                usImgV.eventUsImageViewCineBufLeftArrowClickHandler += UsImageViewCineBufLeftArrow_Click;
                usImgV.eventUsImageViewCineBufRightArrowClickHandler += UsImageViewCineBufRightArrow_Click;
                usImgV.eventUsImageViewCineBufTrackerBarMouseDownToUpHandler += UsImageViewCineBufTrackerBarMouseDownToUp_Click;
                usImgV.eventUsImageViewDualScrUnfoldClickHandler += UsImageViewDualScrUnfold_Click;
                usImgV.eventUsImageViewDualScrCopyClickHandler += UsImageViewDualScrCopy_Click;
                usImgV.eventUsImageViewDualScrUploadClickHandler += UsImageViewDualScrUpload_Click;
                usImgV.eventUsImageViewDualScrImportClickHandler += UsImageViewDualScrImport_Click;
                usImgV.eventUsImageViewBladderCancelClickHandler += UsImageViewBladderCancel_Click;
                usImgV.eventUsImageViewDistanceCallbackHandler += UsImageViewDistance_Callback;
                usImgV.eventUsImageViewAreaCallbackHandler += UsImageViewArea_Callback;
                usImgV.eventUsImageViewCardiacValueCallbackHandler += UsImageViewCardiacValue_Callback;
                usImgV.eventUsImageViewVentricleMeasureValueChangeCallbackHandler += UsImageViewVentricleMeasureValueChange_Callback;
                usImgV.eventUsImageViewVentricleMeasureOnOffCallbackHandler += UsImageViewVentricleMeasureOnOff_Callback;
                usImgV.eventUsImageViewMVentricleMeasureMessageCallbackHandler += UsImageViewMVentricleMeasureMessage_Callback;
                usImgV.eventUsImageViewPWMeasureViewLVOTEditCallbackHandler += UsImageViewPWMeasureViewLVOTEdit_Click;
                usImgV.eventUsImageViewMakeVideoCancelCallbackHandler += UsImageViewMakeVideoCancel_Click;
                usImgV.eventUsImageViewMakeVideoConfirmCallbackHandler += UsImageViewMakeVideoConfirm_Click;
                usImgV.eventUsImageViewAnnotationCallbackHandler += AnnotationActivity_CallBack;
            });
            #endregion

            #region Panel Preset

            // Hidden before it is added, so it is never visible during construction.
            mPanelPreset.Hide();

            this.Controls.Add(mPanelPreset);
            mPanelPreset.eventPanelPresetSetProbeByPresetIDHandler += PanelPreset_SetProbeByPresetID;
            mPanelPreset.eventPanelPresetRunShowLoadingHandler += PanelPreset_RunShowLoadingHandler;
            mPanelPreset.eventPresetCannotBeDeletedHandler += PanelPreset_PresetCannotBeDeleted;
            #endregion

            #region Add Measure Window

            this.Controls.Add(mMeasureWindowView);
            mMeasureWindowView.eventMeasureWindowViewClickedHandler_byPictureBox += MeasureWindowView_Click_byPictureBox;
            mMeasureWindowView.eventMeasureWindowViewClickedHandler_byLabel += MeasureWindowView_Click_byLabel;
            // Clears the flag in the same step as hiding the view, so both start in the closed
            // state.
            showMeasureWindow = false;
            mMeasureWindowView.Hide();

            #endregion

            #region Add Annotate

            this.Controls.Add(mAnnotateSelectView);
            mAnnotateSelectView.eventScreenSelectedHandler += AnnotateScreenSelected_Click;
            mAnnotateSelectView.Hide();
            #endregion

            #region Add AI Measure

            this.Controls.Add(mAIMeasureView);
            mAIMeasureView.eventAIMeasureViewClickedHandler += AIMeasureView_Click;
            mAIMeasureView.Hide();
            #endregion


            #region Add Bladder View

            // Bladder measure clicks arrive by two routes, picture box and label, each with its
            // own handler.
            this.Controls.Add(mBladderMeasView);
            mBladderMeasView.eventBladderMeasClickedHandler_byPictureBox += BladderMeasView_Click_byPictureBox;
            mBladderMeasView.eventBladderMeasClickedHandler_byLabel += BladderMeasView_Click_byLabel;
            mBladderMeasView.Hide();
            #endregion

            #region Add Bladder View (2nd Image)

            // The second-image bladder view is added hidden, with no handler wired here.
            this.Controls.Add(mBladderMeasSave2ndImage);
            mBladderMeasSave2ndImage.Hide();
            #endregion

            // The offset starts at 0,0 and the three scale factors at 1.0, the identity values for
            // a translation and a scale.
            X = 0;
            Y = 0;
            newScaleX = 1.0f;
            newScaleY = 1.0f;
            newScale = 1.0f;

            // ResizeRedraw repaints the whole form on every resize, not only newly exposed areas.
            // SupportsTransparentBackColor allows a BackColor with alpha below 255.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);

            // Only the first two image views receive this form as their CommonCallback. The other
            // four are not given it in this constructor.
            mUsImgVList[0].initCommonCallback(this);
            mUsImgVList[1].initCommonCallback(this);

            #region Add New Views

            // 創建4個控制項
            this.Controls.Add(RegRW);
            // RegRW starts hidden through Visible = false. TgcView, MenuView and AboutView are
            // added without a visibility change, so they keep whatever their own constructors set.
            RegRW.eventRegRWExitClick += ControlRegRWClose_Click;
            RegRW.Visible = false;

            this.Controls.Add(TgcView);
            TgcView.eventTgcButtonClick += ControlTgcView_Click;
            TgcView.eventRefreshTgcButtonClick += ControlRefreshTgcView_Click;

            this.Controls.Add(MenuView);
            // MenuView has five events: review, edit patient info, change connection channel,
            // about and diagnostics test, each with its own handler.
            MenuView.eventMenuViewReviewClickHandler += MenuViewReview_Click;
            MenuView.eventEditPatientInfoButtonClick += MenuViewEditPatientInfo_Click;
            MenuView.eventMenuViewChangeConnectionChannelClickHandler += MenuViewChangeConnectionChannel_Click;
            MenuView.eventAboutButtonClick += MenuViewAboutView_Click;
            MenuView.eventMenuViewDiagnosticsTestClickHandler += MenuViewDiagnosticsTest_Click;

            this.Controls.Add(AboutView);
            AboutView.eventConfirmButtonClick += ControlConfirmButton_Click;
            AboutView.eventAcknowledgementButtonClick += ControlAcknowledgementButton_Click;
            #endregion

            #region Add Body Mark

            // The select view is added before the body mark view, so the body mark view lies below
            // it in the z-order unless one of them is raised later.
            this.Controls.Add(mBodymarkSelectView);
            mBodymarkSelectView.Hide();
            mBodymarkSelectView.eventBodymarkSelectViewMouseClickHandler += BodymarkSelectView_MouseClick;
            mBodymarkSelectView.eventBodymarkClearViewMouseClickHandler += BodymarkClearView_MouseClickHandler;

            mBodymarkView.eventBodymarkViewConfirmClickHandler += BodymarkViewConfirm_Click;
            mBodymarkView.eventBodymarkViewOnPaintTriggerHandler += BodymarkViewOnPaint_Trigger;
            this.Controls.Add(mBodymarkView);
            mBodymarkView.Hide();

            // This body mark view belongs to the full-size image inside the first image view. It
            // is hidden separately from the form-level mBodymarkView.
            mUsImgVList[0].mUsImageFull.mBodymarkView.Hide();
            #endregion

            #region For Dual screen import small image

            // The parent box starts invisible while the close and confirm children are set
            // visible. Both children therefore appear as soon as the parent is shown, with no
            // extra step.
            this.Controls.Add(pictureBox_dual_screen_import_smallImage);
            pictureBox_dual_screen_import_smallImage.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_dual_screen_import_smallImage.BackColor = Color.Transparent;
            pictureBox_dual_screen_import_smallImage.Visible = false;
            pictureBox_dual_screen_import_smallImage.BringToFront();

            pictureBox_dual_screen_import_smallImage.Controls.Add(pictureBox_dual_screen_import_smallImage_close);
            pictureBox_dual_screen_import_smallImage_close.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_dual_screen_import_smallImage_close.Visible = true;
            pictureBox_dual_screen_import_smallImage_close.BringToFront();
            pictureBox_dual_screen_import_smallImage_close.MouseClick += pictureBox_dual_screen_import_smallImage_close_MouseClick;

            pictureBox_dual_screen_import_smallImage.Controls.Add(pictureBox_dual_screen_import_smallImage_confirm);
            pictureBox_dual_screen_import_smallImage_confirm.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_dual_screen_import_smallImage_confirm.Visible = true;
            pictureBox_dual_screen_import_smallImage_confirm.BringToFront();
            pictureBox_dual_screen_import_smallImage_confirm.MouseClick += pictureBox_dual_screen_import_smallImage_confirm_MouseClick;

            #endregion

            #region Lib - EF
            // Added, hidden, then brought to front. Each later BringToFront in this constructor
            // moves its control above all earlier ones, so the last one called, on mEndExamView,
            // ends on top of them all.
            this.Controls.Add(mEFTable);
            mEFTable.Visible = false;
            mEFTable.BringToFront();
            mEFTable.eventEFTableBSAClickHandler += EFTableBSA_Click;

            this.Controls.Add(mEFTableExpand);
            mEFTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mEFTableExpand.Visible = false;
            mEFTableExpand.Click += mEFTableExpand_Click;
            mEFTableExpand.BringToFront();
            #endregion

            #region Volumetric
            this.Controls.Add(mBSATable);
            mBSATable.Visible = false;
            mBSATable.BringToFront();
            mBSATable.eventBSAableClickHandler += BSATable_Click;
            #endregion

            #region Ventricle Measurement

            // The expand event and the dialogue input event of the ventricle table have separate
            // handlers.
            this.Controls.Add(mVentricleMeasureTable);
            mVentricleMeasureTable.Visible = false;
            mVentricleMeasureTable.BringToFront();
            mVentricleMeasureTable.eventVentricleMeasureTableExpandHandler += VentricleMeasureTableExpand_Click;
            mVentricleMeasureTable.eventVentricleMeasureTableDialogueInputHandler += VentricleMeasureTableDialogueInput_Click;
            #endregion

            #region Calendar State Table
            // The calendar table raises four events, LMP status, EDD status, confirm and cancel,
            // and each has its own handler.
            this.Controls.Add(mCalendarTable);
            mCalendarTable.Visible = false;
            mCalendarTable.BringToFront();
            mCalendarTable.eventCalendarTableLMPStatusClickHandler += CalendarTableLMPStatus_Click;
            mCalendarTable.eventCalendarTableEDDStatusClickHandler += CalendarTableEDDStatus_Click;
            mCalendarTable.eventCalendarTableConfirmClickHandler += CalendarTableConfirm_Click;
            mCalendarTable.eventCalendarTableCancelClickHandler += CalendarTableCancel_Click;
            #endregion

            #region OB Early
            this.Controls.Add(mOBEarlyTable);
            mOBEarlyTable.Visible = false;
            mOBEarlyTable.BringToFront();

            this.Controls.Add(mOBEarlyTableExpand);
            mOBEarlyTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBEarlyTableExpand.Visible = false;
            mOBEarlyTableExpand.Click += mOBEarlyTableExpand_Click;
            mOBEarlyTableExpand.BringToFront();
            #endregion

            #region OB Mid Late
            this.Controls.Add(mOBMidLateTable);
            mOBMidLateTable.Visible = false;
            mOBMidLateTable.BringToFront();

            this.Controls.Add(mOBMidLateTableExpand);
            mOBMidLateTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBMidLateTableExpand.Visible = false;
            mOBMidLateTableExpand.Click += mOBMidLateTableExpand_Click;
            mOBMidLateTableExpand.BringToFront();
            #endregion

            #region OB Canine
            this.Controls.Add(mOBCanineTable);
            mOBCanineTable.Visible = false;
            mOBCanineTable.BringToFront();

            this.Controls.Add(mOBCanineTableExpand);
            mOBCanineTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBCanineTableExpand.Visible = false;
            mOBCanineTableExpand.Click += mOBCanineTableExpand_Click;
            mOBCanineTableExpand.BringToFront();
            #endregion

            #region OB Feline
            this.Controls.Add(mOBFelineTable);
            mOBFelineTable.Visible = false;
            mOBFelineTable.BringToFront();

            this.Controls.Add(mOBFelineTableExpand);
            mOBFelineTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBFelineTableExpand.Visible = false;
            mOBFelineTableExpand.Click += mOBFelineTableExpand_Click;
            mOBFelineTableExpand.BringToFront();
            #endregion
            #region OB Bovine
            // The bovine, ovine, porcine and equine regions repeat the early and mid-late pattern:
            // table hidden and raised, expand box hidden with zoomed background and its own Click
            // handler.
            this.Controls.Add(mOBBovineTable);
            mOBBovineTable.Visible = false;
            mOBBovineTable.BringToFront();

            this.Controls.Add(mOBBovineTableExpand);
            mOBBovineTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBBovineTableExpand.Visible = false;
            mOBBovineTableExpand.Click += mOBBovineTableExpand_Click;
            mOBBovineTableExpand.BringToFront();
            #endregion

            #region OB Ovine
            this.Controls.Add(mOBOvineTable);
            mOBOvineTable.Visible = false;
            mOBOvineTable.BringToFront();

            this.Controls.Add(mOBOvineTableExpand);
            mOBOvineTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBOvineTableExpand.Visible = false;
            mOBOvineTableExpand.Click += mOBOvineTableExpand_Click;
            mOBOvineTableExpand.BringToFront();
            #endregion

            #region OB Porcine
            this.Controls.Add(mOBPorcineTable);
            mOBPorcineTable.Visible = false;
            mOBPorcineTable.BringToFront();

            this.Controls.Add(mOBPorcineTableExpand);
            mOBPorcineTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBPorcineTableExpand.Visible = false;
            mOBPorcineTableExpand.Click += mOBPorcineTableExpand_Click;
            mOBPorcineTableExpand.BringToFront();
            #endregion

            #region OB Equine
            this.Controls.Add(mOBEquineTable);
            mOBEquineTable.Visible = false;
            mOBEquineTable.BringToFront();

            this.Controls.Add(mOBEquineTableExpand);
            mOBEquineTableExpand.BackgroundImageLayout = ImageLayout.Zoom;
            mOBEquineTableExpand.Visible = false;
            mOBEquineTableExpand.Click += mOBEquineTableExpand_Click;
            mOBEquineTableExpand.BringToFront();
            #endregion

            #region Cardiac LVOT Edit Table
            this.Controls.Add(mLVOTEditTable);
            mLVOTEditTable.Visible = false;
            mLVOTEditTable.BringToFront();

            mLVOTEditTable.eventLVOTEditTableClickHandler += LVOTEditTable_Click;

            #endregion
            #region Hip Joint Left/Right Dialog

            this.Controls.Add(mHipJointDialog);
            mHipJointDialog.Visible = false;
            mHipJointDialog.BringToFront();

            mHipJointDialog.eventHipJointDialogLeftClickHandler += HipJointDialogLeft_Click;
            mHipJointDialog.eventHipJointDialogRightClickHandler += HipJointDialogRight_Click;
            #endregion

            #region Remove Super FIcial Mirror

            // Added hidden and raised, with no event wired here.
            this.Controls.Add(mRemoveSuperFicialMirrorView);
            mRemoveSuperFicialMirrorView.Visible = false;
            mRemoveSuperFicialMirrorView.BringToFront();

            #endregion

            #region Invalid WiFi Warning

            this.Controls.Add(mInvalidWiFiWarningView);
            mInvalidWiFiWarningView.Visible = false;
            mInvalidWiFiWarningView.BringToFront();
            #endregion

            #region WiFi Connect Confirm

            this.Controls.Add(mWiFiConfirmView);
            mWiFiConfirmView.Visible = false;
            mWiFiConfirmView.BringToFront();
            // Only the Yes button of the WiFi confirmation is wired in the constructor.
            mWiFiConfirmView.eventWiFiConfirmViewYesClickHandler += WiFiConfirmViewYes_Click;
            #endregion

            #region Panel Preset Setting Change Message
            this.Controls.Add(mPresetChangeMessageView);
            mPresetChangeMessageView.Visible = false;
            mPresetChangeMessageView.BringToFront();
            #endregion

            #region 中斷連線Dialog

            this.Controls.Add(mDisconnectDialogView);
            mDisconnectDialogView.Visible = false;
            mDisconnectDialogView.BringToFront();
            // Two events, the general callback and the keep choice, go to separate handlers.
            mDisconnectDialogView.eventDisconnectDialogViewCallbackHandler += DisconnectDialogView_Click;
            mDisconnectDialogView.eventDisconnectDialogViewKeepClickHandler += DisconnectDialogView_Keep_Click;
            #endregion

            #region Probe Connection Improvement Notification
            this.Controls.Add(mProbeConnectionImprovementNotificationView);
            mProbeConnectionImprovementNotificationView.Visible = false;
            mProbeConnectionImprovementNotificationView.BringToFront();
            mProbeConnectionImprovementNotificationView.eventProbeConnectionImprovementNotificationViewYesClickHandler += ProbeConnectionImprovementNotificationViewYes_Click;
            #endregion

            #region Make Video
            // Two distinct VideoRecording instances are created, one kept in mVideoRecording and
            // one in mMakeVideo.
            mVideoRecording = new Utils.VideoRecording();
            mMakeVideo = new Utils.VideoRecording();
            this.Controls.Add(mMakeVideoOneImgAlert);
            mMakeVideoOneImgAlert.Visible = false;
            mMakeVideoOneImgAlert.BringToFront();
            #endregion

            #region End Exam
            // The keep-exam and create-exam buttons raise separate events, wired to
            // Button_KeepExam_Click and Button_CreateExam_Click.
            this.Controls.Add(mEndExamView);
            mEndExamView.Visible = false;
            mEndExamView.BringToFront();
            mEndExamView.eventKeepExamButtonClickHandler += Button_KeepExam_Click;
            mEndExamView.eventCreateExamButtonClickHandler += Button_CreateExam_Click;
            #endregion
        }

        // Thread Running / Stop define
        public int nUIResOnModeSwitchSkipFrame_B_C_PD = 2;
        /// <summary>
        /// Both are 6, three times the value of 2 set for nUIResOnModeSwitchSkipFrame_B_C_PD. All
        /// three are public and not readonly.
        /// </summary>
        public int nUIResOnModeSwitchSkipFrame_M = 6;
        public int nUIResOnModeSwitchSkipFrame_PW = 6;


        // Video Recording to Player time limit 30 sec
        public int nEntireRecordingTime = 30;
        /// <summary>
        /// If a recording ran for the full nEntireRecordingTime at this rate, it would hold 30 × 30
        /// = 900 frames.
        /// </summary>
        public int nVideoRecordingFPSSet = 30;
        public int nCheckInitialFPSTime = 3; // Making video 前先檢查n秒鐘的 frame rate
        public int nShowingVideoRecordingAnumation = 1; // 1: Recording, 2:Stop, 3:Already Stop

        // for printer
        private Printer mPrinter = new Printer();
        /// <summary>
        /// Declared after the constructor, but its field initializer runs before the constructor
        /// body. That is why the End Exam region can add it to Controls without finding null.
        /// </summary>
        public EndExamView mEndExamView = new EndExamView();

        /// <summary>
        /// Public, and starts true.
        /// </summary>
        public bool isDefinePrinter = true;

    }
}
