namespace Ultrasound.CustomView.BladderMeas
{
    partial class BladderMeasView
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
            this.panel_bladder_meas = new System.Windows.Forms.Panel();
            this.flowLayoutPanel_bladder_meas = new System.Windows.Forms.FlowLayoutPanel();
            this.bladderMeasViewItem_clearAll = new Ultrasound.CustomView.BladderMeas.BladderMeasViewItem();
            this.bladderMeasViewItem_volume_L = new Ultrasound.CustomView.BladderMeas.BladderMeasViewItem();
            this.bladderMeasViewItem_volume_R = new Ultrasound.CustomView.BladderMeas.BladderMeasViewItem();
            this.panel_bladder_meas.SuspendLayout();
            this.flowLayoutPanel_bladder_meas.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_bladder_meas
            // 
            this.panel_bladder_meas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.panel_bladder_meas.Controls.Add(this.flowLayoutPanel_bladder_meas);
            this.panel_bladder_meas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bladder_meas.Location = new System.Drawing.Point(0, 0);
            this.panel_bladder_meas.Name = "panel_bladder_meas";
            this.panel_bladder_meas.Size = new System.Drawing.Size(376, 136);
            this.panel_bladder_meas.TabIndex = 3;
            // 
            // flowLayoutPanel_bladder_meas
            // 
            this.flowLayoutPanel_bladder_meas.AutoScroll = true;
            this.flowLayoutPanel_bladder_meas.Controls.Add(this.bladderMeasViewItem_clearAll);
            this.flowLayoutPanel_bladder_meas.Controls.Add(this.bladderMeasViewItem_volume_L);
            this.flowLayoutPanel_bladder_meas.Controls.Add(this.bladderMeasViewItem_volume_R);
            this.flowLayoutPanel_bladder_meas.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel_bladder_meas.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_bladder_meas.Name = "flowLayoutPanel_bladder_meas";
            this.flowLayoutPanel_bladder_meas.Size = new System.Drawing.Size(768, 136);
            this.flowLayoutPanel_bladder_meas.TabIndex = 0;
            this.flowLayoutPanel_bladder_meas.WrapContents = false;
            // 
            // bladderMeasViewItem_clearAll
            // 
            this.bladderMeasViewItem_clearAll.BackColor = System.Drawing.Color.Transparent;
            this.bladderMeasViewItem_clearAll.Location = new System.Drawing.Point(3, 3);
            this.bladderMeasViewItem_clearAll.Name = "bladderMeasViewItem_clearAll";
            this.bladderMeasViewItem_clearAll.Size = new System.Drawing.Size(120, 130);
            this.bladderMeasViewItem_clearAll.TabIndex = 2;
            // 
            // bladderMeasViewItem_volume_L
            // 
            this.bladderMeasViewItem_volume_L.BackColor = System.Drawing.Color.Transparent;
            this.bladderMeasViewItem_volume_L.Location = new System.Drawing.Point(129, 3);
            this.bladderMeasViewItem_volume_L.Name = "bladderMeasViewItem_volume_L";
            this.bladderMeasViewItem_volume_L.Size = new System.Drawing.Size(120, 130);
            this.bladderMeasViewItem_volume_L.TabIndex = 0;
            // 
            // bladderMeasViewItem_volume_R
            // 
            this.bladderMeasViewItem_volume_R.BackColor = System.Drawing.Color.Transparent;
            this.bladderMeasViewItem_volume_R.Location = new System.Drawing.Point(255, 3);
            this.bladderMeasViewItem_volume_R.Name = "bladderMeasViewItem_volume_R";
            this.bladderMeasViewItem_volume_R.Size = new System.Drawing.Size(120, 130);
            this.bladderMeasViewItem_volume_R.TabIndex = 1;
            // 
            // BladderMeasView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel_bladder_meas);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BladderMeasView";
            this.Size = new System.Drawing.Size(376, 136);
            this.panel_bladder_meas.ResumeLayout(false);
            this.flowLayoutPanel_bladder_meas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_bladder_meas;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_bladder_meas;
        private BladderMeasViewItem bladderMeasViewItem_volume_L;
        private BladderMeasViewItem bladderMeasViewItem_volume_R;
        private BladderMeasViewItem bladderMeasViewItem_clearAll;
    }
}
