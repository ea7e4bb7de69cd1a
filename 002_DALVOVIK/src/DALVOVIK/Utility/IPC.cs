/*
 * Passes text and a show-window request between instances of the program through Windows messages.
 * A sender finds the first process of a given name that has a main window, posts the custom
 * WM_SHOWWINODW message, and/or sends WM_COPYDATA carrying the text as UTF-8 tagged 0x0401. A WPF
 * window receives these through RegisterGetArgumentsCallback, which stores the window and action
 * in static fields and adds an HwndSource hook once the handle exists. A WinForms form receives
 * them by calling _wfProcessMessage from its own message procedure. On receipt, the window is
 * restored, shown and activated, or the decoded text is handed to the stored action.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using WinForm=System.Windows.Forms;
using System.Windows;
using System.Windows.Interop;

namespace DALVOVIK.Utility
{
    public static class IPC
    {
        public static readonly int WM_COPYDATA=0x004A;   // 74
        /// <summary>
        /// A fixed message number compared by sender and receiver alike; it is not obtained through
        /// RegisterWindowMessage.
        /// </summary>
        public static readonly int WM_SHOWWINODW=50061;

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll",SetLastError=true)]
        static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam);

        [DllImport("user32.dll")]
        static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// Mirrors the native COPYDATASTRUCT layout (a tag, a byte count and a pointer to the
        /// bytes), so the field order and sequential layout must stay as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;

            public IntPtr lpData;
        }

        public static void SendMessage(string data)
        {
            _sendMessage(data);
        }

        public static void SendMessage(string processName,string data)
        {
            _sendMessage(processName,data);
        }

        public static void SendShowWindowMessage(string processName)
        {
            _sendShowWindowMessage(processName);
        }

        // Kept as object: a field of WPF's type would make the class unloadable where WPF is absent
        // (Mono), also for the WinForms and single-instance paths.
        private static object _window=null;
        private static Action<string> _action=null;

        /// <summary>
        /// Only one window and action are kept, and a later call replaces them. Must run before the
        /// window's handle exists, since the hook is added only in SourceInitialized.
        /// </summary>
        public static void RegisterGetArgumentsCallback(Window window,Action<string> action)
        {
            _window=window;
            _action=action;

            window.SourceInitialized+=window_SourceInitialized;
        }

        /// <summary>
        /// Returns without removing anything if the window has no handle yet. The method group
        /// resolves to the same static hook that AddHook received, so RemoveHook finds it.
        /// </summary>
        public static void UnregisterGetArgumentsCallback()
        {
            if(_window != null)
            {
                var handler=new WindowInteropHelper((Window)_window).Handle;
                if (handler == IntPtr.Zero)
                    return;

                var source=HwndSource.FromHwnd(handler);
                source.RemoveHook(_wpfProcessMessage);
            }
        }

        public static void ShowWindow(Window window)
        {
            _showWindow(window);
        }

        /// <summary>
        /// Meant to be called from a Form's WndProc. Returns true when the message was a show
        /// request or incoming data and was handled, with the reply value set to zero; false leaves
        /// the message to normal processing.
        /// </summary>
        public static bool _wfProcessMessage(WinForm.Form form,Action<string> argsAction,ref WinForm.Message m)
        {
            if(m.Msg == WM_SHOWWINODW)
            {
                m.Result=IntPtr.Zero;   //LRESULT is void
                return _showWindow(form);
            }
            else if(m.Msg == WM_COPYDATA)
            {
                m.Result=IntPtr.Zero;   //LRESULT is void
                return _receiveData(argsAction,_getArguments(m.LParam));
            }

            return false;
        }

        private static void window_SourceInitialized(object sender,EventArgs e)
        {
            var source=HwndSource.FromHwnd(new WindowInteropHelper((Window)_window).Handle);
            source.AddHook(_wpfProcessMessage);
        }

        /// <summary>
        /// Acts on the message but never sets handled and always returns zero, so WPF still passes
        /// every message on.
        /// </summary>
        private static IntPtr _wpfProcessMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            _wpfProcessMessage((Window)_window,_action,msg,lParam);
            return IntPtr.Zero;
        }

        public static bool _wpfProcessMessage(Window window,Action<string> argsAction,int msg,IntPtr lParam)
        {
            if(msg == WM_SHOWWINODW)
            {
                return _showWindow(window);
            }
            else if(msg == WM_COPYDATA)
            {
                return _receiveData(argsAction,_getArguments(lParam));
            }

            return false;
        }

        private static bool _showWindow(WinForm.Form form)
        {
            var handle=form.Handle;

            //縮小中
            if(IsIconic(handle))
            {
                //SW_RESTORE=9
                ShowWindowAsync(handle,9);
            }

            //隱藏中
            if(!form.Visible)
            {
                form.Show();
            }

            // Switching TopMost on and back brings the window to the top of the z-order without
            // leaving it topmost; Activate then gives it focus.
            var top=form.TopMost;
            form.TopMost=true;
            form.TopMost=top;
            form.Activate();

            return true;
        }

        private static bool _showWindow(Window window)
        {
            var handle=new WindowInteropHelper(window).Handle;

            //縮小中
            if(IsIconic(handle))
            {
                //SW_RESTORE=9
                ShowWindowAsync(handle,9);
            }

            //視窗隱藏中
            if(!window.IsVisible)
            {
                window.Show();
            }

            var top=window.Topmost;
            window.Topmost=true;
            window.Topmost=top;
            window.Activate();

            return true;
        }

        private static void _sendShowWindowMessage(string processName)
        {
            PostMessage(_getProcessHandle(processName),WM_SHOWWINODW,IntPtr.Zero,IntPtr.Zero);
        }

        /// <summary>
        /// Targets the main window of a process with the current program's name. The show request
        /// is always posted first, and the data step is skipped for empty text.
        /// </summary>
        private static void _sendMessage(string data)
        {
            var handle=_getProcessHandle();
            
            //訊息
            PostMessage(handle,WM_SHOWWINODW,IntPtr.Zero,IntPtr.Zero);

            //資料
            if(data == "")
            {
                return;
            }

            _sendData(handle,data);
        }
    
        private static void _sendMessage(string processName,string data)                    
        {
            //資料
            if(processName == "" || data == "" )
            {
                return;
            }

            _sendData(_getProcessHandle(processName),data);
        }

        /// <summary>尋找與目前處理程序同名的處理程序主視窗</summary>
        private static IntPtr _getProcessHandle()
        {
            return _getProcessHandle(Process.GetCurrentProcess().ProcessName);
        }

        /// <summary>
        /// Returns the main window of the first matching process that has one, or IntPtr.Zero when
        /// no process matches or none has a main window.
        /// </summary>
        private static IntPtr _getProcessHandle(string processName)
        {
            var processes=Process.GetProcessesByName(processName);
            if(processes == null || processes.Length == 0)
            {
                return IntPtr.Zero;
            }

            var process=processes.FirstOrDefault(x=>x.MainWindowHandle != IntPtr.Zero);
            if(process == null)
                return IntPtr.Zero;
            return process.MainWindowHandle;
        }

        /// <summary>
        /// Example: "ab" becomes two UTF-8 bytes, so cbData is 2. SendMessage blocks until the
        /// receiver has handled WM_COPYDATA, and the system copies the bytes across processes
        /// during that call. That is why the buffers can be freed in finally right after it
        /// returns; the return value is the receiver's reply.
        /// </summary>
        private static int _sendData(IntPtr hWnd,string data)
        {
            var bytes=Encoding.UTF8.GetBytes(data);

            var copyData=new CopyDataStruct();
            copyData.dwData = (IntPtr) 0x0401;//還可使用其他辨識碼
            copyData.cbData = bytes.Length;

            //記憶體拷貝
            copyData.lpData = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes,0,copyData.lpData,bytes.Length);

            //分配記憶體,參數為分配記憶體大小  
            var p=Marshal.AllocHGlobal(Marshal.SizeOf(copyData));
            //將copyData結構寫入記憶體p
            Marshal.StructureToPtr(copyData,p,true);

            try
            {
                //訊息傳遞
                return SendMessage(hWnd,WM_COPYDATA,(IntPtr) 0x0401,ref copyData);
            }
            finally
            {
                //釋放前面的記憶體
                Marshal.FreeHGlobal(copyData.lpData);
                Marshal.DestroyStructure(p,typeof(CopyDataStruct));
                Marshal.FreeHGlobal(p);
            }
        }   
        
        private static bool _receiveData(Action<string> argsAction,string data)
        {
            if(argsAction != null)
            {
                argsAction(data);
            }

            return true;
        }
    
        /// <summary>收到資料(讀取資料)</summary>
        private static string _getArguments(IntPtr lParam)
        {
            //1.將lParam(記憶體指標)轉為CopyDataStruct資料結構
            var copyData=(CopyDataStruct) Marshal.PtrToStructure(lParam,typeof(CopyDataStruct));

            //2.將copyData.dwData轉為int，識別是否為傳送端的辨識碼
            if(copyData.dwData.ToInt64() == 0x0401)
            {
                // Copies cbData bytes out of the buffer the system supplies for this message. Any
                // other tag yields null, and _receiveData still hands that null to the action.
                var bytes=new byte[copyData.cbData];
                Memory.Copy(copyData.lpData,bytes);
                return Encoding.UTF8.GetString(bytes);
            }

            return null;
        }

        /// <summary>
        /// Example: "'a' 'b'" splits on spaces into "'a'" and "'b'", and dropping the first and
        /// last character of each gives "a" and "b"; _joinArguments builds the quoted form from an
        /// array.
        /// </summary>
        private static string[] _splitArguments(string data)
        {
            return data.Split(" ".ToCharArray(),StringSplitOptions.RemoveEmptyEntries).Select(x=>x.Substring(1,x.Length-2)).ToArray();
        }

        private static string _joinArguments(string[] args)
        {
            return string.Join(" ",args.Select(x=>string.Format("'{0}'",x)));
        }
    }
}
