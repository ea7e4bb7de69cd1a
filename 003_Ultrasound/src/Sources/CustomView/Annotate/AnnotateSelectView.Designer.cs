namespace Ultrasound.Sources.CustomView.Annotate
{
    partial class AnnotateSelectView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnotateSelectView));
            this.flowLayoutPanel_annotate_selection = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel_left = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_left = new System.Windows.Forms.PictureBox();
            this.label_left = new System.Windows.Forms.Label();
            this.tableLayoutPanel_right = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_right = new System.Windows.Forms.PictureBox();
            this.label_right = new System.Windows.Forms.Label();
            this.tableLayoutPanel_up = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_up = new System.Windows.Forms.PictureBox();
            this.label_up = new System.Windows.Forms.Label();
            this.tableLayoutPanel_buttom = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_buttom = new System.Windows.Forms.PictureBox();
            this.label_buttom = new System.Windows.Forms.Label();
            this.flowLayoutPanel_annotate_selection.SuspendLayout();
            this.tableLayoutPanel_left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_left)).BeginInit();
            this.tableLayoutPanel_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_right)).BeginInit();
            this.tableLayoutPanel_up.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_up)).BeginInit();
            this.tableLayoutPanel_buttom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_buttom)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_annotate_selection
            // 
            this.flowLayoutPanel_annotate_selection.AutoSize = true;
            this.flowLayoutPanel_annotate_selection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel_annotate_selection.Controls.Add(this.tableLayoutPanel_left);
            this.flowLayoutPanel_annotate_selection.Controls.Add(this.tableLayoutPanel_right);
            this.flowLayoutPanel_annotate_selection.Controls.Add(this.tableLayoutPanel_up);
            this.flowLayoutPanel_annotate_selection.Controls.Add(this.tableLayoutPanel_buttom);
            this.flowLayoutPanel_annotate_selection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_annotate_selection.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_annotate_selection.Name = "flowLayoutPanel_annotate_selection";
            this.flowLayoutPanel_annotate_selection.Size = new System.Drawing.Size(682, 208);
            this.flowLayoutPanel_annotate_selection.TabIndex = 0;
            this.flowLayoutPanel_annotate_selection.WrapContents = false;
            // 
            // tableLayoutPanel_left
            // 
            this.tableLayoutPanel_left.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel_left.ColumnCount = 1;
            this.tableLayoutPanel_left.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_left.Controls.Add(this.pictureBox_left, 0, 0);
            this.tableLayoutPanel_left.Controls.Add(this.label_left, 0, 1);
            this.tableLayoutPanel_left.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_left.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_left.Name = "tableLayoutPanel_left";
            this.tableLayoutPanel_left.RowCount = 2;
            this.tableLayoutPanel_left.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_left.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_left.Size = new System.Drawing.Size(165, 194);
            this.tableLayoutPanel_left.TabIndex = 0;
            this.tableLayoutPanel_left.Click += new System.EventHandler(this.LeftScrSelected);
            // 
            // pictureBox_left
            // 
            this.pictureBox_left.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_left.BackgroundImage")));
            this.pictureBox_left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_left.Location = new System.Drawing.Point(20, 35);
            this.pictureBox_left.Name = "pictureBox_left";
            this.pictureBox_left.Size = new System.Drawing.Size(125, 84);
            this.pictureBox_left.TabIndex = 0;
            this.pictureBox_left.TabStop = false;
            this.pictureBox_left.Click += new System.EventHandler(this.LeftScrSelected);
            // 
            // label_left
            // 
            this.label_left.AutoSize = true;
            this.label_left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_left.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_left.ForeColor = System.Drawing.Color.White;
            this.label_left.Location = new System.Drawing.Point(3, 154);
            this.label_left.Name = "label_left";
            this.label_left.Size = new System.Drawing.Size(159, 40);
            this.label_left.TabIndex = 1;
            this.label_left.Text = "Left";
            this.label_left.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_left.Click += new System.EventHandler(this.LeftScrSelected);
            // 
            // tableLayoutPanel_right
            // 
            this.tableLayoutPanel_right.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel_right.ColumnCount = 1;
            this.tableLayoutPanel_right.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_right.Controls.Add(this.pictureBox_right, 0, 0);
            this.tableLayoutPanel_right.Controls.Add(this.label_right, 0, 1);
            this.tableLayoutPanel_right.Location = new System.Drawing.Point(165, 0);
            this.tableLayoutPanel_right.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_right.Name = "tableLayoutPanel_right";
            this.tableLayoutPanel_right.RowCount = 2;
            this.tableLayoutPanel_right.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_right.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_right.Size = new System.Drawing.Size(160, 194);
            this.tableLayoutPanel_right.TabIndex = 1;
            this.tableLayoutPanel_right.Click += new System.EventHandler(this.RightScrSelected);
            // 
            // pictureBox_right
            // 
            this.pictureBox_right.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_right.BackgroundImage")));
            this.pictureBox_right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_right.Location = new System.Drawing.Point(17, 35);
            this.pictureBox_right.Name = "pictureBox_right";
            this.pictureBox_right.Size = new System.Drawing.Size(125, 84);
            this.pictureBox_right.TabIndex = 0;
            this.pictureBox_right.TabStop = false;
            this.pictureBox_right.Click += new System.EventHandler(this.RightScrSelected);
            // 
            // label_right
            // 
            this.label_right.AutoSize = true;
            this.label_right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_right.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_right.ForeColor = System.Drawing.Color.White;
            this.label_right.Location = new System.Drawing.Point(3, 154);
            this.label_right.Name = "label_right";
            this.label_right.Size = new System.Drawing.Size(154, 40);
            this.label_right.TabIndex = 1;
            this.label_right.Text = "Right";
            this.label_right.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_right.Click += new System.EventHandler(this.RightScrSelected);
            // 
            // tableLayoutPanel_up
            // 
            this.tableLayoutPanel_up.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel_up.ColumnCount = 1;
            this.tableLayoutPanel_up.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_up.Controls.Add(this.pictureBox_up, 0, 0);
            this.tableLayoutPanel_up.Controls.Add(this.label_up, 0, 1);
            this.tableLayoutPanel_up.Location = new System.Drawing.Point(325, 0);
            this.tableLayoutPanel_up.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_up.Name = "tableLayoutPanel_up";
            this.tableLayoutPanel_up.RowCount = 2;
            this.tableLayoutPanel_up.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_up.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_up.Size = new System.Drawing.Size(160, 194);
            this.tableLayoutPanel_up.TabIndex = 2;
            this.tableLayoutPanel_up.Click += new System.EventHandler(this.UpScrSelected);
            // 
            // pictureBox_up
            // 
            this.pictureBox_up.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_up.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_up.BackgroundImage")));
            this.pictureBox_up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_up.Location = new System.Drawing.Point(17, 35);
            this.pictureBox_up.Name = "pictureBox_up";
            this.pictureBox_up.Size = new System.Drawing.Size(125, 84);
            this.pictureBox_up.TabIndex = 0;
            this.pictureBox_up.TabStop = false;
            this.pictureBox_up.Click += new System.EventHandler(this.UpScrSelected);
            // 
            // label_up
            // 
            this.label_up.AutoSize = true;
            this.label_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_up.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_up.ForeColor = System.Drawing.Color.White;
            this.label_up.Location = new System.Drawing.Point(3, 154);
            this.label_up.Name = "label_up";
            this.label_up.Size = new System.Drawing.Size(154, 40);
            this.label_up.TabIndex = 1;
            this.label_up.Text = "Up";
            this.label_up.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_up.Click += new System.EventHandler(this.UpScrSelected);
            // 
            // tableLayoutPanel_buttom
            // 
            this.tableLayoutPanel_buttom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel_buttom.ColumnCount = 1;
            this.tableLayoutPanel_buttom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_buttom.Controls.Add(this.pictureBox_buttom, 0, 0);
            this.tableLayoutPanel_buttom.Controls.Add(this.label_buttom, 0, 1);
            this.tableLayoutPanel_buttom.Location = new System.Drawing.Point(485, 0);
            this.tableLayoutPanel_buttom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_buttom.Name = "tableLayoutPanel_buttom";
            this.tableLayoutPanel_buttom.RowCount = 2;
            this.tableLayoutPanel_buttom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_buttom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel_buttom.Size = new System.Drawing.Size(166, 194);
            this.tableLayoutPanel_buttom.TabIndex = 3;
            this.tableLayoutPanel_buttom.Click += new System.EventHandler(this.ButtomScrSelected);
            // 
            // pictureBox_buttom
            // 
            this.pictureBox_buttom.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_buttom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_buttom.BackgroundImage")));
            this.pictureBox_buttom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_buttom.Location = new System.Drawing.Point(20, 35);
            this.pictureBox_buttom.Name = "pictureBox_buttom";
            this.pictureBox_buttom.Size = new System.Drawing.Size(125, 84);
            this.pictureBox_buttom.TabIndex = 0;
            this.pictureBox_buttom.TabStop = false;
            this.pictureBox_buttom.Click += new System.EventHandler(this.ButtomScrSelected);
            // 
            // label_buttom
            // 
            this.label_buttom.AutoSize = true;
            this.label_buttom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_buttom.Font = new System.Drawing.Font("微軟正黑體", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_buttom.ForeColor = System.Drawing.Color.White;
            this.label_buttom.Location = new System.Drawing.Point(3, 154);
            this.label_buttom.Name = "label_buttom";
            this.label_buttom.Size = new System.Drawing.Size(160, 40);
            this.label_buttom.TabIndex = 1;
            this.label_buttom.Text = "Buttom";
            this.label_buttom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_buttom.Click += new System.EventHandler(this.ButtomScrSelected);
            // 
            // AnnotateSelectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.Controls.Add(this.flowLayoutPanel_annotate_selection);
            this.Name = "AnnotateSelectView";
            this.Size = new System.Drawing.Size(682, 208);
            this.flowLayoutPanel_annotate_selection.ResumeLayout(false);
            this.tableLayoutPanel_left.ResumeLayout(false);
            this.tableLayoutPanel_left.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_left)).EndInit();
            this.tableLayoutPanel_right.ResumeLayout(false);
            this.tableLayoutPanel_right.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_right)).EndInit();
            this.tableLayoutPanel_up.ResumeLayout(false);
            this.tableLayoutPanel_up.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_up)).EndInit();
            this.tableLayoutPanel_buttom.ResumeLayout(false);
            this.tableLayoutPanel_buttom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_buttom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_annotate_selection;
        private System.Windows.Forms.PictureBox pictureBox_left;
        private System.Windows.Forms.Label label_left;
        private System.Windows.Forms.PictureBox pictureBox_right;
        private System.Windows.Forms.Label label_right;
        private System.Windows.Forms.PictureBox pictureBox_up;
        private System.Windows.Forms.Label label_up;
        private System.Windows.Forms.PictureBox pictureBox_buttom;
        private System.Windows.Forms.Label label_buttom;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_left;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_right;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_up;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_buttom;
    }
}
