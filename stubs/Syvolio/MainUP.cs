// Stand-in for the update service. The update server is a host that is not here: the newest
// version is read from latest_version.txt beside the program, and no file means none is newer.
using System;
using System.IO;
using System.Reflection;
using ZenterixFX.Log;
using Syvolio.MsgBox.Option;

namespace Syvolio.Update
{
    public class MainUP
    {
        public static MainUP Instance { get; } = new MainUP();

        private string m_sLcid = "en-US";

        public void setLCID(string sLcid)
        {
            m_sLcid = sLcid;
        }

        /// <summary>
        /// A newer version is always shown; "up to date" only when the user asked.
        /// </summary>
        public void ShowUpdate(bool bUserAsked)
        {
            Version current = Assembly.GetEntryAssembly()?.GetName().Version;
            string sFile = Path.Combine(AppContext.BaseDirectory, "latest_version.txt");
            Version latest = null;
            if (File.Exists(sFile))
            {
                Version.TryParse(File.ReadAllText(sFile).Trim(), out latest);
            }

            string sText;
            if (latest != null && latest > current)
            {
                sText = MsgMgr.Tools.getLanguange("Update_New_Version", "A new version is available: ") + latest;
            }
            else if (bUserAsked)
            {
                sText = MsgMgr.Tools.getLanguange("Update_Up_To_Date", "You have the newest version.");
            }
            else
            {
                Logging.Impl.Info("No newer version (" + m_sLcid + ").");
                return;
            }
            MsgBox.MsgBox.Impl.ShowAsync(new MessageBoxOption() { MsgText = sText });
        }
    }
}
