/*
 * Builds the OB date-entry panel in code. InitialLayout must run after the host has sized it,
 * because every size and position is a fraction of Width and Height. Clicks on the LMP or EDD icon
 * or caption, on Confirm and on the close icon become parameterless events. The host swaps the
 * check images and reads the public date boxes. Only the close icon clears and hides the table
 * itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// OB date entry: the user picks LMP or EDD with the two round check icons and types the date
    /// as month, day and year. The host reads the boxes on Confirm; Cancel closes the table.
    /// </summary>
    public partial class CalendarTable : UserControl
    {
        #region Delegate

        /// <summary>
        /// The events carry no sender or arguments, so a handler knows which control was clicked
        /// only from the event it subscribed to.
        /// </summary>
        public delegate void CalendarTableLMPStatusClickHandler();
        public event CalendarTableLMPStatusClickHandler eventCalendarTableLMPStatusClickHandler;

        public delegate void CalendarTableEDDStatusClickHandler();
        public event CalendarTableEDDStatusClickHandler eventCalendarTableEDDStatusClickHandler;

        public delegate void CalendarTableConfirmClickHandler();
        public event CalendarTableConfirmClickHandler eventCalendarTableConfirmClickHandler;

        public delegate void CalendarTableCancelClickHandler();
        public event CalendarTableCancelClickHandler eventCalendarTableCancelClickHandler;

        #endregion

        private Label label_title;
        /// <summary>
        /// The status icons are public so the host can swap the checked and default images.
        /// </summary>
        public PictureBox pictureBox_LMP_status;
        private Label label_LMP;
        public PictureBox pictureBox_EDD_status;
        private Label label_EDD;
        private Label label_month;
        public TextBox textBox_month_val;
        private Label label_day;
        public TextBox textBox_day_val;
        private Label label_year;
        public TextBox textBox_year_val;
        private Label label_confirm;
        private PictureBox pictureBox_close;

        public CalendarTable()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label_title = NewLabel("label_title", Properties.Resources.make_calendar);
            this.pictureBox_LMP_status = NewStatusIcon("pictureBox_LMP_status", Properties.Resources.icon___check_box_circle_green_checked);
            this.pictureBox_LMP_status.Click += new EventHandler(this.LMPStatus_Click);
            this.label_LMP = NewLabel("label_LMP", Properties.Resources.ob_lmp_title);
            this.label_LMP.Click += new EventHandler(this.LMPStatus_Click);
            this.pictureBox_EDD_status = NewStatusIcon("pictureBox_EDD_status", Properties.Resources.icon___check_box_circle_green_Default);
            this.pictureBox_EDD_status.Click += new EventHandler(this.EDDStatus_Click);
            this.label_EDD = NewLabel("label_EDD", Properties.Resources.ob_edd_title);
            this.label_EDD.Click += new EventHandler(this.EDDStatus_Click);
            this.label_month = NewLabel("label_month", Properties.Resources.ob_edt_month);
            this.textBox_month_val = NewTextBox("textBox_month_val");
            this.label_day = NewLabel("label_day", Properties.Resources.ob_edt_day);
            this.textBox_day_val = NewTextBox("textBox_day_val");
            this.label_year = NewLabel("label_year", Properties.Resources.ob_edt_year);
            this.textBox_year_val = NewTextBox("textBox_year_val");
            this.label_confirm = NewLabel("label_confirm", Properties.Resources.confirm);
            this.label_confirm.Cursor = Cursors.Hand;
            this.label_confirm.TextAlign = ContentAlignment.MiddleCenter;
            this.label_confirm.Click += new EventHandler(this.label_confirm_Click);
            this.pictureBox_close = NewStatusIcon("pictureBox_close", Properties.Resources.icon___cancel);
            this.pictureBox_close.Click += new EventHandler(this.pictureBox_close_Click);

            this.SuspendLayout();
            this.BackColor = Color.FromArgb(66, 66, 66);
            this.Controls.AddRange(new Control[] {
                this.label_title, this.pictureBox_LMP_status, this.label_LMP, this.pictureBox_EDD_status, this.label_EDD,
                this.label_month, this.textBox_month_val, this.label_day, this.textBox_day_val,
                this.label_year, this.textBox_year_val, this.label_confirm, this.pictureBox_close });
            this.Name = "CalendarTable";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// No font or size is set here. InitialLayout assigns both.
        /// </summary>
        private Label NewLabel(string name, string text)
        {
            Label label = new Label();
            label.ForeColor = Color.White;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// The image is the background with Zoom, so it scales into whatever square InitialLayout
        /// gives while keeping its proportions.
        /// </summary>
        private PictureBox NewStatusIcon(string name, Image image)
        {
            PictureBox pictureBox = new PictureBox();
            pictureBox.BackgroundImage = image;
            pictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox.Cursor = Cursors.Hand;
            pictureBox.Name = name;
            pictureBox.TabStop = false;
            return pictureBox;
        }

        private TextBox NewTextBox(string name)
        {
            TextBox textBox = new TextBox();
            textBox.BackColor = Color.FromArgb(66, 66, 66);
            textBox.ForeColor = Color.White;
            textBox.BorderStyle = BorderStyle.FixedSingle;
            textBox.TextAlign = HorizontalAlignment.Center;
            textBox.Name = name;
            return textBox;
        }

        /// <summary>
        /// Positions are fractions of the table's size, so the host sizes the table first. The
        /// captions follow the host's button font, divided by the DPI scale as in BSATable.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // The fonts are 1.1 and 1.5 times the host font divided by DPI_scale. A 20 px font at
            // scale 1.25 gives 17.6 px and 24 px.
            Font _lbl = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.1 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font _lblB = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.5 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            // Each row, box and icon is 14% of the height. At a height of 500 that is 70 px, and
            // the icons are 70 px squares.
            int rowHeight = (int)(this.Height * 0.14);
            int iconSize = rowHeight;

            label_title.Font = _lblB;
            label_title.Size = new Size((int)(this.Width * 0.6), rowHeight);
            // Rows start at 4%, 24%, 44% and 84% of the height. At 500 px the title spans 20 to 90
            // and the choices 120 to 190.
            label_title.Location = new Point((int)(this.Width * 0.05), (int)(this.Height * 0.04));

            // LMP / EDD choice on one row.
            pictureBox_LMP_status.Size = new Size(iconSize, iconSize);
            pictureBox_LMP_status.Location = new Point((int)(this.Width * 0.1), (int)(this.Height * 0.24));
            label_LMP.Font = _lbl;
            label_LMP.Size = new Size((int)(this.Width * 0.3), rowHeight);
            label_LMP.Location = new Point(pictureBox_LMP_status.Right, pictureBox_LMP_status.Top);
            pictureBox_EDD_status.Size = new Size(iconSize, iconSize);
            // With width 800 the LMP label covers 150 to 390 and the EDD icon starts at 440, so
            // the two choices don't overlap.
            pictureBox_EDD_status.Location = new Point((int)(this.Width * 0.55), pictureBox_LMP_status.Top);
            label_EDD.Font = _lbl;
            label_EDD.Size = label_LMP.Size;
            label_EDD.Location = new Point(pictureBox_EDD_status.Right, pictureBox_EDD_status.Top);

            // Month / day / year, each caption above its box.
            int columnWidth = (int)(this.Width * 0.25);
            // Columns are 25% wide with a gap of a fifth of a column. At width 800 they start at
            // 80, 320 and 560, and the last one ends at 760.
            int[] columnX = { (int)(this.Width * 0.1), (int)(this.Width * 0.1) + (int)(columnWidth * 1.2), (int)(this.Width * 0.1) + (int)(columnWidth * 2.4) };
            Label[] captions = { label_month, label_day, label_year };
            TextBox[] boxes = { textBox_month_val, textBox_day_val, textBox_year_val };
            for (int i = 0; i < 3; i++)
            {
                captions[i].Font = _lbl;
                captions[i].Size = new Size(columnWidth, rowHeight);
                captions[i].Location = new Point(columnX[i], (int)(this.Height * 0.44));
                boxes[i].Font = _lbl;
                boxes[i].Size = new Size(columnWidth, rowHeight);
                // Each box sits directly under its caption. At height 500 the captions span 220 to
                // 290 and the boxes 290 to 360.
                boxes[i].Location = new Point(columnX[i], captions[i].Bottom);
            }

            label_confirm.Font = _lblB;
            label_confirm.Size = new Size((int)(this.Width * 0.25), rowHeight);
            // For width 800 Confirm is 200 px wide and starts at x 300, which centres it.
            label_confirm.Location = new Point(this.Width / 2 - label_confirm.Width / 2, (int)(this.Height * 0.84));

            // The close icon is a square 5% of the width, pinned to the top-right corner: 40 px at
            // x 760 for width 800.
            pictureBox_close.Size = new Size((int)(this.Width * 0.05), (int)(this.Width * 0.05));
            pictureBox_close.Location = new Point(this.Width - pictureBox_close.Width, 0);
        }

        /// <summary>
        /// Empties the three date boxes.
        /// </summary>
        public void ClearAndResetAllTextBoxesInCalendarTable()
        {
            // The LMP and EDD icons are left as they are.
            textBox_month_val.Text = "";
            textBox_day_val.Text = "";
            textBox_year_val.Text = "";
        }

        /// <summary>
        /// The icon and its caption share this handler, so a click on either raises the same event.
        /// The images are not switched here.
        /// </summary>
        private void LMPStatus_Click(object sender, EventArgs e)
        {
            eventCalendarTableLMPStatusClickHandler?.Invoke();
        }

        private void EDDStatus_Click(object sender, EventArgs e)
        {
            eventCalendarTableEDDStatusClickHandler?.Invoke();
        }

        /// <summary>
        /// Confirm neither hides nor clears the table.
        /// </summary>
        private void label_confirm_Click(object sender, EventArgs e)
        {
            eventCalendarTableConfirmClickHandler?.Invoke();
        }

        /// <summary>
        /// Closes the table with its boxes cleared, and tells the host.
        /// </summary>
        private void pictureBox_close_Click(object sender, EventArgs e)
        {
            // Clearing and hiding come first, so a cancel handler finds empty boxes and a hidden
            // table.
            ClearAndResetAllTextBoxesInCalendarTable();
            this.Hide();
            eventCalendarTableCancelClickHandler?.Invoke();
        }
    }
}
