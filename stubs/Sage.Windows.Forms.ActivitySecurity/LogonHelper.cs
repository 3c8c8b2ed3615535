// Stand-in for Sage.Windows.Forms.ActivitySecurity.LogonHelper of the maker's base security
// framework. The Windows user is logged on at once when the security store knows them without a
// password and security is not enforced directly; otherwise a logon form asks for a user of the
// store and its password. The user logged on becomes SecurityServices.CurrentUserIdentifier.
using System;
using System.Windows.Forms;
using Sage.Business.AOF;
using Sage.Business.Security;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public static class LogonHelper
    {
        public static bool useEnforceSecurityDirect;

        public static bool Logon(IWin32Window owner)
        {
            UserServices users = new UserServices();
            users.EntityService = EntityServiceFactory.Create(SessionFactoryLoader.GetSession());
            users.GetUserByName(Environment.UserName);
            if (!useEnforceSecurityDirect && users.CachedUserClass != null && users.CachedUserClass.Password.Length == 0)
            {
                SecurityServices.SetCurrentUser(users.CachedUserClass.UserId);
                return true;
            }
            using (LogonForm form = new LogonForm())
            {
                form.UserName = Environment.UserName;
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                users.GetUserByName(form.UserName);
                if (users.CachedUserClass == null || users.CachedUserClass.Password != form.Password)
                {
                    return false;
                }
                SecurityServices.SetCurrentUser(users.CachedUserClass.UserId);
                return true;
            }
        }
    }
}
