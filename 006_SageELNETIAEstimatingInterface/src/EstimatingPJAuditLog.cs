using System;
using System.Globalization;
using System.IO;
using System.Text;
using Sage.Configuration;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// Audit trail of one estimate import. Entries are kept in memory with their time and
    /// SaveAudit writes them to a text file in the user's estimating log folder, replacing the
    /// previous import's file.
    /// </summary>
    public class EstimatingPJAuditLog
    {
        private const string m_fileName = "EstimatingPJAudit.log";
        private StringBuilder m_entries = new StringBuilder();

        /// <summary>
        /// Full path of the file SaveAudit writes.
        /// </summary>
        public static string AuditFilePath
        {
            get { return Paths.Estimating.LogfileFolderItem(m_fileName); }
        }

        public void AddStartEntry()
        {
            AddAuditEntry("Import started.");
        }

        public void AddAuditEntry(string entry)
        {
            m_entries.AppendFormat(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}  {1}", DateTime.Now, entry).AppendLine();
        }

        public void AddEndEntry(bool importValid)
        {
            AddAuditEntry(String.Format(CultureInfo.InvariantCulture, "Import ended. Valid='{0}'", importValid));
        }

        /// <summary>
        /// Writes the entries; a failure to write is not passed on, as the log must not stop the
        /// import.
        /// </summary>
        public void SaveAudit()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(AuditFilePath));
                File.WriteAllText(AuditFilePath, m_entries.ToString(), Encoding.UTF8);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
