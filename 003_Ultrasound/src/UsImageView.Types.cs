/*
 * Declares the nested types of the partial UsImageView control. UsImageFull is a holder of public
 * fields for the full-size ultrasound image, its child controls and its interaction state. The
 * file also declares delegate types for the view's events and queries, CommonCallback for a host
 * to receive measurement results, and enums numbering views, screens and touch modes. Nothing here
 * runs logic beyond field initializers, so these defaults are the starting state of each view.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using DALVOVIK.ScreenShare;
using Ultrasound;

using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Salmon = Ultrasound;
using static Ultrasound.CustomView.MVentricleMeasure;
using static Ultrasound.CustomView.OBQ1ToQ4View;
using Ultrasound.CustomView.Bodymark;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Clipboard = System.Windows.Forms.Clipboard;
using Ultrasound.Constant;
using Application = System.Windows.Forms.Application;
using System.Media;
using Ultrasound.Utils;
using log = DALVOVIK.Utility.Log;
using Microsoft.AppCenter.Crashes;


namespace Ultrasound {
  public partial class UsImageView : UserControl, OBQ1ToQ4View.OBQ1ToQ4Callback
	{
		/// <summary>
		/// Every field is public and mutable, and each instance builds its own PictureBox, Label,
		/// Button and BodymarkView objects at construction, so two instances start with separate
		/// controls.
		/// </summary>
		public class UsImageFull
		{
			//Ultrasound US video
			public PictureBox us_image_full = new PictureBox();

			public bool isTopSpace; // layUp_viewOn_bottom moved up space

			/// <summary>
			/// Top space and left space each keep an initial and a scaled width and height; all
			/// eight start at 0.
			/// </summary>
			public int initialTopSpace_width = 0;  //水平工具區不影響初始UI配置
			public int initialTopSpace_height = 0;
			public int scaledTopSpace_width = 0;
			public int scaledTopSpace_height = 0;
			public int initialLeftSpace_width = 0; //垂直工具列不影響初始UI配置
			public int initialLeftSpace_height = 0;
			public int scaledLeftSpace_width = 0;
			public int scaledLeftSpace_height = 0;

			public int us_image_full_pos_x; // US video position x reference topLeft of main_form
			public int us_image_full_pos_y; // US video position y reference topLeft of main_form
			public int us_image_full_width; // US video width
			public int us_image_full_height;// US video height

			public float currZoomScale = 1;

			public PictureBox pictureBox_loading = new PictureBox();

			public PictureBox pictureBox_object_bg = new PictureBox();
			public PictureBox pictureBox_graybar = new PictureBox();
			public PictureBox pictureBox_compressbar = new PictureBox();
			public PictureBox pictureBox_marker = new PictureBox();
			public int pictureBox_marker_Size = 50;

			public Label label_max_blood_speed_positive = new Label();
			public Label label_max_blood_speed_negative = new Label();
			public Label label_max_blood_speed_unit = new Label();
			public PictureBox pictureBox_BP = new PictureBox();
			/// <summary>
			/// Mouse-down state for the M-mode scan line: a flag, the press point, the scan line
			/// point, and the draw start and end points. All of them start as false or 0.
			/// </summary>
			public bool bMouseDownMmodeScanline = false;
			public int bMouseDown_x = 0;
			public int bMouseDown_y = 0;
			public int M_scanline_x = 0;
			public int M_scanline_y = 0;
			public int nMouseDown_x_draw_start_x = 0;
			public int nMouseDown_x_draw_start_y = 0;
			public int nMouseDown_x_draw_end_x = 0;
			public int nMouseDown_x_draw_end_y = 0;

			public Ultrasound.CustomView.Bodymark.BodymarkView mBodymarkView = new BodymarkView();

			//tracker_bar
			public int tracker_bar_centerX = 0;
			public int tracker_bar_centerY = 0; //scrollBarPanel center Y reference to SDK y image height
			public int moveRadius = 15;
			public float tracker_bar_x_pos_factor = 0.7f;
			public float tracker_bar_y_pos_factor  = 0.8f;

			//tracker bar
			public bool bTrackerBarMouseDown = false;
			public int tracker_bar_Maximum = 0;
			public int tracker_bar_Value = 0;
			public int tracker_bar_Value_pre = 0; //tracker bar 可以播很久，當到非第0秒時，需要+這個參數

			//Long Click for roll back to default mode
			public bool bUsImage_Long_Click_Trigger = false;

			public PictureBox pictureBox_CineBufRightArrow = new PictureBox();
			public PictureBox pictureBox_CineBufLeftArrow = new PictureBox();

			// For Make Video
			public Label txvVideoTag = new Label();
			public Button BtnVideoCancel = new Button();
			public Button BtnVideoConfirm = new Button();

			public PictureBox pictureBox_DualScrUnfold = new PictureBox();

			public PictureBox pictureBox_DualScrCopy = new PictureBox();
			public PictureBox pictureBox_DualScrUpload = new PictureBox();
			public PictureBox pictureBox_DualScrImport = new PictureBox();

			public PictureBox pictureBox_bladder_cancel = new PictureBox();

			public Label label_bladder_view_text = new Label();

			// EF bar, 2024.05.30
			public Label label_EF_view_text = new Label();

			/// <summary>
			/// Focus positions are kept both in kernel image coordinates and in displayed image
			/// coordinates, alongside a second focus point and a multi-focus percentage; all start
			/// at 0.
			/// </summary>
			public float fMultiFocusPointPercentage;
			public float fFocusPointY_in_kernel_image;
			public float fFocusPointY_in_us_image;
			public float f2ndFocusPointY_in_us_image;

			/// <summary>
			/// The view numbers (usImageMode) the freeze and touch code tests: 0 is the B image of
			/// the single screen or the top of a dual screen, 1 the bottom of a dual screen, 5 the
			/// PW strip.
			/// </summary>
			public static class UsImageMode
			{
				public const int SinglePattern = 0;
				/// <summary>
				/// Normal is an alias of SinglePattern: both are 0, so a test against either one
				/// matches the same view.
				/// </summary>
				public const int Normal = 0;
				public const int M_MODE = 1;
				public const int PDPW = 5;
			}
		}

		/// <summary>
		/// One UsImageFull per UsImageView, created by a field initializer, so its nested controls
		/// exist before any constructor body runs.
		/// </summary>
		public UsImageFull usImageFull = new UsImageFull();

		/// <summary>
		/// The three mouse handlers share the (sender, EventArgs) shape, so one method can be
		/// attached to any of them.
		/// </summary>
		public delegate void UsImageViewMouseDownHandler(object sender, EventArgs e);
		public delegate void UsImageViewMouseMoveHandler(object sender, EventArgs e);
		public delegate void UsImageViewMouseUpHandler(object sender, EventArgs e);

		public delegate void UsImageViewShowPanelPresetHandler();
		public delegate void UsImageViewVentricleMeasureOnOffCallbackHandler(); // Measure Check box off callback
		public delegate void UsImageViewVentricleMeasureValueChangeCallbackHandler(Ultrasound.CustomView.MVentricleMeasure.Entity data);

		public delegate void UsImageViewAreaCallbackHandler(int type, string area);
		public delegate void UsImageViewDistanceCallbackHandler(int type, string distance);

		public delegate void UsImageViewPWMeasureViewLVOTEditCallbackHandler();
		public delegate void UsImageViewMVentricleMeasureMessageCallbackHandler(String msg);
		public delegate void UsImageViewCardiacValueCallbackHandler();

		public delegate void UsImageViewMakeVideoCancelCallbackHandler();
		public delegate void UsImageViewMakeVideoConfirmCallbackHandler();
		/// <summary>
		/// One of only two delegate types here that return a value: given a usImageMode, the
		/// handler supplies a float.
		/// </summary>
		public delegate float UsImageViewGetInitialZoomScaleHandler(int usImageMode);

		public delegate void UsImageViewShowPWmodeImageHandler();


		public delegate void UsImageViewBodymarkViewClickHandler();

		public delegate void UsImageViewCineBufLeftArrowClickHandler();
		public delegate void UsImageViewCineBufRightArrowClickHandler();
		public delegate void UsImageViewCineBufTrackerBarMouseDownToUpHandler(int nScrMode);
		public delegate void UsImageViewCineBufShowUltrasoundImageScrollHandler(
																int cine_index,
																int forceShowbyUsImageMode);

		public delegate void UsImageViewDualScrUnfoldClickHandler();

		public delegate void UsImageViewDualScrCopyClickHandler();
		public delegate void UsImageViewDualScrUploadClickHandler();
		public delegate void UsImageViewDualScrImportClickHandler();

		/// <summary>
		/// Unlike most handlers here it returns a bool. It receives the annotation text, a float
		/// font size and an int size index.
		/// </summary>
		public delegate bool UsImageViewAnnotationCallbackHandler(string annot, float fontsize, int fontsize_idx);

		public delegate void UsImageViewBladderCancelClickHandler();

		/// <summary>
		/// Contract for results passed to the host: diameter changes, clear-all requests keyed by
		/// AppConstant.EquivalentClearAllId, and right and left bladder volumes as doubles. It also
		/// carries whether a volume may be shown, four quadrant distances plus AFI, fetal ages as a
		/// string array per OB type, and toast text.
		/// </summary>
		public interface CommonCallback {
			void DiameterChanged();
			void PWAutoMeasureDiameterChanged();
			void EquivalentClearAll(AppConstant.EquivalentClearAllId ID);

			void OnGetBladderVolR(double volR);
			void OnGetBladderVolL(double volL);
			void OnCanShowBladderVol(bool canShow);
			void OBQ1ToQ4Value(float distanceQ1, float distanceQ2, float distanceQ3,
				float distanceQ4, float distanceAFI);

			void onOBFetalAgeChanged(int obType, string[] fetalAge);
      void ShowToast(string message);
    }

		/// <summary>
		/// View 1 (the second screen of a split) shows a copied or imported image, which keeps
		/// its own mirror state.
		/// </summary>
		public enum EnumViewType
		{
			TYPE_SPLITED_VIEW_TITLE_BAR_AREA = 1,
		}

		/// <summary>
		/// The screens that build their own view: the review editor is view 6.
		/// </summary>
		public enum FormToShow
		{
			EDIT = 6,
		}

		/// <summary>
		/// Private to UsImageView. Every member has an explicit value from 0 to 75 without gaps, so
		/// adding or reordering members does not renumber existing ones, and NONE (0) is the value
		/// of an unset field of this type.
		/// </summary>
		enum TouchMode
		{
			NONE = 0,
			DRAG = 1,
			ZOOM = 2,
			DISTANCE = 3,
			MARK = 4,
			ARROW = 5,
			ANNOTATE = 6,
			ELLIPSE = 7,
			ROI = 8,
			USLINE = 9,
			DRAG_DEPTH = 10,
			PW = 11,
			POLYGON = 12,
			VOLUMELEFT = 13,
			VOLUMERIGHT = 14,
			OBAC = 15,
			OBHC = 16,
			OBFL = 17,
			OBBPD = 18,
			OBCRL = 19,
			OBGS = 20,
			OBQ1 = 21,
			OBQ2 = 22,
			OBQ3 = 23,
			OBQ4 = 24,
			ANGLE = 25,
			HIPJOINT = 26,
			CARDIAC_ED_LENGTH = 27,
			CARDIAC_ED_AREA = 28,
			CARDIAC_ES_LENGTH = 29,
			CARDIAC_ES_AREA = 30,
			CARDIAC_LVOT = 31,
			CardiacLAAORatio = 32,
			CCASTENOSIS = 33,
			PWMEASURE = 34,
			PWSCALEVALUE = 35,
			PWVMax = 36,
			PWMeasureSTHR = 37,
			PWMeasureRPE = 38,
			PWMeasurePI = 39,
			PWMeasureVTI = 40,
			MVentricleMeasure = 41,
			PWMeasureEARatio = 42,
			MDistance = 43,
			ADJPOLYGON = 44,
			OB_CANINE_CRL = 45,
			OB_CANINE_GS = 46,
			OB_CANINE_HD = 47,
			OB_CANINE_BD = 48,
			OB_CANINE_HD_BD = 49,
			OB_FELINE_HD = 50,
			OB_FELINE_BD = 51,
			FOL = 52,
			OB_TCD = 53,
			OB_IOD = 54,
			OB_OOD = 55,
			OB_CM = 56,
			OB_TL = 57,
			OB_FIB = 58,
			OB_HL = 59,
			OB_RAD = 60,
			OB_UL = 61,
			OB_LVD = 62,
			OB_NF = 63,
			OB_AF_SDP = 64,
			OB_CxL = 65,
			OB_NT = 66,
			OB_IT = 67,
			OB_BOVINE_BPD = 68,
			OB_BOVINE_CRL = 69,
			OB_OVINE_BPD = 70,
			OB_OVINE_CRL = 71,
			OB_PORCINE_BPD = 72,
			OB_PORCINE_CRL = 73,
			OB_EQUINE_CD = 74,
			OB_EQUINE_EOD = 75,
		};
	}
}
