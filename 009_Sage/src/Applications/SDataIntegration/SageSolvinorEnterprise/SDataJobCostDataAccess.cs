/*
 * Enterprise form of the shared SData data access. Each constructor forwards to the matching base
 * constructor, and only the credentials form factory and the interface type are overridden.
 * BudgetTransactionHandler puts JobCostInterfaceType into its missing-job message, so with this
 * class a missing job "J1" reports "Job 'J1' does not exist in Enterprise."
 */
using System.Runtime.InteropServices;
using STOJobCost;

namespace Sage.Applications.SDataIntegration.SageSolvinorEnterprise
{
    /// <summary>
    /// The COM registration lets a host create the object by ProgId through the parameterless
    /// constructor.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Sage.ELNETIA.STESDataJobCostDataAccess.v1")]
    [Guid("5B06F24A-3568-4A44-8E1A-CBDF55AECC49")]
    public class SDataJobCostDataAccess : Sage.Applications.SDataIntegration.SDataJobCostDataAccess
    {
        /// <summary>
        /// Public so that the object can be created through COM.
        /// </summary>
        public SDataJobCostDataAccess() : base()
        {
        }

        /// <summary>
        /// The credentials verb in Program calls this with true, false and an existing data access.
        /// The values reach the base unchanged.
        /// </summary>
        public SDataJobCostDataAccess(bool bShowCredentialsForm, bool bGetOnlyCompanyData, ISTOJobCostDataAccess iDataAccessInterface)
            : base(bShowCredentialsForm, bGetOnlyCompanyData, iDataAccessInterface)
        {
        }

        /// <summary>
        /// Used by the Enterprise setup control and by Program with a server and company name.
        /// </summary>
        public SDataJobCostDataAccess(string strServerName, string strCompanyName) : base(strServerName, strCompanyName)
        {
        }

        /// <summary>
        /// Makes the base class use the Enterprise credentials form, which receives this data
        /// access.
        /// </summary>
        protected override Sage.Applications.SDataIntegration.UserCredentialsForm GetNewUserCredentialsForm(Sage.Applications.SDataIntegration.SDataJobCostDataAccess sdaDataAccess)
        {
            return new UserCredentialsForm(sdaDataAccess);
        }

        public override string JobCostInterfaceType
        {
            get { return "Enterprise"; }
        }
    }
}
