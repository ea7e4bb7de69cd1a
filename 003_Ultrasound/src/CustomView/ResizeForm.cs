/*
 * Form base class that remembers each registered control's original size, location and font and
 * rescales them from those originals when ResizeControls runs. During a user's border drag it
 * rewrites the window rectangle so the window keeps the aspect ratio of originalFormSize. A
 * derived form must set originalFormSize before resizing or dragging, because every ratio divides
 * by it. AddControl records a control tree, and the RemoveControl overloads drop entries again,
 * keeping the list and the three dictionaries in step so the list's membership check also guards
 * the dictionaries' Add.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Ultrasound.Tools;

namespace Ultrasound.CustomView
{
    public class ResizeForm : System.Windows.Forms.Form
    {
        //儲存控制項
        protected List<Control> controlList = new List<Control>();

        //儲存控制項原始尺寸                
        protected Dictionary<Control, Size> originalSizeDic = new Dictionary<Control, Size>();

        //儲存控制項原始位置
        protected Dictionary<Control, Point> originalLocationDic = new Dictionary<Control, Point>();

        //儲存控制項原始字型
        protected Dictionary<Control, Font> originalFontDic = new Dictionary<Control, Font>();

        /// <summary>
        /// 遞迴逐一抓取Form裡所有控制項（包刮控制項內部的控制項）尺寸、坐標及字型
        /// </summary>
        public void AddControl(Control control)
        {
            // Breadth-first walk; the root is recorded unless it is a Form, so the form itself is
            // never scaled.
            Queue<Control> controlQueue = new Queue<Control>();
            controlQueue.Enqueue(control);
            if (!(control is Form) && !controlList.Contains(control))
            {
                controlList.Add(control);
                originalSizeDic.Add(control, control.Size);
                originalLocationDic.Add(control, control.Location);
                originalFontDic.Add(control, control.Font);
            }

            while (controlQueue.Count > 0)
            {
                Control nowControl = controlQueue.Dequeue();
                foreach (Control childrenControl in nowControl.Controls)
                {
                    //加入過的Control不重複加入
                    if (!controlList.Contains(childrenControl))
                    {
                        controlList.Add(childrenControl);
                        originalSizeDic.Add(childrenControl, childrenControl.Size);
                        originalLocationDic.Add(childrenControl, childrenControl.Location);
                        originalFontDic.Add(childrenControl, childrenControl.Font);
                    }
                    // Children are enqueued even when already recorded, so controls added later
                    // under a known control are still reached.
                    controlQueue.Enqueue(childrenControl);
                }
            }
        }


        /// <summary>
        /// 控制項依位置和尺寸縮放
        /// </summary>
        public void ResizeControls()
        {
            // Size and location stretch separately per axis, while fonts use the smaller ratio so
            // text fits both ways: an 800 × 600 original resized to 1600 × 900 gives ratios 2 and
            // 1.5, a 100 × 50 control at (10, 20) becomes 200 × 75 at (20, 30), and a 12 pt font
            // becomes 18 pt. Working from the stored originals keeps repeated resizes from piling
            // up rounding error.
            float formRatio = 1;

            //Ratio of width and size.
            float widthRatio = (float)this.Width / (float)originalFormSize.Width;
            float heightRatio = (float)this.Height / (float)originalFormSize.Height;
            if (widthRatio < heightRatio)
                formRatio = widthRatio;
            else
                formRatio = heightRatio;


            //Resize control.
            for (int i = 0; i < controlList.Count; i++)
            {
                //Resie size.
                controlList[i].Size = new Size((int)Math.Round(originalSizeDic[controlList[i]].Width * widthRatio), (int)Math.Round(originalSizeDic[controlList[i]].Height * heightRatio));

                //Resize location.
                controlList[i].Location = new Point((int)Math.Round(originalLocationDic[controlList[i]].X * widthRatio), (int)Math.Round(originalLocationDic[controlList[i]].Y * heightRatio));

                //Resize font.
                if (controlList[i] is Label || controlList[i] is CheckBox || controlList[i] is TextBox || controlList[i] is RadioButton || controlList[i] is Button)
                {
                    // Only these control types get a scaled font; others keep their current font.
                    controlList[i].Font = new Font(originalFontDic[controlList[i]].Name, originalFontDic[controlList[i]].Size * formRatio, originalFontDic[controlList[i]].Style);
                }

            }
        }

        /// <summary>
        /// Returns the larger of the width and height ratios when isBig is true, otherwise the
        /// smaller; on a tie both branches return heightRatio.
        /// </summary>
        public float GetFormResizeFactor(bool isBig)
        {
            //Ratio of width and size.
            float widthRatio = (float)this.Width / (float)originalFormSize.Width;
            float heightRatio = (float)this.Height / (float)originalFormSize.Height;

            if (isBig)
            {
                if (widthRatio > heightRatio)
                    return widthRatio;
                else
                    return heightRatio;
            }
            else
            {
                if (widthRatio < heightRatio)
                    return widthRatio;
                else
                    return heightRatio;
            }
        }

        /// <summary>
        /// Finds the largest whole font size from 2 to 99 whose rendering of str fits inside the
        /// control less offset on both axes, returning one size below the first that overflows; if
        /// size 2 already overflows it returns size 1, and if every size fits it returns the passed
        /// font unchanged.
        /// </summary>
        protected Font GetAdjustedFont(Control control, string str, Font font, int offset)
        {
            Font autoFont = null;
            System.Drawing.Graphics graphics = control.CreateGraphics();
            for (int i = 2; i < 100; i++)
            {
                autoFont = new Font(font.Name, i, font.Style);
                // An empty string is measured as a single space so the height test still applies.
                if (str == "")
                    str = " ";
                SizeF sf = graphics.MeasureString(str, (Font)autoFont);
                if (control.Width - offset < sf.Width || control.Height - offset < sf.Height)
                {
                    return new Font(font.Name, i - 1, font.Style);
                }
            }
            return font;
        }

        /// <summary>
        /// Removes only the listed controls, not their children; controls that are not registered
        /// are skipped without error.
        /// </summary>
        public void RemoveControl(List<Control> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                controlList.Remove(list[i]);
                originalSizeDic.Remove(list[i]);
                originalLocationDic.Remove(list[i]);
                originalFontDic.Remove(list[i]);
            }
        }

        /// <summary>
        /// Has an event-handler signature so it can be attached to a control's events; removes the
        /// sender and every descendant, found breadth-first as in AddControl.
        /// </summary>
        public void RemoveControl(object sender, EventArgs e)
        {
            Control sendControl = (Control)sender;
            Queue<Control> controlQueue = new Queue<Control>();
            controlQueue.Enqueue(sendControl);

            controlList.Remove(sendControl);
            originalSizeDic.Remove(sendControl);
            originalLocationDic.Remove(sendControl);
            originalFontDic.Remove(sendControl);

            while (controlQueue.Count > 0)
            {
                Control nowControl = controlQueue.Dequeue();
                foreach (Control childrenControl in nowControl.Controls)
                {
                    controlList.Remove(childrenControl);
                    originalSizeDic.Remove(childrenControl);
                    originalLocationDic.Remove(childrenControl);
                    originalFontDic.Remove(childrenControl);
                    controlQueue.Enqueue(childrenControl);
                }
            }
        }

        /// <summary>
        /// Same field order as the Win32 RECT that WM_SIZING passes in lParam, which lets Marshal
        /// copy it in and out.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// WM_SIZING and the WMSZ_* edge codes are Win32 values; WMSZ_RIGHT + WMSZ_BOTTOM equals 8,
        /// the bottom-right corner code.
        /// </summary>
        private const int WM_SIZING = 0x0214;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;
        protected Size originalFormSize;           //原始Form尺寸
        protected Font originalFont;
        private float newScale;
        private float newScaleX;
        private float newScaleY;
       

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)
            {
                //get the edge that dragged
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int w = rc.Right - rc.Left;
                int h = rc.Bottom - rc.Top;

                newScaleX = (float)w / (float)originalFormSize.Width;
                newScaleY = (float)h / (float)originalFormSize.Height;

                // The dragged edge decides which axis leads: dragging the right edge of an 800 ×
                // 600 original to width 1000 gives scale 1.25 and sets the height to 750. Corners
                // other than bottom-right match no case, and the rectangle is written back
                // unchanged.
                switch (m.WParam.ToInt32())
                {
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(originalFormSize.Height * newScale);
                        rc.Right = rc.Left + w;
                        break;
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rc.Bottom = rc.Top + h;
                        rc.Right = rc.Left + (int)(originalFormSize.Width * newScale);
                        break;
                    case WMSZ_RIGHT + WMSZ_BOTTOM:
                        newScale = newScaleX;
                        rc.Bottom = rc.Top + (int)(originalFormSize.Height * newScale);
                        rc.Right = rc.Left + w;
                        break;
                }
                // transfer back to lParam
                Marshal.StructureToPtr(rc, m.LParam, false);
                // Returning TRUE tells Windows the rectangle was handled, and base.WndProc is
                // skipped for this message.
                m.Result = new System.IntPtr(1);
                return;
            }
            base.WndProc(ref m);
        }
    }
}
