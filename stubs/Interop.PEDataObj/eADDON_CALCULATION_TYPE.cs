// Stand-in for the estimating application's COM type library (PEDataObj): how an add-on is calculated.
namespace Interop.PEDataObj
{
    public enum eADDON_CALCULATION_TYPE
    {
        ADDON_CALC_PERCENT = 0,
        ADDON_CALC_LUMP_SUM = 1,
        ADDON_CALC_QUANTITY = 2,
        ADDON_CALC_PRICE = 3,
        ADDON_CALC_COST = 4
    }
}
