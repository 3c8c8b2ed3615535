// Stand-in for Sage.Windows.Forms.ActivitySecurity.FilteredRoleSetup of the maker's security
// framework: a plain Role Setup dialog over the given roles (all when none given), or over one role.
// Adding or removing a user and saving a role ask the extensions first; a cancelled save shows
// their message.
using System.Data;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.Security;
using Sage.Windows.Forms.Controls;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public class FilteredRoleSetup : Form
    {
        private ISession m_session;
        private ExtendSecurityAdmin m_extender;
        private readonly ListBox m_roles = new ListBox { Dock = DockStyle.Left };

        public FilteredRoleSetup(string roleType, string detailHeading, string windowTitle, string instructionText, bool onlyDisplayUsers)
        {
            Text = windowTitle;
            Controls.Add(new Label { Text = detailHeading + " " + instructionText, Dock = DockStyle.Top });
            Controls.Add(m_roles);
        }

        public bool ReadOnly { get; set; }

        public bool AllowAddRemove { get; set; }

        public RoleServices Roles { get; private set; }

        public DialogResult ShowDialog(ISession session, IWin32Window parent, DataTable roles, ExtendSecurityAdmin extender)
        {
            m_session = session;
            m_extender = extender;
            if (roles == null)
            {
                roles = Sage.Business.Security.SecurityServices.AllRoles(session);
            }
            foreach (DataRow role in roles.Rows)
            {
                m_roles.Items.Add(role[RoleClass.RoleIdentifierName]);
            }
            return ShowDialog(parent);
        }

        public DialogResult ShowDialogWithRole(ISession session, IWin32Window parent, string roleName, ExtendSecurityAdmin extender)
        {
            m_session = session;
            m_extender = extender;
            m_roles.Items.Add(roleName);
            SelectRole(roleName);
            return ShowDialog(parent);
        }

        public void SelectRole(string roleName)
        {
            Roles = new RoleServices { SessionInfo = m_session };
            Roles.GetRoleByName(roleName);
        }

        /// <summary>Adds (or removes) the user to the role, unless a handler cancels.</summary>
        public bool ChangeUser(string userName, bool add)
        {
            AddOrRemoveUserEventHandlerArgs e = new AddOrRemoveUserEventHandlerArgs { UserName = userName, RoleServices = Roles };
            m_extender.RoleSetupExtender.OnAddingOrRemoving(add, e);
            if (e.Cancel || ReadOnly)
            {
                return false;
            }
            UserServices users = new UserServices { SessionInfo = m_session };
            users.GetUserByName(userName);
            if (add)
            {
                Roles.RoleUsersRelations.AddAssociationById(users.CachedUserClass.UserId);
            }
            else
            {
                ((RelationsServices)Roles.RoleUsersRelations).RemoveAssociationById(users.CachedUserClass.UserId);
            }
            return true;
        }

        public bool SaveRole()
        {
            RoleCancelEventHandlerArgs e = new RoleCancelEventHandlerArgs { RoleName = Roles.CachedRole.RoleName, RoleServices = Roles };
            m_extender.RoleSetupExtender.OnSavingRole(e);
            if (e.Cancel)
            {
                TaskMessageBox.Show(e.CancelMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, null, e.CancelMessageDetails);
                return false;
            }
            Roles.SaveRole();
            m_extender.RoleSetupExtender.OnSavedRole(new RoleEventHandlerArgs(Roles));
            return true;
        }
    }
}
