#region

using System;

#endregion

namespace Sage.EstUserAccountControl.Setup
{
    /// <summary>
    /// Event's arguments for when the Solvinor data has been moved to a new directory.
    /// </summary>
    public class DatabaseMovedEventArgs : EventArgs
    {
        #region private variables

        private string m_databaseName;
        private string m_oldPath;
        private string m_newPath;

        #endregion

        #region constructors

        /// <summary>
        /// Values are stored as given, with no null or path checks.
        /// </summary>
        public DatabaseMovedEventArgs(string databaseName, string oldPath, string newPath)
        {
            m_databaseName = databaseName;
            m_oldPath = oldPath;
            m_newPath = newPath;
        }

        #endregion
        #region public properties

        /// <summary>
        /// Gets the name of the database that was moved.
        /// </summary>
        /// <value>The name of the database.</value>
        public string DatabaseName
        {
            // Read-only after construction, so handlers cannot change what other handlers see.
            get { return m_databaseName; }
        }

        /// <summary>
        /// Gets the old full path off the database.
        /// </summary>
        /// <value>The old path.</value>
        public string OldPath
        {
            // Full path before the move.
            get { return m_oldPath; }
        }

        /// <summary>
        /// Gets the new full path of the database.
        /// </summary>
        /// <value>The new path.</value>
        public string NewPath
        {
            // Full path after the move.
            get { return m_newPath; }
        }

        #endregion
    }
}
