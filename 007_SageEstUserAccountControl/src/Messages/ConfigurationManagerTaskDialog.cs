/*
 * Shows a task dialog about the configuration hub. When canLaunchConfigHub is true, it asks a
 * Yes/No question with a question icon and starts the hub executable from the shared folder if the
 * user answers Yes. Otherwise it shows a warning with only a Close button.
 */
using System.Diagnostics;
using Sage.PInvoke;
using Sage.UserInteraction.TaskDialog;

namespace Sage.EstUserAccountControl.Messages
{
    public static class ConfigurationManagerTaskDialog
    {
        public static void ShowConfigurationHubTaskDlg(bool canLaunchConfigHub)
        {
            TaskDialogSetup tdSetup = new TaskDialogSetup();
                            
            tdSetup.WindowTitleText = ConfigurationHubStrings.ConfigurationHubTaskDlg;
            tdSetup.MainInstructionText = ConfigurationHubStrings.ConfigurationHubTaskDlg_MainInstruction;
            tdSetup.ContentText = ConfigurationHubStrings.ConfigurationHubTaskDlg_Content;
                   
            if (canLaunchConfigHub)
            {
                tdSetup.CommonButtons = TaskDialogCommonButtons.ButtonYes | 
                                        TaskDialogCommonButtons.ButtonNo;

                tdSetup.MainIcon = TaskDialogIcon.Question;
            }
            else
            {
                tdSetup.CommonButtons = TaskDialogCommonButtons.ButtonClose;

                tdSetup.MainIcon = TaskDialogIcon.Warning;
            }

            TaskDialogResult tdResult = TaskDialogIndirect.Show(tdSetup);
          
            // Yes can only come back when the Yes/No buttons were offered, so the hub is launched
            // only when canLaunchConfigHub was true.
            if (tdResult == TaskDialogResult.Yes)
            {
                string ConfigHubFullName = Sage.Configuration.Paths.SharedFolderItem("Sage.Application.ConfigurationHub.exe");
               
                // Process.Start is not wrapped here, so a missing or failing executable throws to
                // the caller.
                System.Diagnostics.Process.Start(ConfigHubFullName);
            }
        }
    }
}
