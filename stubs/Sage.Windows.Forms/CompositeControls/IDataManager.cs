// Stand-in for Sage.Windows.Forms.CompositeControls.IDataManager of the maker's Sage.Windows.Forms library: the list a setup form shows.
using System.Data;

namespace Sage.Windows.Forms.CompositeControls
{
    public interface IDataManager
    {
        DataView ListDataView { get; }
    }
}
