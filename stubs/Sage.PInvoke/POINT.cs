// Stand-in for Sage.PInvoke.POINT of the maker's Sage.PInvoke library: the Win32 POINT.
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
