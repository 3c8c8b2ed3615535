/*
 * Supplies a column header for active tasks by returning a localized resource string through the
 * display-text provider hook.
 */
using Sage.Windows.Forms.DataMaintenanceControl;
namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    public class ActiveActivitiesColumnHelper : BaseDisplayTextProvider
    {
        public ActiveActivitiesColumnHelper()
        {
        }

        protected override string OnDisplayText()
        {
            return Strings.UserActivityActiveTasksColumnHeader;
        }
    }
}
