// Stand-in for Sage.AOF.Constants of the maker's Sage.AOF library: working set and policy names.
namespace Sage.AOF
{
    public static class Constants
    {
        /// <summary>The working set name of the session.</summary>
        public const string Session = "Session";

        /// <summary>The exception policy for data access errors.</summary>
        public const string DataAccessExceptionHandler = "DataAccessExceptionHandler";
    }
}
