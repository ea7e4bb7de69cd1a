/*
 * Shows a screen-sharing panel with a QR code for ScreenShareManager.QrPayload and one button that
 * starts or stops sharing. Open prepares sharing, draws the QR code and shows the panel, while the
 * button click toggles capture through ScreenShareManager and reports the outcome with the
 * Started, Stopped and StartFailed events. InitialLayout sizes and places every control in
 * proportion to the panel and clips the panel and its buttons to rounded shapes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ultrasound.Properties;
using DALVOVIK.ScreenShare;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// ShareScreenView
    /// </summary>
    public partial class ShareScreenView : UserControl
    {
        /// <summary>
        /// Raised after capture has successfully started.
        /// </summary>
        public event Action Started;

        /// <summary>
        /// Raised after capture has been successfully stopped.
        /// </summary>
        public event Action Stopped;

        /// <summary>
        /// Raised when preparing or starting the sharing fails.
        /// </summary>
        public event Action StartFailed;

        /// <summary>
        /// constructor
        /// </summary>
        public ShareScreenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout positioning.
        /// </summary>
        public void InitialLayout(Font font, float dpiScale)
        {
            // Layout is skipped while the owning form is minimized, so its dimensions aren't used
            // to size controls.
            Form parent = this.FindForm();
            if (parent != null && parent.WindowState == FormWindowState.Minimized) return;

            // Spacing is 1% of each dimension: 7 pixels down and 15 across at 1549x724.
            int offset = (int)(this.Height * 0.01);
            int offsetWidth = (int)(this.Width * 0.01);

            this.label_shareScreen_title.Font = new Font(font.FontFamily, (float)(int)(font.Size * 1.3 / dpiScale), FontStyle.Bold);
            this.label_shareScreen_title.Location = new Point((this.Width - this.label_shareScreen_title.Width) / 2, (int)(this.Height * 0.04));

            // The QR box is a square 60% of the height (434 at height 724), placed at 8% of the
            // width just below the title.
            this.pictureBox_shareScreen_qr.Size = new Size((int)(this.Height * 0.6), (int)(this.Height * 0.6));
            this.pictureBox_shareScreen_qr.Location = new Point((int)(this.Width * 0.08), this.label_shareScreen_title.Bottom + offset);

            // The hint's bottom sits on the QR code's vertical centre line, and the button goes
            // below that line.
            int centerY = this.pictureBox_shareScreen_qr.Bottom - (this.pictureBox_shareScreen_qr.Height / 2);
            int hintX = this.pictureBox_shareScreen_qr.Right + offsetWidth * 2;

            this.label_shareScreen_hint.Font = new Font(font.FontFamily, (float)(int)(font.Size * 0.8 / dpiScale), FontStyle.Regular);
            // Caps the AutoSize hint's width to the space right of the QR code so it wraps; the
            // cap is kept at least 1 so a narrow panel never gives a negative width.
            this.label_shareScreen_hint.MaximumSize = new Size(Math.Max(1, this.Width - hintX - offsetWidth * 2), 0);
            this.label_shareScreen_hint.Text = Resources.streaming_scan_hint;
            this.label_shareScreen_hint.Location = new Point(hintX, centerY - this.label_shareScreen_hint.Height);

            // The button is half the hint's width and centred under it: a hint at X 600, 800 wide,
            // gives a 400-wide button at X 1000 - 200 = 800.
            int centerX = this.label_shareScreen_hint.Right - (this.label_shareScreen_hint.Width / 2);
            this.button_shareScreen.Size = new Size((int)(this.label_shareScreen_hint.Width * 0.5), (int)(this.Height * 0.1));
            this.button_shareScreen.Location = new Point(
                centerX - ((this.label_shareScreen_hint.Width - this.button_shareScreen.Width) / 2),
                centerY + this.button_shareScreen.Height + offset);
            drawRoundCorner(this.button_shareScreen, this.button_shareScreen.Height / 10);

            this.button_shareScreen_close.Size = new Size((int)(this.Height * 0.08), (int)(this.Height * 0.08));
            // The close button is a square 8% of the height, offset by one hundredth of the width
            // on both axes, and is brought to the front so it stays above the other controls.
            this.button_shareScreen_close.Location = new Point(this.Width / 100, this.Width / 100);
            this.button_shareScreen_close.BringToFront();
            drawRoundCorner(this.button_shareScreen_close, 14);

            // Reuses centerY as the midpoint between the QR code's bottom and the panel's bottom,
            // where the firewall notice is centred.
            centerY = this.pictureBox_shareScreen_qr.Bottom + ((this.Height - this.pictureBox_shareScreen_qr.Bottom) / 2);
            this.label_firewall.Font = new Font(font.FontFamily, (float)(int)(font.Size * 0.8 / dpiScale), FontStyle.Regular);
            this.label_firewall.MaximumSize = new Size((int)(this.Width * 0.9), 0);
            this.label_firewall.Text = "(" + Resources.screen_sharing_firewall_warning_1 + ")";
            this.label_firewall.Location = new Point((this.Width - this.label_firewall.Width) / 2, centerY - (this.label_firewall.Height / 2));

            drawRoundCorner(this);
        }

        /// <summary>
        /// Builds a path of four quarter arcs joined by straight edges and sets it as the control's
        /// Region, clipping painting and clicks to the rounded shape. The radius is capped at half
        /// the shorter side, so 14 on a 20x20 control becomes 10, and zero-size controls are left
        /// alone.
        /// </summary>
        private void drawRoundCorner(Control control, int cornerRadius = 10)
        {
            if (control.Width <= 0 || control.Height <= 0)
                return;

            cornerRadius = Math.Min(cornerRadius, Math.Min(control.Width, control.Height) / 2);
            if (cornerRadius <= 0)
                return;

            using (System.Drawing.Drawing2D.GraphicsPath roundPath = new System.Drawing.Drawing2D.GraphicsPath())
            {
                roundPath.AddArc(0, 0, 2 * cornerRadius, 2 * cornerRadius, 180, 90);
                roundPath.AddLine(cornerRadius, 0, control.Width - cornerRadius, 0);
                roundPath.AddArc(control.Width - cornerRadius * 2, 0, 2 * cornerRadius, 2 * cornerRadius, 270, 90);
                roundPath.AddLine(control.Width, cornerRadius, control.Width, control.Height - cornerRadius);
                roundPath.AddArc(control.Width - cornerRadius * 2, control.Height - cornerRadius * 2, 2 * cornerRadius, 2 * cornerRadius, 0, 90);
                roundPath.AddLine(control.Width - cornerRadius, control.Height, cornerRadius, control.Height);
                roundPath.AddArc(0, control.Height - cornerRadius * 2, 2 * cornerRadius, 2 * cornerRadius, 90, 90);
                roundPath.CloseFigure();
                // The old Region is disposed before being replaced because InitialLayout can run
                // many times.
                control.Region?.Dispose();
                control.Region = new Region(roundPath);
            }
        }

        /// <summary>
        /// Prepares sharing and shows the view.
        /// </summary>
        public void Open()
        {
            // If preparation fails, StartFailed is raised and the panel is not shown.
            if (!ScreenShareManager.PrepareSharing())
            {
                this.StartFailed?.Invoke();
                return;
            }
            RefreshDisplay();
            this.Visible = true;
            this.BringToFront();
        }

        #region private

        private void RefreshDisplay()
        {
            RenderQr();
            this.button_shareScreen.Text = ScreenShareManager.IsSharing ? Resources.streaming_stop : Resources.streaming_start;
        }

        private void RenderQr()
        {
            // With no payload the current image stays in place; the QR code is encoded at the
            // box's size, or 260 when the box has no size yet.
            if (string.IsNullOrEmpty(ScreenShareManager.QrPayload)) return;
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Width  = this.pictureBox_shareScreen_qr.Width  > 0 ? this.pictureBox_shareScreen_qr.Width  : 260,
                    Height = this.pictureBox_shareScreen_qr.Height > 0 ? this.pictureBox_shareScreen_qr.Height : 260,
                    Margin = 1
                }
            };
            // The new bitmap is assigned before the old one is disposed, so the box never points
            // at a disposed image.
            var old = this.pictureBox_shareScreen_qr.Image;
            this.pictureBox_shareScreen_qr.Image = writer.Write(ScreenShareManager.QrPayload);
            old?.Dispose();
        }

        #endregion

        #region plug events

        private void button_shareScreen_Click(object sender, EventArgs e)
        {
            if (ScreenShareManager.IsSharing)
            {
                ScreenShareManager.StopSharing();
                this.Visible = false;
                this.Stopped?.Invoke();
            }
            else
            {
                // On a failed start, the method returns before RefreshDisplay, so the button keeps
                // its start text.
                if (!ScreenShareManager.BeginCapture())
                {
                    this.StartFailed?.Invoke();
                    return;
                }
                RefreshDisplay();
                this.Started?.Invoke();
            }
        }

        /// <summary>
        /// Closing only hides the panel; any sharing in progress keeps running.
        /// </summary>
        private void button_close_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        #endregion
    }
}
