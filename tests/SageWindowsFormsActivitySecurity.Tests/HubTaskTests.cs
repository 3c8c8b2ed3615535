/*
 * Tests the security hub tasks, and the securable task they rely on, against the store the base
 * class provides. Run subscribes to a task's status event before invoking it and returns the last
 * state reported, or null if none was raised. The update task is checked for the activity,
 * category and role links it makes, for leaving the store unchanged on a second run, and for
 * failing without the administrator role. The securable task is checked for how it reorders
 * sibling categories and how it reports a bad task id.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sage.Business.Security;
using Sage.Constants;
using Sage.Windows.Forms.ActivitySecurity.STO;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Sage.Windows.Forms.Controls.HubControl;
using Xunit;

namespace SageWindowsFormsActivitySecurity.Tests
{
    public class HubTaskTests : SecurityStoreTest
    {
        internal static HubTaskState? Run(WizardTasksBase task)
        {
            HubTaskState? state = null;
            // The handler is attached before InvokeTask, so a state raised during the call is
            // caught. A later report overwrites an earlier one.
            task.UpdateTasksStatus += (sender, e) => state = e.State;
            task.InvokeTask();
            return state;
        }

        [Fact]
        public void UpdateTask_SecuresTheTasksForApplicationAdministrator()
        {
            Assert.Equal(HubTaskState.Completed, Run(new SecurityUpdateConfigurationHubTask()));

            string appAdmin = RoleId("Application Administrator");
            ActivityServices activities = new ActivityServices { EntityService = Entities };
            // The activity is looked up by task number and application abbreviation. Its name
            // joins the abbreviation and task name with " > ".
            activities.GetActivityByTask(7010, "PJ");
            Assert.Equal("PJ > Move Jobs", activities.CachedActivity.ActivityName);
            Assert.True(activities.ActivityRolesRelations.AssociationExistsById(appAdmin));
            ActivityCategoryServices categories = new ActivityCategoryServices { EntityService = Entities };
            categories.GetActivityCategory(ActivityCategoryClass.GetIdFromName(Entities, "Project Management Move Jobs"));
            Assert.True(categories.CategoryActivitiesRelations.AssociationExistsById(activities.CachedActivity.ActivityId));
            Assert.True(categories.CategoryRolesRelations.AssociationExistsById(appAdmin));
            Assert.Equal(10, XDocument.Load(StorePath).Root.Elements("Activities").Count());

            // A second run finds what the first made and changes nothing.
            string before = File.ReadAllText(StorePath);
            Assert.Equal(HubTaskState.Completed, Run(new SecurityUpdateConfigurationHubTask()));
            Assert.Equal(before, File.ReadAllText(StorePath));
        }

        [Fact]
        public void UpdateProgress_ReportedWhileTheFormLoads_ReachesTheBar()
        {
            using (SecurityUpdateProgressBar form = new SecurityUpdateProgressBar())
            {
                // The worker starts in Load and reports while the form's handle is still being made.
                form.Load += (sender, e) => System.Threading.Thread.Sleep(1000);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.ShowDialog());
                Assert.False(form.FailureOccurred);
            }
        }

        [Fact]
        public void HubTasks_AreShownOnlyOnTheSqlServerMachine()
        {
            // The server name is given in lower case, so the machine-name match is exercised
            // without regard to case.
            SetSqlServer(Environment.MachineName.ToLowerInvariant());
            Assert.True(new SecurityUpdateConfigurationHubTask().IsTaskDisplayed());
            Assert.True(new SecurityUpgradeConfigurationHubTask().IsTaskDisplayed());
            SetSqlServer("another-machine");
            Assert.False(new SecurityUpdateConfigurationHubTask().IsTaskDisplayed());
            Assert.False(new SecurityUpgradeConfigurationHubTask().IsTaskDisplayed());
        }

        [Fact]
        public void UpdateTask_ReportsFailWithoutApplicationAdministrator()
        {
            RoleId("Security Administrator");
            XDocument store = XDocument.Load(StorePath);
            // The role is removed by editing the store's XML file directly, matching it by its
            // SRRLNAM element.
            store.Root.Elements("Roles").Single(r => (string)r.Element("SRRLNAM") == "Application Administrator").Remove();
            store.Save(StorePath);

            Assert.Equal(HubTaskState.Fail, Run(new SecurityUpdateConfigurationHubTask()));
            // Besides returning the Fail state, the failure is written to the log file under the
            // user's application data folder.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Logging", "Log.txt");
            Assert.Contains("Upgrading security to 9.6.0 failed", File.ReadAllText(log));
        }

        [Fact]
        public void SecurableTask_MakesRoomAmongItsSiblingsAndFailsOnABadTaskId()
        {
            ActivityCategoryServices categories = new ActivityCategoryServices { EntityService = Entities };
            categories.NewActivityCategory();
            categories.CachedActivityCategory.ActivityCategoryName = "Payroll Tasks";
            categories.SaveActivityCategory();
            string parent = categories.CachedActivityCategory.ActivityCategoryId;
            // Three children of the parent category take orderings 1, 2 and 3.
            for (short i = 1; i <= 3; i++)
            {
                categories.NewActivityCategory();
                categories.CachedActivityCategory.ActivityCategoryName = "C" + i;
                categories.CachedActivityCategory.RelativeOrdering = i;
                categories.CachedActivityCategory.ParentActivityCategoryId = parent;
                categories.SaveActivityCategory();
            }

            SecurableTask task = NewTask("3129");
            int steps = 0;
            task.ProgressUpdate += (sender, e) => steps++;
            // The new category asks for ordering 2 under the same parent. The existing C2 and C3
            // move up to 3 and 4 while C1 keeps 1, which gives the 1, 3, 4, 2 checked below.
            task.SecureIt();

            // One progress report is expected per step.
            Assert.Equal(SecurableTask.NumberOfSteps, steps);
            Func<string, short> ordering = name =>
            {
                categories.GetActivityCategory(ActivityCategoryClass.GetIdFromName(Entities, name));
                return categories.CachedActivityCategory.RelativeOrdering;
            };
            Assert.Equal(new short[] { 1, 3, 4, 2 }, new[] { "C1", "C2", "C3", "Payroll State" }.Select(ordering).ToArray());
            // The last lookup above was Payroll State, so this checks that the new category sits
            // under the given parent.
            Assert.Equal(parent, categories.CachedActivityCategory.ParentActivityCategoryId);

            // A task id that is no 16-bit number stops the task with FailureOccurred.
            SecurableTask bad = NewTask("70000");
            bool failed = false;
            bad.FailureOccurred += (sender, e) => failed = true;
            // 70000 is out of range whether a 16-bit number is read signed or unsigned.
            bad.SecureIt();
            Assert.True(failed);
        }

        private static SecurableTask NewTask(string taskId)
        {
            // Builds a payroll task that asks for ordering 2 under Payroll Tasks. Only the id
            // differs between the two uses.
            return new SecurableTask
            {
                ApplicationAbbreviation = "PR",
                NewTaskID = taskId,
                NewActivityName = "PR > State",
                NewActivityCategoryName = "Payroll State",
                NewActivityCategoryRelativeOrdering = 2,
                ParentActivityCategoryName = "Payroll Tasks",
                ApplicationActivityCategoryName = "Payroll Application"
            };
        }
    }
}
