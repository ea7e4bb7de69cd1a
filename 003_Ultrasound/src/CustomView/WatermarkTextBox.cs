/*
 * Text box that shows a grey placeholder while empty and unfocused: entering clears the
 * placeholder, and leaving with no text puts it back. SetDefaultText sets the placeholder, and
 * SetEnterText fills in real text in black.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public class WatermarkTextBox : TextBox
    {
        public string DefaultText;

        private IContainer components;

        public WatermarkTextBox()
        {
            this.Leave += new EventHandler(textBox1_Leave);
            this.Enter += new EventHandler(textBox1_Enter);

            // Lets the control take any height instead of one fitted to its font.
            this.AutoSize = false;
        }

        public void SetDefaultText(string text)
        {
            DefaultText = text;
            this.Text = DefaultText;
            this.ForeColor = System.Drawing.ColorTranslator.FromHtml("#BEBEBE");
        }

        public void SetEnterText(string text)
        {
            this.Text = text;
            this.ForeColor = Color.Black;
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            // Only fully empty text brings the placeholder back; whitespace is kept.
            if (this.Text.Length == 0)
            {
                this.Text = DefaultText;
                this.ForeColor = System.Drawing.ColorTranslator.FromHtml("#BEBEBE");
            }
        }

        private void textBox1_Enter(object sender, EventArgs e)
        {
            // Any text equal to DefaultText counts as the placeholder, even when the user typed
            // it.
            if (this.Text == DefaultText)
            {
                this.Text = "";
                this.ForeColor = Color.Gainsboro;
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

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
