/*
 * Exercises the screen-share library against two fakes: Host stands in for IScreenShareHost with
 * settable connection state, Wi-Fi generation and capture target, and records the station limit
 * the library sets, while Target is a fixed 800×600 capture window. The gate test changes one
 * condition at a time to pin the order of checks, and the Wi-Fi test round-trips a QR payload. The
 * server tests start a ScreenShareServer on a free loopback port and talk to it over HTTP and
 * WebSocket. The manager test drives the static ScreenShareManager through prepare, capture and
 * stop.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DALVOVIK.ScreenShare;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>Jobs of the DALVOVIK.ScreenShare library.</summary>
    public class LibraryScreenShareTests
    {
        /// <summary>
        /// Defaults pass every gate check (connected, session active, generation 2), so each test
        /// changes only the field it examines.
        /// </summary>
        private sealed class Host : IScreenShareHost
        {
            public bool IsDeviceConnected { get; set; } = true;
            public bool IsProbeSessionActive { get; set; } = true;
            public string CurrentProbeSsid { get; set; } = "PROBE-AB12-CD34";
            public string WaitingFrameText => "Waiting";
            /// <summary>
            /// Public fields, so tests can set Generation and read back MaxStations directly.
            /// </summary>
            public int Generation = 2;
            public int MaxStations;
            public ICaptureTarget Target;
            public int GetProbeWiFiGeneration() => Generation;
            /// <summary>
            /// Records the count the library asks for; the manager test only checks that it is
            /// above 1.
            /// </summary>
            public void SetProbeMaxStations(int count) => MaxStations = count;
            /// <summary>
            /// Null until a test assigns Target, which is how the manager test makes BeginCapture
            /// fail first.
            /// </summary>
            public ICaptureTarget GetActiveCaptureTarget() => Target;
        }

        private sealed class Target : ICaptureTarget
        {
            public bool IsAlive => true;
            public int Width => 800;
            public int Height => 600;
            public string Name => "MainActivity2";
            public nint GetHandleThreadSafe() => 0x1234;
        }

        [Fact]
        public void StreamingGate_ChecksWifiThenSessionThen5G()
        {
            // Every condition starts failing, and each step clears the one just reported, so the
            // asserts show the order: Wi-Fi connection first, then the project-app session, then
            // the Wi-Fi generation.
            var host = new Host { IsDeviceConnected = false, IsProbeSessionActive = false, Generation = 1 };
            Assert.Equal(StreamingGateResult.NotConnectedToProbeWifi, StreamingGate.CanStartSharing(host));
            host.IsDeviceConnected = true;
            Assert.Equal(StreamingGateResult.MissingProjectAppConnection, StreamingGate.CanStartSharing(host));
            host.IsProbeSessionActive = true;
            Assert.Equal(StreamingGateResult.Requires5G, StreamingGate.CanStartSharing(host));
            host.Generation = 2;
            Assert.Equal(StreamingGateResult.OK, StreamingGate.CanStartSharing(host));
        }

        [Fact]
        public void ProbeWifiDomain_ServerQrRoundTripsAndDerivesThePassword()
        {
            // The password is the CRC-32 of the SSID (preset 0x69717151).
            Assert.Equal("76355724", ProbeWifiDomain.DerivePassword("PROBE-AB12-CD34"));
            // Only the first 33 characters count.
            Assert.Equal(ProbeWifiDomain.DerivePassword(new string('x', 33)), ProbeWifiDomain.DerivePassword(new string('x', 40)));

            // Outer spaces and quotes are trimmed from the SSID, ';' and ':' in SSID and password
            // are escaped with a backslash, and ?pv=1 is appended to the URL: " \"PROBE;AB:12\" "
            // becomes S:PROBE\;AB\:12.
            var payload = ProbeWifiDomain.BuildServerQrPayload(" \"PROBE;AB:12\" ", "p;w", "http://10.0.0.5:8765/");
            Assert.Equal("WIFI:T:WPA;S:PROBE\\;AB\\:12;P:p\\;w;;URL:http://10.0.0.5:8765/?pv=1", payload);
            // Parsing undoes the escaping and keeps the URL with its pv query.
            var qr = ProbeWifiDomain.ParseServerQr(payload);
            Assert.Equal("PROBE;AB:12", qr.Ssid);
            Assert.Equal("p;w", qr.Password);
            Assert.Equal("http://10.0.0.5:8765/?pv=1", qr.Url);
            Assert.Equal(ProbeWifiDomain.StreamProtocolVersion, qr.ProtocolVersion);
            Assert.False(qr.RequiresViewerUpdate());

            // A bare URL whose pv is above the viewer's own version asks for a viewer update; a
            // bare SSID gets the derived password and no URL, while "<unknown ssid>" parses to
            // null.
            Assert.True(ProbeWifiDomain.ParseServerQr("http://10.0.0.5:8765/?pv=3").RequiresViewerUpdate());
            var ssidOnly = ProbeWifiDomain.ParseServerQr("PROBE-AB12-CD34");
            Assert.Equal("76355724", ssidOnly.Password);
            Assert.Null(ssidOnly.Url);
            Assert.Null(ProbeWifiDomain.ParseServerQr("<unknown ssid>"));
        }

        [Fact]
        public async Task ScreenShareServer_ServesTheViewerPage()
        {
            // The port is free only when FreePort checks it; the server binds it afterwards.
            var port = FreePort();
            using (var server = new ScreenShareServer("http://127.0.0.1:" + port + "/"))
            using (var http = new HttpClient())
            {
                server.Start();
                var page = await http.GetStringAsync("http://127.0.0.1:" + port + "/");
                // The root serves the viewer page with its message placeholder filled in; any
                // other path answers 404.
                Assert.Contains("\"browser\"", page);
                Assert.Contains("Waiting for connection...", page);
                Assert.DoesNotContain("__VIEWER_MESSAGES__", page);
                Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("http://127.0.0.1:" + port + "/other")).StatusCode);
            }
        }

        /// <summary>Skipped under Mono, whose HttpListener has no WebSocket (AcceptWebSocketAsync throws NotImplementedException, mono/mono#15119).</summary>
        public sealed class WebSocketFactAttribute : FactAttribute
        {
            public WebSocketFactAttribute()
            {
                // Mono.Runtime resolves only under Mono; setting Skip makes xUnit report the test
                // as skipped instead of running it.
                if (Type.GetType("Mono.Runtime") != null)
                    Skip = "Mono's HttpListener does not accept WebSockets (mono/mono#15119)";
            }
        }

        [WebSocketFact]
        public async Task ScreenShareServer_AnswersPingOnTheViewerSocket()
        {
            var port = FreePort();
            using (var server = new ScreenShareServer("http://127.0.0.1:" + port + "/"))
            using (var ws = new ClientWebSocket())
            {
                server.Start();
                // The viewer socket is at /ws; a ping text message must be answered on the same
                // socket with a pong message.
                await ws.ConnectAsync(new Uri("ws://127.0.0.1:" + port + "/ws"), CancellationToken.None);
                var ping = Encoding.UTF8.GetBytes("{\"type\":\"ping\"}");
                await ws.SendAsync(new ArraySegment<byte>(ping), WebSocketMessageType.Text, true, CancellationToken.None);
                // 256 bytes is ample for the pong, which this test reads with a single receive.
                var buffer = new byte[256];
                var result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                Assert.Equal("{\"type\":\"pong\"}", Encoding.UTF8.GetString(buffer, 0, result.Count));
            }
        }

        [Fact]
        public async Task ScreenShareManager_PreparesCapturesAndStops()
        {
            var host = new Host();
            // ScreenShareManager is static, so Init binds it to this host; the finally block stops
            // sharing even if an assertion fails, so no server stays on port 8765.
            ScreenShareManager.Init(host);
            try
            {
                Assert.False(ScreenShareManager.BeginCapture());
                // Capture is refused before this. PrepareSharing builds the QR from the host's
                // SSID and derived password, raises the station limit and starts the viewer server
                // on fixed port 8765.
                Assert.True(ScreenShareManager.PrepareSharing());
                var qr = ProbeWifiDomain.ParseServerQr(ScreenShareManager.QrPayload);
                Assert.Equal("PROBE-AB12-CD34", qr.Ssid);
                Assert.Equal(ProbeWifiDomain.DerivePassword("PROBE-AB12-CD34"), qr.Password);
                Assert.EndsWith(":8765/?pv=1", qr.Url);
                Assert.True(host.MaxStations > 1);
                using (var http = new HttpClient())
                    Assert.Contains("<video", await http.GetStringAsync("http://127.0.0.1:8765/"));

                // Capture still fails while the host has no target; once Target is set it starts
                // and IsSharing turns true.
                Assert.False(ScreenShareManager.BeginCapture());
                host.Target = new Target();
                Assert.True(ScreenShareManager.BeginCapture());
                Assert.True(ScreenShareManager.IsSharing);

                ScreenShareManager.StopSharing();
                Assert.False(ScreenShareManager.IsSharing);
                // Stopping clears the QR payload to an empty string.
                Assert.Equal("", ScreenShareManager.QrPayload);
            }
            finally
            {
                // The normal path reaches this a second time after StopSharing above, so the test
                // depends on a repeated stop doing no harm.
                ScreenShareManager.StopSharing();
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free loopback port; the listener is stopped at once so
            // the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
