// Stand-in for Sage.Windows.Forms.AOF.GridColumnSuperToolTipAgent of the maker's Sage.Windows.Forms
// library: the columns whose values a row's tool tip shows.
using System.Collections.Generic;

namespace Sage.Windows.Forms.AOF
{
    public class GridColumnSuperToolTipAgent
    {
        public List<string> SuperToolTipColumnNames { get; } = new List<string>();
    }
}
