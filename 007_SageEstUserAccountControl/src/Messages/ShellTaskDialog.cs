/*
 * Builds one informational task dialog whose title, main instruction and content come from
 * ShellStrings, with a Close button and a hyperlink added by HyperlinkBuilders, then displays it
 * through TaskDialogIndirect.
 */
using Sage.Configuration;

using Sage.UserInteraction.TaskDialog;
using Sage.EstUserAccountControl.Techcom;

namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// ShellTaskDialog provides shared task dialogs between estimating and other products.
    /// </summary>
    public static class ShellTaskDialog
    {
        public static void ShowFavoritesUpdatedTaskDlg()
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup();

            taskDialog.WindowTitleText = ShellStrings.FavoritesUpdatedTaskDlg;
            taskDialog.MainInstructionText = ShellStrings.FavoritesUpdatedTaskDlg_MainInstruction;
            taskDialog.ContentText = ShellStrings.FavoritesUpdatedTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Information;

            // The link is added after the text fields are set and before Show, because the dialog
            // displays whatever the setup object holds at that moment.
            HyperlinkBuilders.BuildGenericForMoreInfoHyperLink(taskDialog);

            TaskDialogIndirect.Show(taskDialog);
        }
    }
}
