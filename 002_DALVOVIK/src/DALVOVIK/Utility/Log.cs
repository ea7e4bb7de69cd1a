using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Pelravio.LogCore;

namespace DALVOVIK.Utility
{
    /// <summary>
    /// The app's log: writes through the log core (Pelravio.LogCore.Log) once App.StartLog has set
    /// it up; before that, lines are dropped. Class and method of the caller are put in the line.
    /// </summary>
    public static class Log
    {
        private const string Tag = "UI";
        private static string _folder = "";

        /// <summary>Common data folder of the app (App.StartLog); the log files are in its logs subfolder.</summary>
        public static void SetFolder(string folder)
        {
            _folder = folder ?? "";
        }

        /// <summary>Logs only the caller (class and method), e.g. on entering a method.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void i() => Write(LogLevel.Info, "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void i(string msg) => Write(LogLevel.Info, msg);

        /// <summary>Logs a value (bool, int...) as its text.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void i(object value) => Write(LogLevel.Info, Convert.ToString(value));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void d(string msg) => Write(LogLevel.Debug, msg);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void e(string msg) => Write(LogLevel.Error, msg);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Write(LogLevel level, string msg)
        {
            // stack: Write → i/d/e → [Caller]
            var method = new StackFrame(2, false).GetMethod();
            var t = method?.DeclaringType;
            // Compiler-made closures and state machines (<Run>d__5) → the class that wrote them.
            while (t != null && t.Name.StartsWith("<")) t = t.DeclaringType;
            Pelravio.LogCore.Log.writeRaw(level, Tag, t?.Name ?? "?", method?.Name ?? "?", 0, msg ?? "");
        }
    }
}
