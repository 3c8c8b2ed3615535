// Stand-in for Sage.Diagnostics.ErrorTrace of the maker's Sage.Diagnostics library: error lines to
// System.Diagnostics.Trace, headed by the writer's type.
using System.Diagnostics;

namespace Sage.Diagnostics
{
    public static class ErrorTrace
    {
        public static void WriteLine(object source, string format, params object[] args)
        {
            Trace.WriteLine((source == null ? "" : source.GetType().Name + ": ") + string.Format(format, args), "Error");
        }
    }
}
