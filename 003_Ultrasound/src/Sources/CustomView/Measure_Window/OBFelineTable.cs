using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Measure_Window
{
    public class OBFelineTable : UserControl
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel_gray_GA_AUA;
        public System.Windows.Forms.Label label_GA_AUA_val;
        private System.Windows.Forms.Panel panel_green_GA_AUA;
        public System.Windows.Forms.Label label_GA_AUA;
        private System.Windows.Forms.Panel panel_gray_BD_EDD;
        public System.Windows.Forms.Label label_BD_EDD;
        private System.Windows.Forms.Panel panel_gray_HD_EDD;
        public System.Windows.Forms.Label label_HD_EDD;
        private System.Windows.Forms.Panel panel_gray_BD_GA;
        public System.Windows.Forms.Label label_BD_GA;
        private System.Windows.Forms.Panel panel_gray_HD_GA;
        public System.Windows.Forms.Label label_HD_GA;
        private System.Windows.Forms.Panel panel_gray_BD_Value;
        public System.Windows.Forms.Label label_BD_val;
        private System.Windows.Forms.Panel panel_gray_HD_Value;
        public System.Windows.Forms.Label label_HD_val;
        private System.Windows.Forms.Panel panel_gray_BD;
        public System.Windows.Forms.Label label_BD;
        private System.Windows.Forms.Panel panel_gray_HD;
        public System.Windows.Forms.Label label_HD;
        private System.Windows.Forms.Label label_title;
        public System.Windows.Forms.Label label_green_Value_title;
        private System.Windows.Forms.Panel panel_green_Value;
        private System.Windows.Forms.Panel panel_green_untitle;
        public System.Windows.Forms.Label label_green_GA_title;
        private System.Windows.Forms.Panel panel_green_GA;
        public System.Windows.Forms.Label label_green_EDD_title;
        private System.Windows.Forms.Panel panel_green_EDD;

        public OBFelineTable()
        {
            InitializeComponent();
        }
        public void InitialLayout(Font _btnB_Font,float DPI_scale)
        {
            Font panel_font = new Font("微軟正黑體",
                (float)((_btnB_Font.Size* 1.3) / DPI_scale), FontStyle.Bold,
                GraphicsUnit.Pixel, ((byte)(136)));
            Font title_font = new Font("微軟正黑體",
                (float)((_btnB_Font.Size*1.8)/ DPI_scale), FontStyle.Bold,
                GraphicsUnit.Pixel, ((byte)(136)));

            label_title.Font = title_font;
            label_title.Location = new System.Drawing.Point(this.Width / 2 - label_title.Width / 2,
                this.Height / 12 - label_title.Height / 2);

            panel_green_untitle.Size = new Size(this.Width / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_green_untitle.Location = new Point(this.Width / 14 - panel_green_untitle.Width / 2,
                this.Height * 3 / 12 - panel_green_untitle.Height / 2);

            panel_green_Value.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_green_Value.Location = new Point(this.Width * 4 / 14 - panel_green_Value.Width / 2,
                this.Height * 3 / 12 - panel_green_Value.Height / 2);
            label_green_Value_title.Font = panel_font;
            label_green_Value_title.Location = new Point(panel_green_Value.Width / 2 - label_green_Value_title.Width / 2,
                panel_green_Value.Height / 2 - label_green_Value_title.Height / 2);

            panel_green_GA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_green_GA.Location = new Point(this.Width * 8 / 14 - panel_green_GA.Width / 2,
                this.Height * 3 / 12 - panel_green_GA.Height / 2);
            label_green_GA_title.Font = panel_font;
            label_green_GA_title.Location = new Point(panel_green_GA.Width / 2 - label_green_GA_title.Width / 2,
                panel_green_GA.Height / 2 - label_green_GA_title.Height / 2);

            panel_green_EDD.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_green_EDD.Location = new Point(this.Width * 12 / 14 - panel_green_EDD.Width / 2,
                this.Height * 3 / 12 - panel_green_EDD.Height / 2);
            label_green_EDD_title.Font = panel_font;
            label_green_EDD_title.Location = new Point(panel_green_EDD.Width / 2 - label_green_EDD_title.Width / 2,
                panel_green_EDD.Height / 2 - label_green_EDD_title.Height / 2);

            panel_gray_HD.Size = new Size(this.Width / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_HD.Location = new Point(this.Width / 14 - panel_gray_HD.Width / 2,
                this.Height * 5 / 12 - panel_gray_HD.Height / 2);
            label_HD.Font = panel_font;
            label_HD.Location = new Point(panel_gray_HD.Width / 2 - label_HD.Width / 2,
                panel_gray_HD.Height / 2 - label_HD.Height / 2);

            panel_gray_HD_Value.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_HD_Value.Location = new Point(this.Width * 4 / 14 - panel_gray_HD_Value.Width / 2,
                this.Height * 5 / 12 - panel_gray_HD_Value.Height / 2);
            label_HD_val.Font = panel_font;
            label_HD_val.Location = new Point(panel_gray_HD_Value.Width / 2 - label_HD_val.Width / 2,
                panel_gray_HD_Value.Height / 2 - label_HD_val.Height / 2);

            panel_gray_HD_GA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_HD_GA.Location = new Point(this.Width * 8 / 14 - panel_gray_HD_GA.Width / 2,
                this.Height * 5 / 12 - panel_gray_HD_GA.Height / 2);
            label_HD_GA.Font = panel_font;
            label_HD_GA.Location = new Point(panel_gray_HD_GA.Width / 2 - label_HD_GA.Width / 2,
                panel_gray_HD_GA.Height / 2 - label_HD_GA.Height / 2);

            panel_gray_HD_EDD.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_HD_EDD.Location = new Point(this.Width * 12 / 14 - panel_gray_HD_EDD.Width / 2,
                this.Height * 5 / 12 - panel_gray_HD_EDD.Height / 2);
            label_HD_EDD.Font = panel_font;
            label_HD_EDD.Location = new Point(panel_gray_HD_EDD.Width / 2 - label_HD_EDD.Width / 2,
                panel_gray_HD_EDD.Height / 2 - label_HD_EDD.Height / 2);


            panel_gray_BD.Size = new Size(this.Width / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_BD.Location = new Point(this.Width / 14 - panel_gray_BD.Width / 2,
                this.Height * 7 / 12 - panel_gray_BD.Height / 2);
            label_BD.Font = panel_font;
            label_BD.Location = new Point(panel_gray_BD.Width / 2 - label_BD.Width / 2,
                panel_gray_BD.Height / 2 - label_BD.Height / 2);

            panel_gray_BD_Value.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_BD_Value.Location = new Point(this.Width * 4 / 14 - panel_gray_BD_Value.Width / 2,
                this.Height * 7 / 12 - panel_gray_BD_Value.Height / 2);
            label_BD_val.Font = panel_font;
            label_BD_val.Location = new Point(panel_gray_BD_Value.Width / 2 - label_BD_val.Width / 2,
                panel_gray_BD_Value.Height / 2 - label_BD_val.Height / 2);

            panel_gray_BD_GA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_BD_GA.Location = new Point(this.Width * 8 / 14 - panel_gray_BD_GA.Width / 2,
                this.Height * 7 / 12 - panel_gray_BD_GA.Height / 2);
            label_BD_GA.Font = panel_font;
            label_BD_GA.Location = new Point(panel_gray_BD_GA.Width / 2 - label_BD_GA.Width / 2,
                panel_gray_BD_GA.Height / 2 - label_BD_GA.Height / 2);

            panel_gray_BD_EDD.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_BD_EDD.Location = new Point(this.Width * 12 / 14 - panel_gray_BD_EDD.Width / 2,
                this.Height * 7 / 12 - panel_gray_BD_EDD.Height / 2);
            label_BD_EDD.Font = panel_font;
            label_BD_EDD.Location = new Point(panel_gray_BD_EDD.Width / 2 - label_BD_EDD.Width / 2,
                panel_gray_BD_EDD.Height / 2 - label_BD_EDD.Height / 2);


            panel_green_GA_AUA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_green_GA_AUA.Location = new Point(this.Width * 8 / 14 - panel_green_GA_AUA.Width / 2,
                this.Height * 9 / 12 - panel_green_GA_AUA.Height / 2);
            label_GA_AUA.Font = panel_font;
            label_GA_AUA.Location = new Point(panel_green_GA_AUA.Width / 2 - label_GA_AUA.Width / 2,
                panel_green_GA_AUA.Height / 2 - label_GA_AUA.Height / 2);

            panel_gray_GA_AUA.Size = new Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 6 - this.Height / 80);
            panel_gray_GA_AUA.Location = new Point(this.Width * 8 / 14 - panel_gray_GA_AUA.Width / 2,
                this.Height * 11 / 12 - panel_gray_GA_AUA.Height / 2);
            label_GA_AUA_val.Font = panel_font;
            label_GA_AUA_val.Location = new Point(panel_gray_GA_AUA.Width / 2 - label_GA_AUA_val.Width / 2,
                panel_gray_GA_AUA.Height / 2 - label_GA_AUA_val.Height / 2);

            SetLabelsForeColor();

        }
        private void SetLabelsForeColor()
        {
            if (label_HD_val.Text == "---")
            {
                label_HD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_HD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }

            if (label_BD_val.Text == "---")
            {
                label_BD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                label_BD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }
        }
        public void OBFelineTableValueReset()
        {
            label_HD_val.Text = "---";
            label_HD_GA.Text = "---";
            label_HD_EDD.Text = "---";
            label_BD_val.Text = "---";
            label_BD_GA.Text = "---";
            label_BD_EDD.Text = "---";
            label_GA_AUA_val.Text = "---";
        }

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
            this.panel_gray_GA_AUA = new System.Windows.Forms.Panel();
            this.label_GA_AUA_val = new System.Windows.Forms.Label();
            this.panel_green_GA_AUA = new System.Windows.Forms.Panel();
            this.label_GA_AUA = new System.Windows.Forms.Label();
            this.panel_gray_BD_EDD = new System.Windows.Forms.Panel();
            this.label_BD_EDD = new System.Windows.Forms.Label();
            this.panel_gray_HD_EDD = new System.Windows.Forms.Panel();
            this.label_HD_EDD = new System.Windows.Forms.Label();
            this.panel_gray_BD_GA = new System.Windows.Forms.Panel();
            this.label_BD_GA = new System.Windows.Forms.Label();
            this.panel_gray_HD_GA = new System.Windows.Forms.Panel();
            this.label_HD_GA = new System.Windows.Forms.Label();
            this.panel_gray_BD_Value = new System.Windows.Forms.Panel();
            this.label_BD_val = new System.Windows.Forms.Label();
            this.panel_gray_HD_Value = new System.Windows.Forms.Panel();
            this.label_HD_val = new System.Windows.Forms.Label();
            this.panel_gray_BD = new System.Windows.Forms.Panel();
            this.label_BD = new System.Windows.Forms.Label();
            this.panel_gray_HD = new System.Windows.Forms.Panel();
            this.label_HD = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.label_green_Value_title = new System.Windows.Forms.Label();
            this.panel_green_Value = new System.Windows.Forms.Panel();
            this.panel_green_untitle = new System.Windows.Forms.Panel();
            this.label_green_GA_title = new System.Windows.Forms.Label();
            this.panel_green_GA = new System.Windows.Forms.Panel();
            this.label_green_EDD_title = new System.Windows.Forms.Label();
            this.panel_green_EDD = new System.Windows.Forms.Panel();
            this.panel_gray_GA_AUA.SuspendLayout();
            this.panel_green_GA_AUA.SuspendLayout();
            this.panel_gray_BD_EDD.SuspendLayout();
            this.panel_gray_HD_EDD.SuspendLayout();
            this.panel_gray_BD_GA.SuspendLayout();
            this.panel_gray_HD_GA.SuspendLayout();
            this.panel_gray_BD_Value.SuspendLayout();
            this.panel_gray_HD_Value.SuspendLayout();
            this.panel_gray_BD.SuspendLayout();
            this.panel_gray_HD.SuspendLayout();
            this.panel_green_Value.SuspendLayout();
            this.panel_green_GA.SuspendLayout();
            this.panel_green_EDD.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_gray_GA_AUA
            // 
            this.panel_gray_GA_AUA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_GA_AUA.Controls.Add(this.label_GA_AUA_val);
            this.panel_gray_GA_AUA.Location = new System.Drawing.Point(461, 402);
            this.panel_gray_GA_AUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_GA_AUA.Name = "panel_gray_GA_AUA";
            this.panel_gray_GA_AUA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_GA_AUA.TabIndex = 89;
            // 
            // label_GA_AUA_val
            // 
            this.label_GA_AUA_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GA_AUA_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GA_AUA_val.Location = new System.Drawing.Point(0, 0);
            this.label_GA_AUA_val.Name = "label_GA_AUA_val";
            this.label_GA_AUA_val.Size = new System.Drawing.Size(269, 73);
            this.label_GA_AUA_val.TabIndex = 8;
            this.label_GA_AUA_val.Text = "---";
            this.label_GA_AUA_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA_AUA
            // 
            this.panel_green_GA_AUA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_GA_AUA.Controls.Add(this.label_GA_AUA);
            this.panel_green_GA_AUA.Location = new System.Drawing.Point(461, 322);
            this.panel_green_GA_AUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_GA_AUA.Name = "panel_green_GA_AUA";
            this.panel_green_GA_AUA.Size = new System.Drawing.Size(269, 73);
            this.panel_green_GA_AUA.TabIndex = 79;
            // 
            // label_GA_AUA
            // 
            this.label_GA_AUA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GA_AUA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GA_AUA.Location = new System.Drawing.Point(0, 0);
            this.label_GA_AUA.Name = "label_GA_AUA";
            this.label_GA_AUA.Size = new System.Drawing.Size(269, 73);
            this.label_GA_AUA.TabIndex = 10;
            this.label_GA_AUA.Text = "GA (AUA)";
            this.label_GA_AUA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD_EDD
            // 
            this.panel_gray_BD_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD_EDD.Controls.Add(this.label_BD_EDD);
            this.panel_gray_BD_EDD.Location = new System.Drawing.Point(737, 239);
            this.panel_gray_BD_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD_EDD.Name = "panel_gray_BD_EDD";
            this.panel_gray_BD_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_gray_BD_EDD.TabIndex = 91;
            // 
            // label_BD_EDD
            // 
            this.label_BD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD_EDD.Location = new System.Drawing.Point(0, 0);
            this.label_BD_EDD.Name = "label_BD_EDD";
            this.label_BD_EDD.Size = new System.Drawing.Size(252, 73);
            this.label_BD_EDD.TabIndex = 8;
            this.label_BD_EDD.Text = "---";
            this.label_BD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD_EDD
            // 
            this.panel_gray_HD_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD_EDD.Controls.Add(this.label_HD_EDD);
            this.panel_gray_HD_EDD.Location = new System.Drawing.Point(737, 158);
            this.panel_gray_HD_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD_EDD.Name = "panel_gray_HD_EDD";
            this.panel_gray_HD_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_gray_HD_EDD.TabIndex = 88;
            // 
            // label_HD_EDD
            // 
            this.label_HD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD_EDD.Location = new System.Drawing.Point(0, 0);
            this.label_HD_EDD.Name = "label_HD_EDD";
            this.label_HD_EDD.Size = new System.Drawing.Size(252, 73);
            this.label_HD_EDD.TabIndex = 8;
            this.label_HD_EDD.Text = "---";
            this.label_HD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD_GA
            // 
            this.panel_gray_BD_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD_GA.Controls.Add(this.label_BD_GA);
            this.panel_gray_BD_GA.Location = new System.Drawing.Point(461, 239);
            this.panel_gray_BD_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD_GA.Name = "panel_gray_BD_GA";
            this.panel_gray_BD_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_BD_GA.TabIndex = 90;
            // 
            // label_BD_GA
            // 
            this.label_BD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD_GA.Location = new System.Drawing.Point(0, 0);
            this.label_BD_GA.Name = "label_BD_GA";
            this.label_BD_GA.Size = new System.Drawing.Size(269, 73);
            this.label_BD_GA.TabIndex = 8;
            this.label_BD_GA.Text = "---";
            this.label_BD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD_GA
            // 
            this.panel_gray_HD_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD_GA.Controls.Add(this.label_HD_GA);
            this.panel_gray_HD_GA.Location = new System.Drawing.Point(461, 158);
            this.panel_gray_HD_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD_GA.Name = "panel_gray_HD_GA";
            this.panel_gray_HD_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_HD_GA.TabIndex = 87;
            // 
            // label_HD_GA
            // 
            this.label_HD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD_GA.Location = new System.Drawing.Point(0, 0);
            this.label_HD_GA.Name = "label_HD_GA";
            this.label_HD_GA.Size = new System.Drawing.Size(269, 73);
            this.label_HD_GA.TabIndex = 8;
            this.label_HD_GA.Text = "---";
            this.label_HD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD_Value
            // 
            this.panel_gray_BD_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD_Value.Controls.Add(this.label_BD_val);
            this.panel_gray_BD_Value.Location = new System.Drawing.Point(162, 239);
            this.panel_gray_BD_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD_Value.Name = "panel_gray_BD_Value";
            this.panel_gray_BD_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_gray_BD_Value.TabIndex = 86;
            // 
            // label_BD_val
            // 
            this.label_BD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD_val.Location = new System.Drawing.Point(0, 0);
            this.label_BD_val.Name = "label_BD_val";
            this.label_BD_val.Size = new System.Drawing.Size(292, 73);
            this.label_BD_val.TabIndex = 8;
            this.label_BD_val.Text = "---";
            this.label_BD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD_Value
            // 
            this.panel_gray_HD_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD_Value.Controls.Add(this.label_HD_val);
            this.panel_gray_HD_Value.Location = new System.Drawing.Point(162, 158);
            this.panel_gray_HD_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD_Value.Name = "panel_gray_HD_Value";
            this.panel_gray_HD_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_gray_HD_Value.TabIndex = 85;
            // 
            // label_HD_val
            // 
            this.label_HD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD_val.Location = new System.Drawing.Point(0, 0);
            this.label_HD_val.Name = "label_HD_val";
            this.label_HD_val.Size = new System.Drawing.Size(292, 73);
            this.label_HD_val.TabIndex = 8;
            this.label_HD_val.Text = "---";
            this.label_HD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD
            // 
            this.panel_gray_BD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD.Controls.Add(this.label_BD);
            this.panel_gray_BD.Location = new System.Drawing.Point(29, 239);
            this.panel_gray_BD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD.Name = "panel_gray_BD";
            this.panel_gray_BD.Size = new System.Drawing.Size(126, 73);
            this.panel_gray_BD.TabIndex = 84;
            // 
            // label_BD
            // 
            this.label_BD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD.Location = new System.Drawing.Point(0, 0);
            this.label_BD.Name = "label_BD";
            this.label_BD.Size = new System.Drawing.Size(126, 73);
            this.label_BD.TabIndex = 8;
            this.label_BD.Text = "BD";
            this.label_BD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD
            // 
            this.panel_gray_HD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD.Controls.Add(this.label_HD);
            this.panel_gray_HD.Location = new System.Drawing.Point(29, 158);
            this.panel_gray_HD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD.Name = "panel_gray_HD";
            this.panel_gray_HD.Size = new System.Drawing.Size(126, 73);
            this.panel_gray_HD.TabIndex = 83;
            // 
            // label_HD
            // 
            this.label_HD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD.Location = new System.Drawing.Point(0, 0);
            this.label_HD.Name = "label_HD";
            this.label_HD.Size = new System.Drawing.Size(126, 73);
            this.label_HD.TabIndex = 8;
            this.label_HD.Text = "HD";
            this.label_HD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(327, 22);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(316, 40);
            this.label_title.TabIndex = 69;
            this.label_title.Text = "Fetal Age Summary";
            // 
            // label_green_Value_title
            // 
            this.label_green_Value_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_Value_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_Value_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_Value_title.Location = new System.Drawing.Point(0, 0);
            this.label_green_Value_title.Name = "label_green_Value_title";
            this.label_green_Value_title.Size = new System.Drawing.Size(292, 73);
            this.label_green_Value_title.TabIndex = 10;
            this.label_green_Value_title.Text = "Value";
            this.label_green_Value_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_Value
            // 
            this.panel_green_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_Value.Controls.Add(this.label_green_Value_title);
            this.panel_green_Value.Location = new System.Drawing.Point(162, 78);
            this.panel_green_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_Value.Name = "panel_green_Value";
            this.panel_green_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_green_Value.TabIndex = 75;
            // 
            // panel_green_untitle
            // 
            this.panel_green_untitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_untitle.Location = new System.Drawing.Point(29, 78);
            this.panel_green_untitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_untitle.Name = "panel_green_untitle";
            this.panel_green_untitle.Size = new System.Drawing.Size(126, 73);
            this.panel_green_untitle.TabIndex = 76;
            // 
            // label_green_GA_title
            // 
            this.label_green_GA_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_GA_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_GA_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_GA_title.Location = new System.Drawing.Point(0, 0);
            this.label_green_GA_title.Name = "label_green_GA_title";
            this.label_green_GA_title.Size = new System.Drawing.Size(269, 73);
            this.label_green_GA_title.TabIndex = 10;
            this.label_green_GA_title.Text = "GA";
            this.label_green_GA_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA
            // 
            this.panel_green_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_GA.Controls.Add(this.label_green_GA_title);
            this.panel_green_GA.Location = new System.Drawing.Point(461, 78);
            this.panel_green_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_GA.Name = "panel_green_GA";
            this.panel_green_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_green_GA.TabIndex = 77;
            // 
            // label_green_EDD_title
            // 
            this.label_green_EDD_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_EDD_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_EDD_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_EDD_title.Location = new System.Drawing.Point(0, 0);
            this.label_green_EDD_title.Name = "label_green_EDD_title";
            this.label_green_EDD_title.Size = new System.Drawing.Size(252, 73);
            this.label_green_EDD_title.TabIndex = 10;
            this.label_green_EDD_title.Text = "EDD";
            this.label_green_EDD_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_EDD
            // 
            this.panel_green_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_EDD.Controls.Add(this.label_green_EDD_title);
            this.panel_green_EDD.Location = new System.Drawing.Point(737, 78);
            this.panel_green_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_EDD.Name = "panel_green_EDD";
            this.panel_green_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_green_EDD.TabIndex = 78;
            // 
            // OBFelineTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.panel_gray_GA_AUA);
            this.Controls.Add(this.panel_green_GA_AUA);
            this.Controls.Add(this.panel_gray_BD_EDD);
            this.Controls.Add(this.panel_gray_HD_EDD);
            this.Controls.Add(this.panel_gray_BD_GA);
            this.Controls.Add(this.panel_gray_HD_GA);
            this.Controls.Add(this.panel_gray_BD_Value);
            this.Controls.Add(this.panel_gray_HD_Value);
            this.Controls.Add(this.panel_gray_BD);
            this.Controls.Add(this.panel_gray_HD);
            this.Controls.Add(this.panel_green_EDD);
            this.Controls.Add(this.panel_green_GA);
            this.Controls.Add(this.panel_green_untitle);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.panel_green_Value);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OBFelineTable";
            this.Size = new System.Drawing.Size(1023, 497);
            this.panel_gray_GA_AUA.ResumeLayout(false);
            this.panel_green_GA_AUA.ResumeLayout(false);
            this.panel_gray_BD_EDD.ResumeLayout(false);
            this.panel_gray_HD_EDD.ResumeLayout(false);
            this.panel_gray_BD_GA.ResumeLayout(false);
            this.panel_gray_HD_GA.ResumeLayout(false);
            this.panel_gray_BD_Value.ResumeLayout(false);
            this.panel_gray_HD_Value.ResumeLayout(false);
            this.panel_gray_BD.ResumeLayout(false);
            this.panel_gray_HD.ResumeLayout(false);
            this.panel_green_Value.ResumeLayout(false);
            this.panel_green_GA.ResumeLayout(false);
            this.panel_green_EDD.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }


}
