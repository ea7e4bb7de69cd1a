using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The scan form (MainActivity2), opened by the home form against the probe stand-in of
    /// stubs/native: its mode buttons, freeze, keyboard shortcuts and image saving.
    /// </summary>
    public class MainActivity2Tests
    {
        [Fact]
        public void ModeButtonsSwitchTheProbeLibrary()
        {
            WithScanForm(form =>
            {
                // PW is entered from B (the M layout disables it).
                foreach (var step in new[] { ("button_M", Listener.EnumMode.MODE_M), ("button_B", Listener.EnumMode.MODE_B),
                                             ("button_PW", Listener.EnumMode.MODE_PW), ("button_B", Listener.EnumMode.MODE_B) })
                {
                    Get<Button>(form, step.Item1).PerformClick();
                    WaitForMode(form, step.Item1, step.Item2);
                }
            });
        }

        [Fact]
        public void FreezeStopsAndUnfreezeRestartsScanning()
        {
            WithScanForm(form =>
            {
                Button freeze = Get<Button>(form, "button_Freeze");

                freeze.PerformClick();
                WaitFor(() => MainActivity2.bPause_on);
                Assert.True(Get<bool>(form, "bIsFreeze"));

                MainActivity2.bOnNewRawImageReadyNotification = false;
                freeze.PerformClick();
                WaitFor(() => !MainActivity2.bPause_on && MainActivity2.bOnNewRawImageReadyNotification);
                Assert.False(Get<bool>(form, "bIsFreeze"));
            });
        }

        [Fact]
        public void MeasureInFrozenPWOpensThePWMeasureMenu()
        {
            WithScanForm(form =>
            {
                Get<Button>(form, "button_PW").PerformClick();
                WaitForMode(form, "button_PW", Listener.EnumMode.MODE_PW);
                Get<Button>(form, "button_Freeze").PerformClick();
                WaitFor(() => MainActivity2.bPause_on);

                Control measure = Get<Control>(Get<Control>(form, "mFreezeLeftView"), "pictureBox_measure");
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(measure, new object[] { EventArgs.Empty });

                Control menu = Get<Control>(form, "mMeasureWindowView");
                Assert.True(menu.Visible);
                Assert.True(Get<Control>(menu, "measureViewItem_pwMeasureRPE").Visible);
                Assert.False(Get<Control>(menu, "measureViewItem_ellipse").Visible);
            });
        }

        [Fact]
        public void PWGateSliderFallsBackToTheDeepestVisibleGateInMm()
        {
            WithScanForm(form =>
            {
                Get<Button>(form, "button_PW").PerformClick();
                WaitForMode(form, "button_PW", Listener.EnumMode.MODE_PW);
                Control bar = Get<Control>(form, "CSBar");
                Button gate = Get<Button>(form, "button_PW_Gate");

                // The stand-in answers one gate step, inside the visible depth. The last step inside
                // is dropped, so no step is left to offer.
                gate.PerformClick();
                Assert.False(bar.Visible);

                // Gate steps 1 and 2: step 1 is kept, and the gate position lies past it.
                int pw = (int)Listener.EnumMode.MODE_PW;
                Lib("libDalvovikSetParamArray", pw, 30, new float[] { 1, 2 }, 2);
                object[] read = { pw, 30, new float[301], 0 };
                WaitFor(() => { Lib("libDalvovikGetParamArray", read); return (int)read[3] == 2; });
                gate.PerformClick();
                Assert.True(bar.Visible);
                // Step 1's depth: position × decimation × depth / sample count, × 10 for mm.
                float mm = Lib<float>("libDalvovikGetParam", pw, 32) * Lib<float>("libGetDepth") / Lib<int>("libGetSampleNum") * 10;
                Assert.EndsWith(" : " + (float)Math.Round(mm, 1) + " mm", Get<Label>(bar, "label_name").Text);
            });
        }

        [Fact]
        public void WiFiStrengthTickDisposesTheIconItReplaces()
        {
            WithScanForm(form =>
            {
                PictureBox wifi = Get<PictureBox>(form, "pictureBox_WiFi");
                Invoke(form, "timer_WiFi_Strength_Tick", form, EventArgs.Empty);
                System.Drawing.Image first = wifi.BackgroundImage;
                Invoke(form, "timer_WiFi_Strength_Tick", form, EventArgs.Empty);
                Assert.NotSame(first, wifi.BackgroundImage);
                Assert.Throws<ArgumentException>(() => first.Width);
            });
        }

        [Fact]
        public void KeysTriggerTheirButtons()
        {
            WithScanForm(form =>
            {
                PressKey(form, Keys.M);
                WaitForMode(form, "button_M", Listener.EnumMode.MODE_M);
                PressKey(form, Keys.B);
                WaitForMode(form, "button_B", Listener.EnumMode.MODE_B);

                PressKey(form, Keys.Space);
                WaitFor(() => Get<bool>(form, "bIsFreeze") && MainActivity2.bPause_on);
                // While frozen only Space works: M leaves the mode alone.
                PressKey(form, Keys.M);
                Pump(500);
                Assert.Equal(Listener.EnumMode.MODE_B, LibMode());
                PressKey(form, Keys.Space);
                WaitFor(() => !Get<bool>(form, "bIsFreeze") && !MainActivity2.bPause_on);
            });
        }

        [Fact]
        public void SaveImageWritesTheImageAndItsRecordForTheCurrentExam()
        {
            WithScanForm(form =>
            {
                WaitFor(() => MainActivity2.bOnNewRawImageReadyNotification || Get<PictureBox>(form, "pictureBox_screenShot").Visible);
                var exam = DeviceConnActivity.curPM;
                int before = exam.get_imagePath().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;

                Invoke(form, "pictureBox_screenShot_Click", form, EventArgs.Empty);

                string[] images = exam.get_imagePath().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(before + 1, images.Length);
                string name = images.Last();
                Assert.EndsWith(".bmp", name);
                Assert.StartsWith(exam.get_MRN() + "_", name);

                // The image file is in the exam's folder under the export folder.
                string file = Directory.GetFiles(DeviceConnActivity.DBDestDir, "*", SearchOption.AllDirectories)
                                       .FirstOrDefault(f => f.Replace('\\', '/').EndsWith("/" + name));
                Assert.NotNull(file);
                Assert.True(new FileInfo(file).Length > 0);

                // The exam record kept by the library holds the new image.
                var stored = new Model.PatientInfo().getPatientInfo(exam.get_patientId());
                Assert.EndsWith(name, stored.get_imagePath());
            });
        }

        /// <summary>
        /// The probe library is in the mode and the form shows it: the mode's button is the
        /// active (green) one.
        /// </summary>
        private static void WaitForMode(MainActivity2 form, string button, Listener.EnumMode mode)
        {
            WaitFor(() => LibMode() == mode && Get<Button>(form, button).ForeColor.ToArgb() == System.Drawing.Color.FromArgb(0, 255, 0).ToArgb());
        }

        private static Listener.EnumMode LibMode()
        {
            return Lib<Listener.EnumMode>("libGetMode");
        }

        private static T Lib<T>(string method, params object[] args)
        {
            return (T)typeof(MainActivity2).Assembly.GetType("Ultrasound.LibManager").GetMethod(method).Invoke(null, args);
        }

        private static void Lib(string method, params object[] args)
        {
            Lib<object>(method, args);
        }

        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static void PressKey(Form form, Keys key)
        {
            Invoke(form, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Connects the home form to the stand-in's first probe, runs the test on the scan form it
        /// opens, then ends the exam back to the home form.
        /// </summary>
        private static void WithScanForm(Action<MainActivity2> test)
        {
            RunOnUiThread(() =>
            {
                DeviceConnActivity home = new DeviceConnActivity();
                home.Show();
                MainActivity2.bDevice_connected = false;
                Control probe = WaitFor(() => home.Controls.Find("flowLayoutPanel_probe_list", true)[0].Controls.Cast<Control>().FirstOrDefault());
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(probe, new object[] { EventArgs.Empty });
                WaitFor(() => MainActivity2.bDevice_connected && DeviceConnActivity.mMainActivity2 != null
                              && DeviceConnActivity.mMainActivity2.Visible && MainActivity2.bOnNewRawImageReadyNotification);
                MainActivity2 form = DeviceConnActivity.mMainActivity2;
                Pump(1000);
                try
                {
                    test(form);
                }
                finally
                {
                    form.Button_CreateExam_Click(null, EventArgs.Empty);
                    WaitFor(() => home.Visible && form.IsDisposed);
                    home.Hide();
                }
            });
        }

        private static Exception uiException;

        private static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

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
        /// Runs the test in the program's folder (appConfig.xml and .\Resource are read from
        /// there) on a UI thread of its own. Probe starts the library once the host name resolves to a
        /// non-loopback IPv4; where it resolves to 127.0.0.1 only, Probe is given the machine's own
        /// address.
        /// </summary>
        private static void RunOnUiThread(Action test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    IPAddress own = NetworkInterface.GetAllNetworkInterfaces()
                        .SelectMany(i => i.GetIPProperties().UnicastAddresses).Select(a => a.Address)
                        .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                    if (own != null)
                    {
                        typeof(Probe).GetField("hostName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, own.ToString());
                    }
                    // Probe keeps its start-up timer in a static field; one made on an earlier
                    // test's (ended) UI thread would never tick on this one.
                    typeof(Probe).GetField("timer_initialize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    // Under Mono a form's timers made before this thread's message queue exists
                    // never tick: pumping once first makes the queue.
                    Application.DoEvents();
                    uiException = null;
                    Application.ThreadException += (s, e) => uiException = e.Exception;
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
    }
}
