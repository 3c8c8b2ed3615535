// Stand-in for Sage.MINOVIO.DataFileInformationAccessor of the maker's libraries: the catalogue of the
// product's data file types, filled by the host program.
using System.Collections;

namespace Sage.MINOVIO.DataFileInformationAccessor
{
    public interface IDataFileInformationRecord
    {
        string ApplicationAbbreviation { get; }
        string FileType { get; }
        string FileExtension { get; }
        bool NoSecurity { get; }
        bool NoDict { get; }
        bool Named { get; }
    }

    public class DataFileInformationRecord : IDataFileInformationRecord
    {
        public string ApplicationAbbreviation { get; set; }
        public string FileType { get; set; }
        public string FileExtension { get; set; }
        public bool NoSecurity { get; set; }
        public bool NoDict { get; set; }
        public bool Named { get; set; }
    }

    public static class DataFileInformationAccessor
    {
        public static readonly ArrayList DataFileInformationRecords = new ArrayList();
    }
}
