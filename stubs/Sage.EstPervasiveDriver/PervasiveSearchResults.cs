// Stand-in for PervasiveSearchResults of the maker's Pervasive driver utilities: the data files a
// FileScanner found, grouped into databases (one per folder and kind) and read out by kind.
using System;
using System.Collections.Generic;
using Sage.EstPervasiveDriverUtils.DataFileTool.Filters;

namespace Sage.EstPervasiveDriverUtils.DataFileTool
{
    public class PervasiveSearchResults
    {
        private readonly List<PervasiveDatabaseInfo> m_databases = new List<PervasiveDatabaseInfo>();
        private readonly Dictionary<string, string> m_kinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, PervasiveDatabaseInfo> m_byKey = new Dictionary<string, PervasiveDatabaseInfo>(StringComparer.OrdinalIgnoreCase);

        public DatabaseCollection FoundDatabases { get { return new DatabaseCollection(m_databases); } }

        public void Add(string fullPath)
        {
            string kind = PervasiveFileFilter.GetKind(fullPath) ?? "Other";
            PervasiveDataFileInfo info = new PervasiveDataFileInfo(fullPath);
            string key = info.FullPathDatabaseFolder + "|" + kind;
            PervasiveDatabaseInfo db;
            if (!m_byKey.TryGetValue(key, out db))
            {
                db = new PervasiveDatabaseInfo(info.FullPathDatabaseFolder);
                m_byKey.Add(key, db);
                m_kinds.Add(key, kind);
                m_databases.Add(db);
            }
            db.DataFiles.Add(info);
        }

        private DatabaseCollection get(string kind, Predicate<InstallableDatabaseType> installable)
        {
            List<PervasiveDatabaseInfo> list = new List<PervasiveDatabaseInfo>();
            foreach (KeyValuePair<string, PervasiveDatabaseInfo> pair in m_byKey)
            {
                if ((kind == null || m_kinds[pair.Key] == kind) && installable(InstallableDatabaseUtility.GetType(pair.Value.FullPathDatabaseFolder)))
                    list.Add(pair.Value);
            }
            return new DatabaseCollection(list);
        }

        private static Predicate<InstallableDatabaseType> notInstallable = t => t == InstallableDatabaseType.None;
        private static Predicate<InstallableDatabaseType> any = t => true;

        public DatabaseCollection GetPeWinDatabases() { return get("PeWinDatabase", notInstallable); }

        /// <summary>The databases not installed with the program, and those installed of the given type.</summary>
        public DatabaseCollection GetPeWinDatabases(InstallableDatabaseType type)
        {
            return get("PeWinDatabase", t => t == InstallableDatabaseType.None || t == type || type == InstallableDatabaseType.All);
        }

        public DatabaseCollection GetInstallableDatabases(InstallableDatabaseType type)
        {
            return get(null, t => t != InstallableDatabaseType.None && (t == type || type == InstallableDatabaseType.All));
        }

        public DatabaseCollection GetPeWinEstimates() { return get("PeWinEstimate", any); }
        public DatabaseCollection GetPeWinDatabaseDataFileOptions() { return get("PeWinOptions", any); }
        public DatabaseCollection GetBoWinDatabases() { return get("BoWinDatabase", any); }
        public DatabaseCollection GetBoWinWorkfiles() { return get("BoWinWorkfile", any); }
        public DatabaseCollection GetBoWinDatabaseOptionsDataFile() { return get("BoWinOptions", any); }
        public DatabaseCollection GetAddressBookDatabases() { return get("AddressBook", any); }
        public DatabaseCollection GetAccountingDatabases() { return get("Accounting", any); }
    }
}
