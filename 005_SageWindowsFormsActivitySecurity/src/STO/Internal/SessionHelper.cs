/*
 * Returns the session stored globally in the working set if it holds a system connection;
 * otherwise it returns a session from SessionFactoryLoader.
 */
using System;
using Sage.AOF;
using Sage.Business.AOF;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    static class SessionHelper
    {
        public static ISession RetrieveSession()
        {
            WorkingSet ws = new WorkingSet();
            return RetrieveSession(ws);
        }

        public static ISession RetrieveSession(WorkingSet ws)
        {
            ISession session = null;

            if (ws.Contains(Sage.AOF.Constants.Session, WorkingSetScope.Global))
            {
                session = ws.GetValue(Sage.AOF.Constants.Session, WorkingSetScope.Global) as ISession;
            }

            // A stored session with no SystemConnection object, or no stored session at all, is
            // passed over in favour of one from the loader.
            if (session != null && session.GetObject("SystemConnection") != null)
            {
                return session;
            }

            return SessionFactoryLoader.GetSession();
        }
    }
}
