namespace Ultrasound.CustomView.Measure_Window
{
    partial class MeasureWindowItem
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
            this.label_measure_item = new System.Windows.Forms.Label();
            this.pictureBox_measure_item = new System.Windows.Forms.PictureBox();
            this.panel_measure_item = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_measure_item = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_measure_item)).BeginInit();
            this.panel_measure_item.SuspendLayout();
            this.tableLayoutPanel_measure_item.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_measure_item
            // 
            this.label_measure_item.AutoSize = true;
            this.label_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_measure_item.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_measure_item.ForeColor = System.Drawing.Color.White;
            this.label_measure_item.Location = new System.Drawing.Point(4, 124);
            this.label_measure_item.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_measure_item.Name = "label_measure_item";
            this.label_measure_item.Size = new System.Drawing.Size(185, 84);
            this.label_measure_item.TabIndex = 17;
            this.label_measure_item.Text = "Measure";
            this.label_measure_item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_measure_item.Click += new System.EventHandler(this.label_measure_item_Click);
            // 
            // pictureBox_measure_item
            // 
            this.pictureBox_measure_item.BackgroundImage = global::Ultrasound.Properties.Resources.m_clearAll;
            this.pictureBox_measure_item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_measure_item.Location = new System.Drawing.Point(4, 4);
            this.pictureBox_measure_item.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_measure_item.Name = "pictureBox_measure_item";
            this.pictureBox_measure_item.Size = new System.Drawing.Size(185, 116);
            this.pictureBox_measure_item.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_measure_item.TabIndex = 16;
            this.pictureBox_measure_item.TabStop = false;
            this.pictureBox_measure_item.Click += new System.EventHandler(this.pictureBox_measure_item_Click);
            // 
            // panel_measure_item
            // 
            this.panel_measure_item.Controls.Add(this.tableLayoutPanel_measure_item);
            this.panel_measure_item.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_measure_item.Location = new System.Drawing.Point(0, 0);
            this.panel_measure_item.Name = "panel_measure_item";
            this.panel_measure_item.Size = new System.Drawing.Size(154, 166);
            this.panel_measure_item.TabIndex = 18;
            // 
            // tableLayoutPanel_measure_item
            // 
            this.tableLayoutPanel_measure_item.ColumnCount = 1;
            this.tableLayoutPanel_measure_item.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_measure_item.Controls.Add(this.pictureBox_measure_item, 0, 0);
            this.tableLayoutPanel_measure_item.Controls.Add(this.label_measure_item, 0, 1);
            this.tableLayoutPanel_measure_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_measure_item.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_measure_item.Name = "tableLayoutPanel_measure_item";
            this.tableLayoutPanel_measure_item.RowCount = 2;
            this.tableLayoutPanel_measure_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel_measure_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel_measure_item.Size = new System.Drawing.Size(193, 208);
            this.tableLayoutPanel_measure_item.TabIndex = 0;
            // 
            // MeasureWindowItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_measure_item);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MeasureWindowItem";
            this.Size = new System.Drawing.Size(123, 133);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_measure_item)).EndInit();
            this.panel_measure_item.ResumeLayout(false);
            this.tableLayoutPanel_measure_item.ResumeLayout(false);
            this.tableLayoutPanel_measure_item.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Label label_measure_item;
        public System.Windows.Forms.PictureBox pictureBox_measure_item;
        public System.Windows.Forms.Panel panel_measure_item;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_measure_item;
    }
}
