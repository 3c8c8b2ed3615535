// Stand-in for Sage.Windows.Forms.AOF.GridUtility of the maker's Sage.Windows.Forms library.
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF
{
    public static class GridUtility
    {
        /// <summary>The grid row (headers at 0) of the current row; 0 when none.</summary>
        public static int GetSelectedRow(GridDataBoundGrid grid)
        {
            return grid.CurrentRow == null ? 0 : grid.CurrentRow.Index + 1;
        }
    }
}
