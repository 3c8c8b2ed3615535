// Stand-in for the estimating application's COM type library (PEDataObj): the quantity a category sends to job cost.
namespace Interop.PEDataObj
{
    public enum eQTY_TO_JOBCOST
    {
        JC_NO_QTY = 0,
        JC_ORDER_QTY = 1,
        JC_TAKEOFF_QTY = 2
    }
}
