/*
 * Shows a screen that sends a list of DICOM files to the last-used server. A 3-second timer starts
 * the connection on a worker thread; on success a second worker sends each file with a STORE
 * request, updates a progress bar and status label, and then deletes the files. Both workers
 * report back through Invoke, so HideLoadingInitServer and HideLoadingSendDicom run on the UI
 * thread, and _canClick, _error and _uploadCompleted carry state between the threads and the click
 * handlers. Connection details come from AppConfigManager, which the selector panel opened from
 * Settings can change. Layout is recomputed from ClientSize on load and on each resize, and
 * messages appear as a toast that fades out on a timer.
 */
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Ultrasound.CustomView;
using Ultrasound.Properties;

namespace Ultrasound
{
    public partial class SendDicomServerActivity : Form
    {
        /// <summary>
        /// Called by EndExam_Button_Click with true when the user answers Yes and false otherwise;
        /// when it is null the button does nothing after the dialog.
        /// </summary>
        public Action<bool> CreateNewPatientHandler;
        /// <summary>
        /// False while a worker thread is connecting or sending; Back, Settings and Refresh return
        /// early while it is false.
        /// </summary>
        private bool _canClick = true;
        public PicSelectedActivity LastForm;
        /// <summary>
        /// Set by Back so that SendDicomServerActivity_FormClosed does not ask the application to
        /// exit when this form closes to return to LastForm.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// Becomes true once every file has been sent; after that a new successful connection does
        /// not start another upload.
        /// </summary>
        private bool _uploadCompleted = false;
        /// <summary>
        /// Holds the library's failure code as text, or empty; the send failure branch uses it to
        /// choose between two toast messages.
        /// </summary>
        private string _error = "";
        private List<string> _pathList;
        /// <summary>
        /// The paths are owned by this form from here on: they are deleted after the upload
        /// completes or fails.
        /// </summary>
        public SendDicomServerActivity(List<string> pathList)
        {
            InitializeComponent();
            // Replaces the designer icon and title when the API key matches one of three values;
            // any other key keeps the designer's icon and title text. The icon files are read from
            // relative paths, so they must exist under the working directory.
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                using (FileStream iconStream = File.OpenRead(".\\Resource\\SONO USG\\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(iconStream);
                }
                this.Text = "SONO USG";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream iconStream = File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    Icon = new Icon(iconStream);
                }
                this.Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream iconStream = File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(iconStream);
                }
                this.Text = "Quaviza";
            }
            this._pathList = pathList;
            // Resize is also attached in the designer file, so SendDicomServerActivity_Resize is
            // subscribed through both.
            this.FormClosed += new FormClosedEventHandler(SendDicomServerActivity_FormClosed);
            this.Load += new EventHandler(SendDicomServerActivity_Load);
            this.Resize += new EventHandler(SendDicomServerActivity_Resize);
            this.ResizeBegin += new EventHandler(SendDicomServerActivity_ResizeBegin);
            this.ResizeEnd += new EventHandler(SendDicomServerActivity_ResizeEnd);
            Loading_PictureBox.Visible = true;
            // The first connection attempt is not made here but on the first tick, 3000 ms later,
            // which calls InitServer and disables the timer.
            this.timer_init_server.Enabled = true;
            SetDataInit();
        }

        /// <summary>
        /// Used only before the first connection attempt: it adds a "not connected" suffix when the
        /// flag is false and no suffix otherwise, unlike SetData, which always adds one.
        /// </summary>
        private void SetDataInit()
        {
            string status = "";
            if (!AppConfigManager.Instance.IsConected)
                status = " (" + Properties.Resources.not_connected + ")";
            ServerName_Label.Text = AppConfigManager.Instance.ServerNameSendDicomLast + status;
            Remote_Label.Text = Properties.Resources.remote_AE_title + ": " + AppConfigManager.Instance.RemoteAeTitleSendDicomLast;
            IP_Label.Text = Properties.Resources.IP + ": " + AppConfigManager.Instance.IPSendDicomLast;
        }
        /// <summary>
        /// Refreshes the server name, remote AE title and IP labels from AppConfigManager and
        /// appends a connected or not-connected suffix from IsConected.
        /// </summary>
        private void SetData()
        {
            string status = "";
            if (!AppConfigManager.Instance.IsConected)
                status = " (" + Properties.Resources.not_connected + ")";
            else
                status = " (" + Properties.Resources.connected + ")";
            ServerName_Label.Text = AppConfigManager.Instance.ServerNameSendDicomLast + status;
            Remote_Label.Text = Properties.Resources.remote_AE_title + ": " + AppConfigManager.Instance.RemoteAeTitleSendDicomLast;
            IP_Label.Text = Properties.Resources.IP + ": " + AppConfigManager.Instance.IPSendDicomLast;
        }

        /// <summary>
        /// Runs on a worker thread. _canClick is false until the result is handed over so that Back
        /// and Settings ignore clicks meanwhile. The result is passed to HideLoadingInitServer, where 1 means
        /// connected and any other value is kept in _error as the failure code.
        /// </summary>
        private void InitDICOMSCU()
        {
            _canClick = false;
            int initDICOMSCU = 0;
            // UInt16.Parse throws if the saved port is not a whole number in 0..65535.
            initDICOMSCU = LibManager.libResetDICOMSCU(
                AppConfigManager.Instance.IPSendDicomLast,
                UInt16.Parse(AppConfigManager.Instance.PortSendDicomLast),
                AppConfigManager.Instance.RemoteAeTitleSendDicomLast,
                AppConfigManager.Instance.LocalAeTitleSendDicomLast
                );
            if (initDICOMSCU == 1)
            {
                AppConfigManager.Instance.IsConected = true;
            }
            else
                _error = initDICOMSCU + "";
            _canClick = true;
            Mydelegate callback = new Mydelegate(HideLoadingInitServer);
            // Invoke blocks this worker until HideLoadingInitServer has run on the UI thread, and
            // that method may start the send thread.
            this.Invoke(callback, initDICOMSCU);
        }

        /// <summary>
        /// Runs on a worker thread started by HideLoadingInitServer. count is the number of files
        /// sent so far, but after a failure it is replaced by the library's return code;
        /// HideLoadingSendDicom is invoked once per file, and the loop stops at the first failure.
        /// </summary>
        private void SendDICOMSCU()
        {
            _canClick = false;
            int count = 0;
            _error = "";
            for (int i = 0; i < _pathList.Count; i++)
            {
                // 1 is taken as success for this file; any other value is treated as a failure
                // code.
                int sendDICOMSCU = LibManager.libSendSTORERequest(_pathList[i]);
                if (sendDICOMSCU == 1)
                    count++;
                else
                {
                    count = sendDICOMSCU;
                    _error = sendDICOMSCU + "";
                }
                // The UI is updated after each file rather than once at the end, so the progress
                // bar moves as files go out. With 3 files the calls pass 1, 2 and then 3.
                Mydelegate callback = new Mydelegate(HideLoadingSendDicom);
                this.Invoke(callback, count);
                if (sendDICOMSCU != 1)
                    break;
            }
            _canClick = true;
        }

        /// <summary>
        /// count is the value returned by libResetDICOMSCU, where 1 means connected. Both branches
        /// end by showing the status label and hiding the spinner.
        /// </summary>
        private void HideLoadingInitServer(int count)
        {
            if (count == 1)
            {
                label_send_message_status.Text = "";
                AddToastLabel(Properties.Resources.scu_init_server_success);
                label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - label_send_message_status.Width / 2, ClientSize.Height / 2);
                SetData();
                // Guarded by _uploadCompleted, so a Refresh after a finished upload reconnects and
                // updates the labels without sending anything again.
                if (!_uploadCompleted)
                {
                    _error = "";
                    if (!_uploadCompleted)
                    {
                        progressBar_send_dicom.Visible = false;
                        label_send_message_status.Text = Properties.Resources.scu_uploading_status + "0%";
                        label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - label_send_message_status.Width / 2, ClientSize.Height / 2);
                        // The bar is sized from the current client area: at 1584x861 it becomes
                        // 396x28, centred horizontally at y = 516.
                        progressBar_send_dicom.Size = new System.Drawing.Size(ClientSize.Width / 4, ClientSize.Height / 30);
                        progressBar_send_dicom.Location = new System.Drawing.Point(ClientSize.Width / 2 - progressBar_send_dicom.Width / 2, (int)(ClientSize.Height * 0.6));
                        progressBar_send_dicom.Visible = true;
                        _canClick = false;
                        // _canClick was set back to true by InitDICOMSCU just before Invoke and is
                        // cleared again here before the send thread starts.
                        Thread t = new Thread(SendDICOMSCU);
                        t.Start();
                    }
                }
            }
            else
            {
                label_send_message_status.Text = "";
                AddToastLabel(Properties.Resources.scu_init_server_fail);
                label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - label_send_message_status.Width / 2, ClientSize.Height / 2);
            }
            label_send_message_status.Visible = true;
            Loading_PictureBox.Visible = false;
        }

        /// <summary>
        /// Chooses one of three outcomes from count: all files sent, partial progress, or anything
        /// else, which includes 0 and negative return codes from a failed send.
        /// </summary>
        private void HideLoadingSendDicom(int count)
        {
            // The _uploadCompleted test sends any later call straight to this completed branch
            // again.
            if (_pathList.Count == count || _uploadCompleted)
            {
                _uploadCompleted = true;
                this.label_send_message_status.Visible = true;
                label_send_message_status.Text = Properties.Resources.scu_send_all_dcm_complete;
                progressBar_send_dicom.Value = 100;
                System.Drawing.Font newFont = label_send_message_status.Font;
                System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(label_send_message_status.Text, newFont);
                label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - size.Width / 2, ClientSize.Height / 2);
                // After a complete upload the connection is closed and the flag cleared, so
                // SetData then shows "not connected" and a new send needs a fresh connection.
                LibManager.libCloseDICOMSCU();
                AppConfigManager.Instance.IsConected = false;
                // Deletes each sent file from disk.
                for (int i = 0; i < _pathList.Count; i++)
                    File.Delete(_pathList[i]);
                Loading_PictureBox.Visible = false;
                SetData();
            }
            else if (count > 0 && count < _pathList.Count)
            {
                label_send_message_status.Visible = true;
                // Integer percentage of files sent: with 3 files and count 1, 1/3*100 = 33.33
                // becomes 33; with count 2 it becomes 66.
                progressBar_send_dicom.Value = (int)(((float)count / (float)_pathList.Count) * 100);
                label_send_message_status.Text = Properties.Resources.scu_uploading_status + progressBar_send_dicom.Value.ToString() + "%";
                System.Drawing.Font newFont = label_send_message_status.Font;
                System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(label_send_message_status.Text, newFont);
                label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - size.Width / 2, ClientSize.Height / 2);
            }
            else
            {
                // An empty _error means no send reported a failure code, so the connection-failure
                // message is shown; otherwise the code is appended to the send-failure message.
                if (_error == "")
                {
                    label_send_message_status.Visible = true;
                    label_send_message_status.Text = "";
                    AddToastLabel(Properties.Resources.scu_init_server_fail);
                    System.Drawing.Font newFont = label_send_message_status.Font;
                    System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(label_send_message_status.Text, newFont);
                    label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - size.Width / 2, ClientSize.Height / 2);
                    label_send_message_status.Visible = true;
                }
                else
                {
                    label_send_message_status.Visible = true;
                    label_send_message_status.Text = "";
                    AddToastLabel(Properties.Resources.scu_send_dcm_fail + _error);
                    System.Drawing.Font newFont = label_send_message_status.Font;
                    System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(label_send_message_status.Text, newFont);
                    label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - size.Width / 2, ClientSize.Height / 2);
                    label_send_message_status.Visible = true;
                }
                // As in the completed branch, every listed file is deleted, here after a failure.
                for (int i = 0; i < _pathList.Count; i++)
                    File.Delete(_pathList[i]);
                Loading_PictureBox.Visible = false;
                SetData();
            }
        }

        /// <summary>
        /// Returns to LastForm, but only when neither the server selector nor its settings panel is
        /// visible and no worker is running.
        /// </summary>
        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            isSwitchingFormClosed = true;
            if (worklistActivitySelectServer != null && !worklistActivitySelectServer.IsDisposed)
            {
                if (worklistActivitySelectServer.Visible)
                    return;
                if (worklistActivitySelectServer.worklistActivityServerSetting != null &&
                    !worklistActivitySelectServer.worklistActivityServerSetting.IsDisposed &&
                    worklistActivitySelectServer.worklistActivityServerSetting.Visible)
                    return;
            }
            if (!_canClick)
                return;
            // Saves the current size, position and window state so that the form shown next can
            // open with the same layout.
            InitFormPosScaleControl.UpdateCurrFormPosScale(ClientSize.Width, ClientSize.Height, Location.X, Location.Y, (int)(WindowState));
            // LastForm must implement IReturnToParentForm; the cast throws otherwise.
            if (LastForm != null)
                ((IReturnToParentForm)LastForm).ResumeFromChildForm();
            // The form is not closed here but by timer_Delay_no_close_Tick 500 ms later, after it
            // removes itself from ActivityMonitorControl.
            timer_Delay_no_close.Enabled = true;
            this.timer_Delay_no_close.Start();
        }

        /// <summary>
        /// Places every control from ClientSize alone. At 1584x861: space = 8, title area 396x86,
        /// icon buttons 68x68 and the End Exam button 221x68.
        /// </summary>
        private void InitialLayout()
        {
            int space = ClientSize.Height / 100;
            tableLayoutPanel_title.Size = new System.Drawing.Size((int)(ClientSize.Width * 0.25), (int)(ClientSize.Height * 0.1));
            tableLayoutPanel_title.Location = new System.Drawing.Point(space, space);

            int width_flowlayout = 0;
            foreach (System.Windows.Forms.Control c in flowLayoutPanel_icon.Controls)
            {
                // Refresh and Settings icons are matched by name and get a square size; every
                // other control in the panel is treated as the End Exam button.
                if (c.Name.ToLower().Contains(Refresh_Button.Name.ToLower()) ||
                    c.Name.ToLower().Contains(Setting_Button.Name.ToLower()))
                {
                    c.Size = new System.Drawing.Size((int)(ClientSize.Height * 0.08), (int)(ClientSize.Height * 0.08));
                    c.Margin = new System.Windows.Forms.Padding(space, 0, space, 0);
                    width_flowlayout += c.Width;
                }
                else
                {
                    c.Size = new System.Drawing.Size((int)(ClientSize.Width * 0.14), (int)(ClientSize.Height * 0.08));
                    c.Margin = new System.Windows.Forms.Padding(space, 0, 0, 0);
                    // The End Exam button appears only in scan mode, and its width is added to the
                    // panel width only when it is visible.
                    c.Visible = DeviceConnActivity.isScanMode;
                    width_flowlayout = c.Visible ? width_flowlayout += c.Width : width_flowlayout;
                }
            }
            // Adds room for the margins: each icon has space on both sides and the button on its
            // left, 5 spaces in all.
            width_flowlayout += 5 * space;
            flowLayoutPanel_icon.PerformLayout();
            flowLayoutPanel_icon.Size = new System.Drawing.Size(width_flowlayout, (int)(ClientSize.Height * 0.08));
            // Vertical centre of the title row, used so the icon panel lines up with it on the
            // right edge.
            int vern_center = tableLayoutPanel_title.Top + (tableLayoutPanel_title.Height / 2);
            flowLayoutPanel_icon.Location = new System.Drawing.Point(ClientSize.Width - flowLayoutPanel_icon.Width - space, vern_center - (flowLayoutPanel_icon.Height / 2));

            pictureBox_Green_Line.Size = new System.Drawing.Size(ClientSize.Width, 2);
            // The green line sits under whichever of the title and icon panel ends lower.
            pictureBox_Green_Line.Location = new System.Drawing.Point(0, Math.Max(tableLayoutPanel_title.Bottom, flowLayoutPanel_icon.Bottom));

            Server_Panel.Size = new System.Drawing.Size(ClientSize.Width - 2 * space, (int)(ClientSize.Height * 0.19));
            Server_Panel.Location = new System.Drawing.Point(space, pictureBox_Green_Line.Bottom + space);
            pictureBox_server.Size = new System.Drawing.Size((int)(ClientSize.Height * 0.08), (int)(ClientSize.Height * 0.08));
            pictureBox_server.Location = new System.Drawing.Point(space, space);
            ServerName_Label.AutoSize = true;
            ServerName_Label.Location = new System.Drawing.Point(pictureBox_server.Right, pictureBox_server.Top);
            Remote_Label.AutoSize = true;
            Remote_Label.Location = new System.Drawing.Point(pictureBox_server.Left, pictureBox_server.Bottom + space);
            IP_Label.AutoSize = true;
            IP_Label.Location = new System.Drawing.Point(pictureBox_server.Left, Remote_Label.Bottom);

            Loading_PictureBox.Size = new System.Drawing.Size((int)(ClientSize.Height * 0.06), (int)(ClientSize.Height * 0.06));
            Loading_PictureBox.Location = new System.Drawing.Point((ClientSize.Width - Loading_PictureBox.Width) / 2, (ClientSize.Height - Loading_PictureBox.Height) / 2);

            progressBar_send_dicom.Size = new System.Drawing.Size(ClientSize.Width / 2, (int)(ClientSize.Height * 0.03));
            progressBar_send_dicom.Location = new System.Drawing.Point(ClientSize.Width / 4, (int)(ClientSize.Height * 0.62));
            // Progress bar and status label are hidden on every layout pass, including each
            // resize.
            progressBar_send_dicom.Visible = false;

            label_send_message_status.AutoSize = true;
            label_send_message_status.Visible = false;
            label_send_message_status.Text = "";
        }

        /// <summary>
        /// Records the client size at load as the base for the resize ratio, then records and
        /// scales fonts before laying out. InitialRecordFontSize must run before InitialResize,
        /// which looks up each control's font size by name.
        /// </summary>
        private void SendDicomServerActivity_Load(object sender, EventArgs e)
        {
            this.X = this.ClientSize.Width;
            this.Y = this.ClientSize.Height;
            this.isActivityLoaded = true;
            InitialRecordFontSize(this);
            InitialResize(this);
            InitialLayout();
            // Tags are set only after InitialLayout, so they reflect the computed positions.
            mResizeControl.SetTag(this);
        }
        
        /// <summary>
        /// A CURR_FORM_STYLE of 2 maps to a maximized window; any other value restores the saved
        /// size and position before the layout is recomputed.
        /// </summary>
        public void FormInitialize(string callingActivityName)
        {
            if (InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_STYLE) == 2)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                Size = new System.Drawing.Size(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_WIDTH), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_HEIGHT));
                Location = new System.Drawing.Point(InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_X), InitFormPosScaleControl.GetCurrFormPosScale(InitFormPosScaleControl.EnumFormPosScale.CURR_FORM_POS_Y));
            }
            InitialLayout();
        }
        /// <summary>
        /// Walks the whole control tree and keeps the first font size seen for each control name; a
        /// later control with the same name is not recorded again.
        /// </summary>
        public void InitialRecordFontSize(System.Windows.Forms.Control cons)
        {
            foreach (Control c in cons.Controls)
            {
                if (!mDictionaryFont.ContainsKey(c.Name))
                    mDictionaryFont.Add(c.Name, c.Font.Size);
                if (c.Controls.Count > 0)
                    InitialRecordFontSize(c);
            }
        }
        /// <summary>
        /// Scales each control's font by the Y factor from the recorded size, so repeated calls do
        /// not compound. Fonts are always set to bold in pixel units.
        /// </summary>
        public void InitialResize(System.Windows.Forms.Control cons)
        {
            foreach (Control c in cons.Controls)
            {
                float newSize = mDictionaryFont[c.Name] * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
                c.Font = new System.Drawing.Font(c.Font.FontFamily, newSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                // Anchor is compared for exact equality, so a control anchored Top|Left|Right,
                // such as Server_Panel, is neither moved nor resized here.
                if (c.Name.ToString() == "pictureBox_loading")
                    c.Size = new System.Drawing.Size((int)(c.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(c.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                else if (c.Anchor == (AnchorStyles.Top | AnchorStyles.Left))
                {
                    // Top|Left controls are moved and resized by the X and Y factors, while
                    // Top|Right and Bottom|Left controls are only resized.
                    c.Location = new System.Drawing.Point((int)(c.Location.X * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(c.Location.Y * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                    c.Size = new System.Drawing.Size((int)(c.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(c.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                }
                else if (c.Anchor == (AnchorStyles.Top | AnchorStyles.Right))
                    c.Size = new System.Drawing.Size((int)(c.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(c.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                else if (c.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
                    c.Size = new System.Drawing.Size((int)(c.Size.Width * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.LEFT_X_SCALING)), (int)(c.Size.Height * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING)));
                if (c.Controls.Count > 0)
                    InitialResize(c);
            }
        }

        /// <summary>
        /// Closing the form any other way than Back ends the application, unless
        /// ActivityMonitorControl is removing all activities.
        /// </summary>
        private void SendDicomServerActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isSwitchingFormClosed && !ActivityMonitorControl.isRemoveAllActivity)
                AppExit.RequestExit();
        }

        /// <summary>
        /// Hides the status label and progress bar even when the click is then ignored because a
        /// worker is running.
        /// </summary>
        private void Setting_Button_Click(object sender, EventArgs e)
        {
            this.label_send_message_status.Visible = false;
            progressBar_send_dicom.Visible = false;
            if (!_canClick)
                return;
            // Creates the selector panel only when none exists or the old one was disposed; while
            // one exists, further clicks do nothing.
            if (worklistActivitySelectServer == null || worklistActivitySelectServer.IsDisposed)
            {
                worklistActivitySelectServer = new CustomView.WorklistActivitySelectServer(true, this);
                // When the selector closes, SetData reloads the labels from the settings it may
                // have changed.
                worklistActivitySelectServer.CloseHandler = this.CloseWorklistActivitySelectServer;
                this.Controls.Add(worklistActivitySelectServer);
                worklistActivitySelectServer.BringToFront();
                // Centred with the form's outer size, not ClientSize.
                worklistActivitySelectServer.Location = new System.Drawing.Point((this.Width - worklistActivitySelectServer.Width) / 2, (this.Height - worklistActivitySelectServer.Height) / 2);
            }
        }

        private void CloseWorklistActivitySelectServer()
        {
            SetData();
        }

        /// <summary>
        /// Uses the same guards as Back, then retries the connection.
        /// </summary>
        private void Refresh_Button_Click(object sender, EventArgs e)
        {
            if (worklistActivitySelectServer != null && !worklistActivitySelectServer.IsDisposed)
            {
                if (worklistActivitySelectServer.Visible)
                    return;
                if (worklistActivitySelectServer.worklistActivityServerSetting != null &&
                    !worklistActivitySelectServer.worklistActivityServerSetting.IsDisposed &&
                    worklistActivitySelectServer.worklistActivityServerSetting.Visible)
                    return;
            }
            if (!_canClick)
                return;
            InitServer();
        }

        /// <summary>
        /// Shows the spinner and, when an IP has been saved, connects on a worker thread; with an
        /// empty IP it hides the spinner again and asks the user to choose a server.
        /// </summary>
        private void InitServer()
        {
            this.Loading_PictureBox.Visible = true;
            this.progressBar_send_dicom.Visible = false;
            if (AppConfigManager.Instance.IPSendDicomLast != "")
            {
                this.label_send_message_status.Visible = false;
                SetData();
                Thread t = new Thread(InitDICOMSCU);
                t.Start();
            }
            else
            {
                Loading_PictureBox.Visible = false;
                label_send_message_status.Visible = true;
                label_send_message_status.Text = "";
                AddToastLabel(Properties.Resources.scu_pls_connect_server);
                System.Drawing.Font newFont = label_send_message_status.Font;
                System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(label_send_message_status.Text, newFont);
                label_send_message_status.Location = new System.Drawing.Point(ClientSize.Width / 2 - size.Width / 2, ClientSize.Height / 2);
            }
        }

        /// <summary>
        /// Uses the same panel guards as Back but does not check _canClick, so it also works during
        /// a send.
        /// </summary>
        private void EndExam_Button_Click(object sender, EventArgs e)
        {
            if (worklistActivitySelectServer != null && !worklistActivitySelectServer.IsDisposed)
            {
                if (worklistActivitySelectServer.Visible)
                    return;
                if (worklistActivitySelectServer.worklistActivityServerSetting != null &&
                    !worklistActivitySelectServer.worklistActivityServerSetting.IsDisposed &&
                    worklistActivitySelectServer.worklistActivityServerSetting.Visible)
                    return;
            }
            DialogResult result = MessageBox.Show(Properties.Resources.scu_end_exam_and_record, "", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                if (CreateNewPatientHandler != null)
                    CreateNewPatientHandler(true);
            }
            else
            {
                if (CreateNewPatientHandler != null)
                    CreateNewPatientHandler(false);

            }
        }

        /// <summary>
        /// Rescales from the size recorded at Load and then reruns InitialLayout. Returns early
        /// when minimized or when the client area has no size, which also keeps zero sizes out of
        /// the layout.
        /// </summary>
        private void SendDicomServerActivity_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized || this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
                return;
            this.SuspendLayout();
            if (this.isActivityLoaded)
                mResizeControl.SetTag(this);
            // X and Y are zero until Load has run, so the ratio is computed only after the base
            // size exists.
            if (X > 0 && Y > 0)
                mResizeControl.SetControls((float)this.ClientSize.Width / X, (float)this.ClientSize.Height / Y, this);
            InitialLayout();

            this.ResumeLayout();

            // The selector panel is not scaled with the form, so it is centred and laid out again
            // here.
            if (worklistActivitySelectServer != null)
            {
                worklistActivitySelectServer.Location = new System.Drawing.Point((this.Width - worklistActivitySelectServer.Width) / 2, (this.Height - worklistActivitySelectServer.Height) / 2);
                worklistActivitySelectServer.InitialLayout();
            }
        }

        /// <summary>
        /// Pairs with ResizeEnd, which resumes layout when the user finishes dragging.
        /// </summary>
        private void SendDicomServerActivity_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
        }

        private void SendDicomServerActivity_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }
        /// <summary>
        /// Started by Back; closes the form after removing it from ActivityMonitorControl, which
        /// lets FormClosed see isSwitchingFormClosed already set.
        /// </summary>
        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            ActivityMonitorControl.RemoveActivity(this);
            this.Close();
        }

        /// <summary>
        /// Runs once: the timer is disabled on its first tick, so the automatic connection is tried
        /// a single time.
        /// </summary>
        private void timer_init_server_Tick(object sender, EventArgs e)
        {
            InitServer();
            this.timer_init_server.Enabled = false;
        }
        /// <summary>
        /// Resetting alpha to 255 restarts the fade when a new message arrives while an earlier
        /// toast is still fading.
        /// </summary>
        private void AddToastLabel(string message)
        {
            alpha_ToastLabel = 255;
            this.toastLabel.Text = message;
            // Height is taken from the preferred size at the current width, so a long message
            // wraps onto more lines instead of being cut off.
            this.toastLabel.Height = this.toastLabel.GetPreferredSize(new Size(this.toastLabel.Width, 0)).Height;
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Visible = true;
            this.timer_toast.Start();
        }
        /// <summary>
        /// Fade level for the toast, used as the alpha of the back colour and as the grey level of
        /// the text.
        /// </summary>
        private int alpha_ToastLabel = 255;
        /// <summary>
        /// Each 150 ms tick paints the current level and lowers it: by 5 while it is 220 or more,
        /// else by 15. From 255 the levels are 255, 250, and so on to 220, then 215, 200 and 185;
        /// the tick at 185 hides the toast, 11 ticks or about 1.65 seconds in all.
        /// </summary>
        private void timer_toast_Tick(object sender, EventArgs e)
        {
            this.toastLabel.BackColor = System.Drawing.Color.FromArgb(alpha_ToastLabel, System.Drawing.Color.FromArgb(90, 90, 90));
            // The three-argument FromArgb makes an opaque grey, so the text darkens from white
            // rather than becoming transparent.
            this.toastLabel.ForeColor = System.Drawing.Color.FromArgb(alpha_ToastLabel, alpha_ToastLabel, alpha_ToastLabel);
            this.toastLabel.BringToFront();
            if (alpha_ToastLabel >= 200)
            {
                if (alpha_ToastLabel >= 220)
                    alpha_ToastLabel -= 5;
                else
                    alpha_ToastLabel -= 15;
                if (alpha_ToastLabel < 0)
                    alpha_ToastLabel = 0;
            }
            else
            {
                this.toastLabel.Visible = false;
                this.timer_toast.Stop();
            }
        }
    }
}
