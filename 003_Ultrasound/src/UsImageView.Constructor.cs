/*
 * Declares the state behind this view's measurement and annotation tools, and the constructor that
 * builds the view's display for one mode number. Most tool kinds keep a list of views, a maximum
 * count and a selection index that starts at -1. Many also keep a colour list, which the
 * constructor fills. Several float arrays hold fixed Y positions. The constructor runs the
 * designer setup first. It then uses the mode number to decide how the image picture box and the
 * transparent overlay on it are docked, sized and wired to mouse and paint handlers. Only a mode
 * that no explicit branch matches gets the full set of overlay widgets. After that, every mode
 * gets the colour lists, the bladder font and brush, and the PW and ventricle measurement setup.
 * ROI and scan-line setup are skipped for mode 6.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.CustomView.Annotate;
using static Ultrasound.CustomView.OBQ1ToQ4View;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Design;
using Ultrasound.CustomView.Bodymark;
using Ultrasound.Properties;
using Ultrasound.Sources.CustomView;
using Ultrasound.Model;
using static Ultrasound.CustomView.Bodymark.BodymarkView;
using Accord.Video.FFMPEG;
using Accord.Video;
using System.Windows.Media;
using MathNet.Numerics.Statistics;
using Microsoft.WindowsAPICodePack.Dialogs;
using Color = System.Drawing.Color;

namespace Ultrasound
{
    public partial class UsImageView : UserControl, OBQ1ToQ4Callback
    {
        #region Annotate

        #region  ----- View and All.----
        /// <summary>
        /// This is full image and function.
        /// </summary>
        public UsImageFull mUsImageFull = new UsImageFull();

        #endregion

        #region Setting.

        /// <summary>
        /// This is list.
        /// </summary>
        List<AnnotateView> mAnnotateViewList = new List<AnnotateView>();

        /// <summary>
        /// This is maximum Num.
        /// </summary>
        public int annotateMaximumNum = 10;

        /// <summary>
        /// This is annotate name.
        /// </summary>
        public List<KeyValuePair<string, float>> annotateName = new List<KeyValuePair<string, float>>();
        /// <summary>
        /// index of any annotate view.
        /// </summary>
        int annotateIndex = -1;

        /// <summary>
        /// The TextBox for annotation.
        /// </summary>
        public TextBox textBox_annotation = new TextBox();

        /// <summary>
        /// The OK Button.
        /// </summary>
        public Button button_OK = new Button();

        /// <summary>
        /// The Cancel Button.
        /// </summary>
        public Button button_Cancel = new Button();
        #endregion

        #endregion

        #region Distance

        #region Setting.

        /// <summary>
        /// Here's ColorMap.
        /// Default for us_image.m_color_map = 3.
        /// </summary>
        String[] colorMaps = new String[6] {"#84fc5d", "#ffff00",
											"#ff00ff", "#84fc5d",
											"#3badf7", "#ff3300"
		};

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors = new List<Color>();

        /// <summary>
        /// Here's all distance view list and the distanceViewNum.
        /// </summary>
        List<DistanceView> distanceViewList = new List<DistanceView>();

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_measure = new List<Color>();

        /// <summary>
        /// Five Y positions from 540 to 740, 50 apart. That is more entries than distanceMaxNum
        /// allows views, so the array does not limit the distance tool.
        /// </summary>
        float[] textDistanceY = new float[] { 540, 590, 640, 690, 740 };

        /// <summary>
        /// Limit Number of distance View.
        /// </summary>
        public int distanceMaxNum = 3;

        /// <summary>
        /// index of any distance view.
        /// </summary>
        int distanceIndex = -1;
        #endregion
        #endregion

        #region Ellipse

        #region Setting.

        /// <summary>
        /// Here's all ellipse view list and the ellipseViewNum.
        /// </summary>
        List<EllipseRotateView> ellipseViewArrayList = new List<EllipseRotateView>();

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_ellipse = new List<Color>();

        /// <summary>
        /// Seven Y positions. The gaps are 100 up to 490, then 90 (to 580) and 110 (to 690), so the
        /// spacing is not uniform and cannot be rebuilt from a single step.
        /// </summary>
        float[] textAreaY = new float[] { 90, 190, 290, 390, 490, 580, 690 };

        /// <summary>
        /// Limit Number of ellipse View.
        /// </summary>
        public int ellipseMaxNum = 3;

        /// <summary>
        /// index of any ellipse view.
        /// </summary>
        int ellipseIndex = -1;
        #endregion
        #endregion

        #region Mark.

        #region Setting.
        /// <summary>
        /// Here's all mark view list and the markViewNum.
		/// </summary>
        List<StarView> markViewArrayList = new List<StarView>();

        /// <summary>
        /// This is marker name.
        /// </summary>
        public String[] markImageName = new String[] { "Ultrasound.Resources.measurement_star_green.png",
																"Ultrasound.Resources.measurement_star_yellow.png",
																"Ultrasound.Resources.measurement_star_purple.png"};
        /// <summary>
        /// index of any mark view.
        /// </summary>
        int markIndex = -1;
        #endregion
        #endregion

        #region Arrow

        #region Setting

        /// <summary>
        /// Here's all arrow view list and the arrowViewNum.
        /// </summary>
        List<ArrowView> arrowViewArrayList = new List<ArrowView>();

        /// <summary>
        /// Limit Number of arrow View.
        /// </summary>
        public int arrowMaxNum = 3;

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_arrow = new List<Color>();

        /// <summary>
        /// index of any arrow view.
        /// </summary>
        int arrowIndex = -1;
        #endregion
        #endregion

        #region Angle

        #region Setting

        /// <summary>
        /// Here's all angle view list and the angleViewNum.
        /// </summary>
        List<AngleView> angleViewArrayList = new List<AngleView>();

        /// <summary>
        /// Limit Number of angle View.
        /// </summary>
        public int angleMaxNum = 2;

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_angle = new List<Color>();

        /// <summary>
        /// index of any angle view.
        /// </summary>
        int angleIndex = -1;
        #endregion
        #endregion

        /// <summary>
        /// Twelve Y positions from 90 to 640 in steps of 50. The array is public, so other code can
        /// read or replace the values at runtime.
        /// </summary>
        public float[] textRightAreaY = new float[] { 90, 140, 190, 240, 290, 340, 390, 440, 490, 540, 590, 640 };

        #region Polygon

        #region Setting

        /// <summary>
        /// Here's all polygon view list.
        /// </summary>
        List<PolygonView> polygonViewArrayList = new List<PolygonView>();

        /// <summary>
        /// Limit Number of polygon View.
        /// </summary>
        public int polygonMaxNum = 3;

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_polygon = new List<Color>();

        /// <summary>
        /// index of any polygonView view.
        /// </summary>
        int polygonIndex = -1;
        #endregion

        /// <summary>
        /// Seven Y positions from 390 to 690 in steps of 50. The values from 390 to 640 are the
        /// same numbers found in textRightAreaY.
        /// </summary>
        public float[] textPolygonAreaY = new float[] { 390, 440, 490, 540, 590, 640, 690 };

        #endregion

        #region adjPolygon

        #region Setting

        /// <summary>
        /// Here's all adjPolygon view list.
        /// </summary>
        List<AdjPolygonView> adjPolygonViewArrayList = new List<AdjPolygonView>();

        /// <summary>
        /// Limit Number of adjPolygon View.
        /// </summary>
        public int adjPolygonMaxNum = 3;

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_adjPolygon = new List<Color>();

        /// <summary>
        /// index of any adjPolygonView view.
        /// </summary>
        int adjPolygonIndex = -1;
        #endregion

        /// <summary>
        /// Three Y positions, 690, 740 and 790, 50 apart. That is one entry for each adjPolygon
        /// view that adjPolygonMaxNum allows.
        /// </summary>
        public float[] textAdjPolygonAreaY = new float[] { 690, 740, 790 };

        #endregion

        #region Ccastenosis

        #region Setting

        /// <summary>
        /// Here's all CCAStenosis view list.
        /// </summary>
        List<CCAStenosisView> CCAStenosisViewArrayList = new List<CCAStenosisView>();

        /// <summary>
        /// Limit Number of CCAStenosis View.
        /// </summary>
        public int CCAStenosisMaxNum = 1;

        /// <summary>
        /// index of any CCAStenosisView view.
        /// </summary>
        int CCAStenosisIndex = -1;
        #endregion
        #endregion

        #region HipJoint

        #region Setting

        /// <summary>
        /// Here's all HipJoint view list.
        /// </summary>
        List<HipJointView> hipJointViewArrayList = new List<HipJointView>();

        /// <summary>
        /// Limit Number of HipJoint View.
        /// </summary>
        public int hipJointMaxNum = 1;

        /// <summary>
        /// index of any hipJointView view.
        /// </summary>
        int hipJointIndex = -1;
        #endregion
        #endregion

        #region FOL

        #region Setting

        /// <summary>
        /// Here's all FOL view list.
        /// </summary>
        List<FOLView> folViewArrayList = new List<FOLView>();

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_FOL = new List<Color>();

        /// <summary>
        /// Limit Number of FOL View.
        /// </summary>
        public int FOLMaxNum = 3;

        /// <summary>
        /// index of any FOLView view.
        /// </summary>
        int FOLIndex = -1;
        #endregion
        #endregion

        #region PW

        #region Setting

        /// <summary>
        /// Here's all Measurement Manager list.
        /// </summary>
        List<MeasurementManagerView> totalMeasureArrayList = new List<MeasurementManagerView>();

        /// <summary>
        /// index of any OBCanineHDBD view.
        /// </summary>
        int obCanineHDBDIndex = -1;

        /// <summary>
        /// Limit Number of OBCanineHDBD View.
        /// </summary>
        public int CanineHDBDMaxNum = 1;

        /// <summary>
        /// Here's all OBCanineHDBD view list.
        /// </summary>
        List<OBCanineHDBDView> obCanineHDBDViewArrayList = new List<OBCanineHDBDView>();
        #endregion
        #endregion

        #region VolumeLeft

        #region Setting

        /// <summary>
        /// Here's all VolumeLeft view list.
        /// </summary>
        List<VolumeLeftView> volumeLeftViewArrayList = new List<VolumeLeftView>();

        /// <summary>
        /// Limit Number of VolumeLeft View.
        /// </summary>
        public int volumeLeftMaxNum = 2;

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_volumeLeft = new List<Color>();

        /// <summary>
        /// index of any VolumeLeftView view.
        /// </summary>
        int volumeLeftIndex = -1;
        #endregion
        #endregion

        #region VolumeRight

        #region Setting

        /// <summary>
        /// Here's all VolumeRight view list.
        /// </summary>
        List<VolumeRightView> volumeRightViewArrayList = new List<VolumeRightView>();
        /// <summary>
        /// Limit Number of VolumeRight View.
        /// </summary>
        public int volumeRightMaxNum = 2;

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_volumeRight = new List<Color>();

        /// <summary>
        /// index of any VolumeRightView view.
        /// </summary>
        int volumeRightIndex = -1;
        #endregion
        #endregion

        #region Bladder view
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string bladderVol = "";
        /// <summary>
        /// Field initializers run before the constructor body, so this holds whatever
        /// Probe.presentOrPastValueHelper refers to at the moment the instance is created. A later
        /// change to Probe's member is not picked up here.
        /// </summary>
        private PresentOrPastValueHelper presentOrPastValueHelper = Probe.presentOrPastValueHelper;

        #endregion

        /// <summary>
        /// Set in the constructor to the decimal text of the mode number, for example "6" for mode
        /// 6. The constructor compares this text to decide whether ROI and scan-line setup run.
        /// </summary>
        String usImgType = "";

        #region MView
        /// <summary>
        /// Created together with the instance, so it already exists when InitMVentricleMeasure runs
        /// at the end of the constructor, in every mode.
        /// </summary>
        public MVentricleMeasure mVentricleMeasureView = new MVentricleMeasure();

        #region Setting

        /// <summary>
        /// Here's single PWScaleValueView.
        /// </summary>
        public PWScaleValueView pwScaleValueView = new PWScaleValueView();

        /// <summary>
        /// Here's all PWScaleValue View list.
        /// </summary>
        public List<PWScaleValueView> pwScaleValueViewArrayList = new List<PWScaleValueView>();

        /// <summary>
        /// Limit Number of PWScaleValue View.
        /// </summary>
        public int pwScaleValueMaxNum = 2;

        /// <summary>
        /// index of any PWScaleValueView.
        /// </summary>
        public int pwScaleValueIndex = -1;
        #endregion
        #endregion

        #region MDistance

        #region Setting

        /// <summary>
        /// Here's all mDistance view list and the distanceViewNum.
        /// </summary>
        List<MDistanceView> mDistanceViewArrayList = new List<MDistanceView>();

        /// <summary>
        /// ColorMap to ArrayList.
        /// </summary>
        List<Color> colors_mDistance = new List<Color>();
        /// <summary>
        /// distanceMeasureView to Draw X position.
        /// </summary>
        public float[] textDistanceX = new float[4];

        /// <summary>
        /// Limit Number of mDistance View.
        /// </summary>
        public int mDistanceMaxNum = 4;

        /// <summary>
        /// index of any mDistance view.
        /// </summary>
        int mDistanceIndex = -1;
        #endregion
        #endregion

        #region Pulsed wave measure

        #region Setting

        /// <summary>
        /// Created together with the instance, so it already exists when InitPWMeasure runs near
        /// the end of the constructor, in every mode.
        /// </summary>
        public PWMeasureView pwMeasureView = new PWMeasureView();

        #endregion
        #endregion

        /// <summary>
        /// Starts true. Nothing in the constructor changes it.
        /// </summary>
        bool IsTrueMmode = true;

        #region RoiView
        /// <summary>
        /// Created for every instance, but InitRoi is called only when the mode is not 6. In mode 6
        /// this view stays in its default state.
        /// </summary>
        public RoiView roiView = new RoiView();

        #endregion

        #region UsLineView
        /// <summary>
        /// Starts true. The constructor leaves it unchanged.
        /// </summary>
        public bool scanOn = true;
        /// <summary>
        /// Like roiView, it is created for every mode, but InitUsLine runs only when the mode is
        /// not 6.
        /// </summary>
        public UsLineView usLineView = new UsLineView();
        #endregion

        /// <summary>
        /// 保存的放大倍數
        /// </summary>
        public float saveScale = 1f;

        /// <summary>
        /// Starts true. The constructor leaves it unchanged.
        /// </summary>
        public bool isPhaseArrayMirrorOn = true;

        /// <summary>
        /// 紀錄CanineHDBD Age問題
        /// </summary>
        private string canineHDBDAge = "---";

        /// <summary>
        /// 紀錄CanineHDBD Edd問題
        /// </summary>
        private string canineHDBDEdd = "---";

        /// <summary>
        /// 10.2 / 10.3 / 10.4 依模式維度的「最後一次通知過的狀態」
        /// </summary>
        private readonly Dictionary<string, string> lastNotifiedOBState = new Dictionary<string, string>();


        /// <summary>
        /// Builds the control for one mode number. Modes 4 and 5 take identical branches. Modes 2
        /// and 3 share a minimal branch. Mode 6 has its own branch. Every other value, including 0,
        /// 1 and anything above 6, falls to the last branch, which builds the full overlay. Steps
        /// after the branches run for all modes, so a new mode needs both a branch and a check of
        /// the shared tail.
        /// </summary>
        public UsImageView(int usImageMode)
        {
            // This must run first. Every later step reads this control's Width and Height, and
            // those are whatever size the designer setup leaves at this point.
            InitializeComponent();
            /**
		     *  2 -> Left
		     *  3 -> Right
		     *  4 -> Full
		     *  5 -> Linear
		     */
            this.mUsImageMode = usImageMode;
            // Keeping a text copy lets the ROI check at the end compare strings. It is equivalent
            // to checking mUsImageMode against 6 only while both are set from the same argument,
            // as they are here.
            usImgType = usImageMode.ToString();
            // These are defaults for all modes. Modes 4 and 5 later replace Zoom with
            // StretchImage, and modes 4, 5 and 6 replace the fixed size with docking.
            mUsImageFull.us_image_full.SizeMode = PictureBoxSizeMode.Zoom;
            mUsImageFull.us_image_full.Location = new Point(0, 0);
            // This copies the control's current size once. For a control that is 800 by 600 at
            // this point, the image box becomes 800 by 600. It does not follow later resizes
            // unless a branch docks it.
            mUsImageFull.us_image_full.Size = new Size(this.Width, this.Height);
            mUsImageFull.us_image_full.BackColor = Color.Transparent;
            mUsImageFull.us_image_full.Visible = true;
            // Docking to fill with StretchImage makes the frame cover the whole control. Unlike
            // Zoom, StretchImage does not keep the image's aspect ratio.
            if (mUsImageMode == 4)
            {
                mUsImageFull.us_image_full.Dock = DockStyle.Fill;
                mUsImageFull.us_image_full.SizeMode = PictureBoxSizeMode.StretchImage;
                Controls.Add(mUsImageFull.us_image_full);

                // The overlay copies the image box's size as it stands right after docking. It has
                // no Dock or Anchor, so it keeps this size if the image box is later resized.
                mUsImageFull.pictureBox_object_bg.Location = new Point(0, 0);
                mUsImageFull.pictureBox_object_bg.Size = new Size(mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
                mUsImageFull.pictureBox_object_bg.BackColor = Color.Transparent;
                // The overlay is made a child of the image box, not a sibling. With a transparent
                // back colour, a child paints its parent's content behind it, so the image stays
                // visible under whatever the overlay draws.
                mUsImageFull.us_image_full.Controls.Add(mUsImageFull.pictureBox_object_bg);
                mUsImageFull.pictureBox_object_bg.BringToFront();

                // The overlay covers the image box, so mouse input over it reaches these handlers.
                // The image box's own handlers, attached after the branches, only see input
                // outside the overlay.
                mUsImageFull.pictureBox_object_bg.MouseDown += new MouseEventHandler(pictureBox_object_bg_MouseDown);
                mUsImageFull.pictureBox_object_bg.MouseUp += new MouseEventHandler(pictureBox_object_bg_MouseUp);
                mUsImageFull.pictureBox_object_bg.MouseMove += new MouseEventHandler(pictureBox_object_bg_MouseMove);
                mUsImageFull.pictureBox_object_bg.MouseClick += new MouseEventHandler(pictureBox_object_bg_MouseClick);
                mUsImageFull.pictureBox_object_bg.Paint += new PaintEventHandler(pictureBox_object_bg_Paint);
            }
            else if (mUsImageMode == 5)
            {
                // This branch repeats the mode 4 setup step for step. Any change to one of the two
                // branches needs the same change in the other.
                mUsImageFull.us_image_full.Dock = DockStyle.Fill;
                mUsImageFull.us_image_full.SizeMode = PictureBoxSizeMode.StretchImage;
                Controls.Add(mUsImageFull.us_image_full);

                mUsImageFull.pictureBox_object_bg.Location = new Point(0, 0);
                mUsImageFull.pictureBox_object_bg.Size = new Size(mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
                mUsImageFull.pictureBox_object_bg.BackColor = Color.Transparent;
                mUsImageFull.us_image_full.Controls.Add(mUsImageFull.pictureBox_object_bg);
                mUsImageFull.pictureBox_object_bg.BringToFront();

                mUsImageFull.pictureBox_object_bg.MouseDown += new MouseEventHandler(pictureBox_object_bg_MouseDown);
                mUsImageFull.pictureBox_object_bg.MouseUp += new MouseEventHandler(pictureBox_object_bg_MouseUp);
                mUsImageFull.pictureBox_object_bg.MouseMove += new MouseEventHandler(pictureBox_object_bg_MouseMove);
                mUsImageFull.pictureBox_object_bg.MouseClick += new MouseEventHandler(pictureBox_object_bg_MouseClick);
                mUsImageFull.pictureBox_object_bg.Paint += new PaintEventHandler(pictureBox_object_bg_Paint);
            }
            else if (mUsImageMode == 2 || mUsImageMode == 3)
            {
                // Modes 2 and 3 get no overlay and no overlay handlers. The image box keeps Zoom
                // and the fixed size set above. The whole control starts hidden, so whatever shows
                // it must also account for the missing docking.
                Controls.Add(mUsImageFull.us_image_full);
                Visible = false;
            }
            else if (mUsImageMode == 6)
            {
                // In mode 6 the overlay is zoomed rather than sized explicitly. It is docked to
                // fill its parent, so its size follows the image box.
                mUsImageFull.pictureBox_object_bg.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_object_bg.BackColor = Color.Transparent;
                mUsImageFull.us_image_full.Controls.Add(mUsImageFull.pictureBox_object_bg);
                mUsImageFull.pictureBox_object_bg.BringToFront();

                mUsImageFull.pictureBox_object_bg.MouseDown += new MouseEventHandler(pictureBox_object_bg_MouseDown);
                mUsImageFull.pictureBox_object_bg.MouseUp += new MouseEventHandler(pictureBox_object_bg_MouseUp);
                mUsImageFull.pictureBox_object_bg.MouseMove += new MouseEventHandler(pictureBox_object_bg_MouseMove);
                mUsImageFull.pictureBox_object_bg.MouseClick += new MouseEventHandler(pictureBox_object_bg_MouseClick);
                mUsImageFull.pictureBox_object_bg.Paint += new PaintEventHandler(pictureBox_object_bg_Paint);

                // Both boxes dock to fill, with empty margin and padding, so the overlay lines up
                // with the image box without any gap.
                mUsImageFull.us_image_full.Dock = DockStyle.Fill;
                mUsImageFull.us_image_full.Margin = Padding.Empty;
                mUsImageFull.us_image_full.Padding = Padding.Empty;
                mUsImageFull.pictureBox_object_bg.Dock = DockStyle.Fill;
                mUsImageFull.pictureBox_object_bg.Margin = Padding.Empty;
                mUsImageFull.pictureBox_object_bg.Padding = Padding.Empty;

                Controls.Add(mUsImageFull.us_image_full);
                // This brings the image box, with its overlay, in front of any other controls the
                // designer placed on this view.
                mUsImageFull.us_image_full.BringToFront();
            }
            else
            {
                // Only modes with no explicit branch reach this block. It builds every overlay
                // widget, places each relative to the overlay's or this control's current size,
                // and starts most of them hidden.
                mUsImageFull.pictureBox_marker.SizeMode = PictureBoxSizeMode.Zoom;
                // Each comparison is an exact, case-sensitive string match, and GetAPIKey is
                // called again for each test. A key that matches none of the three values loads
                // the last, default marker image.
                if (APIKey.GetAPIKey() == "ZENMERIO")
                {
                    // Image.FromFile resolves a relative path against the process's current
                    // working directory, not the executable's folder. It throws if the file is
                    // missing, and it keeps the file open for as long as the image lives.
                    mUsImageFull.pictureBox_marker.Image = (Bitmap)(System.Drawing.Image.FromFile(".\\Resource\\SONO USG\\probe_marker_ZENMERIO.png"));
                }
                else if (APIKey.GetAPIKey() == "ALF")
                {
                    mUsImageFull.pictureBox_marker.Image = (Bitmap)(System.Drawing.Image.FromFile(".\\Resource\\ALF\\ic_bg_homepage_Dominus.png"));
                }
                else if (APIKey.GetAPIKey() == "QUAVIZA")
                {
                    mUsImageFull.pictureBox_marker.Image = (Bitmap)(System.Drawing.Image.FromFile(".\\Resource\\QUAVIZA\\probe_marker_QUAVIZA.png"));
                }
                else
                {
                    mUsImageFull.pictureBox_marker.Image = (Bitmap)(System.Drawing.Image.FromFile(".\\Resource\\probe_marker_PELRAVIO.png"));
                }
                // The marker is square, with both sides taken from pictureBox_marker_Size.
                mUsImageFull.pictureBox_marker.Size = new Size(mUsImageFull.pictureBox_marker_Size, mUsImageFull.pictureBox_marker_Size);
                // The X position follows us_image's current left edge. The Y position is fixed at
                // 30 pixels from the top of the overlay.
                mUsImageFull.pictureBox_marker.Location = new Point(us_image.Location.X, 30);
                // This is called before the gray bar is hidden, resized and positioned below.
                DrawGrayBar();
                mUsImageFull.pictureBox_graybar.Visible = false;
                mUsImageFull.pictureBox_graybar.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_graybar.Size = new Size(30, 200);
                // This reads the overlay's size as it stands here, before the overlay is sized
                // further down. With a 1000 by 600 overlay, the bar sits at X = 1000 - 3 × 30 =
                // 910 and Y = 600 / 15 = 40.
                mUsImageFull.pictureBox_graybar.Location = new Point(mUsImageFull.pictureBox_object_bg.Width - 3 * mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_object_bg.Height / 15);

                mUsImageFull.pictureBox_compressbar.Visible = false;
                mUsImageFull.pictureBox_compressbar.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_compressbar.Size = new Size(30, 200);
                // The compress bar sits two bar widths, 60 pixels, to the left of the gray bar, at
                // the same height. For a gray bar at X 910 it lands at X 850.
                mUsImageFull.pictureBox_compressbar.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - 2 * mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_graybar.Location.Y);

                mUsImageFull.pictureBox_BP.Visible = false;
                mUsImageFull.pictureBox_BP.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_BP.Image = (Bitmap)(System.Drawing.Image.FromFile(".\\Resource\\btn_BP.png"));
                // The button is a square of one fifteenth of the overlay's height. For a 600-pixel
                // overlay that is 40 by 40.
                mUsImageFull.pictureBox_BP.Size = new Size(mUsImageFull.pictureBox_object_bg.Height / 15, mUsImageFull.pictureBox_object_bg.Height / 15);
                // For a 1000 by 600 overlay, X = 1000 / 20 = 50. Y = 600 - (int)(600 / 4.5) = 600
                // - 133 = 467, which keeps the button in the lower quarter.
                mUsImageFull.pictureBox_BP.Location = new Point(mUsImageFull.pictureBox_object_bg.Width / 20, mUsImageFull.pictureBox_object_bg.Height - (int)(mUsImageFull.pictureBox_object_bg.Height / 4.5));
                mUsImageFull.pictureBox_BP.Click += new System.EventHandler(this.pictureBox_BP_Click);
                mUsImageFull.pictureBox_BP.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_BP_Paint);

                mUsImageFull.label_max_blood_speed_positive.AutoSize = true;
                // The label is placed one bar width left of the gray bar, and 90 percent of its
                // own height above the bar's top. The label height used is the one it has before
                // its text and font are set below.
                mUsImageFull.label_max_blood_speed_positive.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_max_blood_speed_positive.Height * 0.9));
                mUsImageFull.label_max_blood_speed_positive.Text = "20.1";
                mUsImageFull.label_max_blood_speed_positive.BackColor = Color.Transparent;
                mUsImageFull.label_max_blood_speed_positive.Font = new Font("微軟正黑體", 1, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
                mUsImageFull.label_max_blood_speed_positive.ForeColor = Color.White;
                mUsImageFull.label_max_blood_speed_positive.Visible = false;

                mUsImageFull.label_max_blood_speed_negative.AutoSize = true;
                // This label sits below the bar, at the bar's Y position plus its 200-pixel
                // height, in the same column as the positive label.
                mUsImageFull.label_max_blood_speed_negative.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.pictureBox_graybar.Width, mUsImageFull.pictureBox_graybar.Location.Y + mUsImageFull.pictureBox_graybar.Height);
                mUsImageFull.label_max_blood_speed_negative.Text = "20.1";
                mUsImageFull.label_max_blood_speed_negative.BackColor = Color.Transparent;
                mUsImageFull.label_max_blood_speed_negative.Font = new Font("微軟正黑體", 1, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
                mUsImageFull.label_max_blood_speed_negative.ForeColor = Color.White;
                mUsImageFull.label_max_blood_speed_negative.Visible = false;

                // A maximum height of 0 means no height limit. With AutoSize on, the label can
                // grow to at most 45 pixels wide (1.5 × 30) and wraps longer unit text onto more
                // lines.
                mUsImageFull.label_max_blood_speed_unit.MaximumSize = new Size(
                    (int)(mUsImageFull.pictureBox_graybar.Width * 1.5),
                    0);
                mUsImageFull.label_max_blood_speed_unit.AutoSize = true;
                // This right-aligns the label against the bar's left edge and centres it
                // vertically on the bar. For a label 20 pixels high and a bar at Y 40, Y = 40 +
                // (200 - 20) / 2 = 130. It uses the label's size from before its text and font are
                // set.
                mUsImageFull.label_max_blood_speed_unit.Location = new Point(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_max_blood_speed_unit.Width, mUsImageFull.pictureBox_graybar.Location.Y + (mUsImageFull.pictureBox_graybar.Height - mUsImageFull.label_max_blood_speed_unit.Height) / 2);
                mUsImageFull.label_max_blood_speed_unit.Text = Resources.unit_cm_per_s;
                mUsImageFull.label_max_blood_speed_unit.BackColor = Color.Transparent;
                mUsImageFull.label_max_blood_speed_unit.Font = new Font("微軟正黑體", 10);
                mUsImageFull.label_max_blood_speed_unit.ForeColor = Color.White;
                mUsImageFull.label_max_blood_speed_unit.Visible = false;

                // The body mark is a square of one fifth of the overlay's height. It is laid out
                // small and placed at one thirty-fifth of the width and 70 percent of the height,
                // then hidden until needed.
                mUsImageFull.mBodymarkView.Size = new Size(mUsImageFull.pictureBox_object_bg.Height / 5, mUsImageFull.pictureBox_object_bg.Height / 5);
                mUsImageFull.mBodymarkView.InitialLayout(BodymarkView.BODYMARK_SMALL_VIEW);
                mUsImageFull.mBodymarkView.Location = new Point(mUsImageFull.pictureBox_object_bg.Width / 35, (int)(mUsImageFull.pictureBox_object_bg.Height * 0.7));
                mUsImageFull.mBodymarkView.Hide();
                mUsImageFull.mBodymarkView.eventBodymarkViewClickHandler += new BodymarkView.BodymarkViewClickHandler(mBodymarkView_Click);

                // OK and Cancel are wired only in this branch. The same branch is the only one
                // that adds them to the overlay, so in other modes these buttons exist but are
                // never shown.
                button_OK.Click += new EventHandler(button_OK_Click);
                button_Cancel.Click += new EventHandler(button_Cancel_Click);

                // The cine-buffer arrows are sized from this control's own Height, not from the
                // overlay's. For a 600-pixel control they are 30 by 30.
                mUsImageFull.pictureBox_CineBufLeftArrow.Size = new Size(Height / 20, Height / 20);
                // The two arrows sit at the vertical middle, 50 pixels left and 50 pixels right of
                // the horizontal centre. With a width of 800 they land at X 350 and X 450.
                mUsImageFull.pictureBox_CineBufLeftArrow.Location = new Point((Width / 2) - 50, Height / 2);
                mUsImageFull.pictureBox_CineBufLeftArrow.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_CineBufLeftArrow.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\icon-CinebufferL.png");
                mUsImageFull.pictureBox_CineBufLeftArrow.Visible = false;
                mUsImageFull.pictureBox_CineBufLeftArrow.Click += new EventHandler(pictureBox_CineBufLeftArrow_Click);

                mUsImageFull.pictureBox_CineBufRightArrow.Size = new Size(Height / 20, Height / 20);
                mUsImageFull.pictureBox_CineBufRightArrow.Location = new Point((Width / 2) + 50, Height / 2);
                mUsImageFull.pictureBox_CineBufRightArrow.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_CineBufRightArrow.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\icon-CinebufferR.png");
                mUsImageFull.pictureBox_CineBufRightArrow.Visible = false;
                mUsImageFull.pictureBox_CineBufRightArrow.Click += new EventHandler(pictureBox_CineBufRightArrow_Click);

                // The video tag starts with a zero-time text and stays hidden. Other code updates
                // it while a video is handled.
                mUsImageFull.txvVideoTag.Text = "0.00 sec.";
                mUsImageFull.txvVideoTag.AutoSize = true;
                mUsImageFull.txvVideoTag.ForeColor = Color.White;
                mUsImageFull.txvVideoTag.BackColor = System.Drawing.Color.Transparent;
                mUsImageFull.txvVideoTag.Font = new Font("Arial", 18, FontStyle.Bold);
                mUsImageFull.txvVideoTag.Visible = false;

                mUsImageFull.BtnVideoCancel.Text = Resources.make_video_cancel;
                // The width and height are set first from the image box's current size. With
                // AutoSize on, a Button's default GrowOnly mode treats them as a minimum that the
                // text can only enlarge.
                mUsImageFull.BtnVideoCancel.Width = mUsImageFull.us_image_full.Width / 4;
                mUsImageFull.BtnVideoCancel.Height = mUsImageFull.us_image_full.Height / 10;
                mUsImageFull.BtnVideoCancel.AutoSize = true;
                mUsImageFull.BtnVideoCancel.ForeColor = Color.White;
                mUsImageFull.BtnVideoCancel.BackColor = Color.Gray;
                mUsImageFull.BtnVideoCancel.Font = new Font("Arial", 18, FontStyle.Bold);
                mUsImageFull.BtnVideoCancel.TextAlign = ContentAlignment.MiddleCenter;
                // The click goes straight to the handler that the owner of this view supplies.
                // Nothing here checks the video state first.
                mUsImageFull.BtnVideoCancel.Click += (_o, _p) => { eventUsImageViewMakeVideoCancelCallbackHandler(); };
                mUsImageFull.BtnVideoCancel.Visible = false;

                mUsImageFull.BtnVideoConfirm.Text = Resources.make_video_confirm;
                mUsImageFull.BtnVideoConfirm.Width = mUsImageFull.us_image_full.Width / 4;
                mUsImageFull.BtnVideoConfirm.Height = mUsImageFull.us_image_full.Height / 10;
                mUsImageFull.BtnVideoConfirm.AutoSize = true;
                mUsImageFull.BtnVideoConfirm.ForeColor = Color.White;
                mUsImageFull.BtnVideoConfirm.BackColor = Color.SkyBlue;
                mUsImageFull.BtnVideoConfirm.Font = new Font("Arial", 18, FontStyle.Bold);
                mUsImageFull.BtnVideoConfirm.TextAlign = ContentAlignment.MiddleCenter;
                mUsImageFull.BtnVideoConfirm.Click += (_o, _p) => { eventUsImageViewMakeVideoConfirmCallbackHandler(); };
                mUsImageFull.BtnVideoConfirm.Visible = false;

                mUsImageFull.pictureBox_DualScrUnfold.Size = new Size(Height / 20, Height / 20);
                // The unfold icon hugs the left edge and is centred vertically. For a 600-pixel
                // control with a 30-pixel icon, Y = (600 - 30) / 2 = 285.
                mUsImageFull.pictureBox_DualScrUnfold.Location = new Point(0, (Height - mUsImageFull.pictureBox_DualScrUnfold.Height) / 2);
                mUsImageFull.pictureBox_DualScrUnfold.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_DualScrUnfold.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\DualScreen\\icon - Collapse.png");
                mUsImageFull.pictureBox_DualScrUnfold.Visible = false;
                mUsImageFull.pictureBox_DualScrUnfold.Click += new EventHandler(pictureBox_DualScrUnfold_Click);

                mUsImageFull.pictureBox_DualScrCopy.Size = new Size(Height / 20, Height / 20);
                // The copy icon is placed at one third of the width, and half its own height below
                // tracker_bar_centerY.
                mUsImageFull.pictureBox_DualScrCopy.Location = new Point(Width / 3, mUsImageFull.tracker_bar_centerY + mUsImageFull.pictureBox_DualScrCopy.Size.Height / 2);
                mUsImageFull.pictureBox_DualScrCopy.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_DualScrCopy.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\DualScreen\\icon - Update.png");
                mUsImageFull.pictureBox_DualScrCopy.Visible = false;
                mUsImageFull.pictureBox_DualScrCopy.Click += new EventHandler(pictureBox_DualScrCopy_Click);

                mUsImageFull.pictureBox_DualScrUpload.Size = new Size(Height / 30, Height / 30);
                // For a width of 900, X = (int)(900 × 1.9 / 3) = 570. Y is set 20 percent of the
                // copy icon's height below the copy icon's top, so the smaller upload icon lines
                // up with it.
                mUsImageFull.pictureBox_DualScrUpload.Location = new Point((int)(Width * 1.9 / 3), (int)(mUsImageFull.pictureBox_DualScrCopy.Location.Y + mUsImageFull.pictureBox_DualScrCopy.Height * 0.2));
                mUsImageFull.pictureBox_DualScrUpload.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_DualScrUpload.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\DualScreen\\icon - output.png");
                mUsImageFull.pictureBox_DualScrUpload.Visible = false;
                mUsImageFull.pictureBox_DualScrUpload.Click += new EventHandler(pictureBox_DualScrUpload_Click);

                mUsImageFull.pictureBox_DualScrImport.Size = new Size(Height / 21, Height / 21);
                // The import icon is centred horizontally, with X = width / 2 minus half its own
                // width. It sits at 82.5 percent of the height. For 900 by 630 with a 30-pixel
                // icon, that is (435, 519).
                mUsImageFull.pictureBox_DualScrImport.Location = new Point((Width / 2) - (mUsImageFull.pictureBox_DualScrImport.Size.Width / 2), (int)(Height * 0.825));
                mUsImageFull.pictureBox_DualScrImport.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_DualScrImport.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\DualScreen\\icon - Import.png");
                mUsImageFull.pictureBox_DualScrImport.Visible = false;
                mUsImageFull.pictureBox_DualScrImport.Click += new EventHandler(pictureBox_DualScrImport_Click);

                #region Bladder view

                mUsImageFull.pictureBox_bladder_cancel.Size = new Size(Width / 30, Width / 30);
                // The cancel icon sits two of its own sizes in from the right and bottom edges.
                // For 900 by 600 it is 30 by 30 at (840, 540).
                mUsImageFull.pictureBox_bladder_cancel.Location = new Point(Width - mUsImageFull.pictureBox_bladder_cancel.Width * 2, Height - mUsImageFull.pictureBox_bladder_cancel.Height * 2);
                mUsImageFull.pictureBox_bladder_cancel.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_bladder_cancel.Image = (Bitmap)System.Drawing.Image.FromFile(".\\Resource\\close_icon45_45.png");
                mUsImageFull.pictureBox_bladder_cancel.Visible = false;
                mUsImageFull.pictureBox_bladder_cancel.Click += new EventHandler(pictureBox_BladderCancel_Click);

                mUsImageFull.label_bladder_view_text.Font = new Font("微軟正黑體", 15, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
                mUsImageFull.label_bladder_view_text.ForeColor = Color.LimeGreen;
                mUsImageFull.label_bladder_view_text.Text = Resources.bladder_transverse;
                mUsImageFull.label_bladder_view_text.Size = new Size(200, 50);
                // The label is placed relative to the gray bar's already set position. For a bar
                // at (910, 40), X = 910 - 160 = 750 and Y = 40 - 40 = 0.
                mUsImageFull.label_bladder_view_text.Location = new Point((int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_bladder_view_text.Width * 0.8), mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_bladder_view_text.Height * 0.8));
                mUsImageFull.label_bladder_view_text.Visible = false;

                mUsImageFull.label_EF_view_text.Font = new Font("微軟正黑體", 15, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
                mUsImageFull.label_EF_view_text.ForeColor = Color.LimeGreen;
                mUsImageFull.label_EF_view_text.Text = "Diastole";
                mUsImageFull.label_EF_view_text.Size = new Size(200, 50);
                // This uses the same size and position formula as the bladder label, so the two
                // labels occupy the same rectangle. Both start hidden.
                mUsImageFull.label_EF_view_text.Location = new Point((int)(mUsImageFull.pictureBox_graybar.Location.X - mUsImageFull.label_EF_view_text.Width * 0.8), mUsImageFull.pictureBox_graybar.Location.Y - (int)(mUsImageFull.label_EF_view_text.Height * 0.8));
                mUsImageFull.label_EF_view_text.Visible = false;
                #endregion

                mUsImageFull.pictureBox_object_bg.Location = new Point(0, 0);
                // The overlay is sized only here, after the widgets above have already read its
                // size. Widgets placed from the overlay's dimensions therefore used its size from
                // before this line.
                mUsImageFull.pictureBox_object_bg.Size = new Size(mUsImageFull.us_image_full.Width, mUsImageFull.us_image_full.Height);
                mUsImageFull.pictureBox_object_bg.SizeMode = PictureBoxSizeMode.Zoom;
                mUsImageFull.pictureBox_object_bg.BackColor = Color.Transparent;
                // The overlay is a child of the image box with a transparent back colour, so the
                // image shows through wherever nothing is drawn.
                mUsImageFull.us_image_full.Controls.Add(mUsImageFull.pictureBox_object_bg);
                mUsImageFull.pictureBox_object_bg.BringToFront();

                // In WinForms, the order of a Controls collection sets the z-order. Controls added
                // earlier are drawn above later ones where they overlap. Reordering these Add
                // calls changes which widget sits on top.
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_graybar);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_compressbar);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_BP);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_marker);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.label_max_blood_speed_positive);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.label_max_blood_speed_negative);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.label_max_blood_speed_unit);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.mBodymarkView);
                mUsImageFull.pictureBox_object_bg.Controls.Add(textBox_annotation);
                mUsImageFull.pictureBox_object_bg.Controls.Add(button_OK);
                mUsImageFull.pictureBox_object_bg.Controls.Add(button_Cancel);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_CineBufRightArrow);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_CineBufLeftArrow);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.txvVideoTag);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.BtnVideoCancel);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.BtnVideoConfirm);

                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_DualScrUnfold);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_DualScrCopy);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_DualScrUpload);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_DualScrImport);

                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.pictureBox_bladder_cancel);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.label_bladder_view_text);
                mUsImageFull.pictureBox_object_bg.Controls.Add(mUsImageFull.label_EF_view_text);

                // These handlers give the overlay the same five event handlers as the other
                // overlay branches.
                mUsImageFull.pictureBox_object_bg.MouseDown += new MouseEventHandler(pictureBox_object_bg_MouseDown);
                mUsImageFull.pictureBox_object_bg.MouseUp += new MouseEventHandler(pictureBox_object_bg_MouseUp);
                mUsImageFull.pictureBox_object_bg.MouseMove += new MouseEventHandler(pictureBox_object_bg_MouseMove);
                mUsImageFull.pictureBox_object_bg.MouseClick += new MouseEventHandler(pictureBox_object_bg_MouseClick);
                mUsImageFull.pictureBox_object_bg.Paint += new PaintEventHandler(pictureBox_object_bg_Paint);



                // The image box is added to this control only after it is fully populated.
                // Bringing it to the front keeps it above the designer's controls.
                Controls.Add(mUsImageFull.us_image_full);
                mUsImageFull.us_image_full.BringToFront();
            }
            // These handlers are attached in every mode. In modes with an overlay, they only get
            // input that falls outside the overlay.
            mUsImageFull.us_image_full.MouseDown += new MouseEventHandler(this.mUsImageFull_us_image_full_MouseDown);
            mUsImageFull.us_image_full.MouseUp += new MouseEventHandler(this.mUsImageFull_us_image_full_MouseUp);
            mUsImageFull.us_image_full.MouseMove += new MouseEventHandler(this.mUsImageFull_us_image_full_MouseMove);
            mUsImageFull.us_image_full.MouseClick += new MouseEventHandler(this.mUsImageFull_us_image_full_MouseClick);
            mUsImageFull.us_image_full.Paint += new PaintEventHandler(this.mUsImageFull_us_image_full_Paint);
            mUsImageFull.pictureBox_loading.SizeMode = PictureBoxSizeMode.Zoom;
            // This centring uses the loading box's size from before the next line sets it to 100
            // by 100. The centre point is therefore based on that earlier size, not the final one.
            mUsImageFull.pictureBox_loading.Location = new Point((Width - mUsImageFull.pictureBox_loading.Width) / 2, (Height - mUsImageFull.pictureBox_loading.Height) / 2);
            mUsImageFull.pictureBox_loading.Size = new Size(100, 100);
            mUsImageFull.pictureBox_loading.BackColor = Color.Transparent;

            // The loading indicator is a child of the image box in every mode. It starts hidden
            // and is brought to the front so it covers the image when shown.
            mUsImageFull.us_image_full.Controls.Add(mUsImageFull.pictureBox_loading);
            mUsImageFull.pictureBox_loading.BringToFront();
            mUsImageFull.pictureBox_loading.Visible = false;

            // This allocates a new array of nine elements, all zero, for every instance.
            matrixValues = new float[9];

            #region ColorInit
            // Entries 0 and 3 of colorMaps hold the same string, so index 3 here gives the same
            // colour as index 0. This list gets three colours, matching distanceMaxNum of 3.
            colors_measure.Add(ColorTranslator.FromHtml(colorMaps[3]));
            //green ok.
            colors_measure.Add(Color.Yellow);
            //Color following default(lighter purple).
            colors_measure.Add(Color.Magenta);

            // Three colours, matching ellipseMaxNum of 3. They are the same three as the distance
            // list.
            colors_ellipse.Add(ColorTranslator.FromHtml(colorMaps[3]));
            //green ok.
            colors_ellipse.Add(Color.Yellow);
            //Color following default(lighter purple).
            colors_ellipse.Add(Color.Magenta);

            // Three colours, matching arrowMaxNum of 3.
            colors_arrow.Add(ColorTranslator.FromHtml(colorMaps[3]));
            //green ok.
            colors_arrow.Add(Color.Yellow);
            //Color following default(lighter purple).
            colors_arrow.Add(Color.Magenta);

            // Only two colours, matching angleMaxNum of 2. Raising that limit without adding a
            // colour leaves the list shorter than the allowed number of views.
            colors_angle.Add(ColorTranslator.FromHtml(colorMaps[3]));
            //green ok.
            colors_angle.Add(Color.Yellow);


            // Unlike the other lists, the polygon lists take colorMaps entries 0 to 2 in order.
            // There are three colours for polygonMaxNum of 3.
            colors_polygon.Add(ColorTranslator.FromHtml(colorMaps[0]));
            //green ok.
            colors_polygon.Add(ColorTranslator.FromHtml(colorMaps[1]));
            //Color following default(lighter purple).
            colors_polygon.Add(ColorTranslator.FromHtml(colorMaps[2]));

            // Three colours, matching adjPolygonMaxNum of 3.
            colors_adjPolygon.Add(ColorTranslator.FromHtml(colorMaps[0]));
            //green ok.
            colors_adjPolygon.Add(ColorTranslator.FromHtml(colorMaps[1]));
            //Color following default(lighter purple).
            colors_adjPolygon.Add(ColorTranslator.FromHtml(colorMaps[2]));
            #endregion


            #region Bladder view
            // When a font family named in the Font constructor is not installed, the framework
            // substitutes its default family instead of throwing. The size is 20, in pixel units.
            textBladder = new Font("Text",
                           20, FontStyle.Regular,
                           GraphicsUnit.Pixel);
            textBladderBrush = new SolidBrush(
                         Color.Yellow);

            #endregion

            // Two colours, matching volumeLeftMaxNum of 2.
            colors_volumeLeft.Add(Color.Yellow);
            //green ok.
            colors_volumeLeft.Add(ColorTranslator.FromHtml("#84fc5d"));

            // Two colours, matching volumeRightMaxNum of 2.
            colors_volumeRight.Add(Color.Magenta);
            //green ok.
            colors_volumeRight.Add(Color.Green);


            // Four colours, matching mDistanceMaxNum of 4 and the four entries of textDistanceX.
            colors_mDistance.Add(ColorTranslator.FromHtml(colorMaps[3]));
            //green ok.
            colors_mDistance.Add(Color.Yellow);
            //lighter purple ok.
            colors_mDistance.Add(Color.Magenta);
            //Color following default(orange).
            colors_mDistance.Add(ColorTranslator.FromHtml("#ffa500"));



            // ROI and scan-line setup run for every mode except 6. This includes modes 2 and 3,
            // which have no overlay.
            if (usImgType != 6.ToString())
            {
                InitRoi();
                InitUsLine();
            }

            // This runs for all modes, after the colour lists and the bladder font and brush
            // exist.
            InitPWMeasure();

            // This is the last step. It runs for all modes, after every control and list above is
            // in place.
            InitMVentricleMeasure();
        }

        /// <summary>
        /// Passes the enum's underlying integer to the mode-number constructor. A FormToShow value
        /// therefore selects a branch only through its numeric value.
        /// </summary>
        public UsImageView(FormToShow formToShow) : this((int)formToShow)
        {
        }
    }
}
