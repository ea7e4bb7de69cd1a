namespace Ultrasound
{
    partial class UserSettingsHotKeyListActivity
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSettingsHotKeyListActivity));
            this.panel_top_bar = new System.Windows.Forms.Panel();
            this.label_top_bar = new System.Windows.Forms.Label();
            this.pictureBox_icon_back = new System.Windows.Forms.PictureBox();
            this.pictureBox_Green_Line = new System.Windows.Forms.PictureBox();
            this.timer_Delay_no_close = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel_hot_key_list = new System.Windows.Forms.TableLayoutPanel();
            this.panel_top_bar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top_bar
            // 
            this.panel_top_bar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_top_bar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.panel_top_bar.Controls.Add(this.label_top_bar);
            this.panel_top_bar.Controls.Add(this.pictureBox_icon_back);
            this.panel_top_bar.Controls.Add(this.pictureBox_Green_Line);
            this.panel_top_bar.Location = new System.Drawing.Point(1, 1);
            this.panel_top_bar.Name = "panel_top_bar";
            this.panel_top_bar.Size = new System.Drawing.Size(1260, 163);
            this.panel_top_bar.TabIndex = 7;
            // 
            // label_top_bar
            // 
            this.label_top_bar.AutoSize = true;
            this.label_top_bar.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_top_bar.ForeColor = System.Drawing.Color.White;
            this.label_top_bar.Location = new System.Drawing.Point(119, 26);
            this.label_top_bar.Name = "label_top_bar";
            this.label_top_bar.Size = new System.Drawing.Size(191, 38);
            this.label_top_bar.TabIndex = 3;
            this.label_top_bar.Text = global::Ultrasound.Properties.Resources.user_settings_hot_key_list;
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
            this.pictureBox_Green_Line.Size = new System.Drawing.Size(971, 2);
            this.pictureBox_Green_Line.TabIndex = 0;
            this.pictureBox_Green_Line.TabStop = false;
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
            // tableLayoutPanel_hot_key_list
            // 
            this.tableLayoutPanel_hot_key_list.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanel_hot_key_list.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel_hot_key_list.ColumnCount = 2;
            this.tableLayoutPanel_hot_key_list.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_hot_key_list.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_hot_key_list.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tableLayoutPanel_hot_key_list.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanel_hot_key_list.Location = new System.Drawing.Point(286, 190);
            this.tableLayoutPanel_hot_key_list.Name = "tableLayoutPanel_hot_key_list";
            this.tableLayoutPanel_hot_key_list.RowCount = 2;
            this.tableLayoutPanel_hot_key_list.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_hot_key_list.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_hot_key_list.Size = new System.Drawing.Size(535, 294);
            this.tableLayoutPanel_hot_key_list.TabIndex = 8;
            // 
            // UserSettingsHotKeyListActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1259, 590);
            this.Controls.Add(this.tableLayoutPanel_hot_key_list);
            this.Controls.Add(this.panel_top_bar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserSettingsHotKeyListActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UserSettingsHotKeyListActivity_FormClosed);
            this.Load += new System.EventHandler(this.UserSettingsHotKeyListActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.UserSettingsHotKeyListActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.UserSettingsHotKeyListActivity_ResizeEnd);
            this.Resize += new System.EventHandler(this.UserSettingsHotKeyListActivity_Resize);
            this.panel_top_bar.ResumeLayout(false);
            this.panel_top_bar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon_back)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Green_Line)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_top_bar;
        private System.Windows.Forms.Label label_top_bar;
        private System.Windows.Forms.PictureBox pictureBox_icon_back;
        private System.Windows.Forms.PictureBox pictureBox_Green_Line;
        private System.Windows.Forms.Timer timer_Delay_no_close;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_hot_key_list;
    }
}
