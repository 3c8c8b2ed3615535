/*
 * Gives COM callers a single call that runs the estimate export options dialog and hands back its
 * validity flag and items XML. Before the class is first used, the static constructor registers
 * the shared folder as an extra directory for resolving libraries.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Sage.Configuration;

using Sage.EstUserAccountControl;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;


namespace Sage.ELNETIA.EstimatingInterface
{
    [Guid("D44E1FA9-6698-4743-9A8F-FD3C892CFC50")]
    [ComVisible(true), ProgId("ImportEstimate"), AutomationProxy(true)]
    public class ImportPEEstimate : IImportPEEstimate
    {
        static ImportPEEstimate()
        {
            LibraryManager.AddSupplementaryResolveDirectory(Paths.SharedFolder);
        }

        public bool StartImportProcess(string estimateToImport, string jcJobId, ref string xmlText)
        {
            bool result = false;
            // The wait cursor stays in effect until it is disposed at the end of the call, which
            // covers the whole time the dialog is open.
            WaitCursor cursor = new WaitCursor();

            // xmlText is cleared first, so a cancelled dialog returns an empty string together
            // with false.
            xmlText = "";

            // Actually do the export
            ExportEstimateOptions exportOptions = new ExportEstimateOptions(estimateToImport, jcJobId);
            if (exportOptions.ShowDialog() == DialogResult.OK)
            {
                // An OK click alone does not mean success. The result is whatever the dialog
                // reports in ImportValid.
                result = exportOptions.ImportValid;
                xmlText = exportOptions.ItemsXml;
            }

            exportOptions.Dispose();

            cursor.Dispose();

            return result;
        }
    }
}
