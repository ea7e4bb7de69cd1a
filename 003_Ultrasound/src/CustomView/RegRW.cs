/*
 * A user control for reading and writing registers by hex address through LibManager. Two text
 * boxes take an address and a value in hex, and the Read 16, Write 8 and Write 16 buttons pass
 * them to Text2HexInt2Kernel, which chooses the width argument. Export calls LibManager with a
 * fixed parameter set and reports a log path. Exit raises eventRegRWExitClick for the host.
 */
using System;
using System.Windows.Forms;
using DALVOVIK.Utility;

namespace Ultrasound.CustomView
{
    public partial class RegRW : UserControl
    {
        public delegate void RegRWExitClickedHandler(object sender, EventArgs e);
        public event RegRWExitClickedHandler eventRegRWExitClick;

        public RegRW()
        {
            InitializeComponent();
        }
        
        private void button_write8_Click(object sender, EventArgs e)
        {

            // Both fields must be non-empty. Text that is not hex makes Convert.ToInt32 throw
            // FormatException; "1A", for example, parses to 26.
            if(textBox_Address.Text != "" && textBox_Value.Text != "")
            {
                Text2HexInt2Kernel(8, Convert.ToInt32(textBox_Address.Text, 16), Convert.ToInt32(textBox_Value.Text, 16));            
            }
        }

        /// <summary>
        /// type picks the call: 0 reads with width 2 and returns the register value, 8 writes with
        /// width 1, and 16 writes with width 2. A write happens only when value is in 0..0xFFFF,
        /// for both widths. Any other type, or an out-of-range value, does nothing and returns 0.
        /// </summary>
        private int Text2HexInt2Kernel(int type, int addr, int value)
        {
            if (type == 0)           //read
            {
                return LibManager.libGetRegData(addr, 2);
            }
            else if (type == 8)      //write8
            {
                if (value >= 0 && value <= 0xFFFF)
                {
                    LibManager.libSetRegData(addr, 1, value);
                    return 0;
                }
            }
            else if (type == 16)     //write16
            {
                if (value >= 0 && value <= 0xFFFF)
                {
                    LibManager.libSetRegData(addr, 2, value);
                    return 0;
                }
            }
            return 0;
        }
        private void button_write16_Click(object sender, EventArgs e)
        {
            if (textBox_Address.Text != "" && textBox_Value.Text != "")
            {
                Text2HexInt2Kernel(16, Convert.ToInt32(textBox_Address.Text, 16), Convert.ToInt32(textBox_Value.Text, 16));
            }
        }

        private void button_read16_Click(object sender, EventArgs e)
        {
            
            if (string.IsNullOrEmpty(textBox_Address.Text) == false)
            {
                int value;
                string strValue;

                value = Text2HexInt2Kernel(0, Convert.ToInt32(textBox_Address.Text, 16), 0);
                // Shown as four hex digits, so 26 becomes 0x001A.
                strValue = string.Format("0x{0:X4}", value);

                textBox_Value.Text = strValue;
            }
        }

        private void button_export_Click(object sender, EventArgs e)
        {
            // Mode comes from libGetMode; the other arguments are fixed.
            LibManager.libDalvovikSetParam((int)LibManager.libGetMode(), 400, 1f, 0);    //All Register


            char[] field = new char[10];
            Array.Clear(field, 0, field.Length);

            String probeType = LibManager.libGetProbeType().ToString("X");

            // The path uses the probe type in hex, so probe type 42 gives cfg\2A\RegistersLog.txt.
            String path = "cfg\\" + probeType + "\\" + "RegistersLog.txt";

            String data_Show = "File saved: " + path;
            MessageBox.Show(data_Show, "Export All Register", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void button_Exit_Click(object sender, EventArgs e)
        {
            // The event is invoked without a null check, so a handler must be attached before Exit
            // is clicked.
            eventRegRWExitClick(sender, e);
        }

    }
}
