// Stand-in for Sage.PInvoke.SystemFolder of the maker's Sage.PInvoke library: the Win32 CSIDL values of shell folders.
namespace Sage.PInvoke
{
    public enum SystemFolder
    {
        Desktop = 0x0000,
        MyDocumentsRoot = 0x0005,
        Favorites = 0x0006,
        RecentPlaces = 0x0008,
        MyComputer = 0x0011
    }
}
