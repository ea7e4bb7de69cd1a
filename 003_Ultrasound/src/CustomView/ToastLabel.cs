/*
 * Shows a message in a rounded label that fades out and then hides itself. ShowToast resets the
 * fade, sizes the label to the text and starts a 100 ms timer. Each tick recolors the label from
 * the shared alpha value and lowers it, until a tick finds alpha below 200 and hides the label.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// 显示快速提示消息用的Label
    /// </summary>
    public class ToastLabel : Label
    {
        /// <summary>
        /// 圆角半径
        /// </summary>
        public int CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                cornerRadius = value;
                // Invalidate forces OnPaint, which rebuilds the clipping Region with the new
                // radius.
                this.Invalidate();
            }
        }

        int cornerRadius = 15;

        // 透明度
        private int alpha = 255;

        private Timer timer = new Timer();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ToastLabel()
        {
            timer.Interval = 100;
            timer.Tick += timer_toast_Tick;
        }


        /// <summary>
        /// 设置要显示的消息，及重绘相关内容
        /// </summary>
        /// <param name="message">要显示的消息</param>
        public void ShowToast(string message)
        {
            // Resetting alpha makes a call during a running fade restart it from full brightness.
            alpha = 255;
            this.Text = message;
            // Height comes from the text wrapped at the current width, so long messages make the
            // label taller.
            this.Height = this.GetPreferredSize(new Size(this.Width, 0)).Height;
            this.ForeColor = Color.White;
            this.Visible = true;
            timer.Start();
        }


        /// <summary>
        /// 绘制窗口
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsPath FormPath = new GraphicsPath();
            FormPath.AddArc(0, 0, this.cornerRadius * 2, this.cornerRadius * 2, 180, 90);
            // Each arc sits in a 2*radius square at one corner; with radius 15 and width 200, this
            // one spans x 170 to 200.
            FormPath.AddArc(this.Width - this.cornerRadius * 2, 0, this.cornerRadius * 2, this.cornerRadius * 2, 270, 90);
            FormPath.AddArc(this.Width - this.cornerRadius * 2, this.Height - this.cornerRadius * 2, this.cornerRadius * 2, this.cornerRadius * 2, 0, 90);
            FormPath.AddArc(0, this.Height - this.cornerRadius * 2, this.cornerRadius * 2, this.cornerRadius * 2, 90, 90);
            FormPath.CloseFigure();
            this.Region = new Region(FormPath);
            base.OnPaint(e);
        }


        /// <summary>
        /// 为每次刷新进行颜色的重计算
        /// </summary>
        private void timer_toast_Tick(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(alpha, Color.FromArgb(90, 90, 90));
            this.ForeColor = Color.FromArgb(alpha, alpha, alpha);
            this.BringToFront();

            // Alpha goes from 255 down to 215 in steps of 5, then to 200 and 185 in steps of 15.
            // The tick that sees 185 hides the label, about 11 ticks or 1.1 s in all.
            if (alpha >= 200)
            {
                if (alpha >= 220)
                {
                    alpha -= 5;
                }
                else
                {
                    alpha -= 15;
                }

                if (alpha < 0)
                {
                    alpha = 0;
                }
            }
            else
            {
                this.Visible = false;
                timer.Stop();
            }
        }
    }
}
