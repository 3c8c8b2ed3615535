// Stand-in for Sage.AOF.TaskSession of the maker's Sage.AOF library: the working set of a task.
namespace Sage.AOF
{
    public class TaskSession : WorkingSet
    {
    }
}
