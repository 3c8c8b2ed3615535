// Stand-in for Sage.Business.Security.ActivityCategoryClass of the maker's Sage.Business.Security
// library: an activity category, ordered among the categories of its parent.
using System.Data;
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class ActivityCategoryClass
    {
        /// <summary>The column holding the category's name.</summary>
        public const string ActivityCategoryNameColumn = "ActivityCategoryName";

        internal ActivityCategoryClass(DataRow row)
        {
            Row = row;
        }

        internal DataRow Row { get; private set; }

        /// <summary>The id of the category with that name; empty when there is none.</summary>
        public static string GetIdFromName(IEntityService entityService, string name)
        {
            DataRow row = SecurityStore.Find(entityService, "ActivityCategories", ActivityCategoryNameColumn, name);
            return row == null ? string.Empty : (string)row["ActivityCategoryId"];
        }

        public string ActivityCategoryId
        {
            get { return (string)Row["ActivityCategoryId"]; }
        }

        public string ActivityCategoryName
        {
            get { return (string)Row[ActivityCategoryNameColumn]; }
            set { Row[ActivityCategoryNameColumn] = value; }
        }

        public string DisplayName
        {
            get { return (string)Row["DisplayName"]; }
            set { Row["DisplayName"] = value; }
        }

        public string Description
        {
            get { return (string)Row["Description"]; }
            set { Row["Description"] = value; }
        }

        public short RelativeOrdering
        {
            get { return (short)Row["RelativeOrdering"]; }
            set { Row["RelativeOrdering"] = value; }
        }

        public string ParentActivityCategoryId
        {
            get { return (string)Row["ParentActivityCategoryId"]; }
            set { Row["ParentActivityCategoryId"] = value ?? string.Empty; }
        }

        public bool Displayed
        {
            get { return (bool)Row["Displayed"]; }
            set { Row["Displayed"] = value; }
        }

        public bool Tracked
        {
            get { return (bool)Row["Tracked"]; }
            set { Row["Tracked"] = value; }
        }
    }
}
