/*
 * A warning panel with a title label, a list label and a confirm button that hides the panel.
 * InitialLayout scales fonts by DPI and places each child as a fraction of the panel's current
 * Width and Height, so call it once the final size is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public class InvalidWiFiWarningView : UserControl
    {
        private IContainer components;
        public Label label_title;
        public Label label_available_WiFi_list;
        private Button button_confirm;

        public InvalidWiFiWarningView() {
            InitializeComponent();
        }

        public void InitialLayout(Font _btnB_Font, float DPI_scale) {
            // Example: a 20-pixel button font at DPI scale 1.25 gives 20 × 1.5 / 1.25 = 24 pixels
            // here, and 25.6 pixels for font2.
            Font font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.5 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font font2 = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.6 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_title.Size = new Size((int)(Width * 0.8), (int)(Height * 0.5));
            label_title.Font = font;
            label_title.Location = new Point((int)(Width * 0.05), (int)(Height * 0.2));

            label_available_WiFi_list.Size = new Size((int)(Width * 0.8), (int)(Height * 0.5));
            label_available_WiFi_list.Font = font;
            label_available_WiFi_list.Location = new Point((int)(Width * 0.05), (int)(Height * 0.4));
            button_confirm.Size = new Size((int)(Width * 0.15), (int)(Height * 0.25));
            button_confirm.Font = font2;
            // Right-aligns the button: with Width 1233, x = (int)(1208.34 − 184) = 1024.
            button_confirm.Location = new Point((int)(Width * 0.98 - button_confirm.Width), (int)(Height * 0.9 - button_confirm.Height));
        }

        private void button_confirm_Click(Object sender, EventArgs e) {
            // Hiding rather than disposing lets the same instance be shown again.
            Visible = false;
        }

        protected override void Dispose(bool disposing) {
            // InitializeComponent never assigns components, so it can be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            label_title = new Label();
            label_available_WiFi_list = new Label();
            button_confirm = new Button();
            SuspendLayout();
            // 
            // label_title
            // 
            label_title.AutoSize = true;
            label_title.Font = new Font("微軟正黑體", 24F, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_title.ForeColor = Color.Gainsboro;
            label_title.Location = new Point(19, 22);
            label_title.Name = "label_title";
            label_title.Size = new Size(841, 32);
            label_title.TabIndex = 3;
            label_title.Text = Properties.Resources.sys_setting_set_channel_failed + " ";
            label_title.TextAlign = ContentAlignment.TopCenter;
            // 
            // label_available_WiFi_list
            // 
            label_available_WiFi_list.AutoSize = true;
            label_available_WiFi_list.Font = new Font("微軟正黑體", 24F, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            label_available_WiFi_list.ForeColor = Color.Gainsboro;
            label_available_WiFi_list.Location = new Point(19, 81);
            label_available_WiFi_list.Name = "label_available_WiFi_list";
            label_available_WiFi_list.Size = new Size(431, 32);
            label_available_WiFi_list.TabIndex = 4;
            label_available_WiFi_list.Text = "[1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13]";
            label_available_WiFi_list.TextAlign = ContentAlignment.TopCenter;
            // 
            // button_confirm
            // 
            button_confirm.BackColor = Color.FromArgb(54, 54, 54);
            button_confirm.Font = new Font("微軟正黑體", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 136);
            button_confirm.ForeColor = Color.Gainsboro;
            button_confirm.Location = new Point(1077, 92);
            button_confirm.Name = "button_confirm";
            button_confirm.Size = new Size(122, 63);
            button_confirm.TabIndex = 11;
            button_confirm.Text = Properties.Resources.confirm;
            button_confirm.UseVisualStyleBackColor = false;
            button_confirm.Click += new EventHandler(button_confirm_Click);
            // 
            // InvalidWiFiWarningView
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(54, 54, 54);
            Controls.Add(button_confirm);
            Controls.Add(label_available_WiFi_list);
            Controls.Add(label_title);
            Name = "InvalidWiFiWarningView";
            Size = new Size(1233, 170);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
