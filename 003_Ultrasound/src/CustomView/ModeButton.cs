using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// A flat imaging-mode button (B, M, CF, PD, PW). Its state is shown by the border and text
    /// colours and the font weight: the active mode is bold green, the others grey.
    /// </summary>
    public class ModeButton : Button
    {
        public ModeButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 2;
            BackColor = Color.Black;
            UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// Enables or disables the given button and sets its font style, border colour and text
        /// colour, e.g. (true, Bold, Green, Green) for the mode in use.
        /// </summary>
        public void SetModeControlEnabled(Button button, bool enabled, FontStyle fontStyle, Color borderColor, Color foreColor)
        {
            button.Enabled = enabled;
            button.Font = new Font(button.Font, fontStyle);
            button.FlatAppearance.BorderColor = borderColor;
            button.ForeColor = foreColor;
        }
    }
}
