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
        /// <summary>Reaches the credentials form the data access makes for itself.</summary>
        class CredentialsAccess : SSE.SDataJobCostDataAccess
        {
            public CredentialsAccess(string strServerName, string strCompanyName) : base(strServerName, strCompanyName) { }
            public Form NewCredentialsForm() { return GetNewUserCredentialsForm(this); }
        }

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
                    control.UpdateUI();
                    Assert.Equal(server.ServerName, Find<ComboBox>(control, "m_comboServerName").Text);
                    Assert.True(control.IsDataValid(false));

                    Find<TextBox>(control, "m_ctlCompanyNameTextBox").Text = "Other";
                    control.SaveFieldsToDataAccess();
                    Assert.Equal("Other", access.CompanyName);
                }

                PerUserMRU mru = new PerUserMRU("SAAHostMRU");
                mru.Read();
                Assert.Equal(server.ServerName, mru.Last);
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
                Assert.Equal(new object[] { "Acme", "Other" }, list.Items.Cast<object>());
                list.SelectedIndex = 1;
                form.Show();
                Find<Button>(form, "m_ctlOKButton").PerformClick();
                Assert.Equal("Other", form.CompanyName);
            }
        }

        [Fact]
        public void CredentialsForm_OK_SavesTheSetupFields()
        {
            using (TestServer server = new TestServer())
            {
                CredentialsAccess access = new CredentialsAccess(server.ServerName, "Acme");
                using (Form form = access.NewCredentialsForm())
                {
                    form.Show();
                    Find<TextBox>(form, "m_ctlCompanyNameTextBox").Text = "Other";
                    Find<Button>(form, "m_ctlOKButton").PerformClick();
                    Assert.Equal("Other", access.CompanyName);
                }
            }
        }
    }
}
