// Stand-in for the estimating application's COM type library (PEDataObj): a WBS level of an estimate.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("0fa0e7a3-9650-4f4d-bfb2-3cd633107270")]
    public interface IPEWBSDefinition
    {
        string Name { get; }

        /// <summary>The distinct values (string) the items hold at this level, indexed from 1.</summary>
        IPEArray Values { get; }
    }
}
