// Stand-in for Sage.PInvoke.OPENFILENAMEFlags of the maker's Sage.PInvoke library: the Win32 OFN_* flag values.
using System;

namespace Sage.PInvoke
{
    [Flags]
    public enum OPENFILENAMEFlags
    {
        OFN_READONLY = 0x1,
        OFN_OVERWRITEPROMPT = 0x2,
        OFN_HIDEREADONLY = 0x4,
        OFN_NOCHANGEDIR = 0x8,
        OFN_SHOWHELP = 0x10,
        OFN_NOVALIDATE = 0x100,
        OFN_ALLOWMULTISELECT = 0x200,
        /// <summary>No Win32 flag of its own; takes the bit of OFN_EXTENSIONDIFFERENT.</summary>
        OFN_ADDEXTENSION = 0x400,
        OFN_PATHMUSTEXIST = 0x800,
        OFN_FILEMUSTEXIST = 0x1000,
        OFN_CREATEPROMPT = 0x2000,
        OFN_NODEREFERENCELINKS = 0x100000
    }
}
