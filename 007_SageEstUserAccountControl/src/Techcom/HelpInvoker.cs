using System;
using System.Windows.Forms;
using System.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl.Messages;

namespace Sage.EstUserAccountControl.Techcom {
    /// <summary>
    /// Invokes application help validating that we have the intended help file otherwise invoking dialogs
    /// to resolve the issue.
    /// </summary>
    public static class HelpInvoker {
        /// <summary>
        /// Help ids are formed by adding an item value to a base, so BaseResourceItem(5) is
        /// 0x00020005.
        /// </summary>
        private const int m_baseResource = 0x00020000;
        private const int m_baseControl = 0x00050000;

        public static int BaseResource {
            get { return m_baseResource; }
        }

        public static int BaseControl {
            get { return m_baseControl; }
        }

        public static int BaseResourceItem(int value) {
            return BaseResource + value;
        }

        public static int BaseControlItem(int value) {
            return BaseControl + value;
        }

        /// <summary>
        /// Invokes user account control help.
        /// </summary>
        /// <param name="parent">Window associated with help system.</param>
        public static void InvokeUACHelp(Control parent) {
            InvokeUACHelp(parent, null);
        }

        public static void InvokeUACHelp(Control parent, string topic) {
            InvokeHelp(parent, HelpFiles.UserAccountControlHelpFile, topic);
        }

        /// <summary>
        /// Invokes license manager help.
        /// </summary>
        /// <param name="parent">Window associated with help system.</param>
        public static void InvokeLicenseManagerHelp(Control parent) {
            InvokeLicenseManagerHelp(parent, null);
        }

        public static void InvokeLicenseManagerHelp(Control parent, string topic) {
            InvokeHelp(parent, HelpFiles.LicenseManagerHelpFile, topic);
        }

        /// <summary>
        /// Invokes help for the specified file in the help file folder.  This method validates that the file exists and 
        /// displays the contents based upon the help type.
        /// </summary>
        /// <param name="parent">Parent window for the help system.</param>
        /// <param name="helpFileName">Name of the help file.</param>
        public static void InvokeHelp(Control parent, string helpFileName) {
            InvokeHelp(parent, helpFileName, null);
        }

        public static void InvokeHelp(Control parent, string helpFileName, object topic) {
            string fullPathHelpFile = "";
            // An empty file name leaves the full path empty, which routes to the no-help dialog
            // below.
            if (string.IsNullOrEmpty(helpFileName) == false) {
                fullPathHelpFile = Paths.HelpFolderItem(helpFileName);
            }
            if (string.IsNullOrEmpty(fullPathHelpFile)) {
                HelpFileTaskDialog.ShowNoHelpTaskDialog(parent);
            } else if (File.Exists(fullPathHelpFile) == false) {
                HelpFileTaskDialog.ShowHelpMissingTaskDialog(parent, fullPathHelpFile);
            } else {
                InvokeFullPathHelp(parent, fullPathHelpFile, topic);
            }
        }

        /// <summary>
        /// Invokes a default full path file.
        /// </summary>
        /// <param name="parent">Parent for the help file.</param>
        /// <param name="fullPathHelpFile">Full path to the help file.</param>
        /// <param name="topic">Help topic to display.</param>
        public static void InvokeFullPathHelp(Control parent, string fullPathHelpFile, object topic) {
            try {
                // A null or empty string topic opens the index. A topic that is not a string also
                // falls back to the index, so only string topics navigate to a topic.
                if (topic == null || topic is string && string.IsNullOrEmpty((string)topic)) {
                    Help.ShowHelp(parent, fullPathHelpFile, HelpNavigator.Index);
                } else {
                    if (topic is string) {
                        Help.ShowHelp(parent, fullPathHelpFile, HelpNavigator.Topic, topic.ToString());
                    } else {
                        Help.ShowHelp(parent, fullPathHelpFile, HelpNavigator.Index);
                    }
                }
            } catch {
                HelpFileTaskDialog.ShowHelpFailedTaskDialog(parent, fullPathHelpFile, topic);
            }
        }

        public static void InvokeWebBrowser(string url) {
            try {
                // The url is handed to the shell, which opens it with whatever handler is
                // registered for it; a failure is shown in a dialog rather than thrown.
                System.Diagnostics.Process.Start(url);
            } catch {
                HelpFileTaskDialog.ShowWebBrowserFailedTaskDialog(url);
            }
        }
    }
}
