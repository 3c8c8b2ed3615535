/*
 * Enables or disables every activity in the task categories of the selected rows. Each selected
 * row's category id is expanded into its activity names. All the names then go to the service in
 * one batch call, with disable true for DisableTasks and false for EnableTasks.
 */
using Sage.AOF;
using Sage.Windows.Forms.EntityActions;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Sage.Business.Security;
using System.Data;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    internal static class EnableDisableTaskHelper
    {
        private const string CATEGORY_ID = "SecurityActivityCategoryId";

        public static void DisableTasks(ActionEventArgs args)
        {
            EnableDisableTasks(args, true);
        }

        public static void EnableTasks(ActionEventArgs args)
        {
            EnableDisableTasks(args, false);
        }

        private static void EnableDisableTasks(ActionEventArgs args, bool disable)
        {
            // The session is resolved from the action's task session through SessionHelper.
            ISession session = SessionHelper.RetrieveSession(args.TaskSession);
            ActivityServices activitySystemService = new ActivityServices();

            activitySystemService.SessionInfo = session;

            // Rows that share a category add the same names again, because the collection keeps
            // duplicates.
            StringCollection activityNames = new StringCollection();

            List<DataRow> selectedRows = args.SelectedRows;

            foreach (DataRow dataRow in selectedRows)
            {
                string categoryId = Convert.ToString(dataRow[CATEGORY_ID]);
                List<ActivityClass> activityClasses = activitySystemService.GetActivitiesByCategory(categoryId);
                foreach (ActivityClass activityClass in activityClasses)
                {
                    activityNames.Add(activityClass.ActivityName);
                }
            }

            // A single call covers all rows; with no selected rows the collection passed is empty.
            activitySystemService.BatchEnableDisableActivities(activityNames, disable);
        }
    }
}
