/*
 * Builds a column of clickable items in code and forwards each click to a public event that the
 * host subscribes to. InitializeComponent creates each item through NewItem or NewItemTable, which
 * attach one handler to the icon, the caption, the table and, for NewItem, the wrapping panel.
 * InitialLayout must then run once the view has its final size, to size the items and their
 * captions. The two measure items raise the same event and differ only in the static
 * isLeftScrMeasureOn flag, which they set before raising it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// The tool column shown in place of the mode panel while the image is frozen: measure (left
    /// and right screen in dual view), annotate, body mark, save image, save as new file, make
    /// video, AI measure, calendar, conference and printer. Each item is an icon above a caption;
    /// a click on either raises the item's event. The host hides the items it does not offer, and
    /// the column closes up over them.
    /// </summary>
    public partial class FreezeLeftView : UserControl
    {
        #region Delegate

        /// <summary>
        /// Each event has its own delegate with the EventHandler signature. sender is the control
        /// actually clicked (icon, caption, table or panel), not this view.
        /// </summary>
        public delegate void FreezeLeftViewMeasureClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewMeasureClickHandler eventFreezeLeftViewMeasureClickHandler;

        public delegate void FreezeLeftViewAnnotClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewAnnotClickHandler eventFreezeLeftViewAnnotClickHandler;

        public delegate void FreezeLeftViewBodyMarkClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewBodyMarkClickHandler eventFreezeLeftViewBodyMarkClickHandler;

        public delegate void FreezeLeftViewSaveImageClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewSaveImageClickHandler eventFreezeLeftViewSaveImageClickHandler;

        public delegate void FreezeLeftViewSaveAsNewFileClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewSaveAsNewFileClickHandler eventFreezeLeftViewSaveAsNewFileClickHandler;

        public delegate void FreezeLeftViewMakeVideoClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewMakeVideoClickHandler eventFreezeLeftViewMakeVideoClickHandler;

        public delegate void FreezeLeftViewAiMeasureClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewAiMeasureClickHandler eventFreezeLeftViewAiMeasureClickHandler;

        public delegate void FreezeLeftViewCalendarMeasureClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewCalendarMeasureClickHandler eventFreezeLeftViewCalendarMeasureClickHandler;

        public delegate void FreezeLeftViewConferenceClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewConferenceClickHandler eventFreezeLeftViewConferenceClickHandler;

        public delegate void FreezeLeftViewPrinterClickHandler(object sender, EventArgs e);
        public event FreezeLeftViewPrinterClickHandler eventFreezeLeftViewPrinterClickHandler;

        #endregion

        /// <summary>
        /// In dual view the measure tools act on the left frozen screen when its own measure item
        /// was the last one clicked, otherwise on the right one. Shared by every measure tool.
        /// </summary>
        public static bool isLeftScrMeasureOn = false;

        /// <summary>
        /// Top-down with no wrapping. FlowLayoutPanel skips hidden controls, which is how the
        /// column closes up over items the host hides.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_items;
        /// <summary>
        /// The item containers are public so the host can show, hide or position things against
        /// them.
        /// </summary>
        public Panel panel_measure_left;
        public PictureBox pictureBox_measure_left;
        private Label label_measure_left;
        public Panel panel_measure;
        public PictureBox pictureBox_measure;
        private Label label_measure;
        public TableLayoutPanel tableLayoutPanel_annot;
        private PictureBox pictureBox_annot;
        private Label label_annot;
        public Panel panel_bodymark;
        private PictureBox pictureBox_bodymark;
        private Label label_bodymark;
        public Panel panel_save;
        private PictureBox pictureBox_save;
        private Label label_save;
        public Panel panel_SaveAsNewFile;
        private PictureBox pictureBox_SaveAsNewFile;
        private Label label_SaveAsNewFile;
        public Panel panel_save_video;
        private PictureBox pictureBox_save_video;
        private Label label_save_video;
        public Panel panel_ai_measure;
        public PictureBox pictureBox_ai_measure;
        /// <summary>
        /// The AI measure icon and caption are public as well as its panel.
        /// </summary>
        public Label label_ai_measure;
        public Panel panel_calendar_measure;
        private PictureBox pictureBox_calendar_measure;
        private Label label_calendar_measure;
        public Panel panel_conference;
        private PictureBox pictureBox_conference;
        private Label label_conference;
        public Panel panel_printer;
        private PictureBox pictureBox_printer;
        private Label label_printer;

        public FreezeLeftView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the items in display order, top to bottom. The left-screen measure item starts
        /// hidden, while every other item starts visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel_items = new FlowLayoutPanel();
            this.SuspendLayout();

            this.flowLayoutPanel_items.Dock = DockStyle.Fill;
            this.flowLayoutPanel_items.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel_items.WrapContents = false;
            this.flowLayoutPanel_items.Margin = new Padding(0);
            this.flowLayoutPanel_items.Padding = new Padding(0);
            this.flowLayoutPanel_items.Name = "flowLayoutPanel_items";

            this.panel_measure_left = NewItem("panel_measure_left", out this.pictureBox_measure_left, out this.label_measure_left,
                Properties.Resources.Lelmeasure57, Properties.Resources.measure, MeasureLeft_Click);
            this.panel_measure_left.Visible = false;
            this.panel_measure = NewItem("panel_measure", out this.pictureBox_measure, out this.label_measure,
                Properties.Resources.Lelmeasure57, Properties.Resources.measure, Measure_Click);

            // The annotate item is its own table, directly in the column, so its Bottom is in
            // this view's coordinates (the host opens the annotate picker beside it).
            this.tableLayoutPanel_annot = NewItemTable("tableLayoutPanel_annot", out this.pictureBox_annot, out this.label_annot,
                Properties.Resources.Lelannotate57, Properties.Resources.annotate, Annot_Click);

            this.panel_bodymark = NewItem("panel_bodymark", out this.pictureBox_bodymark, out this.label_bodymark,
                Properties.Resources.Lelmeasure_Bodymake, Properties.Resources.body_mark, BodyMark_Click);
            this.panel_save = NewItem("panel_save", out this.pictureBox_save, out this.label_save,
                Properties.Resources.Lelsave57, Properties.Resources.save_image, SaveImage_Click);
            this.panel_SaveAsNewFile = NewItem("panel_SaveAsNewFile", out this.pictureBox_SaveAsNewFile, out this.label_SaveAsNewFile,
                Properties.Resources.ic_icon_save_as_new_file, Properties.Resources.review_edit_save_new, SaveAsNewFile_Click);
            this.panel_save_video = NewItem("panel_save_video", out this.pictureBox_save_video, out this.label_save_video,
                Properties.Resources.Lelmeasure_makemovie, Properties.Resources.make_video_title, MakeVideo_Click);
            this.panel_ai_measure = NewItem("panel_ai_measure", out this.pictureBox_ai_measure, out this.label_ai_measure,
                Properties.Resources.ic_AIMeasure_off, Properties.Resources.ai_measure_off, AiMeasure_Click);
            this.panel_calendar_measure = NewItem("panel_calendar_measure", out this.pictureBox_calendar_measure, out this.label_calendar_measure,
                Properties.Resources.Calendar_icon, Properties.Resources.make_calendar, CalendarMeasure_Click);
            this.panel_conference = NewItem("panel_conference", out this.pictureBox_conference, out this.label_conference,
                Properties.Resources.icon_freeze_conference, Properties.Resources.freeze_conference, Conference_Click);
            this.panel_printer = NewItem("panel_printer", out this.pictureBox_printer, out this.label_printer,
                Properties.Resources.icon_print_green_btn, Properties.Resources.printer, Printer_Click);

            this.flowLayoutPanel_items.Controls.Add(this.panel_measure_left);
            this.flowLayoutPanel_items.Controls.Add(this.panel_measure);
            this.flowLayoutPanel_items.Controls.Add(this.tableLayoutPanel_annot);
            this.flowLayoutPanel_items.Controls.Add(this.panel_bodymark);
            this.flowLayoutPanel_items.Controls.Add(this.panel_save);
            this.flowLayoutPanel_items.Controls.Add(this.panel_SaveAsNewFile);
            this.flowLayoutPanel_items.Controls.Add(this.panel_save_video);
            this.flowLayoutPanel_items.Controls.Add(this.panel_ai_measure);
            this.flowLayoutPanel_items.Controls.Add(this.panel_calendar_measure);
            this.flowLayoutPanel_items.Controls.Add(this.panel_conference);
            this.flowLayoutPanel_items.Controls.Add(this.panel_printer);

            this.BackColor = Color.Black;
            this.Controls.Add(this.flowLayoutPanel_items);
            this.Name = "FreezeLeftView";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one item as a one-column table with the icon in the top 60 % and the caption in
        /// the bottom 40 %. The click handler goes on the icon, the caption and the table, so a
        /// click anywhere on the item raises the event. The icon's name is derived from the item
        /// name, so "panel_save" becomes "pictureBox_save". The 18 px caption font is replaced
        /// later by InitialLayout.
        /// </summary>
        private TableLayoutPanel NewItemTable(string name, out PictureBox pictureBox, out Label label, Image icon, string text, EventHandler click)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            pictureBox = new PictureBox();
            label = new Label();

            table.ColumnCount = 1;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.RowCount = 2;
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            table.Margin = new Padding(0);
            table.Cursor = Cursors.Hand;
            table.Name = name;

            pictureBox.BackgroundImage = icon;
            pictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Name = name.Replace("tableLayoutPanel_", "pictureBox_").Replace("panel_", "pictureBox_");
            pictureBox.TabStop = false;
            pictureBox.Click += click;

            label.Dock = DockStyle.Fill;
            label.ForeColor = Color.White;
            label.Text = text;
            label.TextAlign = ContentAlignment.TopCenter;
            label.Font = new Font("微軟正黑體", 18F, FontStyle.Regular, GraphicsUnit.Pixel, 136);
            label.Click += click;

            table.Controls.Add(pictureBox, 0, 0);
            table.Controls.Add(label, 0, 1);
            table.Click += click;
            return table;
        }

        /// <summary>
        /// Wraps the item table in a Panel of the same name. The table fills the panel, and the
        /// panel also forwards clicks.
        /// </summary>
        private Panel NewItem(string name, out PictureBox pictureBox, out Label label, Image icon, string text, EventHandler click)
        {
            Panel panel = new Panel();
            TableLayoutPanel table = NewItemTable(name, out pictureBox, out label, icon, text, click);
            table.Dock = DockStyle.Fill;
            panel.Controls.Add(table);
            panel.Margin = new Padding(0);
            panel.Name = name;
            panel.Click += click;
            return panel;
        }

        /// <summary>
        /// Sizes every item to the view's width and to an equal share of its height, and scales
        /// the captions from the host's button font. The view must have its final size first.
        /// </summary>
        public void InitialLayout(Font _btnFont)
        {
            // Captions are 70 % of the host's button font size. Each item is a ninth of the view's
            // height, so a 900 px view gives 100 px items.
            Font font = new Font("微軟正黑體", (float)(_btnFont.Size * 0.7), FontStyle.Regular, GraphicsUnit.Pixel, 136);
            int itemHeight = this.Height / 9;

            foreach (Control item in flowLayoutPanel_items.Controls)
            {
                item.Size = new Size(this.Width, itemHeight);
                // Plain items are Panels whose first child is the table; the annotate item is the
                // table itself. Cell (0, 1) is the caption in both cases.
                TableLayoutPanel table = item as TableLayoutPanel ?? (TableLayoutPanel)item.Controls[0];
                table.GetControlFromPosition(0, 1).Font = font;
            }
        }

        /// <summary>
        /// Set before the event is raised, so handlers already read the new value. Being static, it
        /// is shared by every instance.
        /// </summary>
        private void MeasureLeft_Click(object sender, EventArgs e)
        {
            isLeftScrMeasureOn = true;
            eventFreezeLeftViewMeasureClickHandler?.Invoke(sender, e);
        }

        /// <summary>
        /// Clicking the right-screen measure item clears the flag that the left item set.
        /// </summary>
        private void Measure_Click(object sender, EventArgs e)
        {
            isLeftScrMeasureOn = false;
            eventFreezeLeftViewMeasureClickHandler?.Invoke(sender, e);
        }

        private void Annot_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewAnnotClickHandler?.Invoke(sender, e);
        }

        private void BodyMark_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewBodyMarkClickHandler?.Invoke(sender, e);
        }

        private void SaveImage_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewSaveImageClickHandler?.Invoke(sender, e);
        }

        private void SaveAsNewFile_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewSaveAsNewFileClickHandler?.Invoke(sender, e);
        }

        private void MakeVideo_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewMakeVideoClickHandler?.Invoke(sender, e);
        }

        /// <summary>
        /// The icon and caption of this item are left as they are; any on/off change is up to the
        /// host.
        /// </summary>
        private void AiMeasure_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewAiMeasureClickHandler?.Invoke(sender, e);
        }

        private void CalendarMeasure_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewCalendarMeasureClickHandler?.Invoke(sender, e);
        }

        private void Conference_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewConferenceClickHandler?.Invoke(sender, e);
        }

        private void Printer_Click(object sender, EventArgs e)
        {
            eventFreezeLeftViewPrinterClickHandler?.Invoke(sender, e);
        }
    }
}
