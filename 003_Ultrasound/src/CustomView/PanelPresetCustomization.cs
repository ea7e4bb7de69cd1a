/*
 * Shows the presets of the connected probe as a grid of tiles inside panel_BP and lets the user
 * apply, add, delete or mark a preset as default. Every preset query first calls
 * Init_preSetOptions, which rebuilds preSetOptions from the native library and merges two preset
 * groups when parameter 241 reads at least 1.0. mListPresettings caches the top-level presets, and
 * updatePreSettingUI rebuilds all tile controls from that cache, the group in optionNum and the
 * open folder in currentFolderParentIdIndex. A short left click on a tile applies the preset or
 * opens its folder, the back tile returns to the top layer, and a press of 500 ms or more goes to
 * showPresetOptions. The add and options dialogs are overlay panels that are only toggled visible,
 * and applying a preset ends by raising eventPanelPresetSetProbeByPresetIDHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Ultrasound.Tools;
using System.Runtime.InteropServices;

using Ultrasound.Model;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
    public partial class PanelPreset : UserControl
    {
        /// <summary>
        /// Raised by applyPreset only after setProbeByPresetInfo returned true, with the applied
        /// SetInfo and its raw Name_title; applyPreset ignores the bool the handler returns.
        /// </summary>
        public delegate bool PanelPresetSetProbeByPresetIDHandler(SetInfo info, String presetNameTitle);
        public event PanelPresetSetProbeByPresetIDHandler eventPanelPresetSetProbeByPresetIDHandler;
        /// <summary>
        /// Raised by showPresetOptions when the long-pressed preset matches both defaultPresetName
        /// and defaultPresetSetID; in that case the panel opens no dialog of its own.
        /// </summary>
        public delegate void PresetCannotBeDeletedHandler();
        public event PresetCannotBeDeletedHandler eventPresetCannotBeDeletedHandler;
        /// <summary>
        /// Raised on a short click that applies a preset, before the B-mode switch, the DoEvents
        /// pump and the frame reset.
        /// </summary>
        public delegate void PanelPresetRunShowLoadingHandler();
        public event PanelPresetRunShowLoadingHandler eventPanelPresetRunShowLoadingHandler;

        /// <summary>
        /// Init_preSetOptions assigns a new instance on each call, so a reference taken before any
        /// preset query is not the instance that later queries read.
        /// </summary>
        public PreSettings preSetOptions = new PreSettings();
        /// <summary>
        /// Starts as the shared MainActivity2 instance and is replaced by whatever
        /// updatePreSettingUI receives; applyPresetOptions writes feature settings into it.
        /// </summary>
        private UIFeature mUIFeature = MainActivity2.mUIFeature;


        /// <summary>
        /// Top-level presets of every group, in the order getPresetInfo returns them; stays null
        /// until the first addNewSettingsOnUI call, and currUsedPos indexes into it.
        /// </summary>
        public List<SetInfo> mListPresettings;
        /// <summary>
        /// Holds the translated name, as returned by GetPresetNameFromResources, not the raw
        /// Name_title.
        /// </summary>
        public String currUsedPresetName = "";
        /// <summary>
        /// -1 means the position is not resolved yet; InitPresetInfo looks it up by name only in
        /// that state.
        /// </summary>
        public int currUsedPos = -1;
        public int currentDeletePos = -1;
        /// <summary>
        /// Works as a pair with defaultPresetName: isDefaultPreset requires both the raw title and
        /// this id to match.
        /// </summary>
        public int defaultPresetSetID = 0;
        public bool[] preset_allow = new bool[] { true, true, true, true, true };
        PresetNameManager mPresetNameManager = new PresetNameManager();
        public string defaultPresetName = "";
        /// <summary>
        /// settingId of the last long-pressed preset; the delete button removes this id from the
        /// database.
        /// </summary>
        int pid = -1;
        /// <summary>
        /// -1 shows the top layer; any other value is the parentIdIndex of the folder whose
        /// children are shown.
        /// </summary>
        private int currentFolderParentIdIndex = -1;
        /// <summary>
        /// Rebuilt on every updatePreSettingUI call with the tiles currently on screen, in slot
        /// order.
        /// </summary>
        List<SetInfo> currentViewList = new List<SetInfo>();
        /// <summary>
        /// settingId of the preset last applied by applyPresetOptions; a long press on that same
        /// custom preset sets it as default without the dialog.
        /// </summary>
        int CurrentPresetId;
        /// <summary>
        /// Holds name, settingId and probeId, in that order, of the preset whose options dialog is
        /// open; stays null until showPresetOptions reaches its dialog branch, and the set-default
        /// button unboxes the last two as int.
        /// </summary>
        object[] CustomPresetInfoRecord;

        // 添加長按檢測所需的變量
        private DateTime mouseDownTime;  // 記錄按下鼠標的時間
        /// <summary>
        /// Compared with TotalMilliseconds on MouseUp using &gt;=, so a press of exactly 500 ms
        /// already counts as long.
        /// </summary>
        private const int LongPressThreshold = 500; // 500 毫秒（0.5 秒）作為長按的閾值

        /// <summary>
        /// InitializeComponent must run first because InitialLayout resizes the controls it
        /// creates; the later BringToFront calls stack the options panel above the add panel, and
        /// both above the close icon and panel_BP.
        /// </summary>
        public PanelPreset()
        {
            InitializeComponent();
            // Sizes from the designer size 533x533: the options panel becomes (int)(533*0.92)=490
            // by (int)(533*0.4)=213, centred at ((533-490)/2, (533-213)/2) = (21, 160).
            this.InitialLayout();

            this.pictureBox_cancel.BringToFront();
            panel_add_preset.BringToFront();
            panel_add_preset.Visible = false;
            panel_Preset_Options.BringToFront();
            panel_Preset_Options.Visible = false;
        }

        /// <summary>
        /// Reloads the top-level preset cache from the library and re-resolves currUsedPos when it
        /// was reset; the probeId argument is not read.
        /// </summary>
        public void InitPresetInfo(int probeId)
        {
            if (mListPresettings != null)
            {
                mListPresettings.Clear();
            }
            // Removes and disposes the old tiles but builds no new ones; callers such as the
            // delete handler call updatePreSettingUI afterwards to show the grid again.
            clearAndDisposePresetControls();

            // getPresetCount and each getPresetInfo call rebuild preSetOptions, so loading n
            // presets rebuilds it n+1 times.
            int presetCount = getPresetCount();
            for (int i = 0; i < presetCount; i++)
            {
                SetInfo info = getPresetInfo(i);
                // Exact, case-sensitive match; the renamed title is what the tile label,
                // isDefaultPreset and the name lookup below all see from now on.
                if (info.Name_title == "Pelvis")
                {
                    info.Name_title = "Pelvis/GYN";
                }
                // Entries with a negative settingId are dropped, so mListPresettings can hold
                // fewer items than presetCount and its indexes need not match getPresetInfo
                // indexes.
                addNewSettingsOnUI(info);
            }

            // The position is only looked up after applyDalvovikDefaultSetting resets it to -1. The
            // first preset whose translated name matches wins.
            if (currUsedPos == -1)
            {
                for (int i = 0; i < mListPresettings.Count; i++)
                {
                    if (mPresetNameManager.GetPresetNameFromResources(mListPresettings[i].Name_title).Equals(currUsedPresetName))
                    {
                        currUsedPresetName = mPresetNameManager.GetPresetNameFromResources(mListPresettings[i].Name_title);
                        currUsedPos = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects preset option names from the library and a parallel group array, then builds a
        /// new PreSettings from them. Example: if group 0 yields 3 names and group 1 yields 2,
        /// presetOptions has 5 entries and specialPresets is {0,0,0,1,1}.
        /// </summary>
        private void Init_preSetOptions()
        {
            int probeId = LibManager.libGetProbeRealId();
            string[] presetOptions;
            int[] specialPresets;
            // Same threshold test on parameter 241 that updatePreSettingUI uses to show a second
            // probe label; insertPresetInfoIntoDB and deletePresetFromDB repeat this whole build.
            if (LibManager.libDalvovikGetParam(0, 241) >= 1.0)
            {
                string[] presetOptions_p1 = LibManager.libGetPresetOptions(0); // Probe 1
                string[] presetOptions_p2 = LibManager.libGetPresetOptions(1); // Probe 2
                int totalLength = presetOptions_p1.Length + presetOptions_p2.Length;
                presetOptions = new string[totalLength];
                specialPresets = new int[totalLength]; // Group of each preset (0 = probe 1, 1 = probe 2)

                // Process Probe 1 (Top section)
                System.Array.Copy(presetOptions_p1, 0, presetOptions, 0, presetOptions_p1.Length);
                for (int i = 0; i < presetOptions_p1.Length; i++)
                {
                    specialPresets[i] = 0; // Probe 1
                }

                // Process Probe 2 (Bottom section)
                System.Array.Copy(presetOptions_p2, 0, presetOptions, presetOptions_p1.Length, presetOptions_p2.Length);
                // Starts where group 0 ended, so every slot copied from the second array is tagged
                // 1.
                for (int i = presetOptions_p1.Length; i < totalLength; i++)
                {
                    specialPresets[i] = 1; // Probe 2
                }
                System.Console.WriteLine(string.Join(", ", presetOptions));
            }
            else
            {
                presetOptions = LibManager.libGetPresetOptions(0);
                specialPresets = new int[(presetOptions.Length)];
                for (int i = 0; i < specialPresets.Length; i++)
                {
                    specialPresets[i] = 0;
                }
                System.Console.WriteLine(string.Join(", ", presetOptions));
            }

            // Init also receives the shared preferences, so stored settings can affect the
            // resulting list.
            preSetOptions = new PreSettings();
            preSetOptions.Init(probeId, presetOptions, SharedPreferences.prefs, specialPresets);
        }

        /// <summary>
        /// Stores a name and resets both positions to -1 so that the next InitPresetInfo searches
        /// for it; the name is compared against translated names, so it must be given in that form.
        /// </summary>
        public void applyDalvovikDefaultSetting(string name_Title)
        {
            this.currUsedPresetName = name_Title;
            this.currUsedPos = -1;
            this.currentDeletePos = -1;
        }

    

        /// <summary>
        /// Only appends to the cache, creating it on first use; no controls are made here. Returns
        /// false and skips the entry when settingId is below 0.
        /// </summary>
        public bool addNewSettingsOnUI(SetInfo inf)
        {
            if (mListPresettings == null)
            {
                mListPresettings = new List<SetInfo>();
            }
            if (inf.settingId > -1)
            {
                mListPresettings.Add(inf);
                return true;
            }
            Console.WriteLine("debug", "addNewSettings fail.");
            return false;
        }

        /// <summary>
        /// Only hides the whole control; optionNum, the open folder and the cache are kept for the
        /// next time it is shown.
        /// </summary>
        private void pictureBox_cancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Changes only the folder state; nothing is redrawn until updatePreSettingUI runs.
        /// </summary>
        public void ResetFolderToFirstLayer()
        {
            currentFolderParentIdIndex = -1;
        }

        /// <summary>
        /// Compares the raw Name_title, not the translated name, together with the settingId.
        /// </summary>
        private bool isDefaultPreset(SetInfo ps)
        {
            return ps.Name_title.Equals(this.defaultPresetName) && ps.settingId == this.defaultPresetSetID;
        }

        /// <summary>
        /// Lets a folder tile carry the default badge when any of its children is the default
        /// preset.
        /// </summary>
        private bool folderContainsDefault(int parentIdIndex)
        {
            int childCount = getChildPresetCount(parentIdIndex);
            for (int i = 0; i < childCount; i++)
            {
                if (isDefaultPreset(getChildPresetInfo(parentIdIndex, i)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -1 both when the id is a top-level preset and when it is found nowhere;
        /// otherwise returns the parentIdIndex of the first folder, in top-level order, whose
        /// children include it.
        /// </summary>
        private int findFolderOfPreset(int settingId)
        {
            int presetCount = getPresetCount();
            for (int i = 0; i < presetCount; i++)
            {
                if (getPresetInfo(i).settingId == settingId)
                {
                    return -1;
                }
            }
            for (int i = 0; i < presetCount; i++)
            {
                int pidx = getPresetInfo(i).parentIdIndex;
                if (pidx < 0)
                {
                    continue;
                }
                int childCount = getChildPresetCount(pidx);
                for (int j = 0; j < childCount; j++)
                {
                    if (getChildPresetInfo(pidx, j).settingId == settingId)
                    {
                        return pidx;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds the whole panel: a header with probe-group labels and the add button, then a
        /// scrolling grid of tiles for the current group and folder. Returns true when any cached
        /// preset title contains "[".
        /// </summary>
        public Boolean updatePreSettingUI(UIFeature uiFeature)
        {
            mUIFeature = uiFeature;

            clearAndDisposePresetControls();

            Panel tmpPanel1 = new Panel();
            // Header height is one sixth of the panel width; with panel_BP 531 wide the header is
            // 531x88 and each probe label is 531/3 = 177 wide.
            tmpPanel1.Size = new Size(panel_BP.Width, panel_BP.Width / 6);
            tmpPanel1.BackColor = Color.Transparent;
            tmpPanel1.Location = new Point(0, 0);

            Label label_probe_type_0 = new Label();
            label_probe_type_0.BackColor = Color.Transparent;
            label_probe_type_0.ForeColor = Color.White;
            label_probe_type_0.Text = getProbeNameDualHead1();
            label_probe_type_0.TextAlign = ContentAlignment.MiddleCenter;
            label_probe_type_0.Font = new Font("微軟正黑體", 28f, FontStyle.Bold, GraphicsUnit.Pixel);
            tmpPanel1.Controls.Add(label_probe_type_0);
            label_probe_type_0.Size = new Size(tmpPanel1.Width / 3, tmpPanel1.Height);
            // The label is as tall as the header, so its y works out to 0.
            label_probe_type_0.Location = new Point(0, tmpPanel1.Height / 2 - label_probe_type_0.Height / 2);

            // dual-head probe: show right-side probe name
            if (LibManager.libDalvovikGetParam(0, 241) >= 1.0)
            {
                Label label_probe_type_1 = new Label();
                label_probe_type_1.Text = getProbeNameDualHead2();
                label_probe_type_1.TextAlign = ContentAlignment.MiddleCenter;
                label_probe_type_1.Font = new Font("微軟正黑體", 28f, FontStyle.Bold, GraphicsUnit.Pixel);
                tmpPanel1.Controls.Add(label_probe_type_1);
                label_probe_type_1.Size = new Size(tmpPanel1.Width / 3, tmpPanel1.Height);
                // Placed directly right of the first label at the same height.
                label_probe_type_1.Location = new Point(label_probe_type_0.Location.X + label_probe_type_0.Width, tmpPanel1.Height / 2 - label_probe_type_0.Height / 2); ;

                // The label of the group in optionNum gets the green highlight with black text;
                // any other optionNum value leaves neither label highlighted.
                if (optionNum == 0)
                {
                    label_probe_type_0.BackColor = ColorTranslator.FromHtml("#84fc5d");
                    label_probe_type_1.BackColor = Color.Transparent;
                    label_probe_type_0.ForeColor = Color.Black;
                    label_probe_type_1.ForeColor = Color.White;
                }
                else if (optionNum == 1)
                {
                    label_probe_type_0.BackColor = Color.Transparent;
                    label_probe_type_1.BackColor = ColorTranslator.FromHtml("#84fc5d");
                    label_probe_type_0.ForeColor = Color.White;
                    label_probe_type_1.ForeColor = Color.Black;
                }
                // Click handlers exist only in the two-group layout; with one group the label
                // cannot change optionNum.
                label_probe_type_0.Click += new System.EventHandler(this.label_probe_name_0_Click);
                label_probe_type_1.Click += new System.EventHandler(this.label_probe_name_1_Click);
            }

            PictureBox pictureBox_add_0 = new PictureBox();
            tmpPanel1.Controls.Add(pictureBox_add_0);
            // Paths are relative to the working directory; the image set here is replaced in the
            // branch below when the button is shown.
            pictureBox_add_0.Image = Image.FromFile(@".\Resource\PresetIcon\icon_add_btn_default.png");
            pictureBox_add_0.Size = new Size(tmpPanel1.Height * 4 / 5, tmpPanel1.Height * 4 / 5);
            pictureBox_add_0.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_add_0.Location = new Point(tmpPanel1.Width - pictureBox_add_0.Width * 5 / 4, tmpPanel1.Height / 2 - pictureBox_add_0.Height / 2);
            if (!mUIFeature.isBladderMeasure() && !mUIFeature.isSplitScreen())
            {
                pictureBox_add_0.Visible = true;
                // The add button is active only while the viewed group is the group of the last
                // applied preset; otherwise it shows the disabled image and has no click handler.
                if (currPresetGroupID == optionNum)
                {
                    pictureBox_add_0.Image = Image.FromFile(@".\Resource\PresetIcon\icon_add_btn_default.png");
                    pictureBox_add_0.MouseClick += new MouseEventHandler(showAlertDlg_RenamePreset);
                }
                else
                {
                    pictureBox_add_0.Image = Image.FromFile(@".\Resource\PresetIcon\icon_add_btn_disable.png");
                }
            }
            else
            {
                pictureBox_add_0.Visible = false;
            }

            // A 5 px green line along the bottom of the header, brought to the front so it draws
            // over the labels.
            Panel label_line = new Panel();
            label_line.Size = new Size(panel_BP.Width, 5);
            label_line.BackColor = ColorTranslator.FromHtml("#84fc5d");
            tmpPanel1.Controls.Add(label_line);
            label_line.Location = new Point(0, tmpPanel1.Height - label_line.Height);
            label_line.BringToFront();
            panel_BP.Controls.Add(tmpPanel1);

            Panel tmpPanel_content = new Panel();
            // The content area starts right below the header, fills the rest of panel_BP and
            // scrolls on its own.
            tmpPanel_content.Location = new Point(0, tmpPanel1.Bottom);
            tmpPanel_content.Size = new Size(panel_BP.Width, panel_BP.Height - tmpPanel1.Height);
            tmpPanel_content.BackColor = Color.Transparent;
            tmpPanel_content.AutoScroll = true;

            panel_BP.Controls.Add(tmpPanel_content);

            // Dynamically set x and y delta 
            int prex = 0, prey = 0;
            currentViewList = new List<SetInfo>();
            // At the top layer the cache is filtered by group; inside a folder the children are
            // read fresh from preSetOptions and filtered by the same group.
            if (currentFolderParentIdIndex == -1)
            {
                foreach (SetInfo inf in mListPresettings)
                {
                    if (inf.groupId == optionNum)
                    {
                        currentViewList.Add(inf);
                    }
                }
            }
            else
            {
                int subCount = getChildPresetCount(currentFolderParentIdIndex);
                for (int i = 0; i < subCount; i++)
                {
                    SetInfo inf = getChildPresetInfo(currentFolderParentIdIndex, i);
                    if (inf.groupId == optionNum)
                    {
                        currentViewList.Add(inf);
                    }
                }
            }
            // Three tiles per row. Example with a 531 wide content area: sizex 132, sizey 105,
            // sizey_text 70 and dltx (531-396)/4 = 33, so columns start at x 33, 198 and 363 and
            // rows are 175+10 = 185 apart.
            int sizex = tmpPanel_content.Width / 4;
            int sizey = sizex * 4 / 5;
            int sizey_text = sizey * 2 / 3;
            int dltx = (tmpPanel_content.Width - (sizex * 3)) / (3 + 1);
            int index = -1;
            // Inside a folder a back tile takes slot 0; its null Tag is what MouseUp uses to
            // recognise it.
            if (currentFolderParentIdIndex != -1)
            {
                index++;
                Panel tmpFolder = new Panel();
                tmpFolder.Size = new Size(sizex, sizey + sizey_text);
                tmpFolder.BackColor = Color.Transparent;

                PictureBox tmpBack = new PictureBox();
                tmpBack.Size = new Size(sizey, sizey);
                tmpBack.Image = Image.FromFile(@".\Resource\icon_back.png");
                tmpBack.SizeMode = PictureBoxSizeMode.Zoom;
                tmpBack.BackColor = Color.Transparent;
                tmpBack.Tag = null;
                tmpBack.MouseDown += new MouseEventHandler(this.pictureBox_preset_icon_MouseDown);
                tmpBack.MouseUp += new MouseEventHandler(this.pictureBox_preset_icon_MouseUp);
                tmpFolder.Controls.Add(tmpBack);
                tmpBack.Location = new Point(0, 0);

                // Slot 0 gives column 0 and row 0, so the back tile sits at (dltx, 0).
                int x = ((index) % 3);
                int y = ((index) / 3);
                tmpFolder.Location = new Point(dltx + (x * (sizex + dltx)), (y * (tmpFolder.Height + 10)));

                tmpPanel_content.Controls.Add(tmpFolder);
            }
            for (int i = 0; i < currentViewList.Count; i++)
            {
                SetInfo inf = currentViewList[i];

                Panel tmpPanel = new Panel();
                tmpPanel.Size = new Size(sizex, sizey + sizey_text);
                tmpPanel.BackColor = Color.Transparent;

                PictureBox tmp_pictureBox_1 = new PictureBox();
                tmp_pictureBox_1.Size = new Size(sizey, sizey);

                // Any icon name containing "shallow", in any case, uses the preset_msk icon
                // instead; images loaded from file here are disposed by disposeControlImages on
                // the next rebuild.
                string imgpath = @".\Resource\PresetIcon\" + inf.Name_icon_file + ".png";
                if (inf.Name_icon_file.ToLower().Contains("shallow"))
                {
                    imgpath = @".\Resource\PresetIcon\preset_msk.png";
                }
                tmp_pictureBox_1.Image = new Bitmap(imgpath);
                tmp_pictureBox_1.SizeMode = PictureBoxSizeMode.Zoom;

                tmpPanel.Controls.Add(tmp_pictureBox_1);
                tmp_pictureBox_1.Location = new Point(0, 0);

                Label tmp_label = new Label();
                tmp_label.BackColor = Color.Transparent;
                tmp_label.ForeColor = Color.White;
                // The label shows the translated name while the picture box Name below keeps the
                // raw title.
                tmp_label.Text = mPresetNameManager.GetPresetNameFromResources(inf.Name_title);
                tmp_label.Size = new Size(sizey, sizey_text);
                tmp_label.TextAlign = ContentAlignment.MiddleCenter;
                tmp_label.Font = new Font("微軟正黑體", 18f, FontStyle.Bold, GraphicsUnit.Pixel);
                tmpPanel.Controls.Add(tmp_label);
                tmp_label.Location = new Point(0, tmp_pictureBox_1.Bottom);

                PictureBox pictureBox_default = new PictureBox();
                // The default badge is a square of side sizex - sizey (27 in the example above) to
                // the right of the icon.
                pictureBox_default.Size = new Size(sizex - sizey, sizex - sizey);
                pictureBox_default.Image = Image.FromFile(@".\Resource\PresetIcon\icon_default_btn.png");
                pictureBox_default.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox_default.BackColor = Color.Transparent;
                tmpPanel.Controls.Add(pictureBox_default);
                pictureBox_default.Location = new Point(sizey, 0);
                pictureBox_default.BringToFront();

                // Incremented before use: at the top layer it starts at -1 so the first preset
                // takes slot 0, in a folder the back tile already took slot 0 and children start
                // at slot 1.
                index++;
                int x = ((index) % 3);
                int y = ((index) / 3);
                prex = dltx + (x * (sizex + dltx));
                prey = (y * (tmpPanel.Height + 10));

                tmpPanel.Location = new Point(prex, prey);

                tmpPanel_content.Controls.Add(tmpPanel);

                tmp_pictureBox_1.Name = inf.Name_title;
                tmp_pictureBox_1.Tag = inf;
                tmp_pictureBox_1.MouseDown += new MouseEventHandler(this.pictureBox_preset_icon_MouseDown);
                tmp_pictureBox_1.MouseUp += new MouseEventHandler(this.pictureBox_preset_icon_MouseUp);

                // A folder tile is recognised by parentIdIndex >= 0 and shows the badge when any
                // child is the default preset.
                bool b = isDefaultPreset(inf) || (inf.parentIdIndex >= 0 && folderContainsDefault(inf.parentIdIndex));
                pictureBox_default.Visible = b;
            }

            this.Refresh();

            Boolean showAddPreset = false;

            // Scans the whole cache of every group, not only the tiles on screen.
            int size = mListPresettings.Count;
            for (int i = 0; i < size; i++)
            {
                if (mListPresettings[i].Name_title.Contains("["))
                {
                    showAddPreset = true;
                    break;
                }
            }

            return showAddPreset;
        }
        /// <summary>
        /// Group currently shown, 0 or 1; set by the probe label clicks.
        /// </summary>
        public int optionNum = 0;

        /// <summary>
        /// Copies the children first because Controls.Clear empties the collection being read; the
        /// images of each removed control are disposed before the control itself so bitmaps loaded
        /// from file are released.
        /// </summary>
        private void clearAndDisposePresetControls()
        {
            List<Control> oldControls = panel_BP.Controls.Cast<Control>().ToList();
            panel_BP.Controls.Clear();
            foreach (Control c in oldControls)
            {
                disposeControlImages(c);
                c.Dispose();
            }
        }

        /// <summary>
        /// Depth first, children before the control's own image; only PictureBox.Image is released,
        /// not background images, and the image is detached before disposal so the box never holds
        /// a disposed image.
        /// </summary>
        private static void disposeControlImages(Control c)
        {
            foreach (Control child in c.Controls)
            {
                disposeControlImages(child);
            }
            PictureBox pb = c as PictureBox;
            if (pb != null && pb.Image != null)
            {
                Image img = pb.Image;
                pb.Image = null;
                img.Dispose();
            }
        }

        /// <summary>
        /// Group of the last applied preset; updatePreSettingUI enables the add button only while
        /// it equals optionNum.
        /// </summary>
        public int currPresetGroupID = 0;
        /// <summary>
        /// Reads string array parameter 620 from the library and returns its first name. The
        /// pointer table is read from element size onwards, each element pointing at a
        /// NUL-terminated UTF-8 string; with size 2 the names come from elements 2 and 3.
        /// </summary>
        private unsafe string getProbeNameDualHead1()
        {
            int size = 0;
            int maxSize = 0;
            string[] names1 = null;
            // Get the preset group name of the first probe head
            char** nameArrPtr = LibManager.libDalvovikGetStrArray(620, 0, ref size, ref maxSize);
            if (size > 0)
            {
                names1 = new string[size];
                for (int i = 0; i < size; i++)
                {
                    // Pointer arithmetic on char** steps by whole pointers, so + size + i selects
                    // the i-th name pointer after size header entries; casting to byte* lets the
                    // string be scanned byte by byte.
                    byte* stringPtr = (byte*)*(nameArrPtr + size + i); // Skip header, access name one size
                    int strLen = 0;
                    byte* ptr = stringPtr;
                    while (*ptr != 0)
                    {
                        ptr++;
                        strLen++;
                    }
                    // Bytes are decoded as UTF-8, so the length counted above is in bytes, not
                    // characters.
                    String str = System.Text.Encoding.UTF8.GetString(stringPtr, strLen);
                    names1[i] = str;
                }
            }
            return names1[0];
        }

        /// <summary>
        /// Same reading as getProbeNameDualHead1 but for string array parameter 621.
        /// </summary>
        public unsafe string getProbeNameDualHead2()
        {
            int size = 0;
            int maxSize = 0;
            string[] names1 = null;
            // Get the preset group name of the second probe head
            char** nameArrPtr = LibManager.libDalvovikGetStrArray(621, 0, ref size, ref maxSize);
            if (size > 0)
            {
                names1 = new string[size];
                for (int i = 0; i < size; i++)
                {
                    byte* stringPtr = (byte*)*(nameArrPtr + size + i); // Skip header, access name one size
                    int strLen = 0;
                    byte* ptr = stringPtr;
                    while (*ptr != 0)
                    {
                        ptr++;
                        strLen++;
                    }
                    String str = System.Text.Encoding.UTF8.GetString(stringPtr, strLen);
                    names1[i] = str;
                }
            }
            return names1[0];
        }

        /// <summary>
        /// Removes only the first cached entry with that settingId and leaves the tiles as they
        /// are.
        /// </summary>
        private void removeSettingsOnUI(int settingId)
        {
            for (int i = 0; i < mListPresettings.Count; i++)
            {
                if (mListPresettings[i].settingId.Equals(settingId))
                {
                    mListPresettings.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Switching group always returns to the top layer, since a folder index from one group has
        /// no meaning in the other.
        /// </summary>
        private void label_probe_name_0_Click(object sender, EventArgs e)
        {
            optionNum = 0;
            currentFolderParentIdIndex = -1;
            this.updatePreSettingUI(mUIFeature);
        }
        private void label_probe_name_1_Click(object sender, EventArgs e)
        {
            optionNum = 1;
            currentFolderParentIdIndex = -1;
            this.updatePreSettingUI(mUIFeature);
        }

        /// <summary>
        /// Only left presses record a time; the time is shared by all tiles, so MouseUp measures
        /// from the last left press on any of them.
        /// </summary>
        private void pictureBox_preset_icon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseDownTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Decides what a left release does: back tile, long press, folder open or preset apply,
        /// checked in that order.
        /// </summary>
        private void pictureBox_preset_icon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            TimeSpan mouseDuration = DateTime.Now - mouseDownTime;
            // The back tile has a null Tag and returns to the top layer whatever the press length.
            SetInfo inf = (sender as PictureBox).Tag as SetInfo;
            if (inf == null)
            {
                currentFolderParentIdIndex = -1;
                updatePreSettingUI(mUIFeature);
                return;
            }

            // A long press on any tile whose parentIdIndex is 0 or more, which at the top layer is
            // a folder tile, does nothing.
            if (mouseDuration.TotalMilliseconds >= LongPressThreshold)
            {
                if (inf.parentIdIndex >= 0)
                {
                    return;
                }

                showPresetOptions(inf, inf.Name_title);
                return;
            }

            // Opening a folder happens only from the top layer; inside a folder a tile with
            // parentIdIndex >= 0 falls through and is applied.
            if (currentFolderParentIdIndex == -1 && inf.parentIdIndex >= 0)
            {
                currentFolderParentIdIndex = inf.parentIdIndex;
                updatePreSettingUI(mUIFeature);
                return;
            }

            // Order kept here: loading event, switch to B mode if needed, DoEvents so queued UI
            // messages are handled, frame reset, then the preset is recorded and applied.
            eventPanelPresetRunShowLoadingHandler();

            if (LibManager.GetMode() != Listener.EnumMode.MODE_B) //切換B模式
            {
                LibManager.libSwitchToBMode();
            }

            System.Windows.Forms.Application.DoEvents();
            LibManager.libResetFrame();

            currUsedPresetName = mPresetNameManager.GetPresetNameFromResources(inf.Name_title);
            // Top-level tiles hold the cached objects, so they are found; a child taken from
            // getChildPresetInfo is only found if SetInfo equality matches it, otherwise
            // currUsedPos becomes -1.
            currUsedPos = mListPresettings.IndexOf(inf);
            currPresetGroupID = inf.groupId;

            applyPresetOptions(inf);
        }


        /// <summary>
        /// Only a left click opens the add dialog, sized to 90% by 40% of the control and centred;
        /// for 533x533 that is 479x213 at (27, 160).
        /// </summary>
        private void showAlertDlg_RenamePreset(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    int wdth = (int)(this.Width * 0.9);
                    int hght = (int)(this.Height * 0.4);
                    panel_add_preset.Size = new Size(wdth, hght);
                    int posi_x = (this.Width - panel_add_preset.Width) / 2;
                    int posi_y = (this.Height - panel_add_preset.Height) / 2;
                    panel_add_preset.Location = new Point(posi_x, posi_y);

                    panel_add_preset.Visible = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// idx indexes preSetOptions, not mListPresettings; parameter 276 is set to the preset's
        /// partId before the probe switch, as in setProbeByPresetInfo.
        /// </summary>
        public bool setProbeByPresetIdx(int idx)
        {
            int presetId = getPresetInfo(idx).settingId;
            int partId = getPresetInfo(idx).partId;

            LibManager.libDalvovikSetParam(0, 276, partId, 0);
            return MainActivity2.setProbeByPresetID(presetId, true);
        }

        /// <summary>
        /// An empty name shows a message and keeps the dialog open; any non-empty name, including
        /// whitespace, is inserted into the group in optionNum and the text box is cleared.
        /// </summary>
        private void button_add_preset_ok_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(textBox_enter_name.Text))
            {
                MessageBox.Show(Ultrasound.Properties.Resources.preset_name_add_empty, Ultrasound.Properties.Resources.Custom_Message,
               MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }

            panel_add_preset.Visible = false;

            ExecSqlInsert(mListPresettings.Count - 1, textBox_enter_name.Text, optionNum);
            textBox_enter_name.Text = "";
        }

        /// <summary>
        /// Creates a preset with a new id from the library and the preset_customization icon,
        /// stores it, reloads the cache, records the current mDefpart_idx under the new id, syncs
        /// mappings to the kernel, then opens the folder that holds the new preset, or the top
        /// layer, and redraws.
        /// </summary>
        private void ExecSqlInsert(int position, String newName, int groupID)
        {
            int newid = this.getNewSettingId();

            SetInfo info = new SetInfo(newName, "preset_customization");
            info.settingId = newid;
            info.groupId = groupID;

            int result = insertPresetInfoIntoDB(info);

            // The cache is reloaded whatever insertPresetInfoIntoDB returned, and this reload does
            // not apply the Pelvis renaming that InitPresetInfo does.
            mListPresettings.Clear();
            int presetCount = getPresetCount();
            for (int i = 0; i < presetCount; i++)
            {
                SetInfo inf = getPresetInfo(i);
                addNewSettingsOnUI(inf);
            }

            // applyPresetOptions reads this value back with int.Parse for ids between 10000 and
            // 12000.
            SharedPreferences.prefs.WriteXML(info.settingId.ToString(), MainActivity2.mDefpart_idx.ToString(),
                       SharedPreferences.prefs.GetUserSetXmlPath());
            DeviceConnActivity.SyncInheritPresetIdMappingsToKernel();

            currentFolderParentIdIndex = findFolderOfPreset(newid);
            this.updatePreSettingUI(mUIFeature);
        }

        private void button_add_preset_cancel_Click(object sender, EventArgs e)
        {
            panel_add_preset.Visible = false;
        }


        /// <summary>
        /// Inserts through the library and, only when the returned id is positive, rebuilds
        /// preSetOptions as a new instance with the same two-group logic as Init_preSetOptions;
        /// returns the library's id.
        /// </summary>
        private int insertPresetInfoIntoDB(SetInfo info)
        {
            int sid = LibManager.libSQLInsertPreset(info.settingId, info.Name_title, info.Name_icon_file);

            if (sid > 0)
            {
                //Reload...
                int probeId = LibManager.libGetProbeRealId();
                string[] presetOptions;
                int[] specialPresets;
                if (LibManager.libDalvovikGetParam(0, 241) >= 1.0)
                {
                    string[] presetOptions_p1 = LibManager.libGetPresetOptions(0); // Probe 1
                    string[] presetOptions_p2 = LibManager.libGetPresetOptions(1); // Probe 2
                    int totalLength = presetOptions_p1.Length + presetOptions_p2.Length;
                    presetOptions = new string[totalLength];
                    specialPresets = new int[totalLength]; // Group of each preset (0 = probe 1, 1 = probe 2)

                    // Process Probe 1 (Top section)
                    System.Array.Copy(presetOptions_p1, 0, presetOptions, 0, presetOptions_p1.Length);
                    for (int i = 0; i < presetOptions_p1.Length; i++)
                    {
                        specialPresets[i] = 0; // Probe 1
                    }

                    // Process Probe 2 (Bottom section)
                    System.Array.Copy(presetOptions_p2, 0, presetOptions, presetOptions_p1.Length, presetOptions_p2.Length);
                    for (int i = presetOptions_p1.Length; i < totalLength; i++)
                    {
                        specialPresets[i] = 1; // Probe 2
                    }
                }
                else
                {
                    presetOptions = LibManager.libGetPresetOptions(0);
                    System.Console.WriteLine(string.Join(", ", presetOptions));
                    specialPresets = new int[(presetOptions.Length)];
                    for (int i = 0; i < specialPresets.Length; i++)
                    {
                        specialPresets[i] = 0;
                    }
                }

                preSetOptions = new PreSettings();
                preSetOptions.Init(probeId, presetOptions, SharedPreferences.prefs, specialPresets);
            }

            return sid;
        }

        private void button_Preset_Options_cancel_Click(object sender, EventArgs e)
        {
            panel_Preset_Options.Visible = false;
            return;
        }

        /// <summary>
        /// Deletes the preset stored in pid by the last long press; on success the cache and grid
        /// are rebuilt, and the dialog is hidden either way.
        /// </summary>
        private void button_Preset_Options_delete_preset_Click(object sender, EventArgs e)
        {
            bool result = deletePresetFromDB(pid);
            if (result)
            {
                this.InitPresetInfo(LibManager.libGetProbeRealId());
                this.updatePreSettingUI(mUIFeature);
            }

            panel_Preset_Options.Visible = false;
        }

        /// <summary>
        /// Deletes through the library and on success re-initialises the existing preSetOptions
        /// instance rather than creating a new one; returns the library's result.
        /// </summary>
        private bool deletePresetFromDB(int uid)
        {
            bool result = LibManager.libSQLDeletePreset(uid);
            if (result)
            {
                //Reload...
                int probeId = LibManager.libGetProbeRealId();
                string[] presetOptions;
                int[] specialPresets;
                if (LibManager.libDalvovikGetParam(0, 241) >= 1.0)
                {
                    string[] presetOptions_p1 = LibManager.libGetPresetOptions(0); // Probe 1
                    string[] presetOptions_p2 = LibManager.libGetPresetOptions(1); // Probe 2
                    int totalLength = presetOptions_p1.Length + presetOptions_p2.Length;
                    presetOptions = new string[totalLength];
                    specialPresets = new int[totalLength]; // Group of each preset (0 = probe 1, 1 = probe 2)

                    // Process Probe 1 (Top section)
                    System.Array.Copy(presetOptions_p1, 0, presetOptions, 0, presetOptions_p1.Length);
                    for (int i = 0; i < presetOptions_p1.Length; i++)
                    {
                        specialPresets[i] = 0; // Probe 1
                    }

                    // Process Probe 2 (Bottom section)
                    System.Array.Copy(presetOptions_p2, 0, presetOptions, presetOptions_p1.Length, presetOptions_p2.Length);
                    for (int i = presetOptions_p1.Length; i < totalLength; i++)
                    {
                        specialPresets[i] = 1; // Probe 2
                    }
                }
                else
                {
                    presetOptions = LibManager.libGetPresetOptions(0);
                    System.Console.WriteLine(string.Join(", ", presetOptions));
                    specialPresets = new int[(presetOptions.Length)];
                    for (int i = 0; i < specialPresets.Length; i++)
                    {
                        specialPresets[i] = 0;
                    }
                }
                preSetOptions.Init(probeId, presetOptions, SharedPreferences.prefs, specialPresets);
            }

            return result;
        }

        /// <summary>
        /// Each accessor rebuilds preSetOptions first, so every result reflects the library's state
        /// at the moment of the call.
        /// </summary>
        public int getPresetCount()
        {
            Init_preSetOptions();
            return preSetOptions.getInfoCount();
        }

        public SetInfo getPresetInfo(int idx)
        {
            Init_preSetOptions();
            return preSetOptions.getSetInfo(idx);
        }

        public int getPresetId(int idx)
        {
            Init_preSetOptions();
            return preSetOptions.getSetInfo(idx).settingId;
        }

        public List<SetInfo> getAllSetInfo()
        {
            Init_preSetOptions();
            return preSetOptions.getAllSetInfo();
        }

        public int getChildPresetCount(int parentIdIndex)
        {
            Init_preSetOptions();
            return preSetOptions.getChildCount(parentIdIndex);
        }

        public SetInfo getChildPresetInfo(int parentIdIndex, int childIdx)
        {
            Init_preSetOptions();
            return preSetOptions.getChildSetInfo(parentIdIndex, childIdx);
        }

        /// <summary>
        /// The rebuild does not feed the returned value, which is library parameter 249 read as an
        /// integer.
        /// </summary>
        public int getNewSettingId()
        {
            Init_preSetOptions();
            return (int)LibManager.libDalvovikGetParamInt(0, 249);
        }

        /// <summary>
        /// The casts rely on the order name, settingId, probeId used when showPresetOptions filled
        /// the record.
        /// </summary>
        private void button_Preset_Options_set_default_Click(object sender, EventArgs e)
        {
            this.SetDefaultCustomPreset(CustomPresetInfoRecord[0].ToString(), (int)CustomPresetInfoRecord[1], (int)CustomPresetInfoRecord[2]);
            panel_Preset_Options.Visible = false;
        }

        /// <summary>
        /// Handles a long press: the current default raises an event, any id not in 10001 to 12000
        /// becomes the default at once, the currently applied custom preset becomes default
        /// directly, and other custom presets open the options dialog. pid is set first so the
        /// delete button has a target.
        /// </summary>
        private void showPresetOptions(SetInfo ps, String Name_title_temp)
        {
            pid = ps.settingId;
            if (ps.Name_title.Equals(this.defaultPresetName) && ps.settingId == this.defaultPresetSetID)
            {
                eventPresetCannotBeDeletedHandler();

                return;
            }

            int _pid = ps.settingId;
            if (_pid <= 10000 || _pid > 12000)
            {
                defaultPresetName = ps.Name_title;
                defaultPresetSetID = ps.settingId;
                string key;
                if (DeviceConnActivity.bWindows_USB_select)
                {
                    // Over USB the key suffix is the probe's real id in uppercase hex, so 255
                    // gives "FF"; otherwise it is the second '-' separated part of the SSID, so
                    // "A-B-C" gives "B".
                    key = "LongPressDefaultPreset_" + getRealProbeTypeHex(LibManager.libGetProbeRealId());

                }
                else
                {
                    key = "LongPressDefaultPreset_" + Probe.SSID.Split('-')[1];
                }
                // The value is partId then settingId; partId 3 and settingId 42 give "3_42".
                string value = string.Format("{0}_{1}", (int)ps.partId, (int)ps.settingId);
                SharedPreferences.prefs.WriteXML(key, value, SharedPreferences.prefs.GetUserSetXmlPath());

                // Redrawn so the default badge moves to the new preset.
                updatePreSettingUI(mUIFeature);
                Console.WriteLine("applyPresetOptions -> " + key + ":" + value);

                return;
            }

            // A custom preset that is currently applied skips the dialog and is made default.
            if (CurrentPresetId == pid)
            {
                this.SetDefaultCustomPreset(ps.Name_title, ps.settingId, ps.probeId);
                return;
            }

            CustomPresetInfoRecord = new object[3] { ps.Name_title, ps.settingId, ps.probeId };
            label_PresetName.Text = Name_title_temp;
            textBox_Preset_Options_title.Text = Resources.long_press_preset_msg;
            panel_Preset_Options.Visible = true;
        }

        /// <summary>
        /// Stores the given preset as default in memory and in the user XML under the same
        /// probe-based key as showPresetOptions, then redraws. The value holds settingId twice, so
        /// 10005 gives "10005_10005".
        /// </summary>
        private void SetDefaultCustomPreset(String Name_title, int settingId, int probeId)
        {
            defaultPresetName = Name_title;
            defaultPresetSetID = settingId;
            string key;
            if (DeviceConnActivity.bWindows_USB_select)
            {
                key = "LongPressDefaultPreset_" + getRealProbeTypeHex(LibManager.libGetProbeRealId());

            }
            else
            {
                key = "LongPressDefaultPreset_" + Probe.SSID.Split('-')[1];
            }
            string value = string.Format("{0}_{1}", (int)settingId, (int)settingId);
            SharedPreferences.prefs.WriteXML(key, value, SharedPreferences.prefs.GetUserSetXmlPath());

            updatePreSettingUI(mUIFeature);
        }

        /// <summary>
        /// Sets the part ids and UI features for the preset, then applies it. For ids strictly
        /// between 10000 and 12000 mDefpart_idx comes from the user XML entry written when the
        /// preset was created; int.Parse throws FormatException if that entry is empty or not a
        /// number.
        /// </summary>
        private void applyPresetOptions(SetInfo ps)
        {
            string Name_title = ps.Name_title;
            bool[] mAllow = ps.modeAllow;
            int settingId = ps.settingId;
            MainActivity2.preset_partid = ps.partId;
            if (settingId > 10000 && settingId < 12000)
            {
                MainActivity2.mDefpart_idx = int.Parse(SharedPreferences.prefs.ReadXML(settingId.ToString(), "", SharedPreferences.prefs.GetUserSetXmlPath()));
                this.CurrentPresetId = ps.settingId;

            }
            else
            {
                MainActivity2.mDefpart_idx = ps.partId;
                this.CurrentPresetId = ps.settingId;
            }

            // Features are set before the probe switch in applyPreset, from the part index chosen
            // above and the preset's own partId.
            mUIFeature.setFeature(MainActivity2.mDefpart_idx, MainActivity2.preset_partid);
            this.applyPreset(ps, Name_title);
        }

        /// <summary>
        /// The preset event is raised only when the probe switch reports success.
        /// </summary>
        private void applyPreset(SetInfo ps, String title)
        {
            Console.WriteLine("applyPreset -> start");

            if (setProbeByPresetInfo(ps))
            {
                eventPanelPresetSetProbeByPresetIDHandler(ps, title);
            }
        }

        /// <summary>
        /// Same two library steps as setProbeByPresetIdx, but from a SetInfo already in hand.
        /// </summary>
        public bool setProbeByPresetInfo(SetInfo info)
        {
            LibManager.libDalvovikSetParam(0, 276, info.partId, 0);
            return MainActivity2.setProbeByPresetID(info.settingId, true);
        }

        /// <summary>
        /// Uppercase hex with no prefix or padding: 10 gives "A", 4096 gives "1000".
        /// </summary>
        public string getRealProbeTypeHex(int decimalValue)
        {
            return decimalValue.ToString("X");
        }

        /// <summary>
        /// Lays out the options dialog in proportion to the control. With 533x533: panel 490x213,
        /// message box 426x106 at (32, 53), and three buttons 137x63 centred at 1/6, 3/6 and 5/6 of
        /// 490, so at x 13, 177 and 340, with their tops at 53+106 = 159.
        /// </summary>
        private void InitialLayout()
        {
            //Preset options dlg
            int panel_wdth = (int)(this.Width * 0.92);
            int panel_hght = (int)(this.Height * 0.4);
            panel_Preset_Options.Size = new Size(panel_wdth, panel_hght);
            int posi_x = (this.Width - panel_Preset_Options.Width) / 2;
            int posi_y = (this.Height - panel_Preset_Options.Height) / 2;
            panel_Preset_Options.Location = new Point(posi_x, posi_y);

            //Message
            int title_wdth = (int)(this.Width * 0.8);
            int title_hght = (int)(this.Height * 0.2);
            this.textBox_Preset_Options_title.Size = new Size(title_wdth, title_hght);
            this.textBox_Preset_Options_title.Font = new Font("微軟正黑體", 30f, FontStyle.Bold, GraphicsUnit.Pixel);

            posi_x = (panel_Preset_Options.Width - textBox_Preset_Options_title.Width) / 2;
            posi_y = (panel_Preset_Options.Height - textBox_Preset_Options_title.Height) / 2;
            this.textBox_Preset_Options_title.Location = new Point(posi_x, posi_y);

            this.label_PresetName.Font = new Font("微軟正黑體", 24f, FontStyle.Bold, GraphicsUnit.Pixel);
            // Centres the name label vertically in the gap above the message box, using the label
            // height current at this point.
            posi_y = (textBox_Preset_Options_title.Location.Y - label_PresetName.Height) / 2;
            this.label_PresetName.Location = new Point(textBox_Preset_Options_title.Location.X, posi_y);

            //Cancel button
            int btn_wdth = (int)(this.panel_Preset_Options.Width * 0.28);
            int btn_hght = (int)(this.panel_Preset_Options.Height * 0.3);
            this.button_Preset_Options_cancel.Size = new Size(btn_wdth, btn_hght);

            posi_x = (panel_Preset_Options.Width / 6) - (button_Preset_Options_cancel.Width / 2);
            posi_y = textBox_Preset_Options_title.Location.Y + textBox_Preset_Options_title.Height;
            this.button_Preset_Options_cancel.Location = new Point(posi_x, posi_y);
            this.button_Preset_Options_cancel.BringToFront();

            //Delete preset button
            this.button_Preset_Options_delete_preset.Size = new Size(btn_wdth, btn_hght);

            posi_x = (panel_Preset_Options.Width * 3 / 6) - (button_Preset_Options_delete_preset.Width / 2);
            posi_y = textBox_Preset_Options_title.Location.Y + textBox_Preset_Options_title.Height;
            this.button_Preset_Options_delete_preset.Location = new Point(posi_x, posi_y);
            this.button_Preset_Options_delete_preset.BringToFront();

            //Set Default button
            this.button_Preset_Options_set_default.Size = new Size(btn_wdth, btn_hght);

            posi_x = (panel_Preset_Options.Width * 5 / 6) - (button_Preset_Options_set_default.Width / 2);
            posi_y = textBox_Preset_Options_title.Location.Y + textBox_Preset_Options_title.Height;
            this.button_Preset_Options_set_default.Location = new Point(posi_x, posi_y);
            this.button_Preset_Options_set_default.BringToFront();
        }
    }
}
