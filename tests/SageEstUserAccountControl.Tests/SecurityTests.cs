/*
 * Compares the admin check with membership of group 0 as reported by `id -G`, and requires the
 * check to show no dialog when not asked to tell.
 */
using System.Diagnostics;
using System.Linq;
using Sage.Configuration;
using Sage.EstUserAccountControl.Security;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void AdminCheck_FollowsRootGroupMembership_AndTellsNothingUnasked()
        {
            var id = Process.Start(new ProcessStartInfo("id", "-G") { RedirectStandardOutput = true, UseShellExecute = false });
            // Split() with no arguments splits on whitespace, so "0" matches only a whole group
            // id.
            bool inRootGroup = id.StandardOutput.ReadToEnd().Split().Contains("0");
            id.WaitForExit();

            EstimatingUACSecurity security = EstimatingUACSecurity.UACSecurity;
            Assert.Equal(inRootGroup, security.DoesHaveWindowsAdminRights());
            bool result = true;
            var shown = Dialogs.Answer(() => result = security.CheckWindowsAdminRights(false, EstimatingDataRegistryKey.PeWin, "Register"));
            Assert.Equal(inRootGroup, result);
            // Answer cancels and records any dialog, so an empty list means none appeared.
            Assert.Empty(shown);
        }
    }
}
