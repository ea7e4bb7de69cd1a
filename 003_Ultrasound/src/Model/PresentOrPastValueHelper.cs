/*
 * Answers display-parameter queries for an ultrasound image, either from values saved with a
 * stored image or from the live LibManager library, and rebuilds saved measurements and
 * annotations onto a UsImageView. Most getters take a usType string. When it contains the digit 1
 * or the REVIEW_EDIT marker, the getter returns fields filled by one of the two redraw methods;
 * otherwise it asks the library. The redraw methods walk a list of tagged JObject entries. They
 * copy parameter tags into fields and hand each measurement tag to a small wrapper that selects an
 * index on the view and starts its import. A redraw must run before the stored-value getters
 * return anything but field defaults, and ColorParser turns each saved color string back into a
 * Color.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Ultrasound.Model {
    /// <summary>
    /// Holds one set of stored image parameters at a time. Each redraw call overwrites only the
    /// fields whose tags appear in its list, so a field missing from the new list keeps the value
    /// read from an earlier image, unless the import redraw resets it explicitly.
    /// </summary>
    public class PresentOrPastValueHelper {

        private Probe probe;
        
        private float depth;
        private List<String> textData = new List<String>();
        /// <summary>
        /// Replaced by the list passed to either redraw method. The assignment keeps a reference to
        /// the caller's list, not a copy of it, so later changes the caller makes to that list are
        /// visible through this field.
        /// </summary>
        private List<JObject> textJsonData = new List<JObject>();
        private int gain = 0;

        private int imageWidthPx= 0;
        private int imageHeightPx=0;
        private int probeType;
        private float[] allDepth;
        /// <summary>
        /// Receives one value per AllDepth tag, in the order the tags appear. getAllDepthValue
        /// returns it as an array for stored images. Only the import redraw clears it before
        /// reading.
        /// </summary>
        private List<float> allDepthArrayList = new List<float>();
        private float[] allColorPrf = new float[15];
        /// <summary>
        /// Collects one value per AllColorPrf tag, in tag order. The import redraw clears it before
        /// reading tags; the review-edit redraw appends to it without clearing.
        /// </summary>
        private List<float> allColorPrfArrayList = new List<float>();

        private float colorPrf;
        /// <summary>
        /// -1 marks that no ColorBarSpeed tag has been read. The import redraw resets it to -1
        /// before reading tags. getColorBarSpeedValue tests for this value to fall back to the
        /// stored Speed for past images.
        /// </summary>
        private float colorBarSpeed = -1f;
        /// <summary>
        /// Cache of the last live color-bar speed, computed only for usType "0" in color mode.
        /// Every other live call that does not compute a fresh value returns this cache, which
        /// stays -1 until the first computation.
        /// </summary>
        private float curr_colorBarSpeed = -1f;

        private float originXPx;
        private float originYPx;
        private float rPx;
        /// <summary>
        /// Stored Mode tag value. getModeValue maps 0 to 4 onto B, M, C, PW and PD, and maps any
        /// other number onto MODE_B.
        /// </summary>
        private int mode = 0;
        private float theta;
        private float speed;
        private bool colorPolarity;
        private int focus;
        private float ratioPx;
        private float depthPercentageFocus;

        private bool PWReverse = false;
        private int baselinePWmode;

        /// <summary>
        /// Color maps parsed from the ColorMap tags of the last import. Null means the import
        /// carried no such tag, which makes the past-image getters build a live table instead. The
        /// review-edit path returns them even when null.
        /// </summary>
        private int[] colorMapArr_B = null;
        private int[] colorMapArr_C = null;
        private int[] colorMapArr_PD = null;
        private int[] colorMapArr_ElastographyCompress = null;

        /// <summary>
        /// Live 256-entry ARGB tables rebuilt from the library by the color-map getters. The
        /// elastography table is only refilled by setCurrElastographyCompressColorArray or by the
        /// past-image fallback, so it holds 256 zeros until one of those runs.
        /// </summary>
        private int[] curr_colorMapArr_B = new int[256];
        private int[] curr_colorMapArr_C = new int[256];
        private int[] curr_colorMapArr_PD = new int[256];
        private int[] curr_colorMapArr_ElastographyCompress = new int[256];

        float probe_r = -1f;

        /// <summary>
        /// These keep -1 until DefpartIdx, RealProbeType and PresetPartId tags are read. Neither
        /// redraw resets them, so values from an earlier image survive a later list that lacks
        /// these tags.
        /// </summary>
        int mDefpart_idx = -1;
        int realProbeType = -1;
        int presetPartId = -1;

        private bool isBBMode;

        private float needleAngle = -1;
        private bool needleEnhance;
        private float[] needleAreaVertexArr;

        private bool multiFocus;
        /// <summary>
        /// Keeps 50 unless a MultiFocusPoint tag supplies another value. Neither redraw puts it
        /// back to 50 afterwards.
        /// </summary>
        private float multiFocusPoint = 50;

        private float colorAngleTan;
        private float colorAngle;
        private bool elastography;

        /// <summary>
        /// Marker searched for inside usType by the getters. Any usType containing it is answered
        /// from stored fields, the same as one containing the digit 1. getModeValue also accepts it
        /// alongside SCREEN_SPLIT.
        /// </summary>
        public readonly String ReviewEdit = "REVIEW_EDIT";

        public PresentOrPastValueHelper() {
            
        }

        /// <summary>
        /// Only stores the probe. No stored parameters exist until a redraw method has run, so the
        /// stored-value getters return field defaults before that.
        /// </summary>
        public PresentOrPastValueHelper( Probe probe ) {
            this.probe = probe;
        }

        /// <summary>
        /// The test is a substring match, so any usType containing the character 1 anywhere, such
        /// as "1" or "10", takes the stored path, as does any string containing REVIEW_EDIT. Every
        /// other usType, including "0" and "5", gets the live library value. The same rule governs
        /// the getters below that test these two markers.
        /// </summary>
        public int getProbeType( String usType ) {
            if( usType.Contains( 1.ToString() ) || usType.Contains( ReviewEdit ) ) {
                return probeType;
            }

            return LibManager.GetProbeType();
        }

        /// <summary>
        /// Same stored-or-live rule as getProbeType. The stored value is the integer from the
        /// WidthPx tag, widened to float. It is 0 if no import has supplied one.
        /// </summary>
        public float getImageWidthPxValue( String usType ) {
            if( usType.Contains( 1.ToString() ) || usType.Contains( ReviewEdit ) ) {
                return imageWidthPx;
            }
            return LibManager.GetImageWidthPx();
        }

        /// <summary>
        /// Stored value is the integer from the HeightPx tag, widened to float. It is 0 until a
        /// redraw reads that tag.
        /// </summary>
        public float getImageHeightPxValue( String usType ) {
            if( usType.Contains( 1.ToString() ) || usType.Contains( ReviewEdit ) ) {
                return imageHeightPx;
            }
            return LibManager.GetImageHeightPx();
        }

        public float[] getAllDepthValue( String usType) {
            if (usType.Contains(1.ToString()) || usType.Contains(ReviewEdit))
            {
                // Returns a new array holding the AllDepth values in tag order. The array is empty
                // when the last redraw found no AllDepth tags.
                float[] ret = allDepthArrayList.ToArray();
                return ret;
            }
            // The live path hands the library a 100-slot buffer and a count, then resizes the
            // buffer to the count it reports. For example, a reported count of 12 yields a
            // 12-element array, and a count of 0 yields an empty one.
            int cnt = 0;
            float[] retValue = new float[100];
            LibManager.libDalvovikGetParamArray(0, 3, retValue, ref cnt);
            Array.Resize(ref retValue, cnt);
            return retValue;
        }

        /// <summary>
        /// Stored value comes from the Depth tag, parsed with the invariant culture so a dot is
        /// always the decimal separator.
        /// </summary>
        public float getDepthValue( String usType ) {
            if( usType.Contains( 1.ToString() ) || usType.Contains( ReviewEdit ) ) {
                return depth;
            }

            return LibManager.GetDepth();
        }

        /// <summary>
        /// Stored value comes from the Theta tag, parsed with the invariant culture; live value
        /// comes from the library.
        /// </summary>
        public float getThetaValue( String usType ) {
            if( usType.Contains( 1.ToString() ) || usType.Contains( ReviewEdit ) ) {
                return theta;
            }

            return LibManager.GetTheta();
        }

        /// <summary>
        /// Uses its own marker, SCREEN_SPLIT, instead of the digit 1; only SCREEN_SPLIT or
        /// REVIEW_EDIT reach the stored mode. Stored 0 to 4 map to B, M, C, PW and PD. Any other
        /// stored number, and every usType without a marker, give MODE_B, so this method never asks
        /// the library for the live mode.
        /// </summary>
        public Listener.EnumMode getModeValue( String usType ) {
            if ( usType.Contains( "SCREEN_SPLIT" ) || usType.Contains(ReviewEdit)) {
                switch( mode ) {
                    case 0 :
                        return Listener.EnumMode.MODE_B;
                    case 1 :
                        return Listener.EnumMode.MODE_M;
                    case 2 :
                        return Listener.EnumMode.MODE_C;
                    case 3 :
                        return Listener.EnumMode.MODE_PW;
                    case 4 :
                        return Listener.EnumMode.MODE_PD;
                }
            }

            return Listener.EnumMode.MODE_B;
        }

        /// <summary>
        /// Resolves the color-bar speed in a fixed order: a usType containing 1 is checked before
        /// REVIEW_EDIT. The live cases further down compare the whole string for equality, not a
        /// substring.
        /// </summary>
        public float getColorBarSpeedValue (String usType ) {
            // For past images, a colorBarSpeed of -1 means no ColorBarSpeed tag was read, so the
            // stored Speed tag value is returned instead.
            if ( usType.Contains( ""+1 ) ) {                
                if( colorBarSpeed == -1 ) {
                    return speed;
                }            
                return colorBarSpeed;                
            }

            // Review-edit returns the stored value as is, which is -1 when the list carried no
            // ColorBarSpeed tag.
            if ( usType.Contains( ReviewEdit )) {                
                return colorBarSpeed;
            }

            // The live speed is the library's maximum flow speed divided by the cosine of an angle
            // given in degrees. For example, a maximum of 50 at 60 degrees gives 50 / 0.5 = 100,
            // and at 0 degrees the speed equals the maximum. Near 90 degrees the cosine approaches
            // zero and the result grows very large.
            double maxSpeed = LibManager.libGetColorMaxFlowSpeed();

            // Only usType exactly "0", with the library in color mode and MainActivity2.nIsPWmode
            // not equal to 2, refreshes curr_colorBarSpeed. Its angle comes from the same library
            // parameter that getColorAngleValue returns.
            if ( (usType == ""+0 && LibManager.libGetMode() == Listener.EnumMode.MODE_C) && MainActivity2.nIsPWmode != 2 ){
                curr_colorBarSpeed = (float)(maxSpeed / Math.Cos( ( LibManager.libDalvovikGetParam( 2, 16 ) ) * Math.PI / 180.0) );
            } else if ( (usType == ""+5 && LibManager.libGetMode() == Listener.EnumMode.MODE_PW) ) {                
                return (float)(maxSpeed / Math.Cos((LibManager.libDalvovikGetParam(3, 31)) * Math.PI / 180.0));
            }
            // Every other live call, including "0" outside color mode, returns the last cached
            // value, which is -1 if none was ever computed.
            return curr_colorBarSpeed;
        }

        /// <summary>
        /// Forwards to the library only when usType contains the digit 0, and returns the library's
        /// result. Any other usType gets null, so callers must handle a null array. Because this is
        /// a substring match, a usType such as "10" passes as well.
        /// </summary>
        public float[] updateLinearRoiLocation( string usType, float roiXPx, float roiYPx, float roiX2Px, float roiY2Px,  float roiAngleTan, int movePoint ) {
            if( usType.Contains( ""+0 ) ) {
                return LibManager.libDalvovikUpdateLinearRoiLocation( roiXPx, roiYPx, roiX2Px, roiY2Px, roiAngleTan, movePoint );
            }
            return null;
        }

        /// <summary>
        /// Same rule as updateLinearRoiLocation: a usType containing 0 gets the library's adjusted
        /// convex ROI values; any other usType gets null.
        /// </summary>
        public float[] updateConvexRoiLocation( string usType, float roiStartRPx_in, float roiEndRPx_in, float roiStartTheta_in, float roiEndTheta_in, int movePoint ) {
            if( usType.Contains( ""+0 ) ) {
                return LibManager.libDalvovikUpdateConvexRoiLocation(roiStartRPx_in,roiEndRPx_in,roiStartTheta_in,roiEndTheta_in,movePoint);
            }
            return null;
        }

        /// <summary>
        /// Writes the linear ROI to the library only for a usType containing 0. For any other
        /// usType it does nothing and gives no signal that the call was skipped.
        /// </summary>
        public void setLinearRoiData( string usType, float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan ) {
            if( usType.Contains( ""+0 ) ) {
                LibManager.libSetLinearRoiData(roiXPx,roiYPx, roiX2Px, roiY2Px, roiAngleTan);
            }
        }

        /// <summary>
        /// Convex counterpart of setLinearRoiData, under the same digit-0 condition.
        /// </summary>
        public void setConvexRoiData( string usType, float roiStartRPx, float roiEndRPx, float roiStartTheta, float roiEndTheta) {
            if( usType.Contains( ""+0 ) ) {
                LibManager.SetConvexRoiData(roiStartRPx,roiEndRPx, roiStartTheta, roiEndTheta);
            }
        }

        /// <summary>
        /// The live value is library parameter (2, 16), the same angle getColorBarSpeedValue
        /// divides by when computing the live color-mode speed.
        /// </summary>
        public float getColorAngleValue( string usType ) {
            if (usType.Contains(1.ToString()) || usType.Contains(ReviewEdit)) {
                return colorAngle;
            }
            return LibManager.libDalvovikGetParam( 2, 16 );
        }

        /// <summary>
        /// Stored value comes from the ColorAngleTan tag; the live value comes from a dedicated
        /// library call rather than being derived from the angle here.
        /// </summary>
        public float getColorAngleTanValue(string usType) {
            if (usType.Contains(1.ToString()) || usType.Contains(ReviewEdit)) {
                return colorAngleTan;
            }
            return LibManager.libGetColorAngleTan();
        }

        /// <summary>
        /// The live flag is on when library parameter (0, 252) is at least 1.0, so 0.5 reads as off
        /// and 2.0 as on. The import redraw sets the stored flag to false before reading tags, so a
        /// list without an Elastography tag reads as off.
        /// </summary>
        public bool getElastographyValue(string usType) {
            if (usType.Contains(1.ToString()) || usType.Contains(ReviewEdit)) {
                return elastography;
            }
            bool ret = false;
            if (LibManager.libDalvovikGetParam(0, 252) >= 1.0f) {
                ret = true;
            } else {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// For past images, the imported table is used when present. When the import had no
        /// ColorMapB tag, the method builds a fresh live table instead, which also replaces
        /// curr_colorMapArr_B. REVIEW_EDIT returns the imported table even when it is null. All
        /// other usTypes rebuild from the library.
        /// </summary>
        public int[] getColorMapBValue(string usType) {
            if (usType.Contains(1.ToString())) {
                if (colorMapArr_B == null) {
                    int cnt = 0;
                    curr_colorMapArr_B = new int[256];
                    // The library fills a float buffer of 1024 values: four per entry for 256
                    // entries, in the order alpha, red, green, blue. The count it reports is not
                    // checked against 1024.
                    float[] temp = new float[1024];
                    LibManager.DalvovikGetParamArray(0, 202, temp, ref cnt);
                    for (int i = 0; i < 256; i++) {
                        // Each group of four floats is truncated to int and packed by
                        // Color.FromArgb into one ARGB int. For example, entry 1 reads temp[4] to
                        // temp[7]. FromArgb throws ArgumentException if any component falls
                        // outside 0 to 255.
                        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)temp[i * 4], (int)temp[i * 4 + 1], (int)temp[i * 4 + 2], (int)temp[i * 4 + 3]);
                        curr_colorMapArr_B[i] = color.ToArgb();
                    }
                    return curr_colorMapArr_B;
                }
                return colorMapArr_B;
            }

            if (usType.Contains(ReviewEdit)) {
                return colorMapArr_B;
            }
            // The live path rebuilds the table on every call into a newly allocated array. Callers
            // holding an array from an earlier call keep the old contents.
            int cntt = 0;
            curr_colorMapArr_B = new int[256];
            float[] temp1 = new float[1024];
            LibManager.DalvovikGetParamArray(0, 202, temp1, ref cntt);
            for (int i = 0; i < 256; i++) {
                System.Drawing.Color color = System.Drawing.Color.FromArgb((int)temp1[i * 4], (int)temp1[i * 4 + 1], (int)temp1[i * 4 + 2], (int)temp1[i * 4 + 3]);
                curr_colorMapArr_B[i] = color.ToArgb();
            }
            return curr_colorMapArr_B;
        }

        /// <summary>
        /// Same three paths as getColorMapBValue: imported table or live fallback for past images,
        /// imported table for review-edit, fresh live table otherwise. The live table is read from
        /// library group 2 instead of 0.
        /// </summary>
        public int[] getColorMapCValue(string usType) {
            if (usType.Contains(1.ToString())) {
                if (colorMapArr_C == null) {
                    int cnt = 0;
                    curr_colorMapArr_C = new int[256];
                    float[] temp = new float[1024];
                    LibManager.DalvovikGetParamArray(2, 202, temp, ref cnt);
                    for (int i = 0; i < 256; i++) {
                        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)temp[i * 4], (int)temp[i * 4 + 1], (int)temp[i * 4 + 2], (int)temp[i * 4 + 3]);
                        curr_colorMapArr_C[i] = color.ToArgb();
                    }
                    return curr_colorMapArr_C;
                }
                return colorMapArr_C;
            }

            if (usType.Contains(ReviewEdit)) {
                return colorMapArr_C;
            }
            int cnt1 = 0;
            curr_colorMapArr_C = new int[256];
            float[] arr = new float[1024];
            LibManager.DalvovikGetParamArray(2, 202, arr, ref cnt1);
            for (int i = 0; i < 256; i++) {
                System.Drawing.Color color = System.Drawing.Color.FromArgb((int)arr[i * 4], (int)arr[i * 4 + 1], (int)arr[i * 4 + 2], (int)arr[i * 4 + 3]);
                curr_colorMapArr_C[i] = color.ToArgb();
            }
            return curr_colorMapArr_C;
        }

        /// <summary>
        /// Same structure as getColorMapBValue for the PD table, reading library group 4 and
        /// caching into curr_colorMapArr_PD.
        /// </summary>
        public int[] getColorMapPDValue(string usType) {
            if (usType.Contains(1.ToString())) {
                if (colorMapArr_PD == null) {
                    int cnt = 0;
                    curr_colorMapArr_PD = new int[256];
                    float[] temp = new float[1024];
                    LibManager.DalvovikGetParamArray(4, 202, temp, ref cnt);
                    for (int i = 0; i < 256; i++) {
                        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)temp[i * 4], (int)temp[i * 4 + 1], (int)temp[i * 4 + 2], (int)temp[i * 4 + 3]);
                        curr_colorMapArr_PD[i] = color.ToArgb();
                    }
                    return curr_colorMapArr_PD;
                }
                return colorMapArr_PD;
            }

            if (usType.Contains(ReviewEdit)) {
                return colorMapArr_PD;
            }
            int cnt1 = 0;
            curr_colorMapArr_PD = new int[256];
            float[] arr = new float[1024];
            LibManager.DalvovikGetParamArray(4, 202, arr, ref cnt1);
            for (int i = 0; i < 256; i++) {
                System.Drawing.Color color = System.Drawing.Color.FromArgb((int)arr[i * 4], (int)arr[i * 4 + 1], (int)arr[i * 4 + 2], (int)arr[i * 4 + 3]);
                curr_colorMapArr_PD[i] = color.ToArgb();
            }
            return curr_colorMapArr_PD;
        }
        
        /// <summary>
        /// Unlike the other color-map getters, the live path does not query the library. It returns
        /// curr_colorMapArr_ElastographyCompress as last filled, so
        /// setCurrElastographyCompressColorArray must run first or the caller gets 256 zeros. The
        /// past-image fallback does refill that cache.
        /// </summary>
        public int[] getColorMapElastographyCompressValue(string usType) {
            if (usType.Contains(1.ToString())) {
                if (colorMapArr_ElastographyCompress == null) {
                    int cnt = 0;
                    float[] temp = new float[1024];
                    curr_colorMapArr_ElastographyCompress = new int[256];
                    // Uses libDalvovikGetParamArray with (2, 256), a different call from the one
                    // used for the B, C and PD maps. The loop reads the buffer with the same
                    // four-floats-per-entry layout.
                    LibManager.libDalvovikGetParamArray(2, 256, temp, ref cnt);
                    for (int i = 0; i < 256; i++) {
                        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)temp[i * 4], (int)temp[i * 4 + 1], (int)temp[i * 4 + 2], (int)temp[i * 4 + 3]);
                        curr_colorMapArr_ElastographyCompress[i] = color.ToArgb();
                    }
                    return curr_colorMapArr_ElastographyCompress;
                }
                return colorMapArr_ElastographyCompress;
            }

            if (usType.Contains(ReviewEdit)) {
                return colorMapArr_ElastographyCompress;
            }
            return curr_colorMapArr_ElastographyCompress;
        }

        /// <summary>
        /// Refreshes the live elastography table that getColorMapElastographyCompressValue returns
        /// for live usTypes. A new array is allocated each time, replacing the previous reference.
        /// </summary>
        public void setCurrElastographyCompressColorArray() {
            int cnt = 0;
            float[] temp = new float[1024];
            curr_colorMapArr_ElastographyCompress = new int[256];
            LibManager.libDalvovikGetParamArray(2, 256, temp, ref cnt);
            for (int i = 0; i < 256; i++ ) {
                System.Drawing.Color color = System.Drawing.Color.FromArgb((int)temp[i * 4], (int)temp[i * 4 + 1], (int)temp[i * 4 + 2], (int)temp[i * 4 + 3]);
                curr_colorMapArr_ElastographyCompress[i] = color.ToArgb();
            }
        }

        /// <summary>
        /// Rebuilds a saved image in three steps: reset the imported state, decide the measurement
        /// layout, then read every tag in list order into fields or onto the view. Tags the switch
        /// does not name are ignored. The returned list is never added to here, so it is always
        /// empty.
        /// </summary>
        public List<string> redrawImportImgJsonMeasureAndAnnotate(List<JObject> textJsonData, UsImageView usImageView ) {
            List<string> controlView = new List<string>();            
            this.textJsonData = textJsonData;
            // Each measurement kind has its own counter starting at -1 and incremented before use.
            // So the first Distance gets index 0 and the second gets index 1, however many
            // Ellipses or Arrows come between them.
            int annCount = -1;
            int distCount = -1;
            int ellipCount = -1;
            int arrCount = -1;
            int markCount = -1;
            int anglecount = -1;
            int polygonCount = -1;
            int adjPolygonCount = -1;
            int CCAStenosisCount = -1;
            int FOLCount = -1;
            int HipJointCount = -1;
            int OBCanineHDBDCount = -1;
            // Only these imported values are reset. Scalar fields such as depth, probeType, gain
            // or theta keep the previous image's values when the new list lacks their tags.
            colorMapArr_B = null;
            colorMapArr_C = null;
            colorMapArr_PD = null;
            colorMapArr_ElastographyCompress = null;
            colorBarSpeed = -1f;
            allDepthArrayList.Clear();
            allColorPrfArrayList.Clear();
            elastography = false;
            try {
                // Check whether measurement will draw with stacked layout (for independent legacy layout files)
                bool isStackedLayout = false;
                // Only the first MeasureDisplayMode entry counts. Its value must equal "stacked"
                // exactly, with case sensitivity, to turn the stacked layout on; any other value
                // leaves it off.
                for (int i = 0; i < this.textJsonData.Count; i++) {
                    String tagName = (String)this.textJsonData[i][JsonData.TAG];
                    if ("MeasureDisplayMode".Equals(tagName)) {
                        isStackedLayout = "stacked".Equals((String)this.textJsonData[i][JsonData.VALUE]);
                        break;
                    }
                }
                if (!isStackedLayout) {
                    // Enable overlapping shadowing feature for legacy layout
                    bool detectTwoOrMoreMeasurements = false;
                    // The flag is set as soon as one Distance, Ellipse, Angle, Polygon or
                    // AdjPolygon entry is found. Arrow, Mark, Ann and the OB or compound tags do
                    // not turn it on.
                    for (int i = 0; i < this.textJsonData.Count; i++) {
                        String tagName = (String)this.textJsonData[i][JsonData.TAG];
                        if ("Distance".Equals(tagName)) {
                            detectTwoOrMoreMeasurements = true;
                            break;
                        }
                        if ("Ellipse".Equals(tagName)) {
                            detectTwoOrMoreMeasurements = true;
                            break;
                        }
                        if ("Angle".Equals(tagName)) {
                            detectTwoOrMoreMeasurements = true;
                            break;
                        }
                        if ("Polygon".Equals(tagName)) {
                            detectTwoOrMoreMeasurements = true;
                            break;
                        }
                        if ("AdjPolygon".Equals(tagName)) {
                            detectTwoOrMoreMeasurements = true;
                            break;
                        }
                    }
                    // The view receives this setting before any measurement is imported below, so
                    // it is already in place for every import call that follows.
                    usImageView.setLegacyImportWithMeasure(detectTwoOrMoreMeasurements);
                } else {
                    // Disable overlapping shadowing feature for stacked layout (stacked layout is not legacy format)
                    usImageView.setLegacyImportWithMeasure(false);
                }
                // Entries are handled in list order. When a scalar tag repeats, the last value
                // wins, while AllDepth and AllColorPrf append one value per entry. An entry
                // without a TAG key gives a null tagName, which matches no case and is skipped.
                for ( int i = 0; i < this.textJsonData.Count; i++ ) {
                    String tagName = (String)this.textJsonData[i][JsonData.TAG];
                    switch (tagName) {
                        case "ProbeType":
                            // Integer tags use int.Parse with the current culture, while decimal
                            // tags use the invariant culture, so "12.5" is always read with a dot
                            // as separator. A malformed or missing value throws an exception that
                            // the JsonException handler below does not catch.
                            probeType = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "Depth":
                            depth = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "AllDepth":
                            allDepthArrayList.Add(float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture));
                            break;
                        case "WidthPx":
                            imageWidthPx = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "HeightPx":
                            imageHeightPx = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "ColorPrf":
                            colorPrf = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "AllColorPrf":
                            allColorPrfArrayList.Add(float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture));
                            break;
                        case "OriginXPx":
                            originXPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "OriginYPx":
                            originYPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "RPx":
                            rPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "Theta":
                            theta = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "Mode":
                            mode = int.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "Speed":
                            speed = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "Focus":
                            focus = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "RatioPx":
                            ratioPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "DepthPercentageFocus":
                            depthPercentageFocus = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "PWReverse":
                            PWReverse = Boolean.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "BaselinePWmode":
                            baselinePWmode = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        // The placeholder allocation is replaced at once by the parsed array. The
                        // stored table therefore has as many entries as the string lists numbers;
                        // for example, "[1,2,3]" gives three, not 256.
                        case "ColorMapB":
                            colorMapArr_B = new int[256];
                            colorMapArr_B = arrayStringToIntArray( (String)this.textJsonData[i][JsonData.VALUE] );
                            break;
                        case "ColorMapC":
                            colorMapArr_C = new int[256];
                            colorMapArr_C = arrayStringToIntArray( (String)this.textJsonData[i][JsonData.VALUE] );
                            break;
                        case "ColorMapPD":
                            colorMapArr_PD = new int[256];
                            colorMapArr_PD = arrayStringToIntArray( (String)this.textJsonData[i][JsonData.VALUE] );
                            break;
                        case "ProbeR":
                            probe_r = float.Parse( (String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture );
                            break;
                        case "DefpartIdx":
                            mDefpart_idx = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "RealProbeType":
                            realProbeType = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "PresetPartId":
                            presetPartId = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "IsBBMode":
                            isBBMode = Boolean.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "ColorBarSpeed":
                            colorBarSpeed = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "ColorPolarity":
                            colorPolarity = Boolean.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;                       
                        case "NeedleEnhance":
                            needleEnhance = bool.Parse( (String)this.textJsonData[i][JsonData.VALUE] );
                            break;
                        case "NeedleAngle":
                            needleAngle = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "NeedleAreaVertex":
                            needleAreaVertexArr = new float[8];
                            break;
                        case "MultiFocus":
                            multiFocus = bool.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "MultiFocusPoint":
                            multiFocusPoint = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "Gain":
                            gain = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "ColorAngle":
                            colorAngle = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "ColorAngleTan":
                            colorAngleTan = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            break;
                        case "Elastography":
                            elastography = bool.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        case "ColorMapElastographyCompress":
                            colorMapArr_ElastographyCompress = new int[256];
                            colorMapArr_ElastographyCompress = arrayStringToIntArray((String)this.textJsonData[i][JsonData.VALUE]);
                            break;
                        // Applied straight to the view rather than stored in a field. Text that
                        // bool.Parse does not accept, such as "yes", throws FormatException.
                        case "MirrorUpDown":
                            if (bool.Parse((String)this.textJsonData[i][JsonData.VALUE])) {
                                usImageView.setMirrorUpDownStatus(true);
                            } else {
                                usImageView.setMirrorUpDownStatus(false);
                            }
                            break;

                        #region START MEASURE TAG

                        // Annotation coordinates are parsed as integers and the font size as a
                        // decimal. The font-size index is converted directly from the JSON token
                        // rather than parsed from a string.
                        case "Ann":
                        annCount++;
                        setImportMeasure_Annotation( usImageView, annCount, int.Parse( (String)this.textJsonData[i][JsonData.ANN_POINT_X] ), int.Parse( (String)this.textJsonData[i][JsonData.ANN_POINT_Y] ), float.Parse( (String)this.textJsonData[i][JsonData.ANN_FONTSIZE], CultureInfo.InvariantCulture ), (String)this.textJsonData[i][JsonData.ANN_TEXT], (int)this.textJsonData[i][JsonData.ANN_FONTSIZE_IDX] );                              
                            break;
                        // Coordinates are parsed as integers, so a saved value like "12.0" throws
                        // FormatException. The saved distance, the parsed color and the layout
                        // flag are passed along to the view.
                        case "Distance":
                            distCount++;
                            setImportMeasure_Distance( usImageView, distCount, int.Parse( (String)this.textJsonData[i][JsonData.DIST_POINT1_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.DIST_POINT1_Y], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.DIST_POINT2_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.DIST_POINT2_Y], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.DISTANCE], CultureInfo.InvariantCulture ), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            break;
                        case "Ellipse":
                            ellipCount++;
                            setImportMeasure_Ellipse( usImageView, ellipCount, int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT1_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT1_Y], CultureInfo.InvariantCulture ),
                                int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT2_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT2_Y], CultureInfo.InvariantCulture ),
                                int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT3_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT3_Y], CultureInfo.InvariantCulture ),
                                int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT4_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT4_Y], CultureInfo.InvariantCulture ),
                                int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT_MID_X], CultureInfo.InvariantCulture ), int.Parse( (String)this.textJsonData[i][JsonData.ELLI_POINT_MID_Y], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.AREA], CultureInfo.InvariantCulture ), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            break;
                        // Arrows carry two integer points and a color but no layout flag.
                        case "Arrow":
                            arrCount++;
                            setImportMeasure_Arrow(usImageView, arrCount, int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT1_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT1_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT2_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT2_Y], CultureInfo.InvariantCulture), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]));
                            break;
                        // Mark points use int.Parse without a culture and carry a resource id
                        // string instead of a color.
                        case "Mark":
                            markCount++;                           
                            setImportMeasure_Mark( usImageView, markCount, int.Parse( (String)this.textJsonData[i][JsonData.MARK_POINT_X] ), int.Parse( (String)this.textJsonData[i][JsonData.MARK_POINT_Y] ), (string)this.textJsonData[i][JsonData.RES_ID] );
                            break;

                        // The three points are parsed as decimals, but the saved angle is parsed
                        // as an integer, so "45.5" would throw FormatException.
                        case "Angle":
                            anglecount++;
                            setImportMeasure_Angle( usImageView, anglecount, float.Parse( (String)this.textJsonData[i][JsonData.ANG_PEAK_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ANG_PEAK_Y], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ANG_LEFT_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ANG_LEFT_Y], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ANG_RIGHT_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ANG_RIGHT_Y], CultureInfo.InvariantCulture ),
                                int.Parse( (String)this.textJsonData[i][JsonData.ANGLE], CultureInfo.InvariantCulture ), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            break;
                        // The counter is bumped before the empty check, so a polygon with no X
                        // points still uses up its index and the next polygon gets the following
                        // one. The break inside the check only leaves the switch, moving on to the
                        // next entry.
                        case "Polygon":
                            polygonCount++;
                            string polyXContent = (String)textJsonData[i][JsonData.POLY_ALL_X];
                            if ( string.IsNullOrEmpty( polyXContent ) ) {
                                break;
                            }
                            setImportMeasure_Polygon( usImageView, polygonCount, (String)textJsonData[i][JsonData.POLY_ALL_X], (String)textJsonData[i][JsonData.POLY_ALL_Y], float.Parse( (String)textJsonData[i][JsonData.POLY_START_X], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.POLY_START_Y], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.POLY_MOUSE_X], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.POLY_MOUSE_Y], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.AREA], CultureInfo.InvariantCulture ),
                                ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            break;
                        // Same handling as Polygon, including the index that is consumed even when
                        // the X list is empty.
                        case "AdjPolygon":
                            adjPolygonCount++;
                            string adjPolyXContent = (String)textJsonData[i][JsonData.POLY_ALL_X];
                            if( string.IsNullOrEmpty( adjPolyXContent ) ) {
                                break;
                            }
                            setImportMeasure_AdjPolygon( usImageView, adjPolygonCount, (String)textJsonData[i][JsonData.POLY_ALL_X], (String)textJsonData[i][JsonData.POLY_ALL_Y], float.Parse( (String)textJsonData[i][JsonData.POLY_START_X], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.POLY_START_Y], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.POLY_MOUSE_X], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.POLY_MOUSE_Y], CultureInfo.InvariantCulture ), float.Parse( (String)textJsonData[i][JsonData.AREA], CultureInfo.InvariantCulture ),
                                ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            break;
                        // Both tags share one layout: DISTANCE_GROUP must hold at least two
                        // distance objects, read by position. A shorter list throws
                        // ArgumentOutOfRangeException, which escapes this method. Point values are
                        // converted directly from the JSON tokens rather than parsed from strings.
                        case "CCAStenosis":
                        case "FOL":
                            List<JObject> distJObjList = textJsonData[i][JsonData.DISTANCE_GROUP].ToObject<List<JObject>>();
                            // First
                            JObject distFirstJObj = distJObjList[0];
                            int distFirstPoint1X = (int) distFirstJObj[JsonData.DIST_POINT1_X];
                            int distFirstPoint1Y = (int) distFirstJObj[JsonData.DIST_POINT1_Y];
                            int distFirstPoint2X = (int) distFirstJObj[JsonData.DIST_POINT2_X];
                            int distFirstPoint2Y = (int) distFirstJObj[JsonData.DIST_POINT2_Y];
                            // Second
                            JObject distSecondJObj = distJObjList[1];
                            int distSecondPoint1X = (int) distSecondJObj[JsonData.DIST_POINT1_X];
                            int distSecondPoint1Y = (int) distSecondJObj[JsonData.DIST_POINT1_Y];
                            int distSecondPoint2X = (int) distSecondJObj[JsonData.DIST_POINT2_X];
                            int distSecondPoint2Y = (int) distSecondJObj[JsonData.DIST_POINT2_Y];
                            // Draw color must assigned via first object which is need for FOL only.
                            Color distColor = ColorParser.ParseJsonColor((string) distFirstJObj[JsonData.DRAW_COLOR]);
                            // The tag name decides which counter advances and which wrapper
                            // receives the eight point values. CCAStenosis takes no color
                            // argument.
                            if ( tagName.Equals( "CCAStenosis" ) ) {
                                CCAStenosisCount++;
                                setImportMeasure_CCAStenosis(usImageView, CCAStenosisCount,
                                    distFirstPoint1X,   distFirstPoint1Y,   distFirstPoint2X,   distFirstPoint2Y,
                                    distSecondPoint1X,  distSecondPoint1Y,  distSecondPoint2X,  distSecondPoint2Y);
                            } else {
                                FOLCount++;
                                setImportMeasure_FOL(usImageView, FOLCount,
                                    distFirstPoint1X,   distFirstPoint1Y,   distFirstPoint2X,   distFirstPoint2Y,
                                    distSecondPoint1X,  distSecondPoint1Y,  distSecondPoint2X,  distSecondPoint2Y, distColor);
                            }
                            break;
                        // LINE_GROUP is read by position: base line, bone-top line, cartilage
                        // line, then a horizontal line. The first three each carry start, end and
                        // two tracking points; the fourth carries only start and end. Fewer than
                        // four entries throw ArgumentOutOfRangeException.
                        case "HipJoint":
                            List<JObject> lineJObjList = textJsonData[i][JsonData.LINE_GROUP].ToObject<List<JObject>>();
                            // LineBase
                            JObject lineBaseJObj = lineJObjList[0];
                            float lineBase_sx = (float) lineBaseJObj[JsonData.Line_SATRT_X];
                            float lineBase_sy = (float) lineBaseJObj[JsonData.Line_SATRT_Y];
                            float lineBase_ex = (float) lineBaseJObj[JsonData.Line_END_X];
                            float lineBase_ey = (float) lineBaseJObj[JsonData.Line_END_Y];
                            float lineBase_stx = (float) lineBaseJObj[JsonData.Line_SATRT_TRACK_X];
                            float lineBase_sty = (float) lineBaseJObj[JsonData.Line_SATRT_TRACK_Y];
                            float lineBase_etx = (float) lineBaseJObj[JsonData.Line_END_TRACK_X];
                            float lineBase_ety = (float) lineBaseJObj[JsonData.Line_END_TRACK_Y];
                            // LineBoneTop
                            JObject lineBoneTopJObj = lineJObjList[1];
                            float lineBoneTop_sx = (float) lineBoneTopJObj[JsonData.Line_SATRT_X];
                            float lineBoneTop_sy = (float) lineBoneTopJObj[JsonData.Line_SATRT_Y];
                            float lineBoneTop_ex = (float) lineBoneTopJObj[JsonData.Line_END_X];
                            float lineBoneTop_ey = (float) lineBoneTopJObj[JsonData.Line_END_Y];
                            float lineBoneTop_stx = (float) lineBoneTopJObj[JsonData.Line_SATRT_TRACK_X];
                            float lineBoneTop_sty = (float) lineBoneTopJObj[JsonData.Line_SATRT_TRACK_Y];
                            float lineBoneTop_etx = (float) lineBoneTopJObj[JsonData.Line_END_TRACK_X];
                            float lineBoneTop_ety = (float) lineBoneTopJObj[JsonData.Line_END_TRACK_Y];
                            // LineCartilage
                            JObject lineCartilageJObj = lineJObjList[2];
                            float lineCartilage_sx = (float) lineCartilageJObj[JsonData.Line_SATRT_X];
                            float lineCartilage_sy = (float) lineCartilageJObj[JsonData.Line_SATRT_Y];
                            float lineCartilage_ex = (float) lineCartilageJObj[JsonData.Line_END_X];
                            float lineCartilage_ey = (float) lineCartilageJObj[JsonData.Line_END_Y];
                            float lineCartilage_stx = (float) lineCartilageJObj[JsonData.Line_SATRT_TRACK_X];
                            float lineCartilage_sty = (float) lineCartilageJObj[JsonData.Line_SATRT_TRACK_Y];
                            float lineCartilage_etx = (float) lineCartilageJObj[JsonData.Line_END_TRACK_X];
                            float lineCartilage_ety = (float) lineCartilageJObj[JsonData.Line_END_TRACK_Y];
                            // HorizontalLine
                            JObject horLineJObj = lineJObjList[3];
                            float horizontalLine_sx = (float) horLineJObj[JsonData.Line_SATRT_X];
                            float horizontalLine_sy = (float) horLineJObj[JsonData.Line_SATRT_Y];
                            float horizontalLine_ex = (float) horLineJObj[JsonData.Line_END_X];
                            float horizontalLine_ey = (float) horLineJObj[JsonData.Line_END_Y];
                            // Remaining attributes
                            float alpha = (float) textJsonData[i][JsonData.ANG_ALPHA];
                            float beta = (float) textJsonData[i][JsonData.ANG_BETA];
                            int direction = (int) textJsonData[i][JsonData.DIRECTION_ID];
                            Color paint = ColorParser.ParseJsonColor((string) textJsonData[i][JsonData.DRAW_COLOR]);
                            // Done
                            HipJointCount++;
                            setImportMeasure_HipJoint(usImageView, HipJointCount,
                                lineBase_sx,    lineBase_sy,    lineBase_ex,    lineBase_ey,
                                lineBase_stx,   lineBase_sty,   lineBase_etx,   lineBase_ety,
                                lineBoneTop_sx,     lineBoneTop_sy,     lineBoneTop_ex,     lineBoneTop_ey,
                                lineBoneTop_stx,    lineBoneTop_sty,    lineBoneTop_etx,    lineBoneTop_ety,
                                lineCartilage_sx,   lineCartilage_sy,   lineCartilage_ex,   lineCartilage_ey,
                                lineCartilage_stx,  lineCartilage_sty,  lineCartilage_etx,  lineCartilage_ety,
                                horizontalLine_sx,  horizontalLine_sy,  horizontalLine_ex,  horizontalLine_ey,
                                alpha,  beta,   direction,  paint);
                            break;

                        #endregion

                        #region START OB MEASURE TAG

                        // All these tags share one import path. The tag name itself is passed to
                        // the view in place of an index, so no counter is kept for them.
                        case "Distance_OB_FL":
                        case "Distance_OB_GS":
                        case "Distance_OB_CM":
                        case "Distance_OB_TL":
                        case "Distance_OB_HL":
                        case "Distance_OB_UL":
                        case "Distance_OB_NF":
                        case "Distance_OB_NT":
                        case "Distance_OB_IT":
                        case "Distance_OB_BPD":
                        case "Distance_OB_CRL":
                        case "Distance_OB_CxL":
                        case "Distance_OB_TCD":
                        case "Distance_OB_IOD":
                        case "Distance_OB_OOD":
                        case "Distance_OB_FIB":
                        case "Distance_OB_RAD":
                        case "Distance_OB_LVD":
                        case "Distance_OB_AF_SDP":
                        case "Distance_OB_BOVINE_BPD":
                        case "Distance_OB_BOVINE_CRL":
                        case "Distance_OB_EQUINE_EOD":
                        case "Distance_OB_CANINE_CRL":
                        case"Distance_OB_OVINE_BPD":
                        case"Distance_OB_OVINE_CRL":
                        case"Distance_OB_EQUINE_CD":
                        case"Distance_OB_FELINE_HD":
                        case"Distance_OB_CANINE_HD":
                        case"Distance_OB_FELINE_BD":
                        case"Distance_OB_CANINE_BD":
                        case "Distance_OB_CANINE_GS":
                        case "Distance_OB_PORCINE_BPD":
                        case "Distance_OB_PORCINE_CRL":
                            String gA = "";
                            if( textJsonData[i].ContainsKey( JsonData.OB_GESTATIONAL_AGE ) && ( (string)textJsonData[i][JsonData.OB_GESTATIONAL_AGE] ) != null ) {
                                gA = (String)textJsonData[i][JsonData.OB_GESTATIONAL_AGE];
                            }
                            // The gestational-age argument is read straight from the entry and is
                            // null when the key is absent. The points and distance are converted
                            // directly from JSON tokens.
                            setImportOBMeasure_Distance(usImageView, tagName,
                                (int)textJsonData[i][JsonData.DIST_POINT1_X], (int) textJsonData[i][JsonData.DIST_POINT1_Y],
                                (int)textJsonData[i][JsonData.DIST_POINT2_X], (int)textJsonData[i][JsonData.DIST_POINT2_Y], (float)textJsonData[i][JsonData.DISTANCE],ColorParser.ParseJsonColor((string)textJsonData[i][JsonData.DRAW_COLOR]),
                                (string)textJsonData[i][JsonData.OB_GESTATIONAL_AGE]
                                );
                            break;
                        // Takes the first two objects of DISTANCE_GROUP by position, each with its
                        // own color. These entries are counted with OBCanineHDBDCount, so the
                        // first gets index 0.
                        case "Distance_OB_CANINE_HD_BD":
                            OBCanineHDBDCount++;
                            List<JObject> distHD_BD_JObjList = textJsonData[i][JsonData.DISTANCE_GROUP].ToObject<List<JObject>>();
                            // First
                            JObject hd_d_FirstJObj = distHD_BD_JObjList[0];
                            int hdP1X = (int)hd_d_FirstJObj[JsonData.DIST_POINT1_X];
                            int hdP1Y = (int)hd_d_FirstJObj[JsonData.DIST_POINT1_Y];
                            int hdP2X = (int)hd_d_FirstJObj[JsonData.DIST_POINT2_X];
                            int hdP2Y = (int)hd_d_FirstJObj[JsonData.DIST_POINT2_Y];
                            // Second
                            JObject bd_d_SecondJObj = distHD_BD_JObjList[1];
                            int bdP1X = (int)bd_d_SecondJObj[JsonData.DIST_POINT1_X];
                            int bdP1Y = (int)bd_d_SecondJObj[JsonData.DIST_POINT1_Y];
                            int bdP2X = (int)bd_d_SecondJObj[JsonData.DIST_POINT2_X];
                            int bdP2Y = (int)bd_d_SecondJObj[JsonData.DIST_POINT2_Y];

                            setImportOBCanineHDBD(usImageView, OBCanineHDBDCount,
                                    hdP1X,  hdP1Y,  hdP2X,  hdP2Y,
                                    bdP1X, bdP1Y, bdP2X, bdP2Y, ColorParser.ParseJsonColor((string)hd_d_FirstJObj[JsonData.DRAW_COLOR]), ColorParser.ParseJsonColor((string)bd_d_SecondJObj[JsonData.DRAW_COLOR]),
                                    (string)textJsonData[i][JsonData.OB_GESTATIONAL_AGE]
                                    );
                            break;

                        // Each quadrant entry carries its own line plus all four quadrant
                        // distances and the AFI value. These are passed on together with the tag
                        // name.
                        case "Distance_OB_Q1":
                        case "Distance_OB_Q2":
                        case "Distance_OB_Q3":
                        case "Distance_OB_Q4":
                            setImportOBMeasure_Q1ToQ4(usImageView, tagName, (int)textJsonData[i][JsonData.DIST_POINT1_X], (int)textJsonData[i][JsonData.DIST_POINT1_Y],
                                (int)textJsonData[i][JsonData.DIST_POINT2_X], (int)textJsonData[i][JsonData.DIST_POINT2_Y],
                                (float)textJsonData[i][JsonData.DISTANCE_Q1],
                                (float)textJsonData[i][JsonData.DISTANCE_Q2],
                                (float)textJsonData[i][JsonData.DISTANCE_Q3],
                                (float)textJsonData[i][JsonData.DISTANCE_Q4],
                                (float)textJsonData[i][JsonData.DISTANCE_AFI],ColorParser.ParseJsonColor((string)textJsonData[i][JsonData.DRAW_COLOR]));
                            break;

                        // The saved perimeter is passed instead of an area, along with the
                        // gestational age, which is null when the key is absent.
                        case "Ellipse_OB_AC":
                        case "Ellipse_OB_HC":
                            String gAE = "";
                            if( textJsonData[i].ContainsKey( JsonData.OB_GESTATIONAL_AGE ) && ( (string)textJsonData[i][JsonData.OB_GESTATIONAL_AGE] ) != null ) {
                                gAE = (String)textJsonData[i][JsonData.OB_GESTATIONAL_AGE];
                            }
                            setImportOBMeasure_Ellipse(usImageView, tagName, (int)textJsonData[i][JsonData.ELLI_POINT1_X], (int)textJsonData[i][JsonData.ELLI_POINT1_Y],
                                (int)textJsonData[i][JsonData.ELLI_POINT2_X], (int)textJsonData[i][JsonData.ELLI_POINT2_Y],
                                (int)textJsonData[i][JsonData.ELLI_POINT3_X], (int)textJsonData[i][JsonData.ELLI_POINT3_Y],
                                (int)textJsonData[i][JsonData.ELLI_POINT4_X], (int)textJsonData[i][JsonData.ELLI_POINT4_Y],
                                (int)textJsonData[i][JsonData.ELLI_POINT_MID_X], (int)textJsonData[i][JsonData.ELLI_POINT_MID_Y],
                                (float)textJsonData[i][JsonData.PERIMETER],ColorParser.ParseJsonColor((string)textJsonData[i][JsonData.DRAW_COLOR]),
                                (string)textJsonData[i][JsonData.OB_GESTATIONAL_AGE]
                                );
                            break;

                        #endregion

                        // Four ball points plus the theta, depth and radius values are parsed with
                        // the invariant culture and handed to the view in one call. A later ROI
                        // entry is imported again after an earlier one.
                        case "ROI":
                            setImportROI( usImageView,
                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL0_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL0_Y], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL1_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL1_Y], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL2_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL2_Y], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL3_X], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ROI_BALL3_Y], CultureInfo.InvariantCulture ),

                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_DIFF_THETA], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ROI_START_THETA], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_DEPTH], CultureInfo.InvariantCulture ), float.Parse( (String)this.textJsonData[i][JsonData.ROI_START_R], CultureInfo.InvariantCulture ),
                                float.Parse( (String)this.textJsonData[i][JsonData.ROI_END_R], CultureInfo.InvariantCulture )
                            );
                            break;
                    }
                }
            } catch( Newtonsoft.Json.JsonException e ) {                
                Console.WriteLine( e.StackTrace );
            }
            return controlView;
        }

        /// <summary>
        /// Reads the same parameter tags and basic measurement tags as the import method but skips
        /// the reset step and the legacy-layout check. MirrorUpDown, Ann and the compound and OB
        /// tags fall to the default branch. allDepthArrayList is not cleared, so AllDepth values
        /// are added to those left by an earlier call. The *Info tags are returned as text.
        /// </summary>
        public List<String> redrawReviewEditJsonMeasureAndAnnotate( List<JObject> textJsonData, UsImageView usImageView ) {
           
            List<String> controlView = new List<string>();
            this.textJsonData = textJsonData;
            int distCount = -1;
            int ellipCount = -1;
            int arrCount = -1;
            int markCount = -1;
            int anglecount = -1;
            int polygonCount = -1;
            int adjPolygonCount = -1;
            try {
                // Check whether measurement will draw with stacked layout (for independent legacy layout files)
                bool isStackedLayout = false;
                for (int i = 0; i < this.textJsonData.Count; i++) {
                    String tagName = (String)this.textJsonData[i][JsonData.TAG];
                    if ("MeasureDisplayMode".Equals(tagName)) {
                        isStackedLayout = "stacked".Equals((String)this.textJsonData[i][JsonData.VALUE]);
                        break;
                    }
                }
                for (int i = 0; i < this.textJsonData.Count; i++) {
                    String tagName = (String)this.textJsonData[i][JsonData.TAG];
                    // Handled tags end with continue, which skips the text step after the switch.
                    // Only the *Info cases use break to reach that step, and unknown tags take the
                    // default continue.
                    switch (tagName) {
                        case "ProbeType":
                            probeType = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "Depth":
                            depth = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "AllDepth":
                            allDepthArrayList.Add(float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture));
                            continue;
                        case "WidthPx":
                            imageWidthPx = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "HeightPx":
                            imageHeightPx = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorPrf":
                            colorPrf = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "AllColorPrf":
                            allColorPrfArrayList.Add(float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture));
                            continue;
                        case "OriginXPx":
                            originXPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "OriginYPx":
                            originYPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "RPx":
                            rPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "Theta":
                            theta = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "Mode":
                            mode = int.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "Speed":
                            speed = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "Focus":
                            focus = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "RatioPx":
                            ratioPx = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "DepthPercentageFocus":
                            depthPercentageFocus = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "PWReverse":
                            PWReverse = Boolean.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "BaselinePWmode":
                            baselinePWmode = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorMapB":
                            colorMapArr_B = new int[256];
                            colorMapArr_B = arrayStringToIntArray((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorMapC":
                            colorMapArr_C = new int[256];
                            colorMapArr_C = arrayStringToIntArray((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorMapPD":
                            colorMapArr_PD = new int[256];
                            colorMapArr_PD = arrayStringToIntArray((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ProbeR":
                            probe_r = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "DefpartIdx":
                            mDefpart_idx = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "RealProbeType":
                            realProbeType = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "PresetPartId":
                            presetPartId = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "IsBBMode":
                            isBBMode = Boolean.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorBarSpeed":
                            colorBarSpeed = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "ColorPolarity":
                            colorPolarity = Boolean.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "NeedleEnhance":
                            needleEnhance = bool.Parse( (String)this.textJsonData[i][JsonData.VALUE] );
                            continue;
                        case "NeedleAngle":
                            needleAngle = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "NeedleAreaVertex":
                            needleAreaVertexArr = new float[8];
                            continue;
                        case "MultiFocus":
                            multiFocus = bool.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "MultiFocusPoint":
                            multiFocusPoint = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "Gain":
                            gain = int.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorAngle":
                            colorAngle = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "ColorAngleTan":
                            colorAngleTan = float.Parse((String)this.textJsonData[i][JsonData.VALUE], CultureInfo.InvariantCulture);
                            continue;
                        case "Elastography":
                            elastography = bool.Parse((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        case "ColorMapElastographyCompress":
                            colorMapArr_ElastographyCompress = new int[256];
                            colorMapArr_ElastographyCompress = arrayStringToIntArray((String)this.textJsonData[i][JsonData.VALUE]);
                            continue;
                        #region START MEASURE TAG

                        case "Distance":
                            distCount++;
                            setImportMeasure_Distance(usImageView, distCount, int.Parse((String)this.textJsonData[i][JsonData.DIST_POINT1_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.DIST_POINT1_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.DIST_POINT2_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.DIST_POINT2_Y], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.DISTANCE], CultureInfo.InvariantCulture), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            continue;

                        case "Ellipse":
                            ellipCount++;
                            setImportMeasure_Ellipse(usImageView, ellipCount, int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT1_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT1_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT2_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT2_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT3_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT3_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT4_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT4_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT_MID_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ELLI_POINT_MID_Y], CultureInfo.InvariantCulture),
                                float.Parse((String)this.textJsonData[i][JsonData.AREA], CultureInfo.InvariantCulture), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            continue;

                        case "Arrow":
                            arrCount++;
                            setImportMeasure_Arrow(usImageView, arrCount, int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT1_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT1_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT2_X], CultureInfo.InvariantCulture), int.Parse((String)this.textJsonData[i][JsonData.ARR_POINT2_Y], CultureInfo.InvariantCulture), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]));
                            continue;

                        case "Mark":
                            markCount++;
                            setImportMeasure_Mark(usImageView, markCount, int.Parse((String)this.textJsonData[i][JsonData.MARK_POINT_X]), int.Parse((String)this.textJsonData[i][JsonData.MARK_POINT_Y]), (string)this.textJsonData[i][JsonData.RES_ID]);
                            continue;

                        case "Angle":
                            anglecount++;
                            setImportMeasure_Angle(usImageView, anglecount, float.Parse((String)this.textJsonData[i][JsonData.ANG_PEAK_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ANG_PEAK_Y], CultureInfo.InvariantCulture),
                                float.Parse((String)this.textJsonData[i][JsonData.ANG_LEFT_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ANG_LEFT_Y], CultureInfo.InvariantCulture),
                                float.Parse((String)this.textJsonData[i][JsonData.ANG_RIGHT_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ANG_RIGHT_Y], CultureInfo.InvariantCulture),
                                int.Parse((String)this.textJsonData[i][JsonData.ANGLE], CultureInfo.InvariantCulture), ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            continue;

                        case "Polygon":
                            polygonCount++;
                            string polyXContent = (String)textJsonData[i][JsonData.POLY_ALL_X];
                            // The continue moves to the next entry after the counter has already
                            // advanced, so the skipped polygon's index is consumed just as in the
                            // import method.
                            if ( string.IsNullOrEmpty( polyXContent ) ) {
                                continue;
                            }
                            setImportMeasure_Polygon(usImageView, polygonCount, (String)textJsonData[i][JsonData.POLY_ALL_X], (String)textJsonData[i][JsonData.POLY_ALL_Y], float.Parse((String)textJsonData[i][JsonData.POLY_START_X], CultureInfo.InvariantCulture), float.Parse((String)textJsonData[i][JsonData.POLY_START_Y], CultureInfo.InvariantCulture), float.Parse((String)textJsonData[i][JsonData.POLY_MOUSE_X], CultureInfo.InvariantCulture), float.Parse((String)textJsonData[i][JsonData.POLY_MOUSE_Y], CultureInfo.InvariantCulture), float.Parse((String)textJsonData[i][JsonData.AREA], CultureInfo.InvariantCulture),
                                ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            continue;

                        case "AdjPolygon":
                            adjPolygonCount++;
                            string adjPolyXContent = (String)textJsonData[i][JsonData.POLY_ALL_X];
                            if (string.IsNullOrEmpty(adjPolyXContent)) {
                                continue;
                            }
                            setImportMeasure_AdjPolygon(usImageView, adjPolygonCount, (String)this.textJsonData[i][JsonData.POLY_ALL_X], (String)this.textJsonData[i][JsonData.POLY_ALL_Y], float.Parse((String)this.textJsonData[i][JsonData.POLY_START_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.POLY_START_Y], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.POLY_MOUSE_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.POLY_MOUSE_Y], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.AREA], CultureInfo.InvariantCulture),
                                ColorParser.ParseJsonColor((string)this.textJsonData[i][JsonData.DRAW_COLOR]), isStackedLayout);
                            continue;

                        #endregion

                        case "ROI":
                            setImportROI(usImageView,
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL0_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL0_Y], CultureInfo.InvariantCulture),
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL1_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL1_Y], CultureInfo.InvariantCulture),
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL2_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL2_Y], CultureInfo.InvariantCulture),
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL3_X], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ROI_BALL3_Y], CultureInfo.InvariantCulture),
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_DIFF_THETA], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ROI_START_THETA], CultureInfo.InvariantCulture),
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_DEPTH], CultureInfo.InvariantCulture), float.Parse((String)this.textJsonData[i][JsonData.ROI_START_R], CultureInfo.InvariantCulture),
                                 float.Parse((String)this.textJsonData[i][JsonData.ROI_END_R], CultureInfo.InvariantCulture)
                                 );
                            continue;

                        // register REVIEW EDIT TEXT DATA for History
                        case "DepthInfo":
                            break;
                        case "GainInfo":
                            break;
                        case "GrayMapInfo":
                            break;
                        case "VoltageInfo":
                            break;
                        case "TransducerInfo":
                            break;
                        case "PresetInfo":
                            break;
                        case "MiInfo":
                            break;
                        case "DRInfo":
                            break;
                        case "RxInfo":
                            break;
                        case "TiInfo":
                            break;
                        case "CompoundInfo":
                            break;
                        case "BeamformInfo":
                            break;
                        default:
                            continue;
                    }

                    // Each *Info entry becomes one "tag;value" string, kept in list order. For
                    // example, a GainInfo entry with value "60" gives "GainInfo;60", and a missing
                    // VALUE gives "GainInfo;".
                    string tagValue = (string)this.textJsonData[i][JsonData.VALUE];
                    string infoString = tagName + ";" + tagValue;
                    controlView.Add(infoString);
                }
            } catch (Newtonsoft.Json.JsonException e) {
                // Same handling as the import method: only JSON errors are swallowed. The partly
                // built list is still returned to the caller.
                Console.WriteLine(e.StackTrace);
            }            

            return controlView;
        }
                
        /// <summary>
        /// Each import wrapper selects the index on the view first and then starts the import with
        /// that same index.
        /// </summary>
        private void setImportMeasure_Annotation( UsImageView usImageView, int idx, int pointX, int pointY, float fontsize, String anntext, int fontsize_idx ) {
            usImageView.SetAnnotateIndex( idx );
            usImageView.StartImportAnnotation( idx, pointX, pointY, fontsize, anntext, fontsize_idx );
        }

        /// <summary>
        /// Passes two false flags and an empty string as fixed extra arguments alongside the saved
        /// points, distance, color and layout flag.
        /// </summary>
        private void setImportMeasure_Distance( UsImageView usImageView,int idx, int p1x, int p1y, int p2x, int p2y, float distance,Color color,bool isStacked ) {
            usImageView.SetDistanceIndex( idx );
            usImageView.StartImportDistance( idx, p1x, p1y, p2x, p2y, distance,color, false, false, "",isStacked );
        }

        private void setImportMeasure_Ellipse( UsImageView usImageView, int idx, int p1x, int p1y, int p2x, int p2y,
            int p3x, int p3y, int p4x, int p4y, int MidX, int MidY, float area,Color color, bool isStacked ) {
            // Selects the ellipse index, then imports the four axis points, the midpoint, the
            // saved area and the color.
            usImageView.SetEllipseIndex( idx );
            usImageView.StartImportEllipse( idx, p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, MidX, MidY, area,color, isStacked );
        }

        private void setImportMeasure_Arrow( UsImageView usImageView, int idx, int p1x, int p1y, int p2x, int p2y,Color color ) {
            usImageView.SetArrowIndex( idx );
            usImageView.startImportArrow( idx, p1x, p1y, p2x, p2y,color );
        }

        private void setImportMeasure_Mark( UsImageView usImageView, int idx, int px, int py, string resId ) {
            usImageView.SetMarkIndex( idx );
            usImageView.startImportMark( idx, px, py, resId );
        }

        private void setImportMeasure_Angle( UsImageView usImageView, int idx, float peakX, float peakY, float leftX, float leftY,
            float rightX, float rightY, int angle,Color color, bool isStacked ) {
            // Selects the angle index, then passes the peak point, both arm points, the saved
            // angle, color and layout flag.
            usImageView.SetAngleIndex( idx );
            usImageView.StartImportAngle( idx, peakX, peakY, leftX, leftY, rightX, rightY, angle,color, isStacked );
        }

        /// <summary>
        /// Splits the comma-separated coordinate strings and parses each piece with the invariant
        /// culture; for example, "1.5,2,3" becomes 1.5, 2 and 3. Empty pieces, such as one after a
        /// trailing comma, throw FormatException. The X and Y counts are not compared before the
        /// lists go to the view.
        /// </summary>
        private void setImportMeasure_Polygon( UsImageView usImageView, int idx, String pointXs, String pointYs, float startX, float startY, float mouseX, float mouseY, float area, Color color, bool isStacked ) {
            usImageView.SetPolygonIndex( idx );
            string[] strX = pointXs.Split( ',' );
            float[] pXs = new float[strX.Length];
            List<float> pXsList = new List<float>( strX.Length );
            for ( int i = 0; i < strX.Length; i++ ) {
                pXs[i] = float.Parse( strX[i], CultureInfo.InvariantCulture );
                pXsList.Add( pXs[i] );
            }
            string[] strY = pointYs.Split( ',' );
            float[] pYs = new float[strY.Length];
            List<float> pYsList = new List<float>( strY.Length );
            for ( int i = 0; i < strY.Length; i++ ) {
                pYs[i] = float.Parse( strY[i], CultureInfo.InvariantCulture );
                pYsList.Add( pYs[i] );
            }
            usImageView.StartImportPolygon( idx, pXsList, pYsList, startX, startY, mouseX, mouseY, area, color, isStacked );
        }

        /// <summary>
        /// Same parsing as setImportMeasure_Polygon, ending in StartImportAdjPolygon instead of
        /// StartImportPolygon.
        /// </summary>
        private void setImportMeasure_AdjPolygon( UsImageView usImageView, int idx, String pointXs, String pointYs, float startX, float startY, float mouseX, float mouseY, float area, Color color, bool isStacked ) {
            usImageView.SetAdjPolygonIndex( idx );
            string[] strX = pointXs.Split( ',' );
            float[] pXs = new float[strX.Length];
            List<float> pXsList = new List<float>( strX.Length );
            for ( int i = 0; i < strX.Length; i++ ) {
                pXs[i] = float.Parse( strX[i], CultureInfo.InvariantCulture );
                pXsList.Add( pXs[i] );
            }
            string[] strY = pointYs.Split( ',' );
            float[] pYs = new float[strY.Length];
            List<float> pYsList = new List<float>( strY.Length );
            for ( int i = 0; i < strY.Length; i++ ) {
                pYs[i] = float.Parse( strY[i], CultureInfo.InvariantCulture );
                pYsList.Add( pYs[i] );
            }
            usImageView.StartImportAdjPolygon( idx, pXsList, pYsList, startX, startY, mouseX, mouseY, area, color, isStacked );
        }

        /// <summary>
        /// Selects the index, then imports the two distances' endpoints; no color is passed for
        /// this measurement.
        /// </summary>
        private void setImportMeasure_CCAStenosis( UsImageView usImageView, int idx, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y ) {
            usImageView.SetCCAStenosisIndex( idx );
            usImageView.startImportCCAStenosis( idx, d1_p1x, d1_p1y, d1_p2x, d1_p2y, d2_p1x, d2_p1y, d2_p2x, d2_p2y );
        }

        /// <summary>
        /// Selects the FOL index, then imports both distances with the color taken from the first
        /// distance object.
        /// </summary>
        private void setImportMeasure_FOL( UsImageView usImageView, int idx, int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y, Color paint ) {
            usImageView.setFOLIndex( idx );
            usImageView.startImportFOL( idx, d1_p1x, d1_p1y, d1_p2x, d1_p2y, d2_p1x, d2_p1y, d2_p2x, d2_p2y, paint );
        }

        /// <summary>
        /// Selects the index and forwards all thirty-two geometry, angle and direction values plus
        /// the color in the order they were read.
        /// </summary>
        private void setImportMeasure_HipJoint( UsImageView usImageView, int idx, float lineBase_sx, float lineBase_sy, float lineBase_ex, float lineBase_ey, float lineBase_stx, float lineBase_sty, float lineBase_etx, float lineBase_ety, float lineBoneTop_sx, float lineBoneTop_sy, float lineBoneTop_ex, float lineBoneTop_ey, float lineBoneTop_stx, float lineBoneTop_sty, float lineBoneTop_etx, float lineBoneTop_ety, float lineCartilage_sx, float lineCartilage_sy, float lineCartilage_ex, float lineCartilage_ey, float lineCartilage_stx, float lineCartilage_sty, float lineCartilage_etx, float lineCartilage_ety, float horizontalLine_sx, float horizontalLine_sy, float horizontalLine_ex, float horizontalLine_ey, float alpha, float beta, int direction, Color color ) {
            usImageView.SetHipJointIndex( idx );
            usImageView.startImportHipJoint( idx, lineBase_sx, lineBase_sy, lineBase_ex, lineBase_ey, lineBase_stx, lineBase_sty, lineBase_etx, lineBase_ety, lineBoneTop_sx,lineBoneTop_sy, lineBoneTop_ex, lineBoneTop_ey, lineBoneTop_stx, lineBoneTop_sty, lineBoneTop_etx, lineBoneTop_ety, lineCartilage_sx, lineCartilage_sy, lineCartilage_ex, lineCartilage_ey, lineCartilage_stx, lineCartilage_sty, lineCartilage_etx, lineCartilage_ety, horizontalLine_sx, horizontalLine_sy, horizontalLine_ex, horizontalLine_ey, alpha, beta, direction, color );
        }

        /// <summary>
        /// OB wrappers without a counter set no index; the view receives the tag name in place of
        /// one.
        /// </summary>
        private void setImportOBMeasure_Distance( UsImageView usImageView, String tag, int p1x, int p1y, int p2x, int p2y,float distance, Color color, String GA ) {
            usImageView.startImportOBMeasure(tag, p1x, p1y, p2x, p2y, distance,color,GA);
        }

        /// <summary>
        /// Unlike the other OB wrappers, this one selects an index on the view before starting the
        /// import.
        /// </summary>
        private void setImportOBCanineHDBD( UsImageView usImageView, int idx, 
                                            int d1_p1x, int d1_p1y, int d1_p2x, int d1_p2y, int d2_p1x, int d2_p1y, int d2_p2x, int d2_p2y,Color d1_color,Color d2_color, String GA 
                                            ) {
            usImageView.setOBCanineHDBDIndex( idx );
            usImageView.startImportOBCanineHDBD( idx, d1_p1x, d1_p1y, d1_p2x, d1_p2y, d2_p1x, d2_p1y, d2_p2x, d2_p2y,d2_color,d1_color,GA );
        }

        /// <summary>
        /// Forwards one quadrant line plus the four quadrant distances and AFI, keyed by tag name.
        /// </summary>
        private void setImportOBMeasure_Q1ToQ4( UsImageView usImageView, String tag, int p1x, int p1y, int p2x, int p2y, float distanceQ1, float distanceQ2, float distanceQ3, float distanceQ4,float distanceAFI ,Color color) {
            usImageView.startImportOBQ1T0Q4( tag, p1x, p1y, p2x, p2y, distanceQ1,distanceQ2,distanceQ3,distanceQ4,distanceAFI,color);
        }

        private void setImportOBMeasure_Ellipse(UsImageView usImageView,string tag, int p1x, int p1y, int p2x, int p2y,
           int p3x, int p3y, int p4x, int p4y, int MidX, int MidY, float perimeter,Color color, String GA) {
            usImageView.startImportOBEllipse( tag, p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, MidX, MidY, perimeter,color,GA);
        }

        /// <summary>
        /// Passes the thirteen ROI values to the view unchanged, in the order they were parsed.
        /// </summary>
        private void setImportROI( UsImageView usImageView, float ball0_x, float ball0_y, float ball1_x, float ball1_y
            , float ball2_x, float ball2_y, float ball3_x, float ball3_y, float roi_diff_theta, float roi_start_theta,
            float roi_depth, float roi_start_r, float roi_end_r ) {
            usImageView.startImportROI( ball0_x, ball0_y, ball1_x, ball1_y, ball2_x, ball2_y, ball3_x, ball3_y, roi_diff_theta,
                roi_start_theta, roi_depth, roi_start_r, roi_end_r );
        }

        /// <summary>
        /// Strips leading and trailing brackets, splits on commas dropping empty pieces, and parses
        /// each trimmed piece. For example, "[1, 2,3]" gives {1, 2, 3} and "[]" gives an empty
        /// array. A non-numeric piece throws FormatException.
        /// </summary>
        private int[] arrayStringToIntArray( string arrayString ) {
            int[] intArray = ( arrayString.Trim(new char[] { '[', ']' }).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) ).Select(x => int.Parse(x.Trim())).ToArray();
            return intArray;
        }

        /// <summary>
        /// <para>this is a helper function to generate a <seealso cref="Color"/> class by it's JSON recorded string.</para>
        /// <para>List of current supported string-to-color conversion is:</para>
        /// <para>• Color name as <seealso cref="String"/> such as RED</para>
        /// <para>• Color type-casting method as <seealso cref="Color"/>.ToString() in C#</para>
        /// <para>You may add more support as you like.</para>
        /// </summary>
        public static class ColorParser {

            /// <summary>
            /// Matches the A=, R=, G=, B= form that Color.ToString produces for colors without a
            /// known name. It matches anywhere in the string and allows spaces after each comma.
            /// </summary>
            private static readonly Regex ColorRegex = new Regex( @"A=(\d+),\s*R=(\d+),\s*G=(\d+),\s*B=(\d+)", RegexOptions.Compiled );

            /// <summary>
            /// Parse a JSON color record to <seealso cref="Color"/>
            /// </summary>
            /// <param name="s">JSON color record.</param>
            /// <returns>a converted <seealso cref="Color"/></returns>
            public static Color ParseJsonColor( string s ) {
                // Null or blank input gives Color.Empty, the same result as an unrecognized string
                // at the end of the method.
                if ( string.IsNullOrWhiteSpace( s ) ) {
                    return Color.Empty;
                }
                Match matchAny;
                if ( s.StartsWith( "COLOR [", StringComparison.OrdinalIgnoreCase ) || s.StartsWith( "Color [", StringComparison.OrdinalIgnoreCase ) ) {
                    // For "Color [Red]", the text after the bracket is "Red]", which is trimmed to
                    // "Red" and resolved with Color.FromName. A bracket holding "=" is left to the
                    // regex below.
                    string temp = s.Substring( s.IndexOf( '[' ) + 1 ).Trim( new char[] { '[', ']' } );
                    if ( !temp.Contains( "=" ) ) {
                        return Color.FromName( temp );
                    }
                }
                matchAny = ColorRegex.Match( s );
                if ( matchAny.Success ) {
                    // A match on "Color [A=255, R=10, G=20, B=30]" yields FromArgb(255, 10, 20,
                    // 30). A component above 255 makes FromArgb throw ArgumentException.
                    int a = int.Parse( matchAny.Groups[1].Value );
                    int r = int.Parse( matchAny.Groups[2].Value );
                    int g = int.Parse( matchAny.Groups[3].Value );
                    int b = int.Parse( matchAny.Groups[4].Value );
                    return Color.FromArgb( a, r, g, b );
                }
                // Strings starting with # go to ColorTranslator.FromHtml, so "#FF0000" gives red.
                if ( s.StartsWith( "#" ) ) {
                    return ColorTranslator.FromHtml( s );
                }
                return Color.Empty;
            }
        }
    }
}
