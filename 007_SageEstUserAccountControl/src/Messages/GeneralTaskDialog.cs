/*
 * Each static helper builds a fresh TaskDialogSetup and fills its title, main instruction,
 * content, icon and sometimes its buttons and expanded text from GeneralStrings resources,
 * formatted with product or task names. Most of them attach a help hyperlink, and every one ends
 * by passing the setup to TaskDialogIndirect.Show. Product names come from
 * EstimatingDataRegistry.GetNameFromDataRegistryKey. Two methods are gated by a per-user don't-ask
 * value in UserGeneralSettings: they show only while the stored value is 0, and after Show returns
 * they store the state of the verification checkbox. No method returns what the user chose.
 */
using System;
using Sage.Configuration;
using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Techcom;
using Sage.UserInteraction.TaskDialog;

namespace Sage.EstUserAccountControl.Messages
{
    public static class GeneralTaskDialog
    {
        /// <summary>
        /// The product name for the main instruction comes from keyValue; a single Close button is
        /// set alongside the UAC shield icon.
        /// </summary>
        public static void ShowBadExeReinstallTaskDlg(EstimatingDataRegistryKey keyValue)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();

            taskDlgSetup.WindowTitleText = GeneralStrings.BadExeReinstallTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText = string.Format(GeneralStrings.BadExeReinstallTaskDlg_MainInstruction,
                                                             EstimatingDataRegistry.
                                                                 GetNameFromDataRegistryKey(keyValue));
            taskDlgSetup.ContentText = GeneralStrings.BadExeReinstallTaskDlg_Content;
            taskDlgSetup.MainIcon = TaskDialogIcon.UACShield;
            taskDlgSetup.CommonButtons = TaskDialogCommonButtons.Close;

            // attach hyperlink
            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup);

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// No CommonButtons are assigned, so the buttons are whatever TaskDialogSetup uses by
        /// default; typeLibName fills the instruction's first placeholder.
        /// </summary>
        public static void ShowTypeLibRegistrationFailedTaskDlg(string typeLibName)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();

            taskDlgSetup.WindowTitleText = GeneralStrings.TypeLibRegistrationFailedTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText = string.Format(
                GeneralStrings.TypeLibRegistrationFailedTaskDlg_MainInstruction, typeLibName);
            taskDlgSetup.ContentText = GeneralStrings.TypeLibRegistrationFailedTaskDlg_Content;
            taskDlgSetup.MainIcon = TaskDialogIcon.UACShield;

            // attach hyperlink
            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup);

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// Same layout as the type library message, with componentName in the instruction.
        /// </summary>
        public static void ShowCreateComponentFailedTaskDlg(string componentName)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();

            taskDlgSetup.WindowTitleText = GeneralStrings.CreateComponentFailedTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText = string.Format(
                GeneralStrings.CreateComponentFailedTaskDlg_MainInstruction, componentName);
            taskDlgSetup.ContentText = GeneralStrings.CreateComponentFailedTaskDlg_Content;
            taskDlgSetup.MainIcon = TaskDialogIcon.UACShield;

            // attach hyperlink
            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup);

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// The product name is looked up once and used in both the instruction and the content.
        /// errorMessage fills the content's second placeholder, so the content resource must take
        /// the product name first and the message second.
        /// </summary>
        public static void ShowRegionalSettingsFailedTaskDialog(EstimatingDataRegistryKey keyValue,
                                                                string errorMessage)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();
            string productName = EstimatingDataRegistry.GetNameFromDataRegistryKey(keyValue);

            taskDlgSetup.WindowTitleText = GeneralStrings.RegionalSettingsTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText =
                string.Format(GeneralStrings.RegionalSettingsTaskDlg_MainInstruction, productName);
            taskDlgSetup.ContentText = string.Format(GeneralStrings.RegionalSettingsTaskDlg_Content, productName,
                                                     errorMessage);
            taskDlgSetup.MainIcon = TaskDialogIcon.UACShield;

            // attach hyperlink
            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup);

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// taskName goes into the instruction with the product name as second argument, and on its
        /// own into the expanded text. The hyperlink points at a specific elevation help topic
        /// instead of the generic one.
        /// </summary>
        public static void ShowRequiresElevationTaskDlg(EstimatingDataRegistryKey keyValue, string taskName)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();
            string productName = EstimatingDataRegistry.GetNameFromDataRegistryKey(keyValue);

            taskDlgSetup.WindowTitleText = GeneralStrings.RequiresElevationTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText = string.Format(
                GeneralStrings.RequiresElevationTaskDlg_MainInstruction, taskName, productName);
            taskDlgSetup.ContentText = string.Format(GeneralStrings.RequiresElevationTaskDlg_Content, productName);
            taskDlgSetup.ExpandedInformationText = string.Format(GeneralStrings.RequiresElevationTaskDlg_ExpandedInformation, taskName);
            taskDlgSetup.MainIcon = TaskDialogIcon.Wizard;

            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup,
                                                               "UAC_Common_Topics\\Elevating_Permissions.htm");

            TaskDialogIndirect.Show(taskDlgSetup);
        }


        /// <summary>
        /// Mirrors the elevation message field for field, but with the admin-rights strings; it
        /// keeps the same icon and help topic.
        /// </summary>
        public static void ShowRequiresAdminRightsTaskDlg(EstimatingDataRegistryKey keyValue, string taskName)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();
            string productName = EstimatingDataRegistry.GetNameFromDataRegistryKey(keyValue);

            taskDlgSetup.WindowTitleText = GeneralStrings.RequiresAdminTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText =
                string.Format(GeneralStrings.RequiresAdminTaskDlg_MainInstruction, taskName, productName);
            taskDlgSetup.ContentText = string.Format(GeneralStrings.RequiresAdminTaskDlg_Content, productName);
            taskDlgSetup.ExpandedInformationText =
                string.Format(GeneralStrings.RequiresAdminTaskDlg_ExpandedInformation, taskName);
            taskDlgSetup.MainIcon = TaskDialogIcon.Wizard;

            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup,
                                                               "UAC_Common_Topics\\Elevating_Permissions.htm");

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// Starts with the admin title and admin expanded text, then replaces both with the
        /// elevation versions when WindowsVersionHelper.IsWindowsVista returns true. The
        /// instruction and content are the same in both cases. The override must come after the
        /// defaults, or the admin text would win.
        /// </summary>
        public static void ShowRequiresAdminOrElevationGeneralTaskDlg(string taskName)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();

            taskDlgSetup.WindowTitleText = GeneralStrings.RequiresAdminTaskDlg_WindowTitle;

            // see if windows vista, if so then we need to use that mesage
            taskDlgSetup.ExpandedInformationText =
                string.Format(GeneralStrings.RequiresAdminTaskDlg_ExpandedInformation, taskName);
            if (WindowsVersionHelper.IsWindowsVista())
            {
                taskDlgSetup.WindowTitleText = GeneralStrings.RequiresElevationTaskDlg_WindowTitle;
                taskDlgSetup.ExpandedInformationText =
                    string.Format(GeneralStrings.RequiresElevationTaskDlg_ExpandedInformation, taskName);
            }

            taskDlgSetup.MainInstructionText =
                string.Format(GeneralStrings.RequiresAdminOrElevationGeneralTaskDlg_MainInstruction, taskName);
            taskDlgSetup.ContentText = GeneralStrings.RequiresAdminOrElevationGeneralTaskDlg_Content;
            taskDlgSetup.MainIcon = TaskDialogIcon.Wizard;

            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup, "UAC_Common_Topics\\Elevating_Permissions.htm");

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// Has no help hyperlink. The expanded section is filled only when message has text, so a
        /// null or empty message leaves it unset.
        /// </summary>
        public static void ShowLaunchProgramFailedTaskDlg(string program, string message)
        {
            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();

            taskDlgSetup.WindowTitleText = GeneralStrings.LaunchProgramFailedTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText = string.Format(GeneralStrings.LaunchProgramFailedTaskDlg_MainInstruction,
                                                           program);
            taskDlgSetup.ContentText = GeneralStrings.LaunchProgramFailedTaskDlg_Content;
            taskDlgSetup.CommonButtons = TaskDialogCommonButtons.Close;
            taskDlgSetup.MainIcon = TaskDialogIcon.UACShield;

            if (!string.IsNullOrEmpty(message))
            {
                taskDlgSetup.ExpandedInformationText =
                    string.Format(GeneralStrings.LaunchProgramFailedTaskDlg_ExpandedInformation,
                                  message);
            }

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        public static void ShowAddressBookSelectionTaskDlg()
        {
            // The explicit cast throws InvalidCastException if Settings is not a LegacySettings. A
            // stored don't-ask value of 0, which is also the default read here, means the dialog
            // is shown.
            LegacySettings settings = (LegacySettings)UserGeneralSettings.Settings;

            if (settings.GetDontAsk("GoldSelection", 0) == 0)
            {
                TaskDialogSetup taskDlgSetup = new TaskDialogSetup();

                taskDlgSetup.WindowTitleText = GeneralStrings.AddressBookSelectionTaskDlg_WindowTitle;
                taskDlgSetup.MainInstructionText = GeneralStrings.AddressBookSelectionTaskDlg_MainInstruction;
                taskDlgSetup.ContentText = GeneralStrings.AddressBookSelectionTaskDlg_Content;
                taskDlgSetup.CommonButtons = TaskDialogCommonButtons.Close;
                taskDlgSetup.MainIcon = TaskDialogIcon.Warning;
                // Presets the checkbox to checked. Closing without touching it stores
                // Convert.ToInt32(true) = 1, which stops the dialog from showing again; unchecking
                // it stores 0 and keeps it showing.
                taskDlgSetup.Flags = TaskDialogFlags.VerificationFlagChecked;
                taskDlgSetup.SetGeneralVerificationText();

                TaskDialogIndirect.Show(taskDlgSetup);

                bool showInThisStateFromNowOn = taskDlgSetup.GetFlagValue(TaskDialogFlags.VerificationFlagChecked);
                // Writes through UserGeneralSettings.Settings, the same object that was read
                // through the cast. The key must match the one read above for the stored choice to
                // take effect.
                UserGeneralSettings.Settings.SetDontAsk("GoldSelection", Convert.ToInt32(showInThisStateFromNowOn));
            }
        }

        /// <summary>
        /// Nothing is shown for a null or empty array; the expanded text and the help topic are
        /// fixed.
        /// </summary>
        public static void ShowMissingRegistryKeysOrValuesTaskDlg(string[] missingRegistryKeys)
        {
            if (missingRegistryKeys == null ||
                missingRegistryKeys.Length == 0)
                return;

            TaskDialogSetup taskDlgSetup = new TaskDialogSetup();
            
            taskDlgSetup.WindowTitleText = GeneralStrings.MissingRegistryKeyTaskDlg_WindowTitle;
            taskDlgSetup.MainInstructionText = GeneralStrings.MissingRegistryKeyTaskDlg_MainInstruction;
            taskDlgSetup.ContentText = GeneralStrings.MissingRegistryKeyTaskDlg_Content;
            taskDlgSetup.ExpandedInformationText = TaskDialogStrings.SSV_ExpandedInformation;
            taskDlgSetup.MainIcon = TaskDialogIcon.UACShield;
            
            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDlgSetup, "Estimating_UAC_Messages/Registry.htm");

            TaskDialogIndirect.Show(taskDlgSetup);
        }

        /// <summary>
        /// Follows the same don't-ask pattern as the address book message under its own key. Unlike
        /// that message, VerificationFlagChecked is not assigned before showing, and every text
        /// field is set to an empty string.
        /// </summary>
        public static void ShowLaunchFirstTimeTaskDlg(EstimatingDataRegistryKey keyValue)
        {
            LegacySettings settings = (LegacySettings)UserGeneralSettings.Settings;

            if (settings.GetDontAsk("LaunchFirstTime", 0) == 0)
            {
                TaskDialogSetup taskDlgSetup = new TaskDialogSetup();
                
                taskDlgSetup.WindowTitleText = "";
                taskDlgSetup.MainInstructionText = "";
                taskDlgSetup.ContentText = "";
                taskDlgSetup.CommonButtons = TaskDialogCommonButtons.Close;
                taskDlgSetup.MainIcon = TaskDialogIcon.Warning;
                taskDlgSetup.VerificationText = "";
                taskDlgSetup.ExpandedInformationText = "";
                taskDlgSetup.SetGeneralVerificationText();

                TaskDialogIndirect.Show(taskDlgSetup);

                bool showInThisStateFromNowOn = taskDlgSetup.GetFlagValue(TaskDialogFlags.VerificationFlagChecked);
                UserGeneralSettings.Settings.SetDontAsk("LaunchFirstTime", Convert.ToInt32(showInThisStateFromNowOn));
            }
        }
    }
}
