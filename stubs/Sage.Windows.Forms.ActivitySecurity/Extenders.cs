// Stand-ins for the extension points of the maker's security framework Sage.Windows.Forms.ActivitySecurity:
// what a product adds to User Setup, Role Setup, security settings, activity lists and the setup wizard.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sage.Windows.Forms.ActivitySecurity
{
    public interface IUserSetupExtensions
    {
    }

    public interface IRoleSetupExtensions
    {
    }

    public interface ISecuritySettingsExtensions
    {
    }

    public class ExtendUserSetup : IUserSetupExtensions
    {
        /// <summary>Tabs: title, then module, control type name and folder.</summary>
        public readonly List<string[]> Tabs = new List<string[]>();
        public readonly StringCollection AdditionalCopyUserActivities = new StringCollection();
        public event EventHandler<UserCancelEventHandlerArgs> DeletingUser;
        public event EventHandler<RoleCancelEventHandlerArgs> RemovingUserRoleRelationship;

        public void AddUserSetupTab(string title, string module, string typeName, string folder)
        {
            Tabs.Add(new[] { title, module, typeName, folder });
        }

        internal void OnDeletingUser(UserCancelEventHandlerArgs e)
        {
            if (DeletingUser != null)
            {
                foreach (EventHandler<UserCancelEventHandlerArgs> handler in DeletingUser.GetInvocationList())
                {
                    handler(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                }
            }
        }

        internal void OnRemovingUserRoleRelationship(RoleCancelEventHandlerArgs e)
        {
            RemovingUserRoleRelationship?.Invoke(this, e);
        }
    }

    public class ExtendRoleSetup : IRoleSetupExtensions
    {
        public readonly Dictionary<string, string> SystemRoleActivityDescriptions = new Dictionary<string, string>();
        public event EventHandler<RoleCancelEventHandlerArgs> SavingRole;
        public event EventHandler<RoleEventHandlerArgs> SavedRole;
        public event EventHandler<AddOrRemoveUserEventHandlerArgs> RemovingRoleUserRelationship;
        public event EventHandler<AddOrRemoveUserEventHandlerArgs> AddingRoleUserRelationship;

        public Delegate[] SavedRoleInvocationList
        {
            get { return SavedRole == null ? null : SavedRole.GetInvocationList(); }
        }

        public void SetSystemRoleActivityDescription(string roleName, string description)
        {
            SystemRoleActivityDescriptions[roleName] = description;
        }

        internal void OnSavingRole(RoleCancelEventHandlerArgs e)
        {
            SavingRole?.Invoke(this, e);
        }

        internal void OnSavedRole(RoleEventHandlerArgs e)
        {
            SavedRole?.Invoke(this, e);
        }

        internal void OnAddingOrRemoving(bool adding, AddOrRemoveUserEventHandlerArgs e)
        {
            (adding ? AddingRoleUserRelationship : RemovingRoleUserRelationship)?.Invoke(this, e);
        }
    }

    public class ExtendSecuritySettings : ISecuritySettingsExtensions
    {
        public readonly List<string[]> Settings = new List<string[]>();
        public event EventHandler<SecuritySettingsEventArgs> SavedSettings;

        public void AddSecuritySetting(string name, string module, string typeName, string folder)
        {
            Settings.Add(new[] { name, module, typeName, folder });
        }

        public void OnSavedSettings(SecuritySettingsEventArgs e)
        {
            SavedSettings?.Invoke(this, e);
        }
    }

    public class ExtendActivitySetup
    {
        public string ActivityType { get; set; }
        public bool AllowDisabled { get; set; }
        public bool AllowEveryoneAccess { get; set; }
        public string ListHeaderText { get; set; }
        public string ParentCategoryId { get; set; }
    }

    public class AddUserUIElementExtensionData
    {
        public AddUserUIElementExtensionData(string title, string roleName, string description, string otherRoleName)
        {
            Title = title;
            RoleName = roleName;
            Description = description;
            OtherRoleName = otherRoleName;
        }

        public string Title { get; private set; }
        public string RoleName { get; private set; }
        public string Description { get; private set; }
        public string OtherRoleName { get; private set; }
        public EventHandler<AddUserEventArgs> OnUserAdded { get; set; }
    }

    public class ExtendSetupWizard
    {
        public readonly List<AddUserUIElementExtensionData> AddUserUIElements = new List<AddUserUIElementExtensionData>();

        public void AddUserUIElement(AddUserUIElementExtensionData data)
        {
            AddUserUIElements.Add(data);
        }
    }

    public class ExtendSecurityAdmin
    {
        public enum LaunchedFromDM
        {
            None,
            SecurityRoleTab
        }

        public Sage.Formatting.IFormat Formatter { get; set; }
        public string ActivityDescription { get; set; }
        public string AdminRole { get; set; }
        public ExtendUserSetup UserSetupExtender { get; set; }
        public ExtendRoleSetup RoleSetupExtender { get; set; }
        public Dictionary<string, ExtendActivitySetup> ActivitySetupExtenders { get; } = new Dictionary<string, ExtendActivitySetup>();
        public ExtendSetupWizard SetupWizardExtender { get; set; }
        public LaunchedFromDM LaunchedFromDMValue { get; set; }
    }

    public enum DialogType
    {
        LaunchInFocus
    }

    /// <summary>The chain of dialogs a setup dialog was opened from, and the item it opened on.</summary>
    public class LaunchedFrom
    {
        public readonly List<DialogType> Chain = new List<DialogType>();
        public string ItemId { get; set; }

        public bool IsDialogTypeInChain(DialogType type)
        {
            return Chain.Contains(type);
        }
    }

    /// <summary>A tab a product adds to User Setup.</summary>
    public interface IExtendUserSetup
    {
        event EventHandler DataChanged;

        void Initialize(Sage.AOF.ISession session, Sage.Business.Security.UserServices userServices, Sage.Windows.Forms.AOF.AgentControlExtender controlExtender, Sage.Windows.Forms.AOF.FormValidationManagerAgent validationAgent, LaunchedFrom launchedFrom);

        void TabSelected();
    }
}
