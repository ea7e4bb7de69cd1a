/*
 * Loads the current patient into a column of labelled text boxes plus a sex list, checks the edits
 * and writes them back, and runs the page-switching steps shared with the calling form and the QR
 * scanner. The constructor builds the rows, so FormInitialize can run any time after it;
 * FormInitialize restores the shared window geometry and fills the boxes. Save and back both
 * return to the calling form and close this one half a second later. The QR buttons only hide this
 * form and wait for ResumeFromChildForm. Two flags tell the delayed timer ticks and the FormClosed
 * handler which of these paths is under way.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ultrasound.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound
{
    /// <summary>
    /// Edits the current patient's data (DeviceConnActivity.curPM). Save writes the record back to
    /// the database and renames the exam's media folder, whose name is built from the MRN and the
    /// names; back leaves the record unchanged. MRN and accession number can be read from a QR
    /// code (QRScan). Opened by SavedExamActivity2 (edit) and by MainActivity2's menu.
    /// </summary>
    public class PatientActivity : Form, IReturnToParentForm
    {
        /// <summary>
        /// The page that opened this one; every exit path returns to it, and only a return to it
        /// closes this form.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set only by the delayed close, so FormClosed can tell a page switch from the user
        /// closing the window, which ends the app.
        /// </summary>
        private bool isSwitchingFormClosed = false;
        /// <summary>
        /// Set when the QR scanner hands control back before the hide timer fires, so that tick
        /// leaves the form visible.
        /// </summary>
        private bool _resumefromchildform = false;

        // QRScan writes what it decodes into this model; ResumeFromChildForm copies it over.
        private PatientModel pm_qrcode = new PatientModel();
        private QRScan mQRScan;

        /// <summary>
        /// Built once in InitialFields; index i holds field i of FieldValues, so 0 to 3 are the MRN
        /// and the three names, 4 the birthday, 5 the accession number, and so on up to 11.
        /// </summary>
        private TextBox[] mTextBoxes;
        private string[] mTitles;

        public PatientActivity(Form callingForm)
        {
            mCallingForm = callingForm;
            InitializeComponent();

            // Chooses a brand-specific icon file and window title by API key; any other key keeps
            // the designer's title and icon.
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

            // Must run here, before any FormInitialize call, because InitialParameter writes into
            // the text boxes created here.
            InitialFields();
        }

        /// <summary>
        /// One row (title, text box) per editable field, in the order of FieldValues.
        /// </summary>
        private void InitialFields()
        {
            // This order must match FieldValues and the setters in SavePatient, which both work by
            // index.
            mTitles = new string[]
            {
                Properties.Resources.p_mrn, Properties.Resources.p_last_name, Properties.Resources.p_first_name, Properties.Resources.p_middle_name,
                Properties.Resources.p_birthday, Properties.Resources.accession_no, Properties.Resources.p_performed_by,
                Properties.Resources.referring_physician, Properties.Resources.referring_record, Properties.Resources.indication,
                Properties.Resources.station_Name, Properties.Resources.study_description
            };
            mTextBoxes = new TextBox[mTitles.Length];
            // One row per title, plus the sex row and one further row.
            tableLayoutPanel_fields.RowCount = mTitles.Length + 2;
            for (int i = 0; i < mTitles.Length; i++)
            {
                Label label = new Label();
                label.Text = mTitles[i];
                label.AutoSize = true;
                label.ForeColor = Color.White;
                label.Anchor = AnchorStyles.Left;
                tableLayoutPanel_fields.Controls.Add(label, 0, i);

                mTextBoxes[i] = new TextBox();
                mTextBoxes[i].Name = "textBox_field_" + i;
                mTextBoxes[i].Dock = DockStyle.Fill;
                tableLayoutPanel_fields.Controls.Add(mTextBoxes[i], 1, i);
            }

            Label label_sex = new Label();
            label_sex.Text = Properties.Resources.p_sex;
            label_sex.AutoSize = true;
            label_sex.ForeColor = Color.White;
            label_sex.Anchor = AnchorStyles.Left;
            tableLayoutPanel_fields.Controls.Add(label_sex, 0, mTitles.Length);
            comboBox_sex.Dock = DockStyle.Fill;
            // The item order gives the indexes 0 male, 1 female and 2 other, which
            // InitialParameter and SavePatient map to and from.
            comboBox_sex.Items.AddRange(new object[] { Properties.Resources.sex_male, Properties.Resources.sex_female, Properties.Resources.sex_other });
            tableLayoutPanel_fields.Controls.Add(comboBox_sex, 1, mTitles.Length);
        }

        /// <summary>
        /// Restores the window geometry saved by the last page switch, then reloads every box from
        /// DeviceConnActivity.curPM, so each call replaces any unsaved edits.
        /// </summary>
        public void FormInitialize()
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

        /// <summary>
        /// Supplies the values for the boxes in index order; SavePatient writes them back through
        /// the same indexes.
        /// </summary>
        private string[] FieldValues(PatientModel pm)
        {
            return new string[]
            {
                pm.get_MRN(), pm.get_lastName(), pm.get_firstName(), pm.get_middleName(), pm.get_birthday(), pm.get_accessionNumber(),
                pm.get_performedBy(), pm.get_referring_physician_name(), pm.get_referring_record(), pm.get_indication(),
                pm.get_stationName(), pm.get_study_description()
            };
        }

        private void InitialParameter()
        {
            PatientModel pm = DeviceConnActivity.curPM;
            string[] values = FieldValues(pm);
            for (int i = 0; i < values.Length; i++)
            {
                mTextBoxes[i].Text = values[i];
            }
            // A stored female selects 1 and other selects 2; any other stored value shows as male.
            comboBox_sex.SelectedIndex = pm.get_sex() == PatientInfo.SEX_FEMALE ? 1 : pm.get_sex() == PatientInfo.SEX_OTHER ? 2 : 0;
        }

        /// <summary>
        /// The MRN and the names make up the exam's folder name, so they may hold no character a
        /// file name cannot, and no comma. Returns the rename's error, or "" when saved.
        /// </summary>
        public string SavePatient()
        {
            // Only the first four boxes (MRN, last, first and middle name) form the folder name,
            // so only they are checked. For example, a last name "A/B" contains '/' and is refused
            // before anything changes.
            for (int i = 0; i < 4; i++)
            {
                if (mTextBoxes[i].Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || mTextBoxes[i].Text.Contains(",") || mTextBoxes[i].Text.Contains("\\"))
                {
                    return Properties.Resources.failed_to_save_illegal_characters;
                }
            }
            // This runs after the character test, so an MRN of only spaces reports a missing ID,
            // while an MRN with a comma reports illegal characters.
            if (mTextBoxes[0].Text.Trim() == "")
            {
                return Properties.Resources.scu_no_empty_patient_id;
            }

            PatientModel pm = DeviceConnActivity.curPM;
            // Built from the stored values before the setters below overwrite them, because the
            // rename needs the old name.
            string oldFolder = Path.Combine(DeviceConnActivity.DBDestDir, pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName());

            // Only the MRN is trimmed; the names keep any spaces, which then appear in the folder
            // name.
            pm.set_MRN(mTextBoxes[0].Text.Trim());
            pm.set_lastName(mTextBoxes[1].Text);
            pm.set_firstName(mTextBoxes[2].Text);
            pm.set_middleName(mTextBoxes[3].Text);
            pm.set_birthday(mTextBoxes[4].Text);
            pm.set_accessionNumber(mTextBoxes[5].Text);
            pm.set_performedBy(mTextBoxes[6].Text);
            pm.set_referring_physician_name(mTextBoxes[7].Text);
            pm.set_referring_record(mTextBoxes[8].Text);
            pm.set_indication(mTextBoxes[9].Text);
            pm.set_stationName(mTextBoxes[10].Text);
            pm.set_study_description(mTextBoxes[11].Text);
            // With nothing selected (index -1) the patient is saved as male.
            pm.set_sex(comboBox_sex.SelectedIndex == 1 ? PatientInfo.SEX_FEMALE : comboBox_sex.SelectedIndex == 2 ? PatientInfo.SEX_OTHER : PatientInfo.SEX_MALE);
            // For example, last "A", first "B" and an empty middle name give "A B " before Trim
            // and "A B" after it.
            pm.set_full_name((pm.get_lastName() + " " + pm.get_firstName() + " " + pm.get_middleName()).Trim());

            // With MRN "1" and the names above, the folder becomes "1_A_B_" under DBDestDir.
            string newFolder = Path.Combine(DeviceConnActivity.DBDestDir, pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName());
            string error = "";
            try
            {
                // No rename happens when the name is unchanged, when the old folder does not
                // exist, or when a folder with the new name already exists; in the last case the
                // media stay under the old name.
                if (newFolder != oldFolder && Directory.Exists(oldFolder) && !Directory.Exists(newFolder))
                {
                    Directory.Move(oldFolder, newFolder);
                }
            }
            catch (Exception ex)
            {
                error = Properties.Resources.failed_to_save + " " + ex.Message;
            }

            // Writes the edited model back under its patient id, which none of the setters above
            // change.
            new PatientInfo().updatePatientInfo(pm.get_patientId(), pm);
            return error;
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // A failed check returns before curPM is touched; a failed rename is reported after
            // the model has already taken the new values.
            string error = SavePatient();
            if (error != "")
            {
                MessageBox.Show(error);
                return;
            }
            SwitchToNextForm(mCallingForm);
        }

        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            // Back skips SavePatient, so curPM and the database keep their values.
            SwitchToNextForm(mCallingForm);
        }

        private void button_qr_mrn_Click(object sender, EventArgs e)
        {
            OpenQRScan(Properties.Resources.p_mrn);
        }

        private void button_qr_accession_Click(object sender, EventArgs e)
        {
            OpenQRScan("ACCESSION_NUM");
        }

        private void OpenQRScan(string itemName)
        {
            // A new scanner is created for each scan and shares pm_qrcode, so ResumeFromChildForm
            // can read its result; it is registered with ActivityMonitorControl before it is
            // shown.
            mQRScan = new QRScan(this, itemName, pm_qrcode);
            ActivityMonitorControl.AddActivity(mQRScan);
            SwitchToNextForm(mQRScan);
        }

        /// <summary>
        /// Back to the calling page, which is told where it comes back from (MainActivity2 and
        /// SavedExamActivity2 both act on the name "PatientActivity"); or on to the QR scanner.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            _resumefromchildform = false;
            // Saves this window's geometry, so the next page's FormInitialize opens at the same
            // place and size.
            InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);

            if (nextForm == mCallingForm)
            {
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
                this.Invalidate();
                // timer_Delay_Tick closes this form 500 ms later, after the calling form has been
                // brought back.
                timer_Delay.Enabled = true;
                timer_Delay.Start();
                return;
            }

            // Any next form other than the caller is shown, and this form is only hidden 500 ms
            // later, so it can come back with its edits intact.
            if (nextForm is QRScan qrScan)
            {
                qrScan.FormInitialize();
            }
            this.Invalidate();
            nextForm.Show();
            timer_Delay_no_close.Enabled = true;
            timer_Delay_no_close.Start();
        }

        /// <summary>
        /// Back from the QR scanner: a decoded MRN or accession number goes into its box.
        /// </summary>
        public void ResumeFromChildForm()
        {
            // Does nothing if the call arrives after this page was closed and disposed.
            if (IsDisposed)
            {
                return;
            }
            _resumefromchildform = true;
            // Stopping the hide timer keeps the page visible, and the flag makes a tick that still
            // runs leave the form shown.
            timer_Delay_no_close.Stop();
            if (pm_qrcode.get_MRNQRCode() != "")
            {
                mTextBoxes[0].Text = pm_qrcode.get_MRNQRCode();
                // Cleared after use, so a later return with no new scan does not overwrite the box
                // again.
                pm_qrcode.set_MRNQRCode("");
            }
            if (pm_qrcode.get_accessionNumberQRCode() != "")
            {
                mTextBoxes[5].Text = pm_qrcode.get_accessionNumberQRCode();
                pm_qrcode.set_accessionNumberQRCode("");
            }
            this.Show();
            this.Activate();
        }

        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            timer_Delay.Stop();
            // Marks the close as a page switch, so FormClosed does not exit the app.
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            Close();
        }

        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();
            // The scanner came back within the delay: the form stays visible and the flag is reset
            // for the next switch.
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
                return;
            }
            Hide();
        }

        private void PatientActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A close by any other route, outside a close-all of the activities, ends the
            // application.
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
        private Button button_save;
        private Button button_qr_mrn;
        private Button button_qr_accession;
        private TableLayoutPanel tableLayoutPanel_fields;
        private ComboBox comboBox_sex;
        private Timer timer_Delay;
        private Timer timer_Delay_no_close;

        /// <summary>
        /// Builds the fixed layout only; InitialFields later adds the field rows and places the sex
        /// list in tableLayoutPanel_fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.pictureBox_icon_back = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.button_save = new System.Windows.Forms.Button();
            this.button_qr_mrn = new System.Windows.Forms.Button();
            this.button_qr_accession = new System.Windows.Forms.Button();
            this.tableLayoutPanel_fields = new System.Windows.Forms.TableLayoutPanel();
            this.comboBox_sex = new System.Windows.Forms.ComboBox();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.panel_top_bar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.panel_top_bar.Controls.Add(this.label_title);
            this.panel_top_bar.Controls.Add(this.button_qr_accession);
            this.panel_top_bar.Controls.Add(this.button_qr_mrn);
            this.panel_top_bar.Controls.Add(this.button_save);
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
            this.label_title.Text = global::Ultrasound.Properties.Resources.patient_info;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_save
            // 
            this.button_save.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_save.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_save.ForeColor = System.Drawing.Color.White;
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(160, 80);
            this.button_save.Text = global::Ultrasound.Properties.Resources.scu_save;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // button_qr_mrn
            // 
            this.button_qr_mrn.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_qr_mrn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_qr_mrn.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_qr_mrn.ForeColor = System.Drawing.Color.White;
            this.button_qr_mrn.Name = "button_qr_mrn";
            this.button_qr_mrn.Size = new System.Drawing.Size(200, 80);
            this.button_qr_mrn.Text = "QR: " + global::Ultrasound.Properties.Resources.p_mrn;
            this.button_qr_mrn.Click += new System.EventHandler(this.button_qr_mrn_Click);
            // 
            // button_qr_accession
            // 
            this.button_qr_accession.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_qr_accession.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_qr_accession.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_qr_accession.ForeColor = System.Drawing.Color.White;
            this.button_qr_accession.Name = "button_qr_accession";
            this.button_qr_accession.Size = new System.Drawing.Size(260, 80);
            this.button_qr_accession.Text = "QR: " + global::Ultrasound.Properties.Resources.accession_no;
            this.button_qr_accession.Click += new System.EventHandler(this.button_qr_accession_Click);
            // 
            // tableLayoutPanel_fields
            // 
            this.tableLayoutPanel_fields.AutoScroll = true;
            this.tableLayoutPanel_fields.ColumnCount = 2;
            this.tableLayoutPanel_fields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel_fields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel_fields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_fields.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.tableLayoutPanel_fields.Name = "tableLayoutPanel_fields";
            this.tableLayoutPanel_fields.Padding = new System.Windows.Forms.Padding(40, 20, 40, 20);
            // 
            // comboBox_sex
            // 
            this.comboBox_sex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sex.Name = "comboBox_sex";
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
            // PatientActivity
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.ClientSize = new System.Drawing.Size(1540, 845);
            this.Controls.Add(this.tableLayoutPanel_fields);
            this.Controls.Add(this.panel_top_bar);
            this.Name = "PatientActivity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PatientActivity";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PatientActivity_FormClosed);
            this.panel_top_bar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
