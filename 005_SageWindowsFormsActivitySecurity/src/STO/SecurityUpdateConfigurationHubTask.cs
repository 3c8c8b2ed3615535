using System;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Sage.Windows.Forms.Controls.HubControl;
using Sage.HubService;
using System.Windows.Forms;
using Sage.Diagnostics;
using Sage.Configuration;
using System.Data.SqlClient;
using Sage.Constants;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    /// <summary>
    /// A application registration task from Security.
    /// </summary>
    public class SecurityUpdateConfigurationHubTask : WizardTasksBase
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public SecurityUpdateConfigurationHubTask()
        {
        }

        /// <summary>
        /// This method determines if the STO task should appear on the hub control
        /// </summary>
        protected override bool DetermineTaskDisplay()
        {
            // Stays false unless the SQL server location matches this machine.
            bool displayTask = false;

            // A case-insensitive name comparison, so the task shows only when run on the database
            // server machine.
            if( String.Compare(Paths.Sql.GetServerLocation(), System.Environment.MachineName, true)== 0 )
            {
                try
                {
                    // Return true every time!
                    // This task is either a mandatory update task in the 100IP install because of PR
                    // Or the Platform Update Process
                    displayTask = true;
                }
                catch (Exception e)
                {
                    // If the check threw an exception, return true.
                    displayTask = true;
                    InfoTrace.WriteLine(this, "The 9.6.0 security upgrade check threw an exception, {0}. {1}",
                        e.GetType().ToString(), e.Message);
                }
            }

            return displayTask;
        }

        /// <summary>
        /// Performs any condition checks before executing the appication logic.
        /// </summary>
        protected override bool PreconditionChecks()
        {
            // No checks. The task always proceeds to OnInvokeTask.
            return true;
        }

        /// <summary>
        /// Called from the hub. Kicks off the hub task.
        /// </summary>
        protected override bool OnInvokeTask()
        {
            try
            {
                Sage.Windows.Forms.ActivitySecurity.STO.Internal.SecurityUpdateProgressBar frm = new SecurityUpdateProgressBar();

                // Blocks until the form closes itself after the worker thread ends.
                DialogResult result = frm.ShowDialog();
                // Any result other than OK fires no status update.
                if( result == DialogResult.OK )
                {
                    if( frm.FailureOccurred )
                        FireUpdateTasksStatus( this, new TaskStatusEventArgs( TaskProperties.TaskId, Sage.Constants.HubTaskState.Fail ) );
                    else
                        FireUpdateTasksStatus(this, new TaskStatusEventArgs(TaskProperties.TaskId, Sage.Constants.HubTaskState.Completed));
                }
            }
            catch
            {
                // Any exception while showing the dialog only produces this message. No status is
                // fired.
                MessageBox.Show(Strings.FailureOccurredInSecurityUpgrade960, Strings.SecurityUpgradeCaption);
            }
            // Runs after both the normal path and the failure path.
            return base.OnInvokeTask();
        }
    }
}
