/*
 * Checks the COM logon wrapper against a fresh store. A user named after the current Windows
 * account is logged on without a prompt. Once the static enforce flag is set, the logon form
 * appears and a timer types a password into it. LogonWith must start its timer before the blocking
 * Logon call, because the form can only be found by polling from inside the dialog's own message
 * loop.
 */
using System;
using System.Windows.Forms;
using Sage.Business.Security;
using Sage.Windows.Forms.ActivitySecurity.ComCallableWrappers;
using Sage.Windows.Forms.ActivitySecurity.STO;
using Sage.Windows.Forms.ActivitySecurity.STO.ComCallableWrappers;
using Xunit;

namespace SageWindowsFormsActivitySecurity.Tests
{
    public class LogonTests : SecurityStoreTest
    {
        [Fact]
        public void LogonWrapper_LogsOnTheWindowsUserOrAsksForThePassword()
        {
            UserServices users = new UserServices { EntityService = Entities };
            users.NewUser();
            users.CachedUserClass.UserName = Environment.UserName;
            users.SaveUser();
            // No password is set yet, so Logon returns true and the current user identifier
            // becomes the id of the user just saved.
            Assert.True(((ILogon)new LogonWrapper()).Logon(IntPtr.Zero));
            Assert.Equal(users.CachedUserClass.UserId, SecurityServices.CurrentUserIdentifier());

            // Enforced, the logon form asks: a wrong password is refused, the right one taken.
            users.CachedUserClass.Password = "pw";
            users.SaveUser();
            // This is a static flag, so the finally block resets it; if it stayed on, later tests
            // in the same process would also get the logon form.
            LogonHelper.useEnforceSecurityDirect = true;
            try
            {
                Assert.False(LogonWith("wrong"));
                Assert.True(LogonWith("pw"));
            }
            finally
            {
                LogonHelper.useEnforceSecurityDirect = false;
            }
        }

        private static bool LogonWith(string password)
        {
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Name == "LogonForm")
                        {
                            // The timer is stopped first so the form is filled in only once.
                            // Setting DialogResult to OK then closes the modal form and lets Logon
                            // return its result.
                            timer.Stop();
                            form.Controls["passwordTextBox"].Text = password;
                            form.DialogResult = DialogResult.OK;
                            break;
                        }
                    }
                };
                timer.Start();
                return ((ILogon)new LogonWrapper()).Logon(IntPtr.Zero);
            }
        }
    }
}
