// Stand-in for Sage.Business.ELNETIA.AccountingConnectionInfo of the maker's Sage.Business.ELNETIA library.
using Sage.Data.AOF;

namespace Sage.Business.ELNETIA
{
    public class AccountingConnectionInfo : IConnectionInfo
    {
        public AccountingConnectionInfo(string dataFolderPath, string userName, string password)
        {
            DataFolderPath = dataFolderPath;
            UserName = userName;
        }

        public string DataFolderPath { get; private set; }

        public string UserName { get; private set; }
    }
}
