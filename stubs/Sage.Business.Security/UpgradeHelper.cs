// Stand-in for Sage.Business.Security.STO.UpgradeHelper of the maker's security library: the
// activity securing a file, held by one role and the Application Administrator.
using System.IO;
using Sage.Business.AOF;

namespace Sage.Business.Security.STO
{
    public class UpgradeHelper
    {
        /// <summary>The file's activity (its old one, else "<company> > <file>") given to the role; returns its name.</summary>
        public string CreateActivity(string oldActivityName, string file, string company, string roleName, bool upgrade)
        {
            string name = string.IsNullOrEmpty(oldActivityName) ? company + " > " + Path.GetFileName(file) : oldActivityName;
            ActivityServices activities = GetSecurityActivity(name);
            if (activities == null)
            {
                activities = new ActivityServices { SessionInfo = SessionFactoryLoader.GetSession() };
                activities.NewActivity();
                activities.CachedActivity.ActivityName = name;
            }
            foreach (System.Data.DataRow role in activities.CachedActivityRoles.Rows)
            {
                activities.ActivityRolesRelations.RemoveAssociationById((string)role["ParentId"]);
            }
            activities.ActivityRolesRelations.AddAssociationById(RoleClass.GetIdFromName(activities.EntityService, roleName));
            activities.ActivityRolesRelations.AddAssociationById(RoleClass.GetIdFromName(activities.EntityService, "Application Administrator"));
            activities.SaveActivity();
            return name;
        }

        /// <summary>The activity of that name, cached in its services; null when there is none.</summary>
        public static ActivityServices GetSecurityActivity(string activityName)
        {
            ActivityServices activities = new ActivityServices { SessionInfo = SessionFactoryLoader.GetSession() };
            activities.GetActivityByName(activityName);
            return activities.CachedActivity == null ? null : activities;
        }
    }
}
