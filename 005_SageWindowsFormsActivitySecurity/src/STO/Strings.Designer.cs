namespace Sage.Windows.Forms.ActivitySecurity.STO {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Sage.Windows.Forms.ActivitySecurity.STO.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tasks in the applications that roles can be allowed to use..
        /// </summary>
        internal static string ActivityDescription {
            get { return ResourceManager.GetString("ActivityDescription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application Administrators can use every task in the applications..
        /// </summary>
        internal static string AddAppAdminUIElement_ApplicationAdminDescription {
            get { return ResourceManager.GetString("AddAppAdminUIElement_ApplicationAdminDescription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application Administrator.
        /// </summary>
        internal static string AddAppAdminUIElement_Title {
            get { return ResourceManager.GetString("AddAppAdminUIElement_Title", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Administrators set up users, roles and security..
        /// </summary>
        internal static string AddSecAdminUIElement_SecurityAdminDescription {
            get { return ResourceManager.GetString("AddSecAdminUIElement_SecurityAdminDescription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Administrator.
        /// </summary>
        internal static string AddSecAdminUIElement_Title {
            get { return ResourceManager.GetString("AddSecAdminUIElement_Title", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gives access to every task in the applications..
        /// </summary>
        internal static string ApplicationAdministratorActivityDescription {
            get { return ResourceManager.GetString("ApplicationAdministratorActivityDescription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        internal static string Company {
            get { return ResourceManager.GetString("Company", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company Name.
        /// </summary>
        internal static string CompanyName {
            get { return ResourceManager.GetString("CompanyName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to  ({0}).
        /// </summary>
        internal static string CompanyNameFormat {
            get { return ResourceManager.GetString("CompanyNameFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Administrators have access to all companies..
        /// </summary>
        internal static string CompanySecurityControl_AdminPermissions {
            get { return ResourceManager.GetString("CompanySecurityControl_AdminPermissions", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company Security Details.
        /// </summary>
        internal static string CompanySecurityDetails {
            get { return ResourceManager.GetString("CompanySecurityDetails", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company Security Setup.
        /// </summary>
        internal static string CompanySecuritySetup {
            get { return ResourceManager.GetString("CompanySecuritySetup", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the users who can access this company..
        /// </summary>
        internal static string CompanySecuritySetupUserInstructions {
            get { return ResourceManager.GetString("CompanySecuritySetupUserInstructions", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The companies this user can access. You do not have permission to change them..
        /// </summary>
        internal static string CompanyTabReadOnlyCompaniesInstructions {
            get { return ResourceManager.GetString("CompanyTabReadOnlyCompaniesInstructions", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        internal static string CompanyTabTitle {
            get { return ResourceManager.GetString("CompanyTabTitle", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string Description {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to A failure occurred while updating the tasks in security..
        /// </summary>
        internal static string FailureOccurredInSecurityUpgrade960 {
            get { return ResourceManager.GetString("FailureOccurredInSecurityUpgrade960", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to A failure occurred while preparing the security migration..
        /// </summary>
        internal static string FailureOccurredInSecurityUpgradePreparation {
            get { return ResourceManager.GetString("FailureOccurredInSecurityUpgradePreparation", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to File Security Setup.
        /// </summary>
        internal static string FileSecuritySetup {
            get { return ResourceManager.GetString("FileSecuritySetup", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file is already in the list..
        /// </summary>
        internal static string FileSecuritySetup_DuplicateFile {
            get { return ResourceManager.GetString("FileSecuritySetup_DuplicateFile", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERROR: Role was deleted.
        /// </summary>
        internal static string FileSecuritySetup_ERRORRoleWasDeleted {
            get { return ResourceManager.GetString("FileSecuritySetup_ERRORRoleWasDeleted", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to File Security Setup Error.
        /// </summary>
        internal static string FileSecuritySetup_ErrorMsgWindowTitle {
            get { return ResourceManager.GetString("FileSecuritySetup_ErrorMsgWindowTitle", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select the file in the list to change its role..
        /// </summary>
        internal static string FileSecuritySetup_FileInGrid {
            get { return ResourceManager.GetString("FileSecuritySetup_FileInGrid", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Find File.
        /// </summary>
        internal static string FileSecuritySetup_FindFileWindowTitle {
            get { return ResourceManager.GetString("FileSecuritySetup_FindFileWindowTitle", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} {1} (*{2})|*{2}.
        /// </summary>
        internal static string FileSecuritySetup_FindFile_OpenFileDialogFilter {
            get { return ResourceManager.GetString("FileSecuritySetup_FindFile_OpenFileDialogFilter", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to You do not have permission to change the security of this file..
        /// </summary>
        internal static string FileSecuritySetup_SecurityExceptionMessage {
            get { return ResourceManager.GetString("FileSecuritySetup_SecurityExceptionMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file's security could not be read or written..
        /// </summary>
        internal static string FileSecuritySetup_tsMarshalErrorMessage {
            get { return ResourceManager.GetString("FileSecuritySetup_tsMarshalErrorMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log On.
        /// </summary>
        internal static string LogOn {
            get { return ResourceManager.GetString("LogOn", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string None {
            get { return ResourceManager.GetString("None", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add at least one user to the Security Administrator role before saving it..
        /// </summary>
        internal static string RoleSetupSecurityAdminError_Details {
            get { return ResourceManager.GetString("RoleSetupSecurityAdminError_Details", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Security Administrator role must have at least one user..
        /// </summary>
        internal static string RoleSetupSecurityAdminError_Instruction {
            get { return ResourceManager.GetString("RoleSetupSecurityAdminError_Instruction", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Administration.
        /// </summary>
        internal static string SecurityAdministration {
            get { return ResourceManager.GetString("SecurityAdministration", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gives access to security setup..
        /// </summary>
        internal static string SecurityAdministratorActivityDescription {
            get { return ResourceManager.GetString("SecurityAdministratorActivityDescription", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Migration.
        /// </summary>
        internal static string SecurityMigrationCaption {
            get { return ResourceManager.GetString("SecurityMigrationCaption", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restart the applications for the new settings to take effect..
        /// </summary>
        internal static string SecuritySettings_RestartDetails {
            get { return ResourceManager.GetString("SecuritySettings_RestartDetails", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The security settings have changed..
        /// </summary>
        internal static string SecuritySettings_RestartInstruction {
            get { return ResourceManager.GetString("SecuritySettings_RestartInstruction", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security Update.
        /// </summary>
        internal static string SecurityUpgradeCaption {
            get { return ResourceManager.GetString("SecurityUpgradeCaption", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Task.
        /// </summary>
        internal static string Task {
            get { return ResourceManager.GetString("Task", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tasks.
        /// </summary>
        internal static string Tasks {
            get { return ResourceManager.GetString("Tasks", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to A security exception occurred reading {0}. {1}.
        /// </summary>
        internal static string Trace_SecurityException {
            get { return ResourceManager.GetString("Trace_SecurityException", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to A data exception occurred reading {0}. {1}.
        /// </summary>
        internal static string Trace_TsMarshalDataException {
            get { return ResourceManager.GetString("Trace_TsMarshalDataException", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active Tasks.
        /// </summary>
        internal static string UserActivityActiveTasksColumnHeader {
            get { return ResourceManager.GetString("UserActivityActiveTasksColumnHeader", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} is the last Security Administrator and cannot be deleted..
        /// </summary>
        internal static string UserSetupCannotDeleteSecurityAdmin {
            get { return ResourceManager.GetString("UserSetupCannotDeleteSecurityAdmin", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make another user a Security Administrator first..
        /// </summary>
        internal static string UserSetupRemoveRoleRelationship_Details {
            get { return ResourceManager.GetString("UserSetupRemoveRoleRelationship_Details", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The last Security Administrator cannot be removed from the role..
        /// </summary>
        internal static string UserSetupRemoveRoleRelationship_Instruction {
            get { return ResourceManager.GetString("UserSetupRemoveRoleRelationship_Instruction", resourceCulture); }
        }
    }
}
