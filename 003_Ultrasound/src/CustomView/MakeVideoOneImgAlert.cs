/*
 * A small notice panel shows a message and an OK button that only hides the panel. The host calls
 * InitialLayout to fit the message and the button to the panel's current size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
	public class MakeVideoOneImgAlert : UserControl
	{
		public MakeVideoOneImgAlert()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Does nothing while the host form is minimized. Font size is the host size × 0.8 ÷
		/// DPI_scale, truncated to an integer.
		/// </summary>
		public void InitialLayout(Font _Font, float DPI_scale)
		{
			Form form = this.FindForm();
			if (form != null && form.WindowState == FormWindowState.Minimized)
			{
				return;
			}
			this.label_alert_title.Font = new Font(this.label_alert_title.Font.FontFamily, (float)((int)((double)_Font.Size * 0.8 / (double)DPI_scale)), this.label_alert_title.Font.Style);
			this.label_alert_title.Size = new Size((int)((double)base.Width * 0.8), (int)((double)base.Height * 0.6));
			// Starts at 3% of the width and centres vertically on 30% of the height, using the
			// height just assigned.
			this.label_alert_title.Location = new Point((int)((double)base.Width * 0.03), (int)((double)base.Height * 0.3 - (double)(this.label_alert_title.Height / 2)));
			this.button_ok.Font = new Font(this.label_alert_title.Font.FontFamily, (float)((int)((double)_Font.Size * 0.8 / (double)DPI_scale)), this.label_alert_title.Font.Style);
			this.button_ok.Size = new Size((int)((double)base.Height * 0.6), (int)((double)base.Height * 0.3));
			// Right edge at 99% of the width, vertically centred on 78% of the height; size is 60%
			// × 30% of the panel height.
			this.button_ok.Location = new Point((int)((double)base.Width * 0.99 - (double)this.button_ok.Width), (int)((double)base.Height * 0.78 - (double)this.button_ok.Height * 0.5));
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			this.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label_alert_title = new Label();
			this.button_ok = new Button();
			base.SuspendLayout();
			this.label_alert_title.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.label_alert_title.AutoSize = true;
			this.label_alert_title.BackColor = Color.Transparent;
			this.label_alert_title.Font = new Font("微軟正黑體", 24f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
			this.label_alert_title.ForeColor = Color.Gainsboro;
			this.label_alert_title.Location = new Point(18, 17);
			this.label_alert_title.Name = "label_alert_title";
			this.label_alert_title.Size = new Size(750, 40);
			this.label_alert_title.TabIndex = 15;
			this.label_alert_title.Text = Resources.make_video_one_img_alert;
			this.button_ok.BackColor = Color.DimGray;
			this.button_ok.Font = new Font("微軟正黑體", 18f, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.button_ok.ForeColor = Color.Gainsboro;
			this.button_ok.Location = new Point(879, 77);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new Size(143, 63);
			this.button_ok.TabIndex = 22;
			this.button_ok.Text = Resources.alert_ok;
			this.button_ok.UseVisualStyleBackColor = false;
			this.button_ok.Click += new EventHandler(this.button_ok_Click);
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DimGray;
			base.Controls.Add(this.button_ok);
			base.Controls.Add(this.label_alert_title);
			base.Name = "MakeVideoOneImgAlert";
			base.Size = new Size(1041, 160);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		public Label label_alert_title;

		public Button button_ok;
	}
}
