/*
 * Specializes the shared setup control for the Enterprise namespace. Its overrides make the base
 * control create the Enterprise data access and company selection form. The COM attributes give it
 * a ProgId and Guid separate from the Project Management control.
 */
using System.Runtime.InteropServices;
using STOJobCost;

namespace Sage.Applications.SDataIntegration.SageSolvinorEnterprise
{
    /// <summary>
    /// The setup control of this product: its data access and company selection.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Sage.ELNETIA.STESDataJobCostSetupControl.v1")]
    [Guid("C7652F48-69ED-4002-B3D2-485D43D14B97")]
    public class SDataJobCostSetupControl : Sage.Applications.SDataIntegration.SDataJobCostSetupControl
    {
        protected override Sage.Applications.SDataIntegration.SDataJobCostDataAccess GetNewJobCostDataAccess(string strServerName, string strCompanyName)
        {
            return new SDataJobCostDataAccess(strServerName, strCompanyName);
        }

        protected override Sage.Applications.SDataIntegration.SelectCompanyForm GetNewSelectCompanyForm(ISTOJobCostDataAccess iDataAccessInterface)
        {
            return new SelectCompanyForm(iDataAccessInterface);
        }

        public override string JobCostInterfaceType
        {
            // The same literal as the Enterprise data access returns, so the control and its data
            // access report one type.
            get { return "Enterprise"; }
        }
    }
}
