// Stand-in for the link between the client and the streaming engine. The engine is a host that is
// not here: ObsManager stands in for it.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ZenterixFX.Dispatcher;
using ZenterixFX.Log;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.MsgProtocal;

namespace Syvolio.MsgMgr
{
    public class MsgServer
    {
        public static MsgServer Instance { get; } = new MsgServer();

        /// <summary>
        /// The test environment, set by the environment variable SYVOLIO_DEV_ENV=1.
        /// </summary>
        public bool m_bDevEnv = Environment.GetEnvironmentVariable("SYVOLIO_DEV_ENV") == "1";

        private bool m_bLinked = false;

        public void DoStart()
        {
            m_bLinked = true;
            ThDispatcher.Current.Subscribe<toDetachObsWnd>(msg =>
            {
                if (m_bLinked)
                {
                    ObsManager.Instance.DetachWnd();
                }
            });
            Logging.Impl.Info("Engine link up.");

            // Once connected, the engine reports the UI language. Idle priority runs this after
            // the main window and its title bar have loaded.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                MyLiveInfo.Instance.SetExeLanguage(DataCenter.Instance.sUILcid);
            }));
        }

        public Task End()
        {
            m_bLinked = false;
            Logging.Impl.Info("Engine link down.");
            return Task.CompletedTask;
        }
    }

    public static class Tools
    {
        /// <summary>
        /// There are no language tables, so the given text is the text in every language.
        /// </summary>
        public static string getLanguange(string sKey, string sText)
        {
            return sText;
        }
    }
}
