// Stand-in for the estimating application's COM type library (PEDataObj): an item's WBS values.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("1e4e8c98-8411-4753-a1ba-47c952a4fe96")]
    public interface PEWBSValueArray
    {
        /// <summary>The value at a WBS level (from 1).</summary>
        string this[int level] { get; set; }
    }
}
