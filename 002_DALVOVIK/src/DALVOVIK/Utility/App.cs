using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using System.Threading;
using System.Threading.Tasks;

using System.Windows;
using System.Windows.Threading;


using WinForm=System.Windows.Forms;

namespace DALVOVIK.Utility
{
    public class App
    {
        private static string _appName="";
        private static string _appVersion="";
        private static string _appCopyright="";
        /// <summary>
        /// Short hashes appended to the StartLog banner; SetGitHashes stores null as an empty
        /// string, so the Length checks there can never see null.
        /// </summary>
        private static string _hashUI="";
        private static string _hashKernel="";

        /// <summary>
        /// Receives the event category and the text built by _getExceptionMessage, and runs on
        /// whichever thread raised the underlying event.
        /// </summary>
        public delegate void ExceptionCallback(ExceptionType type,string message);

        public enum ExceptionType
        {
            None,
            ThreadExceptionError,
            ThreadExceptionFatalError,
            UnhandledException,
            UnobservedTaskException,
            DispatcherUnhandledException,
        }

        /// <summary>
        /// Shared by both enable paths: the last EnableException or EnableWPFException call decides
        /// the callback, and null leaves the handlers with nothing to call.
        /// </summary>
        private static ExceptionCallback _onException=null;
        
        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        [DllImport("Kernel32.dll",EntryPoint = "SetDllDirectory",CallingConvention = CallingConvention.StdCall)]
        private static extern bool _setDllDirectory(string lpPathName);

        [DllImport("kernel32.dll",EntryPoint = "AddDllDirectory",SetLastError=true, CharSet = CharSet.Unicode)]
        private static extern int _addDllDiectory(string NewDirectory);

        /// <summary>
        /// Ends the process at once with the current Environment.ExitCode, without returning to any
        /// message loop.
        /// </summary>
        public static void Exit()
        {
            Environment.Exit(Environment.ExitCode);
        }

        /// <summary>
        /// Any exception from Process.Start, for example for a missing file, is swallowed, so the
        /// caller gets no sign that the launch failed.
        /// </summary>
        public static void LaunchProgram(string filename,string arguments)
        {
            var info=new ProcessStartInfo();
            info.FileName=filename;
            info.Arguments=arguments;
            
            try                        
            {
                Process.Start(info);
            }
            catch
            {}
        }

        public static void SingleInstanceStart(string name,Action action,string[] args)
        {
            XMutex.Run(name,action,args);
        }

        public static void SingleInstanceStop()
        {
            XMutex.Release();
        }

        public static bool SingleInstanceCheck(string name)
        {
            return XMutex.Check(name,Environment.GetCommandLineArgs());
        }

        /// <summary>
        /// Counts every process with a matching name, the current one included; the name is given
        /// without the .exe extension, as Process.GetProcessesByName expects.
        /// </summary>
        public static int CheckProcess(string name)
        {
            return Process.GetProcessesByName(name).Length;
        }

        /// <summary>
        /// Kills every match, this process too if its name matches; an exception from Kill
        /// propagates and stops the loop.
        /// </summary>
        public static void KillProcess(string name)
        {
            foreach (var process in Process.GetProcessesByName(name))
            {
                process.Kill();
            }
        }

        /// <summary>
        /// The current process is spared by comparing IDs; one failing Kill ends the whole loop
        /// through the shared catch, so later matches keep running.
        /// </summary>
        public static void KillOldProcess(string name)
        {
            try
            {
                var currentProcessId=Process.GetCurrentProcess().Id;

                foreach(var process in Process.GetProcessesByName(name))
                {
                    if(process.Id != currentProcessId)
                    {
                        process.Kill();
                    }
                }
            }
            catch   
            {}
        }

        /// <summary>
        /// Must be called before the window's handle is created, because IPC installs its message
        /// hook only when SourceInitialized fires.
        /// </summary>
        public static void RegisterGetArgumentsCallback(Window window,Action<string> action)
        {
            IPC.RegisterGetArgumentsCallback(window,action);
        }

        public static void UnregisterGetArgumentsCallback()
        {
            IPC.UnregisterGetArgumentsCallback();
        }

        /// <summary>
        /// SetProcessDPIAware exists from Windows Vista (major version 6) on, so older systems skip
        /// the call.
        /// </summary>
        public static void SetDPIAware()
        {
            if(Environment.OSVersion.Version.Major >= 6)
            {
                SetProcessDPIAware();
            }
        }

        /// <summary>
        /// Rejects an empty or missing folder before replacing the process DLL search directory;
        /// null is rejected as well, since Directory.Exists(null) returns false. Otherwise it
        /// returns the native BOOL.
        /// </summary>
        public static bool LoadDllDirectory(string path)
        {
            if(path=="" || !Directory.Exists(path))
                return false;
            return _setDllDirectory(path);
        }

        /// <summary>
        /// Uses the same checks as LoadDllDirectory but adds to the search list instead of
        /// replacing it. A result of 0 means the path was rejected here or the native call failed;
        /// any other value is the native cookie.
        /// </summary>
        public static int AddDllDirectory(string path)
        {
            if(path=="" || !Directory.Exists(path))
                return 0;
            return _addDllDiectory(path);
        }

        /// <summary>設定 git 短 hash，供 Log 開頭行使用</summary>
        public static void SetGitHashes(string hashUI, string hashKernel)
        {
            _hashUI     = hashUI     ?? "";
            _hashKernel = hashKernel ?? "";
        }

        public static string GetName()
        {
            return _appName;
        }

        public static void SetName(string value)
        {
            _appName=value;
        }

        public static string GetVersion()
        {
            return _appVersion;
        }

        public static void SetVersion(string version)
        {
            _appVersion=version;
        }

        public static string GetCopyRight()
        {
            return _appCopyright;
        }

        /// <summary>
        /// Example: name "Foo" and version "1.2" give "== Foo V.1.2 ==", while GetTitle gives "Foo
        /// V.1.2".
        /// </summary>
        public static string GetInfo()
        {
            return string.Format("== {0} V.{1} ==",_appName,_appVersion);
        }

        public static string GetTitle()
        {
            return string.Format("{0} V.{1}",_appName,_appVersion);
        }

        /// <summary>
        /// Always appends the literal "V.1", whatever version is stored.
        /// </summary>
        public static string GetShortTitle()
        {
            return string.Format("{0} V.1",_appName);
        }

        public static string GetInfo(Assembly assembly)
        {
            var location=assembly.Location;
            var version=FileVersionInfo.GetVersionInfo(location);

            var name=version.ProductName;
            var ver=version.ProductVersion;
            var copyright=version.LegalCopyright;

            _appName=name;
            _appVersion=ver;
            _appCopyright=copyright;

            return string.Format("{0} V.{1}",name,ver);
        }

        public static string GetAssemblyTitle(Assembly assembly)
        {
            var location=assembly.Location;
            var version=FileVersionInfo.GetVersionInfo(location);

            var name=version.ProductName;
            var ver=version.ProductVersion;

            return string.Format("{0} V.{1}",name,ver);
        }

        public static string GetOSName()
        {
            //Windows_NT Desktop
            //Windows 7,XP
            return Environment.GetEnvironmentVariable("OS");
        }

        public static string GetUserDomainName()
        {
            return Environment.UserDomainName;
        }

        public static string GetUserName()
        {
            //Administrator
            return Environment.UserName;
        }

        /// <summary>
        /// Needs a GuidAttribute on the entry assembly, otherwise attrs[0] throws. Format "B" puts
        /// braces around the hyphenated digits, and the result is then upper-cased.
        /// </summary>
        public static string GetGuid()
        {
            var attrs=Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute),true);
            var guid=new Guid((attrs[0] as GuidAttribute).Value);
            return guid.ToString("B").ToUpper();
        }

        /// <summary>
        /// 取得檔案版本資訊
        /// File Version Info
        /// </summary>
        /// <param name="path">檔案絕對位置</param>
        /// <returns>成功=內容,失敗=""</returns>
        public static string GetFileVersion(String path)
        {
            // 驗證要取得版本資訊的檔案是否存在
            // Verify file existence
            if ((path == "") || !File.Exists(path))
            {
                // An empty or missing file yields "" rather than null.
                return "";
            }

            var info = FileVersionInfo.GetVersionInfo(path);
            if (info == null)
                return "";

            return info.FileVersion;
        }

        public static void StartLog(string folder)
        {
            //C:\ProgramData\<folder>\logs
            var commonDataFolder = Files.GetCommonDataFolder(folder);

            Log.SetFolder(commonDataFolder);

            // Configures the native core to write logs under the common data folder's "logs"
            // subfolder. Files are kept 90 days and written only to the file sink from Debug
            // upward. setup first shuts down any earlier instance.
            Pelravio.LogCore.Log.setup(new Pelravio.LogCore.LogConfig
            {
                logDir        = Path.Combine(commonDataFolder, "logs"),
                maxDays       = 90,
                minLevel      = Pelravio.LogCore.LogLevel.Debug,
                sinks         = Pelravio.LogCore.LogSink.File,
                compressRotated = false,
            });
            // Must run after setup so the handle is nonzero. KernelLog.nativeHandle falls back to
            // Log's handle when KernelLog has no instance of its own, in which case both sides
            // share one instance.
            Pelravio.LogCore.LogCoreNative.KernelLogSetHandle(Pelravio.LogCore.KernelLog.nativeHandle);

            Log.i("===================================================================");
            
            // 附上 git 短 hash（空字串 = 不附加）
            string hashUiPart     = _hashUI.Length     > 0 ? $" [{_hashUI}]"     : "";
            string hashKernelPart = _hashKernel.Length > 0 ? $" [{_hashKernel}]" : "";
            // Example: name "Foo", version "1.2", UI hash "a1b2c3" and an empty kernel hash give
            // "== Foo 1.2 [a1b2c3] ==" and "== Kernel 1.2 ==". The kernel line reuses the
            // application version.
            Log.i($"== {_appName} {_appVersion}{hashUiPart} ==");
            Log.i($"== Kernel {_appVersion}{hashKernelPart} ==");
        }

        protected static string _getExceptionMessage(Exception ex)
        {
            // Example: Message "boom" becomes a blank line, "boom", a blank line, then "Stack
            // Trace" and the trace, all with CRLF breaks. StackTrace is null for an exception that
            // was never thrown, which leaves that part empty.
            return $"\r\n\r\n{ex.Message}\r\n\r\nStack Trace\r\n{ex.StackTrace}\r\n";
        }

        public static void EnableException()
        {
            _enableException(null);
        }

        public static void EnableException(ExceptionCallback callback)
        {
            _enableException(callback);
        }

        /// <summary>
        /// Each call adds another subscription with +=, so calling it twice makes every handler run
        /// twice per exception.
        /// </summary>
        private static void _enableException(ExceptionCallback callback)
        {
            _onException=callback;

            // CatchException sends UI-thread exceptions to ThreadException instead of the default
            // dialog; WinForms accepts this mode change only before the first window is created.
            WinForm.Application.SetUnhandledExceptionMode(WinForm.UnhandledExceptionMode.CatchException);
            WinForm.Application.ThreadException += new ThreadExceptionEventHandler(_application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(_currentDomain_UnhandledException);
            // Marking the exception observed after logging keeps the task runtime from escalating
            // it.
            TaskScheduler.UnobservedTaskException +=(s,e)=>
            {
                Log.i($"Task Exception: {e.Exception.ToString()}");
                e.SetObserved();
            };
        }

        private static void _application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            var result=WinForm.DialogResult.Cancel;
            try
            {
                string message=_getExceptionMessage(t.Exception);
                
                if(_onException != null)
                {
                    _onException(ExceptionType.ThreadExceptionError,message);
                }
            }
            catch
            {
                // Reached when the callback itself throws: a message box is attempted, and the
                // WinForms message loop is ended in finally even if the box cannot be shown.
                try
                {
                    WinForm.MessageBox.Show("Fatal Error","Fatal UI Error.",WinForm.MessageBoxButtons.AbortRetryIgnore, WinForm.MessageBoxIcon.Hand);
                }
                finally
                {
                    WinForm.Application.Exit();
                }
            }

            if(result == WinForm.DialogResult.Abort)
            {
                WinForm.Application.Exit();
            }
        }

        private static void _currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // If ExceptionObject is not an Exception, the cast throws; control then lands in the
            // outer catch, which ends the message loop.
            try
            {
                // Writing to the Windows event log needs rights to create the "ThreadException"
                // source. Without them the event log write is skipped and the callback still runs.
                var exception=_getExceptionMessage((Exception)e.ExceptionObject);

                try
                {
                    if(!EventLog.SourceExists("ThreadException"))
                    {
                        EventLog.CreateEventSource("ThreadException","Application");
                    }

                    var log=new EventLog();
                    log.Source="ThreadException";
                    log.WriteEntry(exception);
                }
                catch(Exception)
                {}

                if(_onException != null)
                {
                    _onException(ExceptionType.ThreadExceptionError,exception);
                }
            }
            catch(Exception)
            {
                try
                {}
                finally
                {
                    // Any failure in the callback ends the WinForms message loop.
                    WinForm.Application.Exit();
                }
            }
        }
    
        public static void EnableWPFException()
        {
            _enableWPFException(null);
        }

        public static void EnableWPFException(ExceptionCallback callback)
        {
            _enableWPFException(callback);
        }

        /// <summary>
        /// Application.Current must already exist, so this has to run after the WPF Application
        /// object is created. As on the WinForms path, each call stacks another set of handlers.
        /// WinForms ThreadException is hooked as well, for forms hosted in the process.
        /// </summary>
        private static void _enableWPFException(ExceptionCallback callback)
        {
            _onException=callback;

            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(_appDispatcherUnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(_appDomainUnhandledExceptionHandler);
            WinForm.Application.ThreadException += new ThreadExceptionEventHandler(_appThreadException);
            TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(_taskSchedulerUnobservedTaskException);
        }

        /// <summary>
        /// Logs at Error level and calls back, then sets Handled so the dispatcher keeps running
        /// instead of the exception ending the application.
        /// </summary>
        private static void _appDispatcherUnhandledException(object sender,DispatcherUnhandledExceptionEventArgs e)
        {
            var message=_getExceptionMessage(e.Exception);

            Pelravio.LogCore.Log.e(message);

            if(_onException != null)
            {
                _onException(ExceptionType.DispatcherUnhandledException,message);
            }

            e.Handled=true;
        }

        /// <summary>
        /// Log.f already flushes, but the ring-buffer dump comes after it, so the second flush
        /// pushes the dumped entries out while the process is going down.
        /// </summary>
        private static void _appDomainUnhandledExceptionHandler(object sender,UnhandledExceptionEventArgs e)
        {
            var message=_getExceptionMessage((Exception)e.ExceptionObject);

            Pelravio.LogCore.Log.f(message);
            Pelravio.LogCore.Log.dumpRingBuffer();
            Pelravio.LogCore.Log.flush();

            if(_onException != null)
            {
                _onException(ExceptionType.UnhandledException,message);
            }
        }

        private static void _appThreadException(object sender,ThreadExceptionEventArgs e)
        {
            var message=_getExceptionMessage(e.Exception);

            Pelravio.LogCore.Log.e(message);

            if(_onException != null)
            {
                _onException(ExceptionType.ThreadExceptionError,message);
            }
        }

        /// <summary>
        /// Logged only as a warning; SetObserved is not called in this handler.
        /// </summary>
        private static void _taskSchedulerUnobservedTaskException(object sender,UnobservedTaskExceptionEventArgs e)
        {
            var message=_getExceptionMessage(e.Exception);

            Pelravio.LogCore.Log.w(message);

            if(_onException != null)
            {
                _onException(ExceptionType.UnobservedTaskException,message);
            }
        }
    }   
}
