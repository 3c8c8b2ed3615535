// Stand-in for Sage.Windows.Forms.ActivitySecurity.UsersControl of the maker's security framework:
// every user with a tick for those in the role; ticking adds the user to the role, unticking removes it.
using System;
using System.Data;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.Security;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public class UsersControl : UserControl
    {
        private readonly Label m_instruction = new Label { Dock = DockStyle.Top };
        private readonly CheckedListBox m_users = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private ISession m_session;
        private RoleServices m_roles;
        private bool m_loading;

        public UsersControl(string addUsersTitle)
        {
            Controls.Add(m_users);
            Controls.Add(m_instruction);
            m_users.ItemCheck += Users_ItemCheck;
        }

        public event EventHandler DataChanged;

        public int InstructionLabelHeight
        {
            get { return m_instruction.Height; }
            set { m_instruction.Height = value; }
        }

        public string InstructionalText
        {
            get { return m_instruction.Text; }
            set { m_instruction.Text = value; }
        }

        public CheckedListBox Users
        {
            get { return m_users; }
        }

        public void Initialize(ISession session, ExtendSecurityAdmin extender, LaunchedFrom launchedFrom)
        {
            m_session = session;
        }

        public void DisplayAsReadOnly()
        {
            m_users.Enabled = false;
        }

        public void InitializeData(RoleServices roleServices)
        {
            m_roles = roleServices;
            m_loading = true;
            m_users.Items.Clear();
            foreach (DataRow user in SecurityServices.AllUsers(m_session).Rows)
            {
                m_users.Items.Add(user["UserName"], roleServices.CachedRole != null && roleServices.RoleUsersRelations.AssociationExistsById((string)user["UserId"]));
            }
            m_loading = false;
        }

        private void Users_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_loading || m_roles == null || m_roles.CachedRole == null)
            {
                return;
            }
            UserServices users = new UserServices { SessionInfo = m_session };
            users.GetUserByName((string)m_users.Items[e.Index]);
            if (e.NewValue == CheckState.Checked)
            {
                m_roles.RoleUsersRelations.AddAssociationById(users.CachedUserClass.UserId);
            }
            else
            {
                m_roles.RoleUsersRelations.RemoveAssociationById(users.CachedUserClass.UserId);
            }
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
