// Stand-in for the estimating application's COM type library (PEDataObj): a project's address.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("a38d7c61-5b4d-4b32-9ae4-291e3e22fc3f")]
    public interface IPEAddress
    {
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string PostalCode { get; set; }
    }
}
