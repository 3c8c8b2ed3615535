// Stand-in for Sage.Diagnostics.MessageType of the maker's Sage.Diagnostics library: the kinds of event log entries.
namespace Sage.Diagnostics
{
    public enum MessageType
    {
        Error,
        Warning,
        Information
    }
}
