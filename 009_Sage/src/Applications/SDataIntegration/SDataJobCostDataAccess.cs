using System;
using System.Xml;
using STOJobCost;

namespace Sage.Applications.SDataIntegration
{
    public abstract class SDataJobCostDataAccess : ISTOJobCostDataAccess
    {
        // Return a string to identify what data interface this is
        // For Example: "Sage 100 Contractor", "Sage 300 Project Management", "Sage 500 Project Management"
        // This is used for error messages to clarify which interface is being referenced
        public abstract string JobCostInterfaceType { get; }
        private bool m_bGetOnlyCompanyData = false;
        private SDataSession m_oSDataSession = null;
        private XmlDocument m_xdJobCostData = null;

        public SDataJobCostDataAccess() {}

        public SDataJobCostDataAccess(bool bShowCredentialsForm, bool bGetOnlyCompanyData, ISTOJobCostDataAccess iDataAccessInterface)
        {
            m_bGetOnlyCompanyData = bGetOnlyCompanyData;

            // Copy setup settings
            SetSetupFields(iDataAccessInterface.GetSetupFields());

            // Copy session settings
            SetSessionFields(iDataAccessInterface.GetSessionFields());

            // The form saves what is accepted with OK into this data access.
            if (bShowCredentialsForm)
            {
                using (UserCredentialsForm credentialsForm = GetNewUserCredentialsForm(this))
                    credentialsForm.ShowDialog();
            }
        }

        /// <summary>
        /// The format strings used in validation messages take JobCostInterfaceType as their first
        /// argument, so subclasses must return a readable name.
        /// </summary>
        protected abstract UserCredentialsForm GetNewUserCredentialsForm(SDataJobCostDataAccess sdaDataAccess);
        // The server name and company name identify the data to use
        public SDataJobCostDataAccess(string strServerName, string strCompanyName)
        {
            this.ServerName = strServerName;
            this.CompanyName = strCompanyName;
        }

        // Properties
        public SDataSession Session
        {
            get {
                // The session is created on first use and then reused for the life of this object.
                if (m_oSDataSession == null)
                    m_oSDataSession = new SDataSession();
                return m_oSDataSession;
            }
        }

        public string ServerName
        {
            // Settings is reached through the type, not this instance, so server and company names
            // are shared by every instance and session. Setting them on one object changes them
            // for all.
            get { return SDataSession.Settings.ServerName; }
            set { SDataSession.Settings.ServerName = value; }
        }

        public string CompanyName
        {
            get { return SDataSession.Settings.CompanyName; }
            set { SDataSession.Settings.CompanyName = value; }
        }

        // ISTOJobCostDataAccess Interface methods

        /// <summary>
        /// This method reports whether the JobCost system is currently available.
        /// </summary>
        /// <returns>True if JobCost system is available, false if it is not.</returns>
        public bool IsJobCostSystemAvailable(out string rstrMessage)
        {
            // This always reports the system as available, so the unavailable branches in
            // SetJobCostData and GetJobCostData are not reached from this class.
            rstrMessage = Strings.OK;
            return true; 	// No way to check if Sage Web API is available at this time
        }

        public void SetSetupFields(string strSetupSettings)
        {
            ServerName = JobCostUtilities.GetSetting(strSetupSettings, "ServerName");
            CompanyName = JobCostUtilities.GetSetting(strSetupSettings, "CompanyName");
        }

        public string GetSetupFields()
        {
            string strXML = "<Settings>";
            // Values are escaped because they go into attributes. The setting names must stay the
            // same as those read in SetSetupFields.
            strXML += "<Setting Name=\"ServerName\" Value=\"" + JobCostUtilities.EscapeXML(ServerName) + "\" />";
            strXML += "<Setting Name=\"CompanyName\" Value=\"" + JobCostUtilities.EscapeXML(CompanyName) + "\" />";
            strXML += "</Settings>";
            return strXML;

        }

        public void SetSessionFields(string strSessionSettings)
        {
        }

        public string GetSessionFields()
        {
            JobCostUtilities.ShowMessage("GetSessionSettings() called");

            string strXML = "<Settings>";
            strXML += "</Settings>";
            return strXML;
        }

        // Builds an XPath string literal that is safe for any value
        private static string ToXPathLiteral(string strValue)
        {
            if (strValue == null)
                return "''";
            if (strValue.IndexOf('\'') < 0)
                return "'" + strValue + "'";
            if (strValue.IndexOf('"') < 0)
                return "\"" + strValue + "\"";
            return "concat('" + strValue.Replace("'", "', \"'\", '") + "')";
        }

        public bool DoesCompanyExist(string strCompanyName)
        {
            // The full company list is fetched from the server on every call. XPath equality is
            // case-sensitive, so the name must match exactly.
            string strXML = Session.GetCompaniesAsXML();
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(strXML);

            string strSearchKey = string.Format("/JobCostData/Companies/Company[@Name={0}]", ToXPathLiteral(strCompanyName));
            if (xd.SelectSingleNode(strSearchKey) != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method validates the server and company settings
        /// </summary>
        /// <param name="rstrMessage">A message describing the success or failure of this method</param>
        /// <returns>
        /// True indicates that the validation was successful
        /// False indicates that the validation failed</returns>
        public bool ValidateSetupFields(out string rstrMessage)
        {
            // The empty-field checks run first, so no server request is made when a setting is
            // missing.
            if(string.IsNullOrEmpty(ServerName))
            {
                rstrMessage = String.Format(Strings.ServerNotSpecified, JobCostInterfaceType);
                return false;
            }

            if(string.IsNullOrEmpty(CompanyName))
            {
                rstrMessage = String.Format(Strings.CompanyNotSpecified, JobCostInterfaceType);
                return false;
            }

            try
            {
                // Only JobCostException is turned into a message here. Other exceptions, such as
                // malformed XML from the server, reach the caller.
                if (!DoesCompanyExist(CompanyName))
                {
                    rstrMessage = String.Format(Strings.CompanyDoesNotExist, JobCostInterfaceType, CompanyName);
                    return false;
                }
            }
            catch (JobCostException ex)
            {
                rstrMessage = ex.Message + "\nThe specified user credentials may be invalid.";
                return false;
            }

            rstrMessage = Strings.NoError;
            return true;
        }

        /// <summary>
        /// This method validates the session settings
        /// </summary>
        /// <param name="rstrMessage">A message describing the success or failure of this method</param>
        /// <returns>
        /// True indicates that the validation was successful
        /// False indicates that the validation failed</returns>
        public bool ValidateSessionFields(out string rstrMessage)
        {
            rstrMessage = Strings.NoError;
            return true;
        }

        /// <summary>
        /// This method gets the job cost data once and keeps it for later calls. This data includes:
        /// Companies, job IDs, Cost Codes and Cost Types.
        /// </summary>
        /// <returns>The job cost data as an XML document</returns>
        public XmlDocument GetCachedJobCostData()
        {
            // The data is fetched and parsed only once per instance and is never refreshed here.
            // Create a new instance to see later changes.
            if (m_xdJobCostData == null)
            {
                using (new STOWaitCursor())
                {
                    XmlDocument xdData = new XmlDocument();
                    string strData = GetJobCostData();
                    xdData.LoadXml(strData);
                    m_xdJobCostData = xdData;
                }
            }

            return m_xdJobCostData;
        }

        public bool CreateJobs(string strData) { return true; }
        public bool CreateCostCodes(string strData) { return true; }
        public bool CreateVendors(string strData) { return true; }

        public string SetJobCostData(string strData)
        {
            bool bChangedJobs = false;
            bool bChangedCostCodes = false;
            bool bChangedPeriodCosts = false;
            bool bChangedVendors = false;

            // Set up success result
            string strSeverity = Strings.Note;
            string strMessage = Strings.Success;

            // Verify that Erp is Available
            string strErrorMessage;
            if (!IsJobCostSystemAvailable(out strErrorMessage))
            {
                strSeverity = Strings.Error;
                strMessage = strErrorMessage;
            }

            // Import jobs, codes and vendors
            if (strSeverity == Strings.Note)
            {
                strSeverity = Strings.Note;
                strMessage = Strings.Success;

                try
                {
                    // The Create methods in this class always return true, so the changed data is
                    // always fetched again below.
                    bChangedJobs = CreateJobs(strData);
                    bChangedCostCodes = CreateCostCodes(strData);
                    bChangedVendors = CreateVendors(strData);
                }
                catch (JobCostCommandException exJobCostCommand)
                {
                    strSeverity = exJobCostCommand.m_strSeverity;
                    strMessage = exJobCostCommand.Message;
                }
                catch (JobCostException exJobCost)
                {
                    strSeverity = Strings.Error;
                    strMessage = exJobCost.Message;
                }
            }

            string strUpdatedJobCostData = "";
            if (bChangedJobs || bChangedCostCodes || bChangedVendors)
            {
                // Only get the data that has changed
                strUpdatedJobCostData = GetJobCostData(false, bChangedJobs, bChangedCostCodes, bChangedPeriodCosts, bChangedVendors);
            }

            // Return the final result
            string strToReturn = "<JobCostResults><JobCostResult Severity=\"" + strSeverity + "\" Description=\"" +
                                 JobCostUtilities.EscapeXML(strMessage) + "\">" + strUpdatedJobCostData + "</JobCostResult></JobCostResults>";
            return strToReturn;
        }

        public string GetJobCostData(bool bGetCompanies, bool bGetJobIDs, bool bGetCostCodes, bool bGetCostTypes, bool bGetVendors)
        {
            // Each section is merged into this document in turn. If a later fetch throws, the
            // sections already merged stay in the result.
            XmlDocument xdDoc = new XmlDocument();
            xdDoc.LoadXml("<JobCostData />");

            string strResultSeverity = Strings.Note;
            string strResultMessage = Strings.Success;

            // Verify that Erp is Available
            string strErrorMessage;
            if (!IsJobCostSystemAvailable(out strErrorMessage))
            {
                strResultSeverity = Strings.Error;
                strResultMessage = strErrorMessage;
            }

            // Collect the jobs
            if (strResultSeverity == Strings.Note)
            {
                strResultSeverity = Strings.Note;
                strResultMessage = Strings.Success;

                try
                {
                    // Get the companies
                    if (bGetCompanies)
                    {
                        string strCompaniesXML = Session.GetCompaniesAsXML();
                        JobCostUtilities.MergeXML(strCompaniesXML, ref xdDoc);
                    }

                    // Get any other data if not just company data is requested in the constructor
                    if (!m_bGetOnlyCompanyData)
                    {
                        // Get the JobIDs
                        if (bGetJobIDs)
                        {
                            string strJobsXML = Session.GetJobsAsXML();
                            JobCostUtilities.MergeXML(strJobsXML, ref xdDoc);
                        }

                        // Get the Cost Codes
                        if (bGetCostCodes)
                        {
                            string strCostCodesXML = Session.GetStandardCostCodesAsXML();
                            JobCostUtilities.MergeXML(strCostCodesXML, ref xdDoc);
                        }

                        // Get the Cost Types
                        if (bGetCostTypes)
                        {
                            string strCostTypesXML = Session.GetStandardCategoriesAsXML();
                            JobCostUtilities.MergeXML(strCostTypesXML, ref xdDoc);
                        }
					}
                }
                catch (JobCostCommandException exJobCostCommand)
                {
                    strResultSeverity = exJobCostCommand.m_strSeverity;
                    strResultMessage = exJobCostCommand.Message;
                }
                catch (JobCostException exJobCost)
                {
                    strResultSeverity = Strings.Error;
                    strResultMessage = exJobCost.Message;
                }
            }

            // Append the result message
            string strResult = "<JobCostData>" +
                    "<JobCostResult Severity=\"" + strResultSeverity + "\" Description=\"" + JobCostUtilities.EscapeXML(strResultMessage) + "\" /></JobCostData>";
            // The result element is merged last, so it follows the data. Its description is
            // escaped because error text may contain quotes or ampersands.
            JobCostUtilities.MergeXML(strResult, ref xdDoc);

            // Return the final XML code
            string strXML = xdDoc.InnerXml;
            return strXML;
        }

        public string GetJobCostData()
        {
            return GetJobCostData(true, true, true, true, true);
        }

        public bool IsValidUser(string strCompanyName, string strUserName, string strPassword, out string rstrMessage)
        {
            // No way to test this in Sage Web API at this time
            rstrMessage = Strings.OK;
            return true;
        }

        public XmlDocument GetJobs()
        {
            string strJobsXML = Session.GetJobsAsXML();
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(strJobsXML);
            return xd;
        }

        public static string GetJobPath(string strJobID)
        {
            // This is public so callers can find a job node in any JobCostData document. The ID is
            // quoted through ToXPathLiteral.
            return string.Format("/JobCostData/Jobs/Job[@ID={0}]", ToXPathLiteral(strJobID));
        }

        public bool DoesJobExist(string strJobID)
        {
            // The job list is fetched from the server on every call and not taken from the cache.
            XmlDocument xd = GetJobs();
            string strSearchKey = GetJobPath(strJobID);
            if (xd.SelectSingleNode(strSearchKey) != null)
                return true;
            else
                return false;
        }

        // There are no distinctions between jobs and proposals
        public bool DoesProposalExist(string strJobID)
        {
            return false;
        }

        // There are no distinctions between jobs and budgets
        public bool DoesBudgetExist(string strJobID)
        {
            return false;
        }

        public bool DoesVendorExist(string strVendorName)
        {
            // No lookup is made, so every vendor name is reported as existing.
            return true;
        }

        public bool DoesShortVendorExist(string strShortVendorName)
        {
            return true;
        }

        public string GetCostCodeDescription(string strCostCode, XmlDocument document)
        {
            string strDescription = "";

            // Cost codes are stored as Phase nodes matched by Name. The result is empty when no
            // node matches.
            string strSearchKey = String.Format("/JobCostData/Phases/Phase[@Name={0}]", ToXPathLiteral(strCostCode));
            XmlNode xnPhase = document.SelectSingleNode(strSearchKey);
            if (xnPhase != null)
                strDescription = JobCostUtilities.GetNodeAttributeValue(strSearchKey, xnPhase, "Description", false);

            return strDescription;
        }

        public string GetCostTypeDescription(string strCostType, XmlDocument document)
        {
            string strDescription = "";

            // Cost types are stored as Category nodes matched by ID, not by Name. The result is
            // empty when no node matches.
            string strSearchKey = String.Format("/JobCostData/Categories/Category[@ID={0}]", ToXPathLiteral(strCostType));
            XmlNode xnCategory = document.SelectSingleNode(strSearchKey);
            if (xnCategory != null)
                strDescription = JobCostUtilities.GetNodeAttributeValue(strSearchKey, xnCategory, "Description", false);

            return strDescription;
        }
    }
}
