/*
 * Exercises the setup control, the company picker and the credentials form of both data access
 * namespaces against a local TestServer. The setup control writes its fields back into the data
 * access object and stores the last server in a per-user list, which a new control from the other
 * namespace then reads. The credentials test answers a modal dialog from a timer, because the
 * constructor blocks until that dialog closes.
 */
using System.Linq;
using System.Windows.Forms;
using Sage.Configuration;
using Xunit;
using SDI = Sage.Applications.SDataIntegration;
using SPM = Sage.Applications.SDataIntegration.SageProjectManagement;
using SSE = Sage.Applications.SDataIntegration.SageSolvinorEnterprise;

namespace Sage.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Searches all descendants and takes the first match; when nothing matches, indexing the
        /// empty array throws IndexOutOfRangeException.
        /// </summary>
        static T Find<T>(Control parent, string strName) where T : Control
        {
            return (T)parent.Controls.Find(strName, true)[0];
        }

        [Fact]
        public void SetupControl_SavesFieldsAndRemembersTheServerPerUser()
        {
            using (TestServer server = new TestServer())
            {
                SPM.SDataJobCostDataAccess access = new SPM.SDataJobCostDataAccess(server.ServerName, "Acme");
                using (SPM.SDataJobCostSetupControl control = new SPM.SDataJobCostSetupControl())
                {
                    control.SetDataAccessInterface(access);
                    // UpdateUI fills the controls from the data access object set just before.
                    control.UpdateUI();
                    Assert.Equal(server.ServerName, Find<ComboBox>(control, "m_comboServerName").Text);
                    Assert.True(control.IsDataValid(false));

                    Find<TextBox>(control, "m_ctlCompanyNameTextBox").Text = "Other";
                    // Copies the edited company box back into access.
                    control.SaveFieldsToDataAccess();
                    Assert.Equal("Other", access.CompanyName);
                }

                // The key under which the server name is remembered per user; after the control
                // has used it, Last holds this test's server.
                PerUserMRU mru = new PerUserMRU("SAAHostMRU");
                mru.Read();
                Assert.Equal(server.ServerName, mru.Last);
                // A new control from the other namespace starts with that remembered server.
                using (SSE.SDataJobCostSetupControl control = new SSE.SDataJobCostSetupControl())
                    Assert.Equal(server.ServerName, Find<ComboBox>(control, "m_comboServerName").Text);
            }
        }

        [Fact]
        public void SelectCompanyForm_ListsTheServersCompanies()
        {
            using (TestServer server = new TestServer())
            using (SDI.SelectCompanyForm form = new SPM.SelectCompanyForm(new SPM.SDataJobCostDataAccess(server.ServerName, "")))
            {
                Assert.True(form.Initialized);
                ListBox list = Find<ListBox>(form, "m_ctlCompaniesListBox");
                // Companies are listed in the order of the test data.
                Assert.Equal(new object[] { "Acme", "Other" }, list.Items.Cast<object>());
                // Index 1 picks the second company, which OK then stores in CompanyName.
                list.SelectedIndex = 1;
                form.Show();
                Find<Button>(form, "m_ctlOKButton").PerformClick();
                Assert.Equal("Other", form.CompanyName);
            }
        }

        [Fact]
        public void CredentialsForm_ShownByTheDataAccess_OK_SavesTheSetupFields()
        {
            using (TestServer server = new TestServer())
            using (Timer timer = new Timer { Interval = 100 })
            {
                SSE.SDataJobCostDataAccess source = new SSE.SDataJobCostDataAccess(server.ServerName, "Acme");
                // Ticks on the UI thread inside the modal loop every 100 ms until a visible modal
                // form appears; stopping first keeps a later tick from answering again.
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (form == null)
                        return;
                    timer.Stop();
                    Find<TextBox>(form, "m_ctlCompanyNameTextBox").Text = "Other";
                    Find<Button>(form, "m_ctlOKButton").PerformClick();
                };
                timer.Start();
                // This constructor shows the modal form and returns only after OK, carrying the
                // company typed there.
                SSE.SDataJobCostDataAccess access = new SSE.SDataJobCostDataAccess(true, false, source);
                Assert.Equal("Other", access.CompanyName);
            }
        }
    }
}
