// Stand-in for Sage.Business.ELNETIA.CompanySecurityRole of the maker's Sage.Business.ELNETIA
// library: each company has a security role named "<company> [<data folder>]".
using System.Data;
using Sage.AOF;
using Sage.Business.Security;

namespace Sage.Business.ELNETIA
{
    public class CompanySecurityRole
    {
        private readonly ISession m_session;

        public CompanySecurityRole(ISession session)
        {
            m_session = session;
        }

        public static string CompanyToRoleName(string companyName, string path)
        {
            return companyName + " [" + path + "]";
        }

        public string RoleToCompanyName(string roleName)
        {
            int i = roleName.LastIndexOf(" [");
            return i < 0 ? roleName : roleName.Substring(0, i);
        }

        public string RoleToCompanyPath(string roleName)
        {
            int i = roleName.LastIndexOf(" [");
            return i < 0 || !roleName.EndsWith("]") ? string.Empty : roleName.Substring(i + 2, roleName.Length - i - 3);
        }

        public bool CompanyRoleExists(string companyName, string path)
        {
            RoleServices roles = new RoleServices { SessionInfo = m_session };
            roles.GetRoleByName(CompanyToRoleName(companyName, path));
            return roles.CachedRole != null;
        }

        /// <summary>Makes the role of each company that has none.</summary>
        public void AddMissingCompanyRoles()
        {
            foreach (DataRow company in new CompanyManagementService().GetValidCompaniesandFolders().Rows)
            {
                string name = (string)company["CompanyName"], path = (string)company["DataFolderPath"];
                if (!CompanyRoleExists(name, path))
                {
                    RoleServices roles = new RoleServices { SessionInfo = m_session };
                    roles.NewRole();
                    roles.CachedRole.RoleName = CompanyToRoleName(name, path);
                    roles.CachedRole.Description = (string)company["Description"];
                    roles.SaveRole();
                }
            }
        }

        /// <summary>Drops the database login from each company database's users.</summary>
        public void RemoveDatabaseUserFromDatabases(string databaseUser)
        {
            DataTable companies = new CompanyManagementService().GetValidCompaniesandFolders();
            foreach (DataRow company in companies.Rows)
            {
                company["DatabaseUsers"] = string.Join(";", System.Array.FindAll(((string)company["DatabaseUsers"]).Split(';'),
                    u => u.Length > 0 && u != databaseUser));
            }
            if (System.IO.File.Exists(CompanyManagementService.CompaniesFile))
            {
                companies.WriteXml(CompanyManagementService.CompaniesFile);
            }
        }
    }
}
