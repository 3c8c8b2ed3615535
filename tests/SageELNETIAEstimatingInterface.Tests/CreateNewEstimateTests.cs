/*
 * Checks estimate creation two ways: through the CreateNewEstimate dialog, and through a wrapper
 * object driven by reflection with JobCost.NewWrapper, Set and Call. The first test answers the
 * name dialog and the message boxes it opens with Dialogs.Handle steps. It then checks the
 * recorded titles, the returned flag and which files exist. The second test seeds job-cost rows,
 * creates estimates with no dialog steps, and reads the written .pee XML back to check the job
 * data copied into it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Sage.Configuration;
using Sage.ELNETIA.EstimatingInterface;
using Xunit;

namespace SageELNETIAEstimatingInterface.Tests
{
    public class CreateNewEstimateTests
    {
        [Fact]
        public void CreateEstimate_RefusesAnExistingName_ThenReportsTheServerItCannotCreate()
        {
            // A GUID in the folder name keeps each run's folder apart; the space in it stays in
            // every path built from it.
            string folder = Path.Combine(Path.GetTempPath(), "Estimates " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A file already named Job.pee makes the initial name "Job" a taken one, which is what
            // produces the "already exists" box asserted below.
            File.WriteAllText(Path.Combine(folder, "Job.pee"), "<Estimate/>");
            // The estimates folder is pointed at this temp folder, so the name check looks for
            // Job.pee here.
            Paths.Estimating.SetUserDataPath(EstimatingDataRegistryKey.Estimating, UserDataPath.EstimatesFolder, folder);

            JobCost.OpenCompany("");
            var create = new CreateNewEstimate();
            create.InitialName("Job");
            create.JobId("10001");
            create.ProjectName("Office");
            string initial = null;
            bool created = true;
            // The first step runs inside the name dialog. Each OK click that opens a message box
            // blocks until the timer answers it with the next step, so shown holds the name
            // dialog, then "already exists", then "Unable to create", in that order.
            var shown = Dialogs.Handle(() => created = create.CreateEstimate(), dialog =>
            {
                TextBox name = Dialogs.Find<TextBox>(dialog).Single();
                initial = name.Text;
                Button ok = Dialogs.Find<Button>(dialog).First(b => b.Text == "OK");
                ok.PerformClick();
                // A blank name opens no box of its own, since only three dialogs are recorded in
                // all.
                name.Text = " ";
                ok.PerformClick();
                name.Text = "New";
                ok.PerformClick();
                // The name dialog is still open after "New" fails, so it is cancelled;
                // CreateEstimate then returns false and leaves EstimateName empty.
                dialog.DialogResult = DialogResult.Cancel;
            }, box => box.DialogResult = DialogResult.OK, box => box.DialogResult = DialogResult.OK);

            // The text box starts with the value given to InitialName.
            Assert.Equal("Job", initial);
            // The name check, then the licence check of the estimating server (CreateInstanceLic, no ole32 here).
            Assert.True(3 == shown.Count, string.Join("\n", shown));
            Assert.Contains("Job already exists", shown[1]);
            Assert.Contains("Unable to create the estimate", shown[2]);
            Assert.False(created);
            Assert.Equal("", create.EstimateName);
            // No estimate file is written under the new name when the server cannot be created.
            Assert.False(File.Exists(Path.Combine(folder, "New.pee")));
            // An empty name creates nothing, and no estimate beside the folder either.
            Assert.False(File.Exists(folder + ".pee"));
        }

        [Fact]
        public void CreateEstimate_BehindTheLicenceCheck_WritesTheJobIntoTheNewEstimate()
        {
            // With the '##-###' format row, the id "10001" is stored as job "10-001" and "10002"
            // as "10-002". Job 10-002 fills only three columns, so it has no size or address.
            JobCost.OpenCompany("INSERT INTO FORMATS VALUES (16, '##-###');" +
                "INSERT INTO JCM_MASTER_JOB VALUES ('10-001', 'Office', '1', '100 Main St', 'Suite 2', 'Springfield', 'OR', '97477', 12000, 'SF');" +
                "INSERT INTO JCM_MASTER_JOB (JOB, JDESC, JCSTACC) VALUES ('10-002', 'Shed', '1');");
            // The path has no extension; the estimate is written to path + ".pee".
            string path = Path.Combine(Path.GetTempPath(), "New " + Guid.NewGuid().ToString("N"));
            object wrapper = JobCost.NewWrapper();
            JobCost.Set(wrapper, "EstimateName", path);
            JobCost.Set(wrapper, "DatabasePath", "Database");
            JobCost.Set(wrapper, "JcJobId", "10001");
            // This name runs past 25 characters, and only the first 25 are kept: "A project name
            // longer tha".
            JobCost.Set(wrapper, "ProjectName", "A project name longer than twenty-five");

            // The new form is passed as the owner argument of CreateEstimate and is disposed
            // afterwards.
            using (var parent = new Form())
                Assert.True((bool)JobCost.Call(wrapper, "CreateEstimate", parent));

            var estimate = new XmlDocument();
            estimate.Load(path + ".pee");
            var information = (XmlElement)estimate.SelectSingleNode("/Estimate/Information");
            Assert.Equal("10-001", information.GetAttribute("JobCostJobNumber"));
            var project = (XmlElement)information.SelectSingleNode("Project");
            Assert.Equal("A project name longer tha", project.GetAttribute("Name"));
            Assert.Equal("12000", project.GetAttribute("JobSize"));
            Assert.Equal("SF", project.GetAttribute("JobSizeUnit"));
            var address = (XmlElement)project.SelectSingleNode("Address");
            // The two address columns are joined with CRLF into a single Address attribute.
            Assert.Equal("100 Main St\r\nSuite 2", address.GetAttribute("Address"));
            Assert.Equal("97477", address.GetAttribute("PostalCode"));

            // A job without a size is created too.
            JobCost.Set(wrapper, "EstimateName", path + " 2");
            JobCost.Set(wrapper, "JcJobId", "10002");
            bool created = false;
            using (var parent = new Form())
                Assert.Empty(Dialogs.Handle(() => created = (bool)JobCost.Call(wrapper, "CreateEstimate", parent)));
            Assert.True(created);
        }
    }
}
