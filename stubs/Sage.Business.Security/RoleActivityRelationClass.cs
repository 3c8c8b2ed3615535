// Stand-in for Sage.Business.Security.RoleActivityRelationClass of the maker's Sage.Business.Security
// library: names the columns of role-activity relation rows.
namespace Sage.Business.Security
{
    public class RoleActivityRelationClass
    {
        /// <summary>The column holding the role's id.</summary>
        public string ParentColumnName()
        {
            return "ParentId";
        }
    }
}
