// Stand-in for Sage.Business.Security.RoleUserRelationClass of the maker's Sage.Business.Security
// library: the role-user relations of the store.
using System.Data;
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class RoleUserRelationClass
    {
        internal IEntityService EntityService { get; private set; }

        public void SetEntityService(IEntityService entityService)
        {
            EntityService = entityService;
        }

        /// <summary>The relation rows of the role's users.</summary>
        public DataTable GetAssociations(string roleId)
        {
            RoleServices roles = new RoleServices { EntityService = EntityService };
            roles.GetRoleById(roleId);
            return roles.CachedRole == null ? new DataTable() : roles.CachedRoleUsers;
        }
    }
}
