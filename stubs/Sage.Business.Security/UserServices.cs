// Stand-in for Sage.Business.Security.UserServices of the maker's Sage.Business.Security library:
// finds, creates and saves users of the store with their roles.
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class UserServices
    {
        public IEntityService EntityService { get; set; }

        public Sage.AOF.ISession SessionInfo
        {
            get { return EntityService.Session; }
            set { EntityService = EntityServiceFactory.Create(value); }
        }

        public UserClass CachedUserClass { get; private set; }

        public IRelationsServices UserRolesRelations { get; private set; }

        public void GetUserByName(string userName)
        {
            Cache(SecurityStore.Find(EntityService, "Users", "UserName", userName));
        }

        public void GetUserById(string userId)
        {
            Cache(SecurityStore.Find(EntityService, "Users", "UserId", userId));
        }

        /// <summary>Whether the cached user was made by NewUser and not yet saved.</summary>
        public bool CachedUserIsNew()
        {
            return CachedUserClass.Row.RowState == System.Data.DataRowState.Detached;
        }

        public void DeleteUser()
        {
            SecurityStore.DeleteRow(EntityService, CachedUserClass.Row);
            Cache(null);
        }

        public void NewUser()
        {
            Cache(SecurityStore.NewRow(EntityService, "Users"));
        }

        public void SaveUser()
        {
            SecurityStore.SaveRow(EntityService, CachedUserClass.Row, (RelationsServices)UserRolesRelations);
        }

        private void Cache(System.Data.DataRow row)
        {
            CachedUserClass = row == null ? null : new UserClass(row);
            UserRolesRelations = row == null ? null : new RelationsServices(row, "RoleUser", false);
        }
    }
}
