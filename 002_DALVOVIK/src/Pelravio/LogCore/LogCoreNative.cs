/*
 * Declares the P/Invoke bindings to the native "logcore" library, plus the level and sink enums
 * that callers pass across as ints. Create returns an opaque handle. Every other entry point
 * except CurrentTid takes that handle as its first argument. Init passes a LogConfig by reference,
 * and later calls write, flush, upload, export, change the minimum level, and finish with Shutdown
 * and Destroy.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelravio.LogCore
{
    /// <summary>
    /// No explicit values are given, so Verbose is 0 and Fatal is 5; reordering the members changes
    /// the ints sent to native code.
    /// </summary>
    public enum LogLevel { Verbose, Debug, Info, Warn, Error, Fatal }

    /// <summary>
    /// The values are bit flags, so Console | File gives 3 for the Sinks field.
    /// </summary>
    [Flags]
    public enum LogSink { Console = 1, File = 2 }

    internal static class LogCoreNative
    {
        private const string Dll = "logcore";

        /// <summary>
        /// Sequential layout makes field order and types part of the native contract, so adding,
        /// removing or reordering fields breaks the match with the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct LogConfig
        {
            /// <summary>
            /// String settings are raw pointers, so the caller must supply unmanaged memory for
            /// them; they are not marshaled automatically.
            /// </summary>
            public IntPtr LogDir;
            public IntPtr FilePrefix;
            public int MaxDays;
            public long MaxFileBytes;
            public int MinLevel;
            public int Sinks;
            public int Format;
            public IntPtr UploadUrl;
            public int UploadIntervalSec;
            public int Encrypt;
            public int MaxQueueSize;
            public int QueueFullPolicy;
            public int RingBufferSize;
            public int CompressRotated;
            public IntPtr EncryptPublicKeyHex;
        }

        [DllImport(Dll, EntryPoint = "log_create", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr Create();

        [DllImport(Dll, EntryPoint = "log_init", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void Init(IntPtr handle, ref LogConfig cfg);

        /// <summary>
        /// Each string parameter is marshaled as an ANSI copy for the duration of the call.
        /// </summary>
        [DllImport(Dll, EntryPoint = "log_write", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern void Write(
            IntPtr handle,
            int level,
            string tag,
            string cls,
            string func,
            int line,
            long tid,
            string msg);

        [DllImport(Dll, EntryPoint = "log_current_tid", CallingConvention = CallingConvention.Cdecl)]
        internal static extern long CurrentTid();

        [DllImport(Dll, EntryPoint = "log_flush", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void Flush(IntPtr handle);

        [DllImport(Dll, EntryPoint = "log_upload_now", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void UploadNow(IntPtr handle);

        [DllImport(Dll, EntryPoint = "log_dump_ring_buffer", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void DumpRingBuffer(IntPtr handle);

        [DllImport(Dll, EntryPoint = "log_dropped_count", CallingConvention = CallingConvention.Cdecl)]
        internal static extern long DroppedCount(IntPtr handle);

        [DllImport(Dll, EntryPoint = "log_set_min_level", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void SetMinLevel(IntPtr handle, int level);

        [DllImport(Dll, EntryPoint = "log_get_min_level", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GetMinLevel(IntPtr handle);

        /// <summary>
        /// The int result is returned as-is from native code, and destPath and password are
        /// marshaled as ANSI.
        /// </summary>
        [DllImport(Dll, EntryPoint = "log_export_bundle_format", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        internal static extern int ExportBundleFormat(
            IntPtr handle,
            string destPath,
            int format,
            string password);

        [DllImport(Dll, EntryPoint = "log_shutdown", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void Shutdown(IntPtr handle);

        [DllImport(Dll, EntryPoint = "log_destroy", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void Destroy(IntPtr handle);

        [DllImport(Dll, EntryPoint = "kernel_log_set_handle", CallingConvention = CallingConvention.Cdecl)]
        internal static extern void KernelLogSetHandle(IntPtr handle);
    }
}
