namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// The job's cost account group; selects which standard cost account column (A, B or C) a
    /// copied cost code or category takes.
    /// </summary>
    public enum CostAccount
    {
        GroupA,
        GroupB,
        GroupC
    }
}
