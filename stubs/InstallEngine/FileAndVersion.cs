// Stand-in for the installer engine's FileAndVersion: a file's path with the file version its
// version resource gives (null when it has none).
using System;
using System.Diagnostics;

namespace Sage.Install.SparrowSDK.Libraries
{
    public class FileAndVersion
    {
        private string m_fileName;
        private Version m_fileVersion;

        public FileAndVersion(string fileName)
        {
            m_fileName = fileName;
            try
            {
                string version = FileVersionInfo.GetVersionInfo(fileName).FileVersion;
                if (!String.IsNullOrEmpty(version))
                {
                    m_fileVersion = new Version(version);
                }
            }
            catch (Exception)
            {
                m_fileVersion = null;
            }
        }

        public string FileName
        {
            get { return m_fileName; }
        }

        public Version FileVersion
        {
            get { return m_fileVersion; }
        }

        public string FileVersionString
        {
            get { return m_fileVersion == null ? "" : m_fileVersion.ToString(); }
        }
    }
}
