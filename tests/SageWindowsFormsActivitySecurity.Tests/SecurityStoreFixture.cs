/*
 * Base class for the store tests. Its constructor deletes the store and companies files, clears
 * the current user and writes this machine as the SQL server location in the current user's
 * registry; Dispose deletes that key again. Because these are shared files, a registry key and
 * static state, parallel test runs are turned off for the assembly.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Sage.Business.AOF;
using Sage.Business.Security;
using Sage.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SageWindowsFormsActivitySecurity.Tests
{
    /// <summary>Each test starts from a new security store, no companies and no one logged on; the SQL server is set to this machine.</summary>
    public abstract class SecurityStoreTest : IDisposable
    {
        protected SecurityStoreTest()
        {
            File.Delete(StorePath);
            File.Delete(Sage.Business.ELNETIA.CompanyManagementService.CompaniesFile);
            SecurityServices.SetCurrentUser(null);
            SetSqlServer(Environment.MachineName);
        }

        protected static string StorePath
        {
            // The store's file path is the session's SystemConnection object.
            get { return (string)SessionFactoryLoader.GetSession().GetObject("SystemConnection"); }
        }

        protected static IEntityService Entities
        {
            get { return EntityServiceFactory.Create(SessionFactoryLoader.GetSession()); }
        }

        protected static void SetSqlServer(string machine)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Paths.Sql.RegistryKey))
            {
                key.SetValue("ServerLocation", machine);
            }
        }

        protected static string RoleId(string name)
        {
            RoleServices roles = new RoleServices { EntityService = Entities };
            roles.GetRoleByName(name);
            // Returns null when no role has that name.
            return roles.CachedRole == null ? null : roles.CachedRole.SecurityRoleId;
        }

        public void Dispose()
        {
            // With false, no exception is raised if the key is already gone.
            Registry.CurrentUser.DeleteSubKeyTree(Paths.Sql.RegistryKey, false);
        }
    }
}
