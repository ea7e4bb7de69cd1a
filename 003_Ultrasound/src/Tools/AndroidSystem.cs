/*
 * Converts between wall-clock time and a count of milliseconds since 1970-01-01 UTC, and formats
 * such counts as local date or time text. It also checks a remote text file for a newer version
 * number. The three format methods share one conversion: add millis_1970_0101, multiply by 10000
 * to get DateTime ticks, then shift from UTC to local time. IsNewVersionExist is independent; it
 * reads a version over HTTP and compares it with the caller's version string.
 */
using System;
using System.Management;

namespace Ultrasound.Tools
{
    /**
	 * Ported from Java version
	 */
    public static class AndroidSystem
    {
        private static readonly DateTime Jan1st1970_0101 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Milliseconds from 0001-01-01 to 1970-01-01, which is the DateTime tick count of 1970
        /// divided by 10000. Adding it turns a 1970-based count into a 0001-based one.
        /// </summary>
        public static long millis_1970_0101 = 62135596800000;
        public static long currentTimeMillis()
        {
            // 1970年 0101 to "now" UTC, as a whole number of milliseconds
            return (long)(DateTime.UtcNow - Jan1st1970_0101).TotalMilliseconds;
        }

        //2021/09/08 For DICOM series time
        public static string currentTimeMillisToMMddyyyy(long time)
        {
            long ticks = (time + millis_1970_0101) * 10000;
            // The new DateTime has Kind Unspecified, which ToLocalTime treats as UTC. Example:
            // time 0 gives ticks 621355968000000000, which is 1970-01-01 00:00 UTC, then shifted
            // by the machine's offset.
            DateTime utc = new DateTime(ticks);
            var local = utc.ToLocalTime();
            return local.ToString("MM/dd/yyyy");
        }

        //2021/09/08 For DICOM series time
        public static string currentTimeMillisToHHmmss(long time)
        {
            long ticks = (time + millis_1970_0101) * 10000;   //milliseconds to ticks
            DateTime utc = new DateTime(ticks);
            var local = utc.ToLocalTime();
            return local.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Same conversion as the two methods above, with the DateTime format string supplied by
        /// the caller.
        /// </summary>
        public static string currentTimeMillisFormat(long time, string format)
        {
            long ticks = (time + millis_1970_0101) * 10000;
            DateTime utc = new DateTime(ticks);
            var local = utc.ToLocalTime();
            return local.ToString(format);
        }

        /// <summary>
        /// Returns true only when the server's VersionName is numerically higher. The early return
        /// needs myKernelVersion to have at least three dot-separated parts, and a third part of
        /// "1" never checks the server. Any network, parse or index failure inside the try is
        /// caught and yields false.
        /// </summary>
        public static bool IsNewVersionExist(string url, string myKernelVersion)
        {
            // Compare the server VersionName with the kernel version, part by part
            if (String.IsNullOrEmpty(url) || myKernelVersion.Split('.')[2] == "1")
                return false;

            bool bNeedUpgrade = false;
            try
            {
                // Read version from file
                System.IO.StreamReader str =
                    new System.IO.StreamReader(System.Net.WebRequest.Create(url).GetResponse().GetResponseStream());

                String thisLine;
                String serverVersionV = "";
                string[] verList = null;
                // Stops at the first line whose text before '=' is exactly VersionName. A file
                // without such a line leaves serverVersionV empty, so the method returns false.
                while ((thisLine = str.ReadLine()) != null && serverVersionV.Length < 1)
                {
                    System.Console.WriteLine("line= " + thisLine);
                    string[] linePairs = thisLine.Split('=');
                    if (linePairs[0].Equals("VersionName"))
                    {
                        serverVersionV = linePairs[1];
                        verList = serverVersionV.Split('.');
                        break;
                    }
                }

                if (serverVersionV.Length == 0)
                {
                    return false;
                }

                System.Console.WriteLine("myKernelVersion= " + myKernelVersion);
                string[] myVerList = myKernelVersion.Split('.');
                // Versions with different part counts are not compared, so "1.2" against "1.2.0"
                // gives false.
                if (myVerList.Length != verList.Length)
                {
                    return false;
                }
                if (verList != null && verList.Length > 1)
                {
                    string temp_num_my_kernel = "";
                    string temp_num_new_kernel = "";
                    // Compares growing prefixes of zero-padded three-digit parts. Example: server
                    // 1.2.10 against mine 1.2.9 compares 001 with 001, then 001002 with 001002,
                    // then 1002010 > 1002009, which gives true. With parts of up to three digits,
                    // an older earlier part keeps every later prefix lower. Once the joined digits
                    // pass int range, int.Parse throws and the catch leaves false.
                    for (int j = 0; j < verList.Length; j++)
                    {
                        temp_num_new_kernel += verList[j].PadLeft(3, '0');
                        temp_num_my_kernel += myVerList[j].PadLeft(3, '0');
                        if (int.Parse(temp_num_new_kernel) > int.Parse(temp_num_my_kernel))
                        {
                            bNeedUpgrade = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("IsNewVersionExist Exception: " + e.ToString());
            }
            return bNeedUpgrade;
        }
    }
}
