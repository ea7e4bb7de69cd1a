/*
 * Shows a fetal age summary as a WinForms user control. The grid has a title, a header row, and
 * four measurement rows labelled CRL, GS, HD and BD, each with a value, a GA and an EDD cell. A
 * separate GA (AUA) header and value cell sit under the GA column. InitializeComponent builds
 * every panel and label at fixed positions for a 990 by 644 control. InitialLayout, which the
 * caller must invoke once the control has its real size, recomputes fonts, sizes and positions as
 * fractions of the current Width and Height. OBCanineTableValueReset puts the result labels back
 * to the "---" placeholder, and SetLabelsForeColor uses that same placeholder to pick the color of
 * the four value labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.Sources.CustomView.Measure_Window
{
    /// <summary>
    /// The only state is the Text of the labels, and "---" marks an empty cell everywhere in the
    /// class. Each cell is a colored Panel that owns exactly one Label docked to fill it.
    /// </summary>
    public class OBCanineTable : System.Windows.Forms.UserControl
    {
        //設定線條顏色
        private System.Drawing.Color borderColor = System.Drawing.Color.White;
        //線條寬度
        private System.Int32 borderWidth = 3;
        /// <summary>
        /// Designer container; Dispose checks it for null before releasing it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Lowest cell of the GA column, one row below panel_green_GA_AUA, which acts as its
        /// header.
        /// </summary>
        private System.Windows.Forms.Panel panel_gray_GA_AUA;
        /// <summary>
        /// Cleared by OBCanineTableValueReset but never recolored by SetLabelsForeColor, so it
        /// keeps the Gainsboro ForeColor from InitializeComponent unless other code changes it.
        /// </summary>
        public System.Windows.Forms.Label label_GA_AUA_val;
        private System.Windows.Forms.Panel panel_green_GA_AUA;
        public System.Windows.Forms.Label label_GA_AUA;
        /// <summary>
        /// The four *_EDD panels form the right-hand column, centered at 12/14 of the control width
        /// in InitialLayout.
        /// </summary>
        private System.Windows.Forms.Panel panel_gray_BD_EDD;
        public System.Windows.Forms.Label label_BD_EDD;
        private System.Windows.Forms.Panel panel_gray_HD_EDD;
        public System.Windows.Forms.Label label_HD_EDD;
        private System.Windows.Forms.Panel panel_gray_GS_EDD;
        public System.Windows.Forms.Label label_GS_EDD;
        private System.Windows.Forms.Panel panel_gray_CRL_EDD;
        public System.Windows.Forms.Label label_CRL_EDD;
        /// <summary>
        /// The four *_GA panels form the third column, centered at 8/14 of the width.
        /// </summary>
        private System.Windows.Forms.Panel panel_gray_BD_GA;
        public System.Windows.Forms.Label label_BD_GA;
        private System.Windows.Forms.Panel panel_gray_HD_GA;
        public System.Windows.Forms.Label label_HD_GA;
        private System.Windows.Forms.Panel panel_gray_GS_GA;
        public System.Windows.Forms.Label label_GS_GA;
        private System.Windows.Forms.Panel panel_gray_CRL_GA;
        public System.Windows.Forms.Label label_CRL_GA;
        /// <summary>
        /// The four *_Value panels form the second column, centered at 4/14 of the width. Their
        /// labels are the only ones SetLabelsForeColor recolors.
        /// </summary>
        private System.Windows.Forms.Panel panel_gray_BD_Value;
        public System.Windows.Forms.Label label_BD_val;
        private System.Windows.Forms.Panel panel_gray_HD_Value;
        public System.Windows.Forms.Label label_HD_val;
        private System.Windows.Forms.Panel panel_gray_GS_Value;
        public System.Windows.Forms.Label label_GS_val;
        private System.Windows.Forms.Panel panel_gray_CRL_Value;
        public System.Windows.Forms.Label label_CRL_val;
        /// <summary>
        /// The four row-name panels form the narrow first column, centered at 1/14 of the width.
        /// </summary>
        private System.Windows.Forms.Panel panel_gray_BD;
        public System.Windows.Forms.Label label_BD;
        private System.Windows.Forms.Panel panel_gray_HD;
        public System.Windows.Forms.Label label_HD;
        private System.Windows.Forms.Panel panel_gray_GS;
        public System.Windows.Forms.Label label_GS;
        private System.Windows.Forms.Panel panel_gray_CRL;
        public System.Windows.Forms.Label label_CRL;
        private System.Windows.Forms.Panel panel_green_EDD;
        public System.Windows.Forms.Label label_green_EDD_title;
        private System.Windows.Forms.Panel panel_green_GA;
        public System.Windows.Forms.Label label_green_GA_title;
        /// <summary>
        /// Top-left corner cell of the header row; it holds no label and only shows the header
        /// background.
        /// </summary>
        private System.Windows.Forms.Panel panel_green_untitle;
        /// <summary>
        /// Private and AutoSize, and the only label not docked into a panel, so its Location alone
        /// decides where it appears.
        /// </summary>
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Panel panel_green_Value;
        public System.Windows.Forms.Label label_green_Value_title;

        /// <summary>
        /// Places controls only at the design-time coordinates; the proportional layout and scaled
        /// fonts appear only after InitialLayout is called on the sized control.
        /// </summary>
        public OBCanineTable()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the layout from this.Width and this.Height, so it must run after the control
        /// has its final size and again after any resize. Cells sit on a grid of four columns, 1/7,
        /// 2/7, 2/7 and 2/7 of the width, and on rows one eighth of the height apart. Each cell is
        /// positioned by its center, computed as a fraction and then shifted back by half its own
        /// size. All arithmetic is integer division, performed left to right.
        /// </summary>
        public void InitialLayout(System.Drawing.Font _btnB_Font, float DPI_scale)
        {
            // Font size is in pixels: the button font size times 1.3, divided by the DPI scale.
            // Example: size 20 at DPI_scale 1.25 gives 20 * 1.3 / 1.25 = 20.8 px. This one font is
            // shared by every cell label.
            System.Drawing.Font titleFont = new System.Drawing.Font("微軟正黑體", ((float)(_btnB_Font.Size * 1.3 / DPI_scale)), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            // Same formula with a factor of 1.8 (20 * 1.8 / 1.25 = 28.8 px); only label_title uses
            // it.
            System.Drawing.Font infoFont = new System.Drawing.Font("微軟正黑體", ((float)(_btnB_Font.Size * 1.8 / DPI_scale)), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));

            // 
            // label_title
            // 
            this.label_title.Font = infoFont;
            // The font is assigned first so the auto-sized Width and Height used here match the
            // new text size. The title is centered horizontally, with its vertical center at one
            // sixteenth of the height (644 / 16 = 40).
            this.label_title.Location = new System.Drawing.Point(this.Width / 2 - this.label_title.Width / 2, this.Height / 16 - this.label_title.Height / 2);

            // 
            // panel_green_untitle
            // 
            this.panel_green_untitle.Size = new System.Drawing.Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // Narrow cell width is Width/7 minus a Width/150 gap, and every cell height is
            // Height/8 minus Height/100. At 990 by 644 that gives 141 - 6 = 135 by 80 - 6 = 74.
            // The column center is 990/14 = 70, so the left edge is 70 - 67 = 3. The header row
            // centers at 644*3/16 = 120, so the top is 120 - 37 = 83.
            this.panel_green_untitle.Location = new System.Drawing.Point(this.Width / 14 - this.panel_green_untitle.Width / 2, this.Height * 3 / 16 - this.panel_green_untitle.Height / 2); ;

            // 
            // panel_green_Value
            // 
            this.panel_green_Value.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // Wide cells are 2/7 of the width minus the same gap: 282 - 6 = 276 at width 990. The
            // center is 990*4/14 = 282, so the left edge is 282 - 138 = 144, leaving a 6 px gap
            // after the first column, which ends at 138.
            this.panel_green_Value.Location = new System.Drawing.Point(this.Width * 4 / 14 - this.panel_green_Value.Width / 2, this.Height * 3 / 16 - this.panel_green_Value.Height / 2);
            // 
            // label_green_Value_title
            // 
            this.label_green_Value_title.Font = titleFont;
            // Half the panel size minus half the label size centers the label inside its panel.
            // The same pattern repeats for every cell label below, and each must follow the Size
            // assignment of its panel.
            this.label_green_Value_title.Location = new System.Drawing.Point(this.panel_green_Value.Width / 2 - this.label_green_Value_title.Width / 2, this.panel_green_Value.Height / 2 - this.label_green_Value_title.Height / 2);

            // 
            // panel_green_GA
            // 
            this.panel_green_GA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // The GA column centers at 990*8/14 = 565, so the left edge is 565 - 138 = 427, about
            // 7 px after the Value column, which ends at 420.
            this.panel_green_GA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_green_GA.Width / 2, this.Height * 3 / 16 - this.panel_green_GA.Height / 2);
            // 
            // label_green_GA_title
            // 
            this.label_green_GA_title.Font = titleFont;
            this.label_green_GA_title.Location = new System.Drawing.Point(this.panel_green_GA.Width / 2 - this.label_green_GA_title.Width / 2, this.panel_green_GA.Height / 2 - this.label_green_GA_title.Height / 2);


            // 
            // panel_green_EDD
            // 
            this.panel_green_EDD.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // The EDD column centers at 990*12/14 = 848, so the left edge is 710 and the right
            // edge is 986, just inside the 990 px width.
            this.panel_green_EDD.Location = new System.Drawing.Point(this.Width * 12 / 14 - this.panel_green_EDD.Width / 2, this.Height * 3 / 16 - this.panel_green_EDD.Height / 2);
            // 
            // label_green_EDD_title
            // 
            this.label_green_EDD_title.Font = titleFont;
            this.label_green_EDD_title.Location = new System.Drawing.Point(this.panel_green_EDD.Width / 2 - this.label_green_EDD_title.Width / 2, this.panel_green_EDD.Height / 2 - this.label_green_EDD_title.Height / 2);

            // 
            // panel_gray_CRL
            // 
            this.panel_gray_CRL.Size = new System.Drawing.Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // Data rows center at odd sixteenths of the height (5, 7, 9, 11), so consecutive rows
            // are Height/8 apart. Cells are Height/100 shorter than that pitch, which leaves a
            // gap. For CRL at height 644: center 644*5/16 = 201, top 201 - 37 = 164.
            this.panel_gray_CRL.Location = new System.Drawing.Point(this.Width / 14 - this.panel_gray_CRL.Width / 2, this.Height * 5 / 16 - this.panel_gray_CRL.Height / 2);
            // 
            // label_CRL
            // 
            this.label_CRL.Font = titleFont;
            this.label_CRL.Location = new System.Drawing.Point(this.panel_gray_CRL.Width / 2 - this.label_CRL.Width / 2, this.panel_gray_CRL.Height / 2 - this.label_CRL.Height / 2);

            // 
            // panel_gray_CRL_Value
            // 
            this.panel_gray_CRL_Value.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_CRL_Value.Location = new System.Drawing.Point(this.Width * 4 / 14 - this.panel_gray_CRL_Value.Width / 2, this.Height * 5 / 16 - this.panel_gray_CRL_Value.Height / 2);
            // 
            // label_CRL_val
            // 
            this.label_CRL_val.Font = titleFont;
            this.label_CRL_val.Location = new System.Drawing.Point(this.panel_gray_CRL_Value.Width / 2 - this.label_CRL_val.Width / 2, this.panel_gray_CRL_Value.Height / 2 - this.label_CRL_val.Height / 2);

            // 
            // panel_gray_CRL_GA
            // 
            this.panel_gray_CRL_GA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_CRL_GA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_gray_CRL_GA.Width / 2, this.Height * 5 / 16 - this.panel_gray_CRL_GA.Height / 2);
            // 
            // label_CRL_GA
            // 
            this.label_CRL_GA.Font = titleFont;
            this.label_CRL_GA.Location = new System.Drawing.Point(this.panel_gray_CRL_GA.Width / 2 - this.label_CRL_GA.Width / 2, this.panel_gray_CRL_GA.Height / 2 - this.label_CRL_GA.Height / 2);

            // 
            // panel_gray_CRL_EDD
            // 
            this.panel_gray_CRL_EDD.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_CRL_EDD.Location = new System.Drawing.Point(this.Width * 12 / 14 - this.panel_gray_CRL_EDD.Width / 2, this.Height * 5 / 16 - this.panel_gray_CRL_EDD.Height / 2);
            // 
            // label_CRL_EDD
            // 
            this.label_CRL_EDD.Font = titleFont;
            this.label_CRL_EDD.Location = new System.Drawing.Point(this.panel_gray_CRL_EDD.Width / 2 - this.label_CRL_EDD.Width / 2, this.panel_gray_CRL_EDD.Height / 2 - this.label_CRL_EDD.Height / 2);


            // 
            // panel_gray_GS
            // 
            this.panel_gray_GS.Size = new System.Drawing.Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // GS row, centered at 7/16 of the height (644*7/16 = 281).
            this.panel_gray_GS.Location = new System.Drawing.Point(this.Width / 14 - this.panel_gray_GS.Width / 2, this.Height * 7 / 16 - this.panel_gray_GS.Height / 2);
            // 
            // label_GS
            // 
            this.label_GS.Font = titleFont;
            this.label_GS.Location = new System.Drawing.Point(this.panel_gray_GS.Width / 2 - this.label_GS.Width / 2, this.panel_gray_GS.Height / 2 - this.label_GS.Height / 2);

            // 
            // panel_gray_GS_Value
            // 
            this.panel_gray_GS_Value.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_GS_Value.Location = new System.Drawing.Point(this.Width * 4 / 14 - this.panel_gray_GS_Value.Width / 2, this.Height * 7 / 16 - this.panel_gray_GS_Value.Height / 2);
            // 
            // label_GS_val
            // 
            this.label_GS_val.Font = titleFont;
            this.label_GS_val.Location = new System.Drawing.Point(this.panel_gray_GS_Value.Width / 2 - this.label_GS_val.Width / 2, this.panel_gray_GS_Value.Height / 2 - this.label_GS_val.Height / 2);

            // 
            // panel_gray_GS_GA
            // 
            this.panel_gray_GS_GA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_GS_GA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_gray_GS_GA.Width / 2, this.Height * 7 / 16 - this.panel_gray_GS_GA.Height / 2);
            // 
            // label_GS_GA
            // 
            this.label_GS_GA.Font = titleFont;
            this.label_GS_GA.Location = new System.Drawing.Point(this.panel_gray_GS_GA.Width / 2 - this.label_GS_GA.Width / 2, this.panel_gray_GS_GA.Height / 2 - this.label_GS_GA.Height / 2);

            // 
            // panel_gray_GS_EDD
            // 
            this.panel_gray_GS_EDD.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_GS_EDD.Location = new System.Drawing.Point(this.Width * 12 / 14 - this.panel_gray_GS_EDD.Width / 2, this.Height * 7 / 16 - this.panel_gray_GS_EDD.Height / 2);
            // 
            // label_GS_EDD
            // 
            this.label_GS_EDD.Font = titleFont;
            this.label_GS_EDD.Location = new System.Drawing.Point(this.panel_gray_GS_EDD.Width / 2 - this.label_GS_EDD.Width / 2, this.panel_gray_GS_EDD.Height / 2 - this.label_GS_EDD.Height / 2);


            // 
            // panel_gray_HD
            // 
            this.panel_gray_HD.Size = new System.Drawing.Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // HD row, centered at 9/16 of the height (644*9/16 = 362).
            this.panel_gray_HD.Location = new System.Drawing.Point(this.Width / 14 - this.panel_gray_HD.Width / 2, this.Height * 9 / 16 - this.panel_gray_HD.Height / 2);
            // 
            // label_HD
            // 
            this.label_HD.Font = titleFont;
            this.label_HD.Location = new System.Drawing.Point(this.panel_gray_HD.Width / 2 - this.label_HD.Width / 2, this.panel_gray_HD.Height / 2 - this.label_HD.Height / 2);

            // 
            // panel_gray_HD_Value
            // 
            this.panel_gray_HD_Value.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_HD_Value.Location = new System.Drawing.Point(this.Width * 4 / 14 - this.panel_gray_HD_Value.Width / 2, this.Height * 9 / 16 - this.panel_gray_HD_Value.Height / 2);
            // 
            // label_HD_val
            // 
            this.label_HD_val.Font = titleFont;
            this.label_HD_val.Location = new System.Drawing.Point(this.panel_gray_HD_Value.Width / 2 - this.label_HD_val.Width / 2, this.panel_gray_HD_Value.Height / 2 - this.label_HD_val.Height / 2);

            // 
            // panel_gray_HD_GA
            // 
            this.panel_gray_HD_GA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_HD_GA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_gray_HD_GA.Width / 2, this.Height * 9 / 16 - this.panel_gray_HD_GA.Height / 2);
            // 
            // label_HD_GA
            // 
            this.label_HD_GA.Font = titleFont;
            this.label_HD_GA.Location = new System.Drawing.Point(this.panel_gray_HD_GA.Width / 2 - this.label_HD_GA.Width / 2, this.panel_gray_HD_GA.Height / 2 - this.label_HD_GA.Height / 2);

            // 
            // panel_gray_HD_EDD
            // 
            this.panel_gray_HD_EDD.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_HD_EDD.Location = new System.Drawing.Point(this.Width * 12 / 14 - this.panel_gray_HD_EDD.Width / 2, this.Height * 9 / 16 - this.panel_gray_HD_EDD.Height / 2);
            // 
            // label_HD_EDD
            // 
            this.label_HD_EDD.Font = titleFont;
            this.label_HD_EDD.Location = new System.Drawing.Point(this.panel_gray_HD_EDD.Width / 2 - this.label_HD_EDD.Width / 2, this.panel_gray_HD_EDD.Height / 2 - this.label_HD_EDD.Height / 2);


            // 
            // panel_gray_BD
            // 
            this.panel_gray_BD.Size = new System.Drawing.Size(this.Width / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // BD row, centered at 11/16 of the height (644*11/16 = 442), the last row that fills
            // all four columns.
            this.panel_gray_BD.Location = new System.Drawing.Point(this.Width / 14 - this.panel_gray_BD.Width / 2, this.Height * 11 / 16 - this.panel_gray_BD.Height / 2);
            // 
            // label_BD
            // 
            this.label_BD.Font = titleFont;
            this.label_BD.Location = new System.Drawing.Point(this.panel_gray_BD.Width / 2 - this.label_BD.Width / 2, this.panel_gray_BD.Height / 2 - this.label_BD.Height / 2);

            // 
            // panel_gray_BD_Value
            // 
            this.panel_gray_BD_Value.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_BD_Value.Location = new System.Drawing.Point(this.Width * 4 / 14 - this.panel_gray_BD_Value.Width / 2, this.Height * 11 / 16 - this.panel_gray_BD_Value.Height / 2);
            // 
            // label_BD_val
            // 
            this.label_BD_val.Font = titleFont;
            this.label_BD_val.Location = new System.Drawing.Point(this.panel_gray_BD_Value.Width / 2 - this.label_BD_val.Width / 2, this.panel_gray_BD_Value.Height / 2 - this.label_BD_val.Height / 2);

            // 
            // panel_gray_BD_GA
            // 
            this.panel_gray_BD_GA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_BD_GA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_gray_BD_GA.Width / 2, this.Height * 11 / 16 - this.panel_gray_BD_GA.Height / 2);
            // 
            // label_BD_GA
            // 
            this.label_BD_GA.Font = titleFont;
            this.label_BD_GA.Location = new System.Drawing.Point(this.panel_gray_BD_GA.Width / 2 - this.label_BD_GA.Width / 2, this.panel_gray_BD_GA.Height / 2 - this.label_BD_GA.Height / 2);

            // 
            // panel_gray_BD_EDD
            // 
            this.panel_gray_BD_EDD.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            this.panel_gray_BD_EDD.Location = new System.Drawing.Point(this.Width * 12 / 14 - this.panel_gray_BD_EDD.Width / 2, this.Height * 11 / 16 - this.panel_gray_BD_EDD.Height / 2);
            // 
            // label_BD_EDD
            // 
            this.label_BD_EDD.Font = titleFont;
            this.label_BD_EDD.Location = new System.Drawing.Point(this.panel_gray_BD_EDD.Width / 2 - this.label_BD_EDD.Width / 2, this.panel_gray_BD_EDD.Height / 2 - this.label_BD_EDD.Height / 2);


            // 
            // panel_green_GA_AUA
            // 
            this.panel_green_GA_AUA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // The GA (AUA) header spans only the GA column, placed one row below BD at 13/16 of
            // the height (644*13/16 = 523).
            this.panel_green_GA_AUA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_green_GA_AUA.Width / 2, this.Height * 13 / 16 - this.panel_green_GA_AUA.Height / 2);
            // 
            // label_GA_AUA
            // 
            this.label_GA_AUA.Font = titleFont;
            this.label_GA_AUA.Location = new System.Drawing.Point(this.panel_green_GA_AUA.Width / 2 - this.label_GA_AUA.Width / 2, this.panel_green_GA_AUA.Height / 2 - this.label_GA_AUA.Height / 2);

            // 
            // panel_gray_GA_AUA
            // 
            this.panel_gray_GA_AUA.Size = new System.Drawing.Size(this.Width * 2 / 7 - this.Width / 150, this.Height / 8 - this.Height / 100);
            // Last row at 15/16 of the height. At 644 the center is 603, the top is 566 and the
            // bottom is 640, so it stays within the control.
            this.panel_gray_GA_AUA.Location = new System.Drawing.Point(this.Width * 8 / 14 - this.panel_gray_GA_AUA.Width / 2, this.Height * 15 / 16 - this.panel_gray_GA_AUA.Height / 2);
            // 
            // label_GA_AUA_val
            // 
            this.label_GA_AUA_val.Font = titleFont;
            this.label_GA_AUA_val.Location = new System.Drawing.Point(this.panel_gray_GA_AUA.Width / 2 - this.label_GA_AUA_val.Width / 2, this.panel_gray_GA_AUA.Height / 2 - this.label_GA_AUA_val.Height / 2);

            // Runs last so the value label colors match whatever texts the labels hold at layout
            // time.
            SetLabelsForeColor();
        }

        /// <summary>
        /// Applies the same rule to the CRL, GS, HD and BD value labels. The placeholder shows in
        /// Gainsboro, and anything else shows in green. The GA, EDD and GA (AUA) result labels are
        /// left with their current colors.
        /// </summary>
        private void SetLabelsForeColor()
        {
            // The comparison is an exact, case-sensitive match. Any other text, such as "--" or
            // "--- " with a trailing space, counts as a result and is colored green.
            if (this.label_CRL_val.Text == "---")
            {
                this.label_CRL_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                // FromHtml parses the hex string into an RGB color on every call.
                this.label_CRL_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }

            if (this.label_GS_val.Text == "---")
            {
                this.label_GS_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                this.label_GS_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }

            if (this.label_HD_val.Text == "---")
            {
                this.label_HD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                this.label_HD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }

            if (this.label_BD_val.Text == "---")
            {
                this.label_BD_val.ForeColor = Color.Gainsboro;
            }
            else
            {
                this.label_BD_val.ForeColor = ColorTranslator.FromHtml("#84fc5d");
            }
        }

        /// <summary>
        /// Writes the placeholder into all thirteen result labels but leaves their ForeColor
        /// untouched. Value labels that were green stay green until SetLabelsForeColor runs again,
        /// and only InitialLayout calls it.
        /// </summary>
        public void OBCanineTableValueReset()
        {
            this.label_CRL_val.Text = "---";
            this.label_CRL_GA.Text = "---";
            this.label_CRL_EDD.Text = "---";

            this.label_GS_val.Text = "---";
            this.label_GS_GA.Text = "---";
            this.label_GS_EDD.Text = "---";

            this.label_HD_val.Text = "---";
            this.label_HD_GA.Text = "---";
            this.label_HD_EDD.Text = "---";

            this.label_BD_val.Text = "---";
            this.label_BD_GA.Text = "---";
            this.label_BD_EDD.Text = "---";

            // The GA (AUA) value is cleared along with the four rows, so a reset never leaves an
            // old summary age on screen.
            this.label_GA_AUA_val.Text = "---";
        }

        /// <summary>
        /// Releases the designer container when disposing explicitly. Base Dispose then disposes
        /// the child panels and labels in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds all panels and labels with fixed design-time bounds for a 990 by 644 control,
        /// using point-sized fonts that InitialLayout later replaces with pixel-sized ones.
        /// Suspending layout on each panel and on the control batches the many property changes
        /// into one pass, done at ResumeLayout and PerformLayout. Header cells use the dark green
        /// background (33, 54, 49) and body cells use gray (96, 96, 96); every result label starts
        /// as "---".
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_gray_GA_AUA = new System.Windows.Forms.Panel();
            this.label_GA_AUA_val = new System.Windows.Forms.Label();
            this.panel_green_GA_AUA = new System.Windows.Forms.Panel();
            this.label_GA_AUA = new System.Windows.Forms.Label();
            this.panel_gray_BD_EDD = new System.Windows.Forms.Panel();
            this.label_BD_EDD = new System.Windows.Forms.Label();
            this.panel_gray_HD_EDD = new System.Windows.Forms.Panel();
            this.label_HD_EDD = new System.Windows.Forms.Label();
            this.panel_gray_GS_EDD = new System.Windows.Forms.Panel();
            this.label_GS_EDD = new System.Windows.Forms.Label();
            this.panel_gray_CRL_EDD = new System.Windows.Forms.Panel();
            this.label_CRL_EDD = new System.Windows.Forms.Label();
            this.panel_gray_BD_GA = new System.Windows.Forms.Panel();
            this.label_BD_GA = new System.Windows.Forms.Label();
            this.panel_gray_HD_GA = new System.Windows.Forms.Panel();
            this.label_HD_GA = new System.Windows.Forms.Label();
            this.panel_gray_GS_GA = new System.Windows.Forms.Panel();
            this.label_GS_GA = new System.Windows.Forms.Label();
            this.panel_gray_CRL_GA = new System.Windows.Forms.Panel();
            this.label_CRL_GA = new System.Windows.Forms.Label();
            this.panel_gray_BD_Value = new System.Windows.Forms.Panel();
            this.label_BD_val = new System.Windows.Forms.Label();
            this.panel_gray_HD_Value = new System.Windows.Forms.Panel();
            this.label_HD_val = new System.Windows.Forms.Label();
            this.panel_gray_GS_Value = new System.Windows.Forms.Panel();
            this.label_GS_val = new System.Windows.Forms.Label();
            this.panel_gray_CRL_Value = new System.Windows.Forms.Panel();
            this.label_CRL_val = new System.Windows.Forms.Label();
            this.panel_gray_BD = new System.Windows.Forms.Panel();
            this.label_BD = new System.Windows.Forms.Label();
            this.panel_gray_HD = new System.Windows.Forms.Panel();
            this.label_HD = new System.Windows.Forms.Label();
            this.panel_gray_GS = new System.Windows.Forms.Panel();
            this.label_GS = new System.Windows.Forms.Label();
            this.panel_gray_CRL = new System.Windows.Forms.Panel();
            this.label_CRL = new System.Windows.Forms.Label();
            this.panel_green_EDD = new System.Windows.Forms.Panel();
            this.label_green_EDD_title = new System.Windows.Forms.Label();
            this.panel_green_GA = new System.Windows.Forms.Panel();
            this.label_green_GA_title = new System.Windows.Forms.Label();
            this.panel_green_untitle = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.panel_green_Value = new System.Windows.Forms.Panel();
            this.label_green_Value_title = new System.Windows.Forms.Label();
            this.panel_gray_GA_AUA.SuspendLayout();
            this.panel_green_GA_AUA.SuspendLayout();
            this.panel_gray_BD_EDD.SuspendLayout();
            this.panel_gray_HD_EDD.SuspendLayout();
            this.panel_gray_GS_EDD.SuspendLayout();
            this.panel_gray_CRL_EDD.SuspendLayout();
            this.panel_gray_BD_GA.SuspendLayout();
            this.panel_gray_HD_GA.SuspendLayout();
            this.panel_gray_GS_GA.SuspendLayout();
            this.panel_gray_CRL_GA.SuspendLayout();
            this.panel_gray_BD_Value.SuspendLayout();
            this.panel_gray_HD_Value.SuspendLayout();
            this.panel_gray_GS_Value.SuspendLayout();
            this.panel_gray_CRL_Value.SuspendLayout();
            this.panel_gray_BD.SuspendLayout();
            this.panel_gray_HD.SuspendLayout();
            this.panel_gray_GS.SuspendLayout();
            this.panel_gray_CRL.SuspendLayout();
            this.panel_green_EDD.SuspendLayout();
            this.panel_green_GA.SuspendLayout();
            this.panel_green_Value.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_gray_GA_AUA
            // 
            this.panel_gray_GA_AUA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_GA_AUA.Controls.Add(this.label_GA_AUA_val);
            this.panel_gray_GA_AUA.Location = new System.Drawing.Point(447, 551);
            this.panel_gray_GA_AUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_GA_AUA.Name = "panel_gray_GA_AUA";
            this.panel_gray_GA_AUA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_GA_AUA.TabIndex = 62;
            // 
            // label_GA_AUA_val
            // 
            this.label_GA_AUA_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GA_AUA_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GA_AUA_val.Location = new System.Drawing.Point(0, 0);
            this.label_GA_AUA_val.Name = "label_GA_AUA_val";
            this.label_GA_AUA_val.Size = new System.Drawing.Size(269, 73);
            this.label_GA_AUA_val.TabIndex = 8;
            this.label_GA_AUA_val.Text = "---";
            this.label_GA_AUA_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA_AUA
            // 
            this.panel_green_GA_AUA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_GA_AUA.Controls.Add(this.label_GA_AUA);
            this.panel_green_GA_AUA.Location = new System.Drawing.Point(447, 470);
            this.panel_green_GA_AUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_GA_AUA.Name = "panel_green_GA_AUA";
            this.panel_green_GA_AUA.Size = new System.Drawing.Size(269, 73);
            this.panel_green_GA_AUA.TabIndex = 49;
            // 
            // label_GA_AUA
            // 
            this.label_GA_AUA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GA_AUA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GA_AUA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GA_AUA.Location = new System.Drawing.Point(0, 0);
            this.label_GA_AUA.Name = "label_GA_AUA";
            this.label_GA_AUA.Size = new System.Drawing.Size(269, 73);
            this.label_GA_AUA.TabIndex = 10;
            this.label_GA_AUA.Text = "GA (AUA)";
            this.label_GA_AUA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD_EDD
            // 
            this.panel_gray_BD_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD_EDD.Controls.Add(this.label_BD_EDD);
            this.panel_gray_BD_EDD.Location = new System.Drawing.Point(722, 390);
            this.panel_gray_BD_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD_EDD.Name = "panel_gray_BD_EDD";
            this.panel_gray_BD_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_gray_BD_EDD.TabIndex = 70;
            // 
            // label_BD_EDD
            // 
            this.label_BD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD_EDD.Location = new System.Drawing.Point(0, 0);
            this.label_BD_EDD.Name = "label_BD_EDD";
            this.label_BD_EDD.Size = new System.Drawing.Size(252, 73);
            this.label_BD_EDD.TabIndex = 8;
            this.label_BD_EDD.Text = "---";
            this.label_BD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD_EDD
            // 
            this.panel_gray_HD_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD_EDD.Controls.Add(this.label_HD_EDD);
            this.panel_gray_HD_EDD.Location = new System.Drawing.Point(722, 310);
            this.panel_gray_HD_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD_EDD.Name = "panel_gray_HD_EDD";
            this.panel_gray_HD_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_gray_HD_EDD.TabIndex = 69;
            // 
            // label_HD_EDD
            // 
            this.label_HD_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD_EDD.Location = new System.Drawing.Point(0, 0);
            this.label_HD_EDD.Name = "label_HD_EDD";
            this.label_HD_EDD.Size = new System.Drawing.Size(252, 73);
            this.label_HD_EDD.TabIndex = 8;
            this.label_HD_EDD.Text = "---";
            this.label_HD_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS_EDD
            // 
            this.panel_gray_GS_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_GS_EDD.Controls.Add(this.label_GS_EDD);
            this.panel_gray_GS_EDD.Location = new System.Drawing.Point(722, 229);
            this.panel_gray_GS_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_GS_EDD.Name = "panel_gray_GS_EDD";
            this.panel_gray_GS_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_gray_GS_EDD.TabIndex = 68;
            // 
            // label_GS_EDD
            // 
            this.label_GS_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GS_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GS_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GS_EDD.Location = new System.Drawing.Point(0, 0);
            this.label_GS_EDD.Name = "label_GS_EDD";
            this.label_GS_EDD.Size = new System.Drawing.Size(252, 73);
            this.label_GS_EDD.TabIndex = 8;
            this.label_GS_EDD.Text = "---";
            this.label_GS_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL_EDD
            // 
            this.panel_gray_CRL_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_CRL_EDD.Controls.Add(this.label_CRL_EDD);
            this.panel_gray_CRL_EDD.Location = new System.Drawing.Point(722, 149);
            this.panel_gray_CRL_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_CRL_EDD.Name = "panel_gray_CRL_EDD";
            this.panel_gray_CRL_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_gray_CRL_EDD.TabIndex = 61;
            // 
            // label_CRL_EDD
            // 
            this.label_CRL_EDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL_EDD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL_EDD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL_EDD.Location = new System.Drawing.Point(0, 0);
            this.label_CRL_EDD.Name = "label_CRL_EDD";
            this.label_CRL_EDD.Size = new System.Drawing.Size(252, 73);
            this.label_CRL_EDD.TabIndex = 8;
            this.label_CRL_EDD.Text = "---";
            this.label_CRL_EDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD_GA
            // 
            this.panel_gray_BD_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD_GA.Controls.Add(this.label_BD_GA);
            this.panel_gray_BD_GA.Location = new System.Drawing.Point(447, 390);
            this.panel_gray_BD_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD_GA.Name = "panel_gray_BD_GA";
            this.panel_gray_BD_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_BD_GA.TabIndex = 67;
            // 
            // label_BD_GA
            // 
            this.label_BD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD_GA.Location = new System.Drawing.Point(0, 0);
            this.label_BD_GA.Name = "label_BD_GA";
            this.label_BD_GA.Size = new System.Drawing.Size(269, 73);
            this.label_BD_GA.TabIndex = 8;
            this.label_BD_GA.Text = "---";
            this.label_BD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD_GA
            // 
            this.panel_gray_HD_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD_GA.Controls.Add(this.label_HD_GA);
            this.panel_gray_HD_GA.Location = new System.Drawing.Point(447, 310);
            this.panel_gray_HD_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD_GA.Name = "panel_gray_HD_GA";
            this.panel_gray_HD_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_HD_GA.TabIndex = 66;
            // 
            // label_HD_GA
            // 
            this.label_HD_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD_GA.Location = new System.Drawing.Point(0, 0);
            this.label_HD_GA.Name = "label_HD_GA";
            this.label_HD_GA.Size = new System.Drawing.Size(269, 73);
            this.label_HD_GA.TabIndex = 8;
            this.label_HD_GA.Text = "---";
            this.label_HD_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS_GA
            // 
            this.panel_gray_GS_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_GS_GA.Controls.Add(this.label_GS_GA);
            this.panel_gray_GS_GA.Location = new System.Drawing.Point(447, 229);
            this.panel_gray_GS_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_GS_GA.Name = "panel_gray_GS_GA";
            this.panel_gray_GS_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_GS_GA.TabIndex = 65;
            // 
            // label_GS_GA
            // 
            this.label_GS_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GS_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GS_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GS_GA.Location = new System.Drawing.Point(0, 0);
            this.label_GS_GA.Name = "label_GS_GA";
            this.label_GS_GA.Size = new System.Drawing.Size(269, 73);
            this.label_GS_GA.TabIndex = 8;
            this.label_GS_GA.Text = "---";
            this.label_GS_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL_GA
            // 
            this.panel_gray_CRL_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_CRL_GA.Controls.Add(this.label_CRL_GA);
            this.panel_gray_CRL_GA.Location = new System.Drawing.Point(447, 149);
            this.panel_gray_CRL_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_CRL_GA.Name = "panel_gray_CRL_GA";
            this.panel_gray_CRL_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_gray_CRL_GA.TabIndex = 59;
            // 
            // label_CRL_GA
            // 
            this.label_CRL_GA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL_GA.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL_GA.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL_GA.Location = new System.Drawing.Point(0, 0);
            this.label_CRL_GA.Name = "label_CRL_GA";
            this.label_CRL_GA.Size = new System.Drawing.Size(269, 73);
            this.label_CRL_GA.TabIndex = 8;
            this.label_CRL_GA.Text = "---";
            this.label_CRL_GA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD_Value
            // 
            this.panel_gray_BD_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD_Value.Controls.Add(this.label_BD_val);
            this.panel_gray_BD_Value.Location = new System.Drawing.Point(147, 390);
            this.panel_gray_BD_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD_Value.Name = "panel_gray_BD_Value";
            this.panel_gray_BD_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_gray_BD_Value.TabIndex = 63;
            // 
            // label_BD_val
            // 
            this.label_BD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD_val.Location = new System.Drawing.Point(0, 0);
            this.label_BD_val.Name = "label_BD_val";
            this.label_BD_val.Size = new System.Drawing.Size(292, 73);
            this.label_BD_val.TabIndex = 8;
            this.label_BD_val.Text = "---";
            this.label_BD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD_Value
            // 
            this.panel_gray_HD_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD_Value.Controls.Add(this.label_HD_val);
            this.panel_gray_HD_Value.Location = new System.Drawing.Point(147, 310);
            this.panel_gray_HD_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD_Value.Name = "panel_gray_HD_Value";
            this.panel_gray_HD_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_gray_HD_Value.TabIndex = 60;
            // 
            // label_HD_val
            // 
            this.label_HD_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD_val.Location = new System.Drawing.Point(0, 0);
            this.label_HD_val.Name = "label_HD_val";
            this.label_HD_val.Size = new System.Drawing.Size(292, 73);
            this.label_HD_val.TabIndex = 8;
            this.label_HD_val.Text = "---";
            this.label_HD_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS_Value
            // 
            this.panel_gray_GS_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_GS_Value.Controls.Add(this.label_GS_val);
            this.panel_gray_GS_Value.Location = new System.Drawing.Point(147, 229);
            this.panel_gray_GS_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_GS_Value.Name = "panel_gray_GS_Value";
            this.panel_gray_GS_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_gray_GS_Value.TabIndex = 58;
            // 
            // label_GS_val
            // 
            this.label_GS_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GS_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GS_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GS_val.Location = new System.Drawing.Point(0, 0);
            this.label_GS_val.Name = "label_GS_val";
            this.label_GS_val.Size = new System.Drawing.Size(292, 73);
            this.label_GS_val.TabIndex = 8;
            this.label_GS_val.Text = "---";
            this.label_GS_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL_Value
            // 
            this.panel_gray_CRL_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_CRL_Value.Controls.Add(this.label_CRL_val);
            this.panel_gray_CRL_Value.Location = new System.Drawing.Point(147, 149);
            this.panel_gray_CRL_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_CRL_Value.Name = "panel_gray_CRL_Value";
            this.panel_gray_CRL_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_gray_CRL_Value.TabIndex = 57;
            // 
            // label_CRL_val
            // 
            this.label_CRL_val.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL_val.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL_val.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL_val.Location = new System.Drawing.Point(0, 0);
            this.label_CRL_val.Name = "label_CRL_val";
            this.label_CRL_val.Size = new System.Drawing.Size(292, 73);
            this.label_CRL_val.TabIndex = 8;
            this.label_CRL_val.Text = "---";
            this.label_CRL_val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_BD
            // 
            this.panel_gray_BD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_BD.Controls.Add(this.label_BD);
            this.panel_gray_BD.Location = new System.Drawing.Point(15, 390);
            this.panel_gray_BD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_BD.Name = "panel_gray_BD";
            this.panel_gray_BD.Size = new System.Drawing.Size(126, 73);
            this.panel_gray_BD.TabIndex = 56;
            // 
            // label_BD
            // 
            this.label_BD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_BD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_BD.Location = new System.Drawing.Point(0, 0);
            this.label_BD.Name = "label_BD";
            this.label_BD.Size = new System.Drawing.Size(126, 73);
            this.label_BD.TabIndex = 8;
            this.label_BD.Text = "BD";
            this.label_BD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_HD
            // 
            this.panel_gray_HD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_HD.Controls.Add(this.label_HD);
            this.panel_gray_HD.Location = new System.Drawing.Point(15, 310);
            this.panel_gray_HD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_HD.Name = "panel_gray_HD";
            this.panel_gray_HD.Size = new System.Drawing.Size(126, 73);
            this.panel_gray_HD.TabIndex = 55;
            // 
            // label_HD
            // 
            this.label_HD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HD.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_HD.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_HD.Location = new System.Drawing.Point(0, 0);
            this.label_HD.Name = "label_HD";
            this.label_HD.Size = new System.Drawing.Size(126, 73);
            this.label_HD.TabIndex = 8;
            this.label_HD.Text = "HD";
            this.label_HD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_GS
            // 
            this.panel_gray_GS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_GS.Controls.Add(this.label_GS);
            this.panel_gray_GS.Location = new System.Drawing.Point(15, 229);
            this.panel_gray_GS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_GS.Name = "panel_gray_GS";
            this.panel_gray_GS.Size = new System.Drawing.Size(126, 73);
            this.panel_gray_GS.TabIndex = 54;
            // 
            // label_GS
            // 
            this.label_GS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GS.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_GS.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_GS.Location = new System.Drawing.Point(0, 0);
            this.label_GS.Name = "label_GS";
            this.label_GS.Size = new System.Drawing.Size(126, 73);
            this.label_GS.TabIndex = 8;
            this.label_GS.Text = "GS";
            this.label_GS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_gray_CRL
            // 
            this.panel_gray_CRL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panel_gray_CRL.Controls.Add(this.label_CRL);
            this.panel_gray_CRL.Location = new System.Drawing.Point(15, 149);
            this.panel_gray_CRL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_gray_CRL.Name = "panel_gray_CRL";
            this.panel_gray_CRL.Size = new System.Drawing.Size(126, 73);
            this.panel_gray_CRL.TabIndex = 53;
            // 
            // label_CRL
            // 
            this.label_CRL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CRL.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_CRL.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_CRL.Location = new System.Drawing.Point(0, 0);
            this.label_CRL.Name = "label_CRL";
            this.label_CRL.Size = new System.Drawing.Size(126, 73);
            this.label_CRL.TabIndex = 8;
            this.label_CRL.Text = "CRL";
            this.label_CRL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_EDD
            // 
            this.panel_green_EDD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_EDD.Controls.Add(this.label_green_EDD_title);
            this.panel_green_EDD.Location = new System.Drawing.Point(722, 68);
            this.panel_green_EDD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_EDD.Name = "panel_green_EDD";
            this.panel_green_EDD.Size = new System.Drawing.Size(252, 73);
            this.panel_green_EDD.TabIndex = 48;
            // 
            // label_green_EDD_title
            // 
            this.label_green_EDD_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_EDD_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_EDD_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_EDD_title.Location = new System.Drawing.Point(0, 0);
            this.label_green_EDD_title.Name = "label_green_EDD_title";
            this.label_green_EDD_title.Size = new System.Drawing.Size(252, 73);
            this.label_green_EDD_title.TabIndex = 10;
            this.label_green_EDD_title.Text = "EDD";
            this.label_green_EDD_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_GA
            // 
            this.panel_green_GA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_GA.Controls.Add(this.label_green_GA_title);
            this.panel_green_GA.Location = new System.Drawing.Point(447, 68);
            this.panel_green_GA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_GA.Name = "panel_green_GA";
            this.panel_green_GA.Size = new System.Drawing.Size(269, 73);
            this.panel_green_GA.TabIndex = 47;
            // 
            // label_green_GA_title
            // 
            this.label_green_GA_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_GA_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_GA_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_GA_title.Location = new System.Drawing.Point(0, 0);
            this.label_green_GA_title.Name = "label_green_GA_title";
            this.label_green_GA_title.Size = new System.Drawing.Size(269, 73);
            this.label_green_GA_title.TabIndex = 10;
            this.label_green_GA_title.Text = "GA";
            this.label_green_GA_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_green_untitle
            // 
            this.panel_green_untitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_untitle.Location = new System.Drawing.Point(15, 68);
            this.panel_green_untitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_untitle.Name = "panel_green_untitle";
            this.panel_green_untitle.Size = new System.Drawing.Size(126, 73);
            this.panel_green_untitle.TabIndex = 46;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_title.Location = new System.Drawing.Point(360, 12);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(316, 40);
            this.label_title.TabIndex = 39;
            this.label_title.Text = "Fetal Age Summary";
            // 
            // panel_green_Value
            // 
            this.panel_green_Value.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(54)))), ((int)(((byte)(49)))));
            this.panel_green_Value.Controls.Add(this.label_green_Value_title);
            this.panel_green_Value.Location = new System.Drawing.Point(147, 68);
            this.panel_green_Value.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel_green_Value.Name = "panel_green_Value";
            this.panel_green_Value.Size = new System.Drawing.Size(292, 73);
            this.panel_green_Value.TabIndex = 45;
            // 
            // label_green_Value_title
            // 
            this.label_green_Value_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_green_Value_title.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_green_Value_title.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_green_Value_title.Location = new System.Drawing.Point(0, 0);
            this.label_green_Value_title.Name = "label_green_Value_title";
            this.label_green_Value_title.Size = new System.Drawing.Size(292, 73);
            this.label_green_Value_title.TabIndex = 10;
            this.label_green_Value_title.Text = "Value";
            this.label_green_Value_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OBCanineTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.panel_gray_GA_AUA);
            this.Controls.Add(this.panel_green_GA_AUA);
            this.Controls.Add(this.panel_gray_BD_EDD);
            this.Controls.Add(this.panel_gray_HD_EDD);
            this.Controls.Add(this.panel_gray_GS_EDD);
            this.Controls.Add(this.panel_gray_CRL_EDD);
            this.Controls.Add(this.panel_gray_BD_GA);
            this.Controls.Add(this.panel_gray_HD_GA);
            this.Controls.Add(this.panel_gray_GS_GA);
            this.Controls.Add(this.panel_gray_CRL_GA);
            this.Controls.Add(this.panel_gray_BD_Value);
            this.Controls.Add(this.panel_gray_HD_Value);
            this.Controls.Add(this.panel_gray_GS_Value);
            this.Controls.Add(this.panel_gray_CRL_Value);
            this.Controls.Add(this.panel_gray_BD);
            this.Controls.Add(this.panel_gray_HD);
            this.Controls.Add(this.panel_gray_GS);
            this.Controls.Add(this.panel_gray_CRL);
            this.Controls.Add(this.panel_green_EDD);
            this.Controls.Add(this.panel_green_GA);
            this.Controls.Add(this.panel_green_untitle);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.panel_green_Value);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OBCanineTable";
            this.Size = new System.Drawing.Size(990, 644);
            this.panel_gray_GA_AUA.ResumeLayout(false);
            this.panel_green_GA_AUA.ResumeLayout(false);
            this.panel_gray_BD_EDD.ResumeLayout(false);
            this.panel_gray_HD_EDD.ResumeLayout(false);
            this.panel_gray_GS_EDD.ResumeLayout(false);
            this.panel_gray_CRL_EDD.ResumeLayout(false);
            this.panel_gray_BD_GA.ResumeLayout(false);
            this.panel_gray_HD_GA.ResumeLayout(false);
            this.panel_gray_GS_GA.ResumeLayout(false);
            this.panel_gray_CRL_GA.ResumeLayout(false);
            this.panel_gray_BD_Value.ResumeLayout(false);
            this.panel_gray_HD_Value.ResumeLayout(false);
            this.panel_gray_GS_Value.ResumeLayout(false);
            this.panel_gray_CRL_Value.ResumeLayout(false);
            this.panel_gray_BD.ResumeLayout(false);
            this.panel_gray_HD.ResumeLayout(false);
            this.panel_gray_GS.ResumeLayout(false);
            this.panel_gray_CRL.ResumeLayout(false);
            this.panel_green_EDD.ResumeLayout(false);
            this.panel_green_GA.ResumeLayout(false);
            this.panel_green_Value.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
