/*
 * Delete confirmation box: SetSelectedImageItemNum writes the count into the label, and the Resize
 * handler lays out the label and the two buttons proportionally. Delete only raises the event and
 * does not hide the view, so the subscriber must hide it. Cancel hides it and raises nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// Delete confirmation of the image picker: shows how many items are selected; Delete raises
    /// the event (the picker then deletes the checked items), Cancel only hides the view.
    /// </summary>
    public partial class PicSelectedImageItemDeleteView : UserControl
    {
        public delegate void PicSelectedImageItemDeleteMouseDownHandler(object sender, System.EventArgs e);

        public event PicSelectedImageItemDeleteMouseDownHandler eventPicSelectedImageItemDeleteMouseDownHandler;

        /// <summary>
        /// Public and set only by SetSelectedImageItemNum, which also rewrites the label, so
        /// writing the field directly leaves the text stale.
        /// </summary>
        public int SelectedImageItemNum = 0;

        public PicSelectedImageItemDeleteView()
        {
            InitializeComponent();
        }

        public void SetSelectedImageItemNum(int num)
        {
            SelectedImageItemNum = num;
            // Shows the delete text followed by the count in brackets.
            label_delete_content.Text = Properties.Resources.delete_pic + " (" + num + " " + Properties.Resources.selected_one + ")";
        }

        private void button_delete_Click(object sender, System.EventArgs e)
        {
            // The view stays visible here, and hiding it is left to the subscriber.
            eventPicSelectedImageItemDeleteMouseDownHandler?.Invoke(sender, e);
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Runs only on later size changes: InitializeComponent sets Size before subscribing, so
        /// the designer positions hold until the first resize.
        /// </summary>
        private void PicSelectedImageItemDeleteView_Resize(object sender, System.EventArgs e)
        {
            label_delete_content.MaximumSize = new Size((int)(this.Width * 0.9), 0);
            label_delete_content.Location = new Point(this.Width / 20, this.Height / 6);
            button_delete.Size = new Size(this.Width / 4, this.Height / 5);
            // Example at 660×300: Delete is 165×60 at (462, 210).
            button_delete.Location = new Point(this.Width - button_delete.Width - this.Width / 20, this.Height - button_delete.Height - this.Height / 10);
            button_cancel.Size = button_delete.Size;
            // Cancel sits left of Delete with a gap of Width/40. At 660 wide that is 16 px, which
            // puts it at (281, 210).
            button_cancel.Location = new Point(button_delete.Location.X - button_cancel.Width - this.Width / 40, button_delete.Location.Y);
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
        private Label label_delete_content;
        private Button button_delete;
        private Button button_cancel;

        private void InitializeComponent()
        {
            this.label_delete_content = new System.Windows.Forms.Label();
            this.button_delete = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_delete_content
            // 
            this.label_delete_content.AutoSize = true;
            this.label_delete_content.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_delete_content.ForeColor = System.Drawing.Color.White;
            this.label_delete_content.Location = new System.Drawing.Point(40, 60);
            this.label_delete_content.Name = "label_delete_content";
            this.label_delete_content.Text = global::Ultrasound.Properties.Resources.delete_pic;
            // 
            // button_delete
            // 
            this.button_delete.BackColor = System.Drawing.Color.DimGray;
            this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_delete.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_delete.ForeColor = System.Drawing.Color.White;
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(147, 47);
            this.button_delete.Text = global::Ultrasound.Properties.Resources.delete;
            this.button_delete.UseVisualStyleBackColor = false;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackColor = System.Drawing.Color.DimGray;
            this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_cancel.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(147, 47);
            this.button_cancel.Text = global::Ultrasound.Properties.Resources.cancel;
            this.button_cancel.UseVisualStyleBackColor = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // PicSelectedImageItemDeleteView
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.label_delete_content);
            this.Controls.Add(this.button_delete);
            this.Controls.Add(this.button_cancel);
            this.Name = "PicSelectedImageItemDeleteView";
            this.Size = new System.Drawing.Size(660, 300);
            this.Resize += new System.EventHandler(this.PicSelectedImageItemDeleteView_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
