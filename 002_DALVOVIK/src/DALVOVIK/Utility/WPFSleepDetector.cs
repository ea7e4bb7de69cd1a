/*
 * Detects user inactivity from global mouse and keyboard hooks and raises sleep and resume
 * callbacks. Every hooked input event, or a SendNotification call, stamps _actionTime. A
 * one-second DispatcherTimer compares the elapsed time with _idleTime; once the limit is passed,
 * it stops itself and calls OnSleep. The next input marks the detector active again and calls
 * OnResume, but the timer stays stopped until Start is called again. Hooks are installed in the
 * constructor and removed by Close.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace DALVOVIK.Utility
{
    public class WPFSleepDetector : BaseSleepDetector
    {       
        /// <summary>
        /// This is true between Start, or any input, and the moment the idle limit fires; the tick
        /// raises OnSleep only while it is true.
        /// </summary>
        private bool _isActive;
        private DispatcherTimer _dispatcherTimer;
        private ClientIdleHandler _clientIdleHandler;

        public WPFSleepDetector(int time, Callback callback)
        {
            // The constructor's time is scaled by 1000 before it is compared with differences of
            // Time.ToMilliseconds readings, so 300 becomes 300000.
            _idleTime = time * 1000;
            _callback = callback;
            // With time 0 or no callback, no hook or timer is created, and Start and Close then do
            // nothing.
            if (time != 0 && callback != null)
            {
                _initSleepDetector();
            }
        }

        public void Close()
        {
            _stopSleepDetector();
            // The hook handler is closed and released here, which removes its global hooks.
            _closeSleepDetector();
        }

        public void Start()
        {
            _startSleepDetector();
        }

        public void SendNotification()
        {
            _onMouseAndKeyboardHook();
        }
        private void _initSleepDetector()
        {
            // Hooks start delivering events here, before Start. Such an event only records
            // activity, and the first one never calls OnResume because _actionTime is still 0.
            _clientIdleHandler = new ClientIdleHandler(_onMouseAndKeyboardHook);
            _clientIdleHandler.Start();

            _dispatcherTimer = new DispatcherTimer();

            _dispatcherTimer.Tick += _timerTick;
            // The timer ticks once a second, so OnSleep fires up to about one second after the
            // limit passes.
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 1);
        }
        private void _closeSleepDetector()
        {
            // The callback is cleared first, so any hook event or tick still queued finds no
            // callback and does nothing.
            _callback = null;
            if (_clientIdleHandler != null)
            {
                _clientIdleHandler.Dispose();
                _clientIdleHandler = null;
            }
            if (_dispatcherTimer != null)
            {
                _dispatcherTimer.Stop();
                _dispatcherTimer = null;
            }
        }

        private void _startSleepDetector()
        {
            if (_dispatcherTimer != null)
            {
                _isActive = true;
                // Restarting the clock here makes idle time count from Start, not from the last
                // input before it.
                _actionTime = Time.ToMilliseconds();
                _dispatcherTimer.Start();
            }
        }
        private void _stopSleepDetector()
        {
            if (_dispatcherTimer != null)
            {
                _isActive = false;
                _dispatcherTimer.Stop();
            }
        }
        private void _timerTick(object sender, EventArgs e)
        {
            // Elapsed time must be strictly greater than _idleTime. For example, with 300000, a
            // gap of 300500 fires on that tick and a gap of exactly 300000 does not.
            if (_callback != null && ((Time.ToMilliseconds() - _actionTime) > _idleTime) && _isActive)
            {
                // Stopping before the callback clears _isActive, so OnSleep is raised once per
                // idle period.
                _stopSleepDetector();
                _callback.OnSleep();
            }
        }
        private void _onMouseAndKeyboardHook()
        {
            if (_callback != null)
            {
                // prev tells a real resume apart from the very first event, when _actionTime has
                // never been set.
                var prev = _actionTime;
                _actionTime = Time.ToMilliseconds();
                if (_isActive == false)
                {
                    _isActive = true;
                    if (prev != 0)
                        _callback.OnResume();
                }
            }
        }

        /// <summary>
        /// Owns the two global hooks and forwards every hooked event to one parameterless callback.
        /// </summary>
        private class ClientIdleHandler : IDisposable
        {
            public enum HookType
            {
                GlobalKeyboard = 13,
                GlobalMouse = 14
            }


            private int _hHookKbd;
            private int _hHookMouse;

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern bool UnhookWindowsHookEx(int idHook);
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);
            [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr GetModuleHandle(string lpModuleName);

            public delegate void Callback();
            private Callback _callback;

            public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);
            /// <summary>
            /// The delegates are kept in fields so they stay reachable while native code holds
            /// pointers to them; a delegate referenced only from native code could be garbage
            /// collected.
            /// </summary>
            private event HookProc _kbdHookProcedure;
            private event HookProc _mouseHookProcedure;

            public ClientIdleHandler(Callback callback)
            {
                _callback = callback;
            }

            public void Start()
            {
                // install Mouse hook
                using (Process curProcess = Process.GetCurrentProcess())
                using (ProcessModule curModule = curProcess.MainModule)
                {
                    // A non-zero handle means this hook is already installed, so a second Start
                    // adds nothing.
                    if (_hHookMouse == 0)
                    {
                        // Create an instance of HookProc.
                        _mouseHookProcedure = new HookProc(_mouseHookProc);
                        // Thread id 0 hooks all threads on the desktop, and the handle of the
                        // process's main module is passed as hInstance.
                        _hHookMouse = SetWindowsHookEx((int)HookType.GlobalMouse, _mouseHookProcedure,
                                GetModuleHandle(curModule.ModuleName), 0);
                        //If SetWindowsHookEx fails.
                        if (_hHookMouse == 0)
                        {
                            // Close clears any hook state before the exception leaves.
                            Close();
                            throw new ApplicationException("SetWindowsHookEx() failed for the mouse");
                        }
                    }

                    //install keyboard hook
                    if (_hHookKbd == 0)
                    {
                        // Create an instance of HookProc.
                        _kbdHookProcedure = new HookProc(_kbdHookProc);
                        _hHookKbd = SetWindowsHookEx((int)HookType.GlobalKeyboard, _kbdHookProcedure,
                                GetModuleHandle(curModule.ModuleName), 0);
                        //If SetWindowsHookEx fails.
                        if (_hHookKbd == 0)
                        {
                            // Here Close also removes the mouse hook installed above.
                            Close();
                            throw new ApplicationException("SetWindowsHookEx() failed for the keyboard");
                        }
                    }
                }
            }
            public void Close()
            {

                //uninstall mouse hook
                if (_hHookMouse != 0)
                {
                    if (!UnhookWindowsHookEx(_hHookMouse))
                    {
                        // A failed unhook throws before this handle is cleared.
                        throw new ApplicationException("UnhookWindowsHookEx() failed for the mouse");
                    }
                    _hHookMouse = 0;
                }

                //uninstall keyboard hook
                if (_hHookKbd != 0)
                {
                    if (!UnhookWindowsHookEx(_hHookKbd))
                    {
                        throw new ApplicationException("UnhookWindowsHookEx() failed for the keyboard");
                    }
                    _hHookKbd = 0;
                }
                // With the callback cleared, a late hook call only passes the event on.
                _callback = null;
            }
            public void Dispose()
            {
                // Close is skipped when no hook is installed, so disposing twice is harmless.
                if (_hHookMouse != 0 || _hHookKbd != 0)
                {
                    Close();
                }
            }
            private int _mouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
            {
                // The callback runs for every event, whatever nCode is.
                if (_callback != null)
                    _callback();
                // Passing the event on lets other hooks still receive the input; the next hook's
                // result is returned unchanged.
                return CallNextHookEx(_hHookMouse, nCode, wParam, lParam);
            }
            private int _kbdHookProc(int nCode, IntPtr wParam, IntPtr lParam)
            {
                if (_callback != null)
                    _callback();
                return CallNextHookEx(_hHookKbd, nCode, wParam, lParam);
            }
        }
    }
}
