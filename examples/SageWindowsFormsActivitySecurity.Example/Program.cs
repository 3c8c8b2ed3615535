/*
 * Runs one security job per verb: the two hub tasks, a logon through the COM wrapper, the three
 * setup dialogs, adding a company, enabling or disabling a category's task activities, the task
 * activity screen, file security setup and the list agents. Most verbs fetch a data session from
 * SessionFactoryLoader.GetSession() when they need one. When a verb's argument check fails, it
 * breaks out of the switch to the usage text and returns 2. Dialog verbs print the dialog's
 * result; the others return 0, or 1 where a helper reports a failure. Two verbs set static state
 * before calling in: migrate sets the security file path, and logon sets the enforcement flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;
using Sage.AOF;
using Sage.Business.ELNETIA;
using Sage.Data.ELNETIA;
using Sage.Business.Security;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using System.Windows.Forms;
using Sage.Windows.Forms.ActivitySecurity.MINOVIO;
using Sage.Windows.Forms.DataMaintenanceControl;
using Sage.Windows.Forms.EntityActions;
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
    /// Runs 005's hub tasks as the Configuration Hub does, its logon as a COM client does, and its setup
    /// screens, task actions and agents as the security administration and data-maintenance hosts do, one verb each.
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
                    // The optional SQL server machine is written to the registry inside
                    // RunHubTask; without it the stored setting is left as it is.
                    return RunHubTask(new SecurityUpdateConfigurationHubTask(), args.Length > 1 ? args[1] : null);
                case "migrate":
                    if (args.Length < 2)
                    {
                        break;
                    }
                    // The upgrade task is created without arguments, so its source file reaches it
                    // through this static path, which must be set first.
                    SecFileConverter.SecurityFilePath = args[1];
                    return RunHubTask(new SecurityUpgradeConfigurationHubTask(), args.Length > 2 ? args[2] : null);
                case "logon":
                    // Only the exact word "enforce" turns the static flag on, and it is set before
                    // Logon so the call sees it.
                    LogonHelper.useEnforceSecurityDirect = args.Length > 1 && args[1] == "enforce";
                    // Logon is called through the ILogon interface, the way a COM client reaches
                    // it.
                    bool loggedOn = ((ILogon)new LogonWrapper()).Logon(IntPtr.Zero);
                    Console.WriteLine(loggedOn ? "logged on as user id " + SecurityServices.CurrentUserIdentifier() : "not logged on");
                    return loggedOn ? 0 : 1;
                case "usersetup":
                    Console.WriteLine(Sage.Windows.Forms.ActivitySecurity.MINOVIO.UserSetup.ShowDialog(SessionFactoryLoader.GetSession(), null));
                    return 0;
                case "rolesetup":
                    // With a role name, args[1] fills two of the dialog's arguments, and the
                    // dialog opens for that role. Without one, the plain dialog is shown.
                    Console.WriteLine(args.Length > 1
                        ? RoleSetup.ShowDialogWithRole(SessionFactoryLoader.GetSession(), null, null, "Role Setup", args[1], "", args[1], false, null, null, false, true)
                        : RoleSetup.ShowDialog(SessionFactoryLoader.GetSession(), null));
                    return 0;
                case "companysetup":
                    Console.WriteLine(CompanySecuritySetup.ShowDialog(SessionFactoryLoader.GetSession(), null, ExtenderHelper.GetSecurityExtensions()));
                    return 0;
                case "company":
                    if (args.Length < 3)
                    {
                        break;
                    }
                    // Adds one row to the current companies table and writes the whole table back,
                    // so earlier companies are kept. The row's values are, in order, a new GUID,
                    // the name, the description (empty if absent) and the data folder.
                    DataTable companies = new CompanyManagementService().GetValidCompaniesandFolders();
                    companies.Rows.Add(Guid.NewGuid().ToString(), args[1], args.Length > 3 ? args[3] : "", args[2]);
                    // Creates the file's folder if it does not exist, so WriteXml can write the
                    // file on a first run.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(CompanyManagementService.CompaniesFile));
                    companies.WriteXml(CompanyManagementService.CompaniesFile);
                    // Missing company roles are added after the file is written. The printed role
                    // name is derived from the company name and data folder.
                    new CompanySecurityRole(SessionFactoryLoader.GetSession()).AddMissingCompanyRoles();
                    Console.WriteLine("company role: " + CompanySecurityRole.CompanyToRoleName(args[1], args[2]));
                    return 0;
                case "tasks":
                    if (args.Length < 3)
                    {
                        break;
                    }
                    // Any word other than "disable" enables, so "tasks Disable X" enables. The
                    // cast gives both branches the common base type that the conditional
                    // expression needs.
                    return RunTaskAction(args[1] == "disable" ? (BaseActionWithEvents)new DisableTaskAction() : new EnableTaskAction(), args[2]);
                case "taskactivities":
                    ShowTaskActivities();
                    return 0;
                case "filesecurity":
                    if (args.Length < 4)
                    {
                        break;
                    }
                    // The defaults are the abbreviation "PJ" and a file type built from the
                    // extension, e.g. "abc" gives "abc file".
                    ShowFileSecurity(args[1], args[2], args[3], args.Length > 4 ? args[4] : "PJ", args.Length > 5 ? args[5] : args[3] + " file");
                    return 0;
                case "agents":
                    RunAgents();
                    return 0;
            }
            Console.WriteLine("usage: update [sqlServerMachine]");
            Console.WriteLine("       migrate <legacySecurity.xml> [sqlServerMachine]");
            Console.WriteLine("       logon [enforce]");
            Console.WriteLine("       usersetup | rolesetup [roleName] | companysetup");
            Console.WriteLine("       company <name> <dataFolder> [description]");
            Console.WriteLine("       tasks <enable|disable> <activityCategoryName>");
            Console.WriteLine("       taskactivities | agents");
            Console.WriteLine("       filesecurity <company> <dataFolder> <fileExtension> [applicationAbbreviation] [fileType]");
            return 2;
        }

        /// <summary>Runs the action on the category's row as the task activity screen would and prints its activities.</summary>
        private static int RunTaskAction(BaseActionWithEvents action, string categoryName)
        {
            // Builds a one-column, one-row table holding the category id under
            // SecurityActivityCategoryId, shaped like a row the action would get from the screen.
            IEntityService entities = EntityServiceFactory.Create(SessionFactoryLoader.GetSession());
            DataTable rows = new DataTable();
            rows.Columns.Add("SecurityActivityCategoryId");
            string categoryId = ActivityCategoryClass.GetIdFromName(entities, categoryName);
            // The code treats an empty id as "no such category" and returns 1 without acting.
            if (categoryId.Length == 0)
            {
                Console.WriteLine("no activity category " + categoryName);
                return 1;
            }
            rows.Rows.Add(categoryId);
            // Available is asked first, with null for its other two arguments; when it refuses,
            // nothing is changed and 1 is returned.
            if (!action.Available(rows.Rows[0], null, null))
            {
                Console.WriteLine("not allowed");
                return 1;
            }
            // Perform receives a new TaskSession and a list holding the single row as the
            // selection.
            action.Perform(new ActionEventArgs(new TaskSession(), new List<DataRow> { rows.Rows[0] }));
            // The category's activities are then read again, so the printed Disabled flags reflect
            // the action.
            foreach (ActivityClass activity in new ActivityServices { EntityService = entities }.GetActivitiesByCategory(categoryId))
            {
                Console.WriteLine(activity.ActivityName + (activity.Disabled ? ": disabled" : ": enabled"));
            }
            return 0;
        }

        /// <summary>Shows the task activity screen as the data-maintenance shell does: its rows are the activity
        /// categories, and Enable/Disable run the screen's actions on the selected ones.</summary>
        private static void ShowTaskActivities()
        {
            IEntityService entities = EntityServiceFactory.Create(SessionFactoryLoader.GetSession());
            TaskActivityDMC dmc = new TaskActivityDMC { Dock = DockStyle.Fill };
            // The frame is taken as the control's first child right after construction.
            DataMaintenanceControlFrame frame = (DataMaintenanceControlFrame)dmc.Controls[0];
            // The loader renames ActivityCategoryId to SecurityActivityCategoryId, the column the
            // task actions read (as RunTaskAction also builds it), and adds a count column. Copy
            // keeps these changes off the table the service returned.
            frame.DataLoader = session =>
            {
                DataTable rows = new ActivityCategoryServices { EntityService = entities }.GetAllSubCategories(null).Copy();
                rows.Columns["ActivityCategoryId"].ColumnName = "SecurityActivityCategoryId";
                rows.Columns.Add("Disabled activities", typeof(int));
                foreach (DataRow row in rows.Rows)
                {
                    // (string)row[0] takes the id from the first column, and each category row
                    // runs one more activity query to count its disabled activities.
                    row["Disabled activities"] = new ActivityServices { EntityService = entities }
                        .GetActivitiesByCategory((string)row[0]).FindAll(a => a.Disabled).Count;
                }
                return rows;
            };
            ToolStrip tools = new ToolStrip();
            // Both buttons run their action through the frame, on the rows selected there.
            tools.Items.Add("Enable", null, (s, e) => frame.PerformAction(new EnableTaskAction()));
            tools.Items.Add("Disable", null, (s, e) => frame.PerformAction(new DisableTaskAction()));
            Form form = new Form { Text = "Task Activities", Width = 700, Height = 450 };
            form.Controls.Add(dmc);
            form.Controls.Add(tools);
            // Data is loaded only once the form is shown.
            form.Shown += (s, e) => dmc.RefreshBrowserData();
            Application.Run(form);
        }

        /// <summary>Opens File Security Setup as a program logged on to the company does, its data file catalogue
        /// holding the one file type given; then prints each file's security id.</summary>
        private static void ShowFileSecurity(string company, string dataFolder, string extension, string application, string fileType)
        {
            // Adds one record to the static catalogue, so the form knows the single file type
            // given here, marked Named.
            Sage.MINOVIO.DataFileInformationAccessor.DataFileInformationAccessor.DataFileInformationRecords.Add(
                new Sage.MINOVIO.DataFileInformationAccessor.DataFileInformationRecord { ApplicationAbbreviation = application, FileType = fileType, FileExtension = extension, Named = true });
            // Puts a session holding the company and data folder into the global working set, as a
            // logged-on program would have it, before the form opens.
            new WorkingSet().AddValue(Constants.Session, new ELNETIASession { Company = company, CompanyDataFolder = dataFolder }, WorkingSetScope.Global);
            Console.WriteLine(new FileSecurityForm().ShowDialog());
            // After the dialog closes, each file with the extension in the data folder is listed
            // with its first line.
            foreach (string file in System.IO.Directory.GetFiles(dataFolder, "*." + extension))
            {
                Console.WriteLine(System.IO.Path.GetFileName(file) + ": " + System.IO.File.ReadAllLines(file)[0]);
            }
        }

        /// <summary>Activates the agents on the users and roles lists as the metadata would and prints the lists.</summary>
        private static void RunAgents()
        {
            // Copy gives the agent a table of its own to change, and the loop reads that same copy
            // back.
            DataTable users = SecurityServices.AllUsers(SessionFactoryLoader.GetSession()).Copy();
            new AddAdminAgent().Activate(users);
            foreach (DataRow user in users.Rows)
            {
                // true.Equals is false for DBNull and any non-boolean value, so only rows holding
                // true in the agent's column print as administrator.
                Console.WriteLine("user " + user["UserName"] + (true.Equals(user[AddAdminAgent.AdministratorColumnName]) ? " (administrator)" : ""));
            }
            DataTable roles = SecurityServices.AllRoles(SessionFactoryLoader.GetSession()).Copy();
            // The roles table is copied first as well, so the agent works on the copy that the
            // loop prints.
            new AddNoneRoleAgent().Activate(roles);
            foreach (DataRow role in roles.Rows)
            {
                Console.WriteLine("role " + role[RoleClass.RoleIdentifierName]);
            }
        }

        /// <summary>Lists the task as the hub would, runs it and prints the state it reports.</summary>
        private static int RunHubTask(WizardTasksBase task, string sqlServer)
        {
            if (sqlServer != null)
            {
                // CreateSubKey opens the key under the current user, or creates it if missing, and
                // the server location is written before the task checks it.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Paths.Sql.RegistryKey))
                {
                    key.SetValue("ServerLocation", sqlServer);
                }
            }
            Console.WriteLine("security store: " + SessionFactoryLoader.GetSession().GetObject("SystemConnection"));
            // A task that would not be displayed is not run; the message prints the stored server
            // location and the method returns 1.
            if (!task.IsTaskDisplayed())
            {
                Console.WriteLine("not shown: the SQL server location '" + Paths.Sql.GetServerLocation() + "' is not this machine");
                return 1;
            }
            string state = "no state reported";
            // The handler keeps only the last status reported during InvokeTask; if none is
            // reported, the default text stays.
            task.UpdateTasksStatus += (sender, e) => state = e.TaskId + ": " + e.State;
            task.InvokeTask();
            Console.WriteLine(state);
            return 0;
        }
    }
}
