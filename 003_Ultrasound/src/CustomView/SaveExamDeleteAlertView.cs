/*
 * Shows a warning card with a title, a message and one confirm button, and forwards the button
 * click to subscribers of eventSaveExamDeleteAlertViewConfirmHandler. InitializeComponent builds
 * the controls at designer sizes. InitialLayout must run once the control has its final size,
 * since it recomputes every position from Width and Height and clips the control and its inner
 * panel to rounded shapes. After that, panel_delete_Paint draws a black rounded outline on each
 * repaint of the panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ultrasound;

namespace Ultrasound.CustomView
{
    public partial class SaveExamDeleteAlertView : UserControl//SaveExamDeleteAlertView.cs(view)
    {
        public delegate void SaveExamDeleteAlertViewConfirmHandler(object sender, System.EventArgs e);

        public event SaveExamDeleteAlertViewConfirmHandler eventSaveExamDeleteAlertViewConfirmHandler;

        public SaveExamDeleteAlertView()
        {
            InitializeComponent();
        }

        public void InitialLayout()
        {
            // The panel is 2 pixels smaller and offset by 1, leaving a 1-pixel ring of the outer
            // control's gray around it.
            panel_warning.Size = new Size(this.Width - 2, this.Size.Height - 2);
            panel_warning.Location = new Point(1, 1);

            drawRoundedPanel(panel_warning);
            drawRoundedPanel(this);

            // Centers the title horizontally and puts its middle at one eighth of the height; at
            // 600x404 with the designer's 142x38 title this gives (229, 31).
            label_title.Location = new Point((this.Width / 2) - (label_title.Width / 2), (this.Height / 8) - (label_title.Height / 2));

            label_content.Size = new Size(this.Width * 9 / 10, this.Size.Height / 4);
            label_content.Location = new Point(this.Width / 20, this.Height / 8 + label_title.Height);

            // Integer division truncates: at height 404 the button is 80 tall and sits at y 303 -
            // 8 = 295.
            button_cancel.Size = new Size(this.Width - 6, this.Size.Height / 5);
            button_cancel.Location = new Point(2, (this.Size.Height * 3 / 4) - 8);
        }

        /// <summary>
        /// Builds the shape from four quarter-circle arcs. GraphicsPath joins consecutive arcs with
        /// straight lines, so the edges need no AddLine. The shape is taken from the current size,
        /// so this must run again after a resize.
        /// </summary>
        private void drawRoundedPanel(Control control, int cornerRadius = 20)
        {
            using (var path = new GraphicsPath())
            {
                // 添加圓角的線段
                path.AddArc(0, 0, cornerRadius * 2, cornerRadius * 2, 180, 90); // 左上角
                path.AddArc(control.Width - cornerRadius * 2, 0, cornerRadius * 2, cornerRadius * 2, 270, 90); // 右上角
                path.AddArc(control.Width - cornerRadius * 2, control.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90); // 右下角
                path.AddArc(0, control.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90); // 左下角
                path.CloseAllFigures();

                // 將 Panel 的區域設置為這些圓角區域
                control.Region = new Region(path);
            }
        }

        /// <summary>
        /// Square top corners and rounded bottom ones: lines trace a left stub, the top and the
        /// right side, two arcs round the bottom, and CloseAllFigures joins back to (0, 20).
        /// </summary>
        private void drawRoundedButton(Button roundedButton)
        {
            GraphicsPath roundPath = new GraphicsPath();

            int cornerRadius = 20;

            roundPath.AddLine(0, cornerRadius, 0, 0);
            roundPath.AddLine(0, 0, roundedButton.Width, 0);
            roundPath.AddLine(roundedButton.Width, 0, roundedButton.Width, roundedButton.Height);

            roundPath.AddArc(roundedButton.Width - (cornerRadius * 2), roundedButton.Height - (cornerRadius * 2), cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundPath.AddArc(0, roundedButton.Height - (cornerRadius * 2), cornerRadius * 2, cornerRadius * 2, 90, 90);

            roundPath.CloseAllFigures();
            roundedButton.Region = new Region(roundPath);
        }

        /// <summary>
        /// The event is invoked directly, so a handler must be subscribed before the button can be
        /// clicked.
        /// </summary>
        private void button_confirm_Click(object sender, System.EventArgs e)
        {
            eventSaveExamDeleteAlertViewConfirmHandler(sender, e);
        }

        /// <summary>
        /// Strokes the same rounded outline the region clips to; the 5-pixel pen is centered on the
        /// path, so part of the stroke falls outside the region and is not shown.
        /// </summary>
        private void panel_delete_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            using (var path = new GraphicsPath())
            {
                int cornerRadius = 20; // 圓角半徑
                Rectangle rect = panel_warning.ClientRectangle;

                // 添加圓角的線段
                path.AddArc(rect.Left, rect.Top, cornerRadius * 2, cornerRadius * 2, 180, 90); // 左上角
                path.AddArc(rect.Right - cornerRadius * 2, rect.Top, cornerRadius * 2, cornerRadius * 2, 270, 90); // 右上角
                path.AddArc(rect.Right - cornerRadius * 2, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90); // 右下角
                path.AddArc(rect.Left, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90); // 左下角
                path.CloseFigure();

                // 設置框框的顏色與線條寬度
                using (Pen pen = new Pen(Color.Black, 5))
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private Panel panel_warning;
        private Button button_cancel;
        private Label label_title;
        private Label label_content;

        private void InitializeComponent()
        {
            this.panel_warning = new System.Windows.Forms.Panel();
            this.label_content = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label_title = new System.Windows.Forms.Label();
            this.panel_warning.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_warning
            // 
            this.panel_warning.BackColor = System.Drawing.Color.Gray;
            this.panel_warning.Controls.Add(this.label_content);
            this.panel_warning.Controls.Add(this.button_cancel);
            this.panel_warning.Controls.Add(this.label_title);
            this.panel_warning.Location = new System.Drawing.Point(0, 0);
            this.panel_warning.Name = "panel_warning";
            this.panel_warning.Size = new System.Drawing.Size(600, 407);
            this.panel_warning.TabIndex = 0;
            this.panel_warning.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_delete_Paint);
            // 
            // label_content
            // 
            this.label_content.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_content.ForeColor = System.Drawing.Color.White;
            this.label_content.Location = new System.Drawing.Point(3, 128);
            this.label_content.Name = "label_content";
            this.label_content.Size = new System.Drawing.Size(594, 84);
            this.label_content.TabIndex = 4;
            this.label_content.Text = global::Ultrasound.Properties.Resources.cannot_delete_or_edit;
            this.label_content.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.Gray;
            this.button_cancel.FlatAppearance.BorderSize = 0;
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Location = new System.Drawing.Point(0, 244);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(600, 120);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(224, 46);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(142, 38);
            this.label_title.TabIndex = 0;
            this.label_title.Text = global::Ultrasound.Properties.Resources.warning;
            // 
            // SaveExamDeleteAlertView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.panel_warning);
            this.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SaveExamDeleteAlertView";
            this.Size = new System.Drawing.Size(600, 404);
            this.panel_warning.ResumeLayout(false);
            this.panel_warning.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
