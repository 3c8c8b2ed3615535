// Stand-in for the estimating application's COM type library (PEDataObj): an estimate item.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("fa407b18-1426-41b6-9dff-6dbbde92465d")]
    public interface IPEEstItem
    {
        string PhaseCode { get; }
        string Code { get; }
        string Description { get; }
        string VendorId { get; }
        string SubcontractorId { get; }
        string Notes { get; }
        double TakeoffQuantity { get; }
        string TakeoffUnit { get; }
        string Location { get; set; }
        PEWBSValueArray WBSValues { get; }

        /// <summary>The five categories (IPEEstCategory) in eCATEGORY_TYPE order, indexed from 1.</summary>
        IPEArray Categories { get; }
    }
}
