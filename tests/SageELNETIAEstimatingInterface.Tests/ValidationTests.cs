/*
 * Each test seeds the job-cost tables with Rows plus its own SQL, writes a temp estimate from Item
 * and Cat fragments, and runs ProcessEstimate on a new wrapper through Import. Import hands the
 * test's dialog steps to Dialogs.Handle. It then reads and closes any "Estimate Validation" window
 * and returns the by-ref result flag. Assertions read the rewritten estimate XML with Load and the
 * tables with Table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SageELNETIAEstimatingInterface.Tests
{
    /// <summary>
    /// An estimate's validation against the job-cost tables through PEComWrapper.ProcessEstimate,
    /// in Fix mode (with and without fix dialogs) and in ReportOnly mode.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// Shared seed for every test: job J1 and standard cost codes 03-100 and 03-200. Only
        /// 03-100 has default categories (L with unit HR, M); there are also three standard
        /// categories and the DESCRIPTIONS rows.
        /// </summary>
        private const string Rows = @"
INSERT INTO JCM_MASTER_JOB (JOB, JDESC, JCSTACC) VALUES ('J1', 'Office', '1');
INSERT INTO JCM_MASTER_STANDARD_COST_CODE (SPHASE, SPDESC, SPGPHAS, SPCTYPE, SPCACCA, SPCACCB, SPCACCC, SPOVRHT, SPUDESC, SPCUDSC,
  SPSNDBL, SPUEWSL, SPTAXEX, SPCAT1, SPUD1, SPCAT2) VALUES ('03-100', 'Concrete', 0, 1, '5000', '5100', '5200', 'N', '', 'HR', 0, 0, 'N', 'L', 'HR', 'M'),
  ('03-200', 'Rebar', 0, 1, '5300', '5400', '5500', 'N', '', 'LS', 0, 0, 'N', NULL, NULL, NULL);
INSERT INTO JCM_MASTER_STANDARD_CATEGORY VALUES ('L', 'Labor', 1, '6000', '6010', '6020', 'HR', 'N'),
  ('M', 'Material', 2, '6100', '6110', '6120', 'CY', 'N'), ('S', 'Subcontract', 3, '6200', '6210', '6220', 'LS', 'N');
INSERT INTO DESCRIPTIONS VALUES ('18I', 'Cost Code'), ('18L', 'cost code'), ('18LP', 'cost codes'), ('18LF', 'Cost Code');
";

        [Fact]
        public void Fix_CopiesMissingCostCodeExtraAndCategory_WithoutDialogs()
        {
            // EAST exists only as a cost-code row for 03-200, with no extra row and no 03-100 row.
            // The import therefore has to add the extra, the cost code 03-100 and every category.
            string company = JobCost.OpenCompany(Rows + @"INSERT INTO JCM_MASTER_JC_COST_CONTROLS VALUES (1);
INSERT INTO JCM_MASTER_COST_CODE (PJOB, PEXTRA, PHASE, PGPHASE, PSTATUS) VALUES ('J1', 'EAST', '03-200', 0, 1);");
            // MATERIAL has an empty order unit and a TAKEOFF quantity; SUBCONTRACT sits on 03-200,
            // which has no default categories.
            string estimate = Estimate(Item("A", "EAST", Cat("LABOR", "03-100", "L", "HR", "ORDER", 10, 100),
                Cat("MATERIAL", "03-100", "M", "", "TAKEOFF", 0, 200), Cat("SUBCONTRACT", "03-200", "S", "LS", "ORDER", 1, 300)));

            List<string> shown, report;
            // True with no dialogs recorded and no report window: every missing row was added
            // without asking.
            Assert.True(Import(estimate, out shown, out report));
            Assert.Empty(shown);
            Assert.Null(report);
            // The added extra gets a fixed description and status 1.
            Assert.Equal(new[] { "J1|EAST|Added by estimate import|1" }, Table(company, "SELECT XJOB, EXTRA, XDESC, XSTATUS FROM JCM_MASTER_EXTRA"));
            Assert.Equal(new[] { "J1|EAST|03-100|Concrete|5000|HR|1" },
                Table(company, "SELECT PJOB, PEXTRA, PHASE, PDESC, PCSTACC, PUDESC, PSTATUS FROM JCM_MASTER_COST_CODE WHERE PHASE = '03-100'"));
            // L and M come with the standard cost code (L with its SPUD1 unit), S from the standard categories.
            Assert.Equal(new[] { "EAST|03-100|L|Labor|HR|6000|1", "EAST|03-100|M|Material|CY|6100|1", "EAST|03-200|S|Subcontract|LS|6200|1" },
                Table(company, "SELECT CEXTRA, CPHASE, CAT, CDESC, CUDESC, CCSTACC, CSTATUS FROM JCM_MASTER_CATEGORY ORDER BY CPHASE, CAT"));
        }

        /// <summary>
        /// Four dialogs are answered in order. "Problems Found" gets Yes. Fix Extra renames the
        /// extra. The invalid-code dialog opens a pick list from its link, and the list is answered
        /// by the fourth step while the third waits.
        /// </summary>
        [Fact]
        public void Fix_AsksOnce_ThenFixesLongExtraAndUnknownCostCodeInTheirDialogs()
        {
            // The picked cost code exists for the corrected extra only; its PUDESC (CCATUSG 0) matches the order unit.
            string company = JobCost.OpenCompany(Rows + @"INSERT INTO JCM_MASTER_JC_COST_CONTROLS VALUES (0);
INSERT INTO JCM_MASTER_COST_CODE (PJOB, PEXTRA, PHASE, PGPHASE, PUDESC, PSTATUS) VALUES ('J1', 'WH-N', '03-100', 0, 'HR', 1);");
            // WAREHOUSE-NORTH is 15 characters, over the 10 allowed, and 99-999 exists nowhere in
            // the seeded tables.
            string estimate = Estimate(Item("A", "WAREHOUSE-NORTH", Cat("LABOR", "99-999", "L", "HR", "ORDER", 10, 100)));
            string[] offered = null;

            List<string> shown, report;
            Assert.True(Import(estimate, out shown, out report,
                yes => yes.DialogResult = DialogResult.Yes,
                fixExtra =>
                {
                    Assert.Equal("WAREHOUSE-NORTH", Control<TextBox>(fixExtra, "textBox").Text);
                    Control<TextBox>(fixExtra, "textBox").Text = "WH-N";
                    Control<Button>(fixExtra, "btnOK").PerformClick();
                },
                fixCode =>
                {
                    Assert.Equal("99-999", Control<TextBox>(fixCode, "textBoxInvalid").Text);
                    LinkLabel pick = Control<LinkLabel>(fixCode, "PickItemLinkLabel");
                    // OnLinkClicked is protected, so it is called by reflection to raise the
                    // click. The pick list it opens is modal, so btnOk is pressed only after the
                    // list step has closed it.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(pick, new object[] { new LinkLabelLinkClickedEventArgs(pick.Links[0]) });
                    Control<Button>(fixCode, "btnOk").PerformClick();
                },
                list =>
                {
                    DataGridView grid = Control<DataGridView>(list, "dataGridView1");
                    // The codes offered are read from the grid's first column, in row order.
                    offered = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
                    // Because offered was built from the rows in order, the index of "03-100" in
                    // it is also its row in the grid.
                    grid.CurrentCell = grid.Rows[Array.IndexOf(offered, "03-100")].Cells[0];
                    Control<Button>(list, "OKButton").PerformClick();
                }));
            Assert.Equal(new[] { "03-100", "03-200" }, offered);
            // The chosen code is written back into the estimate file's JobCostPhase.
            Assert.Equal("03-100", Load(estimate).SelectSingleNode("//Category[@Type='CATEGORY_LABOR']/@JobCostPhase").Value);
            Assert.Equal(4, shown.Count);
            Assert.StartsWith("Problems Found", shown[0]);
            Assert.StartsWith("Fix Extra", shown[1]);
            Assert.StartsWith("Invalid Cost Code: ", shown[2]);
            Assert.Contains("Pick a cost code", shown[2]);
            // The bracketed "[category]" form used in the report rows does not appear in this
            // dialog's text.
            Assert.DoesNotContain("[", shown[2]);
            Assert.Null(report);
            Assert.Equal("WH-N", ((XmlElement)Load(estimate).SelectSingleNode("/Estimate/Item")).GetAttribute("Location"));
            // The extra is added under the corrected name, not the long one.
            Assert.Equal(new[] { "J1|WH-N|1" }, Table(company, "SELECT XJOB, EXTRA, XSTATUS FROM JCM_MASTER_EXTRA"));
        }

        [Fact]
        public void Fix_ReplaceEveryInstanceOfAWrongFormat_FixesLaterItemsWithoutAsking()
        {
            // The cost-code format is '##-###'. 031-00 exists for the job but does not fit that
            // format, and both items use it.
            JobCost.OpenCompany(Rows + @"INSERT INTO JCM_MASTER_JC_COST_CONTROLS VALUES (1);
INSERT INTO FORMATS VALUES (18, '##-###');
INSERT INTO JCM_MASTER_COST_CODE (PJOB, PEXTRA, PHASE, PGPHASE, PSTATUS) VALUES ('J1', '', '031-00', 0, 1), ('J1', '', '03-100', 0, 1);
INSERT INTO JCM_MASTER_CATEGORY (CJOB, CEXTRA, CPHASE, CAT, CUDESC, CSTATUS) VALUES ('J1', '', '03-100', 'L', 'HR', 1);");
            string estimate = Estimate(Item("A", "", Cat("LABOR", "031-00", "L", "HR", "ORDER", 10, 100)),
                Item("B", "", Cat("LABOR", "031-00", "L", "HR", "ORDER", 20, 200)));

            List<string> shown, report;
            Assert.True(Import(estimate, out shown, out report,
                yes => yes.DialogResult = DialogResult.Yes,
                // A code of the wrong format is asked for again; the code first shown is the one replaced everywhere.
                fixCode =>
                {
                    // "0310-0" also does not fit the format, so the dialog is shown again to the
                    // next step.
                    Control<TextBox>(fixCode, "textBoxValid").Text = "0310-0";
                    Control<Button>(fixCode, "btnOk").PerformClick();
                },
                fixCode =>
                {
                    Control<TextBox>(fixCode, "textBoxValid").Text = "03-100";
                    // With apply-all checked, item B takes the same replacement, so the three
                    // recorded dialogs are "Problems Found" and the two code dialogs.
                    Control<CheckBox>(fixCode, "checkBoxApplyAll").Checked = true;
                    Control<Button>(fixCode, "btnOk").PerformClick();
                }));
            Assert.Equal(3, shown.Count);
            Assert.Null(report);
            Assert.Equal(new[] { "03-100", "03-100" }, Load(estimate).SelectNodes("//Category[@Type='CATEGORY_LABOR']/@JobCostPhase")
                .Cast<XmlNode>().Select(a => a.Value));
        }

        [Fact]
        public void ReportOnly_WritesNothing_AndReportsOneRowPerProblem()
        {
            // Category E exists only on 03-100, with unit HR; no extra row is seeded.
            string company = JobCost.OpenCompany(Rows + @"INSERT INTO JCM_MASTER_JC_COST_CONTROLS VALUES (1);
INSERT INTO FORMATS VALUES (18, '##-###');
INSERT INTO JCM_MASTER_COST_CODE (PJOB, PEXTRA, PHASE, PGPHASE, PSTATUS) VALUES ('J1', '', '031-00', 0, 1), ('J1', '', '03-100', 0, 1);
INSERT INTO JCM_MASTER_CATEGORY (CJOB, CEXTRA, CPHASE, CAT, CUDESC, CSTATUS) VALUES ('J1', '', '03-100', 'E', 'HR', 1);");
            // Item A carries only an extra that is too long. B and {C} each hold one category per
            // kind of problem, plus 03-200 with no category, which yields no row.
            string estimate = Estimate(
                Item("A", "WAREHOUSE-NORTH"),
                Item("B", "", Cat("LABOR", "99-999", "", "", "NO", 0, 100), Cat("MATERIAL", "031-00", "", "", "NO", 0, 100),
                    Cat("SUBCONTRACT", "03-100", "Z", "", "NO", 0, 100), Cat("EQUIPMENT", "03-100", "E", "DAY", "ORDER", 3, 300),
                    Cat("OTHER", "03-200", "", "", "NO", 0, 50)),
                // Braces in an item code are logged as they are.
                Item("{C}", "", Cat("LABOR", "03-100", "E", "", "TAKEOFF", 0, 10)));

            List<string> shown, report;
            // Answering No gives report-only mode, and the import reports failure.
            Assert.False(Import(estimate, out shown, out report, no => no.DialogResult = DialogResult.No));
            Assert.StartsWith("Problems Found", shown.Single());
            // Each row reads phase and item, then code with [category] or N/A, then the problem.
            // For {C}, a TAKEOFF category with no order unit takes the item's TakeoffUnit CY,
            // which is compared against HR.
            Assert.Equal(new[]
            {
                "N/A|N/A|The extra WAREHOUSE-NORTH is longer than 10 characters.",
                "03 B|99-999 [N/A]|The cost code 99-999 does not exist for the job.",
                "03 B|031-00 [N/A]|The cost code 031-00 does not match the job cost format.",
                "03 B|03-100 [Z]|The category Z does not exist for cost code 03-100.",
                "03 B|03-100 [E]|The unit DAY does not match the job cost unit HR.",
                "03 {C}|03-100 [E]|The unit CY does not match the job cost unit HR.",
            }, report);
            // 03-200, copied from the standard cost codes while validating, is not written either.
            Assert.Equal(new[] { "2|1|0" }, Table(company, "SELECT (SELECT COUNT(*) FROM JCM_MASTER_COST_CODE), " +
                "(SELECT COUNT(*) FROM JCM_MASTER_CATEGORY), (SELECT COUNT(*) FROM JCM_MASTER_EXTRA)"));
        }

        /// <summary>
        /// With no server, ProcessEstimate shows one box and clears the result flag.
        /// </summary>
        [Fact]
        public void WithoutTheEstimatingServer_TheImportIsReportedAsFailed()
        {
            JobCost.OpenCompany(Rows);
            // The server as made behind the licence check: none here (no ole32).
            object wrapper = JobCost.NewWrapper();
            wrapper.GetType().GetField("m_pecomServer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wrapper, null);
            // The ninth argument starts as true, so finding it false proves ProcessEstimate wrote
            // it.
            object[] args = { Estimate(), "J1", (short)0, false, false, 0, false, "", true, null };

            var shown = Dialogs.Handle(() => JobCost.Call(wrapper, "ProcessEstimate", args), box => box.DialogResult = DialogResult.OK);
            Assert.False((bool)args[8]);
            Assert.Single(shown);
        }

        /// <summary>Imports the estimate for job J1 with extras from the item's location; gives the rows
        /// (Phase_Item|CostCode_Category|Problem) of the report window, which it closes, or null when none opened.</summary>
        private static bool Import(string estimate, out List<string> shown, out List<string> report, params Action<Form>[] steps)
        {
            object wrapper = JobCost.NewWrapper();
            // The item count is read from the file so that it matches its Item elements. The ninth
            // element receives the result, because reflection writes by-ref values back into the
            // array.
            object[] args = { estimate, "J1", (short)Load(estimate).SelectNodes("/Estimate/Item").Count, false, true, 0, false, "", false, null };
            shown = Dialogs.Handle(() => JobCost.Call(wrapper, "ProcessEstimate", args), steps);
            report = null;
            // ToList takes a copy first, because closing a form changes Application.OpenForms
            // while it is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Estimate Validation").ToList())
            {
                // Pending window messages run before the grid rows are read.
                Application.DoEvents();
                // Only the first three cells of each row are joined, e.g. "03 B|99-999 [N/A]|...".
                report = Dialogs.Find<DataGridView>(form).Single().Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value))).ToList();
                form.Close();
            }
            return (bool)args[8];
        }

        private static string Estimate(params string[] items)
        {
            // Each call writes a new uniquely named file, so tests never share an estimate.
            string path = Path.Combine(Path.GetTempPath(), "Estimate " + Guid.NewGuid().ToString("N") + ".pee");
            File.WriteAllText(path, "<Estimate Database=\"\">" + string.Concat(items) + "</Estimate>");
            return path;
        }

        private static string Item(string code, string location, params string[] categories)
        {
            // Every item has phase 03 and takes off 5 CY; a TAKEOFF category with no order unit is
            // later checked with that CY.
            return "<Item Phase=\"03\" Code=\"" + code + "\" Description=\"Item " + code + "\" TakeoffQuantity=\"5\" TakeoffUnit=\"CY\" Location=\""
                + location + "\">" + string.Concat(categories) + "</Item>";
        }

        private static string Cat(string type, string phase, string category, string unit, string quantityToJobCost, int quantity, int amount)
        {
            // For example, Cat("LABOR", "03-100", "L", "HR", "ORDER", 10, 100) gives
            // Type="CATEGORY_LABOR", QtyToJobCost="JC_ORDER_QTY" and OrderQuantity="10".
            return string.Format("<Category Type=\"CATEGORY_{0}\" JobCostPhase=\"{1}\" JobCostCategory=\"{2}\" OrderUnit=\"{3}\" QtyToJobCost=\"JC_{4}_QTY\" " +
                "OrderQuantity=\"{5}\" Amount=\"{6}\" />", type, phase, category, unit, quantityToJobCost, quantity, amount);
        }

        private static XmlDocument Load(string path)
        {
            var document = new XmlDocument();
            document.Load(path);
            return document;
        }

        private static string[] Table(string company, string sql)
        {
            // The columns are joined with '|' in SELECT order; a DBNull value shows as empty text.
            return JobCost.Query(company, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            // Single throws when no control, or more than one, has that name, so a renamed control
            // fails the test at once.
            return Dialogs.Find<T>(form).Single(c => c.Name == name);
        }
    }
}
