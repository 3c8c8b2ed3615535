using System;
using System.Windows.Forms;
using Sage.UserInteraction.TaskDialog;


namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// Every dialog here is built the same way: a title, a main instruction, content text, a single
    /// Close button and a warning icon. Each parameterless-parent overload forwards with a null
    /// parent.
    /// </summary>
    public static class HelpFileTaskDialog
    {
        /// <summary>
        /// Shows the no help message.
        /// </summary>
        public static void ShowNoHelpTaskDialog()
        {
            // Forwards with a null parent so both overloads show the same dialog.
            ShowNoHelpTaskDialog(null);
        }

        /// <summary>
        ///  Shows the no help message.
        /// </summary>
        public static void ShowNoHelpTaskDialog(IWin32Window parentForm)
        {
            TaskDialogSetup tds = new TaskDialogSetup();

            tds.WindowTitleText = HelpFileStrings.NoHelpWinTaskDlg;
            tds.MainInstructionText = HelpFileStrings.NoHelpWinTaskDialog_MainInstruction;
            tds.ContentText = HelpFileStrings.NoHelpWinTaskDlg_Content;
            // Close is the only button offered, and the result of Show is not read, so the dialog
            // only informs.
            tds.CommonButtons = TaskDialogCommonButtons.Close;
            tds.MainIcon = TaskDialogIcon.Warning;
            TaskDialogIndirect.Show(tds);
        }

        /// <summary>
        ///  Shows the help missing message. Properly formats the message if filename is NULL
        /// </summary>
        public static void ShowHelpMissingTaskDialog(string fullPathHelpFile)
        {
            ShowHelpMissingTaskDialog(null, fullPathHelpFile);
        }

        /// <summary>
        ///  Shows the help missing message. Properly formats the message if filename is NULL
        /// </summary>
        public static void ShowHelpMissingTaskDialog(IWin32Window parentForm, string fullPathHelpFile)
        {
            TaskDialogSetup tds = new TaskDialogSetup();

            tds.WindowTitleText = HelpFileStrings.HelpMissingWinTaskDlg;
            // String.Format renders a null path as an empty string, so a null file name still
            // gives a well-formed message rather than throwing.
            tds.MainInstructionText = String.Format(HelpFileStrings.HelpMissingWinTaskDialog_MainInstruction, fullPathHelpFile);
            tds.ContentText = String.Format(HelpFileStrings.HelpMissingWinTaskDlg_Content, fullPathHelpFile);
            tds.CommonButtons = TaskDialogCommonButtons.Close;
            tds.MainIcon = TaskDialogIcon.Warning;
            TaskDialogIndirect.Show(tds);
        }

        /// <summary>
        ///  Shows the help failed message. Properly formats the message if filename is NULL or Topic is null
        /// </summary>
        public static void ShowHelpFailedTaskDialog(string fullPathHelpFile, object topic)
        {
            ShowHelpFailedTaskDialog(null, fullPathHelpFile, topic);
        }

        /// <summary>
        ///  Shows the help failed message. Properly formats the message if filename is NULL or Topic is null
        /// </summary>
        public static void ShowHelpFailedTaskDialog(IWin32Window parent, string fullPathHelpFile, object topic)
        {
            TaskDialogSetup tds = new TaskDialogSetup();

            tds.WindowTitleText = HelpFileStrings.HelpFailedTaskDialog;
            // A null topic selects a separate template that has no topic placeholder, so the
            // message never shows an empty topic slot.
            if (topic != null)
            {
                // The template is expected to use {0} for the file path and {1} for the topic's
                // ToString() text.
                tds.MainInstructionText = String.Format(HelpFileStrings.HelpFailedTaskDialog_MainInstruction, fullPathHelpFile, topic.ToString());
            }
            else
            {
                tds.MainInstructionText = String.Format(HelpFileStrings.HelpFailedTaskDialogNoTopic_MainInstruction, fullPathHelpFile);
            }

            // The content text is formatted with the path only. The topic never appears here,
            // whichever main instruction was chosen.
            tds.ContentText = String.Format(HelpFileStrings.HelpFailedTaskDialog_Content, fullPathHelpFile);
            tds.CommonButtons = TaskDialogCommonButtons.Close;
            tds.MainIcon = TaskDialogIcon.Warning;
            TaskDialogIndirect.Show(tds);
        }

        /// <summary>
        ///  Inform the that what was expected to be an HTML help file is missing.
        /// </summary>
        public static void ShowHTMLFileMissingTaskDialog(string url)
        {
            ShowHTMLFileMissingTaskDialog(null, url);
        }

        /// <summary>
        ///  Inform the that what was expected to be an HTML help file is missing.
        /// </summary>
        public static void ShowHTMLFileMissingTaskDialog(IWin32Window parent, string url)
        {
            TaskDialogSetup tds = new TaskDialogSetup();

            tds.WindowTitleText = HelpFileStrings.HTMLFileMissingTaskDialog;
            // Format Main Instruction
            tds.MainInstructionText = String.Format(HelpFileStrings.HTMLFileMissingTaskDialog_MainInstruction, url);
            // The content is not passed through String.Format, so the url appears only in the main
            // instruction, and any braces in this resource are shown as written.
            tds.ContentText = HelpFileStrings.HTMLFileMissingTaskDialog_Content;
            tds.CommonButtons = TaskDialogCommonButtons.Close;
            tds.MainIcon = TaskDialogIcon.Warning;
            TaskDialogIndirect.Show(tds);
        }

        /// <summary>
        ///  Inform the that what was expected to open an HTML help file was unable to open the page.
        /// </summary>
        public static void ShowWebBrowserFailedTaskDialog(string url)
        {
            ShowWebBrowserFailedTaskDialog(null, url);
        }

        /// <summary>
        ///  Inform the that what was expected to open an HTML help file was unable to open the page.
        /// </summary>
        public static void ShowWebBrowserFailedTaskDialog(IWin32Window parent, string url)
        {
            TaskDialogSetup tds = new TaskDialogSetup();

            tds.WindowTitleText = HelpFileStrings.HTMLFileFailedTaskDialog;
            // Format Main Instruction
            tds.MainInstructionText = String.Format(HelpFileStrings.HTMLFileFailedTaskDialog_MainInstruction, url);
            // As with the missing-file dialog, the content is used unformatted, and only the main
            // instruction carries the url.
            tds.ContentText = HelpFileStrings.HTMLFileFailedTaskDialog_Content;
            tds.CommonButtons = TaskDialogCommonButtons.Close;
            tds.MainIcon = TaskDialogIcon.Warning;
            TaskDialogIndirect.Show(tds);
        }
    }
}
