/*
 * Drives the estimate file dialog end to end. A unique imports folder holding an empty Job.pee is
 * registered as the user's Imports path. One dialog is answered by typing the name and clicking
 * Open, and a second is left to Dialogs.Handle, which cancels it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.Configuration;
using Sage.ELNETIA.EstimatingInterface;
using Xunit;

namespace SageELNETIAEstimatingInterface.Tests
{
    public class EstimateBrowserTests
    {
        [Fact]
        public void SelectEstimate_OpensInTheImportsFolder_AndGivesTheChosenFile()
        {
            // Mono's file dialogs stop with a message box when the Desktop folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            string imports = Path.Combine(Path.GetTempPath(), "Imports " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(imports);
            File.WriteAllText(Path.Combine(imports, "Job.pee"), "");
            Paths.Estimating.SetUserDataPath(EstimatingDataRegistryKey.Estimating, UserDataPath.Imports, imports);

            string fileName = null;
            bool ok = false;
            var shown = Dialogs.Handle(() => ok = new EstimateBrowser().SelectEstimate(ref fileName), dialog =>
            {
                // The exact-type check skips ComboBox subclasses, leaving the editable file-name
                // box.
                Dialogs.Find<ComboBox>(dialog).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = "Job.pee";
                Dialogs.Find<Button>(dialog).First(b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
            // Only the title before the colon is compared, so label texts in the dialog do not
            // matter.
            Assert.Equal(new[] { "Select Estimate: " }, shown.Select(s => s.Split(':')[0] + ": ").ToArray());
            Assert.True(ok);
            Assert.Equal(Path.Combine(imports, "Job.pee"), fileName);

            // With no step left, Handle records an error and cancels the dialog, so the list is
            // non-empty and the ref name is reset to "".
            Assert.False(Dialogs.Handle(() => ok = new EstimateBrowser().SelectEstimate(ref fileName)).Count == 0);
            Assert.False(ok);
            Assert.Equal("", fileName);
        }
    }
}
