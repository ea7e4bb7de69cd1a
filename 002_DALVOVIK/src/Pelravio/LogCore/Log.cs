/*
 * Static front end for the native log instance used by the UI side. setup shuts down any previous
 * instance and keeps the marshalled state from LogCoreSetup.Configure. Every call passes that
 * state's handle to LogCoreNative, and the handle is zero before setup. The v/d/i/w/e/f methods
 * take the caller's member and line from compiler attributes and find the calling class by walking
 * the stack. They write under the fixed tag "UI" with the current thread id, while writeRaw lets
 * callers supply their own tag and origin.
 */
using System;
using System.Runtime.CompilerServices;

namespace Pelravio.LogCore
{
    public static class Log
    {
        // 由 LogCoreSetup.Configure 填入／清回 IntPtr.Zero（含 logDir/prefix 等字串指標）。
        private static LogCoreSetup.Marshalled _state;
        private const string UiTag = "UI";

        /// <summary>native handle。供 LogCoreNative P/Invoke 呼叫；0 = 未初始化。</summary>
        public static nint nativeHandle => _state.handle;

        // ---- init / shutdown ----

        /// <summary>初始化（先關閉既有 instance，再建立新 handle）。</summary>
        public static void setup(LogConfig config = null)
        {
            // Shutting down first releases the old native instance and its config strings, so
            // repeated setup calls do not leave them allocated.
            shutdown();
            _state = LogCoreSetup.Configure(config);
        }

        public static void v(string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) => Write(LogLevel.Verbose, CallerClass(), member, line, msg);
        public static void d(string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) => Write(LogLevel.Debug,   CallerClass(), member, line, msg);
        public static void i(string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) => Write(LogLevel.Info,    CallerClass(), member, line, msg);
        public static void w(string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) => Write(LogLevel.Warn,    CallerClass(), member, line, msg);
        public static void e(string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0) => Write(LogLevel.Error,   CallerClass(), member, line, msg);

        /// <summary>Fatal —— 寫入後立刻 flush。</summary>
        public static void f(string msg, [CallerMemberName] string member = "", [CallerLineNumber] int line = 0)
        {
            Write(LogLevel.Fatal, CallerClass(), member, line, msg);
            // Flushing right away lets a fatal line reach the sinks even if the process ends
            // immediately afterwards.
            flush();
        }

        public static void flush()           => LogCoreNative.Flush(nativeHandle);
        public static void uploadNow()       => LogCoreNative.UploadNow(nativeHandle);
        public static void dumpRingBuffer()  => LogCoreNative.DumpRingBuffer(nativeHandle);
        public static long droppedCount()    => LogCoreNative.DroppedCount(nativeHandle);

        public static LogLevel minLevel
        {
            get => (LogLevel)LogCoreNative.GetMinLevel(nativeHandle);
            set => LogCoreNative.SetMinLevel(nativeHandle, (int)value);
        }

        /// <summary>格式化匯出（可選密碼）；native 回傳 0 時為 true。</summary>
        public static bool exportBundle(string destPath, ExportFormat format = ExportFormat.Zip, string password = null) =>
            LogCoreNative.ExportBundleFormat(nativeHandle, destPath, (int)format, password) == 0;

        // ---------------- 內部 ----------------

        public static void shutdown()
        {
            if (_state.handle != IntPtr.Zero)
            {
                LogCoreNative.Shutdown(_state.handle);
                LogCoreNative.Destroy(_state.handle);
                _state.handle = IntPtr.Zero;
            }
            LogCoreSetup.FreeStrings(ref _state);
        }

        private static void Write(LogLevel level, string cls, string func, int line, string msg)
        {
            LogCoreNative.Write(nativeHandle, (int)level, UiTag, cls, func, line,
                                LogCoreNative.CurrentTid(), msg);
        }

        /// <summary>以指定 tag 與原始 class/function/line 寫入；未初始化時忽略。</summary>
        public static void writeRaw(LogLevel level, string tag, string cls, string func,
                                    int line, string msg)
        {
            if (nativeHandle == IntPtr.Zero) return;
            // A null tag is sent as an empty string.
            LogCoreNative.Write(nativeHandle, (int)level, tag ?? "", cls, func, line,
                                LogCoreNative.CurrentTid(), msg);
        }

        /// <summary>
        /// Frame 0 is this method, frame 1 the public level method (v, d, i, w, e or f), and frame
        /// 2 its caller. Example: a call from async Save in class Foo runs in the nested type
        /// &lt;Save&gt;d__5, whose name starts with "&lt;", so the loop climbs to Foo and returns
        /// "Foo". With no method or type found, the result is "?".
        /// </summary>
        private static string CallerClass()
        {
            // stack: CallerClass → e/d/i/… → [Caller]
            var method = new System.Diagnostics.StackFrame(2, false).GetMethod();
            var t = method?.DeclaringType;
            // 編譯器產生的狀態機/closure（如 async/iterator 巢狀類別 <Save>d__5）
            // → 沿宣告型別往上攀直到非編譯器產生的類別。
            while (t != null && t.Name.StartsWith("<")) t = t.DeclaringType;
            return t?.Name ?? "?";
        }
    }
}
