// Stand-in for Sage.Data.ELNETIA.ELNETIASessionFactory of the maker's libraries: the current session
// is the ELNETIASession the host put into the global working set under Sage.AOF.Constants.Session.
using System;
using Sage.AOF;

namespace Sage.Data.ELNETIA
{
    public static class ELNETIASessionFactory
    {
        public static ELNETIASession GetELNETIASession()
        {
            ELNETIASession session = new WorkingSet().GetValue(Constants.Session, WorkingSetScope.Global) as ELNETIASession;
            if (session == null)
            {
                throw new InvalidOperationException("No company session has been opened.");
            }
            return session;
        }
    }
}
