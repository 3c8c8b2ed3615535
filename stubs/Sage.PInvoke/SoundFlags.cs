// Stand-in for Sage.PInvoke.SoundFlags of the maker's Sage.PInvoke library: Win32 SND_* flags.
namespace Sage.PInvoke
{
    [System.Flags]
    public enum SoundFlags : uint
    {
        Sync = 0x0000,
        Async = 0x0001,
        NoWait = 0x2000,
        FileName = 0x20000
    }
}
