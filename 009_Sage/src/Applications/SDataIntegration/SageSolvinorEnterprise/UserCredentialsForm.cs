/*
 * Credentials form that keeps the base form's behaviour but supplies this namespace's
 * SDataJobCostSetupControl through the factory override.
 */
using System.Windows.Forms;
using Sage.Applications.SDataIntegration;

namespace Sage.Applications.SDataIntegration.SageSolvinorEnterprise
{
    class UserCredentialsForm : Applications.SDataIntegration.UserCredentialsForm
    {
        public UserCredentialsForm(Sage.Applications.SDataIntegration.SDataJobCostDataAccess sdaDataAccess) : base(sdaDataAccess)
        {
        }

        /// <summary>
        /// Each call returns a new control instance.
        /// </summary>
        override protected Sage.Applications.SDataIntegration.SDataJobCostSetupControl GetNewJobCostSetupControl()
        {
            return new SDataJobCostSetupControl();
        }
    }
}
