/*
 * Builds and shows the modal company security setup form. CreateForm gives one RoleServices
 * instance to both the CompanySecurityManager and the details control, so the role the control
 * loads and edits is the one the manager saves. It fills the list from the manager's company view
 * and hides the add, copy and delete buttons. When the current user lacks the
 * add-and-remove-company activity, it also removes saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using Sage.AOF;
using Sage.Business.Security;
using Sage.Windows.Forms.CompositeControls;
using Sage.ActivitySecurity.STO;
using System.Windows.Forms;
using Sage.Business.ELNETIA;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    internal static class CompanySecuritySetup
    {
        public static DialogResult ShowDialog(ISession session, IWin32Window parent, ExtendSecurityAdmin extender)
        {
            DialogResult result;
            // The form is disposed as soon as the modal dialog closes, and only its result is
            // kept.
            using (DataSetupForm setupForm = CreateForm(session, extender))
                result = setupForm.ShowDialog(parent);

            return result;
        }

        private static DataSetupForm CreateForm(ISession session, ExtendSecurityAdmin extender)
        {
            RoleServices roleServices = new RoleServices();
            roleServices.SessionInfo = session;

            IDataManager manager = new CompanySecurityManager(session, roleServices);

            // Each handler registered on the role setup extender's SavedRole is attached here as
            // well, so it also runs after a company's role is saved.
            if (extender.RoleSetupExtender.SavedRoleInvocationList != null)
            {
                foreach (Delegate d in extender.RoleSetupExtender.SavedRoleInvocationList)
                {
                    (manager as CompanySecurityManager).SavedRole += d as EventHandler<RoleEventHandlerArgs>;
                }
            }

            Control companySetupDetails = new CompanySecuritySetupControl();
            (companySetupDetails as CompanySecuritySetupControl).Initialize(roleServices, session, extender, null);

            // Reading ListDataView here loads and caches the company list that SaveChanges later
            // searches.
            DataView companyView = manager.ListDataView;
            DataSetupListControl companyList = new DataSetupListControl();
            System.Collections.Specialized.NameValueCollection columns = new System.Collections.Specialized.NameValueCollection(2);
            // The keys match the manager's column names, so the list shows the CompanyName and
            // Description columns.
            columns.Add("CompanyName", Strings.CompanyName);
            columns.Add("Description", Strings.Description);

            companyList.Initialize(columns, companyView);

            DataSetupForm companySetupForm = new DataSetupForm();
            companySetupForm.ShowInTaskbar = false;
            companySetupForm.WindowTitle = Strings.CompanySecuritySetup;
            companySetupForm.DetailHeader = Strings.CompanySecurityDetails;

            companySetupForm.DisplayAddButton = false;
            companySetupForm.DisplayCopyButton = false;
            companySetupForm.DisplayDeleteButton = false;

            // Without the activity, the users list becomes read-only and both Save and Cancel are
            // hidden, which leaves the form for viewing only.
            bool allowSave = SecurityServices.AccessAllowed(SecurityConstants.AddAndRemoveCompanyActivity);
            if (!allowSave)
            {
                (companySetupDetails as CompanySecuritySetupControl).DisplayAsReadOnly();
                companySetupForm.DisplaySaveButton = false;
                companySetupForm.DisplayCancelButton = false;
            }

            System.Drawing.Size size = new System.Drawing.Size();
            size.Width = 700;
            size.Height = 525;

            // Minimum and initial size are both 700 by 525, so the form can grow but cannot shrink
            // below the size it opens at.
            companySetupForm.MinimumSize = size;
            companySetupForm.Size = size;
            companySetupForm.HelpFile = "securityadm.chm";
            companySetupForm.HelpTopicPage = "company_security_setup.htm";

            // Widens the list by 20 percent, for example from 250 to 300; Convert.ToInt32 rounds
            // the product to a whole number.
            companySetupForm.DefaultListWidth = Convert.ToInt32(companySetupForm.DefaultListWidth * 1.2);
            companySetupForm.Initialize(Strings.Company, companyList, companySetupDetails, manager);
            return companySetupForm;
        }

    }
}
