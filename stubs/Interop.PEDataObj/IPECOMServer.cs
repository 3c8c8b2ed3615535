// Stand-in for the estimating application's COM type library (PEDataObj): the server's main interface.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("346ee06f-f8ef-4c58-9662-123221ec1e6e")]
    public interface IPECOMServer
    {
        IPEEstimates Estimates { get; }
    }
}
