// Stand-in for Sage.Business.Security.RoleClass of the maker's Sage.Business.Security library: a role of the store.
using System.Data;

namespace Sage.Business.Security
{
    public class RoleClass
    {
        /// <summary>The column holding the role's name.</summary>
        public const string RoleIdentifierName = "SRRLNAM";

        internal RoleClass(DataRow row)
        {
            Row = row;
        }

        public RoleClass()
        {
        }

        /// <summary>The id of the role with that name; empty when there is none.</summary>
        public static string GetIdFromName(Sage.Business.AOF.IEntityService entityService, string name)
        {
            DataRow row = SecurityStore.Find(entityService, "Roles", RoleIdentifierName, name);
            return row == null ? string.Empty : (string)row["SecurityRoleId"];
        }

        /// <summary>Works on the values of a row of a role table.</summary>
        public void LoadValues(DataRow row)
        {
            Row = row;
        }

        public void SaveValues(DataRow row)
        {
            if (row != Row)
            {
                row[RoleIdentifierName] = RoleName;
                row["SecurityRoleId"] = SecurityRoleId;
            }
        }

        internal DataRow Row { get; private set; }

        public string SecurityRoleId
        {
            get { return (string)Row["SecurityRoleId"]; }
            set { Row["SecurityRoleId"] = value; }
        }

        public string RoleName
        {
            get { return (string)Row[RoleIdentifierName]; }
            set { Row[RoleIdentifierName] = value; }
        }

        public string Description
        {
            get { return (string)Row["Description"]; }
            set { Row["Description"] = value; }
        }
    }
}
