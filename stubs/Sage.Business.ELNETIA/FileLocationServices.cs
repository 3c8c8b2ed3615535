// Stand-in for Sage.Business.ELNETIA.FileLocationServices of the maker's Sage.Business.ELNETIA
// library: every data file of a company lies in its data folder; a file type is "named" (the user
// names its files) when the catalogue says so.
using Sage.Data.AOF;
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

        public string GetDataFileLocation(string fileExtension)
        {
            return m_connection.DataFolderPath;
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
