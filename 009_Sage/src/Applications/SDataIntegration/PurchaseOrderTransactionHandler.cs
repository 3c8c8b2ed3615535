/*
 * Processes a purchase-order transaction document. The base handler runs first, then each
 * commitment record read from the document is passed to purchase-order creation, but only when not
 * validating.
 */
using System.Xml.XPath;
using System.Xml;

using System.Windows.Forms;

using System.Xml.Serialization;

namespace Sage.Applications.SDataIntegration
{
    class PurchaseOrderTransactionHandler : TransactionHandler
    {                
        public PurchaseOrderTransactionHandler(string strRootJobRecordPath, SDataJobCostDataAccess sdaDataAccess)
            : base(strRootJobRecordPath, sdaDataAccess)
        {
        }

        private void CreatePurchaseOrders(CommitmentRecord crCommitment, SDataJobCostDataAccess sdaDataAccess)
        {
        }

        public override void HandleTransaction(XmlDocument document, bool bValidate)
        {
            // The base handler receives the document before any commitment record is read from it.
            base.HandleTransaction(document, bValidate);
            CommitmentRecord[] crCommitments = GetCommitmentRecords(document);

            foreach (CommitmentRecord crCommitment in crCommitments)
            {
                // With bValidate true, every record is still visited, but no purchase orders are
                // created.
                if (!bValidate)
                    CreatePurchaseOrders(crCommitment, m_sdaDataAccess);
            }
        }
    }
}
