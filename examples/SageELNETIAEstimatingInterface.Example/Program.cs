using System;
using System.Windows.Forms;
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
                if (m.Msg == 1037)
                    Unblocked = true;
                base.WndProc(ref m);
            }
        }

        [STAThread]
        private static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : "";
            if (!(verb == "start" && (args.Length == 4 || args.Length == 5 && args[4] == "new") || verb == "browse" && args.Length == 1))
            {
                Console.WriteLine("usage: start <estimate> <user> <password> [new]   start the estimating application on the estimate");
                Console.WriteLine("       browse                                     pick an estimate in the Imports folder");
                return 2;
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
                start.Start(args[1], args.Length == 5, host.Handle, host.Handle, args[2], args[3]);
                for (int i = 0; i < 100 && !host.Unblocked; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Console.WriteLine(host.Unblocked ? "the estimating application has the estimate open" : "no answer from the estimating application");
                return host.Unblocked ? 0 : 1;
            }
        }
    }
}
