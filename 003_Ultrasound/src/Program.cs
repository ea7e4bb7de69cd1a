/*
 * Starts the application. It turns on crash and usage reporting when App Center configures, then
 * records the assembly info, the probe API version and two git commit hashes. It starts logging
 * with an exception hook, makes the process DPI-aware and initializes screen sharing. Finally it
 * registers exit cleanup and runs DeviceConnActivity as the main form. SetProcessDPIAware runs
 * before any window exists, which is when it takes effect.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Management;
using DALVOVIK.Utility;
using DALVOVIK.ScreenShare;
using System.Reflection;

namespace Ultrasound
{
    static class Program
    {
        [DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        public static extern IntPtr SetProcessDPIAware();

        [STAThread]
        static void Main()
        {
            AppCenter.Configure("<APPCENTER_APP_SECRET>");
            // If configuration fails, reporting is never started and only a console line records
            // the failure.
            if (AppCenter.Configured)
            {
                AppCenter.Start(typeof(Analytics));
                AppCenter.Start(typeof(Crashes));
                Analytics.SetEnabledAsync(true);
                Crashes.SetEnabledAsync(true);
            }
            else
            {
                Console.WriteLine("=============AppCenter.Configure fail.");
            }
            
            App.GetInfo(Assembly.GetExecutingAssembly());
            App.SetVersion(DeviceConnActivity.ProbeAPIVersion);
            string exeDir = System.AppDomain.CurrentDomain.BaseDirectory;
            // Both paths climb from the executable's folder to repositories that may not exist; in
            // that case ReadGitShortHash returns an empty string.
            string leusb = ReadGitShortHash(System.IO.Path.Combine(exeDir, @"..\..\..\.git\"));
            string modified = ReadGitShortHash(System.IO.Path.Combine(exeDir,
                @"..\..\..\..\pelravio_ultrasound_src_testap\.git\"));
            DALVOVIK.Utility.App.SetGitHashes(leusb, modified);

            App.StartLog("Pelravio\\Ultrasound");
            App.EnableException(onException);

            SetProcessDPIAware();

            DALVOVIK.ScreenShare.ScreenShareManager.Init(UltrasoundScreenShareHost.Instance);

            // On exit, sharing is stopped and the firewall rule is removed. Any exception is
            // logged so that shutdown continues.
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                try { ScreenShareManager.StopSharing(); ScreenShareManager.RemoveFirewallRule(); } catch (Exception ex) { DALVOVIK.Utility.Log.i("[Program] StopSharing on ProcessExit failed: " + ex.Message); }
            };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DeviceConnActivity());

        }
        private static void onException(App.ExceptionType type, string message)
        {
            try { ScreenShareManager.StopSharing(); } catch (Exception ex) { DALVOVIK.Utility.Log.i("[Program] StopSharing on exception failed: " + ex.Message); }
            DALVOVIK.Utility.Log.i(message);
        }

        /// <summary>
        /// HEAD holds either a raw hash or a line like "ref: refs/heads/x". In the second case, the
        /// part after the colon names the ref file, gitDir/refs/heads/x, whose first line is the
        /// hash. The hash is cut to 8 characters, and any read failure, such as a missing ref file,
        /// returns "".
        /// </summary>
        private static string ReadGitShortHash(string gitDir)
        {
            try
            {
                var lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(gitDir, "HEAD"));
                if (lines.Length == 0) return "";
                var parts = lines[0].Split(':');
                var sha = parts.Length == 1 ? lines[0].Trim()
                    : System.IO.File.ReadAllLines(System.IO.Path.Combine(gitDir, parts[1].Trim()))[0].Trim();
                return sha.Length >= 8 ? sha.Substring(0, 8) : sha;
            }
            catch { return ""; }
        }
    }
}
