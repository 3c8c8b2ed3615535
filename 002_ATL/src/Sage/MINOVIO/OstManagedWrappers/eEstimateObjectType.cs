namespace Sage.MINOVIO.OstManagedWrappers
{
    /// <summary>
    /// eotNone (0) means nothing is selected. The item and assembly values match which of the two
    /// selection fields applies.
    /// </summary>
    internal enum eEstimateObjectType
    {
        eotAssembly = 2,
        eotItem = 1,
        eotNone = 0
    }
}
