/*
 * Binds the exports of WiFiScan.dll, Probe_API_Library.dll and AI.dll through P/Invoke and wraps
 * each one in a lib-prefixed static method that the rest of the program calls instead of the raw
 * extern. Most wrappers forward arguments and results on the caller's thread. The calls that
 * change probe state or scan WiFi start a new Thread for each call: libDalvovikSetParam and
 * libSetDepthPercentageFocus join that thread, and the others return at once. Two WiFi operations
 * report their outcome through static result fields. AI inference results are kept per mission in
 * a locked AiInferenceCSharpResult, and each mission's status is handed out once. The class also
 * loads charging, gain-range and WiFi-channel settings from the user XML file into static fields,
 * and builds an ordered WiFi channel list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using DALVOVIK.Utility;
using System.Runtime.CompilerServices;
using static Ultrasound.Probe;
using Ultrasound.Tools;
using System.Drawing;
using FontStyle = System.Drawing.FontStyle;
using Color = System.Drawing.Color;
using static Ultrasound.Listener;

using static System.Convert;
using static System.Console;

namespace Ultrasound
{
    static partial class LibManager
    {
        public static int img_index = 0;

        #region Common

        /// <summary>
        /// WiFiScan.dll entry points. None of them sets a CallingConvention, so the platform
        /// default for DllImport applies. libInitProbeWiFiInfo runs InitProbeWiFiInfo on a worker
        /// thread and turns any managed exception from the call into a status value.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "InitProbeWiFiInfo")]
        public static extern void InitProbeWiFiInfo();

        [DllImport("WiFiScan.dll", EntryPoint = "GetAvailableProbeWiFiNumber")]
        public static extern int GetAvailableProbeWiFiNumber();

        /// <summary>
        /// Returns a raw 16-bit char pointer. The wrapper hands it back unchanged, and decoding the
        /// text is left to the caller.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "GetCurrConnectedWiFiSSID")]
        public unsafe static extern char* GetCurrConnectedWiFiSSID();

        /// <summary>
        /// The return value is marshalled as I1, so only the single byte the native function
        /// returns decides true or false. The SSID goes out as an ANSI, null-terminated copy.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "SetCurrConnectedWiFiSSID")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetCurrConnectedWiFiSSID([MarshalAs(UnmanagedType.LPStr)] string SSID);

        /// <summary>
        /// The ProbeWiFiInfo struct is passed by ref and is marshalled both in and out. Its managed
        /// layout has to match what the native side reads and writes at nIndex.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "GetProbeWiFiInfo")]
        public static extern int GetProbeWiFiInfo(int nIndex, ref Listener.ProbeWiFiInfo lpProbeWiFiInfo);

        /// <summary>
        /// threadTriggerScanWiFiFunc calls this on a worker thread and stores the int result in
        /// TriggerScanWiFiResult.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "TriggerScanWiFi")]
        public static extern int TriggerScanWiFi();

        /// <summary>
        /// The selected SSID goes out as an ANSI C string. libConnectToProbeWiFi calls this on the
        /// caller's thread and returns the int unchanged.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "ConnectToProbeWiFi")]
        public static extern int ConnectToProbeWiFi([MarshalAs(UnmanagedType.LPStr)] string p_chSelected_SSID);

        /// <summary>
        /// Unlike the other WiFiScan exports, this one returns uint, and libDisconnectToProbeWiFi
        /// keeps that type.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "DisconnectToProbeWiFi")]
        public static extern uint DisconnectToProbeWiFi();

        /// <summary>
        /// libTerminateProbeWiFi discards the int this returns.
        /// </summary>
        [DllImport("WiFiScan.dll", EntryPoint = "TerminateProbeWiFi")]
        public static extern int TerminateProbeWiFi();

        /// <summary>
        /// Numeric operation identifiers: 1 to 8 form one block, and 100 and 101 form another.
        /// libInitProbeWiFiInfo returns ID_InitProbeWiFiInfo, which is 1, to tell the caller which
        /// operation it started.
        /// </summary>
        public const int ID_InitProbeWiFiInfo = 1;
        public const int ID_GetAvailableProbeWiFiNumber = 2;
        public const int ID_GetProbeWiFiInfo = 3;
        public const int ID_TriggerScanWiFi = 4;
        public const int ID_ConnectToProbeWiFi = 5;
        public const int ID_DisconnectToProbeWiFi = 6;
        public const int ID_TerminateProbeWiFi = 7;
        public const int ID_MaxNumProbeWiFi = 8;
        public const int ID_Initialize = 100;
        public const int ID_Connect = 101;

        /// <summary>
        /// Status of the latest libInitProbeWiFiInfo call. It is 0 from the reset until the worker
        /// thread finishes, 1 after InitProbeWiFiInfo returned normally, and -1 after it threw. The
        /// worker thread writes it as a plain static int.
        /// </summary>
        public static int InitProbeWiFiInfoResult = 0;
        /// <summary>
        /// libTriggerScanWiFi resets this to 0 before it starts its worker thread. The worker then
        /// overwrites it with whatever TriggerScanWiFi returned.
        /// </summary>
        public static int TriggerScanWiFiResult = 0;

        /// <summary>
        /// Explicit StdCall, like Connect. The two directory strings go out as ANSI copies. The
        /// three IntPtr values are handed over unchanged, so the caller manages whatever they point
        /// to.
        /// </summary>
        [DllImport("Probe_API_Library.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Initialize")]
        public static extern void Initialize([MarshalAs(UnmanagedType.LPStr)] string lpStringDir, [MarshalAs(UnmanagedType.LPStr)] string lpStringUserDir, IntPtr pSyslcb, IntPtr pInfolcb, IntPtr pScanlcb);

        /// <summary>
        /// Takes all connection settings in one call. productTest and enable5GHzSwitchPrompt have
        /// no MarshalAs, so they use the default four-byte BOOL, unlike the I1 bools elsewhere in
        /// this class. uchDeviceUsage goes out as a single byte. libConnect runs this on its own
        /// thread.
        /// </summary>
        [DllImport("Probe_API_Library.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "Connect")]
        public static extern int Connect([MarshalAs(UnmanagedType.LPStr)] string IpAddr,
                [MarshalAs(UnmanagedType.LPStr)] string port1, [MarshalAs(UnmanagedType.LPStr)] string port2, int fd,
                byte uchDeviceUsage, bool productTest, int probeType,
            int force_wifi_channel, int force_wifi_channel5G,
            [MarshalAs(UnmanagedType.LPStr)] string ssid, int gateway, bool enable5GHzSwitchPrompt);

        /// <summary>
        /// p is an opaque pointer passed through as given. libExeReConnect logs modeRecovery and
        /// then calls this on the caller's thread.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "ExeReConnect")]
        public static extern void ExeReConnect(IntPtr p, bool modeRecovery);

        /// <summary>
        /// libStartScan and libStopScan each run their call on a fresh thread that is never joined.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "StartScan")]
        public static extern void StartScan();

        [DllImport("Probe_API_Library.dll", EntryPoint = "StopScan")]
        public static extern void StopScan();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProbeType")]
        public static extern int GetProbeType();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProbeRealId")]
        public static extern int GetProbeRealId();

        /// <summary>
        /// General parameter setter keyed by mode and paramId. libDalvovikSetParam decides which
        /// thread makes the call, and libDalvovikSetParamWithIndex reuses the callbackID slot to
        /// carry an index.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikSetParam")]
        public static extern void DalvovikSetParam(int mode, int paramId, float value, int callbackID);

        /// <summary>
        /// Reads one parameter as a float on the caller's thread. PWAudio0211 reads paramId 10
        /// through it for whichever mode is active.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetParam")]
        public static extern float DalvovikGetParam(int mode, int paramId);

        /// <summary>
        /// This binds the same DalvovikGetParam export a second time, with an extra int argument. The
        /// native side receives that third value as given.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetParam")]
        public static extern float DalvovikGetParamWithIndex(int mode, int paramId, int index);

        /// <summary>
        /// The float array is pinned for the length of the call. len is sent separately and is not
        /// compared with data.Length on this side.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikSetParamArray")]
        public static extern void DalvovikSetParamArray(int mode, int paramId, float[] data, int len);

        /// <summary>
        /// data is filled in place, and len comes back through ref. defineWiFiChannelOrder2 passes
        /// a 30-float buffer with len 0, then trims the buffer to the len returned.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetParamArray")]
        public static extern void DalvovikGetParamArray(int mode, int paramId, float[] data, ref int len);

        /// <summary>
        /// The string is converted to an ANSI, null-terminated copy for the call. val travels with
        /// it unchanged.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikSetStr")]
        public static extern void DalvovikSetStr(int strId, [MarshalAs(UnmanagedType.LPStr)] string str, int val);

        /// <summary>
        /// This binds the DalvovikSetStr export with a raw byte array. Unlike DalvovikSetStr, no encoding or
        /// terminator is added here, so the bytes reach the library exactly as the caller built
        /// them.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikSetStr")]
        public static extern void DalvovikSetBytes(int strId, Byte[] str, int val);

        /// <summary>
        /// Returns a raw pointer and writes a companion int into val. libDalvovikGetStr passes both
        /// back untouched.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetStr")]
        public unsafe static extern char* DalvovikGetStr(int strId, ref int val);

        /// <summary>
        /// CharSet.Unicode sends these strings as UTF-16, unlike the ANSI LPStr of DalvovikSetStr.
        /// [In][Out] lets the marshaller copy array contents back after the call, and result is
        /// written back through ref.
        /// </summary>
        [DllImport("Probe_API_Library.dll", CharSet = CharSet.Unicode, EntryPoint = "DalvovikSetStrArray")]
        public static extern void DalvovikSetStrArray(int strId, [In] [Out] string[] data, int len, ref bool result);

        /// <summary>
        /// Returns a pointer to an array of string pointers and reports its shape in col and row.
        /// libDalvovikGetStrArray hands all three back without walking the array.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetStrArray")]
        public unsafe static extern char** DalvovikGetStrArray(int strId, int dataId, ref int col, ref int row);

        /// <summary>
        /// The result is an IntPtr, and libDalvovikGetParamInt passes it on without reading it.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetParamInt")]
        public static extern IntPtr DalvovikGetParamInt(int mode, int paramId);

        /// <summary>
        /// Returns a pointer and writes the element count into len. Reading the memory is left to
        /// the caller of libGetSettingParamsById.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetSettingParamsById")]
        public static extern IntPtr GetSettingParamsById(int id,ref int len);

        /// <summary>
        /// Fills buf and returns how many entries it wrote. The two preset wrappers use that count
        /// to trim their 100-float buffer.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "applyParamsOfModes")]
        public static extern int applyParamsOfModes(int mode, float[] buf);

        /// <summary>
        /// Both preset wrappers call this before applyParamsOfModes, so the values they read come
        /// after the preset change.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetPresetById")]
        public static extern void SetPresetById(int id);

        /// <summary>
        /// Mode switches. Each lib wrapper below runs one on a new thread that it does not join, so
        /// the wrapper returns before the switch has been made.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SwitchToBMode")]
        public static extern void SwitchToBMode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SwitchToMMode")]
        public static extern void SwitchToMMode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SwitchToCMode")]
        public static extern void SwitchToCMode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SwitchToPDMode")]
        public static extern void SwitchToPDMode();

        /// <summary>
        /// duplex goes out as a default four-byte BOOL.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SwitchToPWMode")]
        public static extern void SwitchToPWMode(bool duplex);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWAudioLength")]
        public static extern int GetPWAudioLength();

        /// <summary>
        /// Returns a float. libSetGain logs mode and gain first, then returns this value unchanged.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetGain")]
        public static extern float SetGain(int mode, int gain);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDepth")]
        public static extern float GetDepth();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProbeRadius_Ex")]
        public static extern float GetProbeRadius_Ex();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetRPx")]
        public static extern float GetRPx();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetTheta")]
        public static extern float GetTheta();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetMaxFrame")]
        public static extern int GetMaxFrame();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetCineWidth")]
        public static extern int GetCineWidth(int index);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetImageHeightPx")]
        public static extern int GetImageHeightPx();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetImageWidthPx")]
        public static extern int GetImageWidthPx();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDstWidthPx")]
        public static extern int GetDstWidthPx(int baseCount);

        /// <summary>
        /// GetRawImage, GetLineImage, GetPWImage and the other IntPtr getters return native memory.
        /// Their wrappers pass the pointer on without copying it.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetRawImage")]
        public static extern IntPtr GetRawImage(int index);

        [DllImport("Probe_API_Library.dll", EntryPoint = "Termination")]
        public static extern void Termination();

        /// <summary>
        /// The native int is read directly as an EnumMode. PWAudio0211 casts it back to int to use
        /// it as the mode argument of DalvovikGetParam.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetMode")]
        public static extern EnumMode GetMode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetGrayMapCount")]
        public static extern uint GetGrayMapCount();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetMBufferMax")]
        public static extern int GetMBufferMax();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetLineImage")]
        public static extern IntPtr GetLineImage();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetFpgaRev")]
        public static extern int GetFpgaRev();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetElement")]
        public static extern int GetElement();



        /// <summary>
        /// Both M-mode scanline setters are reached through wrappers that start an unjoined thread
        /// per call.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetScanlineMmode")]
        public static extern void SetScanlineMmode(int scanline);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetScanlineMmode_v")]
        public static extern void SetScanlineMmode_v(int scanline);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetSampleNum")]
        public static extern int GetSampleNum();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetBaselinePWmode")]
        public static extern int GetBaselinePWmode();
        /// <summary>
        /// libSetBaselinePWmode always calls SetBaselineReversePWmode right after this.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetBaselinePWmode")]
        public static extern void SetBaselinePWmode(int Baseline);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetBaselineReversePWmode")]
        public static extern void SetBaselineReversePWmode(bool reverse);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetBatteryLevel")]
        public static extern int GetBatteryLevel();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetBurninigVbat")]
        public static extern UInt16 GetBurninigVbat();

        /// <summary>
        /// Returns a pointer rather than a number. libGetTemperature passes it on unread.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetTemperature")]
        public static extern IntPtr GetTemperature();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetColorAngleTan")]
        public static extern float GetColorAngleTan();

        /// <summary>
        /// Four pixel coordinates and an angle tangent. libSetLinearRoiData sends them from an
        /// unjoined worker thread.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetLinearRoiData")]
        public static extern void SetLinearRoiData(float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan);

        /// <summary>
        /// Takes the current linear ROI and the index of the moved point, then writes four adjusted
        /// values through the ref floats in the order x1, x2, y1, y2.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "UpdateLinearRoiLocation")]
        public static extern void UpdateLinearRoiLocation(float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan,
                                                   int moved_point_index, ref float return_x1, ref float return_x2, ref float return_y1, ref float return_y2);
        /// <summary>
        /// Convex ROI given as start and end radius in pixels plus start and end angle.
        /// libSetConvexRoiData sends it from an unjoined worker thread.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetConvexRoiData")]
        public static extern void SetConvexRoiData(float roiStartRPx, float roiEndRPx, float roiStartTheta, float roiEndTheta);

        /// <summary>
        /// Writes its results in the order y1, y2, x1, x2, which differs from the x-first order of
        /// UpdateLinearRoiLocation. The wrapper's output array keeps this order.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "UpdateConvexRoiLocation")]
        public static extern void UpdateConvexRoiLocation(float roiStartRPx_in, float roiEndRPx_in, float roiStartTheta_in, float roiEndTheta_in, int movePoint, ref float y1, ref float y2, ref float x1, ref float x2);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetColorInitPercentage")]
        public static extern void SetColorInitPercentage(float percentage);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetColorMaxFlowSpeed")]
        public static extern float GetColorMaxFlowSpeed();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetOriginXPx")]
        public static extern float GetOriginXPx();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetOriginYPx")]
        public static extern float GetOriginYPx();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetGateMMByGateNum_Ex")]
        public static extern float GetGateMMByGateNum_Ex(int gateNum);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetRatioPx")]
        public static extern float GetRatioPx();

        /// <summary>
        /// threadSetScanLinePWmodeFunc clamps the value into the range 0 to 1 before it reaches
        /// this call.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetScanLinePWmode")]
        public static extern void SetScanLinePWmode(float scanLinePercentage);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetScanlinePWmode")]
        public static extern float GetScanlinePWmode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDepthPercentagePWmode")]
        public static extern float GetDepthPercentagePWmode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetDepthPWmode")]
        public static extern void SetDepthPWmode(float depthPercentage);

        /// <summary>
        /// Both directions of the mirror calls use a one-byte I1 bool, so a single native byte
        /// carries the flag.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetMirrorBmode2")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetMirrorBmode2();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetMirrorBmode2")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetMirrorBmode2([MarshalAs(UnmanagedType.I1)] bool mirror_on);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWBufferMax")]
        public static extern int GetPWBufferMax();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWImage")]
        public static extern IntPtr GetPWImage();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetBaselineReversePWmode")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetBaselineReversePWmode();

        /// <summary>
        /// isDraw goes out as a default four-byte BOOL.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "OpenPWRealTimeEnvelopeLine_Ex")]
        public static extern void OpenPWRealTimeEnvelopeLine_Ex(bool isDraw);

        /// <summary>
        /// Both measurement calls return pointers to native values that the wrappers pass on
        /// unread. The volume variant takes a diameter in millimetres as a float.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWMeasureValuesRealTime_Ex")]
        public static extern IntPtr GetPWMeasureValuesRealTime_Ex();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWMeasureVolumeValues_Ex")]
        public static extern IntPtr GetPWMeasureVolumeValues_Ex(float diam_mm);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWBufferSize_Ex")]
        public static extern int GetPWBufferSize_Ex();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWEnvImage_Ex")]
        public static extern IntPtr GetPWEnvImage_Ex(int idx, bool isDraw);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWFPS")]
        public static extern int GetPWFPS();
#region debug
        /// <summary>
        /// Debug register access by address and length. The wrappers pass the arguments through
        /// with no range checks.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetRegData")]
        public static extern int GetRegData(int adr,int len);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetRegData")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetRegData(int adr, int len,int value);

        /// <summary>
        /// The float array is pinned for the call, and len is not checked against data.Length. The
        /// result is read as a one-byte bool.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetTgcArray")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetTgcArray(float[] data, int len);
#endregion
        [DllImport("Probe_API_Library.dll", EntryPoint = "IsDBNeedUpdate")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsDBNeedUpdate();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDBVersionCode")]
        public static extern int GetDBVersionCode();

        /// <summary>
        /// Writes the table's row and column counts through ref and returns a pointer to a flat
        /// block of char pointers. libGetPresetOptions reads rows plus one rows from it.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPresetOptions")]
        public static extern IntPtr GetPresetOptions(ref int rows, ref int cols, int headIndex);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetWiFiVersion")]
        public static extern int GetWiFiVersion();

        [DllImport("Probe_API_Library.dll", EntryPoint = "ResetFrame")]
        public static extern void ResetFrame();

        /// <summary>
        /// Title and image names go out as ANSI copies. libSQLInsertPreset returns the int
        /// unchanged.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SQLInsertPreset")]
        public static extern int SQLInsertPreset(int sid, [MarshalAs(UnmanagedType.LPStr)] string titleName,
            [MarshalAs(UnmanagedType.LPStr)] string imaName);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SQLDeletePreset")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SQLDeletePreset(int sid);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetWiFiGeneration")]
        public static extern int GetWiFiGeneration();

        /// <summary>
        /// Raw char pointer. libGetProbeAPIVersion returns it unconverted.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProbeAPIVersion")]
        public static extern unsafe char* GetProbeAPIVersion();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetGaugeSOH")]
        public static extern Int32 GetGaugeSOH();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetSoftwareLicenceAvailable")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetSoftwareLicenceAvailable(int which_licence);

        /// <summary>
        /// companyName and the three SCU strings go out as ANSI copies. peer_port is an unsigned
        /// 16-bit value, so any port from 0 to 65535 fits.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "ResetDICOM")]
        public static extern int ResetDICOM([MarshalAs(UnmanagedType.LPStr)] string companyName);
        
        [DllImport("Probe_API_Library.dll", EntryPoint = "ResetDICOMSCU")]
        public static extern int ResetDICOMSCU([MarshalAs(UnmanagedType.LPStr)] string peer_ip, UInt16 peer_port, [MarshalAs(UnmanagedType.LPStr)] string peer_AE_TITLE, [MarshalAs(UnmanagedType.LPStr)] string application_AE_TITLE);


        [DllImport("Probe_API_Library.dll", EntryPoint = "GetFrameRate")]
        public static extern float GetFrameRate();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetPWMaxSpeed")]
        public static extern float GetPWMaxSpeed();

        /// <summary>
        /// Step-by-step JSON builder exports. Each returns an int that its wrapper returns
        /// unchanged, and nothing on this side tracks which step ran last.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetJsonObjectInit")]
        public static extern int SetJsonObjectInit();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetJsonObjectStart")]
        public static extern int SetJsonObjectStart();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetJsonObjectKeyValue")]
        public static extern int SetJsonObjectKeyValue([MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetJsonObjectEnd")]
        public static extern int SetJsonObjectEnd();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetJsonObjectClose")]
        public static extern int SetJsonObjectClose();

        /// <summary>
        /// Returns the built JSON as a raw pointer. Reading it as text is left to the caller.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetJsonObject")]
        public static extern unsafe char* GetJsonObject();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SaveJsonObjectToFile")]
        public static extern int SaveJsonObjectToFile([MarshalAs(UnmanagedType.LPStr)] string jsonFilePath, [MarshalAs(UnmanagedType.LPStr)] string jsonObject);

        /// <summary>
        /// These two read parameters from a JSON file path instead of the live probe. They use the
        /// same mode and paramId keys as DalvovikGetParam, and the array form uses the
        /// buffer-plus-ref-len pattern of DalvovikGetParamArray.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetParamFromJsonFile")]
        public static extern float DalvovikGetParamFromJsonFile([MarshalAs(UnmanagedType.LPStr)] string jsonFilePath, int mode, int paramId);

        [DllImport("Probe_API_Library.dll", EntryPoint = "DalvovikGetParamArrayFromJsonFile")]
        public static extern void DalvovikGetParamArrayFromJsonFile([MarshalAs(UnmanagedType.LPStr)] string jsonFilePath, int mode, int paramId, float[] data, ref int len);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SendECHORequest")]
        public static extern int SendECHORequest();
        /// <summary>
        /// Takes an array of pointers to C strings. libSendFINDRequest builds and pins the buffers
        /// they point to.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SendFINDRequest")]
        public static extern int SendFINDRequest([In, Out]IntPtr[] query_condition, int array_num);

        
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetWorkList")]
        public unsafe static extern char* GetWorkList(int item_id, int count_num);

        /// <summary>
        /// The byte image is pinned for the call. patientData and path have no MarshalAs, so they
        /// use the default ANSI string marshalling.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "AddDICOM")]
        public unsafe static extern int AddDICOM(Byte[] img, int len, int frameWidth, int patient_count, string[] patientData, int idx, int frame_count_max, string path, int outputType);

        /// <summary>
        /// Both DICOM info getters return raw char pointers, which their wrappers pass on
        /// unconverted.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetOutputDICOMTagInfo")]
        public unsafe static extern char* GetOutputDICOMTagInfo([MarshalAs(UnmanagedType.LPStr)] string dicomTagString);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDicomPixelSpacing")]
        public unsafe static extern char* GetDicomPixelSpacing(float depth, int px_width, int px_height, int scr_px_width, int scr_px_height);
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetFrameRateBmode")]
        public static extern float GetFrameRateBmode();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetFrameRateCmode")]
        public static extern float GetFrameRateCmode();

        /// <summary>
        /// pixel_spacing goes out with default ANSI marshalling, and the result is read as a
        /// one-byte bool.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDICOMFeatureType")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetDICOMFeatureType(string pixel_spacing);

        [DllImport("Probe_API_Library.dll", EntryPoint = "SendSTORERequest")]
        public static extern int SendSTORERequest(string dicom_file);

        [DllImport("Probe_API_Library.dll", EntryPoint = "CloseDICOMSCU")]
        public static extern void CloseDICOMSCU();

        /// <summary>
        /// Fills a ProbeProperties struct in place through ref. Its layout has to match what the
        /// native side writes.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProbeProperty_Ex")]
        public static extern void GetProbeProperty_Ex(ref Listener.ProbeProperties lpProbeProperties);


        /// <summary>
        /// Clears InitProbeWiFiInfoResult to 0, starts InitProbeWiFiInfo on a new thread and
        /// returns ID_InitProbeWiFiInfo (1) before the native call finishes. A second call while a
        /// worker is still running resets the status to 0 and starts a second thread.
        /// </summary>
        public static int libInitProbeWiFiInfo()
        {
            InitProbeWiFiInfoResult = 0;

            System.Threading.Thread InitProbeWiFiInfoThread = new System.Threading.Thread(() => threadInitProbeWiFiInfoFunc());
            InitProbeWiFiInfoThread.Start();

            return ID_InitProbeWiFiInfo;
        }
        
        /// <summary>
        /// Worker body for libInitProbeWiFiInfo. The catch turns a managed exception from the call,
        /// such as DllNotFoundException when WiFiScan.dll cannot be loaded, into -1. Without it,
        /// the exception would go unhandled on this thread and end the process.
        /// </summary>
        public static void threadInitProbeWiFiInfoFunc()
        {
            Log.i();
            try
            {
                InitProbeWiFiInfo();
                // Reached only if InitProbeWiFiInfo returned without throwing, because the export
                // returns no status of its own.
                InitProbeWiFiInfoResult = 1;
            }
            catch (Exception ex)
            {
                Log.i($"InitProbeWiFiInfo failed (no WiFi adapter?): {ex.Message}");
                InitProbeWiFiInfoResult = -1;
            }
        }

        public static int libGetAvailableProbeWiFiNumber()
        {
            return GetAvailableProbeWiFiNumber();
        }

        public static unsafe char* libGetCurrConnectedWiFiSSID()
        {
            return GetCurrConnectedWiFiSSID();
        }

        /// <summary>
        /// MarshalAs on a managed method's parameter has no effect. The ANSI conversion comes from
        /// the extern's declaration. The SSID is logged before the call.
        /// </summary>
        public static bool libSetCurrConnectedWiFiSSID([MarshalAs(UnmanagedType.LPStr)] string SSID)
        {
            Log.i(SSID);
            return SetCurrConnectedWiFiSSID(SSID);
        }

        /// <summary>
        /// Logs, then fills lpProbeWiFiInfo in place on the caller's thread and returns the native
        /// int unchanged.
        /// </summary>
        public static int libGetProbeWiFiInfo(int nIndex, ref Listener.ProbeWiFiInfo lpProbeWiFiInfo)
        {
            Log.i();
            return GetProbeWiFiInfo(nIndex, ref lpProbeWiFiInfo);
        }

        /// <summary>
        /// Same pattern as libInitProbeWiFiInfo, with two differences: it returns 1 rather than an
        /// ID constant, and the worker stores the native return value rather than a success flag.
        /// Unlike threadInitProbeWiFiInfoFunc, that worker has no try/catch.
        /// </summary>
        public static int libTriggerScanWiFi()
        {
            Log.i();
            TriggerScanWiFiResult = 0;

            System.Threading.Thread TriggerScanWiFiThread = new System.Threading.Thread(() => threadTriggerScanWiFiFunc());
            TriggerScanWiFiThread.Start();

            return 1;
        }

        /// <summary>
        /// Stores the result first, then logs it twice, once through Log.i and once on the console.
        /// </summary>
        public static void threadTriggerScanWiFiFunc()
        {
            TriggerScanWiFiResult = TriggerScanWiFi();
            Log.i(string.Format("{0}", TriggerScanWiFiResult));
            Console.WriteLine("threadTriggerScanWiFiFunc is called with TriggerScanWiFiResult = {0}", TriggerScanWiFiResult);
        }
        
        /// <summary>
        /// Runs on the caller's thread, so the caller waits for ConnectToProbeWiFi to return. The
        /// SSID is logged first.
        /// </summary>
        public static int libConnectToProbeWiFi(string SSID)
        {
            Log.i(SSID);
            return ConnectToProbeWiFi(SSID);
        }
        
        public static uint libDisconnectToProbeWiFi()
        {
            Log.i();
            return DisconnectToProbeWiFi();
        }

        public static void libTerminateProbeWiFi()
        {
            Log.i();
            TerminateProbeWiFi();
        }

        /// <summary>
        /// Logs and forwards all five arguments on the caller's thread. Unlike Connect, Initialize
        /// is not moved to a worker thread.
        /// </summary>
        public static void libInitialize([MarshalAs(UnmanagedType.LPStr)] string lpStringDir, [MarshalAs(UnmanagedType.LPStr)] string lpStringUserDir, IntPtr pSyslcb, IntPtr pInfolcb, IntPtr pScanlcb)
        {
            Log.i();
            Initialize(lpStringDir, lpStringUserDir, pSyslcb, pInfolcb, pScanlcb);
        }

        /// <summary>
        /// Logs the IP and SSID, starts Connect on a new thread and returns 1 at once. The 1 only
        /// means the thread was started, not that the connection succeeded.
        /// </summary>
        public static int libConnect(
            [MarshalAs(UnmanagedType.LPStr)] string IpAddr, [MarshalAs(UnmanagedType.LPStr)] string port1, [MarshalAs(UnmanagedType.LPStr)] string port2, int fd,
            byte uchDeviceUsage, bool productTest, int probeType,
            int force_wifi_channel, int force_wifi_channel5G,
            [MarshalAs(UnmanagedType.LPStr)] string ssid, int gateway, bool enable5GHzSwitchPrompt
            )
        {
            Log.i(string.Format("ip:{0} ssid:{1}", IpAddr, ssid));
            Thread ConnectThread = new Thread(() => threadConnectFunc(IpAddr, port1, port2, fd, uchDeviceUsage, productTest, probeType,
                                                                            force_wifi_channel, force_wifi_channel5G,
                                                                            ssid, gateway, enable5GHzSwitchPrompt));
            ConnectThread.Start();

            return 1;
        }

        /// <summary>
        /// Worker body for libConnect. Its MarshalAs attributes do nothing on a managed method, and
        /// the int that Connect returns is not kept.
        /// </summary>
        public static void threadConnectFunc([MarshalAs(UnmanagedType.LPStr)] string IpAddr, [MarshalAs(UnmanagedType.LPStr)] string port1, [MarshalAs(UnmanagedType.LPStr)] string port2, int fd,
                                                byte uchDeviceUsage, bool productTest, int probeType,
                                                int force_wifi_channel, int force_wifi_channel5G,
                                                [MarshalAs(UnmanagedType.LPStr)] string ssid, int gateway, bool enable5GHzSwitchPrompt)
        {
            Connect(IpAddr, port1, port2, fd, uchDeviceUsage, productTest, probeType,
                        force_wifi_channel, force_wifi_channel5G,
                        ssid, gateway, enable5GHzSwitchPrompt);
        }

        /// <summary>
        /// Logs modeRecovery, then calls ExeReConnect on the caller's thread.
        /// </summary>
        public static void libExeReConnect(IntPtr p, bool modeRecovery)
        {
            Log.i(modeRecovery);
            ExeReConnect(p, modeRecovery);
        }

        /// <summary>
        /// Each call starts its own unjoined thread, so libStartScan returns before scanning
        /// starts. A quick libStartScan followed by libStopScan has no fixed order between the two
        /// native calls.
        /// </summary>
        public static void libStartScan()
        {
            Log.i();
            Thread StartScanThread = new Thread(() => threadStartScanFunc());
            StartScanThread.Start();
        }

        public static void threadStartScanFunc()
        {
            StartScan();
        }

        public static void libStopScan()
        {
            Log.i();
            Thread StopScanThread = new Thread(() => threadStopScanFunc());
            StopScanThread.Start();
        }

        public static void threadStopScanFunc()
        {
            StopScan();
        }

        public static int libGetProbeType()
        {
            return GetProbeType();
        }

        public static int libGetProbeRealId()
        {
            return GetProbeRealId();
        }

        /// <summary>
        /// Applies one parameter. Both paths block the caller until DalvovikSetParam returns. They
        /// differ only in which thread makes the native call.
        /// </summary>
        public static void libDalvovikSetParam(int mode, int paramId, float value, int callbackID)
        {
            // These five paramIds call DalvovikSetParam directly on the caller's thread, and every
            // other id goes through a worker thread. For example, paramId 7 runs inline and
            // paramId 8 runs on a new thread.
            if (paramId == 7 || 
                paramId == 5 || 
                paramId == 6 || 
                paramId == 15 || 
                paramId == 227)
            {
                threadSetParamFunc(mode, paramId, value, callbackID);
            }
            else
            {
                // A new Thread object is created for every call that takes this branch. No pool or
                // reuse is involved.
                Thread SetParamThread = new Thread(() => threadSetParamFunc(mode, paramId, value, callbackID));
                SetParamThread.Start();
                SetParamThread.Join();
            }
        }

        /// <summary>
        /// Shared body for both branches of libDalvovikSetParam. It logs all four values before the
        /// native call, for example "mode:0,param:7,value:1.5,id:0".
        /// </summary>
        public static void threadSetParamFunc(int mode, int paramId, float value, int callbackID)
        {
            Log.i(string.Format("mode:{0},param:{1},value:{2},id:{3}", mode, paramId, value, callbackID));
            DalvovikSetParam(mode, paramId, value, callbackID);
        }
        /// <summary>
        /// The index travels in the callbackID slot of DalvovikSetParam. The call is synchronous, runs
        /// on the caller's thread and is not logged.
        /// </summary>
        public static void libDalvovikSetParamWithIndex(int mode, int paramId, float value, int index)
        {
            DalvovikSetParam(mode, paramId, value, index);
        }
        public static float libDalvovikGetParam(int mode, int paramId)
        {
            return DalvovikGetParam(mode, paramId);
        }

        public static float libDalvovikGetParamWithIndex(int mode, int paramId, int index)
        {
            return DalvovikGetParamWithIndex(mode, paramId, index);
        }

        /// <summary>
        /// Starts the array write on an unjoined thread and returns at once. The thread uses the
        /// caller's data array itself, so changes made to it after this returns can still reach the
        /// native call.
        /// </summary>
        public static void libDalvovikSetParamArray(int mode, int paramId, float[] data, int len)
        {
            Thread SetParamArrayThread = new Thread(() => threadSetParamFunc(mode, paramId, data, len));
            SetParamArrayThread.Start();
        }

        /// <summary>
        /// Overload of threadSetParamFunc chosen by the float[] argument. Unlike the float
        /// overload, it does not log.
        /// </summary>
        public static void threadSetParamFunc(int mode, int paramId, float[] data, int len)
        {
            DalvovikSetParamArray(mode, paramId, data, len);
        }

        /// <summary>
        /// Runs on the caller's thread. data is filled in place, and len is passed in and read
        /// back.
        /// </summary>
        public static void libDalvovikGetParamArray(int mode, int paramId, float[] data, ref int len)
        {
            DalvovikGetParamArray(mode, paramId, data, ref len);
        }
        public static void libDalvovikSetStr(int strId, [MarshalAs(UnmanagedType.LPStr)] string str, int val)
        {
            DalvovikSetStr(strId, str, val);
        }

        public static void libDalvovikSetBytes(int strId, Byte[] str, int val)
        {
            DalvovikSetBytes(strId, str, val);
        }

        public static unsafe char* libDalvovikGetStr(int strId, ref int val)
        {
            return DalvovikGetStr(strId, ref val);
        }

        /// <summary>
        /// data and result are both updated in place by the native call, on the caller's thread.
        /// </summary>
        public static void libDalvovikSetStrArray(int strId, [In] [Out] string[] data, int len, ref bool result)
        {
            DalvovikSetStrArray(strId, data, len, ref result);
        }

        public static unsafe char** libDalvovikGetStrArray(int strId, int dataId, ref int col, ref int row)
        {
            return DalvovikGetStrArray(strId, dataId, ref col, ref row);
        }


        public static IntPtr libDalvovikGetParamInt(int mode, int paramId)
        {
            return DalvovikGetParamInt(mode, paramId);
        }

        public static IntPtr libGetSettingParamsById(int id, ref int len)
        {
            return GetSettingParamsById(id, ref len);
        }

        /// <summary>
        /// Selects preset id, reads the mode-0 values that applyParamsOfModes writes into a
        /// 100-float buffer, and returns only the first len of them. A len of 42 gives a 42-element
        /// array. A len of 0 or below gives an empty array, and a len above 100 still gives at most
        /// 100, because Take stops at the end of the buffer.
        /// </summary>
        public static float[] libReturnDefaultSettingParams(int id)
        {
            Log.i(id);
            SetPresetById(id);
            float[] data = new float[100];
            int len = applyParamsOfModes(0, data);
            return data.Take(len).ToArray();

        }

        /// <summary>
        /// Takes the same steps and returns the same kind of result as
        /// libReturnDefaultSettingParams: SetPresetById first, then applyParamsOfModes into a
        /// 100-float buffer trimmed to len.
        /// </summary>
        public static float[] libSetAndReturnSettingParams(int id)
        {
            Log.i(id);
            SetPresetById(id);
            float[] data = new float[100];
            int len = applyParamsOfModes(0, data);
            return data.Take(len).ToArray();
        }

        /// <summary>
        /// Logs, then runs SwitchToBMode on an unjoined thread. The worker logs again before the
        /// native call, so one switch produces two log entries.
        /// </summary>
        public static void libSwitchToBMode()
        {
            Log.i();
            Thread SwitchToBModeThread = new Thread(() => threadSwitchToBModeFunc());
            SwitchToBModeThread.Start();
        }

        public static void threadSwitchToBModeFunc()
        {
            Log.i();
            SwitchToBMode();
        }

        /// <summary>
        /// Same two-log, unjoined-thread pattern as libSwitchToBMode.
        /// </summary>
        public static void libSwitchToMMode()
        {
            Log.i();
            Thread SwitchToMModeThread = new Thread(() => threadSwitchToMModeFunc());
            SwitchToMModeThread.Start();
        }

        public static void threadSwitchToMModeFunc()
        {
            Log.i();
            SwitchToMMode();
        }

        /// <summary>
        /// Same two-log, unjoined-thread pattern as libSwitchToBMode.
        /// </summary>
        public static void libSwitchToCMode()
        {
            Log.i();
            Thread SwitchToCModeThread = new Thread(() => threadSwitchToCModeFunc());
            SwitchToCModeThread.Start();
        }

        public static void threadSwitchToCModeFunc()
        {
            Log.i();
            SwitchToCMode();
        }

        /// <summary>
        /// Same two-log, unjoined-thread pattern as libSwitchToBMode.
        /// </summary>
        public static void libSwitchToPDMode()
        {
            Log.i();
            Thread SwitchToPDModeThread = new Thread(() => threadSwitchToPDModeFunc());
            SwitchToPDModeThread.Start();
        }

        public static void threadSwitchToPDModeFunc()
        {
            Log.i();
            SwitchToPDMode();
        }

        /// <summary>
        /// duplex is captured by the lambda and forwarded. Otherwise this follows the same pattern
        /// as libSwitchToBMode.
        /// </summary>
        public static void libSwitchToPWMode(bool duplex)
        {
            Log.i();
            Thread SwitchToPWModeThread = new Thread(() => threadSwitchToPWModeFunc(duplex));
            SwitchToPWModeThread.Start();
        }

        public static void threadSwitchToPWModeFunc(bool duplex)
        {
            Log.i();
            SwitchToPWMode(duplex);
        }

        /// <summary>
        /// Created on the first PWAudio0211 call and reused on every later call.
        /// </summary>
        private static CallbackSk callbackSk = null;

        /// <summary>
        /// Logs len, makes sure callbackSk exists, reads parameter 10 of the current mode and
        /// passes it to getPwVoice multiplied by 1000. For example, a parameter value of 0.25 is
        /// sent as 250.
        /// </summary>
        public static void PWAudio0211(int len)
        {
            Log.i(len);

            if (callbackSk == null)
                callbackSk = new CallbackSk();
            // libGetMode is read on every call, so the parameter follows whichever mode is active
            // at that moment.
            float baseline_cm_s = libDalvovikGetParam((int)libGetMode(), 10);

            callbackSk.getPwVoice(len, baseline_cm_s * 1000.0f);
        }

        public static int libGetPWAudioLength()
        {
            return GetPWAudioLength();
        }

        /// <summary>
        /// Logs "mode,gain", for example "1,50", then returns the float that SetGain gives back.
        /// </summary>
        public static float libSetGain(int mode, int gain)
        {
            Log.i(string.Format("{0},{1}", mode, gain));
            return SetGain(mode, gain);
        }

        public static float libGetDepth()
        {
            return GetDepth();
        }

        public static float libGetProbeRadius_Ex()
        {
            return GetProbeRadius_Ex();
        }

        public static float libGetRPx()
        {
            return GetRPx();
        }

        public static float libGetTheta()
        {
            return GetTheta();
        }

        public static int libGetMaxFrame()
        {
            return GetMaxFrame();
        }

        public static int libGetCineWidth(int index)
        {
            return GetCineWidth(index);
        }

        public static int libGetImageHeightPx()
        {
            return GetImageHeightPx();
        }

        public static int libGetImageWidthPx()
        {
            return GetImageWidthPx();
        }

        public static int libGetDstWidthPx(int baseCount)
        {
            return GetDstWidthPx(baseCount);
        }

        public static IntPtr libGetRawImage(int index)
        {
            return GetRawImage(index);
        }

        /// <summary>
        /// Logs, then calls Termination on the caller's thread.
        /// </summary>
        public static void libTermination()
        {
            Log.i();
            Termination();
        }

        public static EnumMode libGetMode()
        {
            return GetMode();
        }

        public static uint libGetGrayMapCount()
        {
            return GetGrayMapCount();
        }

        public static int libGetMBufferMax()
        {
            return GetMBufferMax();
        }

        public static IntPtr libGetLineImage()
        {
            return GetLineImage();
        }

        public static int libGetFpgaRev()
        {
            return GetFpgaRev();
        }

        public static int libGetElement()
        {
            return GetElement();
        }
        
        /// <summary>
        /// Starts SetScanlineMmode on an unjoined thread and returns at once. Two quick calls may
        /// reach the library in either order.
        /// </summary>
        public static void libSetScanlineMmode(int scanline)
        {
            Thread SetScanlineMmodeThread = new Thread(() => threadSetScanlineMmodeFunc(scanline));
            SetScanlineMmodeThread.Start();
        }

        public static void threadSetScanlineMmodeFunc(int scanline)
        {
            SetScanlineMmode(scanline);
        }

        /// <summary>
        /// Same unjoined-thread pattern as libSetScanlineMmode, for the _v export.
        /// </summary>
        public static void libSetScanlineMmode_v(int scanline)
        {
            Thread SetScanlineMmode_vThread = new Thread(() => threadSetScanlineMmode_vFunc(scanline));
            SetScanlineMmode_vThread.Start();
        }

        public static void threadSetScanlineMmode_vFunc(int scanline)
        {
            SetScanlineMmode_v(scanline);
        }

        public static int libGetSampleNum()
        {
            return GetSampleNum();
        }

        public static int libGetBaselinePWmode()
        {
            return GetBaselinePWmode();
        }

        /// <summary>
        /// Sets the baseline and then the reverse flag, in that order, on the caller's thread. rv
        /// becomes a bool through rv &gt; 0: 1 gives true, while 0 or -1 gives false.
        /// </summary>
        public static void libSetBaselinePWmode(int Baseline, int rv)
        {
            SetBaselinePWmode(Baseline);
            SetBaselineReversePWmode(rv > 0);
        }

        public static void libSetBaselineReversePWmode(bool reverse)
        {
            SetBaselineReversePWmode(reverse);
        }

        public static int libGetBatteryLevel()
        {
            return GetBatteryLevel();
        }

        public static UInt16 libGetBurninigVbat()
        {
            return GetBurninigVbat();
        }

        public static IntPtr libGetTemperature()
        {
            return GetTemperature();
        }

        public static float libGetColorAngleTan()
        {
            return GetColorAngleTan();
        }

        /// <summary>
        /// Sends the linear ROI from an unjoined worker thread, so the caller does not wait for the
        /// library to take it.
        /// </summary>
        public static void libSetLinearRoiData(float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan)
        {
            Thread SetLinearRoiDataThread = new Thread(() => threadSetLinearRoiDataFunc(roiXPx, roiYPx, roiX2Px, roiY2Px, roiAngleTan));
            SetLinearRoiDataThread.Start();
        }

        public static void threadSetLinearRoiDataFunc(float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan)
        {
            SetLinearRoiData(roiXPx, roiYPx, roiX2Px, roiY2Px, roiAngleTan);
        }
        
        /// <summary>
        /// Runs on the caller's thread and returns a new four-element array.
        /// UpdateLinearRoiLocation fills it through refs to its elements, in the order x1, x2, y1,
        /// y2.
        /// </summary>
        public static float[] libDalvovikUpdateLinearRoiLocation(float roiXPx, float roiYPx, float roiX2Px, float roiY2Px, float roiAngleTan, int movePoint)
        {
            float[] outPtr = new float[4];
            UpdateLinearRoiLocation(roiXPx, roiYPx, roiX2Px, roiY2Px, roiAngleTan, movePoint, ref outPtr[0], ref outPtr[1], ref outPtr[2], ref outPtr[3]);
            return outPtr;
        }
        
        /// <summary>
        /// Sends the convex ROI from an unjoined worker thread and returns before the library
        /// receives it.
        /// </summary>
        public static void libSetConvexRoiData(float roiStartRPx, float roiEndRPx, float roiStartTheta, float roiEndTheta)
        {
            Thread SetConvexRoiDataThread = new Thread(() => threadSetConvexRoiDataFunc(roiStartRPx, roiEndRPx, roiStartTheta, roiEndTheta));
            SetConvexRoiDataThread.Start();
        }

        public static void threadSetConvexRoiDataFunc(float roiStartRPx, float roiEndRPx, float roiStartTheta, float roiEndTheta)
        {
            SetConvexRoiData(roiStartRPx, roiEndRPx, roiStartTheta, roiEndTheta);
        }

        /// <summary>
        /// Rounds the two radius inputs to whole numbers and passes the angles unchanged.
        /// Math.Round uses banker's rounding here, so 10.5 becomes 10 and 11.5 becomes 12. The
        /// output order is y1, y2, x1, x2.
        /// </summary>
        public static float[] libDalvovikUpdateConvexRoiLocation(float roiStartRPx_in, float roiEndRPx_in, float roiStartTheta_in, float roiEndTheta_in, int movePoint)
        {            
            float[] outPtr = new float[4];            
            UpdateConvexRoiLocation((float)Math.Round(roiStartRPx_in), (float)Math.Round(roiEndRPx_in), roiStartTheta_in, roiEndTheta_in,
                    movePoint, ref outPtr[0], ref outPtr[1], ref outPtr[2], ref outPtr[3]);
            return outPtr;
        }

        /// <summary>
        /// Unjoined worker thread, so the percentage reaches the library after this returns.
        /// </summary>
        public static void libSetColorInitPercentage(float percentage)
        {
            Thread SetColorInitPercentageThread = new Thread(() => threadSetColorInitPercentageFunc(percentage));
            SetColorInitPercentageThread.Start();
        }

        public static void threadSetColorInitPercentageFunc(float percentage)
        {
            SetColorInitPercentage(percentage);
        }

        public static float libGetColorMaxFlowSpeed()
        {
            return GetColorMaxFlowSpeed();
        }

        public static float libGetOriginXPx()
        {
            return GetOriginXPx();
        }

        public static float libGetOriginYPx()
        {
            return GetOriginYPx();
        }

        public static float libGetGateMMByGateNum_Ex(int gateNum)
        {
            return GetGateMMByGateNum_Ex(gateNum);
        }

        public static float libGetRatioPx()
        {
            return GetRatioPx();
        }

        /// <summary>
        /// Hands the raw value to a worker thread. The clamping happens there, so nothing is
        /// checked before this returns.
        /// </summary>
        public static void libSetScanLinePWmode(float scanLinePercentage)
        {
            Thread SetScanLinePWmodeThread = new Thread(() => threadSetScanLinePWmodeFunc(scanLinePercentage));
            SetScanLinePWmodeThread.Start();
        }

        /// <summary>
        /// Clamps into the range 0 to 1 before the call: -0.2 becomes 0, 1.5 becomes 1, and 0.4
        /// passes unchanged. NaN passes through, because both comparisons are false for it.
        /// </summary>
        public static void threadSetScanLinePWmodeFunc(float scanLinePercentage)
        {
            if (scanLinePercentage < 0)
                scanLinePercentage = 0;
            if (scanLinePercentage > 1)
                scanLinePercentage = 1;
            SetScanLinePWmode(scanLinePercentage);
        }

        public static float libGetScanlinePWmode()
        {
            return GetScanlinePWmode();
        }

        public static float libGetDepthPercentagePWmode()
        {
            return GetDepthPercentagePWmode();
        }

        /// <summary>
        /// Unjoined like the scanline setter, but the depth percentage is passed on without any
        /// clamping.
        /// </summary>
        public static void libSetDepthPWmode(float depthPercentage)
        {
            Thread SetDepthPWmodeThread = new Thread(() => threadSetDepthPWmodeFunc(depthPercentage));
            SetDepthPWmodeThread.Start();
        }

        public static void threadSetDepthPWmodeFunc(float depthPercentage)
        {
            SetDepthPWmode(depthPercentage);
        }

        public static bool libGetMirrorBmode2()
        {
            return GetMirrorBmode2();
        }

        /// <summary>
        /// Returns the one-byte bool result of SetMirrorBmode2 unchanged.
        /// </summary>
        public static bool libSetMirrorBmode2(bool mirror_on)
        {
            return SetMirrorBmode2(mirror_on);
        }

        public static int libGetPWBufferMax()
        {
            return GetPWBufferMax();
        }

        public static IntPtr libGetPWImage()
        {
            return GetPWImage();
        }

        public static bool libGetBaselineReversePWmode()
        {
            return GetBaselineReversePWmode();
        }

        public static void libOpenPWRealTimeEnvelopeLine_Ex(bool isDraw)
        {
            OpenPWRealTimeEnvelopeLine_Ex(isDraw);
        }

        public static IntPtr libGetPWMeasureValuesRealTime_Ex()
        {
            return GetPWMeasureValuesRealTime_Ex();
        }

        public static IntPtr libGetPWMeasureVolumeValues_Ex(float diam_mm)
        {
            return GetPWMeasureVolumeValues_Ex(diam_mm);
        }

        public static int libGetPWBufferSize_Ex()
        {
            return GetPWBufferSize_Ex();
        }

        public static IntPtr libGetPWEnvImage_Ex(int idx, bool isDraw)
        {
            return GetPWEnvImage_Ex(idx, isDraw);
        }

        public static int libGetPWFPS()
        {
            return GetPWFPS();
        }
#region debug
        /// <summary>
        /// Debug pass-throughs. adr, len, value and the TGC array go to the library with no checks
        /// on this side.
        /// </summary>
        public static int libGetRegData(int adr,int len)
        {
            return GetRegData(adr,len);
        }
        public static bool libSetRegData(int adr,int len,int value)
        {
            return SetRegData(adr,len,value);
        }
        public static bool libSetTgcArray(float[] data,int len)
        {
            return SetTgcArray(data,len);
        }
#endregion

        public static bool libIsDBNeedUpdate()
        {
            return IsDBNeedUpdate();
        }

        public static int libGetDBVersionCode()
        {
            return GetDBVersionCode();
        }

        /// <summary>
        /// Copies the native preset table into a flat managed string array. The native block is
        /// read row by row with cols pointers per row, and it has one extra row before the data,
        /// which the loop skips by starting r at 1. Each pointer is read as an ANSI C string.
        /// </summary>
        public static unsafe string[] libGetPresetOptions(int headIndex)
        {
            int rows = 0, cols = 0;
            IntPtr p = GetPresetOptions(ref rows, ref cols, headIndex);

            // One slot per data cell. If rows or cols is 0, the array is empty and the pointer is
            // never dereferenced.
            string[] arr = new string[rows * cols];
            char** sp = (char**)p.ToPointer();

            // Example with rows 2 and cols 3: pointers 3 to 8 are read into arr[0] to arr[5], and
            // pointers 0 to 2 are never read.
            for (int r = 1; r < rows + 1; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    IntPtr ip = new IntPtr(*(sp + r * cols + c));
                    // PtrToStringAnsi returns null for a zero pointer, so an empty cell becomes a
                    // null entry instead of an empty string.
                    var str = Marshal.PtrToStringAnsi(ip);
                    arr[(r - 1) * cols + c] = str;
                    // Every cell is also printed to the console as it is read.
                    Console.WriteLine("result = {0}", str);
                }
            }

            return arr;
        }

        public static int libGetWiFiVersion()
        {
            return GetWiFiVersion();
        }

        public static void libResetFrame()
        {
            ResetFrame();
        }

        public static int libSQLInsertPreset(int sid, [MarshalAs(UnmanagedType.LPStr)] string titleName,
                                                        [MarshalAs(UnmanagedType.LPStr)] string imaName)
        {
            return SQLInsertPreset(sid, titleName, imaName);
        }

        public static bool libSQLDeletePreset(int sid)
        {
            return SQLDeletePreset(sid);
        }

        public static int libGetWiFiGeneration()
        {
            return GetWiFiGeneration();
        }

        public static unsafe char* libGetProbeAPIVersion()
        {
            return GetProbeAPIVersion();
        }

        public static int libGetGaugeSOH()
        {
            return GetGaugeSOH();
        }

        public static bool libGetSoftwareLicenceAvailable(int which_licence)
        {
            return GetSoftwareLicenceAvailable(which_licence);
        }

        public static int libResetDICOM([MarshalAs(UnmanagedType.LPStr)] string companyName)
        {
            return ResetDICOM(companyName);
        }

        public static int libResetDICOMSCU([MarshalAs(UnmanagedType.LPStr)] string peer_ip, UInt16 peer_port, [MarshalAs(UnmanagedType.LPStr)] string peer_AE_TITLE, [MarshalAs(UnmanagedType.LPStr)] string application_AE_TITLE)
        {
            return ResetDICOMSCU(peer_ip, peer_port, peer_AE_TITLE, application_AE_TITLE);
        }

        public static float libGetFrameRate()
        {
            return GetFrameRate();
        }

        public static float libGetPWMaxSpeed()
        {
            return GetPWMaxSpeed();
        }

        /// <summary>
        /// JSON builder wrappers. Each forwards to the matching export on the caller's thread and
        /// returns its int unchanged.
        /// </summary>
        public static int libSetJsonObjectInit()
        {
            return SetJsonObjectInit();
        }

        public static int libSetJsonObjectStart()
        {
            return SetJsonObjectStart();
        }

        public static int libSetJsonObjectKeyValue([MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value)
        {
            return SetJsonObjectKeyValue(key, value);
        }

        public static int libSetJsonObjectEnd()
        {
            return SetJsonObjectEnd();
        }

        public static int libSetJsonObjectClose()
        {
            return SetJsonObjectClose();
        }

        /// <summary>
        /// Returns the native pointer. Reading it as text is left to the caller.
        /// </summary>
        public static unsafe char* libGetJsonObject()
        {
            return GetJsonObject();
        }

        public static int libSaveJsonObjectToFile([MarshalAs(UnmanagedType.LPStr)] string jsonFilePath, [MarshalAs(UnmanagedType.LPStr)] string jsonObject)
        {
            return SaveJsonObjectToFile(jsonFilePath, jsonObject);
        }

        /// <summary>
        /// Runs on the caller's thread and returns the float read from the file at jsonFilePath.
        /// </summary>
        public static float libDalvovikGetParamFromJsonFile([MarshalAs(UnmanagedType.LPStr)] string jsonFilePath, int mode, int paramId)
        {
            return DalvovikGetParamFromJsonFile(jsonFilePath, mode, paramId);
        }

        public static void libDalvovikGetParamArrayFromJsonFile([MarshalAs(UnmanagedType.LPStr)] string jsonFilePath, int mode, int paramId, float[] data, ref int len)
        {
            DalvovikGetParamArrayFromJsonFile(jsonFilePath, mode, paramId, data, ref len);
        }

        public static int libSendECHORequest()
        {
            return SendECHORequest();
        }
        /// <summary>
        /// Builds one pinned, zero-terminated UTF-8 buffer per condition and passes their addresses
        /// in a single array, so the native side gets stable char pointers for the whole call.
        /// array_num is passed as given and is not derived from query_condition.Length.
        /// </summary>
        public static int libSendFINDRequest(string[] query_condition, int array_num)
        {
            // 将每个查询条件转换为指针
            GCHandle[] handles = new GCHandle[query_condition.Length];
            IntPtr[] pointers = new IntPtr[query_condition.Length];

            // All handles start out unallocated. If GetBytes or Alloc throws partway through, the
            // finally block frees only the buffers that were already pinned.
            try
            {
                // 将每个字符串条件转换为字节数组，并固定对象
                for (int i = 0; i < query_condition.Length; i++)
                {
                    // 将字符串转换为 UTF-8 编码的字节数组
                    byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(query_condition[i] + "\0");  // 加上 '\0' 确保是 C 风格字符串

                    // 固定字节数组并获取指针
                    handles[i] = GCHandle.Alloc(utf8Bytes, GCHandleType.Pinned);
                    // This address stays valid only while the handle is pinned. The finally block
                    // unpins it once SendFINDRequest returns.
                    pointers[i] = handles[i].AddrOfPinnedObject();
                }

                // 调用 C++ 方法
                int result = SendFINDRequest(pointers, array_num);

                // The return happens inside try, so the finally block still unpins every buffer
                // before the caller gets the result.
                return result;
            }
            finally
            {
                // 确保释放固定的内存
                foreach (GCHandle handle in handles)
                {
                    if (handle.IsAllocated)
                    {
                        handle.Free();
                    }
                }
            }
        }

        public unsafe static char* libGetWorkList(int item_id, int count_num)
        {
            return GetWorkList(item_id, count_num);
        }

        public static int libAddDICOM(Byte[] img, int len, int frameWidth, int patient_count, string[] patientData, int idx, int frame_count_max, string path, int outputType)
        {
            return AddDICOM(img, len, frameWidth, patient_count, patientData, idx, frame_count_max, path, outputType);
        }

        public unsafe static char* libGetOutputDICOMTagInfo([MarshalAs(UnmanagedType.LPStr)] string dicomTagString)
        {
            return GetOutputDICOMTagInfo(dicomTagString);
        }

        /// <summary>
        /// All five size and depth arguments are forwarded as given, and the raw char pointer comes
        /// back unconverted.
        /// </summary>
        public unsafe static char* libGetDicomPixelSpacing(float depth, int px_width, int px_height, int scr_px_width, int scr_px_height)
        {
            return GetDicomPixelSpacing(depth, px_width, px_height, scr_px_width, scr_px_height);
        }

        public static float libGetFrameRateBmode()
        {
            return GetFrameRateBmode();
        }

        public static float libGetFrameRateCmode()
        {
            return GetFrameRateCmode();
        }

        /// <summary>
        /// pixel_spacing goes out with default ANSI marshalling, and the one-byte bool result is
        /// returned unchanged.
        /// </summary>
        public static bool libGetDICOMFeatureType(string pixel_spacing)
        {
            return GetDICOMFeatureType(pixel_spacing);
        }

        /// <summary>
        /// dicom_file goes out with default ANSI marshalling. The int result is returned unchanged.
        /// </summary>
        public static int libSendSTORERequest(string dicom_file)
        {
            return SendSTORERequest(dicom_file);
        }

        public static void libCloseDICOMSCU()
        {
            CloseDICOMSCU();
        }
        public static void libGetProbeProperty_Ex(ref Listener.ProbeProperties lpProbeProperties)
        {
            GetProbeProperty_Ex(ref lpProbeProperties);
        }
        #endregion
        #region ai

        /// <summary>
        /// Per-mission store of AI inference markers. UpdateResult runs the native inference
        /// outside the lock, then copies its ten outputs into Result's slot for that mission under
        /// _lock. GetResult copies a slot out under the same lock and returns the mission's status
        /// once, resetting it to 0. Both methods map mission names to slots 0 to 7 in the same way.
        /// </summary>
        public class AiInferenceCSharpResult
        {
            /// <summary>
            /// Shared result object. Its InferenceResultOutput entries hold each mission's status
            /// until GetResult reads and clears them.
            /// </summary>
            public Listener.AiInferenceResult Result { get; private set; } = new Listener.AiInferenceResult();
            /// <summary>
            /// Latest return value of aiInferenceCSharp for each slot. GetResult copies markers
            /// only when this value is above 0 and hands back zeroes otherwise.
            /// </summary>
            private int[] nUpdateCompleted = new int[8];
            private readonly object _lock = new object();
            /// <summary>
            /// Reset at the start of each UpdateResult and set once the slot's markers have been
            /// written.
            /// </summary>
            private ManualResetEvent _updateCompleted = new ManualResetEvent(false);

            /// <summary>
            /// Runs one inference for mission and stores its result. The slots are MSK 0, IMT 1,
            /// BladderT 2, BladderL 3, EF 4, EFD 5, EFS 6 and ACF 7. Any other string falls back to
            /// slot 0 and overwrites MSK's markers, but no status entry is written for it.
            /// </summary>
            public void UpdateResult(string mission)
            {
                int arrayIndex = 0;
                if (mission == "MSK")
                    arrayIndex = 0;
                else if (mission == "ACF")
                    arrayIndex = 7;
                else if (mission == "IMT")
                    arrayIndex = 1;
                else if (mission == "BladderT")
                    arrayIndex = 2;
                else if (mission == "BladderL")
                    arrayIndex = 3;
                else if (mission == "EF")
                    arrayIndex = 4;
                else if (mission == "EFD")
                    arrayIndex = 5;
                else if (mission == "EFS")
                    arrayIndex = 6;

                // Clearing the completion value first means a GetResult that runs during inference
                // sees 0 and hands back zeroed markers, not the previous result.
                nUpdateCompleted[arrayIndex] = 0; //初始化完成標記
                _updateCompleted.Reset(); //重設事件

                //進行推論結果更新，決不允許在Lock內進行耗時動作
                int col_up, row_up, col_down, row_down, col_up2, row_up2, col_down2, row_down2, diastoleCineIdx, systoleCineIdx;
                // The native call runs outside the lock, so GetResult on another thread is not
                // held up while inference runs. The int it returns becomes the slot's completion
                // value.
                nUpdateCompleted[arrayIndex] = LibManager.aiInferenceCSharp(new StringBuilder(mission), out col_up, out row_up, out col_down, out row_down, out col_up2, out row_up2, out col_down2, out row_down2, out diastoleCineIdx, out systoleCineIdx);
                // All ten outputs are written under one lock, so GetResult never copies a
                // half-updated set.
                lock (_lock) //更新內容時進行互斥
                {
                    Result.col_up[arrayIndex] = col_up;
                    Result.row_up[arrayIndex] = row_up;
                    Result.col_down[arrayIndex] = col_down;
                    Result.row_down[arrayIndex] = row_down;
                    Result.col_up2[arrayIndex] = col_up2;
                    Result.row_up2[arrayIndex] = row_up2;
                    Result.col_down2[arrayIndex] = col_down2;
                    Result.row_down2[arrayIndex] = row_down2;
                    Result.diastoleCineIdx[arrayIndex] = diastoleCineIdx;
                    Result.systoleCineIdx[arrayIndex] = systoleCineIdx;
                }
                _updateCompleted.Set(); //通知取值程序，資料已更新

                //1.更新結果給UI使用
                if (mission == "MSK")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.MSK] = nUpdateCompleted[arrayIndex];
                else if (mission == "ACF")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.ACF] = nUpdateCompleted[arrayIndex];
                else if (mission == "IMT")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.IMT] = nUpdateCompleted[arrayIndex];
                else if (mission == "BladderT")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.BladderT] = nUpdateCompleted[arrayIndex];
                else if (mission == "BladderL")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.BladderL] = nUpdateCompleted[arrayIndex];
                else if (mission == "EF")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.EF] = nUpdateCompleted[arrayIndex];
                else if (mission == "EFD")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.EFD] = nUpdateCompleted[arrayIndex];
                else if (mission == "EFS")
                    Result.InferenceResultOutput[(int)AIMissionArrayIndex.EFS] = nUpdateCompleted[arrayIndex];
            }

            /// <summary>
            /// Copies one mission's markers into aiInferenceResult and returns the mission's
            /// status, then clears the status. For example, after UpdateResult("IMT") stored 1, the
            /// first GetResult for "IMT" copies slot 1 and returns 1. A second call copies the same
            /// markers again but returns 0. An unknown mission uses slot 0 for the copy and returns
            /// 0.
            /// </summary>
            public int GetResult(Listener.AiInferenceResult aiInferenceResult, string mission)
            {
                //0.決定要讀取哪一筆結果
                int arrayIndex = 0;
                if (mission == "MSK")
                    arrayIndex = 0;
                else if (mission == "ACF")
                    arrayIndex = 7;
                else if (mission == "IMT")
                    arrayIndex = 1;
                else if (mission == "BladderT")
                    arrayIndex = 2;
                else if (mission == "BladderL")
                    arrayIndex = 3;
                else if (mission == "EF")
                    arrayIndex = 4;
                else if (mission == "EFD")
                    arrayIndex = 5;
                else if (mission == "EFS")
                    arrayIndex = 6;

                lock (_lock) //更新內容時進行互斥
                {
                    // ai_img is copied only on this branch. The else branch zeroes the markers but
                    // leaves the caller's image as it was.
                    if (nUpdateCompleted[arrayIndex] > 0) //若現在有推論完成的結果，就會進行搬移
                    {
                        aiInferenceResult.ai_img = Result.ai_img;
                        aiInferenceResult.col_up[arrayIndex] = Result.col_up[arrayIndex];
                        aiInferenceResult.row_up[arrayIndex] = Result.row_up[arrayIndex];
                        aiInferenceResult.col_down[arrayIndex] = Result.col_down[arrayIndex];
                        aiInferenceResult.row_down[arrayIndex] = Result.row_down[arrayIndex];
                        aiInferenceResult.col_up2[arrayIndex] = Result.col_up2[arrayIndex];
                        aiInferenceResult.row_up2[arrayIndex] = Result.row_up2[arrayIndex];
                        aiInferenceResult.col_down2[arrayIndex] = Result.col_down2[arrayIndex];
                        aiInferenceResult.row_down2[arrayIndex] = Result.row_down2[arrayIndex];
                        aiInferenceResult.diastoleCineIdx[arrayIndex] = Result.diastoleCineIdx[arrayIndex];
                        aiInferenceResult.systoleCineIdx[arrayIndex] = Result.systoleCineIdx[arrayIndex];
                    }
                    else //若現在搬移時，推論結果尚未更新，則要把marker全部清空
                    {
                        aiInferenceResult.col_up[arrayIndex] = 0;
                        aiInferenceResult.row_up[arrayIndex] = 0;
                        aiInferenceResult.col_down[arrayIndex] = 0;
                        aiInferenceResult.row_down[arrayIndex] = 0;
                        aiInferenceResult.col_up2[arrayIndex] = 0;
                        aiInferenceResult.row_up2[arrayIndex] = 0;
                        aiInferenceResult.col_down2[arrayIndex] = 0;
                        aiInferenceResult.row_down2[arrayIndex] = 0;
                        aiInferenceResult.diastoleCineIdx[arrayIndex] = 0;
                        aiInferenceResult.systoleCineIdx[arrayIndex] = 0;
                    }

                    // This status comes from InferenceResultOutput, not nUpdateCompleted, so it
                    // can be 0 even when markers were copied above.
                    int tmp = 0; //1.回傳並設定UI Ouput
                    if (mission == "MSK")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.MSK];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.MSK] = 0;
                        return tmp;
                    }
                    else if (mission == "ACF")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.ACF];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.ACF] = 0;
                        return tmp;
                    }
                    else if (mission == "IMT")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.IMT];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.IMT] = 0;
                        return tmp;
                    }
                    else if (mission == "BladderT")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.BladderT];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.BladderT] = 0;
                        return tmp;
                    }
                    else if (mission == "BladderL")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.BladderL];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.BladderL] = 0;
                        return tmp;
                    }
                    else if (mission == "EF")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.EF];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.EF] = 0;
                        return tmp;
                    }
                    else if (mission == "EFD")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.EFD];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.EFD] = 0;
                        return tmp;
                    }
                    else if (mission == "EFS")
                    {
                        tmp = Result.InferenceResultOutput[(int)AIMissionArrayIndex.EFS];
                        Result.InferenceResultOutput[(int)AIMissionArrayIndex.EFS] = 0;
                        return tmp;
                    }
                    else
                        return 0;
                }
            }
        }

        /// <summary>
        /// Single shared store used by every libAiInference wrapper below. GetResult on this same
        /// instance hands the stored results out.
        /// </summary>
        public static AiInferenceCSharpResult aiResult = new AiInferenceCSharpResult();

        /// <summary>
        /// Cdecl, unlike the probe exports above. mission goes in as a StringBuilder holding the
        /// mission name. The four point pairs and two cine indices come back through out ints, and
        /// the int return becomes the slot's completion value.
        /// </summary>
        [DllImport("AI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int aiInferenceCSharp(StringBuilder mission,
                                                out int col_up,
                                                out int row_up,
                                                out int col_down,
                                                out int row_down,
                                                out int col_up2,
                                                out int row_up2,
                                                out int col_down2,
                                                out int row_down2,
                                                out int diastoleCineIdx,
                                                out int systoleCineIdx);

        /// <summary>
        /// Runs inference on the caller's thread and returns 1 whatever the native result was. The
        /// actual status is collected later through aiResult.GetResult.
        /// </summary>
        public static int libAiInferenceMSKCSharp()
        {
            aiResult.UpdateResult("MSK");
            return 1;
        }

        /// <summary>
        /// Same synchronous pattern as the MSK wrapper, storing into slot 7.
        /// </summary>
        public static int libAiInferenceACFCSharp()
        {
            aiResult.UpdateResult("ACF");
            return 1;
        }

        /// <summary>
        /// Same synchronous pattern as the MSK wrapper, storing into slot 1.
        /// </summary>
        public static int libAiInferenceIMTCSharp()
        {
            aiResult.UpdateResult("IMT");
            return 1;
        }

        /// <summary>
        /// Runs two inferences one after the other, BladderT then BladderL, each filling its own
        /// slot. The caller waits for both before getting 1.
        /// </summary>
        public static int libAiInferenceBladderCSharp()
        {
            aiResult.UpdateResult("BladderT");
            aiResult.UpdateResult("BladderL");
            return 1;
        }

        /// <summary>
        /// Passes mission straight to UpdateResult. "EF", "EFD" and "EFS" land in slots 4 to 6, any
        /// other known name in its own slot, and an unknown name in slot 0.
        /// </summary>
        public static int libAiInferenceEFCSharp(string mission)
        {
            aiResult.UpdateResult(mission);
            return 1;
        }
        #endregion

        /// <summary>
        /// Focus depth as a fraction. libSetDepthPercentageFocus sends it from a thread that it
        /// then joins.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDepthPercentageFocus")]
        public static extern float GetDepthPercentageFocus();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetDepthPercentageFocus")]
        public static extern void SetDepthPercentageFocus(float percentage);

        /// <summary>
        /// Identity values read from the probe. GetFPGAID and GetSHA256ID return 64-bit values and
        /// the others 32-bit values, and all are passed through unchanged.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetVendorID")]
        public static extern UInt32 GetVendorID();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProductID")]
        public static extern UInt32 GetProductID();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetSpeciesID")]
        public static extern UInt32 GetSpeciesID();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetBoardID")]
        public static extern UInt32 GetBoardID();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetFPGAID")]
        public static extern UInt64 GetFPGAID();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetSHA256ID")]
        public static extern UInt64 GetSHA256ID();

        /// <summary>
        /// One-byte I1 bool return, passed through by libGetMissingGoldenImage.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetMissingGoldenImage")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetMissingGoldenImage();

        /// <summary>
        /// Raw char pointer that libGetProbeUniqueID returns unconverted.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetProbeUniqueID")]
        public static extern unsafe char* GetProbeUniqueID();

        [DllImport("Probe_API_Library.dll", EntryPoint = "SetUIResolution")]
        public static extern void SetUIResolution(int width, int height);

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetUIResolution")]
        public static extern int GetUIResolution(int id);

        /// <summary>
        /// FPGA SPI exports. The wrappers in the FPGA region return their values unchanged on the
        /// caller's thread.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "FPGA_SPI_Trigger")]
        public static extern int FPGA_SPI_Trigger();

        [DllImport("Probe_API_Library.dll", EntryPoint = "FPGA_SPI_Progress")]
        public static extern int FPGA_SPI_Progress();

        [DllImport("Probe_API_Library.dll", EntryPoint = "GetDoNotFPGAUpgrade")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool GetDoNotFPGAUpgrade();

        /// <summary>
        /// The bool goes out as a single byte through I1.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetDoNotFPGAUpgrade")]
        public static extern void SetDoNotFPGAUpgrade([MarshalAs(UnmanagedType.I1)] bool upgrade);

        [DllImport("Probe_API_Library.dll", EntryPoint = "FPGA_SPI_Check_Golden_Loaded")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool FPGA_SPI_Check_Golden_Loaded();

        [DllImport("Probe_API_Library.dll", EntryPoint = "FPGA_SPI_Update_FPGA_Rev")]
        public static extern int FPGA_SPI_Update_FPGA_Rev();

        public static float libGetDepthPercentageFocus()
        {
            return GetDepthPercentageFocus();
        }

        /// <summary>
        /// Start followed by Join, so the caller waits until SetDepthPercentageFocus returns, while
        /// the native call itself runs on a separate thread.
        /// </summary>
        public static void libSetDepthPercentageFocus(float percentage)
        {
            Thread SetDepthPercentageFocusThread = new Thread(() => threadSetDepthPercentageFocusFunc(percentage));
            SetDepthPercentageFocusThread.Start();
            SetDepthPercentageFocusThread.Join();
        }

        public static void threadSetDepthPercentageFocusFunc(float percentage)
        {
            SetDepthPercentageFocus(percentage);
        }

        public static UInt32 libGetVendorID()
        {
            return GetVendorID();
        }

        public static UInt32 libGetProductID()
        {
            return GetProductID();
        }

        public static UInt32 libGetSpeciesID()
        {
            return GetSpeciesID();
        }

        public static UInt32 libGetBoardID()
        {
            return GetBoardID();
        }

        public static UInt64 libGetFPGAID()
        {
            return GetFPGAID();
        }

        public static UInt64 libGetSHA256ID()
        {
            return GetSHA256ID();
        }

        public static bool libGetMissingGoldenImage()
        {
            return GetMissingGoldenImage();
        }

        public static unsafe char* libGetProbeUniqueID()
        {
            return GetProbeUniqueID();
        }

        public static void libSetUIResolution(int width, int height)
        {
            SetUIResolution(width, height);
        }

        public static int libGetUIResolution(int id)
        {
            return GetUIResolution(id);
        }

        #region FPGA

        public static int libFPGA_SPI_Trigger()
        {
            return FPGA_SPI_Trigger();
        }

        /// <summary>
        /// The progress value is stored in a local only so it can be returned. No scaling or
        /// checking is applied.
        /// </summary>
        public static int libFPGA_SPI_Progress()
        {
            var progress = FPGA_SPI_Progress();

            return progress;
        }

        public static bool libGetDoNotFPGAUpgrades()
        {
            return GetDoNotFPGAUpgrade();
        }

        public static void libSetDoNotFPGAUpgrade(bool upgrade)
        {
            SetDoNotFPGAUpgrade(upgrade);
        }

        public static bool libFPGA_SPI_Check_Golden_Loaded()
        {
            return FPGA_SPI_Check_Golden_Loaded();
        }

        public static int libFPGA_SPI_Update_FPGA_Revs()
        {
            return FPGA_SPI_Update_FPGA_Rev();
        }
        #endregion

        /// <summary>
        /// False until InitialChargeWhileScanningParameter sets it from the user settings.
        /// </summary>
        public static bool setChargeWhileScanning = false;

        /// <summary>
        /// Reads the charge-while-scanning key from the user XML file and stores the result. Only
        /// the exact string "1" gives true, so "0", "true" or any other text gives false.
        /// </summary>
        public static void InitialChargeWhileScanningParameter()
        {
            var feature = SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_CHARGE_WHILE_SCANNING", " ", SharedPreferences.prefs.GetUserSetXmlPath());
            if (feature == "1")
                LibManager.setChargeWhileScanning = true;
            else
                LibManager.setChargeWhileScanning = false;
        }

        /// <summary>
        /// False until InitialGainRangeParameter sets it from the user settings.
        /// </summary>
        public static bool sysGainRange0_100 = false;

        /// <summary>
        /// Same rule as InitialChargeWhileScanningParameter, applied to the gain-range key: "1"
        /// means true and anything else means false.
        /// </summary>
        public static void InitialGainRangeParameter()
        {
            var feature = SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_GAIN_RANGE_0_100", " ", SharedPreferences.prefs.GetUserSetXmlPath());
            if (feature == "1")
                LibManager.sysGainRange0_100 = true;
            else
                LibManager.sysGainRange0_100 = false;
        }


        public static int currChannelIndex = 0;

        /// <summary>
        /// Ordered channel list rebuilt by defineWiFiChannelOrder2. It is cleared at the start of
        /// each call and stays empty when the current channel has no matching list.
        /// </summary>
        public static List<int> wifi_channels = new List<int>();

        /// <summary>
        /// Index into sysSettingChannelList, loaded by InitialWiFiParameter. The default of 0
        /// selects the leading 0 entry.
        /// </summary>
        public static int forceChannelStatus = 0;
        /// <summary>
        /// Index-to-channel table for 2.4 GHz. Index 0 holds 0, indices 1 to 3 hold FIRST, SIXTH
        /// and ELEVENTH, and indices 4 to 13 hold the remaining channels in order. For example, a
        /// stored status of 2 gives SIXTH.
        /// </summary>
        public static int[] sysSettingChannelList = new int[] {
                                                    0,
                                                    (int)WiFiChannel.FIRST,
                                                    (int)WiFiChannel.SIXTH,
                                                    (int)WiFiChannel.ELEVENTH,
                                                    (int)WiFiChannel.SECOND,
                                                    (int)WiFiChannel.THIRD,
                                                    (int)WiFiChannel.FOURTH,
                                                    (int)WiFiChannel.FIFTH,
                                                    (int)WiFiChannel.SEVENTH,
                                                    (int)WiFiChannel.EIGHTH,
                                                    (int)WiFiChannel.NINETH,
                                                    (int)WiFiChannel.TENTH,
                                                    (int)WiFiChannel.TWELFTH,
                                                    (int)WiFiChannel.THIRTEENTH
                                                    };
        /// <summary>
        /// Index into sysSetting5GChannelList, loaded by InitialWiFiParameter.
        /// </summary>
        public static int force5GChannelStatus = 0;
        /// <summary>
        /// 27 entries: 0 at index 0, the thirteen 5 GHz channels from 36 to 196 at indices 1 to 13,
        /// then the same 2.4 GHz sequence as sysSettingChannelList at indices 14 to 26. For
        /// example, status 5 gives channel 149 and status 14 gives FIRST.
        /// </summary>
        public static int[] sysSetting5GChannelList = new int[] {
                                                    0,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_36,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_40,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_44,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_48,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_149,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_153,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_157,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_161,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_165,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_184,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_188,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_192,
                                                    (int)WiFi5GChannel.WIFI_5G_CHANNEL_196,
                                                    (int)WiFiChannel.FIRST,
                                                    (int)WiFiChannel.SIXTH,
                                                    (int)WiFiChannel.ELEVENTH,
                                                    (int)WiFiChannel.SECOND,
                                                    (int)WiFiChannel.THIRD,
                                                    (int)WiFiChannel.FOURTH,
                                                    (int)WiFiChannel.FIFTH,
                                                    (int)WiFiChannel.SEVENTH,
                                                    (int)WiFiChannel.EIGHTH,
                                                    (int)WiFiChannel.NINETH,
                                                    (int)WiFiChannel.TENTH,
                                                    (int)WiFiChannel.TWELFTH,
                                                    (int)WiFiChannel.THIRTEENTH
                                                  };
        /// <summary>
        /// Channel values resolved from the two status fields by InitialWiFiParameter.
        /// </summary>
        public static int channel = 0;
        public static int channel5G = 0;

        /// <summary>
        /// Loads both channel statuses from the user XML file, then resolves them through the two
        /// tables. A missing, empty or non-numeric value leaves the previous status untouched. A
        /// number outside 0 to 13 for 2.4 GHz, or 0 to 26 for 5 GHz, makes the array lookup throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static void InitialWiFiParameter()
        {

            // The key is read twice: once for the empty check and once for parsing.
            if (!string.IsNullOrEmpty(SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_CHANNEL", " ", SharedPreferences.prefs.GetUserSetXmlPath())))
            {
                int feature;
                if (int.TryParse(SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_CHANNEL", " ", SharedPreferences.prefs.GetUserSetXmlPath()), out feature))
                {
                    forceChannelStatus = feature;
                }
            }


            if (!string.IsNullOrEmpty(SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_5G_CHANNEL", " ", SharedPreferences.prefs.GetUserSetXmlPath())))
            {
                int feature;
                if (int.TryParse(SharedPreferences.prefs.ReadXML("DALVOVIK_SYS_SETTING_5G_CHANNEL", " ", SharedPreferences.prefs.GetUserSetXmlPath()), out feature))
                {
                    force5GChannelStatus = feature;
                }
            }
            // Runs even when neither key was read. With the default statuses of 0, both channels
            // resolve to 0.
            channel = sysSettingChannelList[forceChannelStatus];
            channel5G = sysSetting5GChannelList[force5GChannelStatus];
        }
        #region FW
        /// <summary>
        /// Current WiFi channel as an int. defineWiFiChannelOrder2 reads it when passed -1.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "GetWiFiChannel")]
        public static extern int GetWiFiChannel();

        /// <summary>
        /// Both channel calls return a one-byte I1 bool that their wrappers pass through.
        /// </summary>
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetWiFiChannel")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool SetWiFiChannel(int channel);

        [DllImport("Probe_API_Library.dll", EntryPoint = "AllowSetWiFiChannel")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AllowSetWiFiChannel();

        public static int libGetWiFiChannel()
        {
            return GetWiFiChannel();
        }

        public static bool libSetWiFiChannel(int channel)
        {
            return SetWiFiChannel(channel);
        }

        public static bool libAllowSetWiFiChannel()
        {
            return AllowSetWiFiChannel();
        }
        #endregion

        /// <summary>
        /// Rebuilds wifi_channels as an ordered list that always ends with the current channel. A
        /// changeChannel of -1 means the current channel is read from the probe, and any other
        /// value is used as the current channel. Values up to 13 use the 2.4 GHz lists, chosen by
        /// how many entries parameter 221 returns. Higher values use the 5 GHz lists, chosen by the
        /// count from parameter 222.
        /// </summary>
        public static void defineWiFiChannelOrder2(int changeChannel)
        {
            int currChannel;
            if (changeChannel == -1)
            {
                currChannel = libGetWiFiChannel();
            }
            else
            {
                currChannel = changeChannel;
            }
            // Cleared before any branch runs, so a channel with no matching case leaves the list
            // empty.
            wifi_channels.Clear();
            float[] data;
            int len;
            // Any value of 13 or below, including 0 and negatives, takes the 2.4 GHz branch.
            if (currChannel <= 13)
            {
                data = new float[30];
                len = 0;
                // Mode 0, parameter 221, read into a 30-float buffer. Array.Resize then cuts the
                // buffer to the len the library reported, and only that count matters below.
                LibManager.libDalvovikGetParamArray(0, 221, data, ref len);
                Array.Resize(ref data, len);
                // More than 11 entries selects the 13-channel lists. 11 or fewer selects the
                // 11-channel lists below, which have no cases for TWELFTH or THIRTEENTH.
                if (data.Length > 11)
                {

                    // Example: current channel SIXTH gives THIRTEENTH, FIRST, SEVENTH, SECOND,
                    // THIRD, FOURTH, FIFTH, EIGHTH, NINETH, TENTH, ELEVENTH, TWELFTH, SIXTH.
                    switch (currChannel)
                    {
                        case (int)WiFiChannel.FIRST:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.FIRST });
                            break;
                        case (int)WiFiChannel.SECOND:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.SECOND });
                            break;
                        case (int)WiFiChannel.THIRD:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SECOND, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.THIRD });
                            break;
                        case (int)WiFiChannel.FOURTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.FOURTH });
                            break;
                        case (int)WiFiChannel.FIFTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.FIFTH });
                            break;
                        case (int)WiFiChannel.SIXTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.SIXTH });
                            break;
                        case (int)WiFiChannel.SEVENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.SEVENTH });
                            break;
                        case (int)WiFiChannel.EIGHTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.EIGHTH });
                            break;
                        case (int)WiFiChannel.NINETH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.NINETH });
                            break;
                        case (int)WiFiChannel.TENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.TENTH });
                            break;
                        case (int)WiFiChannel.ELEVENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.ELEVENTH });
                            break;
                        case (int)WiFiChannel.TWELFTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.THIRTEENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH });
                            break;
                        case (int)WiFiChannel.THIRTEENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.TWELFTH, (int)WiFiChannel.THIRTEENTH });
                            break;
                    }
                }
                else
                {
                    // Eleven channels with the current one last. Example: current channel FIRST
                    // gives ELEVENTH, SIXTH, SECOND, THIRD, FOURTH, FIFTH, SEVENTH, EIGHTH,
                    // NINETH, TENTH, FIRST.
                    switch (currChannel)
                    {
                        case (int)WiFiChannel.FIRST:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.FIRST });
                            break;
                        case (int)WiFiChannel.SECOND:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.SECOND });
                            break;
                        case (int)WiFiChannel.THIRD:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SECOND, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.THIRD });
                            break;
                        case (int)WiFiChannel.FOURTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SIXTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.FOURTH });
                            break;
                        case (int)WiFiChannel.FIFTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SIXTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.FIFTH });
                            break;
                        case (int)WiFiChannel.SIXTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.FIRST, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.SIXTH });
                            break;
                        case (int)WiFiChannel.SEVENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.SEVENTH });
                            break;
                        case (int)WiFiChannel.EIGHTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SIXTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.EIGHTH });
                            break;
                        case (int)WiFiChannel.NINETH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.SIXTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.TENTH, (int)WiFiChannel.NINETH });
                            break;
                        case (int)WiFiChannel.TENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.SIXTH, (int)WiFiChannel.ELEVENTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH });
                            break;
                        case (int)WiFiChannel.ELEVENTH:
                            wifi_channels.AddRange(new int[] { (int)WiFiChannel.FIRST, (int)WiFiChannel.SIXTH, (int)WiFiChannel.SECOND, (int)WiFiChannel.THIRD, (int)WiFiChannel.FOURTH, (int)WiFiChannel.FIFTH, (int)WiFiChannel.SEVENTH, (int)WiFiChannel.EIGHTH, (int)WiFiChannel.NINETH, (int)WiFiChannel.TENTH, (int)WiFiChannel.ELEVENTH });
                            break;
                    }
                }
            }
            else
            {
                // Above 13, the value is treated as a 5 GHz channel. Parameter 222 is read into a
                // 30-float buffer and trimmed to len, just as parameter 221 is above.
                data = new float[30];
                len = 0;
                LibManager.libDalvovikGetParamArray(0, 222, data, ref len);
                Array.Resize(ref data, len);
                int channelsLen = data.Length;
                // Nine entries select the 36 to 48 and 149 to 165 set. Eight entries select 36 to
                // 48 together with 184 to 196. Any other count leaves wifi_channels empty.
                if (channelsLen == 9)
                {
                    // Example: current channel 149 gives 165, 36, 40, 44, 48, 153, 157, 161, 149.
                    // A current channel outside this set, such as 184, adds nothing.
                    switch (currChannel)
                    {
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_36:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_40:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_44:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_48:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_149:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_153:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_157:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_161:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_165, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_165:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_149, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_153, (int)WiFi5GChannel.WIFI_5G_CHANNEL_157, (int)WiFi5GChannel.WIFI_5G_CHANNEL_161, (int)WiFi5GChannel.WIFI_5G_CHANNEL_165 });
                            break;
                    }
                }
                else if (channelsLen == 8)
                {
                    // Example: current channel 188 gives 196, 36, 40, 44, 48, 184, 192, 188. A
                    // current channel such as 149 adds nothing here.
                    switch (currChannel)
                    {
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_36:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_40:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_44:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_48:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_184:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_188:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_192:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_196, (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192 });
                            break;
                        case (int)WiFi5GChannel.WIFI_5G_CHANNEL_196:
                            wifi_channels.AddRange(new int[] { (int)WiFi5GChannel.WIFI_5G_CHANNEL_36, (int)WiFi5GChannel.WIFI_5G_CHANNEL_40, (int)WiFi5GChannel.WIFI_5G_CHANNEL_44, (int)WiFi5GChannel.WIFI_5G_CHANNEL_48, (int)WiFi5GChannel.WIFI_5G_CHANNEL_184, (int)WiFi5GChannel.WIFI_5G_CHANNEL_188, (int)WiFi5GChannel.WIFI_5G_CHANNEL_192, (int)WiFi5GChannel.WIFI_5G_CHANNEL_196 });
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fixed UI colours parsed from HTML hex strings once, when the class is first used. They
        /// are static readonly, so they cannot be reassigned.
        /// </summary>
        public static class DALVOVIKColors
        {
            public static readonly Color Green = ColorTranslator.FromHtml("#00FF00");
            public static readonly Color LimeGreen = ColorTranslator.FromHtml("#84fc5d");
            public static readonly Color Yellow = ColorTranslator.FromHtml("#FFFF00");
            public static readonly Color Magenta = ColorTranslator.FromHtml("#FF00FF");
            public static readonly Color Orange = ColorTranslator.FromHtml("#FFB33D");
            public static readonly Color LightGray = ColorTranslator.FromHtml("#C8C8C8");
            public static readonly Color DarkGray = ColorTranslator.FromHtml("#5A5A5A");
        }
    }
}
