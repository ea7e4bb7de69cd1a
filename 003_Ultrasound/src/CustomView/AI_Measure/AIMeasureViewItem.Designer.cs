namespace Ultrasound.CustomView.AI_Measure
{
    partial class AIMeasureViewItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_ai_item = new System.Windows.Forms.Panel();
            this.tableLayoutPanelai_item = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_ai_item = new System.Windows.Forms.PictureBox();
            this.label_ai_item = new System.Windows.Forms.Label();
            this.panel_ai_item.SuspendLayout();
            this.tableLayoutPanelai_item.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ai_item)).BeginInit();
            this.SuspendLayout();
            // panel_ai_item
            this.panel_ai_item.Controls.Add(this.tableLayoutPanelai_item);
            this.panel_ai_item.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_ai_item.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_ai_item.Location = new System.Drawing.Point(0, 0);
            this.panel_ai_item.Name = "panel_ai_item";
            this.panel_ai_item.Size = new System.Drawing.Size(126, 128);
            this.panel_ai_item.TabIndex = 19;
            // tableLayoutPanelai_item
            this.tableLayoutPanelai_item.ColumnCount = 1;
            this.tableLayoutPanelai_item.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelai_item.Controls.Add(this.pictureBox_ai_item, 0, 0);
            this.tableLayoutPanelai_item.Controls.Add(this.label_ai_item, 0, 1);
            this.tableLayoutPanelai_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelai_item.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelai_item.Name = "tableLayoutPanelai_item";
            this.tableLayoutPanelai_item.RowCount = 2;
            this.tableLayoutPanelai_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanelai_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanelai_item.Size = new System.Drawing.Size(126, 128);
            this.tableLayoutPanelai_item.TabIndex = 0;
            // pictureBox_ai_item
            this.pictureBox_ai_item.BackgroundImage = global::Ultrasound.Properties.Resources.m_clearAll;
            this.pictureBox_ai_item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_ai_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_ai_item.Location = new System.Drawing.Point(4, 4);
            this.pictureBox_ai_item.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureBox_ai_item.Name = "pictureBox_ai_item";
            this.pictureBox_ai_item.Size = new System.Drawing.Size(118, 68);
            this.pictureBox_ai_item.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_ai_item.TabIndex = 16;
            this.pictureBox_ai_item.TabStop = false;
            this.pictureBox_ai_item.Click += new System.EventHandler(this.pictureBox_ai_item_Click);
            // label_ai_item
            this.label_ai_item.AutoSize = true;
            this.label_ai_item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ai_item.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_ai_item.ForeColor = System.Drawing.Color.White;
            this.label_ai_item.Location = new System.Drawing.Point(4, 76);
            this.label_ai_item.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ai_item.Name = "label_ai_item";
            this.label_ai_item.Size = new System.Drawing.Size(118, 52);
            this.label_ai_item.TabIndex = 17;
            this.label_ai_item.Text = "Measure";
            this.label_ai_item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ai_item.Click += new System.EventHandler(this.label_ai_item_Click);
            // AIMeasureViewItem
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel_ai_item);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AIMeasureViewItem";
            this.Size = new System.Drawing.Size(126, 128);
            this.panel_ai_item.ResumeLayout(false);
            this.tableLayoutPanelai_item.ResumeLayout(false);
            this.tableLayoutPanelai_item.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ai_item)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel panel_ai_item;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanelai_item;
        public System.Windows.Forms.PictureBox pictureBox_ai_item;
        public System.Windows.Forms.Label label_ai_item;
    }
}
