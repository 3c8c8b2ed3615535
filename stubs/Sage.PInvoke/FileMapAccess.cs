// Stand-in for Sage.PInvoke.FileMapAccess of the maker's Sage.PInvoke library: Win32 FILE_MAP_* flags.
namespace Sage.PInvoke
{
    [System.Flags]
    public enum FileMapAccess : uint
    {
        Write = 0x02,
        Read = 0x04
    }
}
