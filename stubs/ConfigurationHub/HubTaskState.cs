// Stand-in for Sage.Constants.HubTaskState of the Configuration Hub: the state a task reports.
namespace Sage.Constants
{
    public enum HubTaskState
    {
        InProgress,
        Completed,
        Fail
    }
}
