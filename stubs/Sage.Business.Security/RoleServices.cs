// Stand-in for Sage.Business.Security.RoleServices of the maker's Sage.Business.Security library:
// finds, creates and saves roles of the store; CachedRole is null when a lookup finds none.
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class RoleServices
    {
        public IEntityService EntityService { get; set; }

        public Sage.AOF.ISession SessionInfo
        {
            get { return EntityService.Session; }
            set { EntityService = EntityServiceFactory.Create(value); }
        }

        public RoleClass CachedRole { get; private set; }

        /// <summary>The role's users (role-user relations, removed ones kept as deleted rows).</summary>
        public IRelationsServices RoleUsersRelations { get; private set; }

        public System.Data.DataTable CachedRoleUsers
        {
            get { return ((RelationsServices)RoleUsersRelations).GetRows(); }
        }

        public void GetRoleByName(string roleName)
        {
            Cache(SecurityStore.Find(EntityService, "Roles", RoleClass.RoleIdentifierName, roleName));
        }

        public void GetRoleById(string roleId)
        {
            Cache(SecurityStore.Find(EntityService, "Roles", "SecurityRoleId", roleId));
        }

        public void NewRole()
        {
            Cache(SecurityStore.NewRow(EntityService, "Roles"));
        }

        public void SaveRole()
        {
            SecurityStore.SaveRow(EntityService, CachedRole.Row, (RelationsServices)RoleUsersRelations);
        }

        /// <summary>A role needs a name.</summary>
        public bool VerifyRole()
        {
            return CachedRole != null && !string.IsNullOrEmpty(CachedRole.RoleName);
        }

        public void DeleteRole()
        {
            SecurityStore.DeleteRow(EntityService, CachedRole.Row);
            Cache(null);
        }

        private void Cache(System.Data.DataRow row)
        {
            CachedRole = row == null ? null : new RoleClass(row);
            RoleUsersRelations = row == null ? null : new RelationsServices(row, "RoleUser", true);
        }
    }
}
