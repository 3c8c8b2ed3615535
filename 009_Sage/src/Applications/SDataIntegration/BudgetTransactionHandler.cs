using System.Xml;

namespace Sage.Applications.SDataIntegration
{
    /// <summary>
    /// Handles budget transactions. Each job of the export must exist in Job Cost; the SData service
    /// takes no budgets, so nothing is sent.
    /// </summary>
    class BudgetTransactionHandler : TransactionHandler
    {
        public BudgetTransactionHandler(string strRootJobRecordPath,
                                        SDataJobCostDataAccess sdaDataAccess)
            : base(strRootJobRecordPath, sdaDataAccess)
        {
        }

        public override void HandleTransaction(XmlDocument document, bool bValidate)
        {
            base.HandleTransaction(document, bValidate);

            JobRecord[] jra = GetJobRecords(document);

            foreach (JobRecord job in jra)
            {
                if (!m_sdaDataAccess.DoesJobExist(job.m_strJobID))
                {
                    throw new STOJobCost.JobCostException(string.Format("Job '{0}' does not exist in {1}.", job.m_strJobID, m_sdaDataAccess.JobCostInterfaceType));
                }
            }
        }
    }
}
