/*
 * Drop-down menu panel: the constructor builds six flat buttons stacked top-down in a non-wrapping
 * FlowLayoutPanel, and the view starts hidden. Five buttons forward their clicks through the
 * matching public event. The Dicom recording setting button gets no handler here. After sizing the
 * view and hiding unwanted buttons, the host must call InitialLayout with the number still
 * visible, so that those buttons split the view's height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// The drop-down menu under the top bar's menu icon: review saved exams, edit the patient,
    /// change the connection channel, DICOM recording setting, diagnostics test and about. The
    /// host decides which optional buttons show; the shown ones share the view's height.
    /// </summary>
    public partial class MenuView : UserControl
    {
        #region Delegate

        public delegate void MenuViewReviewClickHandler(object sender, EventArgs e);
        public event MenuViewReviewClickHandler eventMenuViewReviewClickHandler;

        public delegate void EditPatientInfoButtonClickHandler(object sender, EventArgs e);
        public event EditPatientInfoButtonClickHandler eventEditPatientInfoButtonClick;

        public delegate void MenuViewChangeConnectionChannelClickHandler(object sender, EventArgs e);
        public event MenuViewChangeConnectionChannelClickHandler eventMenuViewChangeConnectionChannelClickHandler;

        public delegate void MenuViewDiagnosticsTestClickHandler(object sender, EventArgs e);
        public event MenuViewDiagnosticsTestClickHandler eventMenuViewDiagnosticsTestClickHandler;

        public delegate void AboutButtonClickHandler(object sender, EventArgs e);
        public event AboutButtonClickHandler eventAboutButtonClick;

        #endregion

        private FlowLayoutPanel flowLayoutPanel_menu;
        private Button button_Review;
        private Button button_Edit_patient_info;
        /// <summary>
        /// Public so the host can show or hide this optional entry before calling InitialLayout.
        /// </summary>
        public Button button_Change_connection_channel;
        public Button button_Dicom_recording_setting;
        public Button button_Diagnostics_Test;
        private Button button_About;

        public MenuView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanel_menu = new FlowLayoutPanel();
            this.SuspendLayout();

            this.flowLayoutPanel_menu.Dock = DockStyle.Fill;
            this.flowLayoutPanel_menu.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel_menu.WrapContents = false;
            this.flowLayoutPanel_menu.Margin = new Padding(0);
            this.flowLayoutPanel_menu.Name = "flowLayoutPanel_menu";

            this.button_Review = NewButton("button_Review", Properties.Resources.review, button_Review_Click);
            this.button_Edit_patient_info = NewButton("button_Edit_patient_info", Properties.Resources.patient_info, button_Edit_patient_info_Click);
            this.button_Change_connection_channel = NewButton("button_Change_connection_channel", Properties.Resources.change_channel, button_Change_connection_channel_Click);
            this.button_Dicom_recording_setting = NewButton("button_Dicom_recording_setting", Properties.Resources.dicom_record_setting, null);
            this.button_Diagnostics_Test = NewButton("button_Diagnostics_Test", Properties.Resources.diagnostics_test, button_Diagnostics_Test_Click);
            this.button_About = NewButton("button_About", Properties.Resources.about, button_About_Click);

            this.flowLayoutPanel_menu.Controls.Add(this.button_Review);
            this.flowLayoutPanel_menu.Controls.Add(this.button_Edit_patient_info);
            this.flowLayoutPanel_menu.Controls.Add(this.button_Change_connection_channel);
            this.flowLayoutPanel_menu.Controls.Add(this.button_Dicom_recording_setting);
            this.flowLayoutPanel_menu.Controls.Add(this.button_Diagnostics_Test);
            this.flowLayoutPanel_menu.Controls.Add(this.button_About);

            this.BackColor = Color.FromArgb(66, 66, 66);
            this.Controls.Add(this.flowLayoutPanel_menu);
            this.Name = "MenuView";
            this.Visible = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The button's colours match the view's background, with no border, so the stack reads as
        /// one dark panel.
        /// </summary>
        private Button NewButton(string name, string text, EventHandler click)
        {
            Button button = new Button();
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.ForeColor = Color.White;
            button.BackColor = Color.FromArgb(66, 66, 66);
            button.TextAlign = ContentAlignment.MiddleLeft;
            button.Margin = new Padding(0);
            button.Name = name;
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            if (click != null)
                button.Click += click;
            return button;
        }

        /// <summary>
        /// n_button is the number of buttons the host left visible; each gets an equal share of
        /// the view's height and its full width.
        /// </summary>
        public void InitialLayout(int n_button)
        {
            // n_button must be positive, or this throws DivideByZeroException. Example: Height 300
            // with 5 visible gives 60 px per button and a 21 px font (60 × 0.35). Hidden controls
            // take no place in the flow panel, so only the visible ones fill the height.
            int buttonHeight = this.Height / n_button;
            // One Font instance is shared by every button.
            Font font = new Font("微軟正黑體", (float)(buttonHeight * 0.35), FontStyle.Regular, GraphicsUnit.Pixel, 136);
            // All six buttons are resized, hidden ones included, so that one shown later already
            // matches.
            foreach (Control button in flowLayoutPanel_menu.Controls)
            {
                button.Size = new Size(this.Width, buttonHeight);
                button.Font = font;
            }
        }

        private void button_Review_Click(object sender, EventArgs e)
        {
            // Forwards the clicked button as sender, not this view.
            eventMenuViewReviewClickHandler?.Invoke(sender, e);
        }

        private void button_Edit_patient_info_Click(object sender, EventArgs e)
        {
            eventEditPatientInfoButtonClick?.Invoke(sender, e);
        }

        private void button_Change_connection_channel_Click(object sender, EventArgs e)
        {
            eventMenuViewChangeConnectionChannelClickHandler?.Invoke(sender, e);
        }

        private void button_Diagnostics_Test_Click(object sender, EventArgs e)
        {
            eventMenuViewDiagnosticsTestClickHandler?.Invoke(sender, e);
        }

        private void button_About_Click(object sender, EventArgs e)
        {
            eventAboutButtonClick?.Invoke(sender, e);
        }
    }
}
