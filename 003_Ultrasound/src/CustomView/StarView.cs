/*
 * Keeps one mark point in image coordinates and, on every draw and hit test, maps it to the screen
 * with the scale and translation entries of the caller's matrix values array (screen = image *
 * scale + translation). Init must run first to reset the point and touch mode, and SetBitmap must
 * follow before anything is drawn. StartMark or StartImportArrow then place the point and record
 * the canvas size that bounds dragging. OnLongPress arms deletion; the next Down on the icon sets
 * the flag the caller reads through GetDoDelete.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ultrasound.Constant;
using Matrix = Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView
{
    /// <summary>
    /// The mark tool: one star icon at a point kept in image coordinates, drawn at a fixed 45 px.
    /// It is dragged by the icon; a long press on it arms deletion and the next touch on it
    /// confirms, as in ArrowView.
    /// </summary>
    public class StarView
    {
        private enum TouchMode
        {
            NONE, DRAG
        }

        private const int ICON_SIZE = 45;
        private TouchMode touchMode;
        private Point point;
        private AddIconOnEnd star;
        private AddIconOnEnd deleteBall;
        private string iconName;
        private bool canDelete;
        private bool doDelete;
        private float mMotionDownX, mMotionDownY, mScrollX, mScrollY;
        private int canvasWidth, canvasHeight;

        public void Init()
        {
            point = new Point();
            touchMode = TouchMode.NONE;
        }

        /// <summary>
        /// resourceName is the embedded image, e.g. "Ultrasound.Resources.measurement_star_green.png";
        /// it is also the name exported for the mark.
        /// </summary>
        public void SetBitmap(string resourceName)
        {
            iconName = resourceName;
            star = new AddIconOnEnd(resourceName, point, 0);
        }

        public string getIconName()
        {
            return iconName;
        }

        /// <summary>
        /// Places the mark one third into the canvas.
        /// </summary>
        public void StartMark(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            // The canvas third is in screen pixels and is converted back to image units; with
            // width 900, translation 100 and scale 2 this gives (300 - 100) / 2 = 100. canvasWidth
            // / 3 is integer division.
            point.X = (int)((canvasWidth / 3 - matrixValues[Matrix.MTRANS_X]) / matrixValues[Matrix.MSCALE_X]);
            point.Y = (int)((canvasHeight / 3 - matrixValues[Matrix.MTRANS_Y]) / matrixValues[Matrix.MSCALE_Y]);
        }

        /// <summary>
        /// The point is in image coordinates and used as given.
        /// </summary>
        public void StartImportArrow(int canvasWidth, int canvasHeight, int px, int py)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
            point.X = px;
            point.Y = py;
        }

        public void OnDraw(PaintEventArgs e, float[] matrixValues)
        {
            if (star == null) return;
            // ICON_SIZE / 2 is integer 22, so the 45 px icon is centred on the point; point 100,
            // scale 2, translation 100 puts its left edge at 300 - 22 = 278.
            float showX = point.X * matrixValues[Matrix.MSCALE_X] + matrixValues[Matrix.MTRANS_X] - ICON_SIZE / 2;
            float showY = point.Y * matrixValues[Matrix.MSCALE_Y] + matrixValues[Matrix.MTRANS_Y] - ICON_SIZE / 2;
            e.Graphics.DrawImage(star.GetBitmap(), showX, showY, ICON_SIZE, ICON_SIZE);
            if (canDelete)
            {
                // While deletion is armed, the delete image is drawn over the star in the same
                // square.
                e.Graphics.DrawImage(deleteBall.GetBitmap(), showX, showY, ICON_SIZE, ICON_SIZE);
            }
        }

        private bool IsOnIcon(MouseEventArgs e, float[] matrixValues)
        {
            double dx = point.X * matrixValues[Matrix.MSCALE_X] + matrixValues[Matrix.MTRANS_X] - e.X;
            double dy = point.Y * matrixValues[Matrix.MSCALE_Y] + matrixValues[Matrix.MTRANS_Y] - e.Y;
            // The hit area is a circle of radius 22 screen pixels around the mark, the same at
            // every zoom.
            return Math.Sqrt(dx * dx + dy * dy) < ICON_SIZE / 2;
        }

        /// <summary>
        /// Returns true while the mark is held.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, AppConstant.MotionEvent motion, float[] matrixValues)
        {
            float mtransX = matrixValues[Matrix.MTRANS_X];
            float mscaleX = matrixValues[Matrix.MSCALE_X];
            float mtransY = matrixValues[Matrix.MTRANS_Y];
            float mscaleY = matrixValues[Matrix.MSCALE_Y];
            switch (motion)
            {
                case AppConstant.MotionEvent.Down:
                    // Every Down clears an armed delete, whether or not it lands on the mark, so
                    // the confirmation check must come before this reset.
                    touchMode = TouchMode.NONE;
                    bool onIcon = IsOnIcon(e, matrixValues);
                    // An armed delete lasts one touch: on the mark it confirms.
                    if (canDelete && onIcon)
                    {
                        deleteBall.SetBitmap("Ultrasound.Resources.delete_icon_2.png");
                        doDelete = true;
                    }
                    canDelete = false;
                    if (onIcon)
                    {
                        touchMode = TouchMode.DRAG;
                        // The Down position and the starting point are kept so each Move measures
                        // from them rather than adding up small steps.
                        mMotionDownX = e.X;
                        mMotionDownY = e.Y;
                        mScrollX = point.X;
                        mScrollY = point.Y;
                    }
                    break;
                case AppConstant.MotionEvent.Move:
                    if (touchMode == TouchMode.DRAG)
                    {
                        // Screen movement is divided by scale to get image movement: a 40 px drag
                        // at scale 2 moves the point 20 image units.
                        float newX = mScrollX + (e.X - mMotionDownX) / mscaleX;
                        float newY = mScrollY + (e.Y - mMotionDownY) / mscaleY;
                        // Clamps the point so its screen position stays within 0 to the canvas
                        // size; with translation 100, scale 2 and width 900, x stays between -50
                        // and 400.
                        point.X = (int)Math.Max(-mtransX / mscaleX, Math.Min(newX, (canvasWidth - mtransX) / mscaleX));
                        point.Y = (int)Math.Max(-mtransY / mscaleY, Math.Min(newY, (canvasHeight - mtransY) / mscaleY));
                    }
                    break;
                case AppConstant.MotionEvent.Up:
                    touchMode = TouchMode.NONE;
                    break;
            }
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Always returns true; only a press on the icon builds the delete image at the current
        /// point and arms deletion.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            if (IsOnIcon(e, matrixValues))
            {
                deleteBall = new AddIconOnEnd("Ultrasound.Resources.delete_icon.png", point, 0);
                canDelete = true;
            }
            return true;
        }

        public bool GetDoDelete()
        {
            return doDelete;
        }

        public Point getMarkPoint()
        {
            return point;
        }

        /// <summary>
        /// Updates only the drag bounds; the point is not moved.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }
    }
}
