/*
 * Subclasses the shared company selection form. When the base form needs a data access object, it
 * gets the Project Management one, built from the flags and interface the base passes in.
 */
using STOJobCost;

namespace Sage.Applications.SDataIntegration.SageProjectManagement
{
    public class SelectCompanyForm : Sage.Applications.SDataIntegration.SelectCompanyForm
    {
        public SelectCompanyForm(ISTOJobCostDataAccess iDataAccessInterface)
            : base(iDataAccessInterface)
        {
        }

        protected override Sage.Applications.SDataIntegration.SDataJobCostDataAccess GetNewJobCostDataAccess(bool bShowCredentialsForm, bool bGetOnlyCompanyData, ISTOJobCostDataAccess iDataAccessInterface)
        {
            return new SDataJobCostDataAccess(bShowCredentialsForm, bGetOnlyCompanyData, iDataAccessInterface);
        }
    }
}
