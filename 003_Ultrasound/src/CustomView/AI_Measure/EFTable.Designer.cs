namespace Ultrasound.CustomView.AI_Measure
{
    partial class EFTable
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

        private void InitializeComponent()
        {
            this.label_ef_val = new System.Windows.Forms.Label();
            this.label_si_val = new System.Windows.Forms.Label();
            this.label_ef = new System.Windows.Forms.Label();
            this.label_si = new System.Windows.Forms.Label();
            this.label_area_S_val = new System.Windows.Forms.Label();
            this.label_area_D_val = new System.Windows.Forms.Label();
            this.label_area = new System.Windows.Forms.Label();
            this.label_ci_val = new System.Windows.Forms.Label();
            this.label_ci = new System.Windows.Forms.Label();
            this.label_volume_S_val = new System.Windows.Forms.Label();
            this.label_volume_D_val = new System.Windows.Forms.Label();
            this.label_volume = new System.Windows.Forms.Label();
            this.label_co_val = new System.Windows.Forms.Label();
            this.label_sv_val = new System.Windows.Forms.Label();
            this.label_co = new System.Windows.Forms.Label();
            this.label_sv = new System.Windows.Forms.Label();
            this.label_length_S_val = new System.Windows.Forms.Label();
            this.label_length_D_val = new System.Windows.Forms.Label();
            this.label_end_systolic = new System.Windows.Forms.Label();
            this.label_end_diastolic = new System.Windows.Forms.Label();
            this.label_bpm_val = new System.Windows.Forms.Label();
            this.label_weight_val = new System.Windows.Forms.Label();
            this.label_height_val = new System.Windows.Forms.Label();
            this.pictureBox_input_dialogue = new System.Windows.Forms.PictureBox();
            this.label_bpm = new System.Windows.Forms.Label();
            this.label_weight = new System.Windows.Forms.Label();
            this.label_height = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.panel_gray_height = new System.Windows.Forms.Panel();
            this.panel_gray_weight = new System.Windows.Forms.Panel();
            this.panel_gray_hr = new System.Windows.Forms.Panel();
            this.panel_green_untitle = new System.Windows.Forms.Panel();
            this.panel_green_end_diastolic = new System.Windows.Forms.Panel();
            this.panel_green_end_systolic = new System.Windows.Forms.Panel();
            this.panel_area = new System.Windows.Forms.Panel();
            this.panel_volume = new System.Windows.Forms.Panel();
            this.panel_gray_length_end_diastolic = new System.Windows.Forms.Panel();
            this.panel_gray_area_end_diastolic = new System.Windows.Forms.Panel();
            this.panel_gray_volume_end_diastolic = new System.Windows.Forms.Panel();
            this.panel_gray_length_end_systolic = new System.Windows.Forms.Panel();
            this.panel_gray_area_end_systolic = new System.Windows.Forms.Panel();
            this.panel_gray_volume_end_systolic = new System.Windows.Forms.Panel();
            this.panel_line_sv = new System.Windows.Forms.Panel();
            this.panel_line_si = new System.Windows.Forms.Panel();
            this.panel_line_ci = new System.Windows.Forms.Panel();
            this.panel_line_co = new System.Windows.Forms.Panel();
            this.panel_line_ef = new System.Windows.Forms.Panel();
            this.panel_length = new System.Windows.Forms.Panel();
            this.label_length = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue)).BeginInit();
            this.panel_gray_height.SuspendLayout();
            this.panel_gray_weight.SuspendLayout();
            this.panel_gray_hr.SuspendLayout();
            this.panel_green_end_diastolic.SuspendLayout();
            this.panel_green_end_systolic.SuspendLayout();
            this.panel_area.SuspendLayout();
            this.panel_volume.SuspendLayout();
            this.panel_gray_length_end_diastolic.SuspendLayout();
            this.panel_gray_area_end_diastolic.SuspendLayout();
            this.panel_gray_volume_end_diastolic.SuspendLayout();
            this.panel_gray_length_end_systolic.SuspendLayout();
            this.panel_gray_area_end_systolic.SuspendLayout();
            this.panel_gray_volume_end_systolic.SuspendLayout();
            this.panel_line_sv.SuspendLayout();
            this.panel_line_si.SuspendLayout();
            this.panel_line_ci.SuspendLayout();
            this.panel_line_co.SuspendLayout();
            this.panel_line_ef.SuspendLayout();
            this.panel_length.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_ef_val
            // 
            this.label_ef_val.AutoSize = true;
            this.label_ef_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_ef_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_ef_val.Location = new System.Drawing.Point(14, 15);
            this.label_ef_val.Name = "label_ef_val";
            this.label_ef_val.Size = new System.Drawing.Size(82, 35);
            this.label_ef_val.TabIndex = 9;
            this.label_ef_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_ef_unit;
            // 
            // label_si_val
            // 
            this.label_si_val.AutoSize = true;
            this.label_si_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_si_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_si_val.Location = new System.Drawing.Point(8, 13);
            this.label_si_val.Name = "label_si_val";
            this.label_si_val.Size = new System.Drawing.Size(140, 35);
            this.label_si_val.TabIndex = 8;
            this.label_si_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_si_unit;
            // 
            // label_ef
            // 
            this.label_ef.AutoSize = true;
            this.label_ef.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_ef.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_ef.Location = new System.Drawing.Point(251, 562);
            this.label_ef.Name = "label_ef";
            this.label_ef.Size = new System.Drawing.Size(45, 35);
            this.label_ef.TabIndex = 7;
            this.label_ef.Text = global::Ultrasound.Properties.Resources.cardiac_ef;
            // 
            // label_si
            // 
            this.label_si.AutoSize = true;
            this.label_si.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_si.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_si.Location = new System.Drawing.Point(251, 455);
            this.label_si.Name = "label_si";
            this.label_si.Size = new System.Drawing.Size(39, 35);
            this.label_si.TabIndex = 6;
            this.label_si.Text = global::Ultrasound.Properties.Resources.cardiac_si;
            // 
            // label_area_S_val
            // 
            this.label_area_S_val.AutoSize = true;
            this.label_area_S_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_area_S_val.ForeColor = System.Drawing.Color.Yellow;
            this.label_area_S_val.Location = new System.Drawing.Point(89, 14);
            this.label_area_S_val.Name = "label_area_S_val";
            this.label_area_S_val.Size = new System.Drawing.Size(109, 35);
            this.label_area_S_val.TabIndex = 4;
            this.label_area_S_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_area_unit;
            // 
            // label_area_D_val
            // 
            this.label_area_D_val.AutoSize = true;
            this.label_area_D_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_area_D_val.ForeColor = System.Drawing.Color.FromArgb(132, 252, 93);
            this.label_area_D_val.Location = new System.Drawing.Point(81, 14);
            this.label_area_D_val.Name = "label_area_D_val";
            this.label_area_D_val.Size = new System.Drawing.Size(109, 35);
            this.label_area_D_val.TabIndex = 3;
            this.label_area_D_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_area_unit;
            // 
            // label_area
            // 
            this.label_area.AutoSize = true;
            this.label_area.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_area.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_area.Location = new System.Drawing.Point(34, 13);
            this.label_area.Name = "label_area";
            this.label_area.Size = new System.Drawing.Size(75, 35);
            this.label_area.TabIndex = 2;
            this.label_area.Text = global::Ultrasound.Properties.Resources.cardiac_area;
            // 
            // label_ci_val
            // 
            this.label_ci_val.AutoSize = true;
            this.label_ci_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_ci_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_ci_val.Location = new System.Drawing.Point(4, 13);
            this.label_ci_val.Name = "label_ci_val";
            this.label_ci_val.Size = new System.Drawing.Size(152, 35);
            this.label_ci_val.TabIndex = 8;
            this.label_ci_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_ci_unit;
            // 
            // label_ci
            // 
            this.label_ci.AutoSize = true;
            this.label_ci.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_ci.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_ci.Location = new System.Drawing.Point(495, 455);
            this.label_ci.Name = "label_ci";
            this.label_ci.Size = new System.Drawing.Size(41, 35);
            this.label_ci.TabIndex = 7;
            this.label_ci.Text = global::Ultrasound.Properties.Resources.cardiac_ci;
            // 
            // label_volume_S_val
            // 
            this.label_volume_S_val.AutoSize = true;
            this.label_volume_S_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_volume_S_val.ForeColor = System.Drawing.Color.Yellow;
            this.label_volume_S_val.Location = new System.Drawing.Point(102, 15);
            this.label_volume_S_val.Name = "label_volume_S_val";
            this.label_volume_S_val.Size = new System.Drawing.Size(91, 35);
            this.label_volume_S_val.TabIndex = 5;
            this.label_volume_S_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_volume_unit;
            // 
            // label_volume_D_val
            // 
            this.label_volume_D_val.AutoSize = true;
            this.label_volume_D_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_volume_D_val.ForeColor = System.Drawing.Color.FromArgb(132, 252, 93);
            this.label_volume_D_val.Location = new System.Drawing.Point(82, 15);
            this.label_volume_D_val.Name = "label_volume_D_val";
            this.label_volume_D_val.Size = new System.Drawing.Size(91, 35);
            this.label_volume_D_val.TabIndex = 4;
            this.label_volume_D_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_volume_unit;
            // 
            // label_volume
            // 
            this.label_volume.AutoSize = true;
            this.label_volume.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_volume.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_volume.Location = new System.Drawing.Point(18, 9);
            this.label_volume.Name = "label_volume";
            this.label_volume.Size = new System.Drawing.Size(116, 35);
            this.label_volume.TabIndex = 3;
            this.label_volume.Text = global::Ultrasound.Properties.Resources.cardiac_volume;
            // 
            // label_co_val
            // 
            this.label_co_val.AutoSize = true;
            this.label_co_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_co_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_co_val.Location = new System.Drawing.Point(4, 13);
            this.label_co_val.Name = "label_co_val";
            this.label_co_val.Size = new System.Drawing.Size(127, 35);
            this.label_co_val.TabIndex = 8;
            this.label_co_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_co_unit;
            // 
            // label_sv_val
            // 
            this.label_sv_val.AutoSize = true;
            this.label_sv_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_sv_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_sv_val.Location = new System.Drawing.Point(3, 15);
            this.label_sv_val.Name = "label_sv_val";
            this.label_sv_val.Size = new System.Drawing.Size(91, 35);
            this.label_sv_val.TabIndex = 7;
            this.label_sv_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_volume_unit;
            // 
            // label_co
            // 
            this.label_co.AutoSize = true;
            this.label_co.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_co.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_co.Location = new System.Drawing.Point(6, 562);
            this.label_co.Name = "label_co";
            this.label_co.Size = new System.Drawing.Size(55, 35);
            this.label_co.TabIndex = 6;
            this.label_co.Text = global::Ultrasound.Properties.Resources.cardiac_co;
            // 
            // label_sv
            // 
            this.label_sv.AutoSize = true;
            this.label_sv.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_sv.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_sv.Location = new System.Drawing.Point(6, 455);
            this.label_sv.Name = "label_sv";
            this.label_sv.Size = new System.Drawing.Size(50, 35);
            this.label_sv.TabIndex = 5;
            this.label_sv.Text = global::Ultrasound.Properties.Resources.cardiac_sv;
            // 
            // label_length_S_val
            // 
            this.label_length_S_val.AutoSize = true;
            this.label_length_S_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_length_S_val.ForeColor = System.Drawing.Color.Yellow;
            this.label_length_S_val.Location = new System.Drawing.Point(100, 13);
            this.label_length_S_val.Name = "label_length_S_val";
            this.label_length_S_val.Size = new System.Drawing.Size(98, 35);
            this.label_length_S_val.TabIndex = 4;
            this.label_length_S_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_distance_unit;
            // 
            // label_length_D_val
            // 
            this.label_length_D_val.AutoSize = true;
            this.label_length_D_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_length_D_val.ForeColor = System.Drawing.Color.FromArgb(132, 252, 93);
            this.label_length_D_val.Location = new System.Drawing.Point(82, 13);
            this.label_length_D_val.Name = "label_length_D_val";
            this.label_length_D_val.Size = new System.Drawing.Size(98, 35);
            this.label_length_D_val.TabIndex = 3;
            this.label_length_D_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_distance_unit;
            // 
            // label_end_systolic
            // 
            this.label_end_systolic.AutoSize = true;
            this.label_end_systolic.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_end_systolic.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_end_systolic.Location = new System.Drawing.Point(49, 16);
            this.label_end_systolic.Name = "label_end_systolic";
            this.label_end_systolic.Size = new System.Drawing.Size(170, 35);
            this.label_end_systolic.TabIndex = 3;
            this.label_end_systolic.Text = global::Ultrasound.Properties.Resources.cardiac_es;
            // 
            // label_end_diastolic
            // 
            this.label_end_diastolic.AutoSize = true;
            this.label_end_diastolic.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_end_diastolic.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_end_diastolic.Location = new System.Drawing.Point(48, 16);
            this.label_end_diastolic.Name = "label_end_diastolic";
            this.label_end_diastolic.Size = new System.Drawing.Size(182, 35);
            this.label_end_diastolic.TabIndex = 2;
            this.label_end_diastolic.Text = global::Ultrasound.Properties.Resources.cardiac_ed;
            // 
            // label_bpm_val
            // 
            this.label_bpm_val.AutoSize = true;
            this.label_bpm_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_bpm_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_bpm_val.Location = new System.Drawing.Point(55, 12);
            this.label_bpm_val.Name = "label_bpm_val";
            this.label_bpm_val.Size = new System.Drawing.Size(118, 35);
            this.label_bpm_val.TabIndex = 7;
            this.label_bpm_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_hr_unit;
            // 
            // label_weight_val
            // 
            this.label_weight_val.AutoSize = true;
            this.label_weight_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_weight_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_weight_val.Location = new System.Drawing.Point(59, 12);
            this.label_weight_val.Name = "label_weight_val";
            this.label_weight_val.Size = new System.Drawing.Size(90, 35);
            this.label_weight_val.TabIndex = 6;
            this.label_weight_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_weight_unit;
            // 
            // label_height_val
            // 
            this.label_height_val.AutoSize = true;
            this.label_height_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_height_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_height_val.Location = new System.Drawing.Point(66, 12);
            this.label_height_val.Name = "label_height_val";
            this.label_height_val.Size = new System.Drawing.Size(98, 35);
            this.label_height_val.TabIndex = 5;
            this.label_height_val.Text = "--- " + global::Ultrasound.Properties.Resources.cardiac_height_unit;
            // 
            // pictureBox_input_dialogue
            // 
            this.pictureBox_input_dialogue.BackgroundImage = global::Ultrasound.Properties.Resources.icon_edit;
            this.pictureBox_input_dialogue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_input_dialogue.Location = new System.Drawing.Point(690, 15);
            this.pictureBox_input_dialogue.Name = "pictureBox_input_dialogue";
            this.pictureBox_input_dialogue.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_input_dialogue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_input_dialogue.TabIndex = 3;
            this.pictureBox_input_dialogue.TabStop = false;
            this.pictureBox_input_dialogue.Click += new System.EventHandler(this.pictureBox_input_dialogue_Click);
            // 
            // label_bpm
            // 
            this.label_bpm.AutoSize = true;
            this.label_bpm.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_bpm.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_bpm.Location = new System.Drawing.Point(585, 63);
            this.label_bpm.Name = "label_bpm";
            this.label_bpm.Size = new System.Drawing.Size(54, 35);
            this.label_bpm.TabIndex = 2;
            this.label_bpm.Text = global::Ultrasound.Properties.Resources.cardiac_hr;
            // 
            // label_weight
            // 
            this.label_weight.AutoSize = true;
            this.label_weight.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_weight.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_weight.Location = new System.Drawing.Point(314, 63);
            this.label_weight.Name = "label_weight";
            this.label_weight.Size = new System.Drawing.Size(109, 35);
            this.label_weight.TabIndex = 1;
            this.label_weight.Text = global::Ultrasound.Properties.Resources.cardiac_weight;
            // 
            // label_height
            // 
            this.label_height.AutoSize = true;
            this.label_height.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_height.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_height.Location = new System.Drawing.Point(78, 63);
            this.label_height.Name = "label_height";
            this.label_height.Size = new System.Drawing.Size(102, 35);
            this.label_height.TabIndex = 0;
            this.label_height.Text = global::Ultrasound.Properties.Resources.cardiac_height;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(179, 20);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(366, 35);
            this.label_title.TabIndex = 10;
            this.label_title.Text = global::Ultrasound.Properties.Resources.ef_measure_summary;
            // 
            // panel_gray_height
            // 
            this.panel_gray_height.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_height.Controls.Add(this.label_height_val);
            this.panel_gray_height.Location = new System.Drawing.Point(12, 108);
            this.panel_gray_height.Name = "panel_gray_height";
            this.panel_gray_height.Size = new System.Drawing.Size(239, 61);
            this.panel_gray_height.TabIndex = 11;
            this.panel_gray_height.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_gray_height_Paint);
            // 
            // panel_gray_weight
            // 
            this.panel_gray_weight.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_weight.Controls.Add(this.label_weight_val);
            this.panel_gray_weight.Location = new System.Drawing.Point(257, 108);
            this.panel_gray_weight.Name = "panel_gray_weight";
            this.panel_gray_weight.Size = new System.Drawing.Size(228, 61);
            this.panel_gray_weight.TabIndex = 12;
            this.panel_gray_weight.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_gray_weight_Paint);
            // 
            // panel_gray_hr
            // 
            this.panel_gray_hr.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_hr.Controls.Add(this.label_bpm_val);
            this.panel_gray_hr.Location = new System.Drawing.Point(491, 108);
            this.panel_gray_hr.Name = "panel_gray_hr";
            this.panel_gray_hr.Size = new System.Drawing.Size(239, 61);
            this.panel_gray_hr.TabIndex = 13;
            this.panel_gray_hr.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_gray_hr_Paint);
            // 
            // panel_green_untitle
            // 
            this.panel_green_untitle.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            this.panel_green_untitle.Location = new System.Drawing.Point(9, 179);
            this.panel_green_untitle.Name = "panel_green_untitle";
            this.panel_green_untitle.Size = new System.Drawing.Size(150, 61);
            this.panel_green_untitle.TabIndex = 15;
            // 
            // panel_green_end_diastolic
            // 
            this.panel_green_end_diastolic.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            this.panel_green_end_diastolic.Controls.Add(this.label_end_diastolic);
            this.panel_green_end_diastolic.Location = new System.Drawing.Point(169, 179);
            this.panel_green_end_diastolic.Name = "panel_green_end_diastolic";
            this.panel_green_end_diastolic.Size = new System.Drawing.Size(270, 61);
            this.panel_green_end_diastolic.TabIndex = 16;
            // 
            // panel_green_end_systolic
            // 
            this.panel_green_end_systolic.BackColor = System.Drawing.Color.FromArgb(33, 54, 49);
            this.panel_green_end_systolic.Controls.Add(this.label_end_systolic);
            this.panel_green_end_systolic.Location = new System.Drawing.Point(446, 179);
            this.panel_green_end_systolic.Name = "panel_green_end_systolic";
            this.panel_green_end_systolic.Size = new System.Drawing.Size(284, 61);
            this.panel_green_end_systolic.TabIndex = 17;
            // 
            // panel_area
            // 
            this.panel_area.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_area.Controls.Add(this.label_area);
            this.panel_area.Location = new System.Drawing.Point(9, 313);
            this.panel_area.Name = "panel_area";
            this.panel_area.Size = new System.Drawing.Size(150, 61);
            this.panel_area.TabIndex = 19;
            // 
            // panel_volume
            // 
            this.panel_volume.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_volume.Controls.Add(this.label_volume);
            this.panel_volume.Location = new System.Drawing.Point(9, 380);
            this.panel_volume.Name = "panel_volume";
            this.panel_volume.Size = new System.Drawing.Size(150, 61);
            this.panel_volume.TabIndex = 20;
            // 
            // panel_gray_length_end_diastolic
            // 
            this.panel_gray_length_end_diastolic.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_length_end_diastolic.Controls.Add(this.label_length_D_val);
            this.panel_gray_length_end_diastolic.Location = new System.Drawing.Point(169, 246);
            this.panel_gray_length_end_diastolic.Name = "panel_gray_length_end_diastolic";
            this.panel_gray_length_end_diastolic.Size = new System.Drawing.Size(269, 61);
            this.panel_gray_length_end_diastolic.TabIndex = 19;
            // 
            // panel_gray_area_end_diastolic
            // 
            this.panel_gray_area_end_diastolic.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_area_end_diastolic.Controls.Add(this.label_area_D_val);
            this.panel_gray_area_end_diastolic.Location = new System.Drawing.Point(170, 313);
            this.panel_gray_area_end_diastolic.Name = "panel_gray_area_end_diastolic";
            this.panel_gray_area_end_diastolic.Size = new System.Drawing.Size(269, 61);
            this.panel_gray_area_end_diastolic.TabIndex = 20;
            // 
            // panel_gray_volume_end_diastolic
            // 
            this.panel_gray_volume_end_diastolic.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_volume_end_diastolic.Controls.Add(this.label_volume_D_val);
            this.panel_gray_volume_end_diastolic.Location = new System.Drawing.Point(169, 380);
            this.panel_gray_volume_end_diastolic.Name = "panel_gray_volume_end_diastolic";
            this.panel_gray_volume_end_diastolic.Size = new System.Drawing.Size(269, 61);
            this.panel_gray_volume_end_diastolic.TabIndex = 21;
            // 
            // panel_gray_length_end_systolic
            // 
            this.panel_gray_length_end_systolic.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_length_end_systolic.Controls.Add(this.label_length_S_val);
            this.panel_gray_length_end_systolic.Location = new System.Drawing.Point(446, 246);
            this.panel_gray_length_end_systolic.Name = "panel_gray_length_end_systolic";
            this.panel_gray_length_end_systolic.Size = new System.Drawing.Size(284, 61);
            this.panel_gray_length_end_systolic.TabIndex = 20;
            // 
            // panel_gray_area_end_systolic
            // 
            this.panel_gray_area_end_systolic.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_area_end_systolic.Controls.Add(this.label_area_S_val);
            this.panel_gray_area_end_systolic.Location = new System.Drawing.Point(446, 313);
            this.panel_gray_area_end_systolic.Name = "panel_gray_area_end_systolic";
            this.panel_gray_area_end_systolic.Size = new System.Drawing.Size(284, 61);
            this.panel_gray_area_end_systolic.TabIndex = 21;
            // 
            // panel_gray_volume_end_systolic
            // 
            this.panel_gray_volume_end_systolic.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_gray_volume_end_systolic.Controls.Add(this.label_volume_S_val);
            this.panel_gray_volume_end_systolic.Location = new System.Drawing.Point(446, 380);
            this.panel_gray_volume_end_systolic.Name = "panel_gray_volume_end_systolic";
            this.panel_gray_volume_end_systolic.Size = new System.Drawing.Size(284, 61);
            this.panel_gray_volume_end_systolic.TabIndex = 22;
            // 
            // panel_line_sv
            // 
            this.panel_line_sv.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel_line_sv.Controls.Add(this.label_sv_val);
            this.panel_line_sv.Location = new System.Drawing.Point(6, 487);
            this.panel_line_sv.Name = "panel_line_sv";
            this.panel_line_sv.Size = new System.Drawing.Size(239, 61);
            this.panel_line_sv.TabIndex = 12;
            this.panel_line_sv.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_line_sv_Paint);
            // 
            // panel_line_si
            // 
            this.panel_line_si.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel_line_si.Controls.Add(this.label_si_val);
            this.panel_line_si.Location = new System.Drawing.Point(251, 487);
            this.panel_line_si.Name = "panel_line_si";
            this.panel_line_si.Size = new System.Drawing.Size(239, 61);
            this.panel_line_si.TabIndex = 13;
            this.panel_line_si.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_line_si_Paint);
            // 
            // panel_line_ci
            // 
            this.panel_line_ci.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel_line_ci.Controls.Add(this.label_ci_val);
            this.panel_line_ci.Location = new System.Drawing.Point(496, 487);
            this.panel_line_ci.Name = "panel_line_ci";
            this.panel_line_ci.Size = new System.Drawing.Size(239, 61);
            this.panel_line_ci.TabIndex = 14;
            this.panel_line_ci.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_line_ci_Paint);
            // 
            // panel_line_co
            // 
            this.panel_line_co.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel_line_co.Controls.Add(this.label_co_val);
            this.panel_line_co.Location = new System.Drawing.Point(3, 592);
            this.panel_line_co.Name = "panel_line_co";
            this.panel_line_co.Size = new System.Drawing.Size(239, 61);
            this.panel_line_co.TabIndex = 15;
            this.panel_line_co.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_line_co_Paint);
            // 
            // panel_line_ef
            // 
            this.panel_line_ef.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel_line_ef.Controls.Add(this.label_ef_val);
            this.panel_line_ef.Location = new System.Drawing.Point(251, 592);
            this.panel_line_ef.Name = "panel_line_ef";
            this.panel_line_ef.Size = new System.Drawing.Size(239, 61);
            this.panel_line_ef.TabIndex = 15;
            this.panel_line_ef.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_line_ef_Paint);
            // 
            // panel_length
            // 
            this.panel_length.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panel_length.Controls.Add(this.label_length);
            this.panel_length.Location = new System.Drawing.Point(9, 246);
            this.panel_length.Name = "panel_length";
            this.panel_length.Size = new System.Drawing.Size(150, 61);
            this.panel_length.TabIndex = 20;
            // 
            // label_length
            // 
            this.label_length.AutoSize = true;
            this.label_length.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_length.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_length.Location = new System.Drawing.Point(19, 12);
            this.label_length.Name = "label_length";
            this.label_length.Size = new System.Drawing.Size(105, 35);
            this.label_length.TabIndex = 3;
            this.label_length.Text = global::Ultrasound.Properties.Resources.cardiac_length;
            // 
            // EFTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.panel_length);
            this.Controls.Add(this.panel_line_ef);
            this.Controls.Add(this.panel_line_co);
            this.Controls.Add(this.panel_line_ci);
            this.Controls.Add(this.panel_line_si);
            this.Controls.Add(this.panel_line_sv);
            this.Controls.Add(this.panel_gray_volume_end_systolic);
            this.Controls.Add(this.panel_gray_area_end_systolic);
            this.Controls.Add(this.panel_gray_length_end_systolic);
            this.Controls.Add(this.panel_gray_volume_end_diastolic);
            this.Controls.Add(this.panel_gray_area_end_diastolic);
            this.Controls.Add(this.panel_gray_length_end_diastolic);
            this.Controls.Add(this.panel_volume);
            this.Controls.Add(this.panel_area);
            this.Controls.Add(this.panel_green_end_systolic);
            this.Controls.Add(this.panel_green_end_diastolic);
            this.Controls.Add(this.panel_green_untitle);
            this.Controls.Add(this.panel_gray_hr);
            this.Controls.Add(this.panel_gray_weight);
            this.Controls.Add(this.panel_gray_height);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.label_height);
            this.Controls.Add(this.label_weight);
            this.Controls.Add(this.label_bpm);
            this.Controls.Add(this.pictureBox_input_dialogue);
            this.Controls.Add(this.label_sv);
            this.Controls.Add(this.label_co);
            this.Controls.Add(this.label_si);
            this.Controls.Add(this.label_ef);
            this.Controls.Add(this.label_ci);
            this.Name = "EFTable";
            this.Size = new System.Drawing.Size(742, 660);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue)).EndInit();
            this.panel_gray_height.ResumeLayout(false);
            this.panel_gray_height.PerformLayout();
            this.panel_gray_weight.ResumeLayout(false);
            this.panel_gray_weight.PerformLayout();
            this.panel_gray_hr.ResumeLayout(false);
            this.panel_gray_hr.PerformLayout();
            this.panel_green_end_diastolic.ResumeLayout(false);
            this.panel_green_end_diastolic.PerformLayout();
            this.panel_green_end_systolic.ResumeLayout(false);
            this.panel_green_end_systolic.PerformLayout();
            this.panel_area.ResumeLayout(false);
            this.panel_area.PerformLayout();
            this.panel_volume.ResumeLayout(false);
            this.panel_volume.PerformLayout();
            this.panel_gray_length_end_diastolic.ResumeLayout(false);
            this.panel_gray_length_end_diastolic.PerformLayout();
            this.panel_gray_area_end_diastolic.ResumeLayout(false);
            this.panel_gray_area_end_diastolic.PerformLayout();
            this.panel_gray_volume_end_diastolic.ResumeLayout(false);
            this.panel_gray_volume_end_diastolic.PerformLayout();
            this.panel_gray_length_end_systolic.ResumeLayout(false);
            this.panel_gray_length_end_systolic.PerformLayout();
            this.panel_gray_area_end_systolic.ResumeLayout(false);
            this.panel_gray_area_end_systolic.PerformLayout();
            this.panel_gray_volume_end_systolic.ResumeLayout(false);
            this.panel_gray_volume_end_systolic.PerformLayout();
            this.panel_line_sv.ResumeLayout(false);
            this.panel_line_sv.PerformLayout();
            this.panel_line_si.ResumeLayout(false);
            this.panel_line_si.PerformLayout();
            this.panel_line_ci.ResumeLayout(false);
            this.panel_line_ci.PerformLayout();
            this.panel_line_co.ResumeLayout(false);
            this.panel_line_co.PerformLayout();
            this.panel_line_ef.ResumeLayout(false);
            this.panel_line_ef.PerformLayout();
            this.panel_length.ResumeLayout(false);
            this.panel_length.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_bpm;
        private System.Windows.Forms.Label label_weight;
        private System.Windows.Forms.Label label_height;
        private System.Windows.Forms.PictureBox pictureBox_input_dialogue;
        private System.Windows.Forms.Label label_area;
        private System.Windows.Forms.Label label_volume;
        private System.Windows.Forms.Label label_end_systolic;
        private System.Windows.Forms.Label label_end_diastolic;
        public System.Windows.Forms.Label label_area_S_val;
        public System.Windows.Forms.Label label_area_D_val;
        public System.Windows.Forms.Label label_volume_S_val;
        public System.Windows.Forms.Label label_volume_D_val;
        public System.Windows.Forms.Label label_length_S_val;
        public System.Windows.Forms.Label label_length_D_val;
        private System.Windows.Forms.Label label_ef;
        private System.Windows.Forms.Label label_si;
        private System.Windows.Forms.Label label_ci;
        private System.Windows.Forms.Label label_co;
        private System.Windows.Forms.Label label_sv;
        public System.Windows.Forms.Label label_height_val;
        public System.Windows.Forms.Label label_bpm_val;
        public System.Windows.Forms.Label label_weight_val;
        public System.Windows.Forms.Label label_ef_val;
        public System.Windows.Forms.Label label_si_val;
        public System.Windows.Forms.Label label_ci_val;
        public System.Windows.Forms.Label label_co_val;
        public System.Windows.Forms.Label label_sv_val;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Panel panel_gray_height;
        private System.Windows.Forms.Panel panel_gray_weight;
        private System.Windows.Forms.Panel panel_gray_hr;
        private System.Windows.Forms.Panel panel_green_untitle;
        private System.Windows.Forms.Panel panel_green_end_diastolic;
        private System.Windows.Forms.Panel panel_green_end_systolic;
        private System.Windows.Forms.Panel panel_area;
        private System.Windows.Forms.Panel panel_volume;
        private System.Windows.Forms.Panel panel_gray_length_end_diastolic;
        private System.Windows.Forms.Panel panel_gray_area_end_diastolic;
        private System.Windows.Forms.Panel panel_gray_volume_end_diastolic;
        private System.Windows.Forms.Panel panel_gray_length_end_systolic;
        private System.Windows.Forms.Panel panel_gray_area_end_systolic;
        private System.Windows.Forms.Panel panel_gray_volume_end_systolic;
        private System.Windows.Forms.Panel panel_line_sv;
        private System.Windows.Forms.Panel panel_line_si;
        private System.Windows.Forms.Panel panel_line_ci;
        private System.Windows.Forms.Panel panel_line_co;
        private System.Windows.Forms.Panel panel_line_ef;
        private System.Windows.Forms.Panel panel_length;
        private System.Windows.Forms.Label label_length;
    }
}
