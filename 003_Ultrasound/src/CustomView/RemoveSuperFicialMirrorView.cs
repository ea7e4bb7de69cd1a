/*
 * Shows a dark panel with a read-only multiline message loaded from resources and a confirm button
 * that hides the panel. Call InitialLayout after the control has its final size, because it places
 * both children as fractions of Width and Height and scales their fonts from a given button font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
    public class RemoveSuperFicialMirrorView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_confirm;
        public TextBox textBox_default_preset_superficial_mirror;

        public RemoveSuperFicialMirrorView()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {

            // Pixel size is the base size times 1.5, divided by DPI_scale; for example, 20 at a
            // scale of 1.25 gives 24.
            Font _lblh_Font_DefaultPresetMirror = new Font(
                    "微軟正黑體",
                     (float)((_btnB_Font.Size * 1.5) / DPI_scale),
                     FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            Font _btn_Font_layout =
                new Font("微軟正黑體",
                (float)((_btnB_Font.Size * 1.6) / DPI_scale),
                FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            this.textBox_default_preset_superficial_mirror.Font = _lblh_Font_DefaultPresetMirror;
            this.textBox_default_preset_superficial_mirror.Size = new Size((int)(Width  * 0.9), (int)(Height * 0.6));
            // Centred horizontally, 10% of the height from the top.
            this.textBox_default_preset_superficial_mirror.Location = new Point((Width / 2) - (this.textBox_default_preset_superficial_mirror.Width / 2), (int)(Height*0.1));

            this.button_confirm.Size = new Size((int)(Width * 0.2), (int)(Height * 0.3));
            this.button_confirm.Font = _btn_Font_layout;
            // Puts the button's bottom-right corner at 98% of the width and 90% of the height; at
            // a width of 1077 the button is 215 wide and its left edge is at 840.
            this.button_confirm.Location = new Point((int)(Width * 0.98 - button_confirm.Width), (int)(Height * 0.9 - button_confirm.Height));
            this.button_confirm.BringToFront();
        }

        private void button_confirm_Click(object sender, EventArgs e)
        {

            // Only hides the panel and does not dispose it, so setting Visible again shows it.
            this.Visible = false;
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
            this.button_confirm = new System.Windows.Forms.Button();
            this.textBox_default_preset_superficial_mirror = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_confirm
            // 
            this.button_confirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_confirm.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_confirm.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_confirm.Location = new System.Drawing.Point(933, 119);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(122, 63);
            this.button_confirm.TabIndex = 12;
            this.button_confirm.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_confirm.UseVisualStyleBackColor = false;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // textBox_default_preset_superficial_mirror
            // 
            this.textBox_default_preset_superficial_mirror.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.textBox_default_preset_superficial_mirror.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_default_preset_superficial_mirror.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.textBox_default_preset_superficial_mirror.ForeColor = System.Drawing.Color.Gainsboro;
            this.textBox_default_preset_superficial_mirror.Location = new System.Drawing.Point(18, 24);
            this.textBox_default_preset_superficial_mirror.Multiline = true;
            this.textBox_default_preset_superficial_mirror.Name = "textBox_default_preset_superficial_mirror";
            this.textBox_default_preset_superficial_mirror.ReadOnly = true;
            this.textBox_default_preset_superficial_mirror.Size = new System.Drawing.Size(963, 98);
            this.textBox_default_preset_superficial_mirror.TabIndex = 25;
            this.textBox_default_preset_superficial_mirror.Text = global::Ultrasound.Properties.Resources.default_preset_superficial_mirror;
            // 
            // RemoveSuperFicialMirrorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.textBox_default_preset_superficial_mirror);
            this.Controls.Add(this.button_confirm);
            this.Name = "RemoveSuperFicialMirrorView";
            this.Size = new System.Drawing.Size(1077, 201);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
