using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.CustomView;
using Ultrasound.Sources.CustomView;
using Ultrasound.Tools;
using Xunit;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The measurement views: each tool is started, touched and drawn the way UsImageView
    /// drives it (image points mapped to the screen by the Matrix values, lengths converted with
    /// the cm per screen px that GetCmPerPx gives), and its result read back.
    /// </summary>
    public class MeasureTests
    {
        const int W = 900, H = 600;
        static readonly float[] Identity = MatrixValues(1, 0, 0);

        static float[] MatrixValues(float scale, float transX, float transY)
        {
            var v = new float[9];
            v[Matrix.MSCALE_X] = v[Matrix.MSCALE_Y] = scale;
            v[Matrix.MTRANS_X] = transX;
            v[Matrix.MTRANS_Y] = transY;
            v[Matrix.MPERSP_2] = 1;
            return v;
        }

        static Bitmap Draw(Action<PaintEventArgs> onDraw, int w = W, int h = H)
        {
            var bmp = new Bitmap(w, h);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                onDraw(new PaintEventArgs(g, new Rectangle(0, 0, w, h)));
            }
            return bmp;
        }

        static MouseEventArgs At(float x, float y) => new MouseEventArgs(MouseButtons.Left, 1, (int)x, (int)y, 0);

        static void Touch(Func<MouseEventArgs, AppConstant.MotionEvent, bool> onTouch, PointF from, PointF to)
        {
            onTouch(At(from.X, from.Y), AppConstant.MotionEvent.Down);
            onTouch(At(to.X, to.Y), AppConstant.MotionEvent.Move);
            onTouch(At(to.X, to.Y), AppConstant.MotionEvent.Up);
        }

        /// <summary>The drag offset (10 or 20 dip) the views keep between finger and handle.</summary>
        static int Dip(float dp)
        {
            using (var g = Graphics.FromHwnd(IntPtr.Zero)) return (int)(dp * g.DpiX / 96 + 0.5f);
        }

        [Fact]
        public void Distance_IsTheScreenSpanTimesCmPerPx()
        {
            // Linear probe, depth 4 cm over 512 rows, image fitted at 1.5 screen px per image px:
            // 192 screen px per cm, so a 128-image-px line (192 screen px) reads 1 cm.
            var m = MatrixValues(1.5f, 40, 10);
            double cmPerPx = 4.0 / (512 * 1.5);
            var view = new DistanceView();
            view.Init(AppConstant.DISTANCE, false, true);
            view.StartImportDistance(W, H, 100, 100, 228, 100);
            Draw(e => view.OnDraw(e, m, cmPerPx)).Dispose();
            Assert.Equal("1.000", view.GetReportDistance());

            view.setUnitMM(true);
            Draw(e => view.OnDraw(e, m, cmPerPx)).Dispose();
            Assert.Equal("10.000", view.GetReportDistance());
        }

        [Fact]
        public void Ellipse_AreaAndPerimeterOfTheNewEllipse()
        {
            // A new ellipse has 60 and 40 screen px semi-axes; at 0.1 cm/px: π·6·4 cm² and
            // Ramanujan's π(3(a+b) − √((3a+b)(a+3b))) cm.
            var view = new EllipseRotateView();
            view.Init(Listener.EnumMode.MODE_B, true);
            view.StartEllipse(W, H, Identity);
            Draw(e => view.OnDraw(e, Identity, 0.1)).Dispose();
            Assert.Equal(Math.PI * 6 * 4, view.getArea(), 3);
            Assert.Equal(Math.PI * (30 - Math.Sqrt(22 * 18)), view.getPerimeter(), 3);
            Assert.Equal("75.398", view.GetReportArea());
            Assert.Equal(2, view.getMeasureValueCnt());
        }

        [Fact]
        public void Ellipse_SecondAxisHandleSetsItsLength_EndHandleRotatesAndKeepsItPerpendicular()
        {
            var view = new EllipseRotateView();
            view.Init(Listener.EnumMode.MODE_B, true);
            view.StartEllipse(W, H, Identity);
            Func<MouseEventArgs, AppConstant.MotionEvent, bool> touch = (e, motion) => view.OnTouchEvent(e, motion, Identity);

            // Pull point4 (below the middle) 20 px further out: the second semi-axis becomes 60.
            Point p4 = view.getEllipsePoint4();
            Touch(touch, p4, new PointF(p4.X + 7, p4.Y + 20));
            Draw(e => view.OnDraw(e, Identity, 0.1)).Dispose();
            Assert.Equal(Math.PI * 6 * 6, view.getArea(), 3);

            // Drag point2 up to straight above point1: the first axis turns upright (length 120),
            // and the second axis turns with it, through the new middle, still 60 each side.
            Point p1 = view.getEllipsePoint1(), p2 = view.getEllipsePoint2();
            Touch(touch, p2, new PointF(p1.X, p1.Y - 120));
            Point mid = view.getEllipsePointMid(), p3 = view.getEllipsePoint3();
            p4 = view.getEllipsePoint4();
            Assert.Equal(new Point(p1.X, p1.Y - 60), mid);
            Assert.Equal(p3.Y, mid.Y);
            Assert.Equal(p4.Y, mid.Y);
            Assert.Equal(120, Math.Abs(p4.X - p3.X));
            Assert.Equal(mid.X, (p3.X + p4.X) / 2);
            Draw(e => view.OnDraw(e, Identity, 0.1)).Dispose();
            Assert.Equal(Math.PI * 6 * 6, view.getArea(), 3);
        }

        [Fact]
        public void Trace_AreaIsTheShoelaceAreaTimesCmPerPxSquared()
        {
            var view = new PolygonView();
            view.Init(AppConstant.Polygon, true);
            // An L-shaped outline in image px: 200x100 minus a 100x50 corner = 15000 px², at
            // scale 2 that is 60000 screen px², at 0.05 cm/px 150 cm².
            view.StartImportPolygon(W, H, new System.Collections.Generic.List<float> { 0, 200, 200, 100, 100, 0 },
                new System.Collections.Generic.List<float> { 0, 0, 100, 100, 50, 50 }, 0, 0, 0, 0);
            Draw(e => view.OnDraw(e, MatrixValues(2, 30, 30), 0.05)).Dispose();
            Assert.Equal("150.000", view.GetReportArea());
        }

        [Fact]
        public void AdjustableTrace_ImportReplacesTheOutlineTheViewHeld()
        {
            // AdjPolygonView is internal, so it is driven through reflection. A triangle, then a
            // 100x100 square at 0.1 cm/px: the area is the square's 100 cm².
            var type = typeof(PolygonView).Assembly.GetType("Ultrasound.CustomView.AdjPolygonView");
            object view = Activator.CreateInstance(type, true);
            Func<string, object[], object> call = (name, args) => type.GetMethod(name).Invoke(view, args);
            call("Init", new object[] { AppConstant.AdjPolygon, true });
            call("StartImportPolygon", new object[] { W, H, new List<float> { 0, 300, 300 }, new List<float> { 0, 0, 300 }, 0f, 0f, 0f, 0f });
            call("StartImportPolygon", new object[] { W, H, new List<float> { 100, 200, 200, 100 }, new List<float> { 100, 100, 200, 200 }, 0f, 0f, 0f, 0f });
            Draw(e => call("OnDraw", new object[] { e, Identity, 0.1 })).Dispose();
            Assert.Equal("100.000", call("GetReportArea", new object[0]));
        }

        [Fact]
        public void Angle_IsTheAngleBetweenTheTwoArmsOnScreen()
        {
            var view = new AngleView();
            view.Init(true);
            view.StartImportAngle(W, H, Identity, 300, 300, 400, 300, 300, 200);
            Draw(e => view.OnDraw(e, Identity)).Dispose();
            Assert.Equal(90, view.getReportAngle());

            view.StartImportAngle(W, H, Identity, 300, 300, 400, 300, 200, 200);
            Draw(e => view.OnDraw(e, Identity)).Dispose();
            Assert.Equal(135, view.getReportAngle());
        }

        [Fact]
        public void OBCrownRumpLength_TableAgeAndDueDate()
        {
            // CRL 2.49572 cm lies halfway between the 9.0-week (2.25575) and 9.5-week (2.73569)
            // rows: 9.25 weeks = 9W 2D (days rounded up); EDD = today + 280 − 65 days.
            var view = new OBCRLGSView();
            view.init(AppConstant.OB_CRL);
            view.startImportOBCRLGS(W, H, 100, 200, 200, 200);
            Draw(e => view.OnDraw(e, Identity, 0.0249572)).Dispose();
            Assert.Equal("2.5", view.getDistanceValue());
            Assert.Equal("9W 2D", view.getFetalAge());
            Assert.Equal(DateTime.Now.AddDays(215).ToString("MM/dd/yyyy", new System.Globalization.CultureInfo("en-US")), view.getEDDAge());
        }

        [Fact]
        public void OBCrownRumpLength_PressOnTheOtherEndEndsDeleteMode()
        {
            // A long press on the middle of a level line marks the second end for deletion; a
            // press on the first end closes delete mode, so a later press on the second keeps it.
            var view = new OBCRLGSView();
            view.init(AppConstant.OB_CRL);
            view.startImportOBCRLGS(W, H, 100, 200, 200, 200);
            view.OnLongPress(At(150, 200), Identity);
            view.OnTouchEvent(At(100, 200), AppConstant.MotionEvent.Down, Identity);
            view.OnTouchEvent(At(200, 200), AppConstant.MotionEvent.Down, Identity);
            Assert.False(view.GetDoDelete());
        }

        [Fact]
        public void OBLivestock_ImportedEndAndNewLineMiddleTakeAPress()
        {
            // The handle size is shared by all livestock lines: an import alone must set it.
            typeof(OBLivestockView).GetField("iconSize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
            var imported = new OBLivestockView();
            imported.init(AppConstant.OB_BOVINE_CRL);
            imported.startImportOBLivestock(W, H, 100, 200, 200, 200);
            Assert.True(imported.OnTouchEvent(At(100, 200), AppConstant.MotionEvent.Down, Identity));

            // A new line runs 100 px right from (W/2, H/3); its middle is 50 px along.
            var view = new OBLivestockView();
            view.init(AppConstant.OB_BOVINE_CRL);
            view.startOBLivestock(W, H, Identity);
            Assert.True(view.OnTouchEvent(At(W / 2 + 50, H / 3), AppConstant.MotionEvent.Down, Identity));
        }

        [Theory]
        [InlineData(AppConstant.OB_AC, 20.0, "24W 5D")]  // Hadlock: 8.14 + 0.753·20 + 0.0036·400 = 24.64 weeks
        [InlineData(AppConstant.OB_HC, 20.0, "22W 2D")]  // Hadlock: 8.96 + 0.540·20 + 0.0003·8000 = 22.16 weeks
        [InlineData(AppConstant.OB_AC, 40.0, "---")]     // above the 38.1 cm the AC table accepts
        [InlineData(AppConstant.OB_HC, 6.0, "---")]      // below the 6.8 cm the HC table accepts
        public void OBCircumference_GestationalAgeFromHadlock(int obType, double circumferenceCm, string expectedAge)
        {
            // A circle of radius 50 image px: perimeter 2π·50 px, scaled to the wanted circumference.
            var view = new OBACHCRotateView();
            view.init(obType);
            view.startImportOBACHC(W, H, 250, 300, 350, 300, 300, 250, 300, 350, 300, 300);
            Draw(e => view.OnDraw(e, Identity, circumferenceCm / (2 * Math.PI * 50))).Dispose();
            Assert.Equal(circumferenceCm.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture), view.getPerimeterValue());
            Assert.Equal(expectedAge, view.getFetalAge());
            Assert.Equal(expectedAge == "---", view.getEDDAge() == "---");
        }

        [Fact]
        public void BladderVolume_IsTheProductOfTheLinesTimesTheVolumeCoefficient()
        {
            // Transverse image (R): width 6 cm and depth 5 cm; sagittal image (L): length 8 cm.
            // UsImageView multiplies each side's reported lengths, MainActivity2 gives R·L·0.52
            // (SETTINGS_VOLUME_COEFFICIENT_VALUE's default).
            var width = new VolumeRightView(); width.Init();
            width.StartImportVolumeRight(W, H, 100, 100, 220, 100, true);
            var depth = new VolumeRightView(); depth.Init();
            depth.StartImportVolumeRight(W, H, 100, 100, 100, 200, true);
            var length = new VolumeLeftView(); length.Init();
            length.StartImportVolumeLeft(W, H, 100, 300, 260, 300, true);
            Draw(e => { width.OnDraw(e, Identity, 0.05); depth.OnDraw(e, Identity, 0.05); length.OnDraw(e, Identity, 0.05); }).Dispose();

            double right = Convert.ToDouble(width.GetReportDistance()) * Convert.ToDouble(depth.GetReportDistance());
            double left = Convert.ToDouble(length.GetReportDistance());
            Assert.Equal("124.800", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000}", right * left * 0.52));
        }

        [Fact]
        public void PWResistiveIndex_FromThePeakSystolicAndEndDiastolicClicks()
        {
            // Baseline at y 300 of a 400 px strip showing ±50 cm/s: 4 px per cm/s. PS clicked at
            // y 60 (60 cm/s), ED at y 240 (15 cm/s): RI = (60 − 15) / 60 = 0.75.
            const int w = 800, h = 400;
            var view = new PWMeasureView();
            view.Init();
            view.SetMode(Listener.EnumMode.MODE_PW);
            view.SetBaselineY(300);
            view.SetGlobalSpeed(100);
            view.SetPixelSpeedProportion(h / 100f);
            view.StartPWMeasureRPE(w, h);
            Func<MouseEventArgs, AppConstant.MotionEvent, bool> touch = (e, motion) => view.OnTouchEvent(e, motion, Identity);
            Touch(touch, new PointF(80, 80), new PointF(200, 60));    // cursor starts at (80,80); click = PS
            Touch(touch, new PointF(200, 60), new PointF(400, 240));  // click = ED

            // The result is only drawn: compare the RI corner with "RI: 0.75" drawn the same way.
            using (var shown = Draw(e => view.onDrawMeasureRPE(e, Identity), w, h))
            using (var expected = Draw(e => DrawOutlinedText(e.Graphics, "RI: 0.75", w * 13 / 16, h - (h / 20) / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) - 5), w, h))
            {
                for (int x = w * 13 / 16; x < w; x++)
                    for (int y = h - 60; y < h; y++)
                        Assert.Equal(expected.GetPixel(x, y), shown.GetPixel(x, y));
            }
        }

        static void DrawOutlinedText(Graphics g, string text, float x, float y)
        {
            var font = new Font("Text", 20, FontStyle.Regular, GraphicsUnit.Pixel);
            using (var p = new GraphicsPath())
            {
                p.AddString(text, font.FontFamily, (int)font.Style, font.Size, new PointF(x, y), new StringFormat());
                g.DrawPath(new Pen(Brushes.Black, 4) { LineJoin = LineJoin.Round }, p);
                g.FillPath(new SolidBrush(Color.LimeGreen), p);
            }
        }

        [Fact]
        public void MVentricle_TeichholzEjectionFraction()
        {
            // 512-row strip at 0.1 cm/px: 1 px = 1 mm. LVIDd 50 mm, LVIDs 32 mm:
            // EDV = 7·5³/(2.4+5) = 118.24, ESV = 7·3.2³/(2.4+3.2) = 40.96, EF = 65.36 %.
            const int w = 1000, h = 512;
            var view = new MVentricleMeasure();
            MVentricleMeasure.Entity result = null;
            view.eventMVentricleMeasureViewMessageCallbackHandler += msg => { };
            view.eventMVentricleMeasureViewChangeCallbackHandler += data => result = data;
            view.Init();
            view.setDisplayFullBalls(false);
            view.StartMeasure(w, h, Identity);
            float icon = h / 20 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            int step = (int)icon * 3, offset = Dip(20);
            Func<MouseEventArgs, AppConstant.MotionEvent, bool> touch = (e, motion) => view.OnTouchEvent(e, motion, Identity);
            // The confirm button is drawn right of the marker being placed; pressing it adds the next.
            Action<int, int> confirm = (x, y) =>
            {
                Draw(e => view.OnDraw(e, Identity, 0.1, h), w, h).Dispose();
                Touch(touch, new PointF(x + (int)(icon * 1.7f * 2.5f) + 1, y), new PointF(x + (int)(icon * 1.7f * 2.5f) + 1, y));
            };
            Action<int, int, int> drag = (x, y, toY) => Touch(touch, new PointF(x, y), new PointF(x, toY + offset));

            int d0 = (int)(h * 0.2), d1 = d0 + step, d2 = d1 + step;
            confirm(w / 2, d0);                 // IVSd end
            confirm(w / 2, d1);                 // LVIDd end
            drag(w / 2, d2, d1 + 50);
            confirm(w / 2, d1 + 50);            // LVPWd end
            confirm(w / 2, d1 + 50 + step);     // systole
            confirm(w / 2 + 100, d0);           // LVIDs end
            drag(w / 2 + 100, d0 + step, d0 + 32);
            Draw(e => view.OnDraw(e, Identity, 0.1, h), w, h).Dispose();

            Assert.Equal(50, result.LVIDdLengthMM, 3);
            Assert.Equal(32, result.LVIDsLengthMM, 3);
            Assert.Equal(118.243, result.EDV, 2);
            Assert.Equal(40.96, result.ESV, 2);
            Assert.Equal(65.36, result.EF, 2);
            Assert.Equal(36, result.FS, 3);
        }
    }
}
