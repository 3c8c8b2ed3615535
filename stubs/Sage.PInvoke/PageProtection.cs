// Stand-in for Sage.PInvoke.PageProtection of the maker's Sage.PInvoke library: Win32 PAGE_* flags.
namespace Sage.PInvoke
{
    [System.Flags]
    public enum PageProtection : uint
    {
        ReadOnly = 0x02,
        ReadWrite = 0x04
    }
}
