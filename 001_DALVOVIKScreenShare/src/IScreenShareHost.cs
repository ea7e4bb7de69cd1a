namespace DALVOVIK.ScreenShare
{
    /// <summary>
    /// What screen sharing needs from the host application: the probe connection state, the
    /// probe Wi-Fi it shares over, and the window to capture.
    /// </summary>
    public interface IScreenShareHost
    {
        /// <summary>The PC is connected to the probe's Wi-Fi.</summary>
        bool IsDeviceConnected { get; }

        /// <summary>The app is connected to the probe and still on its Wi-Fi.</summary>
        bool IsProbeSessionActive { get; }

        /// <summary>SSID of the probe Wi-Fi the viewers join.</summary>
        string CurrentProbeSsid { get; }

        /// <summary>Text the stream shows while it has no frame of the window yet.</summary>
        string WaitingFrameText { get; }

        /// <summary>Wi-Fi generation of the probe; 2 = 5 GHz, which sharing needs.</summary>
        int GetProbeWiFiGeneration();

        /// <summary>How many stations (the PC and the viewers) may join the probe's Wi-Fi.</summary>
        void SetProbeMaxStations(int count);

        /// <summary>The window to stream now, or null when there is none.</summary>
        ICaptureTarget GetActiveCaptureTarget();
    }

    /// <summary>A window the stream captures.</summary>
    public interface ICaptureTarget
    {
        /// <summary>False once the window is gone.</summary>
        bool IsAlive { get; }
        int Width { get; }
        int Height { get; }
        string Name { get; }

        /// <summary>The native window handle; may be called from any thread.</summary>
        nint GetHandleThreadSafe();
    }
}
