// Stand-in for the client's shared state: the UI language and whether a stream is live.
using System;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;

namespace Syvolio.MsgMgr.Info
{
    public class DataCenter
    {
        public static DataCenter Instance { get; } = new DataCenter();

        public string sUILcid = "en-US";
    }

    public class MyLiveInfo
    {
        public static MyLiveInfo Instance { get; } = new MyLiveInfo();

        public bool bIsLiving { get; set; }

        public event Action<string> selectNewLanguage;

        public void SetExeLanguage(string sLcid)
        {
            DataCenter.Instance.sUILcid = sLcid;
            ObsManager.Instance.Send("language " + sLcid);
            selectNewLanguage?.Invoke(sLcid);
        }
    }
}
