// Stand-in for Sage.Business.ELNETIA.ELNETIASession of the maker's Sage.Business.ELNETIA library: the
// session of a user in a company; its SystemConnection is the security store of SessionFactoryLoader.
using Sage.AOF;
using Sage.Business.AOF;

namespace Sage.Business.ELNETIA
{
    public class ELNETIASession : ISession
    {
        public string Company { get; set; }
        public string CompanyDataFolder { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public object GetObject(string name)
        {
            return SessionFactoryLoader.GetSession().GetObject(name);
        }
    }
}
