using System.Runtime.InteropServices;

namespace DALVOVIK.ScreenShare
{
    /// <summary>
    /// The native WebRTC engine (ScreenShareBridge.dll): it captures the target window, encodes it
    /// and streams it to each viewer channel. Signalling goes through ScreenShareServer: messages of
    /// the viewers come in with bridge_webrtc_on_channel_message, the engine's own go out through
    /// the OutboundCallback (ScreenShareServer.OnOutbound).
    /// </summary>
    public static class ScreenShareBridge
    {
        private const string Dll = "ScreenShareBridge";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OutboundCallback(nint userData, string channelId, string json);

        /// <summary>A new session; outbound signalling goes to callback. 0 = failed.</summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern nint bridge_webrtc_create(OutboundCallback callback, nint userData, string waitingFrameText);

        /// <summary>Captures this window from now on (0 = none: the waiting frame is sent).</summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern int bridge_webrtc_set_capture_target(nint session, nint hwnd, int width, int height);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void bridge_webrtc_on_channel_message(nint session, string channelId, string json);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern void bridge_webrtc_on_channel_closed(nint session, string channelId);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void bridge_webrtc_destroy(nint session);
    }
}
