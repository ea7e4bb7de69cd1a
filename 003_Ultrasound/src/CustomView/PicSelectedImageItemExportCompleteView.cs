/*
 * Reusable notice box with a text label, an OK button and a Cancel button hidden by default.
 * InitialLayout sets the text and places the controls from the view's current size, so the host
 * sizes the view first. Each button hides the view and then raises its own parameterless event,
 * and the host decides whether to show Cancel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Notice box with OK and (optional, hidden unless shown) Cancel: the image picker shows the
    /// export result in it, and the saved-exam list uses it as its delete confirmation and export
    /// summary.
    /// </summary>
    public partial class PicSelectedImageItemExportCompleteView : UserControl
    {
        public delegate void PicSelectedImageItemExportCompleteHandler();
        public delegate void ButtonCancelClickHandler();

        public event PicSelectedImageItemExportCompleteHandler eventPicSelectedImageItemExportCompleteHandler;
        public event ButtonCancelClickHandler eventButtonCancelClickHandler;

        public PicSelectedImageItemExportCompleteView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The title and the text share one label, the title on its own line; an empty title leaves
        /// only the text. The buttons sit in the bottom right corner.
        /// </summary>
        public void InitialLayout(string title, string text)
        {
            // A null or empty title leaves only the text, with no leading blank line.
            label_export_title_text.Text = string.IsNullOrEmpty(title) ? text : title + "\n" + text;
            // A MaximumSize height of 0 wraps the label at 90% of the width without limiting its
            // height.
            label_export_title_text.MaximumSize = new Size((int)(this.Width * 0.9), 0);
            label_export_title_text.Location = new Point(this.Width / 20, this.Height / 10);

            button_ok.Size = new Size(this.Width / 4, this.Height / 5);
            // Example at the default 929×422: OK is 232×84 at (651, 296), using integer division
            // throughout.
            button_ok.Location = new Point(this.Width - button_ok.Width - this.Width / 20, this.Height - button_ok.Height - this.Height / 10);
            button_cancel.Size = button_ok.Size;
            // Cancel is placed left of OK even while hidden. At 929 wide the gap is 23 px, which
            // puts it at (396, 296).
            button_cancel.Location = new Point(button_ok.Location.X - button_cancel.Width - this.Width / 40, button_ok.Location.Y);
        }

        private void button_ok_Click(object sender, System.EventArgs e)
        {
            // Hides the view before raising the event, so a handler that shows it again is not
            // undone.
            this.Visible = false;
            eventPicSelectedImageItemExportCompleteHandler?.Invoke();
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
            eventButtonCancelClickHandler?.Invoke();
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
        public Label label_export_title_text;
        public Button button_ok;
        /// <summary>
        /// Public so the host can show Cancel, change button text and read the label.
        /// </summary>
        public Button button_cancel;

        private void InitializeComponent()
        {
            this.label_export_title_text = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_export_title_text
            // 
            this.label_export_title_text.AutoSize = true;
            this.label_export_title_text.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_export_title_text.ForeColor = System.Drawing.Color.White;
            this.label_export_title_text.Location = new System.Drawing.Point(40, 40);
            this.label_export_title_text.Name = "label_export_title_text";
            this.label_export_title_text.Size = new System.Drawing.Size(200, 32);
            this.label_export_title_text.TabIndex = 0;
            this.label_export_title_text.Text = global::Ultrasound.Properties.Resources.export_complete;
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.DimGray;
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ok.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Location = new System.Drawing.Point(744, 342);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(147, 47);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.DimGray;
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Location = new System.Drawing.Point(549, 342);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(147, 47);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Visible = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // PicSelectedImageItemExportCompleteView
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.label_export_title_text);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Name = "PicSelectedImageItemExportCompleteView";
            this.Size = new System.Drawing.Size(929, 422);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
