// Stand-in for Sage.Business.Security.SecurityServices of the maker's Sage.Business.Security
// library: the user logged on in this process.
using System.Data;
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public static class SecurityServices
    {
        private static string s_currentUser;

        /// <summary>The id of the user logged on; null before a logon.</summary>
        public static string CurrentUserIdentifier()
        {
            return s_currentUser;
        }

        /// <summary>Every role of the store.</summary>
        public static DataTable AllRoles(Sage.AOF.ISession session)
        {
            return SecurityStore.Load(EntityServiceFactory.Create(session)).Tables["Roles"];
        }

        /// <summary>Every user of the store.</summary>
        public static DataTable AllUsers(Sage.AOF.ISession session)
        {
            return SecurityStore.Load(EntityServiceFactory.Create(session)).Tables["Users"];
        }

        public static void SetCurrentUser(string userId)
        {
            s_currentUser = userId;
        }

        /// <summary>The logged-on user's password as the token other processes log on with.</summary>
        public static string CurrentUserAuthenticationToken()
        {
            UserServices users = new UserServices { SessionInfo = SessionFactoryLoader.GetSession() };
            users.GetUserById(s_currentUser);
            return users.CachedUserClass == null ? string.Empty : users.CachedUserClass.Password;
        }

        /// <summary>
        /// Whether the user logged on may do the activity: with no one logged on security is off;
        /// a security administrator may do all; others through a role related to the activity.
        /// </summary>
        public static bool AccessAllowed(string activityName)
        {
            if (s_currentUser == null)
            {
                return true;
            }
            IEntityService es = EntityServiceFactory.Create(SessionFactoryLoader.GetSession());
            DataSet ds = SecurityStore.Load(es);
            string admin = RoleClass.GetIdFromName(es, "Security Administrator");
            DataRow activity = SecurityStore.Find(ds.Tables["Activities"], "ActivityName", activityName);
            foreach (DataRow userRole in ds.Tables[SecurityStore.Relations].Select("Kind = 'RoleUser' AND ChildId = '" + s_currentUser + "'"))
            {
                string role = (string)userRole["ParentId"];
                if (role == admin || (activity != null && ds.Tables[SecurityStore.Relations].Select(
                    "Kind = 'RoleActivity' AND ParentId = '" + role + "' AND ChildId = '" + activity[0] + "'").Length > 0))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
