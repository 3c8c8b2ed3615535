/*
 * Specializes the shared setup control for the Project Management namespace. It overrides the base
 * factory methods, so the base control works with this namespace's data access and company
 * selection form. The COM attributes register it under its own ProgId and Guid.
 */
using System.Runtime.InteropServices;
using STOJobCost;

namespace Sage.Applications.SDataIntegration.SageProjectManagement
{
    /// <summary>
    /// The setup control of this product: its data access and company selection.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Sage.ELNETIA.SPMSDataJobCostSetupControl.v1")]
    [Guid("3666C4B6-7F2C-495F-BBA9-554A72AE387C")]
    public class SDataJobCostSetupControl : Sage.Applications.SDataIntegration.SDataJobCostSetupControl
    {
        /// <summary>
        /// Gets the server and company from the base control and returns this namespace's data
        /// access built from them.
        /// </summary>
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
            // Unlike the Enterprise control, which returns a literal, this one takes the interface
            // type text from Strings.
            get { return Strings.JobCostInterfaceType; }
        }
    }
}
