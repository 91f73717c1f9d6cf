// Stand-in for the ZenterixFX logger: appends timestamped, levelled lines to log.txt beside the
// program.
using System;
using System.IO;

namespace ZenterixFX.Log
{
    public class Logging
    {
        public static Logging Impl { get; } = new Logging();

        private readonly string m_sPath = Path.Combine(AppContext.BaseDirectory, "log.txt");

        public void Info(string sText)
        {
            Write("INFO", sText);
        }

        public void Error(string sText)
        {
            Write("ERROR", sText);
        }

        private void Write(string sLevel, string sText)
        {
            lock (this)
            {
                try
                {
                    File.AppendAllText(m_sPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{sLevel}] {sText}{Environment.NewLine}");
                }
                catch
                { }
            }
        }
    }
}
