/*
 * Static entry points for the role setup dialog. Each overload first gets the security extension
 * object from ExtenderHelper. The plain overload passes that object to the shared ActivitySecurity
 * dialog. The other overloads build a FilteredRoleSetup limited to one role type and show it
 * either over a supplied roles table or for a single named role. The named-role path also attaches
 * the caller's add-user and remove-user handlers and marks the launch source as the security role
 * tab.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.Security;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    public static class RoleSetup
    {
        public static DialogResult ShowDialog(ISession session, IWin32Window parent)
        {
            ExtendSecurityAdmin extendSecurityAdmin = ExtenderHelper.GetSecurityExtensions();
            return ActivitySecurity.RoleSetup.ShowDialog(session, parent, extendSecurityAdmin);
        }

        public static DialogResult ShowDialog(ISession session, IWin32Window parent, string roleType, DataTable roles, bool onlyDisplayUsers)
        {
            ExtendSecurityAdmin extendSecurityAdmin = ExtenderHelper.GetSecurityExtensions();
            // Passes empty strings for the heading, the window title and the instruction text, so
            // only the role type and the display flag come from the caller.
            FilteredRoleSetup roleSetup = new FilteredRoleSetup(roleType, String.Empty , string.Empty , String.Empty, onlyDisplayUsers );
            return roleSetup.ShowDialog(session, parent, roles, extendSecurityAdmin);
        }

        public static DialogResult ShowDialog(ISession session, IWin32Window parent, string roleType, string windowTitle, string detailHeading, string instructionText, DataTable roles, bool onlyDisplayUsers)
        {
            ExtendSecurityAdmin extendSecurityAdmin = ExtenderHelper.GetSecurityExtensions();
            // The constructor takes the heading before the title, which is the reverse of this
            // method's parameter order. Keep the arguments swapped to match.
            FilteredRoleSetup roleSetup = new FilteredRoleSetup(roleType, detailHeading, windowTitle, instructionText, onlyDisplayUsers);
            return roleSetup.ShowDialog(session, parent, roles, extendSecurityAdmin);
        }

        public static DialogResult ShowDialogWithRole(ISession session, IWin32Window parent, string roleType, string windowTitle, string detailHeading, string instructionText, string roleName, bool onlyDisplayUsers, EventHandler<AddOrRemoveUserEventHandlerArgs> removingUser, EventHandler<AddOrRemoveUserEventHandlerArgs> addingUser)
        {
           // The short overload passes false for both readOnly and allowAddRemoveUsers.
           return  InternalShowDialogWithRole(session,parent,roleType,windowTitle,detailHeading,instructionText,roleName,onlyDisplayUsers,removingUser,addingUser,false,false);
        }

        public static DialogResult ShowDialogWithRole(ISession session, IWin32Window parent, string roleType, string windowTitle, string detailHeading, string instructionText, string roleName, bool onlyDisplayUsers, EventHandler<AddOrRemoveUserEventHandlerArgs> removingUser, EventHandler<AddOrRemoveUserEventHandlerArgs> addingUser, bool readOnly, bool allowAddRemoveUsers)
        {
            return  InternalShowDialogWithRole(session,parent,roleType,windowTitle,detailHeading,instructionText,roleName,onlyDisplayUsers,removingUser,addingUser,readOnly,allowAddRemoveUsers);
        }

        private static DialogResult InternalShowDialogWithRole(ISession session, IWin32Window parent, string roleType, string windowTitle, string detailHeading, string instructionText, string roleName, bool onlyDisplayUsers, EventHandler<AddOrRemoveUserEventHandlerArgs> removingUser, EventHandler<AddOrRemoveUserEventHandlerArgs> addingUser, bool readOnly, bool allowAddRemoveUsers)
        {
            ExtendSecurityAdmin extendSecurityAdmin = ExtenderHelper.GetSecurityExtensions();
            // Null handlers are skipped. Any non-null handler is added to the extender's event, so
            // the caller is notified when a user is removed from or added to the role.
            if (removingUser != null)
            {
                extendSecurityAdmin.RoleSetupExtender.RemovingRoleUserRelationship += removingUser;
            }

            if (addingUser != null)
            {
                extendSecurityAdmin.RoleSetupExtender.AddingRoleUserRelationship += addingUser;
            }

            // Only this path sets the launch source. The ShowDialog overloads leave it as
            // GetSecurityExtensions returned it.
            extendSecurityAdmin.LaunchedFromDMValue = ExtendSecurityAdmin.LaunchedFromDM.SecurityRoleTab;
            FilteredRoleSetup roleSetup = new FilteredRoleSetup(roleType, detailHeading, windowTitle, instructionText, onlyDisplayUsers);
            roleSetup.ReadOnly = readOnly;
            roleSetup.AllowAddRemove = allowAddRemoveUsers;
            return roleSetup.ShowDialogWithRole(session, parent, roleName, extendSecurityAdmin);
        }
    }
}
