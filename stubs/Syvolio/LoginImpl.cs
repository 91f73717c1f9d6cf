// Stand-in for the sign-in service: no real sign-in, the user is signed in at once.
using System;
using ZenterixFX.Log;

namespace Syvolio.MsgMgr.Login
{
    public class LoginImpl
    {
        public static LoginImpl Instance { get; } = new LoginImpl();

        public event EventHandler EventLoginSuccess;
        public event EventHandler EventLogout;

        public bool bLogined { get; private set; }

        /// <summary>
        /// The owner is the window a sign-in window would belong to; this stand-in shows none.
        /// </summary>
        public void ShowLoginWnd(object owner, bool bOption)
        {
            bLogined = true;
            Logging.Impl.Info("Signed in.");
            EventLoginSuccess?.Invoke(this, EventArgs.Empty);
        }

        public void Logout()
        {
            bLogined = false;
            Logging.Impl.Info("Signed out.");
            EventLogout?.Invoke(this, EventArgs.Empty);
        }
    }
}
