/*
 * Drives the task dialog groups through a dialog helper that records each dialog's text and
 * answers it with a given button caption. The tests then check the recorded texts, the
 * button-to-result mapping and the don't-show-again setting. The first test opens one dialog from
 * each group in a fixed order, so each expected text is checked by its position in the recorded
 * list.
 */
using System.Linq;
using Sage.Configuration;
using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.Messages.ComCallableWrappers;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.Settings;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class TaskDialogTests
    {
        [Fact]
        public void EachGroup_ShowsItsTextsFromTheResources()
        {
            ITaskDialogInvoker invoker = new TaskDialogInvoker();
            // Seven captions answer the seven dialogs in the order they open, so shown[i] belongs
            // to the i-th call below.
            var shown = Dialogs.Answer(() =>
            {
                invoker.GetFileSystemTaskDlg().ShowPathTooLongTaskDlg("/x/y", PathCheckOptions.NotificationOption);
                invoker.GetGeneralTaskDlg().ShowAddressBookSelectionTaskDlg();
                invoker.GetHelpFileTaskDlg().ShowHelpMissingTaskDialog("/help/PeWin.chm");
                invoker.GetLicenseMgrTaskDlg().ShowLicenseExpiredTaskDlg();
                PervasiveTaskDialog.ShowPervasiveDatabaseSettingsTaskDialog();
                ShellTaskDialog.ShowFavoritesUpdatedTaskDlg();
                ConfigurationManagerTaskDialog.ShowConfigurationHubTaskDlg(false);
            }, "Close", "Close", "Close", "Close", "Close", "Close", "Close");

            Assert.Equal(7, shown.Count);
            Assert.Contains("/x/y", shown[0]);
            Assert.Contains("The address book selection has changed.", shown[1]);
            Assert.StartsWith("Help Missing: The help file `/help/PeWin.chm` cannot be found.", shown[2]);
            // The expired licence's own text, not the generic one.
            Assert.StartsWith("License Expired:", shown[3]);
            Assert.Contains("Contact your reseller to renew the license.", shown[3]);
            Assert.StartsWith("Database Settings: The Pervasive database settings are not correct.", shown[4]);
            Assert.Contains("Your favorites have been updated.", shown[5]);
            Assert.StartsWith("Configuration Hub:", shown[6]);
            Assert.All(shown, s => Assert.DoesNotContain(": |", s));
        }

        [Theory]
        [InlineData("Demo", ActivationDlgOption.Demo)]
        [InlineData("Try Again", ActivationDlgOption.Retry)]
        [InlineData("Cancel", ActivationDlgOption.Cancel)]
        public void RetryDemo_ReturnsTheButtonPressed_CustomButtonToo(string button, ActivationDlgOption expected)
        {
            // Cancel is also the starting value, so the Demo and Try Again cases are the ones that
            // prove the pressed button actually reaches result.
            ActivationDlgOption result = ActivationDlgOption.Cancel;
            // The button caption is the only answer given. Try Again maps to Retry, so a caption
            // need not match the enum name.
            Dialogs.Answer(() => result = TaskDialogInvoker.GetLicenseMgrTaskDlg().ShowRetryDemoOptionTaskDlg(true), button);
            Assert.Equal(expected, result);
        }

        [Fact]
        public void DontShowAgainSetting_Off_ShowsNothing()
        {
            // The setting is shared static state. It is turned back on before any assertion can
            // fail, so it is not left off for other tests.
            UserGeneralSettings.Settings.ShowCreateNonCompliantDirectory = false;
            var shown = Dialogs.Answer(() => FileSystemTaskDialog.ShowCreateNonCompliantDirectoryTaskDlg("/opt/x", PathCheckOptions.NotificationOption));
            UserGeneralSettings.Settings.ShowCreateNonCompliantDirectory = true;
            Assert.Empty(shown);
            // With the setting on, the same call shows one dialog. The last assertion shows that
            // closing it leaves the setting on.
            shown = Dialogs.Answer(() => FileSystemTaskDialog.ShowCreateNonCompliantDirectoryTaskDlg("/opt/x", PathCheckOptions.NotificationOption), "Close");
            Assert.StartsWith("Permission Denied:", Assert.Single(shown));
            Assert.True(UserGeneralSettings.Settings.ShowCreateNonCompliantDirectory);
        }
    }
}
