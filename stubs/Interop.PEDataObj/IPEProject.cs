// Stand-in for the estimating application's COM type library (PEDataObj): the project of an estimate's information.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("7528bf6c-a429-4910-b9e3-f616de4c0820")]
    public interface IPEProject
    {
        string Name { get; set; }
        int JobSize { get; set; }
        string JobSizeUnit { get; set; }
        IPEAddress Address { get; }
    }
}
