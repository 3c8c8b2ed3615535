// Stand-in for the estimating application's COM type library (PEDataObj): an estimate add-on.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("3bb02fbd-5396-4e89-ad50-606e6626d78e")]
    public interface IPEEstimateAddon
    {
        int Number { get; }
        string Description { get; }
        eADDON_CALCULATION_TYPE CalculationType { get; }
        string JobCostPhase { get; set; }
        string JobCostCategory { get; set; }
        double Amount { get; }
    }
}
