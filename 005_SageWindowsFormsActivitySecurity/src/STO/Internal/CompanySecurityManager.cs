/*
 * Supplies the company list for the company security setup form and saves the company's security
 * role. ListDataView loads the valid companies and their data folders once and keeps the sorted
 * view. SaveChanges saves the role held in the shared RoleServices and works the company name and
 * data folder path back out of the role name. It then finds the list row that matches both,
 * records it as an Edit change and raises SavedRole.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Sage.Business.ELNETIA;
using Sage.Business.Security;
using Sage.Windows.Forms.CompositeControls;
using Sage.AOF;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    internal class CompanySecurityManager : IDataManager, ISave
    {
        #region Private Members

        public const string COMPANY_NAME = "CompanyName";
        public const string DESCRIPTION = "Description";
        public const string DATA_FOLDER_PATH = "DataFolderPath";

        private ISession _session;

        /// <summary>
        /// Shared with the details control, which loads and edits the role in it; SaveChanges saves
        /// whatever role this instance holds at that moment.
        /// </summary>
        private Sage.Business.Security.RoleServices _roleServices;
        private DataView _companies;

        /// <summary>
        /// Set by SaveChanges and null until the first save.
        /// </summary>
        private Sage.Windows.Forms.CompositeControls.DataChange _lastDataChanged;
        #endregion
        
        public CompanySecurityManager(ISession session, RoleServices roleServices)
        {
            _session = session;
            _roleServices = roleServices;
        }

        #region ISetupData Members

        /// <summary>
        /// Raised after each save with the shared RoleServices; CompanySecuritySetup attaches the
        /// handlers registered on the role setup extender to it.
        /// </summary>
        public event EventHandler<RoleEventHandlerArgs> SavedRole;

        public Sage.Windows.Forms.CompositeControls.DataChange LastDataChange
        {
            get
            {
                return _lastDataChanged;
            }
        }

        #endregion

        #region IDataManager Members

        public DataView ListDataView
        {
            get
            {
                // Loaded on the first read only, so later reads return the same view and its rows.
                if (null == _companies)
                {
                    CompanyManagementService companyService = new CompanyManagementService();
                    DataTable validCompanies = companyService.GetValidCompaniesandFolders();
                    validCompanies.AcceptChanges();  // The DataTable does not participate in tracking
                    _companies = validCompanies.DefaultView;
                    // Sorts by company name, then by description, so two companies both named A
                    // are ordered by their descriptions.
                    _companies.Sort = string.Format(CultureInfo.CurrentCulture, "{0},{1}", COMPANY_NAME, DESCRIPTION);
                }
                return _companies;
            }
        }

        #endregion

        #region ISave Members

        /// <summary>
        /// The data argument is not read; the role comes from the RoleServices given to the
        /// constructor. Expects ListDataView to have been read already so that _companies is set.
        /// </summary>
        public void SaveChanges(object data)
        {
            _roleServices.SaveRole();

            CompanySecurityRole role = new CompanySecurityRole(_session);
            // The role name carries both the company name and the data folder path, so both are
            // recovered to find the exact list row.
            string companyName = role.RoleToCompanyName(_roleServices.CachedRole.RoleName);
            string path = role.RoleToCompanyPath(_roleServices.CachedRole.RoleName);
            DataRow row = null;
            foreach (DataRowView rowView in _companies)
            {
                // Matching on both columns picks out one row even when a company name appears with
                // more than one data folder path.
                if (rowView.Row[COMPANY_NAME].ToString() == companyName && rowView.Row[DATA_FOLDER_PATH].ToString() == path)
                {
                    row = rowView.Row;
                    break;
                }
            }

            // If no row matched, the change carries a null row.
            _lastDataChanged = new Sage.Windows.Forms.CompositeControls.DataChange(DataChange.ChangeType.Edit, row);

            if (SavedRole != null)
            {
                SavedRole(this, new RoleEventHandlerArgs(_roleServices));
            }
        }

        #endregion
    }
}
