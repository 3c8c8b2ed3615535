namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// Values shared by the validation classes.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// WBS index of an add-on, which is not mapped to an extra.
        /// </summary>
        public const int NoWBSIndex = -1;
    }
}
