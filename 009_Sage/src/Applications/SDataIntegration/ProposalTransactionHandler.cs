/*
 * Turns proposal transactions into JobCost contract items through SData. HandleTransaction loads
 * the jobs, the job records and all existing contract items, and clears the print-sequence map. It
 * then validates or creates each job. Validation collects warnings for nonzero amounts that have
 * no SOV line number or that point at an approved contract item, and throws them together.
 * Creation consolidates the category records into line items, skips those same cases, gives each
 * new item a unique print sequence number, and posts the batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using SDI = Sage.Applications.SDataIntegration;
using STOJobCost;

using Sage.SData.Client.BusinessObjects;

namespace Sage.Applications.SDataIntegration
{
    class ProposalTransactionHandler : TransactionHandler
	{
        public ProposalTransactionHandler(string strRootJobRecordPath, 
                                          SDataJobCostDataAccess sdaDataAccess)
            : base(strRootJobRecordPath, sdaDataAccess)
        {
        }

        /// <summary>
        /// Replaced with the result of GetJobs at the start of each HandleTransaction call.
        /// </summary>
        System.Xml.XmlDocument m_xdJobs;
        private XmlDocument Jobs
        {
            get
            {
                return m_xdJobs;
            }
            set
            {
                m_xdJobs = value;
            }
        }

        /// <summary>
        /// The contract takes its identifier from the base class's JobID, so every key built here
        /// uses the job's ID as the contract ID.
        /// </summary>
        private string ContractID
        {
            get
            {
                return JobID;
            }
        }
        /// <summary>
        /// True when the WBSLocation2 setting under the wizard options is missing or empty. In that
        /// case every item's job code is the contract ID rather than the line item's own JobID.
        /// </summary>
        private bool UseContractIDAsJobID
        {
            get
            {
                string strWBSLocation2 = JobCostUtilities.GetNodeAttributeValue(Document, WizardOptionsPath, "Setting[@Name='WBSLocation2']", "Value", true);
                return String.IsNullOrEmpty(strWBSLocation2);
            }
        }

        /// <summary>
        /// Fetched once per HandleTransaction before any job is handled. The approval checks and
        /// the print-sequence seeding in CreateProposal both read it.
        /// </summary>
        private JobCostContractItemCollection ExistingContractItems
        {
            get;
            set;
        }

        /// <summary>
        /// Maps a contract, line number and job code key to its print sequence number. Reset at the
        /// start of each HandleTransaction call.
        /// </summary>
        private Dictionary<string, int> UsedContractItemPrintSequenceNumberDictionary
        {
            get;
            set;
        }

        /// <summary>
        /// Counts the nonzero category amounts whose SOV line number matches an approved existing
        /// item, then adds one warning for each existing item whose count is above zero. For
        /// example, if approved line "10" has two nonzero category amounts, the warning says "There
        /// are 2 amounts".
        /// </summary>
        private void CheckForApprovedContractItems(JobRecord job,
                                                   SDataJobCostDataAccess sdaDataAccess,
                                                   List<string> listWarnings)
        {
            // Keys are seeded with zero only for approved items, so the ContainsKey test below
            // counts hits on approved lines only.
            Dictionary<string, int> dictionaryCountForLineNumber = new Dictionary<string, int>();

            foreach (JobCostContractItem jcci in ExistingContractItems)
            {
                if (jcci.Status == "Approved")
                {
                    string strKey = CreateSortKey(jcci.ContractID,
                                                  jcci.LineNumber);
                    dictionaryCountForLineNumber[strKey] = 0;
                }
            }

            foreach (CategoryRecord cr in job.m_craCategoryRecords)
            {
                double dblAmount = 0.0;
                // An amount that cannot be converted is treated as zero and skipped.
                try
                {
                    dblAmount = Convert.ToDouble(cr.Amount);
                }
                catch { }
                if (dblAmount != 0.0)
                {
                    LineItem lineItem = cr.CreateLineItem();
                    string strSOVLineItem = lineItem.SOVLineItem;

                    if (!String.IsNullOrEmpty(strSOVLineItem))
                    {
                        // The key uses this handler's ContractID, so only approved items from the
                        // same contract can match.
                        string strKey = CreateSortKey(ContractID,
                                                      strSOVLineItem);
                        if (dictionaryCountForLineNumber.ContainsKey(strKey))
                        {
                            dictionaryCountForLineNumber[strKey]++;
                        }
                    }
                }
            }

            // This loop walks every existing item. Two approved items with the same key each add
            // the same warning, and ValidateProposal drops the repeat when the two are adjacent.
            foreach (JobCostContractItem jcci in ExistingContractItems)
            {
                string strKey = CreateSortKey(jcci.ContractID,
                                              jcci.LineNumber);
                if (dictionaryCountForLineNumber.ContainsKey(strKey) &&
                    dictionaryCountForLineNumber[strKey] > 0)
                {
                    string strWarning = String.Format("There are {0} amounts for items or non-allocated addons that reference the approved contract item '{1}'.  These items or non-allocated addons will not be sent.",
                                                       dictionaryCountForLineNumber[strKey],
                                                       jcci.LineNumber);
                    listWarnings.Add(strWarning);
                }
            }
        }

        /// <summary>
        /// Adds a warning for each category with a nonzero amount whose line item has no SOV line
        /// number. CreateProposal skips exactly these items.
        /// </summary>
        private void CheckForMissingContractItemIDs(JobRecord job,
                                                    SDataJobCostDataAccess sdaDataAccess,
                                                    List<string> listWarnings)
        {
            foreach (CategoryRecord cr in job.m_craCategoryRecords)
            {
                double dblAmount = 0.0;
                try
                {
                    dblAmount = Convert.ToDouble(cr.Amount);
                }
                catch { }
                if (dblAmount != 0.0)
                {
                    LineItem lineItem = cr.CreateLineItem();
                    // The job code in the warning is chosen the same way CreateProposal chooses
                    // it.
                    string strJobCode = this.UseContractIDAsJobID ? this.ContractID : lineItem.JobID;
                    string strSOVLineItem = lineItem.SOVLineItem;
                    string strSOVLineItemDescription = lineItem.SOVLineItemDescription;
                    string strAmount = dblAmount.ToString();

                    if (String.IsNullOrEmpty(strSOVLineItem))
                    {
                        string strWarning = String.Format("The SOV line number is not specified on an item or a non-allocated addon:  Job '{0}', description '{1}', category {2} amount {3}.  This item or non-allocated addon will not be sent.",
                                                          strJobCode,
                                                          strSOVLineItemDescription,
                                                          cr.Category,
                                                          strAmount);
                        listWarnings.Add(strWarning);
                    }
                }
            }
        }

        /// <summary>
        /// Runs both checks and joins their warnings with newlines. A warning identical to the one
        /// just before it is dropped, so [A, A, B] gives "A\nB". If any warning remains, the joined
        /// text is thrown as a JobCostException. Otherwise the method returns quietly.
        /// </summary>
        public void ValidateProposal(JobRecord job,
                                     SDataJobCostDataAccess sdaDataAccess)
        {
            List<string> listWarnings = new List<string>();

            CheckForApprovedContractItems(job, sdaDataAccess, listWarnings);
            CheckForMissingContractItemIDs(job, sdaDataAccess, listWarnings);
            if (listWarnings.Count > 0)
            {
                bool bIsFirst = true;
                string strWarnings = "";
                string strLastWarning = "";
                foreach (string strWarning in listWarnings)
                {
                    if (strWarning != strLastWarning)
                    {
                        if (!bIsFirst)
                            strWarnings += "\n";
                        strWarnings += strWarning;
                        strLastWarning = strWarning;
                    }
                    // bIsFirst goes false after the first warning whether or not that warning was
                    // kept, but the first one is always kept because strLastWarning starts empty.
                    bIsFirst = false;
                }
                
                throw new STOJobCost.JobCostException(strWarnings);
            }
        }

        /// <summary>
        /// Scans the existing items linearly for an approved item on this contract with the given
        /// line number.
        /// </summary>
        private bool IsApprovedLineNumber(string strLineNumber)
        {
            string strKey = CreateSortKey(ContractID, strLineNumber);
            foreach (JobCostContractItem jcci in ExistingContractItems)
            {
                if (jcci.Status == "Approved" && CreateSortKey(jcci.ContractID, jcci.LineNumber) == strKey)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Searches the map's values, not its keys, so it answers whether any contract item already
        /// holds this number.
        /// </summary>
        private bool IsPrintSequenceNumberUsed(int nPrintSequenceNumber)
        {
            bool bRetVal = false;

            foreach (string strKey in UsedContractItemPrintSequenceNumberDictionary.Keys)
            {
                if (UsedContractItemPrintSequenceNumberDictionary[strKey] == nPrintSequenceNumber)
                {
                    bRetVal = true;
                    break;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Returns the number already recorded for the (contract, line, job code) key. If there is
        /// none, it takes the smallest non-negative number no other key holds, records it and
        /// returns it. With used values {0, 1, 3}, a new key gets 2. Each probe scans every value.
        /// </summary>
        private int GetPrintSequenceNumber(string strContractID,
                                           string strLineNumber,
                                           string strJobCode)
        {
            // We have to keep track of our print sequence numbers because they have to be unique,
            // and new contract items do not have a print sequence number until we assign one.
            // Also, we have to allow Estimating users to create new items and give
            // them a print sequence number that enables us to uniquely identify the item,
            // assuming the item is not yet in JobCost.

            string strKey = CreateSortKey(strContractID,
                                          strLineNumber,
                                          strJobCode);

            // A repeated key gets the same number back, so the categories of one line item share a
            // print sequence number.
            if (UsedContractItemPrintSequenceNumberDictionary.ContainsKey(strKey))
            {
                return UsedContractItemPrintSequenceNumberDictionary[strKey];
            }

            // The number of items in a dictionary cannot be greater than the value of Int32.MaxValue,
            // so if there is an available print sequence number, it should be in the range
            // from 0 to Int32.MaxValue, so we should find an available one in a maximum of Int32.MaxValue + 1 iterations.
            int nRetVal = 0;
            while (true)
            {
                if (IsPrintSequenceNumberUsed(nRetVal))
                    nRetVal++;
                else
                    break;
            }

            UsedContractItemPrintSequenceNumberDictionary[strKey] = nRetVal;

            return nRetVal;
        }

        /// <summary>
        /// On the first call in a transaction, the print-sequence map is seeded from the existing
        /// items. The map is kept for later jobs in the same call, so a number given to one job is
        /// never reused for another. Line items are then consolidated, and one contract item per
        /// category amount is built and posted in a single batch.
        /// </summary>
        public void CreateProposal(JobRecord job,
                                   SDataJobCostDataAccess sdaDataAccess)
        {
            if (this.UsedContractItemPrintSequenceNumberDictionary == null)
            {
                this.UsedContractItemPrintSequenceNumberDictionary = new Dictionary<string, int>();
                foreach (JobCostContractItem jcci in ExistingContractItems)
                {
                    string strKey = CreateSortKey(jcci.ContractID,
                                                  jcci.LineNumber,
                                                  jcci.JobCode);
                    // A PrintSequenceNumber that is not numeric makes Convert.ToInt32 throw a
                    // FormatException. Items sharing a key overwrite each other, and the last one
                    // wins.
                    this.UsedContractItemPrintSequenceNumberDictionary[strKey] = Convert.ToInt32(jcci.PrintSequenceNumber);
                }
            }

            CategoryRecord[] crToConsolidate = job.m_craCategoryRecords;
            bool bCheckForEquivalentCategories = true;
            string[] strPropertyNamesToCheck = new string[] { LineItem.SOVLineItemPropertyName,
                                                              LineItem.JobIDPropertyName };

            // Category records are merged by SOV line number and job ID, so each resulting line
            // item holds the amounts per category for one line and job.
            ArrayList alItems = CategoryRecordConsolidator.GetConsolidatedItems(null,   // library records are not used in this case
                                                                                crToConsolidate,
                                                                                bCheckForEquivalentCategories,
                                                                                strPropertyNamesToCheck);

            EstimatingSDataConnection<JobCostContractItem> connJobCostContractItem = new EstimatingSDataConnection<JobCostContractItem>();
            JobCostContractItemCollection jcciColl = Sage.SData.Client.BusinessObjects.JobCostContractItemCollectionFactory.Factory.CreateNew(connJobCostContractItem,
                                                                                                                                               false);

            foreach (LineItem currentLineItem in alItems)
            {
                // Items with no SOV line number, or on an approved line, are skipped. These are
                // the cases ValidateProposal warns about.
                if (String.IsNullOrEmpty(currentLineItem.SOVLineItem) || IsApprovedLineNumber(currentLineItem.SOVLineItem))
                    continue;
                foreach (string strCategory in currentLineItem.CategoryAmounts.Keys)
                {
                    LineItemAmounts lia = currentLineItem.GetLineItemAmountsForCategory(strCategory);

                    // The job code does not depend on the category, so every category of this line
                    // item maps to the same print sequence key.
                    string strJobCode = this.UseContractIDAsJobID ? this.ContractID : currentLineItem.JobID;
                    int nPrintSequenceNumber = GetPrintSequenceNumber(ContractID, currentLineItem.SOVLineItem, strJobCode);

                    JobCostContractItem jcci = Sage.SData.Client.BusinessObjects.JobCostContractItemFactory.Factory.CreateNew();
                    jcci.ContractID = this.ContractID;
                    jcci.JobCode = strJobCode;
                    jcci.LineNumber = currentLineItem.SOVLineItem;
                    jcci.PrintSequenceNumber = nPrintSequenceNumber.ToString();
                    jcci.LineDescription = currentLineItem.SOVLineItemDescription;
                    // Invariant culture keeps '.' as the decimal separator whatever the local
                    // settings are.
                    jcci.Amount = lia.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // TransactionDate comes from the base class.
                    jcci.ContractDate = this.TransactionDate;

                    jcciColl.Add(jcci);
                }
            }

            // Nothing is posted when every line item was skipped. After a post,
            // ThrowErrorResponses raises any errors the server returned for the batch.
            if (jcciColl.Count > 0)
            {
                jcciColl.Post(connJobCostContractItem);
                jcciColl.ThrowErrorResponses();
            }
        }

        public override void HandleTransaction(XmlDocument document, bool bValidate)
        {
            // The base call comes first, before Document, JobID and TransactionDate are read
            // through the properties and methods above.
            base.HandleTransaction(document, bValidate);

            this.Jobs = m_sdaDataAccess.GetJobs();

            JobRecord[] jra = GetJobRecords(document);

            EstimatingSDataConnection<JobCostContractItem> connJobCostContractItem = new EstimatingSDataConnection<JobCostContractItem>();
            // All existing contract items are fetched once and shared by every job in this
            // transaction.
            this.ExistingContractItems = Sage.SData.Client.BusinessObjects.JobCostContractItemCollectionFactory.Factory.CreateNew(connJobCostContractItem);
            // Clearing the map makes the first CreateProposal rebuild it from the items just
            // fetched, rather than reuse numbers from an earlier transaction.
            this.UsedContractItemPrintSequenceNumberDictionary = null;

            foreach (JobRecord job in jra)
            {
                // A validation failure throws from inside the loop, so jobs after the first one
                // with warnings are not checked.
                if (bValidate)
                {
                    ValidateProposal(job, m_sdaDataAccess);
                }
                else
                {
                   CreateProposal(job, m_sdaDataAccess);
                }
            }
        }
	}
}
