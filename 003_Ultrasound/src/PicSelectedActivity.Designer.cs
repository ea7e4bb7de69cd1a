namespace Ultrasound
{
    partial class PicSelectedActivity
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicSelectedActivity));
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.pictureBox_export = new System.Windows.Forms.PictureBox();
            this.label_top_bar_selected = new System.Windows.Forms.Label();
            this.pictureBox_icon_back = new System.Windows.Forms.PictureBox();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.panel_bottom_bar = new System.Windows.Forms.Panel();
            this.label_confirm = new System.Windows.Forms.Label();
            this.pictureBox_confirm = new System.Windows.Forms.PictureBox();
            this.label_select_all = new System.Windows.Forms.Label();
            this.label_delete = new System.Windows.Forms.Label();
            this.label_detail = new System.Windows.Forms.Label();
            this.pictureBox_select_all = new System.Windows.Forms.PictureBox();
            this.pictureBox_delete = new System.Windows.Forms.PictureBox();
            this.pictureBox_detail = new System.Windows.Forms.PictureBox();
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay_close_all = new System.Windows.Forms.Timer(this.components);
            this.pictureBox_print_all_images = new System.Windows.Forms.PictureBox();
            this.panel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_export)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.panel_bottom_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_confirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_select_all)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_delete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_detail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_print_all_images)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.panel_top_bar.Controls.Add(this.pictureBox_print_all_images);
            this.panel_top_bar.Controls.Add(this.pictureBox_export);
            this.panel_top_bar.Controls.Add(this.label_top_bar_selected);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_back);
            this.panel_top_bar.Controls.Add(this.pictureBox_Green_Line);
            this.panel_top_bar.Location = new System.Drawing.Point(0, 0);
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(1539, 86);
            this.panel_top_bar.TabIndex = 3;
            // 
            // pictureBox_export
            // 
            this.pictureBox_export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_export.BackgroundImage = global::Ultrasound.Properties.Resources.photo_export;
            this.pictureBox_export.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_export.Location = new System.Drawing.Point(1444, 18);
            this.pictureBox_export.Name = "pictureBox_export";
            this.pictureBox_export.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_export.TabIndex = 7;
            this.pictureBox_export.TabStop = false;
            this.pictureBox_export.Click += new System.EventHandler(this.pictureBox_export_Click);
            // 
            // label_top_bar_selected
            // 
            this.label_top_bar_selected.AutoSize = true;
            this.label_top_bar_selected.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_top_bar_selected.ForeColor = System.Drawing.Color.White;
            this.label_top_bar_selected.Location = new System.Drawing.Point(119, 26);
            this.label_top_bar_selected.Name = "label_top_bar_selected";
            this.label_top_bar_selected.Size = new System.Drawing.Size(166, 38);
            this.label_top_bar_selected.TabIndex = 3;
            this.label_top_bar_selected.Text = "1 " + global::Ultrasound.Properties.Resources.selected_one;
            // 
            // pictureBox_icon_back
            // 
            this.pictureBox_icon_back.BackgroundImage = global::Ultrasound.Properties.Resources.icon_back;
            this.pictureBox_icon_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_icon_back.Location = new System.Drawing.Point(13, 13);
            this.pictureBox_icon_back.Name = "pictureBox_icon_back";
            this.pictureBox_icon_back.Size = new System.Drawing.Size(60, 60);
            this.pictureBox_icon_back.TabIndex = 1;
            this.pictureBox_icon_back.TabStop = false;
            this.pictureBox_icon_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // pictureBox_Green_Line
            // 
            this.pictureBox_Green_Line.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Green_Line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.pictureBox_Green_Line.Location = new System.Drawing.Point(0, 84);
            this.pictureBox_Green_Line.Name = "pictureBox_Green_Line";
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(1539, 2);
            this.pictureBox_Green_Line.TabIndex = 0;
            this.pictureBox_Green_Line.TabStop = false;
            // 
            // panel_bottom_bar
            // 
            this.panel_bottom_bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_bottom_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panel_bottom_bar.Controls.Add(this.label_confirm);
            this.panel_bottom_bar.Controls.Add(this.pictureBox_confirm);
            this.panel_bottom_bar.Controls.Add(this.label_select_all);
            this.panel_bottom_bar.Controls.Add(this.label_delete);
            this.panel_bottom_bar.Controls.Add(this.label_detail);
            this.panel_bottom_bar.Controls.Add(this.pictureBox_select_all);
            this.panel_bottom_bar.Controls.Add(this.pictureBox_delete);
            this.panel_bottom_bar.Controls.Add(this.pictureBox_detail);
            this.panel_bottom_bar.Location = new System.Drawing.Point(0, 765);
            this.panel_bottom_bar.Name = "panel_bottom_bar";
            this.panel_bottom_bar.Size = new System.Drawing.Size(1539, 80);
            this.panel_bottom_bar.TabIndex = 4;
            // 
            // label_confirm
            // 
            this.label_confirm.AutoSize = true;
            this.label_confirm.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_confirm.Location = new System.Drawing.Point(1153, 58);
            this.label_confirm.Name = "label_confirm";
            this.label_confirm.Size = new System.Drawing.Size(70, 20);
            this.label_confirm.TabIndex = 7;
            this.label_confirm.Text = global::Ultrasound.Properties.Resources.confirm;
            // 
            // pictureBox_confirm
            // 
            this.pictureBox_confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_confirm.BackgroundImage = global::Ultrasound.Properties.Resources.icon___Checked_black;
            this.pictureBox_confirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_confirm.Location = new System.Drawing.Point(1169, 15);
            this.pictureBox_confirm.Name = "pictureBox_confirm";
            this.pictureBox_confirm.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_confirm.TabIndex = 6;
            this.pictureBox_confirm.TabStop = false;
            this.pictureBox_confirm.Click += new System.EventHandler(this.pictureBox_confirm_Click);
            // 
            // label_select_all
            // 
            this.label_select_all.AutoSize = true;
            this.label_select_all.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_select_all.Location = new System.Drawing.Point(1435, 58);
            this.label_select_all.Name = "label_select_all";
            this.label_select_all.Size = new System.Drawing.Size(79, 20);
            this.label_select_all.TabIndex = 5;
            this.label_select_all.Text = global::Ultrasound.Properties.Resources.checkall;
            // 
            // label_delete
            // 
            this.label_delete.AutoSize = true;
            this.label_delete.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_delete.Location = new System.Drawing.Point(754, 58);
            this.label_delete.Name = "label_delete";
            this.label_delete.Size = new System.Drawing.Size(58, 20);
            this.label_delete.TabIndex = 4;
            this.label_delete.Text = global::Ultrasound.Properties.Resources.delete;
            // 
            // label_detail
            // 
            this.label_detail.AutoSize = true;
            this.label_detail.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_detail.Location = new System.Drawing.Point(55, 58);
            this.label_detail.Name = "label_detail";
            this.label_detail.Size = new System.Drawing.Size(53, 20);
            this.label_detail.TabIndex = 3;
            this.label_detail.Text = global::Ultrasound.Properties.Resources.detail;
            // 
            // pictureBox_select_all
            // 
            this.pictureBox_select_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_select_all.BackgroundImage = global::Ultrasound.Properties.Resources.photo_selectAll;
            this.pictureBox_select_all.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_select_all.Location = new System.Drawing.Point(1409, 15);
            this.pictureBox_select_all.Name = "pictureBox_select_all";
            this.pictureBox_select_all.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_select_all.TabIndex = 2;
            this.pictureBox_select_all.TabStop = false;
            this.pictureBox_select_all.Click += new System.EventHandler(this.pictureBox_select_all_Click);
            this.pictureBox_select_all.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_select_all_MouseClick);
            // 
            // pictureBox_delete
            // 
            this.pictureBox_delete.BackgroundImage = global::Ultrasound.Properties.Resources.photo_delete;
            this.pictureBox_delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_delete.Location = new System.Drawing.Point(762, 15);
            this.pictureBox_delete.Name = "pictureBox_delete";
            this.pictureBox_delete.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_delete.TabIndex = 1;
            this.pictureBox_delete.TabStop = false;
            this.pictureBox_delete.Click += new System.EventHandler(this.pictureBox_delete_Click);
            // 
            // pictureBox_detail
            // 
            this.pictureBox_detail.BackgroundImage = global::Ultrasound.Properties.Resources.photo_exclamation_point;
            this.pictureBox_detail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_detail.Location = new System.Drawing.Point(60, 15);
            this.pictureBox_detail.Name = "pictureBox_detail";
            this.pictureBox_detail.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_detail.TabIndex = 0;
            this.pictureBox_detail.TabStop = false;
            this.pictureBox_detail.Click += new System.EventHandler(this.pictureBox_detail_Click);
            // 
            // timer_Delay_no_close
            // 
            this.timer_Delay_no_close.Interval = 500;
            this.timer_Delay_no_close.Tick += new System.EventHandler(this.timer_Delay_no_close_Tick);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_Delay_close_all
            // 
            this.timer_Delay_close_all.Interval = 500;
            this.timer_Delay_close_all.Tick += new System.EventHandler(this.timer_Delay_close_all_Tick);
            // 
            // pictureBox_print_all_images
            // 
            this.pictureBox_print_all_images.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_print_all_images.BackgroundImage = global::Ultrasound.Properties.Resources.icon_print_btn;
            this.pictureBox_print_all_images.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_print_all_images.Location = new System.Drawing.Point(1350, 18);
            this.pictureBox_print_all_images.Name = "pictureBox_print_all_images";
            this.pictureBox_print_all_images.Size = new System.Drawing.Size(50, 50);
            this.pictureBox_print_all_images.TabIndex = 8;
            this.pictureBox_print_all_images.TabStop = false;
            this.pictureBox_print_all_images.Click += new System.EventHandler(this.pictureBox_print_all_images_Click);
            // 
            // PicSelectedActivity
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1540, 845);
            this.Controls.Add(this.panel_bottom_bar);
            this.Controls.Add(this.panel_top_bar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PicSelectedActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PicSelectedActivity_FormClosed);
            this.Load += new System.EventHandler(this.PicSelectedActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.PicSelectedActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.PicSelectedActivity_ResizeEnd);
            this.Resize += new System.EventHandler(this.PicSelectedActivity_Resize);
            this.panel_top_bar.ResumeLayout(false);
            this.panel_top_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_export)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.panel_bottom_bar.ResumeLayout(false);
            this.panel_bottom_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_confirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_select_all)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_delete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_detail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_print_all_images)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_top_bar;
        private System.Windows.Forms.PictureBox pictureBox_export;
        private System.Windows.Forms.Label label_top_bar_selected;
        private System.Windows.Forms.PictureBox pictureBox_icon_back;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.Panel panel_bottom_bar;
        private System.Windows.Forms.PictureBox pictureBox_detail;
        private System.Windows.Forms.PictureBox pictureBox_delete;
        private System.Windows.Forms.PictureBox pictureBox_select_all;
        private System.Windows.Forms.Label label_delete;
        private System.Windows.Forms.Label label_detail;
        private System.Windows.Forms.Label label_select_all;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Label label_confirm;
        private System.Windows.Forms.PictureBox pictureBox_confirm;
        private System.Windows.Forms.Timer timer_Delay_close_all;
        private System.Windows.Forms.PictureBox pictureBox_print_all_images;
    }
}
