// Stand-in for the estimating application's COM type library (PEDataObj): an estimate's information record.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("adccda95-6087-40e0-949a-569d124c1ff0")]
    public interface IPEEstInformation
    {
        IPEProject Project { get; }
        string JobCostJobNumber { get; set; }

        /// <summary>Stores the record in the estimate.</summary>
        void Write();
    }
}
