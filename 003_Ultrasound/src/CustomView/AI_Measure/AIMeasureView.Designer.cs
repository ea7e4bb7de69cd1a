namespace Ultrasound.CustomView.AI_Measure
{
    partial class AIMeasureView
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
            this.panel_ai_measure = new System.Windows.Forms.Panel();
            this.flowLayoutPanel_ai_measure = new System.Windows.Forms.FlowLayoutPanel();
            this.aiMeasureViewItem_fat_measure = new Ultrasound.CustomView.AI_Measure.AIMeasureViewItem();
            this.aiMeasureViewItem_bladder_measure = new Ultrasound.CustomView.AI_Measure.AIMeasureViewItem();
            this.aiMeasureViewItem_ef_measure = new Ultrasound.CustomView.AI_Measure.AIMeasureViewItem();
            this.aiMeasureViewItem_imt_measure = new Ultrasound.CustomView.AI_Measure.AIMeasureViewItem();
            this.aiMeasureViewItem_acf_measure = new Ultrasound.CustomView.AI_Measure.AIMeasureViewItem();
            this.panel_ai_measure.SuspendLayout();
            this.flowLayoutPanel_ai_measure.SuspendLayout();
            this.SuspendLayout();
            // panel_ai_measure
            this.panel_ai_measure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.panel_ai_measure.Controls.Add(this.flowLayoutPanel_ai_measure);
            this.panel_ai_measure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ai_measure.Location = new System.Drawing.Point(0, 0);
            this.panel_ai_measure.Name = "panel_ai_measure";
            this.panel_ai_measure.Size = new System.Drawing.Size(480, 126);
            this.panel_ai_measure.TabIndex = 4;
            // flowLayoutPanel_ai_measure
            this.flowLayoutPanel_ai_measure.AutoScroll = true;
            this.flowLayoutPanel_ai_measure.Controls.Add(this.aiMeasureViewItem_fat_measure);
            this.flowLayoutPanel_ai_measure.Controls.Add(this.aiMeasureViewItem_bladder_measure);
            this.flowLayoutPanel_ai_measure.Controls.Add(this.aiMeasureViewItem_ef_measure);
            this.flowLayoutPanel_ai_measure.Controls.Add(this.aiMeasureViewItem_imt_measure);
            this.flowLayoutPanel_ai_measure.Controls.Add(this.aiMeasureViewItem_acf_measure);
            this.flowLayoutPanel_ai_measure.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel_ai_measure.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_ai_measure.Name = "flowLayoutPanel_ai_measure";
            this.flowLayoutPanel_ai_measure.Size = new System.Drawing.Size(480, 126);
            this.flowLayoutPanel_ai_measure.TabIndex = 0;
            this.flowLayoutPanel_ai_measure.WrapContents = false;
            // aiMeasureViewItem_fat_measure
            this.aiMeasureViewItem_fat_measure.BackColor = System.Drawing.Color.Transparent;
            this.aiMeasureViewItem_fat_measure.Location = new System.Drawing.Point(4, 4);
            this.aiMeasureViewItem_fat_measure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aiMeasureViewItem_fat_measure.Name = "aiMeasureViewItem_fat_measure";
            this.aiMeasureViewItem_fat_measure.Size = new System.Drawing.Size(120, 126);
            this.aiMeasureViewItem_fat_measure.TabIndex = 0;
            this.aiMeasureViewItem_fat_measure.Tag = "";
            // aiMeasureViewItem_bladder_measure
            this.aiMeasureViewItem_bladder_measure.BackColor = System.Drawing.Color.Transparent;
            this.aiMeasureViewItem_bladder_measure.Location = new System.Drawing.Point(132, 4);
            this.aiMeasureViewItem_bladder_measure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aiMeasureViewItem_bladder_measure.Name = "aiMeasureViewItem_bladder_measure";
            this.aiMeasureViewItem_bladder_measure.Size = new System.Drawing.Size(120, 126);
            this.aiMeasureViewItem_bladder_measure.TabIndex = 2;
            // aiMeasureViewItem_ef_measure
            this.aiMeasureViewItem_ef_measure.BackColor = System.Drawing.Color.Transparent;
            this.aiMeasureViewItem_ef_measure.Location = new System.Drawing.Point(260, 4);
            this.aiMeasureViewItem_ef_measure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aiMeasureViewItem_ef_measure.Name = "aiMeasureViewItem_ef_measure";
            this.aiMeasureViewItem_ef_measure.Size = new System.Drawing.Size(120, 126);
            this.aiMeasureViewItem_ef_measure.TabIndex = 3;
            // aiMeasureViewItem_imt_measure
            this.aiMeasureViewItem_imt_measure.BackColor = System.Drawing.Color.Transparent;
            this.aiMeasureViewItem_imt_measure.Location = new System.Drawing.Point(388, 4);
            this.aiMeasureViewItem_imt_measure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aiMeasureViewItem_imt_measure.Name = "aiMeasureViewItem_imt_measure";
            this.aiMeasureViewItem_imt_measure.Size = new System.Drawing.Size(120, 126);
            this.aiMeasureViewItem_imt_measure.TabIndex = 1;
            // aiMeasureViewItem_acf_measure
            this.aiMeasureViewItem_acf_measure.BackColor = System.Drawing.Color.Transparent;
            this.aiMeasureViewItem_acf_measure.Location = new System.Drawing.Point(516, 4);
            this.aiMeasureViewItem_acf_measure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aiMeasureViewItem_acf_measure.Name = "aiMeasureViewItem_acf_measure";
            this.aiMeasureViewItem_acf_measure.Size = new System.Drawing.Size(120, 126);
            this.aiMeasureViewItem_acf_measure.TabIndex = 4;
            // AIMeasureView
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.Controls.Add(this.panel_ai_measure);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AIMeasureView";
            this.Size = new System.Drawing.Size(480, 126);
            this.panel_ai_measure.ResumeLayout(false);
            this.flowLayoutPanel_ai_measure.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public AIMeasureViewItem aiMeasureViewItem_fat_measure;
        public AIMeasureViewItem aiMeasureViewItem_imt_measure;
        public AIMeasureViewItem aiMeasureViewItem_bladder_measure;
        public AIMeasureViewItem aiMeasureViewItem_ef_measure;
        public AIMeasureViewItem aiMeasureViewItem_acf_measure;
        public System.Windows.Forms.Panel panel_ai_measure;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_ai_measure;
    }
}
