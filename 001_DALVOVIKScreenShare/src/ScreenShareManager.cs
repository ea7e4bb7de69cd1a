using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DALVOVIK.Utility;

namespace DALVOVIK.ScreenShare
{
    /// <summary>
    /// Screen sharing of the host application: PrepareSharing starts the viewer server and builds
    /// the QR code (probe Wi-Fi + server URL) the viewers scan; BeginCapture streams the host's
    /// active window through the WebRTC engine; StopSharing ends both.
    /// </summary>
    public static class ScreenShareManager
    {
        private const int Port = 8765;
        /// <summary>The PC and up to four viewers on the probe's Wi-Fi.</summary>
        private const int MaxStations = 5;
        private const string FirewallRuleName = "Pelravio Screen Share";

        private static readonly object _lock = new object();
        private static IScreenShareHost _host;
        private static ScreenShareServer _server;
        private static ScreenShareBridge.OutboundCallback _outbound; // kept alive while the engine holds it
        private static nint _session;
        private static nint _capturedHandle;

        public static bool IsSharing { get; private set; }

        /// <summary>What the viewers scan: the probe Wi-Fi (SSID, password) and the server URL; "" before PrepareSharing.</summary>
        public static string QrPayload { get; private set; } = "";

        public static void Init(IScreenShareHost host)
        {
            _host = host;
        }

        /// <summary>Starts the viewer server (once) and builds QrPayload. False when it can't start.</summary>
        public static bool PrepareSharing()
        {
            lock (_lock)
            {
                if (_host == null)
                    return false;
                try
                {
                    if (_server == null)
                    {
                        AddFirewallRule();
                        var server = new ScreenShareServer("http://+:" + Port + "/");
                        try
                        {
                            server.Start();
                        }
                        catch
                        {
                            server.Dispose();
                            throw;
                        }
                        _server = server;
                    }
                    var ssid = ProbeWifiDomain.NormalizeSsid(_host.CurrentProbeSsid);
                    var url = "http://" + LocalAddress() + ":" + Port + "/";
                    QrPayload = ProbeWifiDomain.BuildServerQrPayload(ssid, ssid != null ? ProbeWifiDomain.DerivePassword(ssid) : null, url);
                    _host.SetProbeMaxStations(MaxStations);
                    Log.i("[screen-share] prepared " + url);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.i("[screen-share] prepare failed: " + ex.Message);
                    StopServer();
                    return false;
                }
            }
        }

        /// <summary>Streams the host's active window to the viewers. False when there is no window or no engine.</summary>
        public static bool BeginCapture()
        {
            lock (_lock)
            {
                if (_server == null || _host == null)
                    return false;
                var target = _host.GetActiveCaptureTarget();
                if (target == null || !target.IsAlive)
                    return false;
                try
                {
                    var server = _server;
                    _outbound = server.OnOutbound;
                    _session = ScreenShareBridge.bridge_webrtc_create(_outbound, 0, _host.WaitingFrameText);
                    if (_session == 0)
                        return false;
                    server.Session = _session;
                    _capturedHandle = target.GetHandleThreadSafe();
                    ScreenShareBridge.bridge_webrtc_set_capture_target(_session, _capturedHandle, target.Width, target.Height);
                    IsSharing = true;
                    Log.i("[screen-share] capture started: " + target.Name);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.i("[screen-share] capture failed: " + ex.Message);
                    StopCapture();
                    return false;
                }
            }
        }

        /// <summary>Ends the stream and the viewer server; nothing happens when nothing runs.</summary>
        public static void StopSharing()
        {
            lock (_lock)
            {
                StopCapture();
                StopServer();
            }
        }

        /// <summary>Removes the firewall rule PrepareSharing added (Windows).</summary>
        public static void RemoveFirewallRule()
        {
            Netsh("advfirewall firewall delete rule name=\"" + FirewallRuleName + "\"");
        }

        private static void AddFirewallRule()
        {
            Netsh("advfirewall firewall add rule name=\"" + FirewallRuleName + "\" dir=in action=allow protocol=TCP localport=" + Port);
        }

        private static void Netsh(string arguments)
        {
            // The firewall is Windows's; elsewhere the port is open as it is.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            var info = new ProcessStartInfo("netsh", arguments) { CreateNoWindow = true, UseShellExecute = false };
            using (var p = Process.Start(info))
                p.WaitForExit(5000);
        }

        private static void StopCapture()
        {
            if (_session != 0)
            {
                if (_server != null)
                    _server.Session = 0;
                ScreenShareBridge.bridge_webrtc_destroy(_session);
                _session = 0;
            }
            _capturedHandle = 0;
            IsSharing = false;
        }

        private static void StopServer()
        {
            if (_server != null)
            {
                _server.Dispose();
                _server = null;
            }
            QrPayload = "";
        }

        /// <summary>The PC's IPv4 address the viewers reach (the first network that is up), else loopback.</summary>
        private static string LocalAddress()
        {
            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return address != null ? address.ToString() : "127.0.0.1";
        }
    }
}
