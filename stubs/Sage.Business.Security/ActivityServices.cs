// Stand-in for Sage.Business.Security.ActivityServices of the maker's Sage.Business.Security
// library: finds, creates, saves and deletes activities with their roles; CachedActivity is null
// when a lookup finds none, and deleting with none cached does nothing.
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class ActivityServices
    {
        public IEntityService EntityService { get; set; }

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
