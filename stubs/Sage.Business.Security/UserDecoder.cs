// Stand-in for Sage.Business.Security.UserDecoder of the maker's Sage.Business.Security library:
// turns a user id into the user's name.
using System.Data;
using Sage.Business.AOF;

namespace Sage.Business.Security
{
    public class UserDecoder
    {
        private readonly IEntityService m_entityService;

        public UserDecoder(IEntityService entityService)
        {
            m_entityService = entityService;
        }

        public string Decode(string userId)
        {
            DataRow row = SecurityStore.Find(m_entityService, "Users", "UserId", userId);
            return row == null ? string.Empty : (string)row["UserName"];
        }
    }
}
