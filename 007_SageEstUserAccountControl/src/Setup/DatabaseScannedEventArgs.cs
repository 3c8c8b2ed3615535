/*
 * Carries the results of a data-folder scan to event handlers: the number of databases found, an
 * estimated size, and the source and destination paths. Those four values are fixed at
 * construction and are read-only. CopyDatafiles is the one settable member, so a handler can
 * change it after the event is raised.
 */
using System;

namespace Sage.EstUserAccountControl.Setup
{
    /// <summary>
    /// Event Arguments after the Data folder has been scanned for database folders.
    /// </summary>
    public class DatabaseScannedEventArgs : EventArgs
    {
        private Int32 m_totalDatabasesFound;
        private Int64 m_estimatedSize;
        private string m_sourcePath;
        private string m_destinationPath;

        /// <summary>
        /// This is not a constructor argument, so it stays false until some caller sets
        /// CopyDatafiles.
        /// </summary>
        private bool m_copyDatafiles;

        public DatabaseScannedEventArgs(Int32 totalDatabasesFound, Int64 estimatedSize, string sourcePath, string destinationPath)
        {
            m_totalDatabasesFound = totalDatabasesFound;
            m_estimatedSize = estimatedSize;
            m_sourcePath = sourcePath;
            m_destinationPath = destinationPath;
        }

        public Int32 TotalDatabasesFound
        {
            get { return m_totalDatabasesFound; }
        }

        public Int64 EstimatedSize
        {
            get { return m_estimatedSize; }
        }

        public string SourcePath
        {
            get { return m_sourcePath; }
        }

        public string DestinationPath
        {
            get { return m_destinationPath; }
        }

        public bool CopyDatafiles
        {
            get { return m_copyDatafiles; }
            set { m_copyDatafiles = value; }
        }
    }
}
