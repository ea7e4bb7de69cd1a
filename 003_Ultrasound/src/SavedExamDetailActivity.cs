/*
 * Shows one saved exam, taken from DeviceConnActivity.curPM, as a thumbnail column, the selected
 * picture and a text panel of patient and per-image data. The thumbnail panel drives the page
 * through three events: a click loads the picture, a selection rebuilds the text panel, and an
 * enable event arms the edit button with a frame position. All navigation goes through
 * SwitchToNextForm. Going back initializes the caller and closes this form on a timer tick.
 * Opening a child registers and shows it, then hides this form on a tick unless
 * ResumeFromChildForm came first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
    /// <summary>
    /// One saved exam (DeviceConnActivity.curPM): its photos and videos in a thumbnail column
    /// (SavedExamDetailImageItemPanel), the selected one large, the patient and image data beside
    /// it. The export menu (SavedExamDetailExportView) opens the image picker (export file) or the
    /// report page (export report); the edit button re-opens a saved B-mode frame in
    /// ReviewEditActivity. Opened by SavedExamActivity2 and by MainActivity2's review menu.
    /// </summary>
    public class SavedExamDetailActivity : Form, IReturnToParentForm
    {
        /// <summary>
        /// This is static, so the report page stays reachable by type name. Each report export
        /// replaces it.
        /// </summary>
        public static Form mExportGeneralPDFActivity = null;

        /// <summary>
        /// SwitchToNextForm tells a return apart from opening a child by comparing the target with
        /// this reference.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// This is set just before the timed Close, so FormClosed can tell a navigation close from
        /// the user closing the window.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// This is set when a child resumes the page before the hide timer fires, so the pending
        /// tick skips Hide.
        /// </summary>
        private bool _resumefromchildform = false;

        private SavedExamDetailImageItemPanel mSavedExamDetailImageItemPanel = new SavedExamDetailImageItemPanel();
        private SavedExamDetailExportView mSavedExamDetailExportView = new SavedExamDetailExportView();
        private PicSelectedActivity mPicSelectedActivity;
        private ReviewEditActivity mReviewEditActivity;

        // The item shown large, handed to the image picker as its pre-selected item.
        private string mSelectedNameTitle = "";
        private string mSelectedFilePath = "";
        /// <summary>
        /// A value of -1 means no editable frame is selected, and the edit click then does nothing.
        /// </summary>
        private int mReviewEditPosition = -1;

        public SavedExamDetailActivity(Form callingForm)
        {
            mCallingForm = callingForm;
            InitializeComponent();

            // The API key selects the window icon and caption. Any other key keeps the designer's
            // values. The chosen icon file must exist, or File.OpenRead throws inside the
            // constructor.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (FileStream fs = File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream fs = File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream fs = File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "Quaviza";
            }

            mSavedExamDetailImageItemPanel.Dock = DockStyle.Left;
            mSavedExamDetailImageItemPanel.eventPictureBoxImageItemMouseClickHandler += SavedExamDetailImageItemPanel_MouseClick;
            mSavedExamDetailImageItemPanel.eventPictureBoxImageItemUpdateRightPanelInfoHandler += SavedExamDetailImageItemPanel_UpdateRightPanelInfo;
            mSavedExamDetailImageItemPanel.eventEnableReviewEditHandler += SavedExamDetailImageItemPanel_EnableReviewEdit;
            Controls.Add(mSavedExamDetailImageItemPanel);
            // Docked controls take their room in reverse order of adding: the top bar first.
            panel_top_bar.SendToBack();
            // Docking is laid out from the back of the z-order, so moving the Fill picture to the
            // front makes it take only the room that the bar, the thumbnail column and the info
            // label leave.
            pictureBox_image.BringToFront();

            // The export view is not docked. pictureBox_export_Click sizes and places it each time
            // it is opened.
            mSavedExamDetailExportView.Visible = false;
            mSavedExamDetailExportView.eventSavedExamDetailExportFileHandler += SavedExamDetailExportView_ExportFile;
            mSavedExamDetailExportView.eventSavedExamDetailExportReportHandler += SavedExamDetailExportView_ExportReport;
            Controls.Add(mSavedExamDetailExportView);
        }

        /// <summary>
        /// Takes the window geometry of the page before, then shows the exam.
        /// </summary>
        public void FormInitialize(string callingActivityName)
        {
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == (int)FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            InitialParameter();
        }

        private void InitialParameter()
        {
            PatientModel pm = DeviceConnActivity.curPM;
            // curPM must be set before this runs, because a null patient throws on the first
            // getter.
            label_title.Text = pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName() + "   " + Properties.Resources.p_mrn + ": " + pm.get_MRN();
            // The item list is read before the thumbnails are rebuilt from it. The right panel
            // later reads the same list by index.
            mSavedExamDetailImageItemPanel.InitImageItemInfoFromDB();
            mSavedExamDetailImageItemPanel.UpdateImageItemInfoUI();
        }

        private void SavedExamDetailImageItemPanel_MouseClick(string name_title, string file_path, int nImageType)
        {
            // The selection is kept even when the file is missing, so the picker still receives
            // it.
            mSelectedNameTitle = name_title;
            mSelectedFilePath = file_path;
            // The old image is disposed first, so a missing or empty path leaves the view black
            // instead of showing the previous picture.
            if (pictureBox_image.Image != null)
            {
                pictureBox_image.Image.Dispose();
                pictureBox_image.Image = null;
            }
            if (file_path == "" || !File.Exists(file_path))
            {
                return;
            }
            // FileShare.ReadWrite lets the file open while another handle has it open for writing.
            // A Bitmap loaded from a stream needs that stream kept open, so the image is copied
            // into a new Bitmap and the file is released when the block ends.
            using (FileStream fs = new FileStream(file_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (Bitmap temp = new Bitmap(fs))
            {
                pictureBox_image.Image = new Bitmap(temp);
            }
        }

        /// <summary>
        /// The patient's data, then the selected image's date, time and saved measurements.
        /// </summary>
        private void SavedExamDetailImageItemPanel_UpdateRightPanelInfo(int sel_index)
        {
            PatientModel pm = DeviceConnActivity.curPM;
            string info = Properties.Resources.p_mrn + ": " + pm.get_MRN() + "\n"
                + pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName() + "\n"
                + pm.get_sex() + "  " + pm.get_birthday() + "\n"
                + Properties.Resources.accession_no + ": " + pm.get_accessionNumber() + "\n"
                + Properties.Resources.p_performed_by + ": " + pm.get_performedBy() + "\n"
                + Properties.Resources.station_Name + ": " + pm.get_stationName() + "\n";

            // Per-image lines are added only for an index inside the current list, so -1 or a
            // stale index shows the patient data alone.
            int imageCount = mSavedExamDetailImageItemPanel.mListSavedExamDetailImageItemInfo.Count;
            if (sel_index >= 0 && sel_index < imageCount)
            {
                info += "\n" + mSavedExamDetailImageItemPanel.mListSavedExamDetailImageItemInfo[sel_index].Name_title + "\n"
                    + Entry(pm.get_date(), sel_index, imageCount) + " " + Entry(pm.get_time(), sel_index, imageCount) + "\n";
                // Each list holds one comma-separated entry per image. Empty and "N" entries are
                // skipped, and underscores inside an entry become line breaks.
                foreach (string data in new[] { pm.get_measureData(), pm.get_ellipseData(), pm.get_polygonData() })
                {
                    string entry = Entry(data, sel_index, imageCount);
                    if (entry != "" && entry != "N")
                    {
                        info += entry.Replace("_", "\n") + "\n";
                    }
                }
            }
            label_info.Text = info;
        }

        /// <summary>
        /// Entry i of a per-image comma list; the date and time lists begin with the exam's own.
        /// </summary>
        private static string Entry(string list, int index, int imageCount)
        {
            string[] entries = list.Split(',');
            // Extra leading entries are skipped. For example, the list "d0,d1,d2" with 2 images
            // gives an offset of 1, so index 0 reads d1 and index 1 reads d2. With fewer entries
            // than images the offset is 0, and indices past the end return "".
            int at = index + Math.Max(0, entries.Length - imageCount);
            return at < entries.Length ? entries[at] : "";
        }

        private void SavedExamDetailImageItemPanel_EnableReviewEdit(bool enable, int position)
        {
            // Disabling the button also clears the position, so a frame that is no longer selected
            // cannot be opened.
            mReviewEditPosition = enable ? position : -1;
            button_review_edit.Enabled = enable;
        }

        private void button_review_edit_Click(object sender, EventArgs e)
        {
            if (mReviewEditPosition < 0)
            {
                return;
            }
            // A new editor is created on every click, and its position is set before
            // SwitchToNextForm calls its FormInitialize.
            mReviewEditActivity = new ReviewEditActivity(this);
            mReviewEditActivity.mPosition = mReviewEditPosition;
            // Each child is registered with ActivityMonitorControl before it is shown.
            ActivityMonitorControl.AddActivity(mReviewEditActivity);
            SwitchToNextForm(mReviewEditActivity);
        }

        private void pictureBox_export_Click(object sender, EventArgs e)
        {
            // The export button toggles the menu: a second click hides it.
            if (mSavedExamDetailExportView.Visible)
            {
                mSavedExamDetailExportView.Visible = false;
                return;
            }
            // The menu takes a quarter of the client area but never less than 300×200. For
            // example, a 1540×845 client gives 385×211, placed at x 1155 just under the top bar.
            mSavedExamDetailExportView.Size = new Size(Math.Max(ClientSize.Width / 4, 300), Math.Max(ClientSize.Height / 4, 200));
            mSavedExamDetailExportView.Location = new Point(ClientSize.Width - mSavedExamDetailExportView.Width, panel_top_bar.Bottom);
            mSavedExamDetailExportView.InitialLayout(label_title.Font, ScrScaleFactor.GetScrDPIFactor());
            mSavedExamDetailExportView.Visible = true;
            // The view was added after the docked controls, which puts it at the back, so it must
            // be raised to be seen.
            mSavedExamDetailExportView.BringToFront();
        }

        private void SavedExamDetailExportView_ExportFile(object sender, EventArgs e)
        {
            mSavedExamDetailExportView.Visible = false;
            // With no items the picker is not opened, and only a message is shown.
            if (mSavedExamDetailImageItemPanel.mListSavedExamDetailImageItemInfo.Count == 0)
            {
                MessageBox.Show(Properties.Resources.no_img_or_video_export);
                return;
            }
            // Both strings are empty when nothing has been clicked yet.
            mPicSelectedActivity = new PicSelectedActivity(this, mSelectedNameTitle, mSelectedFilePath);
            ActivityMonitorControl.AddActivity(mPicSelectedActivity);
            SwitchToNextForm(mPicSelectedActivity);
        }

        private void SavedExamDetailExportView_ExportReport(object sender, EventArgs e)
        {
            mSavedExamDetailExportView.Visible = false;
            // Unlike file export, the report page opens even when the exam has no items.
            mExportGeneralPDFActivity = new ExportGeneralPDFActivity(this);
            ActivityMonitorControl.AddActivity(mExportGeneralPDFActivity);
            SwitchToNextForm(mExportGeneralPDFActivity);
        }

        /// <summary>
        /// Export of every image of the exam without showing a page, for the saved-exam list's
        /// multi-selection: the format is SavedExamActivity2.MultiSelectionExportFormat and the
        /// result text is left in SavedExamActivity2.CompleteText.
        /// </summary>
        public void Multi_Selection_ExportFileHandler(object sender, EventArgs e)
        {
            // The MRN prefixes this exam's result line.
            string title = DeviceConnActivity.curPM.get_MRN() + ": ";
            // The picker is never shown. Its two click handlers run in order, select all and then
            // export, and the using block disposes the picker afterwards.
            using (PicSelectedActivity picSelectedActivity = new PicSelectedActivity(this, "", ""))
            {
                picSelectedActivity.Multi_Selection_select_all_Click(sender, e);
                picSelectedActivity.Multi_Selection_export_Click(sender, e);
                // A value of 0 is treated as nothing to export. Otherwise images are written in
                // the chosen format, and the picker's completion label text becomes the result.
                if (picSelectedActivity.nIsContainVideo == 0)
                {
                    SavedExamActivity2.CompleteText = title + Properties.Resources.no_img_export + "\n";
                }
                else
                {
                    picSelectedActivity.Multi_Selection_ExportImage(SavedExamActivity2.MultiSelectionExportFormat, false);
                    SavedExamActivity2.CompleteText = title + picSelectedActivity.mPicSelectedImageItemExportCompleteView.label_export_title_text.Text;
                }
            }
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            // Without a caller the back button does nothing.
            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        /// <summary>
        /// Back to the calling page (this page closes), or on to a child page (this page hides
        /// until the child resumes it).
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            // The flag is cleared on every switch, so only a resume that arrives after this call
            // can stop the coming hide.
            _resumefromchildform = false;
            // The geometry is saved first so that the next page's FormInitialize can take it over.
            InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

            if (nextForm == mCallingForm)
            {
                // MainActivity2 and SavedExamActivity2 both act on the name of the page they
                // come back from.
                if (nextForm is MainActivity2 mainActivity)
                {
                    mainActivity.FormInitialize(this.Name);
                }
                else if (nextForm is SavedExamActivity2 savedExamActivity)
                {
                    savedExamActivity.FormInitialize(this.Name);
                }
                (nextForm as IReturnToParentForm)?.ResumeFromChildForm();
                // The scan form froze itself before it opened this page; it comes back live, as from
                // DiagnosticsActivity.
                (nextForm as MainActivity2)?.button_Freeze_Click(this, EventArgs.Empty);
                // The close is left to timer_Delay's 500 ms tick instead of happening inside this
                // call.
                this.Invalidate();
                timer_Delay.Enabled = true;
                timer_Delay.Start();
                return;
            }

            // Known child pages are initialized before Show. Any other form is shown as it is.
            if (nextForm is PicSelectedActivity picSelectedActivity)
            {
                picSelectedActivity.FormInitialize();
            }
            else if (nextForm is ExportGeneralPDFActivity exportGeneralPDFActivity)
            {
                exportGeneralPDFActivity.FormInitialize();
            }
            else if (nextForm is ReviewEditActivity reviewEditActivity)
            {
                reviewEditActivity.FormInitialize();
            }
            this.Invalidate();
            nextForm.Show();
            // This page hides on timer_Delay_no_close's 500 ms tick and stays alive to be resumed.
            timer_Delay_no_close.Enabled = true;
            timer_Delay_no_close.Start();
        }

        /// <summary>
        /// A child page is done: the exam is read again (the picker may have deleted images).
        /// </summary>
        public void ResumeFromChildForm()
        {
            // A page that has already been closed ignores the resume.
            if (IsDisposed)
            {
                return;
            }
            _resumefromchildform = true;
            // The flag and the Stop both keep a pending hide from hiding the page that was just
            // resumed.
            timer_Delay_no_close.Stop();
            InitialParameter();
            this.Show();
            this.Activate();
        }

        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            timer_Delay.Stop();
            // The close is marked as navigation and the page is removed from the monitor before
            // Close raises FormClosed.
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
                return;
            }
            Hide();
        }

        private void SavedExamDetailActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The thumbnail panel is cleared on every close. The app exits only when the close was
            // neither navigation nor part of removing all pages.
            mSavedExamDetailImageItemPanel.Clear();
            if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
            {
                AppExit.RequestExit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panel_top_bar;
        private Label pictureBox_icon_back;
        private Label label_title;
        private Button button_review_edit;
        private Label pictureBox_export;
        private PictureBox pictureBox_image;
        private Label label_info;
        /// <summary>
        /// Both timers run for 500 ms, and each handler stops its timer, so they fire once per
        /// start.
        /// </summary>
        private Timer timer_Delay;
        private Timer timer_Delay_no_close;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.pictureBox_icon_back = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.button_review_edit = new System.Windows.Forms.Button();
            this.pictureBox_export = new System.Windows.Forms.Label();
            this.pictureBox_image = new System.Windows.Forms.PictureBox();
            this.label_info = new System.Windows.Forms.Label();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.panel_top_bar.Controls.Add(this.label_title);
            this.panel_top_bar.Controls.Add(this.button_review_edit);
            this.panel_top_bar.Controls.Add(this.pictureBox_export);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_back);
            this.panel_top_bar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(1540, 80);
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox_icon_back.Font = new System.Drawing.Font("微軟正黑體", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.pictureBox_icon_back.ForeColor = System.Drawing.Color.White;
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(80, 80);
            this.pictureBox_icon_back.Text = "<";
            this.pictureBox_icon_back.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // label_title
            // 
            this.label_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Name = "label_title";
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_review_edit
            // 
            this.button_review_edit.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_review_edit.Enabled = false;
            this.button_review_edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_review_edit.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_review_edit.ForeColor = System.Drawing.Color.White;
            this.button_review_edit.Name = "button_review_edit";
            this.button_review_edit.Size = new System.Drawing.Size(200, 80);
            this.button_review_edit.Text = global::Ultrasound.Properties.Resources.review_edit_title;
            this.button_review_edit.Click += new System.EventHandler(this.button_review_edit_Click);
            // 
            // pictureBox_export
            // 
            this.pictureBox_export.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox_export.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.pictureBox_export.ForeColor = System.Drawing.Color.White;
            this.pictureBox_export.Name = "pictureBox_export";
            this.pictureBox_export.Size = new System.Drawing.Size(200, 80);
            this.pictureBox_export.Text = global::Ultrasound.Properties.Resources.user_settings_export;
            this.pictureBox_export.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureBox_export.Click += new System.EventHandler(this.pictureBox_export_Click);
            // 
            // pictureBox_image
            // 
            this.pictureBox_image.BackColor = System.Drawing.Color.Black;
            this.pictureBox_image.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_image.Name = "pictureBox_image";
            this.pictureBox_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // label_info
            // 
            this.label_info.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_info.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_info.ForeColor = System.Drawing.Color.White;
            this.label_info.Name = "label_info";
            this.label_info.Padding = new System.Windows.Forms.Padding(10);
            this.label_info.Size = new System.Drawing.Size(360, 700);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // SavedExamDetailActivity
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.ClientSize = new System.Drawing.Size(1540, 845);
            this.Controls.Add(this.pictureBox_image);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.panel_top_bar);
            this.Name = "SavedExamDetailActivity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SavedExamDetailActivity";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SavedExamDetailActivity_FormClosed);
            this.panel_top_bar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
