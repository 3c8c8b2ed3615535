/*
 * Builds and shows Windows task dialogs for Pervasive database problems: missing dictionary files,
 * database settings, an existing database without data files, and a database engine that is not
 * running, not found or failed to start. Each message has a parameterless overload that passes a
 * null parent form to an overload taking an IWin32Window. That overload fills a new
 * TaskDialogSetup with text from PervasiveStrings, chooses buttons and an icon, and hands it to
 * TaskDialogIndirect.Show. Only the two engine dialogs return the dialog result to the caller; the
 * others discard it, and no state is kept between calls.
 */
#region

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Forms;
using Sage.UserInteraction.TaskDialog;

#endregion

namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// Static methods for showing standardized Pervasive User-Account Control messages.
    /// </summary>
    public static class PervasiveTaskDialog
    {
        #region Dictionary

        /// <summary>
        /// Shows the standard dictionary file message box for the specified missing dictionary files.
        /// </summary>
        /// <param name="missingDictionaryFiles">The missing dictionary files.</param>
        public static void ShowDictionaryTaskDialog(ReadOnlyCollection<string> missingDictionaryFiles)
        {
            // Passes a null parent, so the dialog is shown without an owner window.
            ShowDictionaryTaskDialog(null, missingDictionaryFiles);
        }

        /// <summary>
        /// Shows the standard dictionary file message box for the specified missing dictionary files with the specified parent form.
        /// </summary>
        /// <param name="parentForm">Parent form.</param>
        /// <param name="missingDictionaryFiles">The missing dictionary files.</param>
        public static void ShowDictionaryTaskDialog(IWin32Window parentForm, ReadOnlyCollection<string> missingDictionaryFiles)
        {
            // Each call builds its own setup object, so settings from one dialog never carry over
            // to the next.
            var tdc = new TaskDialogSetup(parentForm);
            tdc.WindowTitleText = PervasiveStrings.DictionaryWinTaskDlg;
            tdc.MainInstructionText = PervasiveStrings.DictionaryWinTaskDlg_MainInstruction;
            tdc.ContentText = PervasiveStrings.DictionaryWinTaskDlg_Content;

            var sb = new StringBuilder();
            // Append adds no line break after the header, so unless the header text ends with one,
            // the first file name follows it on the same line.
            sb.Append(PervasiveStrings.DictionaryWinTaskDlg_ExpandedInformation);
            // A null collection makes this foreach throw a NullReferenceException before anything
            // is shown. An empty collection leaves only the header text.
            foreach (var s in missingDictionaryFiles)
            {
                // Each name ends with a line break; for files "a" and "b" the text is header +
                // "a", newline, "b", newline, including a trailing break.
                sb.AppendLine(s);
            }
            tdc.ExpandedInformationText = sb.ToString();

            tdc.CommonButtons = TaskDialogCommonButtons.Close;
            tdc.MainIcon = TaskDialogIcon.Error;

            // Blocks until the user closes the dialog; the result is not used because Close is the
            // only button.
            TaskDialogIndirect.Show(tdc);
        }

        #endregion

        #region Pervasive Database

        /// <summary>
        /// Shows the standard Pervasive Database message box.
        /// </summary>
        public static void ShowPervasiveDatabaseSettingsTaskDialog()
        {
            // Same pattern as the dictionary overload: a null parent form.
            ShowPervasiveDatabaseSettingsTaskDialog(null);
        }

        /// <summary>
        /// Shows the standard Pervasive Database message box with the specified parent form.
        /// </summary>
        /// <param name="parentForm">Parent form.</param>
        public static void ShowPervasiveDatabaseSettingsTaskDialog(IWin32Window parentForm)
        {
            var tdc = new TaskDialogSetup(parentForm);
            tdc.WindowTitleText = PervasiveStrings.PervasiveWinTaskDlg;
            tdc.MainInstructionText = PervasiveStrings.PervasiveWinTaskDlg_MainInstruction;
            tdc.ContentText = PervasiveStrings.PervasiveWinTaskDlg_Content;
            tdc.ExpandedInformationText = PervasiveStrings.PervasiveWinTaskDlg_ExpandedInformation;
            tdc.CommonButtons = TaskDialogCommonButtons.Ok;
            tdc.MainIcon = TaskDialogIcon.Error;

            TaskDialogIndirect.Show(tdc);
        }

        public static void ShowExistingDbNoDataFilesTaskDialog()
        {
            ShowExistingDbNoDataFilesTaskDialog(null);
        }

        /// <summary>
        /// Unlike the other dialogs, this one sets no expanded information and uses a warning icon.
        /// </summary>
        public static void ShowExistingDbNoDataFilesTaskDialog(IWin32Window parentForm)
        {
            var tdc = new TaskDialogSetup(parentForm);
            tdc.WindowTitleText = PervasiveStrings.ExistingDbNoDataFilesTaskDlg;
            tdc.MainInstructionText = PervasiveStrings.ExistingDbNoDataFilesTaskDlg_MainInstruction;
            tdc.ContentText = PervasiveStrings.ExistingDbNoDataFilesTaskDlg_Content;
            tdc.CommonButtons = TaskDialogCommonButtons.Ok;
            tdc.MainIcon = TaskDialogIcon.Warning;

            TaskDialogIndirect.Show(tdc);
        }

        public static TaskDialogResult ShowEngineNotRunningTaskDialog()
        {
            return ShowEngineNotRunningTaskDialog(null);
        }

        /// <summary>
        /// The caller must check the returned result to learn whether the user chose Yes or No.
        /// </summary>
        public static TaskDialogResult ShowEngineNotRunningTaskDialog(IWin32Window parentForm)
        {
            var tdc = new TaskDialogSetup(parentForm);
            tdc.WindowTitleText = PervasiveStrings.PervasiveEngineNotRunningTaskDialog;
            tdc.MainInstructionText = PervasiveStrings.PervasiveEngineNotRunningTaskDialog_MainInstruction;
            tdc.ContentText = PervasiveStrings.PervasiveEngineNotRunningTaskDialog_Content;
            tdc.ExpandedInformationText = PervasiveStrings.PervasiveEngineNotRunningTaskDialog_ExpandedInformation;
            // The flags are combined with a bitwise OR, so the dialog shows both the Yes and the
            // No button.
            tdc.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
            tdc.MainIcon = TaskDialogIcon.Information;

            // Returns whichever button the user pressed, so callers can branch on Yes versus No.
            return TaskDialogIndirect.Show(tdc);
        }

        public static TaskDialogResult ShowEngineNotFoundTaskDialog()
        {
            return ShowEngineNotFoundTaskDialog(null);
        }

        /// <summary>
        /// Returns the dialog result even though Close is the only button offered.
        /// </summary>
        public static TaskDialogResult ShowEngineNotFoundTaskDialog(IWin32Window parentForm)
        {
            var tdc = new TaskDialogSetup(parentForm);
            tdc.WindowTitleText = PervasiveStrings.PervasiveEngineNotFoundTaskDialog;
            tdc.MainInstructionText = PervasiveStrings.PervasiveEngineNotFoundTaskDialog_MainInstruction;
            tdc.ContentText = PervasiveStrings.PervasiveEngineNotFoundTaskDialog_Content;
            tdc.ExpandedInformationText = PervasiveStrings.PervasiveEngineNotFoundTaskDialog_ExpandedInformation;
            tdc.CommonButtons = TaskDialogCommonButtons.Close;
            tdc.MainIcon = TaskDialogIcon.Information;

            return TaskDialogIndirect.Show(tdc);
        }

        public static void ShowFailedToStartEngineTaskDialog()
        {
            ShowFailedToStartEngineTaskDialog(null);
        }

        /// <summary>
        /// The result is discarded; the caller gets no indication of how the dialog was closed.
        /// </summary>
        public static void ShowFailedToStartEngineTaskDialog(IWin32Window parentForm)
        {
            var tdc = new TaskDialogSetup(parentForm);
            tdc.WindowTitleText = PervasiveStrings.PervasiveFailedToStartTaskDlg;
            tdc.MainInstructionText = PervasiveStrings.PervasiveFailedToStartTaskDlg_MainInstruction;
            tdc.ContentText = PervasiveStrings.PervasiveFailedToStartTaskDlg_Content;
            tdc.ExpandedInformationText = PervasiveStrings.PervasiveFailedToStartTaskDlg_ExpandedInformation;
            tdc.CommonButtons = TaskDialogCommonButtons.Close;
            tdc.MainIcon = TaskDialogIcon.Error;

            TaskDialogIndirect.Show(tdc);
        }

        #endregion
    }
}
