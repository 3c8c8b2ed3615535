// Stand-in for Sage.Business.Security.ActivityServices of the maker's Sage.Business.Security
// library: finds, creates, saves and deletes activities with their roles; CachedActivity is null
// when a lookup finds none, and deleting with none cached does nothing.
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class ActivityServices
    {
        public IEntityService EntityService { get; set; }

        public Sage.AOF.ISession SessionInfo
        {
            get { return EntityService.Session; }
            set { EntityService = EntityServiceFactory.Create(value); }
        }

        /// <summary>The activity whose holders may enable and disable activities.</summary>
        public const string UpdateActivityName = "Security > Update Activity";

        public ActivityClass CachedActivity { get; private set; }

        public IRelationsServices ActivityRolesRelations { get; private set; }

        /// <summary>Finds the activity of an application's task by its alternate id (abbreviation and task id).</summary>
        public void GetActivityByTask(short taskId, string applicationAbbreviation)
        {
            GetActivityByAlternateId(applicationAbbreviation + taskId);
        }

        public void GetActivityByAlternateId(string alternateActivityId)
        {
            Cache(SecurityStore.Find(EntityService, "Activities", "AlternateActivityId", alternateActivityId));
        }

        public void GetActivityByName(string activityName)
        {
            Cache(SecurityStore.Find(EntityService, "Activities", "ActivityName", activityName));
        }

        /// <summary>The cached activity's role-activity relations, with each role's name.</summary>
        public System.Data.DataTable CachedActivityRoles
        {
            get
            {
                System.Data.DataTable rows = ((RelationsServices)ActivityRolesRelations).GetRows();
                rows.Columns.Add(RoleClass.RoleIdentifierName);
                foreach (System.Data.DataRow row in rows.Select())
                {
                    System.Data.DataRow role = SecurityStore.Find(CachedActivity.Row.Table.DataSet.Tables["Roles"], "SecurityRoleId", (string)row["ParentId"]);
                    row[RoleClass.RoleIdentifierName] = role == null ? string.Empty : role[RoleClass.RoleIdentifierName];
                }
                return rows;
            }
        }

        /// <summary>The activities related to a category.</summary>
        public System.Collections.Generic.List<ActivityClass> GetActivitiesByCategory(string categoryId)
        {
            System.Data.DataSet ds = SecurityStore.Load(EntityService);
            System.Collections.Generic.List<ActivityClass> list = new System.Collections.Generic.List<ActivityClass>();
            foreach (System.Data.DataRow relation in ds.Tables[SecurityStore.Relations].Rows)
            {
                if ((string)relation["Kind"] == "CategoryActivity" && (string)relation["ParentId"] == categoryId)
                {
                    System.Data.DataRow row = SecurityStore.Find(ds.Tables["Activities"], "ActivityId", (string)relation["ChildId"]);
                    if (row != null)
                    {
                        list.Add(new ActivityClass(row));
                    }
                }
            }
            return list;
        }

        /// <summary>Disables (or enables) each named activity.</summary>
        public void BatchEnableDisableActivities(System.Collections.Specialized.StringCollection activityNames, bool disable)
        {
            foreach (string name in activityNames)
            {
                GetActivityByName(name);
                if (CachedActivity != null)
                {
                    CachedActivity.Disabled = disable;
                    SaveActivity();
                }
            }
        }

        public void NewActivity()
        {
            Cache(SecurityStore.NewRow(EntityService, "Activities"));
        }

        public void SaveActivity()
        {
            SecurityStore.SaveRow(EntityService, CachedActivity.Row, (RelationsServices)ActivityRolesRelations);
        }

        public void DeleteActivity()
        {
            if (CachedActivity != null)
            {
                SecurityStore.DeleteRow(EntityService, CachedActivity.Row);
                Cache(null);
            }
        }

        private void Cache(System.Data.DataRow row)
        {
            CachedActivity = row == null ? null : new ActivityClass(row);
            ActivityRolesRelations = row == null ? null : new RelationsServices(row, "RoleActivity", false);
        }
    }
}
