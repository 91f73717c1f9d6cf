// Stand-in for the streaming panel's view model: the stream, the program mode and the room info.
using ZenterixFX.UILibrary.Helper;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.MsgProtocal;

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    public class PanelLayoutVM : ViewModelBase
    {
        public static PanelLayoutVM Instance { get; } = new PanelLayoutVM();

        private bool _bProgramMode;
        public bool bProgramMode
        {
            get => _bProgramMode;
            set => Set(() => bProgramMode, ref _bProgramMode, value);
        }

        private LiveRoomView _roomInfo;
        public LiveRoomView roomInfo
        {
            get => _roomInfo;
            set => Set(() => roomInfo, ref _roomInfo, value);
        }

        public void StopLive(bool bAsync)
        {
            ObsManager.Instance.Send("stop stream");
            MyLiveInfo.Instance.bIsLiving = false;
        }

        public void switchProgramMode()
        {
            bProgramMode = !bProgramMode;
        }

        public void UpdateRoomInfo(LiveRoomView view)
        {
            roomInfo = view;
        }
    }
}
