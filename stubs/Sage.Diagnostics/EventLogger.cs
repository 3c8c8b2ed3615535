// Stand-in for Sage.Diagnostics.EventLogger of the maker's Sage.Diagnostics library. The Windows
// event log is not here, so entries are appended to a log file under the user's application data
// folder (Sage/EventLog.log), one line each: time, type, source, message.
using System;
using System.IO;

namespace Sage.Diagnostics
{
    public static class EventLogger
    {
        private static readonly object m_lock = new object();

        private static string LogFilePath
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData), "Sage"), "EventLog.log");
            }
        }

        public static void WriteMessage(string eventSource, string message, MessageType messageType)
        {
            string line = string.Format("{0:u} [{1}] {2}: {3}{4}", DateTime.Now, messageType, eventSource,
                (message ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", " | "), Environment.NewLine);
            lock (m_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                File.AppendAllText(LogFilePath, line);
            }
        }

        /// <summary>Logs the exception with its stack as an error of its source.</summary>
        public static void LogException(Exception exception)
        {
            WriteMessage(exception.Source ?? "Application", exception.ToString(), MessageType.Error);
        }
    }
}
