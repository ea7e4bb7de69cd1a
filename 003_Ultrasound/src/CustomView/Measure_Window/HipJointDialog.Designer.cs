namespace Ultrasound.CustomView.Measure_Window
{
    partial class HipJointDialog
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
            this.label_title = new System.Windows.Forms.Label();
            this.button_left = new System.Windows.Forms.Button();
            this.button_right = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(260, 33);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(122, 32);
            this.label_title.TabIndex = 3;
            this.label_title.Text = global::Ultrasound.Properties.Resources.hip_joint_measure;
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_left
            // 
            this.button_left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_left.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_left.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_left.Location = new System.Drawing.Point(114, 109);
            this.button_left.Name = "button_left";
            this.button_left.Size = new System.Drawing.Size(122, 63);
            this.button_left.TabIndex = 10;
            this.button_left.Text = global::Ultrasound.Properties.Resources.hip_joint_left;
            this.button_left.UseVisualStyleBackColor = false;
            this.button_left.Click += new System.EventHandler(this.button_left_Click);
            // 
            // button_right
            // 
            this.button_right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_right.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_right.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_right.Location = new System.Drawing.Point(430, 109);
            this.button_right.Name = "button_right";
            this.button_right.Size = new System.Drawing.Size(122, 63);
            this.button_right.TabIndex = 11;
            this.button_right.Text = global::Ultrasound.Properties.Resources.hip_joint_right;
            this.button_right.UseVisualStyleBackColor = false;
            this.button_right.Click += new System.EventHandler(this.button_right_Click);
            // 
            // HipJointDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.button_right);
            this.Controls.Add(this.button_left);
            this.Controls.Add(this.label_title);
            this.Name = "HipJointDialog";
            this.Size = new System.Drawing.Size(701, 211);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Button button_left;
        private System.Windows.Forms.Button button_right;
    }
}
