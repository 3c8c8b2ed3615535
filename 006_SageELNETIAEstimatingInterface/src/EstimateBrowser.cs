/*
 * Offers a COM-visible picker for estimate files. SelectEstimate opens an open-file dialog whose
 * extension, title and filter come from resource strings, and which starts in the user's
 * estimating imports folder. When the user confirms, selectEstimate_FileOk runs before the dialog
 * closes and checks the chosen file's directory with the estimating path checker. If that check
 * fails, the dialog stays open, so a path is returned only after its folder has passed. On cancel,
 * the ref argument is cleared and false is returned.
 */
using System;
using System.Runtime.InteropServices;
using IEstimateBrowser = Sage.ELNETIA.EstimatingInterface.Interfaces.IEstimateBrowser;
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration;

using System.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;

namespace Sage.ELNETIA.EstimatingInterface
{
    [AutomationProxy(true), Guid("7BE830D5-6D9D-4334-8210-696607EE2C4F"), ProgId("EstimateBrower")]
    [ComVisible(true)]
    public class EstimateBrowser : IEstimateBrowser
    {
        public bool SelectEstimate(ref string fileName)
        {
            // Show the OpenFileDialog
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.AddExtension = true;
            dlg.DefaultExt = Resources.Strings.DefaultExtension;
            dlg.Title = Resources.Strings.BrowseDlgTitle;
            dlg.Filter = Resources.Strings.BrowseFilter;
            // FilterIndex is one-based, so this selects the first filter pair in the resource
            // filter string.
            dlg.FilterIndex = 1;

            // setting initialdir here so that the file dlg will rember the previously selected
            // dir (setting it to blank will make the system choke)
            dlg.InitialDirectory = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.Estimating, UserDataPath.Imports);
            
            // add event handler
            dlg.FileOk += new CancelEventHandler(selectEstimate_FileOk);


            // ShowDialog blocks until the user cancels or a FileOk call is not vetoed. A veto from
            // the path check keeps the dialog on screen.
            bool result = dlg.ShowDialog() == DialogResult.OK;
            if (result)
            {
                fileName = dlg.FileName;
                result = true;
            }
            else
            {
                // The ref string is overwritten on cancel as well, so the caller never keeps a
                // stale path from its own input.
                fileName = "";
                result = false;
            }
            return result;
        }

        private void selectEstimate_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog dlg = ((OpenFileDialog)sender);

            string estimateFileName = dlg.FileName;
            string estimatePath = Path.GetDirectoryName(estimateFileName);

            PathCheckOptions pco = new PathCheckOptions();
            pco.ResetOptions();
            pco.Options = PathCheckFlags.vistaPath | PathCheckFlags.optionPath;

            if (EstimatingPathChecker.CheckPath(estimatePath, pco) == false)
            {
                // Setting Cancel keeps the dialog open, so the user can pick a file in another
                // folder.
                e.Cancel = true;
            }
        }
    }
}
