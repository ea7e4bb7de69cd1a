using System;
using System.IO;

namespace DALVOVIK.Utility
{
    /// <summary>Folders of the app on this machine.</summary>
    public static class Files
    {
        /// <summary>
        /// The app's folder under the common application data (C:\ProgramData\&lt;folder&gt; on
        /// Windows), created if missing. <paramref name="folder"/> may have several levels separated
        /// by '\' ("Pelravio\Ultrasound"). Where the common folder can't be written (a user without
        /// rights on Linux's /usr/share), the user's local application data is used instead.
        /// </summary>
        public static string GetCommonDataFolder(string folder)
        {
            var relative = folder.Replace('\\', Path.DirectorySeparatorChar);
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), relative);
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (UnauthorizedAccessException)
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), relative);
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
