// Stand-in for the Configuration Hub's task properties (Sage.HubService): the id the hub knows the task by.
namespace Sage.HubService
{
    public class TaskProperties
    {
        public string TaskId { get; set; }
    }
}
