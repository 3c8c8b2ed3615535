/*
 * Checks two job-cost data access classes against a local TestServer. Setup fields are validated
 * by asking the server, and job cost data comes back as one XML document whose result severity and
 * content depend on the chosen company. Each test starts its own server and disposes of it.
 */
using System.Xml;
using Xunit;
using SPM = Sage.Applications.SDataIntegration.SageProjectManagement;
using SSE = Sage.Applications.SDataIntegration.SageSolvinorEnterprise;

namespace Sage.Tests
{
    public class DataAccessTests
    {
        [Theory]
        [InlineData("live", "Acme", true, "No error")]
        [InlineData("", "Acme", false, "The Project Management server name must be specified.")]
        [InlineData("live", "", false, "The Project Management company name must be specified.")]
        [InlineData("live", "Nobody", false, "The Project Management company 'Nobody' does not exist.")]
        [InlineData("dead", "Acme", false, "The specified user credentials may be invalid.")]
        public void SetupFields_AreCheckedAgainstTheServer(string strServer, string strCompany, bool bValid, string strMessage)
        {
            using (TestServer server = new TestServer())
            {
                // "live" maps to the running server, "dead" to a port with no listener, and
                // anything else to an empty name.
                string strServerName = strServer == "live" ? server.ServerName : strServer == "dead" ? TestServer.DeadServerName : "";
                SPM.SDataJobCostDataAccess access = new SPM.SDataJobCostDataAccess();
                // Setup fields arrive as Settings XML made of Name/Value pairs.
                access.SetSetupFields(string.Format("<Settings><Setting Name='ServerName' Value='{0}'/><Setting Name='CompanyName' Value='{1}'/></Settings>", strServerName, strCompany));

                string strResult;
                Assert.Equal(bValid, access.ValidateSetupFields(out strResult));
                // Only the end of the message is checked, so any prefix the class adds is
                // accepted.
                Assert.EndsWith(strMessage, strResult);
                // The company comes back from the setup fields even when validation fails.
                Assert.Contains("Value=\"" + strCompany + "\"", access.GetSetupFields());
            }
        }

        [Fact]
        public void GetJobCostData_MergesCompaniesJobsCostCodesAndCategories()
        {
            using (TestServer server = new TestServer())
            {
                SSE.SDataJobCostDataAccess access = new SSE.SDataJobCostDataAccess(server.ServerName, "Acme");
                XmlDocument data = new XmlDocument();
                data.LoadXml(access.GetJobCostData());

                Assert.Equal("Note", data.SelectSingleNode("/JobCostData/JobCostResult/@Severity").Value);
                // The test data holds two companies, and the company asked for has two jobs.
                Assert.Equal(2, data.SelectNodes("/JobCostData/Companies/Company").Count);
                Assert.Equal(2, data.SelectNodes("/JobCostData/Jobs/Job").Count);
                // Descriptions are looked up in the document just loaded: code 03-300 gives
                // Concrete and category 2 gives Material.
                Assert.Equal("Concrete", access.GetCostCodeDescription("03-300", data));
                Assert.Equal("Material", access.GetCostTypeDescription("2", data));
                Assert.True(access.DoesJobExist("1002"));
                Assert.False(access.DoesJobExist("9999"));

                // Changing the company on the same instance is enough for the next call to report
                // the error.
                access.CompanyName = "Nobody";
                data.LoadXml(access.GetJobCostData());
                Assert.Equal("Error", data.SelectSingleNode("/JobCostData/JobCostResult/@Severity").Value);
                Assert.Equal("Company 'Nobody' does not exist.", data.SelectSingleNode("/JobCostData/JobCostResult/@Description").Value);
            }
        }
    }
}
