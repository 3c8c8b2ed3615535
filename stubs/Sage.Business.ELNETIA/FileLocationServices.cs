// Stand-in for Sage.Business.ELNETIA.FileLocationServices of the maker's Sage.Business.ELNETIA
// library: every data file of a company lies in its data folder; a file type is "named" (the user
// names its files) when the catalogue says so.
using Sage.Data.AOF;
using Sage.IO;
using Sage.MINOVIO.DataFileInformationAccessor;

namespace Sage.Business.ELNETIA
{
    public class FileLocationServices
    {
        private readonly IConnectionInfo m_connection;

        public FileLocationServices(IConnectionInfo connection)
        {
            m_connection = connection;
        }

        /// <summary>The data folder, ending in a separator.</summary>
        public string GetDataFileLocation(string fileExtension)
        {
            string folder = m_connection.DataFolderPath;
            PathUtils.AddTrailingSeparator(ref folder);
            return folder;
        }

        public bool IsFileNamed(string fileExtension)
        {
            foreach (IDataFileInformationRecord record in DataFileInformationAccessor.DataFileInformationRecords)
            {
                if (record.FileExtension == fileExtension)
                {
                    return record.Named;
                }
            }
            return false;
        }
    }
}
