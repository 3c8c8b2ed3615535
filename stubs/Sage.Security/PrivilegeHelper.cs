// Stand-in for Sage.Security.PrivilegeHelper of the maker's Sage.Security library. Asks the
// platform whether the current user is an administrator (on Windows the Administrators group;
// under Mono on Unix, membership of the root group).
using System.Security.Principal;

namespace Sage.Security
{
    public static class PrivilegeHelper
    {
        public static bool DoesCurrentUserHaveAdminRights()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
