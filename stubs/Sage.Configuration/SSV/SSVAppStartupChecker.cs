// Stand-in for Sage.Configuration.SSV.SSVAppStartupChecker of the maker's Sage.Configuration
// library. The system verifier program it runs is not here, so there is nothing to check.
namespace Sage.Configuration.SSV
{
    public static class SSVAppStartupChecker
    {
        public static bool Exec()
        {
            return true;
        }
    }
}
