// Stand-in for the estimating application's COM type library (PEDataObj): an array indexed from 1.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("4335405f-750f-4d2f-99ee-71e0c7d17782")]
    public interface IPEArray
    {
        int Count { get; }
        object this[int index] { get; }
    }
}
