/*
 * A dialog-style panel tells the user that location access is off and offers two buttons: one goes
 * to settings and one exits. The host calls InitialLayout to scale and place the child controls
 * relative to the panel's current size, and subscribes to both events. Each button click raises
 * its event and then hides the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
	public class LocationDisabledAlertView : UserControl
	{
		public LocationDisabledAlertView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Skipped entirely while the host form is minimized, so controls keep their previous
		/// positions. Font sizes are the host font scaled and divided by DPI_scale, then truncated
		/// to whole points; for example, a size of 20 at DPI_scale 1.25 gives a title of 22 / 1.25
		/// = 17.6, which becomes 17.
		/// </summary>
		public void InitialLayout(Font _Font, float DPI_scale)
		{
			Form form = this.FindForm();
			if (form != null && form.WindowState == FormWindowState.Minimized)
			{
				return;
			}
			this.label_Location_Title.Font = new Font(this.label_Location_Title.Font.FontFamily, (float)((int)((double)_Font.Size * 1.1 / (double)DPI_scale)), this.label_Location_Title.Font.Style);
			// Centres the title horizontally and centres it vertically on 10% of the panel height,
			// using the title's AutoSize width and height after the font change.
			this.label_Location_Title.Location = new Point((int)((double)base.Width * 0.5 - (double)(this.label_Location_Title.Width / 2)), (int)((double)base.Height * 0.1 - (double)(this.label_Location_Title.Height / 2)));
			string alertRequest = Resources.LocationAlertRequest;
			string oldValue = "XXXXXXX";
			// Puts the host form's caption into the placeholder in the request text, or a fixed
			// fallback string when there is no form or no caption.
			string text = alertRequest.Replace(oldValue, ((form != null) ? form.Text : null) ?? "未知");
			this.label_Location_illustrate.Font = new Font(this.label_Location_illustrate.Font.FontFamily, (float)((int)((double)_Font.Size * 0.8 / (double)DPI_scale)), this.label_Location_illustrate.Font.Style);
			// Caps the wrap width at 70% of the panel width with unlimited height, so AutoSize
			// grows the label downward. Text must be set before Width and Height are read for
			// placement.
			this.label_Location_illustrate.MaximumSize = new Size((int)((double)base.Width * 0.7), 0);
			this.label_Location_illustrate.AutoSize = true;
			this.label_Location_illustrate.Text = string.Concat(new string[]
			{
				text,
				Environment.NewLine,
				Environment.NewLine,
				"※ ",
				Resources.LocationAlert
			});
			// Right-aligns the explanation at 95% of the width and starts it 1.5 title heights
			// below the title's top.
			this.label_Location_illustrate.Location = new Point((int)((double)base.Width * 0.95 - (double)this.label_Location_illustrate.Width), this.label_Location_Title.Location.Y + (int)((double)this.label_Location_Title.Height * 1.5));
			int num = (int)((double)this.label_Location_illustrate.Height * 0.9);
			this.pictureBox_Location_Alert.Size = new Size(num, num);
			// A square icon at 90% of the label height, centred horizontally between 5% of the
			// width and the label's left edge, and vertically on the label.
			this.pictureBox_Location_Alert.Location = new Point((int)((double)base.Width * 0.05 + (double)this.label_Location_illustrate.Location.X) / 2 - this.pictureBox_Location_Alert.Width / 2, this.label_Location_illustrate.Location.Y + this.label_Location_illustrate.Height / 2 - this.pictureBox_Location_Alert.Height / 2);
			this.button_Location_no.Font = new Font(this.label_Location_Title.Font.FontFamily, (float)((int)((double)_Font.Size * 0.8 / (double)DPI_scale)), this.label_Location_Title.Font.Style);
			this.button_Location_no.Text = Resources.location_goto_setting;
			// Both buttons are sized from the panel height: width is 80% and height is 13%. For a
			// height of 318, that gives 254 × 41.
			this.button_Location_no.Size = new Size((int)((double)base.Height * 0.8), (int)((double)base.Height * 0.13));
			// Right edge at 99% of the width, vertically centred on 91% of the height. The ok
			// button is then placed left of this one with a gap of 1% of the width, so this button
			// must be positioned first.
			this.button_Location_no.Location = new Point((int)((double)base.Width * 0.99 - (double)this.button_Location_no.Width), (int)((double)base.Height * 0.91 - (double)this.button_Location_no.Height * 0.5));
			this.button_Location_ok.Font = new Font(this.label_Location_Title.Font.FontFamily, (float)((int)((double)_Font.Size * 0.8 / (double)DPI_scale)), this.label_Location_Title.Font.Style);
			this.button_Location_ok.Text = Resources.exit_pelravio;
			this.button_Location_ok.Size = new Size((int)((double)base.Height * 0.8), (int)((double)base.Height * 0.13));
			this.button_Location_ok.Location = new Point((int)((double)this.button_Location_no.Location.X - (double)base.Width * 0.01 - (double)this.button_Location_ok.Width), (int)((double)base.Height * 0.91 - (double)this.button_Location_ok.Height * 0.5));
		}

		public event LocationDisabledAlertView.LocationDisabledAlertViewClickedGoSettingHandler eventLocationDisabledAlertViewClickedGoSettingHandler;

		public event LocationDisabledAlertView.LocationDisabledAlertViewClickedExitAppHandler eventLocationDisabledAlertViewClickedExitAppHandler;

		private void button_Location_ok_Click(object sender, EventArgs e)
		{
			this.eventLocationDisabledAlertViewClickedExitAppHandler();
			this.Visible = false;
		}

		private void button_Location_no_Click(object sender, EventArgs e)
		{
			this.eventLocationDisabledAlertViewClickedGoSettingHandler();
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
			this.label_Location_Title = new Label();
			this.pictureBox_Location_Alert = new PictureBox();
			this.label_Location_illustrate = new Label();
			this.button_Location_ok = new Button();
			this.button_Location_no = new Button();
			((ISupportInitialize)this.pictureBox_Location_Alert).BeginInit();
			base.SuspendLayout();
			this.label_Location_Title.AutoSize = true;
			this.label_Location_Title.Font = new Font("微軟正黑體", 18f, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.label_Location_Title.ForeColor = Color.Gainsboro;
			this.label_Location_Title.Location = new Point(364, 34);
			this.label_Location_Title.Name = "label_Location_Title";
			this.label_Location_Title.Size = new Size(197, 38);
			this.label_Location_Title.TabIndex = 1;
			this.label_Location_Title.Text = Resources.LocationAlertTitle;
			this.pictureBox_Location_Alert.BackgroundImage = Resources.attention1;
			this.pictureBox_Location_Alert.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBox_Location_Alert.Location = new Point(52, 107);
			this.pictureBox_Location_Alert.Name = "pictureBox_Location_Alert";
			this.pictureBox_Location_Alert.Size = new Size(142, 120);
			this.pictureBox_Location_Alert.TabIndex = 5;
			this.pictureBox_Location_Alert.TabStop = false;
			this.label_Location_illustrate.AutoSize = true;
			this.label_Location_illustrate.Font = new Font("微軟正黑體", 18f, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.label_Location_illustrate.ForeColor = Color.Gainsboro;
			this.label_Location_illustrate.Location = new Point(241, 107);
			this.label_Location_illustrate.Name = "label_Location_illustrate";
			this.label_Location_illustrate.Size = new Size(647, 38);
			this.label_Location_illustrate.TabIndex = 7;
			this.label_Location_illustrate.Text = string.Concat(new string[]
			{
				Resources.LocationAlertRequest,
				Environment.NewLine,
				Environment.NewLine,
				"※ ",
				Resources.LocationAlert
			});
			this.button_Location_ok.BackColor = Color.DimGray;
			this.button_Location_ok.Font = new Font("微軟正黑體", 18f, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.button_Location_ok.ForeColor = Color.Gainsboro;
			this.button_Location_ok.Location = new Point(587, 240);
			this.button_Location_ok.Name = "button_Location_ok";
			this.button_Location_ok.Size = new Size(143, 63);
			this.button_Location_ok.TabIndex = 24;
			this.button_Location_ok.Text = Resources.scu_yes;
			this.button_Location_ok.UseVisualStyleBackColor = false;
			this.button_Location_ok.Click += new EventHandler(this.button_Location_ok_Click);
			this.button_Location_no.BackColor = Color.DimGray;
			this.button_Location_no.Font = new Font("微軟正黑體", 18f, FontStyle.Bold, GraphicsUnit.Point, 136);
			this.button_Location_no.ForeColor = Color.Gainsboro;
			this.button_Location_no.Location = new Point(748, 240);
			this.button_Location_no.Name = "button_Location_no";
			this.button_Location_no.Size = new Size(158, 63);
			this.button_Location_no.TabIndex = 25;
			this.button_Location_no.Text = Resources.scu_no;
			this.button_Location_no.UseVisualStyleBackColor = false;
			this.button_Location_no.Click += new EventHandler(this.button_Location_no_Click);
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DimGray;
			base.Controls.Add(this.button_Location_no);
			base.Controls.Add(this.button_Location_ok);
			base.Controls.Add(this.label_Location_illustrate);
			base.Controls.Add(this.pictureBox_Location_Alert);
			base.Controls.Add(this.label_Location_Title);
			base.Name = "LocationDisabledAlertView";
			base.Size = new Size(921, 318);
			((ISupportInitialize)this.pictureBox_Location_Alert).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		public Label label_Location_Title;

		private PictureBox pictureBox_Location_Alert;

		public Label label_Location_illustrate;

		public Button button_Location_ok;

		public Button button_Location_no;

		public delegate void LocationDisabledAlertViewClickedExitAppHandler();

		public delegate void LocationDisabledAlertViewClickedGoSettingHandler();
	}
}
