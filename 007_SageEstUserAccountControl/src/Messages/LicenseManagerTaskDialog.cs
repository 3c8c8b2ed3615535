/*
 * Builds and shows license-manager task dialogs from string resources. For the retry prompt, it
 * also turns the clicked button into an ActivationDlgOption. The fixed-message, demo, commuter and
 * generic methods pass their text to ShowLicenseMgrErrorMsgTaskDlg, which splits a multi-line
 * message into main instruction, content and expanded text. The error-code methods go through
 * ShowGenericLicenseMgrTaskDlg and ShowResxWinTaskDlg instead, which look up resources by a key
 * prefix and pass a help topic URL along. Apart from the retry prompt, every path ends in
 * ShowWinTaskDlg, which fills any still-empty text with generic strings and shows the dialog; the
 * class keeps no state, so calls can come in any order.
 */
using System;
using System.Text;
using Sage.EstUserAccountControl.Techcom;
using Sage.UserInteraction.TaskDialog;
using Sage.EstUserAccountControl.Messages.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Messages
{
    public static class LicenseManagerTaskDialog
    {   
        /// <summary>
        /// Shows a warning dialog with Retry and Cancel plus an added Demo button, and returns Demo
        /// or Retry for those buttons; any other result from Show is returned as Cancel.
        /// </summary>
        public static ActivationDlgOption ShowRetryDemoOptionTaskDlg(
            bool allowDemo)
        {
            TaskDialogSetup setup = new TaskDialogSetup();
            setup.MainInstructionText = LicenseManagerStrings.ActivationRetryTaskDlg_MainInstruction;
            setup.ContentText = LicenseManagerStrings.ActivationRetryTaskDlg_Content;
            setup.ExpandedInformationText = LicenseManagerStrings.LicenseManagerGenericTaskDlg_ExpandedInformation;

            setup.CommonButtons = TaskDialogCommonButtons.Retry |
                                  TaskDialogCommonButtons.Cancel;

            TaskDialogButton demoButton = new TaskDialogButton();
            // Show returns this id as the result when the button is clicked, which is why the
            // result is later cast to int. It has to differ from the numeric values of the
            // common-button results, because the Demo test runs before the Retry test.
            demoButton.ButtonId = 4096;
            demoButton.ButtonText = LicenseManagerStrings.DemoButton;
            setup.Buttons.Add(demoButton);

            setup.MainIcon = TaskDialogIcon.Warning;

            // The builder receives the setup before Show, so whatever it sets on it is part of the
            // dialog that appears.
            HyperlinkBuilders.BuildLicenseMgrHyperLink(setup);
            setup.WindowTitleText = LicenseManagerStrings.ActivationRetryTaskDlg;

            TaskDialogResult result =
                TaskDialogIndirect.Show(setup);

            // Example: clicking Demo makes Show return a result whose int value is 4096, which
            // equals ButtonId and yields ActivationDlgOption.Demo.
            if ((int)result == demoButton.ButtonId)
            {
                return ActivationDlgOption.Demo;
            }
            else if (result == TaskDialogResult.Retry)
            {
                return ActivationDlgOption.Retry;
            }
            return ActivationDlgOption.Cancel;
        }

        /// <summary>
        /// Each fixed-message method sends one resource string down the line-splitting path with
        /// the Error icon, so that string's first line becomes the main instruction.
        /// </summary>
        public static void ShowFailedCreateInstallerTaskDlg()
        {
            ShowLicenseMgrErrorMsgTaskDlg(LicenseManagerStrings.FailedCreateInstallerMsg);
        }

        public static void ShowFailedToCreateActivatorTaskDlg()
        {
            ShowLicenseMgrErrorMsgTaskDlg(LicenseManagerStrings.FailedToCreateActivatorMsg);
        }

        public static void ShowFailedToActivateTaskDlg()
        {
            ShowLicenseMgrErrorMsgTaskDlg(LicenseManagerStrings.FailedToActivateMsg);
        }

        /// <summary>
        /// The day count fills the resource's {0} placeholder. The formatted text then goes through
        /// the same line splitting, but with a Warning icon instead of Error.
        /// </summary>
        public static void ShowDemoTaskDlg(
            int numDaysLeft)
        {
            string message = String.Format(LicenseManagerStrings.DemoModeMsg, numDaysLeft);
            ShowLicenseMgrErrorMsgTaskDlg(
                message, 
                TaskDialogIcon.Warning);
        }

        /// <summary>
        /// Same flow as ShowDemoTaskDlg, using the commuter-license resource as the format string.
        /// </summary>
        public static void ShowCommuterTaskDlg(
            int numDaysLeft)
        {
            string message = String.Format(LicenseManagerStrings.CommuterLicenseMsg, numDaysLeft);
            ShowLicenseMgrErrorMsgTaskDlg(
                message,
                TaskDialogIcon.Warning);
        }

        public static void ShowActiveOwnerFailedTaskDlg()
        {
            ShowLicenseMgrErrorMsgTaskDlg(LicenseManagerStrings.RegistrationNameMissingMsg);
        }

        /// <summary>
        /// Goes down the error-id path with id 0, which ends in a dialog whose texts all come from
        /// the generic fallbacks.
        /// </summary>
        public static void ShowLicenseMgrTaskDlg()
        {
            LicenseManagerTaskDialog.ShowLicenseMgrErrorIdTaskDlg(0);
        }

         /// <summary>
         /// The message passed on is null, so ShowLicenseMgrErrorMsgTaskDlg skips splitting and
         /// ShowWinTaskDlg fills all three text parts with the generic license-manager strings.
         /// </summary>
         public static void ShowLicenseMgrErrorIdTaskDlg(
            int errorId)
        {
            string errorMsg = null;
            ShowLicenseMgrErrorMsgTaskDlg(errorMsg);
        }

        /// <summary>
        /// Defaults the icon to Error for callers that supply only a message.
        /// </summary>
        public static void ShowLicenseMgrErrorMsgTaskDlg(
            string errorMsg)
        {
            ShowLicenseMgrErrorMsgTaskDlg(
                errorMsg,
                TaskDialogIcon.Error);
        }

        /// <summary>
        /// Splits the message into up to three dialog parts and shows it under the generic
        /// license-manager title, with no help topic URL.
        /// </summary>
        public static void ShowLicenseMgrErrorMsgTaskDlg(
            string errorMsg,
            TaskDialogIcon icon)
        {
            #region set up error message for task dialog
            string mainInstructionMsg = null;
            string contentMsg = null;
            string expandedInformationMsg = null;

            if (!String.IsNullOrEmpty(errorMsg))
            {
                // Each character of Environment.NewLine is a separator, and empty pieces are
                // dropped. With "\r\n", the text "A\r\nB\r\n\r\nC\r\nD" gives A, B, C, D: A
                // becomes the main instruction, B the content, C the expanded text, and D is not
                // shown. Blank lines therefore never shift the parts.
                string[] tokens = errorMsg.Split(Environment.NewLine.ToCharArray(),
                    StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length > 0)
                {
                    mainInstructionMsg = tokens[0];
                }
                if (tokens.Length > 1)
                {
                    contentMsg = tokens[1];
                }
                if (tokens.Length > 2)
                {
                    expandedInformationMsg = tokens[2];
                }
            }
            #endregion

            // Parts left null by a short or empty message are replaced inside ShowWinTaskDlg. The
            // null topic URL is handed to the hyperlink builder as is.
            ShowWinTaskDlg(
                LicenseManagerStrings.LicenseManagerGenericTaskDlg,
                mainInstructionMsg,
                contentMsg,
                expandedInformationMsg,
                null,
                icon);
        }
        #region show task dialogs corresponding to MTCError codes

        /// <summary>
        /// Each error-code method pairs a resource key prefix with a help topic setting. The nine
        /// methods from here through ShowNoLicenseAvailableForApplicationTaskDlg use
        /// ActivationErrorsHelp.
        /// </summary>
        public static void ShowFailedToAuthenticateTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "FailedToAuthenticateTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowProtectionDeviceFailureTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "ProtectionDeviceFailureTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowLicenseExpiredTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "LicenseExpiredTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowNoProtectionDeviceAndUnableObtainLicenseTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "NoProtectionDeviceAndUnableObtainLicenseTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowNoProtectionDeviceAndAllLicensesInUseTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "NoProtectionDeviceAndAllLicensesInUseTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowProtectionDeviceNotFoundTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "ProtectionDeviceNotFoundTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowNoProtectionDeviceAndNoServerLicenseTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "NoProtectionDeviceAndNoServerLicenseTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowNoProtectionDeviceAndNetworkErrorTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "NoProtectionDeviceAndNetworkErrorTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        public static void ShowNoLicenseAvailableForApplicationTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "NoLicenseAvailableForApplicationTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationErrorsHelp);
        }

        /// <summary>
        /// This method and the two after it pass the ActivationNetworkLicensing setting as the
        /// topic URL instead of ActivationErrorsHelp.
        /// </summary>
        public static void ShowNetworkErrorFindServerTaskDlg()
        {
             ShowGenericLicenseMgrTaskDlg(
                "NetworkErrorFindServerTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationNetworkLicensing);
        }

        public static void ShowLicenseServerNotFoundTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "LicenseServerNotFoundTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationNetworkLicensing);
        }

        public static void ShowAllLicensesInUseTaskDlg()
        {
            ShowGenericLicenseMgrTaskDlg(
                "AllLicensesInUseTaskDlg",
                Sage.EstUserAccountControl.Properties.Settings.Default.ActivationNetworkLicensing);
        }

        /// <summary>
        /// Fixes the icon to Error for all the resource-driven error-code dialogs.
        /// </summary>
        private static void 
            ShowGenericLicenseMgrTaskDlg(
                string resourceBase,
                string topicUrl)
        {
            ShowResxWinTaskDlg(resourceBase, topicUrl, TaskDialogIcon.Error);
        }

        /// <summary>
        /// Reads four resources named from the prefix: the bare prefix for the window title, plus
        /// the _MainInstruction, _Content and _ExpandedInformation keys. Example: the prefix
        /// "LicenseExpiredTaskDlg" reads "LicenseExpiredTaskDlg_Content" for the body text.
        /// </summary>
        private static void
            ShowResxWinTaskDlg(
                string resourceBase,
                string topicUrl,
                TaskDialogIcon icon)
        {
            // ResourceManager.GetString returns null for a missing key. The title gets no fallback
            // here or in ShowWinTaskDlg, whereas the three text parts are checked below.
            string windowTitleText = 
                LicenseManagerStrings.ResourceManager.GetString(resourceBase);
            string mainInstructionText = 
                LicenseManagerStrings.ResourceManager.GetString(
                    String.Format("{0}_MainInstruction", resourceBase));
            string contentText =
                LicenseManagerStrings.ResourceManager.GetString(
                    String.Format("{0}_Content", resourceBase));
            string expandedInformationText =
                LicenseManagerStrings.ResourceManager.GetString(
                    String.Format("{0}_ExpandedInformation", resourceBase));

            // Missing parts are filled here, so ShowWinTaskDlg's own replacements only take effect
            // for callers that pass empty text directly.
            if (String.IsNullOrEmpty(mainInstructionText))
            {
                mainInstructionText =
                    LicenseManagerStrings.LicenseManagerGenericTaskDlg;
            }
            if (String.IsNullOrEmpty(contentText))
            {
                contentText =
                    LicenseManagerStrings.LicenseManagerGenericTaskDlg_Content;
            }
            if (String.IsNullOrEmpty(expandedInformationText))
            {
                expandedInformationText =
                    LicenseManagerStrings.LicenseManagerGenericTaskDlg_ExpandedInformation;
            }
           

            ShowWinTaskDlg(
               windowTitleText, 
               mainInstructionText, 
               contentText, 
               expandedInformationText,
               topicUrl,
               icon);

            
        }
        #endregion

        #region private implementation
        /// <summary>
        /// Replaces null or empty text parts with the generic license-manager strings, then builds
        /// the setup with the given title and icon, adds the help link and shows it. The result of
        /// Show is not returned, so callers cannot tell how the dialog was closed.
        /// </summary>
        private static void
            ShowWinTaskDlg(
                string windowTitle,
                string mainInstruction,
                string content,
                string expandedInformation,
                string topicUrl,
                TaskDialogIcon icon)
        {
            if (String.IsNullOrEmpty(mainInstruction))
            {
                mainInstruction =
                    LicenseManagerStrings.LicenseManagerGenericTaskDlg_MainInstruction;
            }
            if (String.IsNullOrEmpty(content))
            {
                content =
                    LicenseManagerStrings.LicenseManagerGenericTaskDlg_Content;
            }
            if (String.IsNullOrEmpty(expandedInformation))
            {
                expandedInformation =
                    LicenseManagerStrings.LicenseManagerGenericTaskDlg_ExpandedInformation;
            }

            TaskDialogSetup setup = new TaskDialogSetup();
            setup.WindowTitleText = windowTitle;
            setup.MainInstructionText = mainInstruction;
            setup.ContentText = content;
            setup.ExpandedInformationText = expandedInformation;
            setup.MainIcon = icon;

            // topicUrl is null when the call came through ShowLicenseMgrErrorMsgTaskDlg, and a
            // settings value when it came through ShowResxWinTaskDlg.
            HyperlinkBuilders.BuildLicenseMgrHyperLink(setup, topicUrl);

            TaskDialogIndirect.Show(setup);
        }
        #endregion
    }
}
