// Stand-in for Sage.Windows.Forms.ActivitySecurity.RoleSetup of the maker's security framework:
// Role Setup over every role.
using System.Windows.Forms;
using Sage.AOF;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public static class RoleSetup
    {
        public static DialogResult ShowDialog(ISession session, IWin32Window parent, ExtendSecurityAdmin extender)
        {
            return new FilteredRoleSetup(null, string.Empty, "Role Setup", string.Empty, false).ShowDialog(session, parent, null, extender);
        }
    }
}
