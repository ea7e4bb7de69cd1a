/*
 * Declares the instance state of an ultrasound image user control. Public events let the control
 * report mouse input, zoom, cine-buffer, dual-screen, measurement, annotation and video actions to
 * whoever subscribes. Most measurement tools follow one pattern: a private view field, an On flag
 * and an isImport flag, with every such flag starting false. Further fields hold the PW trace
 * buffer sizes and index, draggable ball coordinates with previous and initial copies, focus-touch
 * and long-click timing, colour maps, and the hosted picture boxes and timer. The class also
 * implements the OBQ1ToQ4View callback interface.
 */
using DALVOVIK.ScreenShare;
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using Ultrasound.Sources;
using Ultrasound.CustomView;
using Ultrasound.CustomView.Annotate;
using NAudio.Wave;
using static Ultrasound.UsImageView;
using System.Threading;
using Ultrasound.Sources.CustomView;
using DALVOVIK.Utility;
using Ultrasound.Sources.UI;
using Newtonsoft.Json;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4View.OBQ1ToQ4Callback
    {
        #region 마우스 이벤트 헨들러
        /// <summary>
        /// These are field-like events, so each stays null until a handler subscribes; raising one
        /// needs a null check or the ?. operator, or a NullReferenceException follows when nothing
        /// listens.
        /// </summary>
        public event UsImageViewMouseDownHandler eventUsImageViewMouseDownHandler;

        public event UsImageViewMouseUpHandler eventUsImageViewMouseUpHandler;

        public event UsImageViewMouseMoveHandler eventUsImageViewMouseMoveHandler;
        #endregion

        #region 영상확대 initial scale 설정
        public event UsImageViewGetInitialZoomScaleHandler eventUsImageViewGetInitialZoomScaleHandler;

        #endregion

        #region pw 모드 진입시 컬러모드 에서 디포지트 조절시 0으로 맞춰주기

        /// <summary>
        /// Field initializers run before the constructor body, so the mode already holds
        /// Constants.UsImageMode_N before any constructor code can read it.
        /// </summary>
        private int mUsImageMode = Constants.UsImageMode_N;

        #endregion

        #region pw 모드 진입시 DSC scale 바꿔주는 callback- for 심박수

        public event UsImageViewShowPWmodeImageHandler eventUsImageViewShowPWmodeImageHandler;

        /// <summary>
        /// An int field with no initializer, so it starts at 0 for every new instance.
        /// </summary>
        private int nCounter;
        #endregion


        #region panelPreset show page hide 통합관리


        public event UsImageViewShowPanelPresetHandler eventUsImageViewShowPanelPresetHandler;

        #endregion

        #region revert complete

        /// <summary>
        /// An auto-property with public get and set, so any holder of the control can replace the
        /// PictureBox; it stays null until something assigns it.
        /// </summary>
        public PictureBox up_mid_layer { get; set; }
        #endregion


        #region bodymark touch event callback

        public event UsImageViewBodymarkViewClickHandler eventUsImageViewBodymarkViewClickHandler;


        #endregion   


        #region cine buffer touch event callback

        public event UsImageViewCineBufShowUltrasoundImageScrollHandler eventUsImageViewCineBufShowUltrasoundImageScrollHandler;

        public event UsImageViewCineBufLeftArrowClickHandler eventUsImageViewCineBufLeftArrowClickHandler;

        public event UsImageViewCineBufRightArrowClickHandler eventUsImageViewCineBufRightArrowClickHandler;

        public event UsImageViewCineBufTrackerBarMouseDownToUpHandler eventUsImageViewCineBufTrackerBarMouseDownToUpHandler;


        #endregion

        #region dual touch event callback

        public event UsImageViewDualScrUnfoldClickHandler eventUsImageViewDualScrUnfoldClickHandler;

        public event UsImageViewDualScrCopyClickHandler eventUsImageViewDualScrCopyClickHandler;

        public event UsImageViewDualScrUploadClickHandler eventUsImageViewDualScrUploadClickHandler;

        public event UsImageViewDualScrImportClickHandler eventUsImageViewDualScrImportClickHandler;

        #endregion

        #region bladder vol cancel button event callback
        public event UsImageViewBladderCancelClickHandler eventUsImageViewBladderCancelClickHandler;

        #endregion

        #region cardiac extfunc callback
        public event UsImageViewCardiacValueCallbackHandler eventUsImageViewCardiacValueCallbackHandler;

        #endregion

        #region measure distance diamater callback
        public event UsImageViewDistanceCallbackHandler eventUsImageViewDistanceCallbackHandler;

        public event UsImageViewAreaCallbackHandler eventUsImageViewAreaCallbackHandler;

        #endregion

        #region mventricle measure distance
        public event UsImageViewVentricleMeasureOnOffCallbackHandler eventUsImageViewVentricleMeasureOnOffCallbackHandler;

        public event UsImageViewMVentricleMeasureMessageCallbackHandler eventUsImageViewMVentricleMeasureMessageCallbackHandler;

        public event UsImageViewVentricleMeasureValueChangeCallbackHandler eventUsImageViewVentricleMeasureValueChangeCallbackHandler;

        #endregion

        #region pw measure distance
        public event UsImageViewPWMeasureViewLVOTEditCallbackHandler eventUsImageViewPWMeasureViewLVOTEditCallbackHandler;

        #endregion

        #region make video confirm 
        public event UsImageViewMakeVideoConfirmCallbackHandler eventUsImageViewMakeVideoConfirmCallbackHandler;

        #endregion

        #region make video cancel
        public event UsImageViewMakeVideoCancelCallbackHandler eventUsImageViewMakeVideoCancelCallbackHandler;
        #endregion

        #region Annotation
        public event UsImageViewAnnotationCallbackHandler eventUsImageViewAnnotationCallbackHandler;
        #endregion

        #region Annotate

        /// <summary>
        /// No access modifier, so it is private; it stays null until an AnnotationActivity is
        /// assigned.
        /// </summary>
        AnnotationActivity EditAnnotationActivity;

        private AnnotateView mAnnotateView;

        bool annotateOn = false;
        bool isImportAnnotate = false;
        /// <summary>
        /// Both coordinates are declared together and start at 0, not at any ball default.
        /// </summary>
        private int mAnnotate_PT_x, mAnnotate_PT_y;

        #endregion

        #region tracking annotate touch enabled
        /// <summary>
        /// DateTime is a struct, so this starts as DateTime.MinValue, not null; mouseDownPos
        /// likewise starts at (0,0).
        /// </summary>
        DateTime mouseDownTime;
        Point mouseDownPos;
        bool isDragging = false;
        #endregion

        #region zoom_wrap_graphic
        /// <summary>
        /// Starts as NONE so the first touch begins a new gesture.
        /// </summary>
        private TouchMode mode = TouchMode.NONE;

        /// <summary>
        /// The array stays null until assigned, so any reader must check for null or assign it
        /// first.
        /// </summary>
        private float[] matrixValues;
        #endregion

        #region Distance

        private DistanceView distanceView;

        /// <summary>
        /// ROI_minX has no initializer and starts at 0.0f, unlike the ball coordinates below it.
        /// </summary>
        public float ROI_minX;
        /// <summary>
        /// The four balls start on one vertical line at x = 400, with y at 200, 300, 400 and 500,
        /// so neighbouring balls start exactly 100 units apart.
        /// </summary>
        public float Ball0_x = 400.0f;
        public float Ball0_y = 200.0f;
        public float Ball1_x = 400.0f;
        public float Ball1_y = 300.0f;
        public float Ball2_x = 400.0f;
        public float Ball2_y = 400.0f;
        public float Ball3_x = 400.0f;
        public float Ball3_y = 500.0f;

        /// <summary>
        /// The _pre copies have no initializer and start at 0.0f, so they differ from the live
        /// coordinates until something copies values into them.
        /// </summary>
        public float Ball0_x_pre;
        public float Ball0_y_pre;
        public float Ball1_x_pre;
        public float Ball1_y_pre;
        public float Ball2_x_pre;
        public float Ball2_y_pre;
        public float Ball3_x_pre;
        public float Ball3_y_pre;

        /// <summary>
        /// The _org values repeat the live defaults exactly, so at construction each ball equals
        /// its _org copy, for example Ball2 at (400, 400) in both sets.
        /// </summary>
        public float Ball0_x_org = 400.0f;
        public float Ball0_y_org = 200.0f;
        public float Ball1_x_org = 400.0f;
        public float Ball1_y_org = 300.0f;
        public float Ball2_x_org = 400.0f;
        public float Ball2_y_org = 400.0f;
        public float Ball3_x_org = 400.0f;
        public float Ball3_y_org = 500.0f;

        /// <summary>
        /// Starts at 0 for every instance.
        /// </summary>
        public int nDelta_x;

        /// <summary>
        /// These angle, radius and depth values all start at 0.0f and are public, so code outside
        /// the class can read or overwrite them directly.
        /// </summary>
        public float maxTheta;
        public float roiStartTheta;
        public float roiDiffTheta;
        public float roiStartR;
        public float roiEndR;
        public float roiDepth;

        private bool distanceLineStyle = true; // 선의 형태 표출 (true, 수직선), (false, :)

        /// <summary>
        /// The static value is read once when each instance is created; the float is copied, so
        /// later changes to MainView.defaultColorInitPer do not reach an existing instance.
        /// </summary>
        public float prevColorInitPercentage = MainView.defaultColorInitPer;

        bool distanceOn = false;
        bool isImportDistance = false;

        #endregion

        #region EllipseRotate

        private EllipseRotateView ellipseView;

        bool ellipseOn = false;
        bool isImportEllipse = false;
        #endregion

        #region mark
        private StarView markView;

        bool markOn = false;
        bool isImportMark = false;
        #endregion

        #region arrow
        private ArrowView arrowView;

        bool arrowOn = false;
        bool isImportArrow = false;
        #endregion

        #region angle
        private AngleView angleView;

        bool angleOn = false;
        bool isImportAngle = false;
        #endregion

        #region dual status
        private bool isDualStatus = false;
        #endregion

        #region POLYGON
        private PolygonView polygonView;

        bool polygonOn = false;
        bool isImportPolygon = false;
        #endregion

        #region AdjPOLYGON
        private AdjPolygonView adjPolygonView;

        bool adjPolygonOn = false;
        bool isImportAdjPolygon = false;
        #endregion

        #region CCAStenosis
        /// <summary>
        /// The field has the same name as its type. C# resolves the name by context: where a value
        /// is expected it means this field, and where a type is expected it means the type.
        /// </summary>
        private CCAStenosisView CCAStenosisView;

        /// <summary>
        /// This flag is public, while the other On flags have no modifier and so are private.
        /// </summary>
        public bool CCAStenosisOn = false;
        bool isImportCCAStenosis = false;
        #endregion

        #region HipJoint
        private HipJointView hipJointView;

        bool hipJointOn = false;
        bool isImportHipJoint = false;
        #endregion

        #region FOL
        private FOLView folView;

        bool FOLOn = false;
        bool isImportFOL = false;
        #endregion

        #region OB


        #region OB_EarlyStage
        /// <summary>
        /// The CRL and GS measurements use two separate instances of the same view type.
        /// </summary>
        private OBCRLGSView obCRLView;
        private OBCRLGSView obGSView;

        public bool obEarlyisMeasuring = false;

        bool obcrlOn = false;
        bool isImportOB_CRL = false;        

        bool obgsOn = false;
        bool isImportOB_GS = false;
        #endregion


        #region OB_MidLate
        private OBFLBPDView obFLView;
        private OBFLBPDView obBPDView;
        private OBACHCRotateView obACView;
        private OBACHCRotateView obHCView;

        bool obflOn = false;
        bool isImportOB_FL = false;

        bool obbpdOn = false;
        bool isImportOB_BPD = false;

        bool obacOn = false;
        bool isImportOB_AC = false;

        bool obhcOn = false;
        bool isImportOB_HC = false;

        /// <summary>
        /// Four fields of one type are declared in a single statement; all start null.
        /// </summary>
        private OBQ1ToQ4View obQ1View, obQ2View, obQ3View, obQ4View;

        public bool obQ1toQ4isMeasuring = false;

        bool obAFIOn = false;

        bool obQ1On = false;
        bool isImportOB_Q1 = false;

        bool obQ2On = false;
        bool isImportOB_Q2 = false;

        bool obQ3On = false;
        bool isImportOB_Q3 = false;

        bool obQ4On = false;
        bool isImportOB_Q4 = false;

        /// <summary>
        /// The four quadrant distances and their total each start at 0.0f. afiDistanceTotal is a
        /// separate field, not computed from the four, so it changes only when code assigns it.
        /// </summary>
        float afiDistanceQ1 = 0.0f;
        float afiDistanceQ2 = 0.0f;
        float afiDistanceQ3 = 0.0f;
        float afiDistanceQ4 = 0.0f;
        float afiDistanceTotal = 0.0f;

        private OBDistanceView obTCDView;
        private OBDistanceView obIODView;
        private OBDistanceView obOODView;
        private OBDistanceView obCMView;
        private OBDistanceView obTLView;
        private OBDistanceView obFIBView;
        private OBDistanceView obHLView;
        private OBDistanceView obRADView;
        private OBDistanceView obULView;
        private OBDistanceView obLVDView;
        private OBDistanceView obNFView;
        private OBDistanceView obAFSDPView;
        private OBDistanceView obCxLView;
        private OBDistanceView obNTView;
        private OBDistanceView obITView;

        public bool obMidLateisMeasuring = false;

        bool obTCDOn = false;
        bool isImportOB_TCD = false;

        bool obIODOn = false;
        bool isImportOB_IOD = false;

        bool obOODOn = false;
        bool isImportOB_OOD = false;

        bool obCMOn = false;
        bool isImportOB_CM = false;

        bool obTLOn = false;
        bool isImportOB_TL = false;

        bool obFIBOn = false;
        bool isImportOB_FIB = false;

        bool obHLOn = false;
        bool isImportOB_HL = false;

        bool obRADOn = false;
        bool isImportOB_RAD = false;

        bool obULOn = false;
        bool isImportOB_UL = false;

        bool obLVDOn = false;
        bool isImportOB_LVD = false;

        bool obNFOn = false;
        bool isImportOB_NF = false;

        bool obAFSDPOn = false;
        bool isImportOB_AFSDP = false;

        bool obCxLOn = false;
        bool isImportOB_CxL = false;

        bool obNTOn = false;
        bool isImportOB_NT = false;

        bool obITOn = false;
        bool isImportOB_IT = false;

        /// <summary>
        /// Starts at -1, not at the int default of 0.
        /// </summary>
        public int OBFetalAgeCounts = -1;
        #endregion
        #region OB_Canine
        private OBCanineView obCanineCRLView;
        private OBCanineView obCanineGSView;
        private OBCanineView obCanineHDView;
        private OBCanineView obCanineBDView;
        private OBCanineHDBDView obCanineHDBDView;

        public bool obCanineisMeasuring = false;

        bool obCanineCRLOn = false;
        bool isImportOB_Canine_CRL = false;

        bool obCanineGSOn = false;
        bool isImportOB_Canine_GS = false;

        bool obCanineHDOn = false;
        bool isImportOB_Canine_HD = false;

        bool obCanineBDOn = false;
        bool isImportOB_Canine_BD = false;

        bool obCanineHDBDOn = false;
        bool isImportOB_Canine_HD_BD = false;

        // Text 관련 변수

        Font textDraw_HDBD;
        /// <summary>
        /// Font and SolidBrush are IDisposable GDI+ objects; both fields stay null until assigned.
        /// </summary>
        SolidBrush textDrawBrush_HDBD;

        /// <summary>
        /// calCanineHDBDAge starts true, unlike the measurement flags around it, which start false.
        /// </summary>
        float canineHDBDDay = 0;
        bool calCanineHDBDAge = true;

        #region Feline
        private OBFelineView obFelineHDView;
        private OBFelineView obFelineBDView;

        public bool obFelineisMeasuring = false;

        bool obFelineHDOn = false;
        bool isImportOB_Feline_HD = false;

        bool obFelineBDOn = false;
        bool isImportOB_Feline_BD = false;
        #endregion
        #region OB_livestock
        #region Bovine
        private OBLivestockView obBovineBPDView;
        private OBLivestockView obBovineCRLView;

        public bool obBovineisMeasuring = false;
        bool obBovineBPDOn = false;
        bool isImportOB_Bovine_BPD = false;

        bool obBovineCRLOn = false;
        bool isImportOB_Bovine_CRL = false;

        #endregion

        #region Ovine
        private OBLivestockView obOvineBPDView;
        private OBLivestockView obOvineCRLView;

        public bool obOvineisMeasuring = false;
        bool obOvineBPDOn = false;
        bool isImportOB_Ovine_BPD = false;

        bool obOvineCRLOn = false;
        bool isImportOB_Ovine_CRL = false;

        #endregion

        #region Porcine
        private OBLivestockView obPorcineBPDView;
        private OBLivestockView obPorcineCRLView;

        public bool obPorcineisMeasuring = false;
        bool obPorcineBPDOn = false;
        bool isImportOB_Porcine_BPD = false;

        bool obPorcineCRLOn = false;
        bool isImportOB_Porcine_CRL = false;

        #endregion

        #region Equine
        private OBLivestockView obEquineCDView;
        private OBLivestockView obEquineEODView;

        public bool obEquineisMeasuring = false;
        bool obEquineCDOn = false;
        bool isImportOB_Equine_CD = false;

        bool obEquineEODOn = false;
        bool isImportOB_Equine_EOD = false;

        #endregion

        #endregion

        #endregion
        #region Volume

        private VolumeLeftView volumeLeftView;

        /// <summary>
        /// Public, so code outside the class can read or set it; volumeLeftOn and the import flag
        /// below stay private.
        /// </summary>
        public bool bladderVolOn = false;
        bool volumeLeftOn = false;
        bool isImportVolumeLeft = false;
        /// <summary>
        /// leftProduct and rightProduct are doubles that start at 0.
        /// </summary>
        double leftProduct = 0;

        private VolumeRightView volumeRightView;

        bool volumeRightOn = false;
        bool isImportVolumeRight = false;
        double rightProduct = 0;

        #endregion

        #region pw text
        Font textBladder;
        SolidBrush textBladderBrush;

        #endregion

        #region pw text scale, effective
        Font pwPaint;
        SolidBrush pwPaintBrush;

        bool pwScaleValueOn = false;
        #endregion

        #region Measure
        private MDistanceView mDistanceView;

        private LAAORatioView cardiacLAAORatioView;
        private DistanceView cardiacLVOTView;

        private PWVMaxView pwVMaxView;

        private bool pwMeasureOn = false;
        private bool pwMeasureRPEOn = false;
        private bool pwMeasurePIOn = false;
        private bool pwMeasureVTIOn = false;
        private bool pwMeasureEARatioOn = false;

        private bool mDistanceOn = false;
        private bool mVentricleMeasureOn = false;
        private bool cardiacLVOTOn = false;
        private bool cardiacLAAORatioOn = false;
        private bool pwVMaxOn = false;

        private DistanceView distanceViewPWManualDiam;
        private bool distancePWManualDiamOn = false;

        bool roiOn = false;
        bool isImportROI = false;
        bool isLegacyImportWithMeasure = false;

        /// <summary>
        /// Static, so one value is shared by every UsImageView instance; a write through one
        /// instance is seen by all.
        /// </summary>
        public static bool bNotifyUsLineUpdate = false;
        bool usLineOn = false;

        DistanceView distanceViewPWDiam;
        private bool distancePWDiamOn = false;

        bool isCarotid = false;
        #endregion


        CommonCallback commonCallback;

        private Point MS_pt;
        private Point MS_pt_pre;

        public bool mirrorUpDownOn = false;

        #region PW
        /// <summary>
        /// pwSize and PWBufferMax are both 700, and PWBufferIndexMax is 700 - 1 = 699, the last
        /// valid index of a 700-entry buffer. currentPWIdx starts at 0, the first index.
        /// </summary>
        public int pwSize = 700;
        public int PWBufferMax = 700;
        public int PWBufferIndexMax = 699;
        public int currentPWIdx = 0;

        public float pw_focus_point_x;
        public float pw_focus_point_y;

        public bool bPWImage_MouseDown = false;

        /// <summary>
        /// Both x positions start at 0; the _pre field is a second, separate value and is not kept
        /// in step with the first by these declarations.
        /// </summary>
        public int nPW_Image_MouseDown_x = 0;
        public int nPW_Image_MouseDown_pre_x = 0;

        public bool bIsNeedRemovePWFrontLine = false;

        public bool isCenterLineOn = false;
        #endregion


        // Screen Share // 
        private bool mIsEnterFreeze = false;
        private bool mIsEnterFreeze_pre = false;

        // Direction Indicator Mark 좌표 설정 // 
        private float DirectionMarkLocationX = DirectionIndicatorSetting.DirectionIndicatorLocationX_CENTER;
        /// <summary>
        /// Each instance's mark coordinates start at the centre constants of
        /// DirectionIndicatorSetting. The _copied X below is static, so it is shared by every
        /// instance rather than held per control.
        /// </summary>
        private float DirectionMarkLocationY = DirectionIndicatorSetting.DirectionIndicatorLocationY_CENTER;
        // Save directionMarkLocationX_copied // 
        private static float DirectionMarkLocationX_copied = DirectionIndicatorSetting.DirectionIndicatorLocationX_CENTER;

        /// <summary>
        /// An int with no initializer, so it starts at 0.
        /// </summary>
        public int nIsPWmode;

        #region mouse down focus

        /// <summary>
        /// Point is a struct, so each of these six focus points starts at (0,0) and is never null.
        /// </summary>
        private Point focus_point1;

        private Point focus_point2;

        private Point focus_point3;

        private Point multifocus_point1;

        private Point multifocus_point2;

        private Point multifocus_point3;

        public bool isMouseDownFocus = false;

        public bool isMouseUpFocus = false;

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, the same value an uninitialized DateTime field
        /// would hold.
        /// </summary>
        public DateTime DateTimeMouseDownFocus = new DateTime();

        /// <summary>
        /// A const is fixed at compile time and shared by all instances; the existing comment gives
        /// its unit as milliseconds.
        /// </summary>
        public const int nLong_click_duration = 400; // 0.4 초 이상 누르고 있는 경우를 long click

        /// <summary>
        /// Starts at 0.
        /// </summary>
        public int nMouseDownFocusPt_Y;

        #endregion

        /// <summary>
        /// The two image dimensions start at 0 until assigned.
        /// </summary>
        public int bimage_w;
        public int bimage_h;

        /// <summary>
        /// The pause, end-exam and PW-slide flags are public and all start false.
        /// </summary>
        public bool bPause_on = false;
        public bool isEndExam = false;
        public bool bPWSlide_on = false;

        #region cardiac volume calc
        private DistanceView cardiacEDLengthView;
        bool isImportCardiacEDLength = false;
        bool cardiacEDLengthOn = false;

        private DistanceView cardiacESLengthView;
        bool isImportCardiacESLength = false;
        bool cardiacESLengthOn = false;

        private AdjPolygonView cardiacEDAreaView;
        bool isImportCardiacEDArea = false;
        bool cardiacEDAreaOn = false;

        private AdjPolygonView cardiacESAreaView;
        bool isImportCardiacESArea = false;
        bool cardiacESAreaOn = false;
        /// <summary>
        /// Height, weight and heart-rate inputs start at 0.0f, so any calculation that divides by
        /// one of them before it is assigned would divide by zero.
        /// </summary>
        float cardiacHeight = 0.0f;
        float cardiacWeight = 0.0f;
        float cardiacHR = 0.0f;
        #endregion

        #region LineIMT
        private PolygonView lineIMTOneView;
        private PolygonView lineIMTTwoView;

        bool lineIMTOneOn = false;
        bool isImportLineIMTOne = false;

        bool lineIMTTwoOn = false;
        bool isImportLineIMTTwo = false;
        #endregion
        /// <summary>
        /// Public and false by default, so overlays are not skipped unless a caller sets it.
        /// </summary>
        public bool SkipOverlayForScreenshot = false;



        /// <summary>
        /// All four colour-map arrays stay null until assigned.
        /// </summary>
        private int[] colorMapArr_B;
        private int[] colorMapArr_C;
        private int[] colorMapArr_PD;
        private int[] colorMapArr_Compress;

        /// <summary>
        /// Both compress-bar flags start false and are private.
        /// </summary>
        private bool CompressBarOn = false;
        private bool IsImportCompressBarOn = false;

        /// <summary>
        /// The Windows Forms designer pattern uses this container to hold components such as the
        /// timer below, so they can be disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// us_image and the ruler picture box are plain private fields, null until created and
        /// added to the control.
        /// </summary>
        private PictureBox us_image;
        private PictureBox pictureBox_ruler_l_side;
        /// <summary>
        /// The type is fully qualified because System.Threading, also imported here, has its own
        /// Timer class, and an unqualified Timer would not compile. The Windows Forms timer raises
        /// Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timer_long_click;

    #endregion
    }
}
