/*
 * Processes change-order transactions. The base handler runs on the XML document first, and then
 * the job records are read from it. On a non-validating run, the cached job cost data is loaded
 * for each job before its change order records are created. A validating run does nothing after
 * the base call and the record read.
 */
using System.Xml;
using SDI = Sage.Applications.SDataIntegration;
using STOJobCost;

using Sage.SData.Client.BusinessObjects;

namespace Sage.Applications.SDataIntegration
{
    class ChangeOrderTransactionHandler : TransactionHandler
	{
        public ChangeOrderTransactionHandler(string strRootJobRecordPath,
                                             SDataJobCostDataAccess sdaDataAccess)
            : base(strRootJobRecordPath, sdaDataAccess)
        {
        }

        private void CreateChangeOrders(JobRecord job,
                                        SDataJobCostDataAccess sdaDataAccess)
        {
            // The cached job cost data is loaded before the records are built, once for every job
            // in the loop.
            sdaDataAccess.GetCachedJobCostData();
            CreateChangeOrderRecords(job);
        }

        public override void HandleTransaction(XmlDocument document, bool bValidate)
        {
            base.HandleTransaction(document, bValidate);

			JobRecord[] jra = GetJobRecords(document);

            foreach (JobRecord job in jra)
            {
                // Validation adds no checks of its own here, so a validating run makes no change
                // orders.
                if (!bValidate)
                {
                    CreateChangeOrders(job, m_sdaDataAccess);
                }
            }
        }
    }
}
