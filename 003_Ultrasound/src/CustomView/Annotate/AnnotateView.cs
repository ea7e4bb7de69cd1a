/*
 * Keeps one draggable text annotation on a zoomable, scrollable canvas. Its position is stored in
 * image coordinates (pointMid) and mapped to screen coordinates through the translation and scale
 * read from matrixValues on every call. StartAnnotate or StartImportAnnotate places it. OnDraw
 * then paints the text centered on that point and caches the text's screen rectangle, which
 * OnTouchEvent and OnLongPress hit-test against, so a paint must happen before touches are
 * handled. A long press on the text arms deletion; the next press near the center sets the flag
 * read by GetDoDelete. Click and drag state lives in a static list shared by every instance and
 * indexed by a caller-supplied index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using static Ultrasound.Constant.AppConstant;
using static Ultrasound.Utils.Matrix;

namespace Ultrasound.CustomView.Annotate
{
    public class AnnotateView
    {
        /// <summary>
        /// Set by a long press on the text, and cleared by the next Down whether or not that press
        /// confirms the delete.
        /// </summary>
        private bool canDelete;
        /// <summary>
        /// Latched true once a delete is confirmed; nothing here resets it.
        /// </summary>
        private bool doDelete;
        /// <summary>
        /// Screen position of the Down that started a move; Move measures the drag distance from
        /// here.
        /// </summary>
        private float mMotionDownX, mMotionDownY;
        /// <summary>
        /// Image-space pointMid saved at that Down, so each Move computes from the start rather
        /// than accumulating rounding.
        /// </summary>
        private float mScrollX, mScrollY;
        public string mAnnotateText = "";
        /// <summary>
        /// Annotation anchor in image coordinates; screen = anchor * scale + translation.
        /// </summary>
        private Point pointMid;
        private Point pointDelete;
        private DeleteIcons deleteBall;
        private TouchMode touchMode;
        private System.Runtime.Remoting.Contexts.Context _context;
        private double radCircle;

        private Bitmap bitmap;
        private int resId;
        private string iconName;
        private int canvasWidth;
        private int canvasHeight;

        private enum TouchMode
        {
            NONE,
            MOVE,
            DRAG
        }

        /// <summary>
        /// One entry per instance, appended in Init and addressed by the index passed to
        /// OnTouchEvent; RemoveAt shifts later entries down, so callers must renumber their indices
        /// to match.
        /// </summary>
        public static List<int> nIsDragNowList = new List<int>();
        /// <summary>
        /// Index of the annotation last clicked without dragging; SetAnnotateText(int, string)
        /// edits only that one.
        /// </summary>
        public static int mAnnotateSelectedIndex = 0;
        private int nIsDragNow = 0;   // default (0), Click (1), Drag (2)
        private float Ann_fontsize;
        private int Ann_fontsize_idx;
        /// <summary>
        /// Screen-pixel offset added to the default anchor in StartAnnotate.
        /// </summary>
        private int Ann_Xpos;
        private int Ann_Ypos;
        private int Ann_width;
        private int Ann_height;

        /// <summary>
        /// Screen-space center and size of the text from the latest OnDraw; Move clamps with them
        /// and a click reports the center.
        /// </summary>
        public int mAnnotate_center_PT_x;
        public int mAnnotate_center_PT_y;
        public int mAnnotate_Width;
        public int mAnnotate_Height;

        int PT_x, PT_y;
        SizeF textSize;
        Rectangle textRect;

        /// <summary>
        /// Must run once per instance before OnTouchEvent, because it creates this instance's slot
        /// in nIsDragNowList.
        /// </summary>
        public void Init()
        {
            pointMid = new Point();
            nIsDragNowList.Add(nIsDragNow);
            Console.WriteLine("nIsDragNowList count = {0}", nIsDragNowList.Count);
        }

        /// <summary>
        /// OnDraw replaces this bitmap with its own resource on every paint, so the image loaded
        /// here lasts only until the next paint.
        /// </summary>
        public void SetBitmap(string iconName)
        {
            this.iconName = iconName;

            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream stream = thisExe.GetManifestResourceStream(iconName))
            {
                bitmap = new Bitmap(stream);
            }
        }

        /// <summary>
        /// Converts a screen anchor (horizontal center, one third down, plus Ann_Xpos/Ann_Ypos)
        /// back to image space; e.g. width 800, offset 0, translation 100, scale 2 gives X = (400 -
        /// 100) / 2 = 150.
        /// </summary>
        public void StartAnnotate(int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float scrollX = matrixValues[MTRANS_X];
            float scaleX = matrixValues[MSCALE_X];
            float scrollY = matrixValues[MTRANS_Y];
            float scaleY = matrixValues[MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int nMiddleX, nMiddleY;
            nMiddleX = canvasWidth / 2;
            nMiddleY = (canvasHeight / 3);
            pointMid.X = (int)((nMiddleX + Ann_Xpos - scrollX) / scaleX);
            pointMid.Y = (int)((nMiddleY + Ann_Ypos - scrollY) / scaleY);
        }

        /// <summary>
        /// Takes the anchor directly in image coordinates, as returned by GetAnnotatePoint, with no
        /// screen conversion.
        /// </summary>
        public void StartImportAnnotate(int pointX, int pointY, int canvasWidth, int canvasHeight, float[] matrixValues)
        {
            float scrollX = matrixValues[MTRANS_X];
            float scaleX = matrixValues[MSCALE_X];
            float scrollY = matrixValues[MTRANS_Y];
            float scaleY = matrixValues[MSCALE_Y];

            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;

            int nMiddleX, nMiddleY;
            nMiddleX = canvasWidth / 2;
            nMiddleY = canvasHeight / 3;
            pointMid.X = pointX;
            pointMid.Y = pointY;
        }

        /// <summary>
        /// Reloads and rescales the star bitmap, draws the text, then refreshes textRect and the
        /// public center and size fields that the touch handlers depend on.
        /// </summary>
        public void OnDraw(PaintEventArgs e, float[] matrixValues)
        {
            Graphics canvas;
            canvas = e.Graphics;

            float scrollX = matrixValues[MTRANS_X];
            float scaleX = matrixValues[MSCALE_X];
            float scrollY = matrixValues[MTRANS_Y];
            float scaleY = matrixValues[MSCALE_Y];

            int width, height;

            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            using (Stream stream = thisExe.GetManifestResourceStream("Ultrasound.Resources.measurement_star_green.png"))
            {
                bitmap?.Dispose();
                bitmap = new Bitmap(stream);
            }

            // One fifth of the image size, scaled with the zoom; the Down hit test for deletion
            // reads this resized width.
            width = (int)((bitmap.Width / 5) * scaleX);
            height = (int)((bitmap.Height / 5) * scaleY);
            Ann_width = width;
            Ann_height = height;

            Bitmap loaded = bitmap;
            bitmap = new Bitmap(loaded, width, height);
            loaded.Dispose();

            var font = new System.Drawing.Font("Text", (int)(20), FontStyle.Regular, GraphicsUnit.Pixel);
            // Ann_fontsize must be positive before the first paint, since Font rejects a size of
            // zero or less.
            font = new System.Drawing.Font(font.FontFamily, Ann_fontsize, font.Style, GraphicsUnit.Pixel);
            Brush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            textSize = canvas.MeasureString(mAnnotateText, font);
            // Centers the text on the anchor: anchor X 150, scale 2, translation 100 gives screen
            // 400, and text 60 wide starts at 370.
            PT_x = (int)(pointMid.X * scaleX + scrollX - textSize.Width / 2);
            PT_y = (int)(pointMid.Y * scaleY + scrollY - textSize.Height / 2);


            textRect = new Rectangle(PT_x, PT_y, (int)textSize.Width, (int)textSize.Height);

            canvas.DrawString(mAnnotateText, font, drawBrush, PT_x, PT_y);

            mAnnotate_center_PT_x = PT_x + (textRect.Width / 2);
            mAnnotate_center_PT_y = PT_y + (textRect.Height / 2);
            mAnnotate_Width = (int)textSize.Width;
            mAnnotate_Height = (int)textSize.Height;


            #region Delete star
            // The delete icon is drawn only while armed by a long press.
            if (canDelete)
            {
                deleteBall.SetX(pointMid.X);
                deleteBall.SetY(pointMid.Y);
                pointDelete.X = deleteBall.GetX();
                pointDelete.Y = deleteBall.GetY();
                float x = (pointDelete.X * scaleX + scrollX);
                float y = (pointDelete.Y * scaleY + scrollY);
                // Offset uses the icon's natural width, while the image is drawn at a fixed 45 by
                // 45.
                x -= deleteBall.GetWidthOfBall() / 2;
                y -= deleteBall.GetWidthOfBall() / 2;

                canvas.DrawImage(deleteBall.GetBitmap(), x, y, 45 , 45 );
            }
            #endregion
        }

        /// <summary>
        /// Returns true while a move is in progress; pt_x and pt_y are zeroed and set only when a
        /// click ends without a drag.
        /// </summary>
        public bool OnTouchEvent(MouseEventArgs e, MotionEvent motion, float[] matrixValues, int index, ref int pt_x, ref int pt_y, bool isRightClick)
        {
            float scrollX = matrixValues[MTRANS_X];
            float scaleX = matrixValues[MSCALE_X];
            float scrollY = matrixValues[MTRANS_Y];
            float scaleY = matrixValues[MSCALE_Y];

            float x = e.X;
            float y = e.Y;

            pt_x = 0;
            pt_y = 0;

            switch (motion)
            {
                case MotionEvent.Down:
                    touchMode = TouchMode.NONE;

                    // Anchor in screen coordinates, for the distance test against the press.
                    float middleX = pointMid.X * scaleX + scrollX;
                    float middleY = pointMid.Y * scaleY + scrollY;

                    double xx = (middleX - x);
                    double yy = (middleY - y);
                    double tRaid = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy, 2));

                    if (canDelete)
                    {
                        // A press within 1.2 times the star bitmap's current width of the center
                        // confirms the delete; any other press disarms it.
                        if (tRaid < bitmap.Width * 1.2)
                        {
                            deleteBall.SetDeleteBitmap("Ultrasound.Resources.delete_icon_2.png");
                            doDelete = true;
                            canDelete = false;
                        }
                        else
                        {
                            canDelete = false;
                        }
                    }
                    // A press on the text starts a move even for a right click, but only a left
                    // click is recorded as a click.
                    if (textRect.Contains((int)x, (int)y))
                    {
                        touchMode = TouchMode.MOVE;
                        mMotionDownX = x;
                        mMotionDownY = y;
                        mScrollX = pointMid.X;
                        mScrollY = pointMid.Y;
                        if (!isRightClick)
                        {
                            nIsDragNowList[index] = 1; // Click
                        }
                    }

                    break;

                case MotionEvent.Move:
                    // 移動註解
                    if (touchMode == TouchMode.MOVE)
                    {
                        // Converts the screen drag into image units: a 40 pixel drag at scale 2
                        // moves the anchor 20.
                        int pointX = (int)(mScrollX + (x - mMotionDownX) / scaleX);
                        int pointY = (int)(mScrollY + (y - mMotionDownY) / scaleY);

                        // At least 1, so a zero-size text still gets a margin.
                        int halfW = Math.Max(1, mAnnotate_Width / 2);
                        int halfH = Math.Max(1, mAnnotate_Height / 2);

                        // Bounds keep the whole text inside the canvas: halfW 30, translation 100,
                        // scale 2, width 800 gives X between -35 and 335.
                        int minPtX = (int)Math.Ceiling((halfW - scrollX) / scaleX);
                        int maxPtX = (int)Math.Floor((canvasWidth - halfW - scrollX) / scaleX);
                        int minPtY = (int)Math.Ceiling((halfH - scrollY) / scaleY);
                        int maxPtY = (int)Math.Floor((canvasHeight - halfH - scrollY) / scaleY);

                        pointMid.X = Math.Max(minPtX, Math.Min(maxPtX, pointX));
                        pointMid.Y = Math.Max(minPtY, Math.Min(maxPtY, pointY));
                        nIsDragNowList[index] = 2;  // Drag                                                                      
                    }
                    break;

                case MotionEvent.Up:
                    // 放開前認定為 Click 事件
                    // 放開後判斷是否還是 Drag 事件
                    touchMode = TouchMode.NONE;
                    // Any movement turns a click into a drag, so a click is reported only if no
                    // Move arrived between Down and Up.
                    if (nIsDragNowList[index] == 2 && !isRightClick)
                    {
                        Console.WriteLine("*********************************************** Just drag/mode with index = {0}", index);
                    }
                    else if (nIsDragNowList[index] == 1 && !isRightClick)
                    {
                        Console.WriteLine("(\"*********************************************** Click without drag with index = {0}", index);
                        pt_x = mAnnotate_center_PT_x;
                        pt_y = mAnnotate_center_PT_y;
                        mAnnotateSelectedIndex = index;
                    }
                    // Reset on every Up, including right clicks, so the next gesture starts clean.
                    nIsDragNowList[index] = 0;  // Default
                    break;
            }
            // Always false after Up, since touchMode was just reset.
            return touchMode != TouchMode.NONE;
        }

        /// <summary>
        /// Arms deletion when the press falls on the text, creating the delete icon at a fresh
        /// point; always returns true.
        /// </summary>
        public bool OnLongPress(MouseEventArgs e, float[] matrixValues)
        {
            float scrollX = matrixValues[MTRANS_X];
            float scaleX = matrixValues[MSCALE_X];
            float scrollY = matrixValues[MTRANS_Y];
            float scaleY = matrixValues[MSCALE_Y];
            float x = e.X;
            float y = e.Y;
            var middleX = pointMid.X * scaleX + scrollX;
            var middleY = pointMid.Y * scaleY + scrollY;
            var xx = (middleX - x);
            var yy = (middleY - y);
            radCircle = Math.Sqrt(Math.Pow(xx, 2) + Math.Pow(yy, 2));
            if (textRect.Contains((int)x, (int)y))
            {
                pointDelete = new Point();
                deleteBall = new DeleteIcons("Ultrasound.Resources.delete_icon.png", pointDelete);
                canDelete = true;
            }
            return true;
        }

        /// <summary>
        /// True only after a long press followed by a confirming press near the center.
        /// </summary>
        public bool GetDoDelete()
        {
            return doDelete;
        }

        public int GetResId()
        {
            return resId;
        }

        public string GetIconName()
        {
            return iconName;
        }

        /// <summary>
        /// Point is a value type, so callers get a copy in image coordinates.
        /// </summary>
        public Point GetAnnotatePoint()
        {
            return pointMid;
        }

        /// <summary>
        /// These bounds limit where a move can place the text.
        /// </summary>
        public void SetCanvasWidthAndHeight(int canvasWidth, int canvasHeight)
        {
            this.canvasWidth = canvasWidth;
            this.canvasHeight = canvasHeight;
        }

        /// <summary>
        /// Holds the delete icon's image and its own copy of a position, which OnDraw sets from the
        /// anchor before reading it back.
        /// </summary>
        private class DeleteIcons
        {
            public Bitmap bitmap;
            public Point point;

            public DeleteIcons(string resourceName, Point point)
            {
                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                using (Stream stream = thisExe.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
                this.point = point;
            }

            public int GetWidthOfBall()
            {
                return bitmap.Width;
            }

            public Bitmap GetBitmap()
            {
                return bitmap;
            }

            /// <summary>
            /// Swaps in a different icon image once the delete is confirmed.
            /// </summary>
            public void SetDeleteBitmap(string resourceName)
            {
                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                using (Stream stream = thisExe.GetManifestResourceStream(resourceName))
                {
                    bitmap = new Bitmap(stream);
                }
            }

            public int GetX()
            {
                return point.X;
            }

            public void SetX(int x)
            {
                point.X = x;
            }

            public int GetY()
            {
                return point.Y;
            }

            public void SetY(int y)
            {
                point.Y = y;
            }
        }

        public void RemoveIsDragStatus(int index)
        {
            nIsDragNowList.RemoveAt(index);
        }

        public void SetAnnotateText(string labelName)
        {
            mAnnotateText = labelName;
        }

        /// <summary>
        /// Stores the pixel size used by OnDraw together with an index kept for callers.
        /// </summary>
        public void SetAnnotateFontSize(float fontsize, int fontsize_idx)
        {
            Ann_fontsize = fontsize;
            Ann_fontsize_idx = fontsize_idx;
        }
        public void SetAnnotateFontSizeIdx(int fontsize_idx)
        {
            Ann_fontsize_idx = fontsize_idx;
        }
        public float GetAnnotateFontSize()
        {
            return Ann_fontsize;
        }
        public int GetAnnotateFontSizeIdx()
        {
            return Ann_fontsize_idx;
        }
        public void SetAnnotatePos(int Xpos, int Ypos)
        {
            Ann_Xpos = Xpos;
            Ann_Ypos = Ypos;
        }

        /// <summary>
        /// Ignored unless index is the annotation most recently clicked.
        /// </summary>
        public void SetAnnotateText(int index, string labelName)
        {
            if (index == mAnnotateSelectedIndex) {
                mAnnotateText = labelName;
            }
        }

        public string GetAnnotateText()
        {
            return mAnnotateText;
        }


    }
}
