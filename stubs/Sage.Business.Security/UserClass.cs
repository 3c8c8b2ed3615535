// Stand-in for Sage.Business.Security.UserClass of the maker's Sage.Business.Security library: a user of the store.
using System.Data;

namespace Sage.Business.Security
{
    public class UserClass
    {
        public const string UniqueRowIdentifierColumnName = "UserId";
        public const string RetrieveSageUserParameter = "UserName";
        public const string UserDescriptionColumnName = "Description";

        internal UserClass(DataRow row)
        {
            Row = row;
        }

        public UserClass()
        {
        }

        /// <summary>Works on the values of a row of a user table.</summary>
        public void LoadValues(DataRow row)
        {
            Row = row;
        }

        /// <summary>The database login linked to the user; empty when none.</summary>
        public string LinkedDatabaseUser
        {
            get { return (string)Row["LinkedDatabaseUser"]; }
            set { Row["LinkedDatabaseUser"] = value; }
        }

        internal DataRow Row { get; private set; }

        public string UserId
        {
            get { return (string)Row["UserId"]; }
        }

        public string UserName
        {
            get { return (string)Row["UserName"]; }
            set { Row["UserName"] = value; }
        }

        public string Password
        {
            get { return (string)Row["Password"]; }
            set { Row["Password"] = value; }
        }

        public string Description
        {
            get { return (string)Row["Description"]; }
            set { Row["Description"] = value; }
        }
    }
}
