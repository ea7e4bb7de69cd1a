/*
 * Shows the saved DICOM servers, held by AppConfigManager as parallel lists where one index across
 * every list is one server, and lets the user pick one or append a new one. The constructor order
 * matters: InitializeComponent creates label_title and button_close, whose fonts
 * InitialSettingPanel copies; the setting panel must exist before InitialLayout sizes it; and
 * UpdateServerList sizes its rows from the height InitialLayout sets. The add form is a separate
 * panel on the parent form, so this control hides itself while that panel is shown. CloseOverlay
 * disposes the panel and the overlay together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Tools;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Overlay listing the DICOM servers kept by AppConfigManager (appConfig.xml keys server_name,
    /// ip, port, remote_ae_title, local_ae_title, station_name, institution_name, comma-joined).
    /// Clicking a row makes it the current server: for sending DICOM files (isSendDicom) the
    /// *SendDicomLast values and keys *_send_dicom_last, otherwise the *Last values and keys *_last.
    /// "Add" opens worklistActivityServerSetting, a form panel where a new server is entered.
    /// Closing raises CloseHandler and disposes the overlay.
    /// </summary>
    public partial class WorklistActivitySelectServer : UserControl
    {
        /// <summary>
        /// Called by CloseOverlay just before the overlay disposes itself.
        /// </summary>
        public Action CloseHandler;
        /// <summary>
        /// Created by InitialSettingPanel and added to the parent form's controls, not to this
        /// control's.
        /// </summary>
        public Panel worklistActivityServerSetting;

        private readonly bool isSendDicom;
        private readonly Form mParentForm;
        private TextBox[] mSettingTextBoxes;
        /// <summary>
        /// Index order here must match the text boxes, the panel labels, the lists in the save
        /// handler and the values in SelectServer; index 2 is the port.
        /// </summary>
        private static readonly string[] SettingTags = { "server_name", "ip", "port", "remote_ae_title", "local_ae_title", "station_name", "institution_name" };

        public WorklistActivitySelectServer(bool isSendDicom, Form parentForm)
        {
            this.isSendDicom = isSendDicom;
            this.mParentForm = parentForm;
            InitializeComponent();
            InitialSettingPanel();
            InitialLayout();
            UpdateServerList();
        }

        /// <summary>
        /// Sizes the overlay (and the setting panel) from the parent form and lays out the rows.
        /// </summary>
        public void InitialLayout()
        {
            // A 1540 x 845 parent client area gives a 924 x 591 overlay and a row height of 59.
            this.Size = new Size(mParentForm.ClientSize.Width * 6 / 10, mParentForm.ClientSize.Height * 7 / 10);
            int row = this.Height / 10;
            label_title.Location = new Point(this.Width / 30, row / 3);
            button_close.Size = new Size(this.Width / 5, row);
            // Close sits at the bottom right; Add sits to its left, with a gap of Width / 30.
            button_close.Location = new Point(this.Width - button_close.Width - this.Width / 30, this.Height - row - row / 3);
            button_add.Size = button_close.Size;
            button_add.Location = new Point(button_close.Location.X - button_add.Width - this.Width / 30, button_close.Location.Y);
            flowLayoutPanel_server.Location = new Point(this.Width / 30, row + row / 2);
            // The list fills the space between the title row and the buttons.
            flowLayoutPanel_server.Size = new Size(this.Width - this.Width / 15, button_close.Location.Y - flowLayoutPanel_server.Location.Y - row / 3);
            foreach (Control c in flowLayoutPanel_server.Controls)
            {
                // Rows are narrowed by the scroll bar width plus 6 px so a vertical scroll bar
                // fits beside them.
                c.Size = new Size(flowLayoutPanel_server.Width - SystemInformation.VerticalScrollBarWidth - 6, row);
            }

            if (worklistActivityServerSetting != null && !worklistActivityServerSetting.IsDisposed)
            {
                worklistActivityServerSetting.Size = this.Size;
                // The panel is the overlay's size and is centred on the parent form.
                worklistActivityServerSetting.Location = new Point((mParentForm.Width - this.Width) / 2, (mParentForm.Height - this.Height) / 2);
                // Seven fields plus three spare rows give ten rows; fields sit in rows 1 to 7.
                int settingRow = worklistActivityServerSetting.Height / (SettingTags.Length + 3);
                for (int i = 0; i < mSettingTextBoxes.Length; i++)
                {
                    // Looked up by the names InitialSettingPanel gives them, so those names must
                    // stay in step.
                    Label label = (Label)worklistActivityServerSetting.Controls["label_setting_" + i];
                    label.Location = new Point(this.Width / 30, settingRow * (i + 1));
                    mSettingTextBoxes[i].Location = new Point(this.Width * 2 / 5, settingRow * (i + 1));
                    mSettingTextBoxes[i].Width = this.Width / 2;
                }
                Button save = (Button)worklistActivityServerSetting.Controls["button_setting_save"];
                Button cancel = (Button)worklistActivityServerSetting.Controls["button_setting_cancel"];
                // Save and Cancel take the places of Close and Add.
                save.Size = button_close.Size;
                save.Location = button_close.Location;
                cancel.Size = button_close.Size;
                cancel.Location = button_add.Location;
            }
        }

        /// <summary>
        /// One row per saved server: name, IP and port, remote AE title; the current server is
        /// marked green.
        /// </summary>
        private void UpdateServerList()
        {
            AppConfigManager config = AppConfigManager.Instance;
            // A row is marked current only when both its name and its IP match the stored values.
            string currentName = isSendDicom ? config.ServerNameSendDicomLast : config.ServerNameLast;
            string currentIP = isSendDicom ? config.IPSendDicomLast : config.IPLast;

            flowLayoutPanel_server.Controls.Clear();
            for (int i = 0; i < config.ServerNameList.Count; i++)
            {
                // The loop variable is copied so each click handler keeps its own row index, not
                // the final value of i.
                int index = i;
                Label label_server = new Label();
                label_server.AutoSize = false;
                // Height / 10 is the same row height InitialLayout uses.
                label_server.Size = new Size(flowLayoutPanel_server.Width - SystemInformation.VerticalScrollBarWidth - 6, this.Height / 10);
                label_server.Font = label_title.Font;
                label_server.TextAlign = ContentAlignment.MiddleLeft;
                label_server.Text = config.ServerNameList[i] + "   " + Properties.Resources.IP + ": " + GetAt(config.IPList, i) + ":" + GetAt(config.PortList, i)
                    + "   " + Properties.Resources.remote_AE_title + ": " + GetAt(config.RemoteAeTitleList, i);
                label_server.ForeColor = (config.ServerNameList[i] == currentName && GetAt(config.IPList, i) == currentIP) ? Color.FromArgb(92, 172, 0) : Color.White;
                label_server.Click += (sender, e) => SelectServer(index);
                flowLayoutPanel_server.Controls.Add(label_server);
            }
        }

        private static string GetAt(System.Collections.Generic.List<string> list, int index)
        {
            // If a list is shorter than ServerNameList, the missing entry reads as empty instead
            // of throwing.
            return index < list.Count ? list[index] : "";
        }

        /// <summary>
        /// Makes server i the current one, in memory and in appConfig.xml, then closes.
        /// </summary>
        private void SelectServer(int i)
        {
            AppConfigManager config = AppConfigManager.Instance;
            // The suffix picks which set of stored keys is overwritten, e.g. "ip_last" or
            // "ip_send_dicom_last".
            string suffix = isSendDicom ? "_send_dicom_last" : "_last";
            string[] values =
            {
                GetAt(config.ServerNameList, i), GetAt(config.IPList, i), GetAt(config.PortList, i), GetAt(config.RemoteAeTitleList, i),
                GetAt(config.LocalAeTitleList, i), GetAt(config.StationNameList, i), GetAt(config.InstitutionList, i)
            };

            if (isSendDicom)
            {
                config.ServerNameSendDicomLast = values[0];
                config.IPSendDicomLast = values[1];
                config.PortSendDicomLast = values[2];
                config.RemoteAeTitleSendDicomLast = values[3];
                config.LocalAeTitleSendDicomLast = values[4];
                config.StationNameSendDicomLast = values[5];
                config.InstitutionSendDicomLast = values[6];
            }
            else
            {
                config.ServerNameLast = values[0];
                config.IPLast = values[1];
                config.PortLast = values[2];
                config.RemoteAeTitleLast = values[3];
                config.LocalAeTitleLast = values[4];
                config.StationNameLast = values[5];
                config.InstitutionLast = values[6];
            }
            // Another server: the old association no longer counts as connected.
            config.IsConected = false;

            for (int t = 0; t < SettingTags.Length; t++)
            {
                // Each of the seven values is written to the user settings XML under its tag plus
                // the suffix.
                SharedPreferences.prefs.WriteXML(SettingTags[t] + suffix, values[t], SharedPreferences.prefs.GetUserSetXmlPath());
            }

            CloseOverlay();
        }

        private void CloseOverlay()
        {
            // The panel belongs to the parent form, so disposing this control alone would leave it
            // there.
            if (worklistActivityServerSetting != null && !worklistActivityServerSetting.IsDisposed)
            {
                worklistActivityServerSetting.Dispose();
            }
            CloseHandler?.Invoke();
            this.Dispose();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            CloseOverlay();
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            // The fields are cleared so a new entry does not start from the previous one.
            foreach (TextBox textBox in mSettingTextBoxes)
            {
                textBox.Text = "";
            }
            this.Visible = false;
            worklistActivityServerSetting.Visible = true;
            worklistActivityServerSetting.BringToFront();
        }

        /// <summary>
        /// Name, IP, port and both AE titles must be filled and the port must be a number (station
        /// and institution may stay empty); the new server is appended
        /// to each list and the lists are written back.
        /// </summary>
        private void button_setting_save_Click(object sender, EventArgs e)
        {
            string[] emptyMessages =
            {
                Properties.Resources.scu_no_empty_server_name, Properties.Resources.scu_no_empty_ip, Properties.Resources.scu_no_empty_port,
                Properties.Resources.scu_no_empty_remote_ae_title, Properties.Resources.scu_no_empty_local_ae_title
            };
            // Only the first five fields are checked, and the port must also parse as a ushort (0
            // to 65535): "104" passes, while "70000" or "abc" shows the port message. The first
            // failing field's message is shown and nothing is saved.
            for (int i = 0; i < emptyMessages.Length; i++)
            {
                if (mSettingTextBoxes[i].Text.Trim() == "" || (i == 2 && !ushort.TryParse(mSettingTextBoxes[i].Text.Trim(), out _)))
                {
                    MessageBox.Show(emptyMessages[i]);
                    return;
                }
            }

            AppConfigManager config = AppConfigManager.Instance;
            var lists = new[] { config.ServerNameList, config.IPList, config.PortList, config.RemoteAeTitleList, config.LocalAeTitleList, config.StationNameList, config.InstitutionList };
            // The new server is appended to every list, so its index is the old list count; each
            // whole list is written under its tag without a suffix.
            for (int i = 0; i < lists.Length; i++)
            {
                // A comma would split the entry when the list is read back.
                lists[i].Add(mSettingTextBoxes[i].Text.Trim().Replace(",", " "));
                config.Write(SettingTags[i], lists[i]);
            }

            // Returning to the list rebuilds it so the new row appears.
            worklistActivityServerSetting.Visible = false;
            this.Visible = true;
            UpdateServerList();
        }

        /// <summary>
        /// Cancel writes nothing; the entered text stays until the next Add clears it.
        /// </summary>
        private void button_setting_cancel_Click(object sender, EventArgs e)
        {
            worklistActivityServerSetting.Visible = false;
            this.Visible = true;
        }

        /// <summary>
        /// The setting panel is a sibling on the parent form, hidden until "Add" is clicked.
        /// </summary>
        private void InitialSettingPanel()
        {
            string[] titles =
            {
                Properties.Resources.server_name, Properties.Resources.IP, Properties.Resources.Port, Properties.Resources.remote_AE_title,
                Properties.Resources.local_AE_title, Properties.Resources.station_Name, Properties.Resources.institution_name
            };
            // No size or location is set here; InitialLayout does that.
            worklistActivityServerSetting = new Panel();
            worklistActivityServerSetting.BackColor = Color.Gray;
            worklistActivityServerSetting.Visible = false;
            mSettingTextBoxes = new TextBox[titles.Length];
            for (int i = 0; i < titles.Length; i++)
            {
                Label label = new Label();
                // This name is how InitialLayout finds the label again.
                label.Name = "label_setting_" + i;
                label.AutoSize = true;
                label.Font = label_title.Font;
                label.ForeColor = Color.White;
                label.Text = titles[i];
                worklistActivityServerSetting.Controls.Add(label);

                mSettingTextBoxes[i] = new TextBox();
                mSettingTextBoxes[i].Name = "textBox_setting_" + SettingTags[i];
                mSettingTextBoxes[i].Font = label_title.Font;
                worklistActivityServerSetting.Controls.Add(mSettingTextBoxes[i]);
            }

            Button button_setting_save = new Button();
            button_setting_save.Name = "button_setting_save";
            button_setting_save.Text = Properties.Resources.scu_save;
            button_setting_save.Font = button_close.Font;
            button_setting_save.ForeColor = Color.White;
            button_setting_save.BackColor = Color.DimGray;
            button_setting_save.FlatStyle = FlatStyle.Flat;
            button_setting_save.Click += button_setting_save_Click;
            worklistActivityServerSetting.Controls.Add(button_setting_save);

            Button button_setting_cancel = new Button();
            button_setting_cancel.Name = "button_setting_cancel";
            button_setting_cancel.Text = Properties.Resources.scu_cancel;
            button_setting_cancel.Font = button_close.Font;
            button_setting_cancel.ForeColor = Color.White;
            button_setting_cancel.BackColor = Color.DimGray;
            button_setting_cancel.FlatStyle = FlatStyle.Flat;
            button_setting_cancel.Click += button_setting_cancel_Click;
            worklistActivityServerSetting.Controls.Add(button_setting_cancel);

            // Placing the panel on the parent form lets it be shown while the overlay itself is
            // hidden.
            mParentForm.Controls.Add(worklistActivityServerSetting);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private Label label_title;
        private FlowLayoutPanel flowLayoutPanel_server;
        private Button button_add;
        private Button button_close;

        /// <summary>
        /// Sets no sizes or locations; InitialLayout computes them from the parent form.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_title = new System.Windows.Forms.Label();
            this.flowLayoutPanel_server = new System.Windows.Forms.FlowLayoutPanel();
            this.button_add = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Name = "label_title";
            this.label_title.Text = global::Ultrasound.Properties.Resources.scu_choose_dcm_server;
            // 
            // flowLayoutPanel_server
            // 
            this.flowLayoutPanel_server.AutoScroll = true;
            this.flowLayoutPanel_server.BackColor = System.Drawing.Color.DimGray;
            this.flowLayoutPanel_server.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_server.WrapContents = false;
            this.flowLayoutPanel_server.Name = "flowLayoutPanel_server";
            // 
            // button_add
            // 
            this.button_add.BackColor = System.Drawing.Color.DimGray;
            this.button_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_add.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_add.ForeColor = System.Drawing.Color.White;
            this.button_add.Name = "button_add";
            this.button_add.Text = global::Ultrasound.Properties.Resources.scu_add_new;
            this.button_add.UseVisualStyleBackColor = false;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_close
            // 
            this.button_close.BackColor = System.Drawing.Color.DimGray;
            this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_close.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_close.ForeColor = System.Drawing.Color.White;
            this.button_close.Name = "button_close";
            this.button_close.Text = global::Ultrasound.Properties.Resources.scu_cancel;
            this.button_close.UseVisualStyleBackColor = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // WorklistActivitySelectServer
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.flowLayoutPanel_server);
            this.Controls.Add(this.button_add);
            this.Controls.Add(this.button_close);
            this.Name = "WorklistActivitySelectServer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
