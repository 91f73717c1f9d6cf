// Stand-in for the room server and the streaming engine: they are hosts that are not here, so
// they keep state and log what they would send.
using System.Threading.Tasks;
using ZenterixFX.Log;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Syvolio.MsgMgr.MsgProtocal;

namespace Syvolio.MainFrame.Module.AnchorPanel.Tools
{
    public class RoomInfoResult
    {
        public string sDesc;
        public object rsp;
    }

    public static class StreamFunc
    {
        /// <summary>
        /// Signed out, sDesc says so and rsp is null; signed in, sDesc is "" and rsp is the room
        /// info in the current UI language.
        /// </summary>
        public static Task<RoomInfoResult> GetLiveRoomInfo()
        {
            var result = new RoomInfoResult();
            if (!LoginImpl.Instance.bLogined)
            {
                result.sDesc = MsgMgr.Tools.getLanguange("Need_Login", "Please sign in first.");
            }
            else
            {
                result.sDesc = "";
                result.rsp = new LiveRoomView() { sLcid = DataCenter.Instance.sUILcid };
            }
            return Task.FromResult(result);
        }
    }

    /// <summary>
    /// The streaming engine: each command it is sent is recorded in the log.
    /// </summary>
    public class ObsManager
    {
        public static ObsManager Instance { get; } = new ObsManager();

        public bool bWndDetached = false;

        public void SendExeClickSettings()
        {
            Send("open settings");
        }

        public void DetachWnd()
        {
            bWndDetached = true;
            Send("detach window");
        }

        public void Send(string sCommand)
        {
            Logging.Impl.Info("To engine: " + sCommand);
        }
    }
}
