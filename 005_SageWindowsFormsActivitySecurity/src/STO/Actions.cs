using System.Data;
using Sage.Windows.Forms.Controls;
using Sage.Windows.Forms.EntityActions;
using Sage.AOF;
using Sage.Diagnostics;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Sage.Business.Security;

#pragma warning disable 1591

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    /// <summary>
    /// Provide an action that will disable a task(s).
    /// </summary>
    public class DisableTaskAction : BaseActionWithEvents
    {
        #region Overriden Base Class Members

        /// <summary>
        /// Performs the specified action on the specified task.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnPerform(ActionEventArgs args)
        {
            // Timings are written only through VerboseTrace.
            PerfTimer pf = new PerfTimer(PerfTimer.OutputType.Seconds);
            pf.Start();
            EnableDisableTaskHelper.DisableTasks(args);
            VerboseTrace.WriteLine(this, "It took {0} seconds to disable the selected tasks.", pf.IntervalTime);

            // Refreshes the data so the disabled state shows. This is reached only if DisableTasks
            // did not throw.
            FireRefereshData();
            VerboseTrace.WriteLine(this, "It took {0} seconds to refresh the TaskActivityDMC.", pf.IntervalTime);
        }

        /// <summary>
        /// Determines if the enable/disable actions are available.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dc"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        protected override bool IsAvailable(DataRow dr, DataColumn dc, TaskSession ts)
        {
            // The user must be allowed the update activity. When they are not, the base check is
            // not consulted.
            bool bActionIsAvailable = SecurityServices.AccessAllowed(ActivityServices.UpdateActivityName);
            return bActionIsAvailable && base.IsAvailable(dr, dc, ts);
        }

        #endregion Overriden Base Class Members
    }

    /// <summary>
    /// Provide an action that will enable a task(s).
    /// </summary>
    public class EnableTaskAction : BaseActionWithEvents
    {
        #region Overriden Base Class Members

        /// <summary>
        /// Performs the specified action on the specified task.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnPerform(ActionEventArgs args)
        {
            // Timings are written only through VerboseTrace.
            PerfTimer pf = new PerfTimer(PerfTimer.OutputType.Seconds);
            pf.Start();
            EnableDisableTaskHelper.EnableTasks(args);
            VerboseTrace.WriteLine(this, "It took {0} seconds to enable the selected tasks.", pf.IntervalTime);

            // Refreshes the data so the enabled state shows. This is reached only if EnableTasks
            // did not throw.
            FireRefereshData();
            VerboseTrace.WriteLine(this, "It took {0} seconds to refresh the TaskActivityDMC.", pf.IntervalTime);
        }

        /// <summary>
        /// Determines if the enable/disable actions are available.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dc"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        protected override bool IsAvailable(DataRow dr, DataColumn dc, TaskSession ts)
        {
            // The same rule as DisableTaskAction: update permission is checked first, then the
            // base check.
            bool bActionIsAvailable = SecurityServices.AccessAllowed(ActivityServices.UpdateActivityName);
            return bActionIsAvailable && base.IsAvailable(dr, dc, ts);
        }
        #endregion Overriden Base Class Members
    }
}
