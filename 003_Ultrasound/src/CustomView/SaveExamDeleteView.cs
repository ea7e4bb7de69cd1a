/*
 * Presents a rounded menu card with delete, edit and cancel buttons, and raises each click as its
 * own event for the owner to handle. InitializeComponent creates the controls at designer sizes.
 * InitialLayout, called once the control has its final size, stacks the three buttons in fifths of
 * the height. It also clips the control and panel_delete to rounded shapes and gives the cancel
 * button rounded bottom corners. panel_delete_Paint strokes a black rounded outline on every
 * repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class SaveExamDeleteView : UserControl
    {
        /// <summary>
        /// Three delegate types with the same signature, one per button, so each event is
        /// subscribed independently.
        /// </summary>
        public delegate void SaveExamDeleteViewDeleteHandler(object sender, System.EventArgs e);
        public delegate void SaveExamDeleteViewEditHandler(object sender, System.EventArgs e);
        public delegate void SaveExamDeleteViewCancelHandler(object sender, System.EventArgs e);

        public event SaveExamDeleteViewDeleteHandler eventSaveExamDeleteViewDeleteHandler;
        public event SaveExamDeleteViewEditHandler eventSaveExamDeleteViewEditHandler;
        public event SaveExamDeleteViewCancelHandler eventSaveExamDeleteViewCancelHandler;

        public SaveExamDeleteView()
        {
            InitializeComponent();
        }

        public void InitialLayout()
        {
            // Insets the panel by 1 pixel on each side so the outer control's gray shows as a thin
            // border.
            panel_delete.Size = new Size(this.Width - 2, this.Size.Height - 2);
            panel_delete.Location = new Point(1, 1);

            // The outer control is clipped first, then the panel; each call replaces that
            // control's previous region.
            drawRoundCorner(this);
            drawRoundCorner(panel_delete);

            // At 600x547 with the designer's 238x38 title this gives (181, 49): 300 - 119, and 547
            // / 8 truncated to 68, minus 19.
            label_title.Location = new Point((this.Width / 2) - (label_title.Width / 2), (this.Height / 8) - (label_title.Height / 2));

            // Each button is one fifth of the height and starts at 2/5, 3/5 and 4/5 of it, less 8.
            // At height 547 that makes them 109 tall at y 210, 320 and 429, so cancel ends at 538,
            // inside the 545-high panel.
            button_delete.Size = new Size(this.Width - 6, this.Size.Height / 5);
            button_delete.Location = new Point(2, (this.Size.Height * 2 / 5) - 8);

            button_edit.Size = new Size(this.Width - 6, this.Size.Height / 5);
            button_edit.Location = new Point(2, (this.Size.Height * 3 / 5) - 8);
            
            button_cancel.Size = new Size(this.Width - 6, this.Size.Height / 5);
            button_cancel.Location = new Point(2, (this.Size.Height * 4 / 5) - 8);
            // Only the cancel button, the lowest element, gets rounded bottom corners to follow
            // the panel's rounded bottom edge.
            drawRoundedButton(button_cancel);
        }

        /// <summary>
        /// Traces arc, line, arc, line around the control. The bottom line runs right to left so
        /// the path continues into the last arc.
        /// </summary>
        private void drawRoundCorner(Control control, int cornerRadius = 20)
        {
            using (GraphicsPath graphicsPath = new GraphicsPath())
            {
                // 定義左上角弧形
                graphicsPath.AddArc(0, 0, 2 * cornerRadius, 2 * cornerRadius, 180, 90);

                // 定義頂部邊線
                graphicsPath.AddLine(cornerRadius, 0, control.Width - cornerRadius, 0);

                // 定義右上角弧形
                graphicsPath.AddArc(control.Width - cornerRadius * 2, 0, 2 * cornerRadius, 2 * cornerRadius, 270, 90);

                // 定義右側邊線
                graphicsPath.AddLine(control.Width, cornerRadius, control.Width, control.Height - cornerRadius);

                // 定義右下角弧形
                graphicsPath.AddArc(control.Width - cornerRadius * 2, control.Height - cornerRadius * 2, 2 * cornerRadius, 2 * cornerRadius, 0, 90);

                // 定義底部邊線
                graphicsPath.AddLine(control.Width - cornerRadius, control.Height, cornerRadius, control.Height);

                // 定義左下角弧形
                graphicsPath.AddArc(0, control.Height - cornerRadius * 2, 2 * cornerRadius, 2 * cornerRadius, 90, 90);

                graphicsPath.CloseFigure();
                // A Region holds a GDI handle, so the one being replaced is disposed before the
                // new region is assigned.
                control.Region?.Dispose();
                control.Region = new Region(graphicsPath);
            }
        }

        /// <summary>
        /// Lines give square top corners, two arcs of radius 20 round the bottom corners, and
        /// CloseAllFigures joins back to (0, 20).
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
        /// Each handler invokes its event directly, so the owner must subscribe all three events
        /// before the buttons can be clicked.
        /// </summary>
        private void button_delete_Click(object sender, System.EventArgs e)
        {
            eventSaveExamDeleteViewDeleteHandler(sender, e);
        }

        private void button_edit_Click(object sender, System.EventArgs e)
        {
            eventSaveExamDeleteViewEditHandler(sender, e);
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            eventSaveExamDeleteViewCancelHandler(sender, e);
        }

        /// <summary>
        /// Draws a 5-pixel black outline on the same rounded shape as the panel's region; the half
        /// of the pen width outside the region is clipped.
        /// </summary>
        private void panel_delete_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            using (var path = new GraphicsPath())
            {
                int cornerRadius = 20; // 圓角半徑
                Rectangle rect = panel_delete.ClientRectangle;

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

        private Panel panel_delete;
        private Button button_delete;
        private Button button_cancel;
        private Button button_edit;
        private Label label_title;

        private void InitializeComponent()
        {
            this.panel_delete = new System.Windows.Forms.Panel();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_edit = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.label_title = new System.Windows.Forms.Label();
            this.panel_delete.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_delete
            // 
            this.panel_delete.BackColor = System.Drawing.Color.Gray;
            this.panel_delete.Controls.Add(this.button_cancel);
            this.panel_delete.Controls.Add(this.button_edit);
            this.panel_delete.Controls.Add(this.button_delete);
            this.panel_delete.Controls.Add(this.label_title);
            this.panel_delete.Cursor = System.Windows.Forms.Cursors.NoMoveHoriz;
            this.panel_delete.Location = new System.Drawing.Point(0, 0);
            this.panel_delete.Name = "panel_delete";
            this.panel_delete.Size = new System.Drawing.Size(600, 546);
            this.panel_delete.TabIndex = 0;
            this.panel_delete.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_delete_Paint);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.Gray;
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.button_cancel.FlatAppearance.BorderSize = 0;
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Location = new System.Drawing.Point(0, 409);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(600, 120);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_edit
            // 
            this.button_edit.BackColor = System.Drawing.Color.Gray;
            this.button_edit.Cursor = System.Windows.Forms.Cursors.Default;
            this.button_edit.FlatAppearance.BorderSize = 0;
            this.button_edit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_edit.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_edit.ForeColor = System.Drawing.Color.White;
            this.button_edit.Location = new System.Drawing.Point(0, 283);
            this.button_edit.Name = "button_edit";
            this.button_edit.Size = new System.Drawing.Size(600, 120);
            this.button_edit.TabIndex = 2;
            this.button_edit.Text = global::Ultrasound.Properties.Resources.edit;
            this.button_edit.UseVisualStyleBackColor = false;
            this.button_edit.Click += new System.EventHandler(this.button_edit_Click);
            // 
            // button_delete
            // 
            this.button_delete.BackColor = System.Drawing.Color.Gray;
            this.button_delete.Cursor = System.Windows.Forms.Cursors.Default;
            this.button_delete.FlatAppearance.BorderSize = 0;
            this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_delete.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_delete.ForeColor = System.Drawing.Color.White;
            this.button_delete.Location = new System.Drawing.Point(0, 157);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(600, 120);
            this.button_delete.TabIndex = 1;
            this.button_delete.Text = global::Ultrasound.Properties.Resources.delete;
            this.button_delete.UseVisualStyleBackColor = false;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Location = new System.Drawing.Point(170, 41);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(238, 38);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "Edit and Delete";
            // 
            // SaveExamDeleteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.panel_delete);
            this.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SaveExamDeleteView";
            this.Size = new System.Drawing.Size(600, 547);
            this.panel_delete.ResumeLayout(false);
            this.panel_delete.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
