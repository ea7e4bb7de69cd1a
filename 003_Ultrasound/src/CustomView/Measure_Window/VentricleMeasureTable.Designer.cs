namespace Ultrasound.CustomView.Measure_Window
{
    partial class VentricleMeasureTable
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
            this.label_title = new System.Windows.Forms.Label();
            this.label_LVIDd = new System.Windows.Forms.Label();
            this.label_IVSs = new System.Windows.Forms.Label();
            this.label_EDV = new System.Windows.Forms.Label();
            this.label_ESV = new System.Windows.Forms.Label();
            this.label_EDV_Index = new System.Windows.Forms.Label();
            this.label_ESV_Index = new System.Windows.Forms.Label();
            this.label_SV = new System.Windows.Forms.Label();
            this.label_CO = new System.Windows.Forms.Label();
            this.label_EF = new System.Windows.Forms.Label();
            this.label_FS = new System.Windows.Forms.Label();
            this.label_Height = new System.Windows.Forms.Label();
            this.label_Weight = new System.Windows.Forms.Label();
            this.label_HR = new System.Windows.Forms.Label();
            this.pictureBox_arrow = new System.Windows.Forms.PictureBox();
            this.pictureBox_input_dialogue_3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_input_dialogue_2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_input_dialogue_1 = new System.Windows.Forms.PictureBox();
            this.label_IVSd = new System.Windows.Forms.Label();
            this.label_LVPWd = new System.Windows.Forms.Label();
            this.label_LVIDs = new System.Windows.Forms.Label();
            this.label_LVPWs = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_arrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue_1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(293, 22);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(233, 32);
            this.label_title.TabIndex = 1;
            this.label_title.Text = global::Ultrasound.Properties.Resources.m_ventricle_measure;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_LVIDd
            // 
            this.label_LVIDd.AutoSize = true;
            this.label_LVIDd.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_LVIDd.ForeColor = System.Drawing.Color.Lime;
            this.label_LVIDd.Location = new System.Drawing.Point(123, 127);
            this.label_LVIDd.Name = "label_LVIDd";
            this.label_LVIDd.Size = new System.Drawing.Size(99, 32);
            this.label_LVIDd.TabIndex = 2;
            this.label_LVIDd.Text = global::Ultrasound.Properties.Resources.ventricle_lvidd + " ";
            // 
            // label_IVSs
            // 
            this.label_IVSs.AutoSize = true;
            this.label_IVSs.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_IVSs.ForeColor = System.Drawing.Color.Yellow;
            this.label_IVSs.Location = new System.Drawing.Point(123, 231);
            this.label_IVSs.Name = "label_IVSs";
            this.label_IVSs.Size = new System.Drawing.Size(78, 32);
            this.label_IVSs.TabIndex = 4;
            this.label_IVSs.Text = global::Ultrasound.Properties.Resources.ventricle_ivss + " ";
            // 
            // label_EDV
            // 
            this.label_EDV.AutoSize = true;
            this.label_EDV.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_EDV.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_EDV.Location = new System.Drawing.Point(123, 381);
            this.label_EDV.Name = "label_EDV";
            this.label_EDV.Size = new System.Drawing.Size(76, 32);
            this.label_EDV.TabIndex = 6;
            this.label_EDV.Text = global::Ultrasound.Properties.Resources.ventricle_edv + " ";
            // 
            // label_ESV
            // 
            this.label_ESV.AutoSize = true;
            this.label_ESV.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_ESV.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_ESV.Location = new System.Drawing.Point(123, 432);
            this.label_ESV.Name = "label_ESV";
            this.label_ESV.Size = new System.Drawing.Size(72, 32);
            this.label_ESV.TabIndex = 7;
            this.label_ESV.Text = global::Ultrasound.Properties.Resources.ventricle_esv + " ";
            // 
            // label_EDV_Index
            // 
            this.label_EDV_Index.AutoSize = true;
            this.label_EDV_Index.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_EDV_Index.ForeColor = System.Drawing.Color.DarkOrange;
            this.label_EDV_Index.Location = new System.Drawing.Point(123, 482);
            this.label_EDV_Index.Name = "label_EDV_Index";
            this.label_EDV_Index.Size = new System.Drawing.Size(236, 32);
            this.label_EDV_Index.TabIndex = 8;
            this.label_EDV_Index.Text = global::Ultrasound.Properties.Resources.ventricle_edv_index + " Infinity";
            // 
            // label_ESV_Index
            // 
            this.label_ESV_Index.AutoSize = true;
            this.label_ESV_Index.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_ESV_Index.ForeColor = System.Drawing.Color.DarkOrange;
            this.label_ESV_Index.Location = new System.Drawing.Point(123, 531);
            this.label_ESV_Index.Name = "label_ESV_Index";
            this.label_ESV_Index.Size = new System.Drawing.Size(232, 32);
            this.label_ESV_Index.TabIndex = 9;
            this.label_ESV_Index.Text = global::Ultrasound.Properties.Resources.ventricle_esv_index + " Infinity";
            // 
            // label_SV
            // 
            this.label_SV.AutoSize = true;
            this.label_SV.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_SV.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_SV.Location = new System.Drawing.Point(480, 244);
            this.label_SV.Name = "label_SV";
            this.label_SV.Size = new System.Drawing.Size(146, 32);
            this.label_SV.TabIndex = 10;
            this.label_SV.Text = global::Ultrasound.Properties.Resources.ventricle_sv + " 0.00 " + global::Ultrasound.Properties.Resources.ventricle_capacity_unit;
            // 
            // label_CO
            // 
            this.label_CO.AutoSize = true;
            this.label_CO.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_CO.ForeColor = System.Drawing.Color.DarkOrange;
            this.label_CO.Location = new System.Drawing.Point(452, 287);
            this.label_CO.Name = "label_CO";
            this.label_CO.Size = new System.Drawing.Size(185, 32);
            this.label_CO.TabIndex = 11;
            this.label_CO.Text = global::Ultrasound.Properties.Resources.ventricle_co + " 0.00 " + global::Ultrasound.Properties.Resources.ventricle_co_unit;
            // 
            // label_EF
            // 
            this.label_EF.AutoSize = true;
            this.label_EF.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_EF.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_EF.Location = new System.Drawing.Point(484, 338);
            this.label_EF.Name = "label_EF";
            this.label_EF.Size = new System.Drawing.Size(138, 32);
            this.label_EF.TabIndex = 12;
            this.label_EF.Text = global::Ultrasound.Properties.Resources.ventricle_ef + " NaN %";
            // 
            // label_FS
            // 
            this.label_FS.AutoSize = true;
            this.label_FS.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_FS.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_FS.Location = new System.Drawing.Point(483, 378);
            this.label_FS.Name = "label_FS";
            this.label_FS.Size = new System.Drawing.Size(139, 32);
            this.label_FS.TabIndex = 13;
            this.label_FS.Text = global::Ultrasound.Properties.Resources.ventricle_fs + " NaN %";
            // 
            // label_Height
            // 
            this.label_Height.AutoSize = true;
            this.label_Height.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_Height.ForeColor = System.Drawing.Color.Lime;
            this.label_Height.Location = new System.Drawing.Point(489, 74);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(109, 32);
            this.label_Height.TabIndex = 14;
            this.label_Height.Text = global::Ultrasound.Properties.Resources.ventricle_height + " ";
            this.label_Height.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label_Weight
            // 
            this.label_Weight.AutoSize = true;
            this.label_Weight.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_Weight.ForeColor = System.Drawing.Color.Lime;
            this.label_Weight.Location = new System.Drawing.Point(489, 126);
            this.label_Weight.Name = "label_Weight";
            this.label_Weight.Size = new System.Drawing.Size(115, 32);
            this.label_Weight.TabIndex = 15;
            this.label_Weight.Text = global::Ultrasound.Properties.Resources.ventricle_height + " ";
            this.label_Weight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label_HR
            // 
            this.label_HR.AutoSize = true;
            this.label_HR.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_HR.ForeColor = System.Drawing.Color.Lime;
            this.label_HR.Location = new System.Drawing.Point(535, 182);
            this.label_HR.Name = "label_HR";
            this.label_HR.Size = new System.Drawing.Size(63, 32);
            this.label_HR.TabIndex = 16;
            this.label_HR.Text = global::Ultrasound.Properties.Resources.ventricle_hr + " ";
            this.label_HR.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox_arrow
            // 
            this.pictureBox_arrow.BackgroundImage = global::Ultrasound.Properties.Resources.icon_arrowR;
            this.pictureBox_arrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_arrow.Location = new System.Drawing.Point(35, 244);
            this.pictureBox_arrow.Name = "pictureBox_arrow";
            this.pictureBox_arrow.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_arrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_arrow.TabIndex = 20;
            this.pictureBox_arrow.TabStop = false;
            this.pictureBox_arrow.Click += new System.EventHandler(this.pictureBox_arrow_Click);
            // 
            // pictureBox_input_dialogue_3
            // 
            this.pictureBox_input_dialogue_3.BackgroundImage = global::Ultrasound.Properties.Resources.icon_edit;
            this.pictureBox_input_dialogue_3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_input_dialogue_3.Location = new System.Drawing.Point(649, 182);
            this.pictureBox_input_dialogue_3.Name = "pictureBox_input_dialogue_3";
            this.pictureBox_input_dialogue_3.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_input_dialogue_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_input_dialogue_3.TabIndex = 19;
            this.pictureBox_input_dialogue_3.TabStop = false;
            this.pictureBox_input_dialogue_3.Click += new System.EventHandler(this.pictureBox_input_dialogue_3_Click);
            // 
            // pictureBox_input_dialogue_2
            // 
            this.pictureBox_input_dialogue_2.BackgroundImage = global::Ultrasound.Properties.Resources.icon_edit;
            this.pictureBox_input_dialogue_2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_input_dialogue_2.Location = new System.Drawing.Point(649, 126);
            this.pictureBox_input_dialogue_2.Name = "pictureBox_input_dialogue_2";
            this.pictureBox_input_dialogue_2.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_input_dialogue_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_input_dialogue_2.TabIndex = 18;
            this.pictureBox_input_dialogue_2.TabStop = false;
            this.pictureBox_input_dialogue_2.Click += new System.EventHandler(this.pictureBox_input_dialogue_2_Click);
            // 
            // pictureBox_input_dialogue_1
            // 
            this.pictureBox_input_dialogue_1.BackgroundImage = global::Ultrasound.Properties.Resources.icon_edit;
            this.pictureBox_input_dialogue_1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_input_dialogue_1.Location = new System.Drawing.Point(649, 74);
            this.pictureBox_input_dialogue_1.Name = "pictureBox_input_dialogue_1";
            this.pictureBox_input_dialogue_1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_input_dialogue_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_input_dialogue_1.TabIndex = 17;
            this.pictureBox_input_dialogue_1.TabStop = false;
            this.pictureBox_input_dialogue_1.Click += new System.EventHandler(this.pictureBox_input_dialogue_1_Click);
            // 
            // label_IVSd
            // 
            this.label_IVSd.AutoSize = true;
            this.label_IVSd.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_IVSd.ForeColor = System.Drawing.Color.Lime;
            this.label_IVSd.Location = new System.Drawing.Point(123, 74);
            this.label_IVSd.Name = "label_IVSd";
            this.label_IVSd.Size = new System.Drawing.Size(82, 32);
            this.label_IVSd.TabIndex = 21;
            this.label_IVSd.Text = global::Ultrasound.Properties.Resources.ventricle_ivsd + " ";
            // 
            // label_LVPWd
            // 
            this.label_LVPWd.AutoSize = true;
            this.label_LVPWd.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_LVPWd.ForeColor = System.Drawing.Color.Lime;
            this.label_LVPWd.Location = new System.Drawing.Point(123, 182);
            this.label_LVPWd.Name = "label_LVPWd";
            this.label_LVPWd.Size = new System.Drawing.Size(114, 32);
            this.label_LVPWd.TabIndex = 22;
            this.label_LVPWd.Text = global::Ultrasound.Properties.Resources.ventricle_lvpwd + " ";
            // 
            // label_LVIDs
            // 
            this.label_LVIDs.AutoSize = true;
            this.label_LVIDs.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_LVIDs.ForeColor = System.Drawing.Color.Yellow;
            this.label_LVIDs.Location = new System.Drawing.Point(123, 287);
            this.label_LVIDs.Name = "label_LVIDs";
            this.label_LVIDs.Size = new System.Drawing.Size(95, 32);
            this.label_LVIDs.TabIndex = 23;
            this.label_LVIDs.Text = global::Ultrasound.Properties.Resources.ventricle_lvids + " ";
            // 
            // label_LVPWs
            // 
            this.label_LVPWs.AutoSize = true;
            this.label_LVPWs.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_LVPWs.ForeColor = System.Drawing.Color.Yellow;
            this.label_LVPWs.Location = new System.Drawing.Point(123, 338);
            this.label_LVPWs.Name = "label_LVPWs";
            this.label_LVPWs.Size = new System.Drawing.Size(110, 32);
            this.label_LVPWs.TabIndex = 24;
            this.label_LVPWs.Text = global::Ultrasound.Properties.Resources.ventricle_lvpws + " ";
            // 
            // VentricleMeasureTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.Controls.Add(this.label_LVPWs);
            this.Controls.Add(this.label_LVIDs);
            this.Controls.Add(this.label_LVPWd);
            this.Controls.Add(this.label_IVSd);
            this.Controls.Add(this.pictureBox_arrow);
            this.Controls.Add(this.pictureBox_input_dialogue_3);
            this.Controls.Add(this.pictureBox_input_dialogue_2);
            this.Controls.Add(this.pictureBox_input_dialogue_1);
            this.Controls.Add(this.label_HR);
            this.Controls.Add(this.label_Weight);
            this.Controls.Add(this.label_Height);
            this.Controls.Add(this.label_FS);
            this.Controls.Add(this.label_EF);
            this.Controls.Add(this.label_CO);
            this.Controls.Add(this.label_SV);
            this.Controls.Add(this.label_ESV_Index);
            this.Controls.Add(this.label_EDV_Index);
            this.Controls.Add(this.label_ESV);
            this.Controls.Add(this.label_EDV);
            this.Controls.Add(this.label_IVSs);
            this.Controls.Add(this.label_LVIDd);
            this.Controls.Add(this.label_title);
            this.Name = "VentricleMeasureTable";
            this.Size = new System.Drawing.Size(714, 576);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_arrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_input_dialogue_1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_LVIDd;
        public System.Windows.Forms.Label label_IVSs;
        public System.Windows.Forms.Label label_EDV;
        public System.Windows.Forms.Label label_ESV;
        public System.Windows.Forms.Label label_EDV_Index;
        public System.Windows.Forms.Label label_ESV_Index;
        public System.Windows.Forms.Label label_SV;
        public System.Windows.Forms.Label label_CO;
        public System.Windows.Forms.Label label_EF;
        public System.Windows.Forms.Label label_FS;
        public System.Windows.Forms.Label label_Height;
        public System.Windows.Forms.Label label_Weight;
        public System.Windows.Forms.Label label_HR;
        private System.Windows.Forms.PictureBox pictureBox_input_dialogue_1;
        private System.Windows.Forms.PictureBox pictureBox_input_dialogue_2;
        private System.Windows.Forms.PictureBox pictureBox_input_dialogue_3;
        public System.Windows.Forms.PictureBox pictureBox_arrow;
        public System.Windows.Forms.Label label_IVSd;
        public System.Windows.Forms.Label label_LVPWd;
        public System.Windows.Forms.Label label_LVIDs;
        public System.Windows.Forms.Label label_LVPWs;
    }
}
