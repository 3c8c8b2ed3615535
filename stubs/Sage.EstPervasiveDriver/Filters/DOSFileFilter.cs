// Stand-in for DOSFileFilter of the maker's Sage.EstPervasiveDriverUtils library: the 9.x data files (.dat).
namespace Sage.EstPervasiveDriverUtils.DataFileTool.Filters
{
    public class DOSFileFilter : BaseFileFilter
    {
        public DOSFileFilter() : base(".dat")
        {
        }
    }
}
