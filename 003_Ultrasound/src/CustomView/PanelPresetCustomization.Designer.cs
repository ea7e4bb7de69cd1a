namespace Ultrasound.CustomView
{
    partial class PanelPreset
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
            this.panel_BP = new System.Windows.Forms.Panel();
            this.panel_add_preset = new System.Windows.Forms.Panel();
            this.button_add_preset_cancel = new System.Windows.Forms.Button();
            this.button_add_preset_ok = new System.Windows.Forms.Button();
            this.textBox_enter_name = new System.Windows.Forms.TextBox();
            this.label_enter_name = new System.Windows.Forms.Label();
            this.pictureBox_cancel = new System.Windows.Forms.PictureBox();
            this.panel_Preset_Options = new System.Windows.Forms.Panel();
            this.label_PresetName = new System.Windows.Forms.Label();
            this.textBox_Preset_Options_title = new System.Windows.Forms.TextBox();
            this.button_Preset_Options_delete_preset = new System.Windows.Forms.Button();
            this.button_Preset_Options_set_default = new System.Windows.Forms.Button();
            this.button_Preset_Options_cancel = new System.Windows.Forms.Button();
            this.panel_add_preset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cancel)).BeginInit();
            this.panel_Preset_Options.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_BP
            // 
            this.panel_BP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_BP.AutoScroll = true;
            this.panel_BP.BackColor = System.Drawing.Color.Transparent;
            this.panel_BP.Location = new System.Drawing.Point(1, 5);
            this.panel_BP.Margin = new System.Windows.Forms.Padding(4);
            this.panel_BP.Name = "panel_BP";
            this.panel_BP.Size = new System.Drawing.Size(531, 523);
            this.panel_BP.TabIndex = 0;
            // 
            // panel_add_preset
            // 
            this.panel_add_preset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_add_preset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.panel_add_preset.Controls.Add(this.button_add_preset_cancel);
            this.panel_add_preset.Controls.Add(this.button_add_preset_ok);
            this.panel_add_preset.Controls.Add(this.textBox_enter_name);
            this.panel_add_preset.Controls.Add(this.label_enter_name);
            this.panel_add_preset.Location = new System.Drawing.Point(38, 37);
            this.panel_add_preset.Name = "panel_add_preset";
            this.panel_add_preset.Size = new System.Drawing.Size(450, 175);
            this.panel_add_preset.TabIndex = 0;
            this.panel_add_preset.Visible = false;
            // 
            // button_add_preset_cancel
            // 
            this.button_add_preset_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_add_preset_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.button_add_preset_cancel.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_add_preset_cancel.ForeColor = System.Drawing.Color.White;
            this.button_add_preset_cancel.Location = new System.Drawing.Point(210, 123);
            this.button_add_preset_cancel.Name = "button_add_preset_cancel";
            this.button_add_preset_cancel.Size = new System.Drawing.Size(100, 40);
            this.button_add_preset_cancel.TabIndex = 3;
            this.button_add_preset_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_add_preset_cancel.UseVisualStyleBackColor = false;
            this.button_add_preset_cancel.Click += new System.EventHandler(this.button_add_preset_cancel_Click);
            // 
            // button_add_preset_ok
            // 
            this.button_add_preset_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_add_preset_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.button_add_preset_ok.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_add_preset_ok.ForeColor = System.Drawing.Color.White;
            this.button_add_preset_ok.Location = new System.Drawing.Point(326, 123);
            this.button_add_preset_ok.Name = "button_add_preset_ok";
            this.button_add_preset_ok.Size = new System.Drawing.Size(100, 40);
            this.button_add_preset_ok.TabIndex = 2;
            this.button_add_preset_ok.Text = global::Ultrasound.Properties.Resources.alert_ok;
            this.button_add_preset_ok.UseVisualStyleBackColor = false;
            this.button_add_preset_ok.Click += new System.EventHandler(this.button_add_preset_ok_Click);
            // 
            // textBox_enter_name
            // 
            this.textBox_enter_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_enter_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.textBox_enter_name.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_enter_name.ForeColor = System.Drawing.Color.White;
            this.textBox_enter_name.Location = new System.Drawing.Point(19, 61);
            this.textBox_enter_name.Name = "textBox_enter_name";
            this.textBox_enter_name.Size = new System.Drawing.Size(407, 43);
            this.textBox_enter_name.TabIndex = 1;
            // 
            // label_enter_name
            // 
            this.label_enter_name.AutoSize = true;
            this.label_enter_name.BackColor = System.Drawing.Color.Transparent;
            this.label_enter_name.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_enter_name.ForeColor = System.Drawing.Color.White;
            this.label_enter_name.Location = new System.Drawing.Point(14, 15);
            this.label_enter_name.Name = "label_enter_name";
            this.label_enter_name.Size = new System.Drawing.Size(125, 25);
            this.label_enter_name.TabIndex = 0;
            this.label_enter_name.Text = global::Ultrasound.Properties.Resources.input_peset_name;
            // 
            // pictureBox_cancel
            // 
            this.pictureBox_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_cancel.BackgroundImage = global::Ultrasound.Properties.Resources.close_icon45_45;
            this.pictureBox_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_cancel.Location = new System.Drawing.Point(500, 0);
            this.pictureBox_cancel.Name = "pictureBox_cancel";
            this.pictureBox_cancel.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_cancel.TabIndex = 0;
            this.pictureBox_cancel.TabStop = false;
            this.pictureBox_cancel.Click += new System.EventHandler(this.pictureBox_cancel_Click);
            // 
            // panel_Preset_Options
            // 
            this.panel_Preset_Options.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Preset_Options.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.panel_Preset_Options.Controls.Add(this.button_Preset_Options_cancel);
            this.panel_Preset_Options.Controls.Add(this.label_PresetName);
            this.panel_Preset_Options.Controls.Add(this.textBox_Preset_Options_title);
            this.panel_Preset_Options.Controls.Add(this.button_Preset_Options_delete_preset);
            this.panel_Preset_Options.Controls.Add(this.button_Preset_Options_set_default);
            this.panel_Preset_Options.Location = new System.Drawing.Point(37, 260);
            this.panel_Preset_Options.Name = "panel_Preset_Options";
            this.panel_Preset_Options.Size = new System.Drawing.Size(450, 175);
            this.panel_Preset_Options.TabIndex = 1;
            this.panel_Preset_Options.Visible = false;
            // 
            // label_PresetName
            // 
            this.label_PresetName.AutoSize = true;
            this.label_PresetName.BackColor = System.Drawing.Color.Transparent;
            this.label_PresetName.Font = new System.Drawing.Font("微軟正黑體", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_PresetName.ForeColor = System.Drawing.Color.White;
            this.label_PresetName.Location = new System.Drawing.Point(26, 13);
            this.label_PresetName.Name = "label_PresetName";
            this.label_PresetName.Size = new System.Drawing.Size(129, 25);
            this.label_PresetName.TabIndex = 5;
            this.label_PresetName.Text = "PresetName";
            // 
            // textBox_Preset_Options_title
            // 
            this.textBox_Preset_Options_title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Preset_Options_title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.textBox_Preset_Options_title.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Preset_Options_title.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_Preset_Options_title.ForeColor = System.Drawing.Color.White;
            this.textBox_Preset_Options_title.Location = new System.Drawing.Point(20, 57);
            this.textBox_Preset_Options_title.Multiline = true;
            this.textBox_Preset_Options_title.Name = "textBox_Preset_Options_title";
            this.textBox_Preset_Options_title.ReadOnly = true;
            this.textBox_Preset_Options_title.Size = new System.Drawing.Size(407, 25);
            this.textBox_Preset_Options_title.TabIndex = 4;
            // 
            // button_Preset_Options_delete_preset
            // 
            this.button_Preset_Options_delete_preset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Preset_Options_delete_preset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.button_Preset_Options_delete_preset.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Preset_Options_delete_preset.ForeColor = System.Drawing.Color.White;
            this.button_Preset_Options_delete_preset.Location = new System.Drawing.Point(210, 123);
            this.button_Preset_Options_delete_preset.Name = "button_Preset_Options_delete_preset";
            this.button_Preset_Options_delete_preset.Size = new System.Drawing.Size(100, 40);
            this.button_Preset_Options_delete_preset.TabIndex = 3;
            this.button_Preset_Options_delete_preset.Text = global::Ultrasound.Properties.Resources.delete;
            this.button_Preset_Options_delete_preset.UseVisualStyleBackColor = false;
            this.button_Preset_Options_delete_preset.Click += new System.EventHandler(this.button_Preset_Options_delete_preset_Click);
            // 
            // button_Preset_Options_set_default
            // 
            this.button_Preset_Options_set_default.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Preset_Options_set_default.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.button_Preset_Options_set_default.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Preset_Options_set_default.ForeColor = System.Drawing.Color.White;
            this.button_Preset_Options_set_default.Location = new System.Drawing.Point(326, 123);
            this.button_Preset_Options_set_default.Name = "button_Preset_Options_set_default";
            this.button_Preset_Options_set_default.Size = new System.Drawing.Size(100, 40);
            this.button_Preset_Options_set_default.TabIndex = 2;
            this.button_Preset_Options_set_default.Text = global::Ultrasound.Properties.Resources.long_press_preset_set_default;
            this.button_Preset_Options_set_default.UseVisualStyleBackColor = false;
            this.button_Preset_Options_set_default.Click += new System.EventHandler(this.button_Preset_Options_set_default_Click);
            // 
            // button_Preset_Options_cancel
            // 
            this.button_Preset_Options_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Preset_Options_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.button_Preset_Options_cancel.Font = new System.Drawing.Font("微軟正黑體", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_Preset_Options_cancel.ForeColor = System.Drawing.Color.White;
            this.button_Preset_Options_cancel.Location = new System.Drawing.Point(20, 123);
            this.button_Preset_Options_cancel.Name = "button_Preset_Options_cancel";
            this.button_Preset_Options_cancel.Size = new System.Drawing.Size(100, 40);
            this.button_Preset_Options_cancel.TabIndex = 6;
            this.button_Preset_Options_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_Preset_Options_cancel.UseVisualStyleBackColor = false;
            this.button_Preset_Options_cancel.Click += new System.EventHandler(this.button_Preset_Options_cancel_Click);
            // 
            // PanelPreset
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Ultrasound.Properties.Resources.BP_bg1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.panel_Preset_Options);
            this.Controls.Add(this.panel_add_preset);
            this.Controls.Add(this.panel_BP);
            this.Controls.Add(this.pictureBox_cancel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PanelPreset";
            this.Size = new System.Drawing.Size(533, 533);
            this.panel_add_preset.ResumeLayout(false);
            this.panel_add_preset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cancel)).EndInit();
            this.panel_Preset_Options.ResumeLayout(false);
            this.panel_Preset_Options.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_BP;
        private System.Windows.Forms.PictureBox pictureBox_cancel;
        private System.Windows.Forms.Panel panel_add_preset;
        private System.Windows.Forms.Label label_enter_name;
        private System.Windows.Forms.Button button_add_preset_cancel;
        private System.Windows.Forms.Button button_add_preset_ok;
        private System.Windows.Forms.TextBox textBox_enter_name;
        private System.Windows.Forms.Panel panel_Preset_Options;
        public System.Windows.Forms.Button button_Preset_Options_delete_preset;
        public System.Windows.Forms.Button button_Preset_Options_set_default;
        private System.Windows.Forms.TextBox textBox_Preset_Options_title;
        private System.Windows.Forms.Label label_PresetName;
        public System.Windows.Forms.Button button_Preset_Options_cancel;
    }
}
