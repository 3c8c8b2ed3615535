/*
 * Drives the estimating file dialogs of EstimatingFileDlgMgr.FileDlgMgr with Dialogs.Handle steps.
 * Each test makes its own temp folder and either types a file name and presses a button through
 * Choose, or clicks OK or Cancel. It then checks the returned flag, the ref or out path, and the
 * path Paths.Estimating reports as remembered. Opening and saving an estimate also prove that the
 * dialog remembers the file or adds the extension.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.Configuration;
using Sage.EstUserAccountControl.FileDialogs;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class FileDialogTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the Desktop folder is created before every
        /// test.
        /// </summary>
        public FileDialogTests()
        {
            // Mono's file dialogs stop with a message box when the Desktop folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        private static string NewFolder()
        {
            // Eight hex characters of a GUID make the folder name unique per call.
            string folder = Path.Combine(Path.GetTempPath(), "fdlg" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Types the file name into the dialog and presses the button.</summary>
        private static Action<Form> Choose(string fileName, string button)
        {
            return dialog =>
            {
                // The exact-type check skips ComboBox subclasses, which leaves the editable
                // drop-down where the file name is typed.
                Dialogs.Find<ComboBox>(dialog).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                // Click ignores the '&' of an access key, so "Open" also matches "&Open".
                Dialogs.Click(dialog, button);
            };
        }

        [Fact]
        public void OpenEstimate_GivesTheChosenFile_AndRemembersItForTheNextOpen()
        {
            string folder = NewFolder();
            // Only the file's presence matters, so it is left empty.
            File.WriteAllText(Path.Combine(folder, "Job.ptd"), "");
            string initial = folder, selected = "";
            bool ok = false;

            // initial goes in as the folder to start in; selected comes back as the chosen file.
            var shown = Dialogs.Handle(() => ok = EstimatingFileDlgMgr.FileDlgMgr.ShowOpenEstimateDlg(EstimatingDataRegistryKey.PeWin, ref initial, ref selected), Choose("Job.ptd", "Open"));
            // Only the file dialog itself may be recorded; any box it opens afterwards would
            // appear here.
            Assert.Equal(new string[0], shown.Skip(1));

            Assert.True(ok);
            Assert.Equal(Path.Combine(folder, "Job.ptd"), selected);
            // The returned folder may carry a trailing '/', so it is trimmed before comparing.
            Assert.Equal(folder, initial.TrimEnd('/'));
            Assert.Equal(selected, Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.PeWin, UserDataPath.Estimate));
        }

        [Fact]
        public void BrowseOptions_WritesTheChosenFolderBack_AndCancelKeepsIt()
        {
            string folder = NewFolder();
            string selected;
            bool ok = false;

            // Clicking OK accepts the folder passed in, which is then remembered as the Options
            // path.
            Dialogs.Handle(() => ok = EstimatingFileDlgMgr.FileDlgMgr.BrowseOptionsDlg(EstimatingDataRegistryKey.PeWin, folder, out selected), d => Dialogs.Click(d, "OK"));
            Assert.True(ok);
            Assert.Equal(folder, Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.PeWin, UserDataPath.Options));

            // Cancelled: false, nothing selected, the remembered folder stays.
            string other = NewFolder();
            // With no step given, Handle cancels the dialog.
            Dialogs.Handle(() => ok = EstimatingFileDlgMgr.FileDlgMgr.BrowseOptionsDlg(EstimatingDataRegistryKey.PeWin, other, out selected));
            Assert.False(ok);
            Assert.Equal(folder, Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.PeWin, UserDataPath.Options));
            // An application without options folders shows no dialog.
            Assert.False(EstimatingFileDlgMgr.FileDlgMgr.BrowseOptionsDlg(EstimatingDataRegistryKey.ReportManager, folder, out selected));
        }

        [Fact]
        public void BrowseNewEstimateFolder_ShowsTheNewEstimateDialog()
        {
            string folder = NewFolder();
            // Only the title recorded for the dialog is checked; it is cancelled, so no folder is
            // chosen.
            var shown = Dialogs.Handle(() => EstimatingFileDlgMgr.FileDlgMgr.BrowseNewEstimateFolderDlg(EstimatingDataRegistryKey.PeWin, ref folder), d => Dialogs.Click(d, "Cancel"));
            Assert.Contains("Select New Estimate Folder", shown[0]);
        }

        [Fact]
        public void BrowseDataFileRegistration_GivesTheFolderOfTheChosenDatabaseFile()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "Db.pei"), "");
            string selected = folder;
            bool ok = false;

            // selected starts as the folder and comes back as the folder holding the chosen
            // Db.pei.
            Dialogs.Handle(() => ok = EstimatingFileDlgMgr.FileDlgMgr.BrowseDataFileRegistrationDlg(ref selected), Choose("Db.pei", "Open"));

            Assert.True(ok);
            Assert.Equal(folder, selected.TrimEnd('/'));
        }

        [Fact]
        public void SaveNewEstimate_AddsTheExtension()
        {
            string folder = NewFolder();
            // The estimates folder is set here, so the save dialog opens in this folder.
            Paths.Estimating.SetUserDataPath(EstimatingDataRegistryKey.PeWin, UserDataPath.EstimatesFolder, folder);
            string initial = folder, selected = "";
            bool ok = false;

            // The name is typed without an extension; the result ends in .ptd.
            Dialogs.Handle(() => ok = EstimatingFileDlgMgr.FileDlgMgr.ShowSaveNewEstimateFileDlg(EstimatingDataRegistryKey.PeWin, ref initial, ref selected), Choose("New", "Save"));

            Assert.True(ok);
            Assert.Equal(Path.Combine(folder, "New.ptd"), selected);
        }
    }
}
