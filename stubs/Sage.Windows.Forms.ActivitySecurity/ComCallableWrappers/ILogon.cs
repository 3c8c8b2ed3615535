// Stand-in for Sage.Windows.Forms.ActivitySecurity.ComCallableWrappers.ILogon of the maker's base
// security framework: the logon that COM clients call with their window's handle.
using System;
using System.Runtime.InteropServices;

namespace Sage.Windows.Forms.ActivitySecurity.ComCallableWrappers
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILogon
    {
        bool Logon(IntPtr ownerHandle);
    }
}
