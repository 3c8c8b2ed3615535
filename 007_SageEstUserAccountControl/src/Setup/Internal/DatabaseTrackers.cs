/*
 * Records database folders that have moved, mapping each old path to its new path so that later
 * lookups can redirect a stale path. DatabaseTrackers groups four independent trackers, one each
 * for databases, workfiles, estimates and options, and Clear resets all four. Each
 * DatabasePathTracker normalizes old paths by stripping a trailing slash and lowercasing them.
 * That makes lookups case-insensitive, while the new paths keep the case they were given with.
 */
using System;
using System.Collections.Generic;
using Sage.IO;

namespace Sage.EstUserAccountControl.Setup.Internal
{   
    /// <summary>
    /// Trackers for databases that have been moved.
    /// </summary>
    public class DatabaseTrackers
    {
        #region Constructors

        public DatabaseTrackers()
        {
        }

        #endregion

        #region Public Members

        public void Clear()
        {
            DatabasesTracker.Clear();
            WorkfilesTracker.Clear();
            EstimatesTracker.Clear();
            OptionsTracker.Clear();
        }

        public DatabasePathTracker DatabasesTracker
        {
            get { return m_databasesTracker; }
        }

        public DatabasePathTracker WorkfilesTracker
        {
            get { return m_workfilesTracker; }
        }

        public DatabasePathTracker EstimatesTracker
        {
            get { return m_estimatesTracker; }
        }

        public DatabasePathTracker OptionsTracker
        {
            get { return m_optionsTracker; }
        }

        #endregion

        #region Private/Internal Members

        private DatabasePathTracker m_databasesTracker = new DatabasePathTracker();
        private DatabasePathTracker m_workfilesTracker = new DatabasePathTracker();
        private DatabasePathTracker m_estimatesTracker = new DatabasePathTracker();
        private DatabasePathTracker m_optionsTracker = new DatabasePathTracker();

        #endregion
    }

    public class DatabasePathTracker
    {
        #region Constructors

        public DatabasePathTracker()
        {
        }

        #endregion

        #region Public Members

        public void Clear()
        {
            m_movedDatabases.Clear();        
        }

        public bool HasDatabaseMoved(string oldPath)
        {
            // A null or empty path never counts as moved.
            if (string.IsNullOrEmpty(oldPath))
                return false;           

            oldPath = PathUtils.StripTrailingSlash(oldPath);

            // For example, "C:\Data" and "c:\DATA" both become the key "c:\data", so either one
            // finds the same entry.
            return m_movedDatabases.ContainsKey(oldPath.ToLower());
        }

        public void AddMovedDatabase(string oldPath, string newPath)
        {
            // The call is silently ignored when either path is null or empty, and nothing is
            // recorded.
            if (string.IsNullOrEmpty(oldPath) ||
                string.IsNullOrEmpty(newPath))
                return;

            oldPath = PathUtils.StripTrailingSlash(oldPath);
            // The new path is stripped of its trailing slash but not lowercased, so lookups return
            // it in the caller's original case.
            newPath = PathUtils.StripTrailingSlash(newPath);

            // The first mapping for an old path wins; a later move of the same path, in any letter
            // case, is ignored rather than overwriting it.
            if (!m_movedDatabases.ContainsKey(oldPath.ToLower()))
                m_movedDatabases[oldPath.ToLower()] = newPath;
        }

        public string GetMovedDatabasePath(string oldPath)
        {
            // Returns null for a path that was never recorded, including null or empty input.
            if (!HasDatabaseMoved(oldPath))
                return null;

            oldPath = PathUtils.StripTrailingSlash(oldPath);
            string newPath = null;
            if (m_movedDatabases.TryGetValue(oldPath.ToLower(), out newPath))
                return newPath;

            return null;
        }

        #endregion

        #region Private/Internal

        /// <summary>
        /// The keys are lowercased old paths without a trailing slash; the values are the new paths
        /// as given, trimmed the same way.
        /// </summary>
        private Dictionary<string, string> m_movedDatabases = new Dictionary<string, string>();

        #endregion
    }
}
