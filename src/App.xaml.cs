/*
 * Makes the WPF application run as a single instance. OnStartup reads the command-line switches
 * and, unless /restart is given, checks a named mutex to see whether another copy exists. If a
 * process with the same name is found, that process's window is restored and brought forward, and
 * this process kills itself. Otherwise init registers the exit handler, code-page encodings, the
 * native crash reporter and the message server, then lets the base class finish startup. ExitApp
 * is the one shutdown path, used by the Exit event and by the main window's close.
 */
using ZenterixFX.Log;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;

namespace CymeTix
{
    /// <summary>
    /// 应用程序对象，提供应用程序范围的行为。
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set in init and read through Ins, so Ins is null until startup reaches init.
        /// </summary>
        private static App _ins;
        private Mutex mutex = null;
        private const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Keyed by each argument exactly as typed, with its lowercased form as the value; lookups
        /// test the key, so "/restart" is matched case-sensitively.
        /// </summary>
        private Dictionary<string, string> vArgs = new Dictionary<string, string>();
        /// <summary>
        /// Kept so init can pass the original arguments to base.OnStartup, since init may be
        /// reached from ProcessHasLaunched rather than directly from OnStartup.
        /// </summary>
        private StartupEventArgs _startupEventArgs;

        #region
        [DllImport("User32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);


        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion

        public static App Ins
        {
            get { return _ins; }
        }

        private void init()
        {
            _ins = this;
            // Closing through the Application's Exit event still goes through ExitApp, which kills
            // the process.
            Exit += (s, e) => { ExitApp(); };
            // Csharp only ASCII Encode.Avoid <? encoding="UTF-8">
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            #region Dump
            DumpClientProxy.Init();
            #endregion

            MsgServer.Instance.DoStart();

            // Called last, so base startup runs after the crash reporter and message server are in
            // place.
            base.OnStartup(_startupEventArgs);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            _startupEventArgs = e;
            try
            {
                foreach (var arg in e.Args)
                {
                    vArgs[arg] = arg.ToLower();
                }
                // Short-circuit: with /restart, ProcessHasLaunched is not called, so the mutex is
                // neither opened nor created on that path.
                if (vArgs.ContainsKey("/restart") || !ProcessHasLaunched())
                {
                    if (vArgs.ContainsKey("/restart"))
                    {
                        // Waits one second before starting when the /restart switch is given.
                        Thread.Sleep(1000);
                    }
                    init();
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error("Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Scans for another process with this process's lowercased name and skips itself;
        /// per-process errors such as denied access are swallowed and the scan continues. On the
        /// first match it restores and focuses that process's main window, then kills the current
        /// process, so the true result is normally not seen by the caller.
        /// </summary>
        private bool RuningInstance()
        {
            Process current = Process.GetCurrentProcess();
            string currentName = Process.GetCurrentProcess().ProcessName.ToLower();

            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    string name = process.ProcessName.ToLower();
                    if (process.Id == current.Id)
                    {
                        continue;
                    }

                    if (currentName != name)
                    {
                        continue;
                    }

                    ShowWindowAsync(process.MainWindowHandle, SW_SHOWNORMAL);
                    SetForegroundWindow(process.MainWindowHandle);
                    Process.GetCurrentProcess().Kill();
                    return true;
                }
                catch
                { }
            }

            return false;
        }

        private bool ProcessHasLaunched()
        {
            bool rs = false;
            try
            {
                // True means the mutex already exists, created by an earlier launch; the opened
                // handle is then kept in mutex.
                rs = Mutex.TryOpenExisting("nimopcmutex", out mutex);
                if (rs)
                {
                    // No same-named process was found, so startup continues here. rs stays true,
                    // which keeps OnStartup from calling init a second time.
                    if (!RuningInstance())
                    {
                        init();
                    }
                }
                else
                {
                    bool createNew = false;
                    // Created with initial ownership, marking this process as the running instance
                    // for later launches.
                    mutex = new Mutex(true, "nimopcmutex", out createNew);
                }

            }
            catch
            { }

            return rs;
        }

        /// <summary>
        /// Releases the crash reporter and logs before killing the process; Environment.Exit is the
        /// fallback when a step throws and the kill is not reached.
        /// </summary>
        public void ExitApp()
        {
            try
            {
                DumpClientProxy.UnInit();
                Logging.Impl.Info("Exit app.");
                Process.GetCurrentProcess().Kill();
            }
            catch
            { }

            System.Environment.Exit(0);
        }
    }
}
