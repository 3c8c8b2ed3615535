// Stand-in for Sage.ActivitySecurity.STO.SecurityConstants of the maker's security library: the
// names of the system roles, activities and categories.
namespace Sage.ActivitySecurity.STO
{
    public static class SecurityConstants
    {
        public const string SecurityAdministratorRole = "Security Administrator";
        public const string ApplicationAdministratorRole = "Application Administrator";
        public const string CompanyActivity = "Company";
        public const string AddAndRemoveCompanyActivity = "Security > Add and Remove Companies";
        public const string TaskActivityCategory = "Tasks";
    }
}
