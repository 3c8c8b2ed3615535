// Stand-in for Sage.Logging.LogSeverity of the maker's Sage.Logging library.
namespace Sage.Logging
{
    public enum LogSeverity
    {
        Error
    }
}
