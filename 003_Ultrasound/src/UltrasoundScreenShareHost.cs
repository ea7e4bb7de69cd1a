using DALVOVIK.Utility;
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using DALVOVIK.ScreenShare;

namespace Ultrasound
{
  /// <summary>
  /// Concrete IScreenShareHost implementation for the Ultrasound host
  /// application. Wires the app-specific signals (probe WiFi SSID, device
  /// generation, probe-session lifecycle) into the DALVOVIK.ScreenShare source library.
  /// </summary>
  public sealed class UltrasoundScreenShareHost : IScreenShareHost
  {
    /// <summary>
    /// Single shared instance. The private constructor prevents other copies, so the last known
    /// active form is tracked in one place.
    /// </summary>
    public static readonly UltrasoundScreenShareHost Instance = new UltrasoundScreenShareHost();
    private UltrasoundScreenShareHost() { }

    public bool IsDeviceConnected => DeviceConnActivity.IsConnectedToProbeWiFi();

    /// <summary>True once the app has switched to the probe's WiFi AND remains
    /// attached to it (current SSID matches the session's connected SSID).
    /// Lets the screenshare gate distinguish "WiFi connected" from
    /// "app is actively using the probe".</summary>
    public bool IsProbeSessionActive =>
      MainActivity2.bDevice_connected &&
      MainActivity2.sConnectedProbeSSID == DeviceConnActivity.currConnectedSSID;

    public string CurrentProbeSsid => DeviceConnActivity.currConnectedSSID;

    public string WaitingFrameText => Ultrasound.Properties.Resources.screen_share_waiting;

    /// <summary>Return the WiFi generation reported by the native layer.</summary>
    public int GetProbeWiFiGeneration()
    {
      return LibManager.libGetWiFiGeneration();
    }

    /// <summary>Set max client stations on the probe via native layer (DALVOVIK_SET_PARAM).</summary>
    public void SetProbeMaxStations(int count)
    {
      // The parameter id and the zero arguments are passed as they stand. The count goes to the
      // native layer without a range check.
      LibManager.libDalvovikSetParam(0, 207, count, 0);
    }

    /// <summary>Map streaming gate result to a user-facing toast message.</summary>
    public static string GetStreamingGateToastMessage(StreamingGateResult result)
    {
      switch (result)
      {
        case StreamingGateResult.NotConnectedToProbeWifi:
          return Ultrasound.Properties.Resources.connect_wifi_first;
        case StreamingGateResult.MissingProjectAppConnection:
          return Ultrasound.Properties.Resources.streaming_requires_app_connect;
        // Every other gate result, including values added later, maps to the 5G requirement
        // message.
        default:
          return Ultrasound.Properties.Resources.streaming_requires_5g;
      }
    }

    // Wraps a control as a capture target; IsAlive turns false once the
    // control has been disposed so callers can skip it.
    private sealed class CaptureTargetAdapter : ICaptureTarget
    {
      private readonly Control _control;
      public CaptureTargetAdapter(Control control) { _control = control; }
      /// <summary>
      /// Width, Height and Name read the control directly, so callers should check IsAlive first.
      /// </summary>
      public bool IsAlive => !_control.IsDisposed;
      public int Width => _control.Width;
      public int Height => _control.Height;
      public string Name => _control.Name;
      public nint GetHandleThreadSafe()
      {
        var ctrl = _control;
        // Handles are cached per control in a weak table, so each control is marshalled to its UI
        // thread only once and the entry goes away with the control. Invoke blocks until the UI
        // thread answers, so calling this from that same thread runs the lambda inline.
        var val = HandleCache.GetValue(ctrl, c => (object)(nint)c.Invoke((Func<nint>)(() => c.Handle)));
        return (nint)val;
      }
    }

    private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.Forms.Control, object> HandleCache = new System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.Forms.Control, object>();
    private System.Windows.Forms.Form _lastKnownActive;

    /// <summary>Return the active Form (or the last known active form, or
    /// HomePageActivity as fallback) to capture as the source window.</summary>
    public ICaptureTarget GetActiveCaptureTarget()
    {
      // Prefer the .NET-managed active form; fall back to the last known active
      // form, then HomePageActivity, when no form of the app is active.
      var activeForm = System.Windows.Forms.Form.ActiveForm;
      // Guard against disposed controls to avoid ObjectDisposedException when
      // switching pages during a screenshare session.
      if (activeForm != null && !activeForm.IsDisposed)
      {
        // Remember the form so capture can keep following it when focus leaves the app and
        // Form.ActiveForm becomes null.
        _lastKnownActive = activeForm;
        return new CaptureTargetAdapter(activeForm);
      }
      // The last known active form is used only while it is not disposed. Otherwise
      // HomePageActivity is used, and null is returned when that is null as well.
      var f = (_lastKnownActive != null && !_lastKnownActive.IsDisposed)
        ? _lastKnownActive
        : DeviceConnActivity.HomePageActivity;
      return f != null ? new CaptureTargetAdapter(f) : null;
    }
  }
}
