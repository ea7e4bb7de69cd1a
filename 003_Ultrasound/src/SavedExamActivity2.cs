/*
 * Lists saved ultrasound exams read from a native patient database, and lets the user search,
 * filter by date, open, edit and delete them, and bulk-delete or export them in a multi-selection
 * mode. Each database record gets one SavedExamList2 row, and pmList and mSavedExamList share slot
 * numbers. savedexam_list_index maps the rows now shown onto those slots, so search, filter,
 * selection and delete all work through that list. Load and FormInitialize fill the flow panel,
 * and InitialLayout sizes everything and resets the selection state. A delete removes the exam
 * folder, the database row and the row view, then reloads pmList. Moves to the detail, patient and
 * connection forms go through SwitchToNextForm, whose timers hide or close this form shortly after
 * the next one is shown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ultrasound.CustomView;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ultrasound.Properties;
using Ultrasound.Tools;
using Ultrasound.Model;
using Ultrasound.Utils;
using Ultrasound.Sources.CustomView;

namespace Ultrasound {
    /// <summary>
    /// Implements IReturnToParentForm, so a form opened from here can call ResumeFromChildForm to
    /// show this one again with refreshed rows.
    /// </summary>
    public class SavedExamActivity2 : Form, IReturnToParentForm {

        /// <summary>
        /// Sequential layout of four ints, matching the Win32 RECT, so WndProc can read and rewrite
        /// the rectangle that WM_SIZING passes through lParam with Marshal.PtrToStructure and
        /// StructureToPtr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Detail form for the opened exam. It is replaced by a new instance each time a row is
        /// opened and once for every exam exported in Multi_Selection_ExportViewOK.
        /// </summary>
        public static SavedExamDetailActivity mSavedExamDetailActivity = null;
        /// <summary>
        /// Set true when a row is opened and false when going back to the calling form; it is
        /// public static, so code outside this class can read it.
        /// </summary>
        public static bool isFromSavedExamActivityPage = false;
        public static PatientActivity mPatientActivity = null;
        /// <summary>
        /// Export text collector: Multi_Selection_ExportViewOK clears it before a batch and appends
        /// it to the completion label after each exported exam. Multi_Selection_CompleteOK clears
        /// it again when that label is dismissed.
        /// </summary>
        public static string CompleteText = string.Empty;
        /// <summary>
        /// Export format code from the export dialog, stored before each selected exam is handed to
        /// a SavedExamDetailActivity.
        /// </summary>
        public static int MultiSelectionExportFormat = 0;

        /// <summary>
        /// Multi-selection state kept in statics. Selecting is true while the bottom selection bar
        /// is shown, SelectedList counts selected rows and SelectedPic sums their image counts.
        /// FormInitialize, InitialLayout and cancel-all reset all three.
        /// </summary>
        public static bool Selecting = false;
        public static int SelectedList = 0;
        public static int SelectedPic = 0;

        /// <summary>
        /// Form that the back button returns to. It is null with the parameterless constructor, and
        /// then the back button does nothing.
        /// </summary>
        private System.Windows.Forms.Form mCallingForm;

        // Flag: Has user selected to Close the current form to switch to another form
        bool isSwitchingFormClosed;

        // Flag: Resume from child form
        bool _resumefromchildform = false;

        // Flag: Loading flag
        bool FormLoading = false;

        /// <summary>
        /// Win32 WM_SIZING message and the wParam edge codes that WndProc handles: left and right
        /// edges make the width drive the height, top and bottom edges make the height drive the
        /// width.
        /// </summary>
        private const int WM_SIZING = 0x0214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
         
        /// <summary>
        /// Form width and height captured in Load. They are the base for the aspect ratio kept in
        /// WndProc and for the scale ratio in SavedExamActivity_Resize, and they stay 0 until Load
        /// runs.
        /// </summary>
        private float X;
        private float Y;
        /// <summary>
        /// Scale factors computed in WndProc from the dragged rectangle against X and Y; newScale
        /// is the one applied to the dimension that is not being dragged.
        /// </summary>
        private float newScale;
        private float newScaleX;
        private float newScaleY;

        /// <summary>
        /// SetTag records the current control geometry and SetControls rescales it by a width and
        /// height ratio; both are used by the resize handlers.
        /// </summary>
        private Ultrasound.Tools.ResizeControl mResizeControl = new Ultrasound.Tools.ResizeControl();
        /// <summary>
        /// Original font size per control Name, filled once by InitialRecordFontSize and read by
        /// InitialResize and InitialResizeReload, which throw for a Name that was never recorded.
        /// </summary>
        private Dictionary<string, float> mDictionaryFont = new Dictionary<string, float>();

        // Saved exam item set
        private List<SavedExamList2> mSavedExamList;

        //All patientModels
        private PatientModel[] pmList;
        /// <summary>
        /// Matches of the current text search, in pmList order. Search_TextBox_TextChanged rebuilds
        /// it from empty and grows it by one slot per hit.
        /// </summary>
        private PatientModel[] searchPatientModels;

        //Saved Exam string
        private string edtContent = string.Empty;

        /// <summary>
        /// Record total reported by the native library. Loops over pmList and mSavedExamList use it
        /// as their bound. It is refreshed after deletes and when the search text is cleared.
        /// </summary>
        private int mExamCount;

        /// <summary>
        /// In this class it is only saved, restored and clamped around deletes, so that it never
        /// exceeds the current record or search count.
        /// </summary>
        private int mExamCountNew;
        /// <summary>
        /// Number of search hits. Each search recomputes it, and deleting a row while a search is
        /// active lowers it by one.
        /// </summary>
        private int mSearchExamCount;

        /// <summary>
        /// Row count of the current view, reset before select-all, export and bulk-delete loops.
        /// mCurrentSearchExam keeps the hit count of the last search so it can be restored after a
        /// delete.
        /// </summary>
        private int mCurrentExam;
        private int mCurrentSearchExam;
        /// <summary>
        /// Scroll offset saved before a dialog or another form opens; timer_scroll_Tick puts it
        /// back, clamped to the list's current maximum.
        /// </summary>
        public int verticleScrollValue;
        /// <summary>
        /// Id chosen from a row's edit/delete menu. It is the id used for edit, for the database
        /// delete and for finding the row view to remove.
        /// </summary>
        private long currentPatientIdReEditSelect;
        /// <summary>
        /// Id used by DeleteFolderAndImages. UpdateSavedExamList also uses it as a gate: 0 means
        /// the row views were already removed and must not be removed again.
        /// </summary>
        private long currentPatientIdReEditSelectDelete;
        /// <summary>
        /// Slot numbers (indexes into mSavedExamList and pmList) of the rows in the flow panel. It
        /// is the identity list 0..mExamCount-1 with no search or filter, is rebuilt by search and
        /// filter, and is patched on delete.
        /// </summary>
        private List<int> savedexam_list_index;

        /// <summary>
        /// Edit/delete menu shown for a single row; its delete button opens mCheckDeleteView as a
        /// second confirmation.
        /// </summary>
        public SaveExamDeleteView mSaveExamDeleteView = new SaveExamDeleteView();
        /// <summary>
        /// Second delete confirmation. OK runs the actual delete; cancel only restores the row
        /// click handlers.
        /// </summary>
        public PicSelectedImageItemExportCompleteView mCheckDeleteView = new PicSelectedImageItemExportCompleteView();
        /// <summary>
        /// Notice shown instead of the menu when the exam has duration 0 and start time -1; that
        /// exam is not offered for edit or delete.
        /// </summary>
        public SaveExamDeleteAlertView mSaveExamDeleteAlertView = new SaveExamDeleteAlertView();
        /// <summary>
        /// Export format dialog, completion view, bulk delete confirmation and filter panel. The
        /// constructor adds all of them to Controls hidden, and they are shown on demand.
        /// </summary>
        private PicSelectedImageItemExportView mPicSelectedImageItemExportView = new PicSelectedImageItemExportView();
        public PicSelectedImageItemExportCompleteView mPicSelectedImageItemExportCompleteView = new PicSelectedImageItemExportCompleteView();
        public PicSelectedImageItemExportCompleteView mMultiSelectionDeleteConfirmView = new PicSelectedImageItemExportCompleteView();
        private SavedExamFilterView mSavedExamFilterView = new SavedExamFilterView();

        /// <summary>
        /// Static flag set while the loading spinner is shown. Row, back, filter and search-focus
        /// handlers return early while it is true.
        /// </summary>
        public static bool isShowLoading = false;

        // control toast by alpha
        private int alpha_ToastLabel = 255;

        /// <summary>
        /// Container that owns the timers built in InitializeComponent and disposes them with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads the record total and creates one row view per record, with its click, delete and
        /// select events bound to this form. It also loads pmList before the designer controls
        /// exist. LoadPatientInfoDB reads DeviceConnActivity.curPM, so a current patient model must
        /// be set before construction.
        /// </summary>
        public SavedExamActivity2()
        {
            //Saved exam, default 0
            mExamCount              = (int)LibManager.libDalvovikGetParam(0, (int)Listener.ParamId.STR_PATIENT_INFO_TOTAL);
            mSavedExamList          = new List<SavedExamList2>();
            pmList                  = new PatientModel[mExamCount];
            // mSearchExamCount is still 0 at this point, so the search array starts empty.
            searchPatientModels     = new PatientModel[mSearchExamCount];
            // Identity mapping: row i shows slot i until a search or filter rebuilds the list.
            savedexam_list_index    = Enumerable.Range(0, mExamCount).ToList();

            //Load PatientModel
            LoadPatientInfoDB();

            //Load database entries
            for (int i = 0; i < mExamCount; i++)
            {
                // Rows are only created here and are not yet in the flow panel; Load adds them and
                // fills their labels.
                SavedExamList2 temp = new SavedExamList2();
                
                temp.eventSavedExamListClickHandler     += new SavedExamList2.SavedExamListClickHandler(SavedExamList_ClickHandler);
                temp.eventSavedExamListDeleteHandler    += new SavedExamList2.SavedExamListDeleteHandler(SavedExamListDelete_ClickHandler);
                temp.eventSelectExamListHandler         += new SavedExamList2.SelectExamListHandler(SelectExamListHandler);

                mSavedExamList.Add(temp);
            }
            
            InitializeComponent();

            // Brands the window by API key. Each recognised key loads its icon from its own folder
            // under Resource and sets the window title. Any other key keeps the icon and title set
            // in InitializeComponent.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (FileStream fs = System.IO.File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream fs = System.IO.File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream fs = System.IO.File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(fs);
                }
                Text = "Quaviza";
            }

            X = 0;
            Y = 0;
            newScaleX = 0;
            newScaleY = 0;
            newScale = 0;

            // ResizeRedraw repaints the whole form on every size change, not just the newly
            // exposed area.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            // Overlay views are added after the designer controls; InitialLayout and the handlers
            // that show them call BringToFront so they appear above the list.
            Controls.Add(mSaveExamDeleteView);
            mSaveExamDeleteView.eventSaveExamDeleteViewDeleteHandler += new SaveExamDeleteView.SaveExamDeleteViewDeleteHandler(SaveExamDeleteViewDeleteHandler);
            mSaveExamDeleteView.eventSaveExamDeleteViewEditHandler += new SaveExamDeleteView.SaveExamDeleteViewEditHandler(SaveExamDeleteViewEditHandler);
            mSaveExamDeleteView.eventSaveExamDeleteViewCancelHandler += new SaveExamDeleteView.SaveExamDeleteViewCancelHandler(SaveExamDeleteViewCancelHandler);

            Controls.Add(mSaveExamDeleteAlertView);
            mSaveExamDeleteAlertView.eventSaveExamDeleteAlertViewConfirmHandler += new SaveExamDeleteAlertView.SaveExamDeleteAlertViewConfirmHandler(SaveExamDeleteAlertViewConfirmHandler);

            Controls.Add(mCheckDeleteView);
            mCheckDeleteView.Visible = false;
            mCheckDeleteView.eventPicSelectedImageItemExportCompleteHandler += new PicSelectedImageItemExportCompleteView.PicSelectedImageItemExportCompleteHandler(CheckSaveExamDeleteViewDeleteHandler);
            mCheckDeleteView.eventButtonCancelClickHandler += new PicSelectedImageItemExportCompleteView.ButtonCancelClickHandler(Reassign_Picturebox_patient_Mouse_Click);

            Controls.Add(mPicSelectedImageItemExportView);
            mPicSelectedImageItemExportView.Visible = false;
            mPicSelectedImageItemExportView.eventPicSelectedImageItemExportOKHandler += new PicSelectedImageItemExportView.PicSelectedImageItemExportOKHandler(Multi_Selection_ExportViewOK);

            // The completion view has no cancel button; its OK only clears the collected export
            // text.
            Controls.Add(mPicSelectedImageItemExportCompleteView);
            mPicSelectedImageItemExportCompleteView.button_cancel.Visible = false;
            mPicSelectedImageItemExportCompleteView.Visible = false;
            mPicSelectedImageItemExportCompleteView.eventPicSelectedImageItemExportCompleteHandler += new PicSelectedImageItemExportCompleteView.PicSelectedImageItemExportCompleteHandler(Multi_Selection_CompleteOK);

            // The same view type, reused as the bulk delete confirmation with its cancel button
            // shown.
            Controls.Add(mMultiSelectionDeleteConfirmView);
            mMultiSelectionDeleteConfirmView.button_cancel.Visible = true;
            mMultiSelectionDeleteConfirmView.Visible = false;
            mMultiSelectionDeleteConfirmView.eventPicSelectedImageItemExportCompleteHandler += new PicSelectedImageItemExportCompleteView.PicSelectedImageItemExportCompleteHandler(Multi_Selection_DeleteOK);

            // The filter's confirm and cancel icons are wired here; both close the panel and
            // reattach the row click handlers.
            Controls.Add(mSavedExamFilterView);
            mSavedExamFilterView.pictureBox_filter_check.Click += new EventHandler(pictureBox_filter_confirmed_Click);
            mSavedExamFilterView.pictureBox_filter_cancel.Click += new EventHandler(pictureBox_filter_cancel_Click);
        }

        /// <summary>
        /// Runs the full parameterless setup first, then stores the form that the back button
        /// returns to.
        /// </summary>
        public SavedExamActivity2(System.Windows.Forms.Form callingForm) : this()
        {
            mCallingForm = callingForm;
        }

        /// <summary>
        /// Button images are loaded from files relative to the working directory on first use and
        /// cached in statics. All instances share them, and each file is read at most once.
        /// </summary>
        private static System.Drawing.Image _iconPatientBtn     = null;
        private static System.Drawing.Image IconPatientBtn      => _iconPatientBtn ?? (_iconPatientBtn = System.Drawing.Image.FromFile(".\\Resource\\Save Exam\\icon_patient_btn.png"));

        private static System.Drawing.Image _iconPatientSelectedBtn = null;
        private static System.Drawing.Image IconPatientSelectedBtn  => _iconPatientSelectedBtn ?? (_iconPatientSelectedBtn = System.Drawing.Image.FromFile(".\\Resource\\Save Exam\\icon_patient_selected_btn.png"));

        private static System.Drawing.Image _iconSelectAllBtn       = null;
        private static System.Drawing.Image IconSelectAllBtn        => _iconSelectAllBtn ?? (_iconSelectAllBtn = System.Drawing.Image.FromFile(".\\Resource\\Save Exam\\icon_select_all_btn.png"));

        private static System.Drawing.Image _iconCheckBoxBtn        = null;
        private static System.Drawing.Image IconCheckBoxBtn         => _iconCheckBoxBtn ?? (_iconCheckBoxBtn = System.Drawing.Image.FromFile(".\\Resource\\Save Exam\\icon_check_box_btn.png"));

        /// <summary>
        /// Check whether the designer controls have been created
        /// </summary>
        private bool HasCoreControlsInitialized()
        {
            // InitialLayout, SetParameter and the resize handlers return early when this is false,
            // so they never use a designer field that InitializeComponent has not yet assigned.
            return tableLayoutPanel_top_bar != null
                && panel_underline != null
                && panel_border_line != null
                && tableLayoutPanel_multi_selection_bar != null
                && panel_multi_selection_underline != null
                && textBox_search != null
                && panel_textbox_background != null
                && flowLayoutPanel_content != null
                && panel_spacer != null
                && label_saved_exam != null
                && toastLabel != null
                && pictureBox_loading != null;
        }

        /// <summary>
        /// Function     : Saved exam page Load
        /// Parameter    : None
        /// Return       : None
        /// Tag          : U
        /// </summary>
        /// */
        private void SavedExamActivity_Load(object sender, EventArgs e)
        {
            // Set for the whole of Load so that InitialLayout resumes each row with
            // ResumeLayout(false), leaving a single layout pass to the panel's ResumeLayout(true)
            // below.
            FormLoading = true;

            // Rebuilds the slot list when its length no longer matches mExamCount; for example, 4
            // entries with 5 records becomes [0,1,2,3,4].
            EnsureSavedExamIndexInitialized();

            this.X = this.Width;
            this.Y = this.Height;

            // The panel is suspended and hidden while rows are added, so it does not lay out and
            // repaint once per row.
            flowLayoutPanel_content.SuspendLayout();
            flowLayoutPanel_content.Visible = false; // 先隱藏界面

            // With no search text, rows are added from the last slot down to slot 0, so the
            // highest slot is shown at the top. Each row's labels are filled from pmList as it is
            // added.
            if (string.IsNullOrWhiteSpace(edtContent))
            {
                // 清空現有的控件
                flowLayoutPanel_content.Controls.Clear();
                
                for (int i = mExamCount - 1; i >= 0; i--)
                {
                    mSavedExamList[savedexam_list_index[i]].Visible = true;

                    flowLayoutPanel_content.Controls.Add(mSavedExamList[savedexam_list_index[i]]);

                    UpdateSavedExamList(savedexam_list_index[i], i, pmList);
                }

                flowLayoutPanel_content.Controls.Add(panel_spacer);
                mCurrentExam = mExamCount;

                // The last slot's duration label is overwritten with the in-progress text on every
                // load.
                if (mExamCount > 0)
                {
                    mSavedExamList[mExamCount - 1].label_title_duration.Text = Properties.Resources.duration
                        + ": " + Properties.Resources.in_progress;
                }
                
            }
            else
            {
                // 清空現有的控件
                flowLayoutPanel_content.Controls.Clear();

                // With search text still set, only the rows in the slot list are added back; their
                // labels are left as they were.
                for (int i = mExamCount - 1; i >= 0; i--)
                {
                    flowLayoutPanel_content.Controls.Add(mSavedExamList[savedexam_list_index[i]]);
                }

                flowLayoutPanel_content.Controls.Add(panel_spacer);
                mCurrentSearchExam = mSearchExamCount;
            }
            
            flowLayoutPanel_content.ResumeLayout(false);
            flowLayoutPanel_content.Visible = true;
            flowLayoutPanel_content.PerformLayout();
            flowLayoutPanel_content.Invalidate(true);
            flowLayoutPanel_content.Update();

            // Font sizes are recorded after the rows are in the panel, so the rows' child controls
            // are included. Do_Cancel drops focus so the search box keeps its placeholder.
            InitialRecordFontSize(this);
            Do_Cancel();
            SetParameter();

            // A second hidden, suspended pass runs InitialLayout. The finally block makes the
            // panel visible and resumed even if sizing a row throws.
            flowLayoutPanel_content.Visible = false;
            flowLayoutPanel_content.SuspendLayout();
            try
            {
                InitialLayout();
            }
            finally
            {
                flowLayoutPanel_content.Visible = true;
                flowLayoutPanel_content.ResumeLayout(true);
            }

            // Records the geometry after layout, as the base that SetControls scales from in
            // SavedExamActivity_Resize.
            mResizeControl.SetTag(this);
            // Posted with BeginInvoke so it runs after the form has finished showing; the list
            // then opens scrolled to the top.
            this.BeginInvoke(new Action(() => {
                // 滚动开始
                flowLayoutPanel_content.VerticalScroll.Value = flowLayoutPanel_content.VerticalScroll.Minimum; // 先滚动到最上面
                flowLayoutPanel_content.VerticalScroll.Value = 0; 
            }));

            FormLoading = false;
        }

        /// <summary>
        /// Entry point for when this form is shown again. It resets the selection statics, forces
        /// the identity slot list and restores the saved window geometry. The nextFormName branch
        /// decides how much is reloaded, and every branch ends with SetParameter to update the
        /// count label.
        /// </summary>
        public void FormInitialize(string nextFormName)
        {
            SelectedList = 0;
            SelectedPic = 0;
            Selecting = false;

            EnsureSavedExamIndexInitialized(true);

            // Style value 2 restores the window maximised; any other value restores the saved size
            // and position.
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;

                Size = new Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH),
                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));

                Location = new Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X),
                    InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }

            // Runs the post-delete refresh, which re-reads the record total and rewrites every
            // row; timer_scroll then puts back the saved scroll offset.
            if (nextFormName == nameof(SavedExamDetailActivity))
            {
                Do_Cancel();
                // Call the new function to update the current patient
                timer_scroll.Enabled = true;
                UpdateCurrentPatientInfoAfterDelete();
            }
            else if (nextFormName == nameof(PatientActivity))
            {
                Do_Cancel();
                timer_scroll.Enabled = true;

                // Reloads pmList so edits made in the patient form show up, then either reruns the
                // active search or lays out the full list again.
                LoadPatientInfoDB();
                if (!string.IsNullOrWhiteSpace(edtContent) && (!edtContent.Equals("search")))
                {
                    Search_TextBox_TextChanged(textBox_search, EventArgs.Empty);

                }
                else
                {
                    flowLayoutPanel_content.SuspendLayout();
                    flowLayoutPanel_content.Visible = false;
                    InitialLayout();
                    flowLayoutPanel_content.Visible = true;
                    flowLayoutPanel_content.ResumeLayout(true);
                    flowLayoutPanel_content.Invalidate(true);
                }
            }
            else
            {
                Do_Cancel();

                flowLayoutPanel_content.SuspendLayout();
                flowLayoutPanel_content.Visible = false;
                InitialLayout();
                flowLayoutPanel_content.Visible = true;
                flowLayoutPanel_content.ResumeLayout(true);
                flowLayoutPanel_content.Invalidate(true);
            }

            SetParameter();
        }

        /// <summary>
        /// Rebuilds the identity slot list when forced, missing, or sized differently from
        /// mExamCount; otherwise a search or filter ordering is kept.
        /// </summary>
        private void EnsureSavedExamIndexInitialized(bool forceReset = false)
        {
            if (forceReset || savedexam_list_index == null || savedexam_list_index.Count != mExamCount)
            {
                savedexam_list_index = Enumerable.Range(0, mExamCount).ToList();
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and records each font size by control Name the first
        /// time that Name is seen. Later calls add only new Names, and controls sharing a Name keep
        /// the first size recorded.
        /// </summary>
        public void InitialRecordFontSize(Control cons)
        {
            foreach (Control item in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(item.Name))
                {
                    mDictionaryFont.Add(item.Name, item.Font.Size);
                }

                if (item.Controls.Count > 0)
                {
                    InitialRecordFontSize(item);
                }
            }
        }

        /// <summary>
        /// Rescales fonts and geometry by the screen factors from ScrScaleFactor. Every control
        /// reached must already be recorded in mDictionaryFont. Fonts become bold and pixel-sized:
        /// for example, a recorded size of 20 with a vertical factor of 1.5 becomes 30 px.
        /// </summary>
        public void InitialResize(Control cons)
        {
            foreach (Control item in cons.Controls)
            {
                float fontSize = (mDictionaryFont[item.Name]) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                item.Font = new Font(item.Font.FontFamily, fontSize, FontStyle.Bold, GraphicsUnit.Pixel);

                // The loading spinner is only resized, never moved.
                if (item.Name.ToString() == "pictureBox_loading")
                {
                    item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                            (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else
                {
                    // Only these three exact anchor combinations are handled. Top-left controls
                    // move and resize, top-right and bottom-left controls only resize, and
                    // controls with any other anchor keep their geometry, changing only the font.
                    switch (item.Anchor)
                    {
                        case (AnchorStyles.Top | AnchorStyles.Left):
                            // point
                            item.Location = new Point((int)(item.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            // size
                            item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            break;
                        case (AnchorStyles.Top | AnchorStyles.Right):
                            // size
                            item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            break;
                        case (AnchorStyles.Bottom | AnchorStyles.Left):
                            // size
                            item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            break;
                    }
                }

                if (item.Controls.Count > 0)
                {
                    InitialResize(item);
                }
            }
        }

        /// <summary>
        /// Same walk as InitialResize, except that controls named pictureBox_icon_back or
        /// label_saved_exam keep their position and size and change only their font.
        /// </summary>
        public void InitialResizeReload(Control cons)
        {
            foreach (Control item in cons.Controls)
            {
                float fontSize = (mDictionaryFont[item.Name]) * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                item.Font = new Font(item.Font.FontFamily, fontSize, FontStyle.Bold, GraphicsUnit.Pixel);

                if (item.Name.ToString() == "pictureBox_loading")
                {
                    item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                            (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if ((item.Name.ToString() != "pictureBox_icon_back") 
                        && (item.Name.ToString() != "label_saved_exam"))
                {
                    switch (item.Anchor)
                    {
                        case (AnchorStyles.Top | AnchorStyles.Left):
                            // point
                            item.Location = new Point((int)(item.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            // size
                            item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            break;
                        case (AnchorStyles.Top | AnchorStyles.Right):
                            // size
                            item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            break;
                        case (AnchorStyles.Bottom | AnchorStyles.Left):
                            // size
                            item.Size = new Size((int)(item.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)),
                                (int)(item.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                            break;
                    }
                }

                if (item.Controls.Count > 0)
                {
                    InitialResizeReload(item);
                }
            }
        }

        /// <summary>
        /// 多選模式UI
        /// </summary>
        public void Multi_selection_InitialLayout()
        {
            // Switches to the selection layout: the search bar is hidden and the list runs from
            // under the top underline to just above the bottom selection bar. With Height 854,
            // spacing is 8 and both bars are 71 px high.
            int spacing = this.Height / 100;

            tableLayoutPanel_top_bar.Size = new Size(this.Width, this.Height / 12);
            tableLayoutPanel_top_bar.Location = new Point(0, 0);

            panel_underline.Size = new Size(this.Width, 2);
            panel_underline.Location = new Point(0, tableLayoutPanel_top_bar.Location.Y + tableLayoutPanel_top_bar.Height);

            tableLayoutPanel_multi_selection_bar.Visible = true;
            tableLayoutPanel_multi_selection_bar.Size = new Size(this.ClientSize.Width, this.Height / 12);
            tableLayoutPanel_multi_selection_bar.Location = new Point(0, this.ClientSize.Height - tableLayoutPanel_multi_selection_bar.Height);

            panel_multi_selection_underline.Visible = true;
            panel_multi_selection_underline.Size = new Size(this.Width, 2);
            panel_multi_selection_underline.Location = new Point(0, this.ClientSize.Height - tableLayoutPanel_multi_selection_bar.Height - panel_multi_selection_underline.Height);

            // The search bar is hidden, but its width still sets the list width.
            panel_border_line.Visible = false;

            int Width_scrollbar = SystemInformation.VerticalScrollBarWidth;
            // The list gets extra width equal to the scrollbar width plus 10, and the same amount
            // is given back as right padding, so the scrollbar sits in the padding and does not
            // cover the rows.
            flowLayoutPanel_content.Size = new Size(panel_border_line.Width + Width_scrollbar + 10, this.ClientSize.Height - tableLayoutPanel_multi_selection_bar.Height - panel_multi_selection_underline.Height - spacing);
            flowLayoutPanel_content.Location = new Point((this.ClientSize.Width - panel_border_line.Width) / 2, panel_underline.Location.Y + panel_underline.Height + spacing);
            flowLayoutPanel_content.Padding = new Padding(0, 0, Width_scrollbar + 10, 0);

            // The trailing spacer is ten spacings high here, twice its normal-layout height, which
            // leaves scroll room at the end of the list above the bottom bar.
            panel_spacer.Height = spacing * 10;

            mPicSelectedImageItemExportView.Location = new Point((this.Width - mPicSelectedImageItemExportView.Width) / 2, (this.Height - mPicSelectedImageItemExportView.Height) / 2);
            mPicSelectedImageItemExportView.label_image_export.Font = new Font("微軟正黑體", 24.2f, FontStyle.Bold);

            // Both modal views take 60% of the form width and a quarter of its height, centred,
            // and get their title and text from the resources.
            mPicSelectedImageItemExportCompleteView.Size = new Size(this.Width * 6 / 10, this.Height / 4);
            mPicSelectedImageItemExportCompleteView.Location = new Point((this.Width - mPicSelectedImageItemExportCompleteView.Width) / 2, (this.Height - mPicSelectedImageItemExportCompleteView.Height) / 2);
            mPicSelectedImageItemExportCompleteView.InitialLayout(string.Empty, Properties.Resources.export_complete);

            mMultiSelectionDeleteConfirmView.Size = new Size(this.Width * 6 / 10, this.Height / 4);
            mMultiSelectionDeleteConfirmView.Location = new Point((this.Width - mMultiSelectionDeleteConfirmView.Width) / 2, (this.Height - mMultiSelectionDeleteConfirmView.Height) / 2);
            mMultiSelectionDeleteConfirmView.InitialLayout(Properties.Resources.warning, Properties.Resources.saved_exam_delete);
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        public void InitialLayout()
        {
            // Lays out the normal screen and clears every shown row's selection, which also ends
            // multi-selection mode because SelectedList, SelectedPic and Selecting are reset.
            // Search_TextBox_TextChanged skips this call while selecting, so a selection survives
            // a search.
            if (!HasCoreControlsInitialized())
            {
                return;
            }

            SelectedList = 0;
            SelectedPic = 0;
            Selecting = false;

            int x = 0;
            int y = 0;
            int spacing = this.Height / 100;

            tableLayoutPanel_top_bar.Size = new Size(this.Width, this.Height / 12);
            tableLayoutPanel_top_bar.Location = new Point(0, 0);

            panel_underline.Size = new Size(this.Width, 2);
            panel_underline.Location = new Point(0, tableLayoutPanel_top_bar.Location.Y + tableLayoutPanel_top_bar.Height);

            panel_border_line.Visible = true;
            // The search bar is 98% of the form width and 6% of its height, centred; the list
            // starts one spacing below it and fills down to the bottom.
            panel_border_line.Size = new Size((int)(this.Width * 0.98), (int)(this.Height * 0.06));
            panel_border_line.Location = new Point((this.ClientSize.Width - panel_border_line.Width) / 2, panel_underline.Location.Y + panel_underline.Height + spacing);

            tableLayoutPanel_multi_selection_bar.Visible = false;
            panel_multi_selection_underline.Visible = false;

            // The text box fills the width of its background panel and is centred vertically in
            // it.
            textBox_search.Left = 0;
            textBox_search.Width = panel_textbox_background.ClientSize.Width;
            textBox_search.Top = (panel_textbox_background.ClientSize.Height - textBox_search.Height) / 2;

            int Width_scrollbar = SystemInformation.VerticalScrollBarWidth;
            flowLayoutPanel_content.Size = new Size(panel_border_line.Width + Width_scrollbar + 10, this.Height - panel_border_line.Location.Y - panel_border_line.Height - spacing);
            flowLayoutPanel_content.Location = new Point(panel_border_line.Location.X, panel_border_line.Location.Y + panel_border_line.Height + spacing);
            flowLayoutPanel_content.Padding = new Padding(0, 0, Width_scrollbar + 10, 0);

            panel_spacer.Height = spacing * 5;

            int count;

            // Decides how many rows to lay out. During a search it is the first mSearchExamCount
            // slots; otherwise it is the slot list length when the filter's Item1 is false, else
            // mExamCount.
            if ((!string.IsNullOrWhiteSpace(edtContent)) && (!edtContent.Equals("search")))
            {
                count = mSearchExamCount;
            }
            else
            {
                count = (!mSavedExamFilterView.Get_filter_result().Item1)? savedexam_list_index.Count : mExamCount;
            }
            
            for (int i = 0; i < count; i++)
            {
                mSavedExamList[savedexam_list_index[i]].Selected = false;
                mSavedExamList[savedexam_list_index[i]].pictureBox_patient.BackgroundImage = IconPatientBtn;


                // Each row is a quarter of the list height minus three spacings, times the DPI
                // factor. For example, a list height of 700 and spacing of 8 give (700-24)/4 = 169
                // px at factor 1, so about four rows fit on screen.
                mSavedExamList[savedexam_list_index[i]].Size = new Size(panel_border_line.Width, (int)((flowLayoutPanel_content.Height - spacing * 3) / 4 * ScrScaleFactor.GetScrDPIFactor()));
                mSavedExamList[savedexam_list_index[i]].Margin = new Padding(0, spacing, 0, 0);

                // Each row is suspended and hidden while its own InitialLayout runs; the finally
                // block shows it again even if that call throws.
                mSavedExamList[savedexam_list_index[i]].SuspendLayout();
                mSavedExamList[savedexam_list_index[i]].Visible = false;

                // During Load the row resumes without layout, and the panel's single
                // ResumeLayout(true) does the work. Otherwise each row lays itself out at once.
                if(FormLoading)
                {
                    try
                    {
                        mSavedExamList[savedexam_list_index[i]].InitialLayout(label_saved_exam.Font, ScrScaleFactor.GetScrDPIFactor());
                    }
                    finally
                    {
                        mSavedExamList[savedexam_list_index[i]].Visible = true;
                        mSavedExamList[savedexam_list_index[i]].ResumeLayout(false);
                    }
                }
                else
                {
                    try
                    {
                        mSavedExamList[savedexam_list_index[i]].InitialLayout(label_saved_exam.Font, ScrScaleFactor.GetScrDPIFactor());
                    }
                    finally
                    {
                        mSavedExamList[savedexam_list_index[i]].Visible = true;
                        mSavedExamList[savedexam_list_index[i]].ResumeLayout(true);

                    }
                }

            }

            // The edit/delete menu and the alert are a third of the form in each dimension,
            // centred, and start hidden.
            mSaveExamDeleteView.Size = new Size(this.Width / 3, this.Height / 3);
            x = this.Width / 2 - mSaveExamDeleteView.Width / 2;
            y = this.Height / 2 - mSaveExamDeleteView.Height / 2;
            mSaveExamDeleteView.Location = new Point(x, y);
            mSaveExamDeleteView.Visible = false;
            mSaveExamDeleteView.BringToFront();
            mSaveExamDeleteView.InitialLayout();

            mSaveExamDeleteAlertView.Size = new Size(this.Width / 3, this.Height / 3);
            x = this.Width / 2 - mSaveExamDeleteAlertView.Width / 2;
            y = this.Height / 2 - mSaveExamDeleteAlertView.Height / 2;
            mSaveExamDeleteAlertView.Location = new Point(x, y);
            mSaveExamDeleteAlertView.Visible = false;
            mSaveExamDeleteAlertView.BringToFront();
            mSaveExamDeleteAlertView.InitialLayout();

            mCheckDeleteView.Size = new Size(this.Width * 6 / 10, this.Height / 4);
            mCheckDeleteView.Location = new Point((this.Width - mCheckDeleteView.Width) / 2, (this.Height - mCheckDeleteView.Height) / 2);
            mCheckDeleteView.button_cancel.Visible = true;
            mCheckDeleteView.InitialLayout(Properties.Resources.warning, Properties.Resources.saved_exam_delete);

            // The filter panel is two thirds of the client width, right-aligned with the search
            // bar, opens just below it, and starts hidden.
            mSavedExamFilterView.Size = new Size(ClientSize.Width * 2 / 3, ClientSize.Height);
            mSavedExamFilterView.Location = new Point(panel_border_line.Location.X + panel_border_line.Width - mSavedExamFilterView.Width, panel_border_line.Location.Y + panel_border_line.Height);
            mSavedExamFilterView.Visible = false;
            mSavedExamFilterView.BringToFront();
            mSavedExamFilterView.InitialLayout();

            // The toast is a third of the form wide and is placed 200 px above the bottom of the
            // client area.
            toastLabel.Size = new Size(this.Width / 3, this.Height / 40);
            toastLabel.Location = new Point((ClientSize.Width - toastLabel.Width) / 2, ClientSize.Height - 200);

            // The spinner is a square one-twentieth of the client height, centred on the form.
            pictureBox_loading.Size = new Size(ClientSize.Height / 20, ClientSize.Height / 20);
            pictureBox_loading.Location = new Point((ClientSize.Width - pictureBox_loading.Width) / 2, (ClientSize.Height - pictureBox_loading.Height) / 2);
        }

        /// <summary>
        /// 更新檢查數量
        /// </summary>
        public void SetParameter()
        {
            // Writes the count shown in the title, using the same count rule as InitialLayout. The
            // wording is singular for 0 or 1 rows and plural for 2 or more.
            if (!HasCoreControlsInitialized())
            {
                return;
            }

            int count;

            if ((!string.IsNullOrWhiteSpace(edtContent)) && (!edtContent.Equals("search")))
            {
                count = mSearchExamCount;
            }
            else
            {
                count = (!mSavedExamFilterView.Get_filter_result().Item1) ? savedexam_list_index.Count : mExamCount;
            }

            label_saved_exam.Text = $"{Ultrasound.Properties.Resources.saved_exam} {count} {(count > 1 ? Ultrasound.Properties.Resources.saved_exam_number_plural : Ultrasound.Properties.Resources.saved_exam_number_singular)}";
        }

        /// <summary>
        /// Keeps the load-time aspect ratio while a border is dragged. The dragged edge decides
        /// which side drives the other: with X=1525, Y=854 and the right edge dragged to width
        /// 1830, newScale is 1.2 and the bottom is set to top + 1024. Edge value 8 is handled like
        /// left and right.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)
            {
                RECT r = (SavedExamActivity2.RECT)Marshal.PtrToStructure(m.LParam, typeof(SavedExamActivity2.RECT));
                int w = r.Right - r.Left;
                int h = r.Bottom - r.Top;
                int max = w > h ? w : h; 
                float originalProportion = this.X / this.Y;

                newScaleX = w / this.X;
                newScaleY = h / this.Y;

                switch (m.WParam.ToInt32())
                {
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX; 
                        r.Bottom = r.Top + (int)(this.Y * newScale); 
                        r.Right = r.Left + w; 
                        break;
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        r.Bottom = r.Top + h;
                        r.Right = r.Left + (int)(this.X * newScale);
                        break;
                    case 8:
                        newScale = newScaleX; 
                        r.Bottom = r.Top + (int)(this.Y * newScale); 
                        r.Right = r.Left + w; 
                        break;
                }

                // The adjusted rectangle is written back into lParam and 1 is returned without
                // calling base, which tells Windows the message was handled so it applies the
                // changed rectangle.
                Marshal.StructureToPtr(r, m.LParam, false);
                m.Result = new IntPtr(1);

                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// X and Y are 0 until Load sets them, so the ratio step is skipped before then rather than
        /// dividing by zero.
        /// </summary>
        private void SavedExamActivity_Resize(object sender, EventArgs e)
        {
            if (!HasCoreControlsInitialized())
            {
                return;
            }

            this.SuspendLayout();
            
            mResizeControl.SetTag(this);

            mSaveExamDeleteView.InitialLayout();

            if ((X > 0) && (Y > 0))
            {
                mResizeControl.SetControls(this.Width / X, this.Height / Y, this);
            }

            this.ResumeLayout();
        }

        private void SavedExamActivity_ResizeBegin(object sender, EventArgs e)
        {
            if (!HasCoreControlsInitialized())
            {
                return;
            }

            this.SuspendLayout();
        }

        /// <summary>
        /// Also wired to SizeChanged, so maximise and restore, which do not raise ResizeEnd, also
        /// trigger a relayout. Layout suspension is counted: the panel is suspended twice here and
        /// resumed twice, and both resumes are needed before it lays out again.
        /// </summary>
        private void SavedExamActivity_ResizeEnd(object sender, EventArgs e)
        {
            if (!HasCoreControlsInitialized())
            {
                return;
            }
            
            flowLayoutPanel_content.Visible = false; // 先隱藏界面
            flowLayoutPanel_content.SuspendLayout();

            try
            {
                flowLayoutPanel_content.SuspendLayout();
                flowLayoutPanel_content.Visible = false; // 先隱藏界面
                InitialLayout();
                flowLayoutPanel_content.Visible = true;
                flowLayoutPanel_content.ResumeLayout(true);
                flowLayoutPanel_content.Invalidate(true);
            }
            finally
            {
                flowLayoutPanel_content.Visible = true;
                flowLayoutPanel_content.ResumeLayout(true);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Runs only when the form becomes visible. Focus is cleared after the show completes so
        /// the search box does not get focus; its Enter handler would otherwise clear the
        /// placeholder, and that would fire a full relist.
        /// </summary>
        private void SavedExamActivity_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }

            textBox_search.TabStop = false;
            this.BeginInvoke(new Action(() => {
                Do_Cancel();
                textBox_search.SelectionStart = 0;
            }));
        }

        /// <summary>
        /// Ignored while loading or while the edit/delete menu or the alert is open. Otherwise it
        /// saves the scroll offset, loads the record into DeviceConnActivity.curPM, and opens a new
        /// detail form registered with ActivityMonitorControl.
        /// </summary>
        private void SavedExamList_ClickHandler(int patientInfo_id)
        {
            if (isShowLoading)
            {
                return;
            }

            if (mSaveExamDeleteView.Visible || mSaveExamDeleteAlertView.Visible)
            {
                return;
            }

            verticleScrollValue = flowLayoutPanel_content.VerticalScroll.Value;

            PatientInfo pi = new PatientInfo();
            long patientId = patientInfo_id;
            DeviceConnActivity.curPM = pi.getPatientInfo(patientId);
            
            isFromSavedExamActivityPage = true;
            
            mSavedExamDetailActivity = new SavedExamDetailActivity(this);
            ActivityMonitorControl.AddActivity(mSavedExamDetailActivity);
            SwitchToNextForm(mSavedExamDetailActivity);
        }

        /// <summary>
        /// Ignored while loading or selecting, and does nothing while the filter panel is open. For
        /// an unfinished exam (duration 0, start time -1) it shows the alert instead of the menu.
        /// </summary>
        private void SavedExamListDelete_ClickHandler(int patientInfo_id)
        {
            if (isShowLoading || Selecting)
            {
                return;
            }

            string mrn = "";

            if (!Selecting && !mSavedExamFilterView.Visible)
            {
                for (int i = 0; i < mExamCount; i++)
                {
                    if ((int)pmList[i].get_patientId() == patientInfo_id)
                    {
                        if ((pmList[i].get_duration() == 0) && (pmList[i].get_startTime() == -1))
                        {
                            verticleScrollValue = flowLayoutPanel_content.VerticalScroll.Value;

                            mSaveExamDeleteAlertView.Visible = true;
                            // Returns at once, so only rows up to the matching one have had their
                            // click handler removed; the alert's confirm handler reattaches all of
                            // them.
                            mSavedExamList[i].pictureBox_patient.MouseClick -= new MouseEventHandler(mSavedExamList[i].pictureBox_patient_MouseClick);
                            return;
                        }

                        mrn = pmList[i].get_MRN();
                    }

                    // Every row's picture click handler is detached while the menu is open.
                    // Delegate removal matches on target and method, so removing a new delegate
                    // removes the existing subscription. The cancel, confirm and delete paths
                    // reattach the handlers.
                    mSavedExamList[i].pictureBox_patient.MouseClick -= new MouseEventHandler(mSavedExamList[i].pictureBox_patient_MouseClick);
                }

                Do_Cancel();
                mSaveExamDeleteView.Visible = true;

                // The MRN is appended to the confirmation text only if it is not already there.
                // Cancel and Reassign_Picturebox_patient_Mouse_Click restore the base text.
                if (!mCheckDeleteView.label_export_title_text.Text.Contains(mrn))
                {
                    mCheckDeleteView.label_export_title_text.Text += mrn;
                }

                // Remembers which exam the menu applies to, for edit and for delete.
                currentPatientIdReEditSelect = patientInfo_id;
                verticleScrollValue = flowLayoutPanel_content.VerticalScroll.Value;
            }
        }

        /// <summary>
        /// Runs when a row's select event fires. The total is mSearchExamCount during a search and
        /// mExamCount otherwise. The first call enters selection mode. SelectedList is only read
        /// here.
        /// </summary>
        public void SelectExamListHandler(int patientInfo_id)
        {
            if(!string.IsNullOrWhiteSpace(edtContent) && (!edtContent.Equals("search")))
            {
                mCurrentExam = mSearchExamCount;
            }
            else
            {
                mCurrentExam = mExamCount;
            }

            if (!Selecting)
            {
                Selecting = true;
                Multi_selection_InitialLayout();
            }

            // All rows selected: shows the all-selected text and rewires the bar button to
            // cancel-all. Both handlers are removed first, so exactly one stays attached.
            if (SelectedList == mCurrentExam)
            {
                label_selected.Text = Properties.Resources.saved_exam_select_all;
                pictureBox_select_all.Click -= pictureBox_select_all_Click;
                pictureBox_select_all.Click -= pictureBox_cancel_all_Click;
                pictureBox_select_all.Click += pictureBox_cancel_all_Click;
                pictureBox_select_all.BackgroundImage = IconSelectAllBtn;
            }
            else
            {
                // With nothing left selected, the method leaves selection mode and restores the
                // normal layout.
                if (SelectedList == 0)
                {
                    Selecting = false;
                    pictureBox_select_all.Click -= pictureBox_select_all_Click;
                    pictureBox_select_all.Click -= pictureBox_cancel_all_Click;
                    pictureBox_select_all.Click += pictureBox_select_all_Click;

                    flowLayoutPanel_content.SuspendLayout();
                    flowLayoutPanel_content.Visible = false;
                    InitialLayout();
                    flowLayoutPanel_content.Visible = true;
                    flowLayoutPanel_content.ResumeLayout(true);
                    flowLayoutPanel_content.Invalidate(true);
                }
                else
                {
                    // Singular wording only for exactly one selected case; for example, 3 gives
                    // "3" plus the plural cases text.
                    if (SelectedList == 1)
                    {
                        label_selected.Text = $"{SelectedList} {Properties.Resources.saved_exam_select_case} {Properties.Resources.saved_exam_select}";
                    }
                    else
                    {
                        label_selected.Text = $"{SelectedList} {Properties.Resources.saved_exam_select_cases} {Properties.Resources.saved_exam_select}";
                    }
                    pictureBox_select_all.Click -= pictureBox_select_all_Click;
                    pictureBox_select_all.Click -= pictureBox_cancel_all_Click;
                    pictureBox_select_all.Click += pictureBox_select_all_Click;
                    pictureBox_select_all.BackgroundImage = IconCheckBoxBtn;
                }
            }
        }

        /// <summary>
        /// First step of a single delete: it hides the menu and brings up the second confirmation.
        /// </summary>
        private void SaveExamDeleteViewDeleteHandler(object sender, EventArgs e)
        {
            mCheckDeleteView.Visible = true;
            mCheckDeleteView.BringToFront();

            mSaveExamDeleteView.Visible = false;
        }

        /// <summary>
        /// 刪除
        /// </summary>
        private void CheckSaveExamDeleteViewDeleteHandler()
        {
            // Copies the menu's id into the delete id, then deletes files and the database row and
            // refreshes the list. The folder delete comes first because it builds the folder name
            // from the record that getPatientInfo returns for this id.
            currentPatientIdReEditSelectDelete = currentPatientIdReEditSelect;
            timer_scroll.Enabled = true;

            DeleteFolderAndImages();
            DeletePatientInfoFromDB();
            UpdateCurrentPatientInfoAfterDelete();

            Reassign_Picturebox_patient_Mouse_Click();
        }

        /// <summary>
        /// 删除文件夹及其所有内容
        /// </summary>
        private void DeleteFolderAndImages()
        {
            // Also replaces DeviceConnActivity.curPM with the record being deleted.
            PatientInfo pi = new PatientInfo();
            DeviceConnActivity.curPM = pi.getPatientInfo(currentPatientIdReEditSelectDelete);
            // The folder name joins MRN, last, first and middle name with underscores; for
            // example, MRN 123 with names L, F and an empty middle name gives "123_L_F_".
            string mrn = DeviceConnActivity.curPM.get_MRN() + "_" + DeviceConnActivity.curPM.get_lastName() + "_" + DeviceConnActivity.curPM.get_firstName() + "_" + DeviceConnActivity.curPM.get_middleName();
            string folderPath = System.IO.Path.Combine(DeviceConnActivity.DBDestDir, mrn);

            // Failures are only written to the console; the caller then deletes the database row
            // anyway.
            try
            {
                if (System.IO.Directory.Exists(folderPath))
                {
                    // 删除文件夹及其中的所有文件和子文件夹
                    System.IO.Directory.Delete(folderPath, true);
                    Console.WriteLine("Folder and its contents deleted successfully.");
                }
                else
                {
                    Console.WriteLine("Folder does not exist.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"An error occurred: {ex.Message}");
            }
        }

        /// <summary>
        /// 從DB到節點刪除機制
        /// </summary>
        private void DeletePatientInfoFromDB()
        {
            string imagePath = "";
            // Passes an empty path with the id cast to int to the library's delete command.
            LibManager.libDalvovikSetStr((int)Listener.ParamId.STR_PATIENT_INFO_DELETE, imagePath, (int)currentPatientIdReEditSelect);
        }

        /// <summary>
        /// 刪除後更新UI和相關參數
        /// </summary>
        private void UpdateUIAndParameters()
        {
            // Re-reads the record total after a delete, then clamps mExamCountNew; for example, a
            // saved 7 with 6 records left sets mCurrentExam and mExamCountNew to 6.
            this.mExamCount = (int)LibManager.libDalvovikGetParam(0, (int)Listener.ParamId.STR_PATIENT_INFO_TOTAL);
            
            if (this.mExamCountNew > this.mExamCount)
            {
                this.mCurrentExam       = this.mExamCount;
                this.mExamCountNew      = this.mExamCount;
            }

            // Must run before pmList is replaced below, because it finds the deleted row's slot by
            // searching the old pmList.
            UpdateSavedExamList();
            this.pmList = new PatientModel[this.mExamCount];
            DeviceConnActivity.updatePatientId();
            LoadPatientInfoDB();
            
            // Rewrites every row's labels from the reloaded pmList, slot for slot, so later rows
            // shifted up by the removal show the right records.
            for (int patientIndex = 0; patientIndex < this.mExamCount; patientIndex++)
            {
                UpdateSavedExamItems(patientIndex, patientIndex, this.pmList);
            }

            SetParameter();
        }

        /// <summary>
        /// 更新保存的考试列表
        /// </summary>
        private void UpdateSavedExamList()
        {
            // 0 means the bulk delete already removed the row views and patched the slot list, so
            // nothing more is removed here.
            if (currentPatientIdReEditSelectDelete == 0)
            {
                return;
            }

            int patientid_idx = -1;

            // Finds the deleted exam's slot by id, then removes its view from the panel and from
            // mSavedExamList, which shifts every later slot down by one.
            for (int i = 0; i < this.pmList.Length; i++)
            {
                if ((int)this.pmList[i].get_patientId() == (int)currentPatientIdReEditSelect)
                {
                    flowLayoutPanel_content.Controls.Remove(this.mSavedExamList[i]);
                    this.mSavedExamList.RemoveAt(i);

                    patientid_idx = i;

                    break;
                }
            }

            // During a search the slot list is patched rather than rebuilt: the deleted slot is
            // dropped, the entries after it are lowered by one, and the hit count falls by one.
            if (!string.IsNullOrWhiteSpace(edtContent) && !edtContent.Equals("search"))
            {
                // 找到并移除被删除的条目索引
                int indexToRemove = savedexam_list_index.FindIndex(x => x == patientid_idx);
                savedexam_list_index.RemoveAt(indexToRemove);

                // 更新剩余条目的索引值
                for (int i = indexToRemove; i < savedexam_list_index.Count; i++)
                {
                    savedexam_list_index[i]--;
                }

                mSearchExamCount--;
            }
            else
            {
                // With no search, the identity list is rebuilt from the refreshed mExamCount.
                savedexam_list_index = Enumerable.Range(0, mExamCount).ToList();
            }
        }

        /// <summary>
        /// 更新保存的考试项
        /// </summary>
        private void UpdateSavedExamItems(int savedExamIndex, int patientIndex, PatientModel[] patientList)
        {
            // 更新保存的考试项
            this.mSavedExamList[savedExamIndex].SetPatientInfoId((int)patientList[patientIndex].get_patientId());

            // 更新Quick ID标签
            this.mSavedExamList[savedExamIndex].label_quick_id.Text = $"{patientList[patientIndex].get_lastName()} {patientList[patientIndex].get_firstName()} {patientList[patientIndex].get_middleName()}";

            // 格式化性别、日期出生和病历号信息
            if(patientList[patientIndex].get_birthday() == "")
            {
                // With an empty birthday the date-of-birth caption is shown in its place;
                // otherwise the stored birthday string is shown as is.
                this.mSavedExamList[savedExamIndex].label_info.Text = $"{GetLocalizedSexString(patientList[patientIndex].get_sex())}, {Properties.Resources.dob}, {Properties.Resources.p_mrn}: {patientList[patientIndex].get_MRN()}";
            }
            else
            {
                this.mSavedExamList[savedExamIndex].label_info.Text = $"{GetLocalizedSexString(patientList[patientIndex].get_sex())}, {patientList[patientIndex].get_birthday()}, {Properties.Resources.p_mrn}: {patientList[patientIndex].get_MRN()}";
            }

            // 更新标题标签
            this.mSavedExamList[savedExamIndex].label_title_accession_no.Text = Properties.Resources.accession_no;
            this.mSavedExamList[savedExamIndex].label_content_accession_no.Text = patientList[patientIndex].get_accessionNumber();
            this.mSavedExamList[savedExamIndex].label_title_performed_by.Text = Properties.Resources.p_performed_by;
            this.mSavedExamList[savedExamIndex].label_content_performed_by.Text = patientList[patientIndex].get_performedBy();
            this.mSavedExamList[savedExamIndex].label_title_station_name.Text = Properties.Resources.station_Name;
            this.mSavedExamList[savedExamIndex].label_content_station_name.Text = patientList[patientIndex].get_stationName();

            // 更新日期和时间标签
            this.mSavedExamList[savedExamIndex].label_title_date_time.Text = Properties.Resources.date + "&" + Properties.Resources.time;
            // Only the part before the first comma of the stored date and time strings is shown.
            this.mSavedExamList[savedExamIndex].label_content_date_time.Text = $"{patientList[patientIndex].get_date().Split(',')[0]} {patientList[patientIndex].get_time().Split(',')[0]}";
            // A start time of -1 shows the in-progress text. Otherwise the duration is divided by
            // 1000 and then by 60 with integer division, so 185000 shows 3 minutes.
            this.mSavedExamList[savedExamIndex].label_title_duration.Text = patientList[patientIndex].get_startTime() == -1
                    ? (Properties.Resources.duration + ": " + Properties.Resources.in_progress)
                    : (Properties.Resources.duration + $": {patientList[patientIndex].get_duration() / 1000 / 60}" + " " + Properties.Resources.minutes);

            // 更新影像计数
            int validImagePaths = patientList[patientIndex].get_imagePath()
                .Split(',')
                .Count(path => !string.IsNullOrEmpty(path));
            // Counts non-empty entries of the comma-separated path list, so "a,,b," gives 2.
            this.mSavedExamList[savedExamIndex].label_image_counts.Text = validImagePaths.ToString();
        }

        /// <summary>
        /// Loads the chosen record into DeviceConnActivity.curPM and opens a new patient form
        /// registered with ActivityMonitorControl.
        /// </summary>
        private void SaveExamDeleteViewEditHandler(object sender, EventArgs e)
        {
            mSaveExamDeleteView.Visible = false;
            
            PatientInfo pi = new PatientInfo();
            DeviceConnActivity.curPM = pi.getPatientInfo(currentPatientIdReEditSelect);

            mPatientActivity = new PatientActivity(this);
            ActivityMonitorControl.AddActivity(mPatientActivity);
            SwitchToNextForm(mPatientActivity);
        }

        private void SaveExamDeleteViewCancelHandler(object sender, EventArgs e)
        {
            mSaveExamDeleteView.Visible = false;
            // Restores the base confirmation text, dropping any MRN appended by the delete click,
            // and reattaches the row handlers.
            mCheckDeleteView.label_export_title_text.Text = (Properties.Resources.warning + "\n" + Properties.Resources.saved_exam_delete);
            timer_scroll.Enabled = true;
            Reassign_Picturebox_patient_Mouse_Click();
        }

        private void SaveExamDeleteAlertViewConfirmHandler(object sender, EventArgs e)
        {
            mSaveExamDeleteAlertView.Visible = false;
            timer_scroll.Enabled = true;
            Reassign_Picturebox_patient_Mouse_Click();
        }

        /// <summary>
        /// Toggles the filter panel. Opening it detaches every row's picture click; the filter's
        /// confirm and cancel reattach them.
        /// </summary>
        private void pictureBox_filter_Click(object sender, EventArgs e)
        {
            if (isShowLoading)
            {
                return;
            }

            if (mSavedExamFilterView.Visible)
            {
                mSavedExamFilterView.Visible = false;
            }
            else
            {
                mSavedExamFilterView.Visible = true;

                for (int i = 0; i < mExamCount; i++)
                {
                    mSavedExamList[i].pictureBox_patient.MouseClick -= new MouseEventHandler(mSavedExamList[i].pictureBox_patient_MouseClick);
                }
            }
        }

        private void pictureBox_filter_confirmed_Click(object sender, EventArgs e)
        {
            // Tuple use in this method: Item1 keeps every candidate, Item2 only those dated today,
            // Item3 those from Item5 up to but not including Item6, and Item4 walks the candidates
            // from last to first.
            var result = mSavedExamFilterView.Get_filter_result();

            // A range whose start is after its end is refused with a toast, and the panel stays
            // open.
            if (result.Item5 > result.Item6 && result.Item3)
            {
                AddToastLabel(Properties.Resources.date_filter_warning);
                return;
            }
            
            if (!string.IsNullOrWhiteSpace(edtContent) && !edtContent.Equals("search"))
            {
                mCurrentExam = mSearchExamCount;
            }
            else
            {
                mCurrentExam = mExamCount;
            }

            List<int> patientModelList = new List<int>();

            // Candidates are the pmList slots that match the search text on the same fields as
            // Search_TextBox_TextChanged; with no search, every slot is a candidate.
            if (!string.IsNullOrWhiteSpace(edtContent) && !edtContent.Equals("search"))
            {
                for (int i = 0; i < mExamCount; i++)
                {
                    if (pmList[i] != null)
                    {
                        if (pmList[i].get_MRN().ToLower().Contains(edtContent) ||
                            pmList[i].get_lastName().ToLower().Contains(edtContent) ||
                            pmList[i].get_firstName().ToLower().Contains(edtContent) ||
                            pmList[i].get_middleName().ToLower().Contains(edtContent) ||
                            GetLocalizedSexString(pmList[i].get_sex()).ToLower().Contains(edtContent) || 
                            pmList[i].get_birthday().ToLower().Contains(edtContent) ||
                            pmList[i].get_accessionNumber().ToLower().Contains(edtContent) ||
                            pmList[i].get_date().Split(',')[0].ToLower().Contains(edtContent) ||
                            pmList[i].get_time().Split(',')[0].ToLower().Contains(edtContent) ||
                            pmList[i].get_stationName().ToLower().Contains(edtContent) ||
                            pmList[i].get_performedBy().ToLower().Contains(edtContent))
                        {
                            patientModelList.Add(i);
                        }
                    }
                }
            }
            else
            {
                patientModelList = Enumerable.Range(0, mExamCount).ToList();
            }

            flowLayoutPanel_content.SuspendLayout();
            flowLayoutPanel_content.Visible = false;
            // The panel and slot list are cleared and rebuilt together, so the slot list matches
            // the added rows in order.
            flowLayoutPanel_content.Controls.Clear();
            savedexam_list_index.Clear();

            if (result.Item1)
            {
                if (result.Item4)
                {
                    for (int i = (patientModelList.Count - 1); i >= 0; i--)
                    {
                        savedexam_list_index.Add(patientModelList[i]);
                        flowLayoutPanel_content.Controls.Add(mSavedExamList[patientModelList[i]]);
                    }
                }
                else
                {
                    for (int i = 0; i < (patientModelList.Count); i++)
                    {
                        savedexam_list_index.Add(patientModelList[i]);
                        flowLayoutPanel_content.Controls.Add(mSavedExamList[patientModelList[i]]);
                    }
                }

                flowLayoutPanel_content.Controls.Add(panel_spacer);
            }
            else if (result.Item2)
            {
                DateTime today = DateTime.Today;

                if (result.Item4)
                {
                    for (int i = (patientModelList.Count - 1); i >= 0; i--)
                    {
                        // Takes the date part before the first comma, parsed with DateTime.Parse
                        // under the current culture; a string that does not parse throws here.
                        DateTime dateOnly = DateTime.Parse(pmList[patientModelList[i]].get_date().Split(',')[0]).Date;
                        if (dateOnly == today)
                        {
                            savedexam_list_index.Add(patientModelList[i]);
                            flowLayoutPanel_content.Controls.Add(mSavedExamList[patientModelList[i]]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < (patientModelList.Count); i++)
                    {
                        DateTime dateOnly = DateTime.Parse(pmList[patientModelList[i]].get_date().Split(',')[0]).Date;
                        if (dateOnly == today)
                        {
                            savedexam_list_index.Add(patientModelList[i]);
                            flowLayoutPanel_content.Controls.Add(mSavedExamList[patientModelList[i]]);
                        }
                    }
                }

                flowLayoutPanel_content.Controls.Add(panel_spacer);
            }
            else if (result.Item3)
            {
                DateTime startDate = result.Item5;
                DateTime endDate = result.Item6;

                if (result.Item4)
                {
                    for (int i = (patientModelList.Count - 1); i >= 0; i--)
                    {
                        DateTime dateOnly = DateTime.Parse(pmList[patientModelList[i]].get_date().Split(',')[0]).Date;
                        // The end bound is exclusive: a range from day D to day D+2 keeps exams
                        // dated D and D+1.
                        if (dateOnly >= startDate && dateOnly < endDate)
                        {
                            savedexam_list_index.Add(patientModelList[i]);
                            flowLayoutPanel_content.Controls.Add(mSavedExamList[patientModelList[i]]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < (patientModelList.Count); i++)
                    {
                        DateTime dateOnly = DateTime.Parse(pmList[patientModelList[i]].get_date().Split(',')[0]).Date;
                        if (dateOnly >= startDate && dateOnly < endDate)
                        {
                            savedexam_list_index.Add(patientModelList[i]);
                            flowLayoutPanel_content.Controls.Add(mSavedExamList[patientModelList[i]]);
                        }
                    }
                }

                flowLayoutPanel_content.Controls.Add(panel_spacer);
            }

            // The selection loops use this as the number of rows in the filtered view.
            mCurrentExam = savedexam_list_index.Count;
            
            flowLayoutPanel_content.ResumeLayout(false);
            flowLayoutPanel_content.Visible = true;
            flowLayoutPanel_content.PerformLayout();

            // Subtracts 1 for panel_spacer, which is the last control; this label always uses the
            // plural wording.
            label_saved_exam.Text = Properties.Resources.saved_exam + " " + (flowLayoutPanel_content.Controls.Count - 1) + " " + Properties.Resources.saved_exam_number_plural; ;
            mSavedExamFilterView.Visible = false;
            timer_scroll.Enabled = true;
            Reassign_Picturebox_patient_Mouse_Click();
        }

        private void pictureBox_filter_cancel_Click(object sender, EventArgs e)
        {
            mSavedExamFilterView.Visible = false;
            timer_scroll.Enabled = true;
            Reassign_Picturebox_patient_Mouse_Click();
        }

        // 更新保存的考试列表
        private void UpdateSavedExamList(int listIndex, int dataIndex, PatientModel[] patientList)
        {
            // Reads patientList[0] first, so the array must not be empty. A dataIndex at or past
            // the end falls back to dataIndex-1; for example, length 5 and dataIndex 5 use element
            // 4.
            PatientModel patient = patientList[0];
            
            // 获取患者数据
            if (dataIndex >= patientList.Length)
            {
                patient = patientList[dataIndex - 1];
            }
            else
            {
                patient = patientList[dataIndex];
            }

            // 更新考试条目
            mSavedExamList[listIndex].SetPatientInfoId((int)(patient.get_patientId()));

            // 构建Quick ID
            mSavedExamList[listIndex].label_quick_id.Text = $"{patient.get_lastName()} {patient.get_firstName()} {patient.get_middleName()}";

            // 格式化性别、日期出生和病历号信息
            if (patient.get_birthday() == "")
            {
                this.mSavedExamList[listIndex].label_info.Text = $"{GetLocalizedSexString(patient.get_sex())}, {Properties.Resources.dob}, {Properties.Resources.p_mrn}: {patient.get_MRN()}";
            }
            else
            {
                this.mSavedExamList[listIndex].label_info.Text = $"{GetLocalizedSexString(patient.get_sex())}, {patient.get_birthday()}, {Properties.Resources.p_mrn}: {patient.get_MRN()}";
            }

            // 更新标题标签
            mSavedExamList[listIndex].label_title_accession_no.Text = Properties.Resources.accession_no;
            mSavedExamList[listIndex].label_content_accession_no.Text = patient.get_accessionNumber();
            mSavedExamList[listIndex].label_title_performed_by.Text = Properties.Resources.p_performed_by;
            mSavedExamList[listIndex].label_content_performed_by.Text = patient.get_performedBy();
            mSavedExamList[listIndex].label_title_station_name.Text = Properties.Resources.station_Name;
            mSavedExamList[listIndex].label_content_station_name.Text = patient.get_stationName();

            // 更新日期和时间标签
            mSavedExamList[listIndex].label_title_date_time.Text = $"{Properties.Resources.date}&{Properties.Resources.time}";
            mSavedExamList[listIndex].label_content_date_time.Text = $"{patient.get_date().Split(',')[0]} {patient.get_time().Split(',')[0]}";

            // 更新持续时间标签
            mSavedExamList[listIndex].label_title_duration.Text = patient.get_startTime() == -1
                    ? (Properties.Resources.duration + ": " + Properties.Resources.in_progress)
                    : (Properties.Resources.duration + $": {patient.get_duration() / 1000 / 60}" + " " + Properties.Resources.minutes);

            // 更新影像计数
            int validImagePaths = patient.get_imagePath()
                .Split(',')
                .Count(path => !string.IsNullOrEmpty(path));
            mSavedExamList[listIndex].label_image_counts.Text = validImagePaths.ToString();
        }

        /// <summary>
        /// Maps the stored English values to localized text; any other value, including empty,
        /// returns the literal "unknown", which is also what the search matches against.
        /// </summary>
        private string GetLocalizedSexString(string sex)
        {
            switch (sex)
            {
                case "Male":
                    return Ultrasound.Properties.Resources.sex_male;
                case "Female":
                    return Ultrasound.Properties.Resources.sex_female;
                case "Other":
                    return Ultrasound.Properties.Resources.sex_other;
                default:
                    return "unknown";
            }
        }

        /// <summary>
        /// Counts comma-separated entries, returning 0 only for an empty string; unlike the label
        /// count, empty entries count, so "a," gives 2.
        /// </summary>
        private int GetFileCount(string imagePath)
        {
            string[] filePaths = imagePath.Split(',');
            if (filePaths.Length == 0 || (filePaths.Length == 1 && filePaths[0] == ""))
            {
                return 0;
            }
            return filePaths.Length;
        }

        private void Do_Cancel()
        {
            // Clearing ActiveControl takes focus off the search box, which raises its Leave
            // handler and restores the placeholder when the text is empty.
            this.ActiveControl = null;
        }

        private void TextBox_Search_Enter(object sender, EventArgs e)
        {
            if (isShowLoading)
            {
                return;
            }

            TextBox textBox = sender as TextBox;

            // Clears the placeholder on focus and switches to white text; text the user typed is
            // kept.
            if (textBox.Text.Equals("Search"))
            {
                textBox.ForeColor = Color.White;
                textBox.Text = "";
            }
        }

        private void TextBox_Search_Leave(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Puts back the gray "Search" placeholder when the box is left empty. This raises
            // TextChanged, where the lowercased placeholder counts as no search.
            if (string.IsNullOrEmpty(textBox.Text))
            {
                textBox.ForeColor = Color.Gray;
                textBox.Text = "Search";
            }
        }

        private void TextBox_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape and Enter are consumed so the box receives no key character, and focus leaves
            // the box.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                Do_Cancel();
            }
        }

        private void Search_TextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox     = (TextBox)sender;
            edtContent          = string.Empty;
            // The text is lowercased once, and each field below is lowercased before Contains, so
            // the match ignores case. The placeholder becomes "search" here, which is why that
            // exact word is treated as no search throughout this class.
            edtContent          = textBox.Text.ToLower();

            flowLayoutPanel_content.SuspendLayout();
            flowLayoutPanel_content.Visible = false; // 先隱藏界面

            var filterResult = mSavedExamFilterView.Get_filter_result();

            if (!string.IsNullOrWhiteSpace(edtContent) && !edtContent.Equals("search"))
            {
                pictureBox_cancel.Visible = true;

                // Starts a fresh hit array; each hit grows it by one slot with Array.Resize.
                searchPatientModels = new PatientModel[0];
                this.mSearchExamCount = 0;

                flowLayoutPanel_content.Controls.Clear();

                foreach (var pm in pmList)
                {
                    if (pm != null)
                    {
                        // A record matches if any of eleven fields contains the text, including
                        // the localized sex word and the date and time parts before the first
                        // comma.
                        if (pm.get_MRN().ToLower().Contains(edtContent) ||
                            pm.get_lastName().ToLower().Contains(edtContent) ||
                            pm.get_firstName().ToLower().Contains(edtContent) ||
                            pm.get_middleName().ToLower().Contains(edtContent) ||
                            GetLocalizedSexString(pm.get_sex()).ToLower().Contains(edtContent) ||
                            pm.get_birthday().ToLower().Contains(edtContent) ||
                            pm.get_accessionNumber().ToLower().Contains(edtContent) ||
                            pm.get_date().Split(',')[0].ToLower().Contains(edtContent) ||
                            pm.get_time().Split(',')[0].ToLower().Contains(edtContent) ||
                            pm.get_stationName().ToLower().Contains(edtContent) ||
                            pm.get_performedBy().ToLower().Contains(edtContent))
                        {
                            Array.Resize(ref searchPatientModels, mSearchExamCount + 1);
                            searchPatientModels[mSearchExamCount] = pm;
                            mSearchExamCount++;
                        }
                    }
                }

                flowLayoutPanel_content.Controls.Clear();
                savedexam_list_index.Clear();
                // Item4 false adds hits first to last; Item4 true adds them last to first. In both
                // cases the panel gets the row for the slot just appended.
                if (!filterResult.Item4)
                {
                    for (int i = 0; i < mSearchExamCount; i++)
                    {
                        // Search hits are mapped back to their pmList slot by reference, so
                        // exams that share an MRN each keep their own slot.
                        savedexam_list_index.Add(Array.FindIndex(pmList, p => ReferenceEquals(p, searchPatientModels[i])));
                        flowLayoutPanel_content.Controls.Add(mSavedExamList[savedexam_list_index[i]]);
                    }
                }
                else
                {
                    for (int i = mSearchExamCount - 1; i >= 0; i--)
                    {
                        savedexam_list_index.Add(Array.FindIndex(pmList, p => ReferenceEquals(p, searchPatientModels[i])));
                        flowLayoutPanel_content.Controls.Add(mSavedExamList[savedexam_list_index[mSearchExamCount - 1 - i]]);
                    }
                }

                // The slot list is reversed after the rows are added, so its order is the opposite
                // of the panel order.
                savedexam_list_index.Reverse();

                flowLayoutPanel_content.Controls.Add(panel_spacer);
                mCurrentSearchExam = mSearchExamCount;
            }
            else
            {
                // An empty or placeholder search relists every record in the order chosen by the
                // filter's Item4.
                UpdateAllPatientForSearchEmptyString(filterResult.Item4);
            }

            InitialRecordFontSize(this);
            SetParameter();

            // InitialLayout clears the selection, so it is skipped while selecting and the current
            // selection survives a search.
            if (!Selecting)
            {
                InitialLayout();
            }

            flowLayoutPanel_content.Visible = true;
            flowLayoutPanel_content.ResumeLayout(true);
            flowLayoutPanel_content.Invalidate(true);
        }

        /// <summary>
        /// 搜索框為空時更新
        /// </summary>
        private void pictureBox_cancel_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, which relists every record.
            textBox_search.Text = string.Empty;
            pictureBox_cancel.Visible = false;
        }

        /// <summary>
        /// 全選多選
        /// </summary>
        private void pictureBox_select_all_Click(object sender, EventArgs e)
        {
            // Selects every unselected row in the current slot list, marks its icon, and adds its
            // image count. For example, unselected rows showing 2, 0 and 5 images raise
            // SelectedList by 3 and SelectedPic by 7.
            mCurrentExam = savedexam_list_index.Count;

            label_selected.Text = Ultrasound.Properties.Resources.saved_exam_select_all;
            pictureBox_select_all.BackgroundImage = IconSelectAllBtn;

            for (int i = 0; i < mCurrentExam; i++)
            {
                if (!mSavedExamList[savedexam_list_index[i]].Selected)
                {
                    mSavedExamList[savedexam_list_index[i]].pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    mSavedExamList[savedexam_list_index[i]].Selected = true;
                    SelectedList++;

                    SelectedPic += int.Parse(mSavedExamList[savedexam_list_index[i]].label_image_counts.Text);
                }
            }

            // Removing both handlers before adding one leaves exactly one attached, so the button
            // now cancels all.
            pictureBox_select_all.Click -= pictureBox_select_all_Click;
            pictureBox_select_all.Click -= pictureBox_cancel_all_Click;
            pictureBox_select_all.Click += pictureBox_cancel_all_Click;
        }

        /// <summary>
        /// 全選多選取消後更新
        /// </summary>
        private void pictureBox_cancel_all_Click(object sender, EventArgs e)
        {
            // Clears every row in the slot list, then resets the counters to 0 outright and leaves
            // selection mode with a fresh layout.
            mCurrentExam = savedexam_list_index.Count;
            pictureBox_select_all.BackgroundImage = IconCheckBoxBtn;
            for (int i = 0; i < mCurrentExam; i++)
            {
                mSavedExamList[savedexam_list_index[i]].pictureBox_patient.BackgroundImage = IconPatientBtn;
                mSavedExamList[savedexam_list_index[i]].Selected = false;
                SelectedList--;

                SelectedPic -= int.Parse(mSavedExamList[savedexam_list_index[i]].label_image_counts.Text);
            }
            
            pictureBox_select_all.Click -= pictureBox_cancel_all_Click;
            pictureBox_select_all.Click -= pictureBox_select_all_Click;
            pictureBox_select_all.Click += pictureBox_select_all_Click;
            
            SelectedList    = 0; 
            SelectedPic     = 0;
            Selecting       = false;
            flowLayoutPanel_content.SuspendLayout();
            flowLayoutPanel_content.Visible = false;
            InitialLayout();
            flowLayoutPanel_content.Visible = true;
            flowLayoutPanel_content.ResumeLayout(true);
            flowLayoutPanel_content.Invalidate(true);
        }

        /// <summary>
        /// 匯出全部多選
        /// </summary>
        private void pictureBox_export_all_Click(object sender, EventArgs e)
        {
            // With no images among the selected exams, only a toast is shown and the export dialog
            // stays closed.
            if (SelectedPic == 0)
            {
                AddToastLabel(Properties.Resources.no_img_export);
            }
            else
            {
                mPicSelectedImageItemExportView.Visible = true;
                mPicSelectedImageItemExportView.BringToFront();
            }
        }

        /// <summary>
        /// 刪除全部多選
        /// </summary>
        private void pictureBox_delete_all_Click(object sender, EventArgs e)
        {
            mMultiSelectionDeleteConfirmView.Visible = true;
            mMultiSelectionDeleteConfirmView.BringToFront();
        }

        /// <summary>
        /// 確定匯出
        /// </summary>
        private void Multi_Selection_ExportViewOK(int format)
        {
            // Exports each selected exam in turn through a new SavedExamDetailActivity, with the
            // spinner shown so clicks are ignored during the loop, then shows the collected
            // completion text.
            ShowLoadingNoMouseHook();

            mCurrentExam = savedexam_list_index.Count;

            mPicSelectedImageItemExportCompleteView.label_export_title_text.Text = string.Empty;
            CompleteText = string.Empty;

            for (int i = 0; i < mCurrentExam; i++)
            {
                //If a saved exam is selected
                if (mSavedExamList[savedexam_list_index[i]].Selected)
                {
                    SavedExamActivity2.MultiSelectionExportFormat = format;

                    //Read from DB and save to patientModel
                    PatientInfo pi = new PatientInfo();
                    // The exam is loaded into DeviceConnActivity.curPM by its pmList id before the
                    // detail form is created for it.
                    DeviceConnActivity.curPM = pi.getPatientInfo(pmList[savedexam_list_index[i]].get_patientId());

                    //Begin exporting
                    mSavedExamDetailActivity = new SavedExamDetailActivity(this);
                    mSavedExamDetailActivity.Multi_Selection_ExportFileHandler(null, null);

                    mPicSelectedImageItemExportCompleteView.label_export_title_text.Text += CompleteText;
                }
            }

            mPicSelectedImageItemExportView.Visible = false;
            CloseLoading();
            mPicSelectedImageItemExportCompleteView.Visible = true;
            mPicSelectedImageItemExportCompleteView.BringToFront();
        }

        private void Multi_Selection_CompleteOK()
        {
            mPicSelectedImageItemExportCompleteView.label_export_title_text.Text = "";
            CompleteText = string.Empty;
        }

        /// <summary>
        /// 確定刪除
        /// </summary>
        private void Multi_Selection_DeleteOK()
        {
            // Walks the shown rows from last to first. Unfinished exams (duration 0, start time
            // -1) are deselected and only flagged, and the others are queued for deletion.
            // SelectedList drops by one for every selected row.
            mCurrentExam = savedexam_list_index.Count;
            bool check_delete = false;

            List<(int listIdx, long patientId)> toDelete = new List<(int, long)>();

            for (int i = mCurrentExam - 1; i >= 0; i--)
            {
                int listIdx = savedexam_list_index[i];
                if (mSavedExamList[listIdx].Selected)
                {
                    if ((pmList[listIdx].get_duration() == 0) && (pmList[listIdx].get_startTime() == -1))
                    {
                        mSavedExamList[listIdx].pictureBox_patient.BackgroundImage = IconPatientBtn;
                        mSavedExamList[listIdx].Selected = false;
                        SelectedList--;

                        check_delete = true;
                    }
                    else
                    {
                        toDelete.Add((listIdx, pmList[listIdx].get_patientId()));
                        SelectedList--;
                    }
                }
            }

            // If nothing is deletable, only the label is updated, with a toast when an unfinished
            // exam was among the selected rows.
            if (toDelete.Count == 0)
            {
                if (check_delete)
                {
                    AddToastLabel(Properties.Resources.cannot_delete_or_edit);
                }
                label_selected.Text = $"{SelectedList} {Properties.Resources.saved_exam_select_case} {Properties.Resources.saved_exam_select}";
                return;
            }

            verticleScrollValue = flowLayoutPanel_content.VerticalScroll.Value;

            // 由大到小排序，確保刪除後索引不偏移
            toDelete.Sort((a, b) => b.listIdx.CompareTo(a.listIdx));

            Do_Cancel();
            flowLayoutPanel_content.SuspendLayout();

            // Slots are removed highest first, so slots still waiting are not shifted; later
            // entries in the slot list are lowered as each slot goes. For example, deleting slots
            // 5 and 2 of 7 leaves the old 6 as 5, and then the old 3, 4 and 5 as 2, 3 and 4.
            foreach (var (listIdx, patientId) in toDelete)
            {
                // 從所有集合同步移除同一列
                flowLayoutPanel_content.Controls.Remove(mSavedExamList[listIdx]);
                mSavedExamList.RemoveAt(listIdx);
                savedexam_list_index.RemoveAll(x => x == listIdx);

                // 修整大於已刪索引的項目（因為元素已縮減一格）
                for (int k = 0; k < savedexam_list_index.Count; k++)
                {
                    if (savedexam_list_index[k] > listIdx)
                        savedexam_list_index[k]--;
                }

                // Both id fields are set because the folder delete reads one and the database
                // delete reads the other.
                currentPatientIdReEditSelect = patientId;
                currentPatientIdReEditSelectDelete = patientId;
                DeleteFolderAndImages();
                DeletePatientInfoFromDB();
            }

            // Zero tells UpdateSavedExamList that the views are already gone, so the refresh only
            // reloads data and labels.
            currentPatientIdReEditSelectDelete = 0;
            UpdateCurrentPatientInfoAfterDelete();

            flowLayoutPanel_content.ResumeLayout(true);
            flowLayoutPanel_content.PerformLayout();
            flowLayoutPanel_content.Invalidate(true);

            if (check_delete)
            {
                AddToastLabel(Properties.Resources.cannot_delete_or_edit);
            }

            label_selected.Text = $"{SelectedList} {Properties.Resources.saved_exam_select_case} {Properties.Resources.saved_exam_select}";
        }

        /// <summary>
        /// 搜索框為空時更新
        /// </summary>
        private void UpdateAllPatientForSearchEmptyString(Boolean new2old)
        {
            // Hides the clear button, re-reads the record total, and relists every slot: ascending
            // when new2old is false, descending when it is true.
            pictureBox_cancel.Visible = false;
            flowLayoutPanel_content.Controls.Clear();

            this.mExamCount = (int)LibManager.libDalvovikGetParam(0, (int)Listener.ParamId.STR_PATIENT_INFO_TOTAL);
            savedexam_list_index = Enumerable.Range(0, mExamCount).ToList();

            if (!new2old)
            {
                for (int i = 0; i < mExamCount; i++)
                {
                    flowLayoutPanel_content.Controls.Add(mSavedExamList[savedexam_list_index[i]]);
                }
            }
            else
            {
                for (int i = mExamCount - 1; i >= 0; i--)
                {
                    flowLayoutPanel_content.Controls.Add(mSavedExamList[savedexam_list_index[i]]);
                }
            }

            flowLayoutPanel_content.Controls.Add(panel_spacer);
            mCurrentExam = mExamCount;
        }

        /// <summary>
        /// 刪除後更新
        /// </summary>
        private void UpdateCurrentPatientInfoAfterDelete()
        {
            // Saves the delete counters, refreshes, and, when a search is active and nothing is
            // selected, reruns the search. It then restores the counters and clamps them to the
            // new hit count; for example, a saved 7 with 5 hits left becomes 5.
            int currentPatientIndex = mExamCountNew;
            int currentSearchExamNew = mCurrentSearchExam;

            UpdateUIAndParameters();

            if (!Selecting)
            {
                if ((!string.IsNullOrWhiteSpace(edtContent)) && (!edtContent.Equals("search")))
                {
                    //search
                    Search_TextBox_TextChanged(textBox_search, EventArgs.Empty);

                    mExamCountNew = currentPatientIndex;
                    mCurrentSearchExam = currentSearchExamNew;

                    if (mExamCountNew > mSearchExamCount)
                    {
                        mCurrentSearchExam      = mSearchExamCount;
                        mExamCountNew           = mSearchExamCount;
                    }
                }
            }
        }
    
        /// <summary>
        /// Ignored while loading or while the menu or alert is open. Outside selection mode it
        /// returns to the calling form; in selection mode InitialLayout ends the selection instead.
        /// </summary>
        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (isShowLoading)
            {
                return;
            }

            if (mSaveExamDeleteView.Visible || mSaveExamDeleteAlertView.Visible)
            {
                return;
            }

            if (mCallingForm != null && !Selecting)
            {
                isFromSavedExamActivityPage = false;
                SwitchToNextForm(mCallingForm);
            }
            else if (mCallingForm != null && Selecting)
            {
                flowLayoutPanel_content.SuspendLayout();
                flowLayoutPanel_content.Visible = false;
                InitialLayout();
                flowLayoutPanel_content.Visible = true;
                flowLayoutPanel_content.ResumeLayout(true);
                flowLayoutPanel_content.Invalidate(true);
            }
        }

        /// <summary>
        /// Interface: Do actions when return from child form
        /// </summary>
        public void ResumeFromChildForm()
        {
            // Does nothing once disposed. It reloads pmList, rewrites the labels of the rows in
            // the slot list, and sets _resumefromchildform so a pending timer_Delay_no_close tick
            // will not hide the form.
            if (this.IsDisposed)
            {
                return;
            }

            if (mSavedExamList != null)
            {
                this.pmList = new PatientModel[this.mExamCount];
                DeviceConnActivity.updatePatientId();
                LoadPatientInfoDB();

                for (int patientIndex = 0; patientIndex < savedexam_list_index.Count; patientIndex++)
                {
                    int savedExamIndex = savedexam_list_index[patientIndex];
                    UpdateSavedExamItems(savedExamIndex, savedExamIndex, this.pmList);
                }
            }

            _resumefromchildform = true;
            timer_Delay_no_close.Stop();
            this.Show();
            this.Activate();
            return;
        }

        /// <summary>
        /// Switch to next form
        /// </summary>
        public void SwitchToNextForm(System.Windows.Forms.Form nextForm)
        {
            // Set flag for next form back to current form
            _resumefromchildform = false;

            // Branches on nextForm.Name, so a form whose Name matches none of the three does
            // nothing. Each branch saves this form's size, position and window state through
            // InitFormPosScaleControl, the values FormInitialize reads back.
            if (nextForm.Name == nameof(DeviceConnActivity))
            {
                // Save form size and position
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width,
                            this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                DeviceConnActivity.updatePatientId();

                // Do actions before switching to the next form
                IReturnToParentForm childFormIfc = nextForm as IReturnToParentForm;
                if (childFormIfc != null)
                {
                    // The connection form is brought back through its
                    // IReturnToParentForm.ResumeFromChildForm, and this form is then closed 200 ms
                    // later by timer_Delay_Tick.
                    childFormIfc.ResumeFromChildForm();
                }

                // Update form
                this.Invalidate();

                timer_Delay.Enabled = true;
                timer_Delay.Start();
            }
            else if (nextForm.Name == nameof(SavedExamDetailActivity))
            {
                // Save form size and position
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width,
                            this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                // The detail form is initialised and shown first; timer_Delay_no_close hides this
                // form 200 ms later unless ResumeFromChildForm runs first.
                mSavedExamDetailActivity.FormInitialize("");

                this.Invalidate();
                mSavedExamDetailActivity.Show();
                timer_scroll.Enabled = true;
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }
            else if (nextForm.Name == nameof(PatientActivity))
            {
                // Row clicks are reattached first, since the row menu that leads here detached
                // them.
                Reassign_Picturebox_patient_Mouse_Click();
                // Save form size and position
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width,
                            this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

                mPatientActivity.FormInitialize();

                this.Invalidate();
                mPatientActivity.Show();
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }
        }

        /// <summary>
        /// Delay timer
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // Stopped first so the close runs only once. isSwitchingFormClosed tells the
            // FormClosed handler that this close is a switch and not an exit.
            timer_Delay.Stop();

            // Set flag: Current form switch to another form
            isSwitchingFormClosed = true;

            ActivityMonitorControl.RemoveActivity(this);

            this.Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();

            // A return to this form within the 200 ms window cancels the hide and clears the flag.
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
            }
            else
            {
                this.Hide();
            }
        }

        private void SavedExamActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close that is neither a form switch nor part of removing all activities, such as
            // closing the window directly, requests an application exit.
            if (!isSwitchingFormClosed && !Ultrasound.Utils.ActivityMonitorControl.isRemoveAllActivity)
            {
                Ultrasound.Utils.AppExit.RequestExit();
            }
        }

        /// <summary>
        /// Load patient info from database
        /// </summary>
        private unsafe void LoadPatientInfoDB()
        {
            // Queries the native library for each id from 1 up to the id of
            // DeviceConnActivity.curPM, which must be set. Ids that return nothing are skipped
            // without a gap, so pmList fills from slot 0 in query order; for example, ids 1 to 4
            // with no record for 2 fill slots 0, 1 and 2 with ids 1, 3 and 4.
            PatientInfo pInfo = new PatientInfo();

            int size1 = (int)DeviceConnActivity.curPM.get_patientId();
            int size2;
            int size3;

            // Call DALVOVIK dll to query database
            int tmpIdx = 0;

            for (int pListIdx = 1; pListIdx <= size1; pListIdx++)
            {
                // Assign as zero before using
                size2 = 0;
                size3 = 0;

                string[] resultStr = null;

                // Get db saved string by idx
                char** charArray = LibManager.libDalvovikGetStrArray((int)Listener.ParamId.STR_PATIENT_INFO_QUERY, pListIdx, ref size2, ref size3);
                // A record is present only when size3 is positive; size2 is the number of fields
                // built into the string array.
                if (size3 > 0)
                {
                    resultStr = new string[size2];

                    for (int stri = 0; stri < size2; stri++)
                    {
                        // Get each sub-string from charArray
                        byte* str = (byte*)charArray[size2 + stri];    // Get byte* for single string

                        // Stop until '\0' into byte[]
                        int len = 0;                        // Default for len
                        // The field strings are the pointers at positions size2 through 2*size2-1
                        // of the returned array. Each is a zero-terminated byte string whose
                        // length is counted by scanning to the 0 byte before it is decoded as
                        // UTF-8.
                        byte* wk_btArray = str;
                        while (*wk_btArray != 0x00)
                        {
                            wk_btArray++;
                            len++;
                        }

                        resultStr[stri] = System.Text.Encoding.UTF8.GetString(str, len);  // Translate into string (byte* -> byte[] -> string[])
                    }

                    //Assign mainmodel with db string information
                    this.pmList[tmpIdx] = pInfo.gen_pm_by_StringArray(resultStr);
                    // The slot only advances for ids that returned data; it must stay below
                    // pmList's length, which was sized from the record total.
                    tmpIdx++;
                }
            }
        }

        /// <summary>
        /// 滚动更新
        /// </summary>
        private void timer_scroll_Tick(object sender, EventArgs e)
        {
            // Clamped to the current maximum, because after a delete or filter the list may be
            // shorter than when the offset was saved. The timer then disables itself, so each
            // enable restores the offset once.
            this.flowLayoutPanel_content.VerticalScroll.Value = Math.Min(verticleScrollValue, this.flowLayoutPanel_content.VerticalScroll.Maximum);
            this.flowLayoutPanel_content.PerformLayout();
            timer_scroll.Enabled = false;
        }

        /// <summary>
        /// 多選重新選取圖片按鈕
        /// </summary>
        private void Reassign_Picturebox_patient_Mouse_Click()
        {
            // Removes and then re-adds each row's picture click handler, so a row that was
            // detached or still attached ends with exactly one subscription. It also restores the
            // base confirmation text.
            for (int i = 0; i < mExamCount; i++)
            {
                mSavedExamList[i].pictureBox_patient.MouseClick -= new MouseEventHandler(mSavedExamList[i].pictureBox_patient_MouseClick);
                mSavedExamList[i].pictureBox_patient.MouseClick += new MouseEventHandler(mSavedExamList[i].pictureBox_patient_MouseClick);
            }

            mCheckDeleteView.label_export_title_text.Text = (Properties.Resources.warning + "\n" + Properties.Resources.saved_exam_delete);
        }

        /// <summary>
        /// 顯示警告訊息控件
        /// </summary>
        /// <param name="message">訊息</param>
        private void AddToastLabel(string message)
        {
            // Restarts the fade at full opacity even if a toast is already showing.
            alpha_ToastLabel = 255; // 初始不透明度

            this.toastLabel.Text = message;
            // Fits the height to the text wrapped at the label's current width.
            this.toastLabel.Height = this.toastLabel.GetPreferredSize(new Size(this.toastLabel.Width, 0)).Height;
            this.toastLabel.ForeColor = Color.White;
            this.toastLabel.Visible = true;

            this.timer_toast.Start();
        }

        /// <summary>
        /// 警告訊息控件顯示計時
        /// </summary>
        private void timer_toast_Tick(object sender, EventArgs e)
        {
            // 設置Toast標籤為半透明的灰色背景和白色字體
            this.toastLabel.BackColor = Color.FromArgb(alpha_ToastLabel, LibManager.DALVOVIKColors.DarkGray);
            this.toastLabel.ForeColor = Color.FromArgb((byte)alpha_ToastLabel, (byte)alpha_ToastLabel, (byte)alpha_ToastLabel);

            // 把Toast標籤置於最前
            this.toastLabel.BringToFront();

            // 停止計時器
            if (alpha_ToastLabel >= (180))
            {
                // Each 50 ms tick lowers alpha by 5 while it is at least 220, then by 15. Starting
                // at 255, eight ticks reach 215, three more reach 170, and the next tick hides the
                // label, about 600 ms in all. The text color is an equal RGB value, so it dims
                // from white to gray.
                if (alpha_ToastLabel >= 220)
                {
                    alpha_ToastLabel -= 5; // 降低不透明度
                }
                else
                {
                    alpha_ToastLabel -= 15; // 降低不透明度
                }

                if (alpha_ToastLabel < 0)
                {
                    alpha_ToastLabel = 0; // 最小不透明度
                }
            }
            else
            {
                this.toastLabel.Visible = false;
                this.timer_toast.Stop();
            }
        }

        /// <summary>
        /// 加载指示器
        /// </summary>
        private void ShowLoadingNoMouseHook()
        {
            // Sets the flag that makes row, back and filter clicks return early, and shows the
            // animated spinner above all other controls.
            if (!isShowLoading)
            {
                isShowLoading = true;
            }

            // The GIF is loaded from a file relative to the working directory on every call.
            this.pictureBox_loading.Image = System.Drawing.Image.FromFile(".\\Resource\\Spin_loading_OK5.gif");
            this.pictureBox_loading.Visible = true;
            this.pictureBox_loading.BringToFront();
        }

        /// <summary>
        /// UI => Loaded
        /// 关闭加载指示器
        /// </summary>
        private void CloseLoading()
        {
            // Clears the busy flag and hides the spinner behind the other controls, releasing its
            // image reference.
            isShowLoading = false;
            
            this.pictureBox_loading.Image = null;
            this.pictureBox_loading.Visible = false;
            this.pictureBox_loading.SendToBack();
        }

        /// <summary>
        /// Disposes the timer container, then lets the base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls and wires their events. SizeChanged shares the ResizeEnd
        /// handler; the back picture, search box, filter icon and selection-bar buttons route to
        /// the handlers above; the toast and spinner start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavedExamActivity2));
            this.tableLayoutPanel_top_bar = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_back = new System.Windows.Forms.PictureBox();
            this.label_saved_exam = new System.Windows.Forms.Label();
            this.panel_underline = new System.Windows.Forms.Panel();
            this.pictureBox_search = new System.Windows.Forms.PictureBox();
            this.pictureBox_cancel = new System.Windows.Forms.PictureBox();
            this.panel_border_line = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_background = new System.Windows.Forms.TableLayoutPanel();
            this.panel_textbox_background = new System.Windows.Forms.Panel();
            this.textBox_search = new System.Windows.Forms.TextBox();
            this.pictureBox_filter = new System.Windows.Forms.PictureBox();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_scroll = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel_content = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_spacer = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_multi_selection_bar = new System.Windows.Forms.TableLayoutPanel();
            this.label_selected = new System.Windows.Forms.Label();
            this.pictureBox_select_all = new System.Windows.Forms.PictureBox();
            this.pictureBox_delete_all = new System.Windows.Forms.PictureBox();
            this.pictureBox_export_all = new System.Windows.Forms.PictureBox();
            this.panel_multi_selection_underline = new System.Windows.Forms.Panel();
            this.timer_toast = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_loading = new System.Windows.Forms.PictureBox();
            this.toastLabel = new Ultrasound.CustomView.ToastLabel();
            this.tableLayoutPanel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_search)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cancel)).BeginInit();
            this.panel_border_line.SuspendLayout();
            this.tableLayoutPanel_background.SuspendLayout();
            this.panel_textbox_background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_filter)).BeginInit();
            this.flowLayoutPanel_content.SuspendLayout();
            this.tableLayoutPanel_multi_selection_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_select_all)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_delete_all)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_export_all)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_loading)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_top_bar
            // 
            this.tableLayoutPanel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(50)))));
            this.tableLayoutPanel_top_bar.ColumnCount = 2;
            this.tableLayoutPanel_top_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_top_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_top_bar.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_back), 0, 0);
            this.tableLayoutPanel_top_bar.Controls.Add((System.Windows.Forms.Control)(this.label_saved_exam), 1, 0);
            this.tableLayoutPanel_top_bar.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_top_bar.Name = "tableLayoutPanel_top_bar";
            this.tableLayoutPanel_top_bar.RowCount = 1;
            this.tableLayoutPanel_top_bar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_top_bar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel_top_bar.Size = new System.Drawing.Size(1861, 64);
            this.tableLayoutPanel_top_bar.TabIndex = 0;
            // 
            // pictureBox_back
            // 
            this.pictureBox_back.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_back.BackgroundImage")));
            this.pictureBox_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_back.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_back.Name = "pictureBox_back";
            this.pictureBox_back.Size = new System.Drawing.Size(74, 58);
            this.pictureBox_back.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_back.TabIndex = 3;
            this.pictureBox_back.TabStop = false;
            this.pictureBox_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // label_saved_exam
            // 
            this.label_saved_exam.AutoSize = true;
            this.label_saved_exam.BackColor = System.Drawing.Color.Transparent;
            this.label_saved_exam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_saved_exam.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_saved_exam.ForeColor = System.Drawing.Color.White;
            this.label_saved_exam.Location = new System.Drawing.Point(83, 0);
            this.label_saved_exam.Name = "label_saved_exam";
            this.label_saved_exam.Size = new System.Drawing.Size(1775, 64);
            this.label_saved_exam.TabIndex = 4;
            this.label_saved_exam.Text = "Save Exam 1 case";
            this.label_saved_exam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_underline
            // 
            this.panel_underline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.panel_underline.Location = new System.Drawing.Point(3, 61);
            this.panel_underline.Name = "panel_underline";
            this.panel_underline.Size = new System.Drawing.Size(2676, 2);
            this.panel_underline.TabIndex = 1;
            // 
            // pictureBox_search
            // 
            this.pictureBox_search.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_search.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_search.BackgroundImage")));
            this.pictureBox_search.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_search.Enabled = false;
            this.pictureBox_search.Location = new System.Drawing.Point(4, 4);
            this.pictureBox_search.Name = "pictureBox_search";
            this.pictureBox_search.Size = new System.Drawing.Size(62, 65);
            this.pictureBox_search.TabIndex = 3;
            this.pictureBox_search.TabStop = false;
            // 
            // pictureBox_cancel
            // 
            this.pictureBox_cancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_cancel.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_cancel.BackgroundImage")));
            this.pictureBox_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_cancel.Location = new System.Drawing.Point(1405, 20);
            this.pictureBox_cancel.Name = "pictureBox_cancel";
            this.pictureBox_cancel.Size = new System.Drawing.Size(34, 32);
            this.pictureBox_cancel.TabIndex = 5;
            this.pictureBox_cancel.TabStop = false;
            this.pictureBox_cancel.Visible = false;
            this.pictureBox_cancel.Click += new System.EventHandler(this.pictureBox_cancel_Click);
            // 
            // panel_border_line
            // 
            this.panel_border_line.AutoSize = true;
            this.panel_border_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(50)))));
            this.panel_border_line.Controls.Add((System.Windows.Forms.Control)(this.tableLayoutPanel_background));
            this.panel_border_line.Location = new System.Drawing.Point(12, 70);
            this.panel_border_line.Name = "panel_border_line";
            this.panel_border_line.Padding = new System.Windows.Forms.Padding(2);
            this.panel_border_line.Size = new System.Drawing.Size(1501, 77);
            this.panel_border_line.TabIndex = 6;
            // 
            // tableLayoutPanel_background
            // 
            this.tableLayoutPanel_background.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanel_background.ColumnCount = 4;
            this.tableLayoutPanel_background.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_background.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_background.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_background.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_background.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_search), 0, 0);
            this.tableLayoutPanel_background.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_cancel), 2, 0);
            this.tableLayoutPanel_background.Controls.Add((System.Windows.Forms.Control)(this.panel_textbox_background), 1, 0);
            this.tableLayoutPanel_background.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_filter), 3, 0);
            this.tableLayoutPanel_background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_background.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel_background.Name = "tableLayoutPanel_background";
            this.tableLayoutPanel_background.Padding = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel_background.RowCount = 1;
            this.tableLayoutPanel_background.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_background.Size = new System.Drawing.Size(1497, 73);
            this.tableLayoutPanel_background.TabIndex = 7;
            // 
            // panel_textbox_background
            // 
            this.panel_textbox_background.BackColor = System.Drawing.Color.Transparent;
            this.panel_textbox_background.Controls.Add((System.Windows.Forms.Control)(this.textBox_search));
            this.panel_textbox_background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_textbox_background.Location = new System.Drawing.Point(72, 4);
            this.panel_textbox_background.Name = "panel_textbox_background";
            this.panel_textbox_background.Size = new System.Drawing.Size(1327, 65);
            this.panel_textbox_background.TabIndex = 6;
            // 
            // textBox_search
            // 
            this.textBox_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_search.BackColor = System.Drawing.Color.Black;
            this.textBox_search.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_search.Font = new System.Drawing.Font("微軟正黑體", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_search.ForeColor = System.Drawing.Color.Gray;
            this.textBox_search.Location = new System.Drawing.Point(18, 16);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new System.Drawing.Size(1293, 40);
            this.textBox_search.TabIndex = 6;
            this.textBox_search.Text = "Search";
            this.textBox_search.TextChanged += new System.EventHandler(this.Search_TextBox_TextChanged);
            this.textBox_search.Enter += new System.EventHandler(this.TextBox_Search_Enter);
            this.textBox_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_Search_KeyDown);
            this.textBox_search.Leave += new System.EventHandler(this.TextBox_Search_Leave);
            // 
            // pictureBox_filter
            // 
            this.pictureBox_filter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_filter.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_filter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_filter.BackgroundImage")));
            this.pictureBox_filter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_filter.InitialImage = null;
            this.pictureBox_filter.Location = new System.Drawing.Point(1445, 12);
            this.pictureBox_filter.Name = "pictureBox_filter";
            this.pictureBox_filter.Size = new System.Drawing.Size(48, 48);
            this.pictureBox_filter.TabIndex = 7;
            this.pictureBox_filter.TabStop = false;
            this.pictureBox_filter.Click += new System.EventHandler(this.pictureBox_filter_Click);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 200;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 200;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // timer_scroll
            // 
            this.timer_scroll.Interval = 10;
            this.timer_scroll.Tick += new System.EventHandler(this.timer_scroll_Tick);
            // 
            // flowLayoutPanel_content
            // 
            this.flowLayoutPanel_content.AutoScroll = true;
            this.flowLayoutPanel_content.Controls.Add(this.panel_spacer);
            this.flowLayoutPanel_content.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_content.Location = new System.Drawing.Point(12, 153);
            this.flowLayoutPanel_content.Name = "flowLayoutPanel_content";
            this.flowLayoutPanel_content.Size = new System.Drawing.Size(1499, 405);
            this.flowLayoutPanel_content.TabIndex = 8;
            this.flowLayoutPanel_content.WrapContents = false;
            // 
            // panel_spacer
            // 
            this.panel_spacer.BackColor = System.Drawing.Color.Transparent;
            this.panel_spacer.Location = new System.Drawing.Point(3, 3);
            this.panel_spacer.Name = "panel_spacer";
            this.panel_spacer.Size = new System.Drawing.Size(1487, 100);
            this.panel_spacer.TabIndex = 9;
            // 
            // tableLayoutPanel_multi_selection_bar
            // 
            this.tableLayoutPanel_multi_selection_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(50)))));
            this.tableLayoutPanel_multi_selection_bar.ColumnCount = 4;
            this.tableLayoutPanel_multi_selection_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_multi_selection_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_multi_selection_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_multi_selection_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_multi_selection_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_multi_selection_bar.Controls.Add((System.Windows.Forms.Control)(this.label_selected), 1, 0);
            this.tableLayoutPanel_multi_selection_bar.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_select_all), 0, 0);
            this.tableLayoutPanel_multi_selection_bar.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_delete_all), 2, 0);
            this.tableLayoutPanel_multi_selection_bar.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_export_all), 3, 0);
            this.tableLayoutPanel_multi_selection_bar.Location = new System.Drawing.Point(0, 783);
            this.tableLayoutPanel_multi_selection_bar.Name = "tableLayoutPanel_multi_selection_bar";
            this.tableLayoutPanel_multi_selection_bar.RowCount = 1;
            this.tableLayoutPanel_multi_selection_bar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_multi_selection_bar.Size = new System.Drawing.Size(980, 85);
            this.tableLayoutPanel_multi_selection_bar.TabIndex = 9;
            // 
            // label_selected
            // 
            this.label_selected.AutoSize = true;
            this.label_selected.BackColor = System.Drawing.Color.Transparent;
            this.label_selected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_selected.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_selected.ForeColor = System.Drawing.Color.White;
            this.label_selected.Location = new System.Drawing.Point(108, 0);
            this.label_selected.Name = "label_selected";
            this.label_selected.Size = new System.Drawing.Size(657, 85);
            this.label_selected.TabIndex = 5;
            this.label_selected.Text = "1 Case Selected";
            this.label_selected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_select_all
            // 
            this.pictureBox_select_all.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_select_all.BackgroundImage")));
            this.pictureBox_select_all.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_select_all.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_select_all.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_select_all.Name = "pictureBox_select_all";
            this.pictureBox_select_all.Size = new System.Drawing.Size(99, 79);
            this.pictureBox_select_all.TabIndex = 0;
            this.pictureBox_select_all.TabStop = false;
            this.pictureBox_select_all.Click += new System.EventHandler(this.pictureBox_select_all_Click);
            // 
            // pictureBox_delete_all
            // 
            this.pictureBox_delete_all.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_delete_all.BackgroundImage")));
            this.pictureBox_delete_all.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_delete_all.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_delete_all.Location = new System.Drawing.Point(771, 3);
            this.pictureBox_delete_all.Name = "pictureBox_delete_all";
            this.pictureBox_delete_all.Size = new System.Drawing.Size(100, 79);
            this.pictureBox_delete_all.TabIndex = 1;
            this.pictureBox_delete_all.TabStop = false;
            this.pictureBox_delete_all.Click += new System.EventHandler(this.pictureBox_delete_all_Click);
            // 
            // pictureBox_export_all
            // 
            this.pictureBox_export_all.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_export_all.BackgroundImage")));
            this.pictureBox_export_all.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_export_all.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_export_all.Location = new System.Drawing.Point(877, 3);
            this.pictureBox_export_all.Name = "pictureBox_export_all";
            this.pictureBox_export_all.Size = new System.Drawing.Size(100, 79);
            this.pictureBox_export_all.TabIndex = 2;
            this.pictureBox_export_all.TabStop = false;
            this.pictureBox_export_all.Click += new System.EventHandler(this.pictureBox_export_all_Click);
            // 
            // panel_multi_selection_underline
            // 
            this.panel_multi_selection_underline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.panel_multi_selection_underline.Location = new System.Drawing.Point(1, 775);
            this.panel_multi_selection_underline.Name = "panel_multi_selection_underline";
            this.panel_multi_selection_underline.Size = new System.Drawing.Size(2676, 2);
            this.panel_multi_selection_underline.TabIndex = 2;
            // 
            // timer_toast
            // 
            this.timer_toast.Interval = 50;
            this.timer_toast.Tick += new System.EventHandler(this.timer_toast_Tick);
            // 
            // toastLabel
            // 
            this.toastLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.toastLabel.CornerRadius = 15;
            this.toastLabel.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Location = new System.Drawing.Point(530, 775);
            this.toastLabel.Name = "toastLabel";
            this.toastLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.toastLabel.Size = new System.Drawing.Size(500, 35);
            this.toastLabel.TabIndex = 12;
            this.toastLabel.Text = "Switched to B mode";
            this.toastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toastLabel.Visible = false;
            // 
            // pictureBox_loading
            // 
            this.pictureBox_loading.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_loading.Image = global::Ultrasound.Properties.Resources.Spin_loading_OK5;
            this.pictureBox_loading.Location = new System.Drawing.Point(737, 629);
            this.pictureBox_loading.Name = "pictureBox_loading";
            this.pictureBox_loading.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_loading.TabIndex = 13;
            this.pictureBox_loading.TabStop = false;
            this.pictureBox_loading.Visible = false;
            // 
            // SavedExamActivity2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1525, 854);
            this.Controls.Add((System.Windows.Forms.Control)(this.pictureBox_loading));
            this.Controls.Add((System.Windows.Forms.Control)(this.toastLabel));
            this.Controls.Add((System.Windows.Forms.Control)(this.panel_multi_selection_underline));
            this.Controls.Add((System.Windows.Forms.Control)(this.tableLayoutPanel_multi_selection_bar));
            this.Controls.Add((System.Windows.Forms.Control)(this.flowLayoutPanel_content));
            this.Controls.Add((System.Windows.Forms.Control)(this.panel_border_line));
            this.Controls.Add((System.Windows.Forms.Control)(this.panel_underline));
            this.Controls.Add((System.Windows.Forms.Control)(this.tableLayoutPanel_top_bar));
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SavedExamActivity2";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SavedExamActivity_FormClosed);
            this.Load += new System.EventHandler(this.SavedExamActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.SavedExamActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.SavedExamActivity_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.SavedExamActivity_ResizeEnd);
            this.VisibleChanged += new System.EventHandler(this.SavedExamActivity_VisibleChanged);
            this.Resize += new System.EventHandler(this.SavedExamActivity_Resize);
            this.tableLayoutPanel_top_bar.ResumeLayout(false);
            this.tableLayoutPanel_top_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_search)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cancel)).EndInit();
            this.panel_border_line.ResumeLayout(false);
            this.tableLayoutPanel_background.ResumeLayout(false);
            this.panel_textbox_background.ResumeLayout(false);
            this.panel_textbox_background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_filter)).EndInit();
            this.flowLayoutPanel_content.ResumeLayout(false);
            this.tableLayoutPanel_multi_selection_bar.ResumeLayout(false);
            this.tableLayoutPanel_multi_selection_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_select_all)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_delete_all)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_export_all)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_loading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TableLayoutPanel tableLayoutPanel_top_bar;
        private PictureBox pictureBox_back;
        private Label label_saved_exam;
        private Panel panel_underline;
        private PictureBox pictureBox_search;
        private PictureBox pictureBox_cancel;
        private Panel panel_border_line;
        private TextBox textBox_search;
        private TableLayoutPanel tableLayoutPanel_background;
        /// <summary>
        /// timer_Delay closes this form and timer_Delay_no_close hides it, each 200 ms after a form
        /// switch; timer_scroll restores the scroll offset after 10 ms.
        /// </summary>
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_scroll;
        private Panel panel_textbox_background;
        /// <summary>
        /// Top-down, non-wrapping, auto-scrolling list of row views followed by panel_spacer. Code
        /// that counts rows from Controls.Count subtracts one for the spacer.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_content;
        private Panel panel_spacer;
        private TableLayoutPanel tableLayoutPanel_multi_selection_bar;
        private PictureBox pictureBox_select_all;
        private PictureBox pictureBox_delete_all;
        private PictureBox pictureBox_export_all;
        private Label label_selected;
        private Panel panel_multi_selection_underline;
        private Ultrasound.CustomView.ToastLabel toastLabel;
        private System.Windows.Forms.Timer timer_toast;
        private PictureBox pictureBox_filter;
        private PictureBox pictureBox_loading;
    }
}
