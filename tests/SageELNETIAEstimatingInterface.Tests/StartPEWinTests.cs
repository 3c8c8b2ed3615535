/*
 * Starts the estimating application twice for the same estimate with a visible owner form, waiting
 * each time for message 1037 to reach that form. It then checks the application's log for one
 * start line carrying the flags, user, password and path, and for an open line from each call. The
 * finally block ends the process whose id is the second word of the PrecisionFrame file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.ELNETIA.EstimatingInterface;
using Xunit;

namespace SageELNETIAEstimatingInterface.Tests
{
    public class StartPEWinTests
    {
        /// <summary>The job-cost host's dialog that waits for message 1037.</summary>
        private class OwnerForm : Form
        {
            public int Unblocked;

            protected override void WndProc(ref Message m)
            {
                // Counted so the test can wait for one arrival per Start call.
                if (m.Msg == 1037)
                    Unblocked++;
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void Start_StartsTheApplicationWithTheEstimate_ThenFindsItRunning()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string log = Path.Combine(appData, "Sage", "Estimating", "PeWin.log");
            // Deleted first so the log holds only this run's lines.
            File.Delete(log);
            // The space and '&' in the name must reach the log unchanged.
            string estimate = Path.Combine(Path.GetTempPath(), "Job & Co.pee");
            using (var owner = new OwnerForm())
            using (var start = new StartPEWin())
            {
                owner.Show();
                try
                {
                    var shown = Dialogs.Handle(() => start.Start(estimate, true, owner.Handle, owner.Handle, "user", "pwd"));
                    Assert.Empty(shown);
                    WaitFor(() => owner.Unblocked == 1);
                    shown = Dialogs.Handle(() => start.Start(estimate, false, owner.Handle, owner.Handle, "user", "pwd"));
                    Assert.Empty(shown);
                    WaitFor(() => owner.Unblocked == 2);
                    string[] lines = File.ReadAllLines(log);
                    Assert.Equal("start NOCHAIN | user | pwd | " + estimate, lines[0]);
                    // Exactly one start line, so the second call must reach the running
                    // application instead of starting another.
                    Assert.Single(lines, l => l.StartsWith("start"));
                    Assert.Contains("open " + estimate + " new=true descriptions=Change Request", lines);
                    Assert.Contains("open " + estimate + " new=false descriptions=Change Request", lines);
                }
                finally
                {
                    string window = Path.Combine(appData, "Sage", "Windows", "PrecisionFrame");
                    if (File.Exists(window))
                        Process.GetProcessById(int.Parse(File.ReadAllText(window).Split(' ')[1])).Kill();
                }
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Up to 100 rounds of 50 ms, about five seconds; DoEvents pumps messages so WndProc
            // can see message 1037.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(condition());
        }
    }
}
