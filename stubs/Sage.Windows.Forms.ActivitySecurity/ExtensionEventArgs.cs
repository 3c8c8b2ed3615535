// Stand-ins for the event arguments of the maker's security framework Sage.Windows.Forms.ActivitySecurity:
// a handler sets Cancel (with the message shown) to stop a delete, removal or save.
using System;
using Sage.Business.Security;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public class UserCancelEventHandlerArgs : EventArgs
    {
        public UserServices UserServices { get; set; }
        public bool Cancel { get; set; }
        public string CancelMessage { get; set; }
    }

    public class RoleCancelEventHandlerArgs : EventArgs
    {
        public string RoleName { get; set; }
        public RoleServices RoleServices { get; set; }
        public bool Cancel { get; set; }
        public string CancelMessage { get; set; }
        public string CancelMessageDetails { get; set; }
    }

    public class AddOrRemoveUserEventHandlerArgs : EventArgs
    {
        public string UserName { get; set; }
        public RoleServices RoleServices { get; set; }
        public bool Cancel { get; set; }
    }

    public class AddUserEventArgs : EventArgs
    {
        public UserServices User { get; set; }
    }

    public class RoleEventHandlerArgs : EventArgs
    {
        public RoleEventHandlerArgs(RoleServices roleServices)
        {
            RoleServices = roleServices;
        }

        public RoleServices RoleServices { get; private set; }
    }

    public class SecuritySettingsEventArgs : EventArgs
    {
        public PasswordAuthenticationPolicyAttributes OriginalSettings { get; set; }
        public PasswordAuthenticationPolicyAttributes CurrentSettings { get; set; }
    }
}
