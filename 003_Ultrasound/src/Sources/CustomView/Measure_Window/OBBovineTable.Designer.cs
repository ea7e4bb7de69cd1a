namespace Ultrasound.Sources.CustomView.Measure_Window
{
    partial class OBBovineTable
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
            this.label_green_Value_title = new System.Windows.Forms.Label();
            this.label_CRL_EDD = new System.Windows.Forms.Label();
            this.label_BPD_EDD = new System.Windows.Forms.Label();
            this.label_green_EDD_title = new System.Windows.Forms.Label();
            this.label_CRL = new System.Windows.Forms.Label();
            this.label_BPD = new System.Windows.Forms.Label();
            this.label_CRL_GA = new System.Windows.Forms.Label();
            this.label_BPD_GA = new System.Windows.Forms.Label();
            this.label_green_GA_title = new System.Windows.Forms.Label();
            this.label_GA_AUA_val = new System.Windows.Forms.Label();
            this.label_GA_AUA = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.tablelayoutpanel_obbovine_outline = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_CRL_val = new System.Windows.Forms.Label();
            this.label_BPD_val = new System.Windows.Forms.Label();
            this.tablelayoutpanel_obbovine_outline.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_green_Value_title
            // 
            this.label_green_Value_title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.label_green_Value_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_Value_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_Value_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_Value_title.Location = new System.Drawing.Point(216, 1);
            this.label_green_Value_title.Margin = new System.Windows.Forms.Padding(1);
            this.label_green_Value_title.Name = "label_green_Value_title";
            this.label_green_Value_title.Size = new System.Drawing.Size(404, 141);
            this.label_green_Value_title.TabIndex = 73;
            this.label_green_Value_title.Text = "Value";
            this.label_green_Value_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CRL_EDD
            // 
            this.label_CRL_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_CRL_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL_EDD.Location = new System.Drawing.Point(1028, 287);
            this.label_CRL_EDD.Margin = new System.Windows.Forms.Padding(1);
            this.label_CRL_EDD.Name = "label_CRL_EDD";
            this.label_CRL_EDD.Size = new System.Drawing.Size(406, 141);
            this.label_CRL_EDD.TabIndex = 74;
            this.label_CRL_EDD.Text = "---";
            this.label_CRL_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_BPD_EDD
            // 
            this.label_BPD_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_BPD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BPD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BPD_EDD.Location = new System.Drawing.Point(1028, 144);
            this.label_BPD_EDD.Margin = new System.Windows.Forms.Padding(1);
            this.label_BPD_EDD.Name = "label_BPD_EDD";
            this.label_BPD_EDD.Size = new System.Drawing.Size(406, 141);
            this.label_BPD_EDD.TabIndex = 74;
            this.label_BPD_EDD.Text = "---";
            this.label_BPD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_green_EDD_title
            // 
            this.label_green_EDD_title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.label_green_EDD_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_EDD_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_EDD_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_EDD_title.Location = new System.Drawing.Point(1028, 1);
            this.label_green_EDD_title.Margin = new System.Windows.Forms.Padding(1);
            this.label_green_EDD_title.Name = "label_green_EDD_title";
            this.label_green_EDD_title.Size = new System.Drawing.Size(406, 141);
            this.label_green_EDD_title.TabIndex = 74;
            this.label_green_EDD_title.Text = "EDD";
            this.label_green_EDD_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CRL
            // 
            this.label_CRL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_CRL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL.Location = new System.Drawing.Point(1, 287);
            this.label_CRL.Margin = new System.Windows.Forms.Padding(1);
            this.label_CRL.Name = "label_CRL";
            this.label_CRL.Size = new System.Drawing.Size(213, 141);
            this.label_CRL.TabIndex = 73;
            this.label_CRL.Text = "CRL";
            this.label_CRL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_BPD
            // 
            this.label_BPD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_BPD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BPD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BPD.Location = new System.Drawing.Point(1, 144);
            this.label_BPD.Margin = new System.Windows.Forms.Padding(1);
            this.label_BPD.Name = "label_BPD";
            this.label_BPD.Size = new System.Drawing.Size(213, 141);
            this.label_BPD.TabIndex = 72;
            this.label_BPD.Text = "BPD";
            this.label_BPD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CRL_GA
            // 
            this.label_CRL_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_CRL_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL_GA.Location = new System.Drawing.Point(622, 287);
            this.label_CRL_GA.Margin = new System.Windows.Forms.Padding(1);
            this.label_CRL_GA.Name = "label_CRL_GA";
            this.label_CRL_GA.Size = new System.Drawing.Size(404, 141);
            this.label_CRL_GA.TabIndex = 74;
            this.label_CRL_GA.Text = "---";
            this.label_CRL_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_BPD_GA
            // 
            this.label_BPD_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_BPD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BPD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BPD_GA.Location = new System.Drawing.Point(622, 144);
            this.label_BPD_GA.Margin = new System.Windows.Forms.Padding(1);
            this.label_BPD_GA.Name = "label_BPD_GA";
            this.label_BPD_GA.Size = new System.Drawing.Size(404, 141);
            this.label_BPD_GA.TabIndex = 74;
            this.label_BPD_GA.Text = "---";
            this.label_BPD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_green_GA_title
            // 
            this.label_green_GA_title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.label_green_GA_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_GA_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_GA_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_GA_title.Location = new System.Drawing.Point(622, 1);
            this.label_green_GA_title.Margin = new System.Windows.Forms.Padding(1);
            this.label_green_GA_title.Name = "label_green_GA_title";
            this.label_green_GA_title.Size = new System.Drawing.Size(404, 141);
            this.label_green_GA_title.TabIndex = 74;
            this.label_green_GA_title.Text = "GA";
            this.label_green_GA_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_GA_AUA_val
            // 
            this.label_GA_AUA_val.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_GA_AUA_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GA_AUA_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GA_AUA_val.Location = new System.Drawing.Point(622, 573);
            this.label_GA_AUA_val.Margin = new System.Windows.Forms.Padding(1);
            this.label_GA_AUA_val.Name = "label_GA_AUA_val";
            this.label_GA_AUA_val.Size = new System.Drawing.Size(404, 144);
            this.label_GA_AUA_val.TabIndex = 75;
            this.label_GA_AUA_val.Text = "---";
            this.label_GA_AUA_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_GA_AUA
            // 
            this.label_GA_AUA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.label_GA_AUA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GA_AUA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GA_AUA.Location = new System.Drawing.Point(622, 430);
            this.label_GA_AUA.Margin = new System.Windows.Forms.Padding(1);
            this.label_GA_AUA.Name = "label_GA_AUA";
            this.label_GA_AUA.Size = new System.Drawing.Size(404, 141);
            this.label_GA_AUA.TabIndex = 75;
            this.label_GA_AUA.Text = "GA (AUA)";
            this.label_GA_AUA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(624, 23);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(316, 40);
            this.label_title.TabIndex = 70;
            this.label_title.Text = "Fetal Age Summary";
            // 
            // tablelayoutpanel_obbovine_outline
            // 
            this.tablelayoutpanel_obbovine_outline.ColumnCount = 4;
            this.tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.0015F));
            this.tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.33283F));
            this.tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.33283F));
            this.tablelayoutpanel_obbovine_outline.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.33283F));
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label1, 0, 0);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_CRL_val, 1, 2);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_BPD_val, 1, 1);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_BPD, 0, 1);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_CRL, 0, 2);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_BPD_GA, 2, 1);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_CRL_GA, 2, 2);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_BPD_EDD, 3, 1);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_CRL_EDD, 3, 2);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_green_Value_title, 1, 0);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_green_GA_title, 2, 0);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_green_EDD_title, 3, 0);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_GA_AUA, 2, 3);
            this.tablelayoutpanel_obbovine_outline.Controls.Add(this.label_GA_AUA_val, 2, 4);
            this.tablelayoutpanel_obbovine_outline.Location = new System.Drawing.Point(43, 93);
            this.tablelayoutpanel_obbovine_outline.Name = "tablelayoutpanel_obbovine_outline";
            this.tablelayoutpanel_obbovine_outline.RowCount = 5;
            this.tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpanel_obbovine_outline.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tablelayoutpanel_obbovine_outline.Size = new System.Drawing.Size(1435, 718);
            this.tablelayoutpanel_obbovine_outline.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Margin = new System.Windows.Forms.Padding(1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 141);
            this.label1.TabIndex = 76;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_CRL_val
            // 
            this.label_CRL_val.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_CRL_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL_val.Location = new System.Drawing.Point(216, 287);
            this.label_CRL_val.Margin = new System.Windows.Forms.Padding(1);
            this.label_CRL_val.Name = "label_CRL_val";
            this.label_CRL_val.Size = new System.Drawing.Size(404, 141);
            this.label_CRL_val.TabIndex = 72;
            this.label_CRL_val.Text = "---";
            this.label_CRL_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_BPD_val
            // 
            this.label_BPD_val.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label_BPD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BPD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BPD_val.Location = new System.Drawing.Point(216, 144);
            this.label_BPD_val.Margin = new System.Windows.Forms.Padding(1);
            this.label_BPD_val.Name = "label_BPD_val";
            this.label_BPD_val.Size = new System.Drawing.Size(404, 141);
            this.label_BPD_val.TabIndex = 71;
            this.label_BPD_val.Text = "---";
            this.label_BPD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OBBovineTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.tablelayoutpanel_obbovine_outline);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "OBBovineTable";
            this.Size = new System.Drawing.Size(1535, 848);
            this.tablelayoutpanel_obbovine_outline.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_green_Value_title;
        public System.Windows.Forms.Label label_CRL_EDD;
        public System.Windows.Forms.Label label_BPD_EDD;
        public System.Windows.Forms.Label label_green_EDD_title;
        public System.Windows.Forms.Label label_CRL_GA;
        public System.Windows.Forms.Label label_BPD_GA;
        public System.Windows.Forms.Label label_green_GA_title;
        public System.Windows.Forms.Label label_CRL;
        public System.Windows.Forms.Label label_BPD;
        public System.Windows.Forms.Label label_GA_AUA_val;
        public System.Windows.Forms.Label label_GA_AUA;
        private System.Windows.Forms.TableLayoutPanel tablelayoutpanel_obbovine_outline;
        public System.Windows.Forms.Label label_CRL_val;
        public System.Windows.Forms.Label label_BPD_val;
        public System.Windows.Forms.Label label1;
    }
}
