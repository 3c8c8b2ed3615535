// Stand-in for Sage.UI.WindowsAPI.Win32Const of the maker's Sage.UI.WindowsAPI library: window message numbers.
namespace Sage.UI.WindowsAPI
{
    public static class Win32Const
    {
        public const int WM_CLOSE = 0x0010;
    }
}
