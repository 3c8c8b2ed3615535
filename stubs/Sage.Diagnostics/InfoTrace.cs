// Stand-in for Sage.Diagnostics.InfoTrace of the maker's Sage.Diagnostics library: information lines
// to System.Diagnostics.Trace, headed by the writer's type.
using System.Diagnostics;

namespace Sage.Diagnostics
{
    public static class InfoTrace
    {
        public static void WriteLine(object source, string format, params object[] args)
        {
            Trace.WriteLine((source == null ? "" : source.GetType().Name + ": ") + string.Format(format, args), "Info");
        }
    }
}
