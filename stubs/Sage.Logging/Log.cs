// Stand-in for Sage.Logging.Log of the maker's Sage.Logging library: entries are appended to
// <ApplicationData>/Sage/Logging/Log.txt, one line each; the log type table is LogTypes.txt beside it.
using System;
using System.IO;

namespace Sage.Logging
{
    public static class Log
    {
        private static readonly object s_lock = new object();

        private static string LogFile(string name)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Logging");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        public static void CreateEntry(string message, LogType type, LogSeverity severity)
        {
            lock (s_lock)
            {
                File.AppendAllText(LogFile("Log.txt"), string.Format("{0:u} [{1}/{2}] {3}{4}",
                    DateTime.Now, type, severity, message, Environment.NewLine));
            }
        }

        /// <summary>Adds the log type to the log type table when it is not there.</summary>
        public static void UpdateLogTypeTable(LogType type)
        {
            lock (s_lock)
            {
                string path = LogFile("LogTypes.txt");
                if (!File.Exists(path) || Array.IndexOf(File.ReadAllLines(path), type.ToString()) < 0)
                {
                    File.AppendAllText(path, type + Environment.NewLine);
                }
            }
        }
    }
}
