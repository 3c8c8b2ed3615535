namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// What the fix and list dialogs work on.
    /// </summary>
    internal enum DialogType
    {
        CostCode,
        Category
    }
}
