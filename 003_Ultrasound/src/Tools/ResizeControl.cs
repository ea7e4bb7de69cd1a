/*
 * Scales a WinForms control tree to a new window size. SetTag walks every descendant and stores
 * its original width, height, left, top and font size in Tag as colon-separated text. SetControls
 * then multiplies those stored values by the width and height factors. SetControls does nothing
 * until SetTag has run on this instance, and scaling always starts from the stored originals, so
 * repeated resizes do not compound.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ultrasound;
using Ultrasound.Constant;
using static Ultrasound.CustomView.MVentricleMeasure;
using static Ultrasound.Tools.ScrScaleFactor;

namespace Ultrasound.Tools
{
    public class ResizeControl
    {
        private Boolean isLoaded = false;
        //tag 格式: 宽:高:左:上:字体大小[:原tag]
        /// <summary>
        /// 设置 cons 控件数组的tag属性
        /// </summary>
        /// <param name="cons"></param>
        public void SetTag(System.Windows.Forms.Control cons)
        {
            // A Tag that already holds ':' counts as recorded and is left alone, so calling SetTag
            // again keeps the first baseline. A Tag without ':' is kept as a sixth field after the
            // recorded values.
            foreach (Control con in cons.Controls)
            {
                if (con.Tag == null)
                {
                    con.Tag = con.Width + ":" + con.Height + ":" + con.Left + ":" + con.Top + ":" + con.Font.Size;
                }
                else if (con.Tag.ToString().IndexOf(":") < 0)
                {
                    String tmptag = con.Tag.ToString();
                    con.Tag = con.Width + ":" + con.Height + ":" + con.Left + ":" + con.Top + ":" + con.Font.Size + ":" + tmptag;
                }
                if (con.Controls.Count > 0)
                {
                    SetTag(con);
                }
            }
            isLoaded = true;
        }

        /// <summary>
        /// 单独编辑部分changetag
        /// </summary>
        /// <param name="con"></param>
        public void SetTagSingle(Control con)
        {
            // Overwrites the Tag unconditionally with the control's current geometry. This drops
            // any sixth field and makes the current size the new baseline.
            con.Tag = con.Width + ":" + con.Height + ":" + con.Left + ":" + con.Top + ":" + con.Font.Size;
        }

        /// <summary>
        /// 窗口自适应控件大小
        /// </summary>
        /// <param name="newx">窗体新宽度</param>
        /// <param name="newy">窗体新高度</param>
        /// <param name="cons">container object</param>
        public void SetControls(float newx, float newy, System.Windows.Forms.Control cons)
        {
            if (isLoaded)
            {
                //遍历窗体中的控件，重新设置控件的值
                foreach (Control con in cons.Controls)
                {
                    if (con.Tag != null)
                    {
                        string[] mytag = con.Tag.ToString().Split(new char[] { ':' });
                        // Width and left use newx; height, top and font size use newy. Example:
                        // tag 100:40:10:20:9 with newx 1.5 and newy 1.2 gives width 150, height
                        // 48, left 15, top 24 and font 10.8. The casts to int truncate.
                        float a = System.Convert.ToSingle(mytag[0]) * newx;
                        con.Width = (int)a;
                        a = System.Convert.ToSingle(mytag[1]) * newy;
                        con.Height = (int)a;
                        a = System.Convert.ToSingle(mytag[2]) * newx;
                        con.Left = (int)a;
                        a = System.Convert.ToSingle(mytag[3]) * newy;
                        con.Top = (int)a;
                        float fontVal=System.Convert.ToSingle(mytag[4]) * newy;
                        // Font rejects a size of zero or less, so a scaled size that small is
                        // clamped to 1 in the font's unit.
                        if (fontVal <= 0)
                        {
                            fontVal = 1;
                        }
                        Font currentFont = con.Font;
                        con.Font = new Font(currentFont.Name, fontVal, currentFont.Style, currentFont.Unit);
                    }
                    if (con.Controls.Count > 0)
                    {
                        SetControls(newx, newy, con);
                    }
                }
            }
        }

        public bool GetIsLoadedStatus()
        {
            return isLoaded;
        }
    }
}
