/*
 * Builds the extension objects that add company security rules to the security administration
 * screens. GetSecurityExtensions puts together the user setup, role setup, task activity and setup
 * wizard extensions, each made by its own method; GetSecuritySettingsExtensions stands apart. The
 * private handlers guard the security administrator role. Deleting a user or removing a role link
 * is cancelled when the role has one user left, and saving the role is cancelled when no user
 * remains. Deleting a user who has a linked database user also removes that database user from the
 * databases, and the wizard handler gives newly added administrators every role linked to the
 * company activity.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Sage.Business.Security;
using Sage.Messaging;
using Sage.Windows.Forms.Controls;
using Sage.Configuration;
using Sage.Business.ELNETIA;
using Sage.ActivitySecurity.STO;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    class ExtenderHelper
    {
        public static ExtendSecurityAdmin GetSecurityExtensions()
        {
            ExtendSecurityAdmin extender = new ExtendSecurityAdmin();
            extender.Formatter = new Sage.Windows.Forms.ActivitySecurity.STO.Formatter();
            extender.ActivityDescription = Strings.ActivityDescription;
            extender.AdminRole = SecurityConstants.SecurityAdministratorRole;
            extender.UserSetupExtender = GetUserSetupExtensions() as ExtendUserSetup;
            extender.RoleSetupExtender = GetRoleSetupExtensions() as ExtendRoleSetup;
            // Registers the task activity setup under the Tasks label.
            extender.ActivitySetupExtenders.Add(Strings.Tasks, GetTaskSetupExtender());

            extender.SetupWizardExtender = GetSetupWizardExtensions();

            return extender;
        }

        public static ISecuritySettingsExtensions GetSecuritySettingsExtensions()
        {
            ExtendSecuritySettings extender = new ExtendSecuritySettings();
            // The module file name of this assembly, passed along with the full type name of a
            // control in this assembly.
            string manifestModule = Assembly.GetExecutingAssembly().ManifestModule.Name;

            extender.AddSecuritySetting("DisplayMenuItems", manifestModule, @"Sage.Windows.Forms.ActivitySecurity.STO.MenuItemDisplayControl", Paths.SharedFolder);
            // This handler asks for a restart when authentication is switched on.
            extender.SavedSettings += new EventHandler<SecuritySettingsEventArgs>(extender_SavedSettings);

            return extender;
        }

        public static IUserSetupExtensions GetUserSetupExtensions()
        {
            ExtendUserSetup extender = new ExtendUserSetup();
            string manifestModule = Assembly.GetExecutingAssembly().ManifestModule.Name;

            extender.AddUserSetupTab(Strings.CompanyTabTitle, manifestModule, @"Sage.Windows.Forms.ActivitySecurity.STO.CompanySecurityControl", Paths.SharedFolder);
            extender.AdditionalCopyUserActivities.Add(SecurityConstants.AddAndRemoveCompanyActivity);
            // Two DeletingUser handlers are attached in this order: the administrator guard first,
            // then the database user cleanup.
            extender.DeletingUser += new EventHandler<UserCancelEventHandlerArgs>(form_DeletingUser);
            extender.RemovingUserRoleRelationship += new EventHandler<RoleCancelEventHandlerArgs>(form_RemovingUserRoleRelationship);
            extender.DeletingUser += new EventHandler<UserCancelEventHandlerArgs>(extender_DeletingUser);

            return extender;
        }

        public static IRoleSetupExtensions GetRoleSetupExtensions()
        {
            ExtendRoleSetup extender = new ExtendRoleSetup();

            extender.SavingRole += new EventHandler<RoleCancelEventHandlerArgs>(form_SavingRole);
            extender.SetSystemRoleActivityDescription(SecurityConstants.SecurityAdministratorRole, Strings.SecurityAdministratorActivityDescription);
            extender.SetSystemRoleActivityDescription(SecurityConstants.ApplicationAdministratorRole, Strings.ApplicationAdministratorActivityDescription);

            return extender;
        }

        public static ExtendActivitySetup GetTaskSetupExtender()
        {
            ExtendActivitySetup extender = new ExtendActivitySetup();
            extender.ActivityType = Strings.Task;
            extender.AllowDisabled = true;
            extender.AllowEveryoneAccess = false;
            extender.ListHeaderText = Strings.Tasks;

            // Looks up the task category's id by name through an entity service on the current
            // session; task activities are listed under that category.
            string id = ActivityCategoryClass.GetIdFromName(Sage.Business.AOF.EntityServiceFactory.Create(SessionHelper.RetrieveSession()), SecurityConstants.TaskActivityCategory);
            extender.ParentCategoryId = id;

            return extender;
        }

        public static ExtendSetupWizard GetSetupWizardExtensions()
        {
            ExtendSetupWizard extender = new ExtendSetupWizard();

            AddUserUIElementExtensionData securityAdmin;
            AddUserUIElementExtensionData appAdmin;

            // Each element names its own role plus the other administrator role, and both elements
            // share wizard_OnAdminAdded.
            securityAdmin = new AddUserUIElementExtensionData(Strings.AddSecAdminUIElement_Title,
                SecurityConstants.SecurityAdministratorRole,
                Strings.AddSecAdminUIElement_SecurityAdminDescription,
                SecurityConstants.ApplicationAdministratorRole);
            securityAdmin.OnUserAdded = new EventHandler<AddUserEventArgs>(wizard_OnAdminAdded);

            extender.AddUserUIElement(securityAdmin);

            appAdmin = new AddUserUIElementExtensionData(Strings.AddAppAdminUIElement_Title,
                SecurityConstants.ApplicationAdministratorRole,
                Strings.AddAppAdminUIElement_ApplicationAdminDescription,
                SecurityConstants.SecurityAdministratorRole);
            appAdmin.OnUserAdded = new EventHandler<AddUserEventArgs>(wizard_OnAdminAdded);
            extender.AddUserUIElement(appAdmin);

            return extender;
        }

        private static void extender_SavedSettings(object sender, SecuritySettingsEventArgs e)
        {
            // Acts only when authentication goes from off to on; turning it off, or saving with it
            // unchanged, does nothing.
            if (e.OriginalSettings.AuthenticationRequired != e.CurrentSettings.AuthenticationRequired && e.CurrentSettings.AuthenticationRequired)
            {
                IMessageBoardProvider provider = new MessageBoardProvider();
                IMessageBoard eventMessageBoard = provider.GetMessageBoard("EVENT");
                // Posts a login message with the current user's identifier and authentication
                // token to the EVENT board, then shows the restart instruction.
                string messageText = String.Format("<MessageTypeDescriptor MessageId='Security.Login'><Security UID='{0}' Password='{1}'/></MessageTypeDescriptor>", SecurityServices.CurrentUserIdentifier(), SecurityServices.CurrentUserAuthenticationToken());
                eventMessageBoard.SendMessage(messageText, null);

                TaskMessageBox.Show(Strings.SecuritySettings_RestartInstruction,
                        Strings.SecurityAdministration,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None,
                        new TaskMessageBoxOptions(),
                        Strings.SecuritySettings_RestartDetails);
            }
        }

        private static void form_DeletingUser(object sender, UserCancelEventHandlerArgs e)
        {
            // New users can be deleted without restrictions because they are deleted doing a RejectChanges.
            if (!e.UserServices.CachedUserIsNew())
            {
                IRelationsServices relation = e.UserServices.UserRolesRelations;

                // Only users linked to the security administrator role are checked; users just
                // being created are skipped above.
                if (relation.AssociationExistsByName(SecurityConstants.SecurityAdministratorRole))
                {
                    RoleServices roleServices = new RoleServices();
                    roleServices.SessionInfo = SessionHelper.RetrieveSession();
                    roleServices.GetRoleByName(SecurityConstants.SecurityAdministratorRole);
                    // The role's users are loaded through a new RoleServices on the current
                    // session.
                    DataTable securityAdmins = roleServices.CachedRoleUsers;

                    // The user belongs to the role, so a single row means this user is its last
                    // member. With 1 row the delete is cancelled and the user's name goes into the
                    // message; with 2 rows this handler allows it.
                    if (securityAdmins.Rows.Count == 1)
                    {
                        e.Cancel = true;
                        PasswordAuthenticationPolicyAttributes passwordSettings = new PasswordAuthenticationPolicyAttributes();
                        passwordSettings.Load(SessionHelper.RetrieveSession());
                        e.CancelMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Strings.UserSetupCannotDeleteSecurityAdmin, e.UserServices.CachedUserClass.UserName);
                    }
                }
            }
        }

        private static void form_RemovingUserRoleRelationship(object sender, RoleCancelEventHandlerArgs e)
        {
            // Only unlinking the security administrator role is checked, and it is cancelled when
            // the role has a single user.
            if (e.RoleName == SecurityConstants.SecurityAdministratorRole)
            {
                DataTable users;
                // Shows a wait cursor while the role's users are read, and clears it when the
                // block ends.
                using (new LifetimeManagedWaitCursor())
                {
                    users = e.RoleServices.CachedRoleUsers;
                }

                if (users.Rows.Count == 1)
                {
                    PasswordAuthenticationPolicyAttributes passwordSettings = new PasswordAuthenticationPolicyAttributes();
                    passwordSettings.Load(SessionHelper.RetrieveSession());

                    e.CancelMessage = Strings.UserSetupRemoveRoleRelationship_Instruction;
                    e.CancelMessageDetails = Strings.UserSetupRemoveRoleRelationship_Details;
                    e.Cancel = true;
                }
            }
        }

        private static void extender_DeletingUser(object sender, UserCancelEventHandlerArgs e)
        {
            // Each step of the chain is checked for null, and nothing happens when no database
            // user is linked.
            if (e != null && e.UserServices != null && e.UserServices.CachedUserClass != null &&
                !string.IsNullOrEmpty(e.UserServices.CachedUserClass.LinkedDatabaseUser))
            {
                CompanySecurityRole csRole = new CompanySecurityRole(SessionHelper.RetrieveSession());
                csRole.RemoveDatabaseUserFromDatabases(e.UserServices.CachedUserClass.LinkedDatabaseUser);
            }
        }

        private static void form_SavingRole(object sender, RoleCancelEventHandlerArgs e)
        {
            // Only saves of the security administrator role are checked.
            if (e.RoleServices.CachedRole.RoleName == SecurityConstants.SecurityAdministratorRole)
            {
                DataTable users = e.RoleServices.CachedRoleUsers;

                // Set to false as soon as any row is not marked Deleted, and left true when every
                // row is Deleted or there are none. For example, two Deleted rows cancel the save,
                // while one Unchanged row lets it through.
                bool hasUsers = true;

                foreach (DataRow dataRow in users.Rows)
                {
                    if (dataRow.RowState != DataRowState.Deleted)
                    {
                        hasUsers = false;
                        break;
                    }
                }

                if (hasUsers)
                {
                    e.CancelMessage = Strings.RoleSetupSecurityAdminError_Instruction;
                    e.CancelMessageDetails = Strings.RoleSetupSecurityAdminError_Details;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Gives a user added through the wizard every role linked to the company activity.
        /// </summary>
        private static void wizard_OnAdminAdded(object sender, AddUserEventArgs e)
        {
            IRelationsServices roleRelations = e.User.UserRolesRelations;

            ActivityServices activities = new ActivityServices();
            activities.SessionInfo = SessionHelper.RetrieveSession();
            activities.GetActivityByName(SecurityConstants.CompanyActivity);

            DataTable roleActivities = activities.CachedActivityRoles;
            RoleActivityRelationClass activityRelation = new RoleActivityRelationClass();

            foreach (DataRow row in roleActivities.Rows)
            {
                // The id in the relation's parent column is the one added to the user's role
                // links.
                string activityRelationTo = row[activityRelation.ParentColumnName()].ToString();
                // Checked first so that a role already linked is not added twice.
                if (!roleRelations.AssociationExistsById(activityRelationTo))
                {
                    roleRelations.AddAssociationById(activityRelationTo);
                }
            }
        }
    }
}
