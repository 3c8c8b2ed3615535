/*
 * Driver that calls the estimating interface's entry points as the job-cost host does. Start opens
 * an estimate in the estimating application, browse picks an estimate file, create makes a new
 * estimate, and import reads an estimate into a job. Create and import first call OpenCompany,
 * which places an ELNETIASession in the global WorkingSet. Start waits for a window message that
 * signals the estimate is open. Exit codes are 0 for success, 1 for a failed import or no answer,
 * and 2 for bad usage.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Sage.AOF;
using Sage.Configuration;
using Sage.Data.ELNETIA;
using Sage.ELNETIA.EstimatingInterface;

namespace SageELNETIAEstimatingInterface.Example
{
    /// <summary>
    /// Calls 006's jobs as the job-cost host does, one verb each.
    /// </summary>
    internal static class Program
    {
        /// <summary>The host's dialog, unblocked by message 1037 once the estimate is open.</summary>
        private class HostForm : Form
        {
            public bool Unblocked;

            protected override void WndProc(ref Message m)
            {
                // When message 1037 arrives, the flag is set before normal message handling
                // continues, so the polling loop in Main can stop.
                if (m.Msg == 1037)
                    Unblocked = true;
                base.WndProc(ref m);
            }
        }

        [STAThread]
        private static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : "";
            // Accepted argument counts per verb: start takes exactly three values plus an optional
            // literal "new", browse takes none, create three to five, and import three. Anything
            // else prints usage.
            if (!(verb == "start" && (args.Length == 4 || args.Length == 5 && args[4] == "new") || verb == "browse" && args.Length == 1
                || verb == "create" && args.Length >= 4 && args.Length <= 6 || verb == "import" && args.Length == 4))
            {
                Console.WriteLine("usage: start <estimate> <user> <password> [new]   start the estimating application on the estimate");
                Console.WriteLine("       browse                                     pick an estimate in the Imports folder");
                Console.WriteLine("       create <estimates folder> <company folder> <name> [job id] [project name]");
                Console.WriteLine("                                                  create a new estimate for the job");
                Console.WriteLine("       import <estimate.pee> <job id> <company folder>");
                Console.WriteLine("                                                  import the estimate into the job");
                return 2;
            }
            if (verb == "create")
            {
                // The estimates folder is stored as a full path before the company is opened and
                // the estimate is created.
                Paths.Estimating.SetUserDataPath(EstimatingDataRegistryKey.Estimating, UserDataPath.EstimatesFolder, Path.GetFullPath(args[1]));
                OpenCompany(args[2]);
                var create = new CreateNewEstimate();
                create.InitialName(args[3]);
                // A missing job id or project name is passed as an empty string.
                create.JobId(args.Length > 4 ? args[4] : "");
                create.ProjectName(args.Length > 5 ? args[5] : "");
                // A false result from CreateEstimate is reported as cancelled, yet the exit code
                // is still 0.
                Console.WriteLine(create.CreateEstimate() ? "created: " + create.EstimateName : "cancelled");
                return 0;
            }
            if (verb == "import")
            {
                OpenCompany(args[3]);
                string xml = "";
                // The estimate path is made absolute. The resulting XML comes back through the ref
                // string, which starts empty.
                bool valid = new ImportPEEstimate().StartImportProcess(Path.GetFullPath(args[1]), args[2], ref xml);
                Console.WriteLine("import valid: " + valid);
                Console.WriteLine(xml);
                return valid ? 0 : 1;
            }
            if (verb == "browse")
            {
                string fileName = "";
                Console.WriteLine(new EstimateBrowser().SelectEstimate(ref fileName) ? "chosen: " + fileName : "cancelled");
                return 0;
            }
            using (var host = new HostForm { Text = "Job cost" })
            using (var start = new StartPEWin())
            {
                host.Show();
                // The second argument is true only when "new` was given, that is, with five
                // arguments. The host window's handle is passed for both handle parameters.
                start.Start(args[1], args.Length == 5, host.Handle, host.Handle, args[2], args[3]);
                // Waits at most 100 rounds of 50 ms, about five seconds. DoEvents pumps messages
                // on each round so WndProc can receive 1037.
                for (int i = 0; i < 100 && !host.Unblocked; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Console.WriteLine(host.Unblocked ? "the estimating application has the estimate open" : "no answer from the estimating application");
                return host.Unblocked ? 0 : 1;
            }
        }

        /// <summary>
        /// Opens the company whose data folder is given as the session; a folder without a job-cost
        /// database gets one with the sample rows.
        /// </summary>
        private static void OpenCompany(string folder)
        {
            folder = Path.GetFullPath(folder);
            // The job-cost database lives as JobCost.db directly inside the company folder.
            string database = Path.Combine(folder, "JobCost.db");
            // An existing database is used as it is. Only a missing one is created and seeded.
            if (!File.Exists(database))
            {
                Directory.CreateDirectory(folder);
                using (var connection = new SqliteConnection("Data Source=" + database))
                using (var command = connection.CreateCommand())
                {
                    connection.Open();
                    // The schema script and the sample rows are read from the program's own folder
                    // and run as one command, schema first.
                    command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JobCost.sql"))
                        + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleJobCost.sql"));
                    command.ExecuteNonQuery();
                }
            }
            // The session is stored with global scope under Constants.Session, with company
            // "Sample" and the full folder path.
            new WorkingSet().AddValue(Constants.Session, new ELNETIASession { Company = "Sample", CompanyDataFolder = folder }, WorkingSetScope.Global);
        }
    }
}
