// Stand-in for Sage.AOF.WorkingSetScope of the maker's Sage.AOF library.
namespace Sage.AOF
{
    public enum WorkingSetScope
    {
        Global,
        Task
    }
}
