// Stand-in for Sage.LS1.QueryBuilder.UpdateFilter96 of the maker's Sage.LS1.QueryBuilder library.
// The saved log query filters it updates are not here; it only traces the call.
namespace Sage.LS1.QueryBuilder
{
    public static class UpdateFilter96
    {
        public static void UpdateFilters()
        {
            System.Diagnostics.Trace.WriteLine("UpdateFilter96.UpdateFilters: no saved log filters to update.");
        }
    }
}
