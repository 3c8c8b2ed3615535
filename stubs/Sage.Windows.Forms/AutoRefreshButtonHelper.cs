// Stand-in for tsShellWindows.Common.Helpers.AutoRefreshButtonHelper of the data-maintenance shell:
// the auto-refresh button's texts.
namespace tsShellWindows.Common.Helpers
{
    public static class AutoRefreshButtonHelper
    {
        public const string AutoRefreshOnText = "Auto Refresh: On";
        public const string AutoRefreshOffText = "Auto Refresh: Off";
    }
}
