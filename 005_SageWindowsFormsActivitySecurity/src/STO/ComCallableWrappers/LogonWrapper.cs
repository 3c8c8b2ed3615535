/*
 * Exposes a COM-creatable logon entry point that turns a native window handle into a WinForms
 * owner and hands the logon prompt to LogonHelper, returning its result.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.Windows.Forms.ActivitySecurity.STO.ComCallableWrappers
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Sage.STO.ActivitySecurity.WinForms.Logon.v1")]
    [Guid("2A00CB83-F5C9-4c9a-9562-0A67E851B052")]
    public sealed class LogonWrapper : Sage.Windows.Forms.ActivitySecurity.ComCallableWrappers.ILogon
    {
        bool Sage.Windows.Forms.ActivitySecurity.ComCallableWrappers.ILogon.Logon(System.IntPtr ownerHandle)
        {
            bool isLoggedOn = false;
            if (ownerHandle == System.IntPtr.Zero)
            {
                isLoggedOn = LogonHelper.Logon(null);
            }
            else
            {
                // Control.FromHandle returns null when the handle is not a WinForms control in
                // this process, so such callers also pass a null owner.
                Control owner = Control.FromHandle(ownerHandle);
                isLoggedOn = LogonHelper.Logon(owner);
            }

            return isLoggedOn;
        }
    }
}
