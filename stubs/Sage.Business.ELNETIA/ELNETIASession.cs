// Stand-in for Sage.Data.ELNETIA.ELNETIASession of the maker's libraries: the session of a user in a
// company; its SystemConnection is the security store of SessionFactoryLoader, its
// CompanyDataFolderConnection the company data folder (which holds the job-cost database JobCost.db).
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.ELNETIA;
using Sage.Data.AOF;

namespace Sage.Data.ELNETIA
{
    public class ELNETIASession : ISession
    {
        public string Company { get; set; }
        public string CompanyDataFolder { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public IConnectionInfo CompanyDataFolderConnection
        {
            get { return new AccountingConnectionInfo(CompanyDataFolder, UserName, Password); }
        }

        public object GetObject(string name)
        {
            return name == "CompanyDataFolderConnection" ? CompanyDataFolderConnection : SessionFactoryLoader.GetSession().GetObject(name);
        }
    }
}
