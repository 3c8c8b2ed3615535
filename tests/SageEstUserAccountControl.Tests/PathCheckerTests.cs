/*
 * Tests EstimatingPathChecker's CheckPath and CheckFileInUse against the temp folder, and
 * PathString's split into folder and file name and its case-blind equality. The notify test runs
 * its checks inside Dialogs.Answer, which takes the replies in the order the dialogs should appear
 * and returns the texts shown, so the checks inside it must keep that order.
 */
using System;
using System.IO;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class PathCheckerTests
    {
        [Fact]
        public void CheckPath_ValidMissingEmptyAndRoot()
        {
            string folder = Path.GetTempPath();
            Assert.True(EstimatingPathChecker.CheckPath(folder, PathCheckOptions.Empty));
            // Only the folder part has to exist, so a file that is not there still passes, while a
            // path under a missing folder fails.
            Assert.True(EstimatingPathChecker.CheckPath(Path.Combine(folder, "file.pee"), PathCheckOptions.Empty));
            Assert.False(EstimatingPathChecker.CheckPath(Path.Combine(folder, "no such folder", "x.pee"), PathCheckOptions.Empty));
            Assert.False(EstimatingPathChecker.CheckPath(null, PathCheckOptions.Empty));
            // A drive's root is refused (no one may write there without elevation).
            Assert.False(EstimatingPathChecker.CheckPath("/", PathCheckOptions.Empty));
        }

        [Fact]
        public void CheckPath_WithNotify_TellsWhy_AndCreatesAMissingFolderOnYes()
        {
            string missing = Path.Combine(Path.GetTempPath(), "no such folder " + Guid.NewGuid().ToString("N"));
            // Nested names of 150 and 120 characters make a real folder whose full path is longer
            // than the checker accepts.
            string tooLong = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), new string('a', 150), new string('b', 120))).FullName;
            bool ok = false, longOk = true;
            var shown = Dialogs.Answer(() =>
            {
                longOk = EstimatingPathChecker.CheckPath(tooLong, PathCheckOptions.NotificationOption);
                // The empty path raises the second dialog; its result is not checked, but the
                // dialog counts toward the three.
                EstimatingPathChecker.CheckPath("", PathCheckOptions.NotificationOption);
                var options = PathCheckOptions.NotificationOption;
                // Without CanCreateDirectory the missing folder is only reported; with it, the
                // "Yes" reply lets the checker create the folder and return true.
                options.Options |= PathCheckFlags.CanCreateDirectory;
                ok = EstimatingPathChecker.CheckPath(Path.Combine(missing, "x.pee"), options);
            }, "Close", "Close", "Yes");
            Assert.Equal(3, shown.Count);
            Assert.False(longOk);
            Assert.StartsWith("Path Too Long:", shown[0]);
            Assert.StartsWith("Cannot Find Directory:", shown[2]);
            Assert.True(ok);
            Assert.True(Directory.Exists(missing));
        }

        [Fact]
        public void CheckFileInUse_LockedMissingAndFree()
        {
            string file = Path.GetTempFileName();
            Assert.False(EstimatingPathChecker.CheckFileInUse(file, PathCheckOptions.Empty));
            Assert.False(EstimatingPathChecker.CheckFileInUse(file + ".missing", PathCheckOptions.Empty));
            // FileShare.None keeps the file locked until the block ends; a free file and a missing
            // file both read as not in use.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.True(EstimatingPathChecker.CheckFileInUse(file, PathCheckOptions.Empty));
            }
        }

        [Fact]
        public void PathString_TakesUnixPaths_AndSplitsFolderAndFile()
        {
            var path = new PathString("/home/x/y.pee");
            Assert.Equal("/home/x/", path.GetAbsoluteDirectory());
            Assert.Equal("y.pee", path.GetFileName());
            // Equal paths differing in case are one key.
            Assert.True(new System.Collections.Generic.HashSet<PathString> { path }.Contains(new PathString("/HOME/X/Y.PEE")));
            // The older flag names combine to the same value as the newer ones.
            Assert.Equal(PathCheckFlags.PathIsDirectory | PathCheckFlags.Notify, PathCheckFlags.vistaPath | PathCheckFlags.optionPath);
        }
    }
}
