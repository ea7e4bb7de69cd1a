/*
 * A password prompt built as a user control. The text box shows a grey placeholder until it gets
 * focus, and the confirm button compares the entry with two fixed strings. Only a match hides the
 * control and raises eventPasswordDialogViewHandler. InitialLayout sizes and places every child
 * from the control's current Width and Height and then resets the box, so it belongs after the
 * control has its final size. Cancel and a correct confirm both put the box back to its
 * placeholder state before hiding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class PasswordDialogView : UserControl
    {
        public delegate void PasswordDialogViewHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised only for a correct password, with the confirm button's sender and event args,
        /// after the control is already hidden.
        /// </summary>
        public event PasswordDialogViewHandler eventPasswordDialogViewHandler;

        public PasswordDialogView()
        {
            InitializeComponent();
        }

        public void InitialLayout(Font _Font, float DPI_scale)
        {
            // FindForm returns null while the control is not on a form, and layout then still
            // runs; only a minimized host form skips it.
            Form form = FindForm();
            if (form != null && form.WindowState == FormWindowState.Minimized)
                return;

            // Font sizes are cast to int, so fractions are dropped: a base size of 25 at DPI scale
            // 1.5 gives 25 * 0.8 / 1.5 = 13.33, which becomes 13. Each position centers the child
            // on a fraction of the control, e.g. Width 400 and a 200-pixel label give X = 200 -
            // 100 = 100.
            label_password_title.Font = new Font(label_password_title.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), label_password_title.Font.Style);
            label_password_title.Location = new Point((int)(Width * 0.5 - label_password_title.Width / 2), (int)(Height * 0.15 - label_password_title.Height / 2));

            // Takes the title's family and style, which by now come from the font just assigned
            // above.
            label_password.Font = new Font(label_password_title.Font.FontFamily, (int)(_Font.Size * 0.7 / DPI_scale), label_password_title.Font.Style);
            label_password.Location = new Point((int)(Width * 0.2 - label_password.Width / 2), (int)(Height * 0.4 - label_password.Height / 2));

            textBox_password.Font = new Font(textBox_password.Font.FontFamily, (int)(_Font.Size * 0.7 / DPI_scale), textBox_password.Font.Style);
            // The box is 60% of the width and centered at 65%, so it spans 35% to 95% of the
            // control.
            textBox_password.Size = new Size((int)(Width * 0.6), (int)(Height * 0.2));
            textBox_password.Location = new Point((int)(Width * 0.65 - textBox_password.Width / 2), (int)(Height * 0.4 - textBox_password.Height / 2));

            label_wrong_password.Font = new Font(label_wrong_password.Font.FontFamily, (int)(_Font.Size * 0.7 / DPI_scale), label_wrong_password.Font.Style);
            label_wrong_password.Location = new Point((int)(Width * 0.65 - label_wrong_password.Width / 2), (int)(Height * 0.6 - label_wrong_password.Height / 2));

            button_cancel.Font = new Font(button_cancel.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), button_cancel.Font.Style);
            button_cancel.Size = new Size((int)(Width * 0.5), (int)(Height * 0.25));
            // Each button is half the width, centered at 25% and 75%, so the two meet in the
            // middle and together cover the full width.
            button_cancel.Location = new Point((int)(Width * 0.25 - button_cancel.Width / 2), (int)(Height * 0.85 - button_cancel.Height / 2));

            button_confirm.Font = new Font(button_confirm.Font.FontFamily, (int)(_Font.Size * 0.8 / DPI_scale), button_confirm.Font.Style);
            button_confirm.Size = new Size((int)(Width * 0.5), (int)(Height * 0.25));
            button_confirm.Location = new Point((int)(Width * 0.75 - button_confirm.Width / 2), (int)(Height * 0.85 - button_confirm.Height / 2));

            // Runs last so every layout pass leaves the placeholder text shown and the error label
            // hidden.
            Initialize_and_Reset_Password_textBox();
        }

        private void textBox_password_Enter(object sender, EventArgs e)
        {
            // The placeholder is the password_edit resource text. Only that exact text is cleared,
            // so a partly typed password survives leaving and re-entering the box.
            if (textBox_password.Text == Properties.Resources.password_edit)
            {
                textBox_password.Text = "";
                textBox_password.ForeColor = Color.Black;
                textBox_password.PasswordChar = '⦁';
            }
        }

        private void textBox_password_Leave(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty and is replaced by the placeholder.
            // PasswordChar is cleared so the placeholder reads as text rather than dots.
            if (string.IsNullOrWhiteSpace(textBox_password.Text))
            {
                textBox_password.PasswordChar = '\0';
                textBox_password.Text = Properties.Resources.password_edit;
                textBox_password.ForeColor = Color.Silver;
            }
        }

        private void button_confirm_Click(object sender, EventArgs e)
        {
            // Unless the placeholder equals one of these strings, pressing confirm without typing
            // shows the error label.
            if (textBox_password.Text == "<SERVICE_PASSWORD>" || textBox_password.Text == "<GENERAL_PASSWORD>")
            {
                Initialize_and_Reset_Password_textBox();
                label_wrong_password.Visible = false;

                // Hidden before the event is raised, so a handler sees the dialog already closed.
                Visible = false;
                eventPasswordDialogViewHandler(sender, e);
                Console.WriteLine("Password Correct!");
            }
            else
            {
                label_wrong_password.Visible = true;
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Cancel raises no event; it only resets the box and hides the control.
            Initialize_and_Reset_Password_textBox();
            Visible = false;
        }

        /// <summary>
        /// Shared reset used by InitialLayout, cancel and a correct confirm: placeholder text, grey
        /// colour, no masking and a hidden error label.
        /// </summary>
        private void Initialize_and_Reset_Password_textBox()
        {
            textBox_password.Text = Properties.Resources.password_edit;
            textBox_password.ForeColor = Color.Silver;
            textBox_password.PasswordChar = '\0';
            label_wrong_password.Visible = false;
        }
    }
}
