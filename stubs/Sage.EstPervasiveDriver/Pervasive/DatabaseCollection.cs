// Stand-in for DatabaseCollection of the maker's Pervasive driver utilities: databases copied with
// their files, raising an event before and after each file and each data file.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Sage.EstPervasiveDriverUtils
{
    public delegate string GetRuntimeDestinationPath(PervasiveDataFileInfo dataFileInfo);

    public delegate void FilePreCopyEventHandler(object sender, FileCopyPreEventArgs e);
    public delegate void FilePostCopyEventHandler(object sender, FileCopyPostEventArgs e);
    public delegate void DataFilePreCopiedEventHandler(object sender, DataFilePreCopiedEventArgs e);
    public delegate void DataFilePostCopiedEventHandler(object sender, DataFilePostCopiedEventArgs e);

    public class FileCopyPreEventArgs : EventArgs
    {
        public string FullPathToSourceFile { get; set; }
        public bool Cancel { get; set; }
    }

    public class FileCopyPostEventArgs : EventArgs
    {
        public string FullPathToSourceFile { get; set; }
        public string FullPathToDestinationFile { get; set; }
        public bool Status { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class DataFilePreCopiedEventArgs : EventArgs
    {
        public PervasiveDataFileInfo SourceDataFileInfo { get; set; }
        public FileListOption Option { get; set; }
    }

    public class DataFilePostCopiedEventArgs : EventArgs
    {
        public PervasiveDataFileInfo SourceDataFileInfo { get; set; }
        public string DestinationDirectory { get; set; }
        public bool IsSuccessful { get; set; }
    }

    public class DatabaseCollection : ReadOnlyCollection<PervasiveDatabaseInfo>
    {
        public DatabaseCollection(IList<PervasiveDatabaseInfo> list) : base(list)
        {
        }

        public event FilePreCopyEventHandler SingleFilePreCopy;
        public event FilePostCopyEventHandler SingleFilePostCopied;
        public event DataFilePreCopiedEventHandler DataFilePreCopied;
        public event DataFilePostCopiedEventHandler DataFilePostCopied;

        /// <summary>Copies each database folder (per data file: its files) into the destination the function gives,
        /// under the database's name. False when any file failed.</summary>
        public bool Copy(GetRuntimeDestinationPath destination, bool overwrite, FileListOption option)
        {
            bool result = true;
            foreach (PervasiveDatabaseInfo db in this)
            {
                foreach (PervasiveDataFileInfo dataFile in db.DataFiles)
                {
                    DataFilePreCopiedEventArgs pre = new DataFilePreCopiedEventArgs { SourceDataFileInfo = dataFile, Option = option };
                    if (DataFilePreCopied != null)
                        DataFilePreCopied(this, pre);
                    string destDir = Path.Combine(destination(dataFile), db.DatabaseName);
                    List<string> files = pre.Option == FileListOption.StoredFilesOnly ? new List<string> { dataFile.FullPath } : db.GetFiles(pre.Option);
                    bool ok = true;
                    foreach (string file in files)
                        ok &= copyFile(file, Path.Combine(destDir, Path.GetFileName(file)), overwrite);
                    if (DataFilePostCopied != null)
                        DataFilePostCopied(this, new DataFilePostCopiedEventArgs { SourceDataFileInfo = dataFile, DestinationDirectory = destDir, IsSuccessful = ok });
                    result &= ok;
                }
            }
            return result;
        }

        private bool copyFile(string source, string dest, bool overwrite)
        {
            FileCopyPreEventArgs pre = new FileCopyPreEventArgs { FullPathToSourceFile = source };
            if (SingleFilePreCopy != null)
                SingleFilePreCopy(this, pre);
            if (pre.Cancel)
                return true;
            FileCopyPostEventArgs post = new FileCopyPostEventArgs { FullPathToSourceFile = source, FullPathToDestinationFile = dest, Status = true };
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                if (overwrite || !File.Exists(dest))
                    File.Copy(source, dest, true);
            }
            catch (Exception ex)
            {
                post.Status = false;
                post.ErrorMessage = ex.Message;
            }
            if (SingleFilePostCopied != null)
                SingleFilePostCopied(this, post);
            return post.Status;
        }
    }
}
