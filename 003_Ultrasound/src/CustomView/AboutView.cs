/*
 * Builds the About panel in code and refreshes its values on request. InitializeComponent lays out
 * a two-column table of caption and value labels, a hidden read-only acknowledgement box and a
 * bottom row of two buttons. The value labels stay empty until resetAbout fills them from the
 * probe library. Both buttons only raise events, so the host decides what Confirm and the
 * acknowledgement button do.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Ultrasound.Listener;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// The About panel opened from the menu: app and probe versions, battery health, the maker's
    /// lines, and the third-party acknowledgements the probe library holds, shown on request.
    /// </summary>
    public partial class AboutView : UserControl
    {
        #region Delegate

        /// <summary>
        /// Raised with the Confirm button as sender. The panel does not hide or reset itself on
        /// Confirm.
        /// </summary>
        public delegate void ConfirmButtonClickHandler(object sender, EventArgs e);
        public event ConfirmButtonClickHandler eventConfirmButtonClick;

        /// <summary>
        /// Raised with the acknowledgement button as sender. The text box is not made visible here,
        /// so a handler has to show it.
        /// </summary>
        public delegate void AcknowledgementButtonClickHandler(object sender, EventArgs e);
        public event AcknowledgementButtonClickHandler eventAcknowledgementButtonClick;

        #endregion

        private TableLayoutPanel tableLayoutPanel_about;
        private Label label_Title;
        private Label label_AppVersionTitle;
        private Label label_AppVersion;
        private Label label_AppRevisionTitle;
        private Label label_AppRevision;
        private Label label_FpgaVersionTitle;
        private Label label_FpgaVersion;
        private Label label_WiFiVersionTitle;
        private Label label_WiFiVersion;
        private Label label_WiFiGenerationTitle;
        private Label label_WiFiGeneration;
        public Label label_BatteryTitle;
        public Label label_Battery;
        private Label label_Company;
        private Label label_Copyright;
        private Label label_WebsiteTitle;
        private Label label_Website;
        public TextBox textBox_Acknowledgement;
        private FlowLayoutPanel flowLayoutPanel_buttons;
        private Button button_Acknowledgement;
        private Button button_Confirm;

        public AboutView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel_about = new TableLayoutPanel();
            this.textBox_Acknowledgement = new TextBox();
            this.flowLayoutPanel_buttons = new FlowLayoutPanel();
            this.SuspendLayout();

            this.label_Title = NewLabel("label_Title", Properties.Resources.about);
            this.label_Title.Font = new Font("微軟正黑體", 28F, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            this.label_AppVersionTitle = NewLabel("label_AppVersionTitle", Properties.Resources.about_app_version_title);
            this.label_AppVersion = NewLabel("label_AppVersion", "");
            this.label_AppRevisionTitle = NewLabel("label_AppRevisionTitle", Properties.Resources.about_app_revision_title);
            this.label_AppRevision = NewLabel("label_AppRevision", "");
            this.label_FpgaVersionTitle = NewLabel("label_FpgaVersionTitle", Properties.Resources.about_fpga_version_title);
            this.label_FpgaVersion = NewLabel("label_FpgaVersion", "");
            this.label_WiFiVersionTitle = NewLabel("label_WiFiVersionTitle", Properties.Resources.about_wifi_version_title);
            this.label_WiFiVersion = NewLabel("label_WiFiVersion", "");
            this.label_WiFiGenerationTitle = NewLabel("label_WiFiGenerationTitle", Properties.Resources.about_wifi_generation_title);
            this.label_WiFiGeneration = NewLabel("label_WiFiGeneration", "");
            this.label_BatteryTitle = NewLabel("label_BatteryTitle", Properties.Resources.about_battery_health_title);
            this.label_Battery = NewLabel("label_Battery", "");
            this.label_Company = NewLabel("label_Company", Properties.Resources.about_company);
            this.label_Copyright = NewLabel("label_Copyright", Properties.Resources.about_copyright);
            this.label_WebsiteTitle = NewLabel("label_WebsiteTitle", Properties.Resources.about_website_title);
            this.label_Website = NewLabel("label_Website", Properties.Resources.about_website);

            this.tableLayoutPanel_about.ColumnCount = 2;
            this.tableLayoutPanel_about.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_about.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_about.Dock = DockStyle.Fill;
            this.tableLayoutPanel_about.Name = "tableLayoutPanel_about";
            this.tableLayoutPanel_about.Controls.Add(this.label_Title, 0, 0);
            this.tableLayoutPanel_about.SetColumnSpan(this.label_Title, 2);
            this.tableLayoutPanel_about.Controls.Add(this.label_AppVersionTitle, 0, 1);
            this.tableLayoutPanel_about.Controls.Add(this.label_AppVersion, 1, 1);
            this.tableLayoutPanel_about.Controls.Add(this.label_AppRevisionTitle, 0, 2);
            this.tableLayoutPanel_about.Controls.Add(this.label_AppRevision, 1, 2);
            this.tableLayoutPanel_about.Controls.Add(this.label_FpgaVersionTitle, 0, 3);
            this.tableLayoutPanel_about.Controls.Add(this.label_FpgaVersion, 1, 3);
            this.tableLayoutPanel_about.Controls.Add(this.label_WiFiVersionTitle, 0, 4);
            this.tableLayoutPanel_about.Controls.Add(this.label_WiFiVersion, 1, 4);
            this.tableLayoutPanel_about.Controls.Add(this.label_WiFiGenerationTitle, 0, 5);
            this.tableLayoutPanel_about.Controls.Add(this.label_WiFiGeneration, 1, 5);
            this.tableLayoutPanel_about.Controls.Add(this.label_BatteryTitle, 0, 6);
            this.tableLayoutPanel_about.Controls.Add(this.label_Battery, 1, 6);
            this.tableLayoutPanel_about.Controls.Add(this.label_Company, 0, 7);
            this.tableLayoutPanel_about.SetColumnSpan(this.label_Company, 2);
            this.tableLayoutPanel_about.Controls.Add(this.label_Copyright, 0, 8);
            this.tableLayoutPanel_about.SetColumnSpan(this.label_Copyright, 2);
            this.tableLayoutPanel_about.Controls.Add(this.label_WebsiteTitle, 0, 9);
            this.tableLayoutPanel_about.Controls.Add(this.label_Website, 1, 9);
            this.tableLayoutPanel_about.RowCount = 10;
            for (int i = 0; i < 10; i++)
                this.tableLayoutPanel_about.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));

            // The acknowledgements cover the version table while shown.
            this.textBox_Acknowledgement.Dock = DockStyle.Fill;
            this.textBox_Acknowledgement.Multiline = true;
            this.textBox_Acknowledgement.ReadOnly = true;
            this.textBox_Acknowledgement.ScrollBars = ScrollBars.Vertical;
            this.textBox_Acknowledgement.BackColor = Color.FromArgb(66, 66, 66);
            this.textBox_Acknowledgement.ForeColor = Color.White;
            this.textBox_Acknowledgement.Name = "textBox_Acknowledgement";
            this.textBox_Acknowledgement.Visible = false;

            this.button_Acknowledgement = NewButton("button_Acknowledgement", Properties.Resources.about_acknowledgement);
            this.button_Acknowledgement.Click += new EventHandler(this.button_Acknowledgement_Click);
            this.button_Confirm = NewButton("button_Confirm", Properties.Resources.confirm);
            this.button_Confirm.Click += new EventHandler(this.button_Confirm_Click);

            this.flowLayoutPanel_buttons.Dock = DockStyle.Bottom;
            this.flowLayoutPanel_buttons.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanel_buttons.Height = 60;
            this.flowLayoutPanel_buttons.Name = "flowLayoutPanel_buttons";
            this.flowLayoutPanel_buttons.Controls.Add(this.button_Confirm);
            this.flowLayoutPanel_buttons.Controls.Add(this.button_Acknowledgement);

            this.BackColor = Color.FromArgb(66, 66, 66);
            this.Controls.Add(this.textBox_Acknowledgement);
            this.Controls.Add(this.tableLayoutPanel_about);
            this.Controls.Add(this.flowLayoutPanel_buttons);
            this.Name = "AboutView";
            this.Visible = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each label fills its cell with white 20 px text on the dark grey panel. The title's
        /// larger font is set after this call.
        /// </summary>
        private Label NewLabel(string name, string text)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.ForeColor = Color.White;
            label.Font = new Font("微軟正黑體", 20F, FontStyle.Regular, GraphicsUnit.Pixel, 136);
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// AutoSize makes each button's width follow its resource text. With
        /// UseVisualStyleBackColor off, the flat dark background shows.
        /// </summary>
        private Button NewButton(string name, string text)
        {
            Button button = new Button();
            button.FlatStyle = FlatStyle.Flat;
            button.ForeColor = Color.White;
            button.BackColor = Color.FromArgb(66, 66, 66);
            button.Font = new Font("微軟正黑體", 20F, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            button.AutoSize = true;
            button.Name = name;
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            return button;
        }

        /// <summary>
        /// Reads the versions and battery health again from the probe library and closes the
        /// acknowledgements, so the panel opens on the version table.
        /// </summary>
        public unsafe void resetAbout()
        {
            // The FPGA ID is shown in upper-case hex, so 255 reads "FF". Battery health gets a
            // percent sign, so 97 becomes "97 %".
            label_AppVersion.Text = Application.ProductVersion;
            label_AppRevision.Text = DeviceConnActivity.versionCode.ToString();
            label_FpgaVersion.Text = LibManager.libGetFPGAID().ToString("X");
            label_WiFiVersion.Text = LibManager.libGetWiFiVersion().ToString();
            label_WiFiGeneration.Text = LibManager.libGetWiFiGeneration().ToString();
            label_Battery.Text = LibManager.libGetGaugeSOH().ToString() + " %";

            int len = 0;
            // The pointer is read as a null-terminated ANSI string. A null pointer leaves the box
            // empty.
            char* content = LibManager.libDalvovikGetStr((int)ParamId.STR_THIRD_PARTY_LICENCE_CONTENT, ref len);
            textBox_Acknowledgement.Text = content == null ? "" : Marshal.PtrToStringAnsi((IntPtr)content);
            textBox_Acknowledgement.Visible = false;
        }

        private void button_Acknowledgement_Click(object sender, EventArgs e)
        {
            eventAcknowledgementButtonClick?.Invoke(sender, e);
        }

        private void button_Confirm_Click(object sender, EventArgs e)
        {
            eventConfirmButtonClick?.Invoke(sender, e);
        }
    }
}
