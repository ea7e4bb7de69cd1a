namespace Ultrasound.CustomView
{
    partial class SavedExamList2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavedExamList2));
            this.panel_background = new System.Windows.Forms.Panel();
            this.label_image_counts = new System.Windows.Forms.Label();
            this.pictureBox_images = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_info = new System.Windows.Forms.TableLayoutPanel();
            this.label_content_duration = new System.Windows.Forms.Label();
            this.label_content_date_time = new System.Windows.Forms.Label();
            this.label_content_station_name = new System.Windows.Forms.Label();
            this.label_content_performed_by = new System.Windows.Forms.Label();
            this.label_content_accession_no = new System.Windows.Forms.Label();
            this.label_title_duration = new System.Windows.Forms.Label();
            this.label_title_date_time = new System.Windows.Forms.Label();
            this.label_title_station_name = new System.Windows.Forms.Label();
            this.label_title_accession_no = new System.Windows.Forms.Label();
            this.label_title_performed_by = new System.Windows.Forms.Label();
            this.tableLayoutPanel_outer = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_patient = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_inner = new System.Windows.Forms.TableLayoutPanel();
            this.label_quick_id = new System.Windows.Forms.Label();
            this.label_info = new System.Windows.Forms.Label();
            this.panel_background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_images)).BeginInit();
            this.tableLayoutPanel_info.SuspendLayout();
            this.tableLayoutPanel_outer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_patient)).BeginInit();
            this.tableLayoutPanel_inner.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_background
            // 
            this.panel_background.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.panel_background.Controls.Add(this.label_image_counts);
            this.panel_background.Controls.Add(this.pictureBox_images);
            this.panel_background.Controls.Add(this.tableLayoutPanel_info);
            this.panel_background.Controls.Add(this.tableLayoutPanel_outer);
            this.panel_background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_background.Location = new System.Drawing.Point(0, 0);
            this.panel_background.Name = "panel_background";
            this.panel_background.Size = new System.Drawing.Size(1457, 294);
            this.panel_background.TabIndex = 0;
            this.panel_background.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_background_MouseClick);
            // 
            // label_image_counts
            // 
            this.label_image_counts.AutoSize = true;
            this.label_image_counts.Font = new System.Drawing.Font("微軟正黑體", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_image_counts.ForeColor = System.Drawing.Color.White;
            this.label_image_counts.Location = new System.Drawing.Point(55, 253);
            this.label_image_counts.Name = "label_image_counts";
            this.label_image_counts.Size = new System.Drawing.Size(24, 25);
            this.label_image_counts.TabIndex = 3;
            this.label_image_counts.Text = "0";
            this.label_image_counts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_image_counts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_image_counts_MouseClick);
            // 
            // pictureBox_images
            // 
            this.pictureBox_images.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_images.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_images.BackgroundImage")));
            this.pictureBox_images.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_images.Location = new System.Drawing.Point(10, 247);
            this.pictureBox_images.Name = "pictureBox_images";
            this.pictureBox_images.Size = new System.Drawing.Size(38, 39);
            this.pictureBox_images.TabIndex = 2;
            this.pictureBox_images.TabStop = false;
            this.pictureBox_images.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_images_MouseClick);
            // 
            // tableLayoutPanel_info
            // 
            this.tableLayoutPanel_info.ColumnCount = 5;
            this.tableLayoutPanel_info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_info.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel_info.Controls.Add(this.label_content_duration, 4, 1);
            this.tableLayoutPanel_info.Controls.Add(this.label_content_date_time, 3, 1);
            this.tableLayoutPanel_info.Controls.Add(this.label_content_station_name, 2, 1);
            this.tableLayoutPanel_info.Controls.Add(this.label_content_performed_by, 1, 1);
            this.tableLayoutPanel_info.Controls.Add(this.label_content_accession_no, 0, 1);
            this.tableLayoutPanel_info.Controls.Add(this.label_title_duration, 4, 0);
            this.tableLayoutPanel_info.Controls.Add(this.label_title_date_time, 3, 0);
            this.tableLayoutPanel_info.Controls.Add(this.label_title_station_name, 2, 0);
            this.tableLayoutPanel_info.Controls.Add(this.label_title_accession_no, 0, 0);
            this.tableLayoutPanel_info.Controls.Add(this.label_title_performed_by, 1, 0);
            this.tableLayoutPanel_info.Location = new System.Drawing.Point(0, 99);
            this.tableLayoutPanel_info.Name = "tableLayoutPanel_info";
            this.tableLayoutPanel_info.RowCount = 2;
            this.tableLayoutPanel_info.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_info.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_info.Size = new System.Drawing.Size(1454, 137);
            this.tableLayoutPanel_info.TabIndex = 1;
            this.tableLayoutPanel_info.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel_info_MouseClick);
            // 
            // label_content_duration
            // 
            this.label_content_duration.AutoSize = true;
            this.label_content_duration.BackColor = System.Drawing.Color.Transparent;
            this.label_content_duration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_content_duration.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_content_duration.ForeColor = System.Drawing.Color.White;
            this.label_content_duration.Location = new System.Drawing.Point(1160, 68);
            this.label_content_duration.Margin = new System.Windows.Forms.Padding(0);
            this.label_content_duration.Name = "label_content_duration";
            this.label_content_duration.Size = new System.Drawing.Size(294, 69);
            this.label_content_duration.TabIndex = 10;
            this.label_content_duration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_content_duration.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_content_duration_MouseClick);
            // 
            // label_content_date_time
            // 
            this.label_content_date_time.AutoSize = true;
            this.label_content_date_time.BackColor = System.Drawing.Color.Transparent;
            this.label_content_date_time.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_content_date_time.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_content_date_time.ForeColor = System.Drawing.Color.White;
            this.label_content_date_time.Location = new System.Drawing.Point(870, 68);
            this.label_content_date_time.Margin = new System.Windows.Forms.Padding(0);
            this.label_content_date_time.Name = "label_content_date_time";
            this.label_content_date_time.Size = new System.Drawing.Size(290, 69);
            this.label_content_date_time.TabIndex = 9;
            this.label_content_date_time.Text = "12/23/2025 17:00:00";
            this.label_content_date_time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_content_date_time.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_content_date_time_MouseClick);
            // 
            // label_content_station_name
            // 
            this.label_content_station_name.AutoSize = true;
            this.label_content_station_name.BackColor = System.Drawing.Color.Transparent;
            this.label_content_station_name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_content_station_name.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_content_station_name.ForeColor = System.Drawing.Color.White;
            this.label_content_station_name.Location = new System.Drawing.Point(580, 68);
            this.label_content_station_name.Margin = new System.Windows.Forms.Padding(0);
            this.label_content_station_name.Name = "label_content_station_name";
            this.label_content_station_name.Size = new System.Drawing.Size(290, 69);
            this.label_content_station_name.TabIndex = 8;
            this.label_content_station_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_content_station_name.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_content_station_name_MouseClick);
            // 
            // label_content_performed_by
            // 
            this.label_content_performed_by.AutoSize = true;
            this.label_content_performed_by.BackColor = System.Drawing.Color.Transparent;
            this.label_content_performed_by.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_content_performed_by.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_content_performed_by.ForeColor = System.Drawing.Color.White;
            this.label_content_performed_by.Location = new System.Drawing.Point(290, 68);
            this.label_content_performed_by.Margin = new System.Windows.Forms.Padding(0);
            this.label_content_performed_by.Name = "label_content_performed_by";
            this.label_content_performed_by.Size = new System.Drawing.Size(290, 69);
            this.label_content_performed_by.TabIndex = 7;
            this.label_content_performed_by.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_content_performed_by.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_content_performed_by_MouseClick);
            // 
            // label_content_accession_no
            // 
            this.label_content_accession_no.AutoSize = true;
            this.label_content_accession_no.BackColor = System.Drawing.Color.Transparent;
            this.label_content_accession_no.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_content_accession_no.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_content_accession_no.ForeColor = System.Drawing.Color.White;
            this.label_content_accession_no.Location = new System.Drawing.Point(0, 68);
            this.label_content_accession_no.Margin = new System.Windows.Forms.Padding(0);
            this.label_content_accession_no.Name = "label_content_accession_no";
            this.label_content_accession_no.Size = new System.Drawing.Size(290, 69);
            this.label_content_accession_no.TabIndex = 6;
            this.label_content_accession_no.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_content_accession_no.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_content_accession_no_MouseClick);
            // 
            // label_title_duration
            // 
            this.label_title_duration.AutoSize = true;
            this.label_title_duration.BackColor = System.Drawing.Color.Transparent;
            this.label_title_duration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title_duration.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title_duration.ForeColor = System.Drawing.Color.FromArgb(160, 180, 193);
            this.label_title_duration.Location = new System.Drawing.Point(1160, 0);
            this.label_title_duration.Margin = new System.Windows.Forms.Padding(0);
            this.label_title_duration.Name = "label_title_duration";
            this.label_title_duration.Size = new System.Drawing.Size(294, 68);
            this.label_title_duration.TabIndex = 5;
            this.label_title_duration.Text = "Duration";
            this.label_title_duration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_title_duration.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_title_duration_MouseClick);
            // 
            // label_title_date_time
            // 
            this.label_title_date_time.AutoSize = true;
            this.label_title_date_time.BackColor = System.Drawing.Color.Transparent;
            this.label_title_date_time.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title_date_time.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title_date_time.ForeColor = System.Drawing.Color.FromArgb(160, 180, 193);
            this.label_title_date_time.Location = new System.Drawing.Point(870, 0);
            this.label_title_date_time.Margin = new System.Windows.Forms.Padding(0);
            this.label_title_date_time.Name = "label_title_date_time";
            this.label_title_date_time.Size = new System.Drawing.Size(290, 68);
            this.label_title_date_time.TabIndex = 4;
            this.label_title_date_time.Text = "Date && Time";
            this.label_title_date_time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_title_date_time.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_title_date_time_MouseClick);
            // 
            // label_title_station_name
            // 
            this.label_title_station_name.AutoSize = true;
            this.label_title_station_name.BackColor = System.Drawing.Color.Transparent;
            this.label_title_station_name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title_station_name.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title_station_name.ForeColor = System.Drawing.Color.FromArgb(160, 180, 193);
            this.label_title_station_name.Location = new System.Drawing.Point(580, 0);
            this.label_title_station_name.Margin = new System.Windows.Forms.Padding(0);
            this.label_title_station_name.Name = "label_title_station_name";
            this.label_title_station_name.Size = new System.Drawing.Size(290, 68);
            this.label_title_station_name.TabIndex = 3;
            this.label_title_station_name.Text = "Station Name";
            this.label_title_station_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_title_station_name.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_title_station_name_MouseClick);
            // 
            // label_title_accession_no
            // 
            this.label_title_accession_no.AutoSize = true;
            this.label_title_accession_no.BackColor = System.Drawing.Color.Transparent;
            this.label_title_accession_no.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title_accession_no.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title_accession_no.ForeColor = System.Drawing.Color.FromArgb(160, 180, 193);
            this.label_title_accession_no.Location = new System.Drawing.Point(0, 0);
            this.label_title_accession_no.Margin = new System.Windows.Forms.Padding(0);
            this.label_title_accession_no.Name = "label_title_accession_no";
            this.label_title_accession_no.Size = new System.Drawing.Size(290, 68);
            this.label_title_accession_no.TabIndex = 2;
            this.label_title_accession_no.Text = "Accession No.";
            this.label_title_accession_no.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_title_accession_no.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_title_accession_no_MouseClick);
            // 
            // label_title_performed_by
            // 
            this.label_title_performed_by.AutoSize = true;
            this.label_title_performed_by.BackColor = System.Drawing.Color.Transparent;
            this.label_title_performed_by.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_title_performed_by.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title_performed_by.ForeColor = System.Drawing.Color.FromArgb(160, 180, 193);
            this.label_title_performed_by.Location = new System.Drawing.Point(290, 0);
            this.label_title_performed_by.Margin = new System.Windows.Forms.Padding(0);
            this.label_title_performed_by.Name = "label_title_performed_by";
            this.label_title_performed_by.Size = new System.Drawing.Size(290, 68);
            this.label_title_performed_by.TabIndex = 1;
            this.label_title_performed_by.Text = "Performed by";
            this.label_title_performed_by.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_title_performed_by.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_title_performed_by_MouseClick);
            // 
            // tableLayoutPanel_outer
            // 
            this.tableLayoutPanel_outer.BackColor = System.Drawing.Color.FromArgb(36, 59, 70);
            this.tableLayoutPanel_outer.ColumnCount = 2;
            this.tableLayoutPanel_outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_outer.Controls.Add(this.pictureBox_patient, 0, 0);
            this.tableLayoutPanel_outer.Controls.Add(this.tableLayoutPanel_inner, 1, 0);
            this.tableLayoutPanel_outer.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_outer.Name = "tableLayoutPanel_outer";
            this.tableLayoutPanel_outer.RowCount = 1;
            this.tableLayoutPanel_outer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_outer.Size = new System.Drawing.Size(1457, 93);
            this.tableLayoutPanel_outer.TabIndex = 0;
            this.tableLayoutPanel_outer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel_outer_MouseClick);
            // 
            // pictureBox_patient
            // 
            this.pictureBox_patient.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_patient.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_patient.BackgroundImage")));
            this.pictureBox_patient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_patient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_patient.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_patient.Name = "pictureBox_patient";
            this.pictureBox_patient.Size = new System.Drawing.Size(76, 87);
            this.pictureBox_patient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_patient.TabIndex = 0;
            this.pictureBox_patient.TabStop = false;
            this.pictureBox_patient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_patient_MouseClick);
            // 
            // tableLayoutPanel_inner
            // 
            this.tableLayoutPanel_inner.ColumnCount = 1;
            this.tableLayoutPanel_inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_inner.Controls.Add(this.label_quick_id, 0, 0);
            this.tableLayoutPanel_inner.Controls.Add(this.label_info, 0, 1);
            this.tableLayoutPanel_inner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_inner.Location = new System.Drawing.Point(83, 3);
            this.tableLayoutPanel_inner.Name = "tableLayoutPanel_inner";
            this.tableLayoutPanel_inner.RowCount = 2;
            this.tableLayoutPanel_inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel_inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel_inner.Size = new System.Drawing.Size(1371, 87);
            this.tableLayoutPanel_inner.TabIndex = 1;
            this.tableLayoutPanel_inner.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel_inner_MouseClick);
            // 
            // label_quick_id
            // 
            this.label_quick_id.AutoSize = true;
            this.label_quick_id.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_quick_id.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_quick_id.ForeColor = System.Drawing.Color.White;
            this.label_quick_id.Location = new System.Drawing.Point(3, 0);
            this.label_quick_id.Name = "label_quick_id";
            this.label_quick_id.Size = new System.Drawing.Size(1365, 52);
            this.label_quick_id.TabIndex = 0;
            this.label_quick_id.Text = "Quick ID";
            this.label_quick_id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_quick_id.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_quick_id_MouseClick);
            // 
            // label_info
            // 
            this.label_info.AutoSize = true;
            this.label_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_info.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_info.ForeColor = System.Drawing.Color.FromArgb(160, 180, 193);
            this.label_info.Location = new System.Drawing.Point(3, 52);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(1365, 35);
            this.label_info.TabIndex = 1;
            this.label_info.Text = "Male, DOB, MRN:";
            this.label_info.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_info_MouseClick);
            // 
            // SavedExamList2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_background);
            this.Name = "SavedExamList2";
            this.Size = new System.Drawing.Size(1457, 294);
            this.panel_background.ResumeLayout(false);
            this.panel_background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_images)).EndInit();
            this.tableLayoutPanel_info.ResumeLayout(false);
            this.tableLayoutPanel_info.PerformLayout();
            this.tableLayoutPanel_outer.ResumeLayout(false);
            this.tableLayoutPanel_outer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_patient)).EndInit();
            this.tableLayoutPanel_inner.ResumeLayout(false);
            this.tableLayoutPanel_inner.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel panel_background;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_outer;
        public System.Windows.Forms.PictureBox pictureBox_patient;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_inner;
        public System.Windows.Forms.Label label_quick_id;
        public System.Windows.Forms.Label label_info;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_info;
        public System.Windows.Forms.Label label_title_performed_by;
        public System.Windows.Forms.Label label_title_duration;
        public System.Windows.Forms.Label label_title_date_time;
        public System.Windows.Forms.Label label_title_station_name;
        public System.Windows.Forms.Label label_title_accession_no;
        public System.Windows.Forms.PictureBox pictureBox_images;
        public System.Windows.Forms.Label label_content_duration;
        public System.Windows.Forms.Label label_content_date_time;
        public System.Windows.Forms.Label label_content_station_name;
        public System.Windows.Forms.Label label_content_performed_by;
        public System.Windows.Forms.Label label_content_accession_no;
        public System.Windows.Forms.Label label_image_counts;
    }
}
