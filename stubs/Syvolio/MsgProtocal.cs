// Stand-in for the messages between the client, the engine and the room server.
namespace Syvolio.MsgMgr.MsgProtocal
{
    /// <summary>
    /// Asks the engine to detach its window from the client.
    /// </summary>
    public class toDetachObsWnd
    {
    }

    /// <summary>
    /// The room info, in the language it was fetched in.
    /// </summary>
    public class LiveRoomView
    {
        public string sLcid;
    }
}
