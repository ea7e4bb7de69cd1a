using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure
{
    public partial class BSATable
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BSATable));
            this.label_BSA = new System.Windows.Forms.Label();
            this.label_cm = new System.Windows.Forms.Label();
            this.label_kg = new System.Windows.Forms.Label();
            this.label_confirm = new System.Windows.Forms.Label();
            this.label_line = new System.Windows.Forms.Label();
            this.label_line2 = new System.Windows.Forms.Label();
            this.label_line3 = new System.Windows.Forms.Label();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.label_bpm = new System.Windows.Forms.Label();
            this.watermarkTextBox_HR = new WatermarkTextBox();
            this.watermarkTextBox_kg = new WatermarkTextBox();
            this.watermarkTextBox_cm = new WatermarkTextBox();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // label_BSA
            // 
            this.label_BSA.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_BSA.AutoSize = true;
            this.label_BSA.Font = new Font("微軟正黑體", 24F, FontStyle.Bold,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_BSA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BSA.Location = new System.Drawing.Point(292, 35);
            this.label_BSA.Name = "label_BSA";
            this.label_BSA.Size = new System.Drawing.Size(63, 32);
            this.label_BSA.TabIndex = 0;
            this.label_BSA.Text = Ultrasound.Properties.Resources.ventricle_bsa;
            // 
            // label_cm
            // 
            this.label_cm.AutoSize = true;
            this.label_cm.Font = new Font("微軟正黑體", 24F, FontStyle.Bold,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_cm.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_cm.Location = new System.Drawing.Point(476, 116);
            this.label_cm.Name = "label_cm";
            this.label_cm.Size = new System.Drawing.Size(51, 32);
            this.label_cm.TabIndex = 1;
            this.label_cm.Text = Ultrasound.Properties.Resources.ventricle_height_unit;
            // 
            // label_kg
            // 
            this.label_kg.AutoSize = true;
            this.label_kg.Font = new Font("微軟正黑體", 24F, FontStyle.Bold,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_kg.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_kg.Location = new System.Drawing.Point(380, 201);
            this.label_kg.Name = "label_kg";
            this.label_kg.Size = new System.Drawing.Size(44, 32);
            this.label_kg.TabIndex = 2;
            this.label_kg.Text = Ultrasound.Properties.Resources.ventricle_weight_unit;
            // 
            // label_confirm
            // 
            this.label_confirm.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_confirm.AutoSize = true;
            this.label_confirm.BackColor = System.Drawing.Color.Transparent;
            this.label_confirm.Font = new Font("微軟正黑體", 18F, FontStyle.Bold,
                GraphicsUnit.Point, ((byte) (136)));
            this.label_confirm.ForeColor = System.Drawing.Color.LimeGreen;
            this.label_confirm.Location = new System.Drawing.Point(266, 402);
            this.label_confirm.Name = "label_confirm";
            this.label_confirm.Size = new System.Drawing.Size(135, 38);
            this.label_confirm.TabIndex = 3;
            this.label_confirm.Text = Ultrasound.Properties.Resources.confirm;
            this.label_confirm.Click += new System.EventHandler(this.label_confirm_Click);
            // 
            // label_line
            // 
            this.label_line.AutoSize = true;
            this.label_line.Font = new Font("新細明體", 2.25F, FontStyle.Regular,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_line.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_line.Location = new System.Drawing.Point(77, 124);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(212, 3);
            this.label_line.TabIndex = 7;
            this.label_line.Text = resources.GetString("label_line.Text");
            // 
            // label_line2
            // 
            this.label_line2.AutoSize = true;
            this.label_line2.Font = new Font("新細明體", 2.25F, FontStyle.Regular,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_line2.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_line2.Location = new System.Drawing.Point(213, 293);
            this.label_line2.Name = "label_line2";
            this.label_line2.Size = new System.Drawing.Size(212, 3);
            this.label_line2.TabIndex = 8;
            this.label_line2.Text = resources.GetString("label_line2.Text");
            // 
            // label_line3
            // 
            this.label_line3.AutoSize = true;
            this.label_line3.Font = new Font("新細明體", 2.25F, FontStyle.Regular,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_line3.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_line3.Location = new System.Drawing.Point(181, 342);
            this.label_line3.Name = "label_line3";
            this.label_line3.Size = new System.Drawing.Size(212, 3);
            this.label_line3.TabIndex = 9;
            this.label_line3.Text = resources.GetString("label_line3.Text");
            // 
            // pictureBox_close
            // 
            this.pictureBox_close.BackgroundImage = Ultrasound.Properties.Resources.close_icon45_451;
            this.pictureBox_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_close.Location = new System.Drawing.Point(590, 3);
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.Size = new System.Drawing.Size(40, 40);
            this.pictureBox_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_close.TabIndex = 10;
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Click += new System.EventHandler(this.pictureBox_close_Click);
            // 
            // label_bpm
            // 
            this.label_bpm.AutoSize = true;
            this.label_bpm.Font = new Font("微軟正黑體", 24F, FontStyle.Bold,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.label_bpm.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_bpm.Location = new System.Drawing.Point(399, 320);
            this.label_bpm.Name = "label_bpm";
            this.label_bpm.Size = new System.Drawing.Size(70, 32);
            this.label_bpm.TabIndex = 11;
            this.label_bpm.Text = "bpm";
            // 
            // watermarkTextBox_HR
            // 
            this.watermarkTextBox_HR.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (66)))),
                ((int) (((byte) (66)))), ((int) (((byte) (66)))));
            this.watermarkTextBox_HR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.watermarkTextBox_HR.Font = new Font("微軟正黑體", 24F, FontStyle.Regular,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.watermarkTextBox_HR.ForeColor = System.Drawing.Color.Gainsboro;
            this.watermarkTextBox_HR.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.watermarkTextBox_HR.Location = new System.Drawing.Point(78, 310);
            this.watermarkTextBox_HR.Name = "watermarkTextBox_HR";
            this.watermarkTextBox_HR.Size = new System.Drawing.Size(296, 29);
            this.watermarkTextBox_HR.TabIndex = 6;
            this.watermarkTextBox_HR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.watermarkTextBox_HR.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.watermarkTextBox_HR_KeyPress);
            // 
            // watermarkTextBox_kg
            // 
            this.watermarkTextBox_kg.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (66)))),
                ((int) (((byte) (66)))), ((int) (((byte) (66)))));
            this.watermarkTextBox_kg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.watermarkTextBox_kg.Font = new Font("微軟正黑體", 24F,
                FontStyle.Regular, GraphicsUnit.Pixel, ((byte) (136)));
            this.watermarkTextBox_kg.ForeColor = System.Drawing.Color.Gainsboro;
            this.watermarkTextBox_kg.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.watermarkTextBox_kg.Location = new System.Drawing.Point(78, 203);
            this.watermarkTextBox_kg.Name = "watermarkTextBox_kg";
            this.watermarkTextBox_kg.Size = new System.Drawing.Size(296, 29);
            this.watermarkTextBox_kg.TabIndex = 5;
            this.watermarkTextBox_kg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.watermarkTextBox_kg.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.watermarkTextBox_kg_KeyPress);
            // 
            // watermarkTextBox_cm
            // 
            this.watermarkTextBox_cm.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (66)))),
                ((int) (((byte) (66)))), ((int) (((byte) (66)))));
            this.watermarkTextBox_cm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.watermarkTextBox_cm.Font = new Font("微軟正黑體", 24F, FontStyle.Regular,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.watermarkTextBox_cm.ForeColor = System.Drawing.Color.Gainsboro;
            this.watermarkTextBox_cm.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.watermarkTextBox_cm.Location = new System.Drawing.Point(78, 92);
            this.watermarkTextBox_cm.Name = "watermarkTextBox_cm";
            this.watermarkTextBox_cm.Size = new System.Drawing.Size(296, 29);
            this.watermarkTextBox_cm.TabIndex = 4;
            this.watermarkTextBox_cm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.watermarkTextBox_cm.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.watermarkTextBox_cm_KeyPress);
            // 
            // BSATable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Ultrasound.Properties.Resources.BSA_bg2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.label_bpm);
            this.Controls.Add(this.pictureBox_close);
            this.Controls.Add(this.label_line3);
            this.Controls.Add(this.label_line2);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.watermarkTextBox_HR);
            this.Controls.Add(this.watermarkTextBox_kg);
            this.Controls.Add(this.watermarkTextBox_cm);
            this.Controls.Add(this.label_confirm);
            this.Controls.Add(this.label_kg);
            this.Controls.Add(this.label_cm);
            this.Controls.Add(this.label_BSA);
            this.DoubleBuffered = true;
            this.Font = new Font("新細明體", 24F, FontStyle.Regular,
                GraphicsUnit.Pixel, ((byte) (136)));
            this.Name = "BSATable";
            this.Size = new System.Drawing.Size(642, 588);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox_close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
