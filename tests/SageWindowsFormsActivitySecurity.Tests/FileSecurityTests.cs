/*
 * Drives the file security dialogs end to end against the security store the tests share through
 * their base class. Find File lists only the named file types that are secured, and File Security
 * Setup gives a data file a role and later removes it. Each dialog is worked by a callback
 * registered with OnDialog, which finds controls by type and caption, changes the grid or combo
 * box, and presses OK while ShowDialog blocks. Any failure inside the callback is checked
 * afterwards through SetupExtensionTests.Failure. The assertions read the data file's first line
 * and the activities and roles saved in the store.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.ELNETIA;
using Sage.Data.ELNETIA;
using Sage.Business.Security;
using Sage.MINOVIO.DataFileInformationAccessor;
using Sage.Windows.Forms.ActivitySecurity.STO;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace SageWindowsFormsActivitySecurity.Tests
{
    public class FileSecurityTests : SecurityStoreTest
    {
        /// <summary>Opens File Security Setup as a host in company Acme would, sets the role of the file given, then
        /// selects the company at companyIndex when one is given, and presses OK.</summary>
        private static void SetRole(string file, string role, int companyIndex = -1)
        {
            // The callback is registered before ShowDialog below and sees the loaded grid. It
            // asserts that exactly a.job and b.job are listed, so c.job, whose text has no
            // SecurityID line, is left out by the scan.
            SetupExtensionTests.OnDialog<FileSecurityForm>(form =>
            {
                GridDataBoundGrid grid = form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<GridDataBoundGrid>()).Single();
                DataView rows = (DataView)grid.DataSource;
                Assert.Equal(new[] { "a.job", "b.job" }, rows.Cast<DataRowView>().Select(r => (string)r["FileName"]).OrderBy(n => n).ToArray());
                // Writing the role into the bound row stands in for the user's grid edit. The row
                // is found by its file name.
                rows.Cast<DataRowView>().Single(r => (string)r["FileName"] == file)[RoleClass.RoleIdentifierName] = role;
                // The company combo is changed only after the row has been edited, so the edit has
                // to stay with the company it was made in.
                if (companyIndex >= 0)
                    form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<ToolStrip>()).SelectMany(t => t.Items.OfType<ToolStripComboBox>()).Single().ComboBox.SelectedIndex = companyIndex;
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            new FileSecurityForm().ShowDialog();
            // Failure holds anything that went wrong inside the callback, so it must be null once
            // the dialog has closed.
            Assert.Null(SetupExtensionTests.Failure);
        }

        [Fact]
        public void FindFile_ListsTheNamedSecuredFileTypesAndCancelsWithTheFileDialog()
        {
            // The records list is shared, so it is cleared and refilled with three types: one
            // named and secured, one named but with security off, and one not named. Only the
            // first should be listed.
            DataFileInformationAccessor.DataFileInformationRecords.Clear();
            DataFileInformationAccessor.DataFileInformationRecords.Add(new DataFileInformationRecord { ApplicationAbbreviation = "PJ", FileType = "JOB FILE", FileExtension = "job", Named = true });
            DataFileInformationAccessor.DataFileInformationRecords.Add(new DataFileInformationRecord { ApplicationAbbreviation = "PJ", FileType = "LOG", FileExtension = "log", Named = true, NoSecurity = true });
            DataFileInformationAccessor.DataFileInformationRecords.Add(new DataFileInformationRecord { ApplicationAbbreviation = "GL", FileType = "LEDGER", FileExtension = "gld" });
            // Gives the abbreviation a full name, which the first column shows instead of the
            // abbreviation.
            Sage.MINOVIO.ApplicationAccessor.ApplicationAccessor.FullNames["PJ"] = "Project Management";
            string[] listed = null;
            string application = null;
            SetupExtensionTests.OnDialog<FindFileForm>(form =>
            {
                GridDataBoundGrid grid = form.Controls.OfType<GridDataBoundGrid>().Single();
                // Reads columns one to three of every data row, starting at row 1, joined with
                // bars. The PJ, JOB FILE, job record therefore becomes "Project Management|Job
                // File|job", with the type in title case.
                listed = Enumerable.Range(1, grid.RowCount).Select(r => grid[r, 1].CellValue + "|" + grid[r, 2].CellValue + "|" + grid[r, 3].CellValue).ToArray();
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                // Application is read after OK is pressed with no row chosen, and is expected to
                // be empty.
                application = form.Application;
            });
            using (FindFileForm find = new FindFileForm())
            {
                find.Initialize(new AccountingConnectionInfo(Path.GetTempPath(), "", ""));
                find.ShowDialog();
            }
            Assert.Null(SetupExtensionTests.Failure);
            Assert.Equal(new[] { "Project Management|Job File|job" }, listed);
            Assert.Equal("", application);
        }

        [Fact]
        public void FileSecurity_GivesAFileARoleAndClearsIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "acme-data");
            Directory.CreateDirectory(folder);
            // The two job files start with an empty SecurityID= line, which the dialog fills with
            // the activity name and later empties again; c.job has no such line.
            File.WriteAllText(Path.Combine(folder, "a.job"), "SecurityID=\njob a");
            File.WriteAllText(Path.Combine(folder, "b.job"), "SecurityID=\njob b");
            File.WriteAllText(Path.Combine(folder, "c.job"), "not a data file");
            // The valid-company table gains one row and is written back to the companies file, so
            // the dialog sees the temp folder as that company's data folder.
            DataTable companies = new CompanyManagementService().GetValidCompaniesandFolders();
            companies.Rows.Add("1", "Acme", "", folder);
            Directory.CreateDirectory(Path.GetDirectoryName(CompanyManagementService.CompaniesFile));
            companies.WriteXml(CompanyManagementService.CompaniesFile);
            DataFileInformationAccessor.DataFileInformationRecords.Clear();
            DataFileInformationAccessor.DataFileInformationRecords.Add(new DataFileInformationRecord { ApplicationAbbreviation = "PJ", FileType = "JOB FILE", FileExtension = "job", Named = true });
            // The global session names the company and folder the dialog opens on. The finally
            // block resets it to null so later tests start without one.
            new WorkingSet().AddValue(Constants.Session, new ELNETIASession { Company = "Acme", CompanyDataFolder = folder }, WorkingSetScope.Global);
            RoleServices roles = new RoleServices { EntityService = Entities };
            // Creates and saves a role named Estimators for the grid to offer.
            roles.NewRole();
            roles.CachedRole.RoleName = "Estimators";
            roles.SaveRole();
            try
            {
                // Find File refuses a file the scan listed.
                bool notListed = true;
                SetupExtensionTests.OnDialog<FileSecurityForm>(form => notListed = (bool)typeof(FileSecurityForm)
                    .GetMethod("FileIsNotInGrid", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { Path.Combine(folder, "a.job") }));
                new FileSecurityForm().ShowDialog();
                Assert.False(notListed);

                SetRole("a.job", "Estimators");
                // The activity name, company then file joined by " > ", is written into the
                // SecurityID line, and the rest of the file is unchanged.
                Assert.Equal("SecurityID=Acme > a.job\njob a", File.ReadAllText(Path.Combine(folder, "a.job")));
                ActivityServices activities = new ActivityServices { EntityService = Entities };
                activities.GetActivityByName("Acme > a.job");
                // The activity holds the chosen role plus Application Administrator, compared in
                // sorted order.
                Assert.Equal(new[] { "Application Administrator", "Estimators" },
                    activities.CachedActivityRoles.Rows.Cast<DataRow>().Select(r => (string)r[RoleClass.RoleIdentifierName]).OrderBy(n => n).ToArray());

                SetRole("a.job", "None");
                // Choosing None empties the SecurityID line and removes the activity, so looking
                // it up leaves CachedActivity null.
                Assert.Equal("SecurityID=\njob a", File.ReadAllText(Path.Combine(folder, "a.job")));
                activities.GetActivityByName("Acme > a.job");
                Assert.Null(activities.CachedActivity);

                // A role set before switching to another company is saved under its own company.
                companies.Rows.Add("2", "Beta", "", Directory.CreateDirectory(Path.Combine(folder, "beta")).FullName);
                companies.WriteXml(CompanyManagementService.CompaniesFile);
                SetRole("b.job", "Estimators", 1);
                Assert.Equal("SecurityID=Acme > b.job\njob b", File.ReadAllText(Path.Combine(folder, "b.job")));

                // A session company that is not in the list opens the first company.
                new WorkingSet().AddValue(Constants.Session, new ELNETIASession { Company = "Gone", CompanyDataFolder = folder }, WorkingSetScope.Global);
                // Clearing b.job works only because the fallback company's folder is the one that
                // holds it.
                SetRole("b.job", "None");
                Assert.Equal("SecurityID=\njob b", File.ReadAllText(Path.Combine(folder, "b.job")));
            }
            finally
            {
                new WorkingSet().AddValue(Constants.Session, null, WorkingSetScope.Global);
                Directory.Delete(folder, true);
            }
        }
    }
}
