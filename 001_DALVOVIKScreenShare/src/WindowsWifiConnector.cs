/*
 * Joins Windows to a Wi-Fi network through the native WLAN API, using netsh for profile and
 * connection lookups. JoinAndWait opens a client handle, takes the first enumerated interface,
 * adds a WPA2-PSK/AES profile only when netsh lists none with that exact name, asks for a
 * connection by profile name, then polls netsh until the connected SSID matches or the timeout
 * expires. The handle is closed on every path, and failures are logged and returned as false
 * instead of thrown.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using DALVOVIK.Utility;

namespace DALVOVIK.ScreenShare
{
    public static class WindowsWifiConnector
    {
        /// <summary>
        /// The client version requested from WlanOpenHandle; the negotiated version is returned but
        /// not used.
        /// </summary>
        private const uint WLAN_CLIENT_VERSION = 2;

        /// <summary>
        /// Only the members used are declared; their numeric values must match the native enums,
        /// with profile mode at 0 and infrastructure at 1.
        /// </summary>
        private enum WLAN_CONNECTION_MODE
        {
            wlan_connection_mode_profile,
        }

        private enum DOT11_BSS_TYPE
        {
            dot11_BSS_type_infrastructure = 1,
        }

        /// <summary>
        /// Field order must mirror the native connection-parameters struct; the profile name is
        /// marshaled as a pointer to a UTF-16 string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WLAN_CONNECTION_PARAMETERS
        {
            public WLAN_CONNECTION_MODE wlanConnectionMode;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string strProfile;
            public IntPtr pDot11Ssid;
            public IntPtr pDesiredBssidList;
            public DOT11_BSS_TYPE dot11BssType;
            public uint dwFlags;
        }

        /// <summary>
        /// Each import returning int yields a Win32 error code; zero means success, which is why
        /// callers test against 0.
        /// </summary>
        [DllImport("wlanapi.dll")]
        private static extern int WlanOpenHandle(
            uint dwClientVersion,
            IntPtr pReserved,
            out uint pdwNegotiatedVersion,
            out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        private static extern int WlanCloseHandle(IntPtr hClientHandle, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        private static extern int WlanEnumInterfaces(IntPtr hClientHandle, IntPtr pReserved, out IntPtr ppInterfaceList);

        /// <summary>
        /// Releases buffers the WLAN API allocated, such as the interface list from
        /// WlanEnumInterfaces.
        /// </summary>
        [DllImport("wlanapi.dll")]
        private static extern void WlanFreeMemory(IntPtr pMemory);

        /// <summary>
        /// CharSet.Unicode sends the profile XML as UTF-16; pdwReasonCode carries extra detail when
        /// the XML is rejected.
        /// </summary>
        [DllImport("wlanapi.dll", CharSet = CharSet.Unicode)]
        private static extern int WlanSetProfile(
            IntPtr hClientHandle,
            ref Guid pInterfaceGuid,
            uint dwFlags,
            string strProfileXml,
            string strAllUserProfileSecurity,
            [MarshalAs(UnmanagedType.Bool)] bool bOverwrite,
            IntPtr pReserved,
            out uint pdwReasonCode);

        [DllImport("wlanapi.dll", CharSet = CharSet.Unicode)]
        private static extern int WlanConnect(
            IntPtr hClientHandle,
            ref Guid pInterfaceGuid,
            ref WLAN_CONNECTION_PARAMETERS pConnectionParameters,
            IntPtr pReserved);

        /// <summary>
        /// Returns the first adapter only, or null when enumeration fails or the list is empty; the
        /// list is freed in finally even on the early return.
        /// </summary>
        private static Guid? GetWifiInterfaceGuid(IntPtr clientHandle)
        {
            IntPtr listPtr;
            if (WlanEnumInterfaces(clientHandle, IntPtr.Zero, out listPtr) != 0 || listPtr == IntPtr.Zero)
                return null;
            try
            {
                var count = Marshal.ReadInt32(listPtr, 0);
                if (count <= 0)
                    return null;
                // The native list starts with two 32-bit counters, the item count and an index, so
                // the first entry begins at byte offset 8.
                var first = Marshal.PtrToStructure<WLAN_INTERFACE_INFO>(listPtr + 8);
                return first.InterfaceGuid;
            }
            finally
            {
                WlanFreeMemory(listPtr);
            }
        }

        private static string BuildWpa2ProfileXml(string ssid, string password)
        {
            // Always a WPA2-PSK/AES profile.
            var hex = ToHex(ssid);
            // The SSID appears both hex-encoded and as an escaped name, and the profile name is
            // the SSID itself, which lets WlanConnect find the profile by SSID. The key is stored
            // as an unprotected passphrase.
            return "<?xml version=\"1.0\"?>"
                + "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">"
                + "<name>" + SecurityElement.Escape(ssid) + "</name>"
                + "<SSIDConfig><SSID>"
                + "<hex>" + hex + "</hex>"
                + "<name>" + SecurityElement.Escape(ssid) + "</name>"
                + "</SSID></SSIDConfig>"
                + "<connectionType>ESS</connectionType>"
                + "<connectionMode>manual</connectionMode>"
                + "<MSM><security>"
                + "<authEncryption>"
                + "<authentication>WPA2PSK</authentication>"
                + "<encryption>AES</encryption>"
                + "<useOneX>false</useOneX>"
                + "</authEncryption>"
                + "<sharedKey>"
                + "<keyType>passPhrase</keyType>"
                + "<protected>false</protected>"
                + "<keyMaterial>" + SecurityElement.Escape(password) + "</keyMaterial>"
                + "</sharedKey>"
                + "</security></MSM>"
                + "</WLANProfile>";
        }

        private static string ToHex(string s)
        {
            // Example: "AB" becomes bytes 0x41 0x42 and then "4142"; non-ASCII characters produce
            // several UTF-8 bytes each.
            var bytes = Encoding.UTF8.GetBytes(s);
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (var b in bytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Joins Windows to <paramref name="ssid"/> on the first WiFi adapter. An existing saved
        /// profile with that name is used as-is; otherwise a new WPA2-PSK profile is created from
        /// <paramref name="password"/>. Then waits up to <paramref name="timeoutMs"/> for the
        /// connection to be confirmed.
        /// </summary>
        public static bool JoinAndWait(string ssid, string password, int timeoutMs = 5000)
        {
            // Starts at zero so the finally block closes only a handle that was actually opened.
            IntPtr clientHandle = IntPtr.Zero;
            try
            {
                uint negotiated;
                var rc = WlanOpenHandle(WLAN_CLIENT_VERSION, IntPtr.Zero, out negotiated, out clientHandle);
                if (rc != 0)
                {
                    Log.i("[wifi] WlanOpenHandle failed, hr=" + rc);
                    return false;
                }

                var interfaceGuid = GetWifiInterfaceGuid(clientHandle);
                if (interfaceGuid == null)
                {
                    Log.i("[wifi] no WiFi adapter found");
                    return false;
                }
                var ifaceGuid = interfaceGuid.Value;
                Log.i("[wifi] using interface guid " + ifaceGuid);

                // A profile that already exists is reused unchanged, so the password argument is
                // ignored on this path.
                if (ProfileExists(ssid))
                {
                    Log.i("[wifi] '" + ssid + "' already has a saved Windows profile -- connecting to it as-is, not touching its security settings");
                }
                else
                {
                    Log.i("[wifi] no existing profile for '" + ssid + "', creating a new WPA2-PSK one (nothing to overwrite)");
                    var xml = BuildWpa2ProfileXml(ssid, password);
                    uint reasonCode;
                    // Overwrite is false, so if a profile with this name is already present the
                    // call fails instead of replacing it.
                    rc = WlanSetProfile(clientHandle, ref ifaceGuid, 0, xml, null, false, IntPtr.Zero, out reasonCode);
                    if (rc != 0)
                    {
                        Log.i("[wifi] WlanSetProfile failed, hr=" + rc + " reasonCode=" + reasonCode);
                        return false;
                    }
                }

                // Connection is by profile name, which works because the profile's name is the
                // SSID.
                var connectionParameters = new WLAN_CONNECTION_PARAMETERS
                {
                    wlanConnectionMode = WLAN_CONNECTION_MODE.wlan_connection_mode_profile,
                    strProfile = ssid,
                    pDot11Ssid = IntPtr.Zero,
                    pDesiredBssidList = IntPtr.Zero,
                    dot11BssType = DOT11_BSS_TYPE.dot11_BSS_type_infrastructure,
                    dwFlags = 0,
                };

                // Success here only means the request was accepted, which is why the loop below
                // polls for confirmation.
                rc = WlanConnect(clientHandle, ref ifaceGuid, ref connectionParameters, IntPtr.Zero);
                if (rc != 0)
                {
                    Log.i("[wifi] WlanConnect failed, hr=" + rc);
                    return false;
                }

                Log.i("[wifi] join requested for '" + ssid + "', waiting up to " + timeoutMs + "ms for confirmation...");
                var sw = Stopwatch.StartNew();
                // Each pass spends the netsh run time plus 500 ms, so the default 5000 ms allows
                // at most about ten checks, often fewer.
                while (sw.ElapsedMilliseconds < timeoutMs)
                {
                    var current = GetConnectedSsidViaNetsh();
                    // Exact ordinal match against trimmed netsh output, so an SSID with leading or
                    // trailing spaces never confirms.
                    if (string.Equals(current, ssid, StringComparison.Ordinal))
                    {
                        Log.i("[wifi] confirmed connected to " + ssid);
                        return true;
                    }
                    Thread.Sleep(500);
                }

                Log.i("[wifi] timed out waiting to join " + ssid);
                return false;
            }
            finally
            {
                if (clientHandle != IntPtr.Zero)
                    WlanCloseHandle(clientHandle, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Only InterfaceGuid is read; it is the first field, so it sits at the start of each list
        /// entry.
        /// </summary>
        private struct WLAN_INTERFACE_INFO
        {
            public Guid InterfaceGuid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strInterfaceDescription;
            public int isState;
        }

        /// <summary>
        /// True when <c>netsh wlan show profiles</c> lists a saved WLAN profile named exactly
        /// <paramref name="ssid"/>.
        /// </summary>
        private static bool ProfileExists(string ssid)
        {
            try
            {
                var psi = new ProcessStartInfo("netsh", "wlan show profiles")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                };
                using (var p = Process.Start(psi))
                {
                    // The output is read to the end before waiting, so a full output pipe cannot
                    // block netsh from exiting.
                    var output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit(3000);
                    foreach (var rawLine in output.Split('\n'))
                    {
                        var line = rawLine.Trim();
                        var colon = line.IndexOf(':');
                        if (colon < 0)
                            continue;
                        // Takes the text after the first colon; for example "All User Profile
                        // : HomeNet" yields "HomeNet".
                        var name = line.Substring(colon + 1).Trim();
                        if (string.Equals(name, ssid, StringComparison.Ordinal))
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.i("[wifi] netsh show profiles failed: " + ex.Message);
            }
            // Also false when netsh cannot run, in which case the caller goes on to create a new
            // profile.
            return false;
        }

        private static string GetConnectedSsidViaNetsh()
        {
            try
            {
                var psi = new ProcessStartInfo("netsh", "wlan show interfaces")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                };
                using (var p = Process.Start(psi))
                {
                    var output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit(3000);
                    foreach (var rawLine in output.Split('\n'))
                    {
                        var line = rawLine.Trim();
                        // Returns the value of the first line starting with "SSID", skipping a
                        // "SSID BSSID" header form; "BSSID" lines never match because they start
                        // with B.
                        if (line.StartsWith("SSID") && !line.StartsWith("SSID BSSID"))
                        {
                            var colon = line.IndexOf(':');
                            if (colon >= 0)
                                return line.Substring(colon + 1).Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.i("[wifi] netsh query failed: " + ex.Message);
            }
            // Null when netsh fails or reports no connected SSID, so the caller keeps polling
            // until its timeout.
            return null;
        }
    }
}
