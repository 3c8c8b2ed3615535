/*
 * Processes subcontract transactions. After the base handler runs on the XML document, the
 * commitment records are read from it. On a non-validating run, each commitment is handed to
 * CreateSubcontracts along with the shared data access object. A validating run only performs the
 * base call and the record read.
 */
using System.Xml;
using SDI = Sage.Applications.SDataIntegration;
using STOJobCost;

using Sage.SData.Client.BusinessObjects;

namespace Sage.Applications.SDataIntegration
{
    class SubcontractTransactionHandler : TransactionHandler
	{
        public SubcontractTransactionHandler(string strRootJobRecordPath,
                                             SDataJobCostDataAccess sdaDataAccess)
            : base(strRootJobRecordPath, sdaDataAccess)
        {
        }

        private void CreateSubcontracts(CommitmentRecord crCommitment,
                                        SDataJobCostDataAccess sdaDataAccess)
        {
        }

        public override void HandleTransaction(XmlDocument document, bool bValidate)
        {
            base.HandleTransaction(document, bValidate);

			// This handler reads commitment records rather than job records.
			CommitmentRecord[] acraCommitments = GetCommitmentRecords(document);

            foreach (CommitmentRecord crCommitment in acraCommitments)
            {
                // A validating run adds no per-commitment checks here.
                if (!bValidate)
                {
                    CreateSubcontracts(crCommitment, m_sdaDataAccess);
                }
            }
        }
    }
}
