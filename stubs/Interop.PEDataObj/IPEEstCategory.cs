// Stand-in for the estimating application's COM type library (PEDataObj): a category of an estimate item.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("edd97fc4-2125-4b71-9d64-dd08d4413b4c")]
    public interface IPEEstCategory
    {
        eCATEGORY_TYPE Type { get; }
        string JobCostPhase { get; set; }
        string JobCostCategory { get; set; }
        string OrderUnit { get; }
        double OrderQuantity { get; }
        double Price { get; }
        double Amount { get; }
        eQTY_TO_JOBCOST QtyToJobCost { get; }
        double RoundUnit { get; }
        eROUND_TYPE RoundDir { get; }
    }
}
