// Stand-in for Sage.Data.File.FileSystemScanner of the maker's Sage.Data.File library: adds the
// files and folders a path with a wildcard pattern ("C:\folder\*.dct") names to a FileSet.
using System.IO;

namespace Sage.Data.File
{
    public class FileSystemScanner
    {
        private readonly string m_path;

        public FileSystemScanner(string path)
        {
            m_path = path;
        }

        public void Execute(ref FileSet fileSet)
        {
            if (fileSet == null)
                fileSet = new FileSet();
            string folder = Path.GetDirectoryName(m_path);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            DirectoryInfo dir = new DirectoryInfo(folder);
            foreach (FileSystemInfo info in dir.GetFileSystemInfos(Path.GetFileName(m_path)))
                fileSet.Add(new FileSystemNode(info));
        }
    }
}
