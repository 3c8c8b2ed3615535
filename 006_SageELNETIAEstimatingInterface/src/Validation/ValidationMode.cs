namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// Fix lets the checks ask the user for corrections; ReportOnly only logs the problems.
    /// </summary>
    internal enum ValidationMode
    {
        Fix,
        ReportOnly
    }
}
