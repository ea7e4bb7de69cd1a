using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The scale every caliper rests on: the pane is laid out as MainActivity2.ResetUsImage
    /// does it (Zoom fits the probe image into the pane, SetInitialUsImageFullInfo writes the fit scale
    /// into Matrix), then UsImageView.GetPxPerCm turns the probe's geometry into screen px per cm.
    /// </summary>
    public class UsImageViewTests
    {
        const int PaneW = 1000, PaneH = 700;

        /// <summary>A call into the program's (internal) LibManager, the probe library's wrapper.</summary>
        static T Lib<T>(string name, params object[] args) =>
            (T)typeof(UsImageView).Assembly.GetType("Ultrasound.LibManager")
                .GetMethod(name, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);

        /// <summary>Opens the settings (as the home form does) and connects the stand-in's probe.</summary>
        static void ConnectProbe(string ssid)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            SharedPreferences.prefs = new SharedPreferences();
            string dir = Path.Combine(Path.GetTempPath(), "ultrasound-usimageview-tests");
            Directory.CreateDirectory(dir);
            Lib<object>("Initialize", dir, dir, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            Assert.Equal(1, Lib<int>("Connect", "", "", "", 0, (byte)0, false, 0, 0, 0, ssid, 0, false));
        }

        /// <summary>Lays out view 0 as MainActivity2.ResetUsImage does; returns its px per cm.</summary>
        static double PxPerCm(out Zoom zoom, out UsImageView view)
        {
            view = new UsImageView(0) { Size = new Size(PaneW, PaneH) };
            zoom = new Zoom(0);
            zoom.InitZoomSetting(view.Width, view.Height, Lib<int>("libGetImageWidthPx"), Lib<int>("libGetImageHeightPx"));
            view.GetUsImage().Size = new Size(zoom.nInitial_scaled_src_img_width, zoom.nInitial_scaled_src_img_height);
            view.GetUsImage().Left = zoom.nInitial_scaled_src_img_x;
            view.GetUsImage().Top = zoom.nInitial_scaled_src_img_y;
            view.DrawRuler(new UIFeature(Lib<int>("libGetProbeRealId")));
            view.SetInitialUsImageFullInfo(0, view.Width, view.Height, view.GetUsImage().Width, view.GetUsImage().Height, zoom, false, false);
            return (double)typeof(UsImageView).GetMethod("GetPxPerCm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
        }

        static double CmPerPx(UsImageView view) =>
            (double)typeof(UsImageView).GetMethod("GetCmPerPx", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null });

        [Theory]
        [InlineData("PROBE-L74-0001", false)]
        [InlineData("PROBE-C52-0001", true)]
        public void PxPerCm_IsTheProbesNativeScaleTimesTheFitScale(string ssid, bool convex)
        {
            ConnectProbe(ssid);
            int w = Lib<int>("libGetImageWidthPx"), h = Lib<int>("libGetImageHeightPx");
            Assert.Equal(convex, Lib<float>("libGetRPx") > 0 && Lib<float>("libGetTheta") > 0);

            double pxPerCm = PxPerCm(out Zoom zoom, out UsImageView view);

            // The probe image is fitted whole and centred into the pane.
            float fit = Math.Min((float)PaneW / w, (float)PaneH / h);
            Assert.Equal(fit, zoom.fInitial_Zoom_scale, 4);
            Assert.Equal(fit, Matrix.getValues(Matrix.MSCALE_Y), 4);
            Assert.Equal((PaneW - zoom.nInitial_scaled_src_img_width) / 2, zoom.nInitial_scaled_src_img_x);
            Assert.Equal((PaneH - zoom.nInitial_scaled_src_img_height) / 2, zoom.nInitial_scaled_src_img_y);

            // A convex image is taller than its depth by the arc R(1 - cos θ); the rule takes it off,
            // so one cm of depth spans the probe's own px per cm times the fit (within the probe's
            // rounding of the image height to whole px).
            double expected = Lib<float>("libGetRatioPx") * fit;
            Assert.InRange(pxPerCm, expected * 0.99, expected * 1.01);
            Assert.Equal(1 / pxPerCm, CmPerPx(view), 9);
        }

        [Fact]
        public void MmodeClickOnLinearImage_SendsTheClickedElement()
        {
            // A live click a quarter across the image picks the element a quarter across the array.
            ConnectProbe("PROBE-L74-0001");
            PxPerCm(out _, out UsImageView view);
            Lib<object>("libSwitchToMMode");
            WaitUntil(() => Lib<Listener.EnumMode>("libGetMode") == Listener.EnumMode.MODE_M);
            Lib<object>("libDalvovikSetParam", 0, 84, -1f, 0);

            // The click reaches the scan form's handler last; here there is no form.
            view.eventUsImageViewMouseDownHandler += (s, e) => { };
            PictureBox full = view.mUsImageFull.us_image_full;
            var click = new MouseEventArgs(MouseButtons.Left, 1, view.GetUsImage().Left + view.GetUsImage().Width / 4, view.GetUsImage().Height / 2, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(full, new object[] { click });
            using (var bmp = new Bitmap(PaneW, PaneH))
            using (var g = Graphics.FromImage(bmp))
            {
                view.DrawScanlineMmode(full, new PaintEventArgs(g, new Rectangle(0, 0, PaneW, PaneH)));
            }

            WaitUntil(() => Lib<float>("libDalvovikGetParam", 0, 84) != -1);
            Assert.Equal(Lib<int>("libGetElement") / 4, Lib<float>("libDalvovikGetParam", 0, 84));
        }

        [Fact]
        public void PWGateOnConvexImage_KeepsTheDepthAcrossStarts()
        {
            // Each start of the gate sends back the depth it was placed at, so it neither jumps nor drifts.
            ConnectProbe("PROBE-C52-0001");
            PxPerCm(out _, out UsImageView view);
            Lib<object>("libSetDepthPWmode", 0.3f);
            WaitUntil(() => Math.Abs(Lib<float>("libGetDepthPercentagePWmode") - 0.3f) < 1e-4);

            view.InitUsLine();
            for (int i = 0; i < 2; i++)
            {
                view.StartUsLine(Listener.EnumMode.MODE_PW);
                System.Threading.Thread.Sleep(300);
                Assert.Equal(0.3f, Lib<float>("libGetDepthPercentagePWmode"), 3);
            }
        }

        [Fact]
        public void OBImport_RestoresEachMeasurementUnderItsSavedTag()
        {
            // A saved exam's OB lines and ellipses are imported again, then exported under the tag each was saved with.
            ConnectProbe("PROBE-C52-0001");
            PxPerCm(out _, out UsImageView view);
            view.startImportOBMeasure("Distance_OB_OVINE_BPD", 100, 200, 200, 200, 1f, Color.Yellow, "");
            view.startImportOBMeasure("Distance_OB_OVINE_CRL", 100, 200, 200, 200, 1f, Color.Yellow, "");
            view.startImportOBEllipse("Ellipse_OB_HC", 250, 300, 350, 300, 300, 250, 300, 350, 300, 300, 1f, Color.Yellow, "");

            Assert.Equal(new[] { "Distance_OB_OVINE_BPD", "Distance_OB_OVINE_CRL", "Ellipse_OB_HC" },
                         view.getAllExportJsonMeasureArray().ConvertAll(json => (string)json[Ultrasound.Model.JsonData.TAG]));
        }

        /// <summary>Waits for the library's setter threads (they return before the value is set).</summary>
        static void WaitUntil(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out");
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void Zoom_HalfPaneRelayout_KeepsTheFirstPaneHeight()
        {
            // M and PW mode give the B pane half the first height; a later relayout goes back to
            // nInitial_BG_height, which must stay the height of the first fit, not halve again.
            var zoom = new Zoom(0);
            zoom.InitZoomSetting(PaneW, PaneH, 400, 560);
            zoom.InitZoomSetting(PaneW, zoom.nInitial_BG_height / 2, 400, 560);
            Assert.Equal(350f / 560, zoom.fInitial_Zoom_scale, 4);
            zoom.InitZoomSetting(PaneW, zoom.nInitial_BG_height / 2, 400, 560);
            Assert.Equal(PaneH, zoom.nInitial_BG_height);

            zoom.ResetAll();
            zoom.InitZoomSetting(PaneW, 500, 400, 560);
            Assert.Equal(500, zoom.nInitial_BG_height);
        }
    }
}
