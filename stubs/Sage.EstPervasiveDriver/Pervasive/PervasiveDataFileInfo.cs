// Stand-in for the Pervasive driver utilities' data file and database descriptions (PervasiveDataFileInfo,
// PervasiveDatabaseInfo, DataFileType, FileListOption, InstallableDatabaseType, InstallableDatabaseUtility).
// A database is the folder holding its data files; the kind of a data file comes from its extension
// (PervasiveFileFilter.Kinds), its DataFileType from its file name (GOLDPTH.pdd holds the database's paths).
using System;
using System.Collections.Generic;
using System.IO;

namespace Sage.EstPervasiveDriverUtils
{
    public enum DataFileType { Other, GOLDPTH }

    public enum FileListOption { StoredFilesOnly, IncludeUnrecognizedFiles }

    public enum InstallableDatabaseType { None, Upgradable, All }

    public static class InstallableDatabaseUtility
    {
        /// <summary>Folders the installer fills with databases: upgradable ones, and (All) the installable ones.</summary>
        public static bool IsInstallableDatabaseFolderName(string folder, InstallableDatabaseType type)
        {
            if (type == InstallableDatabaseType.None || string.IsNullOrEmpty(folder))
                return false;
            if (folder.Equals("Sample Databases", StringComparison.OrdinalIgnoreCase) || folder.Equals("Optional Databases", StringComparison.OrdinalIgnoreCase))
                return true;
            return type == InstallableDatabaseType.All && folder.Equals("Installable Databases", StringComparison.OrdinalIgnoreCase);
        }

        public static InstallableDatabaseType GetType(string fullPathFolder)
        {
            InstallableDatabaseType result = InstallableDatabaseType.None;
            foreach (string folder in fullPathFolder.Split('\\', '/'))
            {
                if (IsInstallableDatabaseFolderName(folder, InstallableDatabaseType.Upgradable))
                    return InstallableDatabaseType.Upgradable;
                if (IsInstallableDatabaseFolderName(folder, InstallableDatabaseType.All))
                    result = InstallableDatabaseType.All;
            }
            return result;
        }
    }

    public class PervasiveDataFileInfo
    {
        public PervasiveDataFileInfo(string fullPath)
        {
            FullPath = fullPath;
            FullPathDatabaseFolder = Path.GetDirectoryName(fullPath);
            DatabaseName = Path.GetFileName(FullPathDatabaseFolder);
            DataFileType type;
            DataFileType = Enum.TryParse(Path.GetFileNameWithoutExtension(fullPath), true, out type) ? type : DataFileType.Other;
        }

        public string FullPath { get; private set; }
        public string FullPathDatabaseFolder { get; private set; }
        public string DatabaseName { get; private set; }
        public DataFileType DataFileType { get; private set; }
    }

    public class PervasiveDatabaseInfo
    {
        private readonly List<PervasiveDataFileInfo> m_dataFiles = new List<PervasiveDataFileInfo>();

        public PervasiveDatabaseInfo(string fullPathDatabaseFolder)
        {
            FullPathDatabaseFolder = fullPathDatabaseFolder;
            DatabaseName = Path.GetFileName(fullPathDatabaseFolder);
        }

        public string FullPathDatabaseFolder { get; private set; }
        public string DatabaseName { get; private set; }
        public List<PervasiveDataFileInfo> DataFiles { get { return m_dataFiles; } }

        /// <summary>The files a copy takes: the data files, or (IncludeUnrecognizedFiles) every file of the folder.</summary>
        public List<string> GetFiles(FileListOption option)
        {
            if (option == FileListOption.IncludeUnrecognizedFiles)
                return new List<string>(Directory.GetFiles(FullPathDatabaseFolder));
            return m_dataFiles.ConvertAll(df => df.FullPath);
        }

        /// <summary>Bytes of the files a copy takes; a file already counted (in the shared table) counts once.</summary>
        public long GetTotalBytes(FileListOption option, Dictionary<string, short> fileExistsMappedTable)
        {
            long total = 0;
            foreach (string file in GetFiles(option))
            {
                string key = file.ToLowerInvariant();
                if (fileExistsMappedTable.ContainsKey(key))
                    continue;
                fileExistsMappedTable.Add(key, 1);
                total += new FileInfo(file).Length;
            }
            return total;
        }
    }
}
