// Stand-in for Sage.Windows.Forms.ActivitySecurity.UserSetup of the maker's security framework: a
// plain User Setup dialog. It adds the product's tabs (controls made by type name) and one list
// per activity extender; deleting a user or removing one of its roles asks the extensions first and
// shows their message when they cancel.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.Security;
using Sage.Windows.Forms.Controls;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public class UserSetup : Form
    {
        private ISession m_session;
        private ExtendSecurityAdmin m_extender;
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };

        public UserServices Users { get; private set; }

        public TabControl Tabs
        {
            get { return m_tabs; }
        }

        public DialogResult ShowDialog(ISession session, IWin32Window parent, ExtendSecurityAdmin extender)
        {
            m_session = session;
            m_extender = extender;
            Text = "User Setup";
            Controls.Add(m_tabs);
            foreach (string[] tab in extender.UserSetupExtender.Tabs)
            {
                Assembly assembly = System.AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.ManifestModule.Name == tab[1])
                    ?? Assembly.LoadFrom(Path.Combine(tab[3], tab[1]));
                Control control = (Control)System.Activator.CreateInstance(assembly.GetType(tab[2], true));
                control.Dock = DockStyle.Fill;
                TabPage page = new TabPage(tab[0]);
                page.Controls.Add(control);
                m_tabs.TabPages.Add(page);
            }
            foreach (var list in extender.ActivitySetupExtenders)
            {
                ListBox activities = new ListBox { Dock = DockStyle.Fill };
                TabPage page = new TabPage(list.Key);
                page.Controls.Add(activities);
                m_tabs.TabPages.Add(page);
                ActivityCategoryServices categories = new ActivityCategoryServices { EntityService = Sage.Business.AOF.EntityServiceFactory.Create(session) };
                foreach (System.Data.DataRow category in categories.GetAllSubCategories(list.Value.ParentCategoryId).Rows)
                {
                    foreach (ActivityClass activity in new ActivityServices { SessionInfo = session }.GetActivitiesByCategory((string)category[0]))
                    {
                        activities.Items.Add(activity.ActivityName);
                    }
                }
            }
            return ShowDialog(parent);
        }

        /// <summary>Shows the user in the dialog and its tabs.</summary>
        public void SelectUser(string userName)
        {
            Users = new UserServices { SessionInfo = m_session };
            Users.GetUserByName(userName);
            foreach (TabPage page in m_tabs.TabPages)
            {
                IExtendUserSetup tab = page.Controls[0] as IExtendUserSetup;
                if (tab != null)
                {
                    tab.Initialize(m_session, Users, null, null, null);
                }
            }
        }

        public bool DeleteUser()
        {
            UserCancelEventHandlerArgs e = new UserCancelEventHandlerArgs { UserServices = Users };
            m_extender.UserSetupExtender.OnDeletingUser(e);
            if (e.Cancel)
            {
                TaskMessageBox.Show(e.CancelMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, null, null);
                return false;
            }
            Users.DeleteUser();
            return true;
        }

        public bool RemoveRole(string roleName)
        {
            RoleServices roles = new RoleServices { SessionInfo = m_session };
            roles.GetRoleByName(roleName);
            RoleCancelEventHandlerArgs e = new RoleCancelEventHandlerArgs { RoleName = roleName, RoleServices = roles };
            m_extender.UserSetupExtender.OnRemovingUserRoleRelationship(e);
            if (e.Cancel)
            {
                TaskMessageBox.Show(e.CancelMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, null, e.CancelMessageDetails);
                return false;
            }
            Users.UserRolesRelations.RemoveAssociationById(roles.CachedRole.SecurityRoleId);
            return true;
        }

        public void SaveUser()
        {
            Users.SaveUser();
        }
    }
}
