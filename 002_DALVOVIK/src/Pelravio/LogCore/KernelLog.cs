using System;

namespace Pelravio.LogCore
{
    /// <summary>
    /// Kernel 日誌：可持有獨立的 native instance；未呼叫 setup 時，各方法改用 Log 的 instance。
    /// </summary>
    public static class KernelLog
    {
// ---------------- Init / Shutdown ----------------
        // KernelLog 專屬 instance。0 = 未呼叫 setup（寫入改用 Log）；
        // 由 LogCoreSetup.Configure 填入／清回 IntPtr.Zero。
        private static LogCoreSetup.Marshalled _state;

        /// <summary>KernelLog 是否持有獨立 instance（未呼叫 setup = false，改用 Log）。</summary>
        public static bool isSeparate => _state.handle != IntPtr.Zero;

        /// <summary>native handle —— KernelLog 自己的 instance（未初始化時退回 Log）。</summary>
        public static nint nativeHandle => _state.handle != IntPtr.Zero ? _state.handle : Log.nativeHandle;

        /// <summary>初始化（先關閉既有 instance，再建立新 handle）。</summary>
        public static void setup(LogConfig config = null)
        {
            // Shut down first so an earlier separate instance and its strings are freed before
            // being replaced.
            shutdown();
            _state = LogCoreSetup.Configure(config);
        }

        /// <summary>關閉並釋放 instance；未初始化 = 只釋放字串。之後改用 Log 的 instance。</summary>
        public static void shutdown()
        {
            // Same order as Log.shutdown: stop, destroy, clear, then free the strings the native
            // config used.
            if (_state.handle != IntPtr.Zero)
            {
                LogCoreNative.Shutdown(_state.handle);
                LogCoreNative.Destroy(_state.handle);
                _state.handle = IntPtr.Zero;
            }
            LogCoreSetup.FreeStrings(ref _state);
        }

        // ---------------- facade 薄包 ----------------
        public static void flush()           => LogCoreNative.Flush(nativeHandle);
        /// <summary>
        /// Without a separate setup, these wrappers act on Log's instance, including its buffer,
        /// upload and counters.
        /// </summary>
        public static void uploadNow()       => LogCoreNative.UploadNow(nativeHandle);
        public static void dumpRingBuffer()  => LogCoreNative.DumpRingBuffer(nativeHandle);
        public static long droppedCount()    => LogCoreNative.DroppedCount(nativeHandle);

        /// <summary>格式化匯出（可選密碼）；native 回傳 0 時為 true。</summary>
        public static bool exportBundle(string destPath, ExportFormat format = ExportFormat.Zip, string password = null) =>
            LogCoreNative.ExportBundleFormat(nativeHandle, destPath, (int)format, password) == 0;

        /// <summary>最低記錄層級（讀寫 native 設定）。</summary>
        public static LogLevel minLevel
        {
            // Without a separate instance, this reads and changes Log's level, which also affects
            // UI logging.
            get => (LogLevel)LogCoreNative.GetMinLevel(nativeHandle);
            set => LogCoreNative.SetMinLevel(nativeHandle, (int)value);
        }
    }
}
