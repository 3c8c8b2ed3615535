// Stand-in for the estimating application's COM type library (PEDataObj): what an iterator move found.
namespace Interop.PEDataObj
{
    public enum eITERATOR_CONDITION
    {
        ITERATOR_OK = 0,
        ITERATOR_EOF = 1
    }
}
