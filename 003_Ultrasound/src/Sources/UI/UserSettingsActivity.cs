/*
 * Runs the settings screen. It reads each option from the user settings XML through
 * SharedPreferences.prefs and shows it as a checkbox image, a dropdown value or a path, and it
 * writes most changes back as soon as they are made. Three dropdown rows open inline popup views
 * that work as an accordion, and every open, close or resize calls InitialLayout, which recomputes
 * row heights and positions from the client size so the top-down flow panel reflows. The
 * freeze-conference toggle and its ID and password stay in memory until the back icon checks and
 * saves them. Navigation goes through SwitchToNextForm, which saves the window geometry, shows the
 * next form and hides this one after a 500 ms timer unless ResumeFromChildForm cancels it; closing
 * the window any other way requests application exit.
 */
using static Ultrasound.LibManager;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Ultrasound.Utils;

namespace Ultrasound.Sources.UI
{
    public partial class UserSettingsActivity : Form, IReturnToParentForm
    {
        /// <summary>
        /// Current opacity of the toast, from 0 to 255. AddToastLabel resets it to 255 and
        /// timer_toast_Tick lowers it until the toast is hidden.
        /// </summary>
        private int alpha_ToastLabel = 255;
        /// <summary>
        /// Inline popup lists for the three dropdown rows, plus the centred dialog for a
        /// user-defined volume coefficient. The constructor parents them and subscribes to their
        /// events, and this form sets their button highlights directly.
        /// </summary>
        public SelectedExportReportFormatView mSelectedExportReportFormatView = new SelectedExportReportFormatView();
        public SelectedUserSettingsDistanceLineFormatView mSelectedUserSettingsDistanceLineFormatView = new SelectedUserSettingsDistanceLineFormatView();
        public SelectedUserSettingsVolumeCoefficientView mSelectedUserSettingsVolumeCoefficientView = new SelectedUserSettingsVolumeCoefficientView();
        public VolumeCoefficientUserDefinedView mVolumeCoefficientUserDefinedView = new VolumeCoefficientUserDefinedView();
        /// <summary>
        /// Form to return to from the back icon. It stays null with the parameterless constructor,
        /// and then the back icon only saves.
        /// </summary>
        private Form mCallingForm;
        /// <summary>
        /// Set just before the form closes itself in timer_Delay_Tick, so FormClosed can tell a
        /// navigation close from the user closing the window.
        /// </summary>
        private bool isSwitchingFormClosed;
        /// <summary>
        /// Set by ResumeFromChildForm so that a pending timer_Delay_no_close tick does not hide the
        /// form that has just been brought back.
        /// </summary>
        bool _resumefromchildform;

        /// <summary>
        /// Open state of each dropdown popup. CollapseExpandableSections keeps at most one of them
        /// true, and InitialLayout reads them to grow the matching row.
        /// </summary>
        bool isClickExportReportFormat = false;
        bool isClickUserSettingsDistanceLineFormat = false;
        bool isClickVolumeCoefficient = false;
        /// <summary>
        /// In-memory freeze-conference switch. LoadPreferenceState loads it, and only the back icon
        /// persists it.
        /// </summary>
        bool toggleFreezeConference = false;
        /// <summary>
        /// Latest child forms. SwitchToNextForm reads these static fields after matching by Name,
        /// so they must be assigned before it is called.
        /// </summary>
        public static UserSettingsLanguageActivity mUserSettingsLanguageActivity;
        public static UserSettingsHotKeyListActivity mUserSettingsHotKeyListActivity;

        /// <summary>
        /// Designer row height, used only for the popups' first placement. InitialLayout later
        /// replaces it with a height scaled to the window.
        /// </summary>
        private const int BaseRowHeight = 100;
        /// <summary>
        /// Fixed heights of the conference row; the expanded height makes room for the ID and
        /// password inputs. Unlike the other rows, these do not scale with rowHeight.
        /// </summary>
        private const int FreezeConferenceExpandedHeight = 226;
        private const int FreezeConferenceCollapsedHeight = 100;
        /// <summary>
        /// Pixels by which a popup overlaps the bottom of its row. It is used both in the popup's Y
        /// position and in the expanded row height, so the two bottoms line up.
        /// </summary>
        private const int PopupOverlapOffset = 2;
        /// <summary>
        /// Lower bounds for widths that InitialLayout otherwise takes as a fraction of the client
        /// width.
        /// </summary>
        private const int MinToggleWidth = 64;
        private const int MinDropdownWidth = 320;
        private const int MinButtonWidth = 220;
        /// <summary>
        /// False until Load has laid out the popup views and read the preferences. Resize checks it
        /// before touching those views.
        /// </summary>
        private bool isActivityLoaded;

        public UserSettingsActivity()
        {
            // The designer controls must exist before branding, resource strings and popups touch
            // them. ApplyLocalizedStrings overwrites the designer's fixed English texts.
            InitializeComponent();
            InitializeBranding();
            ApplyLocalizedStrings();
            InitializePopupViews();
        }

        public UserSettingsActivity(Form callingForm)
          : this()
        {
            // Only this overload gives the back icon a form to return to.
            this.mCallingForm = callingForm;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // ORs one extra extended window style bit into the parameters used when the window
                // handle is created, keeping the bits the base class already set.
                createParams.ExStyle |= 33554432;
                return createParams;
            }
        }

        /// <summary>
        /// Restores the shared window state saved by the previous form: maximized if that was the
        /// stored style, otherwise the stored size and position. It then lays out for the resulting
        /// client size.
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
            InitialLayout();
        }

        /// <summary>
        /// Recomputes every row's size and child positions from the client size, so it runs after
        /// Load, on each resize and after any popup or toggle changes a row height. Example at a
        /// 1471 by 968 client: header max(60, 77) = 77, rowHeight max(92, 96) = 96, padding max(24,
        /// 36) = 36, dropdown max(320, 411) = 411, button max(220, 235) = 235, toggle max(64, 66) =
        /// 66, icon max(56, 48) = 56.
        /// </summary>
        public void InitialLayout()
        {
            int clientWidth = ClientSize.Width;
            int clientHeight = ClientSize.Height;
            int headerHeight = Math.Max(60, (int)(clientHeight * 0.08));
            int rowHeight = Math.Max(92, (int)(clientHeight * 0.10));
            // Rows are narrowed by the vertical scroll bar width so they still fit when the flow
            // panel shows its scroll bar.
            int contentWidth = clientWidth - SystemInformation.VerticalScrollBarWidth;
            int leftPadding = Math.Max(24, clientWidth / 40);
            int rightPadding = Math.Max(24, clientWidth / 40);
            // Indent for subtitles under a title. With the example numbers it is 36 + 1471 / 55 =
            // 36 + 26 = 62.
            int subtitleIndent = Math.Max(28, leftPadding + clientWidth / 55);
            int dropdownWidth = Math.Max(MinDropdownWidth, (int)(clientWidth * 0.28));
            int buttonWidth = Math.Max(MinButtonWidth, (int)(clientWidth * 0.16));
            int toggleWidth = Math.Max(MinToggleWidth, (int)(clientWidth * 0.045));
            int iconWidth = Math.Max(56, (int)(clientHeight * 0.05));
            // Popup heights are whole multiples of rowHeight: two options each for export and
            // distance, and three plus 2 pixels for volume. With rowHeight 96 that gives 192, 192
            // and 290.
            int exportPopupHeight = rowHeight * 2;
            int distancePopupHeight = rowHeight * 2;
            int volumePopupHeight = rowHeight * 3 + 2;
            // The conference height is one of two constants, chosen by the toggle, and is not
            // derived from the client size.
            int conferenceHeight = toggleFreezeConference
                ? FreezeConferenceExpandedHeight
                : FreezeConferenceCollapsedHeight;

            LayoutHeader(clientWidth, clientHeight, headerHeight);

            panel_app.Height = rowHeight;
            // An open popup grows its row to rowHeight + popup - 2, for example 96 + 192 - 2 = 286
            // for the export row, so the flow panel pushes the later rows below the popup.
            panel_format.Height = isClickExportReportFormat ? rowHeight + exportPopupHeight - PopupOverlapOffset : rowHeight;
            panel_measurement.Height = isClickUserSettingsDistanceLineFormat ? rowHeight + distancePopupHeight - PopupOverlapOffset : rowHeight;
            panel_language.Height = rowHeight;
            panel_hotkey.Height = rowHeight;
            panel_export.Height = rowHeight;
            panel_needle_enhance.Height = rowHeight;
            panel_storage_path.Height = rowHeight;
            panel_ventricle.Height = rowHeight;
            panel_volume.Height = isClickVolumeCoefficient ? rowHeight + volumePopupHeight - PopupOverlapOffset : rowHeight;
            panel_diagnostics.Height = rowHeight;
            panel_conference.Height = conferenceHeight;
            panel_screen_share.Height = rowHeight;

            // All rows share one width. The right-aligned controls in each row are placed from
            // this width, so it must be set before the per-row layout.
            foreach (Panel panel in GetContentPanels())
            {
                panel.Width = contentWidth;
            }

            // Each row type has its own helper, but all take the same paddings, so left edges line
            // up across rows.
            LayoutSectionHeader(panel_app, label_app, pictureBox_Green_Line2, leftPadding, rightPadding);
            LayoutDropdownRow(panel_format, label_export_report_title, null, panel_export_report, label_export_report_format, pictureBox_open_format,
                leftPadding, rightPadding, dropdownWidth, rowHeight);
            LayoutDropdownRow(panel_measurement, label_user_settings_distance_line_title, null, panel_user_settings_distance_line,
                label_user_settings_distance_line_format, pictureBox_open_default_user_settings_distance_line,
                leftPadding, rightPadding, dropdownWidth, rowHeight);
            LayoutLanguageRow(panel_language, leftPadding, rightPadding, iconWidth);
            LayoutSimpleToggleRow(panel_hotkey, label_title_hot_key_list, label_subtitle_hot_key_list, pictureBox_hot_key_list,
                leftPadding, subtitleIndent, rightPadding, iconWidth, rowHeight, largeIcon: true);
            LayoutSimpleToggleRow(panel_export, label_title_export, label_subtitle_export, pictureBox_export,
                leftPadding, subtitleIndent, rightPadding, toggleWidth, rowHeight, largeIcon: false);
            LayoutSimpleToggleRow(panel_needle_enhance, label_title_needle_enhance, label_subtitle_needle_enhance, pictureBox_needle_enhance,
                leftPadding, subtitleIndent, rightPadding, toggleWidth, rowHeight, largeIcon: false);
            LayoutStorageRow(panel_storage_path, leftPadding, rightPadding, buttonWidth, rowHeight);
            LayoutSimpleToggleRow(panel_ventricle, label_title_user_settings_ventricle_measure, null, pictureBox_user_settings_ventricle_measure,
                leftPadding, subtitleIndent, rightPadding, toggleWidth, rowHeight, largeIcon: false);
            LayoutDropdownRow(panel_volume, label_title_volume_coefficient, label_subtitle_volume, panel_volume_coefficient,
                label_volume_coefficient, pictureBox_open_coefficient, leftPadding, rightPadding, dropdownWidth, rowHeight);
            LayoutSimpleToggleRow(panel_diagnostics, label_title_diagnostics, label_subtitle_diagnostics, pictureBox_diagnostics,
                leftPadding, subtitleIndent, rightPadding, toggleWidth, rowHeight, largeIcon: false);
            LayoutConferenceRow(panel_conference, leftPadding, subtitleIndent, rightPadding, toggleWidth, conferenceHeight, rowHeight);
            LayoutScreenShareRow(panel_screen_share, leftPadding, subtitleIndent, rightPadding, toggleWidth, rowHeight);

            // The toast sits at fixed fractions of the client, about 37 percent across and 85
            // percent down.
            toastLabel.Location = new Point((int)(clientWidth * 0.37), (int)(clientHeight * 0.85));
            // Popups are placed last because they read Left of the value panels that
            // LayoutDropdownRow has just placed.
            LayoutPopupViews(rowHeight, dropdownWidth, exportPopupHeight, distancePopupHeight, volumePopupHeight);
            LayoutVolumeUserDefinedOverlay(clientWidth, clientHeight);
        }

        /// <summary>
        /// Yields the rows in the same order as the flow panel. A new row must be added here to
        /// receive the shared width.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Panel> GetContentPanels()
        {
            yield return panel_app;
            yield return panel_format;
            yield return panel_measurement;
            yield return panel_language;
            yield return panel_hotkey;
            yield return panel_export;
            yield return panel_needle_enhance;
            yield return panel_storage_path;
            yield return panel_ventricle;
            yield return panel_volume;
            yield return panel_diagnostics;
            yield return panel_conference;
            yield return panel_screen_share;
        }

        /// <summary>
        /// Stacks the top bar, a 2-pixel line and the scrolling content panel. The content height
        /// is whatever remains, for example 968 - 77 - 2 = 889.
        /// </summary>
        private void LayoutHeader(int clientWidth, int clientHeight, int headerHeight)
        {
            tableLayoutPanel_topbar.Size = new Size(clientWidth, headerHeight);
            tableLayoutPanel_topbar.Location = new Point(0, 0);

            // The first column holds the back icon and is at least 72 pixels wide. At 968 pixels
            // high, 968 * 0.06 = 58, so 72 is used.
            int iconSize = Math.Max(72, (int)(clientHeight * 0.06));
            tableLayoutPanel_topbar.ColumnStyles[0].Width = iconSize;
            pictureBox_icon_back.Margin = new Padding(6);

            pictureBox_Green_Line.Size = new Size(clientWidth, 2);
            pictureBox_Green_Line.Location = new Point(0, tableLayoutPanel_topbar.Bottom);

            flowLayoutPanel_content.Size = new Size(clientWidth, clientHeight - tableLayoutPanel_topbar.Height - pictureBox_Green_Line.Height);
            flowLayoutPanel_content.Location = new Point(0, pictureBox_Green_Line.Bottom);
        }

        /// <summary>
        /// Places the section title slightly above vertical centre and never higher than 10. It
        /// also places a 1-pixel divider 16 pixels above the row bottom, spanning the padded width
        /// and at least 120 pixels wide.
        /// </summary>
        private void LayoutSectionHeader(Panel panel, Control title, Control line, int leftPadding, int rightPadding)
        {
            title.Location = new Point(leftPadding, Math.Max(10, (panel.Height - title.Height) / 2 - 8));
            line.Location = new Point(leftPadding, panel.Height - 16);
            line.Size = new Size(Math.Max(120, panel.Width - leftPadding - rightPadding), 1);
        }

        /// <summary>
        /// Right-aligns the dark value box and centres it within rowHeight rather than the current
        /// row height. This keeps the box at the top when the row grows to show its popup.
        /// </summary>
        private void LayoutDropdownRow(Panel rowPanel, Label title, Label subtitle, Panel valuePanel, Label valueLabel, Control dropdownIcon,
            int leftPadding, int rightPadding, int dropdownWidth, int rowHeight)
        {
            // The box is 90 percent of a row and at least 72 pixels: 96 * 0.9 = 86, centred at (96
            // - 86) / 2 = 5.
            valuePanel.Size = new Size(dropdownWidth, Math.Max(72, (int)(rowHeight * 0.9)));
            valuePanel.Location = new Point(rowPanel.Width - rightPadding - valuePanel.Width, Math.Max(0, (rowHeight - valuePanel.Height) / 2));
            // With no subtitle, the title is centred in rowHeight. With one, the title sits at 10
            // and the subtitle goes 4 pixels under it, indented 32.
            title.Location = new Point(leftPadding, subtitle == null ? Math.Max(0, (rowHeight - title.Height) / 2) : 10);

            if (subtitle != null)
            {
                subtitle.Location = new Point(leftPadding + 32, title.Bottom + 4);
            }

            valueLabel.Location = new Point(Math.Max(16, valuePanel.Width / 16), Math.Max(0, (valuePanel.Height - valueLabel.Height) / 2));
            // The arrow is right-aligned inside the box with an inner margin of width / 14, at
            // least 16 pixels: 411 - 56 - 29 = 326.
            dropdownIcon.Location = new Point(valuePanel.Width - dropdownIcon.Width - Math.Max(16, valuePanel.Width / 14), Math.Max(0, (valuePanel.Height - dropdownIcon.Height) / 2));
        }

        /// <summary>
        /// Lays out a row with a right-aligned control and a title, with or without a subtitle.
        /// largeIcon gives a near-square icon; otherwise the control is a flat toggle.
        /// </summary>
        private void LayoutSimpleToggleRow(Panel rowPanel, Label title, Label subtitle, Control toggleControl,
            int leftPadding, int subtitleIndent, int rightPadding, int toggleWidth, int rowHeight, bool largeIcon)
        {
            // Toggle example: width 66 and height max(32, 30) = 32. Large icon example: max(56,
            // 56) by max(56, 55), so 56 by 56.
            int controlWidth = largeIcon ? Math.Max(56, toggleWidth) : toggleWidth;
            int controlHeight = largeIcon ? Math.Max(56, (int)(rowHeight * 0.58)) : Math.Max(32, (int)(rowHeight * 0.32));

            toggleControl.Size = new Size(controlWidth, controlHeight);
            toggleControl.Location = new Point(rowPanel.Width - rightPadding - toggleControl.Width, Math.Max(0, (rowHeight - toggleControl.Height) / 2));

            if (subtitle == null)
            {
                title.Location = new Point(leftPadding, Math.Max(0, (rowHeight - title.Height) / 2));
            }
            else
            {
                title.Location = new Point(leftPadding, 12);
                subtitle.Location = new Point(subtitleIndent, title.Bottom + 6);
            }
        }

        /// <summary>
        /// Right-aligns a square language icon and puts the current language name 16 pixels to its
        /// left. The icon, the name and the title are all centred in the current row height.
        /// </summary>
        private void LayoutLanguageRow(Panel rowPanel, int leftPadding, int rightPadding, int iconWidth)
        {
            pictureBox_language.Size = new Size(iconWidth, iconWidth);
            pictureBox_language.Location = new Point(rowPanel.Width - rightPadding - pictureBox_language.Width, Math.Max(0, (rowPanel.Height - pictureBox_language.Height) / 2));
            label_title_language.Location = new Point(leftPadding, Math.Max(0, (rowPanel.Height - label_title_language.Height) / 2));
            // The name is aligned against the icon, so a longer language name grows to the left.
            label_usersettings_language.Location = new Point(pictureBox_language.Left - 16 - label_usersettings_language.Width,
                Math.Max(0, (rowPanel.Height - label_usersettings_language.Height) / 2));
        }

        /// <summary>
        /// The title, the change button and the path box run left to right with 18-pixel gaps. The
        /// box takes the rest of the row but is at least 160 pixels wide.
        /// </summary>
        private void LayoutStorageRow(Panel rowPanel, int leftPadding, int rightPadding, int buttonWidth, int rowHeight)
        {
            label_title_storage_path.Location = new Point(leftPadding, Math.Max(0, (rowHeight - label_title_storage_path.Height) / 2));
            button_storage_path.Size = new Size(buttonWidth, Math.Max(38, (int)(rowHeight * 0.4)));
            button_storage_path.Location = new Point(label_title_storage_path.Right + 18, Math.Max(0, (rowHeight - button_storage_path.Height) / 2));

            textBox_storage_path.BackColor = Color.DimGray;
            // Single-line mode makes PreferredHeight below the height of one text line.
            textBox_storage_path.Multiline = false;
            // Re-reads the stored export path on every layout, falling back to the Documents-based
            // default, so the box follows any path written by button_storage_path_Click.
            textBox_storage_path.Text = SharedPreferences.prefs.ReadXML("export_file_path", GetDefaultExportDirectory(), SharedPreferences.prefs.GetUserSetXmlPath());

            // The box height is its own preferred height, centred in rowHeight.
            int textBoxHeight = textBox_storage_path.PreferredHeight;
            int textBoxX = button_storage_path.Right + 18;
            textBox_storage_path.Size = new Size(Math.Max(160, rowPanel.Width - rightPadding - textBoxX), textBoxHeight);
            textBox_storage_path.Location = new Point(textBoxX, Math.Max(0, (rowHeight - textBoxHeight) / 2));
        }

        /// <summary>
        /// The toggle and the title block are always placed. The ID and password inputs are placed
        /// only while the toggle is on, because they are hidden otherwise.
        /// </summary>
        private void LayoutConferenceRow(Panel rowPanel, int leftPadding, int subtitleIndent, int rightPadding, int toggleWidth, int expandedHeight, int rowHeight)
        {
            // The toggle is centred in the first rowHeight rather than the whole row, so it keeps
            // its place when the row expands to 226.
            pictureBox_user_settings_freeze_conference.Size = new Size(Math.Max(MinToggleWidth, toggleWidth), Math.Max(32, rowHeight / 3));
            pictureBox_user_settings_freeze_conference.Location = new Point(rowPanel.Width - rightPadding - pictureBox_user_settings_freeze_conference.Width,
                Math.Max(0, (rowHeight - pictureBox_user_settings_freeze_conference.Height) / 2));

            label_title_freeze_conference.Location = new Point(leftPadding, 18);
            label_subtitle_freeze_conference.Location = new Point(subtitleIndent, label_title_freeze_conference.Bottom + 8);
            // The policy link follows the subtitle text, 8 pixels to its right on the same line.
            linkLabel_freeze_conference_info.Location = new Point(label_subtitle_freeze_conference.Right + 8, label_subtitle_freeze_conference.Top);

            if (!toggleFreezeConference)
            {
                return;
            }

            int conferenceLabelX = leftPadding + 32;
            // The inputs start 18 pixels after the wider of the two labels, so both text boxes
            // share a left edge.
            int conferenceValueX = conferenceLabelX + Math.Max(label_conference_ID.Width, label_conference_password.Width) + 18;
            // The input width is the room left in the row, capped at 450 and floored at 220.
            int conferenceInputWidth = Math.Max(MinButtonWidth, Math.Min(450, rowPanel.Width - rightPadding - conferenceValueX));
            int firstRowY = label_subtitle_freeze_conference.Bottom + 20;
            // The two input lines sit 40 pixels apart, below the subtitle.
            int secondRowY = firstRowY + 40;

            label_conference_ID.Location = new Point(conferenceLabelX, firstRowY);
            textBox_conference_ID.Location = new Point(conferenceValueX, firstRowY + Math.Max(0, (label_conference_ID.Height - textBox_conference_ID.Height) / 2));
            textBox_conference_ID.Size = new Size(conferenceInputWidth, textBox_conference_ID.Height);

            label_conference_password.Location = new Point(conferenceLabelX, secondRowY);
            textBox_conference_password.Location = new Point(conferenceValueX, secondRowY + Math.Max(0, (label_conference_password.Height - textBox_conference_password.Height) / 2));
            textBox_conference_password.Size = new Size(conferenceInputWidth, textBox_conference_password.Height);
        }

        /// <summary>
        /// Same header layout as the conference row, but with no inputs.
        /// </summary>
        private void LayoutScreenShareRow(Panel rowPanel, int leftPadding, int subtitleIndent, int rightPadding, int toggleWidth, int rowHeight)
        {
            pictureBox_screenshare_broadcast.Size = new Size(Math.Max(MinToggleWidth, toggleWidth), Math.Max(32, rowHeight / 3));
            pictureBox_screenshare_broadcast.Location = new Point(rowPanel.Width - rightPadding - pictureBox_screenshare_broadcast.Width,
                Math.Max(0, (rowHeight - pictureBox_screenshare_broadcast.Height) / 2));

            label_title_screenshare_broadcast.Location = new Point(leftPadding, 12);
            label_screen_share.Location = new Point(subtitleIndent, label_title_screenshare_broadcast.Bottom + 6);
            linkLabel_screen_share.Location = new Point(label_screen_share.Right + 8, label_screen_share.Top);
        }

        /// <summary>
        /// Each popup sits under its value box at rowHeight - 2. For example, at y 94 with height
        /// 192 it ends at 286, which is the expanded row height.
        /// </summary>
        private void LayoutPopupViews(int rowHeight, int dropdownWidth, int exportPopupHeight, int distancePopupHeight, int volumePopupHeight)
        {
            mSelectedExportReportFormatView.Location = new Point(panel_export_report.Left, rowHeight - PopupOverlapOffset);
            mSelectedExportReportFormatView.Size = new Size(dropdownWidth, exportPopupHeight);

            mSelectedUserSettingsDistanceLineFormatView.Location = new Point(panel_user_settings_distance_line.Left, rowHeight - PopupOverlapOffset);
            mSelectedUserSettingsDistanceLineFormatView.Size = new Size(dropdownWidth, distancePopupHeight);

            mSelectedUserSettingsVolumeCoefficientView.Location = new Point(panel_volume_coefficient.Left, rowHeight - PopupOverlapOffset);
            mSelectedUserSettingsVolumeCoefficientView.Size = new Size(dropdownWidth, volumePopupHeight);
        }

        /// <summary>
        /// Centres the user-defined dialog in the client, and skips this while the dialog has no
        /// size yet.
        /// </summary>
        private void LayoutVolumeUserDefinedOverlay(int clientWidth, int clientHeight)
        {
            if (mVolumeCoefficientUserDefinedView.Width == 0 || mVolumeCoefficientUserDefinedView.Height == 0)
            {
                return;
            }

            mVolumeCoefficientUserDefinedView.Location = new Point(
                (clientWidth - mVolumeCoefficientUserDefinedView.Width) / 2,
                (clientHeight - mVolumeCoefficientUserDefinedView.Height) / 2);
        }

        /// <summary>
        /// Chooses the window icon and title from the API key. Three keys each load an .ico file
        /// from a path relative to the working directory; any other key keeps the designer's icon
        /// and title.
        /// </summary>
        private void InitializeBranding()
        {
            if (APIKey.GetAPIKey() == "ZENMERIO")
            {
                // The Icon is built while the stream is open, and the using block closes the file
                // afterwards.
                using (FileStream fileStream = File.OpenRead(".\\Resource\\ZENMERIO\\icon_ZENMERIO.ico"))
                {
                    Icon = new Icon(fileStream);
                }
                Text = "ZENMERIO";
            }
            else if (APIKey.GetAPIKey() == "ALF")
            {
                using (FileStream fileStream = File.OpenRead(".\\Resource\\ALF\\icon_Zentatro.ico"))
                {
                    Icon = new Icon(fileStream);
                }
                Text = "Zentatro";
            }
            else if (APIKey.GetAPIKey() == "QUAVIZA")
            {
                using (FileStream fileStream = File.OpenRead(".\\Resource\\QUAVIZA\\icon_QUAVIZA.ico"))
                {
                    Icon = new Icon(fileStream);
                }
                Text = "Quaviza";
            }

            // Lets this form repaint fully on every resize and accept a transparent BackColor.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Parents each dropdown popup, hidden, inside its own row panel, so growing the row is
        /// enough to reveal it. The user-defined dialog is parented to the form so it can float
        /// over all rows.
        /// </summary>
        private void InitializePopupViews()
        {
            panel_format.Controls.Add(mSelectedExportReportFormatView);
            mSelectedExportReportFormatView.Visible = false;
            // Starting geometry from the designer widths and BaseRowHeight. LayoutPopupViews
            // overwrites it on the first InitialLayout.
            mSelectedExportReportFormatView.Location = new Point(panel_export_report.Left, BaseRowHeight);
            mSelectedExportReportFormatView.Size = new Size(panel_export_report.Width, BaseRowHeight * 2);

            panel_measurement.Controls.Add(mSelectedUserSettingsDistanceLineFormatView);
            mSelectedUserSettingsDistanceLineFormatView.Visible = false;
            mSelectedUserSettingsDistanceLineFormatView.Location = new Point(panel_user_settings_distance_line.Left, BaseRowHeight);
            mSelectedUserSettingsDistanceLineFormatView.Size = new Size(panel_user_settings_distance_line.Width, BaseRowHeight * 2);

            panel_volume.Controls.Add(mSelectedUserSettingsVolumeCoefficientView);
            mSelectedUserSettingsVolumeCoefficientView.Visible = false;
            mSelectedUserSettingsVolumeCoefficientView.Location = new Point(panel_volume_coefficient.Left, BaseRowHeight);
            mSelectedUserSettingsVolumeCoefficientView.Size = new Size(panel_volume_coefficient.Width, BaseRowHeight * 3);

            this.Controls.Add(mVolumeCoefficientUserDefinedView);
            mVolumeCoefficientUserDefinedView.Visible = false;

            // Connects the popup choices to the handlers below, which update the label, the
            // highlight and the stored preference.
            mSelectedExportReportFormatView.eventSelectedExportReportFormatWordHandler += new SelectedExportReportFormatView.SelectedExportReportFormatWordHandler(SelectedExportReportFormatWordHandler);
            mSelectedExportReportFormatView.eventSelectedExportReportFormatPDFHandler += new SelectedExportReportFormatView.SelectedExportReportFormatPDFHandler(SelectedExportReportFormatPDFHandler);

            mSelectedUserSettingsDistanceLineFormatView.eventSelectedUserSettingsDistanceLineFormatShowDottedLinesHandler += new SelectedUserSettingsDistanceLineFormatView.SelectedUserSettingsDistanceLineFormatShowDottedLinesHandler(SelectedUserSettingsDistanceLineFormatShowDottedLinesHandler);
            mSelectedUserSettingsDistanceLineFormatView.eventSelectedUserSettingsDistanceLineFormatDoNotShowHandler += new SelectedUserSettingsDistanceLineFormatView.SelectedUserSettingsDistanceLineFormatDoNotShowHandler(SelectedUserSettingsDistanceLineFormatDoNotShowHandler);

            mSelectedUserSettingsVolumeCoefficientView.eventSelectedVolumeCoefficient52Handler += new SelectedUserSettingsVolumeCoefficientView.SelectedVolumeCoefficient52Handler(SelectedVolumeCoefficient52Handler);
            mSelectedUserSettingsVolumeCoefficientView.eventSelectedVolumeCoefficient70Handler += new SelectedUserSettingsVolumeCoefficientView.SelectedVolumeCoefficient70Handler(SelectedVolumeCoefficient70Handler);
            mSelectedUserSettingsVolumeCoefficientView.eventSelectedVolumeCoefficientUserDefinedHandler += new SelectedUserSettingsVolumeCoefficientView.SelectedVolumeCoefficientUserDefinedHandler(SelectedVolumeCoefficientUserDefinedHandler);

            // Dialog events: confirm and cancel close the dialog, and enter and leave manage its
            // placeholder text.
            mVolumeCoefficientUserDefinedView.eventCancelClickHandler += new VolumeCoefficientUserDefinedView.CancelClickHandler(UserDefinedCancelClickHandler);
            mVolumeCoefficientUserDefinedView.eventConfirmClickHandler += new VolumeCoefficientUserDefinedView.ConfirmClickHandler(UserDefinedConfirmClickHandler);
            mVolumeCoefficientUserDefinedView.eventEnterUserDefinedHandler += new VolumeCoefficientUserDefinedView.EnterUserDefinedHandler(EnterUserDefinedHandler);
            mVolumeCoefficientUserDefinedView.eventLeaveUserDefinedHandler += new VolumeCoefficientUserDefinedView.LeaveUserDefinedHandler(LeaveUserDefinedHandler);
        }

        /// <summary>
        /// Replaces the designer's fixed English text with resource strings. The conference and
        /// screen share rows share the same two info strings.
        /// </summary>
        private void ApplyLocalizedStrings()
        {
            label_app.Text = Properties.Resources.user_settings_app;

            label_export_report_title.Text = Properties.Resources.user_settings_export_report_format;
            label_user_settings_distance_line_title.Text = Properties.Resources.user_settings_distance_line;
            label_title_language.Text = Properties.Resources.user_settings_user_language;
            label_title_hot_key_list.Text = Properties.Resources.user_settings_hot_key_list;
            label_subtitle_hot_key_list.Text = Properties.Resources.user_settings_hot_key_command_info;
            label_title_export.Text = Properties.Resources.user_settings_export;
            label_subtitle_export.Text = Properties.Resources.user_settings_export_info;
            label_title_needle_enhance.Text = Properties.Resources.user_settings_needle;
            label_subtitle_needle_enhance.Text = Properties.Resources.user_settings_needle_info;
            label_title_storage_path.Text = Properties.Resources.user_settings_storage_path;
            button_storage_path.Text = Properties.Resources.user_settings_change_path;
            label_title_user_settings_ventricle_measure.Text = Properties.Resources.user_settings_ventricle_measure;
            label_title_volume_coefficient.Text = Properties.Resources.user_settings_volume_coefficient;
            label_subtitle_volume.Text = Properties.Resources.user_settings_volume_coefficient_info;
            label_title_diagnostics.Text = Properties.Resources.user_settings_diagnostics_test;
            label_subtitle_diagnostics.Text = Properties.Resources.user_settings_diagnostics_test_info;
            label_title_screenshare_broadcast.Text = Properties.Resources.user_settings_screen_share;
            label_screen_share.Text = Properties.Resources.user_settings_freeze_share_info_1;
            linkLabel_screen_share.Text = Properties.Resources.user_settings_freeze_share_info_2;
            label_title_freeze_conference.Text = Properties.Resources.user_settings_intent_conference;
            label_subtitle_freeze_conference.Text = Properties.Resources.user_settings_freeze_share_info_1;
            linkLabel_freeze_conference_info.Text = Properties.Resources.user_settings_freeze_share_info_2;
            
            // These label texts also serve as the placeholder texts of the ID and password boxes,
            // and the placeholder helpers compare against them.
            label_conference_ID.Text = Properties.Resources.user_settings_intent_conference_id;
            label_conference_password.Text = Properties.Resources.user_settings_intent_conference_password;
        }

        /// <summary>
        /// The popups lay out their own contents first, then the preferences fill labels and
        /// highlights. Only then is the whole form laid out, with isActivityLoaded set.
        /// </summary>
        private void UserSettingsActivity_Load(object sender, EventArgs e)
        {
            mSelectedExportReportFormatView.InitialLayout();
            mSelectedUserSettingsDistanceLineFormatView.InitialLayout();
            mSelectedUserSettingsVolumeCoefficientView.InitialLayout();
            // The dialog receives the value label's font and the screen DPI factor.
            mVolumeCoefficientUserDefinedView.InitialLayout(label_volume_coefficient.Font, ScrScaleFactor.GetScrDPIFactor());

            LoadPreferenceState();
            isActivityLoaded = true;
            InitialLayout();
        }

        /// <summary>
        /// Resize can be raised before Load, for example when FormInitialize sets Size, so the
        /// popups re-lay themselves only once loaded. The form layout runs after layout is resumed.
        /// </summary>
        private void UserSettingsActivity_Resize(object sender, EventArgs e)
        {
            SuspendLayout();
            if (isActivityLoaded)
            {
                mSelectedExportReportFormatView.InitialLayout();
                mSelectedUserSettingsDistanceLineFormatView.InitialLayout();
                mSelectedUserSettingsVolumeCoefficientView.InitialLayout();
            }
            ResumeLayout();
            InitialLayout();
        }

        /// <summary>
        /// ResizeBegin and ResizeEnd bracket a drag-resize with SuspendLayout and ResumeLayout.
        /// </summary>
        private void UserSettingsActivity_ResizeBegin(object sender, EventArgs e)
        {
            SuspendLayout();
        }

        private void UserSettingsActivity_ResizeEnd(object sender, EventArgs e)
        {
            ResumeLayout();
        }

        /// <summary>
        /// Reads every option from the user settings XML and pushes it into the controls. Each
        /// default here must match the one its toggle handler uses; otherwise a missing key would
        /// show one state and flip from another.
        /// </summary>
        private void LoadPreferenceState()
        {
            // Only "1" turns the conference option on. The " " default and the "0" that the back
            // icon writes both leave it off.
            toggleFreezeConference = SharedPreferences.prefs.ReadXML("SETTINGS_FREEZE_CONFERENCE", " ", SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            if (toggleFreezeConference)
            {
                textBox_conference_ID.Text = SharedPreferences.prefs.ReadXML("SETTINGS_FREEZE_CONFERENCE_ID", " ", SharedPreferences.prefs.GetUserSetXmlPath());
                textBox_conference_password.Text = SharedPreferences.prefs.ReadXML("SETTINGS_FREEZE_CONFERENCE_PASSWORD", " ", SharedPreferences.prefs.GetUserSetXmlPath());
                textBox_conference_ID.ForeColor = Color.White;
                textBox_conference_password.ForeColor = Color.White;
            }
            else
            {
                // With the option off, the boxes get their gray placeholder text. The Set helpers
                // fill a box only when it is blank.
                SetConferenceID_Placeholder();
                SetConferencePassword_Placeholder();
            }

            UpdateFreezeConferenceUi();
            UpdateExportReportPreferenceUi();
            UpdateDistanceLinePreferenceUi();
            UpdateLanguageUi();
            UpdateVolumeCoefficientPreferenceUi();
            UpdateCheckboxPreferenceUi(pictureBox_export, "EXPORT", "1");
            UpdateCheckboxPreferenceUi(pictureBox_needle_enhance, "NEEDLE_ENHANCE", "0");
            UpdateCheckboxPreferenceUi(pictureBox_user_settings_ventricle_measure, "USER_SETTINGS_VENTRICLE_MEASURE", "0");
            UpdateCheckboxPreferenceUi(pictureBox_diagnostics, "DIAGNOSTICS_TEST", "0");
            UpdateCheckboxPreferenceUi(pictureBox_screenshare_broadcast, "SCREEN_SHARE_BROADCAST_ALLOWED", "1");
        }

        private void UpdateExportReportPreferenceUi()
        {
            // "1" means Word. The default "0", or any other value, shows PDF. The green background
            // marks the chosen popup button.
            bool useWord = SharedPreferences.prefs.ReadXML("export_report_format", "0", SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            label_export_report_format.Text = useWord ? "Word" : "PDF";
            mSelectedExportReportFormatView.button_word.BackgroundImage = useWord ? Properties.Resources.bg___77E600 : null;
            mSelectedExportReportFormatView.button_PDF.BackgroundImage = useWord ? null : Properties.Resources.bg___77E600;
        }

        private void UpdateDistanceLinePreferenceUi()
        {
            // The default "1" shows dotted lines; any value other than "1" means do not show.
            bool showDottedLines = SharedPreferences.prefs.ReadXML("user_settings_distance_line", "1", SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            label_user_settings_distance_line_format.Text = showDottedLines ? Properties.Resources.user_settings_show_dotted_lines : Properties.Resources.user_settings_do_not_show;
            mSelectedUserSettingsDistanceLineFormatView.button_show_dotted_lines.BackgroundImage = showDottedLines ? Properties.Resources.bg___77E600 : null;
            mSelectedUserSettingsDistanceLineFormatView.button_do_not_show.BackgroundImage = showDottedLines ? null : Properties.Resources.bg___77E600;
        }

        private void UpdateLanguageUi()
        {
            // Shows the display name of the language that LanguageManager currently holds.
            string selectedLanguage = LanguageManager.selectedLanguage;
            label_usersettings_language.Text = LanguageManager.GetLanguageName(selectedLanguage);
        }

        private void UpdateVolumeCoefficientPreferenceUi()
        {
            // The stored text is matched exactly: "0.52" and "0.7" are the presets, and anything
            // else is shown as user-defined. For example, "0.6" becomes "0.6 (" + user defined +
            // ")".
            string savedValue = SharedPreferences.prefs.ReadXML("SETTINGS_VOLUME_COEFFICIENT_VALUE", "0.52", SharedPreferences.prefs.GetUserSetXmlPath());
            if (savedValue == "0.52")
            {
                label_volume_coefficient.Text = "0.52 (" + Properties.Resources.user_settings_default + ")";
                mSelectedUserSettingsVolumeCoefficientView.button_coefficient_52.BackgroundImage = Properties.Resources.bg___77E600;
                mSelectedUserSettingsVolumeCoefficientView.button_coefficient_70.BackgroundImage = null;
                mSelectedUserSettingsVolumeCoefficientView.button_user_defined.BackgroundImage = null;
            }
            else if (savedValue == "0.7")
            {
                label_volume_coefficient.Text = "0.7";
                mSelectedUserSettingsVolumeCoefficientView.button_coefficient_52.BackgroundImage = null;
                mSelectedUserSettingsVolumeCoefficientView.button_coefficient_70.BackgroundImage = Properties.Resources.bg___77E600;
                mSelectedUserSettingsVolumeCoefficientView.button_user_defined.BackgroundImage = null;
            }
            else
            {
                label_volume_coefficient.Text = savedValue + " (" + Properties.Resources.user_settings_user_defined + ")";
                mSelectedUserSettingsVolumeCoefficientView.button_coefficient_52.BackgroundImage = null;
                mSelectedUserSettingsVolumeCoefficientView.button_coefficient_70.BackgroundImage = null;
                mSelectedUserSettingsVolumeCoefficientView.button_user_defined.BackgroundImage = Properties.Resources.bg___77E600;
            }
        }

        /// <summary>
        /// A checkbox is on only when its stored value is "1".
        /// </summary>
        private void UpdateCheckboxPreferenceUi(PictureBox pictureBox, string key, string defaultValue)
        {
            bool enabled = SharedPreferences.prefs.ReadXML(key, defaultValue, SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            pictureBox.BackgroundImage = LoadCheckboxImage(enabled);
        }

        /// <summary>
        /// Shows or hides the four conference input controls and sets the row height. InitialLayout
        /// later applies the same height from the same flag.
        /// </summary>
        private void UpdateFreezeConferenceUi()
        {
            pictureBox_user_settings_freeze_conference.BackgroundImage = LoadCheckboxImage(toggleFreezeConference);
            label_conference_ID.Visible = toggleFreezeConference;
            textBox_conference_ID.Visible = toggleFreezeConference;
            label_conference_password.Visible = toggleFreezeConference;
            textBox_conference_password.Visible = toggleFreezeConference;
            panel_conference.Height = toggleFreezeConference ? FreezeConferenceExpandedHeight : FreezeConferenceCollapsedHeight;
        }

        /// <summary>
        /// The images are read from .\Resource, relative to the working directory, on each call.
        /// </summary>
        private Image LoadCheckboxImage(bool enabled)
        {
            return Image.FromFile(enabled ? ".\\Resource\\icon_check box_on.png" : ".\\Resource\\icon_check box_off.png");
        }

        /// <summary>
        /// An expanded dropdown shows the close arrow, and a collapsed one shows the open arrow.
        /// </summary>
        private Image LoadDropDownImage(bool expanded)
        {
            return Image.FromFile(expanded ? ".\\Resource\\icon_drop down_close.png" : ".\\Resource\\icon_drop down_open.png");
        }

        /// <summary>
        /// The default export folder is the user profile's Documents folder combined with the
        /// folder name stored under APIKEY_FOLDER_NAME.
        /// </summary>
        internal static string GetDefaultExportDirectory()
        {
            string userProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return Path.Combine(userProfile, "Documents", SharedPreferences.prefs.ReadXML("APIKEY_FOLDER_NAME", string.Empty, SharedPreferences.prefs.GetUserSetXmlPath()));
        }

        /// <summary>
        /// Closes each named popup that is open by clearing its flag, resetting its arrow and
        /// hiding it. Callers pass false for their own section, so opening one dropdown closes the
        /// other two. It does not re-lay the form; the caller's InitialLayout does that.
        /// </summary>
        private void CollapseExpandableSections(bool closeExport = true, bool closeDistance = true, bool closeVolume = true)
        {
            if (closeExport && isClickExportReportFormat)
            {
                isClickExportReportFormat = false;
                pictureBox_open_format.BackgroundImage = LoadDropDownImage(false);
                mSelectedExportReportFormatView.Visible = false;
            }

            if (closeDistance && isClickUserSettingsDistanceLineFormat)
            {
                isClickUserSettingsDistanceLineFormat = false;
                pictureBox_open_default_user_settings_distance_line.BackgroundImage = LoadDropDownImage(false);
                mSelectedUserSettingsDistanceLineFormatView.Visible = false;
            }

            if (closeVolume && isClickVolumeCoefficient)
            {
                isClickVolumeCoefficient = false;
                pictureBox_open_coefficient.BackgroundImage = LoadDropDownImage(false);
                mSelectedUserSettingsVolumeCoefficientView.Visible = false;
            }
        }

        private void panel_volume_coefficient_Click(object sender, EventArgs e)
        {
            clickVolumeCoefficient();
        }

        private void label_volume_coefficient_Click(object sender, EventArgs e)
        {
            clickVolumeCoefficient();
        }

        private void pictureBox_open_coefficient_Click(object sender, EventArgs e)
        {
            clickVolumeCoefficient();
        }

        /// <summary>
        /// Opening first closes the other popups. Then the flag flips, the arrow and popup
        /// visibility follow it, and InitialLayout grows or shrinks the row so the rows below move.
        /// </summary>
        private void clickVolumeCoefficient()
        {
            if (!isClickVolumeCoefficient)
            {
                CollapseExpandableSections(closeExport: true, closeDistance: true, closeVolume: false);
            }

            isClickVolumeCoefficient = !isClickVolumeCoefficient;
            pictureBox_open_coefficient.BackgroundImage = LoadDropDownImage(isClickVolumeCoefficient);
            mSelectedUserSettingsVolumeCoefficientView.Visible = isClickVolumeCoefficient;
            InitialLayout();
        }

        /// <summary>
        /// Closes the popup if it is open, which re-lays the form. It then shows the default label,
        /// highlights the 0.52 button and saves "0.52" at once.
        /// </summary>
        private void SelectedVolumeCoefficient52Handler(object sender, EventArgs e)
        {
            if (isClickVolumeCoefficient)
            {
                clickVolumeCoefficient();
            }

            label_volume_coefficient.Text = "0.52 (" + Properties.Resources.user_settings_default + ")";
            mSelectedUserSettingsVolumeCoefficientView.button_coefficient_52.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedUserSettingsVolumeCoefficientView.button_coefficient_70.BackgroundImage = null;
            mSelectedUserSettingsVolumeCoefficientView.button_user_defined.BackgroundImage = null;
            SharedPreferences.prefs.WriteXML("SETTINGS_VOLUME_COEFFICIENT_VALUE", "0.52", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        /// <summary>
        /// Same steps as the 0.52 handler, storing "0.7" with no default suffix on the label.
        /// </summary>
        private void SelectedVolumeCoefficient70Handler(object sender, EventArgs e)
        {
            if (isClickVolumeCoefficient)
            {
                clickVolumeCoefficient();
            }

            label_volume_coefficient.Text = "0.7";
            mSelectedUserSettingsVolumeCoefficientView.button_coefficient_70.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedUserSettingsVolumeCoefficientView.button_coefficient_52.BackgroundImage = null;
            mSelectedUserSettingsVolumeCoefficientView.button_user_defined.BackgroundImage = null;
            SharedPreferences.prefs.WriteXML("SETTINGS_VOLUME_COEFFICIENT_VALUE", "0.7", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        /// <summary>
        /// Shows the dialog above everything, then closes the dropdown. The value is saved only
        /// when the dialog is confirmed.
        /// </summary>
        private void SelectedVolumeCoefficientUserDefinedHandler(object sender, EventArgs e)
        {
            mVolumeCoefficientUserDefinedView.BringToFront();
            mVolumeCoefficientUserDefinedView.Visible = true;

            if (isClickVolumeCoefficient)
            {
                clickVolumeCoefficient();
            }
        }

        /// <summary>
        /// valid_value is decided inside the dialog. When it is false, a toast reports it and the
        /// dialog stays open. When it is true, the typed text is shown, highlighted as user-defined
        /// and stored as typed; it reloads as user-defined unless it is exactly "0.52" or "0.7".
        /// </summary>
        private void UserDefinedConfirmClickHandler(object sender, EventArgs e)
        {
            if (!mVolumeCoefficientUserDefinedView.valid_value)
            {
                AddToastLabel(Properties.Resources.user_settings_volume_coefficient_exception);
                return;
            }

            label_volume_coefficient.Text = mVolumeCoefficientUserDefinedView.textBox_user_defined_value.Text + " (" + Properties.Resources.user_settings_user_defined + ")";
            mVolumeCoefficientUserDefinedView.Visible = false;
            mSelectedUserSettingsVolumeCoefficientView.button_user_defined.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedUserSettingsVolumeCoefficientView.button_coefficient_52.BackgroundImage = null;
            mSelectedUserSettingsVolumeCoefficientView.button_coefficient_70.BackgroundImage = null;
            SharedPreferences.prefs.WriteXML("SETTINGS_VOLUME_COEFFICIENT_VALUE", mVolumeCoefficientUserDefinedView.textBox_user_defined_value.Text, SharedPreferences.prefs.GetUserSetXmlPath());
        }

        private void UserDefinedCancelClickHandler(object sender, EventArgs e)
        {
            mVolumeCoefficientUserDefinedView.Visible = false;
        }

        /// <summary>
        /// The exception message doubles as the box's placeholder. Entering the box clears it only
        /// when the box still holds that message.
        /// </summary>
        private void EnterUserDefinedHandler(object sender, EventArgs e)
        {
            if (mVolumeCoefficientUserDefinedView.textBox_user_defined_value.Text == Properties.Resources.user_settings_volume_coefficient_exception)
            {
                mVolumeCoefficientUserDefinedView.textBox_user_defined_value.Text = string.Empty;
                mVolumeCoefficientUserDefinedView.textBox_user_defined_value.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Leaving an empty or whitespace box puts the placeholder back in light gray.
        /// </summary>
        private void LeaveUserDefinedHandler(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(mVolumeCoefficientUserDefinedView.textBox_user_defined_value.Text))
            {
                mVolumeCoefficientUserDefinedView.textBox_user_defined_value.ForeColor = Color.LightGray;
                mVolumeCoefficientUserDefinedView.textBox_user_defined_value.Text = Properties.Resources.user_settings_volume_coefficient_exception;
            }
        }

        private void panel_export_report_Click(object sender, EventArgs e)
        {
            clickExportReportFormat();
        }

        private void label_export_report_format_Click(object sender, EventArgs e)
        {
            clickExportReportFormat();
        }

        private void pictureBox_open_format_Click(object sender, EventArgs e)
        {
            clickExportReportFormat();
        }

        /// <summary>
        /// Same open and close pattern as clickVolumeCoefficient, for the export format popup.
        /// </summary>
        private void clickExportReportFormat()
        {
            if (!isClickExportReportFormat)
            {
                CollapseExpandableSections(closeExport: false, closeDistance: true, closeVolume: true);
            }

            isClickExportReportFormat = !isClickExportReportFormat;
            pictureBox_open_format.BackgroundImage = LoadDropDownImage(isClickExportReportFormat);
            mSelectedExportReportFormatView.Visible = isClickExportReportFormat;
            InitialLayout();
        }

        /// <summary>
        /// Closes the popup, highlights Word and stores "1". The PDF handler below stores "0".
        /// </summary>
        private void SelectedExportReportFormatWordHandler(object sender, EventArgs e)
        {
            if (isClickExportReportFormat)
            {
                clickExportReportFormat();
            }

            mSelectedExportReportFormatView.button_word.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedExportReportFormatView.button_PDF.BackgroundImage = null;
            label_export_report_format.Text = "Word";
            SharedPreferences.prefs.WriteXML("export_report_format", "1", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        private void SelectedExportReportFormatPDFHandler(object sender, EventArgs e)
        {
            if (isClickExportReportFormat)
            {
                clickExportReportFormat();
            }

            mSelectedExportReportFormatView.button_PDF.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedExportReportFormatView.button_word.BackgroundImage = null;
            label_export_report_format.Text = "PDF";
            SharedPreferences.prefs.WriteXML("export_report_format", "0", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        private void panel_user_settings_distance_line_Click(object sender, EventArgs e)
        {
            clickUserSettingsDistanceLineFormat();
        }

        private void label_user_settings_distance_line_format_Click(object sender, EventArgs e)
        {
            clickUserSettingsDistanceLineFormat();
        }

        private void pictureBox_open_default_user_settings_distance_line_Click(object sender, EventArgs e)
        {
            clickUserSettingsDistanceLineFormat();
        }

        /// <summary>
        /// Same open and close pattern, for the distance line popup.
        /// </summary>
        private void clickUserSettingsDistanceLineFormat()
        {
            if (!isClickUserSettingsDistanceLineFormat)
            {
                CollapseExpandableSections(closeExport: true, closeDistance: false, closeVolume: true);
            }

            isClickUserSettingsDistanceLineFormat = !isClickUserSettingsDistanceLineFormat;
            pictureBox_open_default_user_settings_distance_line.BackgroundImage = LoadDropDownImage(isClickUserSettingsDistanceLineFormat);
            mSelectedUserSettingsDistanceLineFormatView.Visible = isClickUserSettingsDistanceLineFormat;
            InitialLayout();
        }

        /// <summary>
        /// Stores "1" for dotted lines. The do-not-show handler below stores "0".
        /// </summary>
        private void SelectedUserSettingsDistanceLineFormatShowDottedLinesHandler(object sender, EventArgs e)
        {
            if (isClickUserSettingsDistanceLineFormat)
            {
                clickUserSettingsDistanceLineFormat();
            }

            mSelectedUserSettingsDistanceLineFormatView.button_show_dotted_lines.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedUserSettingsDistanceLineFormatView.button_do_not_show.BackgroundImage = null;
            label_user_settings_distance_line_format.Text = Properties.Resources.user_settings_show_dotted_lines;
            SharedPreferences.prefs.WriteXML("user_settings_distance_line", "1", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        private void SelectedUserSettingsDistanceLineFormatDoNotShowHandler(object sender, EventArgs e)
        {
            if (isClickUserSettingsDistanceLineFormat)
            {
                clickUserSettingsDistanceLineFormat();
            }

            mSelectedUserSettingsDistanceLineFormatView.button_do_not_show.BackgroundImage = Properties.Resources.bg___77E600;
            mSelectedUserSettingsDistanceLineFormatView.button_show_dotted_lines.BackgroundImage = null;
            label_user_settings_distance_line_format.Text = Properties.Resources.user_settings_do_not_show;
            SharedPreferences.prefs.WriteXML("user_settings_distance_line", "0", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        /// <summary>
        /// Each checkbox row passes the same key and default as LoadPreferenceState, so a missing
        /// key toggles from the state it showed.
        /// </summary>
        private void pictureBox_export_Click(object sender, EventArgs e)
        {
            TogglePreferenceCheckbox(pictureBox_export, "EXPORT", "1");
        }

        private void pictureBox_needle_enhance_Click(object sender, EventArgs e)
        {
            TogglePreferenceCheckbox(pictureBox_needle_enhance, "NEEDLE_ENHANCE", "0");
        }

        private void pictureBox_user_settings_ventricle_measure_Click(object sender, EventArgs e)
        {
            TogglePreferenceCheckbox(pictureBox_user_settings_ventricle_measure, "USER_SETTINGS_VENTRICLE_MEASURE", "0");
        }

        private void pictureBox_diagnostics_Click(object sender, EventArgs e)
        {
            TogglePreferenceCheckbox(pictureBox_diagnostics, "DIAGNOSTICS_TEST", "0");
        }

        private void pictureBox_screenshare_broadcast_Click(object sender, EventArgs e)
        {
            TogglePreferenceCheckbox(pictureBox_screenshare_broadcast, "SCREEN_SHARE_BROADCAST_ALLOWED", "1");
        }

        /// <summary>
        /// Flips the stored value, not the picture. For example, a missing NEEDLE_ENHANCE reads the
        /// default "0", becomes on, shows the on image and writes "1"; the next click reads "1" and
        /// writes "0".
        /// </summary>
        private void TogglePreferenceCheckbox(PictureBox pictureBox, string key, string defaultValue)
        {
            bool enabled = SharedPreferences.prefs.ReadXML(key, defaultValue, SharedPreferences.prefs.GetUserSetXmlPath()) == "1";
            enabled = !enabled;
            pictureBox.BackgroundImage = LoadCheckboxImage(enabled);
            SharedPreferences.prefs.WriteXML(key, enabled ? "1" : "0", SharedPreferences.prefs.GetUserSetXmlPath());
        }

        /// <summary>
        /// Opens a folder picker at the current path. Cancelling, or choosing the same path,
        /// changes nothing.
        /// </summary>
        private void button_storage_path_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog browserDialog = new FolderBrowserDialog())
            {
                browserDialog.SelectedPath = textBox_storage_path.Text;
                if (browserDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (browserDialog.SelectedPath == textBox_storage_path.Text)
                {
                    return;
                }

                // A fixed subfolder name is appended to the chosen folder, and the result is saved
                // before the directory is created. A creation error only shows a toast, and the
                // new path stays shown and stored.
                textBox_storage_path.Text = browserDialog.SelectedPath + "\\PELRAVIO";
                SharedPreferences.prefs.WriteXML("export_file_path", textBox_storage_path.Text, SharedPreferences.prefs.GetUserSetXmlPath());

                try
                {
                    Directory.CreateDirectory(textBox_storage_path.Text);
                }
                catch (Exception ex)
                {
                    AddToastLabel("An error occurred: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Clicking the read-only path box tries to give focus to the title label, so the box does
        /// not keep the caret.
        /// </summary>
        private void textBox_storage_path_MouseDown(object sender, MouseEventArgs e)
        {
            label_title_storage_path.Focus();
        }

        private void label_usersettings_language_Click(object sender, EventArgs e)
        {
            SwitchToUserSettingsLanguageActivity();
        }

        private void pictureBox_language_Click(object sender, EventArgs e)
        {
            SwitchToUserSettingsLanguageActivity();
        }

        private void pictureBox_hot_key_list_Click(object sender, EventArgs e)
        {
            SwitchToUserSettingsHotKeyListActivity();
        }

        /// <summary>
        /// A new child form is built each time and stored in the static field before
        /// SwitchToNextForm runs, because that method reaches the form through the field.
        /// </summary>
        private void SwitchToUserSettingsLanguageActivity()
        {
            mUserSettingsLanguageActivity = new UserSettingsLanguageActivity(this);
            ActivityMonitorControl.AddActivity(mUserSettingsLanguageActivity);
            SwitchToNextForm(mUserSettingsLanguageActivity);
        }

        private void SwitchToUserSettingsHotKeyListActivity()
        {
            mUserSettingsHotKeyListActivity = new UserSettingsHotKeyListActivity(this);
            ActivityMonitorControl.AddActivity(mUserSettingsHotKeyListActivity);
            SwitchToNextForm(mUserSettingsHotKeyListActivity);
        }

        /// <summary>
        /// Only flips the in-memory flag, shows or hides the inputs and re-lays the form. The
        /// setting is written when the back icon is clicked.
        /// </summary>
        private void pictureBox_user_settings_freeze_conference_Click(object sender, EventArgs e)
        {
            toggleFreezeConference = !toggleFreezeConference;
            UpdateFreezeConferenceUi();
            InitialLayout();
        }

        private void textBox_conference_ID_Enter(object sender, EventArgs e)
        {
            RemoveConferenceID_Placeholder();
        }

        /// <summary>
        /// Clears the box only when it still holds the placeholder, so real input is kept when
        /// focus returns.
        /// </summary>
        private void RemoveConferenceID_Placeholder()
        {
            if (textBox_conference_ID.Text == Properties.Resources.user_settings_intent_conference_id)
            {
                textBox_conference_ID.Text = string.Empty;
                textBox_conference_ID.ForeColor = Color.White;
            }
        }

        private void textBox_conference_ID_Leave(object sender, EventArgs e)
        {
            SetConferenceID_Placeholder();
        }

        /// <summary>
        /// Puts the gray placeholder back only when the box is blank or whitespace.
        /// </summary>
        private void SetConferenceID_Placeholder()
        {
            if (string.IsNullOrWhiteSpace(textBox_conference_ID.Text))
            {
                textBox_conference_ID.ForeColor = Color.Gray;
                textBox_conference_ID.Text = Properties.Resources.user_settings_intent_conference_id;
            }
        }

        private void textBox_conference_password_Enter(object sender, EventArgs e)
        {
            RemoveConferencePassword_Placeholder();
        }

        /// <summary>
        /// Same placeholder handling as for the ID box, using the password label text.
        /// </summary>
        private void RemoveConferencePassword_Placeholder()
        {
            if (textBox_conference_password.Text == Properties.Resources.user_settings_intent_conference_password)
            {
                textBox_conference_password.Text = string.Empty;
                textBox_conference_password.ForeColor = Color.White;
            }
        }

        private void textBox_conference_password_Leave(object sender, EventArgs e)
        {
            SetConferencePassword_Placeholder();
        }

        private void SetConferencePassword_Placeholder()
        {
            if (string.IsNullOrWhiteSpace(textBox_conference_password.Text))
            {
                textBox_conference_password.ForeColor = Color.Gray;
                textBox_conference_password.Text = Properties.Resources.user_settings_intent_conference_password;
            }
        }

        /// <summary>
        /// Picks one of two privacy pages from the API key and opens it through the shell, which
        /// starts the default handler. Any failure is reported in a toast. Both link labels use
        /// this handler.
        /// </summary>
        private void linkLabel_freeze_conference_info_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = APIKey.GetAPIKey() == "ALF"
                ? "https://partner.example/privacy/"
                : "https://vendor.example/privacy-policy/";
            try
            {
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                AddToastLabel("Cannot open privacy policy: " + ex.Message);
            }
        }

        /// <summary>
        /// Repaints the toast at the current alpha, then lowers it: by 5 while it is at least 220,
        /// and by 15 while it is from 200 to 219. Below 200 the toast hides and the timer stops.
        /// Starting from 255, that is 8 ticks to 215, 2 ticks to 185 and one tick to hide: 11 ticks
        /// of 150 ms, about 1.65 s.
        /// </summary>
        private void timer_toast_Tick(object sender, EventArgs e)
        {
            toastLabel.BackColor = Color.FromArgb(alpha_ToastLabel, DALVOVIKColors.DarkGray);
            // The text's gray level equals alpha, so the text darkens from white as the background
            // loses opacity.
            toastLabel.ForeColor = Color.FromArgb(alpha_ToastLabel, alpha_ToastLabel, alpha_ToastLabel);
            toastLabel.BringToFront();
            if (alpha_ToastLabel >= 200)
            {
                if (alpha_ToastLabel >= 220)
                    alpha_ToastLabel -= 5; // fade speed
                else
                    alpha_ToastLabel -= 15; // fade speed

                if (alpha_ToastLabel < 0)
                {
                    alpha_ToastLabel = 0;
                    return;
                }
            }
            else
            {
                toastLabel.Visible = false;
                timer_toast.Stop();
            }
        }

        /// <summary>
        /// Restarts the fade from full opacity, so a new message during a fade replaces the old
        /// one. The height fits the text wrapped at the current width.
        /// </summary>
        private void AddToastLabel(string message)
        {
            alpha_ToastLabel = 255;
            toastLabel.Text = message;
            toastLabel.Height = toastLabel.GetPreferredSize(new Size(toastLabel.Width, 0)).Height;
            toastLabel.ForeColor = Color.White;
            toastLabel.Visible = true;
            timer_toast.Start();
        }

        /// <summary>
        /// With the conference option on, the form refuses to leave until both the ID and the
        /// password are neither blank nor the placeholder, then saves "1" and both values. With it
        /// off, it saves "0" and a single space for both. Only then does it return to the calling
        /// form.
        /// </summary>
        private void pictureBox_icon_back_Click(object sender, EventArgs e)
        {
            if (toggleFreezeConference)
            {
                // The ID is checked before the password, so one click reports at most one missing
                // value.
                if (string.IsNullOrWhiteSpace(textBox_conference_ID.Text) || textBox_conference_ID.Text == Properties.Resources.user_settings_intent_conference_id)
                {
                    AddToastLabel(Properties.Resources.user_settings_intent_conference_id_empty);
                    return;
                }
                if (string.IsNullOrWhiteSpace(textBox_conference_password.Text) || textBox_conference_password.Text == Properties.Resources.user_settings_intent_conference_password)
                {
                    AddToastLabel(Properties.Resources.user_settings_intent_conference_password_empty);
                    return;
                }

                SharedPreferences.prefs.WriteXML("SETTINGS_FREEZE_CONFERENCE", "1", SharedPreferences.prefs.GetUserSetXmlPath());
                SharedPreferences.prefs.WriteXML("SETTINGS_FREEZE_CONFERENCE_ID", textBox_conference_ID.Text, SharedPreferences.prefs.GetUserSetXmlPath());
                SharedPreferences.prefs.WriteXML("SETTINGS_FREEZE_CONFERENCE_PASSWORD", textBox_conference_password.Text, SharedPreferences.prefs.GetUserSetXmlPath());
            }
            else
            {
                SharedPreferences.prefs.WriteXML("SETTINGS_FREEZE_CONFERENCE", "0", SharedPreferences.prefs.GetUserSetXmlPath());
                SharedPreferences.prefs.WriteXML("SETTINGS_FREEZE_CONFERENCE_ID", " ", SharedPreferences.prefs.GetUserSetXmlPath());
                SharedPreferences.prefs.WriteXML("SETTINGS_FREEZE_CONFERENCE_PASSWORD", " ", SharedPreferences.prefs.GetUserSetXmlPath());
            }

            if (mCallingForm != null)
            {
                SwitchToNextForm(mCallingForm);
            }
        }

        /// <summary>
        /// Called by a child form on return. It cancels the pending hide, then shows and activates
        /// this form, and does nothing once the form is disposed.
        /// </summary>
        public void ResumeFromChildForm()
        {
            if (this.IsDisposed) return;
            // Covers a tick that was already queued, since timer_Delay_no_close_Tick checks this
            // flag before hiding.
            _resumefromchildform = true;
            timer_Delay_no_close.Stop();
            base.Show();
            this.Activate();
        }

        /// <summary>
        /// Saves this window's size, position and state so the next form can match them, then shows
        /// the target, chosen by its Name. In each branch, timer_Delay_no_close hides this form 500
        /// ms later unless it is resumed first. A form with any other Name is not shown.
        /// </summary>
        public void SwitchToNextForm(Form nextForm)
        {
            _resumefromchildform = false;
            if (nextForm.Name == "DeviceConnActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                // The connection form is brought back through its ResumeFromChildForm, after the
                // static updatePatientId call, instead of through FormInitialize and Show.
                DeviceConnActivity.updatePatientId();
                if (nextForm is IReturnToParentForm childfrom)
                {
                    childfrom.ResumeFromChildForm();
                }
                this.Invalidate();

                // The timer is one-shot: its tick handler stops it before acting.
                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }

            if (nextForm.Name == "UserSettingsLanguageActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                UserSettingsActivity.mUserSettingsLanguageActivity.FormInitialize();
                this.Invalidate();
                UserSettingsActivity.mUserSettingsLanguageActivity.Show();

                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }

            if (nextForm.Name == "UserSettingsHotKeyListActivity")
            {
                InitFormPosScaleControl.UpdateCurrFormPosScale(this.Width, this.Height, this.Location.X, this.Location.Y, (int)this.WindowState);
                UserSettingsActivity.mUserSettingsHotKeyListActivity.FormInitialize();
                this.Invalidate();
                UserSettingsActivity.mUserSettingsHotKeyListActivity.Show();

                timer_Delay_no_close.Enabled = true;
                timer_Delay_no_close.Start();
            }
        }

        /// <summary>
        /// Marks the close as a navigation close before calling Close, so FormClosed does not
        /// request exit, and removes the form from ActivityMonitorControl.
        /// </summary>
        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            timer_Delay.Stop();
            isSwitchingFormClosed = true;
            ActivityMonitorControl.RemoveActivity(this);
            this.Close();
        }

        /// <summary>
        /// Stops itself, then hides the form, unless ResumeFromChildForm ran in the meantime; in
        /// that case it clears the flag instead.
        /// </summary>
        private void timer_Delay_no_close_Tick(object sender, EventArgs e)
        {
            timer_Delay_no_close.Stop();
            if (_resumefromchildform)
            {
                _resumefromchildform = false;
                return;
            }
            
            this.Hide();
        }

        /// <summary>
        /// Any close not started by timer_Delay_Tick, such as the user closing the window, asks the
        /// whole application to exit.
        /// </summary>
        private void UserSettingsActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isSwitchingFormClosed)
            {
                AppExit.RequestExit();
            }
        }
    }
}
