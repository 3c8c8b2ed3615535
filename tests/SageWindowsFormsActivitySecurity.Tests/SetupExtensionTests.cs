/*
 * Drives the security setup dialogs, the company security tab, the task disable and enable
 * actions, the task browser control and two data agents against the fresh store. Dialog tests call
 * OnDialog first and then the blocking ShowDialog call. The queued timers tick inside that
 * dialog's message loop, run the test's action on it and close it; the test then asserts Failure
 * and the values the action recorded. The other tests build users, roles, activities and
 * categories through the store services and a companies file, then check the stored associations
 * and flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.ELNETIA;
using Sage.Business.Security;
using Sage.Windows.Forms.ActivitySecurity;
using Sage.Windows.Forms.ActivitySecurity.STO;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Sage.Windows.Forms.CompositeControls;
using Sage.Windows.Forms.ActivitySecurity.MINOVIO;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.DataMaintenanceControl;
using Sage.Windows.Forms.EntityActions;
using Syncfusion.Windows.Forms.Tools;
using Xunit;
using BaseUserSetup = Sage.Windows.Forms.ActivitySecurity.UserSetup;
using RoleSetup = Sage.Windows.Forms.ActivitySecurity.STO.RoleSetup;

namespace SageWindowsFormsActivitySecurity.Tests
{
    public class SetupExtensionTests : SecurityStoreTest
    {
        /// <summary>Runs the host's part on the dialog of type T once it is open, answers any other dialog, then closes it.</summary>
        internal static Exception Failure;

        /// <summary>
        /// Must be called before the modal ShowDialog, since that call blocks until the dialog
        /// closes; both timers tick on the UI thread inside its message loop. Failure is cleared
        /// here and set to whatever the action throws, so a failing assertion inside the dialog
        /// shows up when the test checks Failure after ShowDialog returns.
        /// </summary>
        internal static void OnDialog<T>(Action<T> act) where T : Form
        {
            Failure = null;
            // timer polls for the dialog, while answer runs only during the action and closes any
            // other open form.
            Timer timer = new Timer { Interval = 100 }, answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                // ToList takes a copy first, because closing a form removes it from OpenForms, and
                // changing the collection during enumeration throws.
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => !(f is T)).ToList())
                {
                    other.Close();
                }
            };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null)
                {
                    // Stopped before the action, so a tick inside any nested message loop the
                    // action starts cannot run the action a second time.
                    timer.Stop();
                    answer.Start();
                    try
                    {
                        act(dialog);
                    }
                    catch (Exception ex)
                    {
                        Failure = ex;
                    }
                    answer.Stop();
                    // Closing the dialog, even after a failure, ends ShowDialog so the test can go
                    // on.
                    dialog.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Saves a user with the named roles, each looked up by name, and returns the new id, which
        /// is used for SetCurrentUser.
        /// </summary>
        private static string AddUser(string name, params string[] roles)
        {
            UserServices users = new UserServices { EntityService = Entities };
            users.NewUser();
            users.CachedUserClass.UserName = name;
            foreach (string role in roles)
            {
                users.UserRolesRelations.AddAssociationById(RoleId(role));
            }
            users.SaveUser();
            return users.CachedUserClass.UserId;
        }

        [Fact]
        public void UserAndRoleSetup_KeepTheLastSecurityAdministratorAndAddTheCompanyTab()
        {
            // admin is the only member of Security Administrator, so the dialog has to refuse both
            // deleting that user and removing the role from them.
            AddUser("admin", "Security Administrator");
            AddUser("clerk");
            DataTable companies = new CompanyManagementService().GetValidCompaniesandFolders();
            // The companies file gets one company, Acme, in /data/acme.
            companies.Rows.Add("1", "Acme", "Main", "/data/acme");
            companies.WriteXml(CompanyManagementService.CompaniesFile);

            // Each flag starts opposite to its expected value, so the asserts also show that the
            // action got that far; ticked is set last.
            bool deleted = true, removed = true, ticked = false;
            string[] tabs = null;
            OnDialog<BaseUserSetup>(dialog =>
            {
                tabs = dialog.Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                dialog.SelectUser("admin");
                deleted = dialog.DeleteUser();
                removed = dialog.RemoveRole("Security Administrator");
                dialog.SelectUser("clerk");
                // Tab 0 is the Company tab, as the tab order asserted below shows. Ticking its
                // first node, Acme, and saving gives clerk the role named from Acme and its
                // folder.
                TreeViewAdv tree = dialog.Tabs.TabPages[0].Controls[0].Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TreeViewAdv>()).Single();
                ((TreeNodeAdv)tree.Nodes[0]).CheckState = CheckState.Checked;
                dialog.SaveUser();
                ticked = true;
            });
            Sage.Windows.Forms.ActivitySecurity.MINOVIO.UserSetup.ShowDialog(SessionFactoryLoader.GetSession(), null);
            Assert.Null(Failure);

            Assert.Equal(new[] { "Company", "Tasks" }, tabs);
            Assert.False(deleted);
            Assert.False(removed);
            Assert.True(ticked);
            UserServices clerk = new UserServices { EntityService = Entities };
            clerk.GetUserByName("clerk");
            Assert.True(clerk.UserRolesRelations.AssociationExistsByName(CompanySecurityRole.CompanyToRoleName("Acme", "/data/acme")));

            // Role setup: the Security Administrator role cannot be saved without users.
            bool saved = true;
            OnDialog<FilteredRoleSetup>(dialog =>
            {
                // Takes admin, the role's only user, out of the role before saving.
                dialog.ChangeUser("admin", false);
                saved = dialog.SaveRole();
            });
            RoleSetup.ShowDialogWithRole(SessionFactoryLoader.GetSession(), null, null, "Roles", "Role", "", "Security Administrator", false, null, null);
            Assert.Null(Failure);
            Assert.False(saved);
            // The role still exists after the refused save.
            Assert.NotEmpty(RoleId("Security Administrator"));
        }

        [Fact]
        public void CompanyTab_IsReadOnlyWithoutTheRightAndANewAdminGetsTheCompanyRoles()
        {
            DataTable companies = new CompanyManagementService().GetValidCompaniesandFolders();
            // Two companies, each given a role by AddMissingCompanyRoles named as Name [folder].
            // The clerk gets only Acme's role and is made the current user.
            companies.Rows.Add("1", "Acme", "", "/data/acme");
            companies.Rows.Add("2", "Zenith", "", "/data/zenith");
            // WriteXml needs the folder to exist.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(CompanyManagementService.CompaniesFile));
            companies.WriteXml(CompanyManagementService.CompaniesFile);
            new CompanySecurityRole(SessionFactoryLoader.GetSession()).AddMissingCompanyRoles();
            SecurityServices.SetCurrentUser(AddUser("clerk", "Acme [/data/acme]"));
            UserServices clerk = new UserServices { EntityService = Entities };
            clerk.GetUserByName("clerk");
            using (CompanySecurityControl tab = new CompanySecurityControl())
            {
                tab.Initialize(SessionFactoryLoader.GetSession(), clerk, null, null, null);
                TreeViewAdv tree = tab.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TreeViewAdv>()).Single();
                // Without the right to change company security, the clerk sees only Acme, the
                // company whose role they hold, and no check box.
                Assert.Equal(new[] { "Acme" }, tree.Nodes.Cast<TreeNodeAdv>().Select(n => n.Text).ToArray());
                Assert.False(((TreeNodeAdv)tree.Nodes[0]).ShowCheckBox);
            }

            // The setup wizard's new administrator gets each role holding the company activity.
            ActivityServices activities = new ActivityServices { EntityService = Entities };
            activities.NewActivity();
            activities.CachedActivity.ActivityName = "Company";
            // Only Zenith's role holds the Company activity, so the new admin must get Zenith's
            // role and not Acme's.
            activities.ActivityRolesRelations.AddAssociationById(RoleId("Zenith [/data/zenith]"));
            activities.SaveActivity();
            UserServices admin = new UserServices { EntityService = Entities };
            admin.NewUser();
            // The setup wizard's first add-user extension, called as it would be once a user is
            // added.
            ExtenderHelper.GetSetupWizardExtensions().AddUserUIElements[0].OnUserAdded(null, new AddUserEventArgs { User = admin });
            Assert.True(admin.UserRolesRelations.AssociationExistsByName("Zenith [/data/zenith]"));
            Assert.False(admin.UserRolesRelations.AssociationExistsByName("Acme [/data/acme]"));
        }

        [Fact]
        public void CompanySecuritySetup_SavesTheUsersOfACompanyRole()
        {
            AddUser("clerk");
            DataTable companies = new CompanyManagementService().GetValidCompaniesandFolders();
            companies.Rows.Add("1", "Acme", "Main", "/data/acme");
            companies.WriteXml(CompanyManagementService.CompaniesFile);
            new CompanySecurityRole(SessionFactoryLoader.GetSession()).AddMissingCompanyRoles();

            bool saved = false;
            // The form holds one CompanySecuritySetupControl whose panel holds the users list.
            // Ticking clerk and saving adds clerk to the company role.
            OnDialog<DataSetupForm>(dialog =>
            {
                UsersControl users = dialog.Controls.OfType<CompanySecuritySetupControl>().Single().Controls.OfType<Panel>().Single().Controls.OfType<UsersControl>().Single();
                users.Users.SetItemChecked(users.Users.Items.IndexOf("clerk"), true);
                saved = dialog.Save();
            });
            CompanySecuritySetup.ShowDialog(SessionFactoryLoader.GetSession(), null, ExtenderHelper.GetSecurityExtensions());

            Assert.Null(Failure);
            Assert.True(saved);
            UserServices clerk = new UserServices { EntityService = Entities };
            clerk.GetUserByName("clerk");
            Assert.True(clerk.UserRolesRelations.AssociationExistsByName("Acme [/data/acme]"));
        }

        [Fact]
        public void TaskActions_DisableAndEnableTheActivitiesOfTheSelectedCategories()
        {
            ActivityServices activities = new ActivityServices { EntityService = Entities };
            activities.NewActivity();
            activities.CachedActivity.ActivityName = "PJ > Move Jobs";
            activities.SaveActivity();
            ActivityCategoryServices categories = new ActivityCategoryServices { EntityService = Entities };
            categories.NewActivityCategory();
            categories.CategoryActivitiesRelations.AddAssociationById(activities.CachedActivity.ActivityId);
            categories.SaveActivityCategory();
            // The rows handed to the actions carry only the category id column.
            DataTable rows = new DataTable();
            rows.Columns.Add("SecurityActivityCategoryId");
            rows.Rows.Add(categories.CachedActivityCategory.ActivityCategoryId);
            ActionEventArgs args = new ActionEventArgs(new TaskSession(), new List<DataRow> { rows.Rows[0] });

            DisableTaskAction disable = new DisableTaskAction();
            bool refreshed = false;
            disable.RefreshData += (s, e) => refreshed = true;
            // Disable marks the category's activity as disabled and raises RefreshData; Enable
            // then clears the flag again.
            disable.Perform(args);
            activities.GetActivityByName("PJ > Move Jobs");
            Assert.True(activities.CachedActivity.Disabled && refreshed);
            new EnableTaskAction().Perform(args);
            activities.GetActivityByName("PJ > Move Jobs");
            Assert.False(activities.CachedActivity.Disabled);

            // Only a user allowed to update activities gets the actions.
            SecurityServices.SetCurrentUser(AddUser("clerk"));
            // A plain clerk without rights must not be offered the action. With no current user it
            // is offered, as the last assert shows.
            try
            {
                Assert.False(disable.Available(rows.Rows[0], null, null));
            }
            finally
            {
                // Reset in finally so the current user does not carry into the next assert or
                // test.
                SecurityServices.SetCurrentUser(null);
            }
            Assert.True(disable.Available(rows.Rows[0], null, null));
        }

        [Fact]
        public void TaskActivityDMC_ListsTheTaskCategoriesAndRunsItsActionsOnTheSelectedRows()
        {
            ActivityServices activities = new ActivityServices { EntityService = Entities };
            activities.NewActivity();
            activities.CachedActivity.ActivityName = "PJ > Move Jobs";
            activities.SaveActivity();
            ActivityCategoryServices categories = new ActivityCategoryServices { EntityService = Entities };
            categories.NewActivityCategory();
            categories.CachedActivityCategory.ActivityCategoryName = "Move Jobs";
            categories.CategoryActivitiesRelations.AddAssociationById(activities.CachedActivity.ActivityId);
            categories.SaveActivityCategory();

            using (Form host = new Form())
            {
                TaskActivityDMC dmc = new TaskActivityDMC();
                host.Controls.Add(dmc);
                // The control holds exactly one frame, which already has a task session and allows
                // multiple selection.
                DataMaintenanceControlFrame frame = dmc.Controls.OfType<DataMaintenanceControlFrame>().Single();
                Assert.NotNull(frame.TaskSession);
                Assert.Equal(RowSelectionModes.MultipleSelect, frame.AgentInfo.RowSelectionMode);
                int loads = 0;
                // Counts loads and returns one row carrying the category id, so that row 0 can be
                // selected.
                frame.DataLoader = session =>
                {
                    loads++;
                    DataTable rows = new DataTable();
                    rows.Columns.Add("SecurityActivityCategoryId");
                    rows.Rows.Add(categories.CachedActivityCategory.ActivityCategoryId);
                    return rows;
                };
                host.Show();
                dmc.RefreshBrowserData();
                frame.Grid.Rows[0].Selected = true;
                frame.PerformAction(new DisableTaskAction());
                // Exactly two loads happen across showing the form, the explicit refresh and the
                // action.
                Assert.Equal(2, loads);

                // The frame's tool strip carries the auto-refresh button; each click switches it.
                ToolStripItem autoRefresh = frame.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single();
                // The single item on the tool strip is the auto-refresh button, which starts Off.
                Assert.Equal("Auto Refresh: Off", autoRefresh.Text);
                autoRefresh.PerformClick();
                Assert.Equal("Auto Refresh: On", autoRefresh.Text);
                autoRefresh.PerformClick();
                Assert.Equal("Auto Refresh: Off", autoRefresh.Text);
            }
            activities.GetActivityByName("PJ > Move Jobs");
            // The action wrote to the store, so the activity stays disabled after the host form is
            // disposed.
            Assert.True(activities.CachedActivity.Disabled);
        }

        [Fact]
        public void Agents_MarkAdministratorsAndAddTheNoneRole()
        {
            AddUser("admin", "Security Administrator");
            AddUser("clerk");
            DataTable users = new DataTable();
            users.Columns.Add("UserId");
            users.Columns.Add("UserName");
            UserServices lookup = new UserServices { EntityService = Entities };
            foreach (string name in new[] { "admin", "clerk" })
            {
                lookup.GetUserByName(name);
                users.Rows.Add(lookup.CachedUserClass.UserId, name);
            }
            // Adds the administrator column: true for admin, a Security Administrator member, and
            // false for clerk.
            new AddAdminAgent().Activate(users);
            Assert.Equal(new object[] { true, false }, users.Rows.Cast<DataRow>().Select(r => r[AddAdminAgent.AdministratorColumnName]).ToArray());

            DataTable roles = new DataTable();
            roles.Columns.Add("SecurityRoleId");
            roles.Columns.Add(RoleClass.RoleIdentifierName);
            roles.Rows.Add("r1", "Estimators");
            // Row 0 becomes the None row, with an empty role id.
            new AddNoneRoleAgent().Activate(roles);
            Assert.Equal("None", roles.Rows[0][RoleClass.RoleIdentifierName]);
            Assert.Equal("", roles.Rows[0]["SecurityRoleId"]);
        }
    }
}
