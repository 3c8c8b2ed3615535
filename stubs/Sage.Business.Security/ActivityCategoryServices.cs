// Stand-in for Sage.Business.Security.ActivityCategoryServices of the maker's Sage.Business.Security
// library: finds, creates, saves and deletes activity categories with their activities and roles;
// CachedActivityCategory is null when a lookup finds none.
using System.Data;
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class ActivityCategoryServices
    {
        public IEntityService EntityService { get; set; }

        public ActivityCategoryClass CachedActivityCategory { get; private set; }

        public IRelationsServices CategoryActivitiesRelations { get; private set; }

        public IRelationsServices CategoryRolesRelations { get; private set; }

        public void GetActivityCategory(string activityCategoryId)
        {
            Cache(SecurityStore.Find(EntityService, "ActivityCategories", "ActivityCategoryId", activityCategoryId));
        }

        /// <summary>The categories directly under a category (under none for an empty id).</summary>
        public DataTable GetAllSubCategories(string parentActivityCategoryId)
        {
            DataTable categories = SecurityStore.Load(EntityService).Tables["ActivityCategories"];
            DataTable result = categories.Clone();
            foreach (DataRow row in categories.Rows)
            {
                if ((string)row["ParentActivityCategoryId"] == (parentActivityCategoryId ?? string.Empty))
                {
                    result.ImportRow(row);
                }
            }
            return result;
        }

        public void NewActivityCategory()
        {
            Cache(SecurityStore.NewRow(EntityService, "ActivityCategories"));
        }

        public void SaveActivityCategory()
        {
            SecurityStore.SaveRow(EntityService, CachedActivityCategory.Row,
                (RelationsServices)CategoryActivitiesRelations, (RelationsServices)CategoryRolesRelations);
        }

        /// <summary>Saves the category as one of the given application category's.</summary>
        public void SaveActivityCategory(string applicationActivityCategoryId)
        {
            CachedActivityCategory.Row["ApplicationActivityCategoryId"] = applicationActivityCategoryId ?? string.Empty;
            SaveActivityCategory();
        }

        public void DeleteActivityCategory()
        {
            SecurityStore.DeleteRow(EntityService, CachedActivityCategory.Row);
            Cache(null);
        }

        private void Cache(DataRow row)
        {
            CachedActivityCategory = row == null ? null : new ActivityCategoryClass(row);
            CategoryActivitiesRelations = row == null ? null : new RelationsServices(row, "CategoryActivity", true);
            CategoryRolesRelations = row == null ? null : new RelationsServices(row, "CategoryRole", true);
        }
    }
}
