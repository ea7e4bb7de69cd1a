using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ultrasound.CustomView;
using Ultrasound.Model;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The home form (DeviceConnActivity) against the probe stand-in of stubs/native: the probe
    /// list, the connect flow into the scan form, the way back after an exam, the current exam.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void ConnectOpensScanFormAndAfterTheExamTheNextConnectWorks()
        {
            RunOnUiThread(() =>
            {
                DeviceConnActivity home = new DeviceConnActivity();
                home.Show();
                try
                {
                    for (int exam = 1; exam <= 2; exam++)
                    {
                        MainActivity2.bDevice_connected = false;
                        Control probe = WaitFor(() => ProbeItems(home).FirstOrDefault());
                        Click(probe);

                        WaitFor(() => MainActivity2.bDevice_connected && DeviceConnActivity.mMainActivity2 != null
                                      && DeviceConnActivity.mMainActivity2.Visible && !home.Visible);
                        Assert.Equal(probe.Name, Probe.SSID);
                        Assert.Equal(probe.Name, DeviceConnActivity.currConnectedSSID);
                        Assert.True(DeviceConnActivity.isScanMode);

                        MainActivity2 scanForm = DeviceConnActivity.mMainActivity2;
                        scanForm.Button_CreateExam_Click(null, EventArgs.Empty);
                        WaitFor(() => home.Visible && scanForm.IsDisposed);
                        Assert.False(DeviceConnActivity.isScanMode);
                    }
                }
                finally
                {
                    // Stops the stand-in's threads whatever the outcome.
                    DeviceConnActivity.ForceDisconnectProbeAndWiFi();
                    home.Hide();
                }
            });
        }

        [Fact]
        public void FirstConnectToTheLinearProbeListsItsPresets()
        {
            RunOnUiThread(() =>
            {
                DeviceConnActivity home = new DeviceConnActivity();
                home.Show();
                try
                {
                    // The other tests connect the convex probe (the first in the list).
                    MainActivity2.bDevice_connected = false;
                    Control linear = WaitFor(() => ProbeItems(home).FirstOrDefault(p => p.Name.Contains("-L")));
                    Click(linear);
                    WaitFor(() => MainActivity2.bDevice_connected && DeviceConnActivity.mMainActivity2 != null
                                  && DeviceConnActivity.mMainActivity2.Visible);

                    // The preset panel was filled while the scan form was built.
                    PanelPreset panel = (PanelPreset)typeof(MainActivity2).GetField("mPanelPreset", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(DeviceConnActivity.mMainActivity2);
                    Assert.NotEmpty(panel.mListPresettings);
                    Assert.All(panel.mListPresettings, preset => Assert.Equal(0x61, preset.probeId));   // the linear probe's id
                }
                finally
                {
                    DeviceConnActivity.ForceDisconnectProbeAndWiFi();
                    home.Hide();
                }
            });
        }

        [Fact]
        public void UpdatePatientIdMakesTheNewestExamCurrent()
        {
            RunOnUiThread(() =>
            {
                DeviceConnActivity.updatePatientId();
                long current = DeviceConnActivity.curPM.get_patientId();

                // "Create a new exam" adds the next record; opening an older exam in the saved
                // list makes that one current until the list hands back to the home page.
                PatientInfo patientInfo = new PatientInfo();
                patientInfo.createCurrentPatient(current + 1);
                DeviceConnActivity.curPM = patientInfo.getPatientInfo(current);

                DeviceConnActivity.updatePatientId();
                Assert.Equal(current + 1, DeviceConnActivity.curPM.get_patientId());
            });
        }

        private static Control[] ProbeItems(Form home)
        {
            return home.Controls.Find("flowLayoutPanel_probe_list", true)[0].Controls.Cast<Control>().ToArray();
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static Exception uiException;

        /// <summary>
        /// Pumps the UI (the forms run on timers) until the condition holds; an exception raised
        /// in a timer fails the test.
        /// </summary>
        private static T WaitFor<T>(Func<T> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < deadline)
            {
                Application.DoEvents();
                if (uiException != null)
                {
                    throw new Exception("UI error", uiException);
                }
                T result = condition();
                if (!Equals(result, default(T)))
                {
                    return result;
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException();
        }

        private static void WaitFor(Func<bool> condition)
        {
            WaitFor<object>(() => condition() ? (object)true : null);
        }

        /// <summary>
        /// Runs the test in the program's folder (the code reads appConfig.xml and .\Resource
        /// from there) on one UI thread.
        /// </summary>
        private static void RunOnUiThread(Action test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    UseOwnAddressAsHostName();
                    uiException = null;
                    Application.ThreadException += (s, e) => uiException = e.Exception;
                    // Probe's start-up timer (static) made on an earlier test's UI thread never
                    // ticks on this one; and under Mono timers made before this thread's message
                    // queue exists never tick: pumping once first makes the queue.
                    typeof(Probe).GetField("timer_initialize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    Application.DoEvents();
                    test();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("test failed", failure);
            }
        }

        /// <summary>
        /// Probe starts the library once the host name resolves to a non-loopback IPv4, as it does
        /// on the probe's network. Where the name resolves to 127.0.0.1 only, Probe is given the
        /// machine's own address (an address literal resolves to itself).
        /// </summary>
        private static void UseOwnAddressAsHostName()
        {
            if (Dns.GetHostAddresses(Dns.GetHostName()).Any(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)))
            {
                return;
            }
            IPAddress own = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(i => i.GetIPProperties().UnicastAddresses).Select(a => a.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            if (own != null)
            {
                typeof(Probe).GetField("hostName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, own.ToString());
            }
        }
    }
}
