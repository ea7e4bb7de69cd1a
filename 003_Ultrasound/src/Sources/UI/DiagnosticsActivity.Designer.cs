namespace Ultrasound.Sources.UI
{
    partial class DiagnosticsActivity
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsActivity));
            this.panel_line = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_topbar = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_back = new System.Windows.Forms.PictureBox();
            this.label_diagnostics_test = new System.Windows.Forms.Label();
            this.tableLayoutPanel_test_item = new System.Windows.Forms.TableLayoutPanel();
            this.label_communication = new System.Windows.Forms.Label();
            this.label_transducer = new System.Windows.Forms.Label();
            this.label_power = new System.Windows.Forms.Label();
            this.pictureBox_communication = new System.Windows.Forms.PictureBox();
            this.pictureBox_transducer = new System.Windows.Forms.PictureBox();
            this.pictureBox_power = new System.Windows.Forms.PictureBox();
            this.button_start = new System.Windows.Forms.Button();
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.progressBar_testing = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel_status = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_status = new System.Windows.Forms.PictureBox();
            this.label_status = new System.Windows.Forms.Label();
            this.label_contact = new System.Windows.Forms.Label();
            this.timer_toast = new System.Windows.Forms.Timer(this.components);
            this.toastLabel = new Ultrasound.CustomView.ToastLabel();
            this.tableLayoutPanel_topbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_back)).BeginInit();
            this.tableLayoutPanel_test_item.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_communication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_transducer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_power)).BeginInit();
            this.tableLayoutPanel_status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_status)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_line
            // 
            this.panel_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.panel_line.Location = new System.Drawing.Point(-6, 72);
            this.panel_line.Name = "panel_line";
            this.panel_line.Size = new System.Drawing.Size(1472, 10);
            this.panel_line.TabIndex = 0;
            // 
            // tableLayoutPanel_topbar
            // 
            this.tableLayoutPanel_topbar.ColumnCount = 2;
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_topbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_topbar.Controls.Add(this.pictureBox_back, 0, 0);
            this.tableLayoutPanel_topbar.Controls.Add(this.label_diagnostics_test, 1, 0);
            this.tableLayoutPanel_topbar.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel_topbar.Name = "tableLayoutPanel_topbar";
            this.tableLayoutPanel_topbar.RowCount = 1;
            this.tableLayoutPanel_topbar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_topbar.Size = new System.Drawing.Size(1462, 62);
            this.tableLayoutPanel_topbar.TabIndex = 1;
            // 
            // pictureBox_back
            // 
            this.pictureBox_back.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_back.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_back.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_back.BackgroundImage")));
            this.pictureBox_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_back.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox_back.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_back.Name = "pictureBox_back";
            this.pictureBox_back.Size = new System.Drawing.Size(48, 56);
            this.pictureBox_back.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_back.TabIndex = 0;
            this.pictureBox_back.TabStop = false;
            this.pictureBox_back.Click += new System.EventHandler(this.pictureBox_icon_back_Click);
            // 
            // label_diagnostics_test
            // 
            this.label_diagnostics_test.AutoSize = true;
            this.label_diagnostics_test.BackColor = System.Drawing.Color.Transparent;
            this.label_diagnostics_test.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_diagnostics_test.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_diagnostics_test.ForeColor = System.Drawing.Color.White;
            this.label_diagnostics_test.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_diagnostics_test.Location = new System.Drawing.Point(57, 0);
            this.label_diagnostics_test.Name = "label_diagnostics_test";
            this.label_diagnostics_test.Size = new System.Drawing.Size(1402, 62);
            this.label_diagnostics_test.TabIndex = 1;
            this.label_diagnostics_test.Text = "Diagnostics Test";
            this.label_diagnostics_test.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel_test_item
            // 
            this.tableLayoutPanel_test_item.ColumnCount = 3;
            this.tableLayoutPanel_test_item.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_test_item.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_test_item.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel_test_item.Controls.Add(this.label_communication, 2, 1);
            this.tableLayoutPanel_test_item.Controls.Add(this.label_transducer, 1, 1);
            this.tableLayoutPanel_test_item.Controls.Add(this.label_power, 0, 1);
            this.tableLayoutPanel_test_item.Controls.Add(this.pictureBox_communication, 2, 0);
            this.tableLayoutPanel_test_item.Controls.Add(this.pictureBox_transducer, 1, 0);
            this.tableLayoutPanel_test_item.Controls.Add(this.pictureBox_power, 0, 0);
            this.tableLayoutPanel_test_item.Location = new System.Drawing.Point(129, 188);
            this.tableLayoutPanel_test_item.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_test_item.Name = "tableLayoutPanel_test_item";
            this.tableLayoutPanel_test_item.RowCount = 2;
            this.tableLayoutPanel_test_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.33334F));
            this.tableLayoutPanel_test_item.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel_test_item.Size = new System.Drawing.Size(1109, 341);
            this.tableLayoutPanel_test_item.TabIndex = 2;
            // 
            // label_communication
            // 
            this.label_communication.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_communication.AutoSize = true;
            this.label_communication.BackColor = System.Drawing.Color.Transparent;
            this.label_communication.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_communication.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_communication.ForeColor = System.Drawing.Color.White;
            this.label_communication.Location = new System.Drawing.Point(798, 293);
            this.label_communication.Name = "label_communication";
            this.label_communication.Size = new System.Drawing.Size(250, 38);
            this.label_communication.TabIndex = 6;
            this.label_communication.Text = "Communication";
            this.label_communication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_transducer
            // 
            this.label_transducer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_transducer.AutoSize = true;
            this.label_transducer.BackColor = System.Drawing.Color.Transparent;
            this.label_transducer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_transducer.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_transducer.ForeColor = System.Drawing.Color.White;
            this.label_transducer.Location = new System.Drawing.Point(464, 293);
            this.label_transducer.Name = "label_transducer";
            this.label_transducer.Size = new System.Drawing.Size(179, 38);
            this.label_transducer.TabIndex = 5;
            this.label_transducer.Text = "Transducer";
            this.label_transducer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_power
            // 
            this.label_power.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_power.AutoSize = true;
            this.label_power.BackColor = System.Drawing.Color.Transparent;
            this.label_power.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_power.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_power.ForeColor = System.Drawing.Color.White;
            this.label_power.Location = new System.Drawing.Point(130, 293);
            this.label_power.Name = "label_power";
            this.label_power.Size = new System.Drawing.Size(108, 38);
            this.label_power.TabIndex = 4;
            this.label_power.Text = "Power";
            this.label_power.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_communication
            // 
            this.pictureBox_communication.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_communication.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_communication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_communication.BackgroundImage")));
            this.pictureBox_communication.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_communication.Location = new System.Drawing.Point(788, 10);
            this.pictureBox_communication.Margin = new System.Windows.Forms.Padding(50, 10, 50, 10);
            this.pictureBox_communication.Name = "pictureBox_communication";
            this.pictureBox_communication.Size = new System.Drawing.Size(271, 264);
            this.pictureBox_communication.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_communication.TabIndex = 3;
            this.pictureBox_communication.TabStop = false;
            // 
            // pictureBox_transducer
            // 
            this.pictureBox_transducer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_transducer.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_transducer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_transducer.BackgroundImage")));
            this.pictureBox_transducer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_transducer.Location = new System.Drawing.Point(419, 10);
            this.pictureBox_transducer.Margin = new System.Windows.Forms.Padding(50, 10, 50, 10);
            this.pictureBox_transducer.Name = "pictureBox_transducer";
            this.pictureBox_transducer.Size = new System.Drawing.Size(269, 264);
            this.pictureBox_transducer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_transducer.TabIndex = 2;
            this.pictureBox_transducer.TabStop = false;
            // 
            // pictureBox_power
            // 
            this.pictureBox_power.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_power.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_power.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_power.BackgroundImage")));
            this.pictureBox_power.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_power.Location = new System.Drawing.Point(50, 10);
            this.pictureBox_power.Margin = new System.Windows.Forms.Padding(50, 10, 50, 10);
            this.pictureBox_power.Name = "pictureBox_power";
            this.pictureBox_power.Size = new System.Drawing.Size(269, 264);
            this.pictureBox_power.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_power.TabIndex = 1;
            this.pictureBox_power.TabStop = false;
            // 
            // button_start
            // 
            this.button_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(172)))), ((int)(((byte)(0)))));
            this.button_start.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_start.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.button_start.ForeColor = System.Drawing.Color.White;
            this.button_start.Location = new System.Drawing.Point(603, 621);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(174, 51);
            this.button_start.TabIndex = 3;
            this.button_start.Text = "Start";
            this.button_start.UseVisualStyleBackColor = false;
            this.button_start.Click += new System.EventHandler(this.Button_Start_Click);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Interval = 500;
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // progressBar_testing
            // 
            this.progressBar_testing.Location = new System.Drawing.Point(303, 586);
            this.progressBar_testing.Name = "progressBar_testing";
            this.progressBar_testing.Size = new System.Drawing.Size(763, 29);
            this.progressBar_testing.TabIndex = 4;
            this.progressBar_testing.Value = 30;
            this.progressBar_testing.Visible = false;
            // 
            // tableLayoutPanel_status
            // 
            this.tableLayoutPanel_status.AutoSize = true;
            this.tableLayoutPanel_status.ColumnCount = 2;
            this.tableLayoutPanel_status.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_status.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_status.Controls.Add(this.pictureBox_status, 0, 0);
            this.tableLayoutPanel_status.Controls.Add(this.label_status, 1, 0);
            this.tableLayoutPanel_status.Location = new System.Drawing.Point(460, 111);
            this.tableLayoutPanel_status.Name = "tableLayoutPanel_status";
            this.tableLayoutPanel_status.RowCount = 1;
            this.tableLayoutPanel_status.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_status.Size = new System.Drawing.Size(416, 62);
            this.tableLayoutPanel_status.TabIndex = 5;
            this.tableLayoutPanel_status.Visible = false;
            // 
            // pictureBox_status
            // 
            this.pictureBox_status.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox_status.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_status.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_status.BackgroundImage")));
            this.pictureBox_status.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_status.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox_status.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_status.Name = "pictureBox_status";
            this.pictureBox_status.Size = new System.Drawing.Size(48, 56);
            this.pictureBox_status.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_status.TabIndex = 7;
            this.pictureBox_status.TabStop = false;
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.BackColor = System.Drawing.Color.Transparent;
            this.label_status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_status.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_status.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_status.ForeColor = System.Drawing.Color.White;
            this.label_status.Location = new System.Drawing.Point(57, 0);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(356, 62);
            this.label_status.TabIndex = 6;
            this.label_status.Text = "Diagnostics test passed";
            this.label_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_contact
            // 
            this.label_contact.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_contact.AutoSize = true;
            this.label_contact.BackColor = System.Drawing.Color.Transparent;
            this.label_contact.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label_contact.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_contact.ForeColor = System.Drawing.Color.White;
            this.label_contact.Location = new System.Drawing.Point(390, 675);
            this.label_contact.Name = "label_contact";
            this.label_contact.Size = new System.Drawing.Size(625, 38);
            this.label_contact.TabIndex = 7;
            this.label_contact.Text = "Please contact us or your local distributor.";
            this.label_contact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_contact.Visible = false;
            // 
            // timer_toast
            // 
            this.timer_toast.Interval = 150;
            this.timer_toast.Tick += new System.EventHandler(this.timer_toast_Tick);
            // 
            // toastLabel
            // 
            this.toastLabel.AutoSize = true;
            this.toastLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.toastLabel.CornerRadius = 15;
            this.toastLabel.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.toastLabel.ForeColor = System.Drawing.Color.White;
            this.toastLabel.Location = new System.Drawing.Point(477, 721);
            this.toastLabel.Name = "toastLabel";
            this.toastLabel.Size = new System.Drawing.Size(432, 38);
            this.toastLabel.TabIndex = 8;
            this.toastLabel.Text = "Test in progress. Please wait.";
            this.toastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toastLabel.Visible = false;
            // 
            // DiagnosticsActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.ClientSize = new System.Drawing.Size(1357, 768);
            this.Controls.Add(this.toastLabel);
            this.Controls.Add(this.label_contact);
            this.Controls.Add(this.tableLayoutPanel_status);
            this.Controls.Add(this.progressBar_testing);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.tableLayoutPanel_test_item);
            this.Controls.Add(this.tableLayoutPanel_topbar);
            this.Controls.Add(this.panel_line);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DiagnosticsActivity";
            this.Text = "PELRAVIO";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DiagnosticsActivity_FormClosed);
            this.Load += new System.EventHandler(this.DiagnosticsActivity_Load);
            this.ResizeBegin += new System.EventHandler(this.DiagnosticsActivity_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.DiagnosticsActivity_ResizeEnd);
            this.Resize += new System.EventHandler(this.DiagnosticsActivity_Resize);
            this.tableLayoutPanel_topbar.ResumeLayout(false);
            this.tableLayoutPanel_topbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_back)).EndInit();
            this.tableLayoutPanel_test_item.ResumeLayout(false);
            this.tableLayoutPanel_test_item.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_communication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_transducer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_power)).EndInit();
            this.tableLayoutPanel_status.ResumeLayout(false);
            this.tableLayoutPanel_status.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_status)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel_line;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_topbar;
        private System.Windows.Forms.PictureBox pictureBox_back;
        private System.Windows.Forms.Label label_diagnostics_test;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_test_item;
        private System.Windows.Forms.PictureBox pictureBox_communication;
        private System.Windows.Forms.PictureBox pictureBox_transducer;
        private System.Windows.Forms.PictureBox pictureBox_power;
        private System.Windows.Forms.Button button_start;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Label label_power;
        private System.Windows.Forms.Label label_communication;
        private System.Windows.Forms.Label label_transducer;
        private System.Windows.Forms.ProgressBar progressBar_testing;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_status;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.PictureBox pictureBox_status;
        private System.Windows.Forms.Label label_contact;
        private Ultrasound.CustomView.ToastLabel toastLabel;
        private System.Windows.Forms.Timer timer_toast;
    }
}
