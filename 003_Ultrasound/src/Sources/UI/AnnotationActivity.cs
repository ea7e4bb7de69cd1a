/*
 * Lets the user pick or type annotation text, either to add new annotations or to edit an existing
 * one. Presets are read from a JSON file, the preset matching the current preset name is selected,
 * and its items are shown four per row in a scrolling grid, one group at a time, chosen by the
 * Orientation, Anatomy and Findings tabs. While the text box has focus the form is in search mode:
 * the tabs are hidden and the grid lists items from every group that match the typed text. Check
 * and add pass the text, font size and size index to subscribers through events. The form then
 * closes itself on a timer after saving its geometry and resuming its parent. Layout is
 * recalculated from ClientSize on load and on every resize, and the grid rows are rebuilt each
 * time.
 */
using DALVOVIK.Utility;
using static Ultrasound.LibManager;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ultrasound.Model;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound.Sources.UI
{
    public partial class AnnotationActivity : Form
    {
        /// <summary>
        /// Vertical gap between the top bar and the text box row, set by InitialLayout to
        /// ClientSize.Height / 50; a 1004 px tall client gives 20 px.
        /// </summary>
        private int interval;

        /// <summary>
        /// Scales controls by the ratio of the current form size to the size it was tagged at;
        /// SetTag records the geometry that SetControls later scales from.
        /// </summary>
        private ResizeControl mResizeControl = new ResizeControl();
        /// <summary>
        /// Font size of each control keyed by control name, recorded before any scaling so
        /// InitialResize and InitialLayout can always work from the unscaled size. The first size
        /// seen for a name wins, so names must be unique for sizes to be right.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();
        /// <summary>
        /// Non-null in add mode; check and back then return to this form.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Non-null in edit mode; check and back then use the edit events and the edit close timer.
        /// The two modes are tested independently, so both branches run when both are set.
        /// </summary>
        private UserControl mCallingControl;
        /// <summary>
        /// Set just before the timers close the form so FormClosed knows the close was a form
        /// switch and does not ask the application to exit.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// 0 small, 1 medium, 2 large; public so the caller can preset it before the form loads,
        /// and passed to the check and add handlers.
        /// </summary>
        public int textBoxFontSizeIndex = 1;

        /// <summary>
        /// Resize re-tags the controls for mResizeControl only while this is true.
        /// </summary>
        private bool isActivityLoaded = false;

        const int WM_SIZING = 0x0214;
        const int WMSZ_LEFT = 1;
        const int WMSZ_RIGHT = 2;
        const int WMSZ_TOP = 3;
        const int WMSZ_BOTTOM = 6;

        /// <summary>
        /// Form width and height captured at load; Resize divides the current size by them to get
        /// the scale ratios.
        /// </summary>
        float X, Y;
        float newScale;
        float newScaleX;
        float newScaleY;
        /// <summary>
        /// The medium text box font size; small is this divided by 1.1 and large is this times 1.1,
        /// so a base of 30 gives 27.27, 30 and 33.
        /// </summary>
        private float InitTextBoxFontSize;
        /// <summary>
        /// True while the text box has focus; switches the grid between the selected group and
        /// search results from all groups.
        /// </summary>
        private bool SearchingMode;
        /// <summary>
        /// Parsed preset file, or null when the file is missing; a null value makes the preset
        /// lookup in InitialLayout throw into its catch, leaving the grid empty.
        /// </summary>
        private AnnotationJson AnnData;
        /// <summary>
        /// The preset whose name matches preset_info, ignoring case.
        /// </summary>
        private AnnotationPresetJson PresetAnnData;
        /// <summary>
        /// The group currently shown in the grid; looked up by exact group name.
        /// </summary>
        private AnnotationGroupJson GroupAnnData;
        /// <summary>
        /// Add-mode handler; a false return means the annotation was not placed, and the form shows
        /// the limit warning toast.
        /// </summary>
        public event AnnotationActivityCheckClickHandler eventAnnotationActivityCheckClickHandler;
        public delegate bool AnnotationActivityCheckClickHandler(string annot, float fontsize, int fontsize_idx);
        /// <summary>
        /// Edit-mode handler that replaces the annotation at annot_idx; a false return is only
        /// logged.
        /// </summary>
        public event UsImageViewAnnotationActivityCheckClickHandler eventEditAnnotationActivityCheckClickHandler;
        public delegate bool UsImageViewAnnotationActivityCheckClickHandler(string annot, float fontsize, int annot_idx, int fontsize_idx);
        /// <summary>
        /// Edit-mode handler raised when the text is blank on check, given only the index of the
        /// annotation being edited.
        /// </summary>
        public event UsImageViewAnnotationActivityEmptyCheckClickHandler eventEditAnnotationActivityEmptyCheckClickHandler;
        public delegate void UsImageViewAnnotationActivityEmptyCheckClickHandler(int annot_idx);
        /// <summary>
        /// Annotations of every group in the preset, in file order and with duplicates kept; search
        /// mode filters this list.
        /// </summary>
        private List<string> AllItemAnnData = new List<string>();
        /// <summary>
        /// Annotations of the selected group, upper-cased when caps is on; shown in normal mode.
        /// </summary>
        private List<string> ItemAnnData = new List<string>();
        /// <summary>
        /// Search results, cleared and refilled on every text change.
        /// </summary>
        private List<string> Search_Ann = new List<string>();
        /// <summary>
        /// Caps toggle; when on, both item lists hold upper-case copies and typed letters are
        /// upper-cased.
        /// </summary>
        private bool bIsCapOn = false;
        // Toast Label
        private int alpha_ToastLabel;

        /// <summary>
        /// Name used to pick the preset; an empty string when the feature object is null, which
        /// normally matches no preset.
        /// </summary>
        private string preset_info
        {
            get
            {
                return MainActivity2.mUIFeature?.GetAnnotationPresetName() ?? "";
            }
        }

        #region ===== Init =====
        /// <summary>
        /// Edit mode is entered when a calling control is given; the preset file is read once here.
        /// The title and icon are replaced only for three API keys, and the others keep the
        /// designer's values.
        /// </summary>
        public AnnotationActivity(Form callingForm, UserControl callingControl)
        {
            mCallingForm = callingForm;
            mCallingControl = callingControl;
            if (mCallingControl != null)
            {
                // Marks the image view as being edited; back click clears it again before the form
                // closes.
                UsImageView.bIsEditting = true;
            }
            InitializeComponent();
            AnnData = LoadAnnotationJson();            
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                // Icon files are opened relative to the current working directory and disposed
                // right after the Icon is built from the stream.
                using (var inStream = System.IO.File.OpenRead(@".\Resource\ZENMERIO\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(inStream);
                }
                this.Text = "ZENMERIO";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (var inStream = System.IO.File.OpenRead(@".\Resource\ALF\icon_Zentatro.ico"))
                {
                    Icon = new Icon(inStream);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (var inStream = System.IO.File.OpenRead(@".\Resource\QUAVIZA\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(inStream);
                }
                this.Text = "Quaviza";
            }
        }

        /// <summary>
        /// Order matters: sizes are captured for the resize ratios, font sizes are recorded before
        /// InitialResize reads them, and the layout is built before the resize tags are taken.
        /// </summary>
        private void AnnotationActivity_Load(object sender, EventArgs e)
        {
            X = this.Width;
            Y = this.Height;

            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout(SearchingMode);
            // Parks focus on the hidden button; focusing the text box instead would fire Enter and
            // open the form in search mode.
            Focus_Changed(button_focus_holder);

            // Tags are taken after the layout so later resizes scale from the laid-out geometry.
            mResizeControl.SetTag(this);
        }
        #endregion

        #region ===== FormInitialize =====


        /// <summary>
        /// Restores the window state, size and position stored by InitFormPosScaleControl; the size
        /// and position are applied only when the stored state is not maximized. Callers invoke
        /// this themselves, since Load does not.
        /// </summary>
        public void FormInitialize()
        {
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == (int)FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                this.Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
        }



        /// <summary>
        /// Walks the control tree depth-first and stores each control's current font size under its
        /// name. It must run before InitialResize, which throws on a name it cannot find.
        /// </summary>
        public void InitialRecordFontSize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(con.Name))
                {
                    mDictionaryFont.Add(con.Name, con.Font.Size);
                }
                if (con.Controls.Count > 0) InitialRecordFontSize(con);
            }

        }

        /// <summary>
        /// Gives every control in the tree a bold pixel font of its recorded size times the
        /// vertical scale factor, so repeated calls do not compound. Location and size are also
        /// scaled by anchor. Top|Left scales both: (63,106) 1494x140 with factors 1.2 and 1.5
        /// becomes (75,159) 1792x210. Top|Right and Bottom|Left scale only the size. Any other
        /// anchor, such as None or Left|Right, is left as is. InitialLayout later overrides the
        /// main panels.
        /// </summary>
        public void InitialResize(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                float vSize = mDictionaryFont[con.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                con.Font = new Font(con.Font.FontFamily, vSize, FontStyle.Bold, GraphicsUnit.Pixel);


                // A control with this name has only its size scaled, whatever its anchor.
                if (con.Name.ToString() == "pictureBox_loading")
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));


                }
                else
                if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {

                    con.Location = new Point((int)(con.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else
                if (con.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else
                if (con.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
                {
                    con.Size = new Size((int)(con.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(con.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }

                if (con.Controls.Count > 0) InitialResize(con);
            }
        }
        #endregion



        /// <summary>
        /// Empties the grid and disposes the rows it held; the template row is kept.
        /// </summary>
        private void ClearAnnotateRows()
        {
            // Copy the rows to a list first, because Clear changes the collection being read; rows
            // other than the template are disposed so their window handles are freed.
            List<Control> oldRows = flowLayoutPanel_annotate.Controls.Cast<Control>().ToList();
            flowLayoutPanel_annotate.Controls.Clear();
            foreach (Control oldRow in oldRows)
                if (oldRow != tableLayoutPanel_demo)
                    oldRow.Dispose();
        }

        /// <summary>
        /// Places the main panels as fractions of ClientSize and rebuilds the grid. For a 1633x1004
        /// client: top bar 1633x80; interval 20; text row 1469x140 at (82,100); tabs 1469x70 at y
        /// 240; grid 1469x652 at y 300; template row 1424x100. In search mode the tabs and green
        /// bar are hidden and the grid sits directly under the text row.
        /// </summary>
        public void InitialLayout(bool searchingmode) // 初始化layout
        {
            this.SuspendLayout();
            interval = ClientSize.Height / 50; // 基準interval
            float recordedTextBoxFontSize;
            // The recorded size is used so that the small or large multiplier applied on an
            // earlier pass is not applied again; the current font is used only when no size was
            // recorded.
            if (mDictionaryFont.TryGetValue(textBox_word.Name, out recordedTextBoxFontSize))
                InitTextBoxFontSize = recordedTextBoxFontSize * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);   // 存取初始化Textbox文字大小
            else
                InitTextBoxFontSize = textBox_word.Font.Size;   // 存取初始化Textbox文字大小

            // The focus holder is shrunk and moved off screen so it can take focus without being
            // seen.
            button_focus_holder.Size = new Size(10, 10);
            button_focus_holder.Location = new Point(-100, -100);

            // topbar
            tableLayoutPanel_topbar.Size = new Size(ClientSize.Width, (int)(ClientSize.Height * 0.08));
            tableLayoutPanel_topbar.Location = new Point(0, 0);

            // search or annotation
            tableLayoutPanel_condition.Size = new Size((int)(ClientSize.Width * 0.9), (int)(ClientSize.Height * 0.14));
            tableLayoutPanel_condition.Location = new Point((ClientSize.Width - tableLayoutPanel_condition.Width) / 2, tableLayoutPanel_topbar.Height + interval);
            
            // The font size index is applied again on every layout, so a resize keeps the user's
            // chosen size.
            switch (textBoxFontSizeIndex % 3)
            {
                case 0: // small
                    textBox_word.Font = new Font(textBox_word.Font.FontFamily, (float)(InitTextBoxFontSize / 1.1), textBox_word.Font.Style, textBox_word.Font.Unit);
                    break;
                case 1: // medium
                    textBox_word.Font = new Font(textBox_word.Font.FontFamily, InitTextBoxFontSize, textBox_word.Font.Style, textBox_word.Font.Unit);
                    break;
                case 2: // large
                    textBox_word.Font = new Font(textBox_word.Font.FontFamily, (float)(InitTextBoxFontSize * 1.1), textBox_word.Font.Style, textBox_word.Font.Unit);
                    break;
            }

            if (searchingmode)
            tableLayoutPanel_class.Visible = false;
            else
            {
                tableLayoutPanel_class.Visible = true;
                // Annotation group//orientation, anatomy, finding
                tableLayoutPanel_class.Size = new Size(tableLayoutPanel_condition.Width, tableLayoutPanel_condition.Height / 2);
                tableLayoutPanel_class.Location = new Point(tableLayoutPanel_condition.Left, tableLayoutPanel_condition.Bottom);
            }


            if (searchingmode)
            {
                flowLayoutPanel_annotate.Size = new Size(tableLayoutPanel_condition.Width, (int)(ClientSize.Height * 0.65));
                flowLayoutPanel_annotate.Location = new Point(tableLayoutPanel_condition.Left, tableLayoutPanel_condition.Bottom);
            }
            else
            {
                flowLayoutPanel_annotate.Size = new Size(tableLayoutPanel_class.Width, (int)(ClientSize.Height * 0.65));
                // The grid starts 10 px above the bottom of the tab strip and is brought to the
                // front, so it overlaps the tabs' lower edge.
                flowLayoutPanel_annotate.Location = new Point(tableLayoutPanel_class.Left, tableLayoutPanel_class.Bottom - 10);
            }
            flowLayoutPanel_annotate.BringToFront();

            // panel_greenbar
            if(searchingmode)
            panel_greenbar.Visible = false;
            else
            {
                panel_greenbar.Visible = true;
                // A 2 px bar under the first tab column marks the selected group;
                // Changed_Group_Postition always moves the selected tab into that column.
                panel_greenbar.Size = new Size(label_orientation.Width, 2);
                panel_greenbar.Location = new Point(tableLayoutPanel_class.Left, flowLayoutPanel_annotate.Top);
                panel_greenbar.BringToFront();
            }

            //Annotation content
            tableLayoutPanel_demo.Size = new Size((int)(flowLayoutPanel_annotate.Width * 0.97), (ClientSize.Height / 10));
            // The template row is hidden and serves only as a size reference; the rows are
            // refilled through Changed_Group_Postition below.
            tableLayoutPanel_demo.Visible = false;
            ClearAnnotateRows();


            //pictureBox_clear
            pictureBox_clear.Size = new Size(textBox_word.Size.Height / 2, textBox_word.Size.Height / 2);
            // A square half the text box height, set one and a half of its widths in from the
            // box's right end and centred vertically: a 47 px box gives a 23 px icon, 11 px below
            // the box top.
            pictureBox_clear.Location = new Point(tableLayoutPanel_condition.Left + textBox_word.Right - (int)(pictureBox_clear.Width * 1.5), tableLayoutPanel_condition.Top + textBox_word.Top + textBox_word.Size.Height / 4);
            pictureBox_clear.BackColor = textBox_word.BackColor;
            pictureBox_clear.Visible = false;


            //--orientation, anatomy, finding
            try
            {
                // With no matching preset, or no file, the Groups access below throws and the
                // catch only logs it, leaving the grid with no rows.
                PresetAnnData = AnnData.Presets.FirstOrDefault(x => x.Preset.ToLower() == preset_info.ToLower());

                List<Label> labelList = new List<Label> { label_orientation, label_anatomy, label_findings };

                // With a group count other than three, the groups present are listed first in a
                // fixed order and the missing ones are then appended and hidden, so the list
                // always holds three labels. With only Anatomy and Findings the order is Anatomy,
                // Findings, Orientation, which makes Anatomy the selected tab.
                if (PresetAnnData.Groups.Count != 3)
                {
                    labelList.Clear();

                    bool orientationExists = PresetAnnData.Groups.Any(x => x.GroupName.Trim().Equals("Orientation"));
                    bool anatomyExists = PresetAnnData.Groups.Any(x => x.GroupName.Trim().Equals("Anatomy"));
                    bool findingsExists = PresetAnnData.Groups.Any(x => x.GroupName.Trim().Equals("Findings"));

                    label_orientation.Visible = orientationExists;
                    label_anatomy.Visible = anatomyExists;
                    label_findings.Visible = findingsExists;

                    if (orientationExists)
                    {
                        labelList.Add(label_orientation);
                    }
                    if (anatomyExists)
                    {
                        labelList.Add(label_anatomy);
                    }
                    if (findingsExists)
                    {
                        labelList.Add(label_findings);
                    }

                    if (!labelList.Contains(label_orientation))
                    {
                        labelList.Add(label_orientation);
                    }

                    if (!labelList.Contains(label_anatomy))
                    {
                        labelList.Add(label_anatomy);
                    }

                    if (!labelList.Contains(label_findings))
                    {
                        labelList.Add(label_findings);
                    }
                }

                Changed_Group_Postition(labelList[0], labelList[1], labelList[2], searchingmode);
                // Regions are rebuilt on each layout because they depend on the labels' current
                // sizes.
                drawRoundCorner(label_orientation);
                drawRoundCorner(label_anatomy);
                drawRoundCorner(label_findings);
            }
            catch
            {
                Log.i("Default annotations in this preset do not exist.");
            }

            this.ResumeLayout();
        }



//        事實上作畫的時候，x和y坐標是根據點的左上角確定的，而不是中心，所以當給定座標，r也就是圓角半徑為10時，在矩形左上角，區域為10(左右)*20(上下)，縱已經超過了矩形的上邊界，此時我們將繪畫區域右移10個單位
//創建1個10(左右)*10(上下)的區域，然後轉移到矩形左上角，對這個區域畫圓柱，這時我們得到的就是一個1/4圓弧，其他位置的調整類似，根據實際需求調整即可
//創建封閉路徑
        private void drawRoundCorner(Control control, int cornerRadius = 10)
        {
            // Clips the control to a rounded shape with a Region. Panels whose names contain
            // "flowLayoutPanel" get four rounded corners. Controls whose names contain "label" get
            // only the top two, so each tab meets the grid squarely. Other controls are left
            // unchanged. Each arc uses a 2r box, so r = 10 on a 492x71 label puts the top-right
            // arc in (472,0,20,20).
            if (control.Name.Contains("flowLayoutPanel"))
            {
                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddArc(0, 0, 2 * cornerRadius, 2 * cornerRadius, 180, 90);
                    gp.AddLine(cornerRadius, 0, control.Width - cornerRadius, 0);
                    gp.AddArc(control.Width - cornerRadius * 2, 0, 2 * cornerRadius, 2 * cornerRadius, 270, 90);
                    gp.AddLine(control.Width, cornerRadius, control.Width, control.Height - cornerRadius);
                    gp.AddArc(control.Width - cornerRadius * 2, control.Height - cornerRadius * 2, 2 * cornerRadius, 2 * cornerRadius, 0, 90);
                    gp.AddLine(control.Width - cornerRadius, control.Height, cornerRadius, control.Height);
                    gp.AddArc(0, control.Height - cornerRadius * 2, 2 * cornerRadius, 2 * cornerRadius, 90, 90);
                    //封閉tag到arc的路徑，使得可以順利添加region
                    gp.CloseFigure();
                    // The old region is disposed before it is replaced, since a new one is created
                    // on every layout.
                    control.Region?.Dispose();
                    control.Region = new Region(gp);
                }
            }
            else if (control.Name.Contains("label"))
            {
                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddArc(0, 0, 2 * cornerRadius, 2 * cornerRadius, 180, 90);
                    gp.AddLine(cornerRadius, 0, control.Width - cornerRadius, 0);
                    gp.AddArc(control.Width - cornerRadius * 2, 0, 2 * cornerRadius, 2 * cornerRadius, 270, 90);
                    gp.AddLine(control.Width, cornerRadius, control.Width, control.Height);
                    gp.AddLine(control.Width, control.Height, 0, control.Height);
                    gp.AddLine(0, control.Height, 0, cornerRadius);

                    //封閉tag到arc的路徑，使得可以順利添加region
                    gp.CloseFigure();
                    control.Region?.Dispose();
                    control.Region = new Region(gp);
                }
            }
        }
        #region ===== Events =====


        /// <summary>
        /// Scales all controls by the size ratio, for example 2449/1633 = 1.5 in width, and then
        /// InitialLayout resets the main panels to their fractional positions.
        /// </summary>
        private void AnnotationActivity_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();

            if (this.isActivityLoaded)
                this.mResizeControl.SetTag(this);

            if (X > 0 && Y > 0)
            {
                this.mResizeControl.SetControls((float)(this.Width / X), (float)(this.Height / Y), this);
            }
            //調整layout
            InitialLayout(SearchingMode);


            this.ResumeLayout();
        }

        /// <summary>
        /// Layout is held for the whole drag and resumed in ResizeEnd, so the two handlers must
        /// stay paired.
        /// </summary>
        private void AnnotationActivity_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
        }

        private void AnnotationActivity_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }

        private void AnnotationActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // In edit mode, closing runs the same path as back: the editing flag is cleared and
            // the close timer is started.
            if (mCallingControl != null)
            {
                pictureBox_back_Click(null, null);
            }
            else
            {
                if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity) //user clicks on x, we have to save files and terminate whole thing
                    AppExit.RequestExit();
            }
        }
        /// <summary>
        /// Puts the three tabs into columns 0 to 2, colours the first as selected to match the grid
        /// background, and loads that group's items. The group is matched on the label text
        /// exactly, so a name that differs, even by spaces, gives null and the Items access throws.
        /// </summary>
        private void Changed_Group_Postition(Label left_label, Label middle_label, Label right_label, bool searchingmode)
        {
            tableLayoutPanel_class.SetCellPosition(left_label, new TableLayoutPanelCellPosition(0, 0));
            tableLayoutPanel_class.SetCellPosition(middle_label, new TableLayoutPanelCellPosition(1, 0));
            tableLayoutPanel_class.SetCellPosition(right_label, new TableLayoutPanelCellPosition(2, 0));
            left_label.BackColor = Color.FromArgb(29, 42, 50);
            middle_label.BackColor = Color.FromArgb(48, 48, 48);
            right_label.BackColor = Color.FromArgb(48, 48, 48);
            GroupAnnData = PresetAnnData.Groups.FirstOrDefault(x => x.GroupName == left_label.Text);
            // 如果有caps要分開    
            if (bIsCapOn)
            {
                ItemAnnData = GroupAnnData.Items.Select(x => x.Annotation.ToUpper()).ToList();
                // Flattens every group's items in file order for search mode.
                AllItemAnnData = PresetAnnData.Groups.SelectMany(x => x.Items).Select(x => x.Annotation.ToUpper()).ToList();
            }
            else
            {
                ItemAnnData = GroupAnnData.Items.Select(x => x.Annotation).ToList();
                AllItemAnnData = PresetAnnData.Groups.SelectMany(x => x.Items).Select(x => x.Annotation).ToList();
            }

            // Normal or Searching
            if (!searchingmode)
            {
                flowLayoutPanel_Content_Update(ItemAnnData);
            }
            else
            {
                flowLayoutPanel_Content_Update(AllItemAnnData);
            }
        }
        /// <summary>
        /// Each mode's step runs independently: add mode hands control back to the calling form,
        /// and edit mode clears the editing flag and starts the close timer.
        /// </summary>
        private void pictureBox_back_Click(object sender, EventArgs e)
        {
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
            if (mCallingControl != null)
            {
                UsImageView.bIsEditting = false;
                timer_Edit_Close.Enabled = true;
                timer_Edit_Close.Start();
            }
        }

        /// <summary>
        /// Only a next form named MainActivity2 or ReviewEditActivity (the forms that open this one) is
        /// handled. The current geometry is saved first so that form can restore it, and this form is
        /// closed after the timer_Delay interval.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            if (nextForm.Name == "MainActivity2" || nextForm.Name == "ReviewEditActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                // Only a parent implementing IReturnToParentForm is told to resume; the geometry
                // is saved before it resumes so it can pick that up.
                if (nextForm is IReturnToParentForm callingForm)
                {
                    callingForm.ResumeFromChildForm();
                }
                this.Invalidate();
                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
        }

        /// <summary>
        /// Changes only the displayed name; the preset lookup uses preset_info, not this label.
        /// </summary>
        public void SetPresetName(string preset_name)
        {
            label_preset_name.Text = preset_name;
        }

        /// <summary>
        /// Setting Text fires TextChanged, which does nothing outside search mode.
        /// </summary>
        public void SetInitAnnot(string annotation)   // EditAnnotation
        {
            textBox_word.Text = annotation;
        }

        /// <summary>
        /// Reads the preset file from the Resources folder under the startup directory, unlike the
        /// icons, which use the working directory. Returns null when the file is missing; malformed
        /// JSON throws from JsonConvert into the constructor.
        /// </summary>
        private AnnotationJson LoadAnnotationJson()
        {
            string configPath = Path.Combine(Application.StartupPath, "Resources", "annotation_presets.json");
            if (!File.Exists(configPath))
            {
                return null;        // file not found
            }
            string jsonContent = File.ReadAllText(configPath);
            return JsonConvert.DeserializeObject<AnnotationJson>(jsonContent);
        }

        #region ===== Annotation Table Function =====
        /// <summary>
        /// Builds one grid row of four equal-width labels, sized like the template row and using
        /// its font. Callers always pass four words, since each is read by index before the length
        /// check. The placeholder is grey, and neither it nor blank cells get a click handler.
        /// </summary>
        private TableLayoutPanel CreateWordRow(string[] words, int rowIndex)
        {
            TableLayoutPanel tableLayoutPanel_row = new TableLayoutPanel();
            tableLayoutPanel_row.ColumnCount = 4;
            tableLayoutPanel_row.RowCount = 1;
            tableLayoutPanel_row.Size = new Size(tableLayoutPanel_demo.Width, tableLayoutPanel_demo.Height);
            tableLayoutPanel_row.Margin = new Padding(0);
            tableLayoutPanel_row.Padding = new Padding(0);

            tableLayoutPanel_row.BackColor = Color.FromArgb(29, 42, 50);

            for (int i = 0; i < 4; i++)
            {
                tableLayoutPanel_row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f)); // Each cell takes 25% of the width

                Label label = new Label();
                label.Dock = DockStyle.Fill;
                label.Margin = new Padding(0);
                if(words[i] == Resources.annotate_empty)
                    label.ForeColor = Color.Gray;
                else
                    label.ForeColor = Color.White;

                label.BackColor = Color.FromArgb(29, 42, 50);
                label.Font = label_demo1.Font;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Text = i < words.Length ? words[i] : "";
                label.Name = $"annotation_row_{rowIndex}_col_{i}";
                // Registered by a name unique to row and column, so a later InitialResize over the
                // form finds a recorded size; an existing entry keeps its first size.
                if (!mDictionaryFont.ContainsKey(label.Name))
                {
                    mDictionaryFont.Add(label.Name, label.Font.Size);
                }
                if (words[i] != "" && words[i] != Resources.annotate_empty)
                    label.Click += AnnotationTag_Click;
                tableLayoutPanel_row.Controls.Add(label, i, 0);
            }

            return tableLayoutPanel_row;
        }
        #endregion
        #endregion

        #region ===== Timer Event =====
        /// <summary>
        /// One-shot close, 500 ms after SwitchToNextForm. The timer is stopped first so it fires
        /// only once, and the flag is set before closing so FormClosed skips the application exit.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            timer_Delay.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            this.Dispose();
            this.Close();
        }

        /// <summary>
        /// The edit-mode version of the delayed close. Its interval is left at the Timer default of
        /// 100 ms.
        /// </summary>
        private void timer_Edit_Close_Tick(object sender, EventArgs e)
        {
            timer_Edit_Close.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            this.Dispose();
            this.Close();
        }
        #endregion

        #region ===== Clicked Event =====
        /// <summary>
        /// In normal mode the clicked word is appended after a space, so "RT" then "SAG" gives "RT
        /// SAG". In search mode the word replaces the text and focus moves away, which fires Leave,
        /// ends search mode and shows the groups again.
        /// </summary>
        private void AnnotationTag_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (!SearchingMode)
            {
                if (string.IsNullOrEmpty(textBox_word.Text))
                {
                    textBox_word.Text = label.Text;
                }
                else
                {
                    textBox_word.Text = textBox_word.Text + " " + label.Text;
                }
            }
            else
            {
                textBox_word.Text = label.Text;
                Focus_Changed(button_focus_holder);
            }
        }

        //當選擇新的group會發生的狀態
        private void label_Group_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            Group_Changed_Update(label.Text);
        }

        /// <summary>
        /// Moves the green bar under the clicked tab, recolours the tabs and shows that group's
        /// items. An unknown group name changes no colours. A group missing from the preset clears
        /// the list, so the grid shows the empty placeholder.
        /// </summary>
        private void Group_Changed_Update(string group)
        {
            // 改色
            switch (group)
            {
                case "Orientation":
                    // Green bar
                    panel_greenbar.Size = new Size(label_orientation.Width, 2);
                    panel_greenbar.Location = new Point(tableLayoutPanel_class.Left, flowLayoutPanel_annotate.Top);
                    panel_greenbar.BringToFront();
                    label_orientation.BackColor = Color.FromArgb(29, 42, 50);
                    label_anatomy.BackColor = Color.FromArgb(48, 48, 48);
                    label_findings.BackColor = Color.FromArgb(48, 48, 48);
                    break;
                case "Anatomy":
                    // Green bar
                    panel_greenbar.Size = new Size(label_anatomy.Width, 2);
                    panel_greenbar.Location = new Point(tableLayoutPanel_class.Left + label_anatomy.Left, flowLayoutPanel_annotate.Top);
                    panel_greenbar.BringToFront();
                    label_orientation.BackColor = Color.FromArgb(48, 48, 48);
                    label_anatomy.BackColor = Color.FromArgb(29, 42, 50);
                    label_findings.BackColor = Color.FromArgb(48, 48, 48);
                    break;
                case "Findings":
                    // Green bar
                    panel_greenbar.Size = new Size(label_findings.Width, 2);
                    panel_greenbar.Location = new Point(tableLayoutPanel_class.Left + label_findings.Left, flowLayoutPanel_annotate.Top);
                    panel_greenbar.BringToFront();
                    label_orientation.BackColor = Color.FromArgb(48, 48, 48);
                    label_anatomy.BackColor = Color.FromArgb(48, 48, 48);
                    label_findings.BackColor = Color.FromArgb(29, 42, 50);
                    break;
            }
            GroupAnnData = PresetAnnData?.Groups.FirstOrDefault(x => x.GroupName == group);
            // 更新Group以及委派新Group之annotation list
            if (GroupAnnData != null)
            {
                if (bIsCapOn)
                {
                    ItemAnnData = GroupAnnData.Items.Select(x => x.Annotation.ToUpper()).ToList();
                }
                else
                {
                    ItemAnnData = GroupAnnData.Items.Select(x => x.Annotation).ToList();
                }
            }
            else
            {
                ItemAnnData.Clear();
            }


            flowLayoutPanel_Content_Update(ItemAnnData);
        }

        /// <summary>
        /// Clicking the background takes focus from the text box, which ends search mode through
        /// Leave.
        /// </summary>
        private void AnnotateActivity_Click(object sender, EventArgs e)
        {
            Focus_Changed(button_focus_holder);
        }

        #endregion

        #region === Function Event ===
        /// <summary>
        /// Filters all items by trimmed, case-insensitive substring, keeping file order: "ab"
        /// matches "Abdomen". Blank text matches every item.
        /// </summary>
        private void textBox_word_TextChanged(object sender, EventArgs e)
        {
            if (!SearchingMode)
                return;

            // 顯示Clear Button
            if (string.IsNullOrEmpty(textBox_word.Text))
            {
                pictureBox_clear.Visible = false;
            }
            else
            {
                pictureBox_clear.Visible = true;
            }

            // 搜尋所有annotation
            string text = textBox_word.Text.Trim();
            Search_Ann.Clear();
            for (int i = 0; i < AllItemAnnData.Count; i++)
            {
                if (AllItemAnnData[i].ToLower().Contains(text.ToLower()) || AllItemAnnData[i].ToUpper().Contains(text.ToUpper()))
                {
                    Search_Ann.Add(AllItemAnnData[i]);
                }
            }
            flowLayoutPanel_Content_Update(Search_Ann);
        }

        /// <summary>
        /// Fills the grid four words per row. The height fits the rows, is capped at 65% of the
        /// client height and is at least one row, beyond which the panel scrolls. With 10 words and
        /// 100 px rows: 3 rows, residue 2, height 300, last row words 8, 9 and two blanks. With 30
        /// words: 8 rows, 800 px, capped at 652. With no words, one row shows the empty
        /// placeholder.
        /// </summary>
        private void flowLayoutPanel_Content_Update(List<string> words)
        {
            this.flowLayoutPanel_annotate.SuspendLayout();
            int rows = (int)Math.Ceiling(words.Count / 4.0);
            int residue = words.Count % 4;      // remainder
            int HeightTable = rows * this.tableLayoutPanel_demo.Height;

            if (HeightTable >= (int)(ClientSize.Height * 0.65))
                this.flowLayoutPanel_annotate.Height = (int)(ClientSize.Height * 0.65);
            else if (HeightTable == 0)
                this.flowLayoutPanel_annotate.Height = this.tableLayoutPanel_demo.Height;
            else
                this.flowLayoutPanel_annotate.Height = HeightTable;
            ClearAnnotateRows();

            if (words.Count == 0)
            {
                this.flowLayoutPanel_annotate.Controls.Add(CreateWordRow(new string[] { Resources.annotate_empty, "", "", "" }, 0));
            }
            else
            {
                for(int i = 0; i < rows; i++)
                {
                     // Only the last row can be partial; the residue says how many of its cells
                     // hold words, with 0 meaning full.
                     if(i == rows - 1)
                     {
                        switch(residue)
                        {
                            // 要補幾個空白
                            case 0:
                                this.flowLayoutPanel_annotate.Controls.Add(CreateWordRow(new string[] { words[i * 4], words[i * 4 + 1], words[i * 4 + 2], words[i * 4 + 3] }, i));
                                break;
                            case 1:
                                this.flowLayoutPanel_annotate.Controls.Add(CreateWordRow(new string[] { words[i * 4], "", "", "" }, i));
                                break;
                            case 2:
                                this.flowLayoutPanel_annotate.Controls.Add(CreateWordRow(new string[] { words[i * 4], words[i * 4 + 1], "", "" }, i));
                                break;
                            case 3:
                                this.flowLayoutPanel_annotate.Controls.Add(CreateWordRow(new string[] { words[i * 4], words[i * 4 + 1], words[i * 4 + 2], "" }, i));
                                break;
                        }
                     }
                     else
                     {
                        this.flowLayoutPanel_annotate.Controls.Add(CreateWordRow(new string[] { words[i * 4], words[i * 4 + 1], words[i * 4 + 2], words[i * 4 + 3] }, i));
                     }
                }
            }

            // round corner
            drawRoundCorner(this.flowLayoutPanel_annotate);
            this.flowLayoutPanel_annotate.ResumeLayout();
        }
        #endregion

        #region === Searching Mode Event ===
        /// <summary>
        /// Enters search mode and lays out again, which lists every item. Existing text is filtered
        /// straight away, because TextChanged does not fire on entering the box.
        /// </summary>
        private void textBox_word_Enter(object sender, EventArgs e)
        {
            SearchingMode = true;
            InitialLayout(SearchingMode);

            if (!string.IsNullOrEmpty(textBox_word.Text))
            {
                pictureBox_clear.Visible = true;
                textBox_word_TextChanged(null, null);
            }
        }
        
        /// <summary>
        /// The flag is cleared before the layout, so InitialLayout restores the tabs and the group
        /// view.
        /// </summary>
        private void textBox_word_Leave(object sender, EventArgs e)
        {
            SearchingMode = false;
            pictureBox_clear.Visible = false;
            Focus_Changed(button_focus_holder);
            InitialLayout(SearchingMode);
        }

        /// <summary>
        /// Escape moves focus away, ending search mode; the key is suppressed so the text box does
        /// not process it.
        /// </summary>
        private void textBox_word_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Focus_Changed(button_focus_holder);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void textBox_word_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (bIsCapOn && char.IsLetter(e.KeyChar))
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }

        private void Focus_Changed(Control c)
        {
            this.ActiveControl = c;
        }
        #endregion
        
        #region === Evaluation Event ===
        /// <summary>
        /// Swaps in the pressed icon, read from disk on every press; the caps button has no press
        /// handler and only its Click swaps images.
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            string controlName = pic.Name;
            switch (controlName)
            {
                case "pictureBox_fontsize":
                    pictureBox_fontsize.BackgroundImage = Image.FromFile(@".\Resource\Annotation\icon - FontSize - click.png");
                    break;
                case "pictureBox_add":
                    pictureBox_add.BackgroundImage = Image.FromFile(@".\Resource\Annotation\icon - Add - click.png");
                    break;
                case "pictureBox_check":
                    pictureBox_check.BackgroundImage = Image.FromFile(@".\Resource\Annotation\icon - Check - click.png");
                    break;
            }
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBox pic = sender as PictureBox;
            string controlName = pic.Name;
            switch (controlName)
            {
                case "pictureBox_fontsize":
                    pictureBox_fontsize.BackgroundImage = Image.FromFile(@".\Resource\Annotation\icon - FontSize.png");
                    break;
                case "pictureBox_add":
                    pictureBox_add.BackgroundImage = Image.FromFile(@".\Resource\Annotation\icon - Add.png");
                    break;
                case "pictureBox_check":
                    pictureBox_check.BackgroundImage = Image.FromFile(@".\Resource\Annotation\icon - Check.png");
                    break;
            }
        }

        /// <summary>
        /// Cycles 1 → 2 → 0 → 1 and applies the same sizes as InitialLayout, relative to
        /// InitTextBoxFontSize.
        /// </summary>
        private void pictureBox_fontsize_Click(object sender, EventArgs e)
        {
            textBoxFontSizeIndex++;
            if(textBoxFontSizeIndex==3)
            { 
                textBoxFontSizeIndex = 0;
            }
            switch (textBoxFontSizeIndex % 3)
            {
                case 0: // small
                    textBox_word.Font = new Font(textBox_word.Font.FontFamily, (float)(InitTextBoxFontSize / 1.1), textBox_word.Font.Style, textBox_word.Font.Unit);
                    break;
                case 1: // medium
                    textBox_word.Font = new Font(textBox_word.Font.FontFamily, InitTextBoxFontSize, textBox_word.Font.Style, textBox_word.Font.Unit);
                    break;
                case 2: // large
                    textBox_word.Font = new Font(textBox_word.Font.FontFamily, (float)(InitTextBoxFontSize * 1.1), textBox_word.Font.Style, textBox_word.Font.Unit);
                    break;
            }
        }

        /// <summary>
        /// Caps rebuilds both lists in upper case; with no group loaded they are empty. In
        /// search mode the current filter is applied again to the rebuilt list.
        /// </summary>
        private void pictureBox_capital_Click(object sender, EventArgs e)
        {
            bIsCapOn = !bIsCapOn;
            pictureBox_capital.BackgroundImage = (bIsCapOn ? Image.FromFile(@".\Resource\Annotation\icon - Caps - click.png") : Image.FromFile(@".\Resource\Annotation\icon - Caps.png"));
            if (bIsCapOn)
            {
                ItemAnnData = GroupAnnData?.Items.Select(x => x.Annotation.ToUpper()).ToList() ?? new List<string>();
                AllItemAnnData = PresetAnnData?.Groups.SelectMany(x => x.Items).Select(x => x.Annotation.ToUpper()).ToList() ?? new List<string>();
            }
            else
            {
                ItemAnnData = GroupAnnData?.Items.Select(x => x.Annotation).ToList() ?? new List<string>();
                AllItemAnnData = PresetAnnData?.Groups.SelectMany(x => x.Items).Select(x => x.Annotation).ToList() ?? new List<string>();
            }

            if (SearchingMode)
            {
                // Shows all items first, then reruns the filter on the rebuilt list so the grid
                // matches the current text.
                flowLayoutPanel_Content_Update(AllItemAnnData);
                textBox_word_TextChanged(null, null);
            }
            else // 一般模式
            {
                flowLayoutPanel_Content_Update(ItemAnnData);
            }
        }

        /// <summary>
        /// In add mode, blank text simply goes back. Otherwise the add handler is raised: on false
        /// the limit toast shows and the form stays open, and on true it goes back. In edit mode,
        /// blank text raises the empty handler with annot_index, and any other text raises the edit
        /// handler; the form then always goes back. Each handler used must have a subscriber, since
        /// the events are invoked directly.
        /// </summary>
        private void pictureBox_check_Click(object sender, EventArgs e)
        {
            // Nomaral mode
            if (mCallingForm != null)
            {
                if (string.IsNullOrEmpty(textBox_word.Text.Trim()))
                {
                    pictureBox_back_Click(null, null);
                    return;
                }

                bool success = eventAnnotationActivityCheckClickHandler(textBox_word.Text, textBox_word.Font.Size, textBoxFontSizeIndex);
                
                if (!success)
                {
                    this.toastLabel.Size = new Size((int)(this.flowLayoutPanel_annotate.ClientSize.Width * 0.8), this.ClientSize.Height / 25);
                    this.toastLabel.Location = new Point((this.ClientSize.Width - this.toastLabel.Width) / 2, (int)(this.ClientSize.Height * 0.9));
                    AddToastLabel(Resources.annotation_max_warning);
                }
                else
                {
                    pictureBox_back_Click(null, null);
                }
            }
            // Edit mode
            if(mCallingControl != null)
            {
                if (string.IsNullOrEmpty(textBox_word.Text.Trim()))
                {
                    eventEditAnnotationActivityEmptyCheckClickHandler(annot_index);
                    pictureBox_back_Click(null, null);
                    return;
                }
                bool success = eventEditAnnotationActivityCheckClickHandler(textBox_word.Text, textBox_word.Font.Size, annot_index, textBoxFontSizeIndex);
                if (!success)
                {
                    // No Left space
                    Console.WriteLine("Error occurred when editting annotation.");
                }
                pictureBox_back_Click(null, null);
            }
        }

        /// <summary>
        /// Index of the annotation being edited, set by the caller and passed to both edit
        /// handlers.
        /// </summary>
        public int annot_index = 0;

        /// <summary>
        /// Adds without closing and clears the text on success so another annotation can be typed;
        /// on failure the text is kept and the limit toast shows.
        /// </summary>
        private void pictureBox_add_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox_word.Text.Trim())) return;
            
            bool success = eventAnnotationActivityCheckClickHandler(textBox_word.Text, textBox_word.Font.Size, textBoxFontSizeIndex);
            if (!success)
            {
                AddToastLabel(Resources.annotation_max_warning);
                return;
            }

            textBox_word.Text = "";
            
        }
        #endregion

        #region === Toast Label ===
        /// <summary>
        /// Setting an empty text fires TextChanged, which in search mode hides this icon and lists
        /// all items again.
        /// </summary>
        private void pictureBox_clear_Click(object sender, EventArgs e)
        {
            textBox_word.Text = "";
        }

        /// <summary>
        /// Restarts the fade at full opacity. The height comes from the label's preferred size at
        /// its current width, so long text wraps. The limit message is 80% of the grid width and
        /// the empty-input message 20%; both sit centred at 90% of the client height, and other
        /// messages keep their size and place.
        /// </summary>
        private void AddToastLabel(string message)
        {
            alpha_ToastLabel = 255;
            toastLabel.Text = message;
            toastLabel.Height = toastLabel.GetPreferredSize(new Size(toastLabel.Width, 0)).Height;
            if (message == Resources.annotation_max_warning)
            {
                toastLabel.Size = new Size((int)(this.flowLayoutPanel_annotate.ClientSize.Width * 0.8), toastLabel.Height);
                toastLabel.Location = new Point((this.ClientSize.Width - toastLabel.Width) / 2, (int)(this.ClientSize.Height * 0.9));
            }
            else if (message == Resources.ob_input_empty)
            {
                toastLabel.Size = new Size((int)(this.flowLayoutPanel_annotate.ClientSize.Width * 0.2), toastLabel.Height);
                toastLabel.Location = new Point((this.ClientSize.Width - toastLabel.Width) / 2, (int)(this.ClientSize.Height * 0.9));
            }
            toastLabel.ForeColor = Color.White;
            toastLabel.Visible = true;
            timer_toast.Start();
        }
        /// <summary>
        /// Runs every 150 ms and repaints with the current alpha before stepping it. From 255 it
        /// drops by 5 down to 195, then by 15 to 180 and 165, and the label is hidden on the tick
        /// where it is below 180: 15 ticks, about 2.25 s.
        /// </summary>
        private void timer_toast_Tick(object sender, EventArgs e)
        {
            this.toastLabel.BackColor = Color.FromArgb(alpha_ToastLabel, DALVOVIKColors.DarkGray);
            this.toastLabel.ForeColor = Color.FromArgb(alpha_ToastLabel, alpha_ToastLabel, alpha_ToastLabel);
            this.toastLabel.BringToFront();

            if (alpha_ToastLabel < 180)
            {
                this.toastLabel.Visible = false;
                timer_toast.Stop();
            }
            else
            {
                if (alpha_ToastLabel >= 200)
                    alpha_ToastLabel -= 5;
                else
                    alpha_ToastLabel -= 15; // make slower toast disappear.
            }
        }
        #endregion
    }
}
