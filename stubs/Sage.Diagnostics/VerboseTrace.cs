// Stand-in for Sage.Diagnostics.VerboseTrace of the maker's Sage.Diagnostics library: detail trace lines.
namespace Sage.Diagnostics
{
    public static class VerboseTrace
    {
        public static void WriteLine(object source, string format, params object[] args)
        {
            System.Diagnostics.Trace.WriteLine(string.Format(format, args), source == null ? null : source.GetType().Name);
        }
    }
}
