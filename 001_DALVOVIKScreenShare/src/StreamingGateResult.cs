namespace DALVOVIK.ScreenShare
{
    /// <summary>Result of StreamingGate.CanStartSharing, in the order the gate checks.</summary>
    public enum StreamingGateResult
    {
        /// <summary>The PC is not on the probe's Wi-Fi.</summary>
        NotConnectedToProbeWifi,
        /// <summary>The app has no session with the probe.</summary>
        MissingProjectAppConnection,
        /// <summary>The probe's Wi-Fi is not 5 GHz.</summary>
        Requires5G,
        OK,
    }
}
