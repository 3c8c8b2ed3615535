// Stand-in for Sage.PInvoke.ShowWindowCommand of the maker's Sage.PInvoke library: Win32 SW_* values.
namespace Sage.PInvoke
{
    public enum ShowWindowCommand
    {
        SW_HIDE = 0,
        SW_SHOWNORMAL = 1,
        SW_SHOWMINIMIZED = 2,
        SW_SHOWMAXIMIZED = 3
    }
}
