// Shared entry gate checked before screen sharing starts. Order is fixed: device
// connection first, then app session, then the probe's Wi-Fi generation.
using DALVOVIK.ScreenShare;

namespace DALVOVIK.ScreenShare
{
    public static class StreamingGate
    {
        public static StreamingGateResult CanStartSharing(IScreenShareHost host)
        {
            if (!host.IsDeviceConnected)
                return StreamingGateResult.NotConnectedToProbeWifi;

            if (!host.IsProbeSessionActive)
                return StreamingGateResult.MissingProjectAppConnection;

            if (host.GetProbeWiFiGeneration() != 2)
                return StreamingGateResult.Requires5G;

            return StreamingGateResult.OK;
        }
    }
}
