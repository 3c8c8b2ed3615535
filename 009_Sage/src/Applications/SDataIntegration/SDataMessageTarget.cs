/*
 * Receives job cost transaction messages as XML strings and routes each one to the handler for its
 * type, returning success or error response XML instead of throwing. Server and company names are
 * read from the setup settings in the message and passed to GetDataAccess. Derived classes
 * implement GetDataAccess and may cache its result using LastServerName, LastCompanyName and
 * DataAccess. A type prefixed with Validate goes to the same handler in validate-only mode.
 */
using System;
using Sage.Configuration;
using Sage.SData.Client;
using Sage.SData.Client.BusinessObjects;
using STOJobCost;
using System.Xml;

namespace Sage.Applications.SDataIntegration
{
    public abstract class SDataMessageTarget : Sage.Messaging.IMessageTargetWithReturn
    {
        /// <summary>
        /// Server and company of the most recently created data access, kept so that derived
        /// classes can decide whether to reuse it.
        /// </summary>
        public string LastServerName { get; set; }
        public string LastCompanyName { get; set; }

        public SDataJobCostDataAccess DataAccess { get; set; }

        protected abstract SDataJobCostDataAccess GetDataAccess(string strServerName, string strCompanyName);

        public string ReceiveMessage(string strMessageType, object message)
        {
            try
            {
                // A message that is not a string fails this cast and ends in the general catch as
                // an error response.
                string strXML = (string)message;

                XmlDocument xMessage = new XmlDocument();
                xMessage.LoadXml(strXML);

                string strServerName = JobCostUtilities.GetNodeAttributeValue(xMessage, TransactionHandler.SetupSettingsPath, "Setting[@Name='ServerName']", "Value", true);
                string strCompanyName = JobCostUtilities.GetNodeAttributeValue(xMessage, TransactionHandler.SetupSettingsPath, "Setting[@Name='CompanyName']", "Value", true);

                // The data access is requested before the type is checked, so even an unknown type
                // can cause one to be created.
                SDataJobCostDataAccess iDataAccessInterface = this.GetDataAccess(strServerName, strCompanyName);

                string strTransactionType = JobCostUtilities.GetNodeAttributeValue(xMessage, TransactionHandler.RootSettingPath, "Type", true);
                // For example, ValidateBudget becomes Budget with bValidateOnly true; the prefix
                // match is case-sensitive.
                bool bValidateOnly = strTransactionType.StartsWith("Validate");
                if (bValidateOnly)
                {
                    strTransactionType = strTransactionType.Substring("Validate".Length);
                }

                if (strTransactionType == Sage.MINOVIO.JobCostInterfaces.JobCostExportType.Proposal.ToString())
                {
                    // Proposals, budgets and change orders use the job record path, while purchase
                    // orders and subcontracts use the commitment record path.
                    ProposalTransactionHandler iProposalTransactionHandler = new ProposalTransactionHandler(TransactionHandler.RootJobRecordPath, iDataAccessInterface);

                    iProposalTransactionHandler.HandleTransaction(xMessage, bValidateOnly);
                }
                else if (strTransactionType == Sage.MINOVIO.JobCostInterfaces.JobCostExportType.Budget.ToString())
                {
                    BudgetTransactionHandler iBudgetTransactionHandler = new BudgetTransactionHandler(TransactionHandler.RootJobRecordPath, iDataAccessInterface);
                    iBudgetTransactionHandler.HandleTransaction(xMessage, bValidateOnly);
                }
                else if (strTransactionType == Sage.MINOVIO.JobCostInterfaces.JobCostExportType.ChangeOrder.ToString())
                {
                    ChangeOrderTransactionHandler iChangeOrderTransactionHandler = new ChangeOrderTransactionHandler(TransactionHandler.RootJobRecordPath, iDataAccessInterface);
                    iChangeOrderTransactionHandler.HandleTransaction(xMessage, bValidateOnly);
                }
                else if (strTransactionType == Sage.MINOVIO.JobCostInterfaces.JobCostExportType.PurchaseOrder.ToString())
                {
                    PurchaseOrderTransactionHandler iPurchaseOrderTransactionHandler = new PurchaseOrderTransactionHandler(TransactionHandler.RootCommitmentRecordPath, iDataAccessInterface);
                    iPurchaseOrderTransactionHandler.HandleTransaction(xMessage, bValidateOnly);
                }
                else if (strTransactionType == Sage.MINOVIO.JobCostInterfaces.JobCostExportType.Subcontract.ToString())
                {
                    SubcontractTransactionHandler iSubcontractTransactionHandler = new SubcontractTransactionHandler(TransactionHandler.RootCommitmentRecordPath, iDataAccessInterface);
                    iSubcontractTransactionHandler.HandleTransaction(xMessage, bValidateOnly);
                }
                else
                {
                    // An unrecognized type becomes a JobCostCommandException, so it is reported
                    // through the error response below.
                    throw new JobCostCommandException("Error", "Unknown transaction type '" + strTransactionType + "'");
                }

                // Reached only when the chosen handler returned without throwing.
                Sage.Messaging.SuccessResponse iSuccessResponse = new Sage.Messaging.SuccessResponse("SDataMessageTarget");

                return (iSuccessResponse.Xml);
            }
            catch (JobCostCommandException X)
            {
                // For the two job cost exception types only the message is kept, wrapped in a new
                // Exception; any other exception is passed unchanged.
                Sage.Messaging.ErrorResponse iErrorResponse = new Sage.Messaging.ErrorResponse("SDataMessageTarget", new Exception(X.Message));

                return (iErrorResponse.Xml);
            }
            catch (JobCostException X)
            {
                Sage.Messaging.ErrorResponse iErrorResponse = new Sage.Messaging.ErrorResponse("SDataMessageTarget", new Exception(X.Message));

                return (iErrorResponse.Xml);
            }
            catch (Exception X)
            {
                Sage.Messaging.ErrorResponse iErrorResponse = new Sage.Messaging.ErrorResponse("SDataMessageTarget", X);

                return (iErrorResponse.Xml);
            }
        }
    }
}
