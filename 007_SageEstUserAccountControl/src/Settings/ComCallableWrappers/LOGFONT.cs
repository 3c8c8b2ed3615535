/*
 * Mirrors the Win32 LOGFONT structure for interop: five ints, eight bytes and a face name, laid
 * out in declaration order.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    struct LOGFONT
    {
        public int      lfHeight;
        public int      lfWidth;
        public int      lfEscapement;
        public int      lfOrientation;
        public int      lfWeight;
        public byte     lfItalic;
        public byte     lfUnderline;
        public byte     lfStrikeout;
        public byte     lfCharSet;
        public byte     lfOutPrecision;
        public byte     lfClipPrecision;
        public byte     lfQuality;
        public byte     lfPitchAndFamily;
        /// <summary>
        /// ByValTStr with SizeConst 32 embeds the name inline as 32 characters, including the
        /// terminator, and a longer name is cut. CharSet.Auto selects Unicode on current Windows,
        /// so the field takes 64 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
        public string   lfFaceName;
    }
}
