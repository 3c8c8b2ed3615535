// Stand-in for the estimating application's COM type library (PEDataObj): the five category slots of an item.
namespace Interop.PEDataObj
{
    public enum eCATEGORY_TYPE
    {
        CATEGORY_LABOR = 1,
        CATEGORY_MATERIAL = 2,
        CATEGORY_SUBCONTRACT = 3,
        CATEGORY_EQUIPMENT = 4,
        CATEGORY_OTHER = 5
    }
}
