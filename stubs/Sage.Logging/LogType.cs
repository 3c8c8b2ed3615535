// Stand-in for Sage.Logging.LogType of the maker's Sage.Logging library.
namespace Sage.Logging
{
    public enum LogType
    {
        General,
        Error,
        ErrorReporting,
        Detail,
        Instrumentation
    }
}
