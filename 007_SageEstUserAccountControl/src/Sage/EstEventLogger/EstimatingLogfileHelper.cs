using System;

using Sage.IO;

namespace Sage.EstEventLogger
{
	public class EstimatingLogfileHelper
	{
		/// <summary>
		/// The "u" format gives a sortable universal-style stamp like "2000-01-31 13:45:00Z", but
		/// is applied to local time without converting it.
		/// </summary>
		public static string GetBaseLogLine(string item)
		{
			//this is the prefix format that needs to be consistent
			return string.Format("{0} - [{1}] ", DateTime.Now.ToString("u"), item);
		}

		/// <summary>
		/// This function writes a message out to an IStringWriter.
		/// This functionality is put here to have all logic that
		/// shouldn't be duplicated in one place.
		/// </summary>
		/// <param name="stringWriter"></param>
		/// <param name="step"></param>
		/// <param name="message"></param>
		public static void WriteToLogFile(IStringWriter stringWriter, string step, string message)
		{
			// A null writer makes logging a silent no-op, so callers need not check it.
			if (stringWriter != null)
			{
				//just print to desired spot
				stringWriter.WriteLine(GetBaseLogLine(step) + message);
			}
		}

		public static void WriteToLogFile(IStringWriter stringWriter)
		{
			if (stringWriter != null)
			{
				//print blank line
				stringWriter.WriteLine();
			}
		}
	}
}
