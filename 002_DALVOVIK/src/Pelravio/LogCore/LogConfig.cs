/*
 * Settings passed to setup; LogCoreSetup.Configure fills in null appName with the AppDomain name
 * and null logDir with a logs folder under common application data.
 */
namespace Pelravio.LogCore
{
    /// <summary>Log / KernelLog 的初始化設定。</summary>
    public sealed class LogConfig
    {
        public string logDir { get; set; }
        public string appName { get; set; }
        public long maxFileBytes { get; set; }
        public bool jsonFormat { get; set; }
        public string uploadUrl { get; set; }
        public bool compressRotated { get; set; }
        public string encryptPublicKeyHex { get; set; }
        public string filePrefix { get; set; } = "";
        public int maxDays { get; set; } = 7;
        public LogLevel minLevel { get; set; } = LogLevel.Debug;
        public LogSink sinks { get; set; } = LogSink.Console | LogSink.File;
        public int uploadIntervalSec { get; set; } = 300;
    }
}
