#region

using System.Runtime.InteropServices;

#endregion

namespace Sage.EstEventLogger
{
    /// <summary>
    /// Exposed to COM; values are the implicit ordinals 0 to 15, so new members go at the end to
    /// keep existing numbers stable.
    /// </summary>
    [ComVisible(true)]
    public enum EstimatingEventSource
    {
        Debug,
        Sage,
        DataLayer,
        JobCost,
        EstimatingGeneral,
        EstimatingSettings,
        EstimatingActivation,
        EstimatingRegistration,
        UserAccountControl,
        UserAccountControlSetup,
        ConfigurationManager,
        MasterBuilderAPI,
        EstimatingJobCostInterface,
        SageSystemVerifier,
        EstimatingProjectManagementInterface,
        OstIntegrator
    }
}
