/*
 * Shows one saved exam as a rounded card whose child controls all react to mouse clicks in the
 * same way. InitialLayout must run after the control has its final size, because it derives fonts,
 * child sizes and the rounded clip regions from Width, Height and a DPI factor. A left click
 * raises the open event when selection mode is off; in selection mode it toggles Selected, swaps
 * the patient icon and adjusts the running totals kept in SavedExamActivity2's SelectedList and
 * SelectedPic, then raises the select event. A right click raises the delete event, and every
 * click is ignored while SavedExamActivity2.isShowLoading is true.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class SavedExamList2 : UserControl
    {
        /// <summary>
        /// Builds the designer child controls; the card stays at designer sizes until InitialLayout
        /// is called.
        /// </summary>
        public SavedExamList2()
        {
            InitializeComponent();
            // Double buffering paints each frame off screen first, so the many transparent labels
            // over the dark panel don't flicker on redraw.
            this.DoubleBuffered = true;
        }
        /// <summary>
        /// Rescales fonts and positions the three card regions from the control's current size,
        /// then clips the card and its header to rounded rectangles; calling it before the final
        /// size is set leaves stale geometry and stale regions.
        /// </summary>
        public void InitialLayout(Font fontstyle, float DPI_scale)
        {
            // One pixel-unit font replaces the designer's point fonts on every label, so the title
            // row loses its larger size; for example fontstyle.Size 12 with DPI_scale 1.5 gives an
            // 18 px font, and 136 is the GDI character set argument passed through.
            Font font = new Font("微軟正黑體", (float)(fontstyle.Size * DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_quick_id.Font = font;
            label_info.Font = font;
            label_title_accession_no.Font = font;
            label_content_accession_no.Font = font;
            label_title_performed_by.Font = font;
            label_content_performed_by.Font = font;
            label_title_station_name.Font = font;
            label_content_station_name.Font = font;
            label_title_date_time.Font = font;
            label_content_date_time.Font = font;
            label_title_duration.Font = font;
            label_content_duration.Font = font;
            // All labels share the same Font instance, so a later change to one label's Font
            // object is not needed per label but replacing it on one leaves the others unchanged.
            label_image_counts.Font = font;

            #region Outer Size
            // The header row spans the full card width, replacing the designer offset of 3 px on
            // each side.
            this.tableLayoutPanel_outer.Width = this.Width;
            // Multiplying before dividing keeps precision in integer math: with Height 294 this
            // gives 882 / 10 = 88, whereas Height * (3/10) would be 0.
            this.tableLayoutPanel_outer.Height = this.Height * 3/10;
            // Raising the header in the z-order keeps it drawn above the info table when the two
            // touch at the boundary.
            this.tableLayoutPanel_outer.BringToFront();

            // The info table starts exactly where the header ends, e.g. at y 88 for a 294 px card.
            this.tableLayoutPanel_info.Location = new Point(0, this.tableLayoutPanel_outer.Height);
            this.tableLayoutPanel_info.Width = this.Width;
            // Half the card height goes to the info table (147 px for 294), leaving the bottom
            // strip for the image icon and count.
            this.tableLayoutPanel_info.Height = this.Height / 2;

            // The image icon is fixed at 40 by 40 pixels regardless of DPI_scale, unlike the
            // fonts.
            this.pictureBox_images.Size = new Size(40, 40);
            // The icon sits 10 px in from the left and flush with the bottom edge, e.g. y = 294 -
            // 40 = 254.
            this.pictureBox_images.Location = new Point(this.tableLayoutPanel_info.Location.X + 10, this.Height - this.pictureBox_images.Height);
            this.label_image_counts.Size = this.pictureBox_images.Size;
            // The count label takes the icon's size and starts 1.2 icon widths to the right, so
            // for a 40 px icon at x 10 it lands at x 10 + 48 = 58; its y centres it on the icon,
            // which gives the icon's own y while both heights are equal.
            this.label_image_counts.Location = new Point(this.pictureBox_images.Location.X + (int)(this.pictureBox_images.Width * 1.2), this.pictureBox_images.Location.Y + (this.pictureBox_images.Height - this.label_image_counts.Height) / 2);
            #endregion

            // The outer panel and the header are clipped separately, because the header has its
            // own background colour and its square corners would otherwise show inside the card's
            // rounded top.
            drawRoundCorner(panel_background, 10);
            drawRoundCorner(tableLayoutPanel_outer, 10);
        }
        /// <summary>
        /// Clips a control to a rounded rectangle by tracing a closed path clockwise from the
        /// top-left corner and assigning it as the control's Region; pixels outside the region are
        /// neither painted nor receive mouse input, so the cut corners also stop taking clicks.
        /// </summary>
        void drawRoundCorner(Control control, int cornerRadius = 10)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // Each corner arc lives in a square of side 2 * cornerRadius; starting at 180
                // degrees and sweeping 90 draws the top-left corner from its left edge to its top
                // edge, e.g. square (0,0,20,20) for radius 10.
                path.AddArc(0, 0, cornerRadius * 2, cornerRadius * 2, 180, 90);

                // The top edge joins the end of the first arc to the start of the next, so on a
                // 200 by 100 control with radius 10 it runs from (10,0) to (190,0).
                path.AddLine(cornerRadius, 0, control.Width - cornerRadius, 0);

                // Sweeping 270 to 360 degrees in the square at x = Width - 2r draws the top-right
                // corner, ending at (Width, r).
                path.AddArc(control.Width - cornerRadius * 2, 0, cornerRadius * 2, cornerRadius * 2, 270, 90);

                // The right edge runs between the two right-hand arcs, from (Width, r) to (Width,
                // Height - r).
                path.AddLine(control.Width, cornerRadius, control.Width, control.Height - cornerRadius);

                // Starting at 0 degrees draws the bottom-right corner, ending on the bottom edge
                // at (Width - r, Height).
                path.AddArc(control.Width - cornerRadius * 2, control.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);

                // The bottom edge is traced right to left to keep the path direction consistent
                // for the final corner.
                path.AddLine(control.Width - cornerRadius, control.Height, cornerRadius, control.Height);

                // The bottom-left arc runs from 90 to 180 degrees and ends at (0, Height - r),
                // directly below the path's start.
                path.AddArc(0, control.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);

                // Closing the figure adds the left edge back to the first arc, so the region is a
                // single filled shape.
                path.CloseFigure();

                // The previous region is disposed before it is replaced, so calling InitialLayout
                // repeatedly does not pile up GDI region handles; on the first call Region is null
                // and the null-conditional skips this.
                control.Region?.Dispose();
                control.Region = new Region(path);
            }
        }
        #region SavedExamListClickHandler
        /// <summary>
        /// Open request for this card's exam, carrying the id stored by SetPatientInfoId; raised by
        /// a left click outside selection mode.
        /// </summary>
        public delegate void SavedExamListClickHandler(int patient_id);
        public event SavedExamListClickHandler eventSavedExamListClickHandler;
        #endregion SavedExamListClickHandler
        #region SavedExamListDeleteHandler
        /// <summary>
        /// Delete request carrying the same id, raised by any right click, including during
        /// selection mode.
        /// </summary>
        public delegate void SavedExamListDeleteHandler(int patient_id);
        public event SavedExamListDeleteHandler eventSavedExamListDeleteHandler;
        #endregion SavedExamListDeleteHandler
        #region SelectExamListHandler
        /// <summary>
        /// Raised after a selection toggle, once Selected and the shared counters already hold
        /// their new values, so subscribers can read the updated state.
        /// </summary>
        public delegate void SelectExamListHandler(int patient_id);
        public event SelectExamListHandler eventSelectExamListHandler;
        #endregion SelectExamListHandler

        /// <summary>
        /// The unselected patient icon is cached in a static field, so the file is read once and
        /// the same Image is shared by every card instance.
        /// </summary>
        private static Image _iconPatientBtn;
        private static Image IconPatientBtn
        {
            get
            {
                if (_iconPatientBtn == null)
                {
                    // The path is relative to the process working directory, not to the
                    // executable, and Image.FromFile throws if the file is missing; the failure
                    // surfaces on the first toggle back to unselected.
                    string imgPath = @".\Resource\Save Exam\icon_patient_btn.png";
                    _iconPatientBtn = Image.FromFile(imgPath);
                }
                return _iconPatientBtn;
            }
        }

        /// <summary>
        /// Same lazy static cache as the unselected icon, for the selected state.
        /// </summary>
        private static Image _iconPatientSelectedBtn;
        private static Image IconPatientSelectedBtn
        {
            get
            {
                if (_iconPatientSelectedBtn == null)
                {
                    string imgPath = @".\Resource\Save Exam\icon_patient_selected_btn.png";
                    _iconPatientSelectedBtn = Image.FromFile(imgPath);
                }
                return _iconPatientSelectedBtn;
            }
        }

        /// <summary>
        /// Id passed to every raised event; it stays 0 until SetPatientInfoId is called.
        /// </summary>
        public int mPatientInfo_Id;
        /// <summary>
        /// Local selection flag; the shared totals in SavedExamActivity2 stay consistent only while
        /// every change to it goes through the toggle blocks below, which pair each flip with an
        /// increment or decrement.
        /// </summary>
        public bool Selected = false;
        /// <summary>
        /// Must be called before any click can be handled, otherwise the events report id 0.
        /// </summary>
        public void SetPatientInfoId(int id)
        {
            this.mPatientInfo_Id = id;
        }

        /// <summary>
        /// Leaving this empty suppresses the default background fill, so with the transparent
        /// BackColor only the rounded panel and its children paint over the card's area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        #region MouseClick
        /// <summary>
        /// WinForms does not pass a child control's clicks to its parent, so this same logic is
        /// wired separately to the panel and to each child; a change here must be copied to every
        /// sibling handler to keep the card behaving uniformly.
        /// </summary>
        private void panel_background_MouseClick(object sender, MouseEventArgs e)
        {
            // While the loading overlay is up, clicks are dropped entirely, so no selection change
            // or event can happen mid-load.
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            // The event is invoked directly, so a subscriber must be attached before the card can
            // be clicked; with none attached the call throws.
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                // Flipping first and then branching on the new value means the first click selects
                // and the second deselects.
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    // SelectedList counts selected cards across the whole list, so it is
                    // incremented and decremented in step with each card's own flag.
                    SavedExamActivity2.SelectedList++;
                    // The count label's text is parsed as the number of images in this exam and
                    // added to the shared picture total; for example, with SelectedPic at 5 and
                    // the label showing 3, selecting gives 8 and deselecting brings it back to 5.
                    // The text must parse as an integer or Int32.Parse throws.
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    // Mirrors the increment above so that selecting then deselecting the same card
                    // leaves the totals unchanged, provided the count label's text did not change
                    // in between.
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                // Fired in both directions of the toggle; subscribers read Selected or the shared
                // totals to tell which way it went.
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The right button is checked after both left-button cases, so right clicks delete
                // regardless of selection mode; middle and other buttons match no branch and do
                // nothing.
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }
        /// <summary>
        /// Same click rules as the panel handler, attached to the image icon in the bottom strip.
        /// </summary>
        private void pictureBox_images_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }
        /// <summary>
        /// Same click rules, attached to the image count label whose text feeds the picture totals.
        /// </summary>
        private void label_image_counts_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }
        #endregion MouseClick

        #region MouseClick
        /// <summary>
        /// Header row handler with the same click rules; clicks on its gaps between children land
        /// here.
        /// </summary>
        private void tableLayoutPanel_outer_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Handler for the inner header table that holds the quick id and info lines.
        /// </summary>
        private void tableLayoutPanel_inner_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }



        /// <summary>
        /// Handler for the large quick id line in the header.
        /// </summary>
        private void label_quick_id_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Handler for the secondary info line under the quick id.
        /// </summary>
        private void label_info_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Handler for the info table itself, which receives clicks on the areas between its
        /// labels.
        /// </summary>
        private void tableLayoutPanel_info_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Accession number title label; same click rules as the panel.
        /// </summary>
        private void label_title_accession_no_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Accession number value label; same click rules as the panel.
        /// </summary>
        private void label_content_accession_no_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Performed by title label; same click rules as the panel.
        /// </summary>
        private void label_title_performed_by_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Performed by value label; same click rules as the panel.
        /// </summary>
        private void label_content_performed_by_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Station name title label; same click rules as the panel.
        /// </summary>
        private void label_title_station_name_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Station name value label; same click rules as the panel.
        /// </summary>
        private void label_content_station_name_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Date and time title label; same click rules as the panel.
        /// </summary>
        private void label_title_date_time_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Date and time value label; same click rules as the panel.
        /// </summary>
        private void label_content_date_time_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Duration title label; same click rules as the panel.
        /// </summary>
        private void label_title_duration_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }

        /// <summary>
        /// Duration value label; same click rules as the panel.
        /// </summary>
        private void label_content_duration_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && !SavedExamActivity2.Selecting)
            {
                eventSavedExamListClickHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Left && SavedExamActivity2.Selecting)
            {
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }


        #endregion MouseClick



        /// <summary>
        /// Public, so other code can simulate a click on the patient icon by calling it with a
        /// MouseEventArgs; unlike every other handler it has no open branch.
        /// </summary>
        public void pictureBox_patient_MouseClick(object sender, MouseEventArgs e)
        {
            if (SavedExamActivity2.isShowLoading)
            {
                return;
            }
            // A left click here toggles selection whether or not SavedExamActivity2.Selecting is
            // set, so the icon acts as a selection checkbox even outside selection mode.
            if (e.Button == MouseButtons.Left)
            {
                // The same toggle and counter updates as the other handlers, so the shared totals
                // stay in step no matter which part of the card was clicked.
                Selected = !Selected;
                if (Selected == true)
                {
                    pictureBox_patient.BackgroundImage = IconPatientSelectedBtn;
                    SavedExamActivity2.SelectedList++;
                    // As elsewhere, the count label must hold integer text when this runs, or
                    // Int32.Parse throws before the event is raised.
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic + Int32.Parse(label_image_counts.Text);
                }
                else
                {
                    pictureBox_patient.BackgroundImage = IconPatientBtn;
                    SavedExamActivity2.SelectedList--;
                    SavedExamActivity2.SelectedPic = SavedExamActivity2.SelectedPic - Int32.Parse(label_image_counts.Text);
                }
                // Subscribers are notified only after the icon and counters are updated, matching
                // the other handlers.
                eventSelectExamListHandler(mPatientInfo_Id);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Right click on the icon raises the delete event exactly as on the rest of the
                // card.
                eventSavedExamListDeleteHandler(mPatientInfo_Id);
            }
        }
    }
}
