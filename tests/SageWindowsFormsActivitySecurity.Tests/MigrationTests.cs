/*
 * Runs the legacy security file migration task and the legacy XML reader against a fresh store.
 * Migrate writes the XML text to the path SecFileConverter reads and runs the hub task. The tests
 * then look up users, roles and activities through the store services to see what was moved. The
 * failure cases expect the task to stay InProgress rather than reach Completed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Sage.ActivitySecurity.Migration.MINOVIO;
using Sage.Business.Security;
using Sage.Constants;
using Sage.Windows.Forms.ActivitySecurity.STO;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Xunit;

namespace SageWindowsFormsActivitySecurity.Tests
{
    public class MigrationTests : SecurityStoreTest
    {
        /// <summary>
        /// Covers three user cases. ann has a password and is in the Estimators group. bob has an
        /// empty password and a Variable task of his own. nopass has no Password attribute at all.
        /// The group also brings a PJ task.
        /// </summary>
        private const string Legacy = @"<Security>
  <Users>
    <User ID='ann' Password='a1' Description='Ann' PermissionLevel='2' />
    <User ID='bob' Password='' Description='Bob' PermissionLevel='3'>
      <Tasks><Task Application='TS' TaskID='5000,ARCust' Type='Variable' /></Tasks>
    </User>
    <User ID='nopass' Description='No password attribute' PermissionLevel='1' />
  </Users>
  <Groups>
    <Group ID='Estimators' Description='Estimating staff'>
      <Users><User ID='ann' /></Users>
      <Tasks><Task Application='PJ' TaskID='7010' Type='Task' /></Tasks>
    </Group>
  </Groups>
</Security>";

        private static HubTaskState? Migrate(string legacy)
        {
            // The folder may not exist in a fresh environment, and WriteAllText does not create
            // it.
            Directory.CreateDirectory(Path.GetDirectoryName(SecFileConverter.SecurityFilePath));
            File.WriteAllText(SecFileConverter.SecurityFilePath, legacy);
            return HubTaskTests.Run(new SecurityUpgradeConfigurationHubTask());
        }

        [Fact]
        public void MigrationTask_MovesUsersRolesAndTheirTasksIntoTheStore()
        {
            Assert.Equal(HubTaskState.Completed, Migrate(Legacy));

            UserServices users = new UserServices { EntityService = Entities };
            users.GetUserByName("ann");
            Assert.Equal("a1", users.CachedUserClass.Password);
            Assert.True(users.UserRolesRelations.AssociationExistsById(RoleId("Estimators")));
            users.GetUserByName("nopass");
            // The user without a Password attribute is expected to be left out of the store, so no
            // user is cached.
            Assert.Null(users.CachedUserClass);

            ActivityServices activities = new ActivityServices { EntityService = Entities };
            activities.GetActivityByTask(7010, "PJ");
            Assert.True(activities.ActivityRolesRelations.AssociationExistsById(RoleId("Estimators")));
            // Bob's own tasks go to a role of his name.
            activities.GetActivityByAlternateId("AR5000,ARCust.Inq");
            // The activity is found by its converted id: as the theory below shows, TS task
            // 5000,ARCust of type Variable becomes AR5000,ARCust.Inq.
            Assert.True(activities.ActivityRolesRelations.AssociationExistsById(RoleId("bob")));
        }

        [Fact]
        public void MigrationTask_StaysInProgressWhenTheFileCannotBeMigrated()
        {
            // A non-numeric permission level for bob is the input that cannot be migrated here.
            Assert.Equal(HubTaskState.InProgress, Migrate(Legacy.Replace("PermissionLevel='3'", "PermissionLevel='x'")));
        }

        [Fact]
        public void MigrationTask_ReportsAFileThatCannotBeReadAndCloses()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SecFileConverter.SecurityFilePath));
            File.WriteAllText(SecFileConverter.SecurityFilePath, Legacy);
            // The error report is answered; the progress dialog must close by itself (it is closed after 5 s, failing the test).
            int ticks = 0;
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Any other form, such as the error report, is closed on the first tick.
                    // Because of the short-circuit, ticks only counts ticks on which the progress
                    // bar is open, so the bar is closed on the 51st such tick.
                    if (!(open is UpgradeSecurityProgressBar) || ++ticks > 50)
                        open.Close();
                }
            };
            answer.Start();
            // FileShare.None keeps the file locked while the task runs, so any other open of it
            // fails. The lock is released when the using block ends.
            using (File.Open(SecFileConverter.SecurityFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Equal(HubTaskState.InProgress, HubTaskTests.Run(new SecurityUpgradeConfigurationHubTask()));
            }
            answer.Stop();
        }

        /// <summary>
        /// In these cases only Variable tasks gain a suffix (.Inq or .Report). Only the first two
        /// also swap the TS prefix for AR or GL. Task types keep the application plus the id
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("TS", "5000,ARCust", "Variable", "AR5000,ARCust.Inq")]
        [InlineData("TS", "6000,GLRpt", "Variable", "GL6000,GLRpt.Report")]
        [InlineData("TS", "5000,AR", "Variable", "TS5000,AR.Inq")]
        [InlineData("TS", "5000,a,b", "Variable", "TS5000,a,b.Inq")]
        [InlineData("TS", "5000,ARCust", "Task", "TS5000,ARCust")]
        [InlineData("PJ", "7010", "Task", "PJ7010")]
        public void SecXmlReader_GivesTheNewTaskId(string application, string taskId, string type, string expected)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement task = doc.CreateElement("Task");
            task.SetAttribute("Application", application);
            task.SetAttribute("TaskID", taskId);
            task.SetAttribute("Type", type);
            Assert.Equal(expected, SecXmlReader.GetNewTaskID(task));
        }

        [Fact]
        public void SecXmlReader_FindsRolesWhoseNamesHoldQuotes()
        {
            // The role name O'Neil "A" holds both kinds of quote. A lookup on its prefix O'Neil
            // must find nothing, so the match is on the whole name.
            SecXmlReader reader = new SecXmlReader("<Security><Groups><Group ID=\"O'Neil &quot;A&quot;\" Description=''>" +
                "<Users><User ID='ann'/></Users></Group></Groups></Security>");
            Assert.Equal(1, reader.GetRoleUsers("O'Neil \"A\"").Count);
            Assert.Equal(0, reader.GetRoleUsers("O'Neil").Count);
        }
    }
}
