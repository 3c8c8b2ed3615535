/*
 * Builds log lines that start with a timestamp and writes them to an IStringWriter, which may be
 * null, in which case nothing is written.
 */
using System;

namespace Sage.EstEventLogger
{
    public class EstimatingLogfileHelper
    {
        /// <summary>
        /// The prefix is the current time in the "u" sortable pattern, then the item in square
        /// brackets and a trailing space, so a message can be appended directly.
        /// </summary>
        public static string GetBaseLogLine(string item)
        {
            return string.Format("{0} - [{1}] ", System.DateTime.Now.ToString("u"), item);
        }

        public static void WriteToLogFile(Sage.IO.IStringWriter stringWriter, string step, string message)
        {
            if (stringWriter != null)
            {
                stringWriter.WriteLine(GetBaseLogLine(step) + message);
            }
        }

        /// <summary>
        /// Writes an empty line, guarded against a null writer in the same way as the overload
        /// above.
        /// </summary>
        public static void WriteToLogFile(Sage.IO.IStringWriter stringWriter)
        {
            if (stringWriter != null)
            {
                stringWriter.WriteLine();
            }
        }
    }
}
