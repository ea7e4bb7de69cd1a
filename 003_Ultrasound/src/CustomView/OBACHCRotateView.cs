using System;
using System.Drawing;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Properties;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// OB abdominal (AC, 20) or head (HC, 21) circumference: the ellipse of EllipseRotateView, its
    /// perimeter in cm and the gestational age from Hadlock's regressions (Hadlock et al.,
    /// Radiology 1984;152:497-501):
    ///   AC: GA(weeks) = 8.14 + 0.753·AC + 0.0036·AC²
    ///   HC: GA(weeks) = 8.96 + 0.540·HC + 0.0003·HC³
    /// Outside the ranges the mid/late table accepts (AC 4.6-38.1 cm, HC 6.8-36 cm) the age is
    /// "---". Age and due date are given as OBFLBPDView gives them.
    /// </summary>
    public class OBACHCRotateView : EllipseRotateView
    {
        private int OBType;
        private string OBTypeName = "";
        private string perimeterValue = "---";
        private string ageValue = "---";
        private string eddValue = "---";
        private double age;

        public void init(int OBType)
        {
            this.OBType = OBType;
            OBTypeName = OBType == AppConstant.OB_AC ? Resources.ob_ac : Resources.ob_hc;
            InitDrawing(20, ColorTranslator.FromHtml("#84fc5d"), "Ultrasound.Resources.ic_add_raster_green.png");
        }

        public void startOBACHC(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            StartEllipse(canvasWidth, canvasHeight, matrixValues);
        }

        public void startImportOBACHC(int canvasWidth, int canvasHeight, int p1x, int p1y, int p2x, int p2y,
                int p3x, int p3y, int p4x, int p4y, int midX, int midY)
        {
            StartImportEllipse(canvasWidth, canvasHeight, p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, midX, midY);
        }

        public void setOBACColor(Color color)
        {
            SetEllipseColor(color);
        }

        /// <summary>
        /// While a handle is dragged the age shows "---"; it is worked out again once released.
        /// </summary>
        protected override void DrawValues(Graphics canvas, float y)
        {
            perimeterValue = perimeter.ToString("0.0", CultureInfo.InvariantCulture);
            canvas.DrawString(OBTypeName + " " + perimeterValue + "cm", textDraw, textDrawBrush, 70, textDistanceY);
            if (touchMode == TouchMode.DRAG)
            {
                canvas.DrawString(Resources.ob_fetal_age + " ---", textDraw, textDrawBrush, 70, textDistanceY + perimeterY);
            }
            else
            {
                ageValue = calculateAge(perimeter);
                canvas.DrawString(Resources.ob_fetal_age + " " + ageValue, textDraw, textDrawBrush, 70, textDistanceY + perimeterY);
            }
        }

        private string calculateAge(double perimeter)
        {
            bool isAC = OBType == AppConstant.OB_AC;
            if (isAC ? (perimeter < 4.6 || perimeter > 38.1) : (perimeter < 6.8 || perimeter > 36))
            {
                eddValue = "---";
                return "---";
            }
            age = isAC ? 8.14 + 0.753 * perimeter + 0.0036 * Math.Pow(perimeter, 2)
                       : 8.96 + 0.540 * perimeter + 0.0003 * Math.Pow(perimeter, 3);
            // Whole weeks and days, days rounded up and carried into the next week at 7.
            int w = (int)Math.Floor(age);
            int d = (int)Math.Ceiling((age - Math.Floor(age)) * 7);
            if (d == 7)
            {
                w++;
                d = 0;
            }
            // Due date = today + (280 - GA days).
            eddValue = DateTime.Now.AddDays(280 - (w * 7 + d)).ToString("MM/dd/yyyy", new CultureInfo("en-US"));
            return w.ToString() + "W " + d.ToString() + "D";
        }

        public string getPerimeterValue()
        {
            return perimeterValue;
        }

        public string getFetalAge()
        {
            return ageValue;
        }

        public string getAge()
        {
            if (ageValue == "---") return "---";
            return " " + age.ToString(CultureInfo.InvariantCulture);
        }

        public string getEDDAge()
        {
            return eddValue;
        }

        public override JObject toExportJson()
        {
            return JsonData.getEllipseWithOBGA(OBType == AppConstant.OB_AC ? "Ellipse_OB_AC" : "Ellipse_OB_HC",
                    point1.X, point1.Y, point2.X, point2.Y, point3.X, point3.Y, point4.X, point4.Y, pointMid.X, pointMid.Y,
                    paint.Color, perimeter, "cm", getFetalAge());
        }
    }
}
