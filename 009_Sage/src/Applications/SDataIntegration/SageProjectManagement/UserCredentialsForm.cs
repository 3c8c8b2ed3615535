/*
 * Project-management credentials form that keeps the shared base form's behaviour and only swaps
 * in this namespace's job cost setup control.
 */
using STOJobCost;

namespace Sage.Applications.SDataIntegration.SageProjectManagement
{
	internal class UserCredentialsForm : Sage.Applications.SDataIntegration.UserCredentialsForm
	{
		public UserCredentialsForm(Sage.Applications.SDataIntegration.SDataJobCostDataAccess sdaDataAccess) : base(sdaDataAccess)
		{
		}

		protected override Sage.Applications.SDataIntegration.SDataJobCostSetupControl GetNewJobCostSetupControl()
		{
			return new SDataJobCostSetupControl();
		}
	}
}
