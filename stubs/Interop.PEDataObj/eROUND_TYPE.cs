// Stand-in for the estimating application's COM type library (PEDataObj): how a category rounds its quantity.
namespace Interop.PEDataObj
{
    public enum eROUND_TYPE
    {
        RND_NONE = 0,
        RND_NEAREST = 1,
        RND_UP = 2,
        RND_DOWN = 3
    }
}
