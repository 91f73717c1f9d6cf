/*
 * Wraps a native crash-reporting library through P/Invoke. Init starts the library and forwards
 * exceptions left unhandled on the UI dispatcher, and UnInit shuts it down at exit. Native call
 * failures are caught, so a missing library does not stop the application.
 */
using ZenterixFX.Log;
using System;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace CymeTix
{
    class DumpClientProxy
    {
        private const string DumpClientName = "DumpClient.dll";

        [DllImport(DumpClientName)]
        private static extern int DumpClient_Init(string path = null, string version = null);

        [DllImport(DumpClientName)]
        private static extern int DumpClient_UnInit();

        [DllImport(DumpClientName)]
        private static extern void DumpClient_CSharpException(string stackTrace, string source, string message);

        public static void Init()
        {
            try
            {
                DumpClient_Init("", "");
                // Subscribed only after the native init returns; if the library fails to load, the
                // exception skips this line and no forwarding is set up.
                System.Windows.Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(OnDispatcherUnhandledException);
            }
            catch (Exception e)
            {
                Logging.Impl.Error("Exception: " + e.ToString());
            }
        }

        public static void UnInit()
        {
            try
            {
                DumpClient_UnInit();
            }
            catch
            { }
        }

        private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // Nulls become empty strings before crossing into native code. Handled is left
                // unset, so WPF's default handling continues afterwards.
                DumpClient_CSharpException(e.Exception.StackTrace ?? "", e.Exception.Source ?? "", e.Exception.Message ?? "");
            }
            catch
            { }
        }
    }
}
