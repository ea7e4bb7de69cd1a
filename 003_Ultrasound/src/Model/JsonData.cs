/*
 * Static builders pack the positions and measured values of on-image marks into Newtonsoft JObject
 * records: body marks, annotations, distances, ellipses, arrows, marks, angles, polygons, ROI
 * regions, grouped measurements, lines and hip-joint readings. Every builder creates a fresh
 * JObject, writes the caller's tag under the shared "tag" key, and then writes its own fields
 * under the key constants declared at the top. The builders keep no state and can be called in any
 * order. The grouped builders take a caller-supplied list of JObject records and nest it as a JSON
 * array. Most numbers are stored as strings made by ToString(), while some builders store raw JSON
 * numbers, so anything reading these records must accept both forms.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ultrasound.Model
{
    /// <summary>
    /// 處理daggerData的各種資料
    /// </summary>
    public class JsonData
    {
        /// <summary>
        /// Every record uses these keys: each builder writes the caller's tag under TAG, and only
        /// getTagValue and getTagIndexValue use VALUE and INDEX. These fields are public static but
        /// neither readonly nor const, so any assignment to one changes the property name written
        /// by every later call.
        /// </summary>
        public static String TAG = "tag";
        public static String VALUE = "value";
        public static String INDEX = "index";

        /// <summary>
        /// The ICON_PATH and DEGREE_* keys are used only by getBodyMark, and the ANN_* keys only by
        /// getAnnotate.
        /// </summary>
        public static String ICON_PATH = "iconPath";
        public static String DEGREE = "degree";
        public static String DEGREE_START_X = "degreeStartX";
        public static String DEGREE_START_Y = "degreeStartY";
        public static String DEGREE_END_X = "degreeEndX";
        public static String DEGREE_END_Y = "degreeEndY";
        public static String DEGREE_CIRCLE_X = "degreeCircleX";
        public static String DEGREE_CIRCLE_Y = "degreeCircleY";
        public static String DEGREE_VALUE_R = "degreeValueR";
        public static String ANN_POINT_X = "annPointX";
        public static String ANN_POINT_Y = "annPointY";
        public static String ANN_TEXT = "annText";
        public static String ANN_FONTSIZE = "annFontSize";
        public static String ANN_FONTSIZE_IDX = "annFontSizeIdx";

        /// <summary>
        /// Several measurement keys are shared across builders. The DIST_POINT* keys appear in
        /// getDistance, getDistanceWithOBGA and getQ1ToQ4AFI. DRAW_COLOR appears in every builder
        /// that takes a Color, and AREA in both getEllipse and getPolygon. Renaming one of these
        /// changes several record shapes at once.
        /// </summary>
        public static String DIST_POINT1_X = "distPoint1X";
        public static String DIST_POINT1_Y = "distPoint1Y";
        public static String DIST_POINT2_X = "distPoint2X";
        public static String DIST_POINT2_Y = "distPoint2Y";
        public static String DISTANCE = "distance";
        public static String DRAW_COLOR = "drawColor";
        public static String ELLI_POINT1_X = "elliPoint1X";
        public static String ELLI_POINT1_Y = "elliPoint1Y";
        public static String ELLI_POINT2_X = "elliPoint2X";
        public static String ELLI_POINT2_Y = "elliPoint2Y";
        public static String ELLI_POINT3_X = "elliPoint3X";
        public static String ELLI_POINT3_Y = "elliPoint3Y";
        public static String ELLI_POINT4_X = "elliPoint4X";
        public static String ELLI_POINT4_Y = "elliPoint4Y";
        public static String ELLI_POINT_MID_X = "elliPointMidX";
        public static String ELLI_POINT_MID_Y = "elliPointMidY";
        public static String AREA = "area";
        public static String ARR_POINT1_X = "arrPoint1X";
        public static String ARR_POINT1_Y = "arrPoint1Y";
        public static String ARR_POINT2_X = "arrPoint2X";
        public static String ARR_POINT2_Y = "arrPoint2Y";
        public static String MARK_POINT_X = "markPointX";
        public static String MARK_POINT_Y = "markPointY";
        public static String RES_ID = "resId";
        public static String ANG_PEAK_X = "angPeakX";
        public static String ANG_PEAK_Y = "angPeakY";
        public static String ANG_LEFT_X = "angLeftX";
        public static String ANG_LEFT_Y = "angLeftY";
        public static String ANG_RIGHT_X = "angRightX";
        public static String ANG_RIGHT_Y = "angRightY";
        public static String ANGLE = "angle";
        public static String POLY_ALL_X = "polyAllX";
        public static String POLY_ALL_Y = "polyAllY";
        public static String POLY_START_X = "polyStartX";
        public static String POLY_START_Y = "polyStartY";
        public static String POLY_MOUSE_X = "polyMouseX";
        public static String POLY_MOUSE_Y = "polyMouseY";
        public static String ROI_BALL0_X = "roiBall0X";
        public static String ROI_BALL0_Y = "roiBall0Y";
        public static String ROI_BALL1_X = "roiBall1X";
        public static String ROI_BALL1_Y = "roiBall1Y";
        public static String ROI_BALL2_X = "roiBall2X";
        public static String ROI_BALL2_Y = "roiBall2Y";
        public static String ROI_BALL3_X = "roiBall3X";
        public static String ROI_BALL3_Y = "roiBall3Y";
        public static String ROI_DIFF_THETA = "roiDiffTheta";
        public static String ROI_START_THETA = "roiStartTheta";
        public static String ROI_DEPTH = "roiDepth";
        public static String ROI_START_R = "roiStartR";
        public static String ROI_END_R = "roiEndR";
        public static String DIST_UNIT = "distUnit";
        public static String AREA_UNIT = "areaUnit";
        public static String PERIMETER = "perimeter";
        public static String PERIMETER_UNIT = "perimeterUnit";
        public static String DIAM_REDUC = "diamReduc";
        public static String DIAM_REDUC_UNIT = "diamReducUnit";
        /// <summary>
        /// DISTANCE_GROUP holds a nested array rather than a scalar. getDoubleDistanceWithOBGA,
        /// getCCAStenosis and getFOL each fill it from a list passed in by the caller.
        /// </summary>
        public static String DISTANCE_GROUP = "distanceGroup";
        public static String OB_GESTATIONAL_AGE = "OBGestationalAge";
        public static String MEAN = "mean";
        public static String MEAN_UINT = "meanUnit";
        public static String VOLUME = "volume";
        public static String VOLUME_UNIT = "volumeUnit";
        public static String DISTANCE_Q1 = "distanceQ1";
        public static String DISTANCE_Q2 = "distanceQ2";
        public static String DISTANCE_Q3 = "distanceQ3";
        public static String DISTANCE_Q4 = "distanceQ4";
        public static String DISTANCE_AFI = "distanceAFI";
        public static String DISTANCE_Q1_UNIT = "distanceQ1Unit";
        public static String DISTANCE_Q2_UNIT = "distanceQ2Unit";
        public static String DISTANCE_Q3_UNIT = "distanceQ3Unit";
        public static String DISTANCE_Q4_UNIT = "distanceQ4Unit";
        public static String DISTANCE_AFI_UNIT = "distanceAFIUnit";
        /// <summary>
        /// The Line_* keys are used only by getLine. LINE_GROUP, ANG_ALPHA, ANG_BETA, DIRECTION and
        /// DIRECTION_ID are used only by getHipJoint.
        /// </summary>
        public static String Line_SATRT_X = "lineStartX";
        public static String Line_SATRT_Y = "lineStartY";
        public static String Line_END_X = "lineEndX";
        public static String Line_END_Y = "lineEndY";
        public static String Line_SATRT_TRACK_X = "lineStartTrackX";
        public static String Line_SATRT_TRACK_Y = "lineStartTrackY";
        public static String Line_END_TRACK_X = "lineEndTrackX";
        public static String Line_END_TRACK_Y = "lineEndTrackY";
        public static String LINE_GROUP = "lineGroup";
        public static String ANG_ALPHA = "angAlpha";
        public static String ANG_BETA = "angBeta";
        public static String DIRECTION = "direction";
        public static String DIRECTION_ID = "directionID";

        /// <summary>
        /// 基本的類型與資料
        /// </summary>
        /// <param name="tag">功能名稱</param>
        /// <param name="value">資料</param>
        /// <returns></returns>
        public static JObject getTagValue(String tag, String value)
        {
            // The JObject indexer adds a key or replaces an existing one, so assigning TAG and
            // then VALUE yields exactly two string properties in that order. For example,
            // getTagValue(t, "5") gives {"tag": t, "value": "5"}.
            JObject tagValueInfo = new JObject();
            tagValueInfo[TAG] = tag;
            tagValueInfo[VALUE] = value;
            return tagValueInfo;
        }

        /// <summary>
        /// 基本的類型與資料
        /// </summary>
        /// <param name="tag">功能名稱</param>
        /// <param name="idx">index</param>
        /// <param name="value">資料</param>
        /// <returns></returns>
        public static JObject getTagIndexValue(String tag, String idx, String value)
        {
            // Works like getTagValue with an index added, and all three values are kept as
            // strings. The index is neither parsed nor range-checked, so passing "3" stores the
            // string "3", not the number 3.
            JObject tagValueInfo = new JObject();
            tagValueInfo[TAG] = tag;
            tagValueInfo[INDEX] = idx;
            tagValueInfo[VALUE] = value;
            return tagValueInfo;
        }

        /// <summary>
        /// 身體標記
        /// </summary>
        /// <param name="tag">標籤名稱 => BodyMark</param>
        /// <param name="path">標籤Icon的路徑</param>
        /// <param name="degree">角度</param>
        /// <param name="startX">角度線段起始點X</param>
        /// <param name="startY">角度線段起始點Y</param>
        /// <param name="endX">角度線段終點X</param>
        /// <param name="endY">角度線段終點Y</param>
        /// <param name="circleX">角度X圓點</param>
        /// <param name="circleY">角度Y圓點</param>
        /// <param name="r">角度圓半徑</param>
        /// <returns></returns>
        public static JObject getBodyMark(String tag, String path, double degree, float startX, float startY, float endX, float endY, float circleX, float circleY, float r)
        {
            // Every numeric argument is turned into a string before it is stored, so this record
            // holds only string values. The icon path is stored exactly as given.
            JObject bodyMarkInfo = new JObject();
            bodyMarkInfo[TAG] = tag;
            bodyMarkInfo[ICON_PATH] = path;
            // double.ToString() and float.ToString() with no format use the current culture, here
            // and in every builder below. A value of 12.5 is written as "12.5" under an
            // invariant-style culture but as "12,5" where a comma is the decimal separator, so
            // code parsing these strings must use the same culture.
            bodyMarkInfo[DEGREE] = degree.ToString();
            bodyMarkInfo[DEGREE_START_X] = startX.ToString();
            bodyMarkInfo[DEGREE_START_Y] = startY.ToString();
            bodyMarkInfo[DEGREE_END_X] = endX.ToString();
            bodyMarkInfo[DEGREE_END_Y] = endY.ToString();
            bodyMarkInfo[DEGREE_CIRCLE_X] = circleX.ToString();
            bodyMarkInfo[DEGREE_CIRCLE_Y] = circleY.ToString();
            bodyMarkInfo[DEGREE_VALUE_R] = r.ToString();
            return bodyMarkInfo;
        }

        /// <summary>
        /// 文字標記
        /// </summary>
        /// <param name="tag">標籤名稱 => Annotate</param>
        /// <param name="point_x">文字標籤 X座標</param>
        /// <param name="point_y">文字標籤 Y座標</param>
        /// <param name="text">文字</param>
        /// <param name="fontsize">字體大小</param>
        /// <param name="fontsize_idx">字體大小Index</param>
        /// <returns></returns>
        public static JObject getAnnotate(String tag, float point_x, float point_y, String text, float fontsize, int fontsize_idx)
        {
            // Unlike getBodyMark, this builder stores the coordinates, font size and font-size
            // index as JSON numbers rather than strings. A reader therefore gets numeric tokens
            // that culture formatting does not touch: point_x 40.5f becomes 40.5, not "40.5".
            JObject annInfo = new JObject();
            annInfo[TAG] = tag;
            annInfo[ANN_POINT_X] = point_x;
            annInfo[ANN_POINT_Y] = point_y;
            annInfo[ANN_TEXT] = text;
            annInfo[ANN_FONTSIZE] = fontsize;
            // The font size and its index are written independently, and nothing here checks that
            // they agree.
            annInfo[ANN_FONTSIZE_IDX] = fontsize_idx;

            return annInfo;
        }

        /// <summary>
        /// 測量距離
        /// </summary>
        /// <param name="tag">標籤名稱 => Distance</param>
        /// <param name="point1_x">距離起始點X</param>
        /// <param name="point1_y">距離起始點Y</param>
        /// <param name="point2_x">距離末尾點X</param>
        /// <param name="point2_y">距離末尾點Y</param>
        /// <param name="distance">距離(單位：cm)</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getDistance(String tag, int point1_x, int point1_y, int point2_x, int point2_y, float distance, Color color)
        {
            // The distance is stored as given and is not recomputed from the two points, so the
            // record carries whatever value the caller measured. Example: points (10,20) and
            // (110,20) with distance 2.5f and Color.Red give distPoint1X "10", distPoint2X "110",
            // distance "2.5" (culture permitting) and drawColor "Color [Red]".
            JObject distInfo = new JObject();
            distInfo[TAG] = tag;
            distInfo[DIST_POINT1_X] = point1_x.ToString();
            distInfo[DIST_POINT1_Y] = point1_y.ToString();
            distInfo[DIST_POINT2_X] = point2_x.ToString();
            distInfo[DIST_POINT2_Y] = point2_y.ToString();
            distInfo[DISTANCE] = distance.ToString();
            // Color.ToString() produces display text: "Color [Red]" for a known color, or text
            // such as "Color [A=255, R=0, G=128, B=255]" for one built from ARGB values. The
            // stored color is therefore descriptive text, not a packed ARGB number.
            distInfo[DRAW_COLOR] = color.ToString();
            return distInfo;
        }

        /// <summary>
        /// (OB)測量距離
        /// </summary>
        /// <param name="tag">標籤名稱 => Distance</param>
        /// <param name="point1_x">距離起始點X</param>
        /// <param name="point1_y">距離起始點Y</param>
        /// <param name="point2_x">距離末尾點X</param>
        /// <param name="point2_y">距離末尾點Y</param>
        /// <param name="distance">距離</param>
        /// <param name="color">顏色</param>
        /// <param name="dist_unit">距離單位</param>
        /// <returns></returns>
        public static JObject getDistanceWithOBGA(String tag, int point1_x, int point1_y, int point2_x, int point2_y, float distance, Color color, String dist_unit, String GA)
        {
            // Writes the same fields as getDistance, then adds dist_unit and the GA argument, both
            // stored as given without conversion.
            JObject junSidInfo = new JObject();
            // Only JsonException is caught. Any other exception thrown while the object is being
            // filled propagates to the caller.
            try
            {
                junSidInfo[TAG] = tag;
                junSidInfo[DIST_POINT1_X] = point1_x.ToString();
                junSidInfo[DIST_POINT1_Y] = point1_y.ToString();
                junSidInfo[DIST_POINT2_X] = point2_x.ToString();
                junSidInfo[DIST_POINT2_Y] = point2_y.ToString();
                junSidInfo[DISTANCE] = distance.ToString();
                junSidInfo[DRAW_COLOR] = color.ToString();
                junSidInfo[DIST_UNIT] = dist_unit;
                junSidInfo[OB_GESTATIONAL_AGE] = GA;
            }
            catch (JsonException js)
            {
                // When a JsonException is caught, only its stack trace goes to the console and
                // execution continues to the return.
                Console.WriteLine(js.StackTrace);
            }
            // The object is returned on both the normal path and the caught-exception path, so a
            // caller cannot tell from the result alone whether every field was written.
            return junSidInfo;
        }

        /// <summary>
        /// Wraps a list of records into one record: the list becomes a JSON array under
        /// DISTANCE_GROUP, and GA is stored beside it.
        /// </summary>
        public static JObject getDoubleDistanceWithOBGA(String tag, List<JObject> distanceGroup, String GA)
        {
            // An empty list gives an empty array, for example {"tag": t, "distanceGroup": [],
            // "OBGestationalAge": GA}.
            JObject doubleDistInfo = new JObject();
            try
            {
                doubleDistInfo[TAG] = tag;
                // JArray.FromObject builds a new array from the list, keeping the elements in list
                // order. Adding items to or removing items from the list afterwards does not
                // change the stored array.
                doubleDistInfo[DISTANCE_GROUP] = JArray.FromObject(distanceGroup);
                doubleDistInfo[OB_GESTATIONAL_AGE] = GA;
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }

            return doubleDistInfo;
        }

        /// <summary>
        /// 橢圓
        /// </summary>
        /// <param name="tag">標籤名稱 => Ellipse</param>
        /// <param name="point1_x">橢圓起始點X</param>
        /// <param name="point1_y">橢圓起始點Y</param>
        /// <param name="point2_x">橢圓末尾點X</param>
        /// <param name="point2_y">橢圓末尾點Y</param>
        /// <param name="point3_x">橢圓新的起始點X</param>
        /// <param name="point3_y">橢圓新的起始點Y</param>
        /// <param name="point4_x">橢圓新的末尾點X</param>
        /// <param name="point4_y">橢圓新的末尾點Y</param>
        /// <param name="pointMid_x">橢圓中間點X</param>
        /// <param name="pointMid_y">橢圓中間點Y</param>
        /// <param name="area">橢圓面積</param>
        /// <param name="color">顏色</param>
        /// <param name="area_unit">面積單位</param>
        /// <param name="perimeter">周長</param>
        /// <param name="perimeter_unit">周長單位</param>
        /// <returns></returns>
        public static JObject getEllipse(String tag, int point1_x, int point1_y, int point2_x, int point2_y, int point3_x, int point3_y, int point4_x, int point4_y, int pointMid_x, int pointMid_y, float area, Color color, String area_unit, float perimeter, String perimeter_unit)
        {
            // Stores five points, the precomputed area and perimeter, and their units. Nothing
            // here derives the area or perimeter from the points, so they must match the points as
            // supplied by the caller.
            JObject elliInfo = new JObject();
            elliInfo[TAG] = tag;
            elliInfo[ELLI_POINT1_X] = point1_x.ToString();
            elliInfo[ELLI_POINT1_Y] = point1_y.ToString();
            elliInfo[ELLI_POINT2_X] = point2_x.ToString();
            elliInfo[ELLI_POINT2_Y] = point2_y.ToString();
            elliInfo[ELLI_POINT3_X] = point3_x.ToString();
            elliInfo[ELLI_POINT3_Y] = point3_y.ToString();
            elliInfo[ELLI_POINT4_X] = point4_x.ToString();
            elliInfo[ELLI_POINT4_Y] = point4_y.ToString();
            elliInfo[ELLI_POINT_MID_X] = pointMid_x.ToString();
            elliInfo[ELLI_POINT_MID_Y] = pointMid_y.ToString();
            // The area goes in as a culture-formatted string, but the perimeter below goes in as a
            // JSON number. The two measurements of one ellipse therefore use different JSON types:
            // a reader must parse the area and read the perimeter numerically.
            elliInfo[AREA] = area.ToString();
            elliInfo[DRAW_COLOR] = color.ToString();
            elliInfo[AREA_UNIT] = area_unit;
            elliInfo[PERIMETER] = perimeter;
            elliInfo[PERIMETER_UNIT] = perimeter_unit;
            return elliInfo;
        }

        /// <summary>
        /// 橢圓
        /// </summary>
        /// <param name="tag">標籤名稱 => Ellipse</param>
        /// <param name="point1_x">橢圓起始點X</param>
        /// <param name="point1_y">橢圓起始點Y</param>
        /// <param name="point2_x">橢圓末尾點X</param>
        /// <param name="point2_y">橢圓末尾點Y</param>
        /// <param name="point3_x">橢圓新的起始點X</param>
        /// <param name="point3_y">橢圓新的起始點Y</param>
        /// <param name="point4_x">橢圓新的末尾點X</param>
        /// <param name="point4_y">橢圓新的末尾點Y</param>
        /// <param name="pointMid_x">橢圓中間點X</param>
        /// <param name="pointMid_y">橢圓中間點Y</param>
        /// <param name="color">顏色</param>
        /// <param name="perimeter">周長</param>
        /// <param name="perimeter_unit">周長單位</param>
        /// <returns></returns>
        public static JObject getEllipseWithOBGA(String tag, int point1_x, int point1_y, int point2_x, int point2_y, int point3_x, int point3_y, int point4_x, int point4_y, int pointMid_x, int pointMid_y, Color color, float perimeter, String perimeter_unit, String GA)
        {
            // Writes the same point, color and perimeter fields as getEllipse but leaves out AREA
            // and AREA_UNIT, adding the GA argument instead. A reader must not assume an area is
            // present in this record.
            JObject elliInfo = new JObject();
            try
            {
                elliInfo[TAG] = tag;
                elliInfo[ELLI_POINT1_X] = point1_x.ToString();
                elliInfo[ELLI_POINT1_Y] = point1_y.ToString();
                elliInfo[ELLI_POINT2_X] = point2_x.ToString();
                elliInfo[ELLI_POINT2_Y] = point2_y.ToString();
                elliInfo[ELLI_POINT3_X] = point3_x.ToString();
                elliInfo[ELLI_POINT3_Y] = point3_y.ToString();
                elliInfo[ELLI_POINT4_X] = point4_x.ToString();
                elliInfo[ELLI_POINT4_Y] = point4_y.ToString();
                elliInfo[ELLI_POINT_MID_X] = pointMid_x.ToString();
                elliInfo[ELLI_POINT_MID_Y] = pointMid_y.ToString();
                elliInfo[DRAW_COLOR] = color.ToString();
                elliInfo[PERIMETER] = perimeter;
                elliInfo[PERIMETER_UNIT] = perimeter_unit;
                // GA is written last. If an earlier assignment throws a JsonException, the
                // returned record keeps the fields set before the failure but has no gestational
                // age.
                elliInfo[OB_GESTATIONAL_AGE] = GA;
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }
            return elliInfo;
        }

        /// <summary>
        /// 箭頭
        /// </summary>
        /// <param name="tag">標籤名稱 => Arrow</param>
        /// <param name="point1_x">箭頭起始點X</param>
        /// <param name="point1_y">箭頭起始點Y</param>
        /// <param name="point2_x">箭頭末尾點X</param>
        /// <param name="point2_y">箭頭末尾點Y</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getArrow(String tag, int point1_x, int point1_y, int point2_x, int point2_y, Color color)
        {
            // Stores the two endpoints as strings together with the color text. The record keeps
            // which point is point1 and which is point2, but has no separate field marking either
            // end.
            JObject arrInfo = new JObject();
            arrInfo[TAG] = tag;
            arrInfo[ARR_POINT1_X] = point1_x.ToString();
            arrInfo[ARR_POINT1_Y] = point1_y.ToString();
            arrInfo[ARR_POINT2_X] = point2_x.ToString();
            arrInfo[ARR_POINT2_Y] = point2_y.ToString();
            arrInfo[DRAW_COLOR] = color.ToString();
            return arrInfo;
        }

        /// <summary>
        /// 身體標記
        /// </summary>
        /// <param name="tag">標籤名稱 => JoinSideMark</param>
        /// <returns></returns>
        public static JObject getMark(String tag, int point_x, int point_y, String resId)
        {
            // Stores one position as strings and a resource identifier. Unlike most drawing
            // builders, it has no color field.
            JObject markInfo = new JObject();
            markInfo[TAG] = tag;
            markInfo[MARK_POINT_X] = point_x.ToString();
            markInfo[MARK_POINT_Y] = point_y.ToString();
            // resId is already a String, so ToString() returns the same text. If resId is null,
            // though, this call throws NullReferenceException, and because this builder has no
            // try/catch, the exception reaches the caller.
            markInfo[RES_ID] = resId.ToString();
            return markInfo;
        }

        /// <summary>
        /// 角度
        /// </summary>
        /// <param name="tag">標籤名稱 => Angle</param>
        /// <param name="pointPeak_x">角度中心點X</param>
        /// <param name="pointPeak_y">角度中心點Y</param>
        /// <param name="pointLeft_x">角度左邊點X</param>
        /// <param name="pointLeft_y">角度左邊點Y</param>
        /// <param name="pointRight_x">角度右邊點X</param>
        /// <param name="pointRight_y">角度右邊點Y</param>
        /// <param name="angle">角度</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getAngle(String tag, float pointPeak_x, float pointPeak_y, float pointLeft_x, float pointLeft_y, float pointRight_x, float pointRight_y, int angle, Color color)
        {
            // The peak and both arm points are stored as strings. The angle parameter is an int,
            // so the record keeps only a whole number; for example, 45 becomes "45".
            JObject angInfo = new JObject();
            angInfo[TAG] = tag;
            angInfo[ANG_PEAK_X] = pointPeak_x.ToString();
            angInfo[ANG_PEAK_Y] = pointPeak_y.ToString();
            angInfo[ANG_LEFT_X] = pointLeft_x.ToString();
            angInfo[ANG_LEFT_Y] = pointLeft_y.ToString();
            angInfo[ANG_RIGHT_X] = pointRight_x.ToString();
            angInfo[ANG_RIGHT_Y] = pointRight_y.ToString();
            angInfo[ANGLE] = angle.ToString();
            angInfo[DRAW_COLOR] = color.ToString();
            return angInfo;
        }

        /// <summary>
        /// 多邊形
        /// </summary>
        /// <param name="tag">標籤名稱 => Polygon</param>
        /// <param name="all_x">所有的X點</param>
        /// <param name="all_y">所有的Y點</param>
        /// <param name="pointStart_x">多邊形起始點X</param>
        /// <param name="pointStart_y">多邊形起始點Y</param>
        /// <param name="pointMouse_x">多邊形滑鼠當下的X</param>
        /// <param name="pointMouse_y">多邊形滑鼠當下的Y</param>
        /// <param name="area">面積</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getPolygon(String tag, String all_x, String all_y, float pointStart_x, float pointStart_y, float pointMouse_x, float pointMouse_y, float area, Color color)
        {
            // all_x and all_y each arrive as a single string holding all the vertex coordinates
            // and are stored as given. This builder does not split or count them, and it does not
            // check that the two strings hold the same number of values.
            JObject polyInfo = new JObject();
            polyInfo[TAG] = tag;
            // A null all_x or all_y throws NullReferenceException at these ToString() calls, and
            // there is no try/catch here to stop it reaching the caller.
            polyInfo[POLY_ALL_X] = all_x.ToString();
            polyInfo[POLY_ALL_Y] = all_y.ToString();
            polyInfo[POLY_START_X] = pointStart_x.ToString();
            polyInfo[POLY_START_Y] = pointStart_y.ToString();
            polyInfo[POLY_MOUSE_X] = pointMouse_x.ToString();
            polyInfo[POLY_MOUSE_Y] = pointMouse_y.ToString();
            polyInfo[AREA] = area.ToString();
            polyInfo[DRAW_COLOR] = color.ToString();
            return polyInfo;
        }

        /// <summary>
        /// ROI範圍
        /// </summary>
        /// <param name="tag">標籤名稱 => ROI</param>
        /// <param name="ball0_x">填塞區塊起始點X</param>
        /// <param name="ball0_y">填塞區塊起始點Y</param>
        /// <param name="ball1_x">填塞區塊第二個點X</param>
        /// <param name="ball1_y">填塞區塊第二個點Y</param>
        /// <param name="ball2_x">填塞區塊第三個點X</param>
        /// <param name="ball2_y">填塞區塊第三個點Y</param>
        /// <param name="ball3_x">填塞區塊最後終點X</param>
        /// <param name="ball3_y">填塞區塊最後終點Y</param>
        /// <param name="roi_diff_theta">填塞區塊角度差</param>
        /// <param name="roi_start_theta">填塞區塊起始(第一個球的角度)</param>
        /// <param name="roi_depth">填塞區塊深度</param>
        /// <param name="roi_start_r">填塞區塊起始半徑(第一個球的半徑)</param>
        /// <param name="roi_end_r">填塞區塊結束半徑</param>
        /// <returns></returns>
        public static JObject getROI(String tag, float ball0_x, float ball0_y, float ball1_x, float ball1_y, float ball2_x, float ball2_y, float ball3_x, float ball3_y, float roi_diff_theta, float roi_start_theta, float roi_depth, float roi_start_r, float roi_end_r)
        {
            // Stores four ball points and the region's angle and radius values, all as
            // culture-formatted strings; for example, roi_depth 4.5f becomes "4.5" or "4,5". Each
            // value is written independently, and nothing here checks that the points agree with
            // the thetas or radii. There is no color field.
            JObject roiInfo = new JObject();
            roiInfo[TAG] = tag;
            roiInfo[ROI_BALL0_X] = ball0_x.ToString();
            roiInfo[ROI_BALL0_Y] = ball0_y.ToString();
            roiInfo[ROI_BALL1_X] = ball1_x.ToString();
            roiInfo[ROI_BALL1_Y] = ball1_y.ToString();
            roiInfo[ROI_BALL2_X] = ball2_x.ToString();
            roiInfo[ROI_BALL2_Y] = ball2_y.ToString();
            roiInfo[ROI_BALL3_X] = ball3_x.ToString();
            roiInfo[ROI_BALL3_Y] = ball3_y.ToString();
            roiInfo[ROI_DIFF_THETA] = roi_diff_theta.ToString();
            roiInfo[ROI_START_THETA] = roi_start_theta.ToString();
            roiInfo[ROI_DEPTH] = roi_depth.ToString();
            roiInfo[ROI_START_R] = roi_start_r.ToString();
            roiInfo[ROI_END_R] = roi_end_r.ToString();
            return roiInfo;
        }

        /// <summary>
        /// 頸血管狹窄比例
        /// </summary>
        /// <param name="tag">標籤名稱 => CCAStenosis</param>
        /// <param name="distancegroup">測量距離</param>
        /// <param name="diamReduc">直徑減少比例</param>
        /// <param name="diamReducUnit">直徑減少比例單位</param>
        /// <returns></returns>
        public static JObject getCCAStenosis(String tag, List<JObject> distancegroup, float diamReduc, String diamReducUnit)
        {
            // Nests the caller's distance records and stores diamReduc as a string with its unit.
            // The ratio is not recomputed from the nested distances, so the caller must pass a
            // group and a ratio that belong together.
            JObject carInfo = new JObject();
            try
            {
                carInfo[TAG] = tag;
                // An empty distancegroup gives an empty array, and the diameter-reduction fields
                // are still written after it.
                carInfo[DISTANCE_GROUP] = JArray.FromObject(distancegroup);
                carInfo[DIAM_REDUC] = diamReduc.ToString();
                carInfo[DIAM_REDUC_UNIT] = diamReducUnit;
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }
            return carInfo;
        }

        /// <summary>
        /// FOL測量
        /// </summary>
        /// <param name="tag">標籤名稱 => FOL</param>
        /// <param name="distancegroup">測量距離</param>
        /// <param name="mean">平均值</param>
        /// <param name="meanUnit">平均值單位</param>
        /// <param name="volume">體積</param>
        /// <param name="volumeUnit">體積單位</param>
        /// <returns></returns>
        public static JObject getFOL(String tag, List<JObject> distancegroup, float mean, String meanUnit, float volume, String volumeUnit)
        {
            // Nests the distance records and stores mean and volume as strings, each with its
            // unit. Neither value is derived from the group here, so a caller that changes the
            // group must also pass a matching mean and volume.
            JObject folInfo = new JObject();
            try
            {
                folInfo[TAG] = tag;
                folInfo[DISTANCE_GROUP] = JArray.FromObject(distancegroup);
                folInfo[MEAN] = mean.ToString();
                folInfo[MEAN_UINT] = meanUnit;
                folInfo[VOLUME] = volume.ToString();
                folInfo[VOLUME_UNIT] = volumeUnit;
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }
            return folInfo;
        }

        /// <summary>
        /// Q1~Q4AFI測量
        /// </summary>
        /// <param name="tag">標籤名稱 => Q1toQ4AFI</param>
        /// <param name="distance_Q1">Q1測量</param>
        /// <param name="dist_Q1_unit">Q1測量單位</param>
        /// <param name="distance_Q2">Q2測量</param>
        /// <param name="dist_Q2_unit">Q2測量單位</param>
        /// <param name="distance_Q3">Q3測量</param>
        /// <param name="dist_Q3_unit">Q3測量單位</param>
        /// <param name="distance_Q4">Q4測量</param>
        /// <param name="dist_Q4_unit">Q4測量單位</param>
        /// <param name="distance_AFI">AFI測量</param>
        /// <param name="dist_AFI_unit">AFI測量單位</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getQ1ToQ4AFI(String tag, int point1_x, int point1_y, int point2_x, int point2_y, float distance_Q1, String dist_Q1_unit, float distance_Q2, String dist_Q2_unit, float distance_Q3, String dist_Q3_unit, float distance_Q4, String dist_Q4_unit, float distance_AFI, String dist_AFI_unit, Color color)
        {
            // Combines one measured segment with the four Q values and the AFI value, each paired
            // with its unit string. The AFI value is stored as passed and is not computed from the
            // Q values here.
            JObject folInfo = new JObject();
            try
            {
                folInfo[TAG] = tag;
                // These are the same DIST_POINT* keys that getDistance uses, but here the
                // coordinates are stored as JSON integers. This builder writes {"distPoint1X": 10}
                // where getDistance writes {"distPoint1X": "10"}, so a reader that handles both
                // must accept either token type.
                folInfo[DIST_POINT1_X] = point1_x;
                folInfo[DIST_POINT1_Y] = point1_y;
                folInfo[DIST_POINT2_X] = point2_x;
                folInfo[DIST_POINT2_Y] = point2_y;
                // The Q and AFI distances are stored as JSON numbers, so culture formatting does
                // not affect them. Only the color is converted to text in this record.
                folInfo[DISTANCE_Q1] = distance_Q1;
                folInfo[DISTANCE_Q1_UNIT] = dist_Q1_unit;
                folInfo[DISTANCE_Q2] = distance_Q2;
                folInfo[DISTANCE_Q2_UNIT] = dist_Q2_unit;
                folInfo[DISTANCE_Q3] = distance_Q3;
                folInfo[DISTANCE_Q3_UNIT] = dist_Q3_unit;
                folInfo[DISTANCE_Q4] = distance_Q4;
                folInfo[DISTANCE_Q4_UNIT] = dist_Q4_unit;
                folInfo[DISTANCE_AFI] = distance_AFI;
                folInfo[DISTANCE_AFI_UNIT] = dist_AFI_unit;
                folInfo[DRAW_COLOR] = color.ToString();
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }
            return folInfo;
        }

        /// <summary>
        /// 線段
        /// </summary>
        /// <param name="tag">標籤名稱 => Line</param>
        /// <param name="start_x">起始座標X</param>
        /// <param name="start_y">起始座標Y</param>
        /// <param name="end_x">結束座標X</param>
        /// <param name="end_y">結束座標Y</param>
        /// <param name="start_track_x">起始原始座標X</param>
        /// <param name="start_track_y">起始原始座標Y</param>
        /// <param name="end_track_x">結束原始座標X</param>
        /// <param name="end_track_y">結束原始座標Y</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getLine(String tag, float start_x, float start_y, float end_x, float end_y, float start_track_x, float start_track_y, float end_track_x, float end_track_y, Color color)
        {
            // Stores the start/end pair and the track start/end pair as JSON numbers, plus the
            // color text. The two pairs are written independently, and nothing here relates one to
            // the other.
            JObject lineInfo = new JObject();
            try
            {
                lineInfo[TAG] = tag;
                lineInfo[Line_SATRT_X] = start_x;
                lineInfo[Line_SATRT_Y] = start_y;
                lineInfo[Line_END_X] = end_x;
                lineInfo[Line_END_Y] = end_y;
                lineInfo[Line_SATRT_TRACK_X] = start_track_x;
                lineInfo[Line_SATRT_TRACK_Y] = start_track_y;
                lineInfo[Line_END_TRACK_X] = end_track_x;
                lineInfo[Line_END_TRACK_Y] = end_track_y;
                lineInfo[DRAW_COLOR] = color.ToString();
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }
            return lineInfo;
        }

        /// <summary>
        /// 髖關節角度
        /// </summary>
        /// <param name="tag">標籤名稱 => HipJoint</param>
        /// <param name="lineGroup">線段座標</param>
        /// <param name="alpha">alpha角度</param>
        /// <param name="beta">beta角度</param>
        /// <param name="direction">方向</param>
        /// <param name="direction_id">方向編號</param>
        /// <param name="color">顏色</param>
        /// <returns></returns>
        public static JObject getHipJoint(String tag, List<JObject> lineGroup, float alpha, float beta, String direction, int direction_id, Color color)
        {
            // Nests the caller's line records under LINE_GROUP and stores alpha and beta as JSON
            // numbers. Neither angle is recomputed from the nested lines here.
            JObject hipJoint = new JObject();
            try
            {
                hipJoint[TAG] = tag;
                hipJoint[LINE_GROUP] = JArray.FromObject(lineGroup);
                hipJoint[ANG_ALPHA] = alpha;
                hipJoint[ANG_BETA] = beta;
                hipJoint[DIRECTION] = direction;
                // direction is stored as text and direction_id as an integer, each written
                // independently, so nothing checks that the id matches the text.
                hipJoint[DIRECTION_ID] = direction_id;
                hipJoint[DRAW_COLOR] = color.ToString();
            }
            catch (JsonException js)
            {
                Console.WriteLine(js.StackTrace);
            }
            // As in the other guarded builders, a caught JsonException still returns the partly
            // filled object. For example, LINE_GROUP may be present while the angles and color are
            // missing.
            return hipJoint;
        }
    }
}
