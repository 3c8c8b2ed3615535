// Stand-in for Sage.IO.IStringWriter of the maker's Sage.IO library: a sink for log lines.
namespace Sage.IO
{
    public interface IStringWriter
    {
        void WriteLine(string value);

        void WriteLine();
    }
}
