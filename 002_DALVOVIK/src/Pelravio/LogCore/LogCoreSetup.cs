/*
 * Creates and initialises a native log instance from a LogConfig. It returns the handle together
 * with the ANSI copies of the config strings, which the native config points to. The caller owns
 * that Marshalled value: it must keep the value while the instance lives and, after Shutdown and
 * Destroy, call FreeStrings to release the unmanaged strings.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Pelravio.LogCore
{
    /// <summary>共用的 native-instance setup/shutdown 機制（Log 與 KernelLog 共用）。</summary>
    internal static class LogCoreSetup
    {
        /// <summary>由 instance 擁有的 native handle + config 字串指標（FreeStrings 釋放）。</summary>
        public struct Marshalled
        {
            public IntPtr handle, logDirPtr, prefixPtr, uploadPtr, encryptKeyPtr;
        }

        public static Marshalled Configure(LogConfig config)
        {
            // A null config means all defaults. Example: with no appName or logDir set, the folder
            // becomes <common application data>/<AppDomain friendly name>/logs, created here if
            // missing.
            var c = config ?? new LogConfig();
            var appName = c.appName ?? System.AppDomain.CurrentDomain.FriendlyName;
            var logDir = c.logDir
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), appName, "logs");
            Directory.CreateDirectory(logDir);

            // A null upload URL or key becomes a zero pointer. filePrefix defaults to "" and so is
            // allocated unless it is explicitly set to null.
            var m = new Marshalled
            {
                handle        = LogCoreNative.Create(),
                logDirPtr     = Marshal.StringToHGlobalAnsi(logDir),
                prefixPtr     = Marshal.StringToHGlobalAnsi(c.filePrefix),
                uploadPtr     = c.uploadUrl != null ? Marshal.StringToHGlobalAnsi(c.uploadUrl) : IntPtr.Zero,
                encryptKeyPtr = c.encryptPublicKeyHex != null ? Marshal.StringToHGlobalAnsi(c.encryptPublicKeyHex) : IntPtr.Zero,
            };
            var native = new LogCoreNative.LogConfig
            {
                LogDir                = m.logDirPtr,
                FilePrefix            = m.prefixPtr,
                MaxDays               = c.maxDays,
                MaxFileBytes          = c.maxFileBytes,
                MinLevel              = (int)c.minLevel,
                Sinks                 = (int)c.sinks,
                Format                = c.jsonFormat ? 1 : 0,
                UploadUrl             = m.uploadPtr,
                UploadIntervalSec     = c.uploadIntervalSec,
                Encrypt               = 0,
                CompressRotated       = c.compressRotated ? 1 : 0,
                EncryptPublicKeyHex   = m.encryptKeyPtr,
            };
            // The native struct points into the HGlobal strings held in m, which is returned so
            // those strings outlive this call.
            LogCoreNative.Init(m.handle, ref native);
            return m;
        }

        /// <summary>
        /// Each pointer is zeroed after it is freed, and the struct is passed by reference, so a
        /// second call, as every shutdown makes, frees nothing twice.
        /// </summary>
        public static void FreeStrings(ref Marshalled m)
        {
            if (m.logDirPtr    != IntPtr.Zero) { Marshal.FreeHGlobal(m.logDirPtr);    m.logDirPtr    = IntPtr.Zero; }
            if (m.prefixPtr    != IntPtr.Zero) { Marshal.FreeHGlobal(m.prefixPtr);    m.prefixPtr    = IntPtr.Zero; }
            if (m.uploadPtr    != IntPtr.Zero) { Marshal.FreeHGlobal(m.uploadPtr);    m.uploadPtr    = IntPtr.Zero; }
            if (m.encryptKeyPtr != IntPtr.Zero) { Marshal.FreeHGlobal(m.encryptKeyPtr); m.encryptKeyPtr = IntPtr.Zero; }
        }
    }
}
