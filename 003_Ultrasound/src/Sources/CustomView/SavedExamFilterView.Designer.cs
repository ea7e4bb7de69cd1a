namespace Ultrasound.Sources.CustomView
{
    partial class SavedExamFilterView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavedExamFilterView));
            this.tableLayoutPanel_top_bar = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_filter_check = new System.Windows.Forms.PictureBox();
            this.label_sort = new System.Windows.Forms.Label();
            this.pictureBox_filter_cancel = new System.Windows.Forms.PictureBox();
            this.panel_border_line = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_condition = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton_range = new System.Windows.Forms.RadioButton();
            this.radioButton_today = new System.Windows.Forms.RadioButton();
            this.radioButton_alltime = new System.Windows.Forms.RadioButton();
            this.label_date = new System.Windows.Forms.Label();
            this.label_orderby = new System.Windows.Forms.Label();
            this.tableLayoutPanel_new_old = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_oldtonew = new System.Windows.Forms.PictureBox();
            this.pictureBox_newtoold = new System.Windows.Forms.PictureBox();
            this.label_newtoold = new System.Windows.Forms.Label();
            this.label_oldtonew = new System.Windows.Forms.Label();
            this.label_start = new System.Windows.Forms.Label();
            this.label_end = new System.Windows.Forms.Label();
            this.dateTimePicker_start = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_end = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_filter_check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_filter_cancel)).BeginInit();
            this.tableLayoutPanel_condition.SuspendLayout();
            this.tableLayoutPanel_new_old.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_oldtonew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_newtoold)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_top_bar
            // 
            this.tableLayoutPanel_top_bar.ColumnCount = 3;
            this.tableLayoutPanel_top_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_top_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_top_bar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_top_bar.Controls.Add(this.pictureBox_filter_check, 2, 0);
            this.tableLayoutPanel_top_bar.Controls.Add(this.label_sort, 1, 0);
            this.tableLayoutPanel_top_bar.Controls.Add(this.pictureBox_filter_cancel, 0, 0);
            this.tableLayoutPanel_top_bar.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_top_bar.Name = "tableLayoutPanel_top_bar";
            this.tableLayoutPanel_top_bar.RowCount = 1;
            this.tableLayoutPanel_top_bar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_top_bar.Size = new System.Drawing.Size(1128, 50);
            this.tableLayoutPanel_top_bar.TabIndex = 0;
            // 
            // pictureBox_filter_check
            // 
            this.pictureBox_filter_check.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_filter_check.BackgroundImage")));
            this.pictureBox_filter_check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_filter_check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_filter_check.Location = new System.Drawing.Point(1079, 3);
            this.pictureBox_filter_check.Name = "pictureBox_filter_check";
            this.pictureBox_filter_check.Size = new System.Drawing.Size(46, 44);
            this.pictureBox_filter_check.TabIndex = 0;
            this.pictureBox_filter_check.TabStop = false;
            // 
            // label_sort
            // 
            this.label_sort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_sort.Font = new System.Drawing.Font("微軟正黑體", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_sort.ForeColor = System.Drawing.Color.White;
            this.label_sort.Location = new System.Drawing.Point(55, 0);
            this.label_sort.Name = "label_sort";
            this.label_sort.Size = new System.Drawing.Size(1018, 50);
            this.label_sort.TabIndex = 2;
            this.label_sort.Text = "Sort";
            this.label_sort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_filter_cancel
            // 
            this.pictureBox_filter_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_filter_cancel.BackgroundImage")));
            this.pictureBox_filter_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_filter_cancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_filter_cancel.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_filter_cancel.Name = "pictureBox_filter_cancel";
            this.pictureBox_filter_cancel.Size = new System.Drawing.Size(46, 44);
            this.pictureBox_filter_cancel.TabIndex = 1;
            this.pictureBox_filter_cancel.TabStop = false;
            // 
            // panel_border_line
            // 
            this.panel_border_line.BackColor = System.Drawing.Color.FromArgb(92, 172, 0);
            this.panel_border_line.Location = new System.Drawing.Point(12, 62);
            this.panel_border_line.Name = "panel_border_line";
            this.panel_border_line.Size = new System.Drawing.Size(1116, 2);
            this.panel_border_line.TabIndex = 1;
            // 
            // tableLayoutPanel_condition
            // 
            this.tableLayoutPanel_condition.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel_condition.ColumnCount = 3;
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_condition.Controls.Add(this.radioButton_range, 2, 0);
            this.tableLayoutPanel_condition.Controls.Add(this.radioButton_today, 1, 0);
            this.tableLayoutPanel_condition.Controls.Add(this.radioButton_alltime, 0, 0);
            this.tableLayoutPanel_condition.Location = new System.Drawing.Point(12, 124);
            this.tableLayoutPanel_condition.Name = "tableLayoutPanel_condition";
            this.tableLayoutPanel_condition.RowCount = 1;
            this.tableLayoutPanel_condition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_condition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel_condition.Size = new System.Drawing.Size(1100, 67);
            this.tableLayoutPanel_condition.TabIndex = 2;
            // 
            // radioButton_range
            // 
            this.radioButton_range.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_range.AutoSize = true;
            this.radioButton_range.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_range.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.radioButton_range.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.radioButton_range.Location = new System.Drawing.Point(735, 3);
            this.radioButton_range.Name = "radioButton_range";
            this.radioButton_range.Padding = new System.Windows.Forms.Padding(5);
            this.radioButton_range.Size = new System.Drawing.Size(362, 61);
            this.radioButton_range.TabIndex = 2;
            this.radioButton_range.Text = "Range";
            this.radioButton_range.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_range.UseVisualStyleBackColor = true;
            this.radioButton_range.CheckedChanged += new System.EventHandler(this.RadioButton_Check_Changed);
            // 
            // radioButton_today
            // 
            this.radioButton_today.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_today.AutoSize = true;
            this.radioButton_today.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_today.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.radioButton_today.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.radioButton_today.Location = new System.Drawing.Point(369, 3);
            this.radioButton_today.Name = "radioButton_today";
            this.radioButton_today.Padding = new System.Windows.Forms.Padding(5);
            this.radioButton_today.Size = new System.Drawing.Size(360, 61);
            this.radioButton_today.TabIndex = 0;
            this.radioButton_today.Text = "Today";
            this.radioButton_today.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_today.UseVisualStyleBackColor = true;
            this.radioButton_today.CheckedChanged += new System.EventHandler(this.RadioButton_Check_Changed);
            // 
            // radioButton_alltime
            // 
            this.radioButton_alltime.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton_alltime.AutoSize = true;
            this.radioButton_alltime.BackColor = System.Drawing.Color.FromArgb(92, 172, 0);
            this.radioButton_alltime.Checked = true;
            this.radioButton_alltime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_alltime.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.radioButton_alltime.ForeColor = System.Drawing.Color.Black;
            this.radioButton_alltime.Location = new System.Drawing.Point(3, 3);
            this.radioButton_alltime.Name = "radioButton_alltime";
            this.radioButton_alltime.Padding = new System.Windows.Forms.Padding(5);
            this.radioButton_alltime.Size = new System.Drawing.Size(360, 61);
            this.radioButton_alltime.TabIndex = 1;
            this.radioButton_alltime.TabStop = true;
            this.radioButton_alltime.Text = "All Time";
            this.radioButton_alltime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_alltime.UseVisualStyleBackColor = false;
            this.radioButton_alltime.CheckedChanged += new System.EventHandler(this.RadioButton_Check_Changed);
            // 
            // label_date
            // 
            this.label_date.BackColor = System.Drawing.Color.Transparent;
            this.label_date.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_date.ForeColor = System.Drawing.Color.LightGray;
            this.label_date.Location = new System.Drawing.Point(16, 67);
            this.label_date.Name = "label_date";
            this.label_date.Size = new System.Drawing.Size(432, 54);
            this.label_date.TabIndex = 3;
            this.label_date.Text = "Date";
            this.label_date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_orderby
            // 
            this.label_orderby.BackColor = System.Drawing.Color.Transparent;
            this.label_orderby.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_orderby.ForeColor = System.Drawing.Color.LightGray;
            this.label_orderby.Location = new System.Drawing.Point(16, 194);
            this.label_orderby.Name = "label_orderby";
            this.label_orderby.Size = new System.Drawing.Size(432, 54);
            this.label_orderby.TabIndex = 4;
            this.label_orderby.Text = "Order by";
            this.label_orderby.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel_new_old
            // 
            this.tableLayoutPanel_new_old.ColumnCount = 5;
            this.tableLayoutPanel_new_old.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_new_old.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_new_old.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel_new_old.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_new_old.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_new_old.Controls.Add(this.pictureBox_oldtonew, 3, 0);
            this.tableLayoutPanel_new_old.Controls.Add(this.pictureBox_newtoold, 0, 0);
            this.tableLayoutPanel_new_old.Controls.Add(this.label_newtoold, 1, 0);
            this.tableLayoutPanel_new_old.Controls.Add(this.label_oldtonew, 4, 0);
            this.tableLayoutPanel_new_old.Location = new System.Drawing.Point(77, 251);
            this.tableLayoutPanel_new_old.Name = "tableLayoutPanel_new_old";
            this.tableLayoutPanel_new_old.RowCount = 1;
            this.tableLayoutPanel_new_old.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_new_old.Size = new System.Drawing.Size(980, 69);
            this.tableLayoutPanel_new_old.TabIndex = 7;
            this.tableLayoutPanel_new_old.Click += new System.EventHandler(this.FlowLayoutPanel_New_Old_Click);
            // 
            // pictureBox_oldtonew
            // 
            this.pictureBox_oldtonew.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_oldtonew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_oldtonew.BackgroundImage")));
            this.pictureBox_oldtonew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_oldtonew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_oldtonew.Location = new System.Drawing.Point(530, 3);
            this.pictureBox_oldtonew.Name = "pictureBox_oldtonew";
            this.pictureBox_oldtonew.Size = new System.Drawing.Size(60, 63);
            this.pictureBox_oldtonew.TabIndex = 1;
            this.pictureBox_oldtonew.TabStop = false;
            this.pictureBox_oldtonew.Click += new System.EventHandler(this.FlowLayoutPanel_New_Old_Click);
            // 
            // pictureBox_newtoold
            // 
            this.pictureBox_newtoold.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_newtoold.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_newtoold.BackgroundImage")));
            this.pictureBox_newtoold.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_newtoold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_newtoold.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_newtoold.Name = "pictureBox_newtoold";
            this.pictureBox_newtoold.Size = new System.Drawing.Size(60, 63);
            this.pictureBox_newtoold.TabIndex = 0;
            this.pictureBox_newtoold.TabStop = false;
            this.pictureBox_newtoold.Click += new System.EventHandler(this.FlowLayoutPanel_New_Old_Click);
            // 
            // label_newtoold
            // 
            this.label_newtoold.AutoSize = true;
            this.label_newtoold.BackColor = System.Drawing.Color.Transparent;
            this.label_newtoold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_newtoold.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_newtoold.ForeColor = System.Drawing.Color.White;
            this.label_newtoold.Location = new System.Drawing.Point(69, 3);
            this.label_newtoold.Margin = new System.Windows.Forms.Padding(3);
            this.label_newtoold.Name = "label_newtoold";
            this.label_newtoold.Size = new System.Drawing.Size(380, 63);
            this.label_newtoold.TabIndex = 2;
            this.label_newtoold.Text = "New to Old";
            this.label_newtoold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_newtoold.Click += new System.EventHandler(this.FlowLayoutPanel_New_Old_Click);
            // 
            // label_oldtonew
            // 
            this.label_oldtonew.AutoSize = true;
            this.label_oldtonew.BackColor = System.Drawing.Color.Transparent;
            this.label_oldtonew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_oldtonew.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_oldtonew.ForeColor = System.Drawing.Color.White;
            this.label_oldtonew.Location = new System.Drawing.Point(596, 3);
            this.label_oldtonew.Margin = new System.Windows.Forms.Padding(3);
            this.label_oldtonew.Name = "label_oldtonew";
            this.label_oldtonew.Size = new System.Drawing.Size(381, 63);
            this.label_oldtonew.TabIndex = 3;
            this.label_oldtonew.Text = "Old to New";
            this.label_oldtonew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_oldtonew.Click += new System.EventHandler(this.FlowLayoutPanel_New_Old_Click);
            // 
            // label_start
            // 
            this.label_start.BackColor = System.Drawing.Color.Transparent;
            this.label_start.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_start.ForeColor = System.Drawing.Color.LightGray;
            this.label_start.Location = new System.Drawing.Point(16, 353);
            this.label_start.Name = "label_start";
            this.label_start.Size = new System.Drawing.Size(432, 54);
            this.label_start.TabIndex = 8;
            this.label_start.Text = "Start";
            this.label_start.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_end
            // 
            this.label_end.BackColor = System.Drawing.Color.Transparent;
            this.label_end.Font = new System.Drawing.Font("微軟正黑體", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_end.ForeColor = System.Drawing.Color.LightGray;
            this.label_end.Location = new System.Drawing.Point(16, 490);
            this.label_end.Name = "label_end";
            this.label_end.Size = new System.Drawing.Size(432, 54);
            this.label_end.TabIndex = 9;
            this.label_end.Text = "End";
            this.label_end.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePicker_start
            // 
            this.dateTimePicker_start.CustomFormat = "MM/dd/yyyy";
            this.dateTimePicker_start.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dateTimePicker_start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_start.Location = new System.Drawing.Point(22, 410);
            this.dateTimePicker_start.Name = "dateTimePicker_start";
            this.dateTimePicker_start.Size = new System.Drawing.Size(1090, 50);
            this.dateTimePicker_start.TabIndex = 10;
            // 
            // dateTimePicker_end
            // 
            this.dateTimePicker_end.CustomFormat = "MM/dd/yyyy";
            this.dateTimePicker_end.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.dateTimePicker_end.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_end.Location = new System.Drawing.Point(22, 547);
            this.dateTimePicker_end.Name = "dateTimePicker_end";
            this.dateTimePicker_end.Size = new System.Drawing.Size(1090, 50);
            this.dateTimePicker_end.TabIndex = 11;
            // 
            // SavedExamFilterView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.Controls.Add(this.dateTimePicker_end);
            this.Controls.Add(this.dateTimePicker_start);
            this.Controls.Add(this.label_end);
            this.Controls.Add(this.label_start);
            this.Controls.Add(this.tableLayoutPanel_new_old);
            this.Controls.Add(this.label_orderby);
            this.Controls.Add(this.label_date);
            this.Controls.Add(this.tableLayoutPanel_condition);
            this.Controls.Add(this.panel_border_line);
            this.Controls.Add(this.tableLayoutPanel_top_bar);
            this.Name = "SavedExamFilterView";
            this.Size = new System.Drawing.Size(1136, 623);
            this.tableLayoutPanel_top_bar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_filter_check)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_filter_cancel)).EndInit();
            this.tableLayoutPanel_condition.ResumeLayout(false);
            this.tableLayoutPanel_condition.PerformLayout();
            this.tableLayoutPanel_new_old.ResumeLayout(false);
            this.tableLayoutPanel_new_old.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_oldtonew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_newtoold)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_top_bar;
        private System.Windows.Forms.Label label_sort;
        private System.Windows.Forms.Panel panel_border_line;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_condition;
        private System.Windows.Forms.Label label_date;
        private System.Windows.Forms.RadioButton radioButton_range;
        private System.Windows.Forms.RadioButton radioButton_today;
        private System.Windows.Forms.RadioButton radioButton_alltime;
        private System.Windows.Forms.Label label_orderby;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_new_old;
        private System.Windows.Forms.PictureBox pictureBox_oldtonew;
        private System.Windows.Forms.PictureBox pictureBox_newtoold;
        private System.Windows.Forms.Label label_newtoold;
        private System.Windows.Forms.Label label_oldtonew;
        private System.Windows.Forms.Label label_start;
        private System.Windows.Forms.Label label_end;
        public System.Windows.Forms.PictureBox pictureBox_filter_check;
        public System.Windows.Forms.PictureBox pictureBox_filter_cancel;
        private System.Windows.Forms.DateTimePicker dateTimePicker_start;
        private System.Windows.Forms.DateTimePicker dateTimePicker_end;
    }
}
