/*
 * Supplies the enterprise variant of the message target, which reuses one data access for as long
 * as successive messages name the same server and company.
 */
using System;
using Sage.Applications.SDataIntegration;
using System.Runtime.InteropServices;
using STOJobCost;

namespace Sage.Applications.SDataIntegration.SageSolvinorEnterprise
{
    [ComVisible(true)]
    [ProgId("Sage.ELNETIA.STESDataMessageTarget.v1")]
    [Guid("233627BF-DACD-4e8b-A98A-6F34BADBE383")]
    public class SDataMessageTarget : Sage.Applications.SDataIntegration.SDataMessageTarget
    {
        protected override Sage.Applications.SDataIntegration.SDataJobCostDataAccess GetDataAccess(string strServerName, string strCompanyName)
        {
            // A new data access is created when none exists or when either name differs under an
            // ordinal, case-sensitive comparison; otherwise the previous one is returned.
            if (this.DataAccess == null || strServerName != this.LastServerName || strCompanyName != this.LastCompanyName)
            {
                this.LastServerName = strServerName;
                this.LastCompanyName = strCompanyName;

                this.DataAccess = new SDataJobCostDataAccess(strServerName, strCompanyName);
            }

            return this.DataAccess;
        }
    }
}
