// Stand-in for Sage.Business.ELNETIA.CompanyManagementService of the maker's Sage.Business.ELNETIA
// library: the companies with their data folders, kept in <ApplicationData>/Sage/Companies.xml
// (table Companies: CompanyId, CompanyName, Description, DataFolderPath, DatabaseUsers).
using System;
using System.Data;
using System.IO;

namespace Sage.Business.ELNETIA
{
    public class CompanyManagementService
    {
        public static string CompaniesFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Companies.xml"); }
        }

        public DataTable GetValidCompaniesandFolders()
        {
            DataTable companies = new DataTable("Companies");
            foreach (string column in new[] { "CompanyId", "CompanyName", "Description", "DataFolderPath", "DatabaseUsers" })
            {
                companies.Columns.Add(column).DefaultValue = string.Empty;
            }
            if (File.Exists(CompaniesFile))
            {
                companies.ReadXml(CompaniesFile);
            }
            return companies;
        }
    }
}
