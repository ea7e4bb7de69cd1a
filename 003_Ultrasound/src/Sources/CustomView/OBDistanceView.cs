/*
 * Provides an on-image caliper that measures the straight-line distance between two draggable
 * endpoints and, for some measurement types, turns that length into a fetal age and due date. init
 * builds the pens, fonts and handles and picks the age formula, then startMeasure or
 * startImportMeasure places the endpoints in image coordinates. On each paint, OnDraw maps those
 * points to the screen with the translate and scale entries of the view matrix, draws the handles
 * and text, and recomputes the distance in cm. OnTouchEvent takes Down, Move and Up in that order
 * to drag one endpoint or translate the whole line, and OnLongPress arms a delete icon.
 * toExportJson writes the current endpoints and results to JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using Ultrasound.Constant;
using Ultrasound.Model;
using Ultrasound.Tools;
using Ultrasound.Utils;
using Ultrasound.Properties;
using Newtonsoft.Json.Linq;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.Sources.CustomView
{
    /// <summary>
    /// One two-point OB distance measurement whose state lives in image coordinates, so the drawing
    /// follows pan and zoom through the matrix values passed to every call.
    /// </summary>
    public class OBDistanceView : MeasurementManagerView
    {
        /// <summary>
        /// Start point in image coordinates, before the view matrix is applied. Point is a struct,
        /// so the handle in plusIcons[0] keeps its own copy, and this field is copied back from the
        /// handle after every move.
        /// </summary>
        private System.Drawing.Point lineStart;

        private System.Drawing.Point lineEnd;

        private System.Drawing.Pen endPoints;

        /// <summary>
        /// init adds exactly two handles: index 0 is the start and index 1 is the end. balID and
        /// deleteBallID are used both as handle ids and as list indexes, so these two values must
        /// stay equal.
        /// </summary>
        private List<PlusIcons> plusIcons = new List<PlusIcons> { };

        private bool canDelete;

        /// <summary>
        /// Set when a Down lands on the endpoint that shows the delete icon. Callers read it
        /// through GetDoDelete, and only the start methods clear it.
        /// </summary>
        private bool doDelete;

        /// <summary>
        /// Vertical gap between the distance text line and the fetal age line beneath it, scaled
        /// with the screen resolution factor.
        /// </summary>
        private float perimeterY;

        /// <summary>
        /// Index of the endpoint being dragged, or -1 when the last Down hit no endpoint. The DRAG
        /// branch of Move checks for -1 before using it.
        /// </summary>
        private int balID;

        /// <summary>
        /// Its colour follows setMeasureColor and is the colour written by toExportJson. It is not
        /// used for drawing here.
        /// </summary>
        private System.Drawing.Pen paint;

        /// <summary>
        /// Draws the connecting line, and only while a handle is held.
        /// </summary>
        private System.Drawing.Pen paintFlow;

        private System.Drawing.Font mTextPaint1;

        private System.Drawing.SolidBrush mTextPaint1Brush;

        private System.Drawing.Font labelPaint;

        private System.Drawing.SolidBrush labelPaintBrush;

        private System.Drawing.Graphics canvas;

        /// <summary>
        /// Screen position of the Down event. Move adds the finger travel since then, divided by
        /// the scale, to mScrollX/mScrollY, which hold the image position of the grabbed point at
        /// Down.
        /// </summary>
        private float mMotionDownX;

        private float mMotionDownY;

        private float mScrollX;

        private float mScrollY;

        /// <summary>
        /// Used here only for its GetWidthOfBall value, which is the hit radius around lineMid for
        /// grabbing the whole line.
        /// </summary>
        private Ultrasound.CustomView.AddIconOnEnd lineMidBall;

        /// <summary>
        /// Midpoint of the line in image coordinates. A Down near it translates the line, and a
        /// long press near it shows the delete icon.
        /// </summary>
        private System.Drawing.Point lineMid;

        private System.Drawing.Point pointDelete;

        /// <summary>
        /// Created by OnLongPress at the same moment canDelete is set, so OnDraw and OnTouchEvent
        /// only use it after that.
        /// </summary>
        private DeleteIcons deleteBall;

        private TouchMode touchMode;

        private Context _context;

        private int spaceWidth = 60;

        public float textDistanceX;

        /// <summary>
        /// 2 for types that also report a fetal age (distance plus age), 1 otherwise. initChart
        /// resets it and getMeasureValueCnt returns it.
        /// </summary>
        private int measureValueCnt = 1;

        private Color color1;

        private double radCircle;

        /// <summary>
        /// Index of the endpoint the delete icon sits above. A Down within hit radius of that
        /// endpoint confirms deletion.
        /// </summary>
        private int deleteBallID;

        private string distanceTextNum;

        private int canvasWidth;

        private int canvasHeight;

        private GraphicsPath mPath;

        /// <summary>
        /// 1 while a Down has grabbed the midpoint or an endpoint, 0 after Up. OnDraw draws the
        /// line only when it is 1.
        /// </summary>
        private int showDash;

        /// <summary>
        /// Offset subtracted from a dragged endpoint's position. init sets 10 dp and SetOffset can
        /// change it.
        /// </summary>
        private int mOffsetY;

        private int mOffsetX;

        private int distanceTextIdx;

        private string OBTypeName = "";

        /// <summary>
        /// Length in cm, recomputed on every OnDraw and exported by toExportJson.
        /// </summary>
        private double distance;

        private string distanceValue;
        /// <summary>
        /// "---" until calculateAge first runs. getAge tests for this exact text.
        /// </summary>
        private string ageValue = "---";
        private string eddValue = "---";

        private double age;

        /// <summary>
        /// Age in weeks = mGAMultiplier × cm + mGABase. initChart sets these only for the GA types;
        /// the defaults are 0 and 1.
        /// </summary>
        private double mGABase;

        private double mGAMultiplier = 1;

        private bool displayGA;
        /// <summary>
        /// Latch that makes OnDraw compute the age once after each touch ends, instead of on every
        /// repaint.
        /// </summary>
        private bool calAge;

        /// <summary>
        /// Static, so every OBDistanceView shares one value, set by whichever view last ran a start
        /// method. It is the handle size in image units, and also the hit radius returned by
        /// PlusIcons.GetWidthOfBall.
        /// </summary>
        private static float iconSize;

        private int OBType;

        /// <summary>
        /// Must run before any start method or OnDraw, because those dereference the pens, fonts,
        /// handles and midpoint icon created here.
        /// </summary>
        public void init(int OBType, string OBTypeName)
        {
            this.OBTypeName = OBTypeName;
            this.OBType = OBType;
            paint = new System.Drawing.Pen(System.Drawing.ColorTranslator.FromHtml("#84fc5d"), 2);
            paint.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            // GDI+ multiplies dash pattern entries by the pen width, so at width 2 this gives 10
            // px dashes with 40 px gaps, while paintFlow gives 10 px dashes with 20 px gaps.
            paint.DashPattern = new float[] { 5.0f, 20.0f };
            paint.DashOffset = 10.0f;
            paint.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paint.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paint.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            paintFlow = new System.Drawing.Pen(System.Drawing.ColorTranslator.FromHtml("#84fc5d"), 2);
            paintFlow.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            paintFlow.DashPattern = new float[] { 5.0f, 10.0f };
            paintFlow.DashOffset = 10.0f;
            paintFlow.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            paintFlow.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            paintFlow.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            perimeterY = 50f * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            mTextPaint1 = new Font("Text", 20f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // The first Font only supplies a family. The size is then scaled by the resolution
            // factor and divided by the DPI factor, so 20 px at factors 1.5 and 1.25 becomes 24.
            mTextPaint1 = new Font(mTextPaint1.FontFamily, 20f * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), mTextPaint1.Style);
            mTextPaint1Brush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            labelPaint = new Font("Text", 20f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelPaint = new Font(labelPaint.FontFamily, 20f * ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING) / ScrScaleFactor.GetScrDPIFactor(), labelPaint.Style);
            labelPaintBrush = new SolidBrush(ColorTranslator.FromHtml("#84fc5d"));
            mPath = new GraphicsPath();
            endPoints = new System.Drawing.Pen(System.Drawing.Color.White);
            lineStart = new System.Drawing.Point();
            lineEnd = new System.Drawing.Point();
            // Each handle receives a copy of lineStart or lineEnd, both still (0,0) here. The
            // start methods set their real positions later.
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineStart));
            plusIcons.Add(new PlusIcons("Ultrasound.Resources.ic_add_raster_green.png", lineEnd));
            lineMid = new System.Drawing.Point();
            lineMidBall = new Ultrasound.CustomView.AddIconOnEnd("Ultrasound.Resources.ic_ecllipse_end.png", lineMid, 0);
            // Default offset of 10 dp, for example 15 px at 144 DPI.
            mOffsetX = DipToPx(10);
            this.mOffsetY = DipToPx(10);
            // Sets the age formula, the GA display flag and the value count for this OBType.
            initChart(OBType);
        }

        /// <summary>
        /// Resets to no GA and one value before the switch, so any type not listed keeps those
        /// settings.
        /// </summary>
        void initChart(int OBType)
        {
            displayGA = false;
            measureValueCnt = 1;
            switch (OBType)
            {
                case AppConstant.OBType_TCD:
                    mGAMultiplier = 5.0;
                    mGABase = 4.9;
                    displayGA = true;
                    measureValueCnt = 2;
                    break;
                case AppConstant.OBType_FL:
                    this.mGAMultiplier = 2.7;
                    this.mGABase = 8.7;
                    this.displayGA = true;
                    this.measureValueCnt = 2;
                    break;
                case AppConstant.OBType_FIB:
                    this.mGAMultiplier = 2.7;
                    this.mGABase = 8.6;
                    this.displayGA = true;
                    this.measureValueCnt = 2;
                    break;
                case AppConstant.OBType_HL:
                    this.mGAMultiplier = 2.5;
                    this.mGABase = 9.0;
                    this.displayGA = true;
                    this.measureValueCnt = 2;
                    break;
                case AppConstant.OBType_RAD:
                    this.mGAMultiplier = 2.6;
                    this.mGABase = 9.0;
                    this.displayGA = true;
                    this.measureValueCnt = 2;
                    break;
                case AppConstant.OBType_ULNA:
                    this.mGAMultiplier = 2.6;
                    this.mGABase = 9.2;
                    this.displayGA = true;
                    this.measureValueCnt = 2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Places a new vertical line at a fixed spot on screen, converted to image coordinates.
        /// For example, a 1000×600 canvas with no pan or zoom gives X = 500 − 200 = 300, start Y =
        /// 200 × 0.65 = 130, end Y = 200 × 1.25 = 250, and midpoint (300, 190).
        /// </summary>
        public void startMeasure(int canvasWidth, int canvasHeight, float[] values)
        {
            float x = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float y = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            // This local spaceWidth of 100 hides the field of the same name inside this method.
            int spaceWidth = 100;

            int centerX = canvasWidth / 2;
            int thirdY = canvasHeight / 3;
            // Inverse of the view mapping (screen − translate) / scale, so the line appears at the
            // same screen spot whatever the current pan and zoom.
            this.lineStart.X = (int)(((float)(centerX - spaceWidth * 2) - x) / scaleX);
            this.lineStart.Y = (int)(((float)thirdY * 0.65 - y) / scaleY);

            this.lineEnd.X = (int)(((float)(centerX - spaceWidth * 2) - x) / scaleX);
            this.lineEnd.Y = (int)(((float)thirdY * 1.25 - y) / scaleY);
            this.lineMid.X = this.lineStart.X;
            this.lineMid.Y = (this.lineStart.Y + this.lineEnd.Y) / 2;
            this.plusIcons[0].SetX(this.lineStart.X);
            this.plusIcons[0].SetY(this.lineStart.Y);
            this.plusIcons[1].SetX(this.lineEnd.X);
            this.plusIcons[1].SetY(this.lineEnd.Y);
            // canvasHeight / 40 is integer division, so 615 and 600 both give 15 before dividing
            // by the resolution factor.
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            this.doDelete = false;
            this.showDash = 0;
            // Forces OnDraw to compute the age on its next paint.
            this.calAge = true;
        }
        /// <summary>
        /// Restores a saved line. The coordinates are already in image space, so no matrix is
        /// applied, and the midpoint is averaged on both axes.
        /// </summary>
        public void startImportMeasure(int canvasWidth, int canvasHeight, int lineStartX, int lineStartY, int lineEndX, int lineEndY)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            this.lineStart.X = lineStartX;
            this.lineStart.Y = lineStartY;
            this.lineEnd.X = lineEndX;
            this.lineEnd.Y = lineEndY;
            this.lineMid.X = (this.lineStart.X + this.lineEnd.X) / 2;
            this.lineMid.Y = (this.lineStart.Y + this.lineEnd.Y) / 2;
            this.plusIcons[0].SetX(this.lineStart.X);
            this.plusIcons[0].SetY(this.lineStart.Y);
            this.plusIcons[1].SetX(this.lineEnd.X);
            this.plusIcons[1].SetY(this.lineEnd.Y);
            iconSize = canvasHeight / 40 / ScrScaleFactor.GetScrResFactor(ScrScaleFactor.EnumResCtrl.TOP_Y_SCALING);
            this.doDelete = false;
            this.showDash = 0;
            this.calAge = true;
        }

        /// <summary>
        /// Runs on every paint. It draws the line while held, both handles, the distance and age
        /// text, the endpoint labels and any delete icon, and refreshes distance and distanceValue
        /// as it goes.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] values, double cmPerPx)
        {
            Graphics canvas = e.Graphics;
            float x = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float y = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            // Image to screen: screen = image × scale + translate.
            float startX = (float)this.lineStart.X * scaleX + x;
            float startY = (float)this.lineStart.Y * scaleY + y;
            float endX = (float)this.lineEnd.X * scaleX + x;
            float endY = (float)this.lineEnd.Y * scaleY + y;
            if (this.showDash == 1)
            {
                this.mPath.Reset();

                this.mPath.StartFigure();
                this.mPath.AddLine(startX, startY, endX, endY);
                this.paintFlow.Color = this.color1;
                canvas.DrawPath(this.paintFlow, this.mPath);
            }
            foreach (PlusIcons current in this.plusIcons)
            {
                float iconX = (float)current.GetX() * scaleX + x;
                float iconY = (float)current.GetY() * scaleY + y;
                // Shifts the icon by half its size so it is centred on the point. Its size grows
                // with the zoom scale.
                iconX -= iconSize * scaleX / 2f;
                iconY -= iconSize * scaleY / 2f;

                canvas.DrawImage(current.GetBitmap(), iconX, iconY, iconSize * scaleX, iconSize * scaleY);
            }
            double dx = (double)(endX - startX);
            double dy = (double)(endY - startY);
            // Measured between screen points and multiplied by cmPerPx, so the result is in cm
            // when cmPerPx refers to screen pixels at the current zoom.
            this.distance = Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0)) * cmPerPx;
            // One decimal place with a dot separator in any culture, so 4.96 becomes "5.0".
            distanceValue = this.distance.ToString("0.0", CultureInfo.InvariantCulture);

            string distanceText = this.distanceValue + "cm";
            canvas.DrawString(this.OBTypeName + " " + distanceText, this.mTextPaint1, this.mTextPaint1Brush, 70f, textDistanceY);
            if (this.displayGA)
            {
                // While an endpoint is being dragged, the age shows "---". During a whole-line
                // MOVE the length does not change, so the cached age stays on screen.
                if (this.touchMode == TouchMode.DRAG)
                {
                    canvas.DrawString(Resources.ob_fetal_age + " ---", this.mTextPaint1, this.mTextPaint1Brush, 70f, this.textDistanceY + this.perimeterY);
                }
                else
                {
                    // Computes the age once and clears the latch. Up and the start methods set it
                    // again.
                    if (this.calAge) {
                        this.calAge = false;
                        this.ageValue = calculateAge(this.distance);
                    }
                    canvas.DrawString(Resources.ob_fetal_age + " " + this.ageValue, this.mTextPaint1, this.mTextPaint1Brush, 70f, this.textDistanceY + this.perimeterY);
                }    
            }

            // Each endpoint gets a name label placed two handle sizes above it.
            canvas.DrawString(this.OBTypeName, this.labelPaint, this.labelPaintBrush, startX, startY - this.plusIcons[0].GetWidthOfBall() * 2);
            canvas.DrawString(this.OBTypeName, this.labelPaint, this.labelPaintBrush, endX, endY - this.plusIcons[1].GetWidthOfBall() * 2);

            if (this.canDelete)
            {
                // The delete icon sits 10 image units above the chosen endpoint and is drawn at a
                // fixed 45×45 px whatever the zoom.
                this.deleteBall.SetX(this.plusIcons[this.deleteBallID].GetX());
                this.deleteBall.SetY(this.plusIcons[this.deleteBallID].GetY() - 10);
                this.pointDelete.X = this.deleteBall.GetX();
                this.pointDelete.Y = this.deleteBall.GetY();
                float deleteX = (float)this.pointDelete.X * scaleX + x;
                float deleteY = (float)this.pointDelete.Y * scaleY + y;
                deleteX -= (float)(this.deleteBall.GetWidthOfBall() / 2);
                deleteY -= (float)(this.deleteBall.GetWidthOfBall() / 2);

                canvas.DrawImage(this.deleteBall.GetBitmap(), deleteX, deleteY, 45f, 45f);
            }
        }
        /// <summary>
        /// Linear estimate in weeks, rounded to whole days. For example, FL at 5.0 cm gives 2.7 × 5
        /// + 8.7 = 22.2 weeks, 22.2 × 7 = 155.4 rounds to 155 days, which is "22W 1D". As side
        /// effects it also stores age and eddValue.
        /// </summary>
        private string calculateAge(double distance)
        {
            this.age = this.mGAMultiplier * distance + this.mGABase;
            int aRoundAge = (int)Math.Round(this.age * 7);
            int weekRoundAge = aRoundAge / 7;
            int dayRoundAge = aRoundAge % 7;
            this.eddValue = calculateEDD(aRoundAge);
            return weekRoundAge.ToString() + "W " + dayRoundAge.ToString() + "D";
        }
        /// <summary>
        /// Adds the days remaining out of 280 to today's local date. For example, 155 days gives
        /// 125 days from now; more than 280 gives a past date.
        /// </summary>
        private string calculateEDD(int GADays)
        {
            int lastDays = 280 - GADays;
            DateTime EDD = DateTime.Now.AddDays(lastDays);
            return EDD.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Handles one touch phase. Returns true while the touch holds the midpoint (MOVE) or an
        /// endpoint (DRAG), and false otherwise.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, Constant.AppConstant.MotionEvent motion, float[] values)
        {
            float x = values[Matrix.MTRANS_X];
            float scaleX = values[Matrix.MSCALE_X];
            float y = values[Matrix.MTRANS_Y];
            float scaleY = values[Matrix.MSCALE_Y];
            int touchX = e.X;
            int touchY = e.Y;
            switch (motion)
            {
                case Constant.AppConstant.MotionEvent.Down:
                    {
                        // Every Down starts with no grab. The checks below can raise it to MOVE
                        // and then to DRAG.
                        this.touchMode = TouchMode.NONE;
                        this.balID = -1;
                        float pointX = (float)this.lineMid.X * scaleX + x;
                        float pointY = (float)this.lineMid.Y * scaleY + y;
                        double dx = (double)(pointX - (float)touchX);
                        double dy = (double)(pointY - (float)touchY);
                        double distance = Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0));
                        // A hit within the midpoint icon's radius of lineMid grabs the whole line.
                        // Its start position is stored in mScrollX/mScrollY.
                        if (distance < (double)this.lineMidBall.GetWidthOfBall())
                        {
                            this.touchMode = TouchMode.MOVE;
                            this.mMotionDownX = (float)touchX;
                            this.mMotionDownY = (float)touchY;
                            this.mScrollX = (float)this.lineMid.X;
                            this.mScrollY = (float)this.lineMid.Y;
                            this.showDash = 1;
                        }
                        foreach (PlusIcons current in this.plusIcons)
                        {
                            pointX = (float)current.GetX() * scaleX + x;
                            pointY = (float)current.GetY() * scaleY + y;
                            dx = (double)(pointX - (float)touchX);
                            dy = (double)(pointY - (float)touchY);
                            double ballDistance = Math.Sqrt(Math.Pow(dx, 2.0) + Math.Pow(dy, 2.0));
                            // While the delete icon is showing, the hit test uses the owning
                            // endpoint handle's position and radius, not where the icon is drawn.
                            // Any Down clears canDelete whether or not it hit.
                            if (this.canDelete && current.GetID() == this.deleteBallID)
                            {
                                if (ballDistance < (double)current.GetWidthOfBall())
                                {
                                    this.deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                                    this.doDelete = true;
                                    this.canDelete = false;
                                }
                                else
                                {
                                    this.canDelete = false;
                                }
                            }
                            // An endpoint wins only if it is within its radius and at least as
                            // close as the midpoint. On a short line where both are in range, the
                            // nearer one is taken and the loop stops at the first endpoint hit.
                            if (ballDistance < (double)current.GetWidthOfBall() && ballDistance <= distance)
                            {
                                this.balID = current.GetID();
                                this.touchMode = TouchMode.DRAG;
                                this.mMotionDownX = (float)touchX;
                                this.mMotionDownY = (float)touchY;
                                this.mScrollX = (float)current.GetX();
                                this.mScrollY = (float)current.GetY();
                                this.showDash = 1;
                                break;
                            }
                        }
                        // Clears the delete offer on every Down, so it disappears at the next
                        // touch.
                        this.canDelete = false;
                        break;
                    }
                case Constant.AppConstant.MotionEvent.Move:
                    {
                        if (this.touchMode == TouchMode.MOVE)
                        {
                            // Where the midpoint would be after the finger's travel, converted to
                            // image units by dividing by the scale.
                            float newX = this.mScrollX + ((float)touchX - this.mMotionDownX) / scaleX;
                            float newY = this.mScrollY + ((float)touchY - this.mMotionDownY) / scaleY;
                            float deltaX = (float)(newX - this.lineMid.X);
                            float deltaY = (float)(newY - this.lineMid.Y);
                            // Shrinks the shared shift so neither endpoint leaves the visible
                            // canvas. Visible image X runs from −x/scaleX to (canvasWidth −
                            // x)/scaleX; for example, x = −200, scale 2 and width 1000 give 100 to
                            // 600.
                            foreach (PlusIcons current in this.plusIcons)
                            {
                                if ((float)current.GetX() + deltaX < -x / scaleX)
                                {
                                    deltaX = -x / scaleX - (float)current.GetX();
                                }
                                else if ((float)current.GetX() + deltaX > ((float)this.canvasWidth - x) / scaleX)
                                {
                                    deltaX = ((float)this.canvasWidth - x) / scaleX - (float)current.GetX();
                                }
                                if ((float)current.GetY() + deltaY < -y / scaleY)
                                {
                                    deltaY = -y / scaleY - (float)current.GetY();
                                }
                                else if ((float)current.GetY() + deltaY > ((float)this.canvasHeight - y) / scaleY)
                                {
                                    deltaY = ((float)this.canvasHeight - y) / scaleY - (float)current.GetY();
                                }
                            }
                            foreach (PlusIcons current in this.plusIcons)
                            {
                                // The (int) cast truncates toward zero, so a shift of 0.9 image
                                // units moves nothing.
                                current.SetX(current.GetX() + (int)deltaX);
                                current.SetY(current.GetY() + (int)deltaY);
                            }
                            // The handles hold their own Point copies, so the line ends and
                            // midpoint are re-read from them here.
                            this.lineStart.X = this.plusIcons[0].GetX();
                            this.lineStart.Y = this.plusIcons[0].GetY();
                            this.lineEnd.X = this.plusIcons[1].GetX();
                            this.lineEnd.Y = this.plusIcons[1].GetY();
                            this.lineMid.X = (this.lineStart.X + this.lineEnd.X) / 2;
                            this.lineMid.Y = (this.lineStart.Y + this.lineEnd.Y) / 2;
                        }
                        else if (this.touchMode == TouchMode.DRAG && this.balID > -1)
                        {
                            // Follows the finger like MOVE, but also subtracts the offset so the
                            // endpoint sits up and to the left of where finger travel alone would
                            // put it.
                            float newX = this.mScrollX + ((float)touchX - this.mMotionDownX) / scaleX - (float)this.mOffsetX;
                            float newY = this.mScrollY + ((float)touchY - this.mMotionDownY) / scaleY - (float)this.mOffsetY;
                            // Keeps the dragged endpoint inside the visible canvas, using the same
                            // bounds as the MOVE clamp.
                            if (newX * scaleX + x < 0f)
                            {
                                newX = -x / scaleX;
                            }
                            else if (newX * scaleX + x > (float)this.canvasWidth)
                            {
                                newX = ((float)this.canvasWidth - x) / scaleX;
                            }
                            if (newY * scaleY + y < 0f)
                            {
                                newY = -y / scaleY;
                            }
                            else if (newY * scaleY + y > (float)this.canvasHeight)
                            {
                                newY = ((float)this.canvasHeight - y) / scaleY;
                            }
                            this.plusIcons[this.balID].SetX((int)newX);
                            this.plusIcons[this.balID].SetY((int)newY);
                            Console.WriteLine("balID " + this.balID);

                            Console.WriteLine("balIDDD " + this.plusIcons[this.balID].GetID());

                            // Handle 0 drives lineStart and any other drives lineEnd. The midpoint
                            // is then recomputed from both.
                            if (this.balID == 0)
                            {
                                this.lineStart.X = this.plusIcons[this.balID].GetX();
                                this.lineStart.Y = this.plusIcons[this.balID].GetY();
                            }
                            else
                            {
                                this.lineEnd.X = this.plusIcons[this.balID].GetX();
                                this.lineEnd.Y = this.plusIcons[this.balID].GetY();
                            }
                            this.lineMid.X = (this.lineStart.X + this.lineEnd.X) / 2;
                            this.lineMid.Y = (this.lineStart.Y + this.lineEnd.Y) / 2;
                        }
                        break;
                    }
                case Constant.AppConstant.MotionEvent.Up:
                    {
                        // Hides the line, ends the grab and asks the next paint to recompute the
                        // age from the final length.
                        this.showDash = 0;
                        this.touchMode = TouchMode.NONE;
                        this.calAge = true;
                        break;
                    }
                default:
                    break;
            }
            return this.touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// A long press within one handle radius (iconSize) of the midpoint shows a delete icon. It
        /// returns true whether or not it hit.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float x = matrixValues[Matrix.MTRANS_X];
            float scaleX = matrixValues[Matrix.MSCALE_X];
            float y = matrixValues[Matrix.MTRANS_Y];
            float scaleY = matrixValues[Matrix.MSCALE_Y];
            float x2 = e.X;
            float y2 = e.Y;
            var mX = lineMid.X * scaleX + x;
            var mY = lineMid.Y * scaleY + y;

            var dX = mX - x2;
            var dY = mY - y2;
            var distance = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            if (distance < plusIcons[0].GetWidthOfBall())
            {
                this.pointDelete = new System.Drawing.Point();
                this.deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", this.pointDelete);
                this.canDelete = true;

                // The icon goes over the upper endpoint, the one with the smaller Y. Equal Y
                // values choose the end handle.
                if (this.lineStart.Y < this.lineEnd.Y)
                {
                    this.deleteBallID = 0;
                }
                else
                {
                    this.deleteBallID = 1;
                }
            }
            return true;
        }

        /// <summary>
        /// color1 takes effect for the dashed line at the next paint, and the distance text brush
        /// changes too. labelPaintBrush is left alone, so the endpoint labels keep their original
        /// colour.
        /// </summary>
        public void setMeasureColor(Color color1)
        {
            this.color1 = color1;
            this.paint.Color = color1;
            this.mTextPaint1Brush.Color = color1;
            setPlusIconsRes(color1);
        }

        void setPlusIconsRes(Color color)
        {
            // Color's == compares more than the ARGB value, so yellow and magenta are also matched
            // by ToArgb. Colours that match no branch get the plain handle image.
            if (color == Color.Yellow || color.ToArgb() == Color.Yellow.ToArgb())
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_yellow.png");
                }
            }
            else if (color == Color.Green || color == Color.LimeGreen || color == ColorTranslator.FromHtml("#84fc5d"))
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_green.png");
                }
            }
            else if (color == Color.Magenta || color.ToArgb() == Color.Magenta.ToArgb())
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster_magenta.png");
                }
            }
            else
            {
                for (int i = 0; i < plusIcons.Count; i++)
                {
                    plusIcons[i].SetBitmap("Ultrasound.Resources.ic_add_raster.png");
                }
            }
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        /// <summary>
        /// Rounds to the nearest pixel. For example, at 144 DPI the scale is 1.5, so 10 dp → 15.5 →
        /// 15 px.
        /// </summary>
        private int DipToPx(float dpValue)
        {
            float scale = GetScreenDensity();
            return (int)(dpValue * scale + 0.5f);
        }

        /// <summary>
        /// Reads the desktop's horizontal DPI against the 96 DPI baseline.
        /// </summary>
        private float GetScreenDensity()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96f;
            }
        }

        /// <summary>
        /// Takes values in dp and stores them in pixels through DipToPx.
        /// </summary>
        public void SetOffset(int offsetX, int offsetY)
        {
            mOffsetX = DipToPx(offsetX);
            mOffsetY = DipToPx(offsetY);
        }

        public override int getMeasureValueCnt()
        {
            return measureValueCnt;
        }

        /// <summary>
        /// Maps OBType to the export name, leaving it empty for types not listed. Types that show
        /// GA also export the fetal age text alongside the endpoints, the distance and paint's
        /// colour.
        /// </summary>
        public override JObject toExportJson()
        {
            string jsonTypeName = "";
            switch (this.OBType)
            {
                case AppConstant.OBType_TCD:
                    jsonTypeName = "Distance_OB_TCD";
                    break;
                case AppConstant.OBType_IOD:
                    jsonTypeName = "Distance_OB_IOD";
                    break;
                case AppConstant.OBType_OOD:
                    jsonTypeName = "Distance_OB_OOD";
                    break;
                case AppConstant.OBType_CM:
                    jsonTypeName = "Distance_OB_CM";
                    break;
                case AppConstant.OBType_FL:
                    jsonTypeName = "Distance_OB_TL";
                    break;
                case AppConstant.OBType_FIB:
                    jsonTypeName = "Distance_OB_FIB";
                    break;
                case AppConstant.OBType_HL:
                    jsonTypeName = "Distance_OB_HL";
                    break;
                case AppConstant.OBType_RAD:
                    jsonTypeName = "Distance_OB_RAD";
                    break;
                case AppConstant.OBType_ULNA:
                    jsonTypeName = "Distance_OB_UL";
                    break;
                case AppConstant.OBType_LVD:
                    jsonTypeName = "Distance_OB_LVD";
                    break;
                case AppConstant.OBType_NF:
                    jsonTypeName = "Distance_OB_NF";
                    break;
                case AppConstant.OBType_SDP:
                    jsonTypeName = "Distance_OB_AF_SDP";
                    break;
                case AppConstant.OBType_CxL:
                    jsonTypeName = "Distance_OB_CxL";
                    break;
                case AppConstant.OBType_NT:
                    jsonTypeName = "Distance_OB_NT";
                    break;
                case AppConstant.OBType_IT:
                    jsonTypeName = "Distance_OB_IT";
                    break;
            }
            if (displayGA)
            {
                return JsonData.getDistanceWithOBGA(jsonTypeName, this.lineStart.X, this.lineStart.Y, this.lineEnd.X, this.lineEnd.Y, (float)distance, paint.Color, "cm", getFetalAge());
            }
            else
            {
                return JsonData.getDistance(jsonTypeName, this.lineStart.X, this.lineStart.Y, this.lineEnd.X, this.lineEnd.Y, (float)distance, paint.Color);
            }
        }

        /// <summary>
        /// Returns the text formatted by the most recent OnDraw.
        /// </summary>
        public string getDistanceValue()
        {
            return distanceValue.ToString(CultureInfo.InvariantCulture);
        }

        public string getFetalAge()
        {
            return ageValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the raw age in weeks with a leading space, or "---" if no age has been computed
        /// yet.
        /// </summary>
        public string getAge()
        {
            if (ageValue == "---")
            {
                return "---";
            }
            return " " + age.ToString(CultureInfo.InvariantCulture);
        }

        public string getEDDAge()
        {
            return eddValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Updates the bounds that Move uses for clamping, without moving any point.
        /// </summary>
        public void setCanvasWandH(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// A draggable endpoint handle holding its bitmap, image position and id. The static count
        /// wraps after 1, so handles created in pairs get ids 0 and 1.
        /// </summary>
        private class PlusIcons
        {
            public static int count;

            public Bitmap bitmap;

            public System.Drawing.Point point;

            public int id;

            public PlusIcons(string resourceName,System.Drawing.Point point)
            {
                // For example, a third handle finds count at 2, resets it to 0, and receives id 0.
                if(count>1)
                {
                    count = 0;
                }
                this.id = PlusIcons.count++;
                Assembly assembly = Assembly.GetExecutingAssembly();
                string[] resourceNames = assembly.GetManifestResourceNames();
                foreach (string name in resourceNames)
                {
                    Console.WriteLine("assembly.GetManifestResourceNames():" + name);
                }
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
                // Point is a struct, so this is a separate copy. Later changes to the caller's
                // Point do not move the handle.
                this.point = point;
                Console.WriteLine("PlusIcons this.point x" + this.point.X.ToString() + ",this.point y" + this.point.Y.ToString());
                Console.WriteLine("PlusIcons point x" + point.X.ToString() + ",point y" + point.Y.ToString());
            }

            /// <summary>
            /// Returns the shared iconSize in image units rather than the bitmap's width.
            /// </summary>
            public float GetWidthOfBall()
            {
                return OBDistanceView.iconSize;
            }

            public int GetHeightOfBall()
            {
                return this.bitmap.Height;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            public void SetBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
            }

            public int GetX()
            {
                return this.point.X;
            }

            public void SetX(int x)
            {
                this.point.X = x;
            }

            public int GetY()
            {
                return this.point.Y;
            }

            public void SetY(int y)
            {
                this.point.Y = y;
            }

            public int GetID()
            {
                return this.id;
            }
        }

        /// <summary>
        /// Icon shown above an endpoint to offer deletion. Unlike PlusIcons, its GetWidthOfBall is
        /// the bitmap's pixel width.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;

            public System.Drawing.Point point;

            public DeleteIcons(string resourceName, System.Drawing.Point point)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return this.bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return this.bitmap;
            }

            /// <summary>
            /// Swaps in another embedded image at the same position. OnTouchEvent uses it when the
            /// deletion is confirmed.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    this.bitmap = new Bitmap(stream);
                }
            }

            public int GetX()
            {
                return this.point.X;
            }

            public void SetX(int x)
            {
                this.point.X = x;
            }

            public int GetY()
            {
                return this.point.Y;
            }

            public void SetY(int y)
            {
                this.point.Y = y;
            }
        }

        /// <summary>
        /// NONE means no grab, MOVE means translating the whole line from its midpoint, and DRAG
        /// means moving the single endpoint at balID.
        /// </summary>
        private enum TouchMode
        {
            NONE,
            MOVE,
            DRAG
        }
    }
}
