namespace Ultrasound.CustomView.BladderMeas
{
    partial class BladderMeasViewItem
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_bladder_measure_item = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_bladder_measure_item = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_bladder_measure_item = new System.Windows.Forms.PictureBox();
            this.label_bladder_measure_item = new System.Windows.Forms.Label();
            this.panel_bladder_measure_item.SuspendLayout();
            this.tableLayoutPanel_bladder_measure_item.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bladder_measure_item)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_bladder_measure_item
            // 
            this.panel_bladder_measure_item.Controls.Add(this.tableLayoutPanel_bladder_measure_item);
            this.panel_bladder_measure_item.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_bladder_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bladder_measure_item.Location = new System.Drawing.Point(0, 0);
            this.panel_bladder_measure_item.Name = "panel_bladder_measure_item";
            this.panel_bladder_measure_item.Size = new System.Drawing.Size(126, 128);
            this.panel_bladder_measure_item.TabIndex = 19;
            // 
            // tableLayoutPanel_bladder_measure_item
            // 
            this.tableLayoutPanel_bladder_measure_item.ColumnCount = 1;
            this.tableLayoutPanel_bladder_measure_item.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_bladder_measure_item.Controls.Add(this.pictureBox_bladder_measure_item, 0, 0);
            this.tableLayoutPanel_bladder_measure_item.Controls.Add(this.label_bladder_measure_item, 0, 1);
            this.tableLayoutPanel_bladder_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_bladder_measure_item.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_bladder_measure_item.Name = "tableLayoutPanel_bladder_measure_item";
            this.tableLayoutPanel_bladder_measure_item.RowCount = 2;
            this.tableLayoutPanel_bladder_measure_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel_bladder_measure_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel_bladder_measure_item.Size = new System.Drawing.Size(126, 128);
            this.tableLayoutPanel_bladder_measure_item.TabIndex = 0;
            // 
            // pictureBox_bladder_measure_item
            // 
            this.pictureBox_bladder_measure_item.BackgroundImage = global::Ultrasound.Properties.Resources.m_clearAll;
            this.pictureBox_bladder_measure_item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_bladder_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_bladder_measure_item.Location = new System.Drawing.Point(4, 4);
            this.pictureBox_bladder_measure_item.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_bladder_measure_item.Name = "pictureBox_bladder_measure_item";
            this.pictureBox_bladder_measure_item.Size = new System.Drawing.Size(118, 68);
            this.pictureBox_bladder_measure_item.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_bladder_measure_item.TabIndex = 16;
            this.pictureBox_bladder_measure_item.TabStop = false;
            this.pictureBox_bladder_measure_item.Click += new System.EventHandler(this.pictureBox_bladder_measure_item_Click);
            // 
            // label_bladder_measure_item
            // 
            this.label_bladder_measure_item.AutoSize = true;
            this.label_bladder_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_bladder_measure_item.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_bladder_measure_item.ForeColor = System.Drawing.Color.White;
            this.label_bladder_measure_item.Location = new System.Drawing.Point(4, 76);
            this.label_bladder_measure_item.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_bladder_measure_item.Name = "label_bladder_measure_item";
            this.label_bladder_measure_item.Size = new System.Drawing.Size(118, 52);
            this.label_bladder_measure_item.TabIndex = 17;
            this.label_bladder_measure_item.Text = "Measure";
            this.label_bladder_measure_item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_bladder_measure_item.Click += new System.EventHandler(this.label_bladder_measure_item_Click);
            // 
            // BladderMeasViewItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_bladder_measure_item);
            this.Name = "BladderMeasViewItem";
            this.Size = new System.Drawing.Size(126, 128);
            this.panel_bladder_measure_item.ResumeLayout(false);
            this.tableLayoutPanel_bladder_measure_item.ResumeLayout(false);
            this.tableLayoutPanel_bladder_measure_item.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bladder_measure_item)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel panel_bladder_measure_item;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_bladder_measure_item;
        public System.Windows.Forms.PictureBox pictureBox_bladder_measure_item;
        public System.Windows.Forms.Label label_bladder_measure_item;
    }
}
