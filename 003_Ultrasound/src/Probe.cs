/*
 * Keeps three native callback delegates and their function pointers in static fields, and starts
 * the native library once the machine has a usable IPv4 address. StartInitialize arms a one-second
 * Windows Forms timer, and each tick resolves the host's addresses. The first tick that finds a
 * non-loopback IPv4 address calls libInitialize with the three pointers and stops the timer. If no
 * address appears within the retry budget, a message box is shown instead.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using DALVOVIK.Utility;
using Ultrasound.Model;
using Newtonsoft.Json.Linq;

namespace Ultrasound
{
    public class Probe
    {
        public static String SSID;
        /// <summary>
        /// Static fields keep the delegates referenced, so the garbage collector cannot reclaim
        /// them while native code still holds the pointers from GetFunctionPointerForDelegate.
        /// </summary>
        public static Form1SystemListenerCallBack Form1SystemListenerCB = DeviceConnActivity.SystemListenerCallBackFunction;
        public static IntPtr lpForm1SystemListenerCB = Marshal.GetFunctionPointerForDelegate(Form1SystemListenerCB);

        public static Form1InfoListenerCallBack Form1InfoListenerCB = MainActivity2.InfoListenerCallBackFunction;
        public static IntPtr lpForm1InfoListenerCB = Marshal.GetFunctionPointerForDelegate(Form1InfoListenerCB);

        public static Form1ScanListenerCallBack Form1ScanListenerCB = MainActivity2.ScanListenerCallBackFunction;
        public static IntPtr lpForm1ScanListenerCB = Marshal.GetFunctionPointerForDelegate(Form1ScanListenerCB);

        public static PresentOrPastValueHelper presentOrPastValueHelper = new PresentOrPastValueHelper();
        private static System.Windows.Forms.Timer timer_initialize;
        private const int TIMER_GET_IP_COUNT = 6;
        private static int timer_initialize_get_IP_loop;
        private static string hostName = "";
        public static string InfoListenerAlert = "";

        /// <summary>
        /// Starts the library once the machine has an address on the probe's network; each call
        /// allows TIMER_GET_IP_COUNT more ticks of waiting.
        /// </summary>
        public static void StartInitialize()
        {
            timer_initialize_get_IP_loop = TIMER_GET_IP_COUNT;
            // The timer is built and wired to its Tick handler only once, so later calls restart
            // it without adding a second handler.
            if (timer_initialize == null)
            {
                timer_initialize = new System.Windows.Forms.Timer();
                timer_initialize.Interval = 1000;
                timer_initialize.Tick += timer_initialize_Tick;
            }
            timer_initialize.Start();
        }

        private static void timer_initialize_Tick(object sender, EventArgs e)
        {
            // The host name is looked up on the first tick and cached for all later ticks.
            if (hostName.Equals(""))
            {
                hostName = Dns.GetHostName();
            }
            Console.WriteLine("!!! Host Name:" + hostName);
            var host = Dns.GetHostAddresses(hostName);
            IPAddress ipv4Address = host.FirstOrDefault(address =>
                address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address));

            if (ipv4Address != null)
            {
                Console.WriteLine("IP Address: " + ipv4Address.ToString());
            }
            else
            {
                // With a budget of 6, failing ticks count it down to 0 over six seconds. The
                // seventh failing tick stops the timer and shows the message, about seven seconds
                // after StartInitialize.
                if (timer_initialize_get_IP_loop == 0)
                {
                    timer_initialize.Stop();

                    System.Windows.Forms.MessageBox.Show("Cannot get IP Address !! Please re-click the probe in probe list and try it again !!", "Custom Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    return;
                }
                timer_initialize_get_IP_loop--;

                Console.WriteLine("Unable to determine IP address with timer_initialize_get_IP_loop = {0}", timer_initialize_get_IP_loop);

                return;
            }

            // This is reached only after an address is found. The two ".\\" arguments are paths
            // relative to the working directory.
            LibManager.libInitialize(".\\", ".\\", lpForm1SystemListenerCB, lpForm1InfoListenerCB, lpForm1ScanListenerCB);

            timer_initialize.Stop();

        }

        public delegate void Form1SystemListenerCallBack(IntPtr PtrParamSystemListener, uint unEvent_ID);
        public delegate void Form1InfoListenerCallBack(IntPtr ParamInfoListener, uint unEvent_ID);
        public delegate void Form1ScanListenerCallBack(IntPtr ParamScanListener, uint unEvent_ID);
    }
}
