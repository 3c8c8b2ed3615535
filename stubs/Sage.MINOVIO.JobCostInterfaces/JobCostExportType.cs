// Stand-in for Sage.MINOVIO.JobCostInterfaces.JobCostExportType of the maker's job-cost interface library.
namespace Sage.MINOVIO.JobCostInterfaces
{
    public enum JobCostExportType
    {
        Proposal,
        Budget,
        ChangeOrder,
        PurchaseOrder,
        Subcontract
    }
}
