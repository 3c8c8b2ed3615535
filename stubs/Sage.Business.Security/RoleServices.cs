// Stand-in for Sage.Business.Security.RoleServices of the maker's Sage.Business.Security library:
// finds, creates and saves roles of the store; CachedRole is null when a lookup finds none.
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class RoleServices
    {
        public IEntityService EntityService { get; set; }

        public RoleClass CachedRole { get; private set; }

        public void GetRoleByName(string roleName)
        {
            System.Data.DataRow row = SecurityStore.Find(EntityService, "Roles", RoleClass.RoleIdentifierName, roleName);
            CachedRole = row == null ? null : new RoleClass(row);
        }

        public void NewRole()
        {
            CachedRole = new RoleClass(SecurityStore.NewRow(EntityService, "Roles"));
        }

        public void SaveRole()
        {
            SecurityStore.SaveRow(EntityService, CachedRole.Row);
        }
    }
}
