namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    /// <summary>
    /// The maintenance actions a <see cref="SecurableTask"/> runs instead of securing a new task,
    /// chosen by its UpgradeTaskId.
    /// </summary>
    enum AdditionalTasks
    {
        UpdateSecuredTask = 1,
        RemoveSecuredTask = 2,
        UpdateLogTypeFilter = 3
    }
}
