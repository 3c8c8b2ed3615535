using Microsoft.Win32;

namespace Sage.ActivitySecurity.Migration.MINOVIO
{
    /// <summary>
    /// An enumeration to define the permission level for an activity.
    /// </summary>
    public enum PermissionLevel
    {
        /// <summary>
        /// This means that there is no direct role or user assignment and by default the control type no longer has any value.
        /// </summary>
        Unlimited = 1,
        /// <summary>
        /// Role permissions are inherited.  This also includes unlimited.  
        /// </summary>
        Role = 2,
        /// <summary>
        /// This indicates that there is a direct user permission.
        /// </summary>
        User = 3
    }
}
