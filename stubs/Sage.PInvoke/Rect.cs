// Stand-in for Sage.PInvoke.Rect of the maker's Sage.PInvoke library: the Win32 RECT.
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public int Width
        {
            get { return right - left; }
        }

        public int Height
        {
            get { return bottom - top; }
        }
    }
}
