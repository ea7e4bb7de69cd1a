/*
 * Scales a registered tree of controls in proportion to a form's size. During a window drag, it
 * also reshapes the drag rectangle so the window keeps the proportions of originalFormSize.
 * AddControl records each control's size, location and font once, and ResizeControls rebuilds
 * every control from those saved values. Both paths divide by originalFormSize, so it must hold a
 * nonzero size before either runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    public partial class ResizeUserControl : UserControl
    {
        /// <summary>
        /// Controls registered by AddControl, in breadth-first order; the three dictionaries below
        /// hold each control's values as they were at registration.
        /// </summary>
        protected List<Control> controlList = new List<Control>();
        protected Dictionary<Control, Size> originalSizeDic = new Dictionary<Control, Size>();
        protected Dictionary<Control, Point> originalLocationDic = new Dictionary<Control, Point>();
        protected Dictionary<Control, Font> originalFontDic = new Dictionary<Control, Font>();
        /// <summary>
        /// Reference size for every ratio: with 800x600 here and a form now 1200x600, widths and X
        /// positions scale by 1.5 and heights by 1.0.
        /// </summary>
        protected Size originalFormSize;

        private const int WM_SIZING = 0x0214;

        private float newScale;
        private float newScaleX;
        private float newScaleY;
        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_BOTTOM = 6;

        /// <summary>
        /// Walks the child tree breadth-first with a queue. Dictionary.Add throws on a repeated
        /// key, so registering the same control twice, or a parent after one of its children, fails
        /// partway with some entries already stored.
        /// </summary>
        public void AddControl(Control control)
        {
            Queue<Control> queue = new Queue<Control>();
            queue.Enqueue(control);

            controlList.Add(control);

            originalSizeDic.Add(control, control.Size);
            originalLocationDic.Add(control, control.Location);
            originalFontDic.Add(control, control.Font);

            while (queue.Count > 0)
            {
                Control current = queue.Dequeue();

                foreach (Control childControl in current.Controls)
                {
                    controlList.Add(childControl);
                    originalSizeDic.Add(childControl, childControl.Size);
                    originalLocationDic.Add(childControl, childControl.Location);
                    originalFontDic.Add(childControl, childControl.Font);
                    queue.Enqueue(childControl);
                }
            }
        }

        /// <summary>
        /// Each call starts from the stored originals rather than current sizes, so repeated calls
        /// do not compound truncation; the int casts drop fractions, e.g. width 75 at ratio 1.5
        /// gives 112.
        /// </summary>
        public void ResizeControls(Form form)
        {
            float widthRatio = (float)form.Width / (float)originalFormSize.Width;
            float heightRatio = (float)form.Height / (float)originalFormSize.Height;
            for (int i = 0; i < controlList.Count; i++)
            {
                controlList[i].Size = new Size((int)(originalSizeDic[controlList[i]].Width * widthRatio), (int)(originalSizeDic[controlList[i]].Height * heightRatio));
                controlList[i].Location = new Point((int)(originalLocationDic[controlList[i]].X * widthRatio), (int)(originalLocationDic[controlList[i]].Y * heightRatio));

                if (controlList[i] is Label || controlList[i] is CheckBox || controlList[i] is TextBox || controlList[i] is RadioButton || controlList[i] is Button)
                {
                    float num = 1;
                    // The smaller ratio keeps text within the narrower dimension: ratios 1.5 and
                    // 1.0 leave a 12-point font at 12.
                    if (widthRatio < heightRatio)
                    {
                        num = widthRatio;
                    }
                    else
                    {
                        num = heightRatio;
                    }
                    controlList[i].Font = new Font(originalFontDic[controlList[i]].Name, originalFontDic[controlList[i]].Size * num, originalFontDic[controlList[i]].Style);
                }
            }
        }

        /// <summary>
        /// The LParam of WM_SIZING points to the proposed window rectangle; editing that struct and
        /// writing it back changes the size the drag produces.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)
            {
                RECT rect = (RECT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rect.Right - rect.Left;
                int height = rect.Bottom - rect.Top;
                int dimension = width > height ? width : height;
                float aspectRatio = originalFormSize.Width / originalFormSize.Height;

                newScaleX = (float)width / (float)originalFormSize.Width;
                newScaleY = (float)height / (float)originalFormSize.Height;

                switch (m.WParam.ToInt32())
                {
                    // Side edges keep the new width and derive the height from it: dragging an
                    // 800x600 reference to 1000 wide gives scale 1.25 and a bottom at top plus
                    // 750.
                    case WMSZ_LEFT:
                    case WMSZ_RIGHT:
                        newScale = newScaleX;
                        rect.Bottom = rect.Top + (int)(originalFormSize.Height * newScale);
                        rect.Right = rect.Left + width;
                        break;
                    case WMSZ_TOP:
                    case WMSZ_BOTTOM:
                        newScale = newScaleY;
                        rect.Bottom = rect.Top + height;
                        rect.Right = rect.Left + (int)(originalFormSize.Width * newScale);
                        break;
                    // WParam 8 follows the side-edge rule; any other value leaves the rectangle as
                    // proposed.
                    case 8:
                        newScale = newScaleX;
                        rect.Bottom = rect.Top + (int)(originalFormSize.Height * newScale);
                        rect.Right = rect.Left + width;
                        break;
                }
                // Result 1 reports the message as processed, and base.WndProc is skipped for it.
                System.Runtime.InteropServices.Marshal.StructureToPtr(rect, m.LParam, false);
                m.Result = (IntPtr)1;
            }
            else
                base.WndProc(ref m);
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Field order must stay Left, Top, Right, Bottom, because Marshal copies the native RECT
        /// by position.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
