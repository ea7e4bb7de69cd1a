/*
 * Confirmation bar for changing the Wi-Fi channel: SetWiFiConfirmViewValue stores the channel and
 * writes the question, Yes passes that channel to LibManager.libSetWiFiChannel, raises the yes
 * event and hides the bar, and No only hides it. InitialLayout sizes the label and buttons from
 * the control's current size, so it needs to run after the control has its final size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public class WiFiConfirmView : UserControl
    {
        public delegate void WiFiConfirmViewYesClickHandler();
        public event WiFiConfirmViewYesClickHandler eventWiFiConfirmViewYesClickHandler;
        /// <summary>
        /// Stays 0 until SetWiFiConfirmViewValue is called, and is the value Yes sends.
        /// </summary>
        int WiFiChannel = 0;

        private IContainer components;
        public Label label_title;
        private Button button_no;
        private Button button_yes;

        public WiFiConfirmView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Buttons are 0.6 by 0.4 of the height, right-aligned with Yes ending at 99% of the width
        /// and No to its left, both centred on 75% of the height. At the designer size of 921 by
        /// 150 they are 90 by 60 with tops at 82, and Yes starts at x 821.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // The font size is the given font's size times 1.5, divided by the DPI scale, in
            // pixels.
            Font font_V = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.5 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, (byte)136);

            label_title.Size = new System.Drawing.Size((int)(this.Width * 0.8), (int)(this.Height * 0.5));
            label_title.Font = font_V;
            label_title.Location = new System.Drawing.Point((int)(this.Width * 0.05), (int)(this.Height * 0.2));

            button_yes.Size = new System.Drawing.Size((int)(this.Height * 0.6), (int)(this.Height * 0.4));
            button_yes.Font = font_V;
            button_yes.Location = new System.Drawing.Point((int)(this.Width * 0.99 - button_yes.Width), (int)(this.Height * 0.75 - button_yes.Height * 0.5));

            button_no.Size = new System.Drawing.Size((int)(this.Height * 0.6), (int)(this.Height * 0.4));
            button_no.Font = font_V;
            button_no.Location = new System.Drawing.Point((int)(this.Width * 0.99 - button_yes.Width - button_no.Width), (int)(this.Height * 0.75 - button_no.Height * 0.5));
        }

        public void SetWiFiConfirmViewValue(int WiFiChannel)
        {
            label_title.Text = Properties.Resources.set_channel_confirm + WiFiChannel.ToString() + "?";
            this.WiFiChannel = WiFiChannel;
        }

        private void button_no_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void button_yes_Click(object sender, EventArgs e)
        {
            // The event handlers run only after the library call returns.
            LibManager.libSetWiFiChannel(WiFiChannel);
            eventWiFiConfirmViewYesClickHandler();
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
            this.label_title = new System.Windows.Forms.Label();
            this.button_no = new System.Windows.Forms.Button();
            this.button_yes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(17, 20);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(606, 32);
            this.label_title.TabIndex = 2;
            this.label_title.Text = Properties.Resources.set_channel_confirm + "-1?";
            this.label_title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_no
            // 
            this.button_no.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_no.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_no.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_no.Location = new System.Drawing.Point(668, 82);
            this.button_no.Name = "button_no";
            this.button_no.Size = new System.Drawing.Size(122, 63);
            this.button_no.TabIndex = 9;
            this.button_no.Text = Properties.Resources.scu_no;
            this.button_no.UseVisualStyleBackColor = false;
            this.button_no.Click += new System.EventHandler(this.button_no_Click);
            // 
            // button_yes
            // 
            this.button_yes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.button_yes.Font = new System.Drawing.Font("微軟正黑體", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_yes.ForeColor = System.Drawing.Color.Gainsboro;
            this.button_yes.Location = new System.Drawing.Point(796, 82);
            this.button_yes.Name = "button_yes";
            this.button_yes.Size = new System.Drawing.Size(122, 63);
            this.button_yes.TabIndex = 10;
            this.button_yes.Text = Properties.Resources.scu_yes;
            this.button_yes.UseVisualStyleBackColor = false;
            this.button_yes.Click += new System.EventHandler(this.button_yes_Click);
            // 
            // WiFiConfirmView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.Controls.Add(this.button_yes);
            this.Controls.Add(this.button_no);
            this.Controls.Add(this.label_title);
            this.Name = "WiFiConfirmView";
            this.Size = new System.Drawing.Size(921, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
