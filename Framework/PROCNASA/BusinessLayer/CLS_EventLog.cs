using System;
using System.IO;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Appends time-stamped lines to EventLog.txt in a folder (the current one by default).</summary>
    public static class CLS_EventLog
    {
        private static readonly object Sync = new object();

        public static void AppendToLogFile(string message)
        {
            AppendToLogFile(message, Environment.CurrentDirectory);
        }

        public static void AppendToLogFile(string message, string directory)
        {
            try
            {
                lock (Sync)
                    File.AppendAllText(Path.Combine(directory, "EventLog.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + message + Environment.NewLine);
            }
            catch (Exception)
            {
                // The log never stops the job that writes it.
            }
        }
    }
}
