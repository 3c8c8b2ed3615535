// Stand-in for Sage.PInvoke.WINDOWPLACEMENT of the maker's Sage.PInvoke library: the Win32 WINDOWPLACEMENT.
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        public uint length;
        public uint flags;
        public uint showCmd;
        public POINT ptMinPosition;
        public POINT ptMaxPosition;
        public Rect rcNormalPosition;
    }
}
