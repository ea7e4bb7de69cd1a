/*
 * Gathers the imaging state of the first image view into tag/value JSON for a dual-screen export,
 * writes that JSON with three PNGs and an archive picture, and handles several dialog, toast and
 * timer callbacks of the main form. getDualParametersJsonArrayList reads LibManager parameters,
 * view exports and right-panel label text; saveImageMultipleScreen serializes that list and saves
 * the images under one shared timestamped base name. saveImageMultipleScreenJsonFile builds a
 * smaller JSON through the library's own builder, which needs Init, then Start/KeyValue/End for
 * each object, then Close before the text is read. The BSA, LVOT and Wi-Fi dialog handlers share
 * form fields such as bIsFreeze, isKeepInFreeze and EnumMode_num_reconnect_record.
 */
using System;
using Accord.Video.FFMPEG;
using AForge.Video.DirectShow;
using Ultrasound;
using Ultrasound.Tools;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Management;
using static Ultrasound.Listener;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using NAudio.Utils;
using NAudio.Wave;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.Web.WebView2.Core;
using MathNet.Numerics;
using static Ultrasound.UsImageView;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using DataFormats = System.Windows.Forms.DataFormats;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using Size = System.Drawing.Size;
using Timer = System.Windows.Forms.Timer;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;


namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, Ultrasound.Utils.IReturnToParentForm
    {
        /// <summary>
        /// Returns a flat list of tag/value objects in a fixed order. Array-valued parameters
        /// become repeated tags, one entry per element (AllDepth, AllColorPrf), not a JSON array.
        /// Serialized as a list, this has the top-level array-of-objects shape that
        /// ReadDualImportJsonText accepts.
        /// </summary>
        public List<JObject> getDualParametersJsonArrayList()
        {
            var aryList = new List<Newtonsoft.Json.Linq.JObject>();
            aryList.Add(Model.JsonData.getTagValue("ProbeType", LibManager.libGetProbeType().ToString()));
            // Current depth comes from mode group 0, parameter 3. The block below reads the full
            // list of selectable depths from the same group and parameter.
            aryList.Add(Model.JsonData.getTagValue("Depth", LibManager.libDalvovikGetParam(0, 3).ToString()));

            int dlen = 0;
            float[] depth = new float[100];
            // The library fills the 100-slot buffer and reports the count through dlen. Resize
            // trims the unused tail, so a count of 6 gives exactly six AllDepth entries and a
            // count of 0 gives none.
            LibManager.libDalvovikGetParamArray(0, 3, depth, ref dlen);
            System.Array.Resize(ref depth, dlen);
            foreach (var item in depth)
            {
                aryList.Add(Model.JsonData.getTagValue("AllDepth", item.ToString()));
            }

            // The pixel width is computed by the library from group 0, parameter 32, rather than
            // read directly.
            aryList.Add(Model.JsonData.getTagValue("WidthPx", LibManager.libGetDstWidthPx((int)LibManager.DalvovikGetParam(0, 32)).ToString()));
            aryList.Add(Model.JsonData.getTagValue("HeightPx", LibManager.libGetImageHeightPx().ToString()));
            aryList.Add(Model.JsonData.getTagValue("ColorPrf", LibManager.DalvovikGetParam(2, 10).ToString()));

            // dlen is reset before reuse so the PRF list count is not taken from the depth read.
            dlen = 0;
            float[] prf = new float[100];
            LibManager.libDalvovikGetParamArray(2, 10, prf, ref dlen);
            System.Array.Resize(ref prf, dlen);
            foreach (var item in prf)
            {
                aryList.Add(Model.JsonData.getTagValue("AllColorPrf", item.ToString()));
            }
            aryList.Add(Model.JsonData.getTagValue("OriginXPx", LibManager.libGetOriginXPx().ToString()));
            aryList.Add(Model.JsonData.getTagValue("OriginYPx", LibManager.libGetOriginYPx().ToString()));
            aryList.Add(Model.JsonData.getTagValue("RPx", LibManager.libGetRPx().ToString()));
            // Theta is half of group 0, parameter 201. A stored 60 exports as "30".
            aryList.Add(Model.JsonData.getTagValue("Theta", ((LibManager.DalvovikGetParam(0, 201)) / 2f).ToString()));
            aryList.Add(Model.JsonData.getTagValue("Mode", ((int)LibManager.libGetMode()).ToString()));
            float colorMaxFlowSpeed = LibManager.libGetColorMaxFlowSpeed();
            float colorAngle;
            // In PW mode the angle is read from mode group 3, parameter 31. Every other mode reads
            // parameter PARAM_COLOR_ANGLE (0x10) from its own mode group.
            if (LibManager.libGetMode() == EnumMode.MODE_PW)
            {
                colorAngle = LibManager.DalvovikGetParam(3, 31);
            }
            else
            {
                colorAngle = LibManager.DalvovikGetParam((int)LibManager.libGetMode(), (int)ParamId.PARAM_COLOR_ANGLE);
            }
            // Speed is the max flow speed divided by the cosine of the angle, converted from
            // degrees to radians. A max of 50 at 60 degrees gives 50 / 0.5 = 100. Angles close to
            // 90 make the divisor approach zero, so the quotient grows very large.
            aryList.Add(Model.JsonData.getTagValue("Speed", (colorMaxFlowSpeed / Math.Cos((((double)colorAngle) * Math.PI / 180))).ToString()));
            aryList.Add(Model.JsonData.getTagValue("Focus", LibManager.DalvovikGetParam(0, 24).ToString()));
            aryList.Add(Model.JsonData.getTagValue("RatioPx", LibManager.libGetRatioPx().ToString()));
            aryList.Add(Model.JsonData.getTagValue("DepthPercentageFocus", LibManager.libGetDepthPercentageFocus().ToString()));
            aryList.Add(Model.JsonData.getTagValue("PWReverse", LibManager.libGetBaselineReversePWmode().ToString()));
            // Reads the same flag as PWReverse but writes it as "1"/"0" instead of "True"/"False".
            aryList.Add(Model.JsonData.getTagValue("BaselinePWmode", LibManager.libGetBaselineReversePWmode() ? "1" : "0"));
            aryList.Add(Model.JsonData.getTagValue("Mirror_LR", UsImageView.mirrorOn.ToString()));
            // The color map export depends on the current mode number.
            aryList.Add(mUsImgVList[0].getExportJsonColorMap((int)LibManager.libGetMode()));

            // A BodyMark entry is always written. When the small body mark is shown, its icon,
            // angle and seven position and scale percentages are exported. Otherwise a placeholder
            // is written with icon "N" and zeros.
            var BodyMarkVisbale = mBodymarkView.HasBodyMarkSmallView();
            if (BodyMarkVisbale == true)
            {
                float probeXPercentage;
                float probeYPercentage;
                float pixSizePercenWidth;
                float pixSizePercenDepth;
                float depthPercentageInView;
                float rangePercentInView;
                float spanPercentInView;
                mBodymarkView.getSmallBodyMarkInfo(out probeXPercentage, out probeYPercentage, out pixSizePercenWidth, out pixSizePercenDepth, out depthPercentageInView, out rangePercentInView, out spanPercentInView);
                aryList.Add(Model.JsonData.getBodyMark("BodyMark", bodyMarkIcon, mBodymarkView.get_Small_Image_Angle(),
                                    probeXPercentage, probeYPercentage, pixSizePercenWidth, pixSizePercenDepth, depthPercentageInView, rangePercentInView, spanPercentInView));
            }
            else
            {
                aryList.Add(Model.JsonData.getBodyMark("BodyMark", "N", 0, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f));
            }
            aryList.Add(Model.JsonData.getTagValue("MeasureDisplayMode", "stacked"));

            // Each of these calls can add any number of entries. The OB and ROI exports below are
            // added only when they return non-null.
            aryList.AddRange(mUsImgVList[0].getAllExportJsonAnn());
            aryList.AddRange(mUsImgVList[0].getAllExportJsonArrow());
            aryList.AddRange(mUsImgVList[0].getAllExportJsonMark());
            aryList.AddRange(mUsImgVList[0].getAllExportJsonMeasureArray());
            var OBQ1TOQ4Json = mUsImgVList[0].getExportJsonOBQ1TOQ4();
            if (OBQ1TOQ4Json != null) aryList.Add(OBQ1TOQ4Json);

            // Parameter 41 of group 0 is used twice: as a flag (any value of 1 or more) and as the
            // raw NeedleAngle value.
            bool needleEnhance = LibManager.libDalvovikGetParam(0, 41) >= 1;
            aryList.Add(Model.JsonData.getTagValue("NeedleEnhance", needleEnhance.ToString()));
            aryList.Add(Model.JsonData.getTagValue("NeedleAngle", LibManager.libDalvovikGetParam(0, 41).ToString()));
            // The buffer is fixed at eight floats, and String.Join writes all eight
            // comma-separated, whatever count the library reports in l.
            float[] NAV = new float[8];
            int l = 8;
            LibManager.libDalvovikGetParamArray(0, 220, NAV, ref l);
            aryList.Add(Model.JsonData.getTagValue("NeedleAreaVertex", String.Join(",", NAV)));

            bool MultiFocus = LibManager.libDalvovikGetParam(0, 49) >= 1;
            aryList.Add(Model.JsonData.getTagValue("MultiFocus", MultiFocus.ToString()));

            // The mirror flag is read from the current mode's group, not from group 0.
            bool MirrorUpDown = LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), EnumParamId.PARAM_IDX_MIRROR_UP_DOWN) >= 1;
            aryList.Add(Model.JsonData.getTagValue("MirrorUpDown", MirrorUpDown.ToString()));

            aryList.Add(Model.JsonData.getTagValue("Gain", LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 7).ToString()));

            // Parameter 16 of the current mode's group, even in PW mode, unlike the group-3 angle
            // used for Speed above.
            aryList.Add(Model.JsonData.getTagValue("ColorAngle", LibManager.libDalvovikGetParam((int)LibManager.libGetMode(), 16).ToString()));
            aryList.Add(Model.JsonData.getTagValue("ColorAngleTan", LibManager.libGetColorAngleTan().ToString()));
            // Elastography is true when group 0, parameter 252 is 1 or more.
            if (LibManager.DalvovikGetParam(0, 252) >= 1)
            {
                aryList.Add(Model.JsonData.getTagValue("Elastography", true.ToString()));
            }
            else
            {
                aryList.Add(Model.JsonData.getTagValue("Elastography", false.ToString()));
            }

            aryList.Add(mUsImgVList[0].getExportJsonElastographyCompressColorMap());

            var ROIJson = mUsImgVList[0].getExportJsonROI();
            if (ROIJson != null) aryList.Add(ROIJson);

            // These Info tags copy the right-panel label text exactly as displayed, including
            // whatever units and formatting the labels show.
            aryList.Add(Model.JsonData.getTagValue("TransducerInfo", label_RP_ProbeType.Text));
            aryList.Add(Model.JsonData.getTagValue("GainInfo", label_RP_Gain.Text));
            aryList.Add(Model.JsonData.getTagValue("DRInfo", label_RP_Dynamic_Range.Text));
            aryList.Add(Model.JsonData.getTagValue("DepthInfo", label_RP_Depth.Text));
            aryList.Add(Model.JsonData.getTagValue("PresetInfo", label_RP_Curr_Preset.Text));
            aryList.Add(Model.JsonData.getTagValue("RxInfo", label_RP_Freq.Text));
            aryList.Add(Model.JsonData.getTagValue("TiInfo", label_RP_TI.Text));
            aryList.Add(Model.JsonData.getTagValue("MiInfo", label_RP_MI.Text));
            aryList.Add(Model.JsonData.getTagValue("VoltageInfo", label_RP_Voltage.Text));
            aryList.Add(Model.JsonData.getTagValue("GrayMapInfo", label_RP_GrayMap.Text));

            return aryList;
        }


        /// <summary>
        /// Acts only for screenMode 1 or 2; any other value writes nothing and shows no toast. The
        /// JSON, raw PNG and overlay PNG go into three subfolders of
        /// Documents\&lt;APIKEY_FOLDER_NAME&gt;\&lt;patient&gt;\ under the user profile. The
        /// archive picture goes into mediaDir. All share the base name
        /// MRN_last_first_middle_yyyyMMdd_HHmmss.
        /// </summary>
        private void saveImageMultipleScreen(int screenMode, string mediaDir, Bitmap saveBitmap, String format)
        {

            if (screenMode == 1|| screenMode == 2)
            {
                // The clock is read once so the recorded date and time and every file name use the
                // same instant.
                long currTimeMillis = Ultrasound.Tools.AndroidSystem.currentTimeMillis();
                var dateFormatStr = Ultrasound.Tools.AndroidSystem.currentTimeMillisFormat(currTimeMillis, "MM/dd/yyyy");
                var timeFormatStr = Ultrasound.Tools.AndroidSystem.currentTimeMillisFormat(currTimeMillis, "HH:mm:ss");
                DeviceConnActivity.curPM.addImageDate(dateFormatStr);
                DeviceConnActivity.curPM.addImageTime(timeFormatStr);
                var currDat = Ultrasound.Tools.AndroidSystem.currentTimeMillisFormat(currTimeMillis, "yyyyMMdd");                
                var currTime = Ultrasound.Tools.AndroidSystem.currentTimeMillisFormat(currTimeMillis, "HHmmss");                
                var pm = DeviceConnActivity.curPM;
                // The patient folder ends with a backslash, so subfolder names can be appended by
                // plain concatenation.
                string m_PatientFolder = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "\\";
                // Despite its name, this variable holds the user profile folder, to which
                // \Documents\ is appended.
                string localApplicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                string m_folderDirDownloadPath = localApplicationDataPath + "\\Documents\\" + Ultrasound.Tools.SharedPreferences.prefs.ReadXML("APIKEY_FOLDER_NAME", "", Ultrasound.Tools.SharedPreferences.prefs.GetUserSetXmlPath()) + "\\" + m_PatientFolder;
                // CreateDirectory also creates missing parent folders and does nothing if the
                // folder exists. A failure is only logged, and the method goes on to the writes
                // that follow.
                try
                {
                    // Create the complete folder path
                    Directory.CreateDirectory(m_folderDirDownloadPath);
                    Console.WriteLine("Folder created successfully.");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred: " + ex.Message);
                }

                string m_folderDirDualInputImageData = "DualScreenImportImageData\\";
                string fileNameJson = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "_" + currDat + "_" + currTime + ".json";
                string currFilePathJson1 = m_folderDirDownloadPath + m_folderDirDualInputImageData;
                try
                {
                    // Create the complete folder path
                    Directory.CreateDirectory(currFilePathJson1);
                    Console.WriteLine("Folder created successfully.");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred: " + ex.Message);
                }
                string sourceJsonPath = currFilePathJson1 + fileNameJson;
                // The JSON captures the state before the two redraws further down change the view.
                var jsonData = getDualParametersJsonArrayList();
                string json = JsonConvert.SerializeObject(jsonData, Newtonsoft.Json.Formatting.Indented);
                // WriteAllText replaces any file with the same name.
                File.WriteAllText(sourceJsonPath, json);


                string m_folderDirDualInputImageRaw = "DualScreenImportImageRaw\\";
                string imgNameRaw = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "_" + currDat + "_" + currTime + ".png";

                string currFilePathImageRaw = m_folderDirDownloadPath + m_folderDirDualInputImageRaw;
                try
                {
                    // Create the complete folder path
                    Directory.CreateDirectory(currFilePathImageRaw);
                    Console.WriteLine("Folder created successfully.");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred: " + ex.Message);
                }
                // The backslashes are converted to the platform separator; on Windows the path is
                // unchanged.
                string sourceImagePath = (currFilePathImageRaw + imgNameRaw).Replace('\\', Path.DirectorySeparatorChar);
                // This saves the form field bimage, not the saveBitmap argument, and skips the raw
                // PNG when that field is null.
                if (bimage != null)
                {
                    bimage.Save(sourceImagePath, ImageFormat.Png);
                }

                // Redraws the current cine frame with one set of flags before the overlay capture.
                // The call at the second redraw uses different flags, so the captured overlay
                // shows the view as drawn by this first call.
                CineBufShowUltrasoundImage(mUsImgVList[0].GetCurrCinbufferIndex(), false, true, false, -1);
                string m_folderDirDualInputImage = "DualScreenImportImage\\";
                string imgName = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "_" + currDat + "_" + currTime + ".png";

                string currFilePathImage = m_folderDirDownloadPath + m_folderDirDualInputImage;
                try
                {
                    // Create the complete folder path
                    Directory.CreateDirectory(currFilePathImage);
                    Console.WriteLine("Folder created successfully.");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred: " + ex.Message);
                }
                string sourceOverlayPath = (currFilePathImage + imgName).Replace('\\', Path.DirectorySeparatorChar);

                // Renders the first image view control, at its current client size, into a new
                // bitmap that is saved as the overlay PNG.
                Bitmap m_BitmapImgVSingle = new Bitmap(mUsImgVList[0].Width, mUsImgVList[0].Height);
                Utils.ScreenCapture.DrawToBitmap(mUsImgVList[0], m_BitmapImgVSingle, new Rectangle(0, 0, mUsImgVList[0].Width, mUsImgVList[0].Height));
                if (m_BitmapImgVSingle != null)
                {
                    m_BitmapImgVSingle.Save(sourceOverlayPath, ImageFormat.Png);
                }

                CineBufShowUltrasoundImage(mUsImgVList[0].GetCurrCinbufferIndex(), true, false, false, -1);
                // The archive name uses format as its extension and is added to the patient's
                // image list only when saveBitmap is non-null.
                string fileNameArchive = pm.get_MRN() + "_" + pm.get_lastName() + "_" + pm.get_firstName() + "_" + pm.get_middleName() + "_" + currDat + "_" + currTime + "." + format;
                string currFilePathPicture = (mediaDir + fileNameArchive).Replace('\\', Path.DirectorySeparatorChar);
                if (saveBitmap != null)
                {
                    DeviceConnActivity.curPM.addImage(fileNameArchive);

                    // "bmp", "jpg" and "png" pick their encoder. Any other format string saves BMP
                    // data under a file whose extension is still that string.
                    switch (format)
                    {
                        case "bmp":
                            saveBitmap.Save(currFilePathPicture, ImageFormat.Bmp);
                            break;

                        case "jpg":
                            saveBitmap.Save(currFilePathPicture, ImageFormat.Jpeg);
                            break;

                        case "png":
                            saveBitmap.Save(currFilePathPicture, ImageFormat.Png);
                            break;
                        default:
                            saveBitmap.Save(currFilePathPicture, ImageFormat.Bmp);
                            break;
                    }
                }
                // The toast is shown for modes 1 and 2 even when no archive picture was saved.
                AddToastLabel(Ultrasound.Properties.Resources.image_saved);
            }
        }
        /// <summary>
        /// Declared unsafe for the pointer returned by libGetJsonObject. The library builder keeps
        /// its state between calls: Init clears it, each Start...End pair emits one object, and
        /// Close finishes the document so the text can be read.
        /// </summary>
        private unsafe void saveImageMultipleScreenJsonFile(int screenMode, string JsonFilePath)
        {
            LibManager.libSetJsonObjectInit();
            LibManager.libSetJsonObjectStart();
            LibManager.libSetJsonObjectKeyValue("tag", "ProbeType");
            LibManager.libSetJsonObjectKeyValue("value", LibManager.libGetProbeType().ToString());
            LibManager.libSetJsonObjectEnd();
            
            
            float depth = 0f;
            int dlen = 0;
            float[] adepth = new float[100];
            // Depth is rounded to two decimals: 4.567 becomes 456.7, rounds to 457, and is divided
            // back to 4.57.
            depth = (float)(Math.Round((LibManager.libGetDepth()) * 100)) / 100f;
            LibManager.libDalvovikGetParamArray(0, 3, adepth, ref dlen);
            LibManager.libSetJsonObjectStart();
            LibManager.libSetJsonObjectKeyValue("tag", "Depth");
            LibManager.libSetJsonObjectKeyValue("value", depth.ToString());
            LibManager.libSetJsonObjectEnd();
            // Each AllDepth object carries an explicit index; the other exporter gives no index.
            for (int i = 0; i < dlen; i++)
            {
                LibManager.libSetJsonObjectStart();
                LibManager.libSetJsonObjectKeyValue("tag", "AllDepth");
                LibManager.libSetJsonObjectKeyValue("index", i.ToString());
                LibManager.libSetJsonObjectKeyValue("value", adepth[i].ToString());
                LibManager.libSetJsonObjectEnd();
            }            
            LibManager.libSetJsonObjectStart();
            LibManager.libSetJsonObjectKeyValue("tag", "WidthPx");
            LibManager.libSetJsonObjectKeyValue("value", LibManager.libGetImageWidthPx().ToString());
            LibManager.libSetJsonObjectEnd();
            LibManager.libSetJsonObjectStart();
            LibManager.libSetJsonObjectKeyValue("tag", "HeightPx");
            LibManager.libSetJsonObjectKeyValue("value", LibManager.libGetImageHeightPx().ToString());
            LibManager.libSetJsonObjectEnd();
            LibManager.libSetJsonObjectStart();
            LibManager.libSetJsonObjectKeyValue("tag", "Mirror");
            // The mirror flag is written in lowercase, unlike the capitalized bool.ToString()
            // values in the other exporter.
            string mirror = (LibManager.libGetMirrorBmode2() == true) ? "true" : "false";
            LibManager.libSetJsonObjectKeyValue("value", mirror);
            LibManager.libSetJsonObjectEnd();
            LibManager.libSetJsonObjectClose();
            // The builder's native text is copied into a managed string as ANSI, which must happen
            // after Close, and is then written to JsonFilePath by the library.
            string mjson = Marshal.PtrToStringAnsi((IntPtr)LibManager.libGetJsonObject());
            LibManager.libSaveJsonObjectToFile(JsonFilePath, mjson);
        }
        /// <summary>
        /// Returns an empty list for a blank or missing path, blank file content, or any read or
        /// parse error, which is only logged. The top level must be a JSON array. Non-object
        /// elements such as bare numbers are skipped.
        /// </summary>
        private List<JObject> ReadDualImportJsonText(string jsonPath)
        {
            var result = new List<JObject>();
            if (string.IsNullOrWhiteSpace(jsonPath) || !System.IO.File.Exists(jsonPath))
                return result;
            try
            {
                string jsonText = System.IO.File.ReadAllText(jsonPath);
                if (string.IsNullOrWhiteSpace(jsonText))
                    return result;
                JArray root = JArray.Parse(jsonText);
                foreach (JToken token in root)
                {
                    JObject obj = token as JObject;
                    if (obj != null)
                        result.Add(obj);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("ReadDualImportJsonText failed: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Fills the probeProperties field by reference from the library and logs every property.
        /// The filled field remains available to the rest of the form.
        /// </summary>
        private void GetProbeProperties()
        {
            LibManager.libGetProbeProperty_Ex(ref probeProperties);
            Console.WriteLine("probeProperties.proProbeId = {0}", probeProperties.proProbeId);
            Console.WriteLine("probeProperties.pitch = {0}", probeProperties.pitch);
            Console.WriteLine("probeProperties.element = {0}", probeProperties.element);
            Console.WriteLine("probeProperties.width = {0}", probeProperties.width);
            Console.WriteLine("probeProperties.angle = {0}", probeProperties.angle);
            Console.WriteLine("probeProperties.r = {0}", probeProperties.r);
            Console.WriteLine("probeProperties.txFs = {0}", probeProperties.txFs);
            Console.WriteLine("probeProperties.rxFs = {0}", probeProperties.rxFs);
            Console.WriteLine("probeProperties.shiftRxFreq = {0}", probeProperties.shiftRxFreq);
            Console.WriteLine("probeProperties.soundSpeed = {0}", probeProperties.soundSpeed);
            Console.WriteLine("probeProperties.zNum = {0}", probeProperties.zNum);
            Console.WriteLine("probeProperties.fMaxFlowSpeed = {0}", probeProperties.fMaxFlowSpeed);
            Console.WriteLine("probeProperties.fColorPrfKHz = {0}", probeProperties.fColorPrfKHz);
            Console.WriteLine("probeProperties.txFreq = {0}", probeProperties.txFreq);
            Console.WriteLine("probeProperties.rxFreq = {0}", probeProperties.rxFreq);
            Console.WriteLine("probeProperties.isPhaseArray = {0}", probeProperties.isPhaseArray);
            Console.WriteLine("probeProperties.isSupportBigAngel = {0}", probeProperties.isSupportBigAngel);
            Console.WriteLine("probeProperties.isLinear = {0}", probeProperties.isLinear);
            Console.WriteLine("probeProperties.isConvex = {0}", probeProperties.isConvex);
            Console.WriteLine("probeProperties.isMicroConvex = {0}", probeProperties.isMicroConvex);
            Console.WriteLine("probeProperties.isEndo = {0}", probeProperties.isEndo);
            Console.WriteLine("probeProperties.channelNum = {0}", probeProperties.channelNum);
            Console.WriteLine("probeProperties.BModeRxSparse = {0}", probeProperties.BModeRxSparse);
            Console.WriteLine("probeProperties.CModeRxSparse = {0}", probeProperties.CModeRxSparse);
            Console.WriteLine("probeProperties.MModeRxSparse = {0}", probeProperties.MModeRxSparse);
            Console.WriteLine("probeProperties.PWModeRxSparse = {0}", probeProperties.PWModeRxSparse);
            Console.WriteLine("probeProperties.PersistenceType = {0}", probeProperties.PersistenceType);
            Console.WriteLine("probeProperties.TRIType = {0}", probeProperties.TRIType);
            Console.WriteLine("probeProperties.CPostProcType = {0}", probeProperties.CPostProcType);
            Console.WriteLine("probeProperties.WallFilterType = {0}", probeProperties.WallFilterType);
            Console.WriteLine("probeProperties.ImageType = {0}", probeProperties.ImageType);
            Console.WriteLine("probeProperties.DefaultAppID = {0}", probeProperties.DefaultAppID);
            Console.WriteLine("probeProperties.BiopsyEnable = {0}", probeProperties.BiopsyEnable);
        }

        /// <summary>
        /// Resets the toast's alpha to 255 (fully opaque) and shows the text in white. The height
        /// is set to fit the text wrapped at the label's current width; passing 0 as the height
        /// leaves it unconstrained. Then it starts timer_toast when frozen, otherwise
        /// timer_toast_live.
        /// </summary>
        private void AddToastLabel(String message)
        {
            alpha_ToastLabel = 255;
            toastLabel.Text = message;
            toastLabel.Height = toastLabel.GetPreferredSize(new Size(toastLabel.Width, 0)).Height;
            toastLabel.ForeColor = System.Drawing.Color.White;
            toastLabel.Visible = true;

            if (bIsFreeze)
                timer_toast.Start();
            else
                timer_toast_live.Start();

        }

        /// <summary>
        /// Caches button_B's font in the static field so GetButtonFont can hand it out without a
        /// form instance.
        /// </summary>
        public void SetButtonFont()
        {

            MainActivity2ButtonFont = button_B.Font;
        }
        
        public static System.Drawing.Font GetButtonFont()
        {
            return MainActivity2ButtonFont;
        }
        /// <summary>
        /// Plays a 27-frame animation, one frame per tick, while nShowingVideoRecordingAnumation
        /// runs from 1 to 27. The frames come from record_video_N or stop_record_video_N, chosen by
        /// isVideoRecording. Both counter ranges load the same way and differ only in their log
        /// text. On tick 28 the box and counter are restored, the timer stops, and a toast reports
        /// a saved video if recording has stopped.
        /// </summary>
        private void timer_show_video_record_animation_Tick(object sender, EventArgs e)
        {
            if(nShowingVideoRecordingAnumation <= 14)
            {
                if(nShowingVideoRecordingAnumation == 1)
                {
                    pictureBox_video_record.Margin = new Padding(10,10,0,0);
                    pictureBox_video_record.BackgroundImage = null;
                    pictureBox_video_record.SizeMode = PictureBoxSizeMode.Zoom;
                    // On frame 1 the box is made square at 1.2 times its width, for example 50
                    // wide becomes 60x60. The closing step divides by 1.2 to return to 50x50.
                    pictureBox_video_record.Size = new Size((int)(pictureBox_video_record.Width * 1.2), (int)(pictureBox_video_record.Width * 1.2));
                }
                if (isVideoRecording)
                {
                    // The relative path resolves against the process working directory, so frame N
                    // must exist as record_video_N.png there.
                    pictureBox_video_record.Image = Image.FromFile(".\\Resource\\Video Record\\record_video_"+ nShowingVideoRecordingAnumation.ToString() + ".png");
                }
                else
                {
                    pictureBox_video_record.Image = Image.FromFile(".\\Resource\\Video Record\\stop_record_video_" + nShowingVideoRecordingAnumation.ToString() + ".png");
                }
                Console.WriteLine("Numer1 is {0}", nShowingVideoRecordingAnumation);
                nShowingVideoRecordingAnumation++;
                return;
            }

            else if(nShowingVideoRecordingAnumation > 14 && nShowingVideoRecordingAnumation < 28)
            {
                if (isVideoRecording)
                {
                    pictureBox_video_record.Image = Image.FromFile(".\\Resource\\Video Record\\record_video_" + nShowingVideoRecordingAnumation.ToString() + ".png");
                }
                else
                {
                    pictureBox_video_record.Image = Image.FromFile(".\\Resource\\Video Record\\stop_record_video_" + nShowingVideoRecordingAnumation.ToString() + ".png");
                }
                Console.WriteLine("Numer2 is {0}", nShowingVideoRecordingAnumation);
                nShowingVideoRecordingAnumation++;
                return;
            }
            
            pictureBox_video_record.Margin = new Padding(20, 15, 0, 0);
            pictureBox_video_record.Size = new Size((int)(pictureBox_video_record.Width/1.2), (int)(pictureBox_video_record.Width / 1.2));
            nShowingVideoRecordingAnumation = 1;
            timer_show_video_record_animation.Stop();
            // The counter is reset to 1 before the timer can be started again, so the next run
            // starts at frame 1 with the enlarge step.
            pictureBox_video_record.Image = Image.FromFile(".\\Resource\\Video Record\\record_normal.png");
            Console.WriteLine("Numer3 is {0}", nShowingVideoRecordingAnumation);
            if (!isVideoRecording)
            {
                AddToastLabel(Ultrasound.Properties.Resources.video_saved);
            }
            
        }
        
        /// <summary>
        /// Shows the BSA table above the other controls; the result returns through BSATable_Click.
        /// </summary>
        public void EFTableBSA_Click()
        {
            mBSATable.Visible = true;
            mBSATable.BringToFront();

        }
        
        /// <summary>
        /// A code of 0 or more accepts the input and hides the table. A code of -1, -2 or -3 shows
        /// a matching toast and leaves the table open. Other negative codes do nothing. The values
        /// are parsed with the invariant culture, so they must use "." as the decimal separator.
        /// </summary>
        public void BSATable_Click(int FieldErrorCode, String output_string)
        {
            if (FieldErrorCode >= 0)
            {
                mBSATable.Visible = false;
                // In M mode the values go to the ventricle table and image view 4. In every other
                // mode they go to the EF table and image view 0 as cardiac BSA input.
                if (LibManager.libGetMode() == EnumMode.MODE_M)
                {
                    mVentricleMeasureTable.label_Height.Text = Ultrasound.Properties.Resources.ventricle_height + " " + mBSATable.watermarkTextBox_cm.Text + " " + Ultrasound.Properties.Resources.ventricle_height_unit;
                    mVentricleMeasureTable.label_Weight.Text = Ultrasound.Properties.Resources.ventricle_weight + " " + mBSATable.watermarkTextBox_kg.Text + " " + Ultrasound.Properties.Resources.ventricle_weight_unit;
                    mVentricleMeasureTable.label_HR.Text = Ultrasound.Properties.Resources.ventricle_hr + " " + mBSATable.watermarkTextBox_HR.Text + " bpm";
                    mUsImgVList[4].SetMVentricleMeasure(float.Parse(mBSATable.watermarkTextBox_cm.Text, CultureInfo.InvariantCulture), float.Parse(mBSATable.watermarkTextBox_kg.Text, CultureInfo.InvariantCulture), float.Parse(mBSATable.watermarkTextBox_HR.Text, CultureInfo.InvariantCulture));
                    VentricleMeasureTableInitialization(isVentricleMeasureTableExpand);
                }

                else
                {
                    mEFTable.label_height_val.Text = mBSATable.watermarkTextBox_cm.Text + " " + Ultrasound.Properties.Resources.cardiac_height_unit;
                    mEFTable.label_weight_val.Text = mBSATable.watermarkTextBox_kg.Text + " " + Ultrasound.Properties.Resources.cardiac_weight_unit;
                    mEFTable.label_bpm_val.Text = mBSATable.watermarkTextBox_HR.Text + " " + Ultrasound.Properties.Resources.cardiac_hr_unit;
                    mUsImgVList[0].setCardiacBSA(float.Parse(mBSATable.watermarkTextBox_cm.Text, CultureInfo.InvariantCulture), float.Parse(mBSATable.watermarkTextBox_kg.Text, CultureInfo.InvariantCulture), float.Parse(mBSATable.watermarkTextBox_HR.Text, CultureInfo.InvariantCulture));
                    mEFTable.InitialLayout(button_B.Font, ScrScaleFactor.GetScrDPIFactor());
                }
            }
            else if (FieldErrorCode == -1)
            {
                {
                    AddToastLabel(Ultrasound.Properties.Resources.ob_input_empty);
                }
            }
            else if (FieldErrorCode == -2)
            {
                {
                    AddToastLabel(Ultrasound.Properties.Resources.ob_input_more_than_five_words);
                }
            }
            else if (FieldErrorCode == -3)
            {
                {
                    AddToastLabel(Ultrasound.Properties.Resources.decimal_separator_alert);
                }
            }


        }


        /// <summary>
        /// Sets group 0, parameter 215 to 1 before freezing through the Freeze button, then sets
        /// isKeepInFreeze. The current mode is saved as a code for reconnect: M is 1, C or PW is 2,
        /// PD is 4, and any other mode is 0. If either dialog label is hidden, the title and
        /// subtitle are shown and the text box is hidden before the dialog appears.
        /// </summary>
        public void WiFiConfirmViewYes_Click()
        {
            CSBar.Visible = false;

            LibManager.libDalvovikSetParam(0, 215, (float)1, 0);
            button_Freeze.PerformClick();
            isKeepInFreeze = true;


            if (LibManager.libGetMode() == EnumMode.MODE_M)
            {
                EnumMode_num_reconnect_record = 1;
            }
            else if (LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PW)
            {
                EnumMode_num_reconnect_record = 2;
            }
            else if (LibManager.libGetMode() == EnumMode.MODE_PD)
            {
                EnumMode_num_reconnect_record = 4;
            }
            else
            {
                EnumMode_num_reconnect_record = 0;
            }
            if (!mDisconnectDialogView.label_subtitle.Visible || !mDisconnectDialogView.label_title.Visible)
            {
                mDisconnectDialogView.textBox_disconnect.Visible = false;
                mDisconnectDialogView.label_title.Visible = true;
                mDisconnectDialogView.label_subtitle.Visible = true;
            }
            mDisconnectDialogView.Visible = true;
            mDisconnectDialogView.BringToFront();
        }

		/// <summary>
		/// Hides the dialog and clicks Freeze again, running the freeze button's handler a second
		/// time.
		/// </summary>
		private void DisconnectDialogView_Keep_Click()
        {
            mDisconnectDialogView.Visible = false;
            button_Freeze.PerformClick();

        }

        /// <summary>
        /// Sets the static restorePresetOnNextConnect flag before ending the exam through the
        /// end-exam label handler.
        /// </summary>
        private void DisconnectDialogView_Click()
        {

            DeviceConnActivity.restorePresetOnNextConnect = true;
            mDisconnectDialogView.Visible = false;
            label_end_exam_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves to the next Wi-Fi channel after calling defineWiFiChannelOrder2 with -1. It then
        /// freezes and records the mode code the same way as WiFiConfirmViewYes_Click. Unlike that
        /// handler, it leaves CSBar and the dialog labels unchanged.
        /// </summary>
        private void ProbeConnectionImprovementNotificationViewYes_Click()
        {
            
            LibManager.defineWiFiChannelOrder2(-1);
            int nextChannelIndex = calculateWiFiChannel(LibManager.wifi_channels);
            LibManager.libSetWiFiChannel(nextChannelIndex);
            LibManager.libDalvovikSetParam(0, 215, (float)1, 0);
            button_Freeze.PerformClick();
            isKeepInFreeze = true;


            if (LibManager.libGetMode() == EnumMode.MODE_M)
            {
                EnumMode_num_reconnect_record = 1;
            }
            else if (LibManager.libGetMode() == EnumMode.MODE_C || LibManager.libGetMode() == EnumMode.MODE_PW)
            {
                EnumMode_num_reconnect_record = 2;
            }
            else if (LibManager.libGetMode() == EnumMode.MODE_PD)
            {
                EnumMode_num_reconnect_record = 4;
            }
            else
            {
                EnumMode_num_reconnect_record = 0;
            }
            mDisconnectDialogView.Visible = true;
            mDisconnectDialogView.BringToFront();

        }
        /// <summary>
        /// Steps the shared LibManager.currChannelIndex forward by one, wrapping to 0 at the length
        /// of a priority list, and returns that entry of channels. Only the list length is used;
        /// its values are discarded. With a length of 3 and index 2, the index becomes 3, wraps to
        /// 0, and channels[0] is returned.
        /// </summary>
        private int calculateWiFiChannel(List<int> channels)
        {
            int maxchannels;
            int wif;
            // For Wi-Fi generation 2 on a channel above 14 (the 5 GHz numbering), the length comes
            // from parameter 222; otherwise it comes from parameter 221.
            if (LibManager.libGetWiFiGeneration() == 2 && LibManager.libGetWiFiChannel() > 14)
            {
                float[] wifiPriList = new float[30];
                int wifiPriLen = 0;
                LibManager.libDalvovikGetParamArray(0, 222, wifiPriList, ref wifiPriLen);
                maxchannels = wifiPriLen;

            }
            else
            {
                float[] wifiPriList = new float[30];
                int wifiPriLen = 0;
                LibManager.libDalvovikGetParamArray(0, 221, wifiPriList, ref wifiPriLen);
                maxchannels = wifiPriLen;
            }

            LibManager.currChannelIndex++;
            if (LibManager.currChannelIndex >= maxchannels)
            {
                LibManager.currChannelIndex = 0;
            }
            wif = channels[LibManager.currChannelIndex];
            return wif;
        }
        
        /// <summary>
        /// Follows the same pattern as BSATable_Click for the LVOT diameter, using image view 5 and
        /// redrawing it with Invalidate. Here the decimal-separator error code is -4, not -3.
        /// </summary>
        public void LVOTEditTable_Click(int FieldErrorCode, String output_string)
        {
            if (FieldErrorCode >= 0)
            {
                mLVOTEditTable.Visible = false;
                mUsImgVList[5].SetLVOTDiam(float.Parse(mLVOTEditTable.watermarkTextBox_cm.Text, CultureInfo.InvariantCulture));
                mUsImgVList[5].Invalidate();
            }
            else if (FieldErrorCode == -1)
            {
                {
                    AddToastLabel(Ultrasound.Properties.Resources.ob_input_empty);
                }
            }
            else if (FieldErrorCode == -2)
            {
                {
                    AddToastLabel(Ultrasound.Properties.Resources.ob_input_more_than_five_words);
                }
            }
            else if (FieldErrorCode == -4)
            {
                {
                    AddToastLabel(Ultrasound.Properties.Resources.decimal_separator_alert);
                }
            }
        }
    }
}
