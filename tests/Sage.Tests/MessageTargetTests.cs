/*
 * Tests the two message targets (aliases SPM and SSE) by building EstimatingJCtoXML messages from
 * format strings, passing them to ReceiveMessage under "JobCost", and checking the reply's Status
 * text and the JobCostContractItem elements in the TestServer's DataFile. Each test opens its own
 * TestServer in a using block, so each starts from that server's starting data, which already
 * holds contract item '010'.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using SPM = Sage.Applications.SDataIntegration.SageProjectManagement;
using SSE = Sage.Applications.SDataIntegration.SageSolvinorEnterprise;

namespace Sage.Tests
{
    public class MessageTargetTests
    {
        /// <summary>
        /// Placeholders: {0} is JobID, {1} is the concatenated CategoryRecord elements.
        /// </summary>
        const string Job = "<JobRecord UserFieldDesc1='' UserFieldDesc2='' JobID='{0}' EstimateDescription='' EstiamteAddress='' EstimateCity='' EstimateStateOrProvince='' EstimateZipOrPostalCode='' CustomerID='' ClientAddress='' ClientCity='' ClientStateOrProvince='' ClientZipOrPostalCode='' JobSize='' JobUnit=''><CategoryRecords>{1}</CategoryRecords></JobRecord>";
        const string Category = "<CategoryRecord UserField1='{0}' UserField1Desc='{1}' UserField2='{2}' UserField2Desc='' JobCostCategory='{3}' JobCostPhaseCode='03-300' PhaseDescription='Concrete' FileGenerationDate='2024-02-01' ItemQuantity='1' UnitDescription='ea' Amount='{4}' />";

        static string Message(string strServer, string strType, string strWBSLocation2, string strRecords)
        {
            // {0} becomes ServerName, {1} the JCExport Type that picks the transaction, {2} the
            // WBSLocation2 setting, and {3} the records, placed after JCExport.
            return string.Format("<EstimatingJCtoXML><JCExport Type='{1}'><SettingGroups>" +
                "<SettingGroup Name='Setup'><Settings><Setting Name='ServerName' Value='{0}'/><Setting Name='CompanyName' Value='Acme'/></Settings></SettingGroup>" +
                "<SettingGroup Name='WizardOptions'><Settings><Setting Name='JobID' Value='1001'/><Setting Name='TransactionDate' Value='2024-02-01'/><Setting Name='WBSLocation2' Value='{2}'/></Settings></SettingGroup>" +
                "</SettingGroups></JCExport>{3}</EstimatingJCtoXML>", strServer, strType, strWBSLocation2, strRecords);
        }

        static string Jobs(string strJobID, params string[] saCategories)
        {
            return "<JobRecords>" + string.Format(Job, strJobID, string.Concat(saCategories)) + "</JobRecords>";
        }

        static string Cat(string strLine, string strJob, string strCategory, string strAmount)
        {
            // strLine fills UserField1 (the SOV line number) and its description "Line " +
            // strLine, and strJob fills UserField2; for example, Cat("020", "", "1-Labor", "100")
            // gives a line '020' item of amount 100 with no job code of its own.
            return string.Format(Category, strLine, "Line " + strLine, strJob, strCategory, strAmount);
        }

        static XElement[] ContractItems(TestServer server)
        {
            return XDocument.Load(server.DataFile).Descendants("JobCostContractItem").ToArray();
        }

        [Fact]
        public void Proposal_PostsOneContractItemPerCategoryWithPrintSequence()
        {
            using (TestServer server = new TestServer())
            {
                SPM.SDataMessageTarget target = new SPM.SDataMessageTarget();
                string strAnswer = target.ReceiveMessage("JobCost", Message(server.ServerName, "Proposal", "",
                    Jobs("1001", Cat("020", "", "1-Labor", "100"), Cat("020", "", "1-Labor", "50"), Cat("020", "", "2-Material", "30"), Cat("030", "", "1-Labor", "7"))));

                Assert.Contains("Status=\"Success\"", strAnswer);
                XElement[] items = ContractItems(server);
                // '010' (sequence 0, amount 5000) comes from the server's data. The three '020'
                // categories merge into one item: 100 + 50 + 30 = 180. New items take sequences 1
                // and 2 after the existing 0.
                Assert.Equal(new[] { "010:0:5000", "020:1:180", "030:2:7" },
                    items.Select(i => (string)i.Attribute("LineNumber") + ":" + (string)i.Attribute("PrintSequenceNumber") + ":" + (string)i.Attribute("Amount")).ToArray());
                // The first item predates the message, so only the posted items are checked for
                // the job code.
                Assert.All(items.Skip(1), i => Assert.Equal("1001", (string)i.Attribute("JobCode")));

                // A second job of the same contract numbers its new items after the first job's.
                target.ReceiveMessage("JobCost", Message(server.ServerName, "Proposal", "",
                    "<JobRecords>" + string.Format(Job, "1001", Cat("040", "", "1-Labor", "1")) + string.Format(Job, "1002", Cat("050", "", "1-Labor", "1")) + "</JobRecords>"));
                // Items 0 to 2 exist after the first message, so '040' and '050' from two jobs
                // continue at 3 and 4.
                Assert.Equal(new[] { "3", "4" }, ContractItems(server).Skip(3).Select(i => (string)i.Attribute("PrintSequenceNumber")).ToArray());
            }
        }

        [Fact]
        public void Proposal_RefusedItemsAnswerTheServersMessages()
        {
            using (TestServer server = new TestServer())
            {
                // WBSLocation2 set: each item takes its own job code.
                string strAnswer = new SSE.SDataMessageTarget().ReceiveMessage("JobCost", Message(server.ServerName, "Proposal", "Job",
                    Jobs("1001", Cat("010", "1001", "1-Labor", "10"), Cat("040", "9999", "1-Labor", "10"), Cat("050", "1002", "1-Labor", "10"))));

                Assert.Contains("Status=\"Error\"", strAnswer);
                // The approved line '010' is not sent, so only the server's answer for job 9999 comes back.
                Assert.Contains("Job '9999' does not exist.", strAnswer);
                Assert.DoesNotContain("'010'", strAnswer);
                // '010' was already there and '050' was posted. The item for job 9999 was refused,
                // so '040' is absent.
                Assert.Equal(new[] { "010", "050" }, ContractItems(server).Select(i => (string)i.Attribute("LineNumber")).ToArray());
                // A message that is no string is refused in an error reply too.
                Assert.Contains("Status=\"Error\"", new SSE.SDataMessageTarget().ReceiveMessage("JobCost", 42));
            }
        }

        [Fact]
        public void ValidateProposal_WarnsOfApprovedLinesAndMissingLineNumbers()
        {
            using (TestServer server = new TestServer())
            {
                string strAnswer = new SPM.SDataMessageTarget().ReceiveMessage("JobCost", Message(server.ServerName, "ValidateProposal", "",
                    Jobs("1001", Cat("010", "", "1-Labor", "10"), Cat("010", "", "2-Material", "5"), Cat("", "", "1-Labor", "3"), Cat("", "", "1-Labor", "0"))));

                // Line '010' has two amounts in this message, 10 for Labor and 5 for Material,
                // hence "2 amounts".
                Assert.Contains("There are 2 amounts for items or non-allocated addons that reference the approved contract item '010'.", strAnswer);
                // The category with an empty line number and amount 3 is reported by job,
                // description and amount.
                Assert.Contains("The SOV line number is not specified on an item or a non-allocated addon:  Job '1001', description 'Line', category 1 amount 3.", strAnswer);
                // Only the existing '010' remains, so validation posts no contract item.
                Assert.Single(ContractItems(server));
            }
        }

        /// <summary>
        /// ValidateBudget fails on the unknown job 9999, and an unknown Type such as "Bogus" fails
        /// outright.
        /// </summary>
        [Theory]
        [InlineData("Budget", "1001", true)]
        [InlineData("ValidateBudget", "9999", false)]
        [InlineData("ChangeOrder", "1001", true)]
        [InlineData("Bogus", "1001", false)]
        public void JobTransactions_AnswerSuccessOrError(string strType, string strJobID, bool bSuccess)
        {
            using (TestServer server = new TestServer())
            {
                string strAnswer = new SPM.SDataMessageTarget().ReceiveMessage("JobCost", Message(server.ServerName, strType, "", Jobs(strJobID, Cat("020", "", "1-Labor", "10"))));

                Assert.Contains(bSuccess ? "Status=\"Success\"" : "Status=\"Error\"", strAnswer);
                // None of these types adds a contract item.
                Assert.Single(ContractItems(server));
            }
        }

        [Theory]
        [InlineData("PurchaseOrder")]
        [InlineData("ValidateSubcontract")]
        public void Commitments_AreReadAndAnswered(string strType)
        {
            using (TestServer server = new TestServer())
            {
                // One commitment with one item; Commitments take the place of JobRecords in the
                // message.
                string strCommitments = "<Commitments><Commitment Date='2024-02-01' Vendor='V1' Description='Rebar'>" +
                    "<CommitmentItem JobNumber='1001' Description='Rebar #4' JobCostPhase='03-300' JobCostCategory='2' Unit='ton' UnitPrice='900' Quantity='2' Amount='1800'/></Commitment></Commitments>";
                Assert.Contains("Status=\"Success\"", new SSE.SDataMessageTarget().ReceiveMessage("JobCost", Message(server.ServerName, strType, "", strCommitments)));
                // Removing Vendor from the Commitment element makes the reply name that missing
                // required attribute.
                Assert.Contains("missing required attribute 'Vendor'", new SSE.SDataMessageTarget().ReceiveMessage("JobCost", Message(server.ServerName, strType, "", strCommitments.Replace("Vendor='V1'", ""))));
            }
        }
    }
}
