namespace Pelravio.LogCore
{
    /// <summary>
    /// Archive format of Log.exportBundle / KernelLog.exportBundle; passed to the native side as
    /// an int through an (int) cast.
    /// </summary>
    public enum ExportFormat { Zip }
}
