// Stand-in for the estimating application's COM type library (PEDataObj): a set of estimate records.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("74cda908-b453-459b-a4e4-294658d17f37")]
    public interface IPEKeyedSet
    {
        int Count { get; }
        IPEIterator NewIterator(short key);
    }
}
