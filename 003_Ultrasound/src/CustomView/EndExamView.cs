/*
 * Asks whether to end the current exam and create a new one, offering Keep, Create and a close
 * icon. InitialLayout must run after the control is sized. It sets the fonts, the bounds and the
 * resource texts that replace the designer's English strings, and it loads the close icon from
 * disk. Keep and Create each pass the click to their event and then hide the control. The close
 * icon only hides it and raises nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class EndExamView : UserControl
    {
        #region 

        #region Delege

        public delegate void KeepExamButtonClickedHandler(Object sender, EventArgs e);

        /// <summary>
        /// Invoked directly by the Keep click, so it needs a subscriber before that button is used;
        /// the Create event below follows the same rule.
        /// </summary>
        public event KeepExamButtonClickedHandler eventKeepExamButtonClickHandler;

        public delegate void CreateExamButtonClickedHandler(Object sender, EventArgs e);

        public event CreateExamButtonClickedHandler eventCreateExamButtonClickHandler;

        #endregion

        #endregion

        public EndExamView()
        {
            InitializeComponent();
        }
        public void InitialLayout(Font _btnB_Font, float DPI_scale)
        {
            // The button font is 1.65 times and the message font 2.4 times the caller's size, each
            // divided by DPI_scale and measured in pixels.
            Font tmpFont2 = new Font("微軟正黑體", (float)((_btnB_Font.Size * 1.65) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            Font tmpFont3 = new Font("微軟正黑體", (float)((_btnB_Font.Size * 2.4) / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, 136);
            this.textBox_EndExam.Size = new Size((int)(this.Width * 0.95), (int)(this.Height * 0.5));
            this.textBox_EndExam.Font = tmpFont3;
            // The y offset is 15% of the text box's own height, not the control's; at 262 high the
            // box is 131 high and sits at y 19.
            this.textBox_EndExam.Location = new Point((int)(this.Width * 0.03), (int)(this.textBox_EndExam.Height * 0.15));
            this.textBox_EndExam.Text = Ultrasound.Properties.Resources.alert_end_exam_or_not;

            this.button_KeepExam.Size = new Size((int)(this.Width * 0.35), (int)(this.Height * 0.25));
            this.button_KeepExam.Font = tmpFont2;
            this.button_KeepExam.Location = new Point((int)(this.Width * 0.25), (int)(this.Height * 0.7));
            this.button_KeepExam.Text = Ultrasound.Properties.Resources.alert_end_exam_not;
            this.button_CreateExam.Size = new Size((int)(this.Width * 0.35), (int)(this.Height * 0.25));
            this.button_CreateExam.Font = tmpFont2;
            // Create starts at Keep's left edge plus 1.1 times Keep's width. At width 1105 both
            // buttons are 386 wide, with Keep at x 276 and Create at x 700, ending at 1086.
            this.button_CreateExam.Location = new Point((int)( this.Width * 0.25 + this.button_KeepExam.Width * 1.1), (int)(this.Height * 0.7));
            this.button_CreateExam.Text = Ultrasound.Properties.Resources.alert_end_exam_yes;

            // The path is relative to the process working directory, and Image.FromFile throws if
            // the file is absent.
            this.pictureBox_Cancel.Image = Image.FromFile(".//Resource//close_icon45_45.png");
            this.pictureBox_Cancel.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox_Cancel.Size = new Size(45, 45);
            this.pictureBox_Cancel.Location = new Point(this.Width - (this.pictureBox_Cancel.Width), 0);
        }

        private void button_KeepExam_Click(object sender, EventArgs e)
        {
            eventKeepExamButtonClickHandler(sender, e);
            this.Visible = false;
        }

        private void button_CreateExam_Click(object sender, EventArgs e)
        {
            eventCreateExamButtonClickHandler(sender, e);
            this.Visible = false;
        }

        private void pictureBox_Cancel_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        private void textBox_EndExam_MouseDown(object sender, MouseEventArgs e)
        {   
            // Clicking the read-only message moves focus to the Create button rather than leaving
            // it in the text box.
            this.button_CreateExam.Focus();
        }
    }
}
