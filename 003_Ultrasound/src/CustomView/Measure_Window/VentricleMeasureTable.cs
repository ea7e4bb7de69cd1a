/*
 * Sizes, positions and shows a table of ventricle measurement labels with three edit icons and an
 * arrow icon, working from the control's current Width and Height. The host calls InitialLayout
 * with a base font, a DPI scale and an expanded flag. A stored user setting picks one of two row
 * grids: eleven slots that include the IVSs and LVPWs rows, or nine slots without them. The flag
 * then either shows the table or hides everything except the arrow. Clicking the arrow or any edit
 * icon only raises an event. The control keeps no expanded state of its own; that state arrives
 * only through InitialLayout's parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView.Measure_Window
{
    public partial class VentricleMeasureTable : UserControl
    {
        /// <summary>
        /// Raised with no arguments when the arrow icon is clicked. Nothing in this class changes
        /// the layout in response; a subscriber has to call InitialLayout again with the new
        /// expanded flag.
        /// </summary>
        public delegate void VentricleMeasureTableExpandHandler();
        public event VentricleMeasureTableExpandHandler eventVentricleMeasureTableExpandHandler;

        /// <summary>
        /// All three edit icons raise this one argument-less event, so a subscriber cannot tell
        /// from the event alone which row's icon was clicked.
        /// </summary>
        public delegate void VentricleMeasureTableDialogueInputHandler();
        public event VentricleMeasureTableDialogueInputHandler eventVentricleMeasureTableDialogueInputHandler;

        public VentricleMeasureTable()
        {
            // Builds the designer layout at 714 by 576 with fixed pixel positions and fonts.
            // InitialLayout replaces those positions and fonts from the control's actual size.
            InitializeComponent();
        }

        /// <summary>
        /// Recomputes every position from Width and Height, so the host should call it after the
        /// control has its final size and again after any resize or change of the expanded flag.
        /// Positions use integer division and truncate, so sizes that are not multiples of 7, 11,
        /// 12, 14, 18 or 22 leave a few pixels of slack.
        /// </summary>
        public void InitialLayout(Font _btnB_Font, float DPI_scale, bool isVentricleMeasureTableExpand)
        {
            // Sizes are in pixels: base size times a factor, divided by DPI_scale, which must
            // therefore be non-zero. For example, base 20 at scale 1.5 gives a 20*1.8/1.5 = 24 px
            // title and a 20*1.3/1.5 ≈ 17.3 px content font. One content Font instance is shared
            // by all the value labels.
            Font label_title_Font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.8 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));
            Font label_content_Font = new Font("微軟正黑體", (float)(_btnB_Font.Size * 1.3 / DPI_scale), FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(136)));

            // Everything starts out visible here. The setting branch below then fixes IVSs and
            // LVPWs, and the expanded branch sets the final visibility of each control.
            pictureBox_arrow.Visible = true;
            label_title.Visible = true;
            label_IVSd.Visible = true;
            label_LVIDd.Visible = true;
            label_LVPWd.Visible = true;
            label_LVIDs.Visible = true;
            label_EDV.Visible = true;
            label_ESV.Visible = true;
            label_EDV_Index.Visible = true;
            label_ESV_Index.Visible = true;
            label_Height.Visible = true;
            label_Weight.Visible = true;
            label_HR.Visible = true;
            pictureBox_input_dialogue_1.Visible = true;
            pictureBox_input_dialogue_2.Visible = true;
            pictureBox_input_dialogue_3.Visible = true;
            label_SV.Visible = true;
            label_CO.Visible = true;
            label_EF.Visible = true;
            label_FS.Visible = true;

            //箭頭：
            pictureBox_arrow.Size = new Size(Width / 9, Width / 9);
            // In the expanded state the arrow is a square of side Width/9, centred horizontally on
            // Width/14 and vertically on the middle. At 714 by 576 that is a 79 px square at x =
            // 51-39 = 12 and y = 288-39 = 249.
            pictureBox_arrow.Location = new Point(Width / 14 - (pictureBox_arrow.Width / 2), Height / 2 - (pictureBox_arrow.Height / 2));
            pictureBox_arrow.BackgroundImage = Properties.Resources.icon_arrowR;

            // The stored value "1" selects the eleven-slot layout with IVSs and LVPWs shown. Any
            // other returned string, including the " " passed as the default, selects the compact
            // layout in the else branch.
            if (Tools.SharedPreferences.prefs.ReadXML("USER_SETTINGS_VENTRICLE_MEASURE", " ", Tools.SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
            {
                label_IVSs.Visible = true;
                label_LVPWs.Visible = true;

                //標題：
                label_title.Size = new Size(Width / 7 * 6, Height / 11);
                // The height is cut into steps of Height/22, and rows are centred on odd multiples
                // 1, 3, …, 21, which gives eleven row centres. At a height of 576 the step is 26,
                // so the centres fall at 26, 78, 130 and so on. The title is Width/7*6 = 612 wide
                // and centred on Width/14*7 = 357, so its left edge sits at x = 51.
                label_title.Location = new Point(Width / 14 * 7 - (label_title.Width / 2), Height / 22 * 1 - (label_title.Height / 2));
                label_title.Font = label_title_Font;

                //第 1 列：IVSd、Height
                label_IVSd.Size = new Size(Width / 7 * 3, Height / 11);
                // Left-column labels begin at x = Width/7 (102 at 714 wide). Their Height/11
                // height of 52 equals the 52 px gap between row centres, so neighbouring rows
                // touch without overlapping.
                label_IVSd.Location = new Point(Width / 7, Height / 22 * 3 - (label_IVSd.Height / 2));
                label_IVSd.Font = label_content_Font;

                pictureBox_input_dialogue_1.Size = new Size(Height / 12, Height / 12);
                // Each edit icon is a square of Height/12 (48 at 576 high), centred on x =
                // Width/14*13 = 663, so it spans roughly 639 to 687.
                pictureBox_input_dialogue_1.Location = new Point(Width / 14 * 13 - (pictureBox_input_dialogue_1.Width / 2), Height / 22 * 3 - (pictureBox_input_dialogue_1.Height / 2));

                label_Height.Size = new Size(Width / 7 * 3, Height / 11);
                // Right-column labels are right-aligned: x is 663 minus the icon width minus the
                // label's own width, so the right edge lands at 615 whatever the text length. The
                // designer already gives these labels TopRight alignment.
                label_Height.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_1.Width - label_Height.Width, Height / 22 * 3 - (label_Height.Height / 2));
                label_Height.Font = label_content_Font;

                //第 2 列：LVIDd、Weight
                label_LVIDd.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVIDd.Location = new Point(Width / 7, Height / 22 * 5 - (label_LVIDd.Height / 2));
                label_LVIDd.Font = label_content_Font;

                pictureBox_input_dialogue_2.Size = new Size(Height / 12, Height / 12);
                pictureBox_input_dialogue_2.Location = new Point(Width / 14 * 13 - (pictureBox_input_dialogue_2.Width / 2), Height / 22 * 5 - (pictureBox_input_dialogue_2.Height / 2));

                label_Weight.Size = new Size(Width / 7 * 3, Height / 11);
                label_Weight.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_2.Width - label_Weight.Width, Height / 22 * 5 - (label_Weight.Height / 2));
                label_Weight.Font = label_content_Font;

                //第 3 列：LVPWd、HR
                label_LVPWd.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVPWd.Location = new Point(Width / 7, Height / 22 * 7 - (label_LVPWd.Height / 2));
                label_LVPWd.Font = label_content_Font;

                pictureBox_input_dialogue_3.Size = new Size(Height / 12, Height / 12);
                pictureBox_input_dialogue_3.Location = new Point(Width / 14 * 13 - (pictureBox_input_dialogue_3.Width / 2), Height / 22 * 7 - (pictureBox_input_dialogue_3.Height / 2));

                label_HR.Size = new Size(Width / 7 * 3, Height / 11);
                label_HR.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_HR.Width, Height / 22 * 7 - (label_HR.Height / 2));
                label_HR.Font = label_content_Font;

                //第 4 列：IVSs、SV
                label_IVSs.Size = new Size(Width / 7 * 3, Height / 11);
                label_IVSs.Location = new Point(Width / 7, Height / 22 * 9 - (label_IVSs.Height / 2));
                label_IVSs.Font = label_content_Font;

                label_SV.Size = new Size(Width / 7 * 3, Height / 11);
                // Rows 4 to 7 have no icon of their own but subtract
                // pictureBox_input_dialogue_3.Width. All three icons are sized Height/12, so these
                // right edges line up with rows 1 to 3.
                label_SV.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_SV.Width, Height / 22 * 9 - (label_SV.Height / 2));
                label_SV.Font = label_content_Font;

                //第 5 列：LVIDs、CO
                label_LVIDs.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVIDs.Location = new Point(Width / 7, Height / 22 * 11 - (label_LVIDs.Height / 2));
                label_LVIDs.Font = label_content_Font;

                label_CO.Size = new Size(Width / 7 * 3, Height / 11);
                label_CO.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_CO.Width, Height / 22 * 11 - (label_CO.Height / 2));
                label_CO.Font = label_content_Font;

                //第 6 列：LVPWs、EF
                label_LVPWs.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVPWs.Location = new Point(Width / 7, Height / 22 * 13 - (label_LVPWs.Height / 2));
                label_LVPWs.Font = label_content_Font;

                label_EF.Size = new Size(Width / 7 * 3, Height / 11);
                label_EF.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_EF.Width, Height / 22 * 13 - (label_EF.Height / 2));
                label_EF.Font = label_content_Font;

                //第 7 列：EDV、FS
                label_EDV.Size = new Size(Width / 7 * 3, Height / 11);
                label_EDV.Location = new Point(Width / 7, Height / 22 * 15 - (label_EDV.Height / 2));
                label_EDV.Font = label_content_Font;

                label_FS.Size = new Size(Width / 7 * 3, Height / 11);
                label_FS.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_FS.Width, Height / 22 * 15 - (label_FS.Height / 2));
                label_FS.Font = label_content_Font;

                //第 8 列：ESV
                label_ESV.Size = new Size(Width / 7 * 3, Height / 11);
                // Rows 8 to 10 fill only the left column; the right column ends with FS in row 7.
                label_ESV.Location = new Point(Width / 7, Height / 22 * 17 - (label_ESV.Height / 2));
                label_ESV.Font = label_content_Font;

                //第 9 列：EDV_Index
                label_EDV_Index.Size = new Size(Width / 7 * 3, Height / 11);
                label_EDV_Index.Location = new Point(Width / 7, Height / 22 * 19 - (label_EDV_Index.Height / 2));
                label_EDV_Index.Font = label_content_Font;

                //第 10 列：ESV_Index
                label_ESV_Index.Size = new Size(Width / 7 * 3, Height / 11);
                label_ESV_Index.Location = new Point(Width / 7, Height / 22 * 21 - (label_ESV_Index.Height / 2));
                label_ESV_Index.Font = label_content_Font;
            }
            else
            {
                // The compact layout hides IVSs and LVPWs and moves the remaining rows up, so
                // LVIDs, EDV, ESV and the two index labels land in different rows than in the
                // eleven-slot layout.
                label_IVSs.Visible = false;
                label_LVPWs.Visible = false;

                //標題：
                label_title.Size = new Size(Width / 7 * 6, Height / 11);
                // Here the step is Height/18 (32 at 576 high), and rows are centred on odd
                // multiples 1 to 17, giving nine slots. Centres are 64 px apart while labels stay
                // Height/11 = 52 px tall, which leaves a 12 px gap between rows.
                label_title.Location = new Point(Width / 14 * 7 - (label_title.Width / 2), Height / 18 * 1 - (label_title.Height / 2));
                label_title.Font = label_title_Font;

                //第 1 列：IVSd、Height
                label_IVSd.Size = new Size(Width / 7 * 3, Height / 11);
                label_IVSd.Location = new Point(Width / 7, Height / 18 * 3 - (label_IVSd.Height / 2));
                label_IVSd.Font = label_content_Font;

                pictureBox_input_dialogue_1.Size = new Size(Height / 12, Height / 12);
                pictureBox_input_dialogue_1.Location = new Point(Width / 14 * 13 - (pictureBox_input_dialogue_1.Width / 2), Height / 18 * 3 - (pictureBox_input_dialogue_1.Height / 2));

                label_Height.Size = new Size(Width / 7 * 3, Height / 11);
                label_Height.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_1.Width - label_Height.Width, Height / 18 * 3 - (label_Height.Height / 2));
                label_Height.Font = label_content_Font;

                //第 2 列：LVIDd、Weight
                label_LVIDd.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVIDd.Location = new Point(Width / 7, Height / 18 * 5 - (label_LVIDd.Height / 2));
                label_LVIDd.Font = label_content_Font;

                pictureBox_input_dialogue_2.Size = new Size(Height / 12, Height / 12);
                pictureBox_input_dialogue_2.Location = new Point(Width / 14 * 13 - (pictureBox_input_dialogue_2.Width / 2), Height / 18 * 5 - (pictureBox_input_dialogue_2.Height / 2));

                label_Weight.Size = new Size(Width / 7 * 3, Height / 11);
                label_Weight.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_2.Width - label_Weight.Width, Height / 18 * 5 - (label_Weight.Height / 2));
                label_Weight.Font = label_content_Font;

                //第 3 列：LVPWd、HR
                label_LVPWd.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVPWd.Location = new Point(Width / 7, Height / 18 * 7 - (label_LVPWd.Height / 2));
                label_LVPWd.Font = label_content_Font;

                pictureBox_input_dialogue_3.Size = new Size(Height / 12, Height / 12);
                pictureBox_input_dialogue_3.Location = new Point(Width / 14 * 13 - (pictureBox_input_dialogue_3.Width / 2), Height / 18 * 7 - (pictureBox_input_dialogue_3.Height / 2));

                label_HR.Size = new Size(Width / 7 * 3, Height / 11);
                label_HR.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_HR.Width, Height / 18 * 7 - (label_HR.Height / 2));
                label_HR.Font = label_content_Font;

                //第 4 列：LVIDs、SV
                label_LVIDs.Size = new Size(Width / 7 * 3, Height / 11);
                label_LVIDs.Location = new Point(Width / 7, Height / 18 * 9 - (label_LVIDs.Height / 2));
                label_LVIDs.Font = label_content_Font;

                label_SV.Size = new Size(Width / 7 * 3, Height / 11);
                label_SV.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_SV.Width, Height / 18 * 9 - (label_SV.Height / 2));
                label_SV.Font = label_content_Font;

                //第 5 列：EDV、CO
                label_EDV.Size = new Size(Width / 7 * 3, Height / 11);
                label_EDV.Location = new Point(Width / 7, Height / 18 * 11 - (label_EDV.Height / 2));
                label_EDV.Font = label_content_Font;

                label_CO.Size = new Size(Width / 7 * 3, Height / 11);
                label_CO.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_CO.Width, Height / 18 * 11 - (label_CO.Height / 2));
                label_CO.Font = label_content_Font;

                //第 6 列：ESV、EF
                label_ESV.Size = new Size(Width / 7 * 3, Height / 11);
                label_ESV.Location = new Point(Width / 7, Height / 18 * 13 - (label_ESV.Height / 2));
                label_ESV.Font = label_content_Font;

                label_EF.Size = new Size(Width / 7 * 3, Height / 11);
                label_EF.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_EF.Width, Height / 18 * 13 - (label_EF.Height / 2));
                label_EF.Font = label_content_Font;

                //第 7 列：EDV_Index、FS
                label_EDV_Index.Size = new Size(Width / 7 * 3, Height / 11);
                label_EDV_Index.Location = new Point(Width / 7, Height / 18 * 15 - (label_EDV_Index.Height / 2));
                label_EDV_Index.Font = label_content_Font;

                label_FS.Size = new Size(Width / 7 * 3, Height / 11);
                label_FS.Location = new Point(Width / 14 * 13 - pictureBox_input_dialogue_3.Width - label_FS.Width, Height / 18 * 15 - (label_FS.Height / 2));
                label_FS.Font = label_content_Font;

                //第 8 列：ESV_Index
                label_ESV_Index.Size = new Size(Width / 7 * 3, Height / 11);
                label_ESV_Index.Location = new Point(Width / 7, Height / 18 * 17 - (label_ESV_Index.Height / 2));
                label_ESV_Index.Font = label_content_Font;
            }

            // This flag alone decides the final visibility. The layout computed above still
            // applies, but when the flag is false it is hidden rather than undone.
            if (isVentricleMeasureTableExpand)
            {
                pictureBox_arrow.Visible = true;
                label_title.Visible = true;
                label_IVSd.Visible = true;
                label_LVIDd.Visible = true;
                label_LVPWd.Visible = true;
                label_LVIDs.Visible = true;
                label_EDV.Visible = true;
                label_ESV.Visible = true;
                label_EDV_Index.Visible = true;
                label_ESV_Index.Visible = true;
                label_Height.Visible = true;
                label_Weight.Visible = true;
                label_HR.Visible = true;
                pictureBox_input_dialogue_1.Visible = true;
                pictureBox_input_dialogue_2.Visible = true;
                pictureBox_input_dialogue_3.Visible = true;
                label_SV.Visible = true;
                label_CO.Visible = true;
                label_EF.Visible = true;
                label_FS.Visible = true;

                // The same setting test as at the top of the method is repeated here, so the
                // visibility of IVSs and LVPWs matches the grid chosen there.
                if (Tools.SharedPreferences.prefs.ReadXML("USER_SETTINGS_VENTRICLE_MEASURE", " ", Tools.SharedPreferences.prefs.GetUserSetXmlPath()) == "1")
                {
                    label_IVSs.Visible = true;
                    label_LVPWs.Visible = true;
                }
                else
                {
                    label_IVSs.Visible = false;
                    label_LVPWs.Visible = false;
                }
            }
            else
            {
                //縮小表格：
                pictureBox_arrow.Visible = true;

                //隱藏所有控制項，除了箭頭：
                label_title.Visible = false;
                label_IVSd.Visible = false;
                label_LVIDd.Visible = false;
                label_LVPWd.Visible = false;
                label_IVSs.Visible = false;
                label_LVIDs.Visible = false;
                label_LVPWs.Visible = false;
                label_EDV.Visible = false;
                label_ESV.Visible = false;
                label_EDV_Index.Visible = false;
                label_ESV_Index.Visible = false;
                label_Height.Visible = false;
                label_Weight.Visible = false;
                label_HR.Visible = false;
                pictureBox_input_dialogue_1.Visible = false;
                pictureBox_input_dialogue_2.Visible = false;
                pictureBox_input_dialogue_3.Visible = false;
                label_SV.Visible = false;
                label_CO.Visible = false;
                label_EF.Visible = false;
                label_FS.Visible = false;

                //箭頭：
                pictureBox_arrow.Size = new Size(Width, Width);
                // In the collapsed state the arrow becomes a square with side equal to the full
                // Width, centred both ways. It switches to icon_arrowL; the expanded path swaps it
                // back to icon_arrowR, because the arrow's image is set on every call.
                pictureBox_arrow.Location = new Point((Width / 2) - (pictureBox_arrow.Width / 2), (Height / 2) - (pictureBox_arrow.Height / 2));
                pictureBox_arrow.BackgroundImage = Properties.Resources.icon_arrowL;
            }
        }

        private void pictureBox_arrow_Click(object sender, EventArgs e)
        {
            // Passes the click straight to the host; no layout or visibility is changed here.
            eventVentricleMeasureTableExpandHandler();
        }

        private void pictureBox_input_dialogue_1_Click(object sender, EventArgs e)
        {
            // The edit icons open nothing themselves; each one forwards to the shared input event,
            // and any dialogue comes from the subscriber.
            eventVentricleMeasureTableDialogueInputHandler();
        }

        private void pictureBox_input_dialogue_2_Click(object sender, EventArgs e)
        {
            eventVentricleMeasureTableDialogueInputHandler();
        }

        private void pictureBox_input_dialogue_3_Click(object sender, EventArgs e)
        {
            eventVentricleMeasureTableDialogueInputHandler();
        }
    }
}
