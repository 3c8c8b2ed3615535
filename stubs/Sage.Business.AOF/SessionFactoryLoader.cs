// Stand-in for Sage.Business.AOF.SessionFactoryLoader of the maker's Sage.Business.AOF library: a
// session whose "SystemConnection" is the security database, here the file
// <ApplicationData>/Sage/Security/SecurityStore.xml.
using System;
using System.IO;
using Sage.AOF;

namespace Sage.Business.AOF
{
    public static class SessionFactoryLoader
    {
        private class SystemSession : ISession
        {
            public object GetObject(string name)
            {
                return name == "SystemConnection" ? Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData), "Sage", "Security", "SecurityStore.xml") : null;
            }
        }

        public static ISession GetSession()
        {
            return new SystemSession();
        }
    }
}
