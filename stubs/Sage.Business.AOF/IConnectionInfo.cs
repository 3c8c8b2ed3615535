// Stand-in for Sage.Data.AOF.IConnectionInfo of the maker's Sage.Data.AOF library: where a company's data is.
namespace Sage.Data.AOF
{
    public interface IConnectionInfo
    {
        string DataFolderPath { get; }
    }
}
