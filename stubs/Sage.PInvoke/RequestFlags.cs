// Stand-in for Sage.PInvoke.RequestFlags of the maker's Sage.PInvoke library: SQLConfigDataSource's ODBC_* requests.
namespace Sage.PInvoke
{
    public enum RequestFlags : ushort
    {
        AddDsn = 1,
        ConfigDsn = 2,
        RemoveDsn = 3
    }
}
