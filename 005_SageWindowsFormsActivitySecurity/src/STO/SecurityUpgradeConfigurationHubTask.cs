/*
 * Provides a hub wizard task that runs the security upgrade behind a progress dialog and reports
 * the outcome back to the hub. The task is offered only on the machine that hosts the SQL server.
 * Its completion state depends on whether the progress dialog reports a failure.
 */
using System;
using System.Windows.Forms;
using Sage.Diagnostics;
using Sage.Configuration;

using Sage.Constants;
using Sage.HubService;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Sage.Windows.Forms.Controls.HubControl;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    /// <summary>
    /// Security implementation class for IConfigurationTaskItem
    /// </summary>
    public class SecurityUpgradeConfigurationHubTask : WizardTasksBase
    {
        public SecurityUpgradeConfigurationHubTask()
        {
        }

        #region Overriden Methods from HubTaskBase Class
        /// <summary>
        /// Shows the task only when the SQL server location equals this machine's name, compared
        /// case-insensitively; on any other machine it returns false.
        /// </summary>
        protected override bool DetermineTaskDisplay()
        {
            bool upgrade = false;
            if (string.Compare(Paths.Sql.GetServerLocation(), Environment.MachineName, true) == 0)
            {
                try
                {
                    upgrade = true;
                }
                catch (Exception e)
                {
                    upgrade = true;
                    InfoTrace.WriteLine(this, "The security upgrade check threw an exception, {0}. {1}", e.GetType().ToString(), e.Message);
                }
            }
            return upgrade;
        }

        protected override bool PreconditionChecks()
        {
            return true;
        }

   

        protected override bool OnInvokeTask()
        {
            try
            {
                UpgradeSecurityProgressBar progressBar = new UpgradeSecurityProgressBar();
                DialogResult pbResult = progressBar.ShowDialog();
                if (pbResult == DialogResult.OK)
                {
                    // A reported failure leaves the task InProgress rather than Completed. When
                    // the dialog closes with any result other than OK, no status update is sent.
                    if (progressBar.FailureOccurred)
                    {
                        FireUpdateTasksStatus(this, new TaskStatusEventArgs(TaskProperties.TaskId, HubTaskState.InProgress));
                    }
                    else
                    {
                        FireUpdateTasksStatus(this, new TaskStatusEventArgs(TaskProperties.TaskId, HubTaskState.Completed));
                    }
                }
            }
            catch
            {
                // Any exception raised while showing the dialog is reported in a message box, and
                // the base result is still returned.
                MessageBox.Show(Strings.FailureOccurredInSecurityUpgradePreparation, Strings.SecurityMigrationCaption);
            }
            return base.OnInvokeTask();
        }
        #endregion
    }
}
