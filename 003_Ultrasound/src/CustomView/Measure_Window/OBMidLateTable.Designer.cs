using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure_Window
{
    partial class OBMidLateTable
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
            this.label_title = new Label();
            this.panel_gray_LMP = new Panel();
            this.label_LMP_val = new Label();
            this.label_LMP = new Label();
            this.label_DOC = new Label();
            this.label_EDD = new Label();
            this.label_GA_EDD = new Label();
            this.panel_green_Value_1 = new Panel();
            this.label_green_Value_1_title = new Label();
            this.panel_gray_DOC = new Panel();
            this.label_DOC_val = new Label();
            this.panel_gray_EDD = new Panel();
            this.label_EDD_val = new Label();
            this.panel_gray_GA_EDD = new Panel();
            this.label_GA_EDD_val = new Label();
            this.panel_green_untitle_1 = new Panel();
            this.panel_green_GA_1 = new Panel();
            this.label_green_GA_1_title = new Label();
            this.panel_green_EDD_1 = new Panel();
            this.label_green_EDD_1_title = new Label();
            this.panel_gray_AC = new Panel();
            this.label_AC = new Label();
            this.panel_gray_HC = new Panel();
            this.label_HC = new Label();
            this.panel_gray_BPD = new Panel();
            this.label_BPD = new Label();
            this.panel_gray_FL = new Panel();
            this.label_FL = new Label();
            this.panel_gray_AC_Value = new Panel();
            this.label_AC_Value = new Label();
            this.panel_gray_HC_Value = new Panel();
            this.label_HC_Value = new Label();
            this.panel_gray_BPD_Value = new Panel();
            this.label_BPD_Value = new Label();
            this.panel_gray_FL_Value = new Panel();
            this.label_FL_Value = new Label();
            this.panel_gray_AC_GA = new Panel();
            this.label_AC_GA = new Label();
            this.panel_gray_HC_GA = new Panel();
            this.label_HC_GA = new Label();
            this.panel_gray_BPD_GA = new Panel();
            this.label_BPD_GA = new Label();
            this.panel_gray_FL_GA = new Panel();
            this.label_FL_GA = new Label();
            this.panel_gray_AC_EDD = new Panel();
            this.label_AC_EDD = new Label();
            this.panel_gray_HC_EDD = new Panel();
            this.label_HC_EDD = new Label();
            this.panel_gray_BPD_EDD = new Panel();
            this.label_BPD_EDD = new Label();
            this.panel_gray_FL_EDD = new Panel();
            this.label_FL_EDD = new Label();
            this.panel_green_EFW = new Panel();
            this.label_green_EFW_title = new Label();
            this.panel_gray_EFW = new Panel();
            this.label_EFW_Value = new Label();
            this.panel_green_GA_AUA = new Panel();
            this.label_GA_AUA = new Label();
            this.panel_gray_GA_AUA = new Panel();
            this.label_GA_AUA_Value = new Label();
            this.tableLayoutPanel_subtitle = new TableLayoutPanel();
            this.tableLayoutPanel_measurements = new TableLayoutPanel();
            this.panel_green_untitle_2 = new Panel();
            this.panel_green_EDD_2 = new Panel();
            this.label_green_EDD_2_title = new Label();
            this.panel_green_Value_2 = new Panel();
            this.label_green_Value_2_title = new Label();
            this.panel_green_GA_2 = new Panel();
            this.label_green_GA_2_title = new Label();
            this.panel_gray_TCD = new Panel();
            this.label_TCD = new Label();
            this.panel_gray_TL = new Panel();
            this.label_TL = new Label();
            this.panel_gray_FIB = new Panel();
            this.label_FIB = new Label();
            this.panel_gray_HL = new Panel();
            this.label_HL = new Label();
            this.panel_gray_RAD = new Panel();
            this.label_RAD = new Label();
            this.panel_gray_UL = new Panel();
            this.label_UL = new Label();
            this.panel_gray_TCD_Value = new Panel();
            this.label_TCD_Value = new Label();
            this.panel_gray_TL_Value = new Panel();
            this.label_TL_Value = new Label();
            this.panel_gray_FIB_Value = new Panel();
            this.label_FIB_Value = new Label();
            this.panel_gray_HL_Value = new Panel();
            this.label_HL_Value = new Label();
            this.panel_gray_RAD_Value = new Panel();
            this.label_RAD_Value = new Label();
            this.panel_gray_UL_Value = new Panel();
            this.label_UL_Value = new Label();
            this.panel_gray_TCD_GA = new Panel();
            this.label_TCD_GA = new Label();
            this.panel_gray_TL_GA = new Panel();
            this.label_TL_GA = new Label();
            this.panel_gray_FIB_GA = new Panel();
            this.label_FIB_GA = new Label();
            this.panel_gray_HL_GA = new Panel();
            this.label_HL_GA = new Label();
            this.panel_gray_RAD_GA = new Panel();
            this.label_RAD_GA = new Label();
            this.panel_gray_UL_GA = new Panel();
            this.label_UL_GA = new Label();
            this.panel_gray_TCD_EDD = new Panel();
            this.label_TCD_EDD = new Label();
            this.panel_gray_TL_EDD = new Panel();
            this.label_TL_EDD = new Label();
            this.panel_gray_FIB_EDD = new Panel();
            this.label_FIB_EDD = new Label();
            this.panel_gray_HL_EDD = new Panel();
            this.label_HL_EDD = new Label();
            this.panel_gray_RAD_EDD = new Panel();
            this.label_RAD_EDD = new Label();
            this.panel_gray_UL_EDD = new Panel();
            this.label_UL_EDD = new Label();
            this.panel_gray_LMP.SuspendLayout();
            this.panel_green_Value_1.SuspendLayout();
            this.panel_gray_DOC.SuspendLayout();
            this.panel_gray_EDD.SuspendLayout();
            this.panel_gray_GA_EDD.SuspendLayout();
            this.panel_green_GA_1.SuspendLayout();
            this.panel_green_EDD_1.SuspendLayout();
            this.panel_gray_AC.SuspendLayout();
            this.panel_gray_HC.SuspendLayout();
            this.panel_gray_BPD.SuspendLayout();
            this.panel_gray_FL.SuspendLayout();
            this.panel_gray_AC_Value.SuspendLayout();
            this.panel_gray_HC_Value.SuspendLayout();
            this.panel_gray_BPD_Value.SuspendLayout();
            this.panel_gray_FL_Value.SuspendLayout();
            this.panel_gray_AC_GA.SuspendLayout();
            this.panel_gray_HC_GA.SuspendLayout();
            this.panel_gray_BPD_GA.SuspendLayout();
            this.panel_gray_FL_GA.SuspendLayout();
            this.panel_gray_AC_EDD.SuspendLayout();
            this.panel_gray_HC_EDD.SuspendLayout();
            this.panel_gray_BPD_EDD.SuspendLayout();
            this.panel_gray_FL_EDD.SuspendLayout();
            this.panel_green_EFW.SuspendLayout();
            this.panel_gray_EFW.SuspendLayout();
            this.panel_green_GA_AUA.SuspendLayout();
            this.panel_gray_GA_AUA.SuspendLayout();
            this.tableLayoutPanel_subtitle.SuspendLayout();
            this.tableLayoutPanel_measurements.SuspendLayout();
            this.panel_green_EDD_2.SuspendLayout();
            this.panel_green_Value_2.SuspendLayout();
            this.panel_green_GA_2.SuspendLayout();
            this.panel_gray_TCD.SuspendLayout();
            this.panel_gray_TL.SuspendLayout();
            this.panel_gray_FIB.SuspendLayout();
            this.panel_gray_HL.SuspendLayout();
            this.panel_gray_RAD.SuspendLayout();
            this.panel_gray_UL.SuspendLayout();
            this.panel_gray_TCD_Value.SuspendLayout();
            this.panel_gray_TL_Value.SuspendLayout();
            this.panel_gray_FIB_Value.SuspendLayout();
            this.panel_gray_HL_Value.SuspendLayout();
            this.panel_gray_RAD_Value.SuspendLayout();
            this.panel_gray_UL_Value.SuspendLayout();
            this.panel_gray_TCD_GA.SuspendLayout();
            this.panel_gray_TL_GA.SuspendLayout();
            this.panel_gray_FIB_GA.SuspendLayout();
            this.panel_gray_HL_GA.SuspendLayout();
            this.panel_gray_RAD_GA.SuspendLayout();
            this.panel_gray_UL_GA.SuspendLayout();
            this.panel_gray_TCD_EDD.SuspendLayout();
            this.panel_gray_TL_EDD.SuspendLayout();
            this.panel_gray_FIB_EDD.SuspendLayout();
            this.panel_gray_HL_EDD.SuspendLayout();
            this.panel_gray_RAD_EDD.SuspendLayout();
            this.panel_gray_UL_EDD.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.BackColor = Color.Transparent;
            this.label_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_title.ForeColor = Color.Gainsboro;
            this.label_title.Location = new Point(383, 11);
            this.label_title.Name = "label_title";
            this.label_title.Size = new Size(268, 35);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "Fetal Age Summary";
            this.label_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_LMP
            // 
            this.panel_gray_LMP.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_LMP.Controls.Add(this.label_LMP_val);
            this.panel_gray_LMP.Dock = DockStyle.Fill;
            this.panel_gray_LMP.Location = new Point(1, 49);
            this.panel_gray_LMP.Margin = new Padding(1);
            this.panel_gray_LMP.Name = "panel_gray_LMP";
            this.panel_gray_LMP.Size = new Size(254, 47);
            this.panel_gray_LMP.TabIndex = 4;
            this.panel_gray_LMP.Paint += new PaintEventHandler(this.panel_gray_LMP_Paint);
            // 
            // label_LMP_val
            // 
            this.label_LMP_val.BackColor = Color.Transparent;
            this.label_LMP_val.Dock = DockStyle.Fill;
            this.label_LMP_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_LMP_val.ForeColor = Color.Gainsboro;
            this.label_LMP_val.Location = new Point(0, 0);
            this.label_LMP_val.Name = "label_LMP_val";
            this.label_LMP_val.Size = new Size(254, 47);
            this.label_LMP_val.TabIndex = 8;
            this.label_LMP_val.Text = "mm/dd/yyyy";
            this.label_LMP_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_LMP
            // 
            this.label_LMP.AutoSize = true;
            this.label_LMP.Dock = DockStyle.Fill;
            this.label_LMP.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_LMP.ForeColor = Color.Gainsboro;
            this.label_LMP.Location = new Point(1, 1);
            this.label_LMP.Margin = new Padding(1);
            this.label_LMP.Name = "label_LMP";
            this.label_LMP.Size = new Size(254, 46);
            this.label_LMP.TabIndex = 1;
            this.label_LMP.Text = "LMP";
            this.label_LMP.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_DOC
            // 
            this.label_DOC.AutoSize = true;
            this.label_DOC.Dock = DockStyle.Fill;
            this.label_DOC.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_DOC.ForeColor = Color.Gainsboro;
            this.label_DOC.Location = new Point(259, 0);
            this.label_DOC.Name = "label_DOC";
            this.label_DOC.Size = new Size(250, 48);
            this.label_DOC.TabIndex = 1;
            this.label_DOC.Text = "DOC";
            this.label_DOC.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_EDD
            // 
            this.label_EDD.AutoSize = true;
            this.label_EDD.Dock = DockStyle.Fill;
            this.label_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_EDD.ForeColor = Color.Gainsboro;
            this.label_EDD.Location = new Point(515, 0);
            this.label_EDD.Name = "label_EDD";
            this.label_EDD.Size = new Size(250, 48);
            this.label_EDD.TabIndex = 1;
            this.label_EDD.Text = "EDD";
            this.label_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_GA_EDD
            // 
            this.label_GA_EDD.AutoSize = true;
            this.label_GA_EDD.Dock = DockStyle.Fill;
            this.label_GA_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_EDD.ForeColor = Color.Gainsboro;
            this.label_GA_EDD.Location = new Point(771, 0);
            this.label_GA_EDD.Name = "label_GA_EDD";
            this.label_GA_EDD.Size = new Size(250, 48);
            this.label_GA_EDD.TabIndex = 2;
            this.label_GA_EDD.Text = "GA (EDD)";
            this.label_GA_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_Value_1
            // 
            this.panel_green_Value_1.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_Value_1.Controls.Add(this.label_green_Value_1_title);
            this.panel_green_Value_1.Dock = DockStyle.Fill;
            this.panel_green_Value_1.Location = new Point(164, 1);
            this.panel_green_Value_1.Margin = new Padding(1);
            this.panel_green_Value_1.Name = "panel_green_Value_1";
            this.panel_green_Value_1.Size = new Size(284, 36);
            this.panel_green_Value_1.TabIndex = 13;
            // 
            // label_green_Value_1_title
            // 
            this.label_green_Value_1_title.BackColor = Color.Transparent;
            this.label_green_Value_1_title.Dock = DockStyle.Fill;
            this.label_green_Value_1_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_Value_1_title.ForeColor = Color.Gainsboro;
            this.label_green_Value_1_title.Location = new Point(0, 0);
            this.label_green_Value_1_title.Name = "label_green_Value_1_title";
            this.label_green_Value_1_title.Size = new Size(284, 36);
            this.label_green_Value_1_title.TabIndex = 10;
            this.label_green_Value_1_title.Text = "Value";
            this.label_green_Value_1_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_DOC
            // 
            this.panel_gray_DOC.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_DOC.Controls.Add(this.label_DOC_val);
            this.panel_gray_DOC.Dock = DockStyle.Fill;
            this.panel_gray_DOC.Location = new Point(257, 49);
            this.panel_gray_DOC.Margin = new Padding(1);
            this.panel_gray_DOC.Name = "panel_gray_DOC";
            this.panel_gray_DOC.Size = new Size(254, 47);
            this.panel_gray_DOC.TabIndex = 21;
            this.panel_gray_DOC.Paint += new PaintEventHandler(this.panel_gray_DOC_Paint);
            // 
            // label_DOC_val
            // 
            this.label_DOC_val.BackColor = Color.Transparent;
            this.label_DOC_val.Dock = DockStyle.Fill;
            this.label_DOC_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_DOC_val.ForeColor = Color.Gainsboro;
            this.label_DOC_val.Location = new Point(0, 0);
            this.label_DOC_val.Name = "label_DOC_val";
            this.label_DOC_val.Size = new Size(254, 47);
            this.label_DOC_val.TabIndex = 8;
            this.label_DOC_val.Text = "mm/dd/yyyy";
            this.label_DOC_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_EDD
            // 
            this.panel_gray_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_EDD.Controls.Add(this.label_EDD_val);
            this.panel_gray_EDD.Dock = DockStyle.Fill;
            this.panel_gray_EDD.Location = new Point(513, 49);
            this.panel_gray_EDD.Margin = new Padding(1);
            this.panel_gray_EDD.Name = "panel_gray_EDD";
            this.panel_gray_EDD.Size = new Size(254, 47);
            this.panel_gray_EDD.TabIndex = 22;
            this.panel_gray_EDD.Paint += new PaintEventHandler(this.panel_gray_EDD_Paint);
            // 
            // label_EDD_val
            // 
            this.label_EDD_val.BackColor = Color.Transparent;
            this.label_EDD_val.Dock = DockStyle.Fill;
            this.label_EDD_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_EDD_val.ForeColor = Color.Gainsboro;
            this.label_EDD_val.Location = new Point(0, 0);
            this.label_EDD_val.Name = "label_EDD_val";
            this.label_EDD_val.Size = new Size(254, 47);
            this.label_EDD_val.TabIndex = 8;
            this.label_EDD_val.Text = "mm/dd/yyyy";
            this.label_EDD_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GA_EDD
            // 
            this.panel_gray_GA_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GA_EDD.Controls.Add(this.label_GA_EDD_val);
            this.panel_gray_GA_EDD.Dock = DockStyle.Fill;
            this.panel_gray_GA_EDD.Location = new Point(769, 49);
            this.panel_gray_GA_EDD.Margin = new Padding(1);
            this.panel_gray_GA_EDD.Name = "panel_gray_GA_EDD";
            this.panel_gray_GA_EDD.Size = new Size(254, 47);
            this.panel_gray_GA_EDD.TabIndex = 23;
            this.panel_gray_GA_EDD.Paint += new PaintEventHandler(this.panel_gray_GA_EDD_Paint);
            // 
            // label_GA_EDD_val
            // 
            this.label_GA_EDD_val.BackColor = Color.Transparent;
            this.label_GA_EDD_val.Dock = DockStyle.Fill;
            this.label_GA_EDD_val.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_EDD_val.ForeColor = Color.Gainsboro;
            this.label_GA_EDD_val.Location = new Point(0, 0);
            this.label_GA_EDD_val.Name = "label_GA_EDD_val";
            this.label_GA_EDD_val.Size = new Size(254, 47);
            this.label_GA_EDD_val.TabIndex = 8;
            this.label_GA_EDD_val.Text = "---";
            this.label_GA_EDD_val.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_untitle_1
            // 
            this.panel_green_untitle_1.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_untitle_1.Dock = DockStyle.Fill;
            this.panel_green_untitle_1.Location = new Point(1, 1);
            this.panel_green_untitle_1.Margin = new Padding(1);
            this.panel_green_untitle_1.Name = "panel_green_untitle_1";
            this.panel_green_untitle_1.Size = new Size(161, 36);
            this.panel_green_untitle_1.TabIndex = 14;
            // 
            // panel_green_GA_1
            // 
            this.panel_green_GA_1.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_GA_1.Controls.Add(this.label_green_GA_1_title);
            this.panel_green_GA_1.Dock = DockStyle.Fill;
            this.panel_green_GA_1.Location = new Point(450, 1);
            this.panel_green_GA_1.Margin = new Padding(1);
            this.panel_green_GA_1.Name = "panel_green_GA_1";
            this.panel_green_GA_1.Size = new Size(284, 36);
            this.panel_green_GA_1.TabIndex = 14;
            // 
            // label_green_GA_1_title
            // 
            this.label_green_GA_1_title.BackColor = Color.Transparent;
            this.label_green_GA_1_title.Dock = DockStyle.Fill;
            this.label_green_GA_1_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_GA_1_title.ForeColor = Color.Gainsboro;
            this.label_green_GA_1_title.Location = new Point(0, 0);
            this.label_green_GA_1_title.Name = "label_green_GA_1_title";
            this.label_green_GA_1_title.Size = new Size(284, 36);
            this.label_green_GA_1_title.TabIndex = 10;
            this.label_green_GA_1_title.Text = "GA";
            this.label_green_GA_1_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_EDD_1
            // 
            this.panel_green_EDD_1.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_EDD_1.Controls.Add(this.label_green_EDD_1_title);
            this.panel_green_EDD_1.Dock = DockStyle.Fill;
            this.panel_green_EDD_1.Location = new Point(736, 1);
            this.panel_green_EDD_1.Margin = new Padding(1);
            this.panel_green_EDD_1.Name = "panel_green_EDD_1";
            this.panel_green_EDD_1.Size = new Size(286, 36);
            this.panel_green_EDD_1.TabIndex = 15;
            // 
            // label_green_EDD_1_title
            // 
            this.label_green_EDD_1_title.BackColor = Color.Transparent;
            this.label_green_EDD_1_title.Dock = DockStyle.Fill;
            this.label_green_EDD_1_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_EDD_1_title.ForeColor = Color.Gainsboro;
            this.label_green_EDD_1_title.Location = new Point(0, 0);
            this.label_green_EDD_1_title.Name = "label_green_EDD_1_title";
            this.label_green_EDD_1_title.Size = new Size(286, 36);
            this.label_green_EDD_1_title.TabIndex = 10;
            this.label_green_EDD_1_title.Text = "EDD";
            this.label_green_EDD_1_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_AC
            // 
            this.panel_gray_AC.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_AC.Controls.Add(this.label_AC);
            this.panel_gray_AC.Dock = DockStyle.Fill;
            this.panel_gray_AC.Location = new Point(1, 39);
            this.panel_gray_AC.Margin = new Padding(1);
            this.panel_gray_AC.Name = "panel_gray_AC";
            this.panel_gray_AC.Size = new Size(161, 36);
            this.panel_gray_AC.TabIndex = 24;
            // 
            // label_AC
            // 
            this.label_AC.BackColor = Color.Transparent;
            this.label_AC.Dock = DockStyle.Fill;
            this.label_AC.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_AC.ForeColor = Color.Gainsboro;
            this.label_AC.Location = new Point(0, 0);
            this.label_AC.Name = "label_AC";
            this.label_AC.Size = new Size(161, 36);
            this.label_AC.TabIndex = 8;
            this.label_AC.Text = "AC";
            this.label_AC.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HC
            // 
            this.panel_gray_HC.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HC.Controls.Add(this.label_HC);
            this.panel_gray_HC.Dock = DockStyle.Fill;
            this.panel_gray_HC.Location = new Point(1, 77);
            this.panel_gray_HC.Margin = new Padding(1);
            this.panel_gray_HC.Name = "panel_gray_HC";
            this.panel_gray_HC.Size = new Size(161, 36);
            this.panel_gray_HC.TabIndex = 25;
            // 
            // label_HC
            // 
            this.label_HC.BackColor = Color.Transparent;
            this.label_HC.Dock = DockStyle.Fill;
            this.label_HC.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HC.ForeColor = Color.Gainsboro;
            this.label_HC.Location = new Point(0, 0);
            this.label_HC.Name = "label_HC";
            this.label_HC.Size = new Size(161, 36);
            this.label_HC.TabIndex = 8;
            this.label_HC.Text = "HC";
            this.label_HC.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BPD
            // 
            this.panel_gray_BPD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_BPD.Controls.Add(this.label_BPD);
            this.panel_gray_BPD.Dock = DockStyle.Fill;
            this.panel_gray_BPD.Location = new Point(1, 115);
            this.panel_gray_BPD.Margin = new Padding(1);
            this.panel_gray_BPD.Name = "panel_gray_BPD";
            this.panel_gray_BPD.Size = new Size(161, 36);
            this.panel_gray_BPD.TabIndex = 26;
            // 
            // label_BPD
            // 
            this.label_BPD.BackColor = Color.Transparent;
            this.label_BPD.Dock = DockStyle.Fill;
            this.label_BPD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD.ForeColor = Color.Gainsboro;
            this.label_BPD.Location = new Point(0, 0);
            this.label_BPD.Name = "label_BPD";
            this.label_BPD.Size = new Size(161, 36);
            this.label_BPD.TabIndex = 8;
            this.label_BPD.Text = "BPD";
            this.label_BPD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FL
            // 
            this.panel_gray_FL.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FL.Controls.Add(this.label_FL);
            this.panel_gray_FL.Dock = DockStyle.Fill;
            this.panel_gray_FL.Location = new Point(1, 153);
            this.panel_gray_FL.Margin = new Padding(1);
            this.panel_gray_FL.Name = "panel_gray_FL";
            this.panel_gray_FL.Size = new Size(161, 36);
            this.panel_gray_FL.TabIndex = 27;
            // 
            // label_FL
            // 
            this.label_FL.BackColor = Color.Transparent;
            this.label_FL.Dock = DockStyle.Fill;
            this.label_FL.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FL.ForeColor = Color.Gainsboro;
            this.label_FL.Location = new Point(0, 0);
            this.label_FL.Name = "label_FL";
            this.label_FL.Size = new Size(161, 36);
            this.label_FL.TabIndex = 8;
            this.label_FL.Text = "FL";
            this.label_FL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_AC_Value
            // 
            this.panel_gray_AC_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_AC_Value.Controls.Add(this.label_AC_Value);
            this.panel_gray_AC_Value.Dock = DockStyle.Fill;
            this.panel_gray_AC_Value.Location = new Point(164, 39);
            this.panel_gray_AC_Value.Margin = new Padding(1);
            this.panel_gray_AC_Value.Name = "panel_gray_AC_Value";
            this.panel_gray_AC_Value.Size = new Size(284, 36);
            this.panel_gray_AC_Value.TabIndex = 28;
            // 
            // label_AC_Value
            // 
            this.label_AC_Value.BackColor = Color.Transparent;
            this.label_AC_Value.Dock = DockStyle.Fill;
            this.label_AC_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_AC_Value.ForeColor = Color.Gainsboro;
            this.label_AC_Value.Location = new Point(0, 0);
            this.label_AC_Value.Name = "label_AC_Value";
            this.label_AC_Value.Size = new Size(284, 36);
            this.label_AC_Value.TabIndex = 8;
            this.label_AC_Value.Text = "---";
            this.label_AC_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HC_Value
            // 
            this.panel_gray_HC_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HC_Value.Controls.Add(this.label_HC_Value);
            this.panel_gray_HC_Value.Dock = DockStyle.Fill;
            this.panel_gray_HC_Value.Location = new Point(164, 77);
            this.panel_gray_HC_Value.Margin = new Padding(1);
            this.panel_gray_HC_Value.Name = "panel_gray_HC_Value";
            this.panel_gray_HC_Value.Size = new Size(284, 36);
            this.panel_gray_HC_Value.TabIndex = 29;
            // 
            // label_HC_Value
            // 
            this.label_HC_Value.BackColor = Color.Transparent;
            this.label_HC_Value.Dock = DockStyle.Fill;
            this.label_HC_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HC_Value.ForeColor = Color.Gainsboro;
            this.label_HC_Value.Location = new Point(0, 0);
            this.label_HC_Value.Name = "label_HC_Value";
            this.label_HC_Value.Size = new Size(284, 36);
            this.label_HC_Value.TabIndex = 8;
            this.label_HC_Value.Text = "---";
            this.label_HC_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BPD_Value
            // 
            this.panel_gray_BPD_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_BPD_Value.Controls.Add(this.label_BPD_Value);
            this.panel_gray_BPD_Value.Dock = DockStyle.Fill;
            this.panel_gray_BPD_Value.Location = new Point(164, 115);
            this.panel_gray_BPD_Value.Margin = new Padding(1);
            this.panel_gray_BPD_Value.Name = "panel_gray_BPD_Value";
            this.panel_gray_BPD_Value.Size = new Size(284, 36);
            this.panel_gray_BPD_Value.TabIndex = 30;
            // 
            // label_BPD_Value
            // 
            this.label_BPD_Value.BackColor = Color.Transparent;
            this.label_BPD_Value.Dock = DockStyle.Fill;
            this.label_BPD_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD_Value.ForeColor = Color.Gainsboro;
            this.label_BPD_Value.Location = new Point(0, 0);
            this.label_BPD_Value.Name = "label_BPD_Value";
            this.label_BPD_Value.Size = new Size(284, 36);
            this.label_BPD_Value.TabIndex = 8;
            this.label_BPD_Value.Text = "---";
            this.label_BPD_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FL_Value
            // 
            this.panel_gray_FL_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FL_Value.Controls.Add(this.label_FL_Value);
            this.panel_gray_FL_Value.Dock = DockStyle.Fill;
            this.panel_gray_FL_Value.Location = new Point(164, 153);
            this.panel_gray_FL_Value.Margin = new Padding(1);
            this.panel_gray_FL_Value.Name = "panel_gray_FL_Value";
            this.panel_gray_FL_Value.Size = new Size(284, 36);
            this.panel_gray_FL_Value.TabIndex = 31;
            // 
            // label_FL_Value
            // 
            this.label_FL_Value.BackColor = Color.Transparent;
            this.label_FL_Value.Dock = DockStyle.Fill;
            this.label_FL_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FL_Value.ForeColor = Color.Gainsboro;
            this.label_FL_Value.Location = new Point(0, 0);
            this.label_FL_Value.Name = "label_FL_Value";
            this.label_FL_Value.Size = new Size(284, 36);
            this.label_FL_Value.TabIndex = 8;
            this.label_FL_Value.Text = "---";
            this.label_FL_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_AC_GA
            // 
            this.panel_gray_AC_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_AC_GA.Controls.Add(this.label_AC_GA);
            this.panel_gray_AC_GA.Dock = DockStyle.Fill;
            this.panel_gray_AC_GA.Location = new Point(450, 39);
            this.panel_gray_AC_GA.Margin = new Padding(1);
            this.panel_gray_AC_GA.Name = "panel_gray_AC_GA";
            this.panel_gray_AC_GA.Size = new Size(284, 36);
            this.panel_gray_AC_GA.TabIndex = 29;
            // 
            // label_AC_GA
            // 
            this.label_AC_GA.BackColor = Color.Transparent;
            this.label_AC_GA.Dock = DockStyle.Fill;
            this.label_AC_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_AC_GA.ForeColor = Color.Gainsboro;
            this.label_AC_GA.Location = new Point(0, 0);
            this.label_AC_GA.Name = "label_AC_GA";
            this.label_AC_GA.Size = new Size(284, 36);
            this.label_AC_GA.TabIndex = 8;
            this.label_AC_GA.Text = "---";
            this.label_AC_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HC_GA
            // 
            this.panel_gray_HC_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HC_GA.Controls.Add(this.label_HC_GA);
            this.panel_gray_HC_GA.Dock = DockStyle.Fill;
            this.panel_gray_HC_GA.Location = new Point(450, 77);
            this.panel_gray_HC_GA.Margin = new Padding(1);
            this.panel_gray_HC_GA.Name = "panel_gray_HC_GA";
            this.panel_gray_HC_GA.Size = new Size(284, 36);
            this.panel_gray_HC_GA.TabIndex = 32;
            // 
            // label_HC_GA
            // 
            this.label_HC_GA.BackColor = Color.Transparent;
            this.label_HC_GA.Dock = DockStyle.Fill;
            this.label_HC_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HC_GA.ForeColor = Color.Gainsboro;
            this.label_HC_GA.Location = new Point(0, 0);
            this.label_HC_GA.Name = "label_HC_GA";
            this.label_HC_GA.Size = new Size(284, 36);
            this.label_HC_GA.TabIndex = 8;
            this.label_HC_GA.Text = "---";
            this.label_HC_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BPD_GA
            // 
            this.panel_gray_BPD_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_BPD_GA.Controls.Add(this.label_BPD_GA);
            this.panel_gray_BPD_GA.Dock = DockStyle.Fill;
            this.panel_gray_BPD_GA.Location = new Point(450, 115);
            this.panel_gray_BPD_GA.Margin = new Padding(1);
            this.panel_gray_BPD_GA.Name = "panel_gray_BPD_GA";
            this.panel_gray_BPD_GA.Size = new Size(284, 36);
            this.panel_gray_BPD_GA.TabIndex = 33;
            // 
            // label_BPD_GA
            // 
            this.label_BPD_GA.BackColor = Color.Transparent;
            this.label_BPD_GA.Dock = DockStyle.Fill;
            this.label_BPD_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD_GA.ForeColor = Color.Gainsboro;
            this.label_BPD_GA.Location = new Point(0, 0);
            this.label_BPD_GA.Name = "label_BPD_GA";
            this.label_BPD_GA.Size = new Size(284, 36);
            this.label_BPD_GA.TabIndex = 8;
            this.label_BPD_GA.Text = "---";
            this.label_BPD_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FL_GA
            // 
            this.panel_gray_FL_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FL_GA.Controls.Add(this.label_FL_GA);
            this.panel_gray_FL_GA.Dock = DockStyle.Fill;
            this.panel_gray_FL_GA.Location = new Point(450, 153);
            this.panel_gray_FL_GA.Margin = new Padding(1);
            this.panel_gray_FL_GA.Name = "panel_gray_FL_GA";
            this.panel_gray_FL_GA.Size = new Size(284, 36);
            this.panel_gray_FL_GA.TabIndex = 34;
            // 
            // label_FL_GA
            // 
            this.label_FL_GA.BackColor = Color.Transparent;
            this.label_FL_GA.Dock = DockStyle.Fill;
            this.label_FL_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FL_GA.ForeColor = Color.Gainsboro;
            this.label_FL_GA.Location = new Point(0, 0);
            this.label_FL_GA.Name = "label_FL_GA";
            this.label_FL_GA.Size = new Size(284, 36);
            this.label_FL_GA.TabIndex = 8;
            this.label_FL_GA.Text = "---";
            this.label_FL_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_AC_EDD
            // 
            this.panel_gray_AC_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_AC_EDD.Controls.Add(this.label_AC_EDD);
            this.panel_gray_AC_EDD.Dock = DockStyle.Fill;
            this.panel_gray_AC_EDD.Location = new Point(736, 39);
            this.panel_gray_AC_EDD.Margin = new Padding(1);
            this.panel_gray_AC_EDD.Name = "panel_gray_AC_EDD";
            this.panel_gray_AC_EDD.Size = new Size(286, 36);
            this.panel_gray_AC_EDD.TabIndex = 30;
            // 
            // label_AC_EDD
            // 
            this.label_AC_EDD.BackColor = Color.Transparent;
            this.label_AC_EDD.Dock = DockStyle.Fill;
            this.label_AC_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_AC_EDD.ForeColor = Color.Gainsboro;
            this.label_AC_EDD.Location = new Point(0, 0);
            this.label_AC_EDD.Name = "label_AC_EDD";
            this.label_AC_EDD.Size = new Size(286, 36);
            this.label_AC_EDD.TabIndex = 8;
            this.label_AC_EDD.Text = "---";
            this.label_AC_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HC_EDD
            // 
            this.panel_gray_HC_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HC_EDD.Controls.Add(this.label_HC_EDD);
            this.panel_gray_HC_EDD.Dock = DockStyle.Fill;
            this.panel_gray_HC_EDD.Location = new Point(736, 77);
            this.panel_gray_HC_EDD.Margin = new Padding(1);
            this.panel_gray_HC_EDD.Name = "panel_gray_HC_EDD";
            this.panel_gray_HC_EDD.Size = new Size(286, 36);
            this.panel_gray_HC_EDD.TabIndex = 35;
            // 
            // label_HC_EDD
            // 
            this.label_HC_EDD.BackColor = Color.Transparent;
            this.label_HC_EDD.Dock = DockStyle.Fill;
            this.label_HC_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HC_EDD.ForeColor = Color.Gainsboro;
            this.label_HC_EDD.Location = new Point(0, 0);
            this.label_HC_EDD.Name = "label_HC_EDD";
            this.label_HC_EDD.Size = new Size(286, 36);
            this.label_HC_EDD.TabIndex = 8;
            this.label_HC_EDD.Text = "---";
            this.label_HC_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BPD_EDD
            // 
            this.panel_gray_BPD_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_BPD_EDD.Controls.Add(this.label_BPD_EDD);
            this.panel_gray_BPD_EDD.Dock = DockStyle.Fill;
            this.panel_gray_BPD_EDD.Location = new Point(736, 115);
            this.panel_gray_BPD_EDD.Margin = new Padding(1);
            this.panel_gray_BPD_EDD.Name = "panel_gray_BPD_EDD";
            this.panel_gray_BPD_EDD.Size = new Size(286, 36);
            this.panel_gray_BPD_EDD.TabIndex = 36;
            // 
            // label_BPD_EDD
            // 
            this.label_BPD_EDD.BackColor = Color.Transparent;
            this.label_BPD_EDD.Dock = DockStyle.Fill;
            this.label_BPD_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_BPD_EDD.ForeColor = Color.Gainsboro;
            this.label_BPD_EDD.Location = new Point(0, 0);
            this.label_BPD_EDD.Name = "label_BPD_EDD";
            this.label_BPD_EDD.Size = new Size(286, 36);
            this.label_BPD_EDD.TabIndex = 8;
            this.label_BPD_EDD.Text = "---";
            this.label_BPD_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FL_EDD
            // 
            this.panel_gray_FL_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FL_EDD.Controls.Add(this.label_FL_EDD);
            this.panel_gray_FL_EDD.Dock = DockStyle.Fill;
            this.panel_gray_FL_EDD.Location = new Point(736, 153);
            this.panel_gray_FL_EDD.Margin = new Padding(1);
            this.panel_gray_FL_EDD.Name = "panel_gray_FL_EDD";
            this.panel_gray_FL_EDD.Size = new Size(286, 36);
            this.panel_gray_FL_EDD.TabIndex = 37;
            // 
            // label_FL_EDD
            // 
            this.label_FL_EDD.BackColor = Color.Transparent;
            this.label_FL_EDD.Dock = DockStyle.Fill;
            this.label_FL_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FL_EDD.ForeColor = Color.Gainsboro;
            this.label_FL_EDD.Location = new Point(0, 0);
            this.label_FL_EDD.Name = "label_FL_EDD";
            this.label_FL_EDD.Size = new Size(286, 36);
            this.label_FL_EDD.TabIndex = 8;
            this.label_FL_EDD.Text = "---";
            this.label_FL_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_EFW
            // 
            this.panel_green_EFW.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_EFW.Controls.Add(this.label_green_EFW_title);
            this.panel_green_EFW.Dock = DockStyle.Fill;
            this.panel_green_EFW.Location = new Point(736, 191);
            this.panel_green_EFW.Margin = new Padding(1);
            this.panel_green_EFW.Name = "panel_green_EFW";
            this.panel_green_EFW.Size = new Size(286, 36);
            this.panel_green_EFW.TabIndex = 38;
            // 
            // label_green_EFW_title
            // 
            this.label_green_EFW_title.BackColor = Color.Transparent;
            this.label_green_EFW_title.Dock = DockStyle.Fill;
            this.label_green_EFW_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_EFW_title.ForeColor = Color.Gainsboro;
            this.label_green_EFW_title.Location = new Point(0, 0);
            this.label_green_EFW_title.Name = "label_green_EFW_title";
            this.label_green_EFW_title.Size = new Size(286, 36);
            this.label_green_EFW_title.TabIndex = 10;
            this.label_green_EFW_title.Text = "EFW";
            this.label_green_EFW_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_EFW
            // 
            this.panel_gray_EFW.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_EFW.Controls.Add(this.label_EFW_Value);
            this.panel_gray_EFW.Dock = DockStyle.Fill;
            this.panel_gray_EFW.Location = new Point(736, 229);
            this.panel_gray_EFW.Margin = new Padding(1);
            this.panel_gray_EFW.Name = "panel_gray_EFW";
            this.panel_gray_EFW.Size = new Size(286, 36);
            this.panel_gray_EFW.TabIndex = 31;
            // 
            // label_EFW_Value
            // 
            this.label_EFW_Value.BackColor = Color.Transparent;
            this.label_EFW_Value.Dock = DockStyle.Fill;
            this.label_EFW_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_EFW_Value.ForeColor = Color.Gainsboro;
            this.label_EFW_Value.Location = new Point(0, 0);
            this.label_EFW_Value.Name = "label_EFW_Value";
            this.label_EFW_Value.Size = new Size(286, 36);
            this.label_EFW_Value.TabIndex = 8;
            this.label_EFW_Value.Text = "---";
            this.label_EFW_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA_AUA
            // 
            this.panel_green_GA_AUA.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_GA_AUA.Controls.Add(this.label_GA_AUA);
            this.panel_green_GA_AUA.Dock = DockStyle.Fill;
            this.panel_green_GA_AUA.Location = new Point(450, 191);
            this.panel_green_GA_AUA.Margin = new Padding(1);
            this.panel_green_GA_AUA.Name = "panel_green_GA_AUA";
            this.panel_green_GA_AUA.Size = new Size(284, 36);
            this.panel_green_GA_AUA.TabIndex = 15;
            // 
            // label_GA_AUA
            // 
            this.label_GA_AUA.BackColor = Color.Transparent;
            this.label_GA_AUA.Dock = DockStyle.Fill;
            this.label_GA_AUA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA.ForeColor = Color.Gainsboro;
            this.label_GA_AUA.Location = new Point(0, 0);
            this.label_GA_AUA.Name = "label_GA_AUA";
            this.label_GA_AUA.Size = new Size(284, 36);
            this.label_GA_AUA.TabIndex = 10;
            this.label_GA_AUA.Text = "GA (AUA)";
            this.label_GA_AUA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GA_AUA
            // 
            this.panel_gray_GA_AUA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_GA_AUA.Controls.Add(this.label_GA_AUA_Value);
            this.panel_gray_GA_AUA.Dock = DockStyle.Fill;
            this.panel_gray_GA_AUA.Location = new Point(450, 229);
            this.panel_gray_GA_AUA.Margin = new Padding(1);
            this.panel_gray_GA_AUA.Name = "panel_gray_GA_AUA";
            this.panel_gray_GA_AUA.Size = new Size(284, 36);
            this.panel_gray_GA_AUA.TabIndex = 30;
            // 
            // label_GA_AUA_Value
            // 
            this.label_GA_AUA_Value.BackColor = Color.Transparent;
            this.label_GA_AUA_Value.Dock = DockStyle.Fill;
            this.label_GA_AUA_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA_Value.ForeColor = Color.Gainsboro;
            this.label_GA_AUA_Value.Location = new Point(0, 0);
            this.label_GA_AUA_Value.Name = "label_GA_AUA_Value";
            this.label_GA_AUA_Value.Size = new Size(284, 36);
            this.label_GA_AUA_Value.TabIndex = 8;
            this.label_GA_AUA_Value.Text = "---";
            this.label_GA_AUA_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel_subtitle
            // 
            this.tableLayoutPanel_subtitle.Anchor = AnchorStyles.None;
            this.tableLayoutPanel_subtitle.ColumnCount = 4;
            this.tableLayoutPanel_subtitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_subtitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_subtitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_subtitle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_subtitle.Controls.Add(this.label_LMP, 0, 0);
            this.tableLayoutPanel_subtitle.Controls.Add(this.label_DOC, 1, 0);
            this.tableLayoutPanel_subtitle.Controls.Add(this.label_EDD, 2, 0);
            this.tableLayoutPanel_subtitle.Controls.Add(this.label_GA_EDD, 3, 0);
            this.tableLayoutPanel_subtitle.Controls.Add(this.panel_gray_LMP, 0, 1);
            this.tableLayoutPanel_subtitle.Controls.Add(this.panel_gray_DOC, 1, 1);
            this.tableLayoutPanel_subtitle.Controls.Add(this.panel_gray_EDD, 2, 1);
            this.tableLayoutPanel_subtitle.Controls.Add(this.panel_gray_GA_EDD, 3, 1);
            this.tableLayoutPanel_subtitle.Location = new Point(3, 65);
            this.tableLayoutPanel_subtitle.Name = "tableLayoutPanel_subtitle";
            this.tableLayoutPanel_subtitle.RowCount = 2;
            this.tableLayoutPanel_subtitle.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_subtitle.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel_subtitle.Size = new Size(1024, 97);
            this.tableLayoutPanel_subtitle.TabIndex = 39;
            // 
            // tableLayoutPanel_measurements
            // 
            this.tableLayoutPanel_measurements.Anchor = AnchorStyles.None;
            this.tableLayoutPanel_measurements.ColumnCount = 4;
            this.tableLayoutPanel_measurements.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 16F));
            this.tableLayoutPanel_measurements.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.tableLayoutPanel_measurements.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.tableLayoutPanel_measurements.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_untitle_2, 0, 7);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_EDD_2, 3, 7);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_untitle_1, 0, 0);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_Value_1, 1, 0);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_EFW, 3, 6);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_GA_AUA, 2, 6);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_EFW, 3, 5);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_GA_1, 2, 0);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_GA_AUA, 2, 5);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_EDD_1, 3, 0);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_AC, 0, 1);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_AC_Value, 1, 1);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FL_EDD, 3, 4);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_AC_GA, 2, 1);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FL_GA, 2, 4);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_BPD_EDD, 3, 3);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FL_Value, 1, 4);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_AC_EDD, 3, 1);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FL, 0, 4);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HC_EDD, 3, 2);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_BPD_GA, 2, 3);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HC, 0, 2);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HC_Value, 1, 2);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_BPD_Value, 1, 3);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HC_GA, 2, 2);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_BPD, 0, 3);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_Value_2, 1, 7);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_green_GA_2, 2, 7);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TCD, 0, 8);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TL, 0, 9);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FIB, 0, 10);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HL, 0, 11);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_RAD, 0, 12);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_UL, 0, 13);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TCD_Value, 1, 8);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TL_Value, 1, 9);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FIB_Value, 1, 10);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HL_Value, 1, 11);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_RAD_Value, 1, 12);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_UL_Value, 1, 13);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TCD_GA, 2, 8);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TL_GA, 2, 9);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FIB_GA, 2, 10);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HL_GA, 2, 11);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_RAD_GA, 2, 12);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_UL_GA, 2, 13);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TCD_EDD, 3, 8);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_TL_EDD, 3, 9);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_FIB_EDD, 3, 10);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_HL_EDD, 3, 11);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_RAD_EDD, 3, 12);
            this.tableLayoutPanel_measurements.Controls.Add(this.panel_gray_UL_EDD, 3, 13);
            this.tableLayoutPanel_measurements.Location = new Point(4, 165);
            this.tableLayoutPanel_measurements.Name = "tableLayoutPanel_measurements";
            this.tableLayoutPanel_measurements.RowCount = 14;
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Percent, 7.142857F));
            this.tableLayoutPanel_measurements.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel_measurements.Size = new Size(1023, 545);
            this.tableLayoutPanel_measurements.TabIndex = 40;
            // 
            // panel_green_untitle_2
            // 
            this.panel_green_untitle_2.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_untitle_2.Dock = DockStyle.Fill;
            this.panel_green_untitle_2.Location = new Point(1, 267);
            this.panel_green_untitle_2.Margin = new Padding(1);
            this.panel_green_untitle_2.Name = "panel_green_untitle_2";
            this.panel_green_untitle_2.Size = new Size(161, 36);
            this.panel_green_untitle_2.TabIndex = 38;
            // 
            // panel_green_EDD_2
            // 
            this.panel_green_EDD_2.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_EDD_2.Controls.Add(this.label_green_EDD_2_title);
            this.panel_green_EDD_2.Dock = DockStyle.Fill;
            this.panel_green_EDD_2.Location = new Point(736, 267);
            this.panel_green_EDD_2.Margin = new Padding(1);
            this.panel_green_EDD_2.Name = "panel_green_EDD_2";
            this.panel_green_EDD_2.Size = new Size(286, 36);
            this.panel_green_EDD_2.TabIndex = 16;
            // 
            // label_green_EDD_2_title
            // 
            this.label_green_EDD_2_title.BackColor = Color.Transparent;
            this.label_green_EDD_2_title.Dock = DockStyle.Fill;
            this.label_green_EDD_2_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_EDD_2_title.ForeColor = Color.Gainsboro;
            this.label_green_EDD_2_title.Location = new Point(0, 0);
            this.label_green_EDD_2_title.Name = "label_green_EDD_2_title";
            this.label_green_EDD_2_title.Size = new Size(286, 36);
            this.label_green_EDD_2_title.TabIndex = 10;
            this.label_green_EDD_2_title.Text = "EDD";
            this.label_green_EDD_2_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_Value_2
            // 
            this.panel_green_Value_2.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_Value_2.Controls.Add(this.label_green_Value_2_title);
            this.panel_green_Value_2.Dock = DockStyle.Fill;
            this.panel_green_Value_2.Location = new Point(164, 267);
            this.panel_green_Value_2.Margin = new Padding(1);
            this.panel_green_Value_2.Name = "panel_green_Value_2";
            this.panel_green_Value_2.Size = new Size(284, 36);
            this.panel_green_Value_2.TabIndex = 38;
            // 
            // label_green_Value_2_title
            // 
            this.label_green_Value_2_title.BackColor = Color.Transparent;
            this.label_green_Value_2_title.Dock = DockStyle.Fill;
            this.label_green_Value_2_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_Value_2_title.ForeColor = Color.Gainsboro;
            this.label_green_Value_2_title.Location = new Point(0, 0);
            this.label_green_Value_2_title.Name = "label_green_Value_2_title";
            this.label_green_Value_2_title.Size = new Size(284, 36);
            this.label_green_Value_2_title.TabIndex = 10;
            this.label_green_Value_2_title.Text = "Value";
            this.label_green_Value_2_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA_2
            // 
            this.panel_green_GA_2.BackColor = Color.FromArgb(33, 54, 49);
            this.panel_green_GA_2.Controls.Add(this.label_green_GA_2_title);
            this.panel_green_GA_2.Dock = DockStyle.Fill;
            this.panel_green_GA_2.Location = new Point(450, 267);
            this.panel_green_GA_2.Margin = new Padding(1);
            this.panel_green_GA_2.Name = "panel_green_GA_2";
            this.panel_green_GA_2.Size = new Size(284, 36);
            this.panel_green_GA_2.TabIndex = 39;
            // 
            // label_green_GA_2_title
            // 
            this.label_green_GA_2_title.BackColor = Color.Transparent;
            this.label_green_GA_2_title.Dock = DockStyle.Fill;
            this.label_green_GA_2_title.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_green_GA_2_title.ForeColor = Color.Gainsboro;
            this.label_green_GA_2_title.Location = new Point(0, 0);
            this.label_green_GA_2_title.Name = "label_green_GA_2_title";
            this.label_green_GA_2_title.Size = new Size(284, 36);
            this.label_green_GA_2_title.TabIndex = 10;
            this.label_green_GA_2_title.Text = "GA";
            this.label_green_GA_2_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TCD
            // 
            this.panel_gray_TCD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TCD.Controls.Add(this.label_TCD);
            this.panel_gray_TCD.Dock = DockStyle.Fill;
            this.panel_gray_TCD.Location = new Point(1, 305);
            this.panel_gray_TCD.Margin = new Padding(1);
            this.panel_gray_TCD.Name = "panel_gray_TCD";
            this.panel_gray_TCD.Size = new Size(161, 36);
            this.panel_gray_TCD.TabIndex = 40;
            // 
            // label_TCD
            // 
            this.label_TCD.BackColor = Color.Transparent;
            this.label_TCD.Dock = DockStyle.Fill;
            this.label_TCD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TCD.ForeColor = Color.Gainsboro;
            this.label_TCD.Location = new Point(0, 0);
            this.label_TCD.Name = "label_TCD";
            this.label_TCD.Size = new Size(161, 36);
            this.label_TCD.TabIndex = 9;
            this.label_TCD.Text = "TCD";
            this.label_TCD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TL
            // 
            this.panel_gray_TL.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TL.Controls.Add(this.label_TL);
            this.panel_gray_TL.Dock = DockStyle.Fill;
            this.panel_gray_TL.Location = new Point(1, 343);
            this.panel_gray_TL.Margin = new Padding(1);
            this.panel_gray_TL.Name = "panel_gray_TL";
            this.panel_gray_TL.Size = new Size(161, 36);
            this.panel_gray_TL.TabIndex = 41;
            // 
            // label_TL
            // 
            this.label_TL.BackColor = Color.Transparent;
            this.label_TL.Dock = DockStyle.Fill;
            this.label_TL.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TL.ForeColor = Color.Gainsboro;
            this.label_TL.Location = new Point(0, 0);
            this.label_TL.Name = "label_TL";
            this.label_TL.Size = new Size(161, 36);
            this.label_TL.TabIndex = 10;
            this.label_TL.Text = "TL";
            this.label_TL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FIB
            // 
            this.panel_gray_FIB.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FIB.Controls.Add(this.label_FIB);
            this.panel_gray_FIB.Dock = DockStyle.Fill;
            this.panel_gray_FIB.Location = new Point(1, 381);
            this.panel_gray_FIB.Margin = new Padding(1);
            this.panel_gray_FIB.Name = "panel_gray_FIB";
            this.panel_gray_FIB.Size = new Size(161, 36);
            this.panel_gray_FIB.TabIndex = 42;
            // 
            // label_FIB
            // 
            this.label_FIB.BackColor = Color.Transparent;
            this.label_FIB.Dock = DockStyle.Fill;
            this.label_FIB.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FIB.ForeColor = Color.Gainsboro;
            this.label_FIB.Location = new Point(0, 0);
            this.label_FIB.Name = "label_FIB";
            this.label_FIB.Size = new Size(161, 36);
            this.label_FIB.TabIndex = 11;
            this.label_FIB.Text = "FIB";
            this.label_FIB.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HL
            // 
            this.panel_gray_HL.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HL.Controls.Add(this.label_HL);
            this.panel_gray_HL.Dock = DockStyle.Fill;
            this.panel_gray_HL.Location = new Point(1, 419);
            this.panel_gray_HL.Margin = new Padding(1);
            this.panel_gray_HL.Name = "panel_gray_HL";
            this.panel_gray_HL.Size = new Size(161, 36);
            this.panel_gray_HL.TabIndex = 43;
            // 
            // label_HL
            // 
            this.label_HL.BackColor = Color.Transparent;
            this.label_HL.Dock = DockStyle.Fill;
            this.label_HL.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HL.ForeColor = Color.Gainsboro;
            this.label_HL.Location = new Point(0, 0);
            this.label_HL.Name = "label_HL";
            this.label_HL.Size = new Size(161, 36);
            this.label_HL.TabIndex = 12;
            this.label_HL.Text = "HL";
            this.label_HL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_RAD
            // 
            this.panel_gray_RAD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_RAD.Controls.Add(this.label_RAD);
            this.panel_gray_RAD.Dock = DockStyle.Fill;
            this.panel_gray_RAD.Location = new Point(1, 457);
            this.panel_gray_RAD.Margin = new Padding(1);
            this.panel_gray_RAD.Name = "panel_gray_RAD";
            this.panel_gray_RAD.Size = new Size(161, 36);
            this.panel_gray_RAD.TabIndex = 44;
            // 
            // label_RAD
            // 
            this.label_RAD.BackColor = Color.Transparent;
            this.label_RAD.Dock = DockStyle.Fill;
            this.label_RAD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_RAD.ForeColor = Color.Gainsboro;
            this.label_RAD.Location = new Point(0, 0);
            this.label_RAD.Name = "label_RAD";
            this.label_RAD.Size = new Size(161, 36);
            this.label_RAD.TabIndex = 13;
            this.label_RAD.Text = "RAD";
            this.label_RAD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_UL
            // 
            this.panel_gray_UL.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_UL.Controls.Add(this.label_UL);
            this.panel_gray_UL.Dock = DockStyle.Fill;
            this.panel_gray_UL.Location = new Point(1, 495);
            this.panel_gray_UL.Margin = new Padding(1);
            this.panel_gray_UL.Name = "panel_gray_UL";
            this.panel_gray_UL.Size = new Size(161, 49);
            this.panel_gray_UL.TabIndex = 45;
            // 
            // label_UL
            // 
            this.label_UL.BackColor = Color.Transparent;
            this.label_UL.Dock = DockStyle.Fill;
            this.label_UL.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_UL.ForeColor = Color.Gainsboro;
            this.label_UL.Location = new Point(0, 0);
            this.label_UL.Name = "label_UL";
            this.label_UL.Size = new Size(161, 49);
            this.label_UL.TabIndex = 14;
            this.label_UL.Text = "UL";
            this.label_UL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TCD_Value
            // 
            this.panel_gray_TCD_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TCD_Value.Controls.Add(this.label_TCD_Value);
            this.panel_gray_TCD_Value.Dock = DockStyle.Fill;
            this.panel_gray_TCD_Value.Location = new Point(164, 305);
            this.panel_gray_TCD_Value.Margin = new Padding(1);
            this.panel_gray_TCD_Value.Name = "panel_gray_TCD_Value";
            this.panel_gray_TCD_Value.Size = new Size(284, 36);
            this.panel_gray_TCD_Value.TabIndex = 46;
            // 
            // label_TCD_Value
            // 
            this.label_TCD_Value.BackColor = Color.Transparent;
            this.label_TCD_Value.Dock = DockStyle.Fill;
            this.label_TCD_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TCD_Value.ForeColor = Color.Gainsboro;
            this.label_TCD_Value.Location = new Point(0, 0);
            this.label_TCD_Value.Name = "label_TCD_Value";
            this.label_TCD_Value.Size = new Size(284, 36);
            this.label_TCD_Value.TabIndex = 9;
            this.label_TCD_Value.Text = "---";
            this.label_TCD_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TL_Value
            // 
            this.panel_gray_TL_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TL_Value.Controls.Add(this.label_TL_Value);
            this.panel_gray_TL_Value.Dock = DockStyle.Fill;
            this.panel_gray_TL_Value.Location = new Point(164, 343);
            this.panel_gray_TL_Value.Margin = new Padding(1);
            this.panel_gray_TL_Value.Name = "panel_gray_TL_Value";
            this.panel_gray_TL_Value.Size = new Size(284, 36);
            this.panel_gray_TL_Value.TabIndex = 47;
            // 
            // label_TL_Value
            // 
            this.label_TL_Value.BackColor = Color.Transparent;
            this.label_TL_Value.Dock = DockStyle.Fill;
            this.label_TL_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TL_Value.ForeColor = Color.Gainsboro;
            this.label_TL_Value.Location = new Point(0, 0);
            this.label_TL_Value.Name = "label_TL_Value";
            this.label_TL_Value.Size = new Size(284, 36);
            this.label_TL_Value.TabIndex = 10;
            this.label_TL_Value.Text = "---";
            this.label_TL_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FIB_Value
            // 
            this.panel_gray_FIB_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FIB_Value.Controls.Add(this.label_FIB_Value);
            this.panel_gray_FIB_Value.Dock = DockStyle.Fill;
            this.panel_gray_FIB_Value.Location = new Point(164, 381);
            this.panel_gray_FIB_Value.Margin = new Padding(1);
            this.panel_gray_FIB_Value.Name = "panel_gray_FIB_Value";
            this.panel_gray_FIB_Value.Size = new Size(284, 36);
            this.panel_gray_FIB_Value.TabIndex = 48;
            // 
            // label_FIB_Value
            // 
            this.label_FIB_Value.BackColor = Color.Transparent;
            this.label_FIB_Value.Dock = DockStyle.Fill;
            this.label_FIB_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FIB_Value.ForeColor = Color.Gainsboro;
            this.label_FIB_Value.Location = new Point(0, 0);
            this.label_FIB_Value.Name = "label_FIB_Value";
            this.label_FIB_Value.Size = new Size(284, 36);
            this.label_FIB_Value.TabIndex = 11;
            this.label_FIB_Value.Text = "---";
            this.label_FIB_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HL_Value
            // 
            this.panel_gray_HL_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HL_Value.Controls.Add(this.label_HL_Value);
            this.panel_gray_HL_Value.Dock = DockStyle.Fill;
            this.panel_gray_HL_Value.Location = new Point(164, 419);
            this.panel_gray_HL_Value.Margin = new Padding(1);
            this.panel_gray_HL_Value.Name = "panel_gray_HL_Value";
            this.panel_gray_HL_Value.Size = new Size(284, 36);
            this.panel_gray_HL_Value.TabIndex = 49;
            // 
            // label_HL_Value
            // 
            this.label_HL_Value.BackColor = Color.Transparent;
            this.label_HL_Value.Dock = DockStyle.Fill;
            this.label_HL_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HL_Value.ForeColor = Color.Gainsboro;
            this.label_HL_Value.Location = new Point(0, 0);
            this.label_HL_Value.Name = "label_HL_Value";
            this.label_HL_Value.Size = new Size(284, 36);
            this.label_HL_Value.TabIndex = 12;
            this.label_HL_Value.Text = "---";
            this.label_HL_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_RAD_Value
            // 
            this.panel_gray_RAD_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_RAD_Value.Controls.Add(this.label_RAD_Value);
            this.panel_gray_RAD_Value.Dock = DockStyle.Fill;
            this.panel_gray_RAD_Value.Location = new Point(164, 457);
            this.panel_gray_RAD_Value.Margin = new Padding(1);
            this.panel_gray_RAD_Value.Name = "panel_gray_RAD_Value";
            this.panel_gray_RAD_Value.Size = new Size(284, 36);
            this.panel_gray_RAD_Value.TabIndex = 50;
            // 
            // label_RAD_Value
            // 
            this.label_RAD_Value.BackColor = Color.Transparent;
            this.label_RAD_Value.Dock = DockStyle.Fill;
            this.label_RAD_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_RAD_Value.ForeColor = Color.Gainsboro;
            this.label_RAD_Value.Location = new Point(0, 0);
            this.label_RAD_Value.Name = "label_RAD_Value";
            this.label_RAD_Value.Size = new Size(284, 36);
            this.label_RAD_Value.TabIndex = 13;
            this.label_RAD_Value.Text = "---";
            this.label_RAD_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_UL_Value
            // 
            this.panel_gray_UL_Value.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_UL_Value.Controls.Add(this.label_UL_Value);
            this.panel_gray_UL_Value.Dock = DockStyle.Fill;
            this.panel_gray_UL_Value.Location = new Point(164, 495);
            this.panel_gray_UL_Value.Margin = new Padding(1);
            this.panel_gray_UL_Value.Name = "panel_gray_UL_Value";
            this.panel_gray_UL_Value.Size = new Size(284, 49);
            this.panel_gray_UL_Value.TabIndex = 51;
            // 
            // label_UL_Value
            // 
            this.label_UL_Value.BackColor = Color.Transparent;
            this.label_UL_Value.Dock = DockStyle.Fill;
            this.label_UL_Value.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_UL_Value.ForeColor = Color.Gainsboro;
            this.label_UL_Value.Location = new Point(0, 0);
            this.label_UL_Value.Name = "label_UL_Value";
            this.label_UL_Value.Size = new Size(284, 49);
            this.label_UL_Value.TabIndex = 14;
            this.label_UL_Value.Text = "---";
            this.label_UL_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TCD_GA
            // 
            this.panel_gray_TCD_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TCD_GA.Controls.Add(this.label_TCD_GA);
            this.panel_gray_TCD_GA.Dock = DockStyle.Fill;
            this.panel_gray_TCD_GA.Location = new Point(450, 305);
            this.panel_gray_TCD_GA.Margin = new Padding(1);
            this.panel_gray_TCD_GA.Name = "panel_gray_TCD_GA";
            this.panel_gray_TCD_GA.Size = new Size(284, 36);
            this.panel_gray_TCD_GA.TabIndex = 52;
            // 
            // label_TCD_GA
            // 
            this.label_TCD_GA.BackColor = Color.Transparent;
            this.label_TCD_GA.Dock = DockStyle.Fill;
            this.label_TCD_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TCD_GA.ForeColor = Color.Gainsboro;
            this.label_TCD_GA.Location = new Point(0, 0);
            this.label_TCD_GA.Name = "label_TCD_GA";
            this.label_TCD_GA.Size = new Size(284, 36);
            this.label_TCD_GA.TabIndex = 9;
            this.label_TCD_GA.Text = "---";
            this.label_TCD_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TL_GA
            // 
            this.panel_gray_TL_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TL_GA.Controls.Add(this.label_TL_GA);
            this.panel_gray_TL_GA.Dock = DockStyle.Fill;
            this.panel_gray_TL_GA.Location = new Point(450, 343);
            this.panel_gray_TL_GA.Margin = new Padding(1);
            this.panel_gray_TL_GA.Name = "panel_gray_TL_GA";
            this.panel_gray_TL_GA.Size = new Size(284, 36);
            this.panel_gray_TL_GA.TabIndex = 53;
            // 
            // label_TL_GA
            // 
            this.label_TL_GA.BackColor = Color.Transparent;
            this.label_TL_GA.Dock = DockStyle.Fill;
            this.label_TL_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TL_GA.ForeColor = Color.Gainsboro;
            this.label_TL_GA.Location = new Point(0, 0);
            this.label_TL_GA.Name = "label_TL_GA";
            this.label_TL_GA.Size = new Size(284, 36);
            this.label_TL_GA.TabIndex = 10;
            this.label_TL_GA.Text = "---";
            this.label_TL_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FIB_GA
            // 
            this.panel_gray_FIB_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FIB_GA.Controls.Add(this.label_FIB_GA);
            this.panel_gray_FIB_GA.Dock = DockStyle.Fill;
            this.panel_gray_FIB_GA.Location = new Point(450, 381);
            this.panel_gray_FIB_GA.Margin = new Padding(1);
            this.panel_gray_FIB_GA.Name = "panel_gray_FIB_GA";
            this.panel_gray_FIB_GA.Size = new Size(284, 36);
            this.panel_gray_FIB_GA.TabIndex = 54;
            // 
            // label_FIB_GA
            // 
            this.label_FIB_GA.BackColor = Color.Transparent;
            this.label_FIB_GA.Dock = DockStyle.Fill;
            this.label_FIB_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FIB_GA.ForeColor = Color.Gainsboro;
            this.label_FIB_GA.Location = new Point(0, 0);
            this.label_FIB_GA.Name = "label_FIB_GA";
            this.label_FIB_GA.Size = new Size(284, 36);
            this.label_FIB_GA.TabIndex = 11;
            this.label_FIB_GA.Text = "---";
            this.label_FIB_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HL_GA
            // 
            this.panel_gray_HL_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HL_GA.Controls.Add(this.label_HL_GA);
            this.panel_gray_HL_GA.Dock = DockStyle.Fill;
            this.panel_gray_HL_GA.Location = new Point(450, 419);
            this.panel_gray_HL_GA.Margin = new Padding(1);
            this.panel_gray_HL_GA.Name = "panel_gray_HL_GA";
            this.panel_gray_HL_GA.Size = new Size(284, 36);
            this.panel_gray_HL_GA.TabIndex = 55;
            // 
            // label_HL_GA
            // 
            this.label_HL_GA.BackColor = Color.Transparent;
            this.label_HL_GA.Dock = DockStyle.Fill;
            this.label_HL_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HL_GA.ForeColor = Color.Gainsboro;
            this.label_HL_GA.Location = new Point(0, 0);
            this.label_HL_GA.Name = "label_HL_GA";
            this.label_HL_GA.Size = new Size(284, 36);
            this.label_HL_GA.TabIndex = 12;
            this.label_HL_GA.Text = "---";
            this.label_HL_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_RAD_GA
            // 
            this.panel_gray_RAD_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_RAD_GA.Controls.Add(this.label_RAD_GA);
            this.panel_gray_RAD_GA.Dock = DockStyle.Fill;
            this.panel_gray_RAD_GA.Location = new Point(450, 457);
            this.panel_gray_RAD_GA.Margin = new Padding(1);
            this.panel_gray_RAD_GA.Name = "panel_gray_RAD_GA";
            this.panel_gray_RAD_GA.Size = new Size(284, 36);
            this.panel_gray_RAD_GA.TabIndex = 56;
            // 
            // label_RAD_GA
            // 
            this.label_RAD_GA.BackColor = Color.Transparent;
            this.label_RAD_GA.Dock = DockStyle.Fill;
            this.label_RAD_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_RAD_GA.ForeColor = Color.Gainsboro;
            this.label_RAD_GA.Location = new Point(0, 0);
            this.label_RAD_GA.Name = "label_RAD_GA";
            this.label_RAD_GA.Size = new Size(284, 36);
            this.label_RAD_GA.TabIndex = 13;
            this.label_RAD_GA.Text = "---";
            this.label_RAD_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_UL_GA
            // 
            this.panel_gray_UL_GA.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_UL_GA.Controls.Add(this.label_UL_GA);
            this.panel_gray_UL_GA.Dock = DockStyle.Fill;
            this.panel_gray_UL_GA.Location = new Point(450, 495);
            this.panel_gray_UL_GA.Margin = new Padding(1);
            this.panel_gray_UL_GA.Name = "panel_gray_UL_GA";
            this.panel_gray_UL_GA.Size = new Size(284, 49);
            this.panel_gray_UL_GA.TabIndex = 57;
            // 
            // label_UL_GA
            // 
            this.label_UL_GA.BackColor = Color.Transparent;
            this.label_UL_GA.Dock = DockStyle.Fill;
            this.label_UL_GA.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_UL_GA.ForeColor = Color.Gainsboro;
            this.label_UL_GA.Location = new Point(0, 0);
            this.label_UL_GA.Name = "label_UL_GA";
            this.label_UL_GA.Size = new Size(284, 49);
            this.label_UL_GA.TabIndex = 14;
            this.label_UL_GA.Text = "---";
            this.label_UL_GA.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TCD_EDD
            // 
            this.panel_gray_TCD_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TCD_EDD.Controls.Add(this.label_TCD_EDD);
            this.panel_gray_TCD_EDD.Dock = DockStyle.Fill;
            this.panel_gray_TCD_EDD.Location = new Point(736, 305);
            this.panel_gray_TCD_EDD.Margin = new Padding(1);
            this.panel_gray_TCD_EDD.Name = "panel_gray_TCD_EDD";
            this.panel_gray_TCD_EDD.Size = new Size(286, 36);
            this.panel_gray_TCD_EDD.TabIndex = 58;
            // 
            // label_TCD_EDD
            // 
            this.label_TCD_EDD.BackColor = Color.Transparent;
            this.label_TCD_EDD.Dock = DockStyle.Fill;
            this.label_TCD_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TCD_EDD.ForeColor = Color.Gainsboro;
            this.label_TCD_EDD.Location = new Point(0, 0);
            this.label_TCD_EDD.Name = "label_TCD_EDD";
            this.label_TCD_EDD.Size = new Size(286, 36);
            this.label_TCD_EDD.TabIndex = 9;
            this.label_TCD_EDD.Text = "---";
            this.label_TCD_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_TL_EDD
            // 
            this.panel_gray_TL_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_TL_EDD.Controls.Add(this.label_TL_EDD);
            this.panel_gray_TL_EDD.Dock = DockStyle.Fill;
            this.panel_gray_TL_EDD.Location = new Point(736, 343);
            this.panel_gray_TL_EDD.Margin = new Padding(1);
            this.panel_gray_TL_EDD.Name = "panel_gray_TL_EDD";
            this.panel_gray_TL_EDD.Size = new Size(286, 36);
            this.panel_gray_TL_EDD.TabIndex = 59;
            // 
            // label_TL_EDD
            // 
            this.label_TL_EDD.BackColor = Color.Transparent;
            this.label_TL_EDD.Dock = DockStyle.Fill;
            this.label_TL_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_TL_EDD.ForeColor = Color.Gainsboro;
            this.label_TL_EDD.Location = new Point(0, 0);
            this.label_TL_EDD.Name = "label_TL_EDD";
            this.label_TL_EDD.Size = new Size(286, 36);
            this.label_TL_EDD.TabIndex = 10;
            this.label_TL_EDD.Text = "---";
            this.label_TL_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_FIB_EDD
            // 
            this.panel_gray_FIB_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_FIB_EDD.Controls.Add(this.label_FIB_EDD);
            this.panel_gray_FIB_EDD.Dock = DockStyle.Fill;
            this.panel_gray_FIB_EDD.Location = new Point(736, 381);
            this.panel_gray_FIB_EDD.Margin = new Padding(1);
            this.panel_gray_FIB_EDD.Name = "panel_gray_FIB_EDD";
            this.panel_gray_FIB_EDD.Size = new Size(286, 36);
            this.panel_gray_FIB_EDD.TabIndex = 60;
            // 
            // label_FIB_EDD
            // 
            this.label_FIB_EDD.BackColor = Color.Transparent;
            this.label_FIB_EDD.Dock = DockStyle.Fill;
            this.label_FIB_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_FIB_EDD.ForeColor = Color.Gainsboro;
            this.label_FIB_EDD.Location = new Point(0, 0);
            this.label_FIB_EDD.Name = "label_FIB_EDD";
            this.label_FIB_EDD.Size = new Size(286, 36);
            this.label_FIB_EDD.TabIndex = 11;
            this.label_FIB_EDD.Text = "---";
            this.label_FIB_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HL_EDD
            // 
            this.panel_gray_HL_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_HL_EDD.Controls.Add(this.label_HL_EDD);
            this.panel_gray_HL_EDD.Dock = DockStyle.Fill;
            this.panel_gray_HL_EDD.Location = new Point(736, 419);
            this.panel_gray_HL_EDD.Margin = new Padding(1);
            this.panel_gray_HL_EDD.Name = "panel_gray_HL_EDD";
            this.panel_gray_HL_EDD.Size = new Size(286, 36);
            this.panel_gray_HL_EDD.TabIndex = 61;
            // 
            // label_HL_EDD
            // 
            this.label_HL_EDD.BackColor = Color.Transparent;
            this.label_HL_EDD.Dock = DockStyle.Fill;
            this.label_HL_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_HL_EDD.ForeColor = Color.Gainsboro;
            this.label_HL_EDD.Location = new Point(0, 0);
            this.label_HL_EDD.Name = "label_HL_EDD";
            this.label_HL_EDD.Size = new Size(286, 36);
            this.label_HL_EDD.TabIndex = 12;
            this.label_HL_EDD.Text = "---";
            this.label_HL_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_RAD_EDD
            // 
            this.panel_gray_RAD_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_RAD_EDD.Controls.Add(this.label_RAD_EDD);
            this.panel_gray_RAD_EDD.Dock = DockStyle.Fill;
            this.panel_gray_RAD_EDD.Location = new Point(736, 457);
            this.panel_gray_RAD_EDD.Margin = new Padding(1);
            this.panel_gray_RAD_EDD.Name = "panel_gray_RAD_EDD";
            this.panel_gray_RAD_EDD.Size = new Size(286, 36);
            this.panel_gray_RAD_EDD.TabIndex = 62;
            // 
            // label_RAD_EDD
            // 
            this.label_RAD_EDD.BackColor = Color.Transparent;
            this.label_RAD_EDD.Dock = DockStyle.Fill;
            this.label_RAD_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_RAD_EDD.ForeColor = Color.Gainsboro;
            this.label_RAD_EDD.Location = new Point(0, 0);
            this.label_RAD_EDD.Name = "label_RAD_EDD";
            this.label_RAD_EDD.Size = new Size(286, 36);
            this.label_RAD_EDD.TabIndex = 13;
            this.label_RAD_EDD.Text = "---";
            this.label_RAD_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_gray_UL_EDD
            // 
            this.panel_gray_UL_EDD.BackColor = Color.FromArgb(96, 96, 96);
            this.panel_gray_UL_EDD.Controls.Add(this.label_UL_EDD);
            this.panel_gray_UL_EDD.Dock = DockStyle.Fill;
            this.panel_gray_UL_EDD.Location = new Point(736, 495);
            this.panel_gray_UL_EDD.Margin = new Padding(1);
            this.panel_gray_UL_EDD.Name = "panel_gray_UL_EDD";
            this.panel_gray_UL_EDD.Size = new Size(286, 49);
            this.panel_gray_UL_EDD.TabIndex = 63;
            // 
            // label_UL_EDD
            // 
            this.label_UL_EDD.BackColor = Color.Transparent;
            this.label_UL_EDD.Dock = DockStyle.Fill;
            this.label_UL_EDD.Font = new Font("微軟正黑體", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));
            this.label_UL_EDD.ForeColor = Color.Gainsboro;
            this.label_UL_EDD.Location = new Point(0, 0);
            this.label_UL_EDD.Name = "label_UL_EDD";
            this.label_UL_EDD.Size = new Size(286, 49);
            this.label_UL_EDD.TabIndex = 15;
            this.label_UL_EDD.Text = "---";
            this.label_UL_EDD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // OBMidLateTable
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.tableLayoutPanel_measurements);
            this.Controls.Add(this.tableLayoutPanel_subtitle);
            this.Controls.Add(this.label_title);
            this.Margin = new Padding(1);
            this.Name = "OBMidLateTable";
            this.Size = new Size(1037, 714);
            this.panel_gray_LMP.ResumeLayout(false);
            this.panel_green_Value_1.ResumeLayout(false);
            this.panel_gray_DOC.ResumeLayout(false);
            this.panel_gray_EDD.ResumeLayout(false);
            this.panel_gray_GA_EDD.ResumeLayout(false);
            this.panel_green_GA_1.ResumeLayout(false);
            this.panel_green_EDD_1.ResumeLayout(false);
            this.panel_gray_AC.ResumeLayout(false);
            this.panel_gray_HC.ResumeLayout(false);
            this.panel_gray_BPD.ResumeLayout(false);
            this.panel_gray_FL.ResumeLayout(false);
            this.panel_gray_AC_Value.ResumeLayout(false);
            this.panel_gray_HC_Value.ResumeLayout(false);
            this.panel_gray_BPD_Value.ResumeLayout(false);
            this.panel_gray_FL_Value.ResumeLayout(false);
            this.panel_gray_AC_GA.ResumeLayout(false);
            this.panel_gray_HC_GA.ResumeLayout(false);
            this.panel_gray_BPD_GA.ResumeLayout(false);
            this.panel_gray_FL_GA.ResumeLayout(false);
            this.panel_gray_AC_EDD.ResumeLayout(false);
            this.panel_gray_HC_EDD.ResumeLayout(false);
            this.panel_gray_BPD_EDD.ResumeLayout(false);
            this.panel_gray_FL_EDD.ResumeLayout(false);
            this.panel_green_EFW.ResumeLayout(false);
            this.panel_gray_EFW.ResumeLayout(false);
            this.panel_green_GA_AUA.ResumeLayout(false);
            this.panel_gray_GA_AUA.ResumeLayout(false);
            this.tableLayoutPanel_subtitle.ResumeLayout(false);
            this.tableLayoutPanel_subtitle.PerformLayout();
            this.tableLayoutPanel_measurements.ResumeLayout(false);
            this.panel_green_EDD_2.ResumeLayout(false);
            this.panel_green_Value_2.ResumeLayout(false);
            this.panel_green_GA_2.ResumeLayout(false);
            this.panel_gray_TCD.ResumeLayout(false);
            this.panel_gray_TL.ResumeLayout(false);
            this.panel_gray_FIB.ResumeLayout(false);
            this.panel_gray_HL.ResumeLayout(false);
            this.panel_gray_RAD.ResumeLayout(false);
            this.panel_gray_UL.ResumeLayout(false);
            this.panel_gray_TCD_Value.ResumeLayout(false);
            this.panel_gray_TL_Value.ResumeLayout(false);
            this.panel_gray_FIB_Value.ResumeLayout(false);
            this.panel_gray_HL_Value.ResumeLayout(false);
            this.panel_gray_RAD_Value.ResumeLayout(false);
            this.panel_gray_UL_Value.ResumeLayout(false);
            this.panel_gray_TCD_GA.ResumeLayout(false);
            this.panel_gray_TL_GA.ResumeLayout(false);
            this.panel_gray_FIB_GA.ResumeLayout(false);
            this.panel_gray_HL_GA.ResumeLayout(false);
            this.panel_gray_RAD_GA.ResumeLayout(false);
            this.panel_gray_UL_GA.ResumeLayout(false);
            this.panel_gray_TCD_EDD.ResumeLayout(false);
            this.panel_gray_TL_EDD.ResumeLayout(false);
            this.panel_gray_FIB_EDD.ResumeLayout(false);
            this.panel_gray_HL_EDD.ResumeLayout(false);
            this.panel_gray_RAD_EDD.ResumeLayout(false);
            this.panel_gray_UL_EDD.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label label_title;
        private Panel panel_gray_LMP;
        public Label label_LMP_val;
        private Label label_LMP;
        private Label label_DOC;
        private Label label_EDD;
        private Label label_GA_EDD;
        private Panel panel_green_Value_1;
        public Label label_green_Value_1_title;
        private Panel panel_gray_DOC;
        public Label label_DOC_val;
        private Panel panel_gray_EDD;
        public Label label_EDD_val;
        private Panel panel_gray_GA_EDD;
        public Label label_GA_EDD_val;
        private Panel panel_green_untitle_1;
        private Panel panel_green_GA_1;
        public Label label_green_GA_1_title;
        private Panel panel_green_EDD_1;
        public Label label_green_EDD_1_title;
        private Panel panel_gray_AC;
        public Label label_AC;
        private Panel panel_gray_HC;
        public Label label_HC;
        private Panel panel_gray_BPD;
        public Label label_BPD;
        private Panel panel_gray_FL;
        public Label label_FL;
        private Panel panel_gray_AC_Value;
        public Label label_AC_Value;
        private Panel panel_gray_HC_Value;
        public Label label_HC_Value;
        private Panel panel_gray_BPD_Value;
        public Label label_BPD_Value;
        private Panel panel_gray_FL_Value;
        public Label label_FL_Value;
        private Panel panel_gray_AC_GA;
        public Label label_AC_GA;
        private Panel panel_gray_HC_GA;
        public Label label_HC_GA;
        private Panel panel_gray_BPD_GA;
        public Label label_BPD_GA;
        private Panel panel_gray_FL_GA;
        public Label label_FL_GA;
        private Panel panel_gray_AC_EDD;
        public Label label_AC_EDD;
        private Panel panel_gray_HC_EDD;
        public Label label_HC_EDD;
        private Panel panel_gray_BPD_EDD;
        public Label label_BPD_EDD;
        private Panel panel_gray_FL_EDD;
        public Label label_FL_EDD;
        private Panel panel_green_EFW;
        public Label label_green_EFW_title;
        private Panel panel_gray_EFW;
        public Label label_EFW_Value;
        private Panel panel_green_GA_AUA;
        public Label label_GA_AUA;
        private Panel panel_gray_GA_AUA;
        public Label label_GA_AUA_Value;
        private TableLayoutPanel tableLayoutPanel_subtitle;
        private TableLayoutPanel tableLayoutPanel_measurements;
        private Panel panel_green_untitle_2;
        private Panel panel_green_EDD_2;
        public Label label_green_EDD_2_title;
        private Panel panel_green_Value_2;
        public Label label_green_Value_2_title;
        private Panel panel_green_GA_2;
        public Label label_green_GA_2_title;
        private Panel panel_gray_TCD;
        private Panel panel_gray_TL;
        private Panel panel_gray_FIB;
        private Panel panel_gray_HL;
        private Panel panel_gray_RAD;
        private Panel panel_gray_UL;
        private Panel panel_gray_TCD_Value;
        private Panel panel_gray_TL_Value;
        private Panel panel_gray_FIB_Value;
        private Panel panel_gray_HL_Value;
        private Panel panel_gray_RAD_Value;
        private Panel panel_gray_UL_Value;
        private Panel panel_gray_TCD_GA;
        private Panel panel_gray_TL_GA;
        private Panel panel_gray_FIB_GA;
        private Panel panel_gray_HL_GA;
        private Panel panel_gray_RAD_GA;
        private Panel panel_gray_UL_GA;
        private Panel panel_gray_TL_EDD;
        private Panel panel_gray_FIB_EDD;
        private Panel panel_gray_HL_EDD;
        private Panel panel_gray_RAD_EDD;
        private Panel panel_gray_UL_EDD;
        private Panel panel_gray_TCD_EDD;
        public Label label_TCD;
        public Label label_TCD_Value;
        public Label label_TCD_GA;
        public Label label_TCD_EDD;
        public Label label_TL;
        public Label label_TL_Value;
        public Label label_TL_GA;
        public Label label_TL_EDD;
        public Label label_FIB_Value;
        public Label label_FIB_GA;
        public Label label_FIB_EDD;
        public Label label_HL;
        public Label label_HL_Value;
        public Label label_HL_GA;
        public Label label_HL_EDD;
        public Label label_FIB;
        public Label label_RAD;
        public Label label_RAD_Value;
        public Label label_RAD_GA;
        public Label label_RAD_EDD;
        public Label label_UL;
        public Label label_UL_Value;
        public Label label_UL_GA;
        public Label label_UL_EDD;
    }
}
