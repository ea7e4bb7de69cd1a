namespace Ultrasound.CustomView
{
    partial class SavedExamDetailImageItemPanel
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
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel_Image_Item = new System.Windows.Forms.FlowLayoutPanel();
            this.timer_show_start_frame = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // flowLayoutPanel_Image_Item
            // 
            this.flowLayoutPanel_Image_Item.AutoScroll = true;
            this.flowLayoutPanel_Image_Item.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_Image_Item.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_Image_Item.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_Image_Item.Name = "flowLayoutPanel_Image_Item";
            this.flowLayoutPanel_Image_Item.Size = new System.Drawing.Size(250, 600);
            this.flowLayoutPanel_Image_Item.TabIndex = 0;
            this.flowLayoutPanel_Image_Item.WrapContents = false;
            // 
            // timer_show_start_frame
            // 
            this.timer_show_start_frame.Interval = 10;
            this.timer_show_start_frame.Tick += new System.EventHandler(this.timer_show_start_frame_Tick);
            // 
            // SavedExamDetailImageItemPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.Controls.Add(this.flowLayoutPanel_Image_Item);
            this.Name = "SavedExamDetailImageItemPanel";
            this.Size = new System.Drawing.Size(250, 600);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Image_Item;
        private System.Windows.Forms.Timer timer_show_start_frame;
    }
}
