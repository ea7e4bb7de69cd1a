/*
 * Builds a measurement-tool picker as a WinForms user control: a grid whose top row holds a
 * clear-all item, a General item and a PresetName item, and whose lower middle cell holds a
 * horizontally scrolling strip of 63 MeasureWindowItem controls. The constructor first runs
 * InitializeComponent, which creates and lays out every item. It then gives each item an icon
 * loaded from disk, a caption, and one Tag string set on both its picture box and its label. It
 * also subscribes each item's two click events to a pair of relay methods, which re-raise the Tag
 * through this view's own two events. A listener outside the control learns which item was
 * pressed, and whether the icon or the caption was hit, only through that Tag string and the event
 * that carried it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView.Measure_Window
{
    /// <summary>
    /// Holds no measurement logic of its own; it owns the item controls and turns their clicks into
    /// Tag strings. Every item field is public, so code holding an instance can reach any item and
    /// its picture box or label directly, for example to change its Visible flag.
    /// </summary>
    public class MeasureWindowView : UserControl
    {
        /// <summary>
        /// Designer container; nothing in this class assigns it, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Top-level grid of three percentage columns (11, about 48.2 and about 40.8) and two
        /// percentage rows (about 38.9 and 61.1). Row 0 holds outer_clear, General and PresetName
        /// from left to right; row 1 uses only its middle cell, for panel_measure.
        /// </summary>
        public TableLayoutPanel tableLayoutPanel_popup;
        /// <summary>
        /// Fills the middle cell of the grid's second row and is the parent of the strip of tool
        /// items, so it bounds the area in which that strip is seen.
        /// </summary>
        public Panel panel_measure;
        /// <summary>
        /// Single non-wrapping row (WrapContents false) with AutoScroll on, docked to the left of
        /// panel_measure. Items appear in the order they are added to its Controls, not by their
        /// designer Location values; each item takes 128 px across, its 120 px width plus a 4 px
        /// margin on both sides.
        /// </summary>
        public FlowLayoutPanel flowLayoutPanel_measure;
        /// <summary>
        /// First item of the strip. Its Tag is the same string as outer_clear's, so a listener
        /// receives identical input from either one and cannot tell them apart.
        /// </summary>
        public MeasureWindowItem measureViewItem_clear;
        /// <summary>
        /// Sits in the grid's top-right cell, outside the strip; it has no icon and shows the
        /// literal text PresetName rather than a Resources string.
        /// </summary>
        public MeasureWindowItem measureViewItem_PresetName;
        /// <summary>
        /// Top-middle cell of the grid, outside the strip; like PresetName it is text only, with
        /// the caption General.
        /// </summary>
        public MeasureWindowItem measureViewItem_General;
        /// <summary>
        /// First of the drawing tools at the head of the strip (ellipse, distance, arrow, mark,
        /// angle, polygon, trace); each of these loads its own icon file and takes a Resources
        /// caption.
        /// </summary>
        public MeasureWindowItem measureViewItem_ellipse;
        public MeasureWindowItem measureViewItem_distance;
        public MeasureWindowItem measureViewItem_arrow;
        public MeasureWindowItem measureViewItem_mark;
        public MeasureWindowItem measureViewItem_angle;
        public MeasureWindowItem measureViewItem_polygon;
        public MeasureWindowItem measureViewItem_trace;
        /// <summary>
        /// Its Tag is measureViewItem_volume but its caption comes from Resources.bladder_r;
        /// listeners see only the Tag, so the caption can change without changing what they
        /// receive.
        /// </summary>
        public MeasureWindowItem measureViewItem_volume;
        /// <summary>
        /// Starts a run of items, CCAStenosis through FOL, captioned from Resources. Their icons
        /// mostly reuse icon_distance_btn.png; only HipJoint, mMeasureTHR and ventricleMeasure load
        /// a different image.
        /// </summary>
        public MeasureWindowItem measureViewItem_CCAStenosis;
        public MeasureWindowItem measureViewItem_HipJoint;
        public MeasureWindowItem measureViewItem_mMeasureTHR;
        public MeasureWindowItem measureViewItem_mMeasure;
        public MeasureWindowItem measureViewItem_ventricleMeasure;
        public MeasureWindowItem measureViewItem_cardiacLVOT;
        public MeasureWindowItem measureViewItem_cardiacLAAORatio;
        public MeasureWindowItem measureViewItem_FOL;
        /// <summary>
        /// pwMeasureSTHR uses ic_measure_hr.png and Resources.pw_measure; the five after it (RPE,
        /// PI, VTI, EARatio, Vmax) all use the distance icon, and all but Vmax take fixed English
        /// captions instead of Resources strings.
        /// </summary>
        public MeasureWindowItem measureViewItem_pwMeasureSTHR;
        public MeasureWindowItem measureViewItem_pwMeasureRPE;
        public MeasureWindowItem measureViewItem_pwMeasurePI;
        public MeasureWindowItem measureViewItem_pwMeasureVTI;
        public MeasureWindowItem measureViewItem_pwMeasureEARatio;
        public MeasureWindowItem measureViewItem_pwMeasureVmax;
        /// <summary>
        /// Starts the items CRL, GS, AC, HC, FL, BPD and Q1 to Q4, captioned from the ob_ Resources
        /// strings; AC and HC load the ellipse icon, the rest the distance icon.
        /// </summary>
        public MeasureWindowItem measureViewItem_CRL;
        public MeasureWindowItem measureViewItem_GS;
        public MeasureWindowItem measureViewItem_AC;
        public MeasureWindowItem measureViewItem_HC;
        public MeasureWindowItem measureViewItem_FL;
        public MeasureWindowItem measureViewItem_BPD;
        public MeasureWindowItem measureViewItem_Q1;
        public MeasureWindowItem measureViewItem_Q2;
        public MeasureWindowItem measureViewItem_Q3;
        public MeasureWindowItem measureViewItem_Q4;
        /// <summary>
        /// Starts the Canine items. Their captions repeat those of the general items (ob_crl,
        /// ob_gs) or use ob_hd, ob_bd and ob_hd_bd, so on screen a Canine item can read the same as
        /// another item and only the Tag separates them.
        /// </summary>
        public MeasureWindowItem measureViewItem_OB_Canine_CRL;
        public MeasureWindowItem measureViewItem_OB_Canine_GS;
        public MeasureWindowItem measureViewItem_OB_Canine_HD;
        public MeasureWindowItem measureViewItem_OB_Canine_BD;
        public MeasureWindowItem measureViewItem_OB_CanineHDBD;
        /// <summary>
        /// Feline items share the ob_hd and ob_bd captions with the Canine HD and BD items; the Tag
        /// is the only difference a listener sees.
        /// </summary>
        public MeasureWindowItem measureViewItem_OB_Feline_HD;
        public MeasureWindowItem measureViewItem_OB_Feline_BD;
        /// <summary>
        /// Starts the run TCD through IT, each with its own ob_ caption and the distance icon.
        /// </summary>
        public MeasureWindowItem measureViewItem_OB_TCD;
        public MeasureWindowItem measureViewItem_OB_IOD;
        public MeasureWindowItem measureViewItem_OB_OOD;
        public MeasureWindowItem measureViewItem_OB_CM;
        public MeasureWindowItem measureViewItem_OB_TL;
        public MeasureWindowItem measureViewItem_OB_FIB;
        public MeasureWindowItem measureViewItem_OB_HL;
        public MeasureWindowItem measureViewItem_OB_RAD;
        public MeasureWindowItem measureViewItem_OB_UL;
        public MeasureWindowItem measureViewItem_OB_LVD;
        public MeasureWindowItem measureViewItem_OB_NF;
        public MeasureWindowItem measureViewItem_OB_AF_SDP;
        public MeasureWindowItem measureViewItem_OB_CxL;
        public MeasureWindowItem measureViewItem_OB_NT;
        public MeasureWindowItem measureViewItem_OB_IT;
        /// <summary>
        /// Starts the Bovine, Ovine, Porcine and Equine pairs. The BPD and CRL items of the first
        /// three reuse Resources.ob_bpd and Resources.ob_crl, the same captions as the general BPD
        /// and CRL items.
        /// </summary>
        public MeasureWindowItem measureViewItem_OB_Bovine_BPD;
        public MeasureWindowItem measureViewItem_OB_Bovine_CRL;
        public MeasureWindowItem measureViewItem_OB_Ovine_BPD;
        public MeasureWindowItem measureViewItem_OB_Ovine_CRL;
        public MeasureWindowItem measureViewItem_OB_Porcine_BPD;
        public MeasureWindowItem measureViewItem_OB_Porcine_CRL;
        public MeasureWindowItem measureViewItem_OB_Equine_CD;
        public MeasureWindowItem measureViewItem_OB_Equine_EOD;
        /// <summary>
        /// Clear item in the grid's top-left cell, outside the scrolling strip, so it stays in view
        /// however the strip is scrolled. It shares its icon, caption and Tag with
        /// measureViewItem_clear.
        /// </summary>
        public MeasureWindowItem measureViewItem_outer_clear;

        /// <summary>
        /// Signature for the icon click relay; the argument is the Tag string set on the clicked
        /// item's picture box.
        /// </summary>
        public delegate void MeasureWindowViewClickedHandler_byPictureBox(string Tag);
        /// <summary>
        /// Raised by MeasureWindowItem_byPictureBox_Click whenever an item's icon is clicked,
        /// carrying that item's Tag.
        /// </summary>
        public event MeasureWindowViewClickedHandler_byPictureBox eventMeasureWindowViewClickedHandler_byPictureBox;
        /// <summary>
        /// Same shape as the picture-box delegate; being a separate type and event lets a listener
        /// handle caption clicks on their own.
        /// </summary>
        public delegate void MeasureWindowViewClickedHandler_byLabel(string Tag);
        /// <summary>
        /// Raised by MeasureWindowItem_byLabel_Click whenever an item's caption is clicked. For a
        /// given item both events carry the same Tag, because the constructor sets identical
        /// strings on picture box and label.
        /// </summary>
        public event MeasureWindowViewClickedHandler_byLabel eventMeasureWindowViewClickedHandler_byLabel;

        /// <summary>
        /// Each item block follows the same steps: set the picture box's BackgroundImage, set the
        /// label's Text, set the same Tag on picture box and label, subscribe both item events to
        /// this view's relays, and set Visible. A new item needs these steps plus its creation and
        /// placement in InitializeComponent, or it shows without a caption or its clicks do not
        /// reach this view's events.
        /// </summary>
        public MeasureWindowView()
        {
            // Must come first: it creates every item and its child controls, and each later line
            // dereferences them.
            InitializeComponent();

            // Image.FromFile resolves the relative path against the process's current directory,
            // not the executable's folder, and throws FileNotFoundException if the file is
            // missing, which aborts construction of the whole view. Each call returns a separate
            // Image, so one icon file loaded for several items yields several bitmaps.
            measureViewItem_outer_clear.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\m_clearAll.png");
            // Caption comes from the generated Resources class, so it follows the current UI
            // culture.
            measureViewItem_outer_clear.label_measure_item.Text = Resources.clearAll;
            // The Tag is the only value a click passes out; changing a string here changes what
            // every listener receives.
            measureViewItem_outer_clear.pictureBox_measure_item.Tag = "measureViewItem_clear";
            measureViewItem_outer_clear.label_measure_item.Tag = "measureViewItem_clear";
            // += adds a handler, so subscribing a second time would make each click raise the view
            // event twice; the constructor runs this once per instance.
            measureViewItem_outer_clear.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_outer_clear.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            // Set explicitly; InitializeComponent does not set Visible on any item.
            measureViewItem_outer_clear.Visible = true;

            // No icon: the null BackgroundImage leaves General as a caption-only item.
            measureViewItem_General.pictureBox_measure_item.BackgroundImage = null;
            // Fixed text, not a Resources string, so it reads the same in every UI culture.
            measureViewItem_General.label_measure_item.Text = "General";
            measureViewItem_General.pictureBox_measure_item.Tag = "measureViewItem_General";
            measureViewItem_General.label_measure_item.Tag = "measureViewItem_General";
            measureViewItem_General.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_General.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_General.Visible = true;

            measureViewItem_PresetName.pictureBox_measure_item.BackgroundImage = null;
            // Also a literal caption, unlike the Resources captions of the strip items.
            measureViewItem_PresetName.label_measure_item.Text = "PresetName";
            measureViewItem_PresetName.pictureBox_measure_item.Tag = "measureViewItem_PresetName";
            measureViewItem_PresetName.label_measure_item.Tag = "measureViewItem_PresetName";
            measureViewItem_PresetName.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_PresetName.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_PresetName.Visible = true;

            // Same icon, caption and Tag as outer_clear; this copy sits at the head of the
            // scrolling strip.
            measureViewItem_clear.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\m_clearAll.png");
            measureViewItem_clear.label_measure_item.Text = Resources.clearAll;
            measureViewItem_clear.pictureBox_measure_item.Tag = "measureViewItem_clear";
            measureViewItem_clear.label_measure_item.Tag = "measureViewItem_clear";
            measureViewItem_clear.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_clear.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_clear.Visible = true;

            // icon_ellipse_btn.png is loaded again for the AC and HC items further on.
            measureViewItem_ellipse.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_ellipse_btn.png");
            measureViewItem_ellipse.label_measure_item.Text = Resources.ellipse;
            measureViewItem_ellipse.pictureBox_measure_item.Tag = "measureViewItem_ellipse";
            measureViewItem_ellipse.label_measure_item.Tag = "measureViewItem_ellipse";
            measureViewItem_ellipse.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_ellipse.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;

            // icon_distance_btn.png, first loaded here, is loaded again for many later items that
            // have no icon of their own; each load is a separate file read and a separate bitmap.
            measureViewItem_distance.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_distance.label_measure_item.Text = Resources.distance;
            measureViewItem_distance.pictureBox_measure_item.Tag = "measureViewItem_distance";
            measureViewItem_distance.label_measure_item.Tag = "measureViewItem_distance";
            measureViewItem_distance.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_distance.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_distance.Visible = true;

            measureViewItem_arrow.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_arrow_btn.png");
            measureViewItem_arrow.label_measure_item.Text = Resources.arrow;
            measureViewItem_arrow.pictureBox_measure_item.Tag = "measureViewItem_arrow";
            measureViewItem_arrow.label_measure_item.Tag = "measureViewItem_arrow";
            measureViewItem_arrow.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_arrow.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_arrow.Visible = true;

            measureViewItem_mark.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_mark_btn.png");
            measureViewItem_mark.label_measure_item.Text = Resources.mark;
            measureViewItem_mark.pictureBox_measure_item.Tag = "measureViewItem_mark";
            measureViewItem_mark.label_measure_item.Tag = "measureViewItem_mark";
            measureViewItem_mark.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_mark.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_mark.Visible = true;

            measureViewItem_angle.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_angle_btn.png");
            measureViewItem_angle.label_measure_item.Text = Resources.angle;
            measureViewItem_angle.pictureBox_measure_item.Tag = "measureViewItem_angle";
            measureViewItem_angle.label_measure_item.Tag = "measureViewItem_angle";
            measureViewItem_angle.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_angle.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_angle.Visible = true;

            measureViewItem_polygon.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_polygon_btn.png");
            measureViewItem_polygon.label_measure_item.Text = Resources.polygon;
            measureViewItem_polygon.pictureBox_measure_item.Tag = "measureViewItem_polygon";
            measureViewItem_polygon.label_measure_item.Tag = "measureViewItem_polygon";
            measureViewItem_polygon.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_polygon.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_polygon.Visible = true;

            measureViewItem_trace.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_trace_btn.png");
            measureViewItem_trace.label_measure_item.Text = Resources.trace;
            measureViewItem_trace.pictureBox_measure_item.Tag = "measureViewItem_trace";
            measureViewItem_trace.label_measure_item.Tag = "measureViewItem_trace";
            measureViewItem_trace.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_trace.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_trace.Visible = true;

            measureViewItem_volume.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_volume_btn.png");
            measureViewItem_volume.label_measure_item.Text = Resources.bladder_r;
            measureViewItem_volume.pictureBox_measure_item.Tag = "measureViewItem_volume";
            measureViewItem_volume.label_measure_item.Tag = "measureViewItem_volume";
            measureViewItem_volume.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_volume.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_volume.Visible = true;

            // Reuses the distance icon, so the caption from Resources.cca_stenosis_length is what
            // sets this item apart on screen.
            measureViewItem_CCAStenosis.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_CCAStenosis.label_measure_item.Text = Resources.cca_stenosis_length;
            measureViewItem_CCAStenosis.pictureBox_measure_item.Tag = "measureViewItem_CCAStenosis";
            measureViewItem_CCAStenosis.label_measure_item.Tag = "measureViewItem_CCAStenosis";
            measureViewItem_CCAStenosis.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_CCAStenosis.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_CCAStenosis.Visible = true;

            // icon_HipJoint.png is used by this item only.
            measureViewItem_HipJoint.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_HipJoint.png");
            measureViewItem_HipJoint.label_measure_item.Text = Resources.hip_joint_measure;
            measureViewItem_HipJoint.pictureBox_measure_item.Tag = "measureViewItem_HipJoint";
            measureViewItem_HipJoint.label_measure_item.Tag = "measureViewItem_HipJoint";
            measureViewItem_HipJoint.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_HipJoint.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_HipJoint.Visible = true;

            // ic_measure_hr.png is also loaded for pwMeasureSTHR.
            measureViewItem_mMeasureTHR.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\ic_measure_hr.png");
            measureViewItem_mMeasureTHR.label_measure_item.Text = Resources.m_measure_t_hr;
            measureViewItem_mMeasureTHR.pictureBox_measure_item.Tag = "measureViewItem_mMeasureTHR";
            measureViewItem_mMeasureTHR.label_measure_item.Tag = "measureViewItem_mMeasureTHR";
            measureViewItem_mMeasureTHR.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_mMeasureTHR.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_mMeasureTHR.Visible = true;

            measureViewItem_mMeasure.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_mMeasure.label_measure_item.Text = Resources.m_measure;
            measureViewItem_mMeasure.pictureBox_measure_item.Tag = "measureViewItem_mMeasure";
            measureViewItem_mMeasure.label_measure_item.Tag = "measureViewItem_mMeasure";
            measureViewItem_mMeasure.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_mMeasure.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_mMeasure.Visible = true;

            // The only item that loads icon_distance_vertical_btn.png.
            measureViewItem_ventricleMeasure.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_vertical_btn.png");
            measureViewItem_ventricleMeasure.label_measure_item.Text = Resources.m_ventricle_measure;
            measureViewItem_ventricleMeasure.pictureBox_measure_item.Tag = "measureViewItem_ventricleMeasure";
            measureViewItem_ventricleMeasure.label_measure_item.Tag = "measureViewItem_ventricleMeasure";
            measureViewItem_ventricleMeasure.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_ventricleMeasure.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_ventricleMeasure.Visible = true;

            // LVOT, LA/AO ratio and FOL all reuse the distance icon and differ on screen only by
            // their Resources captions.
            measureViewItem_cardiacLVOT.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_cardiacLVOT.label_measure_item.Text = Resources.cardiac_lvot;
            measureViewItem_cardiacLVOT.pictureBox_measure_item.Tag = "measureViewItem_cardiacLVOT";
            measureViewItem_cardiacLVOT.label_measure_item.Tag = "measureViewItem_cardiacLVOT";
            measureViewItem_cardiacLVOT.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_cardiacLVOT.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_cardiacLVOT.Visible = true;

            measureViewItem_cardiacLAAORatio.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_cardiacLAAORatio.label_measure_item.Text = Resources.cardiac_la_ao_ratio;
            measureViewItem_cardiacLAAORatio.pictureBox_measure_item.Tag = "measureViewItem_cardiacLAAORatio";
            measureViewItem_cardiacLAAORatio.label_measure_item.Tag = "measureViewItem_cardiacLAAORatio";
            measureViewItem_cardiacLAAORatio.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_cardiacLAAORatio.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_cardiacLAAORatio.Visible = true;

            measureViewItem_FOL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_FOL.label_measure_item.Text = Resources.pelvis_gyn_fol;
            measureViewItem_FOL.pictureBox_measure_item.Tag = "measureViewItem_FOL";
            measureViewItem_FOL.label_measure_item.Tag = "measureViewItem_FOL";
            measureViewItem_FOL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_FOL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_FOL.Visible = true;

            // Caption is Resources.pw_measure while the Tag names pwMeasureSTHR; listeners get the
            // Tag, never the caption.
            measureViewItem_pwMeasureSTHR.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\ic_measure_hr.png");
            measureViewItem_pwMeasureSTHR.label_measure_item.Text = Resources.pw_measure;
            measureViewItem_pwMeasureSTHR.pictureBox_measure_item.Tag = "measureViewItem_pwMeasureSTHR";
            measureViewItem_pwMeasureSTHR.label_measure_item.Tag = "measureViewItem_pwMeasureSTHR";
            measureViewItem_pwMeasureSTHR.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_pwMeasureSTHR.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_pwMeasureSTHR.Visible = true;

            measureViewItem_pwMeasureRPE.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            // An interpolated string with no placeholders is a plain constant, so RI,S/D appears
            // exactly as written in every UI culture.
            measureViewItem_pwMeasureRPE.label_measure_item.Text = $"RI,S/D";
            measureViewItem_pwMeasureRPE.pictureBox_measure_item.Tag = "measureViewItem_pwMeasureRPE";
            measureViewItem_pwMeasureRPE.label_measure_item.Tag = "measureViewItem_pwMeasureRPE";
            measureViewItem_pwMeasureRPE.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_pwMeasureRPE.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_pwMeasureRPE.Visible = true;

            measureViewItem_pwMeasurePI.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            // Literal caption PI, fixed in the same way.
            measureViewItem_pwMeasurePI.label_measure_item.Text = $"PI";
            measureViewItem_pwMeasurePI.pictureBox_measure_item.Tag = "measureViewItem_pwMeasurePI";
            measureViewItem_pwMeasurePI.label_measure_item.Tag = "measureViewItem_pwMeasurePI";
            measureViewItem_pwMeasurePI.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_pwMeasurePI.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_pwMeasurePI.Visible = true;

            measureViewItem_pwMeasureVTI.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_pwMeasureVTI.label_measure_item.Text = $"VTI";
            measureViewItem_pwMeasureVTI.pictureBox_measure_item.Tag = "measureViewItem_pwMeasureVTI";
            measureViewItem_pwMeasureVTI.label_measure_item.Tag = "measureViewItem_pwMeasureVTI";
            measureViewItem_pwMeasureVTI.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_pwMeasureVTI.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_pwMeasureVTI.Visible = true;

            measureViewItem_pwMeasureEARatio.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            // E/A Ratio is likewise a fixed string rather than a Resources entry.
            measureViewItem_pwMeasureEARatio.label_measure_item.Text = $"E/A Ratio";
            measureViewItem_pwMeasureEARatio.pictureBox_measure_item.Tag = "measureViewItem_pwMeasureEARatio";
            measureViewItem_pwMeasureEARatio.label_measure_item.Tag = "measureViewItem_pwMeasureEARatio";
            measureViewItem_pwMeasureEARatio.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_pwMeasureEARatio.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_pwMeasureEARatio.Visible = true;

            measureViewItem_pwMeasureVmax.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            // Back to a Resources caption after the four literal ones.
            measureViewItem_pwMeasureVmax.label_measure_item.Text = Resources.pw_vmax;
            measureViewItem_pwMeasureVmax.pictureBox_measure_item.Tag = "measureViewItem_pwMeasureVmax";
            measureViewItem_pwMeasureVmax.label_measure_item.Tag = "measureViewItem_pwMeasureVmax";
            measureViewItem_pwMeasureVmax.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_pwMeasureVmax.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_pwMeasureVmax.Visible = true;

            // Resources.ob_crl is reused by the Canine, Bovine, Ovine and Porcine CRL items, so
            // five items show this caption and differ only by Tag.
            measureViewItem_CRL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_CRL.label_measure_item.Text = Resources.ob_crl;
            measureViewItem_CRL.pictureBox_measure_item.Tag = "measureViewItem_CRL";
            measureViewItem_CRL.label_measure_item.Tag = "measureViewItem_CRL";
            measureViewItem_CRL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_CRL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_CRL.Visible = true;

            // Resources.ob_gs is shared with measureViewItem_OB_Canine_GS.
            measureViewItem_GS.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_GS.label_measure_item.Text = Resources.ob_gs;
            measureViewItem_GS.pictureBox_measure_item.Tag = "measureViewItem_GS";
            measureViewItem_GS.label_measure_item.Tag = "measureViewItem_GS";
            measureViewItem_GS.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_GS.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_GS.Visible = true;

            // AC and HC take the ellipse icon rather than the distance icon used by their
            // neighbours.
            measureViewItem_AC.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_ellipse_btn.png");
            measureViewItem_AC.label_measure_item.Text = Resources.ob_ac;
            measureViewItem_AC.pictureBox_measure_item.Tag = "measureViewItem_AC";
            measureViewItem_AC.label_measure_item.Tag = "measureViewItem_AC";
            measureViewItem_AC.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_AC.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_AC.Visible = true;

            measureViewItem_HC.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_ellipse_btn.png");
            measureViewItem_HC.label_measure_item.Text = Resources.ob_hc;
            measureViewItem_HC.pictureBox_measure_item.Tag = "measureViewItem_HC";
            measureViewItem_HC.label_measure_item.Tag = "measureViewItem_HC";
            measureViewItem_HC.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_HC.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_HC.Visible = true;

            measureViewItem_FL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_FL.label_measure_item.Text = Resources.ob_fl;
            measureViewItem_FL.pictureBox_measure_item.Tag = "measureViewItem_FL";
            measureViewItem_FL.label_measure_item.Tag = "measureViewItem_FL";
            measureViewItem_FL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_FL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_FL.Visible = true;

            // Resources.ob_bpd appears again on the Bovine, Ovine and Porcine BPD items.
            measureViewItem_BPD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_BPD.label_measure_item.Text = Resources.ob_bpd;
            measureViewItem_BPD.pictureBox_measure_item.Tag = "measureViewItem_BPD";
            measureViewItem_BPD.label_measure_item.Tag = "measureViewItem_BPD";
            measureViewItem_BPD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_BPD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_BPD.Visible = true;

            // Q1 to Q4 each get their own Resources caption but the same distance icon.
            measureViewItem_Q1.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_Q1.label_measure_item.Text = Resources.ob_q1;
            measureViewItem_Q1.pictureBox_measure_item.Tag = "measureViewItem_Q1";
            measureViewItem_Q1.label_measure_item.Tag = "measureViewItem_Q1";
            measureViewItem_Q1.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_Q1.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_Q1.Visible = true;

            measureViewItem_Q2.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_Q2.label_measure_item.Text = Resources.ob_q2;
            measureViewItem_Q2.pictureBox_measure_item.Tag = "measureViewItem_Q2";
            measureViewItem_Q2.label_measure_item.Tag = "measureViewItem_Q2";
            measureViewItem_Q2.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_Q2.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_Q2.Visible = true;

            measureViewItem_Q3.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_Q3.label_measure_item.Text = Resources.ob_q3;
            measureViewItem_Q3.pictureBox_measure_item.Tag = "measureViewItem_Q3";
            measureViewItem_Q3.label_measure_item.Tag = "measureViewItem_Q3";
            measureViewItem_Q3.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_Q3.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_Q3.Visible = true;

            measureViewItem_Q4.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_Q4.label_measure_item.Text = Resources.ob_q4;
            measureViewItem_Q4.pictureBox_measure_item.Tag = "measureViewItem_Q4";
            measureViewItem_Q4.label_measure_item.Tag = "measureViewItem_Q4";
            measureViewItem_Q4.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_Q4.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_Q4.Visible = true;

            // Same caption as measureViewItem_CRL; only the Tag measureViewItem_OB_Canine_CRL
            // tells a listener which was clicked. In the strip this item comes after Canine GS,
            // because InitializeComponent adds GS first, whatever the order of setup here.
            measureViewItem_OB_Canine_CRL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Canine_CRL.label_measure_item.Text = Resources.ob_crl;
            measureViewItem_OB_Canine_CRL.pictureBox_measure_item.Tag = "measureViewItem_OB_Canine_CRL";
            measureViewItem_OB_Canine_CRL.label_measure_item.Tag = "measureViewItem_OB_Canine_CRL";
            measureViewItem_OB_Canine_CRL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Canine_CRL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Canine_CRL.Visible = true;

            measureViewItem_OB_Canine_GS.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Canine_GS.label_measure_item.Text = Resources.ob_gs;
            measureViewItem_OB_Canine_GS.pictureBox_measure_item.Tag = "measureViewItem_OB_Canine_GS";
            measureViewItem_OB_Canine_GS.label_measure_item.Tag = "measureViewItem_OB_Canine_GS";
            measureViewItem_OB_Canine_GS.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Canine_GS.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Canine_GS.Visible = true;

            measureViewItem_OB_Canine_HD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Canine_HD.label_measure_item.Text = Resources.ob_hd;
            measureViewItem_OB_Canine_HD.pictureBox_measure_item.Tag = "measureViewItem_OB_Canine_HD";
            measureViewItem_OB_Canine_HD.label_measure_item.Tag = "measureViewItem_OB_Canine_HD";
            measureViewItem_OB_Canine_HD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Canine_HD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Canine_HD.Visible = true;

            measureViewItem_OB_Canine_BD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Canine_BD.label_measure_item.Text = Resources.ob_bd;
            measureViewItem_OB_Canine_BD.pictureBox_measure_item.Tag = "measureViewItem_OB_Canine_BD";
            measureViewItem_OB_Canine_BD.label_measure_item.Tag = "measureViewItem_OB_Canine_BD";
            measureViewItem_OB_Canine_BD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Canine_BD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Canine_BD.Visible = true;

            // Resources.ob_hd_bd is used by this item only.
            measureViewItem_OB_CanineHDBD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_CanineHDBD.label_measure_item.Text = Resources.ob_hd_bd;
            measureViewItem_OB_CanineHDBD.pictureBox_measure_item.Tag = "measureViewItem_OB_CanineHDBD";
            measureViewItem_OB_CanineHDBD.label_measure_item.Tag = "measureViewItem_OB_CanineHDBD";
            measureViewItem_OB_CanineHDBD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_CanineHDBD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_CanineHDBD.Visible = true;

            // Shares Resources.ob_hd with the Canine HD item.
            measureViewItem_OB_Feline_HD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Feline_HD.label_measure_item.Text = Resources.ob_hd;
            measureViewItem_OB_Feline_HD.pictureBox_measure_item.Tag = "measureViewItem_OB_Feline_HD";
            measureViewItem_OB_Feline_HD.label_measure_item.Tag = "measureViewItem_OB_Feline_HD";
            measureViewItem_OB_Feline_HD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Feline_HD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Feline_HD.Visible = true;

            measureViewItem_OB_Feline_BD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Feline_BD.label_measure_item.Text = Resources.ob_bd;
            measureViewItem_OB_Feline_BD.pictureBox_measure_item.Tag = "measureViewItem_OB_Feline_BD";
            measureViewItem_OB_Feline_BD.label_measure_item.Tag = "measureViewItem_OB_Feline_BD";
            measureViewItem_OB_Feline_BD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Feline_BD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Feline_BD.Visible = true;

            // TCD through IT each have a distinct ob_ caption, all paired with the distance icon.
            measureViewItem_OB_TCD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_TCD.label_measure_item.Text = Resources.ob_tcd;
            measureViewItem_OB_TCD.pictureBox_measure_item.Tag = "measureViewItem_OB_TCD";
            measureViewItem_OB_TCD.label_measure_item.Tag = "measureViewItem_OB_TCD";
            measureViewItem_OB_TCD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_TCD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_TCD.Visible = true;

            measureViewItem_OB_IOD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_IOD.label_measure_item.Text = Resources.ob_iod;
            measureViewItem_OB_IOD.pictureBox_measure_item.Tag = "measureViewItem_OB_IOD";
            measureViewItem_OB_IOD.label_measure_item.Tag = "measureViewItem_OB_IOD";
            measureViewItem_OB_IOD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_IOD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_IOD.Visible = true;

            measureViewItem_OB_OOD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_OOD.label_measure_item.Text = Resources.ob_ood;
            measureViewItem_OB_OOD.pictureBox_measure_item.Tag = "measureViewItem_OB_OOD";
            measureViewItem_OB_OOD.label_measure_item.Tag = "measureViewItem_OB_OOD";
            measureViewItem_OB_OOD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_OOD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_OOD.Visible = true;

            measureViewItem_OB_CM.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_CM.label_measure_item.Text = Resources.ob_cm;
            measureViewItem_OB_CM.pictureBox_measure_item.Tag = "measureViewItem_OB_CM";
            measureViewItem_OB_CM.label_measure_item.Tag = "measureViewItem_OB_CM";
            measureViewItem_OB_CM.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_CM.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_CM.Visible = true;

            measureViewItem_OB_TL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_TL.label_measure_item.Text = Resources.ob_tl;
            measureViewItem_OB_TL.pictureBox_measure_item.Tag = "measureViewItem_OB_TL";
            measureViewItem_OB_TL.label_measure_item.Tag = "measureViewItem_OB_TL";
            measureViewItem_OB_TL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_TL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_TL.Visible = true;

            measureViewItem_OB_FIB.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_FIB.label_measure_item.Text = Resources.ob_fib;
            measureViewItem_OB_FIB.pictureBox_measure_item.Tag = "measureViewItem_OB_FIB";
            measureViewItem_OB_FIB.label_measure_item.Tag = "measureViewItem_OB_FIB";
            measureViewItem_OB_FIB.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_FIB.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_FIB.Visible = true;

            measureViewItem_OB_HL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_HL.label_measure_item.Text = Resources.ob_hl;
            measureViewItem_OB_HL.pictureBox_measure_item.Tag = "measureViewItem_OB_HL";
            measureViewItem_OB_HL.label_measure_item.Tag = "measureViewItem_OB_HL";
            measureViewItem_OB_HL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_HL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_HL.Visible = true;

            measureViewItem_OB_RAD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_RAD.label_measure_item.Text = Resources.ob_rad;
            measureViewItem_OB_RAD.pictureBox_measure_item.Tag = "measureViewItem_OB_RAD";
            measureViewItem_OB_RAD.label_measure_item.Tag = "measureViewItem_OB_RAD";
            measureViewItem_OB_RAD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_RAD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_RAD.Visible = true;

            measureViewItem_OB_UL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_UL.label_measure_item.Text = Resources.ob_ul;
            measureViewItem_OB_UL.pictureBox_measure_item.Tag = "measureViewItem_OB_UL";
            measureViewItem_OB_UL.label_measure_item.Tag = "measureViewItem_OB_UL";
            measureViewItem_OB_UL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_UL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_UL.Visible = true;

            measureViewItem_OB_LVD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_LVD.label_measure_item.Text = Resources.ob_lvd;
            measureViewItem_OB_LVD.pictureBox_measure_item.Tag = "measureViewItem_OB_LVD";
            measureViewItem_OB_LVD.label_measure_item.Tag = "measureViewItem_OB_LVD";
            measureViewItem_OB_LVD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_LVD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_LVD.Visible = true;

            measureViewItem_OB_NF.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_NF.label_measure_item.Text = Resources.ob_nf;
            measureViewItem_OB_NF.pictureBox_measure_item.Tag = "measureViewItem_OB_NF";
            measureViewItem_OB_NF.label_measure_item.Tag = "measureViewItem_OB_NF";
            measureViewItem_OB_NF.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_NF.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_NF.Visible = true;

            measureViewItem_OB_AF_SDP.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_AF_SDP.label_measure_item.Text = Resources.ob_af_sdp;
            measureViewItem_OB_AF_SDP.pictureBox_measure_item.Tag = "measureViewItem_OB_AF_SDP";
            measureViewItem_OB_AF_SDP.label_measure_item.Tag = "measureViewItem_OB_AF_SDP";
            measureViewItem_OB_AF_SDP.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_AF_SDP.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_AF_SDP.Visible = true;

            measureViewItem_OB_CxL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_CxL.label_measure_item.Text = Resources.ob_cxl;
            measureViewItem_OB_CxL.pictureBox_measure_item.Tag = "measureViewItem_OB_CxL";
            measureViewItem_OB_CxL.label_measure_item.Tag = "measureViewItem_OB_CxL";
            measureViewItem_OB_CxL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_CxL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_CxL.Visible = true;

            measureViewItem_OB_NT.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_NT.label_measure_item.Text = Resources.ob_nt;
            measureViewItem_OB_NT.pictureBox_measure_item.Tag = "measureViewItem_OB_NT";
            measureViewItem_OB_NT.label_measure_item.Tag = "measureViewItem_OB_NT";
            measureViewItem_OB_NT.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_NT.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_NT.Visible = true;

            measureViewItem_OB_IT.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_IT.label_measure_item.Text = Resources.ob_it;
            measureViewItem_OB_IT.pictureBox_measure_item.Tag = "measureViewItem_OB_IT";
            measureViewItem_OB_IT.label_measure_item.Tag = "measureViewItem_OB_IT";
            measureViewItem_OB_IT.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_IT.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_IT.Visible = true;

            // Bovine, Ovine and Porcine each have a BPD and a CRL item built from the same two
            // captions; the species name appears only in the Tag.
            measureViewItem_OB_Bovine_BPD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Bovine_BPD.label_measure_item.Text = Resources.ob_bpd;
            measureViewItem_OB_Bovine_BPD.pictureBox_measure_item.Tag = "measureViewItem_OB_Bovine_BPD";
            measureViewItem_OB_Bovine_BPD.label_measure_item.Tag = "measureViewItem_OB_Bovine_BPD";
            measureViewItem_OB_Bovine_BPD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Bovine_BPD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Bovine_BPD.Visible = true;

            measureViewItem_OB_Bovine_CRL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Bovine_CRL.label_measure_item.Text = Resources.ob_crl;
            measureViewItem_OB_Bovine_CRL.pictureBox_measure_item.Tag = "measureViewItem_OB_Bovine_CRL";
            measureViewItem_OB_Bovine_CRL.label_measure_item.Tag = "measureViewItem_OB_Bovine_CRL";
            measureViewItem_OB_Bovine_CRL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Bovine_CRL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Bovine_CRL.Visible = true;

            measureViewItem_OB_Ovine_BPD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Ovine_BPD.label_measure_item.Text = Resources.ob_bpd;
            measureViewItem_OB_Ovine_BPD.pictureBox_measure_item.Tag = "measureViewItem_OB_Ovine_BPD";
            measureViewItem_OB_Ovine_BPD.label_measure_item.Tag = "measureViewItem_OB_Ovine_BPD";
            measureViewItem_OB_Ovine_BPD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Ovine_BPD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Ovine_BPD.Visible = true;

            measureViewItem_OB_Ovine_CRL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Ovine_CRL.label_measure_item.Text = Resources.ob_crl;
            measureViewItem_OB_Ovine_CRL.pictureBox_measure_item.Tag = "measureViewItem_OB_Ovine_CRL";
            measureViewItem_OB_Ovine_CRL.label_measure_item.Tag = "measureViewItem_OB_Ovine_CRL";
            measureViewItem_OB_Ovine_CRL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Ovine_CRL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Ovine_CRL.Visible = true;

            measureViewItem_OB_Porcine_BPD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Porcine_BPD.label_measure_item.Text = Resources.ob_bpd;
            measureViewItem_OB_Porcine_BPD.pictureBox_measure_item.Tag = "measureViewItem_OB_Porcine_BPD";
            measureViewItem_OB_Porcine_BPD.label_measure_item.Tag = "measureViewItem_OB_Porcine_BPD";
            measureViewItem_OB_Porcine_BPD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Porcine_BPD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Porcine_BPD.Visible = true;

            measureViewItem_OB_Porcine_CRL.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Porcine_CRL.label_measure_item.Text = Resources.ob_crl;
            measureViewItem_OB_Porcine_CRL.pictureBox_measure_item.Tag = "measureViewItem_OB_Porcine_CRL";
            measureViewItem_OB_Porcine_CRL.label_measure_item.Tag = "measureViewItem_OB_Porcine_CRL";
            measureViewItem_OB_Porcine_CRL.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Porcine_CRL.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Porcine_CRL.Visible = true;

            // The Equine items use captions, ob_cd and ob_eod, that no other item uses.
            measureViewItem_OB_Equine_CD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Equine_CD.label_measure_item.Text = Resources.ob_cd;
            measureViewItem_OB_Equine_CD.pictureBox_measure_item.Tag = "measureViewItem_OB_Equine_CD";
            measureViewItem_OB_Equine_CD.label_measure_item.Tag = "measureViewItem_OB_Equine_CD";
            measureViewItem_OB_Equine_CD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Equine_CD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Equine_CD.Visible = true;

            // Last item set up; it is also the last one added to the strip in InitializeComponent,
            // so it shows at the far end.
            measureViewItem_OB_Equine_EOD.pictureBox_measure_item.BackgroundImage = Image.FromFile(".\\Resource\\FreezeLeft\\Measure\\icon_distance_btn.png");
            measureViewItem_OB_Equine_EOD.label_measure_item.Text = Resources.ob_eod;
            measureViewItem_OB_Equine_EOD.pictureBox_measure_item.Tag = "measureViewItem_OB_Equine_EOD";
            measureViewItem_OB_Equine_EOD.label_measure_item.Tag = "measureViewItem_OB_Equine_EOD";
            measureViewItem_OB_Equine_EOD.eventMeasureWindowItemClickedHandler_byPictureBox += MeasureWindowItem_byPictureBox_Click;
            measureViewItem_OB_Equine_EOD.eventMeasureWindowItemClickedHandler_byLabel += MeasureWindowItem_byLabel_Click;
            measureViewItem_OB_Equine_EOD.Visible = true;


        }

        /// <summary>
        /// Receives an item's icon click and passes the Tag through unchanged. The event is invoked
        /// directly, so a handler must be attached to
        /// eventMeasureWindowViewClickedHandler_byPictureBox before any icon can be clicked; with
        /// none, the call throws NullReferenceException.
        /// </summary>
        public void MeasureWindowItem_byPictureBox_Click(string Tag)
        {
            // The call is synchronous, so any exception from a listener propagates back into the
            // item's own click handling.
            eventMeasureWindowViewClickedHandler_byPictureBox(Tag);
        }
        /// <summary>
        /// Caption counterpart of the icon relay, with the same precondition:
        /// eventMeasureWindowViewClickedHandler_byLabel needs a handler before any caption is
        /// clicked.
        /// </summary>
        public void MeasureWindowItem_byLabel_Click(string Tag)
        {
            // Handlers run synchronously, in the order they were subscribed.
            eventMeasureWindowViewClickedHandler_byLabel(Tag);
        }
        /// <summary>
        /// Sets only this control's outer size. The inner grid keeps its designer size of 1141 by
        /// 317 and its default top-left anchoring, so growing the view adds empty space around it
        /// and shrinking it clips the grid.
        /// </summary>
        public void SetSize(int width, int height)
        {
            // Assigning Size raises the usual resize and layout events for this control.
            Size = new Size(width, height);

        }

        /// <summary>
        /// Standard designer dispose pattern: owned components are released only when disposing is
        /// true, and the base call releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, where other managed objects must
            // not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the control's window handle and children
            // are released either way.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then sets their properties between SuspendLayout and
        /// ResumeLayout(false), so no layout pass runs until all are set. Location values given to
        /// strip items are overridden by the FlowLayoutPanel, which places them in Controls.Add
        /// order, so items that share identical coordinates here do not overlap. The flow panel is
        /// 4923 px wide and docked left inside panel_measure. outer_clear, General and PresetName
        /// are centred in their cells through AnchorStyles.None. AutoScaleMode is None, so sizes
        /// are not rescaled for DPI or font.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel_popup = new TableLayoutPanel();
            this.panel_measure = new Panel();
            this.flowLayoutPanel_measure = new FlowLayoutPanel();
            this.measureViewItem_outer_clear = new MeasureWindowItem();
            this.measureViewItem_clear = new MeasureWindowItem();
            this.measureViewItem_ellipse = new MeasureWindowItem();
            this.measureViewItem_distance = new MeasureWindowItem();
            this.measureViewItem_arrow = new MeasureWindowItem();
            this.measureViewItem_mark = new MeasureWindowItem();
            this.measureViewItem_angle = new MeasureWindowItem();
            this.measureViewItem_polygon = new MeasureWindowItem();
            this.measureViewItem_trace = new MeasureWindowItem();
            this.measureViewItem_volume = new MeasureWindowItem();
            this.measureViewItem_CCAStenosis = new MeasureWindowItem();
            this.measureViewItem_HipJoint = new MeasureWindowItem();
            this.measureViewItem_mMeasureTHR = new MeasureWindowItem();
            this.measureViewItem_mMeasure = new MeasureWindowItem();
            this.measureViewItem_ventricleMeasure = new MeasureWindowItem();
            this.measureViewItem_cardiacLVOT = new MeasureWindowItem();
            this.measureViewItem_cardiacLAAORatio = new MeasureWindowItem();
            this.measureViewItem_FOL = new MeasureWindowItem();
            this.measureViewItem_pwMeasureSTHR = new MeasureWindowItem();
            this.measureViewItem_pwMeasureRPE = new MeasureWindowItem();
            this.measureViewItem_pwMeasurePI = new MeasureWindowItem();
            this.measureViewItem_pwMeasureVTI = new MeasureWindowItem();
            this.measureViewItem_pwMeasureEARatio = new MeasureWindowItem();
            this.measureViewItem_pwMeasureVmax = new MeasureWindowItem();
            this.measureViewItem_CRL = new MeasureWindowItem();
            this.measureViewItem_GS = new MeasureWindowItem();
            this.measureViewItem_AC = new MeasureWindowItem();
            this.measureViewItem_HC = new MeasureWindowItem();
            this.measureViewItem_FL = new MeasureWindowItem();
            this.measureViewItem_BPD = new MeasureWindowItem();
            this.measureViewItem_Q1 = new MeasureWindowItem();
            this.measureViewItem_Q2 = new MeasureWindowItem();
            this.measureViewItem_Q3 = new MeasureWindowItem();
            this.measureViewItem_Q4 = new MeasureWindowItem();
            this.measureViewItem_OB_Canine_CRL = new MeasureWindowItem();
            this.measureViewItem_OB_Canine_GS = new MeasureWindowItem();
            this.measureViewItem_OB_Canine_HD = new MeasureWindowItem();
            this.measureViewItem_OB_Canine_BD = new MeasureWindowItem();
            this.measureViewItem_OB_CanineHDBD = new MeasureWindowItem();
            this.measureViewItem_OB_Feline_HD = new MeasureWindowItem();
            this.measureViewItem_OB_Feline_BD = new MeasureWindowItem();
            this.measureViewItem_OB_TCD = new MeasureWindowItem();
            this.measureViewItem_OB_IOD = new MeasureWindowItem();
            this.measureViewItem_OB_OOD = new MeasureWindowItem();
            this.measureViewItem_OB_CM = new MeasureWindowItem();
            this.measureViewItem_OB_TL = new MeasureWindowItem();
            this.measureViewItem_OB_FIB = new MeasureWindowItem();
            this.measureViewItem_OB_HL = new MeasureWindowItem();
            this.measureViewItem_OB_RAD = new MeasureWindowItem();
            this.measureViewItem_OB_UL = new MeasureWindowItem();
            this.measureViewItem_OB_LVD = new MeasureWindowItem();
            this.measureViewItem_OB_NF = new MeasureWindowItem();
            this.measureViewItem_OB_AF_SDP = new MeasureWindowItem();
            this.measureViewItem_OB_CxL = new MeasureWindowItem();
            this.measureViewItem_OB_NT = new MeasureWindowItem();
            this.measureViewItem_OB_IT = new MeasureWindowItem();
            this.measureViewItem_OB_Bovine_BPD = new MeasureWindowItem();
            this.measureViewItem_OB_Bovine_CRL = new MeasureWindowItem();
            this.measureViewItem_OB_Ovine_BPD = new MeasureWindowItem();
            this.measureViewItem_OB_Ovine_CRL = new MeasureWindowItem();
            this.measureViewItem_OB_Porcine_BPD = new MeasureWindowItem();
            this.measureViewItem_OB_Porcine_CRL = new MeasureWindowItem();
            this.measureViewItem_OB_Equine_CD = new MeasureWindowItem();
            this.measureViewItem_OB_Equine_EOD = new MeasureWindowItem();
            this.measureViewItem_PresetName = new MeasureWindowItem();
            this.measureViewItem_General = new MeasureWindowItem();
            this.tableLayoutPanel_popup.SuspendLayout();
            this.panel_measure.SuspendLayout();
            this.flowLayoutPanel_measure.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel_popup
            //
            this.tableLayoutPanel_popup.ColumnCount = 3;
            this.tableLayoutPanel_popup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11F));
            this.tableLayoutPanel_popup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 48.20333F));
            this.tableLayoutPanel_popup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40.84137F));
            this.tableLayoutPanel_popup.Controls.Add(this.measureViewItem_outer_clear, 0, 0);
            this.tableLayoutPanel_popup.Controls.Add(this.panel_measure, 1, 1);
            this.tableLayoutPanel_popup.Controls.Add(this.measureViewItem_PresetName, 2, 0);
            this.tableLayoutPanel_popup.Controls.Add(this.measureViewItem_General, 1, 0);
            this.tableLayoutPanel_popup.Location = new Point(0, 0);
            this.tableLayoutPanel_popup.Name = "tableLayoutPanel_popup";
            this.tableLayoutPanel_popup.RowCount = 2;
            this.tableLayoutPanel_popup.RowStyles.Add(new RowStyle(SizeType.Percent, 38.90339F));
            this.tableLayoutPanel_popup.RowStyles.Add(new RowStyle(SizeType.Percent, 61.09661F));
            this.tableLayoutPanel_popup.Size = new Size(1141, 317);
            this.tableLayoutPanel_popup.TabIndex = 2;
            //
            // panel_measure
            //
            this.panel_measure.Controls.Add(this.flowLayoutPanel_measure);
            this.panel_measure.Dock = DockStyle.Fill;
            this.panel_measure.Location = new Point(128, 126);
            this.panel_measure.Name = "panel_measure";
            this.panel_measure.Size = new Size(543, 188);
            this.panel_measure.TabIndex = 3;
            //
            // flowLayoutPanel_measure
            //
            this.flowLayoutPanel_measure.AutoScroll = true;
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_clear);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_ellipse);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_distance);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_arrow);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_mark);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_angle);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_polygon);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_trace);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_volume);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_CCAStenosis);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_HipJoint);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_mMeasureTHR);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_mMeasure);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_ventricleMeasure);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_cardiacLVOT);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_cardiacLAAORatio);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_FOL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_pwMeasureSTHR);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_pwMeasureRPE);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_pwMeasurePI);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_pwMeasureVTI);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_pwMeasureEARatio);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_pwMeasureVmax);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_CRL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_GS);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_AC);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_HC);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_FL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_BPD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_Q1);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_Q2);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_Q3);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_Q4);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Canine_GS);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Canine_CRL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Canine_HD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Canine_BD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_CanineHDBD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Feline_HD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Feline_BD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_TCD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_IOD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_OOD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_CM);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_TL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_FIB);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_HL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_RAD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_UL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_LVD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_NF);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_AF_SDP);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_CxL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_NT);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_IT);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Bovine_BPD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Bovine_CRL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Ovine_BPD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Ovine_CRL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Porcine_BPD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Porcine_CRL);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Equine_CD);
            this.flowLayoutPanel_measure.Controls.Add(this.measureViewItem_OB_Equine_EOD);
            this.flowLayoutPanel_measure.Dock = DockStyle.Left;
            this.flowLayoutPanel_measure.Location = new Point(0, 0);
            this.flowLayoutPanel_measure.Margin = new Padding(4);
            this.flowLayoutPanel_measure.Name = "flowLayoutPanel_measure";
            this.flowLayoutPanel_measure.Size = new Size(4923, 188);
            this.flowLayoutPanel_measure.TabIndex = 0;
            this.flowLayoutPanel_measure.WrapContents = false;
            //
            // measureViewItem_outer_clear
            //
            this.measureViewItem_outer_clear.Anchor = AnchorStyles.None;
            this.measureViewItem_outer_clear.BackColor = Color.Transparent;
            this.measureViewItem_outer_clear.Location = new Point(4, 4);
            this.measureViewItem_outer_clear.Margin = new Padding(4);
            this.measureViewItem_outer_clear.Name = "measureViewItem_outer_clear";
            this.measureViewItem_outer_clear.Size = new Size(120, 130);
            this.measureViewItem_outer_clear.TabIndex = 4;
            this.measureViewItem_outer_clear.Tag = "";
            //
            // measureViewItem_clear
            //
            this.measureViewItem_clear.Anchor = AnchorStyles.None;
            this.measureViewItem_clear.BackColor = Color.Transparent;
            this.measureViewItem_clear.Location = new Point(5, 6);
            this.measureViewItem_clear.Margin = new Padding(4);
            this.measureViewItem_clear.Name = "measureViewItem_clear";
            this.measureViewItem_clear.Size = new Size(120, 130);
            this.measureViewItem_clear.TabIndex = 1;
            this.measureViewItem_clear.Tag = "";
            //
            // measureViewItem_ellipse
            //
            this.measureViewItem_ellipse.BackColor = Color.Transparent;
            this.measureViewItem_ellipse.Location = new Point(135, 5);
            this.measureViewItem_ellipse.Margin = new Padding(4);
            this.measureViewItem_ellipse.Name = "measureViewItem_ellipse";
            this.measureViewItem_ellipse.Size = new Size(120, 130);
            this.measureViewItem_ellipse.TabIndex = 1;
            this.measureViewItem_ellipse.Tag = "";
            //
            // measureViewItem_distance
            //
            this.measureViewItem_distance.BackColor = Color.Transparent;
            this.measureViewItem_distance.Location = new Point(265, 5);
            this.measureViewItem_distance.Margin = new Padding(4);
            this.measureViewItem_distance.Name = "measureViewItem_distance";
            this.measureViewItem_distance.Size = new Size(120, 130);
            this.measureViewItem_distance.TabIndex = 2;
            this.measureViewItem_distance.Tag = "";
            //
            // measureViewItem_arrow
            //
            this.measureViewItem_arrow.BackColor = Color.Transparent;
            this.measureViewItem_arrow.Location = new Point(395, 5);
            this.measureViewItem_arrow.Margin = new Padding(4);
            this.measureViewItem_arrow.Name = "measureViewItem_arrow";
            this.measureViewItem_arrow.Size = new Size(120, 130);
            this.measureViewItem_arrow.TabIndex = 3;
            this.measureViewItem_arrow.Tag = "";
            //
            // measureViewItem_mark
            //
            this.measureViewItem_mark.BackColor = Color.Transparent;
            this.measureViewItem_mark.Location = new Point(525, 5);
            this.measureViewItem_mark.Margin = new Padding(4);
            this.measureViewItem_mark.Name = "measureViewItem_mark";
            this.measureViewItem_mark.Size = new Size(120, 130);
            this.measureViewItem_mark.TabIndex = 4;
            this.measureViewItem_mark.Tag = "";
            //
            // measureViewItem_angle
            //
            this.measureViewItem_angle.BackColor = Color.Transparent;
            this.measureViewItem_angle.Location = new Point(655, 5);
            this.measureViewItem_angle.Margin = new Padding(4);
            this.measureViewItem_angle.Name = "measureViewItem_angle";
            this.measureViewItem_angle.Size = new Size(120, 130);
            this.measureViewItem_angle.TabIndex = 5;
            this.measureViewItem_angle.Tag = "";
            //
            // measureViewItem_polygon
            //
            this.measureViewItem_polygon.BackColor = Color.Transparent;
            this.measureViewItem_polygon.Location = new Point(785, 5);
            this.measureViewItem_polygon.Margin = new Padding(4);
            this.measureViewItem_polygon.Name = "measureViewItem_polygon";
            this.measureViewItem_polygon.Size = new Size(120, 130);
            this.measureViewItem_polygon.TabIndex = 6;
            this.measureViewItem_polygon.Tag = "";
            //
            // measureViewItem_trace
            //
            this.measureViewItem_trace.BackColor = Color.Transparent;
            this.measureViewItem_trace.Location = new Point(785, 5);
            this.measureViewItem_trace.Margin = new Padding(4);
            this.measureViewItem_trace.Name = "measureViewItem_trace";
            this.measureViewItem_trace.Size = new Size(120, 130);
            this.measureViewItem_trace.TabIndex = 6;
            this.measureViewItem_trace.Tag = "";
            //
            // measureViewItem_volume
            //
            this.measureViewItem_volume.BackColor = Color.Transparent;
            this.measureViewItem_volume.Location = new Point(785, 5);
            this.measureViewItem_volume.Margin = new Padding(4);
            this.measureViewItem_volume.Name = "measureViewItem_volume";
            this.measureViewItem_volume.Size = new Size(120, 130);
            this.measureViewItem_volume.TabIndex = 6;
            this.measureViewItem_volume.Tag = "";
            //
            // measureViewItem_CCAStenosis
            //
            this.measureViewItem_CCAStenosis.BackColor = Color.Transparent;
            this.measureViewItem_CCAStenosis.Location = new Point(915, 5);
            this.measureViewItem_CCAStenosis.Margin = new Padding(4);
            this.measureViewItem_CCAStenosis.Name = "measureViewItem_CCAStenosis";
            this.measureViewItem_CCAStenosis.Size = new Size(120, 130);
            this.measureViewItem_CCAStenosis.TabIndex = 5;
            this.measureViewItem_CCAStenosis.Tag = "";
            //
            // measureViewItem_HipJoint
            //
            this.measureViewItem_HipJoint.BackColor = Color.Transparent;
            this.measureViewItem_HipJoint.Location = new Point(1045, 5);
            this.measureViewItem_HipJoint.Margin = new Padding(4);
            this.measureViewItem_HipJoint.Name = "measureViewItem_HipJoint";
            this.measureViewItem_HipJoint.Size = new Size(120, 130);
            this.measureViewItem_HipJoint.TabIndex = 5;
            this.measureViewItem_HipJoint.Tag = "";
            //
            // measureViewItem_mMeasureTHR
            //
            this.measureViewItem_mMeasureTHR.BackColor = Color.Transparent;
            this.measureViewItem_mMeasureTHR.Location = new Point(1175, 5);
            this.measureViewItem_mMeasureTHR.Margin = new Padding(4);
            this.measureViewItem_mMeasureTHR.Name = "measureViewItem_mMeasureTHR";
            this.measureViewItem_mMeasureTHR.Size = new Size(120, 130);
            this.measureViewItem_mMeasureTHR.TabIndex = 6;
            //
            // measureViewItem_mMeasure
            //
            this.measureViewItem_mMeasure.BackColor = Color.Transparent;
            this.measureViewItem_mMeasure.Location = new Point(1305, 5);
            this.measureViewItem_mMeasure.Margin = new Padding(4);
            this.measureViewItem_mMeasure.Name = "measureViewItem_mMeasure";
            this.measureViewItem_mMeasure.Size = new Size(120, 130);
            this.measureViewItem_mMeasure.TabIndex = 7;
            //
            // measureViewItem_ventricleMeasure
            //
            this.measureViewItem_ventricleMeasure.BackColor = Color.Transparent;
            this.measureViewItem_ventricleMeasure.Location = new Point(1435, 5);
            this.measureViewItem_ventricleMeasure.Margin = new Padding(4);
            this.measureViewItem_ventricleMeasure.Name = "measureViewItem_ventricleMeasure";
            this.measureViewItem_ventricleMeasure.Size = new Size(120, 130);
            this.measureViewItem_ventricleMeasure.TabIndex = 8;
            //
            // measureViewItem_cardiacLVOT
            //
            this.measureViewItem_cardiacLVOT.BackColor = Color.Transparent;
            this.measureViewItem_cardiacLVOT.Location = new Point(1565, 5);
            this.measureViewItem_cardiacLVOT.Margin = new Padding(4);
            this.measureViewItem_cardiacLVOT.Name = "measureViewItem_cardiacLVOT";
            this.measureViewItem_cardiacLVOT.Size = new Size(120, 130);
            this.measureViewItem_cardiacLVOT.TabIndex = 9;
            //
            // measureViewItem_cardiacLAAORatio
            //
            this.measureViewItem_cardiacLAAORatio.BackColor = Color.Transparent;
            this.measureViewItem_cardiacLAAORatio.Location = new Point(1695, 5);
            this.measureViewItem_cardiacLAAORatio.Margin = new Padding(4);
            this.measureViewItem_cardiacLAAORatio.Name = "measureViewItem_cardiacLAAORatio";
            this.measureViewItem_cardiacLAAORatio.Size = new Size(120, 130);
            this.measureViewItem_cardiacLAAORatio.TabIndex = 9;
            //
            // measureViewItem_FOL
            //
            this.measureViewItem_FOL.BackColor = Color.Transparent;
            this.measureViewItem_FOL.Location = new Point(1565, 5);
            this.measureViewItem_FOL.Margin = new Padding(4);
            this.measureViewItem_FOL.Name = "measureViewItem_FOL";
            this.measureViewItem_FOL.Size = new Size(120, 130);
            this.measureViewItem_FOL.TabIndex = 9;
            //
            // measureViewItem_pwMeasureSTHR
            //
            this.measureViewItem_pwMeasureSTHR.BackColor = Color.Transparent;
            this.measureViewItem_pwMeasureSTHR.Location = new Point(1825, 5);
            this.measureViewItem_pwMeasureSTHR.Margin = new Padding(4);
            this.measureViewItem_pwMeasureSTHR.Name = "measureViewItem_pwMeasureSTHR";
            this.measureViewItem_pwMeasureSTHR.Size = new Size(120, 130);
            this.measureViewItem_pwMeasureSTHR.TabIndex = 9;
            //
            // measureViewItem_pwMeasureRPE
            //
            this.measureViewItem_pwMeasureRPE.BackColor = Color.Transparent;
            this.measureViewItem_pwMeasureRPE.Location = new Point(1955, 5);
            this.measureViewItem_pwMeasureRPE.Margin = new Padding(4);
            this.measureViewItem_pwMeasureRPE.Name = "measureViewItem_pwMeasureRPE";
            this.measureViewItem_pwMeasureRPE.Size = new Size(120, 130);
            this.measureViewItem_pwMeasureRPE.TabIndex = 10;
            //
            // measureViewItem_pwMeasurePI
            //
            this.measureViewItem_pwMeasurePI.BackColor = Color.Transparent;
            this.measureViewItem_pwMeasurePI.Location = new Point(2085, 5);
            this.measureViewItem_pwMeasurePI.Margin = new Padding(4);
            this.measureViewItem_pwMeasurePI.Name = "measureViewItem_pwMeasurePI";
            this.measureViewItem_pwMeasurePI.Size = new Size(120, 130);
            this.measureViewItem_pwMeasurePI.TabIndex = 11;
            //
            // measureViewItem_pwMeasureVTI
            //
            this.measureViewItem_pwMeasureVTI.BackColor = Color.Transparent;
            this.measureViewItem_pwMeasureVTI.Location = new Point(2215, 5);
            this.measureViewItem_pwMeasureVTI.Margin = new Padding(4);
            this.measureViewItem_pwMeasureVTI.Name = "measureViewItem_pwMeasureVTI";
            this.measureViewItem_pwMeasureVTI.Size = new Size(120, 130);
            this.measureViewItem_pwMeasureVTI.TabIndex = 12;
            //
            // measureViewItem_pwMeasureEARatio
            //
            this.measureViewItem_pwMeasureEARatio.BackColor = Color.Transparent;
            this.measureViewItem_pwMeasureEARatio.Location = new Point(2345, 5);
            this.measureViewItem_pwMeasureEARatio.Margin = new Padding(4);
            this.measureViewItem_pwMeasureEARatio.Name = "measureViewItem_pwMeasureEARatio";
            this.measureViewItem_pwMeasureEARatio.Size = new Size(120, 130);
            this.measureViewItem_pwMeasureEARatio.TabIndex = 13;
            //
            // measureViewItem_pwMeasureVmax
            //
            this.measureViewItem_pwMeasureVmax.BackColor = Color.Transparent;
            this.measureViewItem_pwMeasureVmax.Location = new Point(2475, 5);
            this.measureViewItem_pwMeasureVmax.Margin = new Padding(4);
            this.measureViewItem_pwMeasureVmax.Name = "measureViewItem_pwMeasureVmax";
            this.measureViewItem_pwMeasureVmax.Size = new Size(120, 130);
            this.measureViewItem_pwMeasureVmax.TabIndex = 14;
            //
            // measureViewItem_CRL
            //
            this.measureViewItem_CRL.BackColor = Color.Transparent;
            this.measureViewItem_CRL.Location = new Point(2605, 5);
            this.measureViewItem_CRL.Margin = new Padding(4);
            this.measureViewItem_CRL.Name = "measureViewItem_CRL";
            this.measureViewItem_CRL.Size = new Size(120, 130);
            this.measureViewItem_CRL.TabIndex = 1;
            this.measureViewItem_CRL.Tag = "";
            //
            // measureViewItem_GS
            //
            this.measureViewItem_GS.BackColor = Color.Transparent;
            this.measureViewItem_GS.Location = new Point(2735, 5);
            this.measureViewItem_GS.Margin = new Padding(4);
            this.measureViewItem_GS.Name = "measureViewItem_GS";
            this.measureViewItem_GS.Size = new Size(120, 130);
            this.measureViewItem_GS.TabIndex = 2;
            this.measureViewItem_GS.Tag = "";
            //
            // measureViewItem_AC
            //
            this.measureViewItem_AC.BackColor = Color.Transparent;
            this.measureViewItem_AC.Location = new Point(2865, 5);
            this.measureViewItem_AC.Margin = new Padding(4);
            this.measureViewItem_AC.Name = "measureViewItem_AC";
            this.measureViewItem_AC.Size = new Size(120, 130);
            this.measureViewItem_AC.TabIndex = 1;
            this.measureViewItem_AC.Tag = "";
            //
            // measureViewItem_HC
            //
            this.measureViewItem_HC.BackColor = Color.Transparent;
            this.measureViewItem_HC.Location = new Point(2995, 5);
            this.measureViewItem_HC.Margin = new Padding(4);
            this.measureViewItem_HC.Name = "measureViewItem_HC";
            this.measureViewItem_HC.Size = new Size(120, 130);
            this.measureViewItem_HC.TabIndex = 2;
            this.measureViewItem_HC.Tag = "";
            //
            // measureViewItem_FL
            //
            this.measureViewItem_FL.BackColor = Color.Transparent;
            this.measureViewItem_FL.Location = new Point(3125, 5);
            this.measureViewItem_FL.Margin = new Padding(4);
            this.measureViewItem_FL.Name = "measureViewItem_FL";
            this.measureViewItem_FL.Size = new Size(120, 130);
            this.measureViewItem_FL.TabIndex = 3;
            this.measureViewItem_FL.Tag = "";
            //
            // measureViewItem_BPD
            //
            this.measureViewItem_BPD.BackColor = Color.Transparent;
            this.measureViewItem_BPD.Location = new Point(3255, 5);
            this.measureViewItem_BPD.Margin = new Padding(4);
            this.measureViewItem_BPD.Name = "measureViewItem_BPD";
            this.measureViewItem_BPD.Size = new Size(120, 130);
            this.measureViewItem_BPD.TabIndex = 4;
            this.measureViewItem_BPD.Tag = "";
            //
            // measureViewItem_Q1
            //
            this.measureViewItem_Q1.BackColor = Color.Transparent;
            this.measureViewItem_Q1.Location = new Point(3385, 5);
            this.measureViewItem_Q1.Margin = new Padding(4);
            this.measureViewItem_Q1.Name = "measureViewItem_Q1";
            this.measureViewItem_Q1.Size = new Size(120, 130);
            this.measureViewItem_Q1.TabIndex = 1;
            this.measureViewItem_Q1.Tag = "";
            //
            // measureViewItem_Q2
            //
            this.measureViewItem_Q2.BackColor = Color.Transparent;
            this.measureViewItem_Q2.Location = new Point(3515, 5);
            this.measureViewItem_Q2.Margin = new Padding(4);
            this.measureViewItem_Q2.Name = "measureViewItem_Q2";
            this.measureViewItem_Q2.Size = new Size(120, 130);
            this.measureViewItem_Q2.TabIndex = 2;
            this.measureViewItem_Q2.Tag = "";
            //
            // measureViewItem_Q3
            //
            this.measureViewItem_Q3.BackColor = Color.Transparent;
            this.measureViewItem_Q3.Location = new Point(3645, 5);
            this.measureViewItem_Q3.Margin = new Padding(4);
            this.measureViewItem_Q3.Name = "measureViewItem_Q3";
            this.measureViewItem_Q3.Size = new Size(120, 130);
            this.measureViewItem_Q3.TabIndex = 3;
            this.measureViewItem_Q3.Tag = "";
            //
            // measureViewItem_Q4
            //
            this.measureViewItem_Q4.BackColor = Color.Transparent;
            this.measureViewItem_Q4.Location = new Point(3775, 5);
            this.measureViewItem_Q4.Margin = new Padding(4);
            this.measureViewItem_Q4.Name = "measureViewItem_Q4";
            this.measureViewItem_Q4.Size = new Size(120, 130);
            this.measureViewItem_Q4.TabIndex = 4;
            this.measureViewItem_Q4.Tag = "";
            //
            // measureViewItem_OB_Canine_CRL
            //
            this.measureViewItem_OB_Canine_CRL.BackColor = Color.Transparent;
            this.measureViewItem_OB_Canine_CRL.Location = new Point(3775, 5);
            this.measureViewItem_OB_Canine_CRL.Margin = new Padding(4);
            this.measureViewItem_OB_Canine_CRL.Name = "measureViewItem_OB_Canine_CRL";
            this.measureViewItem_OB_Canine_CRL.Size = new Size(120, 130);
            this.measureViewItem_OB_Canine_CRL.TabIndex = 4;
            this.measureViewItem_OB_Canine_CRL.Tag = "";
            //
            // measureViewItem_OB_Canine_GS
            //
            this.measureViewItem_OB_Canine_GS.BackColor = Color.Transparent;
            this.measureViewItem_OB_Canine_GS.Location = new Point(3775, 5);
            this.measureViewItem_OB_Canine_GS.Margin = new Padding(4);
            this.measureViewItem_OB_Canine_GS.Name = "measureViewItem_OB_Canine_GS";
            this.measureViewItem_OB_Canine_GS.Size = new Size(120, 130);
            this.measureViewItem_OB_Canine_GS.TabIndex = 4;
            this.measureViewItem_OB_Canine_GS.Tag = "";
            //
            // measureViewItem_OB_Canine_HD
            //
            this.measureViewItem_OB_Canine_HD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Canine_HD.Location = new Point(3775, 5);
            this.measureViewItem_OB_Canine_HD.Margin = new Padding(4);
            this.measureViewItem_OB_Canine_HD.Name = "measureViewItem_OB_Canine_HD";
            this.measureViewItem_OB_Canine_HD.Size = new Size(120, 130);
            this.measureViewItem_OB_Canine_HD.TabIndex = 4;
            this.measureViewItem_OB_Canine_HD.Tag = "";
            //
            // measureViewItem_OB_Canine_BD
            //
            this.measureViewItem_OB_Canine_BD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Canine_BD.Location = new Point(3775, 5);
            this.measureViewItem_OB_Canine_BD.Margin = new Padding(4);
            this.measureViewItem_OB_Canine_BD.Name = "measureViewItem_OB_Canine_BD";
            this.measureViewItem_OB_Canine_BD.Size = new Size(120, 130);
            this.measureViewItem_OB_Canine_BD.TabIndex = 4;
            this.measureViewItem_OB_Canine_BD.Tag = "";
            //
            // measureViewItem_OB_CanineHDBD
            //
            this.measureViewItem_OB_CanineHDBD.BackColor = Color.Transparent;
            this.measureViewItem_OB_CanineHDBD.Location = new Point(3775, 5);
            this.measureViewItem_OB_CanineHDBD.Margin = new Padding(4);
            this.measureViewItem_OB_CanineHDBD.Name = "measureViewItem_OB_CanineHDBD";
            this.measureViewItem_OB_CanineHDBD.Size = new Size(120, 130);
            this.measureViewItem_OB_CanineHDBD.TabIndex = 4;
            this.measureViewItem_OB_CanineHDBD.Tag = "";
            //
            // measureViewItem_OB_Feline_HD
            //
            this.measureViewItem_OB_Feline_HD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Feline_HD.Location = new Point(3775, 5);
            this.measureViewItem_OB_Feline_HD.Margin = new Padding(4);
            this.measureViewItem_OB_Feline_HD.Name = "measureViewItem_OB_Feline_HD";
            this.measureViewItem_OB_Feline_HD.Size = new Size(120, 130);
            this.measureViewItem_OB_Feline_HD.TabIndex = 4;
            this.measureViewItem_OB_Feline_HD.Tag = "";
            //
            // measureViewItem_OB_Feline_BD
            //
            this.measureViewItem_OB_Feline_BD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Feline_BD.Location = new Point(3775, 5);
            this.measureViewItem_OB_Feline_BD.Margin = new Padding(4);
            this.measureViewItem_OB_Feline_BD.Name = "measureViewItem_OB_Feline_BD";
            this.measureViewItem_OB_Feline_BD.Size = new Size(120, 130);
            this.measureViewItem_OB_Feline_BD.TabIndex = 4;
            this.measureViewItem_OB_Feline_BD.Tag = "";
            //
            // measureViewItem_OB_TCD
            //
            this.measureViewItem_OB_TCD.BackColor = Color.Transparent;
            this.measureViewItem_OB_TCD.Location = new Point(3775, 5);
            this.measureViewItem_OB_TCD.Margin = new Padding(4);
            this.measureViewItem_OB_TCD.Name = "measureViewItem_OB_TCD";
            this.measureViewItem_OB_TCD.Size = new Size(120, 130);
            this.measureViewItem_OB_TCD.TabIndex = 4;
            this.measureViewItem_OB_TCD.Tag = "";
            //
            // measureViewItem_OB_IOD
            //
            this.measureViewItem_OB_IOD.BackColor = Color.Transparent;
            this.measureViewItem_OB_IOD.Location = new Point(3775, 5);
            this.measureViewItem_OB_IOD.Margin = new Padding(4);
            this.measureViewItem_OB_IOD.Name = "measureViewItem_OB_IOD";
            this.measureViewItem_OB_IOD.Size = new Size(120, 130);
            this.measureViewItem_OB_IOD.TabIndex = 4;
            this.measureViewItem_OB_IOD.Tag = "";
            //
            // measureViewItem_OB_OOD
            //
            this.measureViewItem_OB_OOD.BackColor = Color.Transparent;
            this.measureViewItem_OB_OOD.Location = new Point(3775, 5);
            this.measureViewItem_OB_OOD.Margin = new Padding(4);
            this.measureViewItem_OB_OOD.Name = "measureViewItem_OB_OOD";
            this.measureViewItem_OB_OOD.Size = new Size(120, 130);
            this.measureViewItem_OB_OOD.TabIndex = 4;
            this.measureViewItem_OB_OOD.Tag = "";
            //
            // measureViewItem_OB_CM
            //
            this.measureViewItem_OB_CM.BackColor = Color.Transparent;
            this.measureViewItem_OB_CM.Location = new Point(3775, 5);
            this.measureViewItem_OB_CM.Margin = new Padding(4);
            this.measureViewItem_OB_CM.Name = "measureViewItem_OB_CM";
            this.measureViewItem_OB_CM.Size = new Size(120, 130);
            this.measureViewItem_OB_CM.TabIndex = 4;
            this.measureViewItem_OB_CM.Tag = "";
            //
            // measureViewItem_OB_TL
            //
            this.measureViewItem_OB_TL.BackColor = Color.Transparent;
            this.measureViewItem_OB_TL.Location = new Point(3775, 5);
            this.measureViewItem_OB_TL.Margin = new Padding(4);
            this.measureViewItem_OB_TL.Name = "measureViewItem_OB_TL";
            this.measureViewItem_OB_TL.Size = new Size(120, 130);
            this.measureViewItem_OB_TL.TabIndex = 4;
            this.measureViewItem_OB_TL.Tag = "";
            //
            // measureViewItem_OB_FIB
            //
            this.measureViewItem_OB_FIB.BackColor = Color.Transparent;
            this.measureViewItem_OB_FIB.Location = new Point(3775, 5);
            this.measureViewItem_OB_FIB.Margin = new Padding(4);
            this.measureViewItem_OB_FIB.Name = "measureViewItem_OB_FIB";
            this.measureViewItem_OB_FIB.Size = new Size(120, 130);
            this.measureViewItem_OB_FIB.TabIndex = 4;
            this.measureViewItem_OB_FIB.Tag = "";
            //
            // measureViewItem_OB_HL
            //
            this.measureViewItem_OB_HL.BackColor = Color.Transparent;
            this.measureViewItem_OB_HL.Location = new Point(3775, 5);
            this.measureViewItem_OB_HL.Margin = new Padding(4);
            this.measureViewItem_OB_HL.Name = "measureViewItem_OB_HL";
            this.measureViewItem_OB_HL.Size = new Size(120, 130);
            this.measureViewItem_OB_HL.TabIndex = 4;
            this.measureViewItem_OB_HL.Tag = "";
            //
            // measureViewItem_OB_RAD
            //
            this.measureViewItem_OB_RAD.BackColor = Color.Transparent;
            this.measureViewItem_OB_RAD.Location = new Point(3775, 5);
            this.measureViewItem_OB_RAD.Margin = new Padding(4);
            this.measureViewItem_OB_RAD.Name = "measureViewItem_OB_RAD";
            this.measureViewItem_OB_RAD.Size = new Size(120, 130);
            this.measureViewItem_OB_RAD.TabIndex = 4;
            this.measureViewItem_OB_RAD.Tag = "";
            //
            // measureViewItem_OB_UL
            //
            this.measureViewItem_OB_UL.BackColor = Color.Transparent;
            this.measureViewItem_OB_UL.Location = new Point(3775, 5);
            this.measureViewItem_OB_UL.Margin = new Padding(4);
            this.measureViewItem_OB_UL.Name = "measureViewItem_OB_UL";
            this.measureViewItem_OB_UL.Size = new Size(120, 130);
            this.measureViewItem_OB_UL.TabIndex = 4;
            this.measureViewItem_OB_UL.Tag = "";
            //
            // measureViewItem_OB_LVD
            //
            this.measureViewItem_OB_LVD.BackColor = Color.Transparent;
            this.measureViewItem_OB_LVD.Location = new Point(3775, 5);
            this.measureViewItem_OB_LVD.Margin = new Padding(4);
            this.measureViewItem_OB_LVD.Name = "measureViewItem_OB_LVD";
            this.measureViewItem_OB_LVD.Size = new Size(120, 130);
            this.measureViewItem_OB_LVD.TabIndex = 4;
            this.measureViewItem_OB_LVD.Tag = "";
            //
            // measureViewItem_OB_NF
            //
            this.measureViewItem_OB_NF.BackColor = Color.Transparent;
            this.measureViewItem_OB_NF.Location = new Point(3775, 5);
            this.measureViewItem_OB_NF.Margin = new Padding(4);
            this.measureViewItem_OB_NF.Name = "measureViewItem_OB_NF";
            this.measureViewItem_OB_NF.Size = new Size(120, 130);
            this.measureViewItem_OB_NF.TabIndex = 4;
            this.measureViewItem_OB_NF.Tag = "";
            //
            // measureViewItem_OB_AF_SDP
            //
            this.measureViewItem_OB_AF_SDP.BackColor = Color.Transparent;
            this.measureViewItem_OB_AF_SDP.Location = new Point(3775, 5);
            this.measureViewItem_OB_AF_SDP.Margin = new Padding(4);
            this.measureViewItem_OB_AF_SDP.Name = "measureViewItem_OB_AF_SDP";
            this.measureViewItem_OB_AF_SDP.Size = new Size(120, 130);
            this.measureViewItem_OB_AF_SDP.TabIndex = 4;
            this.measureViewItem_OB_AF_SDP.Tag = "";
            //
            // measureViewItem_OB_CxL
            //
            this.measureViewItem_OB_CxL.BackColor = Color.Transparent;
            this.measureViewItem_OB_CxL.Location = new Point(3775, 5);
            this.measureViewItem_OB_CxL.Margin = new Padding(4);
            this.measureViewItem_OB_CxL.Name = "measureViewItem_OB_CxL";
            this.measureViewItem_OB_CxL.Size = new Size(120, 130);
            this.measureViewItem_OB_CxL.TabIndex = 4;
            this.measureViewItem_OB_CxL.Tag = "";
            //
            // measureViewItem_OB_NT
            //
            this.measureViewItem_OB_NT.BackColor = Color.Transparent;
            this.measureViewItem_OB_NT.Location = new Point(3775, 5);
            this.measureViewItem_OB_NT.Margin = new Padding(4);
            this.measureViewItem_OB_NT.Name = "measureViewItem_OB_NT";
            this.measureViewItem_OB_NT.Size = new Size(120, 130);
            this.measureViewItem_OB_NT.TabIndex = 4;
            this.measureViewItem_OB_NT.Tag = "";
            //
            // measureViewItem_OB_IT
            //
            this.measureViewItem_OB_IT.BackColor = Color.Transparent;
            this.measureViewItem_OB_IT.Location = new Point(3775, 5);
            this.measureViewItem_OB_IT.Margin = new Padding(4);
            this.measureViewItem_OB_IT.Name = "measureViewItem_OB_IT";
            this.measureViewItem_OB_IT.Size = new Size(120, 130);
            this.measureViewItem_OB_IT.TabIndex = 4;
            this.measureViewItem_OB_IT.Tag = "";
            //
            // measureViewItem_OB_Bovine_BPD
            //
            this.measureViewItem_OB_Bovine_BPD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Bovine_BPD.Location = new Point(4868, 4);
            this.measureViewItem_OB_Bovine_BPD.Margin = new Padding(4);
            this.measureViewItem_OB_Bovine_BPD.Name = "measureViewItem_OB_Bovine_BPD";
            this.measureViewItem_OB_Bovine_BPD.Size = new Size(120, 130);
            this.measureViewItem_OB_Bovine_BPD.TabIndex = 4;
            this.measureViewItem_OB_Bovine_BPD.Tag = "";
            //
            // measureViewItem_OB_Bovine_CRL
            //
            this.measureViewItem_OB_Bovine_CRL.BackColor = Color.Transparent;
            this.measureViewItem_OB_Bovine_CRL.Location = new Point(4996, 4);
            this.measureViewItem_OB_Bovine_CRL.Margin = new Padding(4);
            this.measureViewItem_OB_Bovine_CRL.Name = "measureViewItem_OB_Bovine_CRL";
            this.measureViewItem_OB_Bovine_CRL.Size = new Size(120, 130);
            this.measureViewItem_OB_Bovine_CRL.TabIndex = 4;
            this.measureViewItem_OB_Bovine_CRL.Tag = "";
            //
            // measureViewItem_OB_Ovine_BPD
            //
            this.measureViewItem_OB_Ovine_BPD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Ovine_BPD.Location = new Point(4868, 4);
            this.measureViewItem_OB_Ovine_BPD.Margin = new Padding(4);
            this.measureViewItem_OB_Ovine_BPD.Name = "measureViewItem_OB_Ovine_BPD";
            this.measureViewItem_OB_Ovine_BPD.Size = new Size(120, 130);
            this.measureViewItem_OB_Ovine_BPD.TabIndex = 4;
            this.measureViewItem_OB_Ovine_BPD.Tag = "";
            //
            // measureViewItem_OB_Ovine_CRL
            //
            this.measureViewItem_OB_Ovine_CRL.BackColor = Color.Transparent;
            this.measureViewItem_OB_Ovine_CRL.Location = new Point(4996, 4);
            this.measureViewItem_OB_Ovine_CRL.Margin = new Padding(4);
            this.measureViewItem_OB_Ovine_CRL.Name = "measureViewItem_OB_Ovine_CRL";
            this.measureViewItem_OB_Ovine_CRL.Size = new Size(120, 130);
            this.measureViewItem_OB_Ovine_CRL.TabIndex = 4;
            this.measureViewItem_OB_Ovine_CRL.Tag = "";
            //
            // measureViewItem_OB_Porcine_BPD
            //
            this.measureViewItem_OB_Porcine_BPD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Porcine_BPD.Location = new Point(4868, 4);
            this.measureViewItem_OB_Porcine_BPD.Margin = new Padding(4);
            this.measureViewItem_OB_Porcine_BPD.Name = "measureViewItem_OB_Porcine_BPD";
            this.measureViewItem_OB_Porcine_BPD.Size = new Size(120, 130);
            this.measureViewItem_OB_Porcine_BPD.TabIndex = 4;
            this.measureViewItem_OB_Porcine_BPD.Tag = "";
            //
            // measureViewItem_OB_Porcine_CRL
            //
            this.measureViewItem_OB_Porcine_CRL.BackColor = Color.Transparent;
            this.measureViewItem_OB_Porcine_CRL.Location = new Point(4996, 4);
            this.measureViewItem_OB_Porcine_CRL.Margin = new Padding(4);
            this.measureViewItem_OB_Porcine_CRL.Name = "measureViewItem_OB_Porcine_CRL";
            this.measureViewItem_OB_Porcine_CRL.Size = new Size(120, 130);
            this.measureViewItem_OB_Porcine_CRL.TabIndex = 4;
            this.measureViewItem_OB_Porcine_CRL.Tag = "";
            //
            // measureViewItem_OB_Equine_CD
            //
            this.measureViewItem_OB_Equine_CD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Equine_CD.Location = new Point(4868, 4);
            this.measureViewItem_OB_Equine_CD.Margin = new Padding(4);
            this.measureViewItem_OB_Equine_CD.Name = "measureViewItem_OB_Equine_CD";
            this.measureViewItem_OB_Equine_CD.Size = new Size(120, 130);
            this.measureViewItem_OB_Equine_CD.TabIndex = 4;
            this.measureViewItem_OB_Equine_CD.Tag = "";
            //
            // measureViewItem_OB_Equine_EOD
            //
            this.measureViewItem_OB_Equine_EOD.BackColor = Color.Transparent;
            this.measureViewItem_OB_Equine_EOD.Location = new Point(4996, 4);
            this.measureViewItem_OB_Equine_EOD.Margin = new Padding(4);
            this.measureViewItem_OB_Equine_EOD.Name = "measureViewItem_OB_Equine_EOD";
            this.measureViewItem_OB_Equine_EOD.Size = new Size(120, 130);
            this.measureViewItem_OB_Equine_EOD.TabIndex = 4;
            this.measureViewItem_OB_Equine_EOD.Tag = "";
            //
            // measureViewItem_PresetName
            //
            this.measureViewItem_PresetName.Anchor = AnchorStyles.None;
            this.measureViewItem_PresetName.BackColor = Color.Transparent;
            this.measureViewItem_PresetName.Location = new Point(847, 4);
            this.measureViewItem_PresetName.Margin = new Padding(0);
            this.measureViewItem_PresetName.Name = "measureViewItem_PresetName";
            this.measureViewItem_PresetName.Size = new Size(120, 115);
            this.measureViewItem_PresetName.TabIndex = 1;
            this.measureViewItem_PresetName.Tag = "";
            //
            // measureViewItem_General
            //
            this.measureViewItem_General.Anchor = AnchorStyles.None;
            this.measureViewItem_General.BackColor = Color.Transparent;
            this.measureViewItem_General.Location = new Point(339, 4);
            this.measureViewItem_General.Margin = new Padding(0);
            this.measureViewItem_General.Name = "measureViewItem_General";
            this.measureViewItem_General.Size = new Size(120, 115);
            this.measureViewItem_General.TabIndex = 1;
            this.measureViewItem_General.Tag = "";
            //
            // MeasureWindowView
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(44, 44, 44);
            this.Controls.Add(this.tableLayoutPanel_popup);
            this.Margin = new Padding(4);
            this.Name = "MeasureWindowView";
            this.Size = new Size(1153, 331);
            this.tableLayoutPanel_popup.ResumeLayout(false);
            this.panel_measure.ResumeLayout(false);
            this.flowLayoutPanel_measure.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
