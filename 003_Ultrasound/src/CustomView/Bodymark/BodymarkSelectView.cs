/*
 * Shows the PNG body-mark images found for the current preset as a grid of clickable thumbnails,
 * under a top bar with a clear button and a close icon. InitialLayout must be called before the
 * view is useful: it sizes the bar and grid from the control's current size, frees the previous
 * thumbnails and reloads the folder. The folder comes from a native preset lookup when that
 * returns a name, and otherwise from a probe-type and body-part path. Clicks are passed out
 * through two events: one carries the chosen image's file path and the other asks to clear the
 * body mark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


namespace Ultrasound.CustomView.Bodymark
{
    public class BodymarkSelectView : UserControl
    {
        /// <summary>
        /// Static, so every instance shares it; InitialLayout replaces it whenever a non-null
        /// feature is passed, and the legacy folder lookup reads it.
        /// </summary>
        private static UIFeature mUIFeature = MainActivity2.mUIFeature;
        public delegate void BodymarkClearViewMouseClickHandler();
		public delegate void BodymarkSelectViewMouseClickHandler(string bodymarkImagePath);
        /// <summary>
        /// Thumbnails created by the last load, kept in the same order as mBodymarkFilePath.
        /// </summary>
        public List<PictureBox> mListPictureBoxImageItem = new List<PictureBox>();
        public List<string> mBodymarkFilePath = new List<string>();
        public event BodymarkSelectViewMouseClickHandler eventBodymarkSelectViewMouseClickHandler;
        public event BodymarkClearViewMouseClickHandler eventBodymarkClearViewMouseClickHandler;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel_bodymark_selectview_topbar;
        private Button button_bodymark_clear;
        private Label label_curr_bodymark_name;
        private FlowLayoutPanel flowLayoutPanel_bodymark_selectview;
        private PictureBox pictureBox_bodymark_close;

        public BodymarkSelectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null uiFeature this returns at once, so nothing is laid out and the thumbnails
        /// from the last load stay as they were; settingId and presetId are not read here.
        /// </summary>
        public void InitialLayout(UIFeature uiFeature, int settingId, int presetId, string label_RP_Curr_Preset_Text)
        {
            if (uiFeature != null)
            {
                mUIFeature = uiFeature;
            }
            else
            {
                return;
            }

            label_curr_bodymark_name.Text = Properties.Resources.current_bodypart + " " + label_RP_Curr_Preset_Text;

            // Layout is proportional to the control's size, e.g. 422x282 gives a 422x40 bar
            // (282/7), a 42x24 clear button at (338, 8), a 16x16 close icon at (406, 0) and a
            // 422x242 grid at y=40.
            panel_bodymark_selectview_topbar.Size = new Size(this.Width, this.Height / 7);
            button_bodymark_clear.Size = new Size(panel_bodymark_selectview_topbar.Width / 10, (int)(panel_bodymark_selectview_topbar.Size.Height * 0.6));
            button_bodymark_clear.Location = new Point(this.Width - (int)(button_bodymark_clear.Width * 2.0), (panel_bodymark_selectview_topbar.Height - button_bodymark_clear.Height) / 2);

            pictureBox_bodymark_close.Size = new Size((int)(panel_bodymark_selectview_topbar.Size.Height * 0.4), (int)(panel_bodymark_selectview_topbar.Size.Height * 0.4));
            pictureBox_bodymark_close.Location = new Point(panel_bodymark_selectview_topbar.Width - pictureBox_bodymark_close.Size.Width, 0);

            label_curr_bodymark_name.Location = new Point(panel_bodymark_selectview_topbar.Width / 50, (panel_bodymark_selectview_topbar.Height - label_curr_bodymark_name.Height) / 2);

            flowLayoutPanel_bodymark_selectview.Size = new Size(this.Width, this.Height - panel_bodymark_selectview_topbar.Height);
            flowLayoutPanel_bodymark_selectview.Location = new Point(0, panel_bodymark_selectview_topbar.Height);

            // After clearing the bodymark, the previous bodymark must not keep showing.
            foreach (PictureBox oldImage in mListPictureBoxImageItem)
            {
                if (oldImage.Image != null)
                {
                    // Image.FromFile keeps the source file open until the image is disposed, so
                    // each bitmap is freed before its box.
                    oldImage.Image.Dispose();
                }
                oldImage.Dispose();
            }
            mListPictureBoxImageItem.Clear();
            mBodymarkFilePath.Clear();
            flowLayoutPanel_bodymark_selectview.Controls.Clear();

            string rootFolderPath = GetBodymarkFolderPath();

            if (System.IO.Directory.Exists(rootFolderPath))
            {
                // Directory.GetFiles gives no promised order, so thumbnail order can differ
                // between machines.
                string[] fileNames = System.IO.Directory.GetFiles(rootFolderPath);
                int index = 0;
                foreach (string filePath in fileNames)
                {
                    // Only files ending in .png, in any letter case, become thumbnails; other
                    // files in the folder are skipped.
                    if (filePath.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                    {
                        PictureBox image = new PictureBox();
                        image.Image = Image.FromFile(filePath);
                        image.SizeMode = PictureBoxSizeMode.Zoom;
                        image.Margin = new Padding((int)(this.Width * 0.0175));
                        // A 422-wide control gives 63x63 thumbnails with a 7-pixel margin on each
                        // side.
                        image.Size = new Size((int)(this.Width * 0.15), (int)((this.Width * 0.15)));
                        // The full file path is stored as the control's Name, and the click
                        // handler uses it both to find the item and as the event argument.
                        image.Name = filePath;
                        flowLayoutPanel_bodymark_selectview.Controls.Add(image);

                        mListPictureBoxImageItem.Add(image);
                        mBodymarkFilePath.Add(filePath);
                        image.MouseClick += new MouseEventHandler(pictureBox_image_item_MouseClick);
                        index++;
                    }
                }
            }
            else
            {
                // A missing folder only writes to the console and leaves the grid empty.
                Console.WriteLine("資料夾不存在。");
            }

        }

        /// <summary>
        /// Asks the native library for a string array for the given body-part index and reads the
        /// entry at position strCount as a zero-terminated UTF-8 byte string; an empty string is
        /// returned when the array, the count or that entry is missing.
        /// </summary>
        private unsafe string GetPresetBodymarkFolderName(int presetPartId)
        {
            int strCount = 0;
            int retStrIndex = 0;
            char** strArray = LibManager.libDalvovikGetStrArray(632, presetPartId, ref strCount, ref retStrIndex);
            if (strArray == null || strCount <= 0 || strArray[strCount] == null)
            {
                return string.Empty;
            }

            byte* ptr = (byte*)strArray[strCount];
            int len = 0;
            // Scans for the terminating zero byte to find the length passed to the decoder.
            while (ptr[len] != 0)
            {
                len++;
            }

            return System.Text.Encoding.UTF8.GetString(ptr, len);
        }

        private string GetBodymarkFolderPath()
        {
            // A non-blank preset name selects ./BodyMark_Icon/<name>, relative to the working
            // directory; a blank name falls back to the probe-based path.
            string presetFolderName = GetPresetBodymarkFolderName(MainActivity2.mDefpart_idx);
            if (!string.IsNullOrWhiteSpace(presetFolderName))
            {
                return System.IO.Path.Combine(".", "BodyMark_Icon", presetFolderName);
            }

            return GetLegacyBodymarkFolderPath();
        }

        private string GetLegacyBodymarkFolderPath()
        {
            // The first folder level depends on the probe type reported by the shared mUIFeature,
            // e.g. a linear probe with body-part index 3 gives ./BodyMark_Icon/1/3.
            string probeFolderName = "1";
            if (mUIFeature.isConvexNoTHI() || mUIFeature.isConvexTHI())
            {
                probeFolderName = "0"; // Convex
            }
            else if (mUIFeature.isMicroConvex() || mUIFeature.isMicroConvexTHISL() || mUIFeature.isPhaseArray() || mUIFeature.isEndo())
            {
                probeFolderName = "2"; // Micro Convex
            }
            else
            {
                probeFolderName = "1"; // Linear
            }
            return System.IO.Path.Combine(".", "BodyMark_Icon", probeFolderName, MainActivity2.mDefpart_idx.ToString());
        }

        private void button_bodymark_clear_Click(object sender, EventArgs e)
        {
		    // Only raises the clear event; this view keeps its thumbnails and stays visible.
		    this.eventBodymarkClearViewMouseClickHandler();
        }

        public void pictureBox_bodymark_close_Click(object sender, EventArgs e)
        {
           // Hides without disposing, so the same instance can be shown again and reloaded by
           // InitialLayout.
           this.Hide();
        }

        private void pictureBox_image_item_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (PictureBox image in mListPictureBoxImageItem)
            {
                // The sender's Name (its file path) is matched against each loaded item, and the
                // select event is raised with that path for each match.
                PictureBox current = (PictureBox)sender;
                if (current.Name.Equals(image.Name))
                {
                    Console.WriteLine("Bodymark image.Name {0} is selected!!", image.Name);
                    this.eventBodymarkSelectViewMouseClickHandler(image.Name);
                }
            }
         }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes child controls, which takes in the thumbnails still
            // inside the grid.
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_bodymark_selectview_topbar = new System.Windows.Forms.Panel();
            this.pictureBox_bodymark_close = new System.Windows.Forms.PictureBox();
            this.button_bodymark_clear = new System.Windows.Forms.Button();
            this.label_curr_bodymark_name = new System.Windows.Forms.Label();
            this.flowLayoutPanel_bodymark_selectview = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_bodymark_selectview_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bodymark_close)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_bodymark_selectview_topbar
            // 
            this.panel_bodymark_selectview_topbar.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.panel_bodymark_selectview_topbar.Controls.Add(this.pictureBox_bodymark_close);
            this.panel_bodymark_selectview_topbar.Controls.Add(this.button_bodymark_clear);
            this.panel_bodymark_selectview_topbar.Controls.Add(this.label_curr_bodymark_name);
            this.panel_bodymark_selectview_topbar.Location = new System.Drawing.Point(0, 0);
            this.panel_bodymark_selectview_topbar.Margin = new System.Windows.Forms.Padding(2);
            this.panel_bodymark_selectview_topbar.Name = "panel_bodymark_selectview_topbar";
            this.panel_bodymark_selectview_topbar.Size = new System.Drawing.Size(422, 63);
            this.panel_bodymark_selectview_topbar.TabIndex = 0;
            // 
            // pictureBox_bodymark_close
            // 
            this.pictureBox_bodymark_close.BackgroundImage = global::Ultrasound.Properties.Resources.close_icon45_45;
            this.pictureBox_bodymark_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_bodymark_close.Location = new System.Drawing.Point(392, 0);
            this.pictureBox_bodymark_close.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox_bodymark_close.Name = "pictureBox_bodymark_close";
            this.pictureBox_bodymark_close.Size = new System.Drawing.Size(30, 32);
            this.pictureBox_bodymark_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_bodymark_close.TabIndex = 2;
            this.pictureBox_bodymark_close.TabStop = false;
            this.pictureBox_bodymark_close.Click += new System.EventHandler(this.pictureBox_bodymark_close_Click);
            // 
            // button_bodymark_clear
            // 
            this.button_bodymark_clear.AutoSize = true;
            this.button_bodymark_clear.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.button_bodymark_clear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_bodymark_clear.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_bodymark_clear.ForeColor = System.Drawing.Color.White;
            this.button_bodymark_clear.Location = new System.Drawing.Point(299, 8);
            this.button_bodymark_clear.Margin = new System.Windows.Forms.Padding(2);
            this.button_bodymark_clear.Name = "button_bodymark_clear";
            this.button_bodymark_clear.Size = new System.Drawing.Size(64, 42);
            this.button_bodymark_clear.TabIndex = 1;
            this.button_bodymark_clear.Text = Ultrasound.Properties.Resources.body_mark_clear;
            this.button_bodymark_clear.UseVisualStyleBackColor = false;
            this.button_bodymark_clear.Click += new System.EventHandler(this.button_bodymark_clear_Click);
            // 
            // label_curr_bodymark_name
            // 
            this.label_curr_bodymark_name.AutoSize = true;
            this.label_curr_bodymark_name.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_curr_bodymark_name.ForeColor = System.Drawing.Color.White;
            this.label_curr_bodymark_name.Location = new System.Drawing.Point(17, 19);
            this.label_curr_bodymark_name.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_curr_bodymark_name.Name = "label_curr_bodymark_name";
            this.label_curr_bodymark_name.Size = new System.Drawing.Size(171, 23);
            this.label_curr_bodymark_name.TabIndex = 0;
            this.label_curr_bodymark_name.Text = Ultrasound.Properties.Resources.current_bodypart;
            // 
            // flowLayoutPanel_bodymark_selectview
            // 
            this.flowLayoutPanel_bodymark_selectview.AutoScroll = true;
            this.flowLayoutPanel_bodymark_selectview.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel_bodymark_selectview.Location = new System.Drawing.Point(0, 62);
            this.flowLayoutPanel_bodymark_selectview.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel_bodymark_selectview.Name = "flowLayoutPanel_bodymark_selectview";
            this.flowLayoutPanel_bodymark_selectview.Size = new System.Drawing.Size(422, 220);
            this.flowLayoutPanel_bodymark_selectview.TabIndex = 1;
            // 
            // BodymarkSelectView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel_bodymark_selectview);
            this.Controls.Add(this.panel_bodymark_selectview_topbar);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BodymarkSelectView";
            this.Size = new System.Drawing.Size(422, 282);
            this.panel_bodymark_selectview_topbar.ResumeLayout(false);
            this.panel_bodymark_selectview_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bodymark_close)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
