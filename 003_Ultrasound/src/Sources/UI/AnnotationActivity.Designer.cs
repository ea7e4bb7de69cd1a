namespace Ultrasound.Sources.UI
{
    partial class AnnotationActivity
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnotationActivity));
            this.tableLayoutPanel_topbar = new System.Windows.Forms.TableLayoutPanel();
            this.label_annotate = new System.Windows.Forms.Label();
            this.pictureBox_back = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_preset = new System.Windows.Forms.TableLayoutPanel();
            this.label_preset_name = new System.Windows.Forms.Label();
            this.label_preset = new System.Windows.Forms.Label();
            this.tableLayoutPanel_condition = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_check = new System.Windows.Forms.PictureBox();
            this.pictureBox_add = new System.Windows.Forms.PictureBox();
            this.pictureBox_capital = new System.Windows.Forms.PictureBox();
            this.pictureBox_fontsize = new System.Windows.Forms.PictureBox();
            this.textBox_word = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel_annotate = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel_demo = new System.Windows.Forms.TableLayoutPanel();
            this.label_demo4 = new System.Windows.Forms.Label();
            this.label_demo3 = new System.Windows.Forms.Label();
            this.label_demo2 = new System.Windows.Forms.Label();
            this.label_demo1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel_class = new System.Windows.Forms.TableLayoutPanel();
            this.label_findings = new System.Windows.Forms.Label();
            this.label_anatomy = new System.Windows.Forms.Label();
            this.label_orientation = new System.Windows.Forms.Label();
            this.panel_greenbar = new System.Windows.Forms.Panel();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_toast = new System.Windows.Forms.Timer(this.components);
            this.button_focus_holder = new System.Windows.Forms.Button();
            this.pictureBox_clear = new System.Windows.Forms.PictureBox();
            this.toastLabel = new Ultrasound.CustomView.ToastLabel();
            this.timer_Edit_Close = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_back)).BeginInit();
            this.tableLayoutPanel_preset.SuspendLayout();
            this.tableLayoutPanel_condition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_capital)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_fontsize)).BeginInit();
            this.flowLayoutPanel_annotate.SuspendLayout();
            this.tableLayoutPanel_demo.SuspendLayout();
            this.tableLayoutPanel_class.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_clear)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_topbar
            // 
            this.tableLayoutPanel_topbar.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.tableLayoutPanel_topbar.ColumnCount = 3;
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_topbar.Controls.Add(this.label_annotate, 1, 0);
            this.tableLayoutPanel_topbar.Controls.Add(this.pictureBox_back, 0, 0);
            this.tableLayoutPanel_topbar.Controls.Add(this.tableLayoutPanel_preset, 2, 0);
            this.tableLayoutPanel_topbar.Location = new System.Drawing.Point(-2, 1);
            this.tableLayoutPanel_topbar.Name = "tableLayoutPanel_topbar";
            this.tableLayoutPanel_topbar.RowCount = 1;
            this.tableLayoutPanel_topbar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_topbar.Size = new System.Drawing.Size(1642, 84);
            this.tableLayoutPanel_topbar.TabIndex = 0;
            // 
            // label_annotate
            // 
            this.label_annotate.AutoSize = true;
            this.label_annotate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_annotate.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_annotate.ForeColor = System.Drawing.Color.White;
            this.label_annotate.Location = new System.Drawing.Point(89, 0);
            this.label_annotate.Name = "label_annotate";
            this.label_annotate.Size = new System.Drawing.Size(154, 84);
            this.label_annotate.TabIndex = 3;
            this.label_annotate.Text = "Annotate";
            this.label_annotate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_back
            // 
            this.pictureBox_back.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_back.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_back.BackgroundImage")));
            this.pictureBox_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_back.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_back.Name = "pictureBox_back";
            this.pictureBox_back.Size = new System.Drawing.Size(80, 78);
            this.pictureBox_back.TabIndex = 0;
            this.pictureBox_back.TabStop = false;
            this.pictureBox_back.Click += new System.EventHandler(this.pictureBox_back_Click);
            // 
            // tableLayoutPanel_preset
            // 
            this.tableLayoutPanel_preset.ColumnCount = 1;
            this.tableLayoutPanel_preset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_preset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_preset.Controls.Add(this.label_preset_name, 0, 1);
            this.tableLayoutPanel_preset.Controls.Add(this.label_preset, 0, 0);
            this.tableLayoutPanel_preset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_preset.Location = new System.Drawing.Point(249, 3);
            this.tableLayoutPanel_preset.Name = "tableLayoutPanel_preset";
            this.tableLayoutPanel_preset.RowCount = 2;
            this.tableLayoutPanel_preset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_preset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_preset.Size = new System.Drawing.Size(1390, 78);
            this.tableLayoutPanel_preset.TabIndex = 4;
            // 
            // label_preset_name
            // 
            this.label_preset_name.AutoSize = true;
            this.label_preset_name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_preset_name.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_preset_name.ForeColor = System.Drawing.Color.White;
            this.label_preset_name.Location = new System.Drawing.Point(3, 39);
            this.label_preset_name.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.label_preset_name.Name = "label_preset_name";
            this.label_preset_name.Size = new System.Drawing.Size(1382, 39);
            this.label_preset_name.TabIndex = 4;
            this.label_preset_name.Text = "abdomen difficult";
            this.label_preset_name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_preset
            // 
            this.label_preset.AutoSize = true;
            this.label_preset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_preset.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_preset.ForeColor = System.Drawing.Color.FromArgb(146, 146, 146);
            this.label_preset.Location = new System.Drawing.Point(3, 0);
            this.label_preset.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.label_preset.Name = "label_preset";
            this.label_preset.Size = new System.Drawing.Size(1382, 39);
            this.label_preset.TabIndex = 3;
            this.label_preset.Text = "Preset";
            this.label_preset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel_condition
            // 
            this.tableLayoutPanel_condition.ColumnCount = 5;
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel_condition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel_condition.Controls.Add(this.pictureBox_check, 4, 0);
            this.tableLayoutPanel_condition.Controls.Add(this.pictureBox_add, 3, 0);
            this.tableLayoutPanel_condition.Controls.Add(this.pictureBox_capital, 2, 0);
            this.tableLayoutPanel_condition.Controls.Add(this.pictureBox_fontsize, 1, 0);
            this.tableLayoutPanel_condition.Controls.Add(this.textBox_word, 0, 0);
            this.tableLayoutPanel_condition.Location = new System.Drawing.Point(63, 106);
            this.tableLayoutPanel_condition.Name = "tableLayoutPanel_condition";
            this.tableLayoutPanel_condition.RowCount = 1;
            this.tableLayoutPanel_condition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_condition.Size = new System.Drawing.Size(1494, 140);
            this.tableLayoutPanel_condition.TabIndex = 1;
            // 
            // pictureBox_check
            // 
            this.pictureBox_check.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_check.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_check.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_check.BackgroundImage")));
            this.pictureBox_check.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_check.Location = new System.Drawing.Point(1420, 40);
            this.pictureBox_check.Name = "pictureBox_check";
            this.pictureBox_check.Size = new System.Drawing.Size(71, 60);
            this.pictureBox_check.TabIndex = 4;
            this.pictureBox_check.TabStop = false;
            this.pictureBox_check.Click += new System.EventHandler(this.pictureBox_check_Click);
            this.pictureBox_check.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox_check.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // pictureBox_add
            // 
            this.pictureBox_add.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_add.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_add.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_add.BackgroundImage")));
            this.pictureBox_add.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_add.Location = new System.Drawing.Point(1346, 40);
            this.pictureBox_add.Name = "pictureBox_add";
            this.pictureBox_add.Size = new System.Drawing.Size(68, 60);
            this.pictureBox_add.TabIndex = 3;
            this.pictureBox_add.TabStop = false;
            this.pictureBox_add.Click += new System.EventHandler(this.pictureBox_add_Click);
            this.pictureBox_add.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox_add.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // pictureBox_capital
            // 
            this.pictureBox_capital.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_capital.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_capital.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_capital.BackgroundImage")));
            this.pictureBox_capital.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_capital.Location = new System.Drawing.Point(1272, 40);
            this.pictureBox_capital.Name = "pictureBox_capital";
            this.pictureBox_capital.Size = new System.Drawing.Size(68, 60);
            this.pictureBox_capital.TabIndex = 2;
            this.pictureBox_capital.TabStop = false;
            this.pictureBox_capital.Click += new System.EventHandler(this.pictureBox_capital_Click);
            // 
            // pictureBox_fontsize
            // 
            this.pictureBox_fontsize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_fontsize.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_fontsize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_fontsize.BackgroundImage")));
            this.pictureBox_fontsize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_fontsize.Location = new System.Drawing.Point(1198, 40);
            this.pictureBox_fontsize.Name = "pictureBox_fontsize";
            this.pictureBox_fontsize.Size = new System.Drawing.Size(68, 60);
            this.pictureBox_fontsize.TabIndex = 1;
            this.pictureBox_fontsize.TabStop = false;
            this.pictureBox_fontsize.Click += new System.EventHandler(this.pictureBox_fontsize_Click);
            this.pictureBox_fontsize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox_fontsize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // textBox_word
            // 
            this.textBox_word.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_word.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_word.Location = new System.Drawing.Point(0, 46);
            this.textBox_word.Margin = new System.Windows.Forms.Padding(0);
            this.textBox_word.Name = "textBox_word";
            this.textBox_word.Size = new System.Drawing.Size(1195, 47);
            this.textBox_word.TabIndex = 0;
            this.textBox_word.TextChanged += new System.EventHandler(this.textBox_word_TextChanged);
            this.textBox_word.Enter += new System.EventHandler(this.textBox_word_Enter);
            this.textBox_word.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_word_KeyDown);
            this.textBox_word.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_word_KeyPress);
            this.textBox_word.Leave += new System.EventHandler(this.textBox_word_Leave);
            // 
            // flowLayoutPanel_annotate
            // 
            this.flowLayoutPanel_annotate.AutoScroll = true;
            this.flowLayoutPanel_annotate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel_annotate.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.flowLayoutPanel_annotate.Controls.Add(this.tableLayoutPanel_demo);
            this.flowLayoutPanel_annotate.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_annotate.Location = new System.Drawing.Point(66, 341);
            this.flowLayoutPanel_annotate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.flowLayoutPanel_annotate.Name = "flowLayoutPanel_annotate";
            this.flowLayoutPanel_annotate.Size = new System.Drawing.Size(1488, 627);
            this.flowLayoutPanel_annotate.TabIndex = 2;
            this.flowLayoutPanel_annotate.WrapContents = false;
            // 
            // tableLayoutPanel_demo
            // 
            this.tableLayoutPanel_demo.ColumnCount = 4;
            this.tableLayoutPanel_demo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_demo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_demo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_demo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_demo.Controls.Add(this.label_demo4, 3, 0);
            this.tableLayoutPanel_demo.Controls.Add(this.label_demo3, 2, 0);
            this.tableLayoutPanel_demo.Controls.Add(this.label_demo2, 1, 0);
            this.tableLayoutPanel_demo.Controls.Add(this.label_demo1, 0, 0);
            this.tableLayoutPanel_demo.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_demo.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_demo.Name = "tableLayoutPanel_demo";
            this.tableLayoutPanel_demo.RowCount = 1;
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_demo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_demo.Size = new System.Drawing.Size(1488, 102);
            this.tableLayoutPanel_demo.TabIndex = 0;
            // 
            // label_demo4
            // 
            this.label_demo4.AutoSize = true;
            this.label_demo4.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.label_demo4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_demo4.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_demo4.ForeColor = System.Drawing.Color.White;
            this.label_demo4.Location = new System.Drawing.Point(1121, 0);
            this.label_demo4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label_demo4.Name = "label_demo4";
            this.label_demo4.Size = new System.Drawing.Size(362, 102);
            this.label_demo4.TabIndex = 8;
            this.label_demo4.Text = "SAG";
            this.label_demo4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_demo3
            // 
            this.label_demo3.AutoSize = true;
            this.label_demo3.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.label_demo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_demo3.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_demo3.ForeColor = System.Drawing.Color.White;
            this.label_demo3.Location = new System.Drawing.Point(749, 0);
            this.label_demo3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label_demo3.Name = "label_demo3";
            this.label_demo3.Size = new System.Drawing.Size(362, 102);
            this.label_demo3.TabIndex = 7;
            this.label_demo3.Text = "TR";
            this.label_demo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_demo2
            // 
            this.label_demo2.AutoSize = true;
            this.label_demo2.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.label_demo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_demo2.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_demo2.ForeColor = System.Drawing.Color.White;
            this.label_demo2.Location = new System.Drawing.Point(377, 0);
            this.label_demo2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label_demo2.Name = "label_demo2";
            this.label_demo2.Size = new System.Drawing.Size(362, 102);
            this.label_demo2.TabIndex = 6;
            this.label_demo2.Text = "LT";
            this.label_demo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_demo1
            // 
            this.label_demo1.AutoSize = true;
            this.label_demo1.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.label_demo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_demo1.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_demo1.ForeColor = System.Drawing.Color.White;
            this.label_demo1.Location = new System.Drawing.Point(5, 0);
            this.label_demo1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label_demo1.Name = "label_demo1";
            this.label_demo1.Size = new System.Drawing.Size(362, 102);
            this.label_demo1.TabIndex = 5;
            this.label_demo1.Text = "RT";
            this.label_demo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel_class
            // 
            this.tableLayoutPanel_class.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel_class.ColumnCount = 3;
            this.tableLayoutPanel_class.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tableLayoutPanel_class.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_class.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_class.Controls.Add(this.label_findings, 2, 0);
            this.tableLayoutPanel_class.Controls.Add(this.label_anatomy, 1, 0);
            this.tableLayoutPanel_class.Controls.Add(this.label_orientation, 0, 0);
            this.tableLayoutPanel_class.Location = new System.Drawing.Point(63, 252);
            this.tableLayoutPanel_class.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_class.Name = "tableLayoutPanel_class";
            this.tableLayoutPanel_class.RowCount = 1;
            this.tableLayoutPanel_class.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 99.99999F));
            this.tableLayoutPanel_class.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel_class.Size = new System.Drawing.Size(1494, 71);
            this.tableLayoutPanel_class.TabIndex = 0;
            // 
            // label_findings
            // 
            this.label_findings.AutoSize = true;
            this.label_findings.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label_findings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_findings.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_findings.ForeColor = System.Drawing.Color.White;
            this.label_findings.Location = new System.Drawing.Point(1000, 0);
            this.label_findings.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.label_findings.Name = "label_findings";
            this.label_findings.Size = new System.Drawing.Size(494, 71);
            this.label_findings.TabIndex = 6;
            this.label_findings.Text = "Findings";
            this.label_findings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_findings.Click += new System.EventHandler(this.label_Group_Click);
            // 
            // label_anatomy
            // 
            this.label_anatomy.AutoSize = true;
            this.label_anatomy.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.label_anatomy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_anatomy.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_anatomy.ForeColor = System.Drawing.Color.White;
            this.label_anatomy.Location = new System.Drawing.Point(502, 0);
            this.label_anatomy.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label_anatomy.Name = "label_anatomy";
            this.label_anatomy.Size = new System.Drawing.Size(488, 71);
            this.label_anatomy.TabIndex = 5;
            this.label_anatomy.Text = "Anatomy";
            this.label_anatomy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_anatomy.Click += new System.EventHandler(this.label_Group_Click);
            // 
            // label_orientation
            // 
            this.label_orientation.AutoSize = true;
            this.label_orientation.BackColor = System.Drawing.Color.FromArgb(29, 42, 50);
            this.label_orientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_orientation.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_orientation.ForeColor = System.Drawing.Color.White;
            this.label_orientation.Location = new System.Drawing.Point(0, 0);
            this.label_orientation.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label_orientation.Name = "label_orientation";
            this.label_orientation.Size = new System.Drawing.Size(492, 71);
            this.label_orientation.TabIndex = 4;
            this.label_orientation.Text = "Orientation";
            this.label_orientation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_orientation.Click += new System.EventHandler(this.label_Group_Click);
            // 
            // panel_greenbar
            // 
            this.panel_greenbar.BackColor = System.Drawing.Color.FromArgb(92, 172, 0);
            this.panel_greenbar.Location = new System.Drawing.Point(66, 329);
            this.panel_greenbar.Name = "panel_greenbar";
            this.panel_greenbar.Size = new System.Drawing.Size(492, 10);
            this.panel_greenbar.TabIndex = 3;
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_toast
            // 
            this.timer_toast.Interval = 150;
            this.timer_toast.Tick += new System.EventHandler(this.timer_toast_Tick);
            // 
            // button_focus_holder
            // 
            this.button_focus_holder.BackColor = System.Drawing.Color.Transparent;
            this.button_focus_holder.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_focus_holder.Location = new System.Drawing.Point(1579, 384);
            this.button_focus_holder.Name = "button_focus_holder";
            this.button_focus_holder.Size = new System.Drawing.Size(42, 42);
            this.button_focus_holder.TabIndex = 4;
            this.button_focus_holder.Text = "button1";
            this.button_focus_holder.UseVisualStyleBackColor = false;
            // 
            // pictureBox_clear
            // 
            this.pictureBox_clear.BackColor = System.Drawing.Color.White;
            this.pictureBox_clear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_clear.BackgroundImage")));
            this.pictureBox_clear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_clear.Location = new System.Drawing.Point(1579, 159);
            this.pictureBox_clear.Name = "pictureBox_clear";
            this.pictureBox_clear.Size = new System.Drawing.Size(42, 40);
            this.pictureBox_clear.TabIndex = 10;
            this.pictureBox_clear.TabStop = false;
            this.pictureBox_clear.Click += new System.EventHandler(this.pictureBox_clear_Click);
            // 
            // toastLabel
            // 
            this.toastLabel.AutoSize = true;
            this.toastLabel.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.toastLabel.CornerRadius = 15;
            this.toastLabel.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Location = new System.Drawing.Point(256, 971);
            this.toastLabel.Name = "toastLabel";
            this.toastLabel.Size = new System.Drawing.Size(1221, 38);
            this.toastLabel.TabIndex = 9;
            this.toastLabel.Text = "Annotation limit reached. Please delete some annotations before adding new ones.";
            this.toastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toastLabel.Visible = false;
            // 
            // timer_Edit_Close
            // 
            this.timer_Edit_Close.Tick += new System.EventHandler(this.timer_Edit_Close_Tick);
            // 
            // AnnotationActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1633, 1004);
            this.Controls.Add(this.pictureBox_clear);
            this.Controls.Add(this.toastLabel);
            this.Controls.Add(this.button_focus_holder);
            this.Controls.Add(this.panel_greenbar);
            this.Controls.Add(this.tableLayoutPanel_class);
            this.Controls.Add(this.tableLayoutPanel_condition);
            this.Controls.Add(this.tableLayoutPanel_topbar);
            this.Controls.Add(this.flowLayoutPanel_annotate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AnnotationActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AnnotationActivity_FormClosed);
            this.Load += new System.EventHandler(this.AnnotationActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.AnnotationActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.AnnotationActivity_ResizeEnd);
            this.Click += new System.EventHandler(this.AnnotateActivity_Click);
            this.Resize += new System.EventHandler(this.AnnotationActivity_Resize);
            this.tableLayoutPanel_topbar.ResumeLayout(false);
            this.tableLayoutPanel_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_back)).EndInit();
            this.tableLayoutPanel_preset.ResumeLayout(false);
            this.tableLayoutPanel_preset.PerformLayout();
            this.tableLayoutPanel_condition.ResumeLayout(false);
            this.tableLayoutPanel_condition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_capital)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_fontsize)).EndInit();
            this.flowLayoutPanel_annotate.ResumeLayout(false);
            this.tableLayoutPanel_demo.ResumeLayout(false);
            this.tableLayoutPanel_demo.PerformLayout();
            this.tableLayoutPanel_class.ResumeLayout(false);
            this.tableLayoutPanel_class.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_clear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_topbar;
        private System.Windows.Forms.PictureBox pictureBox_back;
        private System.Windows.Forms.Label label_annotate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_preset;
        private System.Windows.Forms.Label label_preset;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_condition;
        private System.Windows.Forms.TextBox textBox_word;
        private System.Windows.Forms.PictureBox pictureBox_check;
        private System.Windows.Forms.PictureBox pictureBox_add;
        private System.Windows.Forms.PictureBox pictureBox_capital;
        private System.Windows.Forms.PictureBox pictureBox_fontsize;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_annotate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_class;
        private System.Windows.Forms.Label label_findings;
        private System.Windows.Forms.Label label_anatomy;
        private System.Windows.Forms.Label label_orientation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_demo;
        private System.Windows.Forms.Label label_demo4;
        private System.Windows.Forms.Label label_demo3;
        private System.Windows.Forms.Label label_demo2;
        private System.Windows.Forms.Label label_demo1;
        private System.Windows.Forms.Panel panel_greenbar;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_toast;
        private System.Windows.Forms.Label label_preset_name;
        private System.Windows.Forms.Button button_focus_holder;
        private Ultrasound.CustomView.ToastLabel toastLabel;
        private System.Windows.Forms.PictureBox pictureBox_clear;
        private System.Windows.Forms.Timer timer_Edit_Close;
    }
}
