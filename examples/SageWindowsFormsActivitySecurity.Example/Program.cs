using System;
using Microsoft.Win32;
using Sage.ActivitySecurity.Migration.MINOVIO;
using Sage.Business.AOF;
using Sage.Configuration;
using Sage.Windows.Forms.ActivitySecurity.ComCallableWrappers;
using Sage.Windows.Forms.ActivitySecurity.STO;
using Sage.Windows.Forms.ActivitySecurity.STO.ComCallableWrappers;
using Sage.Windows.Forms.Controls.HubControl;

namespace SageWindowsFormsActivitySecurity.Example
{
    /// <summary>
    /// Runs 005's hub tasks as the Configuration Hub does and its logon as a COM client does, one verb each.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : "";
            switch (verb)
            {
                case "update":
                    return RunHubTask(new SecurityUpdateConfigurationHubTask(), args.Length > 1 ? args[1] : null);
                case "migrate":
                    if (args.Length < 2)
                    {
                        break;
                    }
                    SecFileConverter.SecurityFilePath = args[1];
                    return RunHubTask(new SecurityUpgradeConfigurationHubTask(), args.Length > 2 ? args[2] : null);
                case "logon":
                    LogonHelper.useEnforceSecurityDirect = args.Length > 1 && args[1] == "enforce";
                    bool loggedOn = ((ILogon)new LogonWrapper()).Logon(IntPtr.Zero);
                    Console.WriteLine(loggedOn ? "logged on as user id " + Sage.Business.Security.SecurityServices.CurrentUserIdentifier : "not logged on");
                    return loggedOn ? 0 : 1;
            }
            Console.WriteLine("usage: update [sqlServerMachine]");
            Console.WriteLine("       migrate <legacySecurity.xml> [sqlServerMachine]");
            Console.WriteLine("       logon [enforce]");
            return 2;
        }

        /// <summary>Lists the task as the hub would, runs it and prints the state it reports.</summary>
        private static int RunHubTask(WizardTasksBase task, string sqlServer)
        {
            if (sqlServer != null)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Paths.Sql.RegistryKey))
                {
                    key.SetValue("ServerLocation", sqlServer);
                }
            }
            Console.WriteLine("security store: " + SessionFactoryLoader.GetSession().GetObject("SystemConnection"));
            if (!task.IsTaskDisplayed())
            {
                Console.WriteLine("not shown: the SQL server location '" + Paths.Sql.GetServerLocation() + "' is not this machine");
                return 1;
            }
            string state = "no state reported";
            task.UpdateTasksStatus += (sender, e) => state = e.TaskId + ": " + e.State;
            task.InvokeTask();
            Console.WriteLine(state);
            return 0;
        }
    }
}
