/*
 * Centred message overlay with one OK button that only hides it. It raises no event, so callers
 * cannot tell when the message was dismissed. Its size, and the positions of its children, are
 * worked out from the form's size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// A message overlay of the image picker, sized from its form. ShowMessage shows a text with an
    /// OK button that hides it again.
    /// </summary>
    public partial class MyMessageBox : UserControl
    {
        public MyMessageBox(Size formSize, Form form)
        {
            InitializeComponent();
            // Location is centred using this size from formSize. ResizeControls then sets Size
            // again from form, and the centring is not redone.
            this.Size = new Size(formSize.Width / 2, formSize.Height / 3);
            this.Location = new Point((formSize.Width - this.Width) / 2, (formSize.Height - this.Height) / 2);
            this.Visible = false;
            ResizeControls(form);
        }

        /// <summary>
        /// Sizes the box to half the form's width and a third of its height, and lays out its
        /// children. The caller centres it.
        /// </summary>
        public void ResizeControls(Form form)
        {
            this.Size = new Size(form.Width / 2, form.Height / 3);
            // A MaximumSize height of 0 leaves the height free, so long text wraps at 90% of the
            // width and grows downward.
            label_message.MaximumSize = new Size((int)(this.Width * 0.9), 0);
            label_message.Location = new Point(this.Width / 20, this.Height / 8);
            button_ok.Size = new Size(this.Width / 4, this.Height / 5);
            // The OK button is anchored to the bottom right by hand. Example: a 1200×900 form
            // gives a 600×300 box and a 150×60 button at (420, 210).
            button_ok.Location = new Point(this.Width - button_ok.Width - this.Width / 20, this.Height - button_ok.Height - this.Height / 10);
        }

        public void ShowMessage(string message)
        {
            label_message.Text = message;
            this.Visible = true;
            // Brings the box in front of its siblings so it is not drawn under other overlays.
            this.BringToFront();
        }

        private void button_ok_Click(object sender, System.EventArgs e)
        {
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

        private IContainer components = null;
        private Label label_message;
        private Button button_ok;

        private void InitializeComponent()
        {
            this.label_message = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_message.ForeColor = System.Drawing.Color.White;
            this.label_message.Name = "label_message";
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.DimGray;
            this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ok.Font = new System.Drawing.Font("微軟正黑體", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Name = "button_ok";
            this.button_ok.Text = global::Ultrasound.Properties.Resources.confirm;
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // MyMessageBox
            // 
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.button_ok);
            this.Name = "MyMessageBox";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
