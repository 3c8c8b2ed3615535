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

        internal DataRow Row { get; private set; }

        public string SecurityRoleId
        {
            get { return (string)Row["SecurityRoleId"]; }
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
