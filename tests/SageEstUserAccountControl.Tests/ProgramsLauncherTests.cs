/*
 * Checks launching programs from the installation folder three ways. A shell script named like the
 * program must run, and a missing program must fail without a dialog unless notifying is asked
 * for. A file that is not a program must be reported. Each file placed in the folder is deleted
 * afterwards.
 */
using System;
using System.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl.ProgramsLauncher;
using Sage.EstUserAccountControl.ProgramsLauncher.ComCallableWrappers;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class ProgramsLauncherTests
    {
        [Fact]
        public void LaunchOstIntegrator_StartsTheProgramInTheInstallationFolder()
        {
            string exe = Paths.Estimating.InstallationFolderItem("OstIntegrator.exe");
            string mark = Path.Combine(Path.GetTempPath(), "launched" + Guid.NewGuid().ToString("N"));
            // The script only creates a uniquely named marker file, which proves it ran.
            File.WriteAllText(exe, "#!/bin/sh\ntouch '" + mark + "'\n");
            try
            {
                System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
                Assert.True(((IProgramsLauncher)new ProgramsLauncher()).LaunchOstIntegrator(IntPtr.Zero, false));
                // The program runs on its own, so the marker is polled up to 50 times at 100 ms.
                for (int i = 0; i < 50 && !File.Exists(mark); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.True(File.Exists(mark));
            }
            finally
            {
                File.Delete(exe);
            }
        }

        [Fact]
        public void MissingProgram_FailsQuietly_OrAsksToBrowseWhenNotifying()
        {
            IProgramsLauncher launcher = new ProgramsLauncher();
            Assert.False(launcher.LaunchPEP(IntPtr.Zero, false));
            bool ok = true;
            // Answering "No" declines to browse, so the call still fails after its one dialog.
            var shown = Dialogs.Answer(() => ok = launcher.LaunchPEP(IntPtr.Zero, true), "No");
            Assert.False(ok);
            Assert.Single(shown);
            Assert.StartsWith("Program Not Found:", shown[0]);
        }

        [Fact]
        public void ProgramThatCannotStart_IsReported()
        {
            string exe = Paths.Estimating.InstallationFolderItem("SSV.exe");
            // Plain text under an exe name makes the start fail.
            File.WriteAllText(exe, "not a program");
            try
            {
                bool ok = true;
                var shown = Dialogs.Answer(() => ok = new ProgramsLauncher().LaunchSSV(IntPtr.Zero, true), "Close");
                Assert.False(ok);
                Assert.Contains("System Settings Verification could not be started.", Assert.Single(shown));
            }
            finally
            {
                File.Delete(exe);
            }
        }
    }
}
