// Stand-in for the estimating application's COM type library (PEDataObj): an iterator over a record set.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("4567400e-baaf-498b-aae9-cf35e55bb2f3")]
    public interface IPEIterator
    {
        eITERATOR_CONDITION First();
        eITERATOR_CONDITION Next();

        /// <summary>The record buffer: one object that holds the current record.</summary>
        object Buffer { get; }

        /// <summary>Stores the buffer as the current record.</summary>
        void Update(object buffer);
    }
}
