using System;
using System.Data;
using System.Globalization;
using Sage.Data.AOF;
using Sage.Data.ELNETIA;
using Sage.ELNETIA.EstimatingInterface.Resources;

namespace Sage.ELNETIA.EstimatingInterface.Data
{
    /// <summary>
    /// Class responsible for loading all data needed for the Validation Tab controls.
    /// </summary>
    public class ValidationDataAccessor
    {
        #region Private Fields
        private string m_jcJobId = "";
        private string m_jcJobDescription = "";
        private CostAccount m_jcCostAccount;

        private const string m_jcCostControlsCommand = "SELECT CCATUSG FROM JCM_MASTER_JC_COST_CONTROLS";
        // Load only Cost Types
        private const string m_jcCostCodeCommand = "SELECT PJOB, PEXTRA, PHASE, PDESC, PGPHASE, PCTYPE, PCSTACC, POVRHT, PPUDESC, PUDESC, PSNDBL, PUEWSL, PTAXEX, PSTATUS FROM JCM_MASTER_COST_CODE WHERE PJOB = '{0}' AND PGPHASE = False";
        // Load only Phases (i.e. Standard Cost Types)
        private const string m_jcStdCostCodeCommand = "SELECT SPHASE, SPDESC, SPGPHAS, SPCTYPE, SPCACCA, SPCACCB, SPCACCC, SPOVRHT, SPUDESC, SPCUDSC, SPSNDBL, SPUEWSL, SPTAXEX, SPCAT1, SPUD1, SPCAT2, SPUD2, SPCAT3, SPUD3, SPCAT4, SPUD4, SPCAT5, SPUD5, SPCAT6, SPUD6, SPCAT7, SPUD7, SPCAT8, SPUD8, SPCAT9, SPUD9, SPCAT10, SPUD10, SPCAT11, SPUD11, SPCAT12, SPUD12 FROM JCM_MASTER_STANDARD_COST_CODE WHERE SPGPHAS = False";
        // Load categories for specified job
        private const string m_jcCatCommand = "SELECT CJOB, CEXTRA, CPHASE, CAT, CDESC, CCTYPE, CCSTACC, CUDESC, CTAXEX, CSTATUS FROM JCM_MASTER_CATEGORY WHERE CJOB = '{0}'";
        private const string m_jcStdCatCommand = "SELECT SCAT, SCDESC, SCCTYPE, SCCACCA, SCCACCB, SCCACCC, SCUDESC, SCTAXEX FROM JCM_MASTER_STANDARD_CATEGORY";
        private const string m_jcExtraCommand = "SELECT XJOB,EXTRA,XDESC,XSTATUS FROM JCM_MASTER_EXTRA";

        private ValidationDS.ValidationErrorDataTable m_validationErrors = new ValidationDS.ValidationErrorDataTable();
        private ValidationDS.JCM_MASTER_JC_COST_CONTROLSDataTable m_costControlsTable = new ValidationDS.JCM_MASTER_JC_COST_CONTROLSDataTable();
        private ValidationDS.JCM_MASTER_COST_CODEDataTable m_jcCostCodeTable = new ValidationDS.JCM_MASTER_COST_CODEDataTable();
        private ValidationDS.JCM_MASTER_CATEGORYDataTable m_jcCatTable = new ValidationDS.JCM_MASTER_CATEGORYDataTable();
        private ValidationDS.JCM_MASTER_EXTRADataTable m_jcExtrasTable = new ValidationDS.JCM_MASTER_EXTRADataTable();
        private ValidationDS.JCM_MASTER_STANDARD_COST_CODEDataTable m_jcStdCostCodeTable = new ValidationDS.JCM_MASTER_STANDARD_COST_CODEDataTable();
        private ValidationDS.JCM_MASTER_STANDARD_CATEGORYDataTable m_jcStdCatTable = new ValidationDS.JCM_MASTER_STANDARD_CATEGORYDataTable();

        private bool m_accessorLoadStatus = false;
        private EstimatingPJAuditLog m_validationAuditLog;
        #endregion

        #region Public Functions
        /// <summary>
        /// Class constructor.
        /// </summary>
        public ValidationDataAccessor(EstimatingPJAuditLog auditLog)
        {
            m_validationAuditLog = auditLog;
        }

        /// <summary>
        /// Returns true if connection was made and valid table data was posted into the various DataTables when calling LoadJCTables().
        /// </summary>
        public bool LoadDataStatus
        {
            get { return m_accessorLoadStatus; }
        }

        public ValidationDS.ValidationErrorDataTable ValidationErrors
        {
            get { return m_validationErrors; }
        }

        /// <summary>
        /// Whether to use JC Categories or EST phase unit descriptions, as set in the JC CostControls.  Returns false if no cost control
        /// row has been loaded.
        /// </summary>
        public bool UseJCCategory
        {
            // Only the first cost control row is read. A CCATUSG value of 1 selects category unit
            // descriptions, and any other value selects the phase unit description. With no rows
            // loaded, the phase path is used.
            get { return (m_costControlsTable.Rows.Count == 0 ? false : (m_costControlsTable[0].CCATUSG == 1)); }
        }

        /// <summary>
        /// Loads all JC Tables needed for validation.  Returns true/false if the load was or wasn't successful.
        /// </summary>
        public bool LoadJCTables(string jcJobId, string jcJobDescription, CostAccount jcCostAccount)
        {
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Preparing to load all required tables using JobId='{0}' and Description='{1}'", 
                jcJobId, jcJobDescription));

            // Capture local instances      
            m_jcJobId = jcJobId;
            m_jcJobDescription = jcJobDescription;
            m_jcCostAccount = jcCostAccount;

            // Assume we fail to load tables normally
            m_accessorLoadStatus = false;

            // Any exception from the session, the connection or a single table load ends the whole
            // load. Tables read before the failure keep the rows already imported into them.
            try
            {
                // Obtain the local company data folder connection
                ELNETIASession theSession = ELNETIASessionFactory.GetELNETIASession();
                m_validationAuditLog.AddAuditEntry("Preparing to create data accessor on company connection");
                DataAccessor dataAccessor = new DataAccessor(theSession.CompanyDataFolderConnection);

                // Get the cost control table
                getCostControlsTable(dataAccessor);

                // Get the standard cost code table
                getStdCostCodeTable(dataAccessor);

                // Get the cost code table for the specified job
                getCostCodeTable(dataAccessor);

                // Get the category table for the specified job
                getCatTable(dataAccessor);

                // Get the standard category table
                getStdCatTable(dataAccessor);

                // Get the extra table
                getExtrasTable(dataAccessor);

                m_validationAuditLog.AddAuditEntry("Successfully loaded all JC table data.");

                // If we've reached this far, data load success
                m_accessorLoadStatus = true;
                // The success flag is set only after every table has been imported and the success
                // entry has been logged.
                return true;
            }
            catch (System.Exception e)
            {
                // We encountered a problem during table access.  Log the error and return false
                string auditString = string.Format(CultureInfo.CurrentCulture, "*** Error obtaining all JC table data [Msg='{0}']", e.Message);
                m_validationAuditLog.AddAuditEntry(auditString);
            }

            // This entry is reached only from the catch path, because the try block always returns
            // on success.
            m_validationAuditLog.AddAuditEntry(Resources.Strings.AuditFailedToLoadTables);
            return false;
        }

        /// <summary>
        /// Writes any data modifications to JCM_MASTER tables to the Library.  Returns true/false if the write was or wasn't successful.
        /// </summary>
        public bool UpdateJCTables()
        {
            m_validationAuditLog.AddAuditEntry("UpdateJCTables() function called.");

            try
            {
                // Obtain the local company data folder connection
                ELNETIASession theSession = ELNETIASessionFactory.GetELNETIASession();
                DataAccessor dataAccessor = new DataAccessor(theSession.CompanyDataFolderConnection);

                // Update any changes made to the cost code, production unit, extras tables
                DataTable[] tablesToUpdate = { m_jcCostCodeTable, m_jcCatTable, m_jcExtrasTable };
                string[] commands = { m_jcCostCodeCommand, m_jcCatCommand, m_jcExtraCommand };

                for(int i = 0; i < tablesToUpdate.Length; i++)
                {
                    string auditMessage = string.Format(CultureInfo.CurrentCulture, "Preparing to update table '{0}'", tablesToUpdate[i].TableName);
                    m_validationAuditLog.AddAuditEntry(auditMessage);

                    // An exception on one table ends the loop, so tables later in the array are
                    // not written. Tables earlier in the array have already been written.
                    dataAccessor.UpdateFromDataTable(commands[i], tablesToUpdate[i]);

                    auditMessage = string.Format(CultureInfo.CurrentCulture, "Successfully updated table '{0}'", tablesToUpdate[i].TableName);
                    m_validationAuditLog.AddAuditEntry(auditMessage);
                }

                m_validationAuditLog.AddAuditEntry("Successfully updated all JC tables.");

                return true;
            }
            catch (System.Exception e)
            {
                string auditMessage = string.Format(CultureInfo.CurrentCulture, "*** Error in UpdateJCTables ['{0}']", e.Message);
                m_validationAuditLog.AddAuditEntry(auditMessage);
            }

            // This is reached only when an exception was caught and logged above.
            return false;
        }

        #region Public Find/Exists Functions for Code Codes
        /// <summary>
        /// Attempts to locate a specific StdCostCode row based on the specified cost code (i.. SPHASE field); returns the found row if existant, otherwise null.
        /// </summary>
        public ValidationDS.JCM_MASTER_STANDARD_COST_CODERow FindStdCostCode(string jcCostCode)
        {
            string queryPhase = string.Format(CultureInfo.CurrentCulture, "SPHASE='{0}'", jcCostCode);
            // When several rows match, only the first row that Select returns is used.
            DataRow[] foundRows = m_jcStdCostCodeTable.Select(queryPhase);
            if ((foundRows != null) && (foundRows.Length > 0))
            {
                return foundRows[0] as ValidationDS.JCM_MASTER_STANDARD_COST_CODERow;
            }
            return null;
        }

        /// <summary>
        /// Returns true if the StdCostCode exists, i.e. we can locate the StdCostCode; false otherwise.
        /// </summary>
        public bool StdCostCodeExists(string jcCostCode)
        {
            return FindStdCostCode(jcCostCode) != null;
        }

        /// <summary>
        /// Attempts to locate a specific CostCode row based on the specified extra and cost code (i.. PEXTRA and PHASE fields); returns the found row if existant, otherwise null.
        /// </summary>
        public ValidationDS.JCM_MASTER_COST_CODERow FindCostCode(string jcExtra, string jcCostCode)
        {
            // The job filter uses JCJobId from the last LoadJCTables call, so lookups are scoped
            // to that job. Before any load, the job id is an empty string.
            string queryPhase = string.Format(CultureInfo.CurrentCulture, "PJOB='{0}' AND PEXTRA='{1}' AND PHASE='{2}'", JCJobId, jcExtra, jcCostCode);
            DataRow[] foundRows = m_jcCostCodeTable.Select(queryPhase);
            if ((foundRows != null) && (foundRows.Length > 0))
            {
                return foundRows[0] as ValidationDS.JCM_MASTER_COST_CODERow;
            }
            return null;
        }

        /// <summary>
        /// Returns true if the CostCode exists, i.e. we can locate the CostCode; false otherwise.
        /// </summary>
        public bool CostCodeExists(string jcExtra, string jcCostCode)
        {
            return FindCostCode(jcExtra, jcCostCode) != null;
        }

        /// <summary>
        /// Attempts to locate a specific StdCategory row based on the specified category (i.e. SCAT field); returns the found row if existant, otherwise null.
        /// </summary>
        public ValidationDS.JCM_MASTER_STANDARD_CATEGORYRow FindStdCategory(string jcCategory)
        {
            string queryPhase = string.Format(CultureInfo.CurrentCulture, "SCAT='{0}'", jcCategory);
            DataRow[] foundRows = m_jcStdCatTable.Select(queryPhase);
            if ((foundRows != null) && (foundRows.Length > 0))
            {
                return foundRows[0] as ValidationDS.JCM_MASTER_STANDARD_CATEGORYRow;
            }
            return null;
        }

        /// <summary>
        /// Returns true if the StdCategory with specified cost code exists, i.e. we can locate the CostCode; false otherwise.
        /// </summary>
        public bool StdCategoryExists(string jcCategory)
        {
            return FindStdCategory(jcCategory) != null;
        }

        /// <summary>
        /// Attempts to locate a specific Category row based on the specified extra, cost code, and category (i.e. CEXTRA, CPHASE and CAT fields); returns the found row if existant, otherwise null.
        /// </summary>
        public ValidationDS.JCM_MASTER_CATEGORYRow FindCategory(string jcExtra, string jcCostCode, string jcCategory)
        {
            // All four key parts must match exactly, so a category under a different extra or
            // phase of the same job is not found.
            string queryCategory = string.Format(CultureInfo.CurrentCulture, "CJOB='{0}' AND CEXTRA='{1}' AND CPHASE='{2}' AND CAT='{3}'", JCJobId, jcExtra, jcCostCode, jcCategory);
            DataRow[] foundRows = m_jcCatTable.Select(queryCategory);
            if ((foundRows != null) && (foundRows.Length > 0))
            {
                return foundRows[0] as ValidationDS.JCM_MASTER_CATEGORYRow;
            }
            return null;
        }

        /// <summary>
        /// Returns true if the Category exists, i.e. we can locate the Category with the specified extra, cost code and category; false otherwise.
        /// </summary>
        public bool CategoryExists(string jcExtra, string jcCostCode, string jcCategory)
        {
            return FindCategory(jcExtra, jcCostCode, jcCategory) != null;
        }
        #endregion

        #region Choose Phase or Category Unit Description
        /// <summary>
        /// Attempts to locate a specific unit description, either by checking the cost control table for category unit descriptions, otherwise the
        /// cost code table for the phase unit description.  May return a null string value if the unit description is not specified.
        /// </summary>
        public string FindCategoryUnitDescription(string jcExtra, string jcCostCode, string jcCategory)
        {
            // If we're using JC Category Units, return the unit description for the category; otherwise return the unit description for the phase
            if (UseJCCategory)
            {
                ValidationDS.JCM_MASTER_CATEGORYRow foundCatRow = FindCategory(jcExtra, jcCostCode, jcCategory);
                // A missing category row gives an empty string, which
                // CategoryUnitDescriptionExists treats the same as a blank description.
                return (foundCatRow != null ? foundCatRow.CUDESC : "");
            }
            else
            {
                ValidationDS.JCM_MASTER_COST_CODERow foundCostCodeRow = FindCostCode(jcExtra, jcCostCode);
                // When category units are off, the category argument plays no part in the lookup.
                return (foundCostCodeRow != null ? foundCostCodeRow.PUDESC : "");
            }
        }

        /// <summary>
        /// Returns true if a unit description can be located either from the cost control table for category unit descriptions, otherwise from the
        /// cost code table for the phase unit description.  Returns false if no matching unit description can be found or if the unit
        /// description is an empty string.
        /// </summary>
        public bool CategoryUnitDescriptionExists(string jcExtra, string jcCostCode, string jcCategory)
        {
            // Returns true if the unit description exists for the category or phase; otherwise false
            return (!String.IsNullOrEmpty(FindCategoryUnitDescription(jcExtra, jcCostCode, jcCategory)));
        }

        /// <summary>
        /// Attempts to locate a specific std unit description, either by checking the standard category for the category unit description
        /// May return a null string value if the unit description is not specified.
        /// </summary>
        public string FindStdCategoryUnitDescription(string jcCategory)
        {
            ValidationDS.JCM_MASTER_STANDARD_CATEGORYRow foundStdCatRow = FindStdCategory(jcCategory);
            // Unlike FindCategoryUnitDescription, a missing row here gives null rather than an
            // empty string. Callers that compare the result directly must allow for both.
            return (foundStdCatRow != null ? foundStdCatRow.SCUDESC : null);
        }

        /// <summary>
        /// Returns true if the standard category contains a unit description.  Returns false if no matching std category can be found or if the unit
        /// description is an empty string.
        /// </summary>
        public bool StdCategoryUnitDescriptionExists(string jcCategory)
        {
            // Returns true if the unit description exists for the category or phase; otherwise false
            return (!String.IsNullOrEmpty(FindStdCategoryUnitDescription(jcCategory)));
        }
        #endregion

        #region Extras
        /// <summary>
        /// Attempts to locate a specific extra row based on the specified extra (i.e. EXTRA field); returns the found row if existant, otherwise null.
        /// </summary>
        public ValidationDS.JCM_MASTER_EXTRARow FindExtra(string jcExtra)
        {
            // The extras table is loaded for all jobs, so the job filter is applied here at lookup
            // time instead of in the query.
            string queryExtra = string.Format(CultureInfo.CurrentCulture, "XJOB='{0}' AND EXTRA='{1}'", JCJobId, jcExtra);
            DataRow[] foundRows = m_jcExtrasTable.Select(queryExtra);
            if ((foundRows != null) && (foundRows.Length > 0))
            {
                return foundRows[0] as ValidationDS.JCM_MASTER_EXTRARow;
            }
            return null;
        }

        /// <summary>
        /// Returns true if the Extra with specified cost code exists, i.e. we can locate the Extra; false otherwise.
        /// </summary>
        public bool ExtraExists(string jcExtra)
        {
            return FindExtra(jcExtra) != null;
        }
        #endregion

        #endregion

        #region Private Functions
        /// <summary>
        /// This doubles every single quote so that a value can sit inside a quoted SQL literal. For
        /// example, O'Neil becomes O''Neil. A null input gives null back.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            return (value == null ? null : value.Replace("'", "''"));
        }

        private void getCostControlsTable(DataAccessor dataAccessor)
        {
            // Load the cost control data
            DataTable sourceCostControlTable = dataAccessor.GetDataTable(m_jcCostControlsCommand);

            // Import all rows from sourceCostControlTable into our local table
            foreach (DataRow row in sourceCostControlTable.Rows)
            {
                // ImportRow copies each row into the typed table with its values and row state.
                m_costControlsTable.ImportRow(row);
            }
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Imported {0} rows from JCM_MASTER_JC_COST_CONTROLS",
                sourceCostControlTable.Rows.Count));
            // The value logged here reflects the rows imported so far. It is correct only because
            // this table is the first one filled.
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Property 'UseJCCategory' is set to '{0}'", UseJCCategory.ToString()));
        }

        private void getCostCodeTable(DataAccessor dataAccessor)
        {
            // Load the cost code data for the specified job
            string costCodeCommand = string.Format(CultureInfo.CurrentCulture, m_jcCostCodeCommand, escapeSqlValue(JCJobId));
            DataTable sourceCostCodeTable = dataAccessor.GetDataTable(costCodeCommand);

            // Import all rows from sourceCostCodeTable into our local table
            foreach (DataRow row in sourceCostCodeTable.Rows)
            {
                m_jcCostCodeTable.ImportRow(row);
            }
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Imported {0} rows from JCM_MASTER_COST_CODE", sourceCostCodeTable.Rows.Count));
        }

        private void getStdCostCodeTable(DataAccessor dataAccessor)
        {
            // Load the cost code data
            DataTable sourceCostCodeTable = dataAccessor.GetDataTable(m_jcStdCostCodeCommand);

            // Import all rows from sourceCostCodeTable into our local table
            foreach (DataRow row in sourceCostCodeTable.Rows)
            {
                m_jcStdCostCodeTable.ImportRow(row);
            }
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Imported {0} rows from JCM_MASTER_STANDARD_COST_CODE", sourceCostCodeTable.Rows.Count));
        }

        private void getCatTable(DataAccessor dataAccessor)
        {
            // Load the category data for the specified job
            string catCommand = string.Format(CultureInfo.CurrentCulture, m_jcCatCommand, escapeSqlValue(JCJobId));
            DataTable sourceCatTable = dataAccessor.GetDataTable(catCommand);

            // Import all rows from sourceCostCodeTable into our local table
            foreach (DataRow row in sourceCatTable.Rows)
            {
                m_jcCatTable.ImportRow(row);
            }
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Imported {0} rows from JCM_MASTER_CATEGORY", sourceCatTable.Rows.Count));
        }

        private void getStdCatTable(DataAccessor dataAccessor)
        {
            // Load the category data
            DataTable sourceCatTable = dataAccessor.GetDataTable(m_jcStdCatCommand);

            // Import all rows from sourceCostCodeTable into our local table
            foreach (DataRow row in sourceCatTable.Rows)
            {
                m_jcStdCatTable.ImportRow(row);
            }
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Imported {0} rows from JCM_MASTER_STANDARD_CATEGORY", sourceCatTable.Rows.Count));
        }

        private void getExtrasTable(DataAccessor dataAccessor)
        {
            // Load the extras
            DataTable sourceExtrasTable = dataAccessor.GetDataTable(m_jcExtraCommand);

            // Import all rows from sourceCostCodeTable into our local table
            foreach (DataRow row in sourceExtrasTable.Rows)
            {
                m_jcExtrasTable.ImportRow(row);
            }
            m_validationAuditLog.AddAuditEntry(string.Format(CultureInfo.CurrentCulture, "Imported {0} rows from JCM_MASTER_EXTRA", sourceExtrasTable.Rows.Count));
        }
        #endregion

        #region Public Properties
        public string JCJobId
        {
            // This holds an empty string until LoadJCTables has run.
            get { return m_jcJobId; }
        }

        public string JCJobDescription
        {
            get { return m_jcJobDescription; }
        }

        public CostAccount JCCostAccount
        {
            get { return m_jcCostAccount; }
        }

        /// <summary>
        /// The returned table is the same instance that UpdateJCTables writes back, so edits made
        /// through this property are included in the next update.
        /// </summary>
        public ValidationDS.JCM_MASTER_COST_CODEDataTable JCCostCodeTable
        {
            get { return m_jcCostCodeTable; }
        }

        public ValidationDS.JCM_MASTER_CATEGORYDataTable JCCatTable
        {
            get { return m_jcCatTable; }
        }

        public ValidationDS.JCM_MASTER_STANDARD_COST_CODEDataTable JCStdCostCodeTable
        {
            get { return m_jcStdCostCodeTable; }
        }

        public ValidationDS.JCM_MASTER_STANDARD_CATEGORYDataTable JCStdCatTable
        {
            get { return m_jcStdCatTable; }
        }

        public ValidationDS.JCM_MASTER_EXTRADataTable JCExtrasTable
        {
            get { return m_jcExtrasTable; }
        }
        #endregion
    }
}
